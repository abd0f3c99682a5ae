using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Solvovo.Foundations.UI.Forms;

namespace Solvovo.Foundations.Shell
{
    public static class Program
    {
        /// <summary>
        /// Starts the designer; the optional argument is an application file to open.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += OnThreadException;
            string file = args.Length > 0 ? Path.GetFullPath(args[0]) : null;
            new ShellApplication(file).Run();
        }

        /// <summary>
        /// An error in a menu command or event handler is reported and the designer keeps running.
        /// </summary>
        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Console.Error.WriteLine(e.Exception);
            AfMessageBox.Show(e.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
