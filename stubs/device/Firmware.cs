// Stand-in for the SOLNEREX device firmware's flash loader: it keeps the firmware records that
// MISC_SEND_RECORDFW brings (laid out as the native Create_SendRecordFirmware stand-in writes them)
// and answers each with MISC_RCVD_ACKOK; it keeps the name that MISC_SET_BOARDID sets and the
// firmware mode (application or bootloader) that MISC_SET_FWMODE selects.
using System;
using System.Collections.Generic;

namespace SolnerexDevice
{
	public partial class Device
	{
		public class FWRecord
		{
			public int Target, Address, Kind, Type;
			public byte [] Data;
		}

		public readonly List<FWRecord> ReceivedRecords = new List<FWRecord> ();
		public byte MCUModel;           // 0: no microcontroller beside the DSP

		// The name the program gives (an update marks it with '*' until it ends): serial number,
		// ID, then the name.
		byte [] BoardIDName (byte [] req)
		{
			if (req.Length > 10 && BitConverter.ToUInt64 (req, 1) == SN)
				Name = System.Text.Encoding.ASCII.GetString (req, 10, req.Length - 10).TrimEnd ('\0');
			return null;
		}

		// MISC_SET_FWMODE: mode 5 starts the bootloader (firmware type 0x3F), modes 1 and 2 the
		// application again.
		short appType;
		byte [] FWMode (byte [] req)
		{
			int mode = req.Length > 1 ? req [1] & 7 : 0;
			if (mode == 5 && FWType != -1) {
				appType = FWType;
				FWType = -1;
			} else if ((mode == 1 || mode == 2) && FWType == -1)
				FWType = appType;
			return null;
		}

		// Opcode, target firmware, address (4 bytes), micro/DSP, record type, clear flash, length (2
		// bytes), data. Clear flash starts a new image.
		byte [] Record (byte [] req)
		{
			if (req.Length < 11)
				return null;
			int len = Math.Min (BitConverter.ToUInt16 (req, 9), req.Length - 11);
			lock (ReceivedRecords) {
				if (req [8] != 0)
					ReceivedRecords.Clear ();
				ReceivedRecords.Add (new FWRecord { Target = req [1], Address = BitConverter.ToInt32 (req, 2), Kind = req [6], Type = req [7],
					Data = new ArraySegment<byte> (req, 11, len).ToArray () });
			}
			Console.WriteLine ("{0}: firmware record type {1} at 0x{2:X4}, {3} bytes", Name, req [7], BitConverter.ToInt32 (req, 2), len);
			return null;
		}
	}
}
