/*
 * Animates a pump by cycling through twelve picture frames on a Windows Forms timer that runs only
 * while the pump is running. The frame rate is derived from the flow. Two orientations, 0 and 180,
 * are offered: the 180 setting draws each frame mirrored left to right and moves both dock points
 * to the other side. Setting Ratation re-lays the dock points at once, while the timer only
 * advances the frame index that ElementDrawings reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Visualization
{
    public class GenericAnimatedPump : Pump, Rotateable
    {
        private Timer _FrameTimer;
        private List<Image> _Frames;
        /// <summary>
        /// Index into _Frames, kept in 0..11 by the modulo in OnFrameChanged.
        /// </summary>
        private int _nCurrentFrame;
        private float _FPS;

        private List<float> _MyRotations;
        private float _CurrentRotation;

        public GenericAnimatedPump() : base()
        {
            Size = new SizeF(ItemPictures.Pump0.Width, ItemPictures.Pump0.Height);
            _FPS = 8;

            _nCurrentFrame = 0;
            _Frames = new List<Image>();
            _Frames.Add(ItemPictures.Pump0);
            _Frames.Add(ItemPictures.Pump1);
            _Frames.Add(ItemPictures.Pump2);
            _Frames.Add(ItemPictures.Pump3);
            _Frames.Add(ItemPictures.Pump4);
            _Frames.Add(ItemPictures.Pump5);
            _Frames.Add(ItemPictures.Pump6);
            _Frames.Add(ItemPictures.Pump7);
            _Frames.Add(ItemPictures.Pump8);
            _Frames.Add(ItemPictures.Pump9);
            _Frames.Add(ItemPictures.Pump10);
            _Frames.Add(ItemPictures.Pump11);

            _MyRotations = new List<float>();
            _MyRotations.Add(0);
            _MyRotations.Add(180);
            _CurrentRotation = 0;

            _FrameTimer = new Timer();
            // At the initial 8 frames per second this gives 1000 / 8 = 125 ms per frame.
            _FrameTimer.Interval = (int)(1000 / _FPS);
            _FrameTimer.Tick += new EventHandler(OnFrameChanged);

            LayoutDockPoints();
        }

        private void LayoutDockPoints()
        {
            // Dock points 0 and 1 sit at x 22 in the default orientation and at x 88 when
            // mirrored; their y values stay 18 and 47.
            if (_CurrentRotation == 0)
            {
                _Connections[0].Location = new PointF(22, 18);
                _Connections[1].Location = new PointF(22, 47);
            }
            else
            {
                _Connections[0].Location = new PointF(88, 18);
                _Connections[1].Location = new PointF(88, 47);
            }
        }

        void OnFrameChanged(object sender, EventArgs e)
        {
            // Wraps after the last frame, e.g. (11 + 1) % 12 = 0.
            _nCurrentFrame = (_nCurrentFrame + 1) % _Frames.Count;
        }

        public override void ElementDrawings(Graphics g)
        {
            if (_nCurrentFrame >= 0 && _nCurrentFrame < _Frames.Count)
            {
                if (_CurrentRotation == 0)
                {
                    g.DrawImage(_Frames[_nCurrentFrame], 0, 0, _Frames[_nCurrentFrame].Width, _Frames[_nCurrentFrame].Height);
                }
                else
                {
                    // A negative width starting at the frame's right edge mirrors the image
                    // horizontally rather than turning it.
                    g.DrawImage(_Frames[_nCurrentFrame], _Frames[_nCurrentFrame].Width, 0, -_Frames[_nCurrentFrame].Width, _Frames[_nCurrentFrame].Height);
                }
            }
        }

        protected override void OnRunningChanged(bool bRunning)
        {
            if (bRunning)
            {
                _FrameTimer.Start();
            }
            else
            {
                _FrameTimer.Stop();
            }
        }

        protected override void OnFlowChanged(float fFlow)
        {
            // Example: flow 2 gives 12 + 8 = 20 frames per second, so the interval becomes 1000 /
            // 20 = 50 ms; flow 0 gives 12 fps, about 83 ms.
            _FPS = 12 + fFlow * 4;
            _FrameTimer.Interval = (int)(1000 / _FPS);
        }

        public List<float> AvailableRotations
        {
            get { return _MyRotations; }
        }

        public float Ratation
        {
            get { return _CurrentRotation; }
            set
            {
                _CurrentRotation = value;
                LayoutDockPoints();
            }
        }
    }
}
