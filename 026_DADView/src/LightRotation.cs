/*
 * Draws a light-source image that the user rotates by dragging with the left mouse button. The
 * constructor precomputes 360 points, one per degree, on a circle of radius 50 around the image
 * center. Each drag move takes the index of the point nearest the mouse as the angle, raises
 * OnRotationChanged with it and repaints. Painting rotates the image about its center and, while
 * the mouse is over the control, adds an unrotated hover image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DADView
{
    public class LightRotation : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Receives the angle in whole degrees, 0 to 359.
        /// </summary>
        public delegate void RotationChanged(float fDegree);
        /// <summary>
        /// Pivot in image coordinates, shared by the rotation and the circle of points.
        /// </summary>
        private PointF _ImageCenter;
        private float _fRotationAngel;
        private PointF[] _EllipsePoints;
        /// <summary>
        /// Offset that centers the image in the control; OnResize recomputes it.
        /// </summary>
        private PointF _Translation;
        private bool _bMouseHover;

        public LightRotation()
        {
            InitializeComponent();

            DoubleBuffered = true;

            _bMouseHover = false;
            Size = new Size(global::DADView.Properties.Resources.LightRotation.Width, global::DADView.Properties.Resources.LightRotation.Height);

            _ImageCenter = new PointF(33.5f, 49.5f);
            _fRotationAngel = 0;

            _EllipsePoints = new PointF[360];

            PointF[] curserPoint = new PointF[1];
            // Auftragen der Lichtquelle auf dem Kreis
            for (int i = 0; i < 360; i++)
            {
                // The start point lies 50 px above the center and is rotated by i degrees,
                // clockwise on screen because y points down, so index 0 is straight up and 90 is
                // to the right.
                curserPoint[0] = new PointF(_ImageCenter.X, _ImageCenter.Y - 50);
                Matrix m = new Matrix();
                m.RotateAt(i, _ImageCenter);
                m.TransformPoints(curserPoint);
                _EllipsePoints[i] = curserPoint[0];
            }

            // Right after the size is set to the image size this is (0, 0); later resizes halve
            // the spare room with integer division, e.g. 20 extra pixels shift the image by 10.
            _Translation = new PointF((Width - global::DADView.Properties.Resources.LightRotation.Width) / 2, (Height - global::DADView.Properties.Resources.LightRotation.Height) / 2);
        }

        /// <summary>
        /// EventFunktion für das Event OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Matrix renderMatrix = new Matrix();
            // RotateAt is prepended, so points are rotated about _ImageCenter in image coordinates
            // before the offset is applied.
            renderMatrix.Translate(_Translation.X, _Translation.Y);
            renderMatrix.RotateAt(_fRotationAngel, _ImageCenter);

            g.Transform = renderMatrix;
            g.DrawImage(global::DADView.Properties.Resources.LightRotation, new Rectangle(0, 0, global::DADView.Properties.Resources.LightRotation.Width, global::DADView.Properties.Resources.LightRotation.Height));
            // The reset makes the hover image ignore the rotation and sit at a fixed 15, 45
            // offset.
            g.ResetTransform();
            if (_bMouseHover)
            {
                g.DrawImage(global::DADView.Properties.Resources.LightRotationHover, new RectangleF(_Translation.X + 15, _Translation.Y + 45, global::DADView.Properties.Resources.LightRotationHover.Width, global::DADView.Properties.Resources.LightRotationHover.Height));
            }
        }

        /// <summary>
        /// EventFunktion für das Event OnMouseMove
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Only drags with the left button change the angle.
            if (e.Button != MouseButtons.Left) { return; }

            PointF mousePoint=new PointF(e.X,e.Y);
            int posRot=0;
            float min = float.MaxValue;
            for (int i = 0; i < _EllipsePoints.Length; i++)
            {
                // The circle points are in image coordinates, so the offset is added before
                // measuring the distance to the mouse; on ties the lowest index wins.
                float dis = (float)Math.Sqrt(Math.Pow(_EllipsePoints[i].X + _Translation.X - mousePoint.X, 2) + Math.Pow(_EllipsePoints[i].Y + _Translation.Y - mousePoint.Y, 2));
                if (dis < min)
                {
                    min = dis;
                    posRot = i;
                }
            }
            // The point's index is its angle in degrees.
            _fRotationAngel = posRot;
            if (OnRotationChanged != null) { OnRotationChanged((float)_fRotationAngel); }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            _Translation = new PointF((Width - global::DADView.Properties.Resources.LightRotation.Width) / 2, (Height - global::DADView.Properties.Resources.LightRotation.Height) / 2);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
                // The hover flag only switches the overlay in OnPaint.
                _bMouseHover = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
                _bMouseHover = false;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Ereignis wenn sich die Rotation des Lichts geändert hat
        /// </summary>
        public event RotationChanged OnRotationChanged;
    }
}
