/*
 * Static entry points that supply the device image, a display name and a new GUI control, and save
 * or load the configuration string through that control.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;

namespace JalbeRia
{
	/// <summary>
	/// Front end driver for the GUI - called by the driver
	/// </summary>
	public class DriverGUI
	{
		public DriverGUI()
		{

		}

		public static System.Drawing.Image GetDeviceImage()
		{
			try
			{
				// A relative path resolves against the current working directory, so a second
				// attempt uses the application's System folder.
				Image x = Image.FromFile("Welratra3115.png");
				return x;
			}
			catch
			{
				try
				{
					Image xx = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "System", "Welratra3115.png"));
					return xx;
				}
				catch
				{
					// Callers get null when neither location loads.
					return null;
				}
			}


		}
		public static string GetSourceName()
		{
			return "Jalberia Conductivity Detector";
		}

		public static UserControl GetGUI()
		{
			return new GUI();
		}

		// Save
		public static string OnGetConfiguration(object GUI)
		{
			// The object must be a GUI instance, such as one from GetGUI; otherwise the cast
			// throws.
			return ((GUI)GUI).GetConfig();	
		}

		// load
		public static void OnSetConfiguration(string cfg, object GUI)
		{
			((GUI)GUI).SetConfig(cfg);
		}
	}
}
