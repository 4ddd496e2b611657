/*
 * Starts the stand-ins on 127.0.0.1 (see README): the helper's licence service and the game's
 * server. Usage: StandIns.exe [helper-port] [game-port] [data-file]; defaults 8701, 8702 and
 * game-data.json beside this program. Runs until killed.
 */
using System;
using System.IO;
using System.Threading;

namespace StandIns
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int helperPort = args.Length > 0 ? int.Parse(args[0]) : 8701;
            int gamePort = args.Length > 1 ? int.Parse(args[1]) : 8702;
            string data = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "game-data.json");

            new HelperServiceStandIn(helperPort);
            new GameServerStandIn(gamePort, data);
            Console.WriteLine("helper service stand-in on http://127.0.0.1:{0}/, game server stand-in on http://127.0.0.1:{1}/", helperPort, gamePort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
