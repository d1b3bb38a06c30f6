using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;

namespace QuasaLix
{
    /// <summary>
    /// An image stretched over the item's bounds. The image is saved inside the template as PNG.
    /// </summary>
    [XmlInclude(typeof(SignumPicture))]
    public class ReportPicture : SelectableReport
    {
        protected Image _Picture;

        public ReportPicture()
        {
            _Picture = null;
            _Size = new SizeF(40, 30);
            CalculateRect();
        }

        [XmlIgnore]
        public Image Picture
        {
            get { return _Picture; }
            set { _Picture = value; }
        }

        [XmlElement("Picture")]
        public byte[] XmlSerialPicture
        {
            get
            {
                if (_Picture == null)
                    return null;
                using (MemoryStream ms = new MemoryStream())
                {
                    _Picture.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
            set
            {
                _Picture = value == null || value.Length == 0 ? null : Image.FromStream(new MemoryStream(value));
            }
        }

        /// <summary>
        /// Loads the picture from a file.
        /// </summary>
        public void LoadPicture(string FileName)
        {
            using (FileStream fs = File.OpenRead(FileName))
            {
                _Picture = new Bitmap(Image.FromStream(fs));
            }
        }

        public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
        {
            if (_Picture != null)
                g.DrawImage(_Picture, new RectangleF(CorrectedPrintLocation, Size));
            return null;
        }

        public override void MoreDrawings(Graphics g, float fScaling, float fPaperScreenScaling)
        {
            RectangleF r = ScaleRect(Bounds, fScaling);
            if (_Picture != null)
                g.DrawImage(_Picture, r);
            else
                g.DrawLine(Pens.Gray, r.Left, r.Top, r.Right, r.Bottom);
        }

        protected override void MoreDisignerLoadings()
        {
            ReportControl = new ReportPictureControl(this);
        }
    }

    /// <summary>
    /// A picture (a signature) that is printed only when the data file's audit trail ends with an
    /// electronic signature entry (AuditContainerControl.SIGNUM_PREFIX).
    /// </summary>
    public class SignumPicture : ReportPicture
    {
        private bool _bSigned;

        public override bool Printable
        {
            get { return _bSigned; }
        }

        public void LoadAuditTrail(string FileName, ref SolbeVo.AuditTrail.AuditContainerControl AuditTrail)
        {
            _bSigned = false;
            if (AuditTrail == null)
            {
                try
                {
                    AuditTrail = new SolbeVo.AuditTrail.AuditContainerControl();
                    if (AuditTrail.Load(FileName) != 0)
                        throw new Exception();
                }
                catch (Exception)
                {
                    AuditTrail = null;
                }
            }
            if (AuditTrail != null && AuditTrail.AuditTrialEntrys.Count > 0)
            {
                string last = AuditTrail.AuditTrialEntrys[AuditTrail.AuditTrialEntrys.Count - 1].EntryString;
                _bSigned = last != null && last.StartsWith(SolbeVo.AuditTrail.AuditContainerControl.SIGNUM_PREFIX);
            }
        }
    }
}
