using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ChrDADLamp
{
	/// <summary>
	/// Shows the lamp and shutter state of the DAD's spectrometer and lets the user switch them
	/// while ChrRuntime is not running (ChrRuntime starts this program after it closes and ends it
	/// before it opens the DAD itself).
	/// </summary>
	public partial class LampShutter : Form
	{
		private bool bDADInitSuccesfull;

		#region external dll functions
		/// <summary>Declared as in ChrRuntime's MainForm; only the part of spec_data that the driver fills.</summary>
		[StructLayout(LayoutKind.Sequential)]
		private unsafe struct spec_data
		{
			public UInt16 us_scanlength;
			public fixed float f_darkdata[2048];
		}

		[DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
		private static extern short MmsInit([MarshalAs(UnmanagedType.Struct)] ref spec_data lpDest, ref long lpData);
		[DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
		private static extern void MmsSetShutter([MarshalAs(UnmanagedType.Bool)] bool bOpen);
		[DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
		private static extern void MmsSetLamp([MarshalAs(UnmanagedType.Bool)] bool bOn);
		[DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
		private static extern short MmsLampStatus();
		[DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
		private static extern short MmsShutterStatus();
		[DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
		private static extern void MmsExit();
		#endregion

		public LampShutter()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Opens the spectrometer. MmsInit signals success with a non-zero result; without it the
		/// switches stay disabled and the status line says why.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			spec_data SpecData = new spec_data();
			long l = 0;
			try
			{
				bDADInitSuccesfull = MmsInit(ref SpecData, ref l) != 0;
				StatusLBL.Text = bDADInitSuccesfull ? "" : "The spectrometer does not answer (MmsInit failed).";
			}
			catch (Exception ex)
			{
				StatusLBL.Text = "The spectrometer driver can not be loaded: " + ex.Message;
			}
			ShowState();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The lamp and shutter stay as they are; only the connection is released.
			if (bDADInitSuccesfull)
			{
				MmsExit();
				bDADInitSuccesfull = false;
			}
			base.OnFormClosed(e);
		}

		/// <summary>Reads the lamp and shutter state from the spectrometer and shows it.</summary>
		private void ShowState()
		{
			LampBTN.Enabled = bDADInitSuccesfull;
			ShutterBTN.Enabled = bDADInitSuccesfull;
			if (!bDADInitSuccesfull)
			{
				LampStateLBL.Text = "-";
				ShutterStateLBL.Text = "-";
				return;
			}
			bool bLampOn = MmsLampStatus() != 0;
			bool bShutterOpen = MmsShutterStatus() != 0;
			LampStateLBL.Text = bLampOn ? "On" : "Off";
			LampBTN.Text = bLampOn ? "Switch off" : "Switch on";
			ShutterStateLBL.Text = bShutterOpen ? "Open" : "Closed";
			ShutterBTN.Text = bShutterOpen ? "Close" : "Open";
		}

		private void OnLampClicked(object sender, EventArgs e)
		{
			MmsSetLamp(MmsLampStatus() == 0);
			ShowState();
		}

		private void OnShutterClicked(object sender, EventArgs e)
		{
			MmsSetShutter(MmsShutterStatus() == 0);
			ShowState();
		}
	}
}
