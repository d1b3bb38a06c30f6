/*
 * A user control that pairs a color-choosing button with two text boxes for a lower and an upper
 * intensity bound. Clicking the button opens a ColorDialog, and on OK the chosen color becomes the
 * button's background. The min and max properties convert the text boxes with float.Parse and
 * ToString, so reading them throws whenever the text is not a number. Leaving either box checks
 * its text the same way, shows an error message and replaces the text with "#Err".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace DADView
{
	public class DADIntensityColorElement : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button ColorButton;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.TextBox txtIntMin;
		private System.Windows.Forms.TextBox txtIntMax;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Von Windows Form Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode f?r die Designerunterst?tzung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor ge?ndert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DADIntensityColorElement ) );
			this.ColorButton = new System.Windows.Forms.Button();
			this.lblFrom = new System.Windows.Forms.Label();
			this.lblTo = new System.Windows.Forms.Label();
			this.txtIntMin = new System.Windows.Forms.TextBox();
			this.txtIntMax = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// ColorButton
			// 
			this.ColorButton.AccessibleDescription = null;
			this.ColorButton.AccessibleName = null;
			resources.ApplyResources( this.ColorButton, "ColorButton" );
			this.ColorButton.BackgroundImage = null;
			this.ColorButton.Font = null;
			this.ColorButton.Name = "ColorButton";
			this.ColorButton.UseVisualStyleBackColor = true;
			this.ColorButton.Click += new System.EventHandler( this.OnClickColorButton );
			// 
			// lblFrom
			// 
			this.lblFrom.AccessibleDescription = null;
			this.lblFrom.AccessibleName = null;
			resources.ApplyResources( this.lblFrom, "lblFrom" );
			this.lblFrom.Font = null;
			this.lblFrom.Name = "lblFrom";
			// 
			// lblTo
			// 
			this.lblTo.AccessibleDescription = null;
			this.lblTo.AccessibleName = null;
			resources.ApplyResources( this.lblTo, "lblTo" );
			this.lblTo.Font = null;
			this.lblTo.Name = "lblTo";
			// 
			// txtIntMin
			// 
			this.txtIntMin.AccessibleDescription = null;
			this.txtIntMin.AccessibleName = null;
			resources.ApplyResources( this.txtIntMin, "txtIntMin" );
			this.txtIntMin.BackgroundImage = null;
			this.txtIntMin.Font = null;
			this.txtIntMin.Name = "txtIntMin";
			this.txtIntMin.Leave += new System.EventHandler( this.OnTxTMinLeaveFocus );
			// 
			// txtIntMax
			// 
			this.txtIntMax.AccessibleDescription = null;
			this.txtIntMax.AccessibleName = null;
			resources.ApplyResources( this.txtIntMax, "txtIntMax" );
			this.txtIntMax.BackgroundImage = null;
			this.txtIntMax.Font = null;
			this.txtIntMax.Name = "txtIntMax";
			this.txtIntMax.Leave += new System.EventHandler( this.OnTxTMaxLeaveFocus );
			// 
			// DADIntensityColorElement
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add( this.txtIntMax );
			this.Controls.Add( this.txtIntMin );
			this.Controls.Add( this.lblTo );
			this.Controls.Add( this.lblFrom );
			this.Controls.Add( this.ColorButton );
			this.Font = null;
			this.Name = "DADIntensityColorElement";
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		#endregion

		public DADIntensityColorElement()
		{
			InitializeComponent();
		}

		private void OnClickColorButton(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			if(cd.ShowDialog(this)==DialogResult.OK)
			{
				ColorButton.BackColor = cd.Color;
			}
		}

		/// <summary>
		/// The chosen color lives only in the button's BackColor; there is no separate field
		/// holding it.
		/// </summary>
		public Color IntesityColor
		{
			get{ return ColorButton.BackColor;}
			set{ ColorButton.BackColor = value;}
		}

		public float MinIntesity
		{
			get	
			{ 
				// float.Parse uses the current culture, so the decimal separator must match it;
				// any non-numeric text, including "#Err", throws here.
				return float.Parse(txtIntMin.Text);			
			}
			set	
			{ 
				// ToString also formats with the current culture, so a value written here parses
				// back through the getter.
				txtIntMin.Text = value.ToString();			
			}
		}

		public float MaxIntesity
		{
			get	
			{ 
				return float.Parse(txtIntMax.Text);			
			}
			set	
			{ 
				txtIntMax.Text = value.ToString();			
			}
		}

		private void OnTxTMinLeaveFocus(object sender, EventArgs e)
		{
			try
			{
				// The parsed value is discarded; the call only detects text that is not a number.
				float.Parse(txtIntMin.Text);
			}catch(Exception)
			{
				MessageBox.Show(this, "Die Einagbe: " + txtIntMin.Text + " - ist keine gültige Zahl. Bitte verbessern Sie ihre Eingabe.","Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
				// Until the user types a number, the box keeps "#Err" and reading MinIntesity
				// throws.
				txtIntMin.Text = "#Err";
			}
		}

		private void OnTxTMaxLeaveFocus(object sender, EventArgs e)
		{
			try
			{
				float.Parse(txtIntMax.Text);
			}catch(Exception)
			{
				MessageBox.Show(this, "Die Einagbe: " + txtIntMax.Text + " - ist keine gültige Zahl. Bitte verbessern Sie ihre Eingabe.","Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
				// Same marker as in the min box, so reading MaxIntesity throws until the text is
				// corrected.
				txtIntMax.Text = "#Err";
			}
		}
	}
}
