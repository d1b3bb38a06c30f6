using System.ComponentModel;

using System;
using System.Drawing;
using System.Windows.Forms;



namespace LorsaRia
{
    partial class AcquisitionPage : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        //UserControl überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcquisitionPage));
            this.gbGeneralParameter = new System.Windows.Forms.GroupBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtRunTime = new System.Windows.Forms.TextBox();
            this.txtSliceWidth = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.ChannelPannel = new System.Windows.Forms.Panel();
            this.DataFrame = new System.Windows.Forms.GroupBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.optNothing = new System.Windows.Forms.RadioButton();
            this.cboxNormalisation = new System.Windows.Forms.CheckBox();
            this.txtMaxIntensity = new System.Windows.Forms.TextBox();
            this.txtMinIntensity = new System.Windows.Forms.TextBox();
            this.lblMaxIntensity = new System.Windows.Forms.Label();
            this.lblMinIntensity = new System.Windows.Forms.Label();
            this.txtResolution = new System.Windows.Forms.TextBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.txtStartWave = new System.Windows.Forms.TextBox();
            this.lblWave = new System.Windows.Forms.Label();
            this.optDAD = new System.Windows.Forms.RadioButton();
            this.optADBoard = new System.Windows.Forms.RadioButton();
            this.txtDelayTime = new System.Windows.Forms.TextBox();
            this.lblDelayTime = new System.Windows.Forms.Label();
            this.IntegrationFrame = new System.Windows.Forms.GroupBox();
            this.ChannelTab = new System.Windows.Forms.TabControl();
            this.txtMaxDADRange = new System.Windows.Forms.TextBox();
            this.txtMinDADRange = new System.Windows.Forms.TextBox();
            this.MinDADRangeLBL = new System.Windows.Forms.Label();
            this.MaxDADRangeLBL = new System.Windows.Forms.Label();
            this.DADRangeGB = new System.Windows.Forms.GroupBox();
            this.gbGeneralParameter.SuspendLayout();
            this.ChannelPannel.SuspendLayout();
            this.DataFrame.SuspendLayout();
            this.IntegrationFrame.SuspendLayout();
            this.DADRangeGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGeneralParameter
            // 
            this.gbGeneralParameter.AccessibleDescription = null;
            this.gbGeneralParameter.AccessibleName = null;
            resources.ApplyResources(this.gbGeneralParameter, "gbGeneralParameter");
            this.gbGeneralParameter.BackgroundImage = null;
            this.gbGeneralParameter.Controls.Add(this.Label7);
            this.gbGeneralParameter.Controls.Add(this.txtRunTime);
            this.gbGeneralParameter.Controls.Add(this.txtSliceWidth);
            this.gbGeneralParameter.Controls.Add(this.Label5);
            this.gbGeneralParameter.Font = null;
            this.gbGeneralParameter.Name = "gbGeneralParameter";
            this.gbGeneralParameter.TabStop = false;
            // 
            // Label7
            // 
            this.Label7.AccessibleDescription = null;
            this.Label7.AccessibleName = null;
            resources.ApplyResources(this.Label7, "Label7");
            this.Label7.Font = null;
            this.Label7.ForeColor = System.Drawing.Color.Black;
            this.Label7.Name = "Label7";
            // 
            // txtRunTime
            // 
            this.txtRunTime.AccessibleDescription = null;
            this.txtRunTime.AccessibleName = null;
            resources.ApplyResources(this.txtRunTime, "txtRunTime");
            this.txtRunTime.BackgroundImage = null;
            this.txtRunTime.Font = null;
            this.txtRunTime.Name = "txtRunTime";
            // 
            // txtSliceWidth
            // 
            this.txtSliceWidth.AccessibleDescription = null;
            this.txtSliceWidth.AccessibleName = null;
            resources.ApplyResources(this.txtSliceWidth, "txtSliceWidth");
            this.txtSliceWidth.BackgroundImage = null;
            this.txtSliceWidth.Font = null;
            this.txtSliceWidth.Name = "txtSliceWidth";
            // 
            // Label5
            // 
            this.Label5.AccessibleDescription = null;
            this.Label5.AccessibleName = null;
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Font = null;
            this.Label5.ForeColor = System.Drawing.Color.Black;
            this.Label5.Name = "Label5";
            // 
            // ChannelPannel
            // 
            this.ChannelPannel.AccessibleDescription = null;
            this.ChannelPannel.AccessibleName = null;
            resources.ApplyResources(this.ChannelPannel, "ChannelPannel");
            this.ChannelPannel.BackColor = System.Drawing.Color.Transparent;
            this.ChannelPannel.BackgroundImage = null;
            this.ChannelPannel.Controls.Add(DataFrame);
            this.ChannelPannel.Controls.Add(this.IntegrationFrame);
            this.ChannelPannel.Font = null;
            this.ChannelPannel.Name = "ChannelPannel";
            // 
            // DataFrame
            // 
            this.DataFrame.AccessibleDescription = null;
            this.DataFrame.AccessibleName = null;
            resources.ApplyResources(this.DataFrame, "DataFrame");
            this.DataFrame.BackgroundImage = null;
            this.DataFrame.Controls.Add(this.lblResolution);
            this.DataFrame.Controls.Add(this.optNothing);
            this.DataFrame.Controls.Add(this.cboxNormalisation);
            this.DataFrame.Controls.Add(this.txtMaxIntensity);
            this.DataFrame.Controls.Add(this.txtMinIntensity);
            this.DataFrame.Controls.Add(this.lblMaxIntensity);
            this.DataFrame.Controls.Add(this.lblMinIntensity);
            this.DataFrame.Controls.Add(this.txtResolution);
            this.DataFrame.Controls.Add(this.Label10);
            this.DataFrame.Controls.Add(this.txtStartWave);
            this.DataFrame.Controls.Add(this.lblWave);
            this.DataFrame.Controls.Add(this.optDAD);
            this.DataFrame.Controls.Add(this.optADBoard);
            this.DataFrame.Controls.Add(this.txtDelayTime);
            this.DataFrame.Controls.Add(this.lblDelayTime);
            this.DataFrame.Font = null;
            this.DataFrame.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.DataFrame.Name = "DataFrame";
            this.DataFrame.TabStop = false;
            // 
            // lblResolution
            // 
            this.lblResolution.AccessibleDescription = null;
            this.lblResolution.AccessibleName = null;
            resources.ApplyResources(this.lblResolution, "lblResolution");
            this.lblResolution.Font = null;
            this.lblResolution.ForeColor = System.Drawing.Color.Black;
            this.lblResolution.Name = "lblResolution";
            // 
            // optNothing
            // 
            this.optNothing.AccessibleDescription = null;
            this.optNothing.AccessibleName = null;
            resources.ApplyResources(this.optNothing, "optNothing");
            this.optNothing.BackgroundImage = null;
            this.optNothing.Font = null;
            this.optNothing.ForeColor = System.Drawing.Color.Black;
            this.optNothing.Name = "optNothing";
            this.optNothing.TabStop = true;
            this.optNothing.UseVisualStyleBackColor = true;
            // 
            // cboxNormalisation
            // 
            this.cboxNormalisation.AccessibleDescription = null;
            this.cboxNormalisation.AccessibleName = null;
            resources.ApplyResources(this.cboxNormalisation, "cboxNormalisation");
            this.cboxNormalisation.BackgroundImage = null;
            this.cboxNormalisation.Checked = true;
            this.cboxNormalisation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxNormalisation.Font = null;
            this.cboxNormalisation.ForeColor = System.Drawing.Color.Black;
            this.cboxNormalisation.Name = "cboxNormalisation";
            this.cboxNormalisation.UseVisualStyleBackColor = true;
            // 
            // txtMaxIntensity
            // 
            this.txtMaxIntensity.AccessibleDescription = null;
            this.txtMaxIntensity.AccessibleName = null;
            resources.ApplyResources(this.txtMaxIntensity, "txtMaxIntensity");
            this.txtMaxIntensity.BackgroundImage = null;
            this.txtMaxIntensity.Font = null;
            this.txtMaxIntensity.Name = "txtMaxIntensity";
            // 
            // txtMinIntensity
            // 
            this.txtMinIntensity.AccessibleDescription = null;
            this.txtMinIntensity.AccessibleName = null;
            resources.ApplyResources(this.txtMinIntensity, "txtMinIntensity");
            this.txtMinIntensity.BackgroundImage = null;
            this.txtMinIntensity.Font = null;
            this.txtMinIntensity.Name = "txtMinIntensity";
            // 
            // lblMaxIntensity
            // 
            this.lblMaxIntensity.AccessibleDescription = null;
            this.lblMaxIntensity.AccessibleName = null;
            resources.ApplyResources(this.lblMaxIntensity, "lblMaxIntensity");
            this.lblMaxIntensity.Font = null;
            this.lblMaxIntensity.ForeColor = System.Drawing.Color.Black;
            this.lblMaxIntensity.Name = "lblMaxIntensity";
            // 
            // lblMinIntensity
            // 
            this.lblMinIntensity.AccessibleDescription = null;
            this.lblMinIntensity.AccessibleName = null;
            resources.ApplyResources(this.lblMinIntensity, "lblMinIntensity");
            this.lblMinIntensity.Font = null;
            this.lblMinIntensity.ForeColor = System.Drawing.Color.Black;
            this.lblMinIntensity.Name = "lblMinIntensity";
            // 
            // txtResolution
            // 
            this.txtResolution.AccessibleDescription = null;
            this.txtResolution.AccessibleName = null;
            resources.ApplyResources(this.txtResolution, "txtResolution");
            this.txtResolution.BackgroundImage = null;
            this.txtResolution.Font = null;
            this.txtResolution.Name = "txtResolution";
            // 
            // Label10
            // 
            this.Label10.AccessibleDescription = null;
            this.Label10.AccessibleName = null;
            resources.ApplyResources(this.Label10, "Label10");
            this.Label10.Font = null;
            this.Label10.Name = "Label10";
            // 
            // txtStartWave
            // 
            this.txtStartWave.AccessibleDescription = null;
            this.txtStartWave.AccessibleName = null;
            resources.ApplyResources(this.txtStartWave, "txtStartWave");
            this.txtStartWave.BackgroundImage = null;
            this.txtStartWave.Font = null;
            this.txtStartWave.Name = "txtStartWave";
            // 
            // lblWave
            // 
            this.lblWave.AccessibleDescription = null;
            this.lblWave.AccessibleName = null;
            resources.ApplyResources(this.lblWave, "lblWave");
            this.lblWave.Font = null;
            this.lblWave.ForeColor = System.Drawing.Color.Black;
            this.lblWave.Name = "lblWave";
            // 
            // optDAD
            // 
            this.optDAD.AccessibleDescription = null;
            this.optDAD.AccessibleName = null;
            resources.ApplyResources(this.optDAD, "optDAD");
            this.optDAD.BackgroundImage = null;
            this.optDAD.Font = null;
            this.optDAD.ForeColor = System.Drawing.Color.Black;
            this.optDAD.Name = "optDAD";
            this.optDAD.UseVisualStyleBackColor = true;
            this.optDAD.CheckedChanged += new System.EventHandler(this.OnChannelTypChanged);
            // 
            // optADBoard
            // 
            this.optADBoard.AccessibleDescription = null;
            this.optADBoard.AccessibleName = null;
            resources.ApplyResources(this.optADBoard, "optADBoard");
            this.optADBoard.BackgroundImage = null;
            this.optADBoard.Checked = true;
            this.optADBoard.Font = null;
            this.optADBoard.ForeColor = System.Drawing.Color.Black;
            this.optADBoard.Name = "optADBoard";
            this.optADBoard.TabStop = true;
            this.optADBoard.UseVisualStyleBackColor = true;
            this.optADBoard.CheckedChanged += new System.EventHandler(this.OnChannelTypChanged);
            // 
            // txtDelayTime
            // 
            this.txtDelayTime.AccessibleDescription = null;
            this.txtDelayTime.AccessibleName = null;
            resources.ApplyResources(this.txtDelayTime, "txtDelayTime");
            this.txtDelayTime.BackgroundImage = null;
            this.txtDelayTime.Font = null;
            this.txtDelayTime.Name = "txtDelayTime";
            // 
            // lblDelayTime
            // 
            this.lblDelayTime.AccessibleDescription = null;
            this.lblDelayTime.AccessibleName = null;
            resources.ApplyResources(this.lblDelayTime, "lblDelayTime");
            this.lblDelayTime.Font = null;
            this.lblDelayTime.ForeColor = System.Drawing.Color.Black;
            this.lblDelayTime.Name = "lblDelayTime";
            // 
            // IntegrationFrame
            // 
            this.IntegrationFrame.AccessibleDescription = null;
            this.IntegrationFrame.AccessibleName = null;
            resources.ApplyResources(this.IntegrationFrame, "IntegrationFrame");
            this.IntegrationFrame.BackgroundImage = null;
            this.IntegrationFrame.Font = null;
            this.IntegrationFrame.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.IntegrationFrame.Name = "IntegrationFrame";    
            this.IntegrationFrame.TabStop = false;
            // 
            // ChannelTab
            // 
            this.ChannelTab.AccessibleDescription = null;
            this.ChannelTab.AccessibleName = null;
            resources.ApplyResources(this.ChannelTab, "ChannelTab");
            this.ChannelTab.BackgroundImage = null;
            this.ChannelTab.Font = null;
            this.ChannelTab.Name = "ChannelTab";
            this.ChannelTab.SelectedIndex = 0;
            this.ChannelTab.SelectedIndexChanged += new System.EventHandler(this.OnTabControlIndexChanged);
            // 
            // txtMaxDADRange
            // 
            this.txtMaxDADRange.AccessibleDescription = null;
            this.txtMaxDADRange.AccessibleName = null;
            resources.ApplyResources(this.txtMaxDADRange, "txtMaxDADRange");
            this.txtMaxDADRange.BackgroundImage = null;
            this.txtMaxDADRange.Font = null;
            this.txtMaxDADRange.Name = "txtMaxDADRange";
            // 
            // txtMinDADRange
            // 
            this.txtMinDADRange.AccessibleDescription = null;
            this.txtMinDADRange.AccessibleName = null;
            resources.ApplyResources(this.txtMinDADRange, "txtMinDADRange");
            this.txtMinDADRange.BackgroundImage = null;
            this.txtMinDADRange.Font = null;
            this.txtMinDADRange.Name = "txtMinDADRange";
            // 
            // MinDADRangeLBL
            // 
            this.MinDADRangeLBL.AccessibleDescription = null;
            this.MinDADRangeLBL.AccessibleName = null;
            resources.ApplyResources(this.MinDADRangeLBL, "MinDADRangeLBL");
            this.MinDADRangeLBL.Font = null;
            this.MinDADRangeLBL.Name = "MinDADRangeLBL";
            // 
            // MaxDADRangeLBL
            // 
            this.MaxDADRangeLBL.AccessibleDescription = null;
            this.MaxDADRangeLBL.AccessibleName = null;
            resources.ApplyResources(this.MaxDADRangeLBL, "MaxDADRangeLBL");
            this.MaxDADRangeLBL.Font = null;
            this.MaxDADRangeLBL.Name = "MaxDADRangeLBL";
            // 
            // DADRangeGB
            // 
            this.DADRangeGB.AccessibleDescription = null;
            this.DADRangeGB.AccessibleName = null;
            resources.ApplyResources(this.DADRangeGB, "DADRangeGB");
            this.DADRangeGB.BackgroundImage = null;
            this.DADRangeGB.Controls.Add(this.MaxDADRangeLBL);
            this.DADRangeGB.Controls.Add(this.MinDADRangeLBL);
            this.DADRangeGB.Controls.Add(this.txtMinDADRange);
            this.DADRangeGB.Controls.Add(this.txtMaxDADRange);
            this.DADRangeGB.Font = null;
            this.DADRangeGB.Name = "DADRangeGB";
            this.DADRangeGB.TabStop = false;
            // 
            // AcquisitionPage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(DADRangeGB);
            this.Controls.Add(this.gbGeneralParameter);
            this.Controls.Add(this.ChannelPannel);
            this.Controls.Add(this.ChannelTab);
            this.Font = null;
            this.Name = "AcquisitionPage";
            this.Load += new System.EventHandler(this.OnLoad);
            this.gbGeneralParameter.ResumeLayout(false);
            this.gbGeneralParameter.PerformLayout();
            this.ChannelPannel.ResumeLayout(false);
            this.DataFrame.ResumeLayout(false);
            this.DataFrame.PerformLayout();
            this.IntegrationFrame.ResumeLayout(false);
            this.DADRangeGB.ResumeLayout(false);
            this.DADRangeGB.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.GroupBox gbGeneralParameter;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.TextBox txtRunTime;
        internal System.Windows.Forms.TextBox txtSliceWidth;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Panel ChannelPannel;
        internal System.Windows.Forms.GroupBox DataFrame;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.RadioButton optNothing;
        private System.Windows.Forms.CheckBox cboxNormalisation;
        internal System.Windows.Forms.TextBox txtMaxIntensity;
        internal System.Windows.Forms.TextBox txtMinIntensity;
        internal System.Windows.Forms.Label lblMaxIntensity;
        internal System.Windows.Forms.Label lblMinIntensity;
        internal System.Windows.Forms.TextBox txtResolution;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.TextBox txtStartWave;
        internal System.Windows.Forms.Label lblWave;
        internal System.Windows.Forms.RadioButton optDAD;
        internal System.Windows.Forms.RadioButton optADBoard;
        internal System.Windows.Forms.TextBox txtDelayTime;
        internal System.Windows.Forms.Label lblDelayTime;
        internal System.Windows.Forms.GroupBox IntegrationFrame;
        internal System.Windows.Forms.TabControl ChannelTab;
        private System.Windows.Forms.TextBox txtMaxDADRange;
        private System.Windows.Forms.TextBox txtMinDADRange;
        private System.Windows.Forms.Label MinDADRangeLBL;
        private System.Windows.Forms.Label MaxDADRangeLBL;
        private GroupBox DADRangeGB;  
    }
}
