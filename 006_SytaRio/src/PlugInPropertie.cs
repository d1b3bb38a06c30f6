using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChrPlug;
using SolbeVo.Configuration;

namespace SytaRio
{
    /// <summary>
    /// The page of a plug-in's configurator part, made each time it opens: the part prepares and
    /// fills its controls (OnPlugInPropertieUINeededSoon, which the parts need first), sizes this
    /// panel and adds them (OnSetupPropertieUI), names it (OnSetupPropertieTitle) and takes their
    /// values on OK (OnPropertieOK). The part reaches the edited configuration through
    /// OnEditConfiguration.
    /// </summary>
    public class PlugInPropertie : UserControl, ConfigurationPropertieControl
    {
        private ConfiguratorPlugIn _Part;
        private ConfigurationFile _Config;
        private Button OKButt;
        private Brush _Background;

        public PlugInPropertie(ChrPlugIn plugIn, ConfigurationFile cfg)
        {
            _Part = plugIn.ConfiguratorPlugInPart;
            _Config = cfg;
            DoubleBuffered = true;
            BackColor = Color.Transparent;
            Size = new Size(270, 300);
            _Part.OnEditConfiguration += GetConfiguration;
            _Part.OnPlugInPropertieUINeededSoon();
            _Part.OnSetupPropertieUI(this);
            string title = _Part.OnSetupPropertieTitle() ?? plugIn.PlugInInformation.PlugInName;
            Height += 30;
            ExitButton exit = new ExitButton { Location = new Point(Width - 28, 5), BackColor = Color.Transparent };
            exit.Click += delegate { HideMe(); };
            OKButt = new Button { Text = "OK", Location = new Point(Width - 90, Height - 32), Size = new Size(75, 23) };
            OKButt.Click += delegate { _Part.OnPropertieOK(); HideMe(); };
            Controls.Add(new Label { Text = title, Location = new Point(15, 8), Size = new Size(Width - 50, 18), ForeColor = Color.White, BackColor = Color.Transparent, Font = new Font(Font, FontStyle.Bold) });
            Controls.Add(exit);
            Controls.Add(OKButt);
            _Background = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), Color.FromArgb(240, 39, 126, 158), Color.FromArgb(240, 184, 197, 204), 90f);
            ColorBlend cb = new ColorBlend();
            cb.Positions = new[] { 0f, 30f / Height, 34f / Height, 1f };
            cb.Colors = new[] { Color.FromArgb(240, 39, 126, 158), Color.FromArgb(240, 39, 126, 158), Color.FromArgb(240, 184, 197, 204), Color.FromArgb(240, 184, 197, 204) };
            ((LinearGradientBrush)_Background).InterpolationColors = cb;
            Paint += delegate (object s, PaintEventArgs e)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                ConfigurationView.DrawRoundedRectangle(e.Graphics, 0, 0, Width, Height, 35, _Background, null);
            };
        }

        private ConfigurationFile GetConfiguration()
        {
            return _Config;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Part.OnEditConfiguration -= GetConfiguration;
                // The part keeps its page for the next show: take it out before this panel goes.
                foreach (Control c in new System.Collections.ArrayList(Controls))
                    if (c != OKButt && !(c is ExitButton) && !(c is Label))
                        Controls.Remove(c);
            }
            base.Dispose(disposing);
        }

        public void BeforShow(bool bReprocessView)
        {
            foreach (Control c in Controls)
                if (!(c is ExitButton))
                    c.Enabled = !bReprocessView;
        }

        public event ConfigurationElementManager.HidePropertie OnHideMe;

        private void HideMe()
        {
            if (OnHideMe != null)
                OnHideMe(this);
        }

        public bool IsOnlyFunction()
        {
            return false;
        }
    }
}
