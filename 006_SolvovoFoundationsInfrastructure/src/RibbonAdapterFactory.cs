using Microsoft.Practices.CompositeUI.UIElements;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class RibbonAdapterFactory : IUIElementAdapterFactory
    {
        #region IUIElementAdapterFactory Members

        public IUIElementAdapter GetAdapter(object uiElement)
        {
            return null;
        }

        public bool Supports(object uiElement)
        {
            return true;
        }

        #endregion
    }
}
