/*
 * Wraps key/value data in an XML request document and pulls the body text out of an XML reply. It
 * also splits strings without failing on empty input and turns full-width characters into
 * half-width ones. The root element names come from GlobalConfig, so both XML methods follow
 * RequestRootName and ResponseRootName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace BasketballHelper
{
    /// <summary>
    /// 文本工具：助手服务请求/应答的XML包装，字符串切分，全角转半角
    /// </summary>
    public class TextUtil
    {
        //请求文档: <Request><key>value</key>...</Request>
        public static string GenerateRequestXml(Dictionary<string, string> data)
        {
            // No XML declaration is written, and XmlWriter escapes values. With root name R,
            // {"user":"a&b"} gives <R><user>a&amp;b</user></R>. A key that is not a valid XML name
            // makes the writer throw, and a null value becomes an empty element.
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                writer.WriteStartElement(GlobalConfig.RequestRootName);
                if (data != null)
                {
                    foreach (KeyValuePair<string, string> item in data)
                    {
                        writer.WriteElementString(item.Key, item.Value ?? string.Empty);
                    }
                }
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        //应答文档: <Response><Body>...</Body></Response>，没有时返回空
        public static string GetResponseBodyFromXml(string strXml)
        {
            // Null or malformed XML, or a missing Body, all give an empty string. Only the first
            // Body is read, and InnerText joins the text of all nested elements, dropping their
            // markup.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strXml);
                XmlNode body = doc.SelectSingleNode("/" + GlobalConfig.ResponseRootName + "/Body");
                return body == null ? string.Empty : body.InnerText;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string[] Split(string strText, char separator)
        {
            // Null or empty input gives an empty array; string.Split on "" would give one empty
            // element.
            if (string.IsNullOrEmpty(strText))
            {
                return new string[0];
            }
            return strText.Split(separator);
        }

        //全角转半角
        public static string ToDBC(string strInput)
        {
            if (string.IsNullOrEmpty(strInput))
            {
                return strInput;
            }
            // Full-width U+FF01 to U+FF5E shift down by 0xFEE0, so 'Ａ' (U+FF21) becomes 'A'
            // (U+0041), and the ideographic space U+3000 becomes an ASCII space. Every other
            // character is unchanged.
            char[] c = strInput.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == '\u3000')
                {
                    c[i] = ' ';
                }
                else if (c[i] > '\uFF00' && c[i] < '\uFF5F')
                {
                    c[i] = (char)(c[i] - 0xFEE0);
                }
            }
            return new string(c);
        }
    }
}
