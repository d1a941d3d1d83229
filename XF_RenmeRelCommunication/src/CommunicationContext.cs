/*
 * Runs UDP discovery and multicast-command traffic for one IPv4 interface through three worker
 * threads sharing two sockets. Start binds a receiver socket to the discovery port, joins the
 * multicast group on it and binds a sender socket, then launches the threads. Sender waits on
 * events that NotifyMe sets when a queue token matches, and drains the signalled outgoing queue to
 * the group or to a unicast peer. Both receiver threads push incoming datagrams into whichever
 * incoming queue the last send selected. Stop signals a shared manual-reset event and joins the
 * threads before closing the events.
 */
using System;
using System.Net.Sockets;
using System.Collections;
using System.Text;
using System.Threading;

using WCommon = XF_CoreCommon.WCommon;

using XF_CoreShared;

using System.Net;
using System.Net.NetworkInformation;
using XF_CoreMessages;

namespace XF_RenmeRelCommunication
{
    /// <summary>
    /// Per-network record holding an index, 4-byte IPv4 source and destination addresses, a search
    /// flag, and a thread with its exit event. The constructor only allocates the two address
    /// arrays.
    /// </summary>
    class NetworkListInfo
    {
        public int idx;
        public byte[] srcIP;
        public byte[] dstIP;
        public bool bMultiSearch;
        public Thread hThread;
        public ManualResetEvent hThreadExit;
        public CommunicationCore core;

        public NetworkListInfo()
        {
            srcIP = new byte[4];
            dstIP = new byte[4];
        }
    }

    /// <summary>
    /// Groups a BroadCaster with four message queues, each paired with a read adapter and a write
    /// adapter. The queues cover discovery and multicast-command traffic in both directions, plus
    /// one auto-reset event.
    /// </summary>
    public class BroadcasterData
    {
        public bool bEnable;

        public BroadCaster obj;

        public Queue<MulticastMsgMan> queue_discovery_to_bc;
        public QueueReadAdapter<MulticastMsgMan> queue_discovery_to_bc_reader;
        public QueueWriteAdapter<MulticastMsgMan> queue_discovery_to_bc_writer;

        public Queue<MulticastMsgMan> queue_discovery_from_bc;
        public QueueReadAdapter<MulticastMsgMan> queue_discovery_from_bc_reader;
        public QueueWriteAdapter<MulticastMsgMan> queue_discovery_from_bc_writer;

        public Queue<MulticastMsgMan> queue_multicastcmd_to_bc;
        public QueueReadAdapter<MulticastMsgMan> queue_multicastcmd_to_bc_reader;
        public QueueWriteAdapter<MulticastMsgMan> queue_multicastcmd_to_bc_writer;

        public Queue<MulticastMsgMan> queue_multicastcmd_from_bc;
        public QueueReadAdapter<MulticastMsgMan> queue_multicastcmd_from_bc_reader;
        public QueueWriteAdapter<MulticastMsgMan> queue_multicastcmd_from_bc_writer;

        public AutoResetEvent hEvent;
    }

    public class BroadCaster : QueueConsumer
    { 
        Socket broadcaster_sender_socket;
        Socket broadcaster_receiver_socket;

        /// <summary>
        /// Holds the port value that BindPort leaves in myPort during Start. Nothing else in this
        /// class reads it.
        /// </summary>
        int unicast_port;

        bool bInit;
        bool bBroadCasterReady;
        bool bBroadCasterStarted;

        /// <summary>
        /// Manual-reset, so once set it stays signalled for all three threads until Stop resets it.
        /// </summary>
        ManualResetEvent hStopEvent;
        Thread sender_thread;
        Thread receiver_thread_multicast;
        Thread receiver_thread_unicast;

        /// <summary>
        /// Auto-reset events set by NotifyMe; each wakes Sender once to drain the matching outgoing
        /// queue.
        /// </summary>
        AutoResetEvent hDiscoveryEvent;
        AutoResetEvent hMulticastCmdEvent;

        bool bMyIPReadyToBeSent;
        bool bMyIPNotified;

