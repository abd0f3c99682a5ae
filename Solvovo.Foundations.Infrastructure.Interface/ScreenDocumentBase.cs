using System.Windows.Forms;
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    /// <summary>
    /// A document smart part that shows one Thing to the Thing builder.
    /// </summary>
    public class ScreenDocumentBase : UserControl
    {
        private Thing _thing;

        public Thing Thing
        {
            get { return _thing; }
            set { _thing = value; }
        }
    }
}
