/*
 * Renders a small 80 by 85 panel of pump readings: pressure and flow, and for pump 0 also the
 * percentages of solvent channels A to D. The readings are painted into a cached bitmap, which is
 * redrawn only when flow, pressure or one of A to D differs from the values last drawn. Otherwise
 * the cached bitmap is copied as it is. SetValue accepts a reading only when its pump ID matches
 * PumpID, and Running and Runtime are stored but never drawn.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Visualization
{
    public class GenericPumpLabel : BaseVisualizationElement, PumpValueDataHandler, GradientValueHandler
    {
        //Felder
            //Pumpenwerte
        private bool    _bRunning;
        private float   _fFlow;
        private float   _fPressure;
        private float   _fRuntime;
        private int     _nPumpID;

            //Eluentenzusammenstellung
        private float   _fA;
        private float   _fB;
        private float   _fC;
        private float   _fD;

            //Gezeichnete Werte (Hilfsfelder)
        private float   _fDrawnFlow;
        private float   _fDrawnPressure;
        private float _fDrawnA;
        private float _fDrawnB;
        private float _fDrawnC;
        private float _fDrawnD;

        private Bitmap _DataBitmap;
        private Font _LabelFont;
        private StringFormat _LabelValueFormat;

        //Konstruktoren
        public GenericPumpLabel()
            : base()
        {
            Size = new SizeF(80, 85);

            _bRunning = false;
            _fFlow = 0;
            _fPressure = 0;
            _fRuntime = 0;
            _nPumpID = 0;
            // A starts at 100 while its drawn copy starts at 0, so the first ElementDrawings call
            // paints the bitmap.
            _fA = 100;
            _fB = 0;
            _fC = 0;
            _fD = 0;
            _LabelFont = new Font("Microsoft Sans Serif", 7.25f);
            _LabelValueFormat = new StringFormat();
            _LabelValueFormat.LineAlignment = StringAlignment.Center;
            _LabelValueFormat.LineAlignment = StringAlignment.Near;

            // The bitmap matches the panel size rounded to whole pixels: 80 by 85.
            _DataBitmap = new Bitmap((int)(Size.Width + 0.5f), (int)(Size.Height + 0.5f), PixelFormat.Format32bppPArgb);
        }

        //- Zeichen-Routinen
        public override void ElementDrawings(Graphics g)
        {
            // Any changed shown value triggers a repaint. The drawn copies are updated first, so
            // the next call sees the cache as current.
            if (_fDrawnFlow != _fFlow || _fDrawnPressure != _fPressure || _fDrawnA != _fA || _fDrawnB != _fB || _fDrawnC != _fC || _fDrawnD != _fD)
            {
                _fDrawnFlow = _fFlow;
                _fDrawnPressure = _fPressure;
                _fDrawnA = _fA;
                _fDrawnB = _fB;
                _fDrawnC = _fC;
                _fDrawnD = _fD;

                Graphics gi = Graphics.FromImage(_DataBitmap);
                try
                {
                    int nActualHight = (int)Size.Height;

                    gi.SmoothingMode = SmoothingMode.HighQuality;
                    gi.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    gi.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gi.Clear(Color.White);

                    // Lines are stacked from the bottom up, 14 px each: pressure at y 71, flow at
                    // 57, then each nonzero channel above them in the order D, C, B, A. Example
                    // with only A = 100: A lands at y 43 and the space above stays white.
                    nActualHight -= 14;
                    DrawLabelLine(gi, ItemPictures.PressureImage, _fDrawnPressure.ToString("N1"), "Bar", nActualHight, 14);
                    nActualHight -= 14;
                    DrawLabelLine(gi, ItemPictures.Flow, _fDrawnFlow.ToString("N2"), "ml/min", nActualHight, 14);
                    // Solvent percentages are shown only for pump 0, and a channel at 0 gets no
                    // line at all.
                    if (PumpID == 0)
                    {
                        if (_fDrawnD > 0)
                        {
                            nActualHight -= 14;
                            DrawLabelLine(gi, ItemPictures.SolvD, _fDrawnD.ToString("N1"), "%", nActualHight, 14);
                        }
                        if (_fDrawnC > 0)
                        {
                            nActualHight -= 14;
                            DrawLabelLine(gi, ItemPictures.SolvC, _fDrawnC.ToString("N1"), "%", nActualHight, 14);
                        }
                        if (_fDrawnB > 0)
                        {
                            nActualHight -= 14;
                            DrawLabelLine(gi, ItemPictures.SolvB, _fDrawnB.ToString("N1"), "%", nActualHight, 14);
                        }
                        if (_fDrawnA > 0)
                        {
                            nActualHight -= 14;
                            DrawLabelLine(gi, ItemPictures.SolvA, _fDrawnA.ToString("N1"), "%", nActualHight, 14);
                        }
                    }
                }
                finally
                {
                    // The Graphics made from the bitmap is disposed here even if a draw call
                    // throws.
                    if (gi != null) gi.Dispose();
                }
            }
            g.DrawImage(_DataBitmap, new Rectangle(0,0, _DataBitmap.Width, _DataBitmap.Height));
        }

        /// <summary>
        /// Lays out one row of height Height at y Start: a square icon at x 0, the value text from
        /// x Height + 2, and the unit in the last 33 px. With Height 14 and width 80, the value box
        /// starts at x 16 and is 80 - 28 - 5 = 47 wide; the unit box starts at x 47.
        /// </summary>
        private void DrawLabelLine(Graphics g, Image i, string Text, string Unit, int Start, int Height)
        {
            g.DrawString(Text, _LabelFont, Brushes.Black, new Rectangle(Height+2+0, Start, (int)(Size.Width-(Height*2)-5), Height), _LabelValueFormat);
            g.DrawString(Unit, _LabelFont, Brushes.Black, new Rectangle((int)(Size.Width-33), Start, 33, Height), _LabelValueFormat);
            if(i != null)
                g.DrawImage(i, new Rectangle(0, Start, Height, Height));
        }

        //- Memberfunktionen (speziell)
        public bool Running
        {
            get { return _bRunning; }
            set { _bRunning = value; }
        }
        public float Flow
        {
            get { return _fFlow; }
            set { _fFlow = value; }
        }
        public float Pressure
        {
            get { return _fPressure; }
            set { _fPressure = value; }
        }
        public float Runtime
        {
            get { return _fRuntime; }
            set { _fRuntime = value; }
        }
        public int PumpID
        {
            get { return _nPumpID; }
            set { _nPumpID = value; }
        }
        public void SetValue(int nPumpID, float fFlow, float fPressure, float fRuntime, bool bRunning)
        {
            // Readings addressed to any other pump ID are ignored and change nothing.
            if (_nPumpID == nPumpID)
            {
                _fFlow = fFlow;
                _fPressure = fPressure;
                _fRuntime = fRuntime;
                _bRunning = bRunning;
            }
        }
        public float A
        {
            get { return _fA; }
            set { _fA = value; }
        }
        public float B
        {
            get { return _fB; }
            set { _fB = value; }
        }
        public float C
        {
            get { return _fC; }
            set { _fC = value; }
        }
        public float D
        {
            get { return _fD; }
            set { _fD = value; }
        }
    }
}
