using System;
using Microsoft.Practices.CompositeUI;

namespace Solvovo.Foundations.Infrastructure.Interface
{
	/// <summary>
	/// Base class for views and presenters
	/// </summary>
	/// <typeparam name="TView">Type for the view</typeparam>
	public abstract class Presenter<TView> : IDisposable
	{
		//view and work item member variables
        private TView _view;
        private WorkItem _workItem;

		protected Presenter()
		{
		}

        /// <summary>
        /// Strongly typed version for the view.
        /// </summary>
        public TView View
        {
            get { return _view; }
            set
            {
                _view = value;
                OnViewSet();
            }
        }

        /// <summary>
        /// The work item that owns the view.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        protected virtual void CloseView()
        {
            // view or something else has requested to close
            // raise the event dispose. This will in turn call the Dispose method of this
            // presenter, causing the view to close.
            WorkItem.Close();
        }

        public virtual void OnViewReady()
        {
        }

        protected virtual void OnViewSet()
        {

        }
        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		/// <summary>
		/// Overriding a view requires the presenter to also take care
		/// of the disposal.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			//Closes the view
			if (disposing && _view != null)
			{
                if (_view is System.Windows.Forms.Control)
                    ((System.Windows.Forms.Control)(object)_view).Dispose();
			}
		}
        #endregion
    }
}
