/*
 * Shows a small floating panel that collects a password and two skip options, then reports the
 * choice to its owner through the NeedClose event. The constructor adds the panel, hidden, to the
 * given parent. BeginShow brings it to the front, can centre it, and makes it visible. The OK
 * button raises NeedClose with Ok true and the entered values. The X link raises it with Ok false.
 * The control never hides itself, so the subscriber must call EndShow.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace BasketballHelper
{
    public class EnterPasswordCtrl : LoadingMask
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtPassword;
        private Button btnOK;
        private CheckBox chkSkipAlready;
        private Panel panel1;
        private CheckBox chkSkipLogged;
        private LinkLabel linkExit;

        // Define a delegate type for creating an event - for notification of the need to close
        public delegate void NeedCloseHandler(Object o,NeedCloseEventArgs e);

        // Define the event
        public event NeedCloseHandler NeedClose;

        // Define the event data which we deliver to a subscriber
        public class NeedCloseEventArgs : EventArgs
        {
            /// <summary>
            /// The cancel form leaves both skip flags false and the password empty, so subscribers
            /// should check Ok before reading them.
            /// </summary>
            public NeedCloseEventArgs()
            {
                Ok = false;
                Password = string.Empty;
            }
            public NeedCloseEventArgs(string strPassword,bool bSkipAlreadyPassword,bool bSkipAlreadyLogged)
            {
                Ok = true;
                Password = strPassword;
                SkipAlreadyPassword = bSkipAlreadyPassword;
                SkipAlreadyLogged = bSkipAlreadyLogged;
            }
            public bool Ok { get; set; }
            public bool SkipAlreadyPassword { get; set; }
            public bool SkipAlreadyLogged { get; set; }
            public string Password { get; set; }
        }

        /// <summary>
        /// With a null parent the control is never attached, and BeginShow then does nothing.
        /// </summary>
        Control m_Parent;
        public EnterPasswordCtrl(Control cParent)
        {
            InitializeComponent();

            // Stays hidden after being added to the parent, until BeginShow is called.
            Visible = false;

            m_Parent = cParent;
            if (m_Parent != null)
                m_Parent.Controls.Add(this);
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
            txtPassword = new TextBox();
            btnOK = new Button();
            chkSkipAlready = new CheckBox();
            panel1 = new Panel();
            linkExit = new LinkLabel();
            chkSkipLogged = new CheckBox();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // txtPassword
            // 
            txtPassword.Location = new Point(16, 58);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(100, 20);
            txtPassword.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(128, 56);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "确定";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // chkSkipAlready
            // 
            chkSkipAlready.AutoSize = true;
            chkSkipAlready.Checked = true;
            chkSkipAlready.CheckState = CheckState.Checked;
            chkSkipAlready.Location = new Point(16, 24);
            chkSkipAlready.Name = "chkSkipAlready";
            chkSkipAlready.Size = new Size(98, 17);
            chkSkipAlready.TabIndex = 2;
            chkSkipAlready.Text = "跳过有密码的";
            chkSkipAlready.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(linkExit);
            panel1.Controls.Add(chkSkipLogged);
            panel1.Controls.Add(btnOK);
            panel1.Controls.Add(chkSkipAlready);
            panel1.Controls.Add(txtPassword);
            panel1.Location = new Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(226, 94);
            panel1.TabIndex = 3;
            // 
            // linkExit
            // 
            linkExit.AutoSize = true;
            linkExit.Location = new Point(209, 4);
            linkExit.Name = "linkExit";
            linkExit.Size = new Size(14, 13);
            linkExit.TabIndex = 4;
            linkExit.TabStop = true;
            linkExit.Text = "X";
            linkExit.LinkClicked += new LinkLabelLinkClickedEventHandler(linkExit_LinkClicked);
            // 
            // chkSkipLogged
            // 
            chkSkipLogged.AutoSize = true;
            chkSkipLogged.Checked = true;
            chkSkipLogged.CheckState = CheckState.Checked;
            chkSkipLogged.Location = new Point(120, 24);
            chkSkipLogged.Name = "chkSkipLogged";
            chkSkipLogged.Size = new Size(98, 17);
            chkSkipLogged.TabIndex = 3;
            chkSkipLogged.Text = "跳过已登录的";
            chkSkipLogged.UseVisualStyleBackColor = true;
            // 
            // EnterPasswordCtrl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(panel1);
            Name = "EnterPasswordCtrl";
            Size = new Size(233, 101);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        public void BeginShow(bool bCenter=true)
        {
            if (m_Parent != null)
            {
                BringToFront();
                if (bCenter)
                {
                    // Centres on the parent's outer size. For example, a parent 633 wide and this
                    // control 233 wide give Left = 200.
                    Left = (m_Parent.Width - Width) / 2;
                    Top = (m_Parent.Height - Height) / 2;
                }
                Visible = true;
            }
        }
        public void EndShow()
        {
            Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            OnNeedClose(new NeedCloseEventArgs(txtPassword.Text, chkSkipAlready.Checked,chkSkipLogged.Checked));
        }
        private void OnNeedClose(NeedCloseEventArgs e)
        {
            // If nothing is subscribed, clicking OK or X has no effect at all.
            if (NeedClose != null)
                NeedClose(this, e);
        }

        private void linkExit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnNeedClose(new NeedCloseEventArgs());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Shrinks the rectangle by one pixel because DrawRectangle includes the right and
            // bottom edge pixels, which would otherwise fall outside the client area.
            Rectangle rc = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width-1, ClientRectangle.Height-1);
            e.Graphics.DrawRectangle(Pens.Blue, rc);
        }

    }
}
