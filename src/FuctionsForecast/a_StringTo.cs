using System;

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
            foreach (char c in ch)
            {
                if (Char.IsDigit(c))
                {
                    a = a + c;
                }
            }
            if (a == "")
            {
                StrToDoub = Convert.ToDouble(0);
                return;
            }
            StrToDoub = Convert.ToDouble(a);
        }
    }
}
