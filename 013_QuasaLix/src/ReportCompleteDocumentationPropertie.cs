using System;
using System.Windows.Forms;
using System.Drawing;

namespace QuasaLix
{
    /// <summary>
    /// A class that represents a PropertieBox for a ReportCompleteDocumentation
    /// </summary>
    public partial class ReportCompleteDocumentationPropertie : QuasaLix.ReportLabelGridPropertie
    {
        #region Constructor
        /// <summary>
        /// Creates a new ReportCompleteDocumentationPropertie
        /// </summary>
        public ReportCompleteDocumentationPropertie()
        {
            // GroupCaptionFontPage only exists after this call, so the selector must be created
            // and added afterwards.
            InitializeComponent();

            GroupCaptionFontSelector = new FontSelector();
            GroupCaptionFontSelector.Dock = DockStyle.Fill;
            // The group caption colour is limited to a solid fill.
            GroupCaptionFontSelector.OnlySolidFill = true;

            GroupCaptionFontPage.Controls.Add(GroupCaptionFontSelector);
        }
        #endregion Constructor

        #region Object Properties

        #region Public Properties
        /// <summary>
        /// Gets or sets the group caption font
        /// </summary>
        public Font GroupCaptionFont
        {
            get { return GroupCaptionFontSelector.TextFont; }
            set { GroupCaptionFontSelector.TextFont = value; }
        }

        /// <summary>
        /// Gets or sets the group caption brush
        /// </summary>
        public Brush GroupCaptionBrush
        {
            get { return GroupCaptionFontSelector.TextBrush; }
            set { GroupCaptionFontSelector.TextBrush = value; }
        }

        /// <summary>
        /// Gets or sets the number of items per row
        /// </summary>
        public int ItemsPerRow
        {
            get { return (int)ItemsPerRowNUD.Value; }
            // The control accepts only 1 to 5; a value outside that range throws instead of being
            // clamped.
            set { ItemsPerRowNUD.Value = value; }
        }

        /// <summary>
        /// Gets or set the margin on the x
        /// </summary>
        public float MarginX
        {
            get { return (float)ColumnMarginNUD.Value; }
            // The control accepts 0 to 30, so out-of-range values throw; NaN or infinity fail in
            // the decimal conversion.
            set { ColumnMarginNUD.Value = (decimal)value; }
        }

        /// <summary>
        /// Gets or sets the margin on the Y
        /// </summary>
        public float MarginY
        {
            get { return (float)RowMarginNUD.Value; }
            // The same 0 to 30 range applies here, with a default of 3, matching the column
            // margin.
            set { RowMarginNUD.Value = (decimal)value; }
        }
        #endregion Public Properties
        #endregion Object Properties
    }
}
