/*
 * The constructor hooks the load and closing handlers before InitializeComponent builds the docked
 * browser. Closing the window disposes the form, and loading adds nothing more.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace BasketballHelper
{
    public partial class GameShower : Form
    {
        public GameShower()
        {
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GameShower_FormClosing);
            this.Load += new System.EventHandler(this.GameShower_Load);
            this.InitializeComponent();
        }

        private void GameShower_FormClosing(Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Disposing the form also disposes the embedded browser, since it sits in the form's
            // Controls collection.
            this.Dispose();
        }

        private void GameShower_Load(Object sender, System.EventArgs e)
        {
        }

    }
}
