/*
 * A settings dialog for forecasting models: on load it copies every related value from
 * Settings.Default into its check boxes, combo boxes and text boxes, and on OK it writes them back
 * and saves. Combo boxes are filled from one of three fixed choice lists and preselect the stored
 * string, so a stored value only shows as selected when it equals one of the resource strings. The
 * OK handler validates the two numeric text boxes before touching any setting, so a bad number
 * leaves every stored value as it was and keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using F4_PRO.Properties;

namespace F4_PRO
{
    public partial class ModelParams : Form
    {
        // The choices SettingsExtractor.ModelOpredeleniePoln and ModelForecaster compare with for series not shorter than the cycle.
        static readonly string[] ModelsFull = { Resources.ModelAvto, Resources.MOdelTrendSes, Resources.ModelMASes, Resources.ModelMA2Ses,
            Resources.ModelMedSes, Resources.B, Resources.ModelHV, Resources.ModelLA, Resources.ModelMP };
        // ... and SettingsExtractor.ModelOpredelenieNePoln for shorter series.
        static readonly string[] ModelsNotFull = { Resources.ModelAvto, Resources.ModelTr, Resources.ModelMA, Resources.ModelMA2,
            Resources.ModelMed, Resources.B, Resources.ModelExp, Resources.ModelLA, Resources.ModelMP };
        // DefModelName: anything else means Holt-Winters.
        static readonly string[] ModelsDefault = { Resources.ModelHV, Resources.MOdelTrendSes, Resources.ModelMASes, Resources.ModelMA2Ses,
            Resources.ModelMedSes, Resources.B, Resources.ModelLA, Resources.ModelMP };

        public ModelParams()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each combo box receives its item list here; the six class pairs (AA, A, B, C, D, E) each
        /// get ModelsFull for the Full box and ModelsNotFull for the notFull box, matching how the
        /// main model pair is filled.
        /// </summary>
        private void ModelParams_Load(object sender, EventArgs e)
        {
            CB_APMlanraRexTM.Checked = Settings.Default.CB_APMlanraRexTM;
            Fill(CBModelFull, ModelsFull, Settings.Default.CBModelFull);
            Fill(CBModelNotFull, ModelsNotFull, Settings.Default.CBModelNotFull);
            cBDefaultModel.Checked = Settings.Default.cBDefaultModel;
            Fill(CBModelDefault, ModelsDefault, Settings.Default.CBModelDefault);
            // Shown with the current culture's ToString, and bOK_Click parses it back with
            // double.TryParse under the same culture, so an unchanged value round-trips, e.g. 0.5
            // shown as "0,5" in a comma-decimal culture parses back to 0.5.
            tbMinErrorDefMod.Text = Settings.Default.MinErrorDefMod.ToString();
            cbABCForecast.Checked = Settings.Default.cbABCForecast;
            cBfullPeriodABC.Checked = Settings.Default.cBfullPeriodABC;
            tBABCPeriod.Text = Settings.Default.tBABCPeriod.ToString();

            Fill(cbAAFull, ModelsFull, Settings.Default.cbAAFull);
            Fill(cbAAnotFull, ModelsNotFull, Settings.Default.cbAAnotFull);
            Fill(cbAFull, ModelsFull, Settings.Default.cbAFull);
            Fill(cbAnotFull, ModelsNotFull, Settings.Default.cbAnotFull);
            Fill(cbBFull, ModelsFull, Settings.Default.cbBFull);
            Fill(cbBnotFull, ModelsNotFull, Settings.Default.cbBnotFull);
            Fill(cbCFull, ModelsFull, Settings.Default.cbCFull);
            Fill(cbCnotFull, ModelsNotFull, Settings.Default.cbCnotFull);
            Fill(cbDFull, ModelsFull, Settings.Default.cbDFull);
            Fill(cbDnotFull, ModelsNotFull, Settings.Default.cbDnotFull);
            Fill(cbEFull, ModelsFull, Settings.Default.cbEFull);
            Fill(cbEnotFull, ModelsNotFull, Settings.Default.cbEnotFull);

            cbTRS.Checked = Settings.Default.cbTRS;
            cbMAS.Checked = Settings.Default.cbMAS;
            cbMA2S.Checked = Settings.Default.cbMA2S;
            cbMedS.Checked = Settings.Default.cbMedS;
            cbHV.Checked = Settings.Default.cbHV;
            cbTR.Checked = Settings.Default.cbTR;
            cbMA.Checked = Settings.Default.cbMA;
            cbMA2.Checked = Settings.Default.cbMA2;
            cbMed.Checked = Settings.Default.cbMed;
            cbE.Checked = Settings.Default.cbE;
            cbH.Checked = Settings.Default.cbH;
            cbB.Checked = Settings.Default.cbB;
            cbLA.Checked = Settings.Default.cbLA;
            cbMP.Checked = Settings.Default.cbMP;
        }

        /// <summary>
        /// Saves only when both numbers parse; otherwise returns early with the dialog open and
        /// Settings.Default unchanged.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            double minError;
            int abcPeriod;
            // Because of the short-circuit ||, a bad minimum error stops before the ABC period is
            // parsed, so at most one warning appears per click, e.g. "abc" in both boxes warns
            // only about lMinErrorDefMod.
            if (Refused(double.TryParse(tbMinErrorDefMod.Text, out minError), lMinErrorDefMod)
                || Refused(int.TryParse(tBABCPeriod.Text, out abcPeriod), lABCPeriod))
            {
                return;
            }
            Settings.Default.CB_APMlanraRexTM = CB_APMlanraRexTM.Checked;
            // Each combo setting goes through Chosen, so a box with no selection writes back the
            // value it was loaded with instead of null.
            Settings.Default.CBModelFull = Chosen(CBModelFull, Settings.Default.CBModelFull);
            Settings.Default.CBModelNotFull = Chosen(CBModelNotFull, Settings.Default.CBModelNotFull);
            Settings.Default.cBDefaultModel = cBDefaultModel.Checked;
            Settings.Default.CBModelDefault = Chosen(CBModelDefault, Settings.Default.CBModelDefault);
            // minError and abcPeriod are only definitely assigned because the early return above
            // covers every failed parse.
            Settings.Default.MinErrorDefMod = minError;
            Settings.Default.cbABCForecast = cbABCForecast.Checked;
            Settings.Default.cBfullPeriodABC = cBfullPeriodABC.Checked;
            Settings.Default.tBABCPeriod = abcPeriod;

            Settings.Default.cbAAFull = Chosen(cbAAFull, Settings.Default.cbAAFull);
            Settings.Default.cbAAnotFull = Chosen(cbAAnotFull, Settings.Default.cbAAnotFull);
            Settings.Default.cbAFull = Chosen(cbAFull, Settings.Default.cbAFull);
            Settings.Default.cbAnotFull = Chosen(cbAnotFull, Settings.Default.cbAnotFull);
            Settings.Default.cbBFull = Chosen(cbBFull, Settings.Default.cbBFull);
            Settings.Default.cbBnotFull = Chosen(cbBnotFull, Settings.Default.cbBnotFull);
            Settings.Default.cbCFull = Chosen(cbCFull, Settings.Default.cbCFull);
            Settings.Default.cbCnotFull = Chosen(cbCnotFull, Settings.Default.cbCnotFull);
            Settings.Default.cbDFull = Chosen(cbDFull, Settings.Default.cbDFull);
            Settings.Default.cbDnotFull = Chosen(cbDnotFull, Settings.Default.cbDnotFull);
            Settings.Default.cbEFull = Chosen(cbEFull, Settings.Default.cbEFull);
            Settings.Default.cbEnotFull = Chosen(cbEnotFull, Settings.Default.cbEnotFull);

            Settings.Default.cbTRS = cbTRS.Checked;
            Settings.Default.cbMAS = cbMAS.Checked;
            Settings.Default.cbMA2S = cbMA2S.Checked;
            Settings.Default.cbMedS = cbMedS.Checked;
            Settings.Default.cbHV = cbHV.Checked;
            Settings.Default.cbTR = cbTR.Checked;
            Settings.Default.cbMA = cbMA.Checked;
            Settings.Default.cbMA2 = cbMA2.Checked;
            Settings.Default.cbMed = cbMed.Checked;
            Settings.Default.cbE = cbE.Checked;
            Settings.Default.cbH = cbH.Checked;
            Settings.Default.cbB = cbB.Checked;
            Settings.Default.cbLA = cbLA.Checked;
            Settings.Default.cbMP = cbMP.Checked;
            // Without Save the new values would last only for this run of the program.
            Settings.Default.Save();
            // Setting DialogResult to OK is what lets the code that opened the dialog tell a
            // confirmed close from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Items are appended, not replaced, so each box expects to be filled once per form
        /// instance; the stored value is selected only if it equals one of the added strings.
        /// </summary>
        private static void Fill(ComboBox box, string[] choices, string value)
        {
            box.Items.AddRange(choices);
            box.SelectedItem = value;
        }

        // Nothing chosen (a stored value that is none of the choices) keeps the stored value.
        private static string Chosen(ComboBox box, string value)
        {
            // Items are all strings, so the cast only yields null when nothing is selected, and
            // then the stored value is returned.
            return box.SelectedItem as string ?? value;
        }

        /// <summary>
        /// Returns true when parsing failed, so callers can chain it with ||; the label's text is
        /// put into the Resources.WarningNumber format to name the field in the warning.
        /// </summary>
        private static bool Refused(bool parsed, Label label)
        {
            if (!parsed)
            {
                MessageBox.Show(string.Format(Resources.WarningNumber, label.Text), Resources.INPUT_ERROR_MESSAGE_CAPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return !parsed;
        }
    }
}
