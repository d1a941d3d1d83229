/*
 * Decodes status packets from a device into a RealTimeInfoMan passed by reference, and also
 * decodes ACK and ID replies. Parse_GetStreamingStatus is the public entry for status packets and
 * chooses a layout from the firmware revision. Older revisions go to
 * Parse_GetStreamingStatus_rev612 or Parse_GetStreamingStatus_rev1064; the newest header is
 * decoded in place. In the two newer layouts, the first packet byte then selects one of three
 * payload parsers: I/O meters, amplifier monitor or CPU load. Those parsers share a base offset of
 * 8 or 31 and a packing of 10-bit values in which low bytes are followed by bytes that each hold
 * four 2-bit high parts.
 */
using System;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using GetRTBlockInfoMan = XF_CoreCommon.GetRTBlockInfoMan;
using GetRTInfoMan = XF_CoreCommon.GetRTInfoMan;
using XF_CoreShared;

namespace RenmeRel.Messages
{
    #region Message parser

    /// <summary>
    /// Helper class to parse messages received from device.
    /// </summary>
    public partial class MsgParser
    {
        #region private functions
        /// <summary>
        /// Parse for received message fw till rev 612.
        /// </summary>
        /// <param name="rev">Firmware revision of device.</param>
        /// <param name="bCPULoad">Asking for CPULoad (true) or for VUMeters (false).</param>
        /// <param name="block_ref">Block of Equalizer, if any.</param>
        /// <param name="ch_ref">Channel.</param>
        /// <param name="ret_data">Received data.</param>
        /// <param name="len">Length of received data.</param>
        /// <param name="rt_info">Real time info.</param>
        /// <returns>Error log, Success or Ackunknown for an unexpected opcode.</returns>
        static ErrorLog Parse_GetStreamingStatus_rev612(uint rev, bool bCPULoad, GetRTBlockInfoMan block_ref, int ch_ref,
            byte[] ret_data, int len, ref RealTimeInfoMan rt_info)
        {
            ErrorLog log = ErrorLog.Success;

            // Only first bytes 103, 105 and 70 are decoded by this layout; any other value returns
            // Ackunknown and leaves rt_info unchanged.
            if ((ret_data[0] != 103) && ((ret_data[0] != 105) && (ret_data[0] != 70)))
            {
                log = ErrorLog.Ackunknown;
            }
            else
            {
                // Byte 1 is a bit field read from bit 0 upward. Each flag is true when its bit is
                // 1, except SPDIF presence, which is true when bit 1 is clear.
                rt_info.bStreaming = (ret_data[1] & 0x01) == 0x01;
                rt_info.bSPDIF_datapresent = ((ret_data[1] >> 1) & 0x01) == 0x00;
                rt_info.bIdentify = ((ret_data[1] >> 2) & 0x01) == 0x01;
                rt_info.bIdentEnd_DSPNotify = ((ret_data[1] >> 3) & 0x01) == 0x01;
                rt_info.bExtChange = ((ret_data[1] >> 4) & 0x01) == 0x01;
                rt_info.bStandBy = ((ret_data[1] >> 5) & 0x01) == 0x01;
                rt_info.bSourceChange = ((ret_data[1] >> 6) & 0x01) == 0x01;
                rt_info.bHighPowerState = ((ret_data[1] >> 7) & 0x01) == 0x01;
                // The temperature is stored as the raw byte, with no scaling.
                rt_info.curr_temp = ret_data[2];

                // idx is the length that len must exceed before the meter payload is read: 8 when
                // the delay-warning byte is present, or 3 for firmware older than
                // WARNINGDELAY_OUTOFRANGE.
                int idx = 8;

                if (rev >= CommonDef.GetFWRevChange(RevChange.WARNINGDELAY_OUTOFRANGE))
                {
                    // Bits 0 to 3 of byte 3 are the max/min out-of-range warnings for input and
                    // output delay, and bit 7 is the low-power flag.
                    rt_info.warning_delay.delay_in.bMaxOutRange = (ret_data[3] & 0x01) == 0x01;
                    rt_info.warning_delay.delay_in.bMinOutRange = ((ret_data[3] >> 1) & 0x01) == 0x01;
                    rt_info.warning_delay.delay_out.bMaxOutRange = ((ret_data[3] >> 2) & 0x01) == 0x01;
                    rt_info.warning_delay.delay_out.bMinOutRange = ((ret_data[3] >> 3) & 0x01) == 0x01;
                    rt_info.bRTInfo_LowPower = ((ret_data[3] >> 7) & 0x01) == 0x01;
                }
                else
                {
                    idx = 3;
                    // This firmware sends no delay-warning byte, so warning_delay is replaced by a
                    // new WarningDelayFlagMan instead of keeping flags from an earlier packet.
                    rt_info.warning_delay = new WarningDelayFlagMan();
                }

                // When the packet is too short, the method stops here with Success, and only the
                // header fields above have been updated.
                if (len > idx)
                {
                    if (rev < CommonDef.GetFWRevChange(RevChange.STANDBY))
                    {
                        // Before STANDBY, the per-channel flags reuse bits 5 to 7 of byte 1, which
                        // are the same bits read above as standby, source change and high power.
                        // flag4 is not sent, so it is cleared.
                        rt_info.flag3[ch_ref] = (byte)((ret_data[1] >> 5) & 0x01);
                        rt_info.flag2[ch_ref] = (byte)((ret_data[1] >> 6) & 0x01);
                        rt_info.flag1[ch_ref] = (byte)((ret_data[1] >> 7) & 0x01);
                        rt_info.flag4[ch_ref] = 0x00;
                    }
                    else
                    {
                        // From STANDBY on, the per-channel flags come from bits 5 to 7 of byte 34,
                        // and flag4 comes from bit 4 only from OUTCHLEVEL on.
                        rt_info.flag3[ch_ref] = (byte)((ret_data[34] >> 5) & 0x01);
                        rt_info.flag2[ch_ref] = (byte)((ret_data[34] >> 6) & 0x01);
                        rt_info.flag1[ch_ref] = (byte)((ret_data[34] >> 7) & 0x01);
                        if (rev >= CommonDef.GetFWRevChange(RevChange.OUTCHLEVEL))
                        {
                            rt_info.flag4[ch_ref] = (byte)((ret_data[34] >> 4) & 0x01);
                        }
                        else
                        {
                            rt_info.flag4[ch_ref] = 0x00;
                        }
                    }
                    // Bluetooth state is bits 0 and 1 of byte 43. Older firmware reports neither
                    // state, so both are cleared.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.BLUETOOTHPARAMS))
                    {
                        rt_info.bBTConnected = (ret_data[43] & 0x01) == 0x01;
                        rt_info.bBTVisible = ((ret_data[43] >> 1) & 0x01) == 0x01;
                    }
                    else
                    {
                        rt_info.bBTConnected = false;
                        rt_info.bBTVisible = false;
                    }
                    UInt16 tmp;
                    int i, j;
                    // idx2 is the start of a five-byte group: four low bytes followed by one byte
                    // holding four 2-bit high parts. It sits at 49, or at 3 before
                    // WARNINGDELAY_OUTOFRANGE.
                    int idx2 = 49;
                    if (rev < CommonDef.GetFWRevChange(RevChange.WARNINGDELAY_OUTOFRANGE))
                    {
                        idx2 = 3;
                    }
                    // For the DynEQ block, eight vu3 entries are filled from two five-byte groups,
                    // and the channel-pair branch below is skipped.
                    if ((block_ref == GetRTBlockInfoMan.DynEQ) && 
                        (rev >= CommonDef.GetFWRevChange(RevChange.EQDYN)))
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            // Value k takes its low byte from idx2 + k and bits 8-9 from bits 2k
                            // and 2k+1 of idx2 + 4. Example: k = 2, low byte 0x10 and high byte
                            // 0b00110000 give 16 + (3 << 8) = 784.
                            tmp = (UInt16)((ret_data[idx2 + k] + ((((UInt16)ret_data[idx2 + 4] >> (2 * k)) & 0x03) << 8)));
                            rt_info.vu3[k] = tmp;
                        }
                        for (int k = 0; k < 4; k++)
                        {
                            // The second group has its low bytes at 44 to 47 and its high parts in
                            // byte 48, and fills vu3[4] to vu3[7].
                            tmp = (UInt16)((ret_data[44 + k] + ((((UInt16)ret_data[48] >> (2 * k)) & 0x03) << 8)));
                            rt_info.vu3[4 + k] = tmp;
                        }
                    }
                    else
                    {
                        // Otherwise the group holds a vu3/vu4 pair for channel ch_ref and another
                        // for ch_ref + 1, with their high parts in bit pairs 0-1, 2-3, 4-5 and
                        // 6-7.
                        tmp = (UInt16)((ret_data[idx2] + ((ret_data[idx2 + 4] & 0x03) << 8)));
                        rt_info.vu3[ch_ref] = tmp;
                        tmp = (UInt16)((ret_data[idx2 + 1] + (((ret_data[idx2 + 4] >> 2) & 0x03) << 8)));
                        rt_info.vu4[ch_ref] = tmp;
                        // The second pair is written only while ch_ref is below 31, so this branch
                        // never writes index 32 or higher.
                        if (ch_ref < 31)
                        {
                            tmp = (UInt16)((ret_data[idx2 + 2] + (((ret_data[idx2 + 4] >> 4) & 0x03) << 8)));
                            rt_info.vu3[ch_ref + 1] = tmp;
                            tmp = (UInt16)((ret_data[idx2 + 3] + (((ret_data[idx2 + 4] >> 6) & 0x03) << 8)));
                            rt_info.vu4[ch_ref + 1] = tmp;
                        }
                    }

                    // vu1 entries start at index ch_ref. Low bytes come from offset 8 + k and high
                    // parts from byte 16 + k / 4, so byte 16 serves values 0 to 3 and byte 17 the
                    // next four.
                    for (int k = 0; k < CommonDef.NUMCHDSP_MAX; k++)
                    {
                        i = k / 4;
                        j = k % 4;

                        tmp = (UInt16)((ret_data[8 + k] + (((ret_data[16 + i] >> (2 * j)) & 0x03) << 8)));
                        rt_info.vu1[ch_ref + k] = tmp;
                    }
                    // vu2 uses the same packing, with low bytes from offset 18 and high parts from
                    // byte 26 onward.
                    for (int k = 0; k < CommonDef.NUMCHDSP_MAX; k++)
                    {
                        i = k / 4;
                        j = k % 4;

                        tmp = (UInt16)((ret_data[18 + k] + (((ret_data[26 + i] >> (2 * j)) & 0x03) << 8)));
                        rt_info.vu2[ch_ref + k] = tmp;
                    }
                    // From CLIPPINIO on, flag1 and flag2 at index ch_ref / 8 are rebuilt as bit
                    // masks from bytes 28 and 29. Bits 0 to NUMCHSW_MAX - 1 are copied in place
                    // and the rest are cleared. This can overwrite a per-channel value written
                    // above, for example when ch_ref is 0.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.CLIPPINIO))
                    {
                        rt_info.flag1[ch_ref / 8] = 0;
                        for (int k = 0; k < CommonDef.NUMCHSW_MAX; k++)
                        {
                            rt_info.flag1[ch_ref / 8] |= (byte)(((ret_data[28] >> k) & 0x01) << k);
                        }

                        rt_info.flag2[ch_ref / 8] = 0;
                        for (int k = 0; k < CommonDef.NUMCHSW_MAX; k++)
                        {
                            rt_info.flag2[ch_ref / 8] |= (byte)(((ret_data[29] >> k) & 0x01) << k);
                        }
                    }

                    if (rev >= CommonDef.GetFWRevChange(RevChange.DEBUGVAR))
                    {
                        UInt32 tmp2 = 0;
                        // Two 32-bit debug values are read from bytes 35-38 and 39-42, in the host
                        // byte order that BitConverter uses.
                        tmp2 = BitConverter.ToUInt32(ret_data, 35);
                        rt_info.debugvar[0] = tmp2;
                        tmp2 = BitConverter.ToUInt32(ret_data, 39);
                        rt_info.debugvar[1] = tmp2;
                    }

                    // For the Arch block, when VU meters rather than CPU load were requested, the
                    // flags and all four meter arrays are rebuilt from bytes 70 to 113 at indexes
                    // starting at 0. This overwrites any earlier values at the same indexes.
                    if ((!bCPULoad) && (rev >= CommonDef.GetFWRevChange(RevChange.ARCHCUSTOM)) && (block_ref == GetRTBlockInfoMan.Arch))
                    {
                        rt_info.flag1[ch_ref / 8] = 0;
                        rt_info.flag2[ch_ref / 8] = 0;
                        rt_info.flag3[ch_ref / 8] = 0;
                        rt_info.flag4[ch_ref / 8] = 0;
                        for (int k = 0; k < CommonDef.NUMCHDSP_MAX; k++)
                        {
                            i = k / 4;
                            j = k % 4;

                            // Bytes 110 to 113 are masks with one bit per channel, feeding flag1,
                            // flag2, flag3 and flag4 of group ch_ref / 8. Each bit is OR-ed back
                            // into its own position.
                            rt_info.flag3[ch_ref / 8] |= (byte)(((ret_data[112] >> k) & 0x01) << k);
                            rt_info.flag2[ch_ref / 8] |= (byte)(((ret_data[111] >> k) & 0x01) << k);
                            rt_info.flag1[ch_ref / 8] |= (byte)(((ret_data[110] >> k) & 0x01) << k);
                            rt_info.flag4[ch_ref / 8] |= (byte)(((ret_data[113] >> k) & 0x01) << k);

                            // Each meter block is eight low bytes followed by two high-part bytes:
                            // vu1 at 70/78, vu2 at 80/88, vu3 at 90/98 and vu4 at 100/108. The
                            // leading zeros in 070 and similar offsets are plain decimal in C#.
                            tmp = (UInt16)((ret_data[070 + k] + (((ret_data[078 + i] >> (2 * j)) & 0x03) << 8)));
                            rt_info.vu1[k] = tmp;
                            tmp = (UInt16)((ret_data[080 + k] + (((ret_data[088 + i] >> (2 * j)) & 0x03) << 8)));
                            rt_info.vu2[k] = tmp;
                            tmp = (UInt16)((ret_data[090 + k] + (((ret_data[098 + i] >> (2 * j)) & 0x03) << 8)));
                            rt_info.vu3[k] = tmp;
                            tmp = (UInt16)((ret_data[100 + k] + (((ret_data[108 + i] >> (2 * j)) & 0x03) << 8)));
                            rt_info.vu4[k] = tmp;
                        }
                    }
                }
            }
            return log;
        }

        /// <summary>
        /// Parse for received message fw till rev 1064.
        /// </summary>
        /// <param name="rev">Firmware revision of device.</param>
        /// <param name="info_type">Type of real time info (VUMeters or else).</param>
        /// <param name="block_ref">Block of Equalizer, if any.</param>
        /// <param name="ch_ref">Channel.</param>
        /// <param name="ret_data">Received data.</param>
        /// <param name="len">Length of received data.</param>
        /// <param name="rt_info">Real time info.</param>
        /// <returns>Error log, Success or Ackunknown for an unexpected opcode.</returns>
        static ErrorLog Parse_GetStreamingStatus_rev1064(uint rev, GetRTInfoMan info_type, GetRTBlockInfoMan block_ref, int ch_ref,
            byte[] ret_data, int len, ref RealTimeInfoMan rt_info)
        {
            ErrorLog log = ErrorLog.Success;

            // This layout accepts first bytes 114, 103, 105 and 70; anything else returns
            // Ackunknown with rt_info unchanged.
            if ((ret_data[0] != 114) && (ret_data[0] != 103) && (ret_data[0] != 105) && (ret_data[0] != 70))
            {
                log = ErrorLog.Ackunknown;
            }
            else
            {
                // Byte 1 uses the same bit order as the rev612 layout, testing each bit for
                // nonzero. SPDIF presence is still true when bit 1 is clear.
                rt_info.bStreaming = (ret_data[1] & 0x01) != 0x00;
                rt_info.bSPDIF_datapresent = ((ret_data[1] >> 1) & 0x01) == 0x00;
                rt_info.bIdentify = ((ret_data[1] >> 2) & 0x01) != 0x00;
                rt_info.bIdentEnd_DSPNotify = ((ret_data[1] >> 3) & 0x01) != 0x00;
                rt_info.bExtChange = ((ret_data[1] >> 4) & 0x01) != 0x00;
                rt_info.bStandBy = ((ret_data[1] >> 5) & 0x01) != 0x00;
                rt_info.bSourceChange = ((ret_data[1] >> 6) & 0x01) != 0x00;
                rt_info.bHighPowerState = ((ret_data[1] >> 7) & 0x01) != 0x00;
                rt_info.curr_temp = ret_data[2];
                rt_info.warning_delay.delay_in.bMaxOutRange = (ret_data[3] & 0x01) != 0x00;
                rt_info.warning_delay.delay_in.bMinOutRange = ((ret_data[3] >> 1) & 0x01) != 0x00;
                rt_info.warning_delay.delay_out.bMaxOutRange = ((ret_data[3] >> 2) & 0x01) != 0x00;
                rt_info.warning_delay.delay_out.bMinOutRange = ((ret_data[3] >> 3) & 0x01) != 0x00;

                // The upper four bits of byte 3 carry CPU overload, extension connected, restart
                // needed and low power.
                rt_info.bCPUOverload = ((ret_data[3] >> 4) & 0x01) != 0x00;
                rt_info.bExtConnected = ((ret_data[3] >> 5) & 0x01) != 0x00;
                rt_info.bNeedRestart = ((ret_data[3] >> 6) & 0x01) != 0x00;
                rt_info.bRTInfo_LowPower = ((ret_data[3] >> 7) & 0x01) != 0x00;
                // cpu_load is little-endian over bytes 4 and 5. Example: 0x2C and 0x01 give 44 +
                // 256 = 300.
                rt_info.cpu_load = (UInt16)(ret_data[4] + ((ret_data[5]) << 8));
                // The low four bits of byte 6 carry watchdog restart, speaker phase, device event
                // and end of diagnostics recording. Bit 0 of byte 7 is the speaker phase error.
                rt_info.bWatchdogRestart = ((ret_data[6] & 0x01) == 0x01);
                rt_info.bSpeakerPhase = (((ret_data[6] >> 1) & 0x01) == 0x01);
                rt_info.bSpeakerPhase_Error = ((ret_data[7] & 0x01) == 0x01);
                rt_info.bDeviceEvent = (((ret_data[6] >> 2) & 0x01) != 0x00);
                rt_info.bDiagnosticsRecEnd = (((ret_data[6] >> 3) & 0x01) != 0x00);
                // The high nibble of byte 6 is a rate code. Example: byte 6 = 0x93 gives code 9,
                // which maps to 88200.
                int dante_rate_field = ((ret_data[6] >> 4) & 0x0f);
                switch (dante_rate_field)
                {
                    case 5:
                        rt_info.dante_sample_rate = 4000;
                        break;
                    case 4:
                        rt_info.dante_sample_rate = 8000;
                        break;
                    case 3:
                        rt_info.dante_sample_rate = 16000;
                        break;
                    case 2:
                        rt_info.dante_sample_rate = 32000;
                        break;
                    case 0:
                        rt_info.dante_sample_rate = 48000;
                        break;
                    case 1:
                        rt_info.dante_sample_rate = 96000;
                        break;
                    case 6:
                        rt_info.dante_sample_rate = 192000;
                        break;
                    case 8:
                        rt_info.dante_sample_rate = 44100;
                        break;
                    case 9:
                        rt_info.dante_sample_rate = 88200;
                        break;
                    case 14:
                        rt_info.dante_sample_rate = 176400;
                        break;
                    // Codes with no case, such as 7 or 15, fall back to 48000, the same result as
                    // code 0.
                    default:
                        rt_info.dante_sample_rate = 48000;
                        break;
                }

                // The payload is read only when len exceeds LenRcvd.NOS_LMBRD_STRST; otherwise
                // only the header fields above change.
                int idx = LenRcvd.NOS_LMBRD_STRST;
                if (len > idx)
                {
                    // The first byte chooses the payload parser. rt_info.info_type is written only
                    // when the packet kind differs from the requested info_type, so a matching
                    // reply leaves that field as it was. A first byte matching none of the three
                    // opcodes leaves the payload unread but still returns Success.
                    if (ret_data[0] == DevOpcode.NOS_MBRD_STRADVST_IO)
                    {
                        if (info_type != GetRTInfoMan.VUMeter)
                        {
                            rt_info.info_type = GetRTInfoMan.VUMeter;
                        }
                        Parse_GetStreamingStatus_IOData(rev, ret_data, len, ref rt_info);
                    }
                    else if (ret_data[0] == DevOpcode.NOS_MBRD_STRADVST_AMP)
                    {
                        if (info_type != GetRTInfoMan.AmpliMonitor)
                        {
                            rt_info.info_type = GetRTInfoMan.AmpliMonitor;
                        }
                        Parse_GetStreamingStatus_AmpliData(rev, ret_data, len, ref rt_info);
                    }
                    else if (ret_data[0] == DevOpcode.NOS_MBRD_STRADVST_CPU)
                    {
                        if (info_type != GetRTInfoMan.CPULoad)
                        {
                            rt_info.info_type = GetRTInfoMan.CPULoad;
                        }
                        Parse_GetStreamingStatus_CPULoad(rev, ret_data, len, ref rt_info);
                    }
                }
            }
            return log;
        }

        /// <summary>
        /// Parse received streaming status message, according to the firmware revision.
        /// </summary>
        /// <param name="rev">Firmware revision of device.</param>
        /// <param name="info_type">Type of real time info (VUMeters or else).</param>
        /// <param name="block_ref">Block of Equalizer, if any.</param>
        /// <param name="ch_ref">Channel.</param>
        /// <param name="ret_data">Received data.</param>
        /// <param name="len">Length of received data.</param>
        /// <param name="rt_info">Real time info.</param>
        /// <returns>Error log, Success or Ackunknown for an unexpected opcode.</returns>
        public static ErrorLog Parse_GetStreamingStatus(uint rev, GetRTInfoMan info_type, GetRTBlockInfoMan block_ref, int ch_ref,
            byte[] ret_data, int len, ref RealTimeInfoMan rt_info)
        {
            ErrorLog log = ErrorLog.Success;

            // Firmware below _32CHANNEL uses the rev612 layout, which only needs to know whether
            // CPU load was requested. Firmware below DIGITALPRESENCE_fromCHANNEL uses the rev1064
            // layout. Both branches return at once, so log below is used only for the newest
            // layout.
            if (rev < CommonDef.GetFWRevChange(RevChange._32CHANNEL))
            {
                return Parse_GetStreamingStatus_rev612(rev, info_type == GetRTInfoMan.CPULoad, block_ref, ch_ref, ret_data, len, ref rt_info);
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.DIGITALPRESENCE_fromCHANNEL))
            {
                return Parse_GetStreamingStatus_rev1064(rev, info_type, block_ref, ch_ref, ret_data, len, ref rt_info);
            }

            // The newest layout accepts the three VUMETER_RCVD opcodes and 70; any other first
            // byte returns Ackunknown and leaves rt_info unchanged.
            if ((ret_data[0] != DevOpcode.VUMETER_RCVD_AMP) && (ret_data[0] != DevOpcode.VUMETER_RCVD_IO)
                && (ret_data[0] != DevOpcode.VUMETER_RCVD_CPU) && (ret_data[0] != 70))
            {
                log = ErrorLog.Ackunknown;
            }
            else
            {
                // The status header starts 12 bytes further in than in older layouts. Byte 13
                // holds the flags that byte 1 held before, 14 the temperature, 15 the warnings,
                // 16-17 the CPU load and 18-19 the extra flags. bSPDIF_datapresent is not updated
                // by this layout.
                int idx = 12;
                rt_info.bStreaming = (ret_data[idx + 1] & 0x01) != 0x00;
                rt_info.bIdentify = ((ret_data[idx + 1] >> 2) & 0x01) != 0x00;
                rt_info.bIdentEnd_DSPNotify = ((ret_data[idx + 1] >> 3) & 0x01) != 0x00;
                rt_info.bExtChange = ((ret_data[idx + 1] >> 4) & 0x01) != 0x00;
                rt_info.bStandBy = ((ret_data[idx + 1] >> 5) & 0x01) != 0x00;
                rt_info.bSourceChange = ((ret_data[idx + 1] >> 6) & 0x01) != 0x00;
                rt_info.bHighPowerState = ((ret_data[idx + 1] >> 7) & 0x01) != 0x00;
                rt_info.curr_temp = ret_data[idx + 2];

                rt_info.warning_delay.delay_in.bMaxOutRange = (ret_data[idx + 3] & 0x01) != 0x00;
                rt_info.warning_delay.delay_in.bMinOutRange = ((ret_data[idx + 3] >> 1) & 0x01) != 0x00;
                rt_info.warning_delay.delay_out.bMaxOutRange = ((ret_data[idx + 3] >> 2) & 0x01) != 0x00;
                rt_info.warning_delay.delay_out.bMinOutRange = ((ret_data[idx + 3] >> 3) & 0x01) != 0x00;

                rt_info.bCPUOverload = ((ret_data[idx + 3] >> 4) & 0x01) != 0x00;
                rt_info.bExtConnected = ((ret_data[idx + 3] >> 5) & 0x01) != 0x00;
                rt_info.bNeedRestart = ((ret_data[idx + 3] >> 6) & 0x01) != 0x00;
                rt_info.bRTInfo_LowPower = ((ret_data[idx + 3] >> 7) & 0x01) != 0x00;
                rt_info.cpu_load = (UInt16)(ret_data[idx + 4] + ((ret_data[idx + 5]) << 8));
                rt_info.bWatchdogRestart = ((ret_data[idx + 6] & 0x01) != 0x00);
                rt_info.bSpeakerPhase = (((ret_data[idx + 6] >> 1) & 0x01) != 0x00);
                rt_info.bSpeakerPhase_Error = ((ret_data[idx + 7] & 0x01) != 0x00);
                rt_info.bDeviceEvent = (((ret_data[idx + 6] >> 2) & 0x01) != 0x00);
                rt_info.bDiagnosticsRecEnd = (((ret_data[idx + 6] >> 3) & 0x01) != 0x00);
                // The high nibble of byte 18 maps through the same rate table as the rev1064
                // layout, and unknown codes give 48000.
                byte dante_rate_field = (byte)((ret_data[idx + 6] >> 4) & 0x0f);
                switch (dante_rate_field)
                {
                    case 5:
                        rt_info.dante_sample_rate = 4000;
                        break;
                    case 4:
                        rt_info.dante_sample_rate = 8000;
                        break;
                    case 3:
                        rt_info.dante_sample_rate = 16000;
                        break;
                    case 2:
                        rt_info.dante_sample_rate = 32000;
                        break;
                    case 0:
                        rt_info.dante_sample_rate = 48000;
                        break;
                    case 1:
                        rt_info.dante_sample_rate = 96000;
                        break;
                    case 6:
                        rt_info.dante_sample_rate = 192000;
                        break;
                    case 8:
                        rt_info.dante_sample_rate = 44100;
                        break;
                    case 9:
                        rt_info.dante_sample_rate = 88200;
                        break;
                    case 14:
                        rt_info.dante_sample_rate = 176400;
                        break;
                    default:
                        rt_info.dante_sample_rate = 48000;
                        break;
                }

                // The payload is read only when len is above 8. Every sub-parser reached from here
                // sees rev at or above DIGITALPRESENCE_fromCHANNEL, so its payload starts at byte
                // 31.
                idx = 8;
                if (len > idx)
                {
                    if (ret_data[0] == DevOpcode.NOS_MBRD_STRADVST_IO)
                    {
                        if (info_type != GetRTInfoMan.VUMeter)
                        {
                            rt_info.info_type = GetRTInfoMan.VUMeter;
                        }
                        Parse_GetStreamingStatus_IOData(rev, ret_data, len, ref rt_info);
                    }
                    else if (ret_data[0] == DevOpcode.NOS_MBRD_STRADVST_AMP)
                    {
                        if (info_type != GetRTInfoMan.AmpliMonitor)
                        {
                            rt_info.info_type = GetRTInfoMan.AmpliMonitor;
                        }
                        Parse_GetStreamingStatus_AmpliData(rev, ret_data, len, ref rt_info);
                    }
                    else if (ret_data[0] == DevOpcode.NOS_MBRD_STRADVST_CPU)
                    {
                        if (info_type != GetRTInfoMan.CPULoad)
                        {
                            rt_info.info_type = GetRTInfoMan.CPULoad;
                        }
                        Parse_GetStreamingStatus_CPULoad(rev, ret_data, len, ref rt_info);
                    }
                }
            }
            return log;
        }
        
        /// <summary>
        /// Fills the I/O meters: four arrays of NUMCHDSP_MAX_HL 10-bit values, the flag bit masks,
        /// two debug words, Bluetooth state and reference levels. Everything is read at fixed
        /// offsets from a base of 8, or 31 from DIGITALPRESENCE_fromCHANNEL on.
        /// </summary>
        static void Parse_GetStreamingStatus_IOData(uint rev, byte[] ret_data,
            int len, ref RealTimeInfoMan rt_info)
        {
            UInt16 tmp;
            int i, j;
            int idx = 8;

            if (rev >= CommonDef.GetFWRevChange(RevChange.DIGITALPRESENCE_fromCHANNEL))
            {
                idx = 31;
            }

            // Each meter block leaves 32 low bytes followed by 8 high-part bytes, so the blocks
            // start at idx, idx+40, idx+96 and idx+136. Example: k = 13 gives i = 3 and j = 1, so
            // its high bits come from bits 2-3 of byte idx+35.
            int max2 = CommonDef.NUMCHDSP_MAX_HL;
            for (int k = 0; k < max2; k++)
            {
                i = k / 4;
                j = k % 4;

                tmp = (UInt16)((ret_data[idx + k] + (((ret_data[idx + 32 + i] >> (2 * j)) & 0x03) << 8)));
                rt_info.vu1[k] = tmp;
            }
            for (int k = 0; k < max2; k++)
            {
                i = k / 4;
                j = k % 4;

                tmp = (UInt16)((ret_data[idx + 40 + k] + (((ret_data[idx + 72 + i] >> (2 * j)) & 0x03) << 8)));
                rt_info.vu2[k] = tmp;
            }
            // max3 is the number of bytes in a mask with one bit per channel. Each mask has room
            // for four bytes, at idx+80 and idx+84.
            int max3 = CommonDef.NUMCHDSP_MAX_HL / 8;
            for (int k = 0; k < max3; k++)
            {
                rt_info.flag1[k] = (byte)(ret_data[idx + 80 + k]);
            }
            for (int k = 0; k < max3; k++)
            {
                rt_info.flag2[k] = (byte)(ret_data[idx + 84 + k]);
            }

            UInt32 tmp2 = 0;
            // The debug words are read from idx+88 and idx+92 in host byte order, between the vu2
            // block and the vu3 block.
            tmp2 = BitConverter.ToUInt32(ret_data, idx + 88);
            rt_info.debugvar[0] = tmp2;
            tmp2 = BitConverter.ToUInt32(ret_data, idx + 92);
            rt_info.debugvar[1] = tmp2;

            for (int k = 0; k < max2; k++)
            {
                i = k / 4;
                j = k % 4;

                tmp = (UInt16)((ret_data[idx + 96 + k] + (((ret_data[idx + 128 + i] >> (2 * j)) & 0x03) << 8)));
                rt_info.vu3[k] = tmp;
            }
            for (int k = 0; k < max2; k++)
            {
                i = k / 4;
                j = k % 4;

                tmp = (UInt16)((ret_data[idx + 136 + k] + (((ret_data[idx + 168 + i] >> (2 * j)) & 0x03) << 8)));
                rt_info.vu4[k] = tmp;
            }

            // Bits 0 and 1 of byte idx+176 carry the Bluetooth connected and visible states.
            rt_info.bBTConnected = (ret_data[idx + 176] & 0x01) != 0x00;
            rt_info.bBTVisible = (((ret_data[idx + 176] >> 1) & 0x01) != 0x00);

            // Reference levels are sent in half units, so a raw value of 13 becomes 6.5.
            rt_info.input_ref = ret_data[idx + 177] / 2.0;
            rt_info.output_ref = ret_data[idx + 178] / 2.0;

            // flag3 and flag4 masks are read only from REFCHANGE_NOTIFY on. Older firmware leaves
            // whatever values rt_info already held.
            if (rev >= CommonDef.GetFWRevChange(RevChange.REFCHANGE_NOTIFY))
            {
                int max3_ = CommonDef.NUMCHDSP_MAX_HL / 8;
                for (int k = 0; k < max3_; k++)
                {
                    rt_info.flag3[k] = (byte)(ret_data[idx + 179 + k]);
                }
                for (int k = 0; k < max3_; k++)
                {
                    rt_info.flag4[k] = (byte)(ret_data[idx + 183 + k]);
                }
            }

        }
        #endregion

        #region private functions
        /// <summary>
        /// Fills the amplifier monitor with NUMCHSW_MAX channels: four 10-bit meter arrays, two
        /// optional byte arrays and up to five flag masks. The base offset is 8, or 31 from
        /// DIGITALPRESENCE_fromCHANNEL on.
        /// </summary>
        static void Parse_GetStreamingStatus_AmpliData(uint rev, byte[] ret_data,
            int len, ref RealTimeInfoMan rt_info)
        {
            UInt16 tmp;
            int i, j;
            int idx = 8;

            if (rev >= CommonDef.GetFWRevChange(RevChange.DIGITALPRESENCE_fromCHANNEL))
            {
                idx = 31;
            }

            // The four meter blocks start 40 bytes apart (+0, +40, +80, +120), and each block's
            // high-part bytes sit 32 bytes after its low bytes.
            int max = CommonDef.NUMCHSW_MAX;
            for (int k = 0; k < max; k++)
            {
                i = k / 4;
                j = k % 4;

                tmp = (UInt16)((ret_data[idx + k] + (((ret_data[idx + 32 + i] >> (2 * j)) & 0x03) << 8)));
                rt_info.vu1[k] = tmp;
            }
            for (int k = 0; k < max; k++)
            {
                i = k / 4;
                j = k % 4;

                tmp = (UInt16)((ret_data[idx + 40 + k] + (((ret_data[idx + 72 + i] >> (2 * j)) & 0x03) << 8)));
                rt_info.vu2[k] = tmp;
            }
            for (int k = 0; k < max; k++)
            {
                i = k / 4;
                j = k % 4;

                tmp = (UInt16)((ret_data[idx + 80 + k] + (((ret_data[idx + 112 + i] >> (2 * j)) & 0x03) << 8)));
                rt_info.vu3[k] = tmp;
            }
            for (int k = 0; k < max; k++)
            {
                i = k / 4;
                j = k % 4;

                tmp = (UInt16)((ret_data[idx + 120 + k] + (((ret_data[idx + 152 + i] >> (2 * j)) & 0x03) << 8)));
                rt_info.vu4[k] = tmp;
            }

            // From FANCONTROL on, vu5 and vu6 take whole bytes with no high parts, from idx+176
            // and idx+184. Older firmware leaves them unchanged.
            if (rev >= CommonDef.GetFWRevChange(RevChange.FANCONTROL))
            {
                for (int k = 0; k < max; k++)
                {
                    rt_info.vu5[k] = ret_data[idx + 176 + k];
                }

                for (int k = 0; k < max; k++)
                {
                    rt_info.vu6[k] = ret_data[idx + 184 + k];
                }
            }

            // flag1 to flag4 are bit masks with one bit per channel, read from four-byte slots at
            // idx+160, +164, +168 and +172.
            int max3 = CommonDef.NUMCHSW_MAX / 8;
            for (int k = 0; k < max3; k++)
            {
                rt_info.flag1[k] = (byte)(ret_data[idx + 160 + k]);
            }
            for (int k = 0; k < max3; k++)
            {
                rt_info.flag2[k] = (byte)(ret_data[idx + 164 + k]);
            }
            for (int k = 0; k < max3; k++)
            {
                rt_info.flag3[k] = (byte)(ret_data[idx + 168 + k]);
            }
            for (int k = 0; k < max3; k++)
            {
                rt_info.flag4[k] = (byte)(ret_data[idx + 172 + k]);
            }
            // flag5 is read from idx+192 only from AMPLINOTREADY_NOTIFY on; otherwise it keeps its
            // previous value.
            if (rev >= CommonDef.GetFWRevChange(RevChange.AMPLINOTREADY_NOTIFY))
            {
                for (int k = 0; k < max3; k++)
                {
                    rt_info.flag5[k] = (byte)(ret_data[idx + 192 + k]);
                }
            }
        }

        /// <summary>
        /// Decodes CPU load readings into vu1 to vu4 (32 values each), vu7 (24 values) and vu8 (3
        /// values), all scaled to tenths. The base offset is 8, or 31 from
        /// DIGITALPRESENCE_fromCHANNEL on.
        /// </summary>
        static void Parse_GetStreamingStatus_CPULoad(uint rev, byte[] ret_data,
            int len, ref RealTimeInfoMan rt_info)
        {
            UInt16 tmp;
            int i, j;
            int idx = 8;

            if (rev >= CommonDef.GetFWRevChange(RevChange.DIGITALPRESENCE_fromCHANNEL))
            {
                idx = 31;
            }

            // vu1 to vu4 each read four groups of ten bytes: eight low bytes followed by two
            // high-part bytes. Group i fills entries 8i to 8i+7. Example: vu1 group 2 reads low
            // bytes idx+30 to idx+37 and high parts from idx+38 and idx+39.
            int i_idx, k_idx;
            for (i = 0; i < 4; i++)
            {
                i_idx = i * 10;
                k_idx = i * 8;
                for (int k = 0; k < 8; k++)
                {
                    j = k / 4;
                    // j selects the first or second high-part byte of the group, and w selects the
                    // 2-bit pair within that byte.
                    byte w = (byte)(k % 4);
                    tmp = (UInt16)((ret_data[i_idx + idx + 10 + k] + (((ret_data[i_idx + idx + 18 + j] >> (2 * w)) & 0x03) << 8)));
                    // Raw values count tenths, since (100 * tmp) / 1000 equals tmp / 10. Example:
                    // a raw value of 523 becomes 52.3.
                    rt_info.vu1[k_idx + k] = (100.0 * tmp) / 1000.0;
                }
            }

            for (i = 0; i < 4; i++)
            {
                i_idx = i * 10;
                k_idx = i * 8;
                for (int k = 0; k < 8; k++)
                {
                    j = k / 4;
                    byte w = (byte)(k % 4);
                    // vu2 groups begin at idx+50, 40 bytes after vu1, with the same ten-byte group
                    // layout.
                    tmp = (UInt16)((ret_data[i_idx + idx + 50 + k] + (((ret_data[i_idx + idx + 58 + j] >> (2 * w)) & 0x03) << 8)));
                    rt_info.vu2[k_idx + k] = (100.0 * tmp) / 1000.0;
                }
            }

            for (i = 0; i < 4; i++)
            {
                i_idx = i * 10;
                k_idx = i * 8;
                for (int k = 0; k < 8; k++)
                {
                    j = k / 4;
                    byte w = (byte)(k % 4);
                    tmp = (UInt16)((ret_data[i_idx + idx + 90 + k] + (((ret_data[i_idx + idx + 98 + j] >> (2 * w)) & 0x03) << 8)));
                    rt_info.vu3[k_idx + k] = (100.0 * tmp) / 1000.0;
                }
            }

            for (i = 0; i < 4; i++)
            {
                i_idx = i * 10;
                k_idx = i * 8;
                for (int k = 0; k < 8; k++)
                {
                    j = k / 4;
                    byte w = (byte)(k % 4);
                    tmp = (UInt16)((ret_data[i_idx + idx + 130 + k] + (((ret_data[i_idx + idx + 138 + j] >> (2 * w)) & 0x03) << 8)));
                    rt_info.vu4[k_idx + k] = (100.0 * tmp) / 1000.0;
                }
            }

            // vu7 has only three groups, starting at idx+170, so it fills 24 entries.
            for (i = 0; i < 3; i++)
            {
                i_idx = i * 10;
                k_idx = i * 8;
                for (int k = 0; k < 8; k++)
                {
                    j = k / 4;
                    byte w = (byte)(k % 4);
                    tmp = (UInt16)((ret_data[i_idx + idx + 170 + k] + (((ret_data[i_idx + idx + 178 + j] >> (2 * w)) & 0x03) << 8)));
                    rt_info.vu7[k_idx + k] = (100.0 * tmp) / 1000.0;
                }
            }

            // vu8 takes its three low bytes from idx+0 to idx+2 and its high parts from bits 0-5
            // of byte idx+8. Because k stays below 4, i is always 0.
            for (int k = 0; k < 3; k++)
            {
                i = k / 4;
                j = k % 4;

                tmp = (UInt16)((ret_data[idx + k] + (((ret_data[idx + 8 + i] >> (2 * j)) & 0x03) << 8)));
                rt_info.vu8[k] = (100.0 * tmp) / 1000.0;
            }
        }
        #endregion

        #region ACK
        /// <summary>
        /// Parse ACK message from ACKNOLEDGE_REQUIRED_DSPKOZENHUB4 or
        /// ACKNOLEDGE_REQUIRED_DSPKOZENHUB4WP.
        /// </summary>
        /// <param name="ret_data">Received data.</param>
        /// <param name="len">Length of received data.</param>
        /// <param name="opcode">Opcode of message.</param>
        /// <param name="sec_opcode">Secondary opcode for message.</param>
        /// <param name="bAutoACK">Is ACK message autogenerated (no question, only answer)</param>
        /// <param name="bFromDSP">Is the answer asked to DSP or to device manager.</param>
        /// <returns>Error log, always ErrorLog.Success.</returns>
        public static ErrorLog Parse_ACK_HL(byte[] ret_data, int len, ref byte opcode, ref byte sec_opcode, ref bool bAutoACK, ref bool bFromDSP)
        {
            ErrorLog log = ErrorLog.Success;

            // Fields are read at bytes 7, 8 and 9 without checking the length, so ret_data must
            // hold at least 10 bytes or the indexer throws.
            opcode = ret_data[7];
            sec_opcode = ret_data[8];
            bFromDSP = ((ret_data[9] & 0x01) == 0x01);
            bAutoACK = (((ret_data[9] >> 1) & 0x01) == 0x01);

            return log;
        }

        #endregion

        #region Request ID
        /// <summary>
        /// Parse Get ID message for WebRTM server.
        /// </summary>
        /// <param name="ret_data">Raw response.</param>
        /// <param name="len">Length of raw response.</param>
        /// <param name="idMsg">Parsed response.</param>
        /// <returns>Error Log, equals to ErrorLog.Success if no problem occured.</returns>
        public static ErrorLog Parse_GetIDMsg(byte[] ret_data, int len, ref uint idMsg)
        {
            // Replies shorter than 12 bytes are rejected before any read, leaving idMsg unchanged.
            if (len < 12)
            {
                return ErrorLog.Invalidlen;
            }

            // The identifier is the 32-bit value at bytes 2 to 5, read in host byte order
            // (little-endian on common platforms).
            idMsg = BitConverter.ToUInt32(ret_data, 2);

            return ErrorLog.Success;
        }
        #endregion
    }

    #endregion
}
