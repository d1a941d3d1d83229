/*
 * Holds per-pin settings: a codec output, an amplifier channel with its list of accepted models, a
 * GPIO pin, draw colours and one event-list line. Each Copy overwrites the existing object field
 * by field. Arrays and the nested AvailableAmpliList are copied into the instances the destination
 * already owns, so references held to them stay valid. DataCompare checks a subset of fields in a
 * fixed order and stops at the first difference. It appends the class name and then that field's
 * name to errstr. PinGPIOInfo can also write itself to a binary stream, and LoadFromFile must read
 * back in exactly the order SaveInFile writes.
 */
using System;
using System.IO;
using Xamarin.Forms;

namespace XF_CoreShared
{
    public class CodecOutInfo
    {
        public double gain;
        public bool bSPDIFtoslink;
        public bool bBalanced;

        /// <summary>
        /// Puts every field back to its language default, the same state a new instance has.
        /// </summary>
        public void Reset()
        {
            gain = 0;
            bSPDIFtoslink = false;
            bBalanced = false;
        }

        public void Copy(CodecOutInfo src)
        {
            gain = src.gain;
            bSPDIFtoslink = src.bSPDIFtoslink;
            bBalanced = src.bBalanced;
        }
    }

    /// <summary>
    /// Amplifier models the device accepts, as a fixed list of 49 library IDs.
    /// </summary>
    public class AvailableAmpliList
    {
        public ushort[] list;
        public bool bEmptyAmpli;
        public bool bFixedAmpli;

        public AvailableAmpliList()
        {
            // All 49 entries start at zero, and bEmptyAmpli starts true to match.
            list = new ushort[49];
            bEmptyAmpli = true;
            bFixedAmpli = false;
        }

        public void Copy(AvailableAmpliList src)
        {
            // Copies exactly list.Length (49) values into the existing array, so src.list must
            // hold at least that many.
            Array.Copy(src.list, list, list.Length);
            bEmptyAmpli = src.bEmptyAmpli;
            bFixedAmpli = src.bFixedAmpli;
        }
    }

    /// <summary>
    /// Configuration of one amplifier channel. The *_ch fields name the control or monitor
    /// channel of each function, -1 when the board has none; gain is in dB, impedance in ohm.
    /// </summary>
    public class PinAmpliConfig
    {
        public bool enable;
        public bool powerdown;
        public bool powermute;
        public double gain;
        public double maxvolt;
        public double impedance;
        public int mode;
        public int resistance;
        public int enable_ch;
        public int powerdown_ch;
        public int powermute_ch;
        public int overcurr_ch;
        public int overtemp_ch;
        public int protection_ch;
        public int clip_ch;
        public int temp_ch;
        public bool bRealA;
        public bool bRealV;
        public AvailableAmpliList available_ampli;

        /// <summary>
        /// Only enable (true), impedance (8), mode, resistance and every *_ch (-1) get values here;
        /// powerdown, powermute, gain, maxvolt, bRealA and bRealV keep false or 0.
        /// </summary>
        public PinAmpliConfig()
        {
            available_ampli = new AvailableAmpliList();
            enable = true;
            impedance = 8;
            mode = resistance = -1;
            enable_ch = powerdown_ch = powermute_ch = overcurr_ch = -1;
            overtemp_ch = protection_ch = clip_ch = temp_ch = -1;
        }

        public void Copy(PinAmpliConfig src)
        {
            enable = src.enable;
            powerdown = src.powerdown;
            powermute = src.powermute;
            gain = src.gain;
            maxvolt = src.maxvolt;
            impedance = src.impedance;
            mode = src.mode;
            resistance = src.resistance;
            enable_ch = src.enable_ch;
            powerdown_ch = src.powerdown_ch;
            powermute_ch = src.powermute_ch;
            overcurr_ch = src.overcurr_ch;
            overtemp_ch = src.overtemp_ch;
            protection_ch = src.protection_ch;
            clip_ch = src.clip_ch;
            temp_ch = src.temp_ch;
            bRealA = src.bRealA;
            bRealV = src.bRealV;
            // Copies into the existing available_ampli instead of sharing src's instance, so later
            // changes to src do not leak in.
            available_ampli.Copy(src.available_ampli);
        }

