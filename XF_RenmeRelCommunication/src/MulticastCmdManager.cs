/*
 * Carries multicast commands from the core to one or two broadcasters and, for check commands,
 * collects their replies. A worker thread started by the constructor drains the core queue
 * whenever NotifyMe signals it, wraps each command into a complete packet and pushes it onto the
 * broadcasters' outgoing queues. For a check command the same thread then blocks on the
 * broadcasters' reply events, copies replies into the command's receive buffer and pushes the
 * command back to the core as MulticastCmdAck. NotifyMe, called from outside the worker, signals
 * both the core event and the reply events.
 */
using System;
using System.Threading;
using XF_CoreShared;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using static XF_CoreCommon.CommonMsgWrapper;

namespace XF_RenmeRelCommunication
{
    public class MulticastCmdManager : QueueConsumer
    {

        private QueueReadAdapter<MulticastCmdEventMan> from_core_reader;
        private QueueWriteAdapter<MulticastCmdEventMan> to_core_writer;

        private Boolean bInit;
        private Thread hManager;
        private AutoResetEvent hStopEvent;
        private AutoResetEvent hCoreEvent;

        /// <summary>
        /// First entry of the broadcaster list, used for every command.
        /// </summary>
        private BroadcasterData bc;
        /// <summary>
        /// Second entry, present only when the list has two or more items; it is used only while
        /// its bEnable flag is set.
        /// </summary>
        private BroadcasterData bc_old;

