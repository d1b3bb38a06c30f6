using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Amino
{
    /// <summary>
    /// The start warning of the reactor: the column oven's warning with the reactor's title and
    /// icon, counting down to the reactor temperature given at construction.
    /// </summary>
    public class ReactorNotReadyUI : ColumnOvenNotReadyUI
    {
        public ReactorNotReadyUI(float InitTemperature) : base(InitTemperature)
        {
            ResourceManager rm = new ResourceManager("Amino.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            this.Name = "ReactorNotReadyUI";
            this.Controls["TitleLBL"].Text = rm.GetString("ReactorNotReadyTitle");
            this.Controls["label1"].Text = rm.GetString("ReactorNotReadyLabel");
            ((PictureBox)this.Controls["IconPB"]).Image = Images.ReactorWarning;
        }
    }
}
