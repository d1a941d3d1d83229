/*
 * Starts the macOS app in-process under a temporary HOME and checks the window before launch, then
 * pumps the app's main loop until MainPage is current or 30 seconds pass. It records the page and
 * window size at that moment and closes the window, then checks the page type, window title, new
 * window size and that settings.xml was created under HOME.
 */
using System;
using System.Diagnostics;
using System.IO;
using AppKit;
using Foundation;
using Xamarin.Forms;
using Xunit;

namespace XF_FWUpdaterSOLNEREX.MacOS.Tests
{
	public class StartTests
	{
		[Fact]
		public void AppReachesMainPage ()
		{
			string home = Path.Combine (Path.GetTempPath (), "solnerex-start-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (home);
			// HOME is set before NSApplication starts, so the settings folder is created under the
			// temporary folder.
			Environment.SetEnvironmentVariable ("HOME", home);

			NSApplication.Init ();
			var appDelegate = new AppDelegate ();
			NSApplication.SharedApplication.Delegate = appDelegate;
			NSWindow window = appDelegate.MainWindow;
			Assert.Equal ((850, 422), ((int) window.Frame.Width, (int) window.Frame.Height));
			appDelegate.DidFinishLaunching (NSNotification.FromName ("NSApplicationDidFinishLaunchingNotification", null));

			Page shown = null;
			(int, int) size = default;
			var clock = Stopwatch.StartNew ();
			// Polls every 50 ms; returning true keeps the timer running, and after 30 seconds
			// whatever page is current is recorded, so the IsType assert fails instead of the test
			// hanging.
			Device.StartTimer (TimeSpan.FromMilliseconds (50), () => {
				if (!(Application.Current.MainPage is XF_FWUpdaterSOLNEREX.MainPage) && clock.Elapsed < TimeSpan.FromSeconds (30))
					return true;
				shown = Application.Current.MainPage;
				size = ((int) window.Frame.Width, (int) window.Frame.Height);
				window.PerformClose (null);
				return false;
			});
			NSApplication.SharedApplication.Run ();

			Assert.IsType<XF_FWUpdaterSOLNEREX.MainPage> (shown);
			Assert.Equal ("SOLNEREX Access Tool", window.Title);
			Assert.Equal ((700, 727), size);
			Assert.True (File.Exists (Path.Combine (home, "Library", "SOLNEREX", "Updater", "settings.xml")));
			Directory.Delete (home, true);
		}
	}
}
