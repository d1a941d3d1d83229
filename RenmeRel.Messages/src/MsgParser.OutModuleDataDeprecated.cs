/*
 * Decodes a DSP acknowledgement packet for one output module into the caller's temporary
 * structures: bypass flags, zone data, the crossover band, one or two output EQs, FIR, compressor,
 * dynamic EQ, limiters, gain and delay, and block-link lists. Each block is read from fixed byte
 * offsets with BitConverter.ToSingle/ToUInt32, so byte order follows the host. Whether a block is
 * read depends on fw_type and on rev compared against CommonDef.GetFWRevChange thresholds.
 * Out-of-range values are replaced and reported through OutDebugInvalidData or the Check*Data
 * helpers. Some of those reports set is_invalid, which turns the result into ErrorLog.Invaliddata
 * at the exit label.
 */
using System;
using XF_CoreMessages;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using EQFilterType = XF_CoreCommon.EQFilterType;
using EQType = XF_CoreCommon.EQType;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FIRFilterWin = XF_CoreCommon.FIRFilterWin;
using FWType = XF_CoreCommon.FWType;
using FilterShape = XF_CoreCommon.FilterShape;
using XoverProt = XF_CoreCommon.XoverProt;
using XF_CoreShared;
using static XF_CoreShared.Utility;
using static System.BitConverter;
using static System.Math;

