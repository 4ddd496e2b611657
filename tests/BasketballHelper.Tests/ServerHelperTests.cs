/*
 * Checks how ServerHelper loads and stores its local server list file, how it rotates through
 * servers and how its ping check behaves. On Dispose each test restores the static list, the
 * current server and the file's old text. The file holds the ping mask followed by addresses, each
 * wrapped in ^ and $; loading returns the addresses, storing puts the current server first, and
 * GetNextServer steps through the list. The last two tests point the helper service at ports with
 * no listener and check whether the stored list is kept or reordered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using StandIns;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>
    /// The helper service's address list in serverlist.txt, its rotation and the ping check; only
    /// 127.0.0.1 is listed.
    /// </summary>
    public class ServerHelperTests : IDisposable
    {
        /// <summary>
        /// Field initialisers capture the shared static state and the file before each test body
        /// runs; a null m_oldFile means there was no file, so Dispose deletes it.
        /// </summary>
        private readonly List<string> m_oldList = ServerHelper.ServerList;
        private readonly string m_oldCurrent = ServerHelper.CurrentServer;
        private readonly string m_oldFile = File.Exists(ServerHelper.ServerConfigLocal) ? File.ReadAllText(ServerHelper.ServerConfigLocal) : null;

        public void Dispose()
        {
            ServerHelper.ServerList = m_oldList;
            ServerHelper.CurrentServer = m_oldCurrent;
            if (m_oldFile == null)
                File.Delete(ServerHelper.ServerConfigLocal);
            else
                File.WriteAllText(ServerHelper.ServerConfigLocal, m_oldFile);
        }

        private static string Url(int port)
        {
            return "http://127.0.0.1:" + port + "/";
        }

        [Fact]
        public void LocalListIsParsedAndStoredWithTheCurrentServerFirst()
        {
            // Url(9) shares its line with the ping mask, and an empty ^$ pair sits among the other
            // addresses; only 1, 2 and 3 are loaded, so the mask line's address and empty entries
            // are dropped.
            File.WriteAllText(ServerHelper.ServerConfigLocal,
                "^" + Url(9) + "$ " + ServerHelper.PingMask + "\r\n^" + Url(1) + "$\r\n^$^" + Url(2) + "$^" + Url(3) + "$\r\n");
            List<string> list = ServerHelper.LoadServerList();
            Assert.Equal(new[] { Url(1), Url(2), Url(3) }, list);

            ServerHelper.ServerList = list;
            ServerHelper.CurrentServer = Url(2);
            // Storing writes the mask at the start and moves the current server, Url(2), ahead of
            // the rest, giving 2, 1, 3.
            ServerHelper.StoreServerList();
            Assert.StartsWith(ServerHelper.PingMask, File.ReadAllText(ServerHelper.ServerConfigLocal));
            Assert.Equal(new[] { Url(2), Url(1), Url(3) }, ServerHelper.LoadServerList());
        }

        [Fact]
        public void GetNextServerWrapsAroundTheList()
        {
            ServerHelper.ServerList = new List<string> { Url(1), Url(2), Url(3) };
            // An empty current server starts at the first entry, and after the last entry the
            // rotation wraps back to the first.
            ServerHelper.CurrentServer = string.Empty;
            Assert.Equal(Url(1), ServerHelper.GetNextServer());
            Assert.Equal(Url(2), ServerHelper.GetNextServer());
            Assert.Equal(Url(3), ServerHelper.GetNextServer());
            Assert.Equal(Url(1), ServerHelper.GetNextServer());

            // A current server that is not on the list also restarts at the first entry.
            ServerHelper.CurrentServer = Url(4);
            Assert.Equal(Url(1), ServerHelper.GetNextServer());
            ServerHelper.ServerList = new List<string>();
            // An empty list yields an empty string rather than an exception.
            Assert.Equal("", ServerHelper.GetNextServer());
        }

        [Fact]
        public void ServerCheckWhileEveryServerIsDownKeepsTheStoredList()
        {
            // DnsServer is a shared static array that this test overwrites in place, so a copy is
            // kept and written back in finally.
            string[] oldDns = (string[])ServerHelper.DnsServer.Clone();
            string dead = Url(StandInsRunning.FreePort());
            try
            {
                // Every directory address points at a port with no listener, so no other list can
                // be fetched.
                for (int i = 0; i < ServerHelper.DnsServer.Length; i++)
                    ServerHelper.DnsServer[i] = Url(StandInsRunning.FreePort());
                StandInsRunning.PointHelperServiceAt(dead);
                string stored = File.ReadAllText(ServerHelper.ServerConfigLocal);

                // The sign-in's first step finds no live server, listed or in the directory.
                GameHelper.CheckServerValid();
                // With nothing reachable, the file stays as it was and the in-memory list holds
                // only the dead address read from it.
                Assert.Equal(stored, File.ReadAllText(ServerHelper.ServerConfigLocal));
                Assert.Equal(new[] { dead }, ServerHelper.ServerList);
            }
            finally
            {
                Array.Copy(oldDns, ServerHelper.DnsServer, oldDns.Length);
                // Clears any directory entry chosen during the check.
                ServerHelper.CurrentDnsServer = string.Empty;
            }
        }

        [Fact]
        public void CheckPassesOverADeadServerToALiveOneAndStoresTheChange()
        {
            using (HelperServiceStandIn live = new HelperServiceStandIn(StandInsRunning.FreePort()))
            {
                string dead = Url(StandInsRunning.FreePort());
                // The dead address is listed first, so the check has to move past it.
                StandInsRunning.PointHelperServiceAt(dead, live.BaseUrl);

                // The check settles on the live server, makes it current and stores it first in
                // the file, ahead of the dead one.
                Assert.Equal(live.BaseUrl, ServerHelper.GetCurrentServer(true));
                Assert.Equal(live.BaseUrl, ServerHelper.CurrentServer);
                Assert.Equal(new[] { live.BaseUrl, dead }, ServerHelper.LoadServerList());
            }
        }
    }
}
