/*
 * Shows a driver picker filled from the Components/DAD folder under the application's startup
 * directory and moves the picked driver's files into that directory. The designer builds the label
 * and the DeviceDriver switch, the constructor then widens the switch items, LoadDADDriver fills
 * the switch from the folder, and Install takes the file list that the switch exposes through
 * DriverFiles. ToString supplies the page's display text.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace CyteVan
{
    public partial class DADPage : UserControl
    {
        #region Konstruktor, Load und Install

        public DADPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so 200 replaces the 142 the designer sets; placed
            // before it, the designer value would win.
            DADDriverSwitch.ItemWitdh = 200;
        }

        // ----------------------------------------------------------------------------

        public override string ToString()
        {
            // Returns the localized resource text instead of the type name.
            return Properties.Strings.DADName;
        }

        // ----------------------------------------------------------------------------

        public void LoadDADDriver()
        {
            // Path.Combine: the picture in the folder is read by Image.FromFile, which MONO_IOMAP does not carry.
            DADDriverSwitch.LoadDriverDirectory(Path.Combine(Application.StartupPath, "Components", "DAD"));    
        }

        // -------------------------------------------------------

        public void Install()
        {
            string[] Driver; 

            // Any exception from reading DriverFiles ends Install silently, and nothing is moved.
            try
            {
                Driver = DADDriverSwitch.DriverFiles;

                // DADs verschieben
                foreach (string i in Driver)
                {
                    // Bestehendes Überschreiben fehlt ignorieren
                    try
                    {
                        // Moves each file (not a copy) to the startup directory under its own file
                        // name. If the move throws, for example because that name already exists
                        // there, the inner catch skips only that file and the loop continues.
                        File.Move(i, Application.StartupPath + "\\" + Path.GetFileName(i));
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
        }

        #endregion Konstruktor, Laden und Installation
    }
}
