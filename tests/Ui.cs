using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Solvovo.Foundations.Tests
{
    /// <summary>
    /// Runs a test body on a thread of its own, as the program runs its forms (STA).
    /// </summary>
    internal static class Ui
    {
        public static void OnUiThread(Action body)
        {
            Exception error = null;
            System.Threading.Thread thread = new System.Threading.Thread(() => { try { body(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(90000), "the UI thread did not finish");
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Drives the next visible dialog of type T of this thread once.
        /// </summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !f.InvokeRequired);
                if (dialog == null)
                    return;
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }
    }
}
