/*
 * Fills the about box on load with the product caption from resources, the assembly version, and
 * licence text from LicenseChecker.
 */
using System;
using System.Windows.Forms;

namespace F4_PRO
{
    public partial class aboutvallavio : Form
    {
        public aboutvallavio()
        {
            InitializeComponent();
        }

        private void aboutvallavio_Load(object sender, EventArgs e)
        {
            lProduct.Text = Properties.Resources.caption;
            lVersion.Text = "Версия " + typeof(aboutvallavio).Assembly.GetName().Version;
            lLicence.Text = LicenseChecker.Instance.GetTextInfo();
        }
    }
}
