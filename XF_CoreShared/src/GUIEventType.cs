/// <summary>
/// Event codes the user interface and the communication core exchange. They cover requests to start
/// or stop discovery, fingerprinting, broadcasting, pinging and listening, and connect, message and
/// firmware-update requests with their returns, plus notifications. The base members take 0 to 53
/// in declaration order, and the GUIEVENT_ names after them are aliases that add no values, so an
/// inserted base member renumbers everything after it. GUIEventTypeEnum lists the same base members
/// in the same order without the prefix.
/// </summary>
public enum GUIEventType
{
    GUIEvent_Undefined,
    GUIEvent_ThreadDeath,

    GUIEvent_Request_StartDiscovery,
    GUIEvent_Request_StopDiscovery,

    GUIEvent_Request_StartFingerPrint,
    GUIEvent_Request_StopFingerPrint,

    GUIEvent_Request_StartBroadcasters,
    GUIEvent_Request_StopBroadcasters,

    GUIEvent_Request_Connect_toIP,
    GUIEvent_Return_Attempt_Connect_toIP,
    GUIEvent_Return_Connect_toIP,

    GUIEvent_Request_SendMulticastMsg,
    GUIEvent_Request_SendMulticastBlockingMsg,
    GUIEvent_Return_SendMulticastBlockingMsg,

    GUIEvent_Request_SendMsg,
    GUIEvent_Return_SendMsg,

    GUIEvent_Init_NetworkInfo,

    GUIEvent_Create_DeviceCmdManager,
    GUIEvent_Delete_DeviceCmdManager,
    GUIEvent_Switch_DeviceCmdManager,

    GUIEvent_KeepAlive_SetParams,
    GUIEvent_KeepAlive_ReturnParams,
    GUIEvent_KeepAlive_Pause,
    GUIEvent_KeepAlive_Resume,

    GUIEvent_Request_DisconnectDevice,

    GUIEvent_Request_UpdateFW,
    GUIEvent_Return_UpdateFW,
    /// <summary>
    /// This is value 27 and the target of GUIEVENT_TYPE_RESET_ALL below.
    /// </summary>
    GUIEVENT_Request_RestartTCP,
    GUIEvent_Request_PingIPs_Start,
    GUIEvent_Request_PingIPs_Stop,
    GUIEvent_Request_StartNetworkListening,
    GUIEvent_Request_StopNetworkListening,
    GUIEvent_Request_StartTCPListening,
    GUIEvent_Request_StopTCPListening,
    GUIEvent_Return_StartTCPListening,

    GUIEvent_Request_StartDanteBrowsing,
    GUIEvent_Request_StopDanteBrowsing,

    GUIEvent_Request_DanteDevList,
    GUIEvent_Return_DanteDevList,

    GUIEvent_Request_DanteDevInfo,
    GUIEvent_Return_DanteDevInfo,

    GUIEvent_Request_DanteChannelCommand,
    GUIEvent_Request_DanteSubscribe,

    GUIEvent_NTF_ProcEvent,
    GUIEvent_NTF_Core,
    GUIEvent_NTF_DiscoveryIPList,
    GUIEvent_NTF_PingIPs,
    GUIEvent_NTF_NetworkListening,

    GUIEvent_NTF_RcvdMsg,
    GUIEvent_NTF_DanteEvent,
    GUIEvent_NTF_DanteSubscriptionEnd,

    GUIEvent_NTF_AsyncMsg,
    GUIEvent_NTF_MulticastAsyncMsg,

    GUIEvent_NTF_FingerprinterList,

