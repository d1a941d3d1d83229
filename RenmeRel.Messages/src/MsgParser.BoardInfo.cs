/*
 * Decodes device reply frames into board, network, security, licence, audio and input-channel
 * model objects supplied by the caller. Each parser first checks the leading opcode byte and
 * returns Ackunknown on a mismatch, leaving its outputs untouched; otherwise it reads fields at
 * fixed byte offsets (BitConverter uses the host's byte order) and returns Success. Firmware
 * revision or page arguments decide which offsets are read. Most pin records are written raw first
 * and then passed by ref to CheckLibrary_NOTDEF_Val and CheckSignedIntData or CheckDoubleData, so
 * those helpers see the decoded values. Paged parsers fill one slice of a larger array per call.
 */
namespace RenmeRel.Messages
{
    using System;

    using static XF_CoreCommon.WCommon;
    using ErrorLog = XF_CoreCommon.ErrorLog;
    using XF_CoreShared;

    public partial class MsgParser
    {
        /// <summary>
        /// Fills one page of the amplifier, ADC and DAC pin tables. Page iPg starts at index
        /// iPg*NUMCHDSP_MAX, and each table's count is clipped to the entries left in that array.
        /// For example, if NUMCHDSP_MAX were 8 and pin_amplifier held 12 entries, page 1 gives i0=8
        /// and num=min(8,4)=4. A page past the end gives a count of zero or less, so that loop does
        /// not run.
        /// </summary>
        public static ErrorLog Parse_GetDeviceIOInfo(byte[] ret_data, int len, int iPg, ref BoardInfo info)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.DEVINFO_ACK_IOINFO)
                return ErrorLog.Ackunknown;

            UInt16 val;

            int i0 = iPg * CommonDef.NUMCHDSP_MAX;
            int num;
            num = System.Math.Min(CommonDef.NUMCHDSP_MAX, info.pin_amplifier.Length - i0);
            for (int i = 0; i < num; i++)
            {
                // IDtype is a 16-bit value per channel. Amplifier types sit at 1+2i, ADC types at
                // 25+2i and DAC types at 49+2i.
                val = System.BitConverter.ToUInt16(ret_data, 1 + 2 * i);
                info.pin_amplifier[i0 + i].IDtype = val;

                // idx and ch are each split across two bytes. The byte at 73+i gives the upper
                // nibble and the byte at 17+i gives the lower nibble; idx takes the high nibbles
                // and ch the low ones. Example: 0x12 at 73 and 0x34 at 17 give idx=(1<<4)+3=19 and
                // ch=(2<<4)+4=36.
                info.pin_amplifier[i0 + i].idx = (((ret_data[1 + 72 + i] >> 4) & 0x0f) << 4) + ((ret_data[1 + 16 + i] >> 4) & 0x0f);
                info.pin_amplifier[i0 + i].ch = (((ret_data[1 + 72 + i]) & 0x0f) << 4) + ((ret_data[1 + 16 + i]) & 0x0f);
                CheckLibrary_NOTDEF_Val(ref info.pin_amplifier[i0 + i]);
            }

            int num_adc;
            num_adc = System.Math.Min(CommonDef.NUMCHDSP_MAX, info.pin_adc.Length - i0);
            for (int i = 0; i < num_adc; i++)
            {
                val = System.BitConverter.ToUInt16(ret_data, 1 + 24 + 2 * i);
                info.pin_adc[i0 + i].IDtype = val;

                // Same nibble scheme as the amplifier loop, using bytes 81+i and 41+i.
                info.pin_adc[i0 + i].idx = (((ret_data[1 + 80 + i] >> 4) & 0x0f) << 4) + ((ret_data[1 + 40 + i] >> 4) & 0x0f);
                info.pin_adc[i0 + i].ch = (((ret_data[1 + 80 + i]) & 0x0f) << 4) + ((ret_data[1 + 40 + i]) & 0x0f);
                CheckLibrary_NOTDEF_Val(ref info.pin_adc[i0 + i]);
            }

            int num_dac;
            num_dac = System.Math.Min(CommonDef.NUMCHDSP_MAX, info.pin_dac.Length - i0);
            for (int i = 0; i < num_dac; i++)
            {
                val = System.BitConverter.ToUInt16(ret_data, 1 + 48 + 2 * i);
                info.pin_dac[i0 + i].IDtype = val;

                // Same nibble scheme, using bytes 89+i and 65+i.
                info.pin_dac[i0 + i].idx = (((ret_data[1 + 88 + i] >> 4) & 0x0f) << 4) + ((ret_data[1 + 64 + i] >> 4) & 0x0f);
                info.pin_dac[i0 + i].ch = (((ret_data[1 + 88 + i]) & 0x0f) << 4) + ((ret_data[1 + 64 + i]) & 0x0f);
                CheckLibrary_NOTDEF_Val(ref info.pin_dac[i0 + i]);
            }

