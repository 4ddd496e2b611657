using System;
using System.Windows.Forms;
using LogBO;

namespace BasketballHelper
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            LogBO.MainLog.InfoFormat("Application Start {0}-{1}", Application.ProductName, Application.ProductVersion);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_ProcessExit);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LaunchForm());
            LogBO.MainLog.Info("Application End");
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            LogBO.ExceptionLog.Fatal("Application_ThreadException", e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogBO.ExceptionLog.Fatal("CurrentDomain_UnhandledException", (Exception)e.ExceptionObject);
        }

        static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
        }
    }
}
