using System.Drawing;
using System.Resources;

namespace PumpStopSecurity.Properties
{
    /// <summary>
    /// The plug-in's texts (Resources.resx beside this file) and its icon. The icon art is not in
    /// the tree: a blank placeholder stands in.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _Manager = new ResourceManager(typeof(Resources));

        internal static string PlugInName { get { return _Manager.GetString("PlugInName"); } }
        internal static string PlugInDescription { get { return _Manager.GetString("PlugInDescription"); } }
        internal static string Observe { get { return _Manager.GetString("Observe"); } }
        internal static string ToolTip { get { return _Manager.GetString("ToolTip"); } }
        internal static string RuntimeEmergencyethod { get { return _Manager.GetString("RuntimeEmergencyethod"); } }
        internal static string RuntimeMaximalRuntime { get { return _Manager.GetString("RuntimeMaximalRuntime"); } }
        internal static Image PlugInIcon { get { return new Bitmap(32, 32); } }
    }
}