        string multicast_group;
        
        QueueReadAdapter<MulticastMsgMan> sndQueue_discovery;
        QueueWriteAdapter<MulticastMsgMan> rcvQueue_discovery;

        QueueReadAdapter<MulticastMsgMan> sndQueue_multicastcmd;
        QueueWriteAdapter<MulticastMsgMan> rcvQueue_multicastcmd;

        /// <summary>
        /// The active queue pair, chosen by Sender from the last event that woke it or by the two
        /// Dispos methods. Both receivers push into rcvQueue, so datagrams that arrive before any
        /// queue is selected are not queued.
        /// </summary>
        QueueReadAdapter<MulticastMsgMan> sndQueue;
        QueueWriteAdapter<MulticastMsgMan> rcvQueue;
        
        /// <summary>
        /// Only stores the four queue adapters. Sockets, events and threads stay null until Start
        /// creates them.
        /// </summary>
        public BroadCaster(QueueReadAdapter<MulticastMsgMan> reader_from_discovery, QueueWriteAdapter<MulticastMsgMan> writer_to_discovery,
                            QueueReadAdapter<MulticastMsgMan> reader_from_multicastcmd, QueueWriteAdapter<MulticastMsgMan> writer_to_multicastcmd)
        {
            bInit = false;
			bMyIPReadyToBeSent = false;
			bMyIPNotified = false;

			hStopEvent = null;
            hDiscoveryEvent = null;
            hMulticastCmdEvent = null;

			sender_thread = null;
			receiver_thread_multicast = null;
            receiver_thread_unicast = null;

			broadcaster_sender_socket = null;
            broadcaster_receiver_socket = null;

			unicast_port = 0;
			bBroadCasterStarted = false;
			bBroadCasterReady = false;

            multicast_group = null;

			sndQueue = null;
			rcvQueue = null;

            sndQueue_discovery = reader_from_discovery;
            rcvQueue_discovery = writer_to_discovery;

            sndQueue_multicastcmd = reader_from_multicastcmd;
            rcvQueue_multicastcmd = writer_to_multicastcmd;

            bInit = true;
        }

        /// <summary>
        /// The finalizer stops the threads, then closes both sockets, shutting down a connected one
        /// first.
        /// </summary>
        ~BroadCaster()
        {
            Stop();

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
        }
                
        /// <summary>
        /// Returns the new instance when its constructor finished with bInit true, and null
        /// otherwise.
        /// </summary>
        static public BroadCaster Create(QueueReadAdapter<MulticastMsgMan> reader_from_discovery, QueueWriteAdapter<MulticastMsgMan> writer_to_discovery,
                                        QueueReadAdapter<MulticastMsgMan> reader_from_multicastcmd, QueueWriteAdapter<MulticastMsgMan> writer_to_multicastcmd)
        {
            bool bFailed = false;
            BroadCaster obj = null;

            obj = new BroadCaster(reader_from_discovery, writer_to_discovery, reader_from_multicastcmd, writer_to_multicastcmd);
            if (obj != null)
                bFailed = obj.bInit;

            if (!bFailed && obj != null)
                obj = null;

            return obj;
        }

        /// <summary>
        /// A token can match either send queue or both, and each match sets its own event
        /// independently. This needs Start to have created the events first.
        /// </summary>
        public override void NotifyMe(string token)
        {
			if (sndQueue_discovery.IsMyToken(token))
				hDiscoveryEvent.Set();
            
			if (sndQueue_multicastcmd.IsMyToken(token))
				hMulticastCmdEvent.Set();
        }

        /// <summary>
        /// Thread entry points: each takes the BroadCaster passed to Thread.Start and runs the
        /// matching loop on it.
        /// </summary>
        void MulticastReceiverThread(Object pParam)
        {
            if (pParam != null)
                ((BroadCaster)pParam).MulticastReceiver();
        }

        void UnicastReceiverThread(Object pParam)
        {
            if (pParam != null)
                ((BroadCaster)pParam).UnicastReceiver();
        }

