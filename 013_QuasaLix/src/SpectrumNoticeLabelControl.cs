/*
 * Report label control for a spectrum notice label that keeps the label's DockableValue in step
 * with the property dialog: it is copied in when the dialog is shown and copied back on OK.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;


namespace QuasaLix
{
  /// <summary>
  /// Report control of the spectrum notice label.
  /// </summary>
  public class SpectrumNoticeLabelControl : ReportLabelControl
  {
    public SpectrumNoticeLabelControl(SpectrumNoticeLabel Report)
      : base(Report)
    {
      // Any property object the base created is disposed and replaced, so the casts below get the
      // right type.
      if (_Propertie != null)
        _Propertie.Dispose();
      _Propertie = new SpectrumNoticeLabelPropertie();
    }


    protected override void
    OnPropertieDialogOK()
    {
      base.OnPropertieDialogOK();
      (BaseReport as SpectrumNoticeLabel).DockableValue = (_Propertie as SpectrumNoticeLabelPropertie).DockValue;
    }


    protected override void OnPropertieShow()
    {
      base.OnPropertieShow();
      (_Propertie as SpectrumNoticeLabelPropertie).DockValue = (BaseReport as SpectrumNoticeLabel).DockableValue;
    }
  }
}
