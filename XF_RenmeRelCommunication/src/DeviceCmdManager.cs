/*
 * Runs a worker thread that takes DeviceCmdEventMan commands from a core queue, carries them out
 * against one device over a TCP socket, and pushes result and progress events back through a
 * writer queue. The constructor starts the thread and NotifyMe wakes it. Process then loops on a
 * stop event and the core event with a 1 ms timeout, handing queued commands to HandleCoreEvent
 * and, after enough idle time, sending a real-time info request as a keepalive or fabricating one
 * in mock mode. Every device exchange is built as a ProtoDataItemMan and goes through
 * SendGenericMessage, which splits it into packets, exchanges acknowledgements, checks headers and
 * checksums, and retries. Fields such as socket_tcp, isStreaming, async_flag and kaParams are read
 * and written by these methods on the worker thread, so commands and keepalives run one after
 * another and a long operation delays the next keepalive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using XF_CoreShared;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using GetRTBlockInfoMan = XF_CoreCommon.GetRTBlockInfoMan;
using RenmeRel.Messages;
using ProtocolType = XF_CoreCommon.ProtocolType;
using GetRTInfoMan = XF_CoreCommon.GetRTInfoMan;
using SendRecordType = XF_CoreCommon.SendRecordType;

namespace XF_RenmeRelCommunication
{
    /// <summary>
    /// Queue consumer for the device link: the queue side calls NotifyMe, and all device work
    /// happens on the thread started in the constructor.
    /// </summary>
    public class DeviceCmdManager : QueueConsumer
    {
        /// <summary>
        /// Opaque handle given by the creator. It is copied into kaParams.hRef and stamped on every
        /// real-time info and firmware progress event so the core can tell which device they belong
        /// to.
        /// </summary>
        public IntPtr handle_ref;

        // TCP
        private Thread hManager;
        /// <summary>
        /// Tells the worker loop to end; the finalizer sets it. SendGenericMessage also polls it
        /// while waiting for a reply, and sets it again after consuming it so that Process still
        /// sees the stop request.
        /// </summary>
        private AutoResetEvent hStopEvent;
        /// <summary>
        /// Set by NotifyMe when the command queue has data. Because it is auto-reset, several
        /// notifications before the worker wakes collapse into one, which is why Process drains the
        /// whole queue on each wake.
        /// </summary>
        private AutoResetEvent hCoreEvent;

        /// <summary>
        /// Command source, popped on the worker thread in Process.
        /// </summary>
        private QueueReadAdapter<DeviceCmdEventMan> from_core_reader;
        /// <summary>
        /// Destination of every reply, progress and real-time event produced here.
        /// </summary>
        private QueueWriteAdapter<DeviceCmdEventMan> to_core_writer;

        /// <summary>
        /// True only once both events exist and the worker thread has started; Create returns null
        /// while it stays false.
        /// </summary>
        private bool bInit;

        /// <summary>
        /// Current device connection, null when disconnected. SendGenericMessage refuses to send
        /// without it, and Process sends real keepalive requests only while it is set.
        /// </summary>
        private Socket socket_tcp;
        /// <summary>
        /// Keeps the last socket produced by Connect even after Disconnect clears socket_tcp, so
        /// the closing log entry in Process can report its handle.
        /// </summary>
        private Socket socket_tcp_forlog;
        /// <summary>
        /// Address and port of the last successful Connect. Connect zeroes them at its start and
        /// fills them only on success; Restart uses them for its subnet check and to reconnect.
        /// </summary>
        private byte[] deviceIP;
        private uint devicePort;

        private const bool TIMESTAMP_COMMUNICATION = false;
        private const bool DEBUG = true;
        private const bool DEBUG_WR = false;

        // ASYNC PARAMS
        public AsyncFlagMan async_flag;
        
        /// <summary>
        /// Streaming state from the last keepalive reply: -1 before any reply, then 1 or 0 from
        /// bStreaming. SendBlock pauses streaming whenever this is not 0, so the unknown state
        /// counts as streaming, while SendCurrLiveMem restarts streaming only when it is exactly 1.
        /// </summary>
        private int isStreaming;

        //MOCKS
        private const int RAND_MAX = 32767;

        // KeepAlive Msg params
        KeepAliveMsgParamsMan kaParams;
        /// <summary>
        /// Set and cleared by the DisableKeepAlive and EnableKeepAlive commands; while set, idle
        /// ticks are still counted but no keepalive goes out.
        /// </summary>
        private bool bDisableKeepAlive;
        /// <summary>
        /// Scratch buffer that SendGenericMessage fills with any stale bytes waiting on the socket
        /// before each send; its contents are then discarded.
        /// </summary>
        private byte[] tempbuffer;


        /// <summary>
        /// Sets up the initial state, creates both events, stores the queues and starts the worker
        /// thread with this instance as its parameter. The thread may begin running Process before
        /// bInit is set; only Create reads bInit.
        /// </summary>
        public DeviceCmdManager(IntPtr hRef, QueueReadAdapter<DeviceCmdEventMan> reader, QueueWriteAdapter<DeviceCmdEventMan> writer)
        {
            #region init
            hCoreEvent = null;
            hManager = null;
            hStopEvent = null;
            bInit = false;
            socket_tcp = null;
            socket_tcp_forlog = null;
            isStreaming = -1;
            deviceIP = new byte[4];
            devicePort = 0;
            kaParams = new KeepAliveMsgParamsMan();
            handle_ref = hRef;
            kaParams.hRef = handle_ref;
            async_flag = new AsyncFlagMan();
            tempbuffer = new byte[WCommon.CommonDef.NOS_COMM_MAXLEN_HL * 4];
            #endregion
            hCoreEvent = new AutoResetEvent(false);
            if (hCoreEvent != null)
            {
                hStopEvent = new AutoResetEvent(false);
                if (hStopEvent != null)
                {
                    from_core_reader = reader;
                    to_core_writer = writer;

                    // Manager receives this instance through the thread start parameter and runs
                    // Process until a stop is signalled.
                    hManager = new Thread(Manager);
                    if (hManager != null)
                    {
                        hManager.Start(this);
                        bInit = true;
                    }
                }
            }
        }
        /// <summary>
        /// Finalizer: closes the socket, signals the worker to stop and waits for it with Join, so
        /// Process has logged the close and pushed StopComponent before the events are closed.
        /// </summary>
        ~DeviceCmdManager()
        {
            Disconnect();
            if (hStopEvent != null && hManager != null)
            {
                hStopEvent.Set();
                hManager.Join();
            }

            if (hCoreEvent != null)
                hCoreEvent.Close();
            hCoreEvent = null;
            if (hStopEvent != null)
                hStopEvent.Close();
            hStopEvent = null;
            hManager = null;

        }

        /// <summary>
        /// Factory that constructs the manager and returns it only if bInit was set; otherwise it
        /// returns null.
        /// </summary>
        public static DeviceCmdManager Create(IntPtr hRef, QueueReadAdapter<DeviceCmdEventMan> reader, QueueWriteAdapter<DeviceCmdEventMan> writer)
        {
            bool r = false;
            DeviceCmdManager ptr = null;

            ptr = new DeviceCmdManager(hRef, reader, writer);

            if (ptr != null)
            {
                r = ptr.bInit;
            }
            if (!r && ptr != null)
            {
                ptr = null;
            }
            return ptr;
        }

        #region QueueConsumerInterface
        /// <summary>
        /// Called with the token of a queue that received data. Only a token that from_core_reader
        /// accepts wakes the worker; any other token is ignored.
        /// </summary>
        public override void NotifyMe(string queue_token)
        {
            if (from_core_reader.IsMyToken(queue_token))
            {
                hCoreEvent.Set();
            }
        }
        #endregion

        /// <summary>
        /// Thread entry point: casts the start parameter back to the manager and runs its loop. A
        /// null parameter ends the thread at once.
        /// </summary>
        private void Manager(object pParam)
        {
            DeviceCmdManager ptr = (DeviceCmdManager)pParam;
            if (ptr == null) return;

            ptr.Process();
        }

        /// <summary>
        /// Worker loop. Each pass waits up to 1 ms on the stop and core events: stop ends the loop,
        /// a core event drains the command queue, and a timeout counts one idle tick. After
        /// keepalive_ticks idle ticks it picks a real-time info type, then either fabricates a
        /// result in mock mode or asks the device, and pushes an UpdateRealTime event to the core.
        /// It is unsafe because the errlog and rcv_protocol_type locals are passed to
        /// SendGenericMessage by address. It always returns false.
        /// </summary>
        private unsafe bool Process()
        {
            // Order matters here: WaitAny reports the lowest signalled index, so a pending stop
            // wins over pending commands.
            WaitHandle[] waits = new WaitHandle[2] { hStopEvent, hCoreEvent };
            // Counters kept for the whole loop: cnt_keepalive counts idle ticks, cnt_result counts
            // requests since the last amplifier sweep ended, cpu_sent counts requests since the
            // last CPU request, cpu_page picks the CPU page, and seqnum numbers keepalive
            // messages.
            int cnt_keepalive = 0;
            bool ampi_monitor = false;
            int cpu_page = 0;
            int cpu_sent = 0;
            int cnt_result = 0;
            long seqnum = 0;
            // Weight of the previous value in the mock smoothing. Each new mock value is 0.9 times
            // the previous one plus 0.1 times a fresh random sample; the vu arrays and temp1 hold
            // those previous values between keepalives.
            double smoothCoeff = 0.9;
            byte temp1 = 0;
            double[] vu1 = new double[CommonDef.NUMCHDSP_MAX_HL];
            double[] vu2 = new double[CommonDef.NUMCHDSP_MAX_HL];
            double[] vu3 = new double[CommonDef.NUMCHDSP_MAX_HL];
            double[] vu4 = new double[CommonDef.NUMCHDSP_MAX_HL];
            double[] vu7 = new double[CommonDef.NUMCHDSP_MAX_HL];
            double[] vu8 = new double[CommonDef.NUMCHDSP_MAX_HL];
            byte[] vu5 = new byte[CommonDef.NUMCHDSP_MAX_HL];
            byte[] vu6 = new byte[CommonDef.NUMCHDSP_MAX_HL];
            bool stop_process = false;
            while (!stop_process)
            {
                // Recomputed on every pass so a new kaParams.timer takes effect at once, with a
                // floor of 5 ticks. With timer 0 a keepalive goes out after 5 idle ticks; with
                // timer 200, after 200. Each tick is one timed-out 1 ms wait, so the interval is
                // at least that many milliseconds of idle waiting.
                int keepalive_ticks = (int)System.Math.Max(5, kaParams.timer);

                int timeout = 1;
                switch (WaitHandle.WaitAny(waits, timeout))
                {
                    #region stop
                    // Stop requested: leave the loop and fall through to the closing log and the
                    // StopComponent event.
                    case 0:
                        cnt_keepalive = 0;
                        stop_process = true;
                        break;
                    #endregion
                    #region coreevent
                    // Resetting the idle counter means a keepalive goes out only after
                    // keepalive_ticks quiet ticks following the last command.
                    case 1:
                        cnt_keepalive = 0;
                        // Drains everything queued, so commands that arrived during a long
                        // operation are all handled on this wake.
                        while (!from_core_reader.IsEmpty())
                        {
                            DeviceCmdEventMan data = null;
                            if (from_core_reader.Pop(out data))
                            {
                                HandleCoreEvent(ref data);
                                DeviceCmdEventMan.ClearDeviceCmdEvent(ref data);
                            }

                            // Checked between commands so a long queue does not delay shutdown.
                            // WaitOne(0) consumes the auto-reset signal, which does no harm
                            // because stop_process is set right here.
                            if (hStopEvent.WaitOne(0))
                            {
                                stop_process = true;
                                break;
                            }
                        }
                        break;
                    #endregion
                    #region keepalive
                    // 258 is WaitHandle.WaitTimeout; every result other than 0 and 1 is treated as
                    // an idle tick.
                    case 258:                       
                    default:
                        cnt_keepalive++;
                        if (cnt_keepalive >= keepalive_ticks)
                        {
                            cnt_keepalive = 0;
                            // No keepalive in infinite-timeout mode, while kaParams.FWrev is 0, or
                            // while keepalives are disabled by command.
                            if (AdminSettingsManager.Instance.InfiniteTimeout == false && kaParams.FWrev > 0 &&
                                !bDisableKeepAlive)
                            {
                                // VU meter is the default request. Bootloader firmware gets a
                                // plain KeepAlive request instead, though the amplifier and CPU
                                // branches below can still replace either one.
                                GetRTInfoMan rtinfo = WCommon.GetRTInfoMan.VUMeter;
                                if (kaParams.FWtype == FWType.Bootloader)
                                    rtinfo = WCommon.GetRTInfoMan.KeepAlive;
                                // Amplifier monitor requests take precedence. They go out while a
                                // multi-page sweep is in progress, or once cnt_result has reached
                                // amplimonitor_freq. With amplimonitor_freq 10 and a single page,
                                // every tenth request is an amplifier request, because the counter
                                // is reset on that request and then counts it too.
                                if ((ampi_monitor || (kaParams.uiparams.amplimonitor_freq > 0 && cnt_result >= kaParams.uiparams.amplimonitor_freq)))
                                {
                                    rtinfo = WCommon.GetRTInfoMan.AmpliMonitor;
                                    // More channels than one request covers: page through them
                                    // with ch0_meter, starting at 0 and stepping by
                                    // NUMCHDSP_MAX_HL on each tick until it passes numCh. The
                                    // request that passes it still goes out as an amplifier
                                    // request for page 0, and it ends the sweep by clearing
                                    // ampi_monitor and cnt_result.
                                    if (kaParams.uiparams.numCh > WCommon.CommonDef.NUMCHDSP_MAX_HL)
                                    {
                                        if (!ampi_monitor)
                                        {
                                            kaParams.uiparams.ch0_meter = 0;
                                            ampi_monitor = true;
                                        }
                                        else
                                            kaParams.uiparams.ch0_meter += WCommon.CommonDef.NUMCHDSP_MAX_HL;
                                        if (kaParams.uiparams.ch0_meter > kaParams.uiparams.numCh)
                                        {
                                            ampi_monitor = false;
                                            kaParams.uiparams.ch0_meter = 0;
                                            cnt_result = 0;
                                        }
                                    }
                                    else
                                    {
                                        // All channels fit in one request, so a single amplifier
                                        // request completes the sweep.
                                        ampi_monitor = false;
                                        kaParams.uiparams.ch0_meter = 0;
                                        cnt_result = 0;
                                    }
                                }
                                else if (kaParams.uiparams.cpumonitor_freq > 0 && cpu_sent >= kaParams.uiparams.cpumonitor_freq)
                                {
                                    rtinfo = WCommon.GetRTInfoMan.CPULoad;
                                    cpu_sent = 0;
                                    if (cpu_page >= kaParams.uiparams.cpumonitor_numpag)
                                        cpu_page = 0;
                                    kaParams.uiparams.ch0_cpu = cpu_page * 8;
                                }
                                // Plain VU meter requests also step ch0_meter one page at a time
                                // when the channels span several requests, wrapping to 0 once it
                                // passes numCh.
                                if (kaParams.uiparams.numCh > WCommon.CommonDef.NUMCHDSP_MAX_HL && rtinfo == WCommon.GetRTInfoMan.VUMeter)
                                {
                                    kaParams.uiparams.ch0_meter += WCommon.CommonDef.NUMCHDSP_MAX_HL;
                                    if (kaParams.uiparams.ch0_meter > kaParams.uiparams.numCh)
                                        kaParams.uiparams.ch0_meter = 0;
                                }

                                // Mock mode: no device traffic. A RealTimeInfoMan is filled with
                                // smoothed random values shaped like the requested type and pushed
                                // to the core as if the device had answered. This branch does not
                                // need a socket.
                                if (MockManager.Instance.IsLoaded)
                                {
                                    double smooth = 0;
                                    RealTimeInfoMan rtInfo = new RealTimeInfoMan();
                                    rtInfo.rthRef = handle_ref;
                                    rtInfo.block_ref = kaParams.uiparams.block_ref;
                                    rtInfo.bBusyInfo = true;
                                    rtInfo.bStreaming = true;
                                    rtInfo.bSPDIF_datapresent = true;
                                    rtInfo.bIdentify = false;
                                    rtInfo.bBTConnected = false;
                                    rtInfo.bBTVisible = false;
                                    rtInfo.input_ref = 0;
                                    rtInfo.output_ref = 0;
                                    rtInfo.bRTA1_DCneg = false;
                                    rtInfo.bRTA2_DCneg = false;

                                    // rand.Next(0, RAND_MAX) returns values below RAND_MAX, so
                                    // each ratio below lies in [0, 1).
                                    System.Random rand = new System.Random();
                                    // Temperature sample between 50 and 70, smoothed and truncated
                                    // to a byte. Starting from temp1 0 with a sample of 60, the
                                    // first value is 6; the next is 0.9*6+6 = 11.4, stored as 11.
                                    smooth = 50 + 20 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                    rtInfo.curr_temp = (byte)(smoothCoeff * temp1 + (1 - smoothCoeff) * smooth);
                                    temp1 = rtInfo.curr_temp;

                                    if (rtinfo == WCommon.GetRTInfoMan.VUMeter)
                                    {
                                        #region vumeter
                                        // For each channel, two levels between -70 and 0 are
                                        // smoothed. A level of -3 or more sets that channel's bit
                                        // in flag1 or flag2, bit i%8 of byte i/8, so channel 10
                                        // adds 4 to byte 1. The levels are then mapped by
                                        // *10+1023, so -3 becomes 993 and 0 becomes 1023; the
                                        // history arrays keep the unmapped values.
                                        for (int i = 0; i < CommonDef.NUMCHDSP_MAX_HL; i++)
                                        {
                                            smooth = -70 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu1[i] = smoothCoeff * vu1[i] + (1 - smoothCoeff) * smooth;
                                            vu1[i] = rtInfo.vu1[i];
                                            smooth = -70 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu2[i] = smoothCoeff * vu2[i] + (1 - smoothCoeff) * smooth;
                                            vu2[i] = rtInfo.vu2[i];
                                            if (rtInfo.vu1[i] >= -3)
                                            {
                                                rtInfo.flag1[i / 8] += (byte)(1 << (i % 8));
                                            }
                                            if (rtInfo.vu2[i] >= -3)
                                            {
                                                rtInfo.flag2[i / 8] += (byte)(1 << (i % 8));
                                            }
                                            rtInfo.vu1[i] = rtInfo.vu1[i] * 10 + 1023;
                                            rtInfo.vu2[i] = rtInfo.vu2[i] * 10 + 1023;

                                            // vu3 and vu4 are drawn from a second Random created
                                            // for each channel, then smoothed and mapped the same
                                            // way.
                                            System.Random rand2 = new System.Random();
                                            smooth = -30 * (rand2.Next() / (double)RAND_MAX);
                                            rtInfo.vu3[i] = smoothCoeff * vu3[i] + (1 - smoothCoeff) * smooth;
                                            vu3[i] = rtInfo.vu3[i];
                                            smooth = -30 * (rand2.Next() / (double)RAND_MAX);
                                            rtInfo.vu4[i] = smoothCoeff * vu4[i] + (1 - smoothCoeff) * smooth;
                                            vu4[i] = rtInfo.vu4[i];
                                            rtInfo.vu3[i] = rtInfo.vu3[i] * 10 + 1023;
                                            rtInfo.vu4[i] = rtInfo.vu4[i] * 10 + 1023;
                                        }
                                        // For limiter blocks, vu3 and vu4 are recomputed from
                                        // samples already in the mapped range, 823 to 1023 and 323
                                        // to 1023, replacing the values above. Compressor blocks
                                        // use samples from 0 to 1 for both, and dynamic EQ blocks
                                        // for vu3 only.
                                        if (kaParams.uiparams.block_ref == GetRTBlockInfoMan.Limiter)
                                        {
                                            for (int i = 0; i < CommonDef.NUMCHDSP_MAX_HL; i++)
                                            {
                                                smooth = -200 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX) + 1023;
                                                rtInfo.vu3[i] = smoothCoeff * vu3[i] + (1 - smoothCoeff) * smooth;
                                                vu3[i] = rtInfo.vu3[i];
                                            }
                                            for (int i = 0; i < CommonDef.NUMCHDSP_MAX_HL; i++)
                                            {
                                                smooth = -700 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX) + 1023;
                                                rtInfo.vu4[i] = smoothCoeff * vu4[i] + (1 - smoothCoeff) * smooth;
                                                vu4[i] = rtInfo.vu4[i];
                                            }
                                        }
                                        else if (kaParams.uiparams.block_ref == GetRTBlockInfoMan.Compressor)
                                        {
                                            for (int i = 0; i < CommonDef.NUMCHDSP_MAX_HL; i++)
                                            {
                                                smooth = 1 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                                rtInfo.vu3[i] = smoothCoeff * vu3[i] + (1 - smoothCoeff) * smooth;
                                                vu3[i] = rtInfo.vu3[i];
                                            }
                                            for (int i = 0; i < CommonDef.NUMCHDSP_MAX_HL; i++)
                                            {
                                                smooth = 1 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                                rtInfo.vu4[i] = smoothCoeff * vu4[i] + (1 - smoothCoeff) * smooth;
                                                vu4[i] = rtInfo.vu4[i];
                                            }

                                        }
                                        else if (kaParams.uiparams.block_ref == GetRTBlockInfoMan.DynEQ)
                                        {
                                            for (int i = 0; i < CommonDef.NUMCHDSP_MAX_HL; i++)
                                            {
                                                smooth = 1 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                                rtInfo.vu3[i] = smoothCoeff * vu3[i] + (1 - smoothCoeff) * smooth;
                                                vu3[i] = rtInfo.vu3[i];
                                            }
                                        }
                                        // debugvar entries get whole numbers from 0 to 99, and
                                        // bIdentEnd is set on roughly one mock VU result in ten.
                                        smooth = 100 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                        rtInfo.debugvar[0] = (uint)smooth;
                                        smooth = 100 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                        rtInfo.debugvar[1] = (uint)smooth;
                                        if (((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX) > 0.9)
                                        {
                                            rtInfo.bIdentEnd = true;
                                        }

                                        #endregion
                                    }
                                    else if (rtinfo == WCommon.GetRTInfoMan.CPULoad)
                                    {
                                        #region cpuload
                                        for (int i = 0; i < CommonDef.NUMCHDSP_MAX_HL; i++)
                                        {
                                            smooth = 100 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu1[i] = smoothCoeff * vu1[i] + (1 - smoothCoeff) * smooth;
                                            vu1[i] = rtInfo.vu1[i];
                                            smooth = 100 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu2[i] = smoothCoeff * vu2[i] + (1 - smoothCoeff) * smooth;
                                            vu2[i] = rtInfo.vu2[i];
                                            smooth = 100 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu3[i] = smoothCoeff * vu3[i] + (1 - smoothCoeff) * smooth;
                                            vu3[i] = rtInfo.vu3[i];
                                            smooth = 100 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu4[i] = smoothCoeff * vu4[i] + (1 - smoothCoeff) * smooth;
                                            vu4[i] = rtInfo.vu4[i];
                                            smooth = 100 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu7[i] = smoothCoeff * vu7[i] + (1 - smoothCoeff) * smooth;
                                            vu7[i] = rtInfo.vu7[i];
                                            smooth = 100 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu8[i] = smoothCoeff * vu8[i] + (1 - smoothCoeff) * smooth;
                                            vu8[i] = rtInfo.vu8[i];
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        #region rtinfo
                                        for (int i = 0; i < CommonDef.NUMCHDSP_MAX; i++)
                                        {
                                            smooth = 30000 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu1[i] = smoothCoeff * vu1[i] + (1 - smoothCoeff) * smooth;
                                            vu1[i] = rtInfo.vu1[i];
                                            smooth = 30000 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu2[i] = smoothCoeff * vu2[i] + (1 - smoothCoeff) * smooth;
                                            vu2[i] = rtInfo.vu2[i];

                                            smooth = 30 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX) + 20;
                                            rtInfo.vu3[i] = smoothCoeff * vu3[i] + (1 - smoothCoeff) * smooth;
                                            vu3[i] = rtInfo.vu3[i];
                                            smooth = -200 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX) + 1023;
                                            rtInfo.vu4[i] = smoothCoeff * vu4[i] + (1 - smoothCoeff) * smooth;
                                            vu4[i] = rtInfo.vu4[i];

                                            bool test = ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX) > 0.5;
                                            rtInfo.flag1[i / 8] += (byte)(((test) ? 1 : 0) << (i % 8));
                                            test = ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX) > 0.5;
                                            rtInfo.flag1[i / 8] += (byte)(((test) ? 1 : 0) << (i % 8));
                                            test = ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX) > 0.5;
                                            rtInfo.flag1[i / 8] += (byte)(((test) ? 1 : 0) << (i % 8));
                                            test = ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX) > 0.5;
                                            rtInfo.flag1[i / 8] += (byte)(((test) ? 1 : 0) << (i % 8));
                                        }
                                        // Byte values from 50 to 70 in vu5 and from 0 to 100 in
                                        // vu6, smoothed like the rest.
                                        for (int i = 0; i < CommonDef.NUMCHDSP_MAX; i++)
                                        {
                                            smooth = 50 + 20 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu5[i] = (byte)(smoothCoeff * vu5[i] + (1 - smoothCoeff) * smooth);
                                            vu5[i] = rtInfo.vu5[i];
                                            smooth = 100 * ((double)rand.Next(0, RAND_MAX) / (double)RAND_MAX);
                                            rtInfo.vu6[i] = (byte)(smoothCoeff * vu6[i] + (1 - smoothCoeff) * smooth);
                                            vu6[i] = rtInfo.vu6[i];
                                        }
                                        #endregion
                                    }

                                    // The counters advance exactly as after a real request, so
                                    // amplifier and CPU scheduling behaves the same in mock mode.
                                    cnt_result++;
                                    cpu_sent++;
                                    if (rtinfo == WCommon.GetRTInfoMan.CPULoad)
                                        cpu_page++;
                                    rtInfo.rthRef = handle_ref;
                                    rtInfo.err = (int)WCommon.ErrorLog.Success;
                                    rtInfo.info_type = rtinfo;
                                    rtInfo.block_ref = kaParams.uiparams.block_ref;
                                    rtInfo.ch_ref = (rtinfo == WCommon.GetRTInfoMan.CPULoad) ? kaParams.uiparams.ch0_cpu : kaParams.uiparams.ch0_meter;



                                    System.Threading.Thread.Sleep(1);
                                    DeviceCmdEventMan e = new DeviceCmdEventMan();
                                    e.type = DeviceCmdEventType.UpdateRealTime;
                                    e.rtInfo.Copy(rtInfo);
                                    to_core_writer.Push(e);
                                }
                                else if (socket_tcp != null)
                                {
                                    int errlog = (int)WCommon.ErrorLog.Success;
                                    ProtocolType rcv_protocol_type = ProtocolTypeMan.Standard;

                                    byte[] snd_msg = null;
                                    int snd_len = 0;
                                    int rcv_len = 0;

                                    // KEEPALIVE = GETRTINFO
                                    MsgFactory.Create_GetStreamingStatus(kaParams.FWrev, (int)(seqnum + WCommon.CommonDef.IDMSG_KEEPALIVE_BASE), rtinfo, kaParams.uiparams, out snd_msg, ref snd_len, ref rcv_len);
                                    seqnum++;
                                    // seqnum wraps to 0 when it reaches the base, so ids cycle
                                    // from base to 2*base-1.
                                    if (seqnum >= WCommon.CommonDef.IDMSG_KEEPALIVE_BASE)
                                        seqnum = 0;
                                    
                                    // The receive buffer is sized from the rcv_len returned by the
                                    // factory. SendGenericMessage writes its results through the
                                    // addresses of the errlog and rcv_protocol_type locals; this
                                    // works because the call is synchronous and the locals outlive
                                    // it.
                                    ProtoDataItemMan pIpTemp = new ProtoDataItemMan();
                                    pIpTemp.snd_data = snd_msg;
                                    pIpTemp.snd_size = snd_len;
                                    pIpTemp.rcv_size = rcv_len;
                                    pIpTemp.rcv_data = new byte[pIpTemp.rcv_size];
                                    pIpTemp.async = kaParams.async;
                                    pIpTemp.errlog = &errlog;
                                    // Timeout in milliseconds, which SendGenericMessage compares
                                    // against elapsed time; it retries up to PROTOPKG_MAXATTEMPT
                                    // times.
                                    pIpTemp.timeout = WCommon.CommonDef.KEEPALIVE_TIMEOUT;
                                    pIpTemp.snd_address = WCommon.Addresses.PC_ADDRESS;
                                    pIpTemp.rcv_address = (uint)kaParams.addr;
                                    pIpTemp.nAttempt = CommonDef.PROTOPKG_MAXATTEMPT;
                                    pIpTemp.snd_protocol_type = ProtocolTypeMan.Standard;
                                    pIpTemp.rcv_protocol_type = &rcv_protocol_type;

                                    // The counters move before the send, so a failed request still
                                    // counts toward the next amplifier or CPU request.
                                    cnt_result++;
                                    cpu_sent++;
                                    if (rtinfo == WCommon.GetRTInfoMan.CPULoad)
                                        cpu_page++;
                                    SendGenericMessage(ref pIpTemp);
                                    RealTimeInfoMan rtInfo = new RealTimeInfoMan();
                                    rtInfo.rthRef = handle_ref;
                                    rtInfo.err = errlog;
                                    rtInfo.info_type = rtinfo;
                                    rtInfo.block_ref = kaParams.uiparams.block_ref;
                                    rtInfo.ch_ref = (rtinfo == WCommon.GetRTInfoMan.CPULoad) ? kaParams.uiparams.ch0_cpu : kaParams.uiparams.ch0_meter;
                                    // Defaults set before parsing: amplifier results start with
                                    // vu4 at 0x3FF and vu5 and vu6 at 0xFD, limiter and compressor
                                    // results with vu4 at 0x3FF. When the exchange fails, parsing
                                    // is skipped and the core receives these values together with
                                    // the error.
                                    if (rtinfo == WCommon.GetRTInfoMan.AmpliMonitor)
                                    {
                                        for (int i = 0; i < WCommon.CommonDef.NUMCHDSP_MAX_HL; i++)
                                            rtInfo.vu4[i] = 0x3FF;
                                        for (int i = 0; i < WCommon.CommonDef.NUMCHDSP_MAX; i++)
                                        {
                                            rtInfo.vu5[i] = 0xFD;
                                            rtInfo.vu6[i] = 0xFD;
                                        }
                                    }
                                    else if (kaParams.uiparams.block_ref == GetRTBlockInfoMan.Limiter || kaParams.uiparams.block_ref == GetRTBlockInfoMan.Compressor)
                                    {
                                        for (int i = 0; i < WCommon.CommonDef.NUMCHDSP_MAX_HL; i++)
                                            rtInfo.vu4[i] = 0x3FF;
                                    }

                                    // Only a successful exchange is parsed; the parser's result
                                    // replaces err.
                                    if (errlog == (int)WCommon.ErrorLog.Success)
                                    {
                                        rtInfo.err = (int)MsgParser.Parse_GetStreamingStatus(kaParams.FWrev, rtinfo, kaParams.uiparams.block_ref, kaParams.uiparams.ch0_meter, pIpTemp.rcv_data, pIpTemp.rcv_size, ref rtInfo);
                                    }
                                    // Updated after every request, failed ones included, from
                                    // whatever bStreaming holds at this point.
                                    isStreaming = (rtInfo.bStreaming) ? (1) : (0);

                                    pIpTemp.snd_data = null;
                                    pIpTemp.rcv_data = null;
                                    // SEND TO CORE
                                    DeviceCmdEventMan e = new DeviceCmdEventMan();
                                    // The result goes to the core as UpdateRealTime whether it
                                    // carries data or an error.
                                    e.type = DeviceCmdEventType.UpdateRealTime;
                                    e.rtInfo.Copy(rtInfo);
                                    to_core_writer.Push(e);
                                }
                            }
                        }
                        break;
                    #endregion
                }
            }

            // After the loop: log the closed connection with the last socket's handle, or 0 if
            // none was ever made, then tell the core the component stopped.
            LogManager.Instance.Log((uint)LOG_EVENT.CLOSED_TCP_RW, (socket_tcp_forlog != null) ? socket_tcp_forlog.Handle.ToInt32() : 0, 0, (string)null);
            NotifyEvent(DeviceCmdEventType.StopComponent, 0);
            return false;
        }

        /// <summary>
        /// Carries out one queued command on the worker thread. Each branch runs to completion
        /// before the next command or keepalive, so a connect with retries, a paused send block or
        /// a firmware upload holds up keepalives and shutdown. Replies go to the core as new
        /// events: ConnectRet, SendedBlock and FWUpdated carry results, while ConnectInfo and
        /// FWUpdateProcess report progress. Restart re-enters this method with a Connect command it
        /// builds itself.
        /// </summary>
        private unsafe void HandleCoreEvent(ref DeviceCmdEventMan evt)
        {
            if (evt.type == DeviceCmdEventType.Connect)
            {
                // Optional disconnect first, with a 100 ms pause before the new connection
                // attempt.
                if (evt.connectInfo.bDisconnectFirst)
                {
                    Disconnect();
                    System.Threading.Thread.Sleep(100);
                }

                // The reply starts as a copy of the request's connection info so the core can
                // match it.
                DeviceCmdEventMan retevent = new DeviceCmdEventMan();
                retevent.type = DeviceCmdEventType.ConnectRet;
                retevent.connectInfo.Copy(evt.connectInfo);

                // Connect stores the new socket straight into socket_tcp, null on failure, and
                // fills ret_info inside the reply.
                int err = Connect(evt.connectInfo.srcIP, evt.connectInfo.dstIP, evt.connectInfo.port, evt.connectInfo.nAttempt, out socket_tcp, ref retevent.connectInfo.ret_info, evt.connectInfo);
                socket_tcp_forlog = socket_tcp;
                // Zero error with no socket is reported as 10060, the value of
                // SocketError.TimedOut, so the core never sees success without a connection.
                // Connect can return this when creating the socket throws on its first attempt,
                // because cnt_result then keeps its initial Success.
                if (err == 0 && socket_tcp == null)
                    err = 10060;
                retevent.connectInfo.handle_ret = (socket_tcp != null) ? (socket_tcp.Handle) : (IntPtr.Zero);
                retevent.connectInfo.err = err;

                to_core_writer.Push(retevent);


            }
            else if (evt.type == DeviceCmdEventType.Disconnect)
            {
                Disconnect();
            }
            else if (evt.type == DeviceCmdEventType.Restart)
            {
                // Restart: drop the connection, then reconnect to the stored device address only
                // if the new source address is on the same subnet. With a submask whose first
                // three bytes are 255 and whose last is 0, the source and stored device address
                // must agree in their first three bytes.
                Disconnect();
                // check ip if compatible
                bool res_ip = true;
                for (int ii = 0; ii < 4; ii++)
                {
                    byte src = (byte)(evt.restartInfo.srcIP[ii] & evt.restartInfo.submask[ii]);
                    byte dev = (byte)(deviceIP[ii] & evt.restartInfo.submask[ii]);
                    if (src != dev)
                    {
                        res_ip = false;
                        break;
                    }
                }
                if (res_ip)
                {
                    // The reconnect is a single-attempt Connect to the stored address and port,
                    // handled recursively, so the core receives a ConnectRet as for a requested
                    // connection. Connect still raises the attempt count to 20 for errors such as
                    // NotConnected.
                    System.Threading.Thread.Sleep(100);
                    DeviceCmdEventMan connect_event = new DeviceCmdEventMan();

                    connect_event.type = DeviceCmdEventType.Connect;
                    Array.Copy(this.deviceIP, connect_event.connectInfo.dstIP, 4);
                    Array.Copy(evt.restartInfo.srcIP, connect_event.connectInfo.srcIP, 4);
                    connect_event.connectInfo.href = IntPtr.Zero;
                    connect_event.connectInfo.port = this.devicePort;
                    connect_event.connectInfo.nAttempt = 1;
                    connect_event.connectInfo.SN = 0;
                    connect_event.connectInfo.isNew = false;
                    connect_event.connectInfo.sm_opcode = 0;
                    connect_event.connectInfo.bResetTCP = false;
                    connect_event.connectInfo.bDisconnectFirst = false;
                    HandleCoreEvent(ref connect_event);
                }
            }
            else if (evt.type == DeviceCmdEventType.SendBlock)
            {
                // Send block: the timeout comes from the message unless infinite timeouts are
                // configured. It applies only to the main send; the helper messages use their own.
                uint timeout = evt.blkmsg.sndmsg.timeout;
                if (AdminSettingsManager.Instance.InfiniteTimeout)
                    timeout = CommonDef.INFINITE_TIMEOUT;
                DevicePauseStreaming pstream = evt.blkmsg.sndmsg.pauseStreaming;
                int errlog = (int)WCommon.ErrorLog.Success;
                DeviceCmdEventMan retevent;
                // Live Mem
                errlog = (int)WCommon.ErrorLog.Success;
                bool pausedStream = false;
                // Streaming is paused only when asked and when it is not known to be off, so the
                // unknown state -1 also pauses. The stop request's result is not checked.
                if ((pstream == DevicePauseStreaming.PauseOnly || pstream == DevicePauseStreaming.PauseResume) && isStreaming != 0)
                {
                    SetStopStreaming(evt.blkmsg.sndmsg.protocol_type, evt.blkmsg.sndmsg.addr);
                    pausedStream = true;
                }
                int crnt_chng = evt.blkmsg.sndmsg.lv_curr;
                int dest_chng = evt.blkmsg.sndmsg.lv_dst;
                int lv_audio = evt.blkmsg.sndmsg.lv_audio;
                // When the block targets a different live memory than the current one, switch to
                // the destination first and switch back after the send. Any failure jumps to
                // end_sb, which reports the error and skips the remaining steps, including
                // resuming a paused stream.
                if (dest_chng != crnt_chng)
                {
                    errlog = SendCurrLiveMem(evt.blkmsg.sndmsg.protocol_type, evt.blkmsg.sndmsg.addr, evt.blkmsg.sndmsg.FWrev, lv_audio, dest_chng);
                    if (errlog != (int)WCommon.ErrorLog.Success)
                    {
                        evt.blkmsg.rcvmsg.err = errlog;
                        goto end_sb;
                    }
                }

                // Change Page
                if (evt.blkmsg.sndmsg.pg >= 0)
                {
                    errlog = SetChannelPage(evt.blkmsg.sndmsg.protocol_type, evt.blkmsg.sndmsg.addr, evt.blkmsg.sndmsg.FWrev, evt.blkmsg.sndmsg.pg);
                    if (errlog != (int)WCommon.ErrorLog.Success)
                    {
                        evt.blkmsg.rcvmsg.err = errlog;
                        goto end_sb;
                    }
                }
                #region send
                int err = 0;
                ProtocolType rcv_protocol_type = ProtocolTypeMan.Standard;
                ProtoDataItemMan pItem = new ProtoDataItemMan();
                // The caller's buffers are used directly, so the device reply lands in
                // evt.blkmsg.rcvmsg.msg.data and travels back in the SendedBlock copy. rcv_size is
                // the reply length the caller expects.
                pItem.rcv_data = evt.blkmsg.rcvmsg.msg.data;
                pItem.rcv_size = (int)evt.blkmsg.rcvmsg.msg.len;
                pItem.snd_data = evt.blkmsg.sndmsg.msg.data;
                pItem.snd_size = (int)evt.blkmsg.sndmsg.msg.len;
                pItem.async = evt.blkmsg.sndmsg.async;
                pItem.errlog = &err;
                pItem.snd_protocol_type = evt.blkmsg.sndmsg.protocol_type;
                pItem.rcv_protocol_type = &rcv_protocol_type;
                pItem.timeout = (int)timeout;
                pItem.snd_address = WCommon.Addresses.PC_ADDRESS;
                pItem.rcv_address = evt.blkmsg.sndmsg.addr;
                pItem.nAttempt = CommonDef.PROTOPKG_MAXATTEMPT;


                // When the block itself is a set-async command, its flag byte is copied into
                // async_flag before sending: bit 0 is bAllMsg, bit 1 bMultiPkg, bit 2 bChangePage.
                // A byte of 0x05 sets bAllMsg and bChangePage and clears bMultiPkg. async_flag is
                // updated even if the send then fails.
                if (pItem.snd_data[0] == DevOpcode.MISC_SET_ASYNCMSG)
                {
                    async_flag.bAllMsg = (pItem.snd_data[1] & 0x01) == 0x01;
                    async_flag.bMultiPkg = (((pItem.snd_data[1] >> 1) & 0x01) == 0x01);
                    async_flag.bChangePage = (((pItem.snd_data[1] >> 2) & 0x01) == 0x01);
                }

                SendGenericMessage(ref pItem);
                evt.blkmsg.rcvmsg.err = err;
                evt.blkmsg.rcvmsg.protocol_type = rcv_protocol_type;
                #endregion
                // Dest mem
                if (dest_chng != crnt_chng)
                {
                    errlog = SendCurrLiveMem(evt.blkmsg.sndmsg.protocol_type, evt.blkmsg.sndmsg.addr, evt.blkmsg.sndmsg.FWrev, lv_audio, crnt_chng);
                    if (errlog != (int)WCommon.ErrorLog.Success)
                    {
                        evt.blkmsg.rcvmsg.err = errlog;
                        goto end_sb;
                    }
                }
                // Both pause modes restart streaming here; PauseResume only adds a 2 s wait first.
                // The start request's result is not checked.
                if (pausedStream)
                {
                    if (pstream == DevicePauseStreaming.PauseResume)
                        Thread.Sleep(2000);
                    SetStartStreaming(evt.blkmsg.sndmsg.protocol_type, evt.blkmsg.sndmsg.addr);
                }
            // Reached on success and after every early failure: the whole command, reply buffer
            // and error included, goes back as SendedBlock.
            end_sb:
                retevent = new DeviceCmdEventMan();
                retevent.Copy(evt);
                retevent.type = DeviceCmdEventType.SendedBlock;
                to_core_writer.Push(retevent);
            }
            else if (evt.type == DeviceCmdEventType.SetKeepAliveParams)
            {
                // New keepalive parameters; the next pass of Process reads the timer and monitor
                // settings from them.
                kaParams.Copy(evt.kaParams);
            }
            else if (evt.type == DeviceCmdEventType.DisableKeepAlive)
            {
                bDisableKeepAlive = true;
            }
            else if (evt.type == DeviceCmdEventType.EnableKeepAlive)
            {
                bDisableKeepAlive = false;
            }
            else if (evt.type == DeviceCmdEventType.FWUpdate)
            {
                // Upload the firmware records. If an asynchronous upload fails, the whole list is
                // sent again from the first record with async off. The reply's err holds the
                // result of the last upload run.
                int err = SendFirmwareData(evt.updfw.protocol_type, evt.updfw.record_list, evt.updfw.addr, evt.updfw.FWrev, evt.updfw.bDSP, evt.updfw.idxFW, evt.updfw.bAsync);
                if (err != (int)WCommon.ErrorLog.Success && evt.updfw.bAsync == true)
                {
                    evt.updfw.bAsync = false;
                    err = SendFirmwareData(evt.updfw.protocol_type, evt.updfw.record_list, evt.updfw.addr, evt.updfw.FWrev, evt.updfw.bDSP, evt.updfw.idxFW, evt.updfw.bAsync);
                }

                // The record list is emptied and dropped before the reply is built, so FWUpdated
                // carries no records.
                if (evt.updfw.record_list != null)
                {
                    evt.updfw.record_list.Clear();
                    evt.updfw.record_list = null;
                }
                DeviceCmdEventMan retevent = new DeviceCmdEventMan();
                retevent.Copy(evt);
                retevent.type = DeviceCmdEventType.FWUpdated;
                retevent.updfw.err = err;

                to_core_writer.Push(retevent);
            }

        }

        // TCP
        private int Connect(byte[] myIP, byte[] destIP, uint port, int nAttempt, out Socket tcp_socket, ref int[] ret_info, ConnectionInfoMan ci)
        {
            // Opens the TCP connection, retrying in a loop. Each attempt creates a socket, passes
            // it to NativeCommunication.BindPort with myIP and port 0, and waits up to 2 s for the
            // connect. Failures that will be retried close the socket, push a ConnectInfo progress
            // event and pad the attempt to about 3 s. Returns 0 on success or the SocketError code
            // as an int. ret_info must hold at least five entries: result, attempt count, error,
            // last attempt time and total time in milliseconds.
            bool bResult = false;
            int error_f = 0;
            SocketError cnt_result = SocketError.Success;
            int cnt_attempts = 0;
            int cnt_time = 0;
            int cnt_totaltime = 0;
            // Cleared up front; only a successful attempt records the address and port again.
            deviceIP = new byte[4];
            devicePort = 0x0000;
            tcp_socket = null;
            bool stop = false;

            cnt_attempts = 0;
            while (!stop)
            {
                // Start of the attempt in microseconds; cnt_time below converts the span to whole
                // milliseconds, rounding up.
                double start_time = XF_CoreCommon.WCommon.NativeUtility.GetMicroSec_Wrapper();

                tcp_socket = null;
                int err = 0;
                try
                {
                    // If creating the socket throws, the attempt is skipped but cnt_result keeps
                    // its previous value, which on the first pass is Success.
                    tcp_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);

                }
                catch (SocketException ex)
                {
                    err = ex.ErrorCode;
                }

                if (tcp_socket != null && err == 0)
                {
                    // BIND
                    int lastError = 0;
                    LogManager.Instance.OutDebugString(String.Format("{0} connect bind to IP: {1}.{2}.{3}.{4}", DateTime.Now.ToString("HH:mm:ss.fff"), myIP[0], myIP[1], myIP[2], myIP[3]), false);
                    if (NativeCommunication.BindPort(ref tcp_socket, ref lastError, myIP, 0, true))
                    {
                        try
                        {
                            IPEndPoint ep = new IPEndPoint(new IPAddress(destIP), (int)port);
                            // BeginConnect is waited on for at most 2000 ms and is never ended.
                            // The result is read from Connected, so a device that answers after
                            // more than 2 s counts as NotConnected rather than TimedOut.
                            tcp_socket.BeginConnect(ep, null, null).AsyncWaitHandle.WaitOne((int)2000, true);
                            LogManager.Instance.OutDebugString(String.Format("{0} connect tcp_socket connected : {1}", DateTime.Now.ToString("HH:mm:ss.fff"), tcp_socket.Connected), false);
                            cnt_result = tcp_socket.Connected ? SocketError.Success : SocketError.NotConnected;
                        }
                        catch (SocketException ex)
                        {
                            cnt_result = ex.SocketErrorCode;
                            LogManager.Instance.OutDebugString(String.Format("{0} connect failed with err : {1}", DateTime.Now.ToString("HH:mm:ss.fff"), cnt_result), false);
                        }
                    }
                    else
                    {
                        cnt_result = SocketError.NotConnected;
                        LogManager.Instance.OutDebugString(String.Format("{0} connect failed. Not bounded with err : {1}", DateTime.Now.ToString("HH:mm:ss.fff"), cnt_result), false);
                    }
                }
                cnt_attempts++;
                cnt_time = (int)Math.Ceiling((XF_CoreCommon.WCommon.NativeUtility.GetMicroSec_Wrapper() - start_time) / 1000);
                LogManager.Instance.OutDebugString(String.Format("{0} connect time {1} [ms]", DateTime.Now.ToString("HH:mm:ss.fff"), cnt_time), false);
                // Failure path: discard the socket, then decide whether to stop or retry.
                if ((int)cnt_result != 0)
                {
                    if (tcp_socket != null)
                    {
                        try
                        {
                            if (tcp_socket.Connected)
                                tcp_socket.Shutdown(SocketShutdown.Both);
                            tcp_socket.Close();
                        }
                        catch (SocketException ex1)
                        {
                            SocketError cnt_result1 = ex1.SocketErrorCode;
                        }
                        tcp_socket = null;
                    }
                    error_f = (int)cnt_result;
                    // A TimedOut error, which only a thrown connect exception reports, stops at
                    // once unless the caller asked for CONNECTSOCKET_MAXATTEMPT attempts.
                    if (nAttempt != CommonDef.CONNECTSOCKET_MAXATTEMPT && cnt_result == SocketError.TimedOut)
                    {
                        LogManager.Instance.OutDebugString(String.Format("{0} connect break for timed out", DateTime.Now.ToString("HH:mm:ss.fff")), false);
                        break;
                    }

                    else if (cnt_result == System.Net.Sockets.SocketError.NetworkUnreachable || cnt_result == System.Net.Sockets.SocketError.AddressNotAvailable ||
                        cnt_result == System.Net.Sockets.SocketError.ConnectionRefused || cnt_result == System.Net.Sockets.SocketError.ConnectionAborted ||
                        cnt_result == System.Net.Sockets.SocketError.NotConnected)
                    {
                        // These errors, including NotConnected from the 2 s wait, replace the
                        // caller's count with 20. A Restart asks for 1 attempt, but a device that
                        // does not answer in time then gets up to 20 attempts of about 3 s each,
                        // close to a minute.
                        nAttempt = 20;
                    }
                    // cnt_attempts counts every attempt made, so nAttempt 3 gives at most three.
                    if (cnt_attempts >= nAttempt)
                    {
                        LogManager.Instance.OutDebugString(String.Format("{0} connect break. max attempt reached", DateTime.Now.ToString("HH:mm:ss.fff")), false);
                        break;
                    }

                    {
                        // Progress for the core. handle_ret is zero here because the failed socket
                        // was already discarded.
                        DeviceCmdEventMan retevent = new DeviceCmdEventMan();
                        retevent.type = DeviceCmdEventType.ConnectInfo;
                        retevent.connectInfo.Copy(ci);
                        retevent.connectInfo.handle_ret = (tcp_socket != null) ? (tcp_socket.Handle) : (IntPtr.Zero);
                        retevent.connectInfo.currAttempt = cnt_attempts;
                        retevent.connectInfo.nAttempt = nAttempt;
                        to_core_writer.Push(retevent);
                        // Sleep out the rest of 3000 ms: an attempt that took 2001 ms is followed
                        // by 999 ms of sleep, and one that took longer than 3 s by none.
                        if ((3000 - cnt_time) > 0)
                        {
                            LogManager.Instance.OutDebugString(String.Format("{0} connect attempt will sleep {1} [ms]", DateTime.Now.ToString("HH:mm:ss.fff"), 3000 - cnt_time), false);
                            System.Threading.Thread.Sleep(3000 - cnt_time);
                        }
                    }
                }
                else
                {
                    // Success: stop and push a ConnectInfo with zero attempt counts.
                    error_f = 0;
                    stop = true;
                    DeviceCmdEventMan retevent = new DeviceCmdEventMan();
                    retevent.type = DeviceCmdEventType.ConnectInfo;
                    retevent.connectInfo.Copy(ci);
                    retevent.connectInfo.handle_ret = (tcp_socket != null) ? (tcp_socket.Handle) : (IntPtr.Zero);
                    retevent.connectInfo.currAttempt = 0;
                    retevent.connectInfo.nAttempt = 0;
                    to_core_writer.Push(retevent);
                }
                // cnt_totaltime sums only the attempts' own durations, not the padding sleeps.
                cnt_totaltime += cnt_time;
            }
            LogManager.Instance.OutDebugString(String.Format("{0} cnt_result 0x{1:X} - num.attempt {2}", DateTime.Now.ToString("HH:mm:ss.fff"), cnt_result, cnt_attempts), false);
            // cnt_result holds the last attempt's outcome; only success stores the device address
            // and port for later Restart commands.
            if ((int)cnt_result != 0)
            {
                error_f = (int)cnt_result;
                LogManager.Instance.OutDebugString(String.Format("{0}    error = {1}", DateTime.Now.ToString("HH:mm:ss.fff"), error_f), false);
            }
            else
            {
                Array.Copy(destIP, this.deviceIP, 4);
                this.devicePort = port;
                bResult = true;
            }
            ret_info[0] = (int)cnt_result;
            ret_info[1] = cnt_attempts;
            ret_info[2] = error_f;
            ret_info[3] = cnt_time;
            ret_info[4] = cnt_totaltime;

            // Closes any socket still held after a failure, leaving tcp_socket null for the
            // caller.
            if (!bResult && tcp_socket != null)
            {
                try
                {
                    tcp_socket.Shutdown(SocketShutdown.Both);
                    tcp_socket.Close();
                }
                catch (SocketException)
                {
                }
                finally
                {
                    tcp_socket = null;
                }
            }
            return error_f;

        }

        /// <summary>
        /// Shuts down and closes socket_tcp if present, logging SOCKET_CLOSED only when Close did
        /// not throw. socket_tcp is null afterwards in every case, and the method always returns
        /// true.
        /// </summary>
        private bool Disconnect()
        {
            if (socket_tcp != null)
            {
                SocketError cnt_result = SocketError.Success;
                try
                {
                    if (socket_tcp.Connected)
                        socket_tcp.Shutdown(SocketShutdown.Both);
                    socket_tcp.Close();
                    LogManager.Instance.Log((uint)LOG_EVENT.SOCKET_CLOSED, (int)cnt_result, 0, (byte)0xFF, 0, null, 0, null);

                }
                catch (SocketException ex1)
                {
                    cnt_result = ex1.SocketErrorCode;
                }
                finally
                {
                    socket_tcp = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Uploads a firmware record list. Contiguous type 0 records are merged into def_record
        /// while the merged length stays below DEVCOM_LENDATAPACKET - 4. Any other record type
        /// first flushes pending data and is then sent on its own. The first record sent carries
        /// bClearFlash; with bAsync, async communication is enabled after it and disabled before a
        /// type 1 record. Progress goes to the core, and the loop stops when err holds an error at
        /// the end of a record, returning that error. An empty list returns Success.
        /// </summary>
        private int SendFirmwareData(ProtocolType protocol, List<FWRecordMan> record_list, uint addr, uint rev, bool bDSP, int idxFW, bool bAsync)
        {
            int err = (int)WCommon.ErrorLog.Success;
            bool first = true;
            int max_loc = (CommonDef.DEVCOM_LENDATAPACKET - 4);
            var def_record = new FWRecordMan();
            double cnt_val = 0;
            double deltaRate = 0.5;

            var cnt_num = 0;
            var tot_num = record_list.Count;
            for (cnt_num = 0; cnt_num < tot_num; cnt_num++)
            {
                var rec = record_list[cnt_num];
                if (rec.type == 0)
                {
                    // An empty def_record, len 0, simply takes a copy of the record.
                    if (def_record.len == 0)
                    {
                        def_record.Copy(rec);
                    }
                    else if ((def_record.len + rec.len) < max_loc && def_record.address + def_record.len == rec.address)
                    {
                        // Merge: a pending record at 0x100 with 16 bytes and a next record at
                        // 0x110 with 16 bytes become one record of 32 bytes, provided 32 is below
                        // max_loc.
                        Array.Copy(rec.data, 0, def_record.data, def_record.len, rec.len);
                        def_record.len += rec.len;
                    }
                    else
                    {

                        // Gap or size limit reached: send the pending data and start a new pending
                        // record from this one.
                        err = SendRecordFirmware(protocol, addr, idxFW, (bDSP) ? (WCommon.SendRecordType.Dsp) : (WCommon.SendRecordType.Micro), first, def_record);
                        first = false;
                        def_record.Copy(rec);
                    }
                }
                else
                {
                    if (def_record.len > 0)
                    {
                        err = SendRecordFirmware(protocol, addr, idxFW, (bDSP) ? (WCommon.SendRecordType.Dsp) : (WCommon.SendRecordType.Micro), first, def_record);
                        def_record = new FWRecordMan();
                        first = false;
                    }
                    // In a run of consecutive type 4 records only the last one is sent; the
                    // earlier ones are skipped.
                    if (!(rec.type == 4 && cnt_num + 1 < tot_num && record_list.ElementAt(cnt_num + 1).type == 4))
                    {
                        // Before a type 1 record, async mode is switched off again when it was in
                        // use.
                        if (rec.type == 1)
                        {
                            if (bAsync)
                                err = SendEnableAsyncComm(protocol, addr, rev, false);
                        }
                        err = SendRecordFirmware(protocol, addr, idxFW, (bDSP) ? (WCommon.SendRecordType.Dsp) : (WCommon.SendRecordType.Micro), first, rec);

                        // The first successful send is followed by enabling async communication
                        // for the rest of the upload.
                        if (first && err == (int)WCommon.ErrorLog.Success)
                        {
                            if (bAsync)
                            {
                                err = SendEnableAsyncComm(protocol, addr, rev, true);
                            }
                            first = false;
                        }
                    }
                }
                // Progress in percent, pushed whenever it exceeds the last reported value by more
                // than 0.5. With 1000 records the first report comes at record 6 (0.6%) and the
                // next at record 12 (1.2%). Reports stay below 100 because cnt_num never reaches
                // tot_num.
                var percentage = ((double)cnt_num / (double)tot_num) * 100.0;
                if (percentage > (cnt_val + deltaRate))
                {
                    cnt_val = percentage;
                    DeviceCmdEventMan retevent = new DeviceCmdEventMan();
                    retevent.type = DeviceCmdEventType.FWUpdateProcess;
                    retevent.proc.hRef = handle_ref;
                    retevent.proc.val = percentage;
                    to_core_writer.Push(retevent);
                }
                if (err != (int)WCommon.ErrorLog.Success)
                {
                    break;
                }
            }
            return err;
        }

        // LIVE MEM SEND
        private unsafe int SendCurrLiveMem(ProtocolType snd_protocol_type, uint addr, uint rev, int lv_audio, int lv_data)
        {
            // Sends the message built by Create_SendCurrLiveMem for lv_audio and lv_data in a
            // single attempt with a 5 s timeout, or an infinite one if configured. Its async mode
            // comes from bAllMsg and bMultiPkg. On success, and only when isStreaming is 1, it
            // also restarts streaming and returns that result instead.
            uint timeout = 5000;
            if (AdminSettingsManager.Instance.InfiniteTimeout)
                timeout = CommonDef.INFINITE_TIMEOUT;
            byte[] snd_msg = null;
            int snd_len = 0;
            int rcv_len = 0;
            int errlog = (int)WCommon.ErrorLog.Success;
            ProtocolType rcv_protocol_type = ProtocolTypeMan.Standard;
            CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(snd_protocol_type, rev, lv_audio, lv_data, out snd_msg, ref snd_len, ref rcv_len);
            ProtoDataItemMan pItem = new ProtoDataItemMan();
            pItem.snd_size = snd_len;
            pItem.snd_data = snd_msg;
            pItem.rcv_size = rcv_len;
            pItem.rcv_data = new byte[pItem.rcv_size];
            pItem.async = new AsyncModeMan(async_flag.bAllMsg, async_flag.bMultiPkg, false);
            pItem.errlog = &errlog;
            pItem.snd_protocol_type = snd_protocol_type;
            pItem.rcv_protocol_type = &rcv_protocol_type;
            pItem.timeout = (int)timeout;
            pItem.snd_address = WCommon.Addresses.PC_ADDRESS;
            pItem.rcv_address = addr;
            pItem.nAttempt = 1;

            SendGenericMessage(ref pItem);
            pItem.snd_data = null;
            pItem.rcv_data = null;
            if (errlog != (int)WCommon.ErrorLog.Success)
                return errlog;
            if (isStreaming == 1)
                errlog = SetStartStreaming(snd_protocol_type, addr);
            return errlog;
        }

        /// <summary>
        /// Returns Success without sending for firmware older than the 16-channel revision change.
        /// Otherwise it sends the page message once with a 5 s timeout; its async mode is built
        /// from bChangePage or bAllMsg together with bMultiPkg.
        /// </summary>
        private unsafe int SetChannelPage(ProtocolType snd_protocol_type, uint addr, uint rev, int pg)
        {
            if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                return (int)ErrorLog.Success;
            uint timeout = 5000;
            if (AdminSettingsManager.Instance.InfiniteTimeout)
                timeout = CommonDef.INFINITE_TIMEOUT;
            byte[] snd_msg = null;
            int snd_len = 0;
            int rcv_len = 0;
            int errlog = (int)WCommon.ErrorLog.Success;
            ProtocolType rcv_protocol_type = ProtocolTypeMan.Standard;
            CommonMsgWrapper.MsgFactoryWrap.Create_SetChannelPage(snd_protocol_type, pg, out snd_msg, ref snd_len, ref rcv_len);
            ProtoDataItemMan pItem = new ProtoDataItemMan();
            pItem.snd_size = snd_len;
            pItem.snd_data = snd_msg;
            pItem.rcv_size = rcv_len;
            pItem.rcv_data = new byte[pItem.rcv_size];
            pItem.async = new AsyncModeMan((async_flag.bChangePage || async_flag.bAllMsg), async_flag.bMultiPkg, false);
            pItem.errlog = &errlog;
            pItem.snd_protocol_type = snd_protocol_type;
            pItem.rcv_protocol_type = &rcv_protocol_type;
            pItem.timeout = (int)timeout;
            pItem.snd_address = WCommon.Addresses.PC_ADDRESS;
            pItem.rcv_address = addr;
            pItem.nAttempt = 1;

            SendGenericMessage(ref pItem);
            pItem.snd_data = null;
            pItem.rcv_data = null;
            return errlog;
        }

        // STREAMING SP
        private unsafe int SetStartStreaming(ProtocolType snd_protocol_type, uint addr)
        {
            // Sends the start-streaming message once with a 5 s timeout and returns its error
            // code. isStreaming is left unchanged; only keepalive replies update it.
            uint timeout = 5000;
            if (AdminSettingsManager.Instance.InfiniteTimeout)
                timeout = CommonDef.INFINITE_TIMEOUT;
            byte[] snd_msg = null;
            int snd_len = 0;
            int rcv_len = 0;
            int errlog = (int)WCommon.ErrorLog.Success;
            ProtocolType rcv_protocol_type = ProtocolTypeMan.Standard;
            CommonMsgWrapper.MsgFactoryWrap.Create_SetStartStreaming(snd_protocol_type, out snd_msg, ref snd_len, ref rcv_len);
            ProtoDataItemMan pItem = new ProtoDataItemMan();
            pItem.snd_size = snd_len;
            pItem.snd_data = snd_msg;
            pItem.rcv_size = rcv_len;
            pItem.rcv_data = new byte[pItem.rcv_size];
            pItem.async = new AsyncModeMan(async_flag.bAllMsg, async_flag.bMultiPkg, false);
            pItem.errlog = &errlog;
            pItem.snd_protocol_type = snd_protocol_type;
            pItem.rcv_protocol_type = &rcv_protocol_type;
            pItem.timeout = (int)timeout;
            pItem.snd_address = WCommon.Addresses.PC_ADDRESS;
            pItem.rcv_address = addr;
            pItem.nAttempt = 1;

            SendGenericMessage(ref pItem);
            pItem.snd_data = null;
            pItem.rcv_data = null;
            return errlog;
        }

        /// <summary>
        /// Counterpart of SetStartStreaming with the stop message; it also leaves isStreaming
        /// unchanged.
        /// </summary>
        private unsafe int SetStopStreaming(ProtocolType snd_protocol_type, uint addr)
        {
            uint timeout = 5000;
            if (AdminSettingsManager.Instance.InfiniteTimeout)
                timeout = CommonDef.INFINITE_TIMEOUT;
            byte[] snd_msg = null;
            int snd_len = 0;
            int rcv_len = 0;
            int errlog = (int)WCommon.ErrorLog.Success;
            ProtocolType rcv_protocol_type = ProtocolTypeMan.Standard;
            CommonMsgWrapper.MsgFactoryWrap.Create_SetStopStreaming(snd_protocol_type, out snd_msg, ref snd_len, ref rcv_len);
            ProtoDataItemMan pItem = new ProtoDataItemMan();
            pItem.snd_size = snd_len;
            pItem.snd_data = snd_msg;
            pItem.rcv_size = rcv_len;
            pItem.rcv_data = new byte[pItem.rcv_size];
            pItem.async = new AsyncModeMan(async_flag.bAllMsg, async_flag.bMultiPkg, false);
            pItem.errlog = &errlog;
            pItem.snd_protocol_type = snd_protocol_type;
            pItem.rcv_protocol_type = &rcv_protocol_type;
            pItem.timeout = (int)timeout;
            pItem.snd_address = WCommon.Addresses.PC_ADDRESS;
            pItem.rcv_address = addr;
            pItem.nAttempt = 1;

            SendGenericMessage(ref pItem);
            pItem.snd_data = null;
            pItem.rcv_data = null;
            return errlog;
        }

        // FW SEND
        private unsafe int SendRecordFirmware(ProtocolType snd_protocol_type, uint addr, int idxFW, SendRecordType rec_type, bool bClearFlash, FWRecordMan record)
        {
            // Sends one firmware record with UPDATEFW_TIMEOUT and up to PROTOPKG_MAXATTEMPT
            // attempts. bClearFlash is passed through to the message factory.
            uint timeout = WCommon.CommonDef.UPDATEFW_TIMEOUT;
            if (AdminSettingsManager.Instance.InfiniteTimeout)
                timeout = CommonDef.INFINITE_TIMEOUT;
            byte[] snd_msg = null;
            int snd_len = 0;
            int rcv_len = 0;
            int errlog = (int)WCommon.ErrorLog.Success;

            ProtocolType rcv_protocol_type = ProtocolTypeMan.Standard;
            CommonMsgWrapper.MsgFactoryWrap.Create_SendRecordFirmware(snd_protocol_type, idxFW, (int)record.address, rec_type, record.type, bClearFlash, record.data, (int)record.len, out snd_msg, ref snd_len, ref rcv_len);
            ProtoDataItemMan pItem = new ProtoDataItemMan();
            pItem.snd_size = snd_len;
            pItem.snd_data = snd_msg;
            pItem.rcv_size = rcv_len;
            pItem.rcv_data = new byte[pItem.rcv_size];
            pItem.async = new AsyncModeMan(async_flag.bAllMsg, async_flag.bMultiPkg, false);
            pItem.errlog = &errlog;
            pItem.snd_protocol_type = snd_protocol_type;
            pItem.rcv_protocol_type = &rcv_protocol_type;
            pItem.timeout = (int)timeout;
            pItem.snd_address = WCommon.Addresses.PC_ADDRESS;
            pItem.rcv_address = addr;
            pItem.nAttempt = CommonDef.PROTOPKG_MAXATTEMPT;

            SendGenericMessage(ref pItem);
            pItem.snd_data = null;
            pItem.rcv_data = null;
            return errlog;
        }


        /// <summary>
        /// Turns asynchronous communication on or off on the device. With DisableAsync configured,
        /// nothing is sent and Success is returned. Otherwise the current flags are copied, bAllMsg
        /// is replaced by bEnable, and the request goes out with its first async mode flag off.
        /// async_flag adopts the new flags only when the device accepts them, so a failed request
        /// leaves later messages in the old mode.
        /// </summary>
        private unsafe int SendEnableAsyncComm(ProtocolType snd_protocol_type, uint addr, uint rev, bool bEnable)
        {
            uint timeout = 5000;
            if (AdminSettingsManager.Instance.InfiniteTimeout)
                timeout = CommonDef.INFINITE_TIMEOUT;
            if (AdminSettingsManager.Instance.DisableAsync)
                return (int)ErrorLog.Success;
            var async_msg = new AsyncFlagMan();
            async_msg.Copy(async_flag);
            async_msg.bAllMsg = bEnable;
            byte[] snd_msg = null;
            int snd_len = 0;
            int rcv_len = 0;
            int errlog = (int)WCommon.ErrorLog.Success;
            ProtocolType rcv_protocol_type = ProtocolTypeMan.Standard;
            CommonMsgWrapper.MsgFactoryWrap.Create_EnableAsyncComm(snd_protocol_type, rev, async_msg, out snd_msg, ref snd_len, ref rcv_len);
            ProtoDataItemMan pItem = new ProtoDataItemMan();
            pItem.snd_size = snd_len;
            pItem.snd_data = snd_msg;
            pItem.rcv_size = rcv_len;
            pItem.rcv_data = new byte[pItem.rcv_size];
            pItem.async = new AsyncModeMan(false, async_msg.bMultiPkg, false);
            pItem.errlog = &errlog;
            pItem.snd_protocol_type = snd_protocol_type;
            pItem.rcv_protocol_type = &rcv_protocol_type;
            pItem.timeout = (int)timeout;
            pItem.snd_address = WCommon.Addresses.PC_ADDRESS;
            pItem.rcv_address = addr;
            pItem.nAttempt = 1;

            SendGenericMessage(ref pItem);
            if (errlog == (int)ErrorLog.Success)
                async_flag.Copy(async_msg);
            pItem.snd_data = null;
            pItem.rcv_data = null;
            return errlog;
        }

        /// <summary>
        /// Validates one received frame in rcvd_msg: length, destination address, header checksum
        /// and payload checksum, returning the first failure found or Success. Zero length reads as
        /// WaitobjTimeout, fewer bytes than a header as Msginvalid, a zero first byte as Nomsg, and
        /// a first byte other than PC_ADDRESS as Rcvdaddr.
        /// </summary>
        private int ParseAsyncMessage(byte[] rcvd_msg, int len)
        {
            int retValue = (int)WCommon.ErrorLog.WaitobjTimeout;
            if (len == 0)
            {
                retValue = (int)WCommon.ErrorLog.WaitobjTimeout;
            }
            else if (len < CommonDef.SIZEOFHEADER)
            {
                retValue = (int)WCommon.ErrorLog.Msginvalid;
            }
            else if (rcvd_msg[0] == (byte)0)
            {
                retValue = (int)WCommon.ErrorLog.Nomsg;
            }
            else if (rcvd_msg[0] != WCommon.Addresses.PC_ADDRESS)
            {
                retValue = (int)WCommon.ErrorLog.Rcvdaddr;
            }
            else
            {
                // Header checksum: the low nibbles of all header bytes and the high nibbles of all
                // but the last are added, and the low 4 bits of the sum must equal the high nibble
                // of byte 4.
                byte checksum = 0; // checksum header
                for (int cc = 0; cc < CommonDef.SIZEOFHEADER; cc++)
                {
                    checksum += (byte)(rcvd_msg[cc] & 0x0F);
                    if (cc < CommonDef.SIZEOFHEADER - 1)
                    {
                        checksum += (byte)((rcvd_msg[cc] >> 4) & 0x0F);
                    }
                }
                if ((checksum & 0x0F) != ((rcvd_msg[4] >> 4) & 0x0F))
                {
                    retValue = (int)WCommon.ErrorLog.Checksum;
                }
                else
                {
                    byte protocol_type = rcvd_msg[4];
                    // Bit 2 of byte 4 gives the protocol. High-level frames carry an 11-bit length
                    // in byte 2 and the low 3 bits of byte 3, stored minus one: byte 2 of 0x10
                    // with byte 3 of 0x02 means 16 + 512 + 1 = 529 payload bytes. Standard frames
                    // store only byte 2 plus one.
                    int protocol_ValueType = ((rcvd_msg[4] >> 2) & 0x01);
                    int len_d = 0;
                    if (protocol_ValueType == (int)WCommon.ProtocolTypeMan.HighLevel)
                    {
                        len_d = rcvd_msg[2];
                        len_d += ((rcvd_msg[3] & 0x07) << 8);
                        len_d += 1;
                    }
                    else
                    {
                        len_d = rcvd_msg[2] + 1;
                    }
                    // The payload checksum is the byte sum of the payload, modulo 256, stored in
                    // the byte right after it: payload bytes 0x80 and 0x90 sum to 0x110 and need
                    // 0x10.
                    checksum = 0;
                    for (int cc = 0; cc < len_d; cc++)
                    {
                        checksum += rcvd_msg[CommonDef.SIZEOFHEADER + cc];
                    }
                    if (checksum != rcvd_msg[CommonDef.SIZEOFHEADER + len_d])
                    {

                        retValue = (int)WCommon.ErrorLog.Checksum;
                    }
                    else
                    {
                        retValue = (int)WCommon.ErrorLog.Success;
                    }
                }
            }
            return retValue;
        }


        /// <summary>
        /// Maps an acknowledgement opcode to its error code; any other opcode, ACKOK or a data
        /// opcode included, gives 0.
        /// </summary>
        private int ParseACKError(byte opcode)
        {
            int errlog = 0;
            if (opcode == DevOpcode.MISC_RCVD_ACKERR)
            {
                errlog = (int)WCommon.ErrorLog.Ackerror;
            }
            else if (opcode == DevOpcode.MISC_RCVD_ACKWARNSTREAM)
            {
                errlog = (int)WCommon.ErrorLog.Ackwarningstream;
            }
            else if (opcode == DevOpcode.MISC_RCVD_ACKTIMEOUT)
            {
                errlog = (int)WCommon.ErrorLog.Acktimeout;
            }
            else if (opcode == DevOpcode.MISC_RCVD_ACKOVERLOAD)
            {
                errlog = (int)WCommon.ErrorLog.Ackoverload;
            }
            else if (opcode == DevOpcode.MISC_RCVD_ACKBUSY)
            {
                errlog = (int)WCommon.ErrorLog.Ackbusy;
            }
            else if (opcode == DevOpcode.MISC_RCVD_ACKDATAINVALID)
            {
                errlog = (int)WCommon.ErrorLog.Invaliddata;
            }
            else if (opcode == DevOpcode.MISC_RCVD_ACKERR_ASYNC)
            {
                errlog = (int)WCommon.ErrorLog.AckerrorAsync;
            }
            return errlog;
        }


        /// <summary>
        /// Runs one request/reply exchange with the device over socket_tcp and writes the error and
        /// reply protocol through item's pointers. Standard messages are cut into packets of
        /// DEVCOM_LENDATAPACKET bytes and sent with a count of packets still to follow, each
        /// acknowledged by the device; high-level messages travel as one packet. The reply is read
        /// packet by packet, asking for each next one with ACKOK, or all at once in asynchronous
        /// receive mode. Busy, error and timeout acknowledgements restart the whole message, within
        /// an attempt limit.
        /// </summary>
        private unsafe int SendGenericMessage(ref ProtoDataItemMan item)
        {
            // Without an open socket there is nothing to send, even in mock mode, and the caller's
            // errlog is set to Nullpointer.
            if (socket_tcp == null || item == null || item.snd_data == null)
            {
                if (item != null && item.errlog != null)
                    *(item.errlog) = (int)WCommon.ErrorLog.Nullpointer;
                return (int)WCommon.ErrorLog.Nullpointer;
            }
            // MOCK FOR DEBUG ONLY
            if (MockManager.Instance.IsLoaded)
            {
                // Mock mode answers every request with ACKOK in the first reply byte and success,
                // without touching the socket.
                item.rcv_data[0] = (byte)(DevOpcode.MISC_RCVD_ACKOK);
                *(item.errlog) = 0;
                return 0;
            }

            int errlog = 0;
            bool bAckOK = false;
            bool bAckErr = false;
            bool bAckStop = false;
            ProtocolType protocol_type = ProtocolTypeMan.Standard;
            bool finished = false;
            int pkgs_snd = 0;
            if (item.snd_protocol_type == ProtocolTypeMan.HighLevel)
            {
                pkgs_snd = 1;
            }
            else
            {
                pkgs_snd = (int)Math.Ceiling((double)item.snd_size / (double)WCommon.CommonDef.DEVCOM_LENDATAPACKET);
            }
            int last_block_snd = pkgs_snd - 1;
            bool first_block_snd = true;
            int num_attempt = 0;
            int cnt_attempt = item.nAttempt;
            byte[] send_buffer = item.snd_data;
            int icurrbuffer_snd = 0;
            // With snd_size 2P + 22, where P is DEVCOM_LENDATAPACKET, three packets go out: the
            // 22-byte remainder first, then two full ones, while last_block_snd counts the packets
            // still to follow (2, 1, 0). The reply side is split the same way from rcv_size.
            int len_send = (int)(item.snd_size - last_block_snd * WCommon.CommonDef.DEVCOM_LENDATAPACKET);

            int pkgs_rcv = 0;
            if (item.snd_protocol_type == ProtocolTypeMan.HighLevel)
            {
                pkgs_rcv = 1;
            }
            else
            {
                pkgs_rcv = (int)Math.Ceiling((double)item.rcv_size / (double)WCommon.CommonDef.DEVCOM_LENDATAPACKET);
            }
            int last_block_rcv = pkgs_rcv - 1;
            int len_rcv = (int)(item.rcv_size - last_block_rcv * WCommon.CommonDef.DEVCOM_LENDATAPACKET);
            int icurrbuffer_rcv = 0;
            byte[] rcv_buffer = item.rcv_data;
            bool bAsync = false;
            // Asynchronous receive applies only to multi-packet replies with item.async.bRcvd. The
            // device then sends every packet without waiting for ACKOK, so the whole reply is read
            // in one pass.
            if (pkgs_rcv > 1)
                bAsync = item.async.bRcvd;
            if (bAsync)
                len_rcv = item.rcv_size;
            while (!finished)
            {
                byte[] snd_msg = null;
                int len_pack = 0;
                // Choose what to send on this pass: ACKSTOP ends the exchange, ACKOK asks for the
                // next reply packet, ACKERR reports a bad one, and otherwise the current block of
                // the request goes out.
                if (bAckStop)
                {
                    byte[] bufz = new byte[1];
                    bufz[0] = (byte)WCommon.DevOpcode.MISC_SEND_ACKSTOP;
                    len_pack = CommonMsgWrapper.MsgFactoryWrap.CreateCompleteMessagePacket((byte)item.rcv_address, (byte)item.snd_address, bufz, 1, 0, true, item.snd_protocol_type, out snd_msg);
                    finished = true;
                }
                else if (bAckOK)
                {
                    byte[] bufz = new byte[1];
                    bufz[0] = (byte)WCommon.DevOpcode.MISC_SEND_ACKOK;
                    bAckOK = false;
                    len_pack = CommonMsgWrapper.MsgFactoryWrap.CreateCompleteMessagePacket((byte)item.rcv_address, (byte)item.snd_address, bufz, 1, 0, true, item.snd_protocol_type, out snd_msg);
                }
                else if (bAckErr)
                {
                    byte[] bufz = new byte[1];
                    bufz[0] = (byte)WCommon.DevOpcode.MISC_SEND_ACKERR;
                    bAckErr = false;
                    len_pack = CommonMsgWrapper.MsgFactoryWrap.CreateCompleteMessagePacket((byte)item.rcv_address, (byte)item.snd_address, bufz, 1, 0, true, item.snd_protocol_type, out snd_msg);
                }
                else
                {
                    // Current request block: len_send bytes from icurrbuffer_snd, tagged with the
                    // count of packets still to follow and whether it is the first block.
                    byte[] block_buffer = new byte[len_send];
                    Array.Copy(send_buffer, icurrbuffer_snd, block_buffer, 0, (int)len_send);
                    len_pack = CommonMsgWrapper.MsgFactoryWrap.CreateCompleteMessagePacket((byte)item.rcv_address, (byte)item.snd_address, block_buffer, (int)len_send, last_block_snd, first_block_snd, item.snd_protocol_type, out snd_msg);
                }
                // FLUSH RCV BUFFER -
                int nrb = 0;
                // Anything already waiting on the socket is read and thrown away first, so stale
                // bytes are not taken for the reply to this packet.
                Array.Clear(tempbuffer, 0, 4 * CommonDef.NOS_COMM_MAXLEN_HL);
                ReceiveData(ref socket_tcp, tempbuffer, 0, 4 * CommonDef.NOS_COMM_MAXLEN_HL, ref nrb, false);
                SendPacket(ref socket_tcp, snd_msg, 0, len_pack);
                if (!bAckStop)
                {
                    bool first_block_rcv = false;
                    uint len_read = (uint)len_rcv;
                    // While more request packets remain, the device answers only with a one-byte
                    // acknowledgement; first_block_rcv marks that such an acknowledgement is
                    // expected.
                    if (last_block_snd > 0)
                    {
                        first_block_rcv = true;
                        len_read = 1;
                    }

                    // Bytes to read: payload plus header plus one checksum byte, or in
                    // asynchronous mode one header and one checksum byte per packet.
                    int len_read_all = (int)(len_read + CommonDef.SIZEOFHEADER + 1);
                    uint len_read_tot = 0;
                    bool found_first_byte = false;
                    if (bAsync)
                        len_read_all = (int)(len_read + pkgs_rcv * (CommonDef.SIZEOFHEADER + 1));
                    byte[] tempbufr = new byte[len_read_all];

                    byte num_pkg_rcvd = 0;
                    bool stop_read = false;
                    int len_pack_rcv = 0;
                    byte protocol_type_rcv = 0;

                    // With bSend set the reply is not awaited; the else branch below handles that
                    // case.
                    if (!item.async.bSend)
                    {
                        double opts_start_time = WCommon.NativeUtility.GetMicroSec_Wrapper();
                        while (!stop_read)
                        {
                            // Wait for stop
                            int ret = WaitHandle.WaitAny(new WaitHandle[] { hStopEvent }, 1);
                            // WaitAny on an auto-reset event consumes the stop signal, so it is
                            // set again for Process to see. A stop ends the read unless the
                            // receive is asynchronous; in that case reading goes on until the data
                            // is complete or the timeout passes.
                            if (ret == 0)
                                hStopEvent.Set();

                            if (bAsync)
                                ret = 258;
                            if (ret == 0)
                            {
                                stop_read = true;
                            }
                            else if (ret == 258)
                            {
                                // rvwhile is raised only for oversized meter replies, and it keeps
                                // this inner loop reading back to back while data arrives.
                                int rvwhile = 0;
                                do
                                {
                                    stop_read = false;
                                    int recvd_len = 0;
                                    // Appends whatever has arrived after the bytes already read,
                                    // asking for at most the bytes still expected.
                                    ReceiveData(ref socket_tcp, tempbufr, (int)len_read_tot, len_read_all, ref recvd_len, true);
                                    if (recvd_len > 0)
                                    {
                                        len_read_tot += (uint)recvd_len;
                                        len_read_all -= recvd_len;

                                        // Early header check, done once as soon as a full header
                                        // is in and only for the last request packet. A wrong
                                        // destination, a wrong sender (unless broadcasting) or a
                                        // bad header checksum ends reading at once, and the full
                                        // validation below reports the error.
                                        if (last_block_snd == 0 && !found_first_byte &&
                                            len_read_tot >= CommonDef.SIZEOFHEADER)
                                        {
                                            found_first_byte = true;
                                            if (tempbufr[0] != WCommon.Addresses.PC_ADDRESS)
                                            {
                                                stop_read = true;
                                            }
                                            else
                                            {
                                                if (item.rcv_address != WCommon.Addresses.BROADCAST_ADDRESS &&
                                                    tempbufr[1] != item.rcv_address)
                                                {
                                                    stop_read = true;
                                                }
                                                else
                                                {
                                                    byte checksum = 0; // checksum header
                                                    for (int cc = 0; cc < CommonDef.SIZEOFHEADER; cc++)
                                                    {
                                                        checksum += (byte)(tempbufr[cc] & 0x0F);
                                                        if (cc < CommonDef.SIZEOFHEADER - 1)
                                                        {
                                                            checksum += (byte)((tempbufr[cc] >> 4) & 0x0F);
                                                        }
                                                    }
                                                    if ((checksum & 0x0F) != ((tempbufr[4] >> 4) & 0x0F))
                                                    {
                                                        stop_read = true;
                                                    }
                                                    else
                                                    {
                                                        byte protocol_type1 = tempbufr[4];
                                                        // Bit 3 of byte 4 marks a header whose length fields
                                                        // are checked against the expected reply size.
                                                        byte protocol_op_type = ((byte)((protocol_type1 >> 3) & 0x01));
                                                        if (protocol_op_type == 1)
                                                        {
                                                            byte protocol_ValueType = ((byte)((protocol_type1 >> 2) & 0x01));
                                                            byte num_pkg_to_rcv = 0;
                                                            if (protocol_ValueType == (int)WCommon.ProtocolTypeMan.HighLevel)
                                                            {
                                                                len_pack_rcv = tempbufr[2];
                                                                len_pack_rcv += ((tempbufr[3] & 0x07) << 8);
                                                                len_pack_rcv += 1;
                                                                num_pkg_to_rcv = 0;
                                                            }
                                                            else
                                                            {
                                                                len_pack_rcv = tempbufr[2] + 1;
                                                                num_pkg_to_rcv = (byte)(tempbufr[3] + ((tempbufr[4] & 0x07) << 8));
                                                            }
                                                            // Shorter reply than expected: adopt the announced
                                                            // size. If rcv_size allows 3P but the header
                                                            // announces index 0 and 10 bytes, only one packet of
                                                            // 10 bytes is expected and the remaining read length
                                                            // shrinks to match.
                                                            if ((num_pkg_to_rcv) * WCommon.CommonDef.DEVCOM_LENDATAPACKET + len_pack_rcv < item.rcv_size)
                                                            {
                                                                last_block_rcv = num_pkg_to_rcv;
                                                                pkgs_rcv = last_block_rcv + 1;
                                                                if (bAsync)
                                                                    len_read_all = (int)(num_pkg_to_rcv) * WCommon.CommonDef.DEVCOM_LENDATAPACKET + len_pack_rcv +
                                                                        pkgs_rcv * (WCommon.CommonDef.SIZEOFHEADER + 1) - (int)len_read_tot;
                                                                else
                                                                    len_read_all -= len_rcv - len_pack_rcv;
                                                                len_rcv = len_pack_rcv;
                                                            }

                                                            // Longer reply than rcv_size can hold. Amplifier,
                                                            // CPU and IO meter replies keep the inner loop
                                                            // draining. Any other reply ends reading with
                                                            // MsglenTooLong, unless a high-level request gets a
                                                            // reply of acknowledgement length carrying an error
                                                            // code, which is reported instead. num_pkg_to_rcv is
                                                            // 0 for high-level headers, so only len_pack_rcv
                                                            // counts there.
                                                            if ((num_pkg_to_rcv) * WCommon.CommonDef.DEVCOM_LENDATAPACKET + len_pack_rcv > item.rcv_size)
                                                            {
                                                                // OVERWRITE ON MEM
                                                                if (tempbufr[CommonDef.SIZEOFHEADER] == DevOpcode.VUMETER_RCVD_AMP ||
                                                                    tempbufr[CommonDef.SIZEOFHEADER] == DevOpcode.VUMETER_RCVD_CPU ||
                                                                    tempbufr[CommonDef.SIZEOFHEADER] == DevOpcode.VUMETER_RCVD_IO)
                                                                {
                                                                    rvwhile++;
                                                                }
                                                                else
                                                                {
                                                                    errlog = (int)WCommon.ErrorLog.Success;
                                                                    if (item.snd_protocol_type == ProtocolTypeMan.HighLevel &&
                                                                    (num_pkg_to_rcv) * WCommon.CommonDef.PROTOPKG_LENDATAPACKET + len_pack_rcv == LenRcvd.MISC_SEND_ACKOK_HL)
                                                                    {
                                                                        errlog = ParseACKError(tempbufr[CommonDef.SIZEOFHEADER]);
                                                                    }
                                                                    if (errlog == (int)WCommon.ErrorLog.Success)
                                                                        errlog = (int)WCommon.ErrorLog.MsglenTooLong;
                                                                    stop_read = true;
                                                                }
                                                            }
                                                        }
                                                    } // end checks protocol
                                                }
                                            } // end checks PC_ADD
                                        }
                                        // Reading ends once the expected byte count is in, except
                                        // while an oversized meter reply is being drained.
                                        if (rvwhile != 1 && len_read_all <= 0)
                                        {
                                            stop_read = true;
                                        }
                                    }
                                    else
                                    {
                                        // No data this time: leave the inner loop and wait through
                                        // another 1 ms pass.
                                        rvwhile = 0;
                                    }
                                } while ((rvwhile == 1) && !stop_read);
                            }
                            // Elapsed microseconds divided by 1000 are compared with item.timeout
                            // in milliseconds.
                            var elapsed_time = (WCommon.NativeUtility.GetMicroSec_Wrapper() - opts_start_time);
                            if (((double)elapsed_time / 1000.0) > ((double)item.timeout))
                            {
                                stop_read = true;
                                LogManager.Instance.OutDebugString(String.Format("\nTIMEOUT {0} > {1}", ((double)elapsed_time / 1000.0).ToString(), ((double)item.timeout).ToString()), false);
                            }
                        }


                        // Full validation, skipped when the early check already chose
                        // MsglenTooLong. No bytes means a timeout, fewer than a header means an
                        // invalid message, and otherwise each packet is checked in turn: one
                        // packet, or all pkgs_rcv of them in asynchronous mode.
                        if (errlog != (int)WCommon.ErrorLog.MsglenTooLong)
                        {
                            if (len_read_tot == 0)
                            {
                                errlog = (int)WCommon.ErrorLog.WaitobjTimeout;
                            }
                            else if (len_read_tot < CommonDef.SIZEOFHEADER)
                            {
                                errlog = (int)WCommon.ErrorLog.Msginvalid;
                            }
                            else
                            {
                                int sig_pkgs = 1;
                                if (bAsync) sig_pkgs = pkgs_rcv;
                                int off = 0;
                                // Packets follow each other as header, payload and checksum byte,
                                // so the offset advances by the payload length just decoded plus
                                // SIZEOFHEADER + 1.
                                for (int ii = 0; ii < sig_pkgs; off += len_pack_rcv + CommonDef.SIZEOFHEADER + 1, ii++)
                                {
                                    errlog = (int)WCommon.ErrorLog.Success;
                                    if (off < 0 || off + CommonDef.SIZEOFHEADER > tempbufr.Length)
                                    {
                                        errlog = (int)WCommon.ErrorLog.Msginvalid;
                                        break;
                                    }
                                    if (tempbufr[off] == 0)
                                    {
                                        errlog = (int)WCommon.ErrorLog.Nomsg;
                                        break;
                                    }
                                    else if (tempbufr[off] != WCommon.Addresses.PC_ADDRESS)
                                    {
                                        errlog = (int)WCommon.ErrorLog.Rcvdaddr;
                                        break;
                                    }
                                    else if (tempbufr[off + 1] != item.rcv_address &&
                                        item.rcv_address != WCommon.Addresses.BROADCAST_ADDRESS)
                                    {
                                        errlog = (int)WCommon.ErrorLog.Senderaddr;
                                        break;
                                    }
                                    else
                                    {
                                        byte checksum = 0; // checksum header
                                        for (int cc = 0; cc < CommonDef.SIZEOFHEADER; cc++)
                                        {
                                            checksum += (byte)(tempbufr[off + cc] & 0x0F);
                                            if (cc < CommonDef.SIZEOFHEADER - 1)
                                            {
                                                checksum += (byte)((tempbufr[off + cc] >> 4) & 0x0F);
                                            }
                                        }
                                        if ((checksum & 0x0F) != ((tempbufr[off + 4] >> 4) & 0x0F))
                                        {
                                            errlog = (int)WCommon.ErrorLog.Checksum;
                                            break;
                                        }
                                        else
                                        {
                                            protocol_type = (ProtocolType)((tempbufr[off + 4] >> 2) & 0x01);
                                            if (protocol_type == ProtocolTypeMan.HighLevel)
                                            {
                                                len_pack_rcv = tempbufr[off + 2];
                                                len_pack_rcv += ((tempbufr[off + 3] & 0x07) << 8);
                                                len_pack_rcv += 1;
                                                num_pkg_rcvd = 0;
                                            }
                                            else
                                            {
                                                len_pack_rcv = tempbufr[off + 2] + 1;
                                                num_pkg_rcvd = (byte)(tempbufr[off + 3] + ((tempbufr[off + 4] & 0x07) << 8));
                                            }

                                            // The checksum byte sits at off + SIZEOFHEADER +
                                            // len_pack_rcv and must lie inside the buffer.
                                            if (off + CommonDef.SIZEOFHEADER + len_pack_rcv >= tempbufr.Length)
                                            {
                                                errlog = (int)WCommon.ErrorLog.Msglen;
                                                break;
                                            }

                                            // Reply to an intermediate request packet: it must be
                                            // packet 0 with a single payload byte equal to its
                                            // checksum, and that byte must be ACKOK. An error
                                            // acknowledgement returns its code, and anything else
                                            // returns Ackunknown.
                                            if (last_block_snd > 0)
                                            {
                                                if (num_pkg_rcvd != 0)
                                                {
                                                    errlog = (int)WCommon.ErrorLog.Idxpckginconsistent;
                                                    break;
                                                }
                                                if (len_pack_rcv != 1)
                                                {
                                                    errlog = (int)WCommon.ErrorLog.Msglen;
                                                    break;
                                                }
                                                if ((tempbufr[off + CommonDef.SIZEOFHEADER]) != tempbufr[off + CommonDef.SIZEOFHEADER + 1])
                                                {
                                                    errlog = (int)WCommon.ErrorLog.Checksum;
                                                    break;
                                                }
                                                errlog = ParseACKError(tempbufr[off + CommonDef.SIZEOFHEADER]);
                                                if (errlog != (int)WCommon.ErrorLog.Success)
                                                {
                                                    break;
                                                }
                                                if (tempbufr[off + CommonDef.SIZEOFHEADER] == DevOpcode.MISC_RCVD_ACKOK)
                                                    continue;
                                                errlog = (int)WCommon.ErrorLog.Ackunknown;
                                                break;
                                            }
                                            // Payload checksum as in ParseAsyncMessage: byte sum
                                            // modulo 256 compared with the byte after the payload.
                                            checksum = 0;
                                            for (int cc = 0; cc < len_pack_rcv; cc++)
                                            {
                                                checksum += tempbufr[off + CommonDef.SIZEOFHEADER + cc];
                                            }
                                            if (checksum != tempbufr[off + CommonDef.SIZEOFHEADER + len_pack_rcv])
                                            {
                                                errlog = (int)WCommon.ErrorLog.Checksum;
                                                break;
                                            }
                                            else if (!bAsync && num_pkg_rcvd != last_block_rcv)
                                            {
                                                // A packet 0 that arrives while later packets were
                                                // expected is read as an early acknowledgement: an
                                                // error opcode is returned, and anything else is
                                                // accepted.
                                                if (num_pkg_rcvd == 0)
                                                {
                                                    // ack ok received and error found
                                                    errlog = ParseACKError(tempbufr[off + CommonDef.SIZEOFHEADER]);
                                                    if (errlog == (int)WCommon.ErrorLog.Success)
                                                        continue;
                                                    break;
                                                }
                                                else if (num_pkg_rcvd != last_block_rcv)
                                                {
                                                    errlog = (int)WCommon.ErrorLog.Idxpckginconsistent;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Async send: nothing is read. ACKOK is written where the reply opcode
                        // would be, and the exchange counts as successful after a 2 ms pause.
                        tempbufr[CommonDef.SIZEOFHEADER] = (byte)DevOpcode.MISC_RCVD_ACKOK;
                        errlog = (int)WCommon.ErrorLog.Success;
                        Thread.Sleep(2);
                    }
                    // Before copying, PacketCopyFits checks that the first packet and any further
                    // asynchronous packets lie inside both the read buffer and item.rcv_data; if
                    // not, the result is Msglen.
                    if (errlog == (int)WCommon.ErrorLog.Success && !first_block_rcv &&
                        !PacketCopyFits(tempbufr.Length, rcv_buffer.Length, icurrbuffer_rcv, len_pack_rcv, bAsync ? pkgs_rcv - 1 : 0))
                    {
                        errlog = (int)WCommon.ErrorLog.Msglen;
                    }
                    if (errlog == (int)WCommon.ErrorLog.Success)
                    {
                        // Acknowledged request packet: move on to the next one, which is always a
                        // full DEVCOM_LENDATAPACKET bytes.
                        if (first_block_rcv)
                        {
                            last_block_snd -= 1;
                            icurrbuffer_snd += len_send;
                            first_block_snd = false;
                            len_send = CommonDef.DEVCOM_LENDATAPACKET;
                        }
                        else
                        {
                            // Reply packet: its payload goes into rcv_data at icurrbuffer_rcv. In
                            // asynchronous mode the remaining packets follow in tempbufr, each
                            // read as a full DEVCOM_LENDATAPACKET bytes after its header, and are
                            // copied in order.
                            int len_last = len_pack_rcv;
                            Array.Copy(tempbufr, CommonDef.SIZEOFHEADER, rcv_buffer, icurrbuffer_rcv, len_last);
                            // Handling async
                            if (bAsync)
                            {
                                last_block_rcv = pkgs_rcv - 1;
                                icurrbuffer_rcv += len_last;
                                int curr_pg_off = len_last + CommonDef.SIZEOFHEADER + 1;
                                len_last = CommonDef.DEVCOM_LENDATAPACKET;
                                for (int ii = last_block_rcv - 1; ii >= 0; ii--)
                                {
                                    Array.Copy(tempbufr, curr_pg_off + CommonDef.SIZEOFHEADER, rcv_buffer, icurrbuffer_rcv, len_last);
                                    icurrbuffer_rcv += len_last;
                                    curr_pg_off += len_last + CommonDef.SIZEOFHEADER + 1;
                                }
                                last_block_rcv = 0;
                            }

                            // Last reply packet: log commands other than MISC_GET_STREAMINGST and
                            // MISC_GET_REALTIMEINFO, and decode the reply as an acknowledgement if
                            // it has acknowledgement length. Busy, error and timeout
                            // acknowledgements keep the exchange going for a retry; anything else
                            // finishes it.
                            if (last_block_rcv == 0)
                            {
                                if (item.snd_data[0] != DevOpcode.MISC_GET_STREAMINGST && item.snd_data[0] != DevOpcode.MISC_GET_REALTIMEINFO)
                                {
                                    if (item.snd_size > 1)
                                    {
                                        LogManager.Instance.OutDebugString(String.Format("COMANDO [0x{0:x} (0x{1:X}) - 0x{2:X}] Operazione terminata",
                                            item.snd_data[0], item.snd_data[1], item.rcv_data[0]), false);
                                    }
                                    else
                                    {
                                        LogManager.Instance.OutDebugString(String.Format("COMANDO [0x{0:x} - 0x{1:X}] Operazione terminata",
                                            item.snd_data[0], item.rcv_data[0]), false);
                                    }
                                }
                                if (protocol_type == ProtocolTypeMan.Standard && len_last == WCommon.LenRcvd.MISC_SEND_ACKOK ||
                                    protocol_type == ProtocolTypeMan.HighLevel && len_last == WCommon.LenRcvd.MISC_SEND_ACKOK_HL)
                                {
                                    errlog = ParseACKError(tempbufr[CommonDef.SIZEOFHEADER]);
                                }
                                if (errlog != (int)WCommon.ErrorLog.Ackbusy &&
                                    errlog != (int)WCommon.ErrorLog.Ackerror &&
                                    errlog != (int)WCommon.ErrorLog.Acktimeout)
                                {
                                    finished = true;
                                }

                            }
                            else
                            {
                                // More reply packets follow: ask for the next one with ACKOK;
                                // later packets are full size.
                                bAckOK = true;
                                last_block_rcv--;
                                icurrbuffer_rcv += len_last;
                                len_rcv = CommonDef.DEVCOM_LENDATAPACKET;
                            }
                        }
                    }
                    // num_attempt counts failures over the whole message. Busy raises the limit to
                    // PROTOPKG_MAXATTEMPT_onBUSY, and error or timeout acknowledgements restore
                    // item.nAttempt. Both reset the packet counts and the request offset, so the
                    // whole request is sent again from its first block. Other errors keep the
                    // positions, so the next pass sends the current request block again.
                    if (errlog != (int)WCommon.ErrorLog.Success)
                    {
                        num_attempt++;
                        if (errlog == (int)WCommon.ErrorLog.Ackbusy)
                        {
                            cnt_attempt = CommonDef.PROTOPKG_MAXATTEMPT_onBUSY;
                            if (item.snd_protocol_type == ProtocolTypeMan.HighLevel)
                            {
                                pkgs_rcv = 1;
                            }
                            else
                            {
                                pkgs_rcv = (int)Math.Ceiling((double)item.rcv_size / (double)WCommon.CommonDef.DEVCOM_LENDATAPACKET);
                            }
                            last_block_rcv = pkgs_rcv - 1;
                            len_rcv = (int)(item.rcv_size - last_block_rcv * WCommon.CommonDef.DEVCOM_LENDATAPACKET);
                            last_block_snd = pkgs_snd - 1;
                            first_block_snd = true;
                            len_send = (int)(item.snd_size - last_block_snd * WCommon.CommonDef.DEVCOM_LENDATAPACKET);
                            icurrbuffer_snd = 0;
                            send_buffer = item.snd_data;
                        }
                        else if (errlog == (int)WCommon.ErrorLog.Ackerror ||
                            errlog == (int)WCommon.ErrorLog.Acktimeout)
                        {
                            cnt_attempt = item.nAttempt;
                            if (item.snd_protocol_type == ProtocolTypeMan.HighLevel)
                            {
                                pkgs_rcv = 1;
                            }
                            else
                            {
                                pkgs_rcv = (int)Math.Ceiling((double)item.rcv_size / (double)WCommon.CommonDef.DEVCOM_LENDATAPACKET);
                            }
                            last_block_rcv = pkgs_rcv - 1;
                            len_rcv = (int)(item.rcv_size - last_block_rcv * WCommon.CommonDef.DEVCOM_LENDATAPACKET);
                            last_block_snd = pkgs_snd - 1;
                            first_block_snd = true;
                            len_send = (int)(item.snd_size - last_block_snd * WCommon.CommonDef.DEVCOM_LENDATAPACKET);
                            icurrbuffer_snd = 0;
                            send_buffer = item.snd_data;
                        }


                        // Give up once the failures reach the limit. The log names the request
                        // packet for a send-side failure and the reply packet otherwise.
                        if (num_attempt >= cnt_attempt)
                        {
                            if (first_block_rcv)
                                LogManager.Instance.OutDebugString(String.Format("[0x{0:X}] SEND ERROR at pkg {1}", item.snd_data[0], last_block_snd), false);
                            else
                                LogManager.Instance.OutDebugString(String.Format("[0x{0:X}] RCVD ERROR at pkg {1} err {2:X}", item.snd_data[0], last_block_rcv, errlog), false);
                            finished = true;
                        }
                        // Pause before retrying: 50 ms after a busy acknowledgement, 10 ms
                        // otherwise.
                        if (!finished)
                            System.Threading.Thread.Sleep((errlog == (int)WCommon.ErrorLog.Ackbusy) ? 50 : 10);
                    }
                }
                snd_msg = null;

                if (finished)
                    break;
            }
            *(item.errlog) = errlog;
            *(item.rcv_protocol_type) = protocol_type;
            return errlog;
        }

        /// <summary>
        /// Checks that copying a first packet of first_len bytes plus extra_pkgs full packets fits
        /// both buffers. The source holds a header before each payload and a checksum after it, so
        /// with first_len 10 and two extra packets it reads up to SIZEOFHEADER + 10 + 2 *
        /// (DEVCOM_LENDATAPACKET + SIZEOFHEADER + 1) bytes, while the destination needs dst_off +
        /// 10 + 2 * DEVCOM_LENDATAPACKET. Long arithmetic keeps large values from overflowing, and
        /// negative inputs fail.
        /// </summary>
        private static bool PacketCopyFits(int src_len, int dst_len, int dst_off, int first_len, int extra_pkgs)
        {
            if (dst_off < 0 || first_len < 0 || extra_pkgs < 0)
                return false;
            long src_end = (long)CommonDef.SIZEOFHEADER + first_len + (long)extra_pkgs * (CommonDef.DEVCOM_LENDATAPACKET + CommonDef.SIZEOFHEADER + 1);
            long dst_end = (long)dst_off + first_len + (long)extra_pkgs * CommonDef.DEVCOM_LENDATAPACKET;
            return src_end <= src_len && dst_end <= dst_len;
        }

        /// <summary>
        /// Writes len bytes from offset, looping over partial writes. Any failed write returns
        /// false, and the number of passes is capped at the larger of 2 * len and 32, so a 10-byte
        /// packet gets 32. A null buffer or zero length returns false at once.
        /// </summary>
        private bool SendPacket(ref Socket socket, byte[] data, int offset, int len)
        {
            if (data == null || len == 0)
                return false;
            int icurr = offset;
            int to_write = len;
            int attempt = Math.Max(len * 2, 32);
            while (to_write > 0)
            {
                int len_send = 0;
                if (WriteData(ref socket, data, icurr, to_write, ref len_send))
                {
                    to_write -= len_send;
                    icurr += len_send;
                }
                else
                {
                    return false;
                }

                attempt--;
                if (attempt <= 0)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Sends one chunk. It fails if the socket is not connected, if Select finds it not
        /// writable within 100 microseconds, or if Send throws. On success len_send holds the bytes
        /// accepted, which can be fewer than len.
        /// </summary>
        private bool WriteData(ref Socket socket, byte[] buffer, int offset, int len, ref int len_send)
        {
            bool bRet = false;
            int wsent = 0;
            int error_f = 0;
            SocketError cnt_result = SocketError.SocketError;

            if (!socket.Connected)
                return false;

            int time = 100;
            ArrayList check = new ArrayList();
            check.Add(socket);
            try
            {
                Socket.Select(null, check, null, time);
            }
            catch (SocketException ex)
            {
                error_f = ex.ErrorCode;
                return false;
            }
            if (check.Count <= 0)
                return false;
            try
            {
                wsent = socket.Send(buffer, offset, len, SocketFlags.None, out cnt_result);
                cnt_result = SocketError.Success;
            }
            catch (SocketException ex)
            {
                error_f = ex.ErrorCode;
                cnt_result = ex.SocketErrorCode;
            }
            if (error_f != 0 || (int)cnt_result != 0)
            {
                return false;
            }
            len_send = wsent;
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// Reads what is already available: it waits up to 100 microseconds for readability, asks
        /// the socket through DataToRead how many bytes are pending, and receives only when that is
        /// above zero, at most len bytes at offset. It returns false with len_read untouched when
        /// nothing is readable or an error occurs. A readable socket with nothing pending, as after
        /// the peer closes, returns true with len_read 0.
        /// </summary>
        private bool ReceiveData(ref Socket socket, byte[] buffer, int offset, int len, ref int len_read, bool bDebug)
        {
            bool bRet = false;
            int rsent = 0;
            int error_f = 0;
            SocketError cnt_result = SocketError.Success;
            int time = 100;
            ArrayList check = new ArrayList();
            check.Add(socket);
            try
            {
                Socket.Select(check, null, null, time);
            }
            catch (SocketException ex)
            {
                error_f = ex.ErrorCode;
                cnt_result = ex.SocketErrorCode;
            }
            if (error_f != 0 || check.Count <= 0)
                return false;
            if (socket != null)
            {
                byte[] byteToRead = { Convert.ToByte(false) };
                byte[] read_size = new byte[4];
                int len_type = 0;
                try
                {
                    len_type = socket.IOControl(IOControlCode.DataToRead, byteToRead, read_size);
                    if (len_type <= 0)
                        return false;
                }
                catch (SocketException ex)
                {
                    error_f = ex.ErrorCode;
                    cnt_result = ex.SocketErrorCode;
                }
                uint len_tread = BitConverter.ToUInt32(read_size, 0);
                try
                {
                    if (len_tread > 0)
                        rsent = socket.Receive(buffer, offset, len, SocketFlags.None, out cnt_result);
                }
                catch (SocketException ex)
                {
                    error_f = ex.ErrorCode;
                    cnt_result = ex.SocketErrorCode;
                }
            }
            if (error_f != 0 || (int)cnt_result != 0)
            {
                return false;
            }
            len_read = rsent;
            bRet = true;

            return bRet;
        }

        /// <summary>
        /// Pushes an event carrying only its type to the core, as Process does for StopComponent.
        /// </summary>
        private void NotifyEvent(DeviceCmdEventType event_type, int wParam)
        {
            DeviceCmdEventMan notify_evt = new DeviceCmdEventMan();
            notify_evt.type = event_type;
            to_core_writer.Push(notify_evt);
        }

    }
}
