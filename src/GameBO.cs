/*
 * The game's client. Every call posts a form to one of the pages GameConfig names, as the account,
 * through its Cookies. Answers are text: fields are split by '*' and records by '|'. The first
 * record starts with the game's result code (above 0 is success) and its message; the records
 * after it carry the data, in the layouts read below.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using Org.Zenravia.Tools;

namespace BasketballHelper
{
    public static class GameBO
    {
        private const char FieldSplit = '*';
        private const char RecordSplit = '|';

        #region 通讯

        private static string Post(string server, AccountData ad, string page, string data)
        {
            // Page is joined to the server address by GameUtil.AppendURL before the request is
            // built.
            RequestItem ri = new RequestItem(HTTP_METHOD.POST, GameUtil.AppendURL(server, page));
            // Every request sends the account's CookieContainer, so the session opened at login
            // goes along with each later call.
            ri.cookies = ad.Cookies;
            ri.strPostData = data;
            // The timeout is in milliseconds, so each call waits up to 30 seconds.
            ri.timeout = 30000;
            return RequestWrap.PrepAndProcRequest(ref ri);
        }

        //返回所有记录，第一条为 结果码*信息*...
        private static List<string[]> PostRecords(string server, AccountData ad, string page, string data)
        {
            List<string[]> records = new List<string[]>();
            // An answer like 1*ok|7*2 becomes two records, {1, ok} and {7, 2}.
            foreach (string record in TextUtil.Split(Post(server, ad, page, data), RecordSplit))
            {
                records.Add(TextUtil.Split(record, FieldSplit));
            }
            return records;
        }

        private static string[] PostFields(string server, AccountData ad, string page, string data)
        {
            List<string[]> records = PostRecords(server, ad, page, data);
            // An empty answer gives an empty array, which ToResult reports as no server answer
            // with a failed result.
            return records.Count > 0 ? records[0] : new string[0];
        }

        private static ResultEntity ToResult(string[] fields)
        {
            ResultEntity result = new ResultEntity();
            int code = 0;
            // Returns before IntResult and BoolResult are set when the first field is missing or
            // not an integer, so they keep ResultEntity's defaults. Example: 1*ok gives code 1,
            // true and ok; -3 gives code -3, false and an empty message.
            if (fields.Length == 0 || !int.TryParse(fields[0], out code))
            {
                result.Message = "服务器无应答";
                return result;
            }
            result.IntResult = code;
            result.BoolResult = code > 0;
            result.Message = fields.Length > 1 ? fields[1] : string.Empty;
            return result;
        }

        private static string Enc(object value)
        {
            // Formatting with the invariant culture keeps numbers free of local separators before
            // the value is URL-encoded.
            return CryptoUtil.UrlEncode(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static long ToLong(string s)
        {
            long l = 0;
            // TryParse leaves 0 in the out value on failure, so empty or non-numeric text reads as
            // 0 instead of throwing; ToInt below works the same way.
            long.TryParse(s, out l);
            return l;
        }

        private static int ToInt(string s)
        {
            int n = 0;
            int.TryParse(s, out n);
            return n;
        }

        #endregion

        #region 账号

        /// <summary>
        /// QQ空间(QZone)登录：先取验证码和uin，再提交按uin加密的密码。
        /// 会话存入 Cookies，俱乐部信息存入 AccountData，结果存入 LoginMessage。
        /// </summary>
        public static ResultEntity Account_LoginQZone(string server, AccountData ad)
        {
            // A new container drops any earlier session's cookies. Both login posts then share it,
            // so the second post runs in the session the first one opened.
            ad.Cookies = new CookieContainer();

            // 1*信息*验证码*uin(十六进制)
            string[] check = PostFields(server, ad, GameConfig.LoginUrl, "para=1&u=" + Enc(ad.AccountName));
            ResultEntity result = ToResult(check);
            // The first step must succeed and also supply the verify code and the uin, at least
            // four fields.
            if (result.BoolResult && check.Length >= 4)
            {
                string strVerify = check[2];
                // The uin arrives as hex, two characters per byte: 00A1 becomes {0x00, 0xA1}.
                // Integer division ignores a trailing odd character, and a non-hex pair makes
                // Convert.ToByte throw, which is not caught here.
                byte[] uin = new byte[check[3].Length / 2];
                for (int i = 0; i < uin.Length; i++)
                {
                    uin[i] = Convert.ToByte(check[3].Substring(i * 2, 2), 16);
                }
                ad.VerifyCode = strVerify;

                string strPassword = GameUtil.GenerateQQPassword(ad.Password, uin, strVerify);
                // 1*信息*俱乐部名*俱乐部ID*GameID*级别*金币*银币*荣誉*训练点
                string[] f = PostFields(server, ad, GameConfig.LoginUrl,
                    "para=2&u=" + Enc(ad.AccountName) + "&p=" + strPassword + "&verifycode=" + Enc(strVerify));
                result = ToResult(f);
                // A success code with fewer than ten fields is still treated as a failed login,
                // keeping the server's message.
                if (result.BoolResult && f.Length >= 10)
                {
                    ad.GameName = f[2];
                    ad.ClubID = ToInt(f[3]);
                    ad.GameID = ToLong(f[4]);
                    ad.Level = ToInt(f[5]);
                    ad.Wealth.GoldCoin = ToLong(f[6]);
                    ad.Wealth.SilverCoin = ToLong(f[7]);
                    ad.Wealth.HonorCount = ToLong(f[8]);
                    ad.TrainPoint = ToLong(f[9]);
                }
                else
                {
                    // Forced to false so that SessionExpire below marks the session as not usable.
                    result.BoolResult = false;
                }
            }
            else
            {
                result.BoolResult = false;
            }

            // Set on every path, so any failed step leaves the account flagged as expired.
            ad.SessionExpire = !result.BoolResult;
            ad.LoginMessage = result.Message;
            LogBO.MainLog.InfoFormat("{0} 登录: {1}", ad.LogAccountDisplay, result.Message);
            return result;
        }

        /// <summary>
        /// 是否还需要输入二级密码
        /// </summary>
        public static bool Account_CheckTowPas(string server, AccountData ad)
        {
            string[] f = PostFields(server, ad, GameConfig.DefaultPageUrl, "para=2");
            // Checks the raw first field instead of calling ToResult, so only the exact text 1
            // counts; 2 would return false.
            return f.Length > 0 && f[0] == "1";
        }

        public static bool Account_SubmitTowPas(string server, AccountData ad, string strPassword)
        {
            return ToResult(PostFields(server, ad, GameConfig.DefaultPageUrl, "para=3&pwd=" + Enc(strPassword))).BoolResult;
        }

        /// <summary>
        /// 读取财富，金币足够时返回true
        /// </summary>
        public static bool CheckAccountGold(string server, AccountData ad, long lNeeded, out long lGold)
        {
            lGold = 0;
            // 1*信息*金币*银币*荣誉
            string[] f = PostFields(server, ad, GameConfig.DefaultPageUrl, "para=4");
            // On failure lGold stays 0 and the result matches having too little gold. Example:
            // needing 500 with 499 returns false, sets lGold to 499 and updates Wealth.
            if (!ToResult(f).BoolResult || f.Length < 5)
            {
                return false;
            }
            lGold = ToLong(f[2]);
            ad.Wealth.GoldCoin = lGold;
            ad.Wealth.SilverCoin = ToLong(f[3]);
            ad.Wealth.HonorCount = ToLong(f[4]);
            return lGold >= lNeeded;
        }

        public static long GetTrainPoint(string server, AccountData ad)
        {
            // 1*信息*训练点
            string[] f = PostFields(server, ad, GameConfig.TrainingPageUrl, "para=2");
            // A failed call returns 0 and leaves ad.TrainPoint unchanged.
            if (!ToResult(f).BoolResult || f.Length < 3)
            {
                return 0;
            }
            ad.TrainPoint = ToLong(f[2]);
            return ad.TrainPoint;
        }

        #endregion

        #region 消息

        public static ResultEntity Message_BroadcastMsg(string server, AccountData ad, string strMsg)
        {
            return ToResult(PostFields(server, ad, GameConfig.DefaultPageUrl, "para=5&msg=" + Enc(strMsg)));
        }

        #endregion

        #region 背包与黑市

        // 物品记录: ID*数量*信息*名称*用途*可出售*有等级*可使用*单价*挂单ID*卖家俱乐部ID*代码
        private static BagItem ParseItem(string[] f)
        {
            // Indexes reach 11, so the caller must check that the record has at least twelve
            // fields.
            BagItem item = new BagItem();
            item.ItemID = ToLong(f[0]);
            item.Amount = ToInt(f[1]);
            item.Info = f[2];
            item.ItemName = f[3];
            item.Usage = f[4];
            item.CanSold = f[5] == "1";
            item.CanUse = f[7] == "1";
            item.ItemCode = ToLong(f[11]);
            return item;
        }

        public static BagEntity Bag_ListItems(string server, AccountData ad)
        {
            BagEntity bag = new BagEntity();
            List<string[]> records = PostRecords(server, ad, GameConfig.BagUrl, "para=1");
            ResultEntity result = ToResult(records.Count > 0 ? records[0] : new string[0]);
            bag.Result = result.IntResult;
            // The loop condition includes BoolResult, so a failed answer leaves Items empty while
            // Result still holds the game's code.
            for (int i = 1; i < records.Count && result.BoolResult; i++)
            {
                if (records[i].Length >= 12)
                {
                    bag.Items.Add(ParseItem(records[i]));
                }
            }
            return bag;
        }

        public static ResultEntity Bag_SaleItem(string server, AccountData ad, long lItemID, int nPrice, int nAmount)
        {
            ResultEntity result = ToResult(PostFields(server, ad, GameConfig.TradeUrl,
                string.Format("para=1&aii={0}&price={1}&amount={2}", lItemID, nPrice, nAmount)));
            LogBO.MainLog.InfoFormat("{0} 挂单 {1} x{2} 单价{3}: {4}", ad.LogAccountDisplay, lItemID, nAmount, nPrice, result.Message);
            return result;
        }

        /// <summary>
        /// 以 searcher 身份在黑市查找 seller 最新的挂单，找不到时返回null
        /// </summary>
        public static MarketItem Bag_SearchMyLastSoldItem(string server, AccountData searcher, AccountData seller, int nPage)
        {
            List<string[]> records = PostRecords(server, searcher, GameConfig.TradeUrl,
                string.Format("para=2&seller={0}&page={1}", seller.ClubID, nPage));
            // Null unless the first record is a success and a second record has at least twelve
            // fields; only that second record is read, as the latest listing.
            if (records.Count < 2 || !ToResult(records[0]).BoolResult || records[1].Length < 12)
            {
                return null;
            }
            string[] f = records[1];
            MarketItem mk = new MarketItem();
            // Field 9 is the listing ID that Bag_BuyItem and Bag_CancelTrade send as tid.
            mk.TradeID = ToLong(f[9]);
            mk.ItemName = f[3];
            mk.Amount = ToInt(f[1]);
            mk.UnitPrice = ToInt(f[8]);
            return mk;
        }

        public static ResultEntity Bag_BuyItem(string server, AccountData ad, MarketItem mk, int nAmount)
        {
            ResultEntity result = ToResult(PostFields(server, ad, GameConfig.TradeUrl,
                string.Format("para=3&tid={0}&amount={1}", mk.TradeID, nAmount)));
            LogBO.MainLog.InfoFormat("{0} 购买挂单 {1} x{2}: {3}", ad.LogAccountDisplay, mk.TradeID, nAmount, result.Message);
            return result;
        }

        public static ResultEntity Bag_CancelTrade(string server, AccountData ad, MarketItem mk)
        {
            return ToResult(PostFields(server, ad, GameConfig.TradeUrl, "para=4&tid=" + mk.TradeID));
        }

        #endregion

        #region 球员

        /// <summary>
        /// 球员列表，能力按 内线,中投,三分,传球,运球,封盖,抢断,篮板,速度,弹跳,力量,耐力 的顺序
        /// </summary>
        public static LineUpEntity Player_ListPlayers(string server, AccountData ad, int nPage)
        {
            LineUpEntity lineup = new LineUpEntity();
            // 1*信息*训练点*是否比赛中|球员记录...
            List<string[]> records = PostRecords(server, ad, GameConfig.TrainingPageUrl, "para=1&page=" + nPage);
            // The header needs four fields: code, message, training points and the in-match flag.
            if (records.Count == 0 || !ToResult(records[0]).BoolResult || records[0].Length < 4)
            {
                return lineup;
            }
            // Training points are updated from the header even when no player records follow.
            ad.TrainPoint = ToLong(records[0][2]);
            lineup.IsMatching = records[0][3] == "1";

            // ID*等级*名字*位置*使用状态*球员状态*攻意*防意*加成*能力*初始能力*能力,扣减,原始;...
            for (int i = 1; i < records.Count; i++)
            {
                string[] f = records[i];
                // Records with fewer than twelve fields are skipped, not treated as errors.
                if (f.Length < 12)
                {
                    continue;
                }
                PlayerEntity player = new PlayerEntity();
                player.PlayerID = ToLong(f[0]);
                player.Level = (byte)ToInt(f[1]);
                player.Name = f[2];
                // The integer is cast without a range check, so a value outside PlayerPosition
                // gives an unnamed enum value rather than an error.
                player.Position = (PlayerPosition)ToInt(f[3]);
                player.State = (byte)ToInt(f[4]);
                player.OwnerState = (byte)ToInt(f[5]);
                player.AttackAwareness = ToInt(f[6]);
                player.DefendAwareness = ToInt(f[7]);
                player.AbilityAddOn = f[8];
                // double.Parse throws on malformed text, and nothing here catches it, so one bad
                // player record aborts the whole list.
                player.Ability = double.Parse(f[9], CultureInfo.InvariantCulture);
                player.InitAbility = double.Parse(f[10], CultureInfo.InvariantCulture);
                player.Abilities = new List<PlayerAbilityEntity>();
                // Abilities are separated by semicolons and hold three comma-separated numbers:
                // 55.5,2,53.5 gives Ability 55.5, DeadLineCardAbility 2 and Primitive 53.5.
                foreach (string ability in f[11].Split(';'))
                {
                    string[] a = ability.Split(',');
                    player.Abilities.Add(new PlayerAbilityEntity()
                    {
                        Ability = double.Parse(a[0], CultureInfo.InvariantCulture),
                        DeadLineCardAbility = double.Parse(a[1], CultureInfo.InvariantCulture),
                        Primitive = double.Parse(a[2], CultureInfo.InvariantCulture)
                    });
                }
                lineup.Players.Add(player);
            }
            // Set only after all records are parsed; every early return leaves the lineup
            // unsuccessful.
            lineup.Success = true;
            return lineup;
        }

        /// <summary>
        /// 将球员的各项能力依次训练到满，训练点不足时停止
        /// </summary>
        public static ResultEntity Player_TrainToMaxAbility(string server, AccountData ad, PlayerEntity player, List<int> abilityIndexs)
        {
            ResultEntity result = new ResultEntity();
            result.BoolResult = true;
            List<string> messages = new List<string>();
            // Sends one request per index, in list order, and stops at the first failure. Example:
            // indexes {0, 3} where the second fails gives BoolResult false and both messages
            // joined by a comma.
            foreach (int index in abilityIndexs)
            {
                // 1*信息*剩余训练点
                string[] f = PostFields(server, ad, GameConfig.TrainingPageUrl,
                    string.Format("para=3&pid={0}&idx={1}", player.PlayerID, index));
                ResultEntity one = ToResult(f);
                messages.Add(one.Message);
                if (!one.BoolResult)
                {
                    result.BoolResult = false;
                    break;
                }
                // Reads the remaining training points after each step, or 0 when the answer has no
                // third field.
                ad.TrainPoint = ToLong(f.Length > 2 ? f[2] : "0");
            }
            result.Message = string.Join(", ", messages.ToArray());
            return result;
        }

        public static ResultEntity Player_Sale(string server, AccountData ad, PlayerEntity player, long lPrice)
        {
            return ToResult(PostFields(server, ad, GameConfig.TransferUrl,
                string.Format("para=1&pid={0}&price={1}", player.PlayerID, lPrice)));
        }

        /// <summary>
        /// IntResult 为游戏返回的结果码
        /// </summary>
        public static ResultEntity Player_Buy(string server, AccountData ad, PlayerEntity player, long lPrice)
        {
            return ToResult(PostFields(server, ad, GameConfig.TransferUrl,
                string.Format("para=2&pid={0}&price={1}", player.PlayerID, lPrice)));
        }

        public static ResultEntity Player_CancelSale(string server, AccountData ad, PlayerEntity player)
        {
            return ToResult(PostFields(server, ad, GameConfig.TransferUrl, "para=3&pid=" + player.PlayerID));
        }

        #endregion

        #region 雇员

        public static void Employee_SearchChiefCoach(string server, AccountData ad, List<ChiefCoach> coaches)
        {
            // 1*信息|ID*名字*银币价格*主攻名称*主攻值*主防名称*主防值...
            List<string[]> records = PostRecords(server, ad, GameConfig.EmployeeChiefCoachUrl, "para=1");
            // Results are appended to the caller's list, which is never cleared, so repeated calls
            // accumulate coaches.
            if (records.Count == 0 || !ToResult(records[0]).BoolResult)
            {
                return;
            }
            for (int i = 1; i < records.Count; i++)
            {
                string[] f = records[i];
                // Coach records need seven fields; shorter ones are skipped.
                if (f.Length < 7)
                {
                    continue;
                }
                coaches.Add(new ChiefCoach()
                {
                    CCID = f[0],
                    Name = f[1],
                    SilverPrice = ToInt(f[2]),
                    MainAttackName = f[3],
                    MainAttack = ToInt(f[4]),
                    MainDefendName = f[5],
                    MainDefend = ToInt(f[6])
                });
            }
        }

        #endregion
    }
}
