using Syncfusion.Windows.Forms.Tools.XPMenus;
using Microsoft.Practices.CompositeUI.Commands;

namespace Solvovo.Foundations.Infrastructure.Interface.Commands
{
    public class BarItemCommandAdapter : EventCommandAdapter<BarItem>
    {
        public BarItemCommandAdapter()
        { }
        
        public BarItemCommandAdapter(BarItem item, string eventName)
            : base(item, eventName)
        {}
    }
}
