using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using RenmeRel.Messages;
using SolnerexDevice;
using Xunit;
using XF_CoreCommon;
using XF_CoreMessages;
using XF_CoreShared;
using XF_RenmeRelCommunication;

namespace XF_RenmeRelCommunication.Tests
{
	// One communication core, as the program runs it (RenmeRelCommClass), on the adapter 127.0.0.1,
	// and two device stand-ins on loopback.
	public class CommunicationFixture : IDisposable
	{
		public readonly Device Dev1, Dev2;
		public readonly RenmeRelCommClass Comm = new RenmeRelCommClass ();
		public readonly NetworkInfoMan Network = new NetworkInfoMan ();
		public readonly List<byte []> Dev1Requests = new List<byte []> ();
		readonly List<GUIMessage> events = new List<GUIMessage> ();

		public CommunicationFixture ()
		{
			Xamarin.Forms.Forms.Init ();
			// Set before LogManager.Create, so the log is made for a console program.
			LogManager.IsConsoleApplication = true;
			LogManager.Create (Path.Combine (Path.GetTempPath (), "XF_RenmeRelCommunication.Tests." + Guid.NewGuid ().ToString ("N")));
			Dev1 = new Device (0x5A0001, "AMP-ONE", IPAddress.Parse ("127.0.0.2"));
			Dev2 = new Device (0x5A0002, "SPK-TWO", IPAddress.Parse ("127.0.0.3"));
			// Records each raw request Dev1 receives so a test can check what reached the device;
			// the list is locked because tests read it from their own thread.
			Dev1.RequestReceived += r => { lock (Dev1Requests) Dev1Requests.Add (r); };
			Dev1.Start ();
			Dev2.Start ();
			// PulseAll wakes any WaitFor blocked on the list so it can look again.
			Comm.CoreEvent += m => { lock (events) { events.Add (m); Monitor.PulseAll (events); } };
			Assert.True (Comm.Start ());
			new byte [] { 127, 0, 0, 1 }.CopyTo (Network.IP, 0);
			new byte [] { 255, 0, 0, 0 }.CopyTo (Network.Submask, 0);
			Assert.True (Comm.Post (new NetworkInfoMessage (Network)));
			Assert.True (Comm.Post (new BroadcastParamMsgMan (false)));
		}

		// The first core message of type T that matches, waiting at most ms.
		public T WaitFor<T> (Func<T, bool> match, int ms) where T : GUIMessage
		{
			var end = DateTime.UtcNow.AddMilliseconds (ms);
			// Monitor.Wait releases the lock while waiting, so the CoreEvent handler can add
			// events; a wake-up can come from any new event, so the remaining time is worked out
			// again on each pass.
			lock (events) {
				while (true) {
					var found = events.OfType<T> ().FirstOrDefault (match);
					if (found != null) {
						// Removing the match means the same event is never returned twice, also
						// across tests sharing the fixture.
						events.Remove (found);
						return found;
					}
					var left = end - DateTime.UtcNow;
					// Returns null on timeout, so callers assert NotNull.
					if (left <= TimeSpan.Zero)
						return null;
					Monitor.Wait (events, left);
				}
			}
		}

		public void Dispose ()
		{
			Comm.Stop ();
			Dev1.Stop ();
			Dev2.Stop ();
		}
	}

	public class CommunicationTests : IClassFixture<CommunicationFixture>
	{
		readonly CommunicationFixture f;

		public CommunicationTests (CommunicationFixture fixture)
		{
			f = fixture;
		}

		[Fact]
		public void DiscoveryFindsBothDevices ()
		{
			Assert.True (f.Comm.Post (new DiscoveryMessage (DiscoveryMode.All, WCommon.MANID.SOLNEREX, new byte [8], false, false)));
			var found = f.WaitFor<DiscoveredIPMessage> (m => m.list.Count >= 2, 15000);
			Assert.NotNull (found);
			foreach (var dev in new [] { f.Dev1, f.Dev2 }) {
				// Assert.Single fails if a serial appears more than once in the list.
				var d = Assert.Single (found.list, x => x.SN == dev.SN);
				Assert.Equal (dev.IP.GetAddressBytes (), d.address);
				// The name field comes back padded with NUL characters.
				Assert.Equal (dev.Name, d.name.TrimEnd ('\0'));
				Assert.Equal (WCommon.CommonDef.DEFAULT_DEVPORT_COMM, d.port);
				Assert.Equal (dev.FWRev, d.fw_rev);
			}
		}

