/*
 * Decodes reply buffers from the DSP into caller-supplied parameter objects, arrays and ref
 * variables: group presets, power state, lock maps, log entries, codec reference levels, speaker
 * blocks, board status, master gain and zone id lists. Most parsers first check the leading opcode
 * byte or bytes and return Ackunknown or Invaliddata before writing any output. They then read
 * fields with BitConverter at fixed byte offsets. Many layouts depend on the firmware revision
 * passed as rev, compared against CommonDef.GetFWRevChange thresholds, so the same buffer is read
 * differently for older devices. Linear float amplitudes are turned into decibels with 20·log10
 * along the way.
 */
using System;
using System.Linq;
using RenmeRel.Messages;
using System.Diagnostics;
using System.Threading;

using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_CoreShared;


namespace RenmeRel.Messages
{
    /// <summary>
    /// Basic class for parsing result buffer from DSP
    /// </summary>
    public partial class MsgParser
    {
        #region Parse Functions

        #region Part Group
        /// <summary>
        /// Byte 0 is the opcode. Byte 1 holds the enable bits: bit 0 gain, bit 1 delay, bit 2 EQ,
        /// and bit 3 upward one per PEQ band. Byte 75 holds the mode flags and, on newer firmware,
        /// the EQ prototype. When PROTnRIPPLE applies, the buffer must reach byte 79, because a
        /// float is read at 76.
        /// </summary>
        public static ErrorLog Parse_GetGroupDataFromDSP(uint rev, byte[] ret_data, int len,
                                                 ref GroupPresetParams param)
        {
            ErrorLog err = ErrorLog.Success;

            // An invalid-data ack is reported apart from any other unexpected opcode. In both
            // cases param is left untouched.
            if (ret_data[0] == DevOpcode.MISC_RCVD_ACKDATAINVALID)
            {
                err = ErrorLog.Invaliddata;
                return err;
            }
            else if (ret_data[0] != DevOpcode.GROUP_ACK_DATA)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            //-----------------
            // Process Data
            //-----------------
            // Main Settings
            param.bBypass = ((ret_data[75] & 0x01) == 0x01) ? false : true;
            // Bit 0 of byte 75 is read inverted, so a set bit gives bBypass false and a clear bit
            // gives true. Bit 1 is taken as mute directly.
            param.bMute = ((ret_data[75] >> 1 & 0x01) == 0x01) ? true : false;

            // GAIN
            param.bEnableGAIN = ((ret_data[1] & 0x01) == 0x01) ? true : false;
            // The gain float at bytes 2–5 is linear and signed. Its sign becomes phase inversion
            // and its magnitude becomes dB. Example: -0.5 gives about -6.02 dB with bPhaseInv
            // true, and 0 gives -200 dB because of the 1e-10 floor rather than negative infinity.
            param.group_gain = new GainChannelParams(1);
            float val = BitConverter.ToSingle(ret_data, 2);
            param.group_gain.gain = Math.Log10(Math.Abs(val) + 1e-10) * 20.0;
            param.group_gain.bPhaseInv = (val < 0.0f) ? true : false;

            // DELAY
            param.bEnableDELAY = ((ret_data[1] >> 1 & 0x01) == 0x01) ? true : false;
            param.group_delay = new DelayChannelParams();
            // The delay is copied as the raw float from bytes 6–9, with no unit conversion.
            val = BitConverter.ToSingle(ret_data, 6);
            param.group_delay.delay_time = (double)val;

            // ripple and prot are shared by all bands. They are collected during the band loop and
            // written to every band afterwards, so the device's per-band values for these two
            // fields are not kept.
            float ripple = 1.0f;
            EQProt prot = EQProt.UNDEF;

            // EQ
            param.bEnableEQ = ((ret_data[1] >> 2 & 0x01) == 0x01) ? true : false;

            // EQs
            int numfilter = (int)WCommon.CommonDef.NUMBAND_PEQGROUP;

            // Part - PEQ
            param.group_peq = new PEQFilterParams[numfilter];
            // Band i takes its enable from byte 1 bit 3+i and its type from the low six bits of
            // byte 10+i. It reads floats at 15+4i, 35+4i and 55+4i. These tables start 20 bytes
            // apart, leaving room for five floats each.
            for (int i = 0; i < numfilter; i++)
            {
                param.group_peq[i] = new PEQFilterParams(false, WCommon.EQFilterType.Bell_Buttw, 1000f);
                param.group_peq[i].enable = ((ret_data[1] >> (3 + i) & 0x01) == 0x01) ? true : false;
                param.group_peq[i].type = (EQFilterType)(ret_data[10 + i] & 0x3F); 
                val = BitConverter.ToSingle(ret_data, 15 + (i * 4));

                // For the Chebyshev-1 types the first float is a linear ripple, not a gain, so
                // that band's gain keeps its constructor value. When several bands are Chebyshev,
                // the last one's ripple wins. Example: 1.122 gives about 1.0 dB of ripple.
                if (param.group_peq[i].type == WCommon.EQFilterType.Bell_Cheb1 ||
                    param.group_peq[i].type == WCommon.EQFilterType.LowPass_Cheb1_6dB ||
                    param.group_peq[i].type == WCommon.EQFilterType.LowPass_Cheb1_12dB ||
                    param.group_peq[i].type == WCommon.EQFilterType.HighPass_Cheb1_6dB ||
                    param.group_peq[i].type == WCommon.EQFilterType.HighPass_Cheb1_12dB ||
                    param.group_peq[i].type == WCommon.EQFilterType.BandPass_Cheb1)
                {
                    ripple = (float)(Math.Log10((double)val) * 20.0);
                }
                else
                {
                    param.group_peq[i].gain = (float)(Math.Log10((double)val) * 20.0);
                }

                val = BitConverter.ToSingle(ret_data, 35 + (i * 4));
                param.group_peq[i].Q = val;

                val = BitConverter.ToSingle(ret_data, 55 + (i * 4));
                param.group_peq[i].freq = val;

                // The prototype comes from the first band whose type Utility.GetPrototypeFromType
                // maps to something other than UNDEF. Later bands cannot change it.
                if (prot == EQProt.UNDEF)
                {
                    prot = Utility.GetPrototypeFromType(param.group_peq[i].type);
                }
            }

            // Writing the collected prototype and ripple to every band keeps them consistent.
            // Without this loop, neither field would be set by this method.
            for (int i = 0; i < numfilter; i++)
            {
                param.group_peq[i].prot = prot;
                param.group_peq[i].ripple = ripple;
            }


            // This fallback runs when no band yielded a prototype, or when the shared ripple came
            // out at exactly 0 dB (a Chebyshev band float of 1.0). Newer firmware sends the
            // prototype in bits 2–3 of byte 75 and a linear ripple at bytes 76–79. The ripple is
            // converted to dB and clamped to at least 0.1 dB, so 1.0 becomes 0.1 dB instead of 0.
            if (rev >= CommonDef.GetFWRevChange(WCommon.RevChange.PROTnRIPPLE))
            {
                EQProt prot_ = (EQProt)((ret_data[75] >> 2) & 0x03);
                val = BitConverter.ToSingle(ret_data, 76);
                float ripple_db = (float)Math.Max(0.10000000149011612, 20.0 * Math.Log10((double)val + 1e-10));
                if (param.group_peq[0].prot == EQProt.UNDEF || param.group_peq[0].ripple == 0.0f)
                {
                    for (int i = 0; i < numfilter; i++)
                    {
                        param.group_peq[i].ripple = ripple_db;
                        param.group_peq[i].prot = prot_;
                    }
                }
            }
            else
            {
                // Older firmware carries no prototype field, so the same fallback condition uses a
                // ripple of 1.0 and Butterworth instead.
                if (param.group_peq[0].prot == EQProt.UNDEF || param.group_peq[0].ripple == 0.0f)
                {
                    for (int i = 0; i < numfilter; i++)
                    {
                        param.group_peq[i].ripple = (float)1.0;
                        param.group_peq[i].prot = EQProt.BUTTERWORTH;
                    }
                }
            }



            // Only the low nibble of byte 75 carries flags. Any set bit in the high nibble is
            // reported through OutDebugInvalidData, but parsing still returns Success.
            if ((ret_data[75] & 0xF0) != 0)
            {
                OutDebugInvalidData(DevOpcode.GROUP_GET_DATA);
            }

            // These checks run after every field, including any fallback ripple, has its final
            // value. Each field is passed by ref with 0 as the second argument and the group-get
            // opcode for reporting.
            CheckDoubleData(ref param.group_gain.gain, 0.0, DevOpcode.GROUP_GET_DATA);
            CheckDoubleData(ref param.group_delay.delay_time, 0.0, DevOpcode.GROUP_GET_DATA);

            for (int i = 0; i < numfilter; i++)
            {
                CheckFloatData(ref param.group_peq[i].gain, 0.0f, DevOpcode.GROUP_GET_DATA);
                CheckFloatData(ref param.group_peq[i].Q, 0.0f, DevOpcode.GROUP_GET_DATA);
                CheckFloatData(ref param.group_peq[i].freq, 0.0f, DevOpcode.GROUP_GET_DATA);
                CheckFloatData(ref param.group_peq[i].ripple, 0.0f, DevOpcode.GROUP_GET_DATA);
            }

            return err;
        }
        #endregion
        #region DEVICE STATUS
        /// <summary>
        /// This is a secondary ack, so byte 0 is the ack class and byte 1 the sub-opcode. Both must
        /// match before any ref output is written.
        /// </summary>
        public static ErrorLog Parse_GetDevicePowerStatus(uint rev, byte[] ret_data, int len,
                                                      ref bool bDSPReady, ref bool bStandby, ref int dspclock, ref int dsp_restart)
        {
            ErrorLog err = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            if (ret_data[1] != DevOpcode.DEVICE_ACK_DSPREADY)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            // Bit 0 of byte 2 gives DSP-ready and bit 1 gives standby.
            bDSPReady = ((ret_data[2] & 0x01) == 0x01) ? true : false;
            bStandby = ((ret_data[2] >> 1 & 0x01) == 0x01) ? true : false;

            // dspclock is written only on firmware that reports it, as a signed 16-bit value at
            // bytes 3–4. Otherwise the caller's value stays as it was.
            if (rev >= CommonDef.GetFWRevChange(RevChange.CLOCKDSPwhenREADY))
            {
                // DSP Clock
                short val16 = BitConverter.ToInt16(ret_data, 3);
                dspclock = (int)val16;
            }

            // The restart count is the low nibble of byte 5, so it ranges from 0 to 15. Older
            // firmware always yields 0.
            if (rev >= CommonDef.GetFWRevChange(RevChange.TEST_DSPRESTART))
            {
                dsp_restart = ret_data[5] & 0x0F;
            }
            else
            {
                dsp_restart = 0;
            }

            return err;
        }
        #endregion
        #region Part Lock
        /// <summary>
        /// Hands the lock-feature bitmap to InitFeaturesFromMemory starting at byte 1, past the
        /// leading opcode byte. No opcode is checked and Success is returned in every case.
        /// </summary>
        public static ErrorLog Parse_GetLockMapFunctions(byte[] ret_data, int len,
                                                     LockFeatures lockstr)
        {
            ErrorLog err = ErrorLog.Success;

            InitFeaturesFromMemory(lockstr, ret_data, 1);
            return err;
        }
        public static ErrorLog Parse_GetLockMapBlocks(uint rev, byte[] ret_data, int len,
                                                  LockStruct lock_params, LockType[] lock_block_deprecated)
        {
            ErrorLog err = ErrorLog.Success;

            // Older firmware packs twelve lock flags into bytes 1–3, four per byte at bits 0, 2, 4
            // and 6, so lock_block_deprecated must hold at least 12 elements. Example: byte 2 =
            // 0x44 sets entries 5 and 7 to LockType value 1 and entries 4 and 6 to 0. The odd bits
            // are ignored.
            if(rev < CommonDef.GetFWRevChange(RevChange.ARCHCUSTOM))
            {
                for (int i = 0; i < 3; i++)
                {
                    lock_block_deprecated[4 * i + 0] = (LockType)((ret_data[1 + i] & 0x01));
                    lock_block_deprecated[4 * i + 1] = (LockType)((ret_data[1 + i] >> 2) & 0x01);
                    lock_block_deprecated[4 * i + 2] = (LockType)((ret_data[1 + i] >> 4) & 0x01);
                    lock_block_deprecated[4 * i + 3] = (LockType)((ret_data[1 + i] >> 6) & 0x01);
                }
            }
            else
            {
                // Newer firmware fills lock_params.blocks instead and leaves the deprecated array
                // unchanged.
                InitLockBlocksFromMemory(lock_params.blocks, ret_data, 1);
            }
            return err;
        }
        #endregion

