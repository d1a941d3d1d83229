/*
 * Defines the mutable message and event records passed through queues: raw byte payloads, send and
 * receive wrappers, blocking request/response pairs, and events for discovery, multicast commands,
 * device commands and fingerprinting. Most event classes pair a type tag with members preallocated
 * in their constructors, and the Clear methods use that tag to decide which buffers to release.
 * Copy methods write into an existing instance but follow different rules: some reuse buffers,
 * some reallocate, and one shares a list reference. Callers need to know which rule applies before
 * relying on a copy being independent.
 */
using System;
using static XF_CoreCommon.WCommon;
using XF_CoreCommon;

namespace XF_CoreShared
{
    #region Discovery Message(Multicast)

    public class QueueACKMsgMan
    {
        public bool bRes;
    }
    /// <summary>
    /// Holds a payload as a buffer plus a separate length. The buffer may be longer than len, so
    /// only the first len bytes are meaningful.
    /// </summary>
    public class AtomicMsgMan
    {
        public byte[] data;
        public int len;
        /// <summary>
        /// Releases only the buffer; len keeps its value, so a cleared message can still report a
        /// nonzero length.
        /// </summary>
        public static void ClearAtomicMsg(ref AtomicMsgMan msg)
        {
            if (msg.data != null)
            {
                msg.data = null;
            }
        }
        /// <summary>
        /// A source with len of zero or less is ignored entirely. An existing buffer is reused
        /// only when it is large enough, otherwise a new one is allocated.
        /// </summary>
        public void Copy(AtomicMsgMan src)
        {
            if (src.len <= 0) return;
            this.len = src.len;
            // For example, a 16-byte buffer receiving a 10-byte source is reused: len becomes 10,
            // and bytes 10 to 15 keep their old contents.
            if ((this.data == null || this.data.Length < this.len) && this.len > 0)
            {
                this.data = new byte[len];
            }
            Array.Copy(src.data, this.data, src.len);
        }
    }
    /// <summary>
    /// An outgoing message plus its routing and state fields; iSndPkg starts at -1.
    /// </summary>
    public class SendMsgMan
    {
        public AtomicMsgMan msg;
        public UInt32 coderef;
        public UInt32 statemachineref;
        public UInt32 FWrev;
        public UInt32 unicast_addr;
        public int lv_curr;
        public int ch_curr;
        public int lv_dst;
        public int lv_audio;
        public DevicePauseStreaming pauseStreaming;
        public Int32 pg;
        public IntPtr href;
        public UInt32 timeout;
        public Byte addr;
        public AsyncModeMan async;
        public ProtocolType protocol_type;
        public PayloadVer payload_ver;   
        public int iSndPkg = -1;
        public bool bSndFirst;

        public SendMsgMan()
        {
            this.msg = new AtomicMsgMan();
            this.async = new AsyncModeMan();
        }
        /// <summary>
        /// Copy constructor; Copy replaces the msg and async objects allocated here with new ones
        /// of its own.
        /// </summary>
        public SendMsgMan(SendMsgMan src)
        {
            this.msg = new AtomicMsgMan();
            this.async = new AsyncModeMan();
            Copy(src);
        }

        /// <summary>
        /// Always installs fresh msg and async objects first. A null source therefore yields an
        /// empty message and an AsyncModeMan built with three false flags, while every other field
        /// keeps its value. Payload bytes are duplicated into a new array sized exactly to len.
        /// </summary>
        public void Copy(SendMsgMan src)
        {
            async = new AsyncModeMan(false, false, false);
            msg = new AtomicMsgMan();
            if (src != null)
            {
                msg.len = src.msg.len;
                // A zero length leaves data null.
                if (msg.len > 0)
                {
                    msg.data = new byte[msg.len];
                    Array.Copy(src.msg.data, msg.data, msg.len);
                }
                coderef = src.coderef;
                statemachineref = src.statemachineref;
                FWrev = src.FWrev;
                unicast_addr = src.unicast_addr;
                protocol_type = src.protocol_type;
                payload_ver = src.payload_ver;
                ch_curr = src.ch_curr;
                lv_curr = src.lv_curr;
                lv_dst = src.lv_dst;
                lv_audio = src.lv_audio;
                pauseStreaming = src.pauseStreaming;
                pg = src.pg;
                href = src.href;
                timeout = src.timeout;
                addr = src.addr;
                async.Copy(src.async);
                iSndPkg = src.iSndPkg;
                bSndFirst = src.bSndFirst;
            }
        }
    }
    public class RcvdMsgMan
    {
        public AtomicMsgMan msg;
        public int err;
        public ProtocolType protocol_type;

