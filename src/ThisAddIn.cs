using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;

namespace F4_PRO
{
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            var f4Pro = new F4PRO();
            f4Pro.TBPer.Text = Properties.Settings.Default.tbxPeriodF.ToString();
            f4Pro.CB_Period.Text = Properties.Settings.Default.CB_Period.ToString();
            f4Pro.CmdBForc.Text = Properties.Settings.Default.CmdBForc.ToString();
            f4Pro.CBTimeCycle.Text = Properties.Settings.Default.CBTimeCycle.ToString();
            f4Pro.TB_Sigma.Text = Properties.Settings.Default.TB_Sigma.ToString();
            f4Pro.CB_okrug.Text = Properties.Settings.Default.CB_okrug1.ToString();
            f4Pro.BAvtoForecast.Checked = Properties.Settings.Default.CB_APMlanraRexTM;
            f4Pro.CB_NewBook.Checked = Properties.Settings.Default.CB_NewBook;
            f4Pro.tBase.Checked = Properties.Settings.Default.CB_basa1C;
            f4Pro.CB_List.Checked = Properties.Settings.Default.CB_List;
            f4Pro.CB_PoshagNaList.Checked = Properties.Settings.Default.CB_PoshagNaList;
            f4Pro.CB_PoshagNaList.Checked = Properties.Settings.Default.CB_PoshagNaList;
            f4Pro.CB_ForGraf.Checked = Properties.Settings.Default.CB_ForGraf;
            f4Pro.tBminusToNull.Checked = Properties.Settings.Default.tBminusToNull;
            f4Pro.aaEditBox.Text = Properties.Settings.Default.AA.ToString();
            f4Pro.aEditBox.Text = Properties.Settings.Default.A.ToString();
            f4Pro.bEditBox.Text = Properties.Settings.Default.B.ToString();
            f4Pro.cEditBox.Text = Properties.Settings.Default.C.ToString();
            f4Pro.dEditBox.Text = Properties.Settings.Default.D.ToString();
            f4Pro.cBABC.Text = Properties.Settings.Default.ABCpo;
            f4Pro.tbDola.Checked = Properties.Settings.Default.Dola;
            f4Pro.xxEditBox.Text = Properties.Settings.Default.XXX.ToString();
            f4Pro.xEditBox.Text = Properties.Settings.Default.X.ToString();
            f4Pro.yEditBox.Text = Properties.Settings.Default.Y.ToString();
            f4Pro.zEditBox.Text = Properties.Settings.Default.Z.ToString();
            f4Pro.aaToggleButton.Checked = Properties.Settings.Default.OnAA;
            if (Properties.Settings.Default.OnAA)
            {
                f4Pro.aaEditBox.Enabled = true;
            }
            else
            {
                f4Pro.aaEditBox.Enabled = false;
            }
            f4Pro.dToggleButton.Checked = Properties.Settings.Default.OnD;
            if (Properties.Settings.Default.OnD)
            {
                f4Pro.dEditBox.Enabled = true;
            }
            else
            {
                f4Pro.dEditBox.Enabled = false;
            }
            if (Properties.Settings.Default.OnD || Properties.Settings.Default.OnE)
            {
                f4Pro.cEditBox.Enabled = true;
            }
            else
            {
                f4Pro.cEditBox.Enabled = false;
            }
            if (Properties.Settings.Default.OnD && Properties.Settings.Default.OnE)
            {
                f4Pro.dEditBox.Enabled = true;
            }
            else
            {
                f4Pro.dEditBox.Enabled = false;
            }
            f4Pro.eToggleButton.Checked = Properties.Settings.Default.OnE;
            if (LicenseChecker.Instance.IsFeacherPRO)
            {
                f4Pro.tBdopFactUm.Checked = Properties.Settings.Default.CB_DopfactUm;
                f4Pro.CB_Dopfact.Checked = Properties.Settings.Default.CB_Dopfact;
            }
            else
            {
                f4Pro.tBdopFactUm.Checked = false;
                Properties.Settings.Default.CB_DopfactUm = false;
                f4Pro.CB_Dopfact.Checked = false;
                Properties.Settings.Default.CB_Dopfact = false;
            }
            if (f4Pro.CB_Period.Text == Properties.Resources.CiklSvoi)
            {
                f4Pro.CBTimeCycle.Visible = true;
            }
            else
            {
                f4Pro.CBTimeCycle.Visible = false;
            }
            if (f4Pro.CmdBForc.Text == Properties.Resources.GranicaNiz || f4Pro.CmdBForc.Text == Properties.Resources.GranicaVerh)
            {
                f4Pro.TB_Sigma.Visible = true;
                return;
            }
            f4Pro.TB_Sigma.Visible = false;
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            Properties.Settings.Default.Save();
        }


        protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            F4PRO f4Pro = new F4PRO();
            f4Pro.FStartClick += new System.Action(this.ribbon_FStartClick);
            f4Pro.DashboardClick += new System.Action(this.ribbon_DashboardClick);
            f4Pro.CBOneRangeForecastClick += new System.Action(this.ribbon_CBOneRangeForecastClick);
            f4Pro.BChartDataForecastClick += new System.Action(this.ribbon_BChartDataForecastClick);
            f4Pro.BSesonsClick += new System.Action(this.ribbon_BSesonsClick);
            f4Pro.BDataForecastLightClick += new System.Action(this.ribbon_BDataForecastLightClick);
            f4Pro.BDinamikaClick += new System.Action(this.ribbon_BDinamikaClick);
            f4Pro.BoxplotClick += new System.Action(this.ribbon_BoxplotClick);
            f4Pro.PrepearedClick += new System.Action(this.ribbon_PrepearedClick);
            f4Pro.PrepearedOneClick += new System.Action(this.ribbon_PrepearedOneClick);
            f4Pro.buttonDataPreparethionClick += new System.Action(this.ribbon_buttonDataPreparethionClick);
            f4Pro.buttonDataPreparethionOneClick += new System.Action(this.ribbon_buttonDataPreparethionOneClick);
            f4Pro.bDashSalesAnalyseClick += new System.Action(this.ribbon_bDashSalesAnalyseClick);
            f4Pro.DashboardPlanClick += new System.Action(this.ribbon_DashboardPlanClick);
            f4Pro.AbcButtonClick_Event += new System.Action(this.Abc);
            f4Pro.XyzButtonClick_Event += new System.Action(Xyz);
            f4Pro.AbcXyzButtonClick_Event += new System.Action(AbcXyz);
            return Globals.Factory.GetRibbonFactory().CreateRibbonManager(new Microsoft.Office.Tools.Ribbon.IRibbonExtension[]
            {
              f4Pro
            });
        }

        private void ribbon_FStartClick()
        {
            if (LicenseChecker.Instance.SubscribtionActive)
            {
                Forecast(1, 0);
                return;
            }
            Forecast4AC(1, 1);
        }

        private void ribbon_DashboardClick()
        {
            Forecast(2, 0);
        }

        private void ribbon_CBOneRangeForecastClick()
        {
            Forecast4AC(1, 1);
        }

        private void ribbon_BChartDataForecastClick()
        {
            Forecast(3, 1);
        }

        private void ribbon_BSesonsClick()
        {
            Forecast(4, 1);
        }

        private void ribbon_BDataForecastLightClick()
        {
            Forecast(5, 1);
        }

        private void ribbon_BDinamikaClick()
        {
            Forecast(6, 1);
        }

        private void ribbon_BoxplotClick()
        {
            Forecast(7, 1);
        }

        private void ribbon_PrepearedClick()
        {
            Forecast(8, 0);
        }

        private void ribbon_PrepearedOneClick()
        {
            Forecast(8, 1);
        }

        private void ribbon_buttonDataPreparethionClick()
        {
            Forecast(9, 0);
        }

        private void ribbon_buttonDataPreparethionOneClick()
        {
            Forecast(9, 1);
        }

        private void ribbon_bDashSalesAnalyseClick()
        {
            Forecast(10, 0);
        }

        private void ribbon_DashboardPlanClick()
        {
            Forecast(11, 0);
        }

        private void Abc()
        {
            if (LicenseChecker.Instance.SubscribtionActive)
            {
                MainAbc(1);
                return;
            }
            LicForm f = new LicForm();
            f.ShowDialog();
        }

        private void Xyz()
        {
            if (LicenseChecker.Instance.SubscribtionActive)
            {
                MainAbc(2);
                return;
            }
            LicForm f = new LicForm();
            f.ShowDialog();
        }

        private void AbcXyz()
        {
            if (LicenseChecker.Instance.SubscribtionActive)
            {
                MainAbc(3);
                return;
            }
            LicForm f = new LicForm();
            f.ShowDialog();
        }

        private void InternalStartup()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode]
        public ThisAddIn(Microsoft.Office.Tools.Excel.ApplicationFactory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            missing = Type.Missing;
            Globals.Factory = factory;
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        private object missing;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Excel.Application>(typeof(Microsoft.Office.Interop.Excel.Application), "Application");
            Globals.ThisAddIn = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeDataBindings()
        {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeCachedData()
        {
            if (this.DataHost == null)
            {
                return;
            }
            if (this.DataHost.IsCacheInitialized)
            {
                this.DataHost.FillCachedData(this);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeData()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        private void BindToData()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [System.Diagnostics.DebuggerNonUserCode]
        private void StartCaching(string MemberName)
        {
            this.DataHost.StartCaching(this, MemberName);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [System.Diagnostics.DebuggerNonUserCode]
        private void StopCaching(string MemberName)
        {
            this.DataHost.StopCaching(this, MemberName);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [System.Diagnostics.DebuggerNonUserCode]
        private bool IsCached(string MemberName)
        {
            return this.DataHost.IsCached(this, MemberName);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        private void BeginInitialization()
        {
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
            this.VstoSmartTags.BeginInit();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        private void EndInitialization()
        {
            this.VstoSmartTags.EndInit();
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeControls()
        {
            this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
            this.VstoSmartTags = Globals.Factory.CreateSmartTagCollection(null, null, "VstoSmartTags", "VstoSmartTags", this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponents()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [System.Diagnostics.DebuggerNonUserCode]
        private bool NeedsFill(string MemberName)
        {
            return this.DataHost.NeedsFill(this, MemberName);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void OnShutdown()
        {
            this.VstoSmartTags.Dispose();
            this.CustomTaskPanes.Dispose();
            base.OnShutdown();
        }

    }
}
