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
            // a box seen from the front, with its top and right side drawn as a slant
            float width = DefaultThingSymbolWidth, height = DefaultThingSymbolHeight, depth = 10f;
            _rectangle = new Syncfusion.Windows.Forms.Diagram.Rectangle(0, depth, width - depth, height - depth);
            _top = new Polygon(new PointF[] { new PointF(0, depth), new PointF(depth, 0), new PointF(width, 0), new PointF(width - depth, depth) });
            _right = new Polygon(new PointF[] { new PointF(width - depth, depth), new PointF(width, 0), new PointF(width, height - depth), new PointF(width - depth, height) });
            _textNode = new TextNode("", new RectangleF(2, depth + 2, width - depth - 4, height - depth - 4));
            AppendChild(_rectangle);
            AppendChild(_top);
            AppendChild(_right);
            AppendChild(_textNode);
            SetDefaultColors();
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
            _rectangle.FillStyle.Color = Color.FromArgb(255, 244, 204);
            _top.FillStyle.Color = Color.FromArgb(255, 250, 230);
            _right.FillStyle.Color = Color.FromArgb(230, 205, 140);
            foreach (Node node in new Node[] { _rectangle, _top, _right })
                node.LineStyle.LineColor = Color.FromArgb(150, 120, 60);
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
