using System.Windows.Forms;

namespace CalteBex
{
    /// <summary>
    /// Asks for the name of a new skin; the skin file is named after it.
    /// </summary>
    public partial class NewSkinForm : Form
    {
        public NewSkinForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name entered, without the file extension.
        /// </summary>
        public string SkinName
        {
            get { return SkinNameTB.Text; }
        }
    }
}
