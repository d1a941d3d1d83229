// Stand-in for the native CoreCommon library that Mac_CoreCommon messages through objc_msgSend: each native
// class answers its selectors here. Constants come from NativeConstants; the functions do the work
// their callers in the other projects expect.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Foundation;
using Mac_CoreCommon;
using ObjCRuntime;

namespace CoreCommon
{
	public static unsafe class NativeClasses
	{
		const int HeaderSize = 5;
		// Neither the admin key nor the manufacturer passwords are known to any file or input: drawn per run.
		static readonly string adminKey = Convert.ToHexString (RandomNumberGenerator.GetBytes (24));
		static readonly Dictionary<int, string> manufacturerPswd = new Dictionary<int, string> ();
		static readonly Dictionary<string, NSString> strings = new Dictionary<string, NSString> ();
		static readonly Stopwatch clock = Stopwatch.StartNew ();

		// args: one 64-bit slot per argument, in order (a struct of up to 16 bytes takes two).
		public static long Invoke (string cls, string sel, IntPtr argsPtr)
		{
			long* a = (long*) argsPtr;
			switch (cls + "." + sel) {
			case "CommonDef.XMLADMIN_KEY":
				return Str (adminKey);
			case "MANID.GetManufacturerPswd:":
				lock (manufacturerPswd) {
					if (!manufacturerPswd.TryGetValue ((int) a [0], out var pswd))
						manufacturerPswd [(int) a [0]] = pswd = Convert.ToHexString (RandomNumberGenerator.GetBytes (12));
					return Str (pswd);
				}
			case "CommonDef.CryptPswd::::":
			case "CommonDef.DecryptPswd::::":
				return CryptPswd (Data (a [0]), (int) a [1], (IntPtr*) a [2], (int) a [3]);
			case "CommonDef.ForwardBits:::":
			case "CommonDef.ForwardBits2:::":
			case "CommonDef.ForwardBytes:::":
			case "CommonDef.ForwardBytes2:::":
				// These unscramble the maker's resources; the stand-in leaves the data as it is.
				return 0;
			case "CommonDef.GetFWRevChange:":
				return (uint) (int) a [0];
			case "SWCompVersion.GetSWRevChange::":
				return 1;
			case "NativeUtility.GetMicroSec_Wrapper":
				return BitConverter.DoubleToInt64Bits (clock.Elapsed.Ticks / 10.0);
			case "NativeUtility.GetNTPTimeStamp_Wrapper":
				return NtpTimeStamp (DateTime.UtcNow);
			case "NativeUtils.get_dhcp_server::":
				return DhcpServer (Text (a [0]), (IntPtr*) a [1]);
			case "NativeUtils.get_interface_displayname:":
				return Str (Text (a [0]));
			case "MsgFactoryWrap.CreateCompleteMessagePacket::::::::":
				var packet = CreateCompleteMessagePacket ((byte) a [0], (byte) a [1], Data (a [2]), (int) a [3], (int) a [4], (byte) a [5] != 0, (ProtocolType) (uint) a [6]);
				*(IntPtr*) a [7] = NSData.FromArray (packet).Handle;
				return packet.Length;
			case "MsgFactoryWrap.Create_WhoIsThere:::":
				return Request ((IntPtr*) a [0], (int*) a [1], (int*) a [2], Const ("LenRcvd", "BROADCAST_SEND_WHOISTHERE"), Op ("BROADCAST_SEND_WHOISTHERE"));
			case "MsgFactoryWrap.Create_SetStartStreaming::::":
				return Request ((IntPtr*) a [1], (int*) a [2], (int*) a [3], 1, Op ("MISC_SEND_STARTSTREAMING"));
			case "MsgFactoryWrap.Create_SetStopStreaming::::":
				return Request ((IntPtr*) a [1], (int*) a [2], (int*) a [3], 1, Op ("MISC_SEND_STOPSTREAMING"));
			case "MsgFactoryWrap.Create_SetChannelPage:::::":
				return Request ((IntPtr*) a [2], (int*) a [3], (int*) a [4], 1, Op ("MISC_SEND_CURRPAGE"), (byte) a [1]);
			case "MsgFactoryWrap.Create_SendCurrLiveMem:::::::":
				return Request ((IntPtr*) a [4], (int*) a [5], (int*) a [6], 1, Op ("LIVEMEM_SET_CURRENT"), (byte) a [2], (byte) a [3]);
			case "MsgFactoryWrap.Create_EnableAsyncComm::::::": {
				// AsyncFlag (three ints) comes by value in two slots.
				var flag = *(AsyncFlag*) (a + 2);
				byte bits = (byte) ((flag.bAllMsg != 0 ? 1 : 0) | (flag.bMultiPkg != 0 ? 2 : 0) | (flag.bChangePage != 0 ? 4 : 0));
				return Request ((IntPtr*) a [4], (int*) a [5], (int*) a [6], 1, Op ("MISC_SET_ASYNCMSG"), bits);
			}
			case "MsgFactoryWrap.Create_SendRecordFirmware:::::::::::": {
				var data = Data (a [6]);
				int len = Math.Min ((int) a [7], data.Length);
				var fields = new List<byte> { (byte) a [1] };
				fields.AddRange (BitConverter.GetBytes ((int) a [2]));
				fields.Add ((byte) a [3]);
				fields.Add ((byte) a [4]);
				fields.Add ((byte) ((byte) a [5] != 0 ? 1 : 0));
				fields.AddRange (BitConverter.GetBytes ((ushort) len));
				fields.AddRange (new ArraySegment<byte> (data, 0, len));
				return Request ((IntPtr*) a [8], (int*) a [9], (int*) a [10], 1, Op ("MISC_SEND_RECORDFW"), fields.ToArray ());
			}
			case "MsgParserWrap.Parse_WhoIsThere:::":
				return ParseWhoIsThere (Data (a [0]), (int) a [1], (DiscoverdDeviceInfoMsg*) a [2]);
			case "MsgParserWrap.Parse_SendNewIP::::::":
				return ParseSendNewIP ((byte) a [0] != 0, (ulong) a [1], Data (a [2]), (int) a [3], (IntPtr*) a [4], (byte*) a [5]);
			}
			if (NativeConstants.Values.TryGetValue (cls, out var values) && values.TryGetValue (sel, out var value))
				return value is string s ? Str (s) : Convert.ToInt64 (value);
			throw new MissingMethodException (cls, sel);
		}

