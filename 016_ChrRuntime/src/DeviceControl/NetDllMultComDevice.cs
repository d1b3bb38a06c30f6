/*
 * Polls a serial channel through MainForm every 500 ms and hands any received text to the base
 * class through DeviceDataAvaibale. Outgoing text goes out with MainForm.SendRS on the same
 * channel. The constructor starts the timer, and Close stops and disposes it before the base class
 * closes.
 */
using System;
using System.Text;
using RALRONEX;

namespace ChrRuntime.DeviceControl
{
	/// <summary>
	/// NetDllMultComDevice communicates with the Net Dll for multiple serial ports
	/// </summary>
	public class NetDllMultComDevice : BaseMultComDLLDevice
	{

		private System.Timers.Timer _NetBoxQueryTimer;
        private StringBuilder _InputStore = null;
        private short _sChannel = 0;

		public NetDllMultComDevice(string MultComDll, short Port, ConfigFileReader cfg) : base(MultComDll, Port, cfg)
		{
			try 
			{
				myITyp = InterfaceTyp.NetDLLMultCom;
                _sChannel = _sPort;
                _InputStore = new StringBuilder(1024);
				// Elapsed fires on a thread-pool thread every 500 ms until Close stops the timer.
				_NetBoxQueryTimer = new System.Timers.Timer(500);
				_NetBoxQueryTimer.Elapsed+=new System.Timers.ElapsedEventHandler(OnPerformQuery);
				_NetBoxQueryTimer.Start();
	
				bIsWorking = true;
				StartDeviceCommunication();

			} 
			catch (Exception e) 
			{
				bIsWorking = false;
				throw(e);
			}
		}

		private void OnPerformQuery(object sender, System.Timers.ElapsedEventArgs e)
		{
            MainForm.GetRS(_sChannel, _InputStore);
            // GetRS receives the same buffer on every tick, and the text is forwarded only when
            // the buffer is non-empty.
            if (_InputStore.Length > 0)
            {
                DeviceDataAvaibale(_InputStore.ToString());
            }
		}

		protected override void DeviceOutput(string s)
		{
            MainForm.SendRS(_sChannel, s);
		}

		public override void Close()
		{
			_NetBoxQueryTimer.Stop();
			_NetBoxQueryTimer.Dispose();
			base.Close();
		}
	}
}
