/*
 * Shows one plug-in as a tile with its picture on the left, its name as a bold header and its
 * description underneath. The constructor takes the control size set by the designer and splits it
 * into the three areas. It fills in a default picture and name when the plug-in supplies none.
 * Mouse enter and leave toggle a hover flag and repaint, which draws a white rounded background
 * behind the tile's content.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SytaRio
{
	public class PlugInEntry : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		private Boolean							_bHover;
		private Image							_Picture;
		private String							_PlugInName;
		private String							_Description;
		private Rectangle						_PicutreRect;
		private Rectangle						_Header;
		private Rectangle						_DescriptionRect;
		private Font							_HeaderFont;
		private Font							_DescriptionFont;
		private StringFormat					_HeaderFormat;
		private ChrPlug.ChrPlugIn				_PlugIn;
		private String							_PlugInPath;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PlugInEntry
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "PlugInEntry";
			this.Size = new System.Drawing.Size(392, 115);
			this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			this.ResumeLayout(false);
		}
		#endregion

		public PlugInEntry(ChrPlug.ChrPlugIn pin, String PlugInPath)
		{
			// This must come first, because the layout below reads Width and Height, which the
			// designer sets to 392 by 115.
			InitializeComponent();

			_Picture			= (null);
			_PlugInName			= (null);
			_Description		= (null);
			_PlugIn				= pin;
			_PlugInPath			= PlugInPath;

			_HeaderFont			= new Font("Microsoft Sans Serif", 8.0F, FontStyle.Bold);
			_DescriptionFont	= new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
			_HeaderFormat		= new StringFormat();
			_HeaderFormat.LineAlignment	= StringAlignment.Center;
			_HeaderFormat.Alignment	= StringAlignment.Near;

			// With 392 by 115, the picture area is (5,5,135,105) and ends at x 140. The header is
			// (145,5,247,25) and ends at y 30. The description area is (145,33,247,77).
			_PicutreRect		= new Rectangle(5, 5, 135, Height - 10);

			_Header				= new Rectangle(_PicutreRect.Right + 5, 5, Width - _PicutreRect.Right - 5, 25);
			_DescriptionRect	= new Rectangle(_PicutreRect.Right + 5, _Header.Bottom + 3,  Width - _PicutreRect.Right - 5, Height - (_Header.Bottom + 8 ));

			if (pin.PlugInInformation != null)
			{
				if (pin.PlugInInformation.PlugInPicture != null)
					_Picture = ConfigurationView.GetScaledInstrumentImage(pin.PlugInInformation.PlugInPicture, new Size(_PicutreRect.Width, _PicutreRect.Height));

				_PlugInName = pin.PlugInInformation.PlugInName;
				_Description = pin.PlugInInformation.PlugInDescription;
			}

			// Covers both a plug-in without information and one without a picture.
			if (_Picture == null)
				_Picture = ConfigurationView.GetScaledInstrumentImage(Images.PlugIn, new Size(_PicutreRect.Width, _PicutreRect.Height));

			// The description may stay null. Painting then skips it.
			if (_PlugInName == null)
				_PlugInName = "Unnamed PlugIn";
		}

		void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			g.SmoothingMode = SmoothingMode.HighQuality;
			g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

			if (_bHover)
				ConfigurationView.DrawRoundedRectangle(g, 0.0F, 0.0F, Width, Height, 20.0F, Brushes.White, null);

			// The image is centred in the picture area by its own size, using integer halves. A
			// 100 pixel wide image gets x = 5 + 67 - 50 = 22.
			if (_Picture != null)
				 g.DrawImage(_Picture, new Rectangle(_PicutreRect.X + _PicutreRect.Width / 2 - (_Picture.Width / 2), _PicutreRect.Y + _PicutreRect.Height / 2 - (_Picture.Height / 2),  _Picture.Width, _Picture.Height ));

			if (_PlugInName != null)
				g.DrawString(_PlugInName, _HeaderFont, Brushes.Black, _Header, _HeaderFormat);
			// Without a format, the description wraps inside its rectangle.
			if (_Description != null)
				g.DrawString(_Description, _DescriptionFont, Brushes.Black, _DescriptionRect);
		}

		void OnMouseEnter(object sender, EventArgs e)
		{
			_bHover = true;
			Invalidate();
		}

		void OnMouseLeave(object sender, EventArgs e)
		{
			_bHover = false;
			Invalidate();
		}

		/// <summary>
		/// Returns the plug-in passed to the constructor.
		/// </summary>
		public ChrPlug.ChrPlugIn PlugIn
		{
			get {	return _PlugIn;		}
		}

		/// <summary>
		/// Returns the path passed to the constructor, unchanged.
		/// </summary>
		public String PlugInPath
		{
			get {	return _PlugInPath;	}
		}
	}
}
