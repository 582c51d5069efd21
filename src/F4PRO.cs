/*
 * Turns the Excel ribbon into persistent options and host callbacks. F4PRO_Load copies stored
 * settings into the edit boxes, combos and toggles, then sets which dependent controls are visible
 * or enabled. After that, each control handler validates the user's change and writes it back to
 * Properties.Settings.Default, so the settings object is the shared state between controls and
 * later calls. Button handlers either raise an event or Action for the host to run the
 * computation, or open a dialog. Most handlers first check LicenseChecker.Instance; without an
 * active subscription they show LicForm, and some features also require IsFeacherPRO.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace F4_PRO
{
    public partial class F4PRO
    {

        /// <summary>
        /// Ribbon buttons raise these parameterless events for the host that subscribes to them.
        /// Each raise is guarded by a null check, so a click with no subscriber does nothing.
        /// </summary>
        public event Action FStartClick;
        public event Action DashboardClick;
        public event Action CBOneRangeForecastClick;
        public event Action BChartDataForecastClick;
        public event Action BSesonsClick;
        public event Action BDataForecastLightClick;
        public event Action BDinamikaClick;
        public event Action PrepearedClick;
        public event Action PrepearedOneClick;
        public event Action BoxplotClick;
        public event Action buttonDataPreparethionClick;
        public event Action bDashSalesAnalyseClick;
        public event Action buttonDataPreparethionOneClick;
        public event Action DashboardPlanClick;
        /// <summary>
        /// These are public Action fields, not events, so any holder of the ribbon can assign or
        /// call them directly. Their click handlers call them without a null check, so the host
        /// must assign them before the matching button is clicked.
        /// </summary>
        public Action AbcButtonClick_Event;
        public Action XyzButtonClick_Event;
        public Action AbcXyzButtonClick_Event;
        public Action VibrosButtonClick_Event;


        /// <summary>
        /// Runs when the ribbon loads, so this is where the controls get their state before any
        /// handler can fire. Edit boxes show numeric settings through ToString, so their text
        /// format follows the current culture.
        /// </summary>
        private void F4PRO_Load(object sender, RibbonUIEventArgs e)
        {
            aaEditBox.Text = Properties.Settings.Default.AA.ToString();
            aEditBox.Text = Properties.Settings.Default.A.ToString();
            bEditBox.Text = Properties.Settings.Default.B.ToString();
            cEditBox.Text = Properties.Settings.Default.C.ToString();
            dEditBox.Text = Properties.Settings.Default.D.ToString();
            cBABC.Text = Properties.Settings.Default.ABCpo;
            tbDola.Checked = Properties.Settings.Default.Dola;
            xxEditBox.Text = Properties.Settings.Default.XXX.ToString();
            xEditBox.Text = Properties.Settings.Default.X.ToString();
            yEditBox.Text = Properties.Settings.Default.Y.ToString();
            zEditBox.Text = Properties.Settings.Default.Z.ToString();
            tBForecastModelError.Checked = Properties.Settings.Default.tBForecastModelError;
            aaToggleButton.Checked = Properties.Settings.Default.OnAA;
            // The AA boundary box can be edited only while the A+ class is switched on.
            if (Properties.Settings.Default.OnAA == true)
            { aaEditBox.Enabled = true; }
            else { aaEditBox.Enabled = false; }


            dToggleButton.Checked = Properties.Settings.Default.OnD;
            if (Properties.Settings.Default.OnD == true)
            { dEditBox.Enabled = true; }
            else { dEditBox.Enabled = false; }

            // The C box is enabled when either the D or the E class is on. For example, OnD=false
            // and OnE=true enables C.
            if (Properties.Settings.Default.OnD == true || Properties.Settings.Default.OnE == true)
            { cEditBox.Enabled = true; }
            else { cEditBox.Enabled = false; }
            if (Properties.Settings.Default.OnD == true && Properties.Settings.Default.OnE == true)
            { dEditBox.Enabled = true; }
            else { dEditBox.Enabled = false; }
            eToggleButton.Checked = Properties.Settings.Default.OnE;

            // These stored values are assigned as text, which can raise the TextChanged validators
            // below.
            TBPer.Text = Properties.Settings.Default.tbxPeriodF.ToString();
            CB_Period.Text = Properties.Settings.Default.CB_Period.ToString();

            CmdBForc.Text = Properties.Settings.Default.CmdBForc.ToString();
            CBTimeCycle.Text = Properties.Settings.Default.CBTimeCycle.ToString();

            TB_Sigma.Text = Properties.Settings.Default.TB_Sigma.ToString();
            CB_okrug.Text = Properties.Settings.Default.CB_okrug.ToString();
            BAvtoForecast.Checked = Properties.Settings.Default.CB_APMlanraRexTM;
            CB_NewBook.Checked = Properties.Settings.Default.CB_NewBook;
            tBase.Checked = Properties.Settings.Default.CB_basa1C;
            CB_List.Checked = Properties.Settings.Default.CB_List;
            // Both pairs of output toggles read the same two settings, so each twin starts in the
            // same checked state.
            ToNewBook2.Checked = Properties.Settings.Default.CB_NewBook;
            ToNewList2.Checked = Properties.Settings.Default.CB_List;
            CB_Dopfact.Checked = Properties.Settings.Default.CB_Dopfact;
            CB_PoshagNaList.Checked = Properties.Settings.Default.CB_PoshagNaList;
            CB_PoshagNaList.Checked = Properties.Settings.Default.CB_PoshagNaList;
            CB_ForGraf.Checked = Properties.Settings.Default.CB_ForGraf;
            tBdopFactUm.Checked = Properties.Settings.Default.CB_DopfactUm;
            tBminusToNull.Checked = Properties.Settings.Default.tBminusToNull;

            // The cycle-length box appears only for the custom-period choice. Here it is shown
            // without the subscription check that CB_Period_TextChanged applies.
            if (CB_Period.Text == Properties.Resources.CiklSvoi)
            { CBTimeCycle.Visible = true; }
            else { CBTimeCycle.Visible = false; }

            // The sigma box matters only for the upper-bound and lower-bound forecast choices, so
            // it is hidden for every other choice.
            if (CmdBForc.Text == Properties.Resources.GranicaNiz || CmdBForc.Text == Properties.Resources.GranicaVerh)
            {
                TB_Sigma.Visible = true;
            }
            else
            {
                TB_Sigma.Visible = false;
            }
        }
        /// <summary>
        /// Passes the data-loading request to the host. No licence check is done here.
        /// </summary>
        private void FStart_Click(object sender, RibbonControlEventArgs e)
        {
            if (FStartClick != null)
            {
                FStartClick();
            }

        }
        /// <summary>
        /// The one-step forecast for every series is a subscription feature. Without a subscription
        /// the licence dialog opens instead.
        /// </summary>
        private void CBDashboard_Click(object sender, RibbonControlEventArgs e)
        {

            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (DashboardClick != null)
                {
                    DashboardClick();
                }

            }
            else
            {
                // ShowDialog is modal, so the ribbon handler waits until the licence form is
                // closed.
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }

        }
        /// <summary>
        /// The single-operation forecast is passed to the host with no licence check, unlike the
        /// neighbouring buttons.
        /// </summary>
        private void CBOneRangeForecast_Click(object sender, RibbonControlEventArgs e)
        {
            if (CBOneRangeForecastClick != null)
            {
                CBOneRangeForecastClick();
            }

        }
        /// <summary>
        /// The point-count analysis, seasonality, light forecast and trend buttons all follow the
        /// same pattern. If the subscription is active, the host event is raised; otherwise LicForm
        /// is shown.
        /// </summary>
        private void BChartDataForecast_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (BChartDataForecastClick != null)
                {
                    BChartDataForecastClick();
                }

            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }
        private void BSesons_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (BSesonsClick != null)
                {
                    BSesonsClick();
                }

            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }


        }
        private void BDataForecastLight_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (BDataForecastLightClick != null)
                {
                    BDataForecastLightClick();
                }

            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }
        private void BDinamika_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (BDinamikaClick != null)
                {
                    BDinamikaClick();
                }

            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }
        /// <summary>
        /// Opens the settings form. Only an OK result passes the form's values on; Cancel or
        /// closing the form leaves everything unchanged.
        /// </summary>
        private void Preferences_Click(object sender, RibbonControlEventArgs e)
        {
           FormSettings settingsForm = new FormSettings();

            DialogResult dr = settingsForm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Получаем от формы
                Settings4anlib newSettings = settingsForm.GetSettings();
                SaveSettings(newSettings);
            }
            
        }
        private void SaveSettings(Settings4anlib newSettings)
        {
        }



        #region Обработчики обновлений настроек

        /// <summary>
        /// Accepts a forecast period from 1 to 999. For example, "12" is stored, while "0", "1000"
        /// and "abc" show a warning and restore the stored value. Empty text is ignored, so
        /// clearing the box keeps the old setting.
        /// </summary>
        private void TBPer_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (TBPer.Text != "")
            {
                int per;
                if (int.TryParse(TBPer.Text, out per))
                {
                    // The stored value is the original text, not the parsed integer. For example,
                    // " 12" parses and is saved with its leading space.
                    if (per > 0 && per < 1000)
                        Properties.Settings.Default.tbxPeriodF = TBPer.Text;
                    else
                    { 
                        MessageBox.Show(Properties.Resources.WarningForPer, Properties.Resources.WarningTitle);
                        TBPer.Text = Properties.Settings.Default.tbxPeriodF.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.WarningForPer, Properties.Resources.WarningTitle);
                    TBPer.Text = Properties.Settings.Default.tbxPeriodF.ToString();
                }
            }
        }
        /// <summary>
        /// The selection is stored before the licence check. Without a subscription, a
        /// custom-period choice is still saved even though its cycle box stays hidden.
        /// </summary>
        private void CB_Period_TextChanged(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.CB_Period = CB_Period.Text;
            if (CB_Period.Text == Properties.Resources.CiklSvoi)
            {
                if (LicenseChecker.Instance.SubscribtionActive == true)
                {
                    CBTimeCycle.Visible = true;
                }
                else
                {
                    LicForm licform = new LicForm();
                    licform.ShowDialog();
                }
            }
            else
            { CBTimeCycle.Visible = false; }


        }
        /// <summary>
        /// The cycle-length box uses the same 1 to 999 rule as the period box, with its own warning
        /// text.
        /// </summary>
        private void CBTimeCycle_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (CBTimeCycle.Text != "")
            {
                int per;
                if (int.TryParse(CBTimeCycle.Text, out per))
                {
                    if (per > 0 && per < 1000)
                        Properties.Settings.Default.CBTimeCycle = CBTimeCycle.Text;
                    else
                    {
                        MessageBox.Show(Properties.Resources.WarningSesPeriod, Properties.Resources.WarningTitle);
                        CBTimeCycle.Text = Properties.Settings.Default.CBTimeCycle.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.WarningSesPeriod, Properties.Resources.WarningTitle);
                    CBTimeCycle.Text = Properties.Settings.Default.CBTimeCycle.ToString();
                }
            }
        }
        /// <summary>
        /// As with the period combo, the choice is stored first. The subscription only controls
        /// whether the sigma box becomes visible for the bound choices.
        /// </summary>
        private void CmdBForc_TextChanged(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.CmdBForc = CmdBForc.Text;
            if (CmdBForc.Text == Properties.Resources.GranicaNiz || CmdBForc.Text == Properties.Resources.GranicaVerh)
            {
                if (LicenseChecker.Instance.SubscribtionActive == true)
                {
                    TB_Sigma.Visible = true;
                }
                else
                {
                    LicForm licform = new LicForm();
                    licform.ShowDialog();
                }

            }
            else
            {
                TB_Sigma.Visible = false;
            }
        }
        /// <summary>
        /// Sigma must be greater than 0 and at most 3. For example, "2.9" is accepted and "3.5" is
        /// rejected. The decimal separator follows the current culture, so "2,9" parses only where
        /// a comma is the separator.
        /// </summary>
        private void TB_Sigma_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (TB_Sigma.Text != "")
            {
                double per;
                if (double.TryParse(TB_Sigma.Text, out per))
                {
                    if (per > 0 && per <= 3)
                        Properties.Settings.Default.TB_Sigma = TB_Sigma.Text;
                    else
                    {
                        MessageBox.Show(Properties.Resources.WarningSigma, Properties.Resources.WarningTitle);
                        TB_Sigma.Text = Properties.Settings.Default.TB_Sigma.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.WarningSigma, Properties.Resources.WarningTitle);
                    TB_Sigma.Text = Properties.Settings.Default.TB_Sigma.ToString();
                }
            }
        }
        /// <summary>
        /// The rounding choice is stored only for subscribers. Otherwise the combo text is reset to
        /// the stored value before the licence form appears.
        /// </summary>
        private void CB_okrug_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                {
                    Properties.Settings.Default.CB_okrug = CB_okrug.Text;
                }
            }
            else
            {
                CB_okrug.Text = Properties.Settings.Default.CB_okrug;
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }
        /// <summary>
        /// Subscribers get the model-parameters dialog; others get the licence form.
        /// </summary>
        private void BAvtoForecast_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                ModelParams modelparm = new ModelParams();
                modelparm.ShowDialog();
            }
            else
            {
                BAvtoForecast.Checked = true;
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
            // This last assignment overrides both branches. The toggle always ends up showing the
            // stored CB_APMlanraRexTM value, not the state the click gave it.
            BAvtoForecast.Checked = Properties.Settings.Default.CB_APMlanraRexTM;
        }
        /// <summary>
        /// This option needs an active subscription and the PRO feature. Failing either check
        /// unchecks the toggle so its look matches the unchanged setting; the PRO case also shows a
        /// PRO message first.
        /// </summary>
        private void CB_Dopfact_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (LicenseChecker.Instance.IsFeacherPRO == true)
                {
                    Properties.Settings.Default.CB_Dopfact = CB_Dopfact.Checked;
                }
                else
                {
                    CB_Dopfact.Checked = false;
                    MessageBox.Show(Properties.Resources.PRO);
                    LicForm licform = new LicForm();
                    licform.ShowDialog();
                }
            }
            else
            {
                CB_Dopfact.Checked = false;
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }

        }
        /// <summary>
        /// The step-limited forecast switch is stored only for subscribers. Otherwise it is forced
        /// off.
        /// </summary>
        private void CB_PoshagNaList_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {

                Properties.Settings.Default.CB_PoshagNaList = CB_PoshagNaList.Checked;
            }
            else
            {
                CB_PoshagNaList.Checked = false;
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }
        /// <summary>
        /// Chart output needs no licence, so the click state is stored as it is.
        /// </summary>
        private void CB_ForGraf_Click(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.CB_ForGraf = CB_ForGraf.Checked;
        }

        #endregion

        /// <summary>
        /// Registration opens the licence form directly, whatever the subscription state.
        /// </summary>
        private void RegExcelButton_Click(object sender, RibbonControlEventArgs e)
        {
            LicForm licform = new LicForm();
            licform.ShowDialog();
        }

        /// <summary>
        /// The Service group's dialog launcher and the About button open the same about dialog.
        /// </summary>
        private void group3_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            aboutvallavio abl = new aboutvallavio();
            abl.ShowDialog();
        }

        /// <summary>
        /// Checks for updates only while the subscription date is on or after the build date. With
        /// internet access, it compares the release date of the first entry from
        /// VersChecker.VersionReturner with the build date.
        /// </summary>
        private void button2_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionDate >= LicenseChecker.Instance.BuildDate)
            {
                bool internet = VersChecker.InternetChecker();
                if (internet == true)
                {
                    System.Collections.Generic.List<VersChecker> VerList = new System.Collections.Generic.List<VersChecker>();
                    VerList = VersChecker.VersionReturner();
                    // A newer release date means an update exists. Otherwise the user is told they
                    // have the latest version.
                    if (VerList[0].DataReles > LicenseChecker.Instance.BuildDate)
                    {
                        if (LicenseChecker.Instance.BuildDate <= LicenseChecker.Instance.SubscribtionDate)
                        {
                            string message = Properties.Resources.NewVerAvalible;
                            string caption = Properties.Resources.caption;
                            System.Windows.Forms.DialogResult result;
                            result = System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                // Process.Start with a web address opens it in the default
                                // browser. This happens only if the user answered Yes.
                                System.Diagnostics.Process.Start("https://vendor.example/");
                            }
                        }
                        else
                        {
                            string message = Properties.Resources.ENDSubScribe;
                            string caption = Properties.Resources.caption;
                            System.Windows.Forms.DialogResult result;
                            result = System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start("https://vendor.example/category/pro.html");
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.LastVer);
                    }
                }
                else
                {
                    // Without internet access only a notice is shown. The dialog result is not
                    // used.
                    string message = Properties.Resources.NoInternet;
                    string caption = Properties.Resources.caption;
                    System.Windows.Forms.DialogResult result;
                    result = System.Windows.Forms.MessageBox.Show(message, caption);

                }
            }
            else
            {
                // An expired subscription skips the version check entirely and offers the purchase
                // page instead.
                string message = Properties.Resources.SrokIstek;
                string caption = Properties.Resources.caption;
                System.Windows.Forms.DialogResult result;
                result = System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("https://vendor.example/category/pro.html");
                }
            }

        }

        /// <summary>
        /// Opens the online manual in the default browser.
        /// </summary>
        private void button3_Click(object sender, RibbonControlEventArgs e)
        { System.Diagnostics.Process.Start("https://vendor.example/category/manual.html"); }

        /// <summary>
        /// This button raises BoxplotClick, and the next one raises PrepearedClick. The event names
        /// differ from the button names, so check the host subscriptions when changing either.
        /// </summary>
        private void ButtonPrepeared_Click(object sender, RibbonControlEventArgs e)
        {
            if (BoxplotClick != null)
            {
                BoxplotClick();
            }
        }

        private void buttonPrepearedDdata_Click(object sender, RibbonControlEventArgs e)
        {
            if (PrepearedClick != null)
            {
                PrepearedClick();
            }
        }

        /// <summary>
        /// Both 1C data-preparation and CJM buttons hand off to the host without any licence check.
        /// </summary>
        private void buttonDataPreparethion_Click(object sender, RibbonControlEventArgs e)
        {
            if (buttonDataPreparethionClick != null)
            {
                buttonDataPreparethionClick();
            }
        }

        private void bDashSalesAnalyse_Click(object sender, RibbonControlEventArgs e)
        {
            if (bDashSalesAnalyseClick != null)
            {
                bDashSalesAnalyseClick();
            }
        }

        /// <summary>
        /// Shows the Parametrs form to subscribers. The name inside new refers to the form type,
        /// not to this method.
        /// </summary>
        private void Parametrs(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                Parametrs sap = new Parametrs();
                sap.ShowDialog();
            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// The 1C level-recalculation flag is stored only for subscribers. Otherwise the toggle is
        /// forced off.
        /// </summary>
        private void tBase_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                Properties.Settings.Default.CB_basa1C = tBase.Checked;
            }
            else
            {
                tBase.Checked = false;
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        private void bAboutNovo_Click(object sender, RibbonControlEventArgs e)
        {
            aboutvallavio abl = new aboutvallavio();
            abl.ShowDialog();
        }

        /// <summary>
        /// The outliers button raises PrepearedOneClick, not VibrosButtonClick_Event.
        /// </summary>
        private void bVibros_Click(object sender, RibbonControlEventArgs e)
        {
            if (PrepearedOneClick != null)
            {
                PrepearedOneClick();
            }
        }

        private void buttonDataPreparethionOne_Click(object sender, RibbonControlEventArgs e)
        {
            if (buttonDataPreparethionOneClick != null)
            {
                buttonDataPreparethionOneClick();
            }
        }

        /// <summary>
        /// This uses the same two-step gate as the extra-factors toggle: subscription first, then
        /// PRO. A failed check unchecks the toggle.
        /// </summary>
        private void tBdopFactUm_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (LicenseChecker.Instance.IsFeacherPRO == true)
                {
                    Properties.Settings.Default.CB_DopfactUm = tBdopFactUm.Checked;
                }
                else
                {
                    tBdopFactUm.Checked = false;
                    MessageBox.Show(Properties.Resources.PRO);
                    LicForm licform = new LicForm();
                    licform.ShowDialog();
                }
            }
            else
            {
                tBdopFactUm.Checked = false;
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// Planning needs both a subscription and PRO before DashboardPlanClick is raised. A
        /// non-PRO subscriber sees the PRO message and then the licence form.
        /// </summary>
        private void BPlan_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (LicenseChecker.Instance.IsFeacherPRO == true)
                {
                    if (DashboardPlanClick != null)
                    {
                        DashboardPlanClick();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.PRO);
                    LicForm licform = new LicForm();
                    licform.ShowDialog();
                }
            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// The negative-to-zero switch is stored only for subscribers and forced off otherwise.
        /// </summary>
        private void tBminusToNull_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                Properties.Settings.Default.tBminusToNull = tBminusToNull.Checked;
            }
            else
            {
                tBminusToNull.Checked = false;
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// The ABC analysis runs through the Action field assigned by the host, and only while the
        /// subscription is active.
        /// </summary>
        private void AbcButton_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive)
            {
                AbcButtonClick_Event();
            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// Range validators for the ABC boundaries read their neighbours from the stored settings,
        /// not from the other boxes. This keeps AA ≤ A ≤ B ≤ C ≤ D. AA must be at least 1 and no
        /// more than the stored A. With the defaults (A=50), 15 is accepted and 60 is rejected.
        /// </summary>
        private void aaEditBox_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (aaEditBox.Text != "")
            {

                double per;
                if (double.TryParse(aaEditBox.Text, out per))
                {
                    // The text is parsed a second time here; the value matches the one TryParse
                    // just produced.
                    if (per >= 1 && per <= Properties.Settings.Default.A)
                    { Properties.Settings.Default.AA = double.Parse(aaEditBox.Text); }
                    else
                    {
                        MessageBox.Show(Properties.Resources.StAA, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        aaEditBox.Text = Properties.Settings.Default.AA.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StAA, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    aaEditBox.Text = Properties.Settings.Default.AA.ToString();
                }


            }

        }

        /// <summary>
        /// A must lie between the stored AA and B. With the defaults (15 and 80), moving A to 90 is
        /// rejected until B is raised first. So widening a boundary means editing the outer one
        /// before the inner one.
        /// </summary>
        private void aEditBox_TextChanged(object sender, RibbonControlEventArgs e)
        {

            if (aEditBox.Text != "")
            {
                double per;
                if (double.TryParse(aEditBox.Text, out per))
                {
                    if (per >= Properties.Settings.Default.AA && per <= Properties.Settings.Default.B)
                    { Properties.Settings.Default.A = double.Parse(aEditBox.Text); }
                    else
                    {
                        MessageBox.Show(Properties.Resources.StA, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        aEditBox.Text = Properties.Settings.Default.A.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StA, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    aEditBox.Text = Properties.Settings.Default.A.ToString();
                }
            }
        }

        /// <summary>
        /// B must lie between the stored A and C. With the defaults, B can range from 50 to 95.
        /// </summary>
        private void bEditBox_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (bEditBox.Text != "")
            {
                double per;
                if (double.TryParse(bEditBox.Text, out per))
                {
                    if (per >= Properties.Settings.Default.A && per <= Properties.Settings.Default.C)
                    { Properties.Settings.Default.B = double.Parse(bEditBox.Text); }
                    else
                    {
                        MessageBox.Show(Properties.Resources.StB, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        bEditBox.Text = Properties.Settings.Default.B.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StB, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bEditBox.Text = Properties.Settings.Default.B.ToString();
                }
            }
        }

        /// <summary>
        /// C must lie between the stored B and D. With the defaults, C can range from 80 to 99.
        /// </summary>
        private void cEditBox_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (cEditBox.Text != "")
            {
                double per;
                if (double.TryParse(cEditBox.Text, out per))
                {
                    if (per >= Properties.Settings.Default.B && per <= Properties.Settings.Default.D)
                    { Properties.Settings.Default.C = double.Parse(cEditBox.Text); }
                    else
                    {
                        MessageBox.Show(Properties.Resources.StC, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cEditBox.Text = Properties.Settings.Default.C.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StC, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cEditBox.Text = Properties.Settings.Default.C.ToString();
                }
            }
        }

        /// <summary>
        /// D has an exclusive upper limit. It is accepted from the stored C up to, but not
        /// including, 100, so 99.9 passes and 100 fails.
        /// </summary>
        private void dEditBox_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (dEditBox.Text != "")
            {
                double per;
                if (double.TryParse(dEditBox.Text, out per))
                {
                    if (per >= Properties.Settings.Default.C && per < 100)
                    { Properties.Settings.Default.D = double.Parse(dEditBox.Text); }
                    else
                    {
                        MessageBox.Show(Properties.Resources.StD, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dEditBox.Text = Properties.Settings.Default.D.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StD, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dEditBox.Text = Properties.Settings.Default.D.ToString();
                }
            }
        }

        /// <summary>
        /// Switching A+ on or off enables or disables its boundary box right away.
        /// </summary>
        private void aaToggleButton_Click(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.OnAA = aaToggleButton.Checked;
            if (Properties.Settings.Default.OnAA == true)
            { aaEditBox.Enabled = true; }
            else { aaEditBox.Enabled = false; }
        }

        /// <summary>
        /// The D and E toggles share one rule. C is editable when either class is on, and D only
        /// when both are on. For example, D on and E off leaves C enabled and D disabled.
        /// </summary>
        private void dToggleButton_Click(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.OnD = dToggleButton.Checked;
            if (Properties.Settings.Default.OnD == true && Properties.Settings.Default.OnE == true)
            { dEditBox.Enabled = true; }
            else { dEditBox.Enabled = false; }

            if (Properties.Settings.Default.OnD == true || Properties.Settings.Default.OnE == true)
            { cEditBox.Enabled = true; }
            else { cEditBox.Enabled = false; }

        }

        /// <summary>
        /// This applies the same enablement rule as the D toggle, in the opposite order. The order
        /// makes no difference because the two checks set different boxes.
        /// </summary>
        private void eToggleButton_Click(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.OnE = eToggleButton.Checked;
            if (Properties.Settings.Default.OnD == true || Properties.Settings.Default.OnE == true)
            { cEditBox.Enabled = true; }
            else { cEditBox.Enabled = false; }

            if (Properties.Settings.Default.OnD == true && Properties.Settings.Default.OnE == true)
            { dEditBox.Enabled = true; }
            else { dEditBox.Enabled = false; }
        }

        /// <summary>
        /// Stores the ABC base choice, sum or mean from the resources, as the combo's text.
        /// </summary>
        private void cBABC_TextChanged(object sender, RibbonControlEventArgs e)
        { Properties.Settings.Default.ABCpo = cBABC.Text; }

        /// <summary>
        /// Restores the default boundaries 15/50/80/95/99 for ABC and 5/30/60/150 for XYZ, and sets
        /// the mean base. Each setting is written directly, so the neighbour-range checks in the
        /// validators do not decide these values.
        /// </summary>
        private void bDefault_Click(object sender, RibbonControlEventArgs e)
        {
            aaEditBox.Text = "15"; Properties.Settings.Default.AA = 15;
            aEditBox.Text = "50"; Properties.Settings.Default.A = 50;
            bEditBox.Text = "80"; Properties.Settings.Default.B = 80;
            cEditBox.Text = "95"; Properties.Settings.Default.C = 95;
            dEditBox.Text = "99"; Properties.Settings.Default.D = 99;
            cBABC.Text = Properties.Resources.mean; Properties.Settings.Default.ABCpo = Properties.Resources.mean;

            Properties.Settings.Default.XXX = 5;
            xxEditBox.Text = "5";
            Properties.Settings.Default.X = 30;
            xEditBox.Text = "30";
            Properties.Settings.Default.Y = 60;
            yEditBox.Text = "60";
            Properties.Settings.Default.Z = 150;
            zEditBox.Text = "150";
        }

        /// <summary>
        /// The XYZ boundaries form a chain, 0 ≤ XXX &lt; X, with X &lt; Y and Y &lt; Z, and again
        /// each check reads the stored neighbour. XX may be 0 but must be strictly below the stored
        /// X. With X=30, 30 is rejected and 29.5 is accepted.
        /// </summary>
        private void xxEditBox_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (xxEditBox.Text != "")
            {

                double per;
                if (double.TryParse(xxEditBox.Text, out per))
                {
                    if (per >= 0 && per < Properties.Settings.Default.X)
                    { Properties.Settings.Default.XXX = double.Parse(xxEditBox.Text); }
                    else
                    {
                        MessageBox.Show(Properties.Resources.XX, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        xxEditBox.Text = Properties.Settings.Default.XXX.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.XX, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xxEditBox.Text = Properties.Settings.Default.XXX.ToString();
                }
            }
        }

        /// <summary>
        /// X must be at least the stored XXX and strictly below Y. With the defaults, this allows 5
        /// up to just under 60.
        /// </summary>
        private void xEditBox_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (xEditBox.Text != "")
            {
                double per;
                if (double.TryParse(xEditBox.Text, out per))
                {
                    if (per >= Properties.Settings.Default.XXX && per < Properties.Settings.Default.Y)
                    { Properties.Settings.Default.X = double.Parse(xEditBox.Text); }
                    else
                    {
                        MessageBox.Show(Properties.Resources.X, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        xEditBox.Text = Properties.Settings.Default.X.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.X, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xEditBox.Text = Properties.Settings.Default.X.ToString();
                }
            }
        }

        /// <summary>
        /// Y must be at least the stored X and strictly below Z. With the defaults, this allows 30
        /// up to just under 150.
        /// </summary>
        private void yEditBox_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (yEditBox.Text != "")
            {
                double per;
                if (double.TryParse(yEditBox.Text, out per))
                {
                    if (per >= Properties.Settings.Default.X && per < Properties.Settings.Default.Z)
                    { Properties.Settings.Default.Y = double.Parse(yEditBox.Text); }
                    else
                    {
                        MessageBox.Show(Properties.Resources.Y, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        yEditBox.Text = Properties.Settings.Default.Y.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Y, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    yEditBox.Text = Properties.Settings.Default.Y.ToString();
                }
            }
        }

        /// <summary>
        /// Z has only a lower limit: the stored Y. Any larger number, such as 1000, is accepted.
        /// </summary>
        private void zEditBox_TextChanged(object sender, RibbonControlEventArgs e)
        {

            if (zEditBox.Text != "")
            {
                double per;
                if (double.TryParse(zEditBox.Text, out per))
                {
                    if (per >= Properties.Settings.Default.Y)
                    { Properties.Settings.Default.Z = double.Parse(zEditBox.Text); }
                    else
                    {
                        MessageBox.Show(Properties.Resources.Z, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        zEditBox.Text = Properties.Settings.Default.Z.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Z, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION,
                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    zEditBox.Text = Properties.Settings.Default.Z.ToString();
                }
            }
        }

        /// <summary>
        /// The XYZ analysis is passed to the host through its Action field, for subscribers only.
        /// </summary>
        private void bXYZ_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive)
            {
                XyzButtonClick_Event();
            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// The shares option is saved with no licence check.
        /// </summary>
        private void tbDola_Click(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.Dola = tbDola.Checked;
        }

        /// <summary>
        /// The combined ABC/XYZ analysis is passed to the host through its Action field, for
        /// subscribers only.
        /// </summary>
        private void ABCXYZbutton_Click_1(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive)
            {
                AbcXyzButtonClick_Event();
            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// ToNewBook2 and CB_NewBook both write CB_NewBook, and the list toggles share CB_List.
        /// Clicking one does not change its twin's checked state; the twins match again only when
        /// the ribbon loads.
        /// </summary>
        private void ToNewBook2_Click(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.CB_NewBook = ToNewBook2.Checked;
        }

        private void CB_NewBook_Click_1(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.CB_NewBook = CB_NewBook.Checked;
        }

        private void CB_List_Click_1(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.CB_List = CB_List.Checked;
        }

        private void ToNewList2_Click(object sender, RibbonControlEventArgs e)
        {
            Properties.Settings.Default.CB_List = ToNewList2.Checked;
        }

        /// <summary>
        /// The technical-specification parameters dialog needs both a subscription and PRO.
        /// </summary>
        private void bError_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (LicenseChecker.Instance.IsFeacherPRO == true)
                {
                    Parametrs sap = new Parametrs();
                    sap.ShowDialog();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.PRO);
                    LicForm licform = new LicForm();
                    licform.ShowDialog();
                }
            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// The extra-indicators dialog uses the same subscription-then-PRO gate as bError.
        /// </summary>
        private void b_doppokazatali_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                if (LicenseChecker.Instance.IsFeacherPRO == true)
                {
                    opportunity sap = new opportunity();
                    sap.ShowDialog();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.PRO);
                    LicForm licform = new LicForm();
                    licform.ShowDialog();
                }
            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// The data-preparation form needs only an active subscription.
        /// </summary>
        private void BPrepeaData_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive == true)
            {
                fDataPrepea sap = new fDataPrepea();
                sap.ShowDialog();
            }
            else
            {
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }

        /// <summary>
        /// The forecast-accuracy switch is stored for subscribers. Otherwise it is unchecked so
        /// that it cannot stay on without a licence.
        /// </summary>
        private void tBForecastModelError_Click(object sender, RibbonControlEventArgs e)
        {
            if (LicenseChecker.Instance.SubscribtionActive)
            {
                Properties.Settings.Default.tBForecastModelError = tBForecastModelError.Checked;
            }
            else
            {
                tBForecastModelError.Checked = false;
                LicForm licform = new LicForm();
                licform.ShowDialog();
            }
        }
    }
}
