namespace ChrReprocess2
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SolbeVo.Sequence;
    using ChrSequence;

    /// <summary>
    /// A sequence view designed for the the reporcessing view
    /// No donwloading or retesting posibilities are available
    /// </summary>
    public class SequenceViewControl : UserControl
    {
        private Sequence _Sequence;
        private ChrSequence.ManualSequenceEditor _ManualEditor;
        private ChrSequence.AutosamplerSequenceEditor _AutoEditor;
        private System.ComponentModel.IContainer components;
        


        public SequenceViewControl()
        {
            this.InitializeComponent();

            this.BackColor = Color.White;
        }

        public void LoadData(string FileName)
        {
            // The field is replaced before Load runs; when loading fails it is cleared again
            // so Print skips it.
            _Sequence = new Sequence();
            try
            {
                _Sequence.Load(FileName);
                
                // Only Manual and Auto sequences get an editor; any other type leaves the control
                // empty without an error.
                if (_Sequence.Typ == SeqenceTyp.ManualInjection)
                {
                    _ManualEditor = new ManualSequenceEditor();
                    _ManualEditor.BackColor = Color.White;
                    _ManualEditor.Dock = DockStyle.Fill;                    
                    _ManualEditor.SampleData = _Sequence;                    
                    _ManualEditor.MakeRepocessView();
                    this.Controls.Add(_ManualEditor);
                }
                else if (_Sequence.Typ == SeqenceTyp.Autosampler)
                {
                    _AutoEditor = new AutosamplerSequenceEditor();
                    _AutoEditor.BackColor =Color.White;
                    _AutoEditor.Dock = DockStyle.Fill;
                    _AutoEditor.SampleData = _Sequence;
                    this.Controls.Add(_AutoEditor);                    
                    _AutoEditor.MakeReprocessView();

                    _AutoEditor.MakeBackgroundWhite();                  
                }
            }
            catch (Exception ex)
            {
                // Load and editor errors are reported to the user; the view is left
                // blank or partly built.
                _Sequence = null;
                MessageBox.Show(this, ex.Message);
                return;
            }
        }

        public void Print(string OriginalFileName)
        {
            // Null before the first LoadData call or after a failed one, in which case printing is skipped.
            if (_Sequence != null)
            {
                ChrSequence.MainForm.UserPrintSequence(this, OriginalFileName, _Sequence);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SequenceViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SequenceViewControl";
            this.Size = new System.Drawing.Size(404, 364);
            this.ResumeLayout(false);
        }
    }
}
