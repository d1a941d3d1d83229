using System;
using System.IO;
using System.Linq;
using System.Xml;
using XF_CoreCommon;
using XF_DSPComponent;
using static XF_CoreCommon.WCommon;
using EQType = XF_CoreCommon.EQType;
using EQFilterType = XF_CoreCommon.EQFilterType;
using EQDynCurve = XF_CoreCommon.EQDynCurve;
using FWType = XF_CoreCommon.FWType;
using FIRFilterDesign = XF_CoreCommon.FIRFilterDesign;

namespace XF_CoreShared
{
    /// <summary>
    /// Helpers shared by the parts: conversions, fixed-length text fields, firmware type lookup and
    /// the filter designs, which hand on to the DSP component.
    /// </summary>
    public static class Utility
    {
        #region Resources
        /// <summary>
        /// The resource scrambling of the native library, applied in place to data[start..start+len).
        /// </summary>
        public static void ForwardBytes(ref byte[] data, int start, int len)
        {
            CommonDef.ForwardBytes(ref data, start, len);
        }

        public static void ForwardBits(ref byte[] data, int start, int len)
        {
            CommonDef.ForwardBits(ref data, start, len);
        }
        #endregion Resources

        #region Filter design
        /// <summary>
        /// Redesigns the biquad sections of the bands eqtype uses, in band order. Every section not
        /// designed is a pass-through (b0 = a0 = 1); nSez is the number of designed sections.
        /// </summary>
        public static void DesignEqBank(EQType eqtype, EQChannelParams eq, int SR)
        {
            int nsec = eq.taps.Length / 6;
            for (int i = 0; i < eq.taps.Length; i++)
                eq.taps[i] = 0;
            for (int i = 0; i < nsec; i++)
            {
                eq.taps[i * 6 + 0] = 1.0;
                eq.taps[i * 6 + 3] = 1.0;
            }
            eq.nSez = 0;

            if (eqtype == EQType.GEQ30)
            {
                // Graphic bands have a gain only: fixed centre frequency, Q 0 (Bristow-Johnson).
                for (int i = 0; i < eq.geq30.Length && i < Defines.freqC.Length; i++)
                    DesignSection(eq, EQFilterType.BristowJohnson, Defines.freqC[i], eq.geq30[i].gain, 0, 1, SR);
            }
            if (eqtype == EQType.PEQ5p2)
            {
                foreach (PEQFilterParams b in eq.peq5)
                    if (b.enable) DesignSection(eq, b.type, b.freq, b.gain, b.Q, b.ripple, SR);
            }
            if (eqtype == EQType.PEQ10 || ((eqtype == EQType.PEQ10_v15b || eqtype == EQType.PhEQ_v15b) && eq.bEnable_peq10_v15b))
            {
                foreach (PEQFilterParams b in eq.peq10)
                    if (b.enable) DesignSection(eq, b.type, b.freq, b.gain, b.Q, b.ripple, SR);
            }
            if (eqtype == EQType.PhEQ || ((eqtype == EQType.PEQ10_v15b || eqtype == EQType.PhEQ_v15b) && eq.bEnable_pheq_v15b))
            {
                // An all-pass band carries its phase angle where other bands carry the gain.
                foreach (PhaseEQParams b in eq.pheq)
                    if (b.enable) DesignSection(eq, b.type, b.freq, b.angle, b.Q, 1, SR);
            }
        }

        private static void DesignSection(EQChannelParams eq, EQFilterType type, float freq, float gain, float Q, float ripple, int SR)
        {
            if ((eq.nSez + 1) * 6 > eq.taps.Length)
                return;
            double[] coeffs = new double[6];
            DSPWrapper.Instance.DesignParametric_Wrapper(type, freq, gain, Q, ripple, eq.speaker_freq, eq.speaker_q, ref coeffs, SR);
            Array.Copy(coeffs, 0, eq.taps, 6 * eq.nSez, 6);
            eq.nSez++;
        }

        /// <summary>
        /// Designs one dynamic-EQ band; curve chooses which of its tap sets the DSP component fills.
        /// </summary>
        public static void DesignEQDyn(EQDynCurve curve, EQDynFilterParams p, int SR, int gain_curr)
        {
            DSPWrapper.Instance.DesignEQDyn_Wrapper(curve, p.enable, p.type, p.freq, p.gain, p.gain_target, gain_curr, p.Q,
                ref p.taps_peq, ref p.taps_target, ref p.taps_current, SR);
        }

