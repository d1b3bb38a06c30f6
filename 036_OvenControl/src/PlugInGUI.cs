/*
 * Lets the user pick a temperature driver DLL, enter a start temperature and two visualization
 * IDs, and edit settings specific to the chosen driver in a panel. The driver combo box is filled
 * only when it is first opened, from the DLLs in the application startup folder, skipping names on
 * a deny list and names already listed. Setting Driver, from code or from a user selection, loads
 * an OvenControler for the path, selects or adds its combo item, and places the driver's own input
 * control in DriverPropertyPanel. DriverParameter reads or writes that input control through the
 * loaded driver, so Driver must be set first.
 */
namespace OvenControl
{
    using System;
    using System.Windows.Forms;
    using System.IO;

    public class PlugInGUI : System.Windows.Forms.UserControl
    {
        #region temperature drivers

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label DriverLBL;
        private System.Windows.Forms.ComboBox DriverCB;
        private System.Windows.Forms.Label IsTemperatureVisIDLBL;
        private System.Windows.Forms.NumericUpDown IsVisualizationIDNUD;
        private System.Windows.Forms.Label StartTempLBL;
        private System.Windows.Forms.NumericUpDown TemperatureNUD;
        private System.Windows.Forms.Panel DriverPropertyPanel;
        private System.Windows.Forms.NumericUpDown IdealVisualizationIDNUD;
        private System.Windows.Forms.Label IdealVisualizationLBL;

        /// <summary>
        /// Stays true until the first drop-down has scanned the DLL folder, so the folder is
        /// scanned at most once per control instance.
        /// </summary>
        private bool _bFirstDropDown;
        /// <summary>
        /// True while the Driver setter runs, so the SelectedIndexChanged raised by SelectDriver
        /// does not call the setter again.
        /// </summary>
        private bool _bIsSelectingDriver;

