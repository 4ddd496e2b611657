namespace BasketballHelper
{
    /// <summary>
    /// 黑市中的一个挂单，购买或撤销时使用
    /// </summary>
    public class MarketItem
    {
        /// <summary>
        /// 挂单ID
        /// </summary>
        public long TradeID { get; set; }

        /// <summary>
        /// 物品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 挂单数量
        /// </summary>
        public int Amount { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public int UnitPrice { get; set; }
    }
}
