/*
 * Forwards logging calls to the shared LogManager singleton and turns some entries into a one-line
 * status message for the main window. The full Log overload records the entry, packs its fields
 * into a LogData and passes it to PostEvent. PostEvent builds text only for device open/close and
 * TCP plug events and returns early for any other opcode. The four-argument overload ending in a
 * path string never reaches PostEvent.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Xml.Serialization;
using Xamarin.Essentials;
using Xamarin.Forms;

using XF_CoreShared;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;

namespace RenmeRel
{
    /// <summary>
    /// A Wrapper that brings the Logger into this assembly... it also contains an event sink
    /// that updates the GUI of log related events.
    /// </summary>
    public class LogManagerWrapper
    {
        /// <summary>
        /// Just a simple wrapper class at this point... wondering if this
        /// is useful in itself, since it leaves this AssemblyClass next to
        /// PlatformXFiOSRenmeRel using LogManager from XF_CoreShared 
        /// </summary>
        public LogManager logman = null;
        public RenmeRelApp renmerel = null;

        public LogManagerWrapper(RenmeRelApp obj)
        {
            LogManager.SW_APPDATA = "SOLNEREX/Updater"; // For separate file structures per app
            logman = LogManager.Instance;
            this.renmerel = obj;
        }

        public string AppDataFolder { get { return logman.AppDataFolder; } }
        public string TmpLogPath { get { return logman.TmpLogPath; } }
        public string LogPath { get { return logman.LogPath; } }
        public void EnableLog(Boolean enable)
        {
           logman.EnableLog(enable);
        }
        public void OutDebugString(String str, Boolean bFromLOGFunct = false)
        {
             logman.OutDebugString(str, bFromLOGFunct);
        }
        public bool Log(uint opcode, int ID, uint ret, string path)
        {
            // Passes the same defaults the other overload declares, but only logs and posts no UI
            // event.
            return logman.Log(opcode, ID, ret, 255, 0, null, 0, null, path, null);
        }
        public Boolean Log(uint opcode, int ID, uint ret, byte count_val = 255, int lv = 0, object ch = null, int wParam = 0, object lParam = null, string path = null, byte[] data = null)
        {
            bool retcode = logman.Log(opcode, ID, ret, count_val, lv, ch, wParam, lParam, path, data);

            // Build calling structure
            LogData eventargtmp = new LogData();
            eventargtmp.timestamp = DateTime.Now.ToFileTime();
            eventargtmp.opcode = opcode;
            eventargtmp.ID = ID;
            eventargtmp.ret = ret;
            eventargtmp.wParam = wParam;
            // A null lParam becomes a boxed int 0. PostEvent can unbox that as int for TCP events,
            // but it never passes the is-uint test for open/close events.
            eventargtmp.lParam = lParam == null ? (object)0 : lParam;
            
            if (path != null)
            {
                path.Trim('\0');
                char[] path_buf = path.ToCharArray();
                // The path is cut to the 261-char buffer. Unused chars stay '\0', which PostEvent
                // relies on when testing path[0] and trimming the name.
                int tocopy = Math.Min(path_buf.Length, eventargtmp.path.Length);
                Array.Copy(path_buf, eventargtmp.path, tocopy);
            }

            PostEvent(eventargtmp);
            return retcode;
        }
        public class ThemeLogEvent
        {
            /// <summary>
            /// ARGB hex strings handed to the main window as the status-line colour.
            /// </summary>
            public const string DEVICE_ASYNC_EVENT = "#FFDDDDDD";
            public const string DEVICE_EVENT = "#FFDDDDDD";
            public const string FAULT = "#FFFF5151";
            public const string SW_EVENT = "#FFDDDDDD";
        }
        private class LogData
        {
            public long timestamp;
            public uint opcode;
            public Int32 ID;
            public uint ret;
            public int wParam;
            public object lParam;
            public char[] path;
            public LogData()
            {
                path = new char[261];
            }
        }
        private void PostEvent(LogData log)
        {
            // Build a string (ststus line at top of UI on all pages)
            string stringa = string.Empty;
            DateTime local_time = DateTime.Now;
            string color = ThemeLogEvent.DEVICE_EVENT;

            if (log.opcode == (uint)(OPC.OPEN_DEVICE) || log.opcode == (uint)(OPC.CLOSE_DEVICE))
            {
                // Only an lParam boxed as uint and equal to GET_DEVONOFF_INFO_EX produces text.
                // Any other lParam leaves the string empty, and it is still posted with the
                // current time.
                if (log.lParam is uint && (uint)log.lParam == (uint)DevOpcode.GET_DEVONOFF_INFO_EX)
                {
                    color = ThemeLogEvent.DEVICE_EVENT;
                    local_time = DateTime.FromFileTime(log.timestamp);
                    string sns = string.Empty;

                    // The 32-bit ID fills the low four bytes of an 8-byte buffer and the high four
                    // stay zero. On a little-endian machine the serial is the ID read as unsigned,
                    // e.g. ID -1 gives 0xFFFFFFFF. A device found by that serial replaces the
                    // formatted serial with its display name.
                    byte[] mem1a = BitConverter.GetBytes(log.ID);
                    byte[] lstmp = new byte[8];
                    Array.Copy(mem1a, 0, lstmp, 0, 4);
                    ulong ser = BitConverter.ToUInt64(lstmp, 0);
                    if (ser > 0)
                    {
                        Utility.CreateSNString(ser, ref sns /* for U.S.:reverse... */);
                        var dev = renmerel.GetDeviceFromSN(ser);
                        if (dev != null)
                        {
                            sns = dev.Name;
                        }
                    }
                    if (log.opcode == (uint)(OPC.OPEN_DEVICE))
                    {
                        stringa += "Updating " + sns + "...";
                    }
                    else
                    {
                        if (log.ret == (uint)ErrorLog.Success)
                            stringa += renmerel.lang.GetLabel(LabelID.Updater_SystemMessageSU);
                        else
                        {
                            // The failure code is shown as at least four hex digits, e.g. ret 26
                            // gives "[Code 0x001A]".
                            stringa += renmerel.lang.GetLabel(LabelID.Updater_SystemMessagePU) + " [Code 0x" + log.ret.ToString("X4") + "]";
                        }
                    }
                }
            }
            else if (log.opcode == (uint)(OPC.PLUGGING_TCP))
            {
                color = ThemeLogEvent.DEVICE_EVENT;
                local_time = DateTime.FromFileTime(log.timestamp);
                // Unboxing throws unless lParam holds an int. lParam supplies the low 32 bits of
                // the serial and wParam the high 32 bits.
                byte[] mem1a = BitConverter.GetBytes((int)log.lParam);
                byte[] mem1b = BitConverter.GetBytes(log.wParam);
                byte[] lstmp = new byte[8];
                Array.Copy(mem1a, 0, lstmp, 0, 4);
                Array.Copy(mem1b, 0, lstmp, 4, 4);
                ulong ser = BitConverter.ToUInt64(lstmp, 0);

                string sns = string.Empty;
                // Only a zero ret with a non-zero serial produces text; otherwise an empty string
                // is posted.
                if (log.ret == 0x0000 && ser > 0)
                {
                    Utility.CreateSNString(ser, ref sns /* for U.S.:reverse... */);
                    // The IPv4 address is read from ID lowest byte first, so ID 0x0100A8C0 prints
                    // as 192.168.0.1. An empty path buffer puts the serial first; otherwise the
                    // passed name leads and the serial follows.
                    if (log.path[0] == '\0')
                        stringa += sns + ": Connected (ip: " + (log.ID & 0xFF).ToString() + "." + ((log.ID >> 8) & 0xFF).ToString() + "." + ((log.ID >> 16) & 0xFF).ToString() + "." + ((log.ID >> 24) & 0xFF).ToString() + ")";
                    else
                    {
                        string name = new string(log.path);
                        name = name.Trim('\0');
                        stringa += name + ": Connected (ip: " + (log.ID & 0xFF).ToString() + "." + ((log.ID >> 8) & 0xFF).ToString() + "." + ((log.ID >> 16) & 0xFF).ToString() + "." + ((log.ID >> 24) & 0xFF).ToString() + "; SN: " + sns + ")";
                    }
                }
            }
            else
                return;

            // queue a task to update the UI, which usually happens when actual comm is processed...
            Device.BeginInvokeOnMainThread(() =>
            {
                // MainWin is checked when the queued action runs on the main thread, not when it
                // is queued.
                if (renmerel.MainWin != null)
                {
                    renmerel.MainWin.NewEvent(local_time, stringa, color);
                }
            });
        }
    }
}