        public MulticastCmdManager(QueueReadAdapter<MulticastCmdEventMan> reader, QueueWriteAdapter<MulticastCmdEventMan> writer, BroadcasterData[] _bc_list, int _n_bclist)
        {
            bInit = false;
            hManager = null;
            hCoreEvent = null;
            hStopEvent = null;
            bc = null;
            bc_old = null;

            // With an empty list no thread is started and bInit stays false, so Create returns
            // null.
            if (_n_bclist > 0)
            {
                bc = _bc_list[0];
                if (_n_bclist > 1)
                {
                    bc_old = _bc_list[1];
                }

                hCoreEvent = new AutoResetEvent(false);
                if (hCoreEvent != null)
                {
                    hStopEvent = new AutoResetEvent(false);
                    if (hStopEvent != null)
                    {
                        this.from_core_reader = reader;
                        this.to_core_writer = writer;
                        hManager = new Thread(new ParameterizedThreadStart(Manager));
                        if (hManager != null)
                        {
                            hManager.Start(this);
                            bInit = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the stop event and joins the worker, which posts MulticastCmdThreadEnd on its way
        /// out, before both events are closed.
        /// </summary>
        ~MulticastCmdManager()
        {
            if (hStopEvent != null && hManager != null)
            {
                hStopEvent.Set();
                hManager.Join();
            }

            if (hCoreEvent != null) hCoreEvent.Close(); hCoreEvent = null;
            if (hStopEvent != null) hStopEvent.Close(); hStopEvent = null;

            hManager = null;
        }

        /// <summary>
        /// Returns null when the constructor did not start the worker, for example when n_bclist is
        /// 0.
        /// </summary>
        public static MulticastCmdManager Create(QueueReadAdapter<MulticastCmdEventMan> reader, QueueWriteAdapter<MulticastCmdEventMan> writer, BroadcasterData [] bc_list, int n_bclist)
        {
            Boolean bCreate = false;
            MulticastCmdManager hManager = null;
            hManager = new MulticastCmdManager(reader, writer, bc_list, n_bclist);
            if (hManager != null)
            {
                bCreate = hManager.bInit;
            }

            if (!bCreate)
            {
                if (hManager != null)
                {
                    hManager = null;
                }
            }

            return hManager;
        }

        /// <summary>
        /// Routes a queue token to the event of the thread waiting on it. The core queue wakes
        /// Process, and a broadcaster's reply queue wakes the wait inside HandleMulticastCmdEvent.
        /// A disabled broadcaster's replies raise no event.
        /// </summary>
        public override void NotifyMe(String token)
        {
            if (from_core_reader.IsMyToken(token))
            {
                this.hCoreEvent.Set();
            }

            if (bc != null && bc.bEnable && bc.queue_multicastcmd_from_bc_reader.IsMyToken(token))
            {
                bc.hEvent.Set();
            }

            if (bc_old != null && bc_old.bEnable && bc_old.queue_multicastcmd_from_bc_reader.IsMyToken(token))
            {
                bc_old.hEvent.Set();
            }
        }

        private void Manager(Object pParam)
        {
            MulticastCmdManager hManager = (MulticastCmdManager)(pParam);
            if (hManager == null)
            {
                return;
            }

            hManager.Process();
        }

        private Boolean Process()
        {
            const int Nwaitobjs = 2;
            WaitHandle[] hWaitObjs = new WaitHandle[Nwaitobjs] {hStopEvent, hCoreEvent};
            int Nobjs = hWaitObjs.Length;

            // WaitAny takes milliseconds, so the loop wakes every 100 ms; the timeout branch does
            // nothing.
            int timeout_wait_sec = 100;

            Boolean bDone = false;

            while (!bDone)
            {
                int dwWait = WaitHandle.WaitAny(hWaitObjs, timeout_wait_sec);
                if (dwWait == 0)  // Quit
                {
                    bDone = true; 
                    break; 
                }
                else if (dwWait == 1) // Command	
                {
                    while (!from_core_reader.IsEmpty())
                    {
                        MulticastCmdEventMan evt = null;
                        if (from_core_reader.Pop(out evt))
                        {
                            this.HandleMulticastCmdEvent(ref evt);
                            // Check commands are turned into MulticastCmdAck and pushed back to
                            // the core as the same object. Clearing them here would wipe the reply
                            // the core reads.
                            if (evt.type != MulticastCmdEventType.MulticastCmdAck && evt.type != MulticastCmdEventType.MulticastCmdAck_brcast)
                                XF_CoreShared.MulticastCmdEventMan.ClearMulticastCmdEvent(ref evt);
                        }

                        if (hStopEvent.WaitOne(0))
                        {
                            bDone = true;
                            break;
                        }
                    }
                    
                }
                else{
                    
                }
            }

            // Tells the core that the worker has left its loop.
            NotifyEvent(MulticastCmdEventType.MulticastCmdThreadEnd, 0);

            return false;
        }

        private void HandleBroadCasterEvent(ref MulticastMsgMan pkt)
        {
        }

        /// <summary>
        /// Runs on the worker thread and blocks it: while it waits for replies to a check command,
        /// no other core command is handled.
        /// </summary>
        private void HandleMulticastCmdEvent(ref MulticastCmdEventMan evt)
        {
            if (evt.type == MulticastCmdEventType.MulticastCmdCheck)
            {
                EnqueueUDPMessage(evt.blockmsg.sndmsg.msg.data, evt.blockmsg.sndmsg.msg.len, evt.blockmsg.sndmsg.unicast_addr, evt.blockmsg.sndmsg.protocol_type);

                int timeout = (int)evt.blockmsg.sndmsg.timeout;

                WaitHandle[] hWaitObjs = null;

                if (bc_old != null && bc_old.bEnable)
                {
                    // Index 0 is always the first broadcaster and index 1 the second, matching the
                    // err tests below.
                    hWaitObjs = new WaitHandle[2] { bc.hEvent, bc_old.hEvent };
                }
                else
                {
                    hWaitObjs = new WaitHandle[1] { bc.hEvent };
                }

                Boolean bFinished = false;

                while (!bFinished)
                {
                    // The timeout restarts on every wake, so the total wait can exceed it while
                    // replies keep arriving that do not start with PC_ADDRESS.
                    int err = WaitHandle.WaitAny(hWaitObjs, timeout);
                    if (err == 0)
                    {
                        MulticastMsgMan msg_ = null;

                        while (!bFinished && bc.queue_multicastcmd_from_bc_reader.Pop(out msg_))
                        {
                            // Copies at most the shorter of the two lengths, and each reply
                            // overwrites the previous one in the receive buffer.
                            Array.Copy(msg_.msg.data, evt.blockmsg.rcvmsg.msg.data, Math.Min(msg_.msg.len, evt.blockmsg.rcvmsg.msg.len));
                            XF_CoreShared.MulticastMsgMan.ClearMulticastMsg(ref msg_);

                            // Only a reply starting with PC_ADDRESS ends the wait. For example,
                            // with two replies where only the second starts with PC_ADDRESS, the
                            // buffer ends up holding the second.
                            if (evt.blockmsg.rcvmsg.msg.data[0] == Addresses.PC_ADDRESS)
                            {
                                bFinished = true;
                            }
                        }
                    }
                    else if (err == 1)
                    {
                        MulticastMsgMan msg_old = null;

                        while (!bFinished && bc_old.queue_multicastcmd_from_bc_reader.Pop(out msg_old))
                        {
                            Array.Copy(msg_old.msg.data, evt.blockmsg.rcvmsg.msg.data, Math.Min(msg_old.msg.len, evt.blockmsg.rcvmsg.msg.len));
                            XF_CoreShared.MulticastMsgMan.ClearMulticastMsg(ref msg_old);

                            if (evt.blockmsg.rcvmsg.msg.data[0] == Addresses.PC_ADDRESS)
                            {
                                bFinished = true;
                            }
                        }
                    }
                    else
                    {
                        // On timeout the error code is set, and the buffer keeps whatever the last
                        // copied reply left there, if any.
                        evt.blockmsg.rcvmsg.err = (int)ErrorLog.WaitobjTimeout;
                        bFinished = true;
                    }
                }

                // Reusing the command object hands its receive buffer and error code back to the
                // core.
                evt.type = MulticastCmdEventType.MulticastCmdAck;
                to_core_writer.Push(evt);
                // Called after every check or send command on the first broadcaster and, when it
                // is enabled, on the second.
                bc.obj.DisposMulticastCmdQueueHandle();

                if (bc_old != null && bc_old.bEnable)
                    bc_old.obj.DisposMulticastCmdQueueHandle();
            }
            else if (evt.type == MulticastCmdEventType.MulticastCmdSend)
            {
                EnqueueUDPMessage(evt.blockmsg.sndmsg.msg.data, evt.blockmsg.sndmsg.msg.len, evt.blockmsg.sndmsg.unicast_addr, evt.blockmsg.sndmsg.protocol_type);
                bc.obj.DisposMulticastCmdQueueHandle();
                if (bc_old != null && bc_old.bEnable)
                    bc_old.obj.DisposMulticastCmdQueueHandle();
            }
        }

        private void NotifyEvent(MulticastCmdEventType event_type, int wParam)
        {
            MulticastCmdEventMan event_ = new MulticastCmdEventMan();
            event_.type = event_type;
            to_core_writer.Push(event_);
        }

        /// <summary>
        /// Returns Nullpointer for missing or empty data and Success otherwise; the callers in this
        /// class ignore the result.
        /// </summary>
        private int EnqueueUDPMessage(Byte[] send_data, int len_send, UInt32 unicast_addr, ProtocolType proto_type)
        {
            if (send_data == null || len_send == 0) return (int)XF_CoreCommon.WCommon.ErrorLog.Nullpointer;

            Byte[] data = null;
            // Wraps the payload into a full packet with BROADCAST_ADDRESS and PC_ADDRESS as its
            // address bytes; data receives the packet and len its length.
            int len = XF_CoreCommon.CommonMsgWrapper.MsgFactoryWrap.CreateCompleteMessagePacket(
                    (Byte)Addresses.BROADCAST_ADDRESS, (Byte)Addresses.PC_ADDRESS, send_data, len_send, 0, true, proto_type, out data);

            MulticastMsgMan msg_ = new MulticastMsgMan();
            msg_.msg.data = new Byte[len];
            Array.Copy(data, msg_.msg.data, len);
            msg_.msg.len = len;

            msg_.unicast_addr = unicast_addr;

            /* Internel Command */
            bc.queue_multicastcmd_from_bc.Clear();
            // Old replies are discarded and the reply event is reset just before the push, so a
            // following check only sees replies that arrive after this packet was queued.
            bc.hEvent.Reset();
            bc.queue_multicastcmd_to_bc_writer.Push(msg_);

            // The second broadcaster receives only packets with unicast_addr 0, and it gets its
            // own copy of the bytes.
            if (bc_old != null && bc_old.bEnable && unicast_addr == 0)
            {
                MulticastMsgMan msg_old = new MulticastMsgMan();
                msg_old.msg.data = new Byte[len];
                Array.Copy(data, msg_old.msg.data, len);
                msg_old.msg.len = len;

                msg_old.unicast_addr = unicast_addr;

                /* Internel Command */
                bc_old.queue_multicastcmd_from_bc.Clear();
                bc_old.hEvent.Reset();
                bc_old.queue_multicastcmd_to_bc_writer.Push(msg_old);
            }

            data = null;

            // For check-alive packets, the 8 bytes after the opcode are logged as a sequence
            // number truncated to Int32, so send_data must then hold at least 9 bytes. Other
            // packets log -1.
            if (send_data[0] == (Byte)Broadcast.BROADCAST_CHECKALIVE) // 0xC2
            {
                UInt64 seq = System.BitConverter.ToUInt64(send_data, 1);

                XF_CoreShared.LogManager.Instance.Log((UInt32)send_data[0], (Int32)seq, 0, (Byte)Addresses.NO_ADDRESS, 0, null, 0, null);
            }
            else
            {
                XF_CoreShared.LogManager.Instance.Log((UInt32)send_data[0], -1, 0, (Byte)Addresses.NO_ADDRESS, 0, null, 0, null);
            }

            return ((int)XF_CoreCommon.WCommon.ErrorLog.Success);
        }
    }
}
