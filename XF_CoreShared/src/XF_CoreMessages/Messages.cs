/*
 * Exposes a set of GUI event codes as int constants for code that passes requests as plain
 * integers, each the numeric value of one GUIEventTypeEnum member. Because they are const, code
 * that uses them embeds the value at compile time, so renumbering the enum requires rebuilding
 * that code.
 */
namespace XF_CoreMessages
{
    /// <summary>
    /// Request codes the interface sends to the communication core, each equal to its
    /// GUIEventTypeEnum value and used cast to that enum.
    /// </summary>
    public static class Messages
    {
        public const int DISCOVERY = (int)GUIEventTypeEnum.Request_StartDiscovery;
        public const int DISCOVERY_STOP = (int)GUIEventTypeEnum.Request_StopDiscovery;
        public const int FINGERPRINT = (int)GUIEventTypeEnum.Request_StartFingerPrint;
        /// <summary>
        /// Carries the value of Request_StopFingerPrint.
        /// </summary>
        public const int SEND_FINGERPRINT_REQ = (int)GUIEventTypeEnum.Request_StopFingerPrint;
        public const int SEND_BROADCAST = (int)GUIEventTypeEnum.Request_StartBroadcasters;
        /// <summary>
        /// Carries the value of Request_StopBroadcasters.
        /// </summary>
        public const int NETWORK_STOP_USERS = (int)GUIEventTypeEnum.Request_StopBroadcasters;
        /// <summary>
        /// Carries the value of Request_RestartTCP.
        /// </summary>
        public const int SEND_SERV_REQ = (int)GUIEventTypeEnum.Request_RestartTCP;
        public const int NETWORKLISTENING = (int)GUIEventTypeEnum.Request_StartNetworkListening;
        public const int NETWORKLISTENING_STOP = (int)GUIEventTypeEnum.Request_StopNetworkListening;
        public const int SND_BLOCKING = (int)GUIEventTypeEnum.Request_SendMsg;
        public const int SND_GLOBAL = (int)GUIEventTypeEnum.Request_SendMulticastMsg;
        public const int SND_SCAN = (int)GUIEventTypeEnum.Request_SendMulticastBlockingMsg;
        public const int SND_FWUP = (int)GUIEventTypeEnum.Request_UpdateFW;
        public const int SND_KEEP_ALIVE = (int)GUIEventTypeEnum.KeepAlive_SetParams;
        public const int NETWORK_INFO = (int)GUIEventTypeEnum.Init_NetworkInfo;
        /// <summary>
        /// Carries the value of Create_DeviceCmdManager, a creation event rather than a request.
        /// </summary>
        public const int ST_CONNECTING = (int)GUIEventTypeEnum.Create_DeviceCmdManager;
        public const int SCAN_IP = (int)GUIEventTypeEnum.Request_PingIPs_Start;
        public const int SCAN_IP_STOP = (int)GUIEventTypeEnum.Request_PingIPs_Stop;
    }
}
