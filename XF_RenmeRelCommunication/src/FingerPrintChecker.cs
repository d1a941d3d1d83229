/*
 * Announces this host on a UDP multicast group, detects other hosts doing the same, and reports
 * them to the core through an event queue. The constructor starts a manager thread that waits on a
 * stop event, a core-queue event and a timeout; NotifyMe wakes it when the core posts requests. A
 * start request builds the sender and receiver sockets and this host's own fingerprint packet.
 * After that, each timeout drains incoming datagrams, compares them with the own packet and posts
 * NewServer events, then resends the own packet once FINGER_TIMEOUT has passed. Socket and
 * fingerprint state is set and used on the manager thread, apart from the finalizer.
 */
namespace XF_RenmeRelCommunication
{
    using System;
    using System.Collections;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    using XF_CoreCommon;
    using XF_CoreShared;
    using WCommon = XF_CoreCommon.WCommon;

    /// <summary>
    /// Consumes FingerPrintEvent items from the core through QueueConsumer notifications. It sends
    /// acknowledgements and NewServer events back through the writer queue.
    /// </summary>
    public class FingerPrintChecker : QueueConsumer
    {
        /// <summary>
        /// This host's own packet, FINGER_LEN bytes long. CreateFingerPrint fills it during Start,
        /// it is multicast on each send interval, and it is compared byte by byte with received
        /// datagrams, so an identical packet is recognised as this host's own echo.
        /// </summary>
        private byte[] fingerprint;

        private QueueReadAdapter<FingerPrintEvent> from_core_reader;
        private QueueWriteAdapter<FingerPrintEvent> to_core_writer;

        /// <summary>
        /// True only once the manager thread has been started; Create returns null otherwise.
        /// </summary>
        private Boolean bInit;
        private Thread hManager;
        /// <summary>
        /// Set by the finalizer to end Process. It sits at index 0 of the wait array, so WaitAny
        /// reports it ahead of a core event that is signalled at the same time.
        /// </summary>
        private AutoResetEvent hStopEvent;
        /// <summary>
        /// Set by NotifyMe for each matching token. Because it auto-resets, several pushes made
        /// before the thread wakes produce a single wake-up, which is why Process drains the whole
        /// queue each time.
        /// </summary>
        private AutoResetEvent hCoreEvent;

        private Socket broadcaster_sender_socket;
        private Socket broadcaster_receiver_socket;
        /// <summary>
        /// Result of both binds and the multicast join in Start. While it is false, the timeout
        /// branch of Process neither receives nor sends.
        /// </summary>
        private Boolean bBroadCasterReady;

