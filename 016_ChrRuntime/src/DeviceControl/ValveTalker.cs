using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RALRONEX;

namespace ChrRuntime.DeviceControl
{
    /// <summary>
    /// Switches the configured valves. Each valve (its index in the configuration is its ID) has a
    /// driver DLL holding a subclass of ValveTalker.Driver, opened with the valve's connection
    /// string. Positions count from 1.
    /// </summary>
    public class ValveTalker
    {
        public delegate void PositionChanged(int ID, int Pos);
        public delegate void PrintMessage(string Message);
        public delegate void Error(int ErrCode, string Message);

        public event PositionChanged OnPositionChanged;
        public event PrintMessage OnPrintMessage;
        public event Error OnError;

        public const int ERROR_DRIVER = 1, ERROR_NO_VALVE = 2, ERROR_POSITION = 3;

        /// <summary>Base of a valve driver DLL. SetPosition throws when the valve refuses.</summary>
        public abstract class Driver
        {
            public abstract void Open(string Connection);
            public abstract void SetPosition(int nPosition);
            public abstract void Close();
        }

        private class Valve
        {
            public ConfigFileReader.Valve.ValveEntry Entry;
            public Driver Driver;
            public int nPosition;
        }

        private List<Valve> _Valves = new List<Valve>();

        public ValveTalker(ConfigFileReader.Valve Valves)
        {
            if (Valves != null)
                foreach (ConfigFileReader.Valve.ValveEntry e in Valves.Valves)
                    _Valves.Add(new Valve { Entry = e });
        }

        /// <summary>
        /// Loads and opens every valve's driver; a driver that does not load or open is reported,
        /// and its valve stays unusable.
        /// </summary>
        public void Open()
        {
            for (int i = 0; i < _Valves.Count; i++)
            {
                Valve v = _Valves[i];
                try
                {
                    string dll = File.Exists(v.Entry.Driver) ? v.Entry.Driver : Path.Combine(Path.Combine(Application.StartupPath, "System"), v.Entry.Driver);
                    foreach (Type t in Assembly.LoadFrom(dll).GetTypes())
                        if (t.IsSubclassOf(typeof(Driver)) && !t.IsAbstract)
                            v.Driver = (Driver)Activator.CreateInstance(t);
                    if (v.Driver == null)
                        throw new Exception("No valve driver in " + dll);
                    v.Driver.Open(v.Entry.Connection);
                    Print("Valve " + i + ": " + v.Entry.Driver + " " + v.Entry.Connection + "\n");
                }
                catch (Exception e)
                {
                    v.Driver = null;
                    SendError(ERROR_DRIVER, "Valve " + i + ": " + e.Message);
                }
            }
        }

        public void SetValvePosition(int nValve, int nPosition)
        {
            Valve v = GetValve(nValve);
            if (v == null)
                return;
            try
            {
                v.Driver.SetPosition(nPosition);
            }
            catch (Exception e)
            {
                SendError(ERROR_POSITION, "Valve " + nValve + ", position " + nPosition + ": " + e.Message);
                return;
            }
            v.nPosition = nPosition;
            Print("Valve " + nValve + ": position " + nPosition + "\n");
            PositionChanged d = OnPositionChanged;
            if (d != null)
                d(nValve, nPosition);
        }

        /// <summary>
        /// Moves the valve on by one position; past nOverflowPosition it goes back to position 1.
        /// </summary>
        public void SetValveNextPosition(int nValve, int nOverflowPosition)
        {
            Valve v = GetValve(nValve);
            if (v != null)
                SetValvePosition(nValve, v.nPosition + 1 > nOverflowPosition ? 1 : v.nPosition + 1);
        }

        public void Close()
        {
            foreach (Valve v in _Valves)
            {
                try
                {
                    if (v.Driver != null)
                        v.Driver.Close();
                }
                catch (Exception) { }
                v.Driver = null;
            }
        }

        private Valve GetValve(int nValve)
        {
            if (nValve >= 0 && nValve < _Valves.Count && _Valves[nValve].Driver != null)
                return _Valves[nValve];
            SendError(ERROR_NO_VALVE, "Valve " + nValve + " is not available");
            return null;
        }

        private void Print(string Message)
        {
            PrintMessage d = OnPrintMessage;
            if (d != null)
                d(Message);
        }

        private void SendError(int ErrCode, string Message)
        {
            Error d = OnError;
            if (d != null)
                d(ErrCode, Message);
        }
    }
}
