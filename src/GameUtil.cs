/*
 * Static helpers for the game tools: enum-to-Chinese display names, time-window checks against
 * GameConfig times on the local clock, and training-point cost arithmetic. It also has a busy wait
 * that keeps the UI pumping, URL joining, and the QQ login password hash built on CryptoUtil MD5
 * helpers. The methods share no state, and each time check reads DateTime.Now on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;

namespace BasketballHelper
{
    public class GameUtil
    {
        //获取赛区的名称（登录们的名称）
        public static string GetServerProviderDisplayName(ServerProviders provider)
        {
            // Enum values not listed in the switch return an empty string.
            string strResult = string.Empty;

            switch (provider)
            {
                case ServerProviders.None:
                    strResult = "请选择";
                    break;
                case ServerProviders.QZone:
                    strResult = "QQ空间(QZone)";
                    break;
            }

            return strResult;
        }

        //获取侦察大区的名称
        public static string GetScoutAreaDisplayName(ScoutArea area)
        {
            string strResult = string.Empty;

            switch (area)
            {
                case ScoutArea.None:
                    strResult = "与全局设置一致";
                    break;
                case ScoutArea.Asia:
                    strResult = "亚洲";
                    break;
                case ScoutArea.NorthAmerica:
                    strResult = "北美洲";
                    break;
                case ScoutArea.Europe:
                    strResult = "欧洲";
                    break;
                case ScoutArea.SouthAmerica:
                    strResult = "南美洲";
                    break;
                case ScoutArea.Africa:
                    strResult = "非洲";
                    break;
                case ScoutArea.NorthwestDivision:
                    strResult = "西北赛区";
                    break;
                case ScoutArea.CentralDivision:
                    strResult = "中部赛区";
                    break;
                case ScoutArea.AtlanticDivision:
                    strResult = "大西洋赛区";
                    break;
                case ScoutArea.PacificDivision:
                    strResult = "太平洋赛区";
                    break;
                case ScoutArea.SouthwestDivision:
                    strResult = "西南赛区";
                    break;
                case ScoutArea.SoutheastDivision:
                    strResult = "东南赛区";
                    break;
            }

            return strResult;
        }

        //是否可以领取荣誉大赛的奖励
        public static bool CanGetHonorAward(HonorAwardTimes times, int nCount)
        {
            // nCount must exceed the ordinal position of the chosen award time. Second needs at
            // least 2, Fifth at least 5, and None, First or any unlisted value at least 1.
            // Example: Second with nCount 1 gives false; with 2 it gives true.
            switch (times)
            {
                case HonorAwardTimes.None:
                case HonorAwardTimes.First:
                    //前N秒
                    return nCount > 0;

                case HonorAwardTimes.Second:
                    //第2秒
                    return nCount > 1;

                case HonorAwardTimes.Third:
                    //第3秒
                    return nCount > 2;

                case HonorAwardTimes.Fourth:
                    return nCount > 3;

                case HonorAwardTimes.Fifth:
                    return nCount > 4;

                default:
                    //各种情况都领取，认为是小于1秒
                    return nCount > 0;
            }
        }

        //判断报名时间
        public static bool IsGroupMatchCanApply()
        {
            // Registration is open only on Monday, Wednesday and Friday. On those days the local
            // time of day must also lie between the GameConfig minimum and maximum, both
            // inclusive.
            switch (DateTime.Now.DayOfWeek)
            {
                case DayOfWeek.Monday:
                case DayOfWeek.Wednesday:
                case DayOfWeek.Friday:
                    TimeSpan now = DateTime.Now.TimeOfDay;
                    if (now <= GameConfig.ChampionshipRegisterMaxTime && now >= GameConfig.ChampionshipRegisterMinTime)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                    
                default:
                    return false;
            }
        }

        //荣誉大赛提交判断
        public static bool IsHonorCanJoin()
        {
            TimeSpan now = DateTime.Now.TimeOfDay;
            // Both bounds are inclusive here, while IsBeforeHonor and IsAfterHonor use strict
            // comparisons. So when HonorMinTime is not after HonorMaxTime, exactly one of the
            // three methods returns true at any moment.
            if (now <= GameConfig.HonorMaxTime && now >= GameConfig.HonorMinTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //荣誉大赛判断比赛时间 
        public static bool IsBeforeHonor()
        {
            TimeSpan now = DateTime.Now.TimeOfDay;
            if (now < GameConfig.HonorMinTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //大荣誉大赛截止判断
        public static bool IsAfterHonor()
        {
            TimeSpan now = DateTime.Now.TimeOfDay;
            if (now > GameConfig.HonorMaxTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //格式化时间间隔
        public static string FormatTimeSpan(TimeSpan ts, bool withMs = false)
        {
            // Drops the sub-second part unless withMs is set. Example: 1 day 2:03:04.567 gives
            // "1.02:03:04", or "1.02:03:04.5670000" with withMs.
            TimeSpan tstmp = new TimeSpan(ts.Days, ts.Hours, ts.Minutes, ts.Seconds,withMs?ts.Milliseconds:0);
            return tstmp.ToString();
        }

        public static string AppendURL(string strServerUrl, string strPath)
        {
            // Standard relative URI resolution applies. The last segment of the base path is
            // replaced unless the base ends with a slash, and a strPath starting with "/" replaces
            // the whole path.
            Uri uriServer = new Uri(strServerUrl);
            Uri uriResult = new Uri(uriServer, strPath);
            return uriResult.ToString();
        }

        public static void Wait(int nTime)
        {
            // nTime is in seconds. The loop spins on the tick count rather than sleeping, so the
            // CPU stays busy for the whole wait.
            int nStart = UnsafeMethod.GetTickCount();
            int nWaitMilliSeconds = nTime * 1000;

            while (UnsafeMethod.GetTickCount() - nStart < nWaitMilliSeconds)
            {
                // Pumping messages keeps the window responsive, but other event handlers can run
                // in the middle of the wait.
                Application.DoEvents();
            }
        }

        //位置转换
        public static string TranslatePlayerPosition(PlayerPosition position)
        {
            string strPosition = "未知";

            switch (position)
            {
                case PlayerPosition.None:
                    strPosition = "未知";
                    break;
                case PlayerPosition.PointGard:
                    strPosition = "控卫";
                    break;
                case PlayerPosition.ShootingGuard:
                    strPosition = "分位";
                    break;
                case PlayerPosition.SmallForward:
                    strPosition = "小前";
                    break;
                case PlayerPosition.PowerForward:
                    strPosition = "大前";
                    break;
                case PlayerPosition.Center:
                    strPosition = "中锋";
                    break;
            }

            return strPosition;
        }

        //返回级别的颜色
        public static Color GetPlayerLevelColor(byte bLevel)
        {
            // Clamps the level to 1..7 so the colour index stays within 0..6. A level of 0 maps
            // like 1, and anything above 7 maps like 7. PlayerLevelColors therefore needs at least
            // seven entries.
            if (bLevel <= 1)
            {
                bLevel = 1;
            }
            else if (bLevel > 7)
            {
                bLevel = 7;
            }

            return GameConfig.PlayerLevelColors[bLevel - 1];
        }

        //根据『位置』，返回重要属性，数字代表属性在所有属性中的顺序下标
        public static bool IsAbilityImportantForPlayer(PlayerPosition position, int nIndex)
        {
            // Positions not in the switch, including None, keep the empty array, so every index
            // returns false. Example: Center with index 5 gives true; with index 1 it gives false.
            int[] nResult = new int[] { };

            switch (position)
            {
                case PlayerPosition.PointGard:
                    nResult = new int[] { 1, 2, 3, 4, 6, 8 };
                    break;
                case PlayerPosition.ShootingGuard:
                    nResult = new int[] { 1, 2, 3, 4, 8, 9 };
                    break;
                case PlayerPosition.SmallForward:
                    nResult = new int[] { 1, 2, 3, 8, 9 };
                    break;
                case PlayerPosition.PowerForward:
                    nResult = new int[] { 0, 5, 7, 9, 10 };
                    break;
                case PlayerPosition.Center:
                    nResult = new int[] { 0, 5, 7, 10 };
                    break;
            }

            foreach (int item in nResult)
            {
                if (item == nIndex)
                {
                    return true;
                }
            }

            return false;
        }

        //计算从当前等级升到目标等级所消耗的训练点
        public static long CalculateNeedTrainPoint(long lCurrent,long lDest)
        {
            long lResult = 0;
            // Adds the per-level cost for each level from lCurrent up to lDest minus one, and
            // lDest at or below lCurrent gives 0. Example: from 8 to 11 it adds 8, 9 and 10 for a
            // total of 27.
            while (lCurrent < lDest)
            {
                lResult += CalculateNeedTrainPoint(lCurrent++);
            }

            return lResult;
        }

        public static long CalculateNeedTrainPoint(long lCurrent)
        {
            // Below level 10 the cost equals the level. From level 10 on it is 10 times 1.09 to
            // the power of (level minus 9), truncated. Example: 10 gives 10, 11 gives 11 (from
            // 11.88), and 20 gives 25 (from 25.80).
            if (lCurrent >= 10)
            {
                return (long)(Math.Pow(1.09d, lCurrent - 9) * 10d);
            }
            else
            {
                return lCurrent;
            }
        }

        public static double GenerateRND()
        {
            // A fresh GUID's hash seeds a new Random on every call, so two calls made close
            // together do not share a time-based seed.
            Guid u = Guid.NewGuid();

            return new Random(u.GetHashCode()).NextDouble();
        }

        //根据UIN生成密码
        public static string GenerateQQPassword(string strPassword, byte[] uin, string strVerify)
        {
            // Three MD5 rounds. First the raw MD5 bytes of the ASCII password are followed by the
            // uin bytes and hashed to upper-case hex. Then that hex plus the upper-cased verify
            // code is hashed again, and the upper-case result is returned. A null strVerify throws
            // at ToUpper.
            byte[] u8_pwd = CryptoUtil.MD5Bin(strPassword, Encoding.ASCII);
            List<byte> pwdAndUin = new List<byte>();
            pwdAndUin.AddRange(u8_pwd);
            pwdAndUin.AddRange(uin);
            string strUinResult = CryptoUtil.MD5(pwdAndUin.ToArray()).ToUpper();
            string passwordResult = CryptoUtil.MD5(strUinResult + strVerify.ToUpper()).ToUpper();
            return passwordResult;
        }
    }
}
