using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Microsoft.Practices.CompositeUI.UIElements;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class BarItemsUIAdapter : UIElementAdapter<BarItem>
    {
        private BarItems _barItems;
        private Bar _bar;
        private ParentBarItem _parentBarItem;
        private BarManager _barManager;
        public BarItemsUIAdapter(BarManager barManager, Bar bar)
        {
            this._barManager = barManager;
            this._bar = bar;
        }

        public BarItemsUIAdapter(BarManager barManager, ParentBarItem parentBarItem)
        {
            this._barManager = barManager;
            this._parentBarItem = parentBarItem;
        }

        public BarItemsUIAdapter(BarManager barManager, BarItems barItems)
        {
            this._barManager = barManager;
            this._barItems = barItems;
        }

        protected override BarItem Add(BarItem uiElement)
        {
            if (_bar != null)
            {
                this._barManager.SetItemMinSize(uiElement, new Size(70, 20));
                _bar.Items.Add(uiElement);
                uiElement.Manager = _barManager;
                return uiElement;
            }
            if (_barItems != null)
            {
                _barItems.Add(uiElement);
                uiElement.Manager = _barManager;
                return uiElement;
            }
            if (_parentBarItem != null)
            {
                _parentBarItem.Items.Add(uiElement);
                uiElement.Manager = _barManager;
                return uiElement;
            }
            return null;
        }

        protected override void Remove(BarItem uiElement)
        {
            if (_bar != null)
            {
                _bar.Items.Remove(uiElement);
                uiElement.Manager = _barManager;
            }
            else if (_barItems != null)
            {
                _barItems.Remove(uiElement);
                uiElement.Manager = _barManager;
            }
            else if (_parentBarItem != null)
            {
                _parentBarItem.Items.Remove(uiElement);
                uiElement.Manager = _barManager;
            }
        }

        protected BarItems BarItems
        {
            get { return _barItems; }
            set { _barItems = value; }
        }

        protected BarManager BarManager
        {
            get { return _barManager; }
            set { _barManager = value; }
        }
    }
}
