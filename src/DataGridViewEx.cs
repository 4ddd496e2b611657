/*
 * Both subclasses only turn on the protected DoubleBuffered property, which reduces flicker when
 * the controls repaint.
 */
using System.Windows.Forms;

namespace BasketballHelper
{
    public class ListViewEx : ListView
    {
        public ListViewEx()
        {
            this.DoubleBuffered = true;
        }
    }

    public class DataGridViewEx : DataGridView
    {
        public DataGridViewEx()
        {
            this.DoubleBuffered = true;
        }
    }
}
