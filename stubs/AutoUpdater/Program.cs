/*
 * Stand-in of the maker's updater, a separate program that is not rebuilt here (see README). It
 * downloads nothing: it reads the update description the helper wrote (the UpdateInfo element)
 * and starts StartExe from BaseDir with StartParam, as the real updater does once it is done.
 * Where StartExe names no file there, it says so and ends. What it does is printed and appended to
 * AutoUpdater.log in its working directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.XPath;
using BasketballHelper;

namespace AutoUpdater
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            UpdateInfo info = new UpdateInfo(new XPathDocument(args[0]).CreateNavigator());
            string exe = Path.GetFullPath(Path.Combine(info.BaseDir.Replace('\\', Path.DirectorySeparatorChar), info.StartExe));
            if (!File.Exists(exe))
            {
                Say(string.Format("{0} {1}: {2} not found in {3}, nothing started", info.Title, info.VersionTo, info.StartExe, info.BaseDir));
                return 1;
            }
            Say(string.Format("{0} {1}: starting {2} {3}", info.Title, info.VersionTo, exe, info.StartParam));
            ProcessStartInfo psi = new ProcessStartInfo(exe, info.StartParam);
            psi.UseShellExecute = false;
            Process.Start(psi);
            return 0;
        }

        private static void Say(string text)
        {
            Console.WriteLine(text);
            File.AppendAllText("AutoUpdater.log", text + Environment.NewLine);
        }
    }
}
