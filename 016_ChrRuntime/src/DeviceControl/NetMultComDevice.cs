/*
 * Links a device to a channel served by MainForm. A System.Timers timer asks MainForm.GetRS for
 * input on the channel every 500 ms and hands the buffered text to DataAvailable whenever it is
 * not empty. Outgoing commands go through MainForm.SendRS, and Close stops and disposes the timer,
 * which ends the polling.
 */
#region Using Directives

using System;
using System.Text;
using System.Timers;

using ChrRuntime.DeviceControl;
using ChrRuntime.Properties;
#endregion

namespace ChrRuntime.DeviceControl
{
    public class NetMultComDevice : BaseMultComDevice
    {
        private System.Timers.Timer _NetBoxQueryTimer;
        private StringBuilder _InputStore;
        private short _sChannel;

        public NetMultComDevice(short sPort)
        {
            try
            {
                // Bestimmen des Typs
                myITyp = InterfaceTyp.NetMultCom;
             
                // Initialisierung
                _sChannel = sPort;
                _InputStore = new StringBuilder(1024);

                // QueryTimer, all 500 ms
                _NetBoxQueryTimer = new System.Timers.Timer(500);
                _NetBoxQueryTimer.Elapsed += new ElapsedEventHandler(OnPerformQuery);
                _NetBoxQueryTimer.Start();
                // bIsWorking is set only after the timer has started; any failure during setup
                // sets it to false and rethrows.
                bIsWorking = true;
			}
			catch (Exception ex)
			{
                bIsWorking = false;
				throw ex;
			}
        }

        // Query the device
        private void OnPerformQuery(Object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, not on the UI thread.
            MainForm.GetRS(_sChannel, _InputStore);
            if (_InputStore.Length > 0)
            {
                DataAvailable(_InputStore.ToString());
            }
        }

        public override void Close()
        {
            _NetBoxQueryTimer.Stop();
            _NetBoxQueryTimer.Dispose();
        }

        // Befehl senden
        protected override void SendStringOnPort(string output)
        {
                MainForm.SendRS(_sChannel, output);
        }
    }
}