        /// <summary>
        /// Decodes twelve log entries without an opcode check. param must hold at least twelve
        /// entries, each with a data array of at least DEVLOG_VECTDATALEN bytes.
        /// </summary>
        public static ErrorLog Parse_GetLogEntry(byte[] ret_data, int len,
                                             DevLogEntryInfo[] param)
        {
            ErrorLog err = ErrorLog.Success;

            for (int i = 0; i < 12; i++)
            {
                // The validity and page flags are bit fields spread over two bytes each. Entry i
                // uses bit i % NUMCHDSP_MAX of byte 193 + i / NUMCHDSP_MAX for bValid, and the
                // same bit of byte 195 + i / NUMCHDSP_MAX for nPage.
                int j = i / CommonDef.NUMCHDSP_MAX;
                int k = i % CommonDef.NUMCHDSP_MAX;

                // The entry payloads sit back to back after the opcode byte, each
                // DEVLOG_VECTDATALEN bytes long.
                int offset = 1 + i* CommonDef.DEVLOG_VECTDATALEN;
                for (int u = 0; u < CommonDef.DEVLOG_VECTDATALEN; u++)
                {
                    param[i].data[u] = ret_data[offset + u];
                }

                param[i].bValid = ((ret_data[193 + j] >> k & 0x01) == 0x01) ? true : false;
                param[i].nPage = (byte)(ret_data[195 + j] >> k & 0x01);

                // The page id is a three-byte value with its low byte first, stored at 197 + 3i.
                // Bytes 0x01, 0x02, 0x03 give 0x030201.
                int sid = 197 + (3 * i);
                param[i].idPage = 0;
                param[i].idPage = (uint)(ret_data[sid + 0]);
                param[i].idPage += (((uint)ret_data[sid + 1]) << 8);
                param[i].idPage += (((uint)ret_data[sid + 2]) << 16);
            }

            return err;
        }

