/*
 * Builds the byte payloads for device messages that set compressor/expander, dynamic EQ, gain or
 * delay, fixed EQ bands, and custom second-order filter chains. Each static method allocates a new
 * send_data array with the opcode in byte 0. It sets len_send to the number of bytes to send and
 * len_rcvd to the expected acknowledgement length, which depends only on whether the protocol is
 * high-level. Methods that take a firmware revision compare it with CommonDef.GetFWRevChange
 * thresholds to pick an older, shorter layout and sometimes an older opcode or payload version.
 * Floats and ints are written with BitConverter in the host's byte order, and every method returns
 * ErrorLog.Success.
 */
using System;
using XF_CoreCommon;
using XF_CoreShared;
using XF_DSPComponent;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using EQType = XF_CoreCommon.EQType;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FilterShape = XF_CoreCommon.FilterShape;
using PerceptFilterType = XF_CoreCommon.PerceptFilterType;

namespace RenmeRel.Messages
{
    public partial class MsgFactory
    {
        /// <summary>
        /// Packs one compressor/expander setting for up to eight channels. The payload is the
        /// opcode, a channel mask, a mode byte and six 4-byte floats ending at byte 26, so
        /// LenSend.OUTMOD_SET_COMPRESSOR must be at least 27. vch must hold at least
        /// Math.Min(lench, 8) entries or the mask loop throws.
        /// </summary>
        public static ErrorLog Create_SendCompressor(ProtocolType protocol, bool[] vch, int lench, CompressorChannelParams param, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            // Payload length
            len_send = LenSend.OUTMOD_SET_COMPRESSOR;

            // Return length
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            // Construct payload
            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.OUTMOD_SET_COMPRESSOR;
            send_data[1] = 0;
            // Bit ch of byte 1 is set when channel ch is selected; channels past the eighth are
            // dropped because the mask is one byte. Example: vch = {true, false, true} gives 0b101
            // = 5.
            for (int n = Math.Min(lench, 8), ch = 0; ch < n; ch++)
            {
                send_data[1] += (byte)(((vch[ch] ? 1 : 0) & 1) << ch);
            }
            // Bit 1 enables the expander and bit 0 the compressor, so both on gives 3.
            send_data[2] = (byte)((((param.bExpander ? 1 : 0) << 1) + (param.bCompressor ? 1 : 0)));
            // Thresholds go out as linear amplitude, 10^(x/20): -20 becomes 0.1 and 0 becomes 1.0.
            // Ratios and times below are sent unconverted.
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.compThreshold / 20.0)), 0, send_data, 3, 4);
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.expThreshold / 20.0)), 0, send_data, 7, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.compRatio)), 0, send_data, 11, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.expRatio)), 0, send_data, 15, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.release_time)), 0, send_data, 19, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.attack_time)), 0, send_data, 23, 4);

            // Results
            return ErrorLog.Success;
        }

        /// <summary>
        /// Packs a full dynamic-EQ setting for the selected channels. Firmware older than the HLMSG
        /// revision gets a 149-byte Standard-version layout with no message id or page. Newer
        /// firmware gets the id-carrying layout of length LenSend.OUTMOD_SET_EQDYNAMIC, where every
        /// field after the header sits eight bytes later and the sidechain channel moves to a
        /// 16-bit field at the end. Bit fields are built with += and rely on the new array starting
        /// at zero.
        /// </summary>
        public static ErrorLog Create_SendEQDynamic(ProtocolType protocol, uint rev, int idMsg, int iPg, bool[] vch, bool bBypass, EQDynamicChannelParams param, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            // Assumes the newer payload version; it is reset to Standard below for old firmware.
            msg_ver = PayloadVerMan.wMsgID;
            // Payload length
            len_send = LenSend.OUTMOD_SET_EQDYNAMIC;

            // Return length
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            // 149 equals 121 + 28, the end of the last per-band float array in the old layout
            // below.
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG)) len_send = 149;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG)) msg_ver = PayloadVerMan.Standard;

            // Construct payload
            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.OUTMOD_SET_EQDYNAMIC;

            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                int n;

                // The old layout has room for up to 16 channel bits, bounded by vch.Length rather
                // than a count argument. Channel ch lands in byte 1 + ch / NUMCHDSP_MAX at bit ch
                // % NUMCHDSP_MAX.
                n = Math.Min(16, vch.Length);
                for (int ch = 0; ch < n; ch++)
                {
                    int iPg2 = ch / CommonDef.NUMCHDSP_MAX;
                    int ich = ch % CommonDef.NUMCHDSP_MAX;
                    send_data[1 + iPg2] += (byte)(((vch[ch] ? 1 : 0) << ich));
                }
                // Sidechain source channel, kept to six bits (0 to 63).
                send_data[5] = (byte)((int)(param.sidech.ch) & 0x3F);
                // Flag byte: bit 0 is set when the block is active (bBypass false), and bits 1 and
                // 2 hold the lowest bit of detect and trigger.
                send_data[6] = (byte)((((bBypass ? 0 : 1)) & 1));
                send_data[6] += (byte)((((byte)param.detect & 1) << 1));
                send_data[6] += (byte)((((byte)param.trigger & 1) << 2));
                // Bits 3 and 4 encode the sidechain filter shape: BP = 3, LP = 2, HP = 1, and any
                // other shape leaves 0.
                if (param.sidech.shape == FilterShape.BP)
                {
                    send_data[6] += 3 << 3;
                }
                else if (param.sidech.shape == FilterShape.LP)
                {
                    send_data[6] += 2 << 3;
                }
                else if (param.sidech.shape == FilterShape.HP)
                {
                    send_data[6] += 1 << 3;
                }
                // Sidechain filter type fills bits 5 to 7, so only values 0 to 7 survive the mask.
                send_data[6] += (byte)((((byte)param.sidech.type & 7) << 5));

                // Band iBand sets bit iBand of byte 7 when that band is enabled.
                for (int iBand = 0; iBand < CommonDef.NUMBAND_EQDYN; iBand++)
                {
                    send_data[7] += (byte)((((param.peq[iBand].enable ? 1 : 0) & 1) << iBand));
                }

                // Slopes are packed as slope / 6 - 1 in four bits each, slope2 in the high nibble
                // and slope1 in the low one. Example: slope2 = 24 gives code 3 and slope1 = 12
                // gives code 1, so the byte is 0x31.
                send_data[8] = (byte)(((((byte)param.sidech.slope2 / 6 - 1) & 15) << 4) + (((byte)param.sidech.slope1 / 6 - 1) & 15));

                Array.Copy(BitConverter.GetBytes((float)param.sidech.freq1), 0, send_data, 9, 4);
                Array.Copy(BitConverter.GetBytes((float)param.sidech.freq2), 0, send_data, 13, 4);
                // Threshold and dynamics go out as linear amplitude via 10^(x/20); the lookahead,
                // attack and release times after them are sent as given.
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.threshold / 20.0)), 0, send_data, 17, 4);
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.dynamics / 20.0)), 0, send_data, 21, 4);
                Array.Copy(BitConverter.GetBytes((float)(param.lookahead_time)), 0, send_data, 25, 4);
                Array.Copy(BitConverter.GetBytes((float)(param.attack_time)), 0, send_data, 29, 4);
                Array.Copy(BitConverter.GetBytes((float)(param.release_time)), 0, send_data, 33, 4);

                // Per-band values go into four parallel float arrays 28 bytes apart (gain at 37, Q
                // at 65, freq at 93, gain_target at 121), and j2 is the 4-byte offset of band i
                // within each. Example: band 2 gain goes to byte 45.
                int j2 = 0;
                for (int i = 0; i < CommonDef.NUMBAND_EQDYN; i++, j2 += 4)
                {
                    Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.peq[i].gain / 20.0)), 0, send_data, 37 + j2, 4);
                    Array.Copy(BitConverter.GetBytes((float)(param.peq[i].Q)), 0, send_data, 65 + j2, 4);
                    Array.Copy(BitConverter.GetBytes((float)(param.peq[i].freq)), 0, send_data, 93 + j2, 4);
                    Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.peq[i].gain_target / 20.0)), 0, send_data, 121 + j2, 4);
                }
            }
            else
            {
                // The newer layout starts with the 32-bit message id in bytes 2 to 5 and the page
                // number iPg in byte 6.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                send_data[6] = (byte)(iPg);

                int n;
                // Up to 32 channel bits from vch, placed from byte 7 with the same byte/bit split
                // by NUMCHDSP_MAX as the old layout.
                n = Math.Min(32, vch.Length);
                for (int ch = 0; ch < n; ch++)
                {
                    int iPg2 = ch / CommonDef.NUMCHDSP_MAX;
                    int ich = ch % CommonDef.NUMCHDSP_MAX;
                    send_data[7 + iPg2] += (byte)(((vch[ch] ? 1 : 0) << ich));
                }

                // Same flag byte as old-layout byte 6: active bit, detect, trigger, shape code in
                // bits 3 to 4, type in bits 5 to 7.
                send_data[14] = (byte)((((bBypass ? 0 : 1)) & 1));
                send_data[14] += (byte)((((byte)param.detect & 1) << 1));
                send_data[14] += (byte)((((byte)param.trigger & 1) << 2));
                if (param.sidech.shape == FilterShape.BP)
                {
                    send_data[14] += 3 << 3;
                }
                else if (param.sidech.shape == FilterShape.LP)
                {
                    send_data[14] += 2 << 3;
                }
                else if (param.sidech.shape == FilterShape.HP)
                {
                    send_data[14] += 1 << 3;
                }
                send_data[14] += (byte)((((byte)param.sidech.type & 7) << 5));

                for (int iBand = 0; iBand < CommonDef.NUMBAND_EQDYN; iBand++)
                {
                    send_data[15] += (byte)((((param.peq[iBand].enable ? 1 : 0) & 1) << iBand));
                }

                // Slope codes use the same slope / 6 - 1 nibble packing as the old layout.
                send_data[16] = (byte)(((((byte)param.sidech.slope2 / 6 - 1) & 15) << 4) + (((byte)param.sidech.slope1 / 6 - 1) & 15));

                Array.Copy(BitConverter.GetBytes((float)param.sidech.freq1), 0, send_data, 17, 4);
                Array.Copy(BitConverter.GetBytes((float)param.sidech.freq2), 0, send_data, 21, 4);
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.threshold / 20.0)), 0, send_data, 25, 4);
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.dynamics / 20.0)), 0, send_data, 29, 4);
                Array.Copy(BitConverter.GetBytes((float)(param.lookahead_time)), 0, send_data, 33, 4);
                Array.Copy(BitConverter.GetBytes((float)(param.attack_time)), 0, send_data, 37, 4);
                Array.Copy(BitConverter.GetBytes((float)(param.release_time)), 0, send_data, 41, 4);

                // The per-band arrays keep their 28-byte spacing but start eight bytes later than
                // in the old layout: gain 45, Q 73, freq 101, gain_target 129.
                int j2 = 0;
                for (int i = 0; i < CommonDef.NUMBAND_EQDYN; i++, j2 += 4)
                {
                    Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.peq[i].gain / 20.0)), 0, send_data, 45 + j2, 4);
                    Array.Copy(BitConverter.GetBytes((float)(param.peq[i].Q)), 0, send_data, 73 + j2, 4);
                    Array.Copy(BitConverter.GetBytes((float)(param.peq[i].freq)), 0, send_data, 101 + j2, 4);
                    Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.peq[i].gain_target / 20.0)), 0, send_data, 129 + j2, 4);
                }
                // The sidechain channel is sent as a 16-bit value at bytes 157 and 158 instead of
                // the six-bit field of the old layout, so the buffer must be at least 159 bytes.
                Array.Copy(BitConverter.GetBytes((Int16)param.sidech.ch), 0, send_data, 157, 2);
            }

            // Results
            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds a single gain-or-delay value message; direction 0 selects the input-module opcode
        /// and any other value the output-module one. val is sent as a raw float with no
        /// conversion, and bGain lands in bit 0 of byte 2.
        /// </summary>
        public static ErrorLog Create_SendGainDelay(ProtocolType protocol, bool[] vch, int lench, double val, bool bGain, int direction, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            // Payload length
            len_send = LenSend.IOMOD_SET_GAINDELAY;

            // Return length
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            // Construct payload
            send_data = new byte[len_send];
            if (direction == 0) // input
            {
                send_data[0] = (byte)DevOpcode.INMOD_SET_GAINDELAY;
            }
            else // output
            {
                send_data[0] = (byte)DevOpcode.OUTMOD_SET_GAINDELAY;
            }
            send_data[1] = 0;
            // Same one-byte channel mask as the compressor message; vch needs Math.Min(lench, 8)
            // entries.
            for (int n = Math.Min(lench, 8), ch = 0; ch < n; ch++)
            {
                send_data[1] += (byte)(((vch[ch] ? 1 : 0) & 1) << ch);
            }
            send_data[2] = (byte)(((bGain ? 1 : 0) & 1));
            Array.Copy(BitConverter.GetBytes((float)val), 0, send_data, 3, 4);

            // Results
            return ErrorLog.Success;
        }

        /// <summary>
        /// Packs several EQ bands for one channel set into one message: a header followed by one
        /// LenSend.IOMOD_SET_EQMULTI_TAPS-byte record per enabled band, in band order. The header
        /// is 7, 11 or 31 bytes for the three older firmware ranges and
        /// LenSend.IOMOD_SET_EQMULTI_HEADER otherwise, and the same thresholds decide which header
        /// fields are written. ExtractDataFromEqStrucutre supplies each band's values from eq.
        /// </summary>
        public static ErrorLog Create_SendMultiEQFilter(ProtocolType protocol, uint rev, bool[] vch, int lench, bool[] vBand, int lenBand, ApplicationTab tab, EQType eqtype, EQChannelParams eq, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            int imodtype, ieqtype;
            // Input tabs (eqin1, eqin2) map to module type 0 and every other tab to module type 1;
            // ieqtype is 1 only for the second EQ of either module.
            if (tab == ApplicationTab.eqin1 || tab == ApplicationTab.eqin2)
            {
                imodtype = 0;
                ieqtype = (tab == ApplicationTab.eqin2) ? 1 : 0;
            }
            else
            {
                imodtype = 1;
                ieqtype = (tab == ApplicationTab.eqout2) ? 1 : 0;
            }

            // Band count
            int lenB = Math.Min(vBand.Length, lenBand);
            int n = 0;
            // n counts enabled bands and sizes the payload. It is reused later for the channel
            // count, so len_send must be computed before that.
            for (int iB = 0; iB < lenB; iB++) n += vBand[iB] ? 1 : 0;

            // Payload length
            int nBytes, nHeader;
            nBytes = LenSend.IOMOD_SET_EQMULTI_TAPS;
            nHeader = LenSend.IOMOD_SET_EQMULTI_HEADER;
            // Example: 3 enabled bands with a 31-byte header give 31 + 3 * nBytes bytes.
            len_send = nHeader + n * nBytes;

            // Return length
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            // older FW changed payload
            if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE)) len_send = 7 + n * nBytes;
            else if (rev < CommonDef.GetFWRevChange(RevChange.LINKWITZTRANSFORM)) len_send = 11 + n * nBytes;
            else if (rev < CommonDef.GetFWRevChange(RevChange.EQIN2)) len_send = 31 + n * nBytes;

            // Construct payload
            byte msgid = (byte)DevOpcode.IOMOD_SET_EQMULTI;
            // Before the EQIN2 revision input EQs use their own opcode; from then on the shared
            // opcode plus a flag bit in byte 6 selects input.
            if (rev < CommonDef.GetFWRevChange(RevChange.EQIN2) && imodtype == 0) msgid = (byte)DevOpcode.INMOD_SET_EQMULTI;
            int k;

            // EQ parameters
            float Fc = 0, Gain = 0, Q = 0, Fc2 = 0, Q2 = 0;
            bool bypass = false;
            int ripdb = 0;
            float td = 0;
            int slo = 0;

            // Payload
            send_data = new byte[len_send];
            send_data[0] = msgid;
            send_data[1] = 0;

            // Channel bits
            n = Math.Min(lench, 8);
            for (int ch = 0; ch < n; ch++)
            {
                send_data[1] += (byte)(((vch[ch] ? 1 : 0) & 1) << ch);
            }

            // Bands enable bits
            int m = 0;
            // Band enable bits fill bytes 2 to 5, eight bands per byte, so at most 32 bands are
            // flagged; m is the first band covered by byte 2 + k. Example: lenB = 12 puts bands 0
            // to 7 in byte 2 and bands 8 to 11 in bits 0 to 3 of byte 3.
            int nLeft = lenB;
            for (k = 0; k < 4; k++)
            {
                n = Math.Min(nLeft, 8);
                for (int ch = 0; ch < n; ch++)
                {
                    send_data[2 + k] += (byte)(((vBand[m + ch] ? 1 : 0) & 1) << ch);
                }
                nLeft -= n; m += n;     // band byte index
            }

            // iModtype and eqtype
            send_data[5] += (byte)((ieqtype & 1) << 7);
            // EQ type code in the low bits of byte 6: GEQ30 0, PEQ5p2 1, PEQ10 2, PhEQ 3, and both
            // v15b types share 4; any other type leaves 0.
            switch (eqtype)
            {
                case EQType.GEQ30:
                    send_data[6] = (byte)(0);
                    break;
                case EQType.PEQ5p2:
                    send_data[6] = (byte)(1);
                    break;
                case EQType.PEQ10:
                    send_data[6] = (byte)(2);
                    break;
                case EQType.PhEQ:
                    send_data[6] = (byte)(3);
                    break;
                case EQType.PEQ10_v15b:
                    send_data[6] = (byte)(4);
                    break;
                case EQType.PhEQ_v15b:
                    send_data[6] = (byte)(4);
                    break;
            }

            // Header length of older FW
            if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE)) nHeader = 7;
            else if (rev < CommonDef.GetFWRevChange(RevChange.LINKWITZTRANSFORM)) nHeader = 11;
            else if (rev < CommonDef.GetFWRevChange(RevChange.EQIN2)) nHeader = 31;

            // The header's slope, td, Fc2 and Q2 are read from band 0. The band loop below
            // overwrites the same locals, so this call must come before the header fields are
            // written.
            ExtractDataFromEqStrucutre(eq, eqtype, 0,
                ref bypass, ref Fc, ref Q, ref Gain, ref ripdb, ref slo, ref td, ref Fc2, ref Q2);

            // LW Transform and inputEQ2 addition
            if (rev >= CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
            {
                // Slope goes into bits 3 and 4 of byte 6, above the type code, and td as a float
                // at bytes 7 to 10. Firmware before PROTnRIPPLE has a 7-byte header with no room
                // for these.
                send_data[6] += (byte)((slo & 3) << 3);
                Array.Copy(BitConverter.GetBytes(td), 0, send_data, 7, 4);
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.LINKWITZTRANSFORM))
            {
                // Fc2 and Q2 fill bytes 11 to 18, which only the 31-byte and newer headers
                // contain.
                Array.Copy(BitConverter.GetBytes(Fc2), 0, send_data, 11, 4);
                Array.Copy(BitConverter.GetBytes(Q2), 0, send_data, 15, 4);
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.EQIN2) && imodtype == 0)
            {
                // From EQIN2 on, bit 7 of byte 6 marks an input-module EQ in place of the separate
                // input opcode.
                send_data[6] += (byte)(1 << 7);
            }

            // Parameters for each band
            k = 0;
            // k counts enabled bands written so far, so records are packed without gaps: the k-th
            // enabled band starts at nHeader + k * nBytes.
            for (int iBand = 0; iBand < lenB; iBand++)
            {
                if (vBand[iBand])
                {
                    // Each record is a byte with bypass in bit 6 and ripdb in bits 0 to 5, then
                    // Fc, Gain and Q as floats at offsets 1, 5 and 9, so nBytes must be at least
                    // 13.
                    switch (eqtype)
                    {
                        // The v15b types share one combined band list: indexes below NUMBAND_PEQ10
                        // are read as PEQ10 bands and the rest as PhEQ bands renumbered from 0.
                        case EQType.PEQ10_v15b:
                        case EQType.PhEQ_v15b:
                            {
                                if (iBand < CommonDef.NUMBAND_PEQ10)
                                {
                                    // PEQ10
                                    ExtractDataFromEqStrucutre(eq, EQType.PEQ10_v15b, iBand,
                                        ref bypass, ref Fc, ref Q, ref Gain, ref ripdb, ref slo, ref td, ref Fc2, ref Q2);
                                }
                                else
                                {
                                    // PhEQ
                                    ExtractDataFromEqStrucutre(eq, EQType.PhEQ_v15b, iBand - CommonDef.NUMBAND_PEQ10,
                                        ref bypass, ref Fc, ref Q, ref Gain, ref ripdb, ref slo, ref td, ref Fc2, ref Q2);
                                }
                                // Send byte
                                send_data[nHeader + k * nBytes] = (byte)(((bypass ? 1 : 0) << 6) + (byte)(ripdb & 0x3f));
                                // Send gains
                                Array.Copy(BitConverter.GetBytes(Fc), 0, send_data, nHeader + 1 + k * nBytes, 4);
                                Array.Copy(BitConverter.GetBytes(Gain), 0, send_data, nHeader + 5 + k * nBytes, 4);
                                Array.Copy(BitConverter.GetBytes(Q), 0, send_data, nHeader + 9 + k * nBytes, 4);

                                k++;
                            }
                            break;
                        default:
                            {
                                // All other types read band iBand directly from eq with the
                                // requested eqtype.
                                ExtractDataFromEqStrucutre(eq, eqtype, iBand,
                                    ref bypass, ref Fc, ref Q, ref Gain, ref ripdb, ref slo, ref td, ref Fc2, ref Q2);
                                // Send byte
                                send_data[nHeader + k * nBytes] = (byte)(((bypass ? 1 : 0) << 6) + (byte)(ripdb & 0x3f));
                                // Send gains
                                Array.Copy(BitConverter.GetBytes(Fc), 0, send_data, nHeader + 1 + k * nBytes, 4);
                                Array.Copy(BitConverter.GetBytes(Gain), 0, send_data, nHeader + 5 + k * nBytes, 4);
                                Array.Copy(BitConverter.GetBytes(Q), 0, send_data, nHeader + 9 + k * nBytes, 4);

                                k++;
                            }
                            break;
                    }
                }
            }

            // Results
            return ErrorLog.Success;
        }

        /// <summary>
        /// Sends one EQ band, selected by iBand, for up to eight channels. The payload is 16 bytes
        /// before PROTnRIPPLE, 21 before LINKWITZTRANSFORM, 41 before EQIN2, and
        /// LenSend.INMOD_SET_EQ otherwise; each step adds the fields written in the matching
        /// revision check below. Unlike the multi-band message, slope, td, Fc2 and Q2 come from the
        /// selected band itself.
        /// </summary>
        public static ErrorLog Create_SendEQFilter(ProtocolType protocol, uint rev, bool[] vch, int lench, int iBand, ApplicationTab tab, EQType eqtype, EQChannelParams eq, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            int imodtype, ieqtype;
            if (tab == ApplicationTab.eqin1 || tab == ApplicationTab.eqin2)
            {
                imodtype = 0;
                ieqtype = (tab == ApplicationTab.eqin2) ? 1 : 0;
            }
            else
            {
                imodtype = 1;
                ieqtype = (tab == ApplicationTab.eqout2) ? 1 : 0;
            }

            // Payload length
            len_send = LenSend.INMOD_SET_EQ;

            // Return length
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            // older FW changed payload
            if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE)) len_send = 16;
            else if (rev < CommonDef.GetFWRevChange(RevChange.LINKWITZTRANSFORM)) len_send = 21;
            else if (rev < CommonDef.GetFWRevChange(RevChange.EQIN2)) len_send = 17 + 24;

            // Construct payload
            byte msgid = (byte)DevOpcode.IOMOD_SET_EQ;
            // Older firmware uses a separate input opcode; from EQIN2 on, a flag bit in byte 16
            // marks input instead.
            if (rev < CommonDef.GetFWRevChange(RevChange.EQIN2) && imodtype == 0) msgid = (byte)DevOpcode.INMOD_SET_EQ;
            send_data = new byte[len_send];

            // EQ parameters
            float Fc = 0, Gain = 0, Q = 0, Fc2 = 0, Q2 = 0;
            bool bypass = false;
            int ripdb = 0;
            float td = 0;
            int slo = 0;

            ExtractDataFromEqStrucutre(eq, eqtype, iBand, ref bypass, ref Fc, ref Q, ref Gain, ref ripdb, ref slo, ref td, ref Fc2, ref Q2);

            // data
            send_data[0] = msgid;
            send_data[1] = 0;
            int n = Math.Min(lench, 8);
            for (int ch = 0; ch < n; ch++)
            {
                send_data[1] += (byte)(((vch[ch] ? 1 : 0) & 1) << ch);
            }
            // Byte 2 holds the second-EQ flag in bit 7, bypass in bit 6 and ripdb in bits 0 to 5.
            send_data[2] = (byte)((ieqtype & 1) << 7);
            send_data[2] += (byte)((bypass ? 1 : 0) << 6);
            send_data[2] += (byte)(ripdb & 0x3f);

            // The low three bits of byte 3 hold the type code, with the same values as the
            // multi-band message.
            switch (eqtype)
            {
                case EQType.GEQ30:
                    send_data[3] = (byte)(0);
                    break;
                case EQType.PEQ5p2:
                    send_data[3] = (byte)(1);
                    break;
                case EQType.PEQ10:
                    send_data[3] = (byte)(2);
                    break;
                case EQType.PhEQ:
                    send_data[3] = (byte)(3);
                    break;
                case EQType.PEQ10_v15b:
                    send_data[3] = (byte)(4);
                    break;
                case EQType.PhEQ_v15b:
                    send_data[3] = (byte)(4);
                    // PhEQ_v15b bands follow the PEQ10 bands in one combined index, so the band
                    // number is offset by NUMBAND_PEQ10 before packing.
                    iBand += CommonDef.NUMBAND_PEQ10;
                    break;
            }
            // The band index occupies bits 3 to 7, so only 0 to 31 fit; larger values are cut by
            // the mask.
            send_data[3] += (byte)((iBand & 31) << 3);
            Array.Copy(BitConverter.GetBytes(Fc), 0, send_data, 4, 4);
            Array.Copy(BitConverter.GetBytes(Gain), 0, send_data, 8, 4);
            Array.Copy(BitConverter.GetBytes(Q), 0, send_data, 12, 4);

            // LW Transform
            if (rev >= CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
            {
                // Slope goes in bits 0 and 1 of byte 16 and td at bytes 17 to 20; the 16-byte old
                // payload ends before these.
                send_data[16] = (byte)(slo & 3);
                Array.Copy(BitConverter.GetBytes(td), 0, send_data, 17, 4);
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.LINKWITZTRANSFORM))
            {
                // Fc2 and Q2 take bytes 21 to 28, present from LINKWITZTRANSFORM on.
                Array.Copy(BitConverter.GetBytes(Fc2), 0, send_data, 21, 4);
                Array.Copy(BitConverter.GetBytes(Q2), 0, send_data, 25, 4);
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.EQIN2) && imodtype == 0) // inEQ2 or inmodtype
            {
                // Bit 6 of byte 16 marks an input-module EQ and leaves the slope bits below it
                // untouched.
                send_data[16] += (byte)(1 << 6);
            }

            // Results
            return ErrorLog.Success;
        }

        /// <summary>
        /// Packs a custom filter made of second-order sections, six floats each in taps, plus an
        /// optional extra coefficient for IIR_Parallel. Firmware older than PERCEPTBLOCKwFIR gets
        /// the Standard-version layout with len_send 493. Newer firmware gets the id/page layout
        /// with a wider channel mask and more section bits.
        /// </summary>
        public static ErrorLog Create_SendEQCustom(ProtocolType protocol, uint rev, int idMsg, PerceptFilterType type, ApplicationTab tab, bool[] vch, int lench, int iPg, int nSOS, float[] taps, float? extra_coeff, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = PayloadVerMan.wMsgID;
            // Payload length
            len_send = LenSend.IOMOD_SET_EQCUSTOM;

            // Return length
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            // chain define
            int imodtype = 1;
            int ieqtype = 1;
            bool ieq2chained = false;
            // percept is sent as the output module with the chained flag set. The four EQ tabs set
            // module and EQ index directly, and any other tab keeps the defaults: output module,
            // ieqtype 1, unchained.
            if (tab == ApplicationTab.percept)
            {
                imodtype = 1; ieq2chained = true;  // treat percept as outEQ
            }
            else if (tab == ApplicationTab.eqin1)
            {
                imodtype = 0; ieqtype = 0;
            }
            else if (tab == ApplicationTab.eqin2)
            {
                imodtype = 0; ieqtype = 1;
            }
            else if (tab == ApplicationTab.eqout1)
            {
                imodtype = 1; ieqtype = 0;
            }
            else if (tab == ApplicationTab.eqout2)
            {
                imodtype = 1; ieqtype = 1;
            }

            // SOS count
            if (taps == null) nSOS = 0; else nSOS = Math.Min(nSOS, taps.Length / 6);

            // Construct payload
            send_data = new byte[len_send];
            // nSOS has already been capped to whole six-float groups in taps (20 floats with nSOS
            // 5 gives 3) and is 0 for null taps, which also keeps the newer-layout tap loop off a
            // null array. For old firmware the array keeps its LenSend.IOMOD_SET_EQCUSTOM size;
            // only len_send drops to 493.
            if (rev < CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR))
            {
                len_send = 493;
                msg_ver = PayloadVerMan.Standard;
            }

            send_data[0] = (byte)DevOpcode.IOMOD_SET_EQCUSTOM;

            if (rev < CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR))
            {
                // Channels bits
                send_data[1] = 0;
                int n = Math.Min(lench, 8);
                for (int ch = 0; ch < n; ch++)
                {
                    send_data[1] += (byte)(((vch[ch] ? 1 : 0) & 1) << ch);
                }
                send_data[2] = (byte)((ieqtype & 1) << 7);
                // Bit 3 is set for the input module (imodtype 0) and bit 2 for IIR_Parallel; the
                // chained flag has no bit in this layout.
                send_data[2] += (byte)(((imodtype == 1 ? 0 : 1) & 1) << 3);
                send_data[2] += (byte)(((type == PerceptFilterType.IIR_Parallel ? 1 : 0) << 2));

                // sos number
                for (int SOS = 0; SOS < nSOS; SOS++)
                {
                    // Each present section sets one bit from byte 3 on; section 10 sets bit 2 of
                    // byte 4.
                    int iSOSByte = SOS / 8;
                    int iSOSBit = SOS % 8;
                    send_data[3 + iSOSByte] += (byte)(1 << iSOSBit);
                }

                // taps
                int iE = 5;
                if (taps != null)
                {
                    // Each section writes five of its six coefficients, elements 0, 1, 2, 4 and 5,
                    // and element 3 is not sent. Sections take 20 bytes from byte 5, so 15
                    // sections end at byte 304, just before the extra coefficient.
                    for (int SOS = 0; SOS < nSOS; SOS++)
                    {
                        Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 0]), 0, send_data, iE, 4); iE += 4;
                        Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 1]), 0, send_data, iE, 4); iE += 4;
                        Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 2]), 0, send_data, iE, 4); iE += 4;
                        Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 4]), 0, send_data, iE, 4); iE += 4;
                        Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 5]), 0, send_data, iE, 4); iE += 4;
                    }
                }

                if (type == PerceptFilterType.IIR_Parallel)
                {
                    if (extra_coeff != null)
                    {
                        // Bit 7 of byte 4 flags the extra coefficient, which sits at the fixed
                        // offset 305 whatever nSOS is.
                        send_data[4] += 1 << 7;
                        Array.Copy(BitConverter.GetBytes((float)extra_coeff), 0, send_data, 305, 4);
                    }
                }
            }
            else
            {
                // Newer layout: message id in bytes 2 to 5, page iPg in byte 6, then channel bits
                // from byte 7, eight per byte.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                send_data[6] = (byte)(iPg);

                // channels bits
                int n;
                // At most NUMCHDSP_MAX_HL channels are flagged; vch needs Math.Min(lench,
                // NUMCHDSP_MAX_HL) entries.
                n = Math.Min(lench, CommonDef.NUMCHDSP_MAX_HL);
                for (int ch = 0; ch < n; ch++)
                {
                    int iPg2 = ch / 8;
                    int ich = ch % 8;
                    send_data[7 + iPg2] += (byte)(((vch[ch] ? 1 : 0) & 1) << ich);
                }

                // see Percept Param Message -> Payload for bitfield of this byte
                send_data[11] = (byte)((((byte)(ieqtype) & 1) << 7) +
                    (((ieq2chained ? 1 : 0)) << 6) +
                    (((imodtype == 1 ? 0 : 1) & 1) << 3) +
                    (((type == PerceptFilterType.IIR_Parallel ? 1 : 0)) << 2));

                // Bit 7 of byte 13 is set for IIR_Parallel and for both FIR-plus-IIR combo types.
                send_data[13] += (byte)(((((type == PerceptFilterType.IIR_Parallel ||
                    type == PerceptFilterType.FIRpIIR_Combo ||
                    type == PerceptFilterType.FIRpIIR_Combo_wPhEQ) ? 1 : 0)) << 7));

                // Section presence bits start at byte 14 and taps start at 18, so bytes 14 to 17
                // hold up to 32 flags.
                for (int SOS = 0; SOS < nSOS; SOS++)
                {
                    int iSOSByte = SOS / 8;
                    int iSOSBit = SOS % 8;
                    send_data[14 + iSOSByte] += (byte)(1 << iSOSBit);
                }
                // taps
                int iE = 18;
                // Same five-of-six coefficient packing as the old layout, 20 bytes per section
                // from byte 18.
                for (int SOS = 0; SOS < nSOS; SOS++)
                {
                    Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 0]), 0, send_data, iE, 4); iE += 4;
                    Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 1]), 0, send_data, iE, 4); iE += 4;
                    Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 2]), 0, send_data, iE, 4); iE += 4;
                    Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 4]), 0, send_data, iE, 4); iE += 4;
                    Array.Copy(BitConverter.GetBytes(taps[SOS * 6 + 5]), 0, send_data, iE, 4); iE += 4;
                }

                // The extra coefficient is treated as one more section: its presence bit is the
                // one after the last section, and its float follows the last section's data.
                // Example: nSOS = 4 sets bit 4 of byte 14 and writes the value at 18 + 4 * 20 =
                // 98. It is left out once nSOS reaches 30.
                if (type == PerceptFilterType.IIR_Parallel && extra_coeff != null && nSOS < 30)
                {
                    int iSOSByte = nSOS / 8;
                    int iSOSBit = nSOS % 8;
                    send_data[14 + iSOSByte] += (byte)(1 << iSOSBit);
                    Array.Copy(BitConverter.GetBytes((float)extra_coeff), 0, send_data, iE, 4);
                }
            }
            // Results
            return ErrorLog.Success;
        }

    }
}
