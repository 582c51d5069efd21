/*
 * Computes element-wise ratios and squared differences between two numeric series, and builds
 * lists of DataNew records (param1, param2, DataMain, Data) from a single record or from
 * ModelsData entries. Some builders replace each Data series with the TestData part returned by
 * SlicedTestData.Slice for a given CutPeriod. The list builders append to the list they receive
 * and return that same list, while CutDataToABC returns a new one.
 */
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace F4_PRO
{
    public sealed partial class ThisAddIn
    {


        /// <summary>
        /// Divides each L1 value by the L2 value at the same index, writing 0 where the divisor is
        /// zero. For example, L1 {4, 3} and L2 {2, 0} give {2, 0}. L2 must be at least as long as
        /// L1, or indexing throws.
        /// </summary>
        static List<double> Otklonenie(List<double> L1, List<double> L2)
        {
            List<double> Result = new List<double>();
            int i = 0;
            foreach (double m in L1)
            {
                if (L2[i]==0)
                {
                    Result.Add(0);
                }
                else
                {
                    Result.Add(m / L2[i]);
                }
                i++;
            }
            return Result;
        }



        /// <summary>
        /// Squares the gap between each Data value and the Model value at the same index, so data 5
        /// against model 3 gives 4. Model must be at least as long as Data.
        /// </summary>
        static List<double> Dispersia(List<double> Data, List<double> Model)
        {
            List<double> Result = new List<double>();
            int i = 0;
            foreach (double m in Data)
            {
                Result.Add(Math.Pow(m - Model[i], 2));
                i++;
            }
            return Result;
        }

        List<DataNew> AddNewDataToList(List<DataNew> ListData, DataNew DataNew)
        {
            // Adds a new DataNew carrying the argument's four field values, so later reassigning a
            // field on the argument does not change the stored entry.
            ListData.Add(new DataNew() { param1 = DataNew.param1, param2 = DataNew.param2, DataMain = DataNew.DataMain, Data = DataNew.Data });
            return ListData;
        }

        /// <summary>
        /// Puts each model's Forecast series into Data.
        /// </summary>
        List<DataNew> AddNewDataToListFromModelDataForecast(List<DataNew> ListData2, List<ModelsData> ModelData2)
        {
            foreach (ModelsData model in ModelData2)
            {
                ListData2.Add(new DataNew() { param1 = model.uroven1, param2 = model.uroven2, DataMain = model.Date, Data = model.Forecast });
            }
            return ListData2;
        }

        /// <summary>
        /// Same as the Forecast builder, except Data takes the model's Data series.
        /// </summary>
        List<DataNew> AddNewDataToListFromModelDataData(List<DataNew> ListData2, List<ModelsData> ModelData2)
        {
            foreach (ModelsData model in ModelData2)
            {
                ListData2.Add(new DataNew() { param1 = model.uroven1, param2 = model.uroven2, DataMain = model.Date, Data = model.Data });
            }
            return ListData2;
        }
        List<DataNew> AddNewDataToListFromModelDataDataCut(List<DataNew> ListData2, List<ModelsData> ModelData2, int CutPeriod)
        {
            FunctionsForecast Functions = new FunctionsForecast();
            foreach (ModelsData model in ModelData2)
            {
                ListData2.Add(new DataNew() {
                    param1 = model.uroven1, param2 = model.uroven2, DataMain = model.Date
                   

                    , Data = SlicedTestData.Slice(model.Data.ToList(), CutPeriod).TestData.ToList()
                });
            }
            return ListData2;
        }
        /// <summary>
        /// Leaves the input list unchanged and gives each record the TestData part of its sliced
        /// Data.
        /// </summary>
        List<DataNew> CutDataToABC(List<DataNew> ListData,int CutPeriod)
        {
            List<DataNew> Result = new List<DataNew>();
            FunctionsForecast Functions = new FunctionsForecast();
            foreach (DataNew ListData2 in ListData){
                Result.Add(new DataNew()
                {

                    param1 = ListData2.param1,
                    param2 = ListData2.param2,
                    DataMain = ListData2.DataMain,
                    Data = SlicedTestData.Slice(ListData2.Data.ToList(), CutPeriod).TestData.ToList()

                


                });
            };
            return Result;
        }
    }

   

    
}
