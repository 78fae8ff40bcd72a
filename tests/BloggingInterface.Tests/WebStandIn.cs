/*
 * Runs a Python script as a child process once for the whole test assembly and sends HTTP through
 * it by setting http_proxy to its port. The script receives a free loopback port, a site folder,
 * two account strings and a log path. The constructor blocks until the script prints a line
 * containing "ready". Records reads the log as one JSON object per line, and Dispose kills the
 * process and deletes the log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Web.Script.Serialization;
using Xunit;

[assembly: AssemblyFixture(typeof(Blogging_Interface.Tests.WebStandIn))]

namespace Blogging_Interface.Tests
{
	/// <summary>Starts stubs/web/standin.py for the whole run and points Mono's default proxy at it.</summary>
	public sealed class WebStandIn : IDisposable
	{
		public const string BloggerAccount = "blogger-user:blogger-pw", WordPressAccount = "wp-user:wp-pw";
		public readonly int Port;
		readonly string log = Path.GetTempFileName();
		readonly Process process;

		public WebStandIn()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the base directory until a folder containing stubs/web is found.
			while (!Directory.Exists(Path.Combine(root, "stubs", "web")))
				root = Path.GetDirectoryName(root.TrimEnd('/'));
			// Port 0 lets the system pick a free port. The listener is stopped straight away so
			// the script can bind that port.
			TcpListener probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			Port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			ManualResetEvent ready = new ManualResetEvent(false);
			process = new Process();
			process.StartInfo = new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}\" {3} {4} \"{5}\"",
				Path.Combine(root, "stubs", "web", "standin.py"), Port, Path.Combine(root, "tests", "BloggingInterface.Tests", "site"),
				BloggerAccount, WordPressAccount, log)) { UseShellExecute = false, RedirectStandardOutput = true };
			process.OutputDataReceived += (sender, e) => { if (e.Data != null && e.Data.Contains("\"ready\"")) ready.Set(); };
			process.Start();
			process.BeginOutputReadLine();
			Assert.True(ready.WaitOne(TimeSpan.FromSeconds(60)), "the web stand-in did not start");
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port + "/");
		}

		/// <summary>The records the stand-in has written so far.</summary>
		public List<Dictionary<string, object>> Records()
		{
			JavaScriptSerializer json = new JavaScriptSerializer();
			return File.ReadAllLines(log).Select(line => json.Deserialize<Dictionary<string, object>>(line)).ToList();
		}

		public void Dispose()
		{
			if (!process.HasExited)
				process.Kill();
			File.Delete(log);
		}
	}
}
