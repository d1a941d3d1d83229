/*
 * Turns device acknowledgement packets into parameter objects: standard EQ settings, custom EQ
 * filter coefficients, and live-memory status. Each parser first checks the opcode in byte 0. It
 * then compares the channel and level fields in the packet with what the caller asked for. Where
 * the firmware revision is below the PERCEPTBLOCKwFIR change, the header is shorter and the flag
 * bits sit in other places, so the layout is chosen by comparing rev. Results go back through ref
 * parameters, and the ErrorLog return reports an unknown ack, a mismatch, or invalid data. Fields
 * that fail a check are flagged, and parsing carries on rather than stopping.
 */
using System;

using System.Linq;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using EQFilterType = XF_CoreCommon.EQFilterType;
using EQType = XF_CoreCommon.EQType;
using ErrorLog = XF_CoreCommon.ErrorLog;
using PerceptFilterType = XF_CoreCommon.PerceptFilterType;

using XF_CoreShared;

namespace RenmeRel.Messages
{
    public partial class MsgParser
    {
#region -- EQ get

        /// <summary>
        /// Decodes an EQ ack into a temporary EQChannelParams, then copies it into param_in or
        /// param_out, depending on the tap bit in the packet. rev selects the header layout. lv is
        /// checked only on the newer layout. bBypass is written before the band data is parsed, so
        /// it is set even when the packet later proves invalid. A channel or level mismatch returns
        /// early, leaving both parameter objects untouched.
        /// </summary>
        public static ErrorLog Parse_GetEQParams(uint rev, int lv, int ch, int SR
            , Byte[] ret_data, int len
            , ref EQChannelParams param_in
            , ref EQChannelParams param_out
            , ref bool bBypass
            )
        {
            // A mismatch error set here survives the exit label, because bInvalidData is still
            // false whenever a goto is taken; only a full parse can replace Success with
            // Invaliddata.
            ErrorLog err = ErrorLog.Success;
            // Collects every bad field instead of aborting, so the whole packet is still decoded
            // and copied; it is turned into the return code only at EXIT_GETEQ.
            bool bInvalidData = false;

            // Chooses which destination receives the decoded values; it switches to TAP_OUT only
            // when the tap bit in the header is set.
            int iWho = (int)ETap.TAP_IN;

            // The custom layout is not parsed here; it is reported as GetParamsIsEQCustom, and
            // that packet form is decoded by Parse_GetEQParamsCustom.
            if(ret_data[0] == DevOpcode.IOMOD_ACK_EQCUSTOM)
            {
                err = ErrorLog.GetParamsIsEQCustom;
            }
            else if(ret_data[0] != DevOpcode.IOMOD_ACK_EQ)
            {
                err = ErrorLog.Ackunknown;
            }
            else
            {
                // iRef is the offset of the EQ type/flags byte, and every later field is relative
                // to it: iRef+1 enable bits, iRef+5 per-band types, iRef+35 gains/angles, iRef+155
                // Q, iRef+275 frequency, iRef+395 speaker frequency, iRef+399 speaker Q, iRef+403
                // ripple. On the older layout the first gain is at 3+35=38; on the newer one it is
                // at 48.
                int iRef = 13;

                // Older layout: byte 1 holds the channel and byte 2 holds the flags (bit 7 tap,
                // bit 0 active).
                if(rev < CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR))
                {
                    iRef = 3;

                    // ch
                    if(ret_data[1] != ch)
                    {
                        // goto skips all parsing and copying, so the caller's objects keep their
                        // previous contents.
                        err = ErrorLog.GetparamsChmismatch;
                        goto EXIT_GETEQ;
                    }

                    // Bit 7 of the flag byte selects the output tap.
                    int iEq = (int)(ret_data[2] >> 7) & 1;
                    if(iEq == 1)
                    {
                        iWho = (int)ETap.TAP_OUT;
                    }

                    // Bit 0 set means the EQ is active, so bypass is its inverse. For example,
                    // flag byte 0x81 gives TAP_OUT with bypass false, and 0x80 gives TAP_OUT with
                    // bypass true.
                    Int16 iByPass = (Int16)((ret_data[2] & 1) == 1 ? 0 : 1);
                    bBypass = iByPass == 1;
                }
                else
                {
                    // ch
                    if(System.BitConverter.ToInt16(ret_data, 7) != ch)
                    {
                        // Newer layout: the channel is a 16-bit value at bytes 7–8, read with
                        // BitConverter in the platform's byte order. The level is in byte 9, the
                        // tap bit is bit 7 of byte 10, and the bypass bit is in byte 13.
                        err = ErrorLog.GetparamsChmismatch;
                        goto EXIT_GETEQ;
                    }

                    // lv
                    if(ret_data[9] != lv)
                    {
                        err = ErrorLog.GetParamsLVMismatch;
                        goto EXIT_GETEQ;
                    }

                    // Byte 13 is also iRef on this layout, so the same byte carries the EQ type in
                    // bits 0–2, the v15b flags in bits 6–7, and the active flag in bit 3; a set
                    // bit 3 means not bypassed.
                    bBypass = ((ret_data[13] >> 3) & 1) == 1 ? false : true;

                    int iEq = (int)(ret_data[10] >> 7) & 1;
                    if(iEq == 1)
                    {
                        iWho = (int)ETap.TAP_OUT;
                    }
                }


                // curr_eq type

                EQType curr_eq = EQType.Unknown;
                // Only the low three bits choose the EQ kind; values 5–7 fall to the default case
                // and mark the packet invalid.
                Byte eqType = (Byte)((ret_data[iRef]) & 7);
                switch(eqType)
                {
                    case 0:
                        curr_eq = EQType.GEQ30;
                        break;
                    case 1:
                        curr_eq = EQType.PEQ5p2;
                        break;
                    case 2:
                        curr_eq = EQType.PEQ10;
                        break;
                    case 3:
                        curr_eq = EQType.PhEQ;
                        break;
                    case 4:
                        curr_eq = EQType.PEQ10_v15b;
                        break;
                    default:
                        curr_eq = EQType.Unknown;
                        bInvalidData = true;
                        break;
                }

                // Extra guard on the decoded kind: anything at or past EnumLast is reset to
                // Unknown, logged, and flagged.
                if(curr_eq >= EQType.EnumLast)
                {
                    curr_eq = EQType.Unknown;
                    OutDebugInvalidData(DevOpcode.IOMOD_GET_EQ);
                    bInvalidData = true;
                }

                // Values are gathered in this local object and copied to the caller only after
                // every field and the global settings have been read.
                EQChannelParams EQ_GetVal = new EQChannelParams(SR, curr_eq);


                // Bits 6 and 7 of the type byte are stored here as v15b enables; the same two bits
                // are read again below as the global prototype value.
                EQ_GetVal.bEnable_peq10_v15b = ((ret_data[iRef] >> 6) & 1) == 1 ? true : false;
                EQ_GetVal.bEnable_pheq_v15b = ((ret_data[iRef] >> 7) & 1) == 1 ? true : false;


                // eq semiparams
                float tempF;
                // Holds the global ripple in dB, read from iRef+403 after the band loops.
                float tempRipple;
                if(EQ_GetVal.curr_eq == EQType.GEQ30)
                {
                    // gain
                    for(int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                    {

                        // Gains arrive as linear float32 values, 4 bytes per band, and are
                        // converted to dB with 20·log10. For example, 2.0 gives about 6.02 dB and
                        // 1.0 gives 0 dB. A 0 gives negative infinity and a negative value gives
                        // NaN, and both then reach CheckFloatData below.
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 35 + i * 4);
                        EQ_GetVal.geq30[i].gain = (float)(20d * Math.Log10(tempF));
                    }

                    for(int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                    {
                        // Each gain is passed by reference with 0 as the fallback; any true result
                        // marks the whole packet invalid.
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.geq30[i].gain, 0, DevOpcode.IOMOD_GET_EQ);
                    }
                }
                else if(EQ_GetVal.curr_eq == EQType.PEQ5p2)
                {
                    // tempR starts at 1.0 and keeps that value unless some band is a Chebyshev
                    // type. For those bands the gain slot carries ripple instead of gain, and the
                    // last such band decides the shared value.
                    float tempR = 1.0f;
                    // EQProt.ignore marks the prototype as not yet known; the loop fills it from
                    // the first band whose type maps to something other than ignore.
                    EQProt EQProt_temp = EQProt.ignore;
                    for(int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                    {
                        // prototype

                        EQ_GetVal.peq5[i].enable = ((ret_data[iRef + 1] >> i) & 1) == 1 ? true : false;
                        // One byte per band; only the low 6 bits are the filter type, so values
                        // beyond the defined enum are possible and are checked after the loop.
                        EQ_GetVal.peq5[i].type = (EQFilterType)(ret_data[iRef + 5 + i] & 0x3f);

                        //gain
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 35 + i * 4);
                        // For Chebyshev types the linear value in the gain slot is taken as
                        // ripple, and the band's gain field is left at whatever the constructor
                        // set.
                        if(EQ_GetVal.peq5[i].type == EQFilterType.Bell_Cheb1
                           || EQ_GetVal.peq5[i].type == EQFilterType.LowPass_Cheb1_6dB
                           || EQ_GetVal.peq5[i].type == EQFilterType.HighPass_Cheb1_6dB
                           || EQ_GetVal.peq5[i].type == EQFilterType.LowPass_Cheb1_12dB
                           || EQ_GetVal.peq5[i].type == EQFilterType.HighPass_Cheb1_12dB
                           || EQ_GetVal.peq5[i].type == EQFilterType.BandPass_Cheb1
                           )
                        {
                            tempR = (float)(20d * Math.Log10(tempF));
                        }
                        else
                        {
                            EQ_GetVal.peq5[i].gain = (float)(20d * Math.Log10(tempF));
                        }

                        // Q
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 155 + i * 4);
                        // Q and frequency are raw float32 values with no conversion. For example,
                        // band 2 on the older layout reads Q at 3+155+8=166 and frequency at
                        // 3+275+8=286.
                        EQ_GetVal.peq5[i].Q = tempF;

                        // freq
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 275 + i * 4);
                        EQ_GetVal.peq5[i].freq = tempF;

                        // system setting
                        if(EQProt_temp == EQProt.ignore)
                        {
                            // The prototype is derived from the filter type, not read from the
                            // packet.
                            EQProt_temp = Utility.GetPrototypeFromType(EQ_GetVal.peq5[i].type);
                        }
                    }

