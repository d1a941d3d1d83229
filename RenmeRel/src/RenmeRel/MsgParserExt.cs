/*
 * Decodes acknowledgement replies from the device into the caller's model objects, and unpacks
 * stored lock settings. Each Parse_ method first checks the opcode at byte 0, and for secondary
 * messages a sub-opcode at byte 1. On a mismatch it returns Ackunknown and leaves everything
 * untouched. Otherwise it reads fixed offsets, which shift with the firmware or profile revision,
 * and writes into the object passed in. In the in-module parse, decoded values go through
 * CheckDoubleData or CheckFloatData, which swap a NaN or infinite result for a default and log a
 * warning through OutDebugInvalidData. The InitXxxFromMemory helpers unpack two-bit LockType
 * fields, four per byte, lowest bits first.
 */
using System;
using System.Linq;

using XF_CoreShared;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using EQFilterType = XF_CoreCommon.EQFilterType;
using static XF_CoreShared.Utility;
using XF_DSPComponent;

namespace RenmeRel
{
    /// <summary>
    /// A static-only class that keeps no state between calls; callers pass the reply bytes and the
    /// objects to fill on every call.
    /// </summary>
    public class MsgParserExt
    {
        #region Parsing

        /// <summary>
        /// Fills param from an identity reply. mic_idx is updated whenever the opcode matches. The
        /// rest is read only when the 32-bit version at bytes 4..7 is nonzero and byte 8 is not
        /// 0xFF; otherwise param keeps its earlier values. After byte 21 the layout depends on
        /// whether the version is below IDENT_GENERICMIC (6 inputs, 8 outputs) or not (16 and 16),
        /// and the running offset o tracks each section in turn.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Parse_GetWizardIdentParams(uint rev, DeviceParams dev, byte[] ret_data, int len, WizardData param)
        {
            XF_CoreCommon.ErrorLog e = WCommon.ErrorLog.Success;

            // Any other leading opcode leaves param untouched and reports Ackunknown.
            if (ret_data[0] != WCommon.DevOpcode.DEPRECATED_ACK_IDENTINFO)
            {
                e = WCommon.ErrorLog.Ackunknown;
            }
            else
            {
                // Clamps the reported index to the last input pin: with NumPinIn 4, a byte of 9
                // gives 3.
                param.mic_idx = Math.Min(ret_data[3], dev.NumPinIn - 1);

                // BitConverter reads in the machine's byte order; a zero version skips every
                // remaining field.
                uint ver = BitConverter.ToUInt32(ret_data, 4);
                if (ver != 0)
                {
                    // Keeps a copy of the raw reply, bounded by the shorter of the two arrays so
                    // neither end overruns.
                    Array.Copy(ret_data, param.rawdata, Math.Min(param.rawdata.Length, ret_data.Length));

                    // 0xFF in byte 8 marks no saved profile; only for other values are bDefault
                    // and the fields below overwritten.
                    if (ret_data[8] != 0xFF)
                    { // Saved profile
                        param.bDefault = false;
                        // A stored zone count of 0 is raised to 1.
                        param.nzone = Math.Max(1, (int)ret_data[8]);
                        param.SNR = BitConverter.ToSingle(ret_data, 9);
                        // Bytes 13..16 are skipped. The float at bytes 17..20 is truncated toward
                        // zero, so 12.9 becomes 12.
                        param.gainmax = (int)BitConverter.ToSingle(ret_data, 17);

                        // The module counts fix how many bytes each following section takes; the
                        // comparison uses the raw version from the reply, not GetFWRevChange.
                        int ninmod = 16;
                        int noutmod = 16;
                        if (ver < RevChange.IDENT_GENERICMIC)
                        {
                            ninmod = 6;
                            noutmod = 8;
                        }


                        // o is the start of the current section. With 16 modules the inputs take
                        // bytes 21..52, the outputs 53..68 and the zones 69..84; with the older
                        // 6/8 layout they take 21..32, 33..40 and 41..48.
                        int o = 21;
                        int l = 0;
                        // inputs
                        for (int i = 0; i < ninmod; i++)
                        {
                            // Two signed bytes per input; l advances once per read, so it ends at
                            // 2 * ninmod, the same amount added to o below.
                            param.pinin_idx[i][0] = (sbyte)ret_data[o + l++];
                            param.pinin_idx[i][1] = (sbyte)ret_data[o + l++];
                        }

                        o += 2 * ninmod;
                        // output
                        for (int i = 0; i < noutmod; i++)
                        {
                            // Bytes are cast to sbyte, so 0xFF reads as -1, the value the
                            // side-info derivation below treats as no zone.
                            param.pinout_idx[i] = (sbyte)ret_data[o + i];
                        }
                        o += noutmod;

                        // zone
                        for (int i = 0; i < noutmod; i++)
                        {
                            param.inmod_info_zone[i] = (sbyte)ret_data[o + i];
                        }
                        o += noutmod;

                        // freqs and blocks
                        if (ver < RevChange.IDENT_GENERICMIC)
                        {
                            // Older layout: three rows of six bytes at the fixed offsets 49, 55
                            // and 61. With 6 inputs and 8 outputs, 49 is where o already points.
                            for (int i = 0; i < 6; i++)
                            {
                                param.zone[i][0] = ret_data[49 + i];
                                param.zone[i][1] = ret_data[55 + i];
                                param.zone[i][2] = ret_data[61 + i];
                            }

                            // Moves o from 49 to 73, so nm_id_zone is read from byte 73 in this
                            // layout.
                            o += 24;
                        }
                        else
                        {
                            for (int i = 0; i < 16; i++)
                            {
                                // Newer layout: the first 16 bytes pack two values per byte, the
                                // low nibble into [0] and the high nibble into [1], so 0x3A gives
                                // 10 and 3. The next 16 bytes go whole into [2].
                                param.zone[i][0] = ret_data[o + i] & 0x0f;
                                param.zone[i][1] = ret_data[o + i] >> 4;

                                param.zone[i][2] = ret_data[o + 16 + i];
                            }

                            // 48 bytes are reserved for this section although 32 are read, so with
                            // 16 modules o moves from 85 to 133.
                            o += 48;
                        }

                        // nm_id_zone is followed by a flags byte: bit 0 is the noisy-environment
                        // check and bit 1 the mic check.
                        param.nm_id_zone = ret_data[o++];
                        param.bCheckNoisyEnv = ((ret_data[o] & 1) == 1) ? true : false;
                        if (ver >= RevChange.WIZARD_MICCHECK)   // MIC CHECK
                        {
                            // The mic-check bit is read only from WIZARD_MICCHECK on; older
                            // versions always set bCheckMic to true.
                            param.bCheckMic = ((((ret_data[o] >> 1) & 1) == 1) ? true : false);
                        }
                        else
                        {
                            param.bCheckMic = true;
                        }

                        // The flags byte is consumed only after both of its bits have been read.
                        o++;

                        // side input info
                        if (ver >= RevChange.IDENT_CHOICECHANNEL)
                        {
                            // Newer versions store one 4-bit side value per output, two per byte,
                            // with even outputs in the low nibble; output 3 reads the high nibble
                            // of byte o + 1.
                            for (int i = 0; i < noutmod; i++)
                            {
                                int small_par = i / 2;
                                int small_pos = i % 2;

                                param.inmod_info_side[i] = (ret_data[o + small_par] >> (small_pos * 4)) & 0xF;
                            }

                            o += (noutmod / 2);
                        }
                        else
                        {
                            // Older versions carry no side data, so it is derived. Each output
                            // counts how many outputs right before it share its zone, restarting
                            // at 0 when the zone changes or is -1. Zones [2,2,2,-1,5] give sides
                            // [0,1,2,0,0].
                            int cnt = 0;
                            for (int i = 0; i < noutmod; i++)
                            {
                                // Relies on inmod_info_zone having been filled above, so this
                                // block must stay after the zone loop.
                                if (i > 0 && param.inmod_info_zone[i] != -1 && param.inmod_info_zone[i] == param.inmod_info_zone[i - 1])
                                {
                                    cnt++;
                                }
                                else
                                {
                                    cnt = 0;
                                }
                                param.inmod_info_side[i] = cnt;
                            }
                        }
                    }

                }
            }

            return e;

        }

