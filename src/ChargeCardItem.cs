/*
 * Holds a card number and password pair. ToString formats both into one labelled string.
 */
namespace BasketballHelper
{
    public class ChargeCardItem
    {
        public string CardID { get; set; }

        public string CardPassword { get; set; }

        public override string ToString()
        {
            return string.Format("卡号:{0},密码:{1}", CardID, CardPassword);
        }
    }
}
