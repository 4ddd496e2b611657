/*
 * Shows one account's players in a checkable list, trains chosen abilities of the checked players
 * to the maximum, and moves sellable checked players to another account. Loading runs on a worker
 * thread: Refresh_Click disables the panel and shows the mask, LoadLineup fetches into m_lineup,
 * and LineupOnLoaded switches back to the UI thread to rebuild the rows. Each row's Tag holds its
 * PlayerEntity, and training and transfer read the players back from the checked rows. A transfer
 * checks the destination's gold and any second passwords, then lists each player from the source
 * and buys it with the destination through TransferSinglePlayer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using BasketballHelper;
using log4net;

namespace BasketballHelper
{
    public partial class PlayersForm : Form
    {
        /// <summary>
        /// Lets LineupOnLoaded call itself again on the UI thread when it is reached from the
        /// loading thread.
        /// </summary>
        private delegate void LineupOnLoadedCallback(bool bResult, string strMessage);

        /// <summary>
        /// Source account for listing, training and selling; its GameName and TrainPoint make up
        /// the window title.
        /// </summary>
        private AccountData m_currentAccount;
        /// <summary>
        /// Written on the loading thread in LoadLineup and read on the UI thread in LineupOnLoaded;
        /// it is null until the first load returns.
        /// </summary>
        private LineUpEntity m_lineup;
        /// <summary>
        /// Ended only after a successful load; on failure only its text changes.
        /// </summary>
        private SimpleLoadingMask loading;

        public PlayersForm(AccountData ad)
        {
            m_currentAccount = ad;
            Load += new EventHandler(PlayersForm_Load);

            InitializeComponent();

            loading = new SimpleLoadingMask(this, new Size(200, 100));

            btnTransfer.Enabled = false;
            return;
        }

        /// <summary>
        /// Needs at least one checked player and one checked ability; after the user confirms, the
        /// list is always reloaded, whatever the outcome.
        /// </summary>
        private void FillAbility_Click(System.Object sender, System.EventArgs e)
        {
            if (MainList.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "请勾选需要加点的球员!", "提示");
                return;
            }
            if (chkListAbility.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "请勾选需要加点的能力!", "提示");
                return;
            }

            // Rows carry their PlayerEntity in Tag, set when LineupOnLoaded builds the list.
            List<PlayerEntity> players = new List<PlayerEntity>();
            foreach (ListViewItem item in MainList.CheckedItems)
                players.Add(item.Tag as PlayerEntity);

            var abilities = new List<PlayersAbilityListBoxItem>();
            foreach (PlayersAbilityListBoxItem item in chkListAbility.CheckedItems)
                abilities.Add(item);
            // Builds "a,b," and the Substring drops the last comma, e.g. "内线,中投," becomes "内线,中投";
            // the check above guarantees the string is not empty, so Length - 1 is never negative.
            var strAbilities = string.Empty;
            abilities.ForEach(a => strAbilities += a.Name + ",");
            var strPlayers = string.Empty;
            players.ForEach(a => strPlayers += a.Name + "\n");

            var msg = string.Format("确定将以下球员的[ {0} ]属性加到满吗?\n{1}", strAbilities.Substring(0, strAbilities.Length - 1), strPlayers);
            if (MessageBox.Show(this, msg, "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The train point value only decides whether training is tried; zero or less stops
                // before any player is trained.
                var trainPoint = GameBO.GetTrainPoint(GameServerConfig.BaseUrl, m_currentAccount);
                if (trainPoint <= 0)
                {
                    MessageBox.Show(this, "无法获取训练点， 请稍候再试", "提示");
                }
                else
                {
                    // Index is the ability's position in the list built in PlayersForm_Load, 0 for
                    // 内线 through 11 for 耐力.
                    var indexs = new List<int>();
                    abilities.ForEach(a => indexs.Add(a.Index));
                    var sb = new StringBuilder();
                    // After the first failed player, no more training calls are made; the
                    // remaining players are only reported as untrained.
                    var bTrainSuccess = true;
                    foreach (var player in players)
                    {
                        if (bTrainSuccess)
                        {
                            var result = GameBO.Player_TrainToMaxAbility(GameServerConfig.BaseUrl, m_currentAccount, player, indexs);
                            bTrainSuccess = result.BoolResult;
                            sb.AppendLine(string.Format("{0}: {1}", player.Name, result.Message));
                        }
                        else
                        {
                            sb.AppendLine(string.Format("{0}: 未训练, 请重试", player.Name));
                        }
                    }

                    MessageBox.Show(this, sb.ToString(), "提示");
                }

                Refresh_Click(null, null);
            }
        }
        /// <summary>
        /// Disables the whole panel, including this button, until a successful load enables it
        /// again.
        /// </summary>
        private void Refresh_Click(System.Object sender, System.EventArgs e)
        {
            mainPanel.Enabled = false;
            loading.BeginLoad();
            new System.Threading.Thread(() =>
            {
                // If LoadLineup throws, the exception is only logged and LineupOnLoaded is not
                // reached.
                try
                {
                    LoadLineup();
                }
                catch (Exception ex)
                {
                    LogBO.ExceptionLog.Info("加载球员列表异常", ex);
                }
            }).Start();
        }

        /// <summary>
        /// Adds its columns after the four designer columns (name, level, position, ability), so
        /// the column order matches the SubItems added in LineupOnLoaded.
        /// </summary>
        private void PlayersForm_Load(object sender, EventArgs e)
        {
            SetTitle();

            // 列初始化
            MainList.Columns.Add("绑定");
            MainList.Columns.Add("初始");
            MainList.Columns.Add("攻意");
            MainList.Columns.Add("防意");

            // skill列初始化
            var index = 0;
            // The order of these names fixes each ability's Index and its column, and it must
            // match the order of each player's Abilities list.
            var ablinitlist = "内线,中投,三分,传球,运球,封盖,抢断,篮板,速度,弹跳,力量,耐力";
            foreach (var ability in ablinitlist.Split(new char[] { ',' }))
            {
                MainList.Columns.Add(ability);
                chkListAbility.Items.Add(new PlayersAbilityListBoxItem() { Name = ability, Important = false, Index = index });
                index++;
            }
            // Target accounts come from the main form's grid: only rows with a non-empty "gm"
            // cell, whose Tag must hold a long for the cast.
            foreach (DataGridViewRow r in BasketballHelper.My.MyProject.Forms.MainForm.MainDataView.Rows)
            {
                if (!string.IsNullOrEmpty((string)r.Cells["gm"].Value))
                {
                    comboAccounts.Items.Add(new SimpleAccountEntity(r.Cells["gm"].Value.ToString(), (long)r.Cells["gm"].Tag, (string)r.Cells[0].Value));
                }
            }
            // Throws ArgumentOutOfRangeException if no grid row qualified, because the combo box
            // would be empty.
            comboAccounts.SelectedIndex = 0;
            Refresh_Click(null, null);
        }

        /// <summary>
        /// Called from the loading thread; Invoke blocks that thread until the UI thread has run
        /// this method again.
        /// </summary>
        private void LineupOnLoaded(bool bResult, string strMessage)
        {
            if (this.InvokeRequired)
            {
                LineupOnLoadedCallback d = new LineupOnLoadedCallback(LineupOnLoaded);
                this.Invoke(d, new object[] { bResult, strMessage });
            }
            else
            {
                if (bResult)
                {
                    SetTitle();

                    // 加载列表
                    MainList.Items.Clear();

                    // Feature players are also shown as starters unless exactly five players are
                    // already in the lineup; e.g. four lineup players plus one feature player puts
                    // all five in the starters group.
                    var needAddFeatureStar = true;
                    if (m_lineup.Players.FindAll(v => v.IsLineup).Count == 5)
                    {
                        needAddFeatureStar = false;
                    }
                    foreach (PlayerEntity v in m_lineup.Players)
                    {
                        ListViewItem itemadd = null;
                        if (v.IsLineup || (needAddFeatureStar && v.IsFeature))
                        {
                            //阵容球员,加到阵容球员组
                            itemadd = new ListViewItem(v.Name, MainList.Groups["lvGroupStarters"]);
                        }
                        else
                            itemadd = new ListViewItem(v.Name, MainList.Groups["lvGroupBench"]);
                        // Text colour follows the player's level.
                        itemadd.ForeColor = GameUtil.GetPlayerLevelColor(v.Level);
                        // Order matches columns 2 to 8: level, position, ability with add-on, bind
                        // flag (feature players show 未来之星), initial ability, attack and defence
                        // awareness.
                        itemadd.SubItems.AddRange(new string[] {
							("lv" + v.Level), 
							GameUtil.TranslatePlayerPosition(v.Position), 
							string.Format("{0}{1}", v.Ability, v.AbilityAddOn),
                            (v.IsFeature ? "未来之星" : (v.IsBind ? "Y" : "N")),
                            (v.InitAbility.ToString()),
                            (v.AttackAwarnessStr),
                            (v.DefendAwarenessStr)
						});
                        // One text per ability, filling the twelve ability columns in list order.
                        foreach (PlayerAbilityEntity ability in v.Abilities)
                        {
                            itemadd.SubItems.Add(ability.AbilityStr);
                        }
                        // Training and transfer read the player back from this Tag.
                        itemadd.Tag = v;
                        MainList.Items.Add(itemadd);
                    }
                    loading.EndLoad();
                    mainPanel.Enabled = true;
                    return;
                }
                // On failure the mask stays with the error text and the panel stays disabled.
                loading.ChangeLoadingText(strMessage);
            }
        }

        /// <summary>
        /// Runs on the background thread; a null result or one without Success is reported as a
        /// failed load.
        /// </summary>
        private void LoadLineup()
        {
            m_lineup = GameBO.Player_ListPlayers(GameServerConfig.BaseUrl, m_currentAccount, 0);
            if (m_lineup != null && m_lineup.Success)
            {
                LineupOnLoaded(true, "");
                return;
            }
            LineupOnLoaded(false, "阵容加载失败");
        }

        /// <summary>
        /// With exactly one checked player, marks the abilities that matter for that player's
        /// position; with none or several, clears all marks.
        /// </summary>
        private void MainList_ItemChecked(System.Object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            if (MainList.CheckedItems.Count == 1)
            {
                var ctagP = MainList.CheckedItems[0].Tag as PlayerEntity;

                for (int i = 0; i < chkListAbility.Items.Count; i++)
                {
                    var item = chkListAbility.Items[i];
                    if (item is PlayersAbilityListBoxItem)
                    {
                        var it = item as PlayersAbilityListBoxItem;
                        // Uses the list position i as the ability index, which holds because
                        // PlayersForm_Load adds the items in index order.
                        if (GameUtil.IsAbilityImportantForPlayer(ctagP.Position, i))
                        {
                            it.Important = true;
                        }
                        else
                        {
                            it.Important = false;
                        }
                    }
                }
            }
            else
            {
                foreach (PlayersAbilityListBoxItem item in chkListAbility.Items)
                {
                    item.Important = false;
                }
            }

            // Redraws the list so the changed Important flags are shown.
            chkListAbility.Refresh();
        }

        private void SetTitle()
        {
            // Shows the TrainPoint stored on the account object; it is called on load and after
            // each successful reload.
            this.Text = string.Format("球员管理 - {0} 训练点 {1}", m_currentAccount.GameName, m_currentAccount.TrainPoint);
        }
        /// <summary>
        /// Only players with CanSold are moved; the rest are listed in the result with a reason.
        /// </summary>
        private void Transfer_Click(System.Object sender, System.EventArgs e)
        {
            if (MainList.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "请勾选需要转移的球员!", "提示");
                return;
            }
            List<PlayerEntity> validp = new List<PlayerEntity>();
            List<PlayerEntity> errorp = new List<PlayerEntity>();
            foreach (ListViewItem item in MainList.CheckedItems)
            {
                var v = item.Tag as PlayerEntity;
                if (v.CanSold)
                {
                    validp.Add(v);
                }
                else
                {
                    errorp.Add(v);
                }
            }
            // The combo box holds only SimpleAccountEntity items, added in PlayersForm_Load.
            string strDestAccountName = ((SimpleAccountEntity)comboAccounts.SelectedItem).AccountName;
            if (string.IsNullOrEmpty(strDestAccountName))
            {
                MessageBox.Show(this, "异常暂时无法转移球员， 请联系卖家", "提示");
                LogBO.MainLog.Error("转移球员， 目标账号为空");
                return;
            }
            else if (strDestAccountName == m_currentAccount.AccountName)
            {
                MessageBox.Show(this, "请选择与当前账号不同的目标账号!", "提示");
                return;
            }
            else
            {
                // The destination account is looked up by name; both accounts must have a
                // non-empty AccountName before going on.
                AccountData adDest = DataCenter.Current.GetAccountDataByName(strDestAccountName);
                AccountData adSrc = m_currentAccount;

                if (string.IsNullOrEmpty(adDest.AccountName) || string.IsNullOrEmpty(adSrc.AccountName))
                {
                    MessageBox.Show(this, "异常暂时无法转移球员， 请联系卖家", "提示");
                    LogBO.MainLog.Error("转移球员， 目标账号或当前账号为空");
                    return;
                }

                // Shown because a player bought with no free bench spot is not moved.
                if (MessageBox.Show(this, "请确保目标账号有足够的替补位， 否则转移将会失败!!", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }

                try
                {

                    // The total is the unit price times the number of sellable players, e.g. 3
                    // players at 10 gives 30; since the price is at least 1, zero means no checked
                    // player can be sold.
                    long perSell = (long)numUnitPrice.Value;
                    long totalSell = 0;
                    foreach (PlayerEntity v in validp) { totalSell += perSell; }
                    if (totalSell == 0)
                    {
                        var sb = new StringBuilder();
                        // The reason given is feature player, then bound, then in the lineup, or
                        // blank otherwise.
                        errorp.ForEach(d => sb.AppendFormat("{0}: {1} 不能出售，无法转移.\n", d.Name, d.IsFeature ? "未来之星" : (d.IsBind ? "绑定球员" : (d.IsLineup ? "阵容中球员" : ""))));
                        MessageBox.Show(this, sb.ToString(), "提示");
                        return;
                    }

                    long nGold = 0;
                    // The destination account must hold enough gold for the whole batch; the gold
                    // reported back is shown if it does not.
                    if (GameBO.CheckAccountGold(GameServerConfig.BaseUrl, adDest, totalSell, out nGold))
                    {
                        //调用密码输入框输入密码
                        if (GameBO.Account_CheckTowPas(GameServerConfig.BaseUrl, adSrc))
                        {
                            using (TowPasForm tp = new TowPasForm(adSrc.LogAccountDisplay))
                            if (tp.ShowDialog(this) == DialogResult.OK)
                            {
                                var tWPass = tp.TowPassword;
                                if (GameBO.Account_SubmitTowPas(GameServerConfig.BaseUrl, adSrc, tWPass))
                                {
                                    //重复检查是否需要输入密码
                                    if (GameBO.Account_CheckTowPas(GameServerConfig.BaseUrl, adSrc))
                                    {
                                        MessageBox.Show(this, "密码错误", "提示");
                                        return;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(this, "密码错误", "提示");
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, "转移已被取消", "提示");
                                return;
                            }
                        }

                        // The same second-password steps are done for the destination, after the
                        // source.
                        if (GameBO.Account_CheckTowPas(GameServerConfig.BaseUrl, adDest))
                        {
                            using (TowPasForm tp = new TowPasForm(adDest.LogAccountDisplay))
                            if (tp.ShowDialog(this) == DialogResult.OK)
                            {
                                var tWPass = tp.TowPassword;
                                if (GameBO.Account_SubmitTowPas(GameServerConfig.BaseUrl, adDest, tWPass))
                                {
                                    //重复检查是否需要输入密码
                                    if (GameBO.Account_CheckTowPas(GameServerConfig.BaseUrl, adDest))
                                    {
                                        MessageBox.Show(this, "密码错误", "提示");
                                        return;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(this, "密码错误", "提示");
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, "转移已被取消", "提示");
                                return;
                            }
                        }

                        var sb = new StringBuilder();
                        // After the first failed or broken transfer, later players are not tried
                        // and are reported as not moved.
                        var bSaleSuccess = true;
                        foreach (var item in validp)
                        {
                            try
                            {
                                if (!bSaleSuccess)
                                {
                                    sb.AppendFormat("{0}: 该球员未转移\n", item.Name);
                                    continue;
                                }
                                var r = TransferSinglePlayer(adSrc, adDest, item, perSell);
                                if (!r.BoolResult)
                                {
                                    bSaleSuccess = false;
                                }
                                sb.AppendFormat("{0}: {1}\n", item.Name, r.Message);
                            }
                            catch (Exception exItem)
                            {
                                // The player may already be listed, so the user is told, and no
                                // later player is tried.
                                LogBO.ExceptionLog.Error("转移球员异常", exItem);
                                bSaleSuccess = false;
                                sb.AppendFormat("{0}: 转移出现异常， 请尽快进入游戏确认\n", item.Name);
                            }
                        }
                        sb.AppendLine();
                        // Players that could not be sold are added after a blank line.
                        errorp.ForEach(v => sb.AppendFormat("{0}: {1} 不能出售, 未转移\n", v.Name, v.IsFeature ? "未来之星" : (v.IsBind ? "绑定球员" : (v.IsLineup ? "阵容中球员" : ""))));

                        MessageBox.Show(this, string.Format("转移完成!结果如下:\n{0}", sb.ToString()), "提示");
                    }
                    else
                    {
                        MessageBox.Show(this, string.Format("目标账户明星点余额不足 ({0} 金币)， 无法转移", nGold), "提示");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    LogBO.ExceptionLog.Error("转移球员出现异常 ", ex);
                    MessageBox.Show(this, "出现异常状况, 无法转移!", "提示");
                }
            }
        }

        //转移某个球员
        private ResultEntity TransferSinglePlayer(AccountData adSrc, AccountData adDest, PlayerEntity item, long nUnitPrice)
        {
            // BoolResult is set to true only when the buy succeeds; every other path returns only
            // a message.
            ResultEntity result = new ResultEntity();
            //挂出球员
            ResultEntity sale = GameBO.Player_Sale(GameServerConfig.BaseUrl, adSrc, item, nUnitPrice);
            if (sale.BoolResult)
            {
                //买入球员
                var buy = GameBO.Player_Buy(GameServerConfig.BaseUrl, adDest, item, nUnitPrice);
                if (!buy.BoolResult)
                {
                    //第一次买入，一般会失败
                    LogBO.MainLog.FatalFormat("{0} 第一次买入失败! ({1})", adDest.LogAccountDisplay, buy.Message);
                    // The buy is retried once, but only for these two result codes.
                    var iVal = buy.IntResult;
                    if (iVal == -13 || iVal == 0)
                    {
                        buy = GameBO.Player_Buy(GameServerConfig.BaseUrl, adDest, item, nUnitPrice);
                    }
                }

                if (buy.BoolResult)
                {
                    result.Message = "球员转移成功， 请刷新查看";
                    result.BoolResult = true;
                }
                else
                {
                    //判断买入是否失败
                    LogBO.MainLog.FatalFormat("{0} 买入失败, 开始撤销挂单! ({1})", adDest.LogAccountDisplay, buy.Message);
                    // Cancelling the listing is tried twice; if both tries fail, the message asks
                    // the user to check in the game, since the player may still be on the market.
                    var resultCancel = GameBO.Player_CancelSale(GameServerConfig.BaseUrl, adSrc, item);
                    if (resultCancel.BoolResult)
                    {
                        LogBO.MainLog.FatalFormat("{0} 球员挂单撤销成功 ({1})", adSrc.LogAccountDisplay, resultCancel.Message);
                        result.Message = string.Format("球员转移失败 (错误:{0})，已撤销挂单， 请刷新查看", buy.Message);
                    }
                    else
                    {
                        LogBO.MainLog.FatalFormat("{0} 球员挂单撤销失败!!! 重试一次 ({1})", adSrc.LogAccountDisplay, resultCancel.Message);

                        resultCancel = GameBO.Player_CancelSale(GameServerConfig.BaseUrl, adSrc, item);
                        if (resultCancel.BoolResult)
                        {
                            LogBO.MainLog.FatalFormat("{0} 球员挂单撤销成功 ({1})", adSrc.LogAccountDisplay, resultCancel.Message);
                            result.Message = string.Format("球员转移失败 (错误:{0})，已撤销挂单， 请刷新查看", buy.Message);
                        }
                        else
                        {
                            LogBO.MainLog.FatalFormat("{0} 球员挂单撤销失败!!! 第二次 ({1})", adSrc.LogAccountDisplay, resultCancel.Message); 
                            result.Message = string.Format("球员转移失败 (错误:{0})，撤销球员挂单失败(错误:{1})， 请尽快进入游戏确认", buy.Message, resultCancel.Message);
                        }
                    }
                }
            }
            else
            {
                // Nothing else is attempted when the listing fails.
                result.Message = string.Format("卖出失败: {0}", sale.Message);
            }

            return result;
        }
    }
}
