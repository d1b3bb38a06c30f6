namespace SolbeVo.Peak {
	using System;

	/// <summary>
	/// type for exchanging parabolic peak data (non Microsoft-Compiler), parallel to ParabolicResult because of MS dependency
	/// </summary>
	public class ParabolicResult {
		/// <summary>
		/// time of the parabolic peak<br />
		/// used for Result-Dialog
		/// </summary>
		public UInt32 time;

		/// <summary>
		/// area of the parabolic peak<br />
		/// not used at all
		/// </summary>
		public Double area;

		/// <summary>
		/// max of the parabolic peak<br />
		/// used for calculation of the new integration event<br />
		/// when loading Spectra
		/// </summary>
		public float max;

		/// <summary>
		/// retention-time <br />
		/// used for Result-Dialog
		/// </summary>
		public float retim;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="area">area</param>
		/// <param name="time">time</param>
		/// <param name="max">max</param>
		/// <param name="retim">retim</param>
		public ParabolicResult(Double area, UInt32 time, float max, float retim) {
			// Note the argument order, area before time, differs from the field order.
			this.time = time;
			this.area = area;
			this.max = max;
			this.retim = retim;
		}

		/// <summary>
		/// default constructor; used for reading
		/// </summary>
		public ParabolicResult() {
			time=0;
			area=0.0D;
			// max starts at -30000 rather than 0, presumably so that any real maximum read later
			// is larger.
			max=-30000; 
			retim=0.0f;
		}
	}
}
