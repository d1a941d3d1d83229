/*
 * Converts messages in both directions between GUIMessage objects and GUIEvent structures, and
 * runs a CommunicationCore that takes the converted events. MarshalAsGUIMessageNative branches on
 * the message type, casts the message to the matching subclass and copies its fields into the
 * matching GUIEvent member. MarshalAsCoreMessageManaged does the reverse: it branches on the event
 * type, builds a new GUIMessage subclass and deep-copies lists, arrays and strings into it. Start
 * must run before Post. Post converts a message, hands the event to the core's queue, and clears
 * the event when any later step fails. The core and subscribers reach the other direction through
 * Raise and the CoreEvent event.
 */
using System;
using System.Collections.Generic;

using XF_CoreCommon;
using XF_CoreMessages;
using XF_CoreShared;

using Messages = XF_CoreMessages.Messages;

namespace XF_RenmeRelCommunication
{
    public class RenmeRelCommClass
    {
        /// <summary>
        /// Holds the core made by Start and set back to null by Stop; Post dereferences it only
        /// after checking running.
        /// </summary>
        private CommunicationCore core;
        /// <summary>
        /// True only between a successful Start and the next Stop. It guards Post and makes a
        /// repeated Start return early without creating a second core.
        /// </summary>
        private bool running;

        /// <summary>
        /// Signature shared by every subscriber of CoreEvent: it receives one converted GUIMessage.
        /// </summary>
        public delegate void RenmeRelCommMessageEventHandler(XF_CoreMessages.GUIMessage e);
        /// <summary>
        /// Private backing event. Code outside this class subscribes through CoreEvent and cannot
        /// invoke the event directly.
        /// </summary>
        event RenmeRelCommMessageEventHandler coreEvent;
        /// <summary>
        /// Forwards add and remove straight to the backing event, so subscription order is the
        /// order handlers run in when Raise fires.
        /// </summary>
        public event RenmeRelCommMessageEventHandler CoreEvent
        {
            add { coreEvent += value; }
            remove { coreEvent -= value; }
        }

        /// <summary>
        /// Invokes every subscriber synchronously on the calling thread, in subscription order.
        /// With no subscribers the null check turns the call into a no-op rather than a
        /// NullReferenceException.
        /// </summary>
        public void Raise(XF_CoreMessages.GUIMessage e)
        {
            if (coreEvent != null)
                coreEvent(e);
        }

        /// <summary>
        /// Creates the object in the stopped state: core is null and running keeps its default of
        /// false until Start succeeds.
        /// </summary>
        public RenmeRelCommClass()
        {
            core = null;
        }

