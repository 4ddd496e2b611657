/*
 * On load, the form starts a worker thread that asks GameBO for chief coaches for the given
 * account. The worker keeps only coaches whose main attack and main defend names equal two fixed
 * strings. It then sorts those coaches ascending by combined attack plus defend.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Threading;

namespace BasketballHelper
{
    public partial class FindTeatherForm : Form
    {
        public FindTeatherForm(AccountData ad)
        {
            InitializeComponent();
            m_account = ad;
        }

        private void FindTeatherForm_Load(object sender, EventArgs e)
        {
            // The search runs off the UI thread so the form stays responsive while the GameBO call
            // works.
            Thread t = new Thread(SearchChiefCoaches);
            t.Start();
        }

        /// <summary>
        /// Set in the constructor and read later by the worker thread.
        /// </summary>
        private AccountData m_account;

        private void SearchChiefCoaches()
        {
            List<ChiefCoach> coaches;
            coaches = new List<ChiefCoach>();
            GameBO.Employee_SearchChiefCoach(GameServerConfig.BaseUrl, m_account, coaches);

            List<ChiefCoach> wantedCoaches = new List<ChiefCoach>() ;
            coaches.ForEach(d =>
            {
                if (d.MainAttackName == "外线进攻" && d.MainDefendName == "包夹内线")
                {
                    wantedCoaches.Add(d);
                }
            });
            // Sorts ascending by MainDefend + MainAttack. For example, comparing totals 70 and 60
            // returns 1, which puts the 60 coach first.
            wantedCoaches.Sort((a, b) => {
                int va = a.MainDefend + a.MainAttack;
                int vb = b.MainDefend + b.MainAttack;
                if (va != vb)
                {
                    if (va > vb)
                    {
                        return 1;
                    }
                    else { return -1; }
                }
                return 0;
            });
            Console.WriteLine();
        }
    }

}
