// WinForms under Mono runs one UI at a time: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
