namespace SolbeVo.Peak
{
	using System;

	/// <summary>
	/// Eintrag zum einfügen
	/// </summary>
	public class InputEntry
	{
		/// <summary>
		/// Zeit des Eintrags
		/// </summary>
		public Int32 time;

		/// <summary>
		/// Wert des Eintrags
		/// </summary>
		public Double value;

		/// <summary>
		/// Erzeugt einen Enriteag
		/// </summary>
		/// <param name="Time">Zeit des Eintrags</param>
		/// <param name="value">Wert des Eintrags</param>
		public InputEntry(Int32 Time, Double value)
		{
			// The time is an integer, unlike the float times in ResultEntry; no unit conversion is
			// done here.
			this.time = Time;
			this.value = value;
		}

		/// <summary>
		/// Neuer Wrapper
		/// </summary>
		public InputEntry()
		{
		}
	}	
}
