using System;
using System.Windows.Forms;

namespace F4_PRO
{
    public partial class opportunity : Form
    {
        public opportunity()
        {
            InitializeComponent();
        }

        private void opportunity_Load(object sender, EventArgs e)
        {
            cbABC_data.Checked = Properties.Settings.Default.ABC_data;
            cbABC_farecast.Checked = Properties.Settings.Default.ABC_farecast;
            Cb_ABCFD.Checked = Properties.Settings.Default.Cb_ABCFD;
            cBXYZfact.Checked = Properties.Settings.Default.cBXYZfact;
            cBXYZforecast.Checked = Properties.Settings.Default.cBXYZforecast;
            cBXYZfactforecast.Checked = Properties.Settings.Default.cBXYZfactforecast;
            cBABCXYZfactforecast.Checked = Properties.Settings.Default.cBABCXYZfactforecast;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.ABC_data = cbABC_data.Checked;
            Properties.Settings.Default.ABC_farecast = cbABC_farecast.Checked;
            Properties.Settings.Default.Cb_ABCFD = Cb_ABCFD.Checked;
            Properties.Settings.Default.cBXYZfact = cBXYZfact.Checked;
            Properties.Settings.Default.cBXYZforecast = cBXYZforecast.Checked;
            Properties.Settings.Default.cBXYZfactforecast = cBXYZfactforecast.Checked;
            Properties.Settings.Default.cBABCXYZfactforecast = cBABCXYZfactforecast.Checked;
            Properties.Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
