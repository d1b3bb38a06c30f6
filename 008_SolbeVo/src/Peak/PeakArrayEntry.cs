namespace SolbeVo.Peak
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Entry for the display intergrator result resulttable
	/// </summary>
	public class PeakArrayEntry
	{
		/// <summary>
		/// defines the type of the isspecialpeaktype
		/// 0x00000: peakstart
		/// 0x00020: peakend
		/// 0x00040: valley
		/// 0x00080: ...
		/// 0x00100: ...
		/// 0x00200: areareject
		/// 0x00400: unknown
		/// 0x00040: valey perpendicular
		/// </summary>
		public Int32 code;

		/// <summary>
		/// if true, then it is a fixed time. otherwise a fixed area
		/// </summary>
		public Boolean type;

		/// <summary>
		/// time
		/// </summary>
		public UInt32 time;

		/// <summary>
		/// area
		/// </summary>
		public float area;

		/// <summary>
		/// value
		/// </summary>
		public float value;

		/// <summary>
		/// value2
		/// </summary>
		public float value2;

		/// <summary>
		/// creator
		/// </summary>
		/// <param name="code">code</param>
		/// <param name="type">type</param>
		/// <param name="time">time</param>
		/// <param name="area">area</param>
		/// <param name="value">value</param>
		/// <param name="value2">val2-time / mid-area</param>
		public PeakArrayEntry(Int32 code, [MarshalAs(UnmanagedType.U1)] Boolean type, UInt32 time, float area, float value, float value2)
		{
			// Plain copy of the arguments; the meaning of value2 depends on type, a time for
			// fixed-time entries and a mid-area for fixed-area entries.
			this.code = code;
			// The type flag is marshalled as a one-byte value because the constructor is also
			// called from unmanaged code.
			this.type = type;
			this.time = time;
			this.area = area;
			this.value = value;
			this.value2 = value2;
		}


		/// <summary>
		/// creator
		/// </summary>
		public PeakArrayEntry()
		{
		}
	}
}
