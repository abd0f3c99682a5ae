using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.UIElements;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class BarUIAdapter : UIElementAdapter<Bar>
    {
        Bars bars;

        public BarUIAdapter(Bars bars)
        {
            this.bars = bars;
        }

        protected override Bar Add(Bar uiElement)
        {
            if (bars != null)
            {
                bars.Add(uiElement);
                return uiElement;
            }

            return null;
        }

        protected override void Remove(Bar uiElement)
        {
            if (bars != null)
                bars.Remove(uiElement);
        }

        protected Bars BarsCollection
        {
            get { return bars; }
            set { bars = value; }
        }
    }
}
