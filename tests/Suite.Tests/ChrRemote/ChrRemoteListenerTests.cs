using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ChrRemote;
using Xunit;

namespace ChrRemoteTests
{
    public class ChrRemoteListenerTests
    {
        // Points CHRREMOTE_PORT at a free loopback port, as a second runtime on one machine would.
        private static int UseFreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("CHRREMOTE_PORT", port.ToString());
            return port;
        }

        // Sends the lines on one connection and returns the answers, one a line.
        private static string[] Send(int port, params string[] lines)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" })
            {
                foreach (string line in lines)
                    writer.WriteLine(line);
                client.Client.Shutdown(SocketShutdown.Send);
                return reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        [Fact]
        public void LoadAndStartReachTheHandlersAndTheirAnswersComeBack_StopServiceRefusesClients()
        {
            int port = UseFreePort();
            string loaded = null;
            ChrRuntimeRemoteListener listener = new ChrRuntimeRemoteListener();
            listener.OnRemoteMethodLoad += file => { loaded = file; return true; };
            listener.OnRemoteMethodStart += () => false;
            Assert.True(listener.RegisterService("ChrRuntime@Lab1"));

            Assert.Equal(new[] { "True", "False" }, Send(port, "ChrRuntime@Lab1", "load /tmp/My Seq.csq", "start"));
            Assert.Equal("/tmp/My Seq.csq", loaded);

            ((ChrCommandListener)listener).StopService();
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
        }

        [Fact]
        public void OtherNameUnknownCommandOrFailingHandlerGetNoTrue()
        {
            int port = UseFreePort();
            bool locked = false;
            ChrRuntimeRemoteListener listener = new ChrRuntimeRemoteListener();
            listener.OnRemoteLock += () => locked = true;
            listener.OnRemoteMethodStop += () => { throw new InvalidOperationException(); };
            Assert.True(listener.RegisterService("ChrRuntime@Lab1"));
            try
            {
                Assert.Equal(new[] { "unknown service" }, Send(port, "ChrRuntime@Lab2"));
                // stop throws, abort has no handler, "run" is no command; the listener keeps serving.
                Assert.Equal(new[] { "False", "False", "False", "True" }, Send(port, "ChrRuntime@Lab1", "stop", "abort", "run", "lock"));
                Assert.True(locked);
            }
            finally
            {
                listener.StopService();
            }
        }
    }
}
