/*
 * Message objects passed between the GUI and the core, each derived from GUIMessage and tagged by
 * its constructor with the GUIEventTypeEnum value for its request or notification. Most
 * constructors preallocate fixed-size address arrays, 4 bytes for IPv4 and 6 for MAC, so the
 * fields can be filled by index. SendMsg and RcvdMsg carry raw outgoing and incoming payloads, and
 * their copy constructors allocate new byte arrays. BlockingMessage builds its parts through those
 * copy constructors, so the caller's payload buffers can be reused afterwards.
 */
using System;
using System.Collections.Generic;
using XF_CoreCommon;
using XF_CoreShared;

namespace XF_CoreMessages
{
    public class SendMsg
    {
        public AtomicMsg msg;
        public uint coderef;
        public uint statemachineref;
        public uint FWrev;
        public uint unicast_addr;
        public int lv_curr;
        public int ch_curr;
        public int lv_dst;
        public int lv_audio;
        public DevicePauseStreaming pauseStreaming;
        public int pg;
        public int href;
        public uint timeout;
        public byte addr;
        public AsyncModeMan @async;
        public ProtocolType protocol_type;
        public PayloadVer payload_ver;
        public int iSndPkg;
        public bool bSndFirst;

        public SendMsg()
        {
            // iSndPkg starts at -1 here. The copy constructor does not chain to this one, so it
            // sets iSndPkg only from a non-null source.
            iSndPkg = -1;
            @async = new AsyncModeMan(false, false, false);
        }

        public SendMsg(SendMsg src)
        {
            @async = new AsyncModeMan(false, false, false);
            if (src != null)
            {
                msg.len = src.msg.len;
                // A new array is made only for a positive length and holds exactly len bytes: with
                // src.msg.len = 3 it holds src.msg.data[0..2], and any extra source bytes are
                // dropped. Array.Copy throws ArgumentException if the source holds fewer than len
                // bytes; with len 0, data is not assigned.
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
                @async = src.@async;
                iSndPkg = src.iSndPkg;
                bSndFirst = src.bSndFirst;
            }
        }
    }

    /// <summary>
    /// Holds one received payload together with its error code and protocol type.
    /// </summary>
    public class RcvdMsg
    {
        public AtomicMsg msg;
        public int err;
        public ProtocolType protocol_type;

        public RcvdMsg()
        {
        }

        /// <summary>
        /// Follows the same copy rule as SendMsg: a new array of exactly msg.len bytes when the
        /// length is positive, and type defaults when src is null.
        /// </summary>
        public RcvdMsg(RcvdMsg src)
        {
            if (src != null)
            {
                msg.len = src.msg.len;
                if (msg.len > 0)
                {
                    msg.data = new byte[msg.len];
                    Array.Copy(src.msg.data, msg.data, msg.len);
                }
                protocol_type = src.protocol_type;
                err = src.err;
            }
        }

        /// <summary>
        /// Refills this instance from a RcvdMsgMan, so src must not be null. When src.msg.len is 0
        /// the length becomes 0 but msg.data is left as it was, so an earlier buffer remains.
        /// </summary>
        public void Copy(RcvdMsgMan src)
        {
            msg.len = src.msg.len;
            if (msg.len > 0)
            {
                msg.data = new byte[msg.len];
                Array.Copy(src.msg.data, msg.data, msg.len);
            }
            protocol_type = src.protocol_type;
            err = src.err;
        }
    }

    /// <summary>
    /// Base of every message below; type is the tag by which a receiver can tell which subclass,
    /// and which request or notification, it holds.
    /// </summary>
    public class GUIMessage
    {
        public GUIEventTypeEnum type;
    }

    public class DiscoveryMessage : GUIMessage
    {
        public DiscoveryMode mode;
        public byte[] data;
        public bool bUseDHCP;
        public bool bLockIPChange;
        public int manID;

        /// <summary>
        /// The data array is stored by reference, not copied, so later writes by the caller are
        /// visible through this message.
        /// </summary>
        public DiscoveryMessage(DiscoveryMode _mode, int _manID, byte[] _data, bool _bUseDHCP, bool _bLockIPChange)
        {
            type = GUIEventTypeEnum.Request_StartDiscovery;
            mode = _mode;
            data = _data;
            manID = _manID;
            bUseDHCP = _bUseDHCP;
            bLockIPChange = _bLockIPChange;
        }
    }

    public class FingerprintMessage : GUIMessage
    {
        public List<FingerprintInfoMsg> list;

        public FingerprintMessage()
        {
            type = GUIEventTypeEnum.NTF_FingerprinterList;
            list = new List<FingerprintInfoMsg>();
        }
    }

    public class DiscoveredIPMessage : GUIMessage
    {
        public List<DiscoverdDeviceInfoMsgMan> list;

        public DiscoveredIPMessage()
        {
            type = GUIEventTypeEnum.NTF_DiscoveryIPList;
            list = new List<DiscoverdDeviceInfoMsgMan>();
        }
    }