        public RcvdMsgMan()
        {
            this.msg = new AtomicMsgMan();
        }

        /// <summary>
        /// Delegates to AtomicMsgMan.Copy, so a source message with len zero leaves this message's
        /// len and buffer untouched, unlike SendMsgMan.Copy, which always starts fresh.
        /// </summary>
        public void Copy(RcvdMsgMan src)
        {
            if (src != null)
            {
                if (src.msg != null)
                    this.msg.Copy(src.msg);
                this.err = src.err;
                this.protocol_type = src.protocol_type;
            }
        }
    }
    public class MulticastMsgMan
    {
        public UInt32 unicast_addr;
        public AtomicMsgMan msg;

        public MulticastMsgMan()
        {
            this.msg = new AtomicMsgMan();
        }
        /// <summary>
        /// Unlike ClearAtomicMsg, this also resets len to zero; a null wrapper is ignored.
        /// </summary>
        public static void ClearMulticastMsg(ref MulticastMsgMan msg)
        {
            if (msg == null) return;
            if (msg.msg != null)
            {
                msg.msg.len = 0;
                msg.msg.data = null;
            }
        }
        public void Copy(MulticastMsgMan src)
        {
            // A null source, or a null inner message, leaves the corresponding fields unchanged.
            if (src == null) return;
            this.unicast_addr = src.unicast_addr;
            if (src.msg != null)
                this.msg.Copy(src.msg);
        }
    }
    public class BlockingMsgMan
    {
        public SendMsgMan sndmsg;
        public RcvdMsgMan rcvmsg;

        public BlockingMsgMan()
        {
            this.sndmsg = new SendMsgMan();
            this.rcvmsg = new RcvdMsgMan();
        }

        /// <summary>
        /// src itself must be non-null. Null parts are handled by the inner Copy methods, though a
        /// null sndmsg resets the send side as SendMsgMan.Copy does.
        /// </summary>
        public void Copy(BlockingMsgMan src)
        {
            this.sndmsg.Copy(src.sndmsg);
            this.rcvmsg.Copy(src.rcvmsg);
        }
    }
    #endregion
    #region Discovery
    public class DiscoveryParamMsgMan
    {
        public DiscoveryMode mode;
        public byte[] data;
        public bool bUseDHCP;
        public bool bLockIPChange;
        public int manID;
        public DiscoveryParamMsgMan()
        {
            // data is fixed at eight bytes to match the eight-byte copy in Copy.
            data = new byte[8];
        }
        public void Copy(DiscoveryParamMsgMan src)
        {
            this.mode = src.mode;
            // Copies exactly eight bytes, so both arrays need at least eight.
            Array.Copy(src.data, this.data, 8);
            this.bUseDHCP = src.bUseDHCP;
            this.bLockIPChange = src.bLockIPChange;
            this.manID = src.manID;
        }
    }
    public class PingIpsMessageMan
    {
        public Byte[] startIP;
        public Byte[] stopIP;
        public Byte[] currIP;
        public double waitbarvalue;
        public PingIpsMessageMan()
        {
            // All three address arrays are eight bytes long.
            startIP = new Byte[8];
            stopIP = new Byte[8];
            currIP = new Byte[8];
        }
    }
    public class DiscoveryStateMsgMan
    {
        public DiscoveryState state;
    }


