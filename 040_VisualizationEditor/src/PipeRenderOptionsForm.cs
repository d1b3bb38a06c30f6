using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Edits the look of all pipes (Constants.GlobalPipeRenderSettings, saved with the layout).
    /// </summary>
    public class PipeRenderOptionsForm : Form
    {
        private PropertyGrid SettingsGrid;
        private Button CloseButt;

        public PipeRenderOptionsForm()
        {
            InitializeComponent();
            SettingsGrid.SelectedObject = Constants.GlobalPipeRenderSettings;
        }

        private void InitializeComponent()
        {
            SettingsGrid = new PropertyGrid();
            CloseButt = new Button();
            SuspendLayout();
            SettingsGrid.Location = new Point(10, 10);
            SettingsGrid.Size = new Size(320, 300);
            SettingsGrid.ToolbarVisible = false;
            SettingsGrid.PropertyValueChanged += delegate { if (Owner != null) Owner.Refresh(); };
            CloseButt.Location = new Point(255, 320);
            CloseButt.Size = new Size(75, 25);
            CloseButt.Text = "Close";
            CloseButt.DialogResult = DialogResult.OK;
            ClientSize = new Size(340, 355);
            Controls.AddRange(new Control[] { SettingsGrid, CloseButt });
            AcceptButton = CloseButt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Pipe look";
            ResumeLayout(false);
        }
    }
}