        /// <summary>
        /// Updates bON for the sources of zones whose live equals lv. Both the secondary-ack byte
        /// and the sub-opcode must match. Sources in zones with another live value, or outside the
        /// window of the newer format, keep their current state.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Parse_GetSelSources(uint rev, int lv, byte[] ret_data, int len, ZonesManager zones)
        {
            XF_CoreCommon.ErrorLog e = WCommon.ErrorLog.Success;

            if (ret_data[0] != WCommon.DevOpcode.SECONDARY_MSG_ACK)
            {
                e = WCommon.ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != WCommon.DevOpcode.SOURCE_ACK_SELSOURCE)
            {
                e = WCommon.ErrorLog.Ackunknown;
            }
            else
            {
                // Before HLMSG each zone's DSP index selects a 4-byte bitmask at offset 2. The
                // source id is split by NUMCHDSP_MAX into a byte index and a bit index.
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
                {
                    foreach (var p in zones.ZonesList)
                    {
                        if (p.live == lv)
                        {
                            int idx = p.data.idx_dsp;

                            foreach (var src in p.data.source_list)
                            {
                                int src_id = src.id;
                                int idx_byte = src_id / WCommon.CommonDef.NUMCHDSP_MAX;
                                int idx_bit = src_id % WCommon.CommonDef.NUMCHDSP_MAX;

                                // Example: with src_id = NUMCHDSP_MAX + 3 and idx_dsp 2, bit 3 of
                                // byte 2 + 8 + 1 = 11 is read.
                                src.bON = ((ret_data[2 + idx * 4 + idx_byte] >> idx_bit) & 0x1) == 1;
                            }
                        }
                    }
                }
                else
                {
                    // From HLMSG on the reply covers a window. The first DSP index is at bytes
                    // 7..8 and the first source id at bytes 10..11, and the bitmask rows start at
                    // byte 13, four bytes per DSP index.
                    short idx0 = BitConverter.ToInt16(ret_data, 7);
                    short first_src_id = BitConverter.ToInt16(ret_data, 10);

                    foreach (var p in zones.ZonesList)
                    {
                        if (p.live == lv)
                        {
                            // Indices are made relative to the window, so the zone at idx0 maps to
                            // row 0.
                            int new_idx = p.data.idx_dsp - idx0;

                            // Zones and sources whose relative index falls outside [0,
                            // NUMCHDSP_MAX_HL) are skipped, which also keeps the byte index below
                            // from going negative.
                            if (new_idx >= 0 && new_idx < WCommon.CommonDef.NUMCHDSP_MAX_HL)
                            {
                                foreach (var src in p.data.source_list)
                                {
                                    int new_src_id = src.id - first_src_id;

                                    if (new_src_id >= 0 && new_src_id < WCommon.CommonDef.NUMCHDSP_MAX_HL)
                                    {
                                        int idx_byte = new_src_id / WCommon.CommonDef.NUMCHDSP_MAX;
                                        int idx_bit = new_src_id % WCommon.CommonDef.NUMCHDSP_MAX;

                                        // Example: with idx0 4, idx_dsp 6 and a source id equal to
                                        // first_src_id, row 2 gives byte 13 + 8 + 0 = 21, bit 0.
                                        src.bON = ((ret_data[13 + new_idx * 4 + idx_byte] >> idx_bit) & 0x1) == 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return e;
        }

        /// <summary>
        /// Stores the DSP index the device assigned to a created zone. The 32-bit zone ID is at
        /// bytes 2..5 and the index in byte 6. Only the first zone with that ID and a matching live
        /// value is updated. If none matches, nothing changes and Success is still returned.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Parse_SendZoneParam(int lv, byte[] ret_data, int len, ZonesManager zones)
        {
            XF_CoreCommon.ErrorLog e = WCommon.ErrorLog.Success;

            if (ret_data[0] != WCommon.DevOpcode.SECONDARY_MSG_ACK)
            {
                e = WCommon.ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != WCommon.DevOpcode.ZONE_ACK_CREATE)
            {
                e = WCommon.ErrorLog.Ackunknown;
            }
            else
            {
                uint ID = BitConverter.ToUInt32(ret_data, 2);
                int dsp_idx = ret_data[6];

                foreach (var zone in zones.ZonesList)
                {
                    if (zone.ID == ID && (zone.live == lv))
                    {
                        zone.data.idx_dsp = dsp_idx;
                        break;
                    }
                }
            }

            return e;
        }


        /// <summary>
        /// Decodes an external-server in-module reply into tmp_data and xoinmap, both owned by the
        /// caller. All offsets are relative to base_offset, which is 13 from HLMSG on and 2 before.
        /// In the flags byte at base_offset, a set bit means active, not bypassed: gain in bit 0,
        /// delay in bit 1, EQ in bit 2 and ANC in bit 4, with mute in bit 3. Fields the reply does
        /// not cover, such as the bands of another EQ type, keep whatever tmp_data already held.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Parse_GetInModuleExternalChange(uint rev, XF_CoreCommon.FWType fw_type, byte[] ret_data, int len,
                                                                ref ParseInMod_TmpData tmp_data,
                                                                MixerMap xoinmap
            )
        {
            XF_CoreCommon.ErrorLog e = WCommon.ErrorLog.Success;

            if (ret_data[0] != WCommon.DevOpcode.SECONDARY_MSG_ACK)
            {
                e = WCommon.ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != WCommon.DevOpcode.EXTSERVER_ACK_INMODDATA)
            {
                e = WCommon.ErrorLog.Ackunknown;
            }
            else
            {
                int base_offset = 13;

                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
                {
                    base_offset = 2;
                }

                // The mixer is never marked bypassed by this reply.
                tmp_data.mixer.bBypass = false;

                tmp_data.gain.bBypass = (((ret_data[base_offset] & 0x1) == 1) ? false : true);
                tmp_data.delay.bBypass = (((ret_data[base_offset] >> 1) & 0x1) == 1) ? false : true;
                tmp_data.eq.bBypass = (((ret_data[base_offset] >> 2) & 0x1) == 1) ? false : true;
                tmp_data.anc.bBypass = (((ret_data[base_offset] >> 4) & 0x1) == 1) ? false : true;

                tmp_data.bMute = (((ret_data[base_offset] >> 3) & 0x1) == 1) ? true : false;

                tmp_data.gain.bUse = true;
                tmp_data.delay.bUse = true;

                // Gain bytes are centred on 192 in half steps: 192 gives 0.0, 200 gives 4.0 and 0
                // gives -96.0.
                tmp_data.gain.param.gain = (ret_data[base_offset + 2] - 192) / 2.0;
                tmp_data.gain.param.bPhaseInv = (((ret_data[base_offset + 1] & 0x1) == 1) ? true : false);

                short delaytime = BitConverter.ToInt16(ret_data, base_offset + 3);
                // Delay is a signed 16-bit count divided by 100000, so 500 gives 0.005 and a
                // negative count stays negative.
                tmp_data.delay.param.delay_time = ((double)delaytime / 100000.0);

                // A NaN or infinite value would be replaced by 0.0 and logged under the ack
                // opcode.
                CheckDoubleData(ref tmp_data.gain.param.gain, 0.0, DevOpcode.EXTSERVER_ACK_INMODDATA);
                CheckDoubleData(ref tmp_data.delay.param.delay_time, 0.0, DevOpcode.EXTSERVER_ACK_INMODDATA);

                tmp_data.eq.bUse = true;

                // The top three bits of byte base_offset+1 select the EQ type. Bit 0 of the same byte is
                // the phase inversion.
                byte eqtype = (byte)((ret_data[base_offset + 1] >> 5) & 0x7);

                // Codes 0..2 map to GEQ30, PEQ5p2 and PEQ10; codes 3..7 give Unknown, and then no
                // EQ band is read.
                switch (eqtype)
                {
                    case 0:
                        tmp_data.eq.param.curr_eq = WCommon.EQType.GEQ30;
                        break;
                    case 1:
                        tmp_data.eq.param.curr_eq = WCommon.EQType.PEQ5p2;
                        break;
                    case 2:
                        tmp_data.eq.param.curr_eq = WCommon.EQType.PEQ10;
                        break;
                    default:
                        tmp_data.eq.param.curr_eq = WCommon.EQType.Unknown;
                        break;
                }

                // Resets any value at or past EnumLast to Unknown and logs it under
                // INMOD_GET_DATA.
                if (tmp_data.eq.param.curr_eq >= WCommon.EQType.EnumLast)
                {
                    tmp_data.eq.param.curr_eq = WCommon.EQType.Unknown;
                    OutDebugInvalidData((int)WCommon.DevOpcode.INMOD_GET_DATA);
                }

                if (tmp_data.eq.param.curr_eq == WCommon.EQType.GEQ30)
                {
                    for (int i = 0; i < WCommon.CommonDef.NUMBAND_GEQ30; i++)
                    {
                        // One gain byte per band from base_offset+73, on the same 192-centred
                        // half-step scale as the input gain.
                        tmp_data.eq.param.geq30[i].gain = (((float)ret_data[base_offset + 73 + i]) - 192f) / 2.0f;
                        CheckFloatData(ref tmp_data.eq.param.geq30[i].gain, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                    }
                }
                else if (tmp_data.eq.param.curr_eq == WCommon.EQType.PEQ5p2)
                {
                    // pr ends as the prototype of the first band whose type yields something other
                    // than EQ_Uninitialized, and is then applied to every band.
                    EQProt pr = EQProt.EQ_Uninitialized;

                    for (int i = 0; i < WCommon.CommonDef.NUMBAND_PEQ5; i++)
                    {
                        // One enable bit per band in byte base_offset+69, with band i in bit i.
                        tmp_data.eq.param.peq5[i].enable = (((ret_data[base_offset + 69] >> i) & 0x1) == 1) ? true : false;

                        // The low six bits give the filter type; the top two bits are dropped.
                        tmp_data.eq.param.peq5[i].type = (XF_CoreCommon.EQFilterType)((ret_data[base_offset + 103 + i]) & 0x3F);

                        // Gain is read only for types outside the six Cheb1 types listed; a band
                        // of one of those types keeps its previous gain.
                        if (tmp_data.eq.param.peq5[i].type != WCommon.EQFilterType.Bell_Cheb1 &&
                           tmp_data.eq.param.peq5[i].type != WCommon.EQFilterType.LowPass_Cheb1_6dB &&
                           tmp_data.eq.param.peq5[i].type != WCommon.EQFilterType.HighPass_Cheb1_6dB &&
                           tmp_data.eq.param.peq5[i].type != WCommon.EQFilterType.LowPass_Cheb1_12dB &&
                           tmp_data.eq.param.peq5[i].type != WCommon.EQFilterType.HighPass_Cheb1_12dB &&
                           tmp_data.eq.param.peq5[i].type != WCommon.EQFilterType.BandPass_Cheb1
                        )
                        {
                            tmp_data.eq.param.peq5[i].gain = (((float)ret_data[base_offset + 73 + i]) - 192f) / 2.0f;
                        }

                        // Q is stored in tenths: a byte of 15 gives 1.5.
                        tmp_data.eq.param.peq5[i].Q = (float)(ret_data[base_offset + 133 + i] / 10.0);

                        // Each band frequency is an Int16, two bytes per band starting at base_offset+163.
                        short freq = BitConverter.ToInt16(ret_data, base_offset + 163 + i * 2);
                        // freq is signed, so a stored value above 32767 reads as negative.
                        tmp_data.eq.param.peq5[i].freq = freq;

                        if (pr == EQProt.EQ_Uninitialized)
                        {
                            pr = GetPrototypeFromType(tmp_data.eq.param.peq5[i].type);
                        }
                    }

                    for (int i = 0; i < WCommon.CommonDef.NUMBAND_PEQ5; i++)
                    {
                        tmp_data.eq.param.peq5[i].prot = pr;
                    }

                    for (int i = 0; i < WCommon.CommonDef.NUMBAND_PEQ5; i++)
                    {
                        // Types past EQFilterType_LastEnum fall back to Bell_Buttw. This runs
                        // after pr was chosen, so pr comes from the raw type.
                        if (tmp_data.eq.param.peq5[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eq.param.peq5[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData((int)WCommon.DevOpcode.EXTSERVER_ACK_INMODDATA);
                        }

                        CheckFloatData(ref tmp_data.eq.param.peq5[i].gain, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq5[i].Q, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq5[i].freq, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        // ripple is not decoded from this reply; only the value tmp_data already
                        // held is checked.
                        CheckFloatData(ref tmp_data.eq.param.peq5[i].ripple, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                    }
                }
                else if (tmp_data.eq.param.curr_eq == WCommon.EQType.PEQ10)
                {
                    // Same layout as the PEQ5 branch, but with NUMBAND_PEQ10 bands and a second
                    // enable byte.
                    EQProt pr = EQProt.EQ_Uninitialized;

                    for (int i = 0; i < WCommon.CommonDef.NUMBAND_PEQ10; i++)
                    {
                        // Enable bits for bands 0..7 are in byte base_offset+69 and bands 8 and up in the
                        // next byte. Band 9 uses bit 1 of base_offset+70.
                        if (i < 8)
                        {
                            tmp_data.eq.param.peq10[i].enable = (((ret_data[base_offset + 69] >> i) & 0x1) == 1) ? true : false;
                        }
                        else
                        {
                            tmp_data.eq.param.peq10[i].enable = (((ret_data[base_offset + 69 + 1] >> (i - 8)) & 0x1) == 1) ? true : false;
                        }

                        tmp_data.eq.param.peq10[i].type = (XF_CoreCommon.EQFilterType)((ret_data[base_offset + 103 + i]) & 0x3F);

                        if (tmp_data.eq.param.peq10[i].type != WCommon.EQFilterType.Bell_Cheb1 &&
                           tmp_data.eq.param.peq10[i].type != WCommon.EQFilterType.LowPass_Cheb1_6dB &&
                           tmp_data.eq.param.peq10[i].type != WCommon.EQFilterType.HighPass_Cheb1_6dB &&
                           tmp_data.eq.param.peq10[i].type != WCommon.EQFilterType.LowPass_Cheb1_12dB &&
                           tmp_data.eq.param.peq10[i].type != WCommon.EQFilterType.HighPass_Cheb1_12dB &&
                           tmp_data.eq.param.peq10[i].type != WCommon.EQFilterType.BandPass_Cheb1
                        )
                        {
                            tmp_data.eq.param.peq10[i].gain = (((float)ret_data[base_offset + 73 + i]) - 192f) / 2.0f;
                        }

                        tmp_data.eq.param.peq10[i].Q = (float)(ret_data[base_offset + 133 + i] / 10.0);

                        short freq = BitConverter.ToInt16(ret_data, base_offset + 163 + i * 2);
                        tmp_data.eq.param.peq10[i].freq = freq;

                        if (pr == EQProt.EQ_Uninitialized)
                        {
                            pr = GetPrototypeFromType(tmp_data.eq.param.peq10[i].type);
                        }
                    }

                    for (int i = 0; i < WCommon.CommonDef.NUMBAND_PEQ10; i++)
                    {
                        tmp_data.eq.param.peq10[i].prot = pr;
                    }

                    for (int i = 0; i < WCommon.CommonDef.NUMBAND_PEQ10; i++)
                    {
                        if (tmp_data.eq.param.peq10[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eq.param.peq10[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData((int)WCommon.DevOpcode.EXTSERVER_ACK_INMODDATA);
                        }

                        CheckFloatData(ref tmp_data.eq.param.peq10[i].gain, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq10[i].Q, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq10[i].freq, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq10[i].ripple, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                    }
                }

                tmp_data.mixer.bUse = true;
                // The mixer row length follows the firmware revision: 8 entries before _16CHANNEL,
                // 16 before _32CHANNEL, otherwise 32, and it is further capped by the destination
                // array length.
                int nmax = 32;
                if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                    nmax = 8;
                else if (rev < CommonDef.GetFWRevChange(RevChange._32CHANNEL))
                    nmax = 16;

                // Mixer
                int minn = Math.Min(nmax, tmp_data.mixer.param.map.mixer_val.Length);
                for (int i = 0; i < minn; i++)
                {
                    // Mixer bytes are halved, so 7 gives 3.5. Entries past minn keep their earlier
                    // values.
                    tmp_data.mixer.param.map.mixer_val[i] = ((int)ret_data[base_offset + 5 + i]) / 2.0;
                    CheckDoubleData(ref tmp_data.mixer.param.map.mixer_val[i], 0.0, DevOpcode.EXTSERVER_ACK_INMODDATA);
                }

                // XO Mixer
                minn = Math.Min(nmax, xoinmap.mixer_val.Length);
                for (int i = 0; i < minn; i++)
                {
                    // The XO mixer row sits 32 bytes after the mixer row, at base_offset+37, whatever nmax
                    // is.
                    xoinmap.mixer_val[i] = ((int)ret_data[base_offset + 37 + i]) / 2.0;
                    CheckDoubleData(ref xoinmap.mixer_val[i], 0.0, DevOpcode.EXTSERVER_ACK_INMODDATA);
                }

                // Noise masking
                if (fw_type == WCommon.FWType.NMA)
                {
                    tmp_data.nmask.bUse = true;
                    // Noise masking uses bit 7 of the flags byte, where a set bit again means not
                    // bypassed.
                    tmp_data.nmask.bBypass = (((ret_data[base_offset] >> 7) & 0x1) == 1) ? false : true;
                }

                // Anc
                if (fw_type == WCommon.FWType.ANC)
                {
                    tmp_data.anc.bUse = true;
                    // Repeats the ANC bypass decode from bit 4 and adds the mute flags from bits 5
                    // and 6.
                    tmp_data.anc.bBypass = (((ret_data[base_offset] >> 4) & 0x1) == 1) ? false : true;

                    tmp_data.anc.param.bMute1 = (((ret_data[base_offset] >> 5) & 0x1) == 1) ? true : false;

                    // Before SPLITANCMUTE there is a single ANC mute, so bMute2 mirrors bMute1.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.SPLITANCMUTE))
                    {
                        tmp_data.anc.param.bMute2 = (((ret_data[base_offset] >> 6) & 0x1) == 1) ? true : false;
                    }
                    else
                        tmp_data.anc.param.bMute2 = tmp_data.anc.param.bMute1;
                }

                // The Audio3D fields need both the AUDIO3D_3RDPART revision and the Audio3D
                // firmware type.
                if (rev >= CommonDef.GetFWRevChange(RevChange.AUDIO3D_3RDPART) && fw_type == WCommon.FWType.Audio3D)
                {
                    tmp_data.audio3D.bUse = true;
                    tmp_data.audio3D.bBypass = (((ret_data[base_offset + 227] >> 3) & 0x1) == 1) ? false : true;
                    // The upmixer flags byte at base_offset+227 holds bypass in bit 3 and the upmixer type
                    // in the high nibble.
                    tmp_data.audio3D.param.upmixer.type = (UpmixerType)((ret_data[base_offset + 227] >> 4) & 0xf);


                    // The angle and speed bytes are converted by the DSPWrapper singleton. The
                    // random speed has no byte of its own and copies the circular speed.
                    tmp_data.audio3D.param.upmixer.fixedupmix.angle = DSPWrapper.Instance.ConvertUpmixerAngle(ret_data[base_offset + 228]);
                    tmp_data.audio3D.param.upmixer.circular.speed = DSPWrapper.Instance.ConvertUpmixerSpeed(ret_data[base_offset + 229]);
                    tmp_data.audio3D.param.upmixer.random.speed = tmp_data.audio3D.param.upmixer.circular.speed;
                }
            }


            return e;

        }

        #endregion

        #region Misc

        /// <summary>
        /// Unpacks 22 feature locks from six bytes starting at offset: two bits per field, four
        /// fields per byte from the lowest bits up. Only the low four bits of the sixth byte are
        /// used. data must hold at least offset + 6 bytes, or the indexing throws.
        /// </summary>
        public static void InitFeaturesFromMemory(LockFeatures features, byte[] data, int offset)
        {
            features.updateFW = (LockType)(data[offset] & 0x3);
            // Example: a first byte of 0x93 (binary 10010011) gives updateFW 3, pinEnable 0,
            // limiterHW 1 and samplerateChange 2.
            features.pinEnable = (LockType)((data[offset] >> 2) & 0x3);
            features.limiterHW = (LockType)((data[offset] >> 4) & 0x3);
            features.samplerateChange = (LockType)((data[offset] >> 6) & 0x3);
            features.mixerConnection = (LockType)(data[offset + 1] & 0x3);
            features.xoOutConnection = (LockType)((data[offset + 1] >> 2) & 0x3);
            features.loadSavePreset = (LockType)((data[offset + 1] >> 4) & 0x3);
            features.saveFileSetup = (LockType)((data[offset + 1] >> 6) & 0x3);
            features.finalizeDSP = (LockType)(data[offset + 2] & 0x3);
            features.factoryRestore = (LockType)((data[offset + 2] >> 2) & 0x3);
            features.muteCh = (LockType)((data[offset + 2] >> 4) & 0x3);
            features.chanegLive = (LockType)((data[offset + 2] >> 6) & 0x3);
            features.ampliConfig = (LockType)(data[offset + 3] & 0x3);
            features.bypassLocked = (LockType)((data[offset + 3] >> 2) & 0x3);
            features.xoInConnection = (LockType)((data[offset + 3] >> 4) & 0x3);
            features.sourcesMan_create = (LockType)((data[offset + 3] >> 6) & 0x3);
            features.sourcesMan_pinassign = (LockType)((data[offset + 4]) & 0x3);
            features.speakerBlock = (LockType)((data[offset + 4] >> 2) & 0x3);
            features.splitOutConnection = (LockType)((data[offset + 4] >> 4) & 0x3);
            features.gpioConfig = (LockType)((data[offset + 4] >> 6) & 0x3);
            features.inCodec = (LockType)(data[offset + 5] & 0x3);
            features.outCodec = (LockType)((data[offset + 5] >> 2) & 0x3);
        }

        /// <summary>
        /// Unpacks 26 block locks from seven bytes starting at offset, in the same two-bit layout.
        /// Only the low four bits of the seventh byte are used, and data must hold at least offset
        /// + 7 bytes.
        /// </summary>
        public static void InitLockBlocksFromMemory(LockBlocks blocks, byte[] data, int offset)
        {
            blocks.eqin1 = (LockType)(data[offset] & 0x3);
            blocks.xover = (LockType)((data[offset] >> 2) & 0x3);
            blocks.eqout1 = (LockType)((data[offset] >> 4) & 0x3);
            blocks.eqout2 = (LockType)((data[offset] >> 6) & 0x3);
            blocks.delayin = (LockType)(data[offset + 1] & 0x3);
            blocks.gainin = (LockType)((data[offset + 1] >> 2) & 0x3);
            blocks.delayout = (LockType)((data[offset + 1] >> 4) & 0x3);
            blocks.gainout = (LockType)((data[offset + 1] >> 6) & 0x3);
            blocks.limiter = (LockType)(data[offset + 2] & 0x3);
            blocks.compressor = (LockType)((data[offset + 2] >> 2) & 0x3);
            blocks.firout = (LockType)((data[offset + 2] >> 4) & 0x3);
            blocks.mixer = (LockType)((data[offset + 2] >> 6) & 0x3);
            blocks.vbass = (LockType)(data[offset + 3] & 0x3);
            blocks.nmasking = (LockType)((data[offset + 3] >> 2) & 0x3);
            blocks.iir = (LockType)((data[offset + 3] >> 4) & 0x3);
            blocks.anc = (LockType)((data[offset + 3] >> 6) & 0x3);
            blocks.phaseinv = (LockType)(data[offset + 4] & 0x3);
            blocks.eqdyn = (LockType)((data[offset + 4] >> 2) & 0x3);
            blocks.speakerblock = (LockType)((data[offset + 4] >> 4) & 0x3);
            blocks.audio3D = (LockType)((data[offset + 4] >> 6) & 0x3);
            blocks.delayoverlay = (LockType)((data[offset + 5]) & 0x3);
            blocks.gainoverlay = (LockType)((data[offset + 5] >> 2) & 0x3);
            blocks.multilim = (LockType)((data[offset + 5] >> 4) & 0x3);
            blocks.firin = (LockType)((data[offset + 5] >> 6) & 0x3);
            blocks.eqin2 = (LockType)((data[offset + 6]) & 0x3);
            blocks.percept = (LockType)((data[offset + 6] >> 2) & 0x3);
        }

        /// <summary>
        /// Replaces a NaN or infinite val with def_val, logs the opcode and returns true when a
        /// replacement happened; finite values pass through unchanged.
        /// </summary>
        private static bool CheckDoubleData(ref double val, double def_val, int opcode)
        {
            bool e = false;
            if (double.IsNaN(val) || double.IsInfinity(val) ||
               double.IsNegativeInfinity(val) || double.IsPositiveInfinity(val))
            {
                val = def_val;
                e = true;
                OutDebugInvalidData(opcode);
            }
            return e;
        }

        /// <summary>
        /// Float counterpart of CheckDoubleData, with the same rule and return value.
        /// </summary>
        private static bool CheckFloatData(ref float val, float def_val, int opcode)
        {
            bool e = false;
            if (float.IsNaN(val) || float.IsInfinity(val) ||
               float.IsNegativeInfinity(val) || float.IsPositiveInfinity(val))
            {
                val = def_val;
                e = true;
                OutDebugInvalidData(opcode);
            }
            return e;
        }

        /// <summary>
        /// Clamps a negative val to 0 and logs it; returns true when it clamped.
        /// </summary>
        private static bool CheckSignedIntData(ref int val, int opcode)
        {
            bool e = false;
            if (val < 0)
            {
                val = 0;
                e = true;
                OutDebugInvalidData(opcode);
            }
            return e;
        }

        /// <summary>
        /// Maps the not-defined markers 0xFFFF and 0xFF in a library element to 0, field by field;
        /// other values are left as they are.
        /// </summary>
        private static void CheckLibrary_NOTDEF_Val(ref LibraryElemInfo elem)
        {
            if (elem.IDtype == (ushort)0xffff)
                elem.IDtype = 0;

            if (elem.ch == 0xff)
                elem.ch = 0;

            if (elem.idx == 0xff)
                elem.idx = 0;
        }

        /// <summary>
        /// Maps IDtype 0xFF to 0 first. With bWithMask, ch goes from -1 to 0 only when IDtype is 0,
        /// which after the first step includes an IDtype that was 0xFF. Without the mask, a ch of
        /// 0xFF becomes 0.
        /// </summary>
        private static void CheckLibrary_NOTDEF_Val(ref PinAuxInfo elem, bool bWithMask)
        {
            if (elem.IDtype == 0xff)
                elem.IDtype = 0;

            if (bWithMask)
            {
                if (elem.IDtype == 0x0 && elem.ch == -1)
                {
                    elem.ch = 0;
                }
            }
            else
            {
                if (elem.ch == 0xff)
                    elem.ch = 0;
            }
        }

        /// <summary>
        /// Writes a warning naming the opcode in at least two uppercase hex digits, such as 0x1F,
        /// to the log manager. It does nothing when LogManager.Instance is null.
        /// </summary>
        private static void OutDebugInvalidData(int opcode)
        {
            LogManager logmanager = LogManager.Instance;
            if (logmanager == null)
                return;

            string tmp_msg = "\nWARNING: Ripristinato dato invalido in [0x" + opcode.ToString("X2") + "]";

            logmanager.OutDebugString(tmp_msg, false);
        }

        #endregion
    }
}
