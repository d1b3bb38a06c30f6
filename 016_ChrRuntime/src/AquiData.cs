using System;
using ZedGraph;

namespace ChrRuntime
{
    public class AquiData
    {
        public int Channel;
        public string ChannelName;
        public int DisplayChannel;
        public ChannelData AcqData;
        public int CurrentPointInBuffer;
        public int BaseCapacity;
        public bool IsFull;
        public bool Normalize;
        public float fDelayTime;
        public bool DeleyIsOver;
        public float vActuellMin;
        public float vActuellMax;
    }

    /// <summary>
    /// Point buffer of one channel; the x value is the time in minutes.
    /// </summary>
    public class ChannelData : IPointList, ICloneable
    {
        private float[] _Data;
        private int _nPointInBuff;
        private float _fSlirt;
        private PointPair _Converter;

        public ChannelData(int nCapacity, float Slirt)
        {
            _Data = new float[nCapacity];
            _Converter = new PointPair();
            _fSlirt = Slirt;
            _nPointInBuff = 0;
        }

        public float[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public void Add(float f)
        {
            if (_nPointInBuff < _Data.Length)
                _Data[_nPointInBuff++] = f;
        }

        /// <summary>
        /// Adds room for fTime minutes of points and keeps those already stored. For example, 1
        /// minute at a 500 ms slice gives 120 more.
        /// </summary>
        public void Grow(float fTime)
        {
            float[] grown = new float[_Data.Length + (int)(fTime * 60000f / _fSlirt)];
            for (int i = 0; i < _nPointInBuff; i++)
                grown[i] = _Data[i];
            _Data = grown;
        }

        public float SliceWidth
        {
            get { return _fSlirt; }
        }

        public int Count
        {
            get { return _nPointInBuff; }
            set { _nPointInBuff = value; }
        }

        /// <summary>
        /// Returns one shared PointPair that is overwritten on each call, so callers must copy it
        /// before the next index. X is in minutes, so index 120 at 500 ms is 1.0.
        /// </summary>
        public PointPair this[int index]
        {
            get
            {
                _Converter.X = index * _fSlirt / 60000d;
                _Converter.Y = _Data[index];
                return _Converter;
            }
        }

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
