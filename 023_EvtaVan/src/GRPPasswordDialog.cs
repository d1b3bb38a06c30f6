/*
 * Runs a modal Windows Forms dialog where the user types a new password twice, and the dialog
 * checks it on every keystroke. Both text boxes share one TextChanged handler, which picks one of
 * four messages for the status label and turns the OK button on only for an accepted password
 * whose two entries match. The caller passes the message texts to the constructor, and can set the
 * old password and its error text through properties before showing the dialog.
 * SetExpiredNewPassowrtInput removes every way to cancel, so the dialog can only close through OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EvtaVan
{
    /// <summary>
    /// Dialog for entering and confirming a new password.
    /// </summary>
    public class GRPPasswordDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        // --------------------------------
        // Constructor / destructor stuff

        public GRPPasswordDialog(string pwOKText, string pwShortText, string pwAddtionalChar)
        {
            InitializeComponent();
            // Starting as null means no typed text can equal it, because TextBox.Text returns an
            // empty string rather than null. So the old-password message cannot appear until a
            // caller assigns OldPassword.
            _OldPassword = null;
            AcceptButton = OKButt;
            OKButt.DialogResult = DialogResult.OK;
            CancelButton = CancelButt;
            CancelButt.DialogResult = DialogResult.Cancel;

            _PasswordToOK             = pwOKText;
            _PasswordShortText        = pwShortText;
            PasswordStatusLabel.Text  = "";
            ConfirmLabel.Text         = "";
            _PasswordMissingAdditionalCharacter = pwAddtionalChar;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GRPPasswordDialog));
            this.CancelButt = new System.Windows.Forms.Button();
            this.OKButt = new System.Windows.Forms.Button();
            this.PasswordEB = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PasswordStatusLabel = new System.Windows.Forms.Label();
            this.ConfirmLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ConfirmEB = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // CancelButt
            // 
            this.CancelButt.AccessibleDescription = null;
            this.CancelButt.AccessibleName = null;
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.BackgroundImage = null;
            this.CancelButt.Font = null;
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // OKButt
            // 
            this.OKButt.AccessibleDescription = null;
            this.OKButt.AccessibleName = null;
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.BackgroundImage = null;
            this.OKButt.Font = null;
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            // 
            // PasswordEB
            // 
            this.PasswordEB.AccessibleDescription = null;
            this.PasswordEB.AccessibleName = null;
            resources.ApplyResources(this.PasswordEB, "PasswordEB");
            this.PasswordEB.BackgroundImage = null;
            this.PasswordEB.Font = null;
            this.PasswordEB.Name = "PasswordEB";
            this.PasswordEB.UseSystemPasswordChar = true;
            this.PasswordEB.TextChanged += new System.EventHandler(this.OnPasswordTextChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // PasswordStatusLabel
            // 
            this.PasswordStatusLabel.AccessibleDescription = null;
            this.PasswordStatusLabel.AccessibleName = null;
            resources.ApplyResources(this.PasswordStatusLabel, "PasswordStatusLabel");
            this.PasswordStatusLabel.Font = null;
            this.PasswordStatusLabel.Name = "PasswordStatusLabel";
            // 
            // ConfirmLabel
            // 
            this.ConfirmLabel.AccessibleDescription = null;
            this.ConfirmLabel.AccessibleName = null;
            resources.ApplyResources(this.ConfirmLabel, "ConfirmLabel");
            this.ConfirmLabel.Font = null;
            this.ConfirmLabel.ForeColor = System.Drawing.Color.Green;
            this.ConfirmLabel.Name = "ConfirmLabel";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // ConfirmEB
            // 
            this.ConfirmEB.AccessibleDescription = null;
            this.ConfirmEB.AccessibleName = null;
            resources.ApplyResources(this.ConfirmEB, "ConfirmEB");
            this.ConfirmEB.BackgroundImage = null;
            this.ConfirmEB.Font = null;
            this.ConfirmEB.Name = "ConfirmEB";
            this.ConfirmEB.UseSystemPasswordChar = true;
            this.ConfirmEB.TextChanged += new System.EventHandler(this.OnPasswordTextChanged);
            // 
            // GRPPasswordDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.ConfirmLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ConfirmEB);
            this.Controls.Add(this.PasswordStatusLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PasswordEB);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CancelButt);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GRPPasswordDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        /// <summary>
        /// Runs for edits in either box, so the OK button and the confirm mark stay current
        /// whichever box changes last. The checks read the first box only; the second box matters
        /// only in the match test.
        /// </summary>
        void OnPasswordTextChanged(object sender, EventArgs e)
        {
            bool numbers_only = true;
            bool messages_only = true;
            char cur;
            // numbers_only stays true only if every character is a letter, and for an empty
            // password. For example, "abcdefg" sets it to true, while "abc1234" sets it to false.
            foreach (char c in Password)
            {
                cur = c;
                if (!Char.IsLetter(cur))
                {
                    numbers_only = false;
                    break;
                }
            }
            // messages_only stays true only if every character is a digit, and for an empty
            // password.
            foreach (char c in Password)
            {
                cur = c;
                if (!Char.IsDigit(cur))
                {
                    messages_only = false;
                    break;
                }
            }

            // Accepts seven or more characters that mix letter and non-letter and differ from
            // OldPassword. For example, "abc1234" is accepted, while "1234567" falls to the next
            // branch.
            if (Password.Length >= 7 && !numbers_only && OldPassword != Password && !messages_only)
            {
                PasswordStatusLabel.Text = _PasswordToOK;
                PasswordStatusLabel.ForeColor = Color.Green;
                OKButt.Enabled = (PasswordEB.Text == ConfirmEB.Text);
                if (OKButt.Enabled) 
                    ConfirmLabel.Text = "OK";
                else 
                    ConfirmLabel.Text = "";
            }
            else if ((Password.Length >= 7 && numbers_only != false) || (Password.Length >= 7 && messages_only != false))
            {
                PasswordStatusLabel.Text = _PasswordMissingAdditionalCharacter;
                PasswordStatusLabel.ForeColor = Color.Red;
                OKButt.Enabled = false;
                ConfirmLabel.Text = "";
            }
            else if (OldPassword == Password)
            {
                PasswordStatusLabel.Text = _OldPasswordErrorText;
                PasswordStatusLabel.ForeColor = Color.Red;
                OKButt.Enabled = false;
                ConfirmLabel.Text = "";
            }
            else
            {
                PasswordStatusLabel.Text = _PasswordShortText;
                PasswordStatusLabel.ForeColor = Color.Red;
                OKButt.Enabled = false;
                ConfirmLabel.Text = "";
            }
        }


        void OnLoad(object sender, EventArgs e)
        {
            PasswordStatusLabel.Focus();
        }


        public string Password
        {
            get
            {
                return PasswordEB.Text;
            }

            // Fills both boxes, so the confirmation matches at once. Each change raises
            // TextChanged, which runs the check again.
            set
            {
                PasswordEB.Text = value;
                ConfirmEB.Text = value;
            }
        }

        public string OldPassword
        {
            get
            {
                return _OldPassword;
            }

            set
            {
                _OldPassword = value;
            }
        }

        public string OldPasswordErrorText
        {
            get
            {
                return _OldPasswordErrorText;
            }

            set
            {
                _OldPasswordErrorText = value;
            }
        }

        /// <summary>
        /// Hides Cancel and clears CancelButton so Escape no longer closes the form. Removing the
        /// control box takes away the title-bar close button.
        /// </summary>
        public void SetExpiredNewPassowrtInput()
        {
            CancelButt.Visible = false;
            CancelButt.DialogResult = DialogResult.None;
            CancelButton = null;
            ControlBox = false;
        }


        private string _PasswordToOK;
        private string _PasswordShortText;
        private string _PasswordMissingAdditionalCharacter;
        private string _OldPassword;
        private string _OldPasswordErrorText;
        private System.Windows.Forms.Button CancelButt;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.TextBox PasswordEB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label PasswordStatusLabel;
        private System.Windows.Forms.Label ConfirmLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ConfirmEB;
    }
}