namespace RenmeRel.Messages
{
    public partial class MsgParser
    {
        /// <summary>
        /// Fills tmp_data, tmp_DSPxo and tmp_bypass_xover in place from ret_data. It returns
        /// Ackunknown when byte 0 is not OUTMOD_ACK_DATA, Invaliddata when a check that feeds
        /// is_invalid failed, and Success otherwise. Blocks that are skipped for this rev or
        /// fw_type keep whatever the caller put in them, so the caller's initial values act as
        /// defaults.
        /// </summary>
        public static ErrorLog Parse_GetOutModuleDataFromDSP_deprecated(UInt32 rev, FWType fw_type, int lv, int ch, byte[] ret_data, int len, ref ParseOutMod_TmpData tmp_data,
            ref XOVERBandParams tmp_DSPxo, ref bool tmp_bypass_xover)
        {
            // ret changes from Success in only two places: the opcode check below, and the
            // is_invalid test at exit.
            var ret = ErrorLog.Success;
            bool is_invalid = false;

            // On an opcode mismatch nothing has been written to the ref outputs yet. Because
            // is_invalid is still false at this point, the method returns Ackunknown unchanged.
            if (ret_data[0] != DevOpcode.OUTMOD_ACK_DATA)
            {
                ret = ErrorLog.Ackunknown;
                goto exit;
            }

            // bypass
            tmp_bypass_xover = ((ret_data[1] >> 0) & 1) != 1;
            // Each bypass flag is the inverse of its bit, so a set bit means the block is active.
            // Example: ret_data[1] = 0x02 gives eqout1.bBypass false and every other flag from
            // this byte true, including the xover bypass from bit 0.
            tmp_data.eqout1.bBypass = ((ret_data[1] >> 1) & 1) != 1;
            tmp_data.gain.bBypass = ((ret_data[1] >> 2) & 1) != 1;
            tmp_data.delay.bBypass = ((ret_data[1] >> 3) & 1) != 1;
            tmp_data.limiter.bBypass = ((ret_data[1] >> 4) & 1) != 1;
            tmp_data.compressor.bBypass = ((ret_data[1] >> 5) & 1) != 1;
            if (rev >= CommonDef.GetFWRevChange(RevChange.EQDYN))
            {
                // The dynamic EQ bypass bit is bit 0 of byte 962, which also holds the EQ-dyn
                // settings parsed further down. On older revisions this flag is left as the caller
                // set it.
                tmp_data.eqdyn.bBypass = ((ret_data[962] >> 0) & 1) != 1;
            }
            // Bit 7 of byte 4 is the multiband limiter bypass. Bits 0-5 of the same byte hold the
            // crossover prototypes, and bit 6 holds the crossover phase.
            tmp_data.multilim.bBypass = ((ret_data[4] >> 7) & 1) != 1;
            tmp_data.eqout2.bBypass = ((ret_data[1] >> 6) & 1) != 1;
            tmp_data.fir.bBypass = ((ret_data[1] >> 7) & 1) != 1;
            // Scratch float that is reused for every ToSingle read below.
            float ftmp;
            if (rev >= CommonDef.GetFWRevChange(RevChange.ZONEDATA_onMODULE))
            {
                // Zone id comes from the four bytes 1105..1108. Type and crossover type follow in
                // the next two bytes.
                UInt32 uitmp = ToUInt32(ret_data, 1105);
                tmp_data.module_param.param.zone_id = uitmp;
                // Only the low 6 bits are kept, so zone_type is 0x3F at most before the adjustment
                // below.
                tmp_data.module_param.param.zone_type = (ZoneSideType)(ret_data[1109] & 0x3F);
                tmp_data.module_param.param.zone_xotype = (ZoneXoverType)(ret_data[1110] & 0xF);
                // On non-ANC firmware, a zone type whose high nibble is 0x1 (0x10..0x1F) is moved
                // up by 0x40 into another ZoneSideType range. Example: 0x12 becomes 0x52.
                if (((ushort)tmp_data.module_param.param.zone_type & 0xF0) == 0x10 && fw_type != FWType.ANC)
                {
                    tmp_data.module_param.param.zone_type += 0x40;
                }
            }
            else
            {
                // Firmware without zone data in the module gets uint.MaxValue and Unknown markers
                // instead.
                tmp_data.module_param.param.zone_id = uint.MaxValue;
                tmp_data.module_param.param.zone_type = ZoneSideType.Unknown;
                tmp_data.module_param.param.zone_xotype = ZoneXoverType.Unknown;
            }

            // Solo is read only for revisions from CHANNELSOLO_ONDSP up to, but not including,
            // MATRIX_MOD. Outside that window bSolo keeps the caller's value.
            if (rev >= CommonDef.GetFWRevChange(RevChange.CHANNELSOLO_ONDSP) && rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
            {
                tmp_data.bSolo = ((ret_data[2] >> 0) & 1) == 1;
            }

            // invalid data
            if (rev < CommonDef.GetFWRevChange(RevChange.MIXOVER))
            {
                // These are reserved-bit checks that apply before MIXOVER: byte 2 bits 1-7 and
                // byte 813 bits 2-7 must be zero. A nonzero value is only logged and does not set
                // is_invalid.
                int val = ret_data[2] >> 1; if (val != 0) OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                val = ret_data[813] >> 2; if (val != 0) OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
            }
            // These checks run on every revision: byte 804 bits 6-7 and byte 858 bits 4-7 are
            // expected to be zero. As above, a failure is only logged.
            int val2 = ret_data[804] >> 6; if (val2 != 0) OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
            val2 = ret_data[858] >> 4; if (val2 != 0) OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);


            // Byte 4 holds two 3-bit prototype fields. tmp (bits 0-2) being nonzero alone gives
            // LP, and tmp1 (bits 3-5) being nonzero alone gives HP. Both zero gives AP with
            // Butterworth, and both nonzero gives BP with prot1 taken from tmp1 and prot2 from
            // tmp. Example: byte 4 = 0x0A gives tmp = 2 and tmp1 = 1, so the result is BP with
            // prot1 = (XoverProt)1 and prot2 = (XoverProt)2.
            int tmp = (int)(ret_data[4] & 0x7);
            int tmp1 = (int)((ret_data[4] >> 3) & 0x7);

            if (tmp == 0 && tmp1 == 0)
            {
                tmp_DSPxo.shape = FilterShape.AP;
                tmp_DSPxo.prot1 = XoverProt.Butterworth;
                tmp_DSPxo.prot2 = XoverProt.Butterworth;
            }
            else if (tmp == 0)
            {
                tmp_DSPxo.shape = FilterShape.HP;
                tmp_DSPxo.prot1 = (XoverProt)tmp1;
                tmp_DSPxo.prot2 = (XoverProt)tmp1;
            }
            else if (tmp1 == 0)
            {
                tmp_DSPxo.shape = FilterShape.LP;
                tmp_DSPxo.prot1 = (XoverProt)tmp;
                tmp_DSPxo.prot2 = (XoverProt)tmp;
            }
            else
            {
                tmp_DSPxo.shape = FilterShape.BP;
                tmp_DSPxo.prot1 = (XoverProt)tmp1;
                tmp_DSPxo.prot2 = (XoverProt)tmp;
            }

            // Each 4-bit slope code maps to (code + 1) * 6. Code 0 gives 6, code 3 gives 24, and
            // code 15 gives 96. The low nibble of byte 3 feeds slope1 and the high nibble feeds
            // slope2.
            var tmpSlope = (byte)((ret_data[3] & 0xF) + 1);
            var tmpSlope2 = (byte)(((ret_data[3] >> 4) & 0xF) + 1);
            tmp_DSPxo.slope1 = (FilterSlope)(tmpSlope * 6);
            tmp_DSPxo.slope2 = (FilterSlope)(tmpSlope2 * 6);

            // Crossover phase inversion is bit 6 of byte 4.
            tmp_DSPxo.phase_inv = (((ret_data[4] >> 6) & 0x1) == 1) ? true : false;
            // The two crossover frequencies are raw floats at offsets 5 and 9, stored without
            // scaling.
            ftmp = ToSingle(ret_data, 5);
            tmp_DSPxo.freq1 = ftmp;
            ftmp = ToSingle(ret_data, 9);
            tmp_DSPxo.freq2 = ftmp;
            // Byte 13 is shared by several fields. Bit 7 is the crossover link, bits 0-2 are the
            // eqout1 type, bits 3-5 are the eqout2 type, and bit 6 is the BTAudio phase flag.
            tmp_DSPxo.xolink = (((ret_data[13] >> 7) & 0x1) == 1) ? true : false;

            // Each crossover field that fails validation is replaced with a default, logged, and
            // sets is_invalid, so the caller receives Invaliddata but still gets usable values.
            if (tmp_DSPxo.shape > FilterShape.LastEnum)
            {
                tmp_DSPxo.shape = FilterShape.LP;
                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                is_invalid = true;
            }
            if (tmp_DSPxo.prot1 > XoverProt.XOP_LastEnum)
            {
                tmp_DSPxo.prot1 = XoverProt.Butterworth;
                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                is_invalid = true;
            }
            if (tmp_DSPxo.prot2 > XoverProt.XOP_LastEnum)
            {
                tmp_DSPxo.prot2 = XoverProt.Butterworth;
                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                is_invalid = true;
            }
            // A slope that is not a multiple of 6 is rounded down to one. Example: 27 becomes 6 *
            // (27 / 6) = 24.
            if (((int)tmp_DSPxo.slope1 % 6) != 0)
            {
                tmp_DSPxo.slope1 = (FilterSlope)(6 * ((int)tmp_DSPxo.slope1 / 6));
                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                is_invalid = true;
            }
            if (((int)tmp_DSPxo.slope2 % 6) != 0)
            {
                tmp_DSPxo.slope2 = (FilterSlope)(6 * ((int)tmp_DSPxo.slope2 / 6));
                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                is_invalid = true;
            }

            // CheckDoubleData is given 0 as its second argument, and its boolean result is OR-ed
            // into is_invalid. This means a bad frequency also affects the return code.
            is_invalid |= CheckDoubleData(ref tmp_DSPxo.freq1, 0, DevOpcode.OUTMOD_GET_DATA);
            is_invalid |= CheckDoubleData(ref tmp_DSPxo.freq2, 0, DevOpcode.OUTMOD_GET_DATA);

            // The output EQs are decoded from this packet only for revisions below EQIN2. From
            // EQIN2 onward, eqout1 and eqout2 are not touched by this method.
            if (rev < CommonDef.GetFWRevChange(RevChange.EQIN2))
            {
                tmp_data.eqout1.bUse = true;

                // The 3-bit type code maps codes 0-4 to concrete EQ types. Codes 5-7 become
                // Unknown.
                switch ((ret_data[13] & 0x7))
                {
                    case 0: tmp_data.eqout1.param.curr_eq = EQType.GEQ30; break;
                    case 1: tmp_data.eqout1.param.curr_eq = EQType.PEQ5p2; break;
                    case 2: tmp_data.eqout1.param.curr_eq = EQType.PEQ10; break;
                    case 3: tmp_data.eqout1.param.curr_eq = EQType.PhEQ; break;
                    case 4: tmp_data.eqout1.param.curr_eq = EQType.PEQ10_v15b; break;
                    default: tmp_data.eqout1.param.curr_eq = EQType.Unknown; break;
                }
                // This guard, along with the type and float checks in the eqout1 branches, sets
                // is_invalid. The matching checks for eqout2 further down do not set it.
                if (tmp_data.eqout1.param.curr_eq >= EQType.EnumLast)
                {
                    tmp_data.eqout1.param.curr_eq = EQType.Unknown;
                    OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                    is_invalid = true;
                }
                // BTAudio firmware keeps the two v15b enable flags for eqout1 in bits 6 and 7 of
                // byte 411.
                if (fw_type == FWType.BTAudio)
                {
                    tmp_data.eqout1.param.bEnable_peq10_v15b = ((ret_data[411] >> 6) & 0x1) == 1 ? true : false;
                    tmp_data.eqout1.param.bEnable_pheq_v15b = ((ret_data[411] >> 7) & 0x1) == 1 ? true : false;
                }

                // From LINKWITZTRANSFORM onward, the speaker frequency and Q are floats at 805 and
                // 809. A NaN is replaced with 50 or 2 respectively. The same bytes are read again
                // as FIR frequencies below when the FIR block is parsed.
                if (rev >= CommonDef.GetFWRevChange(RevChange.LINKWITZTRANSFORM))
                {
                    ftmp = ToSingle(ret_data, 805);
                    if (float.IsNaN(ftmp)) ftmp = 50;
                    tmp_data.eqout1.param.speaker_freq = ftmp;
                    ftmp = ToSingle(ret_data, 809);
                    if (float.IsNaN(ftmp)) ftmp = 2;
                    tmp_data.eqout1.param.speaker_q = ftmp;
                }
                
                // GEQ bands store linear amplitudes at 48 + 4i, which are converted to dB. For
                // example, 1.0 gives 0 dB, 2.0 gives about 6.02 dB, and 0.5 gives about -6.02 dB.
                // No offset is added here, so 0 yields negative infinity and a negative value
                // yields NaN before CheckFloatData sees it.
                if (tmp_data.eqout1.param.curr_eq == EQType.GEQ30)
                {
                    for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                    {
                        ftmp = ToSingle(ret_data, 48 + i * 4);
                        tmp_data.eqout1.param.geq30[i].gain = (float)(20 * Math.Log10((float)ftmp));
                    }

                    // Validation runs as a separate pass after every band has been converted.
                    for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                    {
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.geq30[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                    }
                }
                else if (tmp_data.eqout1.param.curr_eq == EQType.PEQ5p2)
                {
                    // All bands share one ripple value and one prototype. Ripple is taken from the
                    // last Chebyshev-type band read (1.0 if there is none). The prototype is the
                    // first non-Unknown result of GetPrototypeFromType, scanning from band 0.
                    float ripple = 1.0f;
                    EQProt prot = EQProt.Unknown;
                    for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                    {
                        // The per-band layout is as follows. The enable bit is bit i of byte 14,
                        // and the type is the low 6 bits of byte 18 + i. The amplitude is at 48 +
                        // 4i, Q at 168 + 4i, and frequency at 288 + 4i. The three float arrays are
                        // each 120 bytes apart, which leaves room for 30 floats each.
                        tmp_data.eqout1.param.peq5[i].enable = (((ret_data[14] >> i) & 0x1) == 1) ? true : false;
                        tmp_data.eqout1.param.peq5[i].type = (EQFilterType)(ret_data[18 + i] & 0x3F);

                        ftmp = ToSingle(ret_data, 48 + i * 4);
                        // For Chebyshev type 1 filters, the amplitude slot holds ripple rather
                        // than gain. In that case the band's gain field keeps whatever value it
                        // already had.
                        if (tmp_data.eqout1.param.peq5[i].type == EQFilterType.Bell_Cheb1 // Cheb Type 1
                            || tmp_data.eqout1.param.peq5[i].type == EQFilterType.LowPass_Cheb1_6dB
                            || tmp_data.eqout1.param.peq5[i].type == EQFilterType.HighPass_Cheb1_6dB
                            || tmp_data.eqout1.param.peq5[i].type == EQFilterType.LowPass_Cheb1_12dB
                            || tmp_data.eqout1.param.peq5[i].type == EQFilterType.HighPass_Cheb1_12dB
                            || tmp_data.eqout1.param.peq5[i].type == EQFilterType.BandPass_Cheb1) // Cheb Type 1
                        {
                            ripple = (float)(20 * Math.Log10((float)ftmp));
                        }
                        else
                        {
                            tmp_data.eqout1.param.peq5[i].gain = (float)(20 * Math.Log10((float)ftmp));
                        }

                        ftmp = ToSingle(ret_data, 168 + i * 4);
                        tmp_data.eqout1.param.peq5[i].Q = ftmp;
                        ftmp = ToSingle(ret_data, 288 + i * 4);
                        tmp_data.eqout1.param.peq5[i].freq = ftmp;

                        // Only the first band that yields a known prototype sets prot. Later bands
                        // do not override it.
                        if (prot == EQProt.Unknown) prot = Utility.GetPrototypeFromType(tmp_data.eqout1.param.peq5[i].type);
                    }

                    // This loop overwrites every band's ripple and prot with the shared values. It
                    // must run after the read loop, because the last Chebyshev band may be any
                    // index.
                    for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                    {
                        tmp_data.eqout1.param.peq5[i].ripple = ripple;
                        tmp_data.eqout1.param.peq5[i].prot = prot;
                    }

                    for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                    {
                        // An unknown filter type is reset to Bell_Buttw. This happens after ripple
                        // and prot were already derived from the original type value.
                        if (tmp_data.eqout1.param.peq5[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eqout1.param.peq5[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            is_invalid = true;
                        }

                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq5[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq5[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq5[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq5[i].ripple, 0, DevOpcode.OUTMOD_GET_DATA);
                    }
                }
                else if (tmp_data.eqout1.param.curr_eq == EQType.PEQ10)
                {
                    // PEQ10 uses the same layout as PEQ5. The only difference is that enable bits
                    // spill from byte 14 (bands 0-7) into byte 15; for example, band 9 is bit 1 of
                    // byte 15.
                    float ripple = 1.0f;
                    EQProt prot = EQProt.Unknown;
                    for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        if (i < 8) tmp_data.eqout1.param.peq10[i].enable = (((ret_data[14] >> i) & 0x1) == 1) ? true : false;
                        else tmp_data.eqout1.param.peq10[i].enable = (((ret_data[15] >> (i - 8)) & 0x1) == 1) ? true : false;
                        tmp_data.eqout1.param.peq10[i].type = (EQFilterType)(ret_data[18 + i] & 0x3F);

                        ftmp = ToSingle(ret_data, 48 + i * 4);
                        if (tmp_data.eqout1.param.peq10[i].type == EQFilterType.Bell_Cheb1 // Cheb Type 1
                            || tmp_data.eqout1.param.peq10[i].type == EQFilterType.LowPass_Cheb1_6dB
                            || tmp_data.eqout1.param.peq10[i].type == EQFilterType.HighPass_Cheb1_6dB
                            || tmp_data.eqout1.param.peq10[i].type == EQFilterType.LowPass_Cheb1_12dB
                            || tmp_data.eqout1.param.peq10[i].type == EQFilterType.HighPass_Cheb1_12dB
                            || tmp_data.eqout1.param.peq10[i].type == EQFilterType.BandPass_Cheb1) // Cheb Type 1
                        {
                            ripple = (float)(20 * Math.Log10((float)ftmp));
                        }
                        else
                        {
                            tmp_data.eqout1.param.peq10[i].gain = (float)(20 * Math.Log10((float)ftmp));
                        }

                        ftmp = ToSingle(ret_data, 168 + i * 4);
                        tmp_data.eqout1.param.peq10[i].Q = ftmp;
                        ftmp = ToSingle(ret_data, 288 + i * 4);
                        tmp_data.eqout1.param.peq10[i].freq = ftmp;

                        if (prot == EQProt.Unknown) prot = Utility.GetPrototypeFromType(tmp_data.eqout1.param.peq10[i].type);
                    }

                    for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        tmp_data.eqout1.param.peq10[i].ripple = ripple;
                        tmp_data.eqout1.param.peq10[i].prot = prot;
                    }

                    for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        if (tmp_data.eqout1.param.peq10[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eqout1.param.peq10[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            is_invalid = true;
                        }

                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq10[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq10[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq10[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq10[i].ripple, 0, DevOpcode.OUTMOD_GET_DATA);
                    }
                }
                else if (tmp_data.eqout1.param.curr_eq == EQType.PhEQ)
                {
                    // Phase EQ bands store an angle in the amplitude slot. The angle is kept as a
                    // raw float, with no dB conversion, and no ripple or prototype is derived.
                    for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                    {
                        tmp_data.eqout1.param.pheq[i].enable = (((ret_data[14] >> i) & 0x1) == 1) ? true : false;
                        tmp_data.eqout1.param.pheq[i].type = (EQFilterType)(ret_data[18 + i] & 0x3F);

                        ftmp = ToSingle(ret_data, 48 + i * 4);
                        tmp_data.eqout1.param.pheq[i].angle = ftmp;
                        ftmp = ToSingle(ret_data, 168 + i * 4);
                        tmp_data.eqout1.param.pheq[i].Q = ftmp;
                        ftmp = ToSingle(ret_data, 288 + i * 4);
                        tmp_data.eqout1.param.pheq[i].freq = ftmp;
                    }

                    for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                    {
                        if (tmp_data.eqout1.param.pheq[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eqout1.param.pheq[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            is_invalid = true;
                        }
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.pheq[i].angle, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.pheq[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.pheq[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                    }
                }
                else if (tmp_data.eqout1.param.curr_eq == EQType.PEQ10_v15b || tmp_data.eqout1.param.curr_eq == EQType.PhEQ_v15b)
                {
                    // In the v15b layouts, PEQ10 bands and phase bands sit back to back in the
                    // same arrays. Index i below NUMBAND_PEQ10 goes to peq10[i], and any higher
                    // index goes to pheq[i - NUMBAND_PEQ10]. Enable bits continue across bytes as
                    // byte 14 + i / 8, bit i % 8; for example, i = 11 reads bit 3 of byte 15.
                    float ripple = 1.0f;
                    EQProt prot = EQProt.Unknown;
                    for (int loop = CommonDef.NUMBAND_PEQ10 + CommonDef.NUMBAND_PhEQ, i = 0; i < loop; ++i)
                    {
                        // tmp_idx selects the enable byte and tmp_offset selects the bit within
                        // it. These are shared by both halves of the combined index range.
                        var tmp_idx = i / 8;
                        var tmp_offset = i % 8;
                        if (i < CommonDef.NUMBAND_PEQ10)
                        {
                            tmp_data.eqout1.param.peq10[i].enable = (((ret_data[14 + tmp_idx] >> tmp_offset) & 0x1) == 1) ? true : false;
                            tmp_data.eqout1.param.peq10[i].type = (EQFilterType)(ret_data[18 + i] & 0x3F);

                            ftmp = ToSingle(ret_data, 48 + i * 4);
                            if (tmp_data.eqout1.param.peq10[i].type == EQFilterType.Bell_Cheb1 // Cheb Type 1
                                || tmp_data.eqout1.param.peq10[i].type == EQFilterType.LowPass_Cheb1_6dB
                                || tmp_data.eqout1.param.peq10[i].type == EQFilterType.HighPass_Cheb1_6dB
                                || tmp_data.eqout1.param.peq10[i].type == EQFilterType.LowPass_Cheb1_12dB
                                || tmp_data.eqout1.param.peq10[i].type == EQFilterType.HighPass_Cheb1_12dB
                                || tmp_data.eqout1.param.peq10[i].type == EQFilterType.BandPass_Cheb1) // Cheb Type 1
                            {
                                ripple = (float)(20 * Math.Log10((float)ftmp));
                            }
                            else
                            {
                                tmp_data.eqout1.param.peq10[i].gain = (float)(20 * Math.Log10((float)ftmp));
                            }

                            ftmp = ToSingle(ret_data, 168 + i * 4);
                            tmp_data.eqout1.param.peq10[i].Q = ftmp;
                            ftmp = ToSingle(ret_data, 288 + i * 4);
                            tmp_data.eqout1.param.peq10[i].freq = ftmp;



                            // As in the other branches, only PEQ bands feed the shared ripple and
                            // prototype. Phase bands contribute nothing to them.
                            if (prot == EQProt.Unknown) prot = Utility.GetPrototypeFromType(tmp_data.eqout1.param.peq10[i].type);
                        }
                        else
                        {
                            tmp_data.eqout1.param.pheq[i - CommonDef.NUMBAND_PEQ10].enable = (((ret_data[14 + tmp_idx] >> tmp_offset) & 0x1) == 1) ? true : false;
                            tmp_data.eqout1.param.pheq[i - CommonDef.NUMBAND_PEQ10].type = (EQFilterType)(ret_data[18 + i] & 0x3F);

                            ftmp = ToSingle(ret_data, 48 + i * 4);
                            tmp_data.eqout1.param.pheq[i - CommonDef.NUMBAND_PEQ10].angle = ftmp;
                            ftmp = ToSingle(ret_data, 168 + i * 4);
                            tmp_data.eqout1.param.pheq[i - CommonDef.NUMBAND_PEQ10].Q = ftmp;
                            ftmp = ToSingle(ret_data, 288 + i * 4);
                            tmp_data.eqout1.param.pheq[i - CommonDef.NUMBAND_PEQ10].freq = ftmp;

                        }
                    }

                    // Only peq10 receives the shared ripple and prot. The phase bands are
                    // validated separately below.
                    for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        tmp_data.eqout1.param.peq10[i].ripple = ripple;
                        tmp_data.eqout1.param.peq10[i].prot = prot;
                    }

                    for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        if (tmp_data.eqout1.param.peq10[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eqout1.param.peq10[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            is_invalid = true;
                        }

                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq10[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq10[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq10[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.peq10[i].ripple, 0, DevOpcode.OUTMOD_GET_DATA);
                    }
                    for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                    {
                        if (tmp_data.eqout1.param.pheq[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eqout1.param.pheq[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            is_invalid = true;
                        }
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.pheq[i].angle, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.pheq[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                        is_invalid |= CheckFloatData(ref tmp_data.eqout1.param.pheq[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                    }
                }

                // From PROTnRIPPLE onward, a stored prototype index (byte 952 bits 0-1) and ripple
                // float (offset 953) serve as the fallback when the per-band derivation gave
                // nothing. The ripple is converted to dB with a floor of 0.1. For example, 0 gives
                // 20 * log10(1e-10) = -200, which is then raised to 0.1; 1.0 gives 0 dB, which is
                // also raised to 0.1; and 1.122 gives about 1.0 dB.
                if (rev >= CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
                {
                    int tmpidx = (ret_data[952] >> 0) & 0x3;
                    ftmp = ToSingle(ret_data, 953);
                    float tmpripple = (float)Max(0.1f, 20 * Log10(ftmp + 0.0000000001));
                    if (tmp_data.eqout1.param.curr_eq == EQType.PEQ5p2)
                    {
                        // The fallback is applied only when band 0 has no known prototype or a
                        // zero ripple. Values derived from the band types therefore take
                        // precedence.
                        if (tmp_data.eqout1.param.peq5[0].prot == EQProt.Unknown || tmp_data.eqout1.param.peq5[0].ripple == 0)
                        {
                            for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                            {
                                tmp_data.eqout1.param.peq5[i].ripple = tmpripple;
                                tmp_data.eqout1.param.peq5[i].prot = (EQProt)tmpidx;
                            }
                        }
                    }
                    else if (tmp_data.eqout1.param.curr_eq == EQType.PEQ10
                        || tmp_data.eqout1.param.curr_eq == EQType.PEQ10_v15b
                        || tmp_data.eqout1.param.curr_eq == EQType.PhEQ_v15b)
                    {
                        if (tmp_data.eqout1.param.peq10[0].prot == EQProt.Unknown || tmp_data.eqout1.param.peq10[0].ripple == 0)
                        {
                            for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                            {
                                tmp_data.eqout1.param.peq10[i].ripple = tmpripple;
                                tmp_data.eqout1.param.peq10[i].prot = (EQProt)tmpidx;
                            }
                        }
                    }

                }
                else
                {

                    // Older firmware has no stored prototype, so the fallback is ripple 1.0 with
                    // Butterworth, applied under the same band-0 condition.
                    if (tmp_data.eqout1.param.curr_eq == EQType.PEQ5p2)
                    {
                        if (tmp_data.eqout1.param.peq5[0].prot == EQProt.Unknown || tmp_data.eqout1.param.peq5[0].ripple == 0)
                        {
                            for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                            {
                                tmp_data.eqout1.param.peq5[i].ripple = 1.0f;
                                tmp_data.eqout1.param.peq5[i].prot = EQProt.Butterworth;
                            }
                        }
                    }
                    else if (tmp_data.eqout1.param.curr_eq == EQType.PEQ10
                        || tmp_data.eqout1.param.curr_eq == EQType.PEQ10_v15b
                        || tmp_data.eqout1.param.curr_eq == EQType.PhEQ_v15b)
                    {
                        if (tmp_data.eqout1.param.peq10[0].prot == EQProt.Unknown || tmp_data.eqout1.param.peq10[0].ripple == 0)
                        {
                            for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                            {
                                tmp_data.eqout1.param.peq10[i].ripple = 1.0f;
                                tmp_data.eqout1.param.peq10[i].prot = EQProt.Butterworth;
                            }
                        }
                    }
                }
                // A second output EQ is decoded only on NOS and Arch firmware.
                if (fw_type == FWType.NOS || fw_type == FWType.Arch)
                {
                    tmp_data.eqout2.bUse = true;

                    // The eqout2 type code occupies bits 3-5 of byte 13 and uses the same 0-4
                    // mapping as eqout1.
                    switch (((ret_data[13] >> 3) & 0x7))
                    {
                        case 0: tmp_data.eqout2.param.curr_eq = EQType.GEQ30; break;
                        case 1: tmp_data.eqout2.param.curr_eq = EQType.PEQ5p2; break;
                        case 2: tmp_data.eqout2.param.curr_eq = EQType.PEQ10; break;
                        case 3: tmp_data.eqout2.param.curr_eq = EQType.PhEQ; break;
                        case 4: tmp_data.eqout2.param.curr_eq = EQType.PEQ10_v15b; break;
                        default: tmp_data.eqout2.param.curr_eq = EQType.Unknown; break;
                    }

                    // In the eqout2 path, failures are logged and values replaced, but neither
                    // this guard nor the float checks below change is_invalid. Problems in eqout2
                    // therefore leave the return code unchanged.
                    if (tmp_data.eqout2.param.curr_eq >= EQType.EnumLast)
                    {
                        tmp_data.eqout2.param.curr_eq = EQType.Unknown;
                        OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                    }
                    if (fw_type == FWType.BTAudio)
                    {
                        tmp_data.eqout2.param.bEnable_peq10_v15b = ((ret_data[804] >> 6) & 0x1) == 1 ? true : false;
                        tmp_data.eqout2.param.bEnable_pheq_v15b = ((ret_data[804] >> 7) & 0x1) == 1 ? true : false;
                    }

                    // The eqout2 layout mirrors eqout1 shifted by 394 bytes. Enable bits are at
                    // 408 (versus 14), types at 412 (versus 18), amplitudes at 442 (versus 48), Q
                    // at 562, and frequency at 682.
                    if (tmp_data.eqout2.param.curr_eq == EQType.GEQ30)
                    {
                        for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                        {
                            ftmp = ToSingle(ret_data, 442 + i * 4);
                            tmp_data.eqout2.param.geq30[i].gain = (float)(20 * Math.Log10((float)ftmp));
                        }

                        for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                        {
                            CheckFloatData(ref tmp_data.eqout2.param.geq30[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                        }
                    }
                    else if (tmp_data.eqout2.param.curr_eq == EQType.PEQ5p2)
                    {
                        // Ripple and prototype are derived exactly as for eqout1: the last
                        // Chebyshev band gives the ripple, and the first known prototype is used.
                        float ripple = 1.0f;
                        EQProt prot = EQProt.Unknown;

                        for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                        {
                            tmp_data.eqout2.param.peq5[i].enable = (((ret_data[408] >> i) & 0x1) == 1) ? true : false;
                            tmp_data.eqout2.param.peq5[i].type = (EQFilterType)(ret_data[412 + i] & 0x3F);

                            ftmp = ToSingle(ret_data, 442 + i * 4);
                            if (tmp_data.eqout2.param.peq5[i].type == EQFilterType.Bell_Cheb1 // Cheb Type 1
                                || tmp_data.eqout2.param.peq5[i].type == EQFilterType.LowPass_Cheb1_6dB
                                || tmp_data.eqout2.param.peq5[i].type == EQFilterType.HighPass_Cheb1_6dB
                                || tmp_data.eqout2.param.peq5[i].type == EQFilterType.LowPass_Cheb1_12dB
                                || tmp_data.eqout2.param.peq5[i].type == EQFilterType.HighPass_Cheb1_12dB
                                || tmp_data.eqout2.param.peq5[i].type == EQFilterType.BandPass_Cheb1) // Cheb Type 1
                            {
                                ripple = (float)(20 * Math.Log10((float)ftmp));
                            }
                            else
                            {
                                tmp_data.eqout2.param.peq5[i].gain = (float)(20 * Math.Log10((float)ftmp));
                            }

                            ftmp = ToSingle(ret_data, 562 + i * 4);
                            tmp_data.eqout2.param.peq5[i].Q = ftmp;
                            ftmp = ToSingle(ret_data, 682 + i * 4);
                            tmp_data.eqout2.param.peq5[i].freq = ftmp;

                            if (prot == EQProt.Unknown) prot = Utility.GetPrototypeFromType(tmp_data.eqout2.param.peq5[i].type);
                        }

                        for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                        {
                            tmp_data.eqout2.param.peq5[i].ripple = ripple;
                            tmp_data.eqout2.param.peq5[i].prot = prot;
                        }

                        for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                        {
                            if (tmp_data.eqout2.param.peq5[i].type >= EQFilterType.EQFilterType_LastEnum)
                            {
                                tmp_data.eqout2.param.peq5[i].type = EQFilterType.Bell_Buttw;
                                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            }

                            CheckFloatData(ref tmp_data.eqout2.param.peq5[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.peq5[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.peq5[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.peq5[i].ripple, 0, DevOpcode.OUTMOD_GET_DATA);
                        }
                    }
                    else if (tmp_data.eqout2.param.curr_eq == EQType.PEQ10)
                    {
                        float ripple = 1.0f;
                        EQProt prot = EQProt.Unknown;

                        for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                        {
                            // Enable bits for bands 8 and above come from byte 409, mirroring byte
                            // 15 in the eqout1 layout.
                            if (i < 8) tmp_data.eqout2.param.peq10[i].enable = (((ret_data[408] >> i) & 0x1) == 1) ? true : false;
                            else tmp_data.eqout2.param.peq10[i].enable = (((ret_data[409] >> (i - 8)) & 0x1) == 1) ? true : false;
                            tmp_data.eqout2.param.peq10[i].type = (EQFilterType)(ret_data[412 + i] & 0x3F);

                            ftmp = ToSingle(ret_data, 442 + i * 4);
                            if (tmp_data.eqout2.param.peq10[i].type == EQFilterType.Bell_Cheb1 // Cheb Type 1
                                || tmp_data.eqout2.param.peq10[i].type == EQFilterType.LowPass_Cheb1_6dB
                                || tmp_data.eqout2.param.peq10[i].type == EQFilterType.HighPass_Cheb1_6dB
                                || tmp_data.eqout2.param.peq10[i].type == EQFilterType.LowPass_Cheb1_12dB
                                || tmp_data.eqout2.param.peq10[i].type == EQFilterType.HighPass_Cheb1_12dB
                                || tmp_data.eqout2.param.peq10[i].type == EQFilterType.BandPass_Cheb1) // Cheb Type 1
                            {
                                ripple = (float)(20 * Math.Log10((float)ftmp));
                            }
                            else
                            {
                                tmp_data.eqout2.param.peq10[i].gain = (float)(20 * Math.Log10((float)ftmp));
                            }

                            ftmp = ToSingle(ret_data, 562 + i * 4);
                            tmp_data.eqout2.param.peq10[i].Q = ftmp;
                            ftmp = ToSingle(ret_data, 682 + i * 4);
                            tmp_data.eqout2.param.peq10[i].freq = ftmp;

                            if (prot == EQProt.Unknown) prot = Utility.GetPrototypeFromType(tmp_data.eqout2.param.peq10[i].type);
                        }

                        for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                        {
                            tmp_data.eqout2.param.peq10[i].ripple = ripple;
                            tmp_data.eqout2.param.peq10[i].prot = prot;
                        }

                        for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                        {
                            if (tmp_data.eqout2.param.peq10[i].type >= EQFilterType.EQFilterType_LastEnum)
                            {
                                tmp_data.eqout2.param.peq10[i].type = EQFilterType.Bell_Buttw;
                                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            }

                            CheckFloatData(ref tmp_data.eqout2.param.peq10[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.peq10[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.peq10[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.peq10[i].ripple, 0, DevOpcode.OUTMOD_GET_DATA);
                        }
                    }
                    else if (tmp_data.eqout2.param.curr_eq == EQType.PhEQ)
                    {
                        // inc1 offsets the band index into the type and float arrays, and inc2
                        // offsets the enable byte. When both stay 0, the phase bands are read from
                        // the start of the eqout2 arrays.
                        int inc1 = 0, inc2 = 0;
                        if (tmp_data.eqout2.param.curr_eq == EQType.PEQ10_v15b)
                        {
                            inc1 = CommonDef.NUMBAND_PEQ10;
                            inc2 = 2;
                        }

                        for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                        {
                            tmp_data.eqout2.param.pheq[i].enable = (((ret_data[408 + inc2] >> i) & 0x1) == 1) ? true : false;
                            tmp_data.eqout2.param.pheq[i].type = (EQFilterType)(ret_data[412 + i + inc1] & 0x3F);

                            ftmp = ToSingle(ret_data, 442 + i * 4 + inc1 * 4);
                            tmp_data.eqout2.param.pheq[i].angle = ftmp;
                            ftmp = ToSingle(ret_data, 562 + i * 4 + inc1 * 4);
                            tmp_data.eqout2.param.pheq[i].Q = ftmp;
                            ftmp = ToSingle(ret_data, 682 + i * 4 + inc1 * 4);
                            tmp_data.eqout2.param.pheq[i].freq = ftmp;

                        }

                        for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                        {
                            if (tmp_data.eqout2.param.pheq[i].type >= EQFilterType.EQFilterType_LastEnum)
                            {
                                tmp_data.eqout2.param.pheq[i].type = EQFilterType.Bell_Buttw;
                                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            }
                            CheckFloatData(ref tmp_data.eqout2.param.pheq[i].angle, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.pheq[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.pheq[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                        }
                    }
                    else if (tmp_data.eqout2.param.curr_eq == EQType.PEQ10_v15b || tmp_data.eqout2.param.curr_eq == EQType.PhEQ_v15b)
                    {
                        float ripple = 1.0f;
                        EQProt prot = EQProt.Unknown;
                        // This uses the combined v15b layout from eqout1, relocated to
                        // 408/412/442/562/682. The enable bit comes from byte 408 + i / 8.
                        for (int loop = CommonDef.NUMBAND_PEQ10 + CommonDef.NUMBAND_PhEQ, i = 0; i < loop; ++i)
                        {
                            var tmp_idx = i / 8;
                            var tmp_offset = i % 8;
                            if (i < CommonDef.NUMBAND_PEQ10)
                            {
                                tmp_data.eqout2.param.peq10[i].enable = (((ret_data[408 + tmp_idx] >> tmp_offset) & 0x1) == 1) ? true : false;
                                tmp_data.eqout2.param.peq10[i].type = (EQFilterType)(ret_data[412 + i] & 0x3F);

                                ftmp = ToSingle(ret_data, 442 + i * 4);
                                if (tmp_data.eqout2.param.peq10[i].type == EQFilterType.Bell_Cheb1 // Cheb Type 1
                                    || tmp_data.eqout2.param.peq10[i].type == EQFilterType.LowPass_Cheb1_6dB
                                    || tmp_data.eqout2.param.peq10[i].type == EQFilterType.HighPass_Cheb1_6dB
                                    || tmp_data.eqout2.param.peq10[i].type == EQFilterType.LowPass_Cheb1_12dB
                                    || tmp_data.eqout2.param.peq10[i].type == EQFilterType.HighPass_Cheb1_12dB
                                    || tmp_data.eqout2.param.peq10[i].type == EQFilterType.BandPass_Cheb1) // Cheb Type 1
                                {
                                    ripple = (float)(20 * Math.Log10((float)ftmp));
                                }
                                else
                                {
                                    tmp_data.eqout2.param.peq10[i].gain = (float)(20 * Math.Log10((float)ftmp));
                                }

                                ftmp = ToSingle(ret_data, 562 + i * 4);
                                tmp_data.eqout2.param.peq10[i].Q = ftmp;
                                ftmp = ToSingle(ret_data, 682 + i * 4);
                                tmp_data.eqout2.param.peq10[i].freq = ftmp;



                                if (prot == EQProt.Unknown) prot = Utility.GetPrototypeFromType(tmp_data.eqout2.param.peq10[i].type);
                            }
                            else
                            {
                                tmp_data.eqout2.param.pheq[i - CommonDef.NUMBAND_PEQ10].enable = (((ret_data[408 + tmp_idx] >> tmp_offset) & 0x1) == 1) ? true : false;
                                tmp_data.eqout2.param.pheq[i - CommonDef.NUMBAND_PEQ10].type = (EQFilterType)(ret_data[412 + i] & 0x3F);

                                ftmp = ToSingle(ret_data, 442 + i * 4);
                                tmp_data.eqout2.param.pheq[i - CommonDef.NUMBAND_PEQ10].angle = ftmp;
                                ftmp = ToSingle(ret_data, 562 + i * 4);
                                tmp_data.eqout2.param.pheq[i - CommonDef.NUMBAND_PEQ10].Q = ftmp;
                                ftmp = ToSingle(ret_data, 682 + i * 4);
                                tmp_data.eqout2.param.pheq[i - CommonDef.NUMBAND_PEQ10].freq = ftmp;

                            }
                        }

                        for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                        {
                            tmp_data.eqout2.param.peq10[i].ripple = ripple;
                            tmp_data.eqout2.param.peq10[i].prot = prot;
                        }

                        for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                        {
                            if (tmp_data.eqout2.param.peq10[i].type >= EQFilterType.EQFilterType_LastEnum)
                            {
                                tmp_data.eqout2.param.peq10[i].type = EQFilterType.Bell_Buttw;
                                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            }
                            CheckFloatData(ref tmp_data.eqout2.param.peq10[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.peq10[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.peq10[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.peq10[i].ripple, 0, DevOpcode.OUTMOD_GET_DATA);
                        }
                        for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                        {
                            if (tmp_data.eqout2.param.pheq[i].type >= EQFilterType.EQFilterType_LastEnum)
                            {
                                tmp_data.eqout2.param.pheq[i].type = EQFilterType.Bell_Buttw;
                                OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            }
                            CheckFloatData(ref tmp_data.eqout2.param.pheq[i].angle, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.pheq[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                            CheckFloatData(ref tmp_data.eqout2.param.pheq[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                        }
                    }
                    
                    // eqout2 takes its stored prototype from byte 952 bits 2-3 and its ripple from
                    // the float at 957. It uses the same 0.1 dB floor and the same band-0
                    // condition as eqout1.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
                    {
                        int tmpidx = (ret_data[952] >> 2) & 0x3;
                        ftmp = ToSingle(ret_data, 957);
                        float tmpripple = (float)Max(0.1f, 20 * Log10(ftmp + 0.0000000001));
                        if (tmp_data.eqout2.param.curr_eq == EQType.PEQ5p2)
                        {
                            if (tmp_data.eqout2.param.peq5[0].prot == EQProt.Unknown || tmp_data.eqout2.param.peq5[0].ripple == 0)
                            {
                                for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                                {
                                    tmp_data.eqout2.param.peq5[i].ripple = tmpripple;
                                    tmp_data.eqout2.param.peq5[i].prot = (EQProt)tmpidx;
                                }
                            }
                        }
                        else if (tmp_data.eqout2.param.curr_eq == EQType.PEQ10
                            || tmp_data.eqout2.param.curr_eq == EQType.PEQ10_v15b
                            || tmp_data.eqout2.param.curr_eq == EQType.PhEQ_v15b)
                        {
                            if (tmp_data.eqout2.param.peq10[0].prot == EQProt.Unknown || tmp_data.eqout2.param.peq10[0].ripple == 0)
                            {
                                for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                                {
                                    tmp_data.eqout2.param.peq10[i].ripple = tmpripple;
                                    tmp_data.eqout2.param.peq10[i].prot = (EQProt)tmpidx;
                                }
                            }
                        }

                    }
                    else
                    {

                        // For revisions before PROTnRIPPLE, eqout2 falls back to ripple 1.0 with
                        // Butterworth, as eqout1 does.
                        if (tmp_data.eqout2.param.curr_eq == EQType.PEQ5p2)
                        {
                            if (tmp_data.eqout2.param.peq5[0].prot == EQProt.Unknown || tmp_data.eqout2.param.peq5[0].ripple == 0)
                            {
                                for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                                {
                                    tmp_data.eqout2.param.peq5[i].ripple = 1.0f;
                                    tmp_data.eqout2.param.peq5[i].prot = EQProt.Butterworth;
                                }
                            }
                        }
                        else if (tmp_data.eqout2.param.curr_eq == EQType.PEQ10
                            || tmp_data.eqout2.param.curr_eq == EQType.PEQ10_v15b
                            || tmp_data.eqout2.param.curr_eq == EQType.PhEQ_v15b)
                        {
                            if (tmp_data.eqout2.param.peq10[0].prot == EQProt.Unknown || tmp_data.eqout2.param.peq10[0].ripple == 0)
                            {
                                for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                                {
                                    tmp_data.eqout2.param.peq10[i].ripple = 1.0f;
                                    tmp_data.eqout2.param.peq10[i].prot = EQProt.Butterworth;
                                }
                            }
                        }
                    }

                }
            }

            // On BTAudio firmware, phase inversion is read from bit 6 of byte 13, and the phase
            // block is marked as used.
            if (fw_type == FWType.BTAudio)
            {
                tmp_data.phase.bUse = true;
                tmp_data.phase.param.bInv = ((ret_data[13] >> 6) & 0x1) == 1 ? true : false;
            }

            // The FIR block is parsed for non-ANC firmware below HWPRESET. The custom decimation
            // is always forced to OneAndHalf. The system decimation comes from byte 803 bits 3-5,
            // where codes 0-4 map to values and anything else falls back to OneAndHalf with a log
            // entry.
            if (fw_type != FWType.ANC && rev < CommonDef.GetFWRevChange(RevChange.HWPRESET))
            {
                tmp_data.fir.bUse = true;
                tmp_data.fir.param.custom.original_decf = FIRFilterDec.OneAndHalf;
                tmp_data.fir.param.custom.decf = FIRFilterDec.OneAndHalf;
                tmp = ((ret_data[803] >> 3) & 0x7);
                switch (tmp)
                {
                    case 0: tmp_data.fir.param.system.decf = FIRFilterDec.OneAndHalf; break;
                    case 1: tmp_data.fir.param.system.decf = FIRFilterDec.Two; break;
                    case 2: tmp_data.fir.param.system.decf = FIRFilterDec.Four; break;
                    case 3: tmp_data.fir.param.system.decf = FIRFilterDec.Eight; break;
                    case 4: tmp_data.fir.param.system.decf = FIRFilterDec.Sixteen; break;
                    default:
                        tmp_data.fir.param.system.decf = FIRFilterDec.OneAndHalf;
                        OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                        break;
                }
                // The tap count is 11 bits: byte 802 is the low part and byte 803 bits 0-2 are the
                // high part, plus 2. That count is then multiplied by the integer value of the
                // decimation enum. Example: byte 802 = 0xFE and bits 0-2 of byte 803 = 1 give 254
                // + 256 + 2 = 512.
                tmp = ret_data[802];
                tmp += (ret_data[803] & 0x7) << 8;
                tmp += 1;
                tmp += 1;
                tmp_data.fir.param.system.len = (FIRFilterLen)(tmp * (int)tmp_data.fir.param.system.decf);
                // If the resulting length is not a multiple of 64, it falls back to Len1024 and
                // the problem is logged.
                if (((int)tmp_data.fir.param.system.len % 64) != 0)
                {
                    tmp_data.fir.param.system.len = FIRFilterLen.Len1024;
                    OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                }

                // Byte 804 holds the window type in bits 0-2 and the FIR shape in bits 3-5. Bits
                // 6-7 are checked as reserved near the top of the method.
                tmp = ret_data[804] & 0x7;
                tmp_data.fir.param.system.win_type = (FIRFilterWin)tmp;
                if (tmp_data.fir.param.system.win_type >= FIRFilterWin.LastEnum)
                {
                    tmp_data.fir.param.system.win_type = FIRFilterWin.Bartlett;
                    OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                }

                tmp = (ret_data[804] >> 3) & 0x7;
                switch (tmp)
                {
                    case 0: tmp_data.fir.param.system.shape = FilterShape.LP; break;
                    case 1: tmp_data.fir.param.system.shape = FilterShape.HP; break;
                    case 2: tmp_data.fir.param.system.shape = FilterShape.BP; break;
                    case 3: tmp_data.fir.param.system.shape = FilterShape.AP; break;
                    default:
                        tmp_data.fir.param.system.shape = FilterShape.LP;
                        OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                        break;
                }

                // The two stored frequencies swap roles for LP. For LP, the float at 805 becomes
                // freq2 and the float at 809 becomes freq1; for every other shape they map in
                // order.
                ftmp = ToSingle(ret_data, 805);
                if (tmp_data.fir.param.system.shape == FilterShape.LP) tmp_data.fir.param.system.freq2 = ftmp;
                else tmp_data.fir.param.system.freq1 = ftmp;

                ftmp = ToSingle(ret_data, 809);
                if (tmp_data.fir.param.system.shape == FilterShape.LP) tmp_data.fir.param.system.freq1 = ftmp;
                else tmp_data.fir.param.system.freq2 = ftmp;

                // Byte 803 bits 6-7 form a three-state flag. A value of 2 means custom, 1 means
                // system, and 0 or 3 gives null.
                tmp = (ret_data[803] >> 6) & 0x3;
                if (tmp == 2) tmp_data.fir.param.bUseCustom = true;
                else if (tmp == 1) tmp_data.fir.param.bUseCustom = false;
                else tmp_data.fir.param.bUseCustom = null;

                // The FIR frequency checks only log and repair values. Their results are not added
                // to is_invalid.
                CheckDoubleData(ref tmp_data.fir.param.system.freq1, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.fir.param.system.freq2, 0, DevOpcode.OUTMOD_GET_DATA);
            }

            // The compressor is read for all firmware except NMA and ANC. Bits 0 and 1 of byte 813
            // enable the compressor and expander respectively.
            if (fw_type != FWType.NMA && fw_type != FWType.ANC)
            {
                tmp_data.compressor.bUse = true;

                tmp_data.compressor.param.bCompressor = ((ret_data[813] >> 0) & 0x1) == 1 ? true : false;
                tmp_data.compressor.param.bExpander = ((ret_data[813] >> 1) & 0x1) == 1 ? true : false;

                ftmp = ToSingle(ret_data, 814);
                // Thresholds are linear values converted to dB, with 1e-10 added so that a stored
                // 0 gives -200 dB instead of negative infinity. Ratios and times are stored as-is.
                tmp_data.compressor.param.compThreshold = (float)(20 * Math.Log10(ftmp + 0.0000000001));
                ftmp = ToSingle(ret_data, 818);
                tmp_data.compressor.param.expThreshold = (float)(20 * Math.Log10(ftmp + 0.0000000001));
                ftmp = ToSingle(ret_data, 822);
                tmp_data.compressor.param.compRatio = ftmp;
                ftmp = ToSingle(ret_data, 826);
                tmp_data.compressor.param.expRatio = ftmp;
                ftmp = ToSingle(ret_data, 830);
                tmp_data.compressor.param.release_time = ftmp;
                ftmp = ToSingle(ret_data, 834);
                tmp_data.compressor.param.attack_time = ftmp;

                CheckDoubleData(ref tmp_data.compressor.param.compThreshold, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.compressor.param.expThreshold, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.compressor.param.compRatio, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.compressor.param.expRatio, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.compressor.param.release_time, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.compressor.param.attack_time, 0, DevOpcode.OUTMOD_GET_DATA);
            }

            // The dynamic EQ block uses the same firmware exclusion as the compressor, and
            // additionally requires rev at or above EQDYN. The sidechain channel is the low 6 bits
            // of byte 961.
            if (fw_type != FWType.NMA && fw_type != FWType.ANC && rev >= CommonDef.GetFWRevChange(RevChange.EQDYN))
            {
                tmp_data.eqdyn.bUse = true;

                tmp_data.eqdyn.param.sidech.ch = (ret_data[961] & 0x3F);

                // Byte 962 packs several fields. Bit 0 is the bypass read earlier, bit 1 is
                // detect, bit 2 is trigger, bits 3-4 are the sidechain shape, and bits 5-7 are the
                // sidechain type.
                tmp_data.eqdyn.param.detect = (EQDynDetect)((ret_data[962] >> 1) & 0x01);
                tmp_data.eqdyn.param.trigger = (EQDynTrigger)((ret_data[962] >> 2) & 0x01);
                tmp = (ret_data[962] >> 3) & 0x03;
                // This shape code is ordered differently from the FIR and multiband mappings: here
                // 3 is BP, 2 is LP, 1 is HP, and 0 is AP.
                if (tmp == 3) tmp_data.eqdyn.param.sidech.shape = FilterShape.BP;
                else if (tmp == 2) tmp_data.eqdyn.param.sidech.shape = FilterShape.LP;
                else if (tmp == 1) tmp_data.eqdyn.param.sidech.shape = FilterShape.HP;
                else tmp_data.eqdyn.param.sidech.shape = FilterShape.AP;
                tmp_data.eqdyn.param.sidech.type = (EQDynSideChType)((ret_data[962] >> 5) & 0x7);

                // The high nibble of byte 964 feeds slope1 and the low nibble feeds slope2. This
                // is the reverse of the crossover's byte 3, but uses the same (code + 1) * 6 rule.
                tmp_data.eqdyn.param.sidech.slope1 = (FilterSlope)(((int)((ret_data[964] >> 4) & 0xF) + 1) * 6);
                tmp_data.eqdyn.param.sidech.slope2 = (FilterSlope)(((int)((ret_data[964] >> 0) & 0xF) + 1) * 6);

                ftmp = ToSingle(ret_data, 965);
                tmp_data.eqdyn.param.sidech.freq1 = ftmp;
                ftmp = ToSingle(ret_data, 969);
                tmp_data.eqdyn.param.sidech.freq2 = ftmp;
                ftmp = ToSingle(ret_data, 973);
                // The threshold and dynamics values are linear amplitudes converted to dB with the
                // 1e-10 offset. The lookahead, attack and release times that follow are raw
                // floats.
                tmp_data.eqdyn.param.threshold = (float)(20 * Math.Log10(ftmp + 0.0000000001));
                ftmp = ToSingle(ret_data, 977);
                tmp_data.eqdyn.param.dynamics = (float)(20 * Math.Log10(ftmp + 0.0000000001));
                ftmp = ToSingle(ret_data, 981);
                tmp_data.eqdyn.param.lookahead_time = ftmp;
                ftmp = ToSingle(ret_data, 985);
                tmp_data.eqdyn.param.attack_time = ftmp;
                ftmp = ToSingle(ret_data, 989);
                tmp_data.eqdyn.param.release_time = ftmp;

                // Each band's enable bit is bit i of byte 963. The band arrays start at 993
                // (gain), 1021 (Q), 1049 (freq) and 1077 (target gain), spaced 28 bytes apart,
                // which is room for 7 floats each.
                for (int i = 0; i < CommonDef.NUMBAND_EQDYN; i++)
                {
                    tmp_data.eqdyn.param.peq[i].enable = ((ret_data[963] >> i) & 0x01) == 1;
                    ftmp = ToSingle(ret_data, 993 + i * 4);
                    tmp_data.eqdyn.param.peq[i].gain = (float)(20 * Math.Log10(ftmp + 0.0000000001));
                    ftmp = ToSingle(ret_data, 1021 + i * 4);
                    tmp_data.eqdyn.param.peq[i].Q = ftmp;
                    ftmp = ToSingle(ret_data, 1049 + i * 4);
                    tmp_data.eqdyn.param.peq[i].freq = ftmp;
                    ftmp = ToSingle(ret_data, 1077 + i * 4);
                    tmp_data.eqdyn.param.peq[i].gain_target = (float)(20 * Math.Log10(ftmp + 0.0000000001));
                }

                // The dynamic EQ checks only log and repair values. Their results do not reach
                // is_invalid.
                CheckDoubleData(ref tmp_data.eqdyn.param.sidech.freq1, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.eqdyn.param.sidech.freq2, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.eqdyn.param.threshold, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.eqdyn.param.dynamics, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.eqdyn.param.lookahead_time, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.eqdyn.param.attack_time, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.eqdyn.param.release_time, 0, DevOpcode.OUTMOD_GET_DATA);
                for (int i = 0; i < CommonDef.NUMBAND_EQDYN; i++)
                {
                    CheckFloatData(ref tmp_data.eqdyn.param.peq[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                    CheckFloatData(ref tmp_data.eqdyn.param.peq[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                    CheckFloatData(ref tmp_data.eqdyn.param.peq[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                    CheckFloatData(ref tmp_data.eqdyn.param.peq[i].gain, 0, DevOpcode.OUTMOD_GET_DATA);
                }
            }

            // The limiter and the multiband limiter are parsed for every firmware type and
            // revision.
            if (true) // common (limiter is available on all fw.)
            {
                tmp_data.limiter.bUse = true;

                ftmp = ToSingle(ret_data, 838);
                // The peak threshold at 838 and the RMS threshold at 944 are converted from linear
                // to dB. The release time at 842 and the lookahead at 846 are raw values.
                tmp_data.limiter.param.thPeak = (float)(20 * Math.Log10(ftmp + 0.0000000001));
                ftmp = ToSingle(ret_data, 944);
                tmp_data.limiter.param.thRMS = (float)(20 * Math.Log10(ftmp + 0.0000000001));
                ftmp = ToSingle(ret_data, 842);
                tmp_data.limiter.param.release_time = ftmp;
                ftmp = ToSingle(ret_data, 846);
                tmp_data.limiter.param.lookahead_time = ftmp;
                // From ATTACKTIME onward, the attack time is its own float at 948 and is checked
                // before it is stored. Older firmware has no separate field, so attack mirrors the
                // lookahead value.
                if (rev >= CommonDef.GetFWRevChange(RevChange.ATTACKTIME))
                {
                    ftmp = ToSingle(ret_data, 948);
                    CheckFloatData(ref ftmp, 0, DevOpcode.OUTMOD_GET_DATA);
                    tmp_data.limiter.param.attack_time = ftmp;
                }
                else
                {
                    tmp_data.limiter.param.attack_time = tmp_data.limiter.param.lookahead_time;
                }


                // Per band, the enable bit is bit i of byte 858, and the shape is 2 bits at
                // position 2i of byte 859; this leaves room for four bands in that byte. The float
                // arrays start at 864, 880, 896, 912 and 928, each 16 bytes apart.
                for (int i = 0; i < CommonDef.NUMBAND_LIMITER; i++)
                {
                    int offset = i * 4;

                    tmp_data.multilim.param.band[i].bEnable = ((ret_data[858] >> i) & 0x1) == 1 ? true : false;
                    tmp = (ret_data[859] >> (2 * i)) & 0x3;
                    switch (tmp)
                    {
                        case 0: tmp_data.multilim.param.band[i].shape = FilterShape.LP; break;
                        case 1: tmp_data.multilim.param.band[i].shape = FilterShape.HP; break;
                        case 2: tmp_data.multilim.param.band[i].shape = FilterShape.BP; break;
                        case 3: tmp_data.multilim.param.band[i].shape = FilterShape.AP; break;
                        default:
                            tmp_data.multilim.param.band[i].shape = FilterShape.LP;
                            OutDebugInvalidData(DevOpcode.OUTMOD_GET_DATA);
                            break;
                    }

                    ftmp = ToSingle(ret_data, 864 + offset);
                    // The band threshold is converted from linear to dB with the usual 1e-10
                    // offset. The band's release, attack, frequency and Q are stored raw.
                    tmp_data.multilim.param.band[i].threshold = (float)(20 * Math.Log10(ftmp + 0.0000000001));
                    ftmp = ToSingle(ret_data, 880 + offset);
                    tmp_data.multilim.param.band[i].release_time = ftmp;
                    ftmp = ToSingle(ret_data, 896 + offset);
                    tmp_data.multilim.param.band[i].attack_time = ftmp;
                    ftmp = ToSingle(ret_data, 912 + offset);
                    tmp_data.multilim.param.band[i].freq = ftmp;
                    ftmp = ToSingle(ret_data, 928 + offset);
                    tmp_data.multilim.param.band[i].Q = ftmp;
                }
                // A single lookahead time at 860 applies to all multiband limiter bands.
                ftmp = ToSingle(ret_data, 860);
                tmp_data.multilim.param.lookahead_time = ftmp;

                // The limiter and multiband checks only log and repair values. Their results are
                // not folded into is_invalid.
                CheckDoubleData(ref tmp_data.limiter.param.thPeak, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.limiter.param.thRMS, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.limiter.param.release_time, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.limiter.param.lookahead_time, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.limiter.param.attack_time, 0, DevOpcode.OUTMOD_GET_DATA);
                CheckDoubleData(ref tmp_data.limiter.param.lookahead_time, 0, DevOpcode.OUTMOD_GET_DATA);
                for (int i = 0; i < CommonDef.NUMBAND_LIMITER; i++)
                {
                    CheckDoubleData(ref tmp_data.multilim.param.band[i].threshold, 0, DevOpcode.OUTMOD_GET_DATA);
                    CheckDoubleData(ref tmp_data.multilim.param.band[i].release_time, 0, DevOpcode.OUTMOD_GET_DATA);
                    CheckDoubleData(ref tmp_data.multilim.param.band[i].attack_time, 0, DevOpcode.OUTMOD_GET_DATA);
                    CheckDoubleData(ref tmp_data.multilim.param.band[i].freq, 0, DevOpcode.OUTMOD_GET_DATA);
                    CheckDoubleData(ref tmp_data.multilim.param.band[i].Q, 0, DevOpcode.OUTMOD_GET_DATA);
                }
            }

            // Phase & Delay
            tmp_data.gain.bUse = true;
            // Gain and delay are always marked as used, regardless of firmware.
            tmp_data.delay.bUse = true;

            // The gain float at 850 is signed. Its magnitude becomes dB and its sign becomes the
            // phase flag. Example: -0.5 gives about -6.02 dB with bPhaseInv true, while 0 gives
            // -200 dB with bPhaseInv false.
            ftmp = ToSingle(ret_data, 850);
            tmp_data.gain.param.gain = 20 * Math.Log10(Abs(ftmp) + 0.0000000001);
            tmp_data.gain.param.bPhaseInv = ftmp >= 0 ? false : true;

            ftmp = ToSingle(ret_data, 854);
            // The delay time is stored as the raw float from offset 854.
            tmp_data.delay.param.delay_time = ftmp;

            // Unlike most checks after the crossover, these two results do set is_invalid.
            is_invalid |= CheckDoubleData(ref tmp_data.gain.param.gain, 0, DevOpcode.OUTMOD_GET_DATA);
            is_invalid |= CheckDoubleData(ref tmp_data.delay.param.delay_time, 0, DevOpcode.OUTMOD_GET_DATA);

            // From LINKBLOCK onward, 16 link values of 4 bits each are unpacked from 8 bytes
            // starting at 1111, low nibble first. Example: byte 1111 = 0x21 yields 1 and then 2.
            // The values are appended with Add, so the list grows by 16 on top of anything the
            // caller left in it.
            if (rev >= CommonDef.GetFWRevChange(RevChange.LINKBLOCK))
            {
                int link_list_ds_offset = 1111; // 1103 + 8byte
                for (int i = 0; i < 16; ++i)
                {
                    int idx = i / 2;
                    int offset = i % 2;
                    int val = ((ret_data[link_list_ds_offset + idx] >> (offset * 4)) & 0xF);
                    tmp_data.link_list.Add(val);
                }
                // From HIDDENBLOCKS onward, 16 hidden flags follow in the next 2 bytes (from
                // 1119), read least significant bit first. These are also appended to the caller's
                // list.
                if (rev >= CommonDef.GetFWRevChange(RevChange.HIDDENBLOCKS))
                {
                    link_list_ds_offset += 8;
                    for (int i = 0; i < 16; ++i)
                    {
                        int idx = i / 8;
                        int offset = i % 8;
                        var val = (((ret_data[link_list_ds_offset + idx] >> offset) & 0x1) == 1);
                        tmp_data.hidden_list.Add(val);
                    }
                }
            }

        // Both the normal path and the opcode-mismatch goto end here. Only the normal path can
        // have is_invalid set, and when it is set, Invaliddata replaces Success.
        exit:
            if (is_invalid) ret = ErrorLog.Invaliddata;

            return ret;
        }
    }
}