        /// <summary>
        /// Designs the FIR taps: the loaded custom filter when bUseCustom is true (and taps are
        /// loaded), otherwise the system filter with its design method.
        /// </summary>
        public static void DesignFIRFilter(FIRChannelParams fir, int SR)
        {
            if (fir.bUseCustom == true)
            {
                if (fir.custom.taps_loaded != null)
                    DSPWrapper.Instance.DesignCustomFIRFilter_Wrapper((int)fir.custom.original_decf, (int)fir.custom.decf, fir.custom.len,
                        ref fir.custom.bUpdate, ref fir.custom.taps_dec, ref fir.custom.taps_loaded, SR);
                return;
            }

            FIRFilterSystem s = fir.system;
            int decf = (int)s.decf;
            int len = (int)s.len;
            switch (s.method)
            {
                case FIRFilterDesign.Windowing:
                    DSPWrapper.Instance.DesignWindowingFIRFilter_Wrapper(s.shape, s.win_type, decf, len, s.freq1, s.freq2, ref s.taps_dec, SR);
                    break;
                case FIRFilterDesign.ParksMcClellan:
                    s.error = DSPWrapper.Instance.DesignParksMcClellanFIRFilter_Wrapper(s.shape, s.pm_type, ref decf, ref len, s.max_len,
                        s.freq1, s.freq2, s.tBand, s.ripple_pass, s.ripple_stop, s.ripple_fixed, (int)s.slope_fixed, ref s.taps_dec, SR);
                    break;
                case FIRFilterDesign.IFIR:
                    s.error = DSPWrapper.Instance.DesignIFIRFilter_Wrapper(s.shape, ref decf, ref len, s.max_len, s.freq1, s.freq2,
                        s.freq1_stop, s.freq2_stop, s.ripple_pass, s.ripple_stop, ref s.IFIR_firlen1, ref s.IFIR_firlen2, ref s.IFIR_Lfact, ref s.taps_dec, SR);
                    break;
                case FIRFilterDesign.Eigen:
                    s.error = DSPWrapper.Instance.DesignEigenFIRFilter_Wrapper(s.shape, ref decf, ref len, s.max_len,
                        s.freq1, s.freq1_stop, s.eigen_alpha, ref s.taps_dec, SR);
                    break;
            }
            // The optimising designs choose their own decimation and length.
            s.decf = (FIRFilterDec)decf;
            s.len_accurate = len;
        }

        /// <summary>
        /// Makes every 6-coefficient section of a cascade a pass-through (b0 = a0 = 1).
        /// </summary>
        public static void InitSOS(float[] taps)
        {
            for (int i = 0; i + 5 < taps.Length; i += 6)
            {
                taps[i + 0] = 1; taps[i + 1] = 0; taps[i + 2] = 0;
                taps[i + 3] = 1; taps[i + 4] = 0; taps[i + 5] = 0;
            }
        }

        public static EQProt GetPrototypeFromType(EQFilterType type)
        {
            string name = type.ToString();
            if (name.Contains("Buttw")) return EQProt.Butterworth;
            if (name.Contains("Cheb1")) return EQProt.Chebyshev1;
            return EQProt.Undefined;
        }

        /// <summary>
        /// Sets one flag per band the EQ type uses and clears the rest; returns the number of
        /// bands. A null vector is created with NUMBAND_EQDSP flags.
        /// </summary>
        public static int EnableBandVector(EQType eqtype, ref bool[] enable)
        {
            if (enable == null)
                enable = new bool[CommonDef.NUMBAND_EQDSP];
            int n = 0;
            if (eqtype == EQType.GEQ30) n = CommonDef.NUMBAND_GEQ30;
            else if (eqtype == EQType.PEQ5p2) n = CommonDef.NUMBAND_PEQ5;
            else if (eqtype == EQType.PEQ10 || eqtype == EQType.PEQ10_v15b) n = CommonDef.NUMBAND_PEQ10;
            else if (eqtype == EQType.PhEQ || eqtype == EQType.PhEQ_v15b) n = CommonDef.NUMBAND_PhEQ;
            for (int i = 0; i < enable.Length; i++)
                enable[i] = i < n;
            return n;
        }
        #endregion Filter design