		static long Const (string cls, string sel) => Convert.ToInt64 (NativeConstants.Values [cls] [sel]);
		static byte Op (string sel) => (byte) Const ("DevOpcode", sel);
		static byte [] Data (long handle) => Runtime.GetNSObject<NSData> ((IntPtr) handle)?.ToArray () ?? new byte [0];
		static string Text (long handle) => Runtime.GetNSObject<NSString> ((IntPtr) handle);

		static long Str (string value)
		{
			lock (strings) {
				if (!strings.TryGetValue (value, out var str))
					strings [value] = str = new NSString (value);
				return (long) str.Handle;
			}
		}

		// A request payload: opcode first, then its fields.
		static long Request (IntPtr* msg, int* lenSend, int* lenRcvd, long replyLen, byte opcode, params byte [] fields)
		{
			var payload = new byte [1 + fields.Length];
			payload [0] = opcode;
			fields.CopyTo (payload, 1);
			*msg = NSData.FromArray (payload).Handle;
			*lenSend = payload.Length;
			*lenRcvd = (int) replyLen;
			return (long) ErrorLogEnum.Success;
		}

		// The frame that DeviceCmdManager checks: [dst, src, len-1, index or length high bits,
		// header nibble sum << 4 | first << 3 | protocol << 2 | index high bits], payload, payload sum.
		public static byte [] CreateCompleteMessagePacket (byte rcv, byte snd, byte [] data, int size, int iPkg, bool first, ProtocolType proto)
		{
			var msg = new byte [HeaderSize + size + 1];
			int len = size - 1;
			msg [0] = rcv;
			msg [1] = snd;
			msg [2] = (byte) len;
			msg [3] = (byte) (proto == ProtocolType.HighLevel ? (len >> 8) & 0x07 : iPkg);
			msg [4] = (byte) ((first ? 0x08 : 0) | (proto == ProtocolType.HighLevel ? 0x04 : 0) | ((iPkg >> 8) & 0x07));
			msg [4] |= (byte) (HeaderSum (msg) << 4);
			byte check = 0;
			for (int i = 0; i < size; i++)
				check += msg [HeaderSize + i] = data [i];
			msg [HeaderSize + size] = check;
			return msg;
		}

		// The 4-bit sum of the header's nibbles, all but the high one of byte 4, which holds it.
		static int HeaderSum (byte [] msg)
		{
			int sum = 0;
			for (int i = 0; i < HeaderSize; i++)
				sum += (msg [i] & 0x0F) + (i < HeaderSize - 1 ? msg [i] >> 4 : 0);
			return sum & 0x0F;
		}

		public static bool IsHighLevel (byte [] header) => ((header [4] >> 2) & 1) == 1;
		public static int PayloadSize (byte [] header) => header [2] + 1 + (IsHighLevel (header) ? (header [3] & 0x07) << 8 : 0);

