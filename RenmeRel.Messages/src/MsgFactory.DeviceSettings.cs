/*
 * Builds the byte frames for device-setting commands and two related queries. Each static method
 * allocates a fresh buffer, writes an opcode (sometimes SECONDARY_MSG_SET followed by a
 * sub-opcode), packs its arguments into fixed offsets and bit fields, and reports the frame length
 * and the expected reply length through ref parameters. The reply length depends on whether the
 * protocol is HighLevel. Several methods compare the firmware revision against GetFWRevChange
 * thresholds, either to shorten the frame for older firmware or to switch to a message-ID layout
 * and report it through a payload-version argument. The methods share no state, and each one
 * returns Success.
 */
using System;
using System.Collections.Generic;
using XF_CoreCommon;
using XF_CoreShared;

namespace RenmeRel.Messages
{
    public partial class MsgFactory
    {
        #region SET

        #region Misc-Backups
        /// <summary>
        /// Clamps gain to the range -96..0 dB and encodes it in one byte at half-dB steps offset by
        /// 192. For example, 0 dB gives 192, -96 dB gives 0, and -10.25 dB gives -20.5 + 192 =
        /// 171.5, which the cast truncates to 171.
        /// </summary>
        public static ErrorLog Create_SendDeviceMasterGain(ProtocolType protocol, float gain, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.DEVICE_SET_BOARDGAIN;
            // The reply length depends only on whether the protocol is HighLevel. The same
            // selection recurs in most builders below.
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.DEVICE_SET_BOARDGAIN;
            // Clamping before the cast keeps gain * 2 + 192 within 0..192, so the byte cast never
            // wraps.
            if (gain > +.0f)
                gain = +.0f;
            if (gain < -96.0f)
                gain = -96.0f;
            send_data[2] = (byte)(gain * 2.0f + 192);                       // Resolution 0.5 dB

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// Frame is one opcode byte with no SECONDARY_MSG_SET prefix, followed by the password's
        /// four BitConverter bytes (host byte order) at offsets 1-4.
        /// </summary>
        public static ErrorLog Create_SendLCDPassword(ProtocolType protocol, int pswd, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.SECURITY_SEND_LCDPASSWORD;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECURITY_SEND_LCDPASSWORD;
            Array.Copy(BitConverter.GetBytes(pswd), 0, send_data, 1, 4);

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// The pincode is narrowed to 16 bits at bytes 2-3. For firmware before BLUETOOTHPARAMS,
        /// the frame is cut to just these four bytes. For newer firmware, byte 4 carries the flags.
        /// </summary>
        public static ErrorLog Create_SendBluetothParams(ProtocolType protocol, uint rev, BluetoothInfo param, bool? bVisible, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.SECURITY_SEND_BLUETOOTH;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.BLUETOOTHPARAMS))
            {
                len_send = 4;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.SECURITY_SEND_BLUETOOTH;
            Array.Copy(BitConverter.GetBytes((short)param.pincode), 0, send_data, 2, 2);

            // Repeats the revision test above because byte 4 does not exist in the four-byte
            // legacy frame.
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.BLUETOOTHPARAMS))
            {
                // Byte 4 holds: bit 0 enable, bit 1 auto-visible, bit 2 when bVisible is true, bit
                // 3 when it is false. A null bVisible sets neither bit. Example: enabled,
                // auto-visible and bVisible false give 1 + 2 + 8 = 11.
                send_data[4] = (byte)((param.bEnable ? 1 : 0));
                send_data[4] += (byte)(((param.bAutoVisible ? 1 : 0) & 1) << 1);
                if (bVisible == true)
                {
                    send_data[4] += (byte)(1 << 2);
                }
                else if (bVisible == false)
                {
                    send_data[4] += (byte)(1 << 3);
                }
            }

            return WCommon.ErrorLog.Success;
        }
        #endregion


