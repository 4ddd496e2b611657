/*
 * A registration panel that fills its parent and stays hidden until BeginShow. Clicking register
 * checks the three fields, disables input and calls GameHelper.RegisterAccount on a worker thread.
 * OnRegistered stores nothing itself; RegisterProcess records the outcome in m_account and
 * OnRegistered marshals the result back to the UI thread. OnRegistered then re-enables the inputs
 * and, on success, raises NeedClose with the new name and password. The back link raises NeedClose
 * with Success false.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BasketballHelper
{
    public partial class RegisterCtrl : LoadingMask
    {
        /// <summary>
        /// The parameterless constructor means the panel closed without an account, with empty name
        /// and password. The two-argument constructor means a successful registration.
        /// </summary>
        public class NeedCloseEventArgs : EventArgs
        {
            public NeedCloseEventArgs()
            {
                Success = false;
                Name = string.Empty;
                Password = string.Empty;
            }

            public NeedCloseEventArgs(string strName, string strPassword)
            {
                Success = true;
                Name = strName;
                Password = strPassword;
            }
            public bool Success { get; set; }

            public string Name { get; set; }

            public string Password { get; set; }
        }
        public delegate void CloseHandler(object o, NeedCloseEventArgs e);

        /// <summary>
        /// Raised with a null sender, so subscribers learn the outcome only from the event
        /// arguments.
        /// </summary>
        public event CloseHandler NeedClose;

        private Control m_Parent;

        /// <summary>
        /// Written by the worker thread before OnRegistered runs, then read on the UI thread to
        /// fill the success event.
        /// </summary>
        private Account m_account = new Account();

        public RegisterCtrl(Control cParent)
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;
            this.Visible = false;
            m_Parent = cParent;
            // Without a parent the control is added nowhere, and BeginShow does nothing.
            if (m_Parent != null) m_Parent.Controls.Add(this);
        }
        private void ShowState(string strState)
        {
            lblState.Text = strState;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            string strName = txtUserName.Text;
            string strPassword = txtPassword.Text;
            string strRePassword = txtRePassword.Text;

            // The checks run in order and stop at the first failure. A name made only of spaces
            // passes, since only null or empty is rejected.
            if (String.IsNullOrEmpty(strName))
            {
                ShowState("用户名不能为空");
                return;
            }

            if (String.IsNullOrEmpty(strPassword))
            {
                ShowState("密码不能为空");
                return;
            }

            if (strPassword != strRePassword)
            {
                ShowState("两次密码输入不一致");
                return;
            }

            ShowState("注册中，请稍候...");
            // The inputs stay disabled until OnRegistered re-enables them, which stops a second
            // click from starting another registration.
            txtUserName.Enabled = false;
            txtPassword.Enabled = false;
            txtRePassword.Enabled = false;
            btnRegister.Enabled = false;
            linkBack.Enabled = false;

            try
            {
                // The lambda captures the texts read above, so the worker never reads the text
                // boxes off the UI thread.
                ThreadStart fun = () => { RegisterProcess(strName, strPassword); };
                new System.Threading.Thread(fun).Start();
            }
            catch (System.Exception err)
            {
                LogBO.ExceptionLog.Error("注册线程启动失败", err);
            }
        }

        //注册完成回调
        private delegate void OnRegisteredCallback(ResultEntity result);
        private void OnRegistered(ResultEntity result)
        {
            if (this.InvokeRequired)
            {
                OnRegisteredCallback p = new OnRegisteredCallback(OnRegistered);
                // Invoke blocks the worker until this method finishes on the UI thread, including
                // the time the success message box stays open.
                this.Invoke(p, result);
                return;
            }

            if (result.BoolResult)
            {
                MessageBox.Show(this, "注册成功, 确定后将回到登录页", "提示");
                txtPassword.Enabled = true;
                txtRePassword.Enabled = true;
                txtUserName.Enabled = true;
                linkBack.Enabled = true;
                btnRegister.Enabled = true;

                ShowState("注册成功");

                // Raised only after the user dismisses the message box, carrying the credentials
                // the worker stored.
                OnNeedClose(new NeedCloseEventArgs(m_account.AccountName, m_account.Password));
            }
            else
            {
                ShowState(result.Message);
                txtPassword.Enabled = true;
                txtRePassword.Enabled = true;
                txtUserName.Enabled = true;
                linkBack.Enabled = true;
                btnRegister.Enabled = true;
            }
        }

        private void RegisterProcess(string strName, string strPassword)
        {
            ResultEntity result = GameHelper.RegisterAccount(strName, strPassword);
            if (result.BoolResult)
            {
                m_account.AccountName = strName;
                m_account.Password = strPassword;
            }
            else
            {
                // Cleared on failure so m_account never keeps the name of an attempt that did not
                // succeed.
                m_account.AccountName = string.Empty;
                m_account.Password = string.Empty;
            }

            OnRegistered(result);
        }

        public void BeginShow()
        {
            if (m_Parent != null)
            {
                this.BringToFront();
                this.Visible = true;
            }
        }

        public void EndShow()
        {
            Visible = false;
        }

        private void linkBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnNeedClose(new NeedCloseEventArgs());
        }

        public void OnNeedClose(NeedCloseEventArgs e)
        {
            if (this.NeedClose != null)
                this.NeedClose(null, e);
        }

        void RegisterCtrl_SizeChanged(object sender, EventArgs e)
        {
            // Centers the panel using integer division. For example, a 400x300 control with the
            // 211x215 panel gives (189/2, 85/2) = (94, 42).
            mainPannel.Location = new Point((this.Width - mainPannel.Width) / 2, (this.Height - mainPannel.Height) / 2);
        }
    }
}