        void SenderThread(Object pParam)
        {
            if (pParam!=null)
                ((BroadCaster)pParam).Sender();
        }

        /// <summary>
        /// Listens on the receiver socket, which is bound to the discovery port and joined to the
        /// multicast group. Returns 1 when the stop event ends the loop and 0 on the first socket
        /// error.
        /// </summary>
        public int MulticastReceiver()
        {

			// Splits the millisecond timeout into whole seconds and leftover microseconds, then
			// recombines them for Select. For 1500 ms this gives 1 second and 500000 µs, which is
			// 1500000 µs in total.
			double timeoutSeconds = WCommon.Broadcaster.TIMEOUT_WAIT_RECEIVER / 1000.0;
			int timeoutSecondsPart = (int)timeoutSeconds;
			int timeoutMicroSeconds = (int)((timeoutSeconds - (double)timeoutSecondsPart) * 1000.0 * 1000.0);

			bool bExit = false;
			
			while (!bExit)
			{
				// Stop is polled only here, between bursts. The outer wait also sets a pause of up
				// to the timeout before the next drain begins.
				if (hStopEvent.WaitOne((int)WCommon.Broadcaster.TIMEOUT_WAIT_RECEIVER) == false) 
				{

					bool bReceived = false;

					// Drains datagrams until a Select call times out with nothing readable.
					// Continuous traffic keeps the thread in this loop and away from the stop
					// check.
					while (!bReceived)
					{
						ArrayList sockSet = new ArrayList();
						sockSet.Add(broadcaster_receiver_socket);

						int error = 0;

						try
						{
							int microseconds = timeoutSecondsPart * 1000 * 1000 + timeoutMicroSeconds;
							// Select removes sockets that are not readable from the list, so an
							// empty list afterwards means the timeout expired.
							Socket.Select(sockSet, null, null, microseconds);
						}
						catch (SocketException ex)
						{
							error = ex.ErrorCode;
						}

						if (error != 0)
							return 0;

						if (sockSet.Count == 0)
							bReceived = true;
						else
						{
							/* message receiving */
							byte[] tempBuf = new byte[WCommon.Broadcaster.MAXDATALEN];
							EndPoint remoteEndpoint = new IPEndPoint(IPAddress.Any, 0);

							Int32 nRecv = 0;

							try
							{
								nRecv = broadcaster_receiver_socket.ReceiveFrom(tempBuf, (int)WCommon.Broadcaster.MAXDATALEN, SocketFlags.None, ref remoteEndpoint);
							}
							catch (SocketException ex)
							{
								error = ex.ErrorCode;
							}

							if (error != 0)
								return 0;

							// A datagram is dropped only when byte 0 equals BROADCAST_ADDRESS and
							// byte 1 equals PC_ADDRESS. Any other first two bytes let it through.
							if (tempBuf[0] != (byte)WCommon.Addresses.BROADCAST_ADDRESS || tempBuf[1] != (byte)WCommon.Addresses.PC_ADDRESS)
							{
								// Copies out only the received bytes, so the queued message
								// carries nRecv bytes rather than the full MAXDATALEN buffer.
								byte[] data_real = new byte[nRecv];
								Array.Copy(tempBuf, data_real, nRecv);

								if (rcvQueue != null)
								{
									MulticastMsgMan msgMan = new MulticastMsgMan();
                                    byte[] unicast_addr = ((IPEndPoint)remoteEndpoint).Address.GetAddressBytes();
									msgMan.unicast_addr = BitConverter.ToUInt32(unicast_addr, 0);
									msgMan.msg.data = data_real;
									msgMan.msg.len = nRecv;

									rcvQueue.Push(msgMan);
								}
							}
						}
					}
				}
				else
				{
					bExit = true;
				}
			}
			return 1;
		}

