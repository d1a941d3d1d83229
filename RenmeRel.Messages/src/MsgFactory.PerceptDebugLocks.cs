/*
 * Builds the byte frames for a device protocol: debug-data set and get, perceptual-block parameter
 * set and get, and an analog test report request, and packs lock settings into compact memory
 * images. Each Create_ method follows one pattern: it fixes the send length and expected reply
 * length from WCommon tables, allocates a fresh zeroed frame, writes the opcode bytes, then the
 * payload, and returns Success. Callers get the frame and both lengths back through ref
 * parameters. Two public helpers pack feature locks and block locks into two bits each, and a
 * private helper flattens one EQ band into scalar outputs.
 */
using System.Collections.Generic;
using System;

using XF_CoreCommon;
using XF_CoreShared;
using WCommon = XF_CoreCommon.WCommon;

namespace RenmeRel.Messages {
    public partial class MsgFactory {
        #region Non-generic SEND messages

        /// <summary>
        /// The protocol argument changes only the expected reply length, picking the high-level
        /// acknowledgement size for HighLevel and the plain one otherwise. The payload is copied
        /// whole after the two opcode bytes, so data must fit within len_send minus 2. A longer
        /// array makes Array.Copy throw ArgumentException, and a null one throws
        /// ArgumentNullException.
        /// </summary>
        public static ErrorLog Create_SendDebugData(ProtocolType protocol, byte[] data, ref byte[] send_data, ref int len_send, ref int len_rcvd) {
            len_send = WCommon.LenSend.DEVICE_SET_DEBUGDATA;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.DEVICE_SET_DEBUGDATA;

            // Payload starts at index 2 because bytes 0 and 1 hold the secondary-set prefix and
            // the sub-opcode.
            Array.Copy(data, 0, send_data, 2, data.Length);

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// Same layout as the debug-data send, but the reply length is always the debug-data
        /// acknowledgement size, whatever the protocol. The caller's data fills the request body
        /// after the two opcode bytes.
        /// </summary>
        public static ErrorLog Create_GetDebugData(byte[] data, ref byte[] send_data, ref int len_send, ref int len_rcvd) {
            len_send = WCommon.LenSend.DEVICE_GET_DEBUGDATA;
            len_rcvd = WCommon.LenRcvd.DEVICE_ACK_DEBUGDATA;

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.DEVICE_GET_DEBUGDATA;

            Array.Copy(data, 0, send_data, 2, data.Length);

            return WCommon.ErrorLog.Success;
        }
        #endregion

        #region SEND messages
        /// <summary>
        /// Frame layout: byte 0 is the opcode, bytes 1 onward carry a channel bit mask, byte 5 a
        /// filter-structure code, byte 6 an enable plus mode value, bytes 7 to 10 a float gain and
        /// bytes 11 to 14 a float delay. Which values go into bytes 5 and 6 depends on param.type
        /// and on how rev compares with the firmware revision thresholds.
        /// </summary>
        public static ErrorLog Create_SendPerceptBlockParams(ProtocolType protocol, uint rev, int ch, PerceptChannelParams param,
            bool bypass, ref byte[] send_data, ref int len_send, ref int len_rcvd) {

            len_send = WCommon.LenSend.OUTMOD_SET_PERCEPTBLK;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.OUTMOD_SET_PERCEPTBLK;

            // The channel is split into a byte index and a bit within that byte. For example, ch
            // equal to NUMCHDSP_MAX plus 2 gives nm 1 and nb 2, so bit 2 of send_data[2] is set.
            // Because the frame is freshly zeroed, the += acts as a plain bit set.
            int nm = ch / WCommon.CommonDef.NUMCHDSP_MAX;
            int nb = ch % WCommon.CommonDef.NUMCHDSP_MAX;

            send_data[1 + nm] += (byte)(0x01 << nb);
            send_data[5] = 0x00;
            // Byte 6 starts at 0 when bypassed and 1 when active, and the filter-type branches
            // below add to it. For example, an active FIR block ends as 1 + 2 = 3, and a bypassed
            // IIR_Parallel block as 0 + 10 = 10.
            send_data[6] = (byte)((bypass) ? 0 : 1);

            // In every branch, byte 5 is written only when rev is at or above the PERCEPTBLOCKwFIR
            // revision; older firmware leaves it 0. A type that matches no branch leaves bytes 5
            // and 6 at their starting values.
            if (param.type == WCommon.PerceptFilterType.FIR) {
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PERCEPTBLOCKwFIR))
                    send_data[5] += 0x02;
                send_data[6] += 2;
            }
            else if (param.type == WCommon.PerceptFilterType.IIR_Cascade_Front) {
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PERCEPTBLOCKwFIR))
                    send_data[5] += 0x02;
                send_data[6] += 6;
            }
            else if (param.type == WCommon.PerceptFilterType.IIR_Parallel) {
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PERCEPTBLOCKwFIR))
                    send_data[5] += 0x02;
                send_data[6] += 10;
            }
            else if (param.type == WCommon.PerceptFilterType.IIR_Cascade_Channel) {
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PERCEPTBLOCKwFIR))
                    send_data[5] += 0x02;
                // IIR_Cascade_Channel adds 6 below the per-channel-processing revision and 14 at
                // or above it, so the same filter type encodes differently by firmware.
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PERCEPT_PERCHANNELPROC))
                    send_data[6] += 6;
                else
                    send_data[6] += 14;
            }
            else if (param.type == WCommon.PerceptFilterType.FIRpIIR_Combo) {
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PERCEPTBLOCKwFIR))
                    send_data[5] += 1;
                send_data[6] += 0;
            }
            else if (param.type == WCommon.PerceptFilterType.FIRpIIR_Combo_wPhEQ) {
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PERCEPTBLOCKwFIR))
                    send_data[5] += 3;
                send_data[6] += 2;
            }

            // Gain arrives in dB and is sent as a linear amplitude factor, 10^(dB/20). For
            // example, -6 dB gives about 0.501, which becomes -0.501 when phase inversion is set.
            float gain = (float)Math.Pow(10, param.gain.gain / 20.0);
            if (param.gain.bPhaseInv)
                gain = (gain * (-1));

            // BitConverter writes the float in the platform's byte order. Four bytes fill indices
            // 7 to 10, and the delay then takes 11 to 14.
            Array.Copy(BitConverter.GetBytes(gain), 0, send_data, 7, 4);
            
            // The delay time is narrowed to float before encoding, so any extra precision is lost.
            float delay = (float)param.delay.delay_time;
            Array.Copy(BitConverter.GetBytes(delay), 0, send_data, 11, 4);

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// The channel is masked to its low six bits and the level to its low three bits, placed at
        /// bits 4 to 6 of byte 2. For example, ch 70 is sent as 6, lv 3 becomes 0x30, and lv 9
        /// wraps to 1, giving 0x10.
        /// </summary>
        public static ErrorLog Create_GetPerceptBlockParams(int lv, int ch, ref byte[] send_data, ref int len_send, ref int len_rcvd) {
            len_send = WCommon.LenSend.OUTMOD_GET_PERCEPTBLK;
            len_rcvd = WCommon.LenRcvd.OUTMOD_ACK_PERCEPTBLK;

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.OUTMOD_GET_PERCEPTBLK;

            send_data[1] = (byte)(ch & 0x3F);
            send_data[2] = (byte)((lv & 0x07) << 4);

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// IDs are written from index 13, one byte each. The cast keeps only the low eight bits, so
        /// 258 is sent as 2. Bytes 2 to 12 stay zero.
        /// </summary>
        public static ErrorLog Create_GetAnalogParamsTestReport(List<int> id_list, ref byte[] send_data, ref int len_send, ref int len_rcvd) {
            len_send = WCommon.LenSend.DEVICE_GET_ANALOGVALTEST;
            len_rcvd = WCommon.LenRcvd.DEVICE_ACK_ANALOGVALTEST;

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.DEVICE_GET_ANALOGVALTEST;

            for (int i = 0; i < id_list.Count; i++) {
                send_data[13 + i] = (byte)id_list[i];
            }
            // Unused slots up to 32 entries are filled with 0xff, ending at index 44. This loop
            // does nothing once the list has 32 or more entries.
            for (int i = id_list.Count; i < 32; i++) {
                send_data[13 + i] = 0xff;
            }

            return WCommon.ErrorLog.Success;
        }
        #endregion

        #region Helper functions


        /// <summary>
        /// Writes one band of an EQ structure into the ref outputs, chosen by eqtype. Band indexes
        /// past the type's band count produce a disabled, all-zero band. An eqtype matching no
        /// branch leaves every output exactly as the caller passed it.
        /// </summary>
        private static void ExtractDataFromEqStrucutre(EQChannelParams eq, EQType eqtype, int iBand,
            ref bool enable, ref float gain, ref float freq, ref float q,
            ref int type, ref int prot, ref float ripple, ref float spk_freq, ref float spk_q) {

            if (eqtype == WCommon.EQType.GEQ30) {
                if (iBand < WCommon.CommonDef.NUMBAND_GEQ30) {
                    enable = true;
                    // A graphic EQ band takes its centre frequency from the fixed Defines.freqC
                    // table instead of stored data. Its dB gain becomes linear, so +6 dB gives
                    // about 1.995.
                    gain = (float)Math.Pow(10, (double)eq.geq30[iBand].gain / 20.0);
                    freq = Defines.freqC[iBand];
                    q = 0;              // If Q is default, set to Bristow-Johnson
                    type = (int)WCommon.EQFilterType.BristowJohnson;
                }
                else {              // disable the band
                    enable = false;
                    gain = 0.0f;
                    freq = 0.0f;
                    q = 0.0f;
                    type = 0;
                }
                prot = 0;
                ripple = 0.0f;
                spk_freq = 0.0f;
                spk_q = 0.0f;
            }
            else if (eqtype == WCommon.EQType.PEQ5p2) {
                if (iBand < WCommon.CommonDef.NUMBAND_PEQ5) {
                    enable = eq.peq5[iBand].enable;
                    gain = (float)Math.Pow(10, (double)eq.peq5[iBand].gain / 20.0);
                    freq = eq.peq5[iBand].freq;
                    q = eq.peq5[iBand].Q;
                    type = (int)eq.peq5[iBand].type;

                    // For the Chebyshev low-pass, high-pass and band-pass types, the gain output
                    // is replaced by the ripple converted to linear. For LinkwitzTransform it
                    // carries the speaker frequency. Every other type keeps the converted band
                    // gain.
                    if (type == (int)WCommon.EQFilterType.LowPass_Cheb1_6dB ||
                        type == (int)WCommon.EQFilterType.LowPass_Cheb1_12dB ||
                        type == (int)WCommon.EQFilterType.HighPass_Cheb1_6dB ||
                        type == (int)WCommon.EQFilterType.HighPass_Cheb1_12dB ||
                        type == (int)WCommon.EQFilterType.BandPass_Cheb1)
                        gain = (float)Math.Pow(10, (double)eq.peq5[iBand].ripple / 20.0);
                    else if (type == (int)WCommon.EQFilterType.LinkwitzTransform)
                        gain = eq.speaker_freq;
                    prot = (int)eq.peq5[iBand].prot;
                    // The ripple output is converted from dB whatever the filter type, and the
                    // speaker frequency and Q come from the EQ structure, not from the band.
                    ripple = (float)Math.Pow(10, (double)eq.peq5[iBand].ripple / 20.0);
                    spk_freq = eq.speaker_freq;
                    spk_q = eq.speaker_q;
                }
                else {
                    enable = false;
                    gain = 0.0f;
                    freq = 0.0f;
                    q = 0.0f;
                    type = 0;
                    prot = 0;
                    ripple = 0.0f;
                    spk_freq = 0.0f;
                    spk_q = 0.0f;
                }
            }
            else if (eqtype == WCommon.EQType.PEQ10 || eqtype == WCommon.EQType.PEQ10_v15b) {
                if (iBand < WCommon.CommonDef.NUMBAND_PEQ10) {
                    enable = eq.peq10[iBand].enable;
                    gain = (float)Math.Pow(10, (double)eq.peq10[iBand].gain / 20.0);
                    freq = eq.peq10[iBand].freq;
                    q = eq.peq10[iBand].Q;
                    type = (int)eq.peq10[iBand].type;

                    if (type == (int)WCommon.EQFilterType.LowPass_Cheb1_6dB ||
                        type == (int)WCommon.EQFilterType.LowPass_Cheb1_12dB ||
                        type == (int)WCommon.EQFilterType.HighPass_Cheb1_6dB ||
                        type == (int)WCommon.EQFilterType.HighPass_Cheb1_12dB ||
                        type == (int)WCommon.EQFilterType.BandPass_Cheb1)
                        gain = (float)Math.Pow(10, (double)eq.peq10[iBand].ripple / 20.0);
                    else if (type == (int)WCommon.EQFilterType.LinkwitzTransform)
                        gain = eq.speaker_freq;
                    prot = (int)eq.peq10[iBand].prot;
                    ripple = (float)Math.Pow(10, (double)eq.peq10[iBand].ripple / 20.0);
                    spk_freq = eq.speaker_freq;
                    spk_q = eq.speaker_q;
                }
                else {
                    enable = false;
                    gain = 0.0f;
                    freq = 0.0f;
                    q = 0.0f;
                    type = 0;
                    prot = 0;
                    ripple = 0.0f;
                    spk_freq = 0.0f;
                    spk_q = 0.0f;
                }
            }
            else if (eqtype == WCommon.EQType.PhEQ || eqtype == WCommon.EQType.PhEQ_v15b) {
                if (iBand < WCommon.CommonDef.NUMBAND_PhEQ) {
                    enable = eq.pheq[iBand].enable;
                    // For phase EQ, the gain output carries the band's angle unconverted rather
                    // than a level.
                    gain = eq.pheq[iBand].angle;
                    freq = eq.pheq[iBand].freq;
                    q = eq.pheq[iBand].Q;
                    type = (int)eq.pheq[iBand].type;
                }
                else {
                    enable = false;
                    gain = 0.0f;
                    freq = 0.0f;
                    q = 0.0f;
                    type = 0;
                }
                prot = 0;
                ripple = 0.0f;
                spk_freq = 0.0f;
                spk_q = 0.0f;
            }
        }

        /// <summary>
        /// Each feature lock takes two bits, four per byte, except limiterHW, which is masked to
        /// one bit, so bit 5 of data[0] is never set. Clearing first lets += work as OR, because
        /// the masked fields never overlap. For example, updateFW 1, pinEnable 2, limiterHW 1 and
        /// samplerateChange 3 give 1 + 8 + 16 + 192 = 0xD9. data needs at least six bytes, or
        /// indexing throws.
        /// </summary>
        public static void SaveFeaturesInMemory(byte[] data, LockFeatures features) {
            Array.Clear(data, 0, data.Length);
            //data[0]
            data[0] += Convert.ToByte(((int)features.updateFW & 0x03));
            data[0] += Convert.ToByte(((int)features.pinEnable & 0x03) << 2);
            data[0] += Convert.ToByte(((int)features.limiterHW & 0x01) << 4);
            data[0] += Convert.ToByte(((int)features.samplerateChange & 0x03) << 6);
            //data[1]
            data[1] += Convert.ToByte(((int)features.mixerConnection & 0x03));
            data[1] += Convert.ToByte(((int)features.xoOutConnection & 0x03) << 2);
            data[1] += Convert.ToByte(((int)features.loadSavePreset & 0x03) << 4);
            data[1] += Convert.ToByte(((int)features.saveFileSetup & 0x03) << 6);
            //data[2]
            data[2] += Convert.ToByte(((int)features.finalizeDSP & 0x03));
            data[2] += Convert.ToByte(((int)features.factoryRestore & 0x03) << 2);
            data[2] += Convert.ToByte(((int)features.muteCh & 0x03) << 4);
            data[2] += Convert.ToByte(((int)features.chanegLive & 0x03) << 6);
            //data[3]
            data[3] += Convert.ToByte(((int)features.ampliConfig & 0x03));
            data[3] += Convert.ToByte(((int)features.bypassLocked & 0x03) << 2);
            data[3] += Convert.ToByte(((int)features.xoInConnection & 0x03) << 4);
            data[3] += Convert.ToByte(((int)features.sourcesMan_create & 0x03) << 6);
            //data[4]
            data[4] += Convert.ToByte(((int)features.sourcesMan_pinassign & 0x03));
            data[4] += Convert.ToByte(((int)features.speakerBlock & 0x03) << 2);
            data[4] += Convert.ToByte(((int)features.splitOutConnection & 0x03) << 4);
            data[4] += Convert.ToByte(((int)features.gpioConfig & 0x03) << 6);
            //data[5]
            data[5] += Convert.ToByte(((int)features.inCodec & 0x03));
            // Only the low nibble of data[5] is used; its upper four bits stay zero from the
            // clear.
            data[5] += Convert.ToByte(((int)features.outCodec & 0x03) << 2);
        }

        /// <summary>
        /// Uses the same two-bit packing as the feature locks, four blocks per byte across data[0]
        /// to data[5]. data[6] holds only eqin2 and percept, so its upper four bits stay zero. The
        /// buffer must hold at least seven bytes, and the clear wipes anything else stored in it.
        /// </summary>
        public static void SaveLockBlocksInMemory(byte[] data, LockBlocks blocks) {
            Array.Clear(data, 0, data.Length);
            // data[0]
            data[0] += Convert.ToByte(((int)blocks.eqin1 & 0x03));
            data[0] += Convert.ToByte(((int)blocks.xover & 0x03) << 2);
            data[0] += Convert.ToByte(((int)blocks.eqout1 & 0x03) << 4);
            data[0] += Convert.ToByte(((int)blocks.eqout2 & 0x03) << 6);
            // data[1]
            data[1] += Convert.ToByte(((int)blocks.delayin & 0x03));
            data[1] += Convert.ToByte(((int)blocks.gainin & 0x03) << 2);
            data[1] += Convert.ToByte(((int)blocks.delayout & 0x03) << 4);
            data[1] += Convert.ToByte(((int)blocks.gainout & 0x03) << 6);
            // data[2]
            data[2] += Convert.ToByte(((int)blocks.limiter & 0x03));
            data[2] += Convert.ToByte(((int)blocks.compressor & 0x03) << 2);
            data[2] += Convert.ToByte(((int)blocks.firout & 0x03) << 4);
            data[2] += Convert.ToByte(((int)blocks.mixer & 0x03) << 6);
            //data[3]
            data[3] += Convert.ToByte(((int)blocks.vbass & 0x03));
            data[3] += Convert.ToByte(((int)blocks.nmasking & 0x03) << 2);
            data[3] += Convert.ToByte(((int)blocks.iir & 0x03) << 4);
            data[3] += Convert.ToByte(((int)blocks.anc & 0x03) << 6);
            //data[4]
            data[4] += Convert.ToByte(((int)blocks.phaseinv & 0x03));
            data[4] += Convert.ToByte(((int)blocks.eqdyn & 0x03) << 2);
            data[4] += Convert.ToByte(((int)blocks.speakerblock & 0x03) << 4);
            data[4] += Convert.ToByte(((int)blocks.audio3D & 0x03) << 6);
            //data[5]
            data[5] += Convert.ToByte(((int)blocks.delayoverlay & 0x03));
            data[5] += Convert.ToByte(((int)blocks.gainoverlay & 0x03) << 2);
            data[5] += Convert.ToByte(((int)blocks.multilim & 0x03) << 4);
            data[5] += Convert.ToByte(((int)blocks.firin & 0x03) << 6);
            // data[6]
            data[6] += Convert.ToByte(((int)blocks.eqin2 & 0x03));      // eqin2
            data[6] += Convert.ToByte(((int)blocks.percept & 0x03) << 2); // percept
        }
        #endregion
    }
}
