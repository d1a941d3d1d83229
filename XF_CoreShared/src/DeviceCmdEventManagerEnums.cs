/// <summary>
/// Event codes passed between the user interface, the communication core and its per-device and
/// multicast command workers. GUIEventTypeEnum holds the same base members as GUIEventType, in the
/// same order but without the GUIEvent_ prefix, so both run 0 to 53 and a cast maps each member to
/// its namesake. DeviceCmdEventType and MulticastCmdEventType hold the smaller sets used by the
/// device and multicast workers. Every base member is numbered by declaration order from 0, and the
/// trailing members are aliases that add no values, so inserting a base member renumbers every
/// later code and every alias built on it.
/// </summary>
public enum GUIEventTypeEnum
{
    Undefined,
    ThreadDeath,

    Request_StartDiscovery,
    Request_StopDiscovery,

    Request_StartFingerPrint,
    Request_StopFingerPrint,

    Request_StartBroadcasters,
    Request_StopBroadcasters,

    Request_Connect_toIP,
    Return_Attempt_Connect_toIP,
    Return_Connect_toIP,

    Request_SendMulticastMsg,
    Request_SendMulticastBlockingMsg,
    Return_SendMulticastBlockingMsg,

    Request_SendMsg,
    Return_SendMsg,

    Init_NetworkInfo,

    Create_DeviceCmdManager,
    Delete_DeviceCmdManager,
    Switch_DeviceCmdManager,

    KeepAlive_SetParams,
    KeepAlive_ReturnParams,
    KeepAlive_Pause,
    KeepAlive_Resume,

    Request_DisconnectDevice,

    Request_UpdateFW,
    Return_UpdateFW,
    Request_RestartTCP,
    Request_PingIPs_Start,
    Request_PingIPs_Stop,
    Request_StartNetworkListening,
    Request_StopNetworkListening,
    Request_StartTCPListening,
    Request_StopTCPListening,
    Return_StartTCPListening,

    Request_StartDanteBrowsing,
    Request_StopDanteBrowsing,

    Request_DanteDevList,
    Return_DanteDevList,

    Request_DanteDevInfo,
    Return_DanteDevInfo,

    Request_DanteChannelCommand,
    Request_DanteSubscribe,

    NTF_ProcEvent,
    NTF_Core,
    NTF_DiscoveryIPList,
    NTF_PingIPs,
    NTF_NetworkListening,

    NTF_RcvdMsg,
    NTF_DanteEvent,
    NTF_DanteSubscriptionEnd,

    NTF_AsyncMsg,
    NTF_MulticastAsyncMsg,

    NTF_FingerprinterList,

    // Names the interface wrapper uses for the same values (see GUIEventType).
    GUIEVENT_NULL = Undefined,
    GUIEVENT_CONNECT_OR_UPDATE = Request_Connect_toIP,
    GUIEVENT_FINESTATE_DISCONNECTION = Request_DisconnectDevice,
    GUIEVENT_DESTROYALL = Delete_DeviceCmdManager,
    GUIEVENT_REGISTER_ABC = Switch_DeviceCmdManager,
    /// <summary>
    /// GUIEVENT_SAVECONFIG and GUIEVENT_DESTROYIFMOCK equal KeepAlive_Pause (22) and
    /// KeepAlive_Resume (23), so a test for one also matches the other.
    /// </summary>
    GUIEVENT_SAVECONFIG = KeepAlive_Pause,
    GUIEVENT_DESTROYIFMOCK = KeepAlive_Resume,
    GUIEVENT_BLOCKING_RET = Return_SendMsg,
    /// <summary>
    /// GUIEVENT_GLOBAL_RET and RCV_OK are both Return_SendMulticastBlockingMsg, 13.
    /// </summary>
    GUIEVENT_GLOBAL_RET = Return_SendMulticastBlockingMsg,
    RCV_OK = Return_SendMulticastBlockingMsg,
    GUIEVENT_SEND_FAST_CMD = NTF_AsyncMsg,
    GUIEVENT_SEND_SLOW_CMD = NTF_RcvdMsg,
    GUIEVENT_CONNECTION_ATTEMPT = Return_Attempt_Connect_toIP,
    GUIEVENT_CONNECTION_ENDED = Return_Connect_toIP,
    GUIEVENT_FWUP_ERR = Return_UpdateFW,
    GUIEVENT_SCAN_IP = NTF_PingIPs,
    GUIEVENT_NETWORKLISTENING = NTF_NetworkListening,
};

namespace XF_CoreShared
{
    /// <summary>
    /// The base members run 0 to 17 in order. DeviceCmdEvent_Undefined (0) and
    /// DeviceCmdEvent_Return_Disconnect (8) are the only ones without an alias.
    /// </summary>
    public enum DeviceCmdEventType
    {
        DeviceCmdEvent_Undefined,
        DeviceCmdEvent_ThreadDeath,

        DeviceCmdEvent_Request_SendMsg,
        DeviceCmdEvent_Return_SendMsg,

        DeviceCmdEvent_Request_Connect,
        DeviceCmdEvent_Attempt_Connect,
        DeviceCmdEvent_Return_Connect,

        DeviceCmdEvent_Request_Disconnect,
        DeviceCmdEvent_Return_Disconnect,
        DeviceCmdEvent_Request_RestartTCP,

        DeviceCmdEvent_KeepAlive_SetParams,
        DeviceCmdEvent_KeepAlive_ReturnParams,
        DeviceCmdEvent_KeepAlive_Pause,
        DeviceCmdEvent_KeepAlive_Resume,

