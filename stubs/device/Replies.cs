// Stand-in for the SOLNEREX device firmware's answers to the GET requests that the program sends
// while reading a device (StateMachine_GetInitInfo): laid out as MsgParser reads them, as
// long as WCommon.LenRcvd says, filled from the state the device keeps.
using System;
using System.Text;
using XF_CoreCommon;

namespace SolnerexDevice
{
	public partial class Device
	{
		// The reply to a request, or null when a plain MISC_RCVD_ACKOK answers it.
		byte [] Reply (byte [] req)
		{
			var op = WCommon.DevOpcode;
			var len = WCommon.LenRcvd;
			int code = req [0];
			if (ParamsReply (req) is byte [] reply) return reply;
			if (ConfigReply (req) is byte [] config) return config;
			if (code == op.DEVINFO_GET_FWINFO)
				return FWInfo (New (len.DEVINFO_ACK_FWINFO, op.DEVINFO_ACK_FWINFO));
			if (code == op.DEVINFO_GET_BOARDINFO)
				return BoardInfo (New (len.DEVINFO_ACK_BOARDINFO, op.DEVINFO_ACK_BOARDINFO));
			if (code == op.DEVINFO_GET_IDNAME) {
				var r = New (len.DEVINFO_ACK_IDNAME, op.DEVINFO_ACK_IDNAME);
				r [9] = ID;
				Text (r, 10, Name, WCommon.CommonDef.DSPNAME_MAXLEN);
				return r;
			}
			if (code == op.DEVINFO_GET_ADVBOARDINFO && req.Length > 1)
				return AdvBoardInfo (New (len.DEVINFO_ACK_ADVBOARDINFO, op.DEVINFO_ACK_ADVBOARDINFO), req [1]);
			if (code == op.DEVINFO_SET_ADVBOARDINFO && req.Length > 157 && req [1] == 1)
				return SetAdvBoardInfo (req);
			if (code == op.MISC_GET_ETHINFO) {
				var r = New (len.MISC_ACK_ETHINFO, op.MISC_ACK_ETHINFO);
				IP.GetAddressBytes ().CopyTo (r, 1);
				new byte [] { 255, 0, 0, 0, 127, 0, 0, 1 }.CopyTo (r, 5);
				MAC.CopyTo (r, 13);
				r [21] = (byte) (DHCP ? 1 : 0);
				return r;
			}
			if (code == op.DEVINFO_GET_AUDIODATA) {
				// Sample rate and frame size 0, no alignment, standby off.
				return New (len.DEVINFO_ACK_AUDIODATA, op.DEVINFO_ACK_AUDIODATA);
			}
			if (code == op.PINOUT_GET_DATA) {
				var r = New (len.PINOUT_ACK_DATA, op.PINOUT_ACK_DATA);
				// Flags at 13 (enabled, amplifier on), label from 15, limiter, codec gain -6 dB.
				r [13] = 0x18;
				int ch = req.Length > 8 ? BitConverter.ToInt16 (req, 7) : 0;
				Text (r, 15, "OUT" + (ch + 1), WCommon.CommonDef.DSPNAME_MAXLEN);
				Float (r, 39, (float) Math.Pow (10, -6 / 20.0));
				BitConverter.GetBytes ((short) ch).CopyTo (r, 47);
				return r;
			}
			if (code == op.NOS_MPC_GETADVSTREAMST && req.Length > 7) {
				// Keep-alive poll: the status alone, or the meters asked for (all silent).
				var type = (GetRTInfoMan) (((req [7] & 7) + 1) & 7);
				if (type == GetRTInfoMan.KeepAlive)
					return New (len.NOS_LMBRD_STRST, op.NOS_MBRD_STRST);
				return New (len.NOS_LMBRD_STRADVST, type == GetRTInfoMan.CPULoad ? op.NOS_MBRD_STRADVST_CPU
					: type == GetRTInfoMan.AmpliMonitor ? op.NOS_MBRD_STRADVST_AMP : op.NOS_MBRD_STRADVST_IO);
			}
			if (code == op.SECONDARY_MSG_SET && req.Length > 1)
				return Secondary (req);
			if (code == op.MISC_SEND_RECORDFW)
				return Record (req);
			if (code == op.MISC_SET_BOARDID)
				return BoardIDName (req);
			if (code == op.MISC_SET_FWMODE)
				return FWMode (req);
			return null;
		}

