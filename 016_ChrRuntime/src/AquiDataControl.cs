using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>
    /// Collects the acquired points of the channels shown in one acquisition view.
    /// </summary>
    public class AquiDataControl
    {
        private bool _bUnlimitedRuntime;
        private bool AddPointToMyBuffer;
        public AquiForm AquiView;
        public List<AquiData> Channels;
        public ToolStripMenuItem myMenuEntry;
        private DateTime _AcquisitionStartTime;

        public event ChannelAcquisitionComplete OnChannelAcquisitionComplete;

        public AquiDataControl()
        {
            Channels = new List<AquiData>();
            AddPointToMyBuffer = false;
            _bUnlimitedRuntime = false;
            myMenuEntry = new ToolStripMenuItem();
        }

        /// <summary>
        /// Sends the point to the view for every matching channel and stores it only while a run is
        /// active. Returns whether the channel is watched.
        /// </summary>
        public bool AddPoinToChannel(float f, int channel)
        {
            bool bFound = false;
            foreach (AquiData data in Channels)
            {
                if (data.Channel != channel)
                    continue;

                bFound = true;
                AquiView.AddPoint(f, data.Channel);
                if (AddPointToMyBuffer && !data.IsFull)
                {
                    if (data.CurrentPointInBuffer < data.AcqData.Data.Length)
                    {
                        // Normalization ignores points until the channel's delay has passed since
                        // Start.
                        if (!data.DeleyIsOver)
                            data.DeleyIsOver = DateTime.Now >= _AcquisitionStartTime.AddMinutes(data.fDelayTime);
                        // Writes the point both at the buffer index and through Add. The two
                        // counters advance together until Grow replaces the array.
                        data.AcqData.Data[data.CurrentPointInBuffer++] = f;
                        data.AcqData.Add(f);
                        if (data.DeleyIsOver && data.Normalize)
                        {
                            if (f < data.vActuellMin)
                                data.vActuellMin = f;
                            if (f > data.vActuellMax)
                                data.vActuellMax = f;
                        }
                    }
                    else if (!_bUnlimitedRuntime)
                    {
                        data.IsFull = true;
                        if (OnChannelAcquisitionComplete != null)
                            OnChannelAcquisitionComplete(this, data.Channel);
                    }
                    else
                    {
                        // With unlimited runtime, a full buffer grows by one minute. The point
                        // that triggered the growth is not stored.
                        AddPointToMyBuffer = false;
                        data.AcqData.Grow(1f);
                        AddPointToMyBuffer = true;
                    }
                }
            }
            return bFound;
        }

        public bool UnlimitedRuntime
        {
            get { return _bUnlimitedRuntime; }
            set
            {
                _bUnlimitedRuntime = value;
                SetFormText();
            }
        }

        /// <summary>
        /// Normalized channels start with an inverted min and max so the first point sets both;
        /// other channels take the view's current range. AquiView must be set before this is
        /// called.
        /// </summary>
        public void WatchNewChannel(int NewChannel, int BufferSize, string name, string unit, bool Normalize, float fDelay)
        {
            AquiData data = new AquiData();
            float fDummy = 0f;
            data.Channel = NewChannel;
            data.DisplayChannel = Channels.Count;
            data.ChannelName = name;
            data.fDelayTime = fDelay;
            data.DeleyIsOver = false;
            data.AcqData = null;
            data.Normalize = Normalize;
            if (Normalize)
            {
                data.vActuellMax = -1e+07f;
                data.vActuellMin = 1e+07f;
            }
            else
            {
                AquiView.GetRange(ref data.vActuellMin, ref data.vActuellMax, ref fDummy);
            }
            Channels.Add(data);
            AquiView.SetChannelName(name, unit, NewChannel);
            AquiView.myCreater = this;
        }

        /// <summary>
        /// A negative channel number applies the settings to every channel.
        /// </summary>
        public void RefreshNormalizationParameter(int nChannel, bool bNormalization, float fDelayTime)
        {
            float fDummy = 0f;
            foreach (AquiData data in Channels)
            {
                if (data.Channel == nChannel || nChannel < 0)
                {
                    data.Normalize = bNormalization;
                    data.fDelayTime = fDelayTime;
                    data.DeleyIsOver = false;
                    if (bNormalization)
                    {
                        data.vActuellMax = -1e+07f;
                        data.vActuellMin = 1e+07f;
                    }
                    else
                    {
                        AquiView.GetRange(ref data.vActuellMin, ref data.vActuellMax, ref fDummy);
                    }
                    if (nChannel >= 0)
                        break;
                }
            }
        }

        public void RangeWasChanged(float vMin, float vMax)
        {
            foreach (AquiData data in Channels)
            {
                if (!data.Normalize)
                {
                    data.vActuellMin = vMin;
                    data.vActuellMax = vMax;
                }
            }
        }

        /// <summary>
        /// Capacity in points is runtime in minutes times 60000 divided by the slice width in ms.
        /// For example, 10 min at 500 ms gives 1200.
        /// </summary>
        public bool CreateDataBuffer(int Channel, float Runtime, int Slirt)
        {
            int nCapacity = (int)(Runtime * 60000f / Slirt);
            for (int i = 0; i < Channels.Count; i++)
            {
                if (Channels[i].Channel == Channel)
                {
                    Channels[i].CurrentPointInBuffer = 0;
                    Channels[i].AcqData = new ChannelData(nCapacity, Slirt);
                    Channels[i].BaseCapacity = nCapacity;
                    Channels[i].IsFull = false;
                    return true;
                }
            }
            return false;
        }

        public AquiData GetChannelBuffer(int Channel)
        {
            for (int i = 0; i < Channels.Count; i++)
            {
                if (Channels[i].Channel == Channel)
                    return Channels[i];
            }
            return null;
        }

        public void NewViewBuffer(float Runtime)
        {
            for (int i = 0; i < Channels.Count; i++)
                AquiView.StartAcquisiton(Channels[i].AcqData, Runtime, Channels[i].Channel);
        }

        public void Start()
        {
            foreach (AquiData data in Channels)
                data.CurrentPointInBuffer = 0;
            AddPointToMyBuffer = true;
            _AcquisitionStartTime = DateTime.Now;
        }

        public void Stop()
        {
            AddPointToMyBuffer = false;
        }

        /// <summary>
        /// Cuts the trailing ",  " from the list. With no channels, Remove throws and the catch
        /// sets the default title.
        /// </summary>
        public void SetFormText()
        {
            try
            {
                AquiView.Text = "";
                foreach (AquiData data in Channels)
                    AquiView.Text = AquiView.Text + data.ChannelName + ",  ";
                AquiView.Text = AquiView.Text.Remove(AquiView.Text.Length - 3);
                myMenuEntry.Text = AquiView.Text;
                if (_bUnlimitedRuntime)
                    AquiView.Text = AquiView.Text + " - " + ResourceControl.GetString("UnlimitedRuntimeFormTextPart");
            }
            catch (Exception)
            {
                myMenuEntry.Text = AquiView.Text = "Acquisition";
            }
        }

        /// <summary>
        /// True when every channel reached its capacity before growth; also true with no channels.
        /// </summary>
        public bool IsBaseBufferFull
        {
            get
            {
                foreach (AquiData data in Channels)
                {
                    if (data.CurrentPointInBuffer < data.BaseCapacity)
                        return false;
                }
                return true;
            }
        }

        public delegate void ChannelAcquisitionComplete(object sender, int Channel);
    }
}
