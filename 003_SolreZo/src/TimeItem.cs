/*
 * Describes one time filter choice: a mode plus a cutoff date that the constructor computes once,
 * and a display label that ToString looks up from the given ResourceManager.
 */
using System;
using System.Resources;

namespace SolreZo
{
	class TimeItem
	{
		public enum TimeMode {First, Last, Costum, CostumDate, OneWeekAgo, TwoWeeksAgo, OneMonthAgo, HalfYearAgo, OneYearAgo, TwoYearsAgo};
		public TimeMode _Typ;
		public DateTime _CostumDate; 

		ResourceManager _rm;

		public TimeItem(TimeMode t, ResourceManager rm)
		{
			_Typ = t;
			switch(_Typ)
			{
				case TimeMode.Last: _CostumDate = DateTime.MaxValue; break;
				// Relative modes subtract a fixed number of days from the current time and then
				// keep only the date part, so a OneWeekAgo item built on the 10th gets the 3rd at
				// midnight.
				case TimeMode.OneWeekAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(7)).Date; break;
				case TimeMode.TwoWeeksAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(14)).Date; break;
				case TimeMode.OneMonthAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(30)).Date; break;
				case TimeMode.HalfYearAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(182)).Date; break;
				case TimeMode.OneYearAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(365)).Date; break;
				case TimeMode.TwoYearsAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(730)).Date; break;
				// First, Costum and CostumDate start at DateTime.MinValue.
				default: _CostumDate = DateTime.MinValue; break;
			}
			_rm = rm;
		}
		
		public override string ToString()
		{			
			switch(_Typ)
			{
				case TimeMode.CostumDate: return _CostumDate.ToShortDateString();
				case TimeMode.First: return _rm.GetString("TimeFilterFirst");
				case TimeMode.Last: return _rm.GetString("TimeFilterLast");
				case TimeMode.Costum: return _rm.GetString("TimeFilterCustom");
			} 
			// Relative modes fall through to the plain enum name, such as "OneWeekAgo", instead of
			// a resource string.
			return _Typ.ToString();
		}
	}
}
