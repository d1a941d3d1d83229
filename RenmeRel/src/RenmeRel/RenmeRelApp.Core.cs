/*
 * Runs the application side of the device tool: settings, logging, the product library and a
 * communication core that every request to a device is posted to. Outgoing calls from devices and
 * state machines become core messages keyed by the device's hash code (its handle) and a state
 * machine opcode. Core replies come back on the main thread through OnCoreMessage, which finds the
 * device by handle and hands the message to its parser or state machine. Discovery creates or
 * refreshes DeviceParams objects and connects each one; the connection result then starts
 * GetInitInfo, resumes a state machine or runs a queued ConnectAndThen action. The file also holds
 * the entry points for firmware updates, the server checks, speaker serial checks and log export.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml;
using XF_CoreCommon;
using XF_CoreShared;
using XF_CoreMessages;
using XF_RenmeRelCommunication;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.Interfaces;
using XF_FWUpdaterSOLNEREX.DataManager;
using RenmeRel.DataManager.StateMachine;
using Page = Xamarin.Forms.Page;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using DiscoveryMode = XF_CoreCommon.DiscoveryMode;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;

namespace RenmeRel
{
    public partial class RenmeRelApp
    {
        #region Members
        /// <summary>
        /// Null until the App sets it; each UI call below checks it first, and ShowMessageBox falls
        /// back to the platform IMessageBox service while it is null.
        /// </summary>
        public MainPage MainWin;
        public LanguageManager lang;
        public LogManagerWrapper logman;
        public GeneralSWSettingsManager swsettings;
        public AdminSettingsManager admin;
        public MockManager mock;
        public XF_FWUpdaterSOLNEREX.DataManager.NetworkAdapterManager adapter;
        public Manufacturer man;
        public LicenceManager licence;
        public ProductManager library;
        public GroupsManager groups_manager;
        public NetworkInfoMan network_info;
        public KeepAliveParamsMan keepalive_params;

        /// <summary>
        /// GetDeviceFromHandle searches this list for every core message, so a device that is not
        /// in it gets no replies, connection results or keep-alive data delivered.
        /// </summary>
        public List<DeviceParams> devices_list;
        /// <summary>
        /// Set to firstnull_params by the constructor, and SetCurrentDevice turns null into
        /// firstnull_params, so this is never null once construction ends.
        /// </summary>
        public DeviceParams CurrentDevice;
        /// <summary>
        /// Created with DeviceGender.Fake and never added to devices_list, so core messages
        /// carrying its handle find no device and are dropped.
        /// </summary>
        public DeviceParams firstnull_params;                   // current device when none is selected

        public DiscoveryDevParams discovery_params;
        public List<DeviceInfo> discovery_prelist;
        public InitDevParams initconfig_params;
        public List<DeviceParams> finalized_onclosing_list;
        /// <summary>
        /// UpdateFirmware_EndOperations removes a device from this list when its update ends with
        /// bNotifyEnd true.
        /// </summary>
        public List<DeviceParams> updfw_list;
        public string fwlib_path;                               // firmware library folder

        /// <summary>
        /// Its opcode is the device opcode SET_DHCP rather than one of the 0xE0xx values;
        /// OnConnectionEnded compares connection results with it, and StateMachine_GoTo and
        /// StateMachine_ChangeDHCP_RcvdMessage resume it.
        /// </summary>
        public StateMachine_ChangeDHCP sm_ChangeDHCP;
        public StateMachine_ResolvesConflicts sm_ResolvesConflicts;
        /// <summary>
        /// Reached only through CreateLogFile and StateMachine_GoTo.
        /// </summary>
        StateMachine_CreateLogZipFile sm_CreateLogZipFile;

        public int curr_solnerex_hwfixval;
        public SOLNEREXModel curr_solnerex_original_type;
        public SOLNEREXModel curr_solnerex_actual_type;
        public GotoTaskLogStatus GotoStatus;

        // Server addresses; settings.xml <Server External=".." Internal=".."/> overrides them
        public string ServerURL_External = "http://fwdb.example";
        public string ServerURL_Internal = "https://intranet.example";

        // Block order of the 20 tab positions saved in device files (as DeviceParams.CreateBlockList)
        ApplicationTab[] list_block_fwNOS = BlockList(ApplicationTab.gainin, ApplicationTab.gainout, ApplicationTab.delayin, ApplicationTab.delayout,
            ApplicationTab.compressor, ApplicationTab.limiter, ApplicationTab.multilim, ApplicationTab.firout, ApplicationTab.eqin1, ApplicationTab.eqout1,
            ApplicationTab.eqout2, ApplicationTab.xover, ApplicationTab.mixer, ApplicationTab.eqdyn, ApplicationTab.outmodule, ApplicationTab.percept);
        /// <summary>
        /// Twelve entries, so BlockList leaves slots 12 to 19 as other.
        /// </summary>
        ApplicationTab[] list_block_fwSOLNEREX_Spk = BlockList(ApplicationTab.gainin, ApplicationTab.gainout, ApplicationTab.delayin, ApplicationTab.delayout,
            ApplicationTab.limiter, ApplicationTab.firin, ApplicationTab.eqin1, ApplicationTab.eqin2, ApplicationTab.eqout1, ApplicationTab.xover,
            ApplicationTab.mixer, ApplicationTab.outmodule);
        /// <summary>
        /// Same order as the list above without eqin2: eleven entries, with slots 11 to 19 left as
        /// other.
        /// </summary>
        ApplicationTab[] list_block_fwSOLNEREX_Sub = BlockList(ApplicationTab.gainin, ApplicationTab.gainout, ApplicationTab.delayin, ApplicationTab.delayout,
            ApplicationTab.limiter, ApplicationTab.firin, ApplicationTab.eqin1, ApplicationTab.eqout1, ApplicationTab.xover, ApplicationTab.mixer,
            ApplicationTab.outmodule);

        /// <summary>
        /// Started in the constructor; every Enqueue, discovery and network method below posts
        /// through it, and its CoreEvent is the only path by which replies come back.
        /// </summary>
        RenmeRelCommClass comm;
        /// <summary>
        /// The action queued for each device by ConnectAndThen, keyed by the DeviceParams instance;
        /// OnConnectionEnded reads and removes it. A second ConnectAndThen before the result
        /// arrives replaces the first action.
        /// </summary>
        Dictionary<DeviceParams, ConnectAndThenEnum> connect_then;
        /// <summary>
        /// Differs from the device machines' opcodes (0xE001 to 0xE015 and 0xE031) and from 0xE020
        /// and 0xE021 used here, which lets OnConnectionEnded tell ConnectAndThen connections
        /// apart.
        /// </summary>
        const uint CONNECTANDTHEN_OPCODE = 0xE022;

        /// <summary>
        /// Filled once in the constructor from the assembly's file version.
        /// </summary>
        public VersType SWVersion { get; private set; }
        public VersType SWver { get { return SWVersion; } }
        /// <summary>
        /// The revision cast to int; Math.Max in the constructor keeps it at 0 or above.
        /// </summary>
        public int SWRevision { get { return (int)SWVersion.Revision; } }
        /// <summary>
        /// Every EnqueueMsg records it as lv_curr and uses it as the destination when no live
        /// memory is given; IsLiveMemEmpty reports every other live memory as empty.
        /// </summary>
        public int CurrLiveMem { get; set; }
        public int CurrLiveAudio { get; set; }
        public int CurrChannel { get; set; }
        public ApplicationTab CurrTab { get; set; } = ApplicationTab.other;
        /// <summary>
        /// Replaced as a whole by CreateMultiSelChannelList, never edited in place.
        /// </summary>
        public List<int> ChannelSelList { get; private set; } = new List<int>();
        public bool MixerObjInputIsValid { get; set; } = true;
        /// <summary>
        /// Written only by CheckServerConnection and passed on to PostServer.
        /// </summary>
        public bool ServerON { get; private set; }
        public List<GroupParams> GroupsList { get { return groups_manager.GroupsList; } }
        /// <summary>
        /// The same list object as discovery_params.discoveredSN; DiscoveryDevice replaces
        /// discovery_params, so a reference kept from before a new discovery still points at the
        /// old list.
        /// </summary>
        public List<ulong> DiscoveryParams_SNList { get { return discovery_params.discoveredSN; } }
        #endregion

        #region Construction
        /// <summary>
        /// Everything MainPage reads is ready when this returns; MainWin is set by the App once the
        /// page exists. The communication core starts here and the adapter choice gives it the
        /// network address.
        /// </summary>
        public RenmeRelApp()
        {
            // When no IPath service is registered, Get yields null and the roaming
            // application-data folder is used instead.
            IPath path = Xamarin.Forms.DependencyService.Get<IPath>();
            string appdata = (path != null) ? path.getLibraryPath() : Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Logging and the settings are created before anything else because ReadServerSettings
            // and fwlib_path below both read logman.AppDataFolder.
            LogManager.Create(appdata);
            logman = new LogManagerWrapper(this);
            GeneralSWSettingsManager.Create(appdata);
            swsettings = GeneralSWSettingsManager.Instance;
            lang = LanguageManager.Instance;
            admin = AdminSettingsManager.Instance;
            mock = MockManager.Instance;
            // Falls back to Manufacturer.Instance when the list has no entry with this
            // manufacturer ID, so man is set either way.
            man = ManufacturerList.Instance.list.Find(m => m.ID == WCommon.MANID.SOLNEREX) ?? Manufacturer.Instance;
            licence = new LicenceManager();

            // Version throws on a file version that is not dotted numbers; a version with fewer
            // than four parts gives -1 for Build or Revision.
            Version v = new Version(FileVersionInfo.GetVersionInfo(typeof(RenmeRelApp).Assembly.Location).FileVersion);
            SWVersion = new VersType();
            SWVersion.Major = (uint)v.Major;
            SWVersion.Minor = (uint)v.Minor;
            // Math.Max turns the -1 of a missing part into 0: a file version "2.1" gives 2.1.0.0.
            SWVersion.Build = (uint)Math.Max(0, v.Build);
            SWVersion.Revision = (uint)Math.Max(0, v.Revision);

            devices_list = new List<DeviceParams>();
            discovery_prelist = new List<DeviceInfo>();
            finalized_onclosing_list = new List<DeviceParams>();
            updfw_list = new List<DeviceParams>();
            connect_then = new Dictionary<DeviceParams, ConnectAndThenEnum>();
            discovery_params = new DiscoveryDevParams(WCommon.DiscoveryMode.All, false, 0);
            initconfig_params = new InitDevParams();
            keepalive_params = new KeepAliveParamsMan();
            network_info = new NetworkInfoMan();
            groups_manager = new GroupsManager(this);

            // CheckNewFWVersion scans this folder for candidate firmware files.
            fwlib_path = Path.Combine(logman.AppDataFolder, "FWLibrary");
            // A failure is only logged; CheckNewFWVersion checks Directory.Exists before it reads
            // the folder.
            try
            {
                Directory.CreateDirectory(fwlib_path);
            }
            catch (Exception e)
            {
                logman.OutDebugString(e.Message);
            }
            // Must run after logman exists, since it reads settings.xml from the app data folder.
            ReadServerSettings();

            // The three application machines are built before any device, so StateMachine_GoTo can
            // resume them as soon as core messages start to arrive.
            sm_ChangeDHCP = new StateMachine_ChangeDHCP(this, (uint)WCommon.DevOpcode.SET_DHCP);
            sm_CreateLogZipFile = new StateMachine_CreateLogZipFile(this, 0xE020);
            sm_ResolvesConflicts = new StateMachine_ResolvesConflicts(this, 0xE021);

            library = new ProductManager(this);
            // CurrentDevice starts on this placeholder, so code reading CurrentDevice works before
            // any device is discovered.
            firstnull_params = new DeviceParams(this, DeviceGender.Fake);
            CurrentDevice = firstnull_params;

            // Core events arrive on the core's threads; devices and pages are handled on the main
            // thread, one message at a time.
            comm = new RenmeRelCommClass();
            // BeginInvokeOnMainThread queues each core event, so OnCoreMessage, the device parsers
            // and the state machines all run on the main thread and never on the core's threads.
            comm.CoreEvent += (e) => Xamarin.Forms.Device.BeginInvokeOnMainThread(() => OnCoreMessage(e));
            // The constructor goes on even when the core does not start; the failure is only
            // written to the debug log.
            if (!comm.Start())
                logman.OutDebugString("Communication core not started");

            adapter = new XF_FWUpdaterSOLNEREX.DataManager.NetworkAdapterManager(this);
        }

        /// <summary>
        /// Pads the tabs to the 20 positions of a device file: 12 tabs fill slots 0 to 11 and slots
        /// 12 to 19 get ApplicationTab.other; any tab past the twentieth is dropped.
        /// </summary>
        static ApplicationTab[] BlockList(params ApplicationTab[] tabs)
        {
            ApplicationTab[] list = new ApplicationTab[20];
            for (int i = 0; i < list.Length; i++)
                list[i] = (i < tabs.Length) ? tabs[i] : ApplicationTab.other;
            return list;
        }

        /// <summary>
        /// A missing settings.xml leaves both server addresses at their defaults.
        /// </summary>
        void ReadServerSettings()
        {
            string file = Path.Combine(logman.AppDataFolder, "settings.xml");
            if (!File.Exists(file))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, DTDs and external entities named in the file are not fetched
                // while it loads.
                doc.XmlResolver = null;
                doc.Load(file);
                // The XPath is absolute, so only a document whose root is renleRelSettings with a
                // Server child is read; any other document leaves both addresses unchanged.
                XmlNode node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/Server");
                if (node != null)
                {
                    XMLUtility.GetXMLStr(node, "External", ref ServerURL_External);
                    XMLUtility.GetXMLStr(node, "Internal", ref ServerURL_Internal);
                }
            }
            catch (Exception e)
            {
                logman.OutDebugString(e.Message);
            }
        }
        #endregion

        #region Message box
        /// <summary>
        /// With a page present its dialog is used and hWnd defaults to MainWin; otherwise the
        /// platform IMessageBox is used, and when that is missing too the result is Cancel, so
        /// callers that wait for OK treat it as a refusal.
        /// </summary>
        public MessageBoxResult ShowMessageBox(Page hWnd, MessageBoxType type, MessageBoxButton button, string text, string caption = null, bool bDontShowAgain = false, MessageBoxResult? defres = null)
        {
            if (MainWin != null)
                return MainWin.ShowMessageBox(hWnd ?? MainWin, type, button, text, caption, bDontShowAgain, defres);
            IMessageBox msgbox = Xamarin.Forms.DependencyService.Get<IMessageBox>();
            if (msgbox == null)
                return MessageBoxResult.Cancel;
            return msgbox.ShowMessageBox(hWnd, type, button, text, caption, bDontShowAgain, defres);
        }

        /// <summary>
        /// The codes in replist are appended to the text, e.g. "... [Code 0x0046]".
        /// </summary>
        public MessageBoxResult ShowMessageBox(MessageBoxType type, MessageBoxButton button, string text, int[] replist = null, string caption = null, bool bDontShowAgain = false, MessageBoxResult? defres = null)
        {
            if (replist != null)
            {
                // X4 pads each code to four hex digits: replist {0x46, 0x1A0} appends " [Code
                // 0x0046] [Code 0x01A0]".
                foreach (int code in replist)
                    text += " [Code 0x" + code.ToString("X4") + "]";
            }
            return ShowMessageBox(MainWin, type, button, text, caption, bDontShowAgain, defres);
        }

        /// <summary>
        /// Overload without replist for callers that pass the caption and the remaining options by
        /// position.
        /// </summary>
        public MessageBoxResult ShowMessageBox(MessageBoxType type, MessageBoxButton button, string text, string caption, bool bDontShowAgain, MessageBoxResult? defres)
        {
            return ShowMessageBox(MainWin, type, button, text, caption, bDontShowAgain, defres);
        }
        #endregion

        #region Network and messages to the communication core
        /// <summary>
        /// Posts the new address first, so the broadcast and TCP requests that follow already work
        /// with it; the broadcast group setting is posted even when no restart is asked for.
        /// </summary>
        public void SetMyIP(byte[] ip, byte[] submask, byte[] gateway, byte[] mac, bool bRestartConn)
        {
            // CopyAddress clears each destination first, so a null or shorter source leaves zeros
            // in the remaining bytes.
            CopyAddress(ip, network_info.IP);
            CopyAddress(submask, network_info.Submask);
            CopyAddress(gateway, network_info.Gateway);
            CopyAddress(mac, network_info.MAC);

            comm.Post(new NetworkInfoMessage(network_info));
            if (bRestartConn)
                comm.Post(new GUIMessage() { type = GUIEventTypeEnum.Request_StopBroadcasters });
            comm.Post(new BroadcastParamMsgMan(man.bOldBroadcastGroup));
            // Open connections are rebuilt from the new address
            if (bRestartConn)
                comm.Post(new GUIMessage() { type = GUIEventTypeEnum.Request_RestartTCP });
        }

        /// <summary>
        /// A 4-byte source copied into a 6-byte destination fills bytes 0 to 3 and leaves bytes 4
        /// and 5 at zero; a longer source is cut to the destination's length.
        /// </summary>
        static void CopyAddress(byte[] src, byte[] dst)
        {
            Array.Clear(dst, 0, dst.Length);
            if (src != null)
                Array.Copy(src, dst, Math.Min(src.Length, dst.Length));
        }

        /// <summary>
        /// The code stored in SendMsg.coderef and used in the logs. A null or empty message gives
        /// 0; {SECONDARY_MSG_SET, 0x12, ...} with len 5 gives 0x12, while the same first byte with
        /// len 1 gives that first byte.
        /// </summary>
        static uint GetCodeRef(byte[] msg, int len)
        {
            if (msg == null || len < 1)
                return 0;
            // A secondary message carries its opcode in the second byte
            if (msg[0] == WCommon.DevOpcode.SECONDARY_MSG_SET && len > 1)
                return msg[1];
            return msg[0];
        }

        /// <summary>
        /// Queues a request for the device; the reply comes back through the device's
        /// ParseRcvdMessage to the state machine named by sm_opcode. idx_ch selects the channel
        /// page, idx_lv the live memory to switch to for this message (-1: none).
        /// </summary>
        public ErrorLog EnqueueMsg(DeviceParams dev, uint sm_opcode, PayloadVer payload_ver, byte[] msg, int len_send, int len_rcvd, int addr, AsyncModeMan async,
            int idx_ch = -1, int idx_lv = -1, DevicePauseStreaming dev_pauseStreaming = default(DevicePauseStreaming), long timeout_ms = 5000)
        {
            // Nothing is posted for a null device or message, and Nullpointer is returned.
            if (dev == null || msg == null)
                return ErrorLog.Nullpointer;

            SendMsg snd = new SendMsg();
            // The device's hash code is the handle GetDeviceFromHandle compares with when the
            // reply returns; it is the only link between the reply and this device.
            snd.href = dev.GetHashCode();
            snd.statemachineref = sm_opcode;
            snd.coderef = GetCodeRef(msg, len_send);
            snd.protocol_type = dev.Protocol;
            snd.payload_ver = payload_ver;
            snd.FWrev = dev.FWRevision;
            snd.addr = (byte)addr;
            snd.async = async;
            snd.ch_curr = idx_ch;
            snd.pg = idx_ch;
            // With idx_lv -1 and CurrLiveMem 2, both lv_curr and lv_dst are 2; with idx_lv 0,
            // lv_dst is 0 while lv_curr stays 2.
            snd.lv_curr = CurrLiveMem;
            snd.lv_dst = (idx_lv >= 0) ? idx_lv : CurrLiveMem;
            snd.lv_audio = CurrLiveAudio;
            snd.pauseStreaming = dev_pauseStreaming;
            // The timeout is carried as uint; the default is 5000 ms.
            snd.timeout = (uint)timeout_ms;
            snd.msg.data = msg;
            snd.msg.len = len_send;

            // The receive buffer is allocated here with len_rcvd bytes; a negative length gives an
            // empty buffer.
            RcvdMsg rcv = new RcvdMsg();
            rcv.msg.len = len_rcvd;
            rcv.msg.data = new byte[Math.Max(0, len_rcvd)];

            // When the core refuses the message, the failure is logged and Msgnotqueued is
            // returned; no reply will reach the state machine, so the caller has to act on the
            // returned error.
            if (!comm.Post(new BlockingMessage((GUIEventTypeEnum)XF_CoreMessages.Messages.SND_BLOCKING, snd, rcv)))
            {
                logman.Log(snd.coderef, (int)dev.SN, (uint)ErrorLog.Msgnotqueued, 0, snd.lv_curr, idx_ch, 0);
                return ErrorLog.Msgnotqueued;
            }
            return ErrorLog.Success;
        }

        /// <summary>
        /// For callers that set streaming and timeout but no channel page or live memory: both are
        /// passed as -1.
        /// </summary>
        public ErrorLog EnqueueMsg(DeviceParams dev, uint sm_opcode, PayloadVer payload_ver, byte[] msg, int len_send, int len_rcvd, int addr, AsyncModeMan async,
            DevicePauseStreaming dev_pauseStreaming, long timeout_ms)
        {
            return EnqueueMsg(dev, sm_opcode, payload_ver, msg, len_send, len_rcvd, addr, async, -1, -1, dev_pauseStreaming, timeout_ms);
        }

        /// <summary>
        /// UDP request answered by the devices themselves: to the given address, or to the
        /// multicast group when it is null. The reply reaches the device owning handle.
        /// </summary>
        public ErrorLog EnqueueMulticastMsg(int handle, uint sm_opcode, byte[] addr, byte[] msg, int len_send, int len_rcvd)
        {
            SendMsg snd = new SendMsg();
            snd.href = handle;
            snd.statemachineref = sm_opcode;
            snd.coderef = GetCodeRef(msg, len_send);
            // The first four bytes of addr are read in machine byte order; on little-endian
            // hardware {192, 168, 1, 10} gives 0x0A01A8C0. A null addr gives 0.
            snd.unicast_addr = (addr == null) ? 0 : BitConverter.ToUInt32(addr, 0);
            snd.protocol_type = WCommon.ProtocolTypeMan.Standard;
            // No device object is known here, so the protocol and the 5 s timeout are fixed.
            snd.timeout = 5000;
            snd.msg.data = msg;
            snd.msg.len = len_send;

            RcvdMsg rcv = new RcvdMsg();
            rcv.msg.len = len_rcvd;
            rcv.msg.data = new byte[Math.Max(0, len_rcvd)];

            // Unlike EnqueueMsg, a refused scan message is not logged.
            if (!comm.Post(new BlockingMessage((GUIEventTypeEnum)XF_CoreMessages.Messages.SND_SCAN, snd, rcv)))
                return ErrorLog.Msgnotqueued;
            return ErrorLog.Success;
        }

        /// <summary>
        /// All records go in a single message; the result comes back as an UpdateFWParamsMessage,
        /// which OnCoreMessage passes to ResumeStateMachine: success moves the machine on, an error
        /// ends it.
        /// </summary>
        public ErrorLog EnqueueUpdFWRecords(DeviceParams dev, uint sm_opcode, int addr, bool bDSP, int idxFW, bool bAsync, List<FWRecordMan> records)
        {
            // The device's hash code is the handle; OnCoreMessage finds the device from it when
            // the result arrives.
            UpdateFWParamsMessage m = new UpdateFWParamsMessage((GUIEventTypeEnum)XF_CoreMessages.Messages.SND_FWUP, (IntPtr)dev.GetHashCode(), sm_opcode);
            m.FWrev = dev.FWRevision;
            m.addr = (byte)addr;
            m.bDSP = bDSP;
            m.idxFW = idxFW;
            m.bAsync = bAsync;
            m.protocol_type = dev.Protocol;
            m.record_list = records;
            return comm.Post(m) ? ErrorLog.Success : ErrorLog.Msgnotqueued;
        }

        /// <summary>
        /// Only the current device gets the meter parameters; the others are polled with the
        /// defaults. The poll period grows with the device's keepalive divider.
        /// </summary>
        public void EnqueueMessageKeepAlive(DeviceParams dev, KeepAliveParamsMan kaparams)
        {
            // The period is the admin interval times the device's divider: an interval of 500 with
            // DIV_FACTOR 2 gives 1000.
            KeepAliveMessageParams m = new KeepAliveMessageParams();
            m.hRef = dev.GetHashCode();
            m.timer = admin.KeepAliveInterval * dev.keepalive.DIV_FACTOR;
            m.addr = dev.ID;
            m.FWrev = dev.FWRevision;
            m.FWtype = dev.FWType;
            // The device's own async flags are copied and the third flag is cleared for keep-alive
            // traffic.
            m.async = new AsyncModeMan(dev.devinfo.async.bAllMsg, dev.devinfo.async.bMultiPkg, false);
            if (kaparams != null)
                m.uiparams.Copy(kaparams);
            comm.Post(m);
        }

        /// <summary>
        /// Works on a raw handle, with no device lookup, so it can also be used for a device that
        /// is not in devices_list.
        /// </summary>
        public void EnqueueDeviceKeepAlivePaused(int handle, bool bPaused)
        {
            comm.Post(new DeviceCmdMananagerInfoMan(bPaused ? GUIEventTypeEnum.KeepAlive_Pause : GUIEventTypeEnum.KeepAlive_Resume, handle));
        }

        public void EnqueueDisconnectDevice(int handle)
        {
            comm.Post(new DeviceCmdMananagerInfoMan(GUIEventTypeEnum.Request_DisconnectDevice, handle));
        }

        /// <summary>
        /// Opens the TCP link of dev. The result comes back as a connection-ended message: with
        /// sm_opcode 0 it starts GetInitInfo (or ends a TCP restart), otherwise it resumes the
        /// state machine with that opcode.
        /// </summary>
        public ErrorLog DevMsg_ConnectDevice(ulong SN, byte[] ip, int port, string name, int nAttempt, DeviceParams dev, uint sm_opcode,
            bool bResetTCP, bool bDisconnectFirst, bool bIsNew)
        {
            // The handle is the device's hash code, the key that the connection result and every
            // later reply carry back.
            int handle = dev.GetHashCode();
            // Stored so that ConnectAndThen can reconnect to the same port later.
            dev.devinfo.comm_info.port = port;
            // The core keeps one command manager per handle and ignores a second setup
            comm.Post(new DeviceCmdMananagerInfoMan(GUIEventTypeEnum.Create_DeviceCmdManager, handle));

            ConnectionInfoMessage ci = new ConnectionInfoMessage(GUIEventTypeEnum.Request_Connect_toIP, (IntPtr)handle);
            // ip must hold at least four bytes, or Array.Copy throws before anything is posted.
            Array.Copy(ip, ci.dstIP, 4);
            // The source address is the one last set by SetMyIP.
            Array.Copy(network_info.IP, ci.srcIP, 4);
            ci.port = port;
            ci.nAttempt = nAttempt;
            ci.SN = SN;
            ci.isNew = bIsNew;
            // Carried back unchanged in the connection-ended message, where OnConnectionEnded uses
            // it to choose the branch.
            ci.sm_opcode = sm_opcode;
            ci.bResetTCP = bResetTCP;
            ci.bDisconnectFirst = bDisconnectFirst;

            logman.OutDebugString("Connecting " + name + " (" + Utility.ConvertIP2String(ip) + ":" + port + ")");
            return comm.Post(ci) ? ErrorLog.Success : ErrorLog.Msgnotqueued;
        }
        #endregion

        #region Messages from the communication core
        /// <summary>
        /// A linear search over devices_list; it yields null when the device has been removed in
        /// the meantime, and every caller then drops the message.
        /// </summary>
        DeviceParams GetDeviceFromHandle(int handle)
        {
            return devices_list.Find(d => d.GetHashCode() == handle);
        }

        /// <summary>
        /// Picks the branch by the message's runtime type; a message that matches no branch is
        /// ignored.
        /// </summary>
        void OnCoreMessage(GUIMessage e)
        {
            if (e is DiscoveredIPMessage)
            {
                OnDiscoveredList((DiscoveredIPMessage)e);
            }
            else if (e is ConnectionInfoMessage)
            {
                ConnectionInfoMessage ci = (ConnectionInfoMessage)e;
                DeviceParams dev = GetDeviceFromHandle((int)ci.href);
                if (dev == null)
                    return;
                // Any other connection message is a progress report, and its attempt counts are
                // shown in the device's wait bar.
                if (ci.type == GUIEventTypeEnum.GUIEVENT_CONNECTION_ENDED)
                    OnConnectionEnded(dev, ci);
                else
                {
                    dev.waitbar.TotConn = ci.nAttempt;
                    dev.waitbar.CurrConn = ci.currAttempt;
                }
            }
            else if (e is BlockingMessage)
            {
                BlockingMessage bm = (BlockingMessage)e;
                DeviceParams dev = GetDeviceFromHandle(bm.sndmsg.href);
                if (dev == null)
                    return;
                // Replies (BLOCKING_RET and GLOBAL_RET) go to ParseRcvdMessage together with the
                // request; any other blocking type is an unsolicited message, with the
                // slow-command flag set only for SEND_SLOW_CMD.
                if (bm.type == GUIEventTypeEnum.GUIEVENT_BLOCKING_RET || bm.type == GUIEventTypeEnum.GUIEVENT_GLOBAL_RET)
                    dev.ParseRcvdMessage(bm);
                else
                    dev.ParseRcvdAsyncMessage(bm.rcvmsg, bm.type == GUIEventTypeEnum.GUIEVENT_SEND_SLOW_CMD);
            }
            else if (e is RealTimeInfoMessage)
            {
                // Keep-alive real-time data is matched by rthRef, the handle given to
                // EnqueueMessageKeepAlive.
                RealTimeInfoMessage rt = (RealTimeInfoMessage)e;
                DeviceParams dev = GetDeviceFromHandle((int)rt.info.rthRef);
                if (dev != null)
                    dev.HandleKeepAliveRTInfo(rt.info);
            }
            else if (e is UpdateFWParamsMessage)
            {
                // The result of EnqueueUpdFWRecords, which resumes or ends the machine named by
                // statemachineref.
                UpdateFWParamsMessage fw = (UpdateFWParamsMessage)e;
                DeviceParams dev = GetDeviceFromHandle((int)fw.handle);
                if (dev != null)
                    ResumeStateMachine(dev, fw.statemachineref, (ErrorLog)fw.err);
            }
            else if (e is ProcEventMessage)
            {
                // Process events are dropped while no page exists.
                if (MainWin != null)
                    MainWin.OnNotifyProcEvent((ProcEventMessage)e);
            }
            else if (e is CoreDebugStringMan)
            {
                logman.OutDebugString(((CoreDebugStringMan)e).stringa);
            }
        }

        /// <summary>
        /// A reply or connection result for a running state machine: success moves it on,
        /// an error ends it.
        /// </summary>
        void ResumeStateMachine(DeviceParams dev, uint opcode, ErrorLog err)
        {
            // Searches only the device's machines, not the application's; a missing or stopped
            // machine ignores the result.
            StateMachineManager sm = dev.sm_list.Find(x => x.opcode == opcode);
            if (sm == null || !sm.bProcess)
                return;
            if (err == ErrorLog.Success)
                sm.GoToNextStep();
            else
                sm.End(err);
        }

        void OnConnectionEnded(DeviceParams dev, ConnectionInfoMessage ci)
        {
            // Success needs both ci.err 0 and a returned handle; any other outcome is reported as
            // Dspdisconnected whatever ci.err held, so err 0 with a zero handle still counts as a
            // failure.
            ErrorLog err = (ci.err == 0 && ci.handle_ret != IntPtr.Zero) ? ErrorLog.Success : ErrorLog.Dspdisconnected;
            if (err == ErrorLog.Success)
            {
                // The core's connection handle is stored on the device only on success.
                dev.devinfo.comm_info.handle = ci.handle_ret;
                // The log gets the first four address bytes as an int and the 64-bit SN split into
                // its high and low 32 bits.
                logman.Log((uint)OPC.PLUGGING_TCP, BitConverter.ToInt32(dev.devinfo.comm_info.Address, 0), 0, 255, 0, null, (int)(dev.SN >> 32), (int)dev.SN, dev.Name);
            }

            // The branches are checked in this order: ConnectAndThen, the DHCP change, any other
            // machine opcode, a TCP restart, then the plain discovery connection.
            if (ci.sm_opcode == CONNECTANDTHEN_OPCODE)
            {
                ConnectAndThenEnum what = ConnectAndThenEnum.Nothing;
                // The entry is removed on success and on failure alike, so retrying needs a new
                // ConnectAndThen call.
                connect_then.TryGetValue(dev, out what);
                connect_then.Remove(dev);
                if (err == ErrorLog.Success)
                    DoAfterConnect(dev, what);
                else if (MainWin != null)
                    MainWin.UpdateUI_onDevConnectionError(dev, err);
            }
            else if (ci.sm_opcode == sm_ChangeDHCP.opcode)
            {
                // The DHCP change goes on at DeviceInitialized, which takes the result as len
                StateMachine_GoTo(ci.sm_opcode, 3, (int)err);
            }
            else if (ci.sm_opcode != 0)
            {
                // Reaches only the device's machines; the DHCP machine is handled in the branch
                // above.
                ResumeStateMachine(dev, ci.sm_opcode, err);
            }
            else if (ci.bResetTCP)
            {
                // A TCP restart requested with opcode 0 gets its result from the device itself.
                dev.RestartTCP_Return(err);
            }
            else if (err == ErrorLog.Success)
            {
                // The device leaves the pending list before its info is read;
                // DiscoveryDevice_UpdateList_Part2 hides the progress bar only once this list is
                // empty.
                discovery_params.discoveredSN.Remove(dev.SN);
                dev.StateMachine_GetInitInfo_Init(ci.isNew, true);
            }
            else
            {
                // A failed discovery connection marks the device as not connected, recording the
                // address it was tried on.
                dev.SetNotConnected(err, ci.dstIP, 0);
            }
        }

        /// <summary>
        /// Resumes an application state machine (not a device's) at state; err reaches Process as
        /// len. A machine that is not running ignores it.
        /// </summary>
        public void StateMachine_GoTo(uint opcode, int state, int err = 0)
        {
            // Only the three application machines are checked; the first one with a matching
            // opcode ends the loop whether it is running or not, and an opcode that matches none
            // does nothing.
            foreach (StateMachineManager sm in new StateMachineManager[] { sm_ChangeDHCP, sm_ResolvesConflicts, sm_CreateLogZipFile })
            {
                if (sm.opcode != opcode)
                    continue;
                if (sm.bProcess)
                {
                    sm.state = state;
                    sm.Process(null, err);
                }
                break;
            }
        }

        /// <summary>
        /// Raw reply data for the DHCP machine; it is dropped when the machine is not running.
        /// </summary>
        public void StateMachine_ChangeDHCP_RcvdMessage(byte[] data, int len)
        {
            if (sm_ChangeDHCP.bProcess)
                sm_ChangeDHCP.GoToNextStep(data, len);
        }
        #endregion

        #region Discovery
        /// <summary>
        /// data: 8 bytes, the SN for bySN or the address for byIP. Every device found is connected
        /// and read by StateMachine_GetInitInfo.
        /// </summary>
        public void DiscoveryDevice(DiscoveryMode mode, byte[] data, bool bFromUI = false, Page hWnd = null)
        {
            // A new DiscoveryDevParams replaces the previous one together with its discoveredSN
            // list, and gets the device count at the start of this discovery.
            discovery_params = new DiscoveryDevParams(mode, bFromUI, devices_list.Count);
            discovery_prelist.Clear();
            // The parameter is always 8 bytes: a 4-byte address leaves bytes 4 to 7 at zero, and
            // longer data is cut at 8 bytes.
            byte[] param = new byte[8];
            if (data != null)
                Array.Copy(data, param, Math.Min(data.Length, param.Length));
            if (mode == WCommon.DiscoveryMode.bySN)
                discovery_params.SN = BitConverter.ToUInt64(param, 0);
            else if (mode == WCommon.DiscoveryMode.byIP)
            {
                discovery_params.bSingleIP = true;
                // For byIP only the first four bytes are used, as the start address.
                Array.Copy(param, discovery_params.start_IP, 4);
            }

            // On a refused request an error box is shown and the progress bar is not opened.
            if (!comm.Post(new DiscoveryMessage(mode, man.ID, param, swsettings.SOLNEREX_AllDHCP, swsettings.LockIP)))
            {
                ShowMessageBox(hWnd, MessageBoxType.Error, MessageBoxButton.OK, lang.GetMsg(MsgID.GenericError));
                return;
            }
            // The progress bar is shown only for discoveries started from the page.
            if (bFromUI && MainWin != null)
                MainWin.ShowDiscoveryProgressBar(true);
        }

        public void DiscoveryDevice(DiscoveryMode mode, ulong SN)
        {
            // BitConverter writes the SN in the same byte order that ToUInt64 reads it back in
            // above, so the value comes through unchanged.
            DiscoveryDevice(mode, BitConverter.GetBytes(SN), false, null);
        }

        public void StopDiscovery()
        {
            // The progress bar is hidden even if devices are still pending in discoveredSN.
            comm.Post(new GUIMessage() { type = (GUIEventTypeEnum)XF_CoreMessages.Messages.DISCOVERY_STOP });
            if (MainWin != null)
                MainWin.ShowDiscoveryProgressBar(false);
        }

        /// <summary>
        /// For each device reported: a bySN discovery skips other serials, a known SN reuses its
        /// DeviceParams (skipping it when already connected), an unknown one becomes a new Real
        /// device, then its info is refreshed and it is connected unless another program holds it.
        /// </summary>
        void OnDiscoveredList(DiscoveredIPMessage msg)
        {
            foreach (DiscoverdDeviceInfoMsgMan info in msg.list)
            {
                if (discovery_params.mode == WCommon.DiscoveryMode.bySN && info.SN != discovery_params.SN)
                    continue;
                DeviceParams dev = GetDeviceFromSN(info.SN);
                bool bNew = (dev == null);
                if (bNew)
                {
                    // New devices go into devices_list before the connection request, so the
                    // connection result finds them by handle.
                    dev = new DeviceParams(this, DeviceGender.Real, 0);
                    devices_list.Add(dev);
                }
                else if (dev.IsConnected)
                    continue;

                dev.devinfo.boardInfo.SN = info.SN;
                dev.devinfo.boardInfo.manufacturer_id = info.man_id;
                // Cloned, so the device does not share the array held by the discovery message.
                dev.devinfo.comm_info.Address = (byte[])info.address.Clone();
                // The MAC is copied into the device's existing array, up to the shorter of the two
                // lengths.
                Array.Copy(info.mac, dev.devinfo.comm_info.macaddress, Math.Min(info.mac.Length, dev.devinfo.comm_info.macaddress.Length));
                dev.devinfo.comm_info.bUseDHCP = info.bDHCP;
                dev.devinfo.comm_info.isMock = info.isMock;
                // Only the firmware type and revision come from the discovery reply; the full info
                // is read by GetInitInfo after connecting.
                dev.devinfo.fwInfo.type = info.fw_type;
                dev.devinfo.fwInfo.version.Revision = (uint)info.fw_rev;
                dev.devinfo.Name = info.name;

                // A device in use by another program is listed but not connected
                if (info.bBusy && !info.bBusy_byMe)
                {
                    // A busy device stays in devices_list but is never added to discoveredSN, so
                    // it cannot keep the list waiting for a connection.
                    dev.devinfo.Gender = DeviceGender.Incompatible;
                    dev.devinfo.Inconsistent = InconsistentState.Busy;
                    continue;
                }
                // Added before connecting and removed by OnConnectionEnded when the connection
                // succeeds.
                discovery_params.discoveredSN.Add(info.SN);
                // A reported port of 0 or below falls back to the default port.
                int port = (info.port > 0) ? info.port : WCommon.CommonDef.DEFAULT_DEVPORT_COMM;
                // Opcode 0 makes the connection result start GetInitInfo, with bNew passed on as
                // isNew.
                DevMsg_ConnectDevice(info.SN, info.address, port, info.name, WCommon.CommonDef.CONNECTSOCKET_MAXATTEMPT, dev, 0, false, false, bNew);
            }
            // Nothing left to connect: the list is final now
            if (discovery_params.discoveredSN.Count == 0)
                DiscoveryDevice_UpdateList(true);
        }

        /// <summary>
        /// With devices present the list goes through FindConflicts first; with none it goes
        /// straight to part 2.
        /// </summary>
        public void DiscoveryDevice_UpdateList(bool bDoInitConfig)
        {
            if (devices_list.Count == 0)
                DiscoveryDevice_UpdateList_Part2(bDoInitConfig);
            else
                FindConflicts(bDoInitConfig);
        }

        /// <summary>
        /// Runs once the conflicts are resolved: the first selectable device becomes current when
        /// none is, and the page shows the new list.
        /// </summary>
        public void DiscoveryDevice_UpdateList_Part2(bool bDoInitConfig)
        {
            // The devices are configured before the current device is chosen.
            if (bDoInitConfig)
                InitDevicesConfig();
            // Only a current device that is not selectable is replaced, such as the placeholder,
            // by the first selectable device in list order; the page is not refreshed there, since
            // the page calls below follow.
            if (!CurrentDevice.IsSelectable)
            {
                DeviceParams dev = devices_list.Find(d => d.IsSelectable);
                if (dev != null)
                    SetCurrentDevice(dev, false);
            }
            if (MainWin != null)
            {
                MainWin.UpdateDeviceList();
                MainWin.UpdateBoardSwapUI_onDiscovery();
                // The bar stays open while any device is still pending.
                if (discovery_params.discoveredSN.Count == 0)
                    MainWin.ShowDiscoveryProgressBar(false);
            }
        }
        #endregion

        #region Devices
        /// <summary>
        /// Reselecting the current device changes nothing but the flags and the optional GUI
        /// refresh; no keep-alive is sent.
        /// </summary>
        public void SetCurrentDevice(DeviceParams dev, bool bUpdateGUI = true)
        {
            if (dev == null)
                dev = firstnull_params;
            DeviceParams prev = CurrentDevice;
            if (prev != dev)
            {
                prev.IsCurrent = false;
                // The previous device, when still connected, goes back to default polling, since
                // its keep-alive is re-sent with null parameters.
                if (prev.IsConnected)
                    EnqueueMessageKeepAlive(prev, null);
            }
            CurrentDevice = dev;
            dev.IsCurrent = true;
            // Only a newly chosen, connected device gets the meter parameters.
            if (prev != dev && dev.IsConnected)
                EnqueueMessageKeepAlive(dev, keepalive_params);
            if (bUpdateGUI && MainWin != null)
                MainWin.UpdateGUI_onSetCurrDevice();
        }

        public DeviceParams GetDeviceFromSN(ulong SN)
        {
            // Linear search; the first match wins when several devices share a serial.
            return devices_list.Find(d => d.SN == SN);
        }

        public DeviceParams GetDeviceFromID(int ID)
        {
            // The first match wins; devices made by OnDiscoveredList start with ID 0.
            return devices_list.Find(d => d.ID == ID);
        }

        public DeviceParams GetAdminDevice()
        {
            return devices_list.Find(d => d.IsAdminDevice);
        }

        public int GetVirtualDeviceList(ref List<DeviceParams> list)
        {
            // The list is replaced, not appended to.
            list = devices_list.FindAll(d => d.IsVirtual);
            return list.Count;
        }

        /// <summary>
        /// idx_item from 0x20000 names a group (0x20000 + group index): every device with a module
        /// in that group. Otherwise a device ID, -1 for all devices.
        /// </summary>
        public int CreateDeviceList(int idx_item, ref List<DeviceParams> list, bool bOffline, bool bOnlySelected)
        {
            // The given list is appended to and duplicates are skipped, so the count returned
            // includes entries it already held.
            if (list == null)
                list = new List<DeviceParams>();
            foreach (DeviceParams dev in devices_list)
            {
                if (bOnlySelected && !dev.IsSelected)
                    continue;
                if (!bOffline && !dev.IsOnline)
                    continue;
                bool bAdd = false;
                // For a group, only the input modules of CurrLiveMem are checked: idx_item 0x20003
                // adds each device with an input module in group 3.
                if (idx_item >= 0x20000)
                {
                    for (int ch = 0; ch < dev.NumModIn && !bAdd; ch++)
                    {
                        int[] gids = dev.GetGroupList(CurrLiveMem, ch);
                        bAdd = (gids != null && gids.Contains(idx_item - 0x20000));
                    }
                }
                else
                    bAdd = (idx_item == -1 || dev.ID == idx_item);
                if (bAdd && !list.Contains(dev))
                    list.Add(dev);
            }
            return list.Count;
        }

        public GroupPresetParams GetCurrentGroupParams(int lv)
        {
            // The groups of the current device's current channel in live memory lv; the first ID
            // that is not -1 and names an existing group gives that group's settings for lv, which
            // must be a valid index into group.live.
            int[] gids = CurrentDevice.GetGroupList(lv, CurrChannel);
            if (gids == null)
                return null;
            foreach (int id in gids)
            {
                GroupParams group = GroupsList.Find(g => g.ID == id);
                if (id != -1 && group != null)
                    return group.live[lv];
            }
            return null;
        }

        /// <summary>
        /// The channels selected in select, the given channel first, then -1 up to num.
        /// </summary>
        public void CreateMultiSelChannelList(bool[] select, int num, int ch)
        {
            // select {T,F,T,T}, num 4, ch 3 gives [3,0,2,-1]: ch first, then the other selected
            // channels in order, then -1 padding. A ch outside 0 to num-1 is left out.
            int[] list = Enumerable.Repeat(-1, num).ToArray();
            int n = 0;
            if (ch >= 0 && ch < num)
                list[n++] = ch;
            for (int i = 0; i < num && i < select.Length; i++)
            {
                if (select[i] && i != ch)
                    list[n++] = i;
            }
            ChannelSelList = list.ToList();
        }

        /// <summary>
        /// Only the live memory in use holds data in this program.
        /// </summary>
        public bool IsLiveMemEmpty(int lv)
        {
            // With CurrLiveMem 1, lv 1 is not empty while 0 and 2 are.
            return lv != CurrLiveMem;
        }

        /// <summary>
        /// Pauses can nest: the first one saves the flag, later ones keep that saved value, and
        /// resuming ORs it back, so a change marked while paused is not lost.
        /// </summary>
        public void PauseAutosave(bool bPause)
        {
            if (bPause)
            {
                if (swsettings.bAutosaveIsNecessary_inpause == null)
                    swsettings.bAutosaveIsNecessary_inpause = swsettings.bAutosaveIsNecessary;
                swsettings.bAutosaveIsNecessary = false;
            }
            else if (swsettings.bAutosaveIsNecessary_inpause != null)
            {
                // A saved false with a SetUnsaved during the pause gives true here.
                swsettings.bAutosaveIsNecessary |= swsettings.bAutosaveIsNecessary_inpause.Value;
                swsettings.bAutosaveIsNecessary_inpause = null;
            }
        }

        public void SetUnsaved()
        {
            // While paused the saved value is marked, so the flag stays false until the pause
            // ends.
            if (swsettings.bAutosaveIsNecessary_inpause != null)
                swsettings.bAutosaveIsNecessary_inpause = true;
            else
                swsettings.bAutosaveIsNecessary = true;
        }

        /// <summary>
        /// Program commands (0xFFxx) handled here. Single parameter changes are not sent one by
        /// one: they stay in the device's parameters and reach the device with the next full send
        /// (SendAllParams, SyncPcDev), so they return Msgnotqueued.
        /// </summary>
        public ErrorLog DSPSendCommand(int ID, bool bOffline, long cmd, int lv, object ch = null, int wParam = 0, object lParam = null, DeviceParams dev = null)
        {
            // The device is found by ID only when none is given and ID is above 0; otherwise dev
            // stays null.
            if (dev == null && ID > 0)
                dev = GetDeviceFromID(ID);

            // Both codes go to OnConnectionErrorAsync as 0xFF24, and the call blocks until that
            // task completes.
            if (cmd == 0xFF24 || cmd == (int)MsgCodes.CMD_DEV_DELETE)
                return OnConnectionErrorAsync(0xFF24, lv, wParam, lParam, ch, dev, ID, bOffline).GetAwaiter().GetResult();
            if (cmd == 0xFF27)
                return OnConnectionErrorAsync(0xFF27, lv, wParam, lParam, ch, dev, ID, bOffline).GetAwaiter().GetResult();
            // A sync runs only for a connected device, in Manual mode with the current live memory
            // as both source and destination.
            if ((cmd == 0xFF22 || cmd == (int)MsgCodes.MSG_SEND_SYNCPARAMS) && dev != null && dev.IsConnected)
            {
                dev.StateMachine_SyncPCDev_Init(SyncDevPCMode.Manual, CurrLiveMem, CurrLiveMem, -1, -1, null, true);
                return ErrorLog.Success;
            }

            // Every other command is logged and returns Msgnotqueued.
            logman.Log((uint)cmd, ID, (uint)ErrorLog.Msgnotqueued, 255, lv, ch, wParam, lParam);
            return ErrorLog.Msgnotqueued;
        }

        /// <summary>
        /// Runs the action a user asked for on a device that was offline, once it is connected.
        /// </summary>
        public void ConnectAndThen(DeviceParams dev, ConnectAndThenEnum what)
        {
            // A device that is already connected runs the action at once and no pending entry is
            // stored.
            if (dev.IsConnected)
            {
                DoAfterConnect(dev, what);
                return;
            }
            // Stored before connecting; OnConnectionEnded reads it when the result carries
            // CONNECTANDTHEN_OPCODE.
            connect_then[dev] = what;
            // The port saved by the last DevMsg_ConnectDevice, or the default when none was saved.
            int port = (dev.devinfo.comm_info.port > 0) ? dev.devinfo.comm_info.port : WCommon.CommonDef.DEFAULT_DEVPORT_COMM;
            DevMsg_ConnectDevice(dev.SN, dev.devinfo.comm_info.Address, port, dev.Name,
                WCommon.CommonDef.CONNECTSOCKET_MAXATTEMPT, dev, CONNECTANDTHEN_OPCODE, false, false, false);
        }

        void DoAfterConnect(DeviceParams dev, ConnectAndThenEnum what)
        {
            // Keep-alive starts first; only the current device gets the meter parameters.
            EnqueueMessageKeepAlive(dev, dev.IsCurrent ? keepalive_params : null);
            // Both firmware choices use the stored CurrFWPath; when it is empty, UpdateFirmware
            // asks the user to pick a file.
            if (what == ConnectAndThenEnum.SendParams)
                dev.StateMachine_SendAllParams_Init(false);
            else if (what == ConnectAndThenEnum.UpdateFW_Online || what == ConnectAndThenEnum.UpdateFW_Offline)
                UpdateFirmware(MainWin, dev, null, dev.CurrFWPath);
            else if (what != ConnectAndThenEnum.Nothing && MainWin != null)
                MainWin.SendNewParams(false);               // SendParams_UpdateFW: the page's new params
        }

        public bool CheckforFinalizeDSP(DeviceParams dev)
        {
            // Returns true without asking when the device is finalized or offline; otherwise it
            // returns whether the user chose OK.
            if (dev.IsFinalized || !dev.IsOnline)
                return true;
            return ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OKCancel, lang.GetMsg(MsgID.finalizebeforerescue)) == MessageBoxResult.OK;
        }

        /// <summary>
        /// True when the device's standby settings, apart from the on/off switch, are the
        /// defaults. Otherwise the defaults are put in place so the next send writes them.
        /// </summary>
        public bool CheckForDefaultStandbyParams(DeviceParams dev)
        {
            // curr is the device's own object, so the Copy below changes the device's settings
            // directly.
            StandbyParams curr = dev.devinfo.audio_settings.standby;
            StandbyParams def = new StandbyParams();
            // The on/off switch is copied into the defaults, so it never counts as a difference.
            def.bEnable = curr.bEnable;
            string diff = string.Empty;
            if (curr.DataCompare(def, ref diff))
                return true;
            curr.Copy(def);
            return false;
        }

        public void CopyNewParamsFromCurrent(DeviceParams dev)
        {
            // The new parameters are built from flags only: valid, the device's standby switch,
            // FIR and the standby defaults.
            dev.new_params.ResetFlag();
            dev.new_params.bValid = true;
            dev.new_params.bStandby = dev.devinfo.audio_settings.standby.bEnable;
            dev.new_params.bFIR = true;
            dev.new_params.bStandbyDefParams = true;
        }
        #endregion

        #region Library elements of the board
        /// <summary>
        /// Out-of-range channels or missing pins give null and leave adc_type unchanged.
        /// </summary>
        public ADCChannelParams GetDeviceADCParams(DeviceParams dev, int ch, ref int adc_type)
        {
            LibraryElemInfo[] pins = dev.devinfo.boardInfo.pin_adc;
            if (pins == null || ch < 0 || ch >= pins.Length)
                return null;
            adc_type = pins[ch].IDtype;
            // The pin's type and channel select the library element; the as cast gives null when
            // it is not ADC data.
            return library.GetElementParams(LibElem.ADC, pins[ch].IDtype, 0, pins[ch].ch) as ADCChannelParams;
        }

        public DACChannelParams GetDeviceDACParams(DeviceParams dev, int ch)
        {
            LibraryElemInfo[] pins = dev.devinfo.boardInfo.pin_dac;
            if (pins == null || ch < 0 || ch >= pins.Length)
                return null;
            return library.GetElementParams(LibElem.DAC, pins[ch].IDtype, 0, pins[ch].ch) as DACChannelParams;
        }

        public PreMicChannelParams GetDevicePreMicParams(DeviceParams dev, int ch)
        {
            LibraryElemInfo[] pins = dev.devinfo.boardInfo.pin_premic;
            if (pins == null || ch < 0 || ch >= pins.Length)
                return null;
            return library.GetElementParams(LibElem.Premic, pins[ch].IDtype, 0, pins[ch].ch) as PreMicChannelParams;
        }

        /// <summary>
        /// ADC elements 4, 7 and 12 keep the phantom settings themselves (see ADCElement);
        /// the others take them from the preamp.
        /// </summary>
        public bool IsDeprecatedADCwPRE(int adc_type)
        {
            return adc_type == 4 || adc_type == 7 || adc_type == 12;
        }

        /// <summary>
        /// True when the amplifier on pin has params_type; ch_list gets the amplifier channels
        /// sharing it. With bFromDevice false the amplifier comes from ampli_idx_matrix (a setup
        /// not yet sent) instead of the board info.
        /// </summary>
        public bool IsCurrAmplParamsPresent(DeviceParams dev, int pin, AmplParams params_type, int[] ch_list, bool bFromDevice = true, AmpliConfigInfo[] ampli_idx_matrix = null)
        {
            int id, mode, ch;
            if (bFromDevice)
            {
                LibraryElemInfo[] pins = dev.devinfo.boardInfo.pin_amplifier;
                // pin has to be valid for both the board's pin list and the device's pin_amplifier
                // array.
                if (pins == null || pin < 0 || pin >= pins.Length || pin >= dev.pin_amplifier.Length)
                    return false;
                id = pins[pin].IDtype;
                ch = pins[pin].ch;
                // The mode comes from the device's per-pin amplifier settings.
                mode = dev.pin_amplifier[pin].mode;
            }
            else
            {
                // The first setup entry with this output pin is used; its mode is taken as 0.
                AmpliConfigInfo cfg = (ampli_idx_matrix == null) ? null : ampli_idx_matrix.FirstOrDefault(a => a != null && a.pin_out == pin);
                if (cfg == null)
                    return false;
                id = cfg.model;
                ch = cfg.ch;
                mode = 0;
            }

            LibraryElement element = library.GetElement(LibElem.Amplifier, id);
            if (element == null)
                return false;
            // An amplifier or mode missing from the library gives false.
            int iMode = element.mode.FindIndex(m => m.ID == mode);
            if (iMode < 0)
                return false;
            int num = element.mode[iMode].channel.Count;
            // The buffer holds one slot per channel of that mode and starts at -1; it is copied
            // into ch_list up to the shorter length even when the result is false, so unused slots
            // read -1.
            int[] list = Enumerable.Repeat(-1, num).ToArray();
            bool bRet = element.IsParamsPresent(iMode, ch, (int)params_type, list, num);
            if (ch_list != null)
                Array.Copy(list, ch_list, Math.Min(list.Length, ch_list.Length));
            return bRet;
        }
        #endregion

        #region Firmware update
        /// <summary>
        /// Updates dev with the firmware file (picked by the user when none is given): the
        /// settings are exported first and imported back after the update.
        /// </summary>
        public ErrorLog UpdateFirmware(Page hWnd, DeviceParams dev, UpdateFWFunctionFlagInterface flag = null, string filename = null)
        {
            // With no file given, a missing file manager or a cancelled pick returns
            // Interruptedbytheuser and nothing starts.
            if (string.IsNullOrEmpty(filename))
            {
                if (FileManUtil.Instance == null)
                    return ErrorLog.Interruptedbytheuser;
                (int, FileData) ret = FileManUtil.Instance.PickFile(lang.GetLabel(LabelID.eLoadFile));
                if (ret.Item1 != 0 || ret.Item2 == null || ret.Item2.FilePath == null)
                    return ErrorLog.Interruptedbytheuser;
                filename = ret.Item2.FilePath;
            }
            if (flag == null)
            {
                // Default flags: the device is kept, an update that changes firmware type exits,
                // and autoExportImport is 2.
                flag = new UpdateFWFunctionFlagInterface();
                flag.bRemoveDevice = false;
                flag.bExit_ifChangeFWType = true;
                flag.autoExportImport = 2;
            }
            // Stored before the machine starts; UpdateFirmware_EndOperations clears it only on
            // success.
            dev.CurrFWPath = filename;
            if (MainWin != null)
                MainWin.UpdateGUI_onUpdateFirmwareStart(dev);
            return dev.StateMachine_UpdateFirmware_wExport_Init(flag, filename, hWnd);
        }

        /// <summary>
        /// Starts the device's update. The firmware file is kept as FW_[SN].bin so an interrupted
        /// update can be recovered; the event log shows the start, and a refused start ends at
        /// once.
        /// </summary>
        public ErrorLog StateMachine_UpdateFirmware_Init(DeviceParams dev, UpdateFWFunctionFlagInterface flag, string filename, Page hWnd = null,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            string tmpfw = dev.GetTmpBinaryFWFileName();
            try
            {
                // The copy is skipped when filename already is the temporary file; copy errors are
                // only logged and the update goes on with filename.
                if (filename != null && Path.GetFullPath(filename) != Path.GetFullPath(tmpfw))
                    File.Copy(filename, tmpfw, true);
            }
            catch (Exception e)
            {
                logman.OutDebugString(e.Message);
            }
            logman.Log((uint)OPC.OPEN_DEVICE, (int)dev.SN, 0, 255, 0, null, 0, (uint)WCommon.DevOpcode.GET_DEVONOFF_INFO_EX);

            ErrorLog err = dev.StateMachine_UpdateFirmware_Init(flag, filename, hWnd, _parent_opcode, _parent_retstate, _parent_dev);
            // A user interruption ends without cleanup; any other error ends the update at once,
            // which removes the device from updfw_list and tells the page.
            if (err != ErrorLog.Success && err != ErrorLog.Interruptedbytheuser)
                UpdateFirmware_EndOperations(dev, err, flag);
            return err;
        }

        /// <summary>
        /// bNotifyEnd is false while a parent machine (production test) drives the update; that
        /// machine calls this again when it ends.
        /// </summary>
        public void UpdateFirmware_EndOperations(DeviceParams dev, ErrorLog err, UpdateFWFunctionFlagInterface flag = null, bool bHasMicro = false, bool bNotifyEnd = true)
        {
            // Nothing is done while a parent machine drives the update.
            if (!bNotifyEnd)
                return;
            updfw_list.Remove(dev);
            logman.Log((uint)OPC.CLOSE_DEVICE, (int)dev.SN, (uint)err, 255, 0, null, bHasMicro ? 1 : 0, (uint)WCommon.DevOpcode.GET_DEVONOFF_INFO_EX);
            // A failed update keeps the path, so the same file can be used again.
            if (err == ErrorLog.Success)
                dev.CurrFWPath = string.Empty;
            if (MainWin != null)
                MainWin.UpdateGUI_onUpdateFirmwareEnd(dev, err);
            // The device restarts with the new firmware: it is removed and found again by SN
            if (err == ErrorLog.Success && flag != null && flag.bRemoveDevice)
            {
                // The SN is saved before the device is removed, since the bySN discovery looks for
                // it afterwards.
                ulong sn = dev.SN;
                // Removal goes through the same 0xFF24 path as CMD_DEV_DELETE.
                DSPSendCommand(0, false, 0xFF24, 0, 1, 0, 0, dev);
                DiscoveryDevice(WCommon.DiscoveryMode.bySN, sn);
            }
        }

        /// <summary>
        /// Looks for a firmware newer than the device's, in the firmware library (bSearchLib)
        /// and in the file already chosen for the device (bCheckCurrFile). The newest becomes
        /// the device's firmware path; the page shows whether an update is available.
        /// </summary>
        public bool CheckNewFWVersion(DeviceParams dev, bool bSearchLib = true, bool bCheckCurrFile = false)
        {
            // The page is told that a check has started (null means not yet known).
            if (MainWin != null)
                MainWin.UpdateGUI_onCheckNewFW(dev, null);

            // The current file is checked first, then the library; only a strictly newer version
            // replaces the best so far, so on a tie the earlier file is kept.
            List<string> files = new List<string>();
            if (bCheckCurrFile && !string.IsNullOrEmpty(dev.CurrFWPath))
                files.Add(dev.CurrFWPath);
            if (bSearchLib && Directory.Exists(fwlib_path))
                files.AddRange(Directory.GetFiles(fwlib_path));

            string best = null;
            VersType bestver = dev.devinfo.fwInfo.version;
            foreach (string file in files)
            {
                VersType ver = null;
                FWType type = FWType.Unknown;
                // Unreadable files and files for another firmware type are skipped.
                if (ReadFWFileInfo(file, ref ver, ref type) && type == dev.FWType && CompareVersion(ver, bestver) > 0)
                {
                    best = file;
                    bestver = ver;
                }
            }
            // With nothing newer, CurrFWPath keeps its earlier value.
            if (best != null)
                dev.CurrFWPath = best;
            if (MainWin != null)
                MainWin.UpdateGUI_onCheckNewFW(dev, best != null);
            return best != null;
        }

        static int CompareVersion(VersType a, VersType b)
        {
            if (a.Major != b.Major) return a.Major.CompareTo(b.Major);
            if (a.Minor != b.Minor) return a.Minor.CompareTo(b.Minor);
            if (a.Build != b.Build) return a.Build.CompareTo(b.Build);
            return a.Revision.CompareTo(b.Revision);
        }

        /// <summary>
        /// Reads version and type from a firmware file header, laid out as StateMachine_UpdateFirmware
        /// reads it.
        /// </summary>
        bool ReadFWFileInfo(string filename, ref VersType ver, ref FWType type)
        {
            try
            {
                // Files without the speaker firmware header are rejected before the whole file is
                // read.
                if (!CheckFileHeader(filename, SOLNEREX_FILECONST))
                    return false;
                byte[] data = File.ReadAllBytes(filename);
                // The header string is 23 plain chars, one byte each, plus the 4-byte checksum, so
                // the format version is read at offset 27.
                int idx = SOLNEREX_FILECONST.Length + 4;            // header, checksum
                int version = BitConverter.ToInt32(data, idx); idx += 4;
                // Formats older than UPDATEFIRMWARE are rejected.
                if (version < WCommon.RevChange.UPDATEFIRMWARE)
                    return false;
                if (version >= WCommon.RevChange.UPDFW_COMPATIBILITYREV) idx += 4;
                if (version >= WCommon.RevChange.ADMINMANLEVEL) idx += 1;
                // The fields in between depend on the format version; a file with all three
                // optional fields has Major at offset 52, Minor at 56, Build at 60, Revision at 64
                // and the type at 68.
                idx += (version >= WCommon.RevChange.MULTIFW) ? 16 : 8;     // micro and dsp lengths
                ver = new VersType();
                ver.Major = (uint)BitConverter.ToInt32(data, idx); idx += 4;
                ver.Minor = (uint)BitConverter.ToInt32(data, idx); idx += 4;
                ver.Build = (uint)BitConverter.ToInt32(data, idx); idx += 4;
                ver.Revision = (uint)BitConverter.ToInt32(data, idx); idx += 4;
                // Files older than FWREVCOMPATIBILITY carry no type and are taken as NOS.
                type = (version >= WCommon.RevChange.FWREVCOMPATIBILITY) ? (FWType)BitConverter.ToInt32(data, idx) : FWType.NOS;
                return true;
            }
            catch (Exception e)
            {
                logman.OutDebugString(e.Message);
                return false;
            }
        }
        #endregion

        #region Server
        /// <summary>
        /// True when the server holding db answers (any HTTP reply counts). The result is kept in
        /// ServerON for PostServer.
        /// </summary>
        public bool CheckServerConnection(DatabaseEnum db, Page hWnd)
        {
            // External is needed for anything but DB_INTERNAL, internal for DB_INTERNAL or Both:
            // Both requires both servers to answer, DB_EXTERNAL only the external one.
            bool bExternal = (db != DatabaseEnum.DB_INTERNAL);
            bool bInternal = (db == DatabaseEnum.DB_INTERNAL || db == DatabaseEnum.Both);
            // The && stops early, so a server that is not needed is not contacted.
            ServerON = (!bExternal || IsServerAnswering(ServerURL_External)) && (!bInternal || IsServerAnswering(ServerURL_Internal));
            return ServerON;
        }

        bool IsServerAnswering(string url)
        {
            try
            {
                // Each probe waits at most 5 s for the root path.
                WebRequest request = WebRequest.Create(url + "/");
                request.Timeout = 5000;
                using (WebResponse response = request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException e)
            {
                // An HTTP error such as 404 carries a response and counts as answering; a timeout
                // or a name lookup failure carries none and gives false.
                return e.Response != null;
            }
            catch (Exception e)
            {
                logman.OutDebugString(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Asks the server for the current version of this software (SWInfo.swcode) and tells
        /// the user when it is newer than the running one.
        /// </summary>
        public bool CheckNewSWVersion()
        {
            DatabaseEnum db = ((int)ServerMsgType.ServerMsg_GETVERSIONTEXT >= (int)ServerMsgType.ServerMsg_HWFix) ? DatabaseEnum.DB_EXTERNAL : DatabaseEnum.DB_INTERNAL;
            if (!CheckServerConnection(db, MainWin))
                return false;
            string res = string.Empty;
            byte[] dummy = null;
            // The software code is sent as a single byte; the reply text is returned in res.
            if (PostServer(MainWin, ServerON, ServerMsgType.ServerMsg_GETVERSIONTEXT, new object[] { (byte)SWInfo.swcode }, ref res, ref dummy) != ErrorLog.Success)
                return false;
            Version v;
            // A reply that is not a dotted version number gives false with no message.
            if (!Version.TryParse(res.Trim(), out v))
                return false;
            VersType ver = new VersType();
            ver.Major = (uint)v.Major;
            ver.Minor = (uint)v.Minor;
            ver.Build = (uint)Math.Max(0, v.Build);
            ver.Revision = (uint)Math.Max(0, v.Revision);
            // Only a strictly newer version is shown; the same or an older one returns false.
            if (CompareVersion(ver, SWVersion) <= 0)
                return false;
            ShowMessageBox(MainWin, MessageBoxType.Information, MessageBoxButton.OK, "v" + Utility.GetVersionString(ver, 0));
            return true;
        }
        #endregion

        #region Speaker serial number
        /// <summary>
        /// No prefix here begins another one, so at most one entry can match a serial whatever
        /// order the dictionary is walked in.
        /// </summary>
        static readonly Dictionary<SOLNEREXModel, string> speakersn_prefix = new Dictionary<SOLNEREXModel, string>()
        {
            { SOLNEREXModel.SOLNEREX_18S, "B08-" }, { SOLNEREXModel.SOLNEREX_25W, "B12-" }, { SOLNEREXModel.SOLNEREX_20SW, "05-" },
            { SOLNEREXModel.SOLNEREX_20W, "07-" }, { SOLNEREXModel.SOLNEREX_15W, "20-" }, { SOLNEREXModel.SOLNEREX_17W, "30-" },
            { SOLNEREXModel.SOLNEREX_UNKNOWN, "HD-" },
        };

        /// <summary>
        /// The model is given by the prefix of the complete serial (as EnterSpeakerSNUI builds
        /// it); NotDef when no prefix matches.
        /// </summary>
        public SOLNEREXModel GetModelFromSpeakerSN(string sn)
        {
            foreach (KeyValuePair<SOLNEREXModel, string> item in speakersn_prefix)
            {
                // A null serial matches nothing and gives NotDef.
                if (sn != null && sn.StartsWith(item.Value))
                    return item.Key;
            }
            return SOLNEREXModel.NotDef;
        }

        /// <summary>
        /// Six characters follow the prefix: a number above 0, or "TST" and three digits for the
        /// unknown model.
        /// </summary>
        public bool IsSpeakerSNinRange(SOLNEREXModel model, string sn)
        {
            string prefix;
            // The model must be in the table and the serial must start with its own prefix.
            if (sn == null || !speakersn_prefix.TryGetValue(model, out prefix) || !sn.StartsWith(prefix))
                return false;
            string num = sn.Substring(prefix.Length);
            // "B08-000123" leaves "000123", which is 123, above 0, so it is in range; "B08-000000"
            // is not; for the unknown model, "HD-TST042" is in range.
            if (num.Length != 6)
                return false;
            if (model == SOLNEREXModel.SOLNEREX_UNKNOWN)
                return num.StartsWith("TST") && num.Substring(3).All(char.IsDigit);
            return num.All(char.IsDigit) && int.Parse(num) > 0;
        }
        #endregion

        #region Logs
        /// <summary>
        /// Exports the log of every device, then zips them with the program's logs
        /// (StateMachine_CreateLogZipFile ends in CreateLogZipFile).
        /// </summary>
        public void CreateLogFile(DateTime log_date)
        {
            // The page is set before Init, and the return state (0, 0, null) means no parent
            // machine is waiting.
            sm_CreateLogZipFile.ref_hWnd = MainWin;
            sm_CreateLogZipFile.Init(log_date, new StateMachineReturnState(0, 0, null));
        }

        /// <summary>
        /// Zips the temporary log folder with the program logs of the last week. The user picks
        /// where to save it unless bSilent, which keeps it in the app data folder.
        /// </summary>
        public bool CreateLogZipFile(DateTime log_date, bool bSilent, ulong snref)
        {
            // The program logs of the seven days up to log_date are copied in first, so they are
            // zipped together with the device logs.
            CopyLog(log_date.AddDays(-7), log_date);

            string sn_string = string.Empty;
            if (snref != 0)
                Utility.CreateSNString(snref, ref sn_string, true);
            // The name is fwlog_, then the SN and an underscore when snref is not 0, then the
            // timestamp in yyyy_MM_dd_HH_mm_ss form.
            string zipname = "fwlog_" + (sn_string != string.Empty ? sn_string + "_" : string.Empty) + log_date.ToString("yyyy_MM_dd_HH_mm_ss") + ".zip";
            string zippath = Path.Combine(logman.AppDataFolder, zipname);
            // A silent run, or one with no file manager, keeps the zip in the app data folder
            // without asking.
            if (!bSilent && FileManUtil.Instance != null)
            {
                (int, FileData) ret = FileManUtil.Instance.SelectSaveFile(zipname, new string[] { ".zip" });
                if (ret.Item1 != 0 || ret.Item2 == null || ret.Item2.FilePath == null)
                    return false;
                zippath = ret.Item2.FilePath;
            }
            try
            {
                // Removed first because CreateFromDirectory fails when the destination file
                // already exists.
                if (File.Exists(zippath))
                    File.Delete(zippath);
                // The whole temporary log folder goes into the zip.
                ZipFile.CreateFromDirectory(logman.TmpLogPath, zippath);
            }
            catch (Exception e)
            {
                logman.OutDebugString(e.Message);
                if (!bSilent)
                    ShowMessageBox(MessageBoxType.Error, MessageBoxButton.OK, lang.GetMsg(MsgID.CannotCreateFile));
                return false;
            }
            if (!bSilent)
                ShowMessageBox(MessageBoxType.Information, MessageBoxButton.OK, zippath);
            return true;
        }

        /// <summary>
        /// Errors are only logged, and no file is written.
        /// </summary>
        public void CreateDeviceStatisticsLog(DeviceParams dev, string filename, DateTime log_date, DevStatisticsInfo stat)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                XmlElement root = xml.CreateElement("DeviceStatistics");
                xml.AppendChild(root);
                string sn_string = string.Empty;
                Utility.CreateSNString(dev.SN, ref sn_string, true);
                root.SetAttribute("Date", log_date.ToString("yyyy-MM-dd HH:mm:ss"));
                root.SetAttribute("SN", sn_string);
                root.SetAttribute("Name", dev.Name);
                root.SetAttribute("FW", Utility.GetVersionString(dev.devinfo.fwInfo.version, 0));

                XmlElement node = xml.CreateElement("Statistics");
                // Every public int field of DevStatisticsInfo becomes an attribute through
                // reflection, so a new int field is written with no change here; fields of other
                // types are left out.
                foreach (FieldInfo field in typeof(DevStatisticsInfo).GetFields())
                {
                    if (field.FieldType == typeof(int))
                        node.SetAttribute(field.Name, field.GetValue(stat).ToString());
                }
                root.AppendChild(node);
                // Sessions are written up to the smaller of nSes and the array length: nSes 5 with
                // a 3-entry array writes 3.
                for (int i = 0; stat.session != null && i < Math.Min(stat.nSes, stat.session.Length); i++)
                {
                    XmlElement ses = xml.CreateElement("Session");
                    ses.SetAttribute("Index", i.ToString());
                    ses.SetAttribute("timeOn", stat.session[i].timeOn.ToString());
                    ses.SetAttribute("tempMax", stat.session[i].tempMax.ToString());
                    ses.SetAttribute("tempMin", stat.session[i].tempMin.ToString());
                    ses.SetAttribute("powerOnTemp", stat.session[i].powerOnTemp.ToString());
                    ses.SetAttribute("powerOffTemp", stat.session[i].powerOffTemp.ToString());
                    root.AppendChild(ses);
                }
                xml.Save(filename);
            }
            catch (Exception e)
            {
                logman.OutDebugString(e.Message);
            }
        }

        /// <summary>
        /// Statistics as text, one value per sep; bSessions adds a line per recorded session.
        /// </summary>
        public static void GetTextStatistics(DevStatisticsInfo stat, string sep, bool bSessions, ref string str)
        {
            // The values are joined by sep, so a newline gives one value per line and a comma
            // gives a single line.
            str = "Power on: " + stat.nPowerOn + sep +
                  "Time on (total/DSP): " + stat.timeTotOn + "/" + stat.timeTotDspOn + sep +
                  "Time on (current/DSP): " + stat.timeCurrOn + "/" + stat.timeCurrDspOn + sep +
                  "Time on (max/DSP): " + stat.timeMaxOn + "/" + stat.timeMaxDspOn + sep +
                  "Temperature (current/max): " + stat.tempCurr + "/" + stat.tempMax + sep +
                  "Wake ups: " + stat.nWakeUp + sep +
                  "Sessions: " + stat.nSes;
            // Bounded like the XML writer: at most min(nSes, session.Length) session lines.
            for (int i = 0; bSessions && stat.session != null && i < Math.Min(stat.nSes, stat.session.Length); i++)
            {
                DevStatisticsSessionInfo s = stat.session[i];
                str += sep + "Session " + i + ": time on " + s.timeOn + ", temperature max/min " + s.tempMax + "/" + s.tempMin +
                       ", at power on/off " + s.powerOnTemp + "/" + s.powerOffTemp;
            }
        }

        /// <summary>
        /// One device log entry: index, page, page ID and the data as Utility writes it.
        /// </summary>
        public static void GetTextEntry(int idx, DevLogEntryInfo entry, string sep, ref string str)
        {
            string data = string.Empty;
            Utility.GetTextLogDataEntry(idx, entry.data.Length, entry.data, ref data);
            // The page ID is written as 8 hex digits: 31 becomes 0x0000001F.
            str = idx.ToString() + sep + entry.nPage.ToString() + sep + "0x" + entry.idPage.ToString("X8") + sep + data;
        }
        #endregion
    }
}
