using System;
using System.Windows.Forms;

namespace EvtaVan
{
    /// <summary>
    /// The log-in dialog: user name and password. The caller checks them with
    /// <see cref="UserCtrl.AuthUser"/> after OK.
    /// </summary>
    public partial class ChromLogIn : Form
    {
        public ChromLogIn()
        {
            InitializeComponent();
        }

        public string Username
        {
            get { return UsernameEB.Text; }
            set { UsernameEB.Text = value; }
        }

        public string Passwort
        {
            get { return PasswortEB.Text; }
        }

        void OnLoad(object sender, EventArgs e)
        {
            // With a user name given, the password is what is left to type.
            ActiveControl = Username.Length > 0 ? (Control)PasswortEB : UsernameEB;
        }
    }
}