                    for(int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                    {
                        // Every PEQ5 band receives the same ripple and prototype, because the
                        // device keeps one system setting for the whole block.
                        EQ_GetVal.peq5[i].ripple = tempR;
                        EQ_GetVal.peq5[i].prot = EQProt_temp;
                    }

                    for(int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                    {
                        // A type cast from the 6-bit field that lies beyond the enum is replaced
                        // with Bell_Buttw, logged, and flagged before the float checks run.
                        if(EQ_GetVal.peq5[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            EQ_GetVal.peq5[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.INMOD_GET_DATA);
                            bInvalidData = true;
                        }
                    }
                    // set dev data replaced invalid value
                    for(int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                    {
                        // The float checks run last, so every numeric field of every band is
                        // checked, including ripple after it has been copied to all bands.
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq5[i].gain, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq5[i].Q, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq5[i].freq, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq5[i].ripple, 0, DevOpcode.IOMOD_GET_EQ);
                    }
                }
                else if(EQ_GetVal.curr_eq == EQType.PEQ10)
                {
                    float tempR = 1.0f;
                    EQProt EQProt_temp = EQProt.ignore;
                    for(int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        // Enable bits span two bytes: bands 0–7 use iRef+1, and bands from 8 up
                        // use iRef+2. For example, band 9 is bit 1 of iRef+2.
                        if(i < 8)
                        {
                            EQ_GetVal.peq10[i].enable = ((ret_data[iRef + 1] >> (i - 0)) & 1) == 1 ? true : false;
                        }
                        else
                        {
                            EQ_GetVal.peq10[i].enable = ((ret_data[iRef + 2] >> (i - 8)) & 1) == 1 ? true : false;
                        }

                        // prototype	
                        EQ_GetVal.peq10[i].type = (EQFilterType)(ret_data[iRef + 5 + i] & 0x3f);

                        //gain
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 35 + i * 4);
                        // Same ripple rule as PEQ5: the gain slot of a Chebyshev band feeds the
                        // shared ripple, and the last such band wins.
                        if(EQ_GetVal.peq10[i].type == EQFilterType.Bell_Cheb1
                           || EQ_GetVal.peq10[i].type == EQFilterType.LowPass_Cheb1_6dB
                           || EQ_GetVal.peq10[i].type == EQFilterType.HighPass_Cheb1_6dB
                           || EQ_GetVal.peq10[i].type == EQFilterType.LowPass_Cheb1_12dB
                           || EQ_GetVal.peq10[i].type == EQFilterType.HighPass_Cheb1_12dB
                           || EQ_GetVal.peq10[i].type == EQFilterType.BandPass_Cheb1
                           )
                        {
                            tempR = (float)(20d * Math.Log10(tempF));
                        }
                        else
                        {
                            EQ_GetVal.peq10[i].gain = (float)(20d * Math.Log10(tempF));
                        }

                        // Q
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 155 + i * 4);
                        EQ_GetVal.peq10[i].Q = tempF;

                        // freq
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 275 + i * 4);
                        EQ_GetVal.peq10[i].freq = tempF;

                        // system setting
                        if(EQProt_temp == EQProt.ignore)
                        {
                            EQProt_temp = Utility.GetPrototypeFromType(EQ_GetVal.peq10[i].type);
                        }
                    }

