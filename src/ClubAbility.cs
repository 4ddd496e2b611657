/*
 * Plain holder for a club's attack and defend values as 64-bit integers.
 */
namespace BasketballHelper
{
    public class ClubAbility
    {
        public long Attack { get; set; }

        public long Defend { get; set; }
    }
}
