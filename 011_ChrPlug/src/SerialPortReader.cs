using System;
using System.IO.Ports;
using System.Threading;

namespace ChrPlug
{
    /// <summary>
    /// Mono's SerialPort never raises DataReceived. On Mono, StartOnMono runs a background thread
    /// that hands each arrival to the device's own DataReceived handler, as the event would,
    /// until the port closes; elsewhere it does nothing.
    /// </summary>
    public static class SerialPortReader
    {
        /// <param name="Waiting">When given, bytes are handed on only while it is true (a command awaits its answer).</param>
        public static void StartOnMono(SerialPort Port, SerialDataReceivedEventHandler Handler, Func<bool> Waiting = null)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return;
            new Thread(delegate ()
            {
                try
                {
                    while (Port.IsOpen)
                    {
                        if ((Waiting == null || Waiting()) && Port.BytesToRead > 0)
                            Handler(Port, null);
                        Thread.Sleep(10);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }
    }
}
