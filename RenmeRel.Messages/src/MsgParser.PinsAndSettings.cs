/*
 * Decodes acknowledgement messages returned by the DSP into caller-supplied structures for input
 * and output pins, module routing, device groups, Bluetooth, presets, sources and amplifier
 * configuration. Each parser first checks the leading opcode byte, and for secondary messages the
 * second byte as well. If it does not match, the parser returns ErrorLog.Ackunknown (or
 * Invaliddata for an output pin) without touching its outputs. Otherwise fields are read at fixed
 * byte offsets, and many parsers compare a firmware revision against CommonDef.GetFWRevChange
 * thresholds to pick among message layouts. The methods share no state; every result goes into ref
 * parameters or arrays the caller allocates and sizes.
 */
using System;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_CoreShared;

namespace RenmeRel.Messages
{
    public partial class MsgParser
    {
        /// <summary>
        /// Fills pinin from a PININ_ACK_DATA reply: flag bits from bytes 13 and 14, a label from
        /// byte 15, two floats at 27 and 31, a side code at 36 and a source index at 37. params_adc
        /// and params_premic only decide whether each gain float is stored as received or converted
        /// to decibels; either may be null.
        /// </summary>
        public static ErrorLog Parse_GetPinInputDataFromDSP(byte[] ret_data, int len,
                                                            ref PinInInfo pinin,
                                                            ref ADCChannelParams params_adc,
                                                            ref PreMicChannelParams params_premic)
        {
            ErrorLog error = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.PININ_ACK_DATA)
            {
                error = ErrorLog.Ackunknown;
            }
            else
            {
                // Byte 13 holds enable (bit 0), mute (1), solo (2) and line boost (5); for example
                // 0x23 gives enable, mute and line boost set and solo clear.
                pinin.enable = ((ret_data[13] & 1) == 1) ? true : false;
                pinin.mute = (((ret_data[13] >> 1) & 1) == 1) ? true : false;

                pinin.codec.bLineBoost = (((ret_data[13] >> 5) & 1) == 1) ? true : false;

                pinin.solo = (((ret_data[13] >> 2) & 1) == 1) ? true : false;

                // Bits 0 to 3 of byte 14 hold bPhantom, bPhReduction, bSPDIFtoslink and bBalanced,
                // in that order.
                pinin.codec.bPhantom = (((ret_data[14] & 1) == 1) ? true : false);
                pinin.codec.bPhReduction = (((ret_data[14] >> 1) & 1) == 1) ? true : false;
                pinin.codec.bSPDIFtoslink = (((ret_data[14] >> 2) & 1) == 1) ? true : false;
                pinin.codec.bBalanced = (((ret_data[14] >> 3) & 1) == 1) ? true : false;

                // The buffer has one slot more than the label length, so it always ends with a
                // zero. Slots past the first zero byte stay '\0' from array initialisation and are
                // trimmed off below. Each byte becomes one char with the same code, so bytes above
                // 127 map to Latin-1 code points.
                char[] txtlabel = new char[CommonDef.DSPNAME_MAXLEN + 1];
                for (int i = 0; i < CommonDef.DSPNAME_MAXLEN; i++)
                {
                    txtlabel[i] = (char)ret_data[15 + i];
                    if (txtlabel[i] == 0)
                        break;
                }

                pinin.label = new string(txtlabel);
                // Trim removes the unused '\0' padding; a label whose first byte is zero comes out
                // as an empty string.
                pinin.label = pinin.label.Trim('\0');

                float gain;
                // BitConverter reads the four bytes 27 to 30 in the host's byte order.
                gain = BitConverter.ToSingle(ret_data, 27);
                // When params_adc is given and its gain UMsec is 1, the value is kept as received.
                // Otherwise it is taken as a linear ratio and converted to decibels, so 2.0
                // becomes about 6.02 and 1.0 becomes 0.
                if (params_adc != null && params_adc.gain.UMsec == 1)
                {
                    pinin.codec.gain = gain;
                }
                else
                {
                    pinin.codec.gain = 20 * Math.Log10(gain);
                }

                gain = BitConverter.ToSingle(ret_data, 31);
                // The phantom gain choice follows params_premic when it is supplied and falls back
                // to params_adc's phgain_deprecated otherwise; with both null the value is
                // converted to decibels.
                if (params_premic == null)
                {
                    if (params_adc != null && params_adc.phgain_deprecated.UMsec == 1)
                    {
                        pinin.codec.phGain = gain;
                    }
                    else
                    {
                        pinin.codec.phGain = 20 * Math.Log10(gain);
                    }
                }
                else
                {
                    if (params_premic.phgain.UMsec == 1)
                    {
                        pinin.codec.phGain = gain;
                    }
                    else
                    {
                        pinin.codec.phGain = 20 * Math.Log10(gain);
                    }
                }

                // Only the low six bits of byte 36 form the side code; the top two bits are
                // discarded.
                pinin.source_side = (ZoneSideType)(ret_data[36] & 0x3F);

                // Bytes 37 and 38 hold the source index, with 0xFFFF meaning none and stored as
                // -1; any other value up to 65534 is kept.
                ushort val = BitConverter.ToUInt16(ret_data, 37);
                pinin.source_idx = val != 0xFFFF ? val : -1;

                // Masks 0xD8 and 0xF0 select the bits of bytes 13 and 14 that are not decoded
                // above. If any of them is set, it is reported through OutDebugInvalidData, but
                // parsing still returns Success.
                if ((ret_data[13] & 0xD8) != 0)
                {
                    OutDebugInvalidData(DevOpcode.PININ_GET_DATA);
                }
                if ((ret_data[14] & 0xF0) != 0)
                {
                    OutDebugInvalidData(DevOpcode.PININ_GET_DATA);
                }

                CheckDoubleData(ref pinin.codec.gain, 0, DevOpcode.PININ_GET_DATA);
                CheckDoubleData(ref pinin.codec.phGain, 0, DevOpcode.PININ_GET_DATA);
            }

