using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
namespace ChrRemote
{
	/// <summary>
	/// Listens on this machine (loopback only) for the commands sent to one service name and hands
	/// each one to the matching raise_ method of the subclass; its bool answer goes back to the sender.
	/// A client opens a TCP connection, sends the service name as its first line, then one command a
	/// line: "load &lt;file&gt;", "start", "stop", "abort" or "lock". Each command is answered with a line
	/// "True" or "False"; an unknown command gets "False", a wrong service name "unknown service".
	/// The port is the environment variable CHRREMOTE_PORT, else the appSettings entry "ChrRemotePort"
	/// of the program's .config, else 7780.
	/// </summary>
	public class ChrCommandListener
	{
		/// <summary>	Command word to the raise_ method of ChrRuntimeRemoteListener that it calls.	</summary>
		private static readonly Dictionary<string, string> Commands = new Dictionary<string, string>
		{
			{ "load", "raise_OnRemoteMethodLoad" },
			{ "start", "raise_OnRemoteMethodStart" },
			{ "stop", "raise_OnRemoteMethodStop" },
			{ "abort", "raise_OnRemoteMethodAbord" },
			{ "lock", "raise_OnRemoteLock" },
		};

		private TcpListener _Listener;
		private string _ServiceName;

		/// <summary>	Starts listening for commands addressed to Name; false when the port can't be opened.	</summary>
		public bool RegisterService(String Name)
		{
			try
			{
				string port = Environment.GetEnvironmentVariable("CHRREMOTE_PORT") ?? ConfigurationManager.AppSettings["ChrRemotePort"] ?? "7780";
				TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
				listener.Start();
				_ServiceName = Name;
				_Listener = listener;
				new Thread(Accept) { IsBackground = true, Name = "ChrCommandListener " + Name }.Start(listener);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>	Ends listening; later clients are refused.	</summary>
		public void StopService()
		{
			TcpListener listener = _Listener;
			_Listener = null;
			if (listener != null)
				listener.Stop();
		}

		private void Accept(object state)
		{
			TcpListener listener = (TcpListener)state;
			try
			{
				while (true)
					new Thread(Serve) { IsBackground = true }.Start(listener.AcceptTcpClient());
			}
			catch (Exception)
			{
				// StopService closed the listener.
			}
		}

		private void Serve(object state)
		{
			try
			{
				using (TcpClient client = (TcpClient)state)
				using (StreamReader reader = new StreamReader(client.GetStream()))
				using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" })
				{
					if (reader.ReadLine() != _ServiceName)
					{
						writer.WriteLine("unknown service");
						return;
					}
					string line;
					while (_Listener != null && (line = reader.ReadLine()) != null)
						writer.WriteLine(Execute(line.Trim()) ? "True" : "False");
				}
			}
			catch (IOException)
			{
				// The client went away.
			}
		}

		/// <summary>	Runs one command line through its raise_ method; a handler's exception answers false.	</summary>
		private bool Execute(string line)
		{
			int space = line.IndexOf(' ');
			string method;
			if (!Commands.TryGetValue((space < 0 ? line : line.Substring(0, space)).ToLowerInvariant(), out method))
				return false;
			MethodInfo raise = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (raise == null)
				return false;
			object[] args = raise.GetParameters().Length == 0 ? null : new object[] { space < 0 ? "" : line.Substring(space + 1).Trim() };
			try
			{
				return (bool)raise.Invoke(this, args);
			}
			catch (TargetInvocationException)
			{
				return false;
			}
		}
	}
}
