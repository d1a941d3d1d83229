using System;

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
    }
}
