/*
 * An empty window whose constructor only runs the designer's control setup.
 */
using System.Windows.Forms;

namespace BasketballHelper.Forms
{
    public partial class ChampionshipRegistrationForm : Form
    {
        public ChampionshipRegistrationForm()
        {
            InitializeComponent();
        }
    }
}