        /// <summary>
        /// Compares the user settings (not the monitor channels) and names the first that differs.
        /// </summary>
        public bool DataCompare(PinAmpliConfig src, ref string errstr)
        {
            // The prefix is appended even when everything matches, so callers should read errstr
            // only after a false result. maxvolt, resistance, bRealA, bRealV and available_ampli
            // are not compared.
            errstr = errstr + "PinAmpliConfig - ";
            if (enable != src.enable)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => enable);
                return false;
            }
            if (powerdown != src.powerdown)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => powerdown);
                return false;
            }
            if (powermute != src.powermute)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => powermute);
                return false;
            }
            // Exact comparison of doubles: 3.0 against 3.0000001 counts as different.
            if (gain != src.gain)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => gain);
                return false;
            }
            if (impedance != src.impedance)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => impedance);
                return false;
            }
            if (mode != src.mode)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => mode);
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Settings of one GPIO pin: direction and function, active level, the channels it acts on
    /// (one flag per channel) and up to 16 function parameters.
    /// </summary>
    public class PinGPIOInfo
    {
        public GPIOType native_type;
        public GPIOType gpio_type;
        public GPInType in_type;
        public GPOutType out_type;
        public bool bLow;
        public bool bRuleOR;
        public bool[] ch_list;
        public byte[] vect_params;

        public PinGPIOInfo(int nch)
        {
            native_type = GPIOType.GPIO_NONE;
            gpio_type = GPIOType.In;
            // ch_list gets one false entry per channel (nch of them), and vect_params gets 16 zero
            // bytes.
            ch_list = new bool[nch];
            vect_params = new byte[16];
        }

        public void Copy(PinGPIOInfo src)
        {
            // native_type is copied here, but DataCompare ignores it and SaveInFile does not write
            // it.
            native_type = src.native_type;
            gpio_type = src.gpio_type;
            in_type = src.in_type;
            out_type = src.out_type;
            bLow = src.bLow;
            bRuleOR = src.bRuleOR;
            // Copies only as many entries as both arrays hold. Example: destination 4 channels,
            // source 2: entries 0–1 are copied, and entries 2–3 keep their old values.
            Array.Copy(src.ch_list, ch_list, Math.Min(ch_list.Length, src.ch_list.Length));
            // Copies a fixed 16 bytes, so src.vect_params must be at least that long.
            Array.Copy(src.vect_params, vect_params, vect_params.Length);
        }

        public bool DataCompare(PinGPIOInfo src, ref string errstr)
        {
            errstr = errstr + "PinGPIOInfo - ";
            if (gpio_type != src.gpio_type)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => gpio_type);
                return false;
            }
            // A difference in either in_type or out_type is reported under the name in_type.
            if (in_type != src.in_type || out_type != src.out_type)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => in_type);
                return false;
            }
            // A difference in either bLow or bRuleOR is reported under the name bLow.
            if (bLow != src.bLow || bRuleOR != src.bRuleOR)
            {
                errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => bLow);
                return false;
            }
            // Loops over this object's channel count, so src.ch_list must be at least as long or
            // indexing throws.
            for (int i = 0; i < ch_list.Length; i++)
            {
                if (ch_list[i] != src.ch_list[i])
                {
                    errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => ch_list);
                    return false;
                }
            }
            for (int i = 0; i < vect_params.Length; i++)
            {
                if (vect_params[i] != src.vect_params[i])
                {
                    errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => vect_params);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The channel list is written with its length, so a file from a device with a different
        /// channel count still reads back; extra channels are skipped.
        /// </summary>
        public void SaveInFile(BinaryWriter bw)
        {
            // The three enums go out as 4-byte ints and each bool as one byte.
            bw.Write((int)gpio_type);
            bw.Write((int)in_type);
            bw.Write((int)out_type);
            bw.Write(bLow);
            bw.Write(bRuleOR);
            // Example: with nch 8, this writes a 4-byte count of 8 followed by 8 one-byte flags.
            bw.Write(ch_list.Length);
            foreach (bool b in ch_list) bw.Write(b);
            // The 16 bytes are written without a length prefix, so the reader depends on that size
            // staying fixed.
            bw.Write(vect_params);
        }

        /// <summary>
        /// Reads fields in the same order SaveInFile writes them, and leaves native_type untouched.
        /// </summary>
        public void LoadFromFile(BinaryReader br, int rev)
        {
            gpio_type = (GPIOType)br.ReadInt32();
            in_type = (GPInType)br.ReadInt32();
            out_type = (GPOutType)br.ReadInt32();
            bLow = br.ReadBoolean();
            bRuleOR = br.ReadBoolean();
            int n = br.ReadInt32();
            // All n flags are read to keep the stream position right, but only the first
            // ch_list.Length are kept. Example: file 8, object 4: keeps the first 4; file 2,
            // object 4: entries 2–3 keep their current values.
            for (int i = 0; i < n; i++)
            {
                bool b = br.ReadBoolean();
                if (i < ch_list.Length) ch_list[i] = b;
            }
            // Reads back the fixed 16 bytes written last by SaveInFile.
            br.Read(vect_params, 0, vect_params.Length);
        }
    }

    /// <summary>
    /// The two colours a pin of the given status is drawn with; the constructor colours are the
    /// defaults RestoreDefault brings back.
    /// </summary>
    public class PinColorInfo
    {
        public PinObjStatus ID;
        public string Name;
        public Color Color1;
        public Color Color2;
        private Color default1;
        private Color default2;

        public PinColorInfo(PinObjStatus id, string name, Color color1, Color color2)
        {
            ID = id;
            Name = name;
            // Color is a struct, so later edits to Color1 or Color2 never change the stored
            // defaults.
            Color1 = default1 = color1;
            Color2 = default2 = color2;
        }

        public void RestoreDefault()
        {
            Color1 = default1;
            Color2 = default2;
        }
    }

    /// <summary>
    /// One line of the event list.
    /// </summary>
    public class LogEntry
    {
        public int Index { get; set; }
        public DateTime DateTime { get; set; }
        public string Message { get; set; }
        public string TextColor { get; set; }
    }
}
