/*
 * Edits chart legend settings through designer checkboxes, a border colour button, a position
 * drop-down, a brush selector and a font selector. Each value is exposed as a property that reads
 * or writes the matching control directly. Every edit, from the checkboxes, the position list, the
 * border button's colour, the brush or the font, is funnelled into OnChanged, which raises the
 * single Changed event. Setting a property from code therefore also raises Changed whenever the
 * control's own change event fires.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvtaVan;
using ZedGraph;

namespace CalteBex
{
    public partial class LegendProperties : UserControl
    {
        CalteBex.PropertieControls.BrushSelector _LegendFill;
        CalteBex.PropertieControls.FontSelector _Font;

        public LegendProperties()
        {
            InitializeComponent();
            _LegendFill = new CalteBex.PropertieControls.BrushSelector();
            _LegendFill.Dock = DockStyle.Fill;
            LegendFillGB.Controls.Add(_LegendFill);
            _LegendFill.OnBrushChanged += new CalteBex.PropertieControls.BrushSelector.BrushChanged(_LegendFill_OnBrushChanged);

            _Font = new CalteBex.PropertieControls.FontSelector();
            _Font.Dock = DockStyle.None;
            _Font.OnChanged += new SkinProperties.PropertieChanged(_Font_OnChanged);
            FontPage.Controls.Add(_Font);

            // The items are the LegendPos values themselves, so LegendePos can cast SelectedItem
            // back and select by value; only positions added here can be chosen.
            LegendPosCB.Items.Add(LegendPos.Bottom);
            LegendPosCB.Items.Add(LegendPos.BottomCenter);
            LegendPosCB.Items.Add(LegendPos.InsideBotLeft);
            LegendPosCB.Items.Add(LegendPos.InsideBotRight);
            LegendPosCB.Items.Add(LegendPos.InsideTopLeft);
            LegendPosCB.Items.Add(LegendPos.InsideTopRight);
            LegendPosCB.Items.Add(LegendPos.Left);
            LegendPosCB.Items.Add(LegendPos.Right);
            LegendPosCB.Items.Add(LegendPos.Top);
            LegendPosCB.Items.Add(LegendPos.TopCenter);
        }

        /// <summary>
        /// The brush and rotation arguments are dropped, so listeners get a null sender and null
        /// args and must read LegendeBackground and LegendBrushRoation themselves.
        /// </summary>
        void _LegendFill_OnBrushChanged(Brush b, float fRotation)
        {
            OnChanged(null, null);
        }

        public event SkinProperties.PropertieChanged Changed;

        void _Font_OnChanged(object sender, EventArgs e)
        {
            OnChanged(sender, e);
        }


        /// <summary>
        /// Colour picking is handed to Main; if that call sets the button's BackColor, the
        /// BackColorChanged wiring reports it through OnChanged.
        /// </summary>
        private void OnBorderColorClicked(object sender, EventArgs e)
        {
            Main.OnColorButtonClicked(sender, e);
        }


        /// <summary>
        /// Shared sink for all designer and child-control change events; it raises Changed only
        /// when a handler is subscribed and passes the original sender and args through.
        /// </summary>
        void OnChanged(object sender, EventArgs e)
        {
            if (Changed != null)
                Changed(sender, e);
        }

        public bool LegendeVisible
        {
            get
            {
                return this.LegendVisibleCB.Checked;
            }
            set
            {
                this.LegendVisibleCB.Checked = value;
            }
        }

        public bool LegendeBorder
        {
            get
            {
                return this.BorderVisibleCB.Checked;
            }
            set
            {
                this.BorderVisibleCB.Checked = value;
            }
        }

        public bool LegendeHStacked
        {
            get
            {
                return this.HStackedCB.Checked;
            }
            set
            {
                this.HStackedCB.Checked = value;
            }
        }

        public Color LegendeBorderColor
        {
            get
            {
                return this.BorderColorButton.BackColor;
            }
            set
            {
                this.BorderColorButton.BackColor = value;
            }
        }

        public Brush LegendeBackground
        {
            get
            {
                return _LegendFill.CreatedBrush;
            }
            set
            {
                _LegendFill.CreatedBrush = value;
            }
        }

        public float LegendBrushRoation
        {
            get
            {
                return _LegendFill.RotationAngel;
            }
            set
            {
                _LegendFill.RotationAngel = value;
            }
        }

        public LegendPos LegendePos
        {
            get
            {
                // Requires a selection: with none, as right after construction, unboxing the null
                // SelectedItem to LegendPos throws NullReferenceException.
                return (LegendPos)this.LegendPosCB.SelectedItem;
            }
            set
            {
                this.LegendPosCB.SelectedItem = value;
            }
        }

        public FontSpec LegendFont
        {
            get
            {
                return _Font.FontData;
            }
            set
            {
                _Font.FontData = value;
            }
        }
    }
}