        public static ErrorLog Parse_GetInputHWRefLevel(uint rev, byte[] ret_data, int len,
                                                    double[] incodec_ref, ref int ch, CodecRefData param)
        {
            ErrorLog err = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            if (ret_data[1] != DevOpcode.DEVINFO_ACK_INREFLVL)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            // In the older layout the reply is a plain table of up to 32 floats starting at byte
            // 2, bounded by incodec_ref's length. Non-positive values become -1.0, ch is set to
            // -1, and param is not touched.
            if (rev < CommonDef.GetFWRevChange(RevChange.CODEC_REFfromDEVICE))
            {
                ch = -1;
                int incount = Math.Min(32, incodec_ref.Length);
                for (int i = 0; i < incount; i++)
                {
                    float val = BitConverter.ToSingle(ret_data, 2 + (i * 4));
                    incodec_ref[i] = (val > 0.0f) ? val : -1.0; // if not valid, return -1.0
                }
            }
            else
            {
                // The newer layout describes one channel. Its number is the low six bits of byte 2
                // (0–63), and a set bit 0 of byte 3 marks the data invalid.
                ch = (ret_data[2] & 0x3F);
                param.bValidData = ((ret_data[3] & 0x01) == 0x01) ? false : true; // bit0 never
                // Each option is a two-bit tri-state field: 1 gives true, 2 gives null, and 0 or 3
                // give false. Bytes 3 and 4 carry gain, boost, balanced/unbalanced, phantom,
                // phantom pad and phantom gain at bits 2, 4 and 6.
                byte flag_tri = (byte)((ret_data[3] >> 2) & 0x03);
                if (flag_tri == 0x02)
                {
                    param.bGain = null;
                }
                else
                {
                    param.bGain = (flag_tri == 0x01) ? true : false;
                }
                flag_tri = (byte)((ret_data[3] >> 4) & 0x03);
                if (flag_tri == 0x02)
                {
                    param.bBoost = null;
                }
                else
                {
                    param.bBoost = (flag_tri == 0x01) ? true : false;
                }
                flag_tri = (byte)((ret_data[3] >> 6) & 0x03);
                if (flag_tri == 0x02)
                {
                    param.bBalUnbal = null;
                }
                else
                {
                    param.bBalUnbal = (flag_tri == 0x01) ? true : false;
                }
                flag_tri = (byte)((ret_data[4] >> 2) & 0x03);
                if (flag_tri == 0x02)
                {
                    param.bPhantom = null;
                }
                else
                {
                    param.bPhantom = (flag_tri == 0x01) ? true : false;
                }
                flag_tri = (byte)((ret_data[4] >> 4) & 0x03);
                if (flag_tri == 0x02)
                {
                    param.bPadPhantom = null;
                }
                else
                {
                    param.bPadPhantom = (flag_tri == 0x01) ? true : false;
                }
                flag_tri = (byte)((ret_data[4] >> 6) & 0x03);
                if (flag_tri == 0x02)
                {
                    param.bGainPhantom = null;
                }
                else
                {
                    param.bGainPhantom = (flag_tri == 0x01) ? true : false;
                }
                // volt_ref is the float at bytes 5–8, and any non-positive value is stored as
                // -1.0.
                float volt_ref = BitConverter.ToSingle(ret_data, 5);
                param.volt_ref = (volt_ref > 0.0f) ? volt_ref : -1.0f;
                // The list flags sit in bits 6 and 7 of byte 2, which is why ch keeps only six
                // bits. On older firmware the flags keep whatever param already held, and that
                // decides the branches below.
                if (rev >= CommonDef.GetFWRevChange(RevChange.LIBGAINLIST))
                {
                    param.bGainPhUseList = ((ret_data[2] >> 6) & 0x01) == 0x01; // no BIG for bit6
                    param.bGainUseList = ( (ret_data[2] >> 7) & 0x01) == 0x01; // no BIG for bit7
                }

                // A gain list holds up to eight floats in two areas: the first three at 9, 13 and
                // 17, and the rest at 33 through 49. A NaN ends the list early, so a NaN in the
                // first slot leaves it empty. Otherwise bytes 9–20 are read as max, min and step,
                // with bit 0 of byte 4 choosing linear steps.
                if (param.bGainUseList)
                {
                    param.gain_list.Clear();
                    for(int i=0;i<8; i++)
                    {
                        int pt = 0;
                        if (i < 3)
                        {
                            pt = 9 + (i * 4);
                        }
                        else
                        {
                            pt = 33 + ((i - 3) * 4);
                        }

                        float val = BitConverter.ToSingle(ret_data, pt);
                        if (float.IsNaN(val))
                        {
                            break;
                        }
                        param.gain_list.Add(val);
                    }
                }
                else
                {
                    float c_input_max = BitConverter.ToSingle(ret_data, 9);
                    param.gain_max = c_input_max;
                    float c_input_min = BitConverter.ToSingle(ret_data, 13);
                    param.gain_min = c_input_min;
                    float c_input_step = BitConverter.ToSingle(ret_data, 17);
                    param.gain_step = c_input_step;
                    param.bGainLinStep = ((ret_data[4] & 0x01) == 0x01) ? true : false;
                }

                // The phantom gain list uses the same scheme at 21, 25 and 29, then 53 through 69.
                // Its range form reads bytes 21–32, with bit 1 of byte 4 choosing linear steps.
                if (param.bGainPhUseList)
                {
                    param.gainPh_list.Clear();
                    for (int i = 0; i < 8; i++)
                    {
                        int pt = 0;
                        if (i < 3)
                        {
                            pt = 21 + (i * 4);
                        }
                        else
                        {
                            pt = 53 + ((i - 3) * 4);
                        }

                        float val = BitConverter.ToSingle(ret_data, pt);
                        if (float.IsNaN(val))
                        {
                            break;
                        }
                        param.gainPh_list.Add(val);
                    }
                }
                else
                {
                    float c_input_max = BitConverter.ToSingle(ret_data, 21);
                    param.gainPh_max = c_input_max;
                    float c_input_min = BitConverter.ToSingle(ret_data, 25);
                    param.gainPh_min = c_input_min;
                    float c_input_step = BitConverter.ToSingle(ret_data, 29);
                    param.gainPh_step = c_input_step;
                    param.bGainPhLinStep = ((ret_data[4] >> 1 & 0x01) == 0x01) ? true : false;
                }

                // The default mic level is the float at bytes 73–76. It is read only on firmware
                // that sends it, so otherwise miclvl_default keeps its previous value.
                if (rev >= CommonDef.GetFWRevChange(RevChange.MICLEVELDEFAULT))
                {
                    float c_miclvl_def = BitConverter.ToSingle(ret_data, 73);
                    param.miclvl_default = c_miclvl_def;
                }
            }

            return err;
        }

