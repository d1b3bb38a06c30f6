using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace nChromConfig
{
    /// <summary>
    /// Advanced settings: every entry of an instrument's .chromconfig file as section, key and value,
    /// including those the main window has no field for. OK writes the changed and added values back
    /// into the file. [Documentation] holds a list, not keys: the documentation editor edits it.
    /// </summary>
    public class frmAdv : Form
    {
        private DataGridView Entries;
        private Button bOK;
        private Button bCancel;
        private readonly string ConfigFile;

        public frmAdv(string file)
        {
            ConfigFile = file;
            InitializeComponent();
            Text = GetTitle() + " - " + Path.GetFileNameWithoutExtension(file);
            string section = "";
            foreach (string line in File.ReadAllLines(file))
            {
                string s = line.Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                    section = s.Substring(1, s.Length - 2);
                else if (s.Contains("=") && !s.StartsWith(";") && section != "Documentation")
                    Entries.Rows[Entries.Rows.Add(section, s.Substring(0, s.IndexOf('=')), s.Substring(s.IndexOf('=') + 1))].Tag = s;
            }
        }

        private static string GetTitle()
        {
            return ChromConfig.GetResourceString("AdvancedSettings");
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            Entries.EndEdit();
            foreach (DataGridViewRow row in Entries.Rows)
            {
                if (row.IsNewRow || row.Cells[0].Value == null || row.Cells[1].Value == null)
                    continue;
                string key = row.Cells[1].Value.ToString(), value = row.Cells[2].Value == null ? "" : row.Cells[2].Value.ToString();
                if ((row.Tag as string) != key + "=" + value)
                    ChromConfig.WritePrivateProfileStringA(row.Cells[0].Value.ToString(), key, value, ConfigFile);
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.Entries = new DataGridView();
            this.bOK = new Button();
            this.bCancel = new Button();
            this.Entries.Location = new Point(8, 8);
            this.Entries.Size = new Size(456, 300);
            this.Entries.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Entries.ColumnCount = 3;
            this.Entries.Columns[0].HeaderText = "Section";
            this.Entries.Columns[1].HeaderText = "Key";
            this.Entries.Columns[2].HeaderText = "Value";
            this.Entries.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Entries.RowHeadersVisible = false;
            this.Entries.Name = "Entries";
            this.bOK.Location = new Point(308, 316);
            this.bOK.Size = new Size(75, 23);
            this.bOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bOK.Text = "OK";
            this.bOK.Name = "bOK";
            this.bOK.Click += new EventHandler(this.bOK_Click);
            this.bCancel.Location = new Point(389, 316);
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bCancel.Text = "Cancel";
            this.bCancel.Name = "bCancel";
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(472, 347);
            this.Controls.Add(this.Entries);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmAdv";
        }
    }
}
