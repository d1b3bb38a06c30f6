/*
 * Shows a detector-array spectrum view for a running acquisition, with a status strip for picking
 * a plane or 3D view and for setting the colour palette and intensity scale. The constructor
 * builds the hosted view from the detector configuration. After that, the owner pushes spectra in
 * through AddSpec and triggers a redraw with UpdateView. When the user closes the window, it is
 * hidden rather than destroyed.
 */
namespace ChrRuntime {
    using RALRONEX;
	using System;
    using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Collections.Generic;
    using SolbeVo;

    public class AquiFormDAD : Form {
        private IContainer components;
        private StatusStrip StatusBar;
        private ToolStripDropDownButton ViewTypMenu;
        private ToolStripMenuItem ViewTypPlaneTSMenuItem;
        private ToolStripMenuItem ViewTyp3DTSMenuItem;
        private ToolStripDropDownButton ConfigMenu;
        private ToolStripMenuItem ColorIntensitySetupMenuItem;
        public ToolStripMenuItem MyMenuItem;
        private ToolStripMenuItem ColorLegendTSMenuItem;
        private ToolStripMenuItem IntensityTSMenuItem;
        private DADView.DADView View;
        private int          _nDiodes;

        protected override void Dispose(Boolean disposing){
            if( disposing && (this.components != null) )this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent(){
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AquiFormDAD));
            this.StatusBar = new StatusStrip();
            this.ViewTypMenu = new ToolStripDropDownButton();
            this.ViewTypPlaneTSMenuItem = new ToolStripMenuItem();
            this.ViewTyp3DTSMenuItem = new ToolStripMenuItem();
            this.ConfigMenu = new ToolStripDropDownButton();
            this.ColorLegendTSMenuItem = new ToolStripMenuItem();
            this.ColorIntensitySetupMenuItem = new ToolStripMenuItem();
            this.IntensityTSMenuItem = new ToolStripMenuItem();
            this.StatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new ToolStripItem[] {
            this.ViewTypMenu,
            this.ConfigMenu});
            resources.ApplyResources(this.StatusBar, "StatusBar");
            this.StatusBar.Name = "StatusBar";
            // 
            // ViewTypMenu
            // 
            this.ViewTypMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.ViewTypPlaneTSMenuItem,
            this.ViewTyp3DTSMenuItem});
            this.ViewTypMenu.Image = Properties.Resources.DADViewType;
            resources.ApplyResources(this.ViewTypMenu, "ViewTypMenu");
            this.ViewTypMenu.Name = "ViewTypMenu";
            // 
            // ViewTypPlaneTSMenuItem
            // 
            this.ViewTypPlaneTSMenuItem.Checked = true;
            this.ViewTypPlaneTSMenuItem.CheckState = CheckState.Checked;
            this.ViewTypPlaneTSMenuItem.Name = "ViewTypPlaneTSMenuItem";
            resources.ApplyResources(this.ViewTypPlaneTSMenuItem, "ViewTypPlaneTSMenuItem");
            this.ViewTypPlaneTSMenuItem.Click += new EventHandler(this.OnClickViewTypItem);
            // 
            // ViewTyp3DTSMenuItem
            // 
            this.ViewTyp3DTSMenuItem.Name = "ViewTyp3DTSMenuItem";
            resources.ApplyResources(this.ViewTyp3DTSMenuItem, "ViewTyp3DTSMenuItem");
            this.ViewTyp3DTSMenuItem.Click += new EventHandler(this.OnClickViewTypItem);
            // 
            // ConfigMenu
            // 
            this.ConfigMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.ColorLegendTSMenuItem,
            this.ColorIntensitySetupMenuItem,
            this.IntensityTSMenuItem});
            this.ConfigMenu.Image = Properties.Resources.setup;
            resources.ApplyResources(this.ConfigMenu, "ConfigMenu");
            this.ConfigMenu.Name = "ConfigMenu";
            // 
            // ColorLegendTSMenuItem
            // 
            this.ColorLegendTSMenuItem.Name = "ColorLegendTSMenuItem";
            resources.ApplyResources(this.ColorLegendTSMenuItem, "ColorLegendTSMenuItem");
            this.ColorLegendTSMenuItem.Click += new EventHandler(this.OnViewColorIntensity);
            // 
            // ColorIntensitySetupMenuItem
            // 
            this.ColorIntensitySetupMenuItem.Name = "ColorIntensitySetupMenuItem";
            resources.ApplyResources(this.ColorIntensitySetupMenuItem, "ColorIntensitySetupMenuItem");
            this.ColorIntensitySetupMenuItem.Click += new EventHandler(this.OnClickIntColorSetup);
            // 
            // IntensityTSMenuItem
            // 
            this.IntensityTSMenuItem.Name = "IntensityTSMenuItem";
            resources.ApplyResources(this.IntensityTSMenuItem, "IntensityTSMenuItem");
            this.IntensityTSMenuItem.Click += new EventHandler(this.OnSetIntensityClicked);
            // 
            // AquiFormDAD
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.StatusBar);
            this.Name = "AquiFormDAD";
            this.FormClosing += new FormClosingEventHandler(this.OnClosing);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// InitializeComponent must run before SetActiveView, which reads the menu check states;
        /// the plane item starts checked, so the view opens in plane mode.
        /// </summary>
        public AquiFormDAD(ConfigFileReader cfg, int nSlirt, float fRuntime, int nMin, int nMax, float fDADRangeMin, float fDADRangeMax) {
            this.InitializeComponent();

            View = new DADView.DADView();
            View.Dock = DockStyle.Fill;
 
            _nDiodes = cfg.GetDAD().nDiodes;
            // Every term except dP0 is multiplied by zero, so Min is simply dP0, the polynomial
            // evaluated at diode index 0.
            float Min = (float)(cfg.GetDAD().dP0 + cfg.GetDAD().dP1 * 0 + cfg.GetDAD().dP2 * 0 * 0 + 
                                                   cfg.GetDAD().dP3 * 0 * 0 * 0 + 
                                                   cfg.GetDAD().dP4 * 0 * 0 * 0 * 0);
            // Evaluates the same polynomial at the last diode index, nDiodes - 1 (1023 for 1024
            // diodes). Each term starts with the coefficient, so the multiplication is carried out
            // in the coefficient's type rather than in int.
            float Max = (float)(cfg.GetDAD().dP0 + cfg.GetDAD().dP1 * (_nDiodes - 1) + cfg.GetDAD().dP2 * (_nDiodes - 1) * (_nDiodes - 1) + 
                                                   cfg.GetDAD().dP3 * (_nDiodes - 1) * (_nDiodes - 1) * (_nDiodes - 1) + 
                                                   cfg.GetDAD().dP4 * (_nDiodes - 1) * (_nDiodes - 1) * (_nDiodes - 1) * (_nDiodes - 1));

            View.CreateForAcquisition(fRuntime, nSlirt, Min, Max, _nDiodes, cfg.GetDAD().dP0, cfg.GetDAD().dP1, cfg.GetDAD().dP2, cfg.GetDAD().dP3, cfg.GetDAD().dP4, (float)cfg.GetDAD().dResolution, nMin, nMax, fDADRangeMin, fDADRangeMax);
            View.Parent = this;
            SetActiveView(); 
            View.Show(); 
        }

        public void AddSpec(Single[] Spectrum){  View.AddSpec(Spectrum); }
        public void UpdateView(){ View.UpdateViews(); }

        /// <summary>
        /// Clears both items and then checks the clicked one, so the two view types behave as a
        /// mutually exclusive pair.
        /// </summary>
        private void OnClickViewTypItem(Object sender, EventArgs e) {
            this.ViewTyp3DTSMenuItem.Checked = false;
            this.ViewTypPlaneTSMenuItem.Checked = false;
            (sender as ToolStripMenuItem).Checked = true;
            SetActiveView();
        }

        /// <summary>
        /// 3D wins if both items are checked; if neither is, ActiveView is left unchanged.
        /// </summary>
        private void SetActiveView() {
            if (this.ViewTyp3DTSMenuItem.Checked) {
                View.ActiveView = DADView.View.View3D;
                return;
            }
            if (this.ViewTypPlaneTSMenuItem.Checked) {
                View.ActiveView = DADView.View.ViewPlan;
            }
         }

        /// <summary>
        /// Only a close by the user is cancelled and turned into a hide, so the form and its data
        /// survive for later display; other close reasons go ahead normally.
        /// </summary>
        private void OnClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason == CloseReason.UserClosing){
                e.Cancel = true;
                this.Hide();
                // Unchecks the menu item assigned from outside, so that it reflects the hidden
                // state.
                if (this.MyMenuItem != null) this.MyMenuItem.Checked = false; 
            }
        }

        public SolbeVo.DADContainer.DADFile DADData { get { return View.ActiveDADFile; } }
        public DADView.DADView ActiveView { get { return View; } }

        /// <summary>
        /// The palette is written back to the view only on OK, followed by a redraw.
        /// </summary>
        private void OnClickIntColorSetup(object sender, EventArgs e) {		
            DADView.ColorIntesityForm Dlg     = new DADView.ColorIntesityForm();
            Dlg.ColorPalette = View.ColorIntesityPalette;
            if (Dlg.ShowDialog(this) == DialogResult.OK) {
                View.ColorIntesityPalette = Dlg.ColorPalette;
                View.UpdateViews();
            }
        }

        private void OnViewColorIntensity(object sender, EventArgs e) {
            // Shown modeless and owned by this form, so the legend can stay open beside the view.
            DADView.DisplayColorIntensityForm    DspDlg = new DADView.DisplayColorIntensityForm();
		    try{
                DspDlg.StartPosition = FormStartPosition.CenterParent;
                DspDlg.Pallete = View.ColorIntesityPalette; 
                DspDlg.Show(this);
		    }catch(Exception){}
        }

        private void OnSetIntensityClicked(object sender, EventArgs e) {
            SimpleIntensityDlg dlg = new SimpleIntensityDlg();
            dlg.Min = View.ColorScaleMin;
            dlg.Max = View.ColorScaleMax;

            // Applies the same limits to both the colour scale and the active Y scale. The palette
            // is reduced to percentages and then spread over the new min–max range before the
            // redraw.
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                View.ColorScaleMin = dlg.Min;
                View.ColorScaleMax = dlg.Max;
                View.ActiveScaleYMin = dlg.Min;
                View.ActiveScaleYMax = dlg.Max;
                View.ColorIntesityPalette.ScaleToPercent(); 
                View.ColorIntesityPalette.ScalePercentPaletteOnIntensity(dlg.Min, dlg.Max);    
                View.UpdateViews();
            }
        }
    }
}
