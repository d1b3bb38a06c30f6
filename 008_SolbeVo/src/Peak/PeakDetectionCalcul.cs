using System;
using System.Collections.Generic;
using SolbeVo.Chromatogramm;
using SolbeVo.Configuration;
using SolbeVo.Method;

namespace SolbeVo.Peak
{
	/// <summary>Loading the chromatogram, the parabolic shoulder area and the amount calculation.</summary>
	public partial class PeakDetection
	{
		/// <summary>Copies the channel's chromatogram object (SLIHEAD, then the points) into an unmanaged block; 0 on success.</summary>
		private unsafe uint GetChromatogramm(int Channel)
		{
			byte[] data = ChromContainerControl.LoadChromatogramObject(m_ContainerFileName, Channel, out _);
			if (data == null)
			{
				return 1u;
			}
			ReleaseChromData();
			// Peak reads one point past the last (its loop runs to PointCount): that point is a zero.
			m_pCurChromData = (byte*)Module1.gs((uint)data.Length + 4u);
			System.Runtime.InteropServices.Marshal.Copy(data, 0, (IntPtr)m_pCurChromData, data.Length);
			m_pCurSliHead = (SLIHEAD*)m_pCurChromData;
			m_pCurChromPoints = (float*)(m_pCurChromData + sizeof(SLIHEAD));
			return 0u;
		}

		/// <summary>
		/// Fits a parabola (least squares) to the points from FitStart to FitEnd and integrates it above the
		/// current baseline (m_slope, m_intcpt) over the fitted points and AreaStart to AreaEnd, in either order
		/// (the callers pass one point there, the baseline end of the shoulder); also gives the parabola's highest point there.
		/// </summary>
		private unsafe ParabolicResult ParabolicArea(uint FitStart, uint FitEnd, uint AreaStart, uint AreaEnd)
		{
			uint first = Math.Min(FitStart, FitEnd), last = Math.Min(Math.Max(FitStart, FitEnd), PointCount - 1u);
			double[,] m = new double[3, 4];
			for (uint point = first; point <= last; point++)
			{
				double x = point - first, y = m_pCurChromPoints[point];
				double[] powers = { 1.0, x, x * x, x * x * x, x * x * x * x };
				for (int row = 0; row < 3; row++)
				{
					for (int col = 0; col < 3; col++)
					{
						m[row, col] += powers[row + col];
					}
					m[row, 3] += powers[row] * y;
				}
			}
			double[] c = SolveParabola(m);
			ParabolicResult result = new ParabolicResult();
			uint from = Math.Min(first, Math.Min(AreaStart, AreaEnd)), to = Math.Max(last, Math.Min(Math.Max(AreaStart, AreaEnd), PointCount - 1u));
			for (uint point = from; point < to; point++)
			{
				double x = (double)point - first;
				double y = c == null ? m_pCurChromPoints[point] : c[0] + c[1] * x + c[2] * x * x;
				double height = y - (m_slope * point + m_intcpt);
				if (height > 0.0)
				{
					result.area += height;
				}
				if (y > result.max)
				{
					result.max = (float)y;
					result.time = point;
				}
			}
			result.retim = (float)(result.time / 60000.0 * SliceWidth);
			return result;
		}

		/// <summary>Gauss elimination of the 3x3 normal equations; null when they are singular (fewer than three points).</summary>
		private static double[] SolveParabola(double[,] m)
		{
			for (int col = 0; col < 3; col++)
			{
				if (Math.Abs(m[col, col]) < 1e-12)
				{
					return null;
				}
				for (int row = 0; row < 3; row++)
				{
					if (row == col)
					{
						continue;
					}
					double f = m[row, col] / m[col, col];
					for (int k = col; k < 4; k++)
					{
						m[row, k] -= f * m[col, k];
					}
				}
			}
			return new double[] { m[0, 3] / m[0, 0], m[1, 3] / m[1, 1], m[2, 3] / m[2, 2] };
		}

