/*
 * Shows a detector picture with the latest reading of each channel written over it. SetValue
 * stores a value and its time per channel number, creating the entry on first use. Drawing lists
 * only channels updated within the last 30 seconds, so stale channels drop out of the display
 * without being removed from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Visualization
{
    public class GenericDetector : BaseVisualizationElement, ChanelValueHandler
    {
        private RectangleF _DrawRect;
        private int _nTmpChannel;
        private float _fTmpInput;
        private Dictionary<int, ChannelValue> _ChannelData;
        private Font _ValueFont;
        private StringFormat _CenterCenterFormat;

        public GenericDetector() : base()
        {
            Size = new SizeF(ItemPictures.GenericDetector.Width, ItemPictures.GenericDetector.Height);

            // The text area starts 24 px in from the top left corner of the picture.
            _DrawRect = new RectangleF(24, 24, Size.Width - 24, Size.Height - 24);
            _nTmpChannel = 0;
            _fTmpInput = 0;
            _ChannelData = new Dictionary<int, ChannelValue>();
            _ValueFont = new Font("Microsoft Sans Serif", 8);
            _CenterCenterFormat = new StringFormat();
            _CenterCenterFormat.LineAlignment = StringAlignment.Center;
            // Text is centred vertically and left aligned in _DrawRect.
            _CenterCenterFormat.Alignment= StringAlignment.Near;
        }

        public override void ElementDrawings(Graphics g)
        {
            g.DrawImage(ItemPictures.GenericDetector, new Rectangle(0, 0, ItemPictures.GenericDetector.Width,  ItemPictures.GenericDetector.Height));

            string s = "";
            try
            {
                // A channel is kept only if its last store was less than 30 seconds ago. Each kept
                // line reads like "  λ3: 0.125", with three decimals.
                foreach (KeyValuePair<int, ChannelValue> q in _ChannelData)
                    if(q.Value.StoreTime.Add(new TimeSpan(0, 0, 30)) > DateTime.Now)
                        s += "  λ"+q.Key.ToString()+": "+q.Value.fCurrentValue.ToString("N3")+"\n";
            }
            catch (Exception) { }
            if(s != "")
                g.DrawString(s, _ValueFont, Brushes.Black, _DrawRect, _CenterCenterFormat);
        }

        /// <summary>
        /// Channel and Input only hold values; neither drawing nor SetValue reads them.
        /// </summary>
        public int Channel
        {
            get { return _nTmpChannel; }
            set { _nTmpChannel = value; }
        }
        public float Input
        {
            get { return _fTmpInput; }
            set { _fTmpInput = value; }
        }
        public void SetValue(int nChannel, float Input)
        {
            try
            {
                if (!_ChannelData.ContainsKey(nChannel))
                    _ChannelData.Add(nChannel, new ChannelValue());
                _ChannelData[nChannel].fCurrentValue = Input;
                _ChannelData[nChannel].StoreTime = DateTime.Now;
            }
            catch (Exception) { }
        }

        private class ChannelValue
        {
            public float fCurrentValue;
            public DateTime StoreTime;
        }
    }
}
