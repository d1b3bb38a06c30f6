/*
 * Shows one channel's peak results as a printable report grid, with a header naming the
 * calculation method and calibration type and a footer of column sums. LoadResult keeps its
 * arguments for Reload and takes the channel's list from the caller's array, filling an empty slot
 * through LoadChannelResult. It then sets the header text, header height and absolute-column title
 * from the method, and rebuilds columns and cells by each column's value index. DrawRowBackground
 * reads the same array to colour rows by deviation result. The draw and print overrides add the
 * result header and the sum row after the base output.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using RALRONEX;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
namespace QuasaLix
{
	/// <summary>
	/// Zusammenfassung für ResultGrid.
	/// </summary>
	public class ResultGrid : SaveableColumnGrid
	{		
		/// <summary>
		/// Set by LoadResult only: true when the loaded result table has rows and false when it is
		/// empty.
		/// </summary>
		private bool		_bPrintable;

		// Titles for ResultHeader
		private string _CalculationMethod;
		private string _CalibrationTyp;

		/// <summary>
		/// Header values chosen by LoadResult from the method; they stay null until then, and
		/// DrawResultHeader replaces a null with _ZeroValue.
		/// </summary>
		private string	_CalculationMethodValue;
		private string	_CalibrationTypValue;
		private string	_ZeroValue;

		private Font _ResultHeaderFont = null;
		private Brush _ResultHeaderFontBrush = null;
		private Font _ResultHeaderValueFont = null;
		private Brush _ResultHeaderValueFontBrush = null;

		/// <summary>
		/// Layout sizes in unscaled units, multiplied by fScaling when drawn; the value column
		/// starts at ResultHeaderXOffset plus ResultHeaderValueXOffset.
		/// </summary>
		private float	_fHeaderRowHeight;
		private float	_fHeaderGridMargin;
		private float	_fResultHeaderXOffset;
		private float	_fResultHeaderValueXOffset;

		private bool	_bPrintHeader;

		/// <summary>
		/// Row fills for the three deviation results. They start white, and the DeviationXFill
		/// setters replace them with brushes built from ARGB integers.
		/// </summary>
		private SolidBrush _DeviationMin = (SolidBrush)Brushes.White;
		private SolidBrush _DeviationOK = (SolidBrush)Brushes.White;
		private SolidBrush _DeviationMax = (SolidBrush)Brushes.White;

		/// <summary>
		/// Arguments of the last LoadResult call, kept so that Reload can replay it and
		/// DrawRowBackground can find the row data.
		/// </summary>
		private string	_Filename;
		private List<ResultEntry>[] _Results;
		private MethodContainer	_Method;
		private int		_nChannel;
		private bool	_bUseCalibTitels;
        private bool    _bDrawCalibrationTyp;

        /// <summary>
        /// Nonzero together with an external standard switches the header to the calibration text
        /// and to a single row.
        /// </summary>
        private ushort _CalibrationAffiliationTyp;
		private	ConfigFileReader _Config = null;

        public ResultGrid()
            : base()
        {
            _ColumnSet = GetBaseColumns();
            _bPrintable = false;
            _ItemFont = new Font("Arial", 8);
			_bDrawFeeterHLine = true;

			// ResultHeader
			_CalculationMethod = GetResourceString("ResultCalculationMethod");
			_CalibrationTyp = GetResourceString("ResultCalibrationTyp");

			_CalculationMethodValue = null;
			_CalibrationTypValue = null;
			_ZeroValue = "Unkown";

			// Channel config data from file
			_Config = null;

			// The result header fonts start as copies of the grid header font's name and size.
			_ResultHeaderFont = new Font(_HeaderFont.Name, _HeaderFont.Size);
			_ResultHeaderFontBrush = new SolidBrush(Color.Black);
			_ResultHeaderValueFont = new Font(_HeaderFont.Name, _HeaderFont.Size);
			_ResultHeaderValueFontBrush = new SolidBrush(Color.Black);

			_fHeaderRowHeight = 6;
			// Stays zero until LoadResult finds a column that uses a sum.
			_fFeeterHeight = 0;
			
			_fHeaderGridMargin = 5;

			_bPrintHeader = true;
			// Reserves two header rows plus the margin: with the defaults, 6*2+5 = 17. LoadResult
			// may shrink this to one row (6+5 = 11).
			_fHeaderHeight = _fHeaderRowHeight*2 + _fHeaderGridMargin;

			_fResultHeaderValueXOffset = 45;
			_fResultHeaderXOffset = 0;
            _bDrawCalibrationTyp = true;
		}

		[XmlIgnore]	
		public Font ResultHeaderFont
		{
			get{return _ResultHeaderFont;}
			set{_ResultHeaderFont = value;}
		}
		[XmlIgnore]	
		public Brush ResultHeaderFontBrush
		{
			get{return _ResultHeaderFontBrush;}
			set{_ResultHeaderFontBrush = value;}
		}

		[XmlIgnore]	
		public Font ResultHeaderValueFont
		{
			get{return _ResultHeaderValueFont;}
			set{_ResultHeaderValueFont = value;}
		}
		[XmlIgnore]	
		public Brush ResultHeaderValueFontBrush
		{
			get{return _ResultHeaderValueFontBrush;}
			set{_ResultHeaderValueFontBrush = value;}
		}

		/// <summary>
		/// The font and brush properties are XmlIgnore'd, so these wrappers carry them into XML.
		/// The getter wraps the current object and the setter builds a new one from the stored
		/// form.
		/// </summary>
		[XmlElement("ResultHeaderFont")]
		public FontSerializer XMLSerialResultHeaderFont
		{
			get
			{
				return new FontSerializer(_ResultHeaderFont);
			}
			set
			{
				_ResultHeaderFont = value.MakeFont();
			}
		}

		[XmlElement("ResultHeaderFontBrush")]
		public BrushSerializer XMLSerialResultHeaderFontBrush
		{
			get
			{
				return new BrushSerializer(_ResultHeaderFontBrush,0);
			}
			set
			{
				_ResultHeaderFontBrush = value.CreateBrush();
			}
		}
		[XmlElement("ResultHeaderValueFont")]
		public FontSerializer XMLSerialResultHeaderValueFont
		{
			get
			{
				return new FontSerializer(_ResultHeaderValueFont);
			}
			set
			{
				_ResultHeaderValueFont = value.MakeFont();
			}
		}

		[XmlElement("ResultHeaderValueFontBrush")]
		public BrushSerializer XMLSerialResultHeaderFontValueBrush
		{
			get
			{
				return new BrushSerializer(_ResultHeaderValueFontBrush,0);
			}
			set
			{
				_ResultHeaderValueFontBrush = value.CreateBrush();
			}
		}

		/// <summary>
		/// Stored as an ARGB integer. For example, -1 round-trips to opaque white, and the setter
		/// replaces the brush instead of changing it.
		/// </summary>
		public int DeviationMinFill
		{
			get
			{
				return _DeviationMin.Color.ToArgb();
			}
			set
			{
				_DeviationMin = new SolidBrush(Color.FromArgb(value));
			}
		}
		public int DeviationMaxFill
		{
			get
			{
				return _DeviationMax.Color.ToArgb();
			}
			set
			{
				_DeviationMax = new SolidBrush(Color.FromArgb(value));
			}
		}
		public int DeviationOKFill
		{
			get
			{
				return _DeviationOK.Color.ToArgb();
			}
			set
			{
				_DeviationOK = new SolidBrush(Color.FromArgb(value));
			}
		}
		public string CalculationMethod
		{
			get{return _CalculationMethod;}
			set{_CalculationMethod = value;}
		}
		public string CalibrationTyp
		{
			get{return _CalibrationTyp;}
			set{_CalibrationTyp = value;}
		}

		public float HeaderRowHeight
		{
			get{return _fHeaderRowHeight;}
			set{_fHeaderRowHeight = value;}
		}
		public float HeaderGridMargin
		{
			get{return _fHeaderGridMargin;}
			set{_fHeaderGridMargin = value;}
		}
		public float ResultHeaderXOffset
		{
			get{return _fResultHeaderXOffset;}
			set{_fResultHeaderXOffset = value;}
		}
		public float ResultHeaderValueXOffset
		{
			get{return _fResultHeaderValueXOffset;}
			set{_fResultHeaderValueXOffset = value;}
		}
		public bool CanPrintHeader
		{
			get{return _bPrintHeader;}
			set{_bPrintHeader = value;}
		}

		public override bool Printable
		{
			get{return _bPrintable;}
		}

		/// <summary>
		/// The integers 0 to 20 are the value indexes that LoadResult's switch dispatches on; the
		/// widths are in the same units as the header offsets.
		/// </summary>
		public override DataColumn[] GetBaseColumns()
		{
			DataColumn[] Columns =
				{
                    new DataColumn(GetResourceString("ResulColumnNo"),10,0,"N0"),
                    new DataColumn(GetResourceString("ResulColumnWndNo"),10,1,"N0"),
					new DataColumn(GetResourceString("ResulColumnStart"),15,2,"N2"),
					new DataColumn(GetResourceString("ResulColumnEnd"),15,3,"N2"),			
					new DataColumn(GetResourceString("ResulColumnTime"),20,4),
					new DataColumn(GetResourceString("ResulColumnArea"),15,5,"N2",false,true),
					new DataColumn(GetResourceString("ResulColumnHeight"),20,6),
					new DataColumn(GetResourceString("ResulColumnAbsolute"),20,7,"N2",false,true),
					new DataColumn(GetResourceString("ResulColumnBandwidth"),20,8),
					new DataColumn(GetResourceString("ResulColumnAsymetry"),20,9),
					new DataColumn(GetResourceString("ResulColumnHetp"),20,10),
					new DataColumn(GetResourceString("ResulColumnKPrime"),20,11),
					new DataColumn(GetResourceString("ResulColumnResolution"),20,12),
					new DataColumn(GetResourceString("ResulColumnSelectivity"),20,13),
					new DataColumn(GetResourceString("ResulColumnName"),40,14),
					new DataColumn(GetResourceString("ResulColumnCode"),20,15),
					new DataColumn(GetResourceString("ResulColumnPlateNo"),20,16),

                    new DataColumn(GetResourceString("ResulColumnResponse"),20,17),
                    new DataColumn(GetResourceString("ResulColumnDeviation"),20,18),
                    new DataColumn(GetResourceString("ResulColumnAmount"),20,19,"N2"),
                    new DataColumn(GetResourceString("ResulColumnPercent"),20,20,"N2",false,true),
				};

			// Alternative title for the absolute column, shown when LoadResult is called with
			// bUseCalibTitels true.
			Columns[ 7].Text2 = GetResourceString("ResulColumnAbsoluteCal");

			return Columns;
		}
		/// <summary>
		/// Re-marks the area (5) and absolute (7) columns as summable, whatever the loaded column
		/// set says.
		/// </summary>
		public override void OnColumnsLoaded()
		{
			foreach(DataColumn dc in _ColumnSet)
			{
				if(dc.nValueIndex==5 || dc.nValueIndex==7)
				{
					dc.IsSumable=true;
				}
			}
		}
		public override void Reload()
		{
			base.Reload();

			// _Results is passed by ref, so a channel loaded here goes into the same array that
			// the caller and DrawRowBackground use.
			LoadResult(_Filename,ref _Results,_Method,_nChannel,_bUseCalibTitels,_CalibrationAffiliationTyp,_Config);
		}

		/// <summary>
		/// Stores every argument first, so even an early return leaves Reload able to replay the
		/// call. Results is a cache indexed by channel minus one; nChannel 2 uses slot 1.
		/// </summary>
		public void LoadResult(string Filename,ref List<ResultEntry>[] Results,MethodContainer Method,int nChannel,bool bUseCalibTitels,ushort CalibrationAffiliationTyp,ConfigFileReader cfg)
		{
			_Config = cfg;
			//Remebering Parameters for Reload
			_Filename = Filename;
			_Results = Results;
			_Method=Method;
			_nChannel=nChannel;
			_bUseCalibTitels = bUseCalibTitels;
			_CalibrationAffiliationTyp = CalibrationAffiliationTyp;

			String sUnits;
			List<ResultEntry> ResultTable=null;

			// Channels are 1-based, so 0 or below, or a missing cache array, ends the call here.
			if(nChannel<1 || Results==null) return;

			// A channel past the end of the array leaves ResultTable null. The header values are
			// still updated below, but the grid cells are not rebuilt.
			if(nChannel-1<Results.Length)
			{
				// not in cache -> load now
				if(Results[nChannel-1]==null)
				{
					// Writes into the shared array, so the caller's cache sees the list. A failed
					// load stores null, and the next call tries the file again.
					ResultTable = Results[nChannel-1] = LoadChannelResult(Filename,nChannel);
				}
				// already load
				else
				{
					ResultTable = Results[nChannel-1];
				}
			}

			if( Method!=null)
			{
				if(Method.Calc[nChannel-1].CalcMethod==Calculation.EXTERNAL_STANDARD)
				{
					// In this case the header is drawn with one row (see below), so only the
					// method value appears, and it shows the calibration text.
					if(CalibrationAffiliationTyp != 0)
					{
						_CalculationMethodValue = _CalibrationTypValue = GetResourceString("ResultHeaderCalibration");
					}
					else
						_CalculationMethodValue =  GetResourceString("ResultHeaderExternalStandart");
				}
				else if(Method.Calc[nChannel-1].CalcMethod==Calculation.INTERNAL_STANDARD)
				{
					_CalculationMethodValue	   =  GetResourceString("ResultHeaderInternalStandard");
				}
				else if(Method.Calc[nChannel-1].CalcMethod==Calculation.PERCENT)
				{
					_CalculationMethodValue =  GetResourceString("ResultHeaderPercent");
				}
				else if(Method.Calc[nChannel-1].CalcMethod==Calculation.NORMALISATION)
				{
					_CalculationMethodValue =  GetResourceString("ResultHeaderNormalization");
				}
				else
				{
					_CalculationMethodValue =  GetResourceString("ResultHeaderUnkownMethod");
				}

				// The calibration value depends only on the method's calibration setting and not
				// on the calculation method.
				if(Method.Calibration==MethodContainer.CALIBRATION_ONEPOINT)
				{					
					_CalibrationTypValue = GetResourceString("ResultHeaderOnePoint");
				}
				else if(Method.Calibration==MethodContainer.CALIBRATION_AVERAGE)
				{					
					_CalibrationTypValue = GetResourceString("ResultHeaderAverage");
				}
				else if(Method.Calibration==MethodContainer.CALIBRATION_MULTI)
				{					
					_CalibrationTypValue = GetResourceString("ResultHeaderMulti");
				}
				else
				{					
					_CalibrationTypValue = GetResourceString("ResultHeaderNone");
				}

				// Percent, normalisation, and external standard with a nonzero affiliation hide
				// the calibration row. With the defaults the header is then 6+5 = 11 units high
				// instead of 17.
				if(Method.Calc[nChannel-1].CalcMethod==Calculation.PERCENT ||
					   Method.Calc[nChannel-1].CalcMethod==Calculation.NORMALISATION ||
				      (Method.Calc[nChannel-1].CalcMethod==Calculation.EXTERNAL_STANDARD
					&& CalibrationAffiliationTyp != 0))
				{
					_fHeaderHeight = _fHeaderRowHeight*1 + _fHeaderGridMargin;
                    _bDrawCalibrationTyp = false;
				}
				else
				{
					_fHeaderHeight = _fHeaderRowHeight*2 + _fHeaderGridMargin;
					_bDrawCalibrationTyp = true;
				}

				// For percent-based methods, the absolute column (index 7) is retitled with the
				// percent text. The change is kept in _ColumnSet for later loads.
				if(Method.Calc[nChannel-1].CalcMethod==Calculation.PERCENT||
				   Method.Calc[nChannel-1].CalcMethod==Calculation.NORMALISATION)
				{
					for(int i=0;i<_ColumnSet.Length;i++)
					{
						if(_ColumnSet[i].nValueIndex==7)
						{				
							_ColumnSet[i].Text=GetResourceString("ResultHeaderPercent");
							break;
						}
					}
				}
				else
				{
					// Otherwise, a non-empty unit is appended to the title. A percent title left
					// by an earlier load is reset first, and GetFilteredResultName strips any old
					// unit. For example, "Absolute [mg]" with unit "µg" gives "Absolute [µg]". An
					// empty unit leaves the title unchanged.
					sUnits = Method.Calc[nChannel-1].CalculationUnits;
					if(sUnits != null && sUnits.Length > 0)
					{
						for(int i=0;i<_ColumnSet.Length;i++)
						{
							if(_ColumnSet[i].nValueIndex==7)
							{				
								if(_ColumnSet[i].Text == GetResourceString("ResultHeaderPercent"))
									_ColumnSet[i].Text = GetResourceString("ResulColumnAbsolute");
								_ColumnSet[i].Text = GetFilteredResultName(_ColumnSet[i].Text) + " [" + sUnits + "]";
								break;
							}
						}
					}
				}

			}

			// Columns and cells are rebuilt only when a table exists; otherwise the previous grid
			// contents remain.
			if(ResultTable != null)
			{
				Reset();
			
				for(int i =0;i<_ColumnSet.Length;i++)
				{
                    // Text2 is only set on the absolute column in the base set, so only that title
                    // changes.
                    if (bUseCalibTitels && _ColumnSet[i].Text2!=null)
                    {
                        AddColumn(_ColumnSet[i].Text2, _ColumnSet[i].Width, _ColumnSet[i].nValueIndex);
                    }
                    else
                    {
                        AddColumn(_ColumnSet[i].Text, _ColumnSet[i].Width, _ColumnSet[i].nValueIndex);
                    }
				}

				this.AddRow(ResultTable.Count);

				if(ResultTable.Count != 0)
				{
					_bPrintable=true;
				}
				else
				{
					_bPrintable=false;
				}

				// The footer gets one header row's height if any column uses a sum; otherwise it
				// stays zero and the sum row has no height.
				_fFeeterHeight = 0;

				for(int i =0;i<_ColumnSet.Length;i++)
				{
					_ColumnSet[i].fCalculatedSum = 0 ;
					if(_ColumnSet[i].bUseSum)
						_fFeeterHeight = _fHeaderRowHeight;
				}

				// Total of the absolute values, used as the denominator for the percent column.
				// For example, absolutes 2 and 6 give a total of 8, so the rows show 25.00 and
				// 75.00. A zero total makes those cells NaN or infinity.
				double fSumAbs = 0;
				for(int j =0 ;j<ResultTable.Count;j++)
					fSumAbs += ResultTable[j].Absolute;

				for(int j =0 ;j<ResultTable.Count;j++)
				{

					// Each cell is chosen by the column's value index, not its position, so
					// reordered column sets still fill correctly. Name, code, response, deviation
					// and amount add nothing to the column sum.
					for(int i =0 ;i<_ColumnSet.Length;i++)
					{
						switch(_ColumnSet[i].nValueIndex)
						{
							case 0:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].number;
								SetCell(i,j,ResultTable[j].number.ToString(_ColumnSet[i].Format));
								break;
							case 1:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].winnumber;
								SetCell(i,j,ResultTable[j].winnumber.ToString(_ColumnSet[i].Format));
								break;
							case 2:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].PeakStart;
								SetCell(i,j,ResultTable[j].PeakStart.ToString(_ColumnSet[i].Format));
								break;
							case 3:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].PeakEnd;
								SetCell(i,j,ResultTable[j].PeakEnd.ToString(_ColumnSet[i].Format));
								break;
							case 4:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].time;
								SetCell(i,j,ResultTable[j].time.ToString(_ColumnSet[i].Format));
								break;
							case 5:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].Area;
								SetCell(i,j,ResultTable[j].Area.ToString(_ColumnSet[i].Format));
								break;
							case 6:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].Height;
								SetCell(i,j,ResultTable[j].Height.ToString(_ColumnSet[i].Format));
								break;
							case 7:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].Absolute;
								SetCell(i,j,ResultTable[j].Absolute.ToString(_ColumnSet[i].Format));
								break;
							case 8:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].Bandwidth;
								SetCell(i,j,ResultTable[j].Bandwidth.ToString(_ColumnSet[i].Format));
								break;
							case 9:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].Asymmetry;
								SetCell(i,j,ResultTable[j].Asymmetry.ToString(_ColumnSet[i].Format));
								break;
							case 10:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].hetp;
								SetCell(i,j,ResultTable[j].hetp.ToString(_ColumnSet[i].Format));
								break;
							case 11:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].KPrime;
								SetCell(i,j,ResultTable[j].KPrime.ToString(_ColumnSet[i].Format));
								break;
							case 12:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].Resolution;
								SetCell(i,j,ResultTable[j].Resolution.ToString(_ColumnSet[i].Format));
								break;
							case 13:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].Selectivity;
								SetCell(i,j,ResultTable[j].Selectivity.ToString(_ColumnSet[i].Format));
								break;
							case 14:
								SetCell(i,j,ResultTable[j].Name);
								break;
							case 15:									
								SetCell(i,j,ResultTable[j].Code);
								break;
							case 16:
								_ColumnSet[i].fCalculatedSum+=ResultTable[j].Plateno;								
								SetCell(i,j,ResultTable[j].Plateno.ToString(_ColumnSet[i].Format));
								break;
							case 17:
								// The response is looked up by matching the peak name in the
								// method's peak table, and the first match wins. With no match the
								// cell stays empty, as it does when no method is given.
								for(int k=0;Method!=null && k<Method.Calc[nChannel-1].PeakTable.Count;k++)
								{
									if(Method.Calc[nChannel-1].PeakTable[k].Peakname==ResultTable[j].Name)
									{
										// Uses element 1 of the matched peak's response array.
										SetCell(i,j,Method.Calc[nChannel-1].PeakTable[k].response[1].ToString(_ColumnSet[i].Format));
										break;
									}
								}
								break;
							case 18:
								SetCell(i,j,DeviationResultToString(ResultTable[j].DeviationResult));
								break;
							case 19:
								SetCell(i,j,ResultTable[j].Amount.ToString(_ColumnSet[i].Format));
								break;
							case 20:								
								// Each row's share of the absolute total; over all rows this
								// column's sum is about 100.
								_ColumnSet[i].fCalculatedSum+=(float)(ResultTable[j].Absolute*100/fSumAbs);
								SetCell(i,j,(ResultTable[j].Absolute*100/fSumAbs).ToString(_ColumnSet[i].Format));
								break;
						}
					}
				}

				// Runs after the method-based height, so hiding the header wins. The height stays
				// zero until a later load with a method recomputes it.
				if(!_bPrintHeader)
					_fHeaderHeight = 0;

				// Called after the rows and the header and footer heights are set for this load.
				CalcultateReportSize();
			}
		}

		/// <summary>
		/// Returns the trimmed text before the first '['; "Absolute [mg]" gives "Absolute", and
		/// text with no bracket is returned trimmed.
		/// </summary>
		private string GetFilteredResultName(string Original)
		{
			string[] s;
			s = Original.Split('[');

			return s[0].Trim();
		}

		/// <summary>
		/// Every value other than DEVIATION_MIN and DEVIATION_MAX is shown as OK.
		/// </summary>
		private string DeviationResultToString(int nResult)
		{
			if(nResult == ResultEntry.DEVIATION_MIN)
			{
				return GetResourceString("DeviationMIN");
			}
			else if(nResult == ResultEntry.DEVIATION_MAX)
			{
				return GetResourceString("DeviationMAX");
			}
			else
			{
				return GetResourceString("DeviationOK");
			}
		}

		/// <summary>
		/// Returns null on any failure: a nonzero status from LoadResults, or any exception,
		/// including one from reading _Config before LoadResult has set it.
		/// </summary>
		public List<ResultEntry> LoadChannelResult(string Filename,int nChannel)
		{
			try
			{
				List<ResultEntry> ResultTable=null;		
				int i;
				PeakDataContainer PDC;

				ResultTable = new List<ResultEntry>();
	
				PDC = new PeakDataContainer(Filename, null);
				if(PDC.LoadResults(ref ResultTable,nChannel)!=0)
				{
					// The status check throws into the catch below so that every failure ends in
					// the same null result.
					throw new Exception();
				}

				i=0;
				// In InsideWindowOnly peak-list mode, entries with winnumber 0 are dropped. The index only
				// advances when nothing was removed, so adjacent zero entries are not skipped.
				if(_Config.ConfigurationCalculationSettings.PeakListP == ConfigurationCalculationSettings.PeakList.InsideWindowOnly)
				{
					while(i < ResultTable.Count)
					{
						if(ResultTable[i].winnumber == 0)
						{
							ResultTable.RemoveAt(i);
						}
						else
							i++;
					}
				}

				return ResultTable;
			}
			catch(Exception)
			{
				return null;
			}
		}

		//Zeichnen der Zusatzinformationen im Header
		protected override	void DrawHeader(Graphics g, float fScaling, float fPaperScreenScaling , RectangleF Border)
		{
			// The base header is drawn first; the result header lines then go inside the same
			// border.
			base.DrawHeader(g, fScaling, fPaperScreenScaling, Border);

			DrawResultHeader(g,fScaling,fPaperScreenScaling,Border);
			
		}

		protected override void DrawFeeter(Graphics g, float fScaling, float fPaperScreenScaling, RectangleF Border)
		{
			base.DrawFeeter(g, fScaling, fPaperScreenScaling, Border);

			DrawResultFeeter(g,fScaling,fPaperScreenScaling,Border);
		}

		/// <summary>
		/// Draws the sum sign and the column sums along the bottom of the border, in a band
		/// _fFeeterHeight high.
		/// </summary>
		private void DrawResultFeeter(Graphics g, float fScaling, float fPaperScreenScaling , RectangleF Border)
		{
			float x =Border.Left;			
			// Turns the sum-sign character into a string for DrawString and MeasureString.
			string s = '∑' + "";
			
			
			//Draw sum sign
			if(_ColumnSet.Length>0)
			{
				// If the first column has no sum, the sign fills that column's cell. Otherwise it
				// is drawn at the left edge and centred vertically in the band, beside the first
				// column's sum.
				if(!_ColumnSet[0].bUseSum)
				{					
					g.DrawString(s,ItemFont,_ItemFontBrush, new RectangleF(x, Border.Bottom - (_fFeeterHeight * fScaling),
						_ColumnSet[0].Width * fScaling, _fFeeterHeight*fScaling),
						_ItemTextFormat);
				}
				else
				{					
					g.DrawString(s,ItemFont,_ItemFontBrush, x,
						Border.Bottom - (_fFeeterHeight*fScaling/2) - g.MeasureString(s,ItemFont).Height/2);
				}

				//Draw Sum values
				for(int i =0;i<_ColumnSet.Length ;i++)
				{
					if(_ColumnSet[i].bUseSum)
					{
						g.DrawString(_ColumnSet[i].fCalculatedSum.ToString(_ColumnSet[i].Format),ItemFont,_ItemFontBrush,new RectangleF(x, Border.Bottom -
							(_fFeeterHeight * fScaling),
							_ColumnSet[i].Width * fScaling, _fFeeterHeight*fScaling),
							_ItemTextFormat);
					}
					// x advances for every column, summed or not, so each sum lines up under its
					// own column.
					x += _ColumnSet[i].Width * fScaling;
				}
			}
		}

		/// <summary>
		/// Two rows of label and value. Labels start at ResultHeaderXOffset, and values start at
		/// that plus ResultHeaderValueXOffset (with the defaults 0+45 = 45 units times fScaling)
		/// and take the rest of the border width.
		/// </summary>
		private void DrawResultHeader(Graphics g, float fScaling, float fPaperScreenScaling , RectangleF Border)
		{
			//Fonts
			Font _RHF;
			// Fonts are only scaled when the paper-to-screen factor is not 1.
			if(fPaperScreenScaling==1)
				_RHF = _ResultHeaderFont;
			else
				_RHF = BaseReport.ScaleFont(fPaperScreenScaling,_ResultHeaderFont);
			Font _RHVF;
			if(fPaperScreenScaling == 1)
				_RHVF = _ResultHeaderValueFont;
			else
				_RHVF = BaseReport.ScaleFont(fPaperScreenScaling,_ResultHeaderValueFont);

			// First line
			g.DrawString(_CalculationMethod,_RHF,_ResultHeaderFontBrush,new RectangleF(Border.Left+_fResultHeaderXOffset*fScaling,
				Border.Top,
				_fResultHeaderValueXOffset*fScaling,
				_fHeaderRowHeight*fScaling));

			// The fallback is written back into the field, so it stays until the next LoadResult
			// sets a value.
			if(_CalculationMethodValue == null)
				_CalculationMethodValue = _ZeroValue;

			g.DrawString(_CalculationMethodValue,_RHVF,_ResultHeaderFontBrush,new RectangleF(Border.Left + ((_fResultHeaderXOffset + _fResultHeaderValueXOffset) *fScaling),
				Border.Top,
				Border.Width - ((_fResultHeaderXOffset + _fResultHeaderValueXOffset) * fScaling),
				_fHeaderRowHeight*fScaling));

			// Second line
			if(_bDrawCalibrationTyp)
			{
				// The second row sits one header row below the first; it is skipped when
				// LoadResult hid the calibration type.
				g.DrawString(_CalibrationTyp,_RHF,_ResultHeaderFontBrush,new RectangleF(Border.Left+_fResultHeaderXOffset*fScaling,
					Border.Top + _fHeaderRowHeight*fScaling,
					_fResultHeaderValueXOffset*fScaling,
					_fHeaderRowHeight*fScaling));

				if(_CalibrationTypValue == null)
					_CalibrationTypValue = _ZeroValue;

				g.DrawString(_CalibrationTypValue,_RHVF,_ResultHeaderFontBrush,new RectangleF(Border.Left + ((_fResultHeaderXOffset + _fResultHeaderValueXOffset) *fScaling),
					Border.Top + _fHeaderRowHeight*fScaling,
					Border.Width - ((_fResultHeaderXOffset + _fResultHeaderValueXOffset) * fScaling),
					_fHeaderRowHeight*fScaling));
			}
		}

		protected override void PrintHeader(Graphics g)
		{
			base.PrintHeader(g);
			// Printing uses scaling factors of 1 and the control's own Bounds.
			DrawResultHeader(g,1,1,Bounds);
		}

		protected override void PrintFeeter(Graphics g)
		{
			base.PrintFeeter(g);
			DrawResultFeeter(g,1,1,Bounds);
		}

		protected override void MoreDisignerLoadings()
		{
			this.ReportControl = new ResultGridControl(this);
		}

		protected override void DrawRowBackground(Graphics g, RectangleF r, int nRow)
		{
			// Checks that the channel slot exists and that nRow falls inside the cached list. nRow
			// indexes that list directly, in the order LoadResult filled the rows, and rows
			// outside it get no fill.
			if(_Results != null && _nChannel >= 1 && _nChannel-1 < _Results.Length &&
			   _Results[_nChannel-1] != null && nRow < _Results[_nChannel-1].Count)
			{
				if(_Results[_nChannel-1][nRow].DeviationResult == ResultEntry.DEVIATION_MIN)
				{
					g.FillRectangle(_DeviationMin,r);
				}
				else if(_Results[_nChannel-1][nRow].DeviationResult == ResultEntry.DEVIATION_MAX)
				{
					g.FillRectangle(_DeviationMax,r);
				}
				else
				{
					g.FillRectangle(_DeviationOK,r);
				}
			}
		}		
	}
}
