using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using ChrUpdate;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Suite.Tests.ChrUpdate
{
	// ChrUpdate's update jobs against the stand-in server (stubs/UpdateServer). ChrUpdateDriver runs
	// them on the form from a temporary program folder, behind the licence check (which refuses:
	// there is no licence file) and prints the messages, the versions list and the update button.
	public class ChrUpdateTests : IDisposable
	{
		readonly string _bin = AppDomain.CurrentDomain.BaseDirectory;
		readonly string _app = Path.Combine(Path.GetTempPath(), "chrupd" + Guid.NewGuid().ToString("N"));
		readonly string _update;
		readonly string _address;
		readonly ResourceManager _strings = new ResourceManager("ChrUpdate.LocalStrings.Strings", typeof(MainForm).Assembly);
		readonly string _local;
		Process _server;

		public ChrUpdateTests()
		{
			_update = _app + "-update";
			Directory.CreateDirectory(_app);
			Directory.CreateDirectory(_update);
			foreach (string f in Directory.GetFiles(_bin, "*.dll")) File.Copy(f, Path.Combine(_app, Path.GetFileName(f)));
			foreach (string f in new[] { "ChrUpdate.exe", "ChrUpdateDriver.exe" }) File.Copy(Path.Combine(_bin, f), Path.Combine(_app, f));
			_local = AssemblyName.GetAssemblyName(Path.Combine(_bin, "EvtaVan.dll")).Version.ToString();
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			_address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
		}

		void StartServer()
		{
			_server = Process.Start(new ProcessStartInfo("mono", "UpdateServer.exe \"" + _update + "\" " + _address) { WorkingDirectory = _bin, UseShellExecute = false, RedirectStandardOutput = true });
			Assert.StartsWith("UpdateServer: listening", _server.StandardOutput.ReadLine());
		}

		// An assembly of the given name and version in the update.
		void WriteAssembly(string file, string version)
		{
			AssemblyName name = new AssemblyName(Path.GetFileNameWithoutExtension(file)) { Version = new Version(version) };
			AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, _update);
			assembly.DefineDynamicModule(name.Name, file);
			assembly.Save(file);
		}

		// The driver's lines after the licence check's refusal.
		List<string> Run(string job)
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "ChrUpdateDriver.exe " + job + " " + _address) { WorkingDirectory = _app, UseShellExecute = false, RedirectStandardOutput = true };
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			List<string> lines = new List<string>();
			using (Process driver = Process.Start(start))
			{
				for (string line; (line = driver.StandardOutput.ReadLine()) != null; ) lines.Add(line);
				driver.WaitForExit(30000);
			}
			Assert.Equal("message: " + _strings.GetString("NoLicenseAvailable"), lines[0]);
			lines.RemoveAt(0);
			return lines;
		}

		[Fact]
		public void GetUpdatesListsTheNewerModules()
		{
			WriteAssembly("EvtaVan.dll", "1.1.8.0");
			File.Copy(Path.Combine(_bin, "ChrRemote.dll"), Path.Combine(_update, "ChrRemote.dll"));
			StartServer();
			Assert.Equal(new[] {
				"row: EvtaVan.dll|" + _local + "|1.1.8.0|" + _strings.GetString("ModuleNeedUpdate"),
				"row: ChrRemote.dll|" + _local + "|" + _local + "|" + _strings.GetString("ModuleIsOk"),
				"button: Update|True" }, Run("GetUpdates"));
		}

		[Fact]
		public void GetUpdatesListsNoneWhenAllAreCurrent()
		{
			File.Copy(Path.Combine(_bin, "EvtaVan.dll"), Path.Combine(_update, "EvtaVan.dll"));
			StartServer();
			Assert.Equal(new[] {
				"message: " + _strings.GetString("NoNewerVersionAvailable"),
				"row: EvtaVan.dll|" + _local + "|" + _local + "|" + _strings.GetString("ModuleIsOk"),
				"button: Update|False" }, Run("GetUpdates"));
		}

		[Fact]
		public void DownloadUpdateWritesTheServedZipIntoUpdate()
		{
			WriteAssembly("EvtaVan.dll", "1.1.8.0");
			StartServer();
			Assert.Equal("button: " + _strings.GetString("Install") + "|True", Run("Download")[1]);
			using (ZipFile zip = new ZipFile(Path.Combine(_app, "Update", "ChromStar Update.zip")))
			using (Stream entry = zip.GetInputStream(zip.GetEntry("EvtaVan.dll")))
			{
				MemoryStream served = new MemoryStream();
				entry.CopyTo(served);
				Assert.Equal(File.ReadAllBytes(Path.Combine(_update, "EvtaVan.dll")), served.ToArray());
			}
		}

		// A server that holds no update answers <NoData>; with no server nothing answers.
		[Fact]
		public void GetUpdatesTellsWhenTheServerHoldsNoUpdateOrNoneAnswers()
		{
			StartServer();
			Assert.Equal(new[] { "message: " + _strings.GetString("NoUpdatesAvailable"), "button: Update|False" }, Run("GetUpdates"));
			_server.Kill();
			_server.WaitForExit();
			List<string> lines = Run("GetUpdates");
			Assert.StartsWith("message: " + _strings.GetString("FailedConnection"), lines[0]);
			Assert.Equal("button: Update|False", lines[1]);
		}

		public void Dispose()
		{
			if (_server != null && !_server.HasExited) _server.Kill();
			Directory.Delete(_app, true);
			Directory.Delete(_update, true);
		}
	}
}
