/*
 * Repeatedly merges one bag item through requests to the game server, showing progress and success
 * and failure counts in a text box. The constructor used picks the mode: two arguments give the
 * player-card path and three the scout path, and Load hides the other mode's panel. One button
 * starts and stops a run. The loop pumps messages with DoEvents, so a second click re-enters the
 * click handler and clears the running flag that the loop checks every round.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace BasketballHelper
{
    public class MergeObjectForm : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        private Button btnStartMerge;
        private CheckBox chkMergeSafePlayer;
        private ComboBox comboPlayerItemCount;
        private Label Label1;
        private Label Label2;
        private SplitContainer MainContainer;
        private TextBox txtResult;
        private Panel pannelPlayer;
        private Panel pannelScouts;
        private NumericUpDown numMergeCount;
        private ComboBox comboScoutItemCount;
        private Label label3;
        /// <summary>
        /// Account whose cookies go with every merge request.
        /// </summary>
        AccountData m_account;
        private BagItem m_item;
        /// <summary>
        /// Chooses the player path in RunMerge and Load; the parameterless constructor leaves it
        /// false, which means the scout path.
        /// </summary>
        private bool m_IsPlayerItem;
        /// <summary>
        /// Each click flips this flag, and every round reads it, so a click during a run stops it
        /// before the next request.
        /// </summary>
        private bool m_bIsMerging;
        private int m_nMergeCount;
        private List<BagItem> m_listLucks;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeObjectForm));
            this.Label1 = new System.Windows.Forms.Label();
            this.btnStartMerge = new System.Windows.Forms.Button();
            this.MainContainer = new System.Windows.Forms.SplitContainer();
            this.numMergeCount = new System.Windows.Forms.NumericUpDown();
            this.pannelScouts = new System.Windows.Forms.Panel();
            this.comboScoutItemCount = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pannelPlayer = new System.Windows.Forms.Panel();
            this.comboPlayerItemCount = new System.Windows.Forms.ComboBox();
            this.chkMergeSafePlayer = new System.Windows.Forms.CheckBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.MainContainer.Panel1.SuspendLayout();
            this.MainContainer.Panel2.SuspendLayout();
            this.MainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMergeCount)).BeginInit();
            this.pannelScouts.SuspendLayout();
            this.pannelPlayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(9, 77);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(58, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "合成次数:";
            // 
            // btnStartMerge
            // 
            this.btnStartMerge.Location = new System.Drawing.Point(128, 71);
            this.btnStartMerge.Name = "btnStartMerge";
            this.btnStartMerge.Size = new System.Drawing.Size(75, 25);
            this.btnStartMerge.TabIndex = 3;
            this.btnStartMerge.Text = "开始合成";
            this.btnStartMerge.UseVisualStyleBackColor = true;
            this.btnStartMerge.Click += new System.EventHandler(this.StartMerge_Click);
            // 
            // MainContainer
            // 
            this.MainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainContainer.Location = new System.Drawing.Point(0, 0);
            this.MainContainer.Name = "MainContainer";
            this.MainContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // MainContainer.Panel1
            // 
            this.MainContainer.Panel1.Controls.Add(this.numMergeCount);
            this.MainContainer.Panel1.Controls.Add(this.pannelScouts);
            this.MainContainer.Panel1.Controls.Add(this.pannelPlayer);
            this.MainContainer.Panel1.Controls.Add(this.btnStartMerge);
            this.MainContainer.Panel1.Controls.Add(this.Label1);
            // 
            // MainContainer.Panel2
            // 
            this.MainContainer.Panel2.Controls.Add(this.txtResult);
            this.MainContainer.Size = new System.Drawing.Size(207, 290);
            this.MainContainer.SplitterDistance = 100;
            this.MainContainer.TabIndex = 4;
            // 
            // numMergeCount
            // 
            this.numMergeCount.Location = new System.Drawing.Point(73, 75);
            this.numMergeCount.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numMergeCount.Name = "numMergeCount";
            this.numMergeCount.Size = new System.Drawing.Size(49, 20);
            this.numMergeCount.TabIndex = 12;
            this.numMergeCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pannelScouts
            // 
            this.pannelScouts.Controls.Add(this.comboScoutItemCount);
            this.pannelScouts.Controls.Add(this.label3);
            this.pannelScouts.Location = new System.Drawing.Point(3, 3);
            this.pannelScouts.Name = "pannelScouts";
            this.pannelScouts.Size = new System.Drawing.Size(200, 62);
            this.pannelScouts.TabIndex = 11;
            // 
            // comboScoutItemCount
            // 
            this.comboScoutItemCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScoutItemCount.FormattingEnabled = true;
            this.comboScoutItemCount.Items.AddRange(new object[] {
            "2",
            "3",
            "4",
            "5"});
            this.comboScoutItemCount.Location = new System.Drawing.Point(136, 8);
            this.comboScoutItemCount.Name = "comboScoutItemCount";
            this.comboScoutItemCount.Size = new System.Drawing.Size(51, 21);
            this.comboScoutItemCount.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "每次使用道具个数:";
            // 
            // pannelPlayer
            // 
            this.pannelPlayer.Controls.Add(this.comboPlayerItemCount);
            this.pannelPlayer.Controls.Add(this.chkMergeSafePlayer);
            this.pannelPlayer.Controls.Add(this.Label2);
            this.pannelPlayer.Location = new System.Drawing.Point(3, 3);
            this.pannelPlayer.Name = "pannelPlayer";
            this.pannelPlayer.Size = new System.Drawing.Size(200, 62);
            this.pannelPlayer.TabIndex = 10;
            // 
            // comboPlayerItemCount
            // 
            this.comboPlayerItemCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPlayerItemCount.FormattingEnabled = true;
            this.comboPlayerItemCount.Items.AddRange(new object[] {
            "2",
            "3",
            "4",
            "5"});
            this.comboPlayerItemCount.Location = new System.Drawing.Point(133, 8);
            this.comboPlayerItemCount.Name = "comboPlayerItemCount";
            this.comboPlayerItemCount.Size = new System.Drawing.Size(51, 21);
            this.comboPlayerItemCount.TabIndex = 7;
            // 
            // chkMergeSafePlayer
            // 
            this.chkMergeSafePlayer.AutoSize = true;
            this.chkMergeSafePlayer.Location = new System.Drawing.Point(12, 37);
            this.chkMergeSafePlayer.Name = "chkMergeSafePlayer";
            this.chkMergeSafePlayer.Size = new System.Drawing.Size(98, 17);
            this.chkMergeSafePlayer.TabIndex = 9;
            this.chkMergeSafePlayer.Text = "特训合成保险";
            this.chkMergeSafePlayer.UseVisualStyleBackColor = true;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(9, 11);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(118, 13);
            this.Label2.TabIndex = 8;
            this.Label2.Text = "每次使用训练卡个数:";
            // 
            // txtResult
            // 
            this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResult.Location = new System.Drawing.Point(0, 0);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResult.Size = new System.Drawing.Size(207, 186);
            this.txtResult.TabIndex = 0;
            // 
            // MergeObjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(207, 290);
            this.Controls.Add(this.MainContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MergeObjectForm";
            this.Text = "合成";
            this.MainContainer.Panel1.ResumeLayout(false);
            this.MainContainer.Panel1.PerformLayout();
            this.MainContainer.Panel2.ResumeLayout(false);
            this.MainContainer.Panel2.PerformLayout();
            this.MainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMergeCount)).EndInit();
            this.pannelScouts.ResumeLayout(false);
            this.pannelScouts.PerformLayout();
            this.pannelPlayer.ResumeLayout(false);
            this.pannelPlayer.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Load is hooked here because the mode constructors chain to this one before they set
        /// m_IsPlayerItem, and Load fires only later, once those fields are set.
        /// </summary>
        public MergeObjectForm()
        {
            InitializeComponent();
            Load += MergeObjectForm_Load;
        }

        public MergeObjectForm(AccountData ad, BagItem item)
            : this()
        {
            m_IsPlayerItem = true;
            m_account = ad;
            m_item = item;
        }
        public MergeObjectForm(AccountData ad, BagItem item, List<BagItem> listLuck)
            : this()
        {
            m_IsPlayerItem = false;
            m_account = ad;
            m_item = item;
            m_listLucks = listLuck;
        }

        /// <summary>
        /// A click while idle sets the flag and runs RunMerge synchronously. A click during a run
        /// arrives through DoEvents inside that call, clears the flag and resets the caption; the
        /// outer call then returns and resets them again.
        /// </summary>
        private void StartMerge_Click(Object sender, EventArgs e)
        {
            try
            {
                m_nMergeCount = (int)numMergeCount.Value;
                m_bIsMerging = !m_bIsMerging;
                if (m_bIsMerging)
                {
                    btnStartMerge.Text = "停止合成";
                    RunMerge();
                    // The run is over, finished or stopped: the next click starts a new one.
                    m_bIsMerging = false;
                    btnStartMerge.Text = "开始合成";
                }
                else
                {
                    btnStartMerge.Text = "开始合成";
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Sends one POST to Bag.aspx under BaseUrl per round, for at most m_nMergeCount rounds. A
        /// reply counts as a success when splitting it on '|' gives at least two fields and the
        /// first has ten or more characters: "0123456789|x" succeeds and "err" fails.
        /// </summary>
        private void RunMerge()
        {
            byte[] bRecvBody;
            string sResult;

            MyWebRR myWebRR = new MyWebRR();

            if (m_IsPlayerItem)//如果是选手
            {
                int useSafe = 0;
                int nFailCount = 0;
                int nSuccessCount = 0;
                // The counters in this text are later patched in place with Replace, and the
                // marker characters passed to getStrbyIndex come from this template, so the
                // template and those markers must change together.
                txtResult.Text = DateAndTime.Now.ToString() + "\r\n" + "开始合成 " + "设定合成次数:" + m_nMergeCount + "\r\n合成进度:0/" + m_nMergeCount + "\r\n" + "成功:0  失败:0 \r\n";

                long item1 = m_item.ItemID;
                long item2 = m_item.ItemID;
                // The combo lists 2 to 5 in order, so index 0 gives 2 and index 3 gives 5.
                int itemCount = comboPlayerItemCount.SelectedIndex + 2;
                if (chkMergeSafePlayer.Checked)
                {
                    useSafe = 1;
                }
                // The body is built once before the loop, so the card count and the insurance
                // choice stay fixed for the whole run even if the controls change.
                string strPostData = "para=15&prop1=" + item1 + "&prop2=" + item2 + "&luckcard=" + itemCount + "&luckCareIDList=&isInsure=" + useSafe + "&ComposeType=0&itemCount=" + itemCount;
                string strResult = "";
                for (int i = 1; (m_bIsMerging & (i <= m_nMergeCount)); i++)
                {
                    // Lets the text box repaint and a stop click be handled between requests.
                    System.Windows.Forms.Application.DoEvents();
                    txtResult.Text = txtResult.Text.Replace(MyAPI.getStrbyIndex(txtResult.Text, "进", "/"), "度:" + i);
                    try
                    {
                        bRecvBody = new byte[0];
                        sResult = "";
                        myWebRR.MySend_Recv("POST", GameServerConfig.BaseUrl + "Bag.aspx", strPostData, ref bRecvBody, m_account.Cookies, ref strResult, true, true, ref sResult);
                        string[] s = strResult.Split('|');
                        // An empty answer, from a failed request, counts as a failed merge.
                        if (s.Length > 1 && s[0].Length >= 10)
                        {
                            nSuccessCount = nSuccessCount + 1;
                            txtResult.Text = txtResult.Text.Replace(MyAPI.getStrbyIndex(txtResult.Text, "\r\n成", " "), "功:" + nSuccessCount);
                        }
                        else
                        {
                            nFailCount = nFailCount + 1;
                            txtResult.Text = txtResult.Text.Replace(MyAPI.getStrbyIndex(txtResult.Text, "失", " "), "败:" + nFailCount);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            else//如果是球探
            {
                // Advanced before each request, so the loop still sends at most m_nMergeCount
                // requests; a count of 0 sends none.
                int mergeIndex = 1;
                string strResult = "";
                int itemCount = comboScoutItemCount.SelectedIndex + 2;
                if (itemCount == 0)
                {
                    itemCount = 2;
                }
                string luckCardIdList = "***";
                long itemId = m_item.ItemID;
                int nFailCount = 0;
                int nSuccessCount = 0;
                txtResult.Text = DateAndTime.Now + "\r\n" + "开始合成 " + "设定合成次数:" + m_nMergeCount + "\r\n合成进度:0/" + m_nMergeCount + "\r\n" + "成功:0  失败:0 \r\n";
                while ((m_bIsMerging & (mergeIndex <= m_nMergeCount)))
                {
                    System.Windows.Forms.Application.DoEvents();
                    txtResult.Text = txtResult.Text.Replace(MyAPI.getStrbyIndex(txtResult.Text, "进", "/"), "度:" + mergeIndex);
                    mergeIndex = mergeIndex + 1;
                    try
                    {
                        bRecvBody = new byte[0];
                        sResult = "";
                        // Unlike the player request, luckcard is fixed at 3, insurance is off,
                        // ComposeType is 1, and only itemCount follows the combo.
                        myWebRR.MySend_Recv("POST", GameServerConfig.BaseUrl + "Bag.aspx", "para=15&prop1=" + itemId + "&prop2=" + itemId + "&luckcard=" + 3 + "&luckCareIDList=" + luckCardIdList
                            + "&isInsure=0&ComposeType=1&itemCount=" + itemCount, ref bRecvBody, m_account.Cookies, ref strResult, true, true, ref sResult);
                        string[] s = strResult.Split('|');
                        // An empty answer, from a failed request, counts as a failed merge.
                        if (s.Length > 1 && s[0].Length >= 10)
                        {
                            nSuccessCount = nSuccessCount + 1;
                            txtResult.Text = txtResult.Text.Replace(MyAPI.getStrbyIndex(txtResult.Text, "\r\n成", " "), "功:" + nSuccessCount);
                        }
                        else
                        {
                            nFailCount = nFailCount + 1;
                            txtResult.Text = txtResult.Text.Replace(MyAPI.getStrbyIndex(txtResult.Text, "失", " "), "败:" + nFailCount);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Both panels sit at the same spot, so the unused one is hidden. Selecting index 0 also
        /// matters: with nothing selected, SelectedIndex + 2 would be -1 + 2 = 1.
        /// </summary>
        private void MergeObjectForm_Load(object sender, EventArgs e)
        {
            if(m_IsPlayerItem)
            {
                pannelScouts.Visible = false;
                comboPlayerItemCount.SelectedIndex = 0;
            }
            else
            {
                pannelPlayer.Visible = false;
                comboScoutItemCount.SelectedIndex = 0;
            }
        }
    }
}
