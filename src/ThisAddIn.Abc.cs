using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Data;
using Microsoft.Office.Tools;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using F4_PRO.Analyzer;
using LogicNP.CryptoLicensing;
using Microsoft.CSharp.RuntimeBinder;


namespace F4_PRO
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust"), StartupObjectAttribute(0)]
public sealed partial class ThisAddIn : AddInBase
	{
	internal CustomTaskPaneCollection CustomTaskPanes;

		internal SmartTagCollection VstoSmartTags;
	
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
		internal Microsoft.Office.Interop.Excel.Application Application;

		public EAbcResult[] Abc(List<DataNew> DataLists)
			{
				List<double> list = this.SumParam(DataLists.ToList<DataNew>());
				CAbcAnalyzer analyzerToFill = new CAbcAnalyzer();
				if (!this.ReadAbcLetterGroupParameters(analyzerToFill)) return new EAbcResult[list.Count];
				return analyzerToFill.AAABCDE(list.ToList<double>());
		}
		public bool CB_NewBook
		{
			get;
			set;
		}  
		public bool CB_List
		{
			get;
			set;
		}

		public bool bDola
		{
			get;
			set;
		}
		
		public void ExtractCalculation()
		{ 
			CB_NewBook = Properties.Settings.Default.CB_NewBook;
			CB_List    = Properties.Settings.Default.CB_List;
			bDola      = Properties.Settings.Default.Dola;			
			}		
		
		private bool ReadAbcLetterGroupParameters(CAbcAnalyzer analyzerToFill)
		{
			float AA = 0f;			
			if (!float.TryParse(Properties.Settings.Default.AA.ToString(), out AA) ||  AA < 0f || AA > 100f)
			{
				MessageBox.Show(Properties.Resources.StAA, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			AA /= 100f;
			
			float A = 0f;
			if (!float.TryParse(Properties.Settings.Default.A.ToString(), out A) || A < 0f || A > 100f)
			{
				MessageBox.Show(Properties.Resources.StA, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			A /= 100f;
			float B = 0f;
			if (!float.TryParse(Properties.Settings.Default.B.ToString(), out B) || B < 0f || B > 100f)
			{
				MessageBox.Show(Properties.Resources.StB, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			B /= 100f;
			float C = 0f;
			if (!float.TryParse(Properties.Settings.Default.C.ToString(), out C) || C < 0f || C > 100f)
			{
				MessageBox.Show(Properties.Resources.StC, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			C /= 100f;
			float D = 0f;
			if (!float.TryParse(Properties.Settings.Default.D.ToString(), out D) || D < 0f || D > 100f)
			{
				MessageBox.Show(Properties.Resources.StD, Properties.Resources.INPUT_ERROR_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			D /= 100f;
			if (B <= A)
			{
				MessageBox.Show("B должно быть быть больше A");
				return false;
			}
			if (C <= B)
			{
				MessageBox.Show("C должно быть быть больше B");
				return false;
			}
			if (Properties.Settings.Default.OnD && D <= C)
			{
				MessageBox.Show("D должно быть быть больше C");
				return false;
			}
			analyzerToFill.AbcParameters.UseAA = Properties.Settings.Default.OnAA;
			analyzerToFill.AbcParameters.AA = AA;
			analyzerToFill.AbcParameters.A.Start = 0.0;
			analyzerToFill.AbcParameters.A.End = A;
			analyzerToFill.AbcParameters.B.Start = A;
			analyzerToFill.AbcParameters.B.End = B;
			analyzerToFill.AbcParameters.C.Start = B;
			analyzerToFill.AbcParameters.C.End = 100.0;
			if (Properties.Settings.Default.OnD)
			{
				analyzerToFill.AbcParameters.C.End = C;
				analyzerToFill.AbcParameters.D.Start = C;
				analyzerToFill.AbcParameters.D.End = 100.0;
				if (Properties.Settings.Default.OnE)
				{
					analyzerToFill.AbcParameters.D.End = D;
					analyzerToFill.AbcParameters.E.Start = D;
					analyzerToFill.AbcParameters.E.End = 100.0;
				}
				else
				{
					analyzerToFill.AbcParameters.E.Start = -1.0;
					analyzerToFill.AbcParameters.E.End = -1.0;
				}
			}
			else if (Properties.Settings.Default.OnE && !Properties.Settings.Default.OnD)
			{
				analyzerToFill.AbcParameters.C.End = C;
				analyzerToFill.AbcParameters.E.Start = C;
				analyzerToFill.AbcParameters.E.End = 100.0;
			}
			else
			{
				analyzerToFill.AbcParameters.D.Start = -1.0;
				analyzerToFill.AbcParameters.D.End = -1.0;
				analyzerToFill.AbcParameters.E.Start = -1.0;
				analyzerToFill.AbcParameters.E.End = -1.0;
			}
			return true;
		}
		
		private EAbcResult[] MainAbcForForecastIn(List<ModelsData> ModelData2)
		{
			List<DataNew> list = new List<DataNew>();
			List<DataNew> DataLists = list.ToList<DataNew>();
			List<ModelsData> models = ModelData2.ToList<ModelsData>();
			list = this.AddNewDataToListFromModelDataForecast(DataLists, models);
			return this.MainAbcForForecast(list);
		}
		private EAbcResult[] MainAbcForDataIn(List<ModelsData> ModelData2)
		{
			List<DataNew> list = new List<DataNew>();
			List<DataNew> DataLists = list.ToList<DataNew>();
			List<ModelsData> models = ModelData2.ToList<ModelsData>();
			list = this.AddNewDataToListFromModelDataData(DataLists, models);
			return this.MainAbcForForecast(list);
		}
		
		private EAbcResult[] MainAbcForDataInCut(List<ModelsData> ModelData2, int iCutPeriod)
		{
			List<DataNew> list = new List<DataNew>();
			List<DataNew> DataLists = list.ToList<DataNew>();
			List<ModelsData> models = ModelData2.ToList<ModelsData>();
			list = this.AddNewDataToListFromModelDataDataCut(DataLists, models, iCutPeriod);
			return this.MainAbcForForecast(list);
		}
		private EAbcResult[] MainAbcForForecast(List<DataNew> DataLists2)
		{
			this.ExtractCalculation();
			return this.Abc(DataLists2.ToList<DataNew>());
		}
		
		private void MainAbc(int ChtoDelaem)
		{//1-abc,2-boxplot z,3-boxplot xy
			if (this.Application.ActiveWorkbook == null)
			{
				MessageBox.Show("Необходимо открыть книгу Excel с данными!");
				return;
			}
			this.Application.ScreenUpdating = false;
			List<DataNew> dataLists = new List<DataNew>();
			this.ExtractCalculation();
			this.ExctractExcelParam(CB_NewBook, CB_List);
			if (this.StartR == this.LastRow && this.StartC == this.LastCol)
			{
			    MessageBox.Show(Properties.Resources.WarningDataToList);
			    this.Application.ScreenUpdating = true;
			    return;
			}
			else
			{
				for (long i = this.StartR; i <= this.LastRow; i += 1L)
				{
					dataLists = this.AddNewDataToList(dataLists, this.NewDataFromExcelCrosTabel(this.StWBName, this.StartSheet, i, this.StartC, this.LastCol, this.StartR));
					this.Application.StatusBar = Properties.Resources.StatusGruzimData + i;
				}
			}
            EAbcResult[] result;
			if (ChtoDelaem == 1)
			{
				result = this.Abc(dataLists);
				this.DataToList(result, dataLists);
			}
			else if (ChtoDelaem == 2)
			{//z
				this.XYZBoxPlots(dataLists, this.StWBName, this.StartSheet, this.StartR, this.StartC, this.LastCol, 0);
			}
			else if (ChtoDelaem == 3)
			{//xy
				this.XYZBoxPlots(dataLists, this.StWBName, this.StartSheet, this.StartR, this.StartC, this.LastCol, 1);
			}
			Excel.Worksheet activeWorksheet = this.Application.Workbooks[this.StWBName].Worksheets[this.StartSheet];
			Excel.Range range = activeWorksheet.Cells[this.StartR, this.LastCol + 1L];
			range.Select();
			range.Activate();
			this.Application.ScreenUpdating = true;
            this.Application.StatusBar = Properties.Resources.StStatusGotovo;
			
		}
		private void DataToList(EAbcResult[] result, List<DataNew> DataLists)
		{
			Excel.Worksheet activeWorksheet = this.Application.Workbooks[this.StWBName].Worksheets[this.StartSheet];
			long abcColumn = this.LastCol + 1L;
			for (int i = 0; i < result.Count(); i++)
			{
				if (i == 0 && (this.StartR - 1L) > 0)
				{
					activeWorksheet.Cells[this.StartR - 1L, abcColumn] = Properties.Resources.ABC;
				    if (bDola)
				    {
					    activeWorksheet.Cells[this.StartR - 1L, abcColumn + 1L] = Properties.Resources.Dola;				    
                    }
                }
				activeWorksheet.Cells[this.StartR + i, abcColumn].Value = result[i].ToString();
			}
			long filterEndColumn = abcColumn;
			if (bDola)
			{
			    filterEndColumn = filterEndColumn + 1L;
			    this.DolaToList(this.Dola(this.SumParam(DataLists)), this.StartR, filterEndColumn, this.StWBName, this.StartSheet);
			}
			if ((this.StartR - 1L) > 0) activeWorksheet.Range[(object)activeWorksheet.Cells[this.StartR - 1L, abcColumn], (object)activeWorksheet.Cells[this.StartR - 1L, filterEndColumn]].AutoFilter();
		}
    }
}
