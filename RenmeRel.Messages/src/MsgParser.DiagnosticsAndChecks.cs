/*
 * Decodes acknowledgement frames from the device into caller-supplied outputs and reads packed
 * lock settings out of raw memory bytes. Each Parse_ method checks the opcode bytes first and
 * returns ErrorLog.Ackunknown without touching any output on a mismatch; otherwise it reads fixed
 * byte offsets with BitConverter and fills the arrays, ref arguments or objects it was given.
 * Several decoders compare the firmware revision against CommonDef.GetFWRevChange thresholds to
 * decide whether later fields exist. The private Check helpers replace invalid or sentinel values
 * with defaults, and the numeric ones report each replacement through OutDebugInvalidData.
 */
using System;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using PerceptFilterType = XF_CoreCommon.PerceptFilterType;
using XF_CoreShared;

namespace RenmeRel.Messages
{
    public partial class MsgParser
    {
        #region PARSER FUNCIONS
        /// <summary>
        /// Returns IdentNomic when bit 0 of byte 1 is set, IdentNoisyenv when only bit 1 is set,
        /// Success for an NM path frame, and Ackunknown for any other opcode; only the outputs of
        /// the matched frame kind are written.
        /// </summary>
        public static ErrorLog Parse_GetNMIdentPath(uint rev, byte[] ret_data, int len, double[] curve, ref int delay, ref double noise_lvl)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] == DevOpcode.IDENT_ACK_IRWARNING) {
                // Bit 0 is tested first, so flags byte 3 gives IdentNomic and the
                // noisy-environment bit is not reported.
                if ((ret_data[1] & 1) == 1)
                    ret = ErrorLog.IdentNomic;
                else if (((ret_data[1] & 2) >> 1) == 1)
                    ret = ErrorLog.IdentNoisyenv;
                else
                    ret = ErrorLog.Success;

                // On older revisions noise_lvl keeps whatever value the caller passed in. The raw
                // byte is shifted down by 255, so byte 200 gives -55.0 and byte 255 gives 0.0.
                if (rev >= CommonDef.GetFWRevChange(RevChange.IDENT_GETIRINFO))
                    noise_lvl = (double) ret_data[2] - 255.0;
            }
            else if (ret_data[0] == DevOpcode.IDENT_ACK_NMPATH_DLY) {
                // The curve is read as consecutive 4-byte floats starting at offset 2; curve must
                // hold at least CommonDef.BARKCURVE_LEN entries.
                for (int k = 0; k < CommonDef.BARKCURVE_LEN; k++) {
                    float val = BitConverter.ToSingle(ret_data, 2 + k * 4);
                    curve[k] = val;
                }
                // The delay is a 4-byte integer at the fixed offset 98, read in the same frame as
                // the curve.
                delay = BitConverter.ToInt32(ret_data, 98);
            }
            else {
                ret = ErrorLog.Ackunknown;
            }
            return ret;
        }
        
        /// <summary>
        /// Fills the TestReport in place; on a wrong opcode nothing in data is changed.
        /// </summary>
        public static ErrorLog Parse_GetTestReport(uint rev, byte[] ret_data, int len, TestReport data)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.DEVICE_ACK_REPORTTEST) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                bool bVal;
                float val;

                // Both flags are inverted: a cleared bit means the property holds, so byte 1 = 0
                // gives bPhase and bSPDIF_datapresent both true.
                bVal = ((ret_data[1] & 1) == 1);
                data.bPhase = (!bVal);
                bVal = (((ret_data[1] & 2) >> 1) == 1);
                data.bSPDIF_datapresent = (!bVal);

                val = BitConverter.ToSingle(ret_data, 2);
                // Linear ratios are turned into decibels; the tiny offset keeps Log10 away from
                // zero, so a raw 0 gives -200 dB and 0.5 gives about -6.02 dB.
                data.gain = 20.0 * Math.Log10(val + 0.0000000001);

                val = BitConverter.ToSingle(ret_data, 6);
                data.dev = 20.0 * Math.Log10(val + 0.0000000001);

                val = BitConverter.ToSingle(ret_data, 10);
                data.SNR = 20.0 * Math.Log10(val + 0.0000000001);

                val = BitConverter.ToSingle(ret_data, 14);
                data.INnoise = 20.0 * Math.Log10(val + 0.0000000001);

                val = BitConverter.ToSingle(ret_data, 18);
                // Scaled by 1000, so a raw 0.012 becomes 12.
                data.delay = (double)val * 1000.0;

                val = BitConverter.ToSingle(ret_data, 22);
                // Scaled by 100, so a raw 0.01 becomes 1.
                data.thd = (double)val * 100.0;

                // The output level field at offset 26 is read only from the NEWTESTHEDD revision
                // on; older revisions leave out_level unchanged.
                if (rev >= CommonDef.GetFWRevChange(RevChange.NEWTESTHEDD)) {
                    val = BitConverter.ToSingle(ret_data, 26);
                    data.out_level = val;
                }
            }
            return ret;
        }

        /// <summary>
        /// Secondary acknowledgements carry the generic ack in byte 0 and the specific test opcode
        /// in byte 1; both must match.
        /// </summary>
        public static ErrorLog Parse_GetGPIOTestResult(byte[] ret_data, int len, int[] state)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_GPIOTEST) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                // Up to 32 pins are unpacked from the four bytes after the header, least
                // significant bit first; a shorter state array reads fewer bits.
                int nGPIO = Math.Min(state.Length, 4 * 8);
                for (int  i = 0; i < nGPIO; i++) {
                    int idx = i / 8;
                    int bitIdx = i % 8;
                    // Pin i comes from byte 2 + i / 8, bit i % 8; pin 11 is bit 3 of byte 3.
                    state[i] = (ret_data[2 + idx] >> bitIdx) & 1;
                }
            }
            return ret;
        }
        
        public static ErrorLog Parse_GetAmpliModeTestResul(byte[] ret_data, int len, bool[] bPassed)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_AMPLIMODETEST) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                // Same bit layout as the GPIO result, but each bit becomes a bool pass flag,
                // capped at 32 entries.
                int nPot = Math.Min(32, bPassed.Length);
                for (int  i = 0; i < nPot; i++) {
                    int idx = i / 8;
                    int bitIdx = i % 8;
                    bPassed[i] = ((ret_data[2 + idx] >> bitIdx) & 1) == 1;
                }
            }
            return ret;
        }
        
        public static ErrorLog Parse_GetAutoPowerOnResult(byte[] ret_data, int len, int[] state)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_AUTOPOWERONTEST) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                // Identical packing to the GPIO test: up to 32 single-bit states, least
                // significant bit first from byte 2.
                int nGPIO = Math.Min(state.Length, 32);
                for (int  i = 0; i < nGPIO; i++) {
                    int idx = i / 8;
                    int bitIdx = i % 8;
                    state[i] = (ret_data[2 + idx] >> bitIdx) & 1;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Either output may be null and is then skipped; each array length decides how many 16-bit
        /// values are read.
        /// </summary>
        public static ErrorLog Parse_GetPeakEval(byte[] ret_data, int len, double[] pinPeak, double[] pinRMS)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_PEAKEVALTEST) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                if (pinRMS != null) {
                    for (int k = 0; k < pinRMS.Length; k++) {
                        short val = BitConverter.ToInt16(ret_data, 2 + 2 * k);
                        // RMS values start at offset 2 and are stored as tenths of a unit with the
                        // sign flipped, so raw 125 becomes -12.5.
                        pinRMS[k] = -(double)val / 10.0;
                    }
                }
                if (pinPeak != null) {
                    for (int k = 0; k < pinPeak.Length; k++) {
                        // Peak values start at offset 66, right after 32 RMS shorts (bytes 2 to
                        // 65), with the same negated tenths scaling.
                        short val = BitConverter.ToInt16(ret_data, 66 + k * 2);
                        pinPeak[k] = -(double)val / 10.0;
                    }
                }
            }
            return ret;
        }
        
        /// <summary>
        /// state must hold at least 1024 entries, since 32 groups of 32 bits are unpacked without
        /// checking its length.
        /// </summary>
        public static ErrorLog Parse_GetPotentiometerState(uint rev, byte[] ret_data, int len, bool[] state, ref bool bPosError, ref byte expander_errormask)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_POTENTIOMETERTEST) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                int idx1 = 0;
                for (int i = 0; i < 32; i++) {
                    // Each group takes 4 bytes, so group i starts at byte 2 + 4 * i and the groups
                    // cover bytes 2 to 129.
                    idx1 = 2 + i * 4;
                    
                    for (int j = 0; j < 32; j++) {
                        int x1 = j / 8;
                        int x2 = j % 8;
                        // Bit j of group i lands in state[32 * i + j]; for i = 1, j = 10 that is
                        // bit 2 of byte 7, stored at index 42.
                        state[32 * i + j] = (((ret_data[idx1 + x1] >> x2) & 1) == 1);
                    }
                }
                // The position error flag is bit 0 of the byte right after the 128 state bytes.
                bPosError = (ret_data[130] & 1) == 1;
                
                // The expander error mask at byte 131 exists only from the TEST_DSPRESTART
                // revision; older frames report 0.
                if (rev >= CommonDef.GetFWRevChange(RevChange.TEST_DSPRESTART)) {
                    expander_errormask = ret_data[131];
                } else {
                    expander_errormask = 0;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Decodes one chunk of a recording: header fields go into the ref arguments and up to
        /// rec_curr_len samples go into the start of data.
        /// </summary>
        public static ErrorLog Parse_GetDiagnosticsRec(byte[] ret_data, int len, ref int track_idx, ref int rec_idx, ref int rec_curr_len, ref int rec_tot_len, ref bool bLast, float[] data)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_DIAGNOSTICSREC) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                // Byte 2 packs the track index in bit 0 and the last-chunk flag in bit 1.
                track_idx = ret_data[2] & 1;
                bLast = ((ret_data[2] >> 1) & 1) == 0 ? false : true;
                
            // load rec index
                rec_idx = BitConverter.ToInt32(ret_data, 3);
                
            // load current rec len
                rec_curr_len = ret_data[7];
                
            // load total rec len
                rec_tot_len = BitConverter.ToInt32(ret_data, 8);
                
            // load data
                int maxRecLen = Math.Min(data.Length, (ret_data.Length - 12) / 4);
                // The result is negative when the frame is shorter than 8 bytes, for example
                // length 8 gives -4 / 4 = -1, which is raised to 0 so no sample is read.
                if (maxRecLen < 0)
                    maxRecLen = 0;
                // The declared chunk length is clamped to what both the frame and data can hold;
                // with a 100-byte frame and a 64-entry array the limit is 22, so a declared 30
                // becomes 22 and the caller sees the clamped count.
                if (rec_curr_len > maxRecLen)
                    rec_curr_len = maxRecLen;
                for (int k = 0; k < rec_curr_len; k++) {
                    float val = BitConverter.ToSingle(ret_data, 12 + 4 * k);
                    data[k] = val;
                }
            }
            return ret;
        }

        /// <summary>
        /// Fills the statistics object in place; session details arrive in chunks of up to ten, so
        /// repeated calls build up the session list across frames.
        /// </summary>
        public static ErrorLog Parse_GetStatistics(byte[] ret_data, int len, DevStatisticsInfo param, bool bCtrlBrd)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_STATISTICS) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                param.nPowerOn = BitConverter.ToInt32(ret_data, 2);
                param.timeTotOn = BitConverter.ToInt32(ret_data, 6);
                param.timeTotDspOn = BitConverter.ToInt32(ret_data, 10);
                param.timeCurrOn = BitConverter.ToInt32(ret_data, 14);
                param.timeCurrDspOn = BitConverter.ToInt32(ret_data, 18);
                param.timeMaxOn = BitConverter.ToInt32(ret_data, 22);
                param.timeMaxDspOn = BitConverter.ToInt32(ret_data, 26);
                
                // Temperatures are single raw bytes with no scaling.
                param.tempCurr = ret_data[30];
                param.tempMax = ret_data[31];
                
                param.nWakeUp = BitConverter.ToInt32(ret_data, 32);
                
                param.nSes = BitConverter.ToInt16(ret_data, 36);

                // A session count of zero or less skips the session block but the control board
                // fields below are still read.
                if (param.nSes > 0){
                    // The array is replaced only when missing or too short; replacing it drops
                    // entries filled by earlier chunks, while a longer existing array is kept as
                    // is.
                    if (param.session == null || param.session.Length < param.nSes) {
                        param.session = new DevStatisticsSessionInfo[param.nSes];
                        for (int i = 0; i < param.nSes; i++) {
                            param.session[i] = new DevStatisticsSessionInfo();
                        }
                    }

                    // The 16-bit value at offset 38 is the index of the first session in this
                    // chunk.
                    int idx = BitConverter.ToInt16(ret_data, 38);
                    // At most ten sessions per frame, stopping at nSes; with nSes = 25 and a start
                    // index of 20 only sessions 20 to 24 are written.
                    for (int k = 0; k < 10 && idx + k < param.nSes; k++) {
                        // Each field is a parallel block of ten entries: 16-bit on-times at 40 to
                        // 59, then byte blocks for max, min, power-on and power-off temperature
                        // starting at 60, 70, 80 and 90.
                        param.session[idx + k].timeOn      = BitConverter.ToInt16(ret_data, 40 + k * 2);
                        param.session[idx + k].tempMax     = ret_data[60 + k];
                        param.session[idx + k].tempMin     = ret_data[70 + k];
                        param.session[idx + k].powerOnTemp = ret_data[80 + k];
                        param.session[idx + k].powerOffTemp= ret_data[90 + k];
                    }
                }		
                
                // Control board frames carry nine extra bytes at offsets 100 to 108; solnerex_pot
                // must already exist with at least nine entries.
                if (bCtrlBrd) {
                    for (int i = 0; i < 9; i++) {
                        param.solnerex_pot[i]= ret_data[100 + i];
                    }
                }
            }
            return ret;
        }
        
        public static ErrorLog Parse_GetDebugData(byte[] ret_data, int len, byte[] data)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_DEBUGDATA) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                // Copies exactly data.Length bytes after the two-byte header; Array.Copy throws
                // ArgumentException if the frame holds fewer than data.Length + 2 bytes.
                Array.Copy(ret_data, 2, data, 0, data.Length);
            } 
            return ret;
        }
        
        /// <summary>
        /// Checks the opcode, then that byte 1 echoes the requested channel, then that the level
        /// field matches lv, returning a distinct error for each mismatch before any output is
        /// written.
        /// </summary>
        public static ErrorLog Parse_GetPerceptBlockParams(uint rev, int lv, int ch, byte[] ret_data, int len, ref PerceptChannelParams param, ref bool bypass)
        {
            ErrorLog ret = ErrorLog.Success;
        
            if (ret_data[0] != DevOpcode.OUTMOD_ACK_PERCEPTBLK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != ch) {
                ret = ErrorLog.GetparamsChmismatch;
            }
            else {
                // The level sits in bits 4 to 6 of byte 2, so lv = 2 expects those bits to read 2,
                // as in byte 0x20.
                if (((ret_data[2] >> 4) & 7) != lv) {
                    ret = ErrorLog.GetParamsLVMismatch;
                }
                else {
                    // Before the PERCEPTBLOCKwFIR revision the FIR flag stays false and the phase
                    // EQ flag stays true, so only the plain type mapping applies.
                    bool bWithFIR = false;
                    bool bPhEqAssociated = true;
                    if (rev >= CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR)) {
                        bWithFIR = ((ret_data[2] & 1) == 1);
                        bPhEqAssociated = (((ret_data[2] >> 1) & 1) == 1);
                    }
                
                    // FIR is the default, kept when the code in bits 1 to 3 of byte 6 is 2, 4 or
                    // 6.
                    param.type = PerceptFilterType.FIR;
                    int ilv = (ret_data[6] >> 1) & 7;
                    // Code 0 gives the combo type only with the FIR flag set on a new revision;
                    // code 1 additionally needs the phase EQ flag and otherwise falls back to FIR.
                    switch (ilv) {
                    case 0:
                        if (((rev >= CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR)) && bWithFIR)) {
                            param.type = PerceptFilterType.FIRpIIR_Combo;
                        }
                        break;
                    case 1:
                        if (((rev >= CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR)) && bWithFIR) && bPhEqAssociated) {
                            param.type = PerceptFilterType.FIRpIIR_Combo_wPhEQ;
                        }
                        else {
                            param.type = PerceptFilterType.FIR;
                        }
                        break;
                    case 3:
                        param.type = PerceptFilterType.IIR_Cascade_Front;
                        break;
                    case 5:
                        param.type = PerceptFilterType.IIR_Parallel;
                        break;
                    case 7:
                        param.type = PerceptFilterType.IIR_Cascade_Channel;
                        break;
                    }
                    
                    // Bit 0 of byte 6 is an enable flag, so a cleared bit means bypass; byte 6 =
                    // 0x03 gives code 1 and bypass false.
                    bypass = (((ret_data[6] & 1) == 1) ? false : true);
                    
                    float gainVal = BitConverter.ToSingle(ret_data, 7);
                    // The gain float carries the phase in its sign: -0.5 gives about -6.02 dB with
                    // bPhaseInv true.
                    param.gain.gain = 20.0 * Math.Log10(Math.Abs(gainVal) + 0.0000000001);
                    param.gain.bPhaseInv = ((gainVal >= 0)? false : true);
                    
                    gainVal = BitConverter.ToSingle(ret_data, 11);
                    // The delay float at offset 11 is stored without scaling.
                    param.delay.delay_time = (double)gainVal;
                }
            }
            return ret;
        }

        public static ErrorLog Parse_GetAnalogParamsTestReport(byte[] ret_data, int len, double[] retval)
        {
            ErrorLog ret = ErrorLog.Success;
            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK) {
                ret = ErrorLog.Ackunknown;
            }
            else if (ret_data[1] != DevOpcode.DEVICE_ACK_ANALOGVALTEST) {
                ret = ErrorLog.Ackunknown;
            }
            else {
                // retval length sets how many floats are read; they start at offset 13, so bytes 2
                // to 12 are not decoded here.
                for (int i = 0; i < retval.Length; i++){
                    float val = BitConverter.ToSingle(ret_data, 13 + 4 * i);
                    retval[i] = val;
                }
            }
            return ret;
        }
        #endregion
        #region LOCK FEATURES AND BLOCKS
        //------------------------------------------------------------------------------

        public static void InitFeaturesFromMemory(LockFeatures features, byte[] data, int offset)
        {
            // Each lock setting is a 2-bit field, four per byte, filled from the lowest bits up;
            // data[offset] = 0x1B gives updateFW 3, pinEnable 2, limiterHW 1 and samplerateChange
            // 0. The 22 features span six bytes, with only the low four bits of the sixth used.
            features.updateFW = (LockType)(data[offset] & 3);
            features.pinEnable = (LockType)((data[offset] >> 2) & 3);
            features.limiterHW = (LockType)((data[offset] >> 4) & 3);
            features.samplerateChange = (LockType)((data[offset] >> 6) & 3);
            features.mixerConnection = (LockType)((data[1 + offset] >> 0) & 3);
            features.xoOutConnection = (LockType)((data[1 + offset] >> 2) & 3);
            features.loadSavePreset = (LockType)((data[1 + offset] >> 4) & 3);
            features.saveFileSetup = (LockType)((data[1 + offset] >> 6) & 3);
            features.finalizeDSP = (LockType)((data[2 + offset] >> 0) & 3);
            features.factoryRestore = (LockType)((data[2 + offset] >> 2) & 3);
            features.muteCh = (LockType)((data[2 + offset] >> 4) & 3);
            features.chanegLive = (LockType)((data[2 + offset] >> 6) & 3);
            features.ampliConfig = (LockType)((data[3 + offset] >> 0) & 3);
            features.bypassLocked = (LockType)((data[3 + offset] >> 2) & 3);
            features.xoInConnection = (LockType)((data[3 + offset] >> 4) & 3);
            features.sourcesMan_create = (LockType)((data[3 + offset] >> 6) & 3);
            features.sourcesMan_pinassign = (LockType)((data[4 + offset] >> 0) & 3);
            features.speakerBlock = (LockType)((data[4 + offset] >> 2) & 3);
            features.splitOutConnection = (LockType)((data[4 + offset] >> 4) & 3);
            features.gpioConfig = (LockType)((data[4 + offset] >> 6) & 3);
            features.inCodec = (LockType)((data[5 + offset] >> 0) & 3);
            features.outCodec = (LockType)((data[5 + offset] >> 2) & 3);
        }

        /// <summary>
        /// Same 2-bit packing as the feature locks; the 26 block locks span seven bytes starting at
        /// offset, with only the low four bits of the seventh used.
        /// </summary>
        public static void InitLockBlocksFromMemory(LockBlocks blocks, byte[] data, int offset)
        {
            blocks.eqin1 = (LockType)((data[0 + offset] >> 0) & 3);
            blocks.xover = (LockType)((data[0 + offset] >> 2) & 3);
            blocks.eqout1 = (LockType)((data[0 + offset] >> 4) & 3);
            blocks.eqout2 = (LockType)((data[0 + offset] >> 6) & 3);
            blocks.delayin = (LockType)((data[1 + offset] >> 0) & 3);
            blocks.gainin = (LockType)((data[1 + offset] >> 2) & 3);
            blocks.delayout = (LockType)((data[1 + offset] >> 4) & 3);
            blocks.gainout = (LockType)((data[1 + offset] >> 6) & 3);
            blocks.limiter = (LockType)((data[2 + offset] >> 0) & 3);
            blocks.compressor = (LockType)((data[2 + offset] >> 2) & 3);
            blocks.firout = (LockType)((data[2 + offset] >> 4) & 3);
            blocks.mixer = (LockType)((data[2 + offset] >> 6) & 3);
            blocks.vbass = (LockType)((data[3 + offset] >> 0) & 3);
            blocks.nmasking = (LockType)((data[3 + offset] >> 2) & 3);
            blocks.iir = (LockType)((data[3 + offset] >> 4) & 3);
            blocks.anc = (LockType)((data[3 + offset] >> 6) & 3);
            blocks.phaseinv = (LockType)((data[4 + offset] >> 0) & 3);
            blocks.eqdyn = (LockType)((data[4 + offset] >> 2) & 3);
            blocks.speakerblock = (LockType)((data[4 + offset] >> 4) & 3);
            blocks.audio3D = (LockType)((data[4 + offset] >> 6) & 3);
            blocks.delayoverlay = (LockType)((data[5 + offset] >> 0) & 3);
            blocks.gainoverlay = (LockType)((data[5 + offset] >> 2) & 3);
            blocks.multilim = (LockType)((data[5 + offset] >> 4) & 3);
            blocks.firin = (LockType)((data[5 + offset] >> 6) & 3);
            blocks.eqin2 = (LockType)((data[6 + offset] >> 0) & 3);
            blocks.percept = (LockType)((data[6 + offset] >> 2) & 3);
        }

        /// <summary>
        /// Replaces a NaN or infinite value with def_val, logs the opcode and returns true; finite
        /// values pass through unchanged with false.
        /// </summary>
        private static bool CheckDoubleData(ref double val, double def_val, int opcode)
        {
            bool ret = false;
            if (Double.IsNaN(val) || Double.IsInfinity(val) || Double.IsNegativeInfinity(val) || Double.IsPositiveInfinity(val))
            {
                val = def_val;
                ret = true;
                OutDebugInvalidData(opcode);
            }
            return ret;
        }

        /// <summary>
        /// Single-precision twin of CheckDoubleData with the same replace, log and return
        /// behaviour.
        /// </summary>
        private static bool CheckFloatData(ref float val, float def_val, int opcode)
        {
            bool ret = false;
            if (float.IsNaN(val) || float.IsInfinity(val) || float.IsNegativeInfinity(val) || float.IsPositiveInfinity(val))
            {
                val = def_val;
                ret = true;
                OutDebugInvalidData(opcode);
            }
            return ret;
        }

        /// <summary>
        /// Negative values are clamped to 0 and reported; zero and positive values are left alone.
        /// </summary>
        private static bool CheckSignedIntData(ref int val, int opcode)
        {
            bool ret = false;
            if (val < 0)
            {
                val = 0;
                ret = true;
                OutDebugInvalidData(opcode);
            }
            return ret;
        }

        /// <summary>
        /// Maps the all-ones sentinels, 65535 for the 16-bit type ID and 255 for channel and index,
        /// to 0.
        /// </summary>
        private static void CheckLibrary_NOTDEF_Val(ref LibraryElemInfo elem)
        {
            if (elem.IDtype == 65535)
                elem.IDtype = 0;
            if (elem.ch == 255)
                elem.ch = 0;
            if (elem.idx == 255)
                elem.idx = 0;
        }

        /// <summary>
        /// The type ID is reset first, so an entry with type 255 and channel -1 under bWithMask
        /// ends up with both fields 0.
        /// </summary>
        private static void CheckLibrary_NOTDEF_Val(ref PinAuxInfo elem, bool bWithMask)
        {
            if (elem.IDtype == 255)
                elem.IDtype = 0;
            if ((bWithMask))
            {
                // With the mask layout a channel of -1 is reset only for type 0, so other types
                // keep -1.
                if (((elem.IDtype == 0) && (elem.ch == -1)))
                    elem.ch = 0;
            }
            else
            {
                // Without the mask the channel sentinel is 255 and is cleared whatever the type.
                if ((elem.ch == 255))
                    elem.ch = 0;
            }
        }

        /// <summary>
        /// Writes nothing when no LogManager instance is available.
        /// </summary>
        private static void OutDebugInvalidData(int opcode)
        {
            LogManager logMngr = LogManager.Instance;
            if (logMngr != null)
            {
                // The opcode is printed as uppercase hex with at least two digits, so 31 appears
                // as 0x1F and 300 as 0x12C.
                string buf = "\nWARNING: Ripristinato dato invalido in [0x" + opcode.ToString("X2") + "]";
                logMngr.OutDebugString(buf, false);
            }
        }
        #endregion
    }
}