                    // Ripple and prototype are shared across all PEQ10 bands in the same way as
                    // for PEQ5.
                    for(int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        EQ_GetVal.peq10[i].ripple = tempR;
                        EQ_GetVal.peq10[i].prot = EQProt_temp;
                    }

                    for(int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        if(EQ_GetVal.peq10[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            EQ_GetVal.peq10[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.INMOD_GET_DATA);
                            bInvalidData = true;
                        }
                    }

                    // set dev data replaced invalid value
                    for(int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq10[i].gain, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq10[i].Q, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq10[i].freq, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq10[i].ripple, 0, DevOpcode.IOMOD_GET_EQ);
                    }

                }
                else if(EQ_GetVal.curr_eq == EQType.PhEQ)
                {
                    // Phase EQ bands use the gain slot for a raw angle with no dB conversion, and
                    // they take no ripple or prototype.
                    for(int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                    {

                        EQ_GetVal.pheq[i].enable = ((ret_data[iRef + 1] >> i) & 1) == 1 ? true : false;

                        // prototype
                        EQ_GetVal.pheq[i].type = (EQFilterType)(ret_data[iRef + 5 + i] & 0x3f);


                        //angle
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 35 + i * 4);
                        EQ_GetVal.pheq[i].angle = tempF;

                        // Q
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 155 + i * 4);
                        EQ_GetVal.pheq[i].Q = tempF;

                        // freq
                        tempF = System.BitConverter.ToSingle(ret_data, iRef + 275 + i * 4);
                        EQ_GetVal.pheq[i].freq = tempF;

                    }

