namespace BasketballHelper
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class GameShower : global::System.Windows.Forms.Form
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GameShower));
            this.WebBrowser1 = new global::System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            //
            // WebBrowser1
            //
            this.WebBrowser1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser1.Location = new global::System.Drawing.Point(0, 0);
            this.WebBrowser1.MinimumSize = new global::System.Drawing.Size(20, 20);
            this.WebBrowser1.Name = "WebBrowser1";
            this.WebBrowser1.ScriptErrorsSuppressed = true;
            this.WebBrowser1.Size = new global::System.Drawing.Size(994, 616);
            this.WebBrowser1.TabIndex = 0;
            //
            // GameShower
            //
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(994, 616);
            this.Controls.Add(this.WebBrowser1);
            this.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "GameShower";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "游戏界面";
            this.ResumeLayout(false);
        }

        internal global::System.Windows.Forms.WebBrowser WebBrowser1;
    }
}
