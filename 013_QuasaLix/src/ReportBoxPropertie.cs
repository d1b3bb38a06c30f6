/*
 * Extends the rounded-rectangle property panel with a caption style choice, a docked channel and a
 * splittable flag. The constructor must call InitializeComponent before touching any control. Each
 * public property reads or writes control state directly, so the panel keeps no separate copy of
 * these values.
 */
using System;
using System.Windows.Forms;

namespace QuasaLix
{
    public class ReportBoxPropertie : RoundedRectangleProeprtie
    {
        private GroupBox CaptionStyleGB;
        private RadioButton NoTextCB;
        private RadioButton InternCB;
        protected Label DockedChannelLBL;
        protected ComboBox DockedChannelCB;
        protected CheckBox SplitableCB;
        private PictureBox NoTextImagePB;
        private PictureBox InternImagePB;
        private PictureBox ExternImagePB;
        private RadioButton TextOverCB;
        public ReportBoxPropertie()
        {
            InitializeComponent();
            // Selects the second of the five items loaded from resources, which needs
            // InitializeComponent to have filled the list first.
            DockedChannelCB.SelectedIndex = 1;
	
        }
        public ReportBox.CaptionStyle CaptionStyle
        {
            // All three buttons are cleared first, so a value outside the three cases leaves none
            // checked and the getter then reports Extern.
            set {
                NoTextCB.Checked = false;
                InternCB.Checked = false;
                TextOverCB.Checked = false;
                switch(value)
                {
                    case ReportBox.CaptionStyle.NoText:
                        NoTextCB.Checked = true;
                        break;
                    case ReportBox.CaptionStyle.Intern:
                        InternCB.Checked = true;
                        break;
                    case ReportBox.CaptionStyle.Extern:
                        TextOverCB.Checked = true;
                        break;
                }
            }
            get {
                if(NoTextCB.Checked)
                {
                    return ReportBox.CaptionStyle.NoText;
                }
                else if(InternCB.Checked)
                {
                    return ReportBox.CaptionStyle.Intern;
                }
                else
                {
                    return ReportBox.CaptionStyle.Extern;
                }
            }
        }
        public int DockedChannel
        {
            get{
                // Text that does not parse as an integer yields -1 instead of an exception.
                try{
                    return Int32.Parse(DockedChannelCB.Text);
                }catch(Exception){
                    return -1;
                }
            }
            set{
                try{
                    DockedChannelCB.Text = value.ToString();
                }catch(Exception){
                }
            }
        }
        public bool IsSplitable
        {
            get {
                return SplitableCB.Checked; 
            }

            set {
                SplitableCB.Checked = value;
            }
        }
		
