/// <summary>
/// Values are order-based; inserting or reordering members shifts every later value.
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

    /// <summary>
    /// Mirrors GUIEventTypeEnum member for member without the prefix, so both must change together
    /// to stay aligned.
    /// </summary>
    GUIEvent_NTF_FingerprinterList
};
