/*
 * A wizard page where the user picks a file from a work folder. The source combo box decides which
 * files are listed: method files (.met) or files with the .cfd extension. Setting WorkDirectory or
 * changing the source refills the list through SetSpecificContent. Method turns the current choice
 * back into a full path that exists on disk. SetIsCalibration hides the source selector and
 * centres the label and list, and restores the designer positions when it is turned off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ChrCalib
{
    public partial class MethodSheet : UserControl, ColorizibalePanel
    {
        #region Private member
        /// <summary>
        /// This region is filled in OnPaint and recalculated from Bounds on every scroll.
        /// </summary>
        private Region     BackGroundPanel;
        private Brush      BackgroundBrush;

        /// <summary>
        /// The designer positions are kept so that SetIsCalibration(false) can undo the centring.
        /// </summary>
        private Point _pLabelOriginal;
        private Point _pMethodCBOriginal;
        private Point _pTypeCBOriginal;
        #endregion
        #region private methods

        #endregion
        #region Constructor

        public MethodSheet()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            
            BackGroundPanel       = WizardSheetControler.CalculateGraficPanel(Bounds);
            BackgroundBrush       = new SolidBrush(Color.Gray);

            // These are read after InitializeComponent, so they hold the positions applied from
            // resources, before any centring.
            _pLabelOriginal = MethodLabel.Location;
            _pMethodCBOriginal = MethodCBox.Location;
            _pTypeCBOriginal = SourceCB.Location;

            // Setting index 0 raises OnSourceChanged, but WorkFolder is still null here, so no
            // files are listed yet.
            SourceCB.SelectedIndex = 0;
            SetIsCalibration(false);         
        }
        #endregion
        #region public methods
        public void SetBackgroundBrush(Brush b)
        {
            BackgroundBrush = b;
            // The page is repainted so the new brush is used at once.
            Invalidate();
        }
        public void SetIsCalibration(bool bIsCalibration)
        {
            SourceCB.Visible = (!bIsCalibration);
            if (!bIsCalibration)
            {
                MethodLabel.Location = _pLabelOriginal;
                MethodCBox.Location = _pMethodCBOriginal;
                SourceCB.Location = _pTypeCBOriginal;
            }
            else
            {
                // Calibration always uses the first source. If the index changes while a folder is
                // set, OnSourceChanged refills the list with method files.
                SourceCB.SelectedIndex = 0;
                // Example: with the label at 10..60, the list at 70..200 and a width of 400, the
                // gap is 10, the span is 190 and the start is 200-95=105. The label moves to 105
                // and the list to 155+10=165, which centres the pair.
                int iDifference = MethodCBox.Left - MethodLabel.Right;
                int iWidth      = MethodCBox.Right - MethodLabel.Left;               
                int iMidle      = this.Width / 2 - iWidth / 2;
                MethodLabel.Location = new Point(iMidle, MethodLabel.Location.Y);
                MethodCBox.Location = new Point(MethodLabel.Right + iDifference, MethodCBox.Location.Y);
            }
        }
        #endregion

        #region protected overrided methods

        protected override void OnScroll(ScrollEventArgs se)
        {
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (BackGroundPanel != null)
                {
                    e.Graphics.FillRegion(
                        BackgroundBrush,
                        BackGroundPanel);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Private filed
        private String WorkFolder;
        #endregion
        public  String WorkDirectory
        {
            set
            {
                // Assigning the folder refills the list at once for the current source.
                WorkFolder = value;
                SetSpecificContent();
            }
        }
        #region Private methods

        private void SetMethods()
        {
            if (WorkFolder != null)
            {
                MethodCBox.Items.Clear();
                string [] files = Directory.GetFiles(WorkFolder,"*.met");
                List<String> lFiles = new List<string>(files);
                // The full paths come from one folder, so sorting them orders the files by name.
                // Only the name without its extension is shown, so Method has to add the extension
                // back.
                lFiles.Sort();

                foreach (string f in lFiles)
                {
                    MethodCBox.Items.Add(Path.GetFileNameWithoutExtension(f));
                }
            }
        }

        private void SetChromatograms()
        {
            if (WorkFolder != null)
            {
                MethodCBox.Items.Clear();
                string[] files = Directory.GetFiles(WorkFolder, "*.cfd");
                List<String> lFiles = new List<string>(files);
                lFiles.Sort();

                foreach (string f in lFiles)
                {
                    MethodCBox.Items.Add(Path.GetFileNameWithoutExtension(f));
                }
            }
        }
        private void SetSpecificContent()
        {
            // Index 0 lists method files; any other index lists .cfd files.
            if (SourceCB.SelectedIndex == 0)
            {
                SetMethods();
            }
            else
            {
                SetChromatograms();
            }
        }
        #endregion
        #region Event Handler
        private void OnSourceChanged(object sender, EventArgs e)
        {
            SetSpecificContent();
        }
        #endregion
        public String Method
        {
            get
            {
                String sext;
                if (SourceCB.SelectedIndex == 0)
                {
                    sext = ".met";
                }
                else
                {
                    sext = ".cfd";
                }
                // Example: folder D, item A and index 0 give D\A.met. With no selection, the name
                // part is empty.
                string name = WorkFolder + "\\" + (string)MethodCBox.SelectedItem + sext;
                if (File.Exists(name) == true)
                {
                    return name;
                }
                else
                {
                    // The result is null if no file with that name exists, so callers must check
                    // for it.
                    return null;
                }
            }
            set 
            {
                try
                {
                    // The folder and extension are dropped because the list holds bare names. Any
                    // exception raised here is ignored.
                    String str = Path.GetFileNameWithoutExtension(value);
                    MethodCBox.SelectedItem = str;
                }
                catch( Exception )
                {
                }
            }
        }
    }
}
