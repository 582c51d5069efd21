/*
 * Static properties holding the add-in instance and Excel's application factory.
 */
namespace F4_PRO
{
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static ThisAddIn ThisAddIn { get; set; }

        internal static Microsoft.Office.Tools.Excel.ApplicationFactory Factory { get; set; }
    }
}
