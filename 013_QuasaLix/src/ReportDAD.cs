using System;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.Xml.Serialization;

using SolbeVo.Chromatogramm;
using SolbeVo.DADContainer;

using DADView;
using ZedGraph;

namespace QuasaLix
{
    /// <summary>
    /// An report that contains only dads
    /// </summary>
    /// #D ReportDAD - Base class for 2d and 3d plotting
    [XmlInclude(typeof(Report2DPlot))]
    public abstract class ReportDAD : SelectableReport
    {
        #region Serializer
        /// <summary>
        /// XML form of one palette band: an intensity range from Min to Max and its color.
        /// </summary>
        [XmlRoot("ColorPalletePart")]
        public class SerializableColorIntensityPalletePart
        {

            private float _fMin;
            private float _fMax;
            private System.Drawing.Color _Color;

            /// <summary>
            /// Parameterless constructor needed by XmlSerializer; the defaults are an empty range
            /// and red.
            /// </summary>
            public SerializableColorIntensityPalletePart()
            {
                _fMin = 0.0f;
                _fMax = 0.0f;
                _Color = System.Drawing.Color.Red;
            }
            public SerializableColorIntensityPalletePart(DADView.ColorIntesityPalette.ColorIntensityPart p)
            {
                _fMin = p.fMin;
                _fMax = p.fMax;
                _Color = p.IntesityColor;
            }

            static public SerializableColorIntensityPalletePart[] ConvertFromBase(DADView.ColorIntesityPalette.ColorIntensityPart[] BaseList)
            {
                SerializableColorIntensityPalletePart[] n = new SerializableColorIntensityPalletePart[BaseList.Length];
                for (int i = 0; i < BaseList.Length; i++)
                    n[i] = new SerializableColorIntensityPalletePart(BaseList[i]);
                return n;
            }

            public DADView.ColorIntesityPalette.ColorIntensityPart ToColorIntensityPart()
            {
                return new DADView.ColorIntesityPalette.ColorIntensityPart(_fMin, _fMax, _Color);
            }

            [XmlIgnore]
            public System.Drawing.Color IntensityColor
            {
                get { return _Color; }
                set { _Color = value; }
            }

            [XmlElement("IntensityColor")]
            public ColorSerializer SerialIntensityColor
            {
                get { return new ColorSerializer(_Color); }
                set { _Color = value.C; }
            }

            [XmlAttribute("Min")]
            public float Min
            {
                get { return _fMin; }
                set { _fMin = value; }
            }

            [XmlAttribute("Max")]
            public float Max
            {
                get { return _fMax; }
                set { _fMax = value; }
            }
        }
        #endregion
        #region Membervar
        protected SolbeVo.DADContainer.DADFile _DADFile = null;
        protected DADView.ColorIntesityPalette _ColorPalette;
        private float _fColorScaleMin;
        private float _fColorScaleMax;
        private bool _bCostumColorScale;
        private bool _bPrintable;
        #endregion
        #region Constructors

        /// #F _ColorScaleMin - intensity value to transform to min intenisty color in the palette
        /// #F _ColorScaleMax - intensity value to transform to max intenisty color in the palette
        /// #F _bCostumColorScale - false if the diodearray owns the intensity scaling
        public ReportDAD()
        {
            _bCostumColorScale = false;
            _bPrintable = false;
            _fColorScaleMin = 0.0f;
            _fColorScaleMax = 1500.0f;
            // Starts with the standard palette spread over an intensity range of 0 to 1500 until a
            // DAD file is loaded.
            _ColorPalette = ColorIntesityPalette.CreateStandardPalette(0.0f, 1500.0f);
            Size = new SizeF((150f), (100f));
        }
        #endregion
        #region I/O

