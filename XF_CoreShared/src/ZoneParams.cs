/*
 * Pairs a zone's ID, label and live index with its ZonePresetParams data, and reads and writes the
 * zone-level prefix of the binary form before handing off to data. For files before
 * ZONE_ALLinPRESET, loading reads colour and position here, forces live to 0 and steps over five
 * extra stored zones. GetPosition lays zones out in a two-column grid, and RemoveSource keeps
 * source priorities free of gaps.
 */
using System;
using System.Collections.Generic;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    public class ZoneParams
    {
        public uint ID;
        public string label;
        public ZonePresetParams data;
        public int live;

        ///////////////////////////////////////////////////////////////////////////////////////////
        public ZoneParams(int lv, int id, uint? new_id = null, string new_label = null)
        {
            if (new_id != null)
                ID = new_id.Value;
            else
                ID = Utility.CreatePresetID();
            if (new_label != null)
                label = new_label;
            else
                label = "New Zone";
            live = lv;

            data = new ZonePresetParams(id);
        }
        ///////////////////////////////////////////////////////////////////////////////////////////
        public static void GetPosition(int id, ref int posx, ref int posy, int wref = 0, int href = 0)
        {
            if (id <= 0)
                return;

            if (wref <= 0)
                wref = ZonePresetParams.DEFAULT_WIDTH;
            if (href <= 0)
                href = ZonePresetParams.DEFAULT_HEIGHT;

            int linenum = id / 2;
            posx = (id % 2) * (10 + wref);
            posx += 10;

            posy = linenum * (10 + href);
            posy += 10;
        }

        public void CopyFrom(ZoneParams src)
        {
            ID = src.ID;
            label = src.label;
            live = src.live;
            data.Copy(src.data);
        }


        public void SaveInFile(System.IO.BinaryWriter bw, int manid)
        {
            bw.Write(ID);
            char[] ch_buff = new char[CommonDef.DSPNAME_MAXLEN * 2];
            Utility.String2TCHAR(label, CommonDef.DSPNAME_MAXLEN, ref ch_buff);
            bw.Write(ch_buff);

            bw.Write(live);

            data.SaveInFile(bw, manid);
        }
        public void LoadFromFile(System.IO.BinaryReader br, int rev, int manid)
        {
            ID = br.ReadUInt32();
            char[] ch_buff = br.ReadChars(CommonDef.DSPNAME_MAXLEN * 2);
            Utility.TCHAR2String(ch_buff, CommonDef.DSPNAME_MAXLEN, ref label);
            label = label.Trim('\0');
            // Before ZONE_ALLinPRESET, colour and position sit in this prefix instead of inside
            // the zone data.
            if (rev < RevChange.ZONE_ALLinPRESET)
            {
                data.color = br.ReadUInt32();
                data.posx = br.ReadInt32();
                data.posy = br.ReadInt32();
            }

            live = br.ReadInt32();
            if (rev < RevChange.ZONE_ALLinPRESET)
                live = 0;

            data.LoadFromFile(br, rev, manid);

            if (rev < RevChange.ZONE_ALLinPRESET)
            {
                //se la revisione della preset e' precedente a ZONE_ALLinPRESET, leggo in piu' le altre 5 zone che erano memorizzate nella stessa struttura della zona-0
                for (int i = 1; i < 6; ++i)
                {
                    // These five zones are read only to move the stream past them, and their
                    // contents are discarded.
                    ZonePresetParams data = new ZonePresetParams(0);
                    data.LoadFromFile(br, rev, manid);
                }
            }
        }

        /// <summary>
        /// Removes the first source with src_id and lowers each higher priority by one. Example:
        /// priorities 0,1,2 with priority 1 removed become 0,1. With no match, nothing changes.
        /// </summary>
        public void RemoveSource(int src_id)
        {
            int lastpri = -1;
            foreach (SourceZonePresetParams srcpar in data.source_list)
            {
                if (srcpar.id == src_id)
                {
                    lastpri = srcpar.priority;
                    // Removing inside foreach works here only because break follows before the
                    // enumerator advances.
                    data.source_list.Remove(srcpar);
                    break;
                }
            }

            if (lastpri >= 0)
            {
                foreach (SourceZonePresetParams srcpar in data.source_list)
                {
                    if (srcpar.priority > lastpri)
                        --srcpar.priority;
                }
            }
        }
    }

}
