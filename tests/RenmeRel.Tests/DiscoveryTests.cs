using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using RenmeRel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.CustomControls;

namespace RenmeRel.Tests
{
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

	public class DiscoveryTests
	{
		// Discovery as BTN_discovery starts it, against a device stand-in on 127.0.0.4: the device is
		// connected and read (StateMachine_GetInitInfo, which also turns its DHCP on, and the checks
		// after it) and listed.
		[Fact]
		public void DiscoveredDeviceIsListed ()
		{
			string home = Path.Combine (Path.GetTempPath (), "RenmeRel.Tests." + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (home);
			Environment.SetEnvironmentVariable ("HOME", home);

			Forms.Init ();
			// The settings folder as the program finds it (its Library folder, under HOME).
			string appdata = Path.Combine (DependencyService.Get<XF_FWUpdaterSOLNEREX.Interfaces.IPath> ().getLibraryPath (), "SOLNEREX", "Updater");
			Directory.CreateDirectory (appdata);
			File.WriteAllText (Path.Combine (appdata, "settings.xml"),
				"<?xml version=\"1.0\"?>\n<renleRelSettings>\n  <Network IPAdapter=\"127.0.0.1\" Adapter=\"\" />\n</renleRelSettings>\n");
			var loop = new MainLoop (Device.PlatformServices);
			Device.PlatformServices = loop;

			var dev = new SolnerexDevice.Device (0x5A0004, "AMP-TEST", IPAddress.Parse ("127.0.0.4")) { FWRev = 120, DHCP = false };
			dev.Start ();
			try {
				var app = new App ();
				Application.SetCurrentApplication (app);
				app.SendStart ();
				var main = Assert.IsType<XF_FWUpdaterSOLNEREX.MainPage> (app.MainPage);
				Assert.Same (main, app.renmerel.MainWin);

				main.FindByName<Button> ("BTN_discovery").SendClicked ();

				DeviceElemInfo row = null;
				var events = main.FindByName<EventsView> ("eventsUI");
				// Listed once GetInitInfo has ended and the firmware check after it has run.
				bool listed = loop.RunUntil (() => (row = main.ViewModel.DevList.FirstOrDefault (d => d.SN == dev.SN)) != null
					&& row.Status != DeviceElemInfo.StatusStringEnum.check_upd && events.LogEntries.Any (l => l.Message.Contains ("5A0004")),
					TimeSpan.FromSeconds (60));
				Assert.True (listed, "device not listed: " + string.Join (", ", main.ViewModel.DevList.Select (d => d.SN_String + " " + d.FWVerString)));
				Assert.Equal ("5A0004", row.SN_String);
				Assert.Equal ("1.0.0.120", row.FWVerString);
				Assert.Equal (DeviceElemInfo.StatusStringEnum.update_NOT_avail, row.Status);
				Assert.Equal ("AMP-TEST", row.device.devinfo.Name);
				Assert.Equal (XF_CoreShared.DeviceGender.GENDER_DEVICE, row.device.devinfo.Gender);
				Assert.True (row.device.IsConnected);
				Assert.True (dev.DHCP);
				Assert.StartsWith (Path.Combine (home, "Library"), app.renmerel.fwlib_path);
			} finally {
				dev.Stop ();
			}
		}
	}
}