    // Names the communication core and its interface wrapper use for the same values.
    GUIEVENT_TYPE_SET_NETWORK_INFO = GUIEvent_Init_NetworkInfo,
    GUIEVENT_TYPE_RESET_ALL = GUIEVENT_Request_RestartTCP,
    GUIEVENT_TYPE_START_BROADCASTERS = GUIEvent_Request_StartBroadcasters,
    GUIEVENT_TYPE_STOP_BROADCASTERS = GUIEvent_Request_StopBroadcasters,
    GUIEVENT_TYPE_DISCOVERY_EVENT_START = GUIEvent_Request_StartDiscovery,
    GUIEVENT_TYPE_DISCOVERY_EVENT_STOP = GUIEvent_Request_StopDiscovery,
    GUIEVENT_TYPE_PING_RANGEIP = GUIEvent_Request_PingIPs_Start,
    GUIEVENT_TYPE_CACELPING_RANGEIP = GUIEvent_Request_PingIPs_Stop,
    GUIEVENT_TYPE_FINGERPRINT_START = GUIEvent_Request_StartFingerPrint,
    GUIEVENT_TYPE_FINGERPRINT_STOP = GUIEvent_Request_StopFingerPrint,
    GUIEVENT_TYPE_CONNECTTO = GUIEvent_Request_Connect_toIP,
    GUIEVENT_TYPE_SENDMULTICASTCMD = GUIEvent_Request_SendMulticastMsg,
    GUIEVENT_TYPE_SENDBLOCKINGMULTICASTCMD = GUIEvent_Request_SendMulticastBlockingMsg,
    GUIEVENT_TYPE_BLOCKINGMULTICASTCMD_RCV = GUIEvent_Return_SendMulticastBlockingMsg,
    GUIEVENT_TYPE_SENDBLOCKINGCMD = GUIEvent_Request_SendMsg,
    GUIEVENT_TYPE_DEVICECMD_SETUP = GUIEvent_Create_DeviceCmdManager,
    GUIEVENT_TYPE_DEVICECMD_DESTROY = GUIEvent_Delete_DeviceCmdManager,
    GUIEVENT_TYPE_DEVICECMD_SWITCH = GUIEvent_Switch_DeviceCmdManager,
    GUIEVENT_TYPE_DEVICECMD_KA_MOD = GUIEvent_KeepAlive_SetParams,
    GUIEVENT_TYPE_DEVICECMD_DISABLEKA = GUIEvent_KeepAlive_Pause,
    GUIEVENT_TYPE_DEVICECMD_ENABLEKA = GUIEvent_KeepAlive_Resume,
    GUIEVENT_TYPE_DEVICECMD_PROPERTIES = GUIEvent_Request_DisconnectDevice,
    GUIEVENT_TYPE_DEVICECMD_UPD_MOD = GUIEvent_Request_UpdateFW,
    GUIEVENT_TYPE_NETLISTENING_START = GUIEvent_Request_StartNetworkListening,
    GUIEVENT_TYPE_NETLISTENING_STOP = GUIEvent_Request_StopNetworkListening,
    GUIEVENT_TYPE_CONNECTTO_IP_RET = GUIEvent_Return_Connect_toIP,
    /// <summary>
    /// Takes the attempt-return value 9, the same as GUIEVENT_CONNECTION_ATTEMPT below.
    /// </summary>
    GUIEVENT_TYPE_DISCONNECT_IP_RET = GUIEvent_Return_Attempt_Connect_toIP,
    GUIEVENT_TYPE_BLOCKINGCMD = GUIEvent_Return_SendMsg,
    GUIEVENT_TYPE_BLOCKINGCMD_RCV = GUIEvent_NTF_AsyncMsg,
    GUIEVENT_TYPE_MSGRCV = GUIEvent_NTF_RcvdMsg,
    GUIEVENT_TYPE_RTSTATUS_INFO = GUIEvent_KeepAlive_ReturnParams,
    GUIEVENT_TYPE_UPD_INFOSTATUS = GUIEvent_Return_UpdateFW,
    GUIEVENT_TYPE_PROCESSESDATA_INFO = GUIEvent_NTF_ProcEvent,
    GUIEVENT_TYPE_CORETX = GUIEvent_NTF_Core,
    GUIEVENT_TYPE_DISCOVERED_LIST = GUIEvent_NTF_DiscoveryIPList,
    GUIEVENT_TYPE_FOUNDSERVER_LIST = GUIEvent_NTF_FingerprinterList,
    GUIEVENT_TYPE_PING_IP = GUIEvent_NTF_PingIPs,

    /// <summary>
    /// These wrapper names share values with the core names above, for example
    /// GUIEVENT_APPEND_DEVICE and GUIEVENT_TYPE_DISCOVERED_LIST are both 45, so the two can't both
    /// be case labels in one switch.
    /// </summary>
    GUIEVENT_APPEND_DEVICE = GUIEvent_NTF_DiscoveryIPList,
    GUIEVENT_APPEND_SERVER = GUIEvent_NTF_FingerprinterList,
    GUIEVENT_CONNECTION_ATTEMPT = GUIEvent_Return_Attempt_Connect_toIP,
    GUIEVENT_CONNECTION_ENDED = GUIEvent_Return_Connect_toIP,
    GUIEVENT_BLOCKING_RET = GUIEvent_Return_SendMsg,
    /// <summary>
    /// GUIEVENT_CONFIRMROUTE and GUIEVENT_BLOCKING_RET are both GUIEvent_Return_SendMsg, 15.
    /// </summary>
    GUIEVENT_CONFIRMROUTE = GUIEvent_Return_SendMsg,
    GUIEVENT_GLOBAL_RET = GUIEvent_Return_SendMulticastBlockingMsg,
    GUIEVENT_SEND_FAST_CMD = GUIEvent_NTF_AsyncMsg,
    GUIEVENT_SEND_SLOW_CMD = GUIEvent_NTF_RcvdMsg,
    GUIEVENT_REALTIME_INFO = GUIEvent_KeepAlive_ReturnParams,
    GUIEVENT_FWUP_ERR = GUIEvent_Return_UpdateFW,
    GUIEVENT_PROC_EVENT = GUIEvent_NTF_ProcEvent,
    GUIEVENT_SCAN_IP = GUIEvent_NTF_PingIPs,
    /// <summary>
    /// GUIEVENT_CORE_DEBUG_STRING and GUIEVENT_TYPE_CORETX are both GUIEvent_NTF_Core, 44.
    /// </summary>
    GUIEVENT_CORE_DEBUG_STRING = GUIEvent_NTF_Core,
    GUIEVENT_NETWORKLISTENING = GUIEvent_NTF_NetworkListening,
};
