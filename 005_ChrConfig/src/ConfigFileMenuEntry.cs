/*
 * Shows one configuration file as a clickable menu tile. The constructor loads the file into a
 * ConfigurationFile, picks a display image and paints a tile whose background follows a
 * Normal/Hover/Selected state. Setting SelectMe shows the Save, Reload and Delete picture buttons
 * and narrows the image area. During load and save, the configuration's OnLoad/OnSave handlers
 * pass the XML to each plugin's configurator part, and Save also lets plugins edit the
 * configuration first. The host reacts to reloads, delete clicks and saves through OnNeedUpdate,
 * OnDeleteMe and OnSaved. For a non-superuser in GLP mode with a qualified configuration, the
 * buttons are removed and Saveable is false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SolbeVo.Configuration;
using System.Resources;
using System.Reflection;
using System.Xml;
using ChrPlug;

namespace ChrConfig
{
    public class ConfigFileMenuEntry : UserControl
    {
        #region Fields
        /// <summary>
        /// Signature shared by the three events; the argument is the entry that raises it.
        /// </summary>
        public delegate void ConfigFileEvent(ConfigFileMenuEntry c);

        /// <summary>
        /// Raised after a successful reload, because MyConfiguration then returns a new object.
        /// </summary>
        public event ConfigFileEvent OnNeedUpdate;
        /// <summary>
        /// Raised when the delete button is clicked; the entry removes neither itself nor the file.
        /// </summary>
        public event ConfigFileEvent OnDeleteMe;
        /// <summary>
        /// Raised by Save after the configuration is written, whether Save was called by the button
        /// or from outside.
        /// </summary>
        public event ConfigFileEvent OnSaved;

        /// <summary>
        /// Optional view tied to this entry; it is only read to check whether its property editor
        /// is open after a save.
        /// </summary>
        private SytaRio.ConfigurationView _AffiliatedView;

        /// <summary>
        /// Image area; it is 48 pixels narrower while selected, to leave room for the button
        /// column.
        /// </summary>
        private Rectangle _ImageRect;
        /// <summary>
        /// Caption band below the image, computed once in the constructor.
        /// </summary>
        private Rectangle _TextRect;

        private Font _InstrumenTextFont;
        private StringFormat _InstrumtAlign;

        private Brush _SelectedBackground;
        private Brush _HoverBackground;
        private Brush _Background;

        private ToolTip _ButtonHelp;

        /// <summary>
        /// False only when the constructor removes the buttons for a qualified configuration in GLP
        /// mode without superuser rights.
        /// </summary>
        private Boolean _bSaveable;

        private enum Status { Normal, Hover, Selected };
        private Status _MyStatus;
        /// <summary>
        /// Replaced by a new instance on reload, so holders of the old one learn of the change
        /// through OnNeedUpdate.
        /// </summary>
        private ConfigurationFile _MyConfiguration;
        private String _FileName;
        /// <summary>
        /// Scaled copy of _BaseImage sized for the current _ImageRect; when the selection changes,
        /// the old copy is disposed and a new one built.
        /// </summary>
        private Image _DisplayImage;
        /// <summary>
        /// Unscaled source image, so every rescale starts from the original rather than from a
        /// scaled copy.
        /// </summary>
        private Image _BaseImage;
        private String _InstrumenText;
        private System.Resources.ResourceManager _rm;

        private System.ComponentModel.IContainer components;
        private PictureBox SaveButtonPB;
        private PictureBox ReloadButtonPB;
        private PictureBox DeleteButtonPB;

        #endregion

        public ConfigFileMenuEntry(String FileName, Boolean bSuperUser, Boolean bIsGLP)
        {
            // Must run first: the rectangles below read Width and Height set there, and the
            // buttons must exist before they are hidden.
            InitializeComponent();
            this.DoubleBuffered = true;

            _AffiliatedView = null;

            // Source of the localized tooltip and message strings.
            _rm = new System.Resources.ResourceManager("ChrConfig.LocalStrings.Strings", Assembly.GetExecutingAssembly());

            _ButtonHelp = new ToolTip();
            // The buttons start hidden and appear only when SelectMe is set to true.
            this.SaveButtonPB.Hide();
            this.ReloadButtonPB.Hide();
            this.DeleteButtonPB.Hide();

            _bSaveable = true;

            // With the designer size of 170x116, 116/1.4 = 82.86 is truncated to 82, so the image
            // spans y 5 to 87 and the caption band gets the remaining 29 pixels.
            _ImageRect = new Rectangle(0, 5, this.Width, (Int32)(this.Height / 1.4f));
            _TextRect = new Rectangle(0, _ImageRect.Bottom, this.Width, this.Height - _ImageRect.Bottom);
            // The brushes are sized from the current Width and Height, so this call must follow
            // the size being set.
            SetupPaintingTools();

            this._FileName = FileName;
            _MyConfiguration = new ConfigurationFile();

            // The handlers are attached before Load so that plugins also take part in the initial
            // load.
            _MyConfiguration.OnLoad += new ConfigurationFile.ConfiguratorIOEvent(_MyConfiguration_OnLoad);
            _MyConfiguration.OnSave += new ConfigurationFile.ConfiguratorIOEvent(_MyConfiguration_OnSave);

            // This call is not inside a try, so an exception from Load leaves the constructor.
            _MyConfiguration.Load(FileName);

            // Image lookup tries the stored path first, then the same path under the application's
            // System folder, and finally the built-in default image.
            try
            {
                _BaseImage = Image.FromFile(_MyConfiguration.View.ImagePath);
            }
            catch (Exception e1)
            {
                try
                {
                    _BaseImage = Image.FromFile(Application.StartupPath + "\\System\\" + _MyConfiguration.View.ImagePath);
                }
                catch (Exception e2)
                {
                    _BaseImage = ChrConfig.Properties.Resources.DefaultInstrumentImage;
                }
            }

            _DisplayImage = SytaRio.ConfigurationView.GetScaledInstrumentImage(_BaseImage, _ImageRect.Size);



            // The caption is the bare file name, so for example "C:\cfg\Pump.xml" shows as "Pump".
            _InstrumenText = System.IO.Path.GetFileNameWithoutExtension(FileName);


            _MyStatus = Status.Normal;

            // Superusers always keep the buttons. Other users lose them only when GLP mode is on
            // and the configuration is qualified. Once removed from Controls, the Show calls in
            // SelectMe no longer display them.
            if (!bSuperUser)
            {
                if (bIsGLP && _MyConfiguration.IsQualificated)
                {
                    this.Controls.Remove(this.SaveButtonPB);
                    this.Controls.Remove(this.ReloadButtonPB);
                    this.Controls.Remove(this.DeleteButtonPB);
                    _bSaveable = false;
                }
            }
        }

        public Boolean Saveable
        {
            get
            {
                return _bSaveable;
            }
        }

        public SytaRio.ConfigurationView AffiliatedView
        {
            get
            {
                return _AffiliatedView;
            }
            set
            {
                _AffiliatedView = value;
            }
        }

        /// <summary>
        /// Loads any plugins not yet loaded, then hands the XML document being saved to every
        /// plugin that has a configurator part.
        /// </summary>
        private void _MyConfiguration_OnSave(System.Xml.XmlDocument operating)
        {
            LoadModules();
            if (_MyConfiguration.PlugInManager != null)
            {
                for (int i = 0; i < _MyConfiguration.PlugInManager.PlugIns.Count; i++)
                {
                    if (_MyConfiguration.PlugInManager.PlugIns[i].Module is ChrPlugIn)
                    {
                        if ((_MyConfiguration.PlugInManager.PlugIns[i].Module as ChrPlugIn).ConfiguratorPlugInPart != null)
                        {
                            (_MyConfiguration.PlugInManager.PlugIns[i].Module as ChrPlugIn).ConfiguratorPlugInPart.OnConfiguratorSave(operating);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load counterpart of _MyConfiguration_OnSave; it passes the XML document to
        /// OnConfiguratorLoad instead.
        /// </summary>
        void _MyConfiguration_OnLoad(System.Xml.XmlDocument operating)
        {
            LoadModules();
            if (_MyConfiguration.PlugInManager != null)
            {
                for (int i = 0; i < _MyConfiguration.PlugInManager.PlugIns.Count; i++)
                {
                    if (_MyConfiguration.PlugInManager.PlugIns[i].Module is ChrPlugIn)
                    {
                        if ((_MyConfiguration.PlugInManager.PlugIns[i].Module as ChrPlugIn).ConfiguratorPlugInPart != null)
                        {
                            (_MyConfiguration.PlugInManager.PlugIns[i].Module as ChrPlugIn).ConfiguratorPlugInPart.OnConfiguratorLoad(operating);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each plugin entry whose Module is not yet a ChrPlugIn gets one built from its
        /// PlugInPath. If that fails, Module becomes null, so the `is ChrPlugIn` checks in the
        /// callers skip the entry. Entries that are already loaded are left as they are.
        /// </summary>
        private void LoadModules()
        {
            if (_MyConfiguration != null)
            {
                if (_MyConfiguration.PlugInManager != null)
                {
                    for (int i = 0; i < _MyConfiguration.PlugInManager.PlugIns.Count; i++)
                    {
                        if (!(_MyConfiguration.PlugInManager.PlugIns[i].Module is ChrPlugIn))
                        {
                            try
                            {
                                _MyConfiguration.PlugInManager.PlugIns[i].Module = new ChrPlugIn(_MyConfiguration.PlugInManager.PlugIns[i].PlugInPath);
                            }
                            catch (Exception e) { _MyConfiguration.PlugInManager.PlugIns[i].Module = null; }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the caption font, a centred text format and the three state brushes used by
        /// OnPaint.
        /// </summary>
        private void SetupPaintingTools()
        {

            _InstrumenTextFont = new Font("Verdana", 10);
            _InstrumtAlign = new StringFormat();
            _InstrumtAlign.Alignment = StringAlignment.Center;
            _InstrumtAlign.LineAlignment = StringAlignment.Center;

            // The gradients run horizontally (angle 0) over a rectangle 35 pixels wider than the
            // control.
            _SelectedBackground = new LinearGradientBrush(new Rectangle(0, 0, this.Width + 35, this.Height), Color.White, Color.White, 0f);
            _HoverBackground = new LinearGradientBrush(new Rectangle(0, 0, this.Width + 35, this.Height), Color.FromArgb(50, 165, 212, 248), Color.LightCoral, 0f);
            _Background = new LinearGradientBrush(new Rectangle(0, 0, this.Width + 35, this.Height), Color.FromArgb(50, 165, 212, 248), Color.FromArgb(180, 165, 212, 248), 0f);

            // The selected brush fades from white at alpha 125 on the left edge to opaque white at
            // 40 % of the width, then stays opaque to the right.
            ColorBlend myBlend = new ColorBlend();
            myBlend.Positions = new float[] { 0.0f, 0.4f, 1.0f, };
            myBlend.Colors = new Color[] { Color.FromArgb(125, Color.White), Color.FromArgb(255, Color.White), Color.FromArgb(255, Color.White) };
            (_SelectedBackground as LinearGradientBrush).InterpolationColors = myBlend;

        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        private void InitializeComponent()
        {
            this.DeleteButtonPB = new System.Windows.Forms.PictureBox();
            this.ReloadButtonPB = new System.Windows.Forms.PictureBox();
            this.SaveButtonPB = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteButtonPB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReloadButtonPB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaveButtonPB)).BeginInit();
            this.SuspendLayout();
            // 
            // DeleteButtonPB
            // 
            this.DeleteButtonPB.Image = global::ChrConfig.Properties.Resources.DeleteConfig;
            this.DeleteButtonPB.Location = new System.Drawing.Point(118, 66);
            this.DeleteButtonPB.Name = "DeleteButtonPB";
            this.DeleteButtonPB.Size = new System.Drawing.Size(28, 28);
            this.DeleteButtonPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DeleteButtonPB.TabIndex = 2;
            this.DeleteButtonPB.TabStop = false;
            this.DeleteButtonPB.MouseLeave += new System.EventHandler(this.OnDeleteMouseLeaver);
            this.DeleteButtonPB.Click += new System.EventHandler(this.OnClick);
            this.DeleteButtonPB.MouseEnter += new System.EventHandler(this.OnDeleteMouseEnter);
            // 
            // ReloadButtonPB
            // 
            this.ReloadButtonPB.Image = global::ChrConfig.Properties.Resources.Reload;
            this.ReloadButtonPB.Location = new System.Drawing.Point(118, 36);
            this.ReloadButtonPB.Name = "ReloadButtonPB";
            this.ReloadButtonPB.Size = new System.Drawing.Size(28, 28);
            this.ReloadButtonPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ReloadButtonPB.TabIndex = 1;
            this.ReloadButtonPB.TabStop = false;
            this.ReloadButtonPB.MouseLeave += new System.EventHandler(this.OnReloadPBLeave);
            this.ReloadButtonPB.Click += new System.EventHandler(this.OnReload);
            this.ReloadButtonPB.MouseEnter += new System.EventHandler(this.OnReloadPBEnter);
            // 
            // SaveButtonPB
            // 
            this.SaveButtonPB.Image = global::ChrConfig.Properties.Resources.Save;
            this.SaveButtonPB.Location = new System.Drawing.Point(118, 6);
            this.SaveButtonPB.Name = "SaveButtonPB";
            this.SaveButtonPB.Size = new System.Drawing.Size(28, 28);
            this.SaveButtonPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.SaveButtonPB.TabIndex = 0;
            this.SaveButtonPB.TabStop = false;
            this.SaveButtonPB.MouseLeave += new System.EventHandler(this.OnPictureBoxMouseLeaver);
            this.SaveButtonPB.Click += new System.EventHandler(this.OnSaveConfiguration);
            this.SaveButtonPB.MouseHover += new System.EventHandler(this.OnSaveHover);
            this.SaveButtonPB.MouseEnter += new System.EventHandler(this.OnPictureBoxMouseEnter);
            // 
            // ConfigFileMenuEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.DeleteButtonPB);
            this.Controls.Add(this.ReloadButtonPB);
            this.Controls.Add(this.SaveButtonPB);
            this.DoubleBuffered = true;
            this.Name = "ConfigFileMenuEntry";
            this.Size = new System.Drawing.Size(170, 116);
            this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.DeleteButtonPB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReloadButtonPB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaveButtonPB)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Eventsverarbeitung
        /// <summary>
        /// The outline has a rounded top-left corner, square right corners and a bottom-left corner
        /// cut diagonally from (20, Height-1) to (0, Height-20). Any exception while painting is
        /// swallowed, leaving the tile partly drawn.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                GraphicsPath GP = new GraphicsPath();
                GP.AddArc(new Rectangle(0, 0, 10, 10), 180, 90);
                GP.AddLine(10, 0, this.Width - 1, 0);
                GP.AddLine(this.Width - 1, 0, this.Width - 1, this.Height - 1);
                GP.AddLine(this.Width - 1, this.Height - 1, 20, this.Height - 1);
                GP.AddLine(20, this.Height - 1, 0, this.Height - 20);
                GP.CloseAllFigures();

                g.SmoothingMode = SmoothingMode.HighQuality;
                switch (_MyStatus)
                {
                    case Status.Normal:
                        g.FillPath(_Background, GP);
                        g.DrawPath(new Pen(Color.FromArgb(100, Color.WhiteSmoke)), GP);
                        break;

                    case Status.Hover:
                        g.FillPath(_HoverBackground, GP);
                        g.DrawPath(new Pen(Color.FromArgb(200, Color.WhiteSmoke)), GP);
                        break;

                    case Status.Selected:
                        g.FillPath(_SelectedBackground, GP);
                        g.DrawPath(new Pen(Color.FromArgb(80, 80, 80)), GP);
                        break;
                }
                // Centres the scaled image in _ImageRect; for example, an 80-pixel-wide image in a
                // 122-pixel-wide area starts at x = 0 + 61 - 40 = 21.
                g.DrawImage(_DisplayImage, new Rectangle(_ImageRect.X + (_ImageRect.Width / 2) - (_DisplayImage.Width / 2), _ImageRect.Y + (_ImageRect.Height / 2) - (_DisplayImage.Height / 2), _DisplayImage.Width, _DisplayImage.Height));
                g.DrawString(_InstrumenText, _InstrumenTextFont, Brushes.Black, _TextRect, _InstrumtAlign);

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Hover changes the look only while the tile is not selected, so moving the mouse never
        /// clears a selection.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            if (_MyStatus != Status.Selected)
            {
                _MyStatus = Status.Hover;
                this.Invalidate();
            }
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            if (_MyStatus != Status.Selected)
            {
                _MyStatus = Status.Normal;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Setting true shows the buttons and narrows the image area by 48 pixels; setting false
        /// hides them and restores the full width. In both cases the display image is rebuilt from
        /// _BaseImage and the tile repainted. The getter reports only whether the state is
        /// Selected.
        /// </summary>
        public Boolean SelectMe
        {
            get
            {
                return _MyStatus == Status.Selected;
            }
            set
            {
                if (value)
                {
                    _MyStatus = Status.Selected;
                    _ImageRect = new Rectangle(0, 5, this.Width - (48), (Int32)(this.Height / 1.4f));
                    SaveButtonPB.Show();
                    ReloadButtonPB.Show();
                    DeleteButtonPB.Show();
                }
                else
                {
                    _MyStatus = Status.Normal;
                    _ImageRect = new Rectangle(0, 5, this.Width, (Int32)(this.Height / 1.4f));
                    SaveButtonPB.Hide();
                    ReloadButtonPB.Hide();
                    DeleteButtonPB.Hide();
                }
                // The previous scaled image is disposed before it is replaced, to release its GDI
                // resources.
                if (_DisplayImage != null)
                {
                    _DisplayImage.Dispose();
                }
                _DisplayImage = SytaRio.ConfigurationView.GetScaledInstrumentImage(_BaseImage, _ImageRect.Size);
                this.Invalidate();
            }
        }

        public ConfigurationFile MyConfiguration
        {
            get
            {
                return _MyConfiguration;
            }
        }

        public String LoadedFileName
        {
            get
            {
                return _FileName;
            }
        }

        /// <summary>
        /// Shows the save tooltip at the delete button's bottom-right corner and swaps in the
        /// highlighted image; the leave handler restores both.
        /// </summary>
        private void OnPictureBoxMouseEnter(object sender, EventArgs e)
        {
            _ButtonHelp.Show(_rm.GetString("SaveToolTip"), this, new Point(DeleteButtonPB.Bounds.Right, DeleteButtonPB.Bounds.Bottom));
            SaveButtonPB.Image = ChrConfig.Properties.Resources.SaveHover;
        }

        private void OnPictureBoxMouseLeaver(object sender, EventArgs e)
        {
            SaveButtonPB.Image = ChrConfig.Properties.Resources.Save;
            _ButtonHelp.Hide(this);
        }

        private void OnReloadPBLeave(object sender, EventArgs e)
        {
            ReloadButtonPB.Image = ChrConfig.Properties.Resources.Reload;
            _ButtonHelp.Hide(this);
        }

        private void OnReloadPBEnter(object sender, EventArgs e)
        {
            _ButtonHelp.Show(_rm.GetString("ReloadToolTip"), this, new Point(DeleteButtonPB.Bounds.Right, DeleteButtonPB.Bounds.Bottom));
            ReloadButtonPB.Image = ChrConfig.Properties.Resources.ReloadHover;
        }

        /// <summary>
        /// After a successful save, a message box tells the user the configuration was saved, with
        /// a warning instead when the affiliated view still has its property editor open. A failed
        /// save has already been reported inside Save.
        /// </summary>
        private void OnSaveConfiguration(object sender, EventArgs e)
        {
            Boolean bPropertieIsOpen = false;
            if (Save())
            {
                if (_AffiliatedView != null) bPropertieIsOpen = _AffiliatedView.PropertieIsOpen;

                if (!bPropertieIsOpen)
                {
                    MessageBox.Show(this, _rm.GetString("ConfigurationSaved"), "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, _rm.GetString("ConfigurationSavedPropertieOpen"), "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Lets plugins adjust the configuration, writes it to the loaded file name, then raises
        /// OnSaved. Exceptions from the plugin step are swallowed so that the write still happens.
        /// If writing fails, an error message is shown and the method returns false.
        /// </summary>
        public Boolean Save()
        {
            try
            {


                try
                {
                    if (_MyConfiguration.LCExtenstion != null)
                    {
                        // The LC extension list is emptied before the plugins'
                        // OnEditCofigurationBeforSave calls run.
                        _MyConfiguration.LCExtenstion.LCExtension.Clear();
                    }
                    LoadModules();
                    if (_MyConfiguration.PlugInManager != null)
                    {
                        for (int i = 0; i < _MyConfiguration.PlugInManager.PlugIns.Count; i++)
                        {
                            if (_MyConfiguration.PlugInManager.PlugIns[i].Module is ChrPlugIn)
                            {
                                if ((_MyConfiguration.PlugInManager.PlugIns[i].Module as ChrPlugIn).ConfiguratorPlugInPart != null)
                                {
                                    (_MyConfiguration.PlugInManager.PlugIns[i].Module as ChrPlugIn).ConfiguratorPlugInPart.OnEditCofigurationBeforSave(_MyConfiguration);
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
                _MyConfiguration.Save(_FileName);
                if (OnSaved != null)
                {
                    OnSaved(this);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(_rm.GetString("SaveErrorPart1") + _FileName + _rm.GetString("SaveErrorPart2") + e.Message, "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// After the user confirms, a fresh ConfigurationFile with the same handlers is loaded from
        /// disk. If loading or an OnNeedUpdate handler throws, the previous object is restored and
        /// the error shown, so OnNeedUpdate completes only on success.
        /// </summary>
        private void OnReload(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, _rm.GetString("ReloadMsgPart1") + System.IO.Path.GetFileName(_FileName) + _rm.GetString("ReloadMsgPart2"), "Configuration",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ConfigurationFile previousConfiguration = _MyConfiguration;
                try
                {
                    _MyConfiguration = new ConfigurationFile();

                    _MyConfiguration.OnLoad += new ConfigurationFile.ConfiguratorIOEvent(_MyConfiguration_OnLoad);
                    _MyConfiguration.OnSave += new ConfigurationFile.ConfiguratorIOEvent(_MyConfiguration_OnSave);

                    _MyConfiguration.Load(_FileName);

                    if (OnNeedUpdate != null) OnNeedUpdate(this);
                }
                catch (Exception ex)
                {
                    _MyConfiguration = previousConfiguration;
                    MessageBox.Show(this, ex.Message, "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void OnDeleteMouseEnter(object sender, EventArgs e)
        {
            DeleteButtonPB.Image = ChrConfig.Properties.Resources.DeleteConfigHover;
            _ButtonHelp.Show(_rm.GetString("DeleteToolTip"), this, new Point(DeleteButtonPB.Right, DeleteButtonPB.Bottom));
        }

        private void OnDeleteMouseLeaver(object sender, EventArgs e)
        {
            DeleteButtonPB.Image = ChrConfig.Properties.Resources.DeleteConfig;
            _ButtonHelp.Hide(this);
        }

        /// <summary>
        /// Only raises OnDeleteMe; any confirmation and the actual deletion are left to the
        /// subscriber.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            if (OnDeleteMe != null) OnDeleteMe(this);
        }
        #endregion

        private void OnSaveHover(object sender, EventArgs e)
        {

        }

    }
}
