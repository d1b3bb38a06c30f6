using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Suite.Tests
{
    /// <summary>
    /// A temporary working folder, made the current one, for tests that reach a device stand-in
    /// through socat: COMn in that folder is one end of a pseudo-terminal pair, the stand-in the
    /// other. The socat processes are ended (and with them the stand-ins, whose input closes), the
    /// working folder put back and the folder removed afterwards.
    /// </summary>
    public abstract class StandInFolder : IDisposable
    {
        private readonly string OldFolder = Environment.CurrentDirectory;
        private readonly List<Process> Processes = new List<Process>();
        protected readonly string Folder;

        protected StandInFolder(string name)
        {
            Folder = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        public virtual void Dispose()
        {
            foreach (Process p in Processes)
            {
                p.Kill();
                p.WaitForExit();
            }
            Environment.CurrentDirectory = OldFolder;
            Directory.Delete(Folder, true);
        }

        /// <summary>A file of the build output (the programs, plug-ins and stand-ins).</summary>
        protected static string Out(string file) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);

        /// <summary>The socat address that runs a stand-in program of the build output.</summary>
        protected static string StandIn(string program, string arguments = "") => "\"EXEC:mono " + Out(program) + (arguments == "" ? "" : " " + arguments) + "\"";

        protected void Socat(string arguments)
        {
            Processes.Add(Process.Start(new ProcessStartInfo("socat", arguments) { UseShellExecute = false, WorkingDirectory = Folder }));
        }

        /// <summary>Links <paramref name="port"/> in the working folder to <paramref name="device"/>
        /// (a socat address; null: nobody answers) and waits up to 5 s for the link.</summary>
        protected bool SerialLine(string port, string device)
        {
            Socat("pty,raw,echo=0,link=" + port + " " + (device ?? "pty,raw,echo=0"));
            for (int i = 0; i < 50 && !File.Exists(port); i++)
                Thread.Sleep(100);
            return File.Exists(port);
        }
    }
}
