// The start of F4 PRO here: Excel's part, and no more. It opens a workbook (.xlsx, or a .csv's values in a new sheet), makes a
// cell active, loads the add-in as VSTO does, raises its ribbon's Load, clicks the named ribbon controls (name=text types into
// an edit or combo box), saves the book and prints its sheets and charts. Message boxes and dialogs the add-in opens are
// printed and closed, as a user who reads them and clicks OK.
//   F4Host.exe book.xlsx C2 FStart [TBPer=12 ...] [--out result.xlsx]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;

namespace F4Host
{
    static class Program
    {
        /// <summary>
        /// Answers the add-in's service requests: asking for Excel.Application gets the Excel
        /// instance in App, and any other type gets null.
        /// </summary>
        class Host : IServiceProvider
        {
            public Excel.Application App;
            public object GetService(Type type) => type == typeof(Excel.Application) ? App : null;
        }

        [STAThread]
        static int Main(string[] args)
        {
            var words = args.ToList();
            string output = null;
            // Only the first "--out" is taken, and it is removed along with the path after it, so
            // the remaining words are book, cell, then actions. For "book.xlsx C2 FStart --out
            // r.xlsx", words become [book.xlsx, C2, FStart]. A trailing "--out" with no path, or a
            // second "--out", stays in the list and is rejected below.
            int o = words.IndexOf("--out");
            if (o >= 0 && o + 1 < words.Count) { output = words[o + 1]; words.RemoveRange(o, 2); }
            // Both usage errors and an unknown ribbon control end with exit code 2.
            if (words.Count < 2 || words.Contains("--out"))
            {
                Console.Error.WriteLine("usage: F4Host.exe book.xlsx|book.csv CELL [control | control=text ...] [--out result.xlsx]");
                return 2;
            }
            string input = Path.GetFullPath(words[0]);
            // The default output sits beside the input, so data\book.csv gives data\book.out.xlsx.
            // A relative --out path is resolved against the current directory.
            output = Path.GetFullPath(output ?? Path.Combine(Path.GetDirectoryName(input), Path.GetFileNameWithoutExtension(input) + ".out.xlsx"));

            var app = new Excel.Application();
            Excel.Workbook book = input.EndsWith(".csv", StringComparison.OrdinalIgnoreCase) ? FromCsv(app, input) : app.Workbooks.Open(input);
            ((Excel.Worksheet)app.ActiveSheet).Range[words[1]].Select();

            var addIn = (IEntryPoint)new F4_PRO.ThisAddIn(new ApplicationFactory(), new Host { App = app });
            // A Windows Forms timer ticks only while this thread pumps messages, as a modal dialog
            // or message box does. Every 300 ms it closes whatever forms are open.
            using (var closer = new Timer { Interval = 300 })
            {
                closer.Tick += (s, e) => CloseDialogs();
                closer.Start();
                // These calls follow VSTO's startup order: the ribbon is created before
                // FinishInitialization, and its Load is raised only after that.
                addIn.Initialize();
                addIn.InitializeDataBindings();
                var ribbon = (RibbonManager)addIn.CreateRibbonExtensibilityObject();
                addIn.FinishInitialization();
                ribbon.OnLoad();
                foreach (string action in words.Skip(2))
                {
                    // The name is the text before the first '='. The typed text is everything
                    // after it, so "TBPer=12" gives TBPer and "12", and "a=b=c" gives a and "b=c".
                    string name = action.Split('=')[0];
                    Console.WriteLine("> " + action);
                    try
                    {
                        switch (ribbon.Find(name))
                        {
                            // An edit box matches only when a text is given. A bare edit-box name
                            // falls to the default case and stops the run.
                            case RibbonEditBox box when action.Contains("="): box.PerformTextChange(action.Substring(name.Length + 1)); break;
                            case RibbonButton button: button.PerformClick(); break;
                            case RibbonToggleButton toggle: toggle.PerformClick(); break;
                            // Naming a group clicks its dialog launcher.
                            case RibbonGroup group: group.PerformDialogLauncherClick(); break;
                            // This returns before OnShutdown and before saving, so no workbook is
                            // written.
                            default: Console.Error.WriteLine("no ribbon control " + name); return 2;
                        }
                    }
                    catch (Exception error)
                    {
                        // Office reports an add-in's unhandled exception and goes on.
                        Console.WriteLine("[error] " + error.GetType().Name + ": " + error.Message);
                    }
                }
                addIn.OnShutdown();
            }

            // With alerts off, SaveAs overwrites an existing file without asking.
            app.DisplayAlerts = false;
            var books = app.Workbooks.Cast<Excel.Workbook>().ToList();
            for (int i = 0; i < books.Count; i++)
            {
                // Books the add-in opened are saved as well. The first goes to the output path;
                // the others get a suffix from ChangeExtension, so r.xlsx gives r.book2.xlsx,
                // r.book3.xlsx and so on.
                string path = i == 0 ? output : Path.ChangeExtension(output, "book" + (i + 1) + ".xlsx");
                books[i].SaveAs(path);
                Console.WriteLine("== workbook " + path);
                foreach (Excel.Worksheet sheet in books[i].Worksheets) Print(sheet);
            }
            return 0;
        }

