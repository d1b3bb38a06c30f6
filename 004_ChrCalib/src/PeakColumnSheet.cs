/*
 * Lets the user choose which peak-level columns (retention time, area, height, amount, peak name,
 * average amount) a summary uses. The constructor places a SelectionCtrl near the top, centred for
 * the sheet's width at that moment. It fills the control's available list with localized captions,
 * each tagged with its PeakColumnTyp. GetUsedItems later turns the tags of the chosen items back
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
    public class PeakColumnSheet : UserControl, ColorizibalePanel
    {
        #region

        private IContainer components = null;
        private Label CapionLabal;
        private readonly ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof (PeakColumnSheet).Assembly);
        private Region BackGroundPanel;
        private Brush BackgroundBrush;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent; every item it offers
        /// carries a PeakColumnTyp in Tag.
        /// </summary>
        private SelectionCtrl SelCtrl;
        
        #endregion

        #region Designer

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (PeakColumnSheet));
            CapionLabal = new Label();
            SuspendLayout();

            CapionLabal.AccessibleDescription = null;
            CapionLabal.AccessibleName = null;
            resources.ApplyResources(CapionLabal, "CapionLabal");
            CapionLabal.Name = "CapionLabal";

            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            BackgroundImage = null;
            Controls.Add(CapionLabal);
            DoubleBuffered = true;
            Font = null;
            Name = "PeakColumnSheet";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region

        public PeakColumnSheet()
        {
            InitializeComponent();
            DoubleBuffered = true;

            // The background region is taken from the bounds at construction and is recomputed
            // only in OnScroll.
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);

            BackgroundBrush = new SolidBrush(Color.Gray);

            SelCtrl = new SelectionCtrl();
            // Centred using the width at construction, e.g. Width 500 and control width 300 give X
            // = 100; the right anchor then keeps its distance to the right edge when the sheet is
            // resized.
            SelCtrl.Location = new Point(Width / 2 - SelCtrl.Width / 2, 20);
            SelCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(SelCtrl);

            // Each entry pairs a caption from rm with the enum value that GetUsedItems returns for
            // it.
            SelectionCtrl.SelectionItems[] providerNames =
            {
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnRetTime"), PeakColumnTyp.RetTime),
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnArea"), PeakColumnTyp.Area),
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnHeight"), PeakColumnTyp.Height),
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnAmount"), PeakColumnTyp.Amount),
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnPeakName"), PeakColumnTyp.PeakName),
                                                    CreateAvaibleListItem(rm.GetString("SummeryColumnAverageAmount"), PeakColumnTyp.AverageAmount)
                                                };
            SelCtrl.AvaibleItems = providerNames;

        }

        /// <summary>
        /// The enum is stored boxed in Tag, and GetUsedItems unboxes it, so Tag must stay a
        /// PeakColumnTyp.
        /// </summary>
        private SelectionCtrl.SelectionItems CreateAvaibleListItem(string Name, PeakColumnTyp ColumnTyp)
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
        public List<PeakColumnTyp> GetUsedItems()
        {
            List<PeakColumnTyp> colList = new List<PeakColumnTyp>();
            List<object> objectList = SelCtrl.GetUsedItemsTagList();

            for (int i = 0; i < objectList.Count; i++)
            {
                colList.Add((PeakColumnTyp) objectList[i]);
            } 


            return colList;
        }
        #endregion


    }
}
