/*
 * Shows a small window with a read-only text box for the current team and a drop-down listing
 * every account. The drop-down is filled through GameUIUtil.FillAccountsCombox when the form
 * loads. SimpleAccountEntity is the drop-down item type, and HonorAwardTimesEntity supplies the
 * award-streak choices with their display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BasketballHelper
{
    public class FreeChallengeForm : Form
    {
        private AccountData m_current;
        private List<AccountData> m_allAccounts;
        private IContainer components;
        private ComboBox comboAccounts;
        private Label label1;
        private TextBox txtCurrent;

        public FreeChallengeForm(AccountData adCurrent,List<AccountData> ads)
        {
            // InitializeComponent runs first so the controls exist. The accounts are only stored
            // here and are added to the drop-down later, in the Load handler.
            InitializeComponent();
            m_current = adCurrent;
            m_allAccounts = ads;
        }

        private void FreeChallengeForm_Load(object sender, EventArgs e)
        {
            txtCurrent.Text = m_current.GameName;
            GameUIUtil.FillAccountsCombox(comboAccounts,m_allAccounts);
            // The count check guards the assignment, since setting SelectedIndex to 0 on an empty
            // list throws ArgumentOutOfRangeException.
            if (comboAccounts.Items.Count > 0)
                comboAccounts.SelectedIndex = 0; //第一个默认选中
        }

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
            this.comboAccounts = new ComboBox();
            this.label1 = new Label();
            this.txtCurrent = new TextBox();
            this.SuspendLayout();
            // 
            // comboAccounts
            // 
            this.comboAccounts.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboAccounts.FormattingEnabled = true;
            this.comboAccounts.Location = new Point(16, 73);
            this.comboAccounts.Name = "comboAccounts";
            this.comboAccounts.Size = new Size(117, 21);
            this.comboAccounts.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(58, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "当前球队:";
            // 
            // txtCurrent
            // 
            this.txtCurrent.Location = new Point(16, 33);
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.ReadOnly = true;
            this.txtCurrent.Size = new Size(117, 20);
            this.txtCurrent.TabIndex = 2;
            // 
            // FreeChallengeForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 262);
            this.Controls.Add(this.txtCurrent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboAccounts);
            this.Name = "FreeChallengeForm";
            this.Text = "FreeChallengeForm";
            this.Load += new EventHandler(this.FreeChallengeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Drop-down item for one account. ToString returns Name, so the list shows the game name,
    /// while AccountName is the value SelectAccountsComboBox compares.
    /// </summary>
    public class SimpleAccountEntity
    {
        public SimpleAccountEntity(string strName, long lGameID,string strAccountName)
        {
            this.Name = strName;
            this.GameID = lGameID;
            this.AccountName = strAccountName;
        }

        public string Name { get; set; }

        public long GameID { get; set; }

        public string AccountName { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    #region 荣誉赛领奖次数
    /// <summary>
    /// Combox领奖次数项目
    /// </summary>
    public class HonorAwardTimesEntity
    {
        public HonorAwardTimesEntity(HonorAwardTimes times)
        {
            this.AwardTimes = times;
        }

        public HonorAwardTimes AwardTimes { get; set; }

        public override string ToString()
        {
            string str = string.Empty;
            // Maps each value to fixed text. None reads as following the overall setting, and
            // First to Fifth read as collecting the award after one to five straight wins. Any
            // other value leaves str empty and shows as a blank entry.
            switch (this.AwardTimes)
            {
                case HonorAwardTimes.None:
                    {
                        str = "与总设置一致";
                        break;
                    }
                case HonorAwardTimes.First:
                    {
                        str = "连胜1次领奖";
                        break;
                    }
                case HonorAwardTimes.Second:
                    {
                        str = "连胜2次领奖";
                        break;
                    }
                case HonorAwardTimes.Third:
                    {
                        str = "连胜3次领奖";
                        break;
                    }
                case HonorAwardTimes.Fourth:
                    {
                        str = "连胜4次领奖";
                        break;
                    }
                case HonorAwardTimes.Fifth:
                    {
                        str = "连胜5次领奖";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return str;
        }
    }
    #endregion
}
