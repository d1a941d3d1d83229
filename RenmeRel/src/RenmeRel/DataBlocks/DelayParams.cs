/*
 * Keeps the delay time of one delay block for each live memory and channel, and an optional table
 * of hardware-preset variants for each channel. It moves these values between memory, the DSP, XML
 * and binary streams. The constructor fills every live memory with defaults. SetDefaultParams and
 * LoadParams replace or copy a channel's DelayChannelParams and, when asked, send its delay_time
 * through renmerel.DSPSendCommand. The preset table stays null until InitHWPreset builds it from a
 * per-channel bit mask, and every getter returns null or zero until then. LoadHWPreset(lv, ch,
 * curr_sel) later copies the variant picked by the current control positions into live memory.
 * Binary files hold one delay_time per channel, and the preset section puts a count before each
 * channel's entries so the loader reads them back in the same order.
 */
namespace RenmeRel.DataBlocks
{
    using System.IO;
    using System.Collections.Generic;

    using static XF_CoreCommon.WCommon;
    using ApplicationTab = XF_CoreCommon.ApplicationTab;
    using XF_CoreShared;
    using System;

    public class DelayParams : GenericBlockParams
    {
        #region Preset
        /// <summary>
        /// Settings of one live memory, with one DelayChannelParams per channel; the constructor
        /// creates every entry, so none of them is null.
        /// </summary>
        class DelayPresetParams
        {
            public DelayChannelParams[] channel;

            public DelayPresetParams(int numch)
            {
                channel = new DelayChannelParams[numch];
                for (int ch = 0; ch < numch; ch++)
                {
                    channel[ch] = new DelayChannelParams();
                }
            }
        }

        /// <summary>
        /// Indexed by live memory number and sized NumLive by the constructor, which then fills
        /// each slot through SetDefaultParams.
        /// </summary>
        DelayPresetParams[] live;

        #endregion
        #region HWPreset
        /// <summary>
        /// For each channel, bit i of prmask[ch] marks hardware control i as used, and the channel
        /// gets one entry for every combination of positions of its used controls. For example,
        /// prmask[ch] = 0b00000101 with num_pos[0] = 3 and num_pos[2] = 2 gives 3 * 2 = 6 entries.
        /// With no bit set, num stays null and channel[ch] stays null, so every caller checks for
        /// that.
        /// </summary>
        class DelayHWPresetParams
        {
            public DelayChannelParams[][] channel;
            public bool[][] preset_used;

