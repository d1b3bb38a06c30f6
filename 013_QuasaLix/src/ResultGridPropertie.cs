/*
 * A settings dialog built on MethodGridPropertie that adds a result-header tab and a
 * highlight-colour tab. Most public properties read and write straight through to controls, so
 * InitializeComponent must create them before any property is used. The two font and brush pairs
 * live in fields: the constructor seeds them, and the font buttons replace them only when their
 * dialog returns OK. Each of the three colour buttons holds its colour in its own BackColor, which
 * OnSetupColor edits and the int colour properties expose as ARGB values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace QuasaLix
{
  public class ResultGridPropertie : MethodGridPropertie
  {
    public ResultGridPropertie()
    {
      // Must come first, because the property accessors below dereference the controls created
      // here.
      InitializeComponent();
      // Defaults are 10-point Arial in black for both description and value text, until a setter
      // or font button replaces them.
      _DescriptionFont = new Font("Arial", 10.0f);
      _DescriptionFontBrush = new SolidBrush(Color.Black);
      _ValueFont = new Font("Arial", 10.0f);
      _ValueFontBrush = new SolidBrush(Color.Black);
    }

    public Font DescriptionFont
    {
      get { return _DescriptionFont; }
      set { _DescriptionFont = value; }
    }

    public Brush DescriptionFontBrush
    {
      get { return _DescriptionFontBrush; }
      set { _DescriptionFontBrush = value; }
    }

    public Font ValueFont
    {
      get { return _ValueFont; }
      set { _ValueFont = value; }
    }

    public Brush ValueFontBrush
    {
      get { return _ValueFontBrush; }
      set { _ValueFontBrush = value; }
    }



    #region Mamber Variablen
    TabPage ResultHeaderPage;
    // Font für Sudtanzbezeichnung
    Font _DescriptionFont;
    Brush _DescriptionFontBrush;

    Button ValueFontButt;
    TextBox CalibrationDescriptionEB;
    Label CalibrationTypDesctionLBL;
    TextBox CalculationDescriptionEB;
    Label CaluclationMethodDesctionLBL;
    Label RowHeightUnit;
    NumericUpDown RowHeightNUD;
    Label RowHeightLBL;
    Label label5;
    NumericUpDown ValueXOffsetNUD;
    Label ValueXOffsetLBL;
    Label label3;
    NumericUpDown XOffsetNUD;
    Label XOffesetLBL;
    Label label1;
    NumericUpDown ResultHeaderMarginNUD;
    Label HeaderGridMarginLBL;
    Button DescriptionFontButt;
    Font _ValueFont;
    CheckBox PrintHeaderCB;
    TabPage HighlightPage;
    Label label2;
    private Label label4;
    private Label label6;
    private Button HighButt;
    private Button NormButt;
    private Label label7;
    private Button LowButt;
    Brush _ValueFontBrush;
    #endregion

    #region public Properties
    public string CalculationDescription
    {
      get { return CalculationDescriptionEB.Text; }
      set { CalculationDescriptionEB.Text = value; }
    }

    public string CalibrationDescription
    {
      get { return CalibrationDescriptionEB.Text; }
      set { CalibrationDescriptionEB.Text = value; }
    }

    public float RowHeight
    {
      get { return (float)RowHeightNUD.Value; }
      // The float is cast to decimal. A value outside the NumericUpDown's Minimum and Maximum
      // makes the Value setter throw ArgumentOutOfRangeException. The same holds for the other
      // three numeric setters.
      set { RowHeightNUD.Value = (decimal)value; }
    }

    public float ResultHeaderMargin
    {
      get { return (float)ResultHeaderMarginNUD.Value; }
      set { ResultHeaderMarginNUD.Value = (decimal)value; }
    }

    public float XOffset
    {
      get { return (float)XOffsetNUD.Value; }
      set { XOffsetNUD.Value = (decimal)value; }
    }

    public float ValueXOffset
    {
      get { return (float)ValueXOffsetNUD.Value; }
      set { ValueXOffsetNUD.Value = (decimal)value; }
    }

    public bool PrintHeader
    {
      get { return PrintHeaderCB.Checked; }
      set { PrintHeaderCB.Checked = value; }
    }
    #endregion

    #region uiinitialisation
    /// <summary>
    /// Initialisierung der graphischen Oberfläch
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultGridPropertie));
      System.Drawing.StringFormat headerFormat = new System.Drawing.StringFormat();
      System.Drawing.StringFormat itemFormat = new System.Drawing.StringFormat();
      this.ResultHeaderPage = new System.Windows.Forms.TabPage();
      this.PrintHeaderCB = new System.Windows.Forms.CheckBox();
      this.label5 = new System.Windows.Forms.Label();
      this.ValueXOffsetNUD = new System.Windows.Forms.NumericUpDown();
      this.ValueXOffsetLBL = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.XOffsetNUD = new System.Windows.Forms.NumericUpDown();
      this.XOffesetLBL = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.ResultHeaderMarginNUD = new System.Windows.Forms.NumericUpDown();
      this.HeaderGridMarginLBL = new System.Windows.Forms.Label();
      this.RowHeightUnit = new System.Windows.Forms.Label();
      this.RowHeightNUD = new System.Windows.Forms.NumericUpDown();
      this.RowHeightLBL = new System.Windows.Forms.Label();
      this.CalibrationDescriptionEB = new System.Windows.Forms.TextBox();
      this.CalibrationTypDesctionLBL = new System.Windows.Forms.Label();
      this.CalculationDescriptionEB = new System.Windows.Forms.TextBox();
      this.CaluclationMethodDesctionLBL = new System.Windows.Forms.Label();
      this.ValueFontButt = new System.Windows.Forms.Button();
      this.DescriptionFontButt = new System.Windows.Forms.Button();
      this.HighlightPage = new System.Windows.Forms.TabPage();
      this.label4 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.HighButt = new System.Windows.Forms.Button();
      this.NormButt = new System.Windows.Forms.Button();
      this.label7 = new System.Windows.Forms.Label();
      this.LowButt = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.MainTab.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ItemHeaderHeightNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).BeginInit();
      this.GeneralPage.SuspendLayout();
      this.ResultHeaderPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ValueXOffsetNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.XOffsetNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ResultHeaderMarginNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RowHeightNUD)).BeginInit();
      this.HighlightPage.SuspendLayout();
      this.SuspendLayout();
      // 
      // ColumnPage
      // 
      resources.ApplyResources(this.ColumnPage, "ColumnPage");
      this.ColumnPage.BackgroundImage = null;
      this.ColumnPage.Font = null;
      // 
      // MainTab
      // 
      resources.ApplyResources(this.MainTab, "MainTab");
      this.MainTab.BackgroundImage = null;
      this.MainTab.Controls.Add(this.ResultHeaderPage);
      this.MainTab.Controls.Add(this.HighlightPage);
      this.MainTab.Font = null;
      this.MainTab.Controls.SetChildIndex(this.HighlightPage, 0);
      this.MainTab.Controls.SetChildIndex(this.ResultHeaderPage, 0);
      this.MainTab.Controls.SetChildIndex(this.GeneralPage, 0);
      this.MainTab.Controls.SetChildIndex(this.ColumnPage, 0);
      // 
      // ItemHeaderSizeUnitLBL
      // 
      resources.ApplyResources(this.ItemHeaderSizeUnitLBL, "ItemHeaderSizeUnitLBL");
      this.ItemHeaderSizeUnitLBL.Font = null;
      // 
      // ItemHeaderHeightNUD
      // 
      resources.ApplyResources(this.ItemHeaderHeightNUD, "ItemHeaderHeightNUD");
      this.ItemHeaderHeightNUD.Font = null;
      // 
      // ItemHeaderHeightLBL
      // 
      resources.ApplyResources(this.ItemHeaderHeightLBL, "ItemHeaderHeightLBL");
      this.ItemHeaderHeightLBL.Font = null;
      // 
      // ItemHeightUnitLBL
      // 
      resources.ApplyResources(this.ItemHeightUnitLBL, "ItemHeightUnitLBL");
      this.ItemHeightUnitLBL.Font = null;
      // 
      // ItemHeightNUD
      // 
      resources.ApplyResources(this.ItemHeightNUD, "ItemHeightNUD");
      this.ItemHeightNUD.Font = null;
      // 
      // ItemHeighLBL
      // 
      resources.ApplyResources(this.ItemHeighLBL, "ItemHeighLBL");
      this.ItemHeighLBL.Font = null;
      // 
      // ShowHLinesCB
      // 
      resources.ApplyResources(this.ShowHLinesCB, "ShowHLinesCB");
      this.ShowHLinesCB.BackgroundImage = null;
      this.ShowHLinesCB.Font = null;
      // 
      // ShowVLinesCB
      // 
      resources.ApplyResources(this.ShowVLinesCB, "ShowVLinesCB");
      this.ShowVLinesCB.BackgroundImage = null;
      this.ShowVLinesCB.Font = null;
      // 
      // OKButt
      // 
      resources.ApplyResources(this.OKButt, "OKButt");
      this.OKButt.BackgroundImage = null;
      this.OKButt.Font = null;
      // 
      // CancelButt
      // 
      resources.ApplyResources(this.CancelButt, "CancelButt");
      this.CancelButt.BackgroundImage = null;
      this.CancelButt.Font = null;
      // 
      // GeneralPage
      // 
      resources.ApplyResources(this.GeneralPage, "GeneralPage");
      this.GeneralPage.BackgroundImage = null;
      this.GeneralPage.Font = null;
      // 
      // ResultHeaderPage
      // 
      resources.ApplyResources(this.ResultHeaderPage, "ResultHeaderPage");
      this.ResultHeaderPage.BackgroundImage = null;
      this.ResultHeaderPage.Controls.Add(this.PrintHeaderCB);
      this.ResultHeaderPage.Controls.Add(this.label5);
      this.ResultHeaderPage.Controls.Add(this.ValueXOffsetNUD);
      this.ResultHeaderPage.Controls.Add(this.ValueXOffsetLBL);
      this.ResultHeaderPage.Controls.Add(this.label3);
      this.ResultHeaderPage.Controls.Add(this.XOffsetNUD);
      this.ResultHeaderPage.Controls.Add(this.XOffesetLBL);
      this.ResultHeaderPage.Controls.Add(this.label1);
      this.ResultHeaderPage.Controls.Add(this.ResultHeaderMarginNUD);
      this.ResultHeaderPage.Controls.Add(this.HeaderGridMarginLBL);
      this.ResultHeaderPage.Controls.Add(this.RowHeightUnit);
      this.ResultHeaderPage.Controls.Add(this.RowHeightNUD);
      this.ResultHeaderPage.Controls.Add(this.RowHeightLBL);
      this.ResultHeaderPage.Controls.Add(this.CalibrationDescriptionEB);
      this.ResultHeaderPage.Controls.Add(this.CalibrationTypDesctionLBL);
      this.ResultHeaderPage.Controls.Add(this.CalculationDescriptionEB);
      this.ResultHeaderPage.Controls.Add(this.CaluclationMethodDesctionLBL);
      this.ResultHeaderPage.Controls.Add(this.ValueFontButt);
      this.ResultHeaderPage.Controls.Add(this.DescriptionFontButt);
      this.ResultHeaderPage.Font = null;
      this.ResultHeaderPage.Name = "ResultHeaderPage";
      this.ResultHeaderPage.UseVisualStyleBackColor = true;
      // 
      // PrintHeaderCB
      // 
      resources.ApplyResources(this.PrintHeaderCB, "PrintHeaderCB");
      this.PrintHeaderCB.BackgroundImage = null;
      this.PrintHeaderCB.Font = null;
      this.PrintHeaderCB.Name = "PrintHeaderCB";
      this.PrintHeaderCB.UseVisualStyleBackColor = true;
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Font = null;
      this.label5.Name = "label5";
      // 
      // ValueXOffsetNUD
      // 
      resources.ApplyResources(this.ValueXOffsetNUD, "ValueXOffsetNUD");
      this.ValueXOffsetNUD.Font = null;
      this.ValueXOffsetNUD.Name = "ValueXOffsetNUD";
      // 
      // ValueXOffsetLBL
      // 
      resources.ApplyResources(this.ValueXOffsetLBL, "ValueXOffsetLBL");
      this.ValueXOffsetLBL.Font = null;
      this.ValueXOffsetLBL.Name = "ValueXOffsetLBL";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Font = null;
      this.label3.Name = "label3";
      // 
      // XOffsetNUD
      // 
      resources.ApplyResources(this.XOffsetNUD, "XOffsetNUD");
      this.XOffsetNUD.Font = null;
      this.XOffsetNUD.Name = "XOffsetNUD";
      // 
      // XOffesetLBL
      // 
      resources.ApplyResources(this.XOffesetLBL, "XOffesetLBL");
      this.XOffesetLBL.Font = null;
      this.XOffesetLBL.Name = "XOffesetLBL";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Font = null;
      this.label1.Name = "label1";
      // 
      // ResultHeaderMarginNUD
      // 
      resources.ApplyResources(this.ResultHeaderMarginNUD, "ResultHeaderMarginNUD");
      this.ResultHeaderMarginNUD.Font = null;
      this.ResultHeaderMarginNUD.Name = "ResultHeaderMarginNUD";
      // 
      // HeaderGridMarginLBL
      // 
      resources.ApplyResources(this.HeaderGridMarginLBL, "HeaderGridMarginLBL");
      this.HeaderGridMarginLBL.Font = null;
      this.HeaderGridMarginLBL.Name = "HeaderGridMarginLBL";
      // 
      // RowHeightUnit
      // 
      resources.ApplyResources(this.RowHeightUnit, "RowHeightUnit");
      this.RowHeightUnit.Font = null;
      this.RowHeightUnit.Name = "RowHeightUnit";
      // 
      // RowHeightNUD
      // 
      resources.ApplyResources(this.RowHeightNUD, "RowHeightNUD");
      this.RowHeightNUD.Font = null;
      this.RowHeightNUD.Name = "RowHeightNUD";
      // 
      // RowHeightLBL
      // 
      resources.ApplyResources(this.RowHeightLBL, "RowHeightLBL");
      this.RowHeightLBL.Font = null;
      this.RowHeightLBL.Name = "RowHeightLBL";
      // 
      // CalibrationDescriptionEB
      // 
      resources.ApplyResources(this.CalibrationDescriptionEB, "CalibrationDescriptionEB");
      this.CalibrationDescriptionEB.BackgroundImage = null;
      this.CalibrationDescriptionEB.Font = null;
      this.CalibrationDescriptionEB.Name = "CalibrationDescriptionEB";
      // 
      // CalibrationTypDesctionLBL
      // 
      resources.ApplyResources(this.CalibrationTypDesctionLBL, "CalibrationTypDesctionLBL");
      this.CalibrationTypDesctionLBL.Font = null;
      this.CalibrationTypDesctionLBL.Name = "CalibrationTypDesctionLBL";
      // 
      // CalculationDescriptionEB
      // 
      resources.ApplyResources(this.CalculationDescriptionEB, "CalculationDescriptionEB");
      this.CalculationDescriptionEB.BackgroundImage = null;
      this.CalculationDescriptionEB.Font = null;
      this.CalculationDescriptionEB.Name = "CalculationDescriptionEB";
      // 
      // CaluclationMethodDesctionLBL
      // 
      resources.ApplyResources(this.CaluclationMethodDesctionLBL, "CaluclationMethodDesctionLBL");
      this.CaluclationMethodDesctionLBL.Font = null;
      this.CaluclationMethodDesctionLBL.Name = "CaluclationMethodDesctionLBL";
      // 
      // ValueFontButt
      // 
      resources.ApplyResources(this.ValueFontButt, "ValueFontButt");
      this.ValueFontButt.BackgroundImage = null;
      this.ValueFontButt.Font = null;
      this.ValueFontButt.Name = "ValueFontButt";
      this.ValueFontButt.UseVisualStyleBackColor = true;
      this.ValueFontButt.Click += new System.EventHandler(OnSelectValueFont);
      // 
      // DescriptionFontButt
      // 
      resources.ApplyResources(this.DescriptionFontButt, "DescriptionFontButt");
      this.DescriptionFontButt.BackgroundImage = null;
      this.DescriptionFontButt.Font = null;
      this.DescriptionFontButt.Name = "DescriptionFontButt";
      this.DescriptionFontButt.UseVisualStyleBackColor = true;
      this.DescriptionFontButt.Click += new System.EventHandler(OnSelectDescriptionFont);
      // 
      // HighlightPage
      // 
      resources.ApplyResources(this.HighlightPage, "HighlightPage");
      this.HighlightPage.BackgroundImage = null;
      this.HighlightPage.Controls.Add(this.label4);
      this.HighlightPage.Controls.Add(this.label6);
      this.HighlightPage.Controls.Add(this.HighButt);
      this.HighlightPage.Controls.Add(this.NormButt);
      this.HighlightPage.Controls.Add(this.label7);
      this.HighlightPage.Controls.Add(this.LowButt);
      this.HighlightPage.Controls.Add(this.label2);
      this.HighlightPage.Font = null;
      this.HighlightPage.Name = "HighlightPage";
      this.HighlightPage.UseVisualStyleBackColor = true;
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // HighButt
      // 
      resources.ApplyResources(this.HighButt, "HighButt");
      this.HighButt.BackColor = System.Drawing.Color.Wheat;
      this.HighButt.BackgroundImage = null;
      this.HighButt.Font = null;
      this.HighButt.Name = "HighButt";
      this.HighButt.UseVisualStyleBackColor = false;
      this.HighButt.Click += new System.EventHandler(this.OnSetupColor);
      // 
      // NormButt
      // 
      resources.ApplyResources(this.NormButt, "NormButt");
      this.NormButt.BackColor = System.Drawing.Color.White;
      this.NormButt.BackgroundImage = null;
      this.NormButt.Font = null;
      this.NormButt.Name = "NormButt";
      this.NormButt.UseVisualStyleBackColor = false;
      this.NormButt.Click += new System.EventHandler(this.OnSetupColor);
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // LowButt
      // 
      resources.ApplyResources(this.LowButt, "LowButt");
      this.LowButt.BackColor = System.Drawing.Color.LightBlue;
      this.LowButt.BackgroundImage = null;
      this.LowButt.Font = null;
      this.LowButt.Name = "LowButt";
      this.LowButt.UseVisualStyleBackColor = false;
      this.LowButt.Click += new System.EventHandler(this.OnSetupColor);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Font = null;
      this.label2.Name = "label2";
      // 
      // ResultGridPropertie
      // 
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.Font = null;
      headerFormat.Alignment = System.Drawing.StringAlignment.Far;
      headerFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
      headerFormat.LineAlignment = System.Drawing.StringAlignment.Far;
      headerFormat.Trimming = System.Drawing.StringTrimming.Character;
      this.HeaderFormat = headerFormat;
      this.Icon = null;
      itemFormat.Alignment = System.Drawing.StringAlignment.Far;
      itemFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
      itemFormat.LineAlignment = System.Drawing.StringAlignment.Far;
      itemFormat.Trimming = System.Drawing.StringTrimming.Character;
      this.ItemFormat = itemFormat;
      this.Name = "ResultGridPropertie";
      this.UsedColumnSet = new SaveableColumnGrid.DataColumn[0];
      this.MainTab.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ItemHeaderHeightNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).EndInit();
      this.GeneralPage.ResumeLayout(false);
      this.GeneralPage.PerformLayout();
      this.ResultHeaderPage.ResumeLayout(false);
      this.ResultHeaderPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ValueXOffsetNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.XOffsetNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ResultHeaderMarginNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RowHeightNUD)).EndInit();
      this.HighlightPage.ResumeLayout(false);
      this.HighlightPage.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
    #region EventHandler

    private void OnSelectDescriptionFont(object sender, EventArgs e)
    {
      // Font selection Dlg aufrufen
      FontSelectDialog dlg = new FontSelectDialog();
      // The current font and brush go into the dialog so it opens on them. On Cancel the fields
      // stay as they were.
      dlg.TextFont = _DescriptionFont;
      dlg.TextBrush = _DescriptionFontBrush;
      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        _DescriptionFont = dlg.TextFont;
        _DescriptionFontBrush = dlg.TextBrush;
      }
    }

    private void OnSelectValueFont(object sender, EventArgs e)
    {
      // Font selection Dlg aufrufen
      FontSelectDialog dlg = new FontSelectDialog();
      dlg.TextFont = _ValueFont;
      dlg.TextBrush = _ValueFontBrush;
      // As above, the value font and brush change only when the dialog returns OK.
      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        _ValueFont = dlg.TextFont;
        _ValueFontBrush = dlg.TextBrush;
      }
    }

    private void OnSetupColor(object sender, EventArgs e)
    {
        ColorDialog dlg = new ColorDialog();
        dlg.FullOpen = true;
      // sender is whichever of HighButt, NormButt or LowButt was clicked. Its BackColor is both
      // the starting colour and where the chosen colour is stored, so one handler serves all
      // three.
      dlg.Color = (sender as Control).BackColor;
      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        (sender as Control).BackColor = dlg.Color;
      }
    }

    #endregion
    #region public
    public int LowColor
    {
      // ToArgb packs alpha, red, green and blue into one int; opaque white, the NormButt default,
      // gives -1 (0xFFFFFFFF). The setter rebuilds the colour with FromArgb, so a value read here
      // and written back gives the same colour.
      get { return LowButt.BackColor.ToArgb(); }
      set { LowButt.BackColor = Color.FromArgb(value); }
    }

    public int NormColor
    {
      get { return NormButt.BackColor.ToArgb(); }
      set { NormButt.BackColor = Color.FromArgb(value); }
    }

    public int HighColor
    {
      get { return HighButt.BackColor.ToArgb(); }
      set { HighButt.BackColor = Color.FromArgb(value); }
    }
    #endregion

  }
}
