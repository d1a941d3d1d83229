// Stand-in for the SOLNEREX device firmware's answers to the GET requests that the program sends
// while reading a device's configuration (StateMachine_SyncDevPc): each reply has the opcode(s) and
// the length (WCommon.LenRcvd) that MsgParser reads, gives back the request fields the parser
// checks (message id, channel, live memory, first index), and carries the state the device keeps:
// the master gain the program last set, zeros for what it never set.
using System;
using System.Collections.Generic;
using XF_CoreCommon;

namespace SolnerexDevice
{
	public partial class Device
	{
		byte [] boardgain;

		// The reply to a configuration request, or null when Reply goes on with the request.
		byte [] ConfigReply (byte [] req)
		{
			var op = WCommon.DevOpcode;
			if (req [0] == op.SECONDARY_MSG_SET && req.Length > 1) {
				if (req [1] == op.DEVICE_SET_BOARDGAIN && req.Length > 2)
					boardgain = (byte []) req.Clone ();
				if (!SecondaryGets.TryGetValue (req [1], out var s))
					return null;
				var r = New (s.len, op.SECONDARY_MSG_ACK);
				r [1] = (byte) s.ack;
				Echo (req, r, 2, s.echo);
				if (req [1] == op.DEVICE_GET_BOARDGAIN && boardgain != null)
					r [2] = boardgain [2];
				return r;
			}
			// NMA and ANC firmware ask for an input module in the older two-byte form and get their
			// own, longer layout, with no request fields in it.
			if (req [0] == op.INMOD_GET_DATA && req.Length <= 2)
				return New (FWType == (short) XF_CoreCommon.FWType.NMA ? WCommon.LenRcvd.INMOD_ACK_DATA_NMA : WCommon.LenRcvd.INMOD_ACK_DATA_NANC, op.INMOD_ACK_DATA);
			if (!Gets.TryGetValue (req [0], out var g))
				return null;
			var reply = New (g.len, g.ack);
			Echo (req, reply, 1, g.echo);
			return reply;
		}

		// Request bytes from..echo-1 copied to the same places of the reply.
		static void Echo (byte [] req, byte [] r, int from, int echo)
		{
			for (int i = from; i < echo && i < req.Length && i < r.Length; i++)
				r [i] = req [i];
		}

		// GET opcode -> reply opcode, reply length and how far the request is given back: 13 for the
		// message-id layout (id at 2, channel at 7, live memory at 9, first index at 10), 3 for the
		// channel and flags of the FIR filter request.
		static Dictionary<int, (int ack, int len, int echo)> gets, secondaryGets;

		static Dictionary<int, (int ack, int len, int echo)> Gets {
			get {
				var op = WCommon.DevOpcode;
				var len = WCommon.LenRcvd;
				return gets ??= new Dictionary<int, (int, int, int)> {
					[op.AMPLI_GET_AVAILABLE] = (op.AMPLI_ACK_AVAILABLE, len.AMPLI_ACK_AVAILABLE, 0),
					[op.PININ_GET_DATA] = (op.PININ_ACK_DATA, len.PININ_ACK_DATA, 13),
					[op.INMOD_GET_CONF] = (op.INMOD_ACK_CONF, len.INMOD_ACK_CONF, 0),
					[op.OUTMOD_GET_CONF] = (op.OUTMOD_ACK_CONF, len.OUTMOD_ACK_CONF, 0),
					[op.GROUP_GET_DEVLIST] = (op.GROUP_ACK_DEVLIST, len.GROUP_ACK_DEVLIST, 0),
					[op.PRESET_GET_DATA] = (op.PRESET_ACK_DATA, len.PRESET_ACK_DATA, 0),
					[op.LIVEMEM_GET_DATA] = (op.LIVEMEM_ACK_DATA, len.LIVEMEM_ACK_DATA, 0),
					[op.INMOD_GET_DATA] = (op.INMOD_ACK_DATA, len.INMOD_ACK_DATA, 13),
					[op.INMOD_GET_MIXERXOMAP] = (op.INMOD_ACK_MIXERXOMAP, len.INMOD_ACK_MIXERXOMAP, 13),
					[op.IOMOD_GET_EQ] = (op.IOMOD_ACK_EQ, len.IOMOD_ACK_EQ, 13),
					[op.IOMOD_GET_FIRFILTER] = (op.IOMOD_ACK_FIRFILTER, len.IOMOD_ACK_FIRFILTER, 3),
					[op.OUTMOD_GET_DATA] = (op.OUTMOD_ACK_DATA, len.OUTMOD_ACK_DATA, 13),
					[op.GROUP_GET_DATA] = (op.GROUP_ACK_DATA, len.GROUP_ACK_DATA, 0),
					[op.DEVICE_GET_LOGENTRY] = (op.DEVICE_ACK_LOGENTRY, len.DEVICE_ACK_LOGENTRY, 0),
				};
			}
		}

		static Dictionary<int, (int ack, int len, int echo)> SecondaryGets {
			get {
				var op = WCommon.DevOpcode;
				var len = WCommon.LenRcvd;
				return secondaryGets ??= new Dictionary<int, (int, int, int)> {
					[op.DEVICE_GET_BOARDGAIN] = (op.DEVICE_ACK_BOARDGAIN, len.DEVICE_ACK_BOARDGAIN, 0),
					[op.DEVINFO_GET_INREFLVL] = (op.DEVINFO_ACK_INREFLVL, len.DEVINFO_ACK_INREFLVL, 3),
					[op.DEVINFO_GET_OUTREFLVL] = (op.DEVINFO_ACK_OUTREFLVL, len.DEVINFO_ACK_OUTREFLVL, 3),
					[op.SECURITY_GET_BLUETOOTH] = (op.SECURITY_ACK_BLUETOOTH, len.SECURITY_ACK_BLUETOOTH, 0),
					[op.DEVICE_GET_AVAILABLEGPIO] = (op.DEVICE_ACK_AVAILABLEGPIO, len.DEVICE_ACK_AVAILABLEGPIO, 0),
					[op.DEVICE_GET_GPIOPARAMS] = (op.DEVICE_ACK_GPIOPARAMS, len.DEVICE_ACK_GPIOPARAMS, 13),
					[op.SOURCE_GET_PARAMS] = (op.SOURCE_ACK_PARAMS, len.SOURCE_ACK_PARAMS, 0),
					[op.SOURCE_GET_SELSOURCE] = (op.SOURCE_ACK_SELSOURCE, len.SOURCE_ACK_SELSOURCE, 13),
					[op.ZONE_GET_IDLIST] = (op.ZONE_ACK_IDLIST, len.ZONE_ACK_IDLIST, 13),
					[op.ZONE_GET_PARAMS] = (op.ZONE_ACK_PARAMS, len.ZONE_ACK_PARAMS, 13),
				};
			}
		}
	}
}
