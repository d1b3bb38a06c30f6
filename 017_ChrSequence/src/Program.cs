/*
 * Starts the application by setting the thread's UI culture from a per-user registry value and
 * forcing a period decimal separator. It then loads user data and authenticates, either from
 * command-line credentials or from a login dialog that repeats until a user is accepted or the
 * dialog is cancelled. Only an authenticated user reaches the main form. Alongside sit a tool
 * strip with a custom gradient background, a menu strip that paints as its base does, and shared
 * constants.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Threading;
using ChrSequence.Properties;
using RALRONEX;
using EvtaVan;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace ChrSequence{
	static class Program{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(string[] Args){
			// Command-line layout used below: Args[0] is a file to open, Args[1] and Args[2] are
			// user name and password, and Args[3] is a configuration name; each has "%" turned
			// into spaces.
			string autoOpenfile=null;
			ChromLogIn LogInForm=null;
			UserCtrl UserMgt=null;
			ChromUser LoggedIn=null;
			string Language; 
			bool Loopy=true;
			string ConfigurationName=null;
			bool HadCmdLogin=false;
			bool UseCmdLogin;

			// A failure here is only reported, and startup continues with the thread's existing
			// cultures.
			try
			{	
				//load resourcen language
				Language=GetResorceLanguage();
				if(Language!=null)
				{
					Thread.CurrentThread.CurrentUICulture= new CultureInfo(Language); //used for resource-Language
				}
                // With "." as decimal separator and no group separator, 1234.5 formats as "1234.5"
                // whatever the UI language is.
                Thread.CurrentThread.CurrentCulture=ManipulateNumberFormat(Thread.CurrentThread.CurrentCulture);	// use for numeric & decimal
			}
			catch(Exception exe)
			{
				MessageBox.Show(exe.Message, 
					ChrSequence.Properties.Resources.GenerelMessageBoxTitle,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);    
			}
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			//Param 1: Eintrag der aus den Recented Files geöffnet werden soll
			if(Args.Length>0)
			{
				//start from commandline
				autoOpenfile=Args[0].Replace("%"," ");
			}
			UserMgt=new UserCtrl();
			try
			{
				UserMgt.Load();
			}
			catch(Exception err)
			{
				MessageBox.Show("Error while loading the user Data: "+err.Message, 
					ChrSequence.Properties.Resources.GenerelMessageBoxTitle,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
				// Without user data no login is possible, so Main ends before showing any form.
				return;
			}
			if(UserMgt.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP)
			{
				UserCtrl.StartAutoLock();  //start timeout for locking
			}
			// More than two arguments means credentials were passed in; an empty user name in
			// Args[1] falls back to the login dialog.
			UseCmdLogin=Args.Length>2;
			if(UseCmdLogin)
			{	//Start from ChromStar
                if(Args[1].Length>0)
                {
                    HadCmdLogin=true;
                    LoggedIn=UserMgt.AuthUser(Args[1].Replace("%"," "),Args[2].Replace("%"," "));  //Values from ChromStar
                }
                else
                {
                    UseCmdLogin=false;
                }
			}
			if(!UseCmdLogin)
			{	//normal start of program, login must be displayed
				LogInForm=new ChromLogIn();
				try
				{
					if (LogInForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						LoggedIn=UserMgt.AuthUser(LogInForm.Username ,LogInForm.Passwort);
					}
					else
					{
						Loopy=false;
					}
				}
				catch(Exception exe)
				{
						MessageBox.Show(exe.Message, 
						"Administration",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);    
					Loopy=false;
				}
			}
			// The configuration name is read whichever way the login happened.
			if(Args.Length>3)
			{
				ConfigurationName=Args[3].Replace("%"," ");
			}
			// The loop runs until a user is authenticated or the dialog is cancelled or throws.
			// The failure message is skipped once right after a command-line attempt. The dialog
			// can only be null on the command-line path, where Args[1] exists, so its user name is
			// prefilled from there.
			while(LoggedIn==null && Loopy==true)
			{	//LogIn fehlgeschlagen
				if(!HadCmdLogin)
				{
					UserMgt.LogInFailedMessage();
				}
				HadCmdLogin=false;
				if(LogInForm==null)
				{
					LogInForm=new ChromLogIn();
					LogInForm.Username=Args[1].Replace("%"," ");
				}
				try
				{
					if (LogInForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						LoggedIn=UserMgt.AuthUser(LogInForm.Username ,LogInForm.Passwort);
					}
					else
					{
						Loopy=false;
					}
				}
				catch(Exception exe)
				{
					MessageBox.Show(exe.Message, 
						"Administration",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);    
					Loopy=false;
				}
			}
			// If login was cancelled or failed with an error, Main returns and the application
			// ends without the main form.
			if(LoggedIn!=null)
			{	//Login ok
				UserMgt.ShowNotGLPComformMessage();
				UserMgt.UpdatePasswordIfNessesary(LoggedIn);  //ask user to change password if its one year old
				Application.Run(new MainForm(autoOpenfile,LoggedIn,ConfigurationName));
			}
		}// end of Main
		/// <summary>
		/// get RegestryEntry of the selected User- Interface language
		/// </summary>
		/// <returns></returns>
		private static string GetResorceLanguage()
		{
			try
			{
				string Lang;
				// If the key is missing, the key variable is null and GetValue throws; the catch
				// then gives the same "en-US" fallback as an empty value.
				RegistryKey Schluessel=Registry.CurrentUser.OpenSubKey(@"Software\BRIDEDEX GmbH");
				Lang=(string)Schluessel.GetValue("ChromStar7Language","");
				Schluessel.Close();
				if(Lang=="")
				{
					throw new Exception();
				}
				return Lang;
			}
			catch(Exception)
			{
			}
			return ("en-US");
		}// end of GetResorceLanguage
		/// <summary>
		/// Manipulate numeric format for numeric conversion with mixed languages
		/// </summary>
		/// <param name="Current"></param>
		/// <returns></returns>
		private static CultureInfo ManipulateNumberFormat(CultureInfo Current)
		{
			// The culture is cloned so the culture passed in is left unchanged and only the copy
			// is adjusted.
			CultureInfo nc=(CultureInfo)Current.Clone();
			nc.NumberFormat.NumberDecimalSeparator=".";
			nc.NumberFormat.NumberGroupSeparator="";			
			return nc;
		}
	} // end of class

	public class CustomDrawToolStrip:ToolStrip
	{
		/// <summary>
		/// p0 is used both for the second-to-last row of the background and for the top line drawn
		/// in OnPaint.
		/// </summary>
		Pen p0=new Pen(Color.FromArgb(205,218,234));
		Pen p08=new Pen(Color.FromArgb(228,239,251));
		Pen p=new Pen(Color.FromArgb(160,175,195));
		public CustomDrawToolStrip():base()
		{

		}
		/// <summary>
		/// The 90-degree brush runs top to bottom, and the ColorBlend replaces its two end colors.
		/// It goes from white to light blue, with a sharp step between 0.49 and 0.5 that splits the
		/// strip at its middle. Two light lines then sit 3 and 2 pixels above the bottom.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Graphics g=e.Graphics;
			Rectangle rc=new Rectangle(0,0,this.ClientRectangle.Width,this.ClientRectangle.Height);
			LinearGradientBrush brush=new LinearGradientBrush(rc,
				Color.FromArgb(252,253,254),Color.FromArgb(222,234,248),90);
			ColorBlend clr=new ColorBlend();
			clr.Colors=new Color[]{
									  Color.FromArgb(255,255,255),
									  Color.FromArgb(255,255,255),
									  Color.FromArgb(230,240,250),
									  Color.FromArgb(230,240,250),
									  Color.FromArgb(220,230,244),
									  Color.FromArgb(220,230,244),
									  Color.FromArgb(221,233,247)};
			clr.Positions=new float[]{0,0.1F,0.49F,0.499F,0.5F,0.51F,1};
			brush.InterpolationColors=clr;
			g.FillRectangle(brush,rc);
			g.DrawLine(p08,
				rc.Left,rc.Bottom-3,
				rc.Right,rc.Bottom-3);
			g.DrawLine(p0,
				rc.Left,rc.Bottom-2,
				rc.Right,rc.Bottom-2);
		}
		/// <summary>
		/// Runs after the base has painted the items, so these border lines, the top row and the
		/// darker last row, lie over them.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Graphics g=e.Graphics;
			Rectangle rc=new Rectangle(0,0,this.ClientRectangle.Width,this.ClientRectangle.Height);
			g.DrawLine(p0,
				rc.Left,rc.Top,
				rc.Right,rc.Top);
			g.DrawLine(p,
				rc.Left,rc.Bottom-1,
				rc.Right,rc.Bottom-1);
		}

	}
	public class CustomDrawMenuStrip:MenuStrip
	{
		public CustomDrawMenuStrip()
		{
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}
	}


	public class Constants
	{
		/// <summary>
		/// Sequence file extension, without a leading dot.
		/// </summary>
		public const string _SequenceExtension="csq";//"csq"
		public const string _RegestryRecentFiles=@"Software\BRIDEDEX GmbH\ChrSquence";

	}
}