            return error;
        }

        /// <summary>
        /// Fills pinout and ampliinfo from a PINOUT_ACK_DATA reply whose layout depends on rev. A
        /// MISC_RCVD_ACKDATAINVALID opcode is reported as Invaliddata and any other unexpected
        /// opcode as Ackunknown. ch is used only for firmware below MATRIX_MOD, where the reply
        /// carries no output module and the channel itself is stored instead.
        /// </summary>
        public static ErrorLog Parse_GetPinOutputDataFromDSP(uint rev, int ch, byte[] ret_data, int len,
                                                             ref PinOutInfo pinout,
                                                             ref PinAmpliConfig ampliinfo)
        {
            ErrorLog error = ErrorLog.Success;

            if (ret_data[0] == DevOpcode.MISC_RCVD_ACKDATAINVALID)
            {
                error = ErrorLog.Invaliddata;
            }
            else if (ret_data[0] != DevOpcode.PINOUT_ACK_DATA)
            {
                error = ErrorLog.Ackunknown;
            }
            else
            {
                float client_master_gain;

                // top_flg is the offset of the flag byte that starts the per-pin block, and the
                // label and floats are read relative to it. At or above HLMSG it is 13, so the
                // label starts at 15, thPeak at 27, release at 31, lookahead at 35, codec gain at
                // 39 and attack at 43. Below HLMSG it is 1, which moves each of those down by 12.
                int top_flg = 13;

                if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                    top_flg = 1;

                // The flag byte holds mute (bit 1), solo (2), amplifier enable on newer firmware
                // (3), pin enable (4), power mute (5), limiter enable (6) and power down (7).
                pinout.enable = (((ret_data[top_flg] >> 4) & 1) == 1) ? true : false;

                ampliinfo.powermute = (((ret_data[top_flg] >> 5) & 1) == 1) ? true : false;

                pinout.ampl.bLimiterEnable = (((ret_data[top_flg] >> 6) & 1) == 1) ? true : false;
                ampliinfo.powerdown = (((ret_data[top_flg] >> 7) & 1) == 1) ? true : false;

                // Below _16CHANNEL the amplifier enable flag is bit 3 of byte 2 rather than of the
                // flag byte.
                if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                {
                    ampliinfo.enable = (((ret_data[2] >> 3) & 1) == 1) ? true : false;
                }
                else
                {
                    ampliinfo.enable = (((ret_data[top_flg] >> 3) & 1) == 1) ? true : false;
                }

                // Older firmware leaves pinout.codec.bBalanced as the caller had it.
                if (rev >= CommonDef.GetFWRevChange(RevChange.CODEC_BALUNBAL))
                {
                    pinout.codec.bBalanced = (((ret_data[top_flg + 1] >> 6) & 1) == 1) ? true : false;
                }

                // There are three layouts for the output module. Below MATRIX_MOD it is the ch
                // argument. Below HLMSG it is the low six bits of byte 2, with 63 meaning none
                // (-1). Otherwise it is a signed 16-bit value at bytes 47 and 48, taken as sent.
                if (rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
                {
                    pinout.outmod = ch;
                }
                else if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                {
                    pinout.outmod = (int)(ret_data[2] & 0x3F);
                    if (pinout.outmod == 63)
                        pinout.outmod = -1;
                }
                else
                {
                    pinout.outmod = (int)BitConverter.ToInt16(ret_data, 47);
                }

                if (rev >= CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
                {
                    pinout.mute = (((ret_data[top_flg] >> 1) & 1) == 1) ? true : false;
                    pinout.solo = (((ret_data[top_flg] >> 2) & 1) == 1) ? true : false;
                }
                else
                {
                    // Firmware below MATRIX_MOD carries no mute or solo bits, so both are forced
                    // off rather than left over from a previous read.
                    pinout.mute = false;
                    pinout.solo = false;
                }

                // Uses the same zero-terminated label decoding as for input pins, starting two
                // bytes after the flag byte.
                char[] txtlabel = new char[CommonDef.DSPNAME_MAXLEN + 1];
                for (int i = 0; i < CommonDef.DSPNAME_MAXLEN; i++)
                {
                    txtlabel[i] = (char)ret_data[top_flg + 2 + i];
                    if (txtlabel[i] == 0)
                        break;
                }
                pinout.label = new string(txtlabel);
                pinout.label = pinout.label.Trim('\0');

                client_master_gain = BitConverter.ToSingle(ret_data, top_flg + 14);
                pinout.ampl.limiter.thPeak = client_master_gain;

                client_master_gain = BitConverter.ToSingle(ret_data, top_flg + 18);
                pinout.ampl.limiter.release_time = client_master_gain;

                client_master_gain = BitConverter.ToSingle(ret_data, top_flg + 22);
                pinout.ampl.limiter.lookahead_time = client_master_gain;

                // Below MOVEGAINAMPLI the amplifier gain sits at fixed byte 27 regardless of
                // top_flg. From CODECGAINOUT on, the codec output gain sits at top_flg + 26. For
                // firmware between those two thresholds, neither ampliinfo.gain nor
                // pinout.codec.gain is written. Both are converted from a linear ratio to
                // decibels, for example 0.5 to about -6.02.
                if (rev < CommonDef.GetFWRevChange(RevChange.MOVEGAINAMPLI))
                {
                    client_master_gain = BitConverter.ToSingle(ret_data, 27);
                    ampliinfo.gain = 20.0 * Math.Log10(client_master_gain);
                }
                else if (rev >= CommonDef.GetFWRevChange(RevChange.CODECGAINOUT))
                {
                    client_master_gain = BitConverter.ToSingle(ret_data, top_flg + 26);
                    pinout.codec.gain = 20.0 * Math.Log10(client_master_gain); //gainOutAna
                }

                // Attack time exists only from ATTACKTIME on; otherwise it is filled from the
                // lookahead time at the end.
                if (rev >= CommonDef.GetFWRevChange(RevChange.ATTACKTIME))
                {
                    client_master_gain = BitConverter.ToSingle(ret_data, top_flg + 30);
                    pinout.ampl.limiter.attack_time = client_master_gain;
                }

                // pt_index is -1 below MATRIX_MOD. Below HLMSG, bit 1 of byte 41 marks it present
                // and bits 2 to 7 give it, with 63 meaning none, so 0x0E yields 3. From HLMSG on,
                // bit 7 of byte 14 marks it present and a signed 16-bit value at byte 49 gives it.
                if (rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
                {
                    pinout.pt_index = -1;
                }
                else if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                {
                    if (((ret_data[41] >> 1) & 1) == 1)
                    {
                        pinout.pt_index = (int)(ret_data[41] >> 2) & 0x3F;
                        if (pinout.pt_index == 63)
                            pinout.pt_index = -1;
                    }
                    else
                    {
                        pinout.pt_index = -1;
                    }
                    // In this layout thRMS always follows at bytes 42 to 45.
                    client_master_gain = BitConverter.ToSingle(ret_data, 42);
                    pinout.ampl.limiter.thRMS = client_master_gain;
                }
                else
                {
                    if (((ret_data[14] >> 7) & 1) == 1)
                    {
                        pinout.pt_index = (int)BitConverter.ToInt16(ret_data, 49);
                    }
                    else
                    {
                        pinout.pt_index = -1;
                    }
                    // From HLMSG on, thRMS at byte 51 is read only from RMSTH_inHWLIM onward;
                    // otherwise the existing value is kept.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.RMSTH_inHWLIM))
                    {
                        client_master_gain = BitConverter.ToSingle(ret_data, 51);
                        pinout.ampl.limiter.thRMS = client_master_gain;
                    }
                }

                CheckDoubleData(ref pinout.ampl.limiter.thPeak, 0, DevOpcode.PINOUT_GET_DATA);
                CheckDoubleData(ref pinout.ampl.limiter.release_time, 0, DevOpcode.PINOUT_GET_DATA);
                CheckDoubleData(ref pinout.ampl.limiter.lookahead_time, 0, DevOpcode.PINOUT_GET_DATA);

                // For firmware without an attack time field, the lookahead value is copied into
                // attack_time after lookahead_time has already been through CheckDoubleData.
                if (rev >= CommonDef.GetFWRevChange(RevChange.ATTACKTIME))
                {
                    CheckDoubleData(ref pinout.ampl.limiter.attack_time, 0, DevOpcode.PINOUT_GET_DATA);
                }
                else
                {
                    pinout.ampl.limiter.attack_time = pinout.ampl.limiter.lookahead_time;
                }
            }

            return error;
        }

        /// <summary>
        /// Decodes one page of an INMOD_ACK_CONF reply. iPg selects which block of NUMCHDSP_MAX
        /// channels the reply covers, so channel ch of page iPg updates entry n = ch + iPg *
        /// NUMCHDSP_MAX. For each channel it sets the mute flag, the mixer input matrix in
        /// mixermap[n] and, from MIXOVER on, a column of the crossover matrices in xomap. Channels
        /// past param.Length end the loop, which lets the last page be partial.
        /// </summary>
        public static ErrorLog Parse_GetInModuleConfFromDSP(uint rev,
                                                            int iPg,
                                                            byte[] ret_data,
                                                            int len,
                                                            GenericModuleParam[] param,
                                                            MixerMap[] mixermap,
                                                            MixerMap[] xomap)
        {
            ErrorLog error = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.INMOD_ACK_CONF)
            {
                error = ErrorLog.Ackunknown;
            }
            else
            {
                for (int ch = 0; ch < CommonDef.NUMCHDSP_MAX; ch++)
                {
                    int n = ch + iPg * CommonDef.NUMCHDSP_MAX;

                    if (n >= param.Length)
                        break;

                    param[n].bMute = (((ret_data[2] >> ch) & 1) == 1) ? true : false;

                    // nChDSP is the number of mixer inputs the firmware reports: 8 below
                    // _16CHANNEL, 16 below _32CHANNEL and 32 otherwise. The smaller of it and the
                    // map length is decoded.
                    int nChDSP = 32;

                    if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                    {
                        nChDSP = 8;
                    }

                    else if (rev < CommonDef.GetFWRevChange(RevChange._32CHANNEL))
                    {
                        nChDSP = 16;
                    }

                    int lenmixInput = Math.Min(nChDSP, mixermap[n].input.Length);
                    for (int i = 0; i < lenmixInput; i++)
                    {
                        // Input bits are grouped NUMCHDSP_MAX to a block of bytes, with one byte
                        // per channel. Input i of channel ch is bit i % NUMCHDSP_MAX of byte 3 +
                        // NUMCHDSP_MAX * (i / NUMCHDSP_MAX) + ch. Writing M for NUMCHDSP_MAX,
                        // input M + 2 of channel 1 is bit 2 of byte M + 4.
                        int idx2 = i / CommonDef.NUMCHDSP_MAX;
                        int idx3 = i % CommonDef.NUMCHDSP_MAX;
                        if (mixermap[n] != null)
                        {
                            mixermap[n].input[i] = (((ret_data[3 + (CommonDef.NUMCHDSP_MAX * idx2) + ch] >> idx3) & 1) == 1) ? true : false;
                        }
                    }

                    // The crossover block starts at byte 35 with the same layout, but the result
                    // is transposed: bit i of the channel's bytes sets xomap[i].input[n], so each
                    // crossover entry collects which channels feed it. Null crossover entries are
                    // skipped.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.MIXOVER))
                    {
                        lenmixInput = Math.Min(nChDSP, xomap.Length);
                        for (int i = 0; i < lenmixInput; i++)
                        {
                            int idx2 = i / CommonDef.NUMCHDSP_MAX;
                            int idx3 = i % CommonDef.NUMCHDSP_MAX;
                            if (xomap[i] != null)
                            {
                                xomap[i].input[n] = (((ret_data[35 + (CommonDef.NUMCHDSP_MAX * idx2) + ch] >> idx3) & 1) == 1) ? true : false;
                            }
                        }
                    }
                }
            }

            return error;
        }

        /// <summary>
        /// Decodes one page of an OUTMOD_ACK_CONF reply into mute flags, optional solo flags and
        /// the two crossover sources of each output channel. It uses the same paging as the input
        /// parser: entry n = iPg * NUMCHDSP_MAX + ch, stopping at param.Length. Each
        /// tmp_XOoutmap[n] must have at least two elements.
        /// </summary>
        public static ErrorLog Parse_GetOutModuleConfigFromDSP(uint rev,
                                                               int iPg,
                                                               byte[] ret_data,
                                                               int len,
                                                               GenericModuleParam[] param,
                                                               bool[] bSolo,
                                                               int[][] tmp_XOoutmap)
        {
            ErrorLog error = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.OUTMOD_ACK_CONF)
            {
                error = ErrorLog.Ackunknown;
            }
            else
            {
                for (int ch = 0; ch < CommonDef.NUMCHDSP_MAX; ch++)
                {
                    int n = iPg * CommonDef.NUMCHDSP_MAX + ch;

                    if (n >= param.Length)
                        break;

                    param[n].bMute = (((ret_data[2] >> ch) & 1) == 1) ? true : false;

                    // bSolo may be null. It is written only for firmware from CHANNELSOLO_ONDSP up
                    // to but not including MATRIX_MOD, from bit ch of byte 19, and is otherwise
                    // left unchanged.
                    if (bSolo != null)
                    {
                        if (rev >= CommonDef.GetFWRevChange(RevChange.CHANNELSOLO_ONDSP)
                            && rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
                        {
                            bSolo[n] = (((ret_data[19] >> ch) & 1) == 1) ? true : false;
                        }
                    }

                    // Below _16CHANNEL both sources share byte 3 + ch as low and high nibbles,
                    // with 0xF meaning none. Later firmware uses the low six bits of bytes 3 + ch
                    // and 11 + ch, with 0x3F meaning none. For example, an old-layout byte 0x2F
                    // gives sources -1 and 2.
                    byte val_noxo;
                    if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                    {
                        tmp_XOoutmap[n][0] = ret_data[(3 + ch)] & 0xF;
                        tmp_XOoutmap[n][1] = (ret_data[(3 + ch)] >> 4) & 0xF;
                        val_noxo = 0xF;
                    }
                    else
                    {
                        tmp_XOoutmap[n][0] = ret_data[(3 + ch)] & 0x3f;
                        tmp_XOoutmap[n][1] = ret_data[(11 + ch)] & 0x3F;
                        val_noxo = 0x3F;
                    }
                    if (tmp_XOoutmap[n][0] == val_noxo)
                    {
                        tmp_XOoutmap[n][0] = -1;
                    }
                    if (tmp_XOoutmap[n][1] == val_noxo)
                    {
                        tmp_XOoutmap[n][1] = -1;
                    }
                }
            }

            return error;
        }

        /// <summary>
        /// Reads NUMDEVGROUP_MAX group entries from a GROUP_ACK_DEVLIST reply. The ID of group ch
        /// is byte 1 + ch, with 0xFF turned into -1, and its label is the fixed-width slot starting
        /// at byte 9 + ch * DSPNAME_MAXLEN. IDs and Labels must each hold at least NUMDEVGROUP_MAX
        /// elements.
        /// </summary>
        public static ErrorLog Parse_GetGroupList(byte[] ret_data, int len,
                                                  int[] IDs,
                                                  string[] Labels)
        {
            ErrorLog error = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.GROUP_ACK_DEVLIST)
            {
                error = ErrorLog.Ackunknown;
            }
            else
            {
                for (int ch = 0; ch < CommonDef.NUMDEVGROUP_MAX; ch++)
                {
                    IDs[ch] = ret_data[1 + ch];
                    if (IDs[ch] == 0xFF)
                        IDs[ch] = -1;

                    // A fresh buffer for each group keeps characters from one label from leaking
                    // into the next when a shorter label ends early.
                    char[] name = new char[CommonDef.DSPNAME_MAXLEN + 1];
                    for (int i = 0; i < CommonDef.DSPNAME_MAXLEN; i++)
                    {
                        name[i] = (char)ret_data[9 + ch * CommonDef.DSPNAME_MAXLEN + i];
                        if (name[i] == 0)
                            break;
                    }
                    Labels[ch] = new string(name);
                    Labels[ch] = Labels[ch].Trim('\0');
                }
            }

            return error;
        }

        /// <summary>
        /// Checks a two-byte header, SECONDARY_MSG_ACK followed by SECURITY_ACK_BLUETOOTH, then
        /// reads the pin code as an unsigned 16-bit value at bytes 2 and 3. A null param still
        /// returns Success without reading anything. The enable and auto-visible flags in bits 0
        /// and 1 of byte 4 are read only from BLUETOOTHPARAMS on.
        /// </summary>
        public static ErrorLog Parse_GetBluetoothParams(uint rev, byte[] ret_data, int len,
                                                        ref BluetoothInfo param)
        {
            ErrorLog error = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                error = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.SECURITY_ACK_BLUETOOTH)
            {
                error = ErrorLog.Ackunknown;
            }
            else
            {
                if (param != null)
                {
                    ushort pincode;
                    pincode = BitConverter.ToUInt16(ret_data, 2);
                    param.pincode = pincode;

                    if (rev >= CommonDef.GetFWRevChange(RevChange.BLUETOOTHPARAMS))
                    {
                        param.bEnable = (((ret_data[4] >> 0) & 1) == 1) ? true : false;
                        param.bAutoVisible = (((ret_data[4] >> 1) & 1) == 1) ? true : false;
                    }
                }
            }

            return error;
        }

