/*
 * Drives the add-in's settings dialogs as open forms. Each test finds controls by name through Ui,
 * changes them and clicks a button. It then checks the saved settings, the message box texts
 * gathered by Ui.Closing, or the form's result. WithDialog resets the shared default settings
 * before the form is built and again after it is disposed, so values saved by one test never reach
 * the next. Tests that save call Settings.Reload after the click, so the assertion reads the
 * stored values rather than the object the form just edited.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;
using R = F4_PRO.Properties.Resources;

namespace F4_PRO.Tests
{
    /// <summary>
    /// Every test here writes the one default settings object. Placing the class in the xUnit
    /// collection named Settings makes it run one test at a time with the other classes in that
    /// collection, not in parallel with them.
    /// </summary>
    [Collection("Settings")]
    public class DialogTests
    {
        static Properties.Settings Settings => Properties.Settings.Default;

        // Shows the dialog (not modal), lets the test drive it, and resets the settings before and after.
        static void WithDialog<T>(Action<T> test) where T : Form, new()
        {
            // The reset comes before the form is constructed, so the dialog opens on default
            // values whatever an earlier test saved.
            Settings.Reset();
            var form = new T();
            try
            {
                // Show returns at once, so the test body runs while the form is open; ShowDialog
                // would block here until the form closed.
                form.Show();
                test(form);
            }
            finally
            {
                // This sits in finally, so a failed assertion still disposes the form and restores
                // the defaults.
                form.Dispose();
                Settings.Reset();
            }
        }

        [Fact]
        public void ParametrsSavesAnOutputSwitch() => WithDialog<Parametrs>(form =>
        {
            var mape = Ui.Find<CheckBox>(form, "cbMAPE");
            // After the reset MAPE starts off. A true value after the reload can therefore only
            // come from the OK click saving the box.
            Assert.False(mape.Checked);
            mape.Checked = true;
            Ui.Click(form, "bOK");
            Settings.Reload();
            Assert.True(Settings.MAPE);
        });

        [Fact]
        public void OpportunitySavesAnIndicatorSwitch() => WithDialog<opportunity>(form =>
        {
            Ui.Find<CheckBox>(form, "cBXYZfact").Checked = true;
            Ui.Click(form, "bOK");
            Settings.Reload();
            Assert.True(Settings.cBXYZfact);
        });

        [Fact]
        public void FDataPrepeaRefusesAFactorThatIsNoNumberAndSavesANumberWrittenWithAPointOrComma()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under ru-RU the comma is the decimal separator. The test checks that the dialog
            // still accepts the default written with a point, and also a value written with a
            // comma.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
            try
            {
                WithDialog<fDataPrepea>(form =>
                {
                    var verh = Ui.Find<TextBox>(form, "tbKvartVerh");
                    Assert.Equal("1.5", verh.Text);
                    verh.Text = "полтора";
                    // A word instead of a number yields exactly one warning, built from
                    // R.WarningNumber with the field's label.
                    Assert.Equal(new[] { string.Format(R.WarningNumber, "Квартильный коэффициент сверху") }, Ui.Closing(() => Ui.Click(form, "bOK")));
                    // No reload is needed: the refused click left the stored factor at its default
                    // of 1.5.
                    Assert.Equal("1.5", Settings.tbKvartVerh);

                    verh.Text = "2,5";
                    // Choosing rBPeriod with a count makes the save also store tBValidPeriodCount,
                    // read back as the integer 4.
                    Ui.Find<RadioButton>(form, "rBPeriod").Checked = true;
                    Ui.Find<TextBox>(form, "tBValidPeriodCount").Text = "4";
                    Assert.Empty(Ui.Closing(() => Ui.Click(form, "bOK")));
                    Settings.Reload();
                    // The factor is kept as the text typed, comma included, not converted to a
                    // number.
                    Assert.Equal("2,5", Settings.tbKvartVerh);
                    Assert.True(Settings.rBPeriod);
                    Assert.Equal(4, Settings.tBValidPeriodCount);
                });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ModelParamsOffersTheModelsTheCodeComparesAndRefusesAPeriodThatIsNoNumber() => WithDialog<ModelParams>(form =>
        {
            var full = Ui.Find<ComboBox>(form, "CBModelFull");
            // The full-data model list must hold exactly these nine entries in this order; the
            // automatic choice comes first.
            Assert.Equal(new[] { R.ModelAvto, R.MOdelTrendSes, R.ModelMASes, R.ModelMA2Ses, R.ModelMedSes, R.B, R.ModelHV, R.ModelLA, R.ModelMP },
                full.Items.Cast<string>());
            Assert.Contains(R.ModelExp, Ui.Find<ComboBox>(form, "cbCnotFull").Items.Cast<string>());
            full.SelectedItem = R.ModelMP;
            Ui.Find<CheckBox>(form, "cbMAS").Checked = true;
            var abcPeriod = Ui.Find<TextBox>(form, "tBABCPeriod");
            abcPeriod.Text = "год";
            // A period that is not a number gives one box and blocks the whole save. CBModelFull
            // stays at its reset value of an empty string, although the combo box was already set
            // to R.ModelMP.
            Assert.Single(Ui.Closing(() => Ui.Click(form, "bOK")));
            Assert.Equal("", Settings.CBModelFull);

            abcPeriod.Text = "12";
            Ui.Click(form, "bOK");
            Settings.Reload();
            Assert.Equal(R.ModelMP, Settings.CBModelFull);
            Assert.True(Settings.cbMAS);
            Assert.Equal(12, Settings.tBABCPeriod);
        });

        [Fact]
        public void LicFormShowsTheLicenceAndRefusesACode() => WithDialog<LicForm>(form =>
        {
            Assert.Contains(R.NetLicenzii, Ui.Find<Label>(form, "lInfo").Text);
            // With no licence registered, the form shows the no-licence text, the machine code
            // from LicenseChecker and the unlimited-time label.
            Assert.Equal(LicenseChecker.Instance.MachineCode, Ui.Find<TextBox>(form, "tbMachineCode").Text);
            Assert.Equal(R.UnlimTime, Ui.Find<Label>(form, "lSubscribtion").Text);
            Ui.Find<TextBox>(form, "tbLicenseCode").Text = "ANY-CODE-1234";
            // An invalid code gives a single R.NotLicValid box and leaves the subscription
            // inactive.
            Assert.Equal(new[] { R.NotLicValid }, Ui.Closing(() => Ui.Click(form, "bRegister")));
            Assert.False(LicenseChecker.Instance.SubscribtionActive);
        });

        [Fact]
        public void AboutvallavioShowsProductVersionAndLicence() => WithDialog<aboutvallavio>(form =>
        {
            Assert.Equal(R.caption, Ui.Find<Label>(form, "lProduct").Text);
            // The version label must contain the assembly version of the dialog's own assembly.
            Assert.Contains(typeof(aboutvallavio).Assembly.GetName().Version.ToString(), Ui.Find<Label>(form, "lVersion").Text);
            Assert.Equal(LicenseChecker.Instance.GetTextInfo(), Ui.Find<Label>(form, "lLicence").Text);
        });

        [Fact]
        public void FormSettingsHandsOverTheSettingsItsGridShows()
        {
            // This test does not use WithDialog, because the settings must be changed between the
            // reset and the form's construction.
            Settings.Reset();
            Settings.CB_Def = true;
            Settings.CBTimeCycle = "7";
            var form = new FormSettings();
            try
            {
                form.Show();
                // Assert.Same shows that the property grid edits the very object GetSettings
                // returns, not a copy of it.
                Assert.Same(form.GetSettings(), Ui.Find<PropertyGrid>(form, "pgSettings").SelectedObject);
                Assert.True(form.GetSettings().CB_Def);
                // CBTimeCycle is stored as the text "7" but comes back from GetSettings as the
                // number 7. PeriodF keeps its default of 6.
                Assert.Equal(7, form.GetSettings().CBTimeCycle);
                Assert.Equal(6, form.GetSettings().PeriodF);
                Ui.Click(form, "bOK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            finally
            {
                form.Dispose();
                Settings.Reset();
            }
        }

        [Fact]
        public void VersCheckerReadsTheReleaseListNewestFirstAndSeesWhenNothingAnswers()
        {
            Settings.Reset();
            var list = Path.GetTempFileName();
            try
            {
                // The release list is deliberately unordered. It mixes \n and \r\n line endings
                // and has a blank line, which must not give an entry.
                File.WriteAllText(list, "2017-01-10\n2019-03-05\r\n\n2018-07-01\n");
                // A file URI lets VersChecker read the list without a network.
                Settings.VersionListUrl = new Uri(list).AbsoluteUri;
                Assert.True(VersChecker.InternetChecker());
                Assert.Equal(new[] { new DateTime(2019, 3, 5), new DateTime(2018, 7, 1), new DateTime(2017, 1, 10) },
                    VersChecker.VersionReturner().Select(v => v.DataReles));

                // Binding to port 0 lets the system pick a free loopback port. Stopping the
                // listener right away leaves nothing listening there, so the connection is refused
                // and InternetChecker must report false.
                var unused = new TcpListener(IPAddress.Loopback, 0);
                unused.Start();
                var port = ((IPEndPoint)unused.LocalEndpoint).Port;
                unused.Stop();
                Settings.VersionListUrl = "http://127.0.0.1:" + port + "/releases.txt";
                Assert.False(VersChecker.InternetChecker());
            }
            finally
            {
                // The temporary file is deleted and the settings reset even if an assertion fails.
                File.Delete(list);
                Settings.Reset();
            }
        }
    }
}
