/*
 * Decodes an input-module data acknowledgement from a device byte buffer into tmp_data. It checks
 * the opcode, channel and level, then reads the bypass flags, gain and delay floats, zone id and
 * type, and two 16-entry link tables. A wrong opcode, channel or level returns its error at once.
 * A failed value check only turns the result into Invaliddata at the end, after every field has
 * been stored. Link entries are appended to the lists in tmp_data, so the caller must supply them.
 */
using System;
using XF_CoreCommon;
using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;

namespace RenmeRel.Messages
{
    public partial class MsgParser
    {
        public static ErrorLog Parse_GetInModuleDataFromDSP(uint rev, int lv, int ch, byte[] ret_data, int len, ref ParseInMod_TmpData tmp_data)
        {
            ErrorLog err_log = ErrorLog.Success;
            bool bChkflag = false;
            int index;

            if (ret_data[0] != (int)DevOpcode.INMOD_ACK_DATA)
            {
                err_log = ErrorLog.Ackunknown;
                return err_log;
            }

            /* 3. Channel */
            int iTempCh = BitConverter.ToInt16(ret_data, 7);

            // The channel is the two bytes at offsets 7 and 8, read as a signed 16-bit value.
            if (iTempCh != ch)
            {
                err_log = ErrorLog.GetparamsChmismatch;
                return err_log;
            }

            /* 4. Level */
            if (ret_data[9] != lv)
            {
                err_log = ErrorLog.GetParamsLVMismatch;
                return err_log;
            }

            bool bTempFlag;
            int bitpos;
            int iTempval;

            /* 5. 01 byte. plugin, bypass */
            int iPluginPosition = (byte)(ret_data[13] & 1);
            int stereolink_position = (byte)((ret_data[13] >> 1) & 1);
            bitpos = (byte)(ret_data[13] >> 3 & 1);
            // A set bit means the block is active, so bypass is its inverse: bit 3 is for gain and
            // bit 4 for delay.
            tmp_data.gain.bBypass = (bitpos == 1) ? false : true;
            bitpos = (byte)(ret_data[13] >> 4 & 1);
            tmp_data.delay.bBypass = (bitpos == 1) ? false : true;
            tmp_data.gain.bUse = true;
            tmp_data.delay.bUse = true;

            /* 6. Atom param */

            /* 6-1. Gain */
            float iTemp_Gain = System.BitConverter.ToSingle(ret_data, 14);
            // Converts linear gain to dB, e.g. 0.5 gives about -6.02; the tiny offset keeps a zero
            // gain finite at -200 dB.
            tmp_data.gain.param.gain = 20 * Math.Log10(Math.Abs(iTemp_Gain) + 0.0000000001);
            // The sign of the linear gain carries the phase inversion.
            tmp_data.gain.param.bPhaseInv = (iTemp_Gain >= 0) ? false : true;

            /* 6-2. delay */
            float delay_value = BitConverter.ToSingle(ret_data, 18);
            tmp_data.delay.param.delay_time = delay_value;

            // The results are OR-ed together so that both checks always run.
            bChkflag |= CheckDoubleData(ref tmp_data.gain.param.gain, (double)0, DevOpcode.INMOD_GET_DATA);

            bChkflag |= CheckDoubleData(ref tmp_data.delay.param.delay_time, (double)0, DevOpcode.INMOD_GET_DATA);

            /* 7. zoneid */
            int iTempZoneID = BitConverter.ToInt32(ret_data, 22);

            // A stored -1 means no zone and is kept as uint.MaxValue.
            if (iTempZoneID == (int)-1)
            {
                tmp_data.module_param.param.zone_id = uint.MaxValue;
            }
            else
            {
                tmp_data.module_param.param.zone_id = (uint)iTempZoneID;
            }

            /* 8. zone type */
            tmp_data.module_param.param.zone_type = (ZoneSideType)(byte)(ret_data[26] & 0b00111111);

            /* 9. input linked */
            index = 27;

            for (int i = 0; i < 16; i++)
            {
                // Each byte packs two 4-bit entries, low nibble first; entry 5 is the high nibble
                // of byte 29.
                int tmp_idx = i / 2;
                int mod_idx = i % 2;

                iTempval = (byte)((ret_data[index + tmp_idx] >> (mod_idx * 4)) & 0b1111);
                tmp_data.link_list.Add(iTempval);
            }

            // The 16 nibbles used 8 bytes, so the hidden flags start at offset 35.
            index += 8;

            /* 10. hidden input linked */
            for (int i = 0; i < 16; i++)
            {
                // Sixteen flags fill two bytes, lowest bit first; entry 9 is bit 1 of byte 36.
                int tmp_idx = i / 8;
                int mod_idx = i % 8;
                bTempFlag = ((ret_data[index + tmp_idx] >> mod_idx) & 0b1) == 1;
                tmp_data.hidden_list.Add(bTempFlag);
            }

            if (bChkflag == true)
            {
                err_log = ErrorLog.Invaliddata;
            }

            return err_log;
        }
    }
}
