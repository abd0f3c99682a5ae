using System;
using Syncfusion.Windows.Forms.Diagram;
using Solvovo.Foundations.FoundationBlocks.Actions;

using System.Drawing;
namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    public class ActionSymbol : Group
    {
        private TextNode _textNode;
        private Syncfusion.Windows.Forms.Diagram.Rectangle _rectangle;
        private BitmapNode _bitMapNode;
        private FoundationAction _action;
        private Guid _id;
        private bool _isContent;

        public ActionSymbol()
        {
            SizeF size = DefaultSize;
            _rectangle = new Syncfusion.Windows.Forms.Diagram.Rectangle(0, 0, size.Width, size.Height);
            _rectangle.FillStyle.Color = Color.FromArgb(225, 245, 225);
            _rectangle.LineStyle.LineColor = Color.SeaGreen;
            _bitMapNode = new BitmapNode(Solvovo.Foundations.Resources.Images.Action);
            _bitMapNode.Size = new SizeF(size.Height - 11, size.Height - 11);
            _bitMapNode.PinPoint = new PointF(4 + _bitMapNode.Size.Width / 2, size.Height / 2);
            _textNode = new TextNode("", new RectangleF(size.Height - 4, 2, size.Width - size.Height + 2, size.Height - 4));
            AppendChild(_rectangle);
            AppendChild(_bitMapNode);
            AppendChild(_textNode);
        }

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public FoundationAction Action
        {
            get { return _action; }
            set
            {
                _action = value;
                _id = _action.Id;
                if (_action.ActionType != null && _action.ActionType.Image != null)
                    _bitMapNode.Image = _action.ActionType.Image;
            }
        }
        public string LabelText
        {
            get { return _textNode.Text; }
            set
            {
                 _textNode.Text = value;
                 if (_action != null)
                     _action.Name = _textNode.Text;
            }
        }

        public bool IsContent
        {
            get { return _isContent; }
            set { _isContent = value; }
        }

        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();
        }

        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
        }

        public static SizeF DefaultSize
        {
            get { return new SizeF(100f, 35f); }
        }
    }
}
