using System;
using XF_CoreCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// One codec, amplifier or pre-amplifier entry of the component library: its type ID, the
    /// index of the chip and the channel on it. mode is used by amplifier entries only.
    /// </summary>
    public class LibraryElemInfo
    {
        public int IDtype;
        public int idx;
        public int ch;
        public int mode;

        public void Copy(LibraryElemInfo src)
        {
            IDtype = src.IDtype;
            idx = src.idx;
            ch = src.ch;
            mode = src.mode;
        }

        public bool CompareWith(LibraryElemInfo src)
        {
            return IDtype == src.IDtype && idx == src.idx && ch == src.ch && mode == src.mode;
        }
    }

    /// <summary>
    /// One auxiliary pin: its library type and channel; ch -1 marks an unused output mask.
    /// </summary>
    public class PinAuxInfo
    {
        public int IDtype;
        public int ch;

        public void Reset()
        {
            IDtype = 0;
            ch = 0;
        }

        public void Copy(PinAuxInfo src)
        {
            IDtype = src.IDtype;
            ch = src.ch;
        }
    }

    /// <summary>
    /// Communication ports the board reports.
    /// </summary>
    public class CommInterfaceInfo
    {
        public bool bRS232;
        public bool bRS485;
        public bool bEthernet;
        public bool bUSB;
        public bool bBluetooth;

        public void Copy(CommInterfaceInfo src)
        {
            bRS232 = src.bRS232;
            bRS485 = src.bRS485;
            bEthernet = src.bEthernet;
            bUSB = src.bUSB;
            bBluetooth = src.bBluetooth;
        }
    }

    /// <summary>
    /// Hardware description read from the board: models, counts, serial numbers and the library
    /// entry of every pin. The pin vectors follow the counts through the InitAlloc methods.
    /// </summary>
    public class BoardInfo
    {
        public byte CoreVer;
        public byte BoardVer;
        public byte BoardFamily;
        public byte DSPModel;
        public byte MCUModel;
        public byte FlashModel;
        public byte clock;
        public int BTModel;
        public CommInterfaceInfo comm_interface;
        public UInt64 SN;
        public UInt64 daughterSN;
        public int manufacturer_id;
        public string model_name;
        public int HWFix_Revision;

        public int num_HW_in;
        public int num_HW_out;
        public int num_aux_ad;
        public int num_aux_in;
        public int num_aux_out;

        public LibraryElemInfo[] pin_premic;
        public LibraryElemInfo[] pin_adc;
        public LibraryElemInfo[] pin_dac;
        public LibraryElemInfo[] pin_amplifier;
        public PinAuxInfo[] pin_aux_ad;
        public PinAuxInfo[] pin_aux_in;
        public PinAuxInfo[] pin_aux_out;
        public GPIOType[] pin_gpio;

        public BoardInfo()
        {
            comm_interface = new CommInterfaceInfo();
            // All ones means no serial number is known, as for the daughter board.
            SN = UInt64.MaxValue;
            daughterSN = UInt64.MaxValue;
            manufacturer_id = -1;
            model_name = string.Empty;
            pin_gpio = new GPIOType[32];
            for (int i = 0; i < pin_gpio.Length; i++)
                pin_gpio[i] = GPIOType.GPIO_NONE;
            InitAllocVect();
        }

        public void InitAllocVect()
        {
            InitAllocPINVect();
            InitAllocAUXVect();
        }

        /// <summary>
        /// Sizes the codec and amplifier vectors from num_HW_in and num_HW_out. Entries that
        /// already exist are kept, new ones start empty.
        /// </summary>
        public void InitAllocPINVect()
        {
            pin_premic = Resize(pin_premic, num_HW_in);
            pin_adc = Resize(pin_adc, num_HW_in);
            pin_dac = Resize(pin_dac, num_HW_out);
            pin_amplifier = Resize(pin_amplifier, num_HW_out);
        }

        public void InitAllocAUXVect()
        {
            pin_aux_ad = Resize(pin_aux_ad, num_aux_ad);
            pin_aux_in = Resize(pin_aux_in, num_aux_in);
            pin_aux_out = Resize(pin_aux_out, num_aux_out);
        }

        private static T[] Resize<T>(T[] vect, int num) where T : new()
        {
            T[] ret = new T[Math.Max(0, num)];
            for (int i = 0; i < ret.Length; i++)
                ret[i] = (vect != null && i < vect.Length && vect[i] != null) ? vect[i] : new T();
            return ret;
        }

        /// <summary>
        /// Copies every value into fresh vectors, so this board shares no entry with src.
        /// </summary>
        public void Copy(BoardInfo src)
        {
            CoreVer = src.CoreVer;
            BoardVer = src.BoardVer;
            BoardFamily = src.BoardFamily;
            DSPModel = src.DSPModel;
            MCUModel = src.MCUModel;
            FlashModel = src.FlashModel;
            clock = src.clock;
            BTModel = src.BTModel;
            comm_interface.Copy(src.comm_interface);
            SN = src.SN;
            daughterSN = src.daughterSN;
            manufacturer_id = src.manufacturer_id;
            model_name = src.model_name;
            HWFix_Revision = src.HWFix_Revision;
            num_HW_in = src.num_HW_in;
            num_HW_out = src.num_HW_out;
            num_aux_ad = src.num_aux_ad;
            num_aux_in = src.num_aux_in;
            num_aux_out = src.num_aux_out;

            pin_premic = null; pin_adc = null; pin_dac = null; pin_amplifier = null;
            pin_aux_ad = null; pin_aux_in = null; pin_aux_out = null;
            InitAllocVect();
            for (int i = 0; i < num_HW_in; i++)
            {
                pin_premic[i].Copy(src.pin_premic[i]);
                pin_adc[i].Copy(src.pin_adc[i]);
            }
            for (int i = 0; i < num_HW_out; i++)
            {
                pin_dac[i].Copy(src.pin_dac[i]);
                pin_amplifier[i].Copy(src.pin_amplifier[i]);
            }
            for (int i = 0; i < num_aux_ad; i++)
                pin_aux_ad[i].Copy(src.pin_aux_ad[i]);
            for (int i = 0; i < num_aux_in; i++)
                pin_aux_in[i].Copy(src.pin_aux_in[i]);
            for (int i = 0; i < num_aux_out; i++)
                pin_aux_out[i].Copy(src.pin_aux_out[i]);
            Array.Copy(src.pin_gpio, pin_gpio, Math.Min(src.pin_gpio.Length, pin_gpio.Length));
        }

        #region Firmware file
        // The board information a firmware file carries, one method per layout. The revisions in
        // the names are those the layouts end at: _16CHANNEL, AMPLI_PINAUX, PREMIC_LIB, BTMODEL,
        // _32CHANNEL and NUMCHSW_MAX_OPT. Fields later layouts gate by revision are absent
        // before r955.
        public void FromBytes_r323(byte[] data, int offset)
        {
            FromFileLayout(0, 8, false, false, false, data, offset);
        }

        public void FromBytes_r434(byte[] data, int offset)
        {
            FromFileLayout(0, 16, false, false, false, data, offset);
        }

        public void FromBytes_r515(byte[] data, int offset)
        {
            FromFileLayout(0, 16, true, false, false, data, offset);
        }

        public void FromBytes_r545(byte[] data, int offset)
        {
            FromFileLayout(0, 16, true, true, false, data, offset);
        }

        public void FromBytes_r613(byte[] data, int offset)
        {
            FromFileLayout(0, 16, true, true, true, data, offset);
        }

        public void FromBytes_r955(uint swrev, byte[] data, int offset)
        {
            FromFileLayout(swrev, 32, true, true, true, data, offset);
        }

        public void FromBytes(uint swrev, byte[] data, int offset)
        {
            FromFileLayout(swrev, -1, true, true, true, data, offset);
        }

        /// <summary>
        /// The fields come in the order of the firmware file header that DeviceParams.VerifyHeader
        /// checks, without its leading licence words, and the model name follows as 20 one-byte
        /// characters. A value the header takes as "any" (0xFF, 0xFFFF, a 0xFE version list) leaves
        /// the board's value as it is: it is kept as 0xFF in byte fields and as -1 in counts and pin
        /// fields, as DeviceParams.CreateNewBoardInfo expects. Each pin table holds maxch entries,
        /// or with maxch -1 as many as the count read before it.
        /// </summary>
        private void FromFileLayout(uint swrev, int maxch, bool bAux, bool bPremic, bool bBTModel, byte[] data, int offset)
        {
            CoreVer = ReadVersion(data, ref offset);
            BoardVer = ReadVersion(data, ref offset);
            BoardFamily = (swrev >= WCommon.RevChange.BOARD_FAMILY) ? data[offset++] : (byte)0xFF;
            DSPModel = data[offset++];
            MCUModel = data[offset++];
            FlashModel = data[offset++];
            clock = data[offset++];
            BTModel = bBTModel ? data[offset++] : 0xFF;
            manufacturer_id = Word(data, ref offset);
            num_HW_in = Count(data[offset++]);
            num_HW_out = Count(data[offset++]);
            HWFix_Revision = -1;
            if (swrev >= WCommon.RevChange.FIXHWREVISION)
            {
                HWFix_Revision = BitConverter.ToInt32(data, offset);
                offset += 4;
            }
            num_aux_ad = num_aux_in = num_aux_out = -1;
            if (bAux)
            {
                num_aux_ad = Count(data[offset++]);
                num_aux_in = Count(data[offset++]);
                num_aux_out = Count(data[offset++]);
            }
            SN = UInt64.MaxValue;
            if (swrev >= WCommon.RevChange.SERIAL_CHECKHEADER)
            {
                SN = BitConverter.ToUInt64(data, offset);
                offset += 8;
            }
            daughterSN = UInt64.MaxValue;
            if (swrev >= WCommon.RevChange.DAUGHTERSN)
            {
                daughterSN = BitConverter.ToUInt64(data, offset);
                offset += 8;
            }
            // Two bits per interface; 1 means present.
            uint comm = BitConverter.ToUInt32(data, offset);
            offset += 4;
            comm_interface.bRS232 = (comm & 3) == 1;
            comm_interface.bRS485 = ((comm >> 2) & 3) == 1;
            comm_interface.bUSB = ((comm >> 4) & 3) == 1;
            comm_interface.bEthernet = ((comm >> 6) & 3) == 1;
            comm_interface.bBluetooth = (swrev >= WCommon.RevChange.BLUETOOTH_CHECKHEADER) && ((comm >> 8) & 3) == 1;

            pin_adc = ReadPins(data, ref offset, (maxch < 0) ? num_HW_in : maxch);
            pin_premic = bPremic ? ReadPins(data, ref offset, (maxch < 0) ? num_HW_in : maxch) : new LibraryElemInfo[0];
            pin_dac = ReadPins(data, ref offset, (maxch < 0) ? num_HW_out : maxch);
            pin_amplifier = ReadPins(data, ref offset, (maxch < 0) ? num_HW_out : maxch);
            pin_aux_ad = bAux ? ReadAux(data, ref offset, (maxch < 0) ? num_aux_ad : 16, 1) : new PinAuxInfo[0];
            pin_aux_in = bAux ? ReadAux(data, ref offset, (maxch < 0) ? num_aux_in : 16, 1) : new PinAuxInfo[0];
            pin_aux_out = bAux ? ReadAux(data, ref offset, (maxch < 0) ? num_aux_out : 16, 4) : new PinAuxInfo[0];

            for (int i = 0; i < pin_gpio.Length; i++)
                pin_gpio[i] = (swrev >= WCommon.RevChange.GPIO_CONFIG) ? (GPIOType)data[offset++] : GPIOType.GPIO_INVALID;

            int len = 0;
            while (len < 20 && data[offset + len] != 0)
                len++;
            model_name = new string(Array.ConvertAll(data[offset..(offset + len)], b => (char)b));
        }

        private static byte ReadVersion(byte[] data, ref int offset)
        {
            byte ver = data[offset++];
            if (ver == 0xFE)
            {
                offset += 1 + data[offset];
                ver = 0xFF;
            }
            return ver;
        }

        private static int Count(byte val)
        {
            return (val == 0xFF) ? -1 : val;
        }

        private static int Word(byte[] data, ref int offset)
        {
            ushort val = BitConverter.ToUInt16(data, offset);
            offset += 2;
            return (val == 0xFFFF) ? -1 : val;
        }

        /// <summary>
        /// All types (16 bits each), then all indexes, then all channels (one byte each).
        /// </summary>
        private static LibraryElemInfo[] ReadPins(byte[] data, ref int offset, int num)
        {
            LibraryElemInfo[] pins = Resize<LibraryElemInfo>(null, num);
            foreach (LibraryElemInfo pin in pins)
                pin.IDtype = Word(data, ref offset);
            foreach (LibraryElemInfo pin in pins)
                pin.idx = Count(data[offset++]);
            foreach (LibraryElemInfo pin in pins)
                pin.ch = Count(data[offset++]);
            return pins;
        }

        /// <summary>
        /// All types (16 bits each), then all channels, chlen bytes each.
        /// </summary>
        private static PinAuxInfo[] ReadAux(byte[] data, ref int offset, int num, int chlen)
        {
            PinAuxInfo[] pins = Resize<PinAuxInfo>(null, num);
            foreach (PinAuxInfo pin in pins)
                pin.IDtype = Word(data, ref offset);
            foreach (PinAuxInfo pin in pins)
            {
                pin.ch = (chlen == 4) ? BitConverter.ToInt32(data, offset) : Count(data[offset]);
                offset += chlen;
            }
            return pins;
        }
        #endregion
    }
}
