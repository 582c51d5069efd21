/*
 * Turns a list of series into one number per series, picking sum, mean or median from the ABC
 * setting.
 */
namespace F4_PRO
{
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Office.Tools.Excel;
    using System.Security.Permissions;
    using Excel = Microsoft.Office.Interop.Excel;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    
    public sealed partial class ThisAddIn
    {
        
        /// <summary>
        /// Reduces each series to its sum, mean or median, as set for ABC analysis
        /// </summary>
        private List<double> SumParam(List<DataNew> DataLists2)
        {
            List<double> sums = new List<double>();
            FunctionsForecast FF = new FunctionsForecast();
            foreach (DataNew m in DataLists2)
            {
                // The setting is compared with resource strings on every pass, so all series in
                // one call use the same reduction.
                if (Properties.Settings.Default.ABCpo == Properties.Resources.sum)
                {
                    sums.Add(m.Data.Sum());
                }
                else if (Properties.Settings.Default.ABCpo == Properties.Resources.mean)
                {
                    // An empty series sums to 0, and LINQ Average throws on an empty sequence, so
                    // this check returns 0 for empty data instead.
                    if (m.Data.Sum() == 0)
                    {
                        sums.Add(0);
                    }
                    else
                    {
                        sums.Add(m.Data.Average());
                    }
                }
                else
                {
                    // Any setting other than sum or mean falls through to the median.
                    sums.Add(FF.GetMedian(m.Data.ToList<double>()));
                }
            }
            // One value per input series, in input order, so indexes match DataLists2.
            return sums;
        }
        
    }
}
