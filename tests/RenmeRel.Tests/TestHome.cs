using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XF_FWUpdaterSOLNEREX;

// The App, its communication core (fixed ports) and HOME are per process: one test at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

namespace RenmeRel.Tests
{
	// The program keeps one settings folder and firmware library per process (LogManager, the first
	// App's HOME): one HOME for all tests, with the loopback adapter setting, made once. Tests
	// remove what they put in the firmware library.
	static class TestHome
	{
		public static readonly string Home = Path.Combine (Path.GetTempPath (), "RenmeRel.Tests." + Guid.NewGuid ().ToString ("N"));
		static readonly IPlatformServices platform;

		static TestHome ()
		{
			Directory.CreateDirectory (Home);
			Environment.SetEnvironmentVariable ("HOME", Home);
			Forms.Init ();
			// The settings folder as the program finds it (its Library folder, under HOME).
			AppData = Path.Combine (DependencyService.Get<XF_FWUpdaterSOLNEREX.Interfaces.IPath> ().getLibraryPath (), "SOLNEREX", "Updater");
			Directory.CreateDirectory (AppData);
			UseServer (null);
			platform = Device.PlatformServices;
		}

		public static readonly string AppData;

		// settings.xml: the loopback adapter and, when given, the database server's address (both
		// databases), read by the next App.
		public static void UseServer (string url)
		{
			string server = url == null ? "" : "  <Server External=\"" + url + "\" Internal=\"" + url + "\" />\n";
			File.WriteAllText (Path.Combine (AppData, "settings.xml"),
				"<?xml version=\"1.0\"?>\n<renleRelSettings>\n  <Network IPAdapter=\"127.0.0.1\" Adapter=\"\" />\n" + server + "</renleRelSettings>\n");
		}

		// A main loop of the test's own (nothing left over from other tests' Apps).
		public static MainLoop Loop ()
		{
			var loop = new MainLoop (platform);
			Device.PlatformServices = loop;
			return loop;
		}

		public static App Open ()
		{
			var app = new App ();
			Application.SetCurrentApplication (app);
			app.SendStart ();
			return app;
		}
	}

	// The main thread of the program: work posted with Device.BeginInvokeOnMainThread runs here, one
	// item at a time, while the test pumps it; the rest is the platform's own.
	sealed class MainLoop : IPlatformServices
	{
		readonly IPlatformServices platform;
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
		readonly Thread thread = Thread.CurrentThread;

		public MainLoop (IPlatformServices platform) => this.platform = platform;

		// Runs posted work until done holds or the time is up; true when done holds.
		public bool RunUntil (Func<bool> done, TimeSpan limit)
		{
			var end = DateTime.UtcNow + limit;
			while (!done ()) {
				var left = end - DateTime.UtcNow;
				if (left <= TimeSpan.Zero)
					return false;
				if (queue.TryTake (out var action, left < TimeSpan.FromMilliseconds (100) ? left : TimeSpan.FromMilliseconds (100)))
					action ();
			}
			return true;
		}

		public bool IsInvokeRequired => Thread.CurrentThread != thread;
		public void BeginInvokeOnMainThread (Action action) => queue.Add (action);
		public void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer (_ => queue.Add (() => { if (!callback ()) timer.Dispose (); }), null, interval, interval);
		}

		public OSAppTheme RequestedTheme => platform.RequestedTheme;
		public string RuntimePlatform => platform.RuntimePlatform;
		public Ticker CreateTicker () => platform.CreateTicker ();
		public Assembly [] GetAssemblies () => platform.GetAssemblies ();
		public string GetHash (string input) => platform.GetHash (input);
		public string GetMD5Hash (string input) => platform.GetMD5Hash (input);
		public Color GetNamedColor (string name) => platform.GetNamedColor (name);
		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes) => platform.GetNamedSize (size, targetElementType, useOldSizes);
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => platform.GetNativeSize (view, widthConstraint, heightConstraint);
		public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => platform.GetStreamAsync (uri, cancellationToken);
		public IIsolatedStorageFile GetUserStoreForApplication () => platform.GetUserStoreForApplication ();
		public void OpenUriAction (Uri uri) => platform.OpenUriAction (uri);
		public void QuitApplication () => platform.QuitApplication ();
	}
}
