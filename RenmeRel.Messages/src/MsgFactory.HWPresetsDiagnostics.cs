/*
 * Builds the request frames sent to a device for hardware presets, external-module data,
 * connection flags and self-tests. Each Create_ method sets the send and expected-reply lengths
 * through its ref parameters, allocates send_data at the send length, writes the opcode bytes and
 * then packs the arguments at fixed offsets. Several methods compare the firmware revision rev
 * with CommonDef.GetFWRevChange thresholds to choose an older or newer frame layout, and some also
 * report the payload version. The lengths must be set before send_data is allocated, and every
 * method that returns gives ErrorLog.Success. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_CoreShared;

namespace RenmeRel.Messages
{
    public partial class MsgFactory
    {
        /// <summary>
        /// Before the HLMSG revision the frame is 3 bytes: two opcodes and the channel, with a
        /// fixed 242-byte reply and the Standard payload version. From HLMSG on, it carries idMsg
        /// in bytes 2..5, the page in byte 6 and the channel as Int16 in bytes 7..8.
        /// </summary>
        public static ErrorLog Create_GetInModuleExternalChange(UInt32 rev, int idMsg, int iPg, int ch, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.EXTSERVER_GET_INMODDATA;
            len_rcvd = LenRcvd.EXTSERVER_ACK_INMODDATA;
            msg_ver = PayloadVerMan.wMsgID;
            // The same revision test is repeated below, so the bytes written always match the
            // length chosen here.
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 3;
                len_rcvd = 242;
                msg_ver = PayloadVerMan.Standard;
            }
            // The new array is zero-filled, so any byte that is not written goes out as 0.
            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.EXTSERVER_GET_INMODDATA;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                // Only the low 6 bits of the channel are kept, so 70 becomes 70 & 63 = 6.
                send_data[2] = (byte)(ch & 63);
            }
            else
            {
                // BitConverter writes the 4 bytes of the int in the machine's byte order.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                send_data[6] = (byte)iPg;
                // The cast to Int16 keeps only the low 16 bits, so channel 70000 is sent as 4464.
                Array.Copy(BitConverter.GetBytes((Int16)ch), 0, send_data, 7, 2);
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Same layouts as the input-module request but with no page argument, so in the newer
        /// layout byte 6 stays 0.
        /// </summary>
        public static ErrorLog Create_GetOutModuleExternalChange(UInt32 rev, int idMsg, int ch, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = PayloadVerMan.wMsgID;
            len_send = LenSend.EXTSERVER_GET_OUTMODDATA;
            len_rcvd = LenRcvd.EXTSERVER_ACK_OUTMODDATA;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                msg_ver = PayloadVerMan.Standard;
                len_send = 3;
                len_rcvd = 242;
            }
            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.EXTSERVER_GET_OUTMODDATA;
            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                send_data[2] = (byte)(ch & 63);
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((Int16)ch), 0, send_data, 7, 2);
            }

            return ErrorLog.Success;
        }


        /// <summary>
        /// The reply length depends only on the protocol, with a separate acknowledge size for
        /// HighLevel. Byte 2 is 1 to enable and 0 to disable.
        /// </summary>
        public static ErrorLog Create_SendEnableCustomDeviceConf(ProtocolType protocol, bool bEnable, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_CUSTOMDEFCONF;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK);

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_CUSTOMDEFCONF;

            if (bEnable)
                send_data[2] = (byte)1;
            else
                send_data[2] = (byte)0;

            return ErrorLog.Success;

        }

        /// <summary>
        /// pos must hold at least 8 entries, which go to bytes 2..9 with each cast keeping its low
        /// 8 bits.
        /// </summary>
        public static ErrorLog Create_SendCurrSelHWPreset(ProtocolType protocol, int[] pos, bool bTmpLoad,bool bOnlyUnmemData,ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.PRESETHW_SET_CURRSEL;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK);

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.PRESETHW_SET_CURRSEL;
            for (int i = 0; i < 8; i++)
            {
                send_data[2 + i] = (byte)pos[i];
            }

            // Byte 10 holds flags: bit 0 is set for a permanent load and cleared for a temporary
            // one. Bit 1 (+2) is set for unmemorised-data-only. For example, bTmpLoad false with
            // bOnlyUnmemData true gives 1 + 2 = 3.
            if (!bTmpLoad)
                send_data[10] = 1;
            else
                send_data[10] = 0;

            if (bOnlyUnmemData)
                send_data[10] += 2;
            return ErrorLog.Success;
        }

        /// <summary>
        /// Header-only request: just the two opcode bytes, with the reply length taken from
        /// LenRcvd.
        /// </summary>
        public static ErrorLog Create_GetCurrSelHWPreset(ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.PRESETHW_GET_CURRSEL;
            len_rcvd = LenRcvd.PRESETHW_ACK_CURRSEL;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.PRESETHW_GET_CURRSEL;

            return ErrorLog.Success;
        }

        /// <summary>
        /// Header-only request like the current-selection query, differing only in its opcode and
        /// lengths.
        /// </summary>
        public static ErrorLog Create_GetBlockInfoHWPreset(ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.PRESETHW_GET_BLOCKINFO;
            len_rcvd = LenRcvd.PRESETHW_ACK_BLOCKINFO;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.PRESETHW_GET_BLOCKINFO;

            return ErrorLog.Success;
        }

        /// <summary>
        /// pos fills bytes 2..9. Then six 4-byte bitmasks, one bit per channel for 32 channels,
        /// start at bytes 10, 14, 18, 22, 26 and 30. Before the XOVER_HWPRESET revision the frame
        /// is cut to 33 bytes, and the crossover mask at 30..33 is then never written.
        /// </summary>
        public static ErrorLog Create_SendSaveHWPreset(ProtocolType protocol, uint rev, int[] pos, bool[] vch_fir, bool[] vch_eqin, bool[] vch_eqout1, bool[] vch_delayout, bool[] vch_gainin, bool[] vch_xover,ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.PRESETHW_SAVE_CURRDATA;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK);
            if (rev < CommonDef.GetFWRevChange(RevChange.XOVER_HWPRESET))
            {
                len_send = 33;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.PRESETHW_SAVE_CURRDATA;
            for (int i = 0; i < 8; i++)
            {
                send_data[2 + i] = (byte)pos[i];
            }

            // Channel i goes to byte base + i/8 at bit i%8. For example, channel 11 gives k = 1
            // and j = 3, so 8 is added to byte base+1. Each bit is added only once to a zeroed
            // byte, so += acts as OR here. A null or shorter array leaves the remaining bits at 0.
            for (int i = 0; i < 32; i++)
            {
                int k = i / 8;
                int j = i % 8;

                if ((vch_fir != null) && (i < vch_fir.Length))
                {
                    send_data[10 + k] += (byte)((vch_fir[i] ? 1 : 0) << j);
                }

                if ((vch_eqin != null) && (i < vch_eqin.Length))
                {
                    send_data[14 + k] += (byte)((vch_eqin[i] ? 1 : 0) << j);
                }

                if ((vch_eqout1 != null) && (i < vch_eqout1.Length))
                {
                    send_data[18 + k] += (byte)((vch_eqout1[i] ? 1 : 0) << j);
                }

                if ((vch_delayout != null) && (i < vch_delayout.Length))
                {
                    send_data[22 + k] += (byte)((vch_delayout[i] ? 1 : 0) << j);
                }

                // The gain-input mask is written only for firmware at or above GAININ_HWPRESET.
                // Below that, bytes 26..29 stay zero whatever vch_gainin holds.
                if (rev >= CommonDef.GetFWRevChange(RevChange.GAININ_HWPRESET))
                {
                    if ((vch_gainin != null) && (i < vch_gainin.Length))
                    {
                        send_data[26 + k] += (byte)((vch_gainin[i] ? 1 : 0) << j);
                    }
                }

                if (rev >= CommonDef.GetFWRevChange(RevChange.XOVER_HWPRESET))
                {
                    if ((vch_xover != null) && (i < vch_xover.Length))
                    {
                        send_data[30 + k] += (byte)((vch_xover[i] ? 1 : 0) << j);
                    }
                }
            }
            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 2 bit 0 requests the external disconnect. Bit 1 (+2) asks for sync, but only from
        /// the ENDSYNCMSG revision; for older firmware bSetSync is ignored.
        /// </summary>
        public static ErrorLog Create_SendConnectionFlag(ProtocolType protocol, uint rev, bool bDisconnectExt, bool bSetSync, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.MISC_SEND_CONNFLAG;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK);

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.MISC_SEND_CONNFLAG;

            if (bDisconnectExt)
                send_data[2] = 1;

            if (rev >= CommonDef.GetFWRevChange(RevChange.ENDSYNCMSG))
            {
                if (bSetSync)
                    send_data[2] += 2;
            }

            return ErrorLog.Success;

        }

        /// <summary>
        /// Unlike most requests here, the opcode sits directly in byte 0 with no SECONDARY_MSG_SET
        /// prefix. The curve type is masked to its low 3 bits (0..7).
        /// </summary>
        public static ErrorLog Create_GetNoiseMaskingRealTimeCurve(NMRealTimeCurve type, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.INMOD_GET_NMRTCURVE;
            len_rcvd = LenRcvd.INMOD_ACK_NMRTCURVE;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.INMOD_GET_NMRTCURVE;
            send_data[1] = (byte)((int)type & 7);

            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 1 packs lv into bits 4..6 and ch into bits 0..3. For example, lv 2 and ch 5 give (2
        /// &lt;&lt; 4) + 5 = 37 (0x25).
        /// </summary>
        public static ErrorLog Create_GetNMIdentPath(int lv, int ch,ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.IDENT_GET_NMPATH_DLY;
            len_rcvd = LenRcvd.IDENT_ACK_NMPATH_DLY;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.IDENT_GET_NMPATH_DLY;
            send_data[1] = (byte)(((lv & 7) << 4) + (ch & 15));

            return ErrorLog.Success;
        }

        /// <summary>
        /// There are three layouts. Below NEWTESTHEDD the frame is 67 bytes; from NEWTESTHEDD up to
        /// HLMSG it is 111 bytes; both use the Standard version. From HLMSG on it uses the LenSend
        /// length and carries idMsg. The reply length depends only on the protocol.
        /// </summary>
        public static ErrorLog Create_StartAutoTest(ProtocolType protocol, uint rev, int idMsg, List<int> pin_in, List<int> pin_out, double? outlevel, bool bOutLvl_dB, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            len_send = LenSend.DEVICE_STARTTEST;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK);
            msg_ver = PayloadVerMan.wMsgID;
            if (rev < CommonDef.GetFWRevChange(RevChange.NEWTESTHEDD))
            {
                len_send = 67;
                msg_ver = PayloadVerMan.Standard;
            }
            else if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 111;
                msg_ver = PayloadVerMan.Standard;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_STARTTEST;

            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                // Legacy layouts: the pin count goes in byte 2, input pins in bytes 3..34 and
                // output pins in bytes 35..66, each as 6 bits.
                if ((pin_in == null) || (pin_out == null))
                {
                    send_data[3] = 128; //Continuous only if pins are not specified
                }
                else
                {
                    // Only pairs present in both lists are sent, so entries beyond the shorter
                    // list's count are dropped.
                    int nI = Math.Min(pin_in.Count, pin_out.Count);
                    send_data[2] = (byte)nI;
                    for (int i = 0; i < nI; i++)
                    {
                        send_data[3 + i] = (byte)(pin_in[i] & 63);
                        send_data[35 + i] = (byte)(pin_out[i] & 63);
                    }
                    // Unused slots up to 32 are filled with 63, the largest 6-bit value.
                    for (int i = nI; i < 32; i++)
                    {
                        send_data[3 + i] = (byte)(63);
                        send_data[35 + i] = (byte)(63);
                    }

                    // Only the 111-byte layout has room for the level float at bytes 67..70.
                    // Because pins use 6 bits, flags ride in bit 6 of bytes 3 and 4.
                    if (rev >= CommonDef.GetFWRevChange(RevChange.NEWTESTHEDD))
                    {
                        if (outlevel.HasValue)
                        {
                            send_data[3] = (byte)(send_data[3] + (byte)64);
                            // The level is given in dB and sent as a linear float amplitude,
                            // 10^(dB/20). For example, -6 dB gives about 0.501 and 0 dB gives 1.0.
                            byte[] b = BitConverter.GetBytes((float)(Math.Pow(10, outlevel.Value / 20.0)));
                            Array.Copy(b, 0, send_data, 67, 4);
                        }

                        if (bOutLvl_dB)
                            send_data[4] = (byte)(send_data[4] + (byte)64);
                    }
                }
            }
            else
            {
                // HLMSG layout: idMsg in bytes 2..5, pin count in byte 13 and flags in byte 14
                // (128 continuous, 64 level present, 32 dB). The level float goes in 15..18, input
                // pins as Int16 in 19..82 and output pins in 83..146.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);

                if ((pin_in == null) || (pin_out == null))
                {
                    send_data[14] = 128; //Continuous only if pins are not specified
                }
                else
                {
                    int nI = Math.Min(pin_in.Count, pin_out.Count);
                    send_data[13] = (byte)nI;
                    // Bytes 19..146 are filled with 255 so that every unused Int16 pin slot reads
                    // as -1 (0xFFFF).
                    for(int i=19; i<147; i++)
                    {
                        send_data[i] = (byte)(255);
                    }
                    for (int i = 0; i < nI; i++)
                    {
                        // Each pin takes 2 bytes, so pair i lands at 19 + 2i and 83 + 2i. For
                        // example, pair 3 lands at bytes 25 and 89.
                        Array.Copy(BitConverter.GetBytes((Int16)pin_in[i]), 0, send_data, 19 + 2*i, 2);
                        Array.Copy(BitConverter.GetBytes((Int16)pin_out[i]), 0, send_data, 83 + 2 * i, 2);
                    }

                    if (outlevel.HasValue)
                    {
                        send_data[14] = (byte)(send_data[14] + (byte)64);
                        byte[] b = BitConverter.GetBytes((float)(Math.Pow(10, outlevel.Value / 20.0)));
                        Array.Copy(b, 0, send_data, 15, 4);
                    }

                    // Bit 5 of byte 14 marks the dB flag; it is added after the level bit (64),
                    // and the two do not overlap.
                    if (bOutLvl_dB)
                        send_data[14] = (byte)(send_data[14] + (byte)32);
                }
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Requests the report of one test path, with the path masked to 6 bits.
        /// </summary>
        public static ErrorLog Create_GetTestReport(int iPath, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_GET_REPORTTEST;
            len_rcvd = LenRcvd.DEVICE_ACK_REPORTTEST;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_GET_REPORTTEST;
            send_data[2] = (byte)(iPath & 63);                

            return ErrorLog.Success;
        }

        /// <summary>
        /// Input pins go in bytes 3..34 and output pins in 35..66, with unused slots left at 63.
        /// Byte 2 takes pin_in's count and is then overwritten by pin_out's count when pin_out is
        /// non-null.
        /// </summary>
        public static ErrorLog Create_StartGPIOTest(uint rev, List<int> pin_in, List<int> pin_out, int[] fixed_val,int fixed_time, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_GPIOTEST;
            len_rcvd = LenRcvd.DEVICE_ACK_GPIOTEST;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_GPIOTEST;

            for (int i = 0; i < 32; i++)
            {
                send_data[3 + i] = (byte)(63);
                send_data[35 + i] = (byte)(63);
            }
            if (pin_in != null)
            {
                send_data[2] = (byte)pin_in.Count;
                for (int i = 0; i < pin_in.Count; i++)
                {
                    send_data[3 + i] = (byte)(pin_in[i] & 63);
                }
            }
            if (pin_out != null)
            {
                send_data[2] = (byte)pin_out.Count;
                for (int i = 0; i < pin_out.Count; i++)
                {
                    send_data[35 + i] = (byte)(pin_out[i] & 63);
                }
            }
            // Fixed outputs are sent only from the FIXEDGPO revision and only when fixed_val and
            // pin_out are both given. fixed_val is read in step with pin_out, so it needs at least
            // pin_out.Count entries.
            if (rev >= CommonDef.GetFWRevChange(RevChange.FIXEDGPO))
            {
                if ((fixed_val != null) && (pin_out != null))
                {
                    send_data[35] += 0x40; //1 if OUTFIXED is activated
                    for (int i = 0; i < pin_out.Count; i++)
                    {
                        int pin = pin_out[i];

                        // Here the bit position comes from the pin number itself, not the list
                        // index, so it lands in the 4-byte mask at 67..70. For example, pin 10
                        // sets bit 2 of byte 68.
                        int j = pin / 8;
                        int k = pin % 8;

                        send_data[3 + 32 + 32 + j] += (byte)((fixed_val[i] & 1) << k);
                    }
                    // The time is sent in hundreds with integer division, so fixed_time 1250
                    // becomes 12.
                    send_data[3 + 32 + 32 + 4] = (byte)(fixed_time / 100);
                }
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Reuses the GPIO test opcode and lengths with no pin lists, so the pin count in byte 2
        /// and all pin slots stay 0.
        /// </summary>
        public static ErrorLog Create_StartLEDwGPIOTest(int time, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_GPIOTEST;
            len_rcvd = LenRcvd.DEVICE_ACK_GPIOTEST;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_GPIOTEST;

            send_data[35] += 0x40; //OUTFIXED=1
            send_data[67] += 103; //OUT pin 103 -> 0x67
            send_data[67 + 1] = (byte)(0x01); //Set 1 value on pin 103
            // The division is in floating point and the cast truncates, so time 1250 gives 12.5
            // and then 12.
            send_data[67 + 4] = (byte)(time / 100.0);

            return ErrorLog.Success;
        }

        /// <summary>
        /// pin_out must not be null. Its pins go in bytes 3 onward as 6-bit values, and slots up to
        /// 32 are padded with 63, as in the auto test.
        /// </summary>
        public static ErrorLog Create_StartAmpliModeTest(List<int> pin_out, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_AMPLIMODETEST;
            len_rcvd = LenRcvd.DEVICE_ACK_AMPLIMODETEST;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_AMPLIMODETEST;

            int nI = pin_out.Count;
            send_data[2] = (byte)nI;
            for (int i = 0; i < nI; i++)
            {
                send_data[3 + i] = (byte)(pin_out[i] & 63);
            }
            for (int i = nI; i < 32; i++)
            {
                send_data[3 + i] = (byte)(63);
                }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 2 bit 0 starts the test. Bit 1 is inverted: it is set when auto-restart is not
        /// wanted, so start without restart gives 3.
        /// </summary>
        public static ErrorLog Create_StartAutoPowerOn(bool bStartTest, bool bAutoRestart, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_AUTOPOWERONTEST;
            len_rcvd = LenRcvd.DEVICE_ACK_AUTOPOWERONTEST;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_AUTOPOWERONTEST;

            if (bStartTest)
                send_data[2] = 1;

            if (!bAutoRestart)
                send_data[2] += 2;

            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 2 bit 0 requests a reset and bit 1 a start. Both together give 3.
        /// </summary>
        public static ErrorLog Create_StartPeakEval(bool bStart, bool bReset, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_PEAKEVALTEST;
            len_rcvd = LenRcvd.DEVICE_ACK_PEAKEVALTEST;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_PEAKEVALTEST;

            if (bReset)
                send_data[2] = 1;

            if (bStart)
                send_data[2] += 2;

            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 2 bit 0 starts and bit 1 stops. The code does not stop both being set, which gives
        /// 3.
        /// </summary>
        public static ErrorLog Create_StartPotentiometerTest(bool bStartTest, bool bStopTest, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_POTENTIOMETERTEST;
            len_rcvd = LenRcvd.DEVICE_ACK_POTENTIOMETERTEST;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_POTENTIOMETERTEST;

            if (bStartTest)
                send_data[2] = 1;

            if (bStopTest)
                send_data[2] += 2;

            return ErrorLog.Success;
        }

        /// <summary>
        /// At most 32 states are packed, 8 per byte, into bytes 2..5, using only the low bit of
        /// each. For example, state[9] = 1 adds 2 to byte 3.
        /// </summary>
        public static ErrorLog Create_SendGPOFixedState(ProtocolType protocol, int[] state, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_GPOFIXED;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK);

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_GPOFIXED;

            int nI = Math.Min(state.Length, 32);
            for(int i=0; i<nI; i++)
            {
                int j = i / 8;
                int k = i % 8;

                send_data[2 + j] = (byte)((int)(send_data[2+j]) + (byte)(((byte)state[i] & 1) << k));
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 2 takes the low 8 bits of logid. Up to 8 bytes of logdata are copied to bytes
        /// 3..10; extra bytes are dropped and missing ones stay 0.
        /// </summary>
        public static ErrorLog Create_SendSWLog(ProtocolType protocol, int logid, byte[] logdata, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_SWLOG;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK);

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_SWLOG;
            send_data[2] = (byte)(logid & 255);
            if (logdata != null)
            {
                int nI = Math.Min(logdata.Length, 8);
                Array.Copy(logdata, 0, send_data, 3, nI);
            }
            return ErrorLog.Success;
        }

        /// <summary>
        /// Below HLMSG the frame is 21 bytes with the Standard version; from HLMSG on it uses the
        /// LenSend length and carries idMsg.
        /// </summary>
        public static ErrorLog Create_StartIODiagnostics(ProtocolType protocol, uint rev, int idMsg, bool bStart, int dir1, int ch1, bool bUse2, int dir2, int ch2, int nSamples, ref byte[] send_data, ref int len_send, ref int len_rcvd, ref PayloadVer msg_ver)
        {
            msg_ver = PayloadVerMan.wMsgID;
            len_send = LenSend.DEVICE_SET_STARTDIAGNOSTICS;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK);

            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                len_send = 21;
                msg_ver = PayloadVerMan.Standard;
            }

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_SET_STARTDIAGNOSTICS;

            if (rev < CommonDef.GetFWRevChange(RevChange.HLMSG))
            {

                // In the legacy layout each channel byte packs an enable bit 7, direction bit 6
                // and 6-bit channel. For example, start with dir1 = 1 and ch1 = 5 gives 128 + 64 +
                // 5 = 197.
                if (bStart) send_data[2] = (byte)128;
                send_data[2] += (byte)((dir1 & 1) << 6);
                send_data[2] += (byte)(ch1 & 63);

                if (bUse2) send_data[3] = (byte)128;
                send_data[3] += (byte)((dir2 & 1) << 6);
                send_data[3] += (byte)(ch2 & 63);

                // nSamples follows as a 4-byte int in bytes 4..7.
                Array.Copy(BitConverter.GetBytes(nSamples), 0, send_data, 4, 4);
            }
            else
            {
                // HLMSG layout: idMsg in bytes 2..5, the channels as Int16 in 7..8 and 9..10,
                // flags in byte 13 and nSamples in 14..17.
                Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
                Array.Copy(BitConverter.GetBytes((Int16)ch1), 0, send_data, 7, 2);
                Array.Copy(BitConverter.GetBytes((Int16)ch2), 0, send_data, 9, 2);

                // Byte 13 bits: 0 start, 1 use the second channel, 2 first direction, 3 second
                // direction. For example, start with dir2 = 1 gives 1 + 8 = 9.
                if (bStart) send_data[13] += (byte)(0x01);
                if (bUse2) send_data[13] += (byte)(0x02);
                send_data[13] += (byte)((dir1 & 1) << 2);
                send_data[13] += (byte)((dir2 & 1) << 3);

                Array.Copy(BitConverter.GetBytes(nSamples), 0, send_data, 14, 4);
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Byte 2 keeps only the low bit of track_idx, so just tracks 0 and 1 can be addressed.
        /// rec_idx goes as an int in bytes 3..6.
        /// </summary>
        public static ErrorLog Create_GetDiagnosticsRec(int track_idx, int rec_idx, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_GET_DIAGNOSTICSREC;
            len_rcvd = LenRcvd.DEVICE_ACK_DIAGNOSTICSREC;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_GET_DIAGNOSTICSREC;

            send_data[2] = (byte)((track_idx & 1));
            Array.Copy(BitConverter.GetBytes(rec_idx), 0, send_data, 3, 4);
            send_data[7] = 58;

            return ErrorLog.Success;
        }

        /// <summary>
        /// The session index is written as Int16 in bytes 2..3 only from the PERCEPT_PERCHANNELPROC
        /// revision; older firmware gets zeros there.
        /// </summary>
        public static ErrorLog Create_GetStatistics(uint rev, int idx_ses, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_GET_STATISTICS;
            len_rcvd = LenRcvd.DEVICE_ACK_STATISTICS;

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
            send_data[1] = (byte)DevOpcode.DEVICE_GET_STATISTICS;

            if (rev >= CommonDef.GetFWRevChange(RevChange.PERCEPT_PERCHANNELPROC))
            {
                Array.Copy(BitConverter.GetBytes((Int16)idx_ses), 0, send_data, 2, 2);
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Like the noise-masking curve request, the opcode goes straight into byte 0 with no
        /// SECONDARY_MSG_SET prefix.
        /// </summary>
        public static ErrorLog Create_ResetStatistics(ProtocolType protocol, ref byte[] send_data, ref int len_send, ref int len_rcvd)
        {
            len_send = LenSend.DEVICE_SET_RESETSTATISTICS;
            len_rcvd = (protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK);

            send_data = new byte[len_send];
            send_data[0] = (byte)DevOpcode.DEVICE_SET_RESETSTATISTICS;

            return ErrorLog.Success;
        }
    }
}
