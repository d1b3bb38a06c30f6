/*
 * Describes the plug-in to the ChrPlug host: name, description and picture come from the project's
 * resources, and the license identifier is a fixed string.
 */
using System.Drawing;

namespace ConductivityControl
{
    public class Information : ChrPlug.PlugInInformation
    {
        #region Constructor

        public Information()
            : base()
        {
        }

        #endregion

        #region PlugInInformation

        public override string PlugInName
        {
            get { return Properties.Resources.PlugInName; }
        }

        public override string PlugInDescription
        {
            get { return Properties.Resources.PlugInDescription; }
        }

        public override System.Drawing.Image PlugInPicture
        {
            get { return Properties.Resources.Sykam3115; }
        }

        /// <summary>
        /// A literal, so it does not change with the resource language.
        /// </summary>
        public override string LicenseIdendification
        {
            get { return "ConductivityControl"; }
        }
        #endregion
    }
}
