/*
 * Reads and writes update descriptions as XML. UpdateEntity is built from a navigator positioned
 * on the update element. It reads version, notice and forced-update fields from child elements,
 * makes one FileEntityBase per FileList/File node, and collects every UpdateUrlList/UpdateUrl
 * text. FileEntityBase reads the same child names that Write emits, so a written File element can
 * be read back. Missing elements leave defaults in place, and any parse error is swallowed,
 * keeping whatever was read before it.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml;

namespace BasketballHelper
{
    /// <summary>
    /// One file entry of an update: name, download Url, Hash, Size and two flags.
    /// </summary>
    public class FileEntityBase
    {
        /// <summary>
        /// Every constructor chains here, so the defaults always apply: strings empty, size zero,
        /// flags false.
        /// </summary>
        public FileEntityBase()
        {
            this.Size = 0;
            this.Name = string.Empty;
            this.Url = string.Empty;
            this.Hash = string.Empty;

            this.IgnoreFailure = false;
            this.NeedUnZip = false;
        }

        /// <summary>
        /// nav must be positioned on a File element, because the child names are read as relative
        /// paths. A null nav leaves the defaults.
        /// </summary>
        public FileEntityBase(XPathNavigator nav)
            : this()
        {
            if (nav != null)
            {
                try
                {

                    XPathItem item = nav.SelectSingleNode("Name");
                    if (item != null)
                        this.Name = item.Value;

                    item = nav.SelectSingleNode("Url");
                    if (item != null)
                        this.Url = item.Value;

                    item = nav.SelectSingleNode("Hash");
                    if (item != null)
                        this.Hash = item.Value;

                    // ValueAsLong throws on non-numeric text such as "12kb". The catch then leaves
                    // Size and both flags at their defaults, while Name, Url and Hash keep the
                    // values already read.
                    item = nav.SelectSingleNode("Size");
                    if (item != null)
                        this.Size = item.ValueAsLong;

                    item = nav.SelectSingleNode("IgnoreFailure");
                    if (item != null)
                        this.IgnoreFailure = item.ValueAsBoolean;

                    item = nav.SelectSingleNode("NeedUnZip");
                    if (item != null)
                        this.NeedUnZip = item.ValueAsBoolean;


                }
                catch (Exception)
                { 
                }
            }
        }

        /// <summary>
        /// Copies all six properties; a null fbase throws NullReferenceException.
        /// </summary>
        public FileEntityBase(FileEntityBase fbase)
            : this()
        {
            this.Name = fbase.Name;
            this.Url = fbase.Url;
            this.Hash = fbase.Hash;
            this.Size = fbase.Size;
            this.IgnoreFailure = fbase.IgnoreFailure;
            this.NeedUnZip = fbase.NeedUnZip;
        }

        /// <summary>
        /// Writes one File element with six children. Their order differs from the reader's, but
        /// that does not matter because the reader selects each child by name.
        /// </summary>
        public void Write(XmlWriter writer)
        {
            writer.WriteStartElement("File");
            writer.WriteStartElement("Name");
            writer.WriteValue(this.Name);
            writer.WriteEndElement();

            writer.WriteStartElement("Url");
            writer.WriteValue(this.Url);
            writer.WriteEndElement();

            writer.WriteStartElement("Size");
            writer.WriteValue(this.Size);
            writer.WriteEndElement();

            writer.WriteStartElement("Hash");
            writer.WriteValue(this.Hash);
            writer.WriteEndElement();

            writer.WriteStartElement("NeedUnZip");
            writer.WriteValue(this.NeedUnZip);
            writer.WriteEndElement(); 
            writer.WriteStartElement("IgnoreFailure");
            writer.WriteValue(this.IgnoreFailure);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }


        public string Name
        {
            get;
            set;
        }

        public string Url
        {
            get;
            set;
        }

        public string Hash
        {
            get;
            set;
        }

        public long Size
        {
            get;
            set;
        }

        public bool IgnoreFailure
        {
            get;
            set;
        }

        public bool NeedUnZip
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Parsed description of an update: its version, notice, forced-update settings, download
    /// addresses and files.
    /// </summary>
    public class UpdateEntity
    {
        /// <summary>
        /// VersionDisplay, NoticeUrl, NoticeText and ForceMsg are not set here and stay null unless
        /// the XML supplies them. The lists start empty, so callers can iterate them without null
        /// checks.
        /// </summary>
        public UpdateEntity()
        {
            this.VersionCode = 0;
            this.ForceUpdate = false;
            this.UpdateUrl = string.Empty;
            this.UpdateUrls = new List<string>();
            this.FileList = new List<FileEntityBase>();
        }

        public UpdateEntity(XPathNavigator nav)
            : this()
        {
            if (nav != null)
            {
                try
                {
                    XPathNavigator item = nav.SelectSingleNode("Version");
                    if (item != null)
                        this.VersionDisplay = item.Value;

                    item = nav.SelectSingleNode("VersionCode");
                    // ValueAsInt throws on non-integer text. The catch then stops reading, so
                    // every later field and both lists keep their defaults.
                    if (item != null)
                        this.VersionCode = item.ValueAsInt;


                    item = nav.SelectSingleNode("NoticeUrl");
                    if (item != null)
                        this.NoticeUrl = item.Value;

                    item = nav.SelectSingleNode("NoticeText");
                    if (item != null)
                        this.NoticeText = item.Value;

                    item = nav.SelectSingleNode("ForceUpdate");
                    if (item != null)
                        this.ForceUpdate = item.ValueAsBoolean;

                    item = nav.SelectSingleNode("ForceMsg");
                    if (item != null)
                        this.ForceMsg = item.Value;

                    item = nav.SelectSingleNode("UpdateUrl");
                    if (item != null)
                        this.UpdateUrl = item.Value;

                    // Each File node becomes its own FileEntityBase, whose own catch keeps one bad
                    // file from stopping this loop.
                    XPathNodeIterator iterator = nav.Select("FileList/File");
                    while (iterator.MoveNext())
                    {
                        FileEntityBase fentity = new FileEntityBase(iterator.Current);

                        this.FileList.Add(fentity);
                    }

                    // UpdateUrls holds every listed address, separate from the single UpdateUrl
                    // read above.
                    iterator = nav.Select("UpdateUrlList/UpdateUrl");
                    while (iterator.MoveNext())
                    {
                        string url = iterator.Current.Value;

                        this.UpdateUrls.Add(url);
                    }


                }
                catch
                {
                }

            }
        }


        public string VersionDisplay
        {
            get;
            set;
        }

        public int VersionCode
        {
            get;
            set;
        }

        public string NoticeUrl
        {
            get;
            set;
        }

        public string NoticeText
        {
            get;
            set;
        }

        public bool ForceUpdate
        {
            get;
            set;
        }

        public string ForceMsg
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
        /// The public setters let callers replace these lists, including with null.
        /// </summary>
        public List<string> UpdateUrls
        {
            get;
            set;
        }

        public List<FileEntityBase> FileList
        {
            get;
            set;
        }
    }
}
