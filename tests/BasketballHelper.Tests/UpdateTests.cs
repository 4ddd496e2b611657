/*
 * Drives the update check with a hand-built server answer and checks the results on disk and among
 * processes. Answer wraps one NewVersion with a chosen VersionCode, one file and two URLs. A code
 * above GlobalConfig.HelperVerion leads to a written update description, a set restart flag and an
 * updater copy. An equal or lower code leads to none of these. The constructor and Dispose share
 * one reset, so each test starts and ends without the restart flag, description, log or copies.
 * The last test starts the program directly with restart arguments and checks that the file named
 * after /del disappears.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>
    /// The update check, reached behind the licence check with answers of the tests' own, and the
    /// start's restart arguments.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// The directory the tests run from; the description, log and updater copies are all looked
        /// for here.
        /// </summary>
        private readonly string m_dir = AppDomain.CurrentDomain.BaseDirectory;

        public UpdateTests()
        {
            // Running the reset first removes anything left over from an earlier run.
            Dispose();
        }

        public void Dispose()
        {
            DataCenter.Current.NeedRestartApp = false;
            // The ? wildcard matches one character, so copies such as AutoUpdater.2.exe are found.
            // File.Delete does nothing for a missing file, so the description and log may be
            // absent.
            foreach (string file in Directory.GetFiles(m_dir, "AutoUpdater.?.exe").Concat(new[] { UpdateInfoFile, UpdaterLog }))
                File.Delete(file);
        }

        private string UpdateInfoFile
        {
            get { return Path.Combine(m_dir, UpdateHelper.UpdateInfoFileName); }
        }

        private string UpdaterLog
        {
            get { return Path.Combine(m_dir, "AutoUpdater.log"); }
        }

        private static XPathNavigator Answer(int versionCode)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<root><Result>true</Result><NewVersion><Version>v1.9</Version><VersionCode>" + versionCode + "</VersionCode>"
                + "<UpdateUrl>http://127.0.0.1:1/u/</UpdateUrl><FileList><File><Name>" + GlobalConfig.HelperMainExe + "</Name><Url>http://127.0.0.1:1/u/" + GlobalConfig.HelperMainExe + "</Url>"
                + "<Size>1234</Size><Hash>abc</Hash></File></FileList><UpdateUrlList><UpdateUrl>http://127.0.0.1:1/u/</UpdateUrl>"
                + "<UpdateUrl>http://127.0.0.1:2/u/</UpdateUrl></UpdateUrlList></NewVersion></root>");
            return doc.CreateNavigator();
        }

        [Fact]
        public void NewerVersionWritesTheDescriptionAndStartsTheUpdater()
        {
            // One above the running version is the smallest code that counts as newer.
            UpdateHelper.Instance.CheckUpdateExt(Answer(GlobalConfig.HelperVerion + 1));
            Assert.True(DataCenter.Current.NeedRestartApp);

            UpdateInfo info = new UpdateInfo(new XPathDocument(UpdateInfoFile).CreateNavigator());
            Assert.Equal("v1.9", info.VersionTo);
            Assert.Equal(GlobalConfig.HelperVersionDisplay, info.VersionFrom);
            Assert.Equal("http://127.0.0.1:1/u/", info.UpdateUrl);
            Assert.Equal(new[] { "http://127.0.0.1:1/u/", "http://127.0.0.1:2/u/" }, info.UpdateUrls);
            FileEntityBase file = info.FileList.Single();
            Assert.Equal(GlobalConfig.HelperMainExe + "|http://127.0.0.1:1/u/" + GlobalConfig.HelperMainExe + "|1234|abc", string.Join("|", file.Name, file.Url, file.Size, file.Hash));
            Assert.Equal(GlobalConfig.HelperMainExe, info.StartExe);
            // StartParam ends with /del: and the copy's file name, so everything after the first
            // colon is that name.
            string copy = info.StartParam.Substring(info.StartParam.IndexOf(':') + 1);
            Assert.Equal("/update /del:" + copy, info.StartParam);
            Assert.True(File.Exists(Path.Combine(m_dir, copy)));

            //the updater starts the program again, which deletes the copy and stays at its sign-in
            Ui.WaitFor(() => !File.Exists(Path.Combine(m_dir, copy)), 60000);
            // The restarted program is found by its full argument list, joined with NUL characters
            // between the arguments. Exactly one such process must exist, and it is killed so it
            // does not outlive the test.
            Process[] restarted = Process.GetProcesses().Where(p => Proc.Read(p, "cmdline").Contains(GlobalConfig.HelperMainExe + "\0/update\0/del:" + copy)).ToArray();
            Assert.Single(restarted);
            restarted[0].Kill();
        }


        [Fact]
        public void EqualOrOlderVersionWritesAndStartsNothing()
        {
            // Both the equal and the lower code run before the asserts, so neither may leave the
            // flag, the description or a copy behind.
            UpdateHelper.Instance.CheckUpdateExt(Answer(GlobalConfig.HelperVerion));
            UpdateHelper.Instance.CheckUpdateExt(Answer(GlobalConfig.HelperVerion - 1));
            Assert.False(DataCenter.Current.NeedRestartApp);
            Assert.False(File.Exists(UpdateInfoFile));
            Assert.Empty(Directory.GetFiles(m_dir, "AutoUpdater.?.exe"));
        }

        [Fact]
        public void StartWithUpdateFlagDeletesTheFileNamedByDel()
        {
            string copy = Path.Combine(m_dir, "AutoUpdater.2.exe");
            File.WriteAllText(copy, "");
            // Runs the main program under mono with the arguments the updater passes. The working
            // directory makes the bare file name after /del resolve to the copy created above.
            ProcessStartInfo psi = new ProcessStartInfo("mono", GlobalConfig.HelperMainExe + " /update /del:AutoUpdater.2.exe");
            psi.WorkingDirectory = m_dir;
            psi.UseShellExecute = false;
            using (Process program = Process.Start(psi))
            {
                try
                {
                    Ui.WaitFor(() => !File.Exists(copy), 60000);
                    // The copy is gone and the program is still running two seconds later, so it
                    // deleted the file without exiting.
                    Assert.False(program.WaitForExit(2000));
                }
                finally
                {
                    // Killing in finally stops the program even when an assertion fails.
                    program.Kill();
                }
            }
        }
    }
}
