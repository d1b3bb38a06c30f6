using System;
using System.IO.Ports;

namespace ChrRuntime.DeviceControl
{
    public class LocalMultComDevice : BaseMultComDevice
    {
        private SerialPort CommConnection = null;

        #region des BDE Devices
        public LocalMultComDevice(short sPort)
        {
            myITyp = InterfaceTyp.MultCom;
            try
            {
                CommConnection = new SerialPort("COM" + sPort.ToString(), 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
                // A threshold of 1 raises DataReceived for every byte, so text may arrive split
                // across several DataAvailable calls.
                // Mono has no threshold (the setter throws) and raises no DataReceived: there a
                // reader thread hands the answers on.
                bool bMono = Type.GetType("Mono.Runtime") != null;
                if (!bMono)
                    CommConnection.ReceivedBytesThreshold = 1;
                CommConnection.Open();
                // Subscribed only after Open succeeds, so a failed open leaves no handler
                // attached. The handler runs on a thread-pool thread, not the caller's thread.
                CommConnection.DataReceived += new SerialDataReceivedEventHandler(OnRs23D2ataAvaible);
                ChrPlug.SerialPortReader.StartOnMono(CommConnection, OnRs23D2ataAvaible);
                bIsWorking = true;
            }
            catch (Exception ex)
            {
                bIsWorking = false;
                // Rethrowing ex resets its stack trace; bIsWorking stays false so Close skips the
                // port.
                throw (ex);
            }
        }

        private void OnRs23D2ataAvaible(object sender, EventArgs e)
        {
            if (CommConnection.BytesToRead > 0)
            {
                DataAvailable(CommConnection.ReadExisting());
            }
        }
        public override void Close()
        {
            try
            {
                // Close errors are swallowed so shutdown never throws.
                if (bIsWorking) CommConnection.Close();
            }
            catch (Exception)
            {
            }
        }
        
        #endregion des BDE Devices

        protected override void SendStringOnPort(string output)
        {
            CommConnection.Write(output);
        }
    }

}
