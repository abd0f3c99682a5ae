// Stand-in for CAB smart parts and workspaces (Microsoft.Practices.CompositeUI.SmartParts), written from
// the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>Marks a view that is shown in workspaces.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SmartPartAttribute : Attribute
    {
    }

    public interface ISmartPartInfo
    {
        string Title { get; set; }
        string Description { get; set; }
    }

    public class SmartPartInfo : ISmartPartInfo
    {
        public SmartPartInfo()
        {
        }

        public SmartPartInfo(string title, string description)
        {
            Title = title;
            Description = description;
        }

        public string Title { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A smart part that supplies its own show information.</summary>
    public interface ISmartPartInfoProvider
    {
        ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
    }

    public class WorkspaceEventArgs : EventArgs
    {
        public WorkspaceEventArgs(object smartPart)
        {
            SmartPart = smartPart;
        }

        public object SmartPart { get; private set; }
    }

    /// <summary>Setting Cancel keeps the smart part open.</summary>
    public class WorkspaceCancelEventArgs : CancelEventArgs
    {
        public WorkspaceCancelEventArgs(object smartPart)
        {
            SmartPart = smartPart;
        }

        public object SmartPart { get; private set; }
    }

    public interface IWorkspace
    {
        event EventHandler<WorkspaceEventArgs> SmartPartActivated;
        event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;
        ReadOnlyCollection<object> SmartParts { get; }
        object ActiveSmartPart { get; }
        void Show(object smartPart);
        void Show(object smartPart, ISmartPartInfo smartPartInfo);
        void Activate(object smartPart);
        void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo);
        void Hide(object smartPart);
        void Close(object smartPart);
    }

    /// <summary>Base of a workspace: keeps the shown smart parts and the active one, raises the events, and
    /// leaves the display to the derived class's On* members. A Control smart part that is disposed leaves
    /// the workspace by itself.</summary>
    public abstract class Workspace<TSmartPart, TSmartPartInfo> : IWorkspace
        where TSmartPartInfo : ISmartPartInfo, new()
    {
        private readonly List<TSmartPart> _smartParts = new List<TSmartPart>();
        private object _activeSmartPart;

        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        public ReadOnlyCollection<object> SmartParts { get { return _smartParts.Cast<object>().ToList().AsReadOnly(); } }
        public object ActiveSmartPart { get { return _activeSmartPart; } }

        public void Show(object smartPart)
        {
            Show(smartPart, null);
        }

        /// <summary>Shows a new smart part (or re-applies the info to a shown one) and makes it active. Without
        /// info, an <see cref="ISmartPartInfoProvider"/> smart part supplies it.</summary>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            TSmartPart sp = Cast(smartPart, false);
            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;
            TSmartPartInfo info = Convert(smartPartInfo ?? (provider != null ? provider.GetSmartPartInfo(typeof(TSmartPartInfo)) : null));
            if (_smartParts.Contains(sp))
            {
                OnApplySmartPartInfo(sp, info);
                Activate(sp);
                return;
            }
            _smartParts.Add(sp);
            Control control = smartPart as Control;
            if (control != null) control.Disposed += SmartPart_Disposed;
            OnShow(sp, info);
            SetActiveSmartPart(sp);
        }

        public void Activate(object smartPart)
        {
            TSmartPart sp = Cast(smartPart, true);
            OnActivate(sp);
            SetActiveSmartPart(sp);
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            OnApplySmartPartInfo(Cast(smartPart, true), Convert(smartPartInfo));
        }

        public void Hide(object smartPart)
        {
            TSmartPart sp = Cast(smartPart, true);
            OnHide(sp);
            if (ReferenceEquals(_activeSmartPart, sp)) _activeSmartPart = null;
        }

        /// <summary>Raises SmartPartClosing; unless cancelled, removes the smart part and calls OnClose.</summary>
        public void Close(object smartPart)
        {
            TSmartPart sp = Cast(smartPart, true);
            WorkspaceCancelEventArgs e = new WorkspaceCancelEventArgs(sp);
            RaiseSmartPartClosing(e);
            if (e.Cancel) return;
            Forget(sp);
            OnClose(sp);
        }

        protected abstract void OnShow(TSmartPart smartPart, TSmartPartInfo smartPartInfo);

        protected virtual void OnActivate(TSmartPart smartPart)
        {
            Control control = smartPart as Control;
            if (control != null) control.Focus();
        }

        protected virtual void OnHide(TSmartPart smartPart)
        {
            Control control = smartPart as Control;
            if (control != null) control.Hide();
        }

        protected virtual void OnClose(TSmartPart smartPart)
        {
            Control control = smartPart as Control;
            if (control != null) control.Dispose();
        }

        protected virtual void OnApplySmartPartInfo(TSmartPart smartPart, TSmartPartInfo smartPartInfo)
        {
        }

        /// <summary>Makes <paramref name="smartPart"/> the active one and raises SmartPartActivated when it
        /// changes (for derived workspaces whose UI activated it).</summary>
        protected void SetActiveSmartPart(TSmartPart smartPart)
        {
            if (ReferenceEquals(_activeSmartPart, smartPart)) return;
            _activeSmartPart = smartPart;
            if (smartPart != null) RaiseSmartPartActivated(new WorkspaceEventArgs(smartPart));
        }

        protected void RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            if (SmartPartActivated != null) SmartPartActivated(this, e);
        }

        protected void RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (SmartPartClosing != null) SmartPartClosing(this, e);
        }

        private void Forget(TSmartPart smartPart)
        {
            _smartParts.Remove(smartPart);
            Control control = smartPart as Control;
            if (control != null) control.Disposed -= SmartPart_Disposed;
            if (ReferenceEquals(_activeSmartPart, smartPart)) _activeSmartPart = null;
        }

        private void SmartPart_Disposed(object sender, EventArgs e)
        {
            if (sender is TSmartPart) Forget((TSmartPart)sender);
        }

        private TSmartPart Cast(object smartPart, bool mustBeShown)
        {
            if (!(smartPart is TSmartPart))
                throw new ArgumentException("The smart part " + (smartPart == null ? "null" : smartPart.GetType().ToString()) + " is not a " + typeof(TSmartPart) + ".", "smartPart");
            TSmartPart sp = (TSmartPart)smartPart;
            if (mustBeShown && !_smartParts.Contains(sp))
                throw new ArgumentException("The smart part " + smartPart.GetType() + " is not shown in this workspace.", "smartPart");
            return sp;
        }

        private static TSmartPartInfo Convert(ISmartPartInfo info)
        {
            if (info is TSmartPartInfo) return (TSmartPartInfo)info;
            TSmartPartInfo result = new TSmartPartInfo();
            if (info != null)
            {
                result.Title = info.Title;
                result.Description = info.Description;
            }
            return result;
        }
    }
}
