/*
 * Holds one bag entry and a bag listing. BagItem stores the fields of an item and works out its
 * category flags from fixed ranges of ItemCode. Its display text is built from those flags, and
 * BagEntity groups the items with a type and a result code.
 */
using System;
using System.Collections.Generic;

namespace BasketballHelper
{
    public class BagItem
    {
        /// <summary>
        /// Both flags start false, so an item can only be used or sold once a caller sets them.
        /// </summary>
        public BagItem()
        {
            CanUse = false;
            CanSold = false;
        }

        /// <summary>
        /// 装备ID
        /// </summary>
        public long ItemID { get; set; }

        /// <summary>
        /// 装备名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 装备信息
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// 装备用途
        /// </summary>
        public string Usage { get; set; }

        /// <summary>
        /// 装备数量
        /// </summary>
        public int Amount { get; set; }

        /// <summary>
        /// 装备代码
        /// </summary>
        public long ItemCode { get; set; }

        /// <summary>
        /// 是否可以出售
        /// </summary>
        public bool CanSold { get; set; }


        /// <summary>
        /// 是否可以使用
        /// </summary>
        public bool CanUse { get; set; }

        /// <summary>
        /// 是否可以合并
        /// </summary>
        public bool CanMerge
        {
            get
            {
                // Both ends are inclusive, e.g. 2065 and 15001 merge but 2066 does not.
                return (ItemCode >= 1001 && ItemCode <= 2065) ||
                    (ItemCode >= 15001 && ItemCode <= 15028);
            }
        }

        /// <summary>
        /// 是否是礼包
        /// </summary>
        public bool IsGift
        {
            get
            {
                // Inclusive ranges, e.g. 11105 and 13002 count as gifts, 11106 does not.
                return (ItemCode >= 11101 && ItemCode <= 11105) ||
                    (ItemCode >= 13000 && ItemCode <= 13002);
            }
        }

        /// <summary>
        /// 获取等级
        /// </summary>
        public byte Level
        {
            get
            {
                // The last decimal digit of a non-negative code, e.g. 1023 gives 3; it is only
                // shown when HasLevel is true.
                return (byte)(ItemCode % 10);
            }
           
        }

        /// <summary>
        /// 是否有等级？
        /// </summary>
        private bool HasLevel
        {
            get
            {
                // This range contains the CanMerge range from 1001 to 2065, so every mergeable
                // code below 3000 also shows a level.
                return ItemCode >= 1001 && ItemCode <= 3000;
            }
        }

        /// <summary>
        /// 是否是幸运包?
        /// </summary>
        public bool IsLuck
        {
            get
            {
                return ItemCode >= 8041 && ItemCode <= 8054;
            }
        }

        /// <summary>
        /// 是否是奢侈品?
        /// </summary>
        public bool IsLuxury
        {
            get
            {
                // A subrange of HasLevel, so every luxury item is displayed with its level.
                return ItemCode >= 1001 && ItemCode <= 1999;
            }
        }

        /// <summary>
        /// 是否是幸运石
        /// </summary>
        public bool IsLuckStone
        {
            get
            {
                // Unlike the other flags, this one is decided by the item name rather than by
                // ItemCode.
                return ItemName.Contains("幸运石");
            }
        }

        /// <summary>
        /// 获取显示名称
        /// </summary>
        public string DisplayName
        {
            get
            {
                // E.g. code 1023 with name N gives "3级N"; code 8041 is outside 1001 to 3000, so it
                // gives N alone.
                if (HasLevel)
                {
                    return String.Format("{0}级{1}", 
                        Level
                        , ItemName);
                }
                else 
                {
                    return ItemName;
                }
            }
        }

        /// <summary>
        /// 获取字符串数据
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // E.g. "3级N 1023 (5个)" for code 1023 with Amount 5.
            return  string.Format("{0} {1} ({2}个)"
                , DisplayName
                , ItemCode
                , Amount
                );
        }
    }


    public class BagEntity
    {
        public BagEntity()
        {
            // The list starts empty and never null, so callers can add items or iterate without a
            // check.
            ItemType = 1;
            Result = 0;
            Items = new List<BagItem>();
        }
        public int ItemType { get; set; }

        public int Result { get; set; }

        public List<BagItem> Items { get; set; }

    }
}
