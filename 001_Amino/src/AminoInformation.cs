/*
 * Describes the Amino plug-in to the host through PlugInInformation overrides: fixed name and
 * license strings, a localized description, and a picture taken from the Images resources.
 */
using System.Text;
using ChrPlug;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace Amino
{
    public class AminoInformation : PlugInInformation
    {
        public AminoInformation()
        {

        }

        public override string PlugInName
        {
            get
            {
                return "Welratra Amino Acid Reaction Module";
            }
        }

        public override string PlugInDescription
        {
            get
            {
                // A new ResourceManager is built on each get; GetString looks up AminoDescription
                // for the current UI culture and returns null if the key is absent.
                ResourceManager resources = new ResourceManager("Amino.LocalStrings.Strings", Assembly.GetExecutingAssembly());

                return resources.GetString("AminoDescription");              
            }
        }

        public override System.Drawing.Image PlugInPicture
        {
            get 
            {
                return Amino.Images.Aminio;
            }
        }

        public override string LicenseIdendification
        {
            get
            {
                return "Welratra Amino 1.0";
            }
        }

    }
}
