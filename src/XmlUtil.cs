/*
 * Reads single values from XML settings through XPath navigators. Each element reader selects the
 * first node matching an XPath relative to the given navigator and converts its text. The
 * attribute reader instead moves the caller's own navigator onto an attribute and back. A null
 * navigator or no match gives a default (empty string, false, or null for integers), but text that
 * can't convert to the requested type throws.
 */
using System;
using System.Xml;

namespace BasketballHelper
{
    public class XmlUtil
    {

        /// <summary>
        /// nodeName is an XPath expression evaluated relative to parent, and only the first match
        /// is read.
        /// </summary>
        public static string XmlReadStr(System.Xml.XPath.XPathNavigator parent, string nodeName)
        {
            if (parent == null)
                return string.Empty;
            var tmp = parent.SelectSingleNode(nodeName);
            if (tmp != null)
            {
                var result = tmp.Value;
                tmp.MoveToParent();
                return result;
            }
            else
                return string.Empty;
        }

        public static bool XmlReadBool(System.Xml.XPath.XPathNavigator parent, string nodeName)
        {
            if (parent == null)
                return false;
            var tmp = parent.SelectSingleNode(nodeName);
            if (tmp != null)
            {
                var result = tmp.ValueAsBoolean;
                tmp.MoveToParent();
                return result;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns null only when parent is null or nothing matches, so callers can tell a missing
        /// node from 0. Text "42" gives 42, and non-integer text throws.
        /// </summary>
        public static int? XmlReadInt(System.Xml.XPath.XPathNavigator parent, string nodeName)
        {
            int? result = null;
            if (parent == null)
                return result;
            var tmp = parent.SelectSingleNode(nodeName);
            if (tmp != null)
            {
                result = tmp.ValueAsInt;
                tmp.MoveToParent();
                return result;
            }
            else
                return result;
        }
        /// <summary>
        /// When parent is null or nothing matches, the result is a boxed false, not null, whatever
        /// t is.
        /// </summary>
        public static object XmlReadType(System.Xml.XPath.XPathNavigator parent, string nodeName, Type t)
        {
            if (parent == null)
                return false;
            var tmp = parent.SelectSingleNode(nodeName);
            if (tmp != null)
            {
                var result = tmp.ValueAs(t);
                tmp.MoveToParent();
                return result;
            }
            else
                return false;
        }
        /// <summary>
        /// Unlike the element readers, this doesn't check parent for null, so parent must be
        /// non-null.
        /// </summary>
        public static bool XmlReadAttrBool(System.Xml.XPath.XPathNavigator parent, string attrName)
        {
            // The empty namespace URI matches only unqualified attributes. On a miss the navigator
            // stays where it was.
            if (parent.MoveToAttribute(attrName, ""))
            {
                var isEnable = parent.ValueAsBoolean;
                // Returns the caller's navigator from the attribute to its element, so later reads
                // start from the same place.
                parent.MoveToParent();
                return isEnable;
            }
            else
                return false;
        }

    }
}