        /// <summary>
        /// Writes CSV row r, field c into cell (r+1, c+1) of a new book's first sheet.
        /// </summary>
        static Excel.Workbook FromCsv(Excel.Application app, string path)
        {
            Excel.Workbook book = app.Workbooks.Add();
            Excel.Worksheet sheet = book.Worksheets[1];
            string[] lines = File.ReadAllLines(path);
            for (int r = 0; r < lines.Length; r++)
            {
                // The separator is chosen per line: ';' if the line contains one, otherwise ','.
                string[] cells = lines[r].Split(lines[r].Contains(';') ? ';' : ',');
                for (int c = 0; c < cells.Length; c++)
                {
                    // Empty fields leave the cell blank but still take up a column.
                    if (cells[c] == "") continue;
                    // Numbers are parsed in the invariant culture, so "1.5" becomes 1.5, while
                    // "1,5" from a ';' file stays text.
                    sheet.Cells[r + 1, c + 1] = double.TryParse(cells[c], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number) ? (object)number : cells[c];
                }
            }
            return book;
        }

        // Prints each message box's text, or a dialog's name and texts, then closes it.
        static void CloseDialogs()
        {
            // The list is copied first, so forms closing during the loop do not change the
            // collection being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                    Console.WriteLine("[message] " + text.GetValue(form));
                else
                    Console.WriteLine("[dialog " + form.Name + "] " + string.Join(" | ", Texts(form).Where(t => t.Trim() != "")));
                // Setting DialogResult on a modal form closes it, just as clicking OK would.
                form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Collects texts depth-first: each control's text comes before its children's texts.
        /// Newlines are replaced with spaces so a dialog prints on one line.
        /// </summary>
        static IEnumerable<string> Texts(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c.Text.Replace(Environment.NewLine, " ") }.Concat(Texts(c)));

        static void Print(Excel.Worksheet sheet)
        {
            Console.WriteLine("-- sheet " + sheet.Name);
            Excel.Range used = sheet.UsedRange;
            // UsedRange may not start at A1, so loops run from its first row and column across its
            // count.
            for (int r = used.Row; r < used.Row + used.Rows.Count; r++)
            {
                var cells = new List<string>();
                for (int c = used.Column; c < used.Column + used.Columns.Count; c++)
                {
                    // Text is the cell's displayed, formatted text. Empty cells are skipped, and
                    // rows with no text print nothing.
                    string text = sheet.Cells[r, c].Text;
                    if (text != "") cells.Add(Address(r, c) + "=" + text);
                }
                if (cells.Count > 0) Console.WriteLine("  " + string.Join("  ", cells));
            }
            // Each chart series prints its values, with doubles formatted by "0.##", so 3.14159
            // prints as 3.14 and 2.0 as 2.
            foreach (Excel.ChartObject chart in (Excel.ChartObjects)sheet.ChartObjects())
                foreach (Excel.Series series in (Excel.SeriesCollection)chart.Chart.SeriesCollection())
                    Console.WriteLine("  chart " + chart.Name + " series " + series.Name + ": " + string.Join(" ", ((object[])series.Values).Select(v => v is double d ? d.ToString("0.##") : v)));
        }

        static string Address(int row, int column)
        {
            string letters = "";
            // Builds column letters in base 26 without a zero digit. For column 28: (27 % 26)
            // gives 'B' and c becomes 1, then (0 % 26) gives 'A' and c becomes 0, so the result is
            // "AB". Column 26 gives "Z".
            for (int c = column; c > 0; c = (c - 1) / 26) letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + row;
        }
    }
}
