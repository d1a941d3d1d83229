/*
 * Keeps gain settings (a gain value and a phase-inversion flag) for each live memory and channel,
 * plus a separate set of hardware-preset gain settings for each channel. It loads and saves both
 * sets to binary streams, writes live settings to XML, and pushes changes to the DSP through
 * DSPSendCommand. Live data is filled with defaults in the constructor. Hardware-preset storage
 * exists only after InitHWPreset runs. The getters return null or 0 before then, but the methods
 * that set, copy or load hardware presets expect it to have run first.
 */
using System;
using System.Xml;
using System.IO;
using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;

namespace RenmeRel.DataBlocks
{
    public class GainParams : GenericBlockParams
    {
        /// <summary>
        /// One live memory: one GainChannelParams per channel, each built with the block's
        /// direction.
        /// </summary>
        class GainPresetParams
        {
            public GainChannelParams[] channel;

            public GainPresetParams(int dir, int numch)
            {
                channel = new GainChannelParams[numch];
                for (int ch = 0; ch < numch; ch++)
                    channel[ch] = new GainChannelParams(dir);
            }
        }

        /// <summary>
        /// Indexed by live memory; it has NumLive entries, and each is replaced wholesale by
        /// SetDefaultParams(lv, ...).
        /// </summary>
        private GainPresetParams[] live;

        /// <summary>
        /// Bit pr of prmask[ch] marks hardware control pr as driving channel ch, and only the low 8
        /// bits are read. The channel stores one preset per combination of positions of its used
        /// controls. For example, mask 0b101 with num_pos[0]=3 and num_pos[2]=2 gives 3*2 = 6
        /// presets.
        /// </summary>
        class GainHWPresetParams
        {
            public GainChannelParams[][] channel;
            public bool[][] preset_used;

            public GainHWPresetParams(int numch, int dir, byte[] prmask, ExternalHWControl hwctrl)
            {
                channel = new GainChannelParams[numch][];
                preset_used = new bool[numch][];
                for (int ch = 0; ch < numch; ch++)
                {
                    preset_used[ch] = new bool[8];
                    // Null means no control is used yet, so a channel with an empty mask keeps a
                    // null preset array instead of a one-element one.
                    int? totalNum = null;
                    for (int pr = 0; pr < 8; pr++)
                    {
                        bool bUsed = (((prmask[ch] >> pr) & 1) == 1);
                        preset_used[ch][pr] = bUsed;
                        if (bUsed)
                        {
                            if (totalNum == null)
                                totalNum = 1;
                            totalNum *= hwctrl.num_pos[(int)pr];
                        }
                    }
                    if (totalNum != null)
                    {
                        channel[ch] = new GainChannelParams[(int)totalNum];
                        for (int hwpr = 0; hwpr < (int)totalNum; hwpr++)
                            channel[ch][hwpr] = new GainChannelParams(dir);
                    }
                }
            }
        }

        private GainHWPresetParams hwpreset;
        public GainParams(RenmeRelApp obj, DeviceParams dev, ApplicationTab _my_tab, int _dir) 
            : base(obj, dev, _my_tab, _dir)
        {
            live = new GainPresetParams[NumLive];
            for (int lv = 0; lv < NumLive; lv++)
                SetDefaultParams(lv, false);
        }
        
        /// <summary>
        /// Returns the stored instance, so a caller's edits change live state directly.
        /// </summary>
        public override Object GetParams(int lv, int ch)
        {
            if (lv >= NumLive)          return null;
            if (ch >= NumMod)           return null;
            if (ch < 0)                 return null;

            return live[lv].channel[ch];
        }

        /// <summary>
        /// Rebuilds the whole memory first. With bSendDSP set, each channel is then recreated again
        /// by the per-channel overload so it can be sent.
        /// </summary>
        public override void SetDefaultParams(int lv, bool bSendDSP)
        {
            if (lv >= NumLive)          return;

            live[lv] = new GainPresetParams(direction, NumMod);

            if (bSendDSP)
            {
                for (int ch = 0; ch < NumMod; ch++)
                    SetDefaultParams(lv, ch, bSendDSP);
            }
        }

