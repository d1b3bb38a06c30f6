/*
 * Collects the settings for writing a summary file: the format, the CSV separator, and a target
 * name that is typed or picked with a save dialog. OnLoad preselects the first entry of both combo
 * boxes. GetExportParameter then turns the controls into an ExportParameter. It maps separator
 * index 0 to ';' and any other index to a tab, appends ".csv" when the name has no extension, and
 * places relative names under the startup folder. The normalized name is written back into the
 * text box, and null is returned if any step throws.
 */
#region

using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

#endregion

namespace ChrCalib
{
    public class SummeryExportingSheet : UserControl, ColorizibalePanel
    {
        #region Delegates and Events
        #endregion

        #region Members

        private IContainer components = null;
        private Label CapionLabal;
        private Label ExportFormatLabel;
        private ComboBox FormatCB;
        private GroupBox CSVFormatOptionalGB;
        private Label SperatorLabel;
        private ComboBox CSVSeperatorCB;
        private Label SaveAsLabel;
        private TextBox FileNameTB;
        private Button FileNameButton;
        private ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof(WizardSheetControler).Assembly);
        private Region BackGroundPanel;
        private Brush BackgroundBrush;
        #endregion

        #region Properties
        #endregion

        #region internal structs
        public class ExportParameter
        {
            #region Member
            /// <summary>
            /// CSV is the only value, and GetExportParameter always uses it.
            /// </summary>
            public enum ExportTyp
            {
                CSV,                
            };

            public string FileName;
            public char Seperator;
            public ExportTyp ExportFormat;
            #endregion

            #region High level functions
            /// <summary>
            /// Leaves the defaults: a null file name, the '\0' separator and CSV, the first enum
            /// value.
            /// </summary>
            public ExportParameter()
            {
     
            }

            public ExportParameter(string FileName, char Seperator, ExportTyp typ)
            {
                this.FileName = FileName;
                this.Seperator = Seperator;
                this.ExportFormat = typ;
            }
            #endregion
        }
        #endregion

