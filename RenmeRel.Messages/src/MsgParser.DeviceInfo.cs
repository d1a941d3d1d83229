/*
 * Decodes the device's binary replies to firmware-info, board-info and name/ID requests into the
 * caller's FirmwareInfo, BoardInfo and DeviceInfo objects. Each parser first checks that byte 0
 * holds the expected acknowledge opcode and returns ErrorLog.Ackunknown if it does not; otherwise
 * it reads fields at fixed byte offsets and bit positions. In the firmware parser the revision is
 * decoded first and then gates nearly every later field through CommonDef.GetFWRevChange, so older
 * firmware gets fixed defaults instead of buffer values. Counts and pin fields are passed to
 * CheckSignedIntData with the request opcode before Success is returned. ret_data must be long
 * enough for the highest offset each parser reads.
 */
using System;
using XF_CoreCommon;
using XF_CoreShared;
using XF_DSPComponent;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;

namespace RenmeRel.Messages
{
    public partial class MsgParser
    {
        /// <summary>
        /// Fills info in place from a firmware-info acknowledge. Precondition: info.availableSR,
        /// info.availableFS and info.target must already be allocated, because they are cleared or
        /// indexed here, not created. multifw is always replaced with a new object, but
        /// lock_features is replaced only below the CODECLOCK revision.
        /// </summary>
        public static ErrorLog Parse_GetDeviceFWInfo(byte[] ret_data, int len, ref FirmwareInfo info)
        {
            ErrorLog retval = ErrorLog.Success;

            // On a wrong opcode the method returns before any field of info is written.
            if (ret_data[0] != DevOpcode.DEVINFO_ACK_FWINFO)
            {
                retval = ErrorLog.Ackunknown;
                return retval;
            }

            // Four 16-bit values at offsets 1, 3, 5 and 7 are stored in Revision, Build, Minor,
            // Major order, in the platform byte order (little-endian on common platforms).
            // Revision must be set before everything below, because every later gate compares
            // against it.
            ushort nusData = BitConverter.ToUInt16(ret_data, 1);
            info.version.Revision = nusData;

            nusData = BitConverter.ToUInt16(ret_data, 3);
            info.version.Build = nusData;

            nusData = BitConverter.ToUInt16(ret_data, 5);
            info.version.Minor = nusData;

            nusData = BitConverter.ToUInt16(ret_data, 7);
            info.version.Major = nusData;

            // Below the HWPRESET revision the firmware type comes from a 5-character caption at
            // bytes 9–13, copied one byte per char. From HWPRESET on it is a code in the low six
            // bits of byte 9.
            if (info.version.Revision < CommonDef.GetFWRevChange(RevChange.HWPRESET))
            {
                char[] ech = new char[5];
                Array.Copy(ret_data, 9, ech, 0, 5);
                info.type = Utility.GetFirmwareType_fromCaption(ech);
            }
            else
            {
                info.type = Utility.GetFirmwareType((byte)(ret_data[9] & 0x3f));
            }

            // The patch revision is byte 10; older firmware gets 0.
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.FWPATCH_REV))
            {
                info.patch_rev = ret_data[10];
            }
            else info.patch_rev = 0;

