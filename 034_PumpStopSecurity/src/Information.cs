/*
 * Gives the host the plug-in's display name, description and icon, all taken from the project
 * resources. No license identification is supplied.
 */
using ChrPlug;
using PumpStopSecurity.Properties;
using System.Drawing;

namespace PumpStopSecurity
{
    public class Information : PlugInInformation
    {
        public override string PlugInName
        {
            get { return Resources.PlugInName; }
        }

        public override string PlugInDescription
        {
            get { return Resources.PlugInDescription; }
        }

        public override string LicenseIdendification
        {
            get { return null; }
        }

        public override Image PlugInPicture
        {
            get { return Resources.PlugInIcon; }
        }
    }
}
