using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace SytaRio
{
    /// <summary>
    /// The connection settings every device page shares: COM port and address, the serial
    /// settings (edited in PortPropertiesDialog), the driver DLL, and the network connection.
    /// When the device is the ADC data source its port is the source's, so the port is locked.
    /// </summary>
    public class GenerellDevicePropertie : UserControl
    {
        private NumericUpDown PortNUD;
        private NumericUpDown AdressNUD;
        private Button PortSettingsButt;
        private TextBox DriverEB;
        private Button DriverButt;
        private CheckBox NetworkCB;
        private TextBox NetworkAdressEB;
        private NumericUpDown NetworkPortNUD;
        private CheckBox NetChannelCB;
        private Label DataSourceLBL;

        private int _nBaudRate = 9600;
        private int _nDataBits = 8;
        private StopBits _StopBits = StopBits.One;
        private Parity _Parity = Parity.None;
        private bool _bRTSEnabled;
        private bool _bReprocessView;
        private bool _bIsDetectorDataSorce;

        public GenerellDevicePropertie()
        {
            BackColor = Color.Transparent;
            Size = new Size(240, 77);
            PortNUD = new NumericUpDown { Location = new Point(34, 2), Size = new Size(46, 20), Minimum = 0, Maximum = 255, Value = 1 };
            AdressNUD = new NumericUpDown { Location = new Point(118, 2), Size = new Size(46, 20), Minimum = 0, Maximum = 255 };
            PortSettingsButt = new Button { Text = "Serial...", Location = new Point(168, 1), Size = new Size(70, 23) };
            PortSettingsButt.Click += OnPortSettings;
            DataSourceLBL = new Label { Text = "data source", Location = new Point(168, 5), Size = new Size(70, 18), Visible = false };
            DriverEB = new TextBox { Location = new Point(42, 27), Size = new Size(166, 20) };
            DriverButt = new Button { Text = "...", Location = new Point(212, 26), Size = new Size(26, 23) };
            DriverButt.Click += OnSelectDriver;
            NetworkCB = new CheckBox { Text = "Net", Location = new Point(0, 52), Size = new Size(46, 20) };
            NetworkCB.CheckedChanged += delegate { UpdateEnabled(); };
            NetworkAdressEB = new TextBox { Location = new Point(48, 52), Size = new Size(96, 20) };
            NetworkPortNUD = new NumericUpDown { Location = new Point(148, 52), Size = new Size(50, 20), Minimum = 0, Maximum = 65535, Value = 100 };
            NetChannelCB = new CheckBox { Text = "Ch.", Location = new Point(200, 52), Size = new Size(40, 20) };
            Controls.AddRange(new Control[] {
                new Label { Text = "Port:", Location = new Point(0, 5), Size = new Size(34, 18) }, PortNUD,
                new Label { Text = "Adr.:", Location = new Point(84, 5), Size = new Size(34, 18) }, AdressNUD,
                PortSettingsButt, DataSourceLBL,
                new Label { Text = "Driver:", Location = new Point(0, 30), Size = new Size(42, 18) }, DriverEB, DriverButt,
                NetworkCB, NetworkAdressEB, NetworkPortNUD, NetChannelCB });
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            bool serial = !_bReprocessView && !_bIsDetectorDataSorce;
            PortNUD.Enabled = serial && !NetworkCB.Checked;
            PortSettingsButt.Enabled = serial && !NetworkCB.Checked;
            AdressNUD.Enabled = !_bReprocessView;
            DriverEB.Enabled = DriverButt.Enabled = !_bReprocessView;
            NetworkCB.Enabled = NetChannelCB.Enabled = !_bReprocessView;
            NetworkAdressEB.Enabled = NetworkPortNUD.Enabled = !_bReprocessView && NetworkCB.Checked;
            DataSourceLBL.Visible = _bIsDetectorDataSorce;
            PortSettingsButt.Visible = !_bIsDetectorDataSorce;
        }

        private void OnPortSettings(object sender, EventArgs e)
        {
            PortPropertiesDialog dlg = new PortPropertiesDialog();
            dlg.BaudRate = _nBaudRate;
            dlg.DataBits = _nDataBits;
            dlg.StopBits = _StopBits;
            dlg.Parity = _Parity;
            dlg.RtsEnabled = _bRTSEnabled;
            dlg.StartPosition = FormStartPosition.Manual;
            dlg.Location = PortSettingsButt.PointToScreen(new Point(0, PortSettingsButt.Height));
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                _nBaudRate = dlg.BaudRate;
                _nDataBits = dlg.DataBits;
                _StopBits = dlg.StopBits;
                _Parity = dlg.Parity;
                _bRTSEnabled = dlg.RtsEnabled;
            }
        }

        private void OnSelectDriver(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Driver (*.dll)|*.dll";
            dlg.InitialDirectory = System.IO.Path.Combine(Application.StartupPath, "System");
            if (dlg.ShowDialog(this) == DialogResult.OK)
                DriverEB.Text = dlg.FileName;
        }

        public int Port { get { return (int)PortNUD.Value; } set { PortNUD.Value = value; } }
        public int Adress { get { return (int)AdressNUD.Value; } set { AdressNUD.Value = value; } }
        public string Driver { get { return DriverEB.Text; } set { DriverEB.Text = value ?? ""; } }
        public TextBox DriverInput { get { return DriverEB; } }
        public int BaudRate { get { return _nBaudRate; } set { _nBaudRate = value; } }
        public int DataBits { get { return _nDataBits; } set { _nDataBits = value; } }
        public StopBits StopBits { get { return _StopBits; } set { _StopBits = value; } }
        public Parity Parity { get { return _Parity; } set { _Parity = value; } }
        public bool RTSEnabled { get { return _bRTSEnabled; } set { _bRTSEnabled = value; } }
        public bool Network { get { return NetworkCB.Checked; } set { NetworkCB.Checked = value; } }
        public string NetwortAdress { get { return NetworkAdressEB.Text; } set { NetworkAdressEB.Text = value ?? ""; } }
        public int NetworkPort { get { return (int)NetworkPortNUD.Value; } set { NetworkPortNUD.Value = value; } }
        public bool NetChannel { get { return NetChannelCB.Checked; } set { NetChannelCB.Checked = value; } }
        public bool IsDetectorDataSorce { get { return _bIsDetectorDataSorce; } set { _bIsDetectorDataSorce = value; UpdateEnabled(); } }
        public bool ReprocessView { get { return _bReprocessView; } set { _bReprocessView = value; UpdateEnabled(); } }
    }
}
