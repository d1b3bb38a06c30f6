/*
 * Shows each spectrum stored in a chromatogram file as an entry in a flow panel and writes the
 * entries the user keeps to a chosen directory as JCAMP-DX text files. The constructor loads every
 * spectrum listed in the file's spectrum history and stores the loaded container in its entry's
 * Tag. The OK handler reads those tags back and passes each one, with the shared DAD data, to
 * ConvertToJCamp. ConvertToJCamp takes the DAD row at the spectrum's reference time, scales it to
 * integers and packs the values into short lines.
 */
using System.IO;

namespace ChrReprocess2
{
    public class ExportSpectraDialog : System.Windows.Forms.Form
    {
        #region System
        /// <summary>
        /// Path of the source file, used again for the header sample lookup and the SOURCE
        /// REFERENCE line.
        /// </summary>
        private string _FileName;
        private SolbeVo.Documentation.DocContainerControl _Doc;
        /// <summary>
        /// DAD data whose rows are exported; each spectrum container supplies only its reference
        /// time and notes.
        /// </summary>
        private SolbeVo.DADContainer.DADFile _DAD;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.FlowLayoutPanel ExportSpectraFLP;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label DirectoryLBL;
        private System.Windows.Forms.TextBox DirectoryEB;
        private System.Windows.Forms.Button SelectDirectoryButt;
        #endregion

        public ExportSpectraDialog(string FileName, SolbeVo.DADContainer.DADFile DAD, SolbeVo.Documentation.DocContainerControl Doc)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _FileName = FileName;
            _DAD = DAD;
            _Doc = Doc;

            // Default target is an Export folder under the application's startup path; the text
            // box or the folder browser can change it.
            DirectoryEB.Text = System.Windows.Forms.Application.StartupPath + "\\Export";


            #region read the DAD Data
            SolbeVo.DADContainer.SpectrumContainer m;
            ExportSpektrumEntry entry;
            // One history entry per stored spectrum; its unAffiliation selects the spectrum to
            // Read and also labels the entry.
            System.Collections.Generic.List<SolbeVo.FileIOWrapped.cstar_history_entry_wr> shis = SolbeVo.FileIOWrapped.History(FileName, SolbeVo.FileIOWrapped.SPECTRUM);
            for (int i1 = 0; i1 < shis.Count; i1++)
            {
                // A spectrum that fails to load is skipped without notice, so the panel can hold
                // fewer entries than the history.
                try
                {
                    m = new SolbeVo.DADContainer.SpectrumContainer();
                    m.Read(FileName, (int)shis[i1].unAffiliation);
                    entry = new ExportSpektrumEntry("Spectrum " + shis[i1].unAffiliation.ToString(), m.m_fRefTime, DAD, m.SpectrumNotes);
                    // The container kept in Tag is what button1_Click later hands to
                    // ConvertToJCamp.
                    entry.Tag = m;
                    ExportSpectraFLP.Controls.Add(entry);


                }
                catch (System.Exception ex)
                {
                }
            }
            #endregion read the DAD Data
        }

