/*
 * Runs device discovery on a background thread. It takes start and end requests from a core queue
 * and broadcasts a who-is-there message through one or two broadcaster objects. It gathers the
 * parsed replies into a list keyed by serial number, then pushes acknowledgements, found devices
 * and state notices back through the outgoing queue. NotifyMe runs on other threads and only sets
 * wait handles, while Process on the worker thread makes the list and state changes. A session
 * ends on an overall timeout, once a requested serial number is seen, or when the list has not
 * grown between two checks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using DiscoveryMode = XF_CoreCommon.DiscoveryMode;
using static XF_CoreCommon.CommonMsgWrapper;
using XF_CoreShared;

namespace XF_RenmeRelCommunication
{
    public class DiscoveryManager : QueueConsumer {
        /// <summary>
        /// Incoming start and end requests, drained by Process whenever hCoreEvent is signalled.
        /// </summary>
        QueueReadAdapter<DiscoverEvent>     from_core_reader;
        /// <summary>
        /// Outgoing queue for acknowledgements, state notices, DEVICE_FOUND events and the
        /// thread-end notice.
        /// </summary>
        QueueWriteAdapter<DiscoverEvent>    to_core_writer;

        /// <summary>
        /// True only once every handle exists and the worker thread has been started; Create
        /// returns null while it is false.
        /// </summary>
        bool bInit;
        Thread thManager;
        AutoResetEvent hStopEvent;
        AutoResetEvent hStartEvent;
        AutoResetEvent hCoreEvent;

        /// <summary>
        /// Only SEARCHING makes the timeout branch of Process poll the broadcasters and check when
        /// to finish.
        /// </summary>
        DiscoveryState state;
        DiscoveryMode mode;
        /// <summary>
        /// Zero means any device is accepted; a nonzero value restricts replies to that serial
        /// number and lets the session end early.
        /// </summary>
        ulong target_SN;
        List<DiscoverdDeviceInfoMsgMan> ipdev_list;
        /// <summary>
        /// Timestamps from NativeUtility.GetMicroSec_Wrapper; elapsed values are divided by 1000
        /// before comparison with the CommonDef limits.
        /// </summary>
        double start_discovery_time;
        double last_req_time;
        double list_increase_time;
        /// <summary>
        /// Device count seen at the previous list check, used to detect that replies have stopped
        /// arriving.
        /// </summary>
        int last_dev_size;
        /// <summary>
        /// The broadcaster at index 0 is always used; bc_old comes from index 1 and takes part only
        /// while its bEnable is set.
        /// </summary>
        BroadcasterData bc;
        BroadcasterData bc_old;

        /// <summary>
        /// Builds the manager and returns null instead of an object whose bInit is false, for
        /// example when n_bclist is zero.
        /// </summary>
        public static DiscoveryManager Create( QueueReadAdapter<DiscoverEvent> reader, QueueWriteAdapter<DiscoverEvent> writer, BroadcasterData[] bc_list, int n_bclist)
        {
            bool bSuccess = false;
            DiscoveryManager pMan = null;

            pMan = new DiscoveryManager( reader, writer, bc_list, n_bclist);
            if( pMan != null )
                bSuccess = pMan.bInit;

            if( bSuccess == false && pMan != null )
                pMan = null;

            return pMan;
        }
        
        /// <summary>
        /// Only the first two entries of _bc_list are read. The worker thread starts before bInit
        /// is set, so the thread can already be waiting on its handles when construction finishes.
        /// </summary>
        public DiscoveryManager( QueueReadAdapter<DiscoverEvent> reader, QueueWriteAdapter<DiscoverEvent> writer, BroadcasterData[] _bc_list, int _n_bclist) {
            
            bInit = false;
            thManager = null;
            hCoreEvent = null;
            hStopEvent = null;
            hStartEvent = null;
            bc = null;
            bc_old = null;
            target_SN = 0;
            start_discovery_time = 0.0f;
            last_req_time = 0.0f;
            last_dev_size = 0;
            list_increase_time = 0.0f;
            
            state = DiscoveryState.IDLE;
            mode = DiscoveryMode.All;
            ipdev_list = null;

            if( _n_bclist > 0) {
                ipdev_list = new List<DiscoverdDeviceInfoMsgMan>();
                if( ipdev_list != null ) {
                    bc = _bc_list[0];
                    if( _n_bclist > 1 ) bc_old = _bc_list[1];
                    hCoreEvent = new AutoResetEvent(false);
                    
                    if( hCoreEvent != null ) {
                        hStopEvent = new AutoResetEvent(false);
                        
                        if( hStopEvent != null ) {
                            hStartEvent = new AutoResetEvent(false);
                            
                            if( hStartEvent != null ) {
                                from_core_reader = reader;
                                to_core_writer = writer;
                                thManager = new Thread(new ParameterizedThreadStart(Manager));
                                
                                if( thManager != null ) {
                                    thManager.Start( this );
                                    bInit = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets the stop event and joins the worker, so Process can exit its loop and send
        /// EVENT_DISCOVERY_THREAD_END before the handles are dropped.
        /// </summary>
        ~DiscoveryManager() {
            if( hStopEvent != null && thManager != null ) {
                hStartEvent.Reset();
                hStopEvent.Set();
                thManager.Join();
            }
            
            if( hCoreEvent != null ) hCoreEvent.Reset();
            hCoreEvent = null;
            
            if( hStopEvent != null ) hStopEvent.Reset();
            hStopEvent = null;
            
            thManager = null;
        }
        
        void Manager( object pParam)
        {
            // The thread is started with the instance itself as its parameter.
            DiscoveryManager pThis = (DiscoveryManager)pParam;
            if( pThis == null ) return;
            pThis.Process();
        }

        /// <summary>
        /// A token is tested against each reader on its own, so one call can wake both the core
        /// loop and a broadcaster wait.
        /// </summary>
        public override void NotifyMe(string queue_token)
        {
            if(from_core_reader != null  &&  from_core_reader.IsMyToken(queue_token))  
                hCoreEvent.Set();

            if(bc != null  &&  bc.bEnable  &&  bc.queue_discovery_from_bc_reader.IsMyToken(queue_token))  
                bc.hEvent.Set();

            if(bc_old != null  &&  bc_old.bEnable  &&  bc_old.queue_discovery_from_bc_reader.IsMyToken(queue_token))  
                bc_old.hEvent.Set();
        }

        bool Process()
        {
            // The stop event comes first because WaitAny reports the lowest signalled index, so a
            // pending stop wins over pending core work.
            WaitHandle[] hList = new WaitHandle[2] { hStopEvent, hCoreEvent};
            int nAllObejcts = hList.Length;
            int dwTimeOutMilliseconds = 100;
            bool bTerminated = false;
            while( !bTerminated ) {
                // 258 is WaitHandle.WaitTimeout, the value WaitAny returns when nothing is
                // signalled within 100 ms.
                int index = WaitHandle.WaitAny(hList, dwTimeOutMilliseconds);
                
                if( index == 0 ) { // stop event
                    bTerminated = true;
                    break;
                }
                else if( index == 1 ) { // Core event
                    // Drains every queued request in one wake-up, checking the stop event between
                    // items so shutdown is not delayed by a long queue.
                    while( !from_core_reader.IsEmpty() ) {

                        DiscoverEvent pkt = null;
                        if( from_core_reader.Pop(out pkt) ) {
                            HandleDiscoverEvent( pkt );
                            // Each popped event is cleared after handling, except one whose type
                            // is EVENT_DISCOVERY_DONE.
                            if( pkt.type != DiscoverEventType.EVENT_DISCOVERY_DONE ) DiscoverEvent.ClearDiscoverEvent( ref pkt );
                        }

                        if( hStopEvent.WaitOne(0) ){
                            bTerminated = true;
                            break;
                        }
                    }
                }
                else if( index == 258 ) { // timeout
                    // Broadcaster replies are read only on a core-queue timeout while searching.
                    // When idle, each cycle is just the 100 ms wait.
                    if( state == DiscoveryState.SEARCHING ){
                        const int socket_timeOutMilliseconds = 50;
                        bool finish = false;
                        WaitHandle[] socket_evts = ( bc_old != null ) ? new WaitHandle[] { bc.hEvent, bc_old.hEvent} : new WaitHandle[] { bc.hEvent };
                        int nsocket_events = socket_evts.Length;
                        if( bc_old != null && !bc_old.bEnable ) nsocket_events--;
                        // Waits up to 50 ms for a reply signal. A disabled bc_old never has its
                        // event set by NotifyMe, so in practice only bc can wake this wait.
                        int _index = WaitHandle.WaitAny(socket_evts, socket_timeOutMilliseconds);
                        // Only one broadcaster is drained per cycle; the other's AutoResetEvent
                        // stays set and is returned by the next cycle's WaitAny.
                        if( _index == 0 ) {
                            while( !bc.queue_discovery_from_bc_reader.IsEmpty() ) {
                                MulticastMsgMan pkt = null;
                                if( bc.queue_discovery_from_bc_reader.Pop(out pkt) ) {
                                    HandleBroadCasterEvent( pkt );
                                    MulticastMsgMan.ClearMulticastMsg( ref pkt );
                                }

                                if( hStopEvent.WaitOne(0) ){
                                    bTerminated = true;
                                    break;
                                }
                            }
                        }
                        else if( _index == 1 ) {
                            while( !bc_old.queue_discovery_from_bc_reader.IsEmpty() ) {
                                MulticastMsgMan pkt = null;
                                if( bc_old.queue_discovery_from_bc_reader.Pop(out pkt) ) {
                                    HandleBroadCasterEvent( pkt );
                                    MulticastMsgMan.ClearMulticastMsg( ref pkt );
                                }

                                if( hStopEvent.WaitOne(0) ){
                                    bTerminated = true;
                                    break;
                                }
                            }
                        }
                        int total_timeout = CommonDef.DISCOVERY_TOTTIME;
                        // A targeted search gets five times the overall time budget, since it also
                        // ends early as soon as the serial number appears.
                        if( target_SN != 0 ) total_timeout *= 5;
                        
                        if( ((NativeUtility.GetMicroSec_Wrapper() - start_discovery_time)/1000.0f) > total_timeout ){
                            finish = true;
                        }
                        else {
                            DiscoverdDeviceInfoMsgMan item;
                            bool found = FindSNInIPDeviceList(target_SN, out item);
                            // With a zero target the lookup still runs, but its result cannot end
                            // the session.
                            if( target_SN != 0 & found ){
                                finish = true;
                            }
                            else {
                                // Repeats the broadcast every DISCOVERY_RESEND_REQ_TIME so that
                                // devices missing an earlier request can still reply.
                                if( ((NativeUtility.GetMicroSec_Wrapper() - last_req_time)/1000.0f) > CommonDef.DISCOVERY_RESEND_REQ_TIME ) { // resend discovery request
                                    SendWhoIsThere();
                                    last_req_time = NativeUtility.GetMicroSec_Wrapper();
                                }

                                if( ((NativeUtility.GetMicroSec_Wrapper() - list_increase_time)/1000.0f) > CommonDef.DISCOVERY_LIST_CHECK_TIME ){
                                    // Stability check: if a check sees 3 devices and the next
                                    // check still sees 3, the session finishes. With an empty list
                                    // this never fires, and only the overall timeout ends the
                                    // session.
                                    if( ipdev_list.Count > 0 && ipdev_list.Count == last_dev_size ){
                                        finish = true;
                                    }            
                                    last_dev_size = ipdev_list.Count;
                                    list_increase_time = NativeUtility.GetMicroSec_Wrapper();
                                }
                            }
                        }
                        
                        // On finish, sends one DEVICE_FOUND event per listed device, then
                        // DEVICE_END with the session mode, then an IDLE state notice through
                        // StopDiscovery.
                        if( finish ){
                            NotifyEvent( DiscoverEventType.EVENT_DISCOVERY_DEVICE_FOUND, 0 );
                            NotifyEvent( DiscoverEventType.EVENT_DISCOVERY_DEVICE_END, 0, mode );
                            StopDiscovery(true);
                        }
                    }
                }
            }

            // Sent whenever the loop exits, including a stop that arrives while a queue is being
            // drained.
            NotifyEvent( DiscoverEventType.EVENT_DISCOVERY_THREAD_END, 0);

            return true;
        }

        void HandleBroadCasterEvent( MulticastMsgMan pkt )
        {
            // Copies at most MAXDATALEN bytes into a fixed buffer, so a longer message is cut
            // before parsing.
            byte[] recv_data = new byte[(int)Broadcaster.MAXDATALEN];
            uint recv_len = Math.Min( (uint)pkt.msg.len, Broadcaster.MAXDATALEN);
            Array.Copy( pkt.msg.data, recv_data, recv_len);

            DiscoverdDeviceInfoMsgMan rcv_msg = new DiscoverdDeviceInfoMsgMan();
            if ( MsgParserWrap.Parse_WhoIsThere( recv_data, (int)recv_len, ref rcv_msg) == (int)ErrorLog.Success ) {
                // Replies that fail to parse or carry another serial number during a targeted
                // search are dropped.
                if (target_SN == 0 || target_SN == rcv_msg.SN) {
                    DiscoverdDeviceInfoMsgMan item;
                    if (!FindSNInIPDeviceList(rcv_msg.SN, out item)) {
                        ipdev_list.Add(rcv_msg);
                    }
                    else {
                        // For a serial number already listed, only its 4-byte address is
                        // refreshed; other fields keep the values from the first reply.
                        Array.Copy( rcv_msg.address, item.address, 4);
                    }
                }
            }
        }

        void HandleDiscoverEvent( DiscoverEvent evt )
        {
            // A start request resets the session even if one is already searching. The ack carries
            // 1 or 0 and echoes the requested mode; other event types are ignored.
            if( evt.type == DiscoverEventType.EVENT_FROM_CORE_START_DISCOVERY ) {
                bool pRes = StartDiscovery( evt.discoveryParam);
                NotifyEvent( DiscoverEventType.EVENT_DISCOVERY_START_ACK, (pRes) ? 1:0, evt.discoveryParam.mode );
            }
            else if( evt.type == DiscoverEventType.EVENT_FROM_CORE_END_DISCOVERY ) {
                bool bRes = StopDiscovery( true);
                NotifyEvent( DiscoverEventType.EVENT_DISCOVERY_END_ACK, (bRes) ? 1:0, evt.discoveryParam.mode );
            }
        }

        /// <summary>
        /// Shortcut for events whose mode field is not meaningful; it fills in DiscoveryMode.All.
        /// </summary>
        void NotifyEvent( DiscoverEventType event_type, int wParam)
        {
            NotifyEvent( event_type, wParam, DiscoveryMode.All);
        }

        void NotifyEvent( DiscoverEventType event_type, int wParam, DiscoveryMode mode)
        {
            // DEVICE_FOUND ignores wParam and mode and pushes one event per listed device, so an
            // empty list pushes nothing.
            if ( event_type == DiscoverEventType.EVENT_DISCOVERY_DEVICE_FOUND ) {
                foreach ( DiscoverdDeviceInfoMsgMan dev in ipdev_list ) {
                    DiscoverEvent evt = new DiscoverEvent();
                    evt.type = DiscoverEventType.EVENT_DISCOVERY_DEVICE_FOUND;
                    evt.device = dev;
                    to_core_writer.Push(evt);
                }   
            }
            else {
                DiscoverEvent evt = new DiscoverEvent();
                evt.type = event_type;
                evt.discoveryParam.mode = mode;
                // wParam is read as a DiscoveryState for state notices and as a success flag for
                // start and end acks; other types leave it unused.
                if( event_type == DiscoverEventType.EVENT_DISCOVERY_STATE_NTF ) {
                    evt.discoveryState.state = (DiscoveryState)wParam;
                }
                else if( event_type == DiscoverEventType.EVENT_DISCOVERY_START_ACK || event_type == DiscoverEventType.EVENT_DISCOVERY_END_ACK) {
                    evt.ack.bRes = (wParam != 0) ? true : false;
                }
                to_core_writer.Push(evt);
            }
        }

        bool StartDiscovery( DiscoveryParamMsgMan param )
        {
            bool bSuccess = false;

            // The first eight bytes of param.data hold the target serial number, read in machine
            // byte order. BitConverter throws if fewer than eight bytes are present.
            target_SN = BitConverter.ToUInt64( param.data, 0);

            state = DiscoveryState.SEARCHING;
            hStartEvent.Set();

            // Queued traffic from an earlier session is discarded before the new request goes out,
            // so stale replies cannot enter the fresh list.
            bc.queue_discovery_to_bc.Clear();
            bc.queue_discovery_from_bc.Clear();
            if( bc_old != null && bc_old.bEnable ){
                bc_old.queue_discovery_to_bc.Clear();
                bc_old.queue_discovery_from_bc.Clear();
            }

            ipdev_list.Clear();
            mode = param.mode;

            SendWhoIsThere();

            // All three timers start from the same instant, so the first resend and the first list
            // check are measured from the start of the session.
            start_discovery_time = NativeUtility.GetMicroSec_Wrapper();
            last_req_time = start_discovery_time;
            list_increase_time = start_discovery_time;
            last_dev_size = 0;

            bSuccess = true;
            return bSuccess;
        }

        /// <summary>
        /// Clears the broadcaster queues so late replies from the closed session are dropped.
        /// Always returns true.
        /// </summary>
        bool StopDiscovery( bool ntf)
        {   
            bc.queue_discovery_to_bc.Clear();
            bc.queue_discovery_from_bc.Clear();
            if( bc_old != null && bc_old.bEnable ){
                bc_old.queue_discovery_to_bc.Clear();
                bc_old.queue_discovery_from_bc.Clear();
            }

            hStartEvent.Reset();
            state = DiscoveryState.IDLE;

            if( ntf) NotifyEvent( DiscoverEventType.EVENT_DISCOVERY_STATE_NTF, (int)state );

            return true;
        }

        /// <summary>
        /// Linear search returning the first entry with a matching serial number; item stays null
        /// when none matches.
        /// </summary>
        bool FindSNInIPDeviceList(ulong SN, out DiscoverdDeviceInfoMsgMan item)
        {
            item = null;

            foreach (DiscoverdDeviceInfoMsgMan temp in ipdev_list) {
                if (temp.SN == SN) {
                    item = temp;
                    return true;
                }
            }
            return false;
        }

        void SendWhoIsThere()
        {
            byte[] w_buf = null; int w_len = 0;

            // Every request is built with sequence number 0.
            int seq_no = 0;
            MsgFactoryWrap.Create_WhoIsThere( out w_buf, ref w_len, ref seq_no );

            EnqueueUDPMessage( w_buf, w_len, ProtocolTypeMan.Standard);
        }

        int EnqueueUDPMessage(byte[] send_data, int len_send, ProtocolType proto_type)
        {            
            byte[] packet = null;
            // Wraps the payload in a full packet addressed from the PC address to the device
            // broadcast address.
            int len_packet = MsgFactoryWrap.CreateCompleteMessagePacket( (byte)CommonDef.DEV_BROADCAST_ADDRESS, (byte)Addresses.PC_ADDRESS, send_data, len_send, 0, true, proto_type, out packet );

            // Each enabled broadcaster receives its own copy of the packet, so the two consumers
            // never share one buffer.
            MulticastMsgMan pkt = new MulticastMsgMan();
            pkt.msg.data = new byte[len_packet];
            Array.Copy( packet, pkt.msg.data, len_packet);
            pkt.msg.len = len_packet;
            bc.queue_discovery_to_bc_writer.Push(pkt);
            if( bc_old != null && bc_old.bEnable ) {
                MulticastMsgMan pkt_old = new MulticastMsgMan();
                pkt_old.msg.data = new byte[len_packet];
                Array.Copy( packet, pkt_old.msg.data, len_packet);
                pkt_old.msg.len = len_packet;
                bc_old.queue_discovery_to_bc_writer.Push(pkt_old);
            }

            return (int)ErrorLog.Success;
        }
    }
}