        DeviceCmdEvent_Request_UpdateFW,
        DeviceCmdEvent_Return_UpdateFW,

        DeviceCmdEvent_NTF_AsyncMsg,
        DeviceCmdEvent_NTF_ProcEvent,

        // Names of the communication core (DEVICECMD_TYPE_*) and of the device command worker.
        DEVICECMD_TYPE_BLOCKING_CALL = DeviceCmdEvent_Request_SendMsg,
        DEVICECMD_TYPE_BLOCKINGCMD_RET = DeviceCmdEvent_Return_SendMsg,
        DEVICECMD_TYPE_BLOCKINGCMD_RCV = DeviceCmdEvent_NTF_AsyncMsg,
        DEVICECMD_TYPE_CONNECTTO_IP = DeviceCmdEvent_Request_Connect,
        DEVICECMD_TYPE_CONNECTTO_IP_RET = DeviceCmdEvent_Return_Connect,
        /// <summary>
        /// Shares value 5 with DeviceCmdEvent_Attempt_Connect and ConnectInfo.
        /// DEVICECMD_TYPE_PROPERTIES on the next line shares 7 with Disconnect.
        /// </summary>
        DEVICECMD_TYPE_DISCONNECT_IP_RET = DeviceCmdEvent_Attempt_Connect,
        DEVICECMD_TYPE_PROPERTIES = DeviceCmdEvent_Request_Disconnect,
        DEVICECMD_TYPE_RESETDEVICES = DeviceCmdEvent_Request_RestartTCP,
        DEVICECMD_TYPE_KA_MODIFY = DeviceCmdEvent_KeepAlive_SetParams,
        DEVICECMD_TYPE_RTINFOSTATUS = DeviceCmdEvent_KeepAlive_ReturnParams,
        DEVICECMD_TYPE_KA_DISABLE = DeviceCmdEvent_KeepAlive_Pause,
        DEVICECMD_TYPE_KA_ENABLE = DeviceCmdEvent_KeepAlive_Resume,
        DEVICECMD_TYPE_UPD = DeviceCmdEvent_Request_UpdateFW,
        DEVICECMD_TYPE_UPD_INFOSTATUS = DeviceCmdEvent_Return_UpdateFW,
        DEVICECMD_TYPE_PROCESSESDATA_INFO = DeviceCmdEvent_NTF_ProcEvent,

        /// <summary>
        /// Worker names cover every base member except 0, 8 and DeviceCmdEvent_NTF_AsyncMsg, 16.
        /// </summary>
        StopComponent = DeviceCmdEvent_ThreadDeath,
        SendBlock = DeviceCmdEvent_Request_SendMsg,
        SendedBlock = DeviceCmdEvent_Return_SendMsg,
        Connect = DeviceCmdEvent_Request_Connect,
        ConnectInfo = DeviceCmdEvent_Attempt_Connect,
        ConnectRet = DeviceCmdEvent_Return_Connect,
        Disconnect = DeviceCmdEvent_Request_Disconnect,
        Restart = DeviceCmdEvent_Request_RestartTCP,
        SetKeepAliveParams = DeviceCmdEvent_KeepAlive_SetParams,
        UpdateRealTime = DeviceCmdEvent_KeepAlive_ReturnParams,
        DisableKeepAlive = DeviceCmdEvent_KeepAlive_Pause,
        EnableKeepAlive = DeviceCmdEvent_KeepAlive_Resume,
        FWUpdate = DeviceCmdEvent_Request_UpdateFW,
        FWUpdated = DeviceCmdEvent_Return_UpdateFW,
        FWUpdateProcess = DeviceCmdEvent_NTF_ProcEvent,
    };

    /// <summary>
    /// Events between the communication core and the multicast command worker. Order-based values.
    /// </summary>
    public enum MulticastCmdEventType
    {
        /// <summary>
        /// The base members run 0 to 5 in declaration order.
        /// </summary>
        MulticastCmdEvent_Undefined,
        MulticastCmdEvent_ThreadDeath,

        MulticastCmdEvent_Request_SendMsg,
        MulticastCmdEvent_Request_SendBlockingMsg,
        MulticastCmdEvent_Return_SendBlockingMsg,

        MulticastCmdEvent_NTF_AsyncMsg,

        /// <summary>
        /// The core names start at the send request, so Undefined has no alias. ThreadDeath gets
        /// one only as MulticastCmdThreadEnd below.
        /// </summary>
        MULTICASTCMD_TYPE_MULTICAST_CMD = MulticastCmdEvent_Request_SendMsg,
        MULTICASTCMD_TYPE_BLOCKING_CALL = MulticastCmdEvent_Request_SendBlockingMsg,
        MULTICASTCMD_TYPE_BLOCKING_CALL_RETURN = MulticastCmdEvent_Return_SendBlockingMsg,
        MULTICASTCMD_TYPE_BLOCKING_CALL_UNSOLICITED_RCV = MulticastCmdEvent_NTF_AsyncMsg,

        MulticastCmdThreadEnd = MulticastCmdEvent_ThreadDeath,
        MulticastCmdSend = MulticastCmdEvent_Request_SendMsg,
        MulticastCmdCheck = MulticastCmdEvent_Request_SendBlockingMsg,
        MulticastCmdAck = MulticastCmdEvent_Return_SendBlockingMsg,
        MulticastCmdAck_brcast = MulticastCmdEvent_NTF_AsyncMsg,
    };
}//namespace