		byte [] Secondary (byte [] req)
		{
			var op = WCommon.DevOpcode;
			var len = WCommon.LenRcvd;
			int code = req [1];
			byte [] r = null;
			if (code == op.DEVICE_GET_DSPREADY) {
				r = New (len.DEVICE_ACK_DSPREADY, op.SECONDARY_MSG_ACK);
				r [1] = (byte) op.DEVICE_ACK_DSPREADY;
				r [2] = 1;
			} else if (code == op.EXTSERVER_GET_OUTMODDATA) {
				// All blocks on (bypass bits set), EQ GEQ30 flat, gain 0 dB (192), delay 0.
				r = New (len.EXTSERVER_ACK_OUTMODDATA, op.SECONDARY_MSG_ACK);
				r [1] = (byte) op.EXTSERVER_ACK_OUTMODDATA;
				r [13] = 0x3F;
				r [15] = 192;
				for (int band = 0; band < WCommon.CommonDef.NUMBAND_GEQ30; band++)
					r [13 + 9 + band] = 192;
			} else if (code == op.PRESETHW_GET_CURRSEL) {
				r = New (len.PRESETHW_ACK_CURRSEL, op.SECONDARY_MSG_ACK);
				r [1] = (byte) op.PRESETHW_ACK_CURRSEL;
			} else if (code == op.PRESETHW_GET_BLOCKINFO) {
				r = New (len.PRESETHW_ACK_BLOCKINFO, op.SECONDARY_MSG_ACK);
				r [1] = (byte) op.PRESETHW_ACK_BLOCKINFO;
			} else if (code == op.DEVICE_SET_GPIOTEST) {
				r = GPIOTest (req);
			}
			return r;
		}

		byte [] FWInfo (byte [] r)
		{
			// Version: revision, build, minor, major; type code; module and preset counts.
			BitConverter.GetBytes ((ushort) FWRev).CopyTo (r, 1);
			BitConverter.GetBytes ((ushort) 1).CopyTo (r, 7);
			r [9] = (byte) (FWType & 0x3F);
			r [14] = (byte) NumIn;
			r [15] = (byte) NumOut;
			r [16] = 8;
			// FIR order 2^11 - 1, sample rate 0 and frame size 0 available, 6 live memories.
			r [17] = 0x1B;
			r [19] = 0x80;
			BitConverter.GetBytes ((ushort) 200).CopyTo (r, 21);
			r [23] = 0x50;
			BitConverter.GetBytes ((ushort) FWRev).CopyTo (r, 24);
			r [26] = (byte) (FWType & 0x3F);
			r [27] = (byte) NumIn;
			r [28] = (byte) NumOut;
			r [31] = (byte) NumIn;
			r [32] = (byte) NumOut;
			r [35] = 100;
			r [36] = 100;
			return r;
		}

		byte [] BoardInfo (byte [] r)
		{
			r [1] = 1;
			r [2] = 1;
			r [3] = (byte) NumIn;
			r [4] = (byte) NumOut;
			r [6] = MCUModel;
			r [9] = 0x04;
			BitConverter.GetBytes (SN).CopyTo (r, 11);
			BitConverter.GetBytes ((ushort) ManID).CopyTo (r, 19);
			Text (r, 21, Name, 20);
			// Pin amplifiers: the model type of a speaker (23) or a subwoofer (25), one channel each.
			bool sub = FWType == (short) XF_CoreCommon.FWType.SOLNEREX_Sub || FWType == (short) XF_CoreCommon.FWType.SOLNEREX_Sub_Adv;
			for (int i = 0; i < NumOut && i < WCommon.CommonDef.NUMCHDSP_MAX; i++) {
				BitConverter.GetBytes ((ushort) (sub ? 25 : 23)).CopyTo (r, 41 + 2 * i);
				r [57 + i] = (byte) i;
				r [105 + i] = (byte) i;
			}
			for (int i = 0; i < NumIn && i < WCommon.CommonDef.NUMCHDSP_MAX; i++)
				r [81 + i] = (byte) i;
			return r;
		}

		// Page 0: no auxiliary pins, no daughter board; page 1: the MAC address, nothing locked,
		// the hardware fix revision (at 154). The last word is the page's revision (0xFFFF: no
		// data); bit 7 asks for the daughter board, which has none (0xFFFF in the word at 94).
		public int HWFix;
		byte [] AdvBoardInfo (byte [] r, int page)
		{
			r [1] = (byte) page;
			if (page == 1) {
				MAC.CopyTo (r, 2);
				BitConverter.GetBytes (HWFix).CopyTo (r, 154);
			}
			BitConverter.GetBytes ((ushort) (page <= 1 ? FWRev : 0xFFFF)).CopyTo (r, r.Length - 2);
			if ((page & 0x80) != 0)
				BitConverter.GetBytes ((ushort) 0xFFFF).CopyTo (r, 94);
			return r;
		}

		// Page 1 as the program writes it: of it the hardware fix revision is kept.
		byte [] SetAdvBoardInfo (byte [] req)
		{
			HWFix = BitConverter.ToInt32 (req, 154);
			Console.WriteLine ("{0}: hardware fix revision {1}", Name, HWFix);
			return null;
		}

		byte [] MAC {
			get {
				var mac = new byte [6];
				mac [0] = 0x02;
				mac [1] = 0x50;
				BitConverter.GetBytes ((uint) SN).CopyTo (mac, 2);
				return mac;
			}
		}

		static byte [] New (int length, int opcode)
		{
			var r = new byte [length];
			r [0] = (byte) opcode;
			return r;
		}

		static void Text (byte [] r, int at, string text, int max) => Encoding.ASCII.GetBytes (text, 0, Math.Min (text.Length, max), r, at);

		static void Float (byte [] r, int at, float value) => BitConverter.GetBytes (value).CopyTo (r, at);
	}
}