            // Signed checks run only after all three tables are filled, over the same clipped
            // counts, with DEVINFO_GET_IOINFO passed as the context opcode.
            for (int i = 0; i < num_adc; i++)
            {
                CheckSignedIntData(ref info.pin_adc[i0 + i].IDtype, DevOpcode.DEVINFO_GET_IOINFO);
                CheckSignedIntData(ref info.pin_adc[i0 + i].idx, DevOpcode.DEVINFO_GET_IOINFO);
                CheckSignedIntData(ref info.pin_adc[i0 + i].ch, DevOpcode.DEVINFO_GET_IOINFO);
            }
            for (int i = 0; i < num; i++)
            {
                CheckSignedIntData(ref info.pin_amplifier[i0 + i].IDtype, DevOpcode.DEVINFO_GET_IOINFO);
                CheckSignedIntData(ref info.pin_amplifier[i0 + i].idx, DevOpcode.DEVINFO_GET_IOINFO);
                CheckSignedIntData(ref info.pin_amplifier[i0 + i].ch, DevOpcode.DEVINFO_GET_IOINFO);
            }
            for (int i = 0; i < num_dac; i++)
            {
                CheckSignedIntData(ref info.pin_dac[i0 + i].IDtype, DevOpcode.DEVINFO_GET_IOINFO);
                CheckSignedIntData(ref info.pin_dac[i0 + i].idx, DevOpcode.DEVINFO_GET_IOINFO);
                CheckSignedIntData(ref info.pin_dac[i0 + i].ch, DevOpcode.DEVINFO_GET_IOINFO);
            }
            return log;
        }
        /// <summary>
        /// Parses the packed IO layout. Byte 6 selects the page, so channel i lands at index
        /// nfrags*NUMCHDSP_MAX+i. Each channel has a 10-byte record starting at 13+10*i. A null pin
        /// array, or an index past its length, is skipped for that array only, so the other arrays
        /// are still filled.
        /// </summary>
        public static ErrorLog Parse_GetDeviceIOInfo_HL(byte[] ret_data, int len, ref BoardInfo info)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.DEVINFO_ACK_IOINFO)
                return ErrorLog.Ackunknown;

            int nfrags = ret_data[6];
            for (int i = 0; i < CommonDef.NUMCHDSP_MAX; i++)
            {
                int j = 7 + 6 + i * 10;
                int k = nfrags * CommonDef.NUMCHDSP_MAX + i;

                if (info.pin_premic != null && k < info.pin_premic.Length)
                {
                    // Two bytes per pin type. The low 6 bits of the first byte are IDtype. idx is
                    // 5 bits: 2 from the top of the first byte plus 3 from the low end of the
                    // second. ch is the top 5 bits of the second byte. Example: 0xC5, 0x2B give
                    // IDtype=5, idx=3+(3<<2)=15 and ch=5.
                    info.pin_premic[k].IDtype = ret_data[j + 0] & 0b00111111;
                    info.pin_premic[k].idx = (((ret_data[j + 0] >> 6) & 0b11)) + (((ret_data[j + 1] >> 0) & 0b111) << 2);
                    info.pin_premic[k].ch = ((ret_data[j + 1] >> 3) & 0b11111);
                    CheckLibrary_NOTDEF_Val(ref info.pin_premic[k]);
                    CheckSignedIntData(ref info.pin_premic[k].IDtype, DevOpcode.DEVINFO_GET_IOINFO);
                    CheckSignedIntData(ref info.pin_premic[k].idx, DevOpcode.DEVINFO_GET_IOINFO);
                    CheckSignedIntData(ref info.pin_premic[k].ch, DevOpcode.DEVINFO_GET_IOINFO);
                }

                if (info.pin_adc != null && k < info.pin_adc.Length)
                {
                    // ADC record uses bytes j+2 and j+3 with the same packing as premic.
                    info.pin_adc[k].IDtype = ret_data[j + 2] & 0b00111111;
                    info.pin_adc[k].idx = (((ret_data[j + 2] >> 6) & 0b11)) + (((ret_data[j + 3] >> 0) & 0b111) << 2);
                    info.pin_adc[k].ch = ((ret_data[j + 3] >> 3) & 0b11111);
                    CheckLibrary_NOTDEF_Val(ref info.pin_adc[k]);
                    CheckSignedIntData(ref info.pin_adc[k].IDtype, DevOpcode.DEVINFO_GET_IOINFO);
                    CheckSignedIntData(ref info.pin_adc[k].idx, DevOpcode.DEVINFO_GET_IOINFO);
                    CheckSignedIntData(ref info.pin_adc[k].ch, DevOpcode.DEVINFO_GET_IOINFO);
                }

                if (info.pin_dac != null && k < info.pin_dac.Length)
                {
                    // DAC record uses bytes j+4 and j+5 with the same packing.
                    info.pin_dac[k].IDtype = ret_data[j + 4] & 0b00111111;
                    info.pin_dac[k].idx = (((ret_data[j + 4] >> 6) & 0b11)) + (((ret_data[j + 5] >> 0) & 0b111) << 2);
                    info.pin_dac[k].ch = ((ret_data[j + 5] >> 3) & 0b11111);
                    CheckLibrary_NOTDEF_Val(ref info.pin_dac[k]);
                    CheckSignedIntData(ref info.pin_dac[k].IDtype, DevOpcode.DEVINFO_GET_IOINFO);
                    CheckSignedIntData(ref info.pin_dac[k].idx, DevOpcode.DEVINFO_GET_IOINFO);
                    CheckSignedIntData(ref info.pin_dac[k].ch, DevOpcode.DEVINFO_GET_IOINFO);
                }
                if (info.pin_amplifier != null && k < info.pin_amplifier.Length)
                {
                    // Amplifier record uses bytes j+6 and j+7, plus a mode taken from the low
                    // nibble of j+8; mode is checked along with the other fields.
                    info.pin_amplifier[k].IDtype = ret_data[j + 6] & 0b00111111;
                    info.pin_amplifier[k].idx = (((ret_data[j + 6] >> 6) & 0b11)) + (((ret_data[j + 7] >> 0) & 0b111) << 2);
                    info.pin_amplifier[k].ch = ((ret_data[j + 7] >> 3) & 0b11111);
                    info.pin_amplifier[k].mode = (ret_data[j + 8] & 0b00001111);
                    CheckLibrary_NOTDEF_Val(ref info.pin_amplifier[k]);
                    CheckSignedIntData(ref info.pin_amplifier[k].IDtype, DevOpcode.DEVINFO_GET_IOINFO);
                    CheckSignedIntData(ref info.pin_amplifier[k].idx, DevOpcode.DEVINFO_GET_IOINFO);
                    CheckSignedIntData(ref info.pin_amplifier[k].ch, DevOpcode.DEVINFO_GET_IOINFO);
                    CheckSignedIntData(ref info.pin_amplifier[k].mode, DevOpcode.DEVINFO_GET_IOINFO);
                }
            }
            return log;
        }
        /// <summary>
        /// Parses one page of advanced board data selected by page_info. Page 0 holds aux pins and
        /// the daughter serial, page 1 the MAC, premic pins, security and hardware fix revision,
        /// page 2 amplifier modes and GPIO types, and page 4 the aux output channels. The trailing
        /// 16-bit word also gates revision-dependent fields on pages 1 and 2. When that word is
        /// 0xFFFF, nothing is parsed, yet Success is still returned; page values not listed also
        /// change nothing.
        /// </summary>
        public static ErrorLog Parse_GetDeviceAdvancedBoardInfo(uint rev, byte[] ret_data, int len, int page_info, DeviceInfo info)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.DEVINFO_ACK_ADVBOARDINFO)
                return ErrorLog.Ackunknown;

            UInt16 val = 0;

            val = System.BitConverter.ToUInt16(ret_data, len - 2);

            if (page_info == 0 && val != 0xFFFF)
            {
                info.boardInfo.num_aux_in = ret_data[2];
                // A count byte of 255 is stored as 0. All three counts are normalised this way
                // before InitAllocAUXVect runs, and the pin tables below are read from boardInfo
                // after that call.
                if (info.boardInfo.num_aux_in == 255) info.boardInfo.num_aux_in = 0;
                info.boardInfo.num_aux_ad = ret_data[3];
                if (info.boardInfo.num_aux_ad == 255) info.boardInfo.num_aux_ad = 0;
                info.boardInfo.num_aux_out = ret_data[4];
                if (info.boardInfo.num_aux_out == 255) info.boardInfo.num_aux_out = 0;

                info.boardInfo.InitAllocAUXVect();

                // Each aux table takes at most 16 entries. aux_in uses IDtype bytes 6..21 and ch
                // bytes 22..37, and aux_ad uses 38..53 and 54..69. aux_out uses IDtype bytes
                // 70..85 and 32-bit channels at 86..149, which ends where the serial at 150
                // begins.
                int num = System.Math.Min(16, info.boardInfo.pin_aux_ad.Length);
                for (int i = 0; i < num; i++)
                {
                    info.boardInfo.pin_aux_ad[i].IDtype = ret_data[38 + i];
                    info.boardInfo.pin_aux_ad[i].ch = ret_data[54 + i];
                    // aux_ad and aux_in pass false as the second argument here, while aux_out
                    // passes true.
                    CheckLibrary_NOTDEF_Val(ref info.boardInfo.pin_aux_ad[i], false);
                }
                int num_aux_in = System.Math.Min(16, info.boardInfo.pin_aux_in.Length);
                for (int i = 0; i < num_aux_in; i++)
                {
                    info.boardInfo.pin_aux_in[i].IDtype = ret_data[6 + i];
                    info.boardInfo.pin_aux_in[i].ch = ret_data[22 + i];
                    CheckLibrary_NOTDEF_Val(ref info.boardInfo.pin_aux_in[i], false);
                }
                int num_aux_out = System.Math.Min(16, info.boardInfo.pin_aux_out.Length);
                for (int i = 0; i < num_aux_out; i++)
                {
                    info.boardInfo.pin_aux_out[i].IDtype = ret_data[70 + i];
                    int ch = System.BitConverter.ToInt32(ret_data, 86 + 4 * i);
                    info.boardInfo.pin_aux_out[i].ch = ch;
                    CheckLibrary_NOTDEF_Val(ref info.boardInfo.pin_aux_out[i], true);
                }

                UInt64 val64 = System.BitConverter.ToUInt64(ret_data, 150);
                // A zero serial is stored as all ones, the same rule Parse_GetDaughterBoardInfo
                // applies.
                if (val64 == 0) val64 = 0xFFFFFFFFFFFFFFFF;
                info.boardInfo.daughterSN = val64;

                // The counts and IDtypes are checked only after every table is filled. The aux
                // channel values are not passed to CheckSignedIntData.
                CheckSignedIntData(ref info.boardInfo.num_aux_ad, DevOpcode.DEVINFO_GET_ADVBOARDINFO);
                CheckSignedIntData(ref info.boardInfo.num_aux_in, DevOpcode.DEVINFO_GET_ADVBOARDINFO);
                CheckSignedIntData(ref info.boardInfo.num_aux_out, DevOpcode.DEVINFO_GET_ADVBOARDINFO);
                for (int i = 0; i < num; i++)
                {
                    CheckSignedIntData(ref info.boardInfo.pin_aux_ad[i].IDtype, DevOpcode.DEVINFO_GET_ADVBOARDINFO);
                }
                for (int i = 0; i < num_aux_in; i++)
                {
                    CheckSignedIntData(ref info.boardInfo.pin_aux_in[i].IDtype, DevOpcode.DEVINFO_GET_ADVBOARDINFO);
                }
                for (int i = 0; i < num_aux_out; i++)
                {
                    CheckSignedIntData(ref info.boardInfo.pin_aux_out[i].IDtype, DevOpcode.DEVINFO_GET_ADVBOARDINFO);
                }
            }
            else if (page_info == 1 && val != 0xFFFF)
            {
                // The MAC sits in bytes 2..7. Premic pins take IDtype from 8+i, idx from 40+i and
                // ch from 72+i, up to 16 entries, and only when pin_premic exists.
                info.comm_info.macaddress[0] = ret_data[2];
                info.comm_info.macaddress[1] = ret_data[3];
                info.comm_info.macaddress[2] = ret_data[4];
                info.comm_info.macaddress[3] = ret_data[5];
                info.comm_info.macaddress[4] = ret_data[6];
                info.comm_info.macaddress[5] = ret_data[7];

                int npremic = 0;
                if (info.boardInfo.pin_premic != null)
                {
                    npremic = System.Math.Min(16, info.boardInfo.pin_premic.Length);
                    for (int i = 0; i < npremic; i++)
                    {
                        info.boardInfo.pin_premic[i].IDtype = ret_data[8 + i];
                        info.boardInfo.pin_premic[i].idx = ret_data[40 + i];
                        info.boardInfo.pin_premic[i].ch = ret_data[72 + i];
                        CheckLibrary_NOTDEF_Val(ref info.boardInfo.pin_premic[i]);
                    }
                }
                // Security blocks at offset 104 and features at 124 are read only when the
                // trailing word is at least ARCHCUSTOM; otherwise the security data is left as it
                // was.
                if (val >= RevChange.ARCHCUSTOM)
                {
                    InitLockBlocksFromMemory(info.security.lock_functions_manlvl.blocks, ret_data, 104);
                    InitFeaturesFromMemory(info.security.lock_functions_manlvl.features, ret_data, 124);
                }

                // HWFix_Revision is assigned on every page-1 parse. It becomes 0 when the trailing
                // word is below FIXHWREVISION, and a stored -1 is also turned into 0.
                int hw_fix_revision = 0;
                if (val >= RevChange.FIXHWREVISION)
                {
                    hw_fix_revision = System.BitConverter.ToInt32(ret_data, 154);
                    if (hw_fix_revision == -1) hw_fix_revision = 0;
                }
                info.boardInfo.HWFix_Revision = hw_fix_revision;

                // npremic stays 0 when pin_premic is null, so this loop is then skipped.
                for (int i = 0; i < npremic; i++)
                {
                    CheckSignedIntData(ref info.boardInfo.pin_premic[i].IDtype, DevOpcode.DEVINFO_GET_ADVBOARDINFO);
                    CheckSignedIntData(ref info.boardInfo.pin_premic[i].idx, DevOpcode.DEVINFO_GET_ADVBOARDINFO);
                    CheckSignedIntData(ref info.boardInfo.pin_premic[i].ch, DevOpcode.DEVINFO_GET_ADVBOARDINFO);
                }
            }
            else if (page_info == 2 && val != 0xFFFF)
            {
                // Up to 32 amplifier mode bytes are read from offset 2, only for revisions at or
                // above AMPLIMODEonBRDINFO. GPIO types come from offset 34 and are cast straight
                // to GPIOType. Neither loop passes values through the check helpers.
                if (val >= RevChange.AMPLIMODEonBRDINFO && info.boardInfo.pin_amplifier != null)
                {
                    int amplimax = System.Math.Min(32, info.boardInfo.pin_amplifier.Length);
                    for (int i = 0; i < amplimax; i++)
                    {
                        info.boardInfo.pin_amplifier[i].mode = ret_data[2 + i];
                    }
                }
                if (info.boardInfo.pin_gpio != null)
                {
                    int gpiomax = System.Math.Min(32, info.boardInfo.pin_gpio.Length);
                    for (int i = 0; i < gpiomax; i++)
                    {
                        info.boardInfo.pin_gpio[i] = (GPIOType)ret_data[34 + i];
                    }
                }
            }
            // This is a separate if rather than part of the else chain. It rewrites only the aux
            // output channels, as 32-bit ints from offset 2, and leaves the IDtype values set by
            // page 0 as they are.
            if (page_info == 4 && val != 0xFFFF)
            {
                int num_aux_out = System.Math.Min(16, info.boardInfo.pin_aux_out.Length);
                for (int i = 0; i < num_aux_out; i++)
                {
                    int ch = System.BitConverter.ToInt32(ret_data, 2 + 4 * i);
                    info.boardInfo.pin_aux_out[i].ch = ch;
                    CheckLibrary_NOTDEF_Val(ref info.boardInfo.pin_aux_out[i], true);
                }
            }
            return log;
        }
        /// <summary>
        /// The record is parsed only when the 16-bit word at offset 94 is not 0xFFFF; otherwise
        /// info is left unchanged and Success is still returned. A cleared bit 6 in byte 1 marks
        /// the board valid. The serial is at 6..13 (zero becomes all ones), the version is byte 2
        /// and the manufacturer id is at 4..5.
        /// </summary>
        public static ErrorLog Parse_GetDaughterBoardInfo(uint rev, byte[] ret_data, int len, DaughterBoardInfo info)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.DEVINFO_ACK_ADVBOARDINFO)
                return ErrorLog.Ackunknown;

            UInt16 val = System.BitConverter.ToUInt16(ret_data, 1 + 93);
            if (val != 0xFFFF)
            {
                info.bValid = (((ret_data[1] >> 6) & 1) == 0) ? true : false;
                UInt64 val64 = System.BitConverter.ToUInt64(ret_data, 1 + 5);
                if (val64 == 0) val64 = 0xFFFFFFFFFFFFFFFF;
                info.SN = val64;
                info.BoardVer = ret_data[1 + 1];
                info.manufacturer_id = System.BitConverter.ToUInt16(ret_data, 1 + 3);
            }
            return log;
        }
        /// <summary>
        /// Copies 32 bytes starting at offset 1 into pswd. The caller's array must hold at least 32
        /// bytes, since Array.Copy throws otherwise. A null pswd still returns Success with nothing
        /// copied.
        /// </summary>
        public static ErrorLog Parse_GetPassword(byte[] ret_data, int len, byte[] pswd)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECURITY_ACK_PASSWORD)
                return ErrorLog.Ackunknown;

            if (pswd != null)
            {
                System.Array.Copy(ret_data, 1, pswd, 0, 32);
            }
            return log;
        }
        /// <summary>
        /// The LCD password is a 32-bit int read from bytes 1..4.
        /// </summary>
        public static ErrorLog Parse_GetLCDPassword(byte[] ret_data, int len, ref int pswd)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECURITY_ACK_LCDPASSWORD)
                return ErrorLog.Ackunknown;

            pswd = System.BitConverter.ToInt32(ret_data, 1);
            return log;
        }
        /// <summary>
        /// Reads up to 12 licences, 8 bytes each from offset 1. Each one goes to DeCryptLicence
        /// together with SN. lic_array must have at least min(len_array,12) slots, and entries past
        /// that are not touched.
        /// </summary>
        public static ErrorLog Parse_GetLicenceArray(byte[] ret_data, int len, ulong SN, ulong[] lic_array, int len_array)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.LICENCE_ACK_ARRAY)
                return ErrorLog.Ackunknown;

            int lics = System.Math.Min(len_array, 12);
            for (int i = 0; i < lics; i++)
            {
                ulong lic = System.BitConverter.ToUInt64(ret_data, 1 + 8 * i);
                lic_array[i] = XF_CoreShared.LicenceManager.DeCryptLicence(SN, lic);
            }
            return log;
        }
        /// <summary>
        /// The IP is written into a new 4-byte array that replaces Address. The subnet, gateway and
        /// MAC are copied into existing arrays from bytes 5..8, 9..12 and 13..18. Bit 0 of byte 21
        /// sets DHCP.
        /// </summary>
        public static ErrorLog Parse_GetEthernetInfo(byte[] ret_data, int len, DeviceCommInfo info)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.MISC_ACK_ETHINFO)
                return ErrorLog.Ackunknown;

            byte[] ipaddress = new byte[4];

            ipaddress[0] = ret_data[1];
            ipaddress[1] = ret_data[2];
            ipaddress[2] = ret_data[3];
            ipaddress[3] = ret_data[4];
            info.Address = ipaddress;
            info.subnetmask[0] = ret_data[5];
            info.subnetmask[1] = ret_data[6];
            info.subnetmask[2] = ret_data[7];
            info.subnetmask[3] = ret_data[8];
            info.gateway[0] = ret_data[9];
            info.gateway[1] = ret_data[10];
            info.gateway[2] = ret_data[11];
            info.gateway[3] = ret_data[12];
            info.macaddress[0] = ret_data[13];
            info.macaddress[1] = ret_data[14];
            info.macaddress[2] = ret_data[15];
            info.macaddress[3] = ret_data[16];
            info.macaddress[4] = ret_data[17];
            info.macaddress[5] = ret_data[18];

            UInt16 val = System.BitConverter.ToUInt16(ret_data, 19);
            info.bUseDHCP = (ret_data[21] & 0x01) == 0x01 ? true : false;
            return log;
        }
        /// <summary>
        /// A MISC_RCVD_ACKDATAINVALID reply gives Invaliddata, which is distinct from Ackunknown.
        /// In byte 1, the low 3 bits are the sample rate and bits 3..7 the frame size. Byte 2
        /// carries flags: bit 1 limiter align, bit 2 FIR align, bit 3 hardware limiter align, bit 5
        /// standby enable, bit 6 mic front and bit 7 Dante sample rate. Later fields are read only
        /// from the firmware revision that introduced them.
        /// </summary>
        public static ErrorLog Parse_GetAudioDataInfo(uint rev, byte[] ret_data, int len, AudioDataSettings info, ref bool bFIRAlign, ref bool bLimAlign, ref bool bLimHWAlign, SourceGeneralSettings src)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] == DevOpcode.MISC_RCVD_ACKDATAINVALID) return ErrorLog.Invaliddata;

            if (ret_data[0] != DevOpcode.DEVINFO_ACK_AUDIODATA)
                return ErrorLog.Ackunknown;

            info.SampleRate = (SampleRateEnum)(ret_data[1] & 0x07);
            bFIRAlign = (((ret_data[2] >> 2) & 0x1) == 1) ? true : false;
            bLimAlign = (((ret_data[2] >> 1) & 0x1) == 1) ? true : false;
            bLimHWAlign = (((ret_data[2] >> 3) & 0x1) == 1) ? true : false;
            info.FrameSize = (FrameSizeEnum)((ret_data[1] >> 3) & 0x1F);
            if (rev >= CommonDef.GetFWRevChange(RevChange.SOURCESnMORE) && src != null)
            {
                double flt;
                // Attack and release are scaled by 1000, so 0.5 becomes 500. The threshold is
                // converted from linear to 20*log10 with a 1e-10 floor, so 0 gives -200 rather
                // than negative infinity. If src is null, this block is skipped.
                flt = System.BitConverter.ToSingle(ret_data, 3);
                src.attack = flt * 1000;

                flt = System.BitConverter.ToSingle(ret_data, 7);
                src.release = flt * 1000;

                flt = System.BitConverter.ToSingle(ret_data, 11);
                src.threshold = 20 * System.Math.Log10(flt + 1e-10);
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.MICFRONTREAR))
            {
                info.bMicFront = (((ret_data[2] >> 6) & 0x1) == 1) ? true : false;
                info.bSRDante = (((ret_data[2] >> 7) & 0x1) == 1) ? true : false;
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.STANDBY_PARAMS))
            {
                // Standby times at 15 and 19 are stored as received. The threshold at 23 gets the
                // same log conversion and floor.
                info.standby.bEnable = (((ret_data[2] >> 5) & 0x1) == 1) ? true : false;
                float flt;
                flt = System.BitConverter.ToSingle(ret_data, 15);
                info.standby.tostandby_time = flt;
                flt = System.BitConverter.ToSingle(ret_data, 19);
                info.standby.wakeup_time = flt;
                flt = System.BitConverter.ToSingle(ret_data, 23);                
                info.standby.threshold = 20 * System.Math.Log10(flt + 1e-10);
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.AMPLISTANDBY))
            {
                // Amplifier standby uses bit 1 of byte 27 and floats at 28, 32 and 36, laid out
                // the same way as the standby block.
                info.amplistandby.bEnable = (((ret_data[27] >> 1) & 0x1) == 1) ? true : false;
                float flt; 
                flt = System.BitConverter.ToSingle(ret_data, 28);
                info.amplistandby.tostandby_time = flt;
                flt = System.BitConverter.ToSingle(ret_data, 32);
                info.amplistandby.wakeup_time = flt;
                flt = System.BitConverter.ToSingle(ret_data, 36);
                info.amplistandby.threshold = 20 * System.Math.Log10(flt + 1e-10);
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.LOGDEVICEEVENT))
            {
                // The logic is inverted: a set bit 7 in byte 27 means wakeup is not available.
                // Firmware older than LOGDEVICEEVENT always reports it as available.
                info.standby.wakeup_available = (((ret_data[27] >> 7) & 0x1) == 1) ? false : true;
            }
            else
            {
                info.standby.wakeup_available = true;
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.WAKEUP_THRE))
            {
                // wakeup_thre is the raw byte at 40, stored without conversion.
                info.standby.wakeup_thre = ret_data[40];
            }
            return log;
        }
        /// <summary>
        /// Clears the first 49 list entries and then overwrites all 49 with 16-bit values from
        /// bytes 1..98, so the list needs at least 49 slots. In byte 99, bit 0 set means not empty
        /// (inverted) and bit 1 set means fixed.
        /// </summary>
        public static ErrorLog Parse_GetAmplifierListInfo(byte[] ret_data, int len, AvailableAmpliList ampli)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.AMPLI_ACK_AVAILABLE)
                return ErrorLog.Ackunknown;

            System.Array.Clear(ampli.list, 0, 49);
            for (int i = 0; i < 49; i++)
            {
                UInt16 val = System.BitConverter.ToUInt16(ret_data, 1 + 2 * i);
                ampli.list[i] = val;
            }
            ampli.bEmptyAmpli = ((ret_data[99] & 0x01) == 1) ? false : true;
            ampli.bFixedAmpli = ((ret_data[99] >> 1) & 0x01) == 1 ? true : false;
            return log;
        }
        /// <summary>
        /// Both the secondary-message opcode in byte 0 and the board-gain sub-opcode in byte 1 must
        /// match. The gain byte is offset by 192 and halved, so 192 gives 0, 180 gives -6 and 255
        /// gives 31.5.
        /// </summary>
        public static ErrorLog Parse_GetDeviceMasterGain(byte[] ret_data, int len, ref float gain)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.SECONDARY_MSG_ACK)
                return ErrorLog.Ackunknown;

            if (ret_data[1] != DevOpcode.DEVICE_ACK_BOARDGAIN)
                return ErrorLog.Ackunknown;

            gain = ((float)ret_data[2] - 192) / 2;
            return log;
        }
        /// <summary>
        /// Byte 1 holds enable (bit 0), mute (bit 1), solo (bit 2, revision-gated) and line boost
        /// (bit 5). Byte 2 holds phantom (bit 0), reduction (bit 1), toslink (bit 2) and balanced
        /// (bit 3, revision-gated).
        /// </summary>
        public static ErrorLog Parse_GetPinInputDataFromDSP_deprecated(uint rev, byte[] ret_data, int len, ref PinInInfo pinin, ref ADCChannelParams params_adc, ref PreMicChannelParams params_premic)
        {
            ErrorLog log = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.PININ_ACK_DATA)
                return ErrorLog.Ackunknown;

            pinin.enable = ((ret_data[1] >> 0) & 0x1) == 1 ? true : false;
            pinin.mute = ((ret_data[1] >> 1) & 0x1) == 1 ? true : false;
            pinin.codec.bLineBoost = ((ret_data[1] >> 5) & 0x1) == 1 ? true : false;
            if (rev >= CommonDef.GetFWRevChange(RevChange.CHANNELSOLO_ONDSP))
            {
                pinin.solo = ((ret_data[1] >> 2) & 0x1) == 1 ? true : false;
            }
            pinin.codec.bPhantom = ((ret_data[2] >> 0) & 0x1) == 1 ? true : false;
            pinin.codec.bPhReduction = ((ret_data[2] >> 1) & 0x1) == 1 ? true : false;
            pinin.codec.bSPDIFtoslink = ((ret_data[2] >> 2) & 0x1) == 1 ? true : false;
            if (rev >= CommonDef.GetFWRevChange(RevChange.CODEC_BALUNBAL))
            {
                pinin.codec.bBalanced = ((ret_data[2] >> 3) & 0x1) == 1 ? true : false;
            }
            // The label is up to DSPNAME_MAXLEN bytes from offset 3, stopping at the first NUL;
            // each byte maps straight to a char. The extra array slot stays NUL, and Trim removes
            // the trailing NULs.
            char[] ch = new char[CommonDef.DSPNAME_MAXLEN + 1];
            for (int i = 0; i < CommonDef.DSPNAME_MAXLEN; i++)
            {
                ch[i] = (char)ret_data[3 + i];
                if (ch[i] == '\0') break;
            }
            pinin.label = new string(ch);
            pinin.label = pinin.label.Trim('\0');
            float flt;

            // When UMsec is 1 the gain is stored raw; otherwise it is converted with 20*log10 and
            // no floor, so a 0 here becomes negative infinity before CheckDoubleData sees it.
            flt = System.BitConverter.ToSingle(ret_data, 15);
            if (params_adc != null && params_adc.gain.UMsec == 1)
            {
                pinin.codec.gain = flt;
            }
            else
            {
                pinin.codec.gain = 20 * System.Math.Log10(flt);
            }
            // Premic parameters take precedence for the phantom gain unit. Without them the ADC
            // phgain_deprecated setting decides, and with both null the log conversion is used.
            flt = System.BitConverter.ToSingle(ret_data, 19);
            if (params_premic == null)
            {
                if (params_adc != null && params_adc.phgain_deprecated.UMsec == 1)
                {
                    pinin.codec.phGain = flt;
                }
                else
                {
                    pinin.codec.phGain = 20 * System.Math.Log10(flt);
                }
            }
            else
            {
                if (params_premic.phgain.UMsec == 1)
                {
                    pinin.codec.phGain = flt;
                }
                else
                {
                    pinin.codec.phGain = 20 * System.Math.Log10(flt);
                }
            }
            if (rev >= CommonDef.GetFWRevChange(RevChange.SOURCESnMORE))
            {
                // A value of 0b111111 (63) means no source and becomes -1. Firmware older than
                // SOURCESnMORE always gets -1.
                if (ret_data[23] == 0b111111)
                    pinin.source_idx = -1;
                else
                    pinin.source_idx = ret_data[23];
            }
            else
            {
                pinin.source_idx = -1;
            }
            // The source side is the low 6 bits of byte 24. Older firmware gets side 0.
            if (rev >= CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
                pinin.source_side = (ZoneSideType)(ret_data[24] & 0b111111);
            else
                pinin.source_side = (ZoneSideType)0;
            // Bits 3, 4, 6 and 7 of byte 1 and the high nibble of byte 2 are not decoded above. If
            // any of them is set, OutDebugInvalidData is called, but parsing still returns
            // Success.
            if ((ret_data[1] & 0b11011000) != 0) OutDebugInvalidData(DevOpcode.PININ_GET_DATA);
            if (((ret_data[2] >> 4) & (0x0f)) != 0) OutDebugInvalidData(DevOpcode.PININ_GET_DATA);
            CheckDoubleData(ref pinin.codec.gain, 0, DevOpcode.PININ_GET_DATA);
            CheckDoubleData(ref pinin.codec.phGain, 0, DevOpcode.PININ_GET_DATA);
            return log;
        }
    }
}
