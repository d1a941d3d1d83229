using System;
using System.Net;
using Xamarin.Forms;
using Xunit;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.ChildUI;

namespace RenmeRel.Tests
{
	public class SpeakerSerialTests
	{
		// Speaker serial entry against a device stand-in on 127.0.0.15 whose board the database
		// holds with no speaker serial: discovery shows EnterSpeakerSNUI; the first model and
		// 000123 give B08-000123, whose tag is accepted (status 2), and OK stores it on the board.
		[Fact]
		public void AcceptedSpeakerSerialIsStoredOnTheBoard ()
		{
			var loop = TestHome.Loop ();
			using var server = new ServerStandIn ();
			server.Command ("board 5A0015");
			server.Command ("sntag B08-000123 T15");
			server.Command ("tag T15 2");
			var dev = new SolnerexDevice.Device (0x5A0015, "SPK-SN", IPAddress.Parse ("127.0.0.15"));
			dev.Start ();
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				var view = main.FindByName<EnterSpeakerSNUI> ("EnterSpeakerSNUI");
				main.FindByName<Button> ("BTN_discovery").SendClicked ();
				Assert.True (loop.RunUntil (() => view.IsVisible, TimeSpan.FromSeconds (60)), "EnterSpeakerSNUI not shown");

				view.FindByName<Picker> ("CMB_model").SelectedIndex = 0;
				view.FindByName<Entry> ("TXT_speakersn").Text = "000123";
				Assert.Equal ("B08-000123", view.FindByName<Entry> ("TXT_completesn").Text);

				view.FindByName<Button> ("MLT_ok").SendClicked ();
				Assert.False (view.IsVisible);
				Assert.Equal ("B08-000123", server.State.GetProperty ("boards").GetProperty ("00000000005A0015").GetProperty ("loudspeaker").GetString ());
			} finally {
				dev.Stop ();
			}
		}
	}
}