        public static ErrorLog Parse_GetOutputHWRefLevel(uint rev, byte[] ret_data, int len,
                                                     double[] out_level, double[] outcodec_ref, ref int ch, CodecRefData param)
        {
            ErrorLog err = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }
            if (ret_data[1] != DevOpcode.DEVINFO_ACK_OUTREFLVL)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            // Legacy output levels are floats from byte 2, one per out_level element, converted as
            // 20·log10(v / √2 / 0.7746). For example, v = 1.0954 gives about 0 dB. The codec
            // references follow at byte 130 only on firmware that sends them; otherwise every
            // entry is -1.0.
            if (rev < CommonDef.GetFWRevChange(RevChange.CODEC_REFfromDEVICE))
            {
                ch = -1;
                for (int i = 0; i < out_level.Length; i++)
                {
                    float val = BitConverter.ToSingle(ret_data, 2 + (i * 4));
                    out_level[i] = 20.0 * Math.Log10(val / Math.Sqrt(2.0) / 0.7746);
                }

                if (rev >= CommonDef.GetFWRevChange(RevChange.CODEC_VOLTREF))
                {
                    for (int i = 0; i < outcodec_ref.Length; i++)
                    {
                        float val = BitConverter.ToSingle(ret_data, 130 + (i * 4));
                        outcodec_ref[i] = (val > 0.0f) ? val : -1.0; // if not valid, return -1.0
                    }
                }
                else
                {
                    for (int i = 0; i < outcodec_ref.Length; i++)
                    {
                        outcodec_ref[i] = -1.0;
                    }
                }
            }
            else
            {
                // The newer layout uses only the gain tri-state (byte 3 bits 2–3) and the
                // balanced/unbalanced tri-state (bits 6–7). Both use the same 1/2/other mapping as
                // the input parser.
                ch = (ret_data[2] & 0x3F);
                param.bValidData = ((ret_data[3] & 0x01) == 0x01) ? false : true; // bit0 never

                byte flag_tri = (byte)((ret_data[3] >> 2) & 0x03);
                if (flag_tri == 0x02)
                {
                    param.bGain = null;
                }
                else
                {
                    param.bGain = (flag_tri == 0x01) ? true : false;
                }

                flag_tri = (byte)((ret_data[3] >> 6) & 0x03);
                if (flag_tri == 0x02)
                {
                    param.bBalUnbal = null;
                }
                else
                {
                    param.bBalUnbal = (flag_tri == 0x01) ? true : false;
                }

                // The reference voltage is at bytes 9–12 and the maximum voltage at bytes 5–8. The
                // maximum goes through the same dB formula as the legacy levels, and non-positive
                // values become -1.0 rather than being passed to the logarithm.
                float volt_ref = BitConverter.ToSingle(ret_data, 9);
                param.volt_ref = (volt_ref > 0.0f) ? volt_ref : -1.0f;

                float volt_max = BitConverter.ToSingle(ret_data, 5);
                param.maxvolt = (volt_max > 0.0) ? (20.0 * Math.Log10(volt_max / Math.Sqrt(2.0) / 0.7746)) : -1.0;

                // Only the gain-list flag exists on the output side, taken from bit 7 of byte 2.
                if (rev >= CommonDef.GetFWRevChange(RevChange.LIBGAINLIST))
                {
                    param.bGainUseList = ((ret_data[2] >> 7) & 0x01) == 0x01; // no BIG for bit7
                }

                // The list takes up to eight floats at 13, 17 and 21, then 25 through 41, stopping
                // at the first NaN. The range form reads max, min and step from bytes 13–24.
                if (param.bGainUseList)
                {
                    param.gain_list.Clear();
                    for (int i = 0; i < 8; i++)
                    {
                        int pt = 0;
                        if (i < 3)
                        {
                            pt = 13 + (i * 4);
                        }
                        else
                        {
                            pt = 25 + ((i - 3) * 4);
                        }

                        float val = BitConverter.ToSingle(ret_data, pt);
                        if (float.IsNaN(val))
                        {
                            break;
                        }
                        param.gain_list.Add(val);
                    }
                }
                else
                {
                    float c_input_max = BitConverter.ToSingle(ret_data, 13);
                    param.gain_max = c_input_max;
                    float c_input_min = BitConverter.ToSingle(ret_data, 17);
                    param.gain_min = c_input_min;
                    float c_input_step = BitConverter.ToSingle(ret_data, 21);
                    param.gain_step = c_input_step;
                    param.bGainLinStep = ((ret_data[4] & 0x01) == 0x01) ? true : false;
                }
            }

