using System.Drawing;
using System.Xml.Serialization;

namespace QuasaLix
{
    /// <summary>
    /// A box whose caption names one DockableLabelValue and whose content is a label showing it.
    /// The value label is built here and not saved; DockOnValue is.
    /// </summary>
    public class ReportValueBox : ReportBox, PositionSizeEventListener
    {
        private ReportLabel _ValueLabel;

        public ReportValueBox()
        {
            _ValueLabel = new ReportLabel();
            _ValueLabel.IsSaveable = false;
            _ValueLabel.IsSelectable = false;
            _ValueLabel.Size = new SizeF(Size.Width, 6);
            _ValueLabel.Location = new PointF(Location.X, Location.Y + _CaptionText.Size.Height);
            _Size = new SizeF(60, _CaptionText.Size.Height + _ValueLabel.Size.Height);
            CalculateRect();
            AddReport(_ValueLabel);
        }

        public DockableLabelValue DockOnValue
        {
            get { return _ValueLabel.DockableValue; }
            set { _ValueLabel.DockableValue = value; }
        }

        /// <summary>
        /// The label that shows the value (the designer names the box after it).
        /// </summary>
        [XmlIgnore]
        public ReportLabel Text
        {
            get { return _ValueLabel; }
        }

        /// <summary>
        /// The value label is not saved, so while a loaded box is placed (before its resize events
        /// are on) the label is moved with it here.
        /// </summary>
        void PositionSizeEventListener.OnReLocating(float fDeltaX, float fDeltaY)
        {
            if (!_bEnableResizeEvents && _ValueLabel != null)
                _ValueLabel.Location = new PointF(_ValueLabel.Location.X + fDeltaX, _ValueLabel.Location.Y + fDeltaY);
            OnReLocating(fDeltaX, fDeltaY);
        }

        void PositionSizeEventListener.OnReSize(float fDeltaW, float fDeltaH)
        {
            OnReSize(fDeltaW, fDeltaH);
        }

        public override void OnReSize(float fDeltaW, float fDeltaH)
        {
            base.OnReSize(fDeltaW, fDeltaH);
            if (_ValueLabel != null)
                _ValueLabel.Size = new SizeF(Size.Width, _ValueLabel.Size.Height);
        }
    }
}
