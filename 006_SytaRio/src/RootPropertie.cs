/*
 * Edits the root settings of a configuration file in a Windows Forms panel: instrument picture,
 * data directory, remote control flag and the IQ and OQ texts. BeforShow copies the configuration
 * into the controls and into a private view object, then loads the picture. The browse buttons
 * change only the controls and that private view. OKButt_Click writes every setting back into the
 * configuration and raises OnHideMe, while the exit button raises OnHideMe without writing
 * anything, so BeforShow has to run before each showing to refresh the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SolbeVo;
using SolbeVo.Configuration;

namespace SytaRio
{
    /// <summary>
    /// Panel for the root configuration node; it edits the ConfigurationFile passed to the
    /// constructor in place, and only when OK is clicked.
    /// </summary>
    public class RootPropertie : UserControl, ConfigurationPropertieControl
    {
        private ConfigurationFile _Config;
        private Brush _Background;

        /// <summary>
        /// Working copy of the view that holds the picture path chosen here; OKButt_Click copies
        /// only its ImagePath into the configuration.
        /// </summary>
        private SolbeVo.Configuration.ConfigurationView _View;

        private Image _InstrumentImage;
        /// <summary>
        /// Path of the picture last handed to LoadImage, used to skip reloading the same file; it
        /// starts null, so a null view path on the first BeforShow loads nothing.
        /// </summary>
        private string _LoadedImagePath;

        public RootPropertie(ConfigurationFile cfg, bool bSuperUser)
        {
            InitializeComponent();

            _View = new SolbeVo.Configuration.ConfigurationView();
            _Config = cfg;
            SetupBackground();

            // IQ and OQ can be edited only by a super user; other users see them disabled.
            IQTextBox.Enabled = bSuperUser;
            OQTextBox.Enabled = bSuperUser;


        }
        private void SetupBackground()
        {

            // The brush is built once from the size at construction, so later resizing does not
            // rescale the gradient; 90 degrees makes it run from top to bottom.
            _Background = new System.Drawing.Drawing2D.LinearGradientBrush(
                        new Rectangle(0, 0, this.Width, this.Height),
                        Color.White, Color.White, 90.0f);

            System.Drawing.Drawing2D.ColorBlend cb = new System.Drawing.Drawing2D.ColorBlend();
            // With a height of 400 the first colour fills 0 to 26 px, blends into the second
            // colour up to 30 px, and the second colour fills the rest.
            cb.Positions = new[] { 0f, .065f, .075f, 1 };
            cb.Colors = new[]					
                { 
                      Color.FromArgb(240,39,126,158)				
                    , Color.FromArgb(240,39,126,158)				
                    , Color.FromArgb(240,184,197,204)	        	
                    , Color.FromArgb(240,184,197,204)				
                };

            ((System.Drawing.Drawing2D.LinearGradientBrush)_Background).InterpolationColors = cb;
        }
        private void HideMe()
        {
            // With no subscriber the call does nothing and the panel stays visible.
            if (OnHideMe != null)
            {
                OnHideMe(this);
            }
        }
        #region ConfigurationPropertieControl Members

        /// <summary>
        /// A true bReprocessView disables the directory, remote and picture inputs but leaves OK
        /// and the IQ and OQ boxes as they were, so OK still writes their current values back.
        /// </summary>
        public void BeforShow(bool bReprocessView)
        {

            // View

            if (_Config.View != null)
            {
                _View.ImagePath = _Config.View.ImagePath;
            }
            else
            {
                _View.ImagePath = null;
            }

            LoadImage();

            // Directories
            if (_Config.Directories == null)
            {
                // The default Data folder under the startup path is written into the configuration
                // itself, so it remains there even if the user leaves with the exit button.
                _Config.Directories = new ConfigurationDirectories();
                _Config.Directories.DataDirectory = Application.StartupPath + "\\Data";
            }
            if (_Config.Directories != null)
            {
                DataDirectoryEB.Text = _Config.Directories.DataDirectory != null ? _Config.Directories.DataDirectory : "";

            }

            if (_Config.Remoting != null)
            {
                RemoteControEnabledCB.Checked = _Config.Remoting.EnableRemoting;
            }
            else
            {
                RemoteControEnabledCB.Checked = false;
            }

            // With no qualification section the IQ and OQ boxes keep whatever text they held
            // before.
            if (_Config.Qualification != null)
            {
                IQTextBox.Text = _Config.Qualification.IQ;
                OQTextBox.Text = _Config.Qualification.OQ;
            }


            DataDirectoryEB.Enabled = !bReprocessView;
            RemoteControEnabledCB.Enabled = !bReprocessView;

            PicturePathEB.Enabled = !bReprocessView;
            PicturePathButt.Enabled = !bReprocessView;
            DataPathButt.Enabled = !bReprocessView;


        }
        /// <summary>
        /// Reloads only when the view path differs from the last one. The path is recorded before
        /// loading, so a path that fails to load is not tried again until it changes, and the
        /// failure only clears the picture box.
        /// </summary>
        private void LoadImage()
        {
            if (_View != null)
            {
                if (_LoadedImagePath != _View.ImagePath)
                {
                    _LoadedImagePath = _View.ImagePath;

                    PicturePathEB.Text = _LoadedImagePath;
                    try
                    {
                        _InstrumentImage = Image.FromFile(ConfigurationFile.GetPath(Application.StartupPath, _LoadedImagePath));

                        InstrumenPicturePB.Image = _InstrumentImage;
                    }
                    catch (Exception)
                    {
                        InstrumenPicturePB.Image = null;
                    }
                }
            }
        }
        public event ConfigurationElementManager.HidePropertie OnHideMe;

        /// <summary>
        /// Always false for this panel.
        /// </summary>
        public bool IsOnlyFunction()
        {
            return false;
        }


        #endregion

        private void OnPaint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            ConfigurationView.DrawRoundedRectangle(g, 0, 0, this.Width, this.Height, 35, _Background, null);

        }

        private void OnExit(object sender, System.EventArgs e)
        {
            HideMe();
        }

        private void OKButt_Click(object sender, EventArgs e)
        {
            // An empty data directory removes the section; the next BeforShow then recreates it
            // with the default Data folder.
            if (DataDirectoryEB.Text != "")
            {
                _Config.Directories = new ConfigurationDirectories();
                _Config.Directories.DataDirectory = DataDirectoryEB.Text;
            }
            else
            {
                _Config.Directories = null;
            }
            // The text box only decides whether a view is kept; the stored path comes from _View,
            // which BeforShow or the browse dialog set.
            if (PicturePathEB.Text != "")
            {
                // The configuration keeps its own view object and takes only the path from here,
                // so a later picture change leaves it untouched until OK.
                if (_Config.View == null)
                {
                    _Config.View = new SolbeVo.Configuration.ConfigurationView();
                }
                _Config.View.ImagePath = _View.ImagePath;
            }
            else
            {
                _Config.View = null;
            }
            // An unchecked box removes the remoting section instead of storing false.
            if (RemoteControEnabledCB.Checked)
            {
                if (_Config.Remoting == null)
                {
                    _Config.Remoting = new ConfigurationRemoting();
                }
                _Config.Remoting.EnableRemoting = true;
            }
            else
            {
                _Config.Remoting = null;
            }
            // If either text is non-empty both are stored, even if one is empty; both empty
            // removes the section.
            if (IQTextBox.Text.Length > 0 || OQTextBox.Text.Length > 0)
            {
                _Config.Qualification = new ConfigurationQualification();
                _Config.Qualification.IQ = IQTextBox.Text;
                _Config.Qualification.OQ = OQTextBox.Text;
            }
            else
            {
                _Config.Qualification = null;
            }


            // Hidden only after all sections are written.
            HideMe();

        }

        private void PicturePathButt_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // The combined entry comes first, so the dialog opens showing every supported picture
            // type.
            dlg.Filter = "Pictures|*.bmp;*.jpg;*.jpeg;*.jpe;*.png;*.gif;*.tif;*.wmf;*.ico";
            dlg.Filter += "|Bitmaps(*.bmp)|*.bmp";
            dlg.Filter += "|JPEG (Joint Photographic Export Group) (*.jpg;*.jpeg;*.jpe)|*.jpg;*.jpeg;*.jpe";
            dlg.Filter += "|PNG (Portable Network Graphic) (*.png)|*.png";
            dlg.Filter += "|GIF (Grafic Interchange Format) (*.gif)|*.gif";
            dlg.Filter += "|TIFF (Tag Image File Format) (*.tif)|*.tif";
            dlg.Filter += "|WMF (Windows Meta File) (*.wmf)|*.wmf";
            dlg.Filter += "|ICON (Windows Icon) (*.ico)|*.ico";

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (_View == null)
                {
                    _View = new SolbeVo.Configuration.ConfigurationView();
                }
                _View.ImagePath = dlg.FileName;
                LoadImage();
            }
        }

        private void DataPathButt_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            try
            {
                // Any exception from setting the starting folder to the typed text is ignored, and
                // the dialog still opens.
                dlg.SelectedPath = DataDirectoryEB.Text;
            }
            catch (Exception)
            {
            }

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Cancelling keeps the typed path; the new path reaches the configuration only
                // through OKButt_Click.
                DataDirectoryEB.Text = dlg.SelectedPath;
            }
        }

        #region Vom Designer verwaltet

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ExitButton ExitButton;
        private System.Windows.Forms.Label TitleLBL;
        private System.Windows.Forms.PictureBox InstrumenPicturePB;
        private System.Windows.Forms.Label InstrumentPictureLBL;
        private System.Windows.Forms.TextBox PicturePathEB;
        private System.Windows.Forms.Label PicturePathLBL;
        private System.Windows.Forms.Button PicturePathButt;
        private System.Windows.Forms.Label DataDirectoryLBL;
        private System.Windows.Forms.TextBox DataDirectoryEB;
        private System.Windows.Forms.Button DataPathButt;
        private System.Windows.Forms.Label RemoteControlLBL;
        private System.Windows.Forms.CheckBox RemoteControEnabledCB;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox IQTextBox;
        private System.Windows.Forms.Label IQLabel;
        private System.Windows.Forms.Label OQLabel;
        private System.Windows.Forms.TextBox OQTextBox;


        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RootPropertie));
            this.TitleLBL = new System.Windows.Forms.Label();
            this.InstrumentPictureLBL = new System.Windows.Forms.Label();
            this.PicturePathEB = new System.Windows.Forms.TextBox();
            this.PicturePathLBL = new System.Windows.Forms.Label();
            this.PicturePathButt = new System.Windows.Forms.Button();
            this.DataDirectoryLBL = new System.Windows.Forms.Label();
            this.DataDirectoryEB = new System.Windows.Forms.TextBox();
            this.DataPathButt = new System.Windows.Forms.Button();
            this.RemoteControlLBL = new System.Windows.Forms.Label();
            this.RemoteControEnabledCB = new System.Windows.Forms.CheckBox();
            this.ExitButton = new SytaRio.ExitButton();
            this.InstrumenPicturePB = new System.Windows.Forms.PictureBox();
            this.OKButt = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.IQTextBox = new System.Windows.Forms.TextBox();
            this.IQLabel = new System.Windows.Forms.Label();
            this.OQLabel = new System.Windows.Forms.Label();
            this.OQTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.InstrumenPicturePB)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLBL
            // 
            this.TitleLBL.AccessibleDescription = null;
            this.TitleLBL.AccessibleName = null;
            resources.ApplyResources(this.TitleLBL, "TitleLBL");
            this.TitleLBL.ForeColor = System.Drawing.Color.White;
            this.TitleLBL.Name = "TitleLBL";
            // 
            // InstrumentPictureLBL
            // 
            this.InstrumentPictureLBL.AccessibleDescription = null;
            this.InstrumentPictureLBL.AccessibleName = null;
            resources.ApplyResources(this.InstrumentPictureLBL, "InstrumentPictureLBL");
            this.InstrumentPictureLBL.Font = null;
            this.InstrumentPictureLBL.Name = "InstrumentPictureLBL";
            // 
            // PicturePathEB
            // 
            this.PicturePathEB.AccessibleDescription = null;
            this.PicturePathEB.AccessibleName = null;
            resources.ApplyResources(this.PicturePathEB, "PicturePathEB");
            this.PicturePathEB.BackgroundImage = null;
            this.PicturePathEB.Font = null;
            this.PicturePathEB.Name = "PicturePathEB";
            // 
            // PicturePathLBL
            // 
            this.PicturePathLBL.AccessibleDescription = null;
            this.PicturePathLBL.AccessibleName = null;
            resources.ApplyResources(this.PicturePathLBL, "PicturePathLBL");
            this.PicturePathLBL.Font = null;
            this.PicturePathLBL.Name = "PicturePathLBL";
            // 
            // PicturePathButt
            // 
            this.PicturePathButt.AccessibleDescription = null;
            this.PicturePathButt.AccessibleName = null;
            resources.ApplyResources(this.PicturePathButt, "PicturePathButt");
            this.PicturePathButt.BackgroundImage = null;
            this.PicturePathButt.Font = null;
            this.PicturePathButt.Name = "PicturePathButt";
            this.PicturePathButt.UseVisualStyleBackColor = true;
            this.PicturePathButt.Click += new System.EventHandler(this.PicturePathButt_Click);
            // 
            // DataDirectoryLBL
            // 
            this.DataDirectoryLBL.AccessibleDescription = null;
            this.DataDirectoryLBL.AccessibleName = null;
            resources.ApplyResources(this.DataDirectoryLBL, "DataDirectoryLBL");
            this.DataDirectoryLBL.Font = null;
            this.DataDirectoryLBL.Name = "DataDirectoryLBL";
            // 
            // DataDirectoryEB
            // 
            this.DataDirectoryEB.AccessibleDescription = null;
            this.DataDirectoryEB.AccessibleName = null;
            resources.ApplyResources(this.DataDirectoryEB, "DataDirectoryEB");
            this.DataDirectoryEB.BackgroundImage = null;
            this.DataDirectoryEB.Font = null;
            this.DataDirectoryEB.Name = "DataDirectoryEB";
            // 
            // DataPathButt
            // 
            this.DataPathButt.AccessibleDescription = null;
            this.DataPathButt.AccessibleName = null;
            resources.ApplyResources(this.DataPathButt, "DataPathButt");
            this.DataPathButt.BackgroundImage = null;
            this.DataPathButt.Font = null;
            this.DataPathButt.Name = "DataPathButt";
            this.DataPathButt.UseVisualStyleBackColor = true;
            this.DataPathButt.Click += new System.EventHandler(this.DataPathButt_Click);
            // 
            // RemoteControlLBL
            // 
            this.RemoteControlLBL.AccessibleDescription = null;
            this.RemoteControlLBL.AccessibleName = null;
            resources.ApplyResources(this.RemoteControlLBL, "RemoteControlLBL");
            this.RemoteControlLBL.Font = null;
            this.RemoteControlLBL.Name = "RemoteControlLBL";
            // 
            // RemoteControEnabledCB
            // 
            this.RemoteControEnabledCB.AccessibleDescription = null;
            this.RemoteControEnabledCB.AccessibleName = null;
            resources.ApplyResources(this.RemoteControEnabledCB, "RemoteControEnabledCB");
            this.RemoteControEnabledCB.BackgroundImage = null;
            this.RemoteControEnabledCB.Font = null;
            this.RemoteControEnabledCB.Name = "RemoteControEnabledCB";
            this.RemoteControEnabledCB.UseVisualStyleBackColor = true;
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
            this.ExitButton.Click += new System.EventHandler(this.OnExit);
            // 
            // InstrumenPicturePB
            // 
            this.InstrumenPicturePB.AccessibleDescription = null;
            this.InstrumenPicturePB.AccessibleName = null;
            resources.ApplyResources(this.InstrumenPicturePB, "InstrumenPicturePB");
            this.InstrumenPicturePB.BackColor = System.Drawing.Color.White;
            this.InstrumenPicturePB.BackgroundImage = null;
            this.InstrumenPicturePB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InstrumenPicturePB.Font = null;
            this.InstrumenPicturePB.ImageLocation = null;
            this.InstrumenPicturePB.Name = "InstrumenPicturePB";
            this.InstrumenPicturePB.TabStop = false;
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
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // IQTextBox
            // 
            this.IQTextBox.AccessibleDescription = null;
            this.IQTextBox.AccessibleName = null;
            resources.ApplyResources(this.IQTextBox, "IQTextBox");
            this.IQTextBox.BackgroundImage = null;
            this.IQTextBox.Font = null;
            this.IQTextBox.Name = "IQTextBox";
            // 
            // IQLabel
            // 
            this.IQLabel.AccessibleDescription = null;
            this.IQLabel.AccessibleName = null;
            resources.ApplyResources(this.IQLabel, "IQLabel");
            this.IQLabel.Font = null;
            this.IQLabel.Name = "IQLabel";
            // 
            // OQLabel
            // 
            this.OQLabel.AccessibleDescription = null;
            this.OQLabel.AccessibleName = null;
            resources.ApplyResources(this.OQLabel, "OQLabel");
            this.OQLabel.Font = null;
            this.OQLabel.Name = "OQLabel";
            // 
            // OQTextBox
            // 
            this.OQTextBox.AccessibleDescription = null;
            this.OQTextBox.AccessibleName = null;
            resources.ApplyResources(this.OQTextBox, "OQTextBox");
            this.OQTextBox.BackgroundImage = null;
            this.OQTextBox.Font = null;
            this.OQTextBox.Name = "OQTextBox";
            // 
            // RootPropertie
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.OQLabel);
            this.Controls.Add(this.OQTextBox);
            this.Controls.Add(this.IQLabel);
            this.Controls.Add(this.IQTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.RemoteControEnabledCB);
            this.Controls.Add(this.RemoteControlLBL);
            this.Controls.Add(this.DataPathButt);
            this.Controls.Add(this.DataDirectoryEB);
            this.Controls.Add(this.DataDirectoryLBL);
            this.Controls.Add(this.PicturePathButt);
            this.Controls.Add(this.PicturePathLBL);
            this.Controls.Add(this.PicturePathEB);
            this.Controls.Add(this.InstrumentPictureLBL);
            this.Controls.Add(this.InstrumenPicturePB);
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.ExitButton);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "RootPropertie";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            ((System.ComponentModel.ISupportInitialize)(this.InstrumenPicturePB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }


}
