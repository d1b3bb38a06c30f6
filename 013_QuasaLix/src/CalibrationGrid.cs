/*
 * Builds one child report for each calibrated peak in the docked channel's peak table and arranges
 * those reports in a grid inside the box. LoadCalibrationData removes the reports it made last
 * time and filters peaks through the PeakIdentifyer list. It asks the subclass's
 * LoadCalibrationPeak for each chosen peak, then calls DoLayout. DoLayout is skipped between
 * OnPrintBegin and OnPrintEnded and runs again whenever the box is resized.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using SolbeVo.Method;

namespace QuasaLix
{
    /// <summary>
    /// A report wiche contains mor files
    /// </summary> 
    [XmlInclude(typeof(ReportCalibrationTableGrid))]
    [XmlInclude(typeof(ReportCalibrationCurveGrid))]
    public abstract class CalibrationGrid : ReportBox, PositionSizeEventListener
    {
        /// <summary>
        /// Matches a peak either by its zero-based index in the peak table or by its name, ignoring
        /// case; an index of -1 and a null name mean that criterion is unset.
        /// </summary>
        public class PeakIdentifyer
        {
            private int _nIdentificationIndex;
            private string _IdentifactionName;

            public PeakIdentifyer() {
                _nIdentificationIndex = -1;
                _IdentifactionName = null;
            }
            public PeakIdentifyer(string name){
                _nIdentificationIndex = -1;
                _IdentifactionName = name;
            }
            public PeakIdentifyer(int nIndex)
            {
                _nIdentificationIndex = nIndex;
                _IdentifactionName = null;
            }

            public int IdentificationIndex{
                get { return _nIdentificationIndex; }
                set { _nIdentificationIndex = value; }
            }

            public string IdentifactionName{
                get { return _IdentifactionName; }
                set { _IdentifactionName = value; }
            }

            public bool Identidy(List<CalculationPeakTableLine> PeakTable, int nPeakIndex) 
            {
                // The index is compared before the range checks, so an index match succeeds
                // without touching PeakTable; a name match needs nPeakIndex to lie inside the
                // table.
                if (nPeakIndex == _nIdentificationIndex) return true;
                if (nPeakIndex < 0) return false;
                if (nPeakIndex >= PeakTable.Count) return false;
                if (_IdentifactionName != null && _IdentifactionName.ToUpper() == PeakTable[nPeakIndex].Peakname.ToUpper()) return true;

                return false;
            }


            /// <summary>
            /// A name takes priority over an index, and the index is shown one-based: index 2 gives
            /// "No.: 3". With neither set the result is null.
            /// </summary>
            public override string ToString() {
                if (_IdentifactionName != null) {
                    return "Name: "+_IdentifactionName;
                } else if (_nIdentificationIndex != -1) {
                    return "No.: " + (_nIdentificationIndex+1).ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// Holds only the generated peak reports, which are also in SubReports, so a reload can
        /// remove exactly these and leave the caption in place.
        /// </summary>
        protected List<BaseReport> _Calibration;
        protected float _fItemHeight;
        protected int _nItemsPerLine;
        protected List<PeakIdentifyer> _PeakIdentifyerList;

        private MethodContainer _CurrentData;
        /// <summary>
        /// Starts false and is only ever set to true, once any peak report has been created; it
        /// never goes back to false here.
        /// </summary>
        private bool _bPrintable;
        private bool _bIsPrinting;

        // Constructor
        public CalibrationGrid()
            : base()
        {
            _Calibration = new List<BaseReport>();
            _fItemHeight = 60;
            _nItemsPerLine = 2;
            _bPrintable = false;
        }

        /// <summary>
        /// Select if this report should be printed out
        /// </summary>
        public override bool Printable
        {
            get { return _bPrintable; }
        }

        /// <summary>
        /// Places items left to right, wrapping after _nItemsPerLine. For example, with width 100,
        /// two per line and height 60, item 2 lands at X offset 0 and Y offset 60, plus the caption
        /// height.
        /// </summary>
        public void DoLayout()
        {
            if (_bIsPrinting)
            {
                return;
            }

            BaseReport b = null;

            int currentItem = 0;
            int currentrow = 0;
            int currentColumn = 0;

            float fItemWidth = _Size.Width / _nItemsPerLine;
            float captionHeight = 0;

            RectangleF titleRect = _CaptionText.Bounds;
            if (_CaptionPosition == ReportBox.CaptionStyle.Intern)
            {
                // An Intern caption uses half its height, an Extern caption its full height and
                // NoText none, matching ReportBox.Print and MoreDrawings.
                captionHeight = titleRect.Height / 2;
            }
            else if (_CaptionPosition == ReportBox.CaptionStyle.Extern)
            {
                captionHeight = titleRect.Height;
            }
            else
            {
                captionHeight = 0; // no caption here
            }

            if (_Calibration == null)
                return;

            // add the reports row by row
            while (currentItem < _Calibration.Count)
            {
                b = _Calibration[currentItem];
                b.Size = new SizeF(fItemWidth, _fItemHeight);
                b.Location = new PointF(currentColumn * fItemWidth + _Location.X,
                    currentrow * _fItemHeight + _Location.Y + captionHeight);
                currentItem++;
                // ReportBox.Print adds each child's TopReportMargin and then its height to the
                // running Y. A margin of minus the item height cancels the previous item's height,
                // so later columns print on the same row.
                if (currentColumn > 0)
                {
                    b.TopReportMargin = -_fItemHeight;
                }
                currentColumn++; // next column

                // if we have enough columns make the next line
                if (currentColumn >= _nItemsPerLine)
                {
                    currentColumn = 0;
                    currentrow++; // next line
                }
            }

            // Change the hieght if it is usefull
            if (b != null)
                GrowByReport(b);
        }

        public override void OnPrintBegin()
        {
            // While printing, ReportBox.Print may shrink Size to split across pages; this flag
            // stops the resulting resize events from re-laying out the children.
            _bIsPrinting = true;
            base.OnPrintBegin();
        }

        public override void OnPrintEnded()
        {
            _bIsPrinting = false;
            base.OnPrintEnded();
        }

        public void LoadCalibrationData(MethodContainer m)
        {
            List<CalculationPeakTableLine> PeakTable = null;

            // The container is stored before the checks, so Reload retries the same data. A
            // channel below 1 or a null container leaves the existing reports untouched.
            _CurrentData = m;
            if (_DockedOnChannel - 1 < 0 || m == null)
            {
                return;
            }
            // _DockedOnChannel is one-based, while Calc is indexed from zero.
            PeakTable = m.Calc[_DockedOnChannel - 1].PeakTable;
            
            // Remove all existing
            foreach (BaseReport item in _Calibration)
            {
                this.SubReports.Remove(item);
            }
            _Calibration.Clear();


            // Add the reports
            bool bPrint;
            BaseReport CustomControl;
            for (int i = 0; i < PeakTable.Count; i++)
            {
                // Only peaks with calibration results get a report. A null or empty identifier
                // list selects every such peak; otherwise any matching identifier selects it.
                if (PeakTable[i].CalibPeakResults != null)
                {
                    // Check indentifyer
                    bPrint = false;
                    if (_PeakIdentifyerList == null)
                    {
                        bPrint = true;
                    }
                    else
                    {
                        if (_PeakIdentifyerList.Count == 0){
                            bPrint = true;
                        }
                        foreach (PeakIdentifyer item in _PeakIdentifyerList) {
                            if (item.Identidy(PeakTable, i)) {
                                bPrint = true;
                                break;
                            }
                        }
                    }

                    // Autentificated now add it
                    if (bPrint)
                    {
                        CustomControl = LoadCalibrationPeak(m, _DockedOnChannel, i);
                        if (CustomControl != null)
                        {
                            this._bPrintable = true;
                            // These reports are rebuilt from method data on every load, so they
                            // are excluded from saving and cannot be selected in the designer.
                            CustomControl.IsSaveable = false;
                            if (CustomControl is SelectableReport)
                            {
                                ((SelectableReport)CustomControl).IsSelectable = false;
                            }

                            _Calibration.Add(CustomControl);
                            AddReport(CustomControl);
                        }
                    }
                }
            }

            DoLayout();
        }

        /// <summary>
        /// Reload with the last data package
        /// </summary>
        public void Reload()
        {
            LoadCalibrationData(_CurrentData);
        }

        protected abstract BaseReport LoadCalibrationPeak(SolbeVo.Method.MethodContainer c, int nChannel, int nPeak);

        public float ItemHeight
        {
            set
            {
                _fItemHeight = value;
            }
            get
            {
                return _fItemHeight;
            }
        }

        public int ItemsPerLine
        {
            set
            {
                _nItemsPerLine = value;
            }
            get
            {
                return _nItemsPerLine;
            }
        }


        public List<PeakIdentifyer> PeakIdentifyerList {
            set { _PeakIdentifyerList = value; }
            get { return _PeakIdentifyerList; }
        }


        #region PositionSizeEventListener Members

        void PositionSizeEventListener.OnReLocating(float fDeltaX, float fDeltaY){ OnReLocating(fDeltaX, fDeltaY); }
        /// <summary>
        /// Any resize reruns the grid layout. Relocation goes to ReportBox.OnReLocating, which
        /// shifts every subreport only after resize events are enabled.
        /// </summary>
        void PositionSizeEventListener.OnReSize(float fDeltaW, float fDeltaH){ DoLayout(); }

        #endregion
    }
}
