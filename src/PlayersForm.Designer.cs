using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BasketballHelper
{
	partial class PlayersForm : System.Windows.Forms.Form
	{

		//Form 重写 Dispose，以清理组件列表。
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnFillAbility;
		private BasketballHelper.ListViewEx MainList;
		private ColumnHeader ColumnHeader1;
		private ColumnHeader ColumnHeader2;
		private ColumnHeader ColumnHeader3;
		private GroupBox GroupBox1;
		private System.Windows.Forms.Button btnRefresh;
		private PlayersAbilityListBox chkListAbility;
		private Panel mainPanel;
		private System.Windows.Forms.Button btnTransfer;
		internal ComboBox comboAccounts;
		private Label Label1;
		private ColumnHeader ColumnHeader6;
		private Label Label2;
        private NumericUpDown numUnitPrice;
		//注意: 以下过程是 Windows 窗体设计器所必需的
		//可以使用 Windows 窗体设计器修改此过程。
		//不要使用代码编辑器修改它。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("阵容中", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("替补", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayersForm));
            this.MainList = new BasketballHelper.ListViewEx();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.btnFillAbility = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.chkListAbility = new BasketballHelper.PlayersAbilityListBox();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.comboAccounts = new System.Windows.Forms.ComboBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.numUnitPrice = new System.Windows.Forms.NumericUpDown();
            this.GroupBox1.SuspendLayout();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUnitPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // MainList
            // 
            this.MainList.CheckBoxes = true;
            this.MainList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.ColumnHeader6,
            this.ColumnHeader2,
            this.ColumnHeader3});
            this.MainList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainList.FullRowSelect = true;
            listViewGroup1.Header = "阵容中";
            listViewGroup1.Name = "lvGroupStarters";
            listViewGroup2.Header = "替补";
            listViewGroup2.Name = "lvGroupBench";
            this.MainList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.MainList.HideSelection = false;
            this.MainList.Location = new System.Drawing.Point(3, 16);
            this.MainList.Name = "MainList";
            this.MainList.Size = new System.Drawing.Size(873, 188);
            this.MainList.TabIndex = 0;
            this.MainList.UseCompatibleStateImageBehavior = false;
            this.MainList.View = System.Windows.Forms.View.Details;
            this.MainList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.MainList_ItemChecked);
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "球员名";
            this.ColumnHeader1.Width = 89;
            // 
            // ColumnHeader6
            // 
            this.ColumnHeader6.Text = "等级";
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Text = "位置";
            // 
            // ColumnHeader3
            // 
            this.ColumnHeader3.Text = "能力";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.MainList);
            this.GroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBox1.Location = new System.Drawing.Point(0, 0);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(879, 207);
            this.GroupBox1.TabIndex = 1;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "球员列表";
            // 
            // btnFillAbility
            // 
            this.btnFillAbility.Location = new System.Drawing.Point(370, 213);
            this.btnFillAbility.Name = "btnFillAbility";
            this.btnFillAbility.Size = new System.Drawing.Size(54, 74);
            this.btnFillAbility.TabIndex = 3;
            this.btnFillAbility.Text = "将勾选球员选定能力加到满";
            this.btnFillAbility.UseVisualStyleBackColor = true;
            this.btnFillAbility.Click += new System.EventHandler(this.FillAbility_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(801, 262);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 25);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "刷新>>";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.Refresh_Click);
            // 
            // chkListAbility
            // 
            this.chkListAbility.CheckOnClick = true;
            this.chkListAbility.FormattingEnabled = true;
            this.chkListAbility.Location = new System.Drawing.Point(3, 213);
            this.chkListAbility.MultiColumn = true;
            this.chkListAbility.Name = "chkListAbility";
            this.chkListAbility.Size = new System.Drawing.Size(366, 64);
            this.chkListAbility.TabIndex = 6;
            // 
            // btnTransfer
            // 
            this.btnTransfer.Location = new System.Drawing.Point(430, 262);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(169, 25);
            this.btnTransfer.TabIndex = 7;
            this.btnTransfer.Text = "批量转球员";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.Transfer_Click);
            // 
            // comboAccounts
            // 
            this.comboAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAccounts.FormattingEnabled = true;
            this.comboAccounts.Location = new System.Drawing.Point(430, 234);
            this.comboAccounts.Name = "comboAccounts";
            this.comboAccounts.Size = new System.Drawing.Size(106, 21);
            this.comboAccounts.TabIndex = 8;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(428, 218);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(58, 13);
            this.Label1.TabIndex = 9;
            this.Label1.Text = "目标账号:";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(540, 217);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(46, 13);
            this.Label2.TabIndex = 11;
            this.Label2.Text = "明星点:";
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.numUnitPrice);
            this.mainPanel.Controls.Add(this.Label2);
            this.mainPanel.Controls.Add(this.Label1);
            this.mainPanel.Controls.Add(this.comboAccounts);
            this.mainPanel.Controls.Add(this.btnTransfer);
            this.mainPanel.Controls.Add(this.chkListAbility);
            this.mainPanel.Controls.Add(this.btnRefresh);
            this.mainPanel.Controls.Add(this.btnFillAbility);
            this.mainPanel.Controls.Add(this.GroupBox1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(879, 289);
            this.mainPanel.TabIndex = 1;
            // 
            // numUnitPrice
            // 
            this.numUnitPrice.Location = new System.Drawing.Point(543, 234);
            this.numUnitPrice.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUnitPrice.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUnitPrice.Name = "numUnitPrice";
            this.numUnitPrice.Size = new System.Drawing.Size(79, 20);
            this.numUnitPrice.TabIndex = 12;
            this.numUnitPrice.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // PlayersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(879, 289);
            this.Controls.Add(this.mainPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PlayersForm";
            this.Text = "球员管理";
            this.GroupBox1.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUnitPrice)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
