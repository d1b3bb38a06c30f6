/*
 * Plots one slice of diode-array data from a DADFile as a Windows Forms control: either a
 * chromatogram, which is intensity over time at one fixed wavelength, or a spectrum, which is
 * intensity over wavelength at one fixed time. The constructor builds a per-diode wavelength
 * table. OnResize derives the plot rectangle DataRect from the margins. CalcualteChromPoints or
 * CalcualteSpeccPoints then map data to pixel points and thin them through FilterPositionArray,
 * and OnPaint draws frame, axes, curve, cursor and zoom box from that shared state. Mouse and key
 * handlers zoom the scales (Shift plus drag), reset them (right click) or drag a cursor that
 * raises FixedWaveTimeChanged.
 */
namespace DADView
{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolbeVo.DADContainer;


// ViewTyp and ViewSyle are built from ViewTypes.cs, CoordBeginning from CoordBeginning.cs.

public class ChromSpecView : System.Windows.Forms.UserControl
{

/// <summary>
/// Chooses which of the two plots is computed and drawn. Nearly every mapping and caption method
/// branches on it.
/// </summary>
private ViewTyp View;
private ViewSyle Orientation;
private CoordBeginning PointOfOrigin;

private System.ComponentModel.IContainer components = null;



/// <summary>used distances for drawing </summary>
private short SpaceX1 = 50, SpaceX2 = 50, SpaceY1 = 50, SpaceY2 = 50;

/// <summary>used counts of nDash marks </summary>
private int nDashCountX = 10, nDashCountY = 10, nDashCountSize = 4;

/// <summary>used spaces for drawing </summary>
private int nSpaceBetweenDashAxeCaptionX = 2, nSpaceBetweenDashAxeCaptionY = 4;

/// <summary>used captions </summary>
private string UnitsX = "[nm]", UnitsY = "[mV]";

private DADFile DADData = null;

/// <summary>
/// Plot area in control pixels, inset from the control edges by SpaceLeft, SpaceTop, SpaceRight and
/// SpaceButtom. It is set only in OnResize and is empty until the first resize.
/// </summary>
private Rectangle DataRect;

/// <summary>
/// Pixel span that GetXOnTime maps the whole X scale onto. Both point calculators set it before
/// they map any point.
/// </summary>
private int nLastDashOnXAxePos = 0;

private bool bDataScalingByWidth = false;

/// <summary>
/// One flag per point, reused by FilterPositionArray to mark points that are dropped. The
/// constructor sizes it to the larger of the chromatogram and spectrum counts.
/// </summary>
private bool[] Filter;

/// <summary>
/// Scale ranges in data units: minutes or wavelength on X, intensity on Y. fViewWave is the fixed
/// wavelength of a chromatogram and fViewTime the fixed time of a spectrum. The X range stays 0
/// until a caller or a right click sets it, and while fScaleXMax is 0 no points are computed.
/// </summary>
private float fScaleXMin, fScaleXMax, fScaleYMin, fScaleYMax, fViewTime, fViewWave;

private Font AxeCaptionFont;

private SolidBrush AxeCaptionBrush;

private Pen AxePen;

private Pen ChromPen;

/// <summary>
/// Clip region for the curve, rebuilt from DataRect on each accepted resize.
/// </summary>
private Region ClippReg;

private Brush ChromBackground;

/// <summary>
/// Pixel points of the current curve, already thinned by FilterPositionArray.
/// </summary>
private Point[] ViewPoints;

/// <summary>
/// Last pointer position while the cursor is dragged. Only X is used for the cursor line and its
/// label.
/// </summary>
private Point ViewCursor;

private bool bAutoSizeDashes = false;

/// <summary>
/// True between a left mouse-down and mouse-up while cursor changes are enabled and no zoom is
/// running.
/// </summary>
private bool bIsDrivingViewCursor;

private bool bIsDrivingPointViewCursor;

private bool bEnableChangingViewCursor;

private bool bShowViewCursor;

/// <summary>
/// Raised while the cursor is dragged. A spectrum passes the X value as the first argument, a
/// chromatogram as the second, and the other argument is 0.
/// </summary>
public event OnFixedWaveTimeChanged FixedWaveTimeChanged;

/// <summary>
/// Zoom box in control pixels. X and Y are set on mouse-down, and Width and Height follow the
/// pointer, so they can be negative.
/// </summary>
private Rectangle ZoomRect;

/// <summary>
/// Set only while Shift is held and the orientation is horizontal. Only then does a mouse-down
/// start a zoom.
/// </summary>
private bool bEnableZoom = false;

private bool bIsZooming;

private bool bUsePercentYScale = false;

/// <summary>
/// Wavelength of each diode, indexed by diode number, filled once in the constructor.
/// </summary>
private float[] _WaveLegth;

#region Properties

/// <summary>
/// When set, DrawYAxe shows Y labels as a percentage of the current Y range instead of raw
/// intensity.
/// </summary>
public bool UsePercentYScale
{
    get
    {
        return bUsePercentYScale;
    }
    set
    {
        bUsePercentYScale = value;
    }
}

/// <summary>
/// When set, the X data span equals DataRect.Width. Otherwise it is rounded down to a whole number
/// of tick spacings.
/// </summary>
public bool DataScalingByWidth
{
    get
    {
        return bDataScalingByWidth;
    }
    set
    {
        bDataScalingByWidth = value;
    }
}

public bool ShowViewCursor
{
    get
    {
        return bShowViewCursor;
    }
    set
    {
        bShowViewCursor = value;
    }
}

public bool EnableChangingViewCursor
{
    get
    {
        return bEnableChangingViewCursor;
    }
    set
    {
        bEnableChangingViewCursor = value;
    }
}

public bool AutoSizeDashes
{
    get
    {
        return bAutoSizeDashes;
    }
    set
    {
        bAutoSizeDashes = value;
    }
}

/// <summary>
/// The four scale setters only repaint. ViewPoints keeps the pixels from the last point
/// calculation, so the axis labels change at once but the curve changes only after the next
/// recalculation.
/// </summary>
public float ScaleYMax
{
    get
    {
        return fScaleYMax;
    }
    set
    {
        fScaleYMax = value;
        this.Invalidate();
    }
}

public float ScaleYMin
{
    get
    {
        return fScaleYMin;
    }
    set
    {
        fScaleYMin = value;
        this.Invalidate();
    }
}

public float ScaleXMax
{
    get
    {
        return fScaleXMax;
    }
    set
    {
        fScaleXMax = value;
        this.Invalidate();
    }
}

public float ScaleXMin
{
    get
    {
        return fScaleXMin;
    }
    set
    {
        fScaleXMin = value;
        this.Invalidate();
    }
}

/// <summary>
/// Recomputes the chromatogram points for the new wavelength. CalcualteChromPoints does nothing
/// while the view is a spectrum.
/// </summary>
public float FixWave
{
    get
    {
        return fViewWave;
    }
    set
    {
        fViewWave = value;
        CalcualteChromPoints();
        this.Invalidate();

    }
}

/// <summary>
/// Recomputes the spectrum points for the new time. CalcualteSpeccPoints does nothing while the
/// view is a chromatogram.
/// </summary>
public float FixTime
{
    get
    {
        return fViewTime;
    }
    set
    {
        fViewTime = value;
        CalcualteSpeccPoints();
        this.Invalidate();
    }
}

public CoordBeginning PointOfOriginOptions
{
    get
    {
        return PointOfOrigin;
    }
    set
    {
        PointOfOrigin = value;
        this.Invalidate();
    }
}

public ViewSyle OrientationOptions
{
    get
    {
        return Orientation;
    }
    set
    {
        Orientation = value;
        this.Invalidate();
    }
}

public ViewTyp ViewOptions
{
    get
    {
        return View;
    }
    set
    {
        View = value;
        this.Invalidate();
    }
}

public int DashCountY
{
    get
    {
        return nDashCountY;
    }
    set
    {
        nDashCountY = value;
        this.Invalidate();
    }
}

public int DashCountX
{
    get
    {
        return nDashCountX;
    }
    set
    {
        nDashCountX = value;
        this.Invalidate();
    }
}

public Brush ChromBackgnd
{
    get
    {
        return ChromBackground;
    }
    set
    {
        ChromBackground = value;
        this.Invalidate();
    }
}

public Pen AxePenStyle
{
    get
    {
        return AxePen;
    }
    set
    {
        AxePen = value;
        this.Invalidate();
    }
}

public Pen ChromPenStyle
{
    get
    {
        return ChromPen;
    }
    set
    {
        ChromPen = value;
        this.Invalidate();
    }
}

public Font AxeFont
{
    get
    {
        return AxeCaptionFont;
    }
    set
    {
        AxeCaptionFont = value;
        this.Invalidate();
    }
}

public SolidBrush AxeCaptionBrushStyle
{
    get
    {
        return AxeCaptionBrush;
    }
    set
    {
        AxeCaptionBrush = value;
        this.Invalidate();
    }
}

public string AxeCaptionX
{
    get
    {
        return UnitsX;
    }
    set
    {
        UnitsX = value;
        this.Invalidate();
    }
}

public string AxeCaptionY
{
    get
    {
        return UnitsY;
    }
    set
    {
        UnitsY = value;
        this.Invalidate();
    }
}

public short SpaceLeft
{
    get
    {
        return SpaceX1;
    }
    set
    {
        SpaceX1 = value;
        this.Invalidate();
    }
}

public short SpaceRight
{
    get
    {
        return SpaceX2;
    }
    set
    {
        SpaceX2 = value;
        this.Invalidate();
    }
}

public short SpaceTop
{
    get
    {
        return SpaceY1;
    }
    set
    {
        SpaceY1 = value;
        this.Invalidate();
    }
}

public short SpaceButtom
{
    get
    {
        return SpaceY2;
    }
    set
    {
        SpaceY2 = value;
        this.Invalidate();
    }
}

#endregion

#region InterFace

/// <summary>
/// Fixes the data source and the defaults: chromatogram, horizontal, origin at bottom left, Y range
/// from the file's m_nIMin and m_nIMax. The X range is left at 0.
/// </summary>
public ChromSpecView(DADFile DADData)
{
  InitializeComponent();
  InitPaintingTools();
  this.DADData = DADData;
  CalculateWaveLength(DADData, ref _WaveLegth);

  // Filter must hold at least as many flags as either point calculator produces, so it takes the
  // larger of the two counts.
  if (DADData.m_nSpecNo < DADData.m_nChromNo)
  {
      Filter = new bool[DADData.m_nChromNo];
  }
  else
  {
      Filter = new bool[DADData.m_nSpecNo];
  }

  View = ViewTyp.Chromatogramm;
  Orientation = ViewSyle.Horizontal;
  PointOfOrigin = CoordBeginning.ButtonLeft;
  ViewCursor = new Point();
  ClippReg = new Region();
  fScaleYMin = DADData.m_nIMin;
  fScaleYMax = DADData.m_nIMax;
  fViewWave = (float)DADData.m_dP0 + 1;
  bIsDrivingViewCursor = false;
  bEnableChangingViewCursor = false;
  bShowViewCursor = false;
  ZoomRect = new Rectangle();
  bDataScalingByWidth = false;
  // Replaces the chromatogram pen and background brush made by InitPaintingTools with those of
  // skin 0.
  SetSkin(0);
}

/// <summary>
/// Builds the diode-to-wavelength table that WaveFromWaveLength searches. There is one entry per
/// diode, converted through PlotObj.GetWaveFromDiode.
/// </summary>
public void CalculateWaveLength(DADFile d, ref float[] Waves)
{
    Waves = new float[d.m_nSpecNo];
    for (int i = 0; i < Waves.Length; i++)
    {
        Waves[i] = (float)PlotObj.GetWaveFromDiode(d, i);
    }
}

#endregion
private void InitPaintingTools()
{
  AxeCaptionBrush = new SolidBrush(Color.Black);
  AxePen          = new Pen(Color.Black);
  ChromPen        = new Pen(Color.Black);
  AxeCaptionFont  = new Font("Arial", 8);
  ChromBackground = new SolidBrush(Color.White);

}

/// <summary>
/// Skin 0 draws a black curve on white, and skin 1 a white curve on black. Any other ID changes
/// nothing. The background goes through the ChromBackgnd property, which also repaints.
/// </summary>
public void SetSkin(int nSkinID)
{
  switch(nSkinID)
  {
      case 0:
        this.BackColor    = System.Drawing.Color.White;
        ChromPen          = new Pen(Color.Black);
        ChromBackgnd      = new SolidBrush(Color.White);
        break;

      case 1:
        this.BackColor    = System.Drawing.Color.White;
        ChromPen          = new Pen(System.Drawing.Color.White);
        ChromBackgnd      = new SolidBrush(Color.Black);
        break;
  }
}


/// <summary>
/// Starts a zoom on any mouse button once Shift has enabled zooming. A zoom in progress keeps the
/// left button from starting a cursor drag.
/// </summary>
private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
{
    if (bEnableZoom)
    {
        bIsZooming = true;
        ZoomRect.X = e.X;
        ZoomRect.Y = e.Y;
    }

    if (e.Button == System.Windows.Forms.MouseButtons.Left)
    {
        if (bEnableChangingViewCursor && !bIsZooming)
        {
                bIsDrivingViewCursor = true;
        }
    }
}

/// <summary>
/// A left release ends either a zoom, which applies the box to the scales, or a cursor drag. A
/// right release resets the scales to the full data range.
/// </summary>
private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
{

    if (e.Button == System.Windows.Forms.MouseButtons.Left)
    {
        if (bIsZooming)
        {
            //calc new X and Y axes
            CalculateNewAxes();
            if (View == ViewTyp.Chromatogramm)
                CalcualteChromPoints();
            else
                CalcualteSpeccPoints();

            this.Invalidate();
            bIsZooming = false;
        }
        bIsDrivingViewCursor = false;
    }
    if (e.Button == System.Windows.Forms.MouseButtons.Right)
    {
        //reset Axes
        if (View == ViewTyp.Chromatogramm)
        {
            fScaleXMin = 0;
            // Full time range in minutes. For example, m_nChromNo 1200 and m_nSlirt 500 give
            // 1200*500/60000 = 10.
            fScaleXMax = DADData.m_nChromNo * DADData.m_nSlirt / 60000.0f;
        }
        else
        {
            fScaleXMin = (float)PlotObj.GetWaveFromDiode(DADData, 0);
            // Spectrum X range runs from the wavelength of diode 0 to that of index m_nSpecNo.
            fScaleXMax = (float)PlotObj.GetWaveFromDiode(DADData, DADData.m_nSpecNo);
        }

        fScaleYMin = DADData.m_nIMin;
        fScaleYMax = DADData.m_nIMax;

        if (View == ViewTyp.Chromatogramm)
            CalcualteChromPoints();
        else
            CalcualteSpeccPoints();

        this.Invalidate();

    }
}


/// <summary>
/// Reacts only while the pointer is inside DataRect, so the zoom box and the cursor stop updating
/// at the plot edge.
/// </summary>
private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
{
  if (DataRect.IntersectsWith(new Rectangle(e.X, e.Y, 0, 0)))
  {
      if (bIsZooming)
      {
          // The size is the plain offset from the mouse-down point, negative when the drag goes
          // left or up. CalculateNewAxes normalizes it later.
          ZoomRect.Width = e.X - ZoomRect.X;
          ZoomRect.Height = e.Y - ZoomRect.Y;
          this.Invalidate();
      }

      if (bIsDrivingViewCursor && bEnableChangingViewCursor)
      {
          ViewCursor.X = e.X;
          ViewCursor.Y = e.Y;
          // The X pixel is turned back into a data value with GetXScaleFromX, which uses the full
          // DataRect.Width.
          if (FixedWaveTimeChanged != null)
          {

              if (View == ViewTyp.Chromatogramm)
              {
                  FixedWaveTimeChanged(0, GetXScaleFromX(e.X));
              }
              else
              {
                  FixedWaveTimeChanged(GetXScaleFromX(e.X), 0);
              }
          }
          this.Invalidate();
      }
      // Holding Space while the pointer moves inside the plot sounds a console beep.
      if (bIsDrivingPointViewCursor)
      {
          System.Console.Beep();
      }

  }
}

/// <summary>
/// Recomputes the plot area as the control size minus the four margins, then rebuilds the clip
/// region and the curve.
/// </summary>
private void OnResize(object sender, System.EventArgs e)
{
  Rectangle NewView = new Rectangle( SpaceX1, SpaceY1,  this.Width - SpaceX2 - SpaceX1,  this.Height - SpaceY2 - SpaceY1);

  // A rectangle that is too small is ignored, so DataRect keeps its last usable size and later
  // divisions by its width and height keep a nonzero divisor.
  if ((NewView.Width) > 1 && (NewView.Height > 0))
  {
    DataRect = NewView;
    ClippReg = new Region(DataRect);
    if (View == ViewTyp.Chromatogramm)
      CalcualteChromPoints();
    else
      CalcualteSpeccPoints();

    // Gives one Y tick per 30 pixels and one X tick per 80 pixels, at least 1 each. A 400 by 200
    // area gets 5 X ticks and 6 Y ticks.
    if (bAutoSizeDashes)
    {
      DashCountY = DataRect.Height / 30;
      DashCountX = DataRect.Width / 80;
      if (DashCountY < 1)
      {
        DashCountY = 1;
      }
      if (DashCountX < 1)
      {
        DashCountX = 1;
      }
    }
  }
  this.Invalidate();
}

/// <summary>
/// Turns the pixel zoom box into new data ranges by interpolating inside the current ones. Callers
/// must recompute the points afterwards.
/// </summary>
private void CalculateNewAxes()
{

    // Normalizes the box through DADView.Normalizise before its edges are used, because the drag
    // may have left its width or height negative.
    ZoomRect = DADView.Normalizise(ZoomRect);
    float fMin,fMax;
    //Calcualte X Axes
    if (View == ViewTyp.Chromatogramm)
    {

        // Linear map from pixels to time. With a range of 0 to 10, DataRect X 50 and width 400,
        // and a box from X 150 with width 100, the new range is 2.5 to 5.
        fMin = (fScaleXMax - fScaleXMin) * (ZoomRect.X - DataRect.X) / DataRect.Width + fScaleXMin;
        fMax = (fScaleXMax - fScaleXMin) * (ZoomRect.Width + ZoomRect.X - DataRect.X) / DataRect.Width;
        fMax += fScaleXMin;
        fScaleXMax = fMax;
        fScaleXMin = fMin;
    }
    else
    {
        //calc in Diodes
        int t = WaveFromWaveLength(fScaleXMin);
        // A spectrum is zoomed in whole diode indexes with integer arithmetic, then converted back
        // to wavelengths, so its new limits land on diode wavelengths.
        int u = WaveFromWaveLength(fScaleXMax);

        int ta = (u - t) * (ZoomRect.X - DataRect.X) / DataRect.Width + t;
        int tb = (u - t) * (ZoomRect.Width + ZoomRect.X - DataRect.X) / DataRect.Width;
        tb += t;
        fScaleXMax = (float)PlotObj.GetWaveFromDiode(DADData, tb);
        fScaleXMin = (float)PlotObj.GetWaveFromDiode(DADData, ta);

    }
    //Calculate Y Axes
    fMin = (fScaleYMax - fScaleYMin) / (DataRect.Bottom - DataRect.Top) * (DataRect.Bottom - ZoomRect.Bottom) + fScaleYMin;
    // Y pixels grow downward, so the box bottom gives the new minimum. With Y 0 to 100 and
    // DataRect rows 50 to 250, a box from row 100 to 200 gives 25 to 75.
    fMax = (fScaleYMax - fScaleYMin) / (DataRect.Bottom - DataRect.Top) * (DataRect.Bottom - ZoomRect.Top) + fScaleYMin;
    fScaleYMax = fMax;
    fScaleYMin = fMin;
}

/// <summary>
/// Draws in layers: background and frame, axes outside the plot, then the curve clipped to
/// DataRect, then the cursor line, the cursor label and the zoom box on top.
/// </summary>
private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
{
    Graphics g = e.Graphics;
    g.RotateTransform(0);

    // Axes are drawn before the clip is set, because their ticks and labels lie outside DataRect.
    g.FillRectangle(ChromBackground, DataRect);

    g.DrawRectangle(AxePen, DataRect);

    DrawXAxe(g);

    DrawYAxe(g);

    g.Clip = ClippReg;

    // A curve is drawn only when more than two points survive the thinning.
    if (ViewPoints != null && ViewPoints.Length > 2)
    {
      g.DrawCurve(ChromPen, ViewPoints);
    }

    // While the cursor is dragged, a one-pixel column at the cursor is inverted through the device
    // context. The Graphics object must not be used between GetHdc and ReleaseHdc.
    if (bIsDrivingViewCursor && bShowViewCursor)
    {
        IntPtr IntHDC = g.GetHdc();
        DADView.Rect InvertRectang = new DADView.Rect(new Rectangle(ViewCursor.X, DataRect.Top, 1, DataRect.Height));
        DADView.InvertRect(IntHDC.ToInt32(), ref InvertRectang);
        g.ReleaseHdc(IntHDC);
    }
    // The label shows the cursor's X value with three decimals, plus a unit that depends on the
    // view, in the top right corner of the plot.
    if (bShowViewCursor)
    {
        if (ViewCursor.X != 0)
        {
            string info = GetXScaleFromX(ViewCursor.X).ToString("N3");
            if (View == ViewTyp.Chromatogramm)
            {
                info = info + " min";
            }
            else if (View == ViewTyp.Spectrum)
            {
                info = info + " nm";
            }
            Font txtFont = new Font("Microsoft Sans Serif", 7.25f);

            SizeF s = g.MeasureString(info, txtFont);
            g.DrawString(info, txtFont, new SolidBrush(Color.Black), DataRect.Right - s.Width - 10, DataRect.Top + 5);
        }
    }
    // The zoom box is shown by inverting its pixels, not by drawing with a pen.
    if (bIsZooming)
    {
        IntPtr IntHDC = g.GetHdc();
        DADView.Rect InvertRectang = new DADView.Rect(ZoomRect);
        DADView.InvertRect(IntHDC.ToInt32(), ref InvertRectang);
        g.ReleaseHdc(IntHDC);
    }
}

/// <summary>
/// Draws nDashCountX ticks and labels along the bottom edge, from the left or mirrored from the
/// right, followed by the unit caption.
/// </summary>
private void DrawXAxe(Graphics g)
{
  //draw nDash marks

  int SpaceBetweenDash = (DataRect.Right - DataRect.Left) / nDashCountX;
  // Integer spacing: a width of 400 with 10 ticks gives 40, so the ticks sit at offsets 0 to 360
  // and no tick is drawn at offset 400.
  SizeF s;
  int nDash;
  for (nDash = 0; nDash < nDashCountX; nDash++)
  {
    if (PointOfOrigin == CoordBeginning.ButtonLeft)
      g.DrawLine(AxePen,
                 (nDash) * SpaceBetweenDash + DataRect.Left,
                 DataRect.Bottom,
                 (nDash) * SpaceBetweenDash + DataRect.Left,
                 DataRect.Bottom + nDashCountSize);
    else
      g.DrawLine(AxePen,
                 DataRect.Right - (nDash) * SpaceBetweenDash,
                 DataRect.Bottom,
                 DataRect.Right - (nDash) * SpaceBetweenDash,
                 DataRect.Bottom + nDashCountSize);

    // Each label is centred under its tick by half of its measured width.
    float f  = GetCaptionValueForX(nDash);
    string str = f.ToString("N3");
    s = g.MeasureString(str, AxeCaptionFont);

    if (PointOfOrigin == CoordBeginning.ButtonLeft )
      g.DrawString(str, AxeCaptionFont, AxeCaptionBrush, (float)nDash * SpaceBetweenDash + DataRect.Left - (s.Width/ 2), DataRect.Bottom + nDashCountSize + nSpaceBetweenDashAxeCaptionX);
    else
      g.DrawString(str, AxeCaptionFont, AxeCaptionBrush, DataRect.Right - ((nDash) * SpaceBetweenDash) - (s.Width/2), DataRect.Bottom + nDashCountSize + nSpaceBetweenDashAxeCaptionX);
}

  // After the loop nDash equals nDashCountX, so the unit caption sits at the position of the next
  // tick. With bottom-left origin its right edge is there.
  s = g.MeasureString(UnitsX, AxeCaptionFont);
  if (PointOfOrigin == CoordBeginning.ButtonLeft)
      g.DrawString(UnitsX, AxeCaptionFont, AxeCaptionBrush, (float)nDash * SpaceBetweenDash + DataRect.Left - s.Width  , DataRect.Bottom + nDashCountSize + nSpaceBetweenDashAxeCaptionX);
  else
      g.DrawString(UnitsX, AxeCaptionFont, AxeCaptionBrush, DataRect.Right - ((nDash) * SpaceBetweenDash) - s.Width/2, DataRect.Bottom + nDashCountSize + nSpaceBetweenDashAxeCaptionX);
}

/// <summary>
/// Returns the data value for the X tick with this index. A horizontal chromatogram interpolates
/// linearly. A horizontal spectrum interpolates in diode indexes so that each label is a real diode
/// wavelength.
/// </summary>
private float GetCaptionValueForX(int nDash)
{
  if (View == ViewTyp.Chromatogramm)
  {
  if (Orientation == ViewSyle.Horizontal)
    return nDash * (fScaleXMax - fScaleXMin) / nDashCountX + fScaleXMin;
  else
    return nDash * (fScaleYMax - fScaleYMin) / nDashCountY + fScaleYMin;

  }
  else
  {
      // A vertical spectrum still takes its range from the X scale but divides it by the Y tick
      // count.
      if (Orientation == ViewSyle.Horizontal)
          return (float)PlotObj.GetWaveFromDiode(DADData, ((WaveFromWaveLength(fScaleXMax) - WaveFromWaveLength(fScaleXMin)) * nDash / nDashCountX + WaveFromWaveLength(fScaleXMin)));
      else
          return nDash * (fScaleXMax - fScaleXMin) / nDashCountY + fScaleXMin;
  }

}

/// <summary>
/// Returns the data value for the Y tick with this index. The horizontal views interpolate the Y
/// range, and a vertical chromatogram uses the X range.
/// </summary>
private float GetCaptionValueForY(int nDash)
{
    if (View == ViewTyp.Chromatogramm)
  {
      if (Orientation == ViewSyle.Horizontal)
          return (float)(nDash) * (fScaleYMax - fScaleYMin) / nDashCountY + fScaleYMin;
      else
          return (float)((nDash)) * (fScaleXMax - fScaleXMin) / nDashCountX + fScaleXMin;
  
  } else {
      if (Orientation == ViewSyle.Horizontal)
          return (float)((nDash) ) * (fScaleYMax - fScaleYMin) / nDashCountY + fScaleYMin;
      else
          return (float)PlotObj.GetWaveFromDiode(DADData,((WaveFromWaveLength(fScaleYMax) - WaveFromWaveLength(fScaleYMin)) * (nDash) / nDashCountY + WaveFromWaveLength(fScaleYMin)));
  }
}

/// <summary>
/// Draws nDashCountY ticks and labels upward from the bottom edge, on the left or the right
/// depending on the origin, then the unit caption.
/// </summary>
private void DrawYAxe(Graphics g)
{
  //draw nDash marks

  int y = DataRect.Bottom;
  // Integer spacing: a height of 200 with 6 ticks gives 33, leaving 2 rows above the last step.
  int SpaceBetweenDash = (DataRect.Bottom - DataRect.Top) / nDashCountY;
  SizeF s;
  float f;
  string str;

  for (int rDash = 0; rDash < nDashCountY; rDash++)
  {

    if (PointOfOrigin == CoordBeginning.ButtonLeft)
      g.DrawLine(AxePen, DataRect.Left, y, DataRect.Left - nDashCountSize, y);
    else
      g.DrawLine(AxePen, DataRect.Right, y, DataRect.Right + nDashCountSize, y);

    f =GetCaptionValueForY(rDash);

    // Percentage of the Y range. With a range of 0 to 200, a value of 50 shows as 25.0.
    if (bUsePercentYScale)
        f = (f - fScaleYMin) * 100 / (fScaleYMax - fScaleYMin);


    if (bUsePercentYScale)
      str = f.ToString("N1");
    else
      str = f.ToString("N3");


    s = g.MeasureString(str, AxeCaptionFont);

    if (PointOfOrigin == CoordBeginning.ButtonLeft)
      g.DrawString(str, AxeCaptionFont, AxeCaptionBrush, DataRect.Left - s.Width - nSpaceBetweenDashAxeCaptionY, y - (s.Height/ 2));
    else
      g.DrawString(str, AxeCaptionFont, AxeCaptionBrush, (DataRect.Right) + (nSpaceBetweenDashAxeCaptionY) + nDashCountSize, y - (s.Height/ 2));

    // After the loop, y is one spacing above the last tick, and the unit caption is drawn there.
    y = y - SpaceBetweenDash;
  }

  s = g.MeasureString(UnitsY, AxeCaptionFont);
  if (PointOfOrigin == CoordBeginning.ButtonLeft)
      g.DrawString(UnitsY, AxeCaptionFont, AxeCaptionBrush, DataRect.Left - s.Width - nSpaceBetweenDashAxeCaptionY, y);
  else
      g.DrawString(UnitsY, AxeCaptionFont, AxeCaptionBrush, DataRect.Right + nDashCountSize + nSpaceBetweenDashAxeCaptionY, y);

}

/// <summary>
/// Truncating conversion from minutes to a slice index. With fTime 1.5 and m_nSlirt 500,
/// 1.5*60000/500 = 180.
/// </summary>
public int GetSliceFromTime(float fTime)
{
    //get multiplikated by sliedelength (ms) and 60000ms aka 1 min
    return (int)((fTime * 60000 / DADData.m_nSlirt));
}

/// <summary>
/// Linear search for the first diode whose wavelength is greater than fWave. With the table 200,
/// 202, 204, the value 201 gives 1, and 204 or more gives the last index, 2.
/// </summary>
public int WaveFromWaveLength(float fWave)
{
    for (int i = 0; i < _WaveLegth.Length; i++)
    {
        if (_WaveLegth[i] > fWave)
        {
            return i;
        }
    }
    return _WaveLegth.Length - 1;
}

/// <summary>
/// Draws the curve one pixel step at a time with the axis pen, sampling the data at each column
/// (horizontal) or each row (vertical) instead of using ViewPoints.
/// </summary>
private void DrawChrom(Graphics g)
{
    int y;
    int y2;

    int x, x2;

    if (Orientation == ViewSyle.Horizontal)
    {
        
        // Each step joins column i to column i+1, so a width of 400 gives 399 segments.
        for (int i = 0; i < DataRect.Width - 1; i++)
        {

            //y-1 = get height on X  xp1
            if (View == ViewTyp.Chromatogramm)
            {
                y = GetYOnIntensity(GetHeightFromChrom(i));
            }
            else
            {
                y = GetYOnIntensity(GetHeightFromSpecc(i));
            }
            if (PointOfOrigin == CoordBeginning.ButtonLeft)
            {
                x = i + DataRect.Left;
            }
            else
            {
                x = DataRect.Right - i;
            }



            //y1 = get height on X+1 xp2
            if (View == ViewTyp.Chromatogramm)
            {
                y2 = GetYOnIntensity(GetHeightFromChrom(i + 1));
            }
            else
            {
                y2 = GetYOnIntensity(GetHeightFromSpecc(i + 1));
            }
            if (PointOfOrigin == CoordBeginning.ButtonLeft)
            {
                x2 = i + 1 + DataRect.Left;
            }
            else
            {
                x2 = DataRect.Right - i - 1;
            }


            g.DrawLine(AxePen, x, y, x2, y2);
        }
    }
    else
    {
        // Rows are turned into sample columns with GetResXFromResY, so the data is stretched along
        // the height.
        for (int i = 0; i < DataRect.Height - 1; i++)
        {
            //y-1 = get height on X  xp1
            if (View == ViewTyp.Chromatogramm)
            {
                x = GetXOnIntensity(GetHeightFromChrom(GetResXFromResY(i)));
            }
            else
            {
                x = GetXOnIntensity(GetHeightFromSpecc(GetResXFromResY(i)));
            }

            y = DataRect.Bottom - i;


            //y1 = get height on X+1 xp2
            if (View == ViewTyp.Chromatogramm)
            {
                x2 = GetXOnIntensity(GetHeightFromChrom(GetResXFromResY(i + 1)));
            }
            else
            {
                x2 = GetXOnIntensity(GetHeightFromSpecc(GetResXFromResY(i + 1)));
            }

            y2 = DataRect.Bottom - i - 1;

            //draw the line
            g.DrawLine(AxePen, x, y, x2, y2);
        }
    }
}


/// <summary>
/// Fills ViewPoints with one point per time slice at the fixed wavelength: time to X and intensity
/// to Y (horizontal), or the reverse (vertical). Duplicates are then thinned.
/// </summary>
public void CalcualteChromPoints()
{
    if (View == ViewTyp.Chromatogramm)
    {
      // Skips all work while the X range is still unset at 0, which avoids dividing by a zero
      // range in GetXOnTime.
      if (fScaleXMax != 0)
      {
      // The span is the tick spacing times the tick count. With width 400 and 10 ticks it
      // is 10*40 = 400. With DataScalingByWidth it is the plain DataRect.Width.
      nLastDashOnXAxePos = nDashCountX * ((DataRect.Right - DataRect.Left) / nDashCountX);
      if (bDataScalingByWidth)
        nLastDashOnXAxePos = DataRect.Width;
        int j=0;
      int i = DADData.m_nChromNo;
      // The array is only grown, never shrunk, because FilterPositionArray replaces it with a
      // shorter copy after each run.
      if (ViewPoints == null || (ViewPoints != null && ViewPoints.Length < i))
      {
        ViewPoints = new Point[i];
      }
          for (int e = 0; e < i; e++)
          {

              // Maps the fixed wavelength to its diode index. An index at or beyond m_nSpecNo
              // raises an exception naming the wavelength and diode.
              int nWave = WaveFromWaveLength( fViewWave);

              if (nWave >= DADData.m_nSpecNo)
              {
                  throw new Exception("The Wave Length(" + fViewWave.ToString() + ") is at the Diode " + (nWave + 1).ToString() + ", but there are only "
                      + DADData.m_nSpecNo.ToString() + " available. Check the DAD Parameter.");
              }
              if (Orientation == ViewSyle.Horizontal)
              {

                  ViewPoints[e] = new Point(GetXOnTime(GetTimeFromSlice((j +e))), GetYOnIntensity(DADData.m_DADData[j+e, nWave]));
              }
              else
              {
                  ViewPoints[e] = new Point(GetXOnIntensity(DADData.m_DADData[j+e, nWave]), GetYOnTime(GetTimeFromSlice((j +e))));
              }
          }
       // Points that share a pixel column (or row) are removed before drawing.
       FilterPositionArray();
      }
    }
}

/// <summary>
/// Sets the Y range to the minimum and maximum of f by direct field writes, so no repaint is
/// triggered. For 3, -1 and 7 the range becomes -1 to 7. An empty array leaves the range inverted
/// at MaxValue and MinValue.
/// </summary>
public void AutoScaleOnY(float[] f)
{
    this.fScaleYMax = float.MinValue;
    this.fScaleYMin = float.MaxValue;
 
    for (int i = 0; i < f.Length; i++)
    {
        if (this.fScaleYMin > f[i])
            this.fScaleYMin = f[i];
        if (this.fScaleYMax < f[i])
            this.fScaleYMax = f[i];

    }
}

/// <summary>
/// Fills ViewPoints with one point per diode at the fixed time, mapping wavelength through
/// GetXOnTime and the intensity from the file's data matrix.
/// </summary>
public void CalcualteSpeccPoints()
{
  if (View == ViewTyp.Spectrum)
  {
    if (fScaleXMax != 0 && DADData.m_DADData != null)
    {
      nLastDashOnXAxePos = nDashCountX * ((DataRect.Right - DataRect.Left) / nDashCountX);
      if (bDataScalingByWidth)
        nLastDashOnXAxePos = DataRect.Width;


      int i = DADData.m_nSpecNo;
      // Unlike the chromatogram path, the array is rebuilt whenever its length differs from the
      // diode count.
      if (ViewPoints == null || (ViewPoints != null && ViewPoints.Length != i))
      {
        ViewPoints = new Point[i];
      }
      
      for (int e = 0; e < i; e++)
      {
          // The fixed time is converted to a slice index for each diode, giving the same slice
          // every time.
          int time = GetSliceFromTime(fViewTime);
          if (Orientation == ViewSyle.Horizontal)
          {
              ViewPoints[e] = new Point(GetXOnTime((float)PlotObj.GetWaveFromDiode(DADData, e)), GetYOnIntensity(DADData.m_DADData[time, e]));
          }
          else
          {
              ViewPoints[e] = new Point(GetXOnIntensity(DADData.m_DADData[time, e]), GetYOnTime((float)PlotObj.GetWaveFromDiode(DADData, e)));
          }
      }
      FilterPositionArray();
    }
  }
}

/// <summary>
/// Plots a caller-supplied spectrum, one value per diode index, optionally rescaling Y to its
/// extremes first.
/// </summary>
public void CalcualteSpeccPoints(float[] Spectrum, bool bAutoScale)
{
    if (View == ViewTyp.Spectrum)
    {
        if (fScaleXMax != 0 && Spectrum != null)
        {
            nLastDashOnXAxePos = nDashCountX * ((DataRect.Right - DataRect.Left) / nDashCountX);
            if (bDataScalingByWidth)
                nLastDashOnXAxePos = DataRect.Width;


            int i = Spectrum.Length;
            // Autoscaling writes the Y range before the points are mapped, so the mapping uses the
            // new range.
            if (bAutoScale)
                AutoScaleOnY(Spectrum);

            if (ViewPoints == null || (ViewPoints != null && ViewPoints.Length < i))
            {
                ViewPoints = new Point[i];
            }

            for (int e = 0; e < i; e++)
            {
                // Points are filled only for horizontal orientation.
                if (Orientation == ViewSyle.Horizontal)
                {
                    ViewPoints[e] = new Point(GetXOnTime((float)PlotObj.GetWaveFromDiode(DADData, e)), GetYOnIntensity(Spectrum[e]));
                }
            }
            FilterPositionArray();
        }
    }
}

/// <summary>
/// Keeps the first point, then keeps each later point only when its X (horizontal) or Y (vertical)
/// differs from that of the point just before it. X values 10, 10, 11, 11, 11, 12 keep indexes 0, 2
/// and 5.
/// </summary>
private void FilterPositionArray()
{
  //Lets add only the importantent points

  System.Drawing.Point[] FilterArray;

  // Starts at 1 because the first point is always kept.
  int nLen = 1;
  int z = 0;
  // Filter is shared between runs, so its old flags are cleared before each run.
  for (int c = 0; c < Filter.Length; c++)
  {
      Filter[c] = false;
  }

  // Each point is compared with its original neighbour, even when that neighbour itself is
  // dropped.
  for (int i = 1; i < ViewPoints.Length; i++)
    {
        if (Orientation == ViewSyle.Horizontal)
        {
      if (ViewPoints[i].X == ViewPoints[i-1].X)
      {
        Filter[i] = true;
      }
      else
      {
        nLen++;
      }
    }
        else
        {
            if (ViewPoints[i].Y == ViewPoints[i - 1].Y)
            {
                Filter[i] = true;
            }
            else
            {
                nLen++;
            }
        }
  }

  // The new array has exactly nLen points, one for each flag left false.
  FilterArray = new Point[nLen];

  for (int i = 0; i < ViewPoints.Length; i++)
  {
    if (!Filter[i])
    {
      FilterArray[z++] = ViewPoints[i];
    }
  }

  //fold the new array to the views points array
  ViewPoints = FilterArray;
}

/// <summary>
/// Maps an X data value to a pixel over nLastDashOnXAxePos instead of the full width. With a range
/// of 0 to 10, a span of 400 and DataRect.Left 50, the value 2.5 gives 150. With another origin it
/// is mirrored from DataRect.Right.
/// </summary>
private int GetXOnTime(float fTime)
{
  if (PointOfOrigin == CoordBeginning.ButtonLeft)
    return (int)((fTime - fScaleXMin) * (nLastDashOnXAxePos) / (fScaleXMax - fScaleXMin)) + DataRect.Left;
  else
    return DataRect.Right - (int)((fTime - fScaleXMin) * (nLastDashOnXAxePos) / (fScaleXMax - fScaleXMin));
}

/// <summary>
/// Maps a data value onto the plot height, measured upward from the bottom edge. Both origin
/// branches compute the same value.
/// </summary>
private int GetYOnTime(float fTime)
{
  if (PointOfOrigin == CoordBeginning.ButtonLeft)
    return DataRect.Bottom - (int)((fTime - fScaleYMin) * (DataRect.Bottom - DataRect.Top) / (fScaleYMax - fScaleYMin));
  else
    return DataRect.Bottom - (int)((fTime - fScaleYMin) * (DataRect.Bottom - DataRect.Top) / (fScaleYMax - fScaleYMin));
}

/// <summary>
/// Inverse of GetSliceFromTime: slice 180 with m_nSlirt 500 gives 180*500/60000 = 1.5 minutes.
/// </summary>
private float GetTimeFromSlice(int nSlice)
{
  return (nSlice * DADData.m_nSlirt) / 60000f;
}

/// <summary>
/// Maps an intensity to a row, measured upward from DataRect.Bottom. With a height of 200, a range
/// of 0 to 100 and a bottom at 250, the intensity 50 gives row 150.
/// </summary>
private int GetYOnIntensity(float Intensity)
{
  int result =0;

  float temp = Intensity * DataRect.Height / (fScaleYMax - fScaleYMin);
  temp = temp - fScaleYMin * DataRect.Height / (fScaleYMax - fScaleYMin);
  result =  DataRect.Bottom - ((int)(temp));

  // The row is clamped to 0 to 10000, so extreme values outside the range stay within drawable
  // coordinates.
  if (result <0)
    result = 0;

  if (result > 10000)
    result = 10000;


  return result;
}

/// <summary>
/// Maps an intensity across the plot width using the X range, with no clamping. It is mirrored from
/// DataRect.Right when the origin is not bottom left.
/// </summary>
private int GetXOnIntensity(float Intensity)
{
  float temp = Intensity * DataRect.Width / (fScaleXMax - fScaleXMin);
  temp = temp - fScaleXMin * DataRect.Width / (fScaleXMax - fScaleXMin);
  if (PointOfOrigin == CoordBeginning.ButtonLeft)
    return (int)temp + DataRect.Left;
  else
    return DataRect.Right - ((int)(temp));
}

/// <summary>
/// Scales a row offset to a column offset by the width to height ratio. With 400 by 200, row 10
/// gives column 20.
/// </summary>
private int GetResXFromResY(int nResPointY)
{
  return nResPointY * DataRect.Width / DataRect.Height;
}

/// <summary>
/// Inverse of the linear pixel map over the full DataRect.Width. Both view branches compute the
/// same value.
/// </summary>
private float GetXScaleFromX(int nX)
{
   if (View == ViewTyp.Chromatogramm)
      return fScaleXMin + (float)(nX - DataRect.Left) * (fScaleXMax - fScaleXMin) / (float)(DataRect.Width);
   else
      return fScaleXMin + (float)(nX - DataRect.Left) * (fScaleXMax - fScaleXMin) / (float)(DataRect.Width);
}

/// <summary>
/// Turns a column offset into a time, then a slice, and reads the intensity at the fixed
/// wavelength. Indexes past the end of the data matrix return 0.
/// </summary>
private float GetHeightFromChrom(int nResPointX)
{
  //get the time at ResPoint
  //add fScaleXMin
  float fTime = (float)(nResPointX) * (fScaleXMax - fScaleXMin) / (float)DataRect.Width + (float)fScaleXMin;
  int nWave = WaveFromWaveLength(fViewWave);
  int nSlice = GetSliceFromTime(fTime);
  // Only the upper bounds are checked, so a column left of the range gives a negative index.
  if ((nSlice < DADData.m_DADData.GetLength(0)) && (nWave < DADData.m_DADData.GetLength(1)))
      return DADData.m_DADData[nSlice, nWave];
  else
      return 0;
}

/// <summary>
/// Turns a column offset into a wavelength and then a diode, and reads the intensity at the fixed
/// time. It returns 0 past the end of the matrix.
/// </summary>
private float GetHeightFromSpecc(int nResPointX)
{
  //get the wavelength
  float fWavelength = (float)(nResPointX) * (fScaleXMax - fScaleXMin) / (float)DataRect.Width + (float)fScaleXMin;
  int nWave = WaveFromWaveLength(fWavelength);
  int nSlice = GetSliceFromTime(fViewTime);
  if ((nSlice < DADData.m_DADData.GetLength(0)) && (nWave < DADData.m_DADData.GetLength(1)))
      return DADData.m_DADData[nSlice, nWave];
  else
      return 0;
}

/// <summary>
/// Shift enables zooming only in horizontal orientation. Space turns on the beep that OnMouseMove
/// gives.
/// </summary>
private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
    switch (e.KeyCode)
    {
        case System.Windows.Forms.Keys.ShiftKey:
            if (Orientation == ViewSyle.Horizontal)
                bEnableZoom = true;
            break;
        case System.Windows.Forms.Keys.Space:
            bIsDrivingPointViewCursor = true;
            break;

    }
}

/// <summary>
/// Releasing the keys clears the flags that OnKeyDown set, again only in horizontal orientation for
/// Shift.
/// </summary>
private void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
{
    switch (e.KeyCode)
    {
        case System.Windows.Forms.Keys.ShiftKey:
            if (Orientation == ViewSyle.Horizontal)
                bEnableZoom = false;
            break;
        case System.Windows.Forms.Keys.Space:
            bIsDrivingPointViewCursor = false;
            break;
    }
}

/// <summary>
/// Recomputes the points of the current view on every size change, without touching DataRect, which
/// only OnResize sets.
/// </summary>
private void OnSizeChanged(object sender, System.EventArgs e)
{
    if (View == ViewTyp.Chromatogramm)
        CalcualteChromPoints();
    else
        CalcualteSpeccPoints();
}
/// <summary>
/// Releases designer components before the base class disposes the control.
/// </summary>
protected override void Dispose(bool disposing)
{
    if (disposing && (components != null))
    {
        components.Dispose();
    }
    base.Dispose(disposing);
}

#region Comonents Designer generated code
/// <summary>
/// Turns on double buffering and wires every mouse, key, size and paint handler of this control.
/// </summary>
private void InitializeComponent()
{
    this.SuspendLayout();
    // 
    // ChromSpecView
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.BackColor = System.Drawing.SystemColors.Control;
    this.DoubleBuffered = true;
    this.Name = "ChromSpecView";
    this.Size = new System.Drawing.Size(499, 263);
    this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
    this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
    this.Resize += new System.EventHandler(this.OnResize);
    this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
    this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
    this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
    this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
    this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
    this.ResumeLayout(false);

}
#endregion
}
}