            public DelayHWPresetParams(int numch, byte[] prmask, ExternalHWControl hwctrl)
            {
                channel = new DelayChannelParams[numch][];
                preset_used = new bool[numch][];
                for (int ch = 0; ch < numch; ch++)
                {
                    // Eight flags, one per bit of the byte mask.
                    preset_used[ch] = new bool[8];
                    // Null means that no control is used yet; the first set bit starts the product
                    // at 1, so the result is the product of num_pos over the used controls only.
                    int? num = null;
                    for (int i = 0; i < 8; i++)
                    {
                        bool check = ((prmask[ch] >> i) & 0x1) == 1;
                        preset_used[ch][i] = check;

                        if (check)
                        {
                            if (!num.HasValue)
                            {
                                num = 1;
                            }

                            num *= hwctrl.num_pos[i];
                        }
                    }

                    if (num.HasValue)
                    {
                        channel[ch] = new DelayChannelParams[num.Value];

                        for (int j = 0; j < num.Value; j++)
                        {
                            channel[ch][j] = new DelayChannelParams();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Null until InitHWPreset runs.
        /// </summary>
        DelayHWPresetParams hwpreset;
        #endregion
        #region Construction
        public DelayParams(RenmeRelApp obj, DeviceParams dev, ApplicationTab _my_tab, int _dir)
            : base(obj, dev, _my_tab, _dir)
        {
            hwpreset = null;
            live = new DelayPresetParams[NumLive];
            for (int lv = 0; lv < NumLive; lv++)
            {
                // Passing false fills the memory without sending anything to the DSP during
                // construction.
                SetDefaultParams(lv, false);
            }
        }

        #endregion
        #region Parameter Handling
        public override object GetParams(int lv, int ch)
        {
            // Callers must pass non-negative lv and ch, because only the upper bounds are checked
            // and out-of-range upper values give null.
            if (lv >= NumLive)
            {
                return null;
            }
            if (ch >= NumMod)
            {
                return null;
            }

            return live[lv].channel[ch];
        }

        // SetDefaultParams
        public override void SetDefaultParams(int lv, bool bSendDSP)
        {
            // Replaces the whole live memory with new defaults. When sending, it calls the
            // per-channel overload for each channel, which resets that channel again and issues
            // one DSP command per channel.
            if (lv >= NumLive)
            {
                return;
            }

            live[lv] = new DelayPresetParams(NumMod);
            if (bSendDSP)
            {
                for (int ch = 0; ch < NumMod; ch++)
                {
                    SetDefaultParams(lv, ch, bSendDSP);
                }
            }
        }
        public override void SetDefaultParams(int lv, int ch, bool bSendDSP)
        {
            // A channel index of 0 or more resets that channel. A negative index resets each
            // channel listed in renmerel.ChannelSelList, skipping -1 entries.
            if (lv >= NumLive)
            {
                return;
            }

            if (ch >= NumMod)
            {
                return;
            }

            // Marks which channels the DSP command applies to; one command can cover several
            // channels.
            bool[] chSel = new bool[NumMod];
            if (ch >= 0)
            {
                live[lv].channel[ch] = new DelayChannelParams();
                if (bSendDSP && ch < NumMod)
                {
                    chSel[ch] = true;
                    renmerel.DSPSendCommand(device.ID, false, 65286, lv, chSel, (int)my_tab, live[lv].channel[ch].delay_time, null);
                    return;
                }
            }
            else
            {
                List<int> selList = renmerel.ChannelSelList;
                foreach (int sel in selList)
                {
                    if (sel != -1)
                    {
                        live[lv].channel[sel] = new DelayChannelParams();
                        chSel[sel] = true;
                    }
                }
                // FindIndex returns -1 when the list is empty or holds only -1 entries, and then
                // nothing is sent. Otherwise one command carries the delay_time of the first
                // selected channel for every selected channel, each of which was just reset to a
                // new DelayChannelParams.
                int firstSel = selList.FindIndex(s => s != -1);
                if (bSendDSP && ch < NumMod && firstSel >= 0)
                {
                    renmerel.DSPSendCommand(device.ID, false, 65286, lv, chSel, (int)my_tab, live[lv].channel[selList[firstSel]].delay_time, null);
                }
            }
        }

        public override void CopyParams(int dstlv, int dstch, object lParam, object p, bool bSendDSP)
        {
            if (p == null)
            {
                return;
            }

            // lParam is unboxed to int, so it must hold a boxed int.
            LoadParams(dstlv, dstch, (int)lParam, p, bSendDSP);
        }
        public override void LoadParams(int lv, int ch, int wParam, object p, bool bSendDSP)
        {
            // range check
            if (p == null)
            {
                return;
            }

            // Only the upper bounds are checked, so lv and ch must not be negative.
            if (lv >= NumLive)
            {
                return;
            }

            if (ch >= NumMod)
            {
                return;
            }

            ((DelayChannelParams)p).SetLimits(my_tab);
            // SetLimits is applied to the caller's object itself just before this copy, so the
            // source is limited too.
            live[lv].channel[ch].Copy((DelayChannelParams)p);
            // The value goes to the DSP only when device.IsActiveIfLight reports the channel as
            // active for this tab.
            if (bSendDSP && device.IsActiveIfLight(my_tab, ch))
            {
                bool[] chSel = new bool[NumMod];
                chSel[ch] = true;
                renmerel.DSPSendCommand(device.ID, false, 65286, lv, chSel, (int)my_tab, live[lv].channel[ch].delay_time, null);
            }
        }
        #endregion
        #region XML File Handling
        public override bool SaveLiveMemDataInXML(System.Xml.XmlDocument xml, System.Xml.XmlNode pMain, int lv, int ch)
        {
            System.Xml.XmlNode blockNode = xml.CreateElement("Block");
            // The header names the block DelayIn or DelayOut by tab, and the single Delay value is
            // written with format N5 and unit sec. lv and ch are not range-checked here.
            this.WriteXMLHeader(xml, blockNode, this.my_tab == ApplicationTab.delayin ? "DelayIn" : "DelayOut", lv, ch);
            this.WriteXMLParams(xml, blockNode, "Delay", "N5", this.live[lv].channel[ch].delay_time, "sec");
            pMain.AppendChild(blockNode);
            return true;
        }
        #endregion
        #region Binary File Handling

        void SaveInFile(BinaryWriter fp, DelayChannelParams param)
        {
            // One value per channel; LoadFromFile reads it back as a double, so both must keep the
            // same layout.
            fp.Write(param.delay_time);
        }
        public override void SaveLiveMemDataInFile_Binary(BinaryWriter fp, int lv, int ch)
        {
            if (lv < 0)
            {
                return;
            }

            if (lv >= NumLive)
            {
                return;
            }

            int ch1 = ch;
            int ch2 = ch + 1;
            // -1 writes channels 0 to NumMod-1 in order, and any other ch writes only that
            // channel; for example, ch = 3 writes one record.
            if (ch == -1)
            {
                ch1 = 0;
                ch2 = NumMod;
            }
            for (int i = ch1; i < ch2; i++)
            {
                SaveInFile(fp, live[lv].channel[i]);
            }
        }

        bool LoadFromFile(int rev, BinaryReader fp, DelayChannelParams tmp)
        {
            tmp.delay_time = fp.ReadDouble();
            return true;
        }

        public override bool LoadLiveMemDataFromFile_Binary(int rev, BinaryReader fp, int lv, int ch, int NumChMax)
        {
            // From revision BLOCK_NUMCHMAX on, a live memory beyond NumLive returns before
            // reading, so fp is not advanced; older revisions fall through and read their records.
            if (rev >= RevChange.BLOCK_NUMCHMAX && lv >= NumLive)
            {
                return true;
            }

            // The stream holds NumChMax records, which may differ from NumMod. Old revision,
            // NumMod = 4, NumChMax = 6: the loop runs 0..5 and reads six values, loads channels
            // 0..3 and discards 4 and 5 so the stream stays aligned. New revision, NumMod = 6,
            // NumChMax = 4: four values are read and channels 4 and 5 get defaults.
            int ch1 = ch;
            int ch2 = ch + 1;
            if (ch == -1)
            {
                ch1 = 0;
                ch2 = NumMod;
                if (rev < RevChange.BLOCK_NUMCHMAX)
                {
                    ch2 = NumChMax;
                }
            }

            for (int i = ch1; i < ch2; i++)
            {
                DelayChannelParams tmp = new DelayChannelParams();
                if (i < NumChMax)
                {
                    LoadFromFile(rev, fp, tmp);
                    // A negative lv still reads the record, which consumes it without storing it.
                    if (lv >= 0 && i < NumMod)
                    {
                        LoadParams(lv, i, 0, tmp, false);
                    }
                }
                else if (lv >= 0)
                {
                    SetDefaultParams(lv, i, false);
                }
            }

            return true;
        }

        #endregion

        #region HW Control
        public override void InitHWPreset(byte[] prmask)
        {
            // prmask needs at least NumMod bytes. Any previous table is replaced, and every entry
            // of the new one is reset to defaults.
            hwpreset = new DelayHWPresetParams(NumMod, prmask, device.extHWctr);
            SetDefaultHWPreset();
        }

        public override object GetHWPreset(int ch, int[] curr_sel)
        {
            if (this.hwpreset == null)
            {
                return null;
            }

            if (ch >= this.hwpreset.channel.Length)
            {
                return null;
            }

            // The device turns this channel's used-control flags and the current selection into an
            // entry index, and the index overload below range-checks it.
            int hwpr = this.device.GetHWPresetIndex(this.hwpreset.preset_used[ch], curr_sel);

            return GetHWPreset(ch, hwpr);
        }
        public override object GetAllHWPreset(int ch)
        {
            if (this.hwpreset == null)
            {
                return null;
            }

            if (ch >= this.hwpreset.channel.Length)
            {
                return null;
            }

            // Returns the channel's own array, which may be null when the channel uses no control.
            return this.hwpreset.channel[ch];
        }
        public override int GetNumHWPreset(int ch)
        {
            if (this.hwpreset == null)
            {
                return 0;
            }

            // A channel with no used control reports zero variants.
            if (this.hwpreset.channel[ch] == null)
            {
                return 0;
            }

            return this.hwpreset.channel[ch].Length;
        }
        public override bool[] GetHWPresetUsedList(int ch)
        {
            if (this.hwpreset == null)
            {
                return null;
            }

            return this.hwpreset.preset_used[ch];
        }
        public override object GetHWPreset(int ch, int hwpr)
        {
            // range check
            if (this.hwpreset == null)
            {
                return null;
            }

            if (this.hwpreset.channel[ch] == null)
            {
                return null;
            }

            // Any index outside the channel's entries gives null.
            if (hwpr < 0)
            {
                return null;
            }

            if (hwpr >= this.hwpreset.channel[ch].Length)
            {
                return null;
            }

            return this.hwpreset.channel[ch][hwpr];
        }
        public override void SetDefaultHWPreset()
        {
            // Expects hwpreset to exist; InitHWPreset calls this right after building it. Channels
            // without entries are skipped.
            for (int ch = 0; ch < NumMod; ch++)
            {
                if (this.hwpreset.channel[ch] != null)
                {
                    for (int i = 0; i < this.hwpreset.channel[ch].Length; i++)
                    {
                        SetDefaultHWPreset(ch, i);
                    }
                }
            }
        }
        public override void SetDefaultHWPreset(int ch, int hwpr)
        {
            // range check
            if (ch >= NumMod)
            {
                return;
            }

            if (ch >= 0 && this.hwpreset.channel[ch] == null)
            {
                return;
            }

            if (ch >= 0)
            {
                if (hwpr < this.hwpreset.channel[ch].Length)
                {
                    this.hwpreset.channel[ch][hwpr] = new DelayChannelParams();
                    return;
                }
            }
            else
            {
                foreach (int sel in renmerel.ChannelSelList)
                {
                    if (sel != -1 && this.hwpreset.channel[sel] != null && hwpr < this.hwpreset.channel[sel].Length)
                    {
                        this.hwpreset.channel[sel][hwpr] = new DelayChannelParams();
                    }
                }
            }
        }
        public override void CopyHWPreset(int dstch, object p)
        {
            // range check
            if (p == null)
            {
                return;
            }

            if (this.hwpreset.channel[dstch] == null)
            {
                return;
            }

            // p is expected to be a DelayChannelParams array. Only entries present in both arrays
            // are copied: a destination of 6 and a source of 4 copies entries 0..3 and leaves 4
            // and 5 unchanged. Each entry passes through LoadHWPreset, so limits are applied.
            var cop = p as DelayChannelParams[];
            int limit = Math.Min(this.hwpreset.channel[dstch].Length, cop.Length);
            for (int i = 0; i < limit; i++)
            {
                LoadHWPreset(dstch, i, 0, cop[i]);
            }
        }
        /// <summary>
        /// Stores into the preset table after the same limit step as LoadParams, but sends nothing
        /// to the DSP.
        /// </summary>
        public override void LoadHWPreset(int ch, int hwpr, int wParam, object p)
        {
            // range check
            if (p == null)
            {
                return;
            }

            if (ch >= NumMod)
            {
                return;
            }

            if (this.hwpreset.channel[ch] == null)
            {
                return;
            }

            if (hwpr >= this.hwpreset.channel[ch].Length)
            {
                return;
            }

            ((DelayChannelParams)p).SetLimits(my_tab);
            this.device.GetSampleRate(FSSRGet.BOTH);

            this.hwpreset.channel[ch][hwpr].Copy((DelayChannelParams)p);
        }
        public override void LoadHWPreset(int lv, int ch, int[] curr_sel)
        {
            int ch1 = ch;
            int ch2 = ch + 1;
            if (ch == -1)
            {
                ch1 = 0;
                ch2 = NumMod;
            }

            // A channel whose current selection gives no entry keeps its live value. For copied
            // channels, dsp_value is set from the copied delay_time. Nothing is sent to the DSP
            // here.
            for (int i = ch1; i < ch2; i++)
            {
                DelayChannelParams param = GetHWPreset(i, curr_sel) as DelayChannelParams;
                if (param != null)
                {
                    this.live[lv].channel[i].Copy(param);
                    this.live[lv].channel[i].dsp_value = this.live[lv].channel[i].delay_time;
                }
            }
        }

        public override void SaveHWPresetDataInFile_Binary(BinaryWriter fp, int ch)
        {
            int ch1 = ch;
            int ch2 = ch + 1;
            if (ch == -1)
            {
                ch1 = 0;
                ch2 = NumMod;
            }

            for (int i = ch1; i < ch2; i++)
            {
                // Each channel is written as an Int32 count followed by that many values. The
                // count is 0 when the table or the channel's array is missing, so the loader can
                // always read a count first.
                int num = 0;
                if (this.hwpreset != null && this.hwpreset.channel[i] != null)
                {
                    num = this.hwpreset.channel[i].Length;
                    fp.Write(num);
                    for (int j = 0; j < num; j++)
                    {
                        SaveInFile(fp, this.hwpreset.channel[i][j]);
                    }
                }
                else
                {
                    fp.Write(num);
                }
            }
        }

        public override bool LoadHWPresetDataFromFile_Binary(int rev, BinaryReader fp, int ch)
        {
            int ch1 = ch;
            int ch2 = ch + 1;
            if (ch == -1)
            {
                ch1 = 0;
                ch2 = NumMod;
            }

            for (int i = ch1; i < ch2; i++)
            {
                // Every record counted in the file is read, even without a table, so the stream
                // stays aligned. Records beyond the channel's length go to SetDefaultHWPreset,
                // which ignores them: a count of 8 against 6 entries loads 0..5 and drops 6 and 7.
                int num = fp.ReadInt32();

                for (int j = 0; j < num; j++)
                {
                    DelayChannelParams param = new DelayChannelParams();
                    LoadFromFile(rev, fp, param);
                    if (this.hwpreset != null && this.hwpreset.channel[i] != null)
                    {
                        if (j < this.hwpreset.channel[i].Length)
                        {
                            LoadHWPreset(i, j, 0, param);
                        }
                        else
                        {
                            this.SetDefaultHWPreset(i, j);
                        }
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