        /// <summary>
        /// A negative ch applies the defaults to every channel in renmerel.ChannelSelList, skipping
        /// -1 entries.
        /// </summary>
        public override void SetDefaultParams(int lv, int ch, bool bSendDSP)
        {
            if (lv >= NumLive)          return;
            if (ch >= NumMod)           return;

            // The flag array is created once. In the selection loop, each send therefore carries
            // the flags of all channels set so far, not just the current one.
            bool[] pChLst = new bool[NumMod];
            if (ch >= 0)
            {
                live[lv].channel[ch] = new GainChannelParams(direction);
                if (bSendDSP && ch < NumMod)
                {
                    pChLst[ch] = true;
                    renmerel.DSPSendCommand(device.ID, false, 65285, lv, pChLst, (int)my_tab, live[lv].channel[ch]);
                }
            }
            else
            {
                foreach (int _ch in renmerel.ChannelSelList)
                {
                    if (_ch != -1)
                    {
                        live[lv].channel[_ch] = new GainChannelParams(direction);
                        if (bSendDSP && ch < NumMod)
                        {
                            pChLst[_ch] = true;
                            renmerel.DSPSendCommand(device.ID, false, 65285, lv, pChLst, (int)my_tab, live[lv].channel[_ch]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// lParam is unboxed to int, so it must hold a boxed int or the cast throws.
        /// </summary>
        public override void CopyParams(int dstlv, int dstch, object lParam, object param, bool bSendDSP)
        {
            if (param == null)      return;

            LoadParams(dstlv, dstch, (int)lParam, param, bSendDSP);
        }

        /// <summary>
        /// SetLimits runs on the caller's object before copying, so the source is clamped too. The
        /// DSP is updated only when sending is requested and IsActiveIfLight reports the channel
        /// active.
        /// </summary>
        public override void LoadParams(int lv, int ch, int wParam, object param, bool bSendDSP)
        {
            if (param == null)          return;
            if (lv >= NumLive)          return;
            if (ch >= NumMod)           return;
            if (ch < 0)                 return;

            (param as GainChannelParams).SetLimits();
            live[lv].channel[ch].Copy(param as GainChannelParams);

            if (bSendDSP && device.IsActiveIfLight(my_tab, ch))
            {
                bool[] pChLst = new bool[NumMod];
                pChLst[ch] = true;
                renmerel.DSPSendCommand(device.ID, false, 65285, lv, pChLst, (int)my_tab, live[lv].channel[ch]);
            }
        }

        /// <summary>
        /// Appends one Block element named GainIn for the gainin tab and GainOut for any other tab.
        /// The gain is formatted with N1. Always returns true.
        /// </summary>
        public override bool SaveLiveMemDataInXML(XmlDocument xml, XmlNode pMain, int lv, int ch)
        {
            string str;
            XmlNode pNode = xml.CreateElement("Block");

            str = (my_tab == ApplicationTab.gainin) ? "GainIn" : "GainOut";

            WriteXMLHeader(xml, pNode, str, lv, ch);
            WriteXMLParams(xml, pNode, "Gain", "N1", live[lv].channel[ch].gain, null);
            WriteXMLBool(xml, pNode, "PhaseInv", live[lv].channel[ch].bPhaseInv);
            
            pMain.AppendChild(pNode);

            return true;
        }

        /// <summary>
        /// Record layout: gain, then int32 1 or 0 for phase inversion. LoadFromFile reads the gain
        /// back with ReadDouble.
        /// </summary>
        private void SaveInFile(BinaryWriter fp, GainChannelParams param)
        {
            fp.Write(param.gain);
            int cum_val = (param.bPhaseInv == true) ? 1 : 0;
            fp.Write(cum_val);
        }

        /// <summary>
        /// ch == -1 writes every channel in order; otherwise it writes one record. No count is
        /// written, so the reader must use the same channel range.
        /// </summary>
        public override void SaveLiveMemDataInFile_Binary(BinaryWriter fp, int lv, int ch)
        {
            if (lv < 0)                 return;
            if (lv >= NumLive)          return;

            int start_ch = ch, end_ch = ch + 1;
            if (ch == -1)
            {
                start_ch = 0;
                end_ch = NumMod;
            }

            for (int c = start_ch; c < end_ch; c++)
                SaveInFile(fp, live[lv].channel[c]);
        }

        /// <summary>
        /// Streams older than INVPHASE_onGAIN hold no phase field, so phase inversion is off. Only
        /// a stored 1 counts as true. Always returns true.
        /// </summary>
        private bool LoadFromFile(int rev, BinaryReader fp, GainChannelParams tmp)
        {
            tmp.gain = fp.ReadDouble();
            if (rev >= RevChange.INVPHASE_onGAIN)
            {
                int cum_val = fp.ReadInt32();
                tmp.bPhaseInv = (cum_val == 1) ? true : false;
            }
            else
                tmp.bPhaseInv = false;

            return true;
        }

        /// <summary>
        /// From BLOCK_NUMCHMAX on, a memory index past NumLive returns without reading.
        /// </summary>
        public override bool LoadLiveMemDataFromFile_Binary(int rev, BinaryReader fp, int lv, int ch, int NumChMax)
        {
            if (rev >= RevChange.BLOCK_NUMCHMAX)
            {
                if (lv >= NumLive)      return true;
            }

            int start_ch = ch, end_ch = ch + 1;
            if (ch == -1)
            {
                start_ch = 0;
                end_ch = NumMod;

                // Older streams with ch == -1 hold NumChMax records, so all of them are read to
                // keep the stream aligned. For example, with NumMod 4 and NumChMax 8, eight
                // records are read and channels 0-3 are applied.
                if (rev < RevChange.BLOCK_NUMCHMAX)
                {
                    end_ch = NumChMax;
                }
            }

            for (int c = start_ch; c < end_ch; c++)
            {
                GainChannelParams channel_param = new GainChannelParams(direction);

                // Channels the stream does not hold get defaults instead. For example, with NumMod
                // 8 and NumChMax 4, channels 4-7 are reset. A negative lv still reads each record
                // but applies nothing.
                if (c < NumChMax)
                {
                    LoadFromFile(rev, fp, channel_param);

                    if (lv >= 0 && c < NumMod)
                    {
                        LoadParams(lv, c, 0, channel_param, false);
                    }
                }
                else if (lv >= 0)
                {
                    SetDefaultParams(lv, c, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds preset storage from the mask and the device's external hardware control, then
        /// fills every preset with defaults.
        /// </summary>
        public override void InitHWPreset(byte[] prmask)
        {
            hwpreset = new GainHWPresetParams(NumMod, direction, prmask, device.extHWctr);
            SetDefaultHWPreset();
        }
        /// <summary>
        /// The device turns the current positions of the channel's used controls into a flat preset
        /// index. An index outside the stored range yields null.
        /// </summary>
        public override Object GetHWPreset(int ch, int[] curr_sel)
        {
            if (hwpreset == null)   return null;
            if (ch >= hwpreset.channel.Length)  return null;

            int _hwpr = device.GetHWPresetIndex(hwpreset.preset_used[ch], curr_sel);

            return GetHWPreset(ch, _hwpr);
        }
        public override Object GetAllHWPreset(int ch)
        {
            if (hwpreset == null)
                return null;
            if (ch >= hwpreset.channel.Length)
                return null;

            return hwpreset.channel[ch];
        }
        /// <summary>
        /// Returns 0 both before initialisation and for channels whose mask uses no control.
        /// </summary>
        public override int GetNumHWPreset(int ch)
        {
            if (hwpreset == null)
                return 0;
            if (hwpreset.channel[ch] == null)
                return 0;

            return hwpreset.channel[ch].Length;
        }
        public override bool[] GetHWPresetUsedList(int ch)
        {
            if (hwpreset == null)
                return null;

            return hwpreset.preset_used[ch];
        }
        public override Object GetHWPreset(int ch, int hwpr)
        {
            if (hwpreset == null)   return null;
            if (hwpreset.channel[ch] == null)            return null;
            if (hwpr < 0)   return null;
            if (hwpr >= hwpreset.channel[ch].Length)     return null;

            return hwpreset.channel[ch][hwpr];
        }

        /// <summary>
        /// Visits only channels that have preset storage.
        /// </summary>
        public override void SetDefaultHWPreset()
        {
            for (int ch = 0; ch < NumMod; ch++)
            {
                if (hwpreset.channel[ch] != null)
                {
                    for (int hwpr = 0; hwpr < hwpreset.channel[ch].Length; hwpr++)
                        SetDefaultHWPreset(ch, hwpr);
                }
            }
        }
        /// <summary>
        /// A negative ch resets index hwpr on each selected channel that has storage. An index past
        /// a channel's end is ignored.
        /// </summary>
        public override void SetDefaultHWPreset(int ch, int hwpr)
        {
            if (ch >= NumMod)    return;
            if (ch >= 0 && hwpreset.channel[ch] == null)      return;

            if (ch >= 0)
            {
                if (hwpr < hwpreset.channel[ch].Length)
                {
                    hwpreset.channel[ch][hwpr] = new GainChannelParams(direction);
                }
            }
            else
            {
                foreach (int _ch in renmerel.ChannelSelList)
                {
                    if (_ch != -1)
                    {
                        if (hwpreset.channel[_ch] != null && hwpr < hwpreset.channel[_ch].Length)
                            hwpreset.channel[_ch][hwpr] = new GainChannelParams(direction);
                    }
                }
            }
        }
        /// <summary>
        /// param must be a GainChannelParams array. Only as many entries as both arrays hold are
        /// copied, and extra entries on either side are left as they are.
        /// </summary>
        public override void CopyHWPreset(int dstch, Object param)
        {
            if (param == null)          return;
            if (hwpreset.channel[dstch] == null)         return;

            int i, N = System.Math.Min(hwpreset.channel[dstch].Length, (param as GainChannelParams[]).Length);

            for (i = 0; i < N; i++)
                LoadHWPreset(dstch, i, 0, (param as GainChannelParams[])[i]);
        }
        /// <summary>
        /// Copies into the existing preset object. No SetLimits call is made here, unlike
        /// LoadParams.
        /// </summary>
        public override void LoadHWPreset(int ch, int hwpr, int wParam, Object param)
        {
            if (param == null)          return;
            if (ch >= NumMod)           return;
            if (hwpreset.channel[ch] == null)            return;
            if (hwpr >= hwpreset.channel[ch].Length)     return;

            hwpreset.channel[ch][hwpr].Copy(param as GainChannelParams);
        }
        /// <summary>
        /// Copies the preset chosen by curr_sel into live memory without sending to the DSP.
        /// dsp_value is synced to the copied gain. Channels with no matching preset keep their live
        /// values.
        /// </summary>
        public override void LoadHWPreset(int lv, int ch, int[] curr_sel)
        {
            int start_ch = ch, end_ch = ch + 1;
            if (ch == -1)
            {
                start_ch = 0;
                end_ch = NumMod;
            }

            for (int c = start_ch; c < end_ch; c++)
            {
                GainChannelParams _param = GetHWPreset(c, curr_sel) as GainChannelParams;
                if (_param != null)
                {
                    live[lv].channel[c].Copy(_param);
                    live[lv].channel[c].dsp_value = live[lv].channel[c].gain;
                }
            }
        }

        /// <summary>
        /// For each channel: int32 preset count, then that many records. A count of 0 is written
        /// when storage is missing.
        /// </summary>
        public override void SaveHWPresetDataInFile_Binary(BinaryWriter fp, int ch)
        {
            {
                int start_ch = ch, end_ch = ch + 1;
                if (ch == -1)
                {
                    start_ch = 0;
                    end_ch = NumMod;
                }

                for (int c = start_ch; c < end_ch; c++)
                {
                    int numval = 0;
                    if (hwpreset != null && hwpreset.channel[c] != null)
                    {
                        numval = hwpreset.channel[c].Length;
                        fp.Write(numval);
                        for (int hwpr = 0; hwpr < numval; hwpr++)
                            SaveInFile(fp, hwpreset.channel[c][hwpr]);
                    }
                    else
                        fp.Write(numval);
                }
            }
        }
        /// <summary>
        /// Streams older than the firmware revision mapped from GAININ_HWPRESET carry no
        /// hardware-preset gain data, so nothing is read.
        /// </summary>
        public override bool LoadHWPresetDataFromFile_Binary(int rev, BinaryReader fp, int ch)
        {
            if(rev < CommonDef.GetFWRevChange(RevChange.GAININ_HWPRESET))
                return true;

            {
                int start_ch = ch, end_ch = ch + 1;
                if (ch == -1)
                {
                    start_ch = 0;
                    end_ch = NumMod;
                }

                for (int c = start_ch; c < end_ch; c++)
                {
                    int numval = fp.ReadInt32();
                    // Every stored record is read even when it cannot be kept, so the stream stays
                    // aligned. Records past the current preset count go to SetDefaultHWPreset,
                    // which ignores an out-of-range index.
                    for (int hwpr = 0; hwpr < numval; hwpr++)
                    {
                        GainChannelParams readGain = new GainChannelParams(direction);
                        LoadFromFile(rev, fp, readGain);

                        if (hwpreset != null && hwpreset.channel[c] != null)
                        {
                            if (hwpr < hwpreset.channel[c].Length)
                                LoadHWPreset(c, hwpr, 0, readGain);
                            else
                                SetDefaultHWPreset(c, hwpr);
                        }
                    }
                }
            }

            return true;
        }        
    }
}
