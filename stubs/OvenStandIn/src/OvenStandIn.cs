// Stand-in for the column ovens that the oven drivers drive (not the devices' firmware): a
// JetStream V2.2B (029) or a Mistral (031, SparkLink) oven answering its protocol on stdin/stdout,
// which socat links to a pseudo-terminal, e.g. in the driver's working folder:
//   socat pty,raw,echo=0,link=COM7 "EXEC:mono out/OvenStandIn.exe Mistral"
// Its temperature starts at room temperature (22 °C) and moves 5 °C a second towards the set
// point (towards room temperature while a Mistral oven is off). It ends when its input closes.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace OvenStandIn
{
    static class Program
    {
        const double Room = 22, DegreesPerSecond = 5;
        const byte STX = 2, ETX = 3, SOH = 1, ACK = 6, DLE = 0x10;

        static double _Temperature = Room, _SetPoint = Room;
        static bool _On = true, _LoggedIn;
        static readonly Stopwatch _Clock = Stopwatch.StartNew();
        static Stream _Out;

        static int Main(string[] args)
        {
            bool mistral = args.Length > 0 && args[0] == "Mistral";
            _On = !mistral;
            Stream input = Console.OpenStandardInput();
            _Out = Console.OpenStandardOutput();
            MemoryStream frame = new MemoryStream();
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                // A frame starts at STX (Mistral) or DLE (JetStream). A Mistral frame ends at ETX; a
                // JetStream frame after its length byte's count and ETX (a command or parameter byte
                // may equal DLE or ETX).
                if (frame.Length == 0 && b != (mistral ? STX : DLE))
                    continue;
                frame.WriteByte((byte)b);
                byte[] f = frame.ToArray();
                if (mistral ? b == ETX : f.Length > 2 && f.Length == f[2] + 4)
                {
                    frame.SetLength(0);
                    UpdateTemperature();
                    if (mistral)
                        Mistral(Encoding.ASCII.GetString(f, 1, f.Length - 2));
                    else
                        JetStream(f);
                    _Out.Flush();
                }
            }
            return 0;
        }

        static void UpdateTemperature()
        {
            double target = _On ? _SetPoint : Room;
            double step = _Clock.Elapsed.TotalSeconds * DegreesPerSecond;
            _Clock.Restart();
            _Temperature = Math.Abs(target - _Temperature) <= step ? target : _Temperature + Math.Sign(target - _Temperature) * step;
        }

        static void Write(params byte[] bytes)
        {
            _Out.Write(bytes, 0, bytes.Length);
        }

        // DLE SOH length command [parameter] ETX. Log-in is answered by its own frame (the unit is in
        // standby), the temperature by DLE SOH 3 command degrees tenths ETX, the rest by DLE ACK.
        // Before log-in nothing is answered.
        static void JetStream(byte[] f)
        {
            if (f[1] != SOH || f[f.Length - 1] != ETX)
                return;
            int tenths = (int)Math.Round(_Temperature * 10);
            switch (f[3])
            {
                case 1:
                    _LoggedIn = true;
                    Write(f);
                    break;
                case 2:
                    _LoggedIn = false;
                    Write(DLE, ACK);
                    break;
                case 0x10:
                    if (!_LoggedIn || f.Length < 6) return;
                    _SetPoint = f[4];
                    Write(DLE, ACK);
                    break;
                case 114:
                    if (!_LoggedIn) return;
                    Write(DLE, SOH, 3, 114, (byte)(tenths / 10), (byte)(tenths % 10), ETX);
                    break;
            }
        }

        // ID(2) AI(2) PFC(4) value(6): 116 switches on ('1') or off, 114 sets the set point, both
        // acknowledged by ACK; 1001 asks for the temperature (value "  0114", answered under PFC 114
        // as '0', five digits of tenths) or the version (other values, answered "   100": V1.00).
        static void Mistral(string m)
        {
            if (m.Length != 14)
                return;
            string value = m.Substring(8);
            switch (int.Parse(m.Substring(4, 4)))
            {
                case 116:
                    _On = value[5] == '1';
                    Write(ACK);
                    break;
                case 114:
                    _SetPoint = int.Parse(value.Trim());
                    Write(ACK);
                    break;
                case 1001:
                    string answer = value.Trim() == "0114" ? "0114" + "0" + ((int)Math.Round(_Temperature * 10)).ToString("00000") : "1001   100";
                    Write(Encoding.ASCII.GetBytes((char)STX + m.Substring(0, 4) + answer + (char)ETX));
                    break;
            }
        }
    }
}
