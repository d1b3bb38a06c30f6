// Stand-in for the update server that ChrUpdate asks (the maker's server is not here). It listens on
// loopback and holds one update: the files of the folder it is given. It answers ChrUpdate's version
// request with the AssemblyVersion of each module file that the folder holds (<NoData/> when it holds
// none), serves the folder as the update's zip and a log page listing the update, all computed from
// the folder's files on each request.
// Start: mono UpdateServer.exe <update folder> [prefix, default http://127.0.0.1:8780/]
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace UpdateServer
{
	static class Program
	{
		// The version nodes that ChrUpdate reads, and the file each one stands for.
		static readonly string[,] Modules =
		{
			{ "RALRONEX", "RALRONEX.dll" }, { "BatchWizard", "ChrCalib.exe" }, { "Admin", "SolreZo.exe" },
			{ "DADLamp", "ChrDADLamp.exe" }, { "Navigator", "JalmeLin.exe" }, { "Method", "ChrMethod.exe" },
			{ "MethodPages", "LorsaRia.dll" }, { "Report", "QuasaLix.dll" }, { "ReportEditor", "BraleTor.exe" },
			{ "Reprocess", "ChrReprocess2.exe" }, { "Runtime", "ChrRuntime.exe" }, { "Skin", "CalteBex.exe" },
			{ "User", "EvtaVan.dll" }, { "Configurator", "ChrConfig.exe" }, { "DADView", "DADView.dll" },
			{ "CalibrationView", "MultiCalibView.dll" }, { "Visualization", "Visualization.dll" },
			{ "VisualizationEditor", "VisualizationEditor.exe" }, { "SolbeVo", "SolbeVo.dll" },
			{ "ChrRemote", "ChrRemote.dll" }, { "LicenseData", "LicensData.dll" }, { "Sequence", "ChrSequence.exe" }
		};

		static int Main(string[] args)
		{
			if (args.Length < 1 || !Directory.Exists(args[0]))
			{
				Console.Error.WriteLine("usage: mono UpdateServer.exe <update folder> [http://127.0.0.1:8780/]");
				return 2;
			}
			string folder = Path.GetFullPath(args[0]);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(args.Length > 1 ? args[1] : "http://127.0.0.1:8780/");
			listener.Start();
			Console.WriteLine("UpdateServer: listening on " + string.Join(" ", listener.Prefixes) + ", update " + folder);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
				try
				{
					Answer(context, folder);
				}
				catch (Exception e)
				{
					Console.WriteLine("  failed: " + e.Message);
				}
				context.Response.Close();
			}
		}

		static void Answer(HttpListenerContext context, string folder)
		{
			string page = Path.GetFileName(context.Request.Url.AbsolutePath);
			byte[] body;
			if (page == "ChromStarRequestUpdate.php")
			{
				context.Response.ContentType = "text/xml";
				body = Encoding.UTF8.GetBytes(VersionAnswer(folder));
			}
			else if (page == "DownloadChromStarUpdate.php")
			{
				context.Response.ContentType = "application/zip";
				MemoryStream zip = new MemoryStream();
				new FastZip().CreateZip(zip, folder, true, "", "", true);
				body = zip.ToArray();
			}
			else if (page == "ChromStarUpdateLog.html")
			{
				context.Response.ContentType = "text/html";
				StringBuilder log = new StringBuilder("<html><body><h3>Update</h3><ul>");
				foreach (XmlNode module in new XmlDocument { InnerXml = VersionAnswer(folder) }.DocumentElement.ChildNodes)
					log.Append("<li>" + module.Name + " " + module.InnerText + "</li>");
				body = Encoding.UTF8.GetBytes(log.Append("</ul></body></html>").ToString());
			}
			else
			{
				context.Response.StatusCode = 404;
				body = new byte[0];
			}
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
		}

		// <Update> with one node per module version that the folder holds, or <NoData/>.
		static string VersionAnswer(string folder)
		{
			StringBuilder answer = new StringBuilder("<Update>");
			int count = 0;
			for (int i = 0; i < Modules.GetLength(0); i++)
			{
				string file = Path.Combine(folder, Modules[i, 1]);
				if (!File.Exists(file))
					continue;
				answer.Append("<" + Modules[i, 0] + ">" + AssemblyName.GetAssemblyName(file).Version + "</" + Modules[i, 0] + ">");
				count++;
			}
			return answer.Append(count == 0 ? "<NoData/></Update>" : "</Update>").ToString();
		}
	}
}
