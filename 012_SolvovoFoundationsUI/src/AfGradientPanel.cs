using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI
{
    public class AfGradientPanel : GradientPanel
    {
    }
}
