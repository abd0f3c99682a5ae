using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.Infrastructure.Interface.Workspaces
{
    /// <summary>
    /// Where a smart part shown in a DockWorkspace docks: Left, Right or Bottom of the host, and
    /// its width (left/right) or height (bottom). Without it the workspace chooses the side.
    /// </summary>
    public class DockSmartPartInfo : SmartPartInfo
    {
        private DockingStyle _dockingStyle = DockingStyle.Left;
        private int _size;

        public DockSmartPartInfo()
        {
        }

        public DockSmartPartInfo(string title, DockingStyle dockingStyle)
        {
            Title = title;
            _dockingStyle = dockingStyle;
        }

        public DockingStyle DockingStyle
        {
            get { return _dockingStyle; }
            set { _dockingStyle = value; }
        }

        /// <summary>
        /// Width or height of a new side panel; 0 takes the workspace's default.
        /// </summary>
        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }
    }

    /// <summary>
    /// Shows each smart part as a docked pane of the DockingManager. The first pane of a side
    /// opens the side panel, the second is placed below it, further ones join the second as
    /// tabs. Activating a pane activates its smart part; closing it undocks and disposes it.
    /// </summary>
    public class DockWorkspace : Workspace<Control, SmartPartInfo>
    {
        private readonly DockingManager _dockingManager;
        private readonly Dictionary<DockingStyle, List<Control>> _sides = new Dictionary<DockingStyle, List<Control>>();

        public DockWorkspace(DockingManager dockingManager)
        {
            _dockingManager = dockingManager;
            _dockingManager.DockControlActivated += delegate(object sender, DockActivationChangedEventArgs e)
            {
                if (SmartParts.Contains(e.Control))
                    SetActiveSmartPart(e.Control);
            };
        }

        public DockingManager DockingManager
        {
            get { return _dockingManager; }
        }

        protected override void OnShow(Control smartPart, SmartPartInfo smartPartInfo)
        {
            DockSmartPartInfo dockInfo = smartPartInfo as DockSmartPartInfo;
            DockingStyle side = dockInfo != null ? dockInfo.DockingStyle : ChooseSide(smartPart);
            if (side != DockingStyle.Right && side != DockingStyle.Bottom)
                side = DockingStyle.Left;
            int size = dockInfo != null && dockInfo.Size > 0 ? dockInfo.Size : (side == DockingStyle.Bottom ? 160 : 230);
            if (smartPartInfo.Title != null)
                smartPart.Text = smartPartInfo.Title;

            List<Control> panes;
            if (!_sides.TryGetValue(side, out panes))
                _sides[side] = panes = new List<Control>();
            panes.RemoveAll(delegate(Control c) { return c.IsDisposed || !SmartParts.Contains(c); });
            if (panes.Count == 0)
                _dockingManager.DockControl(smartPart, _dockingManager.HostControl, side, size);
            else if (panes.Count == 1)
                _dockingManager.DockControl(smartPart, panes[0], side == DockingStyle.Bottom ? DockingStyle.Right : DockingStyle.Bottom, side == DockingStyle.Bottom ? size * 2 : size);
            else
                _dockingManager.DockControl(smartPart, panes[1], DockingStyle.Tabbed, size);
            _dockingManager.SetDockLabel(smartPart, smartPart.Text);
            panes.Add(smartPart);
        }

        /// <summary>
        /// A wide smart part goes to the bottom, others to the side with fewer panes (left first).
        /// </summary>
        private DockingStyle ChooseSide(Control smartPart)
        {
            if (smartPart.Width > 2 * smartPart.Height)
                return DockingStyle.Bottom;
            return Count(DockingStyle.Right) < Count(DockingStyle.Left) ? DockingStyle.Right : DockingStyle.Left;
        }

        private int Count(DockingStyle side)
        {
            List<Control> panes;
            return _sides.TryGetValue(side, out panes) ? panes.FindAll(delegate(Control c) { return SmartParts.Contains(c); }).Count : 0;
        }

        protected override void OnActivate(Control smartPart)
        {
            _dockingManager.ActivateControl(smartPart);
        }

        protected override void OnHide(Control smartPart)
        {
            _dockingManager.SetDockVisibility(smartPart, false);
        }

        protected override void OnClose(Control smartPart)
        {
            _dockingManager.SetEnableDocking(smartPart, false);
            smartPart.Dispose();
        }

        protected override void OnApplySmartPartInfo(Control smartPart, SmartPartInfo smartPartInfo)
        {
            if (smartPartInfo.Title != null)
                _dockingManager.SetDockLabel(smartPart, smartPartInfo.Title);
        }
    }
}
