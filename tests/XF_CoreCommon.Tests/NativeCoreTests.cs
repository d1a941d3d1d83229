/*
 * Exercises the native messaging core through its wrapper classes. The first test checks that the
 * shared constants read back with usable values and that framed requests, both a one-byte
 * WhoIsThere and a 300-byte payload, carry the header checksum, length and payload sum a receiver
 * checks. The second frames a discovery reply by hand with the same packet builder, parses it back
 * into its fields, then corrupts one payload byte and expects the parse to fail. CheckFrame holds
 * the frame rules shared by the framing checks.
 */
using System;
using System.Linq;
using System.Text;
using Xunit;
using XF_CoreCommon;

namespace XF_CoreCommon.Tests
{
	public class NativeCoreTests
	{
		public NativeCoreTests ()
		{
			// xUnit builds a new instance for each test, so Forms is initialized before every
			// test.
			Xamarin.Forms.Forms.Init ();
		}

		// The frame that DeviceCmdManager checks: header nibble sum, payload sum.
		static void CheckFrame (byte [] pkt, int len, byte [] payload)
		{
			int header = WCommon.CommonDef.SIZEOFHEADER;
			// A frame is the header, the payload and one trailing sum byte; for the one-byte
			// WhoIsThere request that is 5 + 1 + 1 = 7.
			Assert.Equal (header + payload.Length + 1, len);
			int sum = 0;
			// The sum takes the low nibble of each header byte and the high nibble of all but the
			// last, because the last byte's high nibble holds the checksum itself (pkt[4] when the
			// header is 5 bytes).
			for (int i = 0; i < header; i++)
				sum += (pkt [i] & 0x0F) + (i < header - 1 ? pkt [i] >> 4 : 0);
			Assert.Equal (sum & 0x0F, pkt [4] >> 4);
			// The length byte stores the payload length minus one, so a one-byte request has 0
			// here.
			Assert.Equal (payload.Length, pkt [2] + 1);
			Assert.Equal (payload, pkt.Skip (header).Take (payload.Length));
			// The trailing byte is the payload sum truncated to 8 bits.
			Assert.Equal ((byte) payload.Sum (b => b), pkt [header + payload.Length]);
		}

		[Fact]
		public void WCommonReadsNativeValuesAndFramesARequest ()
		{
			Assert.Equal (5, WCommon.CommonDef.SIZEOFHEADER);
			Assert.NotEqual (WCommon.DevOpcode.MISC_SEND_ACKOK, WCommon.DevOpcode.MISC_SEND_ACKERR);
			Assert.InRange (WCommon.DevOpcode.BROADCAST_SEND_WHOISTHERE, 1, 255);
			Assert.True (WCommon.LenRcvd.MISC_SEND_ACKOK > 0);
			Assert.False (string.IsNullOrEmpty (WCommon.CommonDef.MULTICASTGROUP));

			int lenSend = 0, lenRcvd = 0;
			// Create_WhoIsThere fills lenSend and lenRcvd; only lenSend is used for framing here.
			Assert.Equal ((int) ErrorLog.Success, CommonMsgWrapper.MsgFactoryWrap.Create_WhoIsThere (out var request, ref lenSend, ref lenRcvd));
			Assert.Equal (WCommon.DevOpcode.BROADCAST_SEND_WHOISTHERE, request [0]);
			int len = CommonMsgWrapper.MsgFactoryWrap.CreateCompleteMessagePacket ((byte) WCommon.Addresses.BROADCAST_ADDRESS, (byte) WCommon.Addresses.PC_ADDRESS, request, lenSend, 0, true, ProtocolType.Standard, out var pkt);
			Assert.Equal ((byte) WCommon.Addresses.BROADCAST_ADDRESS, pkt [0]);
			CheckFrame (pkt, len, request);

			var payload = Enumerable.Range (0, 300).Select (i => (byte) i).ToArray ();
			len = CommonMsgWrapper.MsgFactoryWrap.CreateCompleteMessagePacket (1, 2, payload, payload.Length, 0, true, ProtocolType.HighLevel, out pkt);
			// 300 bytes do not fit one length byte, so the HighLevel frame stores length minus one
			// over 11 bits: 299 is 0x12B, giving 0x2B in pkt[2] and 1 in the low three bits of
			// pkt[3], and 0x2B + 256 + 1 = 300.
			Assert.Equal (payload.Length, pkt [2] + ((pkt [3] & 0x07) << 8) + 1);
			// Bit 2 of pkt[4] is set in this HighLevel frame.
			Assert.Equal (1, (pkt [4] >> 2) & 1);
		}

		[Fact]
		public void DiscoveryReplyIsParsedAndACorruptOneRefused ()
		{
			// The reply payload is laid out at fixed offsets: opcode 0, serial 1, IPv4 address 9,
			// DHCP flag 16, firmware revision 18, manufacturer ID 25, name 29; the parser must
			// read the same offsets for the asserts below to hold.
			var p = new byte [48];
			p [0] = (byte) WCommon.DevOpcode.BROADCAST_ACK_WHOISTHERE;
			BitConverter.GetBytes (0x1122334455UL).CopyTo (p, 1);
			new byte [] { 127, 0, 0, 2 }.CopyTo (p, 9);
			p [16] = 1;
			BitConverter.GetBytes (1234).CopyTo (p, 18);
			BitConverter.GetBytes (77).CopyTo (p, 25);
			Encoding.ASCII.GetBytes ("AMP-1").CopyTo (p, 29);
			int len = CommonMsgWrapper.MsgFactoryWrap.CreateCompleteMessagePacket ((byte) WCommon.Addresses.PC_ADDRESS, 1, p, p.Length, 0, true, ProtocolType.Standard, out var pkt);

			var info = new DiscoverdDeviceInfoMsgMan ();
			Assert.Equal ((int) ErrorLog.Success, CommonMsgWrapper.MsgParserWrap.Parse_WhoIsThere (pkt, len, ref info));
			Assert.Equal (0x1122334455UL, info.SN);
			Assert.Equal (new byte [] { 127, 0, 0, 2 }, info.address);
			Assert.True (info.bDHCP);
			Assert.Equal (1234, info.fw_rev);
			Assert.Equal (77, info.man_id);
			// StartsWith, since the rest of the payload after the name is zeros and may come back
			// as padding.
			Assert.StartsWith ("AMP-1", info.name);

			// Flipping every bit of a byte b changes the payload sum by 255 - 2b, an odd number,
			// so the trailing sum can never still match.
			pkt [WCommon.CommonDef.SIZEOFHEADER + 3] ^= 0xFF;
			Assert.NotEqual ((int) ErrorLog.Success, CommonMsgWrapper.MsgParserWrap.Parse_WhoIsThere (pkt, len, ref info));
		}
	}
}
