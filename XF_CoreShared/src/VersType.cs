/*
 * Holds a four-part unsigned version number. Save writes Major, Minor, Build and Revision as four
 * UInt32 values, 16 bytes in all, and Load reads them back in that same order, so the two methods
 * must change together. Copy transfers all four parts.
 */
using System.IO;

namespace XF_CoreShared
{
    public class VersType
    {
        public uint Major = 0;
        public uint Minor = 0;
        public uint Build = 0;
        public uint Revision = 0;

        public void Copy(VersType src)
        {
            Major = src.Major;
            Minor = src.Minor;
            Build = src.Build;
            Revision = src.Revision;
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(Major);
            bw.Write(Minor);
            bw.Write(Build);
            bw.Write(Revision);
        }

        public void Load(BinaryReader br)
        {
            Major = br.ReadUInt32();
            Minor = br.ReadUInt32();
            Build = br.ReadUInt32();
            Revision = br.ReadUInt32();
        }

    }
}