        /// <summary>
        /// Input control returned by the current driver and shown in DriverPropertyPanel, or null;
        /// DriverParameter does nothing without it.
        /// </summary>
        private System.Windows.Forms.Control _CurrentDriverGUI;
        private OvenControler _CurrentDriver;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlugInGUI));
            this.DriverLBL = new System.Windows.Forms.Label();
            this.DriverCB = new System.Windows.Forms.ComboBox();
            this.IsTemperatureVisIDLBL = new System.Windows.Forms.Label();
            this.IsVisualizationIDNUD = new System.Windows.Forms.NumericUpDown();
            this.StartTempLBL = new System.Windows.Forms.Label();
            this.TemperatureNUD = new System.Windows.Forms.NumericUpDown();
            this.DriverPropertyPanel = new System.Windows.Forms.Panel();
            this.IdealVisualizationIDNUD = new System.Windows.Forms.NumericUpDown();
            this.IdealVisualizationLBL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.IsVisualizationIDNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdealVisualizationIDNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // DriverLBL
            // 
            this.DriverLBL.AccessibleDescription = null;
            this.DriverLBL.AccessibleName = null;
            resources.ApplyResources(this.DriverLBL, "DriverLBL");
            this.DriverLBL.Font = null;
            this.DriverLBL.Name = "DriverLBL";
            // 
            // DriverCB
            // 
            this.DriverCB.AccessibleDescription = null;
            this.DriverCB.AccessibleName = null;
            resources.ApplyResources(this.DriverCB, "DriverCB");
            this.DriverCB.BackgroundImage = null;
            this.DriverCB.Font = null;
            this.DriverCB.FormattingEnabled = true;
            this.DriverCB.Name = "DriverCB";
            this.DriverCB.SelectedIndexChanged += new System.EventHandler(this.OnDriverSelectionChanged);
            this.DriverCB.DropDown += new System.EventHandler(this.OnDropDownOpened);
            // 
            // IsTemperatureVisIDLBL
            // 
            this.IsTemperatureVisIDLBL.AccessibleDescription = null;
            this.IsTemperatureVisIDLBL.AccessibleName = null;
            resources.ApplyResources(this.IsTemperatureVisIDLBL, "IsTemperatureVisIDLBL");
            this.IsTemperatureVisIDLBL.Font = null;
            this.IsTemperatureVisIDLBL.Name = "IsTemperatureVisIDLBL";
            // 
            // IsVisualizationIDNUD
            // 
            this.IsVisualizationIDNUD.AccessibleDescription = null;
            this.IsVisualizationIDNUD.AccessibleName = null;
            resources.ApplyResources(this.IsVisualizationIDNUD, "IsVisualizationIDNUD");
            this.IsVisualizationIDNUD.Font = null;
            this.IsVisualizationIDNUD.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.IsVisualizationIDNUD.Name = "IsVisualizationIDNUD";
            this.IsVisualizationIDNUD.Value = new decimal(new int[] {
            25000,
            0,
            0,
            0});
            // 
            // StartTempLBL
            // 
            this.StartTempLBL.AccessibleDescription = null;
            this.StartTempLBL.AccessibleName = null;
            resources.ApplyResources(this.StartTempLBL, "StartTempLBL");
            this.StartTempLBL.Font = null;
            this.StartTempLBL.Name = "StartTempLBL";
            // 
            // TemperatureNUD
            // 
            this.TemperatureNUD.AccessibleDescription = null;
            this.TemperatureNUD.AccessibleName = null;
            resources.ApplyResources(this.TemperatureNUD, "TemperatureNUD");
            this.TemperatureNUD.DecimalPlaces = 1;
            this.TemperatureNUD.Font = null;
            this.TemperatureNUD.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.TemperatureNUD.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.TemperatureNUD.Name = "TemperatureNUD";
            this.TemperatureNUD.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // DriverPropertyPanel
            // 
            this.DriverPropertyPanel.AccessibleDescription = null;
            this.DriverPropertyPanel.AccessibleName = null;
            resources.ApplyResources(this.DriverPropertyPanel, "DriverPropertyPanel");
            this.DriverPropertyPanel.BackgroundImage = null;
            this.DriverPropertyPanel.Font = null;
            this.DriverPropertyPanel.Name = "DriverPropertyPanel";
            // 
            // IdealVisualizationIDNUD
            // 
            this.IdealVisualizationIDNUD.AccessibleDescription = null;
            this.IdealVisualizationIDNUD.AccessibleName = null;
            resources.ApplyResources(this.IdealVisualizationIDNUD, "IdealVisualizationIDNUD");
            this.IdealVisualizationIDNUD.Font = null;
            this.IdealVisualizationIDNUD.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.IdealVisualizationIDNUD.Name = "IdealVisualizationIDNUD";
            this.IdealVisualizationIDNUD.Value = new decimal(new int[] {
            25001,
            0,
            0,
            0});
            // 
            // IdealVisualizationLBL
            // 
            this.IdealVisualizationLBL.AccessibleDescription = null;
            this.IdealVisualizationLBL.AccessibleName = null;
            resources.ApplyResources(this.IdealVisualizationLBL, "IdealVisualizationLBL");
            this.IdealVisualizationLBL.Font = null;
            this.IdealVisualizationLBL.Name = "IdealVisualizationLBL";
            // 
            // PlugInGUI
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.IdealVisualizationIDNUD);
            this.Controls.Add(this.IdealVisualizationLBL);
            this.Controls.Add(this.DriverPropertyPanel);
            this.Controls.Add(this.TemperatureNUD);
            this.Controls.Add(this.StartTempLBL);
            this.Controls.Add(this.IsVisualizationIDNUD);
            this.Controls.Add(this.IsTemperatureVisIDLBL);
            this.Controls.Add(this.DriverCB);
            this.Controls.Add(this.DriverLBL);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "PlugInGUI";
            ((System.ComponentModel.ISupportInitialize)(this.IsVisualizationIDNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdealVisualizationIDNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// A DLL is skipped when its uppercased file name contains any of these uppercased entries
        /// anywhere, so "MyVisualizationTools.dll" is excluded because it contains "VISUALIZATION".
        /// </summary>
        private string[] _InvalidDlls = new string[] {
            "DirectX","Amino","ADPCI7","RALRONEX","SytaRio","SolbeVo","LorsaRia","ChrPlug","ChrRemote","QuasaLix",
            "EvtaVan","ChrVisual","DADView","ICSharpCode.SharpZipLib","Integrations Grid","LicensData","Link","mmsnt","MultiCalibView",
            "OnlineDecayRecalculator","OvenControl","PCCGO32","Tidas","Visualization"};

        public PlugInGUI()
        {
            InitializeComponent();
            _bFirstDropDown = true;
            _CurrentDriver = null;

            _bIsSelectingDriver = false;
            _CurrentDriverGUI = null;
        }

        /// <summary>
        /// NumericUpDown rejects values outside its Minimum and Maximum with an exception, so an
        /// out-of-range temperature fails here.
        /// </summary>
        public float InitTemperature
        {
            get
            {
                return (float)TemperatureNUD.Value;
            }
            set
            {
                TemperatureNUD.Value = (decimal)value;
            }
        }
        public int IsLabelID
        {
            get
            {
                return (int)IsVisualizationIDNUD.Value;
            }
            set
            {
                IsVisualizationIDNUD.Value = (decimal)value;
            }
        }
        public int IdealLabelID
        {
            get
            {
                return (int)IdealVisualizationIDNUD.Value;
            }
            set
            {
                IdealVisualizationIDNUD.Value = (decimal)value;
            }
        }
        /// <summary>
        /// With no driver item selected, the getter returns the combo text, which the setter fills
        /// with only the file name without folder or extension.
        /// </summary>
        public string Driver
        {
            get
            {
                if ((DriverCB.SelectedItem != null) && (DriverCB.SelectedItem is DriverDropDownItem))
                {
                    return (DriverCB.SelectedItem as DriverDropDownItem).DriverLocation;
                }
                return DriverCB.Text;
            }
            set
            {
                // Set before the combo is touched, so selection changes made below do not re-enter
                // this setter.
                _bIsSelectingDriver = true;

                Control GUI = null;
                string DriverName = Path.GetFileNameWithoutExtension(value);
                // The name is shown even if loading the driver fails below.
                DriverCB.Text = DriverName;
                // Any exception while loading leaves _CurrentDriver null, so the panel below is
                // cleared and left empty.
                try
                {
                    _CurrentDriver = new OvenControler(value);
                }
                catch (Exception )
                {
                    _CurrentDriver = null;
                }

                // The previous driver's control is removed even when the new load failed, so a
                // stale control never stays in the panel.
                DriverPropertyPanel.Controls.Clear();
                _CurrentDriverGUI = null;

                if (_CurrentDriver != null)
                {
                    SelectDriver(_CurrentDriver, value);
                    // GetInput may return null; the panel then stays empty and DriverParameter
                    // ignores reads and writes.
                    _CurrentDriverGUI = GUI = _CurrentDriver.Driver.GetInput();
                    if (GUI != null)
                    {
                        DriverPropertyPanel.Controls.Add(GUI);
                    }
                }
                _bIsSelectingDriver = false;
            }
        }

        /// <summary>
        /// Matches items by display text against DriverName, not by path: a second DLL reporting
        /// the same DriverName selects the first item. Otherwise it adds an item wrapping the
        /// already loaded driver.
        /// </summary>
        private void SelectDriver(OvenControler d, string Location)
        {
            object SelectedItem = null;
            foreach (object o in DriverCB.Items)
            {
                if (o.ToString() == d.Driver.DriverName)
                {
                    SelectedItem = o;
                    break;
                }
            }

            if (SelectedItem != null)
            {
                DriverCB.SelectedItem = SelectedItem;
                return;
            }

            DriverDropDownItem ddp = new DriverDropDownItem();
            ddp.Driver = d;
            ddp.DriverLocation = Location;

            DriverCB.Items.Add(ddp);
            DriverCB.SelectedItem = ddp;
        }

        /// <summary>
        /// A missing driver or input control, or any exception from the driver, makes the getter
        /// return null and the setter do nothing.
        /// </summary>
        public string DriverParameter
        {
            get
            {
                try
                {
                    if ((_CurrentDriverGUI != null) && (_CurrentDriver != null))
                    {
                        return _CurrentDriver.Driver.GetInputParameter(_CurrentDriverGUI);
                    }
                }
                catch (Exception )
                {
                }
                return null;
            }
            set
            {
                try
                {
                    if ((_CurrentDriverGUI != null) && (_CurrentDriver != null))
                    {
                        _CurrentDriver.Driver.SetInputParameter(_CurrentDriverGUI, value);
                    }
                }
                catch (Exception )
                {
                }
            }
        }

        /// <summary>
        /// An error listing the folder ends the scan silently; an error for one DLL skips only that
        /// DLL.
        /// </summary>
        private void OnDropDownOpened(object sender, EventArgs e)
        {
            if (!_bFirstDropDown)
            {
                return;
            }

            _bFirstDropDown = false;
            try
            {
                bool bAlreadyIn;
                DriverDropDownItem ddp;
                string[] Dlls = Directory.GetFiles(Application.StartupPath, "*.dll");
                foreach (string Dll in Dlls)
                {
                    if (IsIgnoredDll(Dll))
                    {
                        continue;
                    }

                    try
                    {
                        // Constructing the item loads the driver, so a DLL that cannot be loaded
                        // throws and is skipped.
                        ddp = new DriverDropDownItem(Dll);
                        bAlreadyIn = false;
                        // Compared by display name, so a driver already added by SelectDriver is
                        // not listed a second time.
                        foreach (object o in DriverCB.Items)
                        {
                            if (o.ToString() == ddp.ToString())
                            {
                                bAlreadyIn = true;
                                break;
                            }
                        }
                        if (!bAlreadyIn)
                        {
                            DriverCB.Items.Add(ddp);
                        }
                    }
                    catch (Exception )
                    {
                    }
                }
            }
            catch (Exception )
            {
            }
        }

        private bool IsIgnoredDll(string Dll)
        {
            string DllName = Path.GetFileNameWithoutExtension(Dll).ToUpper();
            foreach (string sInvalid in _InvalidDlls)
            {
                if (DllName.Contains(sInvalid.ToUpper()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Passes the chosen item's full path to the Driver setter; skipped while that setter is
        /// changing the selection itself.
        /// </summary>
        private void OnDriverSelectionChanged(object sender, EventArgs e)
        {
            if (!_bIsSelectingDriver)
            {
                Driver = (DriverCB.SelectedItem as DriverDropDownItem).DriverLocation;
            }
        }

        /// <summary>
        /// Combo item that pairs a DLL path with its loaded driver; ToString supplies the text
        /// shown in the list.
        /// </summary>
        private class DriverDropDownItem
        {
            public string DriverLocation;
            public OvenControler Driver;
            public DriverDropDownItem(string DriverDll)
            {
                DriverLocation = DriverDll;
                Driver = new OvenControler(DriverLocation);
            }
            /// <summary>
            /// Used by SelectDriver, which fills both fields with a driver it has already loaded,
            /// avoiding a second OvenControler.
            /// </summary>
            public DriverDropDownItem()
            {

            }
            /// <summary>
            /// For a path ending in "Heater.dll" whose driver reports an empty DriverName, the item
            /// shows "Heater".
            /// </summary>
            public override string ToString()
            {
                if ((Driver != null) && (Driver.Driver.DriverName != null) && (Driver.Driver.DriverName != ""))
                {
                    return Driver.Driver.DriverName;
                }
                return Path.GetFileNameWithoutExtension(DriverLocation);
            }
        }
        #endregion
    }
}
