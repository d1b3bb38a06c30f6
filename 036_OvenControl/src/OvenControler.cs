using System;
using System.Reflection;

namespace OvenControl
{
    /// <summary>
    /// Loads an oven driver DLL and creates the OvenDriverInterface subclass it holds. A DLL
    /// without one is refused.
    /// </summary>
    public class OvenControler
    {
        OvenDriverInterface _Driver;

        public OvenControler(string DriverDll)
        {
            foreach (Type t in Assembly.LoadFrom(DriverDll).GetTypes())
            {
                if (t.IsSubclassOf(typeof(OvenDriverInterface)) && !t.IsAbstract)
                {
                    _Driver = (OvenDriverInterface)Activator.CreateInstance(t);
                    return;
                }
            }
            throw new Exception("No oven driver in " + DriverDll);
        }

        public OvenDriverInterface Driver
        {
            get { return _Driver; }
        }
    }
}
