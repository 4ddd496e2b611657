/*
 * Supplies the helper's shared plumbing: a parser that turns command-line switches into flag,
 * parameter and command entries, a process-wide DataCenter singleton that holds the main account,
 * the sub-accounts and session timers, a dialog that sends new sub-account names to the game
 * server under the main account's credentials, and a centred loading overlay. Other code reaches
 * DataCenter through Current. The dialog reads the existing account list from it to filter
 * duplicates and sets NeedMainReLogin there after a successful add. Training code calls
 * TrainingNeedToWait before a run and TrainingWaitEnd once its wait is over, and one event serves
 * as the lock for both.
 */
using System;
using System.Collections.Generic;
using System.Web;
using LotteryHelper;
using System.Text;
using System.Windows.Forms;
using BasketballHelper;
using System.Threading;

namespace BasketballHelper
{
    /// <summary>
    /// Parsed command-line entries in input order; lookups scan the list linearly and return the
    /// first match.
    /// </summary>
    public class ArgumentCollection : List<ArgEntity>
    {
        public ArgumentCollection()
        {
        }

        /// <summary>
        /// Parses the given arguments straight into this collection; nStart and nCount follow the
        /// rules in ParseArgument.
        /// </summary>
        public ArgumentCollection(string[] strArgs, int nStart = 0, int nCount = -1)
        {
            ParseArgument(strArgs, nStart, nCount);
        }

        private void ParseArgument(string[] args, int nStart = 0, int nCount = -1)
        {
            // nCount acts as the exclusive end index, not a length: with args of length 5, nStart
            // 1 and nCount 3, only args[1] and args[2] are read; a negative nCount means read to
            // the end.
            int nEnd = nCount >= 0 ? nCount: args.Length;

            if(nEnd > args.Length)
                nEnd = args.Length;

            for (int i = nStart; i < nEnd; ++i)
            {
                string item = args[i].Trim();

                // Both "-" and "/" mark a switch; anything else becomes a Command entry holding
                // the whole trimmed text.
                if (item.StartsWith("-") || item.StartsWith("/"))
                {
                    int colons = item.IndexOf(":");
                    // An item whose colon sits right after the prefix, such as "-:x", has an empty
                    // name and is dropped without being added.
                    if (colons != 1)
                    {
                        // No colon gives a flag named by everything after the prefix, e.g.
                        // "/debug" becomes flag "debug".
                        if (colons <= 0)
                        {
                            ArgEntity arg = new ArgEntity(ArgType.Flag, item.Substring(1, item.Length - 1), "");
                            this.Add(arg);
                        }
                        else
                        {
                            string strArg = item.Substring(1, colons - 1);
                            string strValue = item.Substring(colons + 1, item.Length - colons - 1);
                            ArgEntity arg = new ArgEntity(ArgType.Parameter, strArg, strValue);
                            this.Add(arg);
                        }
                    }
                }
                else
                {
                    ArgEntity arg = new ArgEntity(ArgType.Command, item, "");
                    this.Add(arg);
                }
            }
        }

        /// <summary>
        /// Only Flag entries count, so a parameter with the same name does not make this true; the
        /// comparison is ordinal, case-insensitive by default.
        /// </summary>
        public bool HasFlag(string strName, bool bIgnoreCase = true)
        {
            bool bFound = false;

            foreach(var item in this)
            {
                if(item.Name.Equals(strName, bIgnoreCase? StringComparison.OrdinalIgnoreCase: StringComparison.Ordinal) && item.IsFlag)
                {
                    bFound = true;
                    break;
                }
            }
            return bFound;
        }

        /// <summary>
        /// Returns a default-constructed ArgEntity instead of null when no parameter matches, so
        /// callers must check the result rather than test for null.
        /// </summary>
        public ArgEntity GetParameter(string strName, bool bIgnoreCase = true)
        {
            ArgEntity arg = new ArgEntity();

            foreach(var item in this)
            {
                if(item.Name.Equals(strName, bIgnoreCase? StringComparison.OrdinalIgnoreCase: StringComparison.Ordinal) && item.IsParameter)
                {
                    arg = item;
                    break;
                }
            }

            return arg;
        }

