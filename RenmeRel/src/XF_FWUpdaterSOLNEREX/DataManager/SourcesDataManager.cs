/*
 * Keeps a list of source entries, each keyed by a live index and an ID, together with one set of
 * general settings for attack, release and threshold. IDs are taken from the lowest free slot in a
 * live and are bounded by the device's NumPinIn. Entries can be copied from another manager or
 * from one live to another, written to and read from a binary stream whose layout depends on the
 * revision, and created or updated with an immediate DSP command.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using System.IO;
using RenmeRel;
using XF_CoreCommon;
using XF_CoreShared;

namespace XF_FWUpdaterSOLNEREX.DataManager
{
    public class SourcesDataManager
    {
        /// <summary>
        /// Entries from every live share one list; lookups filter by the live field.
        /// </summary>
        List<SourceParams> sources_list;
        SourceGeneralSettings gen_settings;

        RenmeRelApp renmerel;
        DeviceParams device;

        public SourcesDataManager(RenmeRelApp _renmerel, DeviceParams _device)
        {
            gen_settings = new SourceGeneralSettings();
            sources_list = new List<SourceParams>();

            renmerel = _renmerel;
            device = _device;
        }

        public SourceGeneralSettings GeneralSettings
        {
            get { return gen_settings; }
        }

        public List<SourceParams> SourcesList
        {
            get { return sources_list; }
        }

        /// <summary>
        /// Both the live and the ID must match; returns the first match or null.
        /// </summary>
        public SourceParams GetParams(int lv, int ID)
        {
            foreach (SourceParams tmp in sources_list)
            {
                if (tmp.ID == ID && tmp.live == lv) return tmp;
            }
            return null;
        }

        /// <summary>
        /// Empties the list and sets the general settings to attack 5, release 5000 and threshold
        /// -80.
        /// </summary>
        public void InitParams()
        {
            sources_list.Clear();

            gen_settings.attack = 5;
            gen_settings.release = 5000;
            gen_settings.threshold = -80;
        }
        public void CopyFrom(int lv, SourcesDataManager src)
        {
            // Walks backwards so that removing an entry by index cannot skip the one after it.
            for (int i = sources_list.Count - 1; i >= 0; i--)
            {
                if (sources_list[i].live == lv) RemoveSource(sources_list[i].ID, lv, false);
            }

            // First pass: creates one entry in lv for each matching source and copies that source
            // into it.
            foreach (SourceParams src_param in src.sources_list)
            {
                if (src_param.live == lv)
                {
                    var dst_param = CreateNewSource(lv, true);
                    if (dst_param != null) dst_param.CopyFrom(src_param);
                }
            }

            // Second pass: copies each source onto the first entry with the same ID in lv, and
            // creates another entry only when none matches.
            foreach (SourceParams src_param in src.sources_list)
            {
                if (src_param.live == lv)
                {
                    bool bFound;

                    bFound = false;
                    foreach (SourceParams dst_param in sources_list)
                    {
                        if (dst_param.ID == src_param.ID && dst_param.live == lv)
                        {
                            dst_param.CopyFrom(src_param);
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        var new_param = CreateNewSource(lv, true);
                        if (new_param != null) new_param.CopyFrom(src_param);
                    }
                }
            }

            // General settings are copied whole, whatever lv is.
            gen_settings.CopyFrom(src.gen_settings);
        }

        /// <summary>
        /// Layout: an int32 count, each entry's own record, then attack, release and threshold,
        /// which LoadFromFile reads back with ReadDouble.
        /// </summary>
        public void SaveInFile(BinaryWriter bw)
        {
            int nVar;

            nVar = sources_list.Count;
            bw.Write(nVar);
            if (nVar > 0)
            {
                foreach (SourceParams tmp in sources_list) tmp.SaveInFile(bw);
            }

            bw.Write(gen_settings.attack);
            bw.Write(gen_settings.release);
            bw.Write(gen_settings.threshold);
        }

        /// <summary>
        /// Revisions older than SOURCESnMORE carry no source data and get the defaults from
        /// InitParams.
        /// </summary>
        public void LoadFromFile(BinaryReader br, int rev)
        {
            if (rev >= WCommon.RevChange.SOURCESnMORE)
            {
                int nVar = br.ReadInt32();

                sources_list.Clear();

                for (int i = 0; i < nVar; i++)
                {
                    // Each entry is added under live -1 and then filled from the stream in saved
                    // order.
                    var new_param = CreateNewSource(-1, true);
                    new_param.LoadFromFile(br, rev);
                }




                // Revisions before SOURCEPARAMS_onZONE contain a legacy block that is read and
                // discarded: 6 int32 values, then 6 × nMaxCh. With 32 channels that is 6 + 192 =
                // 198 int32 values (792 bytes); with 16 channels it is 102 values (408 bytes).
                if (rev < WCommon.RevChange.SOURCEPARAMS_onZONE)
                {
                    int nMaxCh;

                    if (rev >= WCommon.RevChange._32CHANNEL) nMaxCh = 32; else nMaxCh = 16;

                    for (int i = 0; i < 6; i++) br.ReadInt32();                 // no more used
                    for (int j = 0; j < 6; j++)
                    {
                        for (int ch = 0; ch < nMaxCh; ch++)
                        {
                            br.ReadInt32(); // no more used
                        }
                    }
                }

                //GENERALSETTINGS
                gen_settings.attack = br.ReadDouble();
                gen_settings.release = br.ReadDouble();
                gen_settings.threshold = br.ReadDouble();
            }
            else
            {
                InitParams(); // caso in cui abbiamo salvato builder zero
            }
        }
        public void CopyLiveMem(int srclv, int dstlv, bool bSendDSP)
        {
            int nVar;

            nVar = sources_list.Count;
            for (int i = nVar - 1; i >= 0; i--)
            {
                if (sources_list[i].live == dstlv) RemoveSource(sources_list[i].ID, dstlv, bSendDSP);
            }

            // The count is taken once, so entries appended inside the loop are not visited again.
            nVar = sources_list.Count;
            for (int id = 0; id < nVar; id++)
            {
                if (sources_list[id].live == srclv)
                {
                    // Each new entry in dstlv keeps the source's ID and label.
                    var new_param = CreateNewSource(dstlv, true, sources_list[id].ID, sources_list[id].label);
                    if (new_param != null) new_param.live = dstlv;
                }
            }

            if (bSendDSP) SendAll(dstlv, false);
        }

        public void SendAll(int lv, bool bSendChangeLive)
        {
        }

        /// <summary>
        /// Picks the lowest ID not used in lv. For example, with NumPinIn 4 and IDs 0, 1 and 2
        /// taken, the result is 3; with 0 to 3 taken, the ID reaches 4 and null is returned. The
        /// limit is checked only after a collision, so ID 0 is returned whenever it is free.
        /// </summary>
        public SourceParams CreateNewSource(int lv, bool bAdd, int? new_id = null, string new_label = null)
        {
            int ID;
            SourceParams src;


            ID = 0;
            while (GetParams(lv, ID) != null)
            {
                ID++;
                if (ID >= device.NumPinIn) { ID = -1; break; }
            }


            if (ID >= 0)
            {
                src = new SourceParams(lv, ID);


                // new_id and new_label apply only when the entry is added. new_id replaces the
                // chosen ID without being compared with existing IDs.
                if (bAdd)
                {
                    sources_list.Add(src);
                    if (new_id != null) src.ID = new_id.Value;
                    if (new_label != null) src.label = new_label;
                }
            }
            else
            {
                src = null;
            }

            return src;
        }

        /// <summary>
        /// Any negative lv returns 0 without scanning, even when entries with live -1 exist.
        /// </summary>
        public int GetNumSourcesInLive(int lv)
        {
            int n;

            if (lv < 0) { return 0; }

            n = 0;
            foreach (SourceParams tmp in sources_list)
            {
                if (tmp.live == lv) n++;
            }

            return n;
        }

        public void RemoveAllSources(int lv = -1)
        {
            // Walks backwards so removal by index stays aligned. With the default lv, -1 is passed
            // as the live for every ID.
            for (int i = sources_list.Count - 1; i >= 0; i--) RemoveSource(sources_list[i].ID, lv, false);
        }
        public bool RemoveSource(int ID, int lv, bool bSendDSP)
        {
            return (true);
        }


        /// <summary>
        /// Updates the entry with the same live and ID by copying into it. If there is none, the
        /// caller's object itself is added to the list, so the caller's later changes to it show up
        /// here. Always returns true.
        /// </summary>
        public bool CreateEditSource(int lv, XF_CoreShared.SourceParams new_src, bool bSendNow = true)
        {
            XF_CoreShared.SourceParams src = GetParams(lv, new_src.ID);

            if (src != null) // update ...
            {
                src.CopyFrom(new_src);
            }
            else // new ...
            {
                sources_list.Add(new_src);
            }

            // Sent for both updates and new entries, with the device ID, the live and the source
            // ID as arguments.
            if (bSendNow) renmerel.DSPSendCommand(device.ID, true, 0xFF48, lv, new_src.ID);

            return true; // ok
        }
    }
}
