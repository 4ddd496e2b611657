/*
 * The main window, reached after the helper sign-in. One grid row per account of
 * DataCenter.Current.TotalAccounts, with DataCenter.Current.AccountDatas holding the matching game
 * account at the same index. The window signs the game accounts in on a worker thread, lists the
 * selected account's bag, and opens every screen for the selected account or bag item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BasketballHelper
{
    public class MainForm : Form
    {
        internal DataGridViewEx MainDataView;
        private DataGridViewTextBoxColumn colAccount;
        private DataGridViewTextBoxColumn colGameName;
        private DataGridViewTextBoxColumn colServiceDay;
        private DataGridViewTextBoxColumn colMessage;
        private Label lblNotice;
        private FlowLayoutPanel panelButtons;
        internal Button btnLogin;
        internal Button btnSetPassword;
        internal Button btnPlayers;
        internal Button btnBag;
        internal Button btnCharge;
        internal Button btnChargeBatch;
        internal Button btnFindCoach;
        internal Button btnFreeChallenge;
        internal Button btnGameView;
        internal Button btnScout;
        internal Button btnChampionship;
        internal Button btnAddAccount;
        internal Button btnRemoveAccount;
        private GroupBox groupBag;
        internal ListViewEx lvBag;
        private ColumnHeader colItemName;
        private ColumnHeader colItemCode;
        private ColumnHeader colItemAmount;
        private FlowLayoutPanel panelBagButtons;
        internal Button btnAuction;
        internal Button btnUse;
        internal Button btnMerge;
        internal Button btnTransferItem;
        internal Button btnTransferAll;
        private EnterPasswordCtrl m_passwordCtrl;

        /// <summary>
        /// The bag last listed, and the account it belongs to.
        /// </summary>
        private List<BagItem> m_bagItems = new List<BagItem>();
        /// <summary>
        /// The account whose bag m_bagItems holds. Every bag button acts on this account, not on
        /// the grid's current row, so changing the selection after listing a bag does not change
        /// which account the action targets.
        /// </summary>
        private AccountData m_bagAccount;

        /// <summary>
        /// Signature of OnAccountLogged, used to marshal it back onto the UI thread with
        /// BeginInvoke.
        /// </summary>
        private delegate void OnAccountLoggedCallback(int nIndex, bool bFinished);

        public MainForm()
        {
            InitializeComponent();
            // The password control is handed this form. Its NeedClose result is applied to every
            // account in m_passwordCtrl_NeedClose.
            m_passwordCtrl = new EnterPasswordCtrl(this);
            m_passwordCtrl.NeedClose += new EnterPasswordCtrl.NeedCloseHandler(m_passwordCtrl_NeedClose);
            this.Load += new EventHandler(MainForm_Load);
        }

        private void InitializeComponent()
        {
            this.MainDataView = new DataGridViewEx();
            this.colAccount = new DataGridViewTextBoxColumn();
            this.colGameName = new DataGridViewTextBoxColumn();
            this.colServiceDay = new DataGridViewTextBoxColumn();
            this.colMessage = new DataGridViewTextBoxColumn();
            this.lblNotice = new Label();
            this.panelButtons = new FlowLayoutPanel();
            this.btnLogin = new Button();
            this.btnSetPassword = new Button();
            this.btnPlayers = new Button();
            this.btnBag = new Button();
            this.btnCharge = new Button();
            this.btnChargeBatch = new Button();
            this.btnFindCoach = new Button();
            this.btnFreeChallenge = new Button();
            this.btnGameView = new Button();
            this.btnScout = new Button();
            this.btnChampionship = new Button();
            this.btnAddAccount = new Button();
            this.btnRemoveAccount = new Button();
            this.groupBag = new GroupBox();
            this.lvBag = new ListViewEx();
            this.colItemName = new ColumnHeader();
            this.colItemCode = new ColumnHeader();
            this.colItemAmount = new ColumnHeader();
            this.panelBagButtons = new FlowLayoutPanel();
            this.btnAuction = new Button();
            this.btnUse = new Button();
            this.btnMerge = new Button();
            this.btnTransferItem = new Button();
            this.btnTransferAll = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataView)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.groupBag.SuspendLayout();
            this.panelBagButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNotice
            // 
            this.lblNotice.Dock = DockStyle.Top;
            this.lblNotice.ForeColor = Color.Red;
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(760, 20);
            this.lblNotice.TabIndex = 0;
            this.lblNotice.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.AddRange(new Control[] {
                this.btnLogin, this.btnSetPassword, this.btnPlayers, this.btnBag, this.btnCharge,
                this.btnChargeBatch, this.btnFindCoach, this.btnFreeChallenge, this.btnGameView,
                this.btnScout, this.btnChampionship, this.btnAddAccount, this.btnRemoveAccount });
            this.panelButtons.Dock = DockStyle.Top;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(760, 62);
            this.panelButtons.TabIndex = 1;
            InitButton(this.btnLogin, "btnLogin", "登录账号", new EventHandler(this.btnLogin_Click));
            InitButton(this.btnSetPassword, "btnSetPassword", "设置密码", new EventHandler(this.btnSetPassword_Click));
            InitButton(this.btnPlayers, "btnPlayers", "球员管理", new EventHandler(this.btnPlayers_Click));
            InitButton(this.btnBag, "btnBag", "查看背包", new EventHandler(this.btnBag_Click));
            InitButton(this.btnCharge, "btnCharge", "充值", new EventHandler(this.btnCharge_Click));
            InitButton(this.btnChargeBatch, "btnChargeBatch", "批量充值", new EventHandler(this.btnChargeBatch_Click));
            InitButton(this.btnFindCoach, "btnFindCoach", "查找教练", new EventHandler(this.btnFindCoach_Click));
            InitButton(this.btnFreeChallenge, "btnFreeChallenge", "自由挑战", new EventHandler(this.btnFreeChallenge_Click));
            InitButton(this.btnGameView, "btnGameView", "游戏界面", new EventHandler(this.btnGameView_Click));
            InitButton(this.btnScout, "btnScout", "球探设置", new EventHandler(this.btnScout_Click));
            InitButton(this.btnChampionship, "btnChampionship", "锦标赛报名", new EventHandler(this.btnChampionship_Click));
            InitButton(this.btnAddAccount, "btnAddAccount", "添加下挂", new EventHandler(this.btnAddAccount_Click));
            InitButton(this.btnRemoveAccount, "btnRemoveAccount", "删除下挂", new EventHandler(this.btnRemoveAccount_Click));
            // 
            // MainDataView
            // 
            this.MainDataView.AllowUserToAddRows = false;
            this.MainDataView.AllowUserToDeleteRows = false;
            this.MainDataView.Columns.AddRange(new DataGridViewColumn[] {
                this.colAccount, this.colGameName, this.colServiceDay, this.colMessage });
            this.MainDataView.Dock = DockStyle.Fill;
            this.MainDataView.MultiSelect = false;
            this.MainDataView.Name = "MainDataView";
            this.MainDataView.ReadOnly = true;
            this.MainDataView.RowHeadersVisible = false;
            this.MainDataView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MainDataView.TabIndex = 2;
            this.colAccount.HeaderText = "账号";
            this.colAccount.Name = "account";
            this.colAccount.Width = 120;
            this.colGameName.HeaderText = "俱乐部";
            this.colGameName.Name = "gm";
            this.colGameName.Width = 120;
            this.colServiceDay.HeaderText = "剩余天数";
            this.colServiceDay.Name = "days";
            this.colServiceDay.Width = 70;
            this.colMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colMessage.HeaderText = "登录信息";
            this.colMessage.Name = "msg";
            // 
            // groupBag
            // 
            this.groupBag.Controls.Add(this.lvBag);
            this.groupBag.Controls.Add(this.panelBagButtons);
            this.groupBag.Dock = DockStyle.Bottom;
            this.groupBag.Name = "groupBag";
            this.groupBag.Size = new Size(760, 190);
            this.groupBag.TabIndex = 3;
            this.groupBag.TabStop = false;
            this.groupBag.Text = "背包";
            // 
            // lvBag
            // 
            this.lvBag.Columns.AddRange(new ColumnHeader[] { this.colItemName, this.colItemCode, this.colItemAmount });
            this.lvBag.Dock = DockStyle.Fill;
            this.lvBag.FullRowSelect = true;
            this.lvBag.HideSelection = false;
            this.lvBag.MultiSelect = false;
            this.lvBag.Name = "lvBag";
            this.lvBag.TabIndex = 0;
            this.lvBag.UseCompatibleStateImageBehavior = false;
            this.lvBag.View = View.Details;
            this.lvBag.SelectedIndexChanged += new EventHandler(this.lvBag_SelectedIndexChanged);
            this.colItemName.Text = "物品";
            this.colItemName.Width = 200;
            this.colItemCode.Text = "代码";
            this.colItemAmount.Text = "数量";
            // 
            // panelBagButtons
            // 
            this.panelBagButtons.Controls.AddRange(new Control[] {
                this.btnAuction, this.btnUse, this.btnMerge, this.btnTransferItem, this.btnTransferAll });
            this.panelBagButtons.Dock = DockStyle.Right;
            this.panelBagButtons.FlowDirection = FlowDirection.TopDown;
            this.panelBagButtons.Name = "panelBagButtons";
            this.panelBagButtons.Size = new Size(100, 170);
            this.panelBagButtons.TabIndex = 1;
            InitButton(this.btnAuction, "btnAuction", "拍卖", new EventHandler(this.btnAuction_Click));
            InitButton(this.btnUse, "btnUse", "使用", new EventHandler(this.btnUse_Click));
            InitButton(this.btnMerge, "btnMerge", "合成", new EventHandler(this.btnMerge_Click));
            InitButton(this.btnTransferItem, "btnTransferItem", "转移物品", new EventHandler(this.btnTransferItem_Click));
            InitButton(this.btnTransferAll, "btnTransferAll", "转移全部", new EventHandler(this.btnTransferAll_Click));
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(760, 480);
            this.Controls.Add(this.MainDataView);
            this.Controls.Add(this.groupBag);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.lblNotice);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = string.Format("{0} {1}", GlobalConfig.HelperNameFull, GlobalConfig.HelperVersionDisplay);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataView)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.groupBag.ResumeLayout(false);
            this.panelBagButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gives each button the same size and wires its click handler, so the two button panels
        /// differ only in name, caption and handler.
        /// </summary>
        private static void InitButton(Button btn, string strName, string strText, EventHandler click)
        {
            btn.Name = strName;
            btn.Size = new Size(86, 25);
            btn.Text = strText;
            btn.UseVisualStyleBackColor = true;
            btn.Click += click;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            lblNotice.Text = DataCenter.Current.NoticeText;

            // Both lists are cleared before rebuilding, so a repeated Load does not duplicate
            // rows. Afterwards, row i, AccountDatas[i] and TotalAccounts[i] describe the same
            // account, which UpdateRow and the password and charge handlers rely on.
            DataCenter.Current.AccountDatas.Clear();
            MainDataView.Rows.Clear();
            foreach (Account account in DataCenter.Current.TotalAccounts)
            {
                // A null password becomes empty so the login and password checks only need
                // IsNullOrEmpty.
                DataCenter.Current.AccountDatas.Add(new AccountData() { AccountName = account.AccountName, Password = account.Password ?? string.Empty });
                MainDataView.Rows.Add(account.AccountName, string.Empty, account.ServiceDayShow, string.Empty);
            }
            // m_bagItems is still empty here, so every bag button starts disabled.
            UpdateBagButtons();

            // Starts signing in every eligible account as soon as the window loads.
            btnLogin_Click(null, null);
        }

        #region 账号登录

        /// <summary>
        /// Sorts each account into expired, missing password or queued, writes the matching message
        /// and refreshes its row. For example, with three accounts where the second has expired,
        /// indexs becomes {0, 2} and row 1 shows the expiry message.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            List<int> indexs = new List<int>();
            for (int i = 0; i < DataCenter.Current.AccountDatas.Count; i++)
            {
                AccountData ad = DataCenter.Current.AccountDatas[i];
                if (DataCenter.Current.IsAccountOutOfService(i))
                {
                    ad.LoginMessage = "服务已到期, 请先充值";
                }
                else if (string.IsNullOrEmpty(ad.Password))
                {
                    ad.LoginMessage = "请先设置密码";
                }
                else
                {
                    ad.LoginMessage = "登录中...";
                    indexs.Add(i);
                }
                UpdateRow(i);
            }

            // The button stays disabled until the worker's final callback. That callback is sent
            // even when indexs is empty, so the button always comes back.
            btnLogin.Enabled = false;
            new Thread(() => LoginProcess(indexs)).Start();
        }

        /// <summary>
        /// Runs on the worker thread and signs accounts in one at a time, in grid order. A failure
        /// is logged and that row is still refreshed, so one bad account does not stop the rest.
        /// </summary>
        private void LoginProcess(List<int> indexs)
        {
            foreach (int i in indexs)
            {
                try
                {
                    GameBO.Account_LoginQZone(GameServerConfig.BaseUrl, DataCenter.Current.AccountDatas[i]);
                }
                catch (Exception ex)
                {
                    LogBO.ExceptionLog.Error("账号登录异常", ex);
                }
                OnAccountLogged(i, false);
            }
            // Index -1 only signals completion; no row is updated for it.
            OnAccountLogged(-1, true);
        }

        private void OnAccountLogged(int nIndex, bool bFinished)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    // BeginInvoke queues the same call on the UI thread and returns at once, so
                    // the worker does not wait for the grid to redraw.
                    this.BeginInvoke(new OnAccountLoggedCallback(OnAccountLogged), new object[] { nIndex, bFinished });
                }
                catch (InvalidOperationException)
                {
                    // 窗口已关闭
                }
                return;
            }
            if (nIndex >= 0)
            {
                UpdateRow(nIndex);
            }
            if (bFinished)
            {
                btnLogin.Enabled = true;
            }
        }

        /// <summary>
        /// An account counts as signed in only when it has a game name and its session has not
        /// expired.
        /// </summary>
        private static bool IsLogged(AccountData ad)
        {
            return !string.IsNullOrEmpty(ad.GameName) && !ad.SessionExpire;
        }

        /// <summary>
        /// nIndex must be valid in the grid rows, AccountDatas and TotalAccounts alike, since all
        /// three are indexed the same way.
        /// </summary>
        private void UpdateRow(int nIndex)
        {
            AccountData ad = DataCenter.Current.AccountDatas[nIndex];
            DataGridViewRow row = MainDataView.Rows[nIndex];
            row.Cells["gm"].Value = IsLogged(ad) ? ad.GameName : string.Empty;
            row.Cells["gm"].Tag = ad.GameID;
            // Days are read from TotalAccounts because ChargeForm_Charged writes the new service
            // days there.
            row.Cells["days"].Value = DataCenter.Current.TotalAccounts[nIndex].ServiceDayShow;
            row.Cells["msg"].Value = ad.LoginMessage;
        }

        /// <summary>
        /// Supplies the target list for transfers, limited to accounts currently signed in.
        /// </summary>
        private List<AccountData> LoggedAccounts()
        {
            List<AccountData> ads = new List<AccountData>();
            foreach (AccountData ad in DataCenter.Current.AccountDatas)
            {
                if (IsLogged(ad))
                {
                    ads.Add(ad);
                }
            }
            return ads;
        }

        #endregion

        #region 设置密码

        private void btnSetPassword_Click(object sender, EventArgs e)
        {
            m_passwordCtrl.BeginShow();
        }

        /// <summary>
        /// On OK, the new password is written to both the session data and the stored account at
        /// the same index, skipping accounts excluded by the two options. For example, with
        /// SkipAlreadyPassword set, an account that already has a password keeps it. EndShow runs
        /// whether or not the dialog was confirmed.
        /// </summary>
        private void m_passwordCtrl_NeedClose(object o, EnterPasswordCtrl.NeedCloseEventArgs e)
        {
            if (e.Ok)
            {
                for (int i = 0; i < DataCenter.Current.AccountDatas.Count; i++)
                {
                    AccountData ad = DataCenter.Current.AccountDatas[i];
                    if (e.SkipAlreadyPassword && !string.IsNullOrEmpty(ad.Password))
                        continue;
                    if (e.SkipAlreadyLogged && IsLogged(ad))
                        continue;
                    ad.Password = e.Password;
                    DataCenter.Current.TotalAccounts[i].Password = e.Password;
                }
            }
            m_passwordCtrl.EndShow();
        }

        #endregion

        #region 当前账号

        /// <summary>
        /// The account of the selected row, or null when no row is selected.
        /// </summary>
        private AccountData CurrentAccount
        {
            get
            {
                // Guards against a selected row with no matching AccountData, returning null
                // instead of throwing.
                if (MainDataView.CurrentRow == null || MainDataView.CurrentRow.Index >= DataCenter.Current.AccountDatas.Count)
                    return null;
                return DataCenter.Current.AccountDatas[MainDataView.CurrentRow.Index];
            }
        }

        private void btnPlayers_Click(object sender, EventArgs e)
        {
            AccountData ad = CurrentAccount;
            if (ad != null)
                new PlayersForm(ad).Show(this);
        }

        private void btnCharge_Click(object sender, EventArgs e)
        {
            AccountData ad = CurrentAccount;
            if (ad != null)
                ShowCharge(new ChargeForm(ad, new List<AccountData>(DataCenter.Current.AccountDatas)));
        }

        private void btnChargeBatch_Click(object sender, EventArgs e)
        {
            ShowCharge(new ChargeForm(new List<AccountData>(DataCenter.Current.AccountDatas)));
        }

        private void ShowCharge(ChargeForm form)
        {
            form.Charged += new ChargeForm.ChargedHandler(ChargeForm_Charged);
            form.Show(this);
        }

        private void ChargeForm_Charged(object o, ChargeForm.ChargedEventArgs e)
        {
            // Finds the charged account's position so the matching TotalAccounts entry and grid
            // row can be updated. An account not in the list is ignored.
            int nIndex = DataCenter.Current.AccountDatas.IndexOf(e.Account);
            if (nIndex >= 0)
            {
                DataCenter.Current.TotalAccounts[nIndex].ServiceDay = e.ServiceDay;
                UpdateRow(nIndex);
            }
        }

        private void btnFindCoach_Click(object sender, EventArgs e)
        {
            AccountData ad = CurrentAccount;
            if (ad != null)
                new FindTeatherForm(ad).Show(this);
        }

        private void btnFreeChallenge_Click(object sender, EventArgs e)
        {
            AccountData ad = CurrentAccount;
            if (ad != null)
                new FreeChallengeForm(ad, new List<AccountData>(DataCenter.Current.AccountDatas)).Show(this);
        }

        private void btnGameView_Click(object sender, EventArgs e)
        {
            GameShower shower = My.MyProject.Forms.GameShower;
            shower.WebBrowser1.Navigate(DataCenter.Current.GameMainUrl);
            shower.Show();
        }

        private void btnScout_Click(object sender, EventArgs e)
        {
            My.MyProject.Forms.searchF.Show(this);
        }

        private void btnChampionship_Click(object sender, EventArgs e)
        {
            new Forms.ChampionshipRegistrationForm().Show(this);
        }

        #endregion

        #region 主号

        private void btnAddAccount_Click(object sender, EventArgs e)
        {
            new AddAccountFrm().Show(this);
        }

        private void btnRemoveAccount_Click(object sender, EventArgs e)
        {
            AccountData ad = CurrentAccount;
            if (ad == null)
                return;
            Account main = DataCenter.Current.MainAccount;
            // Removal is authorised with the main account's credentials. On success only the
            // NeedMainReLogin flag is set; the grid and account lists are left as they are.
            if (GameHelper.RemoveAccount(main.AccountName, main.Password, ad.AccountName))
            {
                MessageBox.Show(this, "删除下挂账号成功, 请重新登录主号", "提示");
                DataCenter.Current.NeedMainReLogin = true;
            }
            else
            {
                MessageBox.Show(this, "删除下挂账号失败, 请稍候再试", "提示");
            }
        }

        #endregion

        #region 背包

        private void btnBag_Click(object sender, EventArgs e)
        {
            AccountData ad = CurrentAccount;
            if (ad == null)
                return;
            // This request runs on the UI thread, so the window does not respond until it returns.
            BagEntity bag = GameBO.Bag_ListItems(GameServerConfig.BaseUrl, ad);
            // Remembered so the bag buttons act on this account and this listing until the next
            // bag listing.
            m_bagAccount = ad;
            m_bagItems = bag.Items;
            groupBag.Text = string.Format("背包 - {0}", ad.LogAccountDisplay);
            lvBag.Items.Clear();
            foreach (BagItem item in bag.Items)
            {
                ListViewItem lvi = new ListViewItem(new string[] { item.DisplayName, item.ItemCode.ToString(), item.Amount.ToString() });
                // The tag carries the BagItem so SelectedItem can recover it without looking it up
                // again.
                lvi.Tag = item;
                lvBag.Items.Add(lvi);
            }
            UpdateBagButtons();
        }

        private BagItem SelectedItem
        {
            // Null when nothing is selected or the tag is not a BagItem.
            get { return lvBag.SelectedItems.Count > 0 ? lvBag.SelectedItems[0].Tag as BagItem : null; }
        }

        private void lvBag_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateBagButtons();
        }

        //只提供物品允许的操作
        private void UpdateBagButtons()
        {
            // Auction and single transfer both need CanSold, Use also accepts gifts, and Transfer
            // All only needs a non-empty listed bag. The per-item buttons are disabled whenever
            // nothing is selected, which their click handlers depend on.
            BagItem item = SelectedItem;
            btnAuction.Enabled = item != null && item.CanSold;
            btnTransferItem.Enabled = item != null && item.CanSold;
            btnUse.Enabled = item != null && (item.CanUse || item.IsGift);
            btnMerge.Enabled = item != null && item.CanMerge;
            btnTransferAll.Enabled = m_bagItems.Count > 0;
        }

        private void btnAuction_Click(object sender, EventArgs e)
        {
            new AuctionForm(m_bagAccount, SelectedItem).Show(this);
        }

        private void btnUse_Click(object sender, EventArgs e)
        {
            new UseObjectForm(m_bagAccount, SelectedItem).Show(this);
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            BagItem item = SelectedItem;
            // For item codes 15001 to 15028 inclusive, the merge form also gets every item of the
            // listed bag with IsLuck set.
            if (item.ItemCode >= 15001 && item.ItemCode <= 15028)
            {
                new MergeObjectForm(m_bagAccount, item, m_bagItems.FindAll(i => i.IsLuck)).Show(this);
            }
            else
            {
                new MergeObjectForm(m_bagAccount, item).Show(this);
            }
        }

        private void btnTransferItem_Click(object sender, EventArgs e)
        {
            ShowTransfer(new TransferForm(m_bagAccount, SelectedItem));
        }

        private void btnTransferAll_Click(object sender, EventArgs e)
        {
            // Passes the whole listed bag, so items gained or lost since the last listing are not
            // reflected.
            ShowTransfer(new TransferForm(m_bagAccount, m_bagItems));
        }

        private void ShowTransfer(TransferForm form)
        {
            // The target list is a snapshot of the accounts signed in when the form opens.
            GameUIUtil.FillAccountsCombox(form.comboAccounts, LoggedAccounts());
            form.Show(this);
        }

        #endregion
    }
}
