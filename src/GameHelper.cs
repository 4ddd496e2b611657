using System;
using System.Text;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Xml.XPath;
using System.Web;

using Newtonsoft.Json;

using Org.Zenravia.Tools;

namespace BasketballHelper
{
    /// <summary>
    /// 全能助手的共用动作:检查, 自动更新,服务器切换...
    /// </summary>
    public class GameHelper
    {
        public static void CheckServerValid()
        {
            String s = ServerHelper.GetCurrentServer(true);
            if (String.IsNullOrEmpty(s))
            {
                ServerHelper.LoadServerAuto(true);
                s = ServerHelper.GetCurrentServer(true);
            }

            GlobalConfig.HelperOfficial = s;
        }

        public static IList<ServerEntity> GetServerList(ServerProviders provider)
        {
            switch (provider)
            {
                default:
                    return null;
            }
        }

        public static AccountCollection ParseAccounts(String strBodyEnc, Guid guid)
        {
            AccountCollection result = new AccountCollection();

            if (String.IsNullOrEmpty(strBodyEnc))
            {
                return result;
            }

            String body = CryptoUtil.AESDecrypt(strBodyEnc, GlobalConfig.AESKeyAuthResponse, GlobalConfig.AESIV);

            if (String.IsNullOrEmpty(body))
            {
                return result;
            }

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(body);
                XPathNavigator xpathNav = xmlDoc.CreateNavigator();

                if (guid != Guid.Empty)
                {
                    XPathNavigator guidNav = xpathNav.SelectSingleNode("/root/VerifyCode");
                    if (guidNav == null || guidNav.Value != guid.ToString())
                        return result;
                }

                XPathNavigator xNav = xpathNav.SelectSingleNode("/root/Result");
                if (xNav != null)
                {
                    bool b = false;
                    Boolean.TryParse(xNav.Value, out b);
                    result.Success = b;
                }

                xNav = xpathNav.SelectSingleNode("/root/Message");
                if (xNav != null)
                {
                    result.Message = xNav.Value;
                }

                if (!result.Success)
                {
                    return result;
                }

                // accounts
                XPathNodeIterator accountsIter = xpathNav.Select("/root/Accounts/Account");
                while (accountsIter.MoveNext())
                {
                    result.Accounts.Add(new Account(accountsIter.Current));
                }

                // newversion
                UpdateHelper.Instance.CheckUpdateExt(xpathNav);
            }
            catch (Exception)
            {
            }

            return result;
        }


        /// <summary>
        /// 添加账户
        /// -1: 失败
        /// 0 :已存在
        /// 1 :成功
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strPw"></param>
        /// <param name="listNames"></param>
        /// <param name="resultAccounts"></param>
        public static int AddAccounts(String strID, String strPw, IList<String> listNames, ref IList<Account> resultAccounts)
        {
            if (String.IsNullOrEmpty(strID) || listNames == null || listNames.Count == 0)
            {
                return -1;
            }

            CheckServerValid();

            Dictionary<String, String> data = new Dictionary<string, string>();
            data.Add("action", "adv_addaccounts");
            data.Add("version", GlobalConfig.HelperVerion.ToString());
            data.Add("product", GlobalConfig.HelperNameEng);
            data.Add("username", strID);
            data.Add("password", strPw);

            StringBuilder sbSub=new StringBuilder();
            foreach(String subacc in listNames)
            {
                sbSub.AppendFormat("{0}|", subacc.Replace('|', ' '));
            }

            data.Add("subaccounts", sbSub.ToString());

            String dataXml = TextUtil.GenerateRequestXml(data);
            String postData = CryptoUtil.AESEncrypt(dataXml, GlobalConfig.AESKeyAuthRequest, GlobalConfig.AESIV);

            String url = GlobalConfig.HelperAuthUrl;
            HttpWebRequest request = RequestWrap.PrepareRequest(HTTP_METHOD.POST, url, "");
            request.Timeout = 2 * 60 * 1000;
            RequestWrap.SendData(request, String.Format("q={0}", CryptoUtil.UrlEncode(postData)));
            
            
            WebHeaderCollection respHeaders = new WebHeaderCollection();
            RequestItem ri = new RequestItem();
            String strResponse = RequestWrap.ProcessRequest(request, Encoding.UTF8, null, ref respHeaders, ref ri);
            
            if (!String.IsNullOrEmpty(strResponse))
            {

                String strRespBody = TextUtil.GetResponseBodyFromXml(strResponse);
                if (String.IsNullOrEmpty(strRespBody))
                    throw new Exception();

                AccountCollection accounts = ParseAccounts(strRespBody, Guid.Empty);
                resultAccounts = accounts.Accounts;
                if (resultAccounts.Count > 0)
                {
                    return 1;
                }
                else
                    return 0;
            }



            throw new Exception("");
        }


