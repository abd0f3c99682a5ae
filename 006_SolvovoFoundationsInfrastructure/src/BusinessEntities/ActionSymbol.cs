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
            }
        }
        public string LabelText
        {
            get { return _textNode.Text; }
            set
            {
                 _textNode.Text = value;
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
