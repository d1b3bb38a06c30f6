using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Suite.Tests.ChrUpdateInstaller
{
	public class UpdateInstallerTests
	{
		// The installer is started as the program it is, from a temporary "program folder".
		[Fact]
		public void InstallsZipBesideProgramAndRescuesReplacedFile()
		{
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			string app = Path.Combine(Path.GetTempPath(), "inst" + Guid.NewGuid().ToString("N"));
			string content = Path.Combine(app, "content");
			Directory.CreateDirectory(Path.Combine(content, "System"));
			Directory.CreateDirectory(Path.Combine(app, "Update"));
			foreach (string f in Directory.GetFiles(bin, "*.dll")) File.Copy(f, Path.Combine(app, Path.GetFileName(f)));
			foreach (string f in new[] { "ChrUpdateInstaller.exe", "ChrUpdateInstaller.exe.config" }) File.Copy(Path.Combine(bin, f), Path.Combine(app, f));
			File.WriteAllText(Path.Combine(content, "a.txt"), "new a");
			File.WriteAllText(Path.Combine(content, "System", "b.txt"), "new b");
			File.WriteAllText(Path.Combine(app, "a.txt"), "old a");
			FastZip zip = new FastZip();
			zip.Password = "ARCHIVE_PASSWORD_PLACEHOLDER";
			zip.CreateZip(Path.Combine(app, "Update", "update.zip"), content, true, "");

			ProcessStartInfo start = new ProcessStartInfo("mono", "ChrUpdateInstaller.exe") { WorkingDirectory = app, UseShellExecute = false };
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process p = Process.Start(start))
			{
				string b = Path.Combine(app, "System", "b.txt");
				for (int i = 0; i < 600 && !p.HasExited && !(File.Exists(b) && !Directory.Exists(Path.Combine(app, "Update", "Install"))); i++) Thread.Sleep(100);
				if (!p.HasExited) p.Kill();
			}
			Assert.Equal("new a", File.ReadAllText(Path.Combine(app, "a.txt")));
			Assert.Equal("new b", File.ReadAllText(Path.Combine(app, "System", "b.txt")));
			Assert.Equal("old a", File.ReadAllText(Path.Combine(app, "Update", "Rescue", "a.txt")));
			Directory.Delete(app, true);
		}
	}
}
