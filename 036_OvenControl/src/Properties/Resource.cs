using System.Resources;

namespace OvenControl.Properties
{
    /// <summary>
    /// The part's strings (Resource.resx beside this file).
    /// </summary>
    internal static class Resource
    {
        static readonly ResourceManager _Manager = new ResourceManager(typeof(Resource));

        internal static string DriverLoadFailed { get { return _Manager.GetString("DriverLoadFailed"); } }
        internal static string MessageBoxTitle { get { return _Manager.GetString("MessageBoxTitle"); } }
        internal static string OvenChannel { get { return _Manager.GetString("OvenChannel"); } }
        internal static string InitFailed { get { return _Manager.GetString("InitFailed"); } }
        internal static string TemperatureDiff { get { return _Manager.GetString("TemperatureDiff"); } }
        internal static string TemperatureDiff1 { get { return _Manager.GetString("TemperatureDiff1"); } }
        internal static string TemperatureDiff2 { get { return _Manager.GetString("TemperatureDiff2"); } }
        internal static string OvenTemperature { get { return _Manager.GetString("OvenTemperature"); } }
        internal static string PlugInName { get { return _Manager.GetString("PlugInName"); } }
        internal static string PlugInDescription { get { return _Manager.GetString("PlugInDescription"); } }
        internal static string FuncTemperature { get { return _Manager.GetString("FuncTemperature"); } }
        internal static string TemperatureParameter { get { return _Manager.GetString("TemperatureParameter"); } }
    }
}