    public class DanteBrowsingMessage : GUIMessage
    {
        public byte[] myip;
        public string devname;
        public List<DeviceDanteInfoMan> list;
        public byte[] msg;
        public string subscription_txdev;
        public string subscription_txch;

        /// <summary>
        /// The strings start empty rather than null, and msg is a zeroed buffer of DANTE_CMD_MAXLEN
        /// bytes.
        /// </summary>
        public DanteBrowsingMessage(GUIEventTypeEnum _type)
        {
            type = _type;
            myip = new byte[4];
            devname = string.Empty;
            subscription_txdev = string.Empty;
            subscription_txch = string.Empty;
            list = new List<DeviceDanteInfoMan>();
            msg = new byte[WCommon.CommonDef.DANTE_CMD_MAXLEN];
        }
    }

    public class BlockingMessage : GUIMessage
    {
        public SendMsg sndmsg;
        public RcvdMsg rcvmsg;

        /// <summary>
        /// Both parts are built through the copy constructors, so the message owns new payload
        /// arrays. Passing null gives default-initialized parts instead of null fields.
        /// </summary>
        public BlockingMessage(GUIEventTypeEnum _type, SendMsg _sndmsg, RcvdMsg _rcvmsg)
        {
            type = _type;
            sndmsg = new SendMsg(_sndmsg);
            rcvmsg = new RcvdMsg(_rcvmsg);
        }
    }

    public class NetworkInfoMessage : GUIMessage
    {
        public byte[] IP;
        public byte[] Gateway;
        public byte[] Submask;
        public byte[] MAC;

        /// <summary>
        /// Copies exactly 4 bytes each of IP, gateway and mask, and 6 bytes of MAC, from param.
        /// Longer source arrays are truncated, and shorter ones make Array.Copy throw
        /// ArgumentException.
        /// </summary>
        public NetworkInfoMessage(NetworkInfoMan param)
        {
            type = GUIEventTypeEnum.Init_NetworkInfo;
            IP = new byte[4];
            Array.Copy(param.IP, IP, IP.Length);
            Gateway = new byte[4];
            Array.Copy(param.Gateway, Gateway, Gateway.Length);
            Submask = new byte[4];
            Array.Copy(param.Submask, Submask, Submask.Length);
            MAC = new byte[6];
            Array.Copy(param.MAC, MAC, MAC.Length);
        }
    }

    public class ConnectionInfoMessage : GUIMessage
    {
        public IntPtr href;
        public byte[] srcIP;
        public byte[] dstIP;
        public int port;
        public int currAttempt;
        public int nAttempt;
        public ulong SN;
        public bool isNew;
        public bool bDisconnectFirst;
        public int[] ret_info;
        public IntPtr handle_ret;
        public int err;
        public bool bResetTCP;
        public uint sm_opcode;

        /// <summary>
        /// Starts with zeroed 4-byte source and destination addresses, IntPtr.Zero as the returned
        /// handle and a 5-element ret_info array. currAttempt is not set and keeps 0.
        /// </summary>
        public ConnectionInfoMessage(GUIEventTypeEnum _type, IntPtr _href)
        {
            type = _type;
            href = _href;
            srcIP = new byte[4];
            dstIP = new byte[4];
            port = 0;
            nAttempt = 0;
            SN = 0;
            isNew = false;
            handle_ret = IntPtr.Zero;
            err = 0;
            bResetTCP = false;
            bDisconnectFirst = false;
            sm_opcode = 0;
            ret_info = new int[5];
        }
    }

    public class PingIPsMessage : GUIMessage
    {
        public byte[] start_IP;
        public byte[] stop_IP;
        public byte[] curr_IP;
        public double waitbarval;

        /// <summary>
        /// The type comes from the caller, so this class can carry any event type it is given. All
        /// three addresses start as 4 zero bytes, and waitbarval starts at 0.
        /// </summary>
        public PingIPsMessage(GUIEventTypeEnum _type)
        {
            type = _type;
            start_IP = new byte[4];
            stop_IP = new byte[4];
            curr_IP = new byte[4];
            waitbarval = 0;
        }
    }

    public class KeepAliveMessageParams : GUIMessage
    {
        public int hRef;
        public uint timer;
        public int addr;
        public uint FWrev;
        public FWType FWtype;
        public AsyncModeMan @async;
        public KeepAliveParamsMan uiparams;

        /// <summary>
        /// Type is fixed to KeepAlive_SetParams, and all three async flags start false.
        /// </summary>
        public KeepAliveMessageParams()
        {
            type = GUIEventTypeEnum.KeepAlive_SetParams;
            @async = new AsyncModeMan(false, false, false);
            uiparams = new KeepAliveParamsMan();
        }
    }

    public class RealTimeInfoMessage : GUIMessage
    {
        public RealTimeInfoMan info;

        /// <summary>
        /// Type is fixed to KeepAlive_ReturnParams, and info starts as a fresh RealTimeInfoMan.
        /// </summary>
        public RealTimeInfoMessage()
        {
            type = GUIEventTypeEnum.KeepAlive_ReturnParams;
            info = new RealTimeInfoMan();
        }
    }

