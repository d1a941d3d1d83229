using System;
using System.Net;
using Xamarin.Forms;
using Xunit;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.CustomControls;

namespace RenmeRel.Tests
{
	public class HWFixTests
	{
		// The database holds HW-fix revision 3 for a board at 0 (device stand-in on 127.0.0.141):
		// discovery flags its row, BTN_updfw writes the revision to the board and the row shows its
		// status again; the next discovery flags nothing. The board the database does not hold
		// (127.0.0.142) is never flagged.
		[Fact]
		public void HWFixMismatchIsFlaggedAndFixedByUpdate ()
		{
			using var server = new ServerStandIn ();
			server.Command ("board 5A0141 hwfix=3 loudspeaker=SPK141");
			var loop = TestHome.Loop ();
			var dev = new SolnerexDevice.Device (0x5A0141, "AMP-FIX", IPAddress.Parse ("127.0.0.141"));
			var other = new SolnerexDevice.Device (0x5A0142, "AMP-NODB", IPAddress.Parse ("127.0.0.142"));
			dev.Start ();
			other.Start ();
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				var rows = DeviceJobsTests.Discover (app, loop, dev, other);
				Assert.Equal (1, rows [0].LedStatus);
				Assert.Equal (2, rows [1].LedStatus);

				main.ViewModel.GridDevice_LeftClickedCommand.Execute (new CustomClickedEventArgs { param = rows [0] });
				main.FindByName<Button> ("BTN_updfw").SendClicked ();
				Assert.True (loop.RunUntil (() => dev.HWFix == 3 && !rows [0].waitbar.IsEnabled, TimeSpan.FromSeconds (60)), "revision not written");
				Assert.Equal (2, rows [0].LedStatus);
				Assert.Equal (3, rows [0].device.devinfo.boardInfo.HWFix_Revision);
				// Nothing is pending any more: BTN_updfw has nothing to send.
				Assert.False (main.SendNewParams (false));

				rows = DeviceJobsTests.Discover (app, loop, dev, other);
				Assert.All (rows, r => Assert.Equal (2, r.LedStatus));
			} finally {
				dev.Stop ();
				other.Stop ();
			}
		}
	}
}
