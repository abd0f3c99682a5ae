/*
 * Hosts a Syncfusion OverviewControl that fills the pane and hands it whatever diagram the
 * presenter sets; ShownDiagram reads the diagram back from the same control.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Syncfusion.Windows.Forms.Diagram.Controls;

namespace Solvovo.Foundations.Modules.DockingModule
{
    /// <summary>
    /// The whole of the active document's diagram, scaled down.
    /// </summary>
    [SmartPart]
    public class Overview : UserControl, IOverview
    {
        private OverviewPresenter _presenter;
        private readonly OverviewControl _overview = new OverviewControl();

        public Overview()
        {
            _overview.Dock = DockStyle.Fill;
            Controls.Add(_overview);
            Name = "Overview";
        }

        [CreateNew]
        public OverviewPresenter Presenter
        {
            set
            {
                _presenter = value;
                // Gives the presenter this view, so its handlers can set CurrentDiagram.
                _presenter.View = this;
            }
        }

        #region IOverview Members

        public Diagram CurrentDiagram
        {
            // Setting null clears the control; the presenter does this when no app space is
            // active.
            set { _overview.Diagram = value; }
        }

        #endregion

        /// <summary>
        /// The diagram shown, or null.
        /// </summary>
        public Diagram ShownDiagram
        {
            get { return _overview.Diagram; }
        }
    }
}
