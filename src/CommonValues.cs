/*
 * Models players, lineups, scouting filters and per-level training-match rooms, deriving display
 * text and status flags from raw numeric fields. The player flags build on each other: CanSold
 * combines IsLineup, IsFeature and IsBind, and IsBind is itself true whenever IsFeature is.
 * TrainMatchRoomCollection maps each level to a room list and keeps a private map from room ID to
 * level, so a room can be removed by ID alone. AddRoom fills both maps, and the ID-only RemoveRoom
 * depends on that. Lookups never return null: a missing level yields an empty list or a default
 * room.
 */
using System;
using System.Collections.Generic;

namespace BasketballHelper
{
    public class PlayerAbilityEntity
    {
        public double Ability { get; set; }
        public double DeadLineCardAbility { get; set; }
        public double Primitive { get; set; }
        public double RealAbility
        {
            // Subtracts the deduction from the raw figure, e.g. Ability 80 and DeadLineCardAbility
            // 5 give 75.
            get { return Ability - DeadLineCardAbility; }
        }
        public string AbilityStr
        {
            // Formats real over primitive using the current culture; with the values above and
            // Primitive 70 the text is 75/70.
            get { return string.Format("{0}/{1}", RealAbility, Primitive); }
        }
    }

    public class PlayerEntity
    {
        /// <summary>
        /// 球员本命ID
        /// </summary>
        public long PlayerID { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        public byte Level { get; set; }
        /// <summary>
        /// 名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 位置
        /// </summary>
        public PlayerPosition Position { get; set; }
        /// <summary>
        /// 使用状态
        /// </summary>
        public byte State { get; set; }
        /// <summary>
        /// 球员状态
        /// </summary>
        public byte OwnerState { get; set; }

        public int AttackAwareness { get; set; }
        /// <summary>
        /// Below level 4 this always shows 0. From level 4 up, the raw value is shifted by 30 and
        /// divided by 8.0, so 46 gives 2 and 34 gives 0.5; values under 30 come out negative.
        /// </summary>
        public string AttackAwarnessStr {
            get
            {
                if (Level >= 4)
                    return string.Format("{0}", (AttackAwareness - 30) / 8.0);
                else
                    return "0";
            }
}
        public int DefendAwareness { get; set; }
        /// <summary>
        /// Follows the attack rule: at level 4 and up it shows (DefendAwareness - 30) / 8.0, e.g.
        /// 54 gives 3, and lower levels show 0.
        /// </summary>
        public string DefendAwarenessStr
        {
            get
            {
                if (Level >= 4)
                    return string.Format("{0}", (DefendAwareness - 30) / 8.0);
                else
                    return "0";
            }
        }
        public string AbilityAddOn { get; set; }
        public double Ability { get; set; }
        public double InitAbility { get; set; }
        public List<PlayerAbilityEntity> Abilities { get; set; }
        /// <summary>
        /// 是否上阵
        /// </summary>
        public bool IsLineup
        {
            get { return State == 2; }
        }
        /// <summary>
        /// 是否王牌
        /// </summary>
        public bool IsFeature
        {
            get { return OwnerState == 91; }
        }
        /// <summary>
        /// 是否比赛绑定
        /// </summary>
        public bool IsBind
        {
            // An ace always counts as bound; otherwise the player is bound only when OwnerState is
            // 1.
            get { return IsFeature ? true : OwnerState == 1; }
        }
        /// <summary>
        /// 是否能出售
        /// </summary>
        public bool CanSold
        {
            // Sellable only when none of the three flags holds. Since IsBind already covers
            // IsFeature, a player with State 2, OwnerState 91 or OwnerState 1 cannot be sold.
            get { return !IsLineup && !IsFeature && !IsBind; }
        }

    }

    public class LineUpEntity
    {
        /// <summary>
        /// Starts unsuccessful and not matching, with an empty non-null player list, so callers can
        /// add players without a null check.
        /// </summary>
        public LineUpEntity()
        {
            Success = false;
            IsMatching = false;
            Players = new List<PlayerEntity>();
        }
        public bool Success { get; set; }
        public bool IsMatching { get; set; }
        public List<PlayerEntity> Players { get; set; }
    }

    /// <summary>
    /// 侦探界面筛选区域
    /// </summary>
    public class ScoutAreaEntity
    {
        public ScoutAreaEntity(ScoutArea area)
        {
            Area = area;
        }

        public ScoutArea Area { get; set; }

        private string Translate()
        {
            return GameUtil.GetScoutAreaDisplayName(Area);
        }

        /// <summary>
        /// Returns the name from GameUtil.GetScoutAreaDisplayName, so Windows Forms list controls
        /// holding these objects show that name rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return Translate();
        }
    }

