/*
 * Checks that update descriptions survive a round trip: objects write themselves through an
 * XmlWriter into a string, which is parsed into an XPathDocument and handed back to their
 * navigator-taking constructors. The shared helpers Write, Read, Files and AssertSameFiles serve
 * all three tests. Files builds two new entries on each call, so expected and actual values are
 * separate objects. The tests cover a whole UpdateInfo, an UpdateEntity parsed from a hand-built
 * Update element, and a file entry whose Size is not a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>Update descriptions written with an XmlWriter and read back through XPath.</summary>
    public class UpdateInfoTests
    {
        /// <summary>
        /// Fragment conformance lets a writer emit several sibling elements with no single root, as
        /// the file list in the UpdateEntity test does. The using block disposes the writer, which
        /// flushes its output into the builder before ToString.
        /// </summary>
        private static string Write(Action<XmlWriter> write)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings() { ConformanceLevel = ConformanceLevel.Fragment }))
                write(writer);
            return sb.ToString();
        }

        private static XPathNavigator Read(string xml)
        {
            return new XPathDocument(new StringReader(xml)).CreateNavigator();
        }

        private static FileEntityBase[] Files()
        {
            return new[]
            {
                new FileEntityBase() { Name = "a.dll", Url = "a.zip", Hash = "H1", Size = 1234, NeedUnZip = true },
                new FileEntityBase() { Name = "b.txt", Url = "b.txt", Hash = "H2", Size = 5, IgnoreFailure = true },
            };
        }

        /// <summary>
        /// Compares each entry as one comma-joined string of all six fields, so order, count and
        /// every field must match; the first expected entry becomes a.dll,a.zip,H1,1234,True,False.
        /// </summary>
        private static void AssertSameFiles(FileEntityBase[] expected, List<FileEntityBase> actual)
        {
            Func<FileEntityBase, string> fields = f => string.Join(",", f.Name, f.Url, f.Hash, f.Size, f.NeedUnZip, f.IgnoreFailure);
            Assert.Equal(expected.Select(fields), actual.Select(fields));
        }

        [Fact]
        public void UpdateInfoIsWrittenAndReadBack()
        {
            UpdateInfo info = new UpdateInfo()
            {
                Title = "T", Name = "N", VersionFrom = "1.0", VersionTo = "1.1", UpdateUrl = "http://127.0.0.1:1/u/",
                BaseDir = "base", TempPath = "tmp1", StartExe = "x.exe", StartParam = "/update",
            };
            info.UpdateUrls.AddRange(new[] { "http://127.0.0.1:1/u/", "http://127.0.0.1:2/u/" });
            info.FileList.AddRange(Files());

            // Passing info.Write as the writer action serializes the whole description, which is
            // then parsed and read into a new instance.
            UpdateInfo back = new UpdateInfo(Read(Write(info.Write)));

            Assert.Equal(new[] { "T", "N", "1.0", "1.1", "http://127.0.0.1:1/u/", "base", "tmp1", "x.exe", "/update" },
                new[] { back.Title, back.Name, back.VersionFrom, back.VersionTo, back.UpdateUrl, back.BaseDir, back.TempPath, back.StartExe, back.StartParam });
            Assert.Equal(info.UpdateUrls, back.UpdateUrls);
            AssertSameFiles(Files(), back.FileList);
        }

        [Fact]
        public void UpdateEntityReadsWrittenFilesAndHandsThemToUpdateInfo()
        {
            // The file entries are written by FileEntityBase.Write rather than typed by hand, so
            // this checks that what a file entry writes is what UpdateEntity reads back.
            string xml = "<Update><Version>1.2</Version><VersionCode>12</VersionCode><NoticeText>notice</NoticeText>" +
                "<ForceUpdate>true</ForceUpdate><UpdateUrl>http://127.0.0.1:1/u/</UpdateUrl><FileList>" +
                Write(w => Array.ForEach(Files(), f => f.Write(w))) + "</FileList><UpdateUrlList>" +
                "<UpdateUrl>http://127.0.0.1:2/u/</UpdateUrl><UpdateUrl>http://127.0.0.1:3/u/</UpdateUrl></UpdateUrlList></Update>";

            UpdateEntity update = new UpdateEntity(Read(xml).SelectSingleNode("/Update"));
            Assert.Equal("1.2", update.VersionDisplay);
            Assert.Equal(12, update.VersionCode);
            Assert.Equal("notice", update.NoticeText);
            Assert.True(update.ForceUpdate);
            Assert.Equal("http://127.0.0.1:1/u/", update.UpdateUrl);
            Assert.Equal(new[] { "http://127.0.0.1:2/u/", "http://127.0.0.1:3/u/" }, update.UpdateUrls);
            AssertSameFiles(Files(), update.FileList);

            // Building UpdateInfo from an UpdateEntity takes Version as VersionTo and keeps the
            // entity's URL and file lists as the very same objects, as Assert.Same checks, so a
            // later change to either list shows in both.
            UpdateInfo info = new UpdateInfo(update);
            Assert.Equal("1.2", info.VersionTo);
            Assert.Equal(update.UpdateUrl, info.UpdateUrl);
            Assert.Same(update.UpdateUrls, info.UpdateUrls);
            Assert.Same(update.FileList, info.FileList);
        }

        [Fact]
        public void BadSizeKeepsTheFieldsReadBeforeIt()
        {
            // The Size 12kb is not a number. The fields before it are kept, Size stays 0, and
            // IgnoreFailure and NeedUnZip stay false although the XML sets them true, so reading
            // ends at the failing field.
            FileEntityBase file = new FileEntityBase(Read(
                "<File><Name>a.dll</Name><Url>a.zip</Url><Hash>H1</Hash><Size>12kb</Size>" +
                "<IgnoreFailure>true</IgnoreFailure><NeedUnZip>true</NeedUnZip></File>").SelectSingleNode("/File"));

            Assert.Equal("a.dll", file.Name);
            Assert.Equal("a.zip", file.Url);
            Assert.Equal("H1", file.Hash);
            Assert.Equal(0, file.Size);
            Assert.False(file.IgnoreFailure || file.NeedUnZip);
        }
    }
}