                    for(int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                    {
                        if(EQ_GetVal.pheq[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            EQ_GetVal.pheq[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.INMOD_GET_DATA);
                            bInvalidData = true;
                        }
                    }

                    // set dev data replaced invalid value
                    for(int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                    {
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.pheq[i].angle, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.pheq[i].Q, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.pheq[i].freq, 0, DevOpcode.IOMOD_GET_EQ);
                    }
                }
                else if(EQ_GetVal.curr_eq == EQType.PEQ10_v15b || EQ_GetVal.curr_eq == EQType.PhEQ_v15b)
                {
                    float tempR = 1.0f;
                    EQProt EQProt_temp = EQProt.ignore;
                    // The v15b layout puts the PEQ10 bands first and the phase bands straight
                    // after them in the same slot sequences. Phase band j therefore reads slot
                    // NUMBAND_PEQ10+j, and its enable bit lies in a continuous bitfield that
                    // starts at iRef+1. For example, i=12 uses bit 4 of byte iRef+2.
                    for(int i = 0, iMaxBand = CommonDef.NUMBAND_PEQ10 + CommonDef.NUMBAND_PhEQ; i < iMaxBand; i++)
                    {
                        int iOctet = i / 8;
                        int iBit = i % 8;

                        if(i < CommonDef.NUMBAND_PEQ10)
                        {
                            EQ_GetVal.peq10[i].enable = ((ret_data[iRef + 1 + iOctet] >> iBit) & 1) == 1 ? true : false;

                            // prototype	
                            EQ_GetVal.peq10[i].type = (EQFilterType)(ret_data[iRef + 5 + i] & 0x3f);

                            //gain
                            tempF = System.BitConverter.ToSingle(ret_data, iRef + 35 + i * 4);
                            if(EQ_GetVal.peq10[i].type == EQFilterType.Bell_Cheb1
                               || EQ_GetVal.peq10[i].type == EQFilterType.LowPass_Cheb1_6dB
                               || EQ_GetVal.peq10[i].type == EQFilterType.HighPass_Cheb1_6dB
                               || EQ_GetVal.peq10[i].type == EQFilterType.LowPass_Cheb1_12dB
                               || EQ_GetVal.peq10[i].type == EQFilterType.HighPass_Cheb1_12dB
                               || EQ_GetVal.peq10[i].type == EQFilterType.BandPass_Cheb1
                               )
                            {
                                tempR = (float)(20d * Math.Log10(tempF));
                            }
                            else
                            {
                                EQ_GetVal.peq10[i].gain = (float)(20d * Math.Log10(tempF));
                            }

                            // Q
                            tempF = System.BitConverter.ToSingle(ret_data, iRef + 155 + i * 4);
                            EQ_GetVal.peq10[i].Q = tempF;

                            // freq
                            tempF = System.BitConverter.ToSingle(ret_data, iRef + 275 + i * 4);
                            EQ_GetVal.peq10[i].freq = tempF;

                            // system setting
                            if(EQProt_temp == EQProt.ignore)
                            {
                                EQProt_temp = Utility.GetPrototypeFromType(EQ_GetVal.peq10[i].type);
                            }
                        }
                        else
                        {
                            // The array index is shifted back by NUMBAND_PEQ10, while the packet
                            // offsets keep using the combined index i.
                            EQ_GetVal.pheq[i - CommonDef.NUMBAND_PEQ10].enable = ((ret_data[iRef + 1 + iOctet] >> iBit) & 1) == 1 ? true : false;

                            // prototype
                            EQ_GetVal.pheq[i - CommonDef.NUMBAND_PEQ10].type = (EQFilterType)(ret_data[iRef + 5 + i] & 0x3f);


                            //angle
                            tempF = System.BitConverter.ToSingle(ret_data, iRef + 35 + i * 4);
                            EQ_GetVal.pheq[i - CommonDef.NUMBAND_PEQ10].angle = tempF;

                            // Q
                            tempF = System.BitConverter.ToSingle(ret_data, iRef + 155 + i * 4);
                            EQ_GetVal.pheq[i - CommonDef.NUMBAND_PEQ10].Q = tempF;

                            // freq
                            tempF = System.BitConverter.ToSingle(ret_data, iRef + 275 + i * 4);
                            EQ_GetVal.pheq[i - CommonDef.NUMBAND_PEQ10].freq = tempF;
                        }
                    }

                    // Only the PEQ10 half receives the shared ripple and prototype; the phase
                    // bands have neither.
                    for(int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        EQ_GetVal.peq10[i].ripple = tempR;
                        EQ_GetVal.peq10[i].prot = EQProt_temp;
                    }

                    for(int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        if(EQ_GetVal.peq10[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            EQ_GetVal.peq10[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.INMOD_GET_DATA);
                            bInvalidData = true;
                        }
                    }

                    // set dev data replaced invalid value
                    for(int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq10[i].gain, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq10[i].Q, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq10[i].freq, 0, DevOpcode.IOMOD_GET_EQ);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.peq10[i].ripple, 0, DevOpcode.IOMOD_GET_EQ);
                    }

                    // The phase bands go through the same type check and fallback to Bell_Buttw as
                    // the PEQ10 half.
                    for(int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                    {
                        if(EQ_GetVal.pheq[i].type >= EQFilterType.EQFilterType_LastEnum)
                        {
                            EQ_GetVal.pheq[i].type = EQFilterType.Bell_Buttw;
                            OutDebugInvalidData(DevOpcode.INMOD_GET_DATA);
                            bInvalidData = true;
                        }
                    }

                    // set dev data replaced invalid value
                    for(int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                    {
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.pheq[i].angle, 0, DevOpcode.INMOD_GET_DATA);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.pheq[i].Q, 0, DevOpcode.INMOD_GET_DATA);
                        bInvalidData |= CheckFloatData(ref EQ_GetVal.pheq[i].freq, 0, DevOpcode.INMOD_GET_DATA);
                    }
                }

