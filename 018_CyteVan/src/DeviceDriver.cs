using System.IO;
using System.Windows.Forms;

namespace CyteVan
{
    /// <summary>
    /// The list of driver tiles: one DeviceDriverEntry for each subfolder of a driver folder,
    /// of which one at a time is selected.
    /// </summary>
    public class DeviceDriver : FlowLayoutPanel
    {
        #region Private Attributes

        private int _nItemWidth = 142;
        private DeviceDriverEntry _SelectedEntry;

        #endregion Private Attributes

        #region Konstruktor

        public DeviceDriver()
        {
            AutoScroll = true;
        }

        #endregion Konstruktor

        #region Public Attributes

        /// <summary>
        /// Width of each tile.
        /// </summary>
        public int ItemWitdh
        {
            get { return _nItemWidth; }
            set
            {
                _nItemWidth = value;
                foreach (Control c in Controls) c.Width = value;
            }
        }

        /// <summary>
        /// The files of the selected driver; none while no driver is selected.
        /// </summary>
        public string[] DriverFiles
        {
            get { return _SelectedEntry != null ? _SelectedEntry._DriverFiles : new string[0]; }
        }

        #endregion Public Attributes

        #region Public Methods

        /// <summary>
        /// Shows a tile for each subfolder of Dir.
        /// </summary>
        public void LoadDriverDirectory(string Dir)
        {
            Controls.Clear();
            _SelectedEntry = null;

            foreach (string i in Directory.GetDirectories(Dir))
            {
                DeviceDriverEntry Entry = new DeviceDriverEntry(i);
                Entry.Width = _nItemWidth;
                Entry.OnSelectMe += OnSelectMe;
                Controls.Add(Entry);
            }
        }

        #endregion Public Methods

        #region Private EventHandler

        private void OnSelectMe(DeviceDriverEntry sender)
        {
            foreach (DeviceDriverEntry i in Controls) i.Selected = (i == sender);
            _SelectedEntry = sender;
        }

        #endregion Private EventHandler
    }
}
