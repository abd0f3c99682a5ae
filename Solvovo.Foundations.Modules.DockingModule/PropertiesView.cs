/*
 * Docked control that shows one object in a PropertyGrid and hands each edit to its presenter. The
 * presenter is injected through Presenter, which points it back at this view, and SelectedObject
 * reads and writes the grid directly. For every edit the view supplies the old value itself,
 * tracked from the grid's row selection, and passes it with the changed row to
 * PropertiesViewPresenter.PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Solvovo.Foundations.Modules.DockingModule
{
    [SmartPart]
    public class PropertiesView : UserControl, IPropertiesView
    {
        private PropertiesViewPresenter _presenter;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PropertyGrid propertyGrid1;

        public PropertiesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ObjectBuilder creates a fresh presenter for each view and hands it in here, where the
        /// presenter is pointed back at this view.
        /// </summary>
        [CreateNew]
        public PropertiesViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        #region IPropertiesView Members

        public object SelectedObject
        {
            get { return propertyGrid1.SelectedObject; }
            // refreshed, so the same object given again shows its current values (Mono repaints nothing else)
            set { propertyGrid1.SelectedObject = value; propertyGrid1.Refresh(); }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Both handlers are attached in OnLoad, so grid edits reach the presenter only once
            // the control has loaded.
            propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid1_PropertyValueChanged);
            propertyGrid1.SelectedGridItemChanged += delegate(object s, SelectedGridItemChangedEventArgs args) { _valueBeforeEdit = args.NewSelection != null ? args.NewSelection.Value : null; };
        }

        /// <summary>
        /// The value of the selected row before it is edited (Mono's grid hands the new value as OldValue).
        /// </summary>
        private object _valueBeforeEdit;

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Runs for every edit in the grid; the presenter checks a new name and turns the edit
            // into a RefreshNeeded broadcast.
            _presenter.PropertyChanged(new PropertyValueChangedEventArgs(e.ChangedItem, _valueBeforeEdit));
            // The stored value becomes the row's new value, so a second edit of the same row
            // without moving away reports the first edit's result as its old value.
            _valueBeforeEdit = e.ChangedItem != null ? e.ChangedItem.Value : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.Cursor = System.Windows.Forms.Cursors.Default;
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propertyGrid1.Size = new System.Drawing.Size(480, 298);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.ControlLight;
            this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.InactiveCaption;
            // 
            // PropertiesView
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.propertyGrid1);
            this.Name = "PropertiesView";
            this.Size = new System.Drawing.Size(480, 298);
            this.ResumeLayout(false);

        }
    }
}
