/*
 * Loads a delimited text file, lets the user map 1-based column numbers to sample fields, and
 * shows the result in a preview grid; on import, it turns the grid rows into autosampler lines and
 * sample-table lines. Changing the path reads every line into _CSVFile. Ticking a field checkbox
 * rebuilds the grid columns and then re-parses. Changes to a column number, start value or
 * separator only re-parse. The import reads the grid cells, not the file, so what the preview
 * shows is exactly what gets converted. The two result lists stay null until the import button is
 * pressed, and the caller reads them through the public properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using SolbeVo.Method;
using System.Text;

namespace ChrMethod
{
    public partial class ImportCSVSampleData : Form
    {
        /// <summary>
        /// Combo-box item for the field separator: ToString supplies the localized display text,
        /// and InterpreteData reads SeperatorTyp from the selected item.
        /// </summary>
        public class Seperator
        {
            public enum Seperators { Semicolon, Tabulator };
            public Seperators SeperatorTyp;

            public Seperator(Seperators s) { SeperatorTyp = s; }

            public override string ToString()
            {
                ResourceManager manager = new ResourceManager("ChrMethod.Strings.Strings", Assembly.GetExecutingAssembly());
                switch (SeperatorTyp)
                {
                    case Seperators.Semicolon: return manager.GetString("Semicolon");
                    case Seperators.Tabulator: return manager.GetString("Tabulator");
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Combo-box item for the decimal mark; at import, Point selects the "en" culture and Comma
        /// selects the "de" culture for float parsing.
        /// </summary>
        public class DecimalPoint
        {
            public enum DecimalPointTyp { Point, Comma };
            public DecimalPointTyp PointTyp;

            public DecimalPoint(DecimalPointTyp s) { PointTyp = s; }

            public override string ToString()
            {
                ResourceManager manager = new ResourceManager("ChrMethod.Strings.Strings", Assembly.GetExecutingAssembly());
                switch (PointTyp)
                {
                    case DecimalPointTyp.Comma: return manager.GetString("DecimalComma");
                    case DecimalPointTyp.Point: return manager.GetString("DecimalPoint");
                    default: return null;
                }
            }
        }


        /// <summary>
        /// Raw lines of the selected file, or null when no file was read; InterpreteData does
        /// nothing while this is null.
        /// </summary>
        private List<string> _CSVFile;
        private bool _bAutosamplerAvailable;
        /// <summary>
        /// Stays null unless the autosampler is available and the import ran.
        /// </summary>
        private List<AutosamplerLine> _AutosamplerData;
        private List<SampleTableLine> _SampleData;

        public ImportCSVSampleData(bool bAutosamplerAvailable)
        {
            InitializeComponent();
            // Scales the folder icon to a square as tall as the button.
            OpenCSVButton.Image = Properties.Resources.Folder_Open.GetThumbnailImage(OpenCSVButton.Height, OpenCSVButton.Height, null, new System.IntPtr());
            _AutosamplerData = null;
            _SampleData = null;
            CSVDataPreview.Enabled = false;
            OnSetColumnStatus(null, null);

            _bAutosamplerAvailable = bAutosamplerAvailable;
            InjectionsDefaultNUD.Enabled = InjectionsCB.Enabled = bAutosamplerAvailable;
            VolumnsDefaultNUD.Enabled = VolumneCB.Enabled = bAutosamplerAvailable;
            RuntimeDefaultNUD.Enabled = RuntimeCB.Enabled = bAutosamplerAvailable;
            ReportCB.Enabled = bAutosamplerAvailable;

            SeperatorCB.Items.Add(new Seperator(Seperator.Seperators.Semicolon));
            SeperatorCB.Items.Add(new Seperator(Seperator.Seperators.Tabulator));
            // Setting SelectedItem raises OnSeperatorChanged, which has no effect here because
            // _CSVFile is still null.
            SeperatorCB.SelectedItem = SeperatorCB.Items[0];

            DecimalPointCB.Items.Add(new DecimalPoint(DecimalPoint.DecimalPointTyp.Point));
            DecimalPointCB.Items.Add(new DecimalPoint(DecimalPoint.DecimalPointTyp.Comma));
            DecimalPointCB.SelectedItem = DecimalPointCB.Items[0];

            // Fills the report list from the template folder below the program's startup path.
            FillReportComboBoxes(Application.StartupPath + "\\System\\Templates\\", "*.cps");
        }

        /// <summary>
        /// Each field's column selector is enabled only while its checkbox is ticked. For vial,
        /// injections, volume and runtime, the start or default value is enabled in the opposite
        /// case, and the defaults also require an autosampler. The grid header is rebuilt before
        /// re-parsing, because InterpreteData writes by column name.
        /// </summary>
        private void OnSetColumnStatus(object sender, EventArgs e)
        {
            VialNUD.Enabled = VialCB.Checked;
            StartVialNUD.Enabled = !VialCB.Checked;
            StartLBL.Visible = !VialCB.Checked;

            InjectionsNUD.Enabled = InjectionsCB.Checked;
            InjectionsDefaultNUD.Enabled = !InjectionsCB.Checked && _bAutosamplerAvailable;
            VolumnNUD.Enabled = VolumneCB.Checked;
            VolumnsDefaultNUD.Enabled = !VolumneCB.Checked && _bAutosamplerAvailable;
            RuntimeNUD.Enabled = RuntimeCB.Checked;
            RuntimeDefaultNUD.Enabled = !RuntimeCB.Checked && _bAutosamplerAvailable;

            SampleIDNUD.Enabled = SampleIDCB.Checked;
            FactorNUD.Enabled = FactorCB.Checked;
            WeightNUD.Enabled = WeightCB.Checked;
            IntStdNUD.Enabled = IntStdCB.Checked;
            ConcLevelNUD.Enabled = ConcLevelCB.Checked;
            InfoNUD.Enabled = InfoCB.Checked;

            ReportListCB.Enabled = ReportCB.Checked;

            SetupPreviewHeader();
            InterpreteData();
        }

        /// <summary>
        /// Vial is always the first column; the other columns are added only for ticked fields.
        /// These column names are the keys used in InterpreteData and OnImportClicked, so any
        /// rename has to be made in all three places.
        /// </summary>
        private void SetupPreviewHeader()
        {
            PreviewDGV.Columns.Clear();
            PreviewDGV.Columns.Add("Vial", "Vial");
            if (InjectionsCB.Checked) PreviewDGV.Columns.Add("Injections", "Injections");
            if (VolumneCB.Checked) PreviewDGV.Columns.Add("Volumne", "Volumne");
            if (RuntimeCB.Checked) PreviewDGV.Columns.Add("Runtime", "Runtime");
            if (SampleIDCB.Checked) PreviewDGV.Columns.Add("SampleID", "SampleID");
            if (FactorCB.Checked) PreviewDGV.Columns.Add("Factor", "Factor");
            if (WeightCB.Checked) PreviewDGV.Columns.Add("Weight", "Weight");
            if (IntStdCB.Checked) PreviewDGV.Columns.Add("IntStd", "IntStd");
            if (ConcLevelCB.Checked) PreviewDGV.Columns.Add("ConcLevel", "ConcLevel");
            if (InfoCB.Checked) PreviewDGV.Columns.Add("Info", "Info");
        }

        /// <summary>
        /// The leading empty entry means "no report". Any exception, for example a missing folder,
        /// is swallowed and leaves whatever entries were already added.
        /// </summary>
        private void FillReportComboBoxes(string Path, string ext)
        {
            try
            {
                ReportListCB.Items.Add("");
                string[] files = Directory.GetFiles(Path, ext);
                foreach (string file in files)
                {
                    ReportListCB.Items.Add(System.IO.Path.GetFileName(file));
                }
            }
            catch (Exception) { }
        }

        private void OnSelectCSVFile(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Semicolon-Separated Values (*.csv)|*.csv";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                CSVPathEB.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Runs on every text change, including each typed character, and re-reads the whole file.
        /// A FileNotFoundException quietly disables the preview; any other exception also shows a
        /// message box.
        /// </summary>
        private void OnCSVFileChaged(object sender, EventArgs e)
        {
            try
            {
                _CSVFile = new List<string>();
                using (StreamReader reader = new StreamReader(CSVPathEB.Text))
                {
                    string line;

                    while ((line = reader.ReadLine()) != null)
                        _CSVFile.Add(line);
                }
                CSVDataPreview.Enabled = true;
                InterpreteData();
            }
            catch (FileNotFoundException)
            {
                _CSVFile = null;
                CSVDataPreview.Enabled = false;
            }
            catch (Exception ex)
            {
                _CSVFile = null;
                CSVDataPreview.Enabled = false;
                MessageBox.Show(this, "The file could not be read: " + ex.Message, "ChrMethod", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnInterpreteData(object sender, EventArgs e)
        {
            InterpreteData();
        }

        /// <summary>
        /// Rebuilds all preview rows. A column number N reads field index N-1, so InjectionsNUD = 2
        /// takes splited[1]. A field whose column lies beyond the end of a line keeps an empty
        /// cell.
        /// </summary>
        private void InterpreteData()
        {
            // Nothing is parsed until a file is loaded and SetupPreviewHeader has created at least
            // the Vial column.
            if ((_CSVFile == null) || (PreviewDGV.Columns.Count < 1)) return;

            PreviewDGV.Rows.Clear();
            Regex r;

            // Splits on the plain character only; quotes are not interpreted, so a quoted field
            // that contains the separator is split as well.
            if ((SeperatorCB.SelectedItem as Seperator).SeperatorTyp == Seperator.Seperators.Tabulator)
                r = new Regex("\t");
            else r = new Regex(";");

            // StartLineNUD is 1-based. One row is added for every line from there to the end,
            // blank lines included. If the start lies past the last line, the grid stays empty.
            for (int I = (int)StartLineNUD.Value - 1; I < _CSVFile.Count; I++)
            {
                string[] splited = r.Split(_CSVFile[I]);
                if (splited != null)
                {
                    PreviewDGV.Rows.Add();

                    if (VialCB.Checked && PreviewDGV.Columns["Vial"] != null && (int)VialNUD.Value - 1 < splited.Length)
                        PreviewDGV["Vial", PreviewDGV.Rows.Count - 1].Value = splited[(int)VialNUD.Value - 1];
                    else PreviewDGV["Vial", PreviewDGV.Rows.Count - 1].Value = (I + StartVialNUD.Value - StartLineNUD.Value + 1).ToString();

                    if (InjectionsCB.Checked && PreviewDGV.Columns["Injections"] != null && (int)InjectionsNUD.Value - 1 < splited.Length)
                        PreviewDGV["Injections", PreviewDGV.Rows.Count - 1].Value = splited[(int)InjectionsNUD.Value - 1];

                    if (VolumneCB.Checked && PreviewDGV.Columns["Volumne"] != null && (int)VolumnNUD.Value - 1 < splited.Length)
                        PreviewDGV["Volumne", PreviewDGV.Rows.Count - 1].Value = splited[(int)VolumnNUD.Value - 1];

                    if (RuntimeCB.Checked && PreviewDGV.Columns["Runtime"] != null && (int)RuntimeNUD.Value - 1 < splited.Length)
                        PreviewDGV["Runtime", PreviewDGV.Rows.Count - 1].Value = splited[(int)RuntimeNUD.Value - 1];

                    if (SampleIDCB.Checked && PreviewDGV.Columns["SampleID"] != null && (int)SampleIDNUD.Value - 1 < splited.Length)
                        PreviewDGV["SampleID", PreviewDGV.Rows.Count - 1].Value = splited[(int)SampleIDNUD.Value - 1];

                    if (FactorCB.Checked && PreviewDGV.Columns["Factor"] != null && (int)FactorNUD.Value - 1 < splited.Length)
                        PreviewDGV["Factor", PreviewDGV.Rows.Count - 1].Value = splited[(int)FactorNUD.Value - 1];

                    if (WeightCB.Checked && PreviewDGV.Columns["Weight"] != null && (int)WeightNUD.Value - 1 < splited.Length)
                        PreviewDGV["Weight", PreviewDGV.Rows.Count - 1].Value = splited[(int)WeightNUD.Value - 1];

                    if (IntStdCB.Checked && PreviewDGV.Columns["IntStd"] != null && (int)IntStdNUD.Value - 1 < splited.Length)
                        PreviewDGV["IntStd", PreviewDGV.Rows.Count - 1].Value = splited[(int)IntStdNUD.Value - 1];

                    if (ConcLevelCB.Checked && PreviewDGV.Columns["ConcLevel"] != null && (int)ConcLevelNUD.Value - 1 < splited.Length)
                        PreviewDGV["ConcLevel", PreviewDGV.Rows.Count - 1].Value = splited[(int)ConcLevelNUD.Value - 1];

                    if (InfoCB.Checked && PreviewDGV.Columns["Info"] != null && (int)InfoNUD.Value - 1 < splited.Length)
                        PreviewDGV["Info", PreviewDGV.Rows.Count - 1].Value = splited[(int)InfoNUD.Value - 1];
                }
            }
        }

        private void OnSeperatorChanged(object sender, EventArgs e)
        {
            InterpreteData();
        }

        /// <summary>
        /// Null until the import button is used with an autosampler available.
        /// </summary>
        public List<AutosamplerLine> AutosamplerData
        {
            get { return _AutosamplerData; }
        }

        /// <summary>
        /// Null until the import button is used; it stays null after Cancel.
        /// </summary>
        public List<SampleTableLine> SampleTableData
        {
            get { return _SampleData; }
        }

        /// <summary>
        /// Each field is parsed in its own try block. A parse failure falls back to a fixed value
        /// (mostly 1, or 0 or "" for some fields) and never aborts the import. DialogResult is set
        /// first, and Close at the end returns control to the caller.
        /// </summary>
        private void OnImportClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            if (_bAutosamplerAvailable)
            {
                _AutosamplerData = new List<AutosamplerLine>();

                // Produces one autosampler line per grid row, in grid order, with FirstVial and
                // LastVial both set to that row's vial.
                for (int i = 0; i < PreviewDGV.Rows.Count; i++)
                {
                    AutosamplerLine a = new AutosamplerLine();
                    a.Calibration = AutosamplerLine.CALCTYP_NONE;
                    a.IsLineUsed = true;

                    try
                    {
                        if (PreviewDGV.Columns["Vial"] != null)
                            a.LastVial = a.FirstVial = int.Parse((string)PreviewDGV["Vial", i].Value);
                    }
                    catch (Exception) { a.LastVial = a.FirstVial = 1; }

                    try
                    {
                        if (PreviewDGV.Columns["Injections"] != null)
                            a.Injections = int.Parse((string)PreviewDGV["Injections", i].Value);
                        else a.Injections = (int)InjectionsDefaultNUD.Value;
                    }
                    catch (Exception) { a.Injections = 1; }

                    try
                    {
                        // Volume is parsed as an integer, so a cell such as "5.0" fails and
                        // becomes 1.
                        if (PreviewDGV.Columns["Volumne"] != null)
                            a.Volume = int.Parse((string)PreviewDGV["Volumne", i].Value);
                        else a.Volume = (int)VolumnsDefaultNUD.Value;
                    }
                    catch (Exception) { a.Volume = 1; }

                    try
                    {
                        // With Point, "12.5" parses as 12.5 under "en". With Comma, the "de"
                        // culture is used, where "." is the group separator, so the same text
                        // would read as 125.
                        if (PreviewDGV.Columns["Runtime"] != null)
                            if ((PreviewDGV.Columns["Runtime"] != null) && ((DecimalPointCB.SelectedItem as DecimalPoint).PointTyp == DecimalPoint.DecimalPointTyp.Point))
                                a.RunTime = float.Parse((string)PreviewDGV["Runtime", i].Value, CultureInfo.CreateSpecificCulture("en"));
                            else a.RunTime = float.Parse((string)PreviewDGV["Runtime", i].Value, CultureInfo.CreateSpecificCulture("de"));
                        else a.RunTime = (float)RuntimeDefaultNUD.Value;
                    }
                    catch (Exception) { a.RunTime = 1; }

                    // If no report is selected, SelectedItem is null; the first, empty entry also
                    // stands for no report.
                    if (ReportCB.Checked) a.ReportFile = (string)ReportListCB.SelectedItem;

                    a.IsLineUsed = true; // we just filled it
                    _AutosamplerData.Add(a);
                }
            }

            // Rows are stored by vial number at index vial-1, not in grid order. Gaps are filled
            // with new SampleTableLine objects, and a later row with the same vial replaces an
            // earlier one. For example, rows for vials 3 and 1 give [vial 1, blank, vial 3].
            _SampleData = new List<SampleTableLine>();

            for (int i = 0; i < PreviewDGV.Rows.Count; i++)
            {
                SampleTableLine s = new SampleTableLine();

                try
                {
                    if (PreviewDGV.Columns["Vial"] != null)
                        s.Vial_Injection = int.Parse((string)PreviewDGV["Vial", i].Value);
                    else s.Vial_Injection = 1;
                }
                catch (Exception) { s.Vial_Injection = 1; }

                try
                {
                    if (PreviewDGV.Columns["SampleID"] != null)
                        s.SampleID = (string)PreviewDGV["SampleID", i].Value;
                    else s.SampleID = "";
                }
                catch (Exception) { s.SampleID = ""; }

                try
                {
                    if (PreviewDGV.Columns["Factor"] != null)
                        if ((PreviewDGV.Columns["Factor"] != null) && ((DecimalPointCB.SelectedItem as DecimalPoint).PointTyp == DecimalPoint.DecimalPointTyp.Point))
                            s.Factor = float.Parse((string)PreviewDGV["Factor", i].Value, CultureInfo.CreateSpecificCulture("en"));
                        else s.Factor = float.Parse((string)PreviewDGV["Factor", i].Value, CultureInfo.CreateSpecificCulture("de"));
                    else s.Factor = 1;
                }
                catch (Exception) { s.Factor = 1; }

                try
                {
                    if (PreviewDGV.Columns["Weight"] != null)
                        if ((PreviewDGV.Columns["Weight"] != null) && ((DecimalPointCB.SelectedItem as DecimalPoint).PointTyp == DecimalPoint.DecimalPointTyp.Point))
                            s.Weight = float.Parse((string)PreviewDGV["Weight", i].Value, CultureInfo.CreateSpecificCulture("en"));
                        else s.Weight = float.Parse((string)PreviewDGV["Weight", i].Value, CultureInfo.CreateSpecificCulture("de"));
                    else s.Weight = 1;
                }
                catch (Exception) { s.Weight = 1; }

                try
                {
                    if (PreviewDGV.Columns["IntStd"] != null)
                        if ((PreviewDGV.Columns["IntStd"] != null) && ((DecimalPointCB.SelectedItem as DecimalPoint).PointTyp == DecimalPoint.DecimalPointTyp.Point))
                            s.intStd = float.Parse((string)PreviewDGV["IntStd", i].Value, CultureInfo.CreateSpecificCulture("en"));
                        else s.intStd = float.Parse((string)PreviewDGV["IntStd", i].Value, CultureInfo.CreateSpecificCulture("de"));
                    else s.intStd = 0;
                }
                catch (Exception) { s.intStd = 0; }

                try
                {
                    if (PreviewDGV.Columns["ConcLevel"] != null)
                        s.Level = int.Parse((string)PreviewDGV["ConcLevel", i].Value);
                    else s.Level = 0;
                }
                catch (Exception) { s.Level = 0; }

                try
                {
                    if (PreviewDGV.Columns["Info"] != null)
                        s.Info = (string)PreviewDGV["Info", i].Value;
                    else s.Info = "";
                }
                catch (Exception) { s.Info = ""; }

                s.IsLineUsed = true;

                // Vial numbers below 1, including parse failures, are clamped to 1, so the index
                // is never negative.
                if (s.Vial_Injection < 1) s.Vial_Injection = 1;
                while (s.Vial_Injection - 1 >= _SampleData.Count) _SampleData.Add(new SampleTableLine());
                _SampleData[s.Vial_Injection - 1] = s;
            }

            Close();
        }

        /// <summary>
        /// Leaves both result lists null, so callers should check DialogResult before reading them.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }


    }
}
