using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BasketballHelper
{
    public class UseObjectForm : Form
    {
        private IContainer components;
        private GroupBox GroupBox1;
        private Label Label1;
        private TextBox txtResult;
        private NumericUpDown numAmount;
        private Label Label2;
        private Label Label3;
        private Label lblProgressOk;
        private Label lblProgressAll;
        private Button btnStart;
        private AccountData m_currentAccount;
        private BagItem m_item;
        private MyWebRR myweb;
        private bool onoff;


        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UseObjectForm));
            this.btnStart = new Button();
            this.Label1 = new Label();
            this.Label2 = new Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.numAmount = new System.Windows.Forms.NumericUpDown();
            this.Label3 = new System.Windows.Forms.Label();
            this.lblProgressOk = new System.Windows.Forms.Label();
            this.lblProgressAll = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAmount)).BeginInit();
            this.SuspendLayout();
            this.btnStart.Location = new System.Drawing.Point(145, 7);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(53, 25);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "开始";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.Start_Click);
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(12, 13);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(58, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "使用个数:";
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 39);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(34, 13);
            this.Label2.TabIndex = 4;
            this.Label2.Text = "进度:";
            this.GroupBox1.Controls.Add(this.txtResult);
            this.GroupBox1.Location = new System.Drawing.Point(4, 65);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(205, 102);
            this.GroupBox1.TabIndex = 5;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "结果";
            this.txtResult.BackColor = System.Drawing.SystemColors.Control;
            this.txtResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResult.Location = new System.Drawing.Point(3, 16);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResult.Size = new System.Drawing.Size(199, 83);
            this.txtResult.TabIndex = 4;
            this.numAmount.Location = new System.Drawing.Point(76, 11);
            this.numAmount.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numAmount.Name = "numAmount";
            this.numAmount.Size = new System.Drawing.Size(63, 20);
            this.numAmount.TabIndex = 6;
            this.numAmount.ValueChanged += new System.EventHandler(this.numAmount_ValueChanged);
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(90, 39);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(12, 13);
            this.Label3.TabIndex = 7;
            this.Label3.Text = "/";
            this.lblProgressOk.Location = new System.Drawing.Point(50, 39);
            this.lblProgressOk.Name = "lblProgressOk";
            this.lblProgressOk.Size = new System.Drawing.Size(35, 13);
            this.lblProgressOk.TabIndex = 8;
            this.lblProgressOk.Text = "0";
            this.lblProgressOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProgressAll.Location = new System.Drawing.Point(108, 39);
            this.lblProgressAll.Name = "lblProgressAll";
            this.lblProgressAll.Size = new System.Drawing.Size(41, 13);
            this.lblProgressAll.TabIndex = 9;
            this.lblProgressAll.Text = "0";
            this.lblProgressAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(210, 172);
            this.Controls.Add(this.lblProgressAll);
            this.Controls.Add(this.lblProgressOk);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.numAmount);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.btnStart);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UseObjectForm";
            this.Text = "使用";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAmount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public UseObjectForm(AccountData ad, BagItem item)
        {
            this.m_currentAccount = ad;
            this.m_item = item;
            this.myweb = new MyWebRR();
            this.InitializeComponent();
        }

        private void Start_Click(object sender, EventArgs e)
        {
            this.numAmount.Enabled = false;
            try
            {
                string strWeb = "";
                int nMax = (int)this.numAmount.Value;
                this.onoff = !this.onoff;
                if (this.onoff)
                {
                    this.btnStart.Text = "停止";
                    try
                    {
                        string msg = "";
                       
                        this.lblProgressOk.Text = "0";
                        for (int i = 1; i <= nMax; i++)
                        {
                            this.lblProgressOk.Text = i.ToString();
                            byte[] pageData;
                            string myErr;
                            string[] giftFields;
                            string[] useFields;
                            if (this.m_item.IsGift)
                            {
                                pageData = new byte[0];
                                myErr = "";
                                this.myweb.MySend_Recv("POST", GameServerConfig.BaseUrl + "Default.aspx", "para=8&aii=" + this.m_item.ItemID.ToString(), ref pageData, this.m_currentAccount.Cookies, ref strWeb, true, true, ref myErr, "", false);
                                giftFields = strWeb.Split(new char[] { '*' });
                                msg = "";
                                if (giftFields.Length > 1)
                                {
                                    msg = msg + (giftFields[6] == "1" ? giftFields[11][3] + "级" + giftFields[3] : giftFields[3]) + "\r\n";
                                }
                                else
                                {
                                    msg = msg + "使用失败!\r\n";
                                }
                            }
                            else
                            {
                                pageData = new byte[0];
                                myErr = "";
                                this.myweb.MySend_Recv("POST", GameServerConfig.BaseUrl + "Bag.aspx", "para=6&aii=" + this.m_item.ItemID.ToString(), ref pageData, this.m_currentAccount.Cookies, ref strWeb, true, true, ref myErr, "", false);
                                useFields = strWeb.Split(new char[] { '*' });
                                msg = "";
                                if (useFields.Length > 1)
                                {
                                    msg = msg + useFields[3] + "使用成功!\r\n";
                                }
                                else
                                {
                                    msg = msg + "使用失败!\r\n";
                                }
                            }
                            System.Windows.Forms.Application.DoEvents();
                            this.txtResult.Text = this.txtResult.Text + msg;
                            if (!this.onoff)
                            {
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        this.txtResult.Text = this.txtResult.Text + "使用失败!\r\n";
                    }
                    // The run is over, finished or stopped: the next click starts a new one.
                    this.onoff = false;
                    this.btnStart.Text = "开始";
                    this.numAmount.Enabled = true;
                }
                else
                {
                    this.btnStart.Text = "开始";
                }
            
            
            }
            catch (Exception)
            {
            }
        }

        private void UseObject(BagItem item, int nAmount)
        { 
        
        
        }

        private void numAmount_ValueChanged(object sender, EventArgs e)
        {
            this.lblProgressAll.Text = ((int)this.numAmount.Value).ToString();
        }
    }
}