        /// <summary>
        /// 移除账户
        /// </summary>
        /// <returns></returns>
        public static bool RemoveAccount(String strUserName, String strPassword, String strSubAccount)
        {
            if (String.IsNullOrEmpty(strUserName) || String.IsNullOrEmpty(strSubAccount))
            {
                return false;
            }

            CheckServerValid();

            Dictionary<String, String> data = new Dictionary<string, string>();
            data.Add("action", "removeaccount");
            data.Add("version", GlobalConfig.HelperVerion.ToString());
            data.Add("product", GlobalConfig.HelperNameEng);
            data.Add("username", strUserName);
            data.Add("password", strPassword);
            data.Add("subaccounts", strSubAccount);

            String dataXml = TextUtil.GenerateRequestXml(data);
            String postData = CryptoUtil.AESEncrypt(dataXml, GlobalConfig.AESKeyAuthRequest, GlobalConfig.AESIV);


            String url = GlobalConfig.HelperAuthUrl;
            HttpWebRequest request = RequestWrap.PrepareRequest(HTTP_METHOD.POST, url, "");
            request.Timeout = 2 * 60 * 1000;
            RequestWrap.SendData(request, String.Format("q={0}", CryptoUtil.UrlEncode(postData)));


            WebHeaderCollection respHeaders = new WebHeaderCollection();
            RequestItem ri = new RequestItem();
            String strResponse = RequestWrap.ProcessRequest(request, Encoding.UTF8, null, ref respHeaders, ref ri);

           

            if (!String.IsNullOrEmpty(strResponse))
            {
                String strRespBody = TextUtil.GetResponseBodyFromXml(strResponse);

                if (!String.IsNullOrEmpty(strRespBody))
                {
                    String body = CryptoUtil.AESDecrypt(strRespBody, GlobalConfig.AESKeyAuthResponse, GlobalConfig.AESIV);
                    return body == "1";
                }
            }

            return false;
        }