        /// <summary>
        /// Builds a new collection holding the same entries in the same order; later adds or
        /// removals on either list do not affect the other.
        /// </summary>
        public ArgumentCollection Clone()
        {
            ArgumentCollection arg = new ArgumentCollection();
            arg.AddRange(this);

            return arg;
        }

        public void RemoveFirst()
        {
            if (Count > 0)
                RemoveAt(0);
        }
    } // End of classs ArgumentCollection


    /// <summary>
    /// Process-wide session state: accounts, training room data, login and server-check timers, and
    /// status flags shared across the app.
    /// </summary>
    public class DataCenter
    {
        private static DataCenter s_current;
        /// <summary>
        /// The stopwatch starts here, so TimeAfterMainLogin counts from the singleton's creation
        /// until ReLogin restarts it. LastCheckServerTime also starts at creation, so the first
        /// server check falls due an hour later.
        /// </summary>
        private DataCenter()
        {
            AccountDatas = new List<AccountData>();
            TotalAccounts = new List<Account>();
            MainAccount = new Account();
            LastCheckServerTime = DateTime.Now;
            IsGroupMatchApplying = false;
            IsOnMatching = false;
            NeedRestartApp = false;
            NeedMainReLogin = false;
            LastActiveAccount = string.Empty;
            TrainMatchRooms = new TrainMatchRoomCollection();
            m_timer = new System.Diagnostics.Stopwatch();
            m_timer.Start();
        }

        ~DataCenter()
        {
            m_timer.Stop();
        }

        /// <summary>
        /// Created on first access and reused after that; every caller shares the same instance.
        /// </summary>
        public static DataCenter Current
        {
            get
            {
                if (s_current == null)
                {
                    s_current = new DataCenter();
                }
                return s_current;
            }
        }

        public Account MainAccount
        {
            get;
            set;
        }

        /// <summary>
        /// Treats any non-empty main account name as logged in, so the blank Account from the
        /// constructor reads as not logged in.
        /// </summary>
        public bool IsMainLogin
        {
            get
            {
                if (MainAccount != null)
                {
                    return !string.IsNullOrEmpty(MainAccount.AccountName);
                }
                return false;
            }
        }

        public IList<AccountData> AccountDatas
        {
            get;
            set;
        }

        public IList<Account> TotalAccounts
        {
            get;
            set;
        }


        public TrainMatchRoomCollection TrainMatchRooms
        {
            get;
            set;
        }

        /// <summary>
        /// Starts signalled and guards both training dictionaries: each method waits on it before
        /// touching them and sets it again when done, so only one caller changes the lists at a
        /// time.
        /// </summary>
        private volatile AutoResetEvent m_lockAccountsWait = new AutoResetEvent(true);

        /// <summary>
        /// Per training level, the accounts currently told to wait.
        /// </summary>
        private volatile Dictionary<int, List<string>> m_TrainingAccountsWait = new Dictionary<int, List<string>>();

        /// <summary>
        /// Per training level, the accounts allowed to run or that have finished waiting.
        /// </summary>
        private volatile Dictionary<int, List<string>> m_TrainingAccountsPass = new Dictionary<int, List<string>>();
        
