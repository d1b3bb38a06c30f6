/*
 * Links a multi-COM device to a remote endpoint over TCP. The constructor connects, starts a
 * background reader and then begins device communication; if connecting fails, it marks the device
 * not working and rethrows. The reader passes each received chunk upward as ASCII text, or as hex
 * text when IsBinaryOutput is set. Outgoing strings are encoded the same way before being written
 * to the shared stream. Close shuts the socket, which ends the reader's blocking Read, before base
 * cleanup runs.
 */
using System;
using System.Text;
using RALRONEX;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace ChrRuntime.DeviceControl
{
    public class NetworkDLLMultComDevice : BaseMultComDLLDevice
    {
        TcpClient _Client;
        NetworkStream _Stream;
        Thread _DataReadThread;

        public NetworkDLLMultComDevice(string MultComDll, short Port, ConfigFileReader cfg, string NetworkAdress, int nNetworkPort)
            : base(MultComDll, Port, cfg)
        {
            try
            {
                _Client = new TcpClient();
                _Client.Connect(IPAddress.Parse(NetworkAdress), nNetworkPort);
                // The stream has to exist before the reader thread starts, since DataThread reads
                // from it immediately.
                _Stream = _Client.GetStream();
                _DataReadThread = new Thread(new ThreadStart(DataThread));
                _DataReadThread.Start();
                bIsWorking = true;
                StartDeviceCommunication();
            }
            catch (System.Exception e)
            {
                bIsWorking = false;
                throw e;
            }
        }
        void DataThread()
        {
            byte[] b = new byte[1024];
            try
            {
                while (_Client.Connected)
                {
                    int ReadCount = _Stream.Read(b, 0, b.Length);
                    // A zero-byte read means the peer closed the connection, so the loop ends;
                    // errors from a closed socket are swallowed.
                    if (ReadCount <= 0)
                        break;
                    if (!IsBinaryOutput)
                        DeviceDataAvaibale(System.Text.Encoding.ASCII.GetString(b, 0, ReadCount));
                    else
                        DeviceDataAvaibale(ToHexASCII(b, ReadCount));
                }
            }
            catch (System.Exception) { }
        }
        protected override void DeviceOutput(string s)
        {
            try
            {
                if (_Client.Connected)
                {
                    byte[] b;
                    if (!IsBinaryOutput)
                        b = System.Text.Encoding.ASCII.GetBytes(s);
                    else
                        b = FromHexASCII(s);
                    _Stream.Write(b, 0, b.Length);
                }
            }
            catch (System.Exception) { }
        }
        public override void Close()
        {
            try
            {
                _Client.Close();
            }
            catch (System.Exception) { }
            base.Close();
        }
    }
}
