using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visualization
{
    /// <summary>
    /// Cycles through a list of frames at FPS frames per second once started. With no frames
    /// CurrentFrame is the default of T; an FPS of 0 or less holds the current frame.
    /// </summary>
    public class FrameSelector<T>
    {
        private List<T> _Frames;
        private int _nCurrentFrame;
        private float _fFPS;
        private Timer _Timer;

        public FrameSelector()
        {
            _Frames = new List<T>();
            _nCurrentFrame = 0;
            _fFPS = 1;
        }

        public List<T> Frames
        {
            get { return _Frames; }
            set { _Frames = value; _nCurrentFrame = 0; }
        }

        public void Add(T Frame)
        {
            _Frames.Add(Frame);
        }

        public int Count
        {
            get { return _Frames.Count; }
        }

        public T CurrentFrame
        {
            get
            {
                if (_Frames == null || _Frames.Count == 0)
                    return default(T);
                return _Frames[_nCurrentFrame % _Frames.Count];
            }
        }

        public float FPS
        {
            get { return _fFPS; }
            set
            {
                _fFPS = value;
                if (_Timer != null)
                {
                    _Timer.Stop();
                    Start();
                }
            }
        }

        /// <summary>
        /// Starts cycling; only one frame or an FPS of 0 or less leaves the first frame standing.
        /// </summary>
        public void Start()
        {
            if (_Timer == null)
            {
                _Timer = new Timer();
                _Timer.Tick += new EventHandler(OnTick);
            }
            if (_fFPS > 0)
            {
                _Timer.Interval = Math.Max(1, (int)(1000 / _fFPS));
                _Timer.Start();
            }
        }

        private void OnTick(object sender, EventArgs e)
        {
            if (_Frames != null && _Frames.Count > 1)
                _nCurrentFrame = (_nCurrentFrame + 1) % _Frames.Count;
        }
    }
}
