using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SolbeVo.Configuration;

namespace SytaRio
{
    /// <summary>
    /// Shows one ConfigurationFile as the editor's diagram: the instrument in the middle, its
    /// devices and plug-ins around it, each a round element whose ring buttons open the property
    /// panels (ConfigurationElementManager). Changed is set when a panel was closed; the host asks
    /// to save then.
    /// </summary>
    public class ConfigurationView : UserControl
    {
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        private static extern void getserial([MarshalAs(UnmanagedType.LPStr)] StringBuilder ReturnedString, Int16 channel);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        private static extern void set_URL(String URL1, String URL2, Int16 Ival);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        private static extern int checkserial(String serial);

        private ConfigurationElementManager _Manager;
        private ConfigurationFile _Config;
        private bool _bChanged;

        public ConfigurationView()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            _Manager = new ConfigurationElementManager(this);
            _Manager.OnPropertieClosed += delegate { _bChanged = true; };
        }

        /// <summary>
        /// Shows cfg; in the read-only view (a locked configuration) the panels open read-only and
        /// nothing can be added.
        /// </summary>
        public void ShowConfiguration(ConfigurationFile cfg, bool bReadOnly, bool bSuperUser)
        {
            _Config = cfg;
            _bChanged = false;
            _Manager.Setup(cfg, bReadOnly, bSuperUser);
            Show();
            Invalidate();
        }

        public ConfigurationFile Configuration
        {
            get { return _Config; }
        }

        public ConfigurationElementManager Manager
        {
            get { return _Manager; }
        }

        public bool Changed
        {
            get { return _bChanged; }
            set { _bChanged = value; }
        }

        public bool PropertieIsOpen
        {
            get { return _Manager.PropertieIsOpen; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            using (Brush b = new LinearGradientBrush(ClientRectangle.Width > 0 && ClientRectangle.Height > 0 ? ClientRectangle : new Rectangle(0, 0, 1, 1), Color.White, Color.FromArgb(184, 197, 204), 90f))
                e.Graphics.FillRectangle(b, ClientRectangle);
            _Manager.Draw(e.Graphics);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_Config != null && !_Manager.PropertieIsOpen)
                _Manager.Build();
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); _Manager.MouseMove(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); _Manager.MouseUp(e); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); _Manager.MouseDown(e); }

        public static void DrawRoundedRectangle(Graphics g, float x, float y, float w, float h, float radius, Brush fill, Pen border)
        {
            float d = Math.Min(radius, Math.Min(w, h) / 2) * 2;
            if (d <= 0 || w <= 0 || h <= 0)
                return;
            using (GraphicsPath p = new GraphicsPath())
            {
                p.AddArc(x, y, d, d, 180, 90);
                p.AddArc(x + w - d - 1, y, d, d, 270, 90);
                p.AddArc(x + w - d - 1, y + h - d - 1, d, d, 0, 90);
                p.AddArc(x, y + h - d - 1, d, d, 90, 90);
                p.CloseFigure();
                if (fill != null)
                    g.FillPath(fill, p);
                if (border != null)
                    g.DrawPath(border, p);
            }
        }

        /// <summary>
        /// The image fitted into size with its proportions kept, centred on a transparent bitmap of
        /// exactly that size.
        /// </summary>
        public static Image GetScaledInstrumentImage(Image img, Size size)
        {
            Bitmap b = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            if (img == null || img.Width <= 0 || img.Height <= 0)
                return b;
            float f = Math.Min((float)b.Width / img.Width, (float)b.Height / img.Height);
            int w = (int)(img.Width * f), h = (int)(img.Height * f);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, new Rectangle((b.Width - w) / 2, (b.Height - h) / 2, w, h));
            }
            return b;
        }

        /// <summary>
        /// Reads the serials of the net boxes at url1 and url2 (board channels 1 and 3); a serial
        /// the driver does not accept comes back null.
        /// </summary>
        public static void GetSerial(out string serial1, out string serial2, string url1, string url2)
        {
            serial1 = serial2 = null;
            StringBuilder sb = new StringBuilder(256);
            set_URL(url1 ?? "", url2 ?? "", 200);
            getserial(sb, 1);
            if (checkserial(sb.ToString()) != 0)
                serial1 = sb.ToString();
            sb.Length = 0;
            getserial(sb, 3);
            if (checkserial(sb.ToString()) != 0)
                serial2 = sb.ToString();
        }
    }
}
