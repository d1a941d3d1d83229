/*
 * Runs multi-step device operations as callback-driven state machines. Each subclass keeps an
 * integer step in `state`, and its Process switches on it: local steps advance by direct recursive
 * calls, while steps that send a device message return and wait for a later Process call. The base
 * class arms a one-shot watchdog in Init, clears the step and timer in Stop, and in End can
 * redirect to a calling machine through its `StateMachineReturnState`. Machines chain this way:
 * the zip-file machine starts a per-device log export and names one of its own steps as the
 * export's return point.
 */
using RenmeRel.Messages;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Timers;
using static System.Net.Mime.MediaTypeNames;
using Timer = System.Timers.Timer;
using XF_CoreCommon;
using XF_CoreShared;
using System.Diagnostics;
using Xamarin.Forms;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using static RenmeRel.RenmeRelApp;
using static XF_CoreShared.Utility;
using XF_FWUpdaterSOLNEREX.Interfaces;

namespace RenmeRel.DataManager.StateMachine
{
    /// <summary>
    /// Holds the state shared by every machine: the owning app, the target device, the opcode used
    /// to tag log lines and queued messages, the current step, and the return point. Init must run
    /// before Process so the watchdog is armed; End must always close a run so the timer is dropped
    /// and the step goes back to 0.
    /// </summary>
    public class StateMachineManager
    {
        public RenmeRelApp renmerel;
        public DeviceParams device;
        public uint opcode;
        /// <summary>
        /// Current step, cast to each subclass's enum inside Process; 0 is both the first step and
        /// the idle value that Init tests.
        /// </summary>
        public int state;
        public int idx_pg;
        public int idx_lv;
        public int idx_ch;
        public bool bProcess;
        /// <summary>
        /// Return point for a redirect: an opcode of 0 means no caller to notify, so End only stops
        /// and logs.
        /// </summary>
        public StateMachineReturnState retstate;
        public Xamarin.Forms.Page ref_hWnd;
        protected Timer timer;

        public StateMachineManager(RenmeRelApp obj, DeviceParams dev, uint _opcode)
        {
            this.renmerel = obj;
            this.device = dev;
            this.opcode = _opcode;
            this.state = 0;
            this.idx_pg = 0;
            this.idx_lv = 0;
            this.idx_ch = 0;
            this.bProcess = false;
            this.timer = null;
            this.ref_hWnd = null;
            this.retstate = new StateMachineReturnState(0, 0, null);
        }

        /// <summary>
        /// Subclasses override this with a switch on `state`; the base version ignores the call, so
        /// a plain manager never advances.
        /// </summary>
        public virtual void Process(byte[] rcvd, int len) { }

        // Initialization
        public ErrorLog Init(uint whatchdog_timeout)
        {
            // Logs the start with the device serial number, or 0 when the machine has no device
            // (the DHCP and zip machines pass null).
            renmerel.logman.Log(32826u, (device != null) ? (int)device.SN : 0, 0, (byte)0, 0, 0, 0, opcode, null);

            // A nonzero step means a run is in progress; this refuses a second start rather than
            // resetting it.
            if (state != 0)
            {
                return ErrorLog.Statemachinebusy;
            }

            // Stop clears any leftover timer and indices so the new run begins at step 0 with a
            // fresh watchdog.
            Stop();
            this.bProcess = true;

            // The timer is created with AutoReset false, so it fires at most once: a machine
            // still running when it elapses ends with StatemachineTimeout.
            StartWatchDog(whatchdog_timeout);

            return ErrorLog.Success;
        }

        /// <summary>
        /// Ends a run with `err`: stops the timer, logs the result, then passes `err` to the return
        /// point if one is set. Always returns Success; the caller's outcome travels only through
        /// the redirect.
        /// </summary>
        public virtual ErrorLog End(ErrorLog err)
        {
            // Stopping first resets `state` to 0, so a later Init on this machine is not refused
            // as busy.
            Stop();

            renmerel.logman.Log(32827u, (device != null) ? (int)device.SN : 0, (uint)err, (byte)0, 0, 0, 0, opcode, null);

            // if a redirect is needed
            if (retstate.opcode > 0)
            {
                renmerel.logman.OutDebugString("... and jump to " + retstate.state.ToString("X4") + " [" + retstate.opcode.ToString("X4") + "]");

                // The redirect comes after Stop and the log, so the calling machine resumes only
                // once this one is idle.
                GoToReturnState(retstate, err);
            }

            return ErrorLog.Success;
        }

        // Sends the calling machine (a redirect of opcode > 0) to its return state with err.
        protected void GoToReturnState(StateMachineReturnState _state, ErrorLog err)
        {
            // A null state or an opcode of 0 means no caller; nothing is sent in that case.
            if (_state != null && _state.opcode > 0)
            {
                if (_state.dev != null)
                {
                    // A return state that names its own device is routed there, so a machine can
                    // resume a caller that runs on another device.
                    _state.dev.StateMachine_GoTo(_state.opcode, _state.state, (int)err);
                }
                else
                {
                    // With no device in the return state, the jump goes to this machine's own
                    // device; the DHCP and zip machines hold no device of their own.
                    device.StateMachine_GoTo(_state.opcode, _state.state, (int)err);
                }
            }
        }

