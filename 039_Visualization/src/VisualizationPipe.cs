/*
 * Turns a list of points into a widened pipe outline and paints it as idle, solid-flowing or
 * animated. CalculateGrafics must run after PipePoints is set. It drops repeated points, joins
 * consecutive points into line segments and widens the joined path into a band of the pipe width.
 * It also gives each stretched segment its own VisualizationPipePartAnimizer, and all of them
 * share one ColorBlend. A Windows Forms timer, started by StartFlow, advances every part's
 * gradient offset on each tick and raises OnNeedInvalidate so the owner repaints, and DrawPipe
 * then fills the parts clipped to the pipe region.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Visualization
{
  public class VisualizationPipe
  {
      List<PointF> _PipePoints;
      GraphicsPath _PipePath;

      Brush _PipePreFill;    // Preandered Brush
      float  _fPipeWidth;

      VisualizationPipePartAnimizer[] _AnimatedPipeParts;
      FlowDirection _FlowDirection;

      Region _InnerPipeClip;
      Pen _PipeBorderPen;

      ColorBlend _MotingColors;

      Brush _NoneFlowFill;
      Brush _SolidFlowFill;

      float _fFlowSpeed;
      Timer _FlowTimer;
      bool _bIsFlowing;

      /// <summary>
      /// Raised after each timer step, once all animated parts have moved, so the owner can
      /// repaint.
      /// </summary>
      public event BaseVisualizationElement.NeedToInvalidate OnNeedInvalidate;

      /// <summary>
      /// Constructor
      /// </summary>
      public VisualizationPipe()
      {
          _PipePoints = new List<PointF>();
          _PipePreFill = null;
          // Read once here, so later changes to the global setting only affect pipes built
          // afterwards.
          _fPipeWidth = Constants.GlobalPipeRenderSettings.PipeWidth;

          // Control Animation
          _FlowTimer = new Timer();
          // 41 ms gives roughly 24 flow steps per second (1000 / 41 ≈ 24.4).
          _FlowTimer.Interval = 41;
          _FlowTimer.Tick += new EventHandler(OnFlow);
          _bIsFlowing = false;
          _fFlowSpeed =  Constants.GlobalPipeRenderSettings.FlowSpeed;
          _FlowDirection = FlowDirection.LeftToRight;
      }

      /// <summary>
      ///  Method called by the System.Timer to flow a step in use of BasePipeFlow
      /// </summary>
      /// <param name="sender">The Superior BaseItem that starts the flow()</param>
      /// <param name="e">Not used</param>
       void OnFlow(object sender, EventArgs e)
      {
         // _AnimatedPipeParts stays null until CalculatePath has built at least one segment, so
         // earlier ticks neither move anything nor request a repaint.
         if(_AnimatedPipeParts != null)
         {
             for (int i=0; i < _AnimatedPipeParts.Length; i++)
                 _AnimatedPipeParts[i].Flow(_fFlowSpeed);

             if(OnNeedInvalidate != null)
                 OnNeedInvalidate();
         }
      }

      /// <summary>
      /// Starts the base flow
      /// </summary>
      public void StartFlow()
      {
          _FlowTimer.Start();
          _bIsFlowing = true;
      }

      /// <summary>
      /// Stops the base flow
      /// </summary>
      public void StopFlow()
      {
          _FlowTimer.Stop();
          _bIsFlowing = false;
      }

      /// <summary>
     /// Calculate the transformation off every Pipe part
     /// </summary>
      public  void CalculateGrafics()
      {
          CalculatePath();
      }

      /// <summary>
      /// Check if a point is inside the Pipe
      /// </summary>
      /// <param name="p">The PointF to check</param>
      /// <returns>True if p is inside the beam</returns>
      public bool PointInPipe(PointF p)
      {
          // Relies on CalculateGrafics having built _PipePath from at least two distinct points,
          // since the field is null otherwise.
          return _PipePath.IsVisible(p);
      }

      /// <summary>
      /// Calculate and store Pipeparts from start to end point
      /// </summary>
      private void CalculatePath()
      {
          if(_PipePoints == null)
              return;

          // The old path is released and cleared first, so if too few points remain, DrawPipe
          // finds no path and draws nothing.
          if(_PipePath != null)
              _PipePath.Dispose();
          _PipePath = null;

          // Clamp PipePoints  (Remove Doublicated Points)
          for (int i = 0; i < _PipePoints.Count; i++)
              for (int j = 0; j < _PipePoints.Count; j++)
                  if (i != j && _PipePoints[i] == _PipePoints[j])
                      _PipePoints.RemoveAt(j);

          if(_PipePoints.Count < 2)
              return;


          Pen myPen;

          myPen = new Pen(Color.Red);
          _PipePath = new GraphicsPath();
          myPen.Width = _fPipeWidth;

          // Create the Pathes.
          GraphicsPath[] PipeParts;

          // N points give N-1 segments; for example (0,0), (50,0), (50,40) yield two parts.
          PipeParts = new GraphicsPath[_PipePoints.Count - 1];
          PointF StartPoint = _PipePoints[0];
          for(int i = 1; i<_PipePoints.Count; i++)
          {
              PipeParts[i-1]= new GraphicsPath();
              PipeParts[i-1].AddLine(StartPoint, _PipePoints[i]);
              StartPoint = _PipePoints[i];

              // MAKE A POINT FROM A LINE W  TH MAKE THE PIPE TRANSPORT ANIMATION MORE FLUENZING
              _PipePath.AddPath(PipeParts[i-1], true);
              // The unstretched segment has already gone into the shared outline, so only the
              // animated copy is lengthened by half a pipe width at each end, letting neighbouring
              // parts overlap at the joints.
              ExpandPathLine(ref PipeParts[i-1]);
              PipeParts[i-1].Widen(myPen);
          }

          // Widening with a pen of the pipe width turns the joined centre lines into the filled
          // band that is drawn and hit-tested.
          _PipePath.Widen(myPen);

          // Create the animated Pipes
          _MotingColors = CreateStandartMotionBlending();
          // Every part receives the same ColorBlend instance and the same pre-fill brush.
          _AnimatedPipeParts = new VisualizationPipePartAnimizer[PipeParts.Length];
          for (int i = 0; i < PipeParts.Length; i++)
              _AnimatedPipeParts[i] = new VisualizationPipePartAnimizer(PipeParts[i], ref _MotingColors, _PipePreFill);

          CalculateFlowDirections();

          // The clip region comes from the widened outline, so the square gradients of the parts
          // never paint outside the pipe.
          _InnerPipeClip = new Region(_PipePath); 

          _PipeBorderPen = new Pen(Constants.GlobalPipeRenderSettings.FlowBorderColor,  Constants.GlobalPipeRenderSettings.BorderWitdh);

          _NoneFlowFill = new SolidBrush(Constants.GlobalPipeRenderSettings.NoneFlowColor);
          _SolidFlowFill = new SolidBrush(Constants.GlobalPipeRenderSettings.FlowFillColor);

          myPen.Dispose();
      }

      /// <summary>
      /// Create the standard ColorBlend
      /// </summary>
      /// <returns></returns>
      ColorBlend CreateStandartMotionBlending()
      {
          ColorBlend MotionBlending;
          Color[] InterPolationCoors = new Color[]
			{
				Color.FromArgb(255, Constants.GlobalPipeRenderSettings.AmimationColor1),
				Color.FromArgb(255, Constants.GlobalPipeRenderSettings.AmimationColor1),
				Color.FromArgb(255, Constants.GlobalPipeRenderSettings.AmimationColor2),
				Color.FromArgb(255, Constants.GlobalPipeRenderSettings.AmimationColor1),
				Color.FromArgb(255, Constants.GlobalPipeRenderSettings.AmimationColor1),
			};
          // With these positions the edges and the 0.2 and 0.8 marks carry Color1 and the centre
          // carries Color2, so each gradient period shows one Color2 stripe fading out to both
          // sides.
          float[] InterPolationPositions = new float[]{
				0.0f,
				0.2f,
				0.5f,
				0.8f,
				1.0f
			};
          
          MotionBlending = new ColorBlend();
          MotionBlending.Colors = InterPolationCoors;
          MotionBlending.Positions = InterPolationPositions;
          return MotionBlending;
      }

      /// <summary>
      ///  Expend a GraphicPath to the double width.
      /// </summary>
      /// <param name="path">Path to expend</param>
       void ExpandPathLine(ref GraphicsPath path)
      {
          float RadPhi;
          float HalfPipeWidth = _fPipeWidth / 2;

          if(path == null)
              return;
          if(path.PointCount < 2)
              return;
          PointF P1 =path.PathPoints[0];
          PointF  P2=path.PathPoints[1];

          // This is the slope dy/dx, not an angle; a vertical segment gives infinity and a
          // zero-length one NaN, and neither is stretched.
          RadPhi = (P2.Y - P1.Y)/(P2.X-P1.X);
          if(float.IsNaN(RadPhi) || float.IsInfinity(RadPhi))
              return;

          // Only the slope's size is used; the two branches below choose the sign from the point
          // order.
          if(RadPhi < 0)
              RadPhi*=-1;
          if(P1.X < P2.X)
          {
            P1.X -= HalfPipeWidth;
            P2.X += HalfPipeWidth;
          }
          else
          {
            P1.X += HalfPipeWidth;
            P2.X -= HalfPipeWidth;
          }

          // For a width of 10 from (0,0) to (10,10), the slope is 1, so P1 becomes (-5,-5) and P2
          // becomes (15,15).
          if(P1.Y < P2.Y)
          {
              P2.Y += HalfPipeWidth*RadPhi;
              P1.Y -= HalfPipeWidth*RadPhi;
          }
          else
          {
              P2.Y -= HalfPipeWidth*RadPhi;
              P1.Y += HalfPipeWidth*RadPhi;
          }

          path.Reset();
          path.AddLine(P1, P2);
      }
       
      private void CalculateFlowDirections()
        {
            // Each part first takes its direction from the sign of its own x vector and reverses
            // it when the pipe's overall flow is RightToLeft.
            for (int i = 0; i < _AnimatedPipeParts.Length; i++)
                _AnimatedPipeParts[i].CorrectFlowDirection(_FlowDirection);
		}


        public void DrawPipe(Graphics g)
        {
            // All three fields are only set by a CalculatePath run with at least two points.
            if(_PipePath != null && _InnerPipeClip != null && _PipeBorderPen != null)
            {
                g.DrawPath(_PipeBorderPen, _PipePath);

                // Three looks: a gradient animation per part, a solid flow colour when animation
                // is off, or the idle colour when not flowing.
                if(this._bIsFlowing)
                {
                    if (Constants.GlobalPipeRenderSettings.UseAnimation)
                    {
                        // The caller's clip is saved and restored so that drawing after the pipe
                        // is not limited to its interior.
                        Region StoredClip = g.Clip;
                        g.Clip = _InnerPipeClip;
                        foreach (VisualizationPipePartAnimizer PipePart in _AnimatedPipeParts)
                            PipePart.DrawPipeFlow(g);
                        g.Clip = StoredClip;
                    }
                    else    g.FillPath(_SolidFlowFill, _PipePath);
                }
                else
                    g.FillPath(_NoneFlowFill, _PipePath);
            }
        }

        /// <summary>
        /// Fills and outlines the widened path with the caller's brush and pen, whatever the flow
        /// state.
        /// </summary>
        public void DrawCostumPipe(Graphics g, Pen Frame, Brush Background)
        {
            g.FillPath(Background, _PipePath);
            g.DrawPath(Frame, _PipePath);
        }

        public List<System.Drawing.PointF> PipePoints
        {
            get { return _PipePoints; }
            // Setting a new list does not rebuild anything; call CalculateGrafics afterwards to
            // see the change.
            set
            {
                _PipePoints = value;
            }
        }

        public float FlowSpeedPerIntervall
        {
            // The offset added to every part's gradient position on each timer tick.
            get { return _fFlowSpeed; }
            set { _fFlowSpeed = value; }
        }

        public int FlowIntervall
        {
            // Timer interval in milliseconds; it changes how often the flow steps happen, not the
            // size of each step.
            get { return _FlowTimer.Interval; }
            set { _FlowTimer.Interval = value; }
        }

        public Brush NoneFlowFill
        {
            // CalculatePath creates a new idle brush each time it runs, replacing any brush set
            // here.
            get { return _NoneFlowFill; }
            set { _NoneFlowFill = value; }
        }
    }
}
