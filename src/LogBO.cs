/*
 * Exposes three named log4net loggers. The static constructor loads the log4net configuration from
 * the application config file once, before the first logger property is read. The names asked for
 * here must match loggers defined in that configuration.
 */
using log4net;
using System.IO;
using System.Reflection;

//记录日志Log类库
namespace BasketballHelper
{
    public class LogBO
    {
        static LogBO()
        {
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// A rooted name returns only its directory part. A relative name is joined to the
        /// executable's folder and returned whole, so the two branches return a directory and a
        /// full path respectively.
        /// </summary>
        static string GetPath(string strName)
        {
            if (Path.IsPathRooted(strName))
            {
                return Path.GetDirectoryName(strName);
            }
            else
            {
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), strName);
            }
        }

        //默认记录日志
        public static log4net.ILog MainLog
        {
            get
            {
                return log4net.LogManager.GetLogger("MainLog");
            }
        }
        //异常日志
        public static log4net.ILog ExceptionLog
        {
            get
            {
                return log4net.LogManager.GetLogger("ExceptionLog");
            }
        }
        //HTTP日志
        public static log4net.ILog HttpLog
        {
            get
            {
                return log4net.LogManager.GetLogger("HttpLog");
            }
        }
    }
}
