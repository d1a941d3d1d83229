/*
 * Decodes device reply buffers into zone settings, identification impulse responses, ANC path
 * results, GPIO pin settings, available GPIO types and external change tables. Each parser first
 * checks one or two opcode bytes; on a mismatch it returns Ackunknown and writes nothing. Most
 * parsers then pick a byte layout by comparing `rev` with CommonDef.GetFWRevChange thresholds; the
 * HLMSG layout moves the same fields further into the buffer (by 15 bytes for zones, 10 for GPIO).
 * Results go into ref arguments or into the object passed in, and the methods share no state with
 * each other.
 */
using System;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_CoreShared;

namespace RenmeRel.Messages
{
    public partial class MsgParser
    {
        #region ZONE
        /// <summary>
        /// Fills `param` from a zone-parameter reply and returns Success, Ackunknown for wrong
        /// opcodes, or Nullpointer when the reply's valid bit is clear.
        /// </summary>
        public static ErrorLog Parse_GetZoneParam(uint rev, Byte[] ret_data, int len, ref ZoneParams param)
        {
            ErrorLog res = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                res = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.ZONE_ACK_PARAMS)
            {
                res = ErrorLog.Ackunknown;
            }
            else
            {
                bool bValid = false;
                // The valid flag sits in bit 0 of byte 2 in the older layout and of byte 17 in the
                // HLMSG layout.
                if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                    bValid = ((ret_data[2] & 1) == 1);  // Check last bit
                else
                    bValid = ((ret_data[17] & 1) == 1);  // Check last bit

                if (!bValid)
                {
                    // An invalid zone leaves every field of `param` as it was.
                    res = ErrorLog.Nullpointer;
                }
                else
                {
                    if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                    {
                        param.data.idx_dsp = ret_data[3];

                        // Gain comes in half steps offset by 96: byte 192 gives 0.0, 193 gives
                        // 0.5, and 0 gives -96.
                        param.data.zone_gain.gain = ret_data[10] / 2.0 - 96;
                        param.data.bMute = ((ret_data[11] & 1) == 1);
                        param.data.bLinkLR = ((ret_data[11] >> 1 & 1) == 1);

                        // The buffer has one spare slot, so it always keeps a trailing zero.
                        // Copying stops at the first zero byte, and Trim then removes the NUL
                        // padding. Each byte becomes the char with the same code.
                        char[] name = new char[CommonDef.DSPNAME_MAXLEN + 1];
                        for (int k = 0; k < CommonDef.DSPNAME_MAXLEN; k++)
                        {
                            name[k] = (char)ret_data[12 + k];
                            if (name[k] == 0)
                                break;
                        }
                        param.label = new string(name);
                        param.label = param.label.Trim(new char[1] { '\0' });

                        int idx = 24;
                        // The extended block applies only when its first 4-byte word (the colour)
                        // is nonzero; otherwise those fields keep their previous values.
                        if (BitConverter.ToUInt32(ret_data, idx) != 0)
                        {
                            param.data.color = BitConverter.ToUInt32(ret_data, idx);
                            param.data.posx = (short)BitConverter.ToInt16(ret_data, idx + 4);
                            param.data.posy = (short)BitConverter.ToInt16(ret_data, idx + 6);
                            // Byte idx+8 packs seven flags, one per bit from bit 0 to bit 6, in
                            // the order read below.
                            param.data.bCheckMic = ((ret_data[idx + 8] & 1) == 1);
                            param.data.bCheckNoisyEnv = ((ret_data[idx + 8] >> 1 & 1) == 1);
                            param.data.isMinimized = ((ret_data[idx + 8] >> 2 & 1) == 1);
                            param.data.bSrcMultiSel = ((ret_data[idx + 8] >> 3 & 1) == 1);
                            param.data.bSrcAutoSel = ((ret_data[idx + 8] >> 4 & 1) == 1);
                            param.data.bManualOutLvl = ((ret_data[idx + 8] >> 5 & 1) == 1);
                            param.data.bUseLight = ((ret_data[idx + 8] >> 6 & 1) == 1);

                            // Byte idx+9 has two meanings: in manual mode it is an output level
                            // stored negated (20 gives -20), otherwise it is the mic threshold.
                            if (param.data.bManualOutLvl)
                                param.data.outLvl = -ret_data[idx + 9];
                            else
                                param.data.thMic = ret_data[idx + 9];

                            param.data.gainmax = ret_data[idx + 10];

                            // The low nibble is the preset and the high nibble the range, so 0x35
                            // gives preset 5 and range 3.
                            param.data.percept_preset = (PerceptPreset)(ret_data[idx + 11] & 0x0F);
                            param.data.percept_range = (PerceptRange)(ret_data[idx + 11] >> 4 & 0x0F);

                            param.data.mic_idx = ret_data[idx + 12];

                            param.data.percept_mode = (PerceptModeEnum)(ret_data[idx + 13] & 0x0F);

                            var tmp = BitConverter.ToInt16(ret_data, idx + 14);
                            // A zero width or height is replaced by the preset default.
                            param.data.width = (tmp == 0) ? ZonePresetParams.DEFAULT_WIDTH : tmp;

                            tmp = BitConverter.ToInt16(ret_data, idx + 16);
                            param.data.height = (tmp == 0) ? ZonePresetParams.DEFAULT_HEIGHT : tmp;

                            param.data.micLvl = ret_data[idx + 18];
                        }

                        // Per-source state exists only from the SOURCEPARAMS_onZONE revision on.
                        // It is applied only to sources already in `source_list`, so a null list
                        // skips it.
                        if (rev >= CommonDef.GetFWRevChange(RevChange.SOURCEPARAMS_onZONE))
                        {
                            if (param.data.source_list != null)
                            {
                                foreach (var it in param.data.source_list)
                                {
                                    int id = it.id;
                                    // The source id selects a byte in the on/off mask starting at
                                    // 68 and a bit within it, using NUMCHDSP_MAX bits per byte.
                                    int iByte = id / CommonDef.NUMCHDSP_MAX;
                                    int bit = id % CommonDef.NUMCHDSP_MAX;

                                    it.bON = ((ret_data[68 + iByte] >> bit & 1) == 1);
                                    // Priority is one byte per source, indexed directly by id from
                                    // byte 73.
                                    it.priority = ret_data[73 + id];

                                }
                            }
                            // Bit 0 of byte 72 overwrites the bSrcAutoSel value decoded from the
                            // flags byte above, so this line must stay after that block.
                            param.data.bSrcAutoSel = ((ret_data[72] >> 0 & 1) == 1);
                        }

                    }
                    else
                    {
                        // In the HLMSG layout, source bits and priorities are relative to this
                        // 16-bit start channel.
                        int StartChannel = BitConverter.ToInt16(ret_data, 10);

                        // The DSP index widens to 16 bits here, against a single byte in the older
                        // layout.
                        param.data.idx_dsp = BitConverter.ToInt16(ret_data, 18);

                        param.data.zone_gain.gain = ret_data[25] / 2.0 - 96;
                        param.data.bMute = ((ret_data[26] & 1) == 1);
                        param.data.bLinkLR = ((ret_data[26] >> 1 & 1) == 1);

                        char[] name = new char[CommonDef.DSPNAME_MAXLEN + 1];
                        for (int k = 0; k < CommonDef.DSPNAME_MAXLEN; k++)
                        {
                            name[k] = (char)ret_data[27 + k];
                            if (name[k] == 0)
                                break;
                        }
                        param.label = new string(name);
                        param.label = param.label.Trim(new char[1] { '\0' });

                        int idx = 39;

                        if (BitConverter.ToUInt32(ret_data, idx) != 0)
                        {
                            param.data.color = BitConverter.ToUInt32(ret_data, idx);
                            param.data.posx = (short)BitConverter.ToInt16(ret_data, idx + 4);
                            param.data.posy = (short)BitConverter.ToInt16(ret_data, idx + 6);
                            param.data.bCheckMic = ((ret_data[idx + 8] & 1) == 1);
                            param.data.bCheckNoisyEnv = ((ret_data[idx + 8] >> 1 & 1) == 1);
                            param.data.isMinimized = ((ret_data[idx + 8] >> 2 & 1) == 1);
                            param.data.bSrcMultiSel = ((ret_data[idx + 8] >> 3 & 1) == 1);
                            param.data.bSrcAutoSel = ((ret_data[idx + 8] >> 4 & 1) == 1);
                            param.data.bManualOutLvl = ((ret_data[idx + 8] >> 5 & 1) == 1);
                            param.data.bUseLight = ((ret_data[idx + 8] >> 6 & 1) == 1);

                            if (param.data.bManualOutLvl)
                                param.data.outLvl = -ret_data[idx + 9];
                            else
                                param.data.thMic = ret_data[idx + 9];

                            param.data.gainmax = ret_data[idx + 10];

                            param.data.percept_preset = (PerceptPreset)(ret_data[idx + 11] & 0x0F);
                            param.data.percept_range = (PerceptRange)(ret_data[idx + 11] >> 4 & 0x0F);

                            param.data.mic_idx = ret_data[idx + 12];

                            param.data.percept_mode = (PerceptModeEnum)(ret_data[idx + 13] & 0x0F);

                            var tmp = BitConverter.ToInt16(ret_data, idx + 14);
                            param.data.width = (tmp == 0) ? ZonePresetParams.DEFAULT_WIDTH : tmp;

                            tmp = BitConverter.ToInt16(ret_data, idx + 16);
                            param.data.height = (tmp == 0) ? ZonePresetParams.DEFAULT_HEIGHT : tmp;

                            param.data.micLvl = ret_data[idx + 18];
                        }

                        if (param.data.source_list != null)
                        {
                            foreach (var src in param.data.source_list)
                            {
                                // Converts the absolute source id to a slot in this reply. Sources
                                // outside [0, NUMCHDSP_MAX_HL) belong to another reply and are
                                // left unchanged.
                                int nSrc = src.id - StartChannel;

                                if (nSrc >= 0 && nSrc < CommonDef.NUMCHDSP_MAX_HL)
                                {
                                    int iByte = nSrc / CommonDef.NUMCHDSP_MAX;
                                    int bit = nSrc % CommonDef.NUMCHDSP_MAX;

                                    src.bON = ((ret_data[83 + iByte] >> bit & 1) == 1);
                                    // Priorities are 16-bit, two bytes per slot from byte 88; slot
                                    // 3 reads bytes 94 and 95.
                                    src.priority = BitConverter.ToInt16(ret_data, 88 + 2 * nSrc);

                                }
                            }
                        }

                        // Unlike the older layout, this runs without any revision check and always
                        // overrides bSrcAutoSel from the flags byte.
                        param.data.bSrcAutoSel = ((ret_data[87] >> 0 & 1) == 1);
                    }
                }
            }
            return res;
        }
        #endregion //ZONE

