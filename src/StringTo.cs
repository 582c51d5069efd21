/*
 * Parses loosely formatted numeric text into StrToDoub, leaving 0 when nothing usable remains or
 * parsing fails.
 */
using System;
using System.Globalization;

namespace F4_PRO
{
    public class StringTo
    {
        public double StrToDoub;

        public void StringToDouble(string str)
        {
            string a = "";
            char[] ch = str.ToCharArray();
            if (str == "-")
            {
                StrToDoub = 0;
                return;
            }
            // Keeps digits, plus a minus only while nothing is kept yet. Each ',' or '.' drops
            // earlier dots and appends one, so the last separator becomes the decimal point:
            // "1.234,5" becomes 1234.5.
            foreach (char c in ch)
            {
                if (Char.IsDigit(c) || (c == '-' && a == ""))
                {
                    a = a + c;
                }
                else if (c == ',' || c == '.')
                {
                    a = a.Replace(".", "") + ".";
                }
            }
            if (a == "")
            {
                StrToDoub = 0;
                return;
            }
            double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out StrToDoub);
        }
    }
}
