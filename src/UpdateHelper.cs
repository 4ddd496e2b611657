/*
 * Checks a helper-service reply for a newer version and hands off to an external updater when one
 * is found. CheckUpdateExt reads /root/NewVersion and compares its VersionCode with
 * GlobalConfig.HelperVerion. When the code is higher, it writes an UpdateInfo XML file beside the
 * executable and copies the updater executable to the name UpdateInfo supplies. It then starts
 * that copy with the info file as its argument and marks the application for restart. One shared
 * instance is reached through Instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace BasketballHelper
{
    /// <summary>
    /// 自动更新：助手服务应答中带有新版本时，写出升级描述并启动升级程序
    /// </summary>
    public class UpdateHelper
    {
        //写给升级程序的升级描述文件
        public static readonly string UpdateInfoFileName = "UpdateInfo.xml";

        private static readonly UpdateHelper s_instance = new UpdateHelper();

        private UpdateHelper()
        {
        }

        public static UpdateHelper Instance
        {
            get { return s_instance; }
        }

        public void CheckUpdateExt(XPathNavigator nav)
        {
            // A null navigator or a missing NewVersion node returns without doing anything.
            XPathNavigator updateNav = nav == null ? null : nav.SelectSingleNode("/root/NewVersion");
            if (updateNav == null)
            {
                return;
            }

            UpdateEntity update = new UpdateEntity(updateNav);
            // Only a strictly higher code proceeds: with HelperVerion 12, a VersionCode of 12
            // returns here.
            if (update.VersionCode <= GlobalConfig.HelperVerion)
            {
                return;
            }

            try
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                UpdateInfo info = new UpdateInfo(update);
                string infoFile = Path.Combine(dir, UpdateInfoFileName);
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                using (XmlWriter writer = XmlWriter.Create(infoFile, settings))
                {
                    info.Write(writer);
                }

                string updater = Path.Combine(dir, info.AutoUpdateName);
                // Overwrites any copy left by an earlier update, and the copy is the file that
                // gets started.
                File.Copy(Path.Combine(dir, GlobalConfig.AutoUpdaterName + ".exe"), updater, true);

                // The info path is quoted so a base directory that contains spaces arrives as one
                // argument.
                ProcessStartInfo psi = new ProcessStartInfo(updater, "\"" + infoFile + "\"");
                psi.WorkingDirectory = dir;
                psi.UseShellExecute = false;
                Process.Start(psi);

                LogBO.MainLog.InfoFormat("发现新版本 {0}({1}), 启动升级程序 {2}", update.VersionDisplay, update.VersionCode, info.AutoUpdateName);
                // Set only after the updater starts; any failure in writing, copying or starting
                // is logged and leaves the flag unset.
                DataCenter.Current.NeedRestartApp = true;
            }
            catch (Exception ex)
            {
                LogBO.ExceptionLog.Error("启动升级程序失败", ex);
            }
        }
    }
}
