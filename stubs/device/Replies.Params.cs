// Stand-in for the SOLNEREX device firmware's handling of the parameters the program sends
// (StateMachine_SendAllParams): it keeps the audio settings (standby) and the amplifier load
// setting it is sent, and answers their GET requests laid out as MsgParser reads them.
using System;
using System.Collections.Generic;
using XF_CoreCommon;

namespace SolnerexDevice
{
	public partial class Device
	{
		byte [] audio;
		readonly Dictionary<int, byte> resistance = new Dictionary<int, byte> ();

		public bool Standby => audio != null && ((audio [2] >> 5) & 1) == 1;

		// The reply to a parameter request, or null when Reply goes on with it.
		byte [] ParamsReply (byte [] req)
		{
			var op = WCommon.DevOpcode;
			int code = req [0];
			if (code == op.DEVINFO_SET_AUDIODATA)
				audio = (byte []) req.Clone ();
			else if (code == op.DEVINFO_GET_AUDIODATA && audio != null) {
				var r = New (WCommon.LenRcvd.DEVINFO_ACK_AUDIODATA, op.DEVINFO_ACK_AUDIODATA);
				Array.Copy (audio, 1, r, 1, Math.Min (audio.Length, r.Length) - 1);
				return r;
			} else if (code == op.PINOUT_SET_AMPLICONFIG && req.Length > 23)
				resistance [BitConverter.ToInt16 (req, 7)] = req [23];
			else if (code == op.PINOUT_GET_AMPLICONFIG && req.Length > 8) {
				// Gain 0 dB, impedance 8 ohm, amplifier present and enabled on its channel.
				short ch = BitConverter.ToInt16 (req, 7);
				var r = New (WCommon.LenRcvd.PINOUT_ACK_AMPLICONFIG, op.PINOUT_ACK_AMPLICONFIG);
				Float (r, 13, 1f);
				r [22] = resistance.TryGetValue (ch, out var res) ? res : (byte) 0;
				BitConverter.GetBytes ((short) 80).CopyTo (r, 23);
				r [25] = 0x42;
				BitConverter.GetBytes (ch).CopyTo (r, 26);
				return r;
			}
			return null;
		}
	}
}
