/*
 * Builds command frames for a device. Each static method allocates a byte buffer, writes an opcode
 * header, packs its arguments at fixed offsets, and returns through ref parameters the number of
 * bytes to send and the reply length to expect. Most frames begin with SECONDARY_MSG_SET followed
 * by a sub-opcode, while a few use a single primary opcode. Methods that take a firmware revision
 * compare it against CommonDef.GetFWRevChange thresholds to pick an older, shorter layout and, in
 * some cases, a different payload version. The methods share no state, and each one returns
 * ErrorLog.Success.
 */
using System;
using System.Text;

using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using FilterShape = XF_CoreCommon.FilterShape;
using XF_CoreShared;
using ErrorLog = XF_CoreCommon.ErrorLog;

namespace RenmeRel.Messages
{
    public partial class MsgFactory
    {
        /// <summary>
        /// Builds the power-manager set frame. From POWERMANMSG_HL on, it uses the message-id
        /// layout with the id in bytes 2 to 5 and the flags in byte 13. Older firmware gets a
        /// 3-byte frame with the flags in byte 2 and the Standard payload version. In the flag
        /// byte, bit 0 is standby, bit 1 is low real-time info, bit 2 is set when streaming is off,
        /// and mute adds 24 (bits 3 and 4). For example, standby with mute and streaming on gives 1
        /// + 0 + 0 + 24 = 25.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SetPowerStateManager(ProtocolType protocol, uint rev, int idMsg, bool bStandBy, bool bLowRTInfo, bool bStreaming, bool bMuteHW, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            // These defaults describe the newer layout, so the revision check below only has to
            // override them for older firmware.
            msg_ver = PayloadVerMan.wMsgID;
            len_send = LenSend.MISC_SEND_POWERMANAGER;
            // Chooses the acknowledgement length by protocol. The same choice recurs in every
            // set-style builder here.
            len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            // This threshold is tested again below to choose the byte layout. Both tests must stay
            // in step, or the buffer length and the written offsets will disagree.
            if (rev < CommonDef.GetFWRevChange(RevChange.POWERMANMSG_HL))
            {
                msg_ver = PayloadVerMan.Standard;
                len_send = 3;
            }

            // A new byte array is zero-filled, so any field a builder does not write is sent as
            // zero.
            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.MISC_SEND_POWERMANAGER;

            if (rev < CommonDef.GetFWRevChange(RevChange.POWERMANMSG_HL))
            {
                send_data[2] = (byte)(bStandBy ? 1 : 0);
                send_data[2] += (byte)((bLowRTInfo ? 1 : 0) << 1);
                // In the old layout, the streaming bit is written only from MATRIX_MOD on and the
                // mute bits only from MUTEHW on. Earlier firmware receives those bits as zero.
                if (rev >= CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
                    send_data[2] += (byte)((bStreaming ? 0 : 1) << 2);
                if (rev >= CommonDef.GetFWRevChange(RevChange.MUTEHW))
                    send_data[2] += (byte)(bMuteHW ? 24 : 0);   // mute and pulse+1
            }
            else
            {
                // BitConverter uses host byte order. Bytes 6 to 12 are not written and stay zero.
                System.Array.Copy(BitConverter.GetBytes((int)idMsg), 0, send_data, 2, 4);        // id message
                // state flags
                send_data[13] = (byte)(bStandBy ? 1 : 0);
                send_data[13] += (byte)((bLowRTInfo ? 1 : 0) << 1);
                // Unlike the old layout, the streaming and mute bits are always written here, with
                // no further revision checks.
                send_data[13] += (byte)((bStreaming ? 0 : 1) << 2);
                send_data[13] += (byte)(bMuteHW ? 24 : 0);   // mute and pulse+1
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Uses a primary opcode with no secondary header. ID is split into three bytes: low
        /// address, high address and counter. For example, 0x030201 gives bytes 01, 02, 03. Bits
        /// above the third byte are dropped.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_GetLogEntry(int ID, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_GET_LOGENTRY;
            len_rcvd = LenRcvd.DEVICE_ACK_LOGENTRY;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.DEVICE_GET_LOGENTRY;
            send_data[1] = (byte)(ID & 0x000000FF);       // laddr
            send_data[2] = (byte)((ID & 0x0000FF00) >> 8);    // haddr
            send_data[3] = (byte)((ID & 0x00FF0000) >> 16);   // counter

            return ErrorLog.Success;
        }

        /// <summary>
        /// The level index is masked to 3 bits, so only 0 to 7 can be expressed. For example, lv 9
        /// is sent as 1.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendClearLiveMem(ProtocolType protocol, int lv, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.LIVEMEM_SEND_CLEAR;
            len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.LIVEMEM_SEND_CLEAR;
            send_data[1] = (byte)(lv & 0x07);

            return ErrorLog.Success;
        }

