using System.Drawing;
using ChrPlug;

namespace OvenControl
{
    /// <summary>
    /// The plug-in's self-description; the host runs it only where the licence lists "OvenControl".
    /// </summary>
    public class Information : PlugInInformation
    {
        public override string PlugInName
        {
            get { return Properties.Resource.PlugInName; }
        }

        public override string PlugInDescription
        {
            get { return Properties.Resource.PlugInDescription; }
        }

        public override Image PlugInPicture
        {
            get { return Images.ColumnOvenButton; }
        }

        public override string LicenseIdendification
        {
            get { return "OvenControl"; }
        }
    }
}
