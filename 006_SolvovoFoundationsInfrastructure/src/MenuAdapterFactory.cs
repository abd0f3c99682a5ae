using Microsoft.Practices.CompositeUI.UIElements;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class MenuAdapterFactory : IUIElementAdapterFactory
    {
        #region IUIElementAdapterFactory Members

        public IUIElementAdapter GetAdapter(object uiElementAddingTo)
        {
            return null;
        }

        public bool Supports(object uiElementAddingTo)
        {
            return true;
        }

        #endregion
    }
}