        /// <summary>
        /// Decodes a PRESET_ACK_DATA reply: the label from byte 1, the empty flag in bit 0 of byte
        /// 13, a 32-bit id at bytes 14 to 17 and, only below HLMSG, one page of routing into
        /// info.map. n is the number of valid map entries; channel indices and decoded targets at
        /// or above n are ignored.
        /// </summary>
        public static ErrorLog Parse_GetPresetInfo(uint rev, int iPg, int n, byte[] ret_data, int len, ref PresetInfo info)
        {
            ErrorLog error = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.PRESET_ACK_DATA)
            {
                error = ErrorLog.Ackunknown;
            }
            else
            {
                char[] txt = new char[CommonDef.DSPNAME_MAXLEN + 1];
                for (int j = 0; j < CommonDef.DSPNAME_MAXLEN; j++)
                {
                    txt[j] = (char)ret_data[j + 1];
                    if (txt[j] == 0)
                        break;
                }
                info.label = new string(txt);
                info.label = info.label.Trim('\0');
                info.bEmpty = ((ret_data[13] & 1) == 1) ? true : false;
                info.id = BitConverter.ToUInt32(ret_data, 14);

                // The wizard flag in bit 2 of byte 13 is read only between WIZARDVALIDFLAG and
                // MATRIX_MOD; outside that window the data is treated as valid.
                if (rev >= CommonDef.GetFWRevChange(RevChange.WIZARDVALIDFLAG)
                    && rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
                {
                    info.IsWizardDataValid = ((ret_data[13] >> 2 & 1) == 1) ? true : false;
                }
                else
                {
                    info.IsWizardDataValid = true;
                }

                // From HLMSG on, the reply carries no routing and info.map is left untouched.
                if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                {
                    for (int j = 0; j < CommonDef.NUMCHDSP_MAX; j++)
                    {
                        int idx = j + iPg * CommonDef.NUMCHDSP_MAX;

                        // In the pre-_16CHANNEL layout, byte 18 + j holds eight mixer input bits
                        // for channel idx. The crossover targets are packed two per byte from byte
                        // 26, with even j in the low nibble, odd j in the high nibble and 0xF
                        // meaning none. For j = 3, tmp = 1 and end = 1, so the high nibble of byte
                        // 27 is used.
                        if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                        {
                            if (idx < n)
                            {
                                for (int i = 0; i < 8; i++)
                                {
                                    info.map[idx].mixer.input[i] = (((ret_data[18 + j] >> i) & 1) == 1) ? true : false;
                                }
                            }
                            int tmp;
                            tmp = j / 2;
                            int end;
                            end = j % 2;
                            int val;
                            val = ret_data[26 + tmp] >> (4 * end) & 0xF;
                            // Only true is ever written here; outputs not named by any channel
                            // keep whatever the caller's map held.
                            if (val >= 0 && val != 0xF && val < n)
                            {
                                info.map[val].xo_out.output[j] = true;
                            }
                        }
                        else if (idx < n)
                        {
                            // From _16CHANNEL on, up to 16 mixer inputs are read from byte 18 in
                            // the blocked layout used by the module parser. The crossover target
                            // of channel idx is the low six bits of byte 50 + j, with 0x3F meaning
                            // none.
                            int len_copy;
                            len_copy = Math.Min(16, info.map[idx].mixer.input.Length);
                            for (int i = 0; i < len_copy; i++)
                            {
                                int idx2 = i / CommonDef.NUMCHDSP_MAX;
                                int idx3 = i % CommonDef.NUMCHDSP_MAX;
                                info.map[idx].mixer.input[i] = (((ret_data[18 + (CommonDef.NUMCHDSP_MAX * idx2) + j] >> idx3) & 1) == 1) ? true : false;
                            }

                            int val;
                            val = ret_data[50 + j] & 0x3F;
                            if (val >= 0 && val != 0x3F && val < n)
                            {
                                info.map[val].xo_out.output[idx] = true;
                            }

                            // From MIXOVER on, bytes from 58 give, for each map entry i, whether
                            // channel idx feeds its crossover input. Entries whose xo_in array is
                            // too short to hold idx are skipped.
                            if (rev >= CommonDef.GetFWRevChange(RevChange.MIXOVER))
                            {
                                for (int i = 0; i < n; i++)
                                {
                                    int idx2 = i / CommonDef.NUMCHDSP_MAX;
                                    int idx3 = i % CommonDef.NUMCHDSP_MAX;
                                    if (idx < info.map[i].xo_in.input.Length)
                                    {
                                        info.map[i].xo_in.input[idx] = (((ret_data[58 + (CommonDef.NUMCHDSP_MAX * idx2) + j] >> idx3) & 1) == 1) ? true : false;
                                    }
                                }
                            }

                            // From MATRIX_MOD on, byte 90 + j gives pinout_split as the raw
                            // six-bit value 0 to 63.
                            if (rev >= CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
                            {
                                if (idx < info.map.Length)
                                {
                                    info.map[idx].pinout_split = (int)(ret_data[90 + j] & 0x3F);
                                }
                            }
                        }
                    }
                }
            }

            return error;
        }

        /// <summary>
        /// Checks SECONDARY_MSG_ACK followed by SOURCE_ACK_PARAMS, then decodes up to 32 sources,
        /// as many as flag holds. Flag i is bit i % NUMCHDSP_MAX of byte 2 + i / NUMCHDSP_MAX, and
        /// label i is the fixed-width slot from byte 6 + i * DSPNAME_MAXLEN. label must have at
        /// least as many elements as are decoded.
        /// </summary>
        public static ErrorLog Parse_GetSourcesSettings(byte[] ret_data, int len,
                                                        bool[] flag, string[] label)
        {
            ErrorLog error = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                error = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.SOURCE_ACK_PARAMS)
            {
                error = ErrorLog.Ackunknown;
            }
            else
            {
                int copylen;
                copylen = Math.Min(flag.Length, 32);
                for (int i = 0; i < copylen; i++)
                {
                    int idx2 = i / CommonDef.NUMCHDSP_MAX;
                    int idx3 = i % CommonDef.NUMCHDSP_MAX;
                    flag[i] = (((ret_data[2 + idx2] >> idx3) & 1) == 1) ? true : false;

                    char[] temp = new char[CommonDef.DSPNAME_MAXLEN + 1];
                    for (int j = 0; j < CommonDef.DSPNAME_MAXLEN; j++)
                    {
                        temp[j] = (char)ret_data[6 + i * CommonDef.DSPNAME_MAXLEN + j];
                        if (temp[j] == 0)
                            break;
                    }
                    label[i] = new string(temp);
                    label[i] = label[i].Trim('\0');
                }
            }

            return error;

        }

