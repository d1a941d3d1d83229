using System;
using System.IO;
using System.Linq;
using System.Net;
using RenmeRel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.CustomControls;

namespace RenmeRel.Tests
{
	// Stopping discovery, selecting a device, the firmware check menu and the standby switch, as a
	// user runs them on the main page, against device stand-ins on 127.0.0.3x: the row clicks go
	// through the commands the row template binds.
	public class DeviceJobsTests
	{
		// Discovery from BTN_discovery until every device is listed, checked and idle (the jobs after
		// the reading, such as the configuration upload, ended).
		internal static DeviceElemInfo [] Discover (App app, MainLoop loop, params SolnerexDevice.Device [] devs)
		{
			var main = (MainPage) app.MainPage;
			main.FindByName<Button> ("BTN_discovery").SendClicked ();
			DeviceElemInfo [] rows = null;
			Assert.True (loop.RunUntil (() => (rows = devs.Select (d => main.ViewModel.DevList.FirstOrDefault (r => r.SN == d.SN)).ToArray ())
				.All (r => r != null && r.Status != DeviceElemInfo.StatusStringEnum.check_upd && !r.device.waitbar.IsEnabled) && !main.ViewModel.IsWaitbarVisible, TimeSpan.FromSeconds (60)), "devices not listed");
			return rows;
		}

		// The click area of a row, as LoadDataTemplate builds it.
		static CustomView RowView (MainPage main, DeviceElemInfo row)
		{
			var cells = ((ITemplatedItemsView<Cell>) main.FindByName<ListView> ("GRID_device")).TemplatedItems;
			var cell = (ViewCell) cells [main.ViewModel.DevList.IndexOf (row)];
			return ((Grid) cell.View).Children.OfType<CustomView> ().Single ();
		}

		internal static void LeftClick (MainPage main, DeviceElemInfo row)
		{
			var view = RowView (main, row);
			view.LeftMouseClickCommand.Execute (new CustomClickedEventArgs { param = view.LeftMouseClickCommandParam });
		}

		[Fact]
		public void CloseStopsDiscovery ()
		{
			var loop = TestHome.Loop ();
			var dev = new SolnerexDevice.Device (0x5A0031, "AMP-STOP", IPAddress.Parse ("127.0.0.31"));
			dev.Start ();
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				main.FindByName<Button> ("BTN_discovery").SendClicked ();
				Assert.True (main.ViewModel.IsWaitbarVisible);
				main.FindByName<PrisaRa.MultiState> ("MLT_close").OnGestureDetected (new PrisaRa.GestureEventArgs (PrisaRa.GestureEvent.SINGLE_CLICK, Point.Zero));
				Assert.False (main.ViewModel.IsWaitbarVisible);
				// Longer than a whole discovery: nothing is found, connected or listed.
				loop.RunUntil (() => false, TimeSpan.FromSeconds (6));
				Assert.Empty (main.ViewModel.DevList);
				Assert.DoesNotContain (app.renmerel.devices_list, d => d.SN == dev.SN && d.IsConnected);
			} finally {
				dev.Stop ();
			}
		}

		[Fact]
		public void LeftClickSelectsTheRowsDevice ()
		{
			var loop = TestHome.Loop ();
			var one = new SolnerexDevice.Device (0x5A0032, "AMP-ONE", IPAddress.Parse ("127.0.0.32"));
			var two = new SolnerexDevice.Device (0x5A0033, "AMP-TWO", IPAddress.Parse ("127.0.0.33"));
			one.Start ();
			two.Start ();
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				var rows = Discover (app, loop, one, two);
				var other = rows.First (r => r.device != app.renmerel.CurrentDevice);
				LeftClick (main, other);
				Assert.Same (other.device, app.renmerel.CurrentDevice);
				Assert.Same (other, main.ViewModel.SelectedDev);
				Assert.True (other.IsSelected);
				Assert.Single (rows, r => r.IsSelected);
			} finally {
				one.Stop ();
				two.Stop ();
			}
		}

		[Fact]
		public void RightClickMenuFindsNewerFirmwareInTheLibrary ()
		{
			var loop = TestHome.Loop ();
			var dev = new SolnerexDevice.Device (0x5A0034, "AMP-LIB", IPAddress.Parse ("127.0.0.34")) { FWRev = 150 };
			string fw = null;
			dev.Start ();
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				var row = Discover (app, loop, dev) [0];
				Assert.Equal (DeviceElemInfo.StatusStringEnum.update_NOT_avail, row.Status);

				// The header StateMachine_UpdateFirmware reads: version 1.0.0.200, the device's type.
				var file = new MemoryStream ();
				var w = new BinaryWriter (file);
				w.Write ("NUCOREOEMSPEAKER_FWFILE".ToCharArray ());
				foreach (int v in new [] { 0, 1, 0 })
					w.Write (v);
				w.Write ((byte) 0);
				foreach (int v in new [] { 0, 0, 0, 0, 1, 0, 0, 200, dev.FWType })
					w.Write (v);
				fw = Path.Combine (app.renmerel.fwlib_path, "amp200.fw");
				File.WriteAllBytes (fw, file.ToArray ());

				// No menu while the current device is in rescue mode: the row's device is made current.
				LeftClick (main, row);
				var view = RowView (main, row);
				view.RightMouseClickCommand.Execute (new CustomClickedEventArgs { bRight = true, param = view.RightMouseClickCommandParam });
				var popup = main.FindByName<XF_FWUpdaterSOLNEREX.ChildUI.PopupMenu> ("PopupMenu");
				Assert.True (popup.IsVisible);
				var menu = popup.FindByName<Grid> ("menu");
				menu.GestureRecognizers.OfType<TapGestureRecognizer> ().Single ().SendTapped (menu);
				Assert.False (popup.IsVisible);
				Assert.Equal (DeviceElemInfo.StatusStringEnum.update_avail, row.Status);
				Assert.Equal (fw, row.device.CurrFWPath);
			} finally {
				dev.Stop ();
				// The library folder is the process's: later tests must not find this file.
				if (fw != null)
					File.Delete (fw);
			}
		}

		[Fact]
		public void StandbySwitchReachesTheDevice ()
		{
			var loop = TestHome.Loop ();
			var dev = new SolnerexDevice.Device (0x5A0035, "AMP-SBY", IPAddress.Parse ("127.0.0.35")) { FWRev = 250 };
			dev.Start ();
			try {
				var app = TestHome.Open ();
				var main = (MainPage) app.MainPage;
				var row = Discover (app, loop, dev) [0];
				LeftClick (main, row);
				var standby = main.FindByName<MultiStateExt> ("MLT_device_standby");
				Assert.Equal (0, standby.CurrState);
				standby.OnGestureDetected (new PrisaRa.GestureEventArgs (PrisaRa.GestureEvent.SINGLE_CLICK, Point.Zero));
				Assert.Equal (1, standby.CurrState);

				main.FindByName<Button> ("BTN_updfw").SendClicked ();
				Assert.True (loop.RunUntil (() => dev.Standby && !row.waitbar.IsEnabled, TimeSpan.FromSeconds (30)), "standby not sent");
				Assert.True (row.device.devinfo.audio_settings.standby.bEnable);
			} finally {
				dev.Stop ();
			}
		}
	}
}
