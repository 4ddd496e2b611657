/*
 * Wraps a TrainingSameRoomPolicy so that ToString gives a readable Chinese label, for example when
 * shown in a list control. Each of the three named policies has its own label, and any other value
 * gives an empty string.
 */
using System.Windows.Forms;

namespace BasketballHelper
{
    public class TrainingSameRoomPolicyEntity
    {
        public TrainingSameRoomPolicyEntity(TrainingSameRoomPolicy policy)
        {
            this.Policy = policy;
        }

        public TrainingSameRoomPolicy Policy { set; get; }

        public override string ToString()
        {
            if (this.Policy == TrainingSameRoomPolicy.OnlyLastBoss)
            {
                return "只打最后一个BOSS";
            }
            if (this.Policy == TrainingSameRoomPolicy.OneLeftEscape)
            {
                return "剩一个BOSS退出";
            }
            if (this.Policy == TrainingSameRoomPolicy.SellBallCardUntilEnd)
            {
                return "打到最后分球券";
            }
            return string.Empty;
        }
    }
}