        /// <summary>
        /// Creates a fresh timer for each run, with the interval given in milliseconds; for
        /// example, Init(10000) gives a ten-second limit for the whole run, not for each step.
        /// </summary>
        private void StartWatchDog(uint whatchdog_timeout)
        {
            timer = new Timer();
            timer.Interval = whatchdog_timeout;
            timer.Elapsed += new ElapsedEventHandler(Timer_Tick);
            timer.AutoReset = false;
            timer.Start();
        }
        /// <summary>
        /// A System.Timers.Timer with no synchronizing object raises Elapsed on a thread-pool
        /// thread, so End and any redirect it makes run on that thread.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Drops the timer before End; End calls Stop, which then finds no timer to stop.
            if (timer != null)
            {
                timer.Stop();
                timer = null;
            }

            End(ErrorLog.StatemachineTimeout);
        }

        /// <summary>
        /// Returns the machine to idle: no timer, `bProcess` off, step and the three indices at 0.
        /// Always returns 0.
        /// </summary>
        public int Stop()
        {
            if (timer != null)
            {
                timer.Stop();
                timer = null;
            }

            bProcess = false;
            state = 0;
            idx_pg = 0;
            idx_lv = 0;
            idx_ch = 0;

            return 0;
        }

        /// <summary>
        /// Advances one step and runs it at once on the same call stack, passing the received bytes
        /// through; for example, from step 1 it runs step 2 with the same `rcvd` and `len`.
        /// </summary>
        public void GoToNextStep(byte[] rcvd = null, int len = 0)
        {
            state++;

            Process(rcvd, len);
        }
    }

    //////////////////////
    // classes
    //////////////////////

    public class StateMachine_ChangeDHCP : StateMachineManager
    {
        /// <summary>
        /// Steps of the DHCP change; a run loops SendDHCP → RetrurnDHCP → EndLoop once for each
        /// device in `dev_list`.
        /// </summary>
        enum ChangeDHCPState
        {
            SendDHCP = 0,

            RetrurnDHCP = 1,

            DeviceConnected = 2,

            DeviceInitialized = 3,

            EndLoop = 4,

            NumState = 5,

        };

        /// <summary>
        /// Devices to change, paired by index with `bDHCP`, which holds the requested DHCP setting
        /// for each; `idx_dev` is the one in progress.
        /// </summary>
        private List<DeviceParams> dev_list;
        private List<bool> bDHCP;
        /// <summary>
        /// Indices into `dev_list` of devices whose change ended with an error, listed to the user
        /// in End.
        /// </summary>
        private List<int> device_witherror;
        private int idx_dev;
        
        /// <summary>
        /// Copy of the device address taken before the request, handed to the return parser as the
        /// expected address.
        /// </summary>
        private byte[] targetIP;
        private bool bMultiCast;

        public StateMachine_ChangeDHCP(RenmeRelApp obj, uint _opcode) : base(obj, null, _opcode)
        {
            device_witherror = new List<int>();
            targetIP = new byte[4];
        }

        /// <summary>
        /// Starts the change for each device in turn. It returns Success even when it starts
        /// nothing: no known devices, an empty list, or lists of different lengths all exit before
        /// the watchdog is armed.
        /// </summary>
        public ErrorLog Init(List<DeviceParams> _dev_list, List<bool> _bDHCP, Xamarin.Forms.Page hWnd, StateMachineReturnState _state)
        {
            ErrorLog err = ErrorLog.Success;

            this.retstate = _state;
            this.dev_list = _dev_list;
            this.bDHCP = _bDHCP;
            this.bMultiCast = false;

            this.ref_hWnd = hWnd;

            // A new list each run, so failures from an earlier run are not reported again.
            this.device_witherror = new List<int>();

            if (renmerel.devices_list.Count == 0)
            {
                return err;
            }

            if (this.dev_list.Count == 0)
            {
                return err;
            }

            if (this.dev_list.Count != this.bDHCP.Count)
            {
                return err;
            }

            // Ten-second watchdog for the whole loop; its return value is not checked.
            Init(10000);

            this.idx_dev = 0;

            // Keep-alive is turned off for every device before the first request and turned back
            // on in End, or for one device when its reply arrives.
            foreach (DeviceParams _device in this.dev_list)
            {
                _device.DisableKeepAlive(true, opcode);
            }

            // Runs SendDHCP for device 0 right away; later steps wait for replies.
            Process(null, 0);

            return err;
        }

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            ChangeDHCPState st = (ChangeDHCPState)state;

            switch (st)
            {
                case ChangeDHCPState.SendDHCP:
                    {
                        // Copies the 4-byte address before sending, because the address field
                        // itself is passed by reference to the request.
                        Array.Copy(this.dev_list[this.idx_dev].devinfo.comm_info.Address, this.targetIP, 4);

                        bool bSyncChange = false;
                        // If the request could not be queued, the machine moves straight to the
                        // reply step; when it is queued, nothing here advances `state`, and the
                        // machine waits until another Process or GoToNextStep call, or the
                        // watchdog ends it.
                        if (this.dev_list[this.idx_dev].DevMsg_SendNewAddress_Req(this.dev_list[this.idx_dev].devinfo.comm_info.Address, this.bDHCP[this.idx_dev], ref bSyncChange, ref this.bMultiCast, opcode) == ErrorLog.Msgnotqueued)
                        {
                            GoToNextStep();
                        }
                    }
                    break;


                case ChangeDHCPState.RetrurnDHCP:
                    // A reply whose first three bytes are all zero is treated as done for this
                    // device, without parsing; the len of 1 is not read by EndLoop.
                    if (rcvd[0] == (byte)0 && rcvd[1] == (byte)0 && rcvd[2] == (byte)0)
                    {
                        this.state = (int)ChangeDHCPState.EndLoop;
                        Process(null, 1);
                    }
                    else
                    {
                        ErrorLog err = ErrorLog.Success;
                        // Parses the reply against the expected address and the multicast flag
                        // that the request set.
                        err = this.dev_list[this.idx_dev].DevMsg_SendNewAddress_Return(this.bMultiCast, rcvd, len, this.targetIP, false, this.opcode, false);

                        // Wrongsender and Needtcprestart leave the step unchanged, so the machine
                        // keeps waiting for another reply on this device.
                        if (err != ErrorLog.Wrongsender && err != ErrorLog.Needtcprestart)
                        {
                            if (this.dev_list[this.idx_dev].keepalive.Disabled == true)
                            {
                                // The 200 ms pause comes before keep-alive is turned back on for
                                // this device.
                                System.Threading.Thread.Sleep(200);
                                this.dev_list[this.idx_dev].DisableKeepAlive(false, opcode);
                            }
                            this.state = (int)ChangeDHCPState.EndLoop;
                            Process();
                        }
                    }
                    break;


                // No shown step moves to DeviceConnected or DeviceInitialized; they are reached
                // only if a caller sets `state` or advances to them.
                case ChangeDHCPState.DeviceConnected:
                    {
                        this.state = (int)ChangeDHCPState.EndLoop;
                        Process();
                    }
                    break;


                case ChangeDHCPState.DeviceInitialized:
                    // Here `len` carries an error code, not a byte count, and it is passed on to
                    // the device's TCP restart handler; GoToNextStep then moves 3 → 4, into
                    // EndLoop.
                    this.dev_list[this.idx_dev].RestartTCP_Return((ErrorLog)len);
                    GoToNextStep();

                    break;


                case ChangeDHCPState.EndLoop:
                    // Moves to the next device and starts its request, or ends with Success after
                    // the last one; for example, with 3 devices, idx_dev goes 0 → 1 → 2 → 3, and 3
                    // ends the run.
                    this.idx_dev++;
                    if (this.idx_dev < this.dev_list.Count)
                    {
                        this.state = (int)ChangeDHCPState.SendDHCP;
                        Process();
                    }
                    else
                    {
                        End(ErrorLog.Success);
                    }
                    break;
            };
        }


        /// <summary>
        /// An error that is not on the last device is recorded, and the loop goes on with the next
        /// device instead of ending; only the last device, or Success, really ends the run.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            if (err != ErrorLog.Success)
            {
                // Example: with 3 devices and a timeout on idx_dev 1, idx_dev becomes 2, index 1
                // is recorded, and device 2 starts at SendDHCP.
                this.idx_dev++;
                if (this.idx_dev < this.dev_list.Count)
                {
                    device_witherror.Add(this.idx_dev - 1);
                    this.state = (int)ChangeDHCPState.SendDHCP;
                    Process();
                    return ErrorLog.Success;
                }
            }

            // Turns keep-alive back on for every device, including any left off by a failed reply.
            foreach (DeviceParams _device in this.dev_list)
            {
                _device.DisableKeepAlive(false, opcode);
            }

            renmerel.MainWin.ManProdTestUI_SetDHCPEnd();

            // The base End stops the timer, logs, and makes the redirect before the error box is
            // shown.
            base.End(err);

            // Lists each failed device by name and address, one per line, in one warning box.
            if (device_witherror.Count > 0)
            {
                string msg = "Error changing DHCP for:";
                
                foreach(int indx in device_witherror)
                {
                    // Guards against a negative index before reading `dev_list`.
                    if (indx >= 0)
                    {
                        msg = msg + "\n" + this.dev_list[indx].devinfo.Name + " (" + this.dev_list[indx].devinfo.comm_info.AddressString + ")";
                    }
                }

                renmerel.ShowMessageBox(this.ref_hWnd, MessageBoxType.Warning, MessageBoxButton.OK, msg);
            }
            
            return ErrorLog.Success;
        }
    }

    public class StateMachine_CreateLogZipFile : StateMachineManager
    {
        /// <summary>
        /// Steps of the log-zip loop: it walks `devices_list`, exports each eligible device's log
        /// and statistics into the temporary folder, and then zips the folder.
        /// </summary>
        enum CreateLogZipFileState
        {
            DeviceListLoop_Init = 0,

            GetDeviceLog = 1,

            ReturnDeviceLog = 2,

            EndSuccess = 3,

            NumState = 4,

        };

        /// <summary>
        /// `idx_i` walks `devices_list`; `bDevLogCreated` tells ReturnDeviceLog whether an export
        /// ran for that device.
        /// </summary>
        private int idx_i;
        private bool bDevLogCreated;
        private DateTime log_date;
        private DevStatisticsInfo stat_info;
        /// <summary>
        /// Serial number of the device flagged IsCurrent, passed to the zip step; 0 when no
        /// exported device is current.
        /// </summary>
        private ulong snref;

        public StateMachine_CreateLogZipFile(RenmeRelApp obj, uint _opcode) : base(obj, null, _opcode)
        {
        }

        /// <summary>
        /// Resets the loop, arms a 128-second watchdog for the whole walk, clears the temporary
        /// folder and starts at step 0; always returns Success.
        /// </summary>
        public ErrorLog Init(DateTime _log_date, StateMachineReturnState _state)
        {
            this.retstate = _state;
            this.idx_i = 0;
            this.snref = 0;
            this.bDevLogCreated = false;
            this.log_date = _log_date;
            
            Init(128000);

            // Create log path
            try
            {
                // Creates the temporary folder or empties an existing one, so the zip holds only
                // this run's files; a failure is only logged, and the loop still runs.
                if (Directory.Exists(renmerel.logman.TmpLogPath) == false)
                {
                    Directory.CreateDirectory(renmerel.logman.TmpLogPath);
                }
                else
                {
                    Utility.EmptyFolder(renmerel.logman.TmpLogPath);
                }
            }
            catch(Exception e)
            {
                renmerel.logman.OutDebugString(e.Message);
            }

            Process();

            return ErrorLog.Success;
        }
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            CreateLogZipFileState zipstate = (CreateLogZipFileState)state;

            switch (zipstate)
            {
                // An empty device list jumps straight to EndSuccess, so the zip is still created.
                case CreateLogZipFileState.DeviceListLoop_Init:
                    idx_i = 0;
                    if (renmerel.devices_list.Count > 0)
                    {
                        GoToNextStep();
                    }
                    else
                    {
                        this.state = (int)CreateLogZipFileState.EndSuccess;
                        Process();
                    }
                    break;

                case CreateLogZipFileState.GetDeviceLog:

                    DeviceParams dev;

                    // Indexes `devices_list` directly, so the list must not shrink while the loop
                    // runs.
                    dev = renmerel.devices_list[idx_i];

                    bDevLogCreated = false;

                    // A device is exported only if it is real, in standby, in rescue mode with a
                    // firmware revision that supports boot-loader logs, or incompatible only
                    // through a wrong revision.
                    if (dev.IsReal || dev.IsInStandBy || 
                        ((dev.IsInRescueMode && dev.FWRevision >= CommonDef.GetFWRevChange(RevChange.LOGonBOOTLOADER)) || 
                        (dev.IsIncompatible && dev.Inconsistent == InconsistentState.WrongRevision)))
                    {
                        this.bDevLogCreated = true;
                        if (dev.IsCurrent)
                        {
                            this.snref = dev.SN;
                        }
                        string sn_string = string.Empty;
                        Utility.CreateSNString(renmerel.devices_list[idx_i].SN, ref sn_string);

                        this.stat_info = new DevStatisticsInfo();

                        // Log file name: "fwlog_", the serial string, and the run timestamp in
                        // yyyy_MM_dd_HH_mm_ss form inside brackets, placed in the temporary
                        // folder.
                        string fullpath = "fwlog_"+ sn_string + "_[" + this.log_date.ToString("yyyy_MM_dd_HH_mm_ss") + "].log";
                        fullpath = Path.Combine(renmerel.logman.TmpLogPath, fullpath);

                        // Starts the device's own export machine with the full range (-1, -1),
                        // which in StateMachine_ExportLog.Init selects the binary format, and the
                        // shared `stat_info`. This machine's opcode and ReturnDeviceLog are handed
                        // over as the return point, so the loop resumes only when that export
                        // comes back.
                        renmerel.devices_list[idx_i].StateMachine_ExportLog_Init(fullpath, -1, -1, this.stat_info, this.ref_hWnd, opcode, (int)CreateLogZipFileState.ReturnDeviceLog);
                    }
                    else
                    {
                        // A skipped device goes to ReturnDeviceLog with `bDevLogCreated` false, so
                        // nothing is written for it and the loop only advances.
                        GoToNextStep();
                    }
                    break;

                case CreateLogZipFileState.ReturnDeviceLog:
                    // Writes the statistics XML from `stat_info`, which the device export filled
                    // in, named with the timestamp first and then the serial string.
                    if (this.bDevLogCreated == true)
                    {
                        dev = renmerel.devices_list[idx_i];

                        string sn_string = string.Empty;
                        Utility.CreateSNString(dev.SN, ref sn_string);

                        string fullpath = this.log_date.ToString("yyyy_MM_dd_HH_mm_ss") + "_" + sn_string + ".xml";
                        fullpath = Path.Combine(renmerel.logman.TmpLogPath, fullpath);

                        renmerel.CreateDeviceStatisticsLog(dev, fullpath, this.log_date, this.stat_info);
                    }

                    // The wait bar is stopped here because a redirected export leaves it running.
                    renmerel.devices_list[idx_i].waitbar.StopWaitBar();

                    idx_i++;
                    if (idx_i< renmerel.devices_list.Count)
                    {
                        this.state = (int)CreateLogZipFileState.GetDeviceLog;
                        Process();
                    }
                    else
                    {
                        // After the last device, GoToNextStep moves 2 → 3, into EndSuccess.
                        GoToNextStep();
                    }
                    break;

                case CreateLogZipFileState.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }
        }
        public override ErrorLog End(ErrorLog err)
        {
            base.End(err);

            // The zip is built after the base End, and for any error, timeout included, so a
            // partial set of logs is still packed.
            renmerel.CreateLogZipFile(this.log_date, false, this.snref); 

            return ErrorLog.Success;
        }
    }

    /// <summary>
    /// Reads a device's statistics and log entries into one file: a text report when a start and
    /// stop index are given, a binary dump of entries 0–4095 otherwise. Each entry batch is one
    /// request and reply; End closes the file and returns to any caller.
    /// </summary>
    class StateMachine_ExportLog : StateMachineManager
    {
        enum ExportlogState
        {
            GetStatistics_Req = 0,

            GetStatistics_Return = 1,

            SendCmd = 2,

            SaveOnFile = 3,

            EndSuccess = 4,

            NumState = 5,

        }

        public class InitData
        {
            public string filename;

            public InitData()
            {
            }
        }

        private InitData init_data;
        private int idx_entry;
        /// <summary>
        /// Inclusive upper bound on `idx_entry`; a new batch is requested only while `idx_entry` is
        /// at or below it.
        /// </summary>
        private int idx_stop;
        private int idx_session;
        /// <summary>
        /// True for the text format; End then also opens the file in an editor.
        /// </summary>
        private bool bClearFile;
        private System.IO.FileStream fp;
        private BinaryWriter bw;
        private StreamWriter tw;
        private DevStatisticsInfo stat_info;

        public StateMachine_ExportLog(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
        {
            this.init_data = new InitData();
            this.idx_entry = 0;
            this.idx_session = 0;
            this.fp = null;
            this.bw = null;
            this.tw = null;
            this.bClearFile = false;
        }

        /// <summary>
        /// Writes the file header and starts the request loop, or returns early with a redirect to
        /// `_state` when the device cannot be exported.
        /// </summary>
        public ErrorLog Init(string filename, int iStart, int iStop, DevStatisticsInfo _stat_info, Page hWnd, StateMachineReturnState _state)
        {
            ErrorLog err = ErrorLog.Success;

            this.ref_hWnd = hWnd;

            // STA and BRC devices are skipped with Success; a calling machine such as the zip
            // loop is sent straight to its return state.
            if (device.Gender == DeviceGender.STA)
            {
                GoToReturnState(_state, err);
                return err;
            }

            if (device.Gender == DeviceGender.BRC)
            {
                GoToReturnState(_state, err);
                return err;
            }

            // Old firmware on a real device gets a warning, and the caller is released with
            // Interruptedbytheuser; the watchdog is never armed in this path.
            if (device.IsReal && device.FWRevision < CommonDef.GetFWRevChange(RevChange.EXPORTDSPLOG))
            {
                renmerel.ShowMessageBox(this.ref_hWnd, MessageBoxType.Warning, MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.pleaseupgradetheFWtointerroghespysettings));
                err = ErrorLog.Interruptedbytheuser;
                GoToReturnState(_state, err);
                return err;
            }

            // `retstate` is set only after Init, so the early exits above notify `_state` directly
            // rather than through End.
            Init(10000);
            this.retstate = _state;

            this.init_data.filename = filename;

            // A caller's statistics object is filled in place, so the zip loop can read the
            // results after the redirect.
            if (_stat_info != null)
            {
                this.stat_info = _stat_info;
            }
            else
            {
                this.stat_info = new DevStatisticsInfo();
            }

            this.idx_session = 0;

            device.waitbar.IsMarquee = false;
            device.waitbar.Value = 0;
            device.waitbar.IsEnabled = true;

            this.fp = null;
            this.bw = null;
            this.tw = null;
            this.bClearFile = false;

            bool bStart = false;

            // Both indices must differ from -1 for text mode; one -1 alone selects the binary
            // format.
            if ((iStart != -1)&& (iStop != -1))
            {
                try
                {
                    // FileMode.Create truncates any existing file of that name.
                    fp = new FileStream(init_data.filename, FileMode.Create, FileAccess.Write);
                    if (fp != null)
                    {
                        tw = new StreamWriter(fp);
                        if (tw != null)
                        {
                            tw.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss"));
                            tw.WriteLine();

                            // SW version
                            tw.WriteLine("SW ver: " + renmerel.SWVersion.Major + "." + renmerel.SWVersion.Minor + "." + renmerel.SWVersion.Build + "." + renmerel.SWVersion.Revision);

                            // Device SN
                            string str = string.Empty;
                            Utility.CreateSNString(this.device.SN, ref str);
                            tw.WriteLine("SN: " + str);

                            if (this.device.ID >= 0)
                                tw.WriteLine("ID: 0x" + device.ID.ToString("X2"));

                            // Device Name
                            tw.WriteLine("Name: " + device.devinfo.Name);

                            // Device Manufacturer ID
                            tw.WriteLine("ID man: 0x" + device.devinfo.boardInfo.manufacturer_id.ToString("X4"));

                            // Device Firmware
                            str = Utility.GetFirmwareString(device.devinfo.fwInfo.type) + " [ID 0x" + ((int)device.devinfo.fwInfo.type).ToString("X2") + "]";
                            tw.WriteLine("FW ver: " + device.devinfo.fwInfo.version.Major + "." + device.devinfo.fwInfo.version.Minor + "." + device.devinfo.fwInfo.version.Build + "." + device.devinfo.fwInfo.version.Revision + "  Type: " + str);

                            if (device.devinfo.fwInfo.type == FWType.Bootloader)
                            {
                                // Device Firmware Target
                                str = Utility.GetFirmwareString(device.devinfo.fwInfo.target[0].type) + " [ID 0x" + ((int)device.devinfo.fwInfo.target[0].type).ToString("X2") + "]";
                                tw.WriteLine("Target rev: " + device.devinfo.fwInfo.target[0].rev + "  Type: " + str);
                                if (device.devinfo.fwInfo.target[1].type != FWType.Unknown)
                                {
                                    str = Utility.GetFirmwareString(device.devinfo.fwInfo.target[1].type) + " [ID 0x" + ((int)device.devinfo.fwInfo.target[1].type).ToString("X2") + "]";
                                    tw.WriteLine("Target 2 rev: " + device.devinfo.fwInfo.target[1].rev + "  Type: " + str);
                                }
                            }
                            else
                            {
                                tw.WriteLine("BL rev: " + device.devinfo.fwInfo.bootloader_rev);
                            }

                            // Device Software Status
                            tw.Write("SW Status: " + device.devinfo.Gender + " - ");
                            tw.Write(device.devinfo.Inconsistent + " - ");
                            tw.Write(device.devinfo.IsSync ? "Sync" : "NOT Sync");
                            tw.WriteLine(device.IsStreaming ? " - Streaming ON" : " - Streaming OFF");
                            tw.Write("IP: " + device.devinfo.comm_info.AddressString);
                            tw.WriteLine(device.devinfo.comm_info.bUseDHCP ? " - DHCP ON" : " - DHCP OFF");
                            str = string.Empty;
                            Utility.CreateMACString(device.devinfo.comm_info.macaddress, ref str);
                            tw.WriteLine("MAC: " + str);

                            if (this.device.ID >= 0)
                            {
                                tw.Write("SampleRate: " + this.device.GetSampleRate(FSSRGet.Total).ToString());
                                tw.WriteLine(" FrameSize: " + this.device.GetFrameSize(FSSRGet.Total).ToString());
                            }

                            str = string.Empty;
                            double tmp = 0d;
                            renmerel.GetDeviceTempString(device.devinfo.state.curr_temp, ref str, ref tmp);
                            if (str != string.Empty)
                                tw.WriteLine("Temp: " + str);

                            // Example: a cpu_load of 457 is truncated to 45 and printed as
                            // "45.0%"; the binary header below stores 45.7.
                            tw.WriteLine("CPU Load: " + ((int)(device.devinfo.state.cpu_load / 10)).ToString("N1") + "%");
                            tw.WriteLine();

                            bStart = true;
                        }
                    }
                }
                catch
                {
                    ;
                }

                // Text mode exports the caller's own entry range, iStart to iStop inclusive.
                this.bClearFile = true;
                this.idx_entry = iStart;
                this.idx_stop = iStop;
            }
            else
            {
                try
                {
                    fp = new FileStream(init_data.filename, FileMode.Create, FileAccess.Write);
                    if (fp != null)
                    {
                        bw = new BinaryWriter(fp);
                        if (bw != null)
                        {
                            // SW version
                            bw.Write(renmerel.SWVersion.Major);
                            bw.Write(renmerel.SWVersion.Minor);
                            bw.Write(renmerel.SWVersion.Build);
                            bw.Write(renmerel.SWVersion.Revision);

                            bw.Write(System.DateTime.Now.Ticks);

                            // The binary header is a fixed sequence of writes, so any reader must
                            // follow this exact order and these types; adding or moving a field
                            // changes the layout.
                            bw.Write(device.SN);

                            bw.Write(device.ID);

                            // The name is cut or padded with '\0' to DSPNAME_MAXLEN characters, so
                            // it always takes the same number of characters.
                            char[] chname = new char[CommonDef.DSPNAME_MAXLEN];
                            char[] tmp = device.devinfo.Name.ToCharArray();
                            int min_len = Math.Min(chname.Length, tmp.Length);
                            Array.Copy(tmp, chname, min_len);
                            bw.Write(chname);

                            bw.Write(device.devinfo.boardInfo.manufacturer_id);


                            bw.Write(device.devinfo.fwInfo.version.Major);
                            bw.Write(device.devinfo.fwInfo.version.Minor);
                            bw.Write(device.devinfo.fwInfo.version.Build);
                            bw.Write(device.devinfo.fwInfo.version.Revision);
                            bw.Write((int)device.FWType);
                            bw.Write((int)device.devinfo.fwInfo.target[0].type);
                            bw.Write(device.devinfo.fwInfo.target[0].rev);
                            bw.Write((int)device.devinfo.fwInfo.target[1].type);
                            bw.Write(device.devinfo.fwInfo.target[1].rev);

                            bw.Write(device.devinfo.fwInfo.bootloader_rev);

                            bw.Write((int)device.devinfo.Gender);
                            bw.Write((int)device.devinfo.Inconsistent);
                            bw.Write(device.devinfo.IsSync ? (int)1 : (int)0);
                           
                            bw.Write(device.IsStreaming? (int)1 : (int)0);
                            // BinaryWriter writes a string with a length prefix, so this field,
                            // unlike the name, varies in size.
                            bw.Write(device.devinfo.comm_info.AddressString);
                            bw.Write(device.devinfo.comm_info.bUseDHCP? (int)1 : (int)0);
                            bw.Write(device.devinfo.comm_info.macaddress);
                            

                            bw.Write(device.GetSampleRate(FSSRGet.Total));
                            bw.Write(device.GetFrameSize(FSSRGet.Total));

                            bw.Write(device.devinfo.state.curr_temp);
                            bw.Write((double)device.devinfo.state.cpu_load/10);

                            bStart = true;
                        }
                    }
                }
                catch (Exception exc)
                {
                    renmerel.logman.OutDebugString(exc.Message);
                    renmerel.ShowMessageBox(this.ref_hWnd, MessageBoxType.Error, MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.DsoError));
                }


                this.idx_entry = 0;
                // The binary dump covers entries 0 to 4095.
                this.idx_stop = (ushort)((4*1024)-1);
            }

            // `bStart` is set only once a whole header was written; any exception leaves it false.
            if (bStart == true)
            {
                Process();
            }
            else
            {
                // On failure, closes whatever writer opened and ends with Interruptedbytheuser;
                // clearing `bClearFile` first keeps End from opening an editor on a broken file.
                try
                {
                    if (bw != null)
                        bw.Close();
                    if (tw != null)
                        tw.Close();
                    if (fp != null)
                        fp.Close();
                }
                catch (Exception exc)
                {
                    renmerel.logman.OutDebugString(exc.Message);
                }

                err = ErrorLog.Interruptedbytheuser;
                this.bClearFile = false;
                End(err);
            }

            return err;
        }


        public override void Process(byte[] rcvd = null, int len = 0)
        {
            ExportlogState exportstate = (ExportlogState)state;

            switch (exportstate)
            {
                // Steps outside the enum are ignored.
                default:
                    break;


                // Firmware older than the LOGSTATISTICS revision skips to the return step with no
                // bytes; that step then parses nothing and moves on to the entry requests.
                case ExportlogState.GetStatistics_Req:
                    // Check FW compatibility
                    if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.LOGSTATISTICS))
                    {
                        byte[] Buf = null;
                        int index = 0;
                        int usedlen = 0;
                        // Requests statistics starting at session `idx_session`, then waits for
                        // the reply.
                        MsgFactory.Create_GetStatistics(device.FWRevision, idx_session, ref Buf, ref index, ref usedlen);

                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, Buf, index, usedlen, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false));
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;

                case ExportlogState.GetStatistics_Return:
                    {
                        bool bSendReq = false;
                        if ((rcvd != null) && (len > 0))
                        {
                            MsgParser.Parse_GetStatistics(rcvd, len, this.stat_info, device.extHWctr.IsValid);
                            // Sessions are read ten at a time: with nSes 25, requests go at 0, 10
                            // and 20, and after the third, 30 ≥ 25 ends the loop.
                            this.idx_session += 10;
                            if ((this.stat_info.nSes > 0) && (this.idx_session < this.stat_info.nSes))
                            {
                                bSendReq = true;
                            }
                            else if (this.bClearFile == true)
                            {
                                // The statistics are written only after the last block, as text or
                                // in binary, depending on the format chosen in Init.
                                tw.WriteLine();

                                string str = string.Empty;
                                GetTextStatistics(stat_info, "\n", true, ref str);

                                tw.WriteLine(str);
                            }
                            else
                            {
                                this.stat_info.SaveInFile(this.bw);
                            }
                        }

                        if (bSendReq == true)
                        {
                            state = (int)ExportlogState.GetStatistics_Req;
                            Process();
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;


                // Requests the batch of entries that starts at `idx_entry`, then waits; the reply
                // is expected at SaveOnFile.
                case ExportlogState.SendCmd:
                    {
                        byte[] Buf = null;
                        int index = 0;
                        int usedlen = 0;

                        MsgFactory.Create_GetLogEntry(this.idx_entry, ref Buf, ref index, ref usedlen);

                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, Buf, index, usedlen, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false));
                    }
                    break;


                case ExportlogState.SaveOnFile:
                    {
                        // One reply holds at most 12 entries; the parser fills these prebuilt
                        // slots.
                        DevLogEntryInfo[] entry = new DevLogEntryInfo[12];
                        
                        for(int i=0; i<12; i++)
                        {
                            entry[i] = new DevLogEntryInfo();
                        }

                        MsgParser.Parse_GetLogEntry(rcvd, len, entry);

                        // Progress is measured against 4096 entries in both formats; for example,
                        // idx_entry 1200 gives about 29.3%.
                        device.waitbar.Value = (double)this.idx_entry * 100 / 4096;

                        bool bExit = false;
                        for (int i = 0; i < 12; i++)
                        {
                            // The first invalid entry marks the end of the device's log and stops
                            // the export after this batch.
                            if (!entry[i].bValid)
                            {
                                bExit = true;
                                break;
                            }

                            if (this.bClearFile == true)
                            {
                                string str = string.Empty;
                                GetTextEntry(this.idx_entry + i, entry[i], "\t", ref str);
                                tw.WriteLine(str);
                            }
                            else
                            {
                                entry[i].SaveInFile(this.bw);
                            }
                        }

                        // The index advances by a full batch even when the batch ended early; the
                        // early exit below makes that harmless.
                        this.idx_entry += 12;

                        if (bExit == true)
                        {
                            GoToNextStep();
                        }
                        else if (this.idx_entry <= idx_stop)
                        {
                            // In binary mode, batches start at 0, 12, … 4092, since 4092 ≤ 4095,
                            // and the next value, 4104, ends the loop.
                            state = (int)ExportlogState.SendCmd;
                            Process();
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;


                case ExportlogState.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }
        }


        /// <summary>
        /// Closes the file, opens a text report for viewing, then runs the base End for the timer,
        /// the log and the redirect; returns `err` unchanged.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            // Only a run with no caller stops its own wait bar; with a caller, such as the zip
            // loop, the caller stops it.
            if (this.retstate.opcode == 0)
            {
                device.waitbar.StopWaitBar();
            }

            try
            {
                // Closing a writer also closes its FileStream; closing `fp` again afterwards has
                // no further effect.
                if (bw != null)
                    bw.Close();
                if (tw != null)
                    tw.Close();
                if (fp != null)
                    fp.Close();
            }
            catch (Exception exc)
            {
                renmerel.logman.OutDebugString(exc.Message);
            }

            if (bClearFile == true)
            {
                bool bOpened = false;
                // Looks for Notepad++ in the 32-bit, then the 64-bit Program Files folder, with
                // the path quoted for spaces, and falls back to the Windows Notepad.
                if (System.IO.File.Exists("C:\\Program Files (x86)\\Notepad++\\notepad++.exe"))
                {
                    bOpened = true;
                    System.Diagnostics.Process.Start("C:\\Program Files (x86)\\Notepad++\\notepad++.exe", "\"" + this.init_data.filename + "\"");
                }
                if (bOpened == false && System.IO.File.Exists("C:\\Program Files\\Notepad++\\notepad++.exe"))
                {
                    bOpened = true;
                    System.Diagnostics.Process.Start("C:\\Program Files\\Notepad++\\notepad++.exe", "\"" + this.init_data.filename + "\"");
                }
                if (bOpened == false)
                {
                    System.Diagnostics.Process.Start("C:\\windows\\notepad.exe", this.init_data.filename);
                }
            }

            // The redirect happens last, after the file is closed, so a caller such as the zip
            // loop can read the file at once.
            base.End(err);

            return err;
        }
    }
}
