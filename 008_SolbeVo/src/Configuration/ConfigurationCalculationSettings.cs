namespace SolbeVo.Configuration
{
    /// <summary>
    /// Parameters for calculation settings used in the buffer class
    /// </summary>
    public class ConfigurationCalculationSettings
    {
      
        /// <summary>
        /// Excludind or adding peaks to the calibration table
        /// </summary>
        public enum CalibrationMode
        {
            /// <summary>
            /// The numeric values are explicit, so stored or exchanged settings depend on them;
            /// changing them reinterprets existing data.
            /// </summary>
            Additive = 1, Exclusiv = 0
        }

        /// <summary>
        /// Parameter to use if recovery is to low or not detectable
        /// </summary>
        public enum AlternativePeakTableParameter { 
            /// <summary>
            /// Explicit values tie stored settings to these numbers; reordering members does not
            /// change them, but renumbering does.
            /// </summary>
            Recovery = 1, Area0 = 0
        }

        /// <summary>
        /// Mode for peak selection inside the peak window
        /// </summary>
        public enum PeakWindowCalculation
        {
            /// <summary>
            /// all peaks inside the window will be shown
            /// </summary>
            AllPeaksInWindow, 
            /// <summary>
            /// only the highest peak will represent the window
            /// </summary>
            HighestPeakOnly,
            /// <summary>
            /// the peak next to the center of the window will represent the window
            /// </summary>
            PeakNextToCenter,
            /// <summary>
            /// the first peak inside the window will represent the window
            /// </summary>
            FirstPeakInWindow,
            /// <summary>
            /// the last peak inside the window will represent the window
            /// </summary>
            LastPeakInWindow,
        }

        /// <summary>
        /// Peak list mode
        /// </summary>
        public enum PeakList 
        { 
            /// <summary>
            /// Implicit numbering: All is 0 and InsideWindowOnly is 1, so inserting a member before
            /// them shifts stored values.
            /// </summary>
            All, 
            InsideWindowOnly 
        }

        /// <summary>
        /// Calculation for the columns (for statistic)
        /// </summary>
        public enum ColumnCalculation
        {
            /// <summary>
            /// Yes is 1 and No is 0 so the value can be read as a flag; a fresh instance defaults
            /// to Yes, not to the zero value.
            /// </summary>
            Yes = 1, No = 0
        }
        /// <summary>
        /// Caclulation mode for the width of the peaks
        /// </summary>
        public enum PeakWidthCalculation
        {
            /// <summary>
            /// FAD complient calculation. The first point above the end of the peak will/ has to be used for calculation always
            ///  (many devices do FDA calculation but not FDA complient)
            /// </summary>
            FDAComplient,
            /// <summary>
            /// the width for the peak end are the first point above the end of the peak end. 
            /// It can be choosen if this will be used as well for 8 sigma and 10% width
            /// </summary>
            Standard
        }

        /// <summary>
        /// Calculation mode for the peak areas
        /// </summary>
        public enum PeakAreaCalculation
        {
            /// <summary>
            /// Reproduction of the chromstar 6 peak integration algorythm for area calculation
            /// </summary>
            ChromStar6Compatible = 2,
            /// <summary>
            /// Differential integration of the chromatogram independend from the slice but dependend from the peaks detected within the slice
            /// </summary>
            SliceIndependend= 1,
            /// <summary>
            /// Integration of the chromatogram depend on the slice. 
            /// Small peaks inside values are significant higher of lower than the values detected with a bigger slice or independend of a slice at all
            /// </summary>
            SliceDependend= 0
        }
        /// <summary>
        /// Peak detection mode
        /// </summary>
        public enum PeakDetectionMode
        {
            /// <summary>
            /// Automatic detection for peaks
            /// </summary>
            AutomaticDetection,
            /// <summary>
            /// peak detection based on the peak table. Only the peaks inside the peak table will be integrated
            /// </summary>
            BasedOnPeakWindow
        }

        /// <summary>
        /// Implicit numbering gives None 0, Method 1, MethodAndCalibration 2; the constructor never
        /// sets this field, so new instances start at None.
        /// </summary>
        public enum MethodDocumentationMode
        {
            None, Method, MethodAndCalibration
        }

        /// <summary>
        /// Backing fields for the properties below; the setters do no range checks, so casted
        /// integers outside the declared members are stored as given.
        /// </summary>
        private CalibrationMode _CalibrationMode;
        private AlternativePeakTableParameter _AlternativePeakTableParameter;
        private PeakWindowCalculation _PeakWindowCalculation;
        private PeakList _PeakList;
        private ColumnCalculation _ColumnCalculation;
        private PeakWidthCalculation _PeakWidthCalculation;
        private PeakAreaCalculation _PeakAreaCalculation;
        /// <summary>
        /// Left out of the constructor, so it keeps the default zero value, None.
        /// </summary>
        private MethodDocumentationMode _MethodDocumentation;
        /// <summary>
        /// A plain double with no bounds check; zero or negative values are accepted as they are.
        /// </summary>
        private double _ResolutionDeterminationFactor;
        private PeakDetectionMode _PeakDetection;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ConfigurationCalculationSettings()
        {
            // Defaults chosen here differ from the enums' zero values for ColumnCalculation and
            // PeakAreaCalculation, so a default(T) field and a constructed instance do not agree
            // on those two settings.
            _CalibrationMode = CalibrationMode.Exclusiv;
            _AlternativePeakTableParameter = AlternativePeakTableParameter.Area0;
            _PeakWindowCalculation = PeakWindowCalculation.AllPeaksInWindow;
            _PeakList = PeakList.All;
            _ColumnCalculation = ColumnCalculation.Yes;
            _PeakWidthCalculation = PeakWidthCalculation.FDAComplient;
            // Default factor of 2; the property comment marks it for internal use only.
            _ResolutionDeterminationFactor = 2;
            // SliceIndependend is 1, not the zero member, so this line is what makes it the
            // default.
            _PeakAreaCalculation = PeakAreaCalculation.SliceIndependend;
            _PeakDetection = PeakDetectionMode.AutomaticDetection;
        }


        /// <summary>
        /// Parameter for excluding or including peaks to the calibration dependend on their recovery
        /// </summary>
        public CalibrationMode CalibrationModeP
        {
            get { return _CalibrationMode; }
            set { _CalibrationMode = value; }
        }

        /// <summary>
        /// Parameter to use if recovery is to low or not detectable
        /// </summary>
        public AlternativePeakTableParameter AlternativePeakTableParameterP
        {
            get { return _AlternativePeakTableParameter; }
            set { _AlternativePeakTableParameter = value; }
        }

        /// <summary>
        /// Mode for peak selection inside the peak window
        /// </summary>
        public PeakWindowCalculation PeakWindowCalculationP
        {
            get { return _PeakWindowCalculation; }
            set { _PeakWindowCalculation = value; }
        }

        /// <summary>
        /// Peak list mode
        /// </summary>
        public PeakList PeakListP
        {
            get { return _PeakList; }
            set { _PeakList = value; }
        }
        /// <summary>
        /// Calculation for the columns (for statistic)
        /// </summary>
        public ColumnCalculation ColumnCalculationP
        {
            get { return _ColumnCalculation; }
            set { _ColumnCalculation = value; }
        }

        /// <summary>
        /// Mode for peak width calculation
        /// </summary>
        public PeakWidthCalculation PeakWidthCalculationP
        {
            get { return _PeakWidthCalculation; }
            set { _PeakWidthCalculation = value; }
        }

        /// <summary>
        /// For internal software settings. Do not use!
        /// </summary>
        public double ResolutionDeterminationFactorP
        {
            // Returned and stored without validation; callers relying on a positive factor must
            // check it themselves.
            get { return _ResolutionDeterminationFactor; }
            set { _ResolutionDeterminationFactor = value; }
        }


        /// <summary>
        /// Calculation mode for the peak areas
        /// </summary>
        public PeakAreaCalculation PeakAreaCalculationMode
        {
            get { return _PeakAreaCalculation; }
            set { _PeakAreaCalculation = value; }
        }

        /// <summary>
        /// Determines if detailed method and/or calibration documentation should be performed.
        /// </summary>
        public MethodDocumentationMode MethodDocumentation
        {
            get { return _MethodDocumentation; }
            set { _MethodDocumentation = value; }
        }

        /// <summary>
        /// Peak detection mode 
        /// </summary>
        public PeakDetectionMode PeakDetection
        {
            get { return _PeakDetection; }
            set { _PeakDetection = value; }
        }
    }
}
