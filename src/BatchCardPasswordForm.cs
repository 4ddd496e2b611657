/*
 * Dialog that reads pasted recharge-card text and pulls out every card number and password pair
 * with a regular expression. It hands them back through CardList with DialogResult.OK. When
 * nothing matches, the dialog stays open and shows the red format tip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace BasketballHelper
{
    public partial class BatchCardPasswordForm : Form
    {
        public BatchCardPasswordForm()
        {
            this.CardList = new List<ChargeCardItem>();

            InitializeComponent();
            lblTip.Visible = false;
        }

        public List<ChargeCardItem> CardList { get; set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            lblTip.Visible = false;

            if (!string.IsNullOrEmpty(txtCardPassword.Text))
            {
                // Example: "卡号:A1 , 密码:B2" gives CardID "A1" and CardPassword "B2". Spaces around
                // the separators are allowed, and both values must be letters or digits only.
                Regex regxCard = new Regex(@"卡号:\s*([0-9a-zA-Z]+)\s*,\s*密码:\s*([0-9a-zA-Z]+)",
                                   RegexOptions.IgnoreCase);
                MatchCollection matchCardCol = regxCard.Matches(txtCardPassword.Text);
                foreach (Match mtItem in matchCardCol)
                {
                    CardList.Add(new ChargeCardItem
                    {
                        CardID = mtItem.Groups[1].Value,
                        CardPassword = mtItem.Groups[2].Value
                    });
                }

                // Only a non-empty result closes the dialog. Empty text and text with no matching
                // pair both fall through to showing the tip.
                if (CardList.Count > 0)
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
            }

            lblTip.Visible = true;
        }


        private void btnPaste_Click(object sender, EventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(DataFormats.Text))
            {
                txtCardPassword.Text = (String)iData.GetData(DataFormats.Text);
            }
        }
    }
}
