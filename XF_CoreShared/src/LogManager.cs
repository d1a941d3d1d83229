/*
 * Records application and device events as fixed-stride binary rows in a per-session log file,
 * shows selected events as text in an on-screen event list, and turns saved log bytes back into
 * readable lines. Create builds the shared instance once; its constructor prepares the folders and
 * an empty log file, so SW_APPDATA and IsConsoleApplication must be set before it runs. Log fills
 * a LogData record, writes it at slot row_count under a lock, then passes it to PostEvent, which
 * builds text and colour and updates the view on the UI thread. ParseLogFile reads rows back
 * through ReadFromFile and DataLogToString, naming opcodes via OpcodeToString and IDEntryToString.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq.Expressions;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using Xamarin.Forms;

namespace XF_CoreShared
{
    /// <summary>
    /// Instance returns the manager made by Create, but the constructor is public as well, and each
    /// run of it resets the shared static lockObject and starts a new log file.
    /// </summary>
    public sealed class LogManager
    {
        /// <summary>
        /// One log row in memory. WriteInFile and ReadFromFile use one fixed field order that
        /// differs from the declaration order here (on disk lv comes after path, not before ch), so
        /// the two methods must always be changed together.
        /// </summary>
        private class LogData
        {
            /// <summary>
            /// Stride in bytes between rows: Log seeks to row_count * StructSize and ParseLogFile
            /// divides the buffer length by it. It is a static field, not a const, so assigning it
            /// changes the stride for both writing and parsing in this process, and a file written
            /// with another stride is then misread.
            /// </summary>
            public static uint StructSize = 400;
            /// <summary>
            /// Windows file-time units (100-nanosecond intervals since 1601 UTC), set from
            /// DateTime.ToFileTime and turned back into local time by DateTime.FromFileTime.
            /// </summary>
            public long timestamp;
            public uint opcode;
            public int ID;
            /// <summary>
            /// Result code; PostEvent treats 0 as success in several branches, and DataLogToString
            /// prints it in hex.
            /// </summary>
            public uint ret;
            /// <summary>
            /// The value 0xFF marks a row without parameters, and DataLogToString then prints
            /// neither the count nor the Params group. Log takes this value as a byte, so it stays
            /// within 0..255.
            /// </summary>
            public int count_val;
            public int lv;
            public int ch;
            /// <summary>
            /// Besides being a plain parameter, PostEvent uses it as the upper 32 bits of a 64-bit
            /// value whose lower half is lParam.
            /// </summary>
            public int wParam;
            /// <summary>
            /// Kept as object because callers pass either a boxed number or, for device events, a
            /// byte[] payload. Only int and uint values reach the file; anything else is stored as
            /// 0, so a device-event payload appears in the event list but not in the saved row.
            /// </summary>
            public object lParam;
            /// <summary>
            /// Unused positions stay '\0'; readers treat a '\0' at index 0 as "no path" and
            /// otherwise trim trailing NULs.
            /// </summary>
            public char[] path;     //261
            /// <summary>
            /// Sized by CommonDef.LOGDATA_MAXDATALEN. Log copies at most that many bytes and leaves
            /// the rest zero, so every written row carries a data field of the same length.
            /// </summary>
            public byte[] data;

            /// <summary>
            /// Allocating both buffers at full size here keeps WriteInFile's output at a fixed
            /// length and tells ReadFromFile how many bytes to consume for path and data.
            /// </summary>
            public LogData()
            {
                data = new byte[CommonDef.LOGDATA_MAXDATALEN];
                path = new char[261];
            }
            /// <summary>
            /// Emits, in order: timestamp (8 bytes), then opcode, ID, ret, count_val, ch, wParam,
            /// lParam and a zero int (4 bytes each, 40 in all), then path, lv and data.
            /// BinaryWriter writes numbers little-endian and chars through its encoding, which is
            /// UTF-8 unless the writer was built with another. Each ASCII char takes one byte, so
            /// an ASCII path fills exactly 261 bytes; a non-ASCII char takes more and shifts every
            /// following field.
            /// </summary>
            public void WriteInFile(BinaryWriter bw)
            {
                bw.Write(timestamp);   //8
                bw.Write(opcode);
                bw.Write(ID);
                bw.Write(ret);
                bw.Write(count_val);
                bw.Write(ch);
                bw.Write(wParam);

                // A non-numeric lParam, such as a byte[] payload, is written as 0. A uint above
                // int.MaxValue makes Convert.ToInt32 throw OverflowException; Log's catch absorbs
                // that, and the row is then not counted.
                int lParam_tmp = 0;
                if (lParam is int || lParam is uint)
                    lParam_tmp = Convert.ToInt32(lParam);
                bw.Write(lParam_tmp);
                // Padding int that ReadFromFile reads and discards; it keeps the header at 40
                // bytes.
                bw.Write((int)0);      //40

                // Writes every element, including the trailing '\0' characters, so for ASCII
                // content the path field has a fixed size.
                bw.Write(path);        //40 + 261 = 301
                // lv is stored after path rather than among the header ints, and ReadFromFile
                // reads it from the same position.
                bw.Write((int)(lv));   //305
                // For an ASCII path, the row now totals 305 + data.Length bytes. That total must
                // not exceed StructSize, or a row written at row_count * StructSize would run into
                // the start of the next slot.
                bw.Write(data);
            }
            /// <summary>
            /// Reads 40 header bytes, then path.Length bytes, the 4-byte lv, then data.Length
            /// bytes. The order of the fields read is this method's own and is what DataLogToString
            /// sees.
            /// </summary>
            public void ReadFromFile(BinaryReader br)
            {
                timestamp = br.ReadInt64();   //8
                opcode = br.ReadUInt32();
                ID = br.ReadInt32();
                ret = br.ReadUInt32();
                count_val = br.ReadInt32();
                ch = br.ReadInt32();
                wParam = br.ReadInt32();
                // Boxed as int, so after a read lParam passes the int test in DataLogToString.
                lParam = br.ReadInt32();
                // Discards the padding int that WriteInFile writes after lParam.
                br.ReadInt32();

                // ReadBytes returns a new array that replaces this allocation. Near the end of the
                // stream it can return fewer than path.Length bytes.
                byte[] pathbytearray = new byte[path.Length];
                pathbytearray = br.ReadBytes(path.Length);

                try
                {
                    // Each byte becomes one char, matching the one-byte-per-char layout of an
                    // ASCII path. After a short read the index runs past pathbytearray, and the
                    // empty catch leaves the remaining positions of path as they were, which is
                    // '\0' for a new LogData.
                    for (int i = 0; i < path.Length; i++)
                        path[i] = (char)pathbytearray[i];
                }
                catch { }

                lv = br.ReadInt32();
                // Replaces the data array with what was read, so at the end of the stream the new
                // array can be shorter than LOGDATA_MAXDATALEN. Together, the reads in this method
                // consume 305 + data.Length bytes.
                data = br.ReadBytes(data.Length);
            }  
        }

        /// <summary>
        /// Colour strings in #AARRGGBB form that PostEvent passes to the events view. One is for
        /// application events and two are for device events (synchronous and asynchronous); the
        /// fourth overrides either device colour when the entry parses as a fault.
        /// </summary>
        public class ThemeLogEvent
        {
            public const string SW_EVENT = "#FF82C3FF";
            public const string DEVICE_EVENT = "#FFDCDCDC";
            public const string DEVICE_ASYNC_EVENT = "#FFADADAD";
            public const string FAULT = "#FFFF5151";
        }

        /// <summary>
        /// Turns a parameterless lambda into display text for the name lookups at the end of this
        /// class.
        /// </summary>
        public static class MemberInfoGetting
        {
            /// <summary>
            /// When the body reads a field or property, this returns the member's name. In C#,
            /// reading a const field or enum member inside a lambda gives a ConstantExpression
            /// instead, so the second branch returns the value's ToString: the member name for an
            /// enum value, but decimal digits for a numeric const. Any other body, such as a
            /// conversion or method call, gives an empty string.
            /// </summary>
            public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
            {
                if (memberExpression.Body.NodeType == ExpressionType.MemberAccess)
                {
                    return ((MemberExpression)memberExpression.Body).Member.Name;
                }
                else if (memberExpression.Body.NodeType == ExpressionType.Constant)
                {
                    return ((ConstantExpression)memberExpression.Body).Value.ToString();
                }

                return "";

            }
        }

        /// <summary>
        /// Guards only the creation and reading of instance; file writes use lockObject.
        /// </summary>
        private static readonly object padlock = new object();
        /// <summary>
        /// Static but assigned in the instance constructor. Log locks it around each file write so
        /// that concurrent calls do not interleave their seek and write.
        /// </summary>
        private static object lockObject = null;

        /// <summary>
        /// Null until Create runs, so Instance returns null before that.
        /// </summary>
        private static LogManager instance = null;

        /// <summary>
        /// Reading under the same lock that Create holds means a racing read sees either null or
        /// the fully constructed manager, never a half-built one.
        /// </summary>
        public static LogManager Instance
        {
            get
            {
                lock (padlock)
                {
                    return instance;
                }
            }
        }

        /// <summary>
        /// Only the first call constructs; later calls keep the existing instance whatever path
        /// they pass. The constructor runs inside padlock, so slow folder or file creation blocks
        /// concurrent Instance reads, and an exception from it leaves instance null so that a later
        /// Create tries again.
        /// </summary>
        public static void Create(string path)
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new LogManager(path);
                }
            }
        }

        /// <summary>
        /// Number of rows written so far in this session's file, which is also the slot index of
        /// the next write. It grows only after WriteInFile returns without throwing.
        /// </summary>
        private int row_count;
        /// <summary>
        /// Becomes true once the constructor has created the log file; while it is false, Log
        /// returns false without writing.
        /// </summary>
        private bool bStatus;
        /// <summary>
        /// Runtime switch set by EnableLog. When it is false, Log returns false before building a
        /// row, so nothing is written or posted.
        /// </summary>
        private bool bEnable;

        /// <summary>
        /// Set to High by the constructor. Under LogVerbose.Low, Log skips the rows described at
        /// its filter.
        /// </summary>
        private LogVerbose verbose;

        private string filepath;
        private string logpath;

        /// <summary>
        /// A sibling Log_Folder under the app data folder. The constructor only computes this path
        /// and, unlike the Log folder, does not create the directory.
        /// </summary>
        private string logtmp_path;

        private string appDataFolder;

        /// <summary>
        /// Relative subfolder appended to the path given to the constructor. It is read only during
        /// construction, so changing it afterwards does not move an existing log.
        /// </summary>
        private static string sw_appdata = null;

        public static string SW_APPDATA
        {
            get
            {
                return sw_appdata;
            }
            set
            {
                sw_appdata = value;
            }
        }


        /// <summary>
        /// If this is true at construction time, no views are created, DebugLogViewer and
        /// EventsViewer return null, and PostEvent, ClearEvents and OutDebugString skip their UI
        /// updates.
        /// </summary>
        public static bool IsConsoleApplication { get; set; }

        /// <summary>
        /// Both views are created in the constructor only when IsConsoleApplication is false, and
        /// otherwise stay null; every use checks them for null.
        /// </summary>
        private DebugLogView debuglogUI;
        private SWEventsView eventsUI;

        public string AppDataFolder
        {
            get
            {
                return appDataFolder;
            }
        }

        /// <summary>
        /// Prepares the paths and the session file. Errors creating the folders are swallowed, but
        /// creating the log file is not guarded, so if the folder could not be made, the FileStream
        /// exception propagates out of this constructor.
        /// </summary>
        public LogManager(string appdata_path)
        {
            debuglogUI = null;
            eventsUI = null;

            bStatus = false;
            bEnable = true;
            verbose = LogVerbose.High;

            // Created before any Log call on this instance can run, since Log locks on it.
            lockObject = new object();

            logpath = string.Empty;
            logtmp_path = string.Empty;

            appDataFolder = string.Empty;

            filepath = string.Empty;

            // A null or empty value selects the default subfolder. The static property is updated
            // as well, so later reads of SW_APPDATA see the default.
            if (SW_APPDATA == null || SW_APPDATA == string.Empty)
            {
                SW_APPDATA = "SOLNEREX/Updater";
            }

            // Views are built only here, so IsConsoleApplication must already hold its final value
            // when the manager is constructed.
            if (!IsConsoleApplication)
            {
                debuglogUI = new DebugLogView();
                eventsUI = new SWEventsView();                
            }

            // Path.Combine keeps the slash inside the default subfolder value, so the result nests
            // two directory levels under appdata_path, and CreateDirectory creates both.
            appDataFolder = Path.Combine(appdata_path, SW_APPDATA);

            // A failure here, such as missing permission, is ignored and surfaces later when the
            // log file cannot be created.
            if (!Directory.Exists(appDataFolder))
            {
                try
                {
                    Directory.CreateDirectory(appDataFolder);
                }
                catch (Exception) { }
            }

            logpath = Path.Combine(appDataFolder, "Log");
            logtmp_path = Path.Combine(appDataFolder, "Log_Folder");
            if (!Directory.Exists(logpath))
            {
                try
                {
                    Directory.CreateDirectory(logpath);
                }
                catch (Exception) { }
            }

            row_count = 0;
            // The name has one-second resolution: a second manager constructed within the same
            // second gets the same file name, and FileMode.Create then truncates the earlier file.
            string timestamp = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            filepath = Path.Combine(logpath, "LOG_[" + timestamp + "].log");
            // Creates or truncates the file to zero length and closes it at once; Log later
            // reopens it for each row with FileMode.Open. A constructor either returns an object
            // or throws, so bStatus becomes true whenever this line completes.
            FileStream tmp = new FileStream(filepath, FileMode.Create, FileAccess.Write);
            if (tmp != null)
            {
                bStatus = true;
                tmp.Close();
            }
        }

        /// <summary>
        /// Takes effect on the next Log call. Rows already written stay in the file, and row_count
        /// is unchanged.
        /// </summary>
        public void EnableLog(bool enable)
        {
            bEnable = enable;
        }

        public string LogPath
        {
            get
            {
                return logpath;
            }
        }

        public string TmpLogPath
        {
            get
            {
                return logtmp_path;
            }
        }

        /// <summary>
        /// Exposed as a ContentView so the host can place it in its layout; null in console mode.
        /// </summary>
        public ContentView DebugLogViewer
        {
            get
            {
                return debuglogUI;
            }
        }

        public ContentView EventsViewer
        {
            get
            {
                return eventsUI;
            }
        }

        /// <summary>
        /// Shorthand for a row without parameters. count_val 0xFF makes DataLogToString omit the
        /// count and Params fields, while ch, lv, wParam, lParam and data keep their zero defaults.
        /// </summary>
        public bool Log(uint opcode, int ID, uint ret, string path)
        {
            return Log(opcode, ID, ret, 0xFF, 0, null, 0, null, path, null);
        }

        /// <summary>
        /// Builds a LogData row, writes it to slot row_count of the session file under lockObject,
        /// then posts it to the events view. Returns true once the file opened, even if the write
        /// threw and was swallowed. Returns false without writing or posting when logging is
        /// disabled, the file was never created, or the Low-verbosity filter drops the row. An
        /// exception from opening the file leaves the method before PostEvent runs.
        /// </summary>
        public bool Log(uint opcode, int ID, uint ret, byte count_val = 0xFF, int lv = 0, object ch = null, int wParam = 0, object lParam = null, string path = null, byte[] data = null)
        {
            bool res = false;
            if (!bEnable)
                return res;

            if (!bStatus)
                return res;

            // Low verbosity drops rows whose opcode is below 0x100 and whose ret is 0, and it
            // drops rows for the two DevOpcode values below whatever their ret. Example: opcode
            // 0x42 with ret 0 is dropped, while the same opcode with ret 1 is kept.
            if (verbose == LogVerbose.Low)
            {
                if (opcode < 0x100 && ret == 0)
                    return res;

                if ((opcode == DevOpcode.DEVICE_GET_LOGENTRY))
                    return res;

                if ((opcode == DevOpcode.MISC_SEND_CURRPAGE))
                    return res;
            }

            // A fresh LogData per call, so path and data start zeroed; the truncation and padding
            // rules below rely on that.
            LogData output = new LogData();

            // Captured before the lock is taken, so the stored time is when Log was called, not
            // when the row reached the file.
            output.timestamp = DateTime.Now.ToFileTime();
            output.opcode = opcode;
            output.ID = ID;
            output.ret = ret;
            output.count_val = count_val;
            output.lv = lv;
            // Unboxing requires ch to be a boxed int. Any other boxed type, including uint or
            // byte, throws InvalidCastException here before anything is written. A null ch leaves
            // the field at 0.
            if (ch != null)
                output.ch = (int)ch;
            output.wParam = wParam;
            // A null lParam becomes a boxed 0, so PostEvent's int unboxing of lParam also works
            // for rows logged without one.
            if (lParam != null)
                output.lParam = lParam;
            else
                output.lParam = 0;

            // A path longer than 261 characters is cut to its first 261. A shorter one leaves the
            // remaining positions '\0', which is how readers find its end.
            if (path != null)
            {
                char[] temparr = path.ToCharArray();

                int len = Math.Min(temparr.Length, output.path.Length);
                Array.Copy(temparr, output.path, len);
            }
            // A payload longer than the data buffer is truncated, and a shorter one is
            // zero-padded, so each written row has the same data length.
            if (data != null)
            {
                int len = Math.Min(data.Length, output.data.Length);
                Array.Copy(data, output.data, len);
            }

            // The seek, the write and the row_count increment happen together under this lock, so
            // two threads cannot claim the same slot.
            lock (lockObject)
            {
                // FileMode.Open requires the file created by the constructor to still exist. If it
                // was deleted or is locked elsewhere, the FileStream exception leaves Log from
                // inside the lock, and the lock statement releases it.
                FileStream file = new FileStream(filepath, FileMode.Open);
                if (file != null)
                {
                    try
                    {
                        // Slots are addressed directly rather than appended: with the current
                        // StructSize, row 3 starts at byte 3 * 400 = 1200. The product uses int
                        // arithmetic, so it passes int.MaxValue after about 5.37 million rows.
                        file.Seek(row_count * (int)LogData.StructSize, SeekOrigin.Begin);

                        BinaryWriter bw = new BinaryWriter(file);
                        output.WriteInFile(bw);
                        // Closing the BinaryWriter also closes the FileStream, so the later
                        // file.Close() has no further effect.
                        bw.Close();

                        // Skipped when the write throws, so the next row reuses the same slot.
                        row_count++;
                    }
                    catch
                    {
                    }
                    file.Close();
                    // Set even when the catch above absorbed a write failure.
                    res = true;
                }
            }
            

            // Runs outside the lock, whether or not the write succeeded. PostEvent returns without
            // posting for opcodes it does not display.
            PostEvent(output);

            return res;
        }

        /// <summary>
        /// The null check runs on the UI thread together with the clear, so in console mode the
        /// queued action does nothing.
        /// </summary>
        public void ClearEvents()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (eventsUI == null)
                    return;

                eventsUI.ClearEvents();
            });
        }

        /// <summary>
        /// Turns a row into one line of the events view. A handful of application opcodes and the
        /// two device-event opcodes get text, and any other opcode returns early. A recognised
        /// branch can still leave txt empty, for example on a nonzero ret or a zero value, and that
        /// empty text is posted all the same. The display time defaults to now, and most branches
        /// replace it with a time taken from the row.
        /// </summary>
        private void PostEvent(LogData log)
        {
            string txt = string.Empty;

            DateTime timestamp = DateTime.Now;
            string color = ThemeLogEvent.SW_EVENT;

            // Connection-complete rows: the 64-bit value built from lParam and wParam goes to
            // Utility.CreateSNString, which fills devname, and ID supplies the four numbers of the
            // ip text.
            if (log.opcode == (uint)Opcode.SW_SYNCDEVEVENT_END)
            {
                color = ThemeLogEvent.SW_EVENT;
                timestamp = DateTime.FromFileTime(log.timestamp);

                string devname = string.Empty;
                // (int)log.lParam unboxes, so lParam must be a boxed int here. Log stores a boxed
                // 0 when none is given, but a boxed uint or a byte[] throws InvalidCastException.
                byte[] temp = BitConverter.GetBytes((int)log.lParam);
                byte[] temp2 = BitConverter.GetBytes(log.wParam);
                byte[] mesize = new byte[8];

                // lParam fills bytes 0-3 and wParam fills bytes 4-7. BitConverter uses the machine
                // byte order for both GetBytes and ToUInt64, so on a little-endian machine lParam
                // 0x00000001 and wParam 0x00000002 give 0x0000000200000001. A zero result, or a
                // nonzero ret, leaves txt empty.
                Array.Copy(temp, 0, mesize, 0, 4);
                Array.Copy(temp2, 0, mesize, 4, 4);

                ulong size = BitConverter.ToUInt64(mesize, 0);
                if (log.ret == 0 && size > 0)
                {
                    Utility.CreateSNString(size, ref devname, false);

                    // Each byte of ID becomes one dotted number, lowest byte first, so the printed
                    // order is the reverse of ID's hexadecimal byte order. The & 0xFF also keeps
                    // the sign bits of a negative ID out of the last number.
                    string ip = (log.ID & 0xFF) + "." + ((log.ID >> 8) & 0xFF) + "." + ((log.ID >> 16) & 0xFF) + "." + ((log.ID >> 24) & 0xFF);

                    // A '\0' at index 0 means no path was logged, so the CreateSNString text names
                    // the device. Otherwise the trimmed path is the name, and that text is
                    // appended as the SN field.
                    if (log.path[0] == 0)
                    {
                        txt += devname + ": Connected (ip: " + ip + ")";
                    }
                    else
                    {
                        string path = new string(log.path);
                        path = path.Trim('\0');
                        txt += path + ": Connected (ip: " + ip + "; SN: " + devname + ")";
                    }
                }
            }
            else if (log.opcode == (uint)Opcode.SW_MANPROD_LEDEND || log.opcode == (uint)Opcode.SW_MANPROD_FINALIZEEND ||
                log.opcode == (uint)Opcode.SW_MANPROD_UPDATEEND || log.opcode == (uint)Opcode.SW_MANPROD_STANDBYEND)
            {
                // Manufacturing-step rows use the same 64-bit value as above, but text is produced
                // for any ret. It ends in SUCCESSFUL for 0 and otherwise in the code in hex.
                color = ThemeLogEvent.SW_EVENT;
                timestamp = DateTime.FromFileTime(log.timestamp);

                string devname = string.Empty;
                byte[] temp = BitConverter.GetBytes((int)log.lParam);
                byte[] temp2 = BitConverter.GetBytes(log.wParam);
                byte[] mesize = new byte[8];

                Array.Copy(temp, 0, mesize, 0, 4);
                Array.Copy(temp2, 0, mesize, 4, 4);

                ulong size = BitConverter.ToUInt64(mesize, 0);
                // Unlike the connection branch, ret is not required to be 0 here; only a zero
                // 64-bit value suppresses the text.
                if (size > 0)
                {
                    Utility.CreateSNString(size, ref devname, false);
                    txt += devname;
                    // These are independent ifs, but the branch is entered only for one of these
                    // four opcodes, so exactly one step label is appended.
                    if (log.opcode == (uint)Opcode.SW_MANPROD_LEDEND)
                        txt += ": Test LED";
                    if (log.opcode == (uint)Opcode.SW_MANPROD_FINALIZEEND)
                        txt += ": Finalization";
                    if (log.opcode == (uint)Opcode.SW_MANPROD_UPDATEEND)
                        txt += ": Update FW & Config";
                    if (log.opcode == (uint)Opcode.SW_MANPROD_STANDBYEND)
                        txt += ": Test Standby";

                    // X2 sets only a minimum width: ret 0x5 prints as ERROR 0x05, 0x1A as ERROR
                    // 0x1A, and 0x1234 as ERROR 0x1234.
                    if (log.ret == 0)
                        txt += " -> SUCCESSFUL";
                    else
                        txt += " -> ERROR 0x" + log.ret.ToString("X2");
                }
            }
            else if (log.opcode == (uint)Opcode.SW_STANDBYDEVICE_EVENT)
            {
                // Standby rows require ret 0 and a nonzero 64-bit value. When a path is present,
                // it replaces the CreateSNString text as the name.
                color = ThemeLogEvent.SW_EVENT;
                timestamp = DateTime.FromFileTime(log.timestamp);

                string devname = string.Empty;
                byte[] temp = BitConverter.GetBytes((int)log.lParam);
                byte[] temp2 = BitConverter.GetBytes(log.wParam);
                byte[] mesize = new byte[8];

                Array.Copy(temp, 0, mesize, 0, 4);
                Array.Copy(temp2, 0, mesize, 4, 4);

                ulong size = BitConverter.ToUInt64(mesize, 0);
                if (log.ret == 0 && size > 0)
                {
                    Utility.CreateSNString(size, ref devname, false);
                    if (log.path[0] == 0)
                        txt += devname;
                    else
                    {
                        string path = new string(log.path);
                        path = path.Trim('\0');
                        txt += path;
                    }

                    // Only the value 1 selects the standby text; 0, 2 or any other ID gives the
                    // resume text.
                    if (log.ID == 1)
                    {
                        txt += ": go into Standby";
                    }
                    else
                    {
                        txt += ": resume from Standby";
                    }
                }
            }
            else if (log.opcode == (uint)Opcode.SW_EXTERNALCONNECTION)
            {
                // External-connection rows follow the standby branch's layout and conditions, with
                // ID 1 for connected and any other value for disconnected.
                color = ThemeLogEvent.SW_EVENT;
                timestamp = DateTime.FromFileTime(log.timestamp);

                string devname = string.Empty;
                byte[] temp = BitConverter.GetBytes((int)log.lParam);
                byte[] temp2 = BitConverter.GetBytes(log.wParam);
                byte[] mesize = new byte[8];

                Array.Copy(temp, 0, mesize, 0, 4);
                Array.Copy(temp2, 0, mesize, 4, 4);

                ulong size = BitConverter.ToUInt64(mesize, 0);
                if (log.ret == 0 && size > 0)
                {
                    Utility.CreateSNString(size, ref devname, false);
                    if (log.path[0] == 0)
                        txt += devname;
                    else
                    {
                        string path = new string(log.path);
                        path = path.Trim('\0');
                        txt += path;
                    }

                    if (log.ID == 1)
                    {
                        txt += ": Connected to external software";
                    }
                    else
                    {
                        txt += ": Disconnected from external software";
                    }
                }
            }
            else if (log.opcode == (uint)Opcode.SW_DISCONNECTDEVICE_EVENT)
            {
                // Disconnect rows: the name comes either from ID or from the path. bIgnore only
                // keeps txt empty and the time at now; the event is still posted below.
                bool bIgnore = false;
                string devname = string.Empty;

                color = ThemeLogEvent.SW_EVENT;
                if (log.path[0] == 0)
                {
                    byte[] temp = BitConverter.GetBytes(log.ID);
                    byte[] mesize = new byte[8];

                    // Only the low four bytes are filled and the upper half stays zero, so ID
                    // 0x00000010 becomes the 64-bit value 16, and ID -1 becomes
                    // 0x00000000FFFFFFFF. A zero ID sets bIgnore.
                    Array.Copy(temp, 0, mesize, 0, 4);

                    ulong size = BitConverter.ToUInt64(mesize, 0);
                    Utility.CreateSNString(size, ref devname, false);

                    if (size == 0)
                    {
                        bIgnore = true;
                    }
                }
                else
                {
                    devname = new string(log.path);
                    devname = devname.Trim('\0');

                    // A path containing "0000-" is skipped, in the same way as a zero ID above.
                    if (devname.Contains("0000-"))
                    {
                        bIgnore = true;
                    }
                }

                if (!bIgnore)
                {
                    timestamp = DateTime.FromFileTime(log.timestamp);
                    txt += $"{devname}: Disconnected";
                }
            }
            else
            {
                // Any opcode that none of the branches above handles and that is not one of the
                // two device-event opcodes leaves here without posting, so ordinary command rows
                // never reach the events view.
                if (log.opcode != (uint)Opcode.SW_DEVICEEVENT && log.opcode != (uint)Opcode.SW_DEVICEEVENT_ASYNC)
                    return;

                string devname = string.Empty;
                // Naming follows the disconnect branch: the low 32 bits of ID for CreateSNString,
                // or the logged path.
                if (log.path[0] == 0)
                {
                    byte[] temp = BitConverter.GetBytes(log.ID);
                    byte[] mesize = new byte[8];

                    Array.Copy(temp, 0, mesize, 0, 4);

                    ulong size = BitConverter.ToUInt64(mesize, 0);
                    Utility.CreateSNString(size, ref devname, false);
                }
                else
                {
                    devname = new string(log.path);
                    devname = devname.Trim('\0');
                }

                // Device-event rows carry their payload as a byte[] in lParam, and it must be at
                // least eight bytes long. If lParam is not a byte[], the as-cast gives null and
                // .Length throws NullReferenceException; if it is shorter than eight bytes, the
                // array length is negative and throws OverflowException.
                byte[] ptimapbytearray = log.lParam as byte[];

                int idx = 0, idxlen = 0;
                NtpTimeMan ntpt = new NtpTimeMan();
                // Length of the skipped prefix: the copy starts at byte 8 and takes Length - 8
                // bytes, so a 20-byte payload passes 12 bytes on.
                int offsetExtra = 8;

                string msgLog = string.Empty;
                byte[] tmpBuf = new byte[ptimapbytearray.Length - offsetExtra];
                Array.Copy(ptimapbytearray, offsetExtra, tmpBuf, 0, ptimapbytearray.Length - offsetExtra);
                // The result reports whether the entry is a fault, which later overrides the
                // colour, and the entry text is written into msgLog.
                bool isFault = Utility.GetTextLogDataEntry(idx, idxlen, tmpBuf, ref msgLog);

                // The year, month, day and time fields of ntpt must form a valid date and time, or
                // the DateTime constructor throws ArgumentOutOfRangeException before anything is
                // posted.
                DateTime utctime = new DateTime((int)ntpt.year, (int)ntpt.month, (int)ntpt.day,
                    (int)ntpt.hour, (int)ntpt.min, (int)ntpt.sec, DateTimeKind.Utc);

                // The device-side time is taken as UTC and converted to the local zone, so it
                // lines up with the local times used for the other rows.
                timestamp = TimeZoneInfo.ConvertTimeFromUtc(utctime, TimeZoneInfo.Local);


                // Asynchronous device events are shown at the time they arrived here, with the
                // device-side time and entry text inside "**[ ... ]". Synchronous ones use the
                // device-side time as the display time.
                if (log.opcode == (uint)Opcode.SW_DEVICEEVENT_ASYNC)
                {
                    DateTime swtime = timestamp;
                    timestamp = DateTime.Now;
                    color = ThemeLogEvent.DEVICE_ASYNC_EVENT;

                    txt += "  **[";
                    txt += swtime.ToString("dd/MM/yy HH:mm:ss");
                    txt += "\t";
                    txt += devname;
                    // IDEntryToString returns an empty string for a value it does not know, which
                    // leaves just the device name and msgLog.
                    txt += ": " + IDEntryToString(idx) + " ";
                    txt += msgLog;
                    txt += "]";
                }
                else
                {
                    color = ThemeLogEvent.DEVICE_EVENT;

                    txt += devname;
                    txt += ": " + IDEntryToString(idx) + " ";
                    txt += msgLog;
                }

                // A fault overrides both device colours.
                if (isFault == true)
                {
                    color = ThemeLogEvent.FAULT;
                }
            }

            // Views must be updated on the UI thread. The lambda captures the final timestamp, txt
            // and color, and its null check makes it a no-op in console mode.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (eventsUI != null)
                    eventsUI.NewEvent(timestamp, txt, color);
            });
        }

        /// <summary>
        /// Sends a line to the debug log view only when admin settings exist and are loaded and the
        /// view exists and is visible. The settings and the view are checked again on the UI thread
        /// right before UpdateUI, which receives the negation of bFromLOGFunct.
        /// </summary>
        public void OutDebugString(string str, bool bFromLOGFunct = false)
        {
            AdminSettingsManager admin = AdminSettingsManager.Instance;
            if (admin == null)
                return;

            if (!admin.IsLoaded)
                return;

            if (debuglogUI == null)
                return;

            // Visibility is read on the caller's thread and is not checked again inside the
            // lambda, so a view hidden after this check still receives the line.
            if (!debuglogUI.IsVisible)
                return;

            Device.BeginInvokeOnMainThread(() =>
                {
                    if (admin != null && admin.IsLoaded && debuglogUI != null)
                        debuglogUI.UpdateUI(str, !bFromLOGFunct);
                }
            );
        }

        /// <summary>
        /// Decodes a whole log file image into one text line per row, appends the lines to strlist,
        /// and returns the row count. Null data returns 0 and leaves strlist untouched. Trailing
        /// bytes that do not fill a whole StructSize slot are ignored, so 1000 bytes give 2 rows
        /// with the current stride. strlist must be non-null when data holds at least one full
        /// slot.
        /// </summary>
        public int ParseLogFile(byte[] data, List<string> strlist)
        {
            int size = 0;

            if (data != null)
            {
                // Closing the reader at the end also closes the MemoryStream. An exception from a
                // read, such as EndOfStreamException, skips that close and propagates to the
                // caller.
                BinaryReader tmpob = new BinaryReader(new MemoryStream(data));

                // Integer division, so this counts complete slots only.
                size = (int)(data.Length / (int)LogData.StructSize);
                for (int i = 0; i < size; i++)
                {
                    // A new LogData for each row, so buffers start zeroed and nothing carries over
                    // from the previous row.
                    LogData log = new LogData();
                    // Records are read back to back; each read consumes the 400 bytes that Log wrote.
                    log.ReadFromFile(tmpob);

                    string stringa = string.Empty;
                    // DataLogToString swallows its own errors, so a malformed row still adds a
                    // line, possibly partial or empty.
                    DataLogToString(log, ref stringa);

                    strlist.Add(stringa);
                }
                tmpob.Close();
            }
            return size;
        }

        /// <summary>
        /// Formats one row as tab-separated fields: local time with milliseconds, the opcode name
        /// right-aligned in 50 characters followed by its hex value, ID in eight hex digits, and
        /// ret in at least four. Any exception ends formatting silently, leaving stringa with
        /// whatever had been appended by then.
        /// </summary>
        private void DataLogToString(LogData log, ref string stringa)
        {
            {
                stringa = string.Empty;

                try
                {
                    DateTime timestamp = DateTime.FromFileTime(log.timestamp);
                    // FromFileTime converts the stored file time to local time in the current
                    // zone, so the same file shows different clock times on machines in other time
                    // zones.
                    stringa = timestamp.ToString("dd/MM/yyyy HH:mm:ss.fff");

                    // {0,50} pads on the left to 50 characters. An unknown opcode yields a single
                    // space from OpcodeToString and is padded the same way, so the line shows
                    // blanks followed by the bracketed hex value.
                    stringa += "\tOPCODE = " + string.Format("{0,50}", OpcodeToString(log.opcode));

                    stringa += " [0x" + log.opcode.ToString("X4") + "]";

                    stringa += "\tDevID = 0x" + log.ID.ToString("X8");
                    stringa += "\tMsgRet = 0x" + log.ret.ToString("X4");

                    // 0xFF means the row was logged without parameters. A count of 0 is hidden
                    // too, but the Params group is still printed.
                    if (log.count_val != 0xFF)
                    {
                        if (log.count_val != 0)
                            stringa += "\tcount = " + log.count_val;

                        int pval = 0;
                        // After ReadFromFile, lParam holds a boxed int, so this test passes; a
                        // byte[] would print as 0.
                        if (log.lParam is int || log.lParam is uint)
                            pval = Convert.ToInt32(log.lParam);

                        // X2 and X4 are minimum widths, so lv 5 prints as 0x05, while a negative
                        // ch prints all eight hex digits of its two's-complement form.
                        stringa += "\tParams = {0x" + log.lv.ToString("X2") + ",0x" + log.ch.ToString("X4") + ",0x" + log.wParam.ToString("X4") + ",0x" + pval.ToString("X4") + "}";
                    }

                    // A path is printed only when its first two characters are both non-NUL, so a
                    // one-character path is not shown.
                    if (log.path[0] != 0 && log.path[1] != 0)
                    {
                        string path = new string(log.path);
                        path = path.Trim('\0');

                        stringa += "\tPath = " + path;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Splits an entry code into a type in bits 8-15 and an entry number in bits 0-7, then
        /// names the entry from the list for that type. Example: 0x0203 gives type 0x0200 and
        /// number 0x03. Bits above 15 are ignored. A type outside the three handled, or a number
        /// with no match, returns an empty string.
        /// </summary>
        public static string IDEntryToString(int id)
        {
            int type = id & 0xFF00;
            id &= 0xFF;

            // Device log entries and device events share one numbering, so both types look up the
            // same list. Checks run in order and the first equal value wins, so if two members
            // share a number, only the earlier name is ever returned.
            if (type == DevLogOpcode.LOGTYPE_DEVLOG || type == DevLogOpcode.LOGTYPE_DEVICEEVENT)
            {
                if (id == DevLogOpcode.TIMER_START)            return MemberInfoGetting.GetMemberName(() => DevLogOpcode.TIMER_START);
                if (id == DevLogOpcode.FACTORY_DEF)            return MemberInfoGetting.GetMemberName(() => DevLogOpcode.FACTORY_DEF);
                if (id == DevLogOpcode.PRESET_RESET)           return MemberInfoGetting.GetMemberName(() => DevLogOpcode.PRESET_RESET);
                if (id == DevLogOpcode.TS_UPDATED)             return MemberInfoGetting.GetMemberName(() => DevLogOpcode.TS_UPDATED);
                if (id == DevLogOpcode.FACTORY_DEF_AUTO)       return MemberInfoGetting.GetMemberName(() => DevLogOpcode.FACTORY_DEF_AUTO);
                if (id == DevLogOpcode.IP_CHANGED)             return MemberInfoGetting.GetMemberName(() => DevLogOpcode.IP_CHANGED);
                if (id == DevLogOpcode.IP_ASSIGNED_BY_DHCP)    return MemberInfoGetting.GetMemberName(() => DevLogOpcode.IP_ASSIGNED_BY_DHCP);
                if (id == DevLogOpcode.FINALIZED)              return MemberInfoGetting.GetMemberName(() => DevLogOpcode.FINALIZED);
                if (id == DevLogOpcode.PRESET_SAVED)           return MemberInfoGetting.GetMemberName(() => DevLogOpcode.PRESET_SAVED);
                if (id == DevLogOpcode.PRESET_LOADED)          return MemberInfoGetting.GetMemberName(() => DevLogOpcode.PRESET_LOADED);
                if (id == DevLogOpcode.DSP_START)              return MemberInfoGetting.GetMemberName(() => DevLogOpcode.DSP_START);
                if (id == DevLogOpcode.AUTOFINALIZE)           return MemberInfoGetting.GetMemberName(() => DevLogOpcode.AUTOFINALIZE);
                if (id == DevLogOpcode.SW_CONNECTED)           return MemberInfoGetting.GetMemberName(() => DevLogOpcode.SW_CONNECTED);
                if (id == DevLogOpcode.SW_DISCONNECTED)        return MemberInfoGetting.GetMemberName(() => DevLogOpcode.SW_DISCONNECTED);
                if (id == DevLogOpcode.EXT_CONNECTED)          return MemberInfoGetting.GetMemberName(() => DevLogOpcode.EXT_CONNECTED);
                if (id == DevLogOpcode.EXT_DISCONNECTED)       return MemberInfoGetting.GetMemberName(() => DevLogOpcode.EXT_DISCONNECTED);
                if (id == DevLogOpcode.IP_SWTCP_RESTART)       return MemberInfoGetting.GetMemberName(() => DevLogOpcode.IP_SWTCP_RESTART);
                if (id == DevLogOpcode.DSP_START_ERR)          return MemberInfoGetting.GetMemberName(() => DevLogOpcode.DSP_START_ERR);
                if (id == DevLogOpcode.EXCEPTION)              return MemberInfoGetting.GetMemberName(() => DevLogOpcode.EXCEPTION);
                if (id == DevLogOpcode.ACK_NOT_OK)             return MemberInfoGetting.GetMemberName(() => DevLogOpcode.ACK_NOT_OK);
                if (id == DevLogOpcode.WDT_EXPIRED)            return MemberInfoGetting.GetMemberName(() => DevLogOpcode.WDT_EXPIRED);
                if (id == DevLogOpcode.BT_UART_RX)             return MemberInfoGetting.GetMemberName(() => DevLogOpcode.BT_UART_RX);
                if (id == DevLogOpcode.BT_UART_TX)             return MemberInfoGetting.GetMemberName(() => DevLogOpcode.BT_UART_TX);
                if (id == DevLogOpcode.POWERON)                return MemberInfoGetting.GetMemberName(() => DevLogOpcode.POWERON);
                if (id == DevLogOpcode.MCU_START)              return MemberInfoGetting.GetMemberName(() => DevLogOpcode.MCU_START);
                // Entries with a suffix are still matched by number alone. What comes back depends
                // on how the member is declared; see GetMemberName for what a const member yields.
                if (id == DevLogOpcode.DSP_START_R549)         return MemberInfoGetting.GetMemberName(() => DevLogOpcode.DSP_START_R549);
                if (id == DevLogOpcode.DSP_START_ERR_R549)     return MemberInfoGetting.GetMemberName(() => DevLogOpcode.DSP_START_ERR_R549);
                if (id == DevLogOpcode.ACK_EVALIR)             return MemberInfoGetting.GetMemberName(() => DevLogOpcode.ACK_EVALIR);
                if (id == DevLogOpcode.IP_AUTO_ASSIGNED)       return MemberInfoGetting.GetMemberName(() => DevLogOpcode.IP_AUTO_ASSIGNED);
                if (id == DevLogOpcode.STANDBY)                return MemberInfoGetting.GetMemberName(() => DevLogOpcode.STANDBY);
                if (id == DevLogOpcode.FAN_STATUS)             return MemberInfoGetting.GetMemberName(() => DevLogOpcode.FAN_STATUS);
                if (id == DevLogOpcode.RUNNING)                return MemberInfoGetting.GetMemberName(() => DevLogOpcode.RUNNING);
                if (id == DevLogOpcode.POWER_STATUS)           return MemberInfoGetting.GetMemberName(() => DevLogOpcode.POWER_STATUS);
                if (id == DevLogOpcode.DANTE_STATUS)           return MemberInfoGetting.GetMemberName(() => DevLogOpcode.DANTE_STATUS);
                if (id == DevLogOpcode.AMP_STATUS)             return MemberInfoGetting.GetMemberName(() => DevLogOpcode.AMP_STATUS);
                if (id == DevLogOpcode.DSP_START_ERR_R824)     return MemberInfoGetting.GetMemberName(() => DevLogOpcode.DSP_START_ERR_R824);
                if (id == DevLogOpcode.POWERON_R854)           return MemberInfoGetting.GetMemberName(() => DevLogOpcode.POWERON_R854);
                if (id == DevLogOpcode.MCU_START_R854)         return MemberInfoGetting.GetMemberName(() => DevLogOpcode.MCU_START_R854);
                if (id == DevLogOpcode.DSP_START_R854)         return MemberInfoGetting.GetMemberName(() => DevLogOpcode.DSP_START_R854);
                if (id == DevLogOpcode.DSP_START_ERR_R854)     return MemberInfoGetting.GetMemberName(() => DevLogOpcode.DSP_START_ERR_R854);
                if (id == DevLogOpcode.SET_AUDIODATA)          return MemberInfoGetting.GetMemberName(() => DevLogOpcode.SET_AUDIODATA);
                if (id == DevLogOpcode.MEMORY_STATUS)          return MemberInfoGetting.GetMemberName(() => DevLogOpcode.MEMORY_STATUS);
                if (id == DevLogOpcode.SWITCH_FW)              return MemberInfoGetting.GetMemberName(() => DevLogOpcode.SWITCH_FW);
                if (id == DevLogOpcode.AUTOTEST_FLASH_REP)     return MemberInfoGetting.GetMemberName(() => DevLogOpcode.AUTOTEST_FLASH_REP);
                if (id == DevLogOpcode.MCU_RESUME)             return MemberInfoGetting.GetMemberName(() => DevLogOpcode.MCU_RESUME);
                if (id == DevLogOpcode.REQ_DHCPADDR)           return MemberInfoGetting.GetMemberName(() => DevLogOpcode.REQ_DHCPADDR);
                if (id == DevLogOpcode.RESET_STATS)            return MemberInfoGetting.GetMemberName(() => DevLogOpcode.RESET_STATS);
            }
            else if (type == DevLogOpcode.LOGTYPE_SWLOG)
            {
                // Application log entries reuse the low byte of Opcode values: a member matches
                // when its value & 0xFF equals the entry number. Two members with the same low
                // byte would collide, and the first one listed would win.
                if (id == ((int)Opcode.SW_SYNCDEVEVENT_END & 0xFF))     return MemberInfoGetting.GetMemberName(() => Opcode.SW_SYNCDEVEVENT_END);
                if (id == ((int)Opcode.SW_AMPLIFIERCHANGING & 0xFF))    return MemberInfoGetting.GetMemberName(() => Opcode.SW_AMPLIFIERCHANGING);
                if (id == ((int)Opcode.SW_UPDATEFW_START & 0xFF))       return MemberInfoGetting.GetMemberName(() => Opcode.SW_UPDATEFW_START);
            }
            // Returns an empty string here, whereas OpcodeToString returns a single space.
            return "";
        }

        /// <summary>
        /// Maps a logged opcode to a name through a chain of equality checks tried in order,
        /// DevOpcode members first and then Opcode enum members. The first match wins, and no match
        /// returns a single space. The scan is linear, so an opcode near the end passes every
        /// earlier check first.
        /// </summary>
        private string OpcodeToString(uint id)
        {
            // DevOpcode members in this chain are compared directly with the logged value unless
            // 0xA000 is added explicitly.
            if (id == DevOpcode.AMPLI_ACK_AVAILABLE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.AMPLI_ACK_AVAILABLE);
            if (id == DevOpcode.AMPLI_GET_AVAILABLE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.AMPLI_GET_AVAILABLE);
            if (id == DevOpcode.BROADCAST_SET_ETHINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.BROADCAST_SET_ETHINFO);
            if (id == DevOpcode.DEVICE_ACK_BOARDCURRSTATUS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_ACK_BOARDCURRSTATUS);
            if (id == DevOpcode.DEVICE_ACK_BOARDGAIN)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_ACK_BOARDGAIN);
            if (id == DevOpcode.DEVICE_ACK_DSPREADY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_ACK_DSPREADY);
            // Some device opcodes are compared with 0xA000 added, so they match only when logged
            // with that offset: a member equal to 0x0012 matches a logged 0xA012, not 0x0012. The
            // name returned is still the member's own.
            if (id == 0xA000 + DevOpcode.DEVICE_GET_BOARDCURRSTATUS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_GET_BOARDCURRSTATUS);
            if (id == 0xA000 + DevOpcode.DEVICE_GET_BOARDGAIN)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_GET_BOARDGAIN);
            if (id == 0xA000 + DevOpcode.DEVICE_GET_DSPREADY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_GET_DSPREADY);
            // Compared without the offset; this is also one of the two opcodes that the
            // Low-verbosity filter in Log drops.
            if (id == DevOpcode.DEVICE_GET_LOGENTRY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_GET_LOGENTRY);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_BOARDGAIN)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_BOARDGAIN);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_FANSPEED)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_FANSPEED);
            if (id == DevOpcode.DEVINFO_ACK_ADVBOARDINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_ACK_ADVBOARDINFO);
            if (id == DevOpcode.DEVINFO_ACK_AUDIODATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_ACK_AUDIODATA);
            if (id == DevOpcode.DEVINFO_ACK_BOARDINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_ACK_BOARDINFO);
            if (id == DevOpcode.DEVINFO_ACK_FWINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_ACK_FWINFO);
            if (id == DevOpcode.DEVINFO_ACK_IDNAME)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_ACK_IDNAME);
            if (id == DevOpcode.DEVINFO_ACK_IOINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_ACK_IOINFO);
            if (id == DevOpcode.DEVINFO_GET_ADVBOARDINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_GET_ADVBOARDINFO);
            if (id == DevOpcode.DEVINFO_GET_AUDIODATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_GET_AUDIODATA);
            if (id == DevOpcode.DEVINFO_GET_BOARDINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_GET_BOARDINFO);
            if (id == DevOpcode.DEVINFO_GET_FWINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_GET_FWINFO);
            if (id == DevOpcode.DEVINFO_GET_IDNAME)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_GET_IDNAME);
            if (id == DevOpcode.DEVINFO_GET_IOINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_GET_IOINFO);
            if (id == 0xA000 + DevOpcode.DEVINFO_GET_INREFLVL)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_GET_INREFLVL);
            if (id == 0xA000 + DevOpcode.DEVINFO_GET_OUTREFLVL)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_GET_OUTREFLVL);
            if (id == DevOpcode.DEVINFO_SET_ADVBOARDINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_SET_ADVBOARDINFO);
            if (id == DevOpcode.DEVINFO_SET_AUDIODATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_SET_AUDIODATA);
            if (id == DevOpcode.DEVINFO_SET_BOARDINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_SET_BOARDINFO);
            if (id == DevOpcode.DEVINFO_SET_IOINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVINFO_SET_IOINFO);
            if (id == DevOpcode.DISPLAY_SEND_FREEZE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DISPLAY_SEND_FREEZE);
            if (id == DevOpcode.GENERATE_PININ_SETDATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GENERATE_PININ_SETDATA);
            if (id == DevOpcode.GENERATE_PINOUT_SETDATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GENERATE_PINOUT_SETDATA);
            if (id == DevOpcode.GROUP_ACK_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GROUP_ACK_DATA);
            if (id == DevOpcode.GROUP_ACK_DEVLIST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GROUP_ACK_DEVLIST);
            if (id == DevOpcode.GROUP_GET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GROUP_GET_DATA);
            if (id == DevOpcode.GROUP_GET_DEVLIST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GROUP_GET_DEVLIST);
            if (id == DevOpcode.GROUP_SET_DEVLIST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GROUP_SET_DEVLIST);
            if (id == DevOpcode.GROUP_SET_LABEL)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GROUP_SET_LABEL);
            if (id == DevOpcode.IDENT_ACK_ANCPATH)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IDENT_ACK_ANCPATH);
            if (id == DevOpcode.IDENT_ACK_IR)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IDENT_ACK_IR);
            if (id == DevOpcode.IDENT_ACK_IRWARNING)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IDENT_ACK_IRWARNING);
            if (id == DevOpcode.IDENT_GET_ANCPATH)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IDENT_GET_ANCPATH);
            if (id == DevOpcode.IDENT_GET_IR)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IDENT_GET_IR);
            if (id == DevOpcode.IDENT_SEND_AEQSTART)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IDENT_SEND_AEQSTART);
            if (id == DevOpcode.IDENT_SEND_NMPATH_DLY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IDENT_SEND_NMPATH_DLY);
            if (id == DevOpcode.IDENT_SET_ANCPATH)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IDENT_SET_ANCPATH);
            if (id == DevOpcode.INMOD_ACK_ANCWFILTER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_ACK_ANCWFILTER);
            if (id == DevOpcode.INMOD_ACK_CONF)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_ACK_CONF);
            if (id == DevOpcode.INMOD_ACK_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_ACK_DATA);
            if (id == DevOpcode.INMOD_GET_ANCWFILTER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_GET_ANCWFILTER);
            if (id == DevOpcode.INMOD_GET_CONF)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_GET_CONF);
            if (id == DevOpcode.INMOD_GET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_GET_DATA);
            if (id == DevOpcode.INMOD_SET_ANC)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_ANC);
            if (id == DevOpcode.INMOD_SET_ANCWFILTER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_ANCWFILTER);
            if (id == DevOpcode.INMOD_SET_CONFIG)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_CONFIG);
            if (id == DevOpcode.INMOD_SET_ENABLEANDCONFIG)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_ENABLEANDCONFIG);
            if (id == DevOpcode.INMOD_SET_EQ)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_EQ);
            if (id == DevOpcode.INMOD_SET_EQMULTI)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_EQMULTI);
            if (id == DevOpcode.INMOD_SET_GAINDELAY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_GAINDELAY);
            if (id == DevOpcode.INMOD_SET_IIRFILTER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_IIRFILTER);
            if (id == DevOpcode.INMOD_SET_NMASKING)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_NMASKING);
            if (id == 0xA000 + DevOpcode.INMOD_SET_RACE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_RACE);
            if (id == 0xA000 + DevOpcode.INMOD_SET_SPATIALIZER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_SPATIALIZER);
            if (id == 0xA000 + DevOpcode.INMOD_SET_UPMIXER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_UPMIXER);
            if (id == DevOpcode.INMOD_SET_VBASS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_VBASS);
            if (id == 0xA000 + DevOpcode.IOMOD_SET_BYPASSALL)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_SET_BYPASSALL);
            if (id == DevOpcode.LICENCE_ACK_ARRAY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.LICENCE_ACK_ARRAY);
            if (id == DevOpcode.LICENCE_GET_ARRAY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.LICENCE_GET_ARRAY);
            if (id == DevOpcode.LICENCE_SEND_ARRAY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.LICENCE_SEND_ARRAY);
            if (id == DevOpcode.LIVEMEM_ACK_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.LIVEMEM_ACK_DATA);
            if (id == DevOpcode.LIVEMEM_GET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.LIVEMEM_GET_DATA);
            if (id == DevOpcode.LIVEMEM_SEND_CLEAR)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.LIVEMEM_SEND_CLEAR);
            if (id == DevOpcode.LIVEMEM_SEND_COPY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.LIVEMEM_SEND_COPY);
            if (id == DevOpcode.LIVEMEM_SET_CURRENT)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.LIVEMEM_SET_CURRENT);
            if (id == DevOpcode.LIVEMEM_SET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.LIVEMEM_SET_DATA);
            if (id == DevOpcode.MISC_ACK_ETHINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_ACK_ETHINFO);
            if (id == DevOpcode.MISC_ACK_LIVEMASTERGAIN)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_ACK_LIVEMASTERGAIN);
            if (id == DevOpcode.MISC_GET_ETHINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_GET_ETHINFO);
            if (id == 0xA000 + DevOpcode.MISC_GET_LIVEMASTERGAIN)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_GET_LIVEMASTERGAIN);
            if (id == DevOpcode.MISC_GET_REALTIMEINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_GET_REALTIMEINFO);
            if (id == DevOpcode.MISC_QUEST_FACTORYRESET)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_QUEST_FACTORYRESET);
            if (id == DevOpcode.MISC_RCVD_ACKERR_ASYNC)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_RCVD_ACKERR_ASYNC);
            if (id == DevOpcode.MISC_RCVD_ACKOK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_RCVD_ACKOK);
            if (id == 0xA000 + DevOpcode.MISC_SEND_BTRECORDFW)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_BTRECORDFW);
            if (id == 0xA000 + DevOpcode.MISC_SEND_CLEARPRESETS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_CLEARPRESETS);
            // The other opcode dropped under Low verbosity, likewise matched without the offset.
            if (id == DevOpcode.MISC_SEND_CURRPAGE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_CURRPAGE);
            if (id == DevOpcode.MISC_SEND_FACTORYRESET)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_FACTORYRESET);
            if (id == DevOpcode.MISC_SEND_FINALIZE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_FINALIZE);
            if (id == DevOpcode.MISC_SEND_INITSYNC)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_INITSYNC);
            if (id == 0xA000 + DevOpcode.MISC_SEND_POWERMANAGER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_POWERMANAGER);
            if (id == DevOpcode.MISC_SEND_STARTIDENTIFY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_STARTIDENTIFY);
            if (id == DevOpcode.MISC_SEND_STARTSTREAMING)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_STARTSTREAMING);
            if (id == DevOpcode.MISC_SEND_STOPIDENTIFY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_STOPIDENTIFY);
            if (id == DevOpcode.MISC_SEND_STOPSTREAMING)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_STOPSTREAMING);
            if (id == DevOpcode.MISC_SET_ASYNCMSG)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SET_ASYNCMSG);
            if (id == DevOpcode.MISC_SET_BOARDID)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SET_BOARDID);
            if (id == DevOpcode.MISC_SET_FWMODE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SET_FWMODE);
            if (id == DevOpcode.MISC_SET_LIVEMASTERGAIN)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SET_LIVEMASTERGAIN);
            if (id == DevOpcode.OUTMOD_ACK_CONF)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_ACK_CONF);
            if (id == DevOpcode.OUTMOD_ACK_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_ACK_DATA);
            if (id == DevOpcode.IOMOD_ACK_FIRCUSTOM)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_ACK_FIRCUSTOM);
            if (id == DevOpcode.OUTMOD_ACK_SPKBLOCK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_ACK_SPKBLOCK);
            if (id == DevOpcode.OUTMOD_ACK_PERCEPTBLK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_ACK_PERCEPTBLK);
            if (id == DevOpcode.OUTMOD_GET_CONF)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_GET_CONF);
            if (id == DevOpcode.OUTMOD_GET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_GET_DATA);
            if (id == DevOpcode.IOMOD_GET_FIRCUSTOM)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_GET_FIRCUSTOM);
            if (id == 0xA000 + DevOpcode.OUTMOD_GET_SPKBLOCK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_GET_SPKBLOCK);
            if (id == DevOpcode.OUTMOD_SET_COMPRESSOR)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_COMPRESSOR);
            if (id == DevOpcode.OUTMOD_SET_PERCEPTBLK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_PERCEPTBLK);
            if (id == DevOpcode.OUTMOD_GET_PERCEPTBLK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_GET_PERCEPTBLK);
            if (id == DevOpcode.OUTMOD_SET_CONFIG)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_CONFIG);
            if (id == DevOpcode.OUTMOD_SET_ENABLE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_ENABLE);
            if (id == DevOpcode.IOMOD_SET_EQ)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_SET_EQ);
            if (id == DevOpcode.OUTMOD_SET_EQDYNAMIC)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_EQDYNAMIC);
            if (id == DevOpcode.IOMOD_SET_EQMULTI)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_SET_EQMULTI);
            if (id == DevOpcode.IOMOD_SET_EQCUSTOM)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_SET_EQCUSTOM);
            if (id == DevOpcode.IOMOD_ACK_EQCUSTOM)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_ACK_EQCUSTOM);
            if (id == DevOpcode.IOMOD_SET_FIRCUSTOM)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_SET_FIRCUSTOM);
            if (id == DevOpcode.IOMOD_SET_FIRFILTER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_SET_FIRFILTER);
            if (id == DevOpcode.IOMOD_GET_FIRFILTER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_GET_FIRFILTER);
            if (id == DevOpcode.IOMOD_ACK_FIRFILTER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_ACK_FIRFILTER);
            if (id == DevOpcode.OUTMOD_SET_GAINDELAY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_GAINDELAY);
            if (id == DevOpcode.OUTMOD_SET_LIMITER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_LIMITER);
            if (id == DevOpcode.OUTMOD_SET_LIMITERMULTI)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_LIMITERMULTI);
            if (id == 0xA000 + DevOpcode.OUTMOD_SET_LIMITERBYPASS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_LIMITERBYPASS);
            if (id == DevOpcode.OUTMOD_SET_PHASEINV)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_PHASEINV);
            if (id == 0xA000 + DevOpcode.OUTMOD_SET_SPKBLOCK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_SPKBLOCK);
            if (id == DevOpcode.OUTMOD_SET_XOVER)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.OUTMOD_SET_XOVER);
            if (id == DevOpcode.PININ_ACK_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PININ_ACK_DATA);
            if (id == DevOpcode.PININ_GET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PININ_GET_DATA);
            if (id == DevOpcode.PININ_SET_CODECDATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PININ_SET_CODECDATA);
            if (id == DevOpcode.PININ_SET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PININ_SET_DATA);
            if (id == DevOpcode.PININ_SET_LABEL)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PININ_SET_LABEL);
            if (id == DevOpcode.PINOUT_ACK_AMPLICONFIG)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PINOUT_ACK_AMPLICONFIG);
            if (id == DevOpcode.PINOUT_ACK_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PINOUT_ACK_DATA);
            if (id == DevOpcode.PINOUT_GET_AMPLICONFIG)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PINOUT_GET_AMPLICONFIG);
            if (id == DevOpcode.PINOUT_GET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PINOUT_GET_DATA);
            if (id == DevOpcode.PINOUT_SET_AMPLICONFIG)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PINOUT_SET_AMPLICONFIG);
            if (id == DevOpcode.PINOUT_SET_CODECDATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PINOUT_SET_CODECDATA);
            if (id == DevOpcode.PINOUT_SET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PINOUT_SET_DATA);
            if (id == DevOpcode.PINOUT_SET_LABEL)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PINOUT_SET_LABEL);
            if (id == DevOpcode.PINOUT_SET_LIMITERHW)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PINOUT_SET_LIMITERHW);
            if (id == DevOpcode.PRESET_ACK_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESET_ACK_DATA);
            if (id == DevOpcode.PRESET_GET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESET_GET_DATA);
            if (id == DevOpcode.PRESET_SEND_CLEAR)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESET_SEND_CLEAR);
            if (id == 0xA000 + DevOpcode.PRESET_SEND_COPY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESET_SEND_COPY);
            if (id == DevOpcode.PRESET_SEND_LOAD)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESET_SEND_LOAD);
            if (id == DevOpcode.PRESET_SEND_SAVE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESET_SEND_SAVE);
            if (id == DevOpcode.PRESET_SEND_SWAP)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESET_SEND_SWAP);
            if (id == DevOpcode.PRESET_SET_DATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESET_SET_DATA);
            if (id == DevOpcode.SECONDARY_MSG_ACK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECONDARY_MSG_ACK);
            if (id == DevOpcode.SECONDARY_MSG_SET)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECONDARY_MSG_SET);
            if (id == DevOpcode.SECURITY_ACK_BLUETOOTH)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_ACK_BLUETOOTH);
            if (id == DevOpcode.SECURITY_ACK_LCDPASSWORD)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_ACK_LCDPASSWORD);
            if (id == DevOpcode.SECURITY_ACK_PASSWORD)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_ACK_PASSWORD);
            if (id == 0xA000 + DevOpcode.SECURITY_GET_BLUETOOTH)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_GET_BLUETOOTH);
            if (id == DevOpcode.SECURITY_GET_LCDPASSWORD)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_GET_LCDPASSWORD);
            if (id == DevOpcode.SECURITY_GET_LOCKBLOCK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_GET_LOCKBLOCK);
            if (id == DevOpcode.SECURITY_GET_LOCKFUNCT)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_GET_LOCKFUNCT);
            if (id == DevOpcode.SECURITY_GET_PASSWORD)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_GET_PASSWORD);
            if (id == 0xA000 + DevOpcode.SECURITY_SEND_BLUETOOTH)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_SEND_BLUETOOTH);
            if (id == DevOpcode.SECURITY_SEND_LCDPASSWORD)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_SEND_LCDPASSWORD);
            if (id == DevOpcode.SECURITY_SEND_LOCKBLOCK)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_SEND_LOCKBLOCK);
            if (id == DevOpcode.SECURITY_SEND_LOCKFUNCT)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_SEND_LOCKFUNCT);
            if (id == DevOpcode.SECURITY_SEND_PASSWORD)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SECURITY_SEND_PASSWORD);
            if (id == DevOpcode.SOURCE_ACK_PARAMS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SOURCE_ACK_PARAMS);
            if (id == DevOpcode.INMOD_GET_NMRTCURVE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_GET_NMRTCURVE);
            if (id == DevOpcode.IOMOD_GET_EQ)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.IOMOD_GET_EQ);
            if (id == DevOpcode.GROUP_SET_GAINDELAY)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GROUP_SET_GAINDELAY);
            if (id == DevOpcode.GROUP_SET_PEQ)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.GROUP_SET_PEQ);
            if (id == 0xA000 + DevOpcode.EXTSERVER_GET_OUTMODDATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.EXTSERVER_GET_OUTMODDATA);
            if (id == DevOpcode.INMOD_SET_MIXERXOMAP)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_SET_MIXERXOMAP);
            if (id == DevOpcode.INMOD_GET_MIXERXOMAP)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.INMOD_GET_MIXERXOMAP);
            if (id == DevOpcode.BROADCAST_SEND_WHOISTHERE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.BROADCAST_SEND_WHOISTHERE);
            if (id == 0xA000 + DevOpcode.SOURCE_GET_PARAMS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SOURCE_GET_PARAMS);
            if (id == 0xA000 + DevOpcode.SOURCE_GET_SELSOURCE)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SOURCE_GET_SELSOURCE);
            if (id == 0xA000 + DevOpcode.SOURCE_SET_LIVEPARAMS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SOURCE_SET_LIVEPARAMS);
            if (id == 0xA000 + DevOpcode.SOURCE_SET_PARAMS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.SOURCE_SET_PARAMS);
            if (id == DevOpcode.ZONE_ACK_IDLIST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.ZONE_ACK_IDLIST);
            if (id == DevOpcode.ZONE_ACK_PARAMS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.ZONE_ACK_PARAMS);
            if (id == 0xA000 + DevOpcode.ZONE_GET_IDLIST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.ZONE_GET_IDLIST);
            if (id == 0xA000 + DevOpcode.ZONE_GET_PARAMS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.ZONE_GET_PARAMS);
            if (id == 0xA000 + DevOpcode.ZONE_SEND_REMOVEALL)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.ZONE_SEND_REMOVEALL);
            if (id == 0xA000 + DevOpcode.ZONE_SET_PARAMS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.ZONE_SET_PARAMS);
            if (id == DevOpcode.MISC_GET_STREAMINGST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_GET_STREAMINGST);
            if (id == 0xA000 + DevOpcode.PRESETHW_GET_CURRSEL)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESETHW_GET_CURRSEL);
            if (id == 0xA000 + DevOpcode.PRESETHW_GET_BLOCKINFO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESETHW_GET_BLOCKINFO);
            if (id == 0xA000 + DevOpcode.PRESETHW_SET_CURRSEL)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESETHW_SET_CURRSEL);
            if (id == DevOpcode.EXTSERVER_GET_CHANGETAB)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.EXTSERVER_GET_CHANGETAB);
            if (id == 0xA000 + DevOpcode.EXTSERVER_GET_INMODDATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.EXTSERVER_GET_INMODDATA);
            if (id == 0xA000 + DevOpcode.PRESETHW_SAVE_CURRDATA)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.PRESETHW_SAVE_CURRDATA);
            if (id == 0xA000 + DevOpcode.MISC_SEND_CONNFLAG)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.MISC_SEND_CONNFLAG);
            if (id == 0xA000 + DevOpcode.DEVICE_GET_GPIOPARAMS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_GET_GPIOPARAMS);
            if (id == 0xA000 + DevOpcode.DEVICE_GET_AVAILABLEGPIO)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_GET_AVAILABLEGPIO);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_GPIOPARAMS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_GPIOPARAMS);
            if (id == 0xA000 + DevOpcode.DEVICE_STARTTEST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_STARTTEST);
            if (id == 0xA000 + DevOpcode.DEVICE_GET_REPORTTEST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_GET_REPORTTEST);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_GPIOTEST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_GPIOTEST);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_AMPLIMODETEST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_AMPLIMODETEST);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_AUTOPOWERONTEST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_AUTOPOWERONTEST);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_POTENTIOMETERTEST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_POTENTIOMETERTEST);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_SWLOG)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_SWLOG);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_PEAKEVALTEST)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_PEAKEVALTEST);
            if (id == 0xA000 + DevOpcode.DEVICE_SET_STARTDIAGNOSTICS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_STARTDIAGNOSTICS);
            if (id == 0xA000 + DevOpcode.DEVICE_GET_DIAGNOSTICSREC)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_GET_DIAGNOSTICSREC);
            if (id == 0xA000 + DevOpcode.DEVICE_GET_STATISTICS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_GET_STATISTICS);
            // Last DevOpcode check; this one is compared without the offset, although the checks
            // just before it carry it.
            if (id == DevOpcode.DEVICE_SET_RESETSTATISTICS)
                return MemberInfoGetting.GetMemberName(() => DevOpcode.DEVICE_SET_RESETSTATISTICS);
            

            // Opcode enum members from here on. Each is cast to uint for the comparison, and
            // because the lambda body is an enum constant, GetMemberName returns Enum.ToString of
            // the value. If two members share a value, that string may be the other member's name.
            if (id == (uint)Opcode.PININ_SET_ENABLE)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_ENABLE);
            if (id == (uint)Opcode.PININ_SET_MUTE)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_MUTE);
            if (id == (uint)Opcode.PINOUT_SET_ENABLE)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_ENABLE);
            if (id == (uint)Opcode.PINOUT_SET_POWERMUTE)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_POWERMUTE);
            if (id == (uint)Opcode.PINOUT_SET_ENABLELIMITER)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_ENABLELIMITER);
            if (id == (uint)Opcode.IOMOD_SET_GAIN)
                return MemberInfoGetting.GetMemberName(() => Opcode.IOMOD_SET_GAIN);
            if (id == (uint)Opcode.IOMOD_SET_DELAY)
                return MemberInfoGetting.GetMemberName(() => Opcode.IOMOD_SET_DELAY);
            if (id == (uint)Opcode.IOMOD_SET_EQTYPE)
                return MemberInfoGetting.GetMemberName(() => Opcode.IOMOD_SET_EQTYPE);
            if (id == (uint)Opcode.INMOD_SET_ENABLE)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_ENABLE);
            if (id == (uint)Opcode.INMOD_SET_ENABLEXO)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_ENABLEXO);
            if (id == (uint)Opcode.IOMOD_SET_EQCHANNEL)
                return MemberInfoGetting.GetMemberName(() => Opcode.IOMOD_SET_EQCHANNEL);
            if (id == (uint)Opcode.IOMOD_SET_EQMULTI)
                return MemberInfoGetting.GetMemberName(() => Opcode.IOMOD_SET_EQMULTI);
            if (id == (uint)Opcode.PINOUT_SET_MUTE)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_MUTE);
            if (id == (uint)Opcode.INMOD_SET_MIXERVAL)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_MIXERVAL);
            if (id == (uint)Opcode.SOURCE_SET_LIVEPARAMS)
                return MemberInfoGetting.GetMemberName(() => Opcode.SOURCE_SET_LIVEPARAMS);
            if (id == (uint)Opcode.INMOD_SET_MIXERMAP)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_MIXERMAP);
            if (id == (uint)Opcode.PRESETHW_SET_CURRSEL)
                return MemberInfoGetting.GetMemberName(() => Opcode.PRESETHW_SET_CURRSEL);
            if (id == (uint)Opcode.MISC_DISCONNECT_FROMEXT)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_DISCONNECT_FROMEXT);
            if (id == (uint)Opcode.OUTMOD_SET_XOVEROUTMAP)
                return MemberInfoGetting.GetMemberName(() => Opcode.OUTMOD_SET_XOVEROUTMAP);
            if (id == (uint)Opcode.GROUP_INSERTON)
                return MemberInfoGetting.GetMemberName(() => Opcode.GROUP_INSERTON);
            if (id == (uint)Opcode.GROUP_REMOVEFROM)
                return MemberInfoGetting.GetMemberName(() => Opcode.GROUP_REMOVEFROM);
            if (id == (uint)Opcode.GROUP_SET_DELAY)
                return MemberInfoGetting.GetMemberName(() => Opcode.GROUP_SET_DELAY);
            if (id == (uint)Opcode.GROUP_SET_GAIN)
                return MemberInfoGetting.GetMemberName(() => Opcode.GROUP_SET_GAIN);
            if (id == (uint)Opcode.BJBOARD_SET_SAMPLERATE)
                return MemberInfoGetting.GetMemberName(() => Opcode.BJBOARD_SET_SAMPLERATE);
            if (id == (uint)Opcode.PRESET_SEND_LOADONLIVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.PRESET_SEND_LOADONLIVE);
            if (id == (uint)Opcode.PRESET_SEND_SAVEFROMLIVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.PRESET_SEND_SAVEFROMLIVE);
            if (id == (uint)Opcode.MISC_SET_DEVICENAME)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_SET_DEVICENAME);
            if (id == (uint)Opcode.MISC_GET_ALLDATA)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_GET_ALLDATA);
            if (id == (uint)Opcode.MISC_SET_ALLDATA)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_SET_ALLDATA);
            if (id == (uint)Opcode.MISC_SEND_UPDATEFW)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_SEND_UPDATEFW);
            if (id == (uint)Opcode.DEVICE_REMOVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.DEVICE_REMOVE);
            if (id == (uint)Opcode.DEVICE_KEEPALIVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.DEVICE_KEEPALIVE);
            if (id == (uint)Opcode.DEVICE_SETOFFLINE)
                return MemberInfoGetting.GetMemberName(() => Opcode.DEVICE_SETOFFLINE);
            if (id == (uint)Opcode.DEVICE_CONNECTIONERROR)
                return MemberInfoGetting.GetMemberName(() => Opcode.DEVICE_CONNECTIONERROR);
            if (id == (uint)Opcode.GROUP_SET_SETTINGS)
                return MemberInfoGetting.GetMemberName(() => Opcode.GROUP_SET_SETTINGS);
            if (id == (uint)Opcode.PININ_SET_CODECGAIN)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_CODECGAIN);
            if (id == (uint)Opcode.PININ_SET_CODECLINEBOOST)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_CODECLINEBOOST);
            if (id == (uint)Opcode.PRESET_SET_LABEL)
                return MemberInfoGetting.GetMemberName(() => Opcode.PRESET_SET_LABEL);
            if (id == (uint)Opcode.PINOUT_SET_POWERSLEEP)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_POWERSLEEP);
            if (id == (uint)Opcode.PININ_SET_SWITCHTOSLINK)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_SWITCHTOSLINK);
            if (id == (uint)Opcode.PININ_SET_ENABLEPHANTOM)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_ENABLEPHANTOM);
            if (id == (uint)Opcode.PININ_SET_PHANTOMREDUCTION)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_PHANTOMREDUCTION);
            if (id == (uint)Opcode.PININ_SET_PHANTOMGAIN)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_PHANTOMGAIN);
            if (id == (uint)Opcode.PINOUT_SET_SWITCHTOSLINK)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_SWITCHTOSLINK);
            if (id == (uint)Opcode.PINOUT_SET_CODECGAIN)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_CODECGAIN);
            if (id == (uint)Opcode.PINOUT_SET_POWERENABLE)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_POWERENABLE);
            if (id == (uint)Opcode.MISC_SEND_SWITCHFIRMWARE)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_SEND_SWITCHFIRMWARE);
            if (id == (uint)Opcode.PININ_SET_SOLO)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_SOLO);
            if (id == (uint)Opcode.PINOUT_SET_SOLO)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_SOLO);
            if (id == (uint)Opcode.IDENT_SEND_STOP)
                return MemberInfoGetting.GetMemberName(() => Opcode.IDENT_SEND_STOP);
            if (id == (uint)Opcode.INMOD_SET_ENABLEVBASS)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_ENABLEVBASS);
            if (id == (uint)Opcode.INMOD_SET_ENABLENMASKING)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_ENABLENMASKING);
            if (id == (uint)Opcode.GENERATE_SET_DATA)
                return MemberInfoGetting.GetMemberName(() => Opcode.GENERATE_SET_DATA);
            if (id == (uint)Opcode.INMOD_SET_ENABLEIIRFILTER)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_ENABLEIIRFILTER);
            if (id == (uint)Opcode.INMOD_SET_ENABLEANC)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_ENABLEANC);
            if (id == (uint)Opcode.OUTMOD_SET_ENABLEEQDYN)
                return MemberInfoGetting.GetMemberName(() => Opcode.OUTMOD_SET_ENABLEEQDYN);
            if (id == (uint)Opcode.BJBOARD_SET_FRAMESIZE)
                return MemberInfoGetting.GetMemberName(() => Opcode.BJBOARD_SET_FRAMESIZE);
            if (id == (uint)Opcode.INMOD_RESET_ANC)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_RESET_ANC);
            if (id == (uint)Opcode.IDENT_SEND_ANCSTART)
                return MemberInfoGetting.GetMemberName(() => Opcode.IDENT_SEND_ANCSTART);
            if (id == (uint)Opcode.OUTMOD_SET_XOVERINMAP)
                return MemberInfoGetting.GetMemberName(() => Opcode.OUTMOD_SET_XOVERINMAP);
            if (id == (uint)Opcode.INMOD_SET_XOVERINMIXERVAL)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_XOVERINMIXERVAL);
            if (id == (uint)Opcode.PININ_SET_SOURCE)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_SOURCE);
            if (id == (uint)Opcode.SOURCE_ADDREMOVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SOURCE_ADDREMOVE);
            if (id == (uint)Opcode.PININ_SET_SWITCHBALANCED)
                return MemberInfoGetting.GetMemberName(() => Opcode.PININ_SET_SWITCHBALANCED);
            if (id == (uint)Opcode.PINOUT_SET_SWITCHBALANCED)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_SWITCHBALANCED);
            if (id == (uint)Opcode.BLUETOOTH_SEND_ENABLE)
                return MemberInfoGetting.GetMemberName(() => Opcode.BLUETOOTH_SEND_ENABLE);
            if (id == (uint)Opcode.BLUETOOTH_SEND_VISIBLE)
                return MemberInfoGetting.GetMemberName(() => Opcode.BLUETOOTH_SEND_VISIBLE);
            if (id == (uint)Opcode.BLUETOOTH_SEND_AUTOVISIBLE)
                return MemberInfoGetting.GetMemberName(() => Opcode.BLUETOOTH_SEND_AUTOVISIBLE);
            if (id == (uint)Opcode.MISC_SEND_SETBOOTFW)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_SEND_SETBOOTFW);
            if (id == (uint)Opcode.MISC_SEND_MEMDATAFACTORYRESET)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_SEND_MEMDATAFACTORYRESET);
            if (id == (uint)Opcode.DEVICE_SET_MASTERGAIN)
                return MemberInfoGetting.GetMemberName(() => Opcode.DEVICE_SET_MASTERGAIN);
            if (id == (uint)Opcode.OUTMOD_SET_SPEAKERBLOCK)
                return MemberInfoGetting.GetMemberName(() => Opcode.OUTMOD_SET_SPEAKERBLOCK);
            if (id == (uint)Opcode.IOMOD_SET_LINKBLOCKSGROUP)
                return MemberInfoGetting.GetMemberName(() => Opcode.IOMOD_SET_LINKBLOCKSGROUP);
            if (id == (uint)Opcode.OUTMOD_SET_PERCEPTBLOCK)
                return MemberInfoGetting.GetMemberName(() => Opcode.OUTMOD_SET_PERCEPTBLOCK);
            if (id == (uint)Opcode.MISC_SEND_LOWPOWERRTINFO)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_SEND_LOWPOWERRTINFO);
            if (id == (uint)Opcode.INMOD_SET_ENABLEAUDIO3D)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_ENABLEAUDIO3D);
            if (id == (uint)Opcode.INMOD_SET_A3DVBASS)
                return MemberInfoGetting.GetMemberName(() => Opcode.INMOD_SET_A3DVBASS);
            if (id == (uint)Opcode.MISC_SET_DEVICEIP)
                return MemberInfoGetting.GetMemberName(() => Opcode.MISC_SET_DEVICEIP);
            if (id == (uint)Opcode.BLUETOOTH_SEND_PASSWORD)
                return MemberInfoGetting.GetMemberName(() => Opcode.BLUETOOTH_SEND_PASSWORD);
            if (id == (uint)Opcode.ZONE_SEND_ADDREMOVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.ZONE_SEND_ADDREMOVE);
            if (id == (uint)Opcode.PINOUT_SET_PASSTHROUGH)
                return MemberInfoGetting.GetMemberName(() => Opcode.PINOUT_SET_PASSTHROUGH);
            if (id == (uint)Opcode.OUTMOD_SET_ENABLEEQDYN)
                return MemberInfoGetting.GetMemberName(() => Opcode.OUTMOD_SET_ENABLEEQDYN);
            if (id == (uint)Opcode.OUTMOD_SET_ENABLEPERCEPT)
                return MemberInfoGetting.GetMemberName(() => Opcode.OUTMOD_SET_ENABLEPERCEPT);



            // Application-side opcodes; PostEvent and IDEntryToString test some of these same
            // members.
            if (id == (uint)Opcode.SWMSG_BASEIDX)
                return MemberInfoGetting.GetMemberName(() => Opcode.SWMSG_BASEIDX);
            if (id == (uint)Opcode.SW_CLOSINGAPP)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CLOSINGAPP);
            if (id == (uint)Opcode.SW_USER)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_USER);
            if (id == (uint)Opcode.SW_OPENSESSION)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_OPENSESSION);
            if (id == (uint)Opcode.SW_SAVESESSION)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SAVESESSION);
            if (id == (uint)Opcode.SW_SAVEASSESSION)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SAVEASSESSION);
            if (id == (uint)Opcode.SW_NEWSESSION)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_NEWSESSION);
            if (id == (uint)Opcode.SW_SHOWCPULOAD)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SHOWCPULOAD);
            if (id == (uint)Opcode.SW_OPENCHILDWND)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_OPENCHILDWND);
            if (id == (uint)Opcode.SW_CLOSECHILDWND)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CLOSECHILDWND);
            if (id == (uint)Opcode.SW_CHANEGLANG)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CHANEGLANG);
            if (id == (uint)Opcode.SW_DISCOVERYSTART)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_DISCOVERYSTART);
            if (id == (uint)Opcode.SW_DISCOVERYSTOP)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_DISCOVERYSTOP);
            if (id == (uint)Opcode.SW_DISCOVERYDEVFOUND)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_DISCOVERYDEVFOUND);
            if (id == (uint)Opcode.SW_CLEARALLDEVICE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CLEARALLDEVICE);
            if (id == (uint)Opcode.SW_FINALIZEALL)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_FINALIZEALL);
            if (id == (uint)Opcode.SW_SYNCALL)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SYNCALL);
            if (id == (uint)Opcode.SW_ASSIGNBYNAME)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_ASSIGNBYNAME);
            if (id == (uint)Opcode.SW_STARTALLSTREAMING)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_STARTALLSTREAMING);
            if (id == (uint)Opcode.SW_STOPALLSTREAMING)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_STOPALLSTREAMING);
            if (id == (uint)Opcode.SW_ADVANCEDMODE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_ADVANCEDMODE);
            if (id == (uint)Opcode.SW_CREATEVIRTUAL)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CREATEVIRTUAL);
            if (id == (uint)Opcode.SW_CREATEGROUP)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CREATEGROUP);
            if (id == (uint)Opcode.SW_REMOVEGROUP)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_REMOVEGROUP);
            if (id == (uint)Opcode.SW_CHANGELIVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CHANGELIVE);
            if (id == (uint)Opcode.SW_COPYLIVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_COPYLIVE);
            if (id == (uint)Opcode.SW_DEFAULTLIVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_DEFAULTLIVE);
            if (id == (uint)Opcode.SW_RESTORELIVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_RESTORELIVE);
            if (id == (uint)Opcode.SW_KEEPALIVE_ERRORMAN)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_KEEPALIVE_ERRORMAN);
            if (id == (uint)Opcode.SW_LOADFIR)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_LOADFIR);
            if (id == (uint)Opcode.SW_FINDCONFLICTINDEVICE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_FINDCONFLICTINDEVICE);
            if (id == (uint)Opcode.SW_SAVEDEVICE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SAVEDEVICE);
            if (id == (uint)Opcode.SW_LOADDEVICE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_LOADDEVICE);
            if (id == (uint)Opcode.SW_SETAUDIOSETTINGS)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SETAUDIOSETTINGS);
            if (id == (uint)Opcode.SW_UPDATEFWEND)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_UPDATEFWEND);
            if (id == (uint)Opcode.SW_EXPORTPRESET)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_EXPORTPRESET);
            if (id == (uint)Opcode.SW_IMPORTPRESET)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_IMPORTPRESET);
            if (id == (uint)Opcode.SW_CONNECTDEVICE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CONNECTDEVICE);

            if (id == (uint)Opcode.SW_DISABLE_DSPKEEPALIVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_DISABLE_DSPKEEPALIVE);
            if (id == (uint)Opcode.SW_SAVEMODULE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SAVEMODULE);
            if (id == (uint)Opcode.SW_LOADMODULE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_LOADMODULE);
            if (id == (uint)Opcode.SW_CREATECUSTOMFW_START)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CREATECUSTOMFW_START);
            if (id == (uint)Opcode.SW_CREATECUSTOMFW_ORIGINFILE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CREATECUSTOMFW_ORIGINFILE);
            if (id == (uint)Opcode.SW_CREATECUSTOMFW_END)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CREATECUSTOMFW_END);
            if (id == (uint)Opcode.SW_ADDENDUMCUSTOMFW_START)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_ADDENDUMCUSTOMFW_START);
            if (id == (uint)Opcode.SW_ADDENDUMCUSTOMFW_END)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_ADDENDUMCUSTOMFW_END);
            if (id == (uint)Opcode.SW_CREATELIB_START)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CREATELIB_START);
            if (id == (uint)Opcode.SW_CREATELIB_END)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CREATELIB_END);
            if (id == (uint)Opcode.SW_EXPORTAUTOINIT_START)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_EXPORTAUTOINIT_START);
            if (id == (uint)Opcode.SW_EXPORTAUTOINIT_END)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_EXPORTAUTOINIT_END);
            if (id == (uint)Opcode.SW_GENSETTINGS_LOG)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_GENSETTINGS_LOG);
            if (id == (uint)Opcode.SW_DISCONNECTDEVICE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_DISCONNECTDEVICE);
            if (id == (uint)Opcode.SW_CREATESPEAKERBLK)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CREATESPEAKERBLK);
            if (id == (uint)Opcode.SW_LOADSPEAKERBLOCK)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_LOADSPEAKERBLOCK);
            if (id == (uint)Opcode.SW_SAVEZONEonDEVICE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SAVEZONEonDEVICE);
            if (id == (uint)Opcode.SW_CHANGEDHCPFLAG)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CHANGEDHCPFLAG);
            if (id == (uint)Opcode.SW_CLOSINGSOCKET)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CLOSINGSOCKET);
            if (id == (uint)Opcode.SW_ENTER_STATEMACHINE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_ENTER_STATEMACHINE);
            if (id == (uint)Opcode.SW_LEAVE_STATEMACHINE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_LEAVE_STATEMACHINE);
            if (id == (uint)Opcode.SW_IDENTIFICATIONERROR)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_IDENTIFICATIONERROR);
            if (id == (uint)Opcode.SW_SAVEMULTIPOINTMAP)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SAVEMULTIPOINTMAP);
            if (id == (uint)Opcode.SW_OPENULTIPOINTMAP)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_OPENULTIPOINTMAP);
            // The device-event, disconnect, connection, standby, external and manufacturing
            // opcodes from here on are the ones PostEvent turns into event text. In this chain
            // they only get their plain names for the file listing.
            if (id == (uint)Opcode.SW_DEVICEEVENT)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_DEVICEEVENT);
            if (id == (uint)Opcode.SW_DEVICEEVENT_ASYNC)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_DEVICEEVENT_ASYNC);
            if (id == (uint)Opcode.SW_DISCONNECTDEVICE_EVENT)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_DISCONNECTDEVICE_EVENT);
            if (id == (uint)Opcode.SW_SYNCDEVEVENT_END)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_SYNCDEVEVENT_END);
            if (id == (uint)Opcode.SW_EMPTYLIVE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_EMPTYLIVE);
            if (id == (uint)Opcode.SW_STANDBYDEVICE_EVENT)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_STANDBYDEVICE_EVENT);
            if (id == (uint)Opcode.SW_EXTERNALCONNECTION)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_EXTERNALCONNECTION);
            if (id == (uint)Opcode.SW_MANPROD_LEDEND)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_MANPROD_LEDEND);
            if (id == (uint)Opcode.SW_MANPROD_FINALIZEEND)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_MANPROD_FINALIZEEND);
            if (id == (uint)Opcode.SW_MANPROD_UPDATEEND)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_MANPROD_UPDATEEND);
            if (id == (uint)Opcode.SW_MANPROD_STANDBYEND)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_MANPROD_STANDBYEND);
            if (id == (uint)Opcode.SW_PERCEPTFILE)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_PERCEPTFILE);
            if (id == (uint)Opcode.SW_AMPLIFIERCHANGING)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_AMPLIFIERCHANGING);
            if (id == (uint)Opcode.SW_UPDATEFW_START)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_UPDATEFW_START);
            if (id == (uint)Opcode.SW_POST_SERVER)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_POST_SERVER);
            if (id == (uint)Opcode.SW_UPLOADFILE_SERVER)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_UPLOADFILE_SERVER);
            if (id == (uint)Opcode.SW_COMMTHREADDEATH)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_COMMTHREADDEATH);
            if (id == (uint)Opcode.SW_OSVER)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_OSVER);
            if (id == (uint)Opcode.SW_CREATECONFIGURATIONFW_END)
                return MemberInfoGetting.GetMemberName(() => Opcode.SW_CREATECONFIGURATIONFW_END);

            
            // Unknown opcodes return a single space. After the {0,50} padding in DataLogToString,
            // the line shows 50 blanks followed by the hex value in brackets.
            return " ";
        }

    }

}