            return err;
        }

        /// <summary>
        /// Gain and delay enables come from bits 0 and 1 of byte 2. A 32-bit speaker id follows at
        /// bytes 3–6.
        /// </summary>
        public static ErrorLog Parse_GetSpeakerBlockParams(uint rev, byte[] ret_data, int len,
                                                   SpeakerBlockChannelParams param)
        {
            ErrorLog err = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }
            if (ret_data[1] != DevOpcode.OUTMOD_ACK_SPKBLOCK)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            //+++++++++++++++++++
            // Process Data
            //++++++++++++++++++++
            param.bEnableGAIN = ((ret_data[2] & 0x01) == 0x01) ? true : false;
            param.bEnableDELAY = ((ret_data[2] >> 1 & 0x01) == 0x01) ? true : false;

            param.speakerID = BitConverter.ToUInt32(ret_data, 3);

            if (param.speakerID == 0) param.speakerID = 0xFFFFFFFF; // "因為 ID 後來才有, 補一下 dummy ID"

            param.gain = new GainChannelParams(1);

            // The linear gain at bytes 7–10 becomes dB with the 1e-10 floor, and a negative value
            // sets phase inversion. bPhaseInv is only ever set here, never cleared.
            float val = BitConverter.ToSingle(ret_data, 7);
            if (val < 0.0f)
            {
                param.gain.bPhaseInv = true;
            }
            param.gain.gain = Math.Log10(Math.Abs(val) + 1e-10) * 20.0;

