using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using StandIns;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>
    /// The start, the helper's sign-in and its registration, against the helper service's stand-in.
    /// </summary>
    public class HelperSignInTests : IDisposable
    {
        private readonly StandInsRunning m_standIns = new StandInsRunning();
        /// <summary>
        /// Started before the form, so its timer can answer any message box the form opens.
        /// </summary>
        private readonly Ui m_ui = new Ui();
        private readonly LoginForm m_form = new LoginForm();

        /// <summary>
        /// The form is shown here, so every test starts from a visible sign-in window whose load
        /// handling has already run.
        /// </summary>
        public HelperSignInTests()
        {
            m_form.Show();
        }

        public void Dispose()
        {
            m_ui.Dispose();
            m_standIns.Dispose();
        }

        /// <summary>
        /// Reads a private control of m_form by field name; the cast throws if the field holds
        /// another type, and a misspelt name makes Ui.Field throw.
        /// </summary>
        private T Get<T>(string name)
        {
            return (T)Ui.Field(m_form, name);
        }

        [Fact]
        public void TheStartShowsTheSignInAndItsClosingEndsTheProgram()
        {
            // Showing LaunchForm creates its own LoginForm; Find returns the last open one, which
            // must be a new instance rather than m_form, while the launch form hides itself.
            LaunchForm launch = new LaunchForm();
            launch.Show();
            LoginForm login = Ui.Find<LoginForm>();
            Assert.NotSame(m_form, login);
            Assert.True(login.Visible);
            Assert.False(launch.Visible);

            // Closing the sign-in without signing in must also dispose the hidden launch form,
            // which is how the program ends.
            login.Close();
            Assert.True(launch.IsDisposed);
        }

        [Fact]
        public void TheStartedProgramIdlesAtTheSignIn()
        {
            // Runs the built helper under mono from the test output directory, so relative paths
            // resolve as they do for the tests.
            ProcessStartInfo psi = new ProcessStartInfo("mono", GlobalConfig.HelperMainExe);
            psi.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            psi.UseShellExecute = false;
            using (Process program = Process.Start(psi))
            {
                try
                {
                    //past its start, a second in which it uses under a fifth of a second of processor time
                    Ui.WaitFor(() =>
                    {
                        // Each sample blocks for a second, so WaitFor's 20-second timeout allows
                        // about twenty samples; a program that keeps spinning fails with
                        // TimeoutException.
                        long before = Proc.CpuTicks(program);
                        Thread.Sleep(1000);
                        return Proc.CpuTicks(program) - before < 20;
                    });
                    // A program that had exited would also use no processor time, so the idle
                    // check only counts if the process is still running.
                    Assert.False(program.HasExited);
                }
                finally
                {
                    // Kill runs whether the assertions pass or not, so no child process outlives
                    // the test.
                    program.Kill();
                }
            }
        }

        [Fact]
        public void AfterASuccessfulSignInTheMainWindowShowsAndItsClosingEndsTheProgram()
        {
            // Fills DataCenter as a real helper sign-in would, so the main window can open without
            // a licence answer from the helper service.
            m_standIns.SignInHelper();
            LaunchForm launch = new LaunchForm();
            launch.Show();
            LoginForm login = Ui.Find<LoginForm>();
            // Calls the private result handler directly with a successful ResultEntity, skipping
            // the network round trip.
            Ui.Call(login, "OnLoginResult", new ResultEntity() { BoolResult = true });
            // On success the sign-in form is disposed and the main window shown, while the launch
            // form stays alive until the main window closes.
            Assert.True(login.IsDisposed);
            Assert.True(My.MyProject.Forms.MainForm.Visible);
            Assert.False(launch.IsDisposed);
            // The main window signs its accounts in on its own; waiting for btnLogin to be enabled
            // again lets that round finish before closing.
            Ui.WaitFor(() => My.MyProject.Forms.MainForm.btnLogin.Enabled);

            My.MyProject.Forms.MainForm.Close();
            Assert.True(launch.IsDisposed);
        }

        [Fact]
        public void EnterInThePasswordBoxSignsInAndTheRefusalReachesTheStateLabel()
        {
            TextBox name = Get<TextBox>("txtUserName");
            TextBox password = Get<TextBox>("txtPassword");
            // Full-width characters set on the name box read back as ASCII, so the box converts
            // them as the text is set.
            name.Text = "ｏｗｎｅｒ１";
            Assert.Equal("owner1", name.Text);
            password.Text = "secret";

            // OnKeyPress is protected on Control, so it is invoked through reflection with a
            // carriage return, as pressing Enter would.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(password, new object[] { new KeyPressEventArgs('\r') });
            // Sign-in disables the inputs at once and runs asynchronously; they are enabled again
            // when the answer arrives.
            Assert.False(password.Enabled);
            Ui.WaitFor(() => password.Enabled);
            Assert.Equal(HelperServiceStandIn.Refusal, Get<Label>("lblState").Text);
            Assert.True(Get<Button>("btnLogin").Enabled && name.Enabled && Get<LinkLabel>("linkRegister").Enabled);
        }

        [Fact]
        public void EmptyUserNameOrPasswordIsRefusedBeforeAnyRequest()
        {
            // Points the helper service at a free port with no listener, so any request would
            // fail; the checks below must happen before one is sent.
            StandInsRunning.PointHelperServiceAt("http://127.0.0.1:" + StandInsRunning.FreePort() + "/");
            Button login = Get<Button>("btnLogin");
            Label state = Get<Label>("lblState");
            Get<TextBox>("txtUserName").Text = "";
            Get<TextBox>("txtPassword").Text = "";

            // The name is checked before the password: with both empty only the name message
            // shows, and once a name is set the password message follows; the button stays enabled
            // because nothing was sent.
            login.PerformClick();
            Assert.Equal("用户名不能为空", state.Text);
            Get<TextBox>("txtUserName").Text = "owner";
            login.PerformClick();
            Assert.Equal("密码不能为空", state.Text);
            Assert.True(login.Enabled);
        }

        [Fact]
        public void RememberedNameAndPasswordSurviveASaveAndAFreshLoad()
        {
            Get<TextBox>("txtUserName").Text = "owner";
            Get<TextBox>("txtPassword").Text = "pw1";
            Get<CheckBox>("chkRemember").Checked = true;
            // Closing the form is what saves the settings, and AppSettings.Load reads them back.
            m_form.Close();
            AppSettings saved = AppSettings.Load();
            Assert.Equal("owner", saved.UserName);
            Assert.Equal("pw1", saved.UserPassword);
            Assert.True(saved.SavePassword);

            // A new form loads the saved password; unticking remember and closing again clears the
            // stored password and the flag but keeps the name.
            LoginForm again = new LoginForm();
            again.Show();
            Assert.Equal("pw1", ((TextBox)Ui.Field(again, "txtPassword")).Text);
            ((CheckBox)Ui.Field(again, "chkRemember")).Checked = false;
            again.Close();
            saved = AppSettings.Load();
            Assert.Equal("owner", saved.UserName);
            Assert.Equal("", saved.UserPassword);
            Assert.False(saved.SavePassword);
        }

        [Fact]
        public void RegistrationCatchesAMismatchAndShowsTheServicesRefusal()
        {
            // Opening registration shows the RegisterCtrl overlay and disables the main panel
            // beneath it.
            Ui.Call(m_form, "linkRegister_LinkClicked", null, null);
            RegisterCtrl register = Get<RegisterCtrl>("m_regCtrl");
            Assert.True(register.Visible);
            Assert.False(Get<Panel>("mainPannel").Enabled);

            ((TextBox)Ui.Field(register, "txtUserName")).Text = "newcomer";
            ((TextBox)Ui.Field(register, "txtPassword")).Text = "pw1";
            ((TextBox)Ui.Field(register, "txtRePassword")).Text = "pw2";
            Button btnRegister = (Button)Ui.Field(register, "btnRegister");
            Label state = (Label)Ui.Field(register, "lblState");
            // A password mismatch is caught locally, before any request.
            btnRegister.PerformClick();
            Assert.Equal("两次密码输入不一致", state.Text);

            ((TextBox)Ui.Field(register, "txtRePassword")).Text = "pw1";
            btnRegister.PerformClick();
            Ui.WaitFor(() => btnRegister.Enabled);
            Assert.Equal(HelperServiceStandIn.Refusal, state.Text);

            // Going back hides the overlay and enables the main panel again.
            Ui.Call(register, "linkBack_LinkClicked", null, null);
            Assert.False(register.Visible);
            Assert.True(Get<Panel>("mainPannel").Enabled);
        }
    }
}
