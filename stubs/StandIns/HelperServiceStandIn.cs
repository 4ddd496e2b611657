/*
 * Stand-in of the helper's own service, a licence and billing server (see README). It answers
 * ping.html with OK and Services/a.ashx in the protocol GameHelper speaks: the "q" form field holds
 * the request document, AES-encrypted with GlobalConfig's request key; the answer's body, inside
 * the response document, is AES-encrypted with the response key. Being a licence server's
 * stand-in, it always refuses: nobody signs in or registers, no sub-account is added or removed,
 * and every charge is answered unpaid.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Security;
using System.Xml;
using BasketballHelper;

namespace StandIns
{
    public class HelperServiceStandIn : StandInServer
    {
        public const string Refusal = "授权服务替身: 不授予任何许可";

        public HelperServiceStandIn(int port)
            : base(port)
        {
        }

        protected override string Handle(HttpListenerContext context, string path, NameValueCollection form)
        {
            if (path == "ping.html")
            {
                return ServerHelper.PingMaskPure;
            }
            if (path != "services/a.ashx")
            {
                return null;
            }

            XmlDocument request = new XmlDocument();
            request.LoadXml(CryptoUtil.AESDecrypt(form["q"] ?? string.Empty, GlobalConfig.AESKeyAuthRequest, GlobalConfig.AESIV));
            XmlElement root = request.DocumentElement;
            string action = Field(root, "action");
            string verify = SecurityElement.Escape(Field(root, "verifycode"));
            Console.WriteLine("helper service: {0} from {1} refused", action, Field(root, "username"));

            string body;
            switch (action)
            {
                case "advlogin":
                case "adv_addaccounts":
                    body = string.Format("<root><VerifyCode>{0}</VerifyCode><Result>false</Result><Message>{1}</Message></root>", verify, Refusal);
                    break;
                case "register":
                    body = string.Format("<AccountResult><Result>false</Result><Message>{0}</Message></AccountResult>", Refusal);
                    break;
                case "removeaccount":
                    body = "0";
                    break;
                case "charge":
                    body = string.Format("<Result><VerifyCode>{0}</VerifyCode><Success>false</Success><Message>未付款: {1}</Message></Result>", verify, Refusal);
                    break;
                default:
                    return null;
            }
            return string.Format("<{0}><Body>{1}</Body></{0}>", GlobalConfig.ResponseRootName,
                CryptoUtil.AESEncrypt(body, GlobalConfig.AESKeyAuthResponse, GlobalConfig.AESIV));
        }

        private static string Field(XmlElement root, string name)
        {
            XmlElement e = root[name];
            return e == null ? string.Empty : e.InnerText;
        }
    }
}
