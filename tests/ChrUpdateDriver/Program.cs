using System;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ChrUpdate;

namespace ChrUpdateDriver
{
	// Runs ChrUpdate's update jobs for the tests, from a program folder that holds a copy of
	// ChrUpdate.exe beside this driver (the form works in Application.StartupPath, the folder of the
	// started program). The form is made as the program makes it: without a licence file its
	// licence check refuses, and its message is printed. The jobs then run on the form behind that
	// check, with the unlicensed (demo) licence. Message boxes are printed and closed; the versions
	// list and the update button are printed at the end.
	// mono ChrUpdateDriver.exe GetUpdates|Download|Show <update server address>
	static class Program
	{
		const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

		[STAThread]
		static void Main(string[] args)
		{
			((ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("ChrUpdate.Properties.Settings").GetProperty("Default").GetValue(null))["UpdateServer"] = args[1];
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
			answer.Tick += delegate
			{
				foreach (Form f in System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
					if (f.GetType().Name == "MessageBoxForm")
					{
						Console.WriteLine("message: " + f.GetType().GetField("msgbox_text", Own).GetValue(f));
						f.Close();
					}
			};
			answer.Start();
			MainForm form = new MainForm();
			IntPtr handle = form.Handle;
			typeof(MainForm).GetField("_ChromStarLicense", Own).SetValue(form, new LicensData.Licens());
			if (args[0] == "Show")
			{
				// For a try by hand: the program's own start from the form's Load on.
				answer.Stop();
				Application.Run(form);
				return;
			}
			Call(form, "GetUpdates");
			if (args[0] == "Download")
			{
				Call(form, "OnUpdateClicked", form, EventArgs.Empty);
				for (int i = 0; i < 300 && !(bool)typeof(MainForm).GetField("_bFileDownloaded", Own).GetValue(form); i++)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
			}
			foreach (ListViewItem item in ((ListView)typeof(MainForm).GetField("VersionsView", Own).GetValue(form)).Items)
				Console.WriteLine("row: " + item.Text + "|" + item.SubItems[1].Text + "|" + item.SubItems[2].Text + "|" + item.SubItems[3].Text);
			Button update = (Button)typeof(MainForm).GetField("UpdateButton", Own).GetValue(form);
			Console.WriteLine("button: " + update.Text + "|" + update.Enabled);
		}

		static void Call(MainForm form, string method, params object[] args)
		{
			typeof(MainForm).GetMethod(method, Own).Invoke(form, args);
		}
	}
}
