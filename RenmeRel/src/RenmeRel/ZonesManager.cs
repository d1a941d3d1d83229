/*
 * Keeps one list of zone records covering every live memory, each zone tagged with its live index
 * and an ID, and does all lookup, creation, copying, removal and binary save/load of zones through
 * that list. CreateNewZone is the single point where zones come into being: it picks a label,
 * enforces a per-live limit tied to the device's input module count, makes the ID and grid
 * position unique within that live, and can notify the DSP. Removal can clear the zone links held
 * by the device's input and output modules before sending a DSP command, so device state and the
 * list stay in step.
 */
using System;
using System.Collections.Generic;
using XF_CoreCommon;
using XF_CoreShared;
using System.IO;

namespace RenmeRel
{
    public class ZonesManager
    {
        /// <summary>
        /// Zones from all live memories share this list; they are told apart only by their live
        /// field, so most lookups match on both ID and live.
        /// </summary>
        List<ZoneParams> zones_list;
        RenmeRelApp renmerel;
        DeviceParams device;

        public ZonesManager(RenmeRelApp _renmerel, DeviceParams _device)
        {
            zones_list = new List<ZoneParams>();
            renmerel = _renmerel;
            device = _device;
        }

        public List<ZoneParams> ZonesList { get { return zones_list; } }

        /// <summary>
        /// Returns the first zone matching both ID and live index, or null when none does.
        /// </summary>
        public ZoneParams GetParams(int lv, uint ID)
        {
            foreach (ZoneParams z in zones_list)
                if((z.ID == ID)&&(z.live==lv))
                    return z;
            return null;
        }
        /// <summary>
        /// Rebuilds the defaults: an empty list, plus, on ANC firmware, one zone with the reserved
        /// ID uint.MaxValue - 1 in the current live memory, created without a DSP send.
        /// </summary>
        public void InitParams()
        {
            zones_list.Clear();

            if (device.devinfo.fwInfo.type == WCommon.FWType.ANC)
            {
                CreateNewZone(renmerel.CurrLiveMem, true, false, uint.MaxValue - 1);
            }
        }
        /// <summary>
        /// Replaces this manager's zones for live lv with copies of src's zones for that same live;
        /// zones of other lives are left alone.
        /// </summary>
        public void CopyFrom(int lv, ZonesManager src)
        {
            // Walking backwards keeps the remaining indexes valid while RemoveZone shrinks the
            // list.
            for (int i = zones_list.Count - 1; i >= 0; i--)
                if (zones_list[i].live == lv)
                    RemoveZone(zones_list[i].ID, lv, false);

            foreach (ZoneParams z in src.ZonesList)
            {
                if (z.live == lv)
                {
                    bool found = false;
                    foreach (ZoneParams d in zones_list)
                        if ((d.ID == z.ID)&&(d.live==lv))
                        {
                            d.CopyFrom(z);
                            found = true;
                            break;
                        }
                    if (!found)
                    {
                        ZoneParams tmp = CreateNewZone(lv, true, false);
                        if (tmp != null) tmp.CopyFrom(z);
                    }
                }
            }
        }
        public bool ExistZone(uint id)
        {
            foreach (ZoneParams c in zones_list)
                if (c.ID == id)
                    return true;
            return false;
        }
        /// <summary>
        /// Writes the zone count as an Int32 followed by each zone's own record; LoadFromFile reads
        /// back in the same order.
        /// </summary>
        public void SaveInFile(BinaryWriter bw, int manid)
        {
            int nz = zones_list.Count;

            bw.Write(nz);
            
            if (nz > 0)
            {
                foreach (ZoneParams c in zones_list)
                    c.SaveInFile(bw, manid);
            }

        }
        public void LoadFromFile(BinaryReader br, int rev, int manid)
        {
            // Older revisions have no zone block in the stream, so nothing is read and the
            // defaults are rebuilt instead.
            if (rev >= WCommon.RevChange.MATRIX_MOD)
            {
                int nz = br.ReadInt32();

                zones_list.Clear();
            
                for (int i = 0; i < nz; i++)
                    CreateNewZone(-1, true, false).LoadFromFile(br, rev, manid);
            }
            else
                InitParams();

        }
        /// <summary>
        /// Makes live dstlv a copy of srclv's zones, keeping IDs and labels, after first dropping
        /// whatever dstlv held.
        /// </summary>
        public void CopyLiveMem(int srclv, int dstlv, bool bSendDSP)
        {
            int nzones = zones_list.Count;

            for (int i = nzones - 1; i >= 0; i--)
                if (zones_list[i].live == dstlv)
                    RemoveZone(zones_list[i].ID, dstlv, bSendDSP);

            // The count is taken again after removal and fixes the loop bound, so zones appended
            // below are not revisited and copied a second time.
            nzones = zones_list.Count;

            for (int i = 0; i < nzones; i++)
            {
                if (zones_list[i].live == srclv)
                {
                    ZoneParams dst = CreateNewZone(dstlv, true, false, zones_list[i].ID, zones_list[i].label);
                    dst.data.Copy(zones_list[i].data);
                    // Set after creation so the copy belongs to the destination live.
                    dst.live = dstlv;
                }
            }

            if (bSendDSP)
                SendAll(dstlv, false);
        }

