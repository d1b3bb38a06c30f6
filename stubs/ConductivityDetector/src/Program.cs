// Stand-in for the conductivity detector that ConductivityControl (024) drives over a serial line.
// It is not the device: it answers the driver's commands "@CMD arg!" on its standard input and
// output from its own state, so socat can put it on the device end of a pseudo-terminal:
//   socat pty,raw,echo=0,link=COM7 EXEC:"mono out/ConductivityDetector.exe"
// Set commands (SRNG range 0-16, STMP temperature 0-99, SRVS and EXAZ 0/1) answer "@OK!", queries
// (GRNG, GTMP, GRVS) answer "@value!", anything else "@ER!". It ends when its input closes.
using System;
using System.IO;
using System.Text;

namespace ConductivityDetector
{
    static class Program
    {
        static int Range = 4, Temperature = 35, Reverse = 0;

        static void Main()
        {
            Stream input = Console.OpenStandardInput(), output = Console.OpenStandardOutput();
            StringBuilder frame = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                if (b == '@')
                    frame.Clear();
                else if (b != '!')
                    frame.Append((char)b);
                else
                {
                    byte[] answer = Encoding.ASCII.GetBytes("@" + Answer(frame.ToString()) + "!");
                    output.Write(answer, 0, answer.Length);
                    output.Flush();
                    frame.Clear();
                }
            }
        }

        static string Answer(string command)
        {
            string[] parts = command.Split(' ');
            int value = 0;
            bool hasValue = parts.Length == 2 && int.TryParse(parts[1], out value);
            switch (parts[0])
            {
                case "GRNG": return Range.ToString();
                case "GTMP": return Temperature.ToString();
                case "GRVS": return Reverse.ToString();
                case "SRNG": if (hasValue && value >= 0 && value <= 16) { Range = value; return "OK"; } break;
                case "STMP": if (hasValue && value >= 0 && value <= 99) { Temperature = value; return "OK"; } break;
                case "SRVS": if (hasValue && (value == 0 || value == 1)) { Reverse = value; return "OK"; } break;
                case "EXAZ": if (hasValue && (value == 0 || value == 1)) return "OK"; break;
            }
            return "ER";
        }
    }
}
