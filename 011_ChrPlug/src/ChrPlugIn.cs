/*
 * Loads a plug-in assembly from a file path and scans its types once, creating at most one
 * instance each of the runtime, information, configurator and method plug-in parts. The
 * constructor does all the loading, so after it returns the four read-only properties just hand
 * out what the scan found. Only the information part is mandatory; the other three properties
 * return null when the assembly has no matching concrete type.
 */
using System;
using System.Reflection;

using SolbeVo.Configuration;
using SolbeVo.Method;

namespace ChrPlug
{
    public class ChrPlugIn
    {
        Assembly _PlugIn;
        RuntimePlugIn _RuntimePlugInPart;
        ConfiguratorPlugIn _ConfiguratorPlugInPart;
        MethodPlugIn _MethodPlugInPart;
        PlugInInformation _PlugInInformation;

        public ChrPlugIn(string PlugInPath)
        {
            _RuntimePlugInPart = null;
            _PlugInInformation = null;
            _ConfiguratorPlugInPart = null;
            _MethodPlugInPart = null;

            // LoadFrom loads the assembly at this path, so a missing or unloadable file throws
            // here before any type is scanned.
            _PlugIn = Assembly.LoadFrom(PlugInPath);
            LoadPlugIn();

            // The check runs after the scan, so an assembly without a concrete PlugInInformation
            // subclass is rejected even if it supplies all the other parts.
            if (_PlugInInformation == null)
            {
                throw new Exception("PlugInInformation delivered class is not available. Invalid PlugIn.");
            }
        }

        /// <summary>
        /// Every non-abstract subclass type is instantiated through its public parameterless
        /// constructor, so one without such a constructor makes Activator throw. When several
        /// types derive from the same base, the last one enumerated wins. GetTypes can also throw
        /// if dependent types fail to load.
        /// </summary>
        void LoadPlugIn()
        {
            Type[] ta = _PlugIn.GetTypes();

            foreach (Type t in ta)
            {
                if (t.IsAbstract)
                {
                    continue;
                }

                // The else-if chain puts each type into at most one slot, tested in this order;
                // IsSubclassOf is false for the base class itself and for interfaces, so only
                // derived classes match.
                if (t.IsSubclassOf(typeof(RuntimePlugIn)))
                {
                    _RuntimePlugInPart = (RuntimePlugIn)Activator.CreateInstance(t);
                }
                else if (t.IsSubclassOf(typeof(PlugInInformation)))
                {
                    _PlugInInformation = (PlugInInformation)Activator.CreateInstance(t);
                }
                else if (t.IsSubclassOf(typeof(ConfiguratorPlugIn)))
                {
                    _ConfiguratorPlugInPart = (ConfiguratorPlugIn)Activator.CreateInstance(t);
                }
                else if (t.IsSubclassOf(typeof(MethodPlugIn)))
                {
                    _MethodPlugInPart = (MethodPlugIn)Activator.CreateInstance(t);
                }
            }
        }

        public RuntimePlugIn RuntimePlugInPart
        {
            get { return _RuntimePlugInPart; }
        }

        public PlugInInformation PlugInInformation
        {
            get { return _PlugInInformation; }
        }

        public ConfiguratorPlugIn ConfiguratorPlugInPart
        {
            get { return _ConfiguratorPlugInPart; }
        }

        public MethodPlugIn MethodPlugInPart
        {
            get { return _MethodPlugInPart; }
        }
    }
}
