/*
 * Builds outgoing command frames as byte arrays for input and output pin settings, labels, mutes,
 * codec data, output routing, hardware limiters and amplifier settings. Each static method chooses
 * a frame length from the firmware revision `rev` by comparing it with `GetFWRevChange`
 * thresholds, allocates a fresh zeroed `send_data`, puts an opcode in byte 0 and packs fields at
 * offsets that depend on that revision. It also sets `len_rcvd` to the acknowledge length for the
 * protocol, and some methods set `msg_ver`: `Standard` for older layouts, `wMsgID` for layouts
 * that carry a message ID. The methods share no state, and each one returns `ErrorLog.Success` at
 * its end.
 */
using System;
using System.Linq;
using System.Text;

using XF_CoreCommon;
using XF_CoreShared;
using XF_DSPComponent;

namespace RenmeRel.Messages
{
    public partial class MsgFactory    // simple messages, unrelated with current configuration
    {
        /// <summary>
        /// Builds the init-sync frame. Byte 1 packs the current live index in bits 0-2 and one
        /// "unused" flag per live entry 1 to 5 in bits 3-7, so `bLiveUsed` needs at least six
        /// entries, and entry 0 is not read.
        /// </summary>
        static public ErrorLog Create_InitSync(ProtocolType protocol, uint rev, bool[] bLiveUsed, int curr_live, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.MISC_SEND_INITSYNC;
            // A high-level protocol link acknowledges with a longer reply, so the expected receive
            // length follows the protocol type. The other methods in this class use the same rule.
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel)? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.MISC_SEND_INITSYNC;