        /// <summary>
        /// 在AA网站中注册账户
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        public static ResultEntity RegisterAccount(String strName, String strPassword)
        {
            ResultEntity ret = new ResultEntity();

            CheckServerValid();

            Dictionary<String, String> data = new Dictionary<string, string>();
            data.Add("action", "register");
            data.Add("version", GlobalConfig.HelperVerion.ToString());
            data.Add("product", GlobalConfig.HelperNameEng);
            data.Add("username", strName);
            data.Add("password", strPassword);

            String dataXml = TextUtil.GenerateRequestXml(data);
            String postData = CryptoUtil.AESEncrypt(dataXml, GlobalConfig.AESKeyAuthRequest, GlobalConfig.AESIV);


            String url = GlobalConfig.HelperAuthUrl;
            HttpWebRequest request = RequestWrap.PrepareRequest(HTTP_METHOD.POST, url, "");
            RequestWrap.SendData(request, String.Format("q={0}", CryptoUtil.UrlEncode(postData)));


            WebHeaderCollection respHeaders = new WebHeaderCollection();
            RequestItem ri = new RequestItem();
            String strResponse = RequestWrap.ProcessRequest(request, Encoding.UTF8, null, ref respHeaders, ref ri);

            if (!String.IsNullOrEmpty(strResponse))
            {
                String strRespBody = TextUtil.GetResponseBodyFromXml(strResponse);

                if (!String.IsNullOrEmpty(strRespBody))
                {
                    String body = CryptoUtil.AESDecrypt(strRespBody, GlobalConfig.AESKeyAuthResponse, GlobalConfig.AESIV);

                    try
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(body);
                        XPathNavigator xpathNav = xmlDoc.CreateNavigator();

                        XPathNavigator xNav = xpathNav.SelectSingleNode("/AccountResult/Result");
                        if (xNav != null)
                        {
                            ret.BoolResult = xNav.ValueAsBoolean;
                        }

                        xNav = xpathNav.SelectSingleNode("/AccountResult/Message");
                        if (xNav != null)
                        {
                            ret.Message = xNav.Value;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (!ret.BoolResult && String.IsNullOrEmpty(ret.Message))
            {
                ret.Message = "注册失败， 请稍候再试.";
            }
            return ret;

        }

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="ad">账户</param>
        /// <param name="strCardName">卡号</param>
        /// <param name="strCardPwd">密码</param>
        /// <param name="resetday">还需天数</param>
        public static ResultEntity ChargeAccounts(String strName, String strPassword, AccountData ad, String strCardName, String strCardPwd, ref int resetday)
        {
            ResultEntity result = new ResultEntity();
            result.BoolResult = false;

            CheckServerValid();

            Guid verifyGuid = Guid.NewGuid();

            Dictionary<String, String> data = new Dictionary<string, string>();
            data.Add("action", "charge");
            data.Add("version", GlobalConfig.HelperVerion.ToString());
            data.Add("product", GlobalConfig.HelperNameEng);
            data.Add("username", strName);
            data.Add("password", strPassword);
            data.Add("account", ad.AccountName);
            data.Add("cardid", strCardName);
            data.Add("cardpassword", strCardPwd);
            data.Add("verifycode", verifyGuid.ToString());
            
            String dataXml = TextUtil.GenerateRequestXml(data);
            String postData = CryptoUtil.AESEncrypt(dataXml, GlobalConfig.AESKeyAuthRequest, GlobalConfig.AESIV);

            String url = GlobalConfig.HelperAuthUrl;
            HttpWebRequest request = RequestWrap.PrepareRequest(HTTP_METHOD.POST, url, "");
            RequestWrap.SendData(request, String.Format("q={0}", CryptoUtil.UrlEncode(postData)));
            
            WebHeaderCollection respHeaders = new WebHeaderCollection();
            RequestItem ri = new RequestItem();
            String strResponse = RequestWrap.ProcessRequest(request, Encoding.UTF8, null, ref respHeaders, ref ri);

            

            if (!String.IsNullOrEmpty(strResponse))
            {

                String strRespBody = TextUtil.GetResponseBodyFromXml(strResponse);

                if (!String.IsNullOrEmpty(strRespBody))
                    ParseChargeResult(strRespBody, verifyGuid, ref result, ref resetday);
            }

            if (!result.BoolResult && String.IsNullOrEmpty(result.Message))
                result.Message = "超时或充值失败";

            return result;
        }


        private static void ParseChargeResult(String strBodyEnc, Guid guid, ref ResultEntity result, ref int nResetDay)
        {
            if (String.IsNullOrEmpty(strBodyEnc))
                return;

            String body = CryptoUtil.AESDecrypt(strBodyEnc, GlobalConfig.AESKeyAuthResponse, GlobalConfig.AESIV);

            if (String.IsNullOrEmpty(body))
                return;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(body);
                XPathNavigator xpathNav = xmlDoc.CreateNavigator();

                if (guid != Guid.Empty)
                {
                    XPathNavigator guidNav = xpathNav.SelectSingleNode("/Result/VerifyCode");
                    if (guidNav == null || guidNav.Value != guid.ToString())
                        return;
                }

                XPathNavigator xNav = xpathNav.SelectSingleNode("/Result/Success");
                if (xNav != null)
                {
                    bool b = false;
                    Boolean.TryParse(xNav.Value, out b);
                    result.BoolResult = b;
                }

                xNav = xpathNav.SelectSingleNode("/Result/Message");
                if (xNav != null)
                {
                    result.Message = xNav.Value;
                }

                if (!result.BoolResult)
                {
                    return;
                }

                // chargetime
                xNav = xpathNav.SelectSingleNode("/Result/ChargedDay");
                if (xNav != null)
                {
                    int nTmp = 0;
                    Int32.TryParse(xNav.Value, out nTmp);
                    result.IntResult = nTmp;
                }

                xNav = xpathNav.SelectSingleNode("/Result/ServiceDay");
                if (xNav != null)
                {
                    int nTmp = 0;
                    Int32.TryParse(xNav.Value, out nTmp);
                    nResetDay = nTmp;
                }
            }
            catch (Exception ex)
            {
                LogBO.ExceptionLog.Error("ParseChargeResult Exception", ex);
            }
        }


        public static List<Account> ParseAccounts(XPathNavigator nav)
        {
            if (nav == null)
                return null;

            List<Account> lstAccounts = new List<Account>();

            try
            {
                // accounts
                XPathNodeIterator accountsIter = nav.Select("/root/Accounts/Account");
                while (accountsIter.MoveNext())
                {
                    lstAccounts.Add(new Account(accountsIter.Current));
                }
            }
            catch (Exception ex)
            {
                LogBO.ExceptionLog.Error("Parse Accounts Exception", ex);
            }

            return lstAccounts;
        }

        public static ResultEntity LoginAccountAdv(String strID, String strPassword)
        {
            DataCenter.Current.NoticeText = String.Empty;
            Dictionary<String, String> data = null;

            ResultEntity ret = new ResultEntity();
            ret.BoolResult = false;

            String url = String.Empty;
            String strResponse = null;

            Guid verifyGuid = Guid.NewGuid();

            CheckServerValid();

            data = new Dictionary<string, string>();
            data.Add("action", "advlogin");
            data.Add("version", GlobalConfig.HelperVerion.ToString());
            data.Add("product", GlobalConfig.HelperNameEng);
            data.Add("username", strID);
            data.Add("password", strPassword);
            data.Add("verifycode", verifyGuid.ToString());

            String dataXml = TextUtil.GenerateRequestXml(data);
            String postData = CryptoUtil.AESEncrypt(dataXml, GlobalConfig.AESKeyAuthRequest, GlobalConfig.AESIV);

            url = GlobalConfig.HelperAuthUrl;
            HttpWebRequest request = RequestWrap.PrepareRequest(HTTP_METHOD.POST, url, "");
            RequestWrap.SendData(request, String.Format("q={0}", CryptoUtil.UrlEncode(postData)));
            


            WebHeaderCollection respHeaders = new WebHeaderCollection();
            RequestItem ri = new RequestItem();
            strResponse = RequestWrap.ProcessRequest(request, Encoding.UTF8, null, ref respHeaders, ref ri);

            if (!String.IsNullOrEmpty(strResponse))
            {
                String strRespBody = TextUtil.GetResponseBodyFromXml(strResponse);
                if (!String.IsNullOrEmpty(strRespBody))
                {
                    String body = CryptoUtil.AESDecrypt(strRespBody, GlobalConfig.AESKeyAuthResponse, GlobalConfig.AESIV);

                    if (!String.IsNullOrEmpty(body))
                    {
                        try
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.LoadXml(body);
                            XPathNavigator xpathNav = xmlDoc.CreateNavigator();

                            if (verifyGuid != Guid.Empty)
                            {
                                XPathNavigator guidNav = xpathNav.SelectSingleNode("/root/VerifyCode");
                                if (guidNav == null || guidNav.Value != verifyGuid.ToString())
                                    return ret;
                            }

                            XPathNavigator xNav = xpathNav.SelectSingleNode("/root/Result");
                            if (xNav != null)
                            {
                                bool b = false;
                                Boolean.TryParse(xNav.Value, out b);
                                ret.BoolResult = b;
                            }

                            xNav = xpathNav.SelectSingleNode("/root/Message");
                            if (xNav != null)
                            {
                                ret.Message = xNav.Value;
                            }

                            if (!ret.BoolResult)
                            {
                                return ret;
                            }

                            xNav = xpathNav.SelectSingleNode("/root/NoticeText");
                            if (xNav != null)
                            {
                                DataCenter.Current.NoticeText = xNav.Value;
                            }

                            DataCenter.Current.TotalAccounts = ParseAccounts(xpathNav);

                            UpdateHelper.Instance.CheckUpdateExt(xpathNav);
                        }
                        catch (Exception ex)
                        {
                            LogBO.ExceptionLog.Error("AccountLogin Exception", ex);
                        }
                    }
                }

            }

            return ret;
        }
    }

}
