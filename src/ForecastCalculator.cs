/*
 * ForecastCalculator.Calc takes a Settings4anlib object, but its body is empty, so calling it has
 * no effect.
 */
using Excel = Microsoft.Office.Interop.Excel;
using F4_PRO.Properties;
namespace F4_PRO
{
    class ForecastCalculator
    {
        public void Calc(Settings4anlib x)
        {
        }
    }
}
