/*
 * Shows one driver directory as a clickable row with a picture and the folder name. The
 * constructor lists the directory's files, shows the first image file among them or a built-in
 * fallback, and keeps the full list in _DriverFiles. Mouse enter and leave on the control, picture
 * or label set a hover flag and repaint, and OnPaint draws a highlight for hover or selection. A
 * mouse release on any of the three raises OnSelectMe. The Selected setter only repaints, so
 * whoever handles the event must set Selected.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.ComponentModel;

namespace CyteVan
{
	public class DeviceDriverEntry : UserControl
	{
        #region Deleagte

        public delegate void SelectMe(DeviceDriverEntry sender);
        /// <summary>
        /// Raised on mouse release and passes the entry itself.
        /// </summary>
        public event SelectMe OnSelectMe;

        #endregion

        #region Comps and Dispose

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Comps and Dispose
        #region Designer Generated Code

        private PictureBox DriverImagePB;
        private Label NameLBL;

        private void InitializeComponent()
        {
            this.DriverImagePB = new System.Windows.Forms.PictureBox();
            this.NameLBL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DriverImagePB)).BeginInit();
            this.SuspendLayout();
            // 
            // DriverImagePB
            // 
            this.DriverImagePB.Location = new System.Drawing.Point(14, 0);
            this.DriverImagePB.Name = "DriverImagePB";
            this.DriverImagePB.Size = new System.Drawing.Size(38, 38);
            this.DriverImagePB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.DriverImagePB.TabIndex = 0;
            this.DriverImagePB.TabStop = false;
            this.DriverImagePB.MouseLeave += new System.EventHandler(this.OnInternMouseLeave);
            this.DriverImagePB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.DriverImagePB.MouseEnter += new System.EventHandler(this.OnInterMouseEnter);
            // 
            // NameLBL
            // 
            this.NameLBL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NameLBL.Location = new System.Drawing.Point(58, 0);
            this.NameLBL.Name = "NameLBL";
            this.NameLBL.Size = new System.Drawing.Size(73, 38);
            this.NameLBL.TabIndex = 1;
            this.NameLBL.Text = "label1";
            this.NameLBL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NameLBL.MouseLeave += new System.EventHandler(this.OnInternMouseLeave);
            this.NameLBL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.NameLBL.MouseEnter += new System.EventHandler(this.OnInterMouseEnter);
            // 
            // DeviceDriverEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NameLBL);
            this.Controls.Add(this.DriverImagePB);
            this.DoubleBuffered = true;
            this.Name = "DeviceDriverEntry";
            this.Size = new System.Drawing.Size(142, 38);
            this.MouseLeave += new System.EventHandler(this.OnInternMouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.MouseEnter += new System.EventHandler(this.OnInterMouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.DriverImagePB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer Gerated Code

        #region Public Attributes

        /// <summary>
        /// Holds the full paths of the files directly inside the directory, image included, without
        /// subdirectories.
        /// </summary>
        public string[] _DriverFiles;

        #endregion PublicAttributes

        #region Private Attributes

        /// <summary>
        /// Bild des Digitizers, der mit dieses Treiber anspricht
        /// </summary>
        private Image _DriverImage;

        private bool _bMouseHover;
        private bool _bSelected;

        #endregion Prvate Attribute

        # region Konstruktor

        /// <summary>
        /// Directory.GetFiles throws if Dir does not exist, and this constructor does not catch
        /// that.
        /// </summary>
        public DeviceDriverEntry(string Dir)
        {
            // Designer Gerated Code
            this.InitializeComponent();

            // Dateinamen der Driver Files
            _DriverFiles = Directory.GetFiles(Dir);

            // Bild
            // immer den ersten Treffer von bmp, png, jpg, jpeg
            // nehmen
            try
            {
                foreach (string i in _DriverFiles)
                {
                    // Stops after the first image is loaded; the break inside the switch only
                    // leaves the switch.
                    if (_DriverImage != null) break;

                    // The match is case-sensitive, so only the listed spellings count; ".Png"
                    // would not.
                    switch (Path.GetExtension(i))
                    {
                        case ".bmp":
                        case ".BMP":
                        case ".png":
                        case ".PNG":
                        case ".JPG":
                        case ".jpg":
                        case ".jpeg":
                        case ".JPEG":

                            // Image.FromFile keeps the file open for as long as the image exists.
                            _DriverImage = Image.FromFile(i);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // One image that fails to load ends the whole search, so later image files are not
                // tried and the fallback picture is used.
                _DriverImage = null;
            }

            if (_DriverImage != null)
            {
                DriverImagePB.Image = _DriverImage;
            }
            else
            {
                DriverImagePB.Image = Properties.Resources.NoDADPicture;
            }

            // Name des Drivers
            NameLBL.Text = Path.GetFileName(Dir);

            _bMouseHover = false;
            _bSelected = false;

        }

        #endregion Konstruktor

        #region Private EventHandler

        // ------------------------------------------------

        private void OnInterMouseEnter(object sender, EventArgs e)
        {
            _bMouseHover = true;
            this.Invalidate();
        }

        // ------------------------------------------------

        private void OnInternMouseLeave(object sender, EventArgs e)
        {
            _bMouseHover = false;
            this.Invalidate();
        }

        // ------------------------------------------------

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            SolidBrush b = null;

            // Nothing is drawn unless hover or selection is set; selection wins, so a hovered
            // selected entry keeps the selected color.
            if ((_bMouseHover == true) || (_bSelected == true))
            {
                if (_bSelected == true)
                {
                    b = new SolidBrush(Color.FromArgb(211, 160, 130));
                }
                else
                {
                    b = new SolidBrush(Color.FromArgb(208, 223, 233));
                }

                // Subtracting 1 keeps the border's right and bottom edges inside the control; at
                // the default 142x38 the rectangle spans 0..141 by 0..37.
                g.FillRectangle(b, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                g.DrawRectangle(Pens.Black, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }

            // A brush exists only when a highlight was drawn.
            if (b != null) b.Dispose();
        }

        // ------------------------------------------------

        public bool Selected
        {
            set
            {
                // Setting Selected never raises OnSelectMe.
                _bSelected = value;
                this.Invalidate();
            }
            get
            {
                return (_bSelected);
            }
        }

        // ------------------------------------------------

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Any mouse button counts; with no subscriber the release does nothing.
            if (OnSelectMe != null) OnSelectMe(this);
        }

        #endregion Private EventHandler

    }
}
