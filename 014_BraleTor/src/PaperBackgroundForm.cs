using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraleTor
{
	/// <summary>
	/// Page setup of the background picture: the picture file and its spacing from the four paper
	/// edges in mm. The preview shows the paper with the picture where the page draws it.
	/// </summary>
	public class PaperBackgroundForm : System.Windows.Forms.Form
	{
		private SizeF _PaperSize;
		private Image _Picture;

		private System.Windows.Forms.Label PictureLBL;
		private System.Windows.Forms.TextBox PictureTB;
		private System.Windows.Forms.Button BrowseButt;
		private System.Windows.Forms.Button ClearButt;
		private System.Windows.Forms.NumericUpDown LeftNUD;
		private System.Windows.Forms.NumericUpDown RightNUD;
		private System.Windows.Forms.NumericUpDown TopNUD;
		private System.Windows.Forms.NumericUpDown BottomNUD;
		private System.Windows.Forms.Panel PreviewPanel;
		private System.Windows.Forms.Button OKButt;
		private System.Windows.Forms.Button CancelButt;

		public PaperBackgroundForm(SizeF Paper, Image Picture, float fLeft, float fRight, float fTop, float fBottom, string sLocation)
		{
			_PaperSize = Paper;
			_Picture = Picture;
			InitializeComponent();
			PictureTB.Text = sLocation;
			LeftNUD.Value = (decimal)fLeft;
			RightNUD.Value = (decimal)fRight;
			TopNUD.Value = (decimal)fTop;
			BottomNUD.Value = (decimal)fBottom;
		}

		public string PictureLocation
		{
			get { return PictureTB.Text.Length > 0 ? PictureTB.Text : null; }
		}

		public float LeftSpace { get { return (float)LeftNUD.Value; } }
		public float RightSpace { get { return (float)RightNUD.Value; } }
		public float TopSpace { get { return (float)TopNUD.Value; } }
		public float BottomSpace { get { return (float)BottomNUD.Value; } }

		private void OnBrowseClicked(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "Pictures (*.bmp;*.jpg;*.png;*.gif)|*.bmp;*.jpg;*.jpeg;*.png;*.gif|All files (*.*)|*.*";
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				try
				{
					_Picture = Image.FromFile(dlg.FileName);
					PictureTB.Text = dlg.FileName;
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			PreviewPanel.Invalidate();
		}

		private void OnClearClicked(object sender, EventArgs e)
		{
			_Picture = null;
			PictureTB.Text = "";
			PreviewPanel.Invalidate();
		}

		private void OnSpacingChanged(object sender, EventArgs e)
		{
			PreviewPanel.Invalidate();
		}

		private void OnPreviewPaint(object sender, PaintEventArgs e)
		{
			if (_PaperSize.Width <= 0 || _PaperSize.Height <= 0)
				return;
			float f = Math.Min((PreviewPanel.Width - 10) / _PaperSize.Width, (PreviewPanel.Height - 10) / _PaperSize.Height);
			RectangleF paper = new RectangleF(5, 5, _PaperSize.Width * f, _PaperSize.Height * f);
			e.Graphics.FillRectangle(Brushes.White, paper);
			e.Graphics.DrawRectangle(Pens.Black, paper.X, paper.Y, paper.Width, paper.Height);
			RectangleF pic = new RectangleF(paper.X + LeftSpace * f, paper.Y + TopSpace * f,
				(_PaperSize.Width - LeftSpace - RightSpace) * f, (_PaperSize.Height - TopSpace - BottomSpace) * f);
			if (_Picture != null && pic.Width > 0 && pic.Height > 0)
				e.Graphics.DrawImage(_Picture, pic);
			else
				e.Graphics.DrawRectangle(Pens.Gray, pic.X, pic.Y, pic.Width, pic.Height);
		}

		private NumericUpDown AddSpacing(string sText, int y)
		{
			System.Windows.Forms.Label l = new System.Windows.Forms.Label();
			l.Text = sText;
			l.Location = new Point(12, y + 3);
			l.Size = new Size(90, 20);
			NumericUpDown n = new NumericUpDown();
			n.DecimalPlaces = 1;
			n.Maximum = 1000;
			n.Location = new Point(105, y);
			n.Size = new Size(70, 20);
			n.ValueChanged += new EventHandler(OnSpacingChanged);
			System.Windows.Forms.Label u = new System.Windows.Forms.Label();
			u.Text = "mm";
			u.Location = new Point(180, y + 3);
			u.Size = new Size(30, 20);
			Controls.Add(l);
			Controls.Add(n);
			Controls.Add(u);
			return n;
		}

		private void InitializeComponent()
		{
			this.PictureLBL = new System.Windows.Forms.Label();
			this.PictureTB = new System.Windows.Forms.TextBox();
			this.BrowseButt = new System.Windows.Forms.Button();
			this.ClearButt = new System.Windows.Forms.Button();
			this.PreviewPanel = new System.Windows.Forms.Panel();
			this.OKButt = new System.Windows.Forms.Button();
			this.CancelButt = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.PictureLBL.Text = "Picture:";
			this.PictureLBL.Location = new Point(12, 15);
			this.PictureLBL.Size = new Size(90, 20);
			this.PictureTB.Location = new Point(105, 12);
			this.PictureTB.Size = new Size(250, 20);
			this.PictureTB.ReadOnly = true;
			this.BrowseButt.Text = "...";
			this.BrowseButt.Location = new Point(360, 10);
			this.BrowseButt.Size = new Size(30, 23);
			this.BrowseButt.Click += new EventHandler(OnBrowseClicked);
			this.ClearButt.Text = "Remove";
			this.ClearButt.Location = new Point(395, 10);
			this.ClearButt.Size = new Size(70, 23);
			this.ClearButt.Click += new EventHandler(OnClearClicked);
			this.LeftNUD = AddSpacing("Left:", 50);
			this.RightNUD = AddSpacing("Right:", 80);
			this.TopNUD = AddSpacing("Top:", 110);
			this.BottomNUD = AddSpacing("Bottom:", 140);
			this.PreviewPanel.Location = new Point(230, 45);
			this.PreviewPanel.Size = new Size(235, 235);
			this.PreviewPanel.BackColor = SystemColors.ControlDark;
			this.PreviewPanel.Paint += new PaintEventHandler(OnPreviewPaint);
			this.OKButt.Text = "OK";
			this.OKButt.DialogResult = DialogResult.OK;
			this.OKButt.Location = new Point(309, 290);
			this.OKButt.Size = new Size(75, 23);
			this.CancelButt.Text = "Cancel";
			this.CancelButt.DialogResult = DialogResult.Cancel;
			this.CancelButt.Location = new Point(390, 290);
			this.CancelButt.Size = new Size(75, 23);
			this.AcceptButton = this.OKButt;
			this.CancelButton = this.CancelButt;
			this.ClientSize = new Size(477, 325);
			this.Controls.Add(this.PictureLBL);
			this.Controls.Add(this.PictureTB);
			this.Controls.Add(this.BrowseButt);
			this.Controls.Add(this.ClearButt);
			this.Controls.Add(this.PreviewPanel);
			this.Controls.Add(this.OKButt);
			this.Controls.Add(this.CancelButt);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Background picture";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
