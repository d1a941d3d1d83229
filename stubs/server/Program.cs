// Stand-in for the firmware/serial-number database server that RenmeRel.RenmeRelApp.PostServer and
// UploadFileServer call: the scripts http://fwdb.example/beindsp_process.php (external database) and
// https://intranet.example/schede/beindsp.php (internal database), both served here over plain HTTP
// on 127.0.0.1. "opt" carries the XF_CoreShared.ServerMsgType number of the request. Boards, tag
// states, version texts, uploaded configurations and logs are kept in memory and, when a data folder
// is given, in <folder>/state.json. Standard input takes commands that enter data.
// Usage: SolnerexServer PORT [DATA_FOLDER]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using XF_CoreShared;

namespace SolnerexServer
{
	class Board
	{
		public int hwfix;                           // HW-fix revision
		public string fw = string.Empty;            // firmware type as the program names it
		public string fwver = string.Empty;
		public int original_type, actual_type;      // database model ids
		public string loudspeaker = string.Empty;   // speaker serial number
		public List<string> macs = new List<string> ();
		public string conf_name = string.Empty;     // last uploaded configuration
		public byte[] conf;
	}

	class State
	{
		public Dictionary<string, Board> boards = new Dictionary<string, Board> ();                  // by serial, X16
		public Dictionary<string, string> versions = new Dictionary<string, string> ();              // by software code, X2
		public Dictionary<string, List<string>> sn_tags = new Dictionary<string, List<string>> ();   // speaker serial -> tagged serials
		public Dictionary<string, int> tags = new Dictionary<string, int> ();                        // tagged serial -> status
		public List<string> transfer_log = new List<string> ();
		public List<string> mantest_log = new List<string> ();
	}

	static class Program
	{
		const string NoSerial = "Problems: serial number missing";
		static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
		static readonly object sync = new object ();
		static State state = new State ();
		static string state_file;

		static int Main (string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse (args[0], out port)) {
				Console.Error.WriteLine ("usage: SolnerexServer PORT [DATA_FOLDER]");
				return 1;
			}
			if (args.Length > 1) {
				Directory.CreateDirectory (args[1]);
				state_file = Path.Combine (args[1], "state.json");
				if (File.Exists (state_file))
					state = JsonSerializer.Deserialize<State> (File.ReadAllText (state_file), json);
			}
			var listener = new HttpListener ();
			listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
			listener.Start ();
			new Thread (() => {
				while (true) {
					HttpListenerContext ctx;
					try { ctx = listener.GetContext (); } catch (Exception) { break; }
					try { Serve (ctx); } catch (Exception e) { Console.WriteLine ("error: " + e.Message); }
				}
			}) { IsBackground = true }.Start ();

