using System.Collections.Generic;
using System.Windows.Forms;
using Solvovo.Foundations.FoundationBlocks.Actions;

namespace Solvovo.Foundations.UI.ActionButton
{
    /// <summary>
    /// One toolbox group: the action types of one classification.
    /// </summary>
    public class GroupView : UserControl
    {
        private readonly ListBox _items = new ListBox();
        private List<ActionType> _list = new List<ActionType>();
        private string _type;

        public GroupView()
        {
            _items.Dock = DockStyle.Fill;
            _items.IntegralHeight = false;
            _items.MouseHover += delegate(object sender, System.EventArgs e) { OnMouseHover(e); };
            _items.MouseMove += new MouseEventHandler(items_MouseMove);
            Controls.Add(_items);
        }

        /// <summary>
        /// Dragging an action type starts a drag of the ActionType, which a screen takes as a new
        /// action of that type.
        /// </summary>
        private void items_MouseMove(object sender, MouseEventArgs e)
        {
            ActionType actionType = _items.SelectedItem as ActionType;
            if (e.Button == MouseButtons.Left && actionType != null)
                _items.DoDragDrop(actionType, DragDropEffects.Copy);
        }

        /// <summary>
        /// The name of the group's classification.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; Text = value; }
        }

        public List<ActionType> List
        {
            get { return _list; }
            set
            {
                _list = value ?? new List<ActionType>();
                _items.Items.Clear();
                foreach (ActionType actionType in _list)
                    _items.Items.Add(actionType);
                Height = _items.ItemHeight * (_list.Count + 1) + 4;
            }
        }

        /// <summary>
        /// The tooltips of the group's action types, one a line.
        /// </summary>
        public string Description
        {
            get
            {
                List<string> lines = new List<string>();
                foreach (ActionType actionType in _list)
                    lines.Add(actionType.Name + ": " + actionType.ToolTip);
                return string.Join(System.Environment.NewLine, lines.ToArray());
            }
        }
    }
}