    public class DeviceCmdMananagerInfoMan : GUIMessage
    {
        public int handle;
        public int handle2;

        /// <summary>
        /// Handles are plain ints here, unlike the IntPtr handles of
        /// GUIEvent.DeviceCmdMananagerInfo; handle2 defaults to 0 when omitted.
        /// </summary>
        public DeviceCmdMananagerInfoMan(GUIEventTypeEnum _type, int _handle, int _handle2 = 0)
        {
            type = _type;
            handle = _handle;
            handle2 = _handle2;
        }
    }

    public class CoreDebugStringMan : GUIMessage
    {
        public string stringa;

        public CoreDebugStringMan(string _str)
        {
            type = GUIEventTypeEnum.NTF_Core;
            stringa = _str;
        }
    }

    public class BroadcastParamMsgMan : GUIMessage
    {
        public bool bOldMultiCastGroup;

        /// <summary>
        /// Type is always Request_StartBroadcasters, and the flag is the only parameter.
        /// </summary>
        public BroadcastParamMsgMan(bool _bOldMultiCastGroup)
        {
            type = GUIEventTypeEnum.Request_StartBroadcasters;
            bOldMultiCastGroup = _bOldMultiCastGroup;
        }
    }

    public class TCPListeningParamMsgMan : GUIMessage
    {
        public byte[] ip;
        public int port;

        //A null address turns the request into a stop request
        public TCPListeningParamMsgMan(byte[] _ip, int _port = 0)
        {
            // The type is set to start first and switched to stop on a null address. A stop
            // request still gets ip as 4 zero bytes and keeps the given port. Otherwise the first
            // 4 bytes of _ip are copied, and a shorter array makes Array.Copy throw.
            type = GUIEventTypeEnum.Request_StartTCPListening;
            port = _port;
            ip = new byte[4];
            if (_ip == null)
            {
                type = GUIEventTypeEnum.Request_StopTCPListening;
                return;
            }
            Array.Copy(_ip, ip, 4);
        }
    }

    public class FingerPrintSWParamMsgMan : GUIMessage
    {
        public uint manID;
        public uint swrev;
        public bool bDisableUDP;

        /// <summary>
        /// Type is always Request_StartFingerPrint.
        /// </summary>
        public FingerPrintSWParamMsgMan(uint _manID, uint _swrev, bool _bDisableUDP)
        {
            type = GUIEventTypeEnum.Request_StartFingerPrint;
            manID = _manID;
            swrev = _swrev;
            bDisableUDP = _bDisableUDP;
        }
    }

    public class NetworkListeningParamMsgMan : GUIMessage
    {
        public byte[] dstIPrange;
        public byte[] subMask;
        public byte[] macaddress;
        public string description;

        /// <summary>
        /// description is a string here and starts empty, whereas GUIEvent.NetworkListeningParamMsg
        /// uses a char array.
        /// </summary>
        public NetworkListeningParamMsgMan(GUIEventTypeEnum _type)
        {
            type = _type;
            dstIPrange = new byte[4];
            subMask = new byte[4];
            macaddress = new byte[6];
            description = string.Empty;
        }
    }

    public class UpdateFWParamsMessage : GUIMessage
    {
        public IntPtr handle;
        public uint FWrev;
        public byte addr;
        public bool bAsync;
        public bool bDSP;
        public int idxFW;
        public List<FWRecordMan> record_list;
        public int err;
        public uint statemachineref;
        public ProtocolType protocol_type;

        /// <summary>
        /// Everything except handle, type and statemachineref starts zeroed or false, record_list
        /// starts empty and protocol_type is Standard.
        /// </summary>
        public UpdateFWParamsMessage(GUIEventTypeEnum _type, IntPtr _handle, uint sm_ref)
        {
            handle = _handle;
            type = _type;
            statemachineref = sm_ref;
            FWrev = 0;
            addr = 0;
            bAsync = false;
            bDSP = false;
            idxFW = 0;
            record_list = new List<FWRecordMan>();
            err = 0;
            protocol_type = WCommon.ProtocolTypeMan.Standard;
        }
    }

    public class ProcEventMessage : GUIMessage
    {
        public IntPtr handle;
        public double value;

        /// <summary>
        /// Type is fixed to NTF_ProcEvent, and value carries the number passed in.
        /// </summary>
        public ProcEventMessage(IntPtr _handle, double val)
        {
            handle = _handle;
            type = GUIEventTypeEnum.NTF_ProcEvent;
            value = val;
        }
    }

    public class ProtoDataStructMan : GUIMessage
    {
        public byte rcv_addr;
        public byte snd_addr;
        public int len;
        public int idx_pkg;
        public bool bFirst;
        public byte[] payload;
        public int err;

        /// <summary>
        /// Only the type is set, to NTF_RcvdMsg; payload stays null until it is assigned.
        /// </summary>
        public ProtoDataStructMan()
        {
            type = GUIEventTypeEnum.NTF_RcvdMsg;
        }
    }
}