		// The payload of a framed packet, or null when the frame does not check.
		public static byte [] Payload (byte [] msg, int len)
		{
			len = Math.Min (len, msg.Length);
			if (len < HeaderSize + 2 || HeaderSum (msg) != msg [4] >> 4)
				return null;
			int size = PayloadSize (msg);
			if (HeaderSize + size + 1 > len)
				return null;
			byte check = 0;
			for (int i = 0; i < size; i++)
				check += msg [HeaderSize + i];
			return check == msg [HeaderSize + size] ? new ArraySegment<byte> (msg, HeaderSize, size).ToArray () : null;
		}

		// The discovery reply the device stand-in sends, framed: opcode BROADCAST_ACK_WHOISTHERE, SN (8),
		// IPv4 address (4), port (2), busy, DHCP, mock, firmware revision (4), firmware type (2),
		// multi-firmware, manufacturer id (4), name (13), MAC (6); numbers little-endian.
		static long ParseWhoIsThere (byte [] msg, int len, DiscoverdDeviceInfoMsg* info)
		{
			var p = Payload (msg, len);
			if (p == null)
				return (long) ErrorLogEnum.Msginvalid;
			if (p.Length < 48 || p [0] != Op ("BROADCAST_ACK_WHOISTHERE"))
				return (long) ErrorLogEnum.Msglen;
			var d = Marshal.PtrToStructure<DiscoverdDeviceInfoMsg> ((IntPtr) info);
			d.SN = BitConverter.ToUInt64 (p, 1);
			d.address = new ArraySegment<byte> (p, 9, 4).ToArray ();
			d.port = BitConverter.ToUInt16 (p, 13);
			d.bBusy = (char) p [15];
			d.bDHCP = (char) p [16];
			d.isMock = (char) p [17];
			d.fw_rev = BitConverter.ToInt32 (p, 18);
			d.fw_type = (FWType) BitConverter.ToInt16 (p, 22);
			d.multifw = p [24];
			d.man_id = BitConverter.ToInt32 (p, 25);
			d.name = Encoding.ASCII.GetString (p, 29, 13).ToCharArray ();
			d.mac = new ArraySegment<byte> (p, 42, 6).ToArray ();
			Marshal.StructureToPtr (d, (IntPtr) info, false);
			return (long) ErrorLogEnum.Success;
		}

		// The device's answer to a new address (LenRcvd BROADCAST_ACK_ETHINFO long): opcode MISC_ACK_ETHINFO, SN (8), the address it took (4), DHCP.
		static long ParseSendNewIP (bool withHeader, ulong targetSN, byte [] msg, int len, IntPtr* devIP, byte* ok)
		{
			var p = withHeader ? Payload (msg, len) : new ArraySegment<byte> (msg, 0, Math.Min (len, msg.Length)).ToArray ();
			if (p == null)
				return (long) ErrorLogEnum.Msginvalid;
			if (p.Length < 14 || p [0] != Op ("MISC_ACK_ETHINFO"))
				return (long) ErrorLogEnum.Msglen;
			if (BitConverter.ToUInt64 (p, 1) != targetSN)
				return (long) ErrorLogEnum.Senderaddr;
			*devIP = NSData.FromArray (new ArraySegment<byte> (p, 9, 4).ToArray ()).Handle;
			*ok = 1;
			return (long) ErrorLogEnum.Success;
		}

		static long CryptPswd (byte [] input, int inLen, IntPtr* output, int outLen)
		{
			var result = new byte [outLen];
			for (int i = 0; i < Math.Min (Math.Min (inLen, input.Length), outLen); i++)
				result [i] = (byte) (input [i] ^ (0xA5 + 31 * i));
			*output = NSData.FromArray (result).Handle;
			return 0;
		}

		static long NtpTimeStamp (DateTime utc)
		{
			var since1900 = utc - new DateTime (1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			ulong seconds = (ulong) since1900.Ticks / TimeSpan.TicksPerSecond;
			ulong fraction = ((ulong) since1900.Ticks % TimeSpan.TicksPerSecond << 32) / TimeSpan.TicksPerSecond;
			return (long) (seconds << 32 | fraction);
		}

		// The DHCP server of the interface, where this machine has one; 0 on success.
		static long DhcpServer (string name, IntPtr* ip)
		{
			try {
				foreach (var nic in NetworkInterface.GetAllNetworkInterfaces ()) {
					if (nic.Name != name)
						continue;
					foreach (var server in nic.GetIPProperties ().DhcpServerAddresses) {
						*ip = NSData.FromArray (server.GetAddressBytes ()).Handle;
						return 0;
					}
				}
			} catch (PlatformNotSupportedException) {
			}
			*ip = IntPtr.Zero;
			return 1;
		}
	}
}
