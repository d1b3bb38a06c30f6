using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Test mode: the layout runs as it would in the acquisition program, fed with values from
    /// the HPLC value emulator below it. The user's valve and event changes are listed.
    /// </summary>
    public class TestingForm : Form
    {
        private RuntimeVisualization _Visualization;
        private HPLCValueEmulatorMenu _Emulator;
        private Label _LastActionLBL;

        public TestingForm(string File)
        {
            _Visualization = new RuntimeVisualization();
            _Visualization.LoadVisualization(File);
            _Visualization.OriginalSize = _Visualization.Size;
            _Emulator = new HPLCValueEmulatorMenu(_Visualization);
            _LastActionLBL = new Label();
            _Visualization.OnValvePositionChanged += delegate(int nValveID, int nPosition) { _LastActionLBL.Text = "Valve " + nValveID + " switched to position " + (nPosition + 1); };
            _Visualization.OnEventChanged += delegate(int nEventID, bool bState) { _LastActionLBL.Text = "Event " + nEventID + (bState ? " on" : " off"); };
            InitializeComponent();
        }

        public RuntimeVisualization Visualization
        {
            get { return _Visualization; }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            _Visualization.Location = new Point(10, 10);
            _Emulator.Location = new Point(10, _Visualization.Bottom + 10);
            _LastActionLBL.Location = new Point(10, _Emulator.Bottom + 5);
            _LastActionLBL.Size = new Size(400, 15);
            ClientSize = new Size(System.Math.Max(_Visualization.Width, _Emulator.Width) + 20, _LastActionLBL.Bottom + 10);
            Controls.AddRange(new Control[] { _Visualization, _Emulator, _LastActionLBL });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Test";
            ResumeLayout(false);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            _Visualization.FPS = 0;
        }
    }
}