    public class DiscoverEvent
    {
        public DiscoverEventType type;
        public QueueACKMsgMan ack;
        public DiscoverdDeviceInfoMsgMan device;
        public DiscoveryParamMsgMan discoveryParam;
        public DiscoveryStateMsgMan discoveryState;
        public MulticastMsgMan rcvmsg;

        public DiscoverEvent()
        {
            ack = new QueueACKMsgMan();
            device = new DiscoverdDeviceInfoMsgMan();
            discoveryParam = new DiscoveryParamMsgMan();
            discoveryState = new DiscoveryStateMsgMan();
            rcvmsg = new MulticastMsgMan();
        }

        public static void ClearDiscoverEvent(ref DiscoverEvent e)
        {
            // Only DiscoverEvent_NTF_AsyncMsg events drop their received buffer; other types are
            // left as they are, and len is not reset.
            if (e.type == DiscoverEventType.DiscoverEvent_NTF_AsyncMsg)
            {
                if (e.rcvmsg.msg.data != null)
                {
                    e.rcvmsg.msg.data = null;
                }
            }
        }
    }
    #endregion


    #region ServerCmdQueue

    public class MulticastCmdEventMan
    {
        public MulticastCmdEventType type;
        public AtomicMsgMan sndmsg;
        public BlockingMsgMan blockmsg;

        public MulticastCmdEventMan()
        {
            this.sndmsg = new AtomicMsgMan();
            this.blockmsg = new BlockingMsgMan();
        }

        public static void ClearMulticastCmdEvent(ref MulticastCmdEventMan e)
        {
            // Return_SendBlockingMsg and NTF_AsyncMsg events release both blocking buffers, and
            // Request_SendMsg releases the plain send buffer. Other types are untouched, and no
            // length is reset.
            if (e.type == MulticastCmdEventType.MulticastCmdEvent_Return_SendBlockingMsg ||
                e.type == MulticastCmdEventType.MulticastCmdEvent_NTF_AsyncMsg)
            {
                if (e.blockmsg.rcvmsg.msg.data != null)
                {
                    e.blockmsg.rcvmsg.msg.data = null;
                }
                if (e.blockmsg.sndmsg.msg.data != null)
                {
                    e.blockmsg.sndmsg.msg.data = null;
                }
            }
            else if (e.type == MulticastCmdEventType.MulticastCmdEvent_Request_SendMsg)
            {
                if (e.sndmsg.data != null)
                {
                    e.sndmsg.data = null;
                }
            }
        }
    }
    #endregion

    #region Command Manager
    /// <summary>
    /// Connection request and result fields; the IP arrays are four bytes long, and ret_info holds
    /// five values.
    /// </summary>
    public class ConnectionInfoMan
    {
        public IntPtr href;
        public Byte[] srcIP;
        public Byte[] dstIP;
        public UInt32 port;
        public int nAttempt;
        public int currAttempt;
        public Int64 SN;
        public bool isNew;
        public bool bDisconnectFirst;
        public IntPtr handle_ret;
        public Int32 err;

        public Int32[] ret_info;
        public bool bResetTCP;
        public UInt32 sm_opcode;

        public ConnectionInfoMan()
        {
            srcIP = new Byte[4];
            dstIP = new Byte[4];
            ret_info = new Int32[5];
        }

        /// <summary>
        /// Copies fixed sizes, four bytes per IP and five ret_info values, so shorter replacement
        /// arrays on either side make Array.Copy throw.
        /// </summary>
        public void Copy(ConnectionInfoMan src)
        {
            this.href = src.href;
            Array.Copy(src.srcIP, 0, this.srcIP, 0, 4);
            Array.Copy(src.dstIP, 0, this.dstIP, 0, 4);
            this.port = src.port;
            this.nAttempt = src.nAttempt;
            this.currAttempt = src.currAttempt;
            this.SN = src.SN;
            this.isNew = src.isNew;
            this.bDisconnectFirst = src.bDisconnectFirst;
            this.handle_ret = src.handle_ret;
            this.err = src.err;
            Array.Copy(src.ret_info, 0, this.ret_info, 0, 5);
            this.bResetTCP = src.bResetTCP;
            this.sm_opcode = src.sm_opcode;
        }
    }

