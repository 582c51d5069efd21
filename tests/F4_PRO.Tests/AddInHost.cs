using System;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;

namespace F4_PRO.Tests
{
    // Starts the add-in as the example (and VSTO) does: on an Excel stand-in holding one sheet of series, labels in A:B,
    // period headers on row 1 and one series a row from C2, with the given cell active.
    class AddInHost : IServiceProvider
    {
        public readonly Excel.Application App = new Excel.Application();
        public readonly Excel.Worksheet Sheet;
        public readonly ThisAddIn AddIn;
        public readonly RibbonManager Ribbon;

        /// <summary>
        /// Series i goes to row i+2 from column C. The test labels "G"/"S" are what the dashboards
        /// show as the chosen row.
        /// </summary>
        public AddInHost(double[][] series, string activeCell = "C2")
        {
            App.Workbooks.Add();
            Sheet = App.ActiveSheet;
            for (int c = 0; c < series[0].Length; c++) Sheet.Cells[1, c + 3] = "P" + (c + 1);
            for (int r = 0; r < series.Length; r++)
            {
                Sheet.Cells[r + 2, 1] = "G" + (r + 1);
                Sheet.Cells[r + 2, 2] = "S" + (r + 1);
                for (int c = 0; c < series[r].Length; c++) Sheet.Cells[r + 2, c + 3] = series[r][c];
            }
            // The jobs take their row from this selection, so it is made before the add-in starts.
            Sheet.Range[activeCell].Select();
            AddIn = new ThisAddIn(new ApplicationFactory(), this);
            // These calls follow the VSTO startup order. The ribbon has to be created and loaded
            // before Control can find its parts.
            var entry = (IEntryPoint)AddIn;
            entry.Initialize();
            entry.InitializeDataBindings();
            Ribbon = (RibbonManager)entry.CreateRibbonExtensibilityObject();
            entry.FinishInitialization();
            Ribbon.OnLoad();
        }

        /// <summary>
        /// Only the Excel application is served. Every other service request gets null.
        /// </summary>
        public object GetService(Type type) => type == typeof(Excel.Application) ? App : null;

        public T Control<T>(string name) where T : RibbonComponent => (T)Ribbon.Find(name);

        public object Value(int row, int column) => Sheet.Cells[row, column].Value;
    }
}
