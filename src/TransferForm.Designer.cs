namespace BasketballHelper
{
    partial class TransferForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferForm));
            this.comboAccounts = new System.Windows.Forms.ComboBox();
            this.groupBoxDestAccount = new System.Windows.Forms.GroupBox();
            this.groupBoxAmount = new System.Windows.Forms.GroupBox();
            this.txtAllAmount = new System.Windows.Forms.TextBox();
            this.numAmount = new System.Windows.Forms.NumericUpDown();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.groupBoxUnitPrize = new System.Windows.Forms.GroupBox();
            this.numUnitPrice = new System.Windows.Forms.NumericUpDown();
            this.groupBoxExchangeObject = new System.Windows.Forms.GroupBox();
            this.comboExchangeObject = new System.Windows.Forms.ComboBox();
            this.lblNotice = new System.Windows.Forms.Label();
            this.mainTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxDestAccount.SuspendLayout();
            this.groupBoxAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAmount)).BeginInit();
            this.groupBoxUnitPrize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUnitPrice)).BeginInit();
            this.groupBoxExchangeObject.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboAccounts
            // 
            this.comboAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAccounts.FormattingEnabled = true;
            this.comboAccounts.Location = new System.Drawing.Point(3, 18);
            this.comboAccounts.Name = "comboAccounts";
            this.comboAccounts.Size = new System.Drawing.Size(121, 21);
            this.comboAccounts.TabIndex = 0;
            this.mainTip.SetToolTip(this.comboAccounts, "转移目标账号,此账号需要有足够的明星点");
            this.comboAccounts.SelectedIndexChanged += new System.EventHandler(this.comboAccounts_SelectedIndexChanged);
            // 
            // groupBoxDestAccount
            // 
            this.groupBoxDestAccount.Controls.Add(this.comboAccounts);
            this.groupBoxDestAccount.Location = new System.Drawing.Point(11, 76);
            this.groupBoxDestAccount.Name = "groupBoxDestAccount";
            this.groupBoxDestAccount.Size = new System.Drawing.Size(130, 47);
            this.groupBoxDestAccount.TabIndex = 1;
            this.groupBoxDestAccount.TabStop = false;
            this.groupBoxDestAccount.Text = "转移目标账号";
            // 
            // groupBoxAmount
            // 
            this.groupBoxAmount.Controls.Add(this.txtAllAmount);
            this.groupBoxAmount.Controls.Add(this.numAmount);
            this.groupBoxAmount.Location = new System.Drawing.Point(152, 13);
            this.groupBoxAmount.Name = "groupBoxAmount";
            this.groupBoxAmount.Size = new System.Drawing.Size(129, 56);
            this.groupBoxAmount.TabIndex = 2;
            this.groupBoxAmount.TabStop = false;
            this.groupBoxAmount.Text = "转移数量";
            // 
            // txtAllAmount
            // 
            this.txtAllAmount.Location = new System.Drawing.Point(17, 21);
            this.txtAllAmount.Name = "txtAllAmount";
            this.txtAllAmount.ReadOnly = true;
            this.txtAllAmount.Size = new System.Drawing.Size(93, 20);
            this.txtAllAmount.TabIndex = 1;
            this.txtAllAmount.Text = "最大数量";
            // 
            // numAmount
            // 
            this.numAmount.Location = new System.Drawing.Point(17, 22);
            this.numAmount.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numAmount.Name = "numAmount";
            this.numAmount.Size = new System.Drawing.Size(93, 20);
            this.numAmount.TabIndex = 0;
            this.numAmount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnTransfer
            // 
            this.btnTransfer.Location = new System.Drawing.Point(201, 129);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(80, 37);
            this.btnTransfer.TabIndex = 3;
            this.btnTransfer.Text = "闪电转移";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // groupBoxUnitPrize
            // 
            this.groupBoxUnitPrize.Controls.Add(this.numUnitPrice);
            this.groupBoxUnitPrize.Location = new System.Drawing.Point(12, 13);
            this.groupBoxUnitPrize.Name = "groupBoxUnitPrize";
            this.groupBoxUnitPrize.Size = new System.Drawing.Size(129, 56);
            this.groupBoxUnitPrize.TabIndex = 4;
            this.groupBoxUnitPrize.TabStop = false;
            this.groupBoxUnitPrize.Text = "转移单价";
            // 
            // numUnitPrice
            // 
            this.numUnitPrice.Location = new System.Drawing.Point(16, 22);
            this.numUnitPrice.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numUnitPrice.Name = "numUnitPrice";
            this.numUnitPrice.Size = new System.Drawing.Size(97, 20);
            this.numUnitPrice.TabIndex = 1;
            this.numUnitPrice.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // groupBoxExchangeObject
            // 
            this.groupBoxExchangeObject.Controls.Add(this.comboExchangeObject);
            this.groupBoxExchangeObject.Location = new System.Drawing.Point(151, 76);
            this.groupBoxExchangeObject.Name = "groupBoxExchangeObject";
            this.groupBoxExchangeObject.Size = new System.Drawing.Size(130, 47);
            this.groupBoxExchangeObject.TabIndex = 5;
            this.groupBoxExchangeObject.TabStop = false;
            this.groupBoxExchangeObject.Text = "交换物品";
            // 
            // comboExchangeObject
            // 
            this.comboExchangeObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExchangeObject.Enabled = false;
            this.comboExchangeObject.FormattingEnabled = true;
            this.comboExchangeObject.Location = new System.Drawing.Point(7, 18);
            this.comboExchangeObject.Name = "comboExchangeObject";
            this.comboExchangeObject.Size = new System.Drawing.Size(117, 21);
            this.comboExchangeObject.TabIndex = 0;
            this.mainTip.SetToolTip(this.comboExchangeObject, "如果不想明星点转移,可在此选中任意物品,将金币转回目标账号");
            // 
            // lblNotice
            // 
            this.lblNotice.ForeColor = System.Drawing.Color.Red;
            this.lblNotice.Location = new System.Drawing.Point(9, 129);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(186, 39);
            this.lblNotice.TabIndex = 6;
            this.lblNotice.Text = "注意:转移时由于网络原因可能会出现延迟,建议不要把单价定的太低,以免给人秒了!";
            // 
            // mainTip
            // 
            this.mainTip.AutomaticDelay = 100;
            this.mainTip.AutoPopDelay = 5000;
            this.mainTip.InitialDelay = 100;
            this.mainTip.IsBalloon = true;
            this.mainTip.ReshowDelay = 20;
            // 
            // TransferForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(293, 178);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.groupBoxExchangeObject);
            this.Controls.Add(this.groupBoxUnitPrize);
            this.Controls.Add(this.btnTransfer);
            this.Controls.Add(this.groupBoxAmount);
            this.Controls.Add(this.groupBoxDestAccount);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TransferForm";
            this.Text = "闪电转移";
            this.groupBoxDestAccount.ResumeLayout(false);
            this.groupBoxAmount.ResumeLayout(false);
            this.groupBoxAmount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAmount)).EndInit();
            this.groupBoxUnitPrize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUnitPrice)).EndInit();
            this.groupBoxExchangeObject.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblNotice;
        private System.Windows.Forms.NumericUpDown numUnitPrice;
        private System.Windows.Forms.NumericUpDown numAmount;
        private System.Windows.Forms.GroupBox groupBoxUnitPrize;
        private System.Windows.Forms.GroupBox groupBoxAmount;
        private System.Windows.Forms.GroupBox groupBoxDestAccount;
        private System.Windows.Forms.GroupBox groupBoxExchangeObject;
        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.ComboBox comboExchangeObject;
        internal System.Windows.Forms.ComboBox comboAccounts;
        private System.Windows.Forms.ToolTip mainTip;
        private System.Windows.Forms.TextBox txtAllAmount;
    }
}
