/*
 * Holds multi-line report text that is measured, wrapped and drawn, either in one piece or row by
 * row across page breaks, and a subclass that builds that text from a method audit-trail file.
 * ReportText splits its text into rows in OnPrintBegin. On the first Print call, when a Graphics
 * is available, it rewraps long rows by an average character width and corrects the height. Print
 * returns the index of the first row that did not fit, and a later call given that int as
 * ContinuePrintData resumes from that row. ReportMethodHistory parses XML entries into a TreeNode
 * hierarchy, flattens it into indented lines and assigns the result to Text, and it becomes
 * printable only after its file loads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Xml;


namespace QuasaLix
{
  /// <summary>
  /// ReportText Class of managed printing framework (cpm).
  /// 
  /// - show and print multi-line text,
  /// - cpm report class.
  /// </summary>
  /// 
  [XmlInclude(typeof(ReportMethodHistory))]
  public class ReportText : RoundedRectangleReport, ReportFont
  {
    /// <summary>
    /// Measured with the current font; its width divided by its character count gives the average
    /// character width that decides where long rows are cut.
    /// </summary>
    private const string _AverageCharacterString = "Sample Measure String @\\/@>"; // used for length of rows in paper

    private string _Text;
    private Font _TextFont;
    private Brush _TextBrush;
    /// <summary>
    /// Rows actually printed: set from _Text in OnPrintBegin and possibly rewrapped by the first
    /// Print call; null until printing begins.
    /// </summary>
    private String[] _PrintString;

    /// <summary>
    /// Set by OnPrintBegin and cleared on the first Print call, so wrapping runs once per print
    /// run, and only when a Graphics is available for measuring.
    /// </summary>
    private bool _bNeedLengthCorrection;
    private float fFontBrushGradientRotationAngel;


    public ReportText()
      : base()        // this will construct base class
    {
      _Text = "";
      _PrintString = null;
      // Defaults are Arial 10 in black with empty text, so a new instance prints a single empty
      // row.
      _TextFont = new Font("Arial", 10);
      _TextBrush = Brushes.Black;
      _bNeedLengthCorrection = false;
    }


    /// <summary>
    /// Returns if report should be splitted on page break.
    /// The reports override this method.
    /// </summary>
    /// <returns>True if so.</returns>
    public override bool IsPrintSplitable
    {
      // report text can be split on page break
      get
      {
        // Print can stop partway through and return a row index, so this report may continue on a
        // later page.
        return true;
      }
    }


    /// <summary>
    /// This method will set the report control specified by framework attribute,
    /// to set own report control the method can be override.
    /// </summary>
    protected override void
    MoreDisignerLoadings()
    {
      // Each ReportText gets its own ReportTextControl bound to this instance.
      ReportControl = new ReportTextControl(this);
    }


    /// <summary>
    /// Prepare data for print 
    /// </summary>
    public override void OnPrintBegin()
    {
      base.OnPrintBegin();
      // Rows are cut only at '\n' here, because width-based wrapping must wait for Print to supply
      // a Graphics for measuring. The height set here is rows times the font height times 0.3527,
      // and it can only grow after wrapping.
      _PrintString = _Text.Split('\n');
      _bNeedLengthCorrection = true;
      Bounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, _PrintString.Length * _TextFont.GetHeight() * 0.3527F);    // GetHeight() includes the linespacing !
    }


    /// <summary>
    /// This method will draw the content of report, called by framework. The method can 
    /// be overriden by reportvalue, the base method must be called first for correct
    /// status order.
    /// </summary>
    /// <returns>If not null, the first not printed print part (row).</returns>
    public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
    {
      if (_bNeedLengthCorrection)
      {
        _bNeedLengthCorrection = false;
        // Example: if the 27-character sample measures 67.5 wide, the average is 2.5, and a Bounds
        // width of 100 allows 40 characters per row.
        float fWMmAverageCharacter = g.MeasureString(_AverageCharacterString, _TextFont).Width / _AverageCharacterString.Length;
        int nMaxAverageCharactersPerRow = (int)(Bounds.Width / fWMmAverageCharacter);
        // A width narrower than one average character gives zero, and the rows are then left as
        // OnPrintBegin split them.
        if (nMaxAverageCharactersPerRow > 0)
        {
          List<string> NewString = new List<string>(_PrintString.Length);

          foreach (string a in _PrintString)
          {
            // Rows shorter than the limit are kept as they are; a row of exactly the limit goes
            // through the cutting loop but still comes out as a single row.
            if (a.Length < nMaxAverageCharactersPerRow)
              NewString.Add(a);
            else
            {
              string s = "";
              for (int i = 0; i < a.Length; i++)
              {
                // Cutting is by character count, not at word boundaries: with a limit of 40, a
                // 95-character row without leading spaces becomes rows of 40, 40 and 15.
                if (s.Length < nMaxAverageCharactersPerRow)
                  s += a[i];
                else
                {
                  // Counts the leading spaces of the row just cut, so each continuation row starts
                  // with the same indent and indented text stays aligned.
                  int nStartWhite = 0;
                  for (int j = 0; j < s.Length; j++)
                  {
                    if (s[j] != ' ')
                      break;
                    nStartWhite++;
                  }
                  NewString.Add(s);
                  s = "";
                  for (int k = 0; k < nStartWhite; k++)
                    s += " ";
                  s += a[i];
                }
              }
              if (s.Length > 0)
                NewString.Add(s);
            }
          }
          _PrintString = NewString.ToArray();
          // The height is recomputed from the wrapped row count, so the fit test below uses the
          // real size.
          Bounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, _PrintString.Length * _TextFont.GetHeight() * 0.3527F);    // GetHeight() includes the linespacing !
        }
      }

      // default on complete print text
      float fRowHight = _TextFont.GetHeight() * 0.3527F;
      // Full height of all rows at the scaled font height; used to test whether the whole text
      // fits above fPrintEnd.
      float fHight = _PrintString.Length * fRowHight;
      // When printing starts at the first row and everything fits above fPrintEnd, the whole text
      // is drawn in one call. The unsplit _Text is wrapped by DrawString itself inside the rectangle.
      if (!(ContinuePrintData is int) && CorrectedPrintLocation.Y + fHight <= fPrintEnd)
      {
        g.DrawString(_Text, _TextFont, _TextBrush, new RectangleF(CorrectedPrintLocation.X, CorrectedPrintLocation.Y, Bounds.Width, fHight));
        return null;
      }

      // print last part only, maybe one row left
      int nFirstRowToPrint = 0;
      // On a continuation call the int is the first unprinted row returned earlier, and Bounds
      // moves to the new location with the height of the remaining rows only.
      if (ContinuePrintData is int)
      {
        nFirstRowToPrint = (int)ContinuePrintData;
        Bounds = new RectangleF(CorrectedPrintLocation.X, CorrectedPrintLocation.Y, Bounds.Width, fRowHight * (_PrintString.Length - nFirstRowToPrint));
      }
      for (int i = nFirstRowToPrint; i < _PrintString.Length; i++)
      {
        // Both branches test whether the top of row i lies at or above fPrintEnd; only the top of
        // the row is checked, not its bottom. Example: Y 250, row height 5 and fPrintEnd 270 draw
        // rows 0 to 4 (tops 250 to 270) and return 5.
        if ((nFirstRowToPrint == 0 ? CorrectedPrintLocation.Y : 0) + (i - nFirstRowToPrint) * fRowHight <= fPrintEnd - (nFirstRowToPrint == 0 ? 0 : CorrectedPrintLocation.Y))
        {
          g.DrawString(_PrintString[i], _TextFont, _TextBrush,
            new PointF(CorrectedPrintLocation.X, CorrectedPrintLocation.Y + (i - nFirstRowToPrint) * fRowHight));
        }
        else
          return i;
      }
      // return null if complete print, else the first row left not printed
      return null;
    }


    /// <summary>
    /// This method will draw the content of report, called by framework. The method can 
    /// be overriden by reportvalue, the base method must be called first for correct
    /// status order.
    /// </summary>
    public override void MoreDrawings(Graphics g, float fScaling, float fPaperScreenScaling)
    {
      // On screen the whole text is drawn unsplit into the scaled bounds, with the font scaled by
      // fPaperScreenScaling, so the preview does not use the row wrapping done for printing.
      RectangleF ScaledRect = BaseReport.ScaleRect(Bounds, fScaling);
      Font ScaledFont = BaseReport.ScaleFont(fPaperScreenScaling, _TextFont);
      g.DrawString(_Text, ScaledFont, _TextBrush, ScaledRect);
    }


    // ------- ReportFont implementation ----------------
    
    /// <summary>
    /// Text to print.
    /// </summary>
    [XmlIgnore]
    public string Text
    {
      // Text is XmlIgnore and no other member here serializes it, so it is not part of this
      // class's XML form; ReportMethodHistory sets it from a loaded file.
      get { return _Text; }
      set { _Text = value; }
    }
    

    /// <summary>
    /// Font value.
    /// </summary>
    [XmlIgnore]
    public Font ReportFont
    {
      // The font is persisted through XmlSerialFont instead of this property.
      get { return _TextFont; }
      set { _TextFont = value; }
    }


    /// <summary>
    /// Font brush value.
    /// </summary>
    [XmlIgnore]
    public Brush ReportFontBrush
    {
      get { return _TextBrush; }
      set { _TextBrush = value; }
    }


    /// <summary>
    /// Font brush rotation angel.
    /// </summary>
    [XmlIgnore]
    public float FontBrushGradientRotationAngel
    {
      // Kept so that the gradient angle can be written and restored together with the brush
      // through XmlSerialFontFill.
      get { return fFontBrushGradientRotationAngel; }
      set { fFontBrushGradientRotationAngel = value; }
    }


    [XmlElement("TextFont")]
    public FontSerializer XmlSerialFont
    {
      // Each get builds a fresh FontSerializer from the current font; the setter replaces the font
      // with the one the serializer makes.
      get { return new FontSerializer(_TextFont); }
      set { _TextFont = value.MakeFont(); }
    }

    [XmlElement("TextFill")]
    public BrushSerializer XmlSerialFontFill
    {
      get { return new BrushSerializer(_TextBrush, fFontBrushGradientRotationAngel); }
      set
      {
        // The angle is stored before the brush is created, mirroring the getter, which passes both
        // brush and angle to BrushSerializer.
        fFontBrushGradientRotationAngel = value.Angel;
        _TextBrush = value.CreateBrush();
      }
    }
  }




  /// <summary>
  /// ReportMethodHistory Class of managed printing framework (cpm).
  /// 
  /// - show and print the audit trail of a method as text,
  /// - cpm report class.
  /// </summary>
  /// 
  public class ReportMethodHistory : ReportText
  {
    /// <summary>
    /// Printable returns this flag, which stays false until LoadMethodHistory has loaded a file.
    /// </summary>
    private bool _bPrintable;


    public ReportMethodHistory()
      : base()        // this will construct base class
    {
      _bPrintable = false;
    }



    public override bool Printable
    {
      // is reportvalue printable
      get
      {
        return _bPrintable;
      }
    }



    public void LoadMethodHistory(string FileName)
    {
      // lade fiel und fülle audit trail
      List<TreeNode> Nodes = new List<TreeNode>();
      // Reset first, so a null name or a file that fails to load leaves the report not printable;
      // Text is not cleared in those cases and keeps any earlier value.
      _bPrintable = false;
      if (FileName != null)
      {
        SolbeVo.Method.MethodAuditTrail Container = new SolbeVo.Method.MethodAuditTrail();
        try
        {
          Container.Load(FileName);
          // Printable as soon as the file loads, even if no MethodHistory node exists; in that
          // case the method returns and Text stays unchanged.
          _bPrintable = true;          // jetzt ist print möglich

          if (Container.AuditTrail.SelectSingleNode("MethodHistory") == null)
            return;
          XmlNode Knoten = Container.AuditTrail.SelectSingleNode("MethodHistory");

          // newest entry first
          for (int n = Knoten.ChildNodes.Count - 1; n >= 0; n--)
          {
            XmlNode Entry = Knoten.ChildNodes[n];
            // Each entry has its own try: one that throws before Nodes.Add is dropped, while one
            // that throws later keeps its node with whatever children were already added. Entry
            // names not handled below are ignored.
            try
            {
              TreeNode Node;
              if (Entry.Name == "calib")
              {
                // The image indices passed to TreeNode play no part in the flattened text. A
                // calibration entry is listed only if it has a typ attribute; a typ that matches
                // no constant leaves the label empty before time and user are appended.
                Node = new TreeNode("", 1, 1);
                if (Entry.Attributes["typ"] != null)
                {
                  int nTyp = int.Parse(Entry.Attributes["typ"].InnerText);
                  if (nTyp == SolbeVo.Method.MethodContainer.CALIBRATION_ONEPOINT)
                    Node.Text = GetResourceString("AuditCalibrationOnePoint");
                  else if (nTyp == SolbeVo.Method.MethodContainer.CALIBRATION_AVERAGE)
                    Node.Text = GetResourceString("AuditCalibrationAverage");
                  else if (nTyp == SolbeVo.Method.MethodContainer.CALIBRATION_MULTI)
                    Node.Text = GetResourceString("AuditCalibrationMulti");
                  AppendTime(Node, Entry);
                  AppendUser(Node, Entry, "AuditExecutedFrom");
                  Nodes.Add(Node);

                  XmlNodeList AffectedFiles = Entry.SelectNodes("aff");
                  if (AffectedFiles != null)
                  {
                    foreach (XmlNode AffectedFile in AffectedFiles)
                      Node.Nodes.Add(GetResourceString("AuditCalibrationFile") + AffectedFile.InnerText);
                  }
                }
              }
              else if (Entry.Name == "extract")
              {
                // Only the file name part of the f path is shown; without f, a '?' is appended.
                Node = new TreeNode(GetResourceString("AuditExtracted"), 4, 4);
                if (Entry.Attributes["f"] != null)
                  Node.Text += Path.GetFileName(Entry.Attributes["f"].InnerText);
                else
                  Node.Text += "?";
                AppendTime(Node, Entry);
                Nodes.Add(Node);
              }
              else if (Entry.Name == "sg" || Entry.Name == "spt" || Entry.Name == "stt")
              {
                Node = new TreeNode("", 5, 5);
                if (Entry.Name == "sg")
                  Node.Text = GetResourceString("AuditSignumGeneral");
                if (Entry.Name == "spt")
                  Node.Text = GetResourceString("AuditSignumPeakTable");
                if (Entry.Name == "stt")
                  Node.Text = GetResourceString("AuditSignumTimeTable");
                if (Entry.Attributes["sgnm"] != null)
                  Node.Nodes.Add("Signum: " + Entry.Attributes["sgnm"].InnerText);
                AppendTime(Node, Entry);
                AppendUser(Node, Entry, "AuditSignumFrom");
                Nodes.Add(Node);
              }
              else if (Entry.Name == "created")
              {
                Node = new TreeNode(GetResourceString("AditCreated"), 4, 4);
                AppendTime(Node, Entry);
                Nodes.Add(Node);
              }
              else if (Entry.Name == "comment")
              {
                Node = new TreeNode(GetResourceString("AuditComment"), 6, 6);
                if (Entry.Attributes["txt"] != null)
                  Node.Nodes.Add(Entry.Attributes["txt"].InnerText);
                AppendTime(Node, Entry);
                AppendUser(Node, Entry, "AuditSignumFrom");
                Nodes.Add(Node);
              }
              else if (Entry.Name == "d")
              {
                // The text is built as part 1, the p1 date in short form, the time in brackets,
                // then part 2 with the quoted user.
                Node = new TreeNode(GetResourceString("AuditCleanUpPart1"), 2, 2);
                if (Entry.Attributes["p1"] != null)
                  Node.Text += DateTime.FromBinary(long.Parse(Entry.Attributes["p1"].InnerText)).ToShortDateString();
                AppendTime(Node, Entry);
                if (Entry.Attributes["u"] != null)
                  Node.Text += GetResourceString("AuditCleanUpPart2") + "\"" + Entry.Attributes["u"].InnerText + "\"";
                Nodes.Add(Node);
              }
              else if (Entry.Name == "cr")
              {
                // Here the time is written after its own label rather than through AppendTime. A
                // change that throws stops the remaining changes of this entry, but the entry
                // itself has already been added.
                Node = new TreeNode("", 0, 0);
                if (Entry.Attributes["t"] != null)
                  Node.Text += GetResourceString("AuditChangeEntryPart1") + DateTime.FromBinary(long.Parse(Entry.Attributes["t"].InnerText)).ToString();
                if (Entry.Attributes["u"] != null)
                  Node.Text += GetResourceString("AuditChangeEntryPart2") + "\"" + Entry.Attributes["u"].InnerText + "\"";
                Nodes.Add(Node);

                XmlNodeList Changes = Entry.SelectNodes("ci");
                try
                {
                  foreach (XmlNode Change in Changes)
                    AddChangeNode(Node, Change);
                }
                catch (Exception)
                {
                }
              }
            }
            catch (Exception)
            {
            }
          }

          // Example: node A with child B, which has child C, yields A, then B indented four spaces
          // after an arrow, then C indented eight, one per line.
          string sText = "";
          for (int r = 0; r < Nodes.Count; r++)
            sText += GetNodeText(Nodes[r], 0);
          Text = sText;
        }
        catch (Exception)
        {
        }
      }
    }



    private void AppendTime(TreeNode Node, XmlNode Entry)
    {
      // t holds a DateTime in the binary form read by DateTime.FromBinary; a non-numeric value
      // throws, which the per-entry handler in LoadMethodHistory catches.
      if (Entry.Attributes["t"] != null)
        Node.Text += " (" + DateTime.FromBinary(long.Parse(Entry.Attributes["t"].InnerText)).ToString() + ")";
    }



    private void AppendUser(TreeNode Node, XmlNode Entry, string sResourceKey)
    {
      // The user name is quoted after a localized label chosen by the caller, such as
      // AuditExecutedFrom or AuditSignumFrom.
      if (Entry.Attributes["u"] != null)
        Node.Text = Node.Text + " " + GetResourceString(sResourceKey) + " \"" + Entry.Attributes["u"].InnerText + "\"";
    }



    private void AddChangeNode(TreeNode Parent, XmlNode Change)
    {
      // Without an a attribute the change node keeps empty text but is still added.
      TreeNode ChangeNode = new TreeNode("");
      if (Change.Attributes["a"] != null)
        FillChangeText(ChangeNode, Change);

      // group changes by channel
      if (Change.Attributes["c"] != null)
      {
        // Channels are stored zero-based and shown one-based: c="0" creates a node named c0
        // labeled Channel 1. The lookup by Name reuses that node, so one entry's changes for a
        // channel share one node. A non-integer c throws to the caller and ends this entry's
        // change list.
        string sChannelKey = "c" + Change.Attributes["c"].InnerText;
        if (Parent.Nodes[sChannelKey] == null)
        {
          TreeNode ChannelNode = new TreeNode(GetResourceString("Channel") + " " + (int.Parse(Change.Attributes["c"].InnerText) + 1).ToString());
          ChannelNode.Name = sChannelKey;
          Parent.Nodes.Add(ChannelNode);
        }
        Parent.Nodes[sChannelKey].Nodes.Add(ChangeNode);
      }
      else
        Parent.Nodes.Add(ChangeNode);
    }



    private void FillChangeText(TreeNode Node, XmlNode Change)
    {
      // The number is cast to the enum directly; for a value the enum does not define, ToString
      // gives its digits, so the resource key becomes Audit followed by the number.
      SolbeVo.Method.MethodAuditTrail.MethodAktion Aktion = (SolbeVo.Method.MethodAuditTrail.MethodAktion)int.Parse(Change.Attributes["a"].InnerText);
      string sResourceKey = "Audit" + Aktion.ToString();

      switch ((int)Aktion)
      {
        case 0:
        case 1:
        case 2:
        case 3:
        case 4:
        case 6:
        case 7:
        case 8:
        case 9:
        case 10:
        case 11:
        case 12:
        case 13:
        case 14:
        case 100:
        case 101:
        case 102:
        case 103:
        case 104:
        case 105:
        case 106:
        case 107:
        case 108:
        case 302:
        case 303:
        case 304:
        case 305:
        case 306:
        case 307:
          Node.Text = GetResourceString(sResourceKey);
          if (Change.Attributes["p1"] != null)
          {
            Node.Text += " ";
            // Compared in upper case, so true, True and TRUE all become the localized Yes; any
            // other p1 is shown as written.
            switch (Change.Attributes["p1"].InnerText.ToUpper())
            {
              case "TRUE":
                Node.Text += GetResourceString("Yes");
                break;
              case "FALSE":
                Node.Text += GetResourceString("No");
                break;
              default:
                Node.Text += Change.Attributes["p1"].InnerText;
                break;
            }
          }
          break;

        case 110:
          Node.Text = GetResourceString(sResourceKey);
          // Each i child adds a row with time, integration function and parameter; a child missing
          // p1, p2 or p3, or with a non-integer p2, is skipped on its own.
          foreach (XmlNode Item in Change.SelectNodes("i"))
          {
            try
            {
              Node.Nodes.Add(GetResourceString("AuditTime") + " " + Item.Attributes["p1"].InnerText + "; " +
                GetResourceString("AuditFunction") + " " + IntegrationParameterString(int.Parse(Item.Attributes["p2"].InnerText)) +
                "; Parameter " + Item.Attributes["p3"].InnerText);
            }
            catch (Exception)
            {
            }
          }
          break;

        case 200:
        case 201:
        case 202:
          Node.Text = GetResourceString(sResourceKey);
          // The label is followed by the time label and p1, then the LC function name from p2,
          // then up to four parameters p3 to p6 in brackets; p4 to p6 appear only when p3 exists.
          if (Change.Attributes["p1"] != null)
            Node.Text = Node.Text + " " + GetResourceString("AuditTime") + "; " + Change.Attributes["p1"].InnerText;
          Node.Text += " ";
          if (Change.Attributes["p2"] != null)
            Node.Text += LCFuntionTypToString(int.Parse(Change.Attributes["p2"].InnerText));
          if (Change.Attributes["p3"] != null)
          {
            Node.Text += "; Parameter( ";
            Node.Text += Change.Attributes["p3"].InnerText;
            if (Change.Attributes["p4"] != null)
              Node.Text += ", " + Change.Attributes["p4"].InnerText;
            if (Change.Attributes["p5"] != null)
              Node.Text += ", " + Change.Attributes["p5"].InnerText;
            if (Change.Attributes["p6"] != null)
              Node.Text += ", " + Change.Attributes["p6"].InnerText;
            Node.Text += ")";
          }
          break;

        case 300:
          Node.Text = GetResourceString(sResourceKey);
          if (Change.Attributes["p1"] != null)
            Node.Text += " " + CalculationBaseToString(int.Parse(Change.Attributes["p1"].InnerText));
          break;

        case 301:
          Node.Text = GetResourceString(sResourceKey);
          if (Change.Attributes["p1"] != null)
            Node.Text += " " + CalculationMethodToString(int.Parse(Change.Attributes["p1"].InnerText));
          break;

        case 308:
        case 309:
          Node.Text = GetResourceString(sResourceKey) + " ";
          if (Change.Attributes["p1"] != null)
            Node.Text += Change.Attributes["p1"].InnerText;
          break;

        case 310:
        case 311:
        case 313:
        case 314:
        case 315:
        case 316:
        case 317:
        case 318:
          Node.Text = GetResourceString(sResourceKey) + " ";
          // The value p2 is shown with peak p1 only when both exist; otherwise the label and a
          // trailing space remain.
          if (Change.Attributes["p1"] != null && Change.Attributes["p2"] != null)
          {
            Node.Text += Change.Attributes["p2"].InnerText + " (Peak:";
            Node.Text += Change.Attributes["p1"].InnerText + ")";
          }
          break;

        case 312:
          Node.Text = GetResourceString(sResourceKey) + " ";
          if (Change.Attributes["p1"] != null && Change.Attributes["p2"] != null && Change.Attributes["p3"] != null)
          {
            Node.Text += Change.Attributes["p3"].InnerText + " (Peak:";
            Node.Text += Change.Attributes["p1"].InnerText + "; Level ";
            try
            {
              // p2 is a zero-based level shown one-based, e.g. 0 as Level 1; a non-integer p2 is
              // shown as written.
              Node.Text += (int.Parse(Change.Attributes["p2"].InnerText) + 1).ToString() + ")";
            }
            catch (Exception)
            {
              Node.Text += Change.Attributes["p2"].InnerText + ")";
            }
          }
          break;

        default:
          // Values outside every case list, such as 5, get no resource text: the enum name is
          // appended to the still empty node text.
          Node.Text += Aktion.ToString();
          break;
      }
    }



    private string GetNodeText(TreeNode t, int nMyLevel)
    {
      // Each child line is indented four spaces per nesting level plus one and prefixed with an
      // arrow; the recursion goes to any depth.
      string sReturn = t.Text + "\n";

      for (int i = 0; i < t.Nodes.Count; i++)
      {
        for (int j = 0; j < nMyLevel + 1; j++)
          sReturn += "    ";
        sReturn += "→" + GetNodeText(t.Nodes[i], nMyLevel + 1);
      }

      return sReturn;
    }



    private string IntegrationParameterString(int nParameter)
    {
      // Checked one by one against the Integration values; an unknown parameter yields an empty
      // string, which leaves the function part of the row blank.
      if (nParameter == SolbeVo.Method.Integration.HORIZONTAL)
        return GetResourceString("IntegrationParameterHorizontal");
      if (nParameter == SolbeVo.Method.Integration.INTEGRATEINHIBIT)
        return GetResourceString("IntegrationParameterIntegrationInhibit");
      if (nParameter == SolbeVo.Method.Integration.MAXBASELINELEVEL)
        return GetResourceString("IntegrationParameterMaxBaselineLevel");
      if (nParameter == SolbeVo.Method.Integration.NEGATIVPEAK)
        return GetResourceString("IntegrationParameterNegativePeak");
      if (nParameter == SolbeVo.Method.Integration.NOVALLEY)
        return GetResourceString("IntegrationParameterNoValley");
      if (nParameter == SolbeVo.Method.Integration.PEAKPARAMETER)
        return GetResourceString("IntegrationParameterPeakParameter");
      if (nParameter == SolbeVo.Method.Integration.SKIMRATIO)
        return GetResourceString("IntegrationParameterSkimratio");
      if (nParameter == SolbeVo.Method.Integration.SLOPESENSITIVITY)
        return GetResourceString("IntegrationParameterSlopesens");
      if (nParameter == SolbeVo.Method.Integration.VALLEYVALLEY)
        return GetResourceString("IntegrationParameterValleyValley");
      return "";
    }



    private string LCFuntionTypToString(int nTyp)
    {
      // Values 0 to 10 map to localized LC function names; any other value yields an empty string.
      switch (nTyp)
      {
        case 0:
          return GetResourceString("LCFuncNothing");
        case 1:
          return GetResourceString("LCFuncPumpStop");
        case 2:
          return GetResourceString("LCFuncPumpSolvents");
        case 3:
          return GetResourceString("LCFuncPumpValue");
        case 4:
          return GetResourceString("LCFuncMin");
        case 5:
          return GetResourceString("LCFuncMax");
        case 6:
          return GetResourceString("LCFuncDetectorRange");
        case 7:
          return GetResourceString("LCFuncDetectorWave");
        case 8:
          return GetResourceString("LCFuncDetectorZero");
        case 9:
          return GetResourceString("LCFuncEvent");
        case 10:
          return GetResourceString("LCFuncValve");
        default:
          return "";
      }
    }



    private string CalculationBaseToString(int nBase)
    {
      // Any value other than AREA, including unknown ones, is shown as height.
      if (nBase == SolbeVo.Method.Calculation.AREA)
        return GetResourceString("CalculationBaseArea");
      return GetResourceString("CalculationBaseHeight");
    }



    private string CalculationMethodToString(int nMethod)
    {
      // A method that matches none of these yields an empty string, so the audit line shows only
      // its label.
      if (nMethod == SolbeVo.Method.Calculation.INTERNAL_STANDARD)
        return GetResourceString("CalculationMethodIntStd");
      if (nMethod == SolbeVo.Method.Calculation.EXTERNAL_STANDARD)
        return GetResourceString("CalculationMethodExtStd");
      if (nMethod == SolbeVo.Method.Calculation.PERCENT)
        return GetResourceString("CalculationMethodPercent");
      if (nMethod == SolbeVo.Method.Calculation.NORMALISATION)
        return GetResourceString("CalculationMethodNormalization");
      return "";
    }
  }
}