        #region Units
        /// <summary>
        /// Converts a delay or time between units; sound travels 343 m/s. Samples need a sample
        /// rate: with SR 0 or less a sample value is taken as milliseconds.
        /// </summary>
        public static double ConvertDelay(UMType src, double val, UMType dst, double SR)
        {
            double ms = val;
            if (src == UMType.Meter) ms = val / 343.0 * 1000.0;
            else if (src == UMType.smpl && SR > 0) ms = val * 1000.0 / SR;

            if (dst == UMType.Meter) return ms * 343.0 / 1000.0;
            if (dst == UMType.smpl && SR > 0) return ms * SR / 1000.0;
            return ms;
        }

        public static int SRenum2SRval(SampleRateEnum sr)
        {
            return int.Parse(sr.ToString().TrimStart('_'));
        }

        public static int FSenum2FSval(FrameSizeEnum fs)
        {
            return int.Parse(fs.ToString().TrimStart('_'));
        }

        public static int Bool2Int(bool b)
        {
            return b ? 1 : 0;
        }

        public static bool Int2Bool(int i)
        {
            return i != 0;
        }
        #endregion Units

        #region Firmware and device
        /// <summary>
        /// The device sends the firmware type as a 6-bit code equal to the FWType value; 0x3F is
        /// the bootloader and any other code is Unknown.
        /// </summary>
        public static FWType GetFirmwareType(byte code)
        {
            if (code == 0x3F) return FWType.Bootloader;
            if (code <= (byte)FWType.SOLNEREX_Sub_Adv) return (FWType)code;
            return FWType.Unknown;
        }

        /// <summary>
        /// Older firmware names its type in a short caption, the FWType name ("NOS", "ANC", ...);
        /// a caption starting with "BOOT" is the bootloader.
        /// </summary>
        public static FWType GetFirmwareType_fromCaption(char[] caption)
        {
            string s = new string(caption).Trim('\0', ' ').ToUpperInvariant();
            if (s.StartsWith("BOOT")) return FWType.Bootloader;
            foreach (FWType t in Enum.GetValues(typeof(FWType)))
            {
                if (t.ToString().ToUpperInvariant() == s && t != FWType.M11 && t != FWType.M22)
                    return t;
            }
            return FWType.Unknown;
        }

