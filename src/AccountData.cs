/*
 * Holds the state of one game account: login credentials, club identity, its own cookie jar, the
 * last match record, resources and a session-expired flag. It also defines a small result wrapper
 * for a list of accounts. The constructor gives every reference property a non-null starting value
 * except LoginMessage, so callers can read them before a login fills them in.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace BasketballHelper
{
    //表示游戏账号数据
    public class AccountData
    {
        public AccountData()
        {
            // Each account gets its own CookieContainer, so the sessions of different accounts
            // stay apart when requests are sent with it.
            this.Cookies = new CookieContainer();
            this.LastMatch = string.Empty;
            // Starting at 1970 keeps the stored last championship time earlier than any real
            // recent time.
            this.ChampionshipLastTime = new DateTime(1970, 1, 1); //默认时间为1970
            this.ClubID = 0;
            this.Wealth = new GameWealth();
            this.Ability = new ClubAbility();
            this.TrainPoint = 0;
            this.AccountName = string.Empty;
            this.GameName = string.Empty;
            this.Password = string.Empty;
            this.VerifyCode = string.Empty;
            this.SessionExpire = false;
        }

        public string AccountName { get; set; }

        public string Password { get; set; }

        //验证码（部分账号登录时需要）
        public string VerifyCode { get; set; }

        //俱乐部名称
        public string GameName { get; set; }

        //俱乐部ID
        public int ClubID { get; set; }

        //俱乐部GameID（有的服务器会返回）
        public long GameID { get; set; }

        //本账号登录的COOKIES
        public CookieContainer Cookies { get; set; }

        //比赛记录
        public string LastMatch { get; set; }

        //锦标赛最近时间
        public DateTime ChampionshipLastTime { get; set; }

        //级别
        public int Level { get; set; }

        //财富
        public GameWealth Wealth { get; set; }

        //能力
        public ClubAbility Ability { get; set; }

        //训练点
        public long TrainPoint { get; set; }

        //登录信息
        public string LoginMessage { get; set; }

        //已过期
        public bool SessionExpire { get; set; }

        //用于日志中显示
        public string LogAccountDisplay
        {
            get
            {
                // Example: AccountName "abc" with GameName "Team" gives "abc(Team)"; before
                // GameName is filled in, the result is "abc()".
                return string.Format("{0}({1})", AccountName, GameName);
            }
        }
    }

    //账号输出
    public class AccountCollection
    {
        public AccountCollection()
        {
            this.Success = false;
            this.Message = "";
            // The list starts empty rather than null, so it can be iterated even when Success is
            // false.
            this.Accounts = new List<Account>();
        }

        public bool Success { get; set; }
        public string Message { get; set; }

        public List<Account> Accounts { get; set; }
    }
}
