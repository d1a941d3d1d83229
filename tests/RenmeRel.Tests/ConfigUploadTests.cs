using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading;
using RenmeRel;
using Xamarin.Forms;
using Xunit;
using XF_FWUpdaterSOLNEREX;

namespace RenmeRel.Tests
{
	public class ConfigUploadTests
	{
		// The server's log lines of the configuration lookup and upload (ServerMsgType, as the
		// program's XF_CoreShared numbers it; the server stand-in has its own copy).
		static string Request (string name, string serial = "00000000005A0012") => "opt=" + (int) Enum.Parse (typeof (XF_CoreShared.ParseInMod_TmpData).Assembly.GetType ("XF_CoreShared.ServerMsgType"), name) + "&serial=" + serial;
		static string Lookup => Request ("ReqGetUploadConf");
		static string Upload => Request ("ReqUploadConf");

		// The configuration the server stand-in holds for the board, or null.
		static string StoredConf (ServerStandIn server, string serial)
		{
			var state = server.State;
			if (state.ValueKind != JsonValueKind.Object || !state.GetProperty ("boards").TryGetProperty (serial, out var board))
				return null;
			var conf = board.GetProperty ("conf");
			return conf.ValueKind == JsonValueKind.Null ? null : conf.GetString ();
		}

		// The configuration upload as it runs after discovery, against a device stand-in on
		// 127.0.0.12 and a server stand-in holding its board without a configuration: the device's
		// configuration is read (StateMachine_SyncDevPc), saved to a temporary .dev file, uploaded
		// and the file deleted. Discovering it again, with the configuration stored, uploads
		// nothing.
		[Fact]
		public void DiscoveryUploadsTheDevicesConfiguration ()
		{
			var loop = TestHome.Loop ();
			using var server = new ServerStandIn ();
			server.Command ("board 5A0012");
			var dev = new SolnerexDevice.Device (0x5A0012, "AMP-CONF", IPAddress.Parse ("127.0.0.12"));
			int inmod_reads = 0;
			dev.RequestReceived += req => { if (req [0] == XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA) inmod_reads++; };
			dev.Start ();
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				main.FindByName<Button> ("BTN_discovery").SendClicked ();

				Assert.True (loop.RunUntil (() => server.Output.Contains (Upload), TimeSpan.FromSeconds (90)), "no configuration uploaded: " + server.Output);
				var row = main.ViewModel.DevList.Single (r => r.SN == dev.SN);
				Assert.True (loop.RunUntil (() => !row.device.waitbar.IsEnabled && !main.ViewModel.IsWaitbarVisible, TimeSpan.FromSeconds (10)), "row still busy");
				Assert.True (row.device.devinfo.IsSync);
				Assert.Equal (2, inmod_reads);
				Assert.False (File.Exists (row.device.GetTmpExportFileName ()));
				Assert.NotEmpty (Convert.FromBase64String (StoredConf (server, "00000000005A0012")));
				Assert.Single (server.Output.Split ('\n'), l => l.Contains (Upload));

				main.FindByName<Button> ("BTN_discovery").SendClicked ();
				Assert.True (loop.RunUntil (() => server.Output.Split ('\n').Count (l => l.Contains (Lookup + " -> 1")) == 1, TimeSpan.FromSeconds (60)), "configuration not looked up again");
				loop.RunUntil (() => false, TimeSpan.FromSeconds (3));
				Assert.Equal (2, inmod_reads);
				Assert.Single (server.Output.Split ('\n'), l => l.Contains (Upload));
				Assert.False (row.device.waitbar.IsEnabled);
			} finally {
				dev.Stop ();
			}
		}

		// A device that stops answering in the middle of the reading (its input modules): the
		// upload job ends by its watchdog with an error, the row is free again, and no half-read
		// configuration reaches the server, not even when the reading itself gives up later.
		[Fact]
		public void SilentDeviceUploadsNothing ()
		{
			var loop = TestHome.Loop ();
			using var server = new ServerStandIn ();
			server.Command ("board 5A0013");
			var dev = new SolnerexDevice.Device (0x5A0013, "AMP-MUTE", IPAddress.Parse ("127.0.0.13"));
			var silent = new ManualResetEventSlim (false);
			var release = new ManualResetEventSlim (false);
			dev.RequestReceived += req => {
				if (req [0] == XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA) {
					silent.Set ();
					release.Wait ();
				}
			};
			dev.Start ();
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				main.FindByName<Button> ("BTN_discovery").SendClicked ();
				Assert.True (loop.RunUntil (() => silent.IsSet, TimeSpan.FromSeconds (60)), "reading not started");
				var row = main.ViewModel.DevList.Single (r => r.SN == dev.SN);
				Assert.True (row.device.waitbar.IsEnabled);
				Assert.True (loop.RunUntil (() => !row.device.waitbar.IsEnabled, TimeSpan.FromSeconds (12)), "upload job still waiting");
				// Past the reading's own end (its requests time out): still nothing uploaded.
				loop.RunUntil (() => false, TimeSpan.FromSeconds (15));
				Assert.False (row.device.devinfo.IsSync);
				Assert.Null (StoredConf (server, "00000000005A0013"));
				Assert.DoesNotContain (server.Output.Split ('\n'), l => l.Contains (Request ("ReqUploadConf", "00000000005A0013")));
			} finally {
				release.Set ();
				dev.Stop ();
			}
		}
	}
}
