using Syncfusion.Windows.Forms.Diagram;
using Solvovo.Foundations.FoundationBlocks;
using System.Drawing;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    public class ThingSymbol : Group
    {
        TextNode _textNode;
        Syncfusion.Windows.Forms.Diagram.Rectangle _rectangle;
        Polygon _top;
        Polygon _right;
        Thing _thing;

        public static float DefaultThingSymbolWidth;
        public static float DefaultThingSymbolHeight;

        public ThingSymbol()
        {
        }

        static ThingSymbol()
        {
            DefaultThingSymbolWidth = 75f;
            DefaultThingSymbolHeight = 75f;
        }

        public Thing Thing
        {
            get { return _thing; }
            set { _thing = value; }
        }

        public string LabelText
        {
            get { return _textNode.Text; }
            set { _textNode.Text = value; }
        }

        private void SetDefaultColors()
        {
        }

        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();
        }

        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
        }

    }

}
