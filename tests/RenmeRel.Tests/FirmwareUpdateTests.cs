using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using RenmeRel;
using Xamarin.Forms;
using Xunit;
using XF_FWUpdaterSOLNEREX;

namespace RenmeRel.Tests
{
	public class FirmwareUpdateTests
	{
		// A firmware file as StateMachine_UpdateFirmware reads it: header text, checksum of the rest,
		// file revision, program revision, the admin-device flag, DSP image length, firmware version
		// and type, any bootloader; header checks and board info left to the board ("any": 0xFF) up to
		// the board info at 4100, and the DSP image as HEX records. With the admin-device flag set, the
		// admin-device section is what follows the records: here nothing.
		internal static byte [] FirmwareFile (uint revision, int type, string records, bool admin = false)
		{
			var d = new List<byte> ();
			void Int (int v) => d.AddRange (BitConverter.GetBytes (v));
			Int (0);                            // checksum, below
			Int (1); Int (1); d.Add ((byte) (admin ? 1 : 0));
			Int (0); Int (records.Length); Int (0); Int (0);
			Int (1); Int (0); Int (0); Int ((int) revision);
			Int (type); Int (0); Int (-1); Int (-1); Int (-1); Int (-1);
			Int (-1); Int (-1);
			while (d.Count < 4100 + 71)         // board info: fixed fields and GPIO pins "any"
				d.Add (0xFF);
			d [4100 + 35] = 0x40;               // Ethernet only
			d [4101 + 35] = d [4102 + 35] = d [4103 + 35] = 0;
			while (d.Count < 4100 + 4096)
				d.Add (0);
			d.AddRange (Encoding.ASCII.GetBytes (records));
			var all = d.ToArray ();
			BitConverter.GetBytes (all.Skip (4).Sum (b => (int) b)).CopyTo (all, 0);
			return Encoding.ASCII.GetBytes ("NUCOREOEMSPEAKER_FWFILE").Concat (all).ToArray ();
		}

		static string HexRecord (int address, int type, params byte [] data)
		{
			var bytes = new List<byte> { (byte) data.Length, (byte) (address >> 8), (byte) address, (byte) type };
			bytes.AddRange (data);
			bytes.Add ((byte) -bytes.Sum (b => b));
			return ":" + string.Concat (bytes.Select (b => b.ToString ("X2"))) + "\r\n";
		}

		internal static readonly string Records = HexRecord (0, 0, 1, 2, 3, 4) + HexRecord (4, 0, 5, 6, 7, 8) + HexRecord (0, 1);

