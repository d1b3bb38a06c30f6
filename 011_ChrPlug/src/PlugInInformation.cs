/*
 * Abstract base that describes a plug-in; each property returns a default, name "Unkown",
 * description "...", no picture and no license identification, which subclasses override as
 * needed.
 */
using System.Drawing;

namespace ChrPlug
{
    public abstract class PlugInInformation
    {
        public PlugInInformation()
        { 
        }

        public virtual string PlugInName 
        { 
            get 
            {
                return "Unkown"; 
            } 
        }

        public virtual string PlugInDescription 
        { 
            get 
            {
                return "..."; 
            } 
        }

        public virtual Image PlugInPicture 
        { 
            get 
            {
                return null; 
            } 
        }

        public virtual string LicenseIdendification 
        {         
            get 
            {
                return null;
            } 
        }
    }
}
