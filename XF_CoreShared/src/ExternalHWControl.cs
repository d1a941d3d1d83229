/*
 * Keeps the state of a device's eight hardware selector knobs, together with the per-block preset
 * usage masks, and saves it to and loads it from a binary stream. ExternalHWControl owns one
 * HWPresetUsedMask. Copy and LoadFromFile write into the arrays already allocated instead of
 * replacing them, so each array keeps its fixed length of 8 or 32. LoadFromFile ends by
 * recomputing IsValid, so a loaded object needs no further call before IsValid is read.
 */
using System;
using System.IO;

namespace XF_CoreShared
{
    /// <summary>
    /// Which hardware presets each block uses, one byte per preset position and block kind.
    /// </summary>
    public class HWPresetUsedMask
    {
        public byte[] firin;
        public byte[] eqin;
        public byte[] eqout1;
        public byte[] delayout;
        public byte[] gainin;
        public byte[] xover;

        public HWPresetUsedMask()
        {
            firin = new byte[32];
            eqin = new byte[32];
            eqout1 = new byte[32];
            delayout = new byte[32];
            gainin = new byte[32];
            xover = new byte[32];
        }

        /// <summary>
        /// Copies into this object's own 32-byte arrays, so the two masks stay independent; each
        /// source array must hold at least 32 bytes.
        /// </summary>
        public void Copy(HWPresetUsedMask src)
        {
            Array.Copy(src.firin, firin, 32);
            Array.Copy(src.eqin, eqin, 32);
            Array.Copy(src.eqout1, eqout1, 32);
            Array.Copy(src.delayout, delayout, 32);
            Array.Copy(src.gainin, gainin, 32);
            Array.Copy(src.xover, xover, 32);
        }
    }

    /// <summary>
    /// The eight external selector knobs of a device with hardware presets: how many positions
    /// each has and where it stands. IsValid is true once at least one knob has positions.
    /// </summary>
    public class ExternalHWControl
    {
        public int[] num_pos;
        public int[] curr_pos;
        public HWPresetUsedMask used_mask;
        public bool IsValid;
        public bool bUnsaved;

        public ExternalHWControl()
        {
            num_pos = new int[8];
            curr_pos = new int[8];
            used_mask = new HWPresetUsedMask();
        }

        public void CheckIsValid()
        {
            IsValid = false;
            for (int i = 0; i < num_pos.Length; i++)
            {
                // A knob counts only when it has positions and a non-negative current position:
                // num_pos {3,0,…} with curr_pos {-1,0,…} leaves IsValid false.
                if (num_pos[i] > 0 && curr_pos[i] >= 0)
                    IsValid = true;
            }
        }

        public void Copy(ExternalHWControl src)
        {
            Array.Copy(src.num_pos, num_pos, 8);
            Array.Copy(src.curr_pos, curr_pos, 8);
            used_mask.Copy(src.used_mask);
            IsValid = src.IsValid;
            bUnsaved = src.bUnsaved;
        }

        public void SaveInFile(BinaryWriter bw)
        {
            // Layout: eight pairs of int32 (positions, then current position), 64 bytes, then the
            // six 32-byte masks in this fixed order, 256 bytes in all; LoadFromFile reads the same
            // order.
            for (int i = 0; i < 8; i++)
            {
                bw.Write(num_pos[i]);
                bw.Write(curr_pos[i]);
            }
            foreach (byte[] mask in new byte[][] { used_mask.firin, used_mask.eqin, used_mask.eqout1, used_mask.delayout, used_mask.gainin, used_mask.xover })
                bw.Write(mask);
        }

        public void LoadFromFile(BinaryReader br, int rev)
        {
            for (int i = 0; i < 8; i++)
            {
                num_pos[i] = br.ReadInt32();
                curr_pos[i] = br.ReadInt32();
            }
            foreach (byte[] mask in new byte[][] { used_mask.firin, used_mask.eqin, used_mask.eqout1, used_mask.delayout, used_mask.gainin, used_mask.xover })
                br.Read(mask, 0, mask.Length);
            CheckIsValid();
        }
    }
}
