/*
 * Stand-in of the game's server and of its QZone sign-in (see README). It is not the game: it
 * keeps a few accounts, loaded from game-data.json, and computes each answer from the request and
 * that state, in the text layout GameBO, UseObjectForm and MergeObjectForm read: fields split by
 * '*', records by '|', the first record being the result code and a message. Each change it makes
 * is written to the console, one line each.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using BasketballHelper;
using Newtonsoft.Json;

namespace StandIns
{
    public class CatalogEntry
    {
        public string Name;
        public string Info;
        public string Usage;
        public bool CanSold;
        public bool CanUse;
        /// <summary>The item a gift holds.</summary>
        public long Contains;
    }

    public class ItemState
    {
        public long ItemID;
        public long ItemCode;
        public int Amount;
    }

    public class PlayerState
    {
        public long PlayerID;
        public byte Level;
        public string Name;
        public int Position;
        public byte State;
        public byte OwnerState;
        public int AttackAwareness;
        public int DefendAwareness;
        public string AbilityAddOn;
        public double Ability;
        public double InitAbility;
        /// <summary>Twelve triples: ability, deadline-card deduction, primitive.</summary>
        public double[][] Abilities;
    }

    public class AccountState
    {
        public string Name;
        public string Password;
        public string TowPassword;
        public long Uin;
        public string GameName;
        public int ClubID;
        public long GameID;
        public int Level;
        public long Gold;
        public long Silver;
        public long Honor;
        public long TrainPoint;
        public List<ItemState> Items = new List<ItemState>();
        public List<PlayerState> Players = new List<PlayerState>();
    }

    public class Listing
    {
        public long TradeID;
        public int SellerClubID;
        public long ItemCode;
        public int Amount;
        public int UnitPrice;
    }

    public class PlayerListing
    {
        public PlayerState Player;
        public int SellerClubID;
        public long Price;
    }

    public class GameData
    {
        public int AbilityMax;
        public int RosterMax;
        public Dictionary<long, CatalogEntry> Catalog = new Dictionary<long, CatalogEntry>();
        public List<AccountState> Accounts = new List<AccountState>();
        public List<ChiefCoach> ChiefCoaches = new List<ChiefCoach>();
        public List<Listing> Market = new List<Listing>();
        public List<PlayerListing> PlayerMarket = new List<PlayerListing>();
        public List<string> Broadcasts = new List<string>();
    }

    public class GameServerStandIn : StandInServer
    {
        private const string SessionCookie = "SID";
        private static readonly string[] AbilityNames = "内线,中投,三分,传球,运球,封盖,抢断,篮板,速度,弹跳,力量,耐力".Split(',');

        private readonly Dictionary<string, string> m_verifyCodes = new Dictionary<string, string>();
        private readonly Dictionary<string, AccountState> m_sessions = new Dictionary<string, AccountState>();
        private readonly HashSet<string> m_unlocked = new HashSet<string>();
        private readonly Random m_random = new Random();
        private long m_nextID = 2000000000;

        public GameServerStandIn(int port, string dataFile)
            : base(port)
        {
            Data = JsonConvert.DeserializeObject<GameData>(File.ReadAllText(dataFile));
        }

        public GameData Data { get; private set; }

        public AccountState FindAccount(string name)
        {
            return Data.Accounts.FirstOrDefault(a => a.Name == name);
        }

        private void Log(string format, params object[] args)
        {
            Console.WriteLine("game server: " + format, args);
        }

        private static string Answer(int code, string message, params object[] fields)
        {
            return string.Join("*", new object[] { code, message }.Concat(fields).Select(f => Convert.ToString(f, CultureInfo.InvariantCulture)).ToArray());
        }

        private static string Records(string head, IEnumerable<string> records)
        {
            return string.Join("|", new[] { head }.Concat(records).ToArray());
        }

        private static long Long(NameValueCollection form, string name)
        {
            long l = 0;
            long.TryParse(form[name], out l);
            return l;
        }

        protected override string Handle(HttpListenerContext context, string path, NameValueCollection form)
        {
            string para = form["para"];
            if (path == "login.aspx")
            {
                return para == "1" ? LoginCheck(form["u"]) : Login(context, form);
            }

            Cookie cookie = context.Request.Cookies[SessionCookie];
            AccountState account = null;
            if (cookie == null || !m_sessions.TryGetValue(cookie.Value, out account))
            {
                return path == "default.aspx" && para == null ? "<html><body>请先登录</body></html>" : Answer(0, "请先登录");
            }
            bool unlocked = string.IsNullOrEmpty(account.TowPassword) || m_unlocked.Contains(cookie.Value);

            switch (path + "?" + para)
            {
                case "default.aspx?":
                    return string.Format("<html><body>{0} 金币{1}</body></html>", account.GameName, account.Gold);
                case "default.aspx?2":
                    return unlocked ? Answer(0, "无需二级密码") : Answer(1, "需要二级密码");
                case "default.aspx?3":
                    if (account.TowPassword != form["pwd"])
                        return Answer(0, "二级密码错误");
                    m_unlocked.Add(cookie.Value);
                    Log("{0} second password accepted", account.Name);
                    return Answer(1, "二级密码正确");
                case "default.aspx?4":
                    return Answer(1, "OK", account.Gold, account.Silver, account.Honor);
                case "default.aspx?5":
                    Data.Broadcasts.Add(account.GameName + ": " + form["msg"]);
                    Log("{0} broadcast {1}", account.Name, form["msg"]);
                    return Answer(1, "广播已发送");
                case "default.aspx?8":
                    return OpenGift(account, Long(form, "aii"));
                case "bag.aspx?1":
                    return Records(Answer(1, "OK"), account.Items.Select(i => ItemRecord(i.ItemID, i.ItemCode, i.Amount, 0, 0, account.ClubID)));
                case "bag.aspx?6":
                    return UseItem(account, Long(form, "aii"));
                case "bag.aspx?15":
                    return Merge(account, Long(form, "prop1"), (int)Long(form, "itemCount"));
                case "prop/trade.aspx?1":
                    return SaleItem(account, Long(form, "aii"), (int)Long(form, "price"), (int)Long(form, "amount"));
                case "prop/trade.aspx?2":
                    return Records(Answer(1, "OK"), Data.Market.Where(l => l.SellerClubID == Long(form, "seller"))
                        .OrderByDescending(l => l.TradeID).Skip(10 * (int)Long(form, "page")).Take(10)
                        .Select(l => ItemRecord(0, l.ItemCode, l.Amount, l.UnitPrice, l.TradeID, l.SellerClubID)));
                case "prop/trade.aspx?3":
                    return BuyItem(account, unlocked, Long(form, "tid"), (int)Long(form, "amount"));
                case "prop/trade.aspx?4":
                    return CancelTrade(account, Long(form, "tid"));
                case "players/transfer.aspx?1":
                    return SalePlayer(account, Long(form, "pid"), Long(form, "price"));
                case "players/transfer.aspx?2":
                    return BuyPlayer(account, unlocked, Long(form, "pid"), Long(form, "price"));
                case "players/transfer.aspx?3":
                    return CancelPlayer(account, Long(form, "pid"));
                case "players/training.aspx?1":
                    return Records(Answer(1, "OK", account.TrainPoint, 0), account.Players.Select(PlayerRecord));
                case "players/training.aspx?2":
                    return Answer(1, "OK", account.TrainPoint);
                case "players/training.aspx?3":
                    return Train(account, Long(form, "pid"), (int)Long(form, "idx"));
                case "employee/chiefcoach.aspx?1":
                    return Records(Answer(1, "OK"), Data.ChiefCoaches.Select(c => string.Join("*",
                        c.CCID, c.Name, c.SilverPrice, c.MainAttackName, c.MainAttack, c.MainDefendName, c.MainDefend)));
            }
            return Answer(0, "未知请求");
        }

        #region 登录

        private string LoginCheck(string name)
        {
            AccountState account = FindAccount(name);
            if (account == null)
                return Answer(0, "账号不存在");
            string verify = new string(Enumerable.Range(0, 4).Select(i => (char)('A' + m_random.Next(26))).ToArray());
            m_verifyCodes[name] = verify;
            return Answer(1, "OK", verify, account.Uin.ToString("X16"));
        }

        private static byte[] UinBytes(long uin)
        {
            byte[] b = BitConverter.GetBytes(uin);
            Array.Reverse(b);
            return b;
        }

        private string Login(HttpListenerContext context, NameValueCollection form)
        {
            AccountState account = FindAccount(form["u"]);
            string verify;
            if (account == null || !m_verifyCodes.TryGetValue(account.Name, out verify) || verify != form["verifycode"])
                return Answer(0, "验证码错误");
            m_verifyCodes.Remove(account.Name);
            if (GameUtil.GenerateQQPassword(account.Password, UinBytes(account.Uin), verify) != form["p"])
            {
                Log("{0} sign-in refused: wrong password", account.Name);
                return Answer(0, "密码错误");
            }
            string sid = Guid.NewGuid().ToString("N");
            m_sessions[sid] = account;
            context.Response.AppendCookie(new Cookie(SessionCookie, sid, "/"));
            Log("{0} signed in", account.Name);
            return Answer(1, "登录成功", account.GameName, account.ClubID, account.GameID, account.Level,
                account.Gold, account.Silver, account.Honor, account.TrainPoint);
        }

        #endregion

        #region 物品

        private CatalogEntry Entry(long code)
        {
            CatalogEntry entry;
            return Data.Catalog.TryGetValue(code, out entry) ? entry : new CatalogEntry() { Name = code.ToString(), Info = "", Usage = "" };
        }

        // ID*数量*信息*名称*用途*可出售*有等级*可使用*单价*挂单ID*卖家俱乐部ID*代码
        private string ItemRecord(long id, long code, int amount, int price, long tradeID, int clubID)
        {
            CatalogEntry e = Entry(code);
            return string.Join("*", id, amount, e.Info, e.Name, e.Usage, e.CanSold ? 1 : 0,
                code >= 1001 && code <= 3000 ? 1 : 0, e.CanUse ? 1 : 0, price, tradeID, clubID, code);
        }

        private ItemState TakeItem(AccountState account, long itemID, int amount)
        {
            ItemState item = account.Items.FirstOrDefault(i => i.ItemID == itemID);
            if (item == null || amount <= 0 || item.Amount < amount)
                return null;
            item.Amount -= amount;
            if (item.Amount == 0)
                account.Items.Remove(item);
            return item;
        }

        private ItemState GiveItem(AccountState account, long code, int amount)
        {
            ItemState item = account.Items.FirstOrDefault(i => i.ItemCode == code);
            if (item == null)
            {
                item = new ItemState() { ItemID = ++m_nextID, ItemCode = code };
                account.Items.Add(item);
            }
            item.Amount += amount;
            return item;
        }

        private string UseItem(AccountState account, long itemID)
        {
            ItemState item = account.Items.FirstOrDefault(i => i.ItemID == itemID);
            if (item == null || !Entry(item.ItemCode).CanUse || TakeItem(account, itemID, 1) == null)
                return "0";
            Log("{0} used one {1}, {2} left", account.Name, item.ItemCode, item.Amount);
            return ItemRecord(item.ItemID, item.ItemCode, item.Amount, 0, 0, account.ClubID);
        }

        private string OpenGift(AccountState account, long itemID)
        {
            ItemState gift = account.Items.FirstOrDefault(i => i.ItemID == itemID);
            if (gift == null || !new BagItem() { ItemCode = gift.ItemCode }.IsGift || TakeItem(account, itemID, 1) == null)
                return "0";
            ItemState got = GiveItem(account, Entry(gift.ItemCode).Contains, 1);
            Log("{0} opened gift {1}, got {2}", account.Name, gift.ItemCode, got.ItemCode);
            return ItemRecord(got.ItemID, got.ItemCode, got.Amount, 0, 0, account.ClubID);
        }

        private string Merge(AccountState account, long itemID, int itemCount)
        {
            ItemState item = account.Items.FirstOrDefault(i => i.ItemID == itemID);
            if (item == null || !new BagItem() { ItemCode = item.ItemCode }.CanMerge || TakeItem(account, itemID, Math.Max(itemCount, 2)) == null)
                return "0|合成失败: 道具不足";
            long code = Data.Catalog.ContainsKey(item.ItemCode + 1) ? item.ItemCode + 1 : item.ItemCode;
            ItemState made = GiveItem(account, code, 1);
            Log("{0} merged {1} x{2} into {3}", account.Name, item.ItemCode, Math.Max(itemCount, 2), code);
            return made.ItemID + "|合成成功";
        }

        private string SaleItem(AccountState account, long itemID, int price, int amount)
        {
            ItemState item = account.Items.FirstOrDefault(i => i.ItemID == itemID);
            if (item == null || !Entry(item.ItemCode).CanSold)
                return Answer(0, "该物品不能出售");
            if (TakeItem(account, itemID, amount) == null)
                return Answer(0, "数量不足");
            Listing listing = new Listing() { TradeID = ++m_nextID, SellerClubID = account.ClubID, ItemCode = item.ItemCode, Amount = amount, UnitPrice = price };
            Data.Market.Add(listing);
            Log("{0} listed {1} x{2} at {3} as trade {4}", account.Name, item.ItemCode, amount, price, listing.TradeID);
            return Answer(1, "挂单成功", listing.TradeID);
        }

        private string BuyItem(AccountState buyer, bool unlocked, long tradeID, int amount)
        {
            Listing listing = Data.Market.FirstOrDefault(l => l.TradeID == tradeID);
            if (listing == null || amount <= 0 || amount > listing.Amount)
                return Answer(-2, "挂单不存在或数量不足");
            if (listing.SellerClubID == buyer.ClubID)
                return Answer(-5, "不能购买自己的挂单");
            if (!unlocked)
                return Answer(-4, "请先输入二级密码");
            long cost = (long)listing.UnitPrice * amount;
            if (buyer.Gold < cost)
                return Answer(-1, "金币不足");
            AccountState seller = Data.Accounts.First(a => a.ClubID == listing.SellerClubID);
            buyer.Gold -= cost;
            seller.Gold += cost;
            GiveItem(buyer, listing.ItemCode, amount);
            listing.Amount -= amount;
            if (listing.Amount == 0)
                Data.Market.Remove(listing);
            Log("{0} bought {1} x{2} of trade {3} from {4} for {5} gold", buyer.Name, listing.ItemCode, amount, tradeID, seller.Name, cost);
            return Answer(1, "购买成功");
        }

        private string CancelTrade(AccountState account, long tradeID)
        {
            Listing listing = Data.Market.FirstOrDefault(l => l.TradeID == tradeID && l.SellerClubID == account.ClubID);
            if (listing == null)
                return Answer(0, "挂单不存在");
            Data.Market.Remove(listing);
            GiveItem(account, listing.ItemCode, listing.Amount);
            Log("{0} withdrew trade {1}, {2} x{3} back", account.Name, tradeID, listing.ItemCode, listing.Amount);
            return Answer(1, "撤销成功");
        }

        #endregion

        #region 球员

        // ID*等级*名字*位置*使用状态*球员状态*攻意*防意*加成*能力*初始能力*能力,扣减,原始;...
        private static string PlayerRecord(PlayerState p)
        {
            return string.Join("*", p.PlayerID, p.Level, p.Name, p.Position, p.State, p.OwnerState, p.AttackAwareness,
                p.DefendAwareness, p.AbilityAddOn, p.Ability.ToString(CultureInfo.InvariantCulture), p.InitAbility.ToString(CultureInfo.InvariantCulture),
                string.Join(";", p.Abilities.Select(a => string.Join(",", a.Select(v => v.ToString(CultureInfo.InvariantCulture))))));
        }

        private string Train(AccountState account, long playerID, int index)
        {
            PlayerState player = account.Players.FirstOrDefault(p => p.PlayerID == playerID);
            if (player == null || index < 0 || index >= player.Abilities.Length)
                return Answer(0, "球员或能力不存在");
            long current = (long)player.Abilities[index][0];
            long target = current;
            while (target < Data.AbilityMax && GameUtil.CalculateNeedTrainPoint(current, target + 1) <= account.TrainPoint)
                target++;
            if (target == current && current < Data.AbilityMax)
                return Answer(0, AbilityNames[index] + " 训练点不足");
            long cost = GameUtil.CalculateNeedTrainPoint(current, target);
            account.TrainPoint -= cost;
            player.Abilities[index][0] = target;
            Log("{0} trained {1} {2} {3}->{4} for {5} points", account.Name, player.Name, AbilityNames[index], current, target, cost);
            return Answer(1, string.Format("{0} {1}->{2}", AbilityNames[index], current, target), account.TrainPoint);
        }

        private string SalePlayer(AccountState account, long playerID, long price)
        {
            PlayerState p = account.Players.FirstOrDefault(x => x.PlayerID == playerID);
            if (p == null || p.State == 2 || p.OwnerState == 91 || p.OwnerState == 1)
                return Answer(0, "该球员不能出售");
            account.Players.Remove(p);
            Data.PlayerMarket.Add(new PlayerListing() { Player = p, SellerClubID = account.ClubID, Price = price });
            Log("{0} listed player {1} at {2}", account.Name, p.Name, price);
            return Answer(1, "挂牌成功");
        }

        private string BuyPlayer(AccountState buyer, bool unlocked, long playerID, long price)
        {
            PlayerListing listing = Data.PlayerMarket.FirstOrDefault(l => l.Player.PlayerID == playerID && l.Price == price);
            if (listing == null)
                return Answer(-2, "球员不在转会市场");
            if (listing.SellerClubID == buyer.ClubID)
                return Answer(-5, "不能购买自己的球员");
            if (!unlocked)
                return Answer(-4, "请先输入二级密码");
            if (buyer.Gold < price)
                return Answer(-1, "金币不足");
            if (buyer.Players.Count >= Data.RosterMax)
                return Answer(-3, "替补位已满");
            AccountState seller = Data.Accounts.First(a => a.ClubID == listing.SellerClubID);
            buyer.Gold -= price;
            seller.Gold += price;
            Data.PlayerMarket.Remove(listing);
            buyer.Players.Add(listing.Player);
            Log("{0} bought player {1} from {2} for {3} gold", buyer.Name, listing.Player.Name, seller.Name, price);
            return Answer(1, "购买成功");
        }

        private string CancelPlayer(AccountState account, long playerID)
        {
            PlayerListing listing = Data.PlayerMarket.FirstOrDefault(l => l.Player.PlayerID == playerID && l.SellerClubID == account.ClubID);
            if (listing == null)
                return Answer(0, "挂牌不存在");
            Data.PlayerMarket.Remove(listing);
            account.Players.Add(listing.Player);
            Log("{0} withdrew player {1}", account.Name, listing.Player.Name);
            return Answer(1, "撤销成功");
        }

        #endregion
    }
}