        /// <summary>
        /// The frame is 2 header bytes, 2 address bytes, 1 type byte and then len_data payload
        /// bytes. mem_addr is truncated to 16 bits, so 0x12345 becomes 0x2345. type is masked to 3
        /// bits. If data is null or len_data is 0, the payload part stays zero. When data is given,
        /// it must hold at least len_data bytes, or Array.Copy throws.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendBTRecordFirmware(ProtocolType protocol, int mem_addr, byte type, byte[] data, int len_data, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = 5 + len_data;
            len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.MISC_SEND_BTRECORDFW;
            byte[] mema = BitConverter.GetBytes((ushort)mem_addr);
            System.Array.Copy(mema, 0, send_data, 2, mema.Length);
            send_data[4] = (byte)(type & 0x07);
            if (data != null && len_data > 0)
                System.Array.Copy(data, 0, send_data, 5, len_data);

            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 1 packs the destination level into bits 3 to 5 and the source level into bits 0 to
        /// 2. For example, src 2 and dst 5 give (5 &lt;&lt; 3) + 2 = 42.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendCopyLiveMem(ProtocolType protocol, uint rev, int srclv, int dstlv, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.LIVEMEM_SEND_COPY;
            len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.LIVEMEM_SEND_COPY;
            // Firmware older than MASTERGAIN gets a different opcode byte. The packing of byte 1
            // is the same in both cases.
            if (rev < CommonDef.GetFWRevChange(RevChange.MASTERGAIN))
            {
                send_data[0] = 239; // 0xEF
            }
            send_data[1] = (byte)(((dstlv & 0x07) << 3) + (srclv & 0x07));

            return ErrorLog.Success;
        }

