using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SytaRio
{
    /// <summary>
    /// One documentation group of DocumentationPropertie: a title and its entries, one a line,
    /// with a button that removes the group.
    /// </summary>
    public class DocumentationGroup : UserControl
    {
        public delegate void DeleteMe(DocumentationGroup me);
        public event DeleteMe OnDeleteMe;

        private TextBox TitleEB;
        private TextBox EntrysEB;
        private Button DeleteButt;

        public DocumentationGroup()
        {
            Size = new Size(330, 96);
            BackColor = Color.Transparent;
            Label title = new Label { Text = "Title:", Location = new Point(3, 6), Size = new Size(60, 18) };
            TitleEB = new TextBox { Location = new Point(66, 3), Size = new Size(180, 20) };
            DeleteButt = new Button { Text = "Delete", Location = new Point(252, 2), Size = new Size(72, 23) };
            DeleteButt.Click += delegate { if (OnDeleteMe != null) OnDeleteMe(this); };
            EntrysEB = new TextBox { Location = new Point(66, 28), Size = new Size(258, 64), Multiline = true, ScrollBars = ScrollBars.Vertical };
            Label entries = new Label { Text = "Entries:", Location = new Point(3, 31), Size = new Size(60, 18) };
            Controls.AddRange(new Control[] { title, TitleEB, DeleteButt, entries, EntrysEB });
        }

        public string Title
        {
            get { return TitleEB.Text; }
            set { TitleEB.Text = value ?? ""; }
        }

        public List<string> Entrys
        {
            get
            {
                List<string> l = new List<string>();
                foreach (string s in EntrysEB.Lines)
                    if (s.Trim().Length > 0)
                        l.Add(s);
                return l;
            }
            set { EntrysEB.Lines = value == null ? new string[0] : value.ToArray(); }
        }
    }
}
