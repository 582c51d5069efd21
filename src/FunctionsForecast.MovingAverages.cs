/*
 * Builds moving-average and moving-median forecasts, with seasonal variants, and picks their
 * parameters automatically by testing them on held-out data. The *Mod and *For methods fit one
 * parameter set: a trailing window over the series runs on into the forecast horizon, and
 * Sigma3.GranSigma gives per-season band widths. The *Test methods split the data with
 * SlicedTestData.Slice, score every candidate on the held-out tail, then rotate among four
 * accuracy criteria, refitting the winner on the full data until a forecast check accepts it or
 * the attempt limit is reached. The *Avto methods only fix the held-out fraction before
 * delegating.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace F4_PRO
{
	public partial class FunctionsForecast
	{
		/// <summary>
		/// Fixes the held-out fraction at 0.25 and returns MA2SesTest's result unchanged.
		/// </summary>
		public ForecastResults MA2SesAvto(List<double> Data, int Fper, int InXP, double Sigma)
		{
			//Данные
			//Data
			//Прогноз до
			//Fper
			//Периодичность
			//InXP
			double TestOt = 0.25;
			return MA2SesTest(Data, Fper, InXP, TestOt, Sigma);
		}

		public ForecastResults MA2SesTest2(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
		{
			// NewData is the leading part of Data used for fitting, and TestData is the held-out
			// tail of TestDataLength values that every candidate forecast is scored against.
			var testData = SlicedTestData.Slice(Data, TestOtrezok);

			List<double> TestOtList = new List<double>();

			// Candidate inner test fractions start at 0.05 and grow by 0.1 while not above 0.25.
			// Their count, TestOtCount, also caps how many full-data fits the selection loop below
			// may try.
			for (double TestOt = 0.05; TestOt <= 0.25; TestOt += 0.1) 
			{
				TestOtList.Add(TestOt);
			}
			int TestOtCount = TestOtList.Count;

			// Each fraction runs a whole nested MA2SesTest search on NewData with horizon
			// TestDataLength, so the inner search splits NewData again by that fraction. Its
			// chosen parameters come back in Param1..Param3 and its forecast is scored against the
			// outer TestData. This Select runs sequentially.
			var MA2SesModT = TestOtList.Select(TestOt => {
				var ts = MA2SesTest(testData.NewData, testData.TestDataLength, InXP, TestOt, Sigma);

				return new { tch = TochnostHelper.TochnostModeli2(testData.TestData, ts.Forecast, 0), tchs = TochnostHelper.TocnostModeliSum(testData.TestData, ts.Forecast, 0), mad = TochnostHelper.MAD(testData.TestData, ts.Forecast), mse = TochnostHelper.MSE(testData.TestData, ts.Forecast), TestOt = TestOt, ans1 = ts.Param1, ans2 = ts.Param2, ans3 = ts.Param3};
			}).ToArray();

			// indMSE doubles as the running position inside each foreach pass, so it must be 0
			// before every pass. Element 0 also provides the starting baseline metrics that a
			// candidate has to beat.
			int indMSE = 0;

			double tochAv = MA2SesModT[indMSE].tch;// Хорошо
			double tochS = MA2SesModT[indMSE].tchs;// Плохо
			double mad = MA2SesModT[indMSE].mad; // Хорошо
			double mse = MA2SesModT[indMSE].mse; // Хорошо
			double T = MA2SesModT[indMSE].TestOt;
			int TrendIndex = MA2SesModT[indMSE].ans1;
			int Shag = MA2SesModT[indMSE].ans2;
			int M1Ad2 = MA2SesModT[indMSE].ans3;
			int bestIndex = 0;

			// Positions whose chosen parameters were rejected go here and can no longer win a
			// pass. Element 0's metrics are still reused as the baseline after every reset, even
			// when position 0 has been excluded.
			HashSet<int> deletedIndexes = new HashSet<int>();

			int step = 1;

			int counter = 1;

			// Each pass selects by a single criterion, rotating through them: step 1 takes the
			// highest tch, step 2 the lowest mse, step 3 the lowest mad and step 4 the lowest
			// tchs. The winner is then refit on the full Data and either accepted or excluded.
			while (true) {
				if (step == 5) 
				{
					step = 1;
				}
				//Выбираем следующую комбинацию
				foreach (var PerebratTrendEtalon in MA2SesModT)
				{
					// Only candidates with non-zero tch that are not excluded can win. The
					// comparisons are strict, so a tie keeps the earlier candidate, and if nothing
					// beats element 0 then bestIndex stays 0.
					if (PerebratTrendEtalon.tch != 0 && !deletedIndexes.Contains(indMSE)) {
						if (step == 2 && mse > PerebratTrendEtalon.mse)
						{
							TrendIndex = PerebratTrendEtalon.ans1;
							Shag = PerebratTrendEtalon.ans2;
							M1Ad2 = PerebratTrendEtalon.ans3;
							mse = PerebratTrendEtalon.mse;
							T = PerebratTrendEtalon.TestOt;
							tochAv = PerebratTrendEtalon.tch;
							tochS = PerebratTrendEtalon.tchs;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 3 && mad > PerebratTrendEtalon.mad)
						{
							TrendIndex = PerebratTrendEtalon.ans1;
							Shag = PerebratTrendEtalon.ans2;
							M1Ad2 = PerebratTrendEtalon.ans3;
							mse = PerebratTrendEtalon.mse;
							T = PerebratTrendEtalon.TestOt;
							tochAv = PerebratTrendEtalon.tch;
							tochS = PerebratTrendEtalon.tchs;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 1 && tochAv < PerebratTrendEtalon.tch)
						{
							TrendIndex = PerebratTrendEtalon.ans1;
							Shag = PerebratTrendEtalon.ans2;
							M1Ad2 = PerebratTrendEtalon.ans3;
							mse = PerebratTrendEtalon.mse;
							T = PerebratTrendEtalon.TestOt;
							tochAv = PerebratTrendEtalon.tch;
							tochS = PerebratTrendEtalon.tchs;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 4 && tochS > PerebratTrendEtalon.tchs)
						{
							TrendIndex = PerebratTrendEtalon.ans1;
							Shag = PerebratTrendEtalon.ans2;
							M1Ad2 = PerebratTrendEtalon.ans3;
							mse = PerebratTrendEtalon.mse;
							T = PerebratTrendEtalon.TestOt;
							tochAv = PerebratTrendEtalon.tch;
							tochS = PerebratTrendEtalon.tchs;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
					}
					indMSE++;
				}
				// Refits the chosen parameters on all of Data with the real horizon Fper. The
				// forecast is used only for the acceptance check.
				var f = MA2SesMod(Data, TrendIndex, Shag, Fper, InXP, M1Ad2, Sigma);
				if (step == 4)
				{
					// A step-4 pass is accepted when ForecastCheckerMinus passes on the forecast
					// alone. Other steps use ForecastChecker with Data, InXP, 3 and the held-out
					// TestData.
					if (ForecastCheckerMinus(f.Forecast))
						break;
					// On rejection the baseline metrics and the parameters both reset to element
					// 0. So if the attempt limit ends the loop, the final model uses element 0's
					// parameters.
					indMSE = 0;

					mse = MA2SesModT[indMSE].mse;
					tochAv = MA2SesModT[indMSE].tch;
					tochS = MA2SesModT[indMSE].tchs;
					mad = MA2SesModT[indMSE].mad;

					deletedIndexes.Add(bestIndex);
					TrendIndex = MA2SesModT[indMSE].ans1;
					Shag = MA2SesModT[indMSE].ans2;
					M1Ad2 = MA2SesModT[indMSE].ans3;
					bestIndex = indMSE;

					step++;

					counter++;

					// counter starts at 1 and rises once per rejection. For example, with three
					// fractions the third rejection makes counter 4, which exceeds TestOtCount and
					// ends the search.
					if (counter > TestOtCount)
						break;
				}
				else
				{
					if (ForecastChecker(Data, f.Forecast, InXP, 3, testData.TestData))
						break;
					indMSE = 0;

					mse = MA2SesModT[indMSE].mse;
					tochAv = MA2SesModT[indMSE].tch;
					tochS = MA2SesModT[indMSE].tchs;
					mad = MA2SesModT[indMSE].mad;

					deletedIndexes.Add(bestIndex);
					TrendIndex = MA2SesModT[indMSE].ans1;
					Shag = MA2SesModT[indMSE].ans2;
					M1Ad2 = MA2SesModT[indMSE].ans3;
					bestIndex = indMSE;

					step++;

					counter++;

					if (counter > TestOtCount)
						break;
				}
			}
			// Recomputes the fit for the parameters left after the loop: the accepted choice, or
			// element 0's parameters after exhaustion.
			return MA2SesMod(Data, TrendIndex, Shag, Fper, InXP, M1Ad2, Sigma);
		}

		/// <summary>
		/// Same as MA2SesAvto, except the outer held-out fraction is 0.04 and the
		/// fraction-searching MA2SesTest2 is used.
		/// </summary>
		public ForecastResults MA2SesAvto2(List<double> Data, int Fper, int InXP, double Sigma)
		{
			//Данные
			//Data
			//Прогноз до
			//Fper
			//Периодичность
			//InXP
			double TestOt = 0.04;
			return MA2SesTest2(Data, Fper, InXP, TestOt, Sigma);
		}

		//Тренд на MS
		public List<double> MAMod(List<double> Data, int Shag, int Fper)
		{
			//Лист где будет прогноз
			List<double> ForecastTotal = new List<double>();

			int DataCount = Data.Count();

			for (int i = 0; i < DataCount + Fper; i++)
			{
				//Сумма
				double s = 0;
				//Делитель
				int d = 0;
				// The window covers i-Shag to i-1 and excludes i itself, so values inside Data are
				// one-step-ahead fits. If Shag is 0 or negative the loop never runs, d stays 0 and
				// 0 is appended.
				for (int k = i - Shag; k < i; k++)
				{
					//если номер в периоде в оригинальных данных (Data)
					if (k > 0)
					{
						//если номер еще остался в оригинальных данных
						if (k < DataCount)
						{
							s = s + Data[k];
						}
						//если номер уже в прогнозе лежит
						else
						{
							// ForecastTotal[k] always exists here, because k < i and exactly one
							// entry is appended per earlier i.
							s = s + ForecastTotal[k];
						}
					}
					//Если номер меньше 0, то берем первый элемен из оригинальных данных
					else
					{
						// Positions at or before zero are padded with Data[0]. For example, Shag 3
						// at i=1 averages Data[0] three times.
						s = s + Data[0];
					}
					d = d + 1;
				}
				//если i находится в оригинале, то не записываем
				if (i < DataCount)
				{
					// Both branches append the same value, so the result always holds DataCount +
					// Fper entries.
					if (d == 0)
					{
						ForecastTotal.Add(0);
					}
					else
					{
						ForecastTotal.Add(s / d);
					}
				}
				//если i находится в прогнозе, то записываем в Forecast и ForecastTotal
				else
				{
					if (d == 0)
					{
						ForecastTotal.Add(0);
					}
					else
					{
						ForecastTotal.Add(s / d);
					}
				}    
			}
			return ForecastTotal;
		}

		//Завершающий этап
		public ForecastResults MAFor(List<double> Data, int Shag, int Fper, int InXP, double Sigma)
		{
			//Необходимые листы
			//Прогноз
			List<double> Forecast = new List<double>();
			//Прогноз включая данные
			List<double> ForecastTotal = new List<double>();
			//Ошибка
			List<double> Error = new List<double>();
			//Сигмы
			List<double> S = new List<double>();
			//Верхняя граница
			List<double> MaxF = new List<double>();
			//Нижняя граница
			List<double> MinF = new List<double>();

			List<double> parametrs = new List<double>();

			parametrs.Add(Shag);

			int DataCount = Data.Count();

			//Строим прогноз
			for (int i = 0; i < DataCount + Fper; i++)
			{
				//Сумма
				double s = 0;
				//Делитель
				int d = 0;
				for (int k = i - Shag; k < i; k++)
				{
					//если номер в периоде в оригинальных данных (Data)
					if (k > 0)
					{
						//если номер еще остался в оригинальных данных
						if (k < DataCount)
						{
							s = s + Data[k];
						}
						//если номер уже в прогнозе лежит
						else
						{
							s = s + ForecastTotal[k];
						}
					}
					//Если номер меньше 0, то берем первый элемен из оригинальных данных
					else
					{
						s = s + Data[0];
					}
					d = d + 1;
				}
				//если i находится в оригинале, то не записываем
				if (i < DataCount)
				{
					if (d == 0)
					{
						ForecastTotal.Add(0);
						Error.Add(0);
					}
					else
					{
						ForecastTotal.Add(s / d);
						Error.Add(s / d);
					}
				}
				//если i находится в прогнозе, то записываем в Forecast и ForecastTotal
				else
				{
					if (d == 0)
					{
						ForecastTotal.Add(0);
						Forecast.Add(0);
					}
					else
					{
						ForecastTotal.Add(s / d);
						Forecast.Add(s / d);
					}
				}    
			}
			// GranSigma receives the data together with the in-sample averages and returns the
			// per-position widths S, using Sigma.
			S = Sigma3.GranSigma(Data, Error, InXP, Sigma).ToList();

			for (int i = 0; i < Fper; i++)
			{
				// Integer division already floors (DataCount+i)/InXP, so t is (DataCount+i) mod
				// InXP. With DataCount 10 and InXP 4, t runs 2, 3, 0, 1. InXP must be positive (0
				// throws DivideByZeroException), and S needs an entry for each position below
				// InXP.
				int t = (DataCount + i) - (InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble((DataCount + i) / InXP))));
				MaxF.Add(Forecast[i] + S[t]);
				MinF.Add(Forecast[i] - S[t]);
			}
			
			return new ForecastResults(Forecast, MaxF, MinF, Error, ForecastTotal, S, parametrs, "MA", Shag, 0, 0, InXP);
		}

		//Тестинг
		public ForecastResults MATest(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
		{
			var testData = SlicedTestData.Slice(Data, TestOtrezok);

			List<int> Koefs = new List<int>();

			// The window range is 2..NewDataLength/2 when NewDataLength exceeds 4, otherwise just
			// 2. For example, 20 fitting points give windows 2..10, which is 9 candidates.
			int toShag = 2;

			if (testData.NewDataLength > toShag * 2) 
			{
				toShag = testData.NewDataLength / 2;
			}

			for (int i = 2; i <= toShag; i++)
			{
				Koefs.Add(i);
			}

			int Count1 = Koefs.Count;

			// AsOrdered keeps the results in Koefs order, so the positions stored in bestIndex and
			// deletedIndexes refer to the right window. Each candidate also records whether
			// ForecastChecker accepts its held-out forecast.
			var MAForModT = Koefs.AsParallel().AsOrdered().Select(koef => {
				var ts = MAFor(testData.NewData, koef, testData.TestDataLength, InXP, Sigma);

				return new { tch = TochnostHelper.TochnostModeli2(testData.TestData, ts.Forecast, 0), amape = TochnostHelper.AMAPE(testData.TestData, ts.Forecast), mad = TochnostHelper.MAD(testData.TestData, ts.Forecast), mse = TochnostHelper.MSE(testData.TestData, ts.Forecast), koef = koef, ForecastChecker = ForecastChecker (testData.NewData, ts.Forecast, InXP, 3, testData.TestData)};
			}).ToArray();

			int indMSE = 0;

			double tochAv = MAForModT[indMSE].tch;// Хорошо
			double amape = MAForModT[indMSE].amape;
			double mad = MAForModT[indMSE].mad; // Хорошо
			double mse = MAForModT[indMSE].mse; // Хорошо
			double sigma = 3;
			int Shag = MAForModT[indMSE].koef;

			int bestIndex = 0;

			HashSet<int> deletedIndexes = new HashSet<int>();

			int step = 1;

			int counter = 1;

			while (true) {
				if (step == 5) 
				{
					step = 1;
				}
				//Выбираем следующую комбинацию
				foreach (var PerebratTrendEtalon in MAForModT)
				{
					// Beyond non-zero tch and not being excluded, a candidate must also have
					// passed ForecastChecker on the held-out split.
					if (PerebratTrendEtalon.tch != 0 && !deletedIndexes.Contains(indMSE) && PerebratTrendEtalon.ForecastChecker) {
						if (step == 2 && mse > PerebratTrendEtalon.mse)
						{
							Shag = PerebratTrendEtalon.koef;
							mse = PerebratTrendEtalon.mse;
							tochAv = PerebratTrendEtalon.tch;
							amape = PerebratTrendEtalon.amape;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 3 && mad > PerebratTrendEtalon.mad)
						{
							Shag = PerebratTrendEtalon.koef;
							mse = PerebratTrendEtalon.mse;
							tochAv = PerebratTrendEtalon.tch;
							amape = PerebratTrendEtalon.amape;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 1 && tochAv < PerebratTrendEtalon.tch)
						{
							Shag = PerebratTrendEtalon.koef;
							mse = PerebratTrendEtalon.mse;
							tochAv = PerebratTrendEtalon.tch;
							amape = PerebratTrendEtalon.amape;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 4 && amape > PerebratTrendEtalon.amape)
						{
							Shag = PerebratTrendEtalon.koef;
							mse = PerebratTrendEtalon.mse;
							tochAv = PerebratTrendEtalon.tch;
							amape = PerebratTrendEtalon.amape;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
					}
					indMSE++;
				}
				// Fits the chosen window on the full Data with horizon Fper to decide acceptance.
				var FMAForAvto = MAFor(Data, Shag, Fper, InXP, Sigma);
				if (step == 4)
				{
					if (ForecastCheckerMinus(FMAForAvto.Forecast))
						break;
					indMSE = 0;

					mse = MAForModT[indMSE].mse;
					tochAv = MAForModT[indMSE].tch;
					amape = MAForModT[indMSE].amape;
					mad = MAForModT[indMSE].mad;

					deletedIndexes.Add(bestIndex);
					Shag = MAForModT[indMSE].koef;
					bestIndex = indMSE;

					// After a step-4 rejection step stays at 4, so once the rotation reaches AMAPE
					// every later pass selects by AMAPE until acceptance or the limit.
					step = 4;

					counter++;

					if (counter > Count1)
						break;
				}
				else
				{
					// The local sigma of 3 is the check's threshold argument. It is separate from
					// the Sigma parameter, which only widens the bands.
					if (ForecastChecker(Data, FMAForAvto.Forecast, InXP, sigma, testData.TestData))
						break;
					indMSE = 0;

					mse = MAForModT[indMSE].mse;
					tochAv = MAForModT[indMSE].tch;
					amape = MAForModT[indMSE].amape;
					mad = MAForModT[indMSE].mad;

					deletedIndexes.Add(bestIndex);
					Shag = MAForModT[indMSE].koef;
					bestIndex = indMSE;

					step++;

					counter++;

					// At most Count1 full-data fits are tried, one per window candidate. If all
					// are rejected, element 0's window, the smallest one (2), is returned.
					if (counter > Count1)
						break;
				}
			}
			return MAFor(Data, Shag, Fper, InXP, Sigma);
		}

		//Автоматический
		public ForecastResults MAAvto(List<double> Data, int Fper, int InXP, double Sigma)
		{
			//Данные
			//Data
			//Прогноз до
			//Fper
			//Периодичность
			//InXP
			double TestOt = 0.3;
			return MATest(Data, Fper, InXP, TestOt, Sigma);
		}

		//Выполняет прогноз на основе сезонов поторым задается тренд на тренд MS
		public ForecastResults MASesMod(List<double> Data, int TrendIndex, int Shag, int Fper, int InXP, int M1Ad2, double Sigma)
		{
			//Исходные данные
			//Data
			//Тренд или нет 1 - тренд
			//TrendIndex
			//Фиксировать сезоны или уменьшать 1 - фиксированные, 2 - уменьшать
			//M1Ad2
			//Шаг секатора усредниния
			//Shag
			//На сколько шагов вперед прогноз
			//Fper
			//Периодичность
			//InXP
			//Сюда сохраняем сезонности
			List<double> Seson = new List<double>();
			//Прогноз
			List<double> Forecast = new List<double>();
			//Полный прогноз
			List<double> ForecastTotal = new List<double>();
			//Ошибка по модели
			List<double> Error = new List<double>();
			//Сигма
			List<double> S = new List<double>();
			//Верхняя граница
			List<double> MaxF = new List<double>();
			//Нижняя граница
			List<double> MinF = new List<double>();
			//Номера сезонов
			List<double> SesonIndexes = new List<double>();
			//Параметрs MAS
			List<double> parametrs = new List<double>();

			parametrs.Add(TrendIndex);
			parametrs.Add(Shag);
			parametrs.Add(M1Ad2);

			int DataCount = Data.Count();

			//Если нужен тренд 
			if (TrendIndex == 1)
			{
				// With TrendIndex 1 the seasonal values come from SesTrendLine, with M1Ad2 cast to
				// AdditivityMultiplicativity, and are then smoothed by SesMA. Any other TrendIndex
				// derives them directly with MASes.
				Seson = SesTrendLine(Data, InXP, (AdditivityMultiplicativity)M1Ad2);
				Seson = SesMA(Seson, InXP, Shag, M1Ad2);
			}
			//Если не нужен тренд
			else
			{
				Seson = MASes(Data, InXP, Shag, M1Ad2);
			}

			//Соеденяем каждый Shag элемент для определения сезонности в окончательном виде
			ForecastTotal = MAMod(Data, Shag, Fper).ToList();

			int tempIter = 0;

			for (int i = 0; i < Data.Count(); i++)
			{
				if (i < InXP)
				{
					tempIter = i;
				}
				else
				{
					// tempIter is i mod InXP, and the i < InXP branch gives the same value.
					// Example: InXP 12 and i 27 gives 27 - 12*2 = 3.
					tempIter = i - (InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP))));
				}
				// Seson must hold at least InXP values, since it is indexed by season position.
				if (M1Ad2 == 1)
				{
					Error.Add(ForecastTotal[i] * Seson[tempIter]);
				}
				else
				{
					Error.Add(ForecastTotal[i] + Seson[tempIter]);
				}
				SesonIndexes.Add(tempIter);
			}

			//строим прогноз
			//Приплюсовываем сезонности к тенднеции
			//Приплексовываем ошибку отклонения от сезонности
			S = Sigma3.GranSigma(Data, Error, InXP, Sigma).ToList();

			int TmpI = 0;
			// i continues the absolute position after the data so that the season position stays
			// aligned. TmpI is the matching index into Forecast.
			for (int i = DataCount; i < DataCount + Fper; i++)
			{
				tempIter = i - (InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble(i / InXP))));
				if (M1Ad2 == 1)
				{
					Forecast.Add(ForecastTotal[i] * Seson[tempIter]);
				}
				else
				{
					Forecast.Add(ForecastTotal[i] + Seson[tempIter]);
				}
				// Each forecast point gets ± the sigma stored for its season position.
				MaxF.Add(Forecast[TmpI] + S[tempIter]);
				MinF.Add(Forecast[TmpI] - S[tempIter]);
				TmpI++;
			}
			return new ForecastResults(Forecast, MaxF, MinF, Error, ForecastTotal, Seson, S, parametrs, "MAS", TrendIndex, Shag, M1Ad2, 0, InXP);
		}

		//Вытаскиваем из этого лучшую модель тестирием
		public ForecastResults MASesTest(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
		{
			var testData = SlicedTestData.Slice(Data, TestOtrezok);

			//Сюда собираем комбинации параметров
			List<MAParam>  MASesModT = new List<MAParam>();
			int toShag = 2;
			if (testData.NewDataLength > toShag * 2) 
			{
				toShag = testData.NewDataLength / 2;
			}
			// Four combinations are generated per window, window-major. For example, 20 fitting
			// points give windows 2..10, which is 36 candidates. A trend value of 2 takes
			// MASesMod's non-trend path.
			for (int shag = 2; shag <= toShag; shag++)
			{
				for (int trend = 1; trend <= 2; trend++ )
				{
					for (int m1Ad2 = 1; m1Ad2 <= 2; m1Ad2++ )
					{
						MASesModT.Add(new MAParam() { 
							Shag = shag,
							TrendIndex = trend,
							M1Ad2 = m1Ad2
						});
					}
				}
			}

			int Count1 = MASesModT.Count;

			// Ordered parallel evaluation keeps result positions aligned with MASesModT, which
			// bestIndex and deletedIndexes rely on.
			var MASesModTTrend = MASesModT.AsParallel().AsOrdered().Select(Params => {
				var mas = MASesMod(testData.NewData, Params.TrendIndex, Params.Shag, testData.TestDataLength, InXP, Params.M1Ad2, Sigma);
				
				return new { tch = TochnostHelper.TochnostModeli2(testData.TestData, mas.Forecast, 0), amape = TochnostHelper.AMAPE(testData.TestData, mas.Forecast), mad = TochnostHelper.MAD(testData.TestData, mas.Forecast), mse = TochnostHelper.MSE(testData.TestData, mas.Forecast), Params = Params, ForecastChecker = ForecastChecker (testData.NewData, mas.Forecast, InXP, 3, testData.TestData)};
			}).ToArray();


			int indMSE = 0;

			double tochAv = MASesModTTrend[indMSE].tch;// Хорошее условие
			double amape = MASesModTTrend[indMSE].amape;
			double mad = MASesModTTrend[indMSE].mad; // Хорошее условие
			double mse = MASesModTTrend[indMSE].mse; // Хорошее условие
			double sigma = 3;
			int TrendIndex = MASesModTTrend[indMSE].Params.TrendIndex;
			int Shag = MASesModTTrend[indMSE].Params.Shag;
			int M1Ad2 = MASesModTTrend[indMSE].Params.M1Ad2;

			int bestIndex = 0;

			HashSet<int> deletedIndexes = new HashSet<int>();

			int step = 1;

			int counter = 1;

			while (true) {
				if (step == 5) 
				{
					step = 1;
				}
				//Выбираем следующую комбинацию
				foreach (var PerebratTrendEtalon in MASesModTTrend)
				{
					// Same screening as MATest: non-zero tch, not excluded, and accepted by
					// ForecastChecker on the held-out split.
					if (PerebratTrendEtalon.tch != 0 && !deletedIndexes.Contains(indMSE) && PerebratTrendEtalon.ForecastChecker) {
						if (step == 2 && mse > PerebratTrendEtalon.mse)
						{
							TrendIndex = PerebratTrendEtalon.Params.TrendIndex;
							Shag = PerebratTrendEtalon.Params.Shag;
							M1Ad2 = PerebratTrendEtalon.Params.M1Ad2;
							mse = PerebratTrendEtalon.mse;
							tochAv = PerebratTrendEtalon.tch;
							amape = PerebratTrendEtalon.amape;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 3 && mad > PerebratTrendEtalon.mad)
						{
							TrendIndex = PerebratTrendEtalon.Params.TrendIndex;
							Shag = PerebratTrendEtalon.Params.Shag;
							M1Ad2 = PerebratTrendEtalon.Params.M1Ad2;
							mse = PerebratTrendEtalon.mse;
							tochAv = PerebratTrendEtalon.tch;
							amape = PerebratTrendEtalon.amape;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 1 && tochAv < PerebratTrendEtalon.tch)
						{
							TrendIndex = PerebratTrendEtalon.Params.TrendIndex;
							Shag = PerebratTrendEtalon.Params.Shag;
							M1Ad2 = PerebratTrendEtalon.Params.M1Ad2;
							mse = PerebratTrendEtalon.mse;
							tochAv = PerebratTrendEtalon.tch;
							amape = PerebratTrendEtalon.amape;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 4 && amape > PerebratTrendEtalon.amape)
						{
							TrendIndex = PerebratTrendEtalon.Params.TrendIndex;
							Shag = PerebratTrendEtalon.Params.Shag;
							M1Ad2 = PerebratTrendEtalon.Params.M1Ad2;
							mse = PerebratTrendEtalon.mse;
							tochAv = PerebratTrendEtalon.tch;
							amape = PerebratTrendEtalon.amape;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
					}
					indMSE++;
				}
				var FMASesAvto = MASesMod(Data, TrendIndex, Shag, Fper, InXP, M1Ad2, Sigma);
				if (step == 4)
				{
					if (ForecastCheckerMinus(FMASesAvto.Forecast))
						break;
					indMSE = 0;

					mse = MASesModTTrend[indMSE].mse;
					tochAv = MASesModTTrend[indMSE].tch;
					amape = MASesModTTrend[indMSE].amape;
					mad = MASesModTTrend[indMSE].mad;

					deletedIndexes.Add(bestIndex);
					TrendIndex = MASesModTTrend[indMSE].Params.TrendIndex;
					Shag = MASesModTTrend[indMSE].Params.Shag;
					M1Ad2 = MASesModTTrend[indMSE].Params.M1Ad2;
					bestIndex = indMSE;

					// As in MATest, step is held at 4, so after the first step-4 rejection only
					// AMAPE is used.
					step = 4;

					counter++;

					if (counter > Count1)
						break;
				}
				else
				{
					// Accepts the full-data fit when ForecastChecker passes with threshold 3.
					if (ForecastChecker(Data, FMASesAvto.Forecast, InXP, sigma, testData.TestData))
						break;
					indMSE = 0;

					mse = MASesModTTrend[indMSE].mse;
					tochAv = MASesModTTrend[indMSE].tch;
					amape = MASesModTTrend[indMSE].amape;
					mad = MASesModTTrend[indMSE].mad;

					deletedIndexes.Add(bestIndex);
					TrendIndex = MASesModTTrend[indMSE].Params.TrendIndex;
					Shag = MASesModTTrend[indMSE].Params.Shag;
					M1Ad2 = MASesModTTrend[indMSE].Params.M1Ad2;
					bestIndex = indMSE;

					step++;

					counter++;

					if (counter > Count1)
						break;
				}
			}
			// After Count1 rejections this is element 0's combination: window 2, trend 1, M1Ad2 1.
			return MASesMod(Data, TrendIndex, Shag, Fper, InXP, M1Ad2, Sigma);
		}

		//Автоматический для MAS
		public ForecastResults MASesAvto(List<double> Data, int Fper, int InXP, double Sigma)
		{
			//Данные
			//Data
			//Прогноз до
			//Fper
			//Периодичность
			//InXP
			//Тестовый отрезок
			double TestOt = 0.25;

			return MASesTest(Data, Fper, InXP, TestOt, Sigma);
		}

		/// <summary>
		/// Structured like MA2SesTest2, but each inner fraction runs a nested MASesTest and the
		/// final fits use MASesMod.
		/// </summary>
		public ForecastResults MASesTest2(List<double> Data, int Fper, int InXP, double TestOtrezok, double Sigma)
		{
			var testData = SlicedTestData.Slice(Data, TestOtrezok);

			List<double> TestOtList = new List<double>();

			for (double TestOt = 0.05; TestOt <= 0.25; TestOt += 0.1) 
			{
				TestOtList.Add(TestOt);
			}
			int TestOtCount = TestOtList.Count;

			var MAForModT = TestOtList.Select(TestOt => {
				// Each run forecasts the held-out length from NewData only. Its selected
				// parameters come back in Param1..Param3 and are reused as TrendIndex, Shag and
				// M1Ad2.
				var ts = MASesTest(testData.NewData, testData.TestDataLength, InXP, TestOt, Sigma);

				return new { tch = TochnostHelper.TochnostModeli2(testData.TestData, ts.Forecast, 0), tchs = TochnostHelper.TocnostModeliSum(testData.TestData, ts.Forecast, 0), mad = TochnostHelper.MAD(testData.TestData, ts.Forecast), mse = TochnostHelper.MSE(testData.TestData, ts.Forecast), TestOt = TestOt, ans1 = ts.Param1, ans2 = ts.Param2, ans3 = ts.Param3};
			}).ToArray();

			int indMSE = 0;

			double tochAv = MAForModT[indMSE].tch;// Хорошо
			double tochS = MAForModT[indMSE].tchs;// Плохо
			double mad = MAForModT[indMSE].mad; // Хорошо
			double mse = MAForModT[indMSE].mse; // Хорошо
			double T = MAForModT[indMSE].TestOt;
			int TrendIndex = MAForModT[indMSE].ans1;
			int Shag = MAForModT[indMSE].ans2;
			int M1Ad2 = MAForModT[indMSE].ans3;
			int bestIndex = 0;

			HashSet<int> deletedIndexes = new HashSet<int>();

			int step = 1;

			int counter = 1;

			while (true) {
				if (step == 5) 
				{
					step = 1;
				}
				//Выбираем следующую комбинацию
				foreach (var PerebratTrendEtalon in MAForModT)
				{
					// Here candidates are screened only by non-zero tch and exclusion.
					if (PerebratTrendEtalon.tch != 0 && !deletedIndexes.Contains(indMSE)) {
						if (step == 2 && mse > PerebratTrendEtalon.mse)
						{
							TrendIndex = PerebratTrendEtalon.ans1;
							Shag = PerebratTrendEtalon.ans2;
							M1Ad2 = PerebratTrendEtalon.ans3;
							mse = PerebratTrendEtalon.mse;
							T = PerebratTrendEtalon.TestOt;
							tochAv = PerebratTrendEtalon.tch;
							tochS = PerebratTrendEtalon.tchs;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 3 && mad > PerebratTrendEtalon.mad)
						{
							TrendIndex = PerebratTrendEtalon.ans1;
							Shag = PerebratTrendEtalon.ans2;
							M1Ad2 = PerebratTrendEtalon.ans3;
							mse = PerebratTrendEtalon.mse;
							T = PerebratTrendEtalon.TestOt;
							tochAv = PerebratTrendEtalon.tch;
							tochS = PerebratTrendEtalon.tchs;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 1 && tochAv < PerebratTrendEtalon.tch)
						{
							TrendIndex = PerebratTrendEtalon.ans1;
							Shag = PerebratTrendEtalon.ans2;
							M1Ad2 = PerebratTrendEtalon.ans3;
							mse = PerebratTrendEtalon.mse;
							T = PerebratTrendEtalon.TestOt;
							tochAv = PerebratTrendEtalon.tch;
							tochS = PerebratTrendEtalon.tchs;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
						else if (step == 4 && tochS > PerebratTrendEtalon.tchs)
						{
							TrendIndex = PerebratTrendEtalon.ans1;
							Shag = PerebratTrendEtalon.ans2;
							M1Ad2 = PerebratTrendEtalon.ans3;
							mse = PerebratTrendEtalon.mse;
							T = PerebratTrendEtalon.TestOt;
							tochAv = PerebratTrendEtalon.tch;
							tochS = PerebratTrendEtalon.tchs;
							mad = PerebratTrendEtalon.mad;
							bestIndex = indMSE;
						}
					}
					indMSE++;
				}
				// Full-data fit used for this pass's acceptance check.
				var FMASesAvto = MASesMod(Data, TrendIndex, Shag, Fper, InXP, M1Ad2, Sigma);
				if (step == 4)
				{
					if (ForecastCheckerMinus(FMASesAvto.Forecast))
						break;
					indMSE = 0;

					mse = MAForModT[indMSE].mse;
					tochAv = MAForModT[indMSE].tch;
					tochS = MAForModT[indMSE].tchs;
					mad = MAForModT[indMSE].mad;

					deletedIndexes.Add(bestIndex);
					TrendIndex = MAForModT[indMSE].ans1;
					Shag = MAForModT[indMSE].ans2;
					M1Ad2 = MAForModT[indMSE].ans3;
					bestIndex = indMSE;

					step++;

					counter++;

					if (counter > TestOtCount)
						break;
				}
				else
				{
					if (ForecastChecker(Data, FMASesAvto.Forecast, InXP, 3, testData.TestData))
						break;
					indMSE = 0;

					mse = MAForModT[indMSE].mse;
					tochAv = MAForModT[indMSE].tch;
					tochS = MAForModT[indMSE].tchs;
					mad = MAForModT[indMSE].mad;

					deletedIndexes.Add(bestIndex);
					TrendIndex = MAForModT[indMSE].ans1;
					Shag = MAForModT[indMSE].ans2;
					M1Ad2 = MAForModT[indMSE].ans3;
					bestIndex = indMSE;

					step++;

					counter++;

					if (counter > TestOtCount)
						break;
				}
			}
			// Rebuilds the forecast for the parameters remaining after the search.
			return MASesMod(Data, TrendIndex, Shag, Fper, InXP, M1Ad2, Sigma);
		}

		//Автоматический для MAS
		public ForecastResults MASesAvto2(List<double> Data, int Fper, int InXP, double Sigma)
		{
			//Данные
			//Data
			//Прогноз до
			//Fper
			//Периодичность
			//InXP
			//Тестовый отрезок
			double TestOt = 0.04;
			return MASesTest2(Data, Fper, InXP, TestOt, Sigma);
		}

		//Тренд на MS
		public List<double> MedMod(List<double> Data, int Shag, int Fper)
		{
			//Лист где будет прогноз
			List<double> ForecastTotal = new List<double>();

			int DataCount = Data.Count();

			List<double> MediansForecast = new List<double>();

			for (int i = 0; i < DataCount + Fper; i++)
			{
				//Делитель
				int d = 0;
				// The buffer is reused, so it must be cleared before each position. Otherwise it
				// would keep the previous window's values.
				MediansForecast.Clear();

				for (int k = i - Shag; k < i; k++)
				{
					//если номер в периоде в оригинальных данных (Data)
					if (k > 0)
					{
						//если номер еще остался в оригинальных данных
						if (k < DataCount)
						{
							MediansForecast.Add(Data[k]);
						}
						//если номер уже в прогнозе лежит
						else
						{
							MediansForecast.Add(ForecastTotal[k]);
						}
					}
					//Если номер меньше 0, то берем первый элемен из оригинальных данных
					else
					{
						MediansForecast.Add(Data[0]);
					}
					d = d + 1;
				}
				//если i находится в оригинале, то не записываем
				if (i < DataCount)
				{
					if (d == 0)
					{
						ForecastTotal.Add(0);
					}
					else
					{
						ForecastTotal.Add(GetMedian(MediansForecast));
					}
				}
				//если i находится в прогнозе, то записываем в Forecast и ForecastTotal
				else
				{
					if (d == 0)
					{
						ForecastTotal.Add(0);
					}
					else
					{
						ForecastTotal.Add(GetMedian(MediansForecast));
					}
				}    
			}
			return ForecastTotal;
		}

		/// <summary>
		/// Median counterpart of MAFor: medians go to Error in-sample and to Forecast beyond the
		/// data, followed by the same per-season bands.
		/// </summary>
		public ForecastResults MedFor(List<double> Data, int Shag, int Fper, int InXP, double Sigma)
		{
			//Необходимые листы
			//Прогноз
			List<double> Forecast = new List<double>();
			//Прогноз включая данные
			List<double> ForecastTotal = new List<double>();
			//Ошибка
			List<double> Error = new List<double>();
			//Сигмы
			List<double> S = new List<double>();
			//Верхняя граница
			List<double> MaxF = new List<double>();
			//Нижняя граница
			List<double> MinF = new List<double>();

			List<double> parametrs = new List<double>();

			parametrs.Add(Shag);

			int DataCount = Data.Count();

			List<double> MediansForecast = new List<double>(); 

			//Строим прогноз
			for (int i = 0; i < DataCount + Fper; i++)
			{
				//Делитель
				int d = 0;
				//Очищаем лист MediansForecast
				MediansForecast.Clear();
				for (int k = i - Shag; k < i; k++)
				{
					//если номер в периоде в оригинальных данных (Data)
					if (k > 0)
					{
						//если номер еще остался в оригинальных данных
						if (k < DataCount)
						{
							MediansForecast.Add(Data[k]);
						}
						//если номер уже в прогнозе лежит
						else
						{
							MediansForecast.Add(ForecastTotal[k]);
						}
					}
					//Если номер меньше 0, то берем первый элемен из оригинальных данных
					else
					{
						MediansForecast.Add(Data[0]);
					}
					d = d + 1;
				}
				//если i находится в оригинале, то не записываем
				if (i < DataCount)
				{
					if (d == 0)
					{
						ForecastTotal.Add(0);
						Error.Add(0);
					}
					else
					{
						ForecastTotal.Add(GetMedian(MediansForecast));
						// GetMedian runs again on the unchanged buffer, so Error receives the same
						// fitted median as ForecastTotal.
						Error.Add(GetMedian(MediansForecast));
					}
				}
				//если i находится в прогнозе, то записываем в Forecast и ForecastTotal
				else
				{
					if (d == 0)
					{
						ForecastTotal.Add(0);
						Forecast.Add(0);
					}
					else
					{
						ForecastTotal.Add(GetMedian(MediansForecast));
						Forecast.Add(GetMedian(MediansForecast));
					}
				}    
			}
			// Band widths come from the data and the in-sample medians.
			S = Sigma3.GranSigma(Data, Error, InXP, Sigma).ToList();

			for (int i = 0; i < Fper; i++)
			{
				// t is (DataCount+i) mod InXP, exactly as in MAFor. InXP must be positive.
				int t = (DataCount + i) - (InXP * Convert.ToInt32(Math.Floor(Convert.ToDouble((DataCount + i) / InXP))));
				MaxF.Add(Forecast[i] + S[t]);
				MinF.Add(Forecast[i] - S[t]);
			}
			
			// Packs the results under the "Med" label, with Shag as the only non-zero model
			// parameter.
			return new ForecastResults(Forecast, MaxF, MinF, Error, ForecastTotal, S, parametrs, "Med", Shag, 0, 0, InXP);
		}
	}
}
