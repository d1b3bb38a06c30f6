/*
 * Polls a joystick through the Windows multimedia API every 200 ms on a background thread that
 * starts at first idle. On close, the thread is stopped by clearing a flag and waiting for it to
 * end. A press of the configured button starts an acquisition, and changes in the button state are
 * mirrored onto a valve in the host's visualization.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using ChrPlug;
using System.Xml;
using GamePortStart.Properties;

namespace GamePortStart
{
	internal class Runtime : RuntimePlugIn
	{
		#region TYPES
		/// <summary>
		/// Field order and 32-bit sizes follow the winmm JOYINFO layout that joyGetPos fills: x, y
		/// and z positions, then the button bit mask.
		/// </summary>
		public struct JOYINFO
		{
			public int X;
			public int Y;
			public int Z;
			public int Buttons;
		}
		#endregion

		#region CONSTRUCTORS
		public Runtime()
		{
			_GamePortReadThread = new Thread(new ThreadStart(ReadGamePort));
			_bThreadRequiered = true;
			_Config = new ConfigurationData();
			_bGotZero = false;
		}
		#endregion

		#region FILE METHODS
		[DllImport("winmm.dll")]
		public static extern int joyGetPos(int uJoyID, ref JOYINFO pji);
		#endregion

		#region METHODS
		public override void OnFirstIdle()
		{
			_GamePortReadThread.Start();
		}
		public override void OnLoadConfiguration(XmlDocument Configuration)
		{
			_Config.Load(Configuration, true);
		}

		private void ReadGamePort()
		{
			JOYINFO Info = new JOYINFO();
			int nOld = (int)Info.Buttons;
			bool bNowStart;
			// Computed once when the thread starts; for example, ButtonNo 3 gives mask 4. A
			// ButtonNo loaded after the thread starts has no effect.
			int n = (int)Math.Pow(2, _Config.ButtonNo-1);

			while (_bThreadRequiered)
			{
				int ret = joyGetPos(_Config.JoyStick, ref Info);
				if (ret == 0)
				{
					// Makes the start edge-triggered: the button must be seen released before a
					// press fires, so holding it down starts only one acquisition.
					if (_bGotZero)
					{
						if ((Info.Buttons & n) == n)
						{
							StartAcuqisition();
							_bGotZero = false;
						}
					}
					else
					{
						_bGotZero = !((Info.Buttons & n) == n);
					}
				}


				// A change in any bit of the button word, not just the configured one, sends the
				// valve state again.
				if (nOld != Info.Buttons)
				{
					bNowStart = (Info.Buttons & n) == n;

					if (bNowStart)
					{
						CallUpdateVisualizationValve(_Config.ValveID, 1);
					}
					else
					{
						CallUpdateVisualizationValve(_Config.ValveID, 0);
					}
					nOld = Info.Buttons;
				}

				Thread.Sleep(200);
			}
		}

		private void StartAcuqisition()
		{
			if (IsAcquisitionMethodLoaded() && !IsCollectingRunning())
			{
				CallStartAcquisition();
			}
		}

		public override void OnClose()
		{
			_bThreadRequiered = false;
			while (_GamePortReadThread.IsAlive)
			{
				Thread.Sleep(100);
			}
		}
		#endregion

		#region VARIABLES
		private ConfigurationData _Config;
		private Thread _GamePortReadThread;
		private bool _bThreadRequiered;
		private bool _bGotZero;
		#endregion
	}
}
