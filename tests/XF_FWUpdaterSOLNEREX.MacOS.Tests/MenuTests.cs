using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

// The program binds fixed ports, so only one runs at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace XF_FWUpdaterSOLNEREX.MacOS.Tests
{
	// The File menu, used as a user does: the program runs with the console as its screen.
	public class MenuTests
	{
		// Starts the program with HOME in a temporary folder, types the commands (stdin stays open
		// unless closeInput) and waits for it to end; a home given is used again (a restart).
		internal static (int code, string output, string home) Run (string commands, bool closeInput = true, string home = null)
		{
			home = home ?? Path.Combine (Path.GetTempPath (), "solnerex-menu-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (home);
			var info = new ProcessStartInfo ("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = home };
			info.ArgumentList.Add (Path.Combine (AppContext.BaseDirectory, "XF_FWUpdaterSOLNEREX.MacOS.dll"));
			info.Environment ["HOME"] = home;
			using (var program = Process.Start (info)) {
				var output = program.StandardOutput.ReadToEndAsync ();
				program.StandardInput.Write (commands.Replace ("HOME", home));
				program.StandardInput.Flush ();
				if (closeInput)
					program.StandardInput.Close ();
				if (!program.WaitForExit (60000)) {
					program.Kill ();
					Assert.Fail ("the program did not end");
				}
				return (program.ExitCode, output.Result, home);
			}
		}

		[Fact]
		public void FeedbackZipsTheProgramLogs ()
		{
			var run = Run ("menu Menu_File 2\nHOME/report.zip\n1\nquit\n");
			Assert.Equal (0, run.code);
			using (var zip = ZipFile.OpenRead (Path.Combine (run.home, "report.zip")))
				Assert.Contains (zip.Entries, e => e.Name.StartsWith ("LOG_[") && e.Name.EndsWith ("].log") && e.Length > 0);
			Directory.Delete (run.home, true);
		}

		[Fact]
		public void CreditsShowTheVersionAndCloseOnClick ()
		{
			var run = Run ("menu Menu_File 4\nshow\nclick CreditsUI\nshow\nquit\n");
			Assert.Equal (0, run.code);
			var pages = run.output.Split ("== ").Skip (1).ToArray ();
			Assert.Matches ("LBL_credits_version  Label  \"2023  v\\d+\\.\\d+\\.\\d+\\.\\d+\"", pages [0]);
			Assert.Contains ("CreditsUI  CreditsUI  hidden", pages [1]);
			Directory.Delete (run.home, true);
		}

		[Fact]
		public void CloseEndsTheProgram ()
		{
			// Close ends the process at once (the page kills it), so the next command is never read.
			var run = Run ("menu Menu_File 5\nshow\n", false);
			Assert.DoesNotContain ("== ", run.output);
			Directory.Delete (run.home, true);
		}
	}
}