        /// <summary>
        /// Without a custom scale, takes the intensity range from the DAD file. The palette is then
        /// reset to percent and stretched over that range, so repeated calls don't compound.
        /// Without a file it does nothing.
        /// </summary>
        public virtual void ApplyScaling()
        {
            if (_DADFile != null)
            {
                if (!_bCostumColorScale)
                {
                    _fColorScaleMin = (float)_DADFile.m_nIMin; ;
                    _fColorScaleMax = (float)_DADFile.m_nIMax;
                }

                _ColorPalette.ScaleToPercent();
                _ColorPalette.ScalePercentPaletteOnIntensity(_fColorScaleMin, _fColorScaleMax);
            }
        }
        /// #M LoadDAD
        /// <param name="FileName">A filename of a DAD Container File</param>
        /// #IN As Alternative you can
        /// #IN set an already loaded DAD by using the second parameter
        /// #IN This will also detect if the file has changed and will load
        /// #IN the new DAD in the FileName var
        public void LoadDAD(String FileName, ref DADFile DADData)
        {
            try
            {
                // An already loaded DAD is used first. A FileName that matches its LoadedFile
                // returns without reading the file again.
                if (DADData != null)
                {
                    _DADFile = DADData;
                    _bPrintable = true;
                    ApplyScaling();
                    OnNewDadFileLoaded();
                }

                // A null FileName marks the report not printable, even when DADData was just
                // applied.
                if (FileName != null)
                {

                    if (_DADFile != null)
                        if (_DADFile.LoadedFile == FileName)
                            return;

                    // The newly read file is also written back to the caller's reference.
                    DADData = _DADFile = new DADFile();
                    _DADFile.Read(FileName);
                    ApplyScaling();
                    _bPrintable = true;
                    OnNewDadFileLoaded();
                }
                else
                    _bPrintable = false;

            }
            catch
            {
                _bPrintable = false;
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// Hook for subclasses, called after each new DAD file is set and scaled.
        /// </summary>
        protected virtual void OnNewDadFileLoaded()
        {
        }
        #endregion
        #region Properties

        public override bool Printable
        {
            get { return _bPrintable; }
        }


        [XmlIgnore]
        public DADView.ColorIntesityPalette ColorPalette
        {
            get { return _ColorPalette; }
            set { _ColorPalette = value; }
        }

        /// <summary>
        /// If CostumColorScale == true this memver holds the
        /// intensity value that should map to the lowest color
        /// of the palette
        /// </summary>
        public float ColorScaleMin
        {
            get { return _fColorScaleMin; }
            set { _fColorScaleMin = value; }
        }

        /// <summary>
        /// If CostumColorScale == true this member holds the
        /// intensity value that transform to the highest color
        /// in the palette
        /// </summary>
        public float ColorScaleMax
        {
            get { return _fColorScaleMax; }
            set { _fColorScaleMax = value; }
        }

        /// <summary>
        /// If this value is true, the ColorScale will be not modified
        /// by this plot object, and uses the given settings in ColorScaleMin
        /// and ColorScaleMax as rage for the transformation
        /// </summary>
        public bool CostumColorScale
        {
            get { return _bCostumColorScale; }
            set { _bCostumColorScale = value; }
        }
        #endregion
        #region XMLIO
        [XmlElement("ColorPallete")]
        public SerializableColorIntensityPalletePart[] ColorSerialPalette
        {
            get
            {
                // The palette is saved in percent form and then scaled back to the current
                // intensity range. The setter loads the bands as they are, without scaling them
                // again.
                _ColorPalette.ScaleToPercent();
                SerializableColorIntensityPalletePart[] res = SerializableColorIntensityPalletePart.ConvertFromBase(_ColorPalette.ColorPalette);
                _ColorPalette.ScalePercentPaletteOnIntensity(_fColorScaleMin, _fColorScaleMax);
                return res;
            }
            set
            {
                _ColorPalette.ColorPalette = new DADView.ColorIntesityPalette.ColorIntensityPart[value.Length];
                for (int i = 0; i < value.Length; i++)
                    _ColorPalette.ColorPalette[i] = value[i].ToColorIntensityPart();
            }
        }
        #endregion
    }
}
