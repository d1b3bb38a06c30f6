using System;
using System.Windows.Forms;

namespace ChrReprocess2
{
    /// <summary>
    /// The file view's page for the instrument configuration stored in the data file: the
    /// configuration's diagram (SytaRio), read-only. Import and export go through FileViewControl
    /// and MainForm.
    /// </summary>
    public class ConfigurationViewControl : UserControl
    {
        private SytaRio.ConfigurationView _View;
        private string _FileName;

        public ConfigurationViewControl()
        {
            _View = new SytaRio.ConfigurationView();
            _View.Dock = DockStyle.Fill;
            Controls.Add(_View);
        }

        /// <summary>The data file whose configuration is shown.</summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>Reads the configuration from the data file again before the page is shown.</summary>
        public void BeforeShow()
        {
            string TmpName = System.IO.Path.GetTempFileName();
            try
            {
                if (_FileName == null || SolbeVo.ConfigFileContainer.ConfigFileStoreControl.ReStore(_FileName, TmpName) != 0)
                    return;
                SolbeVo.Configuration.ConfigurationFile Cfg = new SolbeVo.Configuration.ConfigurationFile();
                Cfg.Load(TmpName);
                _View.ShowConfiguration(Cfg, true, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                System.IO.File.Delete(TmpName);
            }
        }
    }
}
