/*
 * Holds a source's id, label and live index, with a default label of "Source " plus the id.
 * LoadFromFile reads the layout SaveInFile writes. For files older than SOURCEPARAMS_onZONE it
 * also steps over per-zone channel data.
 */
using System;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    public class SourceParams
    {
        public int ID;
        public string label;
        public int live;

        public SourceParams(int lv, int id)
        {
            ID = id;
            label = "Source " + id.ToString();
            live = lv;
        }
        public void CopyFrom(SourceParams src)
        {
            ID = src.ID;
            label = src.label;
            live = src.live;
        }
        public void SaveInFile(System.IO.BinaryWriter bw)
        {
            bw.Write(ID);
            Utility.SaveStringInFile(bw, label, CommonDef.DSPNAME_MAXLEN, false);

            bw.Write(live);
        }
        public void LoadFromFile(System.IO.BinaryReader br, int rev)
        {
            ID = br.ReadInt32();
            // The label takes up a fixed DSPNAME_MAXLEN characters, so the padding NULs are
            // trimmed after reading.
            char[] label_buff = br.ReadChars(CommonDef.DSPNAME_MAXLEN);
            label = new string(label_buff);
            label = label.Trim('\0');

            if (rev < RevChange.SOURCEPARAMS_onZONE)
            {
                int numch = 32;
                if (rev < RevChange._32CHANNEL)
                    numch = 16;

                // Skips six zones of numch float-plus-Int32 pairs at 8 bytes each. That is 6 x 16
                // x 8 = 768 bytes before _32CHANNEL and 1536 bytes after it. The values are
                // discarded.
                for (int iz = 0; iz < 6; ++iz)
                    for (int ic = 0; ic < numch; ++ic)
                    {
                        float gain_not_used = br.ReadSingle();
                        bool bMute_not_used = br.ReadInt32() == 1;
                    }
            }

            // Files before ZONE_ALLinPRESET have no live field, so live falls back to 0.
            if (rev >= RevChange.ZONE_ALLinPRESET)
                live = br.ReadInt32();
            else
                live = 0;
        }
    }

}
