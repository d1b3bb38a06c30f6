/*
 * Shows a thumbnail of the connected visualization with a coral frame around the part currently in
 * view, and a zoom slider in the bottom 15 pixels. Each paint renders the visualization at scale 1
 * and offset 0 into a cached bitmap, then restores its zoom and pan. Dragging in the thumbnail
 * moves the frame, and dragging in the strip sets Scaling and resizes the frame. Both drags end in
 * ApplyZoom, which turns the frame position into the visualization's offsets. Mouse down picks the
 * drag mode and mouse up clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace VisualizationEditor
{
  public partial class NavigatorCtrl : UserControl
  {
    public NavigatorCtrl( DisignerVisualization ConnectedVisualisation )
    {
      InitializeComponent();

      _Visualisation = ConnectedVisualisation;
      _Visualisation.SizeChanged += new EventHandler( OnVisualizationSizeChanged );
      _FramePen = new Pen( Color.FromArgb( 100, 100, 100 ), 1 );
      _VisualisationState = new Bitmap( _Visualisation.Width, _Visualisation.Height, PixelFormat.Format32bppArgb );
      // The slider track ends are fixed here from the designer width, 12 and 89 for the default
      // 102 pixels, and later resizing does not move them.
      _nMinX = 12;
      _nMaxX = Width - 13;
      _ZoomDisplayRectangle = new Rectangle( 0, 0, 0, 0 );

      // Any repaint of the visualization also repaints the navigator, so the thumbnail follows
      // edits and zoom changes.
      _Visualisation.Invalidated += new InvalidateEventHandler( OnVisInvalidated );
      _ViewWndBorder = new Pen( Color.Coral, 2 );
    }

    private void OnVisualizationSizeChanged( object sender, EventArgs e )
    {
      // The bitmap is rebuilt at the new size so the scale-1 snapshot in OnPaint covers the whole
      // visualization.
      _VisualisationState = new Bitmap( _Visualisation.Width, _Visualisation.Height, PixelFormat.Format32bppArgb );
    }

    void OnVisInvalidated( object sender, InvalidateEventArgs e )
    {
      Invalidate();
    }

    private void OnPaint( object sender, PaintEventArgs e )
    {
      Graphics g = e.Graphics;

      // The current zoom and pan are saved so the snapshot is taken unzoomed and unpanned, and
      // they are restored before the slider and frame below read Scaling.
      float fBackUpScaling = _Visualisation.Scaling;
      int nBackUpXOffset = _Visualisation.XOffset;
      int nBackUpYOffset = _Visualisation.YOffset;

      _Visualisation.Scaling = 1.0f;
      _Visualisation.XOffset = 0;
      _Visualisation.YOffset = 0;
      _Visualisation.DrawToBitmap( _VisualisationState, new Rectangle( 0, 0, _VisualisationState.Width, _VisualisationState.Height ) );

      _Visualisation.Scaling = fBackUpScaling;
      _Visualisation.XOffset = nBackUpXOffset;
      _Visualisation.YOffset = nBackUpYOffset;
      g.DrawImage( _VisualisationState, new Rectangle( 0, 0, Width, Height - 15 ) );

      g.DrawLine( Pens.Coral, _nMinX, Height - 11, _nMaxX, Height - 11 );

      // Scaling is mapped linearly onto the track. With track 12..89 and zoom 1..10, Scaling 5.5
      // gives 77 / 9 * 4.5 = 38.5, which truncates to 38, and adding 12 places the slider at x 50.
      int nSliderPos = (int)(( ( _nMaxX - _nMinX ) / ( _fMaxZoom - _fMinZoom ) ) * ( _Visualisation.Scaling - _fMinZoom ));
      nSliderPos += _nMinX;
      g.DrawImage( VisualizationEditor.Properties.Resources.ZoomSlider, 
                    new Rectangle( nSliderPos - VisualizationEditor.Properties.Resources.ZoomSlider.Width / 2, 
                                   Height - 11, 
                                   VisualizationEditor.Properties.Resources.ZoomSlider.Width, 
                                   VisualizationEditor.Properties.Resources.ZoomSlider.Height ) );

      CalculateZoom();
      g.DrawRectangle( _ViewWndBorder, _ZoomDisplayRectangle );
      g.DrawRectangle( _FramePen, new Rectangle( 0, 0, Width - 1, Height - 1 ) );
      g.DrawLine( _FramePen, 0, Height - 15, Width - 1, Height - 15 );
    }

    private void OnMouseMove( object sender, MouseEventArgs e )
    {
      Rectangle ImageRect = new Rectangle( 0, 0, Width, Height - 15 );
      Rectangle ZoomRect = new Rectangle( 0, Height -15, Width, 15 );

      if ( _ZoomDisplayRectangle.IntersectsWith( new Rectangle( e.Location, new Size( 0 , 0 ) ) ) )
      {
        Cursor = Cursors.SizeAll;
      }
      else
      {
        Cursor = Cursors.Arrow;
      }

      if ( e.Button == MouseButtons.Left && ImageRect.IntersectsWith( new Rectangle( e.Location, new Size( 0 , 0 ) ) ) && _bEnableWindowMove )
      {
        // The frame is centered on the cursor and clamped inside the thumbnail area, so a 51 wide
        // frame in a 102 wide control can start at x 0 to 51.
        _ZoomDisplayRectangle.Location = new Point( Math.Min( Math.Max( 0, e.X - _ZoomDisplayRectangle.Width / 2 ), Width - _ZoomDisplayRectangle.Width ),
                                                    Math.Min( Math.Max( 0, e.Y - _ZoomDisplayRectangle.Height / 2 ), Height - _ZoomDisplayRectangle.Height - 15 ) );
        ApplyZoom();
      }

      if ( e.Button == MouseButtons.Left && ZoomRect.IntersectsWith( new Rectangle( e.Location, new Size( 0, 0 ) ) ) && _bEnableZoom )
      {
        // With the default track, x 50 gives 50 * 9 / 77 ≈ 5.84, and the checks below clamp the
        // result to 1..10.
        _Visualisation.Scaling = e.X * ( _fMaxZoom - _fMinZoom ) / ( _nMaxX - _nMinX );
        if ( _Visualisation.Scaling < _fMinZoom )
        {
          _Visualisation.Scaling = _fMinZoom;
        }

        if ( _Visualisation.Scaling > _fMaxZoom )
        {
          _Visualisation.Scaling = _fMaxZoom;
        }

        // The old frame is kept so the resized frame can be re-centered on the same point, and the
        // checks below then pull it back inside the right and bottom edges.
        Rectangle BackUpZoomDisplayRect = _ZoomDisplayRectangle;
        CalculateZoom();

        _ZoomDisplayRectangle = new Rectangle(Math.Max(0, BackUpZoomDisplayRect.X + BackUpZoomDisplayRect.Width / 2 - _ZoomDisplayRectangle.Width / 2), 
                                              Math.Max(0, BackUpZoomDisplayRect.Y + BackUpZoomDisplayRect.Height / 2 - _ZoomDisplayRectangle.Height / 2), 
                                              _ZoomDisplayRectangle.Width, 
                                              _ZoomDisplayRectangle.Height);

        if ( _ZoomDisplayRectangle.Right > Width )
        {
          _ZoomDisplayRectangle.X -= _ZoomDisplayRectangle.Right - Width;
        }

        if ( _ZoomDisplayRectangle.Bottom > Height - 15 )
        {
          _ZoomDisplayRectangle.Y -= _ZoomDisplayRectangle.Bottom - ( Height - 15 );
        }

        ApplyZoom();
      }
    }

    private void CalculateZoom()
    {
      // The frame is the thumbnail area divided by the zoom, so a 102 by 78 control gives a 102 by
      // 63 area and Scaling 2 gives a 51 by 31 frame.
      _ZoomDisplayRectangle = new Rectangle( _ZoomDisplayRectangle.X, _ZoomDisplayRectangle.Y,
                                         ( int )( Width / _Visualisation.Scaling ), ( int )( ( Height - 15 ) / _Visualisation.Scaling ) );
    }

    private void ApplyZoom()
    {
      // The frame position goes from thumbnail pixels to visualization pixels to zoomed pixels and
      // is negated. A 1020 wide visualization in a 102 wide control gives a ratio of 10, so frame
      // x 20 at Scaling 2 gives XOffset -400.
      _Visualisation.XOffset = -(int)(_ZoomDisplayRectangle.X * ((float) _Visualisation.Width / this.Width) * _Visualisation.Scaling);
      _Visualisation.YOffset = -(int)(_ZoomDisplayRectangle.Y * ((float)_Visualisation.Height / (this.Height - 15)) * _Visualisation.Scaling);

      _Visualisation.Invalidate();
      Invalidate();
    }

    private void OnMouseDown( object sender, MouseEventArgs e )
    {
      Rectangle ImageRect = new Rectangle( 0, 0, Width, Height - 15 );
      // A press in the thumbnail enables frame moves, and any other press enables zooming.
      // OnMouseMove acts only while the left button is held and the matching flag is set.
      if ( ImageRect.IntersectsWith( new Rectangle( e.Location, new Size( 1, 1 ) ) ) )
      {
        _bEnableWindowMove = true;
      }
      else
      {
        _bEnableZoom = true;
      }
    }

    private void OnMouseUp( object sender, MouseEventArgs e )
    {
      _bEnableWindowMove = false;
      _bEnableZoom = false;
    }

    private Pen _FramePen;
    private DisignerVisualization _Visualisation;
    private Bitmap _VisualisationState;
    private Pen _ViewWndBorder;
    private int _nMinX;
    private int _nMaxX;
    private float _fMaxZoom = 10;
    private float _fMinZoom = 1;
    private Rectangle _ZoomDisplayRectangle;
    private bool _bEnableWindowMove = false;
    private bool _bEnableZoom = false;
  }
}
