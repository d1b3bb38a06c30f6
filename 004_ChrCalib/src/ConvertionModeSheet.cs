/*
 * Provides a wizard page where the user picks the conversion type and an output directory. It
 * paints a background region with a brush that can be replaced. The ConvertionMode and OutputPath
 * properties read the current choices straight from the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrCalib
{

  /// <summary>
  /// Implements ColorizibalePanel so the wizard can set the background brush through
  /// SetBackgroundBrush.
  /// </summary>
  public class ConvertionModeSheet : UserControl, ColorizibalePanel
  {
    /// <summary>
    /// Computed once in the constructor from the bounds at that moment and not recalculated when
    /// the control is resized.
    /// </summary>
    private Region           BackGroundPanel;
    private System.Drawing.Brush BackgroundBrush;
    #region Windows Forms Designer generated code

    public ConvertionModeSheet()
    {
      InitializeComponent();

      // Doppelte Pufferung fuer Flussfreies Zeichnen der Metafiles
      DoubleBuffered = true;

      // Flaeche des bezeichneten Graphikausschnitts ermitteln.
      BackGroundPanel = WizardSheetControler.CalculateGraficPanel(this.Bounds);

      // Standardpinsel für den Hintergrund
      BackgroundBrush = new System.Drawing.SolidBrush(Color.Gray);
    }

    /// <summary>
    /// Replaces the brush and calls Invalidate so the background is repainted in the new color.
    /// </summary>
    public void SetBackgroundBrush(System.Drawing.Brush b)
    {
      BackgroundBrush = b;
      Invalidate();
    }

    /// <summary>
    /// Beim Malen.
    /// Hier wird der Hintergrund ausgemalt.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      // Any exception raised while filling the region is ignored, so the page simply stays
      // unpainted.
      try
	    {
        // Hintergrund ausmalen
        if (BackGroundPanel != null)
          e.Graphics.FillRegion(BackgroundBrush, BackGroundPanel);
      }
      catch (Exception)
      {}
    }

    /// <summary>
    /// If neither radio button is checked, the result falls back to ChromStar6Chromatogram, which
    /// is also the option checked by default.
    /// </summary>
    public ConvertionTyp ConvertionMode
    {
      get
      {
       if(ConvertChromStar6ChromRB.Checked)
         return ConvertionTyp.ChromStar6Chromatogram;
       else if(ConvertChromStar6DADRB.Checked)
         return ConvertionTyp.ChromStar6DAD;
        else
          return ConvertionTyp.ChromStar6Chromatogram;
      }
    }
    public string OutputPath
    {
      get
      {
        return OutputPathEB.Text;
      }
    }


    private void OnSelectFoulder(object sender, EventArgs e)
    {
      FolderBrowserDialog fBD=new FolderBrowserDialog();
      
      fBD.ShowNewFolderButton = false;
      // The current text is used as the start folder only if it names an existing directory; any
      // exception from that check is ignored.
      try
      {
        if( System.IO.Directory.Exists(OutputPathEB.Text) )
          fBD.SelectedPath = OutputPathEB.Text;
      }
      catch(Exception) {}

      // The text box changes only when the dialog is confirmed with OK.
      if (fBD.ShowDialog(this)==DialogResult.OK)
        OutputPathEB.Text = fBD.SelectedPath;
    }



    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertionModeSheet));
      this.AktionLabel = new System.Windows.Forms.Label();
      this.ConvertChromStar6ChromRB = new System.Windows.Forms.RadioButton();
      this.ConvertChromStar6DADRB = new System.Windows.Forms.RadioButton();
      this.OutputDirectoryLabel = new System.Windows.Forms.Label();
      this.OutputPathEB = new System.Windows.Forms.TextBox();
      this.DirSelectionButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // AktionLabel
      // 
      this.AktionLabel.AccessibleDescription = null;
      this.AktionLabel.AccessibleName = null;
      resources.ApplyResources(this.AktionLabel, "AktionLabel");
      this.AktionLabel.BackColor = System.Drawing.Color.Transparent;
      this.AktionLabel.Name = "AktionLabel";
      // 
      // ConvertChromStar6ChromRB
      // 
      this.ConvertChromStar6ChromRB.AccessibleDescription = null;
      this.ConvertChromStar6ChromRB.AccessibleName = null;
      resources.ApplyResources(this.ConvertChromStar6ChromRB, "ConvertChromStar6ChromRB");
      this.ConvertChromStar6ChromRB.BackgroundImage = null;
      this.ConvertChromStar6ChromRB.Checked = true;
      this.ConvertChromStar6ChromRB.Font = null;
      this.ConvertChromStar6ChromRB.Name = "ConvertChromStar6ChromRB";
      this.ConvertChromStar6ChromRB.TabStop = true;
      this.ConvertChromStar6ChromRB.UseVisualStyleBackColor = true;
      // 
      // ConvertChromStar6DADRB
      // 
      this.ConvertChromStar6DADRB.AccessibleDescription = null;
      this.ConvertChromStar6DADRB.AccessibleName = null;
      resources.ApplyResources(this.ConvertChromStar6DADRB, "ConvertChromStar6DADRB");
      this.ConvertChromStar6DADRB.BackgroundImage = null;
      this.ConvertChromStar6DADRB.Font = null;
      this.ConvertChromStar6DADRB.Name = "ConvertChromStar6DADRB";
      this.ConvertChromStar6DADRB.UseVisualStyleBackColor = true;
      // 
      // OutputDirectoryLabel
      // 
      this.OutputDirectoryLabel.AccessibleDescription = null;
      this.OutputDirectoryLabel.AccessibleName = null;
      resources.ApplyResources(this.OutputDirectoryLabel, "OutputDirectoryLabel");
      this.OutputDirectoryLabel.Font = null;
      this.OutputDirectoryLabel.Name = "OutputDirectoryLabel";
      // 
      // OutputPathEB
      // 
      this.OutputPathEB.AccessibleDescription = null;
      this.OutputPathEB.AccessibleName = null;
      resources.ApplyResources(this.OutputPathEB, "OutputPathEB");
      this.OutputPathEB.BackgroundImage = null;
      this.OutputPathEB.Font = null;
      this.OutputPathEB.Name = "OutputPathEB";
      // 
      // DirSelectionButton
      // 
      this.DirSelectionButton.AccessibleDescription = null;
      this.DirSelectionButton.AccessibleName = null;
      resources.ApplyResources(this.DirSelectionButton, "DirSelectionButton");
      this.DirSelectionButton.BackgroundImage = null;
      this.DirSelectionButton.Font = null;
      this.DirSelectionButton.Image = ChrCalib.Properties.Resources.open;
      this.DirSelectionButton.Name = "DirSelectionButton";
      this.DirSelectionButton.UseVisualStyleBackColor = true;
      this.DirSelectionButton.Click += new System.EventHandler(this.OnSelectFoulder);
      // 
      // ConvertionModeSheet
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.BackgroundImage = null;
      this.Controls.Add(this.DirSelectionButton);
      this.Controls.Add(this.OutputPathEB);
      this.Controls.Add(this.OutputDirectoryLabel);
      this.Controls.Add(this.ConvertChromStar6DADRB);
      this.Controls.Add(this.ConvertChromStar6ChromRB);
      this.Controls.Add(this.AktionLabel);
      this.DoubleBuffered = true;
      this.Font = null;
      this.Name = "ConvertionModeSheet";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion


    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label AktionLabel;
    private System.Windows.Forms.RadioButton ConvertChromStar6ChromRB;
    private System.Windows.Forms.RadioButton ConvertChromStar6DADRB;
    private System.Windows.Forms.Label OutputDirectoryLabel;
    private System.Windows.Forms.TextBox OutputPathEB;
    private System.Windows.Forms.Button DirSelectionButton;
  }
}
