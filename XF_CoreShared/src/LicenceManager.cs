/*
 * Keeps a fixed table of licence entries, each tying a LicenceEnum value to a caption, a block
 * index into a ulong array, a position slot and a bitmask. A licence is granted by OR-ing its mask
 * into the array and counts as active only when every bit of its mask is set. CryptLicence and
 * DeCryptLicence XOR a 64-bit licence word with RC4Encryptor keystream bytes keyed by the serial
 * number. Lookups scan the table in order and stop at the first matching entry. IsActivated and
 * IsConfWizardActivated can skip the bit test when AdminSettingsManager reports loaded settings.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace XF_CoreShared
{
    public class LicenceManager
    {
        /// <summary>
        /// Filled once by the constructor; its order is the order GetLicenceList reports entries
        /// in.
        /// </summary>
        List<LicenceInfo> licence_list;

        public LicenceManager()
        {
            licence_list = new List<LicenceInfo>();

            LicenceInfo lic;
            
            lic = new LicenceInfo(  LicenceEnum.Percept
                                  , "Percept");
            // block picks which element of the caller's licence array holds this mask, and
            // pos_bytearray is the slot GetLicenceEnum_inByteArray matches on. Every entry here
            // uses block 0, so a one-element array covers the whole table.
            lic.block = 0;
            lic.pos_bytearray = 0;
            lic.mask = (ulong)(0b0000010000000000000010010000100000000000000000000001001000001000);
            // Only entries with this flag make IsConfWizardActivated return true.
            lic.hasConfWizard = true;
            licence_list.Add(lic);

            lic = new LicenceInfo(  LicenceEnum.NoiseMasking
                                    , "Infuse");
            lic.block = 0;
            lic.pos_bytearray = 1;
            lic.mask = (ulong)(0b0000000010001000001000000000001000001010000000000010000000000000);
            lic.hasConfWizard = true;
            licence_list.Add(lic);

            lic = new LicenceInfo(LicenceEnum.ANC
                                    , "ANC");
            lic.block = 0;
            lic.pos_bytearray = 2;
            lic.mask = (ulong)0b0000000000100000000000001010000010000000000100000100000000100000;
            lic.hasConfWizard = true;
            licence_list.Add(lic);

            lic = new LicenceInfo(LicenceEnum.Bluetooth
                                    , "Bluetooth");
            lic.block = 0;
            lic.pos_bytearray = 3;
            lic.mask = (ulong)0b0001000000000001100000000000000000000000010000010000010010000000;
            lic.hasConfWizard = false;
            licence_list.Add(lic);

            lic = new LicenceInfo(LicenceEnum.MultiFW
                                    , "Multi Firmware");                                   
            lic.block = 0;
            lic.pos_bytearray = 4;
            lic.mask = (ulong)0b0100000100000100000000000100000000100100000001000000000000000000;
            lic.hasConfWizard = false;
            licence_list.Add(lic);

            lic = new LicenceInfo( LicenceEnum.Audio3D
                                   , "Audio 3D");
            lic.block = 0;
            lic.pos_bytearray = 5;
            lic.mask = (ulong)(0b0000001000000000000001100000000000010000001000000000100000000001);
            lic.hasConfWizard = false;
            licence_list.Add(lic);
        }


        ////////////////////////////////////////////////////////////////////////////
        // Public methods for licence management
        ////////////////////////////////////////////////////////////////////////////

        public static ulong CryptLicence(ulong SN, ulong lic)
        {
            // Both 8-byte buffers come from BitConverter, so they use the machine's byte order.
            // InitStream keeps its default 1024-byte stream, and reading 8 bytes at offset 657
            // ends at 665, inside that range, so Crypt fills ret.
            byte[] ret = new byte[8];
            RC4Encryptor RC4 = new RC4Encryptor();

            RC4.InitStream(BitConverter.GetBytes(SN), 8);
            RC4.Crypt(BitConverter.GetBytes(lic), 8, ret, 657);

            // XOR with the same keystream undoes itself, so DeCryptLicence(SN, CryptLicence(SN,
            // x)) returns x.
            return BitConverter.ToUInt64(ret, 0);
        }

        public static ulong DeCryptLicence(ulong SN, ulong lic_crypt)
        {
            byte[] ret = new byte[8];
            RC4Encryptor RC4 = new RC4Encryptor();

            RC4.InitStream(BitConverter.GetBytes(SN), 8);
            // Same key and offset as CryptLicence, so this reverses it only when SN matches the
            // one used to encrypt.
            RC4.DeCrypt(BitConverter.GetBytes(lic_crypt), 8, ret, 657);

            return BitConverter.ToUInt64(ret, 0);
        }

        /////////////////////////////////////////////////////////////////////////
        // Public methods for consultations
        /////////////////////////////////////////////////////////////////////////
        public bool AddLicence(LicenceEnum lic, ulong[] lic_array)
        {
            foreach (LicenceInfo lic_item in licence_list)
            {
                if (lic_item.ID == lic)
                {
                    // OR keeps the bits of licences already added, and lic_array needs at least
                    // block + 1 elements.
                    lic_array[lic_item.block] |= lic_item.mask;
                    return true;
                }
            }
            // Unknown IDs leave lic_array unchanged.
            return false;
        }

        public LicenceInfo GetLicenceInfo(LicenceEnum lic)
        {
            foreach (LicenceInfo lic_item in licence_list)
            {
                if (lic_item.ID == lic)
                {
                    return lic_item;
                }
            }
            // Callers must handle null for an ID that has no entry.
            return null;
        }

        public LicenceEnum GetLicenceEnum_inByteArray(int iBlock, int pos)
        {
            foreach (LicenceInfo lic_item in licence_list)
            {
                if ((lic_item.block == iBlock) && (lic_item.pos_bytearray == pos))
                {
                    return lic_item.ID;
                }
            }

            // No entry matches both values, for example block 0 with position 6.
            return LicenceEnum.NotDef;
        }

        public void GetLicenceList(ulong[] lic_array, ref List<LicenceEnum> lic_list)
        {
            // With a null list the method returns without doing anything.
            if (lic_list == null)
                return;

            foreach (LicenceInfo lic_item in licence_list)
            {
                bool add = true;
                // A null array lists every entry. Otherwise the bypass is turned off so that admin
                // settings don't make every licence appear active.
                if (lic_array != null)
                {
                    add = IsActivated(lic_item.ID, lic_array, false);
                }
                if (add)
                {
                    lic_list.Add(lic_item.ID);
                }
            }
        }

        public void GetLicenceList(ulong[] lic_array, ref List<string> lic_list)
        {
            if (lic_list == null)
                return;

            foreach (LicenceInfo lic_item in licence_list)
            {
                bool add = true;
                if (lic_array != null)
                {
                    add = IsActivated(lic_item.ID, lic_array, false);
                }
                if (add)
                {
                    lic_list.Add(lic_item.caption);
                }
            }
        }

        public bool IsActivated(LicenceEnum lic, ulong[] lic_array, bool bypass_if_admin = true)
        {
            // The bypass returns true before lic_array is read, even for IDs not in the table.
            if ((AdminSettingsManager.Instance != null && AdminSettingsManager.Instance.IsLoaded)  
                && bypass_if_admin)
                return true;


            foreach (LicenceInfo lic_item in licence_list)
            {
                if (lic_item.ID == lic)
                {
                    // A partial match is not enough: if only some of the mask bits are set, the
                    // AND differs from the mask and the result is false.
                    return ((lic_array[lic_item.block] & lic_item.mask) == lic_item.mask);
                }
            }
            return false;
        }

        public bool IsConfWizardActivated(ulong[] lic_array, bool bypass_if_admin = true)
        {
            foreach (LicenceInfo lic_item in licence_list)
            {
                // The value is the same on every pass. When it is true, the loop returns at the
                // first entry with hasConfWizard.
                bool bypass = AdminSettingsManager.Instance.IsLoaded && bypass_if_admin;
                if (bypass || ((lic_array[lic_item.block] & lic_item.mask) == lic_item.mask))
                {
                    if (lic_item.hasConfWizard)
                        return true;
                }
            }

            return false; // no licence to display empty configuration
        }
    }
}
