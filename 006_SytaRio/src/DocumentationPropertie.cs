/*
 * Lets the user edit the documentation groups stored in a configuration file. BeforShow rebuilds
 * the flow panel from the file, with one DocumentationGroup per entry, and the add button appends
 * empty groups. Each group removes itself through its delete event. OK writes the titles and
 * entries of the panel's groups back into the file and then raises OnHideMe, while Exit raises it
 * without writing. The gradient background brush is built once, in the constructor, and painted as
 * a rounded rectangle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace SytaRio
{
    public class DocumentationPropertie : UserControl, ConfigurationPropertieControl
    {
        #region Componenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentationPropertie));
            this.GroupsFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.OKbutt = new System.Windows.Forms.Button();
            this.AddGroupButt = new System.Windows.Forms.Button();
            this.TitleLBL = new System.Windows.Forms.Label();
            this.ExitButton = new SytaRio.ExitButton();
            this.SuspendLayout();
            // 
            // GroupsFLP
            // 
            resources.ApplyResources(this.GroupsFLP, "GroupsFLP");
            this.GroupsFLP.Name = "GroupsFLP";
            // 
            // OKbutt
            // 
            resources.ApplyResources(this.OKbutt, "OKbutt");
            this.OKbutt.Name = "OKbutt";
            this.OKbutt.UseVisualStyleBackColor = true;
            this.OKbutt.Click += new System.EventHandler(this.OKbutt_Click);
            // 
            // AddGroupButt
            // 
            resources.ApplyResources(this.AddGroupButt, "AddGroupButt");
            this.AddGroupButt.Name = "AddGroupButt";
            this.AddGroupButt.UseVisualStyleBackColor = true;
            this.AddGroupButt.Click += new System.EventHandler(this.AddGroupButt_Click);
            // 
            // TitleLBL
            // 
            resources.ApplyResources(this.TitleLBL, "TitleLBL");
            this.TitleLBL.ForeColor = System.Drawing.Color.White;
            this.TitleLBL.Name = "TitleLBL";
            // 
            // ExitButton
            // 
            resources.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.BackColor = System.Drawing.Color.Transparent;
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Click += new System.EventHandler(this.OnExitClicked);
            // 
            // DocumentationPropertie
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.AddGroupButt);
            this.Controls.Add(this.OKbutt);
            this.Controls.Add(this.GroupsFLP);
            this.DoubleBuffered = true;
            this.Name = "DocumentationPropertie";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        private FlowLayoutPanel GroupsFLP;
        private Button OKbutt;
        private Button AddGroupButt;
        private SolbeVo.Configuration.ConfigurationFile _Config;
        private ExitButton ExitButton;
        private Label TitleLBL;
        Brush _Background;

        #region Constructor
        public DocumentationPropertie(SolbeVo.Configuration.ConfigurationFile cfg)
        {
            // InitializeComponent must run first, because SetupBackground reads the Width and
            // Height that the resources apply.
            InitializeComponent();

            _Config = cfg;
            SetupBackground();
        }

        /// <summary>
        /// Groups loaded from the file and groups added by the user both come from here, so each of
        /// them gets the handler that removes it from the panel.
        /// </summary>
        private DocumentationGroup GetGroup()
        {
            DocumentationGroup g = new DocumentationGroup();
            g.OnDeleteMe += new DocumentationGroup.DeleteMe(g_OnDeleteMe);

            return g;
        }

        void g_OnDeleteMe(DocumentationGroup me)
        {
            GroupsFLP.Controls.Remove(me);
        }

        private void SetupBackground()
        {
            // The 90-degree angle makes the gradient run vertically, and the blend assigned below
            // replaces the two white colors.
            _Background = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.White, Color.White, 90);

            ColorBlend b = new ColorBlend();
            // With a height of 400, the top 18 pixels are blue, the colour shifts to grey between
            // 18 and 22 pixels, and the rest is grey.
            b.Positions = new float[4] { 0f, 0.045f, 0.055f, 1f };
            b.Colors = new Color[4] {
                    Color.FromArgb(255, 39,126,158),
                    Color.FromArgb(255, 39, 126, 158),
                    Color.FromArgb(255,184,197,204), 
                    Color.FromArgb(255, 184, 197, 204)
                };

            ((_Background as LinearGradientBrush)).InterpolationColors = b;
        }
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Fills with the gradient using a corner radius of 35 and draws no outline.
            ConfigurationView.DrawRoundedRectangle(g, 0, 0, Width, Height, 35, _Background, null);
        }
        #endregion

        #region ConfigurationPropertieControl Member
        public event ConfigurationElementManager.HidePropertie OnHideMe;
        private void HideMe()
        {
            // Without subscribers, nothing happens.
            if (OnHideMe != null)
            {
                OnHideMe(this);
            }
        }
        
        public void BeforShow(bool bReprocessView)
        {
            // Clearing first keeps repeated calls from stacking duplicate groups.
            GroupsFLP.Controls.Clear();

            if (_Config.Documentation != null)
            {
                foreach (SolbeVo.Configuration.ConfigurationDocEntry item in _Config.Documentation.Documentation)
                {
                    // If an entry fails while its group is being built, only that entry is skipped
                    // and the others still load.
                    try
                    {
                        DocumentationGroup g = GetGroup();
                        g.Title = item.Title;
                        g.Entrys = item.Entrys;
                        g.Enabled = !bReprocessView;

                        GroupsFLP.Controls.Add(g);
                    }
                    catch (Exception) { }
                }
            }

            // In reprocess view, the groups and the add button are disabled, so nothing can be
            // edited or added.
            AddGroupButt.Enabled = !bReprocessView;
        }
        public bool IsOnlyFunction()
        {
            // This control always reports false.
            return false;
        }
        #endregion

        #region Reaction to Events
        private void OnExitClicked(object sender, EventArgs e)
        {
            // Closes without saving, and BeforShow discards the unsaved groups the next time it
            // runs.
            HideMe();
        }
        private void AddGroupButt_Click(object sender, EventArgs e)
        {
            GroupsFLP.Controls.Add(GetGroup());
        }
        private void OKbutt_Click(object sender, EventArgs e)
        {
            SolbeVo.Configuration.ConfigurationDocEntry cde;
            List<SolbeVo.Configuration.ConfigurationDocEntry> cdes = new List<SolbeVo.Configuration.ConfigurationDocEntry>();

            // Only DocumentationGroup controls are copied, in the order the panel holds them.
            foreach (Control item in GroupsFLP.Controls)
            {
                if (item is DocumentationGroup)
                {
                    cde = new SolbeVo.Configuration.ConfigurationDocEntry();
                    cde.Title = (item as DocumentationGroup).Title;
                    cde.Entrys = (item as DocumentationGroup).Entrys;

                    cdes.Add(cde);
                }
            }

            // When no groups remain, the file stores null rather than an empty container.
            if (cdes.Count <= 0)
            {
                _Config.Documentation = null;
            }
            else
            {
                // The container is created only when it is missing, and an existing container just
                // gets its list replaced.
                if (_Config.Documentation == null)
                    _Config.Documentation = new SolbeVo.Configuration.ConfigurationDoc();

                _Config.Documentation.Documentation = cdes;
            }

            HideMe();
        }
        #endregion                      
    }
}
