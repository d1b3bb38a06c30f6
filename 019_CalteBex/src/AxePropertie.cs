/*
 * Lets a user edit one axis skin: the Data getter reads every checkbox, color button and numeric
 * box into a new AxisSkin, and the setter writes an AxisSkin back into them. Edits on the designer
 * controls and on the two font selectors built in the constructor are all forwarded through the
 * single Changed event. Color buttons pass their clicks to Main.OnColorButtonClicked, and their
 * BackColorChanged is wired to OnChanged, so a newly picked color is reported as a change.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;
using static ChrVisual.ZedGraphAccessories.ZSkin;
using CalteBex.PropertieControls;

namespace CalteBex
{
    public partial class AxePropertie : UserControl
    {
        FontSelector _TitelFontSelector;
        FontSelector _ScaleFontSelector;

        public event SkinProperties.PropertieChanged Changed;

        public AxePropertie()
        {
            InitializeComponent();
            #region Titel
            // The selectors are created after InitializeComponent because the tab pages they are
            // added to exist only once it has run.
            _TitelFontSelector = new FontSelector();
            this.AxisTitlePage.Controls.Add(_TitelFontSelector);

            _ScaleFontSelector = new FontSelector();
            this.ScalePage.Controls.Add(_ScaleFontSelector);

            this._TitelFontSelector.OnChanged += new SkinProperties.PropertieChanged(_TitelFontSelector_OnChanged);
            // Both selectors share one handler, so a listener can tell a title edit from a scale
            // edit only by the sender that is passed on.
            this._ScaleFontSelector.OnChanged += new SkinProperties.PropertieChanged(_TitelFontSelector_OnChanged);
            
            #endregion
        }

        void _TitelFontSelector_OnChanged(object sender, EventArgs e)
        {
            // Checked first so that a change with no subscriber does not throw.
            if (this.Changed != null)
            {
                Changed(sender, e);
            }
            
        }

        void OnAxeColorClicked(object sender, EventArgs e)
        {
            // All three color handlers pass the clicked button on as sender, so the shared Main
            // method can tell which color to edit.
            Main.OnColorButtonClicked(sender, e);
        }

        void OnMinorColorClicked(object sender, EventArgs e)
        {
            Main.OnColorButtonClicked(sender, e);
        }

        void OnMajorColorClicked(object sender, EventArgs e)
        {
            Main.OnColorButtonClicked(sender, e);
        }

        void OnChanged(object sender, EventArgs e)
        {
            if (this.Changed != null)
            {
                // Unlike the font handler, this passes the user control itself as sender, not the
                // child control that changed.
                Changed(this, e);
            }
        }

        public AxisSkin Data
        {
            get
            {
                // A new AxisSkin is built on each read from the current state of the controls.
                AxisSkin data = new AxisSkin();
                data._bVisible = AxeVisibleCB.Checked;
                data._bTickInside = TickInsideCB.Checked;
                data._bTickOutside = TickOutsideCB.Checked;
                data._AxisColor = ColorButton.BackColor;
                data._bMinorGridVisible = MinorGridCB.Checked;
                data._MinorGridColor = MinorGridColorButton.BackColor;
                data._fMinorDashOn = (Single)MinorDashOnNUD.Value;
                data._fMinorGridOff = (Single)MinorDashOffNUD.Value;
                data._bMajorGridVisible = MajorGridCB.Checked;
                data._MajorGridColor = MajorGridColorButton.BackColor;
                data._fMajorDashOn = (Single)MajorDashOnNUD.Value;
                data._fMajorDashOff = (Single)MajorDashOffNUD.Value;
                data._TitlePositonFactor = (Single)TitlePositionFactorNUD.Value;
                data._TitelPositionOffset = (Single)TitlePositonOffsetNUD.Value;
                data._ReprocessScaleOffset = (Single)ReprocessScaleOffsetNUD.Value;

                data._Titel = this._TitelFontSelector.FontData;
                data._Scale = this._ScaleFontSelector.FontData;

                return data;
            }
            set
            {
                // Each assignment that differs from a control's current value raises that
                // control's change event, so one set can fire Changed several times. NumericUpDown
                // throws if a value is outside its range: 0 to 20 for the factor, -1000 to 1000
                // for the title offset and 0 to 1000 for the reprocess offset.
                AxisSkin data = value;
                AxeVisibleCB.Checked = data._bVisible;
                TickInsideCB.Checked = data._bTickInside;
                TickOutsideCB.Checked = data._bTickOutside;
                ColorButton.BackColor = data._AxisColor;
                MinorGridCB.Checked = data._bMinorGridVisible ;
                MinorGridColorButton.BackColor = data._MinorGridColor;
                // Casting a float that is NaN or infinite to decimal throws an OverflowException.
                MinorDashOnNUD.Value = (decimal)data._fMinorDashOn;
                MinorDashOffNUD.Value = (decimal)data._fMinorGridOff;
                MajorGridCB.Checked = data._bMajorGridVisible;
                MajorGridColorButton.BackColor = data._MajorGridColor;
                MajorDashOnNUD.Value = (decimal)data._fMajorDashOn;
                MajorDashOffNUD.Value = (decimal)data._fMajorDashOff;
                TitlePositionFactorNUD.Value = (decimal)data._TitlePositonFactor;
                TitlePositonOffsetNUD.Value = (decimal)data._TitelPositionOffset;
                ReprocessScaleOffsetNUD.Value = (decimal)data._ReprocessScaleOffset;

                this._TitelFontSelector.FontData = data._Titel ;
                this._ScaleFontSelector.FontData = data._Scale;  
            }
        }
    }
}