        #region Designer

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SummeryExportingSheet));
            CapionLabal = new Label();
            ExportFormatLabel = new Label();
            FormatCB = new ComboBox();
            CSVFormatOptionalGB = new GroupBox();
            CSVSeperatorCB = new ComboBox();
            SperatorLabel = new Label();
            SaveAsLabel = new Label();
            FileNameTB = new TextBox();
            FileNameButton = new Button();
            CSVFormatOptionalGB.SuspendLayout();
            SuspendLayout();

            CapionLabal.AccessibleDescription = null;
            CapionLabal.AccessibleName = null;
            resources.ApplyResources(CapionLabal, "CapionLabal");
            CapionLabal.Name = "CapionLabal";

            ExportFormatLabel.AccessibleDescription = null;
            ExportFormatLabel.AccessibleName = null;
            resources.ApplyResources(ExportFormatLabel, "ExportFormatLabel");
            ExportFormatLabel.Font = null;
            ExportFormatLabel.Name = "ExportFormatLabel";

            FormatCB.AccessibleDescription = null;
            FormatCB.AccessibleName = null;
            resources.ApplyResources(FormatCB, "FormatCB");
            FormatCB.BackgroundImage = null;
            FormatCB.Font = null;
            FormatCB.FormattingEnabled = true;
            FormatCB.Items.AddRange(new object[] {
                resources.GetString("FormatCB.Items")});
            FormatCB.Name = "FormatCB";

            CSVFormatOptionalGB.AccessibleDescription = null;
            CSVFormatOptionalGB.AccessibleName = null;
            resources.ApplyResources(CSVFormatOptionalGB, "CSVFormatOptionalGB");
            CSVFormatOptionalGB.BackgroundImage = null;
            CSVFormatOptionalGB.Controls.Add(CSVSeperatorCB);
            CSVFormatOptionalGB.Controls.Add(SperatorLabel);
            CSVFormatOptionalGB.Font = null;
            CSVFormatOptionalGB.Name = "CSVFormatOptionalGB";
            CSVFormatOptionalGB.TabStop = false;

            CSVSeperatorCB.AccessibleDescription = null;
            CSVSeperatorCB.AccessibleName = null;
            resources.ApplyResources(CSVSeperatorCB, "CSVSeperatorCB");
            CSVSeperatorCB.BackgroundImage = null;
            CSVSeperatorCB.Font = null;
            CSVSeperatorCB.FormattingEnabled = true;
            CSVSeperatorCB.Items.AddRange(new object[] {
                resources.GetString("CSVSeperatorCB.Items"),
                resources.GetString("CSVSeperatorCB.Items1")});
            CSVSeperatorCB.Name = "CSVSeperatorCB";

            SperatorLabel.AccessibleDescription = null;
            SperatorLabel.AccessibleName = null;
            resources.ApplyResources(SperatorLabel, "SperatorLabel");
            SperatorLabel.Font = null;
            SperatorLabel.Name = "SperatorLabel";

            SaveAsLabel.AccessibleDescription = null;
            SaveAsLabel.AccessibleName = null;
            resources.ApplyResources(SaveAsLabel, "SaveAsLabel");
            SaveAsLabel.Font = null;
            SaveAsLabel.Name = "SaveAsLabel";

            FileNameTB.AccessibleDescription = null;
            FileNameTB.AccessibleName = null;
            resources.ApplyResources(FileNameTB, "FileNameTB");
            FileNameTB.BackgroundImage = null;
            FileNameTB.Font = null;
            FileNameTB.Name = "FileNameTB";

            FileNameButton.AccessibleDescription = null;
            FileNameButton.AccessibleName = null;
            resources.ApplyResources(FileNameButton, "FileNameButton");
            FileNameButton.BackgroundImage = null;
            FileNameButton.Font = null;
            FileNameButton.Name = "FileNameButton";
            FileNameButton.UseVisualStyleBackColor = true;
            FileNameButton.Click += new EventHandler(OnSelectFilename);

            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            BackgroundImage = null;
            Controls.Add(FileNameButton);
            Controls.Add(FileNameTB);
            Controls.Add(SaveAsLabel);
            Controls.Add(CSVFormatOptionalGB);
            Controls.Add(FormatCB);
            Controls.Add(ExportFormatLabel);
            Controls.Add(CapionLabal);
            DoubleBuffered = true;
            Font = null;
            Name = "SummeryExportingSheet";
            Load += new EventHandler(OnLoad);
            CSVFormatOptionalGB.ResumeLayout(false);
            CSVFormatOptionalGB.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Ctor

        public SummeryExportingSheet()
        {
            InitializeComponent();
            DoubleBuffered = true;
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);

            BackgroundBrush = new SolidBrush(Color.Gray);
        }

        #endregion

        #region Overriden methods

        public void SetBackgroundBrush(Brush b)
        {
            BackgroundBrush = b;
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

        #region Events
        private void OnSelectFilename(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // Any file may be chosen; GetExportParameter adds ".csv" later only when the name has
            // no extension.
            dlg.Filter = "All files (*.*)|*.*";
            
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                FileNameTB.Text = dlg.FileName;
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Ensures that both boxes have a selection, so GetExportParameter yields ';' unless
            // the user picks the other separator.
            CSVSeperatorCB.SelectedIndex = 0;
            FormatCB.SelectedIndex = 0;
        }

        #endregion

        #region high level operations

        public ExportParameter GetExportParameter()
        {
            try
            {
                char sep;
                // Any index other than 0, including -1 for no selection, falls to the tab; for
                // example, index 1 gives '\t'.
                if (CSVSeperatorCB.SelectedIndex == 0)
                {
                    sep = ';';
                }
                else
                {
                    sep = '\t';
                }

                // For example, "summary" becomes "summary.csv" and then "<startup
                // folder>\summary.csv".
                if (!Path.HasExtension(FileNameTB.Text))
                {
                    // The change is written back into the text box, so the user sees it and a
                    // second call does not append the extension again.
                    FileNameTB.Text += ".csv";
                }

                if (!Path.IsPathRooted(FileNameTB.Text))
                {
                    FileNameTB.Text = Application.StartupPath + "\\" + FileNameTB.Text;
                }


                return new ExportParameter(FileNameTB.Text, sep, ExportParameter.ExportTyp.CSV);
            }
            catch (Exception)
            {
                // Callers must treat null as failure, e.g. from an invalid path character in the
                // text.
                return null;
            }

        }


        #endregion





    }
}
