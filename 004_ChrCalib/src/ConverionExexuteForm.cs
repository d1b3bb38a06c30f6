/*
 * Runs a batch conversion of older chromatogram or DAD files and reports the outcome of each one
 * in a list view. The constructor stores the file list, conversion type, output directory and user
 * name, and fills the input and output labels. When the form is first shown, Convert walks the
 * files in order and calls the matching converter for each. Each file gets one row with its name,
 * target name and an OK or failed status. The browse button opens Explorer on the output
 * directory.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Resources;
namespace ChrCalib
{
  /// <summary>
  /// Summary description for ConverionExexuteForm.
  /// </summary>
  public class ConverionExexuteForm : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListView ConvertionView;
    private System.Windows.Forms.ColumnHeader OriginalColumn;
    private System.Windows.Forms.ColumnHeader ConvertedColumn;
    private System.Windows.Forms.ColumnHeader StatusColumn;
    private System.Windows.Forms.Label InputPathLBL;
    private System.Windows.Forms.Label OutputDirectorLBL;
    private System.Windows.Forms.Label InputDirectoryValueLBL;
    private System.Windows.Forms.Label OutputDirectoryValueLBL;
    private System.Windows.Forms.Button OKButt;
    private System.Windows.Forms.Button BrowserOutputDirButt;

    /// <summary>
    /// Full paths of the source files, converted in array order; only the first one sets the input
    /// directory label.
    /// </summary>
    private string[]       _FilesToConvert;
    private ConvertionTyp _ConvertionTyp;
    private string         _OutputDirectory;
    private string _UserName;
    
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConverionExexuteForm));
      this.ConvertionView = new System.Windows.Forms.ListView();
      this.OriginalColumn = new System.Windows.Forms.ColumnHeader();
      this.ConvertedColumn = new System.Windows.Forms.ColumnHeader();
      this.StatusColumn = new System.Windows.Forms.ColumnHeader();
      this.InputPathLBL = new System.Windows.Forms.Label();
      this.OutputDirectorLBL = new System.Windows.Forms.Label();
      this.InputDirectoryValueLBL = new System.Windows.Forms.Label();
      this.OutputDirectoryValueLBL = new System.Windows.Forms.Label();
      this.OKButt = new System.Windows.Forms.Button();
      this.BrowserOutputDirButt = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // ConvertionView
      // 
      this.ConvertionView.AccessibleDescription = null;
      this.ConvertionView.AccessibleName = null;
      resources.ApplyResources(this.ConvertionView, "ConvertionView");
      this.ConvertionView.BackgroundImage = null;
      this.ConvertionView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                      this.OriginalColumn,
                                                                                      this.ConvertedColumn,
                                                                                      this.StatusColumn});
      this.ConvertionView.Font = null;
      this.ConvertionView.GridLines = true;
      this.ConvertionView.Name = "ConvertionView";
      this.ConvertionView.UseCompatibleStateImageBehavior = false;
      this.ConvertionView.View = System.Windows.Forms.View.Details;

      resources.ApplyResources(this.OriginalColumn, "OriginalColumn");
      resources.ApplyResources(this.ConvertedColumn, "ConvertedColumn");
      resources.ApplyResources(this.StatusColumn, "StatusColumn");
      // 
      // InputPathLBL
      // 
      this.InputPathLBL.AccessibleDescription = null;
      this.InputPathLBL.AccessibleName = null;
      resources.ApplyResources(this.InputPathLBL, "InputPathLBL");
      this.InputPathLBL.Font = null;
      this.InputPathLBL.Name = "InputPathLBL";
      // 
      // OutputDirectorLBL
      // 
      this.OutputDirectorLBL.AccessibleDescription = null;
      this.OutputDirectorLBL.AccessibleName = null;
      resources.ApplyResources(this.OutputDirectorLBL, "OutputDirectorLBL");
      this.OutputDirectorLBL.Name = "OutputDirectorLBL";
      // 
      // InputDirectoryValueLBL
      // 
      this.InputDirectoryValueLBL.AccessibleDescription = null;
      this.InputDirectoryValueLBL.AccessibleName = null;
      resources.ApplyResources(this.InputDirectoryValueLBL, "InputDirectoryValueLBL");
      this.InputDirectoryValueLBL.Font = null;
      this.InputDirectoryValueLBL.Name = "InputDirectoryValueLBL";
      // 
      // OutputDirectoryValueLBL
      // 
      this.OutputDirectoryValueLBL.AccessibleDescription = null;
      this.OutputDirectoryValueLBL.AccessibleName = null;
      resources.ApplyResources(this.OutputDirectoryValueLBL, "OutputDirectoryValueLBL");
      this.OutputDirectoryValueLBL.Font = null;
      this.OutputDirectoryValueLBL.Name = "OutputDirectoryValueLBL";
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
      // 
      // BrowserOutputDirButt
      // 
      this.BrowserOutputDirButt.AccessibleDescription = null;
      this.BrowserOutputDirButt.AccessibleName = null;
      resources.ApplyResources(this.BrowserOutputDirButt, "BrowserOutputDirButt");
      this.BrowserOutputDirButt.BackgroundImage = null;
      this.BrowserOutputDirButt.Font = null;
      this.BrowserOutputDirButt.Name = "BrowserOutputDirButt";
      this.BrowserOutputDirButt.UseVisualStyleBackColor = true;
      this.BrowserOutputDirButt.Click += new System.EventHandler(this.OnBrowseOutputDirectory);
      // 
      // ConverionExexuteForm
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.BrowserOutputDirButt);
      this.Controls.Add(this.OKButt);
      this.Controls.Add(this.OutputDirectoryValueLBL);
      this.Controls.Add(this.InputDirectoryValueLBL);
      this.Controls.Add(this.OutputDirectorLBL);
      this.Controls.Add(this.InputPathLBL);
      this.Controls.Add(this.ConvertionView);
      this.Font = null;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = null;
      this.MaximizeBox = false;
      this.Name = "ConverionExexuteForm";
      this.ShowInTaskbar = false;
      this.Shown += new System.EventHandler(this.OnShown);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion


    /// <summary>
    /// Supplies the localized status texts "ConverionOK" and "ConverionFailed" from the Strings
    /// resource in the assembly that holds WizardSheetControler.
    /// </summary>
    private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrCalib.Strings.Strings",typeof(WizardSheetControler).Assembly);

    /// <summary>
    /// Files and OutputDir must not be null, since their Length is read here; an empty Files array
    /// leaves the input label blank.
    /// </summary>
    public ConverionExexuteForm(string[] Files,ConvertionTyp typ,string OutputDir,string username)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      _UserName           = username;
      _FilesToConvert     = Files;
      _ConvertionTyp      = typ;
      _OutputDirectory    = OutputDir;
      
      // Dateinamen aus Files herauslesen:
      if(_FilesToConvert.Length>0)
        InputDirectoryValueLBL.Text = System.IO.Path.GetDirectoryName(_FilesToConvert[0]);
      else
        InputDirectoryValueLBL.Text = "";

      // A trailing backslash is added so that file names can be appended directly, e.g. "C:\Out"
      // becomes "C:\Out\"; an empty directory is left unchanged.
      if(_OutputDirectory.Length>0)
        if(_OutputDirectory[_OutputDirectory.Length-1]!='\\')
          _OutputDirectory+="\\";
      OutputDirectoryValueLBL.Text = OutputDir;

      // Enter or the OK button closes the dialog with DialogResult.OK.
      AcceptButton                = OKButt;
      AcceptButton.DialogResult   = DialogResult.OK;
    }
    /////////////////////////////////////////////////////////////////////////////

    #region Konvertieren
    private void OnShown(object sender, System.EventArgs e)
    {
     // Converting from Shown rather than the constructor lets the empty dialog appear before the
     // rows are filled in.
     Convert();
    }

    /////////////////////////////////////////////////////////////////////////////
    private void Convert()
    {
      if(_FilesToConvert!=null)
      {
        foreach(string Filename in _FilesToConvert)
        {
          ListViewItem m_Item;
          string destinationName="";
          m_Item   = new ListViewItem(System.IO.Path.GetFileName(Filename));
          
          // A nonzero return code from either converter is turned into an exception, so every
          // failure goes to the catch block and is listed as failed.
          try
          {
           switch (_ConvertionTyp)
           {
             case ConvertionTyp.ChromStar6Chromatogram:
               // The target keeps the base name and gets ".cfd" in the output directory, e.g.
               // "D:\in\a.sl" with "C:\Out\" gives "C:\Out\a.cfd"; this call also takes the user
               // name.
               destinationName = _OutputDirectory+System.IO.Path.GetFileNameWithoutExtension(Filename)+".cfd";
                if(SolbeVo.CFormatConverter.Ch6SLIToChr7(destinationName,Filename,_UserName)!=0)
                  throw new Exception();

               break;
             case ConvertionTyp.ChromStar6DAD:
               destinationName = _OutputDirectory+System.IO.Path.GetFileNameWithoutExtension(Filename)+".cfd";
                if(SolbeVo.CFormatConverter.Ch6DADToChr7DAD(Filename,destinationName)!=0)
                  throw new Exception();
               break;

           }
           
           m_Item.SubItems.Add(System.IO.Path.GetFileName(destinationName));
           m_Item.SubItems.Add(rm.GetString("ConverionOK"));

           // Repainting and pumping messages after each success keeps the dialog responsive while
           // a long batch runs.
           Invalidate();
           Application.DoEvents();
          }
          catch(Exception)
          {
           m_Item.SubItems.Add(System.IO.Path.GetFileName(destinationName));
           m_Item.SubItems.Add(rm.GetString("ConverionFailed"));
          }
         // The row is added whether the conversion succeeded or failed.
         ConvertionView.Items.Add(m_Item);
        }
      }
    }
    #endregion
    /////////////////////////////////////////////////////////////////////////////
    private void OnBrowseOutputDirectory(object sender, System.EventArgs e)
    {
      // The path is quoted so that Explorer accepts directories that contain spaces.
      Process.Start("explorer", "\"" + _OutputDirectory + "\"");
    }
    /////////////////////////////////////////////////////////////////////////////

  }
}
