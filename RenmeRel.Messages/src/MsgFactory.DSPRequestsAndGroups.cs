/*
 * Builds the outgoing frames that read module, preset, group, FIR, EQ and live-memory data from
 * the DSP, and the frames that set group label, EQ, gain/delay and enable flags and freeze the
 * display. Each builder sets the send length and the receive length through ref parameters,
 * allocates a zeroed buffer of the send length, and writes an opcode in byte 0 (or a secondary-set
 * marker in byte 0 with the opcode in byte 1). It then packs its arguments into the following
 * bytes and returns ErrorLog.Success. The firmware revision rev is compared with
 * CommonDef.GetFWRevChange thresholds to choose older, shorter layouts and lengths. From HLMSG on,
 * several read requests switch to a layout that carries a 32-bit message id in bytes 2–5.
 */
using System;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using EQFilterType = XF_CoreCommon.EQFilterType;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using XF_CoreShared;
using XF_CoreCommon;

namespace RenmeRel.Messages
{
    public partial class MsgFactory
    {
        /// <summary>
        /// Requests an output-module configuration. The receive length is 11 before the _16CHANNEL
        /// revision and 19 before CHANNELSOLO_ONDSP. The first threshold that rev falls below wins,
        /// so the checks must stay in this order.
        /// </summary>
        public static ErrorLog Create_GetOutModuleConfigFromDSP(uint rev, int lv, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.OUTMOD_GET_CONF;
            len_rcvd = (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL)) ? 11 :
                (rev < CommonDef.GetFWRevChange(RevChange.CHANNELSOLO_ONDSP)) ? 19 :
                LenRcvd.OUTMOD_ACK_CONF;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.OUTMOD_GET_CONF;
            // Only the low three bits of lv are kept, placed in bits 4–6: lv 2 gives 0x20, and lv
            // 9 wraps to 1, giving 0x10.
            send_data[1] = (byte)((lv & 7) << 4);

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetGroupList(int lv, int iCh, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.GROUP_GET_DEVLIST;
            len_rcvd = LenRcvd.GROUP_ACK_DEVLIST;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.GROUP_GET_DEVLIST;
            // Packs lv into bits 4–6 and the channel index into bits 0–3, so lv 2 with iCh 5 gives
            // 0x25 (37). Channel indexes above 15 wrap, so 17 is sent as 1.
            send_data[1] = (byte)(((lv & 7) << 4) + (iCh & 15));

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetBluetoothParams(uint rev, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.SECURITY_GET_BLUETOOTH;
            len_rcvd = (rev < CommonDef.GetFWRevChange(RevChange.BLUETOOTHPARAMS)) ? 4 : LenRcvd.SECURITY_ACK_BLUETOOTH;

            send_data = new byte[len_send];
            // Sent as a secondary message: byte 0 holds the secondary-set marker and the real
            // opcode follows in byte 1. Before the BLUETOOTHPARAMS revision only 4 bytes come
            // back.
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.SECURITY_GET_BLUETOOTH;

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetPresetInfo(uint rev, int pr, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.PRESET_GET_DATA;
            // The receive length grows with firmware: 30 bytes before _16CHANNEL, 58 before
            // MIXOVER, and the current constant after that.
            len_rcvd = (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL)) ? 30 :
                (rev < CommonDef.GetFWRevChange(RevChange.MIXOVER)) ? 58:
                LenRcvd.PRESET_ACK_DATA;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.PRESET_GET_DATA;
            // The preset number goes in unmasked, and the cast keeps only its low 8 bits.
            send_data[1] = (byte)pr;

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetSourcesSettings(uint rev, int lv, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.SOURCE_GET_PARAMS;
            len_rcvd = LenRcvd.SOURCE_ACK_PARAMS;
            // Before SOURCE_inPRESET the frame is only the marker and opcode bytes. That is why
            // the level byte below is written only for later revisions: writing it unconditionally
            // would index past a 2-byte buffer.
            if (rev < CommonDef.GetFWRevChange(RevChange.SOURCE_inPRESET)) len_send = 2;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.SOURCE_GET_PARAMS;

            if (rev >= CommonDef.GetFWRevChange(RevChange.SOURCE_inPRESET))
                send_data[2] = (byte)(lv & 7);

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetPinAmpliConfig(uint rev, int idMsg, int iCh, int ch, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_rev)
        {
            len_send = LenSend.PINOUT_GET_AMPLICONFIG;
            len_rcvd = LenRcvd.PINOUT_ACK_AMPLICONFIG;
            // These defaults describe the high-level layout with a message id. Each older revision
            // band overrides all three outputs together, so len_send, len_rcvd and msg_rev stay
            // consistent.
            msg_rev = PayloadVerMan.wMsgID;

            if (rev < CommonDef.GetFWRevChange(RevChange.AMPLAVAILABLELIST))
            {
                len_send = 2;
                len_rcvd = 5;
                msg_rev = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.NEW_AMPLIMANAGER))
            {
                len_send = 2;
                len_rcvd = 9;
                msg_rev = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 2;
                len_rcvd = 161;
                msg_rev = PayloadVerMan.Standard;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.PINOUT_GET_AMPLICONFIG;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                // Legacy frame: only the channel index, in the low nibble of byte 1.
                send_data[1] = (byte)(iCh & 15);
            }
            else
            {
                // High-level frame: idMsg goes in bytes 2–5 and ch as a 16-bit value in bytes 7–8,
                // both in BitConverter's platform byte order, while bytes 1 and 6 stay zero.
                // Array.Copy throws if the send length is under 9 bytes.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);
            }

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetInModuleDataFromDSP(uint rev, int idMsg, int lv, int ch, int iCh, FWType fw_type, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            // Starts from the high-level layout and then narrows it. ANC and NMA firmware are
            // tested right after the _16CHANNEL check and before the generic revision chain, so
            // the generic thresholds never apply to those types.
            msg_ver = PayloadVerMan.wMsgID;
            len_send = LenSend.INMOD_GET_DATA;
            len_rcvd = LenRcvd.INMOD_ACK_DATA;
            if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
            {
                len_send = 2;
                len_rcvd = 412;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (fw_type == FWType.NMA)
            {
                len_send = 2;
                len_rcvd = LenRcvd.INMOD_ACK_DATA_NMA;
                msg_ver = PayloadVerMan.Standard;

                // For NMA the reply grows 504 → 545 → 550 across MIXOVER, PROTnRIPPLE and
                // SOURCESnMORE, and keeps the NMA constant from SOURCESnMORE on.
                if (rev < CommonDef.GetFWRevChange(RevChange.MIXOVER))
                    len_rcvd = 504;
                else if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
                    len_rcvd = 545;
                else if (rev < CommonDef.GetFWRevChange(RevChange.SOURCESnMORE))
                    len_rcvd = 550;
            }
            else if (fw_type == FWType.ANC)
            {
                len_send = 2;
                len_rcvd = LenRcvd.INMOD_ACK_DATA_NANC;
                msg_ver = PayloadVerMan.Standard;

                // For ANC the reply steps 461 → 502 → 507 at the same thresholds, then keeps the
                // ANC constant.
                if (rev < CommonDef.GetFWRevChange(RevChange.MIXOVER))
                    len_rcvd = 461;
                else if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
                    len_rcvd = 502;
                else if (rev < CommonDef.GetFWRevChange(RevChange.SOURCESnMORE))
                    len_rcvd = 507;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.MIXOVER))
            {
                // Generic firmware below HLMSG steps its reply through 436, 477, 482, 519 and 601
                // at MIXOVER, PROTnRIPPLE, SOURCESnMORE and MATRIX_MOD. At HLMSG and above the
                // defaults stay.
                len_send = 2;
                len_rcvd = 436;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
            {
                len_send = 2;
                len_rcvd = 477;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.SOURCESnMORE))
            {
                len_send = 2;
                len_rcvd = 482;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
            {
                len_send = 2;
                len_rcvd = 519;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 2;
                len_rcvd = 601;
                msg_ver = PayloadVerMan.Standard;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.INMOD_GET_DATA;
            // This test mirrors the length choice above: ANC, NMA and any pre-HLMSG firmware got a
            // 2-byte frame, so they must use the single packed byte. Only the remaining case
            // writes the high-level layout, which needs at least 10 bytes.
            if (fw_type == FWType.ANC ||
                fw_type == FWType.NMA ||
                rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                send_data[1] = (byte)(((lv & 7) << 4) + (iCh & 15));
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);
                // The high-level frame sends the whole level byte, not just three bits.
                send_data[9] = (byte)lv;
            }

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetANCIdentPath(int lv, int idxMic, int idxSpk, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.IDENT_GET_ANCPATH;
            len_rcvd = LenRcvd.IDENT_ACK_ANCPATH;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.IDENT_GET_ANCPATH;
            send_data[1] = (byte)((lv & 7) << 4);
            // Microphone index goes in the low nibble and speaker index in the high nibble, so mic
            // 3 with speaker 2 gives 3 + 32 = 35.
            send_data[2] = (byte)((idxMic & 15) + ((idxSpk & 15) << 4));

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetANCAdaptFilter(int lv, int idxMic, int idxSpk, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.INMOD_GET_ANCWFILTER;
            len_rcvd = LenRcvd.INMOD_ACK_ANCWFILTER;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.INMOD_GET_ANCWFILTER;
            // Unlike the ident-path request, the level goes in unshifted and unmasked, keeping the
            // low 8 bits of lv.
            send_data[1] = (byte)lv;
            send_data[2] = (byte)((idxMic & 15) + ((idxSpk & 15) << 4));

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetOutModuleDataFromDSP(uint rev, int idMsg, int lv, int ch, int iCh, FWType fw_type, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.OUTMOD_GET_DATA;
            len_rcvd = LenRcvd.OUTMOD_ACK_DATA;
            msg_ver = PayloadVerMan.wMsgID;
            // The output-module reply is 948 bytes before ATTACKTIME, then 952, 961, 1105 and 1181
            // up to HLMSG. Every legacy band uses a 2-byte frame and the Standard payload version.
            if (rev < CommonDef.GetFWRevChange(RevChange.ATTACKTIME))
            {
                len_send = 2;
                len_rcvd = 948;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
            {
                len_send = 2;
                len_rcvd = 952;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.EQDYN))
            {
                len_send = 2;
                len_rcvd = 961;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.ZONEDATA_onMODULE))
            {
                len_send = 2;
                len_rcvd = 1105;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 2;
                len_rcvd = 1181;
                msg_ver = PayloadVerMan.Standard;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.OUTMOD_GET_DATA;
            // Same split as the input request: a packed level/channel byte for legacy firmware,
            // and from HLMSG on a message id, a 16-bit channel and a level byte.
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                send_data[1] = (byte)(((lv & 7) << 4) + (iCh & 15));
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);
                send_data[9] = (byte)lv;
            }

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetFIRFIlterCustom(uint rev, int dir, int lv, int iCh, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.IOMOD_GET_FIRCUSTOM;
            len_rcvd = LenRcvd.IOMOD_ACK_FIRCUSTOM;
            // Before HWPRESET the frame is two bytes, so the direction bit cannot be sent and the
            // channel shares byte 1 with the level.
            if (rev < CommonDef.GetFWRevChange(RevChange.HWPRESET))
                len_send = 2;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.IOMOD_GET_FIRCUSTOM;
            if (rev < CommonDef.GetFWRevChange(RevChange.HWPRESET))
            {
                send_data[1] = (byte)((iCh & 15) + ((lv & 7) << 4));
            }
            else
            {
                send_data[1] = (byte)(iCh);
                send_data[2] = (byte)((lv & 7) << 4);
                // Bit 7 flags direction 0, so lv 1 with dir 0 gives 16 + 128 = 144. Addition acts
                // as a bitwise OR here because the fields use separate bits of a zeroed byte.
                send_data[2] += (byte)((dir == 0) ? 128 : 0);
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Paged variant of the custom FIR read. It always uses the high-level layout and its own
        /// lengths, and rev only decides whether the perception-block flag is sent.
        /// </summary>
        public static ErrorLog Create_GetFIRFIlterCustom_HL(uint rev, int idMsg, bool bPercetpBlock, int dir, int lv, int iCh, int iPg, int iPkg, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.IOMOD_GET_FIRCUSTOM_HL;
            len_rcvd = LenRcvd.IOMOD_ACK_FIRCUSTOM_HL;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.IOMOD_GET_FIRCUSTOM;
            Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
            // Bytes 6, 7 and 8 carry page, channel and level; each is cast, so values above 255
            // wrap.
            send_data[6] = (byte)iPg;
            send_data[7] = (byte)iCh;
            send_data[8] = (byte)lv;
            // The package index keeps five bits, with the direction flag in bit 7: iPkg 3 with dir
            // 0 gives 131, and iPkg 35 is sent as 3.
            send_data[11] = (byte)(iPkg & 31);
            send_data[11] += (byte)((dir == 0) ? 128 : 0);

            if (rev >= CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR))
            {
                // Bit 7 of byte 12 requests the perception block; older firmware leaves the byte
                // zero.
                send_data[12] += (byte)((bPercetpBlock) ? 128 : 0);
            }

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetFIRFilter(uint rev, int dir, int lv, int iCh, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.IOMOD_GET_FIRFILTER;
            len_rcvd = LenRcvd.IOMOD_ACK_FIRFILTER;
            if (rev < CommonDef.GetFWRevChange(RevChange.FIR_UPDATING))
                len_rcvd = 33;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.IOMOD_GET_FIRFILTER;
            send_data[1] = (byte)(iCh);
            send_data[2] = (byte)((lv & 7) << 4);
            send_data[2] += (byte)((dir == 0) ? 128 : 0);

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetEQParams(uint rev, int idMsg, ApplicationTab tab, int lv, int iCh, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.IOMOD_GET_EQ;
            len_rcvd = LenRcvd.IOMOD_ACK_EQ;
            if (rev < CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR))
            {
                // Pre-PERCEPTBLOCKwFIR firmware gets a 9-byte request and a 493-byte reply.
                len_send = 9;
                len_rcvd = 493;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.IOMOD_GET_EQ;

            bool bPercept = false;
            // iMode is 0 for the output EQ tabs and 1 otherwise, and inout is 1 for the second EQ
            // tabs. The percept tab forces both to 0 and sets bPercept, and eqout2 gives mode 0,
            // inout 1.
            int iMode = 1;
            if (tab == ApplicationTab.eqout1 || tab == ApplicationTab.eqout2) iMode = 0;
            int inout = 0;
            if (tab == ApplicationTab.eqin2 || tab == ApplicationTab.eqout2) inout = 1;
            if (tab == ApplicationTab.percept)
            {
                bPercept = true;
                iMode = 0;
                inout = 0;
            }

            if (rev < CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR))
            {
                send_data[1] = (byte)(iCh);
                send_data[2] = (byte)((lv & 7) << 4);
                // Legacy flag byte: level in bits 4–6, mode in bit 7, inout in bit 3. For example,
                // eqin2 at lv 1 gives 16 + 128 + 8 = 152.
                send_data[2] += (byte)((iMode & 1) << 7);
                send_data[2] += (byte)((inout & 1) << 3);
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                // The high-level layout sends the channel as a 16-bit value at bytes 7–8 and the
                // level whole at byte 9.
                Array.Copy(BitConverter.GetBytes((short)iCh), 0, send_data, 7, 2);
                send_data[9] = (byte)lv;
                send_data[10] += (byte)((inout & 1) << 3);
                // Byte 10 holds inout in bit 3, percept in bit 6 and mode in bit 7. The percept
                // tab gives 64 and eqout2 gives 8.
                send_data[10] += (byte)(((bPercept) ? 1 : 0) << 6);
                send_data[10] += (byte)((iMode & 1) << 7);
            }

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetLiveMemParams(FWType fw_type, int lv, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.LIVEMEM_GET_DATA;
            len_rcvd = LenRcvd.LIVEMEM_ACK_DATA;
            if (fw_type == FWType.ANC)
                len_rcvd = LenRcvd.LIVEMEM_ACK_DATA_NANC;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.LIVEMEM_GET_DATA;
            send_data[1] = (byte)(lv & 7);

            return ErrorLog.Success;
        }

        public static ErrorLog Create_GetGroupDataFromDSP(uint rev, int lv, int idx_group, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.GROUP_GET_DATA;
            len_rcvd = LenRcvd.GROUP_ACK_DATA;
            // Group data replies are 76 bytes before PROTnRIPPLE.
            if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
                len_rcvd = 76;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.GROUP_GET_DATA;
            send_data[1] = (byte)idx_group;
            // The level sits in the low three bits of byte 2, not shifted as in the module
            // requests.
            send_data[2] = (byte)(lv & 7);

            return ErrorLog.Success;
        }

        public static ErrorLog Create_SendGroupLabel(ProtocolType protocol, int idx_group, string label, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.GROUP_SET_LABEL;
            // The high-level protocol expects a different acknowledgement length than the basic
            // one. The same choice recurs in every set request below.
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.GROUP_SET_LABEL;
            send_data[1] = (byte)idx_group;

            // A null label throws here. Each char is cast to a byte, keeping only its low 8 bits.
            char[] char_label = label.ToCharArray();
            // At most DSPNAME_MAXLEN characters are copied, starting at byte 2, and shorter labels
            // leave the rest zero; "AB" fills bytes 2–3 with 65 and 66. The send length must leave
            // room for 2 + DSPNAME_MAXLEN bytes.
            int lenLabel = Math.Min(CommonDef.DSPNAME_MAXLEN, char_label.Length);

            for (int idxChar = 0; idxChar < lenLabel; idxChar++)
                send_data[2 + idxChar] = (byte)char_label[idxChar];

            return ErrorLog.Success;
        }

        public static ErrorLog Create_SendGroupEQ(ProtocolType protocol, uint rev, bool bUDPMsg, int idx, int iBand, PEQFilterParams param, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.GROUP_SET_PEQ;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            // Pre-PROTnRIPPLE firmware on the non-UDP path takes a 16-byte frame ending with the
            // frequency. Over UDP the full length is kept, and the protection and ripple bytes
            // stay zero because they are written by revision alone.
            if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE) && !bUDPMsg)
                len_send = 16;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.GROUP_SET_PEQ;
            send_data[1] = (byte)idx;
            send_data[2] = (byte)(iBand & 15);
            // Byte 3 holds the enable flag in bit 6 and the filter type in bits 0–5; type values
            // above 63 wrap.
            send_data[3] = (byte)((((param.enable ? 1 : 0) & 1) << 6)
                + ((int)param.type & 63));

            float fVal;
            // Chebyshev types send the ripple where other types send the gain, both turned from dB
            // to linear amplitude as 10^(x/20), so 20 becomes 10.
            if (param.type == EQFilterType.LowPass_Cheb1_6dB ||
                param.type == EQFilterType.LowPass_Cheb1_12dB ||
                param.type == EQFilterType.HighPass_Cheb1_6dB ||
                param.type == EQFilterType.HighPass_Cheb1_12dB ||
                param.type == EQFilterType.BandPass_Cheb1)
                fVal = (float)Math.Pow(10, param.ripple / 20);
            else
                fVal = (float)Math.Pow(10, param.gain / 20);

            // Gain-or-ripple, Q and frequency go as 4-byte floats at offsets 4, 8 and 12, in
            // BitConverter's byte order.
            Array.Copy(BitConverter.GetBytes(fVal), 0, send_data, 4, 4);
            fVal = param.Q;
            Array.Copy(BitConverter.GetBytes(fVal), 0, send_data, 8, 4);
            fVal = param.freq;
            Array.Copy(BitConverter.GetBytes(fVal), 0, send_data, 12, 4);

            if (rev >= CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE))
            {
                // Newer firmware adds the protection mode in two bits at byte 16 and the linear
                // ripple at bytes 17–20, so this layout needs at least 21 bytes.
                send_data[16] = (byte)((int)param.prot & 3);
                fVal = (float)Math.Pow(10, param.ripple / 20);
                Array.Copy(BitConverter.GetBytes(fVal), 0, send_data, 17, 4);
            }

            return ErrorLog.Success;
        }

        public static ErrorLog Create_SendGroupGainDelay(ProtocolType protocol, uint rev, bool bUDPMsg, int idx, double val, bool bGain, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.GROUP_SET_GAINDELAY;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE) && !bUDPMsg)
                len_send = 7;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.GROUP_SET_GAINDELAY;
            send_data[1] = (byte)idx;
            send_data[2] = (byte)((bGain) ? 1 : 0);
            // The double is narrowed to a float, so anything beyond single precision is lost.
            Array.Copy(BitConverter.GetBytes((float)val), 0, send_data, 3, 4);

            return ErrorLog.Success;
        }

        public static ErrorLog Create_SendGroupParamsEnable(ProtocolType protocol, uint rev, bool bUDPMsg, int idx, GroupPresetParams param, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.GROUP_SET_ENABLE;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            if (rev < CommonDef.GetFWRevChange(RevChange.PROTnRIPPLE) && !bUDPMsg)
                len_send = 3;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.GROUP_SET_ENABLE;
            send_data[1] = (byte)idx;
            // Flag bits: 0 gain, 1 delay, 2 EQ, 3 set when not bypassed, 4 mute from MUTEGROUP on.
            // Gain and EQ enabled without bypass give 1 + 4 + 8 = 13.
            send_data[2] += (byte)((param.bEnableGAIN ? 1 : 0) & 1);
            send_data[2] += (byte)(((param.bEnableDELAY ? 1 : 0) & 1) << 1);
            send_data[2] += (byte)(((param.bEnableEQ ? 1 : 0) & 1) << 2);
            send_data[2] += (byte)(((param.bBypass ? 0 : 1) & 1) << 3);
            if (rev >= CommonDef.GetFWRevChange(RevChange.MUTEGROUP))
            {
                send_data[2] += (byte)(((param.bMute ? 1 : 0) & 1) << 4);
            }

            return ErrorLog.Success;
        }

        public static ErrorLog Create_SendFreezeDisplay(ProtocolType protocol, bool bFreeze, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DISPLAY_SEND_FREEZE;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel) ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.DISPLAY_SEND_FREEZE;
            // Byte 1 is 1 to freeze the display and 0 to release it.
            send_data[1] += (byte)(((bFreeze ? 1 : 0) & 1));

            return ErrorLog.Success;
        }
    }
}
