using System;
using Syncfusion.Windows.Forms.Diagram;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationFramework;

namespace Solvovo.Foundations.Infrastructure.Interface.BusinessEntities
{
    public class AppFlowSymbol : Group, IToolboxSymbol
    {
        TextNode _textNode;
        Ellipse _ellipse;
        Thing _thing;
        Guid _id;

        public AppFlowSymbol()
        {
            _ellipse = new Ellipse(0, 0, 110, 50);
            _ellipse.FillStyle.Color = System.Drawing.Color.FromArgb(240, 225, 250);
            _ellipse.LineStyle.LineColor = System.Drawing.Color.MediumPurple;
            _textNode = new TextNode("", new System.Drawing.RectangleF(12, 8, 86, 34));
            AppendChild(_ellipse);
            AppendChild(_textNode);
        }

        #region IToolboxSymbol Members
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Thing Thing
        {
            get { return _thing; }
            set
            {
                _thing = value;
                _id = _thing.Id;
                _textNode.Text = value.Name;
            }
        }

        public string LabelText
        {
            get { return _textNode.Text; }
            set { _textNode.Text = value; if (_thing != null) _thing.Name = value; }
        }

        protected override void OnMouseDoubleClick()
        {
            AppSpace.GetForContainer(this.ParentGraph.ParentDiagram.FindForm()).ApplicationContext
            .RootWorkItem.Documents.Add(ToolboxViewTypes.AppFlowHost.ToString());

            base.OnMouseDoubleClick();
        }

        public object SelectedObject
        {
            get { return _thing; }
            set { _thing = (Thing)value; }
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
            Thing = new Thing("AppFlow" + count);
        }

        #endregion
    }
}
