// Stand-in for Microsoft.Office.Interop.Excel as F4 PRO calls it: ranges, cells, comments, fills, conditional formats,
// WorksheetFunction and address conversion. Cells hand on to ClosedXML; conditional formats are plain objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    enum RangeKind { Cells, Rows, Columns }

    public class Range : LateBound, IEnumerable
    {
        internal readonly _Worksheet sheet;
        internal readonly int r1, c1, r2, c2;
        readonly RangeKind kind;

        internal Range(_Worksheet sheet, int r1, int c1, int r2, int c2, RangeKind kind = RangeKind.Cells)
        {
            if (r1 < 1 || c1 < 1 || r2 > _Worksheet.MaxRow || c2 > _Worksheet.MaxColumn || r1 > r2 || c1 > c2)
                throw Fail($"Range R{r1}C{c1}:R{r2}C{c2} is outside the sheet");
            this.sheet = sheet; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2; this.kind = kind;
        }

        IXLRange XL => sheet.xl.Range(r1, c1, r2, c2);
        IXLCell First => sheet.xl.Cell(r1, c1);
        bool Single => r1 == r2 && c1 == c2;

        IEnumerable<IXLCell> EachCell()
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    yield return sheet.xl.Cell(r, c);
        }

        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get => At(RowIndex, ColumnIndex);
            set => At(RowIndex, ColumnIndex).Value = value;
        }

        Range At(object rowIndex, object colIndex)
        {
            if (rowIndex is string address)
            {
                var b = Refs.ParseAddress(address);
                return new Range(sheet, r1 + b[0] - 1, c1 + b[1] - 1, Math.Min(r1 + b[2] - 1, _Worksheet.MaxRow), Math.Min(c1 + b[3] - 1, _Worksheet.MaxColumn));
            }
            int i = Convert.ToInt32(rowIndex);
            if (!Missing(colIndex))
            {
                int j = Convert.ToInt32(colIndex);
                return new Range(sheet, r1 + i - 1, c1 + j - 1, r1 + i - 1, c1 + j - 1);
            }
            switch (kind)
            {
                case RangeKind.Rows: return new Range(sheet, r1 + i - 1, c1, r1 + i - 1, c2);
                case RangeKind.Columns: return new Range(sheet, r1, c1 + i - 1, r2, c1 + i - 1);
                default:
                    int w = c2 - c1 + 1;
                    return new Range(sheet, r1 + (i - 1) / w, c1 + (i - 1) % w, r1 + (i - 1) / w, c1 + (i - 1) % w);
            }
        }

        public IEnumerator GetEnumerator()
        {
            int n = Count;
            for (int i = 1; i <= n; i++) yield return At(i, null);
        }

        public Worksheet Worksheet => (Worksheet)sheet;
        public Application Application => sheet.book.Application;
        public int Row => r1;
        public int Column => c1;
        public int Count => kind == RangeKind.Rows ? r2 - r1 + 1 : kind == RangeKind.Columns ? c2 - c1 + 1 : checked((r2 - r1 + 1) * (c2 - c1 + 1));
        public Range Cells => new Range(sheet, r1, c1, r2, c2);
        public Range Rows => new Range(sheet, r1, c1, r2, c2, RangeKind.Rows);
        public Range Columns => new Range(sheet, r1, c1, r2, c2, RangeKind.Columns);

        // Values: numbers come back as double, text as string, blanks as null; a range of more than one cell as a 1-based object[,].
        public dynamic Value { get => Read(false); set => Write((object)value); }
        public dynamic Value2 { get => Read(true); set => Write((object)value); }
        public dynamic get_Value(object RangeValueDataType = null) => Read(false);
        public void set_Value(object RangeValueDataType, object value) => Write(value);

        /// <summary>
        /// Currency-formatted cells come back as double through Value here as well, while Excel's
        /// Value returns them as Decimal and only Value2 gives double.
        /// </summary>
        object Read(bool value2)
        {
            if (Single) return Cell.Get(First, value2);
            var a = Matrix(r2 - r1 + 1, c2 - c1 + 1);
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    a[r - r1 + 1, c - c1 + 1] = Cell.Get(sheet.xl.Cell(r, c), value2);
            return a;
        }

        internal static object[,] Matrix(int rows, int cols) => (object[,])Array.CreateInstance(typeof(object), new[] { rows, cols }, new[] { 1, 1 });

        // As Excel: a 1-D array is a row; an array of one row (column) repeats down (across) the range; cells past its end get #N/A.
        void Write(object value)
        {
            if (!(value is Array a)) { foreach (var c in EachCell()) Cell.Put(c, value); return; }
            int ar = a.Rank == 1 ? 1 : a.GetLength(0), ac = a.Rank == 1 ? a.GetLength(0) : a.GetLength(1);
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                {
                    int i = ar == 1 ? 0 : r - r1, j = ac == 1 ? 0 : c - c1;
                    var cell = sheet.xl.Cell(r, c);
                    if (i >= ar || j >= ac) { cell.Value = XLError.NoValueAvailable; continue; }
                    Cell.Put(cell, a.Rank == 1 ? a.GetValue(a.GetLowerBound(0) + j) : a.GetValue(a.GetLowerBound(0) + i, a.GetLowerBound(1) + j));
                }
        }

        /// <summary>
        /// This stub never gives the "####" that Excel's Text returns when a number does not fit
        /// the column width.
        /// </summary>
        public dynamic Text
        {
            get
            {
                var texts = EachCell().Select(Offset.Text).Distinct().Take(2).ToList();
                return texts.Count == 1 ? texts[0] : null;
            }
        }

        public dynamic Formula { get => ReadFormula(false); set => WriteFormula((object)value, false); }
        /// <summary>
        /// FormulaLocal is read and written exactly like Formula in this stub, while Excel
        /// translates function names and separators to and from the user's language.
        /// </summary>
        public dynamic FormulaLocal { get => ReadFormula(false); set => WriteFormula((object)value, false); }
        public dynamic FormulaR1C1 { get => ReadFormula(true); set => WriteFormula((object)value, true); }

        object ReadFormula(bool r1c1)
        {
            string One(IXLCell c) => c.HasFormula ? "=" + (r1c1 ? c.FormulaR1C1 : c.FormulaA1)
                : Convert.ToString(Cell.Get(c, false), CultureInfo.InvariantCulture) ?? "";
            if (Single) return One(First);
            var a = Matrix(r2 - r1 + 1, c2 - c1 + 1);
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    a[r - r1 + 1, c - c1 + 1] = One(sheet.xl.Cell(r, c));
            return a;
        }

        // A formula given in A1 is read relative to the first cell and filled over the range, as Excel does.
        void WriteFormula(object value, bool r1c1)
        {
            if (!(value is string s) || !s.StartsWith("=") || s.Length < 2) { Write(value); return; }
            string f = Refs.Ordered(r1c1 ? s : Refs.Convert(s, false, true, 0, r1, c1), r1, c1);
            foreach (var c in EachCell()) c.FormulaR1C1 = f.Substring(1);
        }

        public dynamic NumberFormat
        {
            // This stub reads only the first cell's format, while Excel returns null when the
            // cells of the range have different formats.
            get => Cell.Format(First);
            set { XL.Style.NumberFormat.Format = (string)(object)value; }
        }

        // Named styles carry only their number format here.
        static readonly Dictionary<string, string> Styles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Normal"] = "General",
            ["Comma"] = "_(* #,##0.00_);_(* \\(#,##0.00\\);_(* \"-\"??_);_(@_)",
            ["Comma [0]"] = "_(* #,##0_);_(* \\(#,##0\\);_(* \"-\"_);_(@_)",
            ["Currency"] = "_(\"$\"* #,##0.00_);_(\"$\"* \\(#,##0.00\\);_(\"$\"* \"-\"??_);_(@_)",
            ["Percent"] = "0%",
        };

        /// <summary>
        /// This stub returns the style's name as a string, while Excel's Range.Style returns a
        /// Style object.
        /// </summary>
        public dynamic Style
        {
            get
            {
                string f = Cell.Format(First);
                return Styles.FirstOrDefault(p => p.Value == f).Key ?? "Normal";
            }
            set
            {
                string name = value is string s ? s : (string)((dynamic)value).Name;
                if (!Styles.TryGetValue(name, out var f)) throw Fail("Style " + name + " is not known here");
                XL.Style.NumberFormat.Format = f;
            }
        }

        public Interior Interior => new Interior(this);

        public dynamic ColumnWidth
        {
            // The getter reads only the first column's width, while Excel returns null when the
            // columns of the range differ in width.
            get => sheet.xl.Column(c1).Width;
            set { sheet.xl.Columns(c1, c2).Width = Convert.ToDouble((object)value); }
        }

        public Comment Comment => First.HasComment ? new Comment(First) : null;

        public Comment AddComment(object Text = null)
        {
            if (First.HasComment) throw Fail("AddComment method of Range class failed: the cell has a comment");
            var comment = new Comment(First);
            First.CreateComment();
            if (!Missing(Text)) comment.Text(Text);
            return comment;
        }

        public FormatConditions FormatConditions => new FormatConditions(this);

        internal bool Intersects(Range o) => o.sheet == sheet && o.r1 <= r2 && r1 <= o.r2 && o.c1 <= c2 && c1 <= o.c2;
        internal bool Contains(int r, int c) => r >= r1 && r <= r2 && c >= c1 && c <= c2;

        public dynamic Copy(object Destination = null)
        {
            // Without Destination this stub only records the range on the application object for
            // Worksheet.Paste and leaves the system clipboard untouched, while Excel puts the
            // range on the clipboard.
            if (Missing(Destination)) { sheet.book.app.clipboard = this; return true; }
            var d = (Range)Destination;
            CopyTo(d.sheet, d.r1, d.c1);
            return true;
        }

        // Copies the cells (contents, formulas, formats, comments) to the block starting at row, col of target; only the
        // used part of the source holds anything, the rest of the block is cleared.
        internal void CopyTo(_Worksheet target, int row, int col)
        {
            int h = Math.Min(r2 - r1 + 1, _Worksheet.MaxRow - row + 1), w = Math.Min(c2 - c1 + 1, _Worksheet.MaxColumn - col + 1);
            var clear = target.xl.RangeUsed(XLCellsUsedOptions.All);
            if (clear != null)
            {
                int a = Math.Max(row, clear.FirstRow().RowNumber()), b = Math.Max(col, clear.FirstColumn().ColumnNumber());
                int c = Math.Min(row + h - 1, clear.LastRow().RowNumber()), d = Math.Min(col + w - 1, clear.LastColumn().ColumnNumber());
                if (a <= c && b <= d) target.xl.Range(a, b, c, d).Clear();
            }
            var used = sheet.xl.RangeUsed(XLCellsUsedOptions.All);
            if (used == null) return;
            int ur1 = Math.Max(r1, used.FirstRow().RowNumber()), uc1 = Math.Max(c1, used.FirstColumn().ColumnNumber());
            int ur2 = Math.Min(Math.Min(r2, r1 + h - 1), used.LastRow().RowNumber()), uc2 = Math.Min(Math.Min(c2, c1 + w - 1), used.LastColumn().ColumnNumber());
            if (ur1 > ur2 || uc1 > uc2) return;
            sheet.xl.Range(ur1, uc1, ur2, uc2).CopyTo(target.xl.Cell(row + ur1 - r1, col + uc1 - c1));
        }

        // Repeats the source cells over Destination, which begins with them: formulas keep their R1C1 text, values are copied.
        public dynamic AutoFill(Range Destination, XlAutoFillType Type = XlAutoFillType.xlFillDefault)
        {
            // Type is ignored and cells are only repeated, while Excel's xlFillDefault extends
            // series, so 1, 2 continues as 3, 4.
            int h = r2 - r1 + 1, w = c2 - c1 + 1;
            for (int r = Destination.r1; r <= Destination.r2; r++)
                for (int c = Destination.c1; c <= Destination.c2; c++)
                {
                    if (Contains(r, c)) continue;
                    var s = sheet.xl.Cell(r1 + (r - Destination.r1) % h, c1 + (c - Destination.c1) % w);
                    var t = sheet.xl.Cell(r, c);
                    t.Style = s.Style;
                    if (s.HasFormula) t.FormulaR1C1 = s.FormulaR1C1; else t.Value = s.Value;
                }
            return true;
        }

        public dynamic AutoFilter(object Field = null, object Criteria1 = null)
        {
            // Field and Criteria1 are ignored in this stub, which only turns the filter buttons on
            // or off, while Excel filters the given column by the criterion.
            if (sheet.xl.AutoFilter.IsEnabled) sheet.xl.AutoFilter.Clear(); else XL.SetAutoFilter();
            return true;
        }

        // Select/Activate need the range's sheet to be the active one, as in Excel; the first cell becomes the ActiveCell.
        public dynamic Select()
        {
            if (sheet.book.app.active != sheet.book || sheet.book.activeSheet != sheet) throw Fail("Select method of Range class failed: its sheet is not active");
            sheet.activeRow = r1; sheet.activeCol = c1;
            return true;
        }

        public dynamic Activate() => Select();

        public override string ToString() => sheet.Name + "!" + Refs.A1(r1, c1) + (Single ? "" : ":" + Refs.A1(r2, c2));
    }

    static class Cell
    {
        internal static object Get(IXLCell c, bool value2)
        {
            var v = Offset.Value(c);
            switch (v.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return v.GetBoolean();
                case XLDataType.Number: return v.GetNumber();
                case XLDataType.Text: return v.GetText();
                case XLDataType.DateTime: return value2 ? (object)v.GetDateTime().ToOADate() : v.GetDateTime();
                case XLDataType.TimeSpan: return v.GetTimeSpan().TotalDays;
                default: return ErrorCode(v.GetError());
            }
        }

        // Excel hands errors over as the Int32 of CVErr(xlErr…).
        static int ErrorCode(XLError e)
        {
            switch (e)
            {
                case XLError.NullValue: return -2146826288;
                case XLError.DivisionByZero: return -2146826281;
                case XLError.IncompatibleValue: return -2146826273;
                case XLError.CellReference: return -2146826265;
                case XLError.NameNotRecognized: return -2146826259;
                case XLError.NumberInvalid: return -2146826252;
                default: return -2146826246;
            }
        }

        // What Excel does with a value put in a cell: text beginning with "=" is a formula, text that reads as a number is one.
        internal static void Put(IXLCell c, object v)
        {
            switch (v)
            {
                case null: c.Clear(XLClearOptions.Contents); break;
                case string s when s.Length == 0: c.Clear(XLClearOptions.Contents); break;
                case string s when s.StartsWith("=") && s.Length > 1: c.FormulaA1 = s.Substring(1); break;
                case string s: c.Value = double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out var d) ? (XLCellValue)d : s; break;
                case bool b: c.Value = b; break;
                case DateTime t: c.Value = t; break;
                case Range r: Put(c, (object)r.Value); break;
                case char ch: c.Value = ch.ToString(); break;
                case IConvertible n: c.Value = n.ToDouble(CultureInfo.InvariantCulture); break;
                default: throw LateBound.Fail("Type mismatch: a cell cannot hold a " + v.GetType());
            }
        }

        internal static string Format(IXLCell c)
        {
            var f = c.Style.NumberFormat;
            // A built-in format other than General or 0% comes back as its numeric id in this
            // stub, while Excel's NumberFormat always gives the format code as text.
            return !string.IsNullOrEmpty(f.Format) ? f.Format : f.NumberFormatId == 0 ? "General" : f.NumberFormatId == 9 ? "0%" : f.NumberFormatId.ToString();
        }
    }

    public class Interior : LateBound
    {
        readonly Range range;
        internal Interior(Range range) { this.range = range; }

        XLColor Current => range.sheet.xl.Cell(range.r1, range.c1).Style.Fill.BackgroundColor;
        IXLFill Fill => range.sheet.xl.Range(range.r1, range.c1, range.r2, range.c2).Style.Fill;

        // Excel's Color is red + green*256 + blue*65536.
        public dynamic Color
        {
            get { var c = Current.ColorType == XLColorType.Color ? Current.Color : System.Drawing.Color.White; return c.R + c.G * 256 + c.B * 65536; }
            set { int v = Convert.ToInt32((object)value); Fill.PatternType = XLFillPatternValues.Solid; Fill.BackgroundColor = XLColor.FromArgb(v & 255, (v >> 8) & 255, (v >> 16) & 255); }
        }

        public dynamic ThemeColor
        {
            get => Current.ColorType == XLColorType.Theme ? (object)FromXL(Current.ThemeColor) : null;
            set { Fill.PatternType = XLFillPatternValues.Solid; Fill.BackgroundColor = XLColor.FromTheme(ToXL((XlThemeColor)Convert.ToInt32((object)value)), (double)TintAndShade); }
        }

        public dynamic TintAndShade
        {
            get => Current.ColorType == XLColorType.Theme ? Current.ThemeTint : 0.0;
            set { if (Current.ColorType == XLColorType.Theme) Fill.BackgroundColor = XLColor.FromTheme(Current.ThemeColor, Convert.ToDouble((object)value)); }
        }

        static XLThemeColor ToXL(XlThemeColor c)
        {
            switch (c)
            {
                case XlThemeColor.xlThemeColorDark1: return XLThemeColor.Text1;
                case XlThemeColor.xlThemeColorLight1: return XLThemeColor.Background1;
                case XlThemeColor.xlThemeColorDark2: return XLThemeColor.Text2;
                case XlThemeColor.xlThemeColorLight2: return XLThemeColor.Background2;
                default: return XLThemeColor.Accent1 + (c - XlThemeColor.xlThemeColorAccent1);
            }
        }

        static XlThemeColor FromXL(XLThemeColor c)
        {
            foreach (XlThemeColor x in Enum.GetValues(typeof(XlThemeColor))) if (ToXL(x) == c) return x;
            return XlThemeColor.xlThemeColorDark1;
        }
    }

    public class Comment : LateBound
    {
        readonly IXLCell cell;
        internal Comment(IXLCell cell) { this.cell = cell; }

        // Text(): the comment's text; Text(s) replaces it; Text(s, Start, Overwrite) puts s at Start (1-based).
        public string Text(object Text = null, object Start = null, object Overwrite = null)
        {
            var comment = cell.GetComment();
            if (!Missing(Text))
            {
                string old = comment.Text, s = Convert.ToString(Text);
                if (!Missing(Start))
                {
                    int at = Math.Min(Convert.ToInt32(Start) - 1, old.Length);
                    bool over = !Missing(Overwrite) && Convert.ToBoolean(Overwrite);
                    s = old.Substring(0, at) + s + (over ? old.Substring(Math.Min(old.Length, at + s.Length)) : old.Substring(at));
                }
                comment.ClearText();
                comment.AddText(s);
            }
            return comment.Text;
        }

        public void Delete() => cell.Clear(XLClearOptions.Comments);
    }

    // Conditional formats kept as plain objects on their sheet, in priority order; a range sees those that touch it.
    public class FormatConditions : LateBound, IEnumerable
    {
        readonly Range range;
        internal FormatConditions(Range range) { this.range = range; }

        List<ColorScale> Mine => range.sheet.conditions.Where(c => c.AppliesTo.Intersects(range)).ToList();

        public int Count => Mine.Count;
        public dynamic this[object Index] => Mine[Convert.ToInt32(Index) - 1];

        public ColorScale AddColorScale(int ColorScaleType)
        {
            var c = new ColorScale(range, ColorScaleType);
            range.sheet.conditions.Add(c);
            return c;
        }

        public void Delete() { foreach (var c in Mine) range.sheet.conditions.Remove(c); }
        public IEnumerator GetEnumerator() => Mine.GetEnumerator();
    }

    public class ColorScale : LateBound
    {
        internal ColorScale(Range appliesTo, int points)
        {
            AppliesTo = appliesTo;
            ColorScaleCriteria = new ColorScaleCriteria(points);
        }

        public Range AppliesTo { get; }
        public ColorScaleCriteria ColorScaleCriteria { get; }

        public void SetFirstPriority()
        {
            var list = AppliesTo.sheet.conditions;
            list.Remove(this);
            list.Insert(0, this);
        }

        public void Delete() => AppliesTo.sheet.conditions.Remove(this);
    }

    public class ColorScaleCriteria : LateBound, IEnumerable
    {
        readonly List<ColorScaleCriterion> items = new List<ColorScaleCriterion>();

        // Excel's defaults: lowest value, 50th percentile (3 points only), highest value.
        internal ColorScaleCriteria(int points)
        {
            items.Add(new ColorScaleCriterion { Type = XlConditionValueTypes.xlConditionValueLowestValue });
            if (points == 3) items.Add(new ColorScaleCriterion { Type = XlConditionValueTypes.xlConditionValuePercentile, Value = 50 });
            items.Add(new ColorScaleCriterion { Type = XlConditionValueTypes.xlConditionValueHighestValue });
        }

        public int Count => items.Count;
        public ColorScaleCriterion this[object Index] => items[Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class ColorScaleCriterion : LateBound
    {
        public XlConditionValueTypes Type { get; set; }
        public dynamic Value { get; set; }
        public FormatColor FormatColor { get; } = new FormatColor();
    }

    public class FormatColor : LateBound
    {
        public dynamic Color { get; set; }
        public dynamic ThemeColor { get; set; }
        public dynamic TintAndShade { get; set; } = 0.0;
    }

    public class WorksheetFunction : LateBound
    {
        internal WorksheetFunction() { }

        // Excel's TRIM: no spaces at either end and single spaces between words.
        public string Trim(string Arg1) => Regex.Replace(Arg1 ?? "", " +", " ").Trim(' ');

        // A 1-D array (a row) becomes an n×1 array; results are 1-based object[,] with numbers as double.
        public dynamic Transpose(object Arg1)
        {
            var m = Values(Arg1);
            var t = Range.Matrix(m.GetLength(1), m.GetLength(0));
            for (int i = 0; i < m.GetLength(0); i++)
                for (int j = 0; j < m.GetLength(1); j++)
                    t[j + 1, i + 1] = m[i, j];
            return t;
        }

        // LINEST by least squares (Householder QR). As Excel: if known_y's is a column, each column of known_x's is a variable,
        // if a row, each row is; the result is one row: the coefficients in reverse order of the variables, then the constant.
        public dynamic LinEst(object Arg1, object Arg2 = null, object Arg3 = null, object Arg4 = null)
        {
            // Excel returns a five-row block of regression statistics when stats is TRUE, while
            // this stub throws.
            if (!Missing(Arg4) && Convert.ToBoolean(Arg4)) throw new NotSupportedException("LINEST statistics (stats = TRUE) are not computed by this stand-in");
            bool constant = Missing(Arg3) || Convert.ToBoolean(Arg3);
            var ym = Numbers(Values(Arg1));
            bool byRow = ym.GetLength(0) == 1 && ym.GetLength(1) > 1;
            int n = ym.Length;
            var y = new double[n];
            for (int i = 0; i < n; i++) y[i] = byRow ? ym[0, i] : ym[i, 0];
            double[,] xm;
            if (Missing(Arg2)) { xm = new double[n, 1]; for (int i = 0; i < n; i++) xm[i, 0] = i + 1; }
            else
            {
                var raw = Numbers(Values(Arg2));
                if (byRow && raw.GetLength(1) == n) { xm = new double[n, raw.GetLength(0)]; for (int i = 0; i < n; i++) for (int k = 0; k < raw.GetLength(0); k++) xm[i, k] = raw[k, i]; }
                else if (raw.GetLength(0) == n) xm = raw;
                else throw Fail("LINEST: known_x's do not match known_y's");
            }
            int p = xm.GetLength(1), q = p + (constant ? 1 : 0);
            var a = new double[n, q];
            for (int i = 0; i < n; i++)
            {
                for (int k = 0; k < p; k++) a[i, k] = xm[i, k];
                if (constant) a[i, p] = 1;
            }
            var beta = LeastSquares(a, y);
            var result = Range.Matrix(1, p + 1);
            for (int k = 0; k < p; k++) result[1, k + 1] = beta[p - 1 - k];
            result[1, p + 1] = constant ? beta[p] : 0.0;
            return result;
        }

        static double[] LeastSquares(double[,] a, double[] y)
        {
            int n = a.GetLength(0), q = a.GetLength(1);
            if (n < q) throw Fail("LINEST: fewer points than coefficients");
            a = (double[,])a.Clone(); y = (double[])y.Clone();
            for (int k = 0; k < q; k++)
            {
                double norm = 0;
                for (int i = k; i < n; i++) norm += a[i, k] * a[i, k];
                norm = Math.Sqrt(norm);
                if (norm == 0) continue;
                double alpha = a[k, k] > 0 ? -norm : norm;
                var v = new double[n];
                v[k] = a[k, k] - alpha;
                for (int i = k + 1; i < n; i++) v[i] = a[i, k];
                double vv = 0;
                for (int i = k; i < n; i++) vv += v[i] * v[i];
                if (vv == 0) continue;
                for (int j = k; j < q; j++)
                {
                    double s = 0;
                    for (int i = k; i < n; i++) s += v[i] * a[i, j];
                    s = 2 * s / vv;
                    for (int i = k; i < n; i++) a[i, j] -= s * v[i];
                }
                double t = 0;
                for (int i = k; i < n; i++) t += v[i] * y[i];
                t = 2 * t / vv;
                for (int i = k; i < n; i++) y[i] -= t * v[i];
            }
            var beta = new double[q];
            for (int k = q - 1; k >= 0; k--)
            {
                double s = y[k];
                for (int j = k + 1; j < q; j++) s -= a[k, j] * beta[j];
                beta[k] = a[k, k] == 0 ? 0 : s / a[k, k];
            }
            return beta;
        }

        // Any argument as a 0-based 2-D array: a range's values, a 2-D array of any bounds, a 1-D array as one row, or one value.
        static object[,] Values(object arg)
        {
            if (arg is Range r) arg = r.Value;
            if (arg is Array a)
            {
                if (a.Rank == 1)
                {
                    var row = new object[1, a.Length];
                    for (int j = 0; j < a.Length; j++) row[0, j] = Number(a.GetValue(a.GetLowerBound(0) + j));
                    return row;
                }
                var m = new object[a.GetLength(0), a.GetLength(1)];
                for (int i = 0; i < a.GetLength(0); i++)
                    for (int j = 0; j < a.GetLength(1); j++)
                        m[i, j] = Number(a.GetValue(a.GetLowerBound(0) + i, a.GetLowerBound(1) + j));
                return m;
            }
            return new object[,] { { Number(arg) } };
        }

        static object Number(object v) => v is IConvertible c && !(v is string) && !(v is bool) && !(v is DateTime) && !(v is char) ? c.ToDouble(CultureInfo.InvariantCulture) : v;

        static double[,] Numbers(object[,] m)
        {
            var d = new double[m.GetLength(0), m.GetLength(1)];
            for (int i = 0; i < m.GetLength(0); i++)
                for (int j = 0; j < m.GetLength(1); j++)
                    d[i, j] = m[i, j] is double x ? x : throw Fail("LINEST: a value is not a number");
            return d;
        }
    }

    // A1 and R1C1 addresses and formulas.
    static class Refs
    {
        internal static string Letters(int col)
        {
            var s = "";
            for (; col > 0; col = (col - 1) / 26) s = (char)('A' + (col - 1) % 26) + s;
            return s;
        }

        internal static int Number(string letters) => letters.ToUpperInvariant().Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1);

        internal static string A1(int row, int col) => Letters(col) + row;

        static readonly Regex Part = new Regex(@"^\$?([A-Za-z]{1,3})?\$?(\d+)?$");

        // "B2", "$B$2:$D$9", "D:O", "3:5" → {row1, col1, row2, col2}.
        internal static int[] ParseAddress(string address)
        {
            var ends = address.Split(':');
            // Unions ("A1,C3"), sheet-qualified addresses and defined names throw in this stub,
            // while Excel's Range accepts all three.
            if (ends.Length > 2 || address.Contains(",") || address.Contains("!")) throw LateBound.Fail("Address not understood here: " + address);
            var box = new int[4];
            for (int e = 0; e < 2; e++)
            {
                var m = Part.Match(ends[Math.Min(e, ends.Length - 1)].Trim());
                if (!m.Success || (!m.Groups[1].Success && !m.Groups[2].Success)) throw LateBound.Fail("Address not understood here: " + address);
                box[e * 2] = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : e == 0 ? 1 : _Worksheet.MaxRow;
                box[e * 2 + 1] = m.Groups[1].Success ? Number(m.Groups[1].Value) : e == 0 ? 1 : _Worksheet.MaxColumn;
            }
            return new[] { Math.Min(box[0], box[2]), Math.Min(box[1], box[3]), Math.Max(box[0], box[2]), Math.Max(box[1], box[3]) };
        }

        static readonly Regex R1C1Ref = new Regex(@"\GR(\[-?\d+\]|\d+)?C(\[-?\d+\]|\d+)?", RegexOptions.IgnoreCase);
        static readonly Regex A1Ref = new Regex(@"\G(\$?)([A-Za-z]{1,3})(\$?)(\d+)");

        // Rewrites every cell reference outside quotes. abs: 0 keeps each reference's kind, 1 absolute, 2 absolute row,
        // 3 absolute column, 4 relative (XlReferenceType). Relative references are taken from and to (row, col).
        internal static string Convert(string formula, bool fromR1C1, bool toR1C1, int abs, int row, int col)
        {
            var sb = new StringBuilder();
            int i = 0;
            while (i < formula.Length)
            {
                char ch = formula[i];
                if (ch == '"' || ch == '\'')
                {
                    int end = formula.IndexOf(ch, i + 1);
                    while (end >= 0 && end + 1 < formula.Length && formula[end + 1] == ch) end = formula.IndexOf(ch, end + 2);
                    end = end < 0 ? formula.Length - 1 : end;
                    sb.Append(formula, i, end - i + 1);
                    i = end + 1;
                    continue;
                }
                bool boundary = i == 0 || !(char.IsLetterOrDigit(formula[i - 1]) || formula[i - 1] == '_' || formula[i - 1] == '.');
                var m = boundary ? (fromR1C1 ? R1C1Ref : A1Ref).Match(formula, i) : null;
                int after = m != null && m.Success ? i + m.Length : -1;
                if (after >= 0 && (after == formula.Length || !(char.IsLetterOrDigit(formula[after]) || formula[after] == '_' || formula[after] == '(' || formula[after] == '.')))
                {
                    int r, c; bool ra, ca;
                    if (fromR1C1) { (r, ra) = Part1(m.Groups[1], row); (c, ca) = Part1(m.Groups[2], col); }
                    else { ca = m.Groups[1].Value == "$"; c = Number(m.Groups[2].Value); ra = m.Groups[3].Value == "$"; r = int.Parse(m.Groups[4].Value); }
                    if (abs != 0) { ra = abs == 1 || abs == 2; ca = abs == 1 || abs == 3; }
                    sb.Append(toR1C1
                        ? "R" + (ra ? r.ToString() : r == row ? "" : "[" + (r - row) + "]") + "C" + (ca ? c.ToString() : c == col ? "" : "[" + (c - col) + "]")
                        : (ca ? "$" : "") + Letters(c) + (ra ? "$" : "") + r);
                    i = after;
                    continue;
                }
                if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '.')
                {
                    int j = i;
                    while (j < formula.Length && (char.IsLetterOrDigit(formula[j]) || formula[j] == '_' || formula[j] == '.')) j++;
                    sb.Append(formula, i, j - i);
                    i = j;
                    continue;
                }
                sb.Append(ch);
                i++;
            }
            return sb.ToString();
        }

        // Excel keeps a range's corners in order (RC[-1]:RC[-9] is taken as RC[-9]:RC[-1]); ClosedXML fails on reversed ones.
        static readonly Regex R1C1Range = new Regex(@"\bR(\[-?\d+\]|\d+)?C(\[-?\d+\]|\d+)?:R(\[-?\d+\]|\d+)?C(\[-?\d+\]|\d+)?", RegexOptions.IgnoreCase);

        internal static string Ordered(string formula, int row, int col) => R1C1Range.Replace(formula, m =>
        {
            var g = Enumerable.Range(1, 4).Select(i => m.Groups[i].Value).ToArray();
            if (Part1(m.Groups[1], row).Item1 > Part1(m.Groups[3], row).Item1) (g[0], g[2]) = (g[2], g[0]);
            if (Part1(m.Groups[2], col).Item1 > Part1(m.Groups[4], col).Item1) (g[1], g[3]) = (g[3], g[1]);
            return "R" + g[0] + "C" + g[1] + ":R" + g[2] + "C" + g[3];
        });

        static (int, bool) Part1(Group g, int origin)
        {
            if (!g.Success) return (origin, false);
            if (g.Value.StartsWith("[")) return (origin + int.Parse(g.Value.Trim('[', ']')), false);
            return (int.Parse(g.Value), true);
        }
    }
}
