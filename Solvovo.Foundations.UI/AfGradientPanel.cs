using Syncfusion.Windows.Forms.Tools;

namespace Solvovo.Foundations.UI
{
    /// <summary>
    /// The gradient background shared by the designer's dialogs (white to light blue).
    /// </summary>
    public class AfGradientPanel : GradientPanel
    {
        public AfGradientPanel()
        {
            BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical,
                System.Drawing.Color.White, System.Drawing.Color.FromArgb(234, 242, 251));
            BorderColor = System.Drawing.Color.FromArgb(171, 193, 222);
        }
    }
}
