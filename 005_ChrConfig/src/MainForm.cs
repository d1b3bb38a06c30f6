using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EvtaVan;
using SolbeVo.Configuration;

namespace ChrConfig
{
    /// <summary>
    /// The configurator's window: the configuration tiles of System\ (ConfigFileMenu) on the left,
    /// the diagram of the chosen configuration (SytaRio.ConfigurationView) beside them. A
    /// configuration that GLP locks for this user is shown read-only.
    /// </summary>
    public class MainForm : Form
    {
        private ConfigFileMenu _Menu;
        private SytaRio.ConfigurationView _View;
        private ChromUser _User;

        public MainForm(bool bIsGLP, ChromUser user, string defaultView)
        {
            _User = user;
            Text = "Configurator - " + user.Username;
            ClientSize = new Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;

            _View = new SytaRio.ConfigurationView { Dock = DockStyle.Fill };
            _Menu = new ConfigFileMenu(user, bIsGLP) { Dock = DockStyle.Left, Width = 185 };
            Controls.Add(_View);
            Controls.Add(_Menu);
            _View.Hide();

            _Menu.SetView(_View);
            _Menu.OnShowConfiguration += OnShowConfiguration;
            string dir = Application.StartupPath + "\\System";
            Directory.CreateDirectory(dir);
            _Menu.LoadDirectory(dir, defaultView);
        }

        public ConfigFileMenu Menu
        {
            get { return _Menu; }
        }

        public SytaRio.ConfigurationView View
        {
            get { return _View; }
        }

        private ConfigFileMenuEntry Selected
        {
            get
            {
                foreach (Control c in _Menu.FlowLayoutItems)
                    if (c is ConfigFileMenuEntry && (c as ConfigFileMenuEntry).SelectMe)
                        return c as ConfigFileMenuEntry;
                return null;
            }
        }

        private void OnShowConfiguration(ConfigurationFile file, string fileName)
        {
            bool bSaveable = true;
            foreach (Control c in _Menu.FlowLayoutItems)
                if (c is ConfigFileMenuEntry && (c as ConfigFileMenuEntry).LoadedFileName == fileName)
                    bSaveable = (c as ConfigFileMenuEntry).Saveable;
            _View.ShowConfiguration(file, !bSaveable, _User.Username == "SuperUser");
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            ConfigFileMenuEntry entry = Selected;
            if (entry != null && entry.Saveable && _View.Changed)
            {
                switch (MessageBox.Show(this, "The configuration \"" + Path.GetFileName(entry.LoadedFileName) + "\" was changed. Save it?", "Configurator", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        entry.Save();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
