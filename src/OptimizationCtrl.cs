/*
 * Checked list boxes with double buffering. PlayersAbilityListBox draws items whose
 * PlayersAbilityListBoxItem is marked Important in a red-orange text colour. Each item shows its
 * Name through ToString.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace BasketballHelper
{
    public class CheckedListBoxEx : CheckedListBox
    {
        public CheckedListBoxEx()
        {
            DoubleBuffered = true;
        }
    }

    public class PlayersAbilityListBox : CheckedListBoxEx
    {
        public PlayersAbilityListBox()
        {
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // With no items, e.Index can be -1 and indexing Items would throw, so the event passes
            // through unchanged.
            if (Items.Count == 0)
            {
                base.OnDrawItem(e);
                return;
            }

            var v = Items[e.Index];
            if (v is PlayersAbilityListBoxItem && (v as PlayersAbilityListBoxItem).Important)
            {
                System.Drawing.Color color=System.Drawing.Color.FromArgb(223,63,0);
                // Copies the event data and replaces only the foreground colour.
                DrawItemEventArgs de = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State, color, e.BackColor);
                base.OnDrawItem(de);
                return;
            }
            base.OnDrawItem(e);
        }
    }

    public class PlayersAbilityListBoxItem
    {

        public string Name { get; set; }

        public bool Important { get; set; }

        public int Index { get; set; }


        public override string ToString()
        {
            return Name;
        }
    }
}
