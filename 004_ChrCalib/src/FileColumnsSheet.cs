/*
 * Lets the user choose which file-level columns (line number, file name, sample ID, vial,
 * injection) a summary uses. The constructor places a SelectionCtrl near the top, centred for the
 * sheet's width at that moment. It fills the control's available list with localized captions,
 * each tagged with its FileColumnTyp. GetUsedItems later turns the tags of the chosen items back
 * into that enum. The background is painted as a region filled with a replaceable brush.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using SolbeVo.SummaryReport;

#endregion

namespace ChrCalib
{
    public class FileColumnsSheet : UserControl, ColorizibalePanel
    {
        #region

        private IContainer components = null;
        private Label CaptionLabel;
        private readonly ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof (FileColumnsSheet).Assembly);
        private Region BackGroundPanel;
        private Brush BackgroundBrush;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent; every item it offers
        /// carries a FileColumnTyp in Tag.
        /// </summary>
        private SelectionCtrl SelCtrl;

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FileColumnsSheet));
            CaptionLabel = new Label();
            SuspendLayout();

            CaptionLabel.AccessibleDescription = null;
            CaptionLabel.AccessibleName = null;
            resources.ApplyResources(CaptionLabel, "CaptionLabel");
            CaptionLabel.Name = "CaptionLabel";

            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            BackgroundImage = null;
            Controls.Add(CaptionLabel);
            DoubleBuffered = true;
            Font = null;
            Name = "FileColumnsSheet";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region

        public FileColumnsSheet()
        {
            InitializeComponent();
            DoubleBuffered = true;

            // The background region is taken from the bounds at construction and is recomputed
            // only in OnScroll.
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);

            BackgroundBrush = new SolidBrush(Color.Gray);

            
            SelCtrl = new SelectionCtrl();
            // Centred using the width at construction, e.g. Width 400 and control width 200 give X
            // = 100; the right anchor then keeps its distance to the right edge when the sheet is
            // resized.
            SelCtrl.Location = new Point(Width / 2 - SelCtrl.Width / 2, 20);
            SelCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(SelCtrl);
            
            // Each entry pairs a caption from rm with the enum value that GetUsedItems returns for
            // it.
            SelectionCtrl.SelectionItems[] providerNames =
            {
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnLineNo"), FileColumnTyp.LineNo),
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnFileName"), FileColumnTyp.Filename),
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnSampleID"), FileColumnTyp.SampleID),
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnVial"), FileColumnTyp.Vial),
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnInjetion"), FileColumnTyp.Injection)
                                                };
            SelCtrl.AvaibleItems = providerNames;

        }

        /// <summary>
        /// The enum is stored boxed in Tag, and GetUsedItems unboxes it, so Tag must stay a
        /// FileColumnTyp.
        /// </summary>
        private SelectionCtrl.SelectionItems CreateAvaibleListItem(string Name, FileColumnTyp ColumnTyp)
        {
            SelectionCtrl.SelectionItems item = new SelectionCtrl.SelectionItems();
            item.Name = Name;
            item.Tag = ColumnTyp;

            return item;
        }

        #endregion

        #region Overriden methods

        public void SetBackgroundBrush(Brush b)
        {
            BackgroundBrush = b;
            // Invalidate makes the next OnPaint fill the region with the new brush.
            Invalidate();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Any exception from FillRegion is swallowed, so painting never throws.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (BackGroundPanel != null)
                {
                    e.Graphics.FillRegion(BackgroundBrush, BackGroundPanel);
                }
            }
            catch (Exception)
            {
             }
         }

        #endregion

        #region high level operations


        /// <summary>
        /// Keeps the order given by GetUsedItemsTagList; no chosen items give an empty list, and a
        /// tag of another type would throw InvalidCastException.
        /// </summary>
        public List<FileColumnTyp> GetUsedItems()
        {
            List<FileColumnTyp> colList = new List<FileColumnTyp>();
            List<object> objectList = SelCtrl.GetUsedItemsTagList();

            for (int i = 0; i < objectList.Count; i++)
            {
                colList.Add((FileColumnTyp)objectList[i]);
            } 


            return colList;
        }
        #endregion




    }
}
