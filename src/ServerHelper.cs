/*
 * Keeps the helper server addresses and a current choice for both those servers and the bootstrap
 * DNS hosts, all in static fields shared across the program. The list comes from a local file or,
 * on a forced update, from the remote list page fetched through each DNS host in turn. Both
 * sources use one format: the "<!--OK-->" marker followed by entries written as ^url$.
 * GetCurrentServer loads the list when it is empty and can ping servers until one answers "OK".
 * StoreServerList writes the list back with the current server first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Org.Zenravia.Tools;
using System.IO;

namespace BasketballHelper
{
    //辅助服务器地址管理
    public class ServerHelper
    {
        //本地配置文件
        public static readonly string ServerConfigLocal = "serverlist.txt";

        //远程APP配置文件URL
        public static readonly string ServerConfigRemote = "serverlist.html";

        //ping测试文件
        public static readonly string ServerPingUrl = @"ping.html";

        //获取远程配置时的标记
        public static readonly string PingMaskPure = "OK";

        /// <summary>
        /// Parsing finds entries only after this marker, whereas a ping page must answer with the
        /// bare PingMaskPure text.
        /// </summary>
        public static readonly string PingMask = "<!--" + PingMaskPure + "-->";

        //辅助服务器分隔符，左
        public static readonly char ServerSplitStart = '^';

        //辅助服务器分隔符，右
        public static readonly char ServerSplitEnd = '$';

        //辅助启用的DNS服务器列表
        public static readonly string[] DnsServer = {
                                                        "http://dns.helper-update.example",
                                                        "http://203.0.113.10",
                                                        "http://helper.helper-update.example",
                                                        "http://mirror.helper-update.example",
                                                        "http://203.0.113.11",
                                                        "http://203.0.113.12"
                                                    };

        //当前DNS服务器地址
        public static string CurrentDnsServer = string.Empty;

        //辅助服务器地址列表
        public static List<string> ServerList = new List<string>();

        //当前辅助服务器地址
        public static string CurrentServer = string.Empty;

        //获取下一个DNS服务器
        public static string GetNextDnsServer()
        {
            // Rotates through DnsServer. An empty current value starts at the first entry;
            // otherwise the entry after the current one is taken, wrapping to the first after the
            // last entry or when the current value is not in the array. Example with hosts A, B,
            // C: A gives B, B gives C, C gives A.
            if (string.IsNullOrEmpty(CurrentDnsServer))
            {
                CurrentDnsServer = DnsServer[0];
            }
            else
            {
                string strCurrent = CurrentDnsServer;

                // Clearing before the scan lets an empty value after the loop mean there was no
                // next entry.
                CurrentDnsServer = string.Empty;

                bool bFound = false;

                for (int i = 0; i < DnsServer.Length; i++)
                {
                    if (DnsServer[i] == strCurrent)
                    {
                        bFound = true;
                    }
                    else if (bFound)
                    {
                        CurrentDnsServer = DnsServer[i];
                        break;
                    }
                }

                //没找到，或没有下一个，使用从头开始
                if (!bFound || string.IsNullOrEmpty(CurrentDnsServer))
                {
                    CurrentDnsServer = DnsServer[0];
                }
            }

            return CurrentDnsServer;
        }

        //获取下一个服务器列表
        public static string GetNextServer()
        {
            // Uses the same rotation as GetNextDnsServer but over ServerList, and returns an empty
            // string when there is no list. Entries equal to the current one are skipped, so the
            // first different address after it is chosen.
            if (ServerList == null || ServerList.Count == 0)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(CurrentServer))
            {
                CurrentServer = ServerList[0];
            }
            else
            {
                string strCurrent = CurrentServer;
                CurrentServer = string.Empty;

                bool bFound = false;
                for (int i = 0; i < ServerList.Count; i++)
                {
                    if (ServerList[i] == strCurrent)
                    {
                        bFound = true;
                    }
                    else if (bFound)
                    {
                        CurrentServer = ServerList[i];
                        break;
                    }
                }

                //没找到，或没有下一个，使用从头开始
                if (!bFound || string.IsNullOrEmpty(CurrentServer))
                {
                    CurrentServer = ServerList[0];
                }
            }

            return CurrentServer;
        }

        //从文件或服务器获取服务器列表
        public static List<string> LoadServerList(bool bRemote = false)
        {
            if (bRemote)
            {
                List<string> lstServer = null;

                string strUrl = string.Empty;

                // n is decremented before the n >= 0 test, so the loop makes DnsServer.Length plus
                // one passes: seven for six hosts. An empty CurrentDnsServer on the first pass
                // sends no request, and GetNextDnsServer then picks the first host.
                int n = DnsServer.Length;
                do
                {
                    // On success CurrentDnsServer still holds the host that worked, so the next
                    // remote load starts from it.
                    strUrl = CurrentDnsServer;
                    n--;

                    if (!string.IsNullOrEmpty(strUrl))
                    {
                        string strServerList = GameUtil.AppendURL(strUrl, ServerConfigRemote);
                        RequestItem reqh = new RequestItem(HTTP_METHOD.GET, strServerList);
                        reqh.timeout = 10000;
                        string strText = RequestWrap.PrepAndProcRequest(ref reqh);

                        //ParseServerList  返回空表示无数据，表示与服务器通讯有异常
                        lstServer = ParseServerList(strText);
                    }

                    if (lstServer != null && lstServer.Count > 0)
                    {
                        break;
                    }
                    else
                    {
                        //这个DNS服务器无效，下一个
                        CurrentDnsServer = GetNextDnsServer();
                    }
                } while (n >= 0);

                // Returns the first non-empty list, otherwise the last empty parse result, or null
                // when no fetch ran at all.
                return lstServer;
            }
            else
            {
                try
                {
                    // The relative name is read from the process's current directory. A read error
                    // returns null, while a file without the marker gives an empty list.
                    string strText = File.ReadAllText(ServerConfigLocal);
                    return ParseServerList(strText);
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
        }

        //自动检测列表是否有效，若无效自动从服务器加载
        public static List<string> LoadServerAuto(bool bForceUpdate = false)
        {
            // A forced update replaces the list and the file only when the remote load produced
            // entries.
            if (bForceUpdate)
            {
                //远程无可用列表时保留原有列表和本地文件
                List<string> lstRemote = LoadServerList(true);
                if (lstRemote != null && lstRemote.Count > 0)
                {
                    ServerList = lstRemote;
                    StoreServerList();
                }
            }
            else if (ServerList == null || ServerList.Count == 0)
            {
                // An existing non-empty list is kept as it is. Only a null or empty list is
                // reloaded from the file, and a failed read leaves ServerList null.
                ServerList = LoadServerList(false);
            }

            return ServerList;
        }

        private static List<string> ParseServerList(string strText)
        {
            List<string> lstResult = new List<string>();
            if (!string.IsNullOrEmpty(strText))
            {
                // Everything before the first marker is ignored.
                int nMarkStart = strText.IndexOf(PingMask);
                if (nMarkStart >= 0)
                {
                    string strList = strText.Substring(nMarkStart + PingMask.Length);

                    //strList:   ^url1$^url2$^url3$^url4$

                    string[] arrS = TextUtil.Split(strList,ServerSplitStart);
                    string strCuttedOne;
                    int nIndexEnd;
                    //有效字符串应看起来是
                    //  url2$
                    string strURL;
                    foreach (string item in arrS)
                    {
                        strCuttedOne = item;
                        nIndexEnd = strCuttedOne.IndexOf(ServerSplitEnd); 
                        // Each piece is kept up to its first '$'. A piece whose '$' is missing or
                        // comes first is dropped, so "^$" adds nothing. Example: "^a$^b$" yields a
                        // and b.
                        if(nIndexEnd>0)
                        {
                            //url2
                            strURL = strCuttedOne.Substring(0, nIndexEnd);

                            if (!string.IsNullOrEmpty(strURL))
                            {
                                lstResult.Add(strURL);
                            }
                        }
                    }
                }
            }

            return lstResult;
        }

        public static void StoreServerList()
        {
            StringBuilder sb = new StringBuilder();

            // Writing the marker first lets ParseServerList read the file back. Because the
            // current server is written next, a fresh start with an empty CurrentServer rotates to
            // it first.
            sb.AppendLine(PingMask);

            if (ServerList != null && ServerList.Count > 0)
            {
                if (!string.IsNullOrEmpty(CurrentServer))
                {
                    sb.AppendLine();
                    sb.AppendFormat("^{0}$", CurrentServer);
                }

                foreach (string item in ServerList)
                {
                    // Entries equal to CurrentServer are skipped, which also drops duplicates of
                    // it.
                    if (item != CurrentServer)
                    {
                        sb.AppendLine();
                        sb.AppendFormat("^{0}$", item);
                    }
                }
            }

            try
            {
                // Write errors are swallowed, so the in-memory list still stands for this run.
                File.WriteAllText(ServerConfigLocal, sb.ToString());
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Pings servers starting at CurrentServer, for up to ServerList.Count plus one passes, and
        /// stops at the first whose ping page returns "OK". If none answers, CurrentServer becomes
        /// empty. Any change from the old value, including becoming empty, rewrites the local file.
        /// </summary>
        private static string CheckServer()
        {
            string strOldCurrent = CurrentServer;

            if (ServerList == null || ServerList.Count == 0)
            {
                //没有任何服务器
                return string.Empty;
            }

            string strUrl = string.Empty;

            int n = ServerList.Count;
            bool bSuccess = false;
            do
            {
                strUrl = CurrentServer;
                n--;

                if (!string.IsNullOrEmpty(strUrl))
                {
                    string strTestUrl = GameUtil.AppendURL(strUrl, ServerPingUrl);
                    RequestItem reqh = new RequestItem(HTTP_METHOD.GET, strTestUrl);
                    reqh.timeout = 20000;
                    string strText = RequestWrap.PrepAndProcRequest(ref reqh);

                    // The comparison is exact, so any surrounding whitespace or newline counts as
                    // a failed ping.
                    if (strText == PingMaskPure)
                    {
                        //可用
                        bSuccess = true;
                        break;
                    }
                }

                //这个服务器无效，下一个
                CurrentServer = GetNextServer();
            } while (n >= 0);

            if (!bSuccess)
            {
                //没找到可用的
                CurrentServer = string.Empty;
            }

            if (CurrentServer != strOldCurrent)
            {
                //server发生变化，重新存储server
                StoreServerList();
            }

            return CurrentServer;
        }

        /// <summary>
        /// Without bCheck this returns CurrentServer as it stands. Loading the list does not set
        /// it, so it stays empty until GetNextServer or CheckServer picks one.
        /// </summary>
        public static string GetCurrentServer(bool bCheck = false)
        {
            if (ServerList == null || ServerList.Count == 0)
            {
                LoadServerAuto();
            }

            if (bCheck)
            {
                CheckServer();
            }

            return CurrentServer;
        }
    }
}
