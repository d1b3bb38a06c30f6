/*
 * Gives the host the plug-in's display name, localized description and picture, and returns null
 * as its license identification.
 */
using ChrPlug;
using System.Drawing;

namespace GamePortStart
{
	public class Information : PlugInInformation
	{
		public override string PlugInName
		{
			get
			{
				return "GamePort Start";
			}
		}

		public override string PlugInDescription
		{
			get
			{
				return Properties.Resource.Description;
			}
		}

		public override Image PlugInPicture
		{
			get
			{
				return Properties.Resource.GamePortStart;
			}
		}

		public override string LicenseIdendification
		{
			get
			{
				return null;
			}
		}
	}
}
