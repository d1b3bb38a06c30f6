using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace Visualization
{
  /// <summary>
  /// The class PipePartAnimizer provied the probability to animizer every
  /// internal part off A VisualizationPipe element
  /// </summary>
  public class VisualizationPipePartAnimizer
  {
      // Part of the Pipe
      GraphicsPath _PipePart;
      /// <summary>
      /// The gradient is recreated on every draw, and the previous one is disposed.
      /// </summary>
      LinearGradientBrush _MotionGradient;
      // Prefillin a Brush
      Brush _PipePreFill;

      FlowDirection _FlowDirection;
      /// <summary>
      /// The vector comes from the first two points of the given path; VisualizationPipe passes a
      /// path that is already widened.
      /// </summary>
      PointF _PipeVector;

      // Angle of the Pipeline
      float _PipeAngel;

      // Gradient-Flow Inforamtions
      // Colors and Positions of the Part of the Gradient
     ColorBlend  _InterpolationColors;
     
     // _fGradientPosition is storing the position off the part off the gradient that is actual paint onto the
     // Pipe part, that is Changed and increase by the Flow Method
      float _fGradientPosition;
      // The Area that is use for animation. The Widht of the _TransportGradient
      // For Points that are not on the Border of the Gradient, will be interpolated Color by the Gradient
      // The interpoilation direction has to adapted from the vector off every patht or the direction of the
      // Flow
      float _GradientWidth;
      
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="PipePart"></param>
      /// <param name="PipePreFill"></param>
      public VisualizationPipePartAnimizer(GraphicsPath PipePart, ref ColorBlend  MotionColors,
          Brush PipePreFill)
      {
          // This default holds until CorrectFlowDirection is called.
          _FlowDirection = FlowDirection.LeftToRight;
          _PipePart = PipePart;
          _PipePreFill = PipePreFill;
          _InterpolationColors = MotionColors;
          CalulateLineVector();
          _fGradientPosition = 0;
          // This is the side length in pixels of the rectangle the gradient is laid out on; the
          // brush tiles this pattern across the part.
          _GradientWidth = 30;
      }

      void CalulateLineVector()
      {
          // A null or single-point path leaves the vector and angle at zero.
          if (_PipePart == null)
              return;
          if (_PipePart.PointCount < 2)
              return;
          _PipeVector = new PointF();
          _PipeVector.X = _PipePart.PathPoints[1].X - _PipePart.PathPoints[0].X;
          _PipeVector.Y =  _PipePart.PathPoints[1].Y-  _PipePart.PathPoints[0].Y;

          // Atan of y/x gives -90 to 90 degrees, so the angle does not tell the two directions
          // apart, and a vertical part gives ±90. Direction is carried by _FlowDirection instead.
          _PipeAngel = (float)(Math.Atan(_PipeVector.Y/_PipeVector.X)*180/ Math.PI);
      }

      /// <summary>
      /// Correct the Flowdirection off the GraphicsPath depending which direction the whole Item has
      /// </summary>
      /// <param name="BasePipeFlow">Direction that track the whole item</param>
      public void CorrectFlowDirection(FlowDirection BasePipeFlow)
      {
          // Parts pointing right, or straight up or down, count as left-to-right. The whole pipe's
          // direction then flips all of them.
          if (_PipeVector.X >=0)
              _FlowDirection = FlowDirection.LeftToRight;
          else _FlowDirection = FlowDirection.RightToLeft;

          if (BasePipeFlow == FlowDirection.RightToLeft) 
              SwitchFlow(ref _FlowDirection);
      }

      /// <summary>
      /// Make a Flow - Step  
      /// </summary>
      /// <param name="Offset">How far the Pattern have to be flows</param>
      public void Flow(float Offset)
      {
            if(_FlowDirection == FlowDirection.LeftToRight)
				_fGradientPosition +=Offset;
			else    _fGradientPosition -=Offset;
			
			// This keeps the offset within ±1000; crossing either limit resets it to 0, so the
			// pattern jumps once.
			if(_fGradientPosition > 1000)
			    _fGradientPosition = 0;
			if(_fGradientPosition < -1000)
			    _fGradientPosition = 0;
      }

      /// <summary>
      /// Set/Get the FlowDirection of the PipePart
      /// </summary>
      public FlowDirection PipeFlowDirection
      {
          get { return _FlowDirection; }
          set 
          {
              _FlowDirection = value;
          }
      }
      
      /// <summary>
      /// Draw the pipe animation
      /// 
	  /// Remember: One Flow will be done in one cycle 
      /// for every GraphicsPath that containes a Directional Animation
      /// </summary>
      /// <param name="g">The Graphics Element to Paint with</param>
      public void DrawPipeFlow(Graphics g)
      {
          // Dispose off the GraphicEelement
          if(_MotionGradient != null)
              _MotionGradient.Dispose();
          float StartX, StartY;
          // Moving the rectangle origin by the position shifts the tiled gradient, which makes the
          // liquid appear to flow.
          StartX = ((_PipeVector.X/_PipeVector.Y) + _fGradientPosition);
          StartY =  ((_PipeVector.Y/_PipeVector.X) + _fGradientPosition);

          // A zero component gives an infinite ratio; in that case only the position is used.
          if(float.IsInfinity(StartX))    StartX = _fGradientPosition;
          if(float.IsInfinity(StartY))    StartY = _fGradientPosition;
          // StartY is given the sign of the vector's Y component.
          if(_PipeVector.Y < 0 && StartY > 0)
              StartY *= -1;
          if(_PipeVector.Y > 0 && StartY < 0)
              StartY *= -1;
          if(_PipeVector.X < 0 && StartX > 0)
              StartX *= -1;
          if(_PipeVector.X > 0 && StartX < 0)
              StartX *= -1;

          // Fil the GraphicsPath with the MotionGradient
          _MotionGradient = CreateMotionGradient(new RectangleF(StartX, StartY, _GradientWidth, _GradientWidth));
          if (_MotionGradient != null)
          {
              // The optional prefill is painted under the motion gradient.
              if (_PipePreFill != null)
                  g.FillPath(_PipePreFill, _PipePart);
              // Fill the motion
              g.FillPath(_MotionGradient, _PipePart);
          }
      }

      /// <summary>
      /// Create a Motion Gradient that is shows Motion in one direction
      /// 
      /// This method will create a gradient-Brush that is based on the
      /// angle of the pipe part. The Gradient is from 
      /// straight lines between XY points so, all pipes have differences in the 
      /// 
      /// The GradientMotionRectangle Argument is describe a the rectangle that is use
      /// for periode of flow and curve the flow that is recalculate after is have reached
      /// the border of the pipe
      /// 
      /// The Gradient has 5 color points, which interpolate we need to paint the PipePart
      /// without disconinuty.
      /// </summary>
      /// <param name="r">The Rectangle That describe the flow pattern</param>
      /// <returns>A GradientBrush based on the flow pattern</returns>
      public LinearGradientBrush CreateMotionGradient(RectangleF r)
      {
          // The two constructor colours are replaced by InterpolationColors right after, so only
          // the shared blend is painted.
          LinearGradientBrush _TransportGradient = new LinearGradientBrush(r,
              Color.FromArgb(0, Color.White),
              Color.FromArgb(200, Color.Black), _PipeAngel);
          _TransportGradient.InterpolationColors = _InterpolationColors;
          return _TransportGradient;
      }

      /// <summary>
      /// Shortcut to switch the flow direction
      /// </summary>
      /// <param name="Flow">Switch the Flow</param>
      public static void SwitchFlow(ref FlowDirection Flow)
      {
          // Any value other than LeftToRight becomes LeftToRight.
          if(Flow == FlowDirection.LeftToRight)     Flow = FlowDirection.RightToLeft;
          else Flow = FlowDirection.LeftToRight;
      }

      public PointF PipePartVector
      {
          get { return _PipeVector; }
      }
  }
}