        #region Current Control 
        /// <summary>
        /// Byte 1 packs the level into bits 0-2 (lv &amp; 0x07) and the modified flag into bit 3.
        /// For example, lv 2 with bModified set gives 8 + 2 = 10. Byte 2 is the preset, truncated
        /// to a byte.
        /// </summary>
        public static ErrorLog Create_SendCurrentLiveMemInfo(ProtocolType protocol, uint rev, int lv, LiveInfo info, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.LIVEMEM_SET_DATA;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            send_data = new byte[len_send];

            send_data[0] = (byte)WCommon.DevOpcode.LIVEMEM_SET_DATA;
            send_data[1] = (byte)(((info.bModified ? 1:0 ) & 1) << 3);
            send_data[1] += (byte)(lv & 0x07); // 0~3: Curr Mem Lv, 3: Bmodified             
            // The wizard-valid bit is written only for revisions in the half-open range from
            // WIZARDVALIDFLAG up to MATRIX_MOD. Outside that range, bit 4 stays zero.
            if ((rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.WIZARDVALIDFLAG)) && (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MATRIX_MOD)))
                send_data[1] += (byte)(((info.IsWizardDataValid ? 1:0) & 1) << 4);
            send_data[2] = (byte)info.preset;

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// A null param or bRemove produces a removal frame: bit 7 of byte 2 is clear and no label
        /// is written. Otherwise bit 7 is set and the label follows from byte 3.
        /// </summary>
        public static ErrorLog Create_SendSourceSettings(ProtocolType protocol, int ID, SourceParams param, bool bRemove, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.SOURCE_SET_PARAMS;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            send_data = new byte[len_send];
            bool bSet = true;
            if(param == null || bRemove) // Remove Source
                bSet = false;

            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.SOURCE_SET_PARAMS;
            // The ID keeps only its low five bits, and the set flag takes bit 7. For example, ID 3
            // with bSet gives 3 + 128 = 131, and ID 35 is masked down to 3.
            send_data[2] = (byte)(((ID & 0x1f)) + ((bSet ? 1 : 0) << 7));
            if (bSet)
            {
                // Each char is cast to a byte, keeping only its low eight bits. Labels longer than
                // DSPNAME_MAXLEN are truncated. Shorter labels leave the remaining bytes zero from
                // the fresh array.
                char[] label = param.label.ToCharArray();
                int len_str = Math.Min(WCommon.CommonDef.DSPNAME_MAXLEN, label.Length);
                for (int i = 0; i < len_str; i++)
                    send_data[3 + i] = (byte)(label[i]);
            }

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// Builds one of two layouts. Before HLMSG, it is a 65-byte Standard payload covering all
        /// sources at once. From HLMSG on, it is a message-ID payload for page iPg, which covers
        /// NUMCHDSP_MAX_HL sources.
        /// </summary>
        public static ErrorLog Create_SendSourceParam(ProtocolType protocol, uint rev, int idMsg, uint zone_id, ZonePresetParams param, int iPg, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            len_send = WCommon.LenSend.SOURCE_SET_LIVEPARAMS;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 65;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.SOURCE_SET_LIVEPARAMS;

            // HIGH LEVEL MESSAGES!
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                // Legacy layout: zone ID at bytes 2-5, on-flag bitmap at bytes 6-9, auto-select at
                // byte 10, and one priority byte per source at 11 + ID for 32 sources.
                Array.Copy(BitConverter.GetBytes(zone_id), 0, send_data, 2, 4); // Zone ID
                send_data[10] = (byte)((param.bSrcAutoSel ? 1 : 0) & 1 );                // SourceAutoSel Flag
                // Sources absent from source_list keep priority 255. Only listed sources receive a
                // real priority.
                for (int i = 0; i < 32; i++)
                    send_data[11 + i] = 255;        // priority - default

                foreach (SourceZonePresetParams param1 in param.source_list)
                {
                    int ID = param1.id;
                    // The on-flags form a bitmap with NUMCHDSP_MAX bits per byte: a source goes to
                    // byte 6 + ID / NUMCHDSP_MAX at bit ID % NUMCHDSP_MAX. The += acts as a
                    // bitwise OR only while each ID appears once. A duplicated ID with bON set
                    // adds the bit twice, which carries into the next bit.
                    int idx_group = ID / WCommon.CommonDef.NUMCHDSP_MAX;
                    int idx_bit = ID % WCommon.CommonDef.NUMCHDSP_MAX;
                    send_data[6 + idx_group] += (byte)((param1.bON ? 1 : 0) << idx_bit);                // bSrcON - byte 6,7,8,9
                    send_data[11 + ID] = (byte)(param1.priority);      // priority - byte 11,12,13,14,15,16,17,18,19,...,42
                }
            }
            else
            {
                // High-level layout: message ID at bytes 2-5, page offset at 10-11, zone ID at
                // 13-16, on-flag bitmap from byte 17, and auto-select at byte 21. Bytes 22-85 are
                // filled with 255, giving 32 two-byte priority slots that each default to 0xFFFF.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4); // Msg ID
                // The offset is the first source ID this page covers. For example, iPg 2 yields 2
                // * NUMCHDSP_MAX_HL.
                Array.Copy(BitConverter.GetBytes((Int16)(iPg * WCommon.CommonDef.NUMCHDSP_MAX_HL)), 0, send_data, 10, 2); // Offset
                Array.Copy(BitConverter.GetBytes(zone_id), 0, send_data, 13, 4); // Zone ID
                send_data[21] = (byte)((param.bSrcAutoSel ? 1 : 0) & 1);                // SourceAutoSel Flag
                for (int i = 0; i < 64; i++)
                    send_data[22 + i] = 255;        // priority - default

                foreach (SourceZonePresetParams param1 in param.source_list)
                {
                    // Rebases each ID to the page. Sources outside iPg * NUMCHDSP_MAX_HL up to
                    // (iPg + 1) * NUMCHDSP_MAX_HL are skipped, so the same list can be passed for
                    // every page and each frame carries only its slice.
                    int ID = param1.id - iPg * WCommon.CommonDef.NUMCHDSP_MAX_HL;
                    if (ID >= 0 && ID < WCommon.CommonDef.NUMCHDSP_MAX_HL)
                    {
                        int idx_group = ID / WCommon.CommonDef.NUMCHDSP_MAX;
                        int idx_bit = ID % WCommon.CommonDef.NUMCHDSP_MAX;
                        send_data[17 + idx_group] += (byte)((param1.bON ? 1 : 0) << idx_bit);                // bSrcON - byte 17,18,19,..
                        // Writes the priority as an Int16 at 22 + 2 * ID, overwriting the 0xFFFF
                        // default. For example, page-relative ID 5 lands in bytes 32-33.
                        Array.Copy(BitConverter.GetBytes((Int16)param1.priority), 0, send_data, 22 + 2 * ID, 2);      // priority - byte 22~
                    }
                }
            }

            return WCommon.ErrorLog.Success;
        }
        #endregion

        #region Offline Control 
        /// <summary>
        /// The frame length depends on revision: 3 bytes before MIXOVER, 5 before
        /// ZONEDATA_onMODULE, 41 before HLMSG, and otherwise OUTMOD_SET_ENABLE with a message-ID
        /// payload. In the 5-byte case, bytes 3-4 carry mute and crossover data. Later thresholds
        /// add zone, link and hidden-block fields at offsets that assume the 41-byte frame.
        /// </summary>
        public static ErrorLog Create_SendOutModuleEnable(ProtocolType protocol, uint rev, int idMsg, int iCh, int out_ch, 
                bool[] bypass, bool bSolo, GenericModuleParam param, int xo_ch, int xo_band, bool[] eq_state, List<int> link_list, List<bool> hidden_list, 
                ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_rev)
        {
            len_send = WCommon.LenSend.OUTMOD_SET_ENABLE;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            msg_rev = WCommon.PayloadVerMan.wMsgID;
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MIXOVER))
            {
                len_send = 3;
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ZONEDATA_onMODULE))
            {
                len_send = 5;
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
                len_send = 41;
            
            // For High-level message revision support
            bool bypass0 = !bypass[0]; // Outmix BypassEQ
            // Together with the line above, every bypass flag is inverted, so a set bit below
            // means that block's EQ is active. All nine bypass entries are read here before any
            // revision check, so bypass needs at least nine entries.
            bool bypass1 = !bypass[1]; // Woofer 0 BypassEQ
            bool bypass2 = !bypass[2]; // Woofer 1 BypassEQ
            bool bypass3 = !bypass[3]; // Midrange BypassEQ
            bool bypass4 = !bypass[4]; // Tweeter BypassEQ
            bool bypass5 = !bypass[5]; // Subwoofer(Mono) BypassEQ
            bool bypass6 = !bypass[6]; // Subwoofer Left BypassEQ
            bool bypass7 = !bypass[7]; // Subwoofer Right BypassEQ
            bool bypass8 = !bypass[8]; // Subsat BypassEQ

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.OUTMOD_SET_ENABLE;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                msg_rev = WCommon.PayloadVerMan.Standard;
                // Legacy byte 1 holds: iCh in bits 0-3, eq_state 0 and 1 in bits 4-5 (from
                // BTAUDIO), subwoofer-left in bit 6, and solo in bit 7 for revisions from
                // CHANNELSOLO_ONDSP up to MATRIX_MOD.
                send_data[1] = (byte)(iCh & 0x0f);
                send_data[1] += (byte)((bypass6 ? 1 : 0) << 6);
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.CHANNELSOLO_ONDSP) && rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MATRIX_MOD))
                {
                    send_data[1] += (byte)(((bSolo ? 1 : 0) & 1) << 7);
                }

                // Byte 2 does not follow array order. Bits 0-7 are outmix, woofer 0, tweeter,
                // midrange, mono sub, sub right, woofer 1 and subsat. The high-level byte 14 uses
                // the same order. For example, if only the tweeter EQ is active, the byte is 4.
                send_data[2] = (byte)((bypass0 ? 1 : 0) & 1);
                send_data[2] += (byte)(((bypass1 ? 1 : 0) & 1) << 1);
                send_data[2] += (byte)(((bypass4 ? 1 : 0) & 1) << 2);
                send_data[2] += (byte)(((bypass3 ? 1 : 0) & 1) << 3);
                send_data[2] += (byte)(((bypass5 ? 1 : 0) & 1) << 4);
                send_data[2] += (byte)(((bypass7 ? 1 : 0) & 1) << 5);
                send_data[2] += (byte)(((bypass2 ? 1 : 0) & 1) << 6);
                send_data[2] += (byte)(((bypass8 ? 1 : 0) & 1) << 7);
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MIXOVER))
                {
                    // The target flag is set for any non-negative xo_ch. Byte 3 holds mute in bit
                    // 7, the flag in bit 6, and xo_ch's low six bits (mask ~192). Byte 4 keeps
                    // xo_band in its low six bits, leaving bits 6-7 for eq_state.
                    bool bUseExSLoTarget = false;
                    if (xo_ch >= 0)
                        bUseExSLoTarget = true;
                    send_data[3] = (byte)(((param.bMute ? 1 : 0) & 1) << 7); // bMute - byte 3
                    send_data[3] += (byte)(((bUseExSLoTarget ? 1 : 0)) << 6); // ExSloTargetOn - byte 3
                    // Example: xo_ch 5 with mute on gives 128 + 64 + 5 = 197.
                    send_data[3] += (byte)(((byte)xo_ch & (~192)));   // (ExSLoTarget)Xover Channel - byte 3
                    send_data[4] = (byte)(xo_band & 63); // (ExSLoTarget)Xover Band - byte 4
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.BTAUDIO))
                { // Ehnable Bit for Volume , Low Pass 
                    // These bits do not overlap the bits already written to bytes 1 and 4, so +=
                    // behaves as a bitwise OR.
                    send_data[1] += (byte)(((eq_state[1] ? 1 : 0) << 5) + ((eq_state[0] ? 1 : 0) << 4));
                    send_data[4] += (byte)(((eq_state[3] ? 1 : 0) << 7) + ((eq_state[2] ? 1 : 0) << 6));
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MATRIX_MOD))
                {
                    // Zone ID, zone type and crossover type occupy bytes 5-10, and are written
                    // only from MATRIX_MOD on.
                    Array.Copy(BitConverter.GetBytes(param.zone_id), 0, send_data, 5, 4);   // Zone ID - byte 5,6,7,8
                    send_data[9] = (byte)(((byte)param.zone_type) & 0x3f);                 // Zone Type(6bits) - byte 9
                    send_data[10] = (byte)(((byte)param.zone_xotype) & 0x0f);               // XO Type(4bits) - byte 10
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.LINKBLOCK))
                {
                    // Packs up to 16 four-bit link values, two per byte with the low nibble first,
                    // into bytes 11-18. For example, link_list [3, 5] gives byte 11 = 3 + 5 * 16 =
                    // 83. Entries beyond 16 are ignored.
                    int idx_velse = 11;
                    int N = Math.Min(16, link_list.Count);
                    for (int i = 0; i < N; i++)
                    {
                        int idx_o = i / 2;
                        int idx_i = i % 2;
                        send_data[idx_velse + idx_o] += (byte)((link_list[i] & 0x0f) << (idx_i * 4));
                    }

                    if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HIDDENBLOCKS))
                    {
                        // Hidden flags start eight bytes after the link block, at bytes 19-20,
                        // with one bit per block for up to 16 blocks. For example, entry 9 sets
                        // bit 1 of byte 20.
                        idx_velse += 8;
                        N = Math.Min(16, hidden_list.Count);
                        for (int i = 0; i < N; i++)
                        {
                            int idx_o = i / 8;
                            int idx_i = i % 8;
                            send_data[idx_velse + idx_o] += (byte)((hidden_list[i] ? 1 : 0) << idx_i);
                        }
                    }
                }
            }
            else
            {
                // High-level layout: message ID at bytes 2-5 and a 16-bit output channel at 7-8.
                // Byte 13 reuses legacy byte 1's bit positions, but iCh and bSolo are not written.
                // msg_rev stays wMsgID.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);      // Msg ID
                Array.Copy(BitConverter.GetBytes((Int16)out_ch), 0, send_data, 7, 2);      // Out Ch ID
                send_data[13] += (byte)((bypass6 ? 1 : 0) << 6);
                send_data[13] += (byte)(((eq_state[1] ? 1 : 0) << 5) + ((eq_state[0] ? 1 : 0) << 4));

                send_data[14] = (byte)((bypass0 ? 1 : 0) & 1);
                send_data[14] += (byte)(((bypass1 ? 1 : 0) & 1) << 1);
                send_data[14] += (byte)(((bypass4 ? 1 : 0) & 1) << 2);
                send_data[14] += (byte)(((bypass3 ? 1 : 0) & 1) << 3);
                send_data[14] += (byte)(((bypass5 ? 1 : 0) & 1) << 4);
                send_data[14] += (byte)(((bypass7 ? 1 : 0) & 1) << 5);
                send_data[14] += (byte)(((bypass2 ? 1 : 0) & 1) << 6);
                send_data[14] += (byte)(((bypass8 ? 1 : 0) & 1) << 7);
                // Mute and the target flag move to byte 15 with no channel bits. xo_ch and xo_band
                // are written unmasked as 16-bit values at bytes 35-36 and 37-38 instead.
                bool bUseExSLoTarget = false;
                if (xo_ch >= 0)
                    bUseExSLoTarget = true;
                send_data[15] = (byte)(((param.bMute ? 1 : 0) & 1) << 7); // bMute - byte 15
                send_data[15] += (byte)(((bUseExSLoTarget ? 1 : 0)) << 6); // ExSloTargetOn - byte 15
                // eq_state 2 and 3 take bits 6-7 of byte 16, matching legacy byte 4 but without
                // xo_band in the low bits.
                send_data[16] = (byte)(((eq_state[3]? 1:0) << 7) + ((eq_state[2] ? 1 : 0) << 6)); // Sub LP EQ
                Array.Copy(BitConverter.GetBytes(param.zone_id), 0, send_data, 17, 4);   // Zone ID - byte 17,18,19,20
                send_data[21] = (byte)(((byte)param.zone_type) & 0x3f);                 // Zone Type(6bits) - byte 21
                send_data[22] = (byte)(((byte)param.zone_xotype) & 0x0f);               // XO Type(4bits) - byte 22
                // Same link and hidden-block encoding as the legacy branch, shifted to bytes 23-30
                // and 31-32.
                int idx_velse = 23;
                int N = Math.Min(16, link_list.Count);
                for (int i = 0; i < N; i++)
                {
                    int idx_o = i / 2;
                    int idx_i = i % 2;
                    send_data[idx_velse + idx_o] += (byte)((link_list[i] & 0x0f) << (idx_i * 4));
                }

                idx_velse += 8;
                N = Math.Min(16, hidden_list.Count);
                for (int i = 0; i < N; i++)
                {
                    int idx_o = i / 8;
                    int idx_i = i % 8;
                    send_data[idx_velse + idx_o] += (byte)((hidden_list[i] ? 1 : 0) << idx_i);
                }

                Array.Copy(BitConverter.GetBytes((Int16)xo_ch), 0, send_data, 35, 2);   // xo_ch - byte 35
                Array.Copy(BitConverter.GetBytes((Int16)xo_band), 0, send_data, 37, 2); // xo_band - byte 37
            }

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// Byte 1 carries a mode code in its low three bits. For PrevStatus, all three low bits are
        /// set and idxfw_default's two low bits go to bits 3-4. For example, idx 2 gives 16 + 7 =
        /// 23. The stream-off bit is not added on that path.
        /// </summary>
        public static ErrorLog Create_SendSwitchFWMode(ProtocolType protocol, uint rev, FWSwitch fwmode, int idxfw_default, bool bStreamOff, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.MISC_SET_FWMODE;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.MISC_SET_FWMODE;
            if (fwmode == FWSwitch.PrevStatus)           // FW_OP to FW_DEF(startup)
            {
                send_data[1] = (byte)((((idxfw_default) & 3) << 3) + 7);
            }
            else
            {
                // Maps the mode to its code: FW_DEF 1, FW_OP 2, FW_REC 4, FW_UPD 5, and value 6
                // passes through as 6. Any other value leaves 0.
                int tmp = 0;
                if (fwmode == FWSwitch.FW_DEF)
                    tmp = (int)1;
                if (fwmode == FWSwitch.FW_REC)
                    tmp = (int)4;
                if (fwmode == FWSwitch.FW_UPD)
                    tmp = (int)5;
                if (fwmode == FWSwitch.FW_OP)
                    tmp = (int)2;
                if (fwmode == (XF_CoreShared.FWSwitch)6)         // Endless Sweep
                    tmp = (int)6;
                send_data[1] = (byte)(tmp & 0x07);
                // From MULTIFW on, stream-off takes bit 5. For example, FW_OP with bStreamOff
                // gives 2 + 32 = 34.
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MULTIFW))
                {
                    send_data[1] += (byte)(((bStreamOff ? 1 : 0) & 1) << 5);
                }
            }

            return WCommon.ErrorLog.Success;
        }

        // Power On 였으나, 전원을 Soft or Cut 할 수 있는 Matrix-MOD 제품군에서는
        // 사실 상 -> PowerStatus 이라는 명칭이 더 맞음
        public static ErrorLog Create_GetDevicePowerStatus(out byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.DEVICE_GET_DSPREADY;
            len_rcvd = WCommon.LenRcvd.DEVICE_ACK_DSPREADY;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.DEVICE_GET_DSPREADY;

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// Packs board identity into fixed offsets. Single-byte fields keep only the low eight bits
        /// of each value. The license field holds the result of CryptLicence over the serial number
        /// and lic, not lic itself.
        /// </summary>
        public static ErrorLog Create_SetDeviceBoardInfo(ProtocolType protocol, BoardInfo info, ulong lic, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_SET_BOARDINFO;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            send_data = new byte[len_send];

            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_SET_BOARDINFO;
            send_data[1] = (byte)info.CoreVer;
            send_data[2] = (byte)info.BoardVer;
            send_data[3] = (byte)info.num_HW_in;
            send_data[4] = (byte)info.num_HW_out;
            send_data[5] = (byte)info.DSPModel;
            send_data[6] = (byte)info.MCUModel;
            send_data[7] = (byte)info.FlashModel;
            send_data[8] = (byte)info.clock;

            // BT model and board family sit at bytes 161-162, after the license bytes.
            send_data[161] = (byte)info.BTModel;
            send_data[162] = (byte)info.BoardFamily;

            // Communication interfaces take bits 0-4 of byte 9, and byte 10 stays zero. For
            // example, RS232 and USB together give 1 + 8 = 9.
            send_data[9] += (byte)((Utility.Bool2Int(info.comm_interface.bRS232)) & 0x01);
            send_data[9] += (byte)((Utility.Bool2Int(info.comm_interface.bRS485) & 0x01) << 1);
            send_data[9] += (byte)((Utility.Bool2Int(info.comm_interface.bEthernet) & 0x01) << 2);
            send_data[9] += (byte)((Utility.Bool2Int(info.comm_interface.bUSB) & 0x01) << 3);
            send_data[9] += (byte)((Utility.Bool2Int(info.comm_interface.bBluetooth) & 0x01) << 4);

            // Serial number at bytes 11-18, then the 16-bit manufacturer ID at 19-20.
            Array.Copy(BitConverter.GetBytes(info.SN), 0, send_data, 11, 8);        // Serial Number(8bytes)
            Array.Copy(BitConverter.GetBytes(((UInt16)info.manufacturer_id)), 0, send_data, 19, 2);   // Manufacturer
            
            // Up to 20 characters of the model name fill bytes 21-40, each reduced to its low
            // byte.
            char[] model = info.model_name.ToCharArray();
            int N = Math.Min(model.Length, 20);
            for (int i = 0; i < N; i++)
                send_data[21 + i] = (byte)model[i];

            // The amplifier, ADC and DAC tables share one shape: a 16-bit type at base + 2i, and a
            // byte at a second base + i with the channel in the low nibble and the option in the
            // high nibble. The offsets leave room for eight entries per table. For example, ch 3
            // with idx 1 gives 3 + 16 = 19.
            N = Math.Min(WCommon.CommonDef.NUMCHDSP_MAX, info.pin_amplifier.Length);
            for (int i = 0; i < N; i++)
            {
                Array.Copy(BitConverter.GetBytes(((UInt16)info.pin_amplifier[i].IDtype)), 0, send_data, 41 + 2 * i, 2);    // Module Type(2bytes)
                send_data[57 + i] = (byte)(info.pin_amplifier[i].ch & 0x0f);                       // Ch_num(low nibble)
                send_data[57 + i] += (byte)((info.pin_amplifier[i].idx & 0x0f) << 4);              // Option Number(high nibble)
            }

            N = Math.Min(WCommon.CommonDef.NUMCHDSP_MAX, info.pin_adc.Length);
            for (int i = 0; i < N; i++)
            {
                Array.Copy(BitConverter.GetBytes(((UInt16)info.pin_adc[i].IDtype)), 0, send_data, 65 + 2 * i, 2);    // Module Type(2bytes)
                send_data[81 + i] = (byte)(info.pin_adc[i].ch & 0x0f);                      // Ch_num(low nibble)
                send_data[81 + i] += (byte)((info.pin_adc[i].idx & 0x0f) << 4);             // Option Number(high nibble)
            }

            N = Math.Min(WCommon.CommonDef.NUMCHDSP_MAX, info.pin_dac.Length);
            for (int i = 0; i < N; i++)
            {
                Array.Copy(BitConverter.GetBytes(((UInt16)info.pin_dac[i].IDtype)), 0, send_data, 89 + 2 * i, 2);    // Module Type(2bytes)
                send_data[105 + i] = (byte)(info.pin_dac[i].ch & 0x0f);                       // Ch_num(low nibble)
                send_data[105 + i] += (byte)((info.pin_dac[i].idx & 0x0f) << 4);              // Option Number(high nibble)
            }

            Array.Copy(BitConverter.GetBytes(LicenceManager.CryptLicence(info.SN, lic)), 0, send_data, 153, 8);       // License(8bytes)

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// Writes one page, selected by the low three bits of page_info. all_data, when given, is
        /// copied from offset 2 through len_send - 1 so that bytes this page does not set keep
        /// their values, which means it must hold at least len_send bytes. Pages 0-2 overwrite
        /// their fields and stamp the revision. Other page values send only the header and the
        /// preserved bytes.
        /// </summary>
        public static ErrorLog Create_SetDeviceAdvancedBoardInfo(ProtocolType protocol, uint rev, DeviceInfo info, byte[] all_data, Int32 page_info, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_SET_ADVBOARDINFO;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            send_data = new byte[len_send];

            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_SET_ADVBOARDINFO;
            send_data[1] = (byte)(page_info & 0x07);

            // 우선 기존 Data 보존..(초기값은 전부 0으로 바꾸는 것을 막음)
            if (all_data != null)
                Array.Copy(all_data, 2, send_data, 2, len_send - 2);

            if (page_info == 0x00)
            { // Board Info
                // The revision is truncated to 16 bits and stored in the frame's last two bytes.
                Array.Copy(BitConverter.GetBytes((UInt16)rev), 0, send_data, len_send - 2, 2);

                // Page 0 layout: counts at bytes 2-4; aux-in type and channel at 6-21 and 22-37;
                // aux-ad at 38-53 and 54-69; aux-out types at 70-85. Byte 5 comes only from
                // all_data.
                send_data[2] = (byte)info.boardInfo.num_aux_in;
                send_data[3] = (byte)info.boardInfo.num_aux_ad;
                send_data[4] = (byte)info.boardInfo.num_aux_out;

                if (info.boardInfo.pin_aux_ad != null)
                {
                    int N = Math.Min(16, info.boardInfo.pin_aux_ad.Length);
                    for (int i = 0; i < N; i++)
                    {
                        send_data[38 + i] = (byte)info.boardInfo.pin_aux_ad[i].IDtype;
                        send_data[54 + i] = (byte)info.boardInfo.pin_aux_ad[i].ch;
                    }
                }

                if (info.boardInfo.pin_aux_in != null)
                {
                    int N = Math.Min(16, info.boardInfo.pin_aux_in.Length);
                    for (int i = 0; i < N; i++)
                    {
                        send_data[6 + i] = (byte)info.boardInfo.pin_aux_in[i].IDtype;
                        send_data[22 + i] = (byte)info.boardInfo.pin_aux_in[i].ch;
                    }
                }

                if(info.boardInfo.pin_aux_out != null)
                {
                    Int32 N=Math.Min(16,info.boardInfo.pin_aux_out.Length);
                    for (int i = 0; i < N; i++)
                    {
                        send_data[70 + i] = (byte)info.boardInfo.pin_aux_out[i].IDtype;
                        // Each aux-out channel takes four bytes at 86 + 4i, so 16 entries span
                        // bytes 86-149.
                        Array.Copy(BitConverter.GetBytes(info.boardInfo.pin_aux_out[i].ch), 0, send_data, 86 + 4 * i, 4);
                    }
                }
                // The daughter-board serial fills bytes 150-157.
                Array.Copy(BitConverter.GetBytes(info.boardInfo.daughterSN), 0, send_data, 150, 8);
            }
            else if (page_info == 0x01)
            { // Board Info 2
                Array.Copy(BitConverter.GetBytes((UInt16)rev), 0, send_data, len_send - 2, 2);
                // Page 1 starts with the six MAC bytes at offsets 2-7, so macaddress needs at
                // least six entries.
                Array.Copy(new byte[]{info.comm_info.macaddress[0],info.comm_info.macaddress[1],info.comm_info.macaddress[2],info.comm_info.macaddress[3],info.comm_info.macaddress[4],info.comm_info.macaddress[5]}, 0, send_data, 2, 6);

                // Premic type, idx and channel each have a column 32 bytes apart (8, 40, 72), but
                // only 16 entries are written. The rest of each column keeps all_data's bytes.
                // Unlike page 0, pin_premic is read without a null check.
                int N = Math.Min(16, info.boardInfo.pin_premic.Length);
                for (int i = 0; i < N; i++)
                {
                    send_data[8  + i] = (byte)info.boardInfo.pin_premic[i].IDtype;
                    send_data[40 + i] = (byte)info.boardInfo.pin_premic[i].idx;
                    send_data[72 + i] = (byte)info.boardInfo.pin_premic[i].ch;
                }

                // The lock-block buffer is copied to bytes 104-123 and the features buffer to
                // 124-133. Bytes 134-143 are then zeroed regardless of all_data, and the
                // hardware-fix revision fills 154-157.
                byte[] buff = new byte[20];
                SaveLockBlocksInMemory(buff, info.security.lock_functions_manlvl.blocks);
                Array.Copy(buff, 0, send_data, 104, 20);

                byte[] buff1 = new byte[10];
                 SaveFeaturesInMemory(buff1, info.security.lock_functions_manlvl.features);
                Array.Copy(buff1, 0, send_data, 124, 10);
                Array.Clear(send_data, 134, 10);
                Array.Copy(BitConverter.GetBytes(info.boardInfo.HWFix_Revision), 0, send_data, 154, 4);
            }
            else if (page_info == 0x02)
            {
                Array.Copy(BitConverter.GetBytes((UInt16)rev), 0, send_data, len_send - 2, 2);
                // Page 2 holds up to 32 amplifier modes at bytes 2-33. The GPIO loop always reads
                // 32 entries into bytes 34-65, so pin_gpio must hold at least 32.
                Int32 N = Math.Min(32, info.boardInfo.pin_amplifier.Length);
                for (Int32 i = 0; i < N; i++)
                {
                    send_data[2 + i] = (byte)info.boardInfo.pin_amplifier[i].mode; 
                }
                // Gpio Types
                for (Int32 i = 0; i < 32; i++)
                {
                    send_data[34 + i] = (byte)info.boardInfo.pin_gpio[i];
                }
            }

            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// Uses the same opcode and length as the advanced board info, but bit 7 of byte 1 marks a
        /// daughter card and no page bits are set. The revision sits at fixed bytes 94-95. BoardVer
        /// is at byte 2, byte 3 is kept from all_data, the manufacturer ID is at 4-5, and the
        /// serial is at 6-13.
        /// </summary>
        public static ErrorLog Create_SetDaughterBoardInfo(ProtocolType protocol, uint rev, DaughterBoardInfo info, byte[] all_data, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_SET_ADVBOARDINFO;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK);
            send_data = new byte[len_send];

            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_SET_ADVBOARDINFO;
            send_data[1] = (byte)(1 << 7);  // Daughter-card Advanced Info

            // Existing Daughter-board data
            if (all_data != null)
                Array.Copy(all_data, 2, send_data, 2, len_send - 2);

            Array.Copy(BitConverter.GetBytes((UInt16)rev), 0, send_data, 94, 2);
            send_data[2] = (byte)info.BoardVer;
            Array.Copy(BitConverter.GetBytes((Int16)info.manufacturer_id), 0, send_data, 4, 2); // Manufacturer
            Array.Copy(BitConverter.GetBytes(info.SN), 0, send_data, 6, 8);   // Board SN

            return WCommon.ErrorLog.Success;
        }
        #endregion
        #endregion
    }
}
