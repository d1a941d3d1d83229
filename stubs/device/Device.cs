// Stand-in for one SOLNEREX amplifier/speaker on this machine. It answers discovery (WhoIsThere)
// and the new-address request on the multicast group and on its unicast port, and the framed
// commands on its TCP port, from the state it keeps. Protocol constants are the native ones,
// read through XF_CoreCommon.WCommon.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CoreCommon;
using XF_CoreCommon;
using ProtocolType = System.Net.Sockets.ProtocolType;

namespace SolnerexDevice
{
	public partial class Device
	{
		public ulong SN;
		public string Name;
		public IPAddress IP;
		public int FWRev = 100;
		public short FWType = 6;
		public int ManID;
		public bool DHCP = true;
		public byte ID;                 // device ID on the bus: the last byte of its address
		public int NumIn = 2, NumOut = 2;
		public event Action<byte []> RequestReceived;

		Socket multicast, unicast;
		TcpListener listener;
		volatile bool stopped;

		public Device (ulong sn, string name, IPAddress ip)
		{
			SN = sn;
			Name = name;
			IP = ip;
			ID = ip.GetAddressBytes () [3];
			ManID = WCommon.MANID.SOLNEREX;
		}

		public void Start ()
		{
			var def = WCommon.CommonDef;
			multicast = new Socket (AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			multicast.SetSocketOption (SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			multicast.Bind (new IPEndPoint (IPAddress.Parse (def.MULTICASTGROUP), def.DEFAULT_DEVPORT_DISC));
			multicast.SetSocketOption (SocketOptionLevel.IP, SocketOptionName.AddMembership,
				new MulticastOption (IPAddress.Parse (def.MULTICASTGROUP), IPAddress.Loopback));
			unicast = new Socket (AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			unicast.Bind (new IPEndPoint (IP, def.DEFAULT_DEVPORT_UNICAST));
			listener = new TcpListener (IP, def.DEFAULT_DEVPORT_COMM);
			listener.Start ();
			Run (() => UdpLoop (multicast));
			Run (() => UdpLoop (unicast));
			Run (AcceptLoop);
		}

		public void Stop ()
		{
			stopped = true;
			multicast?.Close ();
			unicast?.Close ();
			listener?.Stop ();
		}

		static void Run (ThreadStart loop) => new Thread (loop) { IsBackground = true }.Start ();

		static byte [] Frame (byte dst, byte src, byte [] payload, int index, bool first, bool highLevel)
		{
			CommonMsgWrapper.MsgFactoryWrap.CreateCompleteMessagePacket (dst, src, payload, payload.Length, index, first,
				highLevel ? WCommon.ProtocolTypeMan.HighLevel : WCommon.ProtocolTypeMan.Standard, out var packet);
			return packet;
		}

		void UdpLoop (Socket socket)
		{
			var buf = new byte [WCommon.Broadcaster.MAXDATALEN];
			while (!stopped) {
				EndPoint from = new IPEndPoint (IPAddress.Any, 0);
				int n;
				try {
					n = socket.ReceiveFrom (buf, ref from);
				} catch (Exception) {
					return;
				}
				try {
					var reply = Answer (NativeClasses.Payload (buf, n));
					if (reply != null)
						unicast.SendTo (Frame ((byte) WCommon.Addresses.PC_ADDRESS, buf [0], reply, 0, true, false), from);
				} catch (Exception ex) {
					Console.WriteLine ("udp: " + ex.Message);
				}
			}
		}

		// Discovery and new-address requests; null when the datagram is not for this device.
		byte [] Answer (byte [] req)
		{
			if (req == null)
				return null;
			var op = WCommon.DevOpcode;
			var p = new List<byte> ();
			if (req [0] == op.BROADCAST_SEND_WHOISTHERE) {
				p.Add ((byte) op.BROADCAST_ACK_WHOISTHERE);
				p.AddRange (BitConverter.GetBytes (SN));
				p.AddRange (IP.GetAddressBytes ());
				p.AddRange (BitConverter.GetBytes ((ushort) WCommon.CommonDef.DEFAULT_DEVPORT_COMM));
				p.AddRange (new byte [] { 0, (byte) (DHCP ? 1 : 0), 0 });
				p.AddRange (BitConverter.GetBytes (FWRev));
				p.AddRange (BitConverter.GetBytes (FWType));
				p.Add (0);
				p.AddRange (BitConverter.GetBytes (ManID));
				var name = new byte [13];
				Encoding.ASCII.GetBytes (Name, 0, Math.Min (Name.Length, name.Length), name, 0);
				p.AddRange (name);
				p.AddRange (MAC);
			} else if (req [0] == op.BROADCAST_SET_ETHINFO && req.Length > 21 && BitConverter.ToUInt64 (req, 1) == SN) {
				// It keeps its address (the one it listens on) and takes the DHCP flag.
				DHCP = (req [21] & 1) == 1;
				p.Add ((byte) CoreCommon.NativeClasses.Invoke ("DevOpcode", "MISC_ACK_ETHINFO", IntPtr.Zero));
				p.AddRange (BitConverter.GetBytes (SN));
				p.AddRange (IP.GetAddressBytes ());
				p.Add ((byte) (DHCP ? 1 : 0));
			} else
				return null;
			Console.WriteLine ("{0}: udp request 0x{1:X2}", Name, req [0]);
			return p.ToArray ();
		}

		void AcceptLoop ()
		{
			while (!stopped) {
				TcpClient client;
				try {
					client = listener.AcceptTcpClient ();
				} catch (Exception) {
					return;
				}
				Run (() => Serve (client));
			}
		}

		static bool ReadAll (NetworkStream s, byte [] buf, int len)
		{
			for (int got = 0, n; got < len; got += n)
				if ((n = s.Read (buf, got, len - got)) == 0)
					return false;
			return true;
		}

		// One packet: its header and payload, or null when the connection closed.
		static byte [] ReadPacket (NetworkStream s, out byte [] header)
		{
			header = new byte [WCommon.CommonDef.SIZEOFHEADER];
			if (!ReadAll (s, header, header.Length))
				return null;
			var rest = new byte [NativeClasses.PayloadSize (header) + 1];
			if (!ReadAll (s, rest, rest.Length))
				return null;
			var msg = new byte [header.Length + rest.Length];
			header.CopyTo (msg, 0);
			rest.CopyTo (msg, header.Length);
			return NativeClasses.Payload (msg, msg.Length) ?? new byte [0];
		}

		// Requests come as a countdown series of packets (index 0 last); each earlier packet gets an
		// ACK. The reply goes the same way, the device waiting for MISC_SEND_ACKOK between packets.
		void Serve (TcpClient client)
		{
			var op = WCommon.DevOpcode;
			using (client)
			using (var s = client.GetStream ()) {
				var request = new List<byte> ();
				try {
					while (!stopped) {
						var payload = ReadPacket (s, out var h);
						if (payload == null || stopped)
							return;
						byte pc = h [1], me = h [0];
						bool hl = NativeClasses.IsHighLevel (h);
						int index = hl ? 0 : h [3] + ((h [4] & 0x07) << 8);
						if (payload.Length == 0) {
							s.Write (Frame (pc, me, new [] { (byte) op.MISC_RCVD_ACKERR }, 0, true, hl));
							request.Clear ();
							continue;
						}
						request.AddRange (payload);
						if (index > 0) {
							s.Write (Frame (pc, me, new [] { (byte) op.MISC_RCVD_ACKOK }, 0, true, hl));
							continue;
						}
						var req = request.ToArray ();
						request.Clear ();
						Console.WriteLine ("{0}: tcp request 0x{1:X2} ({2} bytes)", Name, req [0], req.Length);
						RequestReceived?.Invoke (req);
						SendReply (s, pc, me, Reply (req) ?? new [] { (byte) op.MISC_RCVD_ACKOK }, hl);
					}
				} catch (Exception ex) when (ex is System.IO.IOException || ex is SocketException || ex is ObjectDisposedException) {
				}
			}
		}

		static void SendReply (NetworkStream s, byte pc, byte me, byte [] reply, bool hl)
		{
			int packet = WCommon.CommonDef.DEVCOM_LENDATAPACKET;
			int last = hl ? 0 : (reply.Length - 1) / packet;
			int off = 0;
			for (int index = last; index >= 0; index--) {
				// The first packet carries the remainder, the others a full packet each.
				int len = index == last ? reply.Length - last * packet : packet;
				s.Write (Frame (pc, me, new ArraySegment<byte> (reply, off, len).ToArray (), index, index == last, hl));
				off += len;
				if (index > 0) {
					var ack = ReadPacket (s, out _);
					if (ack == null || ack.Length == 0 || ack [0] != WCommon.DevOpcode.MISC_SEND_ACKOK)
						return;
				}
			}
		}
	}
}
