using System.Drawing;

namespace Solvovo.Foundations.Resources
{
    /// <summary>
    /// The images of the program's dialogs: blank placeholders of the size the dialogs show.
    /// </summary>
    public static class Images
    {
        public static Image Action
        {
            get { return Blank(32, 32); }
        }

        public static Image ArrowLeft
        {
            get { return Blank(16, 16); }
        }

        public static Image ArrowRight
        {
            get { return Blank(16, 16); }
        }

        private static Image Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }
    }
}
