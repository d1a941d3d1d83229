/*
 * Builds the raw byte buffers for outgoing input-module, crossover, noise-masking, virtual-bass
 * and phase-inversion messages, and for several device queries. Each builder sets len_send and the
 * expected reply length len_rcvd, allocates a zero-filled send_data of len_send bytes, writes the
 * opcode at byte 0 and packs fields at fixed offsets. For set messages the reply length depends on
 * whether the protocol is high-level. The firmware revision rev is compared with
 * CommonDef.GetFWRevChange thresholds to shrink the buffer, change the expected reply length or
 * switch the field layout, so callers must pass the device's real revision. All results go back
 * through ref parameters, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using XF_CoreCommon;
using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using FilterShape = XF_CoreCommon.FilterShape;

namespace RenmeRel.Messages
{
    ///////////////////////////////////////////////////////////////////////////
    /// @class MsgFactory
    /// @brief 
    /// @revision 
    ///    1) All PC --> DSP 메시지의 raw data 생성 기능을 담당하는 클래스
    ///       - 이를 위해 내부적으로 필요한 raw data 생성을 위한 메서드 
    ///       들을 추가로 가지고 있음.
    ///    2) 개별 메시지의 payload length 확인 및 변경 방식들이 매번 때문
    ///       에 custom 코드 작업의 경우 revision 시 버그 발생 가능성이 
    ///       높았으나, 이를 소스 상에서 쉽게 해결함. 
    ///       - send and rcvd payload lengths in the message are always NOT
    ///       constant. When "revision" changes, the length sometimes
    ///       changes. For this mechanism, I made a source management
    ///       scheme of all lists which can allow us to track the revision change
    ///       easily.
    ///    3) WPacketer class가 INTERFACE와 MSG 생성 기능을 갖고 있으나, 
    ///       확장의 용이함과 협업 TEAM WORK에서 두 기능을 좀 더 명확하게 
    ///       구분하고자 MsgFactory 클래스와 MsgParser 로 분리하고, 
    ///       INTERFACE 부문은 좀 더 강화를 했음.
    ///    4) Each single case of XFSMART device, update parameter
    ///       writing functions. Especially xj6x24 has lacked parameter
    ///       revision capabilities, so it has been big effort to keep the 
    ///       XF1 viz-VIZCenter system compatibility. 
    ///       again each variant of firmware revision, the message lenth 
    ///       can be changed. It means LIB-based-SDK cannot be simply
    ///       managed.
    ///       - So I re-designed that certain cases of update suddle message
    ///       block will be used instead of single message function. In this
    ///       case the message factory will update a few of messages, it can
    ///       be one of solution in some of venodr requirements.
    ///    5) It is good to make one-threaded class to support very fast
    ///       packet generation. if you concern the computing power,
    ///       it can make many composite packet in the FIFO queue, then
    ///       it will be sent to the serial port within very fast time.
    ///       but now it has not been done yet. For the time being at
    ///       win version, we don't need to do it.
    ///       for your information the latest ARM board also has
    ///       some cap... to be multi-threaded.
    ///    6) 명령어 생성 메서드의 작성하는 순서는 항상 다음의 순서 준수 
    ///       요청.
    ///       1st - opcode
    ///       2nd - revision check and msg len send/rcvd reset
    ///       3rd - buffer declare and opcode copy
    ///       4th - specific functions will be continued...

    ///    7) sometimes sendParamMatch and getParamMatch are used as 
    ///       alternative methods of sendParam and getParam methods.
    ///       they forcibly updates parameters in the client side before
    ///       sending messages even if the server depends on a certain
    ///       revision.
    ///       but in getParamMatch, if it detects lower revision case, 
    ///       it will automatically set this mode to use.
    ///       it is the easiest way to safely update or restore parameters
    ///       for old device or demo box.
    /// 
    ///   for loosely-coupled model class, please refer to the MSG DEFINITION
    ///   and the values of its enum 'DevOpcode', which are opcodes of
    ///   the messages.
    /// </summary>
    public partial class MsgFactory
    {

        /// <summary>
        /// Packs one input channel's enable flags, mixer and crossover-in maps, zone, subtract
        /// bitmaps, link list and hidden-block list into a single message. Each later revision
        /// appends fields after the earlier ones. Many flags are ORed into byte 38 with += from
        /// several revision blocks, and every block uses a distinct bit, so the order of the blocks
        /// does not change the result.
        /// </summary>
        public static ErrorLog Create_SendInModuleEnableAndConfig_deprecated(ProtocolType protocol, uint rev, 
            int iCh, MixerMap mixer, MixerMap xoverin, GenericModuleParam param, 
            bool[] bypass, bool[] eq_state, List<int> link_list, List<bool> hidden_list,
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            // The full layout ends at byte 100: the hidden-block bitmap occupies bytes 96-97, and
            // bytes 98-100 stay zero.
            len_send = 101;
            // A set message only expects an acknowledgement, and its length depends on whether the
            // protocol is high-level.
            len_rcvd = WCommon.ProtocolTypeMan.HighLevel == protocol ? 
                WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            // Buffer size by revision: below _16CHANNEL it is 10 bytes (opcode, flags and gains
            // from byte 2), below MIXOVER it is 34, below MATRIX_MOD it is 75, and from MATRIX_MOD
            // on it is 101. Each size stops just before the first field that revision lacks.
            if(rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
            {
                len_send = 10;
            }
            else if(rev < CommonDef.GetFWRevChange(RevChange.MIXOVER))
            {
                len_send = 34;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
            {
                len_send = 75;
            }

            // The bypass array holds "bypassed" flags, so each feature's enable bit is the inverse
            // of its bypass entry. Indices 0-4 are read here with no length check.
            bool bPilot = !bypass[0];
            bool bMute  = !bypass[1];
            bool bPhaseInv = !bypass[2];
            bool bAFCon = !bypass[3];
            bool bSoftClipper = !bypass[4];

            send_data = new byte[len_send];
            // Byte 1 carries the channel in its low nibble (masked, so only 0-15 survive), with
            // mute at bit 5, phase inversion at bit 6 and pilot at bit 7. For example, iCh 3 with
            // mute and pilot on gives 0x03 + 0x20 + 0x80 = 0xA3.
            send_data[0] = (byte)WCommon.DevOpcode.INMOD_SET_ENABLEANDCONFIG;
            send_data[1] = (byte)(iCh & 0x0F);
            send_data[1] += (byte)((Convert.ToInt32(bMute) & 0x01) << 5);
            send_data[1] += (byte)((Convert.ToInt32(bPhaseInv) & 0x01) << 6);
            send_data[1] += (byte)((Convert.ToInt32(bPilot) & 0x01) << 7);
            // Byte 38 bit 4 holds the AFC enable. It only needs to be written once the buffer
            // reaches byte 38, and the HWPRESET gate sets when it is written.
            if(rev >= CommonDef.GetFWRevChange(RevChange.HWPRESET))
            {
                send_data[38] += (byte)((Convert.ToInt32(bAFCon) & 0x01) << 4);
            }

            // Sets how many channels the gain and bitmap loops may cover: the high-level maximum
            // by default, NUMCHDSP_MAX below _16CHANNEL, and NUMCHDSP_16ch below _32CHANNEL. Each
            // loop also stops at the length of the source array.
            int numDSPChannels = WCommon.CommonDef.NUMCHDSP_MAX_HL;
            if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
            {
                numDSPChannels = WCommon.CommonDef.NUMCHDSP_MAX;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange._32CHANNEL))
            {
                numDSPChannels = WCommon.CommonDef.NUMCHDSP_16ch;
            }
            if (null != mixer)
            {
                int iTerm = Math.Min(numDSPChannels, mixer.mixer_val.Length);
                for (int i = 0; i < iTerm; i++)
                {
                    // Gains are sent in half-dB steps as a signed byte. For example, -6.5 dB
                    // becomes -13, and the byte cast keeps its two's-complement pattern 0xF3 in
                    // the default unchecked context. The int cast truncates any fraction finer
                    // than half a dB toward zero.
                    int db_val = (int)(mixer.mixer_val[i] * 2);
                    send_data[2 + i] = (byte)db_val;
                }
            }
            if(rev >= CommonDef.GetFWRevChange(RevChange.MIXOVER))
            {
                // bMixerOn becomes true if any input routed to this mixer is selected. It ends up
                // at byte 38 bit 0, and stays false when mixer is null.
                bool bMixerOn = false;
                if(null != mixer)
                {
                    int iTerm = Math.Min(numDSPChannels, mixer.input.Length);
                    for (int i = 0; i < iTerm; i++)
                    {
                        // Input-selection flags are packed NUMCHDSP_MAX per byte from byte 34.
                        // Input i goes to byte 34 + i / NUMCHDSP_MAX, at bit i % NUMCHDSP_MAX.
                        int idx_group = i / CommonDef.NUMCHDSP_MAX;
                        int idx_shift = i % CommonDef.NUMCHDSP_MAX;
                        send_data[34+idx_group] += (byte)((Convert.ToInt32(mixer.input[i]) & 0x01) << idx_shift);
                        if (mixer.input[i]) bMixerOn = true;
                    }
                }
                send_data[38] += (byte)(Convert.ToInt32(bMixerOn) & 0x01);
                // The module's own mute is taken from param rather than from the bypass array, and
                // it goes to byte 38 bit 1. A null param here throws.
                send_data[38] += (byte)((Convert.ToInt32(param.bMute) & 0x01) << 1);
                if (null != xoverin)
                {
                    int iTerm = Math.Min(numDSPChannels, xoverin.mixer_val.Length);
                    for (int i = 0; i < iTerm; i++)
                    {
                        // Crossover-in gains use the same half-dB encoding as the mixer gains,
                        // starting at byte 39. Their selection bitmap starts at byte 71.
                        int db_val = (int)(xoverin.mixer_val[i] * 2);
                        send_data[39 + i] = (byte)db_val;
                    }
                    iTerm = Math.Min(numDSPChannels, xoverin.input.Length);
                    for (int i = 0; i < iTerm; i++)
                    {
                        int idx_group = i / CommonDef.NUMCHDSP_MAX;
                        int idx_shift = i % CommonDef.NUMCHDSP_MAX;
                        send_data[71 + idx_group] += (byte)((Convert.ToInt32(xoverin.input[i]) & 0x01) << idx_shift);
                    }
                }
            }
            if(rev >= CommonDef.GetFWRevChange(RevChange.BTAUDIO))
            {
                // The first two EQ states go to byte 38 bits 2 (eq_state[0]) and 3 (eq_state[1]).
                // The later EQIN2 block adds eq_state[2] and eq_state[3] at bits 6 and 7.
                send_data[38] += (byte)((Convert.ToInt32(eq_state[1]) << 3)
                    + (Convert.ToInt32(eq_state[0]) << 2));
            }
            if(rev >= CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
            {
                // zone_id fills bytes 75-78 in BitConverter byte order. zone_type is masked to 6
                // bits (0-63) in byte 79.
                Array.Copy(BitConverter.GetBytes(param.zone_id),
                    0, send_data, 75, 4);
                send_data[79] = (byte)((int)param.zone_type & 0x3F);
            }
            if(rev >= CommonDef.GetFWRevChange(RevChange.MIXER_SUBTRACT_andMORE))
            {
                // The subtract bitmaps are fixed at 8 bits per byte: mixer flags go at bytes 80-83
                // and xover-in flags at bytes 84-87. A null mixer or xoverin leaves its
                // bitmap bytes at zero.
                int iTerm = null != mixer ? Math.Min(numDSPChannels, mixer.mixer_sub.Length) : 0;
                // For example, subtract flag 10 of the mixer lands in byte 80 + 10 / 8 = 81, at
                // bit 10 % 8 = 2.
                for (int i = 0; i < iTerm; i++)
                {
                    int idx_group = i / 8;
                    int idx_shift = i % 8;
                    send_data[80 + idx_group] += (byte)(
                        Convert.ToInt32(mixer.mixer_sub[i]) << idx_shift
                        );
                }
                iTerm = null != xoverin ? Math.Min(numDSPChannels, xoverin.mixer_sub.Length) : 0;
                for (int i = 0; i < iTerm; i++)
                {
                    int idx_group = i / 8;
                    int idx_shift = i % 8;
                    send_data[84 + idx_group] += (byte)(
                        Convert.ToInt32(xoverin.mixer_sub[i]) << idx_shift
                        );
                }
            }
            if(rev >= CommonDef.GetFWRevChange(RevChange.EQIN2))
            {
                send_data[38] += (byte)((Convert.ToInt32(eq_state[3]) << 7) 
                    + (Convert.ToInt32(eq_state[2]) << 6));
                // The soft clipper enable is also derived from the inverted bypass flag, and it
                // goes to byte 38 bit 5.
                send_data[38] += (byte)((Convert.ToInt32(bSoftClipper) & 0x01) << 5);
            }
            if(rev >= CommonDef.GetFWRevChange(RevChange.LINKBLOCK))
            {
                // The link list packs two 4-bit values per byte from byte 88, with even indices in
                // the low nibble and odd indices in the high nibble. Index 5 with value 3 adds
                // 0x30 to byte 90. At most 16 entries are read, so the list fills bytes 88-95, and
                // longer lists are cut off.
                int idx_data = 88;
                int max_fblock = Math.Min(16, link_list.Count);
                for (int i = 0; i < max_fblock; i++)
                {
                    int idx_group = i / 2;
                    int idx_shift = i % 2;
                    send_data[idx_data + idx_group] += (byte)((link_list[i] & 0x0F) << (idx_shift*4));
                }
                // This check sits inside the LINKBLOCK block, so hidden flags are written only
                // when both revision thresholds are met.
                if (rev >= CommonDef.GetFWRevChange(RevChange.HIDDENBLOCKS))
                {
                    // Hidden-block flags are packed eight per byte from byte 96. Sixteen entries
                    // fill bytes 96-97, and link_list or hidden_list must be non-null once these
                    // revisions are reached.
                    idx_data = 96;
                    max_fblock = Math.Min(16, hidden_list.Count);
                    for (int i = 0; i < max_fblock; i++)
                    {
                        int idx_group = i / 8;
                        int idx_shift = i % 8;
                        send_data[idx_data + idx_group] += (byte)((Convert.ToInt32(hidden_list[i])) << idx_shift);
                    }
                }
            }
            return WCommon.ErrorLog.Success;
        }

        ///////////////////////////////////////////////////
        /// 2019-08-14 revision
        public static ErrorLog Create_SendInModuleMixerXoMap(ProtocolType protocol, uint rev,
            int idMsg, int ch, int first_line, bool bXover, MixerMap map,
            ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {

            // This message carries a message id, so the payload version is set to wMsgID and its
            // length does not vary with rev.
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            len_send = WCommon.LenSend.INMOD_SET_MIXERXOMAP;
            len_rcvd = WCommon.ProtocolTypeMan.HighLevel == protocol ?
                WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.INMOD_SET_MIXERXOMAP;
            // The id goes to bytes 2-5 and the channel, as a 16-bit value, to bytes 7-8.
            // first_line takes four bytes starting at 10, and byte 12 then receives the crossover
            // flag.
            Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
            Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);
            Array.Copy(BitConverter.GetBytes(first_line), 0, send_data, 10, 4);
            send_data[12] = (byte)(bXover ? 1 : 0);
            // Each message carries at most 32 lines of the map, starting at first_line. Sending a
            // whole map takes several calls with first_line advanced by 32. If first_line is at or
            // past the end of mixer_val, iTerm is zero or negative and no lines are written.
            int iTerm = Math.Min(32, map.mixer_val.Length - first_line);
            for (int i = 0; i < iTerm; i++)
            {
                // For each line: gains in half-dB steps go to bytes 13-44, input bits to bytes 45
                // and on, and subtract bits to bytes 49 and on. Each bitmap uses NUMCHDSP_MAX bits
                // per byte, counted from the first line of this chunk.
                int db_val = (int)(map.mixer_val[first_line + i] * 2);
                send_data[13 + i] = (byte)db_val;
            }
            for (int i = 0; i < iTerm; i++)
            {
                int idx_group = i / CommonDef.NUMCHDSP_MAX;
                int idx_shift = i % CommonDef.NUMCHDSP_MAX;
                send_data[45 + idx_group] += (byte)((Convert.ToInt32(map.input[first_line + i]) & 0x01) << idx_shift);
            }
            for (int i = 0; i < iTerm; i++)
            {
                int idx_group = i / CommonDef.NUMCHDSP_MAX;
                int idx_shift = i % CommonDef.NUMCHDSP_MAX;
                send_data[49 + idx_group] += (byte)(Convert.ToInt32(map.mixer_sub[first_line + i]) << idx_shift);
            }
            return WCommon.ErrorLog.Success;
        }

        ///////////////////////////////////////////////////
        /// 2019-09-19 revision
        public static ErrorLog Create_GetInModuleMixerXoMap(uint rev,
            int idMsg, int lv, int ch, int first_line, bool bXover,
            ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {

            // The expected reply length is the fixed ACK length for this query. rev does not
            // change any size here.
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            len_send = WCommon.LenSend.INMOD_GET_MIXERXOMAP;
            len_rcvd = WCommon.LenRcvd.INMOD_ACK_MIXERXOMAP;

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.INMOD_GET_MIXERXOMAP;
            Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
            Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);
            // lv goes to byte 9 as a whole byte. The remaining fields use the same offsets as the
            // set message, so a query and its matching set address the same map chunk.
            send_data[9] = (byte)lv;
            Array.Copy(BitConverter.GetBytes(first_line), 0, send_data, 10, 4);
            send_data[12] = (byte)(bXover ? 1 : 0);
            return WCommon.ErrorLog.Success;
        }

        /// <summary>
        /// Sends the input selection and mute state for NUMCHDSP_MAX channels of one page. iPg
        /// chooses which block of param entries supplies the mute bits.
        /// </summary>
        public static ErrorLog Create_SendInModuleSettings(ProtocolType protocol, uint rev, int iPg,
            MixerMap[] map, GenericModuleParam[] param,
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.INMOD_SET_CONFIG;
            len_rcvd = WCommon.ProtocolTypeMan.HighLevel == protocol ?
                WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
            {
                // Revisions below _16CHANNEL use an 11-byte message: opcode, mixer-on byte, mute
                // byte, and one input byte per channel from byte 3.
                len_send = 11;
            }
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.INMOD_SET_CONFIG;

            for (int iCh = 0; iCh < CommonDef.NUMCHDSP_MAX; iCh++)
            {
                bool bMixerOn = false;
                // A null map for a channel leaves its input bytes zero and its mixer-on bit clear.
                if (null != map[iCh])
                {
                    if (rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                    {
                        for (int i = 0; i < CommonDef.NUMCHDSP_MAX; i++)
                        {
                            send_data[3+iCh] += (byte)((Convert.ToInt32(map[iCh].input[i]) & 0x01) << i);
                            if (map[iCh].input[i]) bMixerOn = true;
                        }
                    }
                    else
                    {
                        // From _16CHANNEL on, each channel's inputs are spread over groups of
                        // NUMCHDSP_MAX bits. Group g of channel iCh sits at byte 3 + g *
                        // NUMCHDSP_MAX + iCh, so all channels' first groups come first, then all
                        // their second groups. The input count is limited to the revision's
                        // channel total and to the array length.
                        int xtd_version = rev < CommonDef.GetFWRevChange(RevChange._32CHANNEL)
                            ? CommonDef.NUMCHDSP_16ch : CommonDef.NUMCHDSP_MAX_HL;
                        xtd_version = Math.Min(xtd_version, map[iCh].input.Length);
                        for (int i = 0; i < xtd_version; i++)
                        {
                            int idx_group = i / CommonDef.NUMCHDSP_MAX;
                            int idx_shift = i % CommonDef.NUMCHDSP_MAX;
                            send_data[3 + idx_group * CommonDef.NUMCHDSP_MAX + iCh]
                                += (byte)((Convert.ToInt32(map[iCh].input[i]) & 0x01) << idx_shift);
                            if (map[iCh].input[i]) bMixerOn = true;
                        }
                    }
                }
                // Byte 1 is a bitmap of channels whose mixer has any input on. Byte 2 is a bitmap
                // of muted channels.
                send_data[1] += (byte)((Convert.ToInt32(bMixerOn) & 0x01) << iCh);
                // For example, page 1 and channel 2 read param[2 + NUMCHDSP_MAX]. Indices past the
                // end of param leave that mute bit clear and do not throw.
                int idxParam = iCh + iPg * CommonDef.NUMCHDSP_MAX;
                if (idxParam < param.Length)
                {
                    send_data[2] += (byte)((Convert.ToInt32(param[idxParam].bMute) & 0x01) << iCh);
                }
            }
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_SendXOVERFilter(ProtocolType protocol, int ch, int xo_band,
            XOVERBandParams xo,
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.OUTMOD_SET_XOVER;
            len_rcvd = WCommon.ProtocolTypeMan.HighLevel == protocol ?
                WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            // A negative channel returns Invaliddata before send_data is allocated. The caller's
            // buffer is then left as it was, but len_send and len_rcvd have already been changed.
            if (ch < 0)
            {
                return WCommon.ErrorLog.Invaliddata;
            }
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.OUTMOD_SET_XOVER;
            // The target channel is sent as a one-hot bit in byte 1.
            send_data[1] = (byte)(1 << ch);
            // Slopes in dB/octave become 4-bit codes by slope / 6 - 1, so 24 dB/oct gives 3. The
            // code for slope2 goes in the high nibble and the code for slope1 in the low nibble.
            send_data[2] = (byte)(((((int)xo.slope2 / 6 - 1) & 0x0F) << 4) + (((int)xo.slope1 / 6 - 1) & 0x0F));
            // Byte 3 layout: prot2 in bits 0-2, prot1 in bits 3-5, phase inversion at bit 6, and
            // xolink at bit 7. Low-pass sends only prot2, high-pass only prot1, band-pass both,
            // and any other shape neither.
            if (xo.shape == FilterShape.LP)
            {
                send_data[3] = (byte)((Convert.ToInt32(xo.phase_inv) << 6) + ((int)xo.prot2 & 0x7));
            }
            else if (xo.shape == FilterShape.HP)
            {
                send_data[3] = (byte)((Convert.ToInt32(xo.phase_inv) << 6) + (((int)xo.prot1 & 0x7) << 3));
            }
            else if (xo.shape == FilterShape.BP)
            {
                send_data[3] = (byte)((Convert.ToInt32(xo.phase_inv) << 6) + (((int)xo.prot1 & 0x7) << 3) + ((int)xo.prot2 & 0x7));
            }
            else
            {
                send_data[3] = (byte)(Convert.ToInt32(xo.phase_inv) << 6);
            }
            send_data[3] += (byte)(Convert.ToInt32(xo.xolink) << 7);
            // Both frequencies are sent as 32-bit floats in BitConverter byte order, at bytes 4
            // and 8, whatever the shape.
            Array.Copy(BitConverter.GetBytes((float)xo.freq1), 0, send_data, 4, 4);
            Array.Copy(BitConverter.GetBytes((float)xo.freq2), 0, send_data, 8, 4);
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_SendNoiseMaskingParams(ProtocolType protocol, uint rev,
            NMaskingChannelParams param, bool bypass,
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.INMOD_SET_NMASKING;
            len_rcvd = WCommon.ProtocolTypeMan.HighLevel == protocol ?
                WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.INMOD_SET_NMASKING;
            // Before NOISEMASKING_ADAPT, channels are chosen per channel for eight channels. Byte
            // 1 takes the low bit of each TriState's integer value, and byte 2 marks which
            // channels carry a value, so NC entries leave both bits clear. Later revisions send a
            // 6-bit zone id in byte 2 instead.
            if (rev < CommonDef.GetFWRevChange(RevChange.NOISEMASKING_ADAPT))
            {
                for (int i = 0; i < 8; i++)
                {
                    if(param.enableCH_deprecated[i] != TriState.NC)
                    {
                        send_data[1] += (byte)(((int)(param.enableCH_deprecated[i]) & 0x01) << i);
                        send_data[2] += (byte)(0x01 << i);
                    }
                }
            }
            else
            {
                send_data[2] = (byte)(param.zone_id & 0x3F);
            }
            // Byte 3: bit 0 is the enable (the inverse of bypass), bit 1 is the low bit of the
            // algorithm value, and bit 3 is the ATH enable. Bit 2 is left zero.
            send_data[3] = (byte)(((Convert.ToInt32(!bypass) & 0x01))
                + ((((int)(param.algo)) & 0x01) << 1)
                + ((Convert.ToInt32(param.enableATH) & 0x01) << 3)
                );
            // Every dB-valued field is converted to a linear amplitude, 10^(dB/20), before it is
            // sent; for example, -6 dB gives about 0.501. Time and frequency fields are sent as
            // plain floats. All eleven floats sit in consecutive 4-byte slots from byte 4 to byte
            // 47.
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.rationMN / 20.0)),
                        0, send_data, 4, 4);
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.maxgain_banda / 20.0)),
                        0, send_data, 8, 4);
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.maxgain_oscura / 20.0)),
                        0, send_data, 12, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.timeavg)),
                        0, send_data, 16, 4);
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.musicTH / 20.0)),
                        0, send_data, 20, 4);
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.ATHval / 20.0)),
                        0, send_data, 24, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.freqrange_min)),
                        0, send_data, 28, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.freqrange_max)),
                        0, send_data, 32, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.smooth_attack)),
                        0, send_data, 36, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.smooth_release)),
                        0, send_data, 40, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.smooth_inc)),
                        0, send_data, 44, 4);
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_SendNMIdentPath(ProtocolType protocol, uint rev,
            int ch, Double[] path, int delay,
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.IDENT_SEND_NMPATH_DLY;
            len_rcvd = WCommon.ProtocolTypeMan.HighLevel == protocol ?
                WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.IDENT_SEND_NMPATH_DLY;
            // Revisions below EQIN2 expect a different fixed opcode byte for this message in place
            // of the enum value.
            if(rev < CommonDef.GetFWRevChange(RevChange.EQIN2))
            {
                send_data[0] = (byte)0xB8;
            }
            // The channel goes in as a one-hot bit, so ch must be from 0 to 7 for the bit to fit
            // in the byte.
            send_data[1] = (byte)(1 << ch);
            // path must hold at least BARKCURVE_LEN values. Each is narrowed to a 32-bit float and
            // stored in 4-byte slots from byte 2. The integer delay is fixed at bytes 98-101
            // whatever the curve length.
            for (int k = 0; k < CommonDef.BARKCURVE_LEN; k++)
            {
                Array.Copy(BitConverter.GetBytes((float)path[k]),
                            0, send_data, 2 + k * 4, 4);
            }
            Array.Copy(BitConverter.GetBytes(delay),
                        0, send_data, 98, 4);
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_SendVirtualBassParams(ProtocolType protocol,
            bool[] vch, VBassChannelParams param, bool bypass, bool bLinkLR,
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.INMOD_SET_VBASS;
            len_rcvd = WCommon.ProtocolTypeMan.HighLevel == protocol ?
                WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.INMOD_SET_VBASS;
            // vch supplies one enable bit per channel for NUMCHDSP_MAX channels, so it must hold
            // at least that many entries.
            for (int ch = 0; ch < CommonDef.NUMCHDSP_MAX; ch++)
            {
                send_data[1] += (byte)((Convert.ToInt32(vch[ch]) & 0x01) << ch);
            }
            // Byte 2 flags: enable (the inverse of bypass) at bit 0, the four output selections at
            // bits 1-4, and the left/right link at bit 5.
            send_data[2] = (byte)((Convert.ToInt32(!bypass) & 0x01));
            send_data[2] += (byte)((Convert.ToInt32(param.bOut_VirtualBass) & 0x01) << 1);
            send_data[2] += (byte)((Convert.ToInt32(param.bOut_Original) & 0x01) << 2);
            send_data[2] += (byte)((Convert.ToInt32(param.bOut_LowSignal) & 0x01) << 3);
            send_data[2] += (byte)((Convert.ToInt32(param.bOut_HighSignal) & 0x01) << 4);
            send_data[2] += (byte)((Convert.ToInt32(bLinkLR) & 0x01) << 5);
            // The slopes use the same slope / 6 - 1 nibble code as the crossover, with the high
            // slope in the upper nibble. The gain goes from dB to linear, and the other values are
            // sent as raw floats.
            send_data[3] = (byte)(((((int)param.slopehigh / 6 - 1) & 0x0F) << 4)
                + ((((int)param.slopelow / 6 - 1) & 0x0F)));
            Array.Copy(BitConverter.GetBytes((float)(param.alpha)),
                        0, send_data, 4, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.beta)), 
                        0, send_data, 8, 4);
            Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.gain / 20.0)), 
                        0, send_data, 12, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.freqlow)), 
                        0, send_data, 16, 4);
            Array.Copy(BitConverter.GetBytes((float)(param.freqhigh)), 
                        0, send_data, 20, 4);
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_SendPhaseInv(ProtocolType protocol,
            bool[] phase_vect,
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.OUTMOD_SET_PHASEINV;
            len_rcvd = WCommon.ProtocolTypeMan.HighLevel == protocol ?
                WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.OUTMOD_SET_PHASEINV;
            // One phase-inversion bit per channel in byte 1. phase_vect needs at least
            // NUMCHDSP_MAX entries.
            for (int i = 0; i < CommonDef.NUMCHDSP_MAX; i++)
            {
                send_data[1] += (byte)((Convert.ToInt32(phase_vect[i]) & 0x01) << i);
            }
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_GetAudioDataInfo(uint rev,
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.DEVINFO_GET_AUDIODATA;
            len_rcvd = WCommon.LenRcvd.DEVINFO_ACK_AUDIODATA;
            // Only the expected reply length depends on revision: 3 bytes below SOURCESnMORE, 15
            // below STANDBY_PARAMS, and the full ACK length after that. The request itself is just
            // the opcode.
            if(rev < CommonDef.GetFWRevChange(RevChange.SOURCESnMORE))
            {
                len_rcvd = 3;
            }
            else if(rev < CommonDef.GetFWRevChange(RevChange.STANDBY_PARAMS))
            {
                len_rcvd = 15;
            }
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.DEVINFO_GET_AUDIODATA;
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_GetAmplifierListInfo(
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.AMPLI_GET_AVAILABLE;
            len_rcvd = WCommon.LenRcvd.AMPLI_ACK_AVAILABLE;
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.AMPLI_GET_AVAILABLE;
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_GetDeviceMasterGain(
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.DEVICE_GET_BOARDGAIN;
            len_rcvd = WCommon.LenRcvd.DEVICE_ACK_BOARDGAIN;
            send_data = new byte[len_send];
            // This query is sent as a secondary message: byte 0 holds the secondary-set opcode and
            // byte 1 the actual request opcode.
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)WCommon.DevOpcode.DEVICE_GET_BOARDGAIN;
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_GetPinInputDataFromDSP(uint rev, 
            int idMsg, int lv, int ch, int iCh,
            ref byte[] send_data, ref int len_send, ref int len_rcvd,
            ref PayloadVer msg_ver)
        {

            msg_ver = WCommon.PayloadVerMan.wMsgID;
            len_send = WCommon.LenSend.PININ_GET_DATA;
            len_rcvd  = WCommon.LenRcvd.PININ_ACK_DATA;
            // Before HLMSG the request is two bytes with the standard payload version. The reply
            // grows with revision: 23 bytes, then 24 from SOURCESnMORE, then 65 from MATRIX_MOD.
            if (rev < CommonDef.GetFWRevChange(RevChange.SOURCESnMORE))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 2;
                len_rcvd = 23;
            }
            else if(rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 2;
                len_rcvd = 24;
            }
            else if(rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 2;
                len_rcvd = 65;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.PININ_GET_DATA;
            if(rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                // Older layout: lv (3 bits) goes to bits 4-6 and the channel index to the low
                // nibble. For example, lv 2 and iCh 5 give 0x25. From HLMSG on, the message id,
                // the 16-bit channel and the lv byte go at bytes 2-5, 7-8 and 9.
                send_data[1] = (byte)(((lv & 0x07) << 4) + (iCh & 0x0F));
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);
                send_data[9] = (byte)lv;
            }
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_GetPinOutputDataFromDSP(uint rev,
            int idMsg, int lv, int ch, int iCh,
            ref byte[] send_data, ref int len_send, ref int len_rcvd,
            ref PayloadVer msg_ver)
        {
            len_send = WCommon.LenSend.PINOUT_GET_DATA;
            len_rcvd  = WCommon.LenRcvd.PINOUT_ACK_DATA;
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            // Reply lengths before HLMSG are 31 bytes, then 35 from ATTACKTIME, then 81 from
            // MATRIX_MOD. msg_ver drops back to Standard further down under the same HLMSG check.
            if(rev < CommonDef.GetFWRevChange(RevChange.ATTACKTIME))
            {
                len_send = 2;
                len_rcvd = 31; 
            }
            else if(rev < CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
            {
                len_send = 2;
                len_rcvd = 35;
            }
            else if(rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 2;
                len_rcvd = 81;
            }
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.PINOUT_GET_DATA;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                send_data[1] = (byte)(((lv & 0x07) << 4) + (iCh & 0x0F));
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);
                send_data[9] = (byte)lv;
            }
            return WCommon.ErrorLog.Success;
        }

        public static ErrorLog Create_GetInModuleConfFromDSP(uint rev, int lv,
            ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {

            len_send = WCommon.LenSend.INMOD_GET_CONF;
            len_rcvd = WCommon.LenRcvd.INMOD_ACK_CONF;
            // Only the reply length changes with revision: 11 bytes before _16CHANNEL, 35 before
            // MIXOVER, then the full ACK length.
            if(rev < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
            {
                len_rcvd = 11;
            }
            else if(rev < CommonDef.GetFWRevChange(RevChange.MIXOVER))
            {
                len_rcvd = 35;
            }

            send_data = new byte[len_send];

            send_data[0] = (byte)WCommon.DevOpcode.INMOD_GET_CONF;
            // lv is masked to 3 bits and placed in bits 4-6 of byte 1. The low nibble stays zero.
            send_data[1] = (byte)((lv & 0x07) << 4);
            return WCommon.ErrorLog.Success;
        }
    }
}
