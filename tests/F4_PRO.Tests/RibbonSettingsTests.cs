/*
 * Drives the F4PRO ribbon through an AddInHost and checks what each edit box, combo and toggle
 * writes to Properties.Settings.Default and which messages it raises. WithRibbon resets the
 * settings, applies optional changes, builds a host over StartTests.ThreeSeries so the ribbon
 * loads them, and resets again in finally so no test leaks its values. Type and Click fire a
 * control's handler inside Ui.Closing and return the list it collects, which these tests compare
 * with resource messages or "LicForm"; an empty list means the input was accepted. Refused input
 * is expected to put the box's previous text back.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using R = F4_PRO.Properties.Resources;

namespace F4_PRO.Tests
{
    // Jobs 19 and 20: the settings edited on the ribbon, and output to a new book or sheet.
    [Collection("Settings")]
    public class RibbonSettingsTests
    {
        static Properties.Settings Settings => Properties.Settings.Default;

        // Resets the settings, lets before change some, starts the add-in, runs the test, resets them again.
        static void WithRibbon(Action before, Action<AddInHost> test)
        {
            Settings.Reset();
            try
            {
                before?.Invoke();
                test(new AddInHost(StartTests.ThreeSeries()));
            }
            finally
            {
                Settings.Reset();
            }
        }

        static System.Collections.Generic.List<string> Type(AddInHost host, string box, string text) =>
            Ui.Closing(() => host.Control<RibbonEditBox>(box).PerformTextChange(text));

        static System.Collections.Generic.List<string> Click(AddInHost host, string toggle) =>
            Ui.Closing(() => host.Control<RibbonToggleButton>(toggle).PerformClick());

        static string Text(AddInHost host, string box) => host.Control<RibbonEditBox>(box).Text;

        // Whether the designer wired a handler to the component's Click, TextChanged or DialogLauncherClick.
        static bool Wired(RibbonComponent component)
        {
            // Walks up the base types because a private event backing field is found only on the
            // class that declares it; GetField does not return private fields of base classes.
            for (var type = component.GetType(); type != null; type = type.BaseType)
                foreach (var handler in new[] { "Click", "TextChanged", "DialogLauncherClick" })
                    if (type.GetField(handler, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(component) != null) return true;
            return false;
        }

        [Fact]
        public void EveryControlWithAHandlerIsOnTab1()
        {
            WithRibbon(null, host =>
            {
                var ribbon = (F4PRO)host.Ribbon.Ribbons.Single();
                // Collects every ribbon control held in a field of F4PRO, public or not, and keeps
                // the ones with a handler.
                var wired = typeof(F4PRO).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Select(f => f.GetValue(ribbon)).OfType<RibbonComponent>()
                    .Where(Wired).ToList();
                Assert.True(wired.Count >= 58, "F4PRO.Designer.cs wires 58 handlers");
                // Each wired control must be the very instance host.Ribbon.Find returns for its
                // name, so a control Find cannot reach fails here.
                Assert.All(wired, c => Assert.Same(c, host.Ribbon.Find(c.Name)));
            });
        }

        [Fact]
        public void TheRibbonOffersTheChoicesTheCodeComparesAndShowsTheRoundingAndOutputSettings()
        {
            WithRibbon(() =>
            {
                Settings.CB_okrug = R.Okrug3;
                Settings.CB_NewBook = true;
                Settings.CB_List = true;
            }, host =>
            {
                // Local helper returning a combo's item labels in order, so both the set and the
                // order of choices are checked.
                string[] Items(string box) => host.Control<RibbonComboBox>(box).Items.Select(i => i.Label).ToArray();
                Assert.Equal(new[] { R.CiklAuto, R.CiklDay, R.CiklMonth, R.CiklQater, R.CiklSvoi }, Items("CB_Period"));
                Assert.Equal(new[] { R.StForSes, R.StSes, R.GranicaVerh, R.GranicaNiz, R.TR }, Items("CmdBForc"));
                Assert.Equal(new[] { R.StBezOkrug, R.Okrug1, R.Okrug2, R.Okrug3, R.Okrug4, R.Okrug5, R.Okrug6, R.Okrug7, R.Okrug8, R.Okrug9 }, Items("CB_okrug"));
                Assert.Equal(new[] { R.sum, R.mean }, Items("cBABC"));
                // The preset CB_okrug, CB_NewBook and CB_List values must show on the loaded
                // ribbon as the combo's text and the two toggles' state.
                Assert.Equal(R.Okrug3, Text(host, "CB_okrug"));
                Assert.True(host.Control<RibbonToggleButton>("ToNewBook2").Checked);
                Assert.True(host.Control<RibbonToggleButton>("ToNewList2").Checked);
            });
        }

        [Fact]
        public void PeriodAndCycleTakeAWholeNumberFrom1To999()
        {
            WithRibbon(() => Settings.CB_Period = R.CiklSvoi, host =>
            {
                // 12 is accepted without a message and stored as text in tbxPeriodF.
                Assert.Empty(Type(host, "TBPer", "12"));
                Assert.Equal("12", Settings.tbxPeriodF);
                // The refused inputs cover text, both sides outside 1 to 999 and a fraction; each
                // raises WarningForPer and the box goes back to 12.
                foreach (var bad in new[] { "abc", "0", "1000", "2.5" })
                {
                    Assert.Equal(new[] { R.WarningForPer }, Type(host, "TBPer", bad));
                    Assert.Equal("12", Text(host, "TBPer"));
                }
                // An empty box raises no warning but leaves the stored period at 12.
                Assert.Empty(Type(host, "TBPer", ""));
                Assert.Equal("12", Settings.tbxPeriodF);

                Assert.Empty(Type(host, "CBTimeCycle", "7"));
                Assert.Equal("7", Settings.CBTimeCycle);
                // Non-numeric text in the cycle box is refused with WarningSesPeriod and the box
                // keeps 7.
                Assert.Equal(new[] { R.WarningSesPeriod }, Type(host, "CBTimeCycle", "сем"));
                Assert.Equal("7", Text(host, "CBTimeCycle"));

                // Typing an item's text into a combo acts as choosing it; a standard period hides
                // the cycle box.
                Assert.Empty(Type(host, "CB_Period", R.CiklQater));
                Assert.Equal(R.CiklQater, Settings.CB_Period);
                Assert.False(host.Control<RibbonEditBox>("CBTimeCycle").Visible);
                // Without a licence the own cycle opens the registration form and the cycle box stays hidden.
                Assert.Equal(new[] { "LicForm" }, Type(host, "CB_Period", R.CiklSvoi));
                Assert.False(host.Control<RibbonEditBox>("CBTimeCycle").Visible);
            });
        }

        [Fact]
        public void SigmaTakesANumberAbove0UpTo3()
        {
            WithRibbon(() => Settings.CmdBForc = R.GranicaVerh, host =>
            {
                // 3 is the top of the accepted range and is kept; 0 and 4 below fall outside above
                // 0 up to 3.
                Assert.Empty(Type(host, "TB_Sigma", "3"));
                Assert.Equal("3", Settings.TB_Sigma);
                foreach (var bad in new[] { "x", "0", "4" })
                {
                    Assert.Equal(new[] { R.WarningSigma }, Type(host, "TB_Sigma", bad));
                    Assert.Equal("3", Text(host, "TB_Sigma"));
                }
                // Choosing TR stores it and hides the sigma box.
                Assert.Empty(Type(host, "CmdBForc", R.TR));
                Assert.Equal(R.TR, Settings.CmdBForc);
                Assert.False(host.Control<RibbonEditBox>("TB_Sigma").Visible);
                // Without a licence a border choice opens the registration form and the sigma box stays hidden.
                Assert.Equal(new[] { "LicForm" }, Type(host, "CmdBForc", R.GranicaNiz));
                Assert.False(host.Control<RibbonEditBox>("TB_Sigma").Visible);
                // Rounding is licensed: the registration form opens and the old choice comes back.
                Assert.Equal(new[] { "LicForm" }, Type(host, "CB_okrug", R.Okrug3));
                // Both the combo text and the stored setting fall back to StBezOkrug, the value
                // left by the reset.
                Assert.Equal(R.StBezOkrug, Text(host, "CB_okrug"));
                Assert.Equal(R.StBezOkrug, Settings.CB_okrug);
            });
        }

        [Fact]
        public void AbcBordersMustStayInOrder()
        {
            WithRibbon(null, host =>
            {
                // The C box starts disabled; clicking dToggleButton turns OnD on before C is
                // typed.
                Assert.False(host.Control<RibbonEditBox>("cEditBox").Enabled);
                Assert.Empty(Click(host, "dToggleButton"));
                Assert.True(Settings.OnD);
                Assert.Empty(Type(host, "cEditBox", "90"));
                Assert.Equal(90, Settings.C);
                Assert.Empty(Type(host, "aEditBox", "60"));
                Assert.Equal(60, Settings.A);
                // 55 is below the 60 just stored in A, so the B box is refused with StB and shows
                // its earlier 80.
                Assert.Equal(new[] { R.StB }, Type(host, "bEditBox", "55"));
                Assert.Equal("80", Text(host, "bEditBox"));
                Assert.Equal(new[] { R.StC }, Type(host, "cEditBox", "99.5"));
                // Text in the A box is refused with StA, and both the box and Settings.A keep 60.
                Assert.Equal(new[] { R.StA }, Type(host, "aEditBox", "много"));
                Assert.Equal("60", Text(host, "aEditBox"));
                Assert.Equal(60, Settings.A);
                Assert.Empty(Type(host, "cBABC", R.sum));
                Assert.Equal(R.sum, Settings.ABCpo);
                Assert.Empty(Click(host, "tbDola"));
                Assert.True(Settings.Dola);
            });
        }

        [Fact]
        public void XyzBordersMustStayInOrderAndBDefaultPutsEveryBorderBack()
        {
            WithRibbon(null, host =>
            {
                // 40 for the XX box breaks the order of the borders, so it is refused and the box
                // returns to 5, the same value bDefault restores.
                Assert.Equal(new[] { R.XX }, Type(host, "xxEditBox", "40"));
                Assert.Equal("5", Text(host, "xxEditBox"));
                Assert.Equal(new[] { R.Y }, Type(host, "yEditBox", "20"));
                Assert.Empty(Type(host, "zEditBox", "100"));
                // 120 is above the 100 just accepted for Z, so the Y box is refused and keeps 60.
                Assert.Equal(new[] { R.Y }, Type(host, "yEditBox", "120"));
                Assert.Equal("60", Text(host, "yEditBox"));
                Assert.Equal(new[] { R.X }, Type(host, "xEditBox", "z"));
                Assert.Empty(Type(host, "xEditBox", "40"));
                // A and cBABC are changed here so that bDefault has non-default values to put
                // back.
                Assert.Empty(Type(host, "aEditBox", "70"));
                Assert.Empty(Type(host, "cBABC", R.sum));

                // bDefault raises no message and restores all nine border settings, the edit boxes
                // showing them and the cBABC choice.
                Assert.Empty(Ui.Closing(() => host.Control<RibbonButton>("bDefault").PerformClick()));
                Assert.Equal(new[] { 15d, 50, 80, 95, 99, 5, 30, 60, 150 },
                    new[] { Settings.AA, Settings.A, Settings.B, Settings.C, Settings.D, Settings.XXX, Settings.X, Settings.Y, Settings.Z });
                Assert.Equal(new[] { "50", "30", "150" }, new[] { Text(host, "aEditBox"), Text(host, "xEditBox"), Text(host, "zEditBox") });
                Assert.Equal(R.mean, Settings.ABCpo);
                Assert.Equal(R.mean, Text(host, "cBABC"));
            });
        }

        [Fact]
        public void ToNewBook2AndToNewList2SendTheNextForecastToACopy()
        {
            WithRibbon(null, host =>
            {
                // With CB_NewBook on, the forecast leaves the source sheet's column 27 empty and
                // writes into a second workbook, which becomes the active one.
                Assert.Empty(Click(host, "ToNewBook2"));
                Assert.True(Settings.CB_NewBook);
                Assert.Equal(new[] { R.Gotovo }, Ui.Closing(() => host.AddIn.Forecast4AC(1, 1)));
                Assert.Null(host.Value(2, 27));
                Assert.Equal(2, host.App.Workbooks.Count);
                Assert.IsType<double>(host.App.ActiveWorkbook.Worksheets[1].Cells[2, 27].Value);
            });
            // A second WithRibbon resets the settings, so CB_NewBook from the first run is off
            // again.
            WithRibbon(null, host =>
            {
                // With CB_List on, the forecast goes to a new sheet in the same workbook, which
                // becomes the active sheet.
                Assert.Empty(Click(host, "ToNewList2"));
                Assert.True(Settings.CB_List);
                Assert.Equal(new[] { R.Gotovo }, Ui.Closing(() => host.AddIn.Forecast4AC(1, 1)));
                Assert.Null(host.Value(2, 27));
                Assert.Equal(1, host.App.Workbooks.Count);
                Assert.Equal(2, host.App.ActiveWorkbook.Worksheets.Count);
                Assert.IsType<double>(host.App.ActiveSheet.Cells[2, 27].Value);
            });
        }
    }
}
