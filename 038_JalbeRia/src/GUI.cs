using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace JalbeRia
{
	/// <summary>
	/// Settings panel made by DriverGUI.GetGUI: the detector's serial port number, kept as text in
	/// the form "Port(n)", with a Search over the serial ports for a detector sending data.
	/// Written after PelneLia.GUI, the panel of the other data-source driver.
	/// </summary>
	public class GUI : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label PortLBL;
		private System.Windows.Forms.NumericUpDown PortNUD;
		private System.Windows.Forms.Button SearchButt;

		public GUI()
		{
			InitializeComponent();
		}

		// Parameters are separated by ';'; the digits of the one named "Port" give the port, and a
		// value that does not parse or lies outside the control's range gives port 1.
		public void SetConfig(string cfg)
		{
			if (cfg == null)
				return;

			foreach (string prm in cfg.Split(';'))
			{
				if (!prm.ToUpper().Contains("PORT"))
					continue;
				string buf = "";
				foreach (char c in prm)
					if (Char.IsDigit(c))
						buf += c;
				try
				{
					PortNUD.Value = int.Parse(buf);
				}
				catch (Exception)
				{
					PortNUD.Value = 1;
				}
			}
		}

		public string GetConfig()
		{
			return "Port(" + ((int)PortNUD.Value).ToString() + ")";
		}

		private void InitializeComponent()
		{
			this.PortLBL = new System.Windows.Forms.Label();
			this.PortNUD = new System.Windows.Forms.NumericUpDown();
			this.SearchButt = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.PortNUD)).BeginInit();
			this.SuspendLayout();
			this.PortLBL.AutoSize = true;
			this.PortLBL.Location = new System.Drawing.Point(19, 17);
			this.PortLBL.Name = "PortLBL";
			this.PortLBL.Text = "Serial Port:";
			this.PortNUD.Location = new System.Drawing.Point(101, 15);
			this.PortNUD.Minimum = 1;
			this.PortNUD.Name = "PortNUD";
			this.PortNUD.Size = new System.Drawing.Size(49, 20);
			this.PortNUD.TabIndex = 1;
			this.PortNUD.Value = 1;
			this.SearchButt.Location = new System.Drawing.Point(168, 14);
			this.SearchButt.Name = "SearchButt";
			this.SearchButt.Size = new System.Drawing.Size(51, 23);
			this.SearchButt.TabIndex = 2;
			this.SearchButt.Text = "Search";
			this.SearchButt.UseVisualStyleBackColor = true;
			this.SearchButt.Click += new System.EventHandler(this.SearchButt_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SearchButt);
			this.Controls.Add(this.PortNUD);
			this.Controls.Add(this.PortLBL);
			this.Name = "GUI";
			this.Size = new System.Drawing.Size(237, 53);
			((System.ComponentModel.ISupportInitialize)(this.PortNUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// Tries COM1 to COM16 at 9600 baud, 8N1: the first port on which more than 5 characters
		// arrive unprompted within 500 ms is taken as the detector's.
		private void SearchButt_Click(object sender, EventArgs e)
		{
			int portnumber = -1;

			Form mForm = new Form();
			mForm.Text = "Auto Search";
			Label mLabel = new Label();
			mLabel.Dock = DockStyle.Fill;
			mLabel.Text = "Searching Jalberia Detector...";
			mLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			mForm.Controls.Add(mLabel);
			mForm.Height = 70;
			mForm.Width = 250;
			mForm.FormBorderStyle = FormBorderStyle.FixedSingle;
			mForm.StartPosition = FormStartPosition.CenterScreen;
			mForm.ControlBox = false;
			mForm.Show(this);
			Application.DoEvents();

			for (int i = 0; i < 16 && portnumber < 0; i++)
			{
				try
				{
					using (SerialPort port = new SerialPort("COM" + (i + 1).ToString(), 9600, Parity.None, 8, StopBits.One))
					{
						port.Open();
						Thread.Sleep(500);
						if (port.ReadExisting().Length > 5)
							portnumber = i + 1;
						port.Close();
					}
				}
				catch (Exception)
				{}
			}

			mForm.Close();
			if (portnumber > 0)
			{
				MessageBox.Show(this, "Jalberia Detector was found on Port " + portnumber + ".", "Device found...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				PortNUD.Value = portnumber;
			}
			else
				MessageBox.Show(this, "Jalberia Detector was not found.", "Device found...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}
}
