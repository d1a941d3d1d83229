using System;
using System.IO;
using System.Linq;
using System.Net;
using RenmeRel;
using Xamarin.Forms;
using Xunit;
using XF_FWUpdaterSOLNEREX;

namespace RenmeRel.Tests
{
	public class ImportConfigurationTests
	{
		// The configuration of a device stand-in on 127.0.0.61 saved as the program exports it
		// (SaveDeviceInFile), the device renamed since, then ImportConfDevice with the file's path
		// typed in the open panel: the file loads (LoadSystemSetup reads what SaveSystemSetup
		// wrote), is synced to the device, and the device has its saved name again. Then a live
		// memory copied onto another.
		[Fact]
		public void SavedConfigurationIsImportedIntoTheDevice ()
		{
			var loop = TestHome.Loop ();
			string file = Path.Combine (TestHome.Home, "amp-conf.dev");
			var dev = new SolnerexDevice.Device (0x5A0061, "AMP-CONF", IPAddress.Parse ("127.0.0.61")) { FWRev = 120 };
			dev.Start ();
			var stdin = Console.In;
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				main.FindByName<Button> ("BTN_discovery").SendClicked ();
				DeviceElemInfo row = null;
				Assert.True (loop.RunUntil (() => (row = main.ViewModel.DevList.FirstOrDefault (d => d.SN == dev.SN)) != null
					&& row.Status != DeviceElemInfo.StatusStringEnum.check_upd && !main.ViewModel.IsWaitbarVisible, TimeSpan.FromSeconds (60)), "device not listed");
				main.ViewModel.GridDevice_LeftClickedCommand.Execute (new XF_FWUpdaterSOLNEREX.CustomControls.CustomClickedEventArgs { param = row });
				var device = app.renmerel.CurrentDevice;
				Assert.Same (row.device, device);

				Assert.True (app.renmerel.SaveDeviceInFile (file, device.ID));
				device.devinfo.Name = dev.Name = "AMP-OTHER";

				Console.SetIn (new StringReader (file + "\n"));
				app.renmerel.ImportConfDevice ();
				// The import ends (its wait bar stops) with the name synced from the file.
				Assert.True (loop.RunUntil (() => dev.Name == "AMP-CONF" && !device.waitbar.IsEnabled, TimeSpan.FromSeconds (60)), "configuration not imported: " + dev.Name);
				Assert.Equal ("AMP-CONF", device.devinfo.Name);

				// A live memory copied onto another with all its info gives it its preset and fill state.
				device.devinfo.live_info [1].preset = 3;
				device.devinfo.live_info [1].bEmpty = false;
				device.CopyLiveMem (1, 0, true);
				Assert.Equal (3, device.devinfo.live_info [0].preset);
				Assert.False (device.devinfo.live_info [0].bEmpty);
			} finally {
				Console.SetIn (stdin);
				dev.Stop ();
				File.Delete (file);
			}
		}
	}
}
