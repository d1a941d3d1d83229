/*
 * Tests that MsgFactory builds device requests and MsgParser reads device replies at the expected
 * byte offsets. Each test builds the request or reply bytes by hand and checks the fields one at a
 * time. Opcodes and expected lengths come from WCommon, so every test class sits in the "Forms"
 * collection, whose fixture runs Forms.Init once before them. Rev is passed wherever a method
 * takes a revision, to select the current layouts.
 */
using System;
using System.Linq;
using Xunit;
using XF_CoreCommon;
using XF_CoreShared;

namespace RenmeRel.Messages.Tests
{
	// Opcodes and lengths come from WCommon, which needs the platform's DependencyService first.
	public class FormsFixture
	{
		/// <summary>
		/// xUnit creates one fixture for the collection before its first test and shares it with
		/// every class in that collection.
		/// </summary>
		public FormsFixture ()
		{
			Xamarin.Forms.Forms.Init ();
		}
	}

	/// <summary>
	/// This name must match the Collection attribute below exactly, or the fixture is not applied.
	/// </summary>
	[CollectionDefinition ("Forms")]
	public class FormsCollection : ICollectionFixture<FormsFixture>
	{
	}

	[Collection ("Forms")]
	public class MessageTests
	{
		// Above every revision threshold: the current message layouts.
		const uint Rev = 100000;

		[Fact]
		public void NewIPRequestCarriesItsFields ()
		{
			var net = new NetworkInfoMan { Submask = new byte [] { 255, 255, 255, 0 } };
			int lenSend = 0, lenRcvd = 0;
			// Request layout checked below: opcode in byte 0, the 64-bit serial in bytes 1 to 8
			// (little-endian, as BitConverter reads it here), the 13 bytes from 9, and the
			// discovery port as a UInt16 at 26.
			Assert.Equal (ErrorLog.Success, MsgFactory.Create_SendNewIP (net, 0x1122334455UL, new byte [] { 127, 0, 0, 2 }, true, false, out var req, ref lenSend, ref lenRcvd));
			Assert.Equal (WCommon.LenSend.BROADCAST_SET_ETHINFO, req.Length);
			Assert.Equal (WCommon.LenRcvd.BROADCAST_ACK_ETHINFO, lenRcvd);
			Assert.Equal (WCommon.DevOpcode.BROADCAST_SET_ETHINFO, req [0]);
			Assert.Equal (0x1122334455UL, BitConverter.ToUInt64 (req, 1));
			// IP, mask, the fallback gateway for 0.0.0.0, then the DHCP flag.
			Assert.Equal (new byte [] { 127, 0, 0, 2, 255, 255, 255, 0, 10, 1, 1, 1, 1 }, req.Skip (9).Take (13));
			Assert.Equal (WCommon.CommonDef.DEFAULT_SWPORT_DISC, BitConverter.ToUInt16 (req, 26));

			// With a zero serial, a zero address and both flags false, the call must refuse with
			// Interruptedbytheuser and build no request.
			Assert.Equal (ErrorLog.Interruptedbytheuser, MsgFactory.Create_SendNewIP (net, 0, new byte [4], false, false, out req, ref lenSend, ref lenRcvd));
			Assert.Null (req);
		}

		[Fact]
		public void KeepAliveRequestCarriesMessageId ()
		{
			int lenSend = 0, lenRcvd = 0;
			// Unlike the other factory calls, this one reports success as 0. The message id must
			// appear at bytes 2 to 5, and byte 17 must hold 0x80.
			Assert.Equal (0, MsgFactory.Create_GetStreamingStatus (Rev, 0x01020304, out var req, ref lenSend, ref lenRcvd));
			Assert.Equal (WCommon.LenSend.NOS_LMPC_GETADVSTREAMST, lenSend);
			Assert.Equal (WCommon.LenRcvd.NOS_LMBRD_STRST, lenRcvd);
			Assert.Equal (WCommon.DevOpcode.NOS_MPC_GETADVSTREAMST, req [0]);
			Assert.Equal (0x01020304, BitConverter.ToInt32 (req, 2));
			Assert.Equal (0x80, req [17]);
		}

