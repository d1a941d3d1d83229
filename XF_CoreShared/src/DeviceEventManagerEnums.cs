/*
 * State and event codes for the discovery, fingerprinting and browsing workers, plus log levels
 * and socket connection steps. Event enums number their base members from 0 in declaration order
 * and then list aliases that reuse those values. The two internal structs hold only private
 * fields.
 */
namespace XF_CoreShared
{
    #region DiscoveryEventManager Enumerators

    /// <summary>
    /// Stopped is 0, so a default BrowsingState reads as stopped.
    /// </summary>
    internal enum BrowsingState
    {
        BrowsingState_Stopped,
        BrowsingState_Started
    }

    internal struct BrowsingStateMsg
    {
        private BrowsingState state;
    }

    /// <summary>
    /// Values run 0 to 6 with no aliases. The type is internal, so only this assembly uses it.
    /// </summary>
    internal enum BrowsingEventType
    {
        BrowsingEvent_Undefined,
        BrowsingEvent_ThreadDeath,

        BrowsingEvent_Request_Start,
        BrowsingEvent_Request_Stop,

        BrowsingEvent_NTF_Event,

        BrowsingEvent_ACK_Start,
        BrowsingEvent_ACK_Stop,
    };

    internal struct DanteVersion
    {
        private byte major;
        private byte minor;
        private ushort bugfix;
    }

    /// <summary>
    /// The base members run 0 to 9. EVENT_DISCOVERY_DEVICE_END and EVENT_DISCOVERY_DONE both take
    /// DiscoverEvent_NTF_DyscoveryEnded, 6, and DiscoverEvent_NTF_AsyncMsg, 9, is also named
    /// DISCOVER_TYPE_BLOCKING_CALL_RETURN.
    /// </summary>
    public enum DiscoverEventType
    {
        DiscoverEvent_Undefined,
        DiscoverEvent_ThreadDeath,

        DiscoverEvent_Request_Start,
        DiscoverEvent_Request_Stop,

        DiscoverEvent_NTF_State,
        DiscoverEvent_NTF_DevicesList,
        DiscoverEvent_NTF_DyscoveryEnded,

        DiscoverEvent_ACK_Start,
        DiscoverEvent_ACK_Stop,

        DiscoverEvent_NTF_AsyncMsg,

        // Names of the communication core (DISCOVER_TYPE_*) and of the discovery worker.
        DISCOVER_TYPE_START = DiscoverEvent_Request_Start,
        DISCOVER_TYPE_STOP = DiscoverEvent_Request_Stop,
        DISCOVER_TYPE_STATERCV = DiscoverEvent_NTF_State,
        DISCOVER_TYPE_DEVICERCV = DiscoverEvent_NTF_DevicesList,
        DISCOVER_TYPE_DISCOVERY_ENDED = DiscoverEvent_NTF_DyscoveryEnded,
        DISCOVER_TYPE_START_ACK = DiscoverEvent_ACK_Start,
        DISCOVER_TYPE_STOP_ACK = DiscoverEvent_ACK_Stop,
        DISCOVER_TYPE_BLOCKING_CALL_RETURN = DiscoverEvent_NTF_AsyncMsg,

        EVENT_DISCOVERY_THREAD_END = DiscoverEvent_ThreadDeath,
        EVENT_FROM_CORE_START_DISCOVERY = DiscoverEvent_Request_Start,
        EVENT_FROM_CORE_END_DISCOVERY = DiscoverEvent_Request_Stop,
        EVENT_DISCOVERY_STATE_NTF = DiscoverEvent_NTF_State,
        EVENT_DISCOVERY_DEVICE_FOUND = DiscoverEvent_NTF_DevicesList,
        EVENT_DISCOVERY_DEVICE_END = DiscoverEvent_NTF_DyscoveryEnded,
        EVENT_DISCOVERY_DONE = DiscoverEvent_NTF_DyscoveryEnded,
        EVENT_DISCOVERY_START_ACK = DiscoverEvent_ACK_Start,
        EVENT_DISCOVERY_END_ACK = DiscoverEvent_ACK_Stop,
    };

    /// <summary>
    /// IDLE is 0 and SEARCHING is 1, so a default value reads as stopped.
    /// </summary>
    public enum DiscoveryState
    {
        DiscoveryState_Stopped,
        DiscoveryState_Started,
        IDLE = DiscoveryState_Stopped,
        SEARCHING = DiscoveryState_Started
    }

    /// <summary>
    /// Virtual is 0, Multicast 1 and TCP 2; Virtual and TCP carry the same numbers as in
    /// CommunicationMode.
    /// </summary>
    public enum DiscoveryWith
    {
        Virtual, Multicast, TCP
    }

    public enum FingerPrintingState
    {
        FingerPrintingState_Stopped,
        FingerPrintingState_Started
    }

    /// <summary>
    /// The base members run 0 to 6, and each of the two alias sets names members 2 to 6.
    /// </summary>
    public enum FingerPrintEventType
    {
        FingerPrintEvent_Undefined,
        FingerPrintEvent_ThreadDeath,

        FingerPrintEvent_Request_Start,
        FingerPrintEvent_Request_Stop,

        FingerPrintEvent_NTF_MultiServer,

        FingerPrintEvent_ACK_Start,
        FingerPrintEvent_ACK_Stop,

        FINGERPRINT_TYPE_START = FingerPrintEvent_Request_Start,
        FINGERPRINT_TYPE_STOP = FingerPrintEvent_Request_Stop,
        FINGERPRINT_TYPE_SERVER_DETECTED = FingerPrintEvent_NTF_MultiServer,
        FINGERPRINT_TYPE_START_ACK = FingerPrintEvent_ACK_Start,
        FINGERPRINT_TYPE_STOP_ACK = FingerPrintEvent_ACK_Stop,
        Req_start_fingerprint = FingerPrintEvent_Request_Start,
        Req_stop_fingerprint = FingerPrintEvent_Request_Stop,
        NewServer = FingerPrintEvent_NTF_MultiServer,
        Ack_start_fingerprint = FingerPrintEvent_ACK_Start,
        Ack_stop_fingerprint = FingerPrintEvent_ACK_Stop,
    };

    /// <summary>
    /// Values run in declaration order, None 0 to Verbose 5: WarningsOnly is 1, ErrorsOnly 2 and
    /// ErrorsAndWarnings 3.
    /// </summary>
    public enum LogLevel
    {
        None,
        WarningsOnly,
        ErrorsOnly,
        ErrorsAndWarnings,
        EnterExitTracing,
        Verbose,
    };

    /// <summary>
    /// Order-based codes 0 to 4 for the steps of opening a port and connecting.
    /// </summary>
    public enum SocketConnectorActivityStatus
    {
        TryOpeningPortParsingIP,
        TryOpeningPortInvalidIP,
        TryOpeningPortBeginListening,
        TryOpeningPortStateChange,
        TryConnect,
    }
    #endregion DiscoveryEventManager Enumerators
}//namespace
