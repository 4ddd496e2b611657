/*
 * Keeps a hidden window that opens the login form the first time it would be shown, then decides
 * what follows a successful sign-in. It closes itself when the login form raises NeedClose, when a
 * restart is flagged after sign-in, or when the main form closes. Otherwise it shows the main
 * form.
 */
using System;
using System.Windows.Forms;

namespace BasketballHelper
{
    /// <summary>
    /// 程序的隐藏主窗口：先显示登录窗口，登录成功后显示主界面；
    /// 主界面关闭或登录窗口要求退出时结束程序
    /// </summary>
    public class LaunchForm : Form
    {
        private LoginForm m_login;

        public LaunchForm()
        {
            this.ShowInTaskbar = false;
            this.Text = GlobalConfig.HelperNameFull;
        }

        protected override void SetVisibleCore(bool value)
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
                //Mono 的计时器（如文本框光标闪烁）要等主窗口载入后才触发，之前消息循环空转；本窗口不显示，在此载入
                OnCreateControl();
                // Forcing false on this first call keeps this window hidden even though the caller
                // asked to show it. Later calls pass their value through unchanged.
                value = false;
                ShowLogin();
            }
            base.SetVisibleCore(value);
        }

        private void ShowLogin()
        {
            m_login = new LoginForm();
            m_login.LoginSucc += new LoginForm.LoginSuccHandler(m_login_LoginSucc);
            m_login.NeedClose += new LoginForm.NeedCloseHandler(m_login_NeedClose);
            m_login.Show();
        }

        private void m_login_NeedClose(object o, EventArgs e)
        {
            this.Close();
        }

        private void m_login_LoginSucc(object o, EventArgs e)
        {
            m_login.CloseLogin(false);

            //需要升级时，升级程序已启动，程序退出
            if (DataCenter.Current.NeedRestartApp)
            {
                this.Close();
                return;
            }

            // Only reached when no restart is pending. Closing the main form closes this window
            // through main_FormClosed.
            MainForm main = My.MyProject.Forms.MainForm;
            main.FormClosed += new FormClosedEventHandler(main_FormClosed);
            main.Show();
        }

        private void main_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }
    }
}
