/*
 * Keeps an in-memory list of groups, each with an ID, a label, and one GroupPresetParams per
 * live-memory slot plus a per-slot sync flag. Add, remove, rename, copy and reset all find a group
 * by its ID, which is never checked for uniqueness. SaveInFile and LoadFromFile must mirror each
 * other. The format is a group count, then for each group its ID, a fixed-length label buffer and
 * every live slot in index order. Renaming also queues a GROUP_SET_LABEL command through the app
 * object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Xml.Serialization;
using static RenmeRel.LogManagerWrapper;

using Xamarin.Essentials;
using Xamarin.Forms;
using System.Linq;

using XF_CoreShared;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;

namespace RenmeRel
{
    public class GroupParams
    {
        // label displayed in the UI
        public int ID;
        public String label;

        // Synchronization status among DSPs inside a group
        public Boolean[] bSync;
        // sync'ed Live param.
        public GroupPresetParams[] live;

        /// <summary>
        /// ID stays -1 until AddNewGroup or LoadFromFile sets it; every slot starts unsynced with a
        /// freshly constructed GroupPresetParams.
        /// </summary>
        public GroupParams()
        {
            ID = -1;
            label = string.Empty;

            bSync = new Boolean[CommonDef.NUMPRESET_LIVEMEM];
            live = new GroupPresetParams[CommonDef.NUMPRESET_LIVEMEM];
            for (int lv=0;lv<CommonDef.NUMPRESET_LIVEMEM;lv++)
                live[lv] = new GroupPresetParams();
        }
        /// <summary>
        /// Marks slot lv synced as well as copying into it; lv outside 0..NUMPRESET_LIVEMEM-1
        /// throws on the array access.
        /// </summary>
        public void CopyFrom(int lv, GroupPresetParams src)
        {
            bSync[lv] = true;
            live[lv].Copy(src);
        }
        public void SaveInFile(System.IO.BinaryWriter bw)
        {
            bw.Write(this.ID);
            // The label is always written as DSPNAME_MAXLEN*2 chars whatever its length, so
            // LoadFromFile can read back exactly that many chars.
            char[] cb = new char[CommonDef.DSPNAME_MAXLEN*2];
            Utility.String2TCHAR(this.label, CommonDef.DSPNAME_MAXLEN, ref cb);
            bw.Write(cb);

            for (int lv = 0; lv < CommonDef.NUMPRESET_LIVEMEM; lv++)
                this.live[lv].SaveInFile(bw);
        }
        public void LoadFromFile(System.IO.BinaryReader br, int rev)
        {
            this.ID = br.ReadInt32();

            Utility.TCHAR2String(br.ReadChars(CommonDef.DSPNAME_MAXLEN * 2), CommonDef.DSPNAME_MAXLEN, ref this.label);
            // Removes the zero padding that fills the fixed buffer after a short label.
            this.label = label.Trim('\0');  // trim padding (added to fill out the 32 byte
                                            // wchar buffer.(non-unicode)

            for (int lv = 0; lv < CommonDef.NUMPRESET_LIVEMEM; lv++)
            {
                // Slots read from a file count as synced, as with CopyFrom.
                bSync[lv] = true;   // all live mem sync
                this.live[lv].LoadFromFile(br, rev);
            }
        }
    }
    public class GroupsManager
    {
        // list of groups...
        List<GroupParams> groups_list;

        // Oject Handle;
        RenmeRelApp renmerel;
        public GroupsManager(RenmeRelApp _renmerel)
        {
            groups_list = new List<GroupParams>();
            renmerel = _renmerel;
        }
        public List<GroupParams> GroupsList { get { return groups_list; } }

        /// <summary>
        /// Appends without checking whether idx is already in use, so duplicate IDs are possible;
        /// always returns true.
        /// </summary>
        public bool AddNewGroup(int idx, string name)
        {
            GroupParams one = new GroupParams();
            one.ID = idx;
            one.label = name;
            groups_list.Add(one);
            return true;
        }
        public bool RemoveGroup(int idx)
        {
            bool found = false;
            // Walks backwards so RemoveAt does not shift entries not yet visited. With idx -1
            // every group goes; otherwise only the first match from the end, which is the last
            // group with that ID. Returns false if nothing matched, including an empty list.
            for (int g = groups_list.Count - 1; g >= 0; g--)
            {
                Boolean bIdx = false;
                // Treat idx == -1 as a command to remove ALL groups...
                if (groups_list[g].ID == idx || idx == -1)
                    bIdx = true;
                if (bIdx == true)
                {
                    found = true;

                    groups_list.RemoveAt(g);

                    // const value idx == -1 indicates to remove all groups...
                    if(idx != -1) break;
                }
            }
            return found;
        }
        public bool RenameGroup(int idx, string new_name)
        {
            // get current selected item from my tree
            foreach (GroupParams group in groups_list)
            {
                // Only the first group with this ID is renamed and sent; if none matches, nothing
                // is queued and false is returned.
                if (group.ID == idx)
                {
                    group.label = new_name;

                    // create dspmsg
                    renmerel.DSPSendCommand(idx + 128 * 1024, false, WCommon.DevOpcode.GROUP_SET_LABEL, 0, idx, 0, group.label, null);

                    // DSPmsg added to queue
                    return true;
                }
            }
            return false;
        }

        public Boolean CopyGroups(int prsrc, int idxsrc, int prdst, int idxdst)
        {
            foreach (GroupParams group in groups_list)
            {
                // The destination is found first, and the source is searched only after that. If
                // either ID is missing, nothing is copied and false is returned. Equal idxsrc and
                // idxdst copy between slots of one group.
                if (group.ID == idxdst)
                {
                    foreach (GroupParams group_src in groups_list)
                    {
                        if (group_src.ID == idxsrc)
                        {
                            group.CopyFrom(prdst, group_src.live[prsrc]);
                            return true;
                        }
                    }
                    break;
                }
            }
            return false;
        }
        public int GetFirstFreeIdxGroup()
        {
            int idxret = -1;
            int[] idxall = null;

            // Looks for the first position in the sorted IDs whose value exceeds the position.
            // Example: IDs {3,0,1} sort to {0,1,3}; at position 2 the value 3 is larger, so 2 is
            // returned. With no gap, as in {0,1,2}, the count 3 is returned. An empty list gives
            // 0, and 255 or more groups give -1.
            idxret = GroupsList.Count;
            if (idxret == 0)
                return 0;
            else if (idxret > 0 && idxret < 255)
            {
                // index array
                idxall = new int[idxret];
                int cnt = 0;
                foreach (GroupParams group in GroupsList)
                {
                    idxall[cnt++] = group.ID;
                }

                // sort array...
                Array.Sort(idxall);

                // index serach
                cnt = 0;
                for (; cnt < idxret; cnt++)
                {
                    if (cnt < idxall[cnt])
                        return cnt;
                }
                return idxret;
            }
            return -1;
        }

        // Adds a reference to the specified module to the Current group... (Removed DSP send)
        public ErrorLog AddCurrModuleOnGroup(DeviceParams dev, int idxmod, int selected_group, bool bUpdateNow, Boolean bSendDSP=false)
        {
            ErrorLog retcode = ErrorLog.Success;

            var lv = renmerel.CurrLiveMem;

            // Gets the mod name from the process device
            string modname = Utility.CreateTreeViewItemName(dev.devinfo.Name, idxmod);

            if (retcode == ErrorLog.Success)
            {
                int vtid = -1;
                Utility.DeviceID2TreeViewID(dev.ID, idxmod, selected_group, ref vtid);
            }
            return retcode;
        }

        public void SaveInFile(System.IO.BinaryWriter bw)
        {
            int num = groups_list.Count;
            bw.Write(num);
            foreach (GroupParams group in this.groups_list)
            {
                group.SaveInFile(bw);
            }
        }

        public void LoadFromFile(System.IO.BinaryReader br, int rev)
        {
            int num = br.ReadInt32();
            for (int i = 0; i < num; i++)
            {
                GroupParams one = new GroupParams();
                // CreateGroup is called with the record's ID and label, and the slots go into the
                // last list entry. This therefore depends on CreateGroup having appended that
                // group here; CopyFrom also marks each slot synced.
                one.LoadFromFile(br, rev);

                // create...
                renmerel.CreateGroup(one.ID, one.label);

                // copy Params from file...
                for (int lv = 0; lv < CommonDef.NUMPRESET_LIVEMEM; lv++)
                    groups_list.Last().CopyFrom(lv, one.live[lv]);
            }
        }
        public void SetDefaultGroupParams(int idx, int lv)
        {
            foreach (GroupParams group in groups_list)
            {
                if (group.ID == idx)
                {
                    // The loop does not stop at the first match, so every group with this ID is
                    // reset. Each PEQ band's six coefficients occupy taps[6*j..6*j+5] in
                    // b0,b1,b2,a0,a1,a2 order; band 2, for example, fills taps[12] to taps[17].
                    group.live[lv] = new GroupPresetParams();

                    for (int j = 0; j < CommonDef.NUMBAND_PEQGROUP; j++)
                    {
                        // Both branches store b0 = a0 = 1 with the other four zero, which makes
                        // the band's biquad a unity-gain pass-through.
                        if (group.live[lv].group_peq[j].enable)
                            Array.Copy(new double[] { 1.0, 0, 0, 1.0, 0, 0 }, 0, group.live[lv].taps, 6 * j, 6);
                            // Enabled by default band is a fixed 1kHz peak filter with unity(for gain, 1 is a unity for group peq) gain, per fw agreement.
                       else
                        {
                            group.live[lv].taps[6 * j] = 1.0;// b0
                            group.live[lv].taps[6 * j + 1] = 0;// b1
                            group.live[lv].taps[6 * j + 2] = 0;// b2
                            group.live[lv].taps[6 * j + 3] = 1.0;// a0
                            group.live[lv].taps[6 * j + 4] = 0;// a1
                            group.live[lv].taps[6 * j + 5] = 0;// a2
                        }
                    }
                }
            }
        }
    }
}
