using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace RenmeRel.Tests
{
	// The database server stand-in (stubs/server) as a child process on 127.0.0.1:PORT, its state
	// in a folder of its own; the program reaches it through settings.xml (TestHome.UseServer).
	sealed class ServerStandIn : IDisposable
	{
		public const int Port = 8390;
		public readonly string Folder = Path.Combine (TestHome.Home, "server-" + Guid.NewGuid ().ToString ("N"));
		readonly Process process;
		readonly StringBuilder output = new StringBuilder ();
		int lines;

		public ServerStandIn ()
		{
			var info = new ProcessStartInfo ("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
			info.ArgumentList.Add (Path.Combine (AppContext.BaseDirectory, "SolnerexServer.dll"));
			info.ArgumentList.Add (Port.ToString ());
			info.ArgumentList.Add (Folder);
			process = Process.Start (info);
			process.OutputDataReceived += (s, e) => { lock (output) { output.AppendLine (e.Data); lines++; Monitor.PulseAll (output); } };
			process.BeginOutputReadLine ();
			WaitForLines (1);
			TestHome.UseServer ("http://127.0.0.1:" + Port);
		}

		public string Output { get { lock (output) return output.ToString (); } }

		void WaitForLines (int count)
		{
			lock (output)
				while (lines < count)
					if (!Monitor.Wait (output, 10000))
						throw new TimeoutException ("server stand-in: no answer");
		}

		// A command typed on its console (board, tag, sntag, version), answered before it returns.
		public void Command (string line)
		{
			int seen;
			lock (output) seen = lines;
			process.StandardInput.WriteLine (line);
			WaitForLines (seen + 1);
		}

		// The state it keeps (boards by 16-digit serial, tags, logs), as saved after each change.
		public JsonElement State {
			get {
				string file = Path.Combine (Folder, "state.json");
				return File.Exists (file) ? JsonDocument.Parse (File.ReadAllText (file)).RootElement.Clone () : default;
			}
		}

		public void Dispose ()
		{
			TestHome.UseServer (null);
			process.StandardInput.WriteLine ("quit");
			if (!process.WaitForExit (5000))
				process.Kill ();
			process.Dispose ();
		}
	}
}
