namespace BasketballHelper
{
    partial class ChargeForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {

            }
            finally {
                base.Dispose(disposing);
            }
            
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChargeForm));
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.txtCardID = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.linkPurchseUrl = new System.Windows.Forms.LinkLabel();
            this.btnChargeSingle = new System.Windows.Forms.Button();
            this.mainTab = new System.Windows.Forms.TabControl();
            this.tabPageSingle = new System.Windows.Forms.TabPage();
            this.lblSingleResult = new System.Windows.Forms.Label();
            this.tabPageBatch = new System.Windows.Forms.TabPage();
            this.MainContainer = new System.Windows.Forms.SplitContainer();
            this.mainListView = new BasketballHelper.ListViewEx();
            this.chAccount = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chGM = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chResult = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chCard = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chPassword = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.linkBuyService = new System.Windows.Forms.LinkLabel();
            this.btnImportCard = new System.Windows.Forms.Button();
            this.Label4 = new System.Windows.Forms.Label();
            this.btnChargeBatch = new System.Windows.Forms.Button();
            this.mainTab.SuspendLayout();
            this.tabPageSingle.SuspendLayout();
            this.tabPageBatch.SuspendLayout();
            this.MainContainer.Panel1.SuspendLayout();
            this.MainContainer.Panel2.SuspendLayout();
            this.MainContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(68, 14);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.ReadOnly = true;
            this.txtAccount.Size = new System.Drawing.Size(143, 20);
            this.txtAccount.TabIndex = 0;
            // 
            // txtCardID
            // 
            this.txtCardID.Location = new System.Drawing.Point(68, 43);
            this.txtCardID.Name = "txtCardID";
            this.txtCardID.Size = new System.Drawing.Size(143, 20);
            this.txtCardID.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(68, 73);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(143, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(22, 20);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(34, 13);
            this.Label1.TabIndex = 3;
            this.Label1.Text = "账号:";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(23, 49);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(34, 13);
            this.Label2.TabIndex = 4;
            this.Label2.Text = "卡号:";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(22, 78);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(34, 13);
            this.Label3.TabIndex = 5;
            this.Label3.Text = "密码:";
            // 
            // linkPurchseUrl
            // 
            this.linkPurchseUrl.AutoSize = true;
            this.linkPurchseUrl.Location = new System.Drawing.Point(8, 118);
            this.linkPurchseUrl.Name = "linkPurchseUrl";
            this.linkPurchseUrl.Size = new System.Drawing.Size(67, 13);
            this.linkPurchseUrl.TabIndex = 6;
            this.linkPurchseUrl.TabStop = true;
            this.linkPurchseUrl.Text = "购买充值卡";
            this.linkPurchseUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPurchase_LinkClicked);
            // 
            // btnChargeSingle
            // 
            this.btnChargeSingle.Location = new System.Drawing.Point(106, 111);
            this.btnChargeSingle.Name = "btnChargeSingle";
            this.btnChargeSingle.Size = new System.Drawing.Size(104, 26);
            this.btnChargeSingle.TabIndex = 7;
            this.btnChargeSingle.Text = "确定充值";
            this.btnChargeSingle.UseVisualStyleBackColor = true;
            this.btnChargeSingle.Click += new System.EventHandler(this.btnChargeSingle_Click);
            // 
            // mainTab
            // 
            this.mainTab.Controls.Add(this.tabPageSingle);
            this.mainTab.Controls.Add(this.tabPageBatch);
            this.mainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTab.Location = new System.Drawing.Point(0, 0);
            this.mainTab.Name = "mainTab";
            this.mainTab.SelectedIndex = 0;
            this.mainTab.Size = new System.Drawing.Size(476, 220);
            this.mainTab.TabIndex = 8;
            this.mainTab.SelectedIndexChanged += new System.EventHandler(this.MainTab_SelectedIndexChanged);
            // 
            // tabPageSingle
            // 
            this.tabPageSingle.Controls.Add(this.lblSingleResult);
            this.tabPageSingle.Controls.Add(this.Label1);
            this.tabPageSingle.Controls.Add(this.btnChargeSingle);
            this.tabPageSingle.Controls.Add(this.txtAccount);
            this.tabPageSingle.Controls.Add(this.linkPurchseUrl);
            this.tabPageSingle.Controls.Add(this.txtCardID);
            this.tabPageSingle.Controls.Add(this.Label3);
            this.tabPageSingle.Controls.Add(this.txtPassword);
            this.tabPageSingle.Controls.Add(this.Label2);
            this.tabPageSingle.Location = new System.Drawing.Point(4, 22);
            this.tabPageSingle.Name = "tabPageSingle";
            this.tabPageSingle.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSingle.Size = new System.Drawing.Size(468, 194);
            this.tabPageSingle.TabIndex = 0;
            this.tabPageSingle.Text = "选中账号充值";
            this.tabPageSingle.UseVisualStyleBackColor = true;
            // 
            // lblSingleResult
            // 
            this.lblSingleResult.AutoSize = true;
            this.lblSingleResult.ForeColor = System.Drawing.Color.Red;
            this.lblSingleResult.Location = new System.Drawing.Point(21, 156);
            this.lblSingleResult.Name = "lblSingleResult";
            this.lblSingleResult.Size = new System.Drawing.Size(0, 13);
            this.lblSingleResult.TabIndex = 8;
            // 
            // tabPageBatch
            // 
            this.tabPageBatch.Controls.Add(this.MainContainer);
            this.tabPageBatch.Location = new System.Drawing.Point(4, 22);
            this.tabPageBatch.Name = "tabPageBatch";
            this.tabPageBatch.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBatch.Size = new System.Drawing.Size(468, 194);
            this.tabPageBatch.TabIndex = 1;
            this.tabPageBatch.Text = "批量充值";
            this.tabPageBatch.UseVisualStyleBackColor = true;
            // 
            // MainContainer
            // 
            this.MainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainContainer.Location = new System.Drawing.Point(3, 3);
            this.MainContainer.Name = "MainContainer";
            this.MainContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // MainContainer.Panel1
            // 
            this.MainContainer.Panel1.Controls.Add(this.mainListView);
            // 
            // MainContainer.Panel2
            // 
            this.MainContainer.Panel2.Controls.Add(this.linkBuyService);
            this.MainContainer.Panel2.Controls.Add(this.btnImportCard);
            this.MainContainer.Panel2.Controls.Add(this.Label4);
            this.MainContainer.Panel2.Controls.Add(this.btnChargeBatch);
            this.MainContainer.Size = new System.Drawing.Size(462, 188);
            this.MainContainer.SplitterDistance = 132;
            this.MainContainer.TabIndex = 4;
            // 
            // mainListView
            // 
            this.mainListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainListView.CheckBoxes = true;
            this.mainListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chAccount,
            this.chGM,
            this.chResult,
            this.chCard,
            this.chPassword});
            this.mainListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainListView.FullRowSelect = true;
            this.mainListView.Location = new System.Drawing.Point(0, 0);
            this.mainListView.Name = "mainListView";
            this.mainListView.Size = new System.Drawing.Size(462, 132);
            this.mainListView.TabIndex = 0;
            this.mainListView.UseCompatibleStateImageBehavior = false;
            this.mainListView.View = System.Windows.Forms.View.Details;
            // 
            // chAccount
            // 
            this.chAccount.Text = "账号";
            this.chAccount.Width = 87;
            // 
            // chGM
            // 
            this.chGM.Text = "经理名";
            this.chGM.Width = 55;
            // 
            // chResult
            // 
            this.chResult.Text = "结果";
            this.chResult.Width = 46;
            // 
            // chCard
            // 
            this.chCard.Text = "卡号";
            this.chCard.Width = 119;
            // 
            // chPassword
            // 
            this.chPassword.Text = "密码";
            this.chPassword.Width = 110;
            // 
            // linkBuyService
            // 
            this.linkBuyService.AutoSize = true;
            this.linkBuyService.LinkColor = System.Drawing.Color.Red;
            this.linkBuyService.Location = new System.Drawing.Point(188, 28);
            this.linkBuyService.Name = "linkBuyService";
            this.linkBuyService.Size = new System.Drawing.Size(67, 13);
            this.linkBuyService.TabIndex = 4;
            this.linkBuyService.TabStop = true;
            this.linkBuyService.Text = "购买充值卡";
            this.linkBuyService.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBuyService_LinkClicked);
            // 
            // btnImportCard
            // 
            this.btnImportCard.Location = new System.Drawing.Point(5, 5);
            this.btnImportCard.Name = "btnImportCard";
            this.btnImportCard.Size = new System.Drawing.Size(71, 26);
            this.btnImportCard.TabIndex = 1;
            this.btnImportCard.Text = "输入卡密";
            this.btnImportCard.UseVisualStyleBackColor = true;
            this.btnImportCard.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(261, 5);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(196, 48);
            this.Label4.TabIndex = 3;
            this.Label4.Text = "使用方法: 点击输入卡密，将自动领卡页面获取的卡密粘贴即可";
            // 
            // btnChargeBatch
            // 
            this.btnChargeBatch.Location = new System.Drawing.Point(82, 5);
            this.btnChargeBatch.Name = "btnChargeBatch";
            this.btnChargeBatch.Size = new System.Drawing.Size(71, 26);
            this.btnChargeBatch.TabIndex = 2;
            this.btnChargeBatch.Text = "确定充值";
            this.btnChargeBatch.UseVisualStyleBackColor = true;
            this.btnChargeBatch.Click += new System.EventHandler(this.btnChargeBatch_Click);
            // 
            // ChargeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 220);
            this.Controls.Add(this.mainTab);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChargeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "账号充值";
            this.mainTab.ResumeLayout(false);
            this.tabPageSingle.ResumeLayout(false);
            this.tabPageSingle.PerformLayout();
            this.tabPageBatch.ResumeLayout(false);
            this.MainContainer.Panel1.ResumeLayout(false);
            this.MainContainer.Panel2.ResumeLayout(false);
            this.MainContainer.Panel2.PerformLayout();
            this.MainContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnChargeSingle;
        private System.Windows.Forms.Button btnImportCard;
        private System.Windows.Forms.Button btnChargeBatch;
        private System.Windows.Forms.ColumnHeader chAccount;
        private System.Windows.Forms.ColumnHeader chGM;
        private System.Windows.Forms.ColumnHeader chCard;
        private System.Windows.Forms.ColumnHeader chPassword;
        private System.Windows.Forms.ColumnHeader chResult;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.LinkLabel linkPurchseUrl;
        private ListViewEx mainListView;
        private System.Windows.Forms.SplitContainer MainContainer;
        private System.Windows.Forms.TabControl mainTab;
        private System.Windows.Forms.TabPage tabPageSingle;
        private System.Windows.Forms.TabPage tabPageBatch;
        private System.Windows.Forms.TextBox txtAccount;
        private System.Windows.Forms.TextBox txtCardID;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblSingleResult;
        private System.Windows.Forms.LinkLabel linkBuyService;
    }
}