        #region IDENTIFY
        /// <summary>
        /// Parses one package of an identification impulse response into `IR`. A warning reply sets
        /// only status and noise; a full reply sets SNR, optional info fields and 1024 samples.
        /// Callers pass each package index so the packages fill consecutive slices.
        /// </summary>
        public static ErrorLog Parse_GetAEqIdentIR(uint rev, Byte[] ret_data, int len, double[] IR, int ipkg, ref double SNR, ref double noise_lvl, ref int latency, ref int outlev, ref int irlen)
        {
            var res = ErrorLog.Success;

            if (ret_data[0] == DevOpcode.IDENT_ACK_IRWARNING)
            {
                // No-mic (bit 0) wins over noisy-environment (bit 1); with neither bit set, the
                // warning still counts as Success.
                if ((ret_data[1] >> 0 & 1) == 1)
                    res = ErrorLog.IdentNomic;
                else if ((ret_data[1] >> 1 & 1) == 1)
                    res = ErrorLog.IdentNoisyenv;
                else
                    res = ErrorLog.Success;

                if (rev >= CommonDef.GetFWRevChange(RevChange.IDENT_GETIRINFO))
                {
                    // Noise level is stored as an offset from 255: byte 255 gives 0 and 200 gives
                    // -55.
                    noise_lvl = ret_data[2] - 255;
                }
            }
            else if (ret_data[0] != DevOpcode.IDENT_ACK_IR)
            {
                res = ErrorLog.Ackunknown;
            }
            else
            {
                SNR = ret_data[1];

                int iStart = 2;
                // Newer revisions insert an info header, which moves the samples from byte 2 to
                // byte 16.
                if (rev >= CommonDef.GetFWRevChange(RevChange.IDENT_GETIRINFO))
                {
                    noise_lvl = ret_data[2] - 255;
                    latency = ret_data[3];
                    // The cast to int makes the subtraction signed, so 250 yields -5.
                    outlev = (int)ret_data[4] - 255;

                    // irlen stays 0 unless the firmware is new enough to report a length.
                    irlen = 0;
                    if (rev >= CommonDef.GetFWRevChange(RevChange.IDENT_GETIRLEN))
                    {
                        Int16 _irlen = BitConverter.ToInt16(ret_data, 5);
                        // The device sends length minus one: 1023 gives 1024.
                        irlen = _irlen + 1;
                    }

                    iStart = 16;
                }

                // Reads 1024 four-byte floats (4096 bytes from iStart) into slice ipkg. Package 2
                // fills indexes 2048 to 3071, so `IR` must hold (ipkg+1)*1024 values. BitConverter
                // uses the host byte order.
                for (int i = 0; i < 1024; i++)
                {
                    var tmpIR = BitConverter.ToSingle(ret_data, iStart + i * 4);
                    IR[ipkg * 1024 + i] = tmpIR;
                }
            }

            return res;
        }

