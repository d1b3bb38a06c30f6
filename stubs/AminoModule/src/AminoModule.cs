// Stand-in for the amino acid reaction module that the Amino plug-in (001) drives (not the
// device's firmware): it answers the plug-in's serial protocol on stdin/stdout, which socat links
// to a pseudo-terminal, e.g. in the runtime's working folder:
//   socat pty,raw,echo=0,link=COM3 "EXEC:mono out/AminoModule.exe"
// A command is a line ended by CR; every answer is "<text>" followed by CR and the prompt "*".
//   $STAT  -> state error valve loaded reactor column flow pressure runtime
//             (state S stop, I idle, H hold, R run, A aborted; valve W water, N ninhydrin)
//   $CMND S|H|R|E -> "<state 0>", or "<state 1>" when Hold or Run find no program loaded
//   $PCFG, $PPCO (start temperature and 11 time/temperature steps), $PPPU (flow, minimum and
//   maximum pressure), $PPAN (1, reactor temperature, valve on, valve off, autozero, 1)
//             -> "<OK>" once stored, "<ERR>" for a wrong parameter count
//   $LOAD  -> the stored column, pump and analysis programs become the loaded program: "<OK>"
//   $CLRP  -> drops the stored and loaded programs, "<ERR>" while a program runs
//   $VERS  -> the version, ended by ETX
// Its pump delivers the loaded flow in Hold and Run; the pressure is flow times the column's
// back-pressure (first argument, bar per ml/min, 40 if none). Column and reactor move 10 °C a
// second towards the loaded temperatures (towards room temperature without a program). It ends
// when its input closes.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace AminoModule
{
    static class Program
    {
        const double Room = 22, DegreesPerSecond = 10;
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        static readonly Stopwatch _Clock = Stopwatch.StartNew();
        static readonly Stopwatch _RunClock = new Stopwatch();
        static double _BackPressure = 40;
        static char _State = 'I';
        static double _Column = Room, _Reactor = Room;
        // Stored by $PPCO/$PPPU/$PPAN, made the loaded program by $LOAD.
        static double[] _ColumnProgram, _PumpProgram, _AnalysisProgram;
        static double[] _LoadedColumn, _LoadedPump, _LoadedAnalysis;
        static Stream _Out;

        static int Main(string[] args)
        {
            if (args.Length > 0)
                _BackPressure = double.Parse(args[0], Invariant);
            Stream input = Console.OpenStandardInput();
            _Out = Console.OpenStandardOutput();
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                    continue;
                }
                UpdateTemperatures();
                string answer = Answer(line.ToString().Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                line.Clear();
                if (answer == null)
                    continue;
                byte[] bytes = Encoding.ASCII.GetBytes(answer);
                _Out.Write(bytes, 0, bytes.Length);
                _Out.Flush();
            }
            return 0;
        }

        static bool Loaded => _LoadedPump != null;
        static double Flow => (_State == 'H' || _State == 'R') && Loaded ? _LoadedPump[0] : 0;

        static void UpdateTemperatures()
        {
            double step = _Clock.Elapsed.TotalSeconds * DegreesPerSecond;
            _Clock.Restart();
            _Column = Towards(_Column, Loaded ? _LoadedColumn[0] : Room, step);
            _Reactor = Towards(_Reactor, Loaded ? _LoadedAnalysis[1] : Room, step);
        }

        static double Towards(double value, double target, double step)
        {
            return Math.Abs(target - value) <= step ? target : value + Math.Sign(target - value) * step;
        }

        static string Answer(string[] c)
        {
            if (c.Length == 0)
                return null;
            switch (c[0])
            {
                case "$STAT":
                    string valve = Loaded && _LoadedAnalysis[2] == 0 ? "N" : "W";
                    double runtime = _State == 'R' ? _RunClock.Elapsed.TotalMinutes : 0;
                    return Reply(string.Format(Invariant, "{0} 0 {1} {2} {3:0.0} {4:0.0} {5:0.00} {6:0.0} {7:0.00}",
                        _State, valve, Loaded ? 1 : 0, _Reactor, _Column, Flow, Flow * _BackPressure, runtime));
                case "$CMND":
                    char code = c.Length > 1 ? c[1][0] : ' ';
                    if ((code == 'H' || code == 'R') && !Loaded)
                        return Reply(_State + " 1");
                    switch (code)
                    {
                        case 'S': _State = 'S'; break;
                        case 'H': _State = 'H'; break;
                        case 'R': _State = 'R'; _RunClock.Restart(); break;
                        case 'E': _State = 'A'; break;
                        default: return Reply(_State + " 1");
                    }
                    return Reply(_State + " 0");
                case "$PCFG":
                    return Reply(Numbers(c, 5) != null ? "OK" : "ERR");
                case "$PPCO":
                    return Store(ref _ColumnProgram, Numbers(c, 23));
                case "$PPPU":
                    return Store(ref _PumpProgram, Numbers(c, 3));
                case "$PPAN":
                    return Store(ref _AnalysisProgram, Numbers(c, 6));
                case "$LOAD":
                    if (_ColumnProgram == null || _PumpProgram == null || _AnalysisProgram == null)
                        return Reply("ERR");
                    _LoadedColumn = _ColumnProgram;
                    _LoadedPump = _PumpProgram;
                    _LoadedAnalysis = _AnalysisProgram;
                    return Reply("OK");
                case "$CLRP":
                    if (_State == 'R')
                        return Reply("ERR");
                    _ColumnProgram = _PumpProgram = _AnalysisProgram = null;
                    _LoadedColumn = _LoadedPump = _LoadedAnalysis = null;
                    return Reply("OK");
                case "$VERS":
                    return "<AMINO V1.04 16-02-2003>" + (char)3;
            }
            return Reply("ERR");
        }

        static string Reply(string text)
        {
            return "<" + text + ">\r*";
        }

        static string Store(ref double[] program, double[] values)
        {
            if (values == null)
                return Reply("ERR");
            program = values;
            return Reply("OK");
        }

        // The command's parameters as numbers, or null unless there are exactly count of them.
        static double[] Numbers(string[] c, int count)
        {
            double[] values = new double[c.Length - 1];
            for (int i = 1; i < c.Length; i++)
                if (!double.TryParse(c[i], NumberStyles.Float, Invariant, out values[i - 1]))
                    return null;
            return values.Length == count ? values : null;
        }
    }
}
