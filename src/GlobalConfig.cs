using System;
using System.IO;
using System.Reflection;

namespace BasketballHelper
{
    public static class GlobalConfig
    {
        public static readonly String HelperMainExe = "篮球全明星全能助手.exe";
        public static readonly String HelperNameFull = "篮球全明星全能助手";
        public static readonly String HelperName = "全能助手";
        public static readonly String HelperNameEng = "basketball_helper_nbaallstar";

        public static readonly int HelperVerion = 102;
        public static readonly String HelperVersionDisplay = "v1.8";

        public static readonly String InitHelperOfficial = "http://helper.g.example";
        public static String s_HelperOfficial = InitHelperOfficial;
        
        public static String HelperOfficial
        {
            get {
                if (String.IsNullOrEmpty(s_HelperOfficial))
                    return InitHelperOfficial;
                else
                    return s_HelperOfficial;
            }
            set { s_HelperOfficial = value; }
        }

        public static String HelperChargeUrl
        {
            get { return HelperOfficial + "/Services/c.ashx"; }
        }

        public static String HelperAuthUrl
        {
            get { return HelperOfficial + "/Services/a.ashx"; }
        }

        public static String HelperJumpUrl
        {
            get { return HelperOfficial + "/Services/g.ashx"; }
        }

        public static String HelperJumpTaobao
        {
            get
            {
                return HelperJumpUrl + "?to=taobao&p=" + HelperNameEng + "&ver=" + HelperVerion;
            }
        }

        public static String HelperUpdateUrl
        {
            get { return HelperOfficial + "/Services/u.ashx?p=" + HelperNameEng + "&v=" + HelperVerion; }
        }

        public static String HelperPingUrl
        {
            get { return HelperOfficial + "/ping.html"; }
        }

        public static readonly String AutoUpdaterName = "AutoUpdater";
        public static readonly String AESIV = "AES_IV_PLACEHOLDER";
        public static readonly String AESKeyAuthResponse = "AES_KEY_AUTH_RESPONSE_PLACEHOLDER";
        public static readonly String AESKeyAuthRequest = "AES_KEY_AUTH_REQUEST_PLACEHOLDER";
        public static readonly String AESIVSettings = "AES_IV_SETTINGS_PLACEHOLDER";
        public static readonly String AESKeySettings = "AES_KEY_SETTINGS_PLACEHOLDER";
        public static readonly String RequestRootName = "Request";
        public static readonly String ResponseRootName = "Response";

        private static String s_currentappname = null;

        public static String SettingFileName
        {
            get
            {
                if (String.IsNullOrEmpty(s_currentappname))
                {
                    String appPath = Assembly.GetEntryAssembly().Location;
                    s_currentappname = Path.GetFileNameWithoutExtension(appPath);

                    if (String.IsNullOrEmpty(s_currentappname))
                    {
                        s_currentappname = GlobalConfig.HelperNameFull;
                    }

                    s_currentappname += ".sav";
                }

                return s_currentappname;
            }
        }

        public static readonly int CheckServiceTimeInterval = 1000 * 60 * 60;

        public static bool ServerChecked = false;

    }
}
