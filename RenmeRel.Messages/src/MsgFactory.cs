/*
 * Builds the byte frames for device requests and reports how long each frame is and how many reply
 * bytes to expect. Each static method allocates a zero-filled buffer, puts an opcode in byte 0,
 * and packs its arguments into fixed offsets and bit fields. Many layouts depend on the firmware
 * revision `rev`, which is compared against thresholds from `WCommon.CommonDef.GetFWRevChange`, so
 * a request gains or loses fields as `rev` grows. The streaming-status request has three layouts:
 * the overload that takes an info type picks one by revision, and the `Int32` overload wraps it
 * for a plain keep-alive. Multi-byte values are written with `BitConverter`, in the host's byte
 * order. Every method returns success except `Create_SendNewIP` when given a zero serial number.
 */
using System;

using XF_CoreCommon;
using XF_CoreShared;

namespace RenmeRel.Messages
{
    public partial class MsgFactory
    {
        /// <summary>
        /// Streaming-status layout for revisions from `_32CHANNEL` up to
        /// `DIGITALPRESENCE_fromCHANNEL`, reached through the dispatching overload. Keep-alive is a
        /// one-byte frame; every other info type gets a 16-byte frame and expects a 241-byte reply.
        /// </summary>
        public static ErrorLog Create_GetStreamingStatus_rev1064(UInt32 rev, GetRTInfoMan info_type, KeepAliveParamsMan kaParams, out byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            ErrorLog ret = WCommon.ErrorLog.Success;

            Byte opcode = 0;
            len_send = 0;
            len_rcvd = 0;

            // Keep-alive sends only the opcode, so the packing block below is skipped because
            // `len_send` is 1.
            if (info_type == WCommon.GetRTInfoMan.KeepAlive)
            {
                opcode = 229;
                len_send = 1;
                len_rcvd = 8;
            }
            else
            {
                opcode = 231;
                len_send = 16;
                len_rcvd = 241;
                if (info_type == WCommon.GetRTInfoMan.VUMeter)
                {
                    len_rcvd = 241;
                }
                else if (info_type == WCommon.GetRTInfoMan.CPULoad)
                {
                    len_rcvd = 241;
                }
                else if (info_type == WCommon.GetRTInfoMan.AmpliMonitor)
                {
                    len_rcvd = 241;
                }
            }

            // `new byte[]` is zero-filled, so any byte not written below (byte 3 on older
            // firmware, bytes 6 to 8 before `PINRTA`, and bytes 9 to 15) goes out as zero.
            send_data = new byte[len_send];
            send_data[0] = opcode;

            if (len_send > 1)
            {
                // Byte 1 holds `bPeak` in bit 6 and the low six bits of `ch0_meter`. For example,
                // `ch0_meter` 70 with peak on gives 0x40 + 6 = 0x46.
                send_data[1] = (byte)(((kaParams.bPeak ? 1 : 0) << 6) + ((kaParams.ch0_meter) & 63));
                send_data[2] = (byte)((kaParams.ch0_block) & 63);

                // Amp and volt limits share byte 3 as two nibbles, with `amp_max` high and
                // `volt_max` low. Only the low nibble of `amp_max` survives the final byte cast.
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.NEW_AMPLIMANAGER))
                {
                    send_data[3] = (byte)(((byte)kaParams.amp_max << 4) + ((byte)kaParams.volt_max & 0x0F));
                }
                // Byte 4 stores the info type minus one in bits 5 to 7 and `block_ref` in bits 0
                // to 3; bit 4 stays clear. An info type of numeric value 2 with `block_ref` 3
                // gives (1 << 5) + 3 = 0x23.
                send_data[4] = (byte)(((((int)info_type - 1) & 7) << 5) + ((int)kaParams.block_ref & 0x0F ));
                send_data[5] = (byte)((kaParams.ch0_cpu) & 63);

