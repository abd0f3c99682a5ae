using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.UIElements;
using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.Shell
{
    /// <summary>
    /// The SuperToolTip site: a control added to it gets a super tooltip made of its Text (header)
    /// and AccessibleDescription (body); removing it takes the tooltip away.
    /// </summary>
    public class SuperToolTipUIAdapter : UIElementAdapter<Control>
    {
        private readonly SuperToolTip _superToolTip;

        public SuperToolTipUIAdapter(SuperToolTip superToolTip)
        {
            _superToolTip = superToolTip;
        }

        protected override Control Add(Control uiElement)
        {
            ToolTipInfo info = new ToolTipInfo();
            info.Header.Text = uiElement.Text;
            info.Body.Text = uiElement.AccessibleDescription;
            _superToolTip.SetToolTip(uiElement, info);
            return uiElement;
        }

        protected override void Remove(Control uiElement)
        {
            _superToolTip.SetToolTip(uiElement, null);
        }
    }
}
