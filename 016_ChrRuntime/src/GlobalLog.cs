/*
 * Holds two unrelated pieces: a ToolStrip that paints its own gradient background with border
 * lines, and a process-wide text log. GlobalLog routes every WriteLog and CloseLog call to one
 * shared Logger, which opens its file when GlobalLog's static field is initialized. Logger writes
 * into a Log folder beside the application, flushing each line and ignoring write and close
 * errors.
 */
using System;
using System.IO;
using System.Windows.Forms;
namespace ChrRuntime
{
	public class CustomDrawToolStrip : ToolStrip
	{
		private System.Drawing.Pen p0 = new System.Drawing.Pen(System.Drawing.Color.FromArgb(205,218,234));
		private System.Drawing.Pen p08 = new System.Drawing.Pen(System.Drawing.Color.FromArgb(228,239,251));
		private System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.FromArgb(160, 175, 195));
		public CustomDrawToolStrip() : base()
		{
			DoubleBuffered = true;

		}
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		
			System.Drawing.Graphics g = e.Graphics;
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0,0,this.ClientRectangle.Width,this.ClientRectangle.Height);
			System.Drawing.Drawing2D.LinearGradientBrush brush;
			System.Drawing.Drawing2D.ColorBlend cblend;
			// The brush runs top to bottom at 90 degrees, and the ColorBlend set below replaces
			// its two end colors.
			brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect,System.Drawing.Color.FromArgb(252,253,254),System.Drawing.Color.FromArgb(222,234,248), 90f);
			cblend = new System.Drawing.Drawing2D.ColorBlend();
			cblend.Colors = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(255,255,255), System.Drawing.Color.FromArgb(255,255,255), System.Drawing.Color.FromArgb(230,240,250), System.Drawing.Color.FromArgb(230,240,250), System.Drawing.Color.FromArgb(220,230,244), System.Drawing.Color.FromArgb(220,230,244), System.Drawing.Color.FromArgb(221,233,247)};
			// Positions pair one-to-one with the seven colors, and the close stops from 0.49 to
			// 0.51 give a sharp step at mid-height instead of a smooth fade.
			cblend.Positions = new float[]{0.0f,0.1f,0.49f,0.499f,0.50f,0.51f, 1.0f};
			brush.InterpolationColors = cblend;
			g.FillRectangle(brush, rect);
			// These two light lines sit just above the bottom edge, and OnPaint adds the darker
			// line at Bottom-1 afterward.
			g.DrawLine(p08, rect.Left, rect.Bottom-3, rect.Right, rect.Bottom-3);
			g.DrawLine(p0, rect.Left, rect.Bottom-2, rect.Right, rect.Bottom-2);
			
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			try{
			base.OnPaint (e);
			System.Drawing.Graphics g = e.Graphics;
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0,0,this.ClientRectangle.Width,this.ClientRectangle.Height);
			g.DrawLine(p0, rect.Left, rect.Top, rect.Right, rect.Top);
				g.DrawLine(p, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom-1);
			}
			catch(Exception){}
		}
	}
	/// <summary>
	/// Global access to the log file
	/// </summary>
	public static class GlobalLog
	{
		public static void WriteLog(string s)
		{
			_FileLog.Write(s);
		}
		public static void CloseLog()
		{
			_FileLog.Close();
		}
		/// <summary>
		/// Every GlobalLog caller shares this one instance, and because its constructor opens the
		/// file, a failure there surfaces as a type initialization exception.
		/// </summary>
		private static Logger _FileLog = new Logger();
	}

	public class Logger
	{
		private string _FileName;
		private StreamWriter _Log;
		public Logger()
		{
			// The name holds minute, hour, day and month without padding, so 14:05 on 3 July gives
			// 5-14-3-7, and a second start in the same minute gets the same name.
			_FileName =  Application.StartupPath + 
				@"\Log\ChromStarLog " + DateTime.Now.Minute + "-" +
				DateTime.Now.Hour + "-" + DateTime.Now.Day + "-" +
				DateTime.Now.Month + ".log";	

			if (!Directory.Exists(Application.StartupPath + "\\Log"))
			{
				Directory.CreateDirectory(Application.StartupPath + "\\Log");
			}
			_Log = new StreamWriter(_FileName);		

		}
		public void Write(string s)
		{
			try 
			{
				_Log.WriteLine(s);
                // Flushing after each line keeps the file current even if the process ends without
                // CloseLog.
                _Log.Flush();
			} 
			catch (Exception) 
			{
				// Something wrong with the file. May have been moved or deleted
				// while were running. Ignore it
			}
			
		}
		public void Close()
		{
			try 
			{
				_Log.Close();
			} 
			catch (Exception) 
			{
					// Something wrong with the file. May have been moved or deleted
				// while were running. Ignore it
			}
		}	
	}

}
