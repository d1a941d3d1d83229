/*
 * Builds the byte payloads for device DSP commands: FIR filter design, custom FIR taps (sent whole
 * or in high-level packages), audio settings, single-band and multiband limiters, limiter bypass,
 * IIR filter and input module enable/config. Each static builder sets len_send and len_rcvd
 * through its ref parameters, allocates send_data at len_send bytes, writes the opcode at byte 0,
 * then packs bit fields and floats at fixed offsets. The firmware revision passed in as rev is
 * compared against GetFWRevChange thresholds to choose the payload length and which fields are
 * written. Bit fields are combined with += on a freshly zeroed array, which acts like OR only
 * while fields do not overlap and each value fits its mask. The methods share no state.
 */
using RenmeRel.Messages;
using System;
using System.Collections.Generic;
using System.Text;
using WCommon = XF_CoreCommon.WCommon;

namespace RenmeRel.Messages
{
    public partial class MsgFactory
    {
        #region DSP COMPONENT
        /// <summary>
        /// Packs one FIR design for the channels flagged in vch. Header layout: byte 1 is the
        /// channel mask; bytes 2–3 hold the length, decimation code and custom mode; byte 4 holds
        /// window type, shape and direction; bytes 5–12 hold two floats. From the FIR_UPDATING
        /// revision on, a block specific to the design method starts at byte 13.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendFIRFilter(XF_CoreCommon.ProtocolType protocol, uint rev, int dir, bool[] vch, int lench, XF_CoreShared.FIRChannelParams param, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.IOMOD_SET_FIRFILTER;
            len_rcvd = protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            // Firmware older than FIR_UPDATING gets exactly 13 bytes, ending after freq2. The
            // method block at byte 13 is written only under the matching check further down, so it
            // never runs against this short array.
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.FIR_UPDATING))
            {
                len_send = 13;
            }
            send_data = new byte[len_send];


            // OPCODE
            send_data[0] = (byte)WCommon.DevOpcode.IOMOD_SET_FIRFILTER;

            // CHANNEL ENABLE
            send_data[1] = 0;
            // One mask byte holds at most 8 channels. lench limits how far vch is read, so vch
            // needs at least min(lench, 8) entries. Example: vch {true, false, true} with lench 3
            // gives 0b101 = 5.
            int len = Math.Min(lench, 8);
            for (int i = 0; i < len; i++)
            {
                send_data[1] += (Byte)((((vch[i]) ? 1 : 0) & 0x1) << i);
            }

            // FIR LEN
            int FIR_len = ((int)param.system.len / (int)param.system.decf) - 1 - 1;// fir_len-1; param comes already in FIR index dimension.
            // Before this check FIR_len is len/decf minus 2 (integer division). Example: if the
            // casts give 512 and 4, FIR_len is 126. Firmware older than _16CHANNEL gets one more,
            // here 127.
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
                FIR_len++;
            // The length is split into 11 bits: the low byte goes in byte 2 and bits 8–10 in the
            // low three bits of byte 3. Example: 1023 (0x3FF) gives byte 2 = 0xFF and byte 3 =
            // 0x03. Byte 3 bits 6–7 then carry the custom mode: 0 when no custom taps are loaded,
            // 2 when taps are loaded and bUseCustom is true, and 1 otherwise.
            send_data[2] = (byte)(FIR_len & 0xFF);
            send_data[3] = (byte)(((FIR_len & 0xFF00) >> 8) & 0x7);

            // CUSTOM ENABLE
            send_data[3] += (param.custom.taps_loaded == null) ? (Byte)0 : (Byte)(((param.bUseCustom == true) ? 2 : 1) << 6);

            // DECF FACTOR
            switch (param.system.decf)
            {
                // The decimation code goes in bits 3–5 of byte 3, as codes 0–4 shifted left by 3.
                // Any other enum value adds nothing, so the firmware reads it the same as factor
                // 1.
                case XF_CoreShared.FIRFilterDec._1:
                    send_data[3] += (Byte)0;
                    break;
                case XF_CoreShared.FIRFilterDec._2:
                    send_data[3] += (Byte)8;
                    break;
                case XF_CoreShared.FIRFilterDec._4:
                    send_data[3] += (Byte)16;
                    break;
                case XF_CoreShared.FIRFilterDec._8:
                    send_data[3] += (Byte)24;
                    break;
                case XF_CoreShared.FIRFilterDec._16:
                    send_data[3] += (Byte)32;
                    break;
                default:
                    // DECF_3 is removed
                    break;
            }

            // WIN_TYPE
            send_data[4] = (Byte)param.system.win_type;

            // SHAPE
            if (param.system.shape == WCommon.FilterShape.LP)
            {
                // The shape code occupies bits 3–4 of byte 4, above the window type. The sum stays
                // unambiguous only while win_type is below 8. A shape outside these four adds
                // nothing and reads as LP.
                send_data[4] += 0;
            }
            else if (param.system.shape == WCommon.FilterShape.HP)
            {
                send_data[4] += 8;
            }
            else if (param.system.shape == WCommon.FilterShape.BP)
            {
                send_data[4] += 16;
            }
            else if (param.system.shape == WCommon.FilterShape.AP)
            {
                send_data[4] += 24;
            }

            // DIR
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HWPRESET))
            {
                // Bit 7 of byte 4 is set only when dir is 0. Firmware before HWPRESET never
                // receives this bit.
                send_data[4] += (Byte)((dir == 0) ? 128 : 0);
            }

            // FREQS
            float freq1 = (float)param.system.freq1, freq2 = (float)param.system.freq2;
            // Firmware before FIRFREQ_BUGFIXING gets freq1 and freq2 swapped for low-pass filters
            // only. All other shapes are sent in their normal order.
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.FIRFREQ_BUGFIXING))
            {
                if (param.system.shape == WCommon.FilterShape.LP)
                {
                    freq1 = (float)param.system.freq2;
                    freq2 = (float)param.system.freq1;
                }
            }
            // Each float takes 4 bytes in the byte order that BitConverter produces: freq1 at
            // bytes 5–8 and freq2 at bytes 9–12.
            Array.Copy(BitConverter.GetBytes(freq1), 0, send_data, 5, 4);
            Array.Copy(BitConverter.GetBytes(freq2), 0, send_data, 9, 4);

            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.FIR_UPDATING))
            {
                // The design method sits in the low nibble of byte 13. Parks-McClellan adds its
                // own type in the high nibble of the same byte. The other methods advance idx past
                // byte 13 before writing their fields.
                int idx = 13;
                // METHOD
                send_data[idx] = (byte)((int)param.system.method & 0xF);

                // In the Windowing case the filter name is written one byte per char from byte 14,
                // keeping only the low 8 bits of each char, up to DSPNAME_MAXLEN chars. Unwritten
                // bytes stay zero, so shorter names end zero-padded.
                if (param.system.method == WCommon.FIRFilterDesign.Windowing
                    && param.bUseCustom != null)
                {
                    idx++;

                    char[] c_name = param.custom.filter_name.ToCharArray();

                    len = Math.Min(WCommon.CommonDef.DSPNAME_MAXLEN, c_name.Length);
                    for (int i = 0; i < len; i++)
                    {
                        send_data[idx + i] = (byte)c_name[i];
                    }
                }
                else if (param.system.method == WCommon.FIRFilterDesign.ParksMcClellan)
                {

                    // PM TYPE
                    send_data[idx] += (byte)(((int)param.system.pm_type & 0xF) << 4);

                    // Parks-McClellan layout: byte 14 holds slope_fixed, bytes 15–18 hold tBand,
                    // and bytes 19–26 hold two ripple floats.
                    idx++;

                    // SLOPE FIXED
                    send_data[idx] = (byte)param.system.slope_fixed;

                    idx++;

                    // T_BAND
                    Array.Copy(BitConverter.GetBytes((float)param.system.tBand), 0, send_data, idx, 4);
                    idx += 4;

                    // RIPPLES
                    if (param.system.pm_type == WCommon.FIRFilterPM.Standard)
                    {
                        Array.Copy(BitConverter.GetBytes((float)param.system.ripple_pass), 0, send_data, idx, 4);
                        idx += 4;
                        Array.Copy(BitConverter.GetBytes((float)param.system.ripple_stop), 0, send_data, idx, 4);
                        idx += 4;
                    }
                    else
                    {
                        // For any pm_type other than Standard, ripple_fixed fills the first ripple
                        // slot. idx then skips the second slot, leaving it zero, so the layout
                        // keeps the same size as the Standard case.
                        Array.Copy(BitConverter.GetBytes((float)param.system.ripple_fixed), 0, send_data, idx, 4);
                        idx += 4;
                        idx += 4;

                    }
                }
                else if (param.system.method == WCommon.FIRFilterDesign.IFIR)
                {
                    // IFIR layout: three Int16 values at bytes 14, 16 and 18, then freq1_stop,
                    // freq2_stop, ripple_pass and ripple_stop as floats at bytes 20, 24, 28 and
                    // 32. Values outside the Int16 range lose their upper bits in the cast.
                    idx++;

                    Array.Copy(BitConverter.GetBytes((Int16)param.system.IFIR_firlen1), 0, send_data, idx, 2);
                    idx += 2;
                    Array.Copy(BitConverter.GetBytes((Int16)param.system.IFIR_firlen2), 0, send_data, idx, 2);
                    idx += 2;
                    Array.Copy(BitConverter.GetBytes((Int16)param.system.IFIR_Lfact), 0, send_data, idx, 2);
                    idx += 2;
                    Array.Copy(BitConverter.GetBytes((float)param.system.freq1_stop), 0, send_data, idx, 4);
                    idx += 4;
                    Array.Copy(BitConverter.GetBytes((float)param.system.freq2_stop), 0, send_data, idx, 4);
                    idx += 4;
                    Array.Copy(BitConverter.GetBytes((float)param.system.ripple_pass), 0, send_data, idx, 4);
                    idx += 4;
                    Array.Copy(BitConverter.GetBytes((float)param.system.ripple_stop), 0, send_data, idx, 4);
                    idx += 4;
                }
                else if (param.system.method == WCommon.FIRFilterDesign.Eigen)
                {
                    // Eigen layout: freq1_stop at bytes 14–17 and eigen_alpha at bytes 18–21.
                    idx++;

                    Array.Copy(BitConverter.GetBytes((float)param.system.freq1_stop), 0, send_data, idx, 4);
                    idx += 4;
                    Array.Copy(BitConverter.GetBytes((float)param.system.eigen_alpha), 0, send_data, idx, 4);
                    idx += 4;
                }
            }

            return WCommon.ErrorLog.Success;
        }
        /// <summary>
        /// Sends every decimated tap of one custom FIR in a single message: a 5-byte header, then
        /// each tap as a 4-byte float. Only one channel bit is set, so ch must be 0–7 to fall
        /// inside byte 1. The ack length is the low-level one whatever the protocol.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendFIRCustom(uint rev, int dir, int ch, XF_CoreShared.FIRChannelParams param, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            // taps_len is the index of the last tap, ceil(len/decf) - 1. Example: if the casts
            // give len 100 and decf 8, ceil(12.5) = 13 taps, taps_len = 12 and len_send = 5 + 13*4
            // = 57.
            int taps_len = (int)Math.Ceiling((double)param.custom.len / (int)param.custom.decf) - 1; // index dimension

            len_send = 5 + (taps_len + 1) * 4;
            len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK;
            send_data = new byte[len_send];


            // OPCODE
            send_data[0] = (byte)WCommon.DevOpcode.IOMOD_SET_FIRCUSTOM;

            // CHANNELS
            send_data[1] = (byte)(0x1 << ch);

            // ENABLE & DECF
            send_data[2] = (byte)((((param.bUseCustom == true) ? 2 : 1) & 0x03) << 3);
            // The decimation code sent is original_decf whenever that is not _1, and custom.decf
            // otherwise. The tap count above always uses custom.decf. Byte 2 packs the code in
            // bits 0–2, the custom mode (1 or 2) in bits 3–4 and the direction in bit 7.
            XF_CoreShared.FIRFilterDec decf = param.custom.decf;
            if (param.custom.original_decf != XF_CoreShared.FIRFilterDec._1)
            {
                decf = param.custom.original_decf; // use the original decf value
            }
            switch (decf)
            {
                case XF_CoreShared.FIRFilterDec._1:
                    send_data[2] += (Byte)0;
                    break;
                case XF_CoreShared.FIRFilterDec._2:
                    send_data[2] += (Byte)1;
                    break;
                case XF_CoreShared.FIRFilterDec._4:
                    send_data[2] += (Byte)2;
                    break;
                case XF_CoreShared.FIRFilterDec._8:
                    send_data[2] += (Byte)3;
                    break;
                case XF_CoreShared.FIRFilterDec._16:
                    send_data[2] += (Byte)4;
                    break;
                default:
                    // DECF_3 is removed
                    break;
            }

            // DIR
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HWPRESET))
            {
                send_data[2] += (Byte)((dir == 0) ? 128 : 0);
            }

            // LEN
            send_data[3] = (byte)((((taps_len - 1) & 0xF00) >> 8));
            // Byte 3 gets bits 8–11 of taps_len - 1, and byte 4 gets its low byte. With 13 taps,
            // 11 is sent: byte 3 = 0 and byte 4 = 0x0B. Bit 0x20 of byte 3 is added only from the
            // SWFLAGinFIRCUSTOM revision on and only when file_name equals the literal compared
            // here.
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SWFLAGinFIRCUSTOM)
                && param.custom.file_name == "Percept Filter" /* When user select custom applied from Percept AA, FW's perceptF option is enabled */)
            {
                send_data[3] += (Byte)(0x20);
            }
            send_data[4] = (byte)((taps_len - 1) & 0xFF);

            // Writes taps_len + 1 floats starting at byte 5, so taps_dec must hold at least that
            // many entries.
            for (int i = 0; i < taps_len + 1; i++)
            {
                // TAPS
                Array.Copy(BitConverter.GetBytes((float)param.custom.taps_dec[i]), 0, send_data, 5 + (i * 4), 4);
            }

            return WCommon.ErrorLog.Success;
        }
        /// <summary>
        /// High-level variant that splits the taps into packages of FIRPKG_LEN and builds the
        /// package chosen by iPkg. The header is 16 bytes, followed by numTaps taps. Example: with
        /// a package size of 10 and 13 taps, package 0 carries 10 taps and package 1 carries 3.
        /// iPkg must stay below the package count, or numTaps drops to zero or below.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendFIRCustom_HL(uint rev, int idMsg, bool bPerceptBlock, int dir, int iCh, int iPg, int iPkg, bool bLast, XF_CoreShared.FIRChannelParams param, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            int taps_len = (int)Math.Ceiling((double)param.custom.len / (int)param.custom.decf) - 1; // index dimension
            int len = taps_len + 1;

            // The last package carries only the remainder. Every package still sends the full
            // length in bytes 14–15, not numTaps.
            int numTaps = Math.Min(WCommon.CommonDef.FIRPKG_LEN,
                len - iPkg * WCommon.CommonDef.FIRPKG_LEN);

            len_send = 16 + numTaps * 4;
            len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK_HL;
            send_data = new byte[len_send];


            // OPCODE
            send_data[0] = (byte)WCommon.DevOpcode.IOMOD_SET_FIRCUSTOM;
            // The message id goes in bytes 2–5. Byte 1 and bytes 8–10 stay zero.
            Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);

            // PAGEIDX, CH
            send_data[6] = (byte)iPg;
            // Byte 6 holds the page, byte 7 the single channel bit, and byte 11 the package index
            // (low 5 bits) with the direction in bit 7. Here the direction bit is written
            // regardless of revision. In byte 12, bit 0 marks the last package, and bit 7 carries
            // bPerceptBlock only from the PERCEPTBLOCKwFIR revision on.
            send_data[7] = (byte)(0x1 << iCh);

            // PKGIDX, DIR
            send_data[11] = (byte)(iPkg & 0x1f);
            send_data[11] += (Byte)((dir == 0) ? 128 : 0);

            // LAST, PERCEPT
            send_data[12] += (byte)(bLast ? 1 : 0);

            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PERCEPTBLOCKwFIR))
                send_data[12] += (byte)(bPerceptBlock ? 128 : 0);

            // ENABLE & DECF
            send_data[13] += (byte)((((param.bUseCustom == true) ? 2 : 1) & 0x03) << 3);
            // Byte 13 packs the custom mode in bits 3–4, the 0x20 flag under the same rule as the
            // single-message builder, and the decimation code in bits 0–2. That code is chosen
            // from original_decf or decf in the same way as the single-message builder.
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SWFLAGinFIRCUSTOM)
                && param.custom.file_name == "Percept Filter" /* When user select custom applied from Percept AA, FW's perceptF option is enabled */)
            {
                send_data[13] += (Byte)(0x20);
            }
            XF_CoreShared.FIRFilterDec decf = param.custom.decf;
            if (param.custom.original_decf != XF_CoreShared.FIRFilterDec._1)
            {
                decf = param.custom.original_decf; // use the original decf value
            }
            switch (decf)
            {
                case XF_CoreShared.FIRFilterDec._1:
                    send_data[13] += (Byte)0;
                    break;
                case XF_CoreShared.FIRFilterDec._2:
                    send_data[13] += (Byte)1;
                    break;
                case XF_CoreShared.FIRFilterDec._4:
                    send_data[13] += (Byte)2;
                    break;
                case XF_CoreShared.FIRFilterDec._8:
                    send_data[13] += (Byte)3;
                    break;
                case XF_CoreShared.FIRFilterDec._16:
                    send_data[13] += (Byte)4;
                    break;
                default:
                    // DECF_3 is removed
                    break;
            }

            // LEN

            send_data[14] = (byte)((((taps_len - 1) & 0xF00) >> 8));
            send_data[15] = (byte)((taps_len - 1) & 0xFF);


            // TAPS
            for (int i = 0; i < numTaps; i++)
            {
                // The tap index is global: iPkg * FIRPKG_LEN + i. Example: package 1 with a size
                // of 10 reads taps 10–12 into bytes 16, 20 and 24.
                Array.Copy(BitConverter.GetBytes(param.custom.taps_dec[iPkg * WCommon.CommonDef.FIRPKG_LEN + i]), 0, send_data, 16 + (i * 4), 4);
            }

            return WCommon.ErrorLog.Success;
        }
        #endregion

        /// <summary>
        /// The payload length follows the revision: 3 bytes before SOURCESnMORE, 15 before
        /// STANDBY_PARAMS, and the full constant after that. Byte 1 holds the sample rate in bits
        /// 0–2 and the frame size in bits 3–7. Byte 2 holds flags: bit 1 limiter align, bit 2 FIR
        /// align, bit 3 hardware limiter align, bit 5 standby, bit 6 mic front, bit 7 SR.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendAudioSettings(XF_CoreCommon.ProtocolType protocol, uint rev, bool bUnderTest, XF_CoreShared.AudioDataSettings info, bool bFIRAlign, bool bLIMAlign, bool bHWLIMAlign, XF_CoreShared.SourceGeneralSettings source_settings, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_SET_AUDIODATA;
            if (protocol == WCommon.ProtocolTypeMan.HighLevel)
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK_HL;
            else
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SOURCESnMORE))
            {
                len_send = 3;
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.STANDBY_PARAMS))
            {
                len_send = 15;
            }
            send_data = new byte[len_send];

            // OPCODE
            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_SET_AUDIODATA;

            // SAMPLERATE
            send_data[1] = (byte)((int)info.SampleRate & 0x7);

            // FRAMESIZE
            send_data[1] += (byte)(((int)info.FrameSize & 0x1f) << 3);

            // LIM ALIGN
            send_data[2] = (byte)(((bLIMAlign ? 1 : 0) & 0x1) << 1);

            // FIR ALIGN
            send_data[2] += (byte)(((bFIRAlign ? 1 : 0) & 0x1) << 2);

            // HW LIM ALIGN
            send_data[2] += (byte)(((bHWLIMAlign ? 1 : 0) & 0x1) << 3);

            // MICFRONT
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MICFRONTREAR))
            {
                // From MICFRONTREAR on, the mic front and SR flags fill bits 6 and 7 of byte 2.
                // Byte 27 bit 0 carries the test flag, and bit 1 of that byte is added later for
                // amplifier standby.
                send_data[2] += (byte)(((((bool)info.bMicFront ? true : false) ? 1 : 0) & 0x1) << 6);
                // SR
                send_data[2] += (byte)(((((bool)info.bSRDante ? true : false) ? 1 : 0) & 0x1) << 7);
                // TEST FLAG
                send_data[27] = (byte)((bUnderTest ? true : false) ? 1 : 0);
            }

            // STANDBY
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.STANDBY_PARAMS))
            {
                // The standby enable flag goes in bit 5 of byte 2.
                send_data[2] += (byte)(((((bool)info.standby.bEnable ? true : false) ? 1 : 0) & 0x1) << 5);
            }

            // SOURCE SETTINGS
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SOURCESnMORE)
                && source_settings != null)
            {
                // Attack and release are divided by 1000 before the float cast. The threshold goes
                // from dB to linear amplitude as 10^(dB/20), so -20 dB is sent as 0.1. The three
                // floats land at bytes 3, 7 and 11. With a null source_settings these bytes stay
                // zero.
                float uint_attack = (float)(source_settings.attack / 1000);
                float uint_release = (float)(source_settings.release / 1000);
                float uint_thre = (float)Math.Pow(10, source_settings.threshold / 20);
                Array.Copy(BitConverter.GetBytes(uint_attack), 0, send_data, 3, 4);

                Array.Copy(BitConverter.GetBytes(uint_release), 0, send_data, 7, 4);

                Array.Copy(BitConverter.GetBytes(uint_thre), 0, send_data, 11, 4);
            }

            // SOURCE MOTION DETECTION
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.STANDBY_PARAMS))
            {
                // Standby timings are floats at bytes 15 and 19. The standby threshold is
                // converted from dB to linear the same way and stored at bytes 23–26.
                Array.Copy(BitConverter.GetBytes((float)info.standby.tostandby_time), 0, send_data, 15, 4);

                Array.Copy(BitConverter.GetBytes((float)info.standby.wakeup_time), 0, send_data, 19, 4);

                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, info.standby.threshold / 20)), 0, send_data, 23, 4);
            }

            // AMPLIFIER MOTION DETECTION
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.AMPLISTANDBY))
            {
                // The amplifier standby enable goes in bit 1 of byte 27, beside the test flag in
                // bit 0. Its two times and linear threshold follow at bytes 28, 32 and 36.
                send_data[27] += (byte)(((info.amplistandby.bEnable ? 1 : 0) & 0x1) << 1);

                Array.Copy(BitConverter.GetBytes((float)info.amplistandby.tostandby_time), 0, send_data, 28, 4);

                Array.Copy(BitConverter.GetBytes((float)info.amplistandby.wakeup_time), 0, send_data, 32, 4);

                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, info.amplistandby.threshold / 20)), 0, send_data, 36, 4);
            }

            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.WAKEUP_THRE))
            {
                // wakeup_thre is stored as one byte at offset 40, so only its low 8 bits are kept.
                send_data[40] = (byte)(info.standby.wakeup_thre);
            }

            return WCommon.ErrorLog.Success;
        }
        /// <summary>
        /// Builds one limiter channel. Byte 1 keeps the low nibble of ch. Floats follow: peak
        /// threshold at 2, release at 6, lookahead at 10, RMS threshold at 14, and attack at 18.
        /// Firmware before ATTACKTIME gets 18 bytes, ending after the RMS threshold.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendSingleLimiter(XF_CoreCommon.ProtocolType protocol, uint rev, int ch, XF_CoreShared.LimiterChannelParams param, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.OUTMOD_SET_LIMITER;
            if (protocol == WCommon.ProtocolTypeMan.HighLevel)
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK_HL;
            else
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ATTACKTIME))
            {
                len_send = 18;
            }
            send_data = new byte[len_send];

            // OPCODE
            send_data[0] = (byte)WCommon.DevOpcode.OUTMOD_SET_LIMITER;
            // CHANNEL
            send_data[1] = (byte)(ch & 0x0F);

            // THRPEAK
            float thPeak = (float)Math.Pow(10, param.thPeak / 20);
            // Thresholds go from dB to linear amplitude: 0 dB becomes 1.0 and -6 dB becomes about
            // 0.501.
            Array.Copy(BitConverter.GetBytes(thPeak), 0, send_data, 2, 4);
            // THR RELEASE
            Array.Copy(BitConverter.GetBytes((float)param.release_time), 0, send_data, 6, 4);
            // THR LOOKAHEAD
            Array.Copy(BitConverter.GetBytes((float)param.lookahead_time), 0, send_data, 10, 4);
            // THRRMS
            float thrms = (float)Math.Pow(10, param.thRMS / 20);
            Array.Copy(BitConverter.GetBytes(thrms), 0, send_data, 14, 4);
            // THR ATTACKTIME
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ATTACKTIME))
            {
                Array.Copy(BitConverter.GetBytes((float)param.attack_time), 0, send_data, 18, 4);
            }

            return WCommon.ErrorLog.Success;
        }
        /// <summary>
        /// Builds one band of the multiband limiter for up to 8 channels. No revision check is
        /// made. param.band must have an entry at iBand. Byte 2 holds the band index in bits 0–2,
        /// enable in bit 3 and shape in bits 4–5. Floats follow: linear threshold at 3, release at
        /// 7, attack at 11, frequency at 15, Q at 19 and the shared lookahead at 23.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendMultiLimiter(XF_CoreCommon.ProtocolType protocol, bool[] vch, int lench, int iBand, XF_CoreShared.LimiterMultibandChannelParams param, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.OUTMOD_SET_LIMITERMULTI;
            if (protocol == WCommon.ProtocolTypeMan.HighLevel)
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK_HL;
            else
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];


            // OPCODE
            send_data[0] = (byte)WCommon.DevOpcode.OUTMOD_SET_LIMITERMULTI;

            // CHANNELS
            send_data[1] = 0;
            int len = Math.Min(lench, 8);
            for (int i = 0; i < len; i++)
            {
                send_data[1] += (Byte)((((vch[i]) ? 1 : 0) & 0x1) << i);
            }

            // BAND IDX
            send_data[2] = (Byte)(iBand & 0x07);

            // EN
            send_data[2] += (Byte)(((param.band[iBand].bEnable ? 1 : 0) & 0x01) << 3);
            // SHAPE
            if (param.band[iBand].shape == WCommon.FilterShape.LP)
            {
                // Shape codes 0–3 are shifted left by 4 here, unlike the FIR header where they are
                // shifted by 3. Any other shape adds nothing and reads as LP.
                send_data[2] += 0;
            }
            else if (param.band[iBand].shape == WCommon.FilterShape.HP)
            {
                send_data[2] += 16;
            }
            else if (param.band[iBand].shape == WCommon.FilterShape.BP)
            {
                send_data[2] += 32;
            }
            else if (param.band[iBand].shape == WCommon.FilterShape.AP)
            {
                send_data[2] += 48;
            }

            // THR
            float thre = (float)Math.Pow(10, param.band[iBand].threshold / 20);
            Array.Copy(BitConverter.GetBytes(thre), 0, send_data, 3, 4);

            // RELEASE
            float release_time = (float)param.band[iBand].release_time;
            Array.Copy(BitConverter.GetBytes(release_time), 0, send_data, 7, 4);

            // ATTACK
            float attack_time = (float)param.band[iBand].attack_time;
            Array.Copy(BitConverter.GetBytes(attack_time), 0, send_data, 11, 4);

            // FREQ
            Array.Copy(BitConverter.GetBytes((float)param.band[iBand].freq), 0, send_data, 15, 4);

            // Q
            Array.Copy(BitConverter.GetBytes((float)param.band[iBand].Q), 0, send_data, 19, 4);

            // THR LOOKAHEAD
            Array.Copy(BitConverter.GetBytes((float)param.lookahead_time), 0, send_data, 23, 4);

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// Sent as a secondary message: byte 0 holds SECONDARY_MSG_SET and byte 1 the
        /// limiter-bypass opcode. msg_ver tells the caller which payload form was built: Standard
        /// for firmware before HLMSG, and the message-id form otherwise.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendLimiterBypass(XF_CoreCommon.ProtocolType protocol, uint rev, int idMsg, int iPg, bool[] vch, bool bBypass, ref Byte[] send_data, ref int len_send, ref int len_rcvd, ref XF_CoreCommon.PayloadVer msg_ver)
        {
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            len_send = WCommon.LenSend.OUTMOD_SET_LIMITERBYPASS;
            if (protocol == WCommon.ProtocolTypeMan.HighLevel)
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK_HL;
            else
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK;

            // The older layout is 7 bytes: channel bits in bytes 2–5 and the on/off flag in byte
            // 6.
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 7;
            }
            send_data = new byte[len_send];

            // OPCODE
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.OUTMOD_SET_LIMITERBYPASS;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                // CH
                int lench = vch.Length;
                int len = Math.Min(32, lench);
                for (int i = 0; i < len; i++)
                {
                    // Up to 32 channels, 8 per byte, lowest channel in bit 0. Example: channel 9
                    // gives idx 1 and shift 1, which is byte 3, bit 1.
                    int idx = i / 8;//0,0,0,0,0,0,0,0~1,1,1,1,1,1,1,1
                    int shift = i % 8;//0,1,2,3,4,5,6,7
                    send_data[2 + idx] += (Byte)((((vch[i]) ? 1 : 0) & 0x1) << shift);
                }

                // ON/OFF
                send_data[6] = (Byte)(bBypass ? 0 : 1);
            }
            else
            {
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
                {
                    // Newer layout: the message id at bytes 2–5, the page at 6, channel bits at
                    // bytes 7–10 using the same packing, and the on/off flag at byte 13.
                    Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                    // PKG INDEX
                    send_data[6] = (Byte)iPg;
                    // CH
                    int lench = vch.Length;
                    int len = Math.Min(32, lench);
                    for (int i = 0; i < len; i++)
                    {
                        int idx = i / 8;//0,0,0,0,0,0,0,0~1,1,1,1,1,1,1,1
                        int shift = i % 8;//0,1,2,3,4,5,6,7
                        send_data[7 + idx] += (Byte)((((vch[i]) ? 1 : 0) & 0x1) << shift);
                    }

                    // ON/OFF
                    send_data[13] = (Byte)(bBypass ? 0 : 1);
                }
            }

            return WCommon.ErrorLog.Success;
        }
        /// <summary>
        /// Builds an IIR filter for the channels flagged in vch, up to NUMCHDSP_MAX of them, with
        /// no revision check. Byte 1 is the channel mask. Byte 2 holds the slopes. Byte 3 holds
        /// prototypes, the enable flag and phase. The two frequencies are floats at bytes 4 and 8.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendIIRFilter(XF_CoreCommon.ProtocolType protocol, bool[] vch, int lench, XF_CoreShared.IIRChannelParams param, bool bypass, ref Byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.INMOD_SET_IIRFILTER;
            if (protocol == WCommon.ProtocolTypeMan.HighLevel)
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK_HL;
            else
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];

            // OPCODE
            send_data[0] = (byte)WCommon.DevOpcode.INMOD_SET_IIRFILTER;

            // CHANNELS
            int len = Math.Min(WCommon.CommonDef.NUMCHDSP_MAX, lench);
            for (int i = 0; i < len; i++)
            {
                send_data[1] += (Byte)((((vch[i]) ? 1 : 0) & 0x1) << i);
            }
            // SLOPE & PROTOS
            send_data[2] = (Byte)(((((int)param.slope2 / 6) - 1) & 0x0F) << 4);
            send_data[2] += (Byte)(((((int)param.slope1 / 6) - 1) & 0x0F));;
            // LP sends only prot2 in bits 0–2, HP only prot1 in bits 3–5, BP both, and any other
            // shape sends none. Bit 6 is set when not bypassed, and bit 7 when the phase is
            // inverted.
            if (param.shape == WCommon.FilterShape.LP)
            {
                send_data[3] = (Byte)(((int)param.prot2 & 0x07));
            }
            else if (param.shape == WCommon.FilterShape.HP)
            {
                send_data[3] = (Byte)(((int)param.prot1 & 0x07) << 3);
            }
            else if (param.shape == WCommon.FilterShape.BP)
            {
                send_data[3] = (Byte)(((int)param.prot1 & 0x07) << 3);
                send_data[3] += (Byte)(((int)param.prot2 & 0x07));
            }
            else
            {
                send_data[3] = 0;

            }
            // BYPASS
            send_data[3] += (Byte)(((bypass ? 0 : 1) & 0x1) << 6);

            // PHASE
            send_data[3] += (Byte)(((param.phase_inv ? 1 : 0) & 0x1) << 7);

            // FREQS
            Array.Copy(BitConverter.GetBytes((float)param.freq1), 0, send_data, 4, 4);
            Array.Copy(BitConverter.GetBytes((float)param.freq2), 0, send_data, 8, 4);

            return WCommon.ErrorLog.Success;
        }
        /// <summary>
        /// Packs an input channel's module switches and routing into one message-id payload.
        /// msg_ver is always the message-id form. bypass needs at least 5 entries, in the order
        /// gate, EQ, mixer, FIR, limiter, and each "on" flag is its inverse. eq_state needs at
        /// least 4 entries.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendInModuleEnableAndConfig(XF_CoreCommon.ProtocolType protocol, uint rev, int idMsg, int ch, XF_CoreShared.MixerMap mixer, XF_CoreShared.GenericModuleParam param, bool[] bypass, bool[] eq_state, List<int> link_list, List<bool> hidden_list, ref Byte[] send_data, ref int len_send, ref int len_rcvd, ref XF_CoreCommon.PayloadVer msg_ver)
        {
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            len_send = WCommon.LenSend.INMOD_SET_ENABLEANDCONFIG;
            if (protocol == WCommon.ProtocolTypeMan.HighLevel)
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK_HL;
            else
                len_rcvd = WCommon.LenRcvd.MISC_SEND_ACKOK;


            bool isGateOn = !bypass[0];
            bool isEqOn = !bypass[1];
            bool isMixerOn = !bypass[2];
            bool isFirOn = !bypass[3];
            bool isLimiterOn = !bypass[4];
            bool eq1En = eq_state[0];
            bool eq2En = eq_state[1];
            bool eq3En = eq_state[2];
            bool eq4En = eq_state[3];

            {
                // bIn is true when any mixer input is set. A null mixer leaves it false.
                bool bIn = false;
                {
                    if (mixer != null)
                    {
                        for (int i = 0; i < mixer.input.Length; i++)
                        {
                            if (mixer.input[i] == true)
                            {
                                bIn = true;
                                break;
                            }
                        }
                    }
                }

                send_data = new Byte[len_send];


                // OPCODE
                send_data[0] = (byte)WCommon.DevOpcode.INMOD_SET_ENABLEANDCONFIG;
                // MSGID
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                // CH
                Array.Copy(BitConverter.GetBytes((Int16)ch), 0, send_data, 7, 2);
                // EQ
                send_data[13] += (Byte)(((isEqOn ? 1 : 0) & 0x1) << 5);
                // MIXING
                send_data[13] += (Byte)(((isMixerOn ? 1 : 0) & 0x1) << 6);
                // GATE
                send_data[13] += (Byte)(((isGateOn ? 1 : 0) & 0x1) << 7);
                // CTRL
                send_data[14] += (Byte)(((bIn ? 1 : 0) & 0x1) + (((param.bMute ? 1 : 0) & 0x1) << 1));
                // EQ LED
                send_data[14] += (Byte)(((eq2En ? 1 : 0) << 3) + ((eq1En ? 1 : 0) << 2));
                // FIR
                send_data[14] += (Byte)(((isFirOn ? 1 : 0) & 0x1) << 4);
                // LIM
                send_data[14] += (Byte)(((isLimiterOn ? 1 : 0) & 0x1) << 5);
                // EQ LED
                send_data[14] += (Byte)(((eq4En ? 1 : 0) << 7) + ((eq3En ? 1 : 0) << 6));

                // ZONE ID - 4bytes (0-2 : group ID, 3 : member ID
                Array.Copy(BitConverter.GetBytes(param.zone_id), 0, send_data, 15, 4);
                // Zone Type
                send_data[19] = (byte)((int)(param.zone_type) & 0x3F);

                // idx adjust
                {
                    // Links occupy bytes 20–27, two 4-bit entries per byte with the even index in
                    // the low nibble. Example: link_list[3] = 5 adds 0x50 to byte 21. Hidden flags
                    // follow in bytes 28–29, one bit per entry. Each list is cut at 16 entries.
                    int idx = 20;
                    // Link, LowB: ch0, HighB:ch1
                    int len = Math.Min(16, link_list.Count);
                    for (int i = 0; i < len; i++)
                    {
                        int idx2 = i / 2;//0,0,1,1,..,3,3,
                        int shift = i % 2;//0,1,0,1,..,0,1,
                        send_data[idx + idx2] += (Byte)((link_list[i] & 0xF) << (shift * 4));
                    }
                    idx += 8;
                    // Hidden
                    len = Math.Min(16, hidden_list.Count);
                    for (int i = 0; i < len; i++)
                    {
                        int idx2 = i / 8;//0,0,0,0,0,0,0,0,1,1,1,1,1,1,1,1
                        int shift = i % 8;//0,1,2,3,4,5,6,7,0,1,2,3,4,5,6,7
                        send_data[idx + idx2] += (Byte)((hidden_list[i] ? 1 : 0) << (shift));
                    }
                }
            }

            return WCommon.ErrorLog.Success;
        }
    }
}
