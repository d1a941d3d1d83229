using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using RenmeRel.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.MacOS;
using Xunit;
using XF_CoreShared;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.MacOS.CustomControls;
using MenuItem = RenmeRel.CustomControls.MenuItem;

namespace RenmeRel.Tests
{
	// The Admin menu's LED identification test, against device stand-ins on 127.0.0.17x. MainPage
	// builds the Admin menu only when the distributor check (AdminSettingsManager.IsManAdminON)
	// passes, and its handlers ask it again; the check stays locked, so the tests begin behind it:
	// they put the Admin menu into the page's view model as the constructor does when the check
	// passes, each entry doing what its handler does behind the check, and choose the LED entry
	// on the page's Menu_Options through the renderer registered for it.
	public class AdminMenuTests
	{
		// The Admin menu as MainPage's constructor builds it when the check passes ("create menu
		// options"), each entry doing what its handler does behind the check.
		internal static void BuildAdminMenu (App app, MainPage main)
		{
			Assert.False (app.renmerel.admin.IsManAdminON);
			Assert.Null (main.ViewModel.OptionsMenuItem);
			var lang = app.renmerel.lang;
			main.ViewModel.OptionsMenuItem = new MenuItem (MenuItemID.Admin, "Admin", null, new List<MenuItem> {
				new MenuItem (MenuItemID.BoardSwap, lang.GetLabel (LabelID.eBoardSwap), (s, e) => app.renmerel.MainWin.ShowBoardSwapWizard ()),
				new MenuItem (MenuItemID.LEDTest, lang.GetLabel (LabelID.eLEDTest), (s, e) => app.renmerel.CurrentDevice.StateMachine_ManProductTest_Init (ManTestType.IDENTIFICATION, null, null, main)),
			});
		}

		// The user picks an entry (1 the board swap, 2 the LED test; 0 is the title) of the pull-down
		// that shows Menu_Options.
		internal static void ChooseAdminEntry (MainPage main, int entry)
		{
			var menu = main.FindByName<ActionMenu> ("Menu_Options");
			var renderer = (ActionMenuRenderer) Registrar.Registered.GetHandlerForObject<IVisualElementRenderer> (menu);
			renderer.SetElement (menu);
			var items = renderer.Control.Items ();
			Assert.Equal (3, items.Length);
			renderer.OnMenuSelected (items [entry], EventArgs.Empty);
		}

		// Starts, discovers and selects the device, stops it when asked, then runs the LED test until its
		// end message, the console's text caught; the row and that text.
		static (DeviceElemInfo, string) RunLEDTest (MainLoop loop, SolnerexDevice.Device dev, bool stop, TimeSpan limit)
		{
			dev.Start ();
			var stdin = Console.In;
			var stdout = Console.Out;
			var screen = new StringWriter ();
			var console = TextWriter.Synchronized (screen);
			string Text () { lock (console) return screen.ToString ().Replace ("\r", ""); }
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				var row = DeviceJobsTests.Discover (app, loop, dev) [0];
				DeviceJobsTests.LeftClick (main, row);
				Assert.Same (row.device, app.renmerel.CurrentDevice);
				if (stop)
					dev.Stop ();
				Console.SetIn (new StringReader ("1\n"));
				Console.SetOut (console);
				BuildAdminMenu (app, main);
				ChooseAdminEntry (main, 2);
				// The end message is printed before its OK is read: the input is kept until it is.
				Assert.True (loop.RunUntil (() => (Text ().Contains (" Done!") || Text ().Contains (" Error!")) && Console.In.Peek () == -1, limit), "no end message:\n" + Text ());
				return (row, Text ());
			} finally {
				Console.SetIn (stdin);
				Console.SetOut (stdout);
				dev.Stop ();
			}
		}

		[Fact]
		public void LEDEntryLightsTheDeviceLED ()
		{
			var loop = TestHome.Loop ();
			var dev = new SolnerexDevice.Device (0x5A0171, "AMP-LED", IPAddress.Parse ("127.0.0.171"));
			var (row, text) = RunLEDTest (loop, dev, false, TimeSpan.FromSeconds (30));
			// The identification LED (pin 103) was held for the test's 3 s, and the program waited
			// them out before its end message.
			Assert.Equal ((103, 1, 3000), (dev.GPIOTestPin, dev.GPIOTestValue, dev.GPIOTestTime));
			Assert.False (dev.GPIOTestOn);
			Assert.Contains ("-- alert (informational): \n Done!", text);
			Assert.NotEqual (DeviceElemInfo.StatusStringEnum.error, row.Status);
			Assert.NotEqual (3, row.LedStatus);
		}

		[Fact]
		public void LEDTestWithoutAnAnsweringDeviceShowsTheError ()
		{
			var loop = TestHome.Loop ();
			var dev = new SolnerexDevice.Device (0x5A0172, "AMP-GONE", IPAddress.Parse ("127.0.0.172"));
			// The program waits for the answer 30 s, three times.
			var (row, text) = RunLEDTest (loop, dev, true, TimeSpan.FromSeconds (150));
			Assert.Equal (-1, dev.GPIOTestPin);
			Assert.Contains ("-- alert (critical): \n Error!\nCode = 0x", text);
			Assert.True (loop.RunUntil (() => row.Status == DeviceElemInfo.StatusStringEnum.error, TimeSpan.FromSeconds (10)), "row not in error");
		}
	}
}
