/*
 * Lists the option values the helper works with: providers, scout areas, honor award counts,
 * player positions, training difficulty, same-room policies and room states. Most lists start with
 * None, which the UI fill methods skip or return as a fallback.
 */
namespace BasketballHelper
{
    //运营商
    public enum ServerProviders
    {
        None,
        QZone
    }

    //侦察大区
    public enum ScoutArea
    {
        None,
        Asia,
        NorthAmerica,
        Europe,
        SouthAmerica,
        Africa,
        NorthwestDivision,
        CentralDivision,
        AtlanticDivision,
        PacificDivision,
        SouthwestDivision,
        SoutheastDivision
    }

    //荣誉赛领奖次数
    public enum HonorAwardTimes
    {
        None,
        First,
        Second,
        Third,
        Fourth,
        Fifth
    }

    //球员位置
    public enum PlayerPosition
    {
        None,
        /// <summary>
        /// GameBO casts the game's position integer straight to this enum, so the order must match
        /// the server: 0 None, 1 PointGard through 5 Center.
        /// </summary>
        PointGard,
        ShootingGuard,
        SmallForward,
        PowerForward,
        Center
    }

    //锻炼难度
    public enum TrainingDifficulty
    {
        None,
        Auto,
        LowLevel
    }

    //合集锻炼同房策略
    public enum TrainingSameRoomPolicy
    {
        None,
        OnlyLastBoss,
        OneLeftEscape,
        SellBallCardUntilEnd,
        ReachTheFinal
    }

    //房间状态
    public enum RoomState
    {
        GameOver
    }

    //按键精灵用的虚拟键
    public enum VirtualKeys
    {
    }
}
