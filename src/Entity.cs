/*
 * Carries request outcomes and room data. ResultEntity holds a success flag, an integer and a
 * message. SingleRoom describes one training-match room, with flags derived from its player count,
 * capacity and state, and BindRoomInfo groups a level's rooms with a tab index. SingleRoom starts
 * as GameOver, so a new room is never joinable until its State is set.
 */
using System.Collections.Generic;
namespace BasketballHelper
{
    /// <summary>
    /// 请求结果封装
    /// </summary>
    public class ResultEntity
    {
        public ResultEntity()
        {
            BoolResult = false;
            IntResult = 0;
        }
        /// <summary>
        /// 布尔类型值
        /// </summary>
        public bool BoolResult { get; set; }
        /// <summary>
        /// 整数类型值
        /// </summary>
        public int IntResult { get; set; }
        /// <summary>
        /// 参考信息
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// 单个房间的信息
    /// </summary>
    public class SingleRoom
    {
        public SingleRoom()
        {
            // The GameOver default makes CanJoin false for rooms not yet filled in, including the
            // placeholder from GetFirstRoomByLevel.
            State = RoomState.GameOver;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public long Number { get; set; }
        /// <summary>
        /// 房间ID
        /// </summary>
        public long RoomID { get; set; }
        /// <summary>
        /// 当前人数
        /// </summary>
        public int PlayerCount { get; set; }
        /// <summary>
        /// 容量
        /// </summary>
        public int Capacity { get; set; }
        /// <summary>
        /// 房间状态
        /// </summary>
        public RoomState State { get; set; }

        /// <summary>
        /// 是否空
        /// </summary>
        public bool IsEmpty
        {
            // A capacity of 0 or less is never empty; e.g. Capacity 4 with PlayerCount 0 is empty.
            get { return Capacity > 0 ? PlayerCount == 0 : false; }
        }
        /// <summary>
        /// 是否满
        /// </summary>
        public bool IsFull
        {
            // Full only on an exact match with a non-zero capacity, e.g. 10 of 10; a count above
            // capacity is not full.
            get { return Capacity == 0 ? false : PlayerCount == Capacity; }
        }
        /// <summary>
        /// 是否VIP房间
        /// </summary>
        public bool IsVIP { get { return Capacity == 1; } }
        /// <summary>
        /// 是否能加入
        /// </summary>
        public bool CanJoin { get { return !IsFull && State != RoomState.GameOver; } }

        /// <summary>
        /// toString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows name, number, ID and count over capacity, plus Over only when State is
            // GameOver, e.g. A (3-1001) 2/10 with a trailing space for an open room.
            return string.Format("{0} ({1}-{2}) {3}/{4} {5}",
                this.Name,
                this.Number,
                this.RoomID,
                this.PlayerCount,
                this.Capacity,
                this.State != RoomState.GameOver ? "" : "Over");
        }

    }

    /// <summary>
    /// 绑定用房间列表
    /// </summary>
    public class BindRoomInfo
    {
        public BindRoomInfo()
        {
            Success = false;
            RoomTabIndex = 0;
            // Starts with an empty list, so ToString reports 0 rooms instead of failing on null.
            RoomList = new List<SingleRoom>();
        }

        /// <summary>
        /// 获取房间列表是否成功
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// 房间等级
        /// </summary>
        public int RoomLevel { get; set; }
        /// <summary>
        /// 房间Tab索引
        /// </summary>
        public int RoomTabIndex { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// 房间列表
        /// </summary>
        public IList<SingleRoom> RoomList { get; set; }

        public override string ToString()
        {
            // E.g. level 3 and tab 1 with five rooms gives 3 - 1, RoomList=5.
            return string.Format("{0} - {1}, RoomList={2}", RoomLevel, RoomTabIndex, RoomList.Count);
        }

    }
}