        /// <summary>
        /// HLMSG form of the IR parser. Every field moves to byte 13 or later, the info fields need
        /// no revision check, and each package carries 256 samples starting at byte 28.
        /// </summary>
        public static ErrorLog Parse_GetAEqIdentIR_HL(uint rev, Byte[] ret_data, int len, double[] IR, int iPkg, ref double SNR, ref double noise_lvl, ref int latency, ref int outlev, ref int irlen)
        {
            var res = ErrorLog.Success;

            if (ret_data[0] == DevOpcode.IDENT_ACK_IRWARNING)
            {
                if ((ret_data[13] >> 0 & 1) == 1)
                    res = ErrorLog.IdentNomic;
                else if ((ret_data[13] >> 1 & 1) == 1)
                    res = ErrorLog.IdentNoisyenv;
                else
                    res = ErrorLog.Success;

                // A warning reply here also reports the noise level, but leaves SNR and `IR`
                // untouched.
                noise_lvl = ret_data[14] - 255;
            }
            else if (ret_data[0] != DevOpcode.IDENT_ACK_IR)
            {
                res = ErrorLog.Ackunknown;
            }
            else
            {
                SNR = ret_data[13];
                noise_lvl = ret_data[14] - 255;
                latency = ret_data[15];
                outlev = (int)ret_data[16] - 255;

                irlen = 0;
                if (rev >= CommonDef.GetFWRevChange(RevChange.IDENT_GETIRLEN))
                {
                    Int16 _irlen = BitConverter.ToInt16(ret_data, 17);
                    irlen = _irlen + 1;
                }

                // Package iPkg fills IR[iPkg*256] to IR[iPkg*256+255]; package 3 covers indexes
                // 768 to 1023.
                for (int i = 0; i < 256; i++)
                {
                    var tmpIR = BitConverter.ToSingle(ret_data, 28 + i * 4);
                    IR[iPkg * 256 + i] = tmpIR;
                }
            }

            return res;
        }

