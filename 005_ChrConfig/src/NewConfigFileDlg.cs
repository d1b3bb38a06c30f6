/*
 * Modal dialog that asks for a new configuration's name and lets the user pick an image by
 * clicking the picture box. OK and Cancel are set as the accept and cancel buttons with matching
 * DialogResults, so the caller reads ConfigurationName and ImagePath after ShowDialog returns OK.
 * ImagePath stays null until an image file has been opened successfully.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ChrConfig
{
    public class NewConfigFileDlg : System.Windows.Forms.Form
    {
        #region Fields
        private System.ComponentModel.IContainer components;

        private PictureBox ImagePB;
        private TextBox FileNameEB;
        private Label FileNameLBL;
        private Label ImageLBL;
        private Button OKButt;
        private Button CancelButt;
        private Label HelpTextPB;

        /// <summary>
        /// Null until a chosen image loads, and reset to null when a chosen file fails to load.
        /// </summary>
        private String _ImagePath;
        #endregion

        #region Constructor

        /// <summary>
        /// Standardkonstruktor des NewConfigFileDlg
        /// </summary>
        public NewConfigFileDlg()
        {
            //
            // Erforderlich für die Unterstützung des Windows Forms-Designers
            //
            this.InitializeComponent();

            this._ImagePath = null;
            // Enter and Escape press OK and Cancel, and those buttons' DialogResult values close
            // the dialog with that result.
            this.AcceptButton = OKButt;
            this.AcceptButton.DialogResult = DialogResult.OK;
            this.CancelButton = CancelButt;
            this.CancelButt.DialogResult = DialogResult.Cancel;

        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung -
        /// der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChrConfig.NewConfigFileDlg));
            this.FileNameEB = new System.Windows.Forms.TextBox();
            this.FileNameLBL = new System.Windows.Forms.Label();
            this.ImageLBL = new System.Windows.Forms.Label();
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.HelpTextPB = new System.Windows.Forms.Label();
            this.ImagePB = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ImagePB)).BeginInit();
            this.SuspendLayout();
            // 
            // FileNameEB
            // 
            this.FileNameEB.AccessibleDescription = null;
            this.FileNameEB.AccessibleName = null;
            resources.ApplyResources(this.FileNameEB, "FileNameEB");
            this.FileNameEB.BackgroundImage = null;
            this.FileNameEB.Font = null;
            this.FileNameEB.Name = "FileNameEB";
            // 
            // FileNameLBL
            // 
            this.FileNameLBL.AccessibleDescription = null;
            this.FileNameLBL.AccessibleName = null;
            resources.ApplyResources(this.FileNameLBL, "FileNameLBL");
            this.FileNameLBL.Name = "FileNameLBL";
            // 
            // ImageLBL
            // 
            this.ImageLBL.AccessibleDescription = null;
            this.ImageLBL.AccessibleName = null;
            resources.ApplyResources(this.ImageLBL, "ImageLBL");
            this.ImageLBL.Name = "ImageLBL";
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
            // 
            // CancelButt
            // 
            this.CancelButt.AccessibleDescription = null;
            this.CancelButt.AccessibleName = null;
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.BackgroundImage = null;
            this.CancelButt.Font = null;
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // HelpTextPB
            // 
            this.HelpTextPB.AccessibleDescription = null;
            this.HelpTextPB.AccessibleName = null;
            resources.ApplyResources(this.HelpTextPB, "HelpTextPB");
            this.HelpTextPB.Name = "HelpTextPB";
            // 
            // ImagePB
            // 
            this.ImagePB.AccessibleDescription = null;
            this.ImagePB.AccessibleName = null;
            resources.ApplyResources(this.ImagePB, "ImagePB");
            this.ImagePB.BackgroundImage = null;
            this.ImagePB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ImagePB.Font = null;
            this.ImagePB.Image = global::ChrConfig.Properties.Resources.DefaultInstrumentImage;
            this.ImagePB.ImageLocation = null;
            this.ImagePB.Name = "ImagePB";
            this.ImagePB.TabStop = false;
            this.ImagePB.Click += new System.EventHandler(this.OnSelectImage);
            // 
            // NewConfigFileDlg
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.HelpTextPB);
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.ImageLBL);
            this.Controls.Add(this.FileNameLBL);
            this.Controls.Add(this.FileNameEB);
            this.Controls.Add(this.ImagePB);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewConfigFileDlg";
            ((System.ComponentModel.ISupportInitialize)(this.ImagePB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Events
        /// <summary>
        /// Opens a file dialog filtered to common image types, where the first filter entry
        /// combines all of them. If the chosen file cannot be loaded, the previous preview stays
        /// but ImagePath is cleared.
        /// </summary>
        private void OnSelectImage(object sender, EventArgs e)
        {
            OpenFileDialog OpenFile = new OpenFileDialog();
            OpenFile.Filter = "Pictures|*.bmp;*.jpg;*.jpeg;*.jpe;*.png;*.gif;*.tif;*.wmf;*.ico";
            OpenFile.Filter += "|Bitmaps(*.bmp)|*.bmp";
            OpenFile.Filter += "|JPEG (Joint Photographic Export Group) (*.jpg;*.jpeg;*.jpe)|*.jpg;*.jpeg;*.jpe";
            OpenFile.Filter += "|PNG (Portable Network Graphic) (*.png)|*.png";
            OpenFile.Filter += "|GIF (Grafic Interchange Format) (*.gif)|*.gif";
            OpenFile.Filter += "|TIFF (Tag Image File Format) (*.tif)|*.tif";
            OpenFile.Filter += "|WMF (Windows Meta File) (*.wmf)|*.wmf";
            OpenFile.Filter += "|ICON (Windows Icon) (*.ico)|*.ico";

            if (OpenFile.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    ImagePB.Image = Image.FromFile(OpenFile.FileName);
                    this._ImagePath = OpenFile.FileName;
                }
                catch (Exception ex) { this._ImagePath = null; }
            }
        }
        #endregion

        #region Properties
        public String ImagePath
        {
            get
            {
                return this._ImagePath;
            }
        }

        /// <summary>
        /// Returns the text box contents exactly as typed, without any check, so the value may be
        /// empty.
        /// </summary>
        public String ConfigurationName
        {
            get
            {
                return this.FileNameEB.Text;
            }
        }
        #endregion
    }
}
