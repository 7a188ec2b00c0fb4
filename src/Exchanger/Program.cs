/*
 * Starts the program by hooking two error handlers before the main window is created, then runs
 * the message loop until that window closes. Each handler shows the exception text in a modal
 * ErrorForm.
 */
namespace Exchanger
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // An error on the window's thread: the program goes on after the window closes.
            using (ErrorForm window = new ErrorForm(e.Exception.ToString(), false))
            {
                window.ShowDialog();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Errors from threads other than the window's land here; IsTerminating is passed on
            // because the runtime may end the process once this handler returns.
            using (ErrorForm window = new ErrorForm(e.ExceptionObject.ToString(), e.IsTerminating))
            {
                window.ShowDialog();
            }
        }
    }
}