        /// <summary>
        /// Reads the ANC path identification reply. It returns a status taken from flag bits and
        /// always writes SNR, even when a flag reports a problem.
        /// </summary>
        public static ErrorLog Parse_SetANCIdentPath(uint rev, Byte[] ret_data, int len, ref double SNR, ref double noise)
        {
            ErrorLog res = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.IDENT_ACK_SETANCPATH)
            {
                res = ErrorLog.Ackunknown;
            }
            else
            {
                // Precedence is no-mic (bit 0), then noisy environment (bit 1), then a general
                // error (bit 2); with no flag set, the status stays Success.
                if (((ret_data[1] >> 0) & 1) == 1)
                    res = ErrorLog.IdentNomic;
                else if (((ret_data[1] >> 1) & 1) == 1)
                    res = ErrorLog.IdentNoisyenv;
                else if (((ret_data[1] >> 2) & 1) == 1)
                    res = ErrorLog.Ackerror;

                SNR = ret_data[2];
                // Noise is written only from the IDENT_GETIRINFO revision on, using the same 255
                // offset as the IR parsers.
                if (rev >= CommonDef.GetFWRevChange(RevChange.IDENT_GETIRINFO))
                    noise = ret_data[3] - 255;
            }
            return res;
        }
        #endregion //IDENTIFY

        #region GPIO
        /// <summary>
        /// Fills the GPIO pin object from a GPIO parameter reply in either the pre-HLMSG or the
        /// HLMSG layout.
        /// </summary>
        public static ErrorLog Parse_GetGPIOParams(uint rev, Byte[] ret_data, int len, PinGPIOInfo param)
        {
            ErrorLog res = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                res = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_GPIOPARAMS)
            {
                res = ErrorLog.Ackunknown;
            }
            else
            {
                if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
                {
                    // Bit 0 sets the direction (1 is output), bit 1 the active-low flag and bit 2
                    // the OR rule.
                    param.gpio_type = ((ret_data[3] & 1) == 1) ? GPIOType.Out : GPIOType.In;
                    param.bLow = ((ret_data[3] >> 1 & 1) == 1);
                    param.bRuleOR = ((ret_data[3] >> 2 & 1) == 1);

                    // The same type byte is read as an input or an output type depending on the
                    // direction decoded above; the other type field is not changed.
                    byte type = ret_data[4];
                    if (param.gpio_type == GPIOType.In)
                        param.in_type = (GPInType)type;
                    else
                        param.out_type = (GPOutType)type;

                    bool bTrigOrController = false;
                    Utility.GetGPIONumChannels((int)param.gpio_type, type, 1, 1, 1, 1, ref bTrigOrController);

                    // At most 32 channel bits are read, since the mask spans 4 bytes, and never
                    // more than ch_list holds.
                    int max = Math.Min(param.ch_list.Length, 256 / 8);
                    for (int i = 0; i < max; i++)
                    {
                        int iByte = i / 8;
                        int bit = i % 8;

                        // Bits are read least significant first from byte 7, so channel 9 is bit 1
                        // of byte 8.
                        param.ch_list[i] = ((ret_data[7 + iByte] >> bit & 1) == 1);
                    }
                    // Copies as many bytes as vect_params holds, starting at byte 11, so the array
                    // length must match the reply.
                    Array.Copy(ret_data, 11, param.vect_params, 0, param.vect_params.Length);
                }
                else
                {
                    param.gpio_type = ((ret_data[13] & 1) == 1) ? GPIOType.Out : GPIOType.In;
                    param.bLow = ((ret_data[13] >> 1 & 1) == 1);
                    param.bRuleOR = ((ret_data[13] >> 2 & 1) == 1);

                    byte type = ret_data[14];
                    if (param.gpio_type == GPIOType.In)
                        param.in_type = (GPInType)type;
                    else
                        param.out_type = (GPOutType)type;

                    // The HLMSG reply carries a slice of channels beginning at this 16-bit start
                    // channel.
                    int StartChannel = BitConverter.ToInt16(ret_data, 9);

                    // A negative start reads nothing. Otherwise the count is capped by the room
                    // left in ch_list; for example, start 32 with 64 slots gives 32 channels
                    // written to 32 to 63. A start beyond the list length makes max negative, and
                    // the loop is skipped.
                    int max = (StartChannel < 0) ? 0 : Math.Min(param.ch_list.Length - StartChannel, 256 / 8);
                    for (int i = 0; i < max; i++)
                    {
                        int iByte = i / 8;
                        int bit = i % 8;

                        param.ch_list[i + StartChannel] = ((ret_data[17 + iByte] >> bit & 1) == 1);
                    }
                    Array.Copy(ret_data, 21, param.vect_params, 0, param.vect_params.Length);
                }
            }
            return res;
        }

        /// <summary>
        /// Reads which GPIO types the device offers: 256 input-type flags from bytes 2 to 33, then
        /// 128 output-type flags from bytes 34 to 49. The result does not depend on the firmware
        /// revision.
        /// </summary>
        public static ErrorLog Parse_GetAvailableGPIO(Byte[] ret_data, int len, GPIOManager gpio)
        {
            ErrorLog res = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                res = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_AVAILABLEGPIO)
            {
                res = ErrorLog.Ackunknown;
            }
            else
            {
                for (int i = 0; i < 256; i++)
                {
                    int iByte = i / 8;
                    int bit = i % 8;

                    gpio.in_type_available[i] = ((ret_data[2 + iByte] >> bit & 1) == 1);
                }
                for (int i = 0; i < 128; i++)
                {
                    int iByte = i / 8;
                    int bit = i % 8;

                    gpio.out_type_available[i] = ((ret_data[34 + iByte] >> bit & 1) == 1);
                }
            }
            return res;
        }
        #endregion

        #region ExtChange

        /// <summary>
        /// Fills page iPg of the external change table. Each page covers NUMCHDSP_MAX entries per
        /// list and sets up to 32 of them, fewer at the end of an array. Four bit masks of 4 bytes
        /// each sit at bytes 1, 5, 9 and 13, and the module flags follow.
        /// </summary>
        public static ErrorLog Parse_GetExternalChangeTab(uint rev, int iPg, Byte[] ret_data, int len, ExternalChangeTab param)
        {
            ErrorLog res = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.EXTSERVER_ACK_CHANGETAB)
            {
                res = ErrorLog.Ackunknown;
            }
            else
            {
                // Entries are written from iPg*NUMCHDSP_MAX onward. If the page lies past the end
                // of the array, max is not positive and nothing is written.
                int max = Math.Min(32, param.bPinIn.Length - iPg * CommonDef.NUMCHDSP_MAX);
                for (int i = 0; i < max; i++)
                {
                    int iByte = i / CommonDef.NUMCHDSP_MAX;
                    int bit = i % CommonDef.NUMCHDSP_MAX;

                    param.bPinIn[iPg * CommonDef.NUMCHDSP_MAX + i] = ((ret_data[1 + iByte] >> bit & 1) == 1);
                }

                max = Math.Min(32, param.bModIn.Length - iPg * CommonDef.NUMCHDSP_MAX);
                for (int i = 0; i < max; i++)
                {
                    int iByte = i / CommonDef.NUMCHDSP_MAX;
                    int bit = i % CommonDef.NUMCHDSP_MAX;

                    param.bModIn[iPg * CommonDef.NUMCHDSP_MAX + i] = ((ret_data[5 + iByte] >> bit & 1) == 1);
                }

                max = Math.Min(32, param.bModOut.Length - iPg * CommonDef.NUMCHDSP_MAX);
                for (int i = 0; i < max; i++)
                {
                    int iByte = i / CommonDef.NUMCHDSP_MAX;
                    int bit = i % CommonDef.NUMCHDSP_MAX;

                    param.bModOut[iPg * CommonDef.NUMCHDSP_MAX + i] = ((ret_data[9 + iByte] >> bit & 1) == 1);
                }

                max = Math.Min(32, param.bPinOut.Length - iPg * CommonDef.NUMCHDSP_MAX);
                for (int i = 0; i < max; i++)
                {
                    int iByte = i / CommonDef.NUMCHDSP_MAX;
                    int bit = i % CommonDef.NUMCHDSP_MAX;

                    param.bPinOut[iPg * CommonDef.NUMCHDSP_MAX + i] = ((ret_data[13 + iByte] >> bit & 1) == 1);
                }

                //Module
                param.bNoiseMasking = ((ret_data[17] >> 0 & 1) == 1);
                // Byte 17 holds noise masking (bit 0), ANC (bit 1) and five Audio3D flags (bits 2
                // to 6). Byte 18 holds Bluetooth (bit 0) and master gain (bit 1).
                param.bANC = ((ret_data[17] >> 1 & 1) == 1);
                param.bBluetooth = ((ret_data[18] >> 0 & 1) == 1);
                param.bMasterGain = ((ret_data[18] >> 1 & 1) == 1);

                for (int i = 0; i < 5; i++)
                {
                    // Audio3D entry i reads bit 2+i of byte 17, so entry 4 is bit 6.
                    param.bAudio3D[i] = ((ret_data[17] >> (2 + i) & 1) == 1);
                }

                if (rev >= CommonDef.GetFWRevChange(RevChange.SOURCEPARAMS_onZONE))
                {
                    // Zone change flags exist only from the SOURCEPARAMS_onZONE revision on. Their
                    // mask starts at byte 19 and is split by 8 bits per byte, while the entry
                    // offset still uses NUMCHDSP_MAX per page.
                    max = Math.Min(32, param.bZone.Length - iPg * CommonDef.NUMCHDSP_MAX);
                    for (int i = 0; i < max; i++)
                    {
                        int iByte = i / 8;
                        int bit = i % 8;

                        param.bZone[iPg * CommonDef.NUMCHDSP_MAX + i] = ((ret_data[19 + iByte] >> bit & 1) == 1);
                    }
                }
            }
            return res;
        }
        #endregion
    }
}