            param.delay = new DelayChannelParams();

            val = BitConverter.ToSingle(ret_data, 11);
            // The delay from bytes 11–14 is stored unconverted both as delay_time and as
            // dsp_value.
            param.delay.delay_time = (double)val;
            param.delay.dsp_value = param.delay.delay_time;

            if (rev >= CommonDef.GetFWRevChange(RevChange.SPEAKERBLOCK_UPD))
            {
                param.speakerWay = ret_data[15];
            }
            else // assume 2-way
            {
                param.speakerWay = 0;
            }

            return err;
        }

        public static ErrorLog Parse_GetBoardStatus(uint rev, byte[] ret_data, int len, ref string bt_devname)
        {
            ErrorLog err = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            if (ret_data[1] != DevOpcode.DEVICE_ACK_BOARDCURRSTATUS)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            // The device name starts at byte 47, or at byte 36 on firmware before the HLMSG
            // change.
            int index = 47;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                index = 36;
            }

            // Up to 32 bytes are copied, one byte per char, until the first zero; each byte
            // becomes the char with the same code, so no text decoding takes place. The 33rd slot
            // stays zero, and the Trim drops the unused trailing '\0' characters. A name filling
            // all 32 bytes is kept whole.
            char[] cval = new char[32 + 1];
            for (int i = 0; i < 32; i++)
            {
                cval[i] = (char)ret_data[index + i];
                if (cval[i] == 0x00) break;
            }
            bt_devname = new String(cval);
            bt_devname = bt_devname.Trim('\0'); // remove null chars

            return err;
        }

        public static ErrorLog Parse_GetMasterParams(byte[] ret_data, int len,
                                             MasterLiveParams param)
        {
            ErrorLog err = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }
            if (ret_data[1] != DevOpcode.MISC_ACK_LIVEMASTERGAIN)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            //+++++++++++++++++++
            // Process Data
            //++++++++++++++++++++
            float val = BitConverter.ToSingle(ret_data, 2);
            // The master gain is a linear float at bytes 2–5 converted to dB. Anything at or below
            // -100 dB marks the master as muted. That covers linear 1e-5 or less, including 0,
            // whose logarithm is negative infinity.
            param.gain = Math.Log10((double)val) * 20.0;

            if (param.gain <= -100)
            {
                param.bMute = true;
            }
            else
            {
                param.bMute = false;
            }

            return err;
        }

        public static ErrorLog Parse_GetZoneList(uint rev, byte[] ret_data, int len,
                                               uint[] id_list)
        {
            ErrorLog err = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }
            if (ret_data[1] != DevOpcode.ZONE_ACK_IDLIST)
            {
                err = ErrorLog.Ackunknown;
                return err;
            }

            // Older firmware sends up to 32 ids starting at byte 2, filling id_list from index 0.
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                int incount = Math.Min(id_list.Length, 32);
                for (int i = 0; i < incount; i++)
                {
                    id_list[i] = BitConverter.ToUInt32(ret_data, 2 + (i * 4));
                }
            }
            else
            {
                //+++++++++++++++++++
                // Process Data
                //++++++++++++++++++++
                int offsetID = (int)(BitConverter.ToInt16(ret_data, 7));
                // Newer replies carry a signed 16-bit starting index at bytes 7–8, and the ids are
                // placed from that index onward. An index outside 0..id_list.Length returns
                // Invaliddata with nothing written. An index equal to the length is accepted and
                // copies nothing.
                if (offsetID < 0 || offsetID > id_list.Length)
                {
                    err = ErrorLog.Invaliddata;
                    return err;
                }
                // The count is capped three ways: by the room left in id_list, by 32 per reply,
                // and by the whole 4-byte values present after byte 13. Example: 100 slots, offset
                // 90 and a 141-byte buffer give min(10, 32, 32) = 10 ids, written into slots
                // 90–99.
                int newcount = Math.Min(id_list.Length - offsetID, 32);
                newcount = Math.Min(newcount, Math.Max(0, (ret_data.Length - 13) / 4));
                for (int i = 0; i < newcount; i++)
                {
                    id_list[offsetID + i] = BitConverter.ToUInt32(ret_data, 13 + (i * 4));
                }

            }

            return err;
        }
        #endregion
    }
}