        public static string GetFirmwareString(FWType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// A device belongs to this software when its manufacturer ID is ours; with bCheckFWType
        /// it must also run a known firmware type.
        /// </summary>
        public static bool IsDeviceIDCompatible(FWType type, int dev_manID, int sw_manID, bool bCheckFWType = false)
        {
            if (bCheckFWType && (type == FWType.Unknown || type == FWType.Notdef || type == FWType.NoProc))
                return false;
            return dev_manID == sw_manID;
        }

        /// <summary>
        /// Number of channels a GPIO function acts on: an input function drives the output modules,
        /// an output function follows the input pins; no function (type 0) acts on none.
        /// </summary>
        public static int GetGPIONumChannels(int gpio_type, byte type, int nInMod, int nOutMod, int nPinIn, int nPinOut, ref bool bTrigOrController)
        {
            bTrigOrController = (gpio_type == (int)GPIOType.In) && (type != 0);
            if (type == 0) return 0;
            return (gpio_type == (int)GPIOType.In) ? nOutMod : nPinIn;
        }

        /// <summary>
        /// Side a Percept output plays: its zone side, or both sides for a centre output and, with
        /// bSubBoth, for a subwoofer or shaker.
        /// </summary>
        public static int GetPerceptSide(ZoneSideType side, ZoneXoverType xotype, bool bSubBoth)
        {
            if (bSubBoth && (xotype == ZoneXoverType.Subwoofer || xotype == ZoneXoverType.Shaker))
                return (int)PerceptSide.Both;
            if (side == ZoneSideType.Left) return (int)PerceptSide.Left;
            if (side == ZoneSideType.Right) return (int)PerceptSide.Right;
            return (int)PerceptSide.Both;
        }

        private static readonly Random rnd = new Random();

        /// <summary>
        /// A new preset ID, random and never 0 or UInt32.MaxValue (the "none" values).
        /// </summary>
        public static uint CreatePresetID()
        {
            lock (rnd)
            {
                return (uint)rnd.Next(1, int.MaxValue);
            }
        }

        /// <summary>
        /// Serial number as hex text: all 16 digits with bFull (as the server expects it),
        /// without leading zeros otherwise.
        /// </summary>
        public static void CreateSNString(ulong SN, ref string str, bool bFull = false)
        {
            str = bFull ? SN.ToString("X16") : SN.ToString("X");
        }

        public static void CreateMACString(byte[] mac, ref string str)
        {
            str = string.Join(":", mac.Select(b => b.ToString("X2")));
        }

        public static string ConvertIP2String(byte[] ip)
        {
            return string.Join(".", ip);
        }

        /// <summary>
        /// An address the program can bind to or send to: four bytes, not 0.x.x.x, not multicast or
        /// above (224 and up). Loopback (127.0.0.1) is valid.
        /// </summary>
        public static bool IsValidIP(byte[] ip)
        {
            if (ip == null || ip.Length != 4) return false;
            return ip[0] != 0 && ip[0] < 224;
        }

        public static string GetVersionString(VersType ver, int nfields)
        {
            if (ver == null) return string.Empty;
            if (nfields == 3) return ver.Major + "." + ver.Minor + "." + ver.Build;
            return ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision;
        }

        /// <summary>
        /// A device log entry as text: its data bytes in hex, without the trailing zeros. No entry
        /// is reported as a fault.
        /// </summary>
        public static bool GetTextLogDataEntry(int idx, int idxlen, byte[] data, ref string msg)
        {
            int n = data.Length;
            while (n > 0 && data[n - 1] == 0) n--;
            msg = BitConverter.ToString(data, 0, n).Replace("-", " ");
            return false;
        }

        /// <summary>
        /// The 8-byte log payload the software adds to a device log: log ID, error and parameter.
        /// </summary>
        public static void CreateSWLogData_forDSP(int logid, int err, int wParam, byte[] content)
        {
            Array.Copy(BitConverter.GetBytes((ushort)logid), 0, content, 0, 2);
            Array.Copy(BitConverter.GetBytes((ushort)err), 0, content, 2, 2);
            Array.Copy(BitConverter.GetBytes(wParam), 0, content, 4, 4);
        }

        public static byte Hex2Byte(char[] str, int idx)
        {
            return Convert.ToByte(new string(str, idx, 2), 16);
        }

        public static ushort Hex2Short(char[] str, int idx)
        {
            return Convert.ToUInt16(new string(str, idx, 4), 16);
        }
        /// <summary>
        /// Firmware revision of a RevChange threshold: CommonDef.GetFWRevChange as an extension.
        /// </summary>
        public static uint GetFWRevChange(this int swrev)
        {
            return CommonDef.GetFWRevChange(swrev);
        }

        /// <summary>
        /// Message-box text for an error no language entry describes: the device, the operation
        /// and the error code.
        /// </summary>
        public static string GetGenericErrorString(int devID, int opcode, int err)
        {
            return "ID " + devID + " [0x" + opcode.ToString("X4") + "] [Code 0x" + err.ToString("X4") + "]";
        }

        /// <summary>
        /// The state the serial-number database gives a tag, as its number.
        /// </summary>
        public static SOLNEREXStatus GetSOLNEREXStatus(int tag)
        {
            return (SOLNEREXStatus)tag;
        }

        /// <summary>
        /// Name of a device module in the groups tree: the device name and the module number from 1.
        /// </summary>
        public static string CreateTreeViewItemName(string devname, int idxmod)
        {
            return devname + " " + (idxmod + 1);
        }

        /// <summary>
        /// Tree item ID of a device module in a group: group, device ID and module, a byte each.
        /// </summary>
        public static void DeviceID2TreeViewID(int devID, int idxmod, int group, ref int vtid)
        {
            vtid = ((group & 0xFF) << 16) | ((devID & 0xFF) << 8) | (idxmod & 0xFF);
        }
        #endregion Firmware and device

        #region Text and files
        /// <summary>
        /// A password is set when any of its characters is not 0.
        /// </summary>
        public static bool PswdIsSet(char[] pswd)
        {
            return pswd != null && pswd.Any(c => c != '\0');
        }

        /// <summary>
        /// Fills buf with at most len characters of str in the 2-byte TCHAR form the files use:
        /// each character as two chars, low byte first. The rest of buf is cleared; a buf too short
        /// for len characters is replaced.
        /// </summary>
        public static void String2TCHAR(string str, int len, ref char[] buf)
        {
            if (buf == null || buf.Length < 2 * len)
                buf = new char[2 * len];
            Array.Clear(buf, 0, buf.Length);
            if (str == null) return;
            for (int i = 0; i < len && i < str.Length && 2 * i + 1 < buf.Length; i++)
            {
                buf[2 * i] = (char)(str[i] & 0xFF);
                buf[2 * i + 1] = (char)(str[i] >> 8);
            }
        }

        /// <summary>
        /// Reverse of String2TCHAR; stops at the first 0 character.
        /// </summary>
        public static void TCHAR2String(char[] buf, int len, ref string str)
        {
            char[] tmp = new char[len];
            int n = 0;
            for (; n < len && 2 * n + 1 < buf.Length; n++)
            {
                tmp[n] = (char)((buf[2 * n] & 0xFF) | ((buf[2 * n + 1] & 0xFF) << 8));
                if (tmp[n] == '\0') break;
            }
            str = new string(tmp, 0, n);
        }

        /// <summary>
        /// Writes str as a fixed field of maxlen characters, in TCHAR form when bTCHAR is true.
        /// </summary>
        public static void SaveStringInFile(BinaryWriter bw, string str, int maxlen, bool bTCHAR = false)
        {
            char[] buf = new char[bTCHAR ? 2 * maxlen : maxlen];
            if (bTCHAR)
                String2TCHAR(str, maxlen, ref buf);
            else if (str != null)
                str.CopyTo(0, buf, 0, Math.Min(maxlen, str.Length));
            bw.Write(buf);
        }

        public static void LoadStringFromFile(BinaryReader br, ref string str, int maxlen, bool bTCHAR = false)
        {
            char[] buf = br.ReadChars(bTCHAR ? 2 * maxlen : maxlen);
            if (bTCHAR)
                TCHAR2String(buf, maxlen, ref str);
            else
                str = new string(buf).Trim('\0');
        }

        public static bool IsValidPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return false;
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0) return false;
            return Path.IsPathRooted(path);
        }

