using Microsoft.Practices.CompositeUI;

namespace Solvovo.Foundations.Infrastructure.Interface
{
	public sealed class ControlledWorkItem<TController> : WorkItem
	{
        TController _controller;

		public ControlledWorkItem()
		{
		}

        public TController Controller
        {
            get { return _controller; }
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            this._controller = Items.AddNew<TController>();
        }
    }
}
