/*
 * Holds one game account's name, password and remaining service days, set directly or read from an
 * XML node through XmlUtil. A missing day count is stored as -1.
 */
using System.Xml.XPath;

namespace BasketballHelper
{
    public class Account
    {
        private const string SINGLE_ITEM_FORMAT = "{0},{1},{2},0,0";

        /// <summary>
        /// 构造函数
        /// </summary>
        public Account() { }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// 账户密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 账户结束时间
        /// </summary>
        public int ServiceDay { get; set; }

        /// <summary>
        /// This is ServiceDay clamped at zero, so the -1 stored for a missing XML value shows as 0.
        /// Positive counts pass through unchanged.
        /// </summary>
        public int ServiceDayShow 
        { 
            get{
                if(ServiceDay<0)
                    return 0;
                return ServiceDay;
            } 
        }

        public string Reserved1 { get; set; }
        public Account(System.Xml.XPath.XPathNavigator nav)
        {
            Reserved1 = "0";
            AccountName = XmlUtil.XmlReadStr(nav, "Name");
            Password = XmlUtil.XmlReadStr(nav, "Password");
            int? tmp = XmlUtil.XmlReadInt(nav, "ServiceDay");
            // A null result is kept as -1 rather than 0, so a missing value stays distinct from a
            // real zero.
            if (tmp != null)
            {
                ServiceDay = tmp.Value;
            }
            else
            {
                ServiceDay = -1;
            }
        }
    }

}
