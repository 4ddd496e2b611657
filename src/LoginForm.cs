/*
 * Sign-in window for the helper. A login click checks the fields, locks the inputs and runs
 * GameHelper.LoginAccountAdv on a new thread. The result is sent back to the UI thread, which
 * either raises LoginSucc or shows the message and unlocks the inputs. A RegisterCtrl panel can be
 * shown in place of the sign-in fields, and it fills them in after a successful registration.
 * Closing the form always saves settings, and it raises NeedClose unless CloseLogin(false) was
 * used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BasketballHelper
{

    public class LoginForm : Form
    {
        private IContainer components;
        private Panel mainPannel;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button btnLogin;
        private Label lblState;
        private Label label2;
        private Label label1;
        private LinkLabel linkRegister;
        private CheckBox chkRemember;
        /// <summary>
        /// Backing delegates for the NeedClose and LoginSucc events, updated only through the
        /// lock-free accessors below.
        /// </summary>
        private NeedCloseHandler needCloseHandler;
        private LoginSuccHandler loginSuccHandler;
        /// <summary>
        /// Decides whether closing counts as an exit request; the constructor sets it to true, so
        /// closing from the title bar raises NeedClose.
        /// </summary>
        private bool m_CloseByUser;
        private RegisterCtrl m_regCtrl;

        public LoginForm()
	    {
            this.InitializeComponent();
            // The register control is built with this form and reports back through NeedClose,
            // which is handled by m_regCtrl_NeedClose.
            this.m_regCtrl = new RegisterCtrl(this);
            this.m_regCtrl.NeedClose += new RegisterCtrl.CloseHandler(this.m_regCtrl_NeedClose);
            this.m_CloseByUser = true;
            base.FormClosed += new FormClosedEventHandler(LoginForm_FormClosed);
	    }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));
            this.mainPannel = new Panel();
            this.chkRemember = new CheckBox();
            this.linkRegister = new LinkLabel();
            this.lblState = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.txtUserName = new TextBox();
            this.txtPassword = new TextBox();
            this.btnLogin = new Button();
            this.mainPannel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPannel
            // 
            this.mainPannel.Controls.Add(this.chkRemember);
            this.mainPannel.Controls.Add(this.linkRegister);
            this.mainPannel.Controls.Add(this.lblState);
            this.mainPannel.Controls.Add(this.label2);
            this.mainPannel.Controls.Add(this.label1);
            this.mainPannel.Controls.Add(this.txtUserName);
            this.mainPannel.Controls.Add(this.txtPassword);
            this.mainPannel.Controls.Add(this.btnLogin);
            this.mainPannel.Dock = DockStyle.Fill;
            this.mainPannel.Location = new Point(0, 0);
            this.mainPannel.Name = "mainPannel";
            this.mainPannel.Size = new Size(239, 224);
            this.mainPannel.TabIndex = 0;
            // 
            // chkRemember
            // 
            this.chkRemember.AutoSize = true;
            this.chkRemember.Location = new Point(97, 131);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.Size = new Size(72, 16);
            this.chkRemember.TabIndex = 8;
            this.chkRemember.Text = "记住密码";
            this.chkRemember.UseVisualStyleBackColor = true;
            // 
            // linkRegister
            // 
            this.linkRegister.AutoSize = true;
            this.linkRegister.Location = new Point(36, 163);
            this.linkRegister.Name = "linkRegister";
            this.linkRegister.Size = new Size(53, 12);
            this.linkRegister.TabIndex = 7;
            this.linkRegister.TabStop = true;
            this.linkRegister.Text = "免费注册";
            this.linkRegister.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkRegister_LinkClicked);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.ForeColor = Color.FromArgb(128, 128, 255);
            this.lblState.Location = new Point(45, 25);
            this.lblState.Name = "lblState";
            this.lblState.Size = new Size(137, 12);
            this.lblState.TabIndex = 6;
            this.lblState.Text = "使用全能助手需要先登录";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(57, 97);
            this.label2.Name = "label2";
            this.label2.Size = new Size(35, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "密码:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(45, 61);
            this.label1.Name = "label1";
            this.label1.Size = new Size(47, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "用户名:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(97, 58);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(100, 21);
            this.txtUserName.TabIndex = 1;
            this.txtUserName.TextChanged += new EventHandler(this.txtUserName_TextChanged);
            this.txtUserName.KeyPress += new KeyPressEventHandler(this.txtUserName_KeyPress);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(97, 94);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(100, 21);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.KeyPress += new KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(122, 158);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "登录";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(239, 224);
            this.Controls.Add(this.mainPannel);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.LoginForm_Load);
            this.KeyPress += new KeyPressEventHandler(this.LoginForm_KeyPress);
            this.mainPannel.ResumeLayout(false);
            this.mainPannel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Undoes linkRegister_LinkClicked by hiding the register control and re-enabling the
        /// sign-in panel. The credentials are copied into the fields only when registration
        /// succeeded.
        /// </summary>
        private void m_regCtrl_NeedClose(object o, RegisterCtrl.NeedCloseEventArgs e)
        {
            this.m_regCtrl.EndShow();
            this.mainPannel.Enabled = true;
            if (e.Success)
            {
                this.txtUserName.Text = e.Name;
                this.txtPassword.Text = e.Password;
            }
        }

        private void linkRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.m_regCtrl.BeginShow();
            // The sign-in panel stays disabled while the register control is shown, so only that
            // control takes input.
            this.mainPannel.Enabled = false;
        }

        private void LoginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are saved before NeedClose is raised, so handlers that end the program find
            // them already stored.
            this.SaveSettings();
            if (this.m_CloseByUser)
            {
                this.OnNeedExit();
            }
        }

        private void OnNeedExit()
        {
            if (this.needCloseHandler != null)
            {
                this.needCloseHandler.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Passing false closes the form quietly, without raising NeedClose; the default of true
        /// behaves like the user closing it.
        /// </summary>
        public void CloseLogin(bool bByUser = true)
        {
            this.m_CloseByUser = bByUser;
            base.Close();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The colour is set before validation, so both the error texts and the progress text
            // below are shown in red.
            this.lblState.ForeColor = Color.Red;
            string userName = this.txtUserName.Text;
            string password = this.txtPassword.Text;
            // IsNullOrEmpty rejects only null and empty text; a name made only of spaces passes on
            // to the login call.
            if (string.IsNullOrEmpty(userName))
            {
                this.lblState.Text = "用户名不能为空";
                this.txtUserName.Focus();
            }
            else if (string.IsNullOrEmpty(password))
            {
                this.lblState.Text = "密码不能为空";
                this.txtPassword.Focus();
            }
            else
            {
                this.lblState.Text = "登录中，请稍候...";
                // The inputs stay locked while the worker thread runs; only the failure branch of
                // OnLoginResult unlocks them, which stops a second login from starting.
                this.txtPassword.Enabled = false;
                this.txtUserName.Enabled = false;
                this.chkRemember.Enabled = false;
                this.btnLogin.Enabled = false;
                this.linkRegister.Enabled = false;
                try
                {
                    // The lambda captures the texts read above, so the worker never touches the
                    // controls. The catch covers only a failure to start the thread, not
                    // exceptions thrown inside LoginProcess.
                    ThreadStart start = () => this.LoginProcess(userName, password);
                    new Thread(start).Start();
                }
                catch (Exception exception)
                {
                    LogBO.ExceptionLog.Error("登录异常", exception);
                }
            }
        }

        /// <summary>
        /// Called on the worker thread, it posts itself again to the UI thread through BeginInvoke.
        /// On the UI thread it raises LoginSucc on success, and on failure it shows the message and
        /// unlocks the inputs.
        /// </summary>
        private void OnLoginResult(ResultEntity result)
        {
            if (base.InvokeRequired)
            {
                OnLoginResultCallback method = new OnLoginResultCallback(this.OnLoginResult);
                base.BeginInvoke(method, new object[] { result });
            }
            else if (result.BoolResult)
            {
                this.lblState.Text = "登录成功，跳转中...";
                if (this.loginSuccHandler != null)
                {
                    this.loginSuccHandler.Invoke(this, new EventArgs());
                }
            }
            else
            {
                this.lblState.Text = result.Message;
                this.txtPassword.Enabled = true;
                this.txtUserName.Enabled = true;
                this.chkRemember.Enabled = true;
                this.btnLogin.Enabled = true;
                this.linkRegister.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on the worker thread. On success it records the credentials as DataCenter's main
        /// account before the result is reported. A failure with no message is shown as a timeout
        /// text.
        /// </summary>
        private void LoginProcess(string strName, string strPassword)
        {
            ResultEntity result = GameHelper.LoginAccountAdv(strName, strPassword);
            if (result.BoolResult)
            {
                DataCenter.Current.MainAccount = new Account() { AccountName = strName, Password = strPassword };
            }
            else if (string.IsNullOrEmpty(result.Message))
            {
                result.Message = "登录超时, 请稍候再试";
            }
            this.OnLoginResult(result);
        }

        /// <summary>
        /// The KeyPress handlers all pass to DealAccessKey, so Enter in the form or either text box
        /// acts like the login button.
        /// </summary>
        private void LoginForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.DealAccessKey(e);
        }



        private void txtUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.DealAccessKey(e);
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            // Assigning Text moves the caret, so its position is saved first and put back after
            // the text has gone through TextUtil.ToDBC.
            int selectionStart = this.txtUserName.SelectionStart;
            this.txtUserName.Text = TextUtil.ToDBC(this.txtUserName.Text);
            this.txtUserName.SelectionStart = selectionStart;
        }

        /// <summary>
        /// Lock-free add: the current delegate is read and combined with the new handler, then
        /// swapped in only if the field has not changed. If another thread changed it, the loop
        /// retries, so no concurrent subscription is lost.
        /// </summary>
        public event LoginSuccHandler LoginSucc
        {
            add
            {
                LoginSuccHandler succHandler2;
                LoginSuccHandler succHandler = this.loginSuccHandler;
                do
                {
                    succHandler2 = succHandler;
                    LoginSuccHandler combined = (LoginSuccHandler)Delegate.Combine(succHandler2, value);
                    succHandler = Interlocked.CompareExchange<LoginSuccHandler>(ref this.loginSuccHandler, combined, succHandler2);
                }
                while (succHandler != succHandler2);
            }
            remove
            {
                LoginSuccHandler succHandler2;
                LoginSuccHandler succHandler = this.loginSuccHandler;
                do
                {
                    succHandler2 = succHandler;
                    LoginSuccHandler handler4 = (LoginSuccHandler)Delegate.Remove(succHandler2, value);
                    succHandler = Interlocked.CompareExchange<LoginSuccHandler>(ref this.loginSuccHandler, handler4, succHandler2);
                }
                while (succHandler != succHandler2);
            }
        }

        /// <summary>
        /// Restores the saved credentials and the remember flag. The password field is empty when
        /// remembering was off at the last save, because SaveSettings cleared it.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("{0} {1}", GlobalConfig.HelperNameFull, GlobalConfig.HelperVersionDisplay);
            this.chkRemember.Checked = AppSettings.Current.SavePassword;
            this.txtUserName.Text = AppSettings.Current.UserName;
            this.txtPassword.Text = AppSettings.Current.UserPassword;
            base.CenterToParent();
        }

        public event NeedCloseHandler NeedClose
        {
            add
            {
                NeedCloseHandler closeHandler2;
                NeedCloseHandler closeHandler = this.needCloseHandler;
                do
                {
                    closeHandler2 = closeHandler;
                    NeedCloseHandler handler3 = (NeedCloseHandler)Delegate.Combine(closeHandler2, value);
                    closeHandler = Interlocked.CompareExchange<NeedCloseHandler>(ref this.needCloseHandler, handler3, closeHandler2);
                }
                while (closeHandler != closeHandler2);
            }
            remove
            {
                NeedCloseHandler closeHandler2;
                NeedCloseHandler closeHandler = this.needCloseHandler;
                do
                {
                    closeHandler2 = closeHandler;
                    NeedCloseHandler handler4 = (NeedCloseHandler)Delegate.Remove(closeHandler2, value);
                    closeHandler = Interlocked.CompareExchange<NeedCloseHandler>(ref this.needCloseHandler, handler4, closeHandler2);
                }
                while (closeHandler != closeHandler2);
            }
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.DealAccessKey(e);
        }

        private void lblUsage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The file is opened by a relative name, so it is resolved against the working
                // directory; any failure to open it is ignored.
                global::System.Diagnostics.Process.Start("使用说明.txt");
            }
            catch (Exception)
            {
            }
        }

        private void DealAccessKey(KeyPressEventArgs e)
        {
            // '\r' is the character Enter produces in KeyPress, and it runs the same checks as
            // clicking the login button.
            if (e.KeyChar == '\r')
            {
                this.btnLogin_Click(this, new EventArgs());
            }
        }

        private void SaveSettings()
        {
            AppSettings.Current.UserName = this.txtUserName.Text;
            AppSettings.Current.SavePassword = this.chkRemember.Checked;
            AppSettings.Current.UserPassword = this.txtPassword.Text;
            // The password is written to the settings only when the remember box is ticked;
            // otherwise an empty string replaces it before saving.
            if (!AppSettings.Current.SavePassword)
            {
                AppSettings.Current.UserPassword = string.Empty;
            }
            AppSettings.Current.Save();
        }

    public delegate void LoginSuccHandler(object o, EventArgs e);

        public delegate void NeedCloseHandler(object o, EventArgs e);

        /// <summary>
        /// Used by OnLoginResult to queue a call to itself onto the UI thread.
        /// </summary>
        private delegate void OnLoginResultCallback(ResultEntity result);
    }
}