        /// <summary>
        /// Returns true only for the types it recognises, after filling outMsg from inMsg cast to
        /// the subclass that belongs to that type. A null inMsg returns false with outMsg null. Any
        /// other unrecognised type returns false, but outMsg is still a new GUIEvent with only its
        /// type set, which is why Post clears it.
        /// </summary>
        public static bool MarshalAsGUIMessageNative(GUIMessage inMsg, out GUIEvent outMsg)
        {
            outMsg = null;

            if (inMsg == null) return false;            

            bool ret = false;
            // The event is allocated before the type is checked, so every non-null input produces
            // a non-null outMsg, whatever the return value.
            outMsg = new GUIEvent();
            // The numeric value of the message type is reused as the event type, so the two
            // enumerations must keep the same numbering for each type handled here.
            outMsg.type = (GUIEventType)inMsg.type;
            // write struct values
            if (inMsg.type == (GUIEventTypeEnum)Messages.DISCOVERY)
            {
                outMsg.discoveryParam.manID = ((DiscoveryMessage)inMsg).manID;
                outMsg.discoveryParam.bLockIPChange = ((DiscoveryMessage)inMsg).bLockIPChange;
                outMsg.discoveryParam.bUseDHCP = ((DiscoveryMessage)inMsg).bUseDHCP;
                outMsg.discoveryParam.mode = ((DiscoveryMessage)inMsg).mode;
                // Copies at most 8 bytes. A 5-byte source fills destination slots 0 to 4 and
                // leaves the rest as the new event created them. A 12-byte source is cut to its
                // first 8.
                Int32 len = Math.Min(8, ((DiscoveryMessage)inMsg).data.Length);
                for (int i = 0; i < len; i++)
                    outMsg.discoveryParam.data[i] = ((DiscoveryMessage)inMsg).data[i];
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.FINGERPRINT)
            {
                outMsg.fingerprintParam.manID = ((FingerPrintSWParamMsgMan)inMsg).manID;
                outMsg.fingerprintParam.swrev = ((FingerPrintSWParamMsgMan)inMsg).swrev;
                outMsg.fingerprintParam.bDisableUDP = ((FingerPrintSWParamMsgMan)inMsg).bDisableUDP;
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.NETWORKLISTENING)
            {
                // The range and mask are always copied as exactly 4 bytes, so both source arrays
                // must hold at least 4 entries or the loop throws IndexOutOfRangeException.
                for (int i = 0; i < 4; i++)
                {
                    outMsg.netlisteningParam.dstIPrange[i] = ((NetworkListeningParamMsgMan)inMsg).dstIPrange[i];
                    outMsg.netlisteningParam.subMask[i] = ((NetworkListeningParamMsgMan)inMsg).subMask[i];
                }
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.SEND_BROADCAST)
            {
                outMsg.broadcastParam.bOldMultiCastGroup = ((BroadcastParamMsgMan)inMsg).bOldMultiCastGroup;
                ret = true;
            }
            else if (inMsg.type == GUIEventTypeEnum.GUIEVENT_CONNECT_OR_UPDATE)
            {
                outMsg.connectInfo.href = ((ConnectionInfoMessage)inMsg).href;
                // The signed port becomes UInt32. In the default unchecked context a negative port
                // such as -1 turns into 4294967295; MarshalAsCoreMessageManaged casts it back to
                // Int32.
                outMsg.connectInfo.port = (UInt32)((ConnectionInfoMessage)inMsg).port;
                outMsg.connectInfo.nAttempt = ((ConnectionInfoMessage)inMsg).nAttempt;
                // The unsigned serial number is stored as Int64. A value above Int64.MaxValue
                // keeps its bits but reads as negative, and the reverse cast to UInt64 in
                // MarshalAsCoreMessageManaged restores the original value.
                outMsg.connectInfo.SN = (Int64)((ConnectionInfoMessage)inMsg).SN;
                outMsg.connectInfo.isNew = ((ConnectionInfoMessage)inMsg).isNew;
                outMsg.connectInfo.handle_ret = ((ConnectionInfoMessage)inMsg).handle_ret;
                outMsg.connectInfo.err = ((ConnectionInfoMessage)inMsg).err;
                outMsg.connectInfo.bResetTCP = ((ConnectionInfoMessage)inMsg).bResetTCP;
                outMsg.connectInfo.bDisconnectFirst = ((ConnectionInfoMessage)inMsg).bDisconnectFirst;
                outMsg.connectInfo.sm_opcode = ((ConnectionInfoMessage)inMsg).sm_opcode;
                for (int i = 0; i < 4; i++)
                {
                    outMsg.connectInfo.srcIP[i] = ((ConnectionInfoMessage)inMsg).srcIP[i];
                    outMsg.connectInfo.dstIP[i] = ((ConnectionInfoMessage)inMsg).dstIP[i];
                }
                // Exactly 5 return-info entries are copied, each narrowed to Byte. A source value
                // of 300 would arrive as 44 in an unchecked context.
                for (int i = 0; i < 5; i++)
                {
                    outMsg.connectInfo.ret_info[i] = (Byte)((ConnectionInfoMessage)inMsg).ret_info[i];
                }
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.SND_BLOCKING ||
                     inMsg.type == (GUIEventTypeEnum)Messages.SND_GLOBAL ||
                     inMsg.type == (GUIEventTypeEnum)Messages.SND_SCAN)
            {
                // The three send types share one BlockingMessage layout, so one branch copies the
                // send half first and then the receive half.
                outMsg.msg.sndmsg.coderef = ((BlockingMessage)inMsg).sndmsg.coderef;
                outMsg.msg.sndmsg.statemachineref = ((BlockingMessage)inMsg).sndmsg.statemachineref;
                outMsg.msg.sndmsg.unicast_addr = ((BlockingMessage)inMsg).sndmsg.unicast_addr;
                outMsg.msg.sndmsg.protocol_type = ((BlockingMessage)inMsg).sndmsg.protocol_type;
                outMsg.msg.sndmsg.payload_ver = ((BlockingMessage)inMsg).sndmsg.payload_ver;
                outMsg.msg.sndmsg.FWrev = ((BlockingMessage)inMsg).sndmsg.FWrev;
                outMsg.msg.sndmsg.ch_curr = ((BlockingMessage)inMsg).sndmsg.ch_curr;
                outMsg.msg.sndmsg.lv_curr = ((BlockingMessage)inMsg).sndmsg.lv_curr;
                outMsg.msg.sndmsg.lv_dst = ((BlockingMessage)inMsg).sndmsg.lv_dst;
                outMsg.msg.sndmsg.lv_audio = ((BlockingMessage)inMsg).sndmsg.lv_audio;
                outMsg.msg.sndmsg.pauseStreaming = ((BlockingMessage)inMsg).sndmsg.pauseStreaming;
                outMsg.msg.sndmsg.pg = ((BlockingMessage)inMsg).sndmsg.pg;
                // The numeric href becomes an IntPtr here. MarshalAsCoreMessageManaged reads it
                // back with ToInt32, which throws OverflowException on a 64-bit process if the
                // pointer value no longer fits in 32 bits.
                outMsg.msg.sndmsg.href = (IntPtr)(((BlockingMessage)inMsg).sndmsg.href);
                outMsg.msg.sndmsg.timeout = ((BlockingMessage)inMsg).sndmsg.timeout;
                outMsg.msg.sndmsg.addr = ((BlockingMessage)inMsg).sndmsg.addr;
                outMsg.msg.sndmsg.async.bRcvd = ((BlockingMessage)inMsg).sndmsg.async.bRcvd;
                outMsg.msg.sndmsg.async.bSend = ((BlockingMessage)inMsg).sndmsg.async.bSend;
                outMsg.msg.sndmsg.async.bUDPMsg = ((BlockingMessage)inMsg).sndmsg.async.bUDPMsg;
                outMsg.msg.sndmsg.msg.len = ((BlockingMessage)inMsg).sndmsg.msg.len;
                // A buffer of exactly len bytes is allocated and filled only when len is positive.
                // With len 0 or negative, data is left as the new event created it. The source
                // data must hold at least len bytes.
                if (outMsg.msg.sndmsg.msg.len > 0)
                {
                    outMsg.msg.sndmsg.msg.data = new Byte[outMsg.msg.sndmsg.msg.len];
                    for (int i = 0; i < outMsg.msg.sndmsg.msg.len; i++)
                    {
                        outMsg.msg.sndmsg.msg.data[i] = ((BlockingMessage)inMsg).sndmsg.msg.data[i];
                    }

                }
                outMsg.msg.rcvmsg.err = ((BlockingMessage)inMsg).rcvmsg.err;
                outMsg.msg.rcvmsg.protocol_type = ((BlockingMessage)inMsg).rcvmsg.protocol_type;
                outMsg.msg.rcvmsg.msg.len = ((BlockingMessage)inMsg).rcvmsg.msg.len;
                // Same rule as the send payload: only a positive length allocates and copies, and
                // exactly len bytes are read from the source.
                if (outMsg.msg.rcvmsg.msg.len > 0)
                {
                    outMsg.msg.rcvmsg.msg.data = new Byte[outMsg.msg.rcvmsg.msg.len];
                    for (int i = 0; i < outMsg.msg.rcvmsg.msg.len; i++)
                    {
                        outMsg.msg.rcvmsg.msg.data[i] = ((BlockingMessage)inMsg).rcvmsg.msg.data[i];
                    }
                }
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.SND_FWUP)
            {
                // The message's handle and statemachineref fields are stored under the event's
                // hRef and sm_opcode names.
                outMsg.updfw.hRef = ((UpdateFWParamsMessage)inMsg).handle;
                outMsg.updfw.sm_opcode = ((UpdateFWParamsMessage)inMsg).statemachineref;
                outMsg.updfw.FWrev = ((UpdateFWParamsMessage)inMsg).FWrev;
                outMsg.updfw.addr = ((UpdateFWParamsMessage)inMsg).addr;
                outMsg.updfw.bAsync = ((UpdateFWParamsMessage)inMsg).bAsync;
                outMsg.updfw.bDSP = ((UpdateFWParamsMessage)inMsg).bDSP;
                outMsg.updfw.idxFW = ((UpdateFWParamsMessage)inMsg).idxFW;
                outMsg.updfw.err = ((UpdateFWParamsMessage)inMsg).err;
                outMsg.updfw.protocol_type = ((UpdateFWParamsMessage)inMsg).protocol_type;
                // A fresh list is built so the event shares no record objects with the message.
                // Each record is copied field by field into a new FWRecordMan.
                outMsg.updfw.record_list = new System.Collections.Generic.List<XF_CoreShared.FWRecordMan>();
                Int32 count = ((UpdateFWParamsMessage)inMsg).record_list.Count;
                for (int j = 0; j < count; j++)
                {
                    XF_CoreShared.FWRecordMan rec = ((UpdateFWParamsMessage)inMsg).record_list[j];
                    XF_CoreShared.FWRecordMan newrec = new XF_CoreShared.FWRecordMan();
                    newrec.len = rec.len;
                    newrec.address = rec.address;
                    newrec.type = rec.type;
                    newrec.checksum = rec.checksum;
                    // Exactly len data bytes are copied per record, so the array created by the
                    // FWRecordMan constructor and the source record's data must both hold at least
                    // len bytes.
                    for (int i = 0; i < newrec.len; i++)
                    {
                        newrec.data[i] = rec.data[i];
                    }
                    outMsg.updfw.record_list.Add(newrec);
                }
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.NETWORK_INFO)
            {
                // IP, gateway and subnet mask are copied as 4 bytes each and the MAC as 6, so the
                // source arrays must be at least that long.
                for (int i = 0; i < 4; i++)
                {
                    outMsg.network_info.IP[i] = ((NetworkInfoMessage)inMsg).IP[i];
                    outMsg.network_info.Gateway[i] = ((NetworkInfoMessage)inMsg).Gateway[i];
                    outMsg.network_info.Submask[i] = ((NetworkInfoMessage)inMsg).Submask[i];
                }
                for (int i = 0; i < 6; i++)
                {
                    outMsg.network_info.MAC[i] = ((NetworkInfoMessage)inMsg).MAC[i];
                }
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.ST_CONNECTING ||
                     inMsg.type == GUIEventTypeEnum.GUIEVENT_FINESTATE_DISCONNECTION ||
                     inMsg.type == GUIEventTypeEnum.GUIEVENT_DESTROYIFMOCK ||
                     inMsg.type == GUIEventTypeEnum.GUIEVENT_DESTROYALL ||
                     inMsg.type == GUIEventTypeEnum.GUIEVENT_SAVECONFIG ||
                     inMsg.type == GUIEventTypeEnum.GUIEVENT_REGISTER_ABC)
            {
                outMsg.deviceCmdManInfo.handle = (IntPtr)((DeviceCmdMananagerInfoMan)inMsg).handle;
                outMsg.deviceCmdManInfo.handle2 = (IntPtr)((DeviceCmdMananagerInfoMan)inMsg).handle2;
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.SND_KEEP_ALIVE)
            {
                // Copies the keep-alive timing, addressing and async flags first, then every UI
                // monitoring parameter including both rta pin settings, field by field.
                outMsg.kaParams.hRef = (IntPtr)((KeepAliveMessageParams)inMsg).hRef;
                outMsg.kaParams.timer = ((KeepAliveMessageParams)inMsg).timer;
                outMsg.kaParams.addr = ((KeepAliveMessageParams)inMsg).addr;
                outMsg.kaParams.FWrev = ((KeepAliveMessageParams)inMsg).FWrev;
                outMsg.kaParams.FWtype = ((KeepAliveMessageParams)inMsg).FWtype;
                outMsg.kaParams.async.bRcvd = ((KeepAliveMessageParams)inMsg).async.bRcvd;
                outMsg.kaParams.async.bSend = ((KeepAliveMessageParams)inMsg).async.bSend;
                outMsg.kaParams.async.bUDPMsg = ((KeepAliveMessageParams)inMsg).async.bUDPMsg;
                outMsg.kaParams.uiparams.block_ref = ((KeepAliveMessageParams)inMsg).uiparams.block_ref;
                outMsg.kaParams.uiparams.ch0_block = ((KeepAliveMessageParams)inMsg).uiparams.ch0_block;
                outMsg.kaParams.uiparams.ch0_meter = ((KeepAliveMessageParams)inMsg).uiparams.ch0_meter;
                outMsg.kaParams.uiparams.iPg = ((KeepAliveMessageParams)inMsg).uiparams.iPg;
                outMsg.kaParams.uiparams.ch0_cpu = ((KeepAliveMessageParams)inMsg).uiparams.ch0_cpu;
                outMsg.kaParams.uiparams.bPeak = ((KeepAliveMessageParams)inMsg).uiparams.bPeak;
                outMsg.kaParams.uiparams.amplimonitor_freq = ((KeepAliveMessageParams)inMsg).uiparams.amplimonitor_freq;
                outMsg.kaParams.uiparams.cpumonitor_freq = ((KeepAliveMessageParams)inMsg).uiparams.cpumonitor_freq;
                outMsg.kaParams.uiparams.cpumonitor_numpag = ((KeepAliveMessageParams)inMsg).uiparams.cpumonitor_numpag;
                outMsg.kaParams.uiparams.numCh = ((KeepAliveMessageParams)inMsg).uiparams.numCh;
                outMsg.kaParams.uiparams.bShortInfo = ((KeepAliveMessageParams)inMsg).uiparams.bShortInfo;
                outMsg.kaParams.uiparams.volt_max = ((KeepAliveMessageParams)inMsg).uiparams.volt_max;
                outMsg.kaParams.uiparams.amp_max = ((KeepAliveMessageParams)inMsg).uiparams.amp_max;
                outMsg.kaParams.uiparams.rta_pin1.bUsed = ((KeepAliveMessageParams)inMsg).uiparams.rta_pin1.bUsed;
                outMsg.kaParams.uiparams.rta_pin1.bRMS = ((KeepAliveMessageParams)inMsg).uiparams.rta_pin1.bRMS;
                outMsg.kaParams.uiparams.rta_pin1.idx = ((KeepAliveMessageParams)inMsg).uiparams.rta_pin1.idx;
                outMsg.kaParams.uiparams.rta_pin1.direction = ((KeepAliveMessageParams)inMsg).uiparams.rta_pin1.direction;
                outMsg.kaParams.uiparams.rta_pin2.bUsed = ((KeepAliveMessageParams)inMsg).uiparams.rta_pin2.bUsed;
                outMsg.kaParams.uiparams.rta_pin2.bRMS = ((KeepAliveMessageParams)inMsg).uiparams.rta_pin2.bRMS;
                outMsg.kaParams.uiparams.rta_pin2.idx = ((KeepAliveMessageParams)inMsg).uiparams.rta_pin2.idx;
                outMsg.kaParams.uiparams.rta_pin2.direction = ((KeepAliveMessageParams)inMsg).uiparams.rta_pin2.direction;
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.SCAN_IP)
            {
                // The start and stop addresses of the scan range are copied one byte at a time, so
                // both source arrays need at least 4 entries.
                outMsg.pingip.startIP[0] = ((PingIPsMessage)inMsg).start_IP[0];
                outMsg.pingip.startIP[1] = ((PingIPsMessage)inMsg).start_IP[1];
                outMsg.pingip.startIP[2] = ((PingIPsMessage)inMsg).start_IP[2];
                outMsg.pingip.startIP[3] = ((PingIPsMessage)inMsg).start_IP[3];
                outMsg.pingip.stopIP[0] = ((PingIPsMessage)inMsg).stop_IP[0];
                outMsg.pingip.stopIP[1] = ((PingIPsMessage)inMsg).stop_IP[1];
                outMsg.pingip.stopIP[2] = ((PingIPsMessage)inMsg).stop_IP[2];
                outMsg.pingip.stopIP[3] = ((PingIPsMessage)inMsg).stop_IP[3];
                ret = true;
            }
            else if (inMsg.type == (GUIEventTypeEnum)Messages.DISCOVERY_STOP ||
                     inMsg.type == (GUIEventTypeEnum)Messages.SEND_SERV_REQ ||
                     inMsg.type == (GUIEventTypeEnum)Messages.NETWORK_STOP_USERS ||
                     inMsg.type == (GUIEventTypeEnum)Messages.SEND_FINGERPRINT_REQ ||
                     inMsg.type == (GUIEventTypeEnum)Messages.SCAN_IP_STOP ||
                     inMsg.type == (GUIEventTypeEnum)Messages.NETWORKLISTENING_STOP)
            {
                ret = true;
            }

            // Stays false for any type none of the branches above recognised.
            return ret;

        }


