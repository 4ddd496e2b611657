/*
 * Describes one self-update job: title, versions, download addresses, directories, the program to
 * restart and the files to fetch. The parameterless constructor fills defaults from GlobalConfig.
 * The XPath constructor overrides them with whatever elements are present, and the UpdateEntity
 * constructor brings in files, addresses and the target version. Write emits the element names the
 * XPath constructor reads, so a written job can be read back.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.IO;

namespace BasketballHelper
{
    public class UpdateInfo
    {
        #region Property

        public string Title
        {
            get;
            set;
        }
        /// <summary>
        /// 当前版本
        /// </summary>
        public string VersionFrom
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 升级到版本（新版本）
        /// </summary>
        public string VersionTo
        {
            get;
            set;
        }
        public string UpdateUrl
        {
            get;
            set;
        }
        /// <summary>
        /// Candidate download addresses; the XPath constructor may put UpdateUrl at the front.
        /// </summary>
        public List<string> UpdateUrls
        {
            get;
            set;
        }
        public string BaseDir
        {
            get;
            set;
        }
        public string TempPath
        {
            get;
            set;
        }
        public string StartExe
        {
            get;
            set;
        }
        public string StartParam
        {
            get;
            set;
        }
        public List<FileEntityBase> FileList
        {
            get;
            set;
        }
        public string AutoUpdateName
        {
            get;
            set;
        }

        #endregion

        #region constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateInfo()
        {
            this.FileList = new List<FileEntityBase>();
            this.UpdateUrls = new List<string>();
            this.VersionFrom = GlobalConfig.HelperVersionDisplay;
            this.Title = string.Format("{0} 自动升级", GlobalConfig.HelperName);
            this.Name = GlobalConfig.HelperName;
            this.BaseDir = @".\";
            // Ends in eight digits (day, hour, minute, second), so jobs started in different
            // seconds of a month get different temp folders.
            this.TempPath = string.Format(@".\tmp{0}", DateTime.Now.ToString("ddHHmmss"));
            this.StartExe = GlobalConfig.HelperMainExe;
            // Second modulo 3 picks one of three names: at second 47, 47 % 3 = 2 gives
            // "<AutoUpdaterName>.2.exe".
            this.AutoUpdateName = string.Format("{0}.{1}.exe", GlobalConfig.AutoUpdaterName,(DateTime.Now.Second % 3).ToString());
            // Built from the name just chosen, so the restarted program deletes exactly this
            // updater copy through Program.DeleteUpdater.
            this.StartParam = string.Format("/update /del:{0}", this.AutoUpdateName);
        }

        /// <summary>
        /// nav must sit on the parent of the UpdateInfo element, as Write produces it. Each missing
        /// child keeps its default. If the UpdateInfo element itself is absent, the next lookup
        /// throws, the exception is swallowed, and all defaults remain. An exception partway keeps
        /// whatever fields were already read.
        /// </summary>
        public UpdateInfo(XPathNavigator nav)
            : this()
        {
            if (nav != null)
            {
                try
                {
                    nav = nav.SelectSingleNode("./UpdateInfo");
                    XPathItem xpn = nav.SelectSingleNode("Title");
                    if (xpn != null)
                    {
                        this.Title = xpn.Value;
                    }
                    xpn = nav.SelectSingleNode("Name");
                    if (xpn != null)
                    {
                        this.Name = xpn.Value;
                    }
                    xpn = nav.SelectSingleNode("VersionFrom");
                    if (xpn != null)
                    {
                        this.VersionFrom = xpn.Value;
                    }
                    xpn = nav.SelectSingleNode("VersionTo");
                    if (xpn != null)
                    {
                        this.VersionTo = xpn.Value;
                    }
                    xpn = nav.SelectSingleNode("UpdateUrl");
                    if (xpn != null)
                    {
                        this.UpdateUrl = xpn.Value;
                    }
                    xpn = nav.SelectSingleNode("BaseDir");
                    if (xpn != null)
                    {
                        this.BaseDir = xpn.Value;
                    }
                    xpn = nav.SelectSingleNode("TempPath");
                    if (xpn != null)
                    {
                        this.TempPath = xpn.Value;
                    }
                    xpn = nav.SelectSingleNode("StartExe");
                    if (xpn != null)
                    {
                        this.StartExe = xpn.Value;
                    }
                    xpn = nav.SelectSingleNode("StartParam");
                    if (xpn != null)
                    {
                        this.StartParam = xpn.Value;
                    }
                    // One FileEntityBase per File element, appended in document order.
                    XPathNodeIterator xpni = nav.Select("./FileList/File");
                    while (xpni.MoveNext())
                    {
                        FileEntityBase feb = new FileEntityBase(xpni.Current);
                        this.FileList.Add(feb);
                    }
                    xpni = nav.Select("./UpdateUrlList/UpdateUrl");
                    while (xpni.MoveNext())
                    {
                        string url = xpni.Current.Value;
                        this.UpdateUrls.Add(url);
                    }
                }
                catch (Exception ex)
                { }
                // This runs even after a parse failure. When the list holds exactly one address
                // that differs from UpdateUrl, UpdateUrl goes first: [B] with UpdateUrl A becomes
                // [A, B]. Lists of zero or several entries are left as read.
                if (this.UpdateUrls != null && this.UpdateUrls.Count == 1 && this.UpdateUrls[0] != this.UpdateUrl)
                {
                    this.UpdateUrls.Insert(0, this.UpdateUrl);
                }
            }
        }

        /// <summary>
        /// Title, name, directories, temp path and restart parameters still come from the local
        /// defaults; only files, addresses and the target version come from update.
        /// </summary>
        public UpdateInfo(UpdateEntity update)
            : this()
        {
            this.FileList = update.FileList;
            this.UpdateUrls = update.UpdateUrls;
            this.UpdateUrl = update.UpdateUrl;
            this.VersionTo = update.VersionDisplay;
        }

        #endregion

        /// <summary>
        /// Scalar fields come first, then UpdateUrlList, then FileList, where each file writes its
        /// own element. Reading looks elements up by name, so this order is not what reading relies
        /// on.
        /// </summary>
        public void Write(XmlWriter writer)
        {
            writer.WriteStartElement("UpdateInfo");
            writer.WriteStartElement("Title");
            writer.WriteValue(this.Title);
            writer.WriteEndElement();
            writer.WriteStartElement("VersionFrom");
            writer.WriteValue(this.VersionFrom);
            writer.WriteEndElement();
            writer.WriteStartElement("Name");
            writer.WriteValue(this.Name);
            writer.WriteEndElement();
            writer.WriteStartElement("VersionTo");
            writer.WriteValue(this.VersionTo);
            writer.WriteEndElement();
            writer.WriteStartElement("UpdateUrl");
            writer.WriteValue(this.UpdateUrl);
            writer.WriteEndElement();
            writer.WriteStartElement("BaseDir");
            writer.WriteValue(this.BaseDir);
            writer.WriteEndElement();
            writer.WriteStartElement("TempPath");
            writer.WriteValue(this.TempPath);
            writer.WriteEndElement();
            writer.WriteStartElement("StartExe");
            writer.WriteValue(this.StartExe);
            writer.WriteEndElement();
            writer.WriteStartElement("StartParam");
            writer.WriteValue(this.StartParam);
            writer.WriteEndElement();
            writer.WriteStartElement("UpdateUrlList");
            foreach (string url in this.UpdateUrls)
            {
                writer.WriteStartElement("UpdateUrl");
                writer.WriteValue(url);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteStartElement("FileList");
            foreach (FileEntityBase feb in this.FileList)
            {
                feb.Write(writer);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }


    }
}
