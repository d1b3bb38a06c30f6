using System;
using System.IO;
using System.Windows.Forms;
using RALRONEX;

namespace ChrSequence
{
    /// <summary>
    /// Method choice of a sequence part: an editable drop-down of the methods (*.met) in the
    /// working folder. Method holds the typed or chosen name; a name from the list is stored
    /// without folder and extension, which ChrRuntime resolves against the sequence's folder.
    /// A double click asks for the method to be opened.
    /// </summary>
    public class MethodComboBox : UserControl
    {
        public delegate void SelectionChanged(object sender, EventArgs e);

        public event MainForm.OpenMethod OnOpenMethod;
        public event SelectionChanged OnSelectionChanged;

        private ComboBox _Box;
        private string _Directory;
        private bool _bFilling;

        public MethodComboBox()
        {
            _Box = new ComboBox();
            _Box.Dock = DockStyle.Fill;
            _Box.DropDownStyle = ComboBoxStyle.DropDown;
            _Box.TextChanged += new EventHandler(OnBoxChanged);
            _Box.DoubleClick += new EventHandler(OnBoxDoubleClick);
            this.Controls.Add(_Box);
            this.Height = _Box.Height;
        }

        public string Method
        {
            get { return _Box.Text; }
            set
            {
                _bFilling = true;
                _Box.Text = value == null ? "" : value;
                _bFilling = false;
            }
        }

        /// <summary>
        /// Lists the methods of the folder; an unreadable folder leaves the list empty. The typed
        /// name stays.
        /// </summary>
        public void SetDirectory(string Dir)
        {
            string Current = _Box.Text;
            _Directory = Dir;
            _bFilling = true;
            _Box.Items.Clear();
            try
            {
                foreach (string f in Directory.GetFiles(Dir, "*.met"))
                {
                    _Box.Items.Add(Path.GetFileNameWithoutExtension(f));
                }
            }
            catch (Exception)
            {
            }
            _Box.Text = Current;
            _bFilling = false;
        }

        /// <summary>
        /// Until a folder is set, the configuration's data folder is listed.
        /// </summary>
        public void SetConfiguration(ConfigFileReader cfg)
        {
            if (_Directory == null && cfg != null && cfg.GetDirectories() != null && cfg.GetDirectories().strDataDir != null)
            {
                SetDirectory(cfg.GetDirectories().strDataDir);
            }
        }

        private void OnBoxChanged(object sender, EventArgs e)
        {
            if (!_bFilling && OnSelectionChanged != null)
            {
                OnSelectionChanged(this, e);
            }
        }

        private void OnBoxDoubleClick(object sender, EventArgs e)
        {
            if (OnOpenMethod != null)
            {
                OnOpenMethod(this, Method);
            }
        }
    }
}