		// Loading a firmware file and updating from the library, as a user runs them against a
		// device stand-in on 127.0.0.8: discovery, a left click on the device's row, BTN_loadfile
		// and the firmware file's path typed in the open panel; the device gets the records and the
		// row ends updated. Then BTN_updfw with the file in the firmware library.
		[Fact]
		public void LoadedFirmwareFileReachesTheDevice ()
		{
			var loop = TestHome.Loop ();
			// A firmware file 1.0.0.121 in HOME.
			string fwfile = Path.Combine (TestHome.Home, "amp.fw"), libfile = null;
			File.WriteAllBytes (fwfile, FirmwareFile (121, (int) XF_CoreCommon.FWType.SOLNEREX_Spk, Records));
			var dev = new SolnerexDevice.Device (0x5A0008, "AMP-FW", IPAddress.Parse ("127.0.0.8")) { FWRev = 120 };
			dev.Start ();
			var stdin = Console.In;
			try {
				var app = TestHome.Open ();
				var main = Assert.IsType<XF_FWUpdaterSOLNEREX.MainPage> (app.MainPage);
				main.FindByName<Button> ("BTN_discovery").SendClicked ();
				DeviceElemInfo row = null;
				Assert.True (loop.RunUntil (() => (row = main.ViewModel.DevList.FirstOrDefault (d => d.SN == dev.SN)) != null
					&& row.Status != DeviceElemInfo.StatusStringEnum.check_upd, TimeSpan.FromSeconds (60)), "device not listed");

				main.ViewModel.GridDevice_LeftClickedCommand.Execute (new XF_FWUpdaterSOLNEREX.CustomControls.CustomClickedEventArgs { param = row });
				Assert.Same (row.device, app.renmerel.CurrentDevice);

				Console.SetIn (new StringReader (fwfile + "\n"));
				main.FindByName<Button> ("BTN_loadfile").SendClicked ();
				Assert.True (loop.RunUntil (() => row.Status != DeviceElemInfo.StatusStringEnum.updating
					&& !app.renmerel.updfw_list.Contains (row.device), TimeSpan.FromSeconds (60)), "update did not end");

				Assert.Equal (DeviceElemInfo.StatusStringEnum.updated, row.Status);
				lock (dev.ReceivedRecords) {
					Assert.NotEmpty (dev.ReceivedRecords);
					Assert.Equal (new byte [] { 1, 2, 3, 4, 5, 6, 7, 8 }, dev.ReceivedRecords [0].Data);
					Assert.Equal (1, dev.ReceivedRecords.Last ().Type);
					dev.ReceivedRecords.Clear ();
				}

				// Update from the library: the firmware library holds a newer firmware, which
				// BTN_updfw flashes.
				libfile = Path.Combine (app.renmerel.fwlib_path, "amp.fw");
				File.Copy (fwfile, libfile);
				main.FindByName<Button> ("BTN_updfw").SendClicked ();
				Assert.Equal (DeviceElemInfo.StatusStringEnum.updating, row.Status);
				Assert.True (loop.RunUntil (() => row.Status != DeviceElemInfo.StatusStringEnum.updating
					&& !app.renmerel.updfw_list.Contains (row.device), TimeSpan.FromSeconds (60)), "update from the library did not end");
				Assert.NotEqual (DeviceElemInfo.StatusStringEnum.error, row.Status);
				lock (dev.ReceivedRecords)
					Assert.Equal (2, dev.ReceivedRecords.Count);
			} finally {
				Console.SetIn (stdin);
				dev.Stop ();
				// The library folder is the process's: later tests must not find these files.
				File.Delete (fwfile);
				if (libfile != null)
					File.Delete (libfile);
			}
		}

		// A firmware file whose admin-device section does not load updates the board as a plain
		// firmware file does, and the board keeps its model name.
		[Fact]
		public void FirmwareFileWithUnloadableAdminDeviceUpdatesAsPlain ()
		{
			var loop = TestHome.Loop ();
			string fwfile = Path.Combine (TestHome.Home, "admin.fw");
			File.WriteAllBytes (fwfile, FirmwareFile (121, (int) XF_CoreCommon.FWType.SOLNEREX_Spk, Records, admin: true));
			var dev = new SolnerexDevice.Device (0x5A0009, "AMP-ADM", IPAddress.Parse ("127.0.0.9")) { FWRev = 120 };
			dev.Start ();
			var stdin = Console.In;
			try {
				var app = TestHome.Open ();
				var main = Assert.IsType<XF_FWUpdaterSOLNEREX.MainPage> (app.MainPage);
				var row = DeviceJobsTests.Discover (app, loop, dev) [0];
				DeviceJobsTests.LeftClick (main, row);
				string model = row.device.devinfo.boardInfo.model_name;
				Assert.False (string.IsNullOrEmpty (model));

				// The path, then OK on the two load errors shown for the admin-device section.
				Console.SetIn (new StringReader (fwfile + "\n1\n1\n"));
				main.FindByName<Button> ("BTN_loadfile").SendClicked ();
				Assert.True (loop.RunUntil (() => row.Status != DeviceElemInfo.StatusStringEnum.updating
					&& !app.renmerel.updfw_list.Contains (row.device), TimeSpan.FromSeconds (60)), "update did not end");

				Assert.Equal (DeviceElemInfo.StatusStringEnum.updated, row.Status);
				lock (dev.ReceivedRecords)
					Assert.NotEmpty (dev.ReceivedRecords);
				Assert.Equal (model, row.device.devinfo.boardInfo.model_name);
			} finally {
				Console.SetIn (stdin);
				dev.Stop ();
				File.Delete (fwfile);
			}
		}
	}
}