		[Fact]
		public void MasterGainIsSentAndReadInHalfDecibels ()
		{
			byte [] req = null;
			int lenSend = 0, lenRcvd = 0;
			Assert.Equal (ErrorLog.Success, MsgFactory.Create_SendDeviceMasterGain (ProtocolType.Standard, -6.0f, ref req, ref lenSend, ref lenRcvd));
			// -6 dB must be sent as the byte 180 after the two opcodes; the next call must give
			// 192 for +3 dB.
			Assert.Equal (new byte [] { (byte) WCommon.DevOpcode.SECONDARY_MSG_SET, (byte) WCommon.DevOpcode.DEVICE_SET_BOARDGAIN, 180 }, req);
			Assert.Equal (WCommon.LenRcvd.MISC_SEND_ACKOK, lenRcvd);
			MsgFactory.Create_SendDeviceMasterGain (ProtocolType.Standard, 3.0f, ref req, ref lenSend, ref lenRcvd);
			Assert.Equal (192, req [2]);

			float gain = 1;
			var reply = new byte [] { (byte) WCommon.DevOpcode.SECONDARY_MSG_ACK, (byte) WCommon.DevOpcode.DEVICE_ACK_BOARDGAIN, 180 };
			// The reply byte 180 must be read back as -6 dB.
			Assert.Equal (ErrorLog.Success, MsgParser.Parse_GetDeviceMasterGain (reply, reply.Length, ref gain));
			Assert.Equal (-6.0f, gain);

			gain = 1;
			// A SET opcode where the ACK belongs makes the reply unknown: Ackunknown, and gain
			// keeps its earlier 1.
			reply [1] = (byte) WCommon.DevOpcode.DEVICE_SET_BOARDGAIN;
			Assert.Equal (ErrorLog.Ackunknown, MsgParser.Parse_GetDeviceMasterGain (reply, reply.Length, ref gain));
			Assert.Equal (1, gain);
		}

		[Fact]
		public void KeepAliveReplyFillsStatusAndAnUnknownOneIsRefused ()
		{
			var reply = new byte [WCommon.LenRcvd.NOS_LMBRD_STRST];
			reply [0] = (byte) WCommon.DevOpcode.NOS_MBRD_STRST;
			// The flag byte 0x05 at 13 must set streaming and identify and leave standby clear;
			// byte 14 is the temperature.
			reply [13] = 0x05;
			reply [14] = 42;
			// CPU load is read little-endian from bytes 16 and 17: 0x23 then 0x01 give 0x0123.
			reply [16] = 0x23;
			reply [17] = 0x01;
			var info = new RealTimeInfoMan ();
			Assert.Equal (ErrorLog.Success, MsgParser.Parse_GetStreamingStatus (Rev, GetRTInfoMan.KeepAlive, GetRTBlockInfoMan.None, 0, reply, reply.Length, ref info));
			Assert.True (info.bStreaming);
			Assert.True (info.bIdentify);
			Assert.False (info.bStandBy);
			Assert.Equal (42, info.curr_temp);
			Assert.Equal (0x0123, info.cpu_load);

			// A wrong opcode in byte 0 must be refused, and the fresh info must stay unfilled.
			reply [0] = (byte) WCommon.DevOpcode.MISC_RCVD_ACKOK;
			info = new RealTimeInfoMan ();
			Assert.Equal (ErrorLog.Ackunknown, MsgParser.Parse_GetStreamingStatus (Rev, GetRTInfoMan.KeepAlive, GetRTBlockInfoMan.None, 0, reply, reply.Length, ref info));
			Assert.False (info.bStreaming);
		}

