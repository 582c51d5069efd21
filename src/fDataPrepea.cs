using System;
using System.Windows.Forms;

namespace F4_PRO
{
    public partial class fDataPrepea : Form
    {
        public fDataPrepea()
        {
            InitializeComponent();
        }

        private void fDataPrepea_Load(object sender, EventArgs e)
        {
            CB_Def.Checked = Properties.Settings.Default.CB_Def;
            cbCorrelClear.Checked = Properties.Settings.Default.cbCorrelClear;
            cbNolSglag.Checked = Properties.Settings.Default.NolSglag;
            cBVar.Checked = Properties.Settings.Default.cBVar;
            tbKvartVerh.Text = Properties.Settings.Default.tbKvartVerh;
            tbKvartNiz.Text = Properties.Settings.Default.tbKvartNiz;
            rBPeriod.Checked = Properties.Settings.Default.rBPeriod;
            rBValidPeriod.Checked = !Properties.Settings.Default.rBPeriod;
            tBValidPeriodCount.Text = Properties.Settings.Default.tBValidPeriodCount.ToString();
            tbValidPeriod.Text = Properties.Settings.Default.ValidPeriod.ToString();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            double kvart, validPeriod;
            int validPeriodCount;
            if (Refused(double.TryParse(tbKvartVerh.Text.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out kvart), lKvartVerh)
                || Refused(double.TryParse(tbKvartNiz.Text.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out kvart), lKvartNiz)
                || Refused(int.TryParse(tBValidPeriodCount.Text, out validPeriodCount), lValidPeriodCount)
                || Refused(double.TryParse(tbValidPeriod.Text, out validPeriod), lValidPeriod))
            {
                return;
            }
            Properties.Settings.Default.CB_Def = CB_Def.Checked;
            Properties.Settings.Default.cbCorrelClear = cbCorrelClear.Checked;
            Properties.Settings.Default.NolSglag = cbNolSglag.Checked;
            Properties.Settings.Default.cBVar = cBVar.Checked;
            Properties.Settings.Default.tbKvartVerh = tbKvartVerh.Text;
            Properties.Settings.Default.tbKvartNiz = tbKvartNiz.Text;
            Properties.Settings.Default.rBPeriod = rBPeriod.Checked;
            Properties.Settings.Default.tBValidPeriodCount = validPeriodCount;
            Properties.Settings.Default.ValidPeriod = validPeriod;
            Properties.Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private static bool Refused(bool parsed, Label label)
        {
            if (!parsed)
            {
                MessageBox.Show(string.Format(Properties.Resources.WarningNumber, label.Text), Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return !parsed;
        }
    }
}
