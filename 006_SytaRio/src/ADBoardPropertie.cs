/*
 * Provides the settings panel for the A/D board: it shows the firmware version read from a native
 * library and hosts an embedded ADC source editor. The constructor builds the child controls,
 * keeps the configuration, builds the background brush and then asks the native library for a
 * version string. If no version is available, the firmware row is removed and the control is
 * shortened. `BeforShow` passes the reprocess flag and the configuration to the embedded editor.
 * OK asks that editor to store its data and closes the panel only if this succeeds; the exit
 * button closes it directly through the `OnHideMe` event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using SolbeVo.Configuration;
using ChrPlug;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;

namespace SytaRio
{
    public partial class ADBoardPropertie : UserControl, ConfigurationPropertieControl
    {
        /// <summary>
        /// Native call with no arguments that returns an ANSI string. If the DLL or its entry point
        /// cannot be loaded, the call throws, and `ReadFirmwareVersion` absorbs that.
        /// </summary>
        [DllImport("ADPCI7.dll", EntryPoint = "GetFirmwareVersion", CharSet = CharSet.Ansi)]
        public static extern string GetFirmwareVersion();
       

        /// <summary>
        /// The configuration is not read here; it is handed to the embedded ADC source control on
        /// every `BeforShow`.
        /// </summary>
        private ConfigurationFile _Config;
        private Brush _Background = null;
        /// <summary>
        /// Used only to look up the localized "InvalidInput" text that the OK handler shows.
        /// </summary>
        private ResourceManager _rm;
        public ADBoardPropertie(ConfigurationFile cfg)
            :base()
        {
           InitializeComponent();
           _Config = cfg;
            _rm = new ResourceManager("SytaRio.LocalStrings.Strings", Assembly.GetExecutingAssembly());
           // Runs after `InitializeComponent`, so the brush is sized from the control size applied
           // from resources. It also runs before any height reduction below.
           SetupBackground();
           string sVersion = ReadFirmwareVersion();
           // A null result means there is no usable version. Both labels are hidden, and the OK
           // button and the bottom edge move up by one label height; for example, a 13 px label
           // lifts OK by 13 px and makes the control 13 px shorter.
           if (sVersion == null)
           {
               FirmwareVersionLBL.Visible = false;
               FirmwareLBL.Visible = false;
               OKButt.Location = new Point(OKButt.Location.X, OKButt.Location.Y - FirmwareLBL.Height);
               this.Height -= FirmwareLBL.Height;
           }
           else
           {
               FirmwareVersionLBL.Text = sVersion;
           }
        }

        /// <summary>
        /// Treats an exception from the native call, a null result and an empty string the same
        /// way: each returns null.
        /// </summary>
        private string ReadFirmwareVersion()
        {
            try
            {
                string sResult = GetFirmwareVersion();
                if ((sResult != null) && (sResult.Length > 0))
                {
                    return sResult;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }


        private void SetupBackground()
        {
            _Background = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0,this.Width,this.Height), Color.White, Color.White, 90.0f);

            System.Drawing.Drawing2D.ColorBlend crBlend = new System.Drawing.Drawing2D.ColorBlend();
            // At 90 degrees the gradient runs top to bottom. With positions 0, 0.075, 0.09 and 1,
            // a 400 px tall brush is solid dark from 0 to 30 px, blends to light from 30 to 36 px,
            // and stays light below that, which forms the title band.
            crBlend.Positions = new float[] { 0.0f, 0.075f, 0.09f, 1.0f };
            crBlend.Colors = new Color[] { Color.FromArgb(240, 39, 126, 158),
                                           Color.FromArgb(240, 39, 126, 158),
                                           Color.FromArgb(240, 184, 197, 204),
                                           Color.FromArgb(240, 184, 197, 204)
                                           };
            ((System.Drawing.Drawing2D.LinearGradientBrush)_Background).InterpolationColors = crBlend;

        }

        #region ConfigurationPropertieControl Members

        public void BeforShow(bool bReprocessView)
        {
            // Nothing is loaded in this class itself; the embedded editor receives the flag and
            // the configuration each time before it is shown.
            ADCSourcePropertieControl.ReprocessView = bReprocessView;
            ADCSourcePropertieControl.Config = _Config;        

        }

        private void HideMe()
        {
            // Reads the handler field once, so the null check and the call use the same delegate
            // even if a subscriber is removed in between.
            ConfigurationElementManager.HidePropertie hp = _HideMeHandler;
            if (hp != null)
            {
                hp(this);
            }
        }

        public bool IsOnlyFunction()
        {
            return false;
        }

        #endregion

        private ConfigurationElementManager.HidePropertie _HideMeHandler;
        public event ConfigurationElementManager.HidePropertie OnHideMe
        {
            add
            {
                lock (this)
                {
                    // `Delegate.Remove` returns null once the last handler is gone, which is why
                    // `HideMe` checks for null before invoking.
                    _HideMeHandler = (ConfigurationElementManager.HidePropertie)Delegate.Combine(_HideMeHandler, value);
                }
               
            }
            remove
            {
                lock (this)
                {
                    _HideMeHandler = (ConfigurationElementManager.HidePropertie)Delegate.Remove(_HideMeHandler, value);
                }

            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADBoardPropertie));
            this.OKButt = new System.Windows.Forms.Button();
            this.ExitButton = new SytaRio.ExitButton();
            this.TitleLBL = new System.Windows.Forms.Label();
            this.ADCSourcePropertieControl = new ADCSourcePropertie();
            this.FirmwareLBL = new System.Windows.Forms.Label();
            this.FirmwareVersionLBL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OKButt
            // 
            this.OKButt.AccessibleDescription = null;
            this.OKButt.AccessibleName = null;
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.BackgroundImage = null;
            this.OKButt.Font = null;
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OKButt_Click);
            // 
            // ExitButton
            // 
            this.ExitButton.AccessibleDescription = null;
            this.ExitButton.AccessibleName = null;
            resources.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.BackColor = System.Drawing.Color.Transparent;
            this.ExitButton.BackgroundImage = null;
            this.ExitButton.Font = null;
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Click += new System.EventHandler(this.OnExitClicked);
            // 
            // TitleLBL
            // 
            this.TitleLBL.AccessibleDescription = null;
            this.TitleLBL.AccessibleName = null;
            resources.ApplyResources(this.TitleLBL, "TitleLBL");
            this.TitleLBL.ForeColor = System.Drawing.Color.White;
            this.TitleLBL.Name = "TitleLBL";
            // 
            // ADCSourcePropertieControl
            // 
            this.ADCSourcePropertieControl.AccessibleDescription = null;
            this.ADCSourcePropertieControl.AccessibleName = null;
            resources.ApplyResources(this.ADCSourcePropertieControl, "ADCSourcePropertieControl");
            this.ADCSourcePropertieControl.BackgroundImage = null;
            this.ADCSourcePropertieControl.Config = null;
            this.ADCSourcePropertieControl.Font = null;
            this.ADCSourcePropertieControl.Name = "ADCSourcePropertieControl";
            // 
            // FirmwareLBL
            // 
            this.FirmwareLBL.AccessibleDescription = null;
            this.FirmwareLBL.AccessibleName = null;
            resources.ApplyResources(this.FirmwareLBL, "FirmwareLBL");
            this.FirmwareLBL.Font = null;
            this.FirmwareLBL.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.FirmwareLBL.Name = "FirmwareLBL";
            // 
            // FirmwareVersionLBL
            // 
            this.FirmwareVersionLBL.AccessibleDescription = null;
            this.FirmwareVersionLBL.AccessibleName = null;
            resources.ApplyResources(this.FirmwareVersionLBL, "FirmwareVersionLBL");
            this.FirmwareVersionLBL.Font = null;
            this.FirmwareVersionLBL.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.FirmwareVersionLBL.Name = "FirmwareVersionLBL";
            // 
            // ADBoardPropertie
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.FirmwareVersionLBL);
            this.Controls.Add(this.FirmwareLBL);
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.ADCSourcePropertieControl);
            this.Controls.Add(this.ExitButton);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "ADBoardPropertie";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // Fills the whole client area as a rounded rectangle with a 35 radius, using the
            // gradient brush built in the constructor.
            ConfigurationView.DrawRoundedRectangle(g, 0, 0, this.Width, this.Height, 35.0f, _Background, null);
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            HideMe();
        }

        private void OKButt_Click(object sender, EventArgs e)
        {
            // `StoreControlData` returns false for invalid input. In that case the message is
            // shown and the panel stays open so the values can be corrected.
            bool bValid = ADCSourcePropertieControl.StoreControlData();
            if (!bValid)
            {
                MessageBox.Show(this, _rm.GetString("InvalidInput"), "Configurator",
                                                                     MessageBoxButtons.OK, 
                                                                     MessageBoxIcon.Hand);
                return;
            }
            HideMe();
        }
    }
}
