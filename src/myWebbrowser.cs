/*
 * Subclasses the Windows Forms WebBrowser control without adding any behaviour.
 */
using System.Windows.Forms;

namespace BasketballHelper
{
    public class myWebbrowser:WebBrowser
    {
        public myWebbrowser()
        {

        }
    }
}