        /// <summary>
        /// Places the new controls on the inherited tab page. Each SetChildIndex call moves a
        /// control to index 0, so SplitableCB, moved last, ends up at the front.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportBoxPropertie));
            this.CaptionStyleGB = new System.Windows.Forms.GroupBox();
            this.NoTextImagePB = new System.Windows.Forms.PictureBox();
            this.InternImagePB = new System.Windows.Forms.PictureBox();
            this.ExternImagePB = new System.Windows.Forms.PictureBox();
            this.NoTextCB = new System.Windows.Forms.RadioButton();
            this.InternCB = new System.Windows.Forms.RadioButton();
            this.TextOverCB = new System.Windows.Forms.RadioButton();
            this.DockedChannelCB = new System.Windows.Forms.ComboBox();
            this.DockedChannelLBL = new System.Windows.Forms.Label();
            this.SplitableCB = new System.Windows.Forms.CheckBox();
            this.PropertieTab.SuspendLayout();
            this.PropertieTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).BeginInit();
            this.CaptionStyleGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoTextImagePB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternImagePB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExternImagePB)).BeginInit();
            this.SuspendLayout();
            // 
            // PropertieTabPage
            // 
            this.PropertieTabPage.Controls.Add(this.SplitableCB);
            this.PropertieTabPage.Controls.Add(this.DockedChannelLBL);
            this.PropertieTabPage.Controls.Add(this.DockedChannelCB);
            this.PropertieTabPage.Controls.Add(this.CaptionStyleGB);
            this.PropertieTabPage.Controls.SetChildIndex(this.VisibleFrameCB, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.VisibleBackgroundCB, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.CornerRadiusLabel, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.CornerRadiusNUD, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.MMLabel, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.CaptionStyleGB, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.DockedChannelCB, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.DockedChannelLBL, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.SplitableCB, 0);
            resources.ApplyResources(this.VisibleBackgroundCB, "VisibleBackgroundCB");
            resources.ApplyResources(this.VisibleFrameCB, "VisibleFrameCB");
            // 
            // CaptionStyleGB
            // 
            this.CaptionStyleGB.Controls.Add(this.NoTextImagePB);
            this.CaptionStyleGB.Controls.Add(this.InternImagePB);
            this.CaptionStyleGB.Controls.Add(this.ExternImagePB);
            this.CaptionStyleGB.Controls.Add(this.NoTextCB);
            this.CaptionStyleGB.Controls.Add(this.InternCB);
            this.CaptionStyleGB.Controls.Add(this.TextOverCB);
            resources.ApplyResources(this.CaptionStyleGB, "CaptionStyleGB");
            this.CaptionStyleGB.Name = "CaptionStyleGB";
            this.CaptionStyleGB.TabStop = false;
            // 
            // NoTextImagePB
            // 
            this.NoTextImagePB.Image = global::QuasaLix.Properties.Resources.NoTextStyle;
            resources.ApplyResources(this.NoTextImagePB, "NoTextImagePB");
            this.NoTextImagePB.Name = "NoTextImagePB";
            this.NoTextImagePB.TabStop = false;
            // 
            // InternImagePB
            // 
            this.InternImagePB.Image = global::QuasaLix.Properties.Resources.InternStyle;
            resources.ApplyResources(this.InternImagePB, "InternImagePB");
            this.InternImagePB.Name = "InternImagePB";
            this.InternImagePB.TabStop = false;
            // 
            // ExternImagePB
            // 
            this.ExternImagePB.Image = global::QuasaLix.Properties.Resources.ExternStyle;
            resources.ApplyResources(this.ExternImagePB, "ExternImagePB");
            this.ExternImagePB.Name = "ExternImagePB";
            this.ExternImagePB.TabStop = false;
            // 
            // NoTextCB
            // 
            resources.ApplyResources(this.NoTextCB, "NoTextCB");
            this.NoTextCB.Name = "NoTextCB";
            this.NoTextCB.TabStop = true;
            this.NoTextCB.UseVisualStyleBackColor = true;
            // 
            // InternCB
            // 
            resources.ApplyResources(this.InternCB, "InternCB");
            this.InternCB.Name = "InternCB";
            this.InternCB.TabStop = true;
            this.InternCB.UseVisualStyleBackColor = true;
            // 
            // TextOverCB
            // 
            resources.ApplyResources(this.TextOverCB, "TextOverCB");
            this.TextOverCB.Checked = true;
            this.TextOverCB.Name = "TextOverCB";
            this.TextOverCB.TabStop = true;
            this.TextOverCB.UseVisualStyleBackColor = true;
            // 
            // DockedChannelCB
            // 
            this.DockedChannelCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DockedChannelCB.FormattingEnabled = true;
            this.DockedChannelCB.Items.AddRange(new object[] {
            resources.GetString("DockedChannelCB.Items"),
            resources.GetString("DockedChannelCB.Items1"),
            resources.GetString("DockedChannelCB.Items2"),
            resources.GetString("DockedChannelCB.Items3"),
            resources.GetString("DockedChannelCB.Items4")});
            resources.ApplyResources(this.DockedChannelCB, "DockedChannelCB");
            this.DockedChannelCB.Name = "DockedChannelCB";
            // 
            // DockedChannelLBL
            // 
            resources.ApplyResources(this.DockedChannelLBL, "DockedChannelLBL");
            this.DockedChannelLBL.Name = "DockedChannelLBL";
            // 
            // SplitableCB
            // 
            resources.ApplyResources(this.SplitableCB, "SplitableCB");
            this.SplitableCB.Checked = true;
            this.SplitableCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SplitableCB.Name = "SplitableCB";
            this.SplitableCB.UseVisualStyleBackColor = true;
            // 
            // ReportBoxPropertie
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ReportBoxPropertie";
            this.PropertieTab.ResumeLayout(false);
            this.PropertieTabPage.ResumeLayout(false);
            this.PropertieTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).EndInit();
            this.CaptionStyleGB.ResumeLayout(false);
            this.CaptionStyleGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoTextImagePB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternImagePB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExternImagePB)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
