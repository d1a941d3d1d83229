// Starts the SOLNEREX device stand-in (see Device.cs) and runs until "quit" or the process ends.
using System;
using System.Globalization;
using System.Net;
using System.Threading;

namespace SolnerexDevice
{
	static class Program
	{
		static int Main (string [] args)
		{
			if (args.Length < 3) {
				Console.Error.WriteLine ("usage: SolnerexDevice SN NAME IP [FWREV] [FWTYPE] [MANID] [DHCP]   (SN hexadecimal, IP e.g. 127.0.0.2)");
				return 1;
			}
			Xamarin.Forms.Forms.Init ();
			var dev = new Device (ulong.Parse (args [0], NumberStyles.HexNumber), args [1], IPAddress.Parse (args [2]));
			if (args.Length > 3) dev.FWRev = int.Parse (args [3]);
			if (args.Length > 4) dev.FWType = short.Parse (args [4]);
			if (args.Length > 5) dev.ManID = int.Parse (args [5]);
			if (args.Length > 6) dev.DHCP = args [6] == "1" || args [6].ToLower () == "true";
			dev.Start ();
			Console.WriteLine ("{0}: SN {1:X} on {2}, firmware {3} type {4}, manufacturer {5}, DHCP {6}", dev.Name, dev.SN, dev.IP, dev.FWRev, dev.FWType, dev.ManID, dev.DHCP);
			string line;
			while ((line = Console.ReadLine ()) != null)
				if (line.Trim () == "quit")
					return 0;
			Thread.Sleep (Timeout.Infinite);
			return 0;
		}
	}
}
