/*
 * Holds an account's gold coin, silver coin and honor totals as settable 64-bit values, all zero
 * until set.
 */
namespace BasketballHelper
{
    public class GameWealth
    {
        public long GoldCoin
        {
            get;
            set;
        }

        public long SilverCoin
        {
            get;
            set;
        }

        public long HonorCount
        {
            get;
            set;
        }
    }
}
