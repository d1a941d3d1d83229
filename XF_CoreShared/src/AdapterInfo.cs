/*
 * Stores a description, lists of four-byte addresses and masks, a six-byte macaddr and four-byte
 * gateway and dhcp values. Copy makes a deep copy so two instances share no arrays. CompareWith
 * checks another instance field by field and reports whether all of them hold the same values.
 */
using System;
using System.Collections.Generic;

namespace XF_CoreShared
{
    public class AdapterInfo
    {
        public string description;
        public List<byte[]> address_list;
        public List<byte[]> submask_list;
        public byte[] macaddr;
        public byte[] gateway;
        public byte[] dhcp;

        public AdapterInfo()
        {
            address_list = new List<byte[]>();
            submask_list = new List<byte[]>();
            macaddr = new byte[6];
            gateway = new byte[4];
            dhcp = new byte[4];
        }

        /// <summary>
        /// Both lists are cleared before refilling, so no entry from earlier contents survives.
        /// Each source entry gives its first four bytes to a fresh array.
        /// </summary>
        public void Copy(AdapterInfo src)
        {
            description = src.description;

            address_list.Clear();
            foreach (byte[] data in src.address_list)
            {
                byte[] dest = new byte[4];
                Array.Copy(data, dest, 4);
                address_list.Add(dest);
            }

            submask_list.Clear();
            foreach (byte[] data in src.submask_list)
            {
                byte[] dest = new byte[4];
                Array.Copy(data, dest, 4);
                submask_list.Add(dest);
            }

            Array.Copy(src.macaddr, macaddr, 6);

            Array.Copy(src.gateway, gateway, 4);

            Array.Copy(src.dhcp, dhcp, 4);
        }

        /// <summary>
        /// Returns true only when all of these match: the descriptions by string value, the address
        /// counts, every address, the submasks at this instance's indexes, all six macaddr bytes,
        /// and all four gateway and dhcp bytes. Any mismatch leaves false. Example: two instances
        /// that differ only in gateway[3] pass both list loops and fail the final condition.
        /// </summary>
        public Boolean CompareWith(AdapterInfo src)
        {
            Boolean bretval = false;
            if ((description == src.description) &&
                (address_list.Count == src.address_list.Count))
            {
                Boolean bdifferent = false;
                for (int i = 0; i < address_list.Count; ++i)
                {
                    // Only the first four bytes of each entry are compared, the same four bytes
                    // that Copy keeps.
                    if ((address_list[i][0] != src.address_list[i][0]) ||
                        (address_list[i][1] != src.address_list[i][1]) ||
                        (address_list[i][2] != src.address_list[i][2]) ||
                        (address_list[i][3] != src.address_list[i][3]))
                    {
                        bdifferent = true;
                        break;
                    }
                }

                if (!bdifferent)
                {
                    for (int i = 0; i < submask_list.Count; ++i)
                    {
                        if ((submask_list[i][0] != src.submask_list[i][0]) ||
                            (submask_list[i][1] != src.submask_list[i][1]) ||
                            (submask_list[i][2] != src.submask_list[i][2]) ||
                            (submask_list[i][3] != src.submask_list[i][3]))
                        {
                            bdifferent = true;
                            break;
                        }
                    }


                    if (!bdifferent &&
                            (macaddr[0] == src.macaddr[0]) &&
                            (macaddr[1] == src.macaddr[1]) &&
                            (macaddr[2] == src.macaddr[2]) &&
                            (macaddr[3] == src.macaddr[3]) &&
                            (macaddr[4] == src.macaddr[4]) &&
                            (macaddr[5] == src.macaddr[5]) &&
                            (gateway[0] == src.gateway[0]) &&
                            (gateway[1] == src.gateway[1]) &&
                            (gateway[2] == src.gateway[2]) &&
                            (gateway[3] == src.gateway[3]) &&
                            (dhcp[0] == src.dhcp[0]) &&
                            (dhcp[1] == src.dhcp[1]) &&
                            (dhcp[2] == src.dhcp[2]) &&
                            (dhcp[3] == src.dhcp[3]))
                    {
                        bretval = true;
                    }
                }
            }

            return bretval;
        }

    }
}
