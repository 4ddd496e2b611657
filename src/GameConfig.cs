/*
 * Static game settings: two daily time windows, a table of eight colours, and relative paths of
 * the game's .aspx pages.
 */
using System;
using System.Drawing;

namespace BasketballHelper
{
    /// <summary>
    /// The TimeSpan fields are times of day measured from midnight. The registration window runs
    /// 8:00 to 19:50 and the honor window 15:00 to 20:00, so the two overlap from 15:00 to 19:50.
    /// </summary>
    public static class GameConfig
    {
        #region 系统消息
        /// <summary>
        /// 注册赛开始时间
        /// </summary>
        public static readonly TimeSpan ChampionshipRegisterMinTime = new TimeSpan(8, 0, 0);
        /// <summary>
        /// 注册赛截至时间
        /// </summary>
        public static readonly TimeSpan ChampionshipRegisterMaxTime = new TimeSpan(19, 50, 0);
        /// <summary>
        /// 荣誉赛开始时间
        /// </summary>
        public static readonly TimeSpan HonorMinTime = new TimeSpan(15, 0, 0);
        /// <summary>
        /// 荣誉赛截至时间
        /// </summary>
        public static readonly TimeSpan HonorMaxTime = new TimeSpan(20, 0, 0);
        #endregion

        /// <summary>
        /// Holds eight opaque colours, the last a named one, and an index outside 0 to 7 throws
        /// IndexOutOfRangeException. readonly fixes only the array reference, so entries can still
        /// be replaced.
        /// </summary>
        public static readonly Color[] PlayerLevelColors = new Color[8] { 
            Color.FromArgb(255, 147, 147, 147), 
            Color.FromArgb(255, 32, 134, 0),
            Color.FromArgb(255, 95, 190, 205),
            Color.FromArgb(255, 129, 134, 249), 
            Color.FromArgb(255, 255, 78, 0),
            Color.FromArgb(255, 145, 4, 0),
            Color.FromArgb(255, 196, 19, 254),
            Color.Goldenrod
        };

        /// <summary>
        /// These paths carry no scheme, host or leading slash, and each names a page relative to a
        /// base address.
        /// </summary>
        public static readonly string LoginUrl = "Login.aspx";
        public static readonly string LeftpageUrl = "Left.aspx";
        public static readonly string DefaultPageUrl = "Default.aspx";
        public static readonly string TrainingPageUrl = "Players/Training.aspx";
        public static readonly string TaskInfoUrl = "TaskInfo.aspx";
        public static readonly string ChampionshipRegistrationUrl = "MatchList/Championship/Registration.aspx";
        public static readonly string ArrangementAUrl = "MatchArrangement/ArrangementA.aspx";
        public static readonly string MatchTeamPlayRoomUrl = "MatchList/TeamPlay/Room.aspx";
        public static readonly string BagUrl = "Bag.aspx";
        public static readonly string TradeUrl = "Prop/Trade.aspx";
        public static readonly string TransferUrl = "Players/Transfer.aspx";
        public static readonly string EmployeeChiefCoachUrl = "Employee/ChiefCoach.aspx";

    }
}
