/*
 * Starts the application. It hooks exception logging, reads the game server address from
 * configuration, and deletes a leftover updater copy when the updater has relaunched it. It then
 * runs the launch form until that form closes.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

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
            // Hooked before the configuration read and the updater cleanup, so failures in those
            // steps are logged too.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_ProcessExit);
            // Every merge request URL is built from this value; a missing GameServer key leaves it
            // null.
            GameServerConfig.BaseUrl = ConfigurationManager.AppSettings["GameServer"];
            DeleteUpdater(new ArgumentCollection(Environment.GetCommandLineArgs(), 1));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LaunchForm());
            LogBO.MainLog.Info("Application End");
        }

        //升级程序重新启动本程序时带 /update /del:升级程序副本
        static void DeleteUpdater(ArgumentCollection args)
        {
            // Both the /update flag and a non-empty /del value are required; UpdateInfo's default
            // StartParam supplies both together. A relative name resolves against the program
            // directory, and a failed delete is only logged, so startup goes on.
            string strFile = args.GetParameter("del").Value;
            if (!args.HasFlag("update") || string.IsNullOrEmpty(strFile))
                return;
            try
            {
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strFile));
            }
            catch (Exception ex)
            {
                LogBO.ExceptionLog.Error("删除升级程序失败", ex);
            }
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
