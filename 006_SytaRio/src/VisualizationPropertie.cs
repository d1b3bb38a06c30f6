/*
 * A settings panel that edits the visualization file path of a shared ConfigurationFile. BeforShow
 * copies the stored path into the text box and disables editing while reprocessing. The browse
 * button fills the box from a file dialog. OK stores the path, or removes the visualization
 * section when the box is empty, and then raises OnHideMe so the owner hides the panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SolbeVo.Configuration;
using System.Drawing.Drawing2D;

namespace SytaRio
{
    public class VisualizationPropertie : UserControl, ConfigurationPropertieControl
    {
        ConfigurationFile _Config;
        System.Drawing.Brush _Background;

        private IContainer components;
        private Label VisualizationFileLBL;
        private TextBox VisualizationPathEB;
        private Button VisPathButt;
        private Button OKButt;
        private Label TitleLBL;
        private ExitButton ExitButton;

        public VisualizationPropertie(ConfigurationFile cfg)
        {
            InitializeComponent();
            _Config = cfg;
            SetupBackground();
        }
        /// <summary>
        /// Draws the same gradient scheme as the other panels, but with a deeper header band. For a
        /// height of 100 the first colour covers 0 to 23 px, blends until 26 px, and the second
        /// colour fills the rest.
        /// </summary>
        private void SetupBackground()
        {
            // Built once from the size set by InitializeComponent, so a later resize does not
            // change the gradient.
            _Background = new System.Drawing.Drawing2D.LinearGradientBrush(
                new System.Drawing.Rectangle(0, 0, Width, Height),
                System.Drawing.Color.White,
                System.Drawing.Color.White,
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            ColorBlend blend = new ColorBlend();
            blend.Positions = new float[4] { 0.0f, 0.23f, 0.26f, 1.0f };
            blend.Colors = new System.Drawing.Color[4] {   
                System.Drawing.Color.FromArgb(240, 39, 126, 158),
                System.Drawing.Color.FromArgb(240, 39, 126, 158),
                System.Drawing.Color.FromArgb(240, 184, 197, 204),
                System.Drawing.Color.FromArgb(240, 184, 197, 204) };
            ((System.Drawing.Drawing2D.LinearGradientBrush)_Background).InterpolationColors = blend;
        }
        private void OnPaint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            ConfigurationView.DrawRoundedRectangle(
								g, 0, 0, Width, 
								Height, 35, _Background, null);
        }
        //ConfigurationPropertieControl
        public void BeforShow(bool bReprocessView)
        {
            // With no visualization section, the text box keeps whatever it held before, such as
            // text from an earlier showing.
            if (_Config.Visualization != null)
            {
                VisualizationPathEB.Text = _Config.Visualization.VisualizationPath;
            }

            // While reprocessing the path cannot be edited, but OK still writes the text box value
            // back.
            VisualizationPathEB.Enabled = !bReprocessView;
            VisPathButt.Enabled = !bReprocessView;
        }
        public event ConfigurationElementManager.HidePropertie OnHideMe;
        public bool IsOnlyFunction() { return false; }


        private void OKButt_Click(object sender, EventArgs e)
        {
            // An empty box removes the whole section instead of storing an empty path. A non-empty
            // box creates the section if it is missing, and whitespace counts as non-empty.
            if (VisualizationPathEB.Text.Length > 0)
            {
                if (_Config.Visualization == null)
                    _Config.Visualization = new ConfigurationVisualization();

                _Config.Visualization.VisualizationPath = VisualizationPathEB.Text;
            }
            else
            {
                _Config.Visualization = null;
            }

            HideMe();
        }

        /// <summary>
        /// Raises OnHideMe only when there is a subscriber, passing this panel.
        /// </summary>
        private void HideMe()
        {
            if (OnHideMe != null)
                OnHideMe(this);
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            HideMe();
        }

        private void VisPathButt_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Visualization (*.vis)|*.vis";
            try
            {
                // The dialog starts in the System folder under the application's startup path. An
                // exception here is ignored and the dialog opens in its default folder.
                dlg.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\System";
            }
            catch (Exception)
            {
            }
            // Cancelling leaves the text box unchanged. The configuration itself changes only when
            // OK is pressed.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                VisualizationPathEB.Text = dlg.FileName;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VisualizationPropertie));
            this.VisualizationFileLBL = new System.Windows.Forms.Label();
            this.VisualizationPathEB = new System.Windows.Forms.TextBox();
            this.VisPathButt = new System.Windows.Forms.Button();
            this.OKButt = new System.Windows.Forms.Button();
            this.TitleLBL = new System.Windows.Forms.Label();
            this.ExitButton = new ExitButton();
            this.SuspendLayout();
            // 
            // VisualizationFileLBL
            // 
            this.VisualizationFileLBL.AccessibleDescription = null;
            this.VisualizationFileLBL.AccessibleName = null;
            resources.ApplyResources(this.VisualizationFileLBL, "VisualizationFileLBL");
            this.VisualizationFileLBL.Font = null;
            this.VisualizationFileLBL.Name = "VisualizationFileLBL";
            // 
            // VisualizationPathEB
            // 
            this.VisualizationPathEB.AccessibleDescription = null;
            this.VisualizationPathEB.AccessibleName = null;
            resources.ApplyResources(this.VisualizationPathEB, "VisualizationPathEB");
            this.VisualizationPathEB.BackgroundImage = null;
            this.VisualizationPathEB.Font = null;
            this.VisualizationPathEB.Name = "VisualizationPathEB";
            // 
            // VisPathButt
            // 
            this.VisPathButt.AccessibleDescription = null;
            this.VisPathButt.AccessibleName = null;
            resources.ApplyResources(this.VisPathButt, "VisPathButt");
            this.VisPathButt.BackgroundImage = null;
            this.VisPathButt.Font = null;
            this.VisPathButt.Name = "VisPathButt";
            this.VisPathButt.UseVisualStyleBackColor = true;
            this.VisPathButt.Click += new System.EventHandler(this.VisPathButt_Click);
            // 
            // OKButt
            // 
            this.OKButt.AccessibleDescription = null;
            this.OKButt.AccessibleName = null;
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.BackgroundImage = null;
            this.OKButt.Font = null;
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OKButt_Click);
            // 
            // TitleLBL
            // 
            this.TitleLBL.AccessibleDescription = null;
            this.TitleLBL.AccessibleName = null;
            resources.ApplyResources(this.TitleLBL, "TitleLBL");
            this.TitleLBL.ForeColor = System.Drawing.Color.White;
            this.TitleLBL.Name = "TitleLBL";
            // 
            // ExitButton
            // 
            this.ExitButton.AccessibleDescription = null;
            this.ExitButton.AccessibleName = null;
            resources.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.BackColor = System.Drawing.Color.Transparent;
            this.ExitButton.BackgroundImage = null;
            this.ExitButton.Font = null;
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Click += new System.EventHandler(this.OnExitClicked);
            // 
            // VisualizationPropertie
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.VisPathButt);
            this.Controls.Add(this.VisualizationPathEB);
            this.Controls.Add(this.VisualizationFileLBL);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "VisualizationPropertie";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