			Console.WriteLine ("serving http://127.0.0.1:{0}/beindsp_process.php and /schede/beindsp.php", port);
			Console.WriteLine ("commands: board SERIAL [hwfix=N fw=T fwver=V type=N loudspeaker=S mac=M ...] | version CODE TEXT | tag SERIAL STATUS | sntag SPEAKER_SERIAL SERIAL... | list | quit");
			string line;
			while ((line = Console.ReadLine ()) != null) {
				string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0)
					continue;
				if (w[0] == "quit") {
					listener.Stop ();
					return 0;
				}
				lock (sync) {
					try { Console.WriteLine (Command (w)); } catch (FormatException) { Console.WriteLine ("not a number"); }
				}
			}
			Thread.Sleep (Timeout.Infinite);    // no console: serve until stopped
			return 0;
		}

		static void Serve (HttpListenerContext ctx)
		{
			HttpListenerRequest req = ctx.Request;
			string path = req.Url.AbsolutePath, text;
			byte[] data = null;
			int opt, status = 200;
			if (path != "/beindsp_process.php" && path != "/schede/beindsp.php") {
				status = 404;
				text = "Problems: no such page";
			} else if (!int.TryParse (req.QueryString["opt"], out opt) || !Enum.IsDefined (typeof (ServerMsgType), opt)) {
				status = 400;
				text = "Problems: unknown request";
			} else {
				string upload_name = null;
				byte[] upload = (req.HttpMethod == "POST") ? ReadUpload (req, out upload_name) : null;
				lock (sync)
					text = Answer ((ServerMsgType)opt, req.QueryString, upload, upload_name, out data);
				if (text == null && data == null) {
					status = 400;
					text = "Problems: request not served";
				}
			}
			byte[] body = data ?? Encoding.UTF8.GetBytes (text);
			Console.WriteLine ("{0} {1} -> {2}", req.HttpMethod, req.Url.PathAndQuery, text ?? body.Length + " bytes");
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = (data != null) ? "application/octet-stream" : "text/plain; charset=utf-8";
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write (body, 0, body.Length);
			ctx.Response.Close ();
		}

		/// <summary>
		/// The reply to one request, in the form PostServer parses it. Lookups of a board the
		/// database doesn't hold answer an empty text; writes answer "TRUE". Null: not served.
		/// </summary>
		static string Answer (ServerMsgType type, NameValueCollection q, byte[] upload, string upload_name, out byte[] data)
		{
			data = null;
			string serial = Key (q["serial"]);
			Board b = null;
			if (serial != null)
				state.boards.TryGetValue (serial, out b);
			switch (type) {
			case ServerMsgType.ServerMsg_GETMAC2:
				return (b == null) ? string.Empty : b.macs.Count + ";" + string.Join (";", b.macs.Concat (new[] { "", "" }).Take (2));
			case ServerMsgType.ServerMsg_HWFix_ID:
				return (b == null) ? string.Empty : string.Format ("{{[hwfix]=[{0}][fw]=[{1}][fwver]=[{2}][original_type]=[{3}][actual_type]=[{4}][loudspeaker]=[{5}]}}",
					Convert.ToString (b.hwfix, 2), b.fw, b.fwver, b.original_type, b.actual_type, b.loudspeaker);
			case ServerMsgType.GetHWFix:
			case ServerMsgType.Net_Device_Query_HWFix_Revision:
				return (b == null) ? string.Empty : b.hwfix.ToString (CultureInfo.InvariantCulture);
			case ServerMsgType.ServerMsg_GETVERSIONTEXT: {
					string v;
					return state.versions.TryGetValue ((q["hexcode"] ?? string.Empty).ToUpperInvariant (), out v) ? v : string.Empty;
				}
			case ServerMsgType.GET_SN_TAG: {
					List<string> l;
					return (state.sn_tags.TryGetValue (q["loudspeaker"] ?? string.Empty, out l) && l.Count > 0) ? string.Join ("&&", l) : "0";
				}
			case ServerMsgType.SELECT_TAG: {
					int s;
					string t = q["serial"] ?? string.Empty;
					return state.tags.TryGetValue (t, out s) ? s + ";" + t : string.Empty;
				}
			case ServerMsgType.ReqGetUploadConf:
			case ServerMsgType.HasDeviceInfo:
				return (b != null && b.conf != null) ? "1" : "0";
			case ServerMsgType.GET_FIRFILENAME:
				return (b != null && b.conf != null) ? b.conf_name : string.Empty;
			case ServerMsgType.GET_FIRFILEDATA:
			case ServerMsgType.GetDeviceConf:
				data = (b != null && b.conf != null) ? b.conf : new byte[0];
				return null;

			case ServerMsgType.ServerMsg_HWFix_FWTYPE:
				if (!Make (serial, ref b)) return NoSerial;
				b.fw = q["fw"] ?? string.Empty;
				return Saved ();
			case ServerMsgType.ServerMsg_HWFix_FWVER:
				if (!Make (serial, ref b)) return NoSerial;
				b.fwver = q["fwver"] ?? string.Empty;
				return Saved ();
			case ServerMsgType.ServerMsg_HWFix_TYPE: {
					int t;
					if (!Make (serial, ref b)) return NoSerial;
					if (!int.TryParse (q["type"], out t)) return "Problems: type missing";
					SetType (b, t);
					return Saved ();
				}
			case ServerMsgType.INSERT_TRANSFER_LOG:
				if (!Make (serial, ref b)) return NoSerial;
				b.loudspeaker = q["loudspeaker"] ?? string.Empty;
				state.transfer_log.Add (Stamp () + ";" + serial + ";" + b.loudspeaker);
				return Saved ();
			case ServerMsgType.InsertDB_ManTest:
				if (!Make (serial, ref b)) return NoSerial;
				state.mantest_log.Add (Stamp () + ";" + serial + ";" + q["type"] + ";" + q["fw"]);
				return Saved ();
			case ServerMsgType.ReqUploadConf:
				if (!Make (serial, ref b)) return NoSerial;
				if (upload == null) return "Problems: no file received";
				b.conf = upload;
				b.conf_name = upload_name;
				return Saved ();
			}
			return null;
		}

		/// <summary>
		/// The file of a multipart/form-data upload (as WebClient.UploadFile sends it), or the body.
		/// </summary>
		static byte[] ReadUpload (HttpListenerRequest req, out string name)
		{
			name = "upload.dat";
			byte[] all;
			using (var ms = new MemoryStream ()) {
				req.InputStream.CopyTo (ms);
				all = ms.ToArray ();
			}
			string ct = req.ContentType ?? string.Empty;
			int bi = ct.IndexOf ("boundary=", StringComparison.OrdinalIgnoreCase);
			if (bi < 0)
				return all;
			string boundary = "--" + ct.Substring (bi + 9).Split (';')[0].Trim ('"', ' ');
			string text = Encoding.Latin1.GetString (all);      // one char per byte: indexes are byte offsets
			int start = text.IndexOf ("\r\n\r\n", StringComparison.Ordinal);
			int end = (start < 0) ? -1 : text.IndexOf ("\r\n" + boundary, start, StringComparison.Ordinal);
			if (end < 0)
				return null;
			Match m = Regex.Match (text.Substring (0, start), "filename=\"([^\"]*)\"");
			if (m.Success && Path.GetFileName (m.Groups[1].Value) != string.Empty)
				name = Path.GetFileName (m.Groups[1].Value);
			return all[(start + 4)..end];
		}

		static string Command (string[] w)
		{
			switch (w[0]) {
			case "board": {
					string serial = (w.Length > 1) ? Key (w[1]) : null;
					if (serial == null) return "serial number (hex) missing";
					Board b;
					state.boards.TryGetValue (serial, out b);
					Make (serial, ref b);
					foreach (string kv in w.Skip (2)) {
						int i = kv.IndexOf ('=');
						string k = (i < 0) ? kv : kv.Substring (0, i), v = (i < 0) ? string.Empty : kv.Substring (i + 1);
						switch (k) {
						case "hwfix": b.hwfix = int.Parse (v, CultureInfo.InvariantCulture); break;
						case "fw": b.fw = v; break;
						case "fwver": b.fwver = v; break;
						case "type": SetType (b, int.Parse (v, CultureInfo.InvariantCulture)); break;
						case "loudspeaker": b.loudspeaker = v; break;
						case "mac": if (b.macs.Count >= 2) b.macs.Clear (); b.macs.Add (v); break;
						default: return "unknown field " + k;
						}
					}
					Save ();
					return Describe (serial, b);
				}
			case "version":
				if (w.Length < 3) return "version CODE TEXT";
				state.versions[w[1].ToUpperInvariant ().PadLeft (2, '0')] = w[2];
				break;
			case "tag":
				if (w.Length < 3) return "tag SERIAL STATUS";
				state.tags[w[1]] = int.Parse (w[2], CultureInfo.InvariantCulture);
				break;
			case "sntag":
				if (w.Length < 2) return "sntag SPEAKER_SERIAL SERIAL...";
				state.sn_tags[w[1]] = w.Skip (2).ToList ();
				break;
			case "list": {
					var sb = new StringBuilder ();
					foreach (var kv in state.boards)
						sb.AppendLine (Describe (kv.Key, kv.Value));
					foreach (var kv in state.versions)
						sb.AppendLine ("version " + kv.Key + " " + kv.Value);
					foreach (var kv in state.tags)
						sb.AppendLine ("tag " + kv.Key + " " + kv.Value);
					foreach (var kv in state.sn_tags)
						sb.AppendLine ("sntag " + kv.Key + " " + string.Join (" ", kv.Value));
					foreach (string s in state.transfer_log)
						sb.AppendLine ("transfer " + s);
					foreach (string s in state.mantest_log)
						sb.AppendLine ("mantest " + s);
					return sb.ToString ().TrimEnd ();
				}
			default:
				return "unknown command";
			}
			Save ();
			return "ok";
		}

		static string Describe (string serial, Board b)
		{
			return string.Format ("board {0} hwfix={1} fw={2} fwver={3} type={4}/{5} loudspeaker={6} mac={7} conf={8}", serial, b.hwfix, b.fw, b.fwver,
				b.original_type, b.actual_type, b.loudspeaker, string.Join (",", b.macs), (b.conf == null) ? "-" : b.conf_name + " (" + b.conf.Length + " bytes)");
		}

		/// <summary>
		/// Serial numbers come as hex text, padded to 16 digits or not: one key per board.
		/// </summary>
		static string Key (string s)
		{
			ulong v;
			return ulong.TryParse (s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v) ? v.ToString ("X16") : null;
		}

		static bool Make (string serial, ref Board b)
		{
			if (serial == null)
				return false;
			if (b == null)
				state.boards[serial] = b = new Board ();
			return true;
		}

		static void SetType (Board b, int t)
		{
			if (b.original_type == 0)
				b.original_type = t;
			b.actual_type = t;
		}

		static string Stamp ()
		{
			return DateTime.Now.ToString ("s", CultureInfo.InvariantCulture);
		}

		static string Saved ()
		{
			Save ();
			return "TRUE";
		}

		static void Save ()
		{
			if (state_file == null)
				return;
			File.WriteAllText (state_file + ".tmp", JsonSerializer.Serialize (state, json));
			File.Move (state_file + ".tmp", state_file, true);
		}
	}
}