        /// <summary>
        /// Fills param from a PINOUT_ACK_AMPLICONFIG reply in one of two layouts, chosen by whether
        /// rev is below HLMSG. In the older layout most fields appear only from their own revision
        /// threshold on and are otherwise left as the caller had them; the newer layout always
        /// carries all of them.
        /// </summary>
        public static ErrorLog Parse_GetPinAmpliConfig(uint rev, byte[] ret_data, int len,
                                                       ref PinAmpliConfig param)
        {
            ErrorLog error = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.PINOUT_ACK_AMPLICONFIG)
            {
                error = ErrorLog.Ackunknown;
            }
            else
            {
                float gain;
                if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                {
                    // Negative gains are clamped to 0 and 1e-10 is added so the logarithm stays
                    // finite: a received 0 becomes -200 dB, and 1.0 becomes about 0 dB.
                    gain = Math.Max(0, BitConverter.ToSingle(ret_data, 1));
                    param.gain = 20 * Math.Log10(gain + 1e-10);

                    if (rev >= CommonDef.GetFWRevChange(RevChange.AMPLAVAILABLELIST))
                    {
                        gain = BitConverter.ToSingle(ret_data, 5);
                        param.maxvolt = gain;
                    }
                    // Each channel field below uses the low six bits of its byte, with 0x3F
                    // meaning none and stored as -1; mode and resistance use the whole byte, with
                    // 0xFF as none.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.NEW_AMPLIMANAGER))
                    {
                        param.mode = ret_data[9];
                        if (param.mode == 0xFF)
                            param.mode = -1;

                        param.resistance = ret_data[10];
                        if (param.resistance == 0xFF)
                            param.resistance = -1;

                        param.enable_ch = ret_data[11] & 0x3F;
                        if (param.enable_ch == 0x3F)
                            param.enable_ch = -1;

                        param.powerdown_ch = ret_data[12] & 0x3F;
                        if (param.powerdown_ch == 0x3F)
                            param.powerdown_ch = -1;

                        param.powermute_ch = ret_data[13] & 0x3F;
                        if (param.powermute_ch == 0x3F)
                            param.powermute_ch = -1;

                        param.overcurr_ch = ret_data[14] & 0x3F;
                        if (param.overcurr_ch == 0x3F)
                            param.overcurr_ch = -1;

                        param.overtemp_ch = ret_data[15] & 0x3F;
                        if (param.overtemp_ch == 0x3F)
                            param.overtemp_ch = -1;

                        param.protection_ch = ret_data[16] & 0x3F;
                        if (param.protection_ch == 0x3F)
                            param.protection_ch = -1;

                        param.clip_ch = ret_data[17] & 0x3F;
                        if (param.clip_ch == 0x3F)
                            param.clip_ch = -1;

                        param.temp_ch = ret_data[18] & 0x3F;
                        if (param.temp_ch == 0x3F)
                            param.temp_ch = -1;

                        // Byte 18 carries temp_ch in its low six bits and the bRealA and bRealV
                        // flags in bits 6 and 7.
                        param.bRealA = (((ret_data[18] >> 6) & 1) == 1) ? true : false;
                        param.bRealV = (((ret_data[18] >> 7) & 1) == 1) ? true : false;

                        // The 49 amplifier entries are unsigned 16-bit values at bytes 19 to 116,
                        // so the impedance read below starts right after them at 117.
                        // param.available_ampli.list must hold at least 49 elements.
                        Array.Clear(param.available_ampli.list, 0, 49);
                        for (int i = 0; i < 49; i++)
                        {
                            ushort temp;
                            temp = BitConverter.ToUInt16(ret_data, 19 + i * 2);
                            param.available_ampli.list[i] = temp;
                        }
                        // Bit 6 of byte 17 is inverted, so set means bEmptyAmpli is false, while
                        // bit 7 sets bFixedAmpli. Both share byte 17 with clip_ch in the low six
                        // bits.
                        param.available_ampli.bEmptyAmpli = (((ret_data[17] >> 6) & 1) == 1) ? false : true;
                        param.available_ampli.bFixedAmpli = (((ret_data[17] >> 7) & 1) == 1) ? true : false;
                    }

                    // Bit 6 of bytes 11, 12 and 13 carries enable, powerdown and powermute,
                    // alongside the channel numbers in the low six bits of the same bytes.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.AMPLIENABLE_osLV))
                    {
                        param.enable = (((ret_data[11] >> 6) & 1) == 1) ? true : false;
                        param.powerdown = (((ret_data[12] >> 6) & 1) == 1) ? true : false;
                        param.powermute = (((ret_data[13] >> 6) & 1) == 1) ? true : false;
                    }

                    // Impedance is sent in tenths, so 80 becomes 8.0; a 0 is replaced by 20.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.AMPLIENABLE_osLV))
                    {
                        short temp;
                        temp = BitConverter.ToInt16(ret_data, 117);
                        if (temp == 0)
                            param.impedance = 20;
                        else
                            param.impedance = ((double)temp / 10.0);
                    }
                }
                else
                {
                    // In the newer layout, gain is at 13 with the same clamp and offset as above,
                    // maxvolt at 17, mode and resistance at 21 and 22 with 0xFF as none, and
                    // impedance in tenths at 23 with 0 meaning 20.
                    gain = Math.Max(0, BitConverter.ToSingle(ret_data, 13));
                    param.gain = 20 * Math.Log10(gain + 1e-10);

                    gain = BitConverter.ToSingle(ret_data, 17);
                    param.maxvolt = gain;

                    param.mode = ret_data[21];
                    if (param.mode == 0xFF)
                        param.mode = -1;

                    param.resistance = ret_data[22];
                    if (param.resistance == 0xFF)
                        param.resistance = -1;

                    short temp;
                    temp = BitConverter.ToInt16(ret_data, 23);
                    if (temp == 0)
                        param.impedance = 20;
                    else
                        param.impedance = ((double)temp / 10.0);

                    // Byte 25 packs powermute (bit 0), enable (1), powerdown (2), bRealA (4),
                    // bRealV (5), the inverted empty flag (6) and the fixed flag (7); bit 3 is not
                    // read.
                    param.powermute = ((ret_data[25] & 1) == 1) ? true : false;
                    param.enable = (((ret_data[25] >> 1) & 1) == 1) ? true : false;
                    param.powerdown = (((ret_data[25] >> 2) & 1) == 1) ? true : false;
                    param.available_ampli.bEmptyAmpli = (((ret_data[25] >> 6) & 1) == 1) ? false : true;
                    param.available_ampli.bFixedAmpli = (((ret_data[25] >> 7) & 1) == 1) ? true : false;
                    param.bRealA = (((ret_data[25] >> 4) & 1) == 1) ? true : false;
                    param.bRealV = (((ret_data[25] >> 5) & 1) == 1) ? true : false;

                    // Channel fields are signed 16-bit values at bytes 26 to 41, taken as sent,
                    // with no 0x3F-to-minus-one mapping in this layout.
                    param.enable_ch = BitConverter.ToInt16(ret_data, 26);
                    param.powerdown_ch = BitConverter.ToInt16(ret_data, 28);
                    param.powermute_ch = BitConverter.ToInt16(ret_data, 30);
                    param.overcurr_ch = BitConverter.ToInt16(ret_data, 32);
                    param.overtemp_ch = BitConverter.ToInt16(ret_data, 34);
                    param.protection_ch = BitConverter.ToInt16(ret_data, 36);
                    param.clip_ch = BitConverter.ToInt16(ret_data, 38);
                    param.temp_ch = BitConverter.ToInt16(ret_data, 40);

                    // The amplifier list in this layout occupies bytes 42 to 139.
                    Array.Clear(param.available_ampli.list, 0, 49);
                    for (int i = 0; i < 49; i++)
                    {
                        ushort temp2 = BitConverter.ToUInt16(ret_data, 42 + i * 2);
                        param.available_ampli.list[i] = temp2;
                    }
                }
            }

            return error;
        }

    }
}
