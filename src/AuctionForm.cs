/*
 * Auction window for one bag item of one account. Starting calls SaleItem, which lists the item as
 * many times as chosen and may send the broadcast line once. SaleItem then starts a five-minute
 * broadcast timer and a one-second countdown timer. The countdown steps the label down from
 * "2:0:0" through MyAPI.getDjs, and at "0:0:0" it calls SaleItem again, which restarts the cycle.
 * Stopping switches both timers off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BasketballHelper
{
    public class AuctionForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnStartAuction;
        private CheckBox chkAutoBroadcast;
        private CheckBox chkAutoReAuction;
        private GroupBox GroupBox1;
        private Label Label1;
        private Label Label2;
        private Label Label3;
        private Label lblTimer;
        private NumericUpDown numAmount;
        private TextBox txtBroadCast;
        private System.Windows.Forms.Timer timerReAuction;
        private System.Windows.Forms.Timer timerAutoBroadcast;
        private NumericUpDown numUnitPrice;
        private NumericUpDown numAuctionTimes;
        private AccountData m_account;
        private BagItem m_item;
        /// <summary>
        /// Copied again from the text box before every send, so edits made while running take
        /// effect at the next broadcast.
        /// </summary>
        private string m_BroadcastMsg;
        /// <summary>
        /// Flips on every button click; true means an auction run has been started.
        /// </summary>
        private bool onoff;

        public AuctionForm(AccountData ad, BagItem item)
        {
            this.m_BroadcastMsg = string.Empty;
            this.m_account = ad;
            this.m_item = item;
            // Load is attached before InitializeComponent, so the title gets the item name when
            // the form is first shown.
            base.Load += new EventHandler(this.AuctionForm_Load);
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AuctionForm));
            this.Label1 = new Label();
            this.Label2 = new Label();
            this.numAmount = new NumericUpDown();
            this.chkAutoBroadcast = new CheckBox();
            this.chkAutoReAuction = new CheckBox();
            this.Label3 = new Label();
            this.btnStartAuction = new Button();
            this.GroupBox1 = new GroupBox();
            this.lblTimer = new Label();
            this.timerReAuction = new System.Windows.Forms.Timer(this.components);
            this.timerAutoBroadcast = new System.Windows.Forms.Timer(this.components);
            this.txtBroadCast = new TextBox();
            this.numUnitPrice = new NumericUpDown();
            this.numAuctionTimes = new NumericUpDown();
            ((ISupportInitialize)this.numAmount).BeginInit();
            this.GroupBox1.SuspendLayout();
            ((ISupportInitialize)this.numUnitPrice).BeginInit();
            ((ISupportInitialize)this.numAuctionTimes).BeginInit();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new Point(36, 4);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(34, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "单价:";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new Point(12, 41);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(58, 13);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "每次个数:";
            // 
            // numAmount
            // 
            this.numAmount.Location = new Point(76, 39);
            this.numAmount.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numAmount.Name = "numAmount";
            this.numAmount.Size = new Size(46, 20);
            this.numAmount.TabIndex = 3;
            this.numAmount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chkAutoBroadcast
            // 
            this.chkAutoBroadcast.AutoSize = true;
            this.chkAutoBroadcast.Checked = true;
            this.chkAutoBroadcast.CheckState = CheckState.Checked;
            this.chkAutoBroadcast.Location = new Point(132, 7);
            this.chkAutoBroadcast.Name = "chkAutoBroadcast";
            this.chkAutoBroadcast.Size = new Size(122, 17);
            this.chkAutoBroadcast.TabIndex = 4;
            this.chkAutoBroadcast.Text = "拍卖后定时发广播";
            this.chkAutoBroadcast.UseVisualStyleBackColor = true;
            // 
            // chkAutoReAuction
            // 
            this.chkAutoReAuction.AutoSize = true;
            this.chkAutoReAuction.Checked = true;
            this.chkAutoReAuction.CheckState = CheckState.Checked;
            this.chkAutoReAuction.Location = new Point(132, 63);
            this.chkAutoReAuction.Name = "chkAutoReAuction";
            this.chkAutoReAuction.Size = new Size(122, 17);
            this.chkAutoReAuction.TabIndex = 5;
            this.chkAutoReAuction.Text = "到期后继续重新卖";
            this.chkAutoReAuction.UseVisualStyleBackColor = true;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new Point(12, 76);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(58, 13);
            this.Label3.TabIndex = 6;
            this.Label3.Text = "拍卖次数:";
            // 
            // btnStartAuction
            // 
            this.btnStartAuction.Location = new Point(25, 102);
            this.btnStartAuction.Name = "btnStartAuction";
            this.btnStartAuction.Size = new Size(75, 27);
            this.btnStartAuction.TabIndex = 8;
            this.btnStartAuction.Text = "开始拍卖";
            this.btnStartAuction.UseVisualStyleBackColor = true;
            this.btnStartAuction.Click += new EventHandler(this.BtnStartAuction_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.lblTimer);
            this.GroupBox1.Location = new Point(132, 88);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(114, 41);
            this.GroupBox1.TabIndex = 9;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "剩余时间";
            // 
            // lblTimer
            // 
            this.lblTimer.Dock = DockStyle.Fill;
            this.lblTimer.Location = new Point(3, 18);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new Size(108, 20);
            this.lblTimer.TabIndex = 0;
            this.lblTimer.Text = "0:0:0";
            this.lblTimer.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // timerReAuction
            // 
            this.timerReAuction.Interval = 1000;
            this.timerReAuction.Tick += new EventHandler(this.AutoReAuction_Tick);
            // 
            // timerAutoBroadcast
            // 
            this.timerAutoBroadcast.Interval = 300000;
            this.timerAutoBroadcast.Tick += new EventHandler(this.AutoBroadcast_Tick);
            // 
            // txtBroadCast
            // 
            this.txtBroadCast.Location = new Point(132, 34);
            this.txtBroadCast.Name = "txtBroadCast";
            this.txtBroadCast.Size = new Size(114, 20);
            this.txtBroadCast.TabIndex = 10;
            this.txtBroadCast.Text = "这里输入广播词";
            // 
            // numUnitPrice
            // 
            this.numUnitPrice.Location = new Point(76, 2);
            this.numUnitPrice.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numUnitPrice.Name = "numUnitPrice";
            this.numUnitPrice.Size = new Size(46, 20);
            this.numUnitPrice.TabIndex = 11;
            // 
            // numAuctionTimes
            // 
            this.numAuctionTimes.Location = new Point(76, 74);
            this.numAuctionTimes.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numAuctionTimes.Name = "numAuctionTimes";
            this.numAuctionTimes.Size = new Size(46, 20);
            this.numAuctionTimes.TabIndex = 12;
            // 
            // AuctionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(258, 141);
            this.Controls.Add(this.numAuctionTimes);
            this.Controls.Add(this.numUnitPrice);
            this.Controls.Add(this.txtBroadCast);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.btnStartAuction);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.chkAutoReAuction);
            this.Controls.Add(this.chkAutoBroadcast);
            this.Controls.Add(this.numAmount);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "AuctionForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "拍卖";
            ((ISupportInitialize)this.numAmount).EndInit();
            this.GroupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.numUnitPrice).EndInit();
            ((ISupportInitialize)this.numAuctionTimes).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AuctionForm_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " - " + this.m_item.DisplayName;
        }

        /// <summary>
        /// Fires every 300000 ms, five minutes. It sends only while the box is ticked and the text
        /// is not still the placeholder prompt.
        /// </summary>
        private void AutoBroadcast_Tick(object sender, EventArgs e)
        {
            this.m_BroadcastMsg = this.txtBroadCast.Text;
            if (this.chkAutoBroadcast.Checked && (this.m_BroadcastMsg != "这里输入广播词"))
            {
                GameBO.Message_BroadcastMsg(GameServerConfig.BaseUrl, this.m_account, this.m_BroadcastMsg);
            }
        }

        private void AutoReAuction_Tick(object sender, EventArgs e)
        {
            try
            {
                // When the countdown reaches "0:0:0", SaleItem resets it to "2:0:0" and the timer
                // stays on. A failed run is logged; its countdown was already reset, so both timers
                // go on and the next run comes a full cycle later.
                if (this.lblTimer.Text == "0:0:0")
                {
                    this.SaleItem();
                }
                else
                {
                    this.lblTimer.Text = MyAPI.getDjs(this.lblTimer.Text);
                }
            }
            catch (global::System.Exception ex)
            {
                LogBO.ExceptionLog.Error("定时拍卖异常", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void BtnStartAuction_Click(object sender, EventArgs e)
        {
            try
            {
                this.onoff = !this.onoff;
                if (this.onoff)
                {
                    this.SaleItem();
                    // The button changes to "stop" only when automatic re-listing is ticked and the
                    // run was not stopped while listing; otherwise the run is over and the next
                    // click starts a new one.
                    if (this.onoff && this.chkAutoReAuction.Checked)
                    {
                        this.btnStartAuction.Text = "停止拍卖";
                    }
                    else
                    {
                        this.onoff = false;
                    }
                }
                else
                {
                    // Stopping only disables the timers; the countdown label keeps its last value.
                    this.timerReAuction.Enabled = false;
                    this.timerAutoBroadcast.Enabled = false;
                    this.btnStartAuction.Text = "开始拍卖";
                }
            }
            catch (global::System.Exception)
            {
            }
        }

        private void SaleItem()
        {
            // The casts are exact because the controls have no decimal places. Price runs from 0
            // to 10000, amount and count from 0 to 1000. With a count of 0 no listing is made, but
            // the broadcast and timers still start.
            int price = (int)this.numUnitPrice.Value;
            int amount = (int)this.numAmount.Value;
            int times = (int)this.numAuctionTimes.Value;
            bool autoBroadcast = this.chkAutoBroadcast.Checked;
            bool autoReAuction = this.chkAutoReAuction.Checked;
            this.m_BroadcastMsg = this.txtBroadCast.Text;
            // The countdown restarts before listing, so a tick while the loop runs only counts down
            // and starts no second run.
            this.lblTimer.Text = "2:0:0";
            for (int i = 0; i < times; i++)
            {
                // Lets the window process messages between listings so it stays responsive; clicks
                // made during the loop can run here, and a stop ends the run with its timers off.
                Application.DoEvents();
                if (!this.onoff)
                {
                    return;
                }
                GameBO.Bag_SaleItem(GameServerConfig.BaseUrl, this.m_account, this.m_item.ItemID, price, amount);
            }
            if (autoBroadcast && (this.m_BroadcastMsg != "这里输入广播词"))
            {
                GameBO.Message_BroadcastMsg(GameServerConfig.BaseUrl, this.m_account, this.m_BroadcastMsg);
                this.timerAutoBroadcast.Enabled = true;
            }
            // Every sale restarts the countdown at "2:0:0"; the one-second timer runs only when
            // automatic re-listing is ticked.
            this.lblTimer.Text = "2:0:0";
            if (autoReAuction)
            {
                this.timerReAuction.Enabled = true;
            }
        }
    }
}