            // The module counts at bytes 14 and 15 are always read. num_outmod_light is read from
            // byte 13 only from OUTMODULELIGHT on; otherwise it keeps whatever value info already
            // held.
            info.num_inmod = ret_data[14];
            info.num_outmod = ret_data[15];
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.OUTMODULELIGHT))
            {
                info.num_outmod_light = ret_data[13];
            }
            info.num_preset = ret_data[16];
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange._16CHANNEL))
            {
                // The low nibble of byte 17 is an exponent: n = 11 gives 2^11 − 1 = 2047, the same
                // as the legacy default, and n = 15 gives 32767.
                int n = ret_data[17] & 0x0f;
                info.fir_ordermax = (int)Math.Pow(2, n) - 1;
            }
            else info.fir_ordermax = 2047;

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.NMIDENT))
            {
                // Byte 18 is divided by ten, so 35 becomes 3.5; −1.0 marks firmware that does not
                // report this value.
                info.out_level_deprecated = (double)(ret_data[18]) / 10.0;
            }
            else info.out_level_deprecated = -1.0;

            // The array is cleared first so that flags not set below stay false, which leaves
            // older firmware with only index 0 true. Newer firmware fills the flags from bits 4–5
            // of byte 17, bits 0–3 and 6 of byte 48, and bit 1 of byte 18, in the index order
            // shown.
            Array.Clear(info.availableSR, 0, info.availableSR.Length);
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.FRAMESIZE))
            {
                info.availableSR[0] = ((ret_data[17] >> 4) & 0x1) == 1 ? true : false;
                info.availableSR[1] = ((ret_data[17] >> 5) & 0x1) == 1 ? true : false;
                info.availableSR[2] = ((ret_data[48] >> 0) & 0x1) == 1 ? true : false;
                info.availableSR[3] = ((ret_data[48] >> 1) & 0x1) == 1 ? true : false;
                info.availableSR[4] = ((ret_data[48] >> 2) & 0x1) == 1 ? true : false;
                info.availableSR[5] = ((ret_data[48] >> 3) & 0x1) == 1 ? true : false;
                info.availableSR[6] = ((ret_data[18] >> 1) & 0x1) == 1 ? true : false;
                info.availableSR[7] = ((ret_data[48] >> 6) & 0x1) == 1 ? true : false;
            }
            else info.availableSR[0] = true;

            // Bits 0–6 of byte 19 fill indices 3–9, bit 7 fills index 0, and bits 0–1 of byte 20
            // fill indices 1–2, so availableFS needs at least ten entries.
            Array.Clear(info.availableFS, 0, info.availableFS.Length);
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.FRAMESIZE))
            {
                info.availableFS[3] = ((ret_data[19] >> 0) & 0x1) == 1 ? true : false;
                info.availableFS[4] = ((ret_data[19] >> 1) & 0x1) == 1 ? true : false;
                info.availableFS[5] = ((ret_data[19] >> 2) & 0x1) == 1 ? true : false;
                info.availableFS[6] = ((ret_data[19] >> 3) & 0x1) == 1 ? true : false;
                info.availableFS[7] = ((ret_data[19] >> 4) & 0x1) == 1 ? true : false;
                info.availableFS[8] = ((ret_data[19] >> 5) & 0x1) == 1 ? true : false;
                info.availableFS[9] = ((ret_data[19] >> 6) & 0x1) == 1 ? true : false;
                info.availableFS[0] = ((ret_data[19] >> 7) & 0x1) == 1 ? true : false;
                info.availableFS[1] = ((ret_data[20] >> 0) & 0x1) == 1 ? true : false;
                info.availableFS[2] = ((ret_data[20] >> 1) & 0x1) == 1 ? true : false;
            }
            else info.availableFS[0] = true;

            // LCD availability (bit 6 of byte 17) and the 16-bit dspclock at offset 21 are read
            // whatever the revision.
            info.available_LCD = ((ret_data[17] >> 6) & 0x1) == 1 ? true : false;
            nusData = BitConverter.ToUInt16(ret_data, 21);
            info.dspclock = nusData;

            // A fresh LockFeatures is built only below CODECLOCK; at or above it the existing
            // object in info is left untouched. Each set bit switches one feature to LOCK, and
            // clear bits leave the LockFeatures defaults.
            if (info.version.Revision < CommonDef.GetFWRevChange(RevChange.CODECLOCK))
            {
                info.lock_features = new LockFeatures();
                if (((ret_data[23] >> 0) & 0x01) == 1)
                    info.lock_features.mixerConnection = LockType.LOCK;
                if (((ret_data[23] >> 1) & 0x01) == 1)
                    info.lock_features.xoInConnection = LockType.LOCK;
                if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.LOCKSOURCEMAN_phase2))
                {
                    if (((ret_data[20] >> 3) & 0x01) == 1)
                        info.lock_features.sourcesMan_pinassign = LockType.LOCK;
                    if (((ret_data[20] >> 4) & 0x01) == 1)
                        info.lock_features.sourcesMan_create = LockType.LOCK;
                }
                if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.ARCHCUSTOM))
                {
                    if (((ret_data[48] >> 6) & 0x01) == 1)
                        info.lock_features.speakerBlock = LockType.LOCK;
                }
                if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.MATRIX_MOD))
                {
                    if (((ret_data[48] >> 5) & 0x01) == 1)
                        info.lock_features.splitOutConnection = LockType.LOCK;
                }
            }


            // The upper nibble of byte 23 plus one gives the count, so 0x50 yields 5 + 1 = 6,
            // within a range of 1–16. Older firmware gets a fixed 6.
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.BTAUDIO))
            {
                info.num_livemem = ((ret_data[23] >> 4) & 0x0f) + 1;
            }
            else info.num_livemem = 6;

            // The low four bits of byte 23 are preset capability flags: bit 3 live data, bit 2
            // factory default, bit 1 link block and bit 0 FIR editor. Each is gated by its own
            // revision and is false below it.
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.IMPORTEXPORTPRESET))
            {
                info.bLiveDataPreset = (((ret_data[23] >> 3) & 0x1) == 1) ? true : false;
            }
            else info.bLiveDataPreset = false;

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.ADMINMANLEVEL))
            {
                info.bFactoryDefaultPreset = (((ret_data[23] >> 2) & 0x1) == 1) ? true : false;
            }
            else info.bFactoryDefaultPreset = false;

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.LINKBLOCK))
            {
                info.bLinkBlockManPreset = (((ret_data[23] >> 1) & 0x1) == 1) ? true : false;
            }
            else info.bLinkBlockManPreset = false;

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.FIR_UPDATING))
            {
                info.bFirEditorPreset = (((ret_data[23] >> 0) & 0x1) == 1) ? true : false;
            }
            else info.bFirEditorPreset = false;

            // Bits 6–7 of byte 20 are 0 when there is no multi-firmware, otherwise the default
            // index plus one. For example, 2 sets bPresent, gives fw_default 1, and fw_current is
            // taken from bit 5.
            info.multifw = new MultiFWInfo();
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.MULTIFW))
            {
                byte multifw_info = (byte)((ret_data[20] >> 6) & 0x3);
                if (multifw_info > 0)
                {
                    info.multifw.bPresent = true;
                    info.multifw.fw_default = (int)multifw_info - 1;
                    info.multifw.fw_current = (int)((ret_data[20] >> 5) & 0x1);
                }
            }

            // The sense is inverted: a clear bit 2 of byte 20 gives true. Older firmware always
            // gets true.
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.DEVICEBITCHANGE))
            {
                info.bExternalChange = (((ret_data[20] >> 2) & 0x1) == 1) ? false : true;
            }
            else info.bExternalChange = true;


            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.DEVLOG_MOREINFO2))
            {
                nusData = BitConverter.ToUInt16(ret_data, 29);
                // 0xffff is treated as an unset value and stored as 0.
                if (nusData == 0xffff) nusData = 0;
                info.bootloader_rev = nusData;
            }
            else info.bootloader_rev = 0;


            // The M11 target reads its revision at offset 24, its type at 26 (a caption or the low
            // six bits), its memory-map revision at 37 and its module counts at 27 and 28. Older
            // firmware copies the main firmware fields instead.
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.FWREVCOMPATIBILITY))
            {
                nusData = BitConverter.ToUInt16(ret_data, 24);
                info.target[(int)FWType.M11].rev = nusData;

                if (info.version.Revision < CommonDef.GetFWRevChange(RevChange.HWPRESET))
                {
                    char[] ech = new char[5];
                    Array.Copy(ret_data, 26, ech, 0, 5);
                    info.target[(int)FWType.M11].type = Utility.GetFirmwareType_fromCaption(ech);
                }
                else
                {
                    info.target[(int)FWType.M11].type = Utility.GetFirmwareType((byte)(ret_data[26] & 0x3f));
                }
                // A Bootloader type is reported as Unknown for the target.
                if (info.target[(int)FWType.M11].type == FWType.Bootloader)
                    info.target[(int)FWType.M11].type = FWType.Unknown;

                nusData = BitConverter.ToUInt16(ret_data, 37);
                if (nusData == 0xffff) nusData = 0;
                info.target[(int)FWType.M11].memmap_rev = nusData;

                if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.OUTMODULELIGHT))
                {
                    info.target[(int)FWType.M11].nModIN = ret_data[27];
                    info.target[(int)FWType.M11].nModOUT = ret_data[28];
                }
                else
                {
                    // Before OUTMODULELIGHT the target module counts mirror the main counts.
                    info.target[(int)FWType.M11].nModIN = info.num_inmod;
                    info.target[(int)FWType.M11].nModOUT = info.num_outmod;
                }
            }
            else
            {
                info.target[(int)FWType.M11].type = info.type;
                info.target[(int)FWType.M11].rev = info.version.Revision;
                info.target[(int)FWType.M11].memmap_rev = (uint)0;
                info.target[(int)FWType.M11].nModIN = info.num_inmod;
                info.target[(int)FWType.M11].nModOUT = info.num_outmod;
            }

            // The M22 target is decoded only when byte 20 reported multi-firmware as present. Its
            // revision is at offset 39, type at 41, memory-map revision at 46 and module counts at
            // 42 and 43. Otherwise it is set to Unknown with revision 0 and the main module
            // counts.
            if (info.multifw.bPresent && info.version.Revision >= CommonDef.GetFWRevChange(RevChange.MULTIFW))
            {
                nusData = BitConverter.ToUInt16(ret_data, 39);
                info.target[(int)FWType.M22].rev = nusData;

                if (info.version.Revision < CommonDef.GetFWRevChange(RevChange.HWPRESET))
                {
                    char[] ech = new char[5];
                    Array.Copy(ret_data, 41, ech, 0, 5);
                    info.target[(int)FWType.M22].type = Utility.GetFirmwareType_fromCaption(ech);
                }
                else
                {
                    info.target[(int)FWType.M22].type = Utility.GetFirmwareType((byte)(ret_data[41] & 0x3f));
                }
                if (info.target[(int)FWType.M22].type == FWType.Bootloader)
                    info.target[(int)FWType.M22].type = FWType.Unknown;

                nusData = BitConverter.ToUInt16(ret_data, 46);
                if (nusData == 0xffff) nusData = 0;
                info.target[(int)FWType.M22].memmap_rev = nusData;

                if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.OUTMODULELIGHT))
                {
                    info.target[(int)FWType.M22].nModIN = ret_data[42];
                    info.target[(int)FWType.M22].nModOUT = ret_data[43];
                }
                else
                {
                    info.target[(int)FWType.M22].nModIN = info.num_inmod;
                    info.target[(int)FWType.M22].nModOUT = info.num_outmod;
                }
            }
            else
            {
                info.target[(int)FWType.M22].type = FWType.Unknown;
                info.target[(int)FWType.M22].rev = 0;
                info.target[(int)FWType.M22].memmap_rev = (uint)0;
                info.target[(int)FWType.M22].nModIN = info.num_inmod;
                info.target[(int)FWType.M22].nModOUT = info.num_outmod;
            }

            // The pin counts come from bytes 31 and 32, or are 0 below NUMPINMAXFW.
            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.NUMPINMAXFW))
            {
                info.num_pinin = ret_data[31];
                info.num_pinout = ret_data[32];
            }
            else { info.num_pinin = 0; info.num_pinout = 0; }

            // minSW_rev, the 16-bit value at offset 33, is read whatever the revision.
            nusData = BitConverter.ToUInt16(ret_data, 33);
            info.minSW_rev = nusData;

            // The standby and thermal flags are always read: bit 7 of byte 17, and bits 6, 7 and 5
            // of byte 18.
            info.available_standBy_manual = ((ret_data[17] >> 7) & 0x1) == 1 ? true : false;
            info.available_standBy_auto = ((ret_data[18] >> 6) & 0x1) == 1 ? true : false;
            info.available_thermalMonitor = ((ret_data[18] >> 7) & 0x1) == 1 ? true : false;
            info.available_amplistandBy_auto = ((ret_data[18] >> 5) & 0x1) == 1 ? true : false;

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.M22COMPATIBILITY))
            {
                byte byteData = 0x00;
                byteData = ret_data[35];
                // Each delay byte is divided by 100, so 250 becomes 2.5. Older firmware instead
                // gets ConvertDelay results for 100 and 10 meters converted to milliseconds.
                info.delaymax_in = (double)byteData / 100;
                byteData = ret_data[36];
                info.delaymax_out = (double)byteData / 100;
            }
            else
            {
                info.delaymax_in = Utility.ConvertDelay(UMType.Meter, 100, UMType.Milisec, 0);
                info.delaymax_out = Utility.ConvertDelay(UMType.Meter, 10, UMType.Milisec, 0);
            }

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.RTINFOLOWPOWER))
            {
                // Low-power runtime info is bit 7 of byte 48.
                info.available_LowPowerRTInfo = ((ret_data[48] >> 7) & 0x1) == 1 ? true : false;
            }
            else info.available_LowPowerRTInfo = false;

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.MICFRONTREAR))
            {
                // Bit 0 of byte 18 gives the mic front/rear path, and bit 4 of byte 48 gives
                // bSRDante.
                info.bPathMicFrontRear = ((ret_data[18] & 0x1) == 1) ? true : false;
                info.bSRDante = ((ret_data[48] >> 4) & 0x1) == 1 ? true : false;
            }
            else { info.bPathMicFrontRear = false; info.bSRDante = false; }

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.IsDMAT_FLAG))
            {
                // IsDMAT32 is bit 2 of byte 18.
                info.IsDMAT32 = ((ret_data[18] >> 2) & 0x1) == 1 ? true : false;
            }
            else info.IsDMAT32 = false;

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.LOGDEVICEEVENT))
            {
                // Event logging availability is bit 3 of byte 18.
                info.available_logevent = ((ret_data[18] >> 3) & 0x1) == 1 ? true : false;
            }
            else info.available_logevent = false;



            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.MAXRECLEN))
            {
                // The low seven bits of byte 50 are a count, and bit 7 picks the unit. For
                // example, 0x05 gives 5 × 1024 = 5120, while 0x85 gives 5 × 131072 = 655360. A
                // count of 0 turns pin diagnostics off.
                info.diagnostics_reclen = (int)(ret_data[50] & 0x7F);
                if (((ret_data[50] >> 7) & 0x01) == 0)
                    info.diagnostics_reclen *= 1024;
                else
                    info.diagnostics_reclen *= (128 * 1024);
                info.bPinDiagnostics = info.diagnostics_reclen > 0;

            }
            else if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.PINDIAGNOSTICS))
            {
                // In the middle revision range the flag comes from bit 5 of byte 48, and −1 marks
                // that no record length is reported.
                info.bPinDiagnostics = ((ret_data[48] >> 5) & 0x1) == 1 ? true : false;
                info.diagnostics_reclen = -1;
            }
            else
            {
                info.diagnostics_reclen = 0;
                info.bPinDiagnostics = false;
            }

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.PINRTA))
            {
                info.bPinRTA = ((ret_data[18] >> 4) & 0x1) == 1 ? true : false;
            }
            else info.bPinRTA = false;

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCK))
            {
                // The mask 0x63 keeps bits 0, 1, 5 and 6 of byte 49, and the result is cast
                // directly to AvailablePerceptBlock. Bit 7 of the same byte is read separately
                // below for the HL protocol.
                int nPerceptBlock = (int)(ret_data[49] & (byte)0x63);
                info.available_perceptblock = (AvailablePerceptBlock)nPerceptBlock;
            }
            else
            {
                info.available_perceptblock = AvailablePerceptBlock.None;
            }

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.NEWPROTOCOL))
            {
                info.available_HLProtocol = ((ret_data[49] >> 7) & 0x1) == 1 ? true : false;
            }
            else info.available_HLProtocol = false;

            if (info.version.Revision >= CommonDef.GetFWRevChange(RevChange.PERCEPT_SUBSWEEP))
            {
                // The low three bits of byte 44 select the sweep length; codes 4–7 fall back to
                // 16384.
                switch (ret_data[44] & 0x07)
                {
                    case 0: info.maxsweep_len = 16384; break;
                    case 1: info.maxsweep_len = 4096; break;
                    case 2: info.maxsweep_len = 8192; break;
                    case 3: info.maxsweep_len = 32768; break;
                    default:
                        info.maxsweep_len = 16384;
                        break;
                }

                // Bits 3–5 of byte 44 halve the path count from 32 (code 0) down to 2 (code 4);
                // codes 5–7 fall back to 32.
                switch ((ret_data[44] >> 3) & 0x07)
                {
                    case 0: info.testloopIO_maxpath = 32; break;
                    case 1: info.testloopIO_maxpath = 16; break;
                    case 2: info.testloopIO_maxpath = 8; break;
                    case 3: info.testloopIO_maxpath = 4; break;
                    case 4: info.testloopIO_maxpath = 2; break;
                    default:
                        info.testloopIO_maxpath = 32;
                        break;
                }
            }
            else
            {
                info.maxsweep_len = 16384;
                info.testloopIO_maxpath = 32;
            }

            // Each count is passed to CheckSignedIntData with the request opcode. num_inmod_light
            // is not assigned by this parser, so the value it passes is whatever info already
            // held.
            CheckSignedIntData(ref info.num_inmod, DevOpcode.DEVINFO_GET_FWINFO);
            CheckSignedIntData(ref info.num_outmod, DevOpcode.DEVINFO_GET_FWINFO);
            CheckSignedIntData(ref info.num_preset, DevOpcode.DEVINFO_GET_FWINFO);
            CheckSignedIntData(ref info.num_inmod_light, DevOpcode.DEVINFO_GET_FWINFO);
            CheckSignedIntData(ref info.num_outmod_light, DevOpcode.DEVINFO_GET_FWINFO);

            return retval;
        }


        /// <summary>
        /// Fills info from a board-info acknowledge. The firmware revision is supplied by the
        /// caller and decides whether the extended pin bytes apply. The licence value decoded from
        /// the buffer is returned through firstlic.
        /// </summary>
        public static ErrorLog Parse_GetDeviceBoardInfo(uint rev, byte[] ret_data, int len, ref BoardInfo info, ref ulong firstlic)
        {
            ErrorLog retval = ErrorLog.Success;

            // A null info returns Success without parsing and without touching firstlic.
            if (info == null)
                return retval;

            if (ret_data[0] != DevOpcode.DEVINFO_ACK_BOARDINFO)
            {
                retval = ErrorLog.Ackunknown;
                return retval;
            }

            info.CoreVer = ret_data[1];
            info.BoardVer = ret_data[2];
            info.BoardFamily = ret_data[162];
            info.num_HW_in = ret_data[3];
            info.num_HW_out = ret_data[4];

            // A count of 255 is treated as absent and stored as 0.
            if (info.num_HW_in == 255) info.num_HW_in = 0;
            if (info.num_HW_out == 255) info.num_HW_out = 0;
            // InitAllocPINVect runs only after the hardware counts have been read and normalized.
            info.InitAllocPINVect();

            info.DSPModel = ret_data[5];
            info.MCUModel = ret_data[6];
            info.FlashModel = ret_data[7];
            info.clock = ret_data[8];
            info.BTModel = ret_data[161];
            // Bits 0–4 of byte 9 flag the RS232, RS485, Ethernet, USB and Bluetooth interfaces.
            info.comm_interface.bRS232 = Utility.Int2Bool(ret_data[9] & 0x01);
            info.comm_interface.bRS485 = Utility.Int2Bool((ret_data[9] >> 1) & 0x01);
            info.comm_interface.bEthernet = Utility.Int2Bool(((ret_data[9] >> 2) & 0x01));
            info.comm_interface.bUSB = Utility.Int2Bool((ret_data[9] >> 3) & 0x01);
            info.comm_interface.bBluetooth = Utility.Int2Bool((ret_data[9] >> 4) & 0x01);
            // When the Bluetooth bit is set but the model byte is 0, the model is forced to 1.
            if (info.comm_interface.bBluetooth == true && info.BTModel == 0) info.BTModel = 0x01;

            // The serial number is the 64-bit value at bytes 11–18 and is later used as input to
            // licence decryption. The manufacturer id is the 16-bit value at offset 19.
            info.SN = System.BitConverter.ToUInt64(ret_data, 11);
            ushort nusData = BitConverter.ToUInt16(ret_data, 19);
            info.manufacturer_id = nusData;

            // Up to 20 bytes are copied from offset 21, one char per byte with no text decoding,
            // stopping at the first zero. The 21st slot and any unfilled slots stay '\0', and Trim
            // then removes them.
            char[] cb20 = new char[21];
            for (int i = 0; i < 20; i++)
            {
                cb20[i] = (char)ret_data[21 + i];
                if (cb20[i] == 0) break;
            }

            info.model_name = new string(cb20);
            info.model_name = info.model_name.Trim('\0');

            int idx;
            // The loop is bounded by the smaller of NUMCHDSP_MAX and the array length. IDtype is
            // the 16-bit value at 41 + 2i; byte 57 + i gives idx in its high nibble and ch in its
            // low nibble. From _16CHANNEL on, byte 113 + i adds upper nibbles: 0x23 and 0x10 give
            // idx 2 + 16 = 18 and ch 3.
            int nCH = Math.Min(CommonDef.NUMCHDSP_MAX, info.pin_amplifier.Length);
            for (idx = 0; idx < nCH; idx++)
            {
                nusData = BitConverter.ToUInt16(ret_data, 41 + 2 * idx);
                info.pin_amplifier[idx].IDtype = nusData;
                info.pin_amplifier[idx].idx = (ret_data[57 + idx] >> 4) & 0x0f;
                info.pin_amplifier[idx].ch = (ret_data[57 + idx] & 0x0f);
                if (rev >= CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                {
                    info.pin_amplifier[idx].idx += ((ret_data[113 + idx] >> 4) & 0x0f) << 4;
                    info.pin_amplifier[idx].ch += ((ret_data[113 + idx] & 0x0f)) << 4;
                }
                CheckLibrary_NOTDEF_Val(ref info.pin_amplifier[idx]);
            }

            // ADC pins use the same layout, with IDtype at 65 + 2i, nibbles at 81 + i and
            // extension bytes at 121 + i.
            int nCHAdc = Math.Min(CommonDef.NUMCHDSP_MAX, info.pin_adc.Length);
            for (idx = 0; idx < nCHAdc; idx++)
            {
                nusData = BitConverter.ToUInt16(ret_data, 65 + 2 * idx);
                info.pin_adc[idx].IDtype = nusData;
                info.pin_adc[idx].idx = (ret_data[81 + idx] >> 4) & 0x0f;
                info.pin_adc[idx].ch = (ret_data[81 + idx] & 0x0f);
                if (rev >= CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                {
                    info.pin_adc[idx].idx += ((ret_data[121 + idx] >> 4) & 0x0f) << 4;
                    info.pin_adc[idx].ch += ((ret_data[121 + idx] & 0x0f)) << 4;
                }
                CheckLibrary_NOTDEF_Val(ref info.pin_adc[idx]);
            }

            // DAC pins use the same layout, with IDtype at 89 + 2i, nibbles at 105 + i and
            // extension bytes at 129 + i.
            int nCHDac = Math.Min(CommonDef.NUMCHDSP_MAX, info.pin_dac.Length);
            for (idx = 0; idx < nCHDac; idx++)
            {
                nusData = BitConverter.ToUInt16(ret_data, 89 + 2 * idx);
                info.pin_dac[idx].IDtype = nusData;
                info.pin_dac[idx].idx = (ret_data[105 + idx] >> 4) & 0x0f;
                info.pin_dac[idx].ch = (ret_data[105 + idx] & 0x0f);
                if (rev >= CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                {
                    info.pin_dac[idx].idx += ((ret_data[129 + idx] >> 4) & 0x0f) << 4;
                    info.pin_dac[idx].ch += ((ret_data[129 + idx] & 0x0f)) << 4;
                }
                CheckLibrary_NOTDEF_Val(ref info.pin_dac[idx]);
            }

            // A zero code at bytes 153–160 yields a firstlic of 0. Any other code is passed with
            // the serial number to LicenceManager.DeCryptLicence.
            ulong code = System.BitConverter.ToUInt64(ret_data, 153);
            if (code == 0)
            {
                firstlic = code;
            }
            else
                firstlic = LicenceManager.DeCryptLicence(info.SN, code);

            // The checks run after every pin value, including its extension bits, has been
            // combined, using the same channel bounds as the parsing loops.
            CheckSignedIntData(ref info.num_HW_in, DevOpcode.DEVINFO_GET_BOARDINFO);
            CheckSignedIntData(ref info.num_HW_out, DevOpcode.DEVINFO_GET_BOARDINFO);
            for (idx = 0; idx < nCHAdc; idx++)
            {
                CheckSignedIntData(ref info.pin_adc[idx].IDtype, DevOpcode.DEVINFO_GET_BOARDINFO);
                CheckSignedIntData(ref info.pin_adc[idx].idx, DevOpcode.DEVINFO_GET_BOARDINFO);
                CheckSignedIntData(ref info.pin_adc[idx].ch, DevOpcode.DEVINFO_GET_BOARDINFO);
            }
            for (idx = 0; idx < nCH; idx++)
            {
                CheckSignedIntData(ref info.pin_amplifier[idx].IDtype, DevOpcode.DEVINFO_GET_BOARDINFO);
                CheckSignedIntData(ref info.pin_amplifier[idx].idx, DevOpcode.DEVINFO_GET_BOARDINFO);
                CheckSignedIntData(ref info.pin_amplifier[idx].ch, DevOpcode.DEVINFO_GET_BOARDINFO);
            }
            for (idx = 0; idx < nCHDac; idx++)
            {
                CheckSignedIntData(ref info.pin_dac[idx].IDtype, DevOpcode.DEVINFO_GET_BOARDINFO);
                CheckSignedIntData(ref info.pin_dac[idx].idx, DevOpcode.DEVINFO_GET_BOARDINFO);
                CheckSignedIntData(ref info.pin_dac[idx].ch, DevOpcode.DEVINFO_GET_BOARDINFO);
            }

            return retval;
        }

        /// <summary>
        /// Writes ID and Name onto the caller's DeviceInfo object. There is no null check, so info
        /// must be non-null.
        /// </summary>
        public static ErrorLog Parse_GetDeviceNameAndID(byte[] ret_data, int len, DeviceInfo info)
        {
            ErrorLog retval = ErrorLog.Success;

            if (ret_data[0] != DevOpcode.DEVINFO_ACK_IDNAME)
            {
                retval = ErrorLog.Ackunknown;
                return retval;
            }

            // The ID is byte 9; bytes 1–8 are not read by this parser.
            info.ID = ret_data[9];

            // The name is at most DSPNAME_MAXLEN bytes from offset 10, copied as zero-terminated
            // bytes and trimmed in the same way as the board model name.
            char[] cb20 = new char[CommonDef.DSPNAME_MAXLEN + 1];
            for (int i = 0; i < CommonDef.DSPNAME_MAXLEN; i++)
            {
                cb20[i] = (char)ret_data[10 + i];
                if (cb20[i] == 0) break;
            }
            string temp_name = new string(cb20);
            temp_name = temp_name.Trim('\0');
            info.Name = temp_name;

            // The ID is passed to CheckSignedIntData only after it has been assigned.
            CheckSignedIntData(ref info.ID, DevOpcode.DEVINFO_GET_IDNAME);
            return retval;
        }
    }
}
