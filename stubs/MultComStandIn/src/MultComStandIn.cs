// Stand-in for the devices on a MultCom line that ChrRuntime's device control (016) drives (not
// the devices' firmware): a pump and an autosampler answering the line's text protocol on
// stdin/stdout, which socat links to a pseudo-terminal or to a TCP port, e.g.
//   socat pty,raw,echo=0,link=COM7 "EXEC:mono out/MultComStandIn.exe pump=1 sampler=2"
//   socat TCP-LISTEN:5001,bind=127.0.0.1,reuseaddr "EXEC:mono out/MultComStandIn.exe pump=1"
// A command is "#" address text "!"; the device at that address answers, ending with '>'; the
// others stay silent. The pump's pressure follows its flow (40 bar per ml/min while it pumps); its
// time table (TIME=seconds:command) runs from START, each line once its time has come. The
// autosampler holds vials 1 to 100 (vials=n sets the count); an injection takes a second. It
// ends when its input closes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace MultComStandIn
{
    static class Program
    {
        static readonly CultureInfo En = CultureInfo.InvariantCulture;
        static int _PumpAdr = -1, _SamplerAdr = -1, _Vials = 100;

        // Pump
        static float _Flow, _Min, _Max = 400;
        static float[] _Solv = { 100, 0, 0, 0 };
        static bool _On;
        static readonly List<KeyValuePair<float, string>> _Table = new List<KeyValuePair<float, string>>();
        static int _NextLine;
        static string _TableState = "EMPTY";
        static readonly Stopwatch _Run = new Stopwatch();

        // Autosampler
        static int _Vial = 1, _Last = 1, _Repeat, _Time = 10, _Injection;
        static float _Volume = 10;
        static bool _Programmed;
        static string _SamplerState = "READY";
        static readonly Stopwatch _Injecting = new Stopwatch();

        static int Main(string[] args)
        {
            foreach (string a in args)
            {
                string[] kv = a.Split('=');
                if (kv[0] == "pump") _PumpAdr = int.Parse(kv[1]);
                else if (kv[0] == "sampler") _SamplerAdr = int.Parse(kv[1]);
                else if (kv[0] == "vials") _Vials = int.Parse(kv[1]);
            }
            Stream input = Console.OpenStandardInput();
            Stream output = Console.OpenStandardOutput();
            StringBuilder frame = null;
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                if (b == '#')
                    frame = new StringBuilder();
                else if (frame != null && b == '!')
                {
                    string answer = Command(frame.ToString());
                    frame = null;
                    if (answer != null)
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(answer + ">");
                        output.Write(bytes, 0, bytes.Length);
                        output.Flush();
                    }
                }
                else if (frame != null)
                    frame.Append((char)b);
            }
            return 0;
        }

        static string Command(string f)
        {
            int i = 0;
            while (i < f.Length && char.IsDigit(f[i]))
                i++;
            if (i == 0)
                return null;
            int adr = int.Parse(f.Substring(0, i));
            string cmd = f.Substring(i).Trim();
            try
            {
                if (adr == _PumpAdr)
                    return Pump(cmd);
                if (adr == _SamplerAdr)
                    return Sampler(cmd);
            }
            catch (FormatException) { return "ERROR"; }
            return null;
        }

        static string Value(string cmd) { return cmd.Substring(cmd.IndexOf('=') + 1); }

        static string Pump(string cmd)
        {
            RunTable();
            string name = cmd.Split('=')[0].ToUpperInvariant();
            if (name == "ASK")
            {
                float press = _On ? _Flow * 40 : 0;
                string pump = !_On ? "OFF" : press > _Max ? "OVER" : press < _Min ? "UNDER" : "ON";
                return string.Format(En, "TABLE({0})PUMP({1})CONTROL(FLOW)SOLV({2},{3},{4},{5})VALUE({6})PRESS({7})TIME({8})",
                    _TableState, pump, _Solv[0], _Solv[1], _Solv[2], _Solv[3], _Flow, press, (int)_Run.Elapsed.TotalSeconds);
            }
            if (name == "ID")
                return "LC2100";
            if (name == "TIME" && cmd.Contains(":"))
            {
                int colon = cmd.IndexOf(':');
                _Table.Add(new KeyValuePair<float, string>(float.Parse(cmd.Substring(5, colon - 5), En), cmd.Substring(colon + 1)));
                if (_TableState != "RUN")
                    _TableState = "LOADED";
                return "OK";
            }
            switch (name)
            {
                case "START":
                    _On = true;
                    if (_Table.Count > 0 && _TableState != "RUN")
                    {
                        _TableState = "RUN";
                        _Run.Start();
                        RunTable();
                    }
                    return "OK";
                case "STOP":
                    _On = false;
                    if (_TableState == "RUN")
                        _TableState = "HOLD";
                    _Run.Stop();
                    return "OK";
                case "INIT":
                    _Run.Reset();
                    _NextLine = 0;
                    _TableState = _Table.Count > 0 ? "LOADED" : "EMPTY";
                    return "OK";
                case "CLEAR":
                    _Table.Clear();
                    _Run.Reset();
                    _NextLine = 0;
                    _TableState = "EMPTY";
                    return "OK";
                case "TIME":
                case "CYCLE":
                    float.Parse(Value(cmd), En);
                    return "OK";
                default:
                    return PumpSetting(name, Value(cmd)) ? "OK" : "ERROR";
            }
        }

        // A flow, solvent or pressure limit setting, sent by hand or from the time table.
        static bool PumpSetting(string name, string value)
        {
            switch (name)
            {
                case "VALUE":
                    float flow = float.Parse(value, En);
                    if (flow < 0 || flow > 10)
                        return false;
                    _Flow = flow;
                    return true;
                case "SOLV":
                    float[] s = value.Split(',').Select(v => float.Parse(v, En)).ToArray();
                    if (s.Length != 3 || s.Any(v => v < 0) || s.Sum() > 100)
                        return false;
                    _Solv = new[] { s[0], s[1], s[2], 100 - s.Sum() };
                    _On = true;
                    return true;
                case "MIN":
                    _Min = float.Parse(value, En);
                    return true;
                case "MAX":
                    _Max = float.Parse(value, En);
                    return true;
            }
            return false;
        }

        // The time table's lines whose time has come, in their order.
        static void RunTable()
        {
            if (_TableState != "RUN")
                return;
            while (_NextLine < _Table.Count && _Table[_NextLine].Key <= _Run.Elapsed.TotalSeconds)
            {
                string line = _Table[_NextLine++].Value;
                PumpSetting(line.Split('=')[0].ToUpperInvariant(), Value(line));
            }
        }

        static string Sampler(string cmd)
        {
            if (_SamplerState == "RUNNING" && _Injecting.Elapsed.TotalSeconds >= 1)
                _SamplerState = "INJECTED";
            string name = cmd.Split('=')[0].ToUpperInvariant();
            switch (name)
            {
                case "ASK":
                    return string.Format(En, "STATUS({0})VOLUME({1})VIAL({2})LAST({3})TIME({4})REPEATS({5})ELAPSED({6})OVEN(25)SETUP(0)SYRINGE(0)",
                        _SamplerState, _Volume, _Vial, _Last, _Time, _Repeat, (int)_Injecting.Elapsed.TotalSeconds);
                case "ID":
                    return "LC5100";
                case "VIAL": _Vial = int.Parse(Value(cmd)); return "OK";
                case "LAST": _Last = int.Parse(Value(cmd)); return "OK";
                case "REPEAT": _Repeat = int.Parse(Value(cmd)); return "OK";
                case "TIME": _Time = int.Parse(Value(cmd)); return "OK";
                case "LOOP": int.Parse(Value(cmd)); return "OK";
                case "VOLUME": _Volume = float.Parse(Value(cmd), En); return "OK";
                case "PROG":
                    _Programmed = true;
                    _Injection = 0;
                    return "OK";
                case "START":
                    if (!_Programmed)
                        return "ERROR";
                    _SamplerState = "START";
                    return "OK";
                case "READY":
                    return _SamplerState == "RUNNING" ? "ERROR" : "OK";
                case "STOP":
                    _Programmed = false;
                    _SamplerState = "READY";
                    _Injecting.Reset();
                    return "OK";
                case "INJECT":
                    return Inject();
                case "INJECTION":
                    if (!_Programmed || _SamplerState == "RUNNING")
                        return "ERROR";
                    // After an injection the program goes on: the vial's next injection, else the next vial.
                    if (_SamplerState == "INJECTED" && ++_Injection > _Repeat)
                    {
                        _Injection = 0;
                        if (++_Vial > _Last)
                            return "ERROR";
                    }
                    return Inject();
            }
            return "ERROR";
        }

        static string Inject()
        {
            if (_SamplerState == "RUNNING")
                return "ERROR";
            _SamplerState = _Vial < 1 || _Vial > _Vials ? "NOVIAL" : "RUNNING";
            _Injecting.Restart();
            return "OK";
        }
    }
}
