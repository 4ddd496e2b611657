/*
 * Wraps booleans for display, so controls that show objects through ToString print "是" for true
 * and "否" for false. The nullable wrapper prints "与总设置一致" for null, letting a per-item option show
 * that it follows the overall setting.
 */
namespace BasketballHelper
{
    public class BooleanEntity
    {
        public BooleanEntity(bool bValue)
        {
            this.Value = bValue;
        }
        public bool Value { get; set; }

        public override string ToString()
        {
            if (this.Value == true)
            {
                return "是";
            }
            else
            {
                return "否";
            }
        }
    }

    public class NullBooleanEntity
    {
        public NullBooleanEntity(bool? bValue)
        {
            this.Value = bValue;
        }

        public bool? Value { get;set;}

        public override string ToString()
        {
            if (this.Value == null)
            {
                return "与总设置一致";
            }
            else if (this.Value == true)
            {
                return "是";
            }
            else
            {
                return "否";
            }
        }
    }
}
