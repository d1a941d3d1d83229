/*
 * Decodes device acknowledgement buffers into caller-supplied structures: input-module and
 * output-module parameter snapshots, hardware preset selector positions, hardware preset block
 * usage masks, and the noise-masking real-time curve. Each parser first checks the leading opcode
 * byte or bytes. On a mismatch it returns Ackunknown and writes nothing. Otherwise it reads fields
 * at fixed offsets. In the two module parsers these offsets are relative to a base index that
 * depends on the firmware revision. The module parsers share the same codings: inverted enable
 * bits for bypass, a 192-centred half-step byte for gains, Q in tenths, and signed 16-bit delay
 * and frequency values.
 */
using System;
using System.Linq;
using static XF_CoreCommon.WCommon;
using EQFilterType = XF_CoreCommon.EQFilterType;
using EQType = XF_CoreCommon.EQType;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using XF_CoreCommon;
using XF_CoreShared;
using XF_DSPComponent;

namespace RenmeRel.Messages
{
    public partial class MsgParser
    {
        #region Parsing Message
        //=======================================================
        //Input module External Changes
        //=======================================================
        public static ErrorLog
        Parse_GetInModuleExternalChange(uint rev, FWType fw_type, byte[] ret_data, int len, ref ParseInMod_TmpData tmp_data, MixerMap xoinmap)
        {
            // Writes the decoded fields straight into tmp_data through the ref parameter. It also
            // writes into the caller's xoinmap. When the ack check passes, it returns Success even
            // if the EQ type was unknown or values were replaced.
            ErrorLog retError = ErrorLog.Success;

            // Byte 0 must be the secondary ack and byte 1 must be the input-module sub-opcode. If
            // either differs, the buffer is not decoded at all.
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                retError = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.EXTSERVER_ACK_INMODDATA)
            {
                retError = ErrorLog.Ackunknown;
            }
            else
            {
                // The payload starts at byte 13 in the newer layout and at byte 2 for revisions
                // before HLMSG. All later offsets are added to this base. Only the newer layout
                // carries the input channel number, in byte 6. Older layouts always fill row 0 of
                // the mixer maps.
                int index = 13;
                int inch = 0;
                if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                {
                    index = 2;
                }
                else
                {
                    inch = ret_data[6];
                }

                int band;
                // The mixer block has no bypass bit in this message, so it is always treated as
                // active.
                tmp_data.mixer.bBypass = false;

                // In the status byte at index, a set bit means the block is active, so bypass is
                // the inverted bit. Bit 0 is gain, bit 1 delay, bit 2 EQ and bit 4 ANC. Bit 3 is
                // mute and is not inverted.
                tmp_data.gain.bBypass = (((ret_data[index] >> 0) & 1) == 1) ? false : true;
                tmp_data.delay.bBypass = (((ret_data[index] >> 1) & 1) == 1) ? false : true;
                tmp_data.eq.bBypass = (((ret_data[index] >> 2) & 1) == 1) ? false : true;
                tmp_data.anc.bBypass = (((ret_data[index] >> 4) & 1) == 1) ? false : true;
                tmp_data.bMute = (((ret_data[index] >> 3) & 1) == 1) ? true : false;

                tmp_data.gain.bUse = true;
                // Gain byte coding: subtract 192 and halve. A byte of 192 gives 0.0, 212 gives
                // 10.0 and 171 gives -10.5. Bit 0 of index+1 is the phase-invert flag. The top
                // three bits of the same byte carry the EQ type.
                tmp_data.gain.param.gain = (double)(ret_data[index + 2] - (192)) / 2.0f;
                tmp_data.gain.param.bPhaseInv = (((ret_data[index + 1] >> 0) & 1) == 1) ? true : false;

                tmp_data.delay.bUse = true;
                // The delay is a signed 16-bit value at index+3 and index+4, in host byte order,
                // divided by 100000. For example, 500 becomes 0.005.
                Int16 tmpD = BitConverter.ToInt16(ret_data, index + 3);
                tmp_data.delay.param.delay_time = (double)tmpD / (10000.0f * 10.0f);

                CheckDoubleData(ref tmp_data.gain.param.gain, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                CheckDoubleData(ref tmp_data.delay.param.delay_time, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);

                tmp_data.eq.bUse = true;

                /*0: GEQ30, 1: PEQ5.2 2: PEQ10*/
                byte eq_type = (byte)((ret_data[index + 1] >> 5) & 0x7);

                switch (eq_type)
                {
                    case 0:
                        {
                            tmp_data.eq.param.curr_eq = EQType.GEQ30;
                            break;
                        }
                    case 1:
                        {
                            tmp_data.eq.param.curr_eq = EQType.PEQ5p2;
                            break;
                        }
                    case 2:
                        {
                            tmp_data.eq.param.curr_eq = EQType.PEQ10;
                            break;
                        }
                    default:
                        {
                            tmp_data.eq.param.curr_eq = EQType.Unknown;
                            break;
                        }
                }
                if (tmp_data.eq.param.curr_eq >= EQType.EnumLast)
                {
                    tmp_data.eq.param.curr_eq = EQType.Unknown;
                    // This reports under the input-module get-data opcode rather than the
                    // external-change ack opcode used everywhere else in this method.
                    OutDebugInvalidData(DevOpcode.INMOD_GET_DATA);
                }


                // Only the band array that matches curr_eq is filled. For Unknown, every EQ band
                // in tmp_data keeps its previous contents.
                if (tmp_data.eq.param.curr_eq == EQType.GEQ30)
                {
                    for (band = 0; band < CommonDef.NUMBAND_GEQ30; band++)
                    {
                        // GEQ band gains are one byte per band starting at index+73. They use the
                        // same 192-centred half-step coding as the module gain.
                        tmp_data.eq.param.geq30[band].gain = ((float)(ret_data[index + 73 + band] - (192))) / 2;
                        CheckFloatData(ref tmp_data.eq.param.geq30[band].gain, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                    }
                }
                else if (tmp_data.eq.param.curr_eq == EQType.PEQ5p2)
                {
                    // PEQ layout relative to index: enable bits at +69 (bit n is band n), gain at
                    // +73+band, type in the low six bits of +103+band, Q at +133+band, and
                    // frequency as a signed 16-bit value at +163+2·band. For band 2 in the newer
                    // layout, the type is byte 118, Q is byte 148 (25 gives 2.5) and frequency is
                    // bytes 180–181.
                    EQProt prot = EQProt.Unknown;
                    for (band = 0; band < CommonDef.NUMBAND_PEQ5; band++)
                    {
                        tmp_data.eq.param.peq5[band].enable = (((ret_data[index + 69] >> band) & 0x1) == 1) ? true : false;
                        tmp_data.eq.param.peq5[band].type = (EQFilterType)(ret_data[index + 103 + band] & 0x3F);

                        // For the six Chebyshev type-1 filter types, the gain byte is not applied.
                        // The band keeps whatever gain tmp_data already held.
                        if (tmp_data.eq.param.peq5[band].type != EQFilterType.Bell_Cheb1
                            && tmp_data.eq.param.peq5[band].type != EQFilterType.LowPass_Cheb1_6dB
                            && tmp_data.eq.param.peq5[band].type != EQFilterType.HighPass_Cheb1_6dB
                            && tmp_data.eq.param.peq5[band].type != EQFilterType.LowPass_Cheb1_12dB
                            && tmp_data.eq.param.peq5[band].type != EQFilterType.HighPass_Cheb1_12dB
                            && tmp_data.eq.param.peq5[band].type != EQFilterType.BandPass_Cheb1)
                        {
                            tmp_data.eq.param.peq5[band].gain = ((float)((ret_data[index + 73 + band] - (192)))) / 2;
                        }

                        tmp_data.eq.param.peq5[band].Q = (float)(ret_data[index + 133 + band]) / 10.0f;

                        tmpD = BitConverter.ToInt16(ret_data, index + 163 + band * 2);
                        // The frequency is stored unscaled. A raw value of 1000 becomes 1000.
                        tmp_data.eq.param.peq5[band].freq = tmpD;

                        // The prototype comes from the first band whose raw type gives a
                        // non-Unknown prototype. It is taken before the out-of-range type
                        // replacement further down.
                        if (prot == EQProt.Unknown)
                        {
                            prot = Utility.GetPrototypeFromType(tmp_data.eq.param.peq5[band].type);
                        }
                    }

                    for (band = 0; band < CommonDef.NUMBAND_PEQ5; band++)
                    {
                        // Every band, enabled or not, gets the same prototype. If no band produced
                        // one, all of them get Unknown.
                        tmp_data.eq.param.peq5[band].prot = prot;
                    }


                    for (band = 0; band < CommonDef.NUMBAND_PEQ5; band++)
                    {
                        // Six type bits allow values up to 63, so anything at or past the enum end
                        // is replaced by Bell_Buttw and reported. Ripple is never read from the
                        // message; it is only passed to the check.
                        if (tmp_data.eq.param.peq5[band].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eq.param.peq5[band].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.EXTSERVER_ACK_INMODDATA);
                        }
                        CheckFloatData(ref tmp_data.eq.param.peq5[band].gain, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq5[band].Q, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq5[band].freq, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq5[band].ripple, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                    }
                }
                else if (tmp_data.eq.param.curr_eq == EQType.PEQ10)
                {
                    // Same offsets as the PEQ5 branch, except that the enable bits span more than
                    // one byte. band/8 picks the byte after +69 and band%8 picks the bit, so band
                    // 9 is bit 1 of index+70.
                    EQProt prot = EQProt.Unknown;
                    for (band = 0; band < CommonDef.NUMBAND_PEQ10; band++)
                    {
                        int grpIndex = band / 8;
                        int grpBand = band % 8;
                        tmp_data.eq.param.peq10[band].enable = (((ret_data[index + 69 + grpIndex] >> grpBand) & 0x1) == 1) ? true : false;
                        tmp_data.eq.param.peq10[band].type = (EQFilterType)(ret_data[index + 103 + band] & 0x3F);

                        if (tmp_data.eq.param.peq10[band].type != EQFilterType.Bell_Cheb1
                            && tmp_data.eq.param.peq10[band].type != EQFilterType.LowPass_Cheb1_6dB
                            && tmp_data.eq.param.peq10[band].type != EQFilterType.HighPass_Cheb1_6dB
                            && tmp_data.eq.param.peq10[band].type != EQFilterType.LowPass_Cheb1_12dB
                            && tmp_data.eq.param.peq10[band].type != EQFilterType.HighPass_Cheb1_12dB
                            && tmp_data.eq.param.peq10[band].type != EQFilterType.BandPass_Cheb1)
                        {
                            tmp_data.eq.param.peq10[band].gain = (float)(ret_data[index + 73 + band] - 192) / 2;
                        }

                        tmp_data.eq.param.peq10[band].Q = (float)(ret_data[index + 133 + band]) / 10.0f;

                        tmpD = BitConverter.ToInt16(ret_data, index + 163 + band * 2);
                        tmp_data.eq.param.peq10[band].freq = tmpD;

                        if (prot == EQProt.Unknown)
                        {
                            prot = Utility.GetPrototypeFromType(tmp_data.eq.param.peq10[band].type);
                        }
                    }

                    for (band = 0; band < CommonDef.NUMBAND_PEQ10; band++)
                    {
                        tmp_data.eq.param.peq10[band].prot = prot;
                    }


                    for (band = 0; band < CommonDef.NUMBAND_PEQ10; band++)
                    {
                        if (tmp_data.eq.param.peq10[band].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eq.param.peq10[band].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.EXTSERVER_ACK_INMODDATA);
                        }
                        CheckFloatData(ref tmp_data.eq.param.peq10[band].gain, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq10[band].Q, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq10[band].freq, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                        CheckFloatData(ref tmp_data.eq.param.peq10[band].ripple, 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                    }
                }

                tmp_data.mixer.bUse = true;
                // Sets the number of mixer bytes per row: 8, 16 or 32 depending on firmware
                // revision.
                var size = 32;
                // Only the first matching revision check applies, so the older revision is
                // tested first.
                if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                {
                    size = 8;
                }
                else if (rev < CommonDef.GetFWRevChange(RevChange._32CHANNEL))
                {
                    size = 16;
                }
                // The mixer map is flat. Row inch starts at inch·NUMCHDSP_MAX, and the count is
                // clamped to the elements left after that start. If the start lies past the end,
                // the count is zero or negative and the loop does nothing. Mixer bytes begin at
                // index+5 and are halved, so 200 becomes 100.0.
                band = Math.Min(size, tmp_data.mixer.param.map.mixer_val.Length - inch * CommonDef.NUMCHDSP_MAX);
                for (int i = 0; i < band; i++)
                {
                    tmp_data.mixer.param.map.mixer_val[inch * CommonDef.NUMCHDSP_MAX + i] = ((double)ret_data[index + 5 + i]) / 2;
                    CheckDoubleData(ref tmp_data.mixer.param.map.mixer_val[inch * CommonDef.NUMCHDSP_MAX + i], 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                }

                /*xover mixer*/
                band = Math.Min(size, xoinmap.mixer_val.Length - inch * CommonDef.NUMCHDSP_MAX);
                for (int i = 0; i < band; i++)
                {
                    xoinmap.mixer_val[inch * CommonDef.NUMCHDSP_MAX + i] = ((double)ret_data[index + 37 + i]) / 2;
                    CheckDoubleData(ref xoinmap.mixer_val[inch * CommonDef.NUMCHDSP_MAX + i], 0.0f, DevOpcode.EXTSERVER_ACK_INMODDATA);
                }

                // Only NMA firmware marks the noise-masking block used. Its active flag is bit 7
                // of the status byte, inverted into bypass.
                if (fw_type == FWType.NMA)
                {
                    tmp_data.nmask.bUse = true;
                    tmp_data.nmask.bBypass = (((ret_data[index] >> 7) & 1) == 1) ? false : true;
                }

                // For ANC firmware, bypass is decoded again from bit 4 and mute 1 from bit 5. From
                // the SPLITANCMUTE revision on, mute 2 has its own bit 6. Older firmware mirrors
                // mute 1 into it.
                if (fw_type == FWType.ANC)
                {
                    tmp_data.anc.bUse = true;
                    tmp_data.anc.bBypass = (((ret_data[index] >> 4) & 1) == 1) ? false : true;
                    tmp_data.anc.param.bMute1 = (((ret_data[index] >> 5) & 1) == 1) ? true : false;
                    if (rev >= CommonDef.GetFWRevChange(RevChange.SPLITANCMUTE))
                    {
                        tmp_data.anc.param.bMute2 = (((ret_data[index] >> 6) & 1) == 1) ? true : false;
                    }
                    else
                    {
                        tmp_data.anc.param.bMute2 = tmp_data.anc.param.bMute1;
                    }
                }

                // Audio3D data needs both the Audio3D firmware type and the AUDIO3D_3RDPART
                // revision. Byte index+227 holds the inverted active flag in bit 3 and the upmixer
                // type in bits 4–7. The next two bytes are converted to angle and speed by
                // DSPWrapper.Instance. The random upmixer reuses the circular speed.
                if (rev >= CommonDef.GetFWRevChange(RevChange.AUDIO3D_3RDPART) && fw_type == FWType.Audio3D)
                {
                    tmp_data.audio3D.bUse = true;
                    tmp_data.audio3D.bBypass = (((ret_data[index + 227] >> 3) & 1) == 1) ? false : true;
                    tmp_data.audio3D.param.upmixer.type = (UpmixerType)((ret_data[index + 227] >> 4) & 0xF);
                    tmp_data.audio3D.param.upmixer.fixedupmix.angle = DSPWrapper.Instance.ConvertUpmixerAngle(ret_data[index + 228]);
                    tmp_data.audio3D.param.upmixer.circular.speed = DSPWrapper.Instance.ConvertUpmixerSpeed(ret_data[index + 229]);
                    tmp_data.audio3D.param.upmixer.random.speed = tmp_data.audio3D.param.upmixer.circular.speed;
                }
            }


            // The return value reflects only the two header checks.
            return retError;
        }
        //=======================================================
        //Output module External Changes
        //=======================================================
        public static ErrorLog
        Parse_GetOutModuleExternalChange(uint rev, byte[] ret_data, int len, ref ParseOutMod_TmpData tmp_data)
        {
            // Uses the same two-byte header check as the input parser, with the output-module
            // sub-opcode. It fills tmp_data in place. There is no channel number and no mixer
            // data.
            ErrorLog retError = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                retError = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.EXTSERVER_ACK_OUTMODDATA)
            {
                retError = ErrorLog.Ackunknown;
            }
            else
            {
                // Same revision-dependent base as the input parser: 13 normally, 2 before HLMSG.
                int index = 13;
                if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                {
                    index = 2;
                }

                // Status bits: 0 gain, 1 delay, 2 EQ 1, 3 EQ 2, 4 limiter, 5 multiband limiter,
                // each inverted into bypass. Bit 7 is mute and is not inverted. Bit 6 is not read.
                // EQ 2 gets only its bypass flag.
                tmp_data.gain.bBypass = (((ret_data[index] >> 0) & 1) == 1) ? false : true;
                tmp_data.delay.bBypass = (((ret_data[index] >> 1) & 1) == 1) ? false : true;
                tmp_data.eqout1.bBypass = (((ret_data[index] >> 2) & 1) == 1) ? false : true;
                tmp_data.eqout2.bBypass = (((ret_data[index] >> 3) & 1) == 1) ? false : true;
                tmp_data.limiter.bBypass = (((ret_data[index] >> 4) & 1) == 1) ? false : true;
                tmp_data.multilim.bBypass = (((ret_data[index] >> 5) & 1) == 1) ? false : true;
                tmp_data.bMute = (((ret_data[index] >> 7) & 1) == 1) ? true : false;

                tmp_data.eqout1.bUse = true;
                // The EQ type bits are the same as in the input message. Unlike the input parser,
                // there is no check against EQType.EnumLast here.
                switch ((byte)((ret_data[index + 1] >> 5) & 0x7))
                {
                    case 0:
                        {
                            tmp_data.eqout1.param.curr_eq = EQType.GEQ30;
                            break;
                        }
                    case 1:
                        {
                            tmp_data.eqout1.param.curr_eq = EQType.PEQ5p2;
                            break;
                        }
                    case 2:
                        {
                            tmp_data.eqout1.param.curr_eq = EQType.PEQ10;
                            break;
                        }
                    default:
                        {
                            tmp_data.eqout1.param.curr_eq = EQType.Unknown;
                            break;
                        }
                }

                // The output layout is packed tighter than the input one. Gains start at +9,
                // enable bits at +5, types at +39, Q at +69 and frequencies at +99+2·band. For
                // PEQ5 band 3 that is gain +12, type +42, Q +72 and frequency +105..+106.
                if (tmp_data.eqout1.param.curr_eq == EQType.GEQ30)
                {
                    for (int band = 0; band < CommonDef.NUMBAND_GEQ30; band++)
                    {
                        // All gains are decoded first, then checked in a separate loop. Checking
                        // happens only after every band is written.
                        tmp_data.eqout1.param.geq30[band].gain = ((float)(ret_data[index + 9 + band] - (192))) / 2;
                    }

                    for (int band = 0; band < CommonDef.NUMBAND_GEQ30; band++)
                    {
                        CheckFloatData(ref tmp_data.eqout1.param.geq30[band].gain, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                    }
                }
                else if (tmp_data.eqout1.param.curr_eq == EQType.PEQ5p2)
                {
                    EQProt prot = EQProt.Unknown;
                    for (int band = 0; band < CommonDef.NUMBAND_PEQ5; band++)
                    {
                        tmp_data.eqout1.param.peq5[band].enable = (((ret_data[index + 5] >> band) & 0x1) == 1) ? true : false;
                        tmp_data.eqout1.param.peq5[band].type = (EQFilterType)(ret_data[index + 39 + band] & 0x3F);

                        if (tmp_data.eqout1.param.peq5[band].type != EQFilterType.Bell_Cheb1
                            && tmp_data.eqout1.param.peq5[band].type != EQFilterType.LowPass_Cheb1_6dB
                            && tmp_data.eqout1.param.peq5[band].type != EQFilterType.HighPass_Cheb1_6dB
                            && tmp_data.eqout1.param.peq5[band].type != EQFilterType.LowPass_Cheb1_12dB
                            && tmp_data.eqout1.param.peq5[band].type != EQFilterType.HighPass_Cheb1_12dB
                            && tmp_data.eqout1.param.peq5[band].type != EQFilterType.BandPass_Cheb1)
                        {
                            // As in the input parser, the six Chebyshev type-1 types keep their
                            // previous gain.
                            tmp_data.eqout1.param.peq5[band].gain = (float)(ret_data[index + 9 + band] - 192) / 2.0f;
                        }

                        tmp_data.eqout1.param.peq5[band].Q = (float)(ret_data[index + 69 + band]) / 10.0f;

                        Int16 tmpD = BitConverter.ToInt16(ret_data, index + 99 + band * 2);
                        tmp_data.eqout1.param.peq5[band].freq = tmpD;

                        if (prot == EQProt.Unknown)
                        {
                            // The prototype is again the first non-Unknown one found from the raw
                            // types, and it is applied to all bands below.
                            prot = Utility.GetPrototypeFromType(tmp_data.eqout1.param.peq5[band].type);
                        }
                    }

                    for (int band = 0; band < CommonDef.NUMBAND_PEQ5; band++)
                    {
                        tmp_data.eqout1.param.peq5[band].prot = prot;
                    }

                    for (int band = 0; band < CommonDef.NUMBAND_PEQ5; band++)
                    {
                        // Types at or past the enum end become Bell_Buttw and are reported under
                        // the output ack opcode.
                        if (tmp_data.eqout1.param.peq5[band].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eqout1.param.peq5[band].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                        }

                        CheckFloatData(ref tmp_data.eqout1.param.peq5[band].gain, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                        CheckFloatData(ref tmp_data.eqout1.param.peq5[band].Q, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                        CheckFloatData(ref tmp_data.eqout1.param.peq5[band].freq, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                        CheckFloatData(ref tmp_data.eqout1.param.peq5[band].ripple, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                    }
                }
                else if (tmp_data.eqout1.param.curr_eq == EQType.PEQ10)
                {
                    EQProt prot = EQProt.Unknown;
                    for (int band = 0; band < CommonDef.NUMBAND_PEQ10; band++)
                    {
                        int grpIndex = band / 8;
                        int grpBand = band % 8;

                        // The enable bits are grouped eight per byte from index+5. For example,
                        // band 12 is bit 4 of index+6.
                        tmp_data.eqout1.param.peq10[band].enable = (((ret_data[index + 5 + grpIndex] >> grpBand) & 0x1) == 1) ? true : false;
                        tmp_data.eqout1.param.peq10[band].type = (EQFilterType)(ret_data[index + 39 + band] & 0x3F);

                        if (tmp_data.eqout1.param.peq10[band].type != EQFilterType.Bell_Cheb1
                            && tmp_data.eqout1.param.peq10[band].type != EQFilterType.LowPass_Cheb1_6dB
                            && tmp_data.eqout1.param.peq10[band].type != EQFilterType.HighPass_Cheb1_6dB
                            && tmp_data.eqout1.param.peq10[band].type != EQFilterType.LowPass_Cheb1_12dB
                            && tmp_data.eqout1.param.peq10[band].type != EQFilterType.HighPass_Cheb1_12dB
                            && tmp_data.eqout1.param.peq10[band].type != EQFilterType.BandPass_Cheb1)
                        {
                            tmp_data.eqout1.param.peq10[band].gain = (float)(ret_data[index + 9 + band] - 192) / 2.0f;
                        }

                        tmp_data.eqout1.param.peq10[band].Q = (float)(ret_data[index + 69 + band]) / 10.0f;

                        Int16 tmpD = BitConverter.ToInt16(ret_data, index + 99 + band * 2);
                        tmp_data.eqout1.param.peq10[band].freq = tmpD;

                        if (prot == EQProt.Unknown)
                        {
                            prot = Utility.GetPrototypeFromType(tmp_data.eqout1.param.peq10[band].type);
                        }
                    }

                    for (int band = 0; band < CommonDef.NUMBAND_PEQ10; band++)
                    {
                        tmp_data.eqout1.param.peq10[band].prot = prot;
                    }

                    for (int band = 0; band < CommonDef.NUMBAND_PEQ10; band++)
                    {
                        if (tmp_data.eqout1.param.peq10[band].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            tmp_data.eqout1.param.peq10[band].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                        }
                        CheckFloatData(ref tmp_data.eqout1.param.peq10[band].gain, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                        CheckFloatData(ref tmp_data.eqout1.param.peq10[band].Q, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                        CheckFloatData(ref tmp_data.eqout1.param.peq10[band].freq, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                        CheckFloatData(ref tmp_data.eqout1.param.peq10[band].ripple, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                    }
                }

                // The limiter is marked used, but none of its parameters are carried in this
                // message.
                tmp_data.limiter.bUse = true;

                tmp_data.gain.bUse = true;
                // Gain, phase and delay use the same offsets and codings as in the input message.
                // Here they are decoded after the EQ rather than before it.
                tmp_data.gain.param.gain = (double)(ret_data[index + 2] - (192)) / 2.0f;
                tmp_data.gain.param.bPhaseInv = (((ret_data[index + 1] >> 0) & 1) == 1) ? true : false;

                tmp_data.delay.bUse = true;
                Int16 tmp = BitConverter.ToInt16(ret_data, index + 3);
                tmp_data.delay.param.delay_time = (double)(tmp) / (10000.0f * 10.0f);

                CheckDoubleData(ref tmp_data.gain.param.gain, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
                CheckDoubleData(ref tmp_data.delay.param.delay_time, 0.0f, DevOpcode.EXTSERVER_ACK_OUTMODDATA);
            }


            // Success means only that both header bytes matched.
            return retError;
        }

        //HW preset
        public static ErrorLog
       Parse_GetCurrSelHWPreset(byte[] ret_data, int len, ExternalHWControl info)
        {
            // Writes into the info object passed by the caller. The header is the secondary ack
            // followed by the current-selection sub-opcode.
            ErrorLog retError = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                retError = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.PRESETHW_ACK_CURRSEL)
            {
                retError = ErrorLog.Ackunknown;
            }
            else
            {

                // 2~10 num_pos, 10~17 curr_position
                for (int i = 0; i < 8; i++)
                {
                    // There are eight selectors. Selector i reads its position count from byte 2+i
                    // and its current position from byte 10+i.
                    info.num_pos[i] = ret_data[2 + i];
                    info.curr_pos[i] = ret_data[10 + i];

                    if (info.curr_pos[i] < 0)
                    {
                        info.curr_pos[i] = 0;
                    }

                    // A current position at or past the count is clamped to the last position. For
                    // example, a count of 4 with a position of 6 gives 3.
                    if (info.curr_pos[i] >= info.num_pos[i])
                    {
                        info.curr_pos[i] = info.num_pos[i] - 1;
                    }
                }

                // The validity check runs once, after all eight selectors are filled.
                info.CheckIsValid();
            }


            return retError;
        }

        public static ErrorLog
        Parse_GetBlockInfoHWPreset(uint rev, byte[] ret_data, int len, ExternalHWControl info)
        {
            // Copies usage masks from fixed 32-byte blocks at absolute offsets, not shifted by
            // revision. The blocks are firin at 2, eqin at 34, eqout1 at 66, delayout at 98,
            // gainin at 130 and xover at 162. Each copy stops at 32 or at the array length,
            // whichever is smaller, so extra elements keep their old values.
            ErrorLog retError = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                retError = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.PRESETHW_ACK_BLOCKINFO)
            {
                retError = ErrorLog.Ackunknown;
            }
            else
            {
                int index;
                for (int i = 0; i < Math.Min(32, info.used_mask.firin.Length); i++)
                {
                    index = i;
                    info.used_mask.firin[index] = ret_data[2 + i];
                }

                for (int i = 0; i < Math.Min(32, info.used_mask.eqin.Length); i++)
                {
                    index = i;
                    info.used_mask.eqin[index] = ret_data[34 + i];
                }

                for (int i = 0; i < Math.Min(32, info.used_mask.eqout1.Length); i++)
                {
                    index = i;
                    info.used_mask.eqout1[index] = ret_data[66 + i];
                }

                for (int i = 0; i < Math.Min(32, info.used_mask.delayout.Length); i++)
                {
                    index = i;
                    info.used_mask.delayout[index] = ret_data[98 + i];
                }

                // The crossover block is read only from the XOVER_HWPRESET revision on. Earlier
                // firmware leaves xover untouched.
                if (rev >= CommonDef.GetFWRevChange(RevChange.XOVER_HWPRESET))
                {
                    for (int i = 0; i < Math.Min(32, info.used_mask.xover.Length); i++)
                    {
                        index = i;
                        info.used_mask.xover[index] = ret_data[162 + i];
                    }
                }

                // The input-gain block is read only from the GAININ_HWPRESET revision on. The
                // order of the two blocks does not matter because they fill separate arrays.
                if (rev >= CommonDef.GetFWRevChange(RevChange.GAININ_HWPRESET))
                {
                    for (int i = 0; i < Math.Min(32, info.used_mask.gainin.Length); i++)
                    {
                        index = i;
                        info.used_mask.gainin[index] = ret_data[130 + i];
                    }
                }
            }


            return retError;
        }

        public static ErrorLog
        Parse_GetNoiseMaskingRealTimeCurve(byte[] ret_data, int len, double[] curve)
        {
            // Unlike the other parsers, this message has a single header byte. The curve is
            // BARKCURVE_LEN four-byte floats starting at byte 1, read in host byte order and
            // widened to double.
            ErrorLog retError = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.INMOD_ACK_NMRTCURVE)
            {
                retError = ErrorLog.Ackunknown;
            }
            else
            {
                for (int i = 0; i < CommonDef.BARKCURVE_LEN; i++)
                {
                    // Element i occupies bytes 1+4i to 4+4i, so element 3 is bytes 13–16. The
                    // caller's curve array must hold at least BARKCURVE_LEN values.
                    var tmp_f = BitConverter.ToSingle(ret_data, 1 + i * 4);
                    curve[i] = (double)tmp_f;
                }
            }


            // Ackunknown is returned only when the first byte is not the curve ack.
            return retError;
        }
        #endregion
    }
}
