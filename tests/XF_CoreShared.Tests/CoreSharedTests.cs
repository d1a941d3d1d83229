/*
 * Exercises the shared core services against a per-run temporary folder: adapter settings
 * persistence, licence word encryption, container files, keep-alive backoff, mock device info and
 * codec flag mapping. Every test instance first initialises Xamarin.Forms and creates the log
 * manager on that folder. The settings and container tests then write beneath it.
 */
using System;
using System.IO;
using System.Text;
using Xunit;
using XF_CoreShared;

namespace XF_CoreShared.Tests
{
	public class CoreSharedTests
	{
		/// <summary>
		/// Static, so every test in a run shares one folder, and the GUID keeps separate runs
		/// apart.
		/// </summary>
		static readonly string root = Path.Combine (Path.GetTempPath (), "XF_CoreShared.Tests." + Guid.NewGuid ().ToString ("N"));

		/// <summary>
		/// xUnit builds a new instance for each test, so this setup runs before every test.
		/// </summary>
		public CoreSharedTests ()
		{
			Xamarin.Forms.Forms.Init ();
			LogManager.IsConsoleApplication = true;
			// Must come before the settings manager, whose file is later expected under
			// LogManager.Instance.AppDataFolder.
			LogManager.Create (root);
		}

		[Fact]
		public void AdapterChoiceIsSavedInTheSettingsFileAndReadBack ()
		{
			var first = new GeneralSWSettingsManager (root);
			first.IPAdapter = new byte [] { 127, 0, 0, 1 };
			first.NetAdapter = "lo";

			// A fresh instance proves the values come back from storage, not from the first
			// object's memory.
			var again = new GeneralSWSettingsManager (root);
			Assert.Equal (new byte [] { 127, 0, 0, 1 }, again.IPAdapter);
			Assert.Equal ("lo", again.NetAdapter);
			Assert.True (File.Exists (Path.Combine (LogManager.Instance.AppDataFolder, "settings.xml")));
			// The address is also kept as a uint under the IPAdapter key, and its bytes must match
			// the array.
			Assert.Equal (new byte [] { 127, 0, 0, 1 }, BitConverter.GetBytes (Utility.ReadRegKey ("IPAdapter", 0u)));
			Assert.True (Utility.IsValidIP (again.IPAdapter));
		}

		[Fact]
		public void LicenceWordsAreCryptedPerSerialNumberAndReadBack ()
		{
			ulong sn = 0x0004F00012345678, lic = 0x0000041000012080;
			ulong crypted = LicenceManager.CryptLicence (sn, lic);

			Assert.NotEqual (lic, crypted);
			Assert.Equal (lic, LicenceManager.DeCryptLicence (sn, crypted));
			// A neighbouring serial number must not recover the licence, so the key depends on the
			// serial.
			Assert.NotEqual (lic, LicenceManager.DeCryptLicence (sn + 1, crypted));
		}

		[Fact]
		public void ContainerIsWrittenAndItsEntriesExtracted ()
		{
			string dir = Path.Combine (root, "lib");
			Directory.CreateDirectory (dir);
			string a = Path.Combine (dir, "first.xml"), b = Path.Combine (dir, "second.xml");
			File.WriteAllText (a, "<a/>");
			File.WriteAllText (b, "<second val=\"1\"/>");
			string container = Path.Combine (dir, "test.lib");

			// The count 2 matches the two source paths joined by '$'.
			ContainerFileUtility.WriteContainer (2, a + "$" + b, container);
			byte [] data = null;
			// Entries are found by bare file name, and the return value is the number of bytes
			// filled into data.
			int len = ContainerFileUtility.ExtractData (container, "second.xml", ref data, true);

			Assert.Equal ("<second val=\"1\"/>", Encoding.UTF8.GetString (data, 0, len));
			// A name not in the container yields length 0.
			Assert.Equal (0, ContainerFileUtility.ExtractData (container, "missing.xml", ref data, true));
		}

		// Escalated to the maximum factor after a recovery, the keep-alive intervals come back to
		// the normal ones one restore tick at a time (the one-minute tick is shortened here).
		[Fact]
		public void KeepAliveFactorReturnsToOneAfterRestoreTicks ()
		{
			var man = new KeepAliveErrorManager (1);
			// Reflection reaches the private restore_timer, so renaming that field breaks this
			// test.
			var timer = (System.Timers.Timer) typeof (KeepAliveErrorManager).GetField ("restore_timer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (man);
			timer.Interval = 200;
			man.NewAttempt ();
			man.NewAttempt ();
			man.ResetAttempt ();
			Assert.Equal (KeepAliveErrorManagerRet.ChangeInterval, man.NewAttempt ());
			Assert.Equal (8u, man.DIV_FACTOR);

			// Polls every 10 ms for up to five seconds before failing.
			var until = DateTime.Now.AddSeconds (5);
			while (man.DIV_FACTOR != 1 && DateTime.Now < until)
				System.Threading.Thread.Sleep (10);
			Assert.Equal (1u, man.DIV_FACTOR);
		}

		// A mock device (Admin/MockDSP.info beside the program) keeps its whole manufacturer ID,
		// and one without it gets the default.
		[Fact]
		public void MockDevicesKeepTheirManufacturerID ()
		{
			string admin = Path.Combine (Path.GetDirectoryName (System.Reflection.Assembly.GetEntryAssembly ().Location), "Admin");
			Directory.CreateDirectory (admin);
			string file = Path.Combine (admin, "MockDSP.info");
			// The first DSP has no ID and should get the default 56832, while the second carries
			// 1234.
			File.WriteAllText (file, "<MockDSP><DSP/><DSP><ManufactuerID val=\"1234\"/></DSP></MockDSP>");
			try {
				var mock = new MockManager ();
				var info = new DeviceInfo ();
				Assert.True (mock.CopyInfo (info, 0));
				Assert.Equal (56832, info.boardInfo.manufacturer_id);
				Assert.True (mock.CopyInfo (info, 1));
				Assert.Equal (1234, info.boardInfo.manufacturer_id);
			} finally {
				// Removed in finally so later runs don't pick up the mock file.
				File.Delete (file);
			}
		}

		[Fact]
		public void CodecFlagsHoldingAChannelNumberAreWrittenBackAsOn ()
		{
			// Both lineboost 0 and balunbal 2 must come back as true, while a NOTSET gain leaves
			// bGain null.
			var c = new ADCChannelParams { lineboost = 0, balunbal = 2 };
			c.gain.flag = LibDefines.LIBPARAMS_NOTSET;
			var d = new CodecRefData ();

			c.LoadIn (d);

			Assert.True (d.bBoost);
			Assert.True (d.bBalUnbal);
			Assert.Null (d.bGain);
		}
	}
}