		[Fact]
		public void StatisticsReplyWithFewerThanTenSessionsFillsOnlyThose ()
		{
			var reply = new byte [WCommon.LenRcvd.DEVICE_ACK_STATISTICS];
			reply [0] = (byte) WCommon.DevOpcode.SECONDARY_MSG_ACK;
			reply [1] = (byte) WCommon.DevOpcode.DEVICE_ACK_STATISTICS;
			// Session count 3 as a 16-bit value at 36, and the first session's on-time 60 at 40.
			// The session array must be sized by that count, not by ten.
			BitConverter.GetBytes ((short) 3).CopyTo (reply, 36);
			BitConverter.GetBytes ((short) 60).CopyTo (reply, 40);
			var stats = new DevStatisticsInfo ();
			Assert.Equal (ErrorLog.Success, MsgParser.Parse_GetStatistics (reply, reply.Length, stats, false));
			Assert.Equal (3, stats.session.Length);
			Assert.Equal (60, stats.session [0].timeOn);
		}

		[Fact]
		public void AmplifierListAndRMSThresholdFollowTheSixteenBitFields ()
		{
			var reply = new byte [WCommon.LenRcvd.PINOUT_ACK_AMPLICONFIG];
			reply [0] = (byte) WCommon.DevOpcode.PINOUT_ACK_AMPLICONFIG;
			// temp_ch as a 16-bit value at 40, and the first available amplifier as a 16-bit value
			// at 42.
			BitConverter.GetBytes ((short) 3).CopyTo (reply, 40);
			BitConverter.GetBytes ((ushort) 23).CopyTo (reply, 42);
			var amp = new PinAmpliConfig ();
			Assert.Equal (ErrorLog.Success, MsgParser.Parse_GetPinAmpliConfig (Rev, reply, reply.Length, ref amp));
			Assert.Equal (3, amp.temp_ch);
			Assert.Equal (23, amp.available_ampli.list [0]);

			reply = new byte [WCommon.LenRcvd.PINOUT_ACK_DATA];
			reply [0] = (byte) WCommon.DevOpcode.PINOUT_ACK_DATA;
			reply [14] = 0x80;
			// Pin index at 49 and the RMS limiter threshold as a float at 51; only the filled
			// fields are checked, not the parse result.
			BitConverter.GetBytes ((short) 2).CopyTo (reply, 49);
			BitConverter.GetBytes (0.5f).CopyTo (reply, 51);
			var pin = new PinOutInfo (0);
			MsgParser.Parse_GetPinOutputDataFromDSP (Rev, 0, reply, reply.Length, ref pin, ref amp);
			Assert.Equal (2, pin.pt_index);
			Assert.Equal (0.5, pin.ampl.limiter.thRMS);
		}

		[Fact]
		public void FIRStopbandEdgesOutsideThePassbandAreKept ()
		{
			var reply = new byte [WCommon.LenRcvd.IOMOD_ACK_FIRFILTER];
			reply [0] = (byte) WCommon.DevOpcode.IOMOD_ACK_FIRFILTER;
			reply [2] = 0x01;
			reply [3] = 0xFE; // 512 taps
			reply [4] = 0x01;
			reply [5] = 2 << 3; // band-pass
			// Pass band 1000 to 5000 at offsets 6 and 10; the stop edges 900 and 5100 at 21 and 25
			// lie outside it and must reach fout unchanged.
			BitConverter.GetBytes (1000f).CopyTo (reply, 6);
			BitConverter.GetBytes (5000f).CopyTo (reply, 10);
			reply [14] = (byte) FIRFilterDesign.IFIR;
			BitConverter.GetBytes (900f).CopyTo (reply, 21);
			BitConverter.GetBytes (5100f).CopyTo (reply, 25);
			// fin starts null and fout is prebuilt; only fout's system edges are checked.
			FIRChannelParams fin = null, fout = new FIRChannelParams (0, 48000);
			bool bypass = false;
			MsgParser.Parse_GetFIRFilter (Rev, 0, 48000, reply, reply.Length, ref fin, ref fout, ref bypass);
			Assert.Equal (900, fout.system.freq1_stop);
			Assert.Equal (5100, fout.system.freq2_stop);
		}
	}
}
