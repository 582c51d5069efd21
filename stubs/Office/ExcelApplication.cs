// Stand-in for Microsoft.Office.Interop.Excel as F4 PRO calls it: the application, workbooks and sheets.
// Workbooks and sheets hand on to ClosedXML; members the interop types as object return dynamic.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlThemeColor { xlThemeColorDark1 = 1, xlThemeColorLight1 = 2, xlThemeColorDark2 = 3, xlThemeColorLight2 = 4, xlThemeColorAccent1 = 5, xlThemeColorAccent2 = 6, xlThemeColorAccent3 = 7, xlThemeColorAccent4 = 8, xlThemeColorAccent5 = 9, xlThemeColorAccent6 = 10 }
    public enum XlConditionValueTypes { xlConditionValueLowestValue = 1, xlConditionValueHighestValue = 2, xlConditionValuePercentile = 5 }
    public enum XlFormControl { xlScrollBar = 8 }
    public enum XlAutoFillType { xlFillDefault = 0 }

    // Excel is reached through IDispatch, which ignores case, reads a method that needs no argument as a property and
    // coerces argument types. The C# binder binds the exact member first and comes here only when that fails.
    public abstract class LateBound : DynamicObject
    {
        const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance;

        PropertyInfo Property(string name) => GetType().GetProperties(Flags)
            .FirstOrDefault(p => p.GetIndexParameters().Length == 0 && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        MethodInfo Method(string name, int argc) => GetType().GetMethods(Flags)
            .Where(m => !m.IsSpecialName && string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && m.DeclaringType != typeof(DynamicObject) && m.DeclaringType != typeof(object))
            .FirstOrDefault(m => m.GetParameters().Length >= argc && m.GetParameters().Skip(argc).All(p => p.IsOptional));

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var p = Property(binder.Name);
            if (p != null) { result = Call(() => p.GetValue(this)); return true; }
            return TryInvokeMember(binder.Name, new object[0], out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            var p = Property(binder.Name);
            if (p == null || !p.CanWrite) return false;
            Call(() => { p.SetValue(this, Coerce(value, p.PropertyType)); return null; });
            return true;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result) => TryInvokeMember(binder.Name, args, out result);

        bool TryInvokeMember(string name, object[] args, out object result)
        {
            result = null;
            var m = Method(name, args.Length);
            if (m == null) return false;
            var ps = m.GetParameters();
            var call = ps.Select((p, i) => i < args.Length ? Coerce(args[i], p.ParameterType) : p.HasDefaultValue ? p.DefaultValue : Type.Missing).ToArray();
            result = Call(() => m.Invoke(this, call));
            return true;
        }

        // Errors come out as the member threw them, not wrapped by reflection.
        static object Call(Func<object> f)
        {
            try { return f(); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        static object Coerce(object v, Type t)
        {
            if (v == null || t == typeof(object) || t.IsInstanceOfType(v)) return v;
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(v));
            return Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static bool Missing(object o) => o == null || o is System.Reflection.Missing;
        internal static Exception Fail(string what) => new COMException(what);
    }

    public class _Application : LateBound
    {
        internal readonly List<Workbook> books = new List<Workbook>();
        internal Workbook active;
        internal Range clipboard;
        internal int bookNo;

        protected _Application()
        {
            Workbooks = new Workbooks(this);
            WorksheetFunction = new WorksheetFunction();
        }

        public Workbooks Workbooks { get; }
        public Workbook ActiveWorkbook => active;
        public dynamic ActiveSheet => active?.activeSheet;
        public Range ActiveCell => active?.activeSheet?.ActiveCellRange;
        public Sheets Worksheets => active?.Worksheets;
        public Sheets Sheets => active?.Sheets;
        public Range Cells => active?.activeSheet?.Cells;
        /// <summary>
        /// ScreenUpdating and DisplayAlerts are plain stored values here, whereas in Excel they
        /// stop screen redraws and suppress prompts.
        /// </summary>
        public bool ScreenUpdating { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;
        public dynamic StatusBar { get; set; } = false;
        public WorksheetFunction WorksheetFunction { get; }

        public dynamic ConvertFormula(object Formula, XlReferenceStyle FromReferenceStyle, object ToReferenceStyle = null, object ToAbsolute = null, object RelativeTo = null)
        {
            var to = Missing(ToReferenceStyle) ? FromReferenceStyle : (XlReferenceStyle)Convert.ToInt32(ToReferenceStyle);
            var cell = Missing(RelativeTo) ? ActiveCell : (Range)RelativeTo;
            int row = cell?.Row ?? 1, col = cell?.Column ?? 1;
            int abs = Missing(ToAbsolute) ? 0 : Convert.ToInt32(ToAbsolute);
            return Refs.Convert((string)Formula, FromReferenceStyle == XlReferenceStyle.xlR1C1, to == XlReferenceStyle.xlR1C1, abs, row, col);
        }
    }

    public class Application : _Application
    {
    }

    public class Workbooks : LateBound, IEnumerable
    {
        readonly _Application app;
        internal Workbooks(_Application app) { this.app = app; }

        public Workbook this[object Index] => Index is string name
            ? app.books.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw Fail("Subscript out of range: workbook " + name)
            : app.books[Convert.ToInt32(Index) - 1];

        public int Count => app.books.Count;

        /// <summary>
        /// Template is ignored in this stub, while Excel bases the new workbook on the given
        /// template file or type.
        /// </summary>
        public Workbook Add(object Template = null)
        {
            var xl = new XLWorkbook();
            xl.Worksheets.Add("Sheet1");
            return new Workbook(app, xl, "Book" + ++app.bookNo, null);
        }

        /// <summary>
        /// ClosedXML reads only Open XML workbooks, so files such as .xls or .csv fail here
        /// although Excel opens them.
        /// </summary>
        public Workbook Open(string Filename)
        {
            var path = Path.GetFullPath(Filename);
            return new Workbook(app, new XLWorkbook(path), Path.GetFileName(path), path);
        }

        public IEnumerator GetEnumerator() => app.books.ToList().GetEnumerator();
    }

    public class Workbook : LateBound
    {
        internal readonly _Application app;
        internal readonly XLWorkbook xl;
        internal readonly Dictionary<IXLWorksheet, Worksheet> wrappers = new Dictionary<IXLWorksheet, Worksheet>();
        internal Worksheet activeSheet;
        internal int sheetNo;
        string path;

        internal Workbook(_Application app, XLWorkbook xl, string name, string path)
        {
            this.app = app; this.xl = xl; this.path = path;
            Name = name;
            Sheets = new Sheets(this);
            sheetNo = xl.Worksheets.Count;
            var sheets = Ordered;
            activeSheet = sheets.FirstOrDefault(s => s.xl.TabActive) ?? sheets.First();
            app.books.Add(this);
            app.active = this;
        }

        internal List<Worksheet> Ordered => xl.Worksheets.OrderBy(w => w.Position).Select(Wrap).ToList();

        internal Worksheet Wrap(IXLWorksheet ws)
        {
            if (!wrappers.TryGetValue(ws, out var w)) wrappers[ws] = w = new Worksheet(this, ws);
            return w;
        }

        public string Name { get; private set; }
        public Application Application => (Application)app;
        public Sheets Worksheets => Sheets;
        public Sheets Sheets { get; }
        public dynamic ActiveSheet => activeSheet;

        public void Activate() => app.active = this;

        public void Save()
        {
            if (path == null) throw Fail("Workbook " + Name + " has never been saved: use SaveAs");
            foreach (var w in Ordered) { w.xl.TabActive = w == activeSheet; w.xl.TabSelected = w == activeSheet; }
            activeSheet.xl.ActiveCell = activeSheet.xl.Cell(activeSheet.activeRow, activeSheet.activeCol);
            xl.SaveAs(path);
        }

        public void SaveAs(object Filename)
        {
            path = Path.GetFullPath((string)Filename);
            Name = Path.GetFileName(path);
            Save();
        }

        /// <summary>
        /// With SaveChanges omitted, this stub closes without saving, while Excel asks the user
        /// about unsaved changes when alerts are on. RouteWorkbook is ignored.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (!Missing(SaveChanges) && Convert.ToBoolean(SaveChanges)) { if (Missing(Filename)) Save(); else SaveAs(Filename); }
            app.books.Remove(this);
            if (app.active == this) app.active = app.books.LastOrDefault();
        }
    }

    public class Sheets : LateBound, IEnumerable
    {
        readonly Workbook book;
        internal Sheets(Workbook book) { this.book = book; }

        public dynamic this[object Index]
        {
            get
            {
                var all = book.Ordered;
                if (Index is string name)
                    return all.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw Fail("Subscript out of range: sheet " + name);
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > all.Count) throw Fail("Subscript out of range: sheet " + i);
                return all[i - 1];
            }
        }

        public int Count => book.xl.Worksheets.Count;

        // As in Excel: the new sheet goes before Before, after After, or else before the active sheet, and becomes active.
        public dynamic Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // Type is ignored in this stub, while Excel can add chart or macro sheets through it.
            int position = !Missing(Before) ? ((_Worksheet)Before).xl.Position
                : !Missing(After) ? ((_Worksheet)After).xl.Position + 1
                : book.activeSheet.xl.Position;
            int n = Missing(Count) ? 1 : Convert.ToInt32(Count);
            Worksheet added = null;
            for (int i = 0; i < n; i++)
            {
                string name;
                do name = "Sheet" + ++book.sheetNo; while (book.xl.Worksheets.Any(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase)));
                added = book.Wrap(book.xl.Worksheets.Add(name, position));
            }
            book.activeSheet = added;
            return added;
        }

        public IEnumerator GetEnumerator() => book.Ordered.GetEnumerator();
    }

    public class _Worksheet : LateBound
    {
        internal const int MaxRow = 1048576, MaxColumn = 16384;
        internal readonly Workbook book;
        internal readonly IXLWorksheet xl;
        internal int activeRow = 1, activeCol = 1;
        internal readonly ChartObjects charts;
        internal readonly List<ColorScale> conditions = new List<ColorScale>();

        internal _Worksheet(Workbook book, IXLWorksheet xl)
        {
            this.book = book; this.xl = xl;
            charts = new ChartObjects(this);
            Shapes = new Shapes(this);
            if (xl.ActiveCell != null) { activeRow = xl.ActiveCell.Address.RowNumber; activeCol = xl.ActiveCell.Address.ColumnNumber; }
        }

        internal Range ActiveCellRange => new Range(this, activeRow, activeCol, activeRow, activeCol);

        public string Name { get => xl.Name; set => xl.Name = value; }
        public Workbook Parent => book;
        public int Index => xl.Position;
        public Range Cells => new Range(this, 1, 1, MaxRow, MaxColumn);
        public Range Rows => new Range(this, 1, 1, MaxRow, MaxColumn, RangeKind.Rows);
        public Range Columns => new Range(this, 1, 1, MaxRow, MaxColumn, RangeKind.Columns);
        public RangeIndexer Range => new RangeIndexer(this);
        public Range get_Range(object Cell1, object Cell2 = null) => Range[Cell1, Cell2];
        public Shapes Shapes { get; }

        public Range UsedRange
        {
            get
            {
                var used = xl.RangeUsed(XLCellsUsedOptions.All);
                if (used == null) return new Range(this, 1, 1, 1, 1);
                return new Range(this, used.FirstRow().RowNumber(), used.FirstColumn().ColumnNumber(), used.LastRow().RowNumber(), used.LastColumn().ColumnNumber());
            }
        }

        public dynamic ChartObjects(object Index = null) => Missing(Index) ? (object)charts : charts.Item(Index);

        /// <summary>
        /// Replace is ignored in this stub, while in Excel Replace = False adds the sheet to the
        /// current group of selected sheets.
        /// </summary>
        public void Select(object Replace = null)
        {
            if (book.app.active != book) throw Fail("Select method of Worksheet class failed: its workbook is not active");
            book.activeSheet = (Worksheet)this;
        }

        public void Activate()
        {
            book.app.active = book;
            book.activeSheet = (Worksheet)this;
        }

        /// <summary>
        /// This stub deletes at once, while Excel asks the user to confirm when DisplayAlerts is
        /// true.
        /// </summary>
        public void Delete()
        {
            var all = book.Ordered;
            if (all.Count == 1) throw Fail("A workbook must contain at least one visible worksheet");
            int i = all.IndexOf((Worksheet)this);
            xl.Delete();
            book.wrappers.Remove(xl);
            if (book.activeSheet == this) book.activeSheet = all[i + 1 < all.Count ? i + 1 : i - 1];
        }

        // Pastes what Range.Copy put on the clipboard at Destination, or at this sheet's active cell.
        public void Paste(object Destination = null, object Link = null)
        {
            var source = book.app.clipboard ?? throw Fail("Paste method of Worksheet class failed: nothing was copied");
            // Link is ignored in this stub, while Excel with Link = True pastes links to the
            // source instead of its contents.
            var target = Missing(Destination) ? ActiveCellRange : (Range)Destination;
            source.CopyTo(target.sheet, target.Row, target.Column);
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(Workbook book, IXLWorksheet xl) : base(book, xl) { }
    }

    // Worksheet.Range[Cell1, Cell2]: Cell1 an A1 address ("B2", "B2:D9", "D:O", "3:5") or a range, Cell2 the other corner.
    public class RangeIndexer
    {
        readonly _Worksheet sheet;
        internal RangeIndexer(_Worksheet sheet) { this.sheet = sheet; }

        public Range this[object Cell1, object Cell2 = null]
        {
            get
            {
                var a = Corner(Cell1);
                if (LateBound.Missing(Cell2)) return a;
                var b = Corner(Cell2);
                return new Range(sheet, Math.Min(a.r1, b.r1), Math.Min(a.c1, b.c1), Math.Max(a.r2, b.r2), Math.Max(a.c2, b.c2));
            }
        }

        Range Corner(object cell)
        {
            if (cell is Range r)
            {
                if (r.sheet != sheet) throw LateBound.Fail("Range of another sheet");
                return r;
            }
            var box = Refs.ParseAddress((string)cell);
            return new Range(sheet, box[0], box[1], box[2], box[3]);
        }
    }
}
