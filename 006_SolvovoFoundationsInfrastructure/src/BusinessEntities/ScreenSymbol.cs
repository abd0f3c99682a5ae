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
        }

        #endregion
    }
}