        /// <summary>
        /// Returns true when the caller should wait. A run is allowed when nobody at this level has
        /// passed yet, or when waiters outnumber three times the passed count. With 2 passed and 7
        /// waiting, 6 &lt; 7 allows it; with 2 passed and 6 waiting the account is queued to wait.
        /// </summary>
        public bool TrainingNeedToWait(int nLevel, string strAccount)
        {
            m_lockAccountsWait.WaitOne();
            m_lockAccountsWait.Reset();

            List<string> waitAccounts = null;
            if(!m_TrainingAccountsWait.TryGetValue(nLevel, out waitAccounts))
            {
                waitAccounts = new List<string>();
                m_TrainingAccountsWait.Add(nLevel, waitAccounts);
            }

            List<string> passAccounts = null;
            if(!m_TrainingAccountsPass.TryGetValue(nLevel, out passAccounts))
            {
                passAccounts = new List<string>();
                m_TrainingAccountsPass.Add(nLevel, passAccounts);
            }

            // Removes the caller from both lists first, so a repeated call is counted against the
            // others and never against its own earlier entry.
            waitAccounts.Remove(strAccount);
            passAccounts.Remove(strAccount);

            int nPass = passAccounts.Count;
            int nWait = waitAccounts.Count;

            bool bPass = false;

            if(nPass == 0 || (nPass * 3) < nWait)
            {
                bPass = true;
            }

            if(!bPass) 
                waitAccounts.Add(strAccount);
            else
                passAccounts.Add(strAccount);


            m_lockAccountsWait.Set();

            return !bPass;
        }

        /// <summary>
        /// Moves the account into this level's pass list once its wait is over, which raises the
        /// pass count that later callers are weighed against.
        /// </summary>
        public void TrainingWaitEnd(int nLevel, string strAccount)
        {
            m_lockAccountsWait.WaitOne();
            m_lockAccountsWait.Reset();
            List<string> waitAccounts = null;
            if (!m_TrainingAccountsWait.TryGetValue(nLevel, out waitAccounts))
            {
                waitAccounts = new List<string>();
                m_TrainingAccountsWait.Add(nLevel, waitAccounts);
            }

            List<string> passAccounts = null;
            if (!m_TrainingAccountsPass.TryGetValue(nLevel, out passAccounts))
            {
                passAccounts = new List<string>();
                m_TrainingAccountsPass.Add(nLevel, passAccounts);
            }

            waitAccounts.Remove(strAccount);
            passAccounts.Remove(strAccount);
            passAccounts.Add(strAccount);
            m_lockAccountsWait.Set();
        }

        /// <summary>
        /// Empties both lists for every level, so the next caller at each level passes straight
        /// away because its pass count is zero.
        /// </summary>
        public void ClearTrainingWait()
        {
            m_lockAccountsWait.WaitOne();
            m_lockAccountsWait.Reset();
            m_TrainingAccountsWait.Clear();
            m_TrainingAccountsPass.Clear();

            m_lockAccountsWait.Set();
        }

        public int AccountsCount
        {
            get
            {
                if (TotalAccounts != null)
                    return TotalAccounts.Count;
                return 0;
            }
        }

        public bool IsGroupMatchApplying
        {
            get;
            set;
        }

        public bool IsOnMatching
        {
            get;
            set;
        }

        public bool NeedRestartApp
        {
            get;
            set;
        }

        public bool NeedMainReLogin
        {
            get;
            set;
        }

        /// <summary>
        /// Indexes into TotalAccounts; an index past the end counts as out of service, as does any
        /// account whose ServiceDay is zero or negative.
        /// </summary>
        public bool IsAccountOutOfService(int nIndex)
        {
            TimeSpan span = TimeAfterMainLogin;
            if(TotalAccounts != null && TotalAccounts.Count > nIndex)
            {
                return TotalAccounts[nIndex].ServiceDay <= 0;
            }
            return true;
        }

        DateTime LastCheckServerTime
        { get; set; }

        /// <summary>
        /// Becomes true 60 minutes after the last OnServerChecked call, or after construction if no
        /// check has been recorded yet.
        /// </summary>
        public bool NeedToCheckServerTime
        {
            get
            {
                TimeSpan span = DateTime.Now - LastCheckServerTime;
                if (span.TotalMinutes >= 60)
                    return true;
                else return false;
            }
        }

        public void OnServerChecked()
        {
            LastCheckServerTime = DateTime.Now;
        }