        /// <summary>
        /// Swaps the priority values of sources ID1 and ID2 inside the matching zone; returns false
        /// if the zone or either source is absent, and only then skips the DSP command.
        /// </summary>
        public bool SwapSourcePriority(int lv, uint id_zone, int ID1, int ID2, bool bSendDSP)
        {
            foreach (ZoneParams z in zones_list)
            {
                if ((z.ID == id_zone)&&(z.live==lv))
                {
                    SourceZonePresetParams src1 = z.data.GetSrcParams(ID1);
                    SourceZonePresetParams src2 = z.data.GetSrcParams(ID2);

                    if ((src1 != null) && (src2 != null))
                    {
                        int tmp = src1.priority;

                        src1.priority = src2.priority;
                        src2.priority = tmp;

                        if (bSendDSP)
                            renmerel.DSPSendCommand(device.ID, true, (int)WCommon.CmdDSP.LIVEMEM_MOD_ZONE_SRC_SWAP, lv, id_zone, ID1, ID2);
                        return true;
                    }
                }
            }
            return false;
        }
        public void SendAll(int lv, bool bSendChangeLive)
        {
            foreach (ZoneParams z in ZonesList)
            {
            }
        }

        /// <summary>
        /// Creates a zone for live lv, returning null after a warning when the live is full; bAdd
        /// controls whether it joins the list and bSendDSP whether the DSP is told.
        /// </summary>
        public ZoneParams CreateNewZone(int lv, bool bAdd, bool bSendDSP, uint? new_id = null, string new_label = null)
        {
            int numzone = GetNumZoneInLive(lv);

            if(new_label==null)
            {
                // The reserved ANC ID gets a fixed label instead of a numbered one.
                if (new_id == uint.MaxValue - 1)
                    new_label = "ANC Zone";
                else
                {
                    int max_id = 0;
                    foreach (ZoneParams z in zones_list)
                    {
                        if ((z.live == lv) && (z.label.Contains("Zone")))
                        {
                            try
                            {
                                // Labels of the form "Zone N" yield N from position 5; for example
                                // "Zone 3" gives 3, and if the highest found is 3 the new label is
                                // "Zone 4". Labels that do not parse are skipped by the empty
                                // catch.
                                int id = Convert.ToInt32(z.label.Substring(5));
                                if (id > max_id)
                                    max_id = id;
                            }
                            catch
                            {
                                ;
                            }
                        }
                    }
                    new_label = "Zone " + (max_id + 1).ToString();
                }
            }

            // The limit starts at the device's input module count and drops by one when this live
            // already has the ANC zone; for example 8 inputs with ANC present allow 7 zones, so a
            // live already holding 7 refuses a new one.
            int nOutMax = device.NumModIn;

            foreach (ZoneParams z in zones_list)
            {
                if ((z.live == lv) && (z.ID == uint.MaxValue - 1))
                {
                    nOutMax--;
                    break;
                }
            }
                

            if (numzone >= nOutMax)
            {
                renmerel.ShowMessageBox(XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxType.Warning, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.ZONE_NEW_MAX), null);
                return null;
            }

            ZoneParams dst = new ZoneParams(lv, numzone, new_id, new_label);

            // The constructor's ID may clash with an existing zone in the same live, so it is
            // replaced by the next free value.
            uint chkid = CheckForUniqueID(lv, dst.ID);
            if (chkid != dst.ID)
                dst.ID = chkid;

            CheckForUniquePos(lv, ref dst.data.posx, ref dst.data.posy);

            if (bAdd)
                zones_list.Add(dst);

            if (bSendDSP)
                renmerel.DSPSendCommand(device.ID, false, (int)WCommon.CmdDSP.LIVEMEM_MOD_ZONE_SET, 0, 0, (int)dst.ID, dst);

            return dst;
        }

