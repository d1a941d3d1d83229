using System;
using System.IO;
using System.Linq;
using System.Net;
using Xamarin.Forms;
using Xunit;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.ChildUI;

namespace RenmeRel.Tests
{
	// The Admin menu's board swap wizard (BoardSwapWizardUI on MainPage), against device stand-ins
	// on 127.0.0.18x. Like the LED test it begins behind the distributor check: the Admin menu is
	// built as MainPage builds it when the check passes (AdminMenuTests.BuildAdminMenu), and its
	// Board swap entry is chosen; the wizard is then walked by its own buttons.
	public class BoardSwapWizardTests
	{
		// The wizard's button, clicked as the console clicks it: only while it is shown.
		static void Click (BoardSwapWizardUI wizard, string name)
		{
			var button = wizard.FindByName<Button> (name);
			Assert.True (button.IsVisible, name + " hidden on page " + wizard.CurrPage);
			button.SendClicked ();
		}

		// Opens the wizard from the Admin menu with the device discovered and selected; the wizard
		// finds it again and shows the welcome page.
		static BoardSwapWizardUI Open (App app, MainLoop loop, SolnerexDevice.Device dev)
		{
			var main = (MainPage) app.MainPage;
			var row = DeviceJobsTests.Discover (app, loop, dev) [0];
			DeviceJobsTests.LeftClick (main, row);
			AdminMenuTests.BuildAdminMenu (app, main);
			AdminMenuTests.ChooseAdminEntry (main, 1);
			var wizard = main.FindByName<BoardSwapWizardUI> ("BoardSwapWizardUI");
			Assert.True (wizard.IsVisible);
			Assert.Contains (wizard, main.child_list);
			Assert.True (loop.RunUntil (() => wizard.CurrPage == (int) PageStateEnum.welcome, TimeSpan.FromSeconds (30)), "no welcome page: " + wizard.CurrPage);
			return wizard;
		}

		// The old board (speaker serial in the database) is exported and swapped for a new one,
		// which gets the library's newer firmware and the old board's configuration; the database
		// gets the new board's firmware and model.
		[Fact]
		public void WizardMovesTheOldBoardToTheNewOne ()
		{
			var loop = TestHome.Loop ();
			var old = new SolnerexDevice.Device (0x5A0181, "SPK-OLD", IPAddress.Parse ("127.0.0.181")) { FWRev = 120 };
			var fresh = new SolnerexDevice.Device (0x5A0182, "SPK-NEW", IPAddress.Parse ("127.0.0.182")) { FWRev = 120 };
			string export = Path.Combine (TestHome.AppData, "export.dev"), libfile = null;
			var stdin = Console.In;
			using var server = new ServerStandIn ();
			server.Command ("board 5A0181 loudspeaker=B08-000123");
			old.Start ();
			try {
				// A message (the old board's connection lost, when noticed in time) is answered OK.
				Console.SetIn (new StringReader (string.Concat (Enumerable.Repeat ("1\n", 20))));
				var app = TestHome.Open ();
				libfile = Path.Combine (app.renmerel.fwlib_path, "spk121.fw");
				File.WriteAllBytes (libfile, FirmwareUpdateTests.FirmwareFile (121, (int) XF_CoreCommon.FWType.SOLNEREX_Spk, FirmwareUpdateTests.Records));
				var wizard = Open (app, loop, old);

				Click (wizard, "BTN_next");
				Assert.True (loop.RunUntil (() => wizard.CurrPage == (int) PageStateEnum.speakerSN, TimeSpan.FromSeconds (60)), "export did not end: " + wizard.CurrPage);
				Assert.True (File.Exists (export));
				Assert.Equal ("B08-000123", wizard.FindByName<Label> ("TXT_speakersn").Text);

				Click (wizard, "BTN_next");
				Assert.True (loop.RunUntil (() => wizard.CurrPage == (int) PageStateEnum.swap_board, TimeSpan.FromSeconds (60)), "no swap page: " + wizard.CurrPage);

				old.Stop ();
				fresh.Start ();
				Click (wizard, "BTN_next");
				Assert.True (loop.RunUntil (() => app.renmerel.CurrentDevice.SN == fresh.SN && !string.IsNullOrEmpty (app.renmerel.CurrentDevice.CurrFWPath),
					TimeSpan.FromSeconds (60)), "new board not taken");
				Assert.Equal ((int) PageStateEnum.new_connected, wizard.CurrPage);

				Click (wizard, "BTN_next");
				Click (wizard, "BTN_next");
				Click (wizard, "BTN_next");
				Assert.True (loop.RunUntil (() => wizard.CurrPage == (int) PageStateEnum.congratulation, TimeSpan.FromSeconds (120)), "no congratulation: " + wizard.CurrPage);

				lock (fresh.ReceivedRecords)
					Assert.Equal (new byte [] { 1, 2, 3, 4, 5, 6, 7, 8 }, fresh.ReceivedRecords [0].Data);
				Assert.Equal ("SPK-OLD", fresh.Name);
				// The new board's firmware type and version as it reports them, and its model (a
				// speaker: database id 0).
				var board = server.State.GetProperty ("boards").GetProperty ("00000000005A0182");
				Assert.Equal (("NHDLS", "1.0.0.120"), (board.GetProperty ("fw").GetString (), board.GetProperty ("fwver").GetString ()));
				Assert.Contains ("serial=5A0182&type=0 -> TRUE", server.Output);
				// The manufacturing-test entry is written only in distributor mode, which stays locked.
				Assert.Empty (server.State.GetProperty ("mantest_log").EnumerateArray ());
				Assert.False (File.Exists (export));

				Click (wizard, "BTN_finish");
				Assert.False (wizard.IsVisible);
			} finally {
				Console.SetIn (stdin);
				old.Stop ();
				fresh.Stop ();
				File.Delete (export);
				if (libfile != null)
					File.Delete (libfile);
			}
		}

		// Cancel on the welcome page closes the wizard; nothing was exported or sent.
		[Fact]
		public void CancelClosesTheWizard ()
		{
			var loop = TestHome.Loop ();
			var dev = new SolnerexDevice.Device (0x5A0183, "SPK-KEEP", IPAddress.Parse ("127.0.0.183"));
			string export = Path.Combine (TestHome.AppData, "export.dev");
			using var server = new ServerStandIn ();
			dev.Start ();
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				var wizard = Open (app, loop, dev);
				Click (wizard, "BTN_cancel");
				Assert.False (wizard.IsVisible);
				Assert.False (main.WizardBoardSwapUI_IsVisible);
				Assert.DoesNotContain (wizard, main.child_list);
				loop.RunUntil (() => false, TimeSpan.FromSeconds (2));
				Assert.False (File.Exists (export));
				Assert.Equal ("SPK-KEEP", dev.Name);
				lock (dev.ReceivedRecords)
					Assert.Empty (dev.ReceivedRecords);
			} finally {
				dev.Stop ();
			}
		}
	}
}