        /// <summary>
        /// Restarts the main-login stopwatch from zero.
        /// </summary>
        public void ReLogin()
        {
            m_timer.Reset();
            m_timer.Start();
        }

        System.Diagnostics.Stopwatch m_timer;

        public TimeSpan TimeAfterMainLogin
        {
            get
            {
                return m_timer.Elapsed;
            }
        }

        /// <summary>
        /// 应为球员查询器只做单帐号登录查询 所以这里记录最后一次活动的帐号
        /// 避免了有些帐号多个的情况
        /// </summary>
        public string LastActiveAccount
        {get;set;}

        /// <summary>
        /// Exact, case-sensitive name match. Returns a new empty AccountData instead of null when
        /// nothing matches, and that object is not added to AccountDatas.
        /// </summary>
        public AccountData GetAccountDataByName(string strName)
        {
            foreach (var item in AccountDatas)
            {
                if (item.AccountName == strName)
                    return item;
            }
            return new AccountData();
        }

        /// <summary>
        /// Same lookup over TotalAccounts; an unknown name yields a fresh empty Account.
        /// </summary>
        public Account GetAccountByName(string strName)
        {
            foreach (var item in TotalAccounts)
            {
                if (item.AccountName == strName)
                    return item;
            }
            return new Account();
        }

        public string GameMainUrl
        {
            get { return GameUtil.AppendURL(GameServerConfig.BaseUrl, "default.aspx"); }
        }