		[Fact]
		public void TcpRequestIsAcknowledged ()
		{
			const int handle = 0x0D01;
			// The handle is registered with ST_CONNECTING before the connect message uses it; each
			// test uses its own handle so events can be told apart.
			Assert.True (f.Comm.Post (new DeviceCmdMananagerInfoMan ((GUIEventTypeEnum) Messages.ST_CONNECTING, handle)));
			var connect = new ConnectionInfoMessage (GUIEventTypeEnum.GUIEVENT_CONNECT_OR_UPDATE, (IntPtr) handle) {
				port = WCommon.CommonDef.DEFAULT_DEVPORT_COMM, nAttempt = 1, SN = f.Dev1.SN
			};
			f.Dev1.IP.GetAddressBytes ().CopyTo (connect.dstIP, 0);
			Assert.True (f.Comm.Post (connect));
			// The connect is reported finished through GUIEVENT_CONNECTION_ENDED, and err 0 means
			// it succeeded.
			var connected = f.WaitFor<ConnectionInfoMessage> (m => m.type == GUIEventTypeEnum.GUIEVENT_CONNECTION_ENDED, 10000);
			Assert.NotNull (connected);
			Assert.Equal (0, connected.err);

			var snd = new SendMsg { href = handle, addr = 1, timeout = 2000, pg = -1, protocol_type = WCommon.ProtocolTypeMan.Standard };
			snd.msg.data = new [] { (byte) WCommon.DevOpcode.MISC_SEND_STARTIDENTIFY };
			snd.msg.len = 1;
			var rcv = new RcvdMsg ();
			rcv.msg.len = WCommon.LenRcvd.MISC_SEND_ACKOK;
			// The receive buffer is sized to the expected ACK length.
			rcv.msg.data = new byte [rcv.msg.len];
			Assert.True (f.Comm.Post (new BlockingMessage ((GUIEventTypeEnum) Messages.SND_BLOCKING, snd, rcv)));
			var ret = f.WaitFor<BlockingMessage> (m => m.type == GUIEventTypeEnum.GUIEVENT_BLOCKING_RET, 10000);
			Assert.NotNull (ret);
			Assert.Equal ((int) ErrorLog.Success, ret.rcvmsg.err);
			Assert.Equal (WCommon.DevOpcode.MISC_RCVD_ACKOK, ret.rcvmsg.msg.data [0]);
			// Same lock as the RequestReceived handler.
			lock (f.Dev1Requests)
				Assert.Contains (f.Dev1Requests, r => r [0] == WCommon.DevOpcode.MISC_SEND_STARTIDENTIFY);
		}

		[Fact]
		public void CommandWithoutConnectionReportsAnError ()
		{
			const int handle = 0x0D02;
			Assert.True (f.Comm.Post (new DeviceCmdMananagerInfoMan ((GUIEventTypeEnum) Messages.ST_CONNECTING, handle)));
			var snd = new SendMsg { href = handle, addr = 1, timeout = 2000, pg = -1, protocol_type = WCommon.ProtocolTypeMan.Standard };
			snd.msg.data = new [] { (byte) WCommon.DevOpcode.MISC_SEND_STARTIDENTIFY };
			snd.msg.len = 1;
			var rcv = new RcvdMsg ();
			rcv.msg.len = WCommon.LenRcvd.MISC_SEND_ACKOK;
			rcv.msg.data = new byte [rcv.msg.len];
			Assert.True (f.Comm.Post (new BlockingMessage ((GUIEventTypeEnum) Messages.SND_BLOCKING, snd, rcv)));
			// Filtering on href keeps a BLOCKING_RET for another handle from matching.
			var ret = f.WaitFor<BlockingMessage> (m => m.type == GUIEventTypeEnum.GUIEVENT_BLOCKING_RET && m.sndmsg.href == handle, 10000);
			Assert.NotNull (ret);
			// The handle was registered but never connected, so the core answers with a
			// Nullpointer error.
			Assert.Equal ((int) ErrorLog.Nullpointer, ret.rcvmsg.err);
		}

		[Fact]
		public void RangeScanFindsTheDeviceAndCompletes ()
		{
			var scan = new PingIPsMessage ((GUIEventTypeEnum) Messages.SCAN_IP);
			// Start and stop are the same address, so the range holds only Dev1.
			f.Dev1.IP.GetAddressBytes ().CopyTo (scan.start_IP, 0);
			f.Dev1.IP.GetAddressBytes ().CopyTo (scan.stop_IP, 0);
			Assert.True (f.Comm.Post (scan));
			// The ICMP ping and the unicast WhoIsThere each end with a full bar.
			for (int i = 0; i < 2; i++)
				Assert.NotNull (f.WaitFor<PingIPsMessage> (m => m.type == GUIEventTypeEnum.GUIEVENT_SCAN_IP && m.waitbarval == 1.0, 15000));
			// The event naming Dev1's address is already queued by now, so a short wait is enough.
			Assert.NotNull (f.WaitFor<PingIPsMessage> (m => m.curr_IP.SequenceEqual (f.Dev1.IP.GetAddressBytes ()), 1000));
		}

		[Fact]
		public void RequestToAbsentSerialNumberTimesOut ()
		{
			byte [] data;
			int len = 0, rlen = 0;
			Assert.Equal (ErrorLog.Success, MsgFactory.Create_SendNewIP (f.Network, 0x5A00FF, new byte [] { 127, 0, 0, 9 }, false, false, out data, ref len, ref rlen));
			var snd = new SendMsg { timeout = 1000, protocol_type = WCommon.ProtocolTypeMan.Standard };
			snd.msg.data = data;
			snd.msg.len = len;
			var rcv = new RcvdMsg ();
			// The expected reply is a full frame: header, reply payload and the trailing sum byte.
			rcv.msg.len = WCommon.CommonDef.SIZEOFHEADER + rlen + 1;
			rcv.msg.data = new byte [rcv.msg.len];
			Assert.True (f.Comm.Post (new BlockingMessage ((GUIEventTypeEnum) Messages.SND_SCAN, snd, rcv)));
			var ret = f.WaitFor<BlockingMessage> (m => m.type == GUIEventTypeEnum.GUIEVENT_GLOBAL_RET, 10000);
			Assert.NotNull (ret);
			// The request's 1000 ms timeout ends it with WaitobjTimeout, well inside the 10
			// seconds WaitFor allows.
			Assert.Equal ((int) ErrorLog.WaitobjTimeout, ret.rcvmsg.err);
		}
	}
}
