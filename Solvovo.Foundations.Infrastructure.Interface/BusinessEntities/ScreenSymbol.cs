using System;
using Syncfusion.Windows.Forms.Diagram;
using Solvovo.Foundations.FoundationFramework;
using Solvovo.Foundations.Infrastructure.Interface.Constants;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    public class ScreenSymbol : Group, IToolboxSymbol
    {
        private TextNode _textNode;
        private Rectangle _rectangle;
        private Guid _id;

        public ScreenSymbol()
        {
            _rectangle = new Rectangle(0, 0, 110, 50);
            _rectangle.FillStyle.Color = System.Drawing.Color.FromArgb(220, 235, 255);
            _rectangle.LineStyle.LineColor = System.Drawing.Color.SteelBlue;
            _textNode = new TextNode("", new System.Drawing.RectangleF(2, 2, 106, 46));
            AppendChild(_rectangle);
            AppendChild(_textNode);
        }

        #region IToolboxSymbol Members
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string LabelText
        {
            get { return _textNode.Text; }
            set { _textNode.Text = value; }
        }

        protected override void OnMouseDoubleClick()
        {
            AppSpace.GetForContainer(this.ParentGraph.ParentDiagram.FindForm()).ApplicationContext
            .RootWorkItem.Documents.Add(ToolboxViewTypes.ScreenHost.ToString());

            base.OnMouseDoubleClick();
        }

        public object SelectedObject
        {
            get { return _id; }
            set { _id = (Guid)value; }
        }

        #endregion

        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();
        }

        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
        }

        #region IToolboxSymbol Members


        public void InitializeObject(int count)
        {
            _id = Guid.NewGuid();
            _textNode.Text = "Screen" + count;
        }

        #endregion
    }
}
