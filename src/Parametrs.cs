/*
 * Edits a fixed set of on/off options kept in the application's user settings. On load each
 * checkbox takes its stored value, and OK writes every checkbox back, saves, and closes with an OK
 * result. Only the OK handler writes settings, so closing the form any other way leaves the stored
 * values unchanged. Each option is one checkbox paired with one setting of the same meaning, and a
 * new option needs a matching line in both handlers.
 */
using System;
using System.Windows.Forms;

namespace F4_PRO
{
    public partial class Parametrs : Form
    {
        public Parametrs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the settings each time the form loads, so reopening it shows the last saved values
        /// rather than the ones left on screen by an earlier visit.
        /// </summary>
        private void Parametrs_Load(object sender, EventArgs e)
        {
            CB_summ.Checked = Properties.Settings.Default.CB_summ;
            CB_pre.Checked = Properties.Settings.Default.CB_pre;
            CB_toch.Checked = Properties.Settings.Default.CB_toch;
            CB_toch2.Checked = Properties.Settings.Default.CB_toch2;
            cbMAPE.Checked = Properties.Settings.Default.MAPE;
            cbAMAPE.Checked = Properties.Settings.Default.AMAPE;
            cbSMAPE.Checked = Properties.Settings.Default.SMAPE;
            cbMRPE.Checked = Properties.Settings.Default.MRPE;
            cbMPE.Checked = Properties.Settings.Default.MPE;
            cbMSE.Checked = Properties.Settings.Default.MSE;
            cbMAD.Checked = Properties.Settings.Default.MAD;
            cBKoefVar.Checked = Properties.Settings.Default.cBKoefVar;
            CB_BTOpis.Checked = Properties.Settings.Default.CB_BTOpis;
            cBFormulaTrend.Checked = Properties.Settings.Default.cBFormulaTrend;
            cbInXPtoList.Checked = Properties.Settings.Default.cbInXPtoList;
            CB_Formula.Checked = Properties.Settings.Default.CB_Formula;
            cBPodpisComment.Checked = Properties.Settings.Default.cBPodpisComment;
        }

        /// <summary>
        /// All assignments must come before Save, or the later ones would be lost when the program
        /// exits.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.CB_summ = CB_summ.Checked;
            Properties.Settings.Default.CB_pre = CB_pre.Checked;
            Properties.Settings.Default.CB_toch = CB_toch.Checked;
            Properties.Settings.Default.CB_toch2 = CB_toch2.Checked;
            Properties.Settings.Default.MAPE = cbMAPE.Checked;
            Properties.Settings.Default.AMAPE = cbAMAPE.Checked;
            Properties.Settings.Default.SMAPE = cbSMAPE.Checked;
            Properties.Settings.Default.MRPE = cbMRPE.Checked;
            Properties.Settings.Default.MPE = cbMPE.Checked;
            Properties.Settings.Default.MSE = cbMSE.Checked;
            Properties.Settings.Default.MAD = cbMAD.Checked;
            Properties.Settings.Default.cBKoefVar = cBKoefVar.Checked;
            Properties.Settings.Default.CB_BTOpis = CB_BTOpis.Checked;
            Properties.Settings.Default.cBFormulaTrend = cBFormulaTrend.Checked;
            Properties.Settings.Default.cbInXPtoList = cbInXPtoList.Checked;
            Properties.Settings.Default.CB_Formula = CB_Formula.Checked;
            Properties.Settings.Default.cBPodpisComment = cBPodpisComment.Checked;
            // Persists the assigned values to the user configuration so they survive a restart.
            Properties.Settings.Default.Save();
            // Setting DialogResult before Close lets a caller of ShowDialog tell OK apart from
            // other ways of closing.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