    public class KeepAliveMsgParamsMan
    {
        public IntPtr hRef;
        public UInt32 timer;
        public Int32 addr;
        public UInt32 FWrev;
        public FWType FWtype;
        public AsyncModeMan async;
        public KeepAliveParamsMan uiparams;

        public KeepAliveMsgParamsMan()
        {
            this.async = new AsyncModeMan();
            uiparams = new KeepAliveParamsMan();
        }
        /// <summary>
        /// The nested async and uiparams objects are copied into the existing instances rather than
        /// replaced.
        /// </summary>
        public void Copy(KeepAliveMsgParamsMan src)
        {
            this.hRef = src.hRef;
            this.timer = src.timer;
            this.addr = src.addr;
            this.FWrev = src.FWrev;
            this.FWtype = src.FWtype;
            this.async.Copy(src.async);
            this.uiparams.Copy(src.uiparams);
        }
    }
    public class UpdateFWParamsMan
    {

        public IntPtr hRef;
        public UInt32 FWrev;
        public Byte addr;
        public Boolean bAsync;
        public Boolean bDSP;
        public Int32 idxFW;
        public UInt32 sm_opcode;
        public System.Collections.Generic.List<FWRecordMan> record_list;
        public ProtocolType protocol_type;
        public Int32 err;

        public UpdateFWParamsMan()
        {
            record_list = new System.Collections.Generic.List<FWRecordMan>();
        }

        public void Copy(UpdateFWParamsMan src)
        {
            this.hRef = src.hRef;
            this.FWrev = src.FWrev;
            this.addr = src.addr;
            this.bAsync = src.bAsync;
            this.bDSP = src.bDSP;
            this.idxFW = src.idxFW;
            this.sm_opcode = src.sm_opcode;
            // Assigns the list reference, so both instances share one record list and later edits
            // through either are visible to the other.
            this.record_list = src.record_list;
            this.protocol_type = src.protocol_type;
            this.err = src.err;
        }
    }

    public class ProcEventParamsMan
    {
        public IntPtr hRef;
        public Double val;

        public void Copy(ProcEventParamsMan src)
        {
            this.hRef = src.hRef;
            this.val = src.val;
        }
    }

    public class RestartIPInfoMan
    {
        public Byte[] srcIP;
        public Byte[] submask;

        public RestartIPInfoMan()
        {
            srcIP = new Byte[4];
            submask = new Byte[4];
        }

        public void Copy(RestartIPInfoMan src)
        {
            // Copies four bytes each of address and mask.
            Array.Copy(src.srcIP, 0, this.srcIP, 0, 4);
            Array.Copy(src.submask, 0, this.submask, 0, 4);
        }
    }

    public class DeviceCmdEventMan
    {
        public DeviceCmdEventType type;
        public ConnectionInfoMan connectInfo;
        public BlockingMsgMan blkmsg;
        public SendMsgMan sndmsg;
        public KeepAliveMsgParamsMan kaParams;
        public RealTimeInfoMan rtInfo;
        public UpdateFWParamsMan updfw;
        public ProcEventParamsMan proc;
        public RestartIPInfoMan restartInfo;