		/// <summary>
		/// Same loop as MulticastReceiver, but it reads from the sender socket. It catches
		/// datagrams addressed to the port that socket was bound to, such as unicast replies to
		/// outgoing messages.
		/// </summary>
		public int UnicastReceiver()
		{

            double timeoutSeconds = WCommon.Broadcaster.TIMEOUT_WAIT_RECEIVER / 1000.0;
            int timeoutSecondsPart = (int)timeoutSeconds;
            int timeoutMicroSeconds = (int)((timeoutSeconds - (double)timeoutSecondsPart) * 1000.0 * 1000.0);

            bool bExit = false;

            while (!bExit)
            {
                if (hStopEvent.WaitOne((int)WCommon.Broadcaster.TIMEOUT_WAIT_RECEIVER) == false)
                {

                    bool bReceived = false;

                    while (!bReceived)
                    {
                        ArrayList sockSet = new ArrayList();
                        sockSet.Add(broadcaster_sender_socket);

                        int error = 0;

                        try
                        {
                            int microseconds = timeoutSecondsPart * 1000 * 1000 + timeoutMicroSeconds;
                            Socket.Select(sockSet, null, null, microseconds);
                        }
                        catch (SocketException ex)
                        {
                            error = ex.ErrorCode;
                        }

                        if (error != 0)
                            return 0;

                        if (sockSet.Count == 0)
                            bReceived = true;
                        else
                        {
                            /* message receiving */
                            byte[] tempBuf = new byte[WCommon.Broadcaster.MAXDATALEN];
                            EndPoint remoteEndpoint = new IPEndPoint(IPAddress.Any, 0);

                            Int32 nRecv = 0;

                            try
                            {
                                nRecv = broadcaster_sender_socket.ReceiveFrom(tempBuf, (int)WCommon.Broadcaster.MAXDATALEN, SocketFlags.None, ref remoteEndpoint);
                            }
                            catch (SocketException ex)
                            {
                                error = ex.ErrorCode;
                            }

                            if (error != 0)
                                return 0;

                            if (tempBuf[0] != (byte)WCommon.Addresses.BROADCAST_ADDRESS || tempBuf[1] != (byte)WCommon.Addresses.PC_ADDRESS)
                            {
                                byte[] data_real = new byte[nRecv];
                                Array.Copy(tempBuf, data_real, nRecv);

                                if (rcvQueue != null)
                                {
                                    MulticastMsgMan msgMan = new MulticastMsgMan();
                                    byte[] unicast_addr = ((IPEndPoint)remoteEndpoint).Address.GetAddressBytes();
                                    msgMan.unicast_addr = BitConverter.ToUInt32(unicast_addr, 0);
                                    msgMan.msg.data = data_real;
                                    msgMan.msg.len = nRecv;

                                    rcvQueue.Push(msgMan);
                                }
                            }
                        }
                    }
                }
                else
                {
                    bExit = true;
                }
            }
            return 1;
        }

        /// <summary>
        /// Points the active queue pair at the multicast-command queues, which changes where both
        /// receivers push incoming datagrams.
        /// </summary>
        public void DisposeDiscoveryQueueHandle()
        {
            if (sndQueue != sndQueue_multicastcmd)
                sndQueue = sndQueue_multicastcmd;
            if (rcvQueue != rcvQueue_multicastcmd)
                rcvQueue = rcvQueue_multicastcmd;
        }
        /// <summary>
        /// Points the active queue pair at the discovery queues.
        /// </summary>
        public void DisposMulticastCmdQueueHandle()
        { 
            if (sndQueue != sndQueue_discovery)
                sndQueue = sndQueue_discovery;
            if (rcvQueue != rcvQueue_discovery)
                rcvQueue = rcvQueue_discovery;
        }

        /// <summary>
        /// Returns -1 after a normal stop, or the socket error code if a writability Select fails.
        /// </summary>
        public int Sender()
		{
            try
            {
                // Raises the send buffer to 65536 bytes. A failure here is ignored and sending
                // continues with the existing size.
                int optval = (int)broadcaster_sender_socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer);

                optval = 65536; //from 8192
                broadcaster_sender_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, optval);

