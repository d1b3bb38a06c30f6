using System;
using System.Resources;
using System.Reflection;

namespace ChrMethod
{
    /// <summary>
    /// The editor's texts, from Strings/Strings.resx ("ChrMethod.Strings.Strings").
    /// </summary>
    static internal class ResourceControl
    {
        public static string GetString(string ResourceName)
        {
            try
            {
                return _rm.GetString(ResourceName);
            }
            catch (Exception)
            {
            }

            return "#ResourceError";
        }

        static ResourceManager _rm = new ResourceManager("ChrMethod.Strings.Strings", Assembly.GetExecutingAssembly());
    }
}
