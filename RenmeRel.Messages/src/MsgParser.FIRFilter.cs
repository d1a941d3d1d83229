/*
 * Decodes FIR filter acknowledgement packets from the device into FIRChannelParams for the input,
 * output or percept block, and gates optional fields on the firmware revision rev.
 * Parse_GetFIRFilterCustom takes custom taps that arrive in numbered packages. Package 0 allocates
 * the tap buffer, and each package copies its taps into its own slot after a FitsCustomTaps range
 * check. The same params objects must therefore be passed for every package of one transfer.
 * Parse_GetFIRFilter reads a single-packet system filter description, including design-method
 * fields on newer firmware. Both pick input or output by a direction bit, call DesignFIRFilter on
 * what they update, and return Invaliddata when a field was out of range, while still storing the
 * substituted values.
 */
using System;

namespace RenmeRel.Messages
{
    public partial class MsgParser
    {
        #region FIRFilter

        /// <summary>
        /// Parses one package of a custom-tap ack. The incoming iPkg is ignored unless the opcode
        /// check fails: it is overwritten with the package index from the packet. It becomes -1
        /// once the package that completes the tap count has been stored. The result is Ackunknown,
        /// GetparamsChmismatch, FircustomNotaps or Invaliddata, otherwise Success.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Parse_GetFIRFilterCustom(uint rev, int ch, int SR, byte[] ret_data, int len, ref int iPkg,
            ref XF_CoreShared.FIRChannelParams param_in, ref XF_CoreShared.FIRChannelParams param_out, ref XF_CoreShared.FIRChannelParams param_percept, string default_path)
        {
            XF_CoreCommon.ErrorLog ret = XF_CoreCommon.WCommon.ErrorLog.Success;
            bool bInvalidData = false;
            // Packets without the direction bit in byte 11 go to param_out.
            int dir = 1; //0: in (XML index) - 1: out (Filter index)

            if (ret_data[0] != (byte)XF_CoreCommon.WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM)
            {
                ret = XF_CoreCommon.WCommon.ErrorLog.Ackunknown;
            }
            else
            {
                // The ack carries direction and DSP channel separately, combined as ch_dsp +
                // NUMCHDSP_MAX * ch_dir. For example, ch_dir 1 and ch_dsp 3 must match ch ==
                // NUMCHDSP_MAX + 3.
                int ch_dir = (int)ret_data[6];
                int ch_dsp = ret_data[7];

                if ((ch_dsp + (XF_CoreCommon.WCommon.CommonDef.NUMCHDSP_MAX * ch_dir)) != ch)
                {
                    ret = XF_CoreCommon.WCommon.ErrorLog.GetparamsChmismatch;
                }
                else
                {
                    //filter type: 0 - FIR
                    int filter_type = ret_data[8];

                    // The low five bits give a package index of 0 to 31, and bit 7 selects the
                    // input direction. iPkg is assigned before the tap-type check, so a
                    // FircustomNotaps return still reports the index.
                    iPkg = (byte)(ret_data[11] & 0x1F);
                    if (((ret_data[11] >> 7) & 1) == 1)
                        dir = 0;

                    //Percept: 0 - not used, 1 - used
                    if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.PERCEPTBLOCKwFIR))
                    {
                        int ch_dsp_percept = ret_data[12];
                    }

                    // Bits 3 and 4 of byte 13: 0 means the ack carries no taps and nothing is
                    // stored.
                    int flag_filtertype = (ret_data[13] >> 3) & 3;
                    if(flag_filtertype == 0)
                    {
                        ret = XF_CoreCommon.WCommon.ErrorLog.FircustomNotaps;
                    }
                    else
                    {
                        // Only type 2 counts as linear phase; types 1 and 3 give false. The flag
                        // later becomes bUseCustom on the input or output params.
                        bool isLinearPhaseFilter = (flag_filtertype - 1 == 1);

                        XF_CoreShared.FIRFilterDec decf;
                        // Bits 0 to 2 select the decimation. Codes 5 to 7 fall back to Dec1 and
                        // mark the data invalid, but parsing continues.
                        int dec = ret_data[13] & 7;
                        if (dec == 0)
                        {
                            decf = XF_CoreShared.FIRFilterDec.Dec1;
                        }
                        else if (dec == 1)
                        {
                            decf = XF_CoreShared.FIRFilterDec.Dec2;
                        }
                        else if (dec == 2)
                        {
                            decf = XF_CoreShared.FIRFilterDec.Dec4;
                        }
                        else if (dec == 3)
                        {
                            decf = XF_CoreShared.FIRFilterDec.Dec8;
                        }
                        else if (dec == 4)
                        {
                            decf = XF_CoreShared.FIRFilterDec.Dec16;
                        }
                        else
                        {
                            decf = XF_CoreShared.FIRFilterDec.Dec1;

                            bInvalidData = true;
                            OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM);
                        }

                        bool isPercept = false;
                        if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.SWFLAGinFIRCUSTOM))
                        {
                            // Shifting by 5 keeps bits 5 to 7, so only the exact pattern 001 marks
                            // a percept package. Any value in bit 6 or 7 clears it.
                            if (((byte)(ret_data[13] >> 5)) == 1)
                                isPercept = true;
                        }

                        //FIR Filter Data
                        int custom_total_length = 2 + ret_data[15] + ((ret_data[14] & 0x0F) << 8);
                        // The total tap count is a 12-bit field plus 2. Bytes 14 = 0x01 and 15 =
                        // 0x0E give 2 + 14 + 256 = 272. index_len is that count multiplied by the
                        // decimation factor, which is the size of the expanded buffer.
                        int index_len = custom_total_length * (int)decf;

                        // Every package but the last carries FIRPKG_LEN taps, and the last carries
                        // the remainder. An index past the end makes this negative.
                        int this_pkg_len = Math.Min(XF_CoreCommon.WCommon.CommonDef.FIRPKG_LEN, custom_total_length - (iPkg * XF_CoreCommon.WCommon.CommonDef.FIRPKG_LEN));
                        // Taps are 4-byte floats after a 16-byte header, so a 400-byte buffer can
                        // hold at most 96 of them.
                        int max_pkg_len = (ret_data.Length - 16) / 4;
                        if (this_pkg_len < 0 || this_pkg_len > max_pkg_len)
                        {
                            // Clamping to 0..max_pkg_len keeps the loop below from reading past
                            // ret_data. The package is still stored, but it is flagged invalid.
                            this_pkg_len = Math.Max(0, Math.Min(this_pkg_len, max_pkg_len));

                            bInvalidData = true;
                            OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM);
                        }
                        // Each received tap occupies decf slots in the expanded array.
                        int this_custom_len = this_pkg_len * (int)decf;

                        float[] taps = new float[this_custom_len];
                        for (int i = 0; i < this_pkg_len; i++)
                        {
                            float fValue = BitConverter.ToSingle(ret_data, 16 + i * 4);

                            // Each value lands on every decf-th slot, divided by the factor, and
                            // the slots between stay zero. With a factor of 2, a value of 0.5 at
                            // package position 3 is stored as 0.25 in taps[6], and taps[7] stays
                            // 0.
                            taps[i * (int)decf] = fValue / (int)decf;

                            // CheckFloatData receives the slot by ref, and its result is ORed into
                            // the invalid flag.
                            bInvalidData |= CheckFloatData(ref taps[i * (int)decf], 0, XF_CoreCommon.WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM);
                        }

                        // Each package starts at iPkg times this offset in taps_loaded, because
                        // every earlier package filled exactly FIRPKG_LEN expanded slots.
                        var offset = XF_CoreCommon.WCommon.CommonDef.FIRPKG_LEN * (int)decf;
                        // Percept packages go only to param_percept, regardless of dir, and no
                        // filter design is run for them.
                        if (isPercept && rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.PERCEPTBLOCK))
                        {
                            if (param_percept != null)
                            {
                                param_percept.bUseCustom = true;

                                // Only package 0 allocates the buffer and sets len. Later packages
                                // write into the array already on the params, so a lost first
                                // package leaves them copying into whatever array was there.
                                if (iPkg == 0)
                                {
                                    param_percept.custom.taps_loaded = new float[index_len];
                                    param_percept.custom.len = index_len;
                                }

                                // Rejects a null buffer or a slot that runs past its end. The
                                // package is then dropped and flagged invalid.
                                if (FitsCustomTaps(param_percept.custom.taps_loaded, iPkg * offset, this_custom_len))
                                {
                                    Array.Copy(taps, 0, param_percept.custom.taps_loaded, iPkg * offset, this_custom_len);
                                }
                                else
                                {
                                    bInvalidData = true;
                                    OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM);
                                }
                            }
                        }
                        else
                        {
                            if (param_percept != null)
                            {
                                // For a non-percept ack, null marks the percept block as having no
                                // custom taps.
                                param_percept.bUseCustom = null;
                            }

                            // Only the params selected by dir are updated; the other side is left
                            // untouched.
                            if (param_in != null && dir == 0)
                            {
                                // bUseCustom is nullable, and here it reflects the linear-phase
                                // flag rather than simply whether taps are present.
                                param_in.bUseCustom = isLinearPhaseFilter;
                                param_in.custom.decf = decf;
                                param_in.custom.original_decf = XF_CoreShared.FIRFilterDec.Dec1;
                                // A percept-flagged package that reaches this branch, because the
                                // firmware is older than PERCEPTBLOCK, is labelled as the percept
                                // filter instead of default_path.
                                param_in.custom.file_name = isPercept ? "Percept Filter" : default_path;

                                if (isPercept)
                                {
                                    param_in.custom.filter_name = "Percept Filter";
                                    param_in.custom.filter_name = param_in.custom.filter_name.Truncate(XF_CoreCommon.WCommon.CommonDef.DSPNAME_MAXLEN);
                                }

                                if (iPkg == 0)
                                {
                                    param_in.custom.taps_loaded = new float[index_len];
                                    param_in.custom.len = index_len;
                                }

                                if (FitsCustomTaps(param_in.custom.taps_loaded, iPkg * offset, this_custom_len))
                                {
                                    Array.Copy(taps, 0, param_in.custom.taps_loaded, iPkg * offset, this_custom_len);
                                }
                                else
                                {
                                    bInvalidData = true;
                                    OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM);
                                }

                                // The filter is redesigned after every package, including partial
                                // ones, so intermediate designs use a buffer that is only partly
                                // filled.
                                XF_CoreShared.Utility.DesignFIRFilter(param_in, SR);
                            }

                            if (param_out != null && dir == 1)
                            {
                                param_out.bUseCustom = isLinearPhaseFilter;
                                param_out.custom.decf = decf;
                                param_out.custom.original_decf = XF_CoreShared.FIRFilterDec.Dec1;
                                param_out.custom.file_name = isPercept ? "Percept Filter" : default_path;

                                if (isPercept)
                                {
                                    if (param_percept != null)
                                    {
                                        // This overrides the null set above for percept-flagged
                                        // output packages.
                                        param_percept.bUseCustom = false;
                                    }

                                    param_out.custom.filter_name = "Percept Filter";
                                    param_out.custom.filter_name = param_out.custom.filter_name.Truncate(XF_CoreCommon.WCommon.CommonDef.DSPNAME_MAXLEN);
                                }

                                if (iPkg == 0)
                                {
                                    param_out.custom.taps_loaded = new float[index_len];
                                    param_out.custom.len = index_len;
                                }
                                if (FitsCustomTaps(param_out.custom.taps_loaded, iPkg * offset, this_custom_len))
                                {
                                    Array.Copy(taps, 0, param_out.custom.taps_loaded, iPkg * offset, this_custom_len);
                                }
                                else
                                {
                                    bInvalidData = true;
                                    OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM);
                                }

                                XF_CoreShared.Utility.DesignFIRFilter(param_out, SR);
                            }
                        }

                        // Completion test: with a total of 272, the package whose start plus
                        // length reaches 272 sets iPkg to -1.
                        if (((iPkg * XF_CoreCommon.WCommon.CommonDef.FIRPKG_LEN) + this_pkg_len) >= custom_total_length)
                            iPkg = -1;
                    }
                }
            }

            // Only decoding problems set this flag, and it replaces Success. The earlier error
            // codes leave it false, so they are kept.
            if (bInvalidData)
                ret = XF_CoreCommon.WCommon.ErrorLog.Invaliddata;

            return ret;
        }

        /// <summary>
        /// The range test is written as a subtraction so that start + count cannot overflow int.
        /// For a destination of length 272, start 256 and count 32: 256 &lt;= 240 is false, so the
        /// copy is refused.
        /// </summary>
        private static bool FitsCustomTaps(float[] dest, int start, int count)
        {
            return dest != null && start >= 0 && count >= 0 && start <= dest.Length - count;
        }

        /// <summary>
        /// Parses a single-packet ack describing a system-designed filter and writes it into
        /// param_in or param_out, selected by bit 7 of byte 2. bBypass is set from bit 0 of byte 2
        /// and is inverted: a set bit means not bypassed.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Parse_GetFIRFilter(uint rev, int ch, int SR, byte[] ret_data, int len,
            ref XF_CoreShared.FIRChannelParams param_in, ref XF_CoreShared.FIRChannelParams param_out, ref bool bBypass)
        {
            XF_CoreCommon.ErrorLog ret = XF_CoreCommon.WCommon.ErrorLog.Success;
            bool bInvalidData = false;
            int dir = 1; //0: in (XML index) - 1: out (Filter index)

            // Unlike the custom ack, byte 1 must equal ch directly.
            if (ret_data[0] != (byte)XF_CoreCommon.WCommon.DevOpcode.IOMOD_ACK_FIRFILTER)
            {
                ret = XF_CoreCommon.WCommon.ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != ch)
            {
                ret = XF_CoreCommon.WCommon.ErrorLog.GetparamsChmismatch;
            }
            else
            {
                //direction
                if (((ret_data[2] >> 7) & 1) == 1)
                    dir = 0;
                //flag_bypass
                if (((ret_data[2] >> 0) & 1) == 1)
                    bBypass = false;
                else
                    bBypass = true;

                //flag_filtertype(2bits): 0 - Auto, 1 - IIR, 2 - FIR
                bool? isFIRFilter = null;
                // Bits 6 and 7 of byte 4 give the filter type. Values 0 and 3 both leave
                // isFIRFilter null.
                int flag_filtertype = (ret_data[4] >> 6) & 3;
                if (flag_filtertype == 2)
                    isFIRFilter = true;
                else if (flag_filtertype == 1)
                    isFIRFilter = false;
                else
                    isFIRFilter = null;

                //dec(3bits)
                XF_CoreShared.FIRFilterDec decf = XF_CoreShared.FIRFilterDec.Dec1;
                // Bits 3 to 5 of byte 4 select the decimation, using the same code table as the
                // custom ack.
                int dec = (ret_data[4] >> 3) & 7;
                switch (dec)
                {
                    case 0:
                        decf = XF_CoreShared.FIRFilterDec.Dec1;
                        break;
                    case 1:
                        decf = XF_CoreShared.FIRFilterDec.Dec2;
                        break;
                    case 2:
                        decf = XF_CoreShared.FIRFilterDec.Dec4;
                        break;
                    case 3:
                        decf = XF_CoreShared.FIRFilterDec.Dec8;
                        break;
                    case 4:
                        decf = XF_CoreShared.FIRFilterDec.Dec16;
                        break;
                    default:
                        decf = XF_CoreShared.FIRFilterDec.Dec1;

                        bInvalidData = true;
                        OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.IOMOD_GET_FIRFILTER);
                        break;
                }

                //filter length (11bits)
                dec = ret_data[3];
                // The length is 11 bits: byte 3 plus bits 0 to 2 of byte 4, which shares its byte
                // with the type and decimation fields.
                dec += (ret_data[4] & 0x07) << 8;

                //affects on number of coefficients to be padded on our side
                dec++;

                //convert Taps to real Length
                dec++; //make number of taps even
                // With byte 3 = 0xFE and length bits 1, the count is 510 + 2 = 512. With a factor
                // of 1, the length is 512, which is a multiple of 64.
                XF_CoreShared.FIRFilterLen tmplen = (XF_CoreShared.FIRFilterLen)(dec * (int)decf);

                //make real length of filter multiple by AudioData Period (64 typically)
                if (((int)tmplen % 64) != 0)
                {
                    // A raw value of 94 with a factor of 1 gives 96. Since 96 % 64 is 32, the
                    // length is replaced here and flagged invalid.
                    tmplen = XF_CoreShared.FIRFilterLen.Len1024; //with 96 - failed to run FIR filter verify

                    OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.IOMOD_GET_FIRFILTER);
                    bInvalidData = true;
                }

                //window type
                XF_CoreCommon.FIRFilterWin win_type = (XF_CoreCommon.FIRFilterWin)(ret_data[5] & 7);
                // The window uses bits 0 to 2 of byte 5. Codes at or above LastEnum become
                // Bartlett.
                if (win_type >= XF_CoreCommon.WCommon.FIRFilterWin.LastEnum)
                {
                    win_type = XF_CoreCommon.WCommon.FIRFilterWin.Bartlett;
                    OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.IOMOD_GET_FIRFILTER);
                    bInvalidData = true;
                }

                //filter shape
                XF_CoreCommon.FilterShape fshape = XF_CoreCommon.WCommon.FilterShape.LP;
                // Bits 3 to 5 of byte 5 select the shape. Codes 4 to 7 fall back to LP and are
                // flagged invalid.
                int shape = (ret_data[5] >> 3) & 7;
                switch (shape)
                {
                    case 0:
                        fshape = XF_CoreCommon.WCommon.FilterShape.LP;
                        break;
                    case 1:
                        fshape = XF_CoreCommon.WCommon.FilterShape.HP;
                        break;
                    case 2:
                        fshape = XF_CoreCommon.WCommon.FilterShape.BP;
                        break;
                    case 3:
                        fshape = XF_CoreCommon.WCommon.FilterShape.AP;
                        break;
                    default:
                        fshape = XF_CoreCommon.WCommon.FilterShape.LP;
                        OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.IOMOD_GET_FIRFILTER);
                        bInvalidData = true;
                        break;
                }

                //convert to frequency
                double freq1 = 0;
                double freq2 = 0;
                // Before the FIRFREQ_BUGFIXING revision, an LP filter sends its two frequencies
                // swapped. Byte 6 goes to freq2 and byte 10 to freq1. Other shapes, and all newer
                // revisions, map them in order.
                float f = BitConverter.ToSingle(ret_data, 6);
                if (rev < XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.FIRFREQ_BUGFIXING))
                {
                    if (fshape == XF_CoreCommon.WCommon.FilterShape.LP)
                        freq2 = f;
                    else
                        freq1 = f;
                }
                else
                {
                    freq1 = f;
                }

                f = BitConverter.ToSingle(ret_data, 10);
                if (rev < XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.FIRFREQ_BUGFIXING))
                {
                    if (fshape == XF_CoreCommon.WCommon.FilterShape.LP)
                        freq1 = f;
                    else
                        freq2 = f;
                }
                else
                {
                    freq2 = f;
                }

                // Both checks always run, because the results are ORed rather than
                // short-circuited. Each may adjust its value through ref.
                bInvalidData |= CheckDoubleData(ref freq1, 0, XF_CoreCommon.WCommon.DevOpcode.IOMOD_GET_FIRFILTER);
                bInvalidData |= CheckDoubleData(ref freq2, 0, XF_CoreCommon.WCommon.DevOpcode.IOMOD_GET_FIRFILTER);

                //iFIR & Eigen Filter
                XF_CoreCommon.FIRFilterDesign method = XF_CoreCommon.WCommon.FIRFilterDesign.Windowing;
                // These defaults stay in effect for firmware older than FIR_UPDATING and for any
                // field the chosen method does not carry.
                XF_CoreCommon.FIRFilterPM pm_type = XF_CoreCommon.WCommon.FIRFilterPM.Standard;
                XF_CoreShared.FilterSlope slope_fixed = XF_CoreShared.FilterSlope.Slope24;
                double tBand = 2400;
                double ripple_pass = 0.01;
                double ripple_stop = 60;
                double ripple_fixed = 60;
                double freq1_stop = 0;
                double freq2_stop = 192000;
                double eigen_alpha = 0.2;

                // One extra element guarantees a trailing zero even when all DSPNAME_MAXLEN bytes
                // are used.
                char[] tmpname = new char[XF_CoreCommon.WCommon.CommonDef.DSPNAME_MAXLEN + 1];

                if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.FIR_UPDATING))
                {
                    // Method fields start at byte 14: its low nibble is the method and its high
                    // nibble is the PM type.
                    int packet_index = 14;

                    method = (XF_CoreCommon.FIRFilterDesign)(ret_data[packet_index] & 0x0F);
                    // A file name is read only for Windowing with an FIR or IIR type. With the
                    // Auto type, tmpname stays zeroed and no name is set.
                    if (method == XF_CoreCommon.WCommon.FIRFilterDesign.Windowing && isFIRFilter.HasValue)
                    {
                        packet_index += 1;
                        //copy file name
                        for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.DSPNAME_MAXLEN; i++)
                        {
                            tmpname[i] = (char)ret_data[packet_index + i];

                            if (tmpname[i] == 0)
                                break;
                        }
                    }
                    else if (method == XF_CoreCommon.WCommon.FIRFilterDesign.ParksMcClellan)
                    {
                        // Parks-McClellan clears the filter-type choice, so bUseCustom ends up
                        // null.
                        isFIRFilter = null;

                        pm_type = (XF_CoreCommon.FIRFilterPM)((ret_data[packet_index] >> 4) & 0x0F);
                        packet_index += 1;

                        // Layout: slope in the low nibble of byte 15, tBand as a float at 16, then
                        // two floats at 20 and 24.
                        slope_fixed = (XF_CoreShared.FilterSlope)(ret_data[packet_index] & 0x0F);
                        packet_index += 1;

                        //tBand
                        f = BitConverter.ToSingle(ret_data, packet_index);
                        packet_index += 4;

                        tBand = f;

                        if (pm_type == XF_CoreCommon.WCommon.FIRFilterPM.Standard)
                        {
                            f = BitConverter.ToSingle(ret_data, packet_index);
                            packet_index += 4;
                            ripple_pass = f;
                            f = BitConverter.ToSingle(ret_data, packet_index);
                            packet_index += 4;
                            ripple_stop = f;
                        }
                        else
                        {
                            f = BitConverter.ToSingle(ret_data, packet_index);
                            packet_index += 4;
                            // The non-standard layout has one ripple float at 20, and the second
                            // 4-byte field is skipped so that both layouts span the same bytes.
                            packet_index += 4;
                            ripple_fixed = f;
                        }
                    }
                    else if (method == XF_CoreCommon.WCommon.FIRFilterDesign.IFIR)
                    {
                        packet_index += 1;

                        // Three 16-bit fields at bytes 15, 17 and 19 are stepped over, so the
                        // floats that follow start at 21, 25, 29 and 33.
                        short tmp = BitConverter.ToInt16(ret_data, packet_index);
                        packet_index += 2;

                        tmp = BitConverter.ToInt16(ret_data, packet_index);
                        packet_index += 2;

                        tmp = BitConverter.ToInt16(ret_data, packet_index);
                        packet_index += 2;

                        f = BitConverter.ToSingle(ret_data, packet_index);
                        packet_index += 4;
                        freq1_stop = f;

                        f = BitConverter.ToSingle(ret_data, packet_index);
                        packet_index += 4;
                        freq2_stop = f;

                        f = BitConverter.ToSingle(ret_data, packet_index);
                        packet_index += 4;
                        ripple_pass = f;

                        f = BitConverter.ToSingle(ret_data, packet_index);
                        packet_index += 4;
                        ripple_stop = f;
                    }
                    else if (method == XF_CoreCommon.WCommon.FIRFilterDesign.Eigen)
                    {
                        packet_index += 1;

                        // Eigen carries two floats: at byte 15 the lower stop frequency, and at
                        // byte 19 eigen_alpha.
                        f = BitConverter.ToSingle(ret_data, packet_index);
                        packet_index += 4;
                        freq1_stop = f;

                        f = BitConverter.ToSingle(ret_data, packet_index);
                        packet_index += 4;
                        eigen_alpha = f;
                    }
                }

                if (param_in != null && dir == 0) //XML index
                {
                    // The custom decimation is reset to Dec1, while the decoded decf goes only to
                    // system.decf.
                    param_in.custom.original_decf = XF_CoreShared.FIRFilterDec.Dec1;
                    param_in.custom.decf = XF_CoreShared.FIRFilterDec.Dec1;
                    param_in.bUseCustom = isFIRFilter;

                    // The first two characters must both be non-zero, so an empty or one-character
                    // name keeps the previous filter_name.
                    if (tmpname[0] != 0 && tmpname[1] != 0)
                    {
                        param_in.custom.filter_name = new string(tmpname);
                        // Removes the zero padding from the fixed-size buffer.
                        param_in.custom.filter_name = param_in.custom.filter_name.Trim('\0');
                        param_in.custom.filter_name = param_in.custom.filter_name.Truncate(XF_CoreCommon.WCommon.CommonDef.DSPNAME_MAXLEN);
                    }

                    param_in.system.decf = decf;
                    param_in.system.freq1 = freq1;
                    param_in.system.freq2 = freq2;
                    param_in.system.len = tmplen;
                    param_in.system.shape = fshape;
                    param_in.system.win_type = win_type;

                    //iFIR, PM_EQ
                    param_in.system.method = method;
                    param_in.system.pm_type = pm_type;
                    param_in.system.slope_fixed = slope_fixed;
                    param_in.system.tBand = tBand;
                    param_in.system.ripple_pass = ripple_pass;
                    param_in.system.ripple_stop = ripple_stop;
                    param_in.system.ripple_fixed = ripple_fixed;
                    // The stop bands are pushed at least 1 outside the pass band. With freq1 =
                    // 1000, a sent freq1_stop of 1200 becomes 999. With freq2 = 20000, a
                    // freq2_stop of 18000 becomes 20001.
                    param_in.system.freq1_stop = Math.Min(freq1_stop, freq1 - 1);
                    param_in.system.freq2_stop = Math.Max(freq2_stop, freq2 + 1);
                    param_in.system.eigen_alpha = eigen_alpha;

                    // The filter is redesigned at sample rate SR from the system fields just
                    // written.
                    XF_CoreShared.Utility.DesignFIRFilter(param_in, SR);
                }

                // This mirrors the input branch field for field, targeting the Filter-index
                // params.
                if (param_out != null && dir == 1) //Filter index
                {
                    param_out.custom.original_decf = XF_CoreShared.FIRFilterDec.Dec1;
                    param_out.custom.decf = XF_CoreShared.FIRFilterDec.Dec1;
                    param_out.bUseCustom = isFIRFilter;

                    if (tmpname[0] != 0 && tmpname[1] != 0)
                    {
                        param_out.custom.filter_name = new string(tmpname);
                        param_out.custom.filter_name = param_out.custom.filter_name.Trim('\0');
                        param_out.custom.filter_name = param_out.custom.filter_name.Truncate(XF_CoreCommon.WCommon.CommonDef.DSPNAME_MAXLEN);
                    }

                    param_out.system.decf = decf;
                    param_out.system.freq1 = freq1;
                    param_out.system.freq2 = freq2;
                    param_out.system.len = tmplen;
                    param_out.system.shape = fshape;
                    param_out.system.win_type = win_type;

                    //iFIR, PM_EQ, Eigen
                    param_out.system.method = method;
                    param_out.system.pm_type = pm_type;
                    param_out.system.slope_fixed = slope_fixed;
                    param_out.system.tBand = tBand;
                    param_out.system.ripple_pass = ripple_pass;
                    param_out.system.ripple_stop = ripple_stop;
                    param_out.system.ripple_fixed = ripple_fixed;
                    param_out.system.freq1_stop = Math.Min(freq1_stop, freq1 - 1);
                    param_out.system.freq2_stop = Math.Max(freq2_stop, freq2 + 1);
                    param_out.system.eigen_alpha = eigen_alpha;

                    XF_CoreShared.Utility.DesignFIRFilter(param_out, SR);
                }
            }

            if (bInvalidData)
                ret = XF_CoreCommon.WCommon.ErrorLog.Invaliddata;

            return ret;
        }
        #endregion
    }
}
