/*
 * Opens a dialog that moves bag items from the account it was built with to another account picked
 * in comboAccounts. A click on btnTransfer first checks the target account. It then confirms the
 * target holds enough gold for unit price times amount, and asks for the target's second password
 * when GameBO still reports that one is needed. After that it calls TransferSingleItem once for a
 * single item, or once per item in batch mode. TransferSingleItem lists the item from the source,
 * finds that listing from the target and buys it, and withdraws the listing if buying keeps
 * failing. Outcomes are shown in message boxes, and errors are logged through LogBO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace BasketballHelper
{
    public partial class TransferForm : Form
    {
        /// <summary>
        /// True when built from a list, where every sellable item moves its full Amount and
        /// numAmount is hidden. False for the single-item constructor, which uses numAmount.
        /// </summary>
        private bool TransferBatch;

        /// <summary>
        /// Items to move. It holds exactly one item in single mode; in batch mode it is the
        /// caller's own list, not a copy.
        /// </summary>
        private List<BagItem> m_Items;

        /// <summary>
        /// Source account; items are listed for sale from it.
        /// </summary>
        private AccountData m_account;


        /// <summary>
        /// Both public constructors chain here first, so m_Items always exists before they add to
        /// it or replace it.
        /// </summary>
        public TransferForm(AccountData ad)
        {
            m_account = ad;

            this.InitializeComponent();
            this.Load += new EventHandler(this.TransferForm_Load);
            this.Shown += new EventHandler(this.TransferForm_Shown);

            m_Items = new List<BagItem>();
        }

        public TransferForm(AccountData ad, BagItem item)
            :this(ad)
        {
            TransferBatch = false;
            // m_Items[0] is null if item was null; the click handler checks for that before
            // transferring.
            m_Items.Add(item);
        }

        public TransferForm(AccountData ad, List<BagItem> items)
            : this(ad)
        {
            TransferBatch = true;
            // Replaces the empty list made by the chained constructor with the caller's reference,
            // so later changes the caller makes to that list are seen here.
            m_Items = items;
        }

        /// <summary>
        /// Switches controls by mode before the form shows. Batch mode shows the read-only
        /// txtAllAmount in place of numAmount and keeps comboExchangeObject disabled.
        /// </summary>
        private void TransferForm_Load(object sender, EventArgs e)
        {
            if (TransferBatch)
            {
                numAmount.Visible = false;
                txtAllAmount.Visible = true;
                comboExchangeObject.Enabled = false;
                return;
            }

            txtAllAmount.Visible = false;
        }

        /// <summary>
        /// Selecting index 0 raises SelectedIndexChanged. The combo must already hold at least one
        /// entry, filled by the owner through the internal field; otherwise setting the index
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void TransferForm_Shown(object sender, EventArgs e)
        {
            comboAccounts.SelectedIndex = 0;
        }

        private void btnTransfer_Click(object sender, EventArgs e)
        {
            // Every entry in comboAccounts must be a SimpleAccountEntity for this cast to succeed.
            string destAccount = ((SimpleAccountEntity)comboAccounts.SelectedItem).AccountName;

            if (string.IsNullOrEmpty(destAccount))
            {
                MessageBox.Show(this, "异常暂时无法转移球员， 请联系卖家", "提示");
                return;
            }


            // Moving to the same account would list an item and buy it back on one account, so it
            // is refused.
            if (destAccount == m_account.AccountName)
            {
                MessageBox.Show(this, "请选择与当前账号不同的目标账号!", "提示");
                return;
            }

            // Looks the target up by name; the next check catches a record that comes back without
            // a name.
            AccountData adDest = DataCenter.Current.GetAccountDataByName(destAccount);
            AccountData adSrc = m_account;

            if (string.IsNullOrEmpty(adDest.AccountName) || string.IsNullOrEmpty(adSrc.AccountName))
            {
                MessageBox.Show(this, "异常暂时无法转移球员， 请联系卖家", "提示");
                return;
            }
            
            
            try
            {
                // Both NumericUpDown controls have no decimal places set in the designer, so the
                // cast keeps the whole number. With the designer defaults, unit price is 5 and
                // amount is 1.
                int nUnitPrice = (int)numUnitPrice.Value;
                int nAmount = (int)numAmount.Value;

                if (TransferBatch)
                {
                    // Only items with CanSold count. For example, items of Amount 3 and 2 at unit
                    // price 5 need 15 + 10 = 25 gold, while an unsellable item adds nothing.
                    int nGoldNeeded = 0;
                    foreach (BagItem item in m_Items)
                    {
                        if (item.CanSold)
                            nGoldNeeded += item.Amount * nUnitPrice;
                    }

                    long nGold = 0;
                    // nGold receives the target's balance, which is shown in the message when it
                    // is too low.
                    if (GameBO.CheckAccountGold(GameServerConfig.BaseUrl, adDest, nGoldNeeded, out nGold))
                    {
                        // A true result means the target still requires its second password. After
                        // submitting, the same check is repeated, and a still-true answer is
                        // treated as a wrong password.
                        if (GameBO.Account_CheckTowPas(GameServerConfig.BaseUrl, adDest))
                        {
                            using (TowPasForm tpForm = new TowPasForm(adDest.LogAccountDisplay))
                            if (tpForm.ShowDialog(this) == DialogResult.OK)
                            {
                                string strPas = tpForm.TowPassword;

                                if (GameBO.Account_SubmitTowPas(GameServerConfig.BaseUrl, adDest, strPas))
                                {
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

                        StringBuilder builder = new StringBuilder();
                        // Cleared on the first failed transfer. Every later item is then only
                        // reported as not moved, so one failure stops all further listings.
                        bool bSaleResult = true;

                        foreach (BagItem item in m_Items)
                        {
                            try
                            {
                                if (!bSaleResult)
                                    builder.AppendFormat("{0}: 该物品未转移\n", item.DisplayName);
                                else
                                {
                                    if (!item.CanSold)
                                    {
                                        builder.AppendFormat("{0}: 该物品不能出售, 未转移\n", item.DisplayName);
                                        continue;
                                    }

                                    // Each item moves its full Amount at the shared unit price.
                                    ResultEntity result = this.TransferSingleItem(adSrc, adDest, item, nUnitPrice, item.Amount);
                                    if (!result.BoolResult)
                                        bSaleResult = false;

                                    builder.AppendFormat("{0}: {1}\n", item.DisplayName, result.Message);


                                }
                            }
                            catch (Exception e1)
                            {
                                // The item may already be listed, so it gets a line in the report,
                                // and as after a failure no later item is listed.
                                LogBO.ExceptionLog.Error("转移物品异常", e1);
                                bSaleResult = false;
                                builder.AppendFormat("{0}: 转移出现异常， 请尽快进入游戏确认\n", item.DisplayName);
                            }
                        }


                        MessageBox.Show(this, string.Format("转移完成!结果如下:\n{0}", builder.ToString()), "提示");
                    }
                    else
                    {
                        MessageBox.Show(this, string.Format("目标账户明星点余额不足 ({0} 金币)， 无法转移", nGold), "提示");
                        
                    }
                    
                }
                else
                {
                    // Single mode needs the one item given to the constructor; a null item ends
                    // the click here.
                    if (m_Items.Count == 0 || m_Items[0] == null)
                    {
                        MessageBox.Show(this, "请先选择要转移的物品.", "提示");
                        return;
                    }

                    // Uses the amount typed in numAmount, e.g. unit price 5 × amount 10 = 50 gold
                    // needed.
                    int nGoldNeeded = nUnitPrice * nAmount;
                    long nGold = 0;
                    if (GameBO.CheckAccountGold(GameServerConfig.BaseUrl, adDest, nGoldNeeded, out nGold))
                    {
                        if (GameBO.Account_CheckTowPas(GameServerConfig.BaseUrl, adDest))
                        {
                            using (TowPasForm tpForm = new TowPasForm(adDest.LogAccountDisplay))
                            if (tpForm.ShowDialog(this) == DialogResult.OK)
                            {
                                string strPas = tpForm.TowPassword;

                                if (GameBO.Account_SubmitTowPas(GameServerConfig.BaseUrl, adDest, strPas))
                                {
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


                        // Same flow as the batch loop, but for one item with the chosen amount;
                        // its message is shown directly.
                        ResultEntity result = this.TransferSingleItem(adSrc, adDest, m_Items[0], nUnitPrice, nAmount);

                        MessageBox.Show(this, result.Message, "提示");

                    }
                    else
                    {
                        MessageBox.Show(this, string.Format("目标账户明星点余额不足 ({0} 金币)， 无法转移", nGold), "提示");
                    }


                }



                
            }
            catch (Exception ex)
            {
                // Any exception outside the per-item catch, such as in the gold or password calls,
                // lands here with a generic message.
                LogBO.ExceptionLog.Error("转移物品出现异常 ", ex);
                MessageBox.Show(this, "出现异常状况, 无法转移!", "提示");
            }
        }

        /// <summary>
        /// Moves one item as a market round trip and returns a ResultEntity whose BoolResult is set
        /// true only when the target bought the listing. Every other path leaves BoolResult as
        /// constructed and sets only Message.
        /// </summary>
        private ResultEntity TransferSingleItem(AccountData adSrc, AccountData adDest, BagItem item, int nUnitPrice, int nAmount)
        {
            ResultEntity result = new ResultEntity();

            ResultEntity sale = GameBO.Bag_SaleItem(GameServerConfig.BaseUrl, adSrc, item.ItemID, nUnitPrice, nAmount);

            if (sale.BoolResult)
            {
                // Searches as the target for the newest listing by the source, with 0 passed as
                // given. The search must run after the sale so the new listing exists to be found.
                MarketItem mk = GameBO.Bag_SearchMyLastSoldItem(GameServerConfig.BaseUrl, adDest, adSrc, 0);

                if (mk != null)
                {
                    // Buys the same amount that was listed; a single retry follows a failure.
                    ResultEntity buy = GameBO.Bag_BuyItem(GameServerConfig.BaseUrl, adDest, mk, nAmount);

                    if (!buy.BoolResult)
                    {
                        LogBO.MainLog.FatalFormat("{0} 第一次买入失败! ({1})",
                            adDest.LogAccountDisplay, buy.Message);

                        buy = GameBO.Bag_BuyItem(GameServerConfig.BaseUrl, adDest, mk, nAmount);
                    }

                    if (buy.BoolResult)
                    {
                        result.Message = "物品转移成功， 请刷新背包查看";
                        result.BoolResult = true;
                    }
                    else
                    {
                        LogBO.MainLog.FatalFormat("{0} 第二次买入失败, 开始撤销挂单! ({1})",
                            adDest.LogAccountDisplay, buy.Message);
                        // Cancelling runs as the source, which owns the listing, so the item
                        // returns to the source's bag; a single retry follows a failure.
                        ResultEntity resultCancel = GameBO.Bag_CancelTrade(GameServerConfig.BaseUrl, adSrc, mk);

                        if (resultCancel.BoolResult)
                        {
                            LogBO.MainLog.FatalFormat("{0} 黑市挂单撤销成功 ({1})",
                                adSrc.LogAccountDisplay, resultCancel.Message);

                            result.Message = string.Format("物品转移失败 (错误:{0})，已撤销黑市挂单， 请刷新背包查看", buy.Message);
                        }
                        else
                        {
                            LogBO.MainLog.FatalFormat("{0} 黑市挂单撤销失败!!! 重试一次({1})",
                                adSrc.LogAccountDisplay, resultCancel.Message);
                            resultCancel = GameBO.Bag_CancelTrade(GameServerConfig.BaseUrl, adSrc, mk);

                            if (resultCancel.BoolResult)
                            {
                                LogBO.MainLog.FatalFormat("{0} 黑市挂单撤销成功 第二次 ({1})",
                                    adSrc.LogAccountDisplay, resultCancel.Message);

                                result.Message = string.Format("物品转移失败 (错误:{0})，已撤销黑市挂单， 请刷新背包查看", buy.Message);
                            }
                            else
                            {
                                // When both cancels fail, the listing stays on the market and the
                                // message asks the user to check in the game.
                                result.Message = string.Format("物品转移失败 (错误:{0})，撤销黑市挂单失败(错误:{1})， 请尽快进入游戏确认", buy.Message, resultCancel.Message);
                            }


                        }
                    }
                }
                else
                {
                    // The item has left the source bag but no listing was found, so nothing is
                    // bought or cancelled.
                    result.Message = "物品卖出成功， 黑市中无法找到， 请尽快进入游戏确认";
                }

            }
            else
            {
                result.Message = string.Format("卖出失败: {0}", sale.Message);
            }

            return result;

        }

        /// <summary>
        /// Empty handler wired in the designer; changing the selection has no effect until the
        /// button is clicked.
        /// </summary>
        private void comboAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
        }




    }
}