            // Firmware older than the `MASTERGAIN` change gets a fixed opcode byte in place of the
            // enum opcode written just above.
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MASTERGAIN))
            {
                send_data[0] = 0xE6;       // software used before new protocol
            }

            // Example: `curr_live` = 2 with only live entry 2 unused gives `0x02 + (1 << 4) =
            // 0x12`. The `+=` below behaves as a bitwise OR, because the bits never overlap.
            send_data[1] = (byte)(curr_live & 0x07);
            for (int i = 1; i < 6; i++)      // use flag : 1byte [x x A5 A4 A3 A2 A1 x]
            {
                send_data[1] += (byte)(((bLiveUsed[i] ? 0 : 1) & 0x01) << (3 + (i - 1)));        // 1==unused
            }

            return WCommon.ErrorLog.Success;			// success
        }

        /// <summary>
        /// Builds an input pin frame. The frame has 2, 3 or 33 bytes on older firmware and the full
        /// high-level length otherwise. Each older field is written only from the revision at which
        /// the frame grows to hold it.
        /// </summary>
        static public ErrorLog Create_SendInputPinSettings(ProtocolType protocol, uint rev, int idMsg, int lv, int ch, int iCh, PinInInfo pinin, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            len_send = WCommon.LenSend.PININ_SET_DATA;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SOURCESnMORE))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 2;
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MATRIX_MOD))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 3;
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 33;
            }

            // The fresh array starts zeroed, so bytes that are never written reach the device as
            // 0.
            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.PININ_SET_DATA;

            // Legacy byte 1 holds `iCh` in bits 0-3, enable in bit 4, mute in bit 5 and, from
            // `CHANNELSOLO_ONDSP`, solo in bit 6. Example: `iCh` = 3 with the pin enabled and not
            // muted gives `0x13`.
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                //// iCh : 0-15
                send_data[1] = (byte)((((pinin.mute ? 1 : 0) & 1) << 5) + (((pinin.enable ? 1 : 0) & 1) << 4) + ((iCh) & 0x0F));
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.CHANNELSOLO_ONDSP))
                {
                    send_data[1] += (byte)(((pinin.solo?1:0) & 1) << 6);
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SOURCESnMORE))
                {
                    // Byte 2 exists only from `SOURCESnMORE`, which is also the revision at which
                    // the length grows to 3.
                    send_data[2] = (byte)(pinin.source_idx & 0x3F);
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MATRIX_MOD))
                {
                    send_data[3] = (byte)((((int)pinin.source_side) & 0x3F));
                }
            }
            else
            {
                // High-level layout: the message ID goes in bytes 2-5 and the 16-bit channel in
                // bytes 7-8, each in `BitConverter` host byte order. Flags go in byte 13 at the
                // same bit positions as the legacy byte 1, the source side goes in byte 15 and the
                // 16-bit source index in bytes 16-17.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);

                send_data[13] = (byte)(((pinin.enable ? 1 : 0) & 1) << 4);
                send_data[13] += (byte)(((pinin.mute ? 1 : 0) & 1) << 5);
                send_data[13] += (byte)(((pinin.solo ? 1 : 0) & 1) << 6);
                // for input, there can be no direct input
                send_data[15] = (byte)(((int)pinin.source_side) & 0x3F);
                Array.Copy(BitConverter.GetBytes((short)pinin.source_idx), 0, send_data, 16, 2);
            }
            return WCommon.ErrorLog.Success;			// success
        }

        /// <summary>
        /// Builds a label frame. `direction` 0 selects the input opcode and any other value the
        /// output opcode. Byte 1 keeps only the low 4 bits of `ch`.
        /// </summary>
        static public ErrorLog Create_SendPinLabel(ProtocolType protocol, int direction, int lv, int ch, char[] name, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.PININ_SET_LABEL;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            if (direction == 0)
            {
                send_data[0] = (byte)WCommon.DevOpcode.PININ_SET_LABEL;
            }
            else
            {
                send_data[0] = (byte)WCommon.DevOpcode.PINOUT_SET_LABEL;
            }
            send_data[1] = (byte)(ch & 0x0F);

            // The name is cut to `DSPNAME_MAXLEN` characters and written from byte 2. Each char is
            // cast to a byte, so only its low 8 bits are kept. A shorter name leaves the remaining
            // bytes at zero.
            int len_m = Math.Min(WCommon.CommonDef.DSPNAME_MAXLEN, name.Length);
            for (int i = 0; i < len_m; i++)
            {
                send_data[2 + i] = (byte)(name[i]);
            }
            return WCommon.ErrorLog.Success;			// success
        }

        /// <summary>
        /// Sets every pin in one direction to the same mute state. The frame is a secondary
        /// message: byte 0 holds `SECONDARY_MSG_SET` and byte 1 holds the actual pin mute opcode.
        /// </summary>
        static public ErrorLog Create_SendAllPinMute(ProtocolType protocol, uint rev, int idMsg, int iPg, int direction, bool bMute, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            if (direction == 0)
            {
                len_send = WCommon.LenSend.PININ_SET_MUTE;
            }
            else
            {
                len_send = WCommon.LenSend.PINOUT_SET_MUTE;
            }
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            // Older firmware takes a fixed 6-byte frame, that is, the two opcode bytes followed by
            // a 4-byte mute mask.
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 6;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            if (direction == 0)
            {
                send_data[1] = (byte)WCommon.DevOpcode.PININ_SET_MUTE;
            }
            else
            {
                send_data[1] = (byte)WCommon.DevOpcode.PINOUT_SET_MUTE;
            }

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                // Filling all four mask bytes with `0xFF` or `0x00` mutes or unmutes up to 32 pins
                // at once.
                for (int i = 0; i < 4; i++)
                {
                    send_data[2 + i] = (byte)(bMute ? 0xFF : 0x00);
                }
            }
            else
            {
                // The high-level layout puts the message ID in bytes 2-5 and the page in byte 6,
                // and moves the 4-byte mask to bytes 13-16.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                send_data[6] = (byte)iPg;
                for (int i = 0; i < 4; i++)
                {
                    send_data[13 + i] = (byte)(bMute ? 0xFF : 0x00);
                }
            }
            return WCommon.ErrorLog.Success;			// success
        }

        /// <summary>
        /// Same frame as `Create_SendAllPinMute`, but the mask is built bit by bit from `bMute`. At
        /// most the first 32 entries are used, and entries beyond that are ignored.
        /// </summary>
        static public ErrorLog Create_SendPinMute(ProtocolType protocol, uint rev, int idMsg, int iPg, int direction, bool[] bMute, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            if (direction == 0)
            {
                len_send = WCommon.LenSend.PININ_SET_MUTE;
            }
            else
            {
                len_send = WCommon.LenSend.PINOUT_SET_MUTE;
            }
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 6;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.SECONDARY_MSG_SET;
            if (direction == 0)
            {
                send_data[1] = (byte)WCommon.DevOpcode.PININ_SET_MUTE;
            }
            else
            {
                send_data[1] = (byte)WCommon.DevOpcode.PINOUT_SET_MUTE;
            }

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                for (int i = 0; i < Math.Min(bMute.Length, 32); i++)
                {
                    // Each `NUMCHDSP_MAX` entries fill one mask byte. With `NUMCHDSP_MAX` of 8,
                    // entry 10 sets bit 2 of the second mask byte. The `+=` works as an OR because
                    // each bit is added at most once to a zeroed byte.
                    int id_send = i / WCommon.CommonDef.NUMCHDSP_MAX;
                    int id_ind = i % WCommon.CommonDef.NUMCHDSP_MAX;
                    //  mute individual
                    if (bMute[i])
                    {
                        send_data[2 + id_send] += (byte)(0x01 << id_ind);
                    }
                }
            }
            else
            {
                // Same bit packing as the legacy branch, after the message ID (bytes 2-5) and the
                // page (byte 6), with the mask starting at byte 13.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                send_data[6] = (byte)iPg;
                for (int i = 0; i < Math.Min(bMute.Length, 32); i++)
                {
                    int id_send = i / WCommon.CommonDef.NUMCHDSP_MAX;
                    int id_ind = i % WCommon.CommonDef.NUMCHDSP_MAX;
                    //  mute individual
                    if (bMute[i])
                    {
                        send_data[13 + id_send] += (byte)(0x01 << id_ind);
                    }
                }
            }
            return WCommon.ErrorLog.Success;			// success
        }

        /// <summary>
        /// Builds an input codec frame. Byte 1 holds the channel in bits 0-3 and the line boost,
        /// phantom, phantom reduction and optical SPDIF flags in bits 4-7. Before `CODEC_BALUNBAL`
        /// the frame is 10 bytes long and has no balanced byte.
        /// </summary>
        static public ErrorLog Create_SendInputCodecData(ProtocolType protocol, uint rev, int lv, int ch, CodecInInfo info, bool bGainUMVolt, bool bPhGainUMVolt, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.PININ_SET_CODECDATA;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.CODEC_BALUNBAL))
            {
                len_send = 10;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.PININ_SET_CODECDATA;

            send_data[1] = (byte)(ch & 0x0F);
            send_data[1] += (byte)(((info.bLineBoost ? 1 : 0) & 1) << 4);
            send_data[1] += (byte)(((info.bPhantom ? 1 : 0) & 1) << 5);
            send_data[1] += (byte)(((info.bPhReduction ? 1 : 0) & 1) << 6);
            send_data[1] += (byte)(((info.bSPDIFtoslink ? 1 : 0) & 1) << 7);

            float gain = (float)info.gain;		// 0.1dB unit
            // When the matching flag is false, the gain is turned from decibels into a linear
            // ratio with `10^(g/20)`: 20 gives 10.0 and 0 gives 1.0. When the flag is true, the
            // value is sent unchanged.
            if (bGainUMVolt == false)
            {
                gain = (float)Math.Pow(10, gain / 20.0);
            }
            // Main gain goes in bytes 2-5 and phantom gain in bytes 6-9, each as a 4-byte float.
            Array.Copy(BitConverter.GetBytes(gain), 0, send_data, 2, 4);

            gain = (float)info.phGain;		// 0.1dB unit
            if (bPhGainUMVolt == false)
            {
                gain = (float)Math.Pow(10, gain / 20.0);
            }
            Array.Copy(BitConverter.GetBytes(gain), 0, send_data, 6, 4);

            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.CODEC_BALUNBAL))
            {
                send_data[10] = (byte)(((info.bBalanced ? 1 : 0) & 1));
            }
            return WCommon.ErrorLog.Success;			// success
        }

        /// <summary>
        /// Builds the output module routing frame for one page of `NUMCHDSP_MAX` outputs. For each
        /// output it looks up which band and channel of `map` drives it, and it sets connection and
        /// mute bits.
        /// </summary>
        static public ErrorLog Create_SendOutModuleSettings(ProtocolType protocol, uint rev, XoverMap[] map, bool[] mute, int iPg, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.OUTMOD_SET_CONFIG;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
            {
                len_send = 11;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.OUTMOD_SET_CONFIG;

            //  individual settings , mute and bandNxch
            for (int i = 0; i < WCommon.CommonDef.NUMCHDSP_MAX; i++)
            {
                // The "not connected" defaults depend on the revision. The checks run in sequence,
                // so a later matching check overrides an earlier one. Only firmware at `HLMSG` or
                // later keeps `0xFF`.
                bool bFound = false;
                byte aux_out = (byte)0xff;
                byte aux_in = (byte)0xff;
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
                {
                    aux_out = (byte)0x0F;
                    aux_in = (byte)0x0F;
                }
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._32CHANNEL))
                {
                    aux_out = (byte)0x3F;   // no direct channel connection
                    aux_in = (byte)0x3F;
                }
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
                {
                    aux_out = (byte)0x3F;   // no direct channel connection
                    aux_in = (byte)0x3F;
                }

                // Output `i` on page `iPg` matches the global index `i + iPg * NUMCHDSP_MAX`. The
                // search runs band by band, then channel by channel, and the first match wins.
                // Every band must have at least as many `band_outch` entries as `map[0]`. An empty
                // `map` leaves all outputs unconnected.
                for (int iband = 0; iband < map.Length; iband++)
                {
                    for (int iCh = 0; iCh < map[0].band_outch.Length; iCh++)
                    {
                        if (map[iband].band_outch[iCh] == (i + iPg * WCommon.CommonDef.NUMCHDSP_MAX))
                        {
                            aux_out = (byte)iband;
                            aux_in = (byte)iCh;
                            bFound = true;
                            break;
                        }
                    }
                    if (bFound)
                    {
                        break;
                    }
                }
                //  connection
                send_data[1] += (byte)(((bFound ? 1 : 0) & 1) << i);
                //  mute
                send_data[2] += (byte)(((mute[i] ? 1 : 0) & 1) << i);
                //  id ch : aux_out & aux_in values. (they represent
                //  either directchannel, either bandNxci, depending on FW rev)
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
                {
                    // Before `_16CHANNEL`, one byte per output holds the band in its low nibble
                    // and the channel in its high nibble.
                    send_data[3 + i] = (byte)(aux_out & 0x0F);
                    send_data[3 + i] += (byte)((aux_in & 0x0F) << 4);
                }
                else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
                {
                    // Up to `HLMSG`, the band and channel go in separate bytes masked to 6 bits.
                    // After that they are written whole, so the `0xFF` default survives.
                    send_data[3 + i] = (byte)(aux_out & 0x3F);
                    send_data[11 + i] = (byte)(aux_in & 0x3F);
                }
                else
                {
                    send_data[3 + i] = (byte)(aux_out);
                    send_data[11 + i] = (byte)(aux_in);
                }
            }
            return WCommon.ErrorLog.Success;			// success
        }


        /// <summary>
        /// Builds an output pin frame. It is 7 bytes before `MATRIX_MOD`, 41 bytes before `HLMSG`,
        /// and the full high-level length from then on.
        /// </summary>
        static public ErrorLog Create_SendOutputPinSettings(ProtocolType protocol, uint rev, int idMsg, int lv, int iCh, int ch, PinOutInfo pinout, PinAmpliConfig ampli_info, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = WCommon.LenSend.PINOUT_SET_DATA;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MATRIX_MOD))
            {
                len_send = 7;
                msg_ver = WCommon.PayloadVerMan.Standard;
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                len_send = 41;
                msg_ver = WCommon.PayloadVerMan.Standard;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.PINOUT_SET_DATA;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                // Before `MATRIX_MOD` the frame always names an output module. If `outmod` is -1,
                // the pin's own channel is used instead and `enable` is cleared, so the pin is
                // sent disabled.
                int assigned_iCh = pinout.outmod;
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MATRIX_MOD))
                {
                    if (assigned_iCh == -1)
                    {
                        assigned_iCh = (ch);
                        pinout.enable = false;
                    }
                }


                ////  pinout : 0-15
                send_data[1] = (byte)((((pinout.ampl.bLimiterEnable ? 1 : 0) & 1) << 5) + (((pinout.enable ? 1 : 0) & 1) << 4) + ((iCh) & 0x0F));


                // Byte 2 holds the assigned module in 4 bits before `_16CHANNEL` and in 6 bits
                // from then on. This frees bits 4 and 6 for the amplifier enable flag placed
                // below.
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
                {
                    send_data[2] = (byte)((assigned_iCh) & 0x0F);
                }
                else
                {
                    send_data[2] = (byte)((assigned_iCh) & 0x3F);
                }

                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.AMPLIENABLE_osLV))
                {
                    // Before `AMPLIENABLE_osLV`, the amplifier power-mute and power-down flags
                    // ride in bits 6 and 7 of byte 1.
                    send_data[1] += (byte)((((ampli_info.powerdown ? 1 : 0) & 1) << 7) + (((ampli_info.powermute ? 1 : 0) & 1) << 6));
                    if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange._16CHANNEL))
                    {
                        send_data[2] += (byte)(((ampli_info.enable ? 1 : 0) & 1) << 4);
                    }
                    else
                    {
                        send_data[2] += (byte)(((ampli_info.enable ? 1 : 0) & 1) << 6);
                    }
                }
                if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MOVEGAINAMPLI))
                {
                    // Before `MOVEGAINAMPLI`, the amplifier gain is sent here in bytes 3-6 as a
                    // linear float converted from decibels.
                    Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, ampli_info.gain / 20.0)), 0, send_data, 3, 4);
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MATRIX_MOD))
                {
                    // From `MATRIX_MOD`, mute takes bit 7 of byte 2 and solo takes bit 0 of byte
                    // 3.
                    send_data[2] += (byte)(((pinout.mute ? 1 : 0) & 1) << 7);
                    send_data[3] += (byte)((pinout.solo ? 1 : 0) & 1);
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PIN_PASSTHROUGH))
                {
                    // Passthrough uses bit 1 as a "present" flag and puts the index from bit 2
                    // upward. `pt_index` 5 adds `(5 << 2) + 2 = 0x16`. A negative index adds
                    // `0xFC`, which sets bits 2-7 and leaves the flag clear.
                    if (pinout.pt_index >= 0)
                    {
                        send_data[3] += (byte)((pinout.pt_index << 2) + 0x02);
                    }
                    else
                    {
                        send_data[3] += (byte)0xFC;
                    }
                }


            }
            else
            {
                // High-level layout: message ID in bytes 2-5 and channel in bytes 7-8. Flags go in
                // byte 13: solo in bit 0, passthrough present in bit 1, enable in bit 4, limiter
                // in bit 5 and mute in bit 7.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);

                send_data[13] = (byte)(((pinout.ampl.bLimiterEnable ? 1 : 0) << 5) + ((pinout.enable ? 1 : 0) << 4));
                send_data[13] += (byte)(((pinout.mute ? 1 : 0) << 7));
                send_data[13] += (byte)(pinout.solo ? 1 : 0);
                send_data[13] += (byte)(((pinout.pt_index < 0) ? 0 : 1) << 1);

                // The module and the passthrough index are sent as 16-bit values, so -1 becomes
                // `0xFFFF`.
                Array.Copy(BitConverter.GetBytes((short)pinout.outmod), 0, send_data, 14, 2);
                Array.Copy(BitConverter.GetBytes((short)pinout.pt_index), 0, send_data, 16, 2);
            }
            return WCommon.ErrorLog.Success;			// success
        }

        /// <summary>
        /// Builds an output codec frame. Byte 1 holds the channel in bits 0-3, optical SPDIF in bit
        /// 4 and, from `CODEC_BALUNBAL`, balanced in bit 7.
        /// </summary>
        static public ErrorLog Create_SendOutputCodecData(ProtocolType protocol, uint rev, int lv, int ch, CodecOutInfo info, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = WCommon.LenSend.PINOUT_SET_CODECDATA;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.PINOUT_SET_CODECDATA;

            send_data[1] = (byte)(ch & 0x0F);
            send_data[1] += (byte)(((info.bSPDIFtoslink ? 1 : 0) & 1) << 4);
            if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.CODEC_BALUNBAL))
            {
                send_data[1] += (byte)(((info.bBalanced ? 1 : 0) & 1) << 7);
            }

            // Unlike the input frame, the gain is always converted from decibels to a linear ratio
            // before it is written to bytes 2-5.
            float gain = (float)Math.Pow(10, info.gain / 20.0);		// 0.1dB unit
            Array.Copy(BitConverter.GetBytes(gain), 0, send_data, 2, 4);

            return WCommon.ErrorLog.Success;			// success
        }

        /// <summary>
        /// Builds a hardware limiter frame. It is 14 bytes before `ATTACKTIME`, 18 bytes before
        /// `RMSTH_inHWLIM`, and the full length from then on.
        /// </summary>
        static public ErrorLog Create_SendOutputHWLimiter(ProtocolType protocol, uint rev, int idMsg, int ch, LimiterChannelParams param, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            len_send = WCommon.LenSend.PINOUT_SET_LIMITERHW;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ATTACKTIME))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 14;
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.RMSTH_inHWLIM))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;
                len_send = 18;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.PINOUT_SET_LIMITERHW;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.RMSTH_inHWLIM))
            {
                // we don't care about the wMsgID : there is 1 message in the queue
                // so we assume we have the good settings in the good version
                // so ch represent a pin (not a queue ID)
                int selected_ch = ch % WCommon.CommonDef.NUMCHDSP_MAX;

                // Legacy layout: the pin sits in 4 bits of byte 1, followed by 4-byte floats for
                // peak threshold, release time and lookahead at bytes 2, 6 and 10. The attack time
                // at byte 14 appears only from `ATTACKTIME`, the same revision at which the frame
                // grows to 18.
                send_data[1] = (byte)(((int)(selected_ch)) & 0x0F);
                Array.Copy(BitConverter.GetBytes((float)param.thPeak), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((float)param.release_time), 0, send_data, 6, 4);
                Array.Copy(BitConverter.GetBytes((float)param.lookahead_time), 0, send_data, 10, 4);
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.ATTACKTIME))
                {
                    Array.Copy(BitConverter.GetBytes((float)param.attack_time), 0, send_data, 14, 4);
                }
            }
            else
            {
                // The high-level layout adds the message ID and the 16-bit channel, then five
                // floats at bytes 13, 17, 21, 25 and 29. The last of these is the RMS threshold,
                // which the legacy layout never sends.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);

                Array.Copy(BitConverter.GetBytes((float)param.thPeak), 0, send_data, 13, 4);
                Array.Copy(BitConverter.GetBytes((float)param.release_time), 0, send_data, 17, 4);
                Array.Copy(BitConverter.GetBytes((float)param.lookahead_time), 0, send_data, 21, 4);
                Array.Copy(BitConverter.GetBytes((float)param.attack_time), 0, send_data, 25, 4);
                Array.Copy(BitConverter.GetBytes((float)param.thRMS), 0, send_data, 29, 4);
            }
            return WCommon.ErrorLog.Success;			// success
        }

        /// <summary>
        /// Builds an amplifier configuration frame. It is 6, 10 or 21 bytes on older firmware, and
        /// each field is added only from the revision that widens the frame enough to hold it.
        /// Before `HLMSG`, `msg_ver` is switched to `Standard` inside the legacy branch.
        /// </summary>
        static public ErrorLog Create_SendPinAmpliConfig(ProtocolType protocol, uint rev, int idMsg, bool bOnlyRT, bool bUnderTest, int ch, int iCh, PinAmpliConfig param, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = WCommon.PayloadVerMan.wMsgID;
            len_send = WCommon.LenSend.PINOUT_SET_AMPLICONFIG;
            len_rcvd = (protocol == WCommon.ProtocolTypeMan.HighLevel) ? WCommon.LenRcvd.MISC_SEND_ACKOK_HL : WCommon.LenRcvd.MISC_SEND_ACKOK;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.AMPLAVAILABLELIST))
            {
                len_send = 6;
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.NEW_AMPLIMANAGER))
            {
                len_send = 10;
            }
            else if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                len_send = 21;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)WCommon.DevOpcode.PINOUT_SET_AMPLICONFIG;

            if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HLMSG))
            {
                msg_ver = WCommon.PayloadVerMan.Standard;


                //// iCh : 0-15
                send_data[1] = (byte)((iCh + 0) & 0x0F);

                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.GENERATE_SWEEP))
                {
                    send_data[1] += (byte)((bOnlyRT) ? (0x80) : 0);
                    send_data[1] += (byte)((bUnderTest) ? (0x20) : 0);
                }

                // The gain is sent as a linear float (`10^(dB/20)`) in bytes 2-5, and the maximum
                // voltage as a float in bytes 6-9.
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, param.gain / 20.0)), 0, send_data, 2, 4);
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.AMPLAVAILABLELIST))
                {
                    Array.Copy(BitConverter.GetBytes((float)param.maxvolt), 0, send_data, 6, 4);
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.NEW_AMPLIMANAGER))
                {
                    send_data[10] = (byte)param.mode;
                    send_data[11] = (byte)param.resistance;
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.AMPLIENABLE_osLV))
                {
                    // Byte 13 packs power-down in bit 2, enable in bit 1 and power-mute in bit 0.
                    send_data[13] += (byte)((((param.powerdown ? 1 : 0) << 2) & 0x04) + (((param.enable ? 1 : 0) << 1) & 0x02) + ((param.powermute ? 1 : 0) & 0x01));
                }
                if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.AMPLI_InIMPEDENCE))
                {
                    // The impedance is sent in tenths as a 16-bit value. Adding 0.5 before the
                    // cast rounds positive values: 3.26 gives 33.1, which is sent as 33, and 4.0
                    // is sent as 40.
                    Array.Copy(BitConverter.GetBytes((short)(0.5 + param.impedance * 10)), 0, send_data, 14, 2);
                }
            }
            else
            {
                // The high-level layout shifts the same fields: the flags go to byte 12, the gain
                // to bytes 14-17, the maximum voltage to bytes 18-21, the mode and resistance to
                // bytes 22-23, the power flags to byte 24 and the impedance to bytes 25-26.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((short)ch), 0, send_data, 7, 2);
                send_data[12] += (byte)((bOnlyRT) ? (0x80) : 0);
                send_data[12] += (byte)((bUnderTest) ? (0x20) : 0);
                Array.Copy(BitConverter.GetBytes((float)Math.Pow(10, param.gain / 20.0)), 0, send_data, 14, 4);
                Array.Copy(BitConverter.GetBytes((float)param.maxvolt), 0, send_data, 18, 4);
                send_data[22] = (byte)param.mode;
                send_data[23] = (byte)param.resistance;
                send_data[24] += (byte)((((param.powerdown ? 1 : 0) << 2) & 0x04) + (((param.enable ? 1 : 0) << 1) & 0x02) + ((param.powermute ? 1 : 0) & 0x01));

                Array.Copy(BitConverter.GetBytes((short)(0.5 + param.impedance * 10)), 0, send_data, 25, 2);
            }
            return WCommon.ErrorLog.Success;			// success
        }

     };

}