        /// <summary>
        /// Returns true and a new GUIMessage for the event types it recognises. For any other type
        /// it returns false and outMsg stays null, and the message built so far is dropped. e must
        /// not be null, because its type is read without a check.
        /// </summary>
        public static bool MarshalAsCoreMessageManaged(GUIEvent e, out GUIMessage outMsg)
        {
            outMsg = null;
            bool ret = false;
            GUIMessage msg = null;
            // Each discovered device is deep-copied into a new entry. String.Copy throws
            // ArgumentNullException if a device name is null, so every name must be set.
            if (e.type == GUIEventType.GUIEVENT_APPEND_DEVICE)
            {
                msg = new DiscoveredIPMessage();
                // An empty ipdev_list still yields a DiscoveredIPMessage with an empty list and a
                // true result.
                foreach (XF_CoreCommon.DiscoverdDeviceInfoMsgMan dev in e.ipdev_list)
                {
                    XF_CoreCommon.DiscoverdDeviceInfoMsgMan newdev = new XF_CoreCommon.DiscoverdDeviceInfoMsgMan();
                    newdev.port = dev.port;
                    newdev.SN = dev.SN;
                    newdev.bBusy = (dev.bBusy == true ? true : false);
                    newdev.bBusy_byMe = (dev.bBusy_byMe == true ? true : false);
                    newdev.isMock = (dev.isMock == true ? true : false);
                    newdev.fw_rev = dev.fw_rev;
                    newdev.fw_type = dev.fw_type;
                    newdev.multifw = dev.multifw;
                    newdev.man_id = dev.man_id;
                    newdev.name = String.Copy(dev.name);
                    newdev.bDHCP = (dev.bDHCP == true ? true : false);
                    for (int i = 0; i < 4; i++)
                        newdev.address[i] = dev.address[i];
                    for (int i = 0; i < 6; i++)
                        newdev.mac[i] = dev.mac[i];
                    ((DiscoveredIPMessage)msg).list.Add(newdev);
                }
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_APPEND_SERVER)
            {
                // Each server entry keeps its software revision, its id and a 6-byte MAC. As with
                // devices, an empty list still succeeds.
                msg = new FingerprintMessage();
                foreach (XF_CoreShared.FingerprintInfoMsg server in e.server_list)
                {
                    XF_CoreShared.FingerprintInfoMsg newserver = new XF_CoreShared.FingerprintInfoMsg();
                    newserver.sw_rev = server.sw_rev;
                    newserver.man_id = server.man_id;
                    for (int i = 0; i < 6; i++)
                        newserver.mac[i] = server.mac[i];
                    ((FingerprintMessage)msg).list.Add(newserver);
                }
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_CONNECTION_ATTEMPT)
            {
                // An attempt notice carries only the href and the total and current attempt
                // counters. Every other connection field keeps the constructor's values.
                msg = new ConnectionInfoMessage(GUIEventTypeEnum.GUIEVENT_CONNECTION_ATTEMPT, e.connectInfo.href);
                ((ConnectionInfoMessage)msg).nAttempt = e.connectInfo.nAttempt;
                ((ConnectionInfoMessage)msg).currAttempt = e.connectInfo.currAttempt;
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_CONNECTION_ENDED)
            {
                // A finished connection copies the full connection record. The port and serial
                // number casts undo the ones made in MarshalAsGUIMessageNative, so a round trip
                // keeps the original values.
                msg = new ConnectionInfoMessage(GUIEventTypeEnum.GUIEVENT_CONNECTION_ENDED, e.connectInfo.href);
                ((ConnectionInfoMessage)msg).port = (Int32)e.connectInfo.port;
                ((ConnectionInfoMessage)msg).nAttempt = e.connectInfo.nAttempt;
                ((ConnectionInfoMessage)msg).SN = (UInt64)e.connectInfo.SN;
                ((ConnectionInfoMessage)msg).isNew = (e.connectInfo.isNew == true ? true : false);
                ((ConnectionInfoMessage)msg).handle_ret = e.connectInfo.handle_ret;
                ((ConnectionInfoMessage)msg).err = e.connectInfo.err;
                ((ConnectionInfoMessage)msg).bResetTCP = (e.connectInfo.bResetTCP == true ? true : false);
                ((ConnectionInfoMessage)msg).bDisconnectFirst = (e.connectInfo.bDisconnectFirst == true ? true : false);
                ((ConnectionInfoMessage)msg).sm_opcode = e.connectInfo.sm_opcode;
                for (int i = 0; i < 4; i++)
                {
                    ((ConnectionInfoMessage)msg).srcIP[i] = e.connectInfo.srcIP[i];
                    ((ConnectionInfoMessage)msg).dstIP[i] = e.connectInfo.dstIP[i];
                }
                for (int i = 0; i < 5; i++)
                {
                    ((ConnectionInfoMessage)msg).ret_info[i] = e.connectInfo.ret_info[i];
                }
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_BLOCKING_RET ||
                     e.type == GUIEventType.GUIEVENT_GLOBAL_RET ||
                     e.type == GUIEventType.GUIEVENT_SEND_FAST_CMD ||
                     e.type == GUIEventType.GUIEVENT_SEND_SLOW_CMD)
            {
                // The send half is rebuilt as a new SendMsg rather than shared, so later changes
                // to the event do not reach the message.
                SendMsg sndmsg = new SendMsg();
                sndmsg.coderef = e.msg.sndmsg.coderef;
                sndmsg.statemachineref = e.msg.sndmsg.statemachineref;
                sndmsg.unicast_addr = e.msg.sndmsg.unicast_addr;
                sndmsg.protocol_type = e.msg.sndmsg.protocol_type;
                sndmsg.payload_ver = e.msg.sndmsg.payload_ver;
                sndmsg.FWrev = e.msg.sndmsg.FWrev;
                sndmsg.ch_curr = e.msg.sndmsg.ch_curr;
                sndmsg.lv_curr = e.msg.sndmsg.lv_curr;
                sndmsg.lv_dst = e.msg.sndmsg.lv_dst;
                sndmsg.lv_audio = e.msg.sndmsg.lv_audio;
                // Only STREAM_PAUSE and STREAM_RESTART pass through. Any other value, including
                // ones outside the enumeration, becomes UNCHANGED.
                switch (e.msg.sndmsg.pauseStreaming)
                {
                    case XF_CoreShared.DevicePauseStreaming.STREAM_PAUSE:
                        {
                            sndmsg.pauseStreaming = XF_CoreShared.DevicePauseStreaming.STREAM_PAUSE;
                            break;
                        }
                    case XF_CoreShared.DevicePauseStreaming.STREAM_RESTART:
                        {
                            sndmsg.pauseStreaming = XF_CoreShared.DevicePauseStreaming.STREAM_RESTART;
                            break;
                        }
                    default:
                        {
                            sndmsg.pauseStreaming = XF_CoreShared.DevicePauseStreaming.UNCHANGED;
                            break;
                        }
                }
                sndmsg.pg = e.msg.sndmsg.pg;
                // ToInt32 throws OverflowException on a 64-bit process when the pointer exceeds
                // the Int32 range, which would abort the whole conversion.
                sndmsg.href = e.msg.sndmsg.href.ToInt32();
                sndmsg.timeout = e.msg.sndmsg.timeout;
                sndmsg.addr = e.msg.sndmsg.addr;
                sndmsg.async.bRcvd = (e.msg.sndmsg.async.bRcvd == true ? true : false);
                sndmsg.async.bSend = (e.msg.sndmsg.async.bSend == true ? true : false);
                sndmsg.async.bUDPMsg = (e.msg.sndmsg.async.bUDPMsg == true ? true : false);
                sndmsg.msg.len = e.msg.sndmsg.msg.len;
                // A payload buffer is allocated only for a positive length, and exactly that many
                // bytes are copied.
                if (e.msg.sndmsg.msg.len > 0)
                {
                    sndmsg.msg.data = new byte[e.msg.sndmsg.msg.len];
                    for (int i = 0; i < e.msg.sndmsg.msg.len; i++)
                        sndmsg.msg.data[i] = (byte)e.msg.sndmsg.msg.data[i];
                }

                RcvdMsg rcvMsg = new RcvdMsg();
                rcvMsg.err = e.msg.rcvmsg.err;
                rcvMsg.msg.len = e.msg.rcvmsg.msg.len;
                rcvMsg.protocol_type = e.msg.rcvmsg.protocol_type;
                if (e.msg.rcvmsg.msg.len > 0)
                {
                    rcvMsg.msg.data = new byte[e.msg.rcvmsg.msg.len];
                    for (int i = 0; i < e.msg.rcvmsg.msg.len; i++)
                        rcvMsg.msg.data[i] = (byte)e.msg.rcvmsg.msg.data[i];
                }
                // GUIEVENT_NULL is only a starting value. The enclosing condition admits just
                // these four event types, so one of the following assignments always replaces it.
                GUIEventTypeEnum type = GUIEventTypeEnum.GUIEVENT_NULL;
                if (e.type == GUIEventType.GUIEVENT_BLOCKING_RET) type = GUIEventTypeEnum.GUIEVENT_BLOCKING_RET;
                else if (e.type == GUIEventType.GUIEVENT_GLOBAL_RET) type = GUIEventTypeEnum.GUIEVENT_GLOBAL_RET;
                else if (e.type == GUIEventType.GUIEVENT_SEND_FAST_CMD) type = GUIEventTypeEnum.GUIEVENT_SEND_FAST_CMD;
                else if (e.type == GUIEventType.GUIEVENT_SEND_SLOW_CMD) type = GUIEventTypeEnum.GUIEVENT_SEND_SLOW_CMD;

                msg = new BlockingMessage(type, sndmsg, rcvMsg);
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_REALTIME_INFO)
            {
                // Realtime status is copied field by field into the message's info structure:
                // handles and error first, then the boolean status flags, then the numeric
                // readings.
                msg = new RealTimeInfoMessage();
                ((RealTimeInfoMessage)msg).info.rthRef = e.rtInfo.rthRef;
                ((RealTimeInfoMessage)msg).info.info_type = e.rtInfo.info_type;
                ((RealTimeInfoMessage)msg).info.err = e.rtInfo.err;
                ((RealTimeInfoMessage)msg).info.block_ref = e.rtInfo.block_ref;
                ((RealTimeInfoMessage)msg).info.ch_ref = e.rtInfo.ch_ref;
                ((RealTimeInfoMessage)msg).info.bStreaming = (e.rtInfo.bStreaming == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bSPDIF_datapresent = (e.rtInfo.bSPDIF_datapresent == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bIdentify = (e.rtInfo.bIdentify == true ? true : false);
                ((RealTimeInfoMessage)msg).info.curr_temp = e.rtInfo.curr_temp;
                ((RealTimeInfoMessage)msg).info.bExtChange = (e.rtInfo.bExtChange == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bSourceChange = (e.rtInfo.bSourceChange == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bStandBy = (e.rtInfo.bStandBy == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bHighPowerState = (e.rtInfo.bHighPowerState == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bNeedRestart = (e.rtInfo.bNeedRestart == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bWatchdogRestart = (e.rtInfo.bWatchdogRestart == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bSpeakerPhase = (e.rtInfo.bSpeakerPhase == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bSpeakerPhase_Error = (e.rtInfo.bSpeakerPhase_Error == true ? true : false);
                ((RealTimeInfoMessage)msg).info.count_standby_error = e.rtInfo.count_standby_error;
                ((RealTimeInfoMessage)msg).info.bIdentEnd_DSPNotify = (e.rtInfo.bIdentEnd_DSPNotify == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bIdentEnd = (e.rtInfo.bIdentEnd == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bBusyInfo = (e.rtInfo.bBusyInfo == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bBTConnected = (e.rtInfo.bBTConnected == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bBTVisible = (e.rtInfo.bBTVisible == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bRTInfo_LowPower = (e.rtInfo.bRTInfo_LowPower == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bCPUOverload = (e.rtInfo.bCPUOverload == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bExtConnected = (e.rtInfo.bExtConnected == true ? true : false);
                ((RealTimeInfoMessage)msg).info.cpu_load = e.rtInfo.cpu_load;
                ((RealTimeInfoMessage)msg).info.dante_sample_rate = e.rtInfo.dante_sample_rate;
                ((RealTimeInfoMessage)msg).info.bDeviceEvent = (e.rtInfo.bDeviceEvent == true ? true : false);
                ((RealTimeInfoMessage)msg).info.input_ref = e.rtInfo.input_ref;
                ((RealTimeInfoMessage)msg).info.output_ref = e.rtInfo.output_ref;
                ((RealTimeInfoMessage)msg).info.bDiagnosticsRecEnd = (e.rtInfo.bDiagnosticsRecEnd == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bRTA1_DCneg = (e.rtInfo.bRTA1_DCneg == true ? true : false);
                ((RealTimeInfoMessage)msg).info.bRTA2_DCneg = (e.rtInfo.bRTA2_DCneg == true ? true : false);
                ((RealTimeInfoMessage)msg).info.warning_delay.delay_in.bMinOutRange = (e.rtInfo.warning_delay.delay_in.bMinOutRange == true ? true : false);
                ((RealTimeInfoMessage)msg).info.warning_delay.delay_in.bMaxOutRange = (e.rtInfo.warning_delay.delay_in.bMaxOutRange == true ? true : false);
                ((RealTimeInfoMessage)msg).info.warning_delay.delay_out.bMinOutRange = (e.rtInfo.warning_delay.delay_out.bMinOutRange == true ? true : false);
                ((RealTimeInfoMessage)msg).info.warning_delay.delay_out.bMaxOutRange = (e.rtInfo.warning_delay.delay_out.bMaxOutRange == true ? true : false);
                // The loop bound comes from the destination vu1 array. vu2, vu3, vu4, vu7, vu8 and
                // every source array read here must be at least that long.
                for (int i = 0; i < ((RealTimeInfoMessage)msg).info.vu1.Length; i++)
                {
                    ((RealTimeInfoMessage)msg).info.vu1[i] = e.rtInfo.vu1[i];
                    ((RealTimeInfoMessage)msg).info.vu2[i] = e.rtInfo.vu2[i];
                    ((RealTimeInfoMessage)msg).info.vu3[i] = e.rtInfo.vu3[i];
                    ((RealTimeInfoMessage)msg).info.vu4[i] = e.rtInfo.vu4[i];
                    ((RealTimeInfoMessage)msg).info.vu7[i] = e.rtInfo.vu7[i];
                    ((RealTimeInfoMessage)msg).info.vu8[i] = e.rtInfo.vu8[i];
                }
                // vu5 sets the bound for vu5 and vu6, which may differ in length from the other
                // meter arrays.
                for (int i = 0; i < ((RealTimeInfoMessage)msg).info.vu5.Length; i++)
                {
                    ((RealTimeInfoMessage)msg).info.vu5[i] = e.rtInfo.vu5[i];
                    ((RealTimeInfoMessage)msg).info.vu6[i] = e.rtInfo.vu6[i];
                }
                // flag1 sets the bound for all six flag arrays, in both the source and the
                // destination.
                for (int i = 0; i < ((RealTimeInfoMessage)msg).info.flag1.Length; i++)
                {
                    ((RealTimeInfoMessage)msg).info.flag1[i] = e.rtInfo.flag1[i];
                    ((RealTimeInfoMessage)msg).info.flag2[i] = e.rtInfo.flag2[i];
                    ((RealTimeInfoMessage)msg).info.flag3[i] = e.rtInfo.flag3[i];
                    ((RealTimeInfoMessage)msg).info.flag4[i] = e.rtInfo.flag4[i];
                    ((RealTimeInfoMessage)msg).info.flag5[i] = e.rtInfo.flag5[i];
                    ((RealTimeInfoMessage)msg).info.flag6[i] = e.rtInfo.flag6[i];
                }
                // A fixed count of debug values is copied, so both debugvar arrays must hold at
                // least DEBUGVAR_NUMMAX entries.
                for (int i = 0; i < XF_CoreCommon.WCommon.DEBUGVAR_NUMMAX; i++)
                {
                    ((RealTimeInfoMessage)msg).info.debugvar[i] = e.rtInfo.debugvar[i];
                }
                ((RealTimeInfoMessage)msg).info.BTname = String.Copy(e.rtInfo.BTname);
                ((RealTimeInfoMessage)msg).info.BTname = ((RealTimeInfoMessage)msg).info.BTname.Trim(new char[1] { '\0' });
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_FWUP_ERR)
            {
                // A firmware update error carries only the handle, the state machine opcode and
                // the error value.
                msg = new UpdateFWParamsMessage(GUIEventTypeEnum.GUIEVENT_FWUP_ERR, e.updfw.hRef, e.updfw.sm_opcode);
                ((UpdateFWParamsMessage)msg).err = e.updfw.err;
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_PROC_EVENT)
            {
                // A process event needs only its handle and value, both passed to the constructor.
                msg = new ProcEventMessage(e.proc.hRef, e.proc.val);
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_SCAN_IP)
            {
                // Scan progress reports the address being probed, as 4 bytes, together with the
                // current wait bar value.
                msg = new PingIPsMessage(GUIEventTypeEnum.GUIEVENT_SCAN_IP);
                ((PingIPsMessage)msg).curr_IP[0] = e.pingip.currIP[0];
                ((PingIPsMessage)msg).curr_IP[1] = e.pingip.currIP[1];
                ((PingIPsMessage)msg).curr_IP[2] = e.pingip.currIP[2];
                ((PingIPsMessage)msg).curr_IP[3] = e.pingip.currIP[3];
                ((PingIPsMessage)msg).waitbarval = e.pingip.waitbarvalue;
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_CORE_DEBUG_STRING)
            {
                // The debug text is copied into a new string. String.Copy throws
                // ArgumentNullException if the source string is null.
                msg = new CoreDebugStringMan(String.Copy(e.coreDebugString.stringa));
                ret = true;
            }
            else if (e.type == GUIEventType.GUIEVENT_NETWORKLISTENING)
            {
                // The listening report copies a 4-byte destination range and a 6-byte MAC. The
                // description character array becomes a string with any NULs it contains kept; a
                // null array gives an empty string.
                msg = new NetworkListeningParamMsgMan(GUIEventTypeEnum.GUIEVENT_NETWORKLISTENING);
                for (int i = 0; i < 4; i++)
                    ((NetworkListeningParamMsgMan)msg).dstIPrange[i] = e.netlisteningParam.dstIPrange[i];
                for (int i = 0; i < 6; i++)
                    ((NetworkListeningParamMsgMan)msg).macaddress[i] = e.netlisteningParam.macaddress[i];
                ((NetworkListeningParamMsgMan)msg).description = new string(e.netlisteningParam.description);
                ret = true;
            }
            // outMsg is set only on success, so callers never receive a partly built message for
            // an unrecognised type.
            if (ret == true)
                outMsg = msg;
            return ret;
        }

        public static bool PingIP_wrapper(byte[] _ip)
        {
            if (_ip == null) return false;
            if (_ip.Length < 4) return false;
            if (XF_CoreShared.Utility.IsValidIP(_ip) == false) return false;

            if (NativeCommunication.PingIP(String.Format("{0:D}.{1:D}.{2:D}.{3:D}", _ip[0], _ip[1], _ip[2], _ip[3])) == false)
                return false;
            return true;
        }

        /// <summary>
        /// Copies the first _len ints into a UInt32 array and searches it for _val. Both the value
        /// and the elements go through the same cast, so negative numbers still match: -1 becomes
        /// 4294967295 on both sides. _len must not exceed _vect.Length, or the copy throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static bool FindDataInVect_wrapper(int _val, int[] _vect, Int32 _len)
        {
            UInt32[] vect = new UInt32[_len];
            Array.Clear(vect, 0, _len);
            for (uint i = 0; i < _len; i++)
            {
                vect[i] = (UInt32)_vect[i];
            }
            if (Utils.FindDataInVect((UInt32)_val, vect, _len) == false)
                return false;
            return true;
        }
        public static int SendServerReq_Wrapper(string _host_name, string _path, string _buffer_ret, int _len_ret)
        {
            return 0;
        }

        /// <summary>
        /// Calling Start again while running returns true without creating a new core. This
        /// instance is passed to CommunicationCore.Create.
        /// </summary>
        public bool Start()
        {
            if (running)
                return true;

            bool ret = false;
            core = CommunicationCore.Create(this);
            // If Create returns null, the result stays false, running stays false and core stays
            // null, so Start can simply be called again.
            if (core != null)
                ret = true;

            running = ret;
            return ret;
        }

        /// <summary>
        /// Returns false when already stopped. Otherwise it only drops the reference to the core
        /// and clears running, so later Post calls fail until Start succeeds again.
        /// </summary>
        public bool Stop()
        {
            if (running == false)
                return false;

            core = null;
            running = false;
            return true;
        }

        /// <summary>
        /// The conditions are evaluated left to right and stop at the first false one. The running
        /// check keeps core from being used while null, conversion must succeed before anything is
        /// queued, and the event is passed by reference to EnqueueIncomingMessage.
        /// </summary>
        public bool Post(GUIMessage m)
        {
            bool ret = false;
            GUIEvent evt = null;
            if (running &&
                MarshalAsGUIMessageNative(m, out evt) && evt != null &&
                core.EnqueueIncomingMessage(ref evt))
            {
                ret = true;
            }
            // Any failure after an event was created releases it through ClearGUIEvent. That
            // covers a rejected message type, which still yields a non-null event, and a refused
            // enqueue. When not running, no event exists and nothing is cleared.
            if (ret == false && evt != null)
            {
                Utils.ClearGUIEvent(ref evt);
            }
            return ret;
        }

        /// <summary>
        /// Reports the flag that Start and Stop set. It says nothing about whether the core is
        /// still processing queued events.
        /// </summary>
        public bool isRunning()
        {
            return running;
        }
    }
}