        /// <summary>
        /// Equals the number of spectra that loaded without error in the constructor.
        /// </summary>
        public int SpectraCount
        {
            get
            {
                return ExportSpectraFLP.Controls.Count;
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            string SampleID = "";
            float RefTime = 0;
            float inj = 0,vial=0;
            int rack = 0;
            ushort runmode=0,type=0;
            string ExportDirectory = DirectoryEB.Text;
            // A trailing backslash lets the entry's file name be appended directly.
            if (ExportDirectory[ExportDirectory.Length - 1] != '\\')
                ExportDirectory += '\\';


            #region header data
            // Only SampleID from this header is used below, as the SAMPLE DESCRIPTION of every
            // exported file.
            SolbeVo.Chromatogramm.ChromContainerControl.GetChromHeaderSampleData(_FileName, ref SampleID, ref RefTime, ref inj, ref vial, ref rack, ref runmode, ref type);
            #endregion header data


            #region save the selections
            try
            {
                // The trailing backslash makes GetDirectoryName return the folder itself, e.g.
                // "C:\App\Export\" gives "C:\App\Export". If creation fails, the error is ignored
                // and each write then fails inside ConvertToJCamp.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(ExportDirectory));

            }
            catch (System.Exception ex)
            {
            }

            foreach (System.Windows.Forms.Control co in ExportSpectraFLP.Controls)
            {
                // Only entries that carry a spectrum container and report CanSave are written; the
                // target name is the entry's FileName plus Extension.
                if (co is ExportSpektrumEntry && co.Tag is SolbeVo.DADContainer.SpectrumContainer && (co as ExportSpektrumEntry).CanSave)
                {
                    ConvertToJCamp(co.Tag as SolbeVo.DADContainer.SpectrumContainer, ExportDirectory + (co as ExportSpektrumEntry).FileName + (co as ExportSpektrumEntry).Extension, SampleID, _DAD);
                }
            }


            #endregion save the selections
            // Reached even when some conversions failed, since ConvertToJCamp reports errors
            // itself and does not throw.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        #region convert in der CFR Form
        /// <summary>
        /// Writes one spectrum as a JCAMP-DX file: a fixed header, then the scaled DAD values in
        /// X++(Y..Y) lines.
        /// </summary>
        private void ConvertToJCamp(SolbeVo.DADContainer.SpectrumContainer c, string FileName, string SampleID, SolbeVo.DADContainer.DADFile DAD)
        {
            int time;
            float coef = 1;
            float scale, yd;
            double d = 0;
            try
            {
                // Converts the reference time in minutes to milliseconds and divides by m_nSlirt
                // to get the DAD row; e.g. 2.5 min with m_nSlirt 500 gives 2.5*60000/500 = row
                // 300.
                time = (int)(c.m_fRefTime * 60000 / DAD.m_nSlirt);
                // The larger magnitude of m_nIMax and m_nIMin sets the scale; coef is 1 here, so
                // it leaves d unchanged.
                d = System.Math.Max(System.Math.Abs(DAD.m_nIMax), System.Math.Abs(DAD.m_nIMin)) * coef;
                // Maps that peak magnitude to 100000000; e.g. d = 50000 gives scale 2000.
                scale = (float)(100000000 / d);
                string lineOutput, lineOld;

                using (StreamWriter stream = new StreamWriter(FileName))
                {
                    stream.WriteLine("##TITLE= " + c.SpectrumNotes);
                    stream.WriteLine("##JCAMP-DX= 4.24");
                    stream.WriteLine("##ORIGIN= Exported PE Spectrum Data File");
                    stream.WriteLine("##DATA TYPE= UV/VIS SPECTRUM");
                    stream.WriteLine("##OWNER= " + _Doc.Doc.Username);
                    stream.WriteLine("##DATE= " + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Day.ToString() + "/" + System.DateTime.Now.Year.ToString());
                    stream.WriteLine("##TIME= " + System.DateTime.Now.ToShortTimeString());
                    stream.WriteLine("##DATA TYPE= UV Spectrum");
                    stream.WriteLine("##SOURCE REFERENCE= " + _FileName);
                    stream.WriteLine("##SAMPLE DESCRIPTION= " + SampleID);
                    stream.WriteLine("##SPECTROMETER/DATA SYSTEM= " + _Doc.Doc.ChromatographySystem);
                    stream.WriteLine("##XUNITS= nm");
                    stream.WriteLine("##YUNITS= mV");
                    stream.WriteLine("##XFACTOR= 1");
                    // Readers multiply each stored integer Y by 1/scale to recover the original
                    // value.
                    stream.WriteLine("##YFACTOR= " + (1d / scale).ToString("E"));
                    stream.WriteLine("##FIRSTX= " + DAD.m_fWStart);
                    stream.WriteLine("##LASTX= " + DAD.m_fWEnd);
                    stream.WriteLine("##NPOINTS= " + DAD.m_nSpecNo);
                    stream.WriteLine("##FIRSTY= " + DAD.m_DADData[time, 0].ToString());
                    stream.WriteLine("##RESOLUTION= " + (((float)DAD.m_fWEnd - (float)DAD.m_fWStart) / DAD.m_nSpecNo));
                    stream.WriteLine("##XYDATA= (X++(Y..Y))");

                    // Each data line begins with an integer X; the first line starts at the start
                    // wavelength.
                    lineOld = ((int)DAD.m_fWStart).ToString();
                    //Merge all values which belong to a line
                    for (int si = 0; si < DAD.m_nSpecNo; si++)
                    {
                        // Scaling before truncation to int keeps precision; with scale 2000 a
                        // value of 1.2345 becomes 2469.
                        yd = DAD.m_DADData[time, si] * coef * scale;
                        lineOutput = ((int)yd).ToString();


                        //Write a line contents all vaues
                        if (lineOutput.Length + lineOld.Length < 50)
                        {
                            lineOld += " " + lineOutput;
                        }
                        else
                        {
                            stream.WriteLine(lineOld);
                            // The new line starts with the X of diode si, whose value did not fit
                            // and follows it.
                            lineOld = ((int)DADView.PlotObj.GetWaveFromDiode(DAD, si)).ToString() + " " + lineOutput;
                        }
                    }
                    // Flushes the last partial line, which holds at least the starting X.
                    stream.WriteLine(lineOld);

                    stream.WriteLine("##End=");
                }
            }
            catch (System.Exception ex)
            {
                // Any error, such as a row index outside m_DADData, is only shown; lines already
                // written stay in the file.
                System.Windows.Forms.MessageBox.Show("Convertion Failed: " + ex.ToString());
            }
        }


        #endregion convert in der CFR Form

        private void SelectDirectoryButt_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog f = new System.Windows.Forms.FolderBrowserDialog();
            try
            {
                // Any error from the current text is ignored, so the browser opens at its default
                // location.
                f.SelectedPath = DirectoryEB.Text;
            }
            catch (System.Exception ex)
            {
            }

            // Only OK replaces the directory; cancelling keeps the previous text.
            if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                DirectoryEB.Text = f.SelectedPath;
        }


        #region code below
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSpectraDialog));
            this.ExportSpectraFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.DirectoryLBL = new System.Windows.Forms.Label();
            this.DirectoryEB = new System.Windows.Forms.TextBox();
            this.SelectDirectoryButt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ExportSpectraFLP
            // 
            this.ExportSpectraFLP.AccessibleDescription = null;
            this.ExportSpectraFLP.AccessibleName = null;
            resources.ApplyResources(this.ExportSpectraFLP, "ExportSpectraFLP");
            this.ExportSpectraFLP.BackgroundImage = null;
            this.ExportSpectraFLP.Font = null;
            this.ExportSpectraFLP.Name = "ExportSpectraFLP";
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Font = null;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.AccessibleDescription = null;
            this.button2.AccessibleName = null;
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackgroundImage = null;
            this.button2.Font = null;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // DirectoryLBL
            // 
            this.DirectoryLBL.AccessibleDescription = null;
            this.DirectoryLBL.AccessibleName = null;
            resources.ApplyResources(this.DirectoryLBL, "DirectoryLBL");
            this.DirectoryLBL.Name = "DirectoryLBL";
            // 
            // DirectoryEB
            // 
            this.DirectoryEB.AccessibleDescription = null;
            this.DirectoryEB.AccessibleName = null;
            resources.ApplyResources(this.DirectoryEB, "DirectoryEB");
            this.DirectoryEB.BackgroundImage = null;
            this.DirectoryEB.Font = null;
            this.DirectoryEB.Name = "DirectoryEB";
            // 
            // SelectDirectoryButt
            // 
            this.SelectDirectoryButt.AccessibleDescription = null;
            this.SelectDirectoryButt.AccessibleName = null;
            resources.ApplyResources(this.SelectDirectoryButt, "SelectDirectoryButt");
            this.SelectDirectoryButt.BackgroundImage = null;
            this.SelectDirectoryButt.Font = null;
            this.SelectDirectoryButt.Name = "SelectDirectoryButt";
            this.SelectDirectoryButt.UseVisualStyleBackColor = true;
            this.SelectDirectoryButt.Click += new System.EventHandler(this.SelectDirectoryButt_Click);
            // 
            // ExportSpectraDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.SelectDirectoryButt);
            this.Controls.Add(this.DirectoryEB);
            this.Controls.Add(this.DirectoryLBL);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ExportSpectraFLP);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "ExportSpectraDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #endregion
    }
}
