/*
 * Finds peaks in one channel's chromatogram samples and turns them into result entries with
 * retention time, start, end, area and height. Peak either cuts fixed windows from the method's
 * peak table or runs a point-by-point first-derivative state machine (TestDerivative and the three
 * Test* steps) that appends coded entries to the caller's PeakArray. Timed integration events from
 * the method change sensitivity, derivative window and modes as the scan reaches them.
 * BaselineCorrection, or ReBaselineCorrection after manual edits, then walks that array group by
 * group, decides drop lines, shoulders and tangent skims, subtracts the baseline and appends
 * results through StoreResultSet. BaselineCorrection reads state that Peak leaves behind
 * (parameter lists, reference level, chromatogram pointers), so it follows Peak on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using SolbeVo.Configuration;
using SolbeVo.Method;


namespace SolbeVo.Peak
{
	public partial class PeakDetection : IDisposable
	{
		/// <summary>
		/// Entry codes held in PeakArrayEntry.code and set in the static constructor: 1 start, 2
		/// maximum, 3 end, 4 end on a horizontal baseline, 5 drop-line valley, 6 valley on the
		/// baseline, 7 trailing shoulder, 8 leading shoulder, 9 shoulder marker, 14 and 12 open and
		/// close a tangent skim, 16 a temporary relabel in CalculateGroup. The methods below
		/// compare against the same numbers written as literals, so changing a value here does not
		/// change their behaviour.
		/// </summary>
		public static int IDPK_START;

		public static int IDPK_MAX;

		public static int IDPK_END;

		public static int IDPK_HORZEND;

		public static int IDPK_VALLEY;

		public static int IDPK_VALLEYB;

		public static int IDPK_TSHOULD;

		public static int IDPK_LSHOULD;

		public static int IDPK_SHLDEND;

		public static int IDPK_EXPBAS;

		public static int IDPK_EXPBASEND;

		public static int IDPK_TSKIMEND;

		public static int IDPK_LTNGSKIM;

		public static int IDPK_TTNGSKIM;

		public static int IDPK_0;

		public static int IDPK_10;

		public static int SKIM_ID;

		public static int PEAK_USUAL;

		public static int PEAK_MAX_ONLY;

		public static int PEAK_CENTER;

		public static int PEAK_FIRST;

		public static int PEAK_LAST;

		/// <summary>
		/// Supplies the default stored at index 0 of each event list in GetParameter.
		/// </summary>
		private PeakIntegrationDefaults m_IntegrationDefaults;

		/// <summary>
		/// Path handed to MethodContainer.Load the first time GetParameter runs.
		/// </summary>
		private string m_ContainerFileName;

		/// <summary>
		/// One event list per integration function, indexed by function type: 0 slope sensitivity,
		/// 1 baseline level threshold, 2 skim ratio, 3 valley-to-valley, 4 horizontal baseline, 5
		/// inhibit, 6 negative peak, 7 derivative window, 8 no valley, 9 forced end, 10 reference
		/// region. GetParameter rebuilds it with 11 lists, each holding the default at index 0
		/// (time -2), then timed entries in point units, then a sentinel with time -1.
		/// </summary>
		private List<InputEntry>[] m_PeakParameter;

		/// <summary>
		/// Chromatogram header; PointCount reads the int at byte offset 4 and SliceWidth the int at
		/// byte offset 8.
		/// </summary>
		private unsafe SLIHEAD* m_pCurSliHead;

		/// <summary>
		/// Raw samples indexed by point number; every area, height and reference sum below reads
		/// from here.
		/// </summary>
		private unsafe float* m_pCurChromPoints;

		private unsafe byte* m_pCurChromData;

		private MethodContainer m_Method;

		private SampleInfo m_Sample;

		private bool m_bIsMethodLoaded;

		/// <summary>
		/// Sliding window of the latest 17 raw samples, newest at index 16, so index 1 is 15 points
		/// old; the array has 20 slots but only 0 to 16 move.
		/// </summary>
		private double[] m_SampleBuf;

		/// <summary>
		/// Latest ten first derivatives, newest at index 9. Each is centred on sample index 9 when
		/// computed, so after eight shifts index 1 belongs to the same point as m_SampleBuf[1];
		/// indices 2 to 8 are the derivatives that followed it and serve as look-ahead.
		/// </summary>
		private double[] m_FirstBuf;

		/// <summary>
		/// Count of entries this detection pass has added; TestPeakMax and TerminatePeak use it as
		/// the index just past the last entry, and Peak stops once it exceeds 2000.
		/// </summary>
		private int m_PeakNr;

		/// <summary>
		/// Savitzky-Golay window length; 7, 9, 11, 13 and 15 have their own formulas, any other
		/// value uses the 5-point one.
		/// </summary>
		private uint m_wGolay;

		/// <summary>
		/// Limit a derivative must pass to count as rising or falling: sensitivity / 1000, times
		/// SliceWidth / 1000 in the m_C6compliant mode.
		/// </summary>
		private double m_noise;

		/// <summary>
		/// Skim ratio read by SetSkims: a valley becomes a shoulder when one neighbouring maximum
		/// stands more than this many valley heights above the baseline and the other fewer.
		/// </summary>
		private uint m_skim;

		/// <summary>
		/// Current baseline level limit; copied into m_thre_val when a peak starts, so a later
		/// event does not change an open peak's limit.
		/// </summary>
		private double m_thresh;

		/// <summary>
		/// Nonzero while a horizontal-baseline event is active: open peaks end with code 4, and no
		/// peak may start or stay below m_horz_value.
		/// </summary>
		private int m_horz_flg;

		/// <summary>
		/// Sample level pinned when the horizontal event began.
		/// </summary>
		private double m_horz_value;

		/// <summary>
		/// Point at which the horizontal event ends.
		/// </summary>
		private uint m_horz_end;

		/// <summary>
		/// 0 normal, 1 valley-to-valley (a valley is stored as an end plus a new start), 2
		/// no-valley (the baseline threshold never closes a peak).
		/// </summary>
		private uint m_val_flg;

		private uint m_val_end;

		/// <summary>
		/// Detection state: 0 looking for a start, 1 looking for a maximum, 2 looking for an end.
		/// </summary>
		private uint m_PeakID;

		/// <summary>
		/// Derivative class of the previous point: 0 flat, 1 rising, 2 falling. Classification
		/// never yields 3, so storing 3 makes the next point count as a change and re-run the state
		/// test.
		/// </summary>
		private int m_old_flag;

		private int m_new_flag;

		/// <summary>
		/// Points to skip after an event before any state test runs again.
		/// </summary>
		private int m_count;

		/// <summary>
		/// Per-function cursor into m_PeakParameter for Search_Entry; 1 is the first timed entry
		/// and uint.MaxValue marks the list as used up.
		/// </summary>
		private uint[] m_startpoint;

		/// <summary>
		/// While set, derivatives are negated so negative peaks are detected like positive ones,
		/// and CorrectGroup reverses its above/below tests.
		/// </summary>
		private bool m_neg_flg;

		private uint m_neg_end;

		/// <summary>
		/// While set, Peak skips TestDerivative, so no entries are produced.
		/// </summary>
		private bool m_inhibit_flg;

		private uint m_inhibit_end;

		private double m_thre_val;

		/// <summary>
		/// Running sum of raw samples for the current segment; each boundary entry takes it and it
		/// restarts.
		/// </summary>
		private double m_area;

		private double m_last_area;

		private bool m_bValEnd;

		private bool m_bBelowEnd;

		/// <summary>
		/// Set by ReBaselineCorrection; entries inserted afterwards carry it as their type flag,
		/// which CalculateGroup passes on so their results get code M.
		/// </summary>
		private bool m_mancor;

		/// <summary>
		/// Current straight baseline, value = m_slope * point + m_intcpt, recomputed per group by
		/// CorrectGroup, CalculateGroup, SetSkims and ReBaselineCorrection.
		/// </summary>
		private double m_slope;

		private double m_intcpt;

		/// <summary>
		/// Baseline heights at the two ends of the segment being corrected; the shoulder branches
		/// reassign them just before each ParabolicArea call.
		/// </summary>
		private double m_yval1;

		private double m_yval2;

		/// <summary>
		/// Number of the last result written; StoreResultSet uses m_ResNr - 1 as the list index of
		/// the result it just added.
		/// </summary>
		private uint m_ResNr;

		private bool m_skimmed;

		/// <summary>
		/// Combined shoulder-plus-peak area saved before ParabolicArea's area replaces it.
		/// </summary>
		private double m_cumarea;

		private uint m_shldstarttime;

		/// <summary>
		/// Area scaling modes for StoreResultSet; the slice-width-independent mode wins when both
		/// are set.
		/// </summary>
		private bool m_SlicewidthIndependent;

		private bool m_C6compliant;

		/// <summary>
		/// Set once a reference-region event (function 10) is met; BaselineCorrection then measures
		/// all peaks against one flat level, and detection records no shoulders.
		/// </summary>
		private bool m_refsub;

		/// <summary>
		/// Sum and count of samples inside reference regions; their quotient is the flat baseline
		/// level.
		/// </summary>
		private double m_reflevel;

		private int m_refcount;

		/// <summary>
		/// Tangent-skim results lying behind their main peak's maximum, held until the next
		/// StoreResultSet call appends them after that result.
		/// </summary>
		private readonly List<ResultEntry> m_PeakResultsTanSkim;

		/// <summary>
		/// Creates empty state only; no chromatogram or method is loaded until Peak or GetPeakData
		/// runs. With null defaults both area-scaling modes stay off.
		/// </summary>
		public unsafe PeakDetection(PeakIntegrationDefaults ConfigDefaults, string ContainerName)
		{
			m_PeakResultsTanSkim = new List<ResultEntry>();
			m_IntegrationDefaults = ConfigDefaults;
			m_ContainerFileName = ContainerName;
			m_PeakParameter = new List<InputEntry>[10];
			for (int index = 0; index < m_PeakParameter.Length; index++)
			{
				m_PeakParameter[index] = new List<InputEntry>();
			}
			m_pCurSliHead = null;
			m_pCurChromData = null;
			m_bIsMethodLoaded = false;
			m_startpoint = new uint[10];
			if (ConfigDefaults != null)
			{
				m_SlicewidthIndependent = ConfigDefaults.SliceIndependendAreaCalculation;
				m_C6compliant = ConfigDefaults.ChromStar6Compliant;
			}
			else
			{
				m_SlicewidthIndependent = false;
				m_C6compliant = false;
			}
		}

		private unsafe uint PointCount
		{
			get { return (uint)*(int*)((byte*)m_pCurSliHead + 4); }
		}

		private unsafe uint SliceWidth
		{
			get { return (uint)*(int*)((byte*)m_pCurSliHead + 8); }
		}

		/// <summary>
		/// Hands the chromatogram buffer to Module1.gt when one is held; the pointer is not cleared
		/// here.
		/// </summary>
		private unsafe void ReleaseChromData()
		{
			byte* chromData = m_pCurChromData;
			if (chromData != null)
			{
				Module1.gt(chromData);
			}
		}

		/// <summary>
		/// Detects peaks for a one-based channel into PeakArray and returns 0, or uint.MaxValue
		/// once more than 2000 entries have piled up. The instrument configuration chooses window
		/// mode or derivative mode; if it cannot be loaded, derivative mode is used.
		/// </summary>
		public unsafe uint Peak(int Channel, ref List<PeakArrayEntry> PeakArray, string InstrumentName)
		{
			bool basedOnPeakWindow = false;
			try
			{
				ConfigurationFile config = new ConfigurationFile();
				config.Load(InstrumentName);
				basedOnPeakWindow = config.CalculationSettings.PeakDetection == ConfigurationCalculationSettings.PeakDetectionMode.BasedOnPeakWindow;
			}
			catch (Exception)
			{
			}
			// The chromatogram is fetched before GetParameter, whose event-time conversion reads
			// SliceWidth through the header pointer.
			int chromResult = (int)GetChromatogramm(Channel);
			// A nonzero status from either call returns 0 and leaves PeakArray as passed in.
			if ((int)GetParameter(Channel) + chromResult != 0)
			{
				return 0u;
			}
			// Reference-region accumulation restarts on every call.
			m_refsub = false;
			m_refcount = 0;
			m_reflevel = 0.0;
			if (basedOnPeakWindow)
			{
				bool inReference = false;
				int referenceEnd = 0;
				List<CalculationPeakTableLine> peakTable = null;
				// Cursors start at 1, the first timed entry after the default; 11 slots match the
				// 11 lists GetParameter builds.
				m_startpoint = new uint[11];
				for (int index = 0; index < 11; index++)
				{
					m_startpoint[index] = 1u;
				}
				// Window mode searches only function 10: from each event point through its end
				// point inclusive, raw samples are summed into the reference level.
				for (int point = 0; (uint)point < PointCount; point++)
				{
					int entry = Search_Entry(10u, point);
					if (entry > 0)
					{
						m_refsub = true;
						inReference = true;
						// Event values are times; times 60000 / SliceWidth gives a point index,
						// e.g. 3.0 with SliceWidth 250 gives 720.
						referenceEnd = (int)(m_PeakParameter[10][entry].value * 60000.0 / (float)SliceWidth);
					}
					if (inReference)
					{
						if (point > referenceEnd)
						{
							inReference = false;
						}
						else
						{
							m_reflevel = m_pCurChromPoints[point] + m_reflevel;
							m_refcount++;
						}
					}
				}
				// PeakArray is only reset when the method loaded; otherwise it stays as passed in.
				if (m_bIsMethodLoaded && m_Method != null)
				{
					if (PeakArray != null)
					{
						PeakArray.Clear();
					}
					else
					{
						PeakArray = new List<PeakArrayEntry>();
					}
					// Channel is one-based, so channel 1 uses Calc[0].
					int calcIndex = Channel - 1;
					if (calcIndex >= 0 && calcIndex < m_Method.Calc.Count)
					{
						peakTable = m_Method.Calc[calcIndex].PeakTable;
					}
					if (peakTable != null)
					{
						for (int line = 0; line < peakTable.Count; line++)
						{
							// Adding 0.5 before truncation rounds to the nearest point: timeStart
							// 2.0 with SliceWidth 250 gives 480.5, i.e. point 480.
							int startPoint = (int)(peakTable[line].timeStart * 60000.0 / (float)SliceWidth + 0.5);
							int endPoint = (int)(peakTable[line].timeEnd * 60000.0 / (float)SliceWidth + 0.5);
							// Lines that start outside the data or have no positive width are
							// skipped; an end past the data is clamped to the last point.
							if (startPoint >= 0 && (uint)startPoint < PointCount && endPoint > startPoint)
							{
								float maxValue = m_pCurChromPoints[startPoint];
								int maxPoint = startPoint;
								float area = 0f;
								// Each window yields a start (1), a maximum (2) and an end (3)
								// that carries the area; no baseline is subtracted here.
								PeakArray.Add(new PeakArrayEntry(1, false, (uint)startPoint, 0f, m_pCurChromPoints[startPoint], 0f));
								uint count = PointCount;
								if ((uint)endPoint >= count)
								{
									endPoint = (int)count - 1;
								}
								// Area is the plain sum of samples from the start point up to, not
								// including, the end point; the maximum is the first highest
								// sample in that range.
								for (int point = startPoint; point < endPoint; point++)
								{
									float value = m_pCurChromPoints[point];
									if (value > maxValue)
									{
										maxValue = value;
										maxPoint = point;
									}
									area += value;
								}
								PeakArray.Add(new PeakArrayEntry(2, false, (uint)maxPoint, 0f, maxValue, 0f));
								PeakArray.Add(new PeakArrayEntry(3, false, (uint)endPoint, area, m_pCurChromPoints[endPoint], 0f));
							}
						}
					}
				}
			}
			else
			{
				bool inReference = false;
				int referenceEnd = 0;
				// Derivative mode: the main detection state is reset so entries from an earlier
				// call do not carry over.
				m_SampleBuf = new double[20];
				m_FirstBuf = new double[20];
				// Index 0 of each list is the default value, in force until a timed event replaces
				// it.
				m_wGolay = (uint)m_PeakParameter[7][0].value;
				// Example: sensitivity 50 gives a limit of 0.05; in the m_C6compliant mode with
				// SliceWidth 250 it becomes 0.25 * 0.05 = 0.0125.
				double slopeSensitivity = m_PeakParameter[0][0].value / 1000.0;
				m_noise = slopeSensitivity;
				if (m_C6compliant)
				{
					m_noise = (float)SliceWidth / 1000.0 * slopeSensitivity;
				}
				m_thresh = m_PeakParameter[1][0].value;
				m_horz_flg = 0;
				m_val_flg = 0u;
				m_PeakNr = 0;
				m_mancor = false;
				m_PeakID = 0u;
				m_startpoint = new uint[11];
				for (int index = 0; index < 11; index++)
				{
					m_startpoint[index] = 1u;
				}
				for (int index = 0; index < 20; index++)
				{
					m_SampleBuf[index] = 0.0;
				}
				for (int index = 0; index < 10; index++)
				{
					m_FirstBuf[index] = 0.0;
				}
				// time trails point by 10, so it is negative while the buffers fill; events are
				// compared against time, not point.
				uint point = 0u;
				int time = -10;
				do
				{
					double[] samples = m_SampleBuf;
					// Shifts the sample window one place left so the newest point can go in at
					// index 16.
					for (int index = 1; index < 17; index++)
					{
						samples[index - 1] = samples[index];
					}
					m_SampleBuf[16] = m_pCurChromPoints[point];
					// Derivatives and state tests start once ten points have been read.
					if (point >= 10u)
					{
						for (int index = 1; index < 10; index++)
						{
							m_FirstBuf[index - 1] = m_FirstBuf[index];
						}
						// Each Search_Entry call returns at most one due event of its function per
						// point and advances that function's cursor.
						int entry = Search_Entry(7u, time);
						if (entry > 0)
						{
							m_wGolay = (uint)m_PeakParameter[7][entry].value;
						}
						entry = Search_Entry(0u, time);
						if (entry > 0)
						{
							double sensitivity = m_PeakParameter[0][entry].value / 1000.0;
							m_noise = sensitivity;
							if (m_C6compliant)
							{
								m_noise = (float)SliceWidth / 1000.0 * sensitivity;
							}
						}
						entry = Search_Entry(1u, time);
						if (entry > 0)
						{
							m_thresh = m_PeakParameter[1][entry].value;
						}
						// A horizontal event closes any open peak, then pins the baseline at the
						// sample now in m_SampleBuf[1]; m_old_flag 3 forces the next point to be
						// evaluated as a change.
						entry = Search_Entry(4u, time);
						if (entry > 0)
						{
							TerminatePeak((int)point, (uint)time, ref PeakArray);
							m_horz_flg = 1;
							m_horz_value = m_SampleBuf[1];
							m_PeakID = 0u;
							m_old_flag = 3;
							m_horz_end = (uint)(m_PeakParameter[4][entry].value * 60000.0 / (float)SliceWidth);
						}
						// When the horizontal period is over, the open peak ends with code 4 and
						// normal baselines resume.
						if (m_horz_flg != 0 && (uint)time > m_horz_end)
						{
							TerminatePeak((int)point, (uint)time, ref PeakArray);
							m_horz_flg = 0;
							m_PeakID = 0u;
							m_old_flag = 3;
						}
						// Functions 3 and 8 share m_val_flg, so the mode set by the later event is
						// the one in force.
						entry = Search_Entry(3u, time);
						if (entry > 0)
						{
							m_val_flg = 1u;
							m_val_end = (uint)(m_PeakParameter[3][entry].value * 60000.0 / (float)SliceWidth);
						}
						if (m_val_flg == 1u && (uint)(time - 3) > m_val_end)
						{
							m_val_flg = 0u;
						}
						entry = Search_Entry(8u, time);
						if (entry > 0)
						{
							m_val_flg = 2u;
							m_val_end = (uint)(m_PeakParameter[8][entry].value * 60000.0 / (float)SliceWidth);
						}
						// point > 12 keeps time - 3 from being negative, which as uint would wrap
						// to a huge value and end the mode at once.
						if (m_val_flg == 2u && (uint)(time - 3) > m_val_end && point > 12u)
						{
							m_val_flg = 0u;
						}
						entry = Search_Entry(6u, time);
						if (entry > 0)
						{
							m_neg_flg = true;
							m_neg_end = (uint)(m_PeakParameter[6][entry].value * 60000.0 / (float)SliceWidth);
						}
						if (m_neg_flg && (uint)(time - 3) > m_neg_end && point > 12u)
						{
							m_neg_flg = false;
						}
						// An inhibit event ends any open peak immediately; detection stays off
						// until the inhibit end.
						entry = Search_Entry(5u, time);
						if (entry > 0)
						{
							m_inhibit_flg = true;
							m_inhibit_end = (uint)(m_PeakParameter[5][entry].value * 60000.0 / (float)SliceWidth);
							if (m_PeakID != 0u)
							{
								TerminatePeak((int)point, (uint)time, ref PeakArray);
								m_PeakID = 0u;
							}
						}
						if (m_inhibit_flg && (uint)(time - 3) > m_inhibit_end && point > 12u)
						{
							m_inhibit_flg = false;
						}
						// Function 9 forces the open peak to end with nr = time + 5, so
						// TerminatePeak adds m_SampleBuf[2..6] to its area and stamps the end at
						// point - 10 with the value m_SampleBuf[6].
						if (Search_Entry(9u, time) > 0)
						{
							TerminatePeak((int)point, (uint)(time + 5), ref PeakArray);
							m_PeakID = 0u;
							m_old_flag = 0;
						}
						// Reference samples are read at point - 10, which equals time, so the
						// summed range matches the event times.
						entry = Search_Entry(10u, time);
						if (entry > 0)
						{
							m_refsub = true;
							inReference = true;
							referenceEnd = (int)(m_PeakParameter[10][entry].value * 60000.0 / (float)SliceWidth);
						}
						if (inReference)
						{
							if ((uint)time > (uint)referenceEnd)
							{
								inReference = false;
							}
							else
							{
								m_refcount++;
								m_reflevel = m_pCurChromPoints[point - 10u] + m_reflevel;
							}
						}
						samples = m_SampleBuf;
						// Savitzky-Golay first derivative centred on samples[9] (point - 7):
						// weights -k to k across the window, divided by their sum of squares, e.g.
						// 28 for 7 points and 10 for the 5-point default.
						switch (m_wGolay)
						{
						case 7u:
							m_FirstBuf[9] = (samples[10] - (samples[7] * 2.0 + samples[6] * 3.0 + samples[8]) + samples[11] * 2.0 + samples[12] * 3.0) / 28.0;
							break;
						case 9u:
							m_FirstBuf[9] = (samples[10] - (samples[6] * 3.0 + samples[5] * 4.0 + samples[7] * 2.0 + samples[8]) + samples[11] * 2.0 + samples[12] * 3.0 + samples[13] * 4.0) / 60.0;
							break;
						case 11u:
							m_FirstBuf[9] = (samples[10] - (samples[5] * 4.0 + samples[4] * 5.0 + samples[6] * 3.0 + samples[7] * 2.0 + samples[8]) + samples[11] * 2.0 + samples[12] * 3.0 + samples[13] * 4.0 + samples[14] * 5.0) / 110.0;
							break;
						case 13u:
							m_FirstBuf[9] = (samples[10] - (samples[4] * 5.0 + samples[3] * 6.0 + samples[5] * 4.0 + samples[6] * 3.0 + samples[7] * 2.0 + samples[8]) + samples[11] * 2.0 + samples[12] * 3.0 + samples[13] * 4.0 + samples[14] * 5.0 + samples[15] * 6.0) / 182.0;
							break;
						case 15u:
							m_FirstBuf[9] = (samples[10] - (samples[3] * 6.0 + samples[2] * 7.0 + samples[4] * 5.0 + samples[5] * 4.0 + samples[6] * 3.0 + samples[7] * 2.0 + samples[8]) + samples[11] * 2.0 + samples[12] * 3.0 + samples[13] * 4.0 + samples[14] * 5.0 + samples[15] * 6.0 + samples[16] * 7.0) / 280.0;
							break;
						default:
							m_FirstBuf[9] = (samples[10] - (samples[7] * 2.0 + samples[8]) + samples[11] * 2.0) / 10.0;
							break;
						}
						// Negating the slope lets a negative peak pass through the same start,
						// maximum and end tests.
						if (m_neg_flg)
						{
							m_FirstBuf[9] = -m_FirstBuf[9];
						}
						if (!m_inhibit_flg)
						{
							TestDerivative((int)point, ref PeakArray);
							// Stops with uint.MaxValue once more than 2000 entries have been
							// added.
							if (m_PeakNr > 2000)
							{
								return uint.MaxValue;
							}
						}
					}
					point++;
					time++;
				}
				while (point < PointCount);
				// After the last point ne and nr are both PointCount, so TerminatePeak adds
				// m_SampleBuf[2..11] to the area and stamps the end at PointCount - 5.
				TerminatePeak((int)point, PointCount, ref PeakArray);
			}
			return 0u;
		}

		/// <summary>
		/// Recomputes areas and results after PeakArray has been edited: reloads chromatogram and
		/// parameters, repairs and checks the entry sequence, re-integrates each group from the raw
		/// data, sorts, then runs CalculateGroup per group. Returns 1 when loading fails or a
		/// boundary code lies inside a tangent skim, else 0.
		/// </summary>
		public unsafe uint ReBaselineCorrection(ref List<PeakArrayEntry> PeakArray, ref List<ResultEntry> PeakResults, int nChannel)
		{
			double maxValue = 0.0;
			int maxTime = 0;
			bool inPeak = false;
			bool inSkim = false;
			uint groupStart = uint.MaxValue;
			uint groupEnd = uint.MaxValue;
			int shoulderState = 0;
			int shoulderStart = -1;
			int shoulderEnd = -1;
			int maxIndex = -1;
			uint a;
			for (int index = 0; index < m_PeakParameter.Length; index++)
			{
				m_PeakParameter[index].Clear();
			}
			if (GetPeakData(nChannel) != 0u)
			{
				return 1u;
			}
			m_mancor = true;
			// A code 6 valley is split into an end (3) and a new start (1) one point later with
			// the same value, so each side becomes its own group.
			for (a = 0u; a < (uint)PeakArray.Count; a++)
			{
				if (PeakArray[(int)a].code == 6)
				{
					PeakArray[(int)a].code = 3;
					a++;
					AddPeakSet(1, (int)a, PeakArray[(int)a - 1].time + 1u, PeakArray[(int)a - 1].value, 0.0, ref PeakArray);
				}
				// Shoulder pairs are checked with a small state machine: 0 idle, 8 inside a
				// 9-then-8 leading-shoulder pair, 7 inside a 7-then-9 trailing-shoulder pair, -1
				// invalid. Inside a pair, a boundary entry sharing a time with a pair member is
				// swapped into that member's slot; any other boundary inside marks the sequence
				// invalid.
				if (shoulderState > 0)
				{
					int code = PeakArray[(int)a].code;
					if (shoulderState == 8)
					{
						if (PeakArray[(int)a].time == PeakArray[shoulderStart].time && (code == 1 || code == 5))
						{
							SwapPeakArrayEntries(a, (uint)shoulderStart, ref PeakArray);
						}
						else if (PeakArray[(int)a].time == PeakArray[shoulderEnd].time && code == 9)
						{
							SwapPeakArrayEntries(a, (uint)shoulderEnd, ref PeakArray);
						}
						else if (code == 1 || code == 3 || code == 5 || code == 7 || code == 9)
						{
							shoulderState = -1;
						}
					}
					else if (shoulderState == 7)
					{
						if (PeakArray[(int)a].time == PeakArray[shoulderEnd].time && (code == 3 || code == 5 || code == 7))
						{
							SwapPeakArrayEntries(a, (uint)shoulderEnd, ref PeakArray);
						}
						else if (code == 1 || code == 3 || code == 5 || code == 7)
						{
							shoulderState = -1;
						}
					}
				}
				else if (shoulderState < 0)
				{
					// Once invalid, this scan stops without an error; the later passes still run.
					break;
				}
				if (PeakArray[(int)a].code == 9)
				{
					if (shoulderState == 0)
					{
						shoulderState = 8;
						shoulderStart = (int)a;
						shoulderEnd = (int)GetNextCode(a, true, ref PeakArray, 8);
					}
					else if (shoulderState == 7)
					{
						shoulderState = 0;
						shoulderStart = -1;
						shoulderEnd = -1;
					}
					else
					{
						shoulderState = -1;
					}
				}
				else if (PeakArray[(int)a].code == 7)
				{
					if (shoulderState == 0)
					{
						shoulderState = 7;
						shoulderEnd = (int)GetNextCode(a, true, ref PeakArray, 9);
						shoulderStart = (int)a;
					}
					else
					{
						shoulderState = -1;
					}
				}
				else if (PeakArray[(int)a].code == 8)
				{
					if (shoulderState == 8)
					{
						shoulderState = 0;
						shoulderStart = -1;
						shoulderEnd = -1;
					}
					else
					{
						shoulderState = -1;
					}
				}
			}
			// Skim markers are made to alternate: outside a skim a 12 or 13 becomes the opening
			// 14, inside one a 13 or 14 becomes the closing 12.
			for (a = 0u; a < (uint)PeakArray.Count; a++)
			{
				int code = PeakArray[(int)a].code;
				if (!inSkim)
				{
					if (code == 13 || code == 12)
					{
						PeakArray[(int)a].code = 14;
						inSkim = true;
					}
					else if (code == 14)
					{
						inSkim = true;
					}
				}
				else
				{
					// A valley, shoulder or shoulder marker inside a tangent skim makes the edited
					// array unusable.
					if (code == 5 || code == 8 || code == 7 || code == 9)
					{
						return 1u;
					}
					if (code == 13 || code == 14)
					{
						PeakArray[(int)a].code = 12;
						inSkim = false;
					}
					else if (code == 12)
					{
						inSkim = false;
					}
				}
			}
			// Within each run of adjacent maxima only the highest is kept; e.g. values 5, 8, 3
			// leave just the 8. a steps back after each removal so no entry is skipped.
			float highestMax = float.MinValue;
			int highestIndex = -1;
			for (a = 0u; a < (uint)PeakArray.Count; a++)
			{
				if (PeakArray[(int)a].code != 2)
				{
					highestMax = float.MinValue;
					highestIndex = -1;
				}
				else if (!(PeakArray[(int)a].value > highestMax) && highestIndex != -1)
				{
					PeakArray.RemoveAt((int)a);
					a--;
				}
				else
				{
					highestMax = PeakArray[(int)a].value;
					if (highestIndex > 0)
					{
						PeakArray.RemoveAt(highestIndex);
						a--;
					}
					highestIndex = (int)a;
				}
			}
			// Re-integrates every group from the raw points: each entry's area is the sum of
			// samples after the previous entry's time up to and including its own, e.g. entries at
			// 100 and 103 add points 101 to 103.
			for (a = 0u; a < (uint)PeakArray.Count; a++)
			{
				if (!inPeak && PeakArray[(int)a].code == 1)
				{
					groupStart = a;
					inPeak = true;
				}
				if (inPeak)
				{
					if (PeakArray[(int)a].code == 3)
					{
						groupEnd = a;
					}
					if (PeakArray[(int)a].code == 1 && a == groupStart)
					{
						// At a group start the area and maximum restart, and maxIndex becomes the
						// first maximum before the next boundary, or -1 if there is none.
						m_area = 0.0;
						maxValue = float.MinValue;
						uint lineEnd = a + 1u;
						// The first end after the start bounds the straight line; with no end
						// ahead, lineEnd falls back to the start itself.
						if (PeakArray[(int)lineEnd].code != 3)
						{
							do
							{
								lineEnd++;
							}
							while (lineEnd < (uint)PeakArray.Count && PeakArray[(int)lineEnd].code != 3);
							if (lineEnd >= (uint)PeakArray.Count)
							{
								lineEnd = a;
							}
						}
						m_slope = ((double)PeakArray[(int)lineEnd].value - PeakArray[(int)a].value) / (float)(PeakArray[(int)lineEnd].time - PeakArray[(int)a].time);
						m_intcpt = (double)PeakArray[(int)a].value - PeakArray[(int)a].time * m_slope;
						uint peakEnd = GetNextEnd(a, true, ref PeakArray);
						maxIndex = -1;
						for (uint index = a + 1u; index < peakEnd; index++)
						{
							if (PeakArray[(int)index].code == 2)
							{
								maxIndex = (int)index;
								break;
							}
						}
						inSkim = false;
					}
					else
					{
						int previous = (int)a - 1;
						for (uint point = PeakArray[previous].time; point < PeakArray[(int)a].time; point++)
						{
							int pointTime = (int)point + 1;
							float value = m_pCurChromPoints[point + 1u];
							m_area += value;
							// No maximum is taken inside a tangent skim or at a point that sits
							// exactly on a skim marker.
							if (!inSkim && value > maxValue)
							{
								if (pointTime != (int)PeakArray[previous].time || (PeakArray[previous].code != 14 && PeakArray[previous].code != 12))
								{
									if (pointTime != (int)PeakArray[(int)a].time || (PeakArray[(int)a].code != 14 && PeakArray[(int)a].code != 12))
									{
										maxValue = value;
										maxTime = pointTime;
									}
								}
							}
						}
						// Ends take the accumulated area and have their maximum updated or
						// inserted by StoreMaxMan; valleys and shoulders also restart the area and
						// locate the next segment's maximum. Maxima and markers carry no area.
						switch (PeakArray[(int)a].code)
						{
						case 2:
						case 9:
							PeakArray[(int)a].area = 0f;
							break;
						case 3:
							PeakArray[(int)a].area = (float)m_area;
							StoreMaxMan(ref a, ref groupEnd, maxIndex, maxTime, maxValue, ref PeakArray);
							break;
						case 5:
						case 7:
						case 8:
						{
							PeakArray[(int)a].area = (float)m_area;
							m_area = 0.0;
							StoreMaxMan(ref a, ref groupEnd, maxIndex, maxTime, maxValue, ref PeakArray);
							uint nextEnd = GetNextEnd(a, true, ref PeakArray);
							maxIndex = -1;
							for (uint index = a + 1u; index < nextEnd; index++)
							{
								if (PeakArray[(int)index].code == 2)
								{
									maxIndex = (int)index;
									break;
								}
							}
							maxValue = float.MinValue;
							break;
						}
						case 12:
							inSkim = false;
							break;
						case 14:
							inSkim = true;
							break;
						}
					}
				}
				if (a == groupEnd)
				{
					inPeak = false;
				}
			}
			// Module1.ComparePeakArrayEntry orders the entries before groups are evaluated.
			PeakArray.Sort(Module1.ComparePeakArrayEntry);
			for (a = 0u; a < (uint)PeakArray.Count; a++)
			{
				// A group runs from a start (1 or 6) to the next 3, 4 or 6. The a++ stops a
				// starting code 6 from closing its own group, and a-- lets the closing entry be
				// read again as the next group's start.
				if (!inPeak && (PeakArray[(int)a].code == 1 || PeakArray[(int)a].code == 6))
				{
					groupStart = a;
					inPeak = true;
					a++;
				}
				if (a < (uint)PeakArray.Count && inPeak && (PeakArray[(int)a].code == 3 || PeakArray[(int)a].code == 4 || PeakArray[(int)a].code == 6))
				{
					CalculateGroup(groupStart, a, ref PeakArray, ref PeakResults);
					inPeak = false;
					a--;
				}
			}
			return 0u;
		}

		/// <summary>
		/// Turns the detected PeakArray into results. With a reference region every peak is
		/// measured against one flat level and the method returns; otherwise valleys are checked
		/// against the baseline, shoulders are set from the skim ratio, and CalculateGroup stores
		/// each group's results.
		/// </summary>
		public unsafe void BaselineCorrection(ref List<PeakArrayEntry> PeakArray, ref List<ResultEntry> PeakResults)
		{
			int startTime = 0;
			bool inGroup = false;
			uint groupStart = 0u;
			// Result numbering restarts at 1; PeakResults itself is not cleared.
			m_ResNr = 0u;
			m_bValEnd = true;
			m_bBelowEnd = true;
			if (m_refsub)
			{
				double retTime = 0.0;
				double height = 0.0;
				// Flat level is the mean reference sample; e.g. a sum of 40 over 20 points gives
				// 2.
				float level = (float)(m_reflevel / m_refcount);
				for (uint index = 0u; index < (uint)PeakArray.Count; index++)
				{
					switch (PeakArray[(int)index].code)
					{
					case 1:
						startTime = (int)PeakArray[(int)index].time;
						PeakArray[(int)index].value = level;
						PeakArray[(int)index].value2 = m_pCurChromPoints[PeakArray[(int)index].time];
						break;
					case 2:
						retTime = PeakArray[(int)index].time / 60000.0 * SliceWidth;
						height = (double)PeakArray[(int)index].value - level;
						break;
					case 3:
						// Removes the rectangle under the level: area 500 from point 100 to 120 at
						// level 2 gives 500 - 20 * 2 = 460.
						PeakArray[(int)index].area = (float)(PeakArray[(int)index].area - (double)(uint)((int)PeakArray[(int)index].time - startTime) * level);
						PeakArray[(int)index].value = level;
						PeakArray[(int)index].value2 = m_pCurChromPoints[PeakArray[(int)index].time];
						StoreResultSet(retTime, height, PeakArray[(int)index].area, (uint)startTime, PeakArray[(int)index].time, ref PeakArray, ref PeakResults, false);
						break;
					case 5:
						PeakArray[(int)index].area = (float)(PeakArray[(int)index].area - (double)(uint)((int)PeakArray[(int)index].time - startTime) * level);
						PeakArray[(int)index].value2 = level;
						StoreResultSet(retTime, height, PeakArray[(int)index].area, (uint)startTime, PeakArray[(int)index].time, ref PeakArray, ref PeakResults, false);
						// The next peak is measured from this valley.
						startTime = (int)PeakArray[(int)index].time;
						break;
					}
				}
				return;
			}
			// m_PeakNr is synced to the array length because SetSkims and AddPeakSet count further
			// insertions from here.
			m_PeakNr = PeakArray.Count;
			// Skim ratio default; SetSkims updates it from timed function 2 events.
			m_skim = (uint)m_PeakParameter[2][0].value;
			// First pass: each group from a start (1) to an end (3 or 4) goes through
			// CorrectGroup, which may turn valleys into baseline valleys (6) and so split the
			// group.
			for (uint index = 0u; index < (uint)PeakArray.Count; index++)
			{
				if (!inGroup)
				{
					if (PeakArray[(int)index].code != 1)
					{
						continue;
					}
					groupStart = index;
					inGroup = true;
				}
				if (PeakArray[(int)index].code == 3 || PeakArray[(int)index].code == 4)
				{
					CorrectGroup((int)groupStart, (int)index, ref PeakArray, ref PeakResults);
					inGroup = false;
				}
			}
			// Second pass reads the groups as split by code 6; SetSkims may insert markers, so its
			// returned index replaces the group end.
			for (uint index = 0u; index < (uint)PeakArray.Count; index++)
			{
				if (!inGroup && (PeakArray[(int)index].code == 1 || PeakArray[(int)index].code == 6))
				{
					groupStart = index;
					inGroup = true;
					index++;
				}
				if (index < (uint)PeakArray.Count && inGroup && (PeakArray[(int)index].code == 3 || PeakArray[(int)index].code == 4 || PeakArray[(int)index].code == 6))
				{
					uint groupEnd = SetSkims(groupStart, index, ref PeakArray);
					CalculateGroup(groupStart, groupEnd, ref PeakArray, ref PeakResults);
					inGroup = false;
					index--;
				}
			}
		}

		/// <summary>
		/// Fetches chromatogram and parameters for a one-based channel and returns the sum of both
		/// status codes, so 0 means both succeeded.
		/// </summary>
		public uint GetPeakData(int Channel)
		{
			int chromResult = (int)GetChromatogramm(Channel);
			return GetParameter(Channel) + (uint)chromResult;
		}

		/// <summary>
		/// The method object exists once GetParameter has run, even when its load failed.
		/// </summary>
		public MethodContainer GetIntegrationMethod()
		{
			return m_Method;
		}

		/// <summary>
		/// Loads the method container on first use and builds the per-function event lists for a
		/// one-based channel; returns 0 on success and 1 when no method is loaded.
		/// </summary>
		private unsafe uint GetParameter(int nChannel)
		{
			// m_Method is set before Load, so a failed load is not retried; later calls return 1.
			if (m_Method == null)
			{
				MethodContainer method = new MethodContainer();
				m_Method = method;
				string containerFileName = m_ContainerFileName;
				if (method.Load(containerFileName, 108) == 0)
				{
					m_bIsMethodLoaded = true;
				}
			}
			if (m_bIsMethodLoaded)
			{
				ChannelConfiguration channel = m_Method.ChannelConfig[nChannel - 1];
				m_PeakParameter = new List<InputEntry>[11];
				for (int index = 0; index < m_PeakParameter.Length; index++)
				{
					m_PeakParameter[index] = new List<InputEntry>();
				}
				// Index 0 of each list holds the default with time -2; functions 9 and 10 have
				// default 0.
				m_PeakParameter[0].Add(new InputEntry(-2, (double)m_IntegrationDefaults.SlopeSensitivity));
				m_PeakParameter[1].Add(new InputEntry(-2, (double)m_IntegrationDefaults.MaxBaselineLevel));
				m_PeakParameter[2].Add(new InputEntry(-2, (double)m_IntegrationDefaults.SkimRatio));
				m_PeakParameter[3].Add(new InputEntry(-2, (double)m_IntegrationDefaults.ValleyValley));
				m_PeakParameter[4].Add(new InputEntry(-2, (double)m_IntegrationDefaults.Horizontal));
				m_PeakParameter[5].Add(new InputEntry(-2, (double)m_IntegrationDefaults.IntegrateInhibit));
				m_PeakParameter[6].Add(new InputEntry(-2, (double)m_IntegrationDefaults.NegativePeak));
				m_PeakParameter[7].Add(new InputEntry(-2, (double)m_IntegrationDefaults.PeakParameter));
				m_PeakParameter[8].Add(new InputEntry(-2, (double)m_IntegrationDefaults.NoValley));
				m_PeakParameter[9].Add(new InputEntry(-2, 0.0));
				m_PeakParameter[10].Add(new InputEntry(-2, 0.0));
				// Timed entries are appended in the method's order and converted to points, e.g.
				// 1.5 with SliceWidth 250 lands on point 360. FunctionTyp indexes the array
				// directly, so it must be 0 to 10. Search_Entry walks each list in this order, so
				// an entry fires only after all earlier ones in its list.
				for (int index = 0; index < channel.Integration.Count; index++)
				{
					m_PeakParameter[channel.Integration[index].FunctionTyp].Add(new InputEntry((int)(channel.Integration[index].Time * 60000.0 / (float)SliceWidth), (double)channel.Integration[index].Value));
				}
				// The -1 sentinel closes each list; Search_Entry stops there.
				for (int index = 0; index < m_PeakParameter.Length; index++)
				{
					m_PeakParameter[index].Add(new InputEntry(-1, 0.0));
				}
				return 0u;
			}
			return 1u;
		}

		/// <summary>
		/// Returns the index of a function's next timed entry once time has reached it, else -1,
		/// and advances the cursor so each entry fires once; at most one entry is returned per call
		/// even when several are due. A list whose index 1 is already the sentinel always yields
		/// -1, and reaching the sentinel sets the cursor to uint.MaxValue.
		/// </summary>
		private int Search_Entry(uint iType, int time)
		{
			if (m_startpoint[iType] != uint.MaxValue && m_PeakParameter[iType][1].time != -1)
			{
				if (m_PeakParameter[iType][(int)m_startpoint[iType]].time == -1)
				{
					m_startpoint[iType] = uint.MaxValue;
					return -1;
				}
				if (time >= m_PeakParameter[iType][(int)m_startpoint[iType]].time)
				{
					uint index = m_startpoint[iType];
					m_startpoint[iType] = index + 1u;
					return (int)index;
				}
				return -1;
			}
			return -1;
		}

		/// <summary>
		/// Runs once per point from Peak: classifies the derivative at m_SampleBuf[1]'s point, adds
		/// that sample to the open peak's area, honours the hold-off and the horizontal floor, and
		/// calls the test for the current state only when the class changed.
		/// </summary>
		private void TestDerivative(int ne, ref List<PeakArrayEntry> PeakArray)
		{
			double[] derivative = m_FirstBuf;
			if (derivative[1] > m_noise)
			{
				m_new_flag = 1;
			}
			else if (derivative[1] < -m_noise)
			{
				m_new_flag = 2;
			}
			else
			{
				m_new_flag = 0;
			}
			uint peakID = m_PeakID;
			if (peakID != 0u)
			{
				m_area = m_SampleBuf[1] + m_area;
			}
			// During a hold-off the class is still tracked, so the first point after it is
			// compared with the latest class.
			if (m_count != 0)
			{
				m_count--;
				m_old_flag = m_new_flag;
				return;
			}
			// On a horizontal baseline a peak whose signal falls to the pinned level ends there;
			// nr = ne - 10 makes TerminatePeak take its end value from m_SampleBuf[1].
			if (m_horz_flg != 0 && peakID != 0u && m_SampleBuf[1] <= m_horz_value)
			{
				TerminatePeak(ne, (uint)(ne - 10), ref PeakArray);
				m_PeakID = 0u;
				m_old_flag = 3;
			}
			if (m_old_flag == m_new_flag)
			{
				return;
			}
			switch (m_PeakID)
			{
			case 0u:
				TestPeakStart(ne, ref PeakArray);
				break;
			case 1u:
				TestPeakMax(ne, ref PeakArray);
				break;
			case 2u:
				TestPeakEnd(ne, ref PeakArray);
				break;
			}
			m_old_flag = m_new_flag;
		}

		/// <summary>
		/// A start needs the next four derivatives above the limit (hold-off 6), or on a horizontal
		/// baseline the next two above twice the limit (hold-off 2); otherwise m_new_flag 3 makes
		/// the next point test again.
		/// </summary>
		private void TestPeakStart(int ne, ref List<PeakArrayEntry> PeakArray)
		{
			double[] derivative = m_FirstBuf;
			double twoNoise = m_noise * 2.0;
			if (derivative[2] > m_noise && derivative[3] > m_noise && derivative[4] > m_noise && derivative[5] > m_noise)
			{
				m_count = 6;
			}
			else if (m_horz_flg != 0 && derivative[2] > twoNoise && derivative[3] > twoNoise)
			{
				m_count = 2;
			}
			else
			{
				m_count = 0;
				m_new_flag = 3;
				return;
			}
			// On a horizontal baseline a start below the pinned level is refused, and an accepted
			// start is stored at that level.
			if (m_horz_flg != 0)
			{
				if (m_SampleBuf[1] < m_horz_value)
				{
					m_count = 0;
					m_new_flag = 3;
					return;
				}
				m_SampleBuf[1] = m_horz_value;
			}
			m_area = 0.0;
			// ne - 10 becomes ne - 15 in StorePeakSet, the point whose sample is m_SampleBuf[1].
			StorePeakSet(1, (uint)(ne - 10), m_SampleBuf[1], 0.0, ref PeakArray);
			m_thre_val = m_thresh;
			m_PeakID = 1u;
		}

		/// <summary>
		/// Tests in turn for a maximum, a leading shoulder and a fall back to baseline; if none
		/// applies, m_new_flag 3 makes the next point test again.
		/// </summary>
		private void TestPeakMax(int ne, ref List<PeakArrayEntry> PeakArray)
		{
			double[] derivative = m_FirstBuf;
			// Maximum: the next two derivatives below the limit and the two after them clearly
			// falling; the state moves to looking for an end with hold-off 4.
			if (derivative[2] < m_noise && derivative[3] < m_noise)
			{
				double negativeNoise = -m_noise;
				if (derivative[4] < negativeNoise && derivative[5] < negativeNoise)
				{
					m_PeakID = 2u;
					m_count = 4;
					StorePeakSet(2, (uint)(ne - 10), m_SampleBuf[1], 0.0, ref PeakArray);
					return;
				}
			}
			double absFirst = Math.Abs(derivative[2]);
			double absNoise = Math.Abs(m_noise);
			// Leading shoulder: three flat derivatives, then one rising and two rising by more
			// than twice the limit. Code 8 is stored at ne - 7, i.e. point ne - 12 with its sample
			// m_SampleBuf[4], carries the area so far, and the state stays on looking for a
			// maximum with hold-off 7. Skipped with reference subtraction.
			if (absFirst <= absNoise && Math.Abs(derivative[3]) <= absNoise && Math.Abs(derivative[4]) <= absNoise && derivative[6] > m_noise)
			{
				double twoNoise = m_noise * 2.0;
				if (derivative[7] > twoNoise && derivative[8] > twoNoise && !m_refsub)
				{
					m_PeakID = 1u;
					m_count = 7;
					StorePeakSet(8, (uint)(ne - 7), m_SampleBuf[4], m_area, ref PeakArray);
					m_area = 0.0;
					return;
				}
			}
			// Fall back: five flat derivatives while the signal is within the baseline threshold,
			// with no horizontal baseline and no no-valley mode; the unfinished peak is withdrawn.
			if (absFirst <= absNoise && Math.Abs(derivative[3]) <= absNoise && Math.Abs(derivative[4]) <= absNoise && Math.Abs(derivative[5]) <= absNoise && Math.Abs(derivative[6]) <= absNoise && Math.Abs(m_SampleBuf[1]) <= Math.Abs(m_thre_val) && m_horz_flg == 0 && m_val_flg != 2u)
			{
				m_PeakID = 0u;
				m_area = 0.0;
				m_count = 0;
				m_new_flag = 0;
				// If the last entry is a valley it becomes the end of the previous peak; otherwise
				// entries are removed back to the last start or valley, and a valley found there
				// is turned into an end and kept.
				if (PeakArray[m_PeakNr - 1].code == 5)
				{
					PeakArray[m_PeakNr - 1].code = 3;
				}
				else
				{
					int oldCount = m_PeakNr;
					do
					{
						m_PeakNr--;
					}
					while (PeakArray[m_PeakNr].code != 1 && PeakArray[m_PeakNr].code != 5);
					if (PeakArray[m_PeakNr].code == 5)
					{
						PeakArray[m_PeakNr].code = 3;
						m_PeakNr++;
					}
					PeakArray.RemoveRange(m_PeakNr, oldCount - m_PeakNr);
				}
			}
			else
			{
				m_new_flag = 3;
			}
		}

		/// <summary>
		/// Looks for the end of a peak after its maximum; a still-falling signal defers the
		/// decision.
		/// </summary>
		private void TestPeakEnd(int ne, ref List<PeakArrayEntry> PeakArray)
		{
			if (m_new_flag == 2)
			{
				m_new_flag = 3;
				return;
			}
			double[] derivative = m_FirstBuf;
			double absFirst = Math.Abs(derivative[2]);
			double absNoise = Math.Abs(m_noise);
			// Six flat derivatives: below the threshold, with no horizontal baseline or no-valley
			// mode, the peak ends (3) and detection looks for a new start; otherwise the point is
			// a valley (5) and the next peak begins there.
			if (absFirst <= absNoise && Math.Abs(derivative[3]) <= absNoise && Math.Abs(derivative[4]) <= absNoise && Math.Abs(derivative[5]) <= absNoise && Math.Abs(derivative[6]) <= absNoise && Math.Abs(derivative[7]) <= absNoise)
			{
				int code;
				if (!(Math.Abs(m_thre_val) <= Math.Abs(m_SampleBuf[1])) && m_horz_flg == 0 && m_val_flg != 2u)
				{
					m_PeakID = 0u;
					code = 3;
				}
				else
				{
					m_PeakID = 1u;
					code = 5;
					// In valley-to-valley mode the valley is stored as an end (3) followed by a
					// start (1) at the same point, so both peaks get separate baselines.
					if (m_val_flg == 1u)
					{
						StorePeakSet(3, (uint)(ne - 10), m_SampleBuf[1], m_area, ref PeakArray);
						code = 1;
						m_area = 0.0;
					}
				}
				StorePeakSet(code, (uint)(ne - 10), m_SampleBuf[1], m_area, ref PeakArray);
				m_area = 0.0;
				m_count = 6;
				return;
			}
			double twoNoise = m_noise * 2.0;
			// A rise straight away (three derivatives above twice the limit, hold-off 3) or after
			// a short delay (derivatives 5 to 7 above the limit, hold-off 6) also marks a valley.
			if (derivative[2] > twoNoise && derivative[3] > twoNoise && derivative[4] > twoNoise)
			{
				m_PeakID = 1u;
				int code = 5;
				if (m_val_flg == 1u)
				{
					StorePeakSet(3, (uint)(ne - 10), m_SampleBuf[1], m_area, ref PeakArray);
					code = 1;
					m_area = 0.0;
				}
				StorePeakSet(code, (uint)(ne - 10), m_SampleBuf[1], m_area, ref PeakArray);
				m_area = 0.0;
				m_count = 3;
			}
			else if (derivative[5] > m_noise && derivative[6] > m_noise && derivative[7] > m_noise)
			{
				m_PeakID = 1u;
				int code = 5;
				if (m_val_flg == 1u)
				{
					StorePeakSet(3, (uint)(ne - 10), m_SampleBuf[1], m_area, ref PeakArray);
					code = 1;
					m_area = 0.0;
				}
				StorePeakSet(code, (uint)(ne - 10), m_SampleBuf[1], m_area, ref PeakArray);
				m_area = 0.0;
				m_count = 6;
			}
			else
			{
				// Trailing shoulder: three flat derivatives then a renewed clear fall; code 7
				// takes the area so far and the state stays on looking for an end. Skipped with
				// reference subtraction.
				if (absFirst <= absNoise && Math.Abs(derivative[3]) <= absNoise && Math.Abs(derivative[4]) <= absNoise && derivative[5] < -m_noise)
				{
					double negativeTwoNoise = m_noise * -2.0;
					if (derivative[6] < negativeTwoNoise && derivative[7] < negativeTwoNoise && !m_refsub)
					{
						StorePeakSet(7, (uint)(ne - 10), m_SampleBuf[1], m_area, ref PeakArray);
						m_count = 6;
						m_area = 0.0;
						return;
					}
				}
				m_new_flag = 3;
			}
		}

		/// <summary>
		/// Appends an entry at nr - 5 and counts it; callers pass ne - 10 or ne - 7, so it lands on
		/// the point of m_SampleBuf[1] or m_SampleBuf[4].
		/// </summary>
		private void StorePeakSet(int code, uint nr, double value, double area1, ref List<PeakArrayEntry> PeakArray)
		{
			m_PeakNr++;
			PeakArray.Add(new PeakArrayEntry(code, false, nr - 5u, (float)area1, (float)value, 0f));
		}

		/// <summary>
		/// Closes an open peak by walking back from the last entry until an end (3 or 4) is found:
		/// valleys become ends, after a maximum or trailing shoulder an end is appended, and a
		/// trailing start or leading shoulder is removed. The end code is 4 on a horizontal
		/// baseline, else 3.
		/// </summary>
		private void TerminatePeak(int ne, uint nr, ref List<PeakArrayEntry> PeakArray)
		{
			int endCode;
			if (m_horz_flg != 0)
			{
				endCode = 4;
			}
			else
			{
				endCode = 3;
			}
			m_count = 0;
			if (m_PeakNr <= 0)
			{
				return;
			}
			while (PeakArray[m_PeakNr - 1].code != 3 && PeakArray[m_PeakNr - 1].code != 4)
			{
				if (PeakArray[m_PeakNr - 1].code == 5)
				{
					PeakArray[m_PeakNr - 1].code = endCode;
				}
				if (PeakArray[m_PeakNr - 1].code == 2 || PeakArray[m_PeakNr - 1].code == 7)
				{
					// lastSample = nr - ne + 11 sets how many buffered samples are added: nr = ne
					// - 10 gives 1 (none added, end value m_SampleBuf[1]); nr = ne - 5 gives 6
					// (m_SampleBuf[2..6] added).
					int lastSample = (int)nr - ne + 11;
					for (int index = 2; index <= lastSample; index++)
					{
						m_area = m_SampleBuf[index] + m_area;
					}
					double endValue = m_SampleBuf[lastSample];
					double area = m_area;
					m_PeakNr++;
					PeakArray.Add(new PeakArrayEntry(endCode, false, nr - 5u, (float)area, (float)endValue, 0f));
				}
				if (PeakArray[m_PeakNr - 1].code == 1 || PeakArray[m_PeakNr - 1].code == 8)
				{
					m_PeakNr--;
					PeakArray.RemoveAt(PeakArray.Count - 1);
				}
				if (m_PeakNr <= 0)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Decides which valleys lie below the straight baseline and must become baseline valleys
		/// (6), repeating until a pass changes nothing. Each segment runs to the next 3, 4 or 6,
		/// and a code 4 end gives a flat line.
		/// </summary>
		private unsafe void CorrectGroup(int start_p, int end_p, ref List<PeakArrayEntry> PeakArray, ref List<ResultEntry> PeakResults)
		{
			if (start_p >= end_p)
			{
				return;
			}
			int segmentStart = start_p;
			while (true)
			{
				bool changed = false;
				int segmentEnd = segmentStart + 1;
				while (segmentEnd <= end_p && PeakArray[segmentEnd].code != 4 && PeakArray[segmentEnd].code != 3 && PeakArray[segmentEnd].code != 6)
				{
					segmentEnd++;
				}
				m_slope = ((double)PeakArray[segmentEnd].value - PeakArray[segmentStart].value) / (float)(PeakArray[segmentEnd].time - PeakArray[segmentStart].time);
				if (PeakArray[segmentEnd].code == 4)
				{
					m_slope = 0.0;
				}
				m_intcpt = (double)PeakArray[segmentStart].value - PeakArray[segmentStart].time * m_slope;
				// Rewinds the negative-peak cursor so every segment sees those events from the
				// first one.
				m_startpoint[6] = 1u;
				bool valleyBelow = false;
				int index;
				for (index = segmentStart; index < segmentEnd; index++)
				{
					int entry = Search_Entry(6u, (int)PeakArray[index].time);
					if (entry > 0)
					{
						m_neg_flg = true;
						m_neg_end = (uint)(m_PeakParameter[6][entry].value * 60000.0 / (float)SliceWidth);
					}
					if (m_neg_flg && PeakArray[index].time > m_neg_end)
					{
						m_neg_flg = false;
					}
					// Example: start 10 at point 0 and end 10 at point 100; a valley of 8 at point
					// 50 lies under the line and becomes code 6.
					if (PeakArray[index].code == 5)
					{
						double baseline = PeakArray[index].time * m_slope + m_intcpt;
						if (m_neg_flg ? PeakArray[index].value > baseline : PeakArray[index].value < baseline)
						{
							valleyBelow = true;
							break;
						}
					}
				}
				if (valleyBelow)
				{
					PeakArray[index].code = 6;
					changed = true;
					// With a new baseline valley, lines are redrawn from the group start to it and
					// from it to the group end; earlier code 6 valleys now above these lines
					// revert to 5, and scanning restarts from the group start.
					double slope = ((double)PeakArray[index].value - PeakArray[start_p].value) / (float)(PeakArray[index].time - PeakArray[start_p].time);
					double intercept = (double)PeakArray[start_p].value - PeakArray[start_p].time * slope;
					for (int entryIndex = start_p; entryIndex < index; entryIndex++)
					{
						double baseline = PeakArray[entryIndex].time * slope + intercept;
						if (PeakArray[entryIndex].code == 6 && (m_neg_flg ? PeakArray[entryIndex].value < baseline : PeakArray[entryIndex].value > baseline))
						{
							PeakArray[entryIndex].code = 5;
							segmentStart = start_p;
						}
					}
					slope = ((double)PeakArray[end_p].value - PeakArray[index].value) / (float)(PeakArray[end_p].time - PeakArray[index].time);
					intercept = (double)PeakArray[index].value - PeakArray[index].time * slope;
					for (int entryIndex = index + 1; entryIndex < end_p; entryIndex++)
					{
						double baseline = PeakArray[entryIndex].time * slope + intercept;
						if (PeakArray[entryIndex].code == 6 && (m_neg_flg ? PeakArray[entryIndex].value < baseline : PeakArray[entryIndex].value > baseline))
						{
							PeakArray[entryIndex].code = 5;
							segmentStart = start_p;
						}
					}
				}
				// Moves on to the next segment, or repeats the whole group while anything changed.
				if (segmentEnd < end_p)
				{
					segmentStart = index;
				}
				else if (!changed)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Subtracts the group's baseline from each stored area and writes one result per peak. The
		/// baseline runs straight from the group's first to its last entry, flat for a code 4 end.
		/// Shoulders are split with ParabolicArea and tangent skims measured against their own
		/// line; inserted entries move end along.
		/// </summary>
		private unsafe void CalculateGroup(uint start, ValueType lpnEnde, ref List<PeakArrayEntry> PeakArray, ref List<ResultEntry> PeakResults)
		{
			uint skimStart = 0u;
			uint baseStart = 0u;
			double height = 0.0;
			double retTime = 0.0;
			bool skipNextMax = false;
			double startValue = 0.0;
			double skimArea = 0.0;
			bool manual = false;
			int savedCode = 0;
			uint end = (uint)lpnEnde;
			if (PeakArray[(int)end].code == 4)
			{
				m_slope = 0.0;
			}
			else
			{
				m_slope = ((double)PeakArray[(int)end].value - PeakArray[(int)start].value) / (float)(PeakArray[(int)end].time - PeakArray[(int)start].time);
			}
			m_intcpt = (double)PeakArray[(int)start].value - PeakArray[(int)start].time * m_slope;
			for (uint a = start; a <= end; a++)
			{
				switch (PeakArray[(int)a].code)
				{
				case 1:
					baseStart = PeakArray[(int)a].time;
					startValue = PeakArray[(int)a].value;
					manual = PeakArray[(int)a].type;
					break;
				case 2:
					if (skipNextMax)
					{
						skipNextMax = false;
						break;
					}
					// Height above the baseline; retention time = point / 60000 * SliceWidth, e.g.
					// point 1200 with SliceWidth 250 gives 5.0. skipNextMax keeps a maximum
					// already set by a shoulder or skim.
					height = PeakArray[(int)a].value - (PeakArray[(int)a].time * m_slope + m_intcpt);
					retTime = PeakArray[(int)a].time / 60000.0 * SliceWidth;
					break;
				case 3:
				case 4:
				{
					if (PeakArray[(int)a].code == 4)
					{
						// For a horizontal end the measured value moves to value2 and value takes
						// the start level.
						PeakArray[(int)a].value2 = PeakArray[(int)a].value;
						PeakArray[(int)a].value = (float)startValue;
					}
					uint endTime = PeakArray[(int)a].time;
					m_yval1 = m_slope * baseStart + m_intcpt;
					m_yval2 = m_slope * endTime + m_intcpt;
					// Removes the trapezoid under the baseline: heights 2 and 4 over 20 points
					// remove (2 + 4) * 20 * 0.5 = 60.
					PeakArray[(int)a].area = (float)(PeakArray[(int)a].area - (m_yval2 + m_yval1) * (endTime - baseStart) * 0.5);
					uint prevEnd = GetNextEnd(a, false, ref PeakArray);
					// After a leading shoulder, the peak's result starts where the shoulder chain
					// began and takes back the area left over by the shoulder split.
					if (PeakArray[(int)prevEnd].code == 8)
					{
						baseStart = skimStart;
						PeakArray[(int)a].area = (float)(PeakArray[(int)a].area + skimArea);
						skimArea = 0.0;
					}
					StoreResultSet(retTime, height, PeakArray[(int)a].area, baseStart, PeakArray[(int)a].time, ref PeakArray, ref PeakResults, manual);
					break;
				}
				case 5:
				{
					uint valleyTime = PeakArray[(int)a].time;
					m_yval1 = m_slope * baseStart + m_intcpt;
					m_yval2 = m_slope * valleyTime + m_intcpt;
					PeakArray[(int)a].area = (float)(PeakArray[(int)a].area - (m_yval2 + m_yval1) * (valleyTime - baseStart) * 0.5);
					// value2 holds the baseline height at the valley, the foot of the drop line.
					PeakArray[(int)a].value2 = (float)(PeakArray[(int)a].time * m_slope + m_intcpt);
					uint prevEnd = GetNextEnd(a, false, ref PeakArray);
					if (PeakArray[(int)prevEnd].code == 8)
					{
						baseStart = skimStart;
						PeakArray[(int)a].area = (float)(PeakArray[(int)a].area + skimArea);
						skimArea = 0.0;
					}
					StoreResultSet(retTime, height, PeakArray[(int)a].area, baseStart, PeakArray[(int)a].time, ref PeakArray, ref PeakResults, manual);
					baseStart = PeakArray[(int)a].time;
					break;
				}
				case 6:
				{
					// A code 6 at the group start only opens the group.
					if (a == start)
					{
						baseStart = PeakArray[(int)a].time;
						startValue = PeakArray[(int)a].value;
						break;
					}
					uint valleyTime = PeakArray[(int)a].time;
					m_yval1 = m_slope * baseStart + m_intcpt;
					m_yval2 = m_slope * valleyTime + m_intcpt;
					PeakArray[(int)a].area = (float)(PeakArray[(int)a].area - (m_yval2 + m_yval1) * (valleyTime - baseStart) * 0.5);
					uint prevEnd = GetNextEnd(a, false, ref PeakArray);
					if (PeakArray[(int)prevEnd].code == 8)
					{
						baseStart = skimStart;
						PeakArray[(int)a].area = (float)(PeakArray[(int)a].area + skimArea);
						skimArea = 0.0;
					}
					StoreResultSet(retTime, height, PeakArray[(int)a].area, baseStart, PeakArray[(int)a].time, ref PeakArray, ref PeakResults, manual);
					break;
				}
				// Trailing shoulder: the trapezoid is removed from the main part and from the
				// shoulder part up to the next end, which is relabelled 16 so its baseline is not
				// removed again later. ParabolicArea's area goes to that end; the rest of the
				// combined area is added to the main peak, whose result spans up to the next end.
				case 7:
				{
					uint shoulderTime = PeakArray[(int)a].time;
					uint resultStart = baseStart;
					m_yval1 = m_slope * baseStart + m_intcpt;
					m_yval2 = m_slope * shoulderTime + m_intcpt;
					PeakArray[(int)a].area = (float)(PeakArray[(int)a].area - (m_yval2 + m_yval1) * (shoulderTime - baseStart) * 0.5);
					baseStart = PeakArray[(int)a].time;
					uint nextEnd = GetNextEnd(a, true, ref PeakArray);
					uint resultEnd = PeakArray[(int)nextEnd].time;
					m_yval1 = m_slope * baseStart + m_intcpt;
					m_yval2 = PeakArray[(int)nextEnd].time * m_slope + m_intcpt;
					PeakArray[(int)nextEnd].area = (float)(PeakArray[(int)nextEnd].area - (m_yval2 + m_yval1) * (resultEnd - baseStart) * 0.5);
					savedCode = PeakArray[(int)nextEnd].code;
					PeakArray[(int)nextEnd].code = 16;
					uint shoulderEnd = a;
					while (shoulderEnd <= nextEnd && PeakArray[(int)shoulderEnd].code != 9)
					{
						shoulderEnd++;
					}
					m_yval2 = PeakArray[(int)a].value;
					m_yval1 = PeakArray[(int)nextEnd].time * m_slope + m_intcpt;
					ParabolicResult parabola = ParabolicArea(PeakArray[(int)a].time, PeakArray[(int)shoulderEnd].time, PeakArray[(int)shoulderEnd].time, PeakArray[(int)nextEnd].time);
					m_cumarea = PeakArray[(int)nextEnd].area;
					PeakArray[(int)nextEnd].area = (float)parabola.area;
					PeakArray[(int)a].area = (float)(m_cumarea - parabola.area + PeakArray[(int)a].area);
					uint prevEnd = GetNextEnd(a, false, ref PeakArray);
					if (PeakArray[(int)prevEnd].code == 8)
					{
						resultStart = skimStart;
						PeakArray[(int)a].area = (float)(PeakArray[(int)a].area + skimArea);
						skimArea = 0.0;
					}
					StoreResultSet(retTime, height, PeakArray[(int)a].area, resultStart, resultEnd, ref PeakArray, ref PeakResults, manual);
					// The shoulder's maximum moves to ParabolicArea's point, or is inserted when
					// missing; an insertion shifts a and end by one.
					uint maxIndex = a + 1u;
					while (maxIndex < nextEnd && PeakArray[(int)maxIndex].code != 2)
					{
						maxIndex++;
					}
					height = parabola.max;
					if (maxIndex == nextEnd)
					{
						AddPeakSet(2, (int)a + 1, parabola.time, height, 0.0, ref PeakArray);
						retTime = parabola.retim;
						a++;
						end++;
						break;
					}
					PeakArray[(int)maxIndex].time = parabola.time;
					retTime = parabola.retim;
					skipNextMax = true;
					break;
				}
				// Leading shoulder: ParabolicArea's area becomes the shoulder's, and the remainder
				// goes to skimArea for the next boundary's result. A chain of leading shoulders
				// keeps its first start in skimStart.
				case 8:
				{
					uint shoulderTime = PeakArray[(int)a].time;
					m_yval1 = m_slope * baseStart + m_intcpt;
					m_yval2 = m_slope * shoulderTime + m_intcpt;
					PeakArray[(int)a].area = (float)(PeakArray[(int)a].area - (m_yval2 + m_yval1) * (shoulderTime - baseStart) * 0.5);
					uint prevEnd = GetNextEnd(a, false, ref PeakArray);
					uint maxIndex = a - 1u;
					uint shoulderStart = maxIndex;
					while (shoulderStart > prevEnd && PeakArray[(int)shoulderStart].code != 9)
					{
						shoulderStart--;
					}
					if (PeakArray[(int)prevEnd].code != 8)
					{
						skimStart = baseStart;
					}
					baseStart = PeakArray[(int)a].time;
					m_yval2 = PeakArray[(int)a].value;
					m_yval1 = PeakArray[(int)prevEnd].time * m_slope + m_intcpt;
					ParabolicResult parabola = ParabolicArea(PeakArray[(int)shoulderStart].time, PeakArray[(int)a].time, PeakArray[(int)shoulderStart].time, PeakArray[(int)prevEnd].time);
					m_cumarea = PeakArray[(int)a].area;
					PeakArray[(int)a].area = (float)parabola.area;
					GetNextEnd(a, true, ref PeakArray);
					if (PeakArray[(int)prevEnd].code == 8)
					{
						PeakArray[(int)a].area = (float)(PeakArray[(int)a].area + skimArea);
					}
					skimArea = m_cumarea - parabola.area;
					while (maxIndex > prevEnd && PeakArray[(int)maxIndex].code != 2)
					{
						maxIndex--;
					}
					height = parabola.max;
					if (maxIndex == prevEnd)
					{
						AddPeakSet(2, (int)a, parabola.time, height, 0.0, ref PeakArray);
						a++;
						end++;
					}
					StoreResultSet(parabola.retim, height, PeakArray[(int)a].area, skimStart, PeakArray[(int)a].time, ref PeakArray, ref PeakResults, manual);
					break;
				}
				// Tangent skim: finds the closing 12 and any maximum inside, then sums each raw
				// point's height above the straight line between the markers. Example: markers 5
				// at point 200 and 7 at 220 give slope 0.1; point 210 with value 12 has height 12
				// - 1 - 5 = 6.
				case 14:
				{
					int maxEntry = 0;
					uint nextEnd = GetNextEnd(a, true, ref PeakArray);
					int skimEnd = (int)a;
					while ((uint)skimEnd < nextEnd && PeakArray[skimEnd].code != 12)
					{
						if (PeakArray[skimEnd].code == 2)
						{
							maxEntry = skimEnd;
						}
						skimEnd++;
					}
					double skimSlope = ((double)PeakArray[skimEnd].value - PeakArray[(int)a].value) / (float)(PeakArray[skimEnd].time - PeakArray[(int)a].time);
					double skimOffset = PeakArray[(int)a].value;
					double skimPeakArea = 0.0;
					double skimMax = float.MinValue;
					int skimMaxPoint = -1;
					for (int point = (int)PeakArray[(int)a].time; (uint)point < PeakArray[skimEnd].time; point++)
					{
						double pointHeight = m_pCurChromPoints[point] - (uint)(point - (int)PeakArray[(int)a].time) * skimSlope - skimOffset;
						skimPeakArea = pointHeight + skimPeakArea;
						if (pointHeight > skimMax)
						{
							skimMax = pointHeight;
							skimMaxPoint = point;
						}
					}
					// The skim's maximum entry is overwritten, or inserted when missing.
					if (maxEntry != 0)
					{
						PeakArray[maxEntry].area = 0f;
						PeakArray[maxEntry].value = (float)skimMax;
						PeakArray[maxEntry].time = (uint)skimMaxPoint;
					}
					else
					{
						AddPeakSet(2, (int)a + 1, (uint)skimMaxPoint, skimMax, 0.0, ref PeakArray);
						end++;
						skimEnd++;
					}
					skipNextMax = true;
					uint prevEnd = GetNextEnd(a, false, ref PeakArray);
					uint followingEnd = GetNextEnd(a, true, ref PeakArray);
					bool inSkim = false;
					int mainMax;
					// Finds the main peak's maximum, the first one outside any skim after the
					// previous boundary.
					for (mainMax = (int)prevEnd; (uint)mainMax < followingEnd; mainMax++)
					{
						if (PeakArray[mainMax].code == 14)
						{
							inSkim = true;
						}
						if (PeakArray[mainMax].code == 12)
						{
							inSkim = false;
						}
						if (PeakArray[mainMax].code == 2 && !inSkim)
						{
							break;
						}
					}
					// The skim's area is taken out of the main peak's end area.
					PeakArray[(int)followingEnd].area = (float)(PeakArray[(int)followingEnd].area - skimPeakArea);
					double skimRetTime = SliceWidth * (skimMaxPoint / 60000.0);
					// A skim ahead of the main maximum is stored now; one behind it is queued and
					// written right after the main peak's result.
					if (a < (uint)mainMax)
					{
						StoreResultSet(skimRetTime, skimMax, skimPeakArea, PeakArray[(int)a].time, PeakArray[skimEnd].time, ref PeakArray, ref PeakResults, manual);
						break;
					}
					StoreResultSetbehindMax(skimRetTime, skimMax, skimPeakArea, PeakArray[(int)a].time, PeakArray[skimEnd].time);
					break;
				}
				// Entry relabelled by a trailing shoulder: the saved code is restored and handled
				// without removing the baseline trapezoid already taken off at the shoulder.
				// savedCode has one slot, so one such relabel is pending at a time.
				case 16:
				{
					PeakArray[(int)a].code = savedCode;
					switch (savedCode)
					{
					case 1:
						baseStart = PeakArray[(int)a].time;
						startValue = PeakArray[(int)a].value;
						manual = PeakArray[(int)a].type;
						break;
					case 3:
					case 4:
					{
						if (savedCode == 4)
						{
							PeakArray[(int)a].value2 = PeakArray[(int)a].value;
							PeakArray[(int)a].value = (float)startValue;
						}
						uint prevEnd = GetNextEnd(a, false, ref PeakArray);
						if (PeakArray[(int)prevEnd].code == 8)
						{
							baseStart = skimStart;
						}
						StoreResultSet(retTime, height, PeakArray[(int)a].area, baseStart, PeakArray[(int)a].time, ref PeakArray, ref PeakResults, manual);
						break;
					}
					case 5:
					{
						PeakArray[(int)a].value2 = (float)(PeakArray[(int)a].time * m_slope + m_intcpt);
						uint prevEnd = GetNextEnd(a, false, ref PeakArray);
						if (PeakArray[(int)prevEnd].code == 8)
						{
							baseStart = skimStart;
						}
						StoreResultSet(retTime, height, PeakArray[(int)a].area, baseStart, PeakArray[(int)a].time, ref PeakArray, ref PeakResults, manual);
						baseStart = PeakArray[(int)a].time;
						break;
					}
					case 6:
					{
						uint prevEnd = GetNextEnd(a, false, ref PeakArray);
						if (PeakArray[(int)prevEnd].code == 8)
						{
							baseStart = skimStart;
						}
						StoreResultSet(retTime, height, PeakArray[(int)a].area, baseStart, PeakArray[(int)a].time, ref PeakArray, ref PeakResults, manual);
						baseStart = PeakArray[(int)a].time;
						break;
					}
					case 7:
					{
						uint resultStart = baseStart;
						baseStart = PeakArray[(int)a].time;
						uint nextEnd = GetNextEnd(a, true, ref PeakArray);
						uint resultEnd = PeakArray[(int)nextEnd].time;
						m_yval1 = m_slope * baseStart + m_intcpt;
						m_yval2 = PeakArray[(int)nextEnd].time * m_slope + m_intcpt;
						PeakArray[(int)nextEnd].area = (float)(PeakArray[(int)nextEnd].area - (m_yval2 + m_yval1) * (resultEnd - baseStart) * 0.5);
						savedCode = PeakArray[(int)nextEnd].code;
						PeakArray[(int)nextEnd].code = 16;
						uint shoulderEnd = a;
						while (shoulderEnd <= nextEnd && PeakArray[(int)shoulderEnd].code != 9)
						{
							shoulderEnd++;
						}
						m_yval2 = PeakArray[(int)a].value;
						m_yval1 = PeakArray[(int)nextEnd].time * m_slope + m_intcpt;
						ParabolicResult parabola = ParabolicArea(PeakArray[(int)a].time, PeakArray[(int)shoulderEnd].time, PeakArray[(int)shoulderEnd].time, PeakArray[(int)nextEnd].time);
						m_cumarea = PeakArray[(int)nextEnd].area;
						PeakArray[(int)nextEnd].area = (float)parabola.area;
						PeakArray[(int)a].area = (float)(m_cumarea - parabola.area + PeakArray[(int)a].area);
						uint prevEnd = GetNextEnd(a, false, ref PeakArray);
						if (PeakArray[(int)prevEnd].code == 8)
						{
							resultStart = skimStart;
							PeakArray[(int)a].area = (float)(PeakArray[(int)a].area + skimArea);
							skimArea = 0.0;
						}
						StoreResultSet(retTime, height, PeakArray[(int)a].area, resultStart, resultEnd, ref PeakArray, ref PeakResults, manual);
						uint next = a + 1u;
						uint maxIndex = next;
						while (maxIndex < nextEnd && PeakArray[(int)maxIndex].code != 2)
						{
							maxIndex++;
						}
						height = parabola.max;
						if (maxIndex == nextEnd)
						{
							AddPeakSet(2, (int)next, parabola.time, height, 0.0, ref PeakArray);
							retTime = parabola.retim;
							a = next;
							end++;
							break;
						}
						PeakArray[(int)maxIndex].time = parabola.time;
						retTime = parabola.retim;
						skipNextMax = true;
						break;
					}
					case 8:
					{
						uint prevEnd = GetNextEnd(a, false, ref PeakArray);
						uint maxIndex = a - 1u;
						uint shoulderStart = maxIndex;
						while (shoulderStart > prevEnd && PeakArray[(int)shoulderStart].code != 9)
						{
							shoulderStart--;
						}
						skimStart = baseStart;
						baseStart = PeakArray[(int)a].time;
						m_yval2 = PeakArray[(int)a].value;
						m_yval1 = PeakArray[(int)prevEnd].time * m_slope + m_intcpt;
						ParabolicResult parabola = ParabolicArea(PeakArray[(int)shoulderStart].time, PeakArray[(int)a].time, PeakArray[(int)shoulderStart].time, PeakArray[(int)prevEnd].time);
						double remainder = m_cumarea - PeakArray[(int)a].area;
						PeakArray[(int)a].area = (float)(parabola.area - remainder);
						GetNextEnd(a, true, ref PeakArray);
						skimArea = m_cumarea - parabola.area;
						while (maxIndex > prevEnd && PeakArray[(int)maxIndex].code != 2)
						{
							maxIndex--;
						}
						uint shoulder = GetNextCode(a, false, ref PeakArray, 9);
						uint previousShoulder = GetNextCode(shoulder, false, ref PeakArray, 9);
						// Height and retention time come from the raw sample midway between the
						// two preceding shoulder markers, e.g. markers at 400 and 420 give point
						// 410.
						uint halfWidth = (PeakArray[(int)shoulder].time - PeakArray[(int)previousShoulder].time) >> 1;
						int maxPoint = (int)(PeakArray[(int)previousShoulder].time + halfWidth);
						double maxPointTime = maxPoint;
						height = m_pCurChromPoints[maxPoint] - m_slope * maxPointTime - m_intcpt;
						retTime = SliceWidth * (maxPointTime / 60000.0);
						if (maxIndex == prevEnd)
						{
							uint next = a + 1u;
							AddPeakSet(2, (int)next, (uint)maxPoint, height, 0.0, ref PeakArray);
							a = next;
							end++;
						}
						StoreResultSet(retTime, height, PeakArray[(int)a].area, skimStart, PeakArray[(int)a].time, ref PeakArray, ref PeakResults, manual);
						break;
					}
					case 14:
					{
						int maxEntry = 0;
						uint nextEnd = GetNextEnd(a, true, ref PeakArray);
						int skimEnd = (int)a;
						while ((uint)skimEnd < nextEnd && PeakArray[skimEnd].code != 12)
						{
							if (PeakArray[skimEnd].code == 2)
							{
								maxEntry = skimEnd;
							}
							skimEnd++;
						}
						double skimSlope = ((double)PeakArray[skimEnd].value - PeakArray[(int)a].value) / (float)(PeakArray[skimEnd].time - PeakArray[(int)a].time);
						double skimOffset = PeakArray[(int)a].value;
						double skimPeakArea = 0.0;
						double skimMax = float.MinValue;
						int skimMaxPoint = -1;
						for (int point = (int)PeakArray[(int)a].time; (uint)point < PeakArray[skimEnd].time; point++)
						{
							double pointHeight = m_pCurChromPoints[point] - (uint)(point - (int)PeakArray[(int)a].time) * skimSlope - skimOffset;
							skimPeakArea = pointHeight + skimPeakArea;
							if (pointHeight > skimMax)
							{
								skimMax = pointHeight;
								skimMaxPoint = point;
							}
						}
						if (maxEntry != 0)
						{
							PeakArray[maxEntry].area = 0f;
							PeakArray[maxEntry].value = (float)skimMax;
							PeakArray[maxEntry].time = (uint)skimMaxPoint;
						}
						else
						{
							AddPeakSet(2, (int)a + 1, (uint)skimMaxPoint, skimMax, 0.0, ref PeakArray);
							end++;
						}
						skipNextMax = true;
						uint prevEnd = GetNextEnd(a, false, ref PeakArray);
						uint followingEnd = GetNextEnd(a, true, ref PeakArray);
						bool inSkim = false;
						int mainMax;
						for (mainMax = (int)prevEnd; (uint)mainMax < followingEnd; mainMax++)
						{
							if (PeakArray[mainMax].code == 14)
							{
								inSkim = true;
							}
							if (PeakArray[mainMax].code == 12)
							{
								inSkim = false;
							}
							if (PeakArray[mainMax].code == 2 && !inSkim)
							{
								break;
							}
						}
						PeakArray[(int)followingEnd].area = (float)(PeakArray[(int)followingEnd].area - skimPeakArea);
						double skimRetTime = SliceWidth * (skimMaxPoint / 60000.0);
						if (a < (uint)mainMax)
						{
							StoreResultSet(skimRetTime, skimMax, skimPeakArea, PeakArray[(int)a].time, PeakArray[skimEnd].time, ref PeakArray, ref PeakResults, manual);
						}
						else
						{
							StoreResultSetbehindMax(skimRetTime, skimMax, skimPeakArea, PeakArray[skimEnd].time, PeakArray[(int)a].time);
						}
						break;
					}
					}
					break;
				}
				}
			}
		}

		/// <summary>
		/// Applies the skim ratio to a group: a drop-line valley whose neighbouring maxima differ
		/// enough becomes a shoulder, and each shoulder gets a marker (9) at the adjacent end.
		/// Returns the group end index as moved by the insertions.
		/// </summary>
		private unsafe uint SetSkims(uint start, uint pend, ref List<PeakArrayEntry> PeakArray)
		{
			if (PeakArray[(int)pend].code == 4)
			{
				m_slope = 0.0;
			}
			else
			{
				m_slope = ((double)PeakArray[(int)pend].value - PeakArray[(int)start].value) / (float)(PeakArray[(int)pend].time - PeakArray[(int)start].time);
			}
			m_intcpt = (double)PeakArray[(int)start].value - PeakArray[(int)start].time * m_slope;
			for (int index = (int)start; (uint)index <= pend; index++)
			{
				int entry = Search_Entry(2u, (int)PeakArray[index].time);
				if (entry > 0)
				{
					m_skim = (uint)m_PeakParameter[2][entry].value;
				}
				entry = Search_Entry(6u, (int)PeakArray[index].time);
				if (entry > 0)
				{
					m_neg_flg = true;
					m_neg_end = (uint)(m_PeakParameter[6][entry].value * 60000.0 / (float)SliceWidth);
				}
				if (m_neg_flg && (uint)index > m_neg_end)
				{
					m_neg_flg = false;
				}
				switch (PeakArray[index].code)
				{
				case 5:
				{
					if (m_neg_flg)
					{
						break;
					}
					// Heights above the baseline; e.g. skim 5, maximum 100 before, valley 10 and
					// maximum 20 after give ratios 10 and 2, so the valley becomes a trailing
					// shoulder (7).
					int prevMax = (int)GetNextMax((uint)index, false, ref PeakArray);
					int nextMax = (int)GetNextMax((uint)index, true, ref PeakArray);
					double prevHeight = (double)PeakArray[prevMax].value - (PeakArray[prevMax].time * m_slope + m_intcpt);
					double valleyHeight = (double)PeakArray[index].value - (PeakArray[index].time * m_slope + m_intcpt);
					double nextHeight = (double)PeakArray[nextMax].value - (PeakArray[nextMax].time * m_slope + m_intcpt);
					double prevRatio = Math.Abs(prevHeight / valleyHeight);
					double skim = m_skim;
					if (prevRatio > skim && skim > Math.Abs(nextHeight / valleyHeight))
					{
						int nextEnd = (int)GetNextEnd((uint)index, true, ref PeakArray);
						// Not when the neighbouring boundary is already a shoulder or a marker.
						if (PeakArray[nextEnd].code != 8 && PeakArray[nextEnd].code != 9)
						{
							PeakArray[index].code = 7;
							AddPeakSet(9, nextEnd, PeakArray[nextEnd].time, PeakArray[nextEnd].time * m_slope + m_intcpt, 0.0, ref PeakArray);
							index++;
							// pend moves with the insertion so it still addresses the group end.
							pend++;
						}
					}
					else if (Math.Abs(nextHeight / valleyHeight) > skim && skim > prevRatio)
					{
						int prevEnd = (int)GetNextEnd((uint)index, false, ref PeakArray);
						if (PeakArray[prevEnd].code != 7 && PeakArray[prevEnd].code != 9)
						{
							PeakArray[index].code = 8;
							// The marker goes just after the previous end, ahead of this entry, so
							// index++ keeps pointing at it.
							AddPeakSet(9, prevEnd + 1, PeakArray[prevEnd].time, PeakArray[prevEnd].time * m_slope + m_intcpt, 0.0, ref PeakArray);
							index++;
							pend++;
						}
					}
					break;
				}
				// Shoulders from detection get their marker the same way: before the next end for
				// 7, after the previous end for 8.
				case 7:
				{
					int nextEnd = (int)GetNextEnd((uint)index, true, ref PeakArray);
					uint endTime = PeakArray[nextEnd].time;
					double baseline = PeakArray[nextEnd].time * m_slope + m_intcpt;
					PeakArray.Insert(nextEnd, new PeakArrayEntry(9, m_mancor, endTime, 0f, (float)baseline, 0f));
					m_PeakNr++;
					index++;
					pend++;
					break;
				}
				case 8:
				{
					int prevEnd = (int)GetNextEnd((uint)index, false, ref PeakArray);
					uint endTime = PeakArray[prevEnd].time;
					double baseline = PeakArray[prevEnd].time * m_slope + m_intcpt;
					PeakArray.Insert(prevEnd + 1, new PeakArrayEntry(9, m_mancor, endTime, 0f, (float)baseline, 0f));
					m_PeakNr++;
					index++;
					pend++;
					break;
				}
				}
			}
			return pend;
		}

		/// <summary>
		/// Steps one entry forward or back from j and returns the first boundary: 1, 3, 4, 5, 6, 7
		/// or 8. Maxima, markers, skim codes and the temporary 16 are passed over; with no bounds
		/// check, a boundary must exist in that direction.
		/// </summary>
		private uint GetNextEnd(uint j, bool direction, ref List<PeakArrayEntry> PeakArray)
		{
			int step = 1;
			if (!direction)
			{
				step = -step;
			}
			uint index = (uint)step + j;
			if (PeakArray[(int)index].code != 3)
			{
				while (PeakArray[(int)index].code != 5 && PeakArray[(int)index].code != 7 && PeakArray[(int)index].code != 8 && PeakArray[(int)index].code != 6 && PeakArray[(int)index].code != 1 && PeakArray[(int)index].code != 4)
				{
					index = (uint)step + index;
					if (PeakArray[(int)index].code == 3)
					{
						break;
					}
				}
			}
			return index;
		}

		/// <summary>
		/// Returns the nearest maximum (code 2) before or after j; with no bounds check, one must
		/// exist.
		/// </summary>
		private uint GetNextMax(uint j, bool direction, ref List<PeakArrayEntry> PeakArray)
		{
			int step = 1;
			if (!direction)
			{
				step = -step;
			}
			uint index = (uint)step + j;
			while (PeakArray[(int)index].code != 2)
			{
				index = (uint)step + index;
			}
			return index;
		}

		/// <summary>
		/// Returns the nearest entry with the given code in the given direction, or j when none is
		/// found. Going back past index 0 wraps the uint to at least Count, so one test covers both
		/// ends.
		/// </summary>
		private uint GetNextCode(uint j, bool direction, ref List<PeakArrayEntry> PeakArray, int code)
		{
			int step = 1;
			if (!direction)
			{
				step = -step;
			}
			uint index = (uint)step + j;
			if (PeakArray[(int)index].code != code)
			{
				while (true)
				{
					index = (uint)step + index;
					if (index >= (uint)PeakArray.Count)
					{
						return j;
					}
					if (PeakArray[(int)index].code == code)
					{
						break;
					}
				}
			}
			return index;
		}

		/// <summary>
		/// Exchanges all six fields of two entries. Field writes through the list indexer compile
		/// only for a class, so the objects held by the list are changed.
		/// </summary>
		private void SwapPeakArrayEntries(uint j, uint i, ref List<PeakArrayEntry> PeakArray)
		{
			int code = PeakArray[(int)i].code;
			uint time = PeakArray[(int)i].time;
			float value = PeakArray[(int)i].value;
			float value2 = PeakArray[(int)i].value2;
			bool type = PeakArray[(int)i].type;
			float area = PeakArray[(int)i].area;
			PeakArray[(int)i].code = PeakArray[(int)j].code;
			PeakArray[(int)i].time = PeakArray[(int)j].time;
			PeakArray[(int)i].value = PeakArray[(int)j].value;
			PeakArray[(int)i].value2 = PeakArray[(int)j].value2;
			PeakArray[(int)i].type = PeakArray[(int)j].type;
			PeakArray[(int)i].area = PeakArray[(int)j].area;
			PeakArray[(int)j].type = type;
			PeakArray[(int)j].time = time;
			PeakArray[(int)j].code = code;
			PeakArray[(int)j].area = area;
			PeakArray[(int)j].value = value;
			PeakArray[(int)j].value2 = value2;
		}

		/// <summary>
		/// Between two adjacent shoulder markers (9, 9) a valley (5) with zero area is inserted at
		/// the first marker's time and value, with value2 set to the baseline there; returns the
		/// group end moved by the insertions.
		/// </summary>
		private uint CheckDoubleSkim(uint pStart, uint pEnde, ref List<PeakArrayEntry> PeakArray)
		{
			if (PeakArray[(int)pEnde].code == 4)
			{
				m_slope = 0.0;
			}
			else
			{
				m_slope = ((double)PeakArray[(int)pEnde].value - PeakArray[(int)pStart].value) / (float)(PeakArray[(int)pEnde].time - PeakArray[(int)pStart].time);
			}
			m_intcpt = (double)PeakArray[(int)pStart].value - PeakArray[(int)pStart].time * m_slope;
			uint index = pStart;
			uint last = pEnde - 1u;
			if (pStart < last)
			{
				uint limit = last;
				int nextIndex = (int)pStart + 1;
				do
				{
					if (PeakArray[(int)index].code == 9 && PeakArray[nextIndex].code == 9)
					{
						m_area = 0.0;
						uint time = PeakArray[(int)index].time;
						double value = PeakArray[(int)index].value;
						double area = m_area;
						PeakArray.Insert(nextIndex, new PeakArrayEntry(5, m_mancor, time, (float)area, (float)value, 0f));
						m_PeakNr++;
						index++;
						nextIndex++;
						pEnde++;
						limit++;
						PeakArray[(int)index].value2 = (float)(PeakArray[(int)index].time * m_slope + m_intcpt);
					}
					index++;
					nextIndex++;
				}
				while (index < limit);
			}
			return pEnde;
		}

		/// <summary>
		/// Inserts an entry at position nr, tagged with m_mancor as its type, and counts it.
		/// </summary>
		private void AddPeakSet(int code, int nr, uint time, double value, double area1, ref List<PeakArrayEntry> PeakArray)
		{
			PeakArray.Insert(nr, new PeakArrayEntry(code, m_mancor, time, (float)area1, (float)value, 0f));
			m_PeakNr++;
		}

		/// <summary>
		/// Appends one result with times converted from points, then any queued skim results. A
		/// negative area becomes 0. Scaling is times SliceWidth in the slice-width-independent
		/// mode, else times SliceWidth * 0.51783 in the m_C6compliant mode; e.g. area 100 with
		/// SliceWidth 250 gives 25000 in the first mode.
		/// </summary>
		private unsafe void StoreResultSet(double ret_time, double height, double area1, uint StartTime, uint EndTime, ref List<PeakArrayEntry> PeakArray, ref List<ResultEntry> PeakResults, bool bManual)
		{
			if (area1 < 0.0)
			{
				area1 = 0.0;
			}
			if (m_SlicewidthIndependent)
			{
				area1 = SliceWidth * area1;
			}
			else if (m_C6compliant)
			{
				area1 = SliceWidth * area1 * 0.51783;
			}
			float sliceWidth = (float)SliceWidth;
			// Point 1200 with SliceWidth 250 converts to 1200 / 60000 * 250 = 5.0.
			float startTime = (float)((float)StartTime / 60000.0 * sliceWidth);
			float endTime = (float)((float)EndTime / 60000.0 * sliceWidth);
			m_ResNr++;
			float area = (float)Math.Abs((double)(float)area1);
			PeakResults.Add(new ResultEntry(m_ResNr, (float)ret_time, startTime, endTime, area, (float)height));
			// Results from manual entries are coded M, all others get an empty code.
			if (bManual)
			{
				PeakResults[(int)m_ResNr - 1].Code = "M";
			}
			else
			{
				PeakResults[(int)m_ResNr - 1].Code = "";
			}
			// Queued skims follow in queue order, take this call's manual flag, and are scaled and
			// converted here since they were queued in points with raw area.
			while (m_PeakResultsTanSkim.Count > 0)
			{
				if (m_SlicewidthIndependent)
				{
					area1 = (double)m_PeakResultsTanSkim[0].Area * SliceWidth;
				}
				else if (m_C6compliant)
				{
					area1 = (double)m_PeakResultsTanSkim[0].Area * SliceWidth * 0.51783;
				}
				else
				{
					area1 = m_PeakResultsTanSkim[0].Area;
				}
				float skimStart = (float)(m_PeakResultsTanSkim[0].PeakStart / 60000.0 * (float)SliceWidth);
				float skimEnd = (float)(m_PeakResultsTanSkim[0].PeakEnd / 60000.0 * (float)SliceWidth);
				m_ResNr++;
				float skimArea = (float)Math.Abs((double)(float)area1);
				PeakResults.Add(new ResultEntry(m_ResNr, m_PeakResultsTanSkim[0].time, skimStart, skimEnd, skimArea, m_PeakResultsTanSkim[0].Height));
				if (bManual)
				{
					PeakResults[(int)m_ResNr - 1].Code = "M";
				}
				else
				{
					PeakResults[(int)m_ResNr - 1].Code = "";
				}
				m_PeakResultsTanSkim.RemoveAt(0);
			}
		}

		/// <summary>
		/// Queues a skim result with point-based start and end and unscaled area; its number is
		/// only the queue position, and StoreResultSet assigns the real one.
		/// </summary>
		private void StoreResultSetbehindMax(double ret_time, double height, double area1, uint StartTime, uint EndTime)
		{
			m_PeakResultsTanSkim.Add(new ResultEntry((uint)m_PeakResultsTanSkim.Count, (float)ret_time, (float)StartTime, (float)EndTime, (float)area1, (float)height));
		}

		/// <summary>
		/// Scales every peak-table window by the drift of a reference peak and labels that peak.
		/// The first line coded RF in any case gives the window, and the largest-area result inside
		/// it is the reference. Example: window 4.0 to 5.0, centre 4.5, peak found at 4.95 gives
		/// factor 1.1, so 2.0 to 3.0 becomes 2.2 to 3.3. Returns false with no RF line or no result
		/// in it, leaving the table unchanged.
		/// </summary>
		private bool SetReferenceFactor(ref List<ResultEntry> PeakResults, Calculation CalMet, ref double pRefPeak, ref double pRefPeakf)
		{
			int referenceLine = -1;
			for (int index = 0; index < CalMet.PeakTable.Count; index++)
			{
				if (CalMet.PeakTable[index].Code.ToUpper() == "RF")
				{
					referenceLine = index;
					break;
				}
			}
			if (referenceLine < 0)
			{
				return false;
			}
			float largestArea = 0f;
			int largestIndex = 0;
			bool found = false;
			// Results are taken in time order: the scan stops at the first one past the window.
			for (int index = 0; index < PeakResults.Count; index++)
			{
				double resultTime = PeakResults[index].time;
				if (!(resultTime < CalMet.PeakTable[referenceLine].timeStart))
				{
					if (resultTime > CalMet.PeakTable[referenceLine].timeEnd)
					{
						break;
					}
					if ((double)PeakResults[index].Area > (double)largestArea)
					{
						largestArea = PeakResults[index].Area;
						largestIndex = index;
						found = true;
					}
				}
			}
			if (!found)
			{
				return false;
			}
			pRefPeakf = PeakResults[largestIndex].time;
			double expectedTime = ((double)CalMet.PeakTable[referenceLine].timeEnd + CalMet.PeakTable[referenceLine].timeStart) * 0.5;
			pRefPeak = expectedTime;
			float factor = (float)(pRefPeakf / expectedTime);
			for (int index = 0; index < CalMet.PeakTable.Count; index++)
			{
				CalMet.PeakTable[index].timeStart = (float)((double)factor * (double)CalMet.PeakTable[index].timeStart);
				CalMet.PeakTable[index].timeEnd = (float)((double)CalMet.PeakTable[index].timeEnd * (double)factor);
			}
			PeakResults[largestIndex].Code = CalMet.PeakTable[referenceLine].Code;
			return true;
		}

		/// <summary>
		/// Compares a value with a set value and percentage limits: 0 inside or when the set value
		/// is 0, 1 below, 2 above. Example: set 10 with 5 and 5 percent gives limits 9.5 and 10.5,
		/// so 9.4 returns 1 and 10.2 returns 0.
		/// </summary>
		private ushort CalculateDeviationResult(float fAbsolute, float fSetValue, float fMegDeviation, float fMPosDeviation)
		{
			if (fSetValue == 0f)
			{
				return 0;
			}
			if ((double)fAbsolute < (double)(float)((100.0 - fMegDeviation) * fSetValue / 100.0))
			{
				return 1;
			}
			if ((double)fAbsolute > (double)(float)((fMPosDeviation + 100.0) * fSetValue / 100.0))
			{
				return 2;
			}
			return 0;
		}

		/// <summary>
		/// With no maximum entry (inpoint -1) one is inserted before the current entry, and index
		/// and ende step on so they still address the same boundary and group end; otherwise the
		/// existing maximum takes the new time and value.
		/// </summary>
		private void StoreMaxMan(ref uint index, ref uint ende, int inpoint, int maxtime, double maxval, ref List<PeakArrayEntry> PeakArray)
		{
			if (inpoint == -1)
			{
				PeakArray.Insert((int)index, new PeakArrayEntry(2, m_mancor, (uint)maxtime, 0f, (float)maxval, 0f));
				m_PeakNr++;
				index++;
				ende++;
			}
			else
			{
				PeakArray[inpoint].time = (uint)maxtime;
				PeakArray[inpoint].value = (float)maxval;
			}
		}

		/// <summary>
		/// Only the chromatogram buffer is released, and only on explicit disposal.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseChromData();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The entry codes set here are the numbers written as literals throughout the class.
		/// </summary>
		static PeakDetection()
		{
			PEAK_LAST = 5;
			PEAK_FIRST = 4;
			PEAK_CENTER = 3;
			PEAK_MAX_ONLY = 2;
			PEAK_USUAL = 1;
			SKIM_ID = 2;
			IDPK_10 = 16;
			IDPK_0 = 0;
			IDPK_TTNGSKIM = 14;
			IDPK_LTNGSKIM = 13;
			IDPK_TSKIMEND = 12;
			IDPK_EXPBASEND = 11;
			IDPK_EXPBAS = 10;
			IDPK_SHLDEND = 9;
			IDPK_LSHOULD = 8;
			IDPK_TSHOULD = 7;
			IDPK_VALLEYB = 6;
			IDPK_VALLEY = 5;
			IDPK_HORZEND = 4;
			IDPK_END = 3;
			IDPK_MAX = 2;
			IDPK_START = 1;
		}
	}
}
