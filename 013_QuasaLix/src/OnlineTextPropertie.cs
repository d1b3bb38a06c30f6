/*
 * Paints a rounded, gradient-filled background behind the font toolbar and fills the font list
 * with the installed font families. The constructor builds the rounded region and the brush once
 * from the control's bounds. The Paint handler reuses both on every repaint, so later size changes
 * don't reshape the background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
namespace QuasaLix
{
    public partial class OnlineTextPropertie : UserControl
    {
        System.Drawing.Region BackGroundPanel;
        System.Drawing.Brush BackgroundBrush;
        public OnlineTextPropertie()
        {
            // Must run before the region is built, because it sets the 267x75 size that Bounds
            // then reports.
            InitializeComponent();

            //Setting BackGround
            this.BackColor = Color.Transparent;
            BackGroundPanel = CalculateGraficPanel(this.Bounds);
            BackgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.Bounds, System.Drawing.Color.LightBlue, System.Drawing.Color.CadetBlue, 45);
        }

        private void OnlineTextPropertie_Load(object sender, EventArgs e)
        {
            //Bütün Fontları combodaki fontfamily'e atıyor.
            System.Drawing.Text.InstalledFontCollection fonts = new InstalledFontCollection();

            FontFamily[] InstalledFonts = fonts.Families;
            for (int i = 0; i < InstalledFonts.Length; i++)
            {
                this.FontCB.Items.Add(InstalledFonts[i].Name);
            }

        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.FillRegion(BackgroundBrush, BackGroundPanel);
        }
        public static System.Drawing.Region CalculateGraficPanel(Rectangle Borders)
        {
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            // Each 50x50 arc is a radius-25 quarter circle swept 90 degrees clockwise, starting at
            // the top left at 180. The path joins consecutive arcs with straight edges. For
            // 267x75, the right arcs start at x 217 and the bottom arcs at y 25.
            gp.AddArc(new Rectangle(Borders.Left, Borders.Top, 50, 50), 180, +90);
            gp.AddArc(new Rectangle(Borders.Right - 50, Borders.Top, 50, 50), 270, +90);
            gp.AddArc(new Rectangle(Borders.Right - 50, Borders.Bottom - 50, 50, 50), 0, +90);
            gp.AddArc(new Rectangle(Borders.Left, Borders.Bottom - 50, 50, 50), 90, +90);
            return new System.Drawing.Region(gp);
        }
    }
}