                optval = (int)broadcaster_sender_socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer);
            }
            catch (SocketException ex)
            {
                int error = ex.ErrorCode;
            }

            WaitHandle[] waits = new WaitHandle[3] {hStopEvent, hDiscoveryEvent, hMulticastCmdEvent};
			int countWaitEvent = waits.Length;

			bool bExit = false;
			while (!bExit)
			{
				// WaitAny reports the lowest signalled index, so a pending stop takes priority
				// over pending queue work.
				int idx = WaitHandle.WaitAny(waits);

				if (idx == 0)
					bExit = true;
                else if(idx == 1 || idx == 2)
                {
                    // Switching the queue pair also redirects where both receiver threads push
                    // replies from now on.
                    if (idx == 1)
                    {
                        sndQueue = sndQueue_discovery;
                        rcvQueue = rcvQueue_discovery;
                    }
                    else
                    {
                        sndQueue = sndQueue_multicastcmd;
                        rcvQueue = rcvQueue_multicastcmd;
                    }

                    // Empties the whole selected queue in one wake-up, because the auto-reset
                    // event fires only once for several pushes.
                    while (!sndQueue.IsEmpty())
                    {
                        MulticastMsgMan msgMan = new MulticastMsgMan();

                        if (sndQueue.Pop(out msgMan))
                        {
                            if (msgMan.msg.data != null && msgMan.msg.len > 0)
                            {
                                ArrayList sockSet = new ArrayList();
                                sockSet.Add(broadcaster_sender_socket);

                                int error = 0;
                                try
                                {
                                    // A timeout of -1 blocks until the socket can be written.
                                    Socket.Select(null, sockSet, null, -1);
                                }
                                catch (SocketException ex)
                                {
                                    error = ex.ErrorCode;
                                    return error;
                                }

                                // Must be checked
                                if (error == 0 && sockSet.Count > 0)
                                {
                                    IPEndPoint remoteEndpoint;

                                    // An address of 0 means send to the multicast group on the
                                    // device discovery port. Any other value is turned back into
                                    // an IPv4 address and sent to the device unicast port.
                                    if (msgMan.unicast_addr == 0)
                                        remoteEndpoint = new IPEndPoint(IPAddress.Parse(multicast_group), (int)WCommon.CommonDef.DEFAULT_DEVPORT_DISC);
                                    else
                                        remoteEndpoint = new IPEndPoint(new IPAddress(BitConverter.GetBytes(msgMan.unicast_addr)), (int)WCommon.CommonDef.DEFAULT_DEVPORT_UNICAST);

                                    int nSend = 0;

                                    try
                                    {
                                        // A failed SendTo is recorded but not acted on, and the
                                        // loop moves on to the next message.
                                        nSend = broadcaster_sender_socket.SendTo(msgMan.msg.data, 0, msgMan.msg.len, SocketFlags.None, remoteEndpoint);
                                    }
                                    catch (SocketException ex)
                                    {
                                        error = ex.ErrorCode;
                                    }
                                }
                            }

                            // Runs for every popped message, including ones skipped for empty
                            // data.
                            MulticastMsgMan.ClearMulticastMsg(ref msgMan);
                        }

                        // A non-blocking stop check between messages, so a long queue does not
                        // delay shutdown until it is empty.
                        if (hStopEvent.WaitOne(0) == true)
                        {
                            bExit = true;
                            break;
                        }
                    }
                }
            }

            return -1;
		}

		/// <summary>
		/// Calls Stop first so a restart tears down the previous threads and events before new
		/// sockets and threads are created. Returns true only when every setup step succeeded and
		/// all three threads are running.
		/// </summary>
		public bool Start(byte[] ip, string _multicast_group)
		{
            Stop();

            broadcaster_sender_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
            broadcaster_receiver_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);

            // Keeps its own copy of the group string, which Sender parses for every multicast
            // send.
            multicast_group = string.Copy(_multicast_group);

            if (broadcaster_sender_socket != null && broadcaster_receiver_socket != null)
            {
                int myPort = 0;

                try
                {
                    IPAddress mcastAddress = new IPAddress(ip);
                    IPEndPoint receiveEndPoint = new IPEndPoint(IPAddress.Any, (int)WCommon.CommonDef.DEFAULT_SWPORT_DISC);

                    // The receiving socket allows address reuse, so it can share the discovery port
                    // with other sockets that do the same. The multicast TTL used for outgoing
                    // packets is set on the sender socket further down.
                    broadcaster_receiver_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

                    // Binds to the discovery port on all local addresses. The group membership is
                    // then added on the interface given by ip.
                    broadcaster_receiver_socket.Bind(receiveEndPoint);

                    MulticastOption mcastOption = new MulticastOption(IPAddress.Parse(multicast_group), mcastAddress);
                    broadcaster_receiver_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, mcastOption);

                    // Reads back the bound port, which is then passed by reference to BindPort for
                    // the sender socket.
                    myPort = ((IPEndPoint)broadcaster_receiver_socket.LocalEndPoint).Port;

                    bBroadCasterReady = true;
                }
                catch (SocketException ex)
                {
                    int error = ex.ErrorCode;

                    bBroadCasterReady = false;
                }

                // With &=, BindPort runs even when the receiver setup already failed, but
                // readiness stays false in that case.
                bBroadCasterReady &= NativeCommunication.BindPort(ref broadcaster_sender_socket, ref myPort, ip, 0, true);

                if (bBroadCasterReady)
                {
                    // The TTL is applied only to the sender socket, and only if both sockets were
                    // set up.
                    int mcastOptionTtl = (int)WCommon.CommonDef.MULTICASTTTL;

                    try
                    {
                        broadcaster_sender_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, mcastOptionTtl);
                    }
                    catch (SocketException ex)
                    {
                        int error = ex.ErrorCode;
                        bBroadCasterReady = false;
                    }
                }

                unicast_port = myPort;
            }

            if (bBroadCasterReady && broadcaster_receiver_socket != null && broadcaster_sender_socket!= null)
            {
                // Creates the events before starting any thread, because all three threads wait on
                // hStopEvent and Sender also waits on the two queue events.
                hStopEvent = new ManualResetEvent(false);

                if (hStopEvent != null)
                {
                    hDiscoveryEvent = new AutoResetEvent(false);
                    if (hDiscoveryEvent != null)
                    {
                        hMulticastCmdEvent = new AutoResetEvent(false);
                        if (hMulticastCmdEvent != null)
                        {
                            receiver_thread_multicast = new Thread(MulticastReceiverThread);
                            receiver_thread_unicast = new Thread(UnicastReceiverThread);

                            sender_thread = new Thread(SenderThread);

                            receiver_thread_multicast.Start(this);
                            receiver_thread_unicast.Start(this);

                            sender_thread.Start(this);

                            // Marks the instance as started, which is what lets Stop tear down
                            // these threads later.
                            bBroadCasterStarted = true;

                            return true;
                        }
                    }
                }
            }

			return false;
		}

		/// <summary>
		/// Does nothing and returns false unless Start completed. Otherwise it signals the threads
		/// to finish, gives each up to 5000 ms to join, and closes the three events.
		/// </summary>
		public bool Stop()
		{
			if(bBroadCasterStarted && hStopEvent != null)
			{
				// One set wakes all three threads: the receivers through their timed waits and
				// Sender through WaitAny index 0.
				hStopEvent.Set();

				receiver_thread_multicast.Join(5000);
				receiver_thread_unicast.Join(5000);
				sender_thread.Join(5000);

                receiver_thread_multicast = null;
                receiver_thread_unicast = null;
                sender_thread = null;

                // Resetting and closing happen only after the joins, so threads that finished in
                // time no longer touch the event.
                hStopEvent.Reset();
				hStopEvent.Close();
				hStopEvent = null;

                if (hDiscoveryEvent != null)
                    hDiscoveryEvent.Close();
                hDiscoveryEvent = null;

                if (hMulticastCmdEvent != null)
                    hMulticastCmdEvent.Close();
                hMulticastCmdEvent = null;

                bBroadCasterStarted = false;

                return true;
			}

			return false;
		}
	}
}
