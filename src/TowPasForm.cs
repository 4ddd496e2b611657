/*
 * Modal dialog that shows an account label and a masked password box. Enter and Escape map to OK
 * and Cancel, and the caller reads TowPassword after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BasketballHelper
{
    /// <summary>
    /// 二级密码输入框：显示账号，输入的密码在确定后由 TowPassword 取得
    /// </summary>
    public class TowPasForm : Form
    {
        private Label lblAccount;
        private Label label1;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public TowPasForm(string strAccountDisplay)
        {
            InitializeComponent();
            lblAccount.Text = strAccountDisplay;
        }

        /// <summary>
        /// Returns the box's raw text, which is empty when nothing was typed.
        /// </summary>
        public string TowPassword
        {
            get { return txtPassword.Text; }
        }

        private void InitializeComponent()
        {
            this.lblAccount = new Label();
            this.label1 = new Label();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new Point(12, 12);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new Size(0, 13);
            this.lblAccount.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(58, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "二级密码:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(76, 37);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(120, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(40, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(121, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // TowPasForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(210, 105);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAccount);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TowPasForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "二级密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
