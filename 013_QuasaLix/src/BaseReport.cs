using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Xml.Serialization;

namespace QuasaLix { 
    /// <summary>
    /// Base of all reports.
    /// 
    /// Like this all Reports provide:
    /// a location (what points the toplef corner of its bounds (and controls)), a size, 
    /// boundries (which are made of the two first ones), a margin to the last report
    /// than can be used to calculate the real Location, a sub report list where other
    /// base reports can be listed in.
    /// 
    /// Further more reports provide a reference to its visualization (via the BaseReportControl) 
    /// and a base (== parent) report.
    /// </summary>
    [XmlRoot("Report"), XmlInclude(typeof(SelectableReport))]
    public abstract class BaseReport : ICloneable {

        /// <summary>
        /// Visualization of the report
        /// </summary>
        BaseReportControl ReportVisualization;

        /// <summary>
        /// Location of this report (if you want to set it outside oft the class 
        /// us property Location)
        /// XmlRoot = Location.X, Location.Y
        /// </summary>
        protected PointF _Location;

        /// <summary>
        /// Vertical distance to the bottom of the last report (if you want to set
        /// it outside oft the class 
        /// use property TopReportMargin) 
        /// XmlRoot = TopReportMargin
        /// </summary>
        protected float _fMarginToTopReport;

        /// <summary>
        /// Size of this report (if you want to set it outside oft the class 
        /// us property Size) 
        /// XmlRoot = Size.Width, Size.Height
        /// </summary>
        protected SizeF _Size;

        /// <summary>
        /// Bounds of the report (if you want to set it outside oft the class 
        /// us property Bounds) created out of location and size
        /// </summary>
        protected RectangleF _Bounds;

        /// <summary>
        /// Subreports of this report. Only these may remain in the report if
        /// it gets deserialized. These must be a public source because the cloning proccess
        /// takes these list directly.
        /// </summary>
        protected List<BaseReport> _SubReports;

        /// <summary>
        /// Base report of this report. It is only set by the parent report.
        /// XmlIgnore because there is no need to serialize it.
        /// </summary>
        protected BaseReport _Base;

        /// <summary>
        /// This report and its subreports only get saved if saveable is true.
        /// XmlIgnore because no serialization is needed.
        /// </summary>
        protected bool _bSaveable;

        /// <summary>
        /// Name of the control
        /// </summary>
        protected string _Name;

        /// <summary>
        /// ResourceManager for the localok strings
        /// </summary>
        ResourceManager _rm;


