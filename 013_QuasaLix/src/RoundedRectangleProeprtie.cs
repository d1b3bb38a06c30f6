using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// Base of the item dialogs of framed items: a tab control whose first page holds the frame
    /// settings (corner radius, frame and background shown), and OK/Cancel. Subclasses add their
    /// controls to PropertieTabPage or further pages of PropertieTab.
    /// </summary>
    public class RoundedRectangleProeprtie : Form
    {
        private IContainer components = null;
        protected TabControl PropertieTab;
        protected TabPage PropertieTabPage;
        protected NumericUpDown CornerRadiusNUD;
        protected Label CornerRadiusLabel;
        protected Label MMLabel;
        protected CheckBox VisibleBackgroundCB;
        protected CheckBox VisibleFrameCB;
        protected Button OKButt;
        protected Button CancelButt;

        private Pen _FramePen;
        private Brush _Background;

        public RoundedRectangleProeprtie()
        {
            // The size is set before the anchored controls are placed, so they keep their bounds.
            ClientSize = new Size(460, 416);
            PropertieTab = new TabControl();
            PropertieTabPage = new TabPage();
            CornerRadiusNUD = new NumericUpDown();
            CornerRadiusLabel = new Label();
            MMLabel = new Label();
            VisibleBackgroundCB = new CheckBox();
            VisibleFrameCB = new CheckBox();
            OKButt = new Button();
            CancelButt = new Button();

            PropertieTab.Bounds = new Rectangle(4, 4, 452, 372);
            PropertieTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PropertieTabPage.Text = "Frame";
            CornerRadiusLabel.Text = "Corner radius";
            CornerRadiusLabel.Bounds = new Rectangle(8, 12, 110, 20);
            CornerRadiusNUD.Bounds = new Rectangle(120, 10, 60, 21);
            CornerRadiusNUD.DecimalPlaces = 2;
            CornerRadiusNUD.Increment = 0.5m;
            CornerRadiusNUD.Maximum = 100;
            MMLabel.Text = "mm";
            MMLabel.Bounds = new Rectangle(184, 12, 40, 20);
            VisibleFrameCB.Text = "Frame";
            VisibleFrameCB.Bounds = new Rectangle(8, 38, 200, 22);
            VisibleBackgroundCB.Text = "Background";
            VisibleBackgroundCB.Bounds = new Rectangle(8, 62, 200, 22);
            PropertieTabPage.Controls.AddRange(new Control[] { CornerRadiusLabel, CornerRadiusNUD, MMLabel, VisibleFrameCB, VisibleBackgroundCB });
            PropertieTab.TabPages.Add(PropertieTabPage);

            OKButt.Text = "OK";
            OKButt.DialogResult = DialogResult.OK;
            OKButt.Bounds = new Rectangle(288, 384, 80, 24);
            OKButt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            CancelButt.Bounds = new Rectangle(376, 384, 80, 24);
            CancelButt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.Add(PropertieTab);
            Controls.Add(OKButt);
            Controls.Add(CancelButt);
            AcceptButton = OKButt;
            CancelButton = CancelButt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Properties";
        }

        public float CornerRadius
        {
            get { return (float)CornerRadiusNUD.Value; }
            set { CornerRadiusNUD.Value = (decimal)Math.Max(0f, Math.Min(100f, value)); }
        }

        public bool VisibleFrame
        {
            get { return VisibleFrameCB.Checked; }
            set { VisibleFrameCB.Checked = value; }
        }

        public bool VisibleBackground
        {
            get { return VisibleBackgroundCB.Checked; }
            set { VisibleBackgroundCB.Checked = value; }
        }

        /// <summary>
        /// The frame pen; a thin black pen when the item had none.
        /// </summary>
        public Pen FramePen
        {
            get { return _FramePen != null ? _FramePen : new Pen(Color.Black, 0.1f); }
            set { _FramePen = value; }
        }

        /// <summary>
        /// The background fill; white when the item had none.
        /// </summary>
        public Brush Background
        {
            get { return _Background != null ? _Background : new SolidBrush(Color.White); }
            set { _Background = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