        /// <summary>
        /// From CODEC_REFfromDEVICE on, the request carries a channel in byte 2, masked to 6 bits
        /// (0 to 63). Older firmware gets a 2-byte frame with no channel and a fixed reply length.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_GetInputHWRefLevel(uint rev, int ch, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVINFO_GET_INREFLVL;
            len_rcvd = LenRcvd.DEVINFO_ACK_INREFLVL;
            if (rev < CommonDef.GetFWRevChange(RevChange.CODEC_REFfromDEVICE))
            {
                len_send = 2;
                len_rcvd = 0xA1;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVINFO_GET_INREFLVL;
            // This test mirrors the one above. In the old case the buffer is only 2 bytes long, so
            // writing byte 2 there would throw.
            if (rev >= CommonDef.GetFWRevChange(RevChange.CODEC_REFfromDEVICE))
            {
                send_data[2] = (byte)(ch & 0x3F);
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Uses three revision tiers, and the first matching test wins. Below CODEC_VOLTREF and
        /// below CODEC_REFfromDEVICE, the request is 2 bytes with no channel, and the two tiers
        /// differ only in the expected reply length. From CODEC_REFfromDEVICE on, byte 2 carries
        /// the channel, masked to 6 bits.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_GetOutputHWRefLevel(uint rev, int ch, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVINFO_GET_OUTREFLVL;
            len_rcvd = LenRcvd.DEVINFO_ACK_OUTREFLVL;
            if (rev < CommonDef.GetFWRevChange(RevChange.CODEC_VOLTREF))
            {
                len_send = 2;
                len_rcvd = 0xA2;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.CODEC_REFfromDEVICE))
            {
                len_send = 2;
                len_rcvd = 0x141;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVINFO_GET_OUTREFLVL;
            if (rev >= CommonDef.GetFWRevChange(RevChange.CODEC_REFfromDEVICE))
            {
                send_data[2] = (byte)(ch & 0x3F);
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds the speaker-block set frame. It holds a channel bitmask starting at byte 2, flags
        /// in byte 6, the speaker id at 7, a linear gain at 11, the delay at 15, and, on newer
        /// firmware, the speaker way at 19.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendSpeakerBlockParams(ProtocolType protocol, uint rev, bool[] vch, int lench, SpeakerBlockChannelParams param, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.OUTMOD_SET_SPKBLOCK;
            len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.OUTMOD_SET_SPKBLOCK;

            // At most 32 channels are encoded. vch must hold at least min(lench, 32) entries.
            int iLimited = lench;
            if (iLimited > 32)
                iLimited = 32;

            int iPg;
            int ich;
            byte[] ba;
            float gra;
            for (int i = 0; i < iLimited; i++)
            {
                // Channel i goes to mask byte 2 + i / NUMCHDSP_MAX at bit i % NUMCHDSP_MAX. For
                // example, with NUMCHDSP_MAX of 8, channel 10 lands in byte 3, bit 2.
                iPg = i / CommonDef.NUMCHDSP_MAX;
                ich = i % CommonDef.NUMCHDSP_MAX;

                // The bytes start at zero and each bit is added only once, so += acts as a bitwise
                // OR here.
                send_data[2 + iPg] += (byte)(((vch[i] ? 1 : 0) & 1) << ich);
            }

            // Bit 0 enables gain and bit 1 enables delay. The next line always sets bit 2 (value
            // 4) as well.
            send_data[6] = (byte)((param.bEnableGAIN ? 1 : 0) + ((param.bEnableDELAY ? 1 : 0) << 1));
            send_data[6] += (byte)(4); // selezione frequenze a 4bit

            // The next field starts at offset 11, so the layout leaves four bytes for the speaker
            // id.
            ba = BitConverter.GetBytes(param.speakerID);
            Array.Copy(ba, 0, send_data, 7, ba.Length);

            // Converts gain from dB to a linear amplitude as 10^(dB/20). For example, 0 dB gives
            // 1.0 and -6 dB gives about 0.501. Phase inversion is sent as a negative factor, so -6
            // dB inverted gives about -0.501.
            gra = (float)Math.Pow(10, param.gain.gain / 20.0);
            if (param.gain.bPhaseInv)
                gra *= -1f;
            ba = BitConverter.GetBytes(gra);
            Array.Copy(ba, 0, send_data, 11, ba.Length);

            // The delay is sent as a float with no unit conversion.
            gra = (float)(param.delay.delay_time);
            ba = BitConverter.GetBytes(gra);
            Array.Copy(ba, 0, send_data, 15, ba.Length);

            // The speaker way byte is written only for SPEAKERBLOCK_UPD firmware or newer. Older
            // firmware receives it as zero.
            if(rev >= CommonDef.GetFWRevChange(RevChange.SPEAKERBLOCK_UPD))
                send_data[19] = (byte)param.speakerWay;

            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 2 carries the channel, masked to 6 bits. Byte 3 carries the level in bits 4 to 6,
        /// so lv 3 gives 0x30.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_GetSpeakerBlockParams(int lv, int ch, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.OUTMOD_GET_SPKBLOCK;
            len_rcvd = LenRcvd.OUTMOD_ACK_SPKBLOCK;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.OUTMOD_GET_SPKBLOCK;

            send_data[2] = (byte)(ch & 0x3F);
            send_data[3] = (byte)((lv & 0x07) << 4);

            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 2 is a one-hot pair selector, so iPair 2 gives 0x04. Because of the byte cast,
        /// iPair values of 8 or more give 0.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendSpatializerParams(ProtocolType protocol, int iPair, SpatializerChannelParams params_left, SpatializerChannelParams params_right, bool bEnable, bool bypass, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.INMOD_SET_SPATIALIZER;
            len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.INMOD_SET_SPATIALIZER;

            send_data[2] = (byte)(1 << iPair);

            // Bit 0 is set when not bypassed, which is the inverse of bypass. Bit 1 is set when
            // enabled.
            send_data[3] = (byte)(((bypass ? 0 : 1) & 1) + (((bEnable ? 1 : 0) & 1) << 1));

            // Left and right values are interleaved as 4-byte floats: delay L/R at 4 and 8, alpha
            // L/R at 12 and 16, and beta L/R at 20 and 24.
            byte[] delay_a = BitConverter.GetBytes((float)params_left.delay);
            System.Array.Copy(delay_a, 0, send_data, 4, delay_a.Length);
            byte[] delay_b = BitConverter.GetBytes((float)params_right.delay);
            System.Array.Copy(delay_b, 0, send_data, 8, delay_b.Length);
            byte[] alpha_a = BitConverter.GetBytes((float)params_left.alpha);
            System.Array.Copy(alpha_a, 0, send_data, 12, alpha_a.Length);
            byte[] alpha_b = BitConverter.GetBytes((float)params_right.alpha);
            System.Array.Copy(alpha_b, 0, send_data, 16, alpha_b.Length);
            byte[] beta_a = BitConverter.GetBytes((float)params_left.beta);
            System.Array.Copy(beta_a, 0, send_data, 20, beta_a.Length);
            byte[] beta_b = BitConverter.GetBytes((float)params_right.beta);
            System.Array.Copy(beta_b, 0, send_data, 24, beta_b.Length);

            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds the RACE set frame. Firmware older than AUDIO3D_RACEXO gets a 40-byte frame
        /// without the crossover flags and fields, which stay zero.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendRaceParams(ProtocolType protocol, uint rev, int iPair, RaceChannelParams param, bool bEnable, bool bypass, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.INMOD_SET_RACE;
            len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
            if (rev < CommonDef.GetFWRevChange(RevChange.AUDIO3D_RACEXO))
                len_send = 40;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.INMOD_SET_RACE;

            send_data[2] = (byte)(1 << iPair);

            // Byte 3 bits are: bit 0 not bypassed, bit 1 enabled, bit 2 head shadow, and, on newer
            // firmware, bit 3 crossover enable.
            send_data[3] = (byte)(((bypass ? 0 : 1) & 1));
            send_data[3] += (byte)(((bEnable ? 1 : 0) & 1) << 1);
            send_data[3] += (byte)(((param.bEnableHeadShadow ? 1 : 0) & 1) << 2);
            if (rev >= CommonDef.GetFWRevChange(RevChange.AUDIO3D_RACEXO))
            {
                send_data[3] += (byte)(((param.bEnableXo ? 1 : 0) & 1) << 3);
                // Bits 4 and 5 encode the crossover shape: HP is 0x10, LP is 0x20 and BP is 0x30.
                // Any other shape leaves both bits clear.
                if (param.xo.shape == FilterShape.LP)
                    send_data[3] += (byte)(0x20);
                else if (param.xo.shape == FilterShape.HP)
                    send_data[3] += (byte)(0x10);
                else if (param.xo.shape == FilterShape.BP)
                    send_data[3] += (byte)(0x30);
            }

            byte[] delay = BitConverter.GetBytes((float)param.delay);
            System.Array.Copy(delay, 0, send_data, 4, delay.Length);
            byte[] angle = BitConverter.GetBytes((float)param.angle);
            System.Array.Copy(angle, 0, send_data, 8, angle.Length);
            // Only attenuation and gain are converted from dB to linear, as 10^(dB/20). Delay,
            // angle, head radius and wet are sent as given.
            byte[] attenuation = BitConverter.GetBytes((float)(Math.Pow(10, param.attenuation / 20.0)));
            System.Array.Copy(attenuation, 0, send_data, 12, attenuation.Length);
            byte[] headradius = BitConverter.GetBytes((float)param.headradius);
            System.Array.Copy(headradius, 0, send_data, 16, headradius.Length);
            byte[] gain = BitConverter.GetBytes((float)(Math.Pow(10, param.gain / 20.0)));
            System.Array.Copy(gain, 0, send_data, 20, gain.Length);
            byte[] wet = BitConverter.GetBytes((float)param.wet);
            System.Array.Copy(wet, 0, send_data, 24, wet.Length);
            if (rev >= CommonDef.GetFWRevChange(RevChange.AUDIO3D_RACEXO))
            {
                // Each slope becomes slope / 6 - 1 in a nibble, with slope2 in the high nibble and
                // slope1 in the low one. For example, 12 gives 1 and 24 gives 3. A slope below 6
                // gives -1, which masks to 15.
                send_data[28] =  (byte)(((((int)param.xo.slope2 / 6) - 1) & 0x0F) << 4);
                send_data[28] += (byte)(((((int)param.xo.slope1 / 6) - 1) & 0x0F));
                byte[] freq1 = BitConverter.GetBytes((float)param.xo.freq1);
                System.Array.Copy(freq1, 0, send_data, 29, freq1.Length);
                byte[] freq2 = BitConverter.GetBytes((float)param.xo.freq2);
                System.Array.Copy(freq2, 0, send_data, 33, freq2.Length);
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds the upmixer set frame. It holds the same pair selector as the other 3D modules, a
        /// mode byte, float parameters for the surround, fixed, circular, geometry, center and
        /// random modes, and a packed byte at 24.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendUpmixerParams(ProtocolType protocol, int iPair, UpmixerChannelParams param, bool bEnable, bool bypass, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.INMOD_SET_UPMIXER;
            len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.INMOD_SET_UPMIXER;

            send_data[2] = (byte)(1 << iPair);

            // Byte 3 bits are: bit 0 not bypassed, bit 1 enabled, bit 2 surround enabled, bit 3
            // rear out of phase, and bits 4 to 7 the upmix type.
            send_data[3] = (byte)(((bypass ? 0 : 1) & 1));
            send_data[3] += (byte)(((bEnable ? 1 : 0) & 1) << 1);
            send_data[3] += (byte)(((param.surround.bEnable ? 1 : 0) & 1) << 2);
            send_data[3] += (byte)(((param.surround.bRearOutOfPhase ? 1 : 0) & 1) << 3);
            send_data[3] += (byte)(((int)(param.type) & 0x0F) << 4);

            // Surround gain and center gain are converted from dB to linear. The other floats are
            // sent as given.
            byte[] gain_rs = BitConverter.GetBytes((float)(Math.Pow(10, param.surround.gain / 20.0)));
            System.Array.Copy(gain_rs, 0, send_data, 4, 4);
            byte[] delay_rs = BitConverter.GetBytes((float)(param.surround.delay));
            System.Array.Copy(delay_rs, 0, send_data, 8, 4);
            byte[] freq_rs = BitConverter.GetBytes((float)(param.surround.freq));
            System.Array.Copy(freq_rs, 0, send_data, 12, 4);
            byte[] angle_fixed = BitConverter.GetBytes((float)(param.fixedupmix.angle));
            System.Array.Copy(angle_fixed, 0, send_data, 16, 4);
            byte[] speed_circ = BitConverter.GetBytes((float)(param.circular.speed));
            System.Array.Copy(speed_circ, 0, send_data, 20, 4);
            // Byte 24 is shared. Bit 0 is counter-clockwise, bits 1 to 3 hold the random position
            // code added below, and bits 6 and 7 hold the moving-signal selector.
            send_data[24] = (byte)(((param.circular.bCounterClockwise ? 1 : 0) & 1));
            send_data[24] += (byte)(((int)(param.moving_signal) & 0x03) << 6);

            // Maps a position count to a code one below its base-2 logarithm: 2 gives 0, 4 gives
            // 1, and so on up to 32, which gives 4. Any other count keeps the code 0, the same as
            // 2.
            byte num_pos_rand = 0;
            switch (param.random.numpos)
            {
                case 2 : num_pos_rand = 0; break;
                case 4 : num_pos_rand = 1; break;
                case 8 : num_pos_rand = 2; break;
                case 16 : num_pos_rand = 3; break;
                case 32 : num_pos_rand = 4; break;
            }
            send_data[24] += (byte)(num_pos_rand << 1);
            byte[] sw_geom = BitConverter.GetBytes((float)(param.geometry.width));
            System.Array.Copy(sw_geom, 0, send_data, 25, 4);
            byte[] sl_geom = BitConverter.GetBytes((float)(param.geometry.length));
            System.Array.Copy(sl_geom, 0, send_data, 29, 4);
            byte[] center_gain = BitConverter.GetBytes((float)(Math.Pow(10, param.center.gain / 20.0)));
            System.Array.Copy(center_gain, 0, send_data, 33, 4);
            byte[] lock_pos = BitConverter.GetBytes((float)(param.random.lockpos));
            System.Array.Copy(lock_pos, 0, send_data, 37, 4);
            // The geometry configuration is masked to 3 bits.
            send_data[41] = (byte)(((int)(param.geometry.config) & 0x07));

            return ErrorLog.Success;
        }

        /// <summary>
        /// From HLMSG on, the request uses the message-id layout with the id in bytes 2 to 5 and
        /// the page in byte 6. Older firmware gets a 2-byte Standard frame and a fixed reply
        /// length.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_GetBoardStatus(uint rev, int idMsg, int iPg, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = PayloadVerMan.wMsgID;
            len_send = LenSend.DEVICE_GET_BOARDCURRSTATUS;
            len_rcvd = LenRcvd.DEVICE_ACK_BOARDCURRSTATUS;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                msg_ver = PayloadVerMan.Standard;
                len_send = 2;
                len_rcvd = 242;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_GET_BOARDCURRSTATUS;
            if (rev >= CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                System.Array.Copy(BitConverter.GetBytes((int)idMsg), 0, send_data, 2, 4);        // id message
                // The page is truncated to its low 8 bits.
                send_data[6] = (byte)iPg;
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Header-only request, with no parameters.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_GetMasterParams(ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.MISC_GET_LIVEMASTERGAIN;
            len_rcvd = LenRcvd.MISC_ACK_LIVEMASTERGAIN;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.MISC_GET_LIVEMASTERGAIN;

            return ErrorLog.Success;
        }

        /// <summary>
        /// Header-only command. The reply length depends on the protocol.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendRemoveAllZones(ProtocolType protocol, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.ZONE_SEND_REMOVEALL;
            len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.ZONE_SEND_REMOVEALL;

            return ErrorLog.Success;
        }

        /// <summary>
        /// Builds the zone set frame. Depending on the flags, it adds a new zone, updates an
        /// existing one, or removes one.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_SendZoneParam(uint ID, bool bNew, bool bRemove, int lv, ZoneParams param, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.ZONE_SET_PARAMS;
            len_rcvd = LenRcvd.ZONE_SET_PARAMS;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.ZONE_SET_PARAMS;

            // The ID slot signals the operation: new zones put the ID at bytes 6 to 9, and
            // existing ones at bytes 2 to 5. The other slot stays zero.
            if (bNew)
                System.Array.Copy(BitConverter.GetBytes((int)ID), 0, send_data, 6, 4);
            else
                System.Array.Copy(BitConverter.GetBytes((int)ID), 0, send_data, 2, 4);

            // A removal sets only bit 7 of byte 11, and every parameter field stays zero.
            if (bRemove)
            {
                send_data[11] = 0x80;   // 1000 0000
            }
            else
            {
                // The gain is clamped to the range -96 to 0 dB and encoded in half-dB steps as 2 *
                // dB + 192. So 0 dB gives 192, -96 dB gives 0, and -10.5 dB gives 171. The cast
                // truncates fractions, so -10.3 dB (171.4) also gives 171.
                double dbf = param.data.zone_gain.gain;
                if (dbf > 0)
                    dbf = 0;
                if (dbf < -96)
                    dbf = -96;

                send_data[10] = (byte)((dbf * 2) + 192);
                send_data[11] = (byte)(param.data.bMute ? 1 : 0);       // mute flag
                send_data[11] += (byte)((param.data.bLinkLR ? 1 : 0) << 1);     // link LR flag

                // The label is cut to DSPNAME_MAXLEN characters, and each character keeps only its
                // low 8 bits. Slots the label does not fill stay zero.
                int ilen_name = Math.Min(CommonDef.DSPNAME_MAXLEN, param.label.Length);
                int i;
                for (i = 0; i < ilen_name; i++)
                    send_data[12 + i] = (byte)(param.label[i]);

                // label complete
                System.Array.Copy(BitConverter.GetBytes((int)(param.data.color)), 0, send_data, 24, 4);
                System.Array.Copy(BitConverter.GetBytes((short)(param.data.posx)), 0, send_data, 28, 2);
                System.Array.Copy(BitConverter.GetBytes((short)(param.data.posy)), 0, send_data, 30, 2);

                // stuff
                send_data[32] = (byte)(param.data.bCheckMic ? 1 : 0);     // check mic
                // Byte 32 holds seven flags, from check mic in bit 0 to use light in bit 6.
                send_data[32] += (byte)((param.data.bCheckNoisyEnv ? 1 : 0) << 1);   // check noisy env
                send_data[32] += (byte)((param.data.isMinimized ? 1 : 0) << 2);      // minimized
                send_data[32] += (byte)((param.data.bSrcMultiSel ? 1 : 0) << 3);      // src multisel enabled
                send_data[32] += (byte)((param.data.bSrcAutoSel ? 1 : 0) << 4);      // src autosel enabled
                send_data[32] += (byte)((param.data.bManualOutLvl ? 1 : 0) << 5);      // manual output level
                send_data[32] += (byte)((param.data.bUseLight ? 1 : 0) << 6);      // use light

                // Byte 33 is shared. In manual output mode it holds the negated output level, so
                // -20 is sent as 20. Otherwise it holds the mic threshold.
                if (param.data.bManualOutLvl)
                    send_data[33] = (byte)(-param.data.outLvl);   // no output effective
                else
                    send_data[33] = (byte)(param.data.thMic);    // noisy env threshold
                send_data[34] = (byte)(param.data.gainmax);   // max gain
                // Byte 35 holds the perceptual preset in its low nibble and the range in its high
                // nibble.
                send_data[35] = (byte)((int)(param.data.percept_preset) & 0x0F);   // perceptual filter preset
                send_data[35] += (byte)(((int)(param.data.percept_range) & 0x0F) << 4);    // perceptual filter      
                int imic = param.data.mic_idx;
                send_data[36] = (byte)(imic);    // mic source
                send_data[37] = (byte)((int)(param.data.percept_mode) & 0x0F);      // perceptual filter mode

                // Width and height are sent as 16-bit values at offsets 38 and 40.
                System.Array.Copy(BitConverter.GetBytes((short)(param.data.width)), 0, send_data, 38, 2);
                System.Array.Copy(BitConverter.GetBytes((short)(param.data.height)), 0, send_data, 40, 2);
                send_data[42] = (byte)(param.data.micLvl);    // mic lvl
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// From HLMSG on, the request uses the message-id layout: the id in bytes 2 to 5, first_idx
        /// as 16 bits in bytes 7 and 8, and the unmasked level in byte 9. Byte 6 is not written.
        /// Older firmware gets a 3-byte Standard frame with the level masked to 3 bits.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Create_GetZoneList(uint rev, int idMsg, int first_idx, int lv, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.ZONE_GET_IDLIST;
            len_rcvd = LenRcvd.ZONE_ACK_IDLIST;
            msg_ver = PayloadVerMan.wMsgID;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 3;
                len_rcvd = 0x82;
                msg_ver = PayloadVerMan.Standard;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.ZONE_GET_IDLIST;

            // This test mirrors the one above, which set the 3-byte length. Writing the new-layout
            // fields into that short buffer would throw.
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                send_data[2] = (byte)(lv & 0x07);
            }
            else
            {
                System.Array.Copy(BitConverter.GetBytes((int)idMsg), 0, send_data, 2, 4);        // id message
                System.Array.Copy(BitConverter.GetBytes((short)first_idx), 0, send_data, 7, 2);      // first_idx
                send_data[9] = (byte)lv;
            }

            return ErrorLog.Success;
        }
    }
}
