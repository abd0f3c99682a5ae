using System;
using System.Threading;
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
            Thread thread = new Thread(() => { try { body(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(90000), "the UI thread did not finish");
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
