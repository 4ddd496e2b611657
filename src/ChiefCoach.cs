using System;

namespace BasketballHelper
{
    public class ChiefCoach
    {
        public String CCID { get; set; }

        public String Name { get; set; }

        public int SilverPrice { get; set; }

        public String MainAttackName { get; set; }

        public String MainDefendName { get; set; }

        public int MainAttack { get; set; }

        public int MainDefend { get; set; }

        public override string ToString()
        {
            return String.Format("{0}, A-{1}+{2}, D-{3}+{4}, {5}", Name, MainAttackName, MainAttack, MainDefendName, MainDefend, SilverPrice);
        }
    }
}
