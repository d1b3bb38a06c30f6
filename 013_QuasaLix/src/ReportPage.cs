/*
 * Holds a report page template and drives its printing, preview, XML save and load, and CSV
 * export. The template is a set of header, body and footer item lists plus paper size, borders and
 * an optional background image. LoadValues records a data file and clears the cached method,
 * chromatogram, spectrum, audit trail and instrument data whenever the file name changes.
 * SetReportValues then walks the item tree and fills each item, loading those caches on first use.
 * Printing follows the PrintDocument event order: OnBeginPrint sorts and sizes the items and runs
 * GetPageCount as a dry pass, then OnPrint runs once per page. Each page resumes where the
 * previous one stopped, through the shared fields _nCurrentPrintReport, _oReportPrintingData and
 * _bFirstPage.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;
using System.Text;
using QuasaLix;
using SolbeVo.Chromatogramm;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using SolbeVo.AuditTrail;
using SolbeVo.PeakPurity;

namespace QuasaLix
{
    /// <summary>
    /// The page measures everything in millimetres. Body items are stacked by their top margins,
    /// header items are drawn at their stored locations, and footer items are drawn relative to a
    /// band just above the bottom border.
    /// </summary>
    public class ReportPage
    {
        /// <summary>
        /// Paper width and height in millimetres. The constructor sets A4 (210 x 297). It is
        /// converted to hundredths of an inch for the printer and to pixels for the preview.
        /// </summary>
        private SizeF _PaperSize;

        /// <summary>
        /// Borders in millimetres. The top border is the Y at which body items resume on every page
        /// after the first. The bottom border and footer size together set the lowest Y a body item
        /// may reach.
        /// </summary>
        private float _fLeftBorder;
        private float _fTopBorder;
        private float _fRightBorder;
        private float _fBottomBorder;
        private float _fHeaderSize;
        private float _fFooterSize;
        /// <summary>
        /// Path of the template last saved or loaded; shown by labels bound to the print shape file
        /// name.
        /// </summary>
        private String _LoadedShape;

        /// <summary>
        /// When true, the LeftBorder and TopBorder setters move every top-level item by the same
        /// amount the border changes, so the layout keeps its place relative to the border.
        /// </summary>
        private bool _bMoveControlsAfterBorderChange;

        /// <summary>
        /// Insets in millimetres from each paper edge to the rectangle the background image is
        /// stretched into.
        /// </summary>
        private float _BackgroundImageLeft;
        private float _BackgroundImageTop;
        private float _BackgroundImageRight;
        private float _BackgroundImageBottom;
        private Image _BackgroundImage;
        private String _BackgroundImageLocation;
        /// <summary>
        /// In designer mode OnBeginPrint recomputes the top margins from the current item positions
        /// before sizing the items.
        /// </summary>
        private bool _bIsDisignModus;
        /// <summary>
        /// Adds the translucent "Demo" overlay to each printed page.
        /// </summary>
        private bool _bPrintDemoOverlay;

        /// <summary>
        /// The three item lists. Body items flow and can break across pages; header and footer
        /// items print at fixed places on every page.
        /// </summary>
        private List<BaseReport> _ReportHeadItems;
        private List<BaseReport> _ReportBodyItems;
        private List<BaseReport> _ReportFeetItems;
        /// <summary>
        /// Single PrintDocument whose events are wired in the constructor; Print calls on it raise
        /// BeginPrint, then PrintPage once per page, then EndPrint.
        /// </summary>
        private PrintDocument Printer;

        /// <summary>
        /// True until the first page has been laid out. On the first page every body item,
        /// including the first, is placed by its spacing delta; on later pages the first item
        /// starts at the top border.
        /// </summary>
        private bool _bFirstPage;
        private int _nCurrentPrintReport;
        /// <summary>
        /// Continuation state returned by a splittable item that did not fit on the page. Non-null
        /// means the same item resumes on the next page, so the item index must not advance.
        /// </summary>
        private Object _oReportPrintingData;

        /// <summary>
        /// Page being printed, 1-based once OnPrint starts, and the total found by the dry pass;
        /// both feed the page number labels.
        /// </summary>
        private int _nCurrentPage;
        private int _nPrintPageCount;

        //--- Loaded Files ---
        private String _Filename;
        /// <summary>
        /// Name shown by the file name labels, which can differ from _Filename, the file the values
        /// are read from.
        /// </summary>
        private String _PrintedFileName;
        /// <summary>
        /// All files handed to the list overload of LoadValues; repeat boxes of the Files kind
        /// receive this list.
        /// </summary>
        private List<String> _FileNames;

        /// <summary>
        /// Lazily loaded caches of data read from _Filename. They stay null until an item or label
        /// needs them and are cleared by ResetLoeadedData when a different file is loaded.
        /// </summary>
        private SolbeVo.Method.MethodContainer _MethodData;
        private SolbeVo.Method.SampleInfo _SampleInformation;
        private SolbeVo.SummaryCalculation.SummaryTableControl _SummaryCalculation;
        /// <summary>
        /// Chromatogram and result arrays are indexed by channel minus one, eight slots each.
        /// Spectra are indexed by spectrum number minus one.
        /// </summary>
        private SolbeVo.Chromatogramm.Chromatogram[] _ChromatogramData;
        private SolbeVo.DADContainer.SpectrumContainer[] _SpectrumData;
        private SolbeVo.DADContainer.DADFile _DADData;
        private List<SolbeVo.Peak.ResultEntry>[] _ResultData;
        private RALRONEX.ConfigFileReader _ConfigData;
        private SolbeVo.AuditTrail.AuditContainerControl _AuditTrail;
        private SolbeVo.PeakPurity.PeakPurityContainer _PeakPurity;
        private String _LoggedUser;
        private String _UserInputText;

        /// <summary>
        /// Looks up localized texts for error messages, yes/no values and name generator parts.
        /// </summary>
        private ResourceManager _rm;

        public ReportPage()
        {
            // The resource base name must match the embedded strings resource of this assembly, or
            // every GetString call here fails.
            _rm = new ResourceManager("QuasaLix.LocalStrings.Strings", Assembly.GetExecutingAssembly());

            _ReportHeadItems = new List<BaseReport>();
            _ReportBodyItems = new List<BaseReport>();
            _ReportFeetItems = new List<BaseReport>();
            // Fixed slot counts: channel indexes 0 to 7 and spectrum indexes 0 to 19 are the only
            // ones the caches can hold.
            _ChromatogramData = new SolbeVo.Chromatogramm.Chromatogram[8];
            _SpectrumData = new SolbeVo.DADContainer.SpectrumContainer[20];
            _ResultData = new List<SolbeVo.Peak.ResultEntry>[8];
            _ConfigData = null;

            // Default is an A4 portrait sheet with 25 mm left, top and right borders and a 20 mm
            // bottom border. Header and footer sizes stay at 0 until set.
            _PaperSize = new SizeF(210, 297);

            _fLeftBorder = 25;
            _fTopBorder = 25;
            _fRightBorder = 25;
            _fBottomBorder = 20;

            _BackgroundImageLeft = 0;
            _BackgroundImageTop = 0;
            _BackgroundImageRight = 0;
            _BackgroundImageBottom = 0;
            _BackgroundImage = null;
            _BackgroundImageLocation = null;

            _MethodData = null;
            _SampleInformation = null;
            _SummaryCalculation = null;
            _Filename = null;
            _PrintedFileName = null;
            _LoadedShape = null;
            _LoggedUser = null;
            _UserInputText = null;
            _DADData = null;
            _AuditTrail = null;
            _PeakPurity = null;

            // All page layout happens in these handlers, so this one document serves printing to
            // any printer. GetPreview calls the same handlers directly.
            Printer = new PrintDocument();
            Printer.PrintPage += new PrintPageEventHandler(OnPrint);
            Printer.QueryPageSettings += new QueryPageSettingsEventHandler(QueryPageSettings);
            Printer.BeginPrint += new PrintEventHandler(OnBeginPrint);
            Printer.EndPrint += new PrintEventHandler(OnEndPrint);

            _bIsDisignModus = false;
            _bMoveControlsAfterBorderChange = false;
            _bPrintDemoOverlay = false;
        }

        /// <summary>
        /// Runs before each page and replaces the paper size with the template's own size.
        /// PaperSize takes hundredths of an inch and one of those is 0.254 mm, so the default 210 x
        /// 297 mm becomes 826 x 1169 after truncation.
        /// </summary>
        private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            e.PageSettings.PaperSize = new PaperSize("Costum", (int)((float)_PaperSize.Width / 0.254), (int)((float)_PaperSize.Height / 0.254));
        }

        /// <summary>
        /// Prints on the printer currently held in the document's settings, which is the system
        /// default unless a PrintOnPrinter overload changed it earlier.
        /// </summary>
        public void Print()
        {
            Printer.Print();
        }

        public void Print(String DocumentName)
        {
            this.Printer.DocumentName = DocumentName;
            Printer.Print();
        }

        /// <summary>
        /// The chosen printer stays set on the shared document for later Print calls as well.
        /// </summary>
        public void PrintOnPrinter(String PrinterName)
        {
            Printer.PrinterSettings.PrinterName = PrinterName;
            Printer.Print();
        }

        /// <summary>
        /// A null argument leaves that setting as it was, so either the printer or the document
        /// name can be changed alone.
        /// </summary>
        public void PrintOnPrinter(String PrinterName, String DocumentName)
        {
            if (PrinterName != null)
            {
                Printer.PrinterSettings.PrinterName = PrinterName;
            }

            if (DocumentName != null)
            {
                this.Printer.DocumentName = DocumentName;
            }
            Printer.Print();
        }

        /// <summary>
        /// Replaces the whole PrinterSettings object, copies and page range included, when one is
        /// given.
        /// </summary>
        public void PrintOnPrinter(PrinterSettings PS, String DocumentName)
        {
            if (PS != null)
            {
                Printer.PrinterSettings = PS;
            }

            if (DocumentName != null)
            {
                this.Printer.DocumentName = DocumentName;
            }
            Printer.Print();
        }

        /// <summary>
        /// Dry run of the OnPrint layout on a 1 x 1 bitmap that returns how many pages the body
        /// needs. It uses the same shared cursor fields as OnPrint and leaves them advanced, which
        /// is why OnBeginPrint resets them afterwards. Splittable items are really drawn here, so
        /// their continuation state moves exactly as it will during printing.
        /// </summary>
        public Int32 GetPageCount()
        {
            Int32 nPageCounter = 1;
            BaseReport RP;

            // A throwaway graphics context is enough because only the layout decisions matter, not
            // the drawn pixels.
            Graphics g = Graphics.FromImage(new Bitmap(1, 1));

            // Lowest Y in millimetres a body item may reach. With the defaults, 297 - 20 - 0 =
            // 277.
            float fBodySize = _PaperSize.Height - _fBottomBorder - _fFooterSize;
            float fCurrentBodyY = 0;
            bool bCheckSpacing = true;
            bool bIsNewPage = false;

            g.PageUnit = GraphicsUnit.Millimeter;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            // Header items are drawn as in OnPrint so any size or state they compute is the same
            // when printing.
            foreach (PrintableReport pReport in _ReportHeadItems)
            {
                if (pReport.Printable)
                {
                    pReport.Print(g, pReport.Location, null, _fTopBorder);
                }
            }

            // Walks the body items from the shared index. A page break resets the Y cursor instead
            // of leaving the loop, so the whole body is counted in one call.
            while (_nCurrentPrintReport < _ReportBodyItems.Count)
            {
                RP = _ReportBodyItems[_nCurrentPrintReport];

                if (RP is PrintableReport && (RP as PrintableReport).Printable)
                {
                    // Chooses between stacking below the previous item and starting a new page at
                    // the top border. Example: previous printable item 40 mm tall and current top
                    // margin 5 mm gives a 45 mm step; after a break the cursor jumps straight to
                    // 25 mm.
                    if (_bFirstPage || bCheckSpacing == false)
                    {
                        fCurrentBodyY += GetDeltaYFromCurrentBodyElement();
                    }
                    else
                    {
                        fCurrentBodyY = _fTopBorder;
                    }

                    // A page marker counts a new page; the index still advances at the end of the
                    // loop, so the marker is passed only once.
                    if (RP is NewPageMarker)
                    {
                        nPageCounter++;
                        fCurrentBodyY = 0;
                        _bFirstPage = false;
                        bIsNewPage = true;
                    }
                    else if (RP.IsPrintSplitable)
                    {
                        // A splittable item prints as much as fits below the cursor and returns
                        // the rest. A non-null result means one more page, and the guard at the
                        // end keeps the index on this item so it continues there.
                        _oReportPrintingData = (RP as PrintableReport).Print(g, new PointF(RP.Location.X, fCurrentBodyY), _oReportPrintingData, fBodySize);
                        if (_oReportPrintingData != null)
                        {
                            nPageCounter++;
                            fCurrentBodyY = 0;
                            _bFirstPage = false;
                            bIsNewPage = true;
                        }
                    }
                    else
                    {
                        // Items that cannot split must fit whole. With the defaults an item at Y
                        // 200 mm that is 70 mm tall needs 270 <= 277 and fits.
                        if (fCurrentBodyY + RP.Bounds.Height <= fBodySize)
                        {
                            (RP as PrintableReport).Print(g, new PointF(RP.Location.X, fCurrentBodyY), null, fBodySize);
                        }
                        else
                        {
                            // Only items smaller than a page's usable height (297 - 25 - 20 = 252
                            // mm by default) are moved to the next page. Taller ones can never
                            // fit, so the step added for them is taken back and the loop moves on.
                            if (RP.Size.Height < _PaperSize.Height - _fTopBorder - _fBottomBorder)
                            {
                                nPageCounter++;
                                fCurrentBodyY = 0;
                                _bFirstPage = false;
                                bIsNewPage = true;
                                // Offsets the increment below, so the element is measured first
                                // on the next page.
                                _nCurrentPrintReport--;
                            }
                            else if (_bFirstPage || bCheckSpacing == false)
                            {
                                fCurrentBodyY -= GetDeltaYFromCurrentBodyElement();
                            }
                        }
                    }
                }

                // After a break the next item must start at the top border, so spacing is not
                // applied to it. Every other item is stacked below its predecessor.
                if (bIsNewPage)
                {
                    bIsNewPage = false;
                    bCheckSpacing = true;
                }
                else
                {
                    bCheckSpacing = false;
                }

                // The index stays put while a splittable item still has leftover content.
                if (_oReportPrintingData == null)
                {
                    _nCurrentPrintReport++;
                }
            }

            // Footer items use coordinates relative to the footer band, so the origin is moved to
            // its top: 297 - 20 - 0 = 277 mm with the defaults.
            g.TranslateTransform(0, _PaperSize.Height - _fBottomBorder - _fFooterSize);
            foreach (PrintableReport pReport in _ReportFeetItems)
            {
                pReport.Print(g, pReport.Location, null, _PaperSize.Height - _fBottomBorder);
            }
            g.ResetTransform();
            g.Dispose();

            return nPageCounter;
        }

        /// <summary>
        /// Asks each top-level item to compute its real size from its current content. Layout reads
        /// Bounds and Size, so this has to run after values are set.
        /// </summary>
        private void CalculateRealReportSize(ref List<BaseReport> BaseReportList)
        {
            foreach (BaseReport RP in BaseReportList)
            {
                RP.CalculateRealSize();
            }
        }

        #region Print F
        /// <summary>
        /// Prepares one print run. Items are notified, body items are sorted into print order,
        /// sizes are computed, and the page total is found by a dry pass. The dry pass moves the
        /// shared cursor and item state, so sizes are recalculated and the cursor reset before the
        /// first real page.
        /// </summary>
        private void OnBeginPrint(Object sender, PrintEventArgs e)
        {
            CallBeginPrintEvent(_ReportHeadItems);
            CallBeginPrintEvent(_ReportBodyItems);
            CallBeginPrintEvent(_ReportFeetItems);

            // The body is laid out strictly in list order, so sorting must come before any
            // measuring.
            BaseReport.SortReportList(ref _ReportBodyItems);


            //--- Designer Modus Berechnung ---
            if (_bIsDisignModus == true)
            {
                CalculateTopMargins();
            }

            CalculateRealReportSize(ref _ReportBodyItems);
            CalculateRealReportSize(ref _ReportFeetItems);
            CalculateRealReportSize(ref _ReportHeadItems);

            // The dry pass starts from the same state the real print will use.
            _oReportPrintingData = null;
            _bFirstPage = true;
            _nCurrentPrintReport = 0;
            // Needed before the first page so the "page count" labels can show the total on every
            // page.
            _nPrintPageCount = GetPageCount();

            // Correct Splitting after Calculate size!
            CalculateRealReportSize(ref _ReportBodyItems);
            CalculateRealReportSize(ref _ReportFeetItems);
            CalculateRealReportSize(ref _ReportHeadItems);

            // Go to start
            _oReportPrintingData = null;
            _nCurrentPrintReport = 0;

            _nCurrentPage = 0;
            _bFirstPage = true;
        }

        /// <summary>
        /// Draws one page: background, header, as many body items as fit starting at the shared
        /// index, then footer and the optional overlay. Setting HasMorePages makes the document
        /// call this again for the next page.
        /// </summary>
        private void OnPrint(Object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            // Same limits as GetPageCount; the two loops must make the same decisions or the page
            // total and the printed pages disagree.
            float fBodySize = _PaperSize.Height - _fBottomBorder - _fFooterSize;
            float fCurrentBodyY = 0;
            bool bCheckSpacing = true;

            g.PageUnit = GraphicsUnit.Millimeter;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Counted before the labels are updated, so the first page shows 1.
            _nCurrentPage++;
            //--- Set PageViariables ---
            UpdatePageStatusReports();

            // The background image goes first so every other item draws over it.
            DrawBorder(g);

            foreach (PrintableReport pReport in _ReportHeadItems)
            {
                if (pReport.Printable)
                {
                    pReport.Print(g, pReport.Location, null, _fTopBorder);
                }
            }

            while (_nCurrentPrintReport < _ReportBodyItems.Count)
            {
                BaseReport RP = _ReportBodyItems[_nCurrentPrintReport];

                if (RP is PrintableReport && (RP as PrintableReport).Printable)
                {
                    if (_bFirstPage || bCheckSpacing == false)
                    {
                        fCurrentBodyY += GetDeltaYFromCurrentBodyElement();
                    }
                    else
                    {
                        fCurrentBodyY = _fTopBorder;
                    }

                    // The index is moved past the marker before leaving, because the break skips
                    // the increment at the loop end and the marker would otherwise end every
                    // following page.
                    if (RP is NewPageMarker)
                    {
                        _nCurrentPrintReport++;
                        e.HasMorePages = true;
                        break;
                    }
                    else if (RP.IsPrintSplitable)
                    {
                        // Print receives the state saved on the previous page, or null on its
                        // first part. A non-null return ends this page and keeps the index on this
                        // item.
                        _oReportPrintingData = (RP as PrintableReport).Print(g, new PointF(RP.Location.X, fCurrentBodyY), _oReportPrintingData, fBodySize);
                        if (_oReportPrintingData != null)
                        {
                            e.HasMorePages = true;
                            break;
                        }
                    }
                    else
                    {
                        if (fCurrentBodyY + RP.Bounds.Height <= fBodySize)
                        {
                            (RP as PrintableReport).Print(g, new PointF(RP.Location.X, fCurrentBodyY), null, fBodySize);
                        }
                        else
                        {
                            // An item that fits on an empty page but not below the current one
                            // ends the page. The index is not advanced, so it is the first item of
                            // the next page.
                            if (RP.Size.Height < _PaperSize.Height - _fTopBorder - _fBottomBorder)
                            {
                                e.HasMorePages = true;
                                break;
                            }
                            else if (_bFirstPage || bCheckSpacing == false)
                            {
                                // Takes back the spacing step for an item taller than a whole
                                // page, so the following item is placed as if this one took no
                                // room.
                                fCurrentBodyY -= GetDeltaYFromCurrentBodyElement();
                            }
                        }
                    }
                }

                // Only the first item of a continuation page skips the spacing step; every later
                // item on the page is stacked.
                bCheckSpacing = false;

                _nCurrentPrintReport++;
            }

            // Unlike GetPageCount, this footer loop skips items whose Printable flag is off.
            g.TranslateTransform(0, _PaperSize.Height - _fBottomBorder - _fFooterSize);
            foreach (PrintableReport pReport in _ReportFeetItems)
            {
                if (pReport.Printable)
                {
                    pReport.Print(g, pReport.Location, null, _PaperSize.Height - _fBottomBorder);
                }
            }
            g.ResetTransform();

            // From here on, the first item of each page is placed at the top border.
            _bFirstPage = false;

            //--- Draw Demo Message ---
            if (_bPrintDemoOverlay == true)
            {
                // Alpha 125 of 255 lets the page show through the overlay. With the page unit in
                // millimetres the grid spaces the words 110 mm apart in one direction and 70 mm in
                // the other, in the rotated frame, 4 by 6 copies.
                Brush DemoBrush = new SolidBrush(Color.FromArgb(125, Color.Red));
                Font DemoFont = new Font("Arial Black", 72, FontStyle.Bold);
                g.RotateTransform(45);

                for (Int32 i = 0; i < 4; i++)
                {
                    for (Int32 j = -3; j < 3; j++)
                    {
                        g.DrawString("Demo", DemoFont, DemoBrush, new PointF(i * 110, j * 70));
                    }
                }

                DemoBrush.Dispose();
                DemoFont.Dispose();
                // Mono prints a whole document on one Graphics, so the turn must not reach the
                // next page.
                g.ResetTransform();
            }
        }
        #endregion

        /// <summary>
        /// Vertical step for the body item at the shared index: its top margin plus the height of
        /// the nearest earlier printable item. If no earlier item is printable, only the margin is
        /// used. An index past the end or any exception gives 0.
        /// </summary>
        private float GetDeltaYFromCurrentBodyElement()
        {
            BaseReport LastReport = null;

            try
            {
                if (_nCurrentPrintReport < _ReportBodyItems.Count)
                {
                    if (_nCurrentPrintReport == 0)
                    {
                        return _ReportBodyItems[_nCurrentPrintReport].TopReportMargin;
                    }
                    else if (_nCurrentPrintReport > 0)
                    {
                        // Non-printable items take no room, so the search steps back over them to
                        // the last printable item.
                        for (Int32 i = _nCurrentPrintReport - 1; i >= 0; i--)
                        {
                            if (_ReportBodyItems[i] is PrintableReport && (_ReportBodyItems[i] as PrintableReport).Printable)
                            {
                                LastReport = _ReportBodyItems[i];
                                break;
                            }
                        }

                        if (LastReport == null)
                        {
                            return _ReportBodyItems[_nCurrentPrintReport].TopReportMargin;
                        }
                        else
                        {
                            // The step runs from the previous item's top. Example: previous height
                            // 30 mm and margin 4 mm gives 34 mm.
                            return _ReportBodyItems[_nCurrentPrintReport].TopReportMargin + LastReport.Size.Height;
                        }
                    }
                }
            }
            catch { }
            return 0;
        }

        private void OnEndPrint(Object sender, PrintEventArgs e)
        {
            CallEndPrintEvent(_ReportHeadItems);
            CallEndPrintEvent(_ReportBodyItems);
            CallEndPrintEvent(_ReportFeetItems);
        }

        /// <summary>
        /// Notifies every item, then recursively its sub-items, that printing ended; a null list
        /// ends that branch.
        /// </summary>
        private void CallEndPrintEvent(List<BaseReport> Reports)
        {
            if (Reports == null)
            {
                return;
            }

            foreach (BaseReport RP in Reports)
            {
                RP.OnPrintEnded();

                CallEndPrintEvent(RP.SubReports);
            }
        }

        /// <summary>
        /// Same walk as CallEndPrintEvent, run before any layout so items can prepare their print
        /// state.
        /// </summary>
        private void CallBeginPrintEvent(List<BaseReport> Reports)
        {
            if (Reports == null)
            {
                return;
            }

            foreach (BaseReport RP in Reports)
            {
                RP.OnPrintBegin();

                CallBeginPrintEvent(RP.SubReports);
            }
        }

        /// <summary>
        /// Stretches the background image over the paper minus the four insets. Insets of 10 mm on
        /// A4 give a 190 x 277 mm rectangle at (10, 10). No image, nothing drawn.
        /// </summary>
        private void DrawBorder(Graphics g)
        {
            if (_BackgroundImage != null)
            {
                g.DrawImage(_BackgroundImage, new RectangleF(_BackgroundImageLeft, _BackgroundImageTop, _PaperSize.Width - _BackgroundImageRight - _BackgroundImageLeft, _PaperSize.Height - _BackgroundImageBottom - _BackgroundImageTop));
            }
        }

        /// <summary>
        /// Renders the first page into a bitmap by calling the print handlers directly, without a
        /// printer. Only one OnPrint call is made, so later pages are not drawn.
        /// </summary>
        public Image GetPreview(Color BackColor)
        {
            // Pixel size at 72 pixels per inch: 210 / 25.4 * 72 = 595 and 297 / 25.4 * 72 = 841
            // after truncation.
            Bitmap PreviewImage = new Bitmap((Int32)((_PaperSize.Width / 25.4) * 72), (Int32)((_PaperSize.Height / 25.4) * 72), System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            Graphics g;
            PrintPageEventArgs Args;

            using (g = Graphics.FromImage(PreviewImage))
            {

                g.Clear(BackColor);
                Args = new PrintPageEventArgs(g, new Rectangle(0, 0, PreviewImage.Width, PreviewImage.Height), new Rectangle(0, 0, PreviewImage.Width, PreviewImage.Height), new PageSettings());

                // OnBeginPrint ignores both arguments, so passing null is enough to run the full
                // setup and page count.
                OnBeginPrint(null, null);
                OnPrint(null, Args);
            }

            return PreviewImage;
        }

        /// <summary>
        /// Factor from millimetres to the given width. For A4, a 420 wide view gives 420 / 210 = 2.
        /// </summary>
        public float GetScaling(float fWidth)
        {
            return fWidth / this._PaperSize.Width;
        }

        /// <summary>
        /// Writes the template as XML, public read/write properties as serialized by XmlSerializer.
        /// The body order and top margins are refreshed first, so the stored margins match the
        /// positions as they are now.
        /// </summary>
        public void Save(String Filename)
        {
            XmlSerializer xmlSer = new XmlSerializer(typeof(QuasaLix.ReportPage));
            FileStream ReportFile = new FileStream(Filename, FileMode.Create);


            BaseReport.SortReportList(ref _ReportBodyItems);
            BaseReport.CalculateTopMarginList(ref _ReportBodyItems);

            xmlSer.Serialize(ReportFile, this);
            ReportFile.Close();
            // Later "print shape file name" labels show this path.
            _LoadedShape = Filename;

        }

        /// <summary>
        /// Recomputes each item's top margin from the positions of its list, ahead of value loading
        /// and designer printing.
        /// </summary>
        public void CalculateTopMargins()
        {
            BaseReport.CalculateTopMarginList(ref _ReportHeadItems);
            BaseReport.CalculateTopMarginList(ref _ReportBodyItems);
            BaseReport.CalculateTopMarginList(ref _ReportFeetItems);
        }

        /// <summary>
        /// Reads a template into a temporary instance, then copies its layout into this one,
        /// keeping the caches and loaded data file. Any failure becomes one localized exception and
        /// the cause is not kept.
        /// </summary>
        public void Load(String Filename)
        {
            try
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(QuasaLix.ReportPage));
                FileStream ReportFile = new FileStream(Filename, FileMode.Open, FileAccess.Read);
                ReportPage TempReport = (ReportPage)xmlSer.Deserialize(ReportFile);
                ReportFile.Close();

                this.BottomBorder = TempReport.BottomBorder;
                this.FooterSize = TempReport.FooterSize;
                this.HeaderSize = TempReport.HeaderSize;
                this.LeftBorder = TempReport.LeftBorder;
                this.PaperSize = TempReport.PaperSize;
                this.ReportBodyItems = TempReport.ReportBodyItems;
                this.ReportFeetItems = TempReport.ReportFeetItems;
                this.ReportHeadItems = TempReport.ReportHeadItems;
                this.RightBorder = TempReport.RightBorder;
                // Written to the field, not the property, so the move-controls rule of the
                // TopBorder setter does not shift the newly loaded items.
                this._fTopBorder = TempReport.TopBorder;
                this._LoadedShape = Filename;

                BackgroundImageBottom = TempReport.BackgroundImageBottom;
                BackgroundImageLeft = TempReport.BackgroundImageLeft;
                BackgroundImageRight = TempReport.BackgroundImageRight;
                BackgroundImageTop = TempReport.BackgroundImageTop;
                // The BackgroundImage setter always clears the image. The location is then set on
                // the field first and through the property next: the path matches, but the image
                // is null, so the setter reloads it from the file.
                BackgroundImage = TempReport.BackgroundImage;
                _BackgroundImageLocation = TempReport.BackgroundImageLocation;
                BackgroundImageLocation = TempReport.BackgroundImageLocation;

                // Sub-items of boxes are walked too, so nested boxes get their resize events
                // switched on.
                EnableGroupBoxResizeEvents(_ReportHeadItems);
                EnableGroupBoxResizeEvents(_ReportBodyItems);
                EnableGroupBoxResizeEvents(_ReportFeetItems);

            }
            catch (Exception e)
            {
                throw new Exception(_rm.GetString("ErrorWhileLoadingTemplate"));
            }

        }

        /// <summary>
        /// Recurses only into ReportBox items; sub-items of other item kinds are not visited.
        /// </summary>
        private void EnableGroupBoxResizeEvents(List<BaseReport> Reports)
        {
            foreach (BaseReport rp in Reports)
            {
                if (rp is ReportBox)
                {
                    (rp as ReportBox).EnableResizeEvents();

                    if ((rp as ReportBox).SubReports != null)
                    {
                        EnableGroupBoxResizeEvents((rp as ReportBox).SubReports);
                    }
                }
            }
        }

        /// <summary>
        /// Loads values from FileName while labels show PrintFileName. A different file than the
        /// last clears every cache and repositions the body from the top margins. The same file
        /// reuses the caches and keeps the current positions.
        /// </summary>
        public void LoadValues(String FileName, String PrintFileName)
        {
            try
            {
                bool bNewData = false;

                if (_Filename != FileName)
                {
                    ResetLoeadedData();
                    bNewData = true;
                }

                _Filename = FileName;
                _PrintedFileName = PrintFileName;

                LoadData(bNewData);

            }
            catch (Exception e)
            {
                throw new Exception(_rm.GetString("ErrorWhileLoadingTheValueFile"));
            }
        }

        /// <summary>
        /// Loads values from the first file of the list. The whole list is kept for repeat boxes of
        /// the Files kind. An empty list returns without changing anything.
        /// </summary>
        public void LoadValues(List<String> FileNames)
        {
            try
            {
                bool bNewData = false;

                if (FileNames.Count <= 0)
                {
                    return;
                }

                _FileNames = FileNames;

                if (_Filename != FileNames[0])
                {
                    ResetLoeadedData();
                    bNewData = true;
                }

                _Filename = _PrintedFileName = FileNames[0];

                LoadData(bNewData);

            }
            catch (Exception e)
            {
                throw new Exception(_rm.GetString("ErrorWhileLoadingTheValueFile"));
            }
        }

        /// <summary>
        /// Like the two-name overload, but the data file is also the name shown by the labels.
        /// </summary>
        public void LoadValues(String FileName)
        {
            bool bNewData = false;

            try
            {
                if (_Filename != FileName)
                {
                    ResetLoeadedData();
                    bNewData = true;
                }

                _Filename = _PrintedFileName = FileName;

                LoadData(bNewData);
            }
            catch (Exception e)
            {
                throw new Exception(_rm.GetString("ErrorWhileLoadingTheValueFile"));
            }
        }

        /// <summary>
        /// Order matters: margins are taken from the current positions, values are filled in, sizes
        /// are recalculated for the new content, and only for new data are Y positions rebuilt from
        /// those margins.
        /// </summary>
        private void LoadData(bool bUpdateYPositions)
        {
            CalculateTopMargins();
            SetReportValues(_ReportBodyItems, -1);
            SetReportValues(_ReportHeadItems, -1);
            SetReportValues(_ReportFeetItems, -1);

            CalculateRealReportSize(ref _ReportBodyItems);
            CalculateRealReportSize(ref _ReportFeetItems);
            CalculateRealReportSize(ref _ReportHeadItems);

            if (bUpdateYPositions)
            {
                BaseReport.UpdateYPositionFromTopMargin(ref _ReportBodyItems);
            }
        }

        /// <summary>
        /// Runs for each page before drawing, so page number labels show the current page and the
        /// total from the dry pass.
        /// </summary>
        private void UpdatePageStatusReports()
        {
            SetPageStatusValues(_ReportHeadItems);
            SetPageStatusValues(_ReportBodyItems);
            SetPageStatusValues(this.ReportFeetItems);
        }

        /// <summary>
        /// Drops every cached object so the next access reloads it from the new file. The cache
        /// arrays keep their lengths and only their slots are cleared.
        /// </summary>
        private void ResetLoeadedData()
        {
            _AuditTrail = null;

            _MethodData = null;
            _SampleInformation = null;
            _SummaryCalculation = null;
            _PeakPurity = null;
            _ConfigData = null;

            for (int i = 0; i < _ChromatogramData.Length; i++)
            {
                _ChromatogramData[i] = null;
            }

            for (int i = 0; i < _ResultData.Length; i++)
            {
                _ResultData[i] = null;
            }

            for (int i = 0; i < _SpectrumData.Length; i++)
            {
                _SpectrumData[i] = null;
            }

            _DADData = null;
        }

        /// <summary>
        /// Sets a common zoom window on all chromatogram items in any list or depth that use
        /// chromatogram scaling, then lets each one recompute its axes.
        /// </summary>
        public void ZoomChromatograms(double XMin, double XMax, double YMin, double YMax)
        {
            ApplyZoom(_ReportHeadItems, XMin, XMax, YMin, YMax);
            ApplyZoom(_ReportBodyItems, XMin, XMax, YMin, YMax);
            ApplyZoom(_ReportFeetItems, XMin, XMax, YMin, YMax);
        }

        /// <summary>
        /// Recurses into the sub-items of every item, not only chromatograms, so chromatograms
        /// nested in boxes are reached.
        /// </summary>
        private void ApplyZoom(List<BaseReport> Start, double XMin, double XMax, double YMin, double YMax)
        {
            foreach (BaseReport rProcess in Start)
            {
                if (rProcess is ReportChromatogram &&
                   (rProcess as ReportChromatogram).Scaling == ReportChromatogram.ScalingMode.ChromatogramScaling)
                {
                    ((ReportChromatogram)rProcess).ZoomXMin = XMin;
                    ((ReportChromatogram)rProcess).ZoomXMax = XMax;
                    ((ReportChromatogram)rProcess).ZoomYMin = YMin;
                    ((ReportChromatogram)rProcess).ZoomYMax = YMax;
                    (rProcess as ReportChromatogram).ChromatogramVisualization.AxisChange();
                }

                ApplyZoom(rProcess.SubReports, XMin, XMax, YMin, YMax);
            }
        }

        /// <summary>
        /// Sets a fixed scale from the given window on every spectrum item that accepts reprocess
        /// scaling, in all lists and nesting levels.
        /// </summary>
        public void ZoomSpectra(double XMin, double XMax, double YMin, double YMax)
        {
            ApplySpectraZoom(_ReportHeadItems, XMin, XMax, YMin, YMax);
            ApplySpectraZoom(_ReportBodyItems, XMin, XMax, YMin, YMax);
            ApplySpectraZoom(_ReportFeetItems, XMin, XMax, YMin, YMax);
        }

        /// <summary>
        /// The fixed-scale fields keep the window for later drawing. The axis scales are set as
        /// well so the visualization shows it at once.
        /// </summary>
        private void ApplySpectraZoom(List<BaseReport> Start, double XMin, double XMax, double YMin, double YMax)
        {
            foreach (BaseReport rProcess in Start)
            {
                if (rProcess is ReportSpectrum && (rProcess as ReportSpectrum).AcceptsReprocessScaling)
                {
                    (rProcess as ReportSpectrum).ScaleMode = ReportSpectrum.SpectrumScalingMode.FixedScale;
                    (rProcess as ReportSpectrum).FixedScaleXMin = (float)XMin;
                    (rProcess as ReportSpectrum).FixedScaleXMax = (float)XMax;
                    (rProcess as ReportSpectrum).FixedScaleYMin = (float)YMin;
                    (rProcess as ReportSpectrum).FixedScaleYMax = (float)YMax;

                    (rProcess as ReportSpectrum).SpectrumVisualization.XAxis.Scale.Min = XMin;
                    (rProcess as ReportSpectrum).SpectrumVisualization.XAxis.Scale.Max = XMax;
                    (rProcess as ReportSpectrum).SpectrumVisualization.YAxis.Scale.Min = YMin;
                    (rProcess as ReportSpectrum).SpectrumVisualization.YAxis.Scale.Max = YMax;

                    (rProcess as ReportSpectrum).SpectrumVisualization.AxisChange();
                }

                ApplySpectraZoom(rProcess.SubReports, XMin, XMax, YMin, YMax);
            }
        }

        /// <summary>
        /// Puts the current page number or the page total into every label bound to one of the two
        /// page values, searching sub-items recursively. Other labels are left alone.
        /// </summary>
        public void SetPageStatusValues(List<BaseReport> ReportItems)
        {
            foreach (BaseReport rProcess in ReportItems)
            {
                if (rProcess is ReportLabel)
                {
                    if (((ReportLabel)rProcess).DockableValue == DockableLabelValue.CurrentPageCount)
                    {
                        (rProcess as ReportLabel).Text = _nCurrentPage.ToString();
                    }
                    else if (((ReportLabel)rProcess).DockableValue == DockableLabelValue.PageCount)
                    {
                        (rProcess as ReportLabel).Text = _nPrintPageCount.ToString();
                    }
                }

                SetPageStatusValues(rProcess.SubReports);
            }
        }

        /// <summary>
        /// Fills every item in the tree with data from the loaded file. nChannel is the 1-based
        /// channel an item reads from: -1 at the top level, and a ReportBox passes its
        /// DockedOnChannel down to its sub-items. nFilterChannel restores the caller's channel
        /// after each item, so a box's channel reaches only its own sub-items.
        /// </summary>
        public void SetReportValues(List<BaseReport> ReportItems, int nChannel)
        {
            int nFilterChannel = nChannel;

            foreach (BaseReport rProcess in ReportItems)
            {
                // Only the first matching type in this chain is handled; subclasses come before
                // base types, so a configuration label is not also filled as a plain label.
                if (rProcess is DeviationWarningLabel)
                {
                    (rProcess as DeviationWarningLabel).LoadData(_Filename, ref _ResultData, nChannel);
                }
                else if (rProcess is ReportConfigurationLabel)
                {
                    // The instrument configuration is restored from the data file on first use;
                    // without it the label keeps its previous content.
                    GetInstrumentData();
                    if (_ConfigData != null)
                    {
                        (rProcess as ReportConfigurationLabel).LoadData(_ConfigData);
                    }
                }
                else if (rProcess is ReportLabel)
                {
                    ((ReportLabel)rProcess).SetValue(GetValue(((ReportLabel)rProcess).DockableValue, nChannel));
                }
                else if (rProcess is ReportChromatogram)
                {
                    ((ReportChromatogram)rProcess).Method = _MethodData;

                    ((ReportChromatogram)rProcess).LoadChromatogram(_Filename, ref _ChromatogramData);
                }
                else if (rProcess is ReportSpectrum)
                {
                    (rProcess as ReportSpectrum).Load(_Filename, ref _SpectrumData, ref _DADData);
                }
                else if (rProcess is ReportDADParameter)
                {
                    (rProcess as ReportDADParameter).LoadParameter(_Filename, ref _DADData);
                }

                // A second chain, checked on its own, so an item can be filled by both chains.
                if (rProcess is SignumPicture)
                {
                    (rProcess as SignumPicture).LoadAuditTrail(_Filename, ref _AuditTrail);
                }
                else if (rProcess is ReportBox)
                {
                    if (rProcess is ReportDocumentation)
                    {
                        GetMethodData();
                        if (_MethodData != null)
                        {
                            (rProcess as ReportDocumentation).LoadValue(_MethodData);
                        }
                    }

                    if (rProcess is CalibrationGrid)
                    {
                        GetMethodData();
                        if (_MethodData != null)
                        {
                            (rProcess as CalibrationGrid).LoadCalibrationData(_MethodData);
                        }
                    }

                    if (rProcess is ReportAuditTrail)
                    {
                        (rProcess as ReportAuditTrail).LoadAuditTrail(_Filename, ref _AuditTrail);
                    }

                    if (rProcess is ReportFileDocumentation)
                    {
                        (rProcess as ReportFileDocumentation).LoadDocumentation(_Filename);
                    }

                    if (rProcess is ReportSpectrumParameter)
                    {
                        if (GetSampleInformation())
                        {
                            (rProcess as ReportSpectrumParameter).LoadSpectrumParameter(_Filename, ref _SpectrumData, ref _DADData, _SampleInformation.SampleID);
                        }
                        else
                        {
                            (rProcess as ReportSpectrumParameter).LoadSpectrumParameter(_Filename, ref _SpectrumData, ref _DADData, null);
                        }
                    }

                    // A repeat box loads either the stored file list, only when one was given, or
                    // the channels of the current file. Its sub-items are filled by the box
                    // itself.
                    if (rProcess is ReportRepeatBox)
                    {
                        if ((rProcess as ReportRepeatBox).RepeatTyp == ReportRepeatBox.DisplayTyp.Files && _FileNames != null)
                        {
                            (rProcess as ReportRepeatBox).LoadFiles(_FileNames);
                        }
                        else if ((rProcess as ReportRepeatBox).RepeatTyp == ReportRepeatBox.DisplayTyp.Channels)
                        {
                            (rProcess as ReportRepeatBox).LoadChannels(_Filename);
                        }
                    }

                    if (rProcess is ReportCompleteDocumentation)
                    {
                        GetMethodData();
                        if (_MethodData != null)
                        {
                            (rProcess as ReportCompleteDocumentation).LoadDocumentation(_MethodData);
                        }
                    }

                    // The channel this box is docked on becomes the channel for its sub-items.
                    nChannel = ((ReportBox)rProcess).DockedOnChannel;
                }
                else if (rProcess is MethodGrid)
                {
                    GetMethodData();
                    GetInstrumentData();
                    if (_MethodData != null)
                    {
                        (rProcess as MethodGrid).LoadGridData(_MethodData, _ConfigData, nChannel);
                    }
                }
                else if (rProcess is ResultGrid)
                {
                    // A result grid needs a real channel. Channel 1 uses chromatogram slot 0, and
                    // the calibration flag is true whenever the chromatogram's calibration type is
                    // not CALIBRATION_NONE.
                    if (nChannel - 1 >= 0)
                    {
                        GetMethodData();
                        GetInstrumentData();
                        if (_MethodData != null && GetChromatogramData(nChannel - 1) && _ConfigData != null)
                        {
                            (rProcess as ResultGrid).LoadResult(_Filename, ref _ResultData, _MethodData, nChannel, _ChromatogramData[nChannel - 1].Header.CalibType != SolbeVo.Method.MethodContainer.CALIBRATION_NONE, _ChromatogramData[nChannel - 1].Header.CalibType, _ConfigData);
                        }
                    }
                }
                else if (rProcess is ResultAuditTrailGrid)
                {
                    (rProcess as ResultAuditTrailGrid).LoadAuditTrail(_Filename, ref _AuditTrail);
                }
                else if (rProcess is PeakPurityGrid)
                {
                    (rProcess as PeakPurityGrid).LoadPurity(_Filename, ref _PeakPurity);
                }
                else if (rProcess is ReportDAD)
                {
                    (rProcess as ReportDAD).LoadDAD(_Filename, ref _DADData);
                }
                else if (rProcess is SummaryCalculationGrid)
                {
                    (rProcess as SummaryCalculationGrid).LoadSummary(_Filename, ref _SummaryCalculation, nChannel);
                }
                else if (rProcess is ReportMethodHistory)
                {
                    (rProcess as ReportMethodHistory).LoadMethodHistory(_Filename);
                }

                // Repeat boxes are skipped here, so their sub-items are not filled a second time
                // with the outer channel.
                if (!(rProcess is ReportRepeatBox))
                {
                    SetReportValues(rProcess.SubReports, nChannel);
                }

                // Restores the caller's channel so a box's channel does not reach its siblings.
                nChannel = nFilterChannel;
            }
        }

        /// <summary>
        /// Sends a label's value to its group handler by numeric range of the enum value, turning
        /// the 1-based channel into a 0-based index. Example: channel 2 becomes index 1, and the
        /// top-level channel -1 becomes -2, which every channel-specific value treats as having no
        /// channel.
        /// </summary>
        private Object GetValue(DockableLabelValue value, int nChannel)
        {
            if (IsMethodValue(value))
            {
                return GetMethodValue(value, nChannel - 1);
            }
            else if (IsChromatogramValue(value))
            {
                return GetChromatogramValue(value, nChannel - 1);
            }
            else if (IsOtherValue(value))
            {
                return GetOtherValue(value, nChannel - 1);
            }
            else if (IsSpectrumValue(value))
            {
                return GetSpectrumNotice(value);
            }
            else if (IsAuditTrailExtraktion(value))
            {
                return GetAuditTrailExtraction(value);
            }
            else if (IsInstrumentValue(value))
            {
                return GetInstrumentValue(value, nChannel - 1);
            }
            return null;
        }

        /// <summary>
        /// Loads the method once per data file, and only when a data file is set. A failed load
        /// does not throw out of here.
        /// </summary>
        private void GetMethodData()
        {
            if (_MethodData == null && _Filename != null)
            {
                _MethodData = new SolbeVo.Method.MethodContainer();
                try
                {
                    if (_MethodData.Load(_Filename) != SolbeVo.ChrFileIOError.ERROR_SUCCESS)
                    {
                        throw new Exception("Can not load the Method");
                    }
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Loads the audit trail on first use. On failure the cache is set back to null, so the
        /// next call tries again.
        /// </summary>
        private void GetAutidTrail()
        {
            try
            {
                if (_AuditTrail == null)
                {
                    _AuditTrail = new AuditContainerControl();
                    if (_AuditTrail.Load(_Filename) != SolbeVo.ChrFileIOError.ERROR_SUCCESS)
                    {
                        throw new Exception("Can not load AuditTrail");
                    }
                }
            }
            catch (Exception e)
            {
                _AuditTrail = null;
            }
        }

        /// <summary>
        /// The instrument configuration is stored inside the data file. It is restored into a
        /// temporary file, parsed into a reader, and the temporary file is deleted. Any failure
        /// leaves the cache null.
        /// </summary>
        private void GetInstrumentData()
        {

            if (_ConfigData == null && _Filename != null)
            {
                try
                {
                    String TempFile = Path.GetTempFileName();
                    try
                    {
                        if (SolbeVo.ConfigFileContainer.ConfigFileStoreControl.ReStore(_Filename, TempFile) != SolbeVo.ChrFileIOError.ERROR_SUCCESS) { throw new Exception("Can not load the Instrument"); }
                        _ConfigData = new RALRONEX.ConfigFileReader(TempFile);
                        _ConfigData.ReadFile();
                    }
                    catch (Exception e)
                    {
                        _ConfigData = null;
                    }

                    // Runs after both success and failure of the restore, so no temporary file is
                    // left behind.
                    File.Delete(TempFile);
                }
                catch (Exception e)
                {

                }
            }
        }

        /// <summary>
        /// Values that depend on the file names, the clock or the user rather than on measured
        /// data. Index nChannel is not used. Any exception yields null.
        /// </summary>
        private Object GetOtherValue(DockableLabelValue value, int nChannel)
        {
            try
            {
                switch (value)
                {
                    case DockableLabelValue.CurrentFullFileName:
                        return _PrintedFileName;
                    case DockableLabelValue.CurrentFileName:
                        return Path.GetFileName(_PrintedFileName);
                    case DockableLabelValue.CurrentPrintShapeFilenameFull:
                        return _LoadedShape;
                    case DockableLabelValue.CurrentPrintShapeFilename:
                        return Path.GetFileName(_LoadedShape);
                    // Date and time use the current culture's short formats and are taken when the
                    // label is filled, not when the page prints.
                    case DockableLabelValue.CurrentDate:
                        DateTime dt = DateTime.Now;
                        return dt.ToShortDateString();
                    case DockableLabelValue.CurrentTime:
                        return DateTime.Now.ToShortTimeString();
                    case DockableLabelValue.CurrentSampleID:
                        // Tries channels 1 to 4 in order and stops at the first that loads. The
                        // loop below then returns the sample ID of the first cached chromatogram
                        // of any channel.
                        if (GetChromatogramData(0) == false)
                        {
                            if (GetChromatogramData(1) == false)
                            {
                                if (GetChromatogramData(2) == false)
                                {
                                    GetChromatogramData(3);
                                }
                            }
                        }

                        for (int i = 0; i < _ChromatogramData.Length; i++)
                        {
                            if (_ChromatogramData[i] != null)
                            {
                                return _ChromatogramData[i].Header.SampleID;
                            }
                        }
                        break;
                    case DockableLabelValue.CurrentUser:
                        return _LoggedUser;
                    case DockableLabelValue.UserText:
                        return _UserInputText;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Values read from the audit trail. The first entry's time is taken as the start of the
        /// chromatogram run.
        /// </summary>
        private Object GetAuditTrailExtraction(DockableLabelValue value)
        {
            switch (value)
            {
                case DockableLabelValue.PumpStartPressure:
                    GetAutidTrail();
                    return GetStartPumpPressure();
                case DockableLabelValue.ChromatogramStartTime:
                    GetAutidTrail();
                    if (_AuditTrail != null && _AuditTrail.AuditTrialEntrys.Count > 0)
                    {
                        return ((DateTime)_AuditTrail.AuditTrialEntrys[0].EntryTime).ToShortTimeString();
                    }
                    break;
                case DockableLabelValue.ChromatogramStartDate:
                    GetAutidTrail();
                    if (_AuditTrail != null && _AuditTrail.AuditTrialEntrys.Count > 0)
                    {
                        return ((DateTime)_AuditTrail.AuditTrialEntrys[0].EntryTime).ToShortDateString();
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Finds the first audit entry whose upper-cased text contains both "START" and "PUMP" and
        /// returns the digits in it. No trail or no such entry gives null.
        /// </summary>
        private String GetStartPumpPressure()
        {
            if (_AuditTrail != null)
            {
                String sCurrent;
                for (int i = 0; i < _AuditTrail.AuditTrialEntrys.Count; i++)
                {
                    sCurrent = _AuditTrail.AuditTrialEntrys[i].EntryString.ToUpper();

                    if (sCurrent.Contains("START") && sCurrent.Contains("PUMP"))
                    {
                        return GetNumerics(sCurrent);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps only the digit characters, in order. "PUMP START 150" gives "150", while "A1 B2"
        /// gives "12" because everything else, separators included, is dropped. A string without
        /// digits gives an empty string.
        /// </summary>
        private String GetNumerics(String s)
        {
            String nReturn = "";

            foreach (char c in s)
            {
                if (Char.IsDigit(c))
                {
                    nReturn += c;
                }
            }

            return nReturn;
        }

        /// <summary>
        /// Only the channel name is handled. It is looked up in the ADC table of the instrument
        /// configuration by 1-based channel.
        /// </summary>
        private Object GetInstrumentValue(DockableLabelValue value, int nChannel)
        {
            GetInstrumentData();

            switch (value)
            {
                case DockableLabelValue.ChannelName:
                    if (_ConfigData != null)
                    {
                        if (_ConfigData.GetADC() != null)
                        {
                            for (int i = 0; i < _ConfigData.GetADC().m_nElements; i++)
                            {
                                // The table stores 1-based channel numbers, so index 0 matches
                                // entries with channel 1.
                                if (_ConfigData.GetADC().anChannel[i] == nChannel + 1)
                                {
                                    return _ConfigData.GetADC().astrName[i];
                                }
                            }
                        }
                        else
                        {

                            // Without an ADC table a generic localized name is built, for example
                            // the channel text followed by " 3" for index 2. With a table but no
                            // matching entry the result is null.
                            return _rm.GetString("DockValueChromChannel") + " " + (nChannel + 1).ToString();
                        }
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Method values, loaded on demand. Runtime and slice width always come from the first
        /// channel configuration. Per-channel values need nChannel to be 0 or more and return null
        /// when the label has no channel.
        /// </summary>
        private Object GetMethodValue(DockableLabelValue value, int nChannel)
        {
            GetMethodData();

            if (_MethodData == null) { return null; }

            switch (value)
            {
                case DockableLabelValue.MethodAutor:
                    return _MethodData.Info.Author;
                case DockableLabelValue.MethodCreatingDate:
                    return _MethodData.Info.DateTime;
                case DockableLabelValue.MethodNotes:
                    return _MethodData.Info.Notes;
                case DockableLabelValue.MethodASAvailable:
                    // Flags are shown as localized true or false texts rather than as bool values.
                    if (_MethodData.Info.ASFlag == true)
                    {
                        return _rm.GetString("BooleanValueTrue");
                    }
                    else
                    {
                        return _rm.GetString("BooleanValueFalse");
                    }
                case DockableLabelValue.MethodLCAvailable:
                    if (_MethodData.Info.LCFlag == true)
                    {
                        return _rm.GetString("BooleanValueTrue");
                    }
                    else
                    {
                        return _rm.GetString("BooleanValueFalse");
                    }

                case DockableLabelValue.MethodNameGenerator:
                    return GetNameGeneratorString(_MethodData.Info);
                case DockableLabelValue.MethodRuntime:
                    return _MethodData.ChannelConfig[0].RunTime.ToString();
                case DockableLabelValue.MethodSlirt:
                    return _MethodData.ChannelConfig[0].SliceWidth.ToString();

                case DockableLabelValue.MethodChannelTyp:
                    if (nChannel < 0) { return null; }
                    if (_MethodData.ChannelConfig[nChannel].Type == SolbeVo.Method.ChannelConfiguration.ADCONVERTER)
                    {
                        return _rm.GetString("ChannelTypADC");
                    }
                    else if (_MethodData.ChannelConfig[nChannel].Type == SolbeVo.Method.ChannelConfiguration.DAD)
                    {
                        return _rm.GetString("ChannelTypDAD");
                    }
                    else
                    {
                        return _rm.GetString("ChannelTypUnused");
                    }

                case DockableLabelValue.MethodChannelWaveLength:
                    if (nChannel < 0) { return null; }
                    return _MethodData.ChannelConfig[nChannel].Wave.ToString();

                case DockableLabelValue.MethodChannelResolution:
                    if (nChannel < 0) { return null; }
                    return _MethodData.ChannelConfig[nChannel].Resulotion.ToString();

                case DockableLabelValue.MethodChannelCalcBase:
                    if (nChannel < 0) { return null; }
                    if (_MethodData.Calc[nChannel].CalcBase == SolbeVo.Method.Calculation.AREA)
                    {
                        return _rm.GetString("CalculationBaseArea");
                    }
                    else
                    {
                        return _rm.GetString("CalculationBaseHeight");
                    }

                case DockableLabelValue.MethodChannelClacMethod:
                    if (nChannel < 0) { return null; }
                    if (_MethodData.Calc[nChannel].CalcMethod == SolbeVo.Method.Calculation.EXTERNAL_STANDARD)
                    {
                        return _rm.GetString("CalculationMethodExternalStd");
                    }
                    else if (_MethodData.Calc[nChannel].CalcMethod == SolbeVo.Method.Calculation.INTERNAL_STANDARD)
                    {
                        return _rm.GetString("CalculationMethodInternalStd");
                    }
                    else if (_MethodData.Calc[nChannel].CalcMethod == SolbeVo.Method.Calculation.PERCENT)
                    {
                        return _rm.GetString("CalculationMethodPercent");
                    }
                    else if (_MethodData.Calc[nChannel].CalcMethod == SolbeVo.Method.Calculation.NORMALISATION)
                    {
                        return _rm.GetString("CalculationMethodNorm");
                    }
                    else
                    {
                        return _rm.GetString("CalculationMethodUnknown");
                    }

                case DockableLabelValue.MethodChannelColumnDeatTime:
                    if (nChannel < 0) { return null; }
                    return _MethodData.Calc[nChannel].DeadTime.ToString();

                case DockableLabelValue.MethodChannelColumnLength:
                    if (nChannel < 0) { return null; }
                    return _MethodData.Calc[nChannel].ColumnLength.ToString();

                case DockableLabelValue.MethodChannelConcentrationLevel:
                    if (nChannel < 0) { return null; }
                    return _MethodData.Calc[nChannel].NumOfConcLevels.ToString();


                case DockableLabelValue.MethodChannelCalculationUnit:
                    if (nChannel < 0) { return null; }
                    return _MethodData.Calc[nChannel].CalculationUnits;

                case DockableLabelValue.MethodChannelSensitivity:
                    if (nChannel < 0) { return null; }
                    // Sensitivity is the value of the first integration entry of FunctionTyp 0.
                    // Without one it falls back to the instrument's ADC slope sensitivity, then
                    // the DAD's, and otherwise null.
                    for (int i = 0; i < _MethodData.ChannelConfig[nChannel].Integration.Count; i++)
                    {
                        if (_MethodData.ChannelConfig[nChannel].Integration[i].FunctionTyp == 0)
                        {
                            return _MethodData.ChannelConfig[nChannel].Integration[i].Value.ToString();
                        }
                    }

                    GetInstrumentData();

                    if (_ConfigData != null)
                    {
                        if (_ConfigData.GetADC() != null)
                        {
                            return _ConfigData.GetADC().nSlopesens.ToString();
                        }
                        else if (_ConfigData.GetDAD() != null)
                        {
                            return _ConfigData.GetDAD().nSlopesens.ToString();
                        }
                    }
                    break;

                case DockableLabelValue.MethodFilename:
                    return Path.GetFileName(_MethodData.BaseMethod);

                case DockableLabelValue.MethodFullFilename:
                    return _MethodData.BaseMethod;
            }

            return null;
        }

        /// <summary>
        /// Spectrum notes for values from 3000 on: 3000 is spectrum 1, 3014 is spectrum 15. Numbers
        /// outside 1 to 15 give null.
        /// </summary>
        private Object GetSpectrumNotice(DockableLabelValue value)
        {
            try
            {
                if ((int)value >= 2999 && (int)value <= 3099)
                {
                    int nSpecNo = ((int)value - 3000) + 1;

                    if (nSpecNo < 1 || nSpecNo > 15) { return null; }

                    // A cached spectrum is returned without reading the file again.
                    if (_SpectrumData[nSpecNo - 1] != null) { return _SpectrumData[nSpecNo - 1].SpectrumNotes; }

                    try
                    {
                        _SpectrumData[nSpecNo - 1] = new SolbeVo.DADContainer.SpectrumContainer();

                        if (_SpectrumData[nSpecNo - 1].Read(_Filename, nSpecNo) != SolbeVo.ChrFileIOError.ERROR_SUCCESS)
                        {
                            throw new Exception();
                        }

                        return _SpectrumData[nSpecNo - 1].SpectrumNotes;
                    }
                    catch (Exception e)
                    {
                        // A failed read clears the slot so a later call can try again.
                        _SpectrumData[nSpecNo - 1] = null;
                    }
                }
            }
            catch (Exception e) { }

            return null;
        }

        /// <summary>
        /// Builds the file name pattern the method would use, from localized placeholder texts
        /// joined by '-', with ".cfd" added at the end. Example: no custom name, with date and
        /// author flags set, gives "-Date-Author"; the leading '-' is then removed, giving
        /// "Date-Author.cfd" in placeholder texts.
        /// </summary>
        private String GetNameGeneratorString(SolbeVo.Method.Information MetInfo)
        {
            char Trenner = '-';
            String NoName = "Chromatogram";
            StringBuilder sb = new StringBuilder();

            if (MetInfo.UseCostumFileName)
            {
                sb.Append(MetInfo.UserdefinedName);
            }
            if (MetInfo.DisplayFilenameDate)
            {
                sb.Append(Trenner);
                sb.Append(_rm.GetString("MethodNameGeneratorPartDate"));
            }
            if (MetInfo.DisplayFilenameTime)
            {
                sb.Append(Trenner);
                sb.Append(_rm.GetString("MethodNameGeneratorPartTime"));
            }
            if (MetInfo.DisplayFilenameMethodFile)
            {
                sb.Append(Trenner);
                sb.Append(_rm.GetString("MethodNameGeneratorPartMethodeName"));
            }
            if (MetInfo.DisplayFilenameAuthor)
            {
                sb.Append(Trenner);
                sb.Append(_rm.GetString("MethodNameGeneratorPartAuthor"));
            }
            if (MetInfo.DisplayFilenameSampleID)
            {
                sb.Append(Trenner);
                sb.Append(_rm.GetString("MethodNameGeneratorPartSampleID"));
            }
            // If nothing came before, for example no custom name and no date, time, method, author
            // or sample ID part, the default "Chromatogram" starts the name, so the sampler line
            // and counter parts never stand alone.
            if (sb.Length == 0)
            {
                sb.Append(NoName);
            }
            if (MetInfo.DisplayFilenameASLineNo)
            {
                sb.Append(Trenner);
                sb.Append(_rm.GetString("MethodNameGeneratorPartASLine"));
            }

            if (MetInfo.DisplayFilenameAutoInc)
            {
                sb.Append(Trenner);
                sb.Append(_rm.GetString("MethodNameGeneratorPartAutoInk"));

                // The injection number is added only when the auto-increment part is shown and the
                // method uses the autosampler.
                if (MetInfo.ASFlag)
                {
                    sb.Append(Trenner + _rm.GetString("MethodNameGeneratorPartInjNo"));
                }
            }

            // Parts after the first always start with the separator, so a name that began with one
            // has it removed.
            if (sb.Length > 1 && sb[0] == Trenner)
            {
                sb.Remove(0, 1);
            }

            sb.Append(".cfd");

            return sb.ToString();
        }

        /// <summary>
        /// Loads a chromatogram by 0-based index, reading channel index + 1 from the data file.
        /// Returns true when the slot is filled, whether from the cache or from a fresh load. A
        /// null load or an exception leaves the slot null and returns false.
        /// </summary>
        private bool GetChromatogramData(int nChannelIndex)
        {
            try
            {
                if (_ChromatogramData[nChannelIndex] == null)
                {
                    _ChromatogramData[nChannelIndex] = ChromContainerControl.LoadChromato(_Filename, nChannelIndex + 1);
                    return _ChromatogramData[nChannelIndex] != null;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                _ChromatogramData[nChannelIndex] = null;
            }

            return false;
        }

        /// <summary>
        /// Loads the sample information file on first use and returns whether it is available. A
        /// failed load keeps the cache empty, so the next call tries again.
        /// </summary>
        private bool GetSampleInformation()
        {
            if (_SampleInformation != null)
            {
                return true;
            }

            SolbeVo.Method.SampleInfo SampleInformation = new SolbeVo.Method.SampleInfo();
            try
            {
                SampleInformation.Load(_Filename);
                _SampleInformation = SampleInformation;
                return true;
            }
            catch (Exception e)
            {
            }
            return false;
        }

        /// <summary>
        /// Header values of the chromatogram for the given 0-based channel, plus sample values.
        /// Sample values come from the sample information file when it loaded, otherwise from the
        /// chromatogram header or the method's sample table. A negative index returns null.
        /// </summary>
        private Object GetChromatogramValue(DockableLabelValue value, int nChannelIndex)
        {
            SolbeVo.Chromatogramm.ChromatogramHeader chrHeader = null;
            bool bUseSampleTable = false;

            if (nChannelIndex < 0) { return null; }

            GetChromatogramData(nChannelIndex);
            bUseSampleTable = GetSampleInformation();

            if (_ChromatogramData[nChannelIndex] != null)
            {
                chrHeader = _ChromatogramData[nChannelIndex].Header;
                switch (value)
                {
                    case DockableLabelValue.ChromatogramChannel:
                        return chrHeader.channel.ToString();
                    case DockableLabelValue.ChromatogramPointNo:
                        return chrHeader.no.ToString();
                    case DockableLabelValue.ChromatogramRecordFactor:
                        // "E4" gives scientific notation with four decimals, for example 0.0012345
                        // becomes 1.2345E-003.
                        return chrHeader.recfactor.ToString("E4");
                    case DockableLabelValue.ChromatogramRecordOffset:
                        return chrHeader.recoffset.ToString("E4");
                    case DockableLabelValue.ChromatogramSampleFactor:
                        return chrHeader.Factor.ToString("E4");
                    case DockableLabelValue.ChromatogramVersion:
                        return chrHeader.version.ToString();
                    case DockableLabelValue.ChromatogramWaveLength:
                        return chrHeader.wavelength.ToString();
                    case DockableLabelValue.ChromatogramRuntime:
                        // "N2" gives two decimals with group separators, for example 12.5 becomes
                        // 12.50 in an English culture.
                        return chrHeader.runtime.ToString("N2");
                    case DockableLabelValue.ChromatogramInjectionVolume:
                        return chrHeader.InjectionVolume.ToString();
                }
            }


            //--- Using SampleTable if Ascii File ---
            switch (value)
            {
                // Without sample information the text comes from the method's sample table entry
                // for the injection vial: vial 3 reads entry 2. The vial must be between 1 and the
                // table size.
                case DockableLabelValue.ChromatogramSampleInfo:
                    if (bUseSampleTable == true && _SampleInformation != null)
                    {
                        return _SampleInformation.SampleInformation;
                    }
                    else
                    {
                        GetMethodData();
                        if (_MethodData == null) { return null; }
                        if (chrHeader == null) { return null; }

                        if (chrHeader.Injection_Vial - 1 < _MethodData.SampleTable.Count && chrHeader.Injection_Vial >= 1)
                        {
                            return _MethodData.SampleTable[chrHeader.Injection_Vial - 1].Info;
                        }
                    }
                    break;

                case DockableLabelValue.ChromatogramSampleWeight:
                    if (bUseSampleTable == true && _SampleInformation != null)
                    {
                        float fSampleGewicht = _SampleInformation.Weight;
                        return fSampleGewicht.ToString("E4");
                    }
                    else if (chrHeader != null)
                    {
                        return chrHeader.Weight.ToString("E4");
                    }
                    break;

                case DockableLabelValue.ChromatogramSampleLvl:
                    if (bUseSampleTable == true && _SampleInformation != null)
                    {
                        int nSLvl = _SampleInformation.ConzentrationLevel;
                        return nSLvl.ToString();
                    }
                    else if (chrHeader != null)
                    {
                        // The header stores the concentration level from 0, so one is added to
                        // show it from 1.
                        return (chrHeader.ConcLevel + 1).ToString();
                    }
                    break;

                case DockableLabelValue.ChromatogramSampleIntStd:
                    if (bUseSampleTable == true && _SampleInformation != null)
                    {
                        return _SampleInformation.IntStd.ToString("E4");
                    }
                    else if (chrHeader != null)
                    {
                        return chrHeader.Int_Std.ToString("E4");
                    }
                    break;

                // The sample information ID wins when it is not null, even if empty. Otherwise a
                // non-empty header ID is used, and an empty string is the last resort.
                case DockableLabelValue.ChromatogramSampleID:
                    String ReturnString = null;

                    if (bUseSampleTable == true && _SampleInformation != null)
                    {
                        ReturnString = _SampleInformation.SampleID;
                    }

                    if (ReturnString == null && chrHeader != null && chrHeader.SampleID.Length > 0)
                    {
                        return chrHeader.SampleID;
                    }

                    if (ReturnString == null) { ReturnString = ""; }

                    return ReturnString;

                case DockableLabelValue.ChromatogramInjectionVial:
                    if (bUseSampleTable == true && _SampleInformation != null)
                    {
                        Int32 InjectionVial = _SampleInformation.InjectionVial;
                        return InjectionVial.ToString();
                    }
                    else if (chrHeader != null)
                    {
                        return chrHeader.Injection_Vial.ToString();
                    }
                    break;

                case DockableLabelValue.ChromatogramInjectionsPerVial:
                    if (bUseSampleTable == true && _SampleInformation != null)
                    {
                        return _SampleInformation.InjectionNo.ToString();
                    }
                    else if (chrHeader != null)
                    {
                        return chrHeader.InjetionProVial.ToString();
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Range tests used by GetValue. Casting to uint turns a negative value into a very large
        /// one, so it falls outside every range.
        /// </summary>
        private bool IsMethodValue(DockableLabelValue v)
        {
            if ((uint)v >= 1000 && (uint)v <= 1999)
            {
                return true;
            }
            return false;
        }

        private bool IsChromatogramValue(DockableLabelValue v)
        {
            if ((uint)v >= 2000 && (uint)v <= 2999)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Values 20 to 50 are file, date, time, user and sample ID values handled by
        /// GetOtherValue.
        /// </summary>
        private bool IsOtherValue(DockableLabelValue v)
        {
            if ((uint)v >= 20 && (uint)v <= 50) { return true; }
            return false;
        }

        /// <summary>
        /// Values 3000 to 3099 are spectrum notes; GetSpectrumNotice itself accepts only the first
        /// 15.
        /// </summary>
        private bool IsSpectrumValue(DockableLabelValue v)
        {
            if ((uint)v >= 3000 && (uint)v <= 3099)
            {
                return true;
            }
            return false;
        }

        private bool IsAuditTrailExtraktion(DockableLabelValue v)
        {
            if ((uint)v >= 3100 && (uint)v <= 3499)
            {
                return true;
            }
            return false;
        }

        private bool IsInstrumentValue(DockableLabelValue v)
        {
            if ((uint)v >= 4000 && (uint)v <= 5000)
            {
                return true;
            }
            return false;
        }

        #region Properties
        /// <summary>
        /// Stored in the template XML under this element name; the unit is millimetres.
        /// </summary>
        [XmlElement("PaperLayoutSize")]
        public SizeF PaperSize
        {
            get
            {
                return _PaperSize;
            }
            set
            {
                _PaperSize = value;
            }
        }

        [XmlElement("LeftBorder")]
        public float LeftBorder
        {
            get
            {
                return _fLeftBorder;
            }
            set
            {
                // With the move flag on, every top-level item in all three lists is shifted by the
                // change. Example: 25 to 30 moves each item 5 mm to the right. Sub-items are not
                // shifted here.
                if (_bMoveControlsAfterBorderChange)
                {
                    float fDelta = value - _fLeftBorder;
                    foreach (BaseReport rp in _ReportHeadItems)
                    {
                        rp.Location = new PointF(rp.Location.X + fDelta, rp.Location.Y);
                    }

                    foreach (BaseReport rp in _ReportBodyItems)
                    {
                        rp.Location = new PointF(rp.Location.X + fDelta, rp.Location.Y);
                    }

                    foreach (BaseReport rp in _ReportFeetItems)
                    {
                        rp.Location = new PointF(rp.Location.X + fDelta, rp.Location.Y);
                    }
                }
                _fLeftBorder = value;
            }
        }

        [XmlElement("TopBorder")]
        public float TopBorder
        {
            get
            {
                return _fTopBorder;
            }
            set
            {
                // Same as LeftBorder, but vertical: raising the top border from 25 to 35 moves
                // every top-level item 10 mm down.
                if (_bMoveControlsAfterBorderChange)
                {
                    float fDelta = value - _fTopBorder;
                    foreach (BaseReport rp in _ReportHeadItems)
                    {
                        rp.Location = new PointF(rp.Location.X, rp.Location.Y + fDelta);
                    }

                    foreach (BaseReport rp in _ReportBodyItems)
                    {
                        rp.Location = new PointF(rp.Location.X, rp.Location.Y + fDelta);
                    }

                    foreach (BaseReport rp in _ReportFeetItems)
                    {
                        rp.Location = new PointF(rp.Location.X, rp.Location.Y + fDelta);
                    }

                }
                _fTopBorder = value;
            }
        }

        [XmlElement("BottomBorder")]
        public float BottomBorder
        {
            get
            {
                return _fBottomBorder;
            }
            set
            {
                _fBottomBorder = value;
            }
        }

        [XmlElement("RightBorder")]
        public float RightBorder
        {
            get
            {
                return _fRightBorder;
            }
            set
            {
                _fRightBorder = value;
            }
        }

        [XmlElement("FooterSize")]
        public float FooterSize
        {
            get
            {
                return _fFooterSize;
            }
            set
            {
                _fFooterSize = value;
            }
        }

        [XmlElement("HeaderSize")]
        public float HeaderSize
        {
            get
            {
                return _fHeaderSize;
            }
            set
            {
                _fHeaderSize = value;
            }
        }

        [XmlElement("HeaderReportItems")]
        public List<BaseReport> ReportHeadItems
        {
            get
            {
                return _ReportHeadItems;
            }
            set
            {
                _ReportHeadItems = value;
            }
        }

        [XmlElement("BodyReportItems")]
        public List<BaseReport> ReportBodyItems
        {
            get
            {
                return _ReportBodyItems;
            }
            set
            {
                _ReportBodyItems = value;
            }
        }

        [XmlElement("FeetReportItems")]
        public List<BaseReport> ReportFeetItems
        {
            get
            {
                return _ReportFeetItems;
            }
            set
            {
                _ReportFeetItems = value;
            }
        }

        public float BackgroundImageLeft
        {
            get
            {
                return _BackgroundImageLeft;
            }
            set
            {
                _BackgroundImageLeft = value;
            }
        }

        public float BackgroundImageTop
        {
            get
            {
                return _BackgroundImageTop;
            }
            set
            {
                _BackgroundImageTop = value;
            }
        }

        public float BackgroundImageRight
        {
            get
            {
                return _BackgroundImageRight;
            }
            set
            {
                _BackgroundImageRight = value;
            }
        }

        public float BackgroundImageBottom
        {
            get
            {
                return _BackgroundImageBottom;
            }
            set
            {
                _BackgroundImageBottom = value;
            }
        }

        /// <summary>
        /// Setting the path loads the image when the path changed or no image is held. If the file
        /// is missing, a file of the same name in the application's System\Templates folder is
        /// tried. Any other failure leaves no image.
        /// </summary>
        public String BackgroundImageLocation
        {
            get
            {
                return _BackgroundImageLocation;
            }
            set
            {
                bool bLoadImage = (_BackgroundImageLocation != value || _BackgroundImage == null);

                _BackgroundImageLocation = value;

                if (bLoadImage)
                {
                    try
                    {
                        _BackgroundImage = Image.FromFile(_BackgroundImageLocation);
                    }
                    catch (FileNotFoundException FNF)
                    {
                        try
                        {
                            // Only the file name of the stored path is kept for this second try,
                            // so a template saved with another folder still finds its image here.
                            _BackgroundImage = Image.FromFile(Application.StartupPath + "\\System\\Templates\\" + Path.GetFileName(_BackgroundImageLocation));
                        }
                        catch (Exception e2)
                        {
                            _BackgroundImage = null;
                        }
                    }
                    catch (Exception e)
                    {
                        _BackgroundImage = null;
                    }
                }
            }
        }

        [XmlIgnore]
        public Int32 PrintedPageCount
        {
            get
            {
                return _nPrintPageCount;
            }
        }

        /// <summary>
        /// Not stored in XML; the image is rebuilt from BackgroundImageLocation after loading.
        /// </summary>
        [XmlIgnore]
        public Image BackgroundImage
        {
            // The assigned value is ignored and the image is cleared, which makes the next
            // BackgroundImageLocation assignment reload the image even if the path is the same.
            set
            {
                _BackgroundImage = null;
            }

            get
            {
                return _BackgroundImage;
            }
        }

        [XmlElement]
        public PrintDocument PrintDocument
        {
            get
            {
                return Printer;
            }
        }

        [XmlIgnore]
        public bool IsDisignderModus
        {
            get
            {
                return _bIsDisignModus;
            }
            set
            {
                _bIsDisignModus = value;
            }
        }

        [XmlIgnore]
        public bool MoveControlsAfterBorderChange
        {
            get
            {
                return _bMoveControlsAfterBorderChange;
            }
            set
            {
                _bMoveControlsAfterBorderChange = value;
            }
        }

        public String LoggedUser
        {
            get { return _LoggedUser; }
            set { _LoggedUser = value; }
        }

        [XmlIgnore]
        public String UserInputText
        {
            get { return _UserInputText; }
            set { _UserInputText = value; }
        }

        [XmlIgnore]
        public bool PrintDemoOverlay
        {
            get { return _bPrintDemoOverlay; }
            set { _bPrintDemoOverlay = value; }
        }

        #endregion

        /// <summary>
        /// Replaces channel 0 in all item lists with the given channel, in chromatogram channel
        /// lists and in box docking channels.
        /// </summary>
        public void ReplaceZeroChannel(int newChannel)
        {
            ReplaceZeroChannelRecursive(_ReportHeadItems, newChannel);
            ReplaceZeroChannelRecursive(_ReportBodyItems, newChannel);
            ReplaceZeroChannelRecursive(_ReportFeetItems, newChannel);
        }

        /// <summary>
        /// Sub-items of every item are visited, so chromatograms and boxes at any depth are
        /// reached.
        /// </summary>
        private void ReplaceZeroChannelRecursive(List<BaseReport> Reports, int newChannel)
        {
            foreach (BaseReport rp in Reports)
            {
                if (rp is ReportChromatogram)
                {
                    for (int i = 0; i < (rp as ReportChromatogram).Channels.Count; i++)
                    {
                        if ((rp as ReportChromatogram).Channels[i] == 0)
                        {
                            (rp as ReportChromatogram).Channels[i] = newChannel;
                        }
                    }
                }
                else if (rp is ReportBox)
                {
                    if ((rp as ReportBox).DockedOnChannel == 0)
                    {
                        (rp as ReportBox).DockedOnChannel = newChannel;
                    }
                }

                ReplaceZeroChannelRecursive(rp.SubReports, newChannel);
            }
        }

        /// <summary>
        /// Replaces spectrum 0 in all item lists with the given spectrum number, in spectrum items,
        /// notice labels and parameter items.
        /// </summary>
        public void ReplaceZeroSpectrum(int newSpectrum)
        {
            ReplaceZeroSpectrumRecursive(_ReportHeadItems, newSpectrum);
            ReplaceZeroSpectrumRecursive(_ReportBodyItems, newSpectrum);
            ReplaceZeroSpectrumRecursive(_ReportFeetItems, newSpectrum);
        }

        private void ReplaceZeroSpectrumRecursive(List<BaseReport> Reports, int newSpectrum)
        {
            foreach (BaseReport rp in Reports)
            {
                if (rp is ReportSpectrum)
                {
                    for (int i = 0; i < (rp as ReportSpectrum).Channels.Count; i++)
                    {
                        if ((rp as ReportSpectrum).Channels[i] == 0)
                        {
                            (rp as ReportSpectrum).Channels[i] = newSpectrum;
                        }
                    }
                }
                else if (rp is SpectrumNoticeLabel)
                {
                    // A notice label for spectrum 0 is moved to the notice value the given number
                    // of steps further on, so number 3 selects SpectrumNotice0 + 3.
                    if ((rp as SpectrumNoticeLabel).DockableValue == DockableLabelValue.SpectrumNotice0)
                    {
                        (rp as SpectrumNoticeLabel).DockableValue = (DockableLabelValue)((int)(DockableLabelValue.SpectrumNotice0) + newSpectrum);
                    }
                }
                else if (rp is ReportSpectrumParameter)
                {
                    if ((rp as ReportSpectrumParameter).SpectrumNo == 0)
                    {
                        (rp as ReportSpectrumParameter).SpectrumNo = newSpectrum;
                    }
                }

                ReplaceZeroSpectrumRecursive(rp.SubReports, newSpectrum);
            }
        }

        /// <summary>
        /// Writes each top-level exportable item of the header, body and footer lists, in that
        /// order, as one CSV block followed by CRLF. The file is created or overwritten.
        /// </summary>
        public void ToCSV(String FileName)
        {
            String Seperator = ";";

            using (TextWriter tw = new StreamWriter(File.Open(FileName, FileMode.Create)))
            {

                foreach (BaseReport rp in _ReportHeadItems)
                {
                    if (rp is CSVExportable)
                    {
                        tw.Write((rp as CSVExportable).ToCSV(Seperator));
                        tw.Write("\r\n");
                    }

                    // A separator item changes the separator for every later item, including those
                    // in the lists that follow. Items before it keep using ";".
                    if (rp is ReportCSVSeperator) { Seperator = (rp as ReportCSVSeperator).SeperatorString; }
                }

                foreach (BaseReport rp in _ReportBodyItems)
                {
                    if (rp is CSVExportable)
                    {
                        tw.Write((rp as CSVExportable).ToCSV(Seperator));
                        tw.Write("\r\n");
                    }

                    if (rp is ReportCSVSeperator) { Seperator = (rp as ReportCSVSeperator).SeperatorString; }
                }

                foreach (BaseReport rp in _ReportFeetItems)
                {
                    if (rp is CSVExportable)
                    {
                        tw.Write((rp as CSVExportable).ToCSV(Seperator));
                        tw.Write("\r\n");
                    }

                    if (rp is ReportCSVSeperator) { Seperator = (rp as ReportCSVSeperator).SeperatorString; }
                }
            }
        }
    }
}
