/*
 * A report box that lays out one ReportDocumentation block per entry of a method's DocumentTable
 * in a grid of columns. LoadDocumentation removes the previous blocks from the sub-report list and
 * builds new ones with this report's fonts, brushes and spacing. It registers them as sub-reports
 * that cannot be selected or saved, then calls AlignItem. AlignItem fills the columns in turn,
 * stacks the blocks in each column and fits the box height to the lowest block; OnReSize runs it
 * again. Fonts and brushes are held here, pushed into the blocks by LoadDocumentation and
 * UpdateFont, and serialized through wrapper properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Xml;
using System.Xml.Serialization;

using SolbeVo.Method;
using SolbeVo.Chromatogramm;
using QuasaLix;

namespace QuasaLix
{
    /// #D ReportCompleteDocumentation
    /// Print the and display the complete documentation
    /// 
    public class ReportCompleteDocumentation : ReportBox
    {
        #region Members

        /// <summary>
        /// _nItemsPerRow is the column count used by AlignItem. The X and Y margins are the gaps
        /// between columns and between stacked blocks, and _fTopGap is added above every block.
        /// </summary>
        private int _nItemsPerRow;
        private float _fXMargin;
        private float _fYMargin;

        private float _fTopGap;

        /// <summary>
        /// These five values are passed unchanged to each ReportDocumentation in LoadDocumentation.
        /// Changing them later affects only blocks created by the next load.
        /// </summary>
        private float _fLeftOffset;
        private float _fTopOffset;
        private float _fItemMargin;
        private float _fColumnMargin;
        private float _fItemHeight;

        /// <summary>
        /// True only after a load that produced at least one block.
        /// </summary>
        private bool _bPrintable;

        /// <summary>
        /// Holds the blocks from the last load. They are also in _SubReports, and this list lets
        /// the next load remove exactly them.
        /// </summary>
        private List<ReportDocumentation> _Documentation;

        //default fonts for the content
        /// #F _TextColumnFont - The font for the text side
        /// #F _ValueColumnFont - The font for the value side
        /// #F _GroupCaptionFont - The group close line
        protected Font _TextColumnFont;
        protected Brush _TextColumnBrush;
        protected Font _ValueColumnFont;
        protected Brush _ValueColumnBrush;
        protected Font _GroupCaptionFont;
        protected Brush _GroupCaptionBrush;
        #endregion
        #region Constructor
        public ReportCompleteDocumentation()
        {
            _bPrintable = false;
            _nItemsPerRow = 1;
            _fXMargin = 2;
            _fYMargin = 2;
            _fTopGap = 8;
            _fLeftOffset = 0.0f;
            _fTopOffset = 0.0f;
            _fItemMargin = 0.0f;
            _fColumnMargin = 0.0f;
            _fItemHeight = 6;

            _Documentation = new List<ReportDocumentation>();

            _CaptionText.Text = GetResourceString("CompleteDocumentationCaption");

            // Default fonts and brushes; the designer or XML can replace them before
            // LoadDocumentation hands them to the blocks.
            _TextColumnFont = new Font("Arial", 9f);
            _ValueColumnFont = new Font("Arial", 9f, FontStyle.Italic);
            _GroupCaptionFont = new Font("Arial", 9f, FontStyle.Bold);
            _TextColumnBrush = new SolidBrush(Color.Black);
            _ValueColumnBrush = new SolidBrush(Color.Black);
            _GroupCaptionBrush = new SolidBrush(Color.Black);
        }
        #endregion
        #region Load and save functions
        /// #M LoadDocuemtaion
        /// <param name="m">An loaded MethodContainer</param>
        /// <summary>
        /// Loads a methodcointainer and generates all subreports
        /// from this method.
        /// </summary>
        public void LoadDocumentation(MethodContainer m)
        {
            ReportDocumentation doc;            

            // Old blocks are taken out of _SubReports before the list is cleared, so repeated
            // loads do not pile up sub-reports.
            foreach (ReportDocumentation d in _Documentation)
            {
                _SubReports.Remove(d);
            }

            _Documentation.Clear();
            // One block per DocumentTable row; each block gets only its index and reads its own
            // content from the method.
            for (int i = 0; i < m.DocumentTable.Count; i++)
            {
                doc = new ReportDocumentation();
                doc.DocumentationIndex = i;
                doc.LoadValue(m);
                doc.OriginalCaptionLabel.Font = _GroupCaptionFont;
                doc.OriginalCaptionLabel.FontBrush = _GroupCaptionBrush;
                doc.TextColumnFont = _TextColumnFont;
                doc.TextColumnBrush = _TextColumnBrush;
                doc.ValueColumnFont = _ValueColumnFont;
                doc.ValueColumnBrush = _ValueColumnBrush;

                doc.LeftOffset = _fLeftOffset;
                doc.TopOffset = _fTopOffset;
                doc.ItemMargin = _fItemMargin;
                doc.ColumnMargin = _fColumnMargin;
                doc.ItemHeight = _fItemHeight;

                _Documentation.Add(doc);

                

                // Resize events are enabled on a block only when they are enabled on this report.
                if (_bEnableResizeEvents)
                    doc.EnableResizeEvents();

                // Blocks cannot be selected or saved on their own; they are rebuilt from the
                // method on each load.
                doc.IsSelectable = false;
                doc.IsSaveable = false;

                // A 1 by 1 size is set before CalculateRealSize. AlignItem later replaces the
                // width but keeps the height, so each block's height comes from this calculation.
                doc.Size = new SizeF(1f, 1f);
                doc.CalculateRealSize();
            }

            _bPrintable = (_Documentation.Count != 0);

            // Blocks become sub-reports only after all of them are built, and then AlignItem
            // places them.
            for (int i = 0; i < _Documentation.Count; i++)
                AddReport(_Documentation[i], true);

            AlignItem();    //Foce an update
        }
        #endregion
        #region Disigner
        protected override void MoreDisignerLoadings()
        {
            // Property pages left by the base control are disposed before it is replaced by a
            // ReportCompleteControl.
            base.MoreDisignerLoadings();

            //Asure that the controls are disposed
            if (ReportControl != null)
            {
                if (ReportControl.OnlinePropertie != null)
                    ReportControl.OnlinePropertie.Dispose();
                if (ReportControl.Propertie != null)
                    ReportControl.Propertie.Dispose();
            }

            ReportControl = new ReportCompleteControl(this);
        }
        #endregion
        #region Interal functions

        /// #M AlignItems
        /// <summary>
        /// lignes the subreports to each other
        /// </summary>
        private void AlignItem()
        {
            float lastY, lastX;

            //Move all subitems
            lastY = Location.Y;
            // Columns are filled in turn: block r goes to column r mod _nItemsPerRow. With 2
            // columns and 5 blocks, column 0 gets blocks 0, 2 and 4, and column 1 gets blocks 1
            // and 3.
            lastX = Location.X;
            if (_Documentation != null)
            {
                for (int col = 0; col < _nItemsPerRow; col++)
                {
                    // Each column restarts at the box's top, and every block sits _fTopGap below
                    // the running Y. For blocks 20 high with Location.Y 0, the first is at 8 and
                    // the next at 0 + 20 + 2 + 8 = 30.
                    lastY = Location.Y;
                    for (int r = col; r < _Documentation.Count; r += _nItemsPerRow)
                    {
                        // Width is the column share minus the X margin, the same for every block.
                        // For example, a width of 100 in 2 columns gives each block a width of
                        // 50 - 2 = 48.
                        _Documentation[r].Size = new SizeF((Size.Width / _nItemsPerRow) - _fXMargin, _Documentation[r].Size.Height);
                        _Documentation[r].Location = new PointF(lastX, lastY + _fTopGap);
                        lastY += _Documentation[r].Size.Height + _fYMargin;
                    }
                    // The next column starts one column share plus _fXMargin further right. With
                    // width 100 in 2 columns, column 1 starts at X + 52, four units after column
                    // 0's 48-wide block, and ends at X + 100.
                    lastX += _Size.Width / _nItemsPerRow + _fXMargin;
                }
                //Correct Size
                float maxLastY = Location.Y;
                foreach (ReportDocumentation d in _Documentation)
                    maxLastY = Math.Max(maxLastY, d.Bounds.Bottom);

                if (maxLastY != Location.Y)
                    _Size = new SizeF(Size.Width, maxLastY - Location.Y);
            }
            // Runs after the block positions and the box height are final.
            CalculateTopMarginList(ref _SubReports);
        }
        #endregion
        #region Change Event
        public override void OnReSize(float fDeltaW, float fDeltaH)
        {
            // The base handler runs before AlignItem, which recomputes the block widths from the
            // current Size.
            base.OnReSize(fDeltaW, fDeltaH);  // call the sub function

            AlignItem();
        }
        #endregion
        #region Properties

        /// <summary>
        /// Depends only on whether the last load produced blocks.
        /// </summary>
        [XmlIgnore]
        public override bool Printable
        {
            get
            {
                return _bPrintable;
            }
        }
        /// #P LeftOffset - Gap from the left edge
        /// #P TopOffset - Gap from the top edge
        /// #P ItemMargin - The margin between the columns
        /// #P ColumnMargin - The spacing between the items
        /// #P ItemHeight - The line height of the items
        /// #P XMarign - Margin between the columns
        /// #P YMargin - Margin between the rows
        /// #P ItemsPerRow - How many colums should be used
        public float LeftOffset
        {
            // The spacing setters only store the value; blocks already created keep their settings
            // until the next LoadDocumentation.
            get { return _fLeftOffset; }
            set { _fLeftOffset = value; }
        }
        public float TopOffset
        {
            get { return _fTopOffset; }
            set { _fTopOffset = value; }
        }
        public float ItemMargin
        {
            get { return _fItemMargin; }
            set { _fItemMargin = value; }
        }
        public float ColumnMargin
        {
            get { return _fColumnMargin; }
            set { _fColumnMargin = value; }
        }
        public float ItemHeight
        {
            get { return _fItemHeight; }
            set { _fItemHeight = value; }
        }

        /// <summary>
        /// Used by AlignItem as both the column count and the width divisor. A new value takes
        /// effect at the next AlignItem, which runs on load or resize.
        /// </summary>
        public int ItemsPerRow
        {
            get { return _nItemsPerRow; }
            set { _nItemsPerRow = value; }
        }
        /// <summary>
        /// Like ItemsPerRow, the margins are read only by AlignItem, so a change shows after the
        /// next load or resize.
        /// </summary>
        public float XMargin
        {
            get { return _fXMargin; }
            set { _fXMargin = value; }
        }
        public float YMargin
        {
            get { return _fYMargin; }
            set { _fYMargin = value; }
        }

        /// <summary>
        /// Sets the text and value column fonts and brushes from this report, refreshes each
        /// block's own fonts, then sets the group caption font and brush from this report again.
        /// </summary>
        public void UpdateFont()
        {
            if (_Documentation != null)
            {
                for (int i = 0; i < _Documentation.Count; i++)
                {
                    _Documentation[i].TextColumnFont = _TextColumnFont;
                    _Documentation[i].TextColumnBrush = _TextColumnBrush;
                    _Documentation[i].ValueColumnFont = _ValueColumnFont;
                    _Documentation[i].ValueColumnBrush = _ValueColumnBrush;
                    _Documentation[i].UpdateFont();
                    _Documentation[i].OriginalCaptionLabel.Font = _GroupCaptionFont;
                    _Documentation[i].OriginalCaptionLabel.FontBrush = _GroupCaptionBrush;
                }
            }
        }

        #region Fonts and Brushes,Colors

        /// <summary>
        /// Writing through these XML wrappers replaces only this report's field. Blocks see the
        /// change at the next LoadDocumentation or UpdateFont.
        /// </summary>
        [XmlElement("TextColumnFont")]
        public FontSerializer XmlSerialTextColumnFont
        {
            get { return new FontSerializer(_TextColumnFont); }
            set { _TextColumnFont = value.MakeFont(); }
        }

        [XmlElement("TextColumnFontFill")]
        public BrushSerializer XmlSerialTextColumnFontBrush
        {
            get { return new BrushSerializer(_TextColumnBrush, 0f); }
            set { _TextColumnBrush = value.CreateBrush(); }
        }

        [XmlElement("ValueColumnFont")]
        public FontSerializer XmlSerialValueColumnFont
        {
            get { return new FontSerializer(_ValueColumnFont); }
            set { _ValueColumnFont = value.MakeFont(); }
        }

        [XmlElement("ValueColumnFontFill")]
        public BrushSerializer XmlSerialValueColumnFontBrush
        {
            get { return new BrushSerializer(_ValueColumnBrush, 0f); }
            set { _ValueColumnBrush = value.CreateBrush(); }
        }

        [XmlElement("GroupCaptionFont")]
        public FontSerializer XmlSerialGroupCaptionFont
        {
            get { return new FontSerializer(_GroupCaptionFont); }
            set { _GroupCaptionFont = value.MakeFont(); }
        }

        [XmlElement("GroupCaptionFontFill")]
        public BrushSerializer XmlSerialGroupCaptionFontBrush
        {
            get { return new BrushSerializer(_GroupCaptionBrush, 0f); }
            set { _GroupCaptionBrush = value.CreateBrush(); }
        }

        [XmlIgnore]
        public Font TextColumnFont
        {
            get { return _TextColumnFont; }
            // Font setters store a clone of the given font, while the brush setters keep the given
            // brush object itself.
            set { _TextColumnFont = (Font)value.Clone(); }
        }

        [XmlIgnore]
        public Brush TextColumnBrush
        {
            get { return _TextColumnBrush; }
            set { _TextColumnBrush = value; }
        }

        [XmlIgnore]
        public Font ValueColumnFont
        {
            get { return _ValueColumnFont; }
            set { _ValueColumnFont = (Font)value.Clone(); }
        }

        [XmlIgnore]
        public Brush ValueColumnBrush
        {
            get { return _ValueColumnBrush; }
            set { _ValueColumnBrush = value; }
        }

        [XmlIgnore]
        public Font GroupCaptionFont
        {
            get { return _GroupCaptionFont; }
            set { _GroupCaptionFont = (Font)value.Clone(); }
        }

        [XmlIgnore]
        public Brush GroupCaptionBrush
        {
            get { return _GroupCaptionBrush; }
            set { _GroupCaptionBrush = value; }
        }

        [XmlIgnore]
        public override bool CanHandeDrag
        {
            // Returns false, so this box does not take part in drag handling.
            get { return false; }
        }

        #endregion

        #endregion
    }
}
