using ChrPlug;
using OnlineDecayRecalculator.Properties;

namespace OnlineDecayRecalculator
{
	/// <summary>
	/// What the host lists for the plug-in. No licence identification: the host loads it without one.
	/// </summary>
	public class Information : PlugInInformation
	{
		public override string PlugInName
		{
			get { return Resource.PropertyTitle; }
		}

		public override string PlugInDescription
		{
			get { return Resource.Description; }
		}
	}
}
