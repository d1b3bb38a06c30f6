/*
 * Adds a preview panel to the right of a standard open-file dialog for chromatogram (.cfd) files.
 * Each time the selected name changes, the raw name text is split into one directory and one or
 * more file names, and the flow panel is refilled with 150x200 thumbnail panels. A multi-selection
 * gives one chromatogram thumbnail per file. A single file gives one per chromatogram entry plus
 * one per DAD entry. Clicking a chromatogram thumbnail stores its entry position in
 * SelectedSingleObjectPos, which each name change resets to -1, so callers read SelectedPath,
 * SelectedFilenames and SelectedSingleObjectPos together once the dialog ends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Resources;
using System.Reflection;
using System.Security.Permissions;

using SolbeVo;
using SolbeVo.Chromatogramm;
using CustomControls.Controls;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using cstar_history_entry_wr = SolbeVo.FileIOWrapped.cstar_history_entry_wr;

namespace RALRONEX
{
  public class ChromOpenFileDialog : OpenFileDialogEx
  {
    /// <summary>
    /// Supplies localized text, here the caption of the file-type filter, from the embedded
    /// "RALRONEX.Strings.Strings" resources.
    /// </summary>
    ResourceManager rm = new System.Resources.ResourceManager("RALRONEX.Strings.Strings",
      System.Reflection.Assembly.GetExecutingAssembly());

    /// <summary>
    /// Paths that DeleteTempFiles deletes and then forgets when the dialog closes.
    /// </summary>
    private List<string> TempPicturesToDelete;
    /// <summary>
    /// Bare file names of the current selection; prefix each with SelectedPath to get a full path.
    /// </summary>
    public List<string> SelectedFilenames;
    public string SelectedPath;
    /// <summary>
    /// Entry position (unPos) of the last clicked chromatogram thumbnail, or -1 when none has been
    /// clicked since the last name change.
    /// </summary>
    public int SelectedSingleObjectPos;

    #region Component Designer generated code
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.GroupBox gbPreview;
      /// <summary>
      /// Receives the thumbnail panels; AutoScroll lets any number of them scroll inside the group
      /// box.
      /// </summary>
      private System.Windows.Forms.FlowLayoutPanel flpFileContent;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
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
        this.gbPreview = new System.Windows.Forms.GroupBox();
        this.flpFileContent = new System.Windows.Forms.FlowLayoutPanel();
        this.gbPreview.SuspendLayout();
        this.SuspendLayout();
        // 
        // gbPreview
        // 
        this.gbPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.gbPreview.Controls.Add(this.flpFileContent);
        this.gbPreview.Location = new System.Drawing.Point(0, 33);
        this.gbPreview.Margin = new System.Windows.Forms.Padding(50);
        this.gbPreview.Name = "gbPreview";
        this.gbPreview.Size = new System.Drawing.Size(198, 301);
        this.gbPreview.TabIndex = 1;
        this.gbPreview.TabStop = false;
        this.gbPreview.Text = "Preview";
        // 
        // flpFileContent
        // 
        this.flpFileContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.flpFileContent.AutoScroll = true;
        this.flpFileContent.Location = new System.Drawing.Point(6, 15);
        this.flpFileContent.Name = "flpFileContent";
        this.flpFileContent.Size = new System.Drawing.Size(186, 270);
        this.flpFileContent.TabIndex = 0;
        // 
        // ChromOpenFileDialog
        // 
        this.AutoScroll = true;
        this.Controls.Add(this.gbPreview);
        this.Name = "ChromOpenFileDialog";
        this.Size = new System.Drawing.Size(212, 397);
        this.gbPreview.ResumeLayout(false);
        this.ResumeLayout(false);
      }
      #endregion
    #endregion

    public ChromOpenFileDialog()
      : base()
    {
      InitializeComponent();

      // Docks the added preview panel on the right side of the dialog.
      StartLocation = AddonWindowLocation.Right;
      OpenDialog.InitialDirectory = Path.GetFullPath(Application.ExecutablePath);
      OpenDialog.AddExtension = true;
      // Lists only *.cfd files, with the caption taken from the resources.
      OpenDialog.Filter = rm.GetString("ChromatogramFilterText") + "(*.cfd)|*.cfd";
      // Multiselect makes the dialog report several names as one quoted string, which
      // OnFileNameChanged splits.
      dlgOpen.Multiselect = true;

      SelectedFilenames = new List<string>();
      // -1 means no single entry is chosen.
      SelectedSingleObjectPos = -1;
      TempPicturesToDelete = new List<string>();
    }

    /// <summary>
    /// Clears the list after deleting, so a second call does nothing; File.Delete does not fail on
    /// a file that no longer exists.
    /// </summary>
    private void DeleteTempFiles()
    {
      foreach (string Filename in TempPicturesToDelete)
      {
        File.Delete(Filename);
      }

      TempPicturesToDelete.Clear();
    }

    /// <summary>
    /// Returns the chromatogram entries of a .cfd file and null for any other extension; the
    /// comparison is case-sensitive, so ".CFD" also yields null.
    /// </summary>
    private List<cstar_history_entry_wr> GetChromsInFile(string file)
    {
      if (Path.GetExtension(file) == ".cfd")
      {
        List<cstar_history_entry_wr> chroms = FileIOWrapped.History(file, FileIOWrapped.CHROMATOGRAMM);
        return chroms;
      }

      return null;
    }

    /// <summary>
    /// Same as GetChromsInFile but asks for DAD entries.
    /// </summary>
    private List<cstar_history_entry_wr> GetDADInFile(string file)
    {
      if (Path.GetExtension(file) == ".cfd")
      {
        List<cstar_history_entry_wr> DADEntries = FileIOWrapped.History(file, FileIOWrapped.DAD);
        return DADEntries;
      }

      return null;
    }

    /// <summary>
    /// Builds a 150-wide panel with a 150x150 chart button above a 50-high label; the button's Tag
    /// carries the entry position for OnPreviewButtonClicked, and unAffiliation picks the channel
    /// to plot.
    /// </summary>
    private Panel NewFileElement(cstar_history_entry_wr hse, string Filename)
    {
      Panel tempPanel = new Panel();
      Label tempLabel = new Label();
      Button tempButton = new Button();

      tempPanel.Size = new Size(150, 200);

      tempButton.Location = new Point(0, 0);
      tempButton.Size = new Size(150, 150);
      tempButton.Click += new System.EventHandler(OnPreviewButtonClicked);
      tempButton.Tag = (int)hse.unPos;

      tempLabel.Location = new Point(0, 150);
      tempLabel.Size = new Size(150, 50);
      tempLabel.TextAlign = ContentAlignment.TopLeft;

      tempButton.Image = GetChromatogramPreview(Filename, (int)hse.unAffiliation, tempButton.Size);

      tempPanel.Controls.Add(tempButton);
      tempPanel.Controls.Add(tempLabel);

      return tempPanel;
    }

    /// <summary>
    /// Reads the whole DAD file; on a nonzero Read result it disposes the three controls it created
    /// and returns null, otherwise it returns a panel showing the sample ID and a plane thumbnail.
    /// No click handler is attached, so DAD thumbnails never change SelectedSingleObjectPos.
    /// </summary>
    private Panel NewDADFileElement(cstar_history_entry_wr hse, string Filename)
    {
      Panel tempPanel = new Panel();
      Label tempLabel = new Label();
      Button tempButton = new Button();

      tempPanel.Size = new Size(150, 200);

      tempButton.Location = new Point(0, 0);
      tempButton.Size = new Size(150, 150);
      tempButton.Tag = (int)hse.unPos;

      tempLabel.Location = new Point(0, 150);
      tempLabel.Size = new Size(150, 50);
      tempLabel.TextAlign = ContentAlignment.TopLeft;

      DADView.DADViewPlan tempPlanView;
      SolbeVo.DADContainer.DADFile ActFile;

      ActFile = new SolbeVo.DADContainer.DADFile();
      if (ActFile.Read(Filename) != 0)
      {
        tempButton.Dispose();
        tempLabel.Dispose();
        tempPanel.Dispose();
        return null;
      }
      
      tempLabel.Text = "SampleID: " + ActFile.m_SampleID;

      tempPlanView = new DADView.DADViewPlan(ActFile);
      // Scales the plane bitmap down to the button's 150x150 size.
      tempButton.Image = tempPlanView.PlaneBitmap.GetThumbnailImage(tempButton.Width, tempButton.Height, null, IntPtr.Zero);

      tempPanel.Controls.Add(tempButton);
      tempPanel.Controls.Add(tempLabel);

      return tempPanel;
    }

    /// <summary>
    /// The Tag is a boxed int set in NewFileElement; if sender is not a Button, "as" yields null,
    /// the Tag access throws and the position falls back to -1.
    /// </summary>
    void OnPreviewButtonClicked(object sender, EventArgs e)
    {
      try
      {
        SelectedSingleObjectPos = (int)((sender as Button).Tag);
      }
      catch (Exception)
      {
        SelectedSingleObjectPos = -1;
      }
    }

    /// <summary>
    /// Loads channel nChannel of the file, plots each sample against time on a ZedGraph pane the
    /// size of the button and renders it to an image. Any exception while loading or drawing
    /// returns the built-in NoPreviewAvailable image instead.
    /// </summary>
    private Image GetChromatogramPreview(string FileName, int nChannel, Size Size)
    {
      try
      {
        LineItem Curve;
        StockPointList PTList = new StockPointList();
        Chromatogram ActFile = ChromContainerControl.LoadChromato(FileName, nChannel);

        GraphPane pane = new GraphPane(new RectangleF(0f, 0f, Size.Width, Size.Height), null, null, null);

        pane.Fill.IsVisible = false;
        pane.Chart.Fill.IsVisible = false;
        pane.Border.IsVisible = false;
        // Scaling fonts and pen widths with the pane size keeps the 12-point axis text in
        // proportion on a 150-pixel image.
        pane.IsFontsScaled = true;
        pane.IsPenWidthScaled = true;
        pane.Title.IsVisible = false;

        pane.YAxis.MajorGrid.IsZeroLine = false;
        pane.YAxis.MajorTic.IsInside = false;
        pane.YAxis.MinorTic.IsInside = false;

        pane.YAxis.MinorTic.IsOpposite = false;
        pane.YAxis.MajorTic.IsOpposite = false;

        pane.XAxis.MajorGrid.IsZeroLine = false;
        pane.XAxis.MajorTic.IsInside = false;
        pane.XAxis.MinorTic.IsInside = false;

        pane.XAxis.MinorTic.IsOpposite = false;
        pane.XAxis.MajorTic.IsOpposite = false;

        pane.XAxis.MajorGrid.IsVisible = true;
        // Dash on/off of 1 draws the light red grid lines as dotted.
        pane.XAxis.MajorGrid.DashOff = 1;
        pane.XAxis.MajorGrid.DashOn = 1;
        pane.XAxis.MinorGrid.IsVisible = true;
        pane.XAxis.MinorGrid.DashOff = 1;
        pane.XAxis.MinorGrid.DashOn = 1;
        pane.XAxis.MajorGrid.Color = Color.FromArgb(255, 200, 200);
        pane.XAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);
        pane.YAxis.MajorGrid.IsVisible = true;
        pane.YAxis.MajorGrid.DashOff = 1;
        pane.YAxis.MajorGrid.DashOn = 1;
        pane.YAxis.MinorGrid.IsVisible = true;
        pane.YAxis.MinorGrid.DashOff = 1;
        pane.YAxis.MinorGrid.DashOn = 1;
        pane.YAxis.MajorGrid.Color = Color.FromArgb(255, 200, 200);
        pane.YAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);

        pane.Chart.Border.IsVisible = false;

        // Axis-Label setzen
        pane.XAxis.Title.Text = "Time in min";
        pane.YAxis.Title.Text = "Intensity in mV";

        // Schriftgroesse der Achsen setzen
        pane.XAxis.Scale.FontSpec.Size = 12;
        pane.XAxis.Title.FontSpec.Size = 12;
        pane.YAxis.Scale.FontSpec.Size = 12;
        pane.YAxis.Title.FontSpec.Size = 12;
        pane.Y2Axis.Scale.FontSpec.Size = 12;
        pane.Y2Axis.Title.FontSpec.Size = 12;

        pane.Legend.Border.IsVisible = false;
        pane.Legend.Fill.IsVisible = false;
        pane.Legend.IsVisible = false;

        // With slirt = 500, sample 120 lands at 500*120/60000 = 1.0 on the minutes axis; casting
        // to long first keeps the product from overflowing int.
        for (int i = 0; i < ActFile.Data.Length; i++)
        {
          PTList.Add(((long)ActFile.Header.slirt * i / 60000.0), (double)ActFile.Data[i]);
        }

        Curve = pane.AddCurve(null, PTList, Color.Black, SymbolType.Default);
        Curve.Line.IsAntiAlias = true;
        // Fixes the x-axis end at the header runtime; AxisChange must run after the curve is added
        // and before GetImage so the remaining scales are computed.
        pane.XAxis.Scale.Max = ActFile.Header.runtime;
        pane.AxisChange();

        return pane.GetImage();
      }
      catch (Exception)
      {
        return RALRONEX.Properties.Resources.NoPreviewAvailable;
      }
    }

    /// <summary>
    /// Runs whenever the dialog's file name text changes; it parses the selection and then rebuilds
    /// every thumbnail.
    /// </summary>
    public override void OnFileNameChanged(string filePath)
    {
      try
      {
        List<cstar_history_entry_wr> hse;
        // Several selected names arrive as quoted names separated by quote-space-quote.
        Regex re = new Regex("\" \"");

        string[] sa = re.Split(filePath);

        SelectedFilenames.Clear();

        // Example: C:\d\"a.cfd" "b.cfd" "c.cfd" splits into C:\d\"a.cfd, b.cfd and c.cfd"; the
        // path becomes C:\d\ and the names are added in the order a.cfd, c.cfd, b.cfd.
        if (sa.Length > 1)
        {
          string[] s0 = sa[0].Split('"');
          string[] s1 = sa[sa.Length - 1].Split('"');

          SelectedFilenames.Add(s0[1]);
          SelectedFilenames.Add(s1[0]);

          SelectedPath = s0[0];

          for (int i = 1; i < sa.Length - 1; i++)
          {
            SelectedFilenames.Add(sa[i]);
          }
        }
        else
        {
          // Adds the separator so that SelectedPath + name rebuilds the full path, as in the
          // multi-name case.
          SelectedPath = Path.GetDirectoryName(filePath) + "\\";
          SelectedFilenames.Add(Path.GetFileName(filePath));
        }

        // Clears the old thumbnails and the old choice before any new thumbnail is built.
        flpFileContent.Controls.Clear();
        SelectedSingleObjectPos = -1;

        // With several files, only the first chromatogram entry of each is shown; files that are
        // not .cfd or have no entries are skipped, and no DAD previews are built.
        if (SelectedFilenames.Count > 1)
        {
          foreach (string file in SelectedFilenames)
          {
            hse = GetChromsInFile(SelectedPath + file);
            if (hse != null && hse.Count > 0)
            {
              flpFileContent.Controls.Add(NewFileElement(hse[0], SelectedPath + file));
            }
          }
        }
        else if (SelectedFilenames.Count > 0)
        {
          // A single file shows every chromatogram entry, followed by its DAD entries.
          hse = GetChromsInFile(SelectedPath + SelectedFilenames[0]);
          if (hse != null)
          {
            foreach (cstar_history_entry_wr Entry in hse)
            {
              flpFileContent.Controls.Add(NewFileElement(Entry, SelectedPath + SelectedFilenames[0]));
            }
          }

          hse = GetDADInFile(SelectedPath + SelectedFilenames[0]);
          if (hse != null)
          {
            foreach (cstar_history_entry_wr Entry in hse)
            {
              flpFileContent.Controls.Add(NewDADFileElement(Entry, SelectedPath + SelectedFilenames[0]));
            }
          }
        }
      }
      catch (Exception)
      {
        // Any failure leaves an empty preview and no chosen entry; SelectedFilenames keeps
        // whatever was parsed before the error.
        flpFileContent.Controls.Clear();
        flpFileContent.Controls.Clear();
        SelectedSingleObjectPos = -1;
      }
    }

    public override void OnFolderNameChanged(string folderName)
    {
      // Empties the dialog's file name whenever the folder changes.
      dlgOpen.FileName = "";
    }

    public override void OnClosingDialog()
    {
      System.GC.Collect();
      base.Dispose();
      // Temp files are deleted only after the collection and disposal above.
      DeleteTempFiles();
    }

    #region Properties
    public bool EnableDADPreview
    {
      get { return bEnableDADPreview; }
      set { bEnableDADPreview = value; }
    }

    /// <summary>
    /// Exposes the underlying OpenFileDialog so callers can read its results or replace it.
    /// </summary>
    public OpenFileDialog OpenFileDlg
    {
      get { return dlgOpen; }
      set { dlgOpen = value; }
    }
    #endregion

    private bool bEnableDADPreview;
  }
}