                // eq global params
                EQProt tempEQprot = (EQProt)((ret_data[iRef] >> 6) & 3);
                // The global prototype is the 2-bit value in bits 6–7 of the type byte. Global
                // ripple is a linear float at iRef+403 converted to dB; 1e-10 is added so that a 0
                // gives about -200 dB instead of negative infinity, and the result is floored at
                // 0.1. For example, 1.122 gives about 1.0 dB, while 0 gives 0.1.
                tempF = System.BitConverter.ToSingle(ret_data, iRef + 403);
                tempRipple = (float)Math.Max(0.1, (20d * Math.Log10(tempF + 1e-10)));

                if(EQ_GetVal.curr_eq == EQType.PEQ5p2)
                {
                    // The global values are used only when the per-band pass left the prototype as
                    // ignore or the ripple at 0, for example when no band type mapped to a
                    // prototype.
                    if(EQ_GetVal.peq5[0].prot == EQProt.ignore || EQ_GetVal.peq5[0].ripple == 0)
                    {
                        for(int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                        {
                            EQ_GetVal.peq5[i].ripple = tempRipple;
                            EQ_GetVal.peq5[i].prot = tempEQprot;
                        }
                    }
                }
                else if(EQ_GetVal.curr_eq == EQType.PEQ10 || EQ_GetVal.curr_eq == EQType.PEQ10_v15b || EQ_GetVal.curr_eq == EQType.PhEQ_v15b)
                {
                    if(EQ_GetVal.peq10[0].prot == EQProt.ignore || EQ_GetVal.peq10[0].ripple == 0)
                    {
                        for(int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                        {
                            EQ_GetVal.peq10[i].ripple = tempRipple;
                            EQ_GetVal.peq10[i].prot = tempEQprot;
                        }
                    }
                }

                // Speaker frequency at iRef+395 and speaker Q at iRef+399 fall back to 50 and 2
                // only on NaN; infinities and other values pass through unchanged and are not
                // flagged.
                tempF = System.BitConverter.ToSingle(ret_data, iRef + 395);
                if(Single.IsNaN(tempF))
                {
                    tempF = 50.0f;
                }

                EQ_GetVal.speaker_freq = tempF;

                tempF = System.BitConverter.ToSingle(ret_data, iRef + 399);
                if(Single.IsNaN(tempF))
                {
                    tempF = 2.0f;
                }

                EQ_GetVal.speaker_q = tempF;

                // Only the destination matching the decoded tap is updated, and a null destination
                // is skipped without error; curr_eq is set on the target before Copy runs.
                if(param_in != null && iWho == (int)ETap.TAP_IN)
                {
                    param_in.curr_eq = curr_eq;
                    param_in.Copy(EQ_GetVal, SR, curr_eq);
                }

                if(param_out != null && iWho == (int)ETap.TAP_OUT)
                {
                    param_out.curr_eq = curr_eq;
                    param_out.Copy(EQ_GetVal, SR, curr_eq);
                }

            }

            // Reached both after a full parse and by the early gotos; only a full parse can have
            // set bInvalidData.
            EXIT_GETEQ:
            if(bInvalidData)
            {
                err = ErrorLog.Invaliddata;
            }

            return err;
        }

