// Stand-in for Excel's OFFSET worksheet function, which ClosedXML does not know (it gives #NAME?). Where the stand-in reads
// a formula cell's value or text, each OFFSET(reference, rows, cols[, height, width]) is resolved to the cells it points at
// and ClosedXML evaluates the rest; the cell keeps its formula as written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    static class Offset
    {
        static bool Has(IXLCell c) => c.HasFormula && c.FormulaA1.IndexOf("OFFSET(", StringComparison.OrdinalIgnoreCase) >= 0;

        internal static XLCellValue Value(IXLCell c) => Has(c) ? c.Worksheet.Evaluate(Resolve(c.FormulaA1, c), c.Address.ToString()) : c.Value;

        // As ClosedXML formats a value: numbers by the cell's number format, anything else as its text.
        internal static string Text(IXLCell c)
        {
            if (!Has(c)) return c.GetFormattedString();
            var v = Value(c);
            if (!v.IsUnifiedNumber) return v.ToString(CultureInfo.CurrentCulture);
            var format = new ExcelNumberFormat.NumberFormat(Cell.Format(c));
            return format.IsValid ? format.Format(v.GetUnifiedNumber(), CultureInfo.CurrentCulture) : v.GetUnifiedNumber().ToString(CultureInfo.CurrentCulture);
        }

        // Rewrites each OFFSET(...) outside quotes, inner ones first, as the reference it gives (or the error it gives).
        static string Resolve(string f, IXLCell at)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < f.Length;)
            {
                if (f[i] == '"' || f[i] == '\'') { int e = Quoted(f, i); sb.Append(f, i, e - i); i = e; continue; }
                bool boundary = i == 0 || !(char.IsLetterOrDigit(f[i - 1]) || f[i - 1] == '_' || f[i - 1] == '.');
                if (boundary && string.Compare(f, i, "OFFSET(", 0, 7, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    var args = Args(f, i + 7, out int end);
                    sb.Append(Target(args.ConvertAll(a => Resolve(a, at)), at) ?? f.Substring(i, end - i));
                    i = end;
                    continue;
                }
                sb.Append(f[i++]);
            }
            return sb.ToString();
        }

        static int Quoted(string f, int i)
        {
            char q = f[i];
            for (i++; i < f.Length; i++)
                if (f[i] == q) { if (i + 1 < f.Length && f[i + 1] == q) i++; else return i + 1; }
            return f.Length;
        }

        // The top-level arguments from start to the closing parenthesis; end is just past it.
        static List<string> Args(string f, int start, out int end)
        {
            var args = new List<string>();
            int depth = 0, from = start, i = start;
            for (; i < f.Length; i++)
            {
                char ch = f[i];
                if (ch == '"' || ch == '\'') { i = Quoted(f, i) - 1; continue; }
                if (ch == '(' || ch == '{') depth++;
                else if ((ch == ')' || ch == '}') && depth-- == 0) break;
                else if (ch == ',' && depth == 0) { args.Add(f.Substring(from, i - from).Trim()); from = i + 1; }
            }
            args.Add(f.Substring(from, Math.Min(i, f.Length) - from).Trim());
            end = Math.Min(i + 1, f.Length);
            return args;
        }

        // The reference OFFSET gives, or the error it gives; null when the first argument is not a plain reference.
        static string Target(List<string> a, IXLCell at)
        {
            if (a.Count < 3 || a.Count > 5) return null;
            int bang = a[0].LastIndexOf('!');
            string sheet = bang < 0 ? null : a[0].Substring(0, bang);
            int[] box;
            try { box = Refs.ParseAddress(a[0].Substring(bang + 1)); }
            catch (Exception) { return null; }
            var n = new int[4];
            for (int k = 1; k < 5; k++)
            {
                if (k >= a.Count || a[k].Length == 0) { n[k - 1] = k < 3 ? 0 : k == 3 ? box[2] - box[0] + 1 : box[3] - box[1] + 1; continue; }
                var v = int.TryParse(a[k], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int i) ? i : at.Worksheet.Evaluate(a[k], at.Address.ToString());
                if (v.IsError) return v.ToString(CultureInfo.InvariantCulture);
                if (!v.IsBlank && !v.IsUnifiedNumber) return "#VALUE!";
                n[k - 1] = v.IsBlank ? 0 : (int)Math.Truncate(v.GetUnifiedNumber());
            }
            int r1 = box[0] + n[0], c1 = box[1] + n[1], r2 = r1 + n[2] - 1, c2 = c1 + n[3] - 1;
            if (n[2] < 1 || n[3] < 1 || r1 < 1 || c1 < 1 || r2 > _Worksheet.MaxRow || c2 > _Worksheet.MaxColumn) return "#REF!";
            string address = Refs.A1(r1, c1) + (r2 == r1 && c2 == c1 ? "" : ":" + Refs.A1(r2, c2));
            return sheet == null ? address : sheet + "!" + address;
        }
    }
}