		/// <summary>
		/// Identifies the results of a channel by the peak windows of the method's peak table (the configuration's
		/// peak window and peak list settings) and calculates their amounts by the channel's calculation method:
		/// percent, normalisation, external or internal standard (the peak coded "IS"), through each peak's
		/// response Y = r0 + r1 x + r2 x x on area or height. With bCalibration the known amounts of the sample's
		/// concentration level calibrate the method instead: each identified peak gets the one-point response
		/// factor, which Absolute then holds. nRun is what the callers pass (1 integrating, 0 calibrating); the
		/// calculation does not depend on it. A result whose area or height (by the calculation base) is below the
		/// method's minimum is dropped first. Returns 0, or 1 when no method or channel is there.
		/// </summary>
		public uint Calcul(ref List<ResultEntry> Results, int nRun, bool bCalibration, string Configuration, int Channel, MethodContainer Method)
		{
			if (Method == null)
			{
				if (m_Method == null)
				{
					m_Method = new MethodContainer();
					m_bIsMethodLoaded = m_Method.Load(m_ContainerFileName, 108) == 0;
				}
				if (!m_bIsMethodLoaded)
				{
					return 1u;
				}
				Method = m_Method;
			}
			if (Results == null || Channel < 1 || Channel > Method.Calc.Count)
			{
				return 1u;
			}
			Calculation calc = Method.Calc[Channel - 1];
			Results.RemoveAll(result => Signal(calc, result) < calc.MinumumAreaHeight);
			ConfigurationCalculationSettings settings = new ConfigurationCalculationSettings();
			SampleInfo sample = new SampleInfo();
			try
			{
				ConfigurationFile config = new ConfigurationFile();
				config.Load(Configuration);
				if (config.CalculationSettings != null)
				{
					settings = config.CalculationSettings;
				}
			}
			catch (Exception)
			{
			}
			try
			{
				sample.Load(m_ContainerFileName);
			}
			catch (Exception)
			{
			}

			// Identification: each used window names the results that its peak window mode picks.
			CalculationPeakTableLine[] lineOf = new CalculationPeakTableLine[Results.Count];
			for (int w = 0; w < calc.PeakTable.Count; w++)
			{
				CalculationPeakTableLine line = calc.PeakTable[w];
				if (!line.IsLineUsed)
				{
					continue;
				}
				List<int> inside = new List<int>();
				for (int r = 0; r < Results.Count; r++)
				{
					if (Results[r].time >= line.timeStart && Results[r].time <= line.timeEnd && lineOf[r] == null)
					{
						inside.Add(r);
					}
				}
				if (inside.Count > 1 && settings.PeakWindowCalculationP != ConfigurationCalculationSettings.PeakWindowCalculation.AllPeaksInWindow)
				{
					float center = (line.timeStart + line.timeEnd) / 2f;
					int pick = inside[0];
					foreach (int r in inside)
					{
						switch (settings.PeakWindowCalculationP)
						{
							case ConfigurationCalculationSettings.PeakWindowCalculation.HighestPeakOnly:
								if (Results[r].Height > Results[pick].Height) pick = r;
								break;
							case ConfigurationCalculationSettings.PeakWindowCalculation.PeakNextToCenter:
								if (Math.Abs(Results[r].time - center) < Math.Abs(Results[pick].time - center)) pick = r;
								break;
							case ConfigurationCalculationSettings.PeakWindowCalculation.LastPeakInWindow:
								pick = r;
								break;
						}
					}
					inside = new List<int> { pick };
				}
				foreach (int r in inside)
				{
					lineOf[r] = line;
					Results[r].Name = line.Peakname;
					Results[r].winnumber = (uint)(w + 1);
					if (string.IsNullOrEmpty(Results[r].Code))
					{
						Results[r].Code = line.Code;
					}
				}
			}
			if (settings.PeakListP == ConfigurationCalculationSettings.PeakList.InsideWindowOnly)
			{
				for (int r = Results.Count - 1; r >= 0; r--)
				{
					if (lineOf[r] == null)
					{
						Results.RemoveAt(r);
						List<CalculationPeakTableLine> lines = new List<CalculationPeakTableLine>(lineOf);
						lines.RemoveAt(r);
						lineOf = lines.ToArray();
					}
				}
			}

			// The internal standard: its signal and its amount (the sample's, else the peak table's).
			double isSignal = 0.0, isAmount = 0.0;
			for (int r = 0; r < Results.Count; r++)
			{
				if (lineOf[r] != null && lineOf[r].Code.ToUpper() == "IS")
				{
					isSignal = Signal(calc, Results[r]);
					isAmount = sample.IntStd > 0f ? sample.IntStd : lineOf[r].amount[0];
				}
			}
			int level = Math.Max(1, sample.ConzentrationLevel);
			double total = 0.0;
			for (int r = 0; r < Results.Count; r++)
			{
				ResultEntry result = Results[r];
				CalculationPeakTableLine line = lineOf[r];
				double x = Signal(calc, result);
				if (calc.CalcMethod == Calculation.INTERNAL_STANDARD)
				{
					if (isSignal <= 0.0)
					{
						x = 0.0;
					}
					else
					{
						x /= isSignal;
					}
				}
				if (calc.CalcMethod == Calculation.PERCENT)
				{
					result.Absolute = (float)x;
				}
				else if (line == null)
				{
					result.Absolute = 0f;
				}
				else if (bCalibration)
				{
					float known = line.amount[Math.Min(level, line.amount.Count) - 1];
					if (calc.CalcMethod == Calculation.INTERNAL_STANDARD && isAmount > 0.0)
					{
						known = (float)(known / isAmount);
					}
					result.Amount = line.amount[Math.Min(level, line.amount.Count) - 1];
					result.Absolute = x == 0.0 ? 0f : (float)(known / x);
					line.response[0] = 0f;
					line.response[1] = result.Absolute;
					line.response[2] = 0f;
					continue;
				}
				else
				{
					double y = line.response[0] + line.response[1] * x + line.response[2] * x * x;
					if (calc.CalcMethod == Calculation.INTERNAL_STANDARD)
					{
						y *= isAmount;
					}
					if (calc.CalcMethod != Calculation.NORMALISATION)
					{
						if (sample.Factor != 0f) y *= sample.Factor;
						if (sample.Weight != 0f) y /= sample.Weight;
					}
					result.Absolute = (float)y;
					if (line.setValue != 0f || line.negDeviation != 0f || line.posDeviation != 0f)
					{
						result.DeviationResult = (ushort)(y < line.setValue - line.negDeviation ? ResultEntry.DEVIATION_MIN
							: y > line.setValue + line.posDeviation ? ResultEntry.DEVIATION_MAX : ResultEntry.DEVIATION_OK);
					}
				}
				total += result.Absolute;
			}
			if (!bCalibration)
			{
				// Amount is each result's share of the total in percent; percent and normalisation report it as Absolute.
				foreach (ResultEntry result in Results)
				{
					result.Amount = total == 0.0 ? 0f : (float)(result.Absolute / total * 100.0);
					if (calc.CalcMethod == Calculation.PERCENT || calc.CalcMethod == Calculation.NORMALISATION)
					{
						result.Absolute = result.Amount;
					}
				}
			}
			return 0u;
		}

		private static double Signal(Calculation calc, ResultEntry result)
		{
			return calc.CalcBase == Calculation.HEIGHT ? result.Height : result.Area;
		}
	}
}
