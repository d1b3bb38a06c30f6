using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ChrRuntime.DeviceControl
{
    /// <summary>
    /// The MultCom protocol over a plain TCP connection: the commands go out as text, and a reader
    /// thread hands what comes back to DataAvailable.
    /// </summary>
    public class NetworkMultComDevice : BaseMultComDevice
    {
        TcpClient _Client;
        NetworkStream _Stream;

        public NetworkMultComDevice(string NetworkAdress, int nNetworkPort)
        {
            myITyp = InterfaceTyp.NetworkMultCom;
            _Client = new TcpClient();
            _Client.Connect(IPAddress.Parse(NetworkAdress), nNetworkPort);
            _Stream = _Client.GetStream();
            new Thread(DataThread) { IsBackground = true }.Start();
            bIsWorking = true;
        }

        void DataThread()
        {
            byte[] b = new byte[1024];
            try
            {
                int n;
                while ((n = _Stream.Read(b, 0, b.Length)) > 0)
                    DataAvailable(Encoding.ASCII.GetString(b, 0, n));
            }
            catch (Exception) { }
        }

        protected override void SendStringOnPort(string output)
        {
            byte[] b = Encoding.ASCII.GetBytes(output);
            _Stream.Write(b, 0, b.Length);
        }

        public override void Close()
        {
            try
            {
                _Client.Close();
            }
            catch (Exception) { }
        }
    }
}
