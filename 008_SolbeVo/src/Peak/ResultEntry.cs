namespace SolbeVo.Peak
{
	using System;

	/// <summary>
	/// Struct that represents one entry in a resultlist
	/// </summary>
	public class ResultEntry
	{
		/// <summary>
		/// number in the results
		/// </summary>
		public UInt16 number;

		/// <summary>
		/// deviation result (DEVIATION_OK, DEVIATION_MIN or DEVIATION_MAX)
		/// </summary>
		public UInt16 DeviationResult;

		/// <summary>
		/// winnumber from the method
		/// </summary>
		public UInt32 winnumber;

		/// <summary>
		/// time
		/// </summary>
		public float time;

		/// <summary>
		/// peak-starttime
		/// </summary>
		public float PeakStart;

		/// <summary>
		/// peak-endtime
		/// </summary>
		public float PeakEnd;

		/// <summary>
		/// area
		/// </summary>
		public float Area;

		/// <summary>
		/// height
		/// </summary>
		public float Height;

		/// <summary>
		/// absolute
		/// </summary>
		public float Absolute;

		/// <summary>
		/// amount
		/// </summary>
		public float Amount;

		/// <summary>
		/// bandwidth
		/// </summary>
		public float Bandwidth;

		/// <summary>
		/// symetryfactor
		/// </summary>
		public float Asymmetry;

		/// <summary>
		/// plate number
		/// </summary>
		public Int32 Plateno;

		/// <summary>
		/// height equivalent ot a theoretical plate
		/// </summary>
		public float hetp;

		/// <summary>
		/// capacity factor
		/// </summary>
		public float KPrime;

		/// <summary>
		/// resolution
		/// </summary>
		public float Resolution;

		/// <summary>
		/// selectivity
		/// </summary>
		public float Selectivity;

		/// <summary>
		/// name from the method
		/// </summary>
		public String Name;

		/// <summary>
		/// some code from the method
		/// </summary>
		public String Code;

		/// <summary>
		/// creator
		/// </summary>
		/// <param name="number">number</param>
		/// <param name="time">time</param>
		/// <param name="PeakStart">start of the peak</param> 
		/// <param name="PeakEnd">end of the peak</param>
		/// <param name="Area">area of the peak</param>
		/// <param name="Height">height of the peak</param>
		public ResultEntry(UInt32 number, float time, float PeakStart,
						float PeakEnd, float Area, float Height)
		{
			// The number is narrowed to UInt16, so values above 65535 wrap, e.g. 65537 becomes 1.
			this.number = (UInt16)number;
			// DeviationResult starts at DEVIATION_OK, which is 0.
			this.DeviationResult = 0;
			this.time = time;
			this.PeakStart = PeakStart;
			this.PeakEnd = PeakEnd;
			this.Area = Area;
			this.Height = Height;
			this.winnumber = 0;
			this.Absolute = 0F;
			this.Amount = 0F;
			this.Bandwidth = 0F;
			this.Asymmetry = 0F;
			this.Plateno = 0;
			this.hetp = 0F;
			this.KPrime = 0F;
			this.Resolution = 0.0F;
			this.Selectivity = 0.0F;
			// Name and Code start empty rather than null; the parameterless constructor leaves
			// them null.
			String now = "";
			this.Name = now;
			this.Code = now;
		}

		/// <summary>
		/// creator
		/// </summary>
		public ResultEntry(){
		}

		/// <summary>
		/// DEVIATION_OK Wert
		/// </summary>
		public static int DEVIATION_OK;

		/// <summary>
		/// DEVIATION_MIN Wert
		/// </summary>
		public static int DEVIATION_MIN;

		/// <summary>
		/// DEVIATION_MAX Wert
		/// </summary>
		public static int DEVIATION_MAX;

		/// <summary>
		/// DEVIATION_* are mutable statics set here rather than constants, so any code can change
		/// them and any stored DeviationResult is only meaningful against these values: 0 ok, 1
		/// below minimum, 2 above maximum.
		/// </summary>
		static ResultEntry()
		{
			DEVIATION_MAX = 2;
			DEVIATION_MIN = 1;
			DEVIATION_OK = 0;
		}
	}
}
