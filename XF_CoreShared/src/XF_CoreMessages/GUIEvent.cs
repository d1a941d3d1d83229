/*
 * Defines one event record passed between the GUI and the core: a type tag next to one field for
 * each kind of payload. The constructor creates most payload objects up front, so a new event can
 * be filled without allocating. browsingParam, danteParam and server_list are not created there
 * and stay null. ClearGUIEvent releases the send and receive byte buffers of send-return and
 * async-notification events.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using XF_CoreCommon;
using XF_CoreShared;

namespace XF_CoreMessages
{
    public class GUIEvent
    {
        /// <summary>
        /// Two raw handles for a device command manager; both stay IntPtr.Zero until they are
        /// assigned.
        /// </summary>
        public class DeviceCmdMananagerInfo
        {
            public IntPtr handle;
            public IntPtr handle2;
        }

        public class CoreDebugString
        {
            public string stringa;

            /// <summary>
            /// stringa is null, not empty, until a text is set.
            /// </summary>
            public CoreDebugString()
            {
                stringa = null;
            }
        }

        //Information sent to the core to start the broadcasters
        public class BroadcastParamMsg
        {
            public bool bOldMultiCastGroup;
        }

        //Information sent to the core to init FP
        public class FingerPrintSWParamMsg
        {
            public uint manID;
            public uint swrev;
            public bool bDisableUDP;
        }

        //Information send to core to start listening to a Network
        public class NetworkListeningParamMsg
        {
            public byte[] dstIPrange;
            public byte[] subMask;
            public byte[] macaddress;
            public char[] description;

            /// <summary>
            /// Preallocates 4 bytes each for the IPv4 range and mask and 6 for the MAC address;
            /// description is not allocated and stays null.
            /// </summary>
            public NetworkListeningParamMsg()
            {
                dstIPrange = new byte[4];
                subMask = new byte[4];
                macaddress = new byte[6];
            }
        }
        public GUIEventType type;
        public DiscoveryParamMsgMan discoveryParam;
        public List<DiscoverdDeviceInfoMsgMan> ipdev_list;
        public BlockingMsgMan msg;
        public NetworkInfoMan network_info;
        public ConnectionInfoMan connectInfo;
        public KeepAliveMsgParamsMan kaParams;
        public RealTimeInfoMan rtInfo;
        public UpdateFWParamsMan updfw;
        public ProcEventParamsMan proc;
        public PingIpsMessageMan pingip;
        private BrowsingParamMsgMan browsingParam;
        private DanteParamMsgMan danteParam;
        public List<FingerprintInfoMsg> server_list;

        public DeviceCmdMananagerInfo deviceCmdManInfo;
        public CoreDebugString coreDebugString;
        public BroadcastParamMsg broadcastParam;
        public FingerPrintSWParamMsg fingerprintParam;
        public NetworkListeningParamMsg netlisteningParam;

        /// <summary>
        /// Every payload except browsingParam, danteParam and server_list gets a fresh instance
        /// here, so those fields can be written in place without first checking for null.
        /// </summary>
        public GUIEvent()
        {
            discoveryParam = new DiscoveryParamMsgMan();
            ipdev_list = new List<DiscoverdDeviceInfoMsgMan>();
            msg = new BlockingMsgMan();
            network_info = new NetworkInfoMan();
            connectInfo = new ConnectionInfoMan();
            kaParams = new KeepAliveMsgParamsMan();
            rtInfo = new RealTimeInfoMan();
            updfw = new UpdateFWParamsMan();
            proc = new ProcEventParamsMan();
            pingip = new PingIpsMessageMan();
            
            deviceCmdManInfo = new DeviceCmdMananagerInfo();
            coreDebugString = new CoreDebugString();
            broadcastParam = new BroadcastParamMsg();
            fingerprintParam = new FingerPrintSWParamMsg();
            netlisteningParam = new NetworkListeningParamMsg();
        }
        //Used to free the references to data asscoiated with a return msg or with an async msg NTF
        public static void ClearGUIEvent(ref GUIEvent e)
        {
            // Only the two message-carrying event types are touched; for any other type the event
            // is left unchanged. Setting data to null releases the byte buffers but keeps the
            // other message fields as they were.
            if (e.type == GUIEventType.GUIEvent_Return_SendMsg || e.type == GUIEventType.GUIEvent_NTF_AsyncMsg)
            {
                e.msg.sndmsg.msg.data = null;
                e.msg.rcvmsg.msg.data = null;
            }
        }
    }
}
