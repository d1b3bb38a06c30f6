using System.Reflection;
using System.Resources;

namespace Amino
{
    /// <summary>
    /// Start warning that the method's time table drives the module step by step, with the reason
    /// found when the method was loaded.
    /// </summary>
    public class ProgramControlModeWarningUI : StartWarningUI
    {
        public ProgramControlModeWarningUI(Runtime.TimeTableModeReason Reason) : base(Images.SpikeWarning, 15, 40)
        {
            ResourceManager rm = new ResourceManager("Amino.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            Name = "ProgramControlModeWarningUI";
            TitleLBL.Text = rm.GetString("ControlModeWarningTitle");
            TextLBL.Text = rm.GetString("ControlModeReason" + Reason.ToString());
        }
    }
}
