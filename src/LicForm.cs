/*
 * Shows license details from the LicenseChecker singleton and registers a license code the user
 * types. On load and after each register click, ShowLicense refills the info label, the read-only
 * machine code and the subscription days. Register trims the typed code, then sets and saves it.
 * An exception from either step is shown as a warning box, and the form refreshes either way.
 */
using System;
using System.Windows.Forms;

namespace F4_PRO
{
    public partial class LicForm : Form
    {
        public LicForm()
        {
            InitializeComponent();
        }

        private void LicForm_Load(object sender, EventArgs e)
        {
            ShowLicense();
        }

        private void ShowLicense()
        {
            lInfo.Text = LicenseChecker.Instance.GetTextInfo();
            tbMachineCode.Text = LicenseChecker.Instance.MachineCode;
            lSubscribtion.Text = LicenseChecker.Instance.SubscribtionDayEnd;
        }

        private void bRegister_Click(object sender, EventArgs e)
        {
            try
            {
                LicenseChecker.Instance.SetLicenseCode(tbLicenseCode.Text.Trim());
                LicenseChecker.Instance.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            ShowLicense();
        }
    }
}
