/*
 * A borderless modal dialog for serial port settings: the caller sets the properties, calls
 * ShowDialog and reads them back after OK. The parity and stop bit lists are filled with enum
 * values in the constructor, so their properties cast SelectedItem straight back. The baud and
 * data bit lists hold resource strings that the getters parse with int.Parse. A one-pixel frame
 * drawn in OnPaint stands in for the missing border.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

namespace SytaRio
{
    public class PortPropertiesDialog : Form
    {
        private IContainer components;
        private Label label1;
        private Button OKButt;
        private Button CancelButt;
        private ComboBox BaudCB;
        private ComboBox ParityCB;
        private Label label2;
        private Label label3;
        private ComboBox StopBitCB;
        private Label label4;
        private ComboBox DataBitsCB;
        private CheckBox RTSCB;
        private Label label5;

        public PortPropertiesDialog()
        {
            InitializeComponent();
            AcceptButton = OKButt;
            CancelButton = CancelButt;
            // With DialogResult set on the buttons, a click closes the modal dialog with that
            // result without any Click handler. Enter and Esc trigger the same buttons.
            AcceptButton.DialogResult = DialogResult.OK;
            CancelButton.DialogResult = DialogResult.Cancel;

            // The items are boxed enum values, not strings, so the Parity setter finds its item by
            // value. Set Parity before reading it, because the getter casts SelectedItem directly
            // and no item is selected by default.
            ParityCB.Items.Add(Parity.Even);
            ParityCB.Items.Add(Parity.Mark);
            ParityCB.Items.Add(Parity.None);
            ParityCB.Items.Add(Parity.Odd);
            ParityCB.Items.Add(Parity.Space);

            // As with parity, StopBits must be set before it is read.
            StopBitCB.Items.Add(StopBits.None);
            StopBitCB.Items.Add(StopBits.One);
            StopBitCB.Items.Add(StopBits.OnePointFive);
            StopBitCB.Items.Add(StopBits.Two);
        }
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The minus one keeps the right and bottom edges inside the client area, since
            // DrawRectangle draws one pixel beyond the given width and height.
            g.DrawRectangle(Pens.Black, new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
        }
        //public properties

        public int BaudRate
        {
            get
            {
                // The items are resource strings and the getter reads Text, not SelectedItem, so a
                // typed rate that is not in the list is returned as well.
                return int.Parse(BaudCB.Text);
            }
            set
            {
                // Setting Text lets a rate outside the list appear too. The getter throws
                // FormatException if the text is empty or not a number.
                BaudCB.Text = value.ToString();
			}
        }
        public int DataBits
        {
            get
            {
                // The getter reads the selected resource string, not Text, and parses it.
                return int.Parse((string)DataBitsCB.SelectedItem);
            }
            set
            {
                // Setting Text on this drop-down list selects the item with matching text.
                DataBitsCB.Text = value.ToString();
			}
        }
        public StopBits StopBits
        {
            get
            {
                return (StopBits)StopBitCB.SelectedItem;
            }
            set
            {
                StopBitCB.SelectedItem = value;
			}
        }
        public Parity Parity
        {
            get
            {
                return (Parity)ParityCB.SelectedItem;
            }
            set
            {
                ParityCB.SelectedItem = value;
			}
        }
        public bool RtsEnabled
        {
            get
            {
                return RTSCB.Checked;
            }
            set
			{
                RTSCB.Checked = value;
			}
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortPropertiesDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.BaudCB = new System.Windows.Forms.ComboBox();
            this.ParityCB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.StopBitCB = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DataBitsCB = new System.Windows.Forms.ComboBox();
            this.RTSCB = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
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
            // BaudCB
            // 
            this.BaudCB.AccessibleDescription = null;
            this.BaudCB.AccessibleName = null;
            resources.ApplyResources(this.BaudCB, "BaudCB");
            this.BaudCB.BackgroundImage = null;
            this.BaudCB.Font = null;
            this.BaudCB.FormattingEnabled = true;
            this.BaudCB.Items.AddRange(new object[] {
            resources.GetString("BaudCB.Items"),
            resources.GetString("BaudCB.Items1"),
            resources.GetString("BaudCB.Items2"),
            resources.GetString("BaudCB.Items3"),
            resources.GetString("BaudCB.Items4"),
            resources.GetString("BaudCB.Items5"),
            resources.GetString("BaudCB.Items6"),
            resources.GetString("BaudCB.Items7"),
            resources.GetString("BaudCB.Items8"),
            resources.GetString("BaudCB.Items9"),
            resources.GetString("BaudCB.Items10"),
            resources.GetString("BaudCB.Items11"),
            resources.GetString("BaudCB.Items12"),
            resources.GetString("BaudCB.Items13")});
            this.BaudCB.Name = "BaudCB";
            // 
            // ParityCB
            // 
            this.ParityCB.AccessibleDescription = null;
            this.ParityCB.AccessibleName = null;
            resources.ApplyResources(this.ParityCB, "ParityCB");
            this.ParityCB.BackgroundImage = null;
            this.ParityCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ParityCB.Font = null;
            this.ParityCB.FormattingEnabled = true;
            this.ParityCB.Name = "ParityCB";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // StopBitCB
            // 
            this.StopBitCB.AccessibleDescription = null;
            this.StopBitCB.AccessibleName = null;
            resources.ApplyResources(this.StopBitCB, "StopBitCB");
            this.StopBitCB.BackgroundImage = null;
            this.StopBitCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StopBitCB.Font = null;
            this.StopBitCB.FormattingEnabled = true;
            this.StopBitCB.Name = "StopBitCB";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // DataBitsCB
            // 
            this.DataBitsCB.AccessibleDescription = null;
            this.DataBitsCB.AccessibleName = null;
            resources.ApplyResources(this.DataBitsCB, "DataBitsCB");
            this.DataBitsCB.BackgroundImage = null;
            this.DataBitsCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataBitsCB.Font = null;
            this.DataBitsCB.FormattingEnabled = true;
            this.DataBitsCB.Items.AddRange(new object[] {
            resources.GetString("DataBitsCB.Items"),
            resources.GetString("DataBitsCB.Items1"),
            resources.GetString("DataBitsCB.Items2"),
            resources.GetString("DataBitsCB.Items3")});
            this.DataBitsCB.Name = "DataBitsCB";
            // 
            // RTSCB
            // 
            this.RTSCB.AccessibleDescription = null;
            this.RTSCB.AccessibleName = null;
            resources.ApplyResources(this.RTSCB, "RTSCB");
            this.RTSCB.BackgroundImage = null;
            this.RTSCB.Font = null;
            this.RTSCB.Name = "RTSCB";
            this.RTSCB.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // PortPropertiesDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.RTSCB);
            this.Controls.Add(this.DataBitsCB);
            this.Controls.Add(this.StopBitCB);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ParityCB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BaudCB);
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "PortPropertiesDialog";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