                // Two RTA pin selectors: bytes 6 and 7 carry each pin's 6-bit index plus its
                // direction in bit 6. Byte 8 gathers the flags: bit 0 is pin 1 used, bit 1 is pin
                // 2 used, bit 2 is pin 1 RMS and bit 3 is pin 2 RMS.
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PINRTA))
                {
                    send_data[6] = (byte)((kaParams.rta_pin1.idx) & 0x3F);
                    send_data[6] += (byte)((kaParams.rta_pin1.direction & 1) << 6);

                    // The `+=` steps act as bitwise OR here because byte 8 starts at zero and each
                    // flag occupies its own bit.
                    send_data[8] = (byte)((kaParams.rta_pin1.bUsed ? 1 : 0)&1);
                    send_data[8] += (byte)(((kaParams.rta_pin1.bRMS ? 1 : 0) & 1) << 2);

                    send_data[7] = (byte)((kaParams.rta_pin2.idx) & 0x3F);
                    send_data[7] += (byte)((kaParams.rta_pin2.direction & 1) << 6);

                    send_data[8] += (byte)(((kaParams.rta_pin2.bUsed ? 1 : 0) & 1) << 1);
                    send_data[8] += (byte)(((kaParams.rta_pin2.bRMS ? 1 : 0) & 1) << 3);

                }
            }

            return ret;
        }
        /// <summary>
        /// Streaming-status layout for revisions below `_32CHANNEL`. The CPU-load, VU-meter and
        /// amp-monitor requests share one opcode and differ in lengths and flag bits. Any other
        /// info type, keep-alive included, uses the keep-alive stream opcode.
        /// </summary>
        public static ErrorLog Create_GetStreamingStatus_rev612(UInt32 rev, GetRTInfoMan info_type, KeepAliveParamsMan kaParams, out byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            ErrorLog ret = WCommon.ErrorLog.Success;
                       
            Byte opcode = 0;
            len_send = 0;
            len_rcvd = 0;

            // This flag is set only in the CPU-load branch and is sent as bit 7 of byte 1.
            var bVuMeter = 0;

            if (info_type == WCommon.GetRTInfoMan.CPULoad) {
                opcode = (byte)WCommon.DevOpcode.NOS_MPC_GETADVSTREAMST;
                len_send = WCommon.LenSend.NOS_LMPC_GETADVSTREAMST;
                // Send length starts from the current constant, falls back to the old one below
                // `_16CHANNEL`, and grows by one more byte below `ARCHCUSTOM`. The same three
                // steps repeat in the VU-meter and amp-monitor branches.
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
                {
                    len_send = WCommon.LenSend.NOS_LMPC_GETADVSTREAM_OLD;
                }
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ARCHCUSTOM))
                {
                    len_send++;
                }
                // Reply length has three tiers: below `CLIPPINIO`, then below `DEBUGVAR`, and
                // otherwise the full advanced-stream size. The VU-meter branch follows the same
                // tiers with its own constants; the amp-monitor branch always uses the full size.
                len_rcvd = WCommon.LenRcvd.NOS_LMBRD_STRADVST;
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.CLIPPINIO))
                {
                    len_rcvd = WCommon.LenRcvd.NOS_LMBRD_ADVSTREAM32_CLIPP;
                }
                else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.DEBUGVAR))
                {
                    len_rcvd = WCommon.LenRcvd.NOS_LMBRD_ADVSTREAM32_CLIPPIN;
                }
                bVuMeter = 1;
            }
            else if (info_type == WCommon.GetRTInfoMan.VUMeter)
            {
                opcode = (byte)WCommon.DevOpcode.NOS_MPC_GETADVSTREAMST;
                len_send = WCommon.LenSend.NOS_LMPC_GETADVSTREAMST;
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
                {
                    len_send = WCommon.LenSend.NOS_LMPC_GETADVSTREAM_OLD;
                }
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ARCHCUSTOM))
                {
                    len_send++;
                }

                len_rcvd = WCommon.LenRcvd.NOS_LMBRD_STRADVST;
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.CLIPPINIO))
                {
                    len_rcvd = WCommon.LenRcvd.NOS_LMBRD_ADVSTREAM16_VU_OLD;
                }
                else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.DEBUGVAR))
                {
                    len_rcvd = WCommon.LenRcvd.NOS_LMBRD_ADVSTREAM16_VU_CLIPPIN;
                }
            }
            else if (info_type == WCommon.GetRTInfoMan.AmpliMonitor)
            {
                opcode = (byte)WCommon.DevOpcode.NOS_MPC_GETADVSTREAMST;
                len_send = WCommon.LenSend.NOS_LMPC_GETADVSTREAMST;
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
                {
                    len_send = WCommon.LenSend.NOS_LMPC_GETADVSTREAM_OLD;
                }
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ARCHCUSTOM))
                {
                    len_send++;
                }

                len_rcvd = WCommon.LenRcvd.NOS_LMBRD_STRADVST;
            }
            else
            {
                // Fallback branch for keep-alive and any other info type; its reply shrinks to the
                // old size below `WARNINGDELAY_OUTOFRANGE`.
                opcode = (byte)WCommon.DevOpcode.NOS_MPC_KEEPALIVESTREAM;
                len_send = WCommon.LenSend.NOS_LMPC_KEEPALIVESTREAM;
                len_rcvd = WCommon.LenRcvd.NOS_LMBRD_STRST;
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.WARNINGDELAY_OUTOFRANGE))
                {
                    len_rcvd = WCommon.LenRcvd.NOS_LMBRD_KEEPALIVESTREAM_OLD;
                }
            }

            send_data = new byte[len_send];

            // A `block_ref` of `None` is sent as `Limiter`, so the two-bit block field below
            // always names a block.
            var tmp_block_ref = kaParams.block_ref == WCommon.GetRTBlockInfoMan.None ? WCommon.GetRTBlockInfoMan.Limiter : kaParams.block_ref;
            var block_ref = (byte)tmp_block_ref;

            send_data[0] = opcode;

            if (len_send > 1)
            {
                // Pre-16-channel packing: byte 1 has the flag in bit 7, `ch0_block` in bits 3 to 5
                // and `ch0_meter` in bits 0 to 2. For example, block 2 and meter 5 give (2 << 3) +
                // 5 = 0x15, and only four block references fit in byte 2.
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
                {
                    send_data[1] = (byte)(((int)bVuMeter << 7) + ((kaParams.ch0_block & 7) << 3) + (kaParams.ch0_meter & 7));
                    send_data[2] = (byte)(block_ref & 0x3);
                }
                else
                {
                    // 16-channel packing widens the meter to six bits, and `bPeak` is added in bit
                    // 6 from `VUMTER_PEAKRMS` on.
                    send_data[1] = (byte)(((int)bVuMeter << 7) + ((kaParams.ch0_meter) & 63));
                    if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.VUMTER_PEAKRMS))
                    {
                        send_data[1] += (byte)(((kaParams.bPeak ? 1 : 0) & 1) << 6);
                    }
                    // For amp monitoring, bit 7 of byte 2 is forced on in place of the `block_ref`
                    // bits. Otherwise `block_ref` fills bits 6 and 7, and the low six bits carry
                    // `ch0_block` in both cases.
                    if (info_type == WCommon.GetRTInfoMan.AmpliMonitor)
                    {
                        send_data[2] = (1 << 7);
                    }
                    else
                    {
                        send_data[2] = (byte)((block_ref & 0x3) << 6);
                    }
                    send_data[2] += (byte)((kaParams.ch0_block) & 63);

                    // From `ARCHCUSTOM` on, byte 3 marks amp monitoring in bit 6 and byte 4
                    // carries the 6-bit CPU channel. The extra byte added for older firmware above
                    // stays zero.
                    send_data[3] = 0;
                    if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ARCHCUSTOM))
                    {
                        send_data[3] += (byte)((info_type == WCommon.GetRTInfoMan.AmpliMonitor) ? 1 << 6 : 0);
                        send_data[4] = (byte)((kaParams.ch0_cpu) & 63);
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Keep-alive convenience wrapper: it builds default parameters, runs the full overload,
        /// and copies the frame into a new array of exactly `len_send` bytes. The `ErrorLog` result
        /// is returned cast to `Int32`.
        /// </summary>
        public static Int32 Create_GetStreamingStatus(UInt32 _rev, Int32 _idMsg, out byte[] _send_data, ref Int32 _len_send, ref Int32 _len_rcvd)
        {
            Int32 ret = 0;

            // Defaults: no block reference, and -1 for both monitor frequencies. Every other field
            // keeps its type default.
            var kaParams = new KeepAliveParamsMan
            {
                block_ref = WCommon.GetRTBlockInfoMan.None,
                amplimonitor_freq = -1,
                cpumonitor_freq = -1,
                cpumonitor_numpag = 0,
            };
            byte[] send_data = null;

            Int32 len_send = 0;
            Int32 len_rcvd = 0;
            ret = (Int32)Create_GetStreamingStatus(_rev, _idMsg, WCommon.GetRTInfoMan.KeepAlive, kaParams, out send_data, ref len_send, ref len_rcvd);

            // The copy relies on the inner call having allocated at least `len_send` bytes, which
            // each branch does by sizing its buffer from that same value.
            _send_data = new byte[len_send];
            for (Int32 i = 0; i < len_send; i++)
            {
                _send_data[i] = send_data[i];
            }
            _len_send = len_send;
            _len_rcvd = len_rcvd;

            return ret;
        }

        /// <summary>
        /// Main entry for the streaming-status request. Older firmware is handed to the
        /// per-revision builders; newer firmware gets the layout below, which adds a message id and
        /// page and widens the meter and pin indexes to 16 bits.
        /// </summary>
        public static ErrorLog Create_GetStreamingStatus(UInt32 rev, Int32 _idMsg, GetRTInfoMan info_type, KeepAliveParamsMan kaParams, out byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            ErrorLog ret = WCommon.ErrorLog.Success;

            // The thresholds are checked in order, so a revision below `_32CHANNEL` never reaches
            // the second test.
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._32CHANNEL))
            {
                return Create_GetStreamingStatus_rev612(rev, info_type, kaParams, out send_data, ref len_send, ref len_rcvd);
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.DIGITALPRESENCE_fromCHANNEL))
            {
                return Create_GetStreamingStatus_rev1064(rev, info_type, kaParams, out send_data, ref len_send, ref len_rcvd);
            }

            UInt32 opcode = 0;
            // Both meter words start as `ch0_meter` truncated to 16 bits. CPU load swaps the input
            // word for `ch0_cpu`, and DynEQ swaps the output word for `ch0_block`.
            Int32 meter_in = (short)(kaParams.ch0_meter);
            Int32 meter_out = (short)(kaParams.ch0_meter);

            len_send = 0;
            len_rcvd = 0;
            // Every info type uses the advanced-stream opcode here. Keep-alive is told apart by a
            // smaller expected reply and by bit 7 of byte 17.
            opcode = (UInt32)WCommon.DevOpcode.NOS_MPC_GETADVSTREAMST;
            len_send = WCommon.LenSend.NOS_LMPC_GETADVSTREAMST;
            len_rcvd = WCommon.LenRcvd.NOS_LMBRD_STRADVST;

            if (info_type == WCommon.GetRTInfoMan.KeepAlive)
            {
                len_rcvd = WCommon.LenRcvd.NOS_LMBRD_STRST;
            }
            else if (info_type == WCommon.GetRTInfoMan.VUMeter)
            {
                len_rcvd = WCommon.LenRcvd.NOS_LMBRD_STRADVST;
            }
            else if (info_type == WCommon.GetRTInfoMan.CPULoad)
            {
                len_rcvd = WCommon.LenRcvd.NOS_LMBRD_STRADVST;
                meter_in = (short)(kaParams.ch0_cpu);
            }
            else if (info_type == WCommon.GetRTInfoMan.AmpliMonitor)
            {
                len_rcvd = WCommon.LenRcvd.NOS_LMBRD_STRADVST;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)opcode;

            if (len_send > 1)
            {
                // Bytes 2 to 5 hold the message id and byte 6 holds the low eight bits of the
                // page; `Create_GetDeviceIOInfo_HL` uses the same offsets. Byte 1 is left at zero.
                Array.Copy(BitConverter.GetBytes((Int32)_idMsg), 0, send_data, 2, 4);
                send_data[6] = (Byte)(kaParams.iPg);
                // Byte 7 holds `bPeak` in bit 7, the `block_ref` nibble in bits 3 to 6 and the
                // info type minus one in bits 0 to 2. For example, peak on with `block_ref` value
                // 2 and info type value 3 gives 0x80 + 0x10 + 2 = 0x92.
                send_data[7] = (byte)(((kaParams.bPeak ? 1 : 0) << 7) + (((int)kaParams.block_ref & 0x0F) << 3) + (((int)info_type-1) & 7));
                send_data[8] = (byte)(((byte)kaParams.amp_max << 4) + ((byte)kaParams.volt_max & 0x0F));
                Array.Copy(BitConverter.GetBytes((Int16)meter_in), 0, send_data, 9, 2);

                if (kaParams.block_ref == WCommon.GetRTBlockInfoMan.DynEQ)
                {
                    meter_out = kaParams.ch0_block;
                }

                // Offsets 9, 11, 13 and 15 each take a 16-bit value: meter in, meter out, RTA pin
                // 1 index and RTA pin 2 index.
                Array.Copy(BitConverter.GetBytes((Int16)meter_out), 0, send_data, 11, 2);
                Array.Copy(BitConverter.GetBytes((Int16)kaParams.rta_pin1.idx), 0, send_data, 13, 2);
                Array.Copy(BitConverter.GetBytes((Int16)kaParams.rta_pin2.idx), 0, send_data, 15, 2);
                // Byte 17 flag bits: 0 is pin 1 used, 1 is pin 2 used, 2 is pin 1 RMS, 3 is pin 2
                // RMS, 4 is pin 1 direction, 5 is pin 2 direction and 7 is keep-alive. Since the
                // byte starts at zero and the bits are distinct, the additions never carry.
                send_data[17] += (Byte)((kaParams.rta_pin1.bUsed ? 1 : 0 )& 1);
                send_data[17] += (Byte)(((kaParams.rta_pin2.bUsed ? 1 : 0 )& 1) << 1);
                send_data[17] += (Byte)(((kaParams.rta_pin1.bRMS ? 1 : 0) & 1) << 2);
                send_data[17] += (Byte)(((kaParams.rta_pin2.bRMS ? 1 : 0) & 1) << 3);
                send_data[17] += (Byte)((kaParams.rta_pin1.direction & 1) << 4);
                send_data[17] += (Byte)((kaParams.rta_pin2.direction & 1) << 5);
                send_data[17] += (byte)((info_type == WCommon.GetRTInfoMan.KeepAlive) ? ((byte)(1 << (8 - 1))) : (byte)0);
            }
            
            return ret;
        }

        /// <summary>
        /// Live master gain message. The expected acknowledgement is longer when the protocol is
        /// `HighLevel`.
        /// </summary>
        public static ErrorLog Create_SendMasterParams(ProtocolType protocol, MasterLiveParams p, bool bSlowlyUpdate, ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.MISC_SET_LIVEMASTERGAIN;
            len_rcvd = protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.MISC_SET_LIVEMASTERGAIN;

            // Converts decibels to a linear amplitude factor; for example, -6 dB gives about 0.501
            // and 0 dB gives 1.0.
            float _gain = (float)(Math.Pow(10.0, p.gain / 20.0));

            // Mute, or any gain at or below -72 dB, is sent as the fixed factor 1e-5, which is
            // -100 dB.
            if (p.bMute || p.gain <= -72.0f)
            {
                _gain = (float)(Math.Pow(10.0, -5.0));
            }

            Array.Copy(BitConverter.GetBytes(_gain), 0, send_data, 1, 4);
            // Byte 5 is 1 when the device should ramp to the new gain and 0 otherwise.
            send_data[5] = Convert.ToByte(bSlowlyUpdate);
            return WCommon.ErrorLog.Success;
        }
        
        /// <summary>
        /// Broadcast frame that assigns network settings to the device with serial number `SN`.
        /// `IP`, `netinfo.Submask` and `netinfo.Gateway` must each hold at least four bytes.
        /// </summary>
        public static ErrorLog Create_SendNewIP(NetworkInfoMan netinfo, UInt64 SN, byte[] IP, bool bDHCP, bool bResetTCPSocket,  out byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            send_data = null;
            // A zero serial number returns early: `send_data` stays null and both length arguments
            // keep their incoming values.
            if (SN == 0)
            { // If a device is not selected    
                return WCommon.ErrorLog.Interruptedbytheuser;
            }
            len_send = WCommon.LenSend.BROADCAST_SET_ETHINFO;
            len_rcvd = WCommon.LenRcvd.BROADCAST_ACK_ETHINFO;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.BROADCAST_SET_ETHINFO;
            // The serial fills bytes 1 to 8, then the IP fills bytes 9 to 12 and the subnet mask
            // fills bytes 13 to 16, one octet per byte.
            Array.Copy(BitConverter.GetBytes(SN), 0, send_data, 1, 8);
            send_data[9] = IP[0];
            send_data[10] = IP[1];
            send_data[11] = IP[2];
            send_data[12] = IP[3];
            send_data[13] = netinfo.Submask[0];
            send_data[14] = netinfo.Submask[1];
            send_data[15] = netinfo.Submask[2];
            send_data[16] = netinfo.Submask[3];

            if ((netinfo.Gateway[0] == 0 && netinfo.Gateway[1] == 0 && netinfo.Gateway[2] == 0 && netinfo.Gateway[3] == 0) || (netinfo.Gateway[0] == 255 && netinfo.Gateway[1] == 255 && netinfo.Gateway[2] == 255 && netinfo.Gateway[3] == 255) || (netinfo.Gateway[0] == 0x7F && netinfo.Gateway[1] == 0x00 && netinfo.Gateway[2] == 0x00 && netinfo.Gateway[3] == 0x01))
            {
                send_data[17] = (byte)10;
                send_data[18] = (byte)1;
                send_data[19] = (byte)1;
                send_data[20] = (byte)1;
            }
            else
            {
                send_data[17] = netinfo.Gateway[0];
                send_data[18] = netinfo.Gateway[1];
                send_data[19] = netinfo.Gateway[2];
                send_data[20] = netinfo.Gateway[3];
            }
            // Byte 21 flags: bit 0 is DHCP and bit 1 asks for a TCP socket reset.
            send_data[21] = Convert.ToByte(bDHCP ? 1 : 0); 
            send_data[21] += Convert.ToByte((bResetTCPSocket ? 1 : 0) << 1);
            send_data[22] = 0xFF;
            send_data[23] = 0;
            send_data[24] = 0;
            send_data[25] = 0;
            // Bytes 26 and 27 carry the default discovery port as an unsigned 16-bit value.
            Array.Copy(BitConverter.GetBytes((UInt16)WCommon.CommonDef.DEFAULT_SWPORT_DISC), 0, send_data, 26, 2);
            return WCommon.ErrorLog.Success;
        }
        
        /// <summary>
        /// Opcode-only request; the next several `Get` builders follow the same pattern with their
        /// own opcode and reply length.
        /// </summary>
        public static ErrorLog Create_GetDeviceFWInfo(ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_GET_FWINFO;
            len_rcvd = WCommon.LenRcvd.DEVINFO_ACK_FWINFO;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_GET_FWINFO;
            return WCommon.ErrorLog.Success;
        }
        
        /// <summary>
        /// Board-info request. Below `SOURCESnMORE` it is a single opcode byte; from that revision
        /// on it also carries the software revision, manufacturer id and a timestamp.
        /// </summary>
        public static ErrorLog Create_GetDeviceBoardInfo(UInt32 rev, Int32 SWrev, Int32 manID, UInt64 ts, ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_GET_BOARDINFO;
            len_rcvd = WCommon.LenRcvd.DEVINFO_ACK_BOARDINFO;
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SOURCESnMORE))
            {
                len_send = 1;
            }
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_GET_BOARDINFO;
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SOURCESnMORE))
            {
                Array.Copy(BitConverter.GetBytes((UInt16)SWrev), 0, send_data, 1, 2);
                Array.Copy(BitConverter.GetBytes((UInt16)manID), 0, send_data, 3, 2);
                // Dropping the low 16 bits leaves the top two of the eight bytes zero. On a
                // little-endian host these are `send_data[11]` and `send_data[12]`.
                ts = ts >> 16;
                Array.Copy(BitConverter.GetBytes(ts), 0, send_data, 5, 8);
            }
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HWPRESET))
            {
                // Byte 11 is then reused for the infinite-timeout setting read from the shared
                // `AdminSettingsManager` instance, so the frame reflects that global setting at
                // build time.
                send_data[11] = (byte)(AdminSettingsManager.Instance.InfiniteDeviceTimeout ? 1 : 0);
            }
            return WCommon.ErrorLog.Success;
        }
        
        public static ErrorLog Create_GetDeviceIOInfo(ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_GET_IOINFO;
            len_rcvd = WCommon.LenRcvd.DEVINFO_ACK_IOINFO;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_GET_IOINFO;
            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// High-level IO-info request: same opcode as the plain one, plus the message id in bytes 2
        /// to 5 and the page in byte 6.
        /// </summary>
        public static ErrorLog Create_GetDeviceIOInfo_HL(Int32 idMsg, Int32 iPg, ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_GET_IOINFO_HL;
            len_rcvd = WCommon.LenRcvd.DEVINFO_ACK_IOINFO_HL;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_GET_IOINFO;
            Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
            send_data[6] = (Byte)(iPg);
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_GetDeviceNameAndID(ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_GET_IDNAME;
            len_rcvd = WCommon.LenRcvd.DEVINFO_ACK_IDNAME;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_GET_IDNAME;
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_GetDeviceAdvancedBoardInfo(Int32 page_info, ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_GET_ADVBOARDINFO;
            len_rcvd = WCommon.LenRcvd.DEVINFO_ACK_ADVBOARDINFO;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_GET_ADVBOARDINFO;
            // Only three bits of the page are sent, so pages wrap modulo 8; for example, 9 becomes
            // 1.
            send_data[1] = (byte)((int)page_info & 7);
            return WCommon.ErrorLog.Success;
        }
        
        public static ErrorLog Create_GetDaughterBoardInfo(ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_GET_ADVBOARDINFO;
            len_rcvd = WCommon.LenRcvd.DEVINFO_ACK_ADVBOARDINFO;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_GET_ADVBOARDINFO;
            // Same opcode as the advanced board info, but bit 7 of byte 1 is set. A masked page
            // number can never set that bit, so the two requests stay distinct.
            send_data[1] = 0x80;
            return WCommon.ErrorLog.Success;
        }
        
        public static ErrorLog Create_GetPassword(ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.SECURITY_GET_PASSWORD;
            len_rcvd = WCommon.LenRcvd.SECURITY_ACK_PASSWORD;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECURITY_GET_PASSWORD;
            return WCommon.ErrorLog.Success;
        }
        
        public static ErrorLog Create_GetLCDPassword(ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.SECURITY_GET_LCDPASSWORD;
            len_rcvd = WCommon.LenRcvd.SECURITY_ACK_LCDPASSWORD;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECURITY_GET_LCDPASSWORD;
            return WCommon.ErrorLog.Success;
        }
        
        public static ErrorLog Create_GetLicenceArray(ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.LICENCE_GET_ARRAY;
            len_rcvd = WCommon.LenRcvd.LICENCE_ACK_ARRAY;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.LICENCE_GET_ARRAY;
            return WCommon.ErrorLog.Success;
        }
        
        public static ErrorLog Create_GetEthernetInfo(ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.MISC_GET_ETHINFO;
            len_rcvd = WCommon.LenRcvd.MISC_ACK_ETHINFO;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.MISC_GET_ETHINFO;
            return WCommon.ErrorLog.Success;
        }
        
        /// <summary>
        /// ANC channel configuration. Fields tied to the older mixer-on-mute scheme are written
        /// only below `SPLITANCMUTE`, and the second mute and cross-IR flags only at or above their
        /// revisions.
        /// </summary>
        public static ErrorLog Create_SendANCParams(ProtocolType protocol, UInt32 rev, ANCChannelParams param, bool bReset, bool bypass, ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.INMOD_SET_ANC;
            len_rcvd = protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SPLITANCMUTE))
            {
                // Below `SPLITANCMUTE` the expected reply is fixed at 16 bytes, whatever the
                // protocol.
                len_rcvd = 16;
            }
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.INMOD_SET_ANC;
            // Two bits are inverted: bit 0 is set when not bypassed, and bit 2 is set when
            // feedback is off.
            send_data[1] = (byte)(bypass ? 0 : 1);
            send_data[1] += (byte)((param.bMute1 ? 1 : 0) << 1);
            send_data[1] += (byte)((param.bFeedBack ? 0 : 1) << 2);
            send_data[1] += (byte)(((param.bFBackNeutralization ? 1 : 0)) << 3);
            // IR and FIR lengths are sent as length minus one in 10 bits, with bits 8 and 9 here
            // and the low byte in bytes 7 and 6. For example, IRlen 512 gives 511 = 0x1FF: 1 in
            // bits 4 and 5, and 0xFF in byte 7. A length of 0 wraps to 0x3FF.
            send_data[1] += (byte)((((param.IRlen - 1) & 0x300) >> 8) << 4); // IR length (MSB)
            send_data[1] += (byte)((((param.FIRlen - 1) & 0x300) >> 8) << 6);  // FIR length (MSB)
            // The mic and speaker path counts are the ANC count times the input or output count,
            // each kept to four bits. For example, 2 × 3 = 6 in the low nibble.
            send_data[2] = (byte)(((param.numANC * param.numIN) & 0x0F) + (((param.numANC * param.numOUT) & 0x0F) << 4));
            send_data[3] = (byte)(param.bEnableFN ? 1 : 0); // enable feedback neutralization
            // Byte 3 holds the ANC count in bits 1 to 3, beside the neutralization flag in bit 0,
            // the reset flag in bit 5 and the lock flag in bit 6.
            send_data[3] += (byte)((param.numANC & 7) << 1);
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SPLITANCMUTE))
            {
                send_data[3] += (byte)(((param.bMixerOnMute_deprecated ? 1 : 0)) << 4);
            }
            send_data[3] += (byte)(((bReset ? 1 : 0)) << 5);
            send_data[3] += (byte)((param.bLockUpdate ? 1 : 0) << 6); // Lock gradient update
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ANCEVALWMODE))
            {
                send_data[3] += (byte)((param.bEvalWMode ? 1 : 0) << 7);
            }
            // Legacy mixer map: four 4-bit entries packed low-nibble-first into bytes 4 and 5.
            // From `SPLITANCMUTE` on, these bytes stay zero.
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SPLITANCMUTE))
            {
                send_data[4] = (byte)(((int)param.mixer_map_deprecated[0] & 0x0F) + (((int)param.mixer_map_deprecated[1] & 0x0F) << 4));
                send_data[5] = (byte)(((int)param.mixer_map_deprecated[2] & 0x0F) + (((int)param.mixer_map_deprecated[3] & 0x0F) << 4));
            }
            send_data[6] = (byte)(((param.FIRlen - 1) & 0xFF));
            send_data[7] = (byte)(((param.IRlen - 1) & 0xFF));
            Array.Copy(BitConverter.GetBytes((float)param.mu_anc), 0, send_data, 8, 4);
            // The input threshold in dB is sent as a linear factor; for example, -20 dB becomes
            // 0.1.
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.input_th / 20.0)), 0, send_data, 12, 4);
            // Byte 16 flags: bit 0 is the second mute and bit 1 disables the cross IR.
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SPLITANCMUTE))
            {
                send_data[16] += (byte)(param.bMute2 ? 1 : 0);
            }
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ANC_XIR))
            {
                send_data[16] += (byte)((param.bDisableCrossIR ? 1 : 0) << 1);
            }
            return WCommon.ErrorLog.Success;
        }
        
        /// <summary>
        /// Sets or queries an identified ANC path, with the mic index in the low nibble of byte 1
        /// and the speaker index in the high nibble.
        /// </summary>
        public static ErrorLog Create_SetANCIdentPath(UInt32 rev, Int32 idxMic, Int32 idxSpk, double[] IR, Int32 delay, Int32 side, ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.IDENT_SET_ANCPATH;
            len_rcvd = WCommon.LenRcvd.IDENT_ACK_SETANCPATH;
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.IDENT_GETIRINFO))
            {
                // Firmware below `IDENT_GETIRINFO` answers with only 3 bytes.
                len_rcvd = 3;
            }
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.IDENT_SET_ANCPATH;
            send_data[1] = (byte)((idxMic & 15) + ((idxSpk & 15) << 4));
            if (IR == null)
            {
                // With no IR, byte 2 carries the side and `len_send` drops to the short length.
                // The buffer keeps its full allocated size; only the reported length changes.
                send_data[2] = (byte)(side & 15);
                len_send = WCommon.LenSend.IDENT_ACK_SETANCPATH_MIN;
            }
            else
            {
                // The value 15 in byte 2 accompanies an IR upload: a 4-byte delay at offset 3,
                // then 1024 single-precision taps.
                send_data[2] = (byte)15;
                Array.Copy(BitConverter.GetBytes(delay), 0, send_data, 3, 4);
                // `IR` must hold at least 1024 values. The last tap ends at offset 7 + 1024 × 4 =
                // 4103.
                for (Int32 i = 0; i < 1024; i++)
                {
                    Array.Copy(BitConverter.GetBytes((float)IR[i]), 0, send_data, 7 + (i * 4), 4);
                }
            }
            return WCommon.ErrorLog.Success;
        }
        
        /// <summary>
        /// Sends adaptive filter taps for one mic and speaker pair, using the same nibble packing
        /// as the identification path.
        /// </summary>
        public static ErrorLog Create_SendANCAdaptFilter(ProtocolType protocol, Int32 mic_idx, Int32 spk_idx, double[] filter, Int32 len, ref byte[] send_data, ref Int32 len_send, ref Int32 len_rcvd)
        {
            len_send = WCommon.LenSend.INMOD_SET_ANCWFILTER;
            len_rcvd = protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.INMOD_SET_ANCWFILTER;
            send_data[1] = (byte)((mic_idx & 15) + ((spk_idx & 15) << 4));
            // At most 512 taps are written as floats from offset 2, ending by byte 2050. A `len`
            // of zero or less writes none, and unused tap slots stay zero.
            Int32 len_tmp = Math.Min(len, 512);
            for (Int32 i = 0; i < len_tmp; i++)
            {
                Array.Copy(BitConverter.GetBytes((float)(filter[i])), 0, send_data, 2 + (i * 4), 4);
            }
            return WCommon.ErrorLog.Success;
        }
    }
}
