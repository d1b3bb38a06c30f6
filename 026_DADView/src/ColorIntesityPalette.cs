using System;
using System.Drawing;

namespace DADView
{
    /// <summary>
    /// Maps an intensity to a colour. The palette is a row of bands; each band's colour is met at
    /// its middle (the first band's at its lower end, the last band's at its upper end) and the
    /// colour between two of these points is mixed linearly, as DisplayColorIntensityForm draws it.
    /// The band limits are intensities, or percent of the palette's span after ScaleToPercent.
    /// </summary>
    [Serializable]
    public class ColorIntesityPalette
    {
        [Serializable]
        public class ColorIntensityPart
        {
            public float fMin;
            public float fMax;
            public Color IntesityColor;

            public ColorIntensityPart() { }

            public ColorIntensityPart(float fMin, float fMax, Color IntesityColor)
            {
                this.fMin = fMin;
                this.fMax = fMax;
                this.IntesityColor = IntesityColor;
            }
        }

        private ColorIntensityPart[] _ColorPalette = new ColorIntensityPart[0];

        public ColorIntensityPart[] ColorPalette
        {
            get { return _ColorPalette; }
            set { _ColorPalette = value; }
        }

        /// <summary>
        /// Blue, cyan, green, yellow and red in equal bands from fMin to fMax.
        /// </summary>
        public static ColorIntesityPalette CreateStandardPalette(float fMin, float fMax)
        {
            Color[] colors = { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red };
            ColorIntesityPalette p = new ColorIntesityPalette();
            p.ColorPalette = new ColorIntensityPart[colors.Length];
            float fStep = (fMax - fMin) / colors.Length;
            for (int i = 0; i < colors.Length; i++)
                p.ColorPalette[i] = new ColorIntensityPart(fMin + i * fStep, fMin + (i + 1) * fStep, colors[i]);
            return p;
        }

        public Color GetColorOnIntesity(float fIntensity)
        {
            int n = _ColorPalette.Length;
            if (n == 0)
                return Color.Black;
            for (int i = 0; i < n; i++)
            {
                float fPos = Anchor(i);
                if (fIntensity <= fPos)
                {
                    if (i == 0)
                        return _ColorPalette[0].IntesityColor;
                    float fPrev = Anchor(i - 1);
                    float t = fPos > fPrev ? (fIntensity - fPrev) / (fPos - fPrev) : 1;
                    return Mix(_ColorPalette[i - 1].IntesityColor, _ColorPalette[i].IntesityColor, t);
                }
            }
            return _ColorPalette[n - 1].IntesityColor;
        }

        /// <summary>
        /// Turns the band limits into percent of the span from the first band's lower limit (0) to
        /// the last band's upper limit (100).
        /// </summary>
        public void ScaleToPercent()
        {
            Rescale(0, 100);
        }

        /// <summary>
        /// Spreads the bands over fMin to fMax: the palette's span, in percent after ScaleToPercent,
        /// is mapped linearly onto that range.
        /// </summary>
        public void ScalePercentPaletteOnIntensity(float fMin, float fMax)
        {
            Rescale(fMin, fMax);
        }

        private void Rescale(float fMin, float fMax)
        {
            if (_ColorPalette.Length == 0)
                return;
            float fFrom = _ColorPalette[0].fMin;
            float fSpan = _ColorPalette[_ColorPalette.Length - 1].fMax - fFrom;
            if (fSpan == 0)
                return;
            float fFactor = (fMax - fMin) / fSpan;
            foreach (ColorIntensityPart part in _ColorPalette)
            {
                part.fMin = fMin + (part.fMin - fFrom) * fFactor;
                part.fMax = fMin + (part.fMax - fFrom) * fFactor;
            }
        }

        private float Anchor(int i)
        {
            ColorIntensityPart part = _ColorPalette[i];
            if (i == 0)
                return part.fMin;
            if (i == _ColorPalette.Length - 1)
                return part.fMax;
            return (part.fMin + part.fMax) / 2;
        }

        private static Color Mix(Color a, Color b, float t)
        {
            return Color.FromArgb(
                (int)(a.A + (b.A - a.A) * t + 0.5f),
                (int)(a.R + (b.R - a.R) * t + 0.5f),
                (int)(a.G + (b.G - a.G) * t + 0.5f),
                (int)(a.B + (b.B - a.B) * t + 0.5f));
        }
    }
}
