namespace BasketballHelper
{
    public class TrainingDifficultyEntity
    {
        public TrainingDifficultyEntity(TrainingDifficulty difficulty)
        {
            this.Difficulty = difficulty;
        }

        public TrainingDifficulty Difficulty { get; set; }

        public override string ToString()
        {
            string str = string.Empty;
            switch (this.Difficulty)
            {
                case TrainingDifficulty.None:
                    str = "与总设置一致";
                    break;

                case TrainingDifficulty.Auto:
                    str = "自动匹配";
                    break;

                case TrainingDifficulty.LowLevel:
                    str = "当前低一级";
                    break;
            }
            return str;
        }
    }

}
