using Microsoft.Practices.CompositeUI.UIElements;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class MenuAdapterFactory : IUIElementAdapterFactory
    {
        #region IUIElementAdapterFactory Members

        /// <summary>
        /// A BarManager takes bars; a bar or a parent item takes bar items (the manager is the
        /// bar's, or the item's own).
        /// </summary>
        public IUIElementAdapter GetAdapter(object uiElementAddingTo)
        {
            if (uiElementAddingTo is BarManager)
                return new BarUIAdapter(((BarManager)uiElementAddingTo).Bars);
            if (uiElementAddingTo is Bar)
                return new BarItemsUIAdapter(((Bar)uiElementAddingTo).Manager, (Bar)uiElementAddingTo);
            if (uiElementAddingTo is ParentBarItem)
                return new BarItemsUIAdapter(((ParentBarItem)uiElementAddingTo).Manager, (ParentBarItem)uiElementAddingTo);
            return null;
        }

        public bool Supports(object uiElementAddingTo)
        {
            return uiElementAddingTo is BarManager || uiElementAddingTo is Bar || uiElementAddingTo is ParentBarItem;
        }

        #endregion
    }
}
