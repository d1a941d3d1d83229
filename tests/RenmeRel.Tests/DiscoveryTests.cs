using System;
using System.IO;
using System.Linq;
using System.Net;
using RenmeRel;
using Xamarin.Forms;
using Xunit;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.CustomControls;

namespace RenmeRel.Tests
{
	public class DiscoveryTests
	{
		// Discovery as BTN_discovery starts it, against a device stand-in on 127.0.0.4: the device is
		// connected and read (StateMachine_GetInitInfo, which also turns its DHCP on, and the checks
		// after it) and listed.
		[Fact]
		public void DiscoveredDeviceIsListed ()
		{
			var loop = TestHome.Loop ();

			var dev = new SolnerexDevice.Device (0x5A0004, "AMP-TEST", IPAddress.Parse ("127.0.0.4")) { FWRev = 120, DHCP = false };
			dev.Start ();
			try {
				var app = TestHome.Open ();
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
				Assert.StartsWith (Path.Combine (TestHome.Home, "Library"), app.renmerel.fwlib_path);
			} finally {
				dev.Stop ();
			}
		}
	}
}
