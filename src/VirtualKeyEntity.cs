/*
 * Wraps a VirtualKeys value so that ToString shows the key's enum member name.
 */
using System.Windows.Forms;

namespace BasketballHelper
{
    public class VirtualKeyEntity
    {
        public VirtualKeyEntity(VirtualKeys key)
        {
            this.Key = key;
        }

        public VirtualKeys Key { set; get; }

        public override string ToString()
        {
            return this.Key.ToString();
        }
    }
}