        /// <summary>
        /// Decodes a custom EQ ack made of second-order IIR sections into param, choosing one of
        /// the cascade, parallel, or FIR-gain arrays from a flag bit and from param.type. On the
        /// newer layout, tab decides which flag bits the packet must carry. param is dereferenced
        /// on every accepted path, so it must not be null. Each mismatch is reported only through
        /// the return code, and param is then left unchanged.
        /// </summary>
        public static ErrorLog Parse_GetEQParamsCustom(uint rev, ApplicationTab tab, int lv, int ch
            , Byte[] ret_data, int len
            , ref PerceptChannelParams param
            , ref bool bypass
            )
        {
            ErrorLog err = ErrorLog.Success;

            if(ret_data[0] != DevOpcode.IOMOD_ACK_EQCUSTOM)
            {
                err = ErrorLog.Ackunknown;
            }
            else
            {   // EQ CUSTOM should ACK only if command was sent for EQin2 or EQout2 from the dev
                // Older layout, flag byte 2: bit 0 active, bit 2 FIR flag, bit 3 must be set, bits
                // 4–6 level, bit 7 must be clear. For example, 0x19 passes for level 1, with the
                // EQ active and no FIR flag.
                if(rev < CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR))
                {
                    if(ret_data[1] != ch)
                    {
                        err = ErrorLog.GetparamsChmismatch;
                    }
                    else
                    {
                        // A clear bit 3 or a set bit 7 means the packet belongs to another block,
                        // and both cases are reported as a channel mismatch.
                        int iIsDrc = (ret_data[2] >> 3) & 1;
                        if(iIsDrc == 0)
                        {
                            err = ErrorLog.GetparamsChmismatch;
                        }
                        else
                        {
                            int iEQMode2 = (ret_data[2] >> 7) & 1;
                            if(iEQMode2 == 1)
                            {
                                err = ErrorLog.GetparamsChmismatch;
                            }
                            else
                            {
                                if((byte)((ret_data[2] >> 4) & 7) != lv)
                                {
                                    err = ErrorLog.GetParamsLVMismatch;
                                }
                                else
                                {
                                    bool bIsFIReQ = ((ret_data[2] >> 2) & 1) == 1 ? true : false;
                                    // Bit 0 set means active, so bypass ends up false; a clear bit
                                    // 0 gives true.
                                    bypass = ((ret_data[2] & 1) == 1 ? 0 : 1) == 1 ? true : false;

                                    int nNumValidIIRBlock = 0;
                                    // Counts leading set bits over bytes 3–4, starting from bit 0
                                    // and stopping at the first clear bit, so any sections after a
                                    // gap are ignored. For example, byte 3 = 0x07 gives 3
                                    // sections; the count tops out at 16.
                                    for(int i = 0; i < 16; i++)
                                    {
                                        int iOctet = i / 8;
                                        int iBit = i % 8;
                                        if(((ret_data[3 + iOctet] >> iBit) & 1) != 1)
                                        {
                                            break;
                                        }
                                        nNumValidIIRBlock++;
                                    }
                                    param.nSOS = nNumValidIIRBlock;

                                    // Each section fills six slots but sends only five floats:
                                    // three values, then slot 3 fixed to 1 as a0, then two more.
                                    // That makes 20 bytes per section, starting at byte 5. For
                                    // example, 3 sections read bytes 5–64 into 18 slots.
                                    int fir_taps = nNumValidIIRBlock * 6;
                                    float[] EQIIR_taps = new float[fir_taps];
                                    int ind = 5;
                                    float tempF;
                                    for(int i = 0; i < nNumValidIIRBlock; i++)
                                    {
                                        tempF = System.BitConverter.ToSingle(ret_data, ind);
                                        ind += 4;
                                        EQIIR_taps[i * 6] = tempF;

                                        tempF = System.BitConverter.ToSingle(ret_data, ind);
                                        ind += 4;
                                        EQIIR_taps[i * 6 + 1] = tempF;

                                        tempF = System.BitConverter.ToSingle(ret_data, ind);
                                        ind += 4;
                                        EQIIR_taps[i * 6 + 2] = tempF;

                                        // [i*6+3] = a0
                                        EQIIR_taps[i * 6 + 3] = 1;

                                        tempF = System.BitConverter.ToSingle(ret_data, ind);
                                        ind += 4;
                                        EQIIR_taps[i * 6 + 4] = tempF;

                                        tempF = System.BitConverter.ToSingle(ret_data, ind);
                                        ind += 4;
                                        EQIIR_taps[i * 6 + 5] = tempF;
                                    }

                                    // All three IIR arrays are cleared first, so after the parse
                                    // at most one of them is non-null; taps_firparallel is not
                                    // cleared here.
                                    param.taps_iircascade_front = null;
                                    param.taps_iircascade_channel = null;
                                    param.taps_iirparallel = null;

                                    if(bIsFIReQ)
                                    {
                                        // With the FIR flag set, one float at fixed offset 305
                                        // goes into element 0 of a fresh FIR array, and the
                                        // sections, if any, go to the parallel IIR array.
                                        tempF = System.BitConverter.ToSingle(ret_data, 305);
                                        param.taps_firparallel = new float[CommonDef.PERCEPT_LENFIR_FIRpIIR];
                                        param.taps_firparallel[0] = tempF;

                                        if(fir_taps > 0)
                                        {
                                            param.taps_iirparallel = new float[fir_taps];
                                            Array.Copy(EQIIR_taps, param.taps_iirparallel, fir_taps);
                                        }
                                    }
                                    else
                                    {
                                        if(fir_taps > 0)
                                        {
                                            // Without the FIR flag, param.type, which the caller
                                            // set beforehand, decides whether the sections go to
                                            // the channel cascade or the front cascade.
                                            if(param.type == PerceptFilterType.IIR_Cascade_Channel)
                                            {
                                                param.taps_iircascade_channel = new float[fir_taps];
                                                Utility.InitSOS(param.taps_iircascade_channel);

                                                Array.Copy(EQIIR_taps, param.taps_iircascade_channel, fir_taps);
                                            }
                                            else
                                            {
                                                param.taps_iircascade_front = new float[fir_taps];
                                                Array.Copy(EQIIR_taps, param.taps_iircascade_front, fir_taps);
                                            }
                                        }
                                    }

                                    // Only the older layout zeroes len_fir; the newer branch
                                    // leaves it as it was.
                                    param.len_fir = 0;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // ch
                    if(System.BitConverter.ToInt16(ret_data, 7) != ch)
                    {
                        // Newer layout: channel is 16 bits at bytes 7–8 and level is byte 9. Byte
                        // 10 holds the flags: bit 3 selects the second EQ, bit 6 the multi-DSP
                        // mode, and bit 7 the EQ version, and each must match the value derived
                        // from tab.
                        err = ErrorLog.GetparamsChmismatch;
                    }
                    else
                    {
                        // lv
                        if(ret_data[9] != lv)
                        {
                            err = ErrorLog.GetParamsLVMismatch;
                        }
                        else
                        {
                            int EQSetting_sample = (ret_data[10] >> 3) & 1;
                            bool bIsMultiDSP = ((ret_data[10] >> 6) & 1) == 1 ? true : false;
                            int EQSetting_IsEQout2 = (ret_data[10] >> 7) & 1;

                            // The expected bit 7 is 0 for the percept, eqout1 and eqout2 tabs, and
                            // 1 for any other tab. For example, eqin2 expects bit 7 = 1, bit 3 = 1
                            // and bit 6 = 0.
                            int EQ_version = (tab == ApplicationTab.percept || tab == ApplicationTab.eqout1 || tab == ApplicationTab.eqout2) ? 0 : 1;

                            // Only the percept tab expects the multi-DSP bit to be set.
                            bool bMultiDSPcompliant = tab == ApplicationTab.percept ? true : false;

                            // Tabs eqin2 and eqout2 expect bit 3 set; every other tab expects it
                            // clear.
                            int arr1 = (int)((tab == ApplicationTab.eqin2 || tab == ApplicationTab.eqout2) ? 1 : 0);
                            if((byte)EQSetting_IsEQout2 != EQ_version)
                            {
                                err = ErrorLog.GetparamsChmismatch;
                            }
                            else
                            {
                                if((byte)EQSetting_sample != arr1)
                                {
                                    err = ErrorLog.GetparamsChmismatch;
                                }
                                else
                                {
                                    if(bIsMultiDSP != bMultiDSPcompliant)
                                    {
                                        err = ErrorLog.GetparamsChmismatch;
                                    }
                                    else
                                    {
                                        // Byte 13: bit 2 is the FIR flag and bit 0 is the active
                                        // flag; bypass is the inverse of bit 0.
                                        bool bFlag_FIReq = ((ret_data[13] >> 2) & 1) == 1 ? true : false;
                                        bypass = ((ret_data[13] & 1) == 1 ? 0 : 1) == 1 ? true : false;

                                        int nNumValidIIRBlock = 0;
                                        // Up to 30 sections, counted as leading set bits over
                                        // bytes 14–17 in the same way as the older layout.
                                        for(int i = 0; i < 30; i++)
                                        {
                                            int iOctet = i / 8;
                                            int iBit = i % 8;
                                            if(((ret_data[14 + iOctet] >> iBit) & 1) != 1)
                                            {
                                                break;
                                            }
                                            nNumValidIIRBlock++;
                                        }
                                        param.nSOS = nNumValidIIRBlock;

                                        int fir_taps = nNumValidIIRBlock * 6;
                                        float[] EQIIR_taps = new float[fir_taps];
                                        // Coefficients start at byte 18, five floats (20 bytes)
                                        // per section.
                                        int ind = 18;

                                        float tempF;
                                        for(int i = 0; i < nNumValidIIRBlock; i++)
                                        {
                                            tempF = System.BitConverter.ToSingle(ret_data, ind);
                                            ind += 4;
                                            EQIIR_taps[i * 6] = tempF;

                                            tempF = System.BitConverter.ToSingle(ret_data, ind);
                                            ind += 4;
                                            EQIIR_taps[i * 6 + 1] = tempF;

                                            tempF = System.BitConverter.ToSingle(ret_data, ind);
                                            ind += 4;
                                            EQIIR_taps[i * 6 + 2] = tempF;

                                            // [i*6+3] = a0
                                            EQIIR_taps[i * 6 + 3] = 1;

                                            tempF = System.BitConverter.ToSingle(ret_data, ind);
                                            ind += 4;
                                            EQIIR_taps[i * 6 + 4] = tempF;

                                            tempF = System.BitConverter.ToSingle(ret_data, ind);
                                            ind += 4;
                                            EQIIR_taps[i * 6 + 5] = tempF;
                                        }

                                        param.taps_iircascade_front = null;
                                        param.taps_iircascade_channel = null;
                                        param.taps_iirparallel = null;

                                        if(bFlag_FIReq)
                                        {
                                            // The FIR value sits directly after the last section,
                                            // at 18 + n·20. For example, with 4 sections it is
                                            // read from byte 98.
                                            tempF = System.BitConverter.ToSingle(ret_data, 18 + nNumValidIIRBlock * 20);
                                            param.taps_firparallel = new float[CommonDef.PERCEPT_LENFIR_FIRpIIR];
                                            param.taps_firparallel[0] = tempF;

                                            if(fir_taps > 0)
                                            {
                                                param.taps_iirparallel = new float[fir_taps];
                                                Array.Copy(EQIIR_taps, param.taps_iirparallel, fir_taps);
                                            }
                                        }
                                        else
                                        {
                                            // Same choice of cascade array by param.type as in the
                                            // older layout.
                                            if(fir_taps > 0)
                                            {
                                                if(param.type == PerceptFilterType.IIR_Cascade_Channel)
                                                {
                                                    param.taps_iircascade_channel = new float[fir_taps];
                                                    Utility.InitSOS(param.taps_iircascade_channel);

                                                    Array.Copy(EQIIR_taps, param.taps_iircascade_channel, fir_taps);
                                                }
                                                else
                                                {
                                                    param.taps_iircascade_front = new float[fir_taps];
                                                    Array.Copy(EQIIR_taps, param.taps_iircascade_front, fir_taps);
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

            return err;
        }

        /// <summary>
        /// Parse GET 0x01: LIVEMEM
        /// </summary>
        public static ErrorLog Parse_GetLiveMemParams(uint rev,
            Byte[] ret_data, int len,
            ref LiveInfo info)
        {
            // Reads the live-memory status ack: byte 1 is the preset, and byte 2 holds the flags.
            ErrorLog err = ErrorLog.Success;

            if(ret_data[0] != DevOpcode.LIVEMEM_ACK_DATA)
            {
                err = ErrorLog.Ackunknown;
            }
            else
            {
                info.preset = ret_data[1];

                // Bit 0 of byte 2 marks an empty slot and bit 1 marks a modified one.
                info.bEmpty = ((ret_data[2] & 1) == 1) ? true : false;
                info.bModified = (((ret_data[2] >> 1) & 1) == 1) ? true : false;

                // The wizard-valid flag (bit 3) is read only for firmware from WIZARDVALIDFLAG up
                // to, but not including, MATRIX_MOD; outside that window the data is treated as
                // valid.
                if(rev >= CommonDef.GetFWRevChange(RevChange.WIZARDVALIDFLAG)
                    && rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD)
                    )
                {
                    info.IsWizardDataValid = (((ret_data[2] >> 3) & 1) == 1) ? true : false;
                }
                else
                {
                    info.IsWizardDataValid = true;
                }

                // Any of bits 3–7 set produces only debug output; err stays Success.
                if((ret_data[2] & 0xf8) != 0)
                {
                    OutDebugInvalidData(DevOpcode.LIVEMEM_GET_DATA);
                }

                // The preset is passed by reference for a signed-int check, and its result does
                // not change the returned code.
                CheckSignedIntData(ref info.preset, DevOpcode.LIVEMEM_GET_DATA);
            }

            return err;
        }

        #endregion -- EQ get
    }
}