        public string NoticeText
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Dialog with two tabs: one adds a single sub-account after the name is typed twice, the other
    /// adds many from "name,password" lines. Both send names to the server and ask for a
    /// main-account re-login on success.
    /// </summary>
    public class AddAccountFrm : Form
    {
        private System.ComponentModel.IContainer components;
        internal Button btnAddBatch;
        internal Button btnAddSingle;
        internal GroupBox GroupBox1;
        internal Label Label1;
        internal Label Label3;
        internal Label Label6;
        internal TabControl TabControl1;
        internal TabPage TabPage1;
        internal TabPage TabPage2;
        internal TextBox txtAccountName;
        internal TextBox txtAccountNameRe;
        internal TextBox txtAccountsMuti;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the two tabs and wires both add buttons and the Load event; the batch box is
        /// pre-filled with sample lines that the batch handler skips.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddAccountFrm));
            this.TabControl1 = new TabControl();
            this.TabPage1 = new TabPage();
            this.btnAddSingle = new Button();
            this.Label3 = new Label();
            this.txtAccountNameRe = new TextBox();
            this.Label1 = new Label();
            this.txtAccountName = new TextBox();
            this.TabPage2 = new TabPage();
            this.GroupBox1 = new GroupBox();
            this.txtAccountsMuti = new TextBox();
            this.Label6 = new Label();
            this.btnAddBatch = new Button();
            this.TabControl1.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Dock = DockStyle.Fill;
            this.TabControl1.Location = new System.Drawing.Point(0, 0);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(281, 244);
            this.TabControl1.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.btnAddSingle);
            this.TabPage1.Controls.Add(this.Label3);
            this.TabPage1.Controls.Add(this.txtAccountNameRe);
            this.TabPage1.Controls.Add(this.Label1);
            this.TabPage1.Controls.Add(this.txtAccountName);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new Padding(3);
            this.TabPage1.Size = new System.Drawing.Size(273, 218);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "单个帐号添加";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // btnAddSingle
            // 
            this.btnAddSingle.Location = new System.Drawing.Point(153, 115);
            this.btnAddSingle.Name = "btnAddSingle";
            this.btnAddSingle.Size = new System.Drawing.Size(64, 28);
            this.btnAddSingle.TabIndex = 3;
            this.btnAddSingle.Text = "确定添加";
            this.btnAddSingle.UseVisualStyleBackColor = true;
            this.btnAddSingle.Click += new EventHandler(this.btnAddSingle_Click);
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(22, 54);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(58, 13);
            this.Label3.TabIndex = 6;
            this.Label3.Text = "确认账号:";
            // 
            // txtAccountNameRe
            // 
            this.txtAccountNameRe.Location = new System.Drawing.Point(84, 50);
            this.txtAccountNameRe.Name = "txtAccountNameRe";
            this.txtAccountNameRe.Size = new System.Drawing.Size(162, 20);
            this.txtAccountNameRe.TabIndex = 1;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(22, 18);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(34, 13);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "账号:";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(84, 14);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(162, 20);
            this.txtAccountName.TabIndex = 0;
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.GroupBox1);
            this.TabPage2.Controls.Add(this.Label6);
            this.TabPage2.Controls.Add(this.btnAddBatch);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new Padding(3);
            this.TabPage2.Size = new System.Drawing.Size(273, 218);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "批量添加";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.txtAccountsMuti);
            this.GroupBox1.Dock = DockStyle.Top;
            this.GroupBox1.Location = new System.Drawing.Point(3, 3);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(267, 128);
            this.GroupBox1.TabIndex = 3;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "账号添加表";
            // 
            // txtAccountsMuti
            // 
            this.txtAccountsMuti.Dock = DockStyle.Fill;
            this.txtAccountsMuti.Location = new System.Drawing.Point(3, 16);
            this.txtAccountsMuti.Multiline = true;
            this.txtAccountsMuti.Name = "txtAccountsMuti";
            this.txtAccountsMuti.Size = new System.Drawing.Size(261, 109);
            this.txtAccountsMuti.TabIndex = 0;
            this.txtAccountsMuti.Text = "账号1,密码1\r\n账号2,密码2";
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(6, 155);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(255, 31);
            this.Label6.TabIndex = 2;
            this.Label6.Text = "注意:批量账号添加时请以: 账号,密码 每行一个的格式添加,如以上例子";
            // 
            // btnAddBatch
            // 
            this.btnAddBatch.Location = new System.Drawing.Point(176, 189);
            this.btnAddBatch.Name = "btnAddBatch";
            this.btnAddBatch.Size = new System.Drawing.Size(89, 23);
            this.btnAddBatch.TabIndex = 1;
            this.btnAddBatch.Text = "确认添加";
            this.btnAddBatch.UseVisualStyleBackColor = true;
            this.btnAddBatch.Click += new EventHandler(this.btnAddBatch_Click);
            // 
            // AddAccountFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 244);
            this.Controls.Add(this.TabControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddAccountFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加下挂账号";
            this.Load += new EventHandler(this.AddAccountFrm_Load);
            this.TabControl1.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        public AddAccountFrm()
        {
            InitializeComponent();
        }

        private void AddAccountFrm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses string.CompareTo, a culture-sensitive comparison, against every loaded sub-account
        /// name.
        /// </summary>
        bool IsAccountExists(string strName)
        {
            if (DataCenter.Current.AccountsCount > 0)
            {
                foreach (var item in DataCenter.Current.TotalAccounts)
                {
                    if (item.AccountName.CompareTo(strName) == 0)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses the batch box, drops duplicates and names already attached, sends the rest in one
        /// request, then rewrites the box with a status for each line.
        /// </summary>
        private void btnAddBatch_Click(object sender, EventArgs e)
        {
            // Disabled while the request runs; it is re-enabled only when nothing valid was
            // entered or the request fails.
            btnAddBatch.Enabled = false;

             var strAccounts = txtAccountsMuti.Lines;

             List<AccountItem> listAccountItems = new List<AccountItem>();
             Dictionary<string, AccountItem> dicAccounts = new Dictionary<string, AccountItem>();

             foreach (var item in strAccounts)
             {
                 // Any line containing the character 号 is skipped, which removes the sample lines
                 // pre-filled in the box.
                 if(item.IndexOf("号") >= 0)
                     continue;

         
                 // Empty pieces are removed, so "name," gives a single piece and is kept with no
                 // password; lines with three or more pieces are ignored.
                 string[] kp = item.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
                 if (kp.Length == 2 || kp.Length == 1)
                 {
                     AccountItem account = new AccountItem() { 
                     Name = kp[0]
                     };

                     if (kp.Length == 2)
                         account.Password = kp[1];

                     if (IsAccountExists(account.Name))
                         account.State = AccountState.AlreadyHas;

                     // Dictionary.Add throws on a repeated name; the exception is swallowed, so
                     // only the first line for each name is kept.
                     try
                     {
                         //** 排除已存在的 并且去掉相同账号添加
                         dicAccounts.Add(account.Name, account);
                     }
                     catch (Exception ex)
                     {

                     }
                 }
             }
             
             // Only new names are sent; names already attached stay in dicAccounts so they still
             // show up in the result text.
             foreach(var item in dicAccounts)
             {
                 if (item.Value.State != AccountState.AlreadyHas)
                     listAccountItems.Add(item.Value);
             }

            if (listAccountItems.Count == 0)
                {
                    MessageBox.Show("下挂账号均已存在或无效，请重新输入!");
                    btnAddBatch.Enabled = true;
                    return;
                }

            IList<Account> addAccounts = new List<Account>();

            int log = AddAccounts(listAccountItems, ref addAccounts);
            if (log > 0)
            {
                StringBuilder sbRet = new StringBuilder();

                // Marks each name the server reports as added; any remaining entry keeps its
                // default Failed state, or AlreadyHas.
                foreach (var item in addAccounts)
                {
                    dicAccounts[item.AccountName].State = AccountState.Success;
                }

                foreach(var item in dicAccounts)
                {
                    sbRet.AppendLine(item.Value.ToString());
                }
                
                // Each line is written back as "name,password(status)", so the box shows the
                // result for each account.
                txtAccountsMuti.Text = sbRet.ToString();
                MessageBox.Show("批量添加完成,请查看添加信息,使用前请重新登录主号");
                DataCenter.Current.NeedMainReLogin = true;
            }
            else
            {
                MessageBox.Show("下挂账号批量添加失败， 请稍候重试");
                btnAddBatch.Enabled = true;
            }
        }

        /// <summary>
        /// Sends only the names, never the passwords, under the main account's credentials. Returns
        /// -1 on any exception, otherwise the server call's own result; both callers treat a value
        /// above zero as success.
        /// </summary>
        int AddAccounts(List<AccountItem> accounts, ref IList<Account> addAccounts)
        {
            int ret = -1;

            try
            {
                IList<string> name = new List<string>();
                foreach (var item in accounts)
                {
                    name.Add(item.Name);
                }

                ret = GameHelper.AddAccounts(DataCenter.Current.MainAccount.AccountName, DataCenter.Current.MainAccount.Password, name, ref addAccounts);
            }
            catch(Exception ex)
            {
                ret = -1;
            }

            return ret;
        }

        enum AccountState
        {
            AlreadyHas,
            Success,
            Failed,
        }

        /// <summary>
        /// One line of batch input together with the status shown in the results.
        /// </summary>
        class AccountItem
        {
            public string Name;
            public string Password;
            public AccountState State;

            public AccountItem()
            {
                // Defaults to Failed, so any entry not later marked AlreadyHas or Success is
                // reported as a failed add.
                State = AccountState.Failed;
            }

            public override string ToString()
            {
                string state = string.Empty;
                switch(State)
                {
                    case AccountState.AlreadyHas:
                        state = "已存在";
                        break;
                    case AccountState.Success:
                        state = "添加成功";
                        break;
                    case AccountState.Failed:
                        state = "添加失败";
                        break;
                }

                return string.Format("{0},{1}({2})", Name, Password, state);
            }

        }

        /// <summary>
        /// Checks that the name is non-empty, matches its retype and is not already attached, then
        /// sends it alone with an empty password; the button is re-enabled on every path.
        /// </summary>
        private void btnAddSingle_Click(object sender, EventArgs e)
        {
            btnAddSingle.Enabled = false;

            string strAccount = txtAccountName.Text;
            string strAccountAgain = txtAccountNameRe.Text;

            if (string.IsNullOrEmpty(strAccount))
            {
                MessageBox.Show("账号不能为空，请重新输入!");
                btnAddSingle.Enabled = true;

                return;
            }
            else if (strAccount != strAccountAgain)
            {
                MessageBox.Show("两次输入账号不一致， 请检查!");
                btnAddSingle.Enabled = true;
                return;
            }

            if(IsAccountExists(strAccount))
            {
                MessageBox.Show("该下挂账号已存在， 无需重复添加!");
                btnAddSingle.Enabled = true;
                return;
            }

            List<AccountItem> account = new List<AccountItem>()
            {
                new AccountItem(){
                Name = strAccount, 
                Password=""
                }
            };

            IList<Account> addAccounts = new List<Account>();

            int log;
            log = AddAccounts(account, ref addAccounts);

            if (log > 0)
            {
                MessageBox.Show("添加下挂账号成功， 请重新登录主号");
                DataCenter.Current.NeedMainReLogin = true;
            }
            else
            {
                MessageBox.Show("添加下挂账号失败， 请稍候再试.");
            }
            
            btnAddSingle.Enabled = true;
        }
    }

    /// <summary>
    /// White overlay with a centred text label that is added to a parent control, hidden until
    /// BeginLoad and hidden again by EndLoad.
    /// </summary>
    public class SimpleLoadingMask : LoadingMask
    {
        private System.ComponentModel.IContainer components;
        private Label lblLoading;
        Control m_Parent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblLoading = new Label();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.Location = new System.Drawing.Point(50, 60);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(52, 13);
            this.lblLoading.TabIndex = 0;
            this.lblLoading.Text = "加载中...";
            // 
            // SimpleLoadingMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblLoading);
            this.Name = "SimpleLoadingMask";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The label spans the mask with a 2-pixel margin each side and is centred vertically. The
        /// mask joins the parent's controls at once but stays hidden.
        /// </summary>
        public SimpleLoadingMask(Control cParent, System.Drawing.Size size)
        {
            InitializeComponent();

            Visible = false;

            m_Parent = cParent;

            this.Size = size;

            lblLoading.AutoSize = false;
            lblLoading.Left = 2;
            lblLoading.Width = (size.Width - 4);
            lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblLoading.Top = (size.Height - lblLoading.Height) / 2;

            if (m_Parent != null)
            {
                m_Parent.Controls.Add(this);
            }
        }



        /// <summary>
        /// Centres the mask in the parent, e.g. a 400x300 parent and a 200x100 mask give (100,100),
        /// raises it above siblings, shows it, and keeps it centred on parent resizes until EndLoad.
        /// Nothing happens without a parent.
        /// </summary>
        public void BeginLoad()
        {
            if (m_Parent != null)
            {
                m_Parent.SizeChanged += m_Parent_SizeChanged;
                Location = new System.Drawing.Point((m_Parent.Width - Width) / 2, (m_Parent.Height - Height) / 2);
                BringToFront();
                Visible = true;
            }
        }

        void m_Parent_SizeChanged(object sender, EventArgs e)
        {
            Location = new System.Drawing.Point((m_Parent.Width - Width) / 2, (m_Parent.Height - Height) / 2);
        }

        public void EndLoad()
        {
            Visible = false;
            // BeginLoad adds the handler each time, so it is taken off here.
            if (m_Parent != null)
            {
                m_Parent.SizeChanged -= m_Parent_SizeChanged;
            }
        }

        public void ChangeLoadingText(string strText)
        {
            lblLoading.Text = strText;
        }

        /// <summary>
        /// Draws a 1-pixel blue border; width and height are reduced by one so the right and bottom
        /// edges fall inside the client area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            System.Drawing.Rectangle r = new System.Drawing.Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
            e.Graphics.DrawRectangle(System.Drawing.Pens.Blue, r);
        }
    }
}
