using Microsoft.Practices.CompositeUI;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    /// <summary>
    /// The controller of a ControlledWorkItem; Run starts it.
    /// </summary>
    public abstract class WorkItemController
    {
        private WorkItem _workItem;

        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        public virtual void Run()
        {
        }
    }
}
