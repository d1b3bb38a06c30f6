/*
 * Declares two enums in CustomControls.Controls: ControlsID gives fixed numeric values to named
 * parts of an open-file dialog, and AddonWindowLocation chooses whether an add-on panel is hidden,
 * placed to the right of the explorer window, or placed below it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace CustomControls.Controls
{
    /// <summary>
    /// Every member has an explicit value, so each name keeps its number even if members are
    /// reordered.
    /// </summary>
    public enum ControlsID
    {               
        ButtonOpen			= 0x0001,
        ButtonCancel		= 0x0002,
        ButtonHelp			= 0x040E,
        GroupFolder			= 0x0440,
        LabelFileType		= 0x0441,
        LabelFileName		= 0x0442,
        LabelLookIn			= 0x0443,
        DefaultView			= 0x0461,
        LeftToolBar			= 0x04A0,
        ComboFileName		= 0x047C,
        ComboFileType		= 0x0470,
        ComboFolder			= 0x0471,
        CheckBoxReadOnly	= 0x0410,
    }   
}


namespace CustomControls.Controls
{
	public enum AddonWindowLocation
	{
		None, // don't show
		Right, // show to the right of the Explorer Window
		Bottom // show below the Explorer Window
	}
}
