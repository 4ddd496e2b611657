using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using StandIns;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>
    /// The main window and each screen it opens, reached behind the helper's licence check: the
    /// tests set DataCenter as a successful helper sign-in would, then show the window.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private readonly StandInsRunning m_standIns = new StandInsRunning();
        private readonly Ui m_ui = new Ui();
        /// <summary>
        /// Taken from My.MyProject.Forms rather than constructed, so it is the program's shared
        /// MainForm instance.
        /// </summary>
        private MainForm m_main;

        public void Dispose()
        {
            m_ui.Dispose();
            m_standIns.Dispose();
        }

        private void Open(params int[] serviceDays)
        {
            m_standIns.SignInHelper(serviceDays);
            OpenWindow();
        }

        private void OpenWindow()
        {
            // Set before Show; the first test expects this exact text in lblNotice.
            DataCenter.Current.NoticeText = "今晚维护";
            m_main = My.MyProject.Forms.MainForm;
            m_main.Show();
            // btnLogin is enabled again once the window has finished signing in every account, so
            // the grid cells are filled after this wait.
            Ui.WaitFor(() => m_main.btnLogin.Enabled);
        }

        /// <summary>
        /// Value of a MainDataView cell, by row index and column name (account, gm, days, msg).
        /// </summary>
        private object Cell(int row, string column)
        {
            return m_main.MainDataView.Rows[row].Cells[column].Value;
        }

        private void Select(int row)
        {
            // Setting CurrentCell selects the row, which is the row the toolbar buttons act on.
            m_main.MainDataView.CurrentCell = m_main.MainDataView.Rows[row].Cells[0];
        }

        /// <summary>
        /// Fills lvBag with the bag of the account in the given row.
        /// </summary>
        private void ListBag(int row)
        {
            Select(row);
            m_main.btnBag.PerformClick();
        }

        /// <summary>
        /// Leaves exactly one bag entry selected, matched by item code; First throws if the bag
        /// holds no such code.
        /// </summary>
        private void SelectItem(long code)
        {
            m_main.lvBag.SelectedItems.Clear();
            m_main.lvBag.Items.Cast<ListViewItem>().First(i => ((BagItem)i.Tag).ItemCode == code).Selected = true;
        }

        /// <summary>
        /// Find returns the last open form of type T, so after a second click on a button it is the
        /// newer window.
        /// </summary>
        private T Open<T>(Button button) where T : Form
        {
            button.PerformClick();
            T form = Ui.Find<T>();
            Assert.True(form != null && form.Visible);
            return form;
        }

        private static T Get<T>(object form, string name)
        {
            return (T)Ui.Field(form, name);
        }

        /// <summary>
        /// Returns null once the account no longer holds that item code; the merge test relies on
        /// this.
        /// </summary>
        private ItemState StandInItem(string account, long code)
        {
            return m_standIns.Game.FindAccount(account).Items.FirstOrDefault(i => i.ItemCode == code);
        }

        [Fact]
        public void WindowSignsTheAccountsInAndSkipsOneOutOfService()
        {
            // The two accounts with 0 and -2 days are both treated as expired and are not signed
            // in, which leaves bravo's gm cell and GameName empty.
            Open(30, 0, -2);
            Assert.Equal("今晚维护", Get<Label>(m_main, "lblNotice").Text);
            Assert.Equal(new[] { "alpha", "bravo", "charlie" }, DataCenter.Current.AccountDatas.Select(a => a.AccountName));
            Assert.Equal("alpha", Cell(0, "account"));
            Assert.Equal("阿尔法", Cell(0, "gm"));
            // The gm cell's Tag holds a boxed long, and a boxed int would not be equal to it, so
            // the expected value is written 900101L.
            Assert.Equal(900101L, m_main.MainDataView.Rows[0].Cells["gm"].Tag);
            Assert.Equal(30, Cell(0, "days"));
            Assert.Equal("登录成功", Cell(0, "msg"));
            Assert.Equal("", Cell(1, "gm"));
            Assert.Equal("服务已到期, 请先充值", Cell(1, "msg"));
            // -2 service days are displayed as 0.
            Assert.Equal(0, Cell(2, "days"));
            Assert.Equal("服务已到期, 请先充值", Cell(2, "msg"));
            Assert.Equal("", DataCenter.Current.AccountDatas[1].GameName);
        }

        [Fact]
        public void PasswordOverlaySetsPasswordsByItsTwoOptions()
        {
            m_standIns.SignInHelper();
            // Passwords are changed after SignInHelper and before the window opens, so bravo has
            // none and charlie a wrong one in the first round.
            DataCenter.Current.TotalAccounts[1].Password = "";
            DataCenter.Current.TotalAccounts[2].Password = "wrong";
            OpenWindow();
            Assert.Equal("请先设置密码", Cell(1, "msg"));
            Assert.Equal("密码错误", Cell(2, "msg"));

            EnterPasswordCtrl overlay = Get<EnterPasswordCtrl>(m_main, "m_passwordCtrl");
            m_main.btnSetPassword.PerformClick();
            Assert.True(overlay.Visible);
            Get<TextBox>(overlay, "txtPassword").Text = "bravo123";
            // With the default options the overlay skips accounts that already have a password, so
            // only bravo, the one left empty, gets bravo123.
            Get<Button>(overlay, "btnOK").PerformClick();
            Assert.False(overlay.Visible);
            Assert.Equal(new[] { "alpha123", "bravo123", "wrong" }, DataCenter.Current.AccountDatas.Select(a => a.Password));

            m_main.btnSetPassword.PerformClick();
            // With chkSkipAlready unticked, existing passwords are overwritten as well: bravo and
            // charlie both become charlie123, while alpha keeps alpha123.
            Get<CheckBox>(overlay, "chkSkipAlready").Checked = false;
            Get<TextBox>(overlay, "txtPassword").Text = "charlie123";
            Get<Button>(overlay, "btnOK").PerformClick();
            Assert.Equal(new[] { "alpha123", "charlie123", "charlie123" }, DataCenter.Current.AccountDatas.Select(a => a.Password));

            m_main.btnSetPassword.PerformClick();
            // Leaving by linkExit hides the overlay without applying anything.
            Ui.Call(overlay, "linkExit_LinkClicked", null, null);
            Assert.False(overlay.Visible);

            // A new sign-in round now succeeds for charlie and fails for bravo, whose password is
            // now charlie123.
            m_main.btnLogin.PerformClick();
            Ui.WaitFor(() => m_main.btnLogin.Enabled);
            Assert.Equal("查理", Cell(2, "gm"));
            Assert.Equal("密码错误", Cell(1, "msg"));
        }

        [Fact]
        public void PlayersScreenListsTrainsAndTransfersPlayers()
        {
            // Opened for alpha's row; the list fills asynchronously to seven players, and the
            // title carries the game name and 3000 training points.
            Open();
            Select(0);
            PlayersForm form = Open<PlayersForm>(m_main.btnPlayers);
            ListViewEx list = Get<ListViewEx>(form, "MainList");
            Ui.WaitFor(() => list.Items.Count == 7);
            Assert.Equal("球员管理 - 阿尔法 训练点 3000", form.Text);
            Assert.Equal(new[] { "阿尔法", "布拉沃", "查理" }, Get<ComboBox>(form, "comboAccounts").Items.Cast<object>().Select(o => o.ToString()));

            // Ticking one player and the first ability limits the fill to that ability of that
            // player.
            list.Items.Cast<ListViewItem>().First(i => i.Text == "周游").Checked = true;
            Get<PlayersAbilityListBox>(form, "chkListAbility").SetItemChecked(0, true);
            Get<Button>(form, "btnFillAbility").PerformClick();
            // The fill report is the second recorded message box, and the panel is enabled again
            // when filling ends, so the test waits for both.
            Ui.WaitFor(() => Get<Panel>(form, "mainPanel").Enabled && m_ui.Messages.Count == 2);
            Assert.Equal("周游: 内线 55->59" + Environment.NewLine, m_ui.Messages[1]);
            Assert.Equal(59, m_standIns.Game.FindAccount("alpha").Players.Single(p => p.Name == "周游").Abilities[0][0]);
            Assert.Equal("球员管理 - 阿尔法 训练点 593", form.Text);

            list.Items.Cast<ListViewItem>().First(i => i.Text == "周游").Checked = true;
            // Index 2 is the third account, charlie, matching the order of the combo's three
            // names.
            Get<ComboBox>(form, "comboAccounts").SelectedIndex = 2;
            // The handler is called directly through reflection rather than through a button.
            Ui.Call(form, "Transfer_Click", null, null);
            Assert.StartsWith("转移完成!结果如下:\n周游: 球员转移成功", m_ui.Messages.Last());
            Assert.Contains(m_standIns.Game.FindAccount("charlie").Players, p => p.Name == "周游");
            Assert.Equal(10, m_standIns.Game.FindAccount("charlie").Gold);
        }

        [Fact]
        public void BagIsListedAndOffersOnlyWhatEachItemAllows()
        {
            Open();
            ListBag(0);
            Assert.Equal(new[] { "体力药水", "3级特训卡", "亚洲球探", "幸运卡", "新手礼包", "纪念徽章" }, m_main.lvBag.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.True(m_main.btnTransferAll.Enabled);
            // Renders the enabled state of auction, use, merge and transfer as four digits in that
            // order, so 1101 means everything except merge.
            Func<string> offered = () => string.Concat(new[] { m_main.btnAuction, m_main.btnUse, m_main.btnMerge, m_main.btnTransferItem }.Select(b => b.Enabled ? "1" : "0"));
            SelectItem(5001);
            // 5001 allows auction, use and transfer; 1023 allows auction, merge and transfer;
            // 11101 allows only use; 9001 allows none of the four.
            Assert.Equal("1101", offered());
            SelectItem(1023);
            Assert.Equal("1011", offered());
            SelectItem(11101);
            Assert.Equal("0100", offered());
            SelectItem(9001);
            Assert.Equal("0000", offered());
        }

        [Fact]
        public void AuctionListsTheItemAndBroadcasts()
        {
            Open();
            ListBag(0);
            SelectItem(5001);
            AuctionForm form = Open<AuctionForm>(m_main.btnAuction);
            Assert.Equal("拍卖 - 体力药水", form.Text);
            Get<NumericUpDown>(form, "numUnitPrice").Value = 10;
            Get<NumericUpDown>(form, "numAuctionTimes").Value = 2;
            Get<TextBox>(form, "txtBroadCast").Text = "便宜卖药水";
            Get<Button>(form, "btnStartAuction").PerformClick();
            Assert.Equal("2:0:0", Get<Label>(form, "lblTimer").Text);
            // Two rounds list two lots of one potion each under seller 101, taking the stack from
            // 5 to 3.
            Assert.Equal(new[] { 1, 1 }, m_standIns.Game.Data.Market.Where(l => l.SellerClubID == 101).Select(l => l.Amount));
            Assert.Equal(3, StandInItem("alpha", 5001).Amount);
            // The broadcast is sent prefixed with the game name and a colon.
            Assert.Equal(new[] { "阿尔法: 便宜卖药水" }, m_standIns.Game.Data.Broadcasts);
            // A second click stops the auction and turns its re-auction timer off.
            Get<Button>(form, "btnStartAuction").PerformClick();
            Assert.False(Get<Timer>(form, "timerReAuction").Enabled);
        }

        [Fact]
        public void AuctionStoppedWhileListingStaysStopped()
        {
            Open();
            ListBag(0);
            SelectItem(1023);
            AuctionForm form = Open<AuctionForm>(m_main.btnAuction);
            Get<NumericUpDown>(form, "numUnitPrice").Value = 1;
            Get<NumericUpDown>(form, "numAuctionTimes").Value = 4;
            Get<TextBox>(form, "txtBroadCast").Text = "卡";
            Button start = Get<Button>(form, "btnStartAuction");
            // The one-millisecond form timer can only tick while the start handler pumps messages,
            // so its second click lands in the middle of the listing run and stops it.
            Timer stop = new Timer() { Interval = 1 };
            stop.Tick += (sender, e) => { stop.Stop(); start.PerformClick(); };
            stop.Start();
            start.PerformClick();
            // After the stop the button shows its idle caption again, and neither timer is
            // running.
            Assert.Equal("开始拍卖", start.Text);
            Assert.False(Get<Timer>(form, "timerReAuction").Enabled || Get<Timer>(form, "timerAutoBroadcast").Enabled);
            // Some of the four lots may already be listed when the stop lands, so between zero and
            // three are allowed; no broadcast follows a stopped run.
            Assert.InRange(m_standIns.Game.Data.Market.Count(l => l.SellerClubID == 101), 0, 3);
            Assert.Empty(m_standIns.Game.Data.Broadcasts);
        }

        [Fact]
        public void UseSpendsItemsAndOpensGifts()
        {
            Open();
            ListBag(0);
            SelectItem(5001);
            UseObjectForm use = Open<UseObjectForm>(m_main.btnUse);
            // Using two of the five potions writes one success line for each and leaves three.
            Get<NumericUpDown>(use, "numAmount").Value = 2;
            Get<Button>(use, "btnStart").PerformClick();
            Assert.Equal("体力药水使用成功!\r\n体力药水使用成功!\r\n", Get<TextBox>(use, "txtResult").Text);
            Assert.Equal(3, StandInItem("alpha", 5001).Amount);
            // The amount box is enabled again after a run, so a second use of one potion leaves
            // two, and the button shows its idle caption.
            Assert.True(Get<NumericUpDown>(use, "numAmount").Enabled);
            Get<NumericUpDown>(use, "numAmount").Value = 1;
            Get<Button>(use, "btnStart").PerformClick();
            Assert.Equal(2, StandInItem("alpha", 5001).Amount);
            Assert.Equal("开始", Get<Button>(use, "btnStart").Text);

            // Opening one gift leaves one 11101 and writes its content to txtResult; 8041 then
            // stands at 4.
            SelectItem(11101);
            UseObjectForm gift = Open<UseObjectForm>(m_main.btnUse);
            Get<NumericUpDown>(gift, "numAmount").Value = 1;
            Get<Button>(gift, "btnStart").PerformClick();
            Assert.Equal("幸运卡\r\n", Get<TextBox>(gift, "txtResult").Text);
            Assert.Equal(1, StandInItem("alpha", 11101).Amount);
            Assert.Equal(4, StandInItem("alpha", 8041).Amount);
        }

        [Fact]
        public void MergeOfPlayerCardsAndOfScouts()
        {
            Open();
            ListBag(0);
            SelectItem(1023);
            MergeObjectForm cards = Open<MergeObjectForm>(m_main.btnMerge);
            Assert.False(Get<Panel>(cards, "pannelScouts").Visible);
            // With the default settings one merge succeeds, leaving 4 of 1023 and adding one 1024.
            Get<Button>(cards, "btnStartMerge").PerformClick();
            Assert.Contains("成功:1  失败:0", Get<TextBox>(cards, "txtResult").Text);
            Assert.Equal(4, StandInItem("alpha", 1023).Amount);
            Assert.Equal(1, StandInItem("alpha", 1024).Amount);

            SelectItem(15001);
            MergeObjectForm scouts = Open<MergeObjectForm>(m_main.btnMerge);
            // The scout window hides the player panel and gathers the bag's luck items; in alpha's
            // bag only 8041 qualifies.
            Assert.False(Get<Panel>(scouts, "pannelPlayer").Visible);
            Assert.Equal(new long[] { 8041 }, Get<System.Collections.Generic.List<BagItem>>(scouts, "m_listLucks").Select(i => i.ItemCode));
            // Three merges give two successes and one failure; every 15001 is spent, so
            // StandInItem returns null, and two 15002 appear.
            Get<NumericUpDown>(scouts, "numMergeCount").Value = 3;
            Get<Button>(scouts, "btnStartMerge").PerformClick();
            Assert.Contains("成功:2  失败:1", Get<TextBox>(scouts, "txtResult").Text);
            Assert.Null(StandInItem("alpha", 15001));
            Assert.Equal(2, StandInItem("alpha", 15002).Amount);
        }

        [Fact]
        public void TransferOfOneItemAndOfTheWholeBag()
        {
            Open();
            ListBag(0);
            SelectItem(5001);
            TransferForm one = Open<TransferForm>(m_main.btnTransferItem);
            // The target list shows the game names of all three accounts, the source account
            // included.
            Assert.Equal(new[] { "阿尔法", "布拉沃", "查理" }, one.comboAccounts.Items.Cast<object>().Select(o => o.ToString()));
            one.comboAccounts.SelectedIndex = 1;
            Get<NumericUpDown>(one, "numAmount").Value = 2;
            // m_ui's timer answers any second-password dialog with b2pass.
            m_ui.TowPassword = "b2pass";
            Get<Button>(one, "btnTransfer").PerformClick();
            Assert.Equal("物品转移成功， 请刷新背包查看", m_ui.Messages.Last());
            // Two potions move to bravo, bringing it to three, and bravo's gold ends at 790.
            Assert.Equal(3, StandInItem("bravo", 5001).Amount);
            Assert.Equal(790, m_standIns.Game.FindAccount("bravo").Gold);

            // The bag is listed again so the whole-bag transfer works on the contents left after
            // the single transfer.
            ListBag(0);
            TransferForm all = Open<TransferForm>(m_main.btnTransferAll);
            all.comboAccounts.SelectedIndex = 2;
            // Whole-bag transfer to charlie moves four items in bag order and leaves 11101 and
            // 9001 with alpha, the two items whose transfer button was off in the bag test.
            Get<NumericUpDown>(all, "numUnitPrice").Value = 1;
            Get<Button>(all, "btnTransfer").PerformClick();
            Assert.StartsWith("转移完成!结果如下:\n体力药水: 物品转移成功", m_ui.Messages.Last());
            Assert.Equal(new long[] { 11101, 9001 }, m_standIns.Game.FindAccount("alpha").Items.Select(i => i.ItemCode));
            Assert.Equal(new long[] { 5001, 1023, 15001, 8041 }, m_standIns.Game.FindAccount("charlie").Items.Select(i => i.ItemCode));
            Assert.Equal(4, m_standIns.Game.FindAccount("charlie").Gold);
        }

        [Fact]
        public void ChargingIsAnsweredUnpaid()
        {
            Open();
            Select(0);
            ChargeForm single = Open<ChargeForm>(m_main.btnCharge);
            Get<TextBox>(single, "txtCardID").Text = "CARD1";
            Get<TextBox>(single, "txtPassword").Text = "PW1";
            Get<Button>(single, "btnChargeSingle").PerformClick();
            Label result = Get<Label>(single, "lblSingleResult");
            Ui.WaitFor(() => result.Text != "充值中，请稍候...");
            Assert.Equal("未付款: " + HelperServiceStandIn.Refusal, result.Text);
            // OnCharged is public and is called directly; it sets the row's days cell to 45.
            single.OnCharged(DataCenter.Current.AccountDatas[0], 45);
            Assert.Equal(45, Cell(0, "days"));

            ChargeForm batch = Open<ChargeForm>(m_main.btnChargeBatch);
            // Row 2 is ticked and given a card: subitems 3 and 4 hold the card id and password,
            // and subitem 2 receives the result.
            ListViewItem row = Get<ListView>(batch, "mainListView").Items[2];
            row.Checked = true;
            row.SubItems[3].Text = "CARD2";
            row.SubItems[4].Text = "PW2";
            Get<Button>(batch, "btnChargeBatch").PerformClick();
            Ui.WaitFor(() => row.SubItems[2].Text != "");
            Assert.Equal("未付款: " + HelperServiceStandIn.Refusal, row.SubItems[2].Text);
            // When the batch run ends, both batch buttons are enabled again.
            Ui.WaitFor(() => Get<Button>(batch, "btnChargeBatch").Enabled);
            Assert.True(Get<Button>(batch, "btnImportCard").Enabled);
        }

        [Fact]
        public void ChargeWindowClosedWhileChargingLeavesTheProgramRunning()
        {
            Open();
            Select(0);
            AccountData ad = DataCenter.Current.AccountDatas[0];
            ChargeForm single = Open<ChargeForm>(m_main.btnCharge);
            ChargeForm batch = Open<ChargeForm>(m_main.btnChargeBatch);
            single.Close();
            batch.Close();
            // The charge threads as the two charge buttons start them, ending after their window closed.
            Exception error = null;
            // An exception on this worker thread would not reach xunit, so it is caught into error
            // and asserted after Join.
            System.Threading.Thread worker = new System.Threading.Thread(() =>
            {
                try
                {
                    Ui.Call(single, "ChargeForSingle", ad, "CARD1", "PW1");
                    Ui.Call(batch, "ChargeForBatch", new List<ChargeForm.ChargeItemWrap>() { new ChargeForm.ChargeItemWrap(ad, new ChargeCardItem() { CardID = "CARD2", CardPassword = "PW2" }) });
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            worker.Start();
            worker.Join();
            Assert.Null(error);
        }

        [Fact]
        public void SubAccountsAreAddedAndRemovedOnlyAsTheServiceAnswers()
        {
            Open();
            AddAccountFrm add = Open<AddAccountFrm>(m_main.btnAddAccount);
            add.txtAccountName.Text = "delta";
            add.txtAccountNameRe.Text = "delta";
            add.btnAddSingle.PerformClick();
            Assert.Equal("添加下挂账号失败， 请稍候再试.", m_ui.Messages.Last());

            Select(1);
            // A failed removal must leave NeedMainReLogin false.
            m_main.btnRemoveAccount.PerformClick();
            Assert.Equal("删除下挂账号失败, 请稍候再试", m_ui.Messages.Last());
            Assert.False(DataCenter.Current.NeedMainReLogin);
        }

        [Fact]
        public void CoachSearchOpens()
        {
            Open();
            Select(0);
            Open<FindTeatherForm>(m_main.btnFindCoach);
        }

        [Fact]
        public void FreeChallengeShowsTheCurrentTeam()
        {
            Open();
            Select(2);
            // Row 2 is charlie, so the current-team box shows its game name, and the combo lists
            // all three accounts.
            FreeChallengeForm form = Open<FreeChallengeForm>(m_main.btnFreeChallenge);
            Assert.Equal("查理", Get<TextBox>(form, "txtCurrent").Text);
            Assert.Equal(3, Get<ComboBox>(form, "comboAccounts").Items.Count);
        }

        [Fact]
        public void GameViewGoesToTheGamesMainPage()
        {
            Open();
            GameShower form = Open<GameShower>(m_main.btnGameView);
            // The window is the shared GameShower instance, and the main url is the game server's
            // base plus default.aspx.
            Assert.Same(My.MyProject.Forms.GameShower, form);
            Assert.Equal(m_standIns.Game.BaseUrl + "default.aspx", DataCenter.Current.GameMainUrl);
        }

        [Fact]
        public void ScoutSettingsAreKept()
        {
            // searchSET is emptied and saved first, so the entry found afterwards can only come
            // from this run.
            Properties.Settings.Default.searchSET = new System.Collections.Specialized.StringCollection();
            Properties.Settings.Default.Save();
            Open();
            searchF form = Open<searchF>(m_main.btnScout);
            // Index 2 and 80 end up as one comma-separated entry; Button2 then Button1 store it
            // and close the form, and Reload reads the saved settings back.
            form.ComboBox1.SelectedIndex = 2;
            form.TextBox1.Text = "80";
            form.Button2.PerformClick();
            form.Button1.PerformClick();
            Properties.Settings.Default.Reload();
            Assert.Contains("LV3,任意,80,不替换", Properties.Settings.Default.searchSET.Cast<string>());
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ChampionshipWindowOpens()
        {
            Open();
            Open<Forms.ChampionshipRegistrationForm>(m_main.btnChampionship);
        }
    }
}