        /// <summary>
        /// Copied from the bDisableUDP flag of the latest start request. When true, the timeout
        /// branch is skipped even if the sockets are ready.
        /// </summary>
        private Boolean bDisabled;
        /// <summary>
        /// Group address string set by Start and parsed again for every send.
        /// </summary>
        private String multicast_group;
        public FingerPrintChecker(QueueReadAdapter<FingerPrintEvent> reader, QueueWriteAdapter<FingerPrintEvent> writer)
        {
            bDisabled = false;
            bInit = false;
            hManager = null;
            hCoreEvent = null;
            hStopEvent = null;
            this.broadcaster_sender_socket = null;
            this.broadcaster_receiver_socket = null;
            this.bBroadCasterReady = false;

            // Allocated once here; CreateFingerPrint later overwrites its contents in place rather
            // than replacing the array.
            fingerprint = new Byte[WCommon.CommonDef.FINGER_LEN];

            hCoreEvent = new AutoResetEvent(false);
            if (hCoreEvent != null)
            {
                hStopEvent = new AutoResetEvent(false);
                if (hStopEvent != null)
                {
                    this.from_core_reader = reader;
                    this.to_core_writer = writer;

                    // The thread receives this instance as its parameter and runs Process until
                    // hStopEvent is set.
                    hManager = new Thread(new ParameterizedThreadStart(Manager));
                    if (hManager != null)
                    {
                        hManager.Start(this);
                        bInit = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called with the token of a queue that has new items; only tokens of the core-to-checker
        /// queue wake the manager thread.
        /// </summary>
        public override void NotifyMe(String queue_token)
        {
            if (from_core_reader.IsMyToken(queue_token))
            {
                this.hCoreEvent.Set();
            }
        }

        /// <summary>
        /// Tears down in this order: Stop, close both sockets, set the stop event and join the
        /// manager thread, then close both events.
        /// </summary>
        ~FingerPrintChecker()
        {
            this.Stop();

            if (broadcaster_sender_socket != null)
            {
                if (broadcaster_sender_socket.Connected) broadcaster_sender_socket.Shutdown(SocketShutdown.Send);
                broadcaster_sender_socket.Close();
                broadcaster_sender_socket = null;
            }

            if (broadcaster_receiver_socket != null)
            {
                if (broadcaster_receiver_socket.Connected) broadcaster_receiver_socket.Shutdown(SocketShutdown.Send);
                broadcaster_receiver_socket.Close();
                broadcaster_receiver_socket = null;
            }

            if (hStopEvent != null && hManager != null)
            {
                hStopEvent.Set();
                hManager.Join();
            }

            // The null assignment sits outside the if, so it runs whether or not the event
            // existed.
            if (hCoreEvent != null) hCoreEvent.Close(); hCoreEvent = null;
            if (hStopEvent != null) hStopEvent.Close(); hStopEvent = null;

            hManager = null;
        }

        /// <summary>
        /// Returns the new checker, or null when its manager thread could not be started.
        /// </summary>
        public static FingerPrintChecker Create(QueueReadAdapter<FingerPrintEvent> reader, QueueWriteAdapter<FingerPrintEvent> writer)
        {
            Boolean bCreate = false;
            FingerPrintChecker hChecker = null;
            hChecker = new FingerPrintChecker(reader, writer);
            if (hChecker != null)
            {
                bCreate = hChecker.bInit;
            }

            if (!bCreate)
            {
                if (hChecker != null)
                {
                    hChecker = null;
                }
            }

            return hChecker;
        }

        /// <summary>
        /// Thread entry point. The parameter is the instance handed to Thread.Start, so Process
        /// runs on that object.
        /// </summary>
        private void Manager(Object pParam)
        {
            FingerPrintChecker hChecker = (FingerPrintChecker)(pParam);
            if (hChecker == null)
            {
                return;
            }

            hChecker.Process();
        }

        private Boolean Process()
        {
            // Splits TIMEOUT_WAIT_RECEIVER, which WaitAny below takes as milliseconds, into whole
            // seconds and leftover microseconds for Socket.Select. For example, 1500 gives 1.5, so
            // 1 second and 500000 microseconds, and Select then waits 1500000 microseconds, the
            // same span as WaitAny.
            double time_out_wait_ms = WCommon.Broadcaster.TIMEOUT_WAIT_RECEIVER / 1000.0; // sec
            int timeout_wait_sec = (int)time_out_wait_ms;
            int timeout_wait_microsec = (int)((time_out_wait_ms - timeout_wait_sec) * 1000 * 1000);

            // Raises the send buffer to 16 × 4096 = 65536 bytes when a sender socket already
            // exists as the loop begins; socket errors here are ignored.
            if (broadcaster_sender_socket != null)
            try
            {
                int sock_ip_sndbufsize = (int)(broadcaster_sender_socket.GetSocketOption((System.Net.Sockets.SocketOptionLevel)System.Net.Sockets.SocketOptionLevel.Socket, (System.Net.Sockets.SocketOptionName)System.Net.Sockets.SocketOptionName.SendBuffer));
                int sock_ip_sndbufsize_new = 16 * 4096;
                broadcaster_sender_socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.SendBuffer, sock_ip_sndbufsize_new);
                sock_ip_sndbufsize = (int)(broadcaster_sender_socket.GetSocketOption((System.Net.Sockets.SocketOptionLevel)System.Net.Sockets.SocketOptionLevel.Socket, (System.Net.Sockets.SocketOptionName)System.Net.Sockets.SocketOptionName.SendBuffer));
            }
            catch (SocketException e)
            {
                int error = e.ErrorCode;
            }

            const int Nwaitobjs = 2;
            // WaitAny returns the index of the signalled handle, so this array order fixes the
            // meaning of 0 and 1 tested below.
            WaitHandle[] hWaitObjs = new WaitHandle[Nwaitobjs] {hStopEvent, hCoreEvent};

            // Microsecond timestamp of the last fingerprint send. Because it starts at zero, the
            // first interval check measures against the clock's raw reading.
            double finger_prev_send_time = 0; // us
            Boolean bDone = false;

            while (!bDone)
            {
                // WaitObjects idx : 0-> Stop 1->Queue Wait Time_outWAIT : finger print boardcast

                int dwWait = WaitHandle.WaitAny(hWaitObjs, WCommon.Broadcaster.TIMEOUT_WAIT_RECEIVER);
                if (dwWait == 0)//hStopEvent
                {
                    bDone = true;
                    break;
                }
                else if (dwWait == 1)//hCoreEvent
                {
                    // Drains every queued request, since one core-event wake can stand for several
                    // pushes. After each item the stop event is polled with a zero timeout, so a
                    // long queue delays shutdown by at most one event.
                    while (!from_core_reader.IsEmpty())
                    {
                        FingerPrintEvent evt = null;
                        if (from_core_reader.Pop(out evt))
                        {
                            HandleCoreEvent(evt);
                            // Clears the popped event after handling. Replies are new events built
                            // by NotifyEvent, so nothing pushed back to the core refers to this
                            // one.
                            FingerPrintEvent.ClearFingerPrintEvent(ref evt);
                        }

                        if (hStopEvent.WaitOne(0))
                        {
                            bDone = true;
                            break;
                        }
                    }
                }
                else if (dwWait == WaitHandle.WaitTimeout)
                {
                    // Nothing is received or sent while UDP is disabled or before a successful
                    // Start.
                    if (bDisabled || !bBroadCasterReady)
                    {
                    }
                    else
                    {

                        Boolean bQuit = false;

                        // Reads every datagram that is already waiting before considering a send.
                        while (!bQuit)
                        {
                            ArrayList waitSockets = new ArrayList();
                            waitSockets.Add(broadcaster_receiver_socket);

                            int socket_error = 0;

                            try
                            {
                                Socket.Select(waitSockets, null, null, timeout_wait_sec * 1000 * 1000 + timeout_wait_microsec);
                            }
                            catch (SocketException e)
                            {
                                socket_error = e.ErrorCode;
                            }

                            // Select removes sockets that are not ready from the list, so a count
                            // of zero means the wait expired with nothing to read. That, or a
                            // socket error, ends the drain loop.
                            if ((socket_error == 0) && waitSockets.Count > 0)
                            {
                                Byte[] data = new Byte[WCommon.Broadcaster.MAXDATALEN];
                                EndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);

                                int recv_len = 0;
                                try
                                {
                                    recv_len = broadcaster_receiver_socket.ReceiveFrom(data, (int)WCommon.Broadcaster.MAXDATALEN, SocketFlags.None, ref remoteEP);
                                }
                                catch (SocketException e)
                                {
                                    socket_error = e.ErrorCode;
                                }

                                // Only datagrams exactly as long as the current or the older
                                // fingerprint layout are checked; all others are dropped without
                                // notice.
                                if ((socket_error == 0) && (recv_len == WCommon.CommonDef.FINGER_LEN || recv_len == WCommon.CommonDef.FINGER_LEN_old))
                                {
                                    FingerprintInfoMsg msg = new FingerprintInfoMsg();
                                    // A result of 0 means the packet differs from this host's own,
                                    // so it came from another host. The results 1 (identical, own
                                    // echo) and -1 are not reported.
                                    if (0 == CheckFingerPrint(data, ref msg))
                                    {
                                        NotifyEvent(FingerPrintEventType.NewServer, 0, ref msg);
                                    }
                                }
                            }
                            else
                            {
                                bQuit = true;
                            }
                        }

                        // Elapsed microseconds are divided by 1000 to compare with FINGER_TIMEOUT
                        // in milliseconds. For example, 2500000 microseconds becomes 2500, which
                        // triggers a send when FINGER_TIMEOUT is below that.
                        double diff = WCommon.NativeUtility.GetMicroSec_Wrapper() - finger_prev_send_time; // us
                        if ((uint)(diff / 1000.0) > WCommon.CommonDef.FINGER_TIMEOUT)
                        {
                            // The timestamp is renewed before the send is attempted, so a failed
                            // Select or SendTo still waits a full interval before the next try.
                            finger_prev_send_time = WCommon.NativeUtility.GetMicroSec_Wrapper();

                            ArrayList writeSockets = new ArrayList();
                            writeSockets.Add(broadcaster_sender_socket);

                            int socket_error = 0;

                            try
                            {
                                Socket.Select(null, writeSockets, null, timeout_wait_sec * 1000 * 1000 + timeout_wait_microsec);
                            }
                            catch (SocketException e)
                            {
                                socket_error = e.ErrorCode;
                            }

                            if ((socket_error == 0) && (writeSockets.Count > 0))
                            {
                                // Targets the configured group on the fingerprint port, the same
                                // port the receiver sockets bind to in Start. DontRoute asks the
                                // stack to send without using routing tables.
                                IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(multicast_group), (int)WCommon.CommonDef.DEFAULT_SWPORT_FINGER);

                                int nSent = 0;

                                try
                                {
                                    nSent = broadcaster_sender_socket.SendTo(fingerprint, SocketFlags.DontRoute, remoteEP);
                                }
                                catch (SocketException e)
                                {
                                    socket_error = e.ErrorCode;
                                }

                                if (socket_error == 0)
                                {
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs on the manager thread. A start request records the UDP-disable flag, rebuilds the
        /// sockets and fingerprint, and answers with Ack_start_fingerprint carrying Start's result.
        /// A stop request answers with Ack_stop_fingerprint carrying Stop's result. Other event
        /// types are ignored.
        /// </summary>
        private void HandleCoreEvent(FingerPrintEvent evt)
        {
            if (evt.type == FingerPrintEventType.Req_start_fingerprint)
            {
                bDisabled = evt.fingerprintParam.bDisableUDP;

                Boolean bRes = Start(evt.fingerprintParam.ip, evt.fingerprintParam.mac, (UInt16)evt.fingerprintParam.manID, (UInt16)evt.fingerprintParam.swrev, WCommon.CommonDef.MULTICASTGROUP);
                NotifyEvent(FingerPrintEventType.Ack_start_fingerprint, bRes ? 1 : 0);
            }
            else if (evt.type == FingerPrintEventType.Req_stop_fingerprint)
            {
                Boolean bRes = Stop();
                NotifyEvent(FingerPrintEventType.Ack_stop_fingerprint, bRes ? 1 : 0);
            }
        }

        /// <summary>
        /// Builds a fresh event for the core; only acknowledgement types carry a result, which is
        /// true when wParam is non-zero.
        /// </summary>
        private void NotifyEvent(FingerPrintEventType event_type, int wParam)
        {
            FingerPrintEvent event_ = new FingerPrintEvent();
            event_.type = event_type;
            if ((event_type == FingerPrintEventType.Ack_start_fingerprint) || 
                    (event_type == FingerPrintEventType.Ack_stop_fingerprint))
            {
                event_.ack.bRes = (wParam != 0);
            }
            this.to_core_writer.Push(event_);
        }


        /// <summary>
        /// Same as the two-argument overload, and additionally copies the discovered host's details
        /// into NewServer events.
        /// </summary>
        private void NotifyEvent(FingerPrintEventType event_type, int wParam, ref FingerprintInfoMsg server)
        {
            FingerPrintEvent event_ = new FingerPrintEvent();
            event_.type = event_type;
            if ((event_type == FingerPrintEventType.Ack_start_fingerprint) ||
                    (event_type == FingerPrintEventType.Ack_stop_fingerprint))
            {
                event_.ack.bRes = (wParam != 0);
            }
            else if (event_type == FingerPrintEventType.NewServer)
            {
                    event_.server = server;
            }

            this.to_core_writer.Push(event_);
        }


        /// <summary>
        /// Creates both UDP sockets, binds the receiver to the fingerprint port and the sender to
        /// an ephemeral port on the given local address, joins the multicast group, and builds this
        /// host's fingerprint. Returns true only when both binds and the group join succeeded.
        /// </summary>
        Boolean Start(Byte[] ip, Byte[] myMAC, UInt16 manID, UInt16 swrev, String _multicast_group) {
            this.Stop();

            Boolean create = false;
            try
            {
                broadcaster_sender_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                broadcaster_receiver_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                create = true;
            }
            catch (SocketException e)
            {
                int error = e.ErrorCode;
            }

            // Stored before the socket checks; the group join below and every later send parse
            // this same string.
            multicast_group = String.Copy(_multicast_group);

            if (create && broadcaster_sender_socket != null && broadcaster_receiver_socket != null)
            {
                int port = 0;
                // Readiness needs both binds, since the second result is combined with &=. The
                // shared port variable is overwritten by each call and ends up holding the
                // sender's port.
                bBroadCasterReady = NativeCommunication.BindPort(ref broadcaster_receiver_socket, ref port, ip, WCommon.CommonDef.DEFAULT_SWPORT_FINGER, true);
                // A user port of 0 lets the system choose the sender's port.
                bBroadCasterReady &= NativeCommunication.BindPort(ref broadcaster_sender_socket, ref port, ip, 0, true);

                if (bBroadCasterReady)
                {
                    // multicast group
                    IPAddress lAddr = new IPAddress(ip);
                    // Joins the group on the interface whose address is ip, so fingerprints sent
                    // to the group arrive at the receiver socket.
                    MulticastOption mcOpt = new MulticastOption(IPAddress.Parse(multicast_group), lAddr);

                    try
                    {
                        broadcaster_receiver_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, mcOpt);
                    }
                    catch (SocketException e)
                    {
                        int error = e.ErrorCode;
                        bBroadCasterReady = false;
                    }

                    // A failure to set the TTL is ignored and does not clear readiness.
                    int ttl = WCommon.CommonDef.MULTICASTTTL;
                    try
                    {
                        broadcaster_sender_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, ttl);
                    }
                    catch (SocketException e)
                    {
                        int error = e.ErrorCode;
                    }
                }
            }

            // The fingerprint is rebuilt even when socket setup failed.
            this.CreateFingerPrint(fingerprint, myMAC, manID, swrev);

            if (this.bBroadCasterReady && broadcaster_receiver_socket != null && broadcaster_sender_socket != null)
            {
                return true;
            }

            return false;
        }

        Boolean Stop() {
            return true;
        }

        /// <summary>
        /// Fills vect in place. Byte 0 is the opcode, bytes 1-6 the MAC, bytes 7-10 and 11-14 two
        /// Int32 values taken from the current UTC file time, and bytes 15-16 and 17-18 manID and
        /// rev cut to 16 bits in machine byte order. Pseudo-random bytes follow up to the last
        /// byte, which holds the checksum. vect must be FINGER_LEN long and mac at least 6 bytes.
        /// </summary>
        void CreateFingerPrint(Byte[] vect, Byte[] mac, int manID, int rev)
        {
            int i;

            for (i = 0; i < WCommon.CommonDef.FINGER_LEN; i++) vect[i] = 0;

            vect[0] = WCommon.Broadcaster.OPCODE_SEND_THEREISANOTHERONE;
            Array.Copy(mac, 0, vect, 1, 6);

            long fileTimeUtc = System.DateTime.UtcNow.ToFileTimeUtc();

            Int32 _data = (Int32)(fileTimeUtc & 0x000000000000FFFF);
            Int32 _data2 = (Int32)((fileTimeUtc & 0x00000000FFFF0000) >> 32);

            Array.Copy(BitConverter.GetBytes(_data), 0, vect, 7, 4);
            Array.Copy(BitConverter.GetBytes(_data2), 0, vect, 11, 4);
            Array.Copy(BitConverter.GetBytes((UInt16)manID), 0, vect, 15, 2);
            Array.Copy(BitConverter.GetBytes((UInt16)rev), 0, vect, 17, 2);

            // random
            System.Random r = new System.Random(_data);
            // The generator is seeded with the time value, so the same seed yields the same tail.
            for (i = 19; i < WCommon.CommonDef.FINGER_LEN - 1; i++) vect[i] = (Byte)r.Next();

            // checksum
            int sum = 0;
            for (i = 0; i < WCommon.CommonDef.FINGER_LEN - 1; i++) sum += (int)vect[i];

            // Only the low 8 bits of the sum are kept, so a sum of 0x1F3 stores 0xF3.
            // CheckFingerPrint recomputes it the same way.
            vect[WCommon.CommonDef.FINGER_LEN - 1] = (Byte)sum;
        }

        /// <summary>
        /// Compares a received packet with this host's own. The result stays 1 when every byte
        /// matches, meaning the own packet came back, and becomes 0 at the first differing byte.
        /// The first byte picks the layout: the current opcode compares FINGER_LEN bytes, and
        /// anything else uses the shorter FINGER_LEN_old layout.
        /// </summary>
        int CheckFingerPrint(Byte[] vect, ref FingerprintInfoMsg info) {
            int bDiffer = 1;	// 0이면 다르고 -1이면 패킷이 오래된것

            if (vect[0] == WCommon.Broadcaster.OPCODE_SEND_THEREISANOTHERONE)
            {
                for (int i = 0; i < WCommon.CommonDef.FINGER_LEN; i++)
                {
                    if (vect[i] != fingerprint[i])
                    {
                        bDiffer = 0;

                        // checksum
                        int sum = 0;
                        for (int j = 0; j < WCommon.CommonDef.FINGER_LEN - 1; j++) sum += (int)vect[j];

                        // The MAC, manufacturer id and revision below are copied into info only
                        // when the checksum byte matches.
                        if ((Byte)sum != vect[WCommon.CommonDef.FINGER_LEN - 1]) break;

                        // MAC compare
                        Byte[] _mac = new Byte[6];
                        Array.Copy(vect, 1, _mac, 0, 6);
                        // info.mac must already hold at least 6 bytes; it is written into, not
                        // replaced.
                        Array.Copy(_mac, 0, info.mac, 0, 6);

                        Byte[] MyMac = new Byte[6];
                        Array.Copy(fingerprint, 1, MyMac, 0, 6);

                        // compare manid & revision
                        UInt16 manid = 0;
                        manid = BitConverter.ToUInt16(vect, 15);
                        info.man_id = manid;
                        UInt16 manid_my = BitConverter.ToUInt16(fingerprint, 15);
                        UInt16 swrev = 0;
                        swrev = BitConverter.ToUInt16(vect, 17);
                        info.sw_rev = swrev;
                        UInt16 swrev_my = BitConverter.ToUInt16(fingerprint, 17);

                        ulong mytime1 = BitConverter.ToUInt64(fingerprint, 7);
                        ulong time1 = BitConverter.ToUInt64(vect, 7);

                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < WCommon.CommonDef.FINGER_LEN_old; i++)
                {
                    if (vect[i] != fingerprint[i])
                    {
                        bDiffer = 0;

                        // checksum
                        int sum = 0;
                        for (int j = 0; j < WCommon.CommonDef.FINGER_LEN_old - 1; j++) sum += (int)vect[j];

                        // In the older layout, a bad checksum or a wrong opcode ends the check
                        // with the result still at 0.
                        if ((Byte)sum != vect[WCommon.CommonDef.FINGER_LEN_old - 1] || vect[0] != WCommon.Broadcaster.OPCODE_SEND_THEREISANOTHERONE_OLD) break;

                        ulong mytime = BitConverter.ToUInt64(fingerprint, 9);
                        ulong time = BitConverter.ToUInt64(vect, 9);
                        // Compares the 8-byte values at offset 9 of both packets; the result
                        // becomes -1 only when this host's value is greater than the received one.
                        if (mytime <= time) break;

                        bDiffer = -1;

                        break;
                    }
                }
            }

            return bDiffer;
        }

        /// <summary>
        /// Compares len bytes starting at the given offsets. It returns 1 when arr1 is null, -1
        /// when arr2 is null, 2 or -2 when the range runs past the end of arr1 or arr2,
        /// int.MaxValue at the first mismatch, and 0 when all bytes match. For example, arr1 of
        /// length 6 with arr1_idx 1 and len 6 needs 7 bytes and returns 2.
        /// </summary>
        private int ArrayCompare(Byte[] arr1, int arr1_idx, Byte[] arr2, int arr2_idx, int len)
        {
            if (arr1 == null)
            {
                return 1;
            }
            else if (arr2 == null)
            {
                return -1;
            }
            else if (arr1.Length < arr1_idx + len)
            {
                return 2;
            }
            else if (arr2.Length < arr2_idx + len)
            {
                return -2;
            }
            else
            {
                for (int k = 0; k < len; k++)
                {
                    if (arr1[arr1_idx + k] != arr2[arr2_idx + k]) return int.MaxValue;
                }
            }

            return 0;
        }

    }
}