        /// <summary>
        /// Deletes the files and subfolders of folder, keeping the folder. Files in use are left.
        /// </summary>
        public static void EmptyFolder(string folder)
        {
            if (!Directory.Exists(folder)) return;
            foreach (string f in Directory.GetFiles(folder))
            {
                try { File.Delete(f); } catch { }
            }
            foreach (string d in Directory.GetDirectories(folder))
            {
                try { Directory.Delete(d, true); } catch { }
            }
        }
        #endregion Text and files

        #region Stored settings
        // Keys the earlier program versions kept in the system registry, and where the settings
        // file holds them now: section and attribute under renleRelSettings.
        private static readonly string[,] regkeys = new string[,] {
            { "NetAdapter", "Network", "Adapter" },
            { "IPAdapter", "Network", "IPAdapter" },
            { "help", "General", "Help" },
            { "autodiscovery", "LoadSave", "AutoDiscovery" },
            { "autosync", "Discovery", "AutoSync" },
            { "lockIP", "Discovery", "LockIP" },
        };

        private static string ReadStoredValue(string key)
        {
            if (LogManager.Instance == null) return null;
            string file = Path.Combine(LogManager.Instance.AppDataFolder, "settings.xml");
            if (!File.Exists(file)) return null;
            for (int i = 0; i < regkeys.GetLength(0); i++)
            {
                if (regkeys[i, 0] != key) continue;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(file);
                    XmlNode node = doc.SelectSingleNode("/renleRelSettings/" + regkeys[i, 1]);
                    XmlAttribute attr = (node == null) ? null : node.Attributes[regkeys[i, 2]];
                    return (attr == null) ? null : attr.Value;
                }
                catch (XmlException)
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads a stored text value; returns false and leaves val when there is none.
        /// </summary>
        public static bool ReadRegKey(string key, ref string val)
        {
            string s = ReadStoredValue(key);
            if (s == null) return false;
            val = s;
            return true;
        }

        /// <summary>
        /// Reads a stored number: "T"/"F" give 1/0 and an address "a.b.c.d" its four bytes in
        /// memory order (as BitConverter.GetBytes gives them back). def when there is none.
        /// </summary>
        public static uint ReadRegKey(string key, uint def)
        {
            string s = ReadStoredValue(key);
            if (s == null) return def;
            if (s == "T") return 1;
            if (s == "F") return 0;
            string[] parts = s.Split('.');
            byte[] ip = new byte[4];
            if (parts.Length == 4 && parts.All(p => byte.TryParse(p, out _)))
            {
                for (int i = 0; i < 4; i++) ip[i] = byte.Parse(parts[i]);
                return BitConverter.ToUInt32(ip, 0);
            }
            uint val;
            return uint.TryParse(s, out val) ? val : def;
        }
        #endregion Stored settings
    }
}
