/*
 * Static entry points give the host a device picture, a display name, a new settings control, and
 * read or write access to that control's configuration string. The configuration calls cast their
 * object argument to GUI, so it must be the object GetGUI returned.
 */
using System;
using System.Drawing;


namespace PelneLia
{
    public class DriverGUI
    {
        public DriverGUI()
        {

        }

        public static System.Drawing.Image GetDeviceImage()
        {
            Image img = null;

            try
            {
              // A bare file name resolves against the current directory. If that load fails, the
              // System subfolder of the startup path is tried, and null is returned when both
              // fail.
              img = Image.FromFile("K2500.png");
              return img;
            }
            catch (System.Exception)
            {
          
              try
              {
                  Image im = Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "System", "K2500.png"));
                  return im;
              }
              catch (System.Exception)
              {}
          }
          return null;
        }

        public static string GetSourceName()
        {
            string gn = "PelneLia UV-Detector";
            return gn;
        }

        public static System.Windows.Forms.UserControl GetGUI()
        {
            System.Windows.Forms.UserControl gui = new GUI();
            return gui;
        }


        public static string OnGetConfiguration(object GUI)
        {
            string cfg = ((GUI)GUI).GetConfig();
            return cfg;
        }

        public static void OnSetConfiguration(string cfg, object GUI)
        {
            ((GUI)GUI).SetConfig(cfg);
        }

    }
}
