/*
 * Two report elements fill a label/value grid from data loaded out of a file.
 * ReportFileDocumentation loads a documentation container and adds one row for each field whose
 * display flag is set. ReportAuditTrail adds one row for each audit-trail entry, either from a
 * container the caller passes in or from one it loads itself. Both follow the same order: Reset,
 * then AddRow for each row, then AlignElements. Each also overrides MoreDisignerLoadings to
 * dispose the old control's property dialogs and attach its own control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolbeVo;
using SolbeVo.Documentation;
using SolbeVo.AuditTrail;

namespace QuasaLix
{
    /// <summary>
    /// Grid of documentation fields read from a file. Fourteen boolean switches decide which fields
    /// become rows.
    /// </summary>
    public class ReportFileDocumentation : ReportLabelGrid
    {
        /// <summary>
        /// Each flag controls whether LoadDocumentation adds its matching row or rows. All flags
        /// start true in the constructor and can be changed only through the properties of the same
        /// name.
        /// </summary>
        private bool _bDisplayComputerName;
        private bool _bDisplayDateTime;
        private bool _bDisplayChromSystem;
        private bool _bDisplayOperatingSystem;
        private bool _bDisplayInstrumentName;
        private bool _bDisplayChromatogramName;
        private bool _bDisplayRecordMethod;
        private bool _bDisplaySampleID;
        private bool _bDisplaySampleInfo;
        private bool _bDisplayUserName;
        private bool _bDisplayLicense;
        private bool _bDisplayIQOQ;
        private bool _bDisplaySerial;
        private bool _bDisplayDADParameter;

        /// <summary>
        /// The caption text comes from the resource strings. Its width is increased by 10 units
        /// over the current size, and the height stays the same.
        /// </summary>
        public ReportFileDocumentation()
        {
            _CaptionText.Text = GetResourceString("FileDocumentationCaption");
            _CaptionText.Size = new SizeF(_CaptionText.Size.Width + 10.0f, _CaptionText.Size.Height);
            _bDisplayComputerName = true;
            _bDisplayDateTime = true;
            _bDisplayChromSystem = true;
            _bDisplayOperatingSystem = true;
            _bDisplayInstrumentName = true;
            _bDisplayChromatogramName = true;
            _bDisplayRecordMethod = true;
            _bDisplaySampleID = true;
            _bDisplaySampleInfo = true;
            _bDisplayUserName = true;
            _bDisplayLicense = true;
            _bDisplayIQOQ = true;
            _bDisplaySerial = true;
            _bDisplayDADParameter = true;
        }

        public bool DisplayComputerName
        {
            get
            {
                return _bDisplayComputerName;
            }
            set
            {
                _bDisplayComputerName = value;
            }
        }
        public bool DisplayDateTime
        {
            get
            {
                return _bDisplayDateTime;
            }
            set
            {
                _bDisplayDateTime = value;
            }
        }
        public bool DisplayChromSystem
        {
            get
            {
                return _bDisplayChromSystem;
            }
            set
            {
                _bDisplayChromSystem = value;
            }
        }
        public bool DisplayOperatingSystem
        {
            get
            {
                return _bDisplayOperatingSystem;
            }
            set
            {
                _bDisplayOperatingSystem = value;
            }
        }
        public bool DisplayInstrumentName
        {
            get
            {
                return _bDisplayInstrumentName;
            }
            set
            {
                _bDisplayInstrumentName = value;
            }
        }
        public bool DisplayChromatogramName
        {
            get
            {
                return _bDisplayChromatogramName;
            }
            set
            {
                _bDisplayChromatogramName = value;
            }
        }
        public bool DisplayRecordMethod
        {
            get
            {
                return _bDisplayRecordMethod;
            }
            set
            {
                _bDisplayRecordMethod = value;
            }
        }
        public bool DisplaySampleID
        {
            get
            {
                return _bDisplaySampleID;
            }
            set
            {
                _bDisplaySampleID = value;
            }
        }
        public bool DisplaySampleInfo
        {
            get
            {
                return _bDisplaySampleInfo;
            }
            set
            {
                _bDisplaySampleInfo = value;
            }
        }
        public bool DisplayUserName
        {
            get
            {
                return _bDisplayUserName;
            }
            set
            {
                _bDisplayUserName = value;
            }
        }
        public bool DisplayLicense
        {
            get
            {
                return _bDisplayLicense;
            }
            set
            {
                _bDisplayLicense = value;
            }
        }
        public bool DisplayIQOQ
        {
            get
            {
                return _bDisplayIQOQ;
            }
            set
            {
                _bDisplayIQOQ = value;
            }
        }
        /// <summary>
        /// LoadDocumentation reads this flag through the property, not the field, but both give the
        /// same value.
        /// </summary>
        public bool DisplaySerial
        {
            get
            {
                return _bDisplaySerial;
            }
            set
            {
                _bDisplaySerial = value;
            }
        }
        public bool DisplayDADParameter
        {
            get
            {
                return _bDisplayDADParameter;
            }
            set
            {
                _bDisplayDADParameter = value;
            }
        }

        /// <summary>
        /// The file is loaded into a new DocContainerControl, and the grid is rebuilt only when
        /// Load returns 0. A null name, a nonzero Load result or any exception makes the method
        /// return without changing the grid. If an exception happens after some AddRow calls, those
        /// rows stay and AlignElements is not called. Rows always appear in the fixed order of the
        /// if-blocks below, and disabled fields are simply skipped.
        /// </summary>
        public void LoadDocumentation(string FileName)
        {
            int i;
            // With a null file name, the method returns before a container is created.
            if (FileName == null)
            {
                return;
            }
            try
            {
                DocContainerControl DocFile = new DocContainerControl();
                i = DocFile.Load(FileName);
                // Reset runs only after a successful load. A file that fails to load therefore
                // leaves the rows from an earlier call in place.
                if (i == 0)
                {
                    Reset();
                    // computername
                    if (_bDisplayComputerName)
                    {
                        AddRow(GetResourceString("FileDocumentationComputerName"), DocFile.Doc.Computername);
                    }
                    // date/time
                    if (_bDisplayDateTime)
                    {
                        // The date is formatted by the default ToString, so its text depends on
                        // the current culture.
                        AddRow(GetResourceString("FileDocumentationDateTime"), DocFile.Doc.DateAndTime.ToString());
                    }
                    // chrom system
                    if (_bDisplayChromSystem)
                    {
                        AddRow(GetResourceString("FileDocumentationChromSystem"), DocFile.Doc.ChromatographySystem);
                    }
                    // operating system
                    if (_bDisplayOperatingSystem)
                    {
                        AddRow(GetResourceString("FileDocumentationOperatingSystem"), DocFile.Doc.OperatingSystem);
                    }
                    // instrument
                    if (_bDisplayInstrumentName)
                    {
                        AddRow(GetResourceString("FileDocumentationInstrumentName"), DocFile.Doc.InstrumentName);
                    }
                    // chromatogram name
                    if (_bDisplayChromatogramName)
                    {
                        AddRow(GetResourceString("FileDocumentationChromName"), DocFile.Doc.FirstChromatoName);
                    }
                    // method
                    if (_bDisplayRecordMethod)
                    {
                        AddRow(GetResourceString("FileDocumentationRecordMethod"), DocFile.Doc.RecordMethod);
                    }
                    // sample ID
                    if (_bDisplaySampleID)
                    {
                        AddRow(GetResourceString("FileDocumentationSampleID"), DocFile.Doc.SampleID);
                    }
                    // sample info
                    if (_bDisplaySampleInfo)
                    {
                        AddRow(GetResourceString("FileDocumentationSampleInfo"), DocFile.Doc.SampleInfo);
                    }
                    // user
                    if (_bDisplayUserName)
                    {
                        AddRow(GetResourceString("FileDocumentationUser"), DocFile.Doc.Username);
                    }
                    // license
                    if (_bDisplayLicense)
                    {
                        AddRow(GetResourceString("FileDocumentationLicense1"), DocFile.Doc.Lizens_Info1);
                    }
                    // IQOQ
                    if (_bDisplayIQOQ)
                    {
                        AddRow(GetResourceString("FileDocumentationIQ"), DocFile.Doc.IQ);
                        AddRow(GetResourceString("FileDocumentationOQ"), DocFile.Doc.OQ);
                    }
                    // HW
                    if (DisplaySerial) 
                    {
                        // Each serial number is checked for null on its own. A file with only the
                        // second serial still shows that one row.
                        if (DocFile.Doc.Seralno != null) 
                        {
                            AddRow(GetResourceString("FileDocumentationADBordSerial"), DocFile.Doc.Seralno);
                        }
                        if (DocFile.Doc.SerialNo2 != null) 
                        {
                            AddRow(GetResourceString("FileDocumentationADBordSerial2"), DocFile.Doc.SerialNo2);
                        }
                    }
                    // DAD-Parameters
                    if ((DocFile.Doc.PixelDistance != 0) && (DocFile.Doc.ExposerTime != 0) && (DocFile.Doc.p0 != 0) && _bDisplayDADParameter)
                    {
                        AddRow(GetResourceString("FileDocumentationPixelDistance"), DocFile.Doc.PixelDistance.ToString());
                        AddRow(GetResourceString("FileDocumentationExposerTime"), DocFile.Doc.ExposerTime.ToString());
                        AddRow(GetResourceString("FileDocumentationP0"), DocFile.Doc.p0.ToString());
                        AddRow(GetResourceString("FileDocumentationP1"), DocFile.Doc.p1.ToString());
                        AddRow(GetResourceString("FileDocumentationP2"), DocFile.Doc.p2.ToString());
                        AddRow(GetResourceString("FileDocumentationP3"), DocFile.Doc.p3.ToString());
                        AddRow(GetResourceString("FileDocumentationP4"), DocFile.Doc.p4.ToString());
                    }                    
                    // Called once, after all rows are added, so the layout takes in every row.
                    AlignElements();
                }
            }
            catch (Exception e)
            {
                return;
            }
        }

        /// <summary>
        /// The base designer loading runs first. After that, the property dialogs of the existing
        /// control are disposed, and ReportControl is replaced with a control bound to this
        /// element.
        /// </summary>
        protected override void MoreDisignerLoadings()
        {
            base.MoreDisignerLoadings ();

            if (ReportControl != null)
            {
                // dispose old dialogs
                if (ReportControl.OnlinePropertie != null)
                    ReportControl.OnlinePropertie.Dispose();
                // Each dialog is checked for null on its own, so either one may be missing.
                if (ReportControl.Propertie != null)
                    ReportControl.Propertie.Dispose();

            }
            // This assignment runs even when ReportControl was null, so a control is always
            // attached afterwards.
            ReportControl = new ReportFileDocumentationControl(this);
        }


    }



    /// <summary>
    /// Grid that lists audit-trail entries, one row per entry.
    /// </summary>
    public class ReportAuditTrail : ReportLabelGrid
    {
        /// <summary>
        /// The caption setup matches the documentation grid: a resource string widened by 10 units.
        /// </summary>
        public ReportAuditTrail()
        {
            _CaptionText.Text = GetResourceString("AuditTrail");
            _CaptionText.Size = new SizeF(_CaptionText.Size.Width + 10.0f, _CaptionText.Size.Height);
        }

        /// <summary>
        /// AuditTrail is passed by ref so that a container loaded here goes back to the caller and
        /// can be passed in again. A non-null container is used as it is, and FileName is then
        /// ignored.
        /// </summary>
        public void LoadAuditTrail(string FileName,ref AuditContainerControl AuditTrail)
        {
            if(AuditTrail == null)
            {
                // Load results other than 0 are turned into an exception. That sends both a failed
                // load and a thrown error down the same path, which sets the reference to null.
                try
                {
                    AuditTrail = new AuditContainerControl();
                    if(AuditTrail.Load(FileName) != 0)
                        throw new Exception();
                }
                catch(Exception e)
                {
                    // The caller gets null back, and the grid below is left unchanged.
                    AuditTrail = null;
                }
            }
            try
            {
                // When no container is available, Reset is skipped, so the earlier rows stay.
                if(AuditTrail != null)
                {
                    Reset();
                    // Rows follow the list order. The entry time is the label and the entry text
                    // is the value. An empty list still resets the grid and leaves it with no
                    // rows.
                    for(int i=0;i<AuditTrail.AuditTrialEntrys.Count;i++)
                    {
                        AddRow(AuditTrail.AuditTrialEntrys[i].EntryTime.ToString(),AuditTrail.AuditTrialEntrys[i].EntryString);
                    }
                    AlignElements();
                }
            }
            catch(Exception e)
            {
                return;
            }
        }

        /// <summary>
        /// This follows the same sequence as the documentation grid's override, but attaches a
        /// ReportAuditTrailControl.
        /// </summary>
        protected override void MoreDisignerLoadings()
        {
            base.MoreDisignerLoadings ();

            if (ReportControl != null)
            {
                // dispose old dialogs
                if (ReportControl.OnlinePropertie != null)
                    ReportControl.OnlinePropertie.Dispose();
                if (ReportControl.Propertie != null)
                    ReportControl.Propertie.Dispose();

            }
            // The new control receives this element, so it works on this grid.
            ReportControl = new ReportAuditTrailControl(this);
        }


    }
}
