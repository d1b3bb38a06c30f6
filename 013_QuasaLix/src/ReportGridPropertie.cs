using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// Base dialog of the grids: row and header heights, cell lines, header and item fonts and
    /// text formats on the General page of MainTab, and OK/Cancel.
    /// </summary>
    public class ReportGridPropertie : Form
    {
        private IContainer components = null;
        protected TabControl MainTab;
        protected TabPage GeneralPage;
        protected Label ItemHeighLBL;
        protected NumericUpDown ItemHeightNUD;
        protected Label ItemHeightUnitLBL;
        protected Label ItemHeaderHeightLBL;
        protected NumericUpDown ItemHeaderHeightNUD;
        protected Label ItemHeaderSizeUnitLBL;
        protected CheckBox ShowHLinesCB;
        protected CheckBox ShowVLinesCB;
        protected Button HeaderFontButt;
        protected Button ItemFontButt;
        protected Button OKButt;
        protected Button CancelButt;

        private StringFormat _HeaderFormat;
        private StringFormat _ItemFormat;
        private Font _HeaderFont;
        private Brush _HeaderBrush;
        private Font _ItemFont;
        private Brush _ItemBrush;

        public ReportGridPropertie()
        {
            // The size is set before the anchored controls are placed, so they keep their bounds.
            ClientSize = new Size(460, 416);
            MainTab = new TabControl();
            GeneralPage = new TabPage();
            ItemHeighLBL = new Label();
            ItemHeightNUD = new NumericUpDown();
            ItemHeightUnitLBL = new Label();
            ItemHeaderHeightLBL = new Label();
            ItemHeaderHeightNUD = new NumericUpDown();
            ItemHeaderSizeUnitLBL = new Label();
            ShowHLinesCB = new CheckBox();
            ShowVLinesCB = new CheckBox();
            HeaderFontButt = new Button();
            ItemFontButt = new Button();
            OKButt = new Button();
            CancelButt = new Button();

            MainTab.Bounds = new Rectangle(4, 4, 452, 372);
            MainTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GeneralPage.Text = "General";
            ItemHeighLBL.Text = "Row height";
            ItemHeighLBL.Bounds = new Rectangle(8, 12, 130, 20);
            ItemHeightNUD.Bounds = new Rectangle(140, 10, 60, 21);
            ItemHeightNUD.DecimalPlaces = 1;
            ItemHeightNUD.Minimum = 1;
            ItemHeightNUD.Maximum = 100;
            ItemHeightUnitLBL.Text = "mm";
            ItemHeightUnitLBL.Bounds = new Rectangle(204, 12, 40, 20);
            ItemHeaderHeightLBL.Text = "Header height";
            ItemHeaderHeightLBL.Bounds = new Rectangle(8, 40, 130, 20);
            ItemHeaderHeightNUD.Bounds = new Rectangle(140, 38, 60, 21);
            ItemHeaderHeightNUD.DecimalPlaces = 1;
            ItemHeaderHeightNUD.Maximum = 100;
            ItemHeaderSizeUnitLBL.Text = "mm";
            ItemHeaderSizeUnitLBL.Bounds = new Rectangle(204, 40, 40, 20);
            ShowHLinesCB.Text = "Horizontal lines";
            ShowHLinesCB.Bounds = new Rectangle(8, 68, 200, 22);
            ShowVLinesCB.Text = "Vertical lines";
            ShowVLinesCB.Bounds = new Rectangle(8, 92, 200, 22);
            HeaderFontButt.Text = "Header font...";
            HeaderFontButt.Bounds = new Rectangle(8, 122, 120, 24);
            HeaderFontButt.Click += delegate { PickFont(ref _HeaderFont, ref _HeaderBrush); };
            ItemFontButt.Text = "Item font...";
            ItemFontButt.Bounds = new Rectangle(136, 122, 120, 24);
            ItemFontButt.Click += delegate { PickFont(ref _ItemFont, ref _ItemBrush); };
            GeneralPage.Controls.AddRange(new Control[] { ItemHeighLBL, ItemHeightNUD, ItemHeightUnitLBL, ItemHeaderHeightLBL, ItemHeaderHeightNUD, ItemHeaderSizeUnitLBL, ShowHLinesCB, ShowVLinesCB, HeaderFontButt, ItemFontButt });
            MainTab.TabPages.Add(GeneralPage);

            OKButt.Text = "OK";
            OKButt.DialogResult = DialogResult.OK;
            OKButt.Bounds = new Rectangle(288, 384, 80, 24);
            OKButt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            CancelButt.Bounds = new Rectangle(376, 384, 80, 24);
            CancelButt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.Add(MainTab);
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

            _HeaderFormat = new StringFormat();
            _ItemFormat = new StringFormat();
        }

        private void PickFont(ref Font f, ref Brush b)
        {
            FontSelectDialog dlg = new FontSelectDialog();
            dlg.TextFont = f;
            dlg.TextBrush = b;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                f = dlg.TextFont;
                b = dlg.TextBrush;
            }
        }

        public float ItemHeight
        {
            get { return (float)ItemHeightNUD.Value; }
            set { ItemHeightNUD.Value = (decimal)Math.Max(1f, Math.Min(100f, value)); }
        }

        public float HeaderHeight
        {
            get { return (float)ItemHeaderHeightNUD.Value; }
            set { ItemHeaderHeightNUD.Value = (decimal)Math.Max(0f, Math.Min(100f, value)); }
        }

        public bool ShowHLines
        {
            get { return ShowHLinesCB.Checked; }
            set { ShowHLinesCB.Checked = value; }
        }

        public bool ShowVLines
        {
            get { return ShowVLinesCB.Checked; }
            set { ShowVLinesCB.Checked = value; }
        }

        public StringFormat HeaderFormat
        {
            get { return _HeaderFormat; }
            set { _HeaderFormat = value; }
        }

        public StringFormat ItemFormat
        {
            get { return _ItemFormat; }
            set { _ItemFormat = value; }
        }

        public Font HeaderFont { get { return _HeaderFont; } set { _HeaderFont = value; } }
        public Brush HeaderBrush { get { return _HeaderBrush; } set { _HeaderBrush = value; } }
        public Font ItemFont { get { return _ItemFont; } set { _ItemFont = value; } }
        public Brush ItemBrush { get { return _ItemBrush; } set { _ItemBrush = value; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
