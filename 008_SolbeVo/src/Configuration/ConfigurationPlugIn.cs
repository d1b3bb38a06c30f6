/*
 * Keeps plug-in entries, each a path string plus an untyped Module object, in a list owned by a
 * manager; nothing here loads a module or checks a path.
 */
using System.Collections.Generic;

namespace SolbeVo.Configuration 
{
    /// <summary>
    /// PlugIn class for a configuration file.
    /// </summary>
    public class ConfigurationPlugIn
    {
        /// <summary>
        /// Public field of type object that neither constructor sets, so it stays null until a
        /// caller assigns it.
        /// </summary>
        public object Module;
        private string _PlugInPath;

        /// <summary>
        /// This constructor leaves the path null; the other one stores the given path unchanged.
        /// </summary>
        public ConfigurationPlugIn()
        {
            _PlugInPath = null;
        }

        public ConfigurationPlugIn(string Path)
        {
            _PlugInPath = Path;
        }

        public string PlugInPath
        {
            get { return _PlugInPath; }
            set { _PlugInPath = value; }
        }
    }

    /// <summary>
    /// PlugInManager for the configurationfile
    /// </summary>
    public class ConfigurationPlugInManager
    {
        private List<ConfigurationPlugIn> _PlugIns;

        public ConfigurationPlugInManager()
        {
            _PlugIns = new List<ConfigurationPlugIn>();
        }

        /// <summary>
        /// Returns the stored list itself, so entries added through it change the manager.
        /// </summary>
        public List<ConfigurationPlugIn> PlugIns
        {
            get { return _PlugIns; }
            set { _PlugIns = value; }
        }
    }
}
