/*
 * Draws a small bordered control as an image button with a hover state. Mouse enter and leave flip
 * the hover flag and invalidate the control, so the next paint picks the hover or normal bitmap.
 * Double buffering keeps these repaints from flickering.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
    public class ParameterButton : UserControl
    {
        private bool _bMouseHover;
        private System.ComponentModel.IContainer components;

        public ParameterButton()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            _bMouseHover = false;
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics gr=e.Graphics;
            try
            {
                if (_bMouseHover)
                {
                    // Both bitmaps are drawn at the normal bitmap's size and shifted one pixel up
                    // and left, so their top row and left column are clipped. Drawing errors are
                    // swallowed and leave the control unpainted.
                    gr.DrawImage(Properties.Resources.ParameterButtonHover, new Rectangle(-1,-1,Properties.Resources.ParameterButton.Width,Properties.Resources.ParameterButton.Height));
                }
                else
                {
                    gr.DrawImage(Properties.Resources.ParameterButton, new Rectangle(-1, -1, Properties.Resources.ParameterButton.Width, Properties.Resources.ParameterButton.Height));
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            // Invalidate only schedules a repaint. OnPaint then reads the flag that was just set.
            _bMouseHover = true;
            this.Invalidate();
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            _bMouseHover = false;
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ParameterButton
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "ParameterButton";
            this.Size = new Size(10, 10);
            this.MouseEnter += new EventHandler(this.OnMouseEnter);
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.MouseLeave += new EventHandler(this.OnMouseLeave);
            this.ResumeLayout(false);
        }
    }
}