        /// <summary>
        /// Negative live indexes count as empty, which is what lets loading bypass the limit
        /// checks.
        /// </summary>
        public int GetNumZoneInLive(int lv)
        {
            if (lv < 0)
                return 0;

            int n = 0;
            foreach (ZoneParams z in zones_list)
                if(z.live==lv)
                    n++;
            return n;
        }
        /// <summary>
        /// Increments newID until no zone in live lv uses it; for example with 3 and 4 taken, 3
        /// becomes 5. Negative lv returns newID unchanged.
        /// </summary>
        public uint CheckForUniqueID(int lv, uint newID)
        {
            if (lv < 0)
                return newID;

            bool destFound = false;
            while (!destFound)
            {
                destFound = true;

                foreach (ZoneParams z in zones_list)
                {
                    if ((z.live == lv) && (z.ID == newID))
                    {
                        newID++;
                        destFound = false;
                        break;
                    }
                }
            }

            return newID;

        }
        /// <summary>
        /// Moves a position that collides with a zone in the same live to a grid slot from
        /// ZoneParams.GetPosition, starting at slot count+1 and stepping forward until free;
        /// returns whether a move was made.
        /// </summary>
        bool CheckForUniquePos(int lv, ref int posx, ref int posy)
        {
            if (lv < 0)
                return true;

            bool destFound = false;

            foreach (ZoneParams z in zones_list)
            {
                if ((z.live == lv) && (z.data.posx == posx) && (z.data.posy == posy))
                {
                    destFound = true;
                    break;
                }
            }

            if (destFound)
            {
                bool torepeat = false;
                int numzone = GetNumZoneInLive(lv) + 1;

                ZoneParams.GetPosition(numzone, ref posx, ref posy, 0, 0);

                while (!torepeat)
                {
                    torepeat = true;

                    foreach (ZoneParams z in zones_list)
                    {
                        if ((z.live == lv) && (z.data.posx == posx) && (z.data.posy == posy))
                        {
                            numzone++;
                            ZoneParams.GetPosition(numzone, ref posx, ref posy, 0, 0);

                            torepeat = false;
                            break;
                        }
                    }
                }

                return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Calls RemoveZone by ID for each index; the bounds check is needed because one call
        /// removes every zone sharing that ID, which can shrink the list by more than one.
        /// </summary>
        public void RemoveAllZones(int lv)
        {
            for (int i = zones_list.Count - 1; i >= 0; i--)
            {
                if (i < zones_list.Count)
                {
                    RemoveZone(zones_list[i].ID, lv, false);
                }
            }
        }

        /// <summary>
        /// Affects only zones in the application's current live memory, and sends that live when
        /// bSendDSP is set.
        /// </summary>
        public void RemoveSource(int src_id, bool bSendDSP)
        {
            foreach (ZoneParams z in ZonesList)
            {
                if (z.live == renmerel.CurrLiveMem)
                {
                    z.RemoveSource(src_id);
                }
            }

            if (bSendDSP)
                SendAll(renmerel.CurrLiveMem, true);
        }

        /// <summary>
        /// Removes every zone with this ID in live lv, or in all lives when lv is -1; returns false
        /// if nothing matched.
        /// </summary>
        public bool RemoveZone(uint ID, int lv, bool bSendDSP)
        {
            uint? removeID = null;

            for (int i = zones_list.Count - 1; i >= 0; i--)
            {
                ZoneParams z = zones_list[i];

                if (z.ID == ID)
                {
                    if (lv == -1 || z.live == lv)
                    {
                        removeID = ID;
                        zones_list.Remove(z);
                    }
                }
            }

            if (removeID == null)
                return false;

            if (bSendDSP)
            {
                // Module links and the DSP command are indexed by live, so with lv -1 only the
                // list is changed.
                if (lv != -1)
                {
                    for (int i = 0; i < device.NumModIn; i++)
                        if (device.module_input[lv][i].zone_id == ID)
                        {
                            // uint.MaxValue marks a module as not linked to any zone.
                            device.module_input[lv][i].zone_id = uint.MaxValue;
                            device.module_input[lv][i].zone_type = ZoneSideType.NONE;
                            device.module_input[lv][i].zone_xotype = ZoneXoverType.NONE;
                        }
                    for (int i = 0; i < device.NumModOut; i++)
                        if (device.module_output[lv][i].zone_id == ID)
                        {
                            device.module_output[lv][i].zone_id = uint.MaxValue;
                            device.module_output[lv][i].zone_type = ZoneSideType.NONE;
                            device.module_output[lv][i].zone_xotype = ZoneXoverType.NONE;
                        }

                    // The zone is sent with a 0 payload in place of a zone object.
                    renmerel.DSPSendCommand(device.ID, false, (int)WCommon.CmdDSP.LIVEMEM_MOD_ZONE_SET, 0, 0, (int)ID, 0);
                }
            }
                
            return true;
        }
    }
}
