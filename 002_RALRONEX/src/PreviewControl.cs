/*
 * Hosts one of three child preview controls, chosen by the DisplayTyp set through SetViewTyp,
 * inside a painted gradient frame. Display creates the matching child on first use, fits it inside
 * the frame, shows it and passes it the file name. SelectedAffiliation reads the selection back
 * from the chromatogram or spectrum child. Errors in both are discarded, and MultiPreview has no
 * case in either, so Display does nothing and SelectedAffiliation gives -1 in that mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace RALRONEX
{
    public partial class PreviewControl : UserControl
    {
        public enum DisplayTyp
        {    
            // Popup Preivew, tooltip
            SinglePreview,
            // A selectionelement th hover an preview the file and save the chromatogram selection. 
            ChromatogramSelection,
            // A selectionelement th hover an preview the file and save the spectra selection. 
            SpectrumSelection,
            // Show several samples inside the control
            MultiPreview
        }
        /// <summary>
        /// Used when SetViewTyp is never called.
        /// </summary>
        DisplayTyp _ViewTyp = DisplayTyp.SinglePreview;

        SinglePreview _Single = null;
        ChromatogramSelectionPreview _ChromSelection = null;
        SpectrumSelectionPreview _SpecSelection = null;

        public PreviewControl()
        {
            InitializeComponent();
        }

        private void CreateSingelPreview()
        {
            // Each child is created at most once and added hidden; Display makes it visible.
            if (_Single == null)
            {
                _Single = new SinglePreview();
                SetupControlBounds(_Single);
                _Single.Visible = false;
                Controls.Add(_Single);
            }
        }

        private void CreateChromSelectionPreview()
        {
            if (_ChromSelection == null)
            {
                _ChromSelection = new ChromatogramSelectionPreview();
                SetupControlBounds(_ChromSelection);
                _ChromSelection.Visible = false;
                Controls.Add(_ChromSelection);
            }
        }

        private void CreateSpectraelectionPreview()
        {
            if (_SpecSelection == null)
            {
                _SpecSelection = new SpectrumSelectionPreview();
                SetupControlBounds(_SpecSelection);
                _SpecSelection.Visible = false;
                Controls.Add(_SpecSelection);
            }
        }

        private void SetupControlBounds(Control c)
        {
            // The 5-pixel left offset keeps the child clear of the painted line and frame. With
            // the default 156x273 size the child gets 150x271.
            c.Location = new Point(5, 1);
            c.Size = new Size(Width - c.Location.X - 1, Height - 2);
            // Without a right anchor the child's height follows the control when it resizes, but
            // its width stays as set here.
            c.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        }

        public void Display(string FileName)
        {
            try
            {
                // Must follow SetViewTyp, because the mode decides which child is created and
                // loaded.
                switch (_ViewTyp)
                {
                    case DisplayTyp.SinglePreview:
                        CreateSingelPreview();
                        _Single.Visible = true;
                        _Single.LoadPreview(FileName);
                        break;

                    case DisplayTyp.ChromatogramSelection:
                        CreateChromSelectionPreview();
                        _ChromSelection.Visible = true;
                        _ChromSelection.LoadFile(FileName);
                        break;

                    case DisplayTyp.SpectrumSelection:
                        CreateSpectraelectionPreview();
                        _SpecSelection.Visible = true;
                        _SpecSelection.LoadFile(FileName);
                        break;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Getsthe selected affiliation by spectra or chromatogram selection.
        /// </summary>
        public int SelectedAffiliation
        {
            get
            {
                try
                {
                    // If the matching child was never created, the access throws, the catch
                    // swallows it and -1 is returned.
                    switch (_ViewTyp)
                    {
                        case DisplayTyp.ChromatogramSelection:
                            return _ChromSelection.Selection;
                        case DisplayTyp.SpectrumSelection:
                            return _SpecSelection.Selection;
                    }
                }
                catch (System.Exception)
                {
                }
                return -1;
            }
        }

        public void SetViewTyp(DisplayTyp t)
        {
            _ViewTyp = t;
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Angle 0 makes the gradient run left to right. The blend goes from light gray at the
            // left edge to gray at 15% of the width and fades to translucent gray at the right.
            LinearGradientBrush brush = new LinearGradientBrush(
                new RectangleF(0, 0, Width, Height), Color.Black, Color.Black, 0.0f);

            ColorBlend cg = new ColorBlend();
            cg.Colors = new Color[3] { Color.LightGray, Color.Gray, Color.FromArgb(40, Color.Gray) };
            cg.Positions = new float[3] { 0.0f, 0.15f, 1.0f };
            brush.InterpolationColors = cg;

            Pen p = new Pen(brush);
            g.DrawLine(p, 0, 0, 0, Height);
            // The rectangle starts at x = 3 and spans Width - 4, so its right edge lands on the
            // last pixel column, Width - 1.
            g.DrawRectangle(p, new Rectangle(3, 0, Width - 4, Height - 1));
            p.Dispose();
            brush.Dispose();
        }

        private void OnResizre(object sender, EventArgs e)
        {
            // The gradient is built from the current Width and Height, so a resize must trigger a
            // full repaint.
            Invalidate();
        }
    }
}