        /// <summary>
        /// Basic costructor like a new Report
        /// </summary>
        public BaseReport() {
            // The resource set is looked up by this base name in the executing assembly, so
            // renaming the resource file or moving it to another assembly makes every
            // GetResourceString call fall back to "ResourceError".
            _rm = new ResourceManager("QuasaLix.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            _bSaveable = true;
            // A new report starts saveable and with an empty, non-null sub report list, which
            // SaveableSubReports, AddReport and Clone all index without a null check.
            _SubReports = new List<BaseReport>();
        }

        /// <summary>
        /// Calculates the distance of this report to the report directly above.
        /// </summary>
        /// <param name="TopReport">Report directly above. In case there is
        /// no report directly above thiis report is its base</param>
        public void CalculateTopMargin(BaseReport TopReport) {
            // The margin is measured from the bottom edge of TopReport, so it is negative when
            // this report overlaps it. Example: top report at Y 10 with height 40 and this report
            // at Y 65 gives a margin of 15.
            _fMarginToTopReport = _Location.Y - (TopReport.Location.Y + TopReport.Size.Height);
        }


        /// <summary>
        /// Recalculates the reports size by adding subreports and its changes.
        /// Used for accurate top margins.
        /// WARNING: This schould only be done BEFORE saving the report because
        /// the reselised sizes get saved!
        /// WARNING: Not to confuse with the Size property which returns the reports size
        /// as is!
        /// </summary>
        public void CalculateRealSize() {
            // Children are grown first so that a nested report's full extent reaches this report's
            // size through its direct child.
            if (_SubReports != null) {
                for (int i = 0; i < _SubReports.Count; i++) {
                    _SubReports[i].CalculateRealSize();
                    GrowByReport(_SubReports[i]);
                }
            }
        }

        /// <summary>
        /// Uses the Bounds and extend from of the two reports to calcutlate
        /// a new busness size.
        /// </summary>
        /// <param name="r">Report to take into account</param>
        public void GrowByReport(BaseReport r) {

            // Only the right and bottom edges can grow here. A child lying left of or above this
            // report never moves Location and never shrinks the size.
            float fWidth, fHeigth;

            // check if reports right is outside of this reports right
            if (r.Bounds.Right >= Bounds.Right) {
                // The width grows by exactly the amount the child's right edge passes this
                // report's right edge. Example: this report at X 10 with width 100 and a child at
                // X 80 with width 50 gives a width of 100 + 130 - 110 = 120.
                fWidth = _Size.Width + (r.Location.X + r.Size.Width) - (_Location.X + _Size.Width);
            } else {
                fWidth = _Size.Width;
            }
            // This test is strict while the width test uses >=, so a child whose bottom lies
            // exactly on this bottom leaves the height unchanged.
            if (r.Bounds.Bottom > Bounds.Bottom) {
                fHeigth = Size.Height + (r.Location.Y + r.Size.Height) - (_Location.Y + _Size.Height);
            } else {
                fHeigth = _Size.Height;
            }

            // The field is written directly instead of through Size, so
            // PositionSizeEventListener.OnReSize is not raised for this growth.
            if (fWidth != _Size.Width || fHeigth != _Size.Height) {
                _Size = new SizeF(fWidth, fHeigth);
                CalculateRect();
            }

        }

        /// <summary>
        /// Sorts the reports after Y-location in preparation for margin calculation.
        /// WARNING: If the reports are printed the print proccess might not work correctly because
        /// there might be reports draw outside of the printable area if they are sorted
        /// to their y position (top to botttom). This is an optical use only proccess!
        /// </summary>
        /// <param name="ReportList">Reports to sort (by reference)</param>
        public static void SortReportList(ref List<BaseReport> ReportList) {
            // This is an in-place exchange sort by Location.Y, quadratic in the list length.
            // Reports with equal Y are not swapped, although later exchanges can still change
            // their relative order.
            for (int i = 0; i < ReportList.Count; i++) {
                for (int j = i + 1; j < ReportList.Count; j++) {
                    if (ReportList[i].Location.Y > ReportList[j].Location.Y) {
                        BaseReport retReport = ReportList[i];
                        ReportList[i] = ReportList[j];
                        ReportList[j] = retReport;
                    }
                }
                // Each element is recursed into once its position in the order is settled. Every
                // report must hold a non-null _SubReports list here, because a null list throws on
                // Count in the nested call.
                SortReportList(ref ReportList[i]._SubReports);
            }
        }

        /// <summary>
        /// Calculates the margin between two following reports. The list schould be ordered by the circumspective
        /// Y position before and the locations shoulnt get changed after margin calculation.
        /// This is used to create floating reports.
        /// </summary>
        /// <param name="ReportList">List of reports to calculate the top margin</param>
        public static void CalculateTopMarginList(ref List<BaseReport> ReportList) {
            for (int i = 0; i < ReportList.Count; i++) {
                if (i == 0) {
                    // The first entry of a list is measured against its parent. A top-level first
                    // report stores its absolute Y instead, which amounts to a distance from 0.
                    if (ReportList[i].Base == null) {
                        // the first report without a base uses its own location as the margin
                        ReportList[i].TopReportMargin = ReportList[i].Location.Y;
                    } else {
                        // in this is the first report and has a base the calculation must get up a level
                        ReportList[i].CalculateTopMargin(ReportList[i].Base);
                    }
                } else {
                    // This relies on the list already being sorted by Y (see SortReportList).
                    // Otherwise the previous entry may lie below this one and the stored margin
                    // comes out negative.
                    ReportList[i].CalculateTopMargin(ReportList[i - 1]);
                }
                CalculateTopMarginList(ref ReportList[i]._SubReports);
            }
        }

        /// <summary>
        /// Calculates the Y location depending on the set margin through the CalculateTopMarginList()
        /// method.
        /// </summary>
        /// <param name="ReportList"></param>
        public static void UpdateYPositionFromTopMargin(ref List<BaseReport> ReportList) {
            // The first report of each list keeps its Location, but its subreports are still
            // walked here.
            for (int i = 0; i < ReportList.Count; i++) {
                // Each report is placed below the already-moved previous report, so this has to
                // run front to back. Setting Location raises OnReLocating with the Y delta before
                // Bounds is recalculated.
                if (i > 0)
                    ReportList[i].Location = new PointF(ReportList[i].Location.X, ReportList[i - 1].Bounds.Bottom + ReportList[i].TopReportMargin);
                // A CalibrationGrid lays out its own content through DoLayout, so its subreports
                // are not repositioned from their margins.
                if (ReportList[i] is CalibrationGrid) {
                    ((CalibrationGrid)ReportList[i]).DoLayout();
                } else {
                    UpdateYPositionFromTopMargin(ref ReportList[i]._SubReports);
                }
            }
        }


        /// <summary>
        /// Get Strings from the localized resources.
        /// The resorces will only be loaded at localiszed orrucanses so it should
        /// not be worry about loadig unnessesary files or cost performance.
        /// </summary>
        /// <param name="StringName"></param>
        /// <returns></returns>
        public string GetResourceString(string StringName) {
            // Any exception from the lookup becomes the fixed text "ResourceError". A missing key
            // with no exception returns null from ResourceManager instead.
            try {
                return _rm.GetString(StringName);
            } catch (Exception) {
                return "ResourceError";
            }
        }


        /// <summary>
        /// Saveable property
        /// XmlIgnore because it schould only be controlled by the programmer, not the user
        /// </summary>
        [XmlIgnore]
        public bool IsSaveable {
            get { return _bSaveable; }
            set { _bSaveable = value; }
        }


        /// <summary>
        /// SubReports accessor (orverridable)
        /// XmlIgnore because there is an accessor with a shorter naming sceme
        /// </summary>
        [XmlIgnore]
        public List<BaseReport> SubReports {
            get {
                return _SubReports;
            }
            set {
                _SubReports = value;
            }
        }

        /// <summary>
        /// Name accessor (orverridable)
        /// XmlIgnore because it is not needed to be saved
        /// </summary>
        [XmlIgnore]
        public string Name {
            get {
                return _Name;
            }
            set {
                _Name = value;
            }
        }

        
        /// <summary>
        /// Serializable version of the SubReport list. It generates an array
        /// of the Report list
        /// </summary>
        [XmlElement("SubReports")]
        public BaseReport[] SaveableSubReports {
            // Only the direct children are filtered here. Each child applies the same filter to
            // its own children when it is serialized in turn, so an unsaveable report drops out
            // together with its whole subtree.
            get {
                List<BaseReport> reports = new List<BaseReport>();
                for (int i = 0; i < _SubReports.Count; i++) {
                    if (_SubReports[i].IsSaveable) {
                        reports.Add(_SubReports[i]);
                    }
                }
                return reports.ToArray();
            }
            set {
                // Entries are appended to the existing list and never replace it. Base is not set
                // for them, unlike with AddReport.
                if (value != null) {
                    for (int i = 0; i < value.Length; i++) {
                        if (value[i] != null) {
                            _SubReports.Add(value[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Base Report get accessor
        /// XmlIgnore because no serialization is needed
        /// </summary>
        [XmlIgnore]
        public BaseReport Base {
            get {
                return _Base;
            }
        }

        /// <summary>
        /// Add a sub recport and set the base report. Do NOT use directly
        /// the sub report array because the latter change of a report might cause an exception
        /// (reason: the parant report colsure may be influenced by the change
        /// of one of its subreports like in location and size)
        /// </summary>
        /// <param name="Report"></param>
        public void AddReport(BaseReport Report) {
            // The parent is assigned before OnSubOrdered runs, so an override can already read
            // Base, but the report is not yet in _SubReports at that point.
            Report._Base = this;
            Report.OnSubOrdered();
            _SubReports.Add(Report);
            // The listener hook runs last, after the report is fully attached.
            if (this is ReportAddedListener) {
                ((ReportAddedListener)this).OnReportAdded(Report);
            }
        }

        /// <summary>
        /// Removes a subreport. Use this method instead of viewing the array.
        /// </summary>
        /// <param name="Report"></param>
        public void RemoveReport(BaseReport Report) {
            // OnReportRemoves is called even when Report was not in the list. The removed report's
            // _Base reference is left pointing at this report.
            _SubReports.Remove(Report);
            OnReportRemoves(Report);
        }

        /// <summary>
        /// Triggerd when the report is added to a collection
        /// </summary>
        protected virtual void OnSubOrdered() {
        }

        /// <summary>
        /// Triggerd when the a subreport is removed from the parent collection
        /// </summary>
        /// <param name="RemovedReport">Child report removed</param>
        protected virtual void OnReportRemoves(BaseReport RemovedReport) {
        }


        /// <summary>
        /// Method called after the printing process is completed.
        /// To be used to release same resources.
        /// </summary>
        public virtual void OnPrintEnded() {
        }

        /// <summary>
        /// Method called right before the printing process begins.
        /// To be used to aquire more resources.
        /// </summary>
        public virtual void OnPrintBegin() {
        }


        /// <summary>
        /// Scales a rectangle with a scaling factor
        /// </summary>
        /// <param name="r">Not changed rectangle</param>
        /// <param name="fScaling">Scaling factor</param>
        /// <returns>Scaled recatangle</returns>
        public static RectangleF ScaleRect(RectangleF r, float fScaling) {
            return new RectangleF(r.Left * fScaling, r.Top * fScaling, r.Width * fScaling, r.Height * fScaling);
        }

        /// <summary>
        /// Scales a font with a scaling factor IF it changes more that 0.1 point
        /// size.
        /// </summary>
        /// <param name="fScaling">Scaling factor</param>
        /// <param name="font">Font to yest scaling for</param>
        /// <returns>Scaled font</returns>
        public static Font ScaleFont(float fScaling, Font font) {
            Font ret;
            float scaled = font.Size * fScaling;
            // font.Size is read on the line above this null test, so a null font throws there
            // before this check is ever reached.
            float test = font == null ? 0 : font.Size;
            // A new Font is created only when the scaled size differs from the current one by more
            // than 0.1 point. Example: 10 pt at a factor of 1.005 gives 10.05 and returns the same
            // Font instance, while a factor of 1.02 gives 10.2 and returns a new Font.
            if (font == null || Math.Abs(scaled - test) > 0.1) {
                ret = new Font(font.FontFamily, scaled, font.Style);
                return ret;
            }
            return font;
        }


        /// <summary>
        /// Reports location accessor
        /// </summary>
        [XmlElement("Location")]
        public PointF Location {
            get {
                return _Location;
            }
            set {
                // An equal location returns early, so the listener is not notified and Bounds is
                // not recomputed.
                if (_Location.X != value.X || _Location.Y != value.Y) {
                    
                    // notify the report that its location may get changed
                    if (this is PositionSizeEventListener) {
                        ((PositionSizeEventListener)this).OnReLocating(value.X - _Location.X, value.Y - _Location.Y);
                    }       
                    
                    _Location = value;
                    CalculateRect();
                }
            }
        }

        /// <summary>
        /// Reports size accessor
        /// </summary>
        [XmlElement("Size")]
        public SizeF Size {
            get { return _Size; }
            set {
                // The deltas are taken before the assignment, and unlike Location, the listener is
                // notified even when the size has not changed (both deltas are 0).
                float fh = value.Height - _Size.Height;
                float fw = value.Width - _Size.Width;
                _Size = value;
                
                // notify the report that its size may get changed
                if (this is PositionSizeEventListener) {
                    ((PositionSizeEventListener)this).OnReSize(fw, fh);
                }     
                
                // This runs after the listener, so an override that rewrites _Size in OnReSize (as
                // NewPageMarker does) is what ends up in Bounds.
                CalculateRect();
            }
        }
        
        /// <summary>
        /// Vertical distance of the top to the bottom of the last report
        /// </summary>
        [XmlElement("TopReportMargin")]
        public float TopReportMargin {
            get { return _fMarginToTopReport; }
            set { _fMarginToTopReport = value; }
        }

        /// <summary>
        /// Bounds of the report composed out of the reports location and size
        /// </summary>
        [XmlIgnore]
        public RectangleF Bounds {
            get {
                return _Bounds;
            }
            set {
                // All three fields are written directly, so setting Bounds raises neither
                // OnReLocating nor OnReSize.
                _Bounds = value;
                // actualize locatioin and size
                _Location = value.Location;
                _Size = value.Size;
            }
        }

        /// <summary>
        /// Apply the bounds out of locatiion and size
        /// </summary>
        protected void CalculateRect() {
            _Bounds = new RectangleF(_Location, _Size);
        }

        /// <summary>
        /// Overideable Property that report to be able to fill the page with
        /// splited printing. Gives in acurates if not defined overridden.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsPrintSplitable {
            get { return false; }
        }

        /// <summary>
        /// Report Visualization used in the Designer mode
        /// </summary>
        [XmlIgnore]
        public BaseReportControl ReportControl {
            get {
                return ReportVisualization;
            }
            set {
                ReportVisualization = value;
            }
        }

        /// <summary>
        /// Until now there is only one usecase for cloning. The main reson is to hold
        /// the sub reportlist from outside modifications. This implementation of
        /// Membervise cloning is suficiend for this usecase.
        /// </summary>
        /// <returns>Cloned Report</returns>
        public virtual object Clone() {
            // The clone shares every reference field of this report, including Base, ReportControl
            // and the resource manager. Only the subreport list is rebuilt, with children
            // deep-cloned recursively, and the cloned children still point to this report as their
            // Base.
            BaseReport ret = (BaseReport)this.MemberwiseClone();
            ret._SubReports = new List<BaseReport>();
            
            for (int i = 0; i < SubReports.Count; i++) {
                ret._SubReports.Add((BaseReport) this.SubReports[i].Clone());
            }
            
            return ret;
        }

    }
}
