using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// A report wiche contains mor files
    /// </summary> 
    [XmlInclude(typeof(ReportRepeatBox))]
    [XmlInclude(typeof(ReportLabelGrid)), XmlInclude(typeof(CalibrationGrid))]
    [XmlInclude(typeof(ReportValueBox))]
    [XmlInclude(typeof(ReportCompleteDocumentation))]
    public class ReportBox : RoundedRectangleReport, PositionSizeEventListener, ReportAddedListener, ReportFont, CSVExportable
    {
        /// <summary>
        /// Which port in method data should we use (start from 1)
        /// </summary>
        protected int _DockedOnChannel;

        /// <summary>
        /// Holds the continuation state of one child between page passes. An entry that exists but
        /// has a null PrintData means that child must be printed on the next page.
        /// </summary>
        private class ContinueSubReportPrintData
        {
            public object PrintData;

            public ContinueSubReportPrintData()
            {
            }

            public ContinueSubReportPrintData(object Tag)
            {
                PrintData = Tag;
            }
        }

        //***********************************************************************
        //
        //     Variables
        //
        //***********************************************************************
        
        /// <summary>
        /// Where should the captionText be
        /// </summary>
        public enum CaptionStyle { Extern, Intern, NoText};
        protected CaptionStyle _CaptionPosition;

        /// <summary>
        /// The title bar
        /// </summary>
        protected EditableReportLabel _CaptionText;

        protected bool _bEnableResizeEvents;
        protected bool _bIsSplitable;
        protected bool _bPrintAllways;

        /// <summary>
        /// This is the height still to print across pages. It is set to the full height on the
        /// first page and reduced by each page's share.
        /// </summary>
        private float _fAlreadyPrintedHeight;

        //***********************************************************************
        //
        //     Functions
        //
        //***********************************************************************

        /*****************************************************************
         * 
         *        Constructor / Initiation
         * 
         * ***************************************************************/

        /// <summary>
        /// Creates a simple rect with a caption
        /// </summary>
        public ReportBox()
        {
            _bEnableResizeEvents = false;
            _CaptionPosition = ReportBox.CaptionStyle.Extern;
            _fCornerRadius = 0.01f;
            _FramePen = new System.Drawing.Pen(System.Drawing.Color.Black);
            _FramePen.Width = 0.1f;

            // Create Captiontext
            _CaptionText = new EditableReportLabel();
            _CaptionText.DrawFrame = true;
            // This pen and background are assigned and then cleared a few lines below, so the
            // caption starts with no frame and no fill.
            _CaptionText.FramePen = _FramePen;
            _CaptionText.Background = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            _CaptionText.CornerRadius = 3.0f;
            _CaptionText.AllowUserMoveY = false;
            _CaptionText.IsSaveable = false;
            _bIsSplitable = false;

            // set the title
            _CaptionText.Size = new System.Drawing.SizeF(30, 6);
            // in the begin dissabled
            _CaptionText.FramePen = null;
            _CaptionText.Background = null;

            _CaptionText.Text = GetResourceString("Title");
            _CaptionText.TextAligment.Alignment = System.Drawing.StringAlignment.Near;
            _CaptionText.Font = new System.Drawing.Font(_CaptionText.Font.FontFamily, _CaptionText.Font.Size, System.Drawing.FontStyle.Bold);
            
            _bPrintAllways = false;

            // The caption is always the first child, and Print relies on this when it treats index
            // 0 specially.
            AddReport(_CaptionText);

            //Frame
            Size = new System.Drawing.SizeF(80, 80);
            // The box itself starts with no frame pen and no fill.
            FramePen = null;
            Background = null;

            _DockedOnChannel = 1;
        }

        /// <summary>
        /// Restores the original bounds after printing
        /// </summary>
        public override void OnPrintEnded()
        {
            // Bounds are only restored when the last Print call finished the whole box and stored
            // its original bounds. Otherwise nothing happens.
            if (_BaseRestoreBounds != System.Drawing.RectangleF.Empty)
            {
                Bounds = _BaseRestoreBounds;
                Location = _BaseRestoreLocation;
                _BaseRestoreBounds = System.Drawing.RectangleF.Empty;
                _BaseRestoreLocation = System.Drawing.PointF.Empty;
            }
        }

        System.Drawing.PointF _BaseRestoreLocation = (System.Drawing.PointF)System.Drawing.Point.Empty;
        System.Drawing.RectangleF _BaseRestoreBounds = (System.Drawing.RectangleF)System.Drawing.RectangleF.Empty;

        /// <summary>
        /// Draws this report
        /// </summary>
        public override object Print(System.Drawing.Graphics g, System.Drawing.PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
        {
            ContinueSubReportPrintData[] PrevStoredData = null;
            ContinueSubReportPrintData[] NewStoredData = null;

            _bEnableResizeEvents = true;

            // Should the captiontext be shown?
            bool bPrintCaption = true;

            int i;

            bool bPrint;
            object PrintData;

            // height of caption
            float captionHeight = 0.0f;

            // temporary position
            float fTempY;

            System.Drawing.PointF StorePosition = this.Location;
            // The box is moved to the position on the printed page. If it is not fully printed,
            // the location is put back near the end of this method.
            this.Location = CorrectedPrintLocation;

            System.Drawing.RectangleF StoreBounds = this.Bounds;
            bool bPrintReportCompleatly = true;

            if (ContinuePrintData != null)
            {
                if (ContinuePrintData is ContinueSubReportPrintData[])
                {
                    PrevStoredData = (ContinueSubReportPrintData[])ContinuePrintData;
                }
            }
            else
            {
                // A null continuation marks the first page of this box.
                _fAlreadyPrintedHeight = Size.Height;
            }

            // do we need to split
            if (Bounds.Bottom > fPrintEnd && _fAlreadyPrintedHeight > 0)
            {
                // The box is cut off at the page end. For example, with Top at 250, fPrintEnd at
                // 280 and a height of 100, the first page shows 30 and 70 is left.
                Size = new System.Drawing.SizeF(Size.Width, fPrintEnd - Bounds.Top);
                _fAlreadyPrintedHeight -= Size.Height;

                if (_fAlreadyPrintedHeight <= 0)
                {
                    Size = new System.Drawing.SizeF(Size.Width, Size.Height + _fAlreadyPrintedHeight);
                    // If the cut overshot, the height is trimmed to the remainder, and the value 1
                    // keeps the box counted as unfinished.
                    _fAlreadyPrintedHeight = 1;
                }
                NewStoredData = new ContinueSubReportPrintData[_SubReports.Count];
            }

            // move down or move up subreports for standart captions
            if (_CaptionPosition == ReportBox.CaptionStyle.Intern)
            {
                captionHeight = _CaptionText.Bounds.Height / 2;
            }
            else if (_CaptionPosition == ReportBox.CaptionStyle.Extern)
            {
                captionHeight = _CaptionText.Bounds.Height;
            }
            else
            {
                captionHeight = 0; // no caption here
            }
            // The caption height is added back so the remaining height still includes the caption
            // offset on continued pages.
            _fAlreadyPrintedHeight += captionHeight;

            // Draw the frame
            DrawRoundedFrame(g, Bounds.Left, Bounds.Top + captionHeight, Bounds.Width, Bounds.Height - captionHeight, 1);

            // Print the subreports
            float fPosY = Bounds.Top;
            for (i = 0; i < _SubReports.Count; i++)
                if (_SubReports[i] is PrintableReport && ((PrintableReport)_SubReports[i]).Printable)
                {
                    // Print normaly?
                    bPrint = false;
                    // On a continued page, a null entry means the child already finished on an
                    // earlier page and is skipped. Note that bPrint true means skip.
                    if (PrevStoredData != null && i < PrevStoredData.Length)
                    {
                        if (PrevStoredData[i] == null)
                        {
                            bPrint = true; // Was already droped on last onPrint
                        }
                    }

                    if (!bPrint)
                    {
                        // calculate the new y position
                        if (i == 0)
                        {
                            fPosY = _SubReports[i].Location.Y;
                        }
                        else
                        {
                            // Only the first child after the caption adds the caption height
                            // instead of its margin on a continued page. bPrintCaption is cleared
                            // after that first child.
                            if (!bPrintCaption)
                            {
                                fPosY += _SubReports[i].TopReportMargin;
                            }
                            else if (ContinuePrintData != null)
                            {
                                fPosY += captionHeight;
                            }
                            else
                            {
                                fPosY += _SubReports[i].TopReportMargin;
                            }

                            bPrintCaption = false;
                        }
                        fTempY = fPosY;

                        if (_SubReports[i].IsPrintSplitable)
                        {
                            // A splittable child receives its own earlier continuation state. A
                            // non-null result means the child continues on the next page.
                            PrintData = ((PrintableReport)_SubReports[i]).Print(g, new System.Drawing.PointF(_SubReports[i].Location.X, fTempY), GetPreviusPrintData(PrevStoredData, i), fPrintEnd);

                            if (PrintData != null)
                            {
                                StoreReportPrintStatus(ref NewStoredData, i, PrintData);
                            }
                        }
                        else
                        {
                            // A child that cannot be split is printed only if it fits completely.
                            // Otherwise it is recorded with a null PrintData, so it is printed on
                            // the next page.
                            if (fTempY + _SubReports[i].Size.Height <= fPrintEnd)
                            {
                                ((PrintableReport)_SubReports[i]).Print(g, new System.Drawing.PointF(_SubReports[i].Location.X, fTempY), null, fPrintEnd);
                            }
                            else
                            {
                                StoreReportPrintStatus(ref NewStoredData, i, null);
                            }
                        }
                        fPosY += _SubReports[i].Size.Height;
                    }
                }

            // calculate the new bounds
            if (NewStoredData != null)
            {
                for (int z = 0; z < NewStoredData.Length; z++)
                {
                    if (NewStoredData[z] != null)
                    {
                        bPrintReportCompleatly = false;
                        break;
                    }
                }
            }

            if (bPrintReportCompleatly)
            {
                // The box is shrunk or grown to the height of the children actually printed, and
                // the original bounds are kept so OnPrintEnded can restore them.
                this.Bounds = new System.Drawing.RectangleF(Bounds.X, Bounds.Y, Bounds.Width, fPosY - Bounds.Y);
                _BaseRestoreBounds = StoreBounds;
                _BaseRestoreLocation = StorePosition;
            }
            else
            {
                this.Bounds = StoreBounds;
                this.Location = StorePosition;
            }

            if (NewStoredData != null)
            {
                for (int z = 0; z < _SubReports.Count; z++)
                {
                    if (this._SubReports[z] == _CaptionText)
                    {
                        // mark captiontext as 'already drawn'
                        if (z >= NewStoredData.Length)
                        {
                            break;
                        }

                        // The caption gets an entry with null PrintData, so it is printed again at
                        // the top of the next page.
                        NewStoredData[z] = new ContinueSubReportPrintData();
                        break;
                    }
                }
            }

            // A null result tells the parent that this box is finished.
            return (_fAlreadyPrintedHeight <= 0 || bPrintReportCompleatly) ? null : (object)NewStoredData;
        }

        private object GetPreviusPrintData(ContinueSubReportPrintData[] Storage, int nIndex)
        {
            if (Storage != null && nIndex < Storage.Length && Storage[nIndex] != null)
            {
                return Storage[nIndex].PrintData;
            }
            return null;
        }

        private void StoreReportPrintStatus(ref ContinueSubReportPrintData[] Storage, int Index, object Tag)
        {
            if (Storage == null)
            {
                // The storage is created lazily, because a child can ask to continue even when
                // this box itself did not need to split.
                Storage = new ContinueSubReportPrintData[_SubReports.Count];
            }

            if (Index < Storage.Length)
            {
                Storage[Index] = new ContinueSubReportPrintData(Tag);
            }
        }

        /// <summary>
        /// Draws a rectangle
        /// </summary>
        /// <param name="g"></param>
        public override void MoreDrawings(System.Drawing.Graphics g, float fScaling, float fPaperScreenScaling)
        {
            // Calculate the title height
            System.Drawing.RectangleF borderRect = ScaleRect(Bounds, fScaling);
            System.Drawing.RectangleF titleRect = ScaleRect(_CaptionText.Bounds, fScaling);
            float captionHeight = 0;
            if (_CaptionPosition == ReportBox.CaptionStyle.Intern)
            {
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


            // Draw the Frame
            DrawRoundedFrame(g, (int)borderRect.Left, (int)(borderRect.Top + captionHeight), (int)borderRect.Width, (int)(borderRect.Height - captionHeight), fScaling);


            // Draw the subreports
            foreach (DrawableReport r in _SubReports)
            {
                r.Draw(g, fScaling, fPaperScreenScaling);
            }
        }


        /// <summary>
        /// Load graphical elements for communicate with the designer
        /// </summary>        
        protected override void MoreDisignerLoadings()
        {
            ReportControl = new ReportBoxControl(this);
            _bEnableResizeEvents = true;
            // Don't enable the caption because autolayout don't want it

            foreach (SelectableReport r in _SubReports)
                r.LoadControls();
        }
       

        /*****************************************************************
         * 
         *        Properties
         * 
         * ***************************************************************/

        /// <summary>
        /// Freely definibe the channelnumber
        /// </summary>
        public int DockedOnChannel
        {
            get { return _DockedOnChannel; }
            set { _DockedOnChannel = value;}
        }

        /// <summary>
        /// Defines the position of the captiontext
        /// </summary>
        public CaptionStyle CaptionPosition
        {
            set
            {
                _CaptionPosition = value;

                // Should we hold the captiontext in the subreports?
                if (_CaptionPosition == ReportBox.CaptionStyle.NoText)
                {
                    // The caption's membership in the children follows the caption style. With
                    // NoText the caption is removed, so index 0 is no longer the caption.
                    if (_SubReports.Contains(_CaptionText))
                    {
                        _SubReports.Remove(_CaptionText);
                    }
                }
                else
                {
                    if (!_SubReports.Contains(_CaptionText))
                    {
                        _SubReports.Insert(0, _CaptionText);
                    }
                }
            }
            get
            {
                return _CaptionPosition;
            }
        }

        /// <summary>
        /// The captiontitle
        /// </summary>
        [XmlElement("CaptionLabel")]
        public EditableReportLabel CaptionLabel
        {
            set
            {
                // The properties are copied field by field onto the existing caption, so the
                // reference shared with _SubReports stays valid.
                _CaptionText.Location = value.Location;
                _CaptionText.Size = value.Size;
                _CaptionText.Background = value.Background;
                _CaptionText.FramePen = value.FramePen;
                _CaptionText.CornerRadius = value.CornerRadius;
                _CaptionText.DrawFrame = value.DrawFrame;
                _CaptionText.Text = value.Text;
                _CaptionText.TextAligment = value.TextAligment;
                _CaptionText.Font = value.Font;
            }
            get
            {
                return OnFormatToSaveCaptionLabel(_CaptionText);
            }
        }

        /// <summary>
        /// Hack whichs shoul give us the strange feature 
        /// because we can't use a top most base class
        /// and then make single containers out of the template with not to serialize variables
        /// XML -> CaptionLabelBody
        /// </summary>
        [XmlIgnore]
        public EditableReportLabel OriginalCaptionLabel
        {
            get
            {
                return _CaptionText;
            }
            set
            {
                // Replacing the label does not update _SubReports, so the old caption stays among
                // the children.
                _CaptionText = value;
            }
        }

        /// <summary>
        /// override this function to give this report another 
        /// Captiontitle for Saveing
        /// (Jackets never, trainings exempel only to have the same names)
        /// </summary>
        protected virtual EditableReportLabel OnFormatToSaveCaptionLabel(EditableReportLabel LabelToSave)
        {
            return LabelToSave;
        }

        /// <summary>
        /// Could the report be splitted ?
        /// </summary>
        public override bool IsPrintSplitable
        {
            get
            {
                return _bIsSplitable;
            }
        }

        /// <summary>
        /// Could the report be splitted ?
        /// </summary>
        public void MakeSplitable(bool bSplitable)
        {
            _bIsSplitable = bSplitable;
        }

        /// <summary>
        /// Only For XML-Serialization (CAN'T USE IsPrintSplitable because this is returned by parent collections)
        /// </summary>
        public bool IsSpltable
        {
            get
            {
                return _bIsSplitable;
            }
            set
            {
                _bIsSplitable = value;
            }
        }

        /// <summary>
        /// Should this report be printed
        /// In this case a ReportBox also could check their children to have only not empty boxes 
        /// </summary>
        [XmlIgnore]
        public override bool Printable
        {
            get
            {
                bool bRes = true;
                if (!_bPrintAllways)
                {
                    // Unless PrintAllways is set, the box is printable only if every printable
                    // child is printable. A box with no printable children therefore counts as
                    // printable.
                    foreach (BaseReport item in _SubReports)
                    {
                        if (item is PrintableReport && !((PrintableReport)item).Printable)
                        {
                            bRes = false;
                            break;
                        }
                    }
                }
                else
                {
                    return true;
                }
                return bRes;
            }
        }

        public bool PrintAllways
        {
            get { return _bPrintAllways; }
            set { _bPrintAllways = value; }
        }

        /// <summary>
        /// When it has an subtree allow user to step inside only when this is true
        /// </summary>
        [XmlIgnore]
        public virtual bool CanStepInside
        {
            get
            {
                return true; // Steping allowed
            }
        }

        /// <summary>
        /// When it has an subtree allow user to step inside only when this is true
        /// </summary>
        [XmlIgnore]
        public virtual bool CanHandeDrag
        {
            get
            {
                return true; // Dragging fully allowed
            }
        }

        /// <summary>
        /// Allow recalculations while moveing around
        /// </summary>
        public void EnableResizeEvents()
        {
            _bEnableResizeEvents = true;
        }

        /// <summary>
        /// Event triggered when this element was relocated
        /// </summary>
        public void OnReLocating(float fDeltaX, float fDeltaY)
        {
            if (_bEnableResizeEvents)
            {
                foreach (BaseReport r in _SubReports)
                {
                    r.Location = new System.Drawing.PointF(r.Location.X + fDeltaX, r.Location.Y + fDeltaY);
                }
            }
        }

        /// <summary>
        /// Event triggered when this element was resized
        /// </summary>
        public virtual void OnReSize(float fDeltaW, float fDeltaH)
        {
        }


        /// <summary>
        /// Add a new subreport and make the boox bigger if this is necessary
        /// e.g. for double sized Captions
        /// </summary>
        public void AddReport(BaseReport r, bool FixSize)
        {
            AddReport(r);
            
            //                     New Report bottom    ----    Old Bottom
            if (FixSize && r.Bounds.Bottom > Bounds.Bottom)
            {
                // This box is grown so that its bottom reaches the bottom of the added child r.
                this.Size = new System.Drawing.SizeF(this.Size.Width, this.Size.Height + r.Bounds.Bottom - Bounds.Bottom);
            }
        }

        /// <summary>
        /// Event triggered when a new subreport was added
        /// </summary>
        public void OnReportAdded(BaseReport r)
        {
            // The caption does not grow the box, because it sits above or across the frame's top
            // edge.
            if (r != _CaptionText)
            {
                GrowByReport(r);
            }
        }



        /*****************************************************************
         * 
         *        Convinience Properties
         * 
         * ***************************************************************/

        /// <summary>
        /// Get/Sets the font of the caption test
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Font ReportFont
        {
            set
            {
                _CaptionText.Font = value;

                foreach (BaseReport item in this.SubReports)
                {
                    if (item is ReportFont)
                    {
                        ((ReportFont)item).ReportFont = value;
                    }
                }
            }
            get
            {
                return _CaptionText.Font;
            }
        }

        /// <summary>
        /// Get/Sets the brush of the Caption
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Brush ReportFontBrush
        {
            set
            {
                _CaptionText.FontBrush = value;

                foreach (BaseReport item in this.SubReports)
                {
                    if (item is ReportFont)
                    {
                        ((ReportFont)item).ReportFontBrush = value;
                    }
                }
            }
            get
            {
                return _CaptionText.FontBrush;
            }
        }

        /// <summary>
        /// Convert all to CSV output
        /// </summary>
        public string ToCSV(string Seperator)
        {
            // Add childs
            string CVSString = "";

            foreach (BaseReport r in _SubReports)
            {
                if (r is CSVExportable)
                {
                    CVSString += ((CSVExportable)r).ToCSV(Seperator);
                    // Every exportable child ends with CRLF, including the last one, so an empty
                    // child still produces a blank line.
                    CVSString += "\r\n";
                }
            }

            return CVSString;
        }
    }

}
