/*
 * Builds a Pen from a width spinner, dash-style radio buttons and an embedded BrushSelector that
 * supplies the fill brush. Any change to these inputs rebuilds the pen and raises OnPenChanged
 * with the pen and the brush rotation. The CreatedPen setter pushes a pen back into the controls,
 * which fires the same handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VisualizationEditor.PropertieControls
{
  public partial class PenSelector : UserControl
  {
    public PenSelector()
    {
      InitializeComponent();

      // The brush selector is created in code and docked into the fill group, and its brush
      // becomes the pen's fill.
      _BrushSelector = new BrushSelector();
      _BrushSelector.Dock = DockStyle.Fill;
      _BrushSelector.EnableNoneFill = false;
      _BrushSelector.OnBrushChanged += new BrushSelector.BrushChanged( _BrushSelector_OnBrushChanged );
      PenFillGB.Controls.Add( _BrushSelector );

      SolidRB.Tag = DashStyle.Solid;
      DotRB.Tag = DashStyle.Dot;
      DashDotDotRB.Tag = DashStyle.DashDotDot;
      DashDotRB.Tag = DashStyle.DashDot;
      DashRB.Tag = DashStyle.Dash;
      NoFrameRB.Tag = null;

      _Pen = new Pen( Color.Black );
    }

    void _BrushSelector_OnBrushChanged( Brush b, float fRotation )
    {
      CreatePen();
      FirePenEvent();
    }

    private void OnPenStyleChanged( object sender, EventArgs e )
    {
      CreatePen();
      FirePenEvent();
    }

    private void OnPenWidthChanged( object sender, EventArgs e )
    {
      CreatePen();
      FirePenEvent();
    }

    private void FirePenEvent()
    {
      if ( OnPenChanged != null )
      {
        OnPenChanged( _Pen, _BrushSelector.RotationAngel );
      }
    }

    private void CreatePen()
    {
      // A new Pen is made on every call, and the first checked style button sets its DashStyle.
      // With the no-frame button the pen is disposed and the result is null.
      _Pen = new Pen( _BrushSelector.CreatedBrush, ( float )PenWidthNUD.Value );
      if ( SolidRB.Checked )
      {
        _Pen.DashStyle = DashStyle.Solid;
      }
      else if ( DotRB.Checked )
      {
        _Pen.DashStyle = DashStyle.Dot;
      }
      else if ( DashDotDotRB.Checked )
      {
        _Pen.DashStyle = DashStyle.DashDotDot;
      }
      else if ( DashDotRB.Checked )
      {
        _Pen.DashStyle = DashStyle.DashDot;
      }
      else if ( DashRB.Checked )
      {
        _Pen.DashStyle = DashStyle.Dash;
      }
      else if ( NoFrameRB.Checked )
      {
        _Pen.Dispose();
        _Pen = null;
      }
    }

    public Pen CreatedPen
    {
      get
      {
        // Each read rebuilds the pen, so callers get a new Pen object, or null when no frame is
        // selected.
        CreatePen();
        return _Pen;
      }
      set
      {
        try
        {
          // Setting the spinner, brush and buttons can raise their change handlers, which rebuild
          // _Pen and fire OnPenChanged.
          _Pen = value;
          PenWidthNUD.Value = ( decimal )value.Width;
          _BrushSelector.CreatedBrush = value.Brush;

          // Dash styles without a button, such as Custom, leave the buttons unchanged.
          switch ( value.DashStyle )
          {
            case DashStyle.Solid:
              SolidRB.Checked = true;
              DotRB.Checked = false;
              DashDotDotRB.Checked = false;
              DashDotRB.Checked = false;
              DashRB.Checked = false;
              break;
            case DashStyle.Dot:
              SolidRB.Checked = false;
              DotRB.Checked = true;
              DashDotDotRB.Checked = false;
              DashDotRB.Checked = false;
              DashRB.Checked = false;
              break;
            case DashStyle.DashDotDot:
              SolidRB.Checked = false;
              DotRB.Checked = false;
              DashDotDotRB.Checked = true;
              DashDotRB.Checked = false;
              DashRB.Checked = false;
              break;
            case DashStyle.DashDot:
              SolidRB.Checked = false;
              DotRB.Checked = false;
              DashDotDotRB.Checked = false;
              DashDotRB.Checked = true;
              DashRB.Checked = false;
              break;
            case DashStyle.Dash:
              SolidRB.Checked = false;
              DotRB.Checked = false;
              DashDotDotRB.Checked = false;
              DashDotRB.Checked = false;
              DashRB.Checked = true;
              break;
          }
        }
        catch ( Exception )
        {
          // A null pen, or a width the spinner rejects such as one below 1, lands here.
          NoFrameRB.Checked = true;
          _Pen = null;
        }
      }
    }

    public float BrushRotation
    {
      get 
      { 
        return _BrushSelector.RotationAngel; 
      }
      set 
      { 
        _BrushSelector.RotationAngel = value; 
      }
    }

    BrushSelector _BrushSelector;
    private Pen _Pen;

    /// <summary>
    /// The pen is null when no frame is selected.
    /// </summary>
    public delegate void PenChanged( Pen p, float fPenFillRotation );
    public event PenChanged OnPenChanged;
  }
}
