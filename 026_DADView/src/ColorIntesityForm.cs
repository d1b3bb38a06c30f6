using System;
using System.Drawing;
using System.Windows.Forms;

namespace DADView
{
	/// <summary>
	/// Dialog editing a palette: one DADIntensityColorElement row per band, with its colour and
	/// its intensity range. ColorPalette gives a new palette made from the rows.
	/// </summary>
	public class ColorIntesityForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel RowPanel;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelButtn;

		public ColorIntesityForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.RowPanel = new System.Windows.Forms.Panel();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelButtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// RowPanel
			// 
			this.RowPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.RowPanel.AutoScroll = true;
			this.RowPanel.Location = new System.Drawing.Point( 8, 8 );
			this.RowPanel.Name = "RowPanel";
			this.RowPanel.Size = new System.Drawing.Size( 340, 200 );
			this.RowPanel.TabIndex = 0;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.OKButton.Location = new System.Drawing.Point( 192, 216 );
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size( 75, 23 );
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler( this.OnClickOK );
			// 
			// CancelButtn
			// 
			this.CancelButtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.CancelButtn.DialogResult = DialogResult.Cancel;
			this.CancelButtn.Location = new System.Drawing.Point( 273, 216 );
			this.CancelButtn.Name = "CancelButtn";
			this.CancelButtn.Size = new System.Drawing.Size( 75, 23 );
			this.CancelButtn.TabIndex = 2;
			this.CancelButtn.Text = "Cancel";
			// 
			// ColorIntesityForm
			// 
			this.AcceptButton = this.OKButton;
			this.CancelButton = this.CancelButtn;
			this.ClientSize = new System.Drawing.Size( 356, 247 );
			this.Controls.Add( this.RowPanel );
			this.Controls.Add( this.OKButton );
			this.Controls.Add( this.CancelButtn );
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Name = "ColorIntesityForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Intensity colours";
			this.ResumeLayout( false );
		}

		public ColorIntesityPalette ColorPalette
		{
			get
			{
				ColorIntesityPalette p = new ColorIntesityPalette();
				p.ColorPalette = new ColorIntesityPalette.ColorIntensityPart[ RowPanel.Controls.Count ];
				for( int i = 0; i < p.ColorPalette.Length; i++ )
				{
					DADIntensityColorElement row = ( DADIntensityColorElement )RowPanel.Controls[ i ];
					p.ColorPalette[ i ] = new ColorIntesityPalette.ColorIntensityPart( row.MinIntesity, row.MaxIntesity, row.IntesityColor );
				}
				return p;
			}
			set
			{
				RowPanel.Controls.Clear();
				foreach( ColorIntesityPalette.ColorIntensityPart part in value.ColorPalette )
				{
					DADIntensityColorElement row = new DADIntensityColorElement();
					row.Location = new Point( 0, RowPanel.Controls.Count * row.Height );
					row.IntesityColor = part.IntesityColor;
					row.MinIntesity = part.fMin;
					row.MaxIntesity = part.fMax;
					RowPanel.Controls.Add( row );
				}
			}
		}

		/// <summary>
		/// The dialog stays open while a row holds no number.
		/// </summary>
		private void OnClickOK( object sender, EventArgs e )
		{
			try
			{
				ColorIntesityPalette p = ColorPalette;
				DialogResult = DialogResult.OK;
			}
			catch( FormatException )
			{
				MessageBox.Show( this, "Each range needs two numbers.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
	}
}
