using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using StandIns;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BasketballHelper.Tests
{
    /// <summary>
    /// Both stand-ins on free ports, fresh from game-data.json, with the program pointed at them
    /// as its start does: the game server through GameServerConfig.BaseUrl, the helper service
    /// through serverlist.txt.
    /// </summary>
    public sealed class StandInsRunning : IDisposable
    {
        public readonly HelperServiceStandIn Helper;
        public readonly GameServerStandIn Game;

        public StandInsRunning()
        {
            Helper = new HelperServiceStandIn(FreePort());
            Game = new GameServerStandIn(FreePort(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "game-data.json"));
            GameServerConfig.BaseUrl = Game.BaseUrl;
            PointHelperServiceAt(Helper.BaseUrl);
        }

        /// <summary>
        /// Writes the ping mask followed by one ^url$ line per address, then clears ServerHelper's
        /// in-memory list and current server.
        /// </summary>
        public static void PointHelperServiceAt(params string[] urls)
        {
            File.WriteAllText(ServerHelper.ServerConfigLocal, ServerHelper.PingMask + string.Concat(urls.Select(u => "\r\n^" + u + "$")));
            ServerHelper.ServerList = null;
            ServerHelper.CurrentServer = string.Empty;
        }

        /// <summary>
        /// Binding to port 0 makes the system choose an unused port, which is read back and then
        /// released for the caller.
        /// </summary>
        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public AccountData SignIn(string name)
        {
            AccountData ad = new AccountData() { AccountName = name, Password = Game.FindAccount(name).Password };
            Assert.True(GameBO.Account_LoginQZone(GameServerConfig.BaseUrl, ad).BoolResult);
            return ad;
        }

        /// <summary>
        /// DataCenter as a successful helper sign-in leaves it, with the stand-in's accounts.
        /// </summary>
        public void SignInHelper(params int[] serviceDays)
        {
            DataCenter.Current.MainAccount = new Account() { AccountName = "owner", Password = "owner-pw" };
            DataCenter.Current.TotalAccounts = Game.Data.Accounts.Select((a, i) =>
                new Account() { AccountName = a.Name, Password = a.Password, ServiceDay = i < serviceDays.Length ? serviceDays[i] : 30 }).ToList();
        }

        public void Dispose()
        {
            Helper.Dispose();
            Game.Dispose();
        }
    }

    /// <summary>
    /// What Linux's /proc tells of another process, where Mono's Process tells nothing.
    /// </summary>
    public static class Proc
    {
        /// <summary>
        /// A stat file that cannot be read, for example once the process has exited, yields an
        /// empty string.
        /// </summary>
        public static string Read(Process p, string file)
        {
            try
            {
                return File.ReadAllText("/proc/" + p.Id + "/" + file);
            }
            catch (IOException)
            {
                return "";
            }
        }

        /// <summary>
        /// Processor time used so far, user and system, in clock ticks (a hundredth of a second).
        /// </summary>
        public static long CpuTicks(Process p)
        {
            // The command name in parentheses may contain spaces, so the line is cut after the
            // closing parenthesis; splitting the rest leaves an empty first entry and the state at
            // index 1, so indexes 12 and 13 are the stat fields for user and system time.
            string[] stat = Read(p, "stat").Split(')')[1].Split(' ');
            return long.Parse(stat[12]) + long.Parse(stat[13]);
        }
    }

    /// <summary>
    /// Pumps the UI thread and answers the dialogs the code under test opens: each message box is
    /// recorded and confirmed, a second-password dialog gets TowPassword.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        /// <summary>
        /// Texts of the message boxes answered so far, in the order they appeared.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Typed into any visible TowPasForm; while it is null, those dialogs are left alone.
        /// </summary>
        public string TowPassword;
        /// <summary>
        /// Ticks every 50 ms, but only while the UI thread pumps messages, which a modal dialog's
        /// own loop or WaitFor's DoEvents provides.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer() { Interval = 50 };

        public Ui()
        {
            m_timer.Tick += Answer;
            m_timer.Start();
        }

        private void Answer(object sender, EventArgs e)
        {
            // A copy is iterated because clicking a dialog button closes its form and changes
            // OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                // The message box is matched by type name, and its text and buttons are read from
                // its private fields.
                if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                {
                    Messages.Add((string)Field(f, "msgbox_text"));
                    // The OK button is preferred; without one, the first button present is
                    // clicked.
                    Button[] buttons = (Button[])Field(f, "buttons");
                    (buttons.FirstOrDefault(b => b != null && b.DialogResult == DialogResult.OK) ?? buttons.First(b => b != null)).PerformClick();
                }
                else if (f is TowPasForm && f.Visible && TowPassword != null)
                {
                    f.Controls["txtPassword"].Text = TowPassword;
                    // Setting DialogResult closes the modal dialog.
                    f.DialogResult = DialogResult.OK;
                }
            }
        }

        public static object Field(object o, string name)
        {
            // Searches public and non-public instance fields declared on the object's runtime
            // type; GetField returns null for an unknown name, and GetValue then throws.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        public static void Call(object o, string method, params object[] args)
        {
            // Finds only non-public instance methods, and args must match the method's parameters.
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        public static T Find<T>() where T : Form
        {
            // The last form of type T in OpenForms, or null if none is open.
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        public static void WaitFor(Func<bool> condition, int timeout = 20000)
        {
            // The condition is tested first, so one that already holds returns at once; otherwise
            // each round pumps messages and sleeps 10 ms until it holds or the timeout, 20 s by
            // default, throws.
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            // Stops answering dialogs and disposes every open form, so the next test starts with
            // none.
            m_timer.Stop();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Dispose();
        }
    }
}
