/*
 * Lets the user top up service days either for one current account or for several checked accounts
 * in a list, using a recharge card number and password. The button handlers read the inputs on the
 * UI thread and start a worker thread. The worker calls GameHelper.ChargeAccounts with the main
 * account's credentials. Each result is marshalled back through Invoke, shown in a label or list
 * row, and then raised to subscribers through the Charged event. The constructor chosen sets the
 * mode, and ChargeForm_Load uses it to pick which tabs remain and how wide the window is.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
namespace BasketballHelper
{
    public partial class ChargeForm : Form
    {

        /// <summary>
        /// 充值触发的事件
        /// </summary>
        public class ChargedEventArgs : EventArgs
        {
            /// <summary>
            /// Leaves ServiceDay at its default of 0 and Account null, so a handler must check
            /// Account before using it.
            /// </summary>
            public ChargedEventArgs()
            {
                Account = null;
            }

            public ChargedEventArgs(AccountData ad, int nServiceDay)
            {
                Account = ad;
                ServiceDay = nServiceDay;
            }
            /// <summary>
            /// 帐户数据
            /// </summary>
            public AccountData Account { get; set; }

            /// <summary>
            /// 服务剩余日期
            /// </summary>
            public int ServiceDay { get; set; }

        }

        /// <summary>
        /// 充值事件的委托
        /// </summary>
        public delegate void ChargedHandler(object o, ChargedEventArgs e);

        /// <summary>
        /// 充值事件的句柄
        /// </summary>
        public event ChargedHandler Charged = null;

        /// <summary>
        /// 充值触发函数
        /// </summary>
        /// <param name="ad">需要充值的账户数据</param>
        /// <param name="nServiceDay">服务剩余日期</param>
        public void OnCharged(AccountData ad, int nServiceDay)
        {
            // Only called from the result handlers after they have moved onto the UI thread, so
            // subscribers always run on the UI thread.
            if (Charged != null)
            {
                Charged(this, new ChargedEventArgs(ad, nServiceDay));
            }
        }

        /// <summary>
        /// True only when built through the list-only constructor; it removes the single tab and
        /// fixes the width at 480.
        /// </summary>
        private bool m_bOnlyMutiple = false;
        /// <summary>
        /// Stays null in batch-only mode; in single mode a null value makes ChargeForm_Load close
        /// the window.
        /// </summary>
        private AccountData m_adCurrent = null;
        /// <summary>
        /// Every entry becomes one list row in ChargeForm_Load, in both modes.
        /// </summary>
        private List<AccountData> m_ads = null;

        /// <summary>
        /// 初始化充值窗口
        /// </summary>
        /// <param name="adCurrent">当前选中的账户</param>
        /// <param name="ads">账户列表</param>
        public ChargeForm(AccountData adCurrent, List<AccountData> ads)
        {
            this.m_adCurrent = adCurrent;
            this.m_ads = ads;
            this.Load += new EventHandler(ChargeForm_Load);
            InitializeComponent();
        }

        /// <summary>
        /// 初始化多选充值窗口
        /// </summary>
        /// <param name="ads">账户列表</param>
        public ChargeForm(List<AccountData> ads)
        {
            this.m_bOnlyMutiple = true;
            this.m_ads = ads;
            this.Load += new EventHandler(ChargeForm_Load);
            InitializeComponent();
        }

        private delegate void OnSingleChargeResultCallback(ResultEntity result, int nResetDay);
        private void btnChargeSingle_Click(object sender, EventArgs e)
        {
            // The texts are copied here on the UI thread because the worker thread must not read
            // the controls.
            string strCard = txtCardID.Text;
            string strPassword = txtPassword.Text;

            if (string.IsNullOrEmpty(strCard) || string.IsNullOrEmpty(strPassword))
            {
                MessageBox.Show(this, "卡号或密码不能为空， 请先输入卡号密码", "提示");
                return;
            }

            btnChargeSingle.Enabled = false;
            lblSingleResult.Text = "充值中，请稍候...";
            // Removing the batch tab stops a batch run from starting while this charge is in
            // flight; it is not added back in this form.
            mainTab.TabPages.Remove(tabPageBatch);
            // A new Thread is a foreground thread by default, so the process stays alive until the
            // charge call returns.
            new Thread(delegate() { ChargeForSingle(m_adCurrent, strCard, strPassword); }).Start();
        }


        private void OnSingleChargeResult(ResultEntity result, int nResetDay)
        {
            if (this.InvokeRequired)
            {
                OnSingleChargeResultCallback d = new OnSingleChargeResultCallback(OnSingleChargeResult);
                // Invoke is synchronous: the worker waits here until the label has been updated.
                // A window closed while the charge ran takes no result; Invoke then throws.
                try
                {
                    this.Invoke(d, new object[] { result, nResetDay });
                }
                catch (InvalidOperationException) when (this.IsDisposed)
                {
                }
            }
            else
            {
                if (result.BoolResult)
                {
                    // IntResult is the number of days added and nResetDay the number left, e.g. 30
                    // and 45 give "充值成功(+30天)，剩余45天".
                    string strValue = string.Format("充值成功(+{0}天)，剩余{1}天", new object[] { result.IntResult, nResetDay });
                    lblSingleResult.Text = strValue;
                    // Clearing the card fields keeps the same card from being submitted a second
                    // time by accident.
                    txtCardID.Text = "";
                    txtPassword.Text = "";
                    btnChargeSingle.Enabled = true;
                    OnCharged(m_adCurrent, nResetDay);
                }
                else
                {
                    // An empty message falls back to a generic timeout or failure text.
                    if (string.IsNullOrEmpty(result.Message))
                    {
                        lblSingleResult.Text = "超时或充值失败.";
                    }
                    else
                    {
                        lblSingleResult.Text = result.Message;
                    }

                    btnChargeSingle.Enabled = true;
                }
            }
        }


        private delegate void OnBatchChargeResultCallback(AccountData ad, ResultEntity result, int nResetDay);

        private void OnBatchChargeResult(AccountData ad, ResultEntity result, int nResetDay)
        {
            if (this.InvokeRequired)
            {
                OnBatchChargeResultCallback d = new OnBatchChargeResultCallback(OnBatchChargeResult);
                try
                {
                    this.Invoke(d, new object[] { ad, result, nResetDay });
                }
                catch (InvalidOperationException) when (this.IsDisposed)
                {
                }
            }
            else
            {
                // Rows are matched by AccountName through the AccountData put in each row's Tag in
                // ChargeForm_Load; only the first match is updated.
                foreach (ListViewItem item in mainListView.Items)
                {
                    if (item.Tag is AccountData &&
                        (item.Tag as AccountData).AccountName == ad.AccountName)
                    {
                        if (result.BoolResult)
                        {
                            string strNowValue = string.Format("充值成功(+{0}天)，剩余{1}天"
                                , result.IntResult
                                , nResetDay
                                );
                            // Column layout: 0 account, 1 manager name, 2 result, 3 card number, 4
                            // card password.
                            item.SubItems[2].Text = strNowValue;
                            // The password is cleared but the card number is kept. A later batch
                            // click then flags this row as missing data instead of reusing the
                            // card, and btnImport_Click does not refill a row whose card column is
                            // filled.
                            item.SubItems[4].Text = "";
                            OnCharged(ad, nResetDay);
                            break;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(result.Message))
                            {
                                item.SubItems[2].Text = "超时或充值失败.";
                            }
                            else
                            {
                                item.SubItems[2].Text = result.Message;
                            }
                            break;
                        }
                    }
                }
            }
        }

        private void ChargeForSingle(AccountData ad, string strCard, string strPassword)
        {
            int nDayCount = 0;
            // nDayCount is filled through ref and passed on as the days remaining.
            ResultEntity result = GameHelper.ChargeAccounts(DataCenter.Current.MainAccount.AccountName,
                DataCenter.Current.MainAccount.Password, ad, strCard, strPassword, ref nDayCount);
            OnSingleChargeResult(result, nDayCount);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Cards are only handed to checked rows, so there is nothing to fill without a check.
            if (mainListView.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "请先勾选需要充值的账号", "提示");
                return;
            }
            BatchCardPasswordForm batch = new BatchCardPasswordForm();
            if (batch.ShowDialog(this) == DialogResult.OK)
            {
                List<ChargeCardItem> list = batch.CardList;
                // Cards are dealt in order to checked rows whose card column is empty, and the
                // loop stops when the cards run out. E.g. with three checked rows where the second
                // already has a card and two cards imported, rows one and three get cards 0 and 1.
                // Extra cards are ignored.
                int nStartIndex = 0;
                int nListCount = list.Count;
                foreach (ListViewItem item in mainListView.CheckedItems)
                {
                    if (nListCount <= nStartIndex)
                    {
                        break;
                    }
                    if (string.IsNullOrEmpty(item.SubItems[3].Text))
                    {
                        item.SubItems[3].Text = list[nStartIndex].CardID;
                        item.SubItems[4].Text = list[nStartIndex].CardPassword;
                        nStartIndex++;
                    }

                }
            }


        }
        /// <summary>
        /// 充值余额项信息
        /// </summary>
        public class ChargeItemWrap
        {
            /// <summary>
            /// Pairs an account with its card so the worker thread gets a snapshot and never
            /// touches the ListView.
            /// </summary>
            public ChargeItemWrap()
            {
            }
            public ChargeItemWrap(AccountData ad, ChargeCardItem card)
            {
                Account = ad;
                Card = card;
            }
            /// <summary>
            /// 帐户数据
            /// </summary>
            public AccountData Account { get; set; }

            /// <summary>
            /// 充值卡 
            /// </summary>
            public ChargeCardItem Card { get; set; }
        }

        private void btnChargeBatch_Click(object sender, EventArgs e)
        {
            if (mainListView.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "请先勾选需要充值的账号", "提示");
                return;
            }

            List<ChargeItemWrap> cards = new List<ChargeItemWrap>();
            foreach (ListViewItem item in mainListView.CheckedItems)
            {
                // A fresh card object is built from the row text, so later edits to the row do not
                // affect a run already started.
                ChargeCardItem card = new ChargeCardItem();
                card.CardID = item.SubItems[3].Text;
                card.CardPassword = item.SubItems[4].Text;
                // Rows missing either value get an error in the result column and are skipped; the
                // rest are still charged.
                if (string.IsNullOrEmpty(card.CardID) || string.IsNullOrEmpty(card.CardPassword))
                {
                    item.SubItems[2].Text = "卡号和密码不能为空";
                    continue;
                }
                ChargeItemWrap itemWrap = new ChargeItemWrap(item.Tag as AccountData, card);
                cards.Add(itemWrap);
            }

            // When no row is valid, it returns before any button is disabled or any tab is
            // removed.
            if (cards.Count <= 0)
            {
                return;
            }

            // Removing the single tab and disabling both buttons stops a second charge or
            // re-import while the worker runs; ChargeForBatch enables the buttons again at its end.
            mainTab.TabPages.Remove(tabPageSingle);
            btnChargeBatch.Enabled = false;
            btnImportCard.Enabled = false;
            new Thread(delegate() { ChargeForBatch(cards); }).Start();
        }


        private void ChargeForBatch(List<ChargeItemWrap> cards)
        {
            // Accounts are charged one after another. Because OnBatchChargeResult uses a
            // synchronous Invoke, each row is updated before the next charge starts.
            foreach (ChargeItemWrap icw in cards)
            {
                int nDayCount = 0;
                ResultEntity result = GameHelper.ChargeAccounts(
                    DataCenter.Current.MainAccount.AccountName,
                    DataCenter.Current.MainAccount.Password,
                    icw.Account,
                    icw.Card.CardID,
                    icw.Card.CardPassword,
                    ref nDayCount);
                OnBatchChargeResult(icw.Account, result, nDayCount);
            }
            // Every card has been tried, so both buttons come back for another batch.
            try
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    btnChargeBatch.Enabled = true;
                    btnImportCard.Enabled = true;
                }));
            }
            catch (InvalidOperationException) when (this.IsDisposed)
            {
            }
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChargeForm_Load(object sender, EventArgs e)
        {

            // Single mode cannot work without a current account, so the window closes at once.
            if (m_adCurrent == null && m_bOnlyMutiple == false)
            {
                Close();
                return;
            }

            // 245 fits only the single-account tab; 480 makes room for the batch list.
            this.Width = 245;

            if (m_bOnlyMutiple)
            {
                this.Width = 480;
            }


            linkPurchseUrl.AutoSize = true;
            linkPurchseUrl.Text = "购买充值卡";
            linkPurchseUrl.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            linkPurchseUrl.LinkColor = System.Drawing.Color.Red;
            // The link area starts at 0 and is set to cover the whole label text. The click
            // handler opens GlobalConfig.HelperJumpTaobao directly rather than reading the
            // LinkData set below.
            LinkArea area = new LinkArea(0, 10);
            linkPurchseUrl.LinkArea = area;
            linkPurchseUrl.Links[0].LinkData = GlobalConfig.HelperJumpTaobao;


            // Shows "AccountName(GameName)" when a game name exists, e.g. "abc(Tom)", otherwise
            // the account name alone.
            if (!m_bOnlyMutiple)
            {
                if (!string.IsNullOrEmpty(m_adCurrent.GameName))
                {
                    txtAccount.Text = string.Format("{0}({1})", m_adCurrent.AccountName, m_adCurrent.GameName);
                }
                else
                {
                    txtAccount.Text = m_adCurrent.AccountName;
                }

            }
            else
            {
                // Selecting the batch tab first keeps it shown once the single tab is gone;
                // Mono's TabControl leaves a page hidden when it only slides into the selected slot.
                mainTab.SelectedTab = tabPageBatch;
                mainTab.TabPages.Remove(tabPageSingle);
            }
            // The list is filled in both modes, so in single mode the batch tab still offers every
            // account.
            foreach (AccountData ad in m_ads)
            {
                ListViewItem item = mainListView.Items.Add(new ListViewItem(
                    new string[] 
                    {
                        ad.AccountName,
                        ad.GameName,
                        "",
                        "",
                        ""
                    }));
                // The Tag is what OnBatchChargeResult and btnChargeBatch_Click use to get the
                // account back from a row.
                item.Tag = ad;
            }
        }


        private void linkPurchase_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(GlobalConfig.HelperJumpTaobao);
        }



        private void MainTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In batch-only mode index 0 is the batch tab, so the width must not follow the index.
            if (this.m_bOnlyMutiple)
            {
                this.Width = 480;
                return;
            }

            // The single tab needs only the narrow width. A batch started from single mode removes
            // the single tab, and the batch tab then sits at index 0.
            if (mainTab.SelectedTab == tabPageSingle)
            {
                this.Width = 245;
            }
            else
            {
                this.Width = 480;
            }
        }

        /// <summary>
        /// Opens the same purchase address as the single tab's link.
        /// </summary>
        private void linkBuyService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(GlobalConfig.HelperJumpTaobao);
        }
    }

}
