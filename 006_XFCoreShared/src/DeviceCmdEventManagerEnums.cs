/// <summary>
/// Same order as GUIEventType, so equal members have equal integer values.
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

    NTF_FingerprinterList
};

namespace XF_CoreShared
{
    /// <summary>
    /// Order-based values; keep the order stable if they are stored or sent.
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
    };
}//namespace
