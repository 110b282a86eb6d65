/*
 * Starts the application: sets up visual styles, logs unhandled exceptions, creates the main form
 * and a controller, and runs the form's message loop. Initialize runs before Application.Run, so
 * the first fetch starts before the window is shown.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using NLog;

namespace ElviTec
{
    static class Program
    {
        private static Logger mLogger = LogManager.GetCurrentClassLogger();

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With a ThreadException handler attached, UI-thread exceptions are only logged and
            // the application keeps running instead of showing the default error dialog.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            FormMain form = new FormMain();
            form.Text = string.Format("{0} v.{1}", Application.ProductName, Application.ProductVersion);

            MainController controller = new MainController();
            controller.Initialize(form);
            Application.Run(form);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            mLogger.Error("Unhandled exception: {0}", e.ExceptionObject.ToString());
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            mLogger.Error("Unhandled thread exception: {0}, {1}", e.Exception.Message, e.Exception.StackTrace);
        }
    }
}
