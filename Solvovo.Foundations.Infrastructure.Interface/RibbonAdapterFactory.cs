using Microsoft.Practices.CompositeUI.UIElements;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class RibbonAdapterFactory : IUIElementAdapterFactory
    {
        #region IUIElementAdapterFactory Members

        public IUIElementAdapter GetAdapter(object uiElement)
        {
            return Supports(uiElement) ? new RibbonUIAdapter((Syncfusion.Windows.Forms.Tools.RibbonControlAdv)uiElement) : null;
        }

        public bool Supports(object uiElement)
        {
            return uiElement is Syncfusion.Windows.Forms.Tools.RibbonControlAdv;
        }

        #endregion
    }
}