    /// <summary>
    /// Keys are room levels and each value is that level's room list; the private map lets
    /// RemoveRoom find a room's level from its ID.
    /// </summary>
    public class TrainMatchRoomCollection: Dictionary<int, List<SingleRoom>>
    {
        /// <summary>
        /// Maps room ID to level and is filled only by AddRoom. It also serves as the lock object
        /// for adding and for removal by ID.
        /// </summary>
        private Dictionary<long, int> m_dictLevelRoom = new Dictionary<long, int>();

        /// <summary>
        /// 按等级取第一个房间
        /// </summary>
        /// <param name="nLevel"></param>
        /// <returns></returns>
        public SingleRoom GetFirstRoomByLevel(int nLevel)
        {
            List<SingleRoom> ss = null;
            if (this.TryGetValue(nLevel, out ss))
            {
                if (ss.Count > 0)
                {
                    return ss[0];
                }
            }
            // Falls back to a new room rather than null; its State is GameOver, so CanJoin is
            // false, and its RoomID is 0.
            return new SingleRoom();
        }

        /// <summary>
        /// 按等级取房间列表
        /// </summary>
        /// <param name="nLevel"></param>
        /// <returns></returns>
        public List<SingleRoom> GetRoomsByLevel(int nLevel)
        {
            List<SingleRoom> ss = null;
            if (this.TryGetValue(nLevel, out ss))
            {
                // Returns the stored list itself, so changes made through it alter the collection.
                return ss;
            }
            // A missing level gives a fresh empty list that is not stored, so adding to it
            // registers nothing.
            return new List<SingleRoom>();
        }

        /// <summary>
        /// 按ID删除房间
        /// </summary>
        /// <param name="lRoomID"></param>
        public void RemoveRoom(long lRoomID)
        {
            lock (m_dictLevelRoom)
            {
                int nLevel = 0;
                // An ID that was never added through AddRoom is not in the map, so nothing is
                // removed.
                if (this.m_dictLevelRoom.TryGetValue(lRoomID, out nLevel))
                {
                    RemoveRoom(nLevel, lRoomID);
                    // The map entry is dropped even when the level's list no longer held the room.
                    this.m_dictLevelRoom.Remove(lRoomID);
                }
            }
        }

        /// <summary>
        /// 按等级和ID删除房间
        /// </summary>
        /// <param name="nLevel"></param>
        /// <param name="lRoomID"></param>
        public void RemoveRoom(int nLevel, long lRoomID)
        {
            // Removes only the first room with this ID in that level and leaves the ID map
            // untouched, so a later ID-only removal still finds the old level but no room.
            List<SingleRoom> ss = null;
            if (this.TryGetValue(nLevel, out ss))
            {
                foreach (var s in ss)
                {
                    if (s.RoomID == lRoomID)
                    {
                        ss.Remove(s);
                        // Stopping right after Remove is required, because continuing a foreach
                        // over a list that was just changed would throw InvalidOperationException.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 添加房间
        /// </summary>
        /// <param name="nLevel"></param>
        /// <param name="room"></param>
        public void AddRoom(int nLevel, SingleRoom room)
        {
            lock (m_dictLevelRoom)
            {
                List<SingleRoom> ss = null;
                if (this.TryGetValue(nLevel, out ss))
                {
                    foreach (var s in ss)
                    {
                        if (s.RoomID == room.RoomID)
                        {
                            // A room whose ID is already in this level's list is ignored and
                            // nothing changes.
                            return;
                        }
                    }

                    ss.Add(room);
                    try
                    {
                        // Dictionary.Add throws if the ID is already mapped, for example the same
                        // room added under another level. The exception is swallowed, so the room
                        // sits in both lists while the map keeps the first level.
                        this.m_dictLevelRoom.Add(room.RoomID, nLevel);
                    }
                    catch (Exception){ }
                }
                else
                {
                    // The first room for a level creates that level's list.
                    ss = new List<SingleRoom>();
                    ss.Add(room);
                    this.Add(nLevel, ss);
                    try
                    {
                        this.m_dictLevelRoom.Add(room.RoomID, nLevel);
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// 等级是否有对应的房间
        /// </summary>
        /// <param name="nLevel"></param>
        /// <returns></returns>
        public bool HasRoomForLevel(int nLevel)
        {
            return GetRoomsByLevel(nLevel).Count > 0;
        }

        /// <summary>
        /// 按ID查询是否有对应的房间
        /// </summary>
        /// <param name="nLevel"></param>
        /// <param name="lRoomID"></param>
        /// <returns></returns>
        public bool HasRoomByID(int nLevel, long lRoomID)
        {
            // Searches only the given level, so a room with this ID under another level gives
            // false.
            List<SingleRoom> ss = GetRoomsByLevel(nLevel);
            foreach (var s in ss)
            {
                if (s.RoomID == lRoomID)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
