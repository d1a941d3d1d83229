/*
 * Builds the outgoing request buffers for zone parameters, identification sweeps, phase checks,
 * fan speed, wizard identification data, source selection, GPIO settings and the external change
 * table. Each Create_ method allocates a fresh send_data, writes one or two opcode bytes, and
 * fills a layout chosen by comparing rev against CommonDef.GetFWRevChange thresholds. Through ref
 * parameters it also reports the send length, the expected reply length and, for several methods,
 * the payload version. Below the HLMSG threshold most methods use fixed legacy lengths and
 * PayloadVerMan.Standard. At or above it they put idMsg in bytes 2–5 and write indices as 16-bit
 * values. Every method shown returns ErrorLog.Success and checks no input, so an out-of-range
 * index throws from the array access.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using XF_CoreCommon;
using XF_CoreShared;

using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;

namespace RenmeRel.Messages
{
    public partial class MsgFactory
    {
        /// <summary>
        /// Builds the zone-parameter read request. It sets the lengths and version first, then
        /// allocates send_data with the final len_send, so the legacy branch below gets its 7-byte
        /// buffer.
        /// </summary>
        public static ErrorLog Create_GetZoneParam(uint rev, int idMsg, uint ID, int lv, int first_idx, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.ZONE_GET_PARAMS;
            len_rcvd = LenRcvd.ZONE_ACK_PARAMS;
            msg_ver = PayloadVerMan.wMsgID;

            // Firmware below the HLMSG change uses a fixed 7-byte request and a 121-byte reply
            // instead of the LenSend/LenRcvd constants.
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 7;
                len_rcvd = 121;
                msg_ver = PayloadVerMan.Standard;
            }

            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (Byte)DevOpcode.ZONE_GET_PARAMS;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                // Only the low 3 bits of lv are kept; for example, lv 9 becomes 1.
                send_data[2] = (Byte)((lv) & 7);
                // ID fills bytes 3–6, the last four bytes of the 7-byte legacy frame, in host byte
                // order from BitConverter.
                Array.Copy(BitConverter.GetBytes(ID), 0, send_data, 3, 4);
            }
            else
            {
                // Newer layout: idMsg in bytes 2–5, first_idx as a 16-bit value in bytes 10–11 and
                // ID in bytes 13–16. Bytes not written stay zero, because new arrays are
                // zero-filled.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)first_idx), 0, send_data, 10, 2);
                Array.Copy(BitConverter.GetBytes(ID), 0, send_data, 13, 4);
            }

            return ErrorLog.Success;
        }


        /// <summary>
        /// Builds the AEQ identification start request in one of three layouts. Below
        /// IDENT_NEWPARAM it is 30 bytes; from there up to HLMSG it is 81 bytes; from HLMSG on it
        /// uses the LenSend size with idMsg and 16-bit channel lists. Flags and channel masks are
        /// built by adding into zeroed bytes, so the order of the additions does not matter.
        /// </summary>
        public static ErrorLog Create_SendAEQIdentificationStart(ProtocolType protocol, uint rev, int idMsg, bool bUseXO, bool bUsePerceptGain, ZonePresetParams zone_param, float sweep_freq_low, float sweep_freq_high, int sweep_len, float? level, bool bLevelCheck, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.IDENT_SEND_AEQSTART;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            msg_ver = PayloadVerMan.wMsgID;
            
            if (rev < CommonDef.GetFWRevChange(RevChange.IDENT_NEWPARAM))
            {
                len_send = 30;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 81;
                msg_ver = PayloadVerMan.Standard;
            }

            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.IDENT_SEND_AEQSTART;
            // A mic_idx of 128 or more is reduced by 128; for example, 130 becomes 2.
            int mic_num = (zone_param.mic_idx >= 128) ? (zone_param.mic_idx - 128) : zone_param.mic_idx;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                // In the legacy layouts the mic number is wrapped into the NUMCHDSP_MAX range and
                // then masked to 4 bits below.
                mic_num = mic_num % CommonDef.NUMCHDSP_MAX;
                // Byte 1 packs bCheckNoisyEnv in bit 5, bCheckMic in bit 4 and the mic number in
                // bits 0–3. With both flags true and mic 3, the byte is 32 + 16 + 3 = 51.
                send_data[1] = Convert.ToByte((Convert.ToInt32(zone_param.bCheckNoisyEnv) << 5) + ((Convert.ToInt32(zone_param.bCheckMic) & 1) << 4) + (int)(mic_num & 0xf));

                if (rev >= CommonDef.GetFWRevChange(RevChange.IDENT_LOADFROMBOARD))
                {
                    send_data[1] += Convert.ToByte(Convert.ToInt32(bUseXO) << 6);
                }
                // Bytes 30–34 exist only in the 81-byte frame, which is why writes to them sit
                // behind this revision check.
                if (rev >= CommonDef.GetFWRevChange(RevChange.IDENT_NEWPARAM))
                {
                    send_data[30] += Convert.ToByte(Convert.ToInt32(bUseXO));
                    if (rev >= CommonDef.GetFWRevChange(RevChange.PERCEPT_SUBSWEEP))
                    {
                        send_data[30] += Convert.ToByte(Convert.ToInt32(bUsePerceptGain) << 2);
                    }
                    // Only a negative level sets bit 7 of byte 1 and stores a gain. A null, zero
                    // or positive level leaves the flag clear and bytes 31–34 zero.
                    if (level.HasValue && level < 0)
                    {
                        send_data[1] += 128;
                        // Converts the level from dB to a linear factor, 10^(level/20); for
                        // example, −6 gives about 0.501. The factor is stored as a float in bytes
                        // 31–34.
                        Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, (float)level / 20.0)), 0, send_data, 31, 4);
                    }
                }
                if (rev >= CommonDef.GetFWRevChange(RevChange.IRperLEVELCHECK))
                {
                    // bLevelCheck goes to bit 4 of byte 30.
                    send_data[30] += (Byte)(bLevelCheck ? (1 << 4) : 0);
                }


                // Each output pin sets a bit in one of three bitmask groups: bytes 10 onward for
                // PerceptSide.Both, bytes 6 onward for Left, and bytes 2 onward for any other
                // side. The groups start 4 bytes apart. Bits are set by addition, so a pin that
                // appears twice in one group carries into the next bit.
                foreach (OutputZonePresetParams output in zone_param.output_list)
                {
                    int pin = output.pin_idx;
                    // idx_byte picks the byte in the group and idx_bit the bit, so each byte holds
                    // NUMCHDSP_MAX channels; with NUMCHDSP_MAX of 8, pin 11 gives byte 1, bit 3.
                    int idx_byte = pin / CommonDef.NUMCHDSP_MAX;
                    int idx_bit = pin % CommonDef.NUMCHDSP_MAX;
                    int side = Utility.GetPerceptSide(output.type, output.xotype, true);
                    if (side == (int)PerceptSide.Both)
                    {
                        send_data[10 + idx_byte] += (Byte)(1 << idx_bit);
                    }
                    else if (side == (int)PerceptSide.Left)
                    {
                        send_data[6 + idx_byte] += (Byte)(1 << idx_bit);
                    }
                    else
                    {
                        send_data[2 + idx_byte] += (Byte)(1 << idx_bit);
                    }

                    // Replay channels go into the same group as their output, since the side is
                    // computed again from that output's type and xotype.
                    foreach (int num_rpl in output.replay_list)
                    {
                        idx_byte = num_rpl / CommonDef.NUMCHDSP_MAX;
                        idx_bit = num_rpl % CommonDef.NUMCHDSP_MAX;
                        side = Utility.GetPerceptSide(output.type, output.xotype, true);
                        if (side == (int)PerceptSide.Both)
                        {
                            send_data[10 + idx_byte] += (Byte)(1 << idx_bit);
                        }
                        else if (side == (int)PerceptSide.Left)
                        {
                            send_data[6 + idx_byte] += (Byte)(1 << idx_bit);
                        }
                        else
                        {
                            send_data[2 + idx_byte] += (Byte)(1 << idx_bit);
                        }
                    }
                }
                Array.Copy(BitConverter.GetBytes(sweep_freq_low), 0, send_data, 14, 4);
                Array.Copy(BitConverter.GetBytes(sweep_freq_high), 0, send_data, 18, 4);
                // The thresholds thMic and thNoisyEnv are converted from dB to linear with
                // 10^(x/20) and stored as floats at bytes 22 and 26.
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, zone_param.thMic / 20)), 0, send_data, 22, 4);
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, zone_param.thNoisyEnv / 20)), 0, send_data, 26, 4);
                if (rev >= CommonDef.GetFWRevChange(RevChange.PERCEPT_SUBSWEEP))
                {
                    // sweep_len is mapped to a 2-bit code in bits 5–6 of byte 30: 4096→1, 8192→2,
                    // 16384→0, 32768→3. Any other length gives 0, the same code as 16384.
                    int nrep = 0;
                    switch (sweep_len)
                    {
                        case 4096:
                            nrep = 1;
                            break;
                        case 8192:
                            nrep = 2;
                            break;
                        case 16384:
                            nrep = 0;
                            break;
                        case 32768:
                            nrep = 3;
                            break;
                    }
                    send_data[30] += (Byte)(nrep << 5);
                }
            }
            else
            {
                // Newer layout: idMsg in bytes 2–5, and the mic number as a 16-bit value in bytes
                // 7–8, without the NUMCHDSP_MAX wrap. Byte 13 carries the flags in the same bit
                // positions as legacy byte 1: noisy env bit 5, mic bit 4, XO bit 6, negative level
                // bit 7.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)mic_num), 0, send_data, 7, 2);
                send_data[13] = (Byte)(Convert.ToInt32(zone_param.bCheckNoisyEnv) << 5);
                send_data[13] += (Byte)((Convert.ToInt32(zone_param.bCheckMic) & 1) << 4);
                send_data[13] += (Byte)(Convert.ToInt32(bUseXO) << 6);
                send_data[13] += (Byte)((level.HasValue && level < 0) ? 128 : 0);
                Array.Copy(BitConverter.GetBytes(sweep_freq_low), 0, send_data, 14, 4);
                Array.Copy(BitConverter.GetBytes(sweep_freq_high), 0, send_data, 18, 4);
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, zone_param.thMic / 20)), 0, send_data, 22, 4);
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, zone_param.thNoisyEnv / 20)), 0, send_data, 26, 4);
                // Byte 30 repeats the legacy flag layout: XO in bit 0, percept gain in bit 2,
                // level check in bit 4 and the sweep-length code in bits 5–6.
                send_data[30] += (Byte)Convert.ToInt32(bUseXO);
                send_data[30] += (Byte)(Convert.ToInt32(bUsePerceptGain) << 2);
                send_data[30] += (Byte)(Convert.ToInt32(bLevelCheck) << 4);
                int nrep = 0;
                switch (sweep_len)
                {
                    case 4096:
                        nrep = 1;
                        break;
                    case 8192:
                        nrep = 2;
                        break;
                    case 16384:
                        nrep = 0;
                        break;
                    case 32768:
                        nrep = 3;
                        break;
                }
                send_data[30] += (Byte)(nrep << 5);
                if (level.HasValue && level < 0)
                    Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, (float)level / 20.0)), 0, send_data, 31, 4);

                // Bytes 37–548 start as 0xFF, so unused slots in the three channel lists read as
                // 0xFFFF.
                for (int i = 37; i < 549; i++)
                    send_data[i] = 0xff;
                // Write cursors for the three 16-bit channel lists. idx1 counts Left entries from
                // byte 101, idx2 counts Both entries from byte 165, and nrep1 counts other-side
                // entries from byte 37. The first two lists have room for 32 entries each before
                // they reach the next list's offset.
                int idx1 = 0;
                int idx2 = 0;
                int nrep1 = 0;
                foreach (OutputZonePresetParams output in zone_param.output_list)
                {
                    int offset = 0;
                    int side = Utility.GetPerceptSide(output.type, output.xotype, true);
                    // Example: with outputs on sides Left, Both, Left and no replays, the pins
                    // land at bytes 101, 165 and 103.
                    if (side == (int)PerceptSide.Both)
                    {
                        offset = 165 + idx2 * 2;
                        idx2++;
                    }
                    else if (side == (int)PerceptSide.Left)
                    {
                        offset = 101 + idx1 * 2;
                        idx1++;
                    }
                    else
                    {
                        offset = 37 + nrep1 * 2;
                        nrep1++;
                    }

                    Array.Copy(BitConverter.GetBytes((short)output.pin_idx), 0, send_data, offset, 2);

                    // Replay channels are appended to the same list as their output and advance
                    // the same cursor.
                    foreach (int num_rpl in output.replay_list)
                    {
                        side = Utility.GetPerceptSide(output.type, output.xotype, true);
                        if (side == (int)PerceptSide.Both)
                        {
                            offset = 165 + idx2 * 2;
                            idx2++;
                        }
                        else if (side == (int)PerceptSide.Left)
                        {
                            offset = 101 + idx1 * 2;
                            idx1++;
                        }
                        else
                        {
                            offset = 37 + nrep1 * 2;
                            nrep1++;
                        }
                        Array.Copy(BitConverter.GetBytes((short)num_rpl), 0, send_data, offset, 2);
                    }
                }
            }

            return ErrorLog.Success;
        }


        /// <summary>
        /// Builds the NM identification start request in one fixed layout. rev only decides whether
        /// bUseXO goes into bit 6 of byte 1. No idMsg or payload version is produced.
        /// </summary>
        public static ErrorLog Create_SendNMIdentificationStart(ProtocolType protocol, uint rev, bool bUseXO, ZonePresetParams zone_param, float sweep_freq_low, float sweep_freq_high,  ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.IDENT_SEND_NMSTART;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.IDENT_SEND_NMSTART;
            int mic_num = (zone_param.mic_idx >= 128) ? (zone_param.mic_idx - 128) : zone_param.mic_idx;
            mic_num = mic_num % CommonDef.NUMCHDSP_MAX;
            // Same byte-1 packing as the legacy AEQ request: noisy env bit 5, mic bit 4, mic
            // number bits 0–3.
            send_data[1] = Convert.ToByte((Convert.ToInt32(zone_param.bCheckNoisyEnv) << 5) + ((Convert.ToInt32(zone_param.bCheckMic) & 1) << 4) + (int)(mic_num & 0xf));

            if (rev >= CommonDef.GetFWRevChange(RevChange.IDENT_LOADFROMBOARD))
            {
                send_data[1] += Convert.ToByte(Convert.ToInt32(bUseXO) << 6);
            }

            // Sweep limits go in bytes 2–5 and 6–9, and the dB thresholds, converted to linear, go
            // in bytes 10–13 and 14–17.
            Array.Copy(BitConverter.GetBytes(sweep_freq_low), 0, send_data, 2, 4);
            Array.Copy(BitConverter.GetBytes(sweep_freq_high), 0, send_data, 6, 4);
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, zone_param.thMic / 20)), 0, send_data, 10, 4);
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, zone_param.thNoisyEnv / 20)), 0, send_data, 14, 4);

            return ErrorLog.Success;
        }


        /// <summary>
        /// Builds the legacy request for one package of the identification IR. Firmware below
        /// IDENT_GETIRINFO answers with a 4098-byte reply instead of LenRcvd.IDENT_ACK_IR.
        /// </summary>
        public static ErrorLog Create_GetAEqIdentIR(uint rev, int side, int ipkg, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.IDENT_GET_IR;
            len_rcvd = LenRcvd.IDENT_ACK_IR;
            if (rev < CommonDef.GetFWRevChange(RevChange.IDENT_GETIRINFO))
            {
                len_rcvd = 4098;
            }

            send_data = new Byte[LenSend.IDENT_GET_IR];
            send_data[0] = (Byte)DevOpcode.IDENT_GET_IR;
            // side keeps its low 4 bits. ipkg is cut to its low byte, so 260 is sent as 4.
            send_data[1] = (Byte)(side & 0xf);
            send_data[2] = (Byte)(ipkg);

            return ErrorLog.Success;
        }

        /// <summary>
        /// Newer IR request. There is no revision branch, byte 1 stays zero, idMsg fills bytes 2–5,
        /// and side and ipkg move to bytes 10 and 11.
        /// </summary>
        public static ErrorLog Create_GetAEqIdentIR_HL(uint rev, int idMsg, int side, int ipkg, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.IDENT_GET_IR_HL;
            len_rcvd = LenRcvd.IDENT_ACK_IR_HL;
            send_data = new Byte[LenSend.IDENT_GET_IR_HL];
            send_data[0] = (Byte)DevOpcode.IDENT_GET_IR;
            Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
            send_data[10] = (Byte)(side & 0xf);
            send_data[11] = (Byte)(ipkg);

            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds the phase-check start or stop request. The legacy frame is 21 bytes with a
        /// channel bitmask; the newer frame uses idMsg and a list of 16-bit output numbers.
        /// bEnableEval matters only when bStart is true.
        /// </summary>
        public static ErrorLog Create_SendPhaseCheckStart(ProtocolType protocol, uint rev, int idMsg, bool bStart, bool bEnableEval, bool bEnableMicCheck, int mic_idx, List<int> outlist, double gain, ref Byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.IDENT_SEND_PHASECHECKSTART;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            msg_ver = PayloadVerMan.wMsgID;
            
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 21;
                msg_ver = PayloadVerMan.Standard;
            }

            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (Byte)DevOpcode.IDENT_SEND_PHASECHECKSTART;
            // As in the identification requests, mic indices of 128 and above are reduced by 128.
            if (mic_idx >= 128)
            {
                mic_idx -= 128;
            }
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                mic_idx = mic_idx % CommonDef.NUMCHDSP_MAX;
                // The mic index takes the low 6 bits of byte 2 and the mode takes the top 2 bits:
                // 0xC0 to stop, 0x40 to start with evaluation, 0 to start without. Stopping with
                // mic 5 gives 0xC5.
                send_data[2] = (Byte)(mic_idx & 0x3F);
                if (false == bStart) send_data[2] += 0xC0;
                else
                {
                    if (true == bEnableEval)
                        send_data[2] += 0x40;
                    else
                        send_data[2] += 0;
                }
                // Outputs set bits in a mask starting at byte 3, NUMCHDSP_MAX channels per byte. A
                // repeated output carries into the next bit, because bits are added.
                foreach (int out_idx in outlist)
                {
                    int idx_byte = out_idx / CommonDef.NUMCHDSP_MAX;
                    int idx_bit = out_idx % CommonDef.NUMCHDSP_MAX;
                    send_data[3 + idx_byte] += (Byte)(1 << idx_bit);
                }
                // The gain in dB is stored as the linear factor 10^(gain/20) in bytes 7–10. Byte
                // 11 is 1 when the mic check is disabled, so the flag is inverted.
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, gain / 20)), 0, send_data, 7, 4);
                send_data[11] = (Byte)(Convert.ToInt32(!bEnableMicCheck));
            }
            else
            {
                // Newer layout: idMsg in bytes 2–5, the mic index as 16 bits in bytes 7–8, mode
                // bits at the top of byte 13, gain in bytes 14–17 and the inverted mic-check flag
                // in byte 18.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)mic_idx), 0, send_data, 7, 2);

                if (false == bStart) send_data[13] += 0xC0;
                else
                {
                    if (true == bEnableEval)
                        send_data[13] += 0x40;
                    else
                        send_data[13] += 0;
                }
                Array.Copy(BitConverter.GetBytes((float)(float)Math.Pow(10, gain / 20)), 0, send_data, 14, 4);
                send_data[18] += (Byte)(Convert.ToInt32(!bEnableMicCheck));

                // Writes at most NUMCHDSP_MAX_HL outputs as 16-bit values from byte 19, and
                // ignores any extra entries. The remaining slots are filled with 0xFFFF; two
                // outputs fill bytes 19–22, and every later slot reads 0xFFFF.
                int min_out = Math.Min(CommonDef.NUMCHDSP_MAX_HL, outlist.Count);
                for (int idx_list = 0; idx_list < min_out; idx_list++)
                {
                    Array.Copy(BitConverter.GetBytes((short)outlist[idx_list]), 0, send_data, 19 + 2 * idx_list, 2);
                }
                for (int idx_list = min_out; idx_list < CommonDef.NUMCHDSP_MAX_HL; idx_list++)
                {
                    send_data[19 + 2 * idx_list] = 0xFF;
                    send_data[19 + 2 * idx_list + 1] = 0xFF;
                }
            }

            return ErrorLog.Success;
        }


        /// <summary>
        /// Builds the fan speed request for up to 8 fans; extra entries in fanval are ignored. A
        /// value of 0xFF sets bit idx in byte 2 and leaves that fan's byte at zero; any other value
        /// is copied to byte 3 + idx. For {0xFF, 40}, byte 2 is 1 and byte 4 is 40.
        /// </summary>
        public static ErrorLog Create_SendFanValue(ProtocolType protocol, Byte[] fanval, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_FANSPEED;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (Byte)DevOpcode.DEVICE_SET_FANSPEED;
            int min_val = Math.Min(8, fanval.Length);
            for (int idx_val = 0; idx_val < min_val; idx_val++)
            {
                if (fanval[idx_val] == 0xFF) send_data[2] += (Byte)(1 << idx_val);
                else send_data[3 + idx_val] = fanval[idx_val];
            }

            return ErrorLog.Success;
        }


        /// <summary>
        /// Request with the opcode alone; every other byte stays zero.
        /// </summary>
        public static ErrorLog Create_GetWizardIdentParams(ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEPRECATED_GET_IDENTINFO;
            len_rcvd = LenRcvd.DEPRECATED_ACK_IDENTINFO;

            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.DEPRECATED_GET_IDENTINFO;

            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds the wizard identification write. send_data first takes param.rawdata, cut to the
        /// frame length, and then the known fields are written over it. Bytes not written below,
        /// such as 1–2, 13–16 and 117–132, keep their rawdata values. Each indexed array in param
        /// must hold at least 16 entries, or the loops throw.
        /// </summary>
        public static ErrorLog Create_SetWizardIdentParams(ProtocolType protocol, WizardData param, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEPRECATED_SET_IDENTINFO;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new Byte[len_send];
            Array.Copy(param.rawdata, send_data, Math.Min(param.rawdata.Length, send_data.Length));
            send_data[0] = (Byte)DevOpcode.DEPRECATED_SET_IDENTINFO;

            send_data[3] = (Byte)(param.mic_idx);
            // Bytes 4–7 always carry the fixed value 629, whatever the input.
            Array.Copy(BitConverter.GetBytes((uint)629), 0, send_data, 4, 4);
            send_data[8] = (Byte)(param.nzone);
            Array.Copy(BitConverter.GetBytes((float)param.SNR), 0, send_data, 9, 4);
            Array.Copy(BitConverter.GetBytes((float)param.gainmax), 0, send_data, 17, 4);
            int nzone_idx = 0;
            for (int k = 0; k < 16; k++)
            {
                // Each of the 16 pinin_idx pairs takes two consecutive bytes, covering bytes
                // 21–52.
                send_data[21 + nzone_idx++] = (Byte)(param.pinin_idx[k][0]);
                send_data[21 + nzone_idx++] = (Byte)(param.pinin_idx[k][1]);
            }
            for (int k = 0; k < 16; k++)
            {
                send_data[53 + k] = (Byte)(param.pinout_idx[k]);
            }
            for (int k = 0; k < 16; k++)
            {
                send_data[69 + k] = (Byte)(param.inmod_info_zone[k]);
            }
            for (int k = 0; k < 16; k++)
            {
                // zone[k][0] goes in the low nibble and zone[k][1] in the high nibble of bytes
                // 85–100; zone[k][2] fills bytes 101–116. For zone[k] = {3, 5, ...} the packed
                // byte is 0x53.
                send_data[85 + k] = (Byte)((param.zone[k][0] & 0xf) + ((param.zone[k][1] & 0xf) << 4));
                send_data[101 + k] = (Byte)(param.zone[k][2]);
            }
            send_data[133] = (Byte)(param.nm_id_zone);
            // Unlike the identification requests, this byte holds bCheckNoisyEnv in bit 0 and
            // bCheckMic in bit 1.
            send_data[134] = (Byte)(((param.bCheckNoisyEnv ? 1 : 0) & 1) + (((param.bCheckMic ? 1 : 0) & 1) << 1));
            for (int k = 0; k < 16; k++)
            {
                int idx_byte = k / 2;
                int idx_nibble = k % 2;
                // Packs two inmod_info_side values per byte in bytes 135–142. An even k replaces
                // the byte, dropping any rawdata content, and puts its value in the low nibble. An
                // odd k adds its value shifted into the high nibble. Sides 2 and 3 give 0x32.
                send_data[135 + idx_byte] = (Byte)((idx_nibble == 0 ? 0 : send_data[135 + idx_byte]) + (param.inmod_info_side[k] << (4 * idx_nibble)));
            }

            return ErrorLog.Success;
        }


        /// <summary>
        /// Builds the selected-sources read request. The legacy frame is 17 bytes with only the two
        /// opcodes set. From HLMSG on, idMsg, first_idx_zone and first_idx_src are added as shown.
        /// </summary>
        public static ErrorLog Create_GetSelSources(uint rev, int idMsg, int lv, int first_idx_zone, int first_idx_src, ref Byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = PayloadVerMan.wMsgID;
            len_send = LenSend.SOURCE_GET_SELSOURCE;
            len_rcvd = LenRcvd.SOURCE_ACK_SELSOURCE;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                msg_ver = PayloadVerMan.Standard;
                len_send = 17;
                len_rcvd = 130;
            }

            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (Byte)DevOpcode.SOURCE_GET_SELSOURCE;

            if (rev >= CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                // first_idx_zone goes in bytes 7–8 and first_idx_src in bytes 10–11, both as
                // 16-bit values.
                Array.Copy(BitConverter.GetBytes((short)first_idx_zone), 0, send_data, 7, 2);
                Array.Copy(BitConverter.GetBytes((short)first_idx_src), 0, send_data, 10, 2);
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds the GPIO configuration write for channel ch. Both layouts carry the same flag
        /// bits: bit 0 for an output pin, bit 1 for bLow and bit 2 for bRuleOR. The type byte comes
        /// from in_type for an INPUT pin and from out_type otherwise. Both also carry a 32-bit
        /// channel mask and the raw vect_params bytes.
        /// </summary>
        public static ErrorLog Create_SendGPIOParams(ProtocolType protocol, uint rev, int idMsg, int ch, int first_idx, PinGPIOInfo param, ref Byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.DEVICE_SET_GPIOPARAMS;
            len_rcvd =  (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            msg_ver = PayloadVerMan.wMsgID;

            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 40;
                msg_ver = PayloadVerMan.Standard;
            }
            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (Byte)DevOpcode.DEVICE_SET_GPIOPARAMS;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                send_data[2] = (Byte)(ch);
                send_data[3] += (Byte)((param.gpio_type == GPIOType.OUTPUT) ? 1 : 0);
                send_data[3] += (Byte)((param.bLow) ? 2 : 0);
                send_data[3] += (Byte)((param.bRuleOR) ? 4 : 0);
                Byte type = 0;
                if (param.gpio_type == GPIOType.INPUT)
                {
                    type = (Byte)param.in_type;
                }
                else
                {
                    type = (Byte)param.out_type;
                }
                send_data[4] = (Byte)(type);
                // Up to 32 ch_list entries become a mask in bytes 7–10, 8 channels per byte; entry
                // 10 sets bit 2 of byte 8.
                int min_ch = Math.Min(param.ch_list.Length, 32);
                for(int idx_ch=0; idx_ch<min_ch; idx_ch++)
                {
                    int idx_byte = idx_ch / 8;
                    int idx_bit = idx_ch % 8;
                    send_data[7 + idx_byte] += (Byte)((param.ch_list[idx_ch])? (1 << idx_bit) : 0);
                }
                // An all-zero mask, which includes an empty ch_list, is sent as 0xFF in all four
                // bytes.
                if ((send_data[7] == 0) && (send_data[8] == 0) && (send_data[9] == 0) && (send_data[10] == 0))
                {
                    send_data[7] = 0xFF;
                    send_data[8] = 0xFF;
                    send_data[9] = 0xFF;
                    send_data[10] = 0xFF;
                }
                // vect_params is copied from byte 11. The 40-byte frame holds at most 29 bytes of
                // it, and Array.Copy throws on a longer array.
                Array.Copy(param.vect_params, 0, send_data, 11, param.vect_params.Length);
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                // Newer layout: idMsg in bytes 2–5, ch in byte 7, first_idx as 16 bits in bytes
                // 9–10, flags in byte 13 and the type in byte 14.
                Array.Copy(BitConverter.GetBytes((short)first_idx), 0, send_data, 9, 2);

                send_data[7] = (Byte)(ch);
                send_data[13] += (Byte)((param.gpio_type == GPIOType.OUTPUT) ? 1 : 0);
                send_data[13] += (Byte)((param.bLow) ? 2 : 0);
                send_data[13] += (Byte)((param.bRuleOR) ? 4 : 0);
                Byte type = 0;
                if(param.gpio_type == GPIOType.INPUT)
                {
                    type = (Byte)param.in_type;
                }
                else
                {
                    type = (Byte)param.out_type;
                }
                send_data[14] = (Byte)(type);
                // The mask in bytes 17–20 covers ch_list from first_idx, up to 32 entries. If
                // first_idx is at or past the end of ch_list, the count is zero or negative and
                // the mask stays zero. This layout has no all-0xFF substitution.
                int min_ch = Math.Min(param.ch_list.Length - first_idx, 32);
                for (int idx_ch = 0; idx_ch < min_ch; idx_ch++)
                {
                    int idx_byte = idx_ch / 8;
                    int idx_bit = idx_ch % 8;
                    send_data[17 + idx_byte] += (Byte)((param.ch_list[first_idx + idx_ch]) ? (1 << idx_bit) : 0);
                }
                Array.Copy(param.vect_params, 0, send_data, 21, param.vect_params.Length);
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds the GPIO parameter read request. The legacy frame is 3 bytes and carries only the
        /// channel; the newer frame adds idMsg and first_idx.
        /// </summary>
        public static ErrorLog Create_GetGPIOParams(uint rev, int idMsg, int first_idx, int ch, ref Byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.DEVICE_GET_GPIOPARAMS;
            len_rcvd = LenRcvd.DEVICE_ACK_GPIOPARAMS;
            msg_ver = PayloadVerMan.wMsgID;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 3;
                len_rcvd = 40;
                msg_ver = PayloadVerMan.Standard;
            }
            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (Byte)DevOpcode.DEVICE_GET_GPIOPARAMS;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                // Only the low 6 bits of ch are kept; for example, 70 becomes 6.
                send_data[2] = (Byte)(ch & 0x3F);
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                send_data[7] = (Byte)ch;
                Array.Copy(BitConverter.GetBytes((short)first_idx), 0, send_data, 9, 2);
            }

            return ErrorLog.Success;
        }
        /// <summary>
        /// Request made of the two opcode bytes alone; no parameters follow.
        /// </summary>
        public static ErrorLog Create_GetAvailableGPIO(ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_GET_AVAILABLEGPIO;
            len_rcvd = LenRcvd.DEVICE_ACK_AVAILABLEGPIO;
            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (Byte)DevOpcode.DEVICE_GET_AVAILABLEGPIO;
            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds the external change table request. It has a single opcode byte, with lv cut to
        /// its low 3 bits in byte 1.
        /// </summary>
        public static ErrorLog Create_GetExternalChangeTab(int lv, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.EXTSERVER_GET_CHANGETAB;
            len_rcvd = LenRcvd.EXTSERVER_ACK_CHANGETAB;
            send_data = new Byte[len_send];
            send_data[0] = (Byte)DevOpcode.EXTSERVER_GET_CHANGETAB;
            send_data[1] = (Byte)(lv & 7);

            return ErrorLog.Success;
        }
    }
}
