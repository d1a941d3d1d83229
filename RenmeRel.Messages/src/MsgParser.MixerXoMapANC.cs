/*
 * Decodes device reply buffers for a crossover mixer map, an ANC identification path and an ANC
 * adaptive filter. Each parser checks the opcode in byte 0 and returns an ErrorLog code. Decoded
 * values go into caller-supplied arrays or ref parameters only on the success branch. The mixer
 * map parser writes either into the MixerMap array or into the temporary parse buffer, chosen by a
 * flag bit in the reply.
 */
namespace RenmeRel.Messages
{
    using System;
    using System.Linq;
    using XF_CoreCommon;
    using XF_CoreShared;
    using WCommon = XF_CoreCommon.WCommon;

    public partial class MsgParser
    {
        /// <summary>
        /// Checks run in order: opcode, channel as int16 at byte 7, then level at byte 9. The first
        /// mismatch decides the error and leaves all outputs untouched.
        /// </summary>
        public static ErrorLog Parse_GetInModuleMixerXoMap(uint rev, FWType fw_type, int lv, int ch, byte[] ret_data, int len, ref ParseInMod_TmpData tmp_data, MixerMap[] xoinmap)
        {
            ErrorLog ret = WCommon.ErrorLog.Success;

            if (ret_data[0] != WCommon.DevOpcode.INMOD_ACK_MIXERXOMAP)
            {
                ret = WCommon.ErrorLog.Ackunknown;
            }
            else if (BitConverter.ToInt16(ret_data, 7) != ch)
            {
                ret = WCommon.ErrorLog.GetparamsChmismatch;
            }
            else if (ret_data[9] != lv)
            {
                ret = WCommon.ErrorLog.GetParamsLVMismatch;
            }
            else
            {
                // The starting entry comes from the int16 at byte 10. A negative index makes the
                // count zero, so nothing is written.
                int index = BitConverter.ToInt16(ret_data, 10);

                if ((ret_data[12] & 0x01) == 0x01)
                {
                    // Up to 32 entries per reply. Example: with 40 map entries and index 20, the
                    // count is min(32, 20) = 20. Bytes 13 onward hold half-steps, so raw 7 gives
                    // 3.5.
                    int cnt = index < 0 ? 0 : (int) Math.Min(32, xoinmap.Length - index);
                    for (int n = 0; n < cnt; n++)
                    {
                        // Flag bytes for input start at 45 and for sub at 49. Entry n uses block n
                        // / NUMCHDSP_MAX and bit n % NUMCHDSP_MAX, counted from the least
                        // significant bit.
                        int block = n / WCommon.CommonDef.NUMCHDSP_MAX;
                        int st = n % WCommon.CommonDef.NUMCHDSP_MAX;
                        xoinmap[index + n].mixer_val[ch] = (0.5 * ret_data[13 + n]);
                        xoinmap[index + n].input[ch] = ((ret_data[45 + block] >> st) & 1) == 1 ? true : false;
                        xoinmap[index + n].mixer_sub[ch] = ((ret_data[49 + block] >> st) & 1) == 1 ? true : false;

                        CheckDoubleData(ref xoinmap[index + n].mixer_val[ch], 0d, WCommon.DevOpcode.INMOD_GET_DATA);
                    }
                }
                else
                {
                    // Marks the temporary data as holding mixer values. The count is then clamped
                    // to the shortest of the three arrays, so no write runs past any of them.
                    tmp_data.mixer.bUse = true;
                    int cnt = index < 0 ? 0 : Math.Min(32, tmp_data.mixer.param.map.mixer_val.Length - index);
                    cnt = Math.Min(cnt, Math.Min(tmp_data.mixer.param.map.input.Length, tmp_data.mixer.param.map.mixer_sub.Length) - index);
                    for (int n = 0; n < cnt; n++)
                    {
                        // Eight flags per byte. For example, entry 10 reads bit 2 of byte 46 for
                        // input and of byte 50 for sub.
                        int block = n / 8;
                        int st = n % 8;
                        tmp_data.mixer.param.map.mixer_val[index + n] = (0.5 * ret_data[13 + n]);
                        tmp_data.mixer.param.map.input[index + n] = ((ret_data[45 + block] >> st) & 1) == 1 ? true : false;
                        tmp_data.mixer.param.map.mixer_sub[index + n] = ((ret_data[49 + block] >> st) & 1) == 1 ? true : false;

                        CheckDoubleData(ref tmp_data.mixer.param.map.mixer_val[index + n], 0d, WCommon.DevOpcode.INMOD_GET_DATA);
                    }
                }
            }

            return ret;
        }

        public static ErrorLog Parse_GetANCIdentPath(uint rev, byte[] ret_data, int len, double[] IR, ref int delay, ref double noise)
        {
            ErrorLog ret = WCommon.ErrorLog.Success;

            if ((ret_data[0] != WCommon.DevOpcode.IDENT_ACK_ANCPATH) && (ret_data[0] != WCommon.DevOpcode.IDENT_ACK_IRWARNING))
            {
                ret = WCommon.ErrorLog.Ackunknown;
            }
            else if (ret_data[0] == WCommon.DevOpcode.IDENT_ACK_IRWARNING)
            {
                // Bit 0 (no microphone) takes precedence over bit 1 (noisy environment). With
                // neither bit set, the result stays Success.
                if ((ret_data[1] & 0x01) == 0x01)
                {
                    ret = WCommon.ErrorLog.IdentNomic;
                }
                else if (((ret_data[1] >> 1) & 0x01) == 0x01)
                {
                    ret = WCommon.ErrorLog.IdentNoisyenv;
                }

                // Noise is only reported for firmware revisions at or past the change point. The
                // raw byte is shifted down by 255, so 200 gives -55.
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.IDENT_GETIRINFO))
                    noise = ret_data[2] - 255d;
            }
            else
            {
                // Delay is an int32 at byte 2. IR floats follow from byte 6, four bytes each,
                // bounded by 1024, the IR length and the bytes present.
                delay = BitConverter.ToInt32(ret_data, 2);

                int cnt = Math.Min(1024, Math.Min(IR.Length, (ret_data.Length - 6) / 4));
                for (int n = 0; n < cnt; n++)
                {
                    float value = BitConverter.ToSingle(ret_data, 6 + (n * 4));
                    IR[n] = value;
                }
            }

            return ret;
        }

        public static ErrorLog Parse_GetANCAdaptFilter(byte[] ret_data, int len, ref int idxMic, ref int idxSpk, double[] filter)
        {
            ErrorLog ret = WCommon.ErrorLog.Success;

            if (ret_data[0] != WCommon.DevOpcode.INMOD_ACK_ANCWFILTER)
            {
                ret = WCommon.ErrorLog.Ackunknown;
            }
            else
            {
                // Low nibble is the microphone index and high nibble the speaker index, so 0x31
                // gives mic 1, speaker 3.
                idxMic = ret_data[1] & 0x0F;
                idxSpk = (ret_data[1] >> 4) & 0x0F;

                // Here len limits the number of floats read, together with the 512 cap, the filter
                // length and the bytes after offset 2.
                int cnt = Math.Min(len, 512);
                cnt = Math.Min(cnt, Math.Min(filter.Length, (ret_data.Length - 2) / 4));
                for (int n = 0; n < cnt; n++)
                {
                    float value = BitConverter.ToSingle(ret_data, 2 + (n * 4));
                    filter[n] = value;
                }
            }

            return ret;
        }
    }
}