        public DeviceCmdEventMan()
        {
            connectInfo = new ConnectionInfoMan();
            blkmsg = new BlockingMsgMan();
            sndmsg = new SendMsgMan();
            kaParams = new KeepAliveMsgParamsMan();
            rtInfo = new RealTimeInfoMan();
            updfw = new UpdateFWParamsMan();
            proc = new ProcEventParamsMan();
            restartInfo = new RestartIPInfoMan();
        }
        /// <summary>
        /// Copies every part regardless of which one the event type uses. The send and blocking
        /// messages follow SendMsgMan.Copy, so their buffers are reallocated.
        /// </summary>
        public void Copy(DeviceCmdEventMan src)
        {
            this.connectInfo.Copy(src.connectInfo);
            this.blkmsg.Copy(src.blkmsg);
            this.sndmsg.Copy(src.sndmsg);
            this.kaParams.Copy(src.kaParams);
            this.rtInfo.Copy(src.rtInfo);
            this.updfw.Copy(src.updfw);
            this.proc.Copy(src.proc);
            this.restartInfo.Copy(src.restartInfo);
        }
        public static void ClearDeviceCmdEvent(ref DeviceCmdEventMan e)
        { }
    }
    #endregion

    #region FingerPrint
    public class FingerPrintParamMsgMan
    {
        public Byte[] ip;
        public Byte[] mac;
        public UInt32 manID;
        public UInt32 swrev;
        public Boolean bDisableUDP;
        public FingerPrintParamMsgMan()
        {
            ip = new Byte[4];
            mac = new Byte[6];
        }
    }

    public class FingerPrintEvent
    {
        public FingerPrintEventType type;
        public QueueACKMsgMan ack;
        public FingerPrintParamMsgMan fingerprintParam;
        /// <summary>
        /// server is not created by the constructor and stays null until it is assigned.
        /// </summary>
        public FingerprintInfoMsg server;

        public FingerPrintEvent()
        {
            ack = new QueueACKMsgMan();
            fingerprintParam = new FingerPrintParamMsgMan();
        }
        public static void ClearFingerPrintEvent(ref FingerPrintEvent e)
        {

        }
    }
    #endregion
    #region Browsing
    public class DeviceDanteChInfoMan
    {
        Char[] name = new Char[128];
        Int32 SR;
        UInt16 bMute;
        UInt16 bEnable;
        Char[] subscription = new Char[66];
        Int32[] flags = new Int32[5];
    }
    public class DeviceDanteInfoMan
    {
        Char[] name = new Char[128];
        DanteVersion router_version;
        Char[] mf_id = new Char[18];
        Char[] model_id = new Char[18];
        Char[] mf_name = new Char[128];
        Char[] model_name = new Char[128];
        UIntPtr hClient;
        Int32 num_txch;
        Int32 num_rxch;
        byte[] addr = new byte[4];
        /// <summary>
        /// Only the transmit channel record is created at construction; rxchannel starts null.
        /// </summary>
        DeviceDanteChInfoMan txchannel = new DeviceDanteChInfoMan();
        DeviceDanteChInfoMan rxchannel;
    }
    public class BrowsingParamMsgMan
    {
        Byte[] IP = new Byte[4];
        System.Collections.Generic.List<DeviceDanteInfoMan> device_list = new System.Collections.Generic.List<DeviceDanteInfoMan>();

    }
    #endregion
    #region Dante
    public class DanteParamMsgMan
    {
        Byte[] IP = new Byte[4];
        System.Collections.Generic.List<DeviceDanteInfoMan> device_list = new System.Collections.Generic.List<DeviceDanteInfoMan>();
        Char[] devname;
        Byte[] msg;
        Char[] subscription_txdev;
        Char[] subscription_txch;

    }
    #endregion

    #region FingerPrintMessage
    public class FingerprintInfoMsg
    {
        public int sw_rev;
        public int man_id;
        public byte[] mac;

        public FingerprintInfoMsg()
        {
            // mac is six bytes, the same size as FingerPrintParamMsgMan.mac.
            this.mac = new byte[6];
        }

    }
    #endregion
    #region
    class BrowsingEventMan
    {
        BrowsingEventType type;
        BrowsingParamMsgMan browsingParam;
        BrowsingStateMsg browsingState;

        public static void clearBrowsingEvent(ref BrowsingEventMan e)
        {

        }
    }
    #endregion


}
