/*
 * Keeps the equalizer settings of one DSP block tab: an EQChannelParams for each live memory slot
 * and each channel, plus an optional set of external hardware presets per channel. Edits arrive
 * through LoadParams, CopyParams, SetEQType and the reset methods. These store the values,
 * redesign the channel's filter bank with Utility.DesignEqBank at the device's main-input sample
 * rate and, when asked, push the data to the DSP through renmerel.DSPSendCommand with a channel
 * mask and a band-enable mask. Binary save and load share one record layout through SaveInFile and
 * LoadFromFile, and the file revision decides which fields exist and whether numbers are doubles
 * or floats; the XML export writes only the band groups the current EQ type uses. InitHWPreset has
 * to run before the preset reset, copy and load methods, since they read hwpreset.channel
 * directly.
 */
using System;
using System.IO;
using System.Xml;

using XF_CoreCommon;
using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using EQFilterType = XF_CoreCommon.EQFilterType;
using EQType = XF_CoreCommon.EQType;
using FWType = XF_CoreCommon.FWType;

namespace RenmeRel.DataBlocks
{
    /// <summary>
    /// Throughout the class, lv picks a live memory slot bounded by NumLive and ch picks a channel
    /// bounded by NumMod.
    /// </summary>
    public class EQFilterParams : GenericBlockParams
    {
        #region Properties

        /// <summary>
        /// One entry per live slot, each holding NumMod channel parameter sets; the constructor
        /// fills every slot, so entries are never null after construction.
        /// </summary>
        private EQPresetParams[] live;
        /// <summary>
        /// Stays null until InitHWPreset runs; the getters below return null or 0 while it is null.
        /// </summary>
        private EQHWPresetParams hwpreset;

        /// <summary>
        /// Reads the device's firmware type and main-input sample rate at construction to build
        /// default channels for every live slot.
        /// </summary>
        public EQFilterParams(RenmeRelApp obj, DeviceParams dev, ApplicationTab _my_tab, int _dir)
            : base(obj, dev, _my_tab, _dir)
        {         
            hwpreset = null;
            live = new EQPresetParams[NumLive];
            for (int lv = 0; lv < NumLive; lv++)
            {
                // bSendDSP is false, so building the defaults sends nothing to the DSP.
                SetDefaultParams(lv, false);
            }
        }

        #endregion

        #region Function
        /// <summary>
        /// Returns null when lv or ch is past its bound; otherwise returns the stored
        /// EQChannelParams object itself, so a caller editing it changes the live data.
        /// </summary>
        public override object GetParams(int lv, int ch)
        {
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

        /// <summary>
        /// A channel at or past NumMod yields EQType.Unknown instead of an index error.
        /// </summary>
        public EQType GetEQType(int lv, int ch)
        {
            if (ch >= NumMod)
            {
                return WCommon.EQType.Unknown;
            }
            return live[lv].channel[ch].curr_eq;
        }

        /// <summary>
        /// Replaces the whole slot with fresh default channels; with bSendDSP, one command covering
        /// every channel goes out rather than one per channel.
        /// </summary>
        public override void SetDefaultParams(int lv, bool bSendDSP)
        {
            if (lv >= NumLive)
            {
                return;
            }

            // The default type depends on firmware and tab, so the same slot can start as PEQ5p2
            // on one tab and PEQ10 on another.
            var eqtype = GetDefaultEQType(device.FWType);
            live[lv] = new EQPresetParams(NumMod, device.GetSampleRate(FSSRGet.MainInput), eqtype);

            if (bSendDSP)
            {
                // Each channel is reset again with bSendDSP false so that no per-channel commands
                // are sent; only the single command below reaches the DSP.
                for (int ch = 0; ch < NumMod; ch++)
                {
                    SetDefaultParams(lv, ch, false);
                }
                // Every channel is flagged, because the reset touched all of them.
                var select = new bool[NumMod];
                for (int ch = 0; ch < NumMod; ch++)
                {
                    select[ch] = true;
                }

                var enable = new bool[CommonDef.NUMBAND_EQDSP];
                // Channel 0's type stands for every channel, since all channels were just built
                // with the same default type; EnableBandVector fills enable from that type.
                Utility.EnableBandVector(live[lv].channel[0].curr_eq, ref enable);
                // The payload has two parts: obj[0] is the band-enable mask and obj[1] the channel
                // parameters. Every DSP send in this class uses this shape.
                var obj = new object[2];
                obj[0] = enable;
                obj[1] = live[lv].channel[0];
                // Command 65291 is the number each DSP send in this class uses, with the slot, the
                // channel mask and the tab as an int.
                renmerel.DSPSendCommand(device.ID, false, 65291, lv, select, (int)my_tab, obj);
            }
        }

        /// <summary>
        /// The default EQ type depends on firmware type first and tab second. BTAudio always gets
        /// PEQ10_v15b. SOLNEREX speaker and sub models use PEQ5p2 or PhEQ on eqin1 and PEQ10
        /// elsewhere. Any other tab falls back to PEQ5p2.
        /// </summary>
        public EQType GetDefaultEQType(FWType fw_type)
        {
            if (fw_type == FWType.BTAudio)
            {
                return EQType.PEQ10_v15b;
            }

            if (fw_type == FWType.SOLNEREX_Spk || fw_type == FWType.SOLNEREX_Spk_Adv)
            {
                if (my_tab == ApplicationTab.eqin1)
                {
                    return EQType.PEQ5p2;
                }
                else
                {
                    return EQType.PEQ10;
                }
            }

            if (fw_type == FWType.SOLNEREX_Sub || fw_type == FWType.SOLNEREX_Sub_Adv)
            {
                if (my_tab == ApplicationTab.eqin1)
                {
                    return EQType.PhEQ;
                }
                else
                {
                    return EQType.PEQ10;
                }
            }

            // Firmware outside the cases above is chosen by tab alone: eqin1 and eqout1 get
            // PEQ5p2, eqin2 gets PEQ10 and eqout2 gets PhEQ.
            if (my_tab == ApplicationTab.eqin1)
            {
                return EQType.PEQ5p2;
            }
            else if (my_tab == ApplicationTab.eqin2)
            {
                return EQType.PEQ10;
            }
            else if (my_tab == ApplicationTab.eqout1)
            {
                return EQType.PEQ5p2;
            }
            else if (my_tab == ApplicationTab.eqout2)
            {
                return EQType.PhEQ;
            }

            return EQType.PEQ5p2;
        }

        /// <summary>
        /// A non-negative ch resets that one channel; a negative ch resets each channel in
        /// renmerel.ChannelSelList.
        /// </summary>
        public override void SetDefaultParams(int lv, int ch, bool bSendDSP)
        {
            if (lv >= NumLive)
            {
                return;
            }
            if (ch >= NumMod)
            {
                return;
            }

            // Starts all false; only the channels actually reset get flagged, so the DSP command
            // touches just those.
            bool[] select = new bool[NumMod];

            if (ch >= 0)
            {
                // A new object replaces the old one, so any reference obtained earlier through
                // GetParams keeps pointing at the old values.
                live[lv].channel[ch] = new EQChannelParams(device.GetSampleRate(FSSRGet.MainInput), GetDefaultEQType(device.FWType));
                // Sends only this channel, with the band mask derived from its fresh default type.
                if (bSendDSP && ch < NumMod)
                {
                    select[ch] = true;
                    var enable = new bool[CommonDef.NUMBAND_EQDSP];
                    Utility.EnableBandVector(live[lv].channel[ch].curr_eq, ref enable);
                    var obj = new object[2];
                    obj[0] = enable;
                    obj[1] = live[lv].channel[ch];
                    renmerel.DSPSendCommand(device.ID, false, 65291, lv, select, (int)my_tab, obj);
                }
            }
            else
            {

                // Entries equal to -1 are skipped; each other entry is used directly as a channel
                // index, so the list {2, -1, 0} resets channels 2 and 0 and flags both in select.
                var channel = renmerel.ChannelSelList;

                foreach (var item in channel)
                {
                    if (item != -1)
                    {
                        live[lv].channel[item] = new EQChannelParams(device.GetSampleRate(FSSRGet.MainInput), GetDefaultEQType(device.FWType));
                        select[item] = true;
                    }
                }
                // firstSel is the list position of the first real channel, whose data serves as
                // the payload for all flagged channels since they share the same defaults. With
                // {-1, 3, 1}, firstSel is 1 and channel 3 is sent; with no real entries, firstSel
                // is -1 and nothing is sent.
                int firstSel = channel.FindIndex(s => s != -1);
                if (bSendDSP && ch < NumMod && firstSel >= 0)
                {
                    var enable = new bool[CommonDef.NUMBAND_EQDSP];
                    Utility.EnableBandVector(live[lv].channel[channel[firstSel]].curr_eq, ref enable);
                    var obj = new object[2];
                    obj[0] = enable;
                    obj[1] = live[lv].channel[channel[firstSel]];
                    renmerel.DSPSendCommand(device.ID, false, 65291, lv, select, (int)my_tab, obj);
                }
            }
        }

        /// <summary>
        /// lParam must hold a boxed EQType, because the cast unboxes it. The type is applied first,
        /// then p is loaded using the destination channel's now-current type.
        /// </summary>
        public override void CopyParams(int dstlv, int dstch, object lParam, object p, bool bSendDSP)
        {
            if (p == null)
            {
                return;
            }

            // SetEQType can change every channel of the slot on older firmware, while the
            // LoadParams call below writes values only into dstch.
            SetEQType(dstlv, dstch, (EQType)lParam);
            LoadParams(dstlv, dstch, (int)live[dstlv].channel[dstch].curr_eq, p, bSendDSP);
        }

        /// <summary>
        /// p must be an EQChannelParams. The method applies SetLimits to it, stores the type given
        /// by wParam, copies p into the channel, redesigns the filter bank, and sends to the DSP
        /// only if asked and the tab is active for that channel.
        /// </summary>
        public override void LoadParams(int lv, int ch, int wParam, object p, bool bSendDSP)
        {
            if (p == null)
            {
                return;
            }
            if (lv >= NumLive)
            {
                return;
            }
            if (ch >= NumMod)
            {
                return;
            }
            // lch is fixed at 0, so the branch below always passes the channel's current type to
            // Copy.
            var lch = 0;
            (p as EQChannelParams).SetLimits();
            // The type is set before Copy so that both Copy and DesignEqBank see the new type.
            live[lv].channel[ch].curr_eq = (EQType)wParam;
            int SR = device.GetSampleRate(FSSRGet.MainInput);
            EQType eqtype = EQType.Unknown;
            if (lch == 0)
            {
                eqtype = live[lv].channel[ch].curr_eq;
            }
            live[lv].channel[ch].Copy(p as EQChannelParams, SR, eqtype);
            // The bank is redesigned after the copy so that the stored filter matches the newly
            // copied band values at the current sample rate.
            Utility.DesignEqBank(live[lv].channel[ch].curr_eq, live[lv].channel[ch], SR);
            // device.IsActiveIfLight(my_tab, ch) must be true for anything to be sent, even when
            // bSendDSP is set.
            if (bSendDSP && device.IsActiveIfLight(my_tab, ch))
            {
                // The mask starts all true and is handed with ch to
                // renmerel.CreateMultiSelChannelList. Because select is an array, any change that
                // call makes to it reaches the send below.
                bool[] select = new bool[NumMod];
                for (int i = 0; i < NumMod; i++)
                {
                    select[i] = true;
                }

                renmerel.CreateMultiSelChannelList(select, select.Length, ch);

                // All bands are enabled here, unlike the reset paths, which derive the mask from
                // the EQ type.
                var enable = new bool[CommonDef.NUMBAND_EQDSP];
                for (int i = 0; i < CommonDef.NUMBAND_EQDSP; ++i)
                    enable[i] = true;

                var obj = new object[2];
                obj[0] = enable;
                obj[1] = live[lv].channel[ch];
                renmerel.DSPSendCommand(device.ID, false, 65291, lv, select, (int)my_tab, obj);
            }
        }
        #endregion

        #region File for Saving
        /// <summary>
        /// Writes one channel record: the EQ type as int; all GEQ30 gains; the PEQ5 and then PEQ10
        /// bands, each as type, enable, freq, gain, Q, ripple and prototype; the PhEQ bands as
        /// type, enable, freq, angle and Q; the two v15b flags; and the speaker frequency and Q.
        /// Every group is written whatever the current type is, and LoadFromFile must read the same
        /// order for the current revision.
        /// </summary>
        private void SaveInFile(BinaryWriter fp, EQChannelParams param)
        {
            int i;
            fp.Write((int)param.curr_eq);
            for (i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
            {
                fp.Write(param.geq30[i].gain);
            }
            for (i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
            {
                fp.Write((int)param.peq5[i].type);
                // Booleans are stored as int 1 or 0; the reader treats only exactly 1 as true.
                var enable = param.peq5[i].enable ? 1 : 0;
                fp.Write(enable);
                fp.Write(param.peq5[i].freq);
                fp.Write(param.peq5[i].gain);
                fp.Write(param.peq5[i].Q);
                fp.Write(param.peq5[i].ripple);
                fp.Write((int)param.peq5[i].prot);
            }
            for (i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
            {
                fp.Write((int)param.peq10[i].type);
                var enable = param.peq10[i].enable ? 1 : 0;
                fp.Write(enable);
                fp.Write(param.peq10[i].freq);
                fp.Write(param.peq10[i].gain);
                fp.Write(param.peq10[i].Q);
                fp.Write(param.peq10[i].ripple);
                fp.Write((int)param.peq10[i].prot);
            }
            for (i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
            {
                fp.Write((int)param.pheq[i].type);
                var enable = param.pheq[i].enable ? 1 : 0;
                fp.Write(enable);
                fp.Write(param.pheq[i].freq);
                fp.Write(param.pheq[i].angle);
                fp.Write(param.pheq[i].Q);
            }
            {
                // Each flag sits in its own block so that the name enable can be reused.
                var enable = param.bEnable_peq10_v15b ? 1 : 0;
                fp.Write(enable);
            }
            {
                var enable = param.bEnable_pheq_v15b ? 1 : 0;
                fp.Write(enable);
            }
            fp.Write(param.speaker_freq);
            fp.Write(param.speaker_q);
        }

        /// <summary>
        /// A slot outside 0..NumLive-1 writes nothing. No record count is written, so the reader
        /// must know how many records follow.
        /// </summary>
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

            // ch of -1 writes every channel back to back: with NumMod 4 that means records for
            // channels 0 to 3. Any other ch writes just that channel.
            int lCh = ch;
            int lChMax = ch + 1;
            if (ch == -1)
            {
                lCh = 0;
                lChMax = NumMod;
            }
            for (int i = lCh; i < lChMax; i++)
            {
                SaveInFile(fp, live[lv].channel[i]);
            }
        }

        /// <summary>
        /// Adds one Block element under pMain holding the header and only the groups the current
        /// type uses: GEQ30 gains for GEQ30, PEQ5_2 for PEQ5p2, PEQ10 for PEQ10, and PhaseEQ for
        /// PhEQ. PEQ10_v15b and PhEQ_v15b emit both PEQ10 and PhaseEQ. Other types get only the
        /// header, and the method always returns true.
        /// </summary>
        public override bool SaveLiveMemDataInXML(XmlDocument xml, XmlNode pMain, int lv, int ch)
        {
            XmlNode pBlock = xml.CreateElement("Block");
            WriteXMLHeader(xml, pBlock, "Equalizer", lv, ch);

            if (live[lv].channel[ch].curr_eq == EQType.GEQ30)
            {
                XmlNode pGEQ30 = xml.CreateElement("GEQ30");
                if (pGEQ30 != null)
                {
                    for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                    {
                        XmlNode pBand = xml.CreateElement("Band");
                        XmlAttribute attr = xml.CreateAttribute("Gain");
                        // "N1" gives one decimal place with group separators in the current
                        // culture, so a gain of -3.25 becomes "-3.3" under en-US.
                        attr.Value = live[lv].channel[ch].geq30[i].gain.ToString("N1");

                        pBand.Attributes.Append(attr);
                        pGEQ30.AppendChild(pBand);
                    }
                    pBlock.AppendChild(pGEQ30);
                }
            }
            if (live[lv].channel[ch].curr_eq == EQType.PEQ5p2)
            {
                XmlNode pPEQ5 = xml.CreateElement("PEQ5_2");
                if (pPEQ5 != null)
                {
                    for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                    {
                        WriteXMLPEQFilterParams(xml, pPEQ5, live[lv].channel[ch].peq5[i]);
                    }
                    pBlock.AppendChild(pPEQ5);
                }
            }
            // The v15b types match both this test and the PhaseEQ test below, so they produce two
            // groups.
            if (live[lv].channel[ch].curr_eq == EQType.PEQ10 || live[lv].channel[ch].curr_eq == EQType.PEQ10_v15b || live[lv].channel[ch].curr_eq == EQType.PhEQ_v15b)
            {
                XmlNode pPEQ10 = xml.CreateElement("PEQ10");
                if (pPEQ10 != null)
                {
                    for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                    {
                        WriteXMLPEQFilterParams(xml, pPEQ10, live[lv].channel[ch].peq10[i]);
                    }
                    pBlock.AppendChild(pPEQ10);
                }
            }
            if (live[lv].channel[ch].curr_eq == EQType.PhEQ || live[lv].channel[ch].curr_eq == EQType.PEQ10_v15b || live[lv].channel[ch].curr_eq == EQType.PhEQ_v15b)
            {
                XmlNode pPhEQ = xml.CreateElement("PhaseEQ");
                if (pPhEQ != null)
                {
                    for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                    {
                        WriteXMLPEQFilterParams(xml, pPhEQ, live[lv].channel[ch].pheq[i]);

                    }
                    pBlock.AppendChild(pPhEQ);
                }
            }

            pMain.AppendChild(pBlock);
            return true;
        }

        /// <summary>
        /// Writes one Band element for a PEQ band with the attributes Value, Prototype, Type, Freq,
        /// Gain, Q and Ripple, in that order.
        /// </summary>
        private void WriteXMLPEQFilterParams(XmlDocument xml, XmlNode pNode, PEQFilterParams peq)
        {
            XmlNode pBand = xml.CreateElement("Band");
            if (pBand == null)
            {
                return;
            }
            XmlAttribute attr = xml.CreateAttribute("Value");
            attr.Value = (peq.enable ? "ON" : "OFF");
            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Prototype");
            // Only Butterworth and Chebyshev are named; any other prototype leaves the attribute's
            // value unset.
            switch (peq.prot)
            {
                case EQProt.Butterworth:
                    attr.Value = "Butterworth";
                    break;
                case EQProt.Chebyshev:
                    attr.Value = "Chebyshev";
                    break;
            }
            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Type");

            // Butterworth and Chebyshev forms of a shape share one label (Bell_Buttw and
            // Bell_Cheb1 both give "Bell"), so the Type text alone does not tell them apart. A
            // type not listed here leaves Type unset.
            if (peq.type == EQFilterType.Bell_Buttw)
            {
                attr.Value = "Bell";
            }
            else if (peq.type == EQFilterType.Bell_Cheb1)
            {
                attr.Value = "Bell";
            }
            else if (peq.type == EQFilterType.ShelvingLP_6dB)
            {
                attr.Value = "ShelvingLP 6dB";
            }
            else if (peq.type == EQFilterType.ShelvingHP_6dB)
            {
                attr.Value = "ShelvingHP 6dB";
            }
            else if (peq.type == EQFilterType.ShelvingLP_12dB)
            {
                attr.Value = "ShelvingLP 12dB";
            }
            else if (peq.type == EQFilterType.ShelvingHP_12dB)
            {
                attr.Value = "ShelvingHP 12dB";
            }
            else if (peq.type == EQFilterType.LowPass_Buttw_6dB)
            {
                attr.Value = "LowPass 6dB";
            }
            else if (peq.type == EQFilterType.LowPass_Cheb1_6dB)
            {
                attr.Value = "LowPass 6dB";
            }
            else if (peq.type == EQFilterType.HighPass_Buttw_6dB)
            {
                attr.Value = "HighPass 6dB";
            }
            else if (peq.type == EQFilterType.HighPass_Cheb1_6dB)
            {
                attr.Value = "HighPass 6dB";
            }
            else if (peq.type == EQFilterType.LowPass_Buttw_12dB)
            {
                attr.Value = "LowPass 12dB";
            }
            else if (peq.type == EQFilterType.LowPass_Cheb1_12dB)
            {
                attr.Value = "LowPass 12dB";
            }
            else if (peq.type == EQFilterType.HighPass_Buttw_12dB)
            {
                attr.Value = "HighPass 12dB";
            }
            else if (peq.type == EQFilterType.HighPass_Cheb1_12dB)
            {
                attr.Value = "HighPass 12dB";
            }
            else if (peq.type == EQFilterType.BandPass_Buttw)
            {
                attr.Value = "BandPass";
            }
            else if (peq.type == EQFilterType.BandPass_Cheb1)
            {
                attr.Value = "BandPass";
            }
            else if (peq.type == EQFilterType.ResonantLP)
            {
                attr.Value = "Resonant LP";
            }
            else if (peq.type == EQFilterType.ResonantHP)
            {
                attr.Value = "Resonant HP";
            }
            else if (peq.type == EQFilterType.Notch)
            {
                attr.Value = "Notch";
            }
            else if (peq.type == EQFilterType.AllPass_angle)
            {
                attr.Value = "AllPass angle";
            }
            else if (peq.type == EQFilterType.AllPass_180)
            {
                attr.Value = "AllPass 180°";
            }
            else if (peq.type == EQFilterType.BristowJohnson)
            {
                attr.Value = "BristowJohnson";
            }
            else if (peq.type == EQFilterType.ShelvingLP_VariQ)
            {
                attr.Value = "ShelvingLP VariQ";
            }
            else if (peq.type == EQFilterType.ShelvingHP_VariQ)
            {
                attr.Value = "ShelvingHP VariQ";
            }
            else if (peq.type == EQFilterType.LinkwitzTransform)
            {
                attr.Value = "Linkwitz Transform";
            }

            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Freq");
            // Frequencies also use "N1", so 12000 Hz is written as "12,000.0" under en-US,
            // separator included.
            attr.Value = peq.freq.ToString("N1");
            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Gain");
            attr.Value = peq.gain.ToString("N1");
            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Q");
            attr.Value = peq.Q.ToString("N1");
            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Ripple");
            attr.Value = peq.ripple.ToString("N1");
            pBand.Attributes.Append(attr);

            pNode.AppendChild(pBand);
        }

        /// <summary>
        /// Overload picked for PhaseEQParams arguments. It writes Value, Type, Freq, Angle and Q,
        /// and has no Prototype, Gain or Ripple.
        /// </summary>
        private void WriteXMLPEQFilterParams(XmlDocument xml, XmlNode pNode, PhaseEQParams pheq)
        {
            XmlNode pBand = xml.CreateElement("Band");
            if (pBand == null)
            {
                return;
            }
            XmlAttribute attr = xml.CreateAttribute("Value");
            attr.Value = (pheq.enable ? "ON" : "OFF");
            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Type");

            // Uses the same type-to-label table as the PEQ overload above.
            if (pheq.type == EQFilterType.Bell_Buttw)
            {
                attr.Value = "Bell";
            }
            else if (pheq.type == EQFilterType.Bell_Cheb1)
            {
                attr.Value = "Bell";
            }
            else if (pheq.type == EQFilterType.ShelvingLP_6dB)
            {
                attr.Value = "ShelvingLP 6dB";
            }
            else if (pheq.type == EQFilterType.ShelvingHP_6dB)
            {
                attr.Value = "ShelvingHP 6dB";
            }
            else if (pheq.type == EQFilterType.ShelvingLP_12dB)
            {
                attr.Value = "ShelvingLP 12dB";
            }
            else if (pheq.type == EQFilterType.ShelvingHP_12dB)
            {
                attr.Value = "ShelvingHP 12dB";
            }
            else if (pheq.type == EQFilterType.LowPass_Buttw_6dB)
            {
                attr.Value = "LowPass 6dB";
            }
            else if (pheq.type == EQFilterType.LowPass_Cheb1_6dB)
            {
                attr.Value = "LowPass 6dB";
            }
            else if (pheq.type == EQFilterType.HighPass_Buttw_6dB)
            {
                attr.Value = "HighPass 6dB";
            }
            else if (pheq.type == EQFilterType.HighPass_Cheb1_6dB)
            {
                attr.Value = "HighPass 6dB";
            }
            else if (pheq.type == EQFilterType.LowPass_Buttw_12dB)
            {
                attr.Value = "LowPass 12dB";
            }
            else if (pheq.type == EQFilterType.LowPass_Cheb1_12dB)
            {
                attr.Value = "LowPass 12dB";
            }
            else if (pheq.type == EQFilterType.HighPass_Buttw_12dB)
            {
                attr.Value = "HighPass 12dB";
            }
            else if (pheq.type == EQFilterType.HighPass_Cheb1_12dB)
            {
                attr.Value = "HighPass 12dB";
            }
            else if (pheq.type == EQFilterType.BandPass_Buttw)
            {
                attr.Value = "BandPass";
            }
            else if (pheq.type == EQFilterType.BandPass_Cheb1)
            {
                attr.Value = "BandPass";
            }
            else if (pheq.type == EQFilterType.ResonantLP)
            {
                attr.Value = "Resonant LP";
            }
            else if (pheq.type == EQFilterType.ResonantHP)
            {
                attr.Value = "Resonant HP";
            }
            else if (pheq.type == EQFilterType.Notch)
            {
                attr.Value = "Notch";
            }
            else if (pheq.type == EQFilterType.AllPass_angle)
            {
                attr.Value = "AllPass angle";
            }
            else if (pheq.type == EQFilterType.AllPass_180)
            {
                attr.Value = "AllPass 180°";
            }
            else if (pheq.type == EQFilterType.BristowJohnson)
            {
                attr.Value = "BristowJohnson";
            }
            else if (pheq.type == EQFilterType.ShelvingLP_VariQ)
            {
                attr.Value = "ShelvingLP VariQ";
            }
            else if (pheq.type == EQFilterType.ShelvingHP_VariQ)
            {
                attr.Value = "ShelvingHP VariQ";
            }
            else if (pheq.type == EQFilterType.LinkwitzTransform)
            {
                attr.Value = "Linkwitz Transform";
            }

            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Freq");
            attr.Value = pheq.freq.ToString("N1");
            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Angle");
            attr.Value = pheq.angle.ToString("N1");
            pBand.Attributes.Append(attr);
            attr = xml.CreateAttribute("Q");
            attr.Value = pheq.Q.ToString("N1");
            pBand.Attributes.Append(attr);

            pNode.AppendChild(pBand);
        }
        #endregion

        #region File for Loading
        /// <summary>
        /// Reads one record in SaveInFile's order, adjusted by revision. Before SPLITEQTYPE no
        /// per-record type is read; before EQPARAMS_MEMOPT numbers are 8-byte doubles; before
        /// PROTnRIPPLE there is no prototype field; before BTAUDIO there are no v15b flags; before
        /// LINKWITZTRANSFORM there are no speaker values. Absent fields keep tmp's defaults.
        /// </summary>
        private void LoadFromFile(int rev, BinaryReader fp, EQChannelParams tmp, ref EQType eqtype)
        {
            // An eqin2 tab in a file older than EQIN2 has no stored data, so nothing is read and
            // tmp and eqtype stay as they were.
            if (my_tab == ApplicationTab.eqin2 && rev < RevChange.EQIN2)
            {
                return;
            }
            if (rev >= RevChange.SPLITEQTYPE)
            {
                // eqtype is passed by ref, so the type read here flows back to the caller's
                // variable and carries into the next record.
                eqtype = (EQType)fp.ReadInt32();
            }
            if (rev < RevChange.EQPARAMS_MEMOPT)
            {
                for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                {
                    // Older files hold doubles, which are narrowed to float on load.
                    double gain = fp.ReadDouble();
                    tmp.geq30[i].gain = (float)gain;
                }
            }
            else
            {
                for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                {
                    tmp.geq30[i].gain = fp.ReadSingle();
                }
            }
            for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
            {
                tmp.peq5[i].type = (EQFilterType)fp.ReadInt32();
                var enable = fp.ReadInt32();
                // Any stored value other than 1 loads as disabled.
                tmp.peq5[i].enable = (enable == 1) ? true : false;
                if (rev < RevChange.EQPARAMS_MEMOPT)
                {
                    double val;
                    val = fp.ReadDouble();
                    tmp.peq5[i].freq = (float)val;
                    val = fp.ReadDouble();
                    tmp.peq5[i].gain = (float)val;
                    val = fp.ReadDouble();
                    tmp.peq5[i].Q = (float)val;
                    val = fp.ReadDouble();
                    tmp.peq5[i].ripple = (float)val;
                }
                else
                {
                    tmp.peq5[i].freq = fp.ReadSingle();
                    tmp.peq5[i].gain = fp.ReadSingle();
                    tmp.peq5[i].Q = fp.ReadSingle();
                    tmp.peq5[i].ripple = fp.ReadSingle();
                }

                if (rev >= RevChange.PROTnRIPPLE)
                {
                    tmp.peq5[i].prot = (EQProt)fp.ReadInt32();
                }
                else
                {
                    // Without a stored prototype, one is derived from the filter type, and a
                    // derived BTAudio prototype becomes Butterworth.
                    tmp.peq5[i].prot = Utility.GetPrototypeFromType(tmp.peq5[i].type);
                    if (tmp.peq5[i].prot == EQProt.BTAudio)
                        tmp.peq5[i].prot = EQProt.Butterworth;
                }
            }
            for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
            {
                tmp.peq10[i].type = (EQFilterType)fp.ReadInt32();
                var enable = fp.ReadInt32();
                tmp.peq10[i].enable = (enable == 1) ? true : false;
                if (rev < RevChange.EQPARAMS_MEMOPT)
                {
                    double val;
                    val = fp.ReadDouble();
                    tmp.peq10[i].freq = (float)val;
                    val = fp.ReadDouble();
                    tmp.peq10[i].gain = (float)val;
                    val = fp.ReadDouble();
                    tmp.peq10[i].Q = (float)val;
                    val = fp.ReadDouble();
                    tmp.peq10[i].ripple = (float)val;
                }
                else
                {
                    tmp.peq10[i].freq = fp.ReadSingle();
                    tmp.peq10[i].gain = fp.ReadSingle();
                    tmp.peq10[i].Q = fp.ReadSingle();
                    tmp.peq10[i].ripple = fp.ReadSingle();
                }

                if (rev >= RevChange.PROTnRIPPLE)
                {
                    tmp.peq10[i].prot = (EQProt)fp.ReadInt32();
                }
                else
                {
                    tmp.peq10[i].prot = Utility.GetPrototypeFromType(tmp.peq10[i].type);
                    if (tmp.peq10[i].prot == EQProt.BTAudio)
                        tmp.peq10[i].prot = EQProt.Butterworth;
                }
            }
            for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
            {
                tmp.pheq[i].type = (EQFilterType)fp.ReadInt32();
                var enable = fp.ReadInt32();
                tmp.pheq[i].enable = (enable == 1) ? true : false;
                if (rev < RevChange.EQPARAMS_MEMOPT)
                {
                    double val;
                    val = fp.ReadDouble();
                    tmp.pheq[i].freq = (float)val;
                    val = fp.ReadDouble();
                    tmp.pheq[i].angle = (float)val;
                    val = fp.ReadDouble();
                    tmp.pheq[i].Q = (float)val;
                }
                else
                {
                    tmp.pheq[i].freq = fp.ReadSingle();
                    tmp.pheq[i].angle = fp.ReadSingle();
                    tmp.pheq[i].Q = fp.ReadSingle();
                }
            }
            if (rev >= RevChange.BTAUDIO)
            {
                var enable = fp.ReadInt32();
                tmp.bEnable_peq10_v15b = (enable == 1) ? true : false;

                enable = fp.ReadInt32();
                tmp.bEnable_pheq_v15b = (enable == 1) ? true : false;
            }
            if (rev >= RevChange.LINKWITZTRANSFORM)
            {
                tmp.speaker_freq = fp.ReadSingle();
                tmp.speaker_q = fp.ReadSingle();
            }
        }

        /// <summary>
        /// Reads the live-slot block and always returns true. It returns early without reading from
        /// fp when, in newer files, lv is past NumLive, and when an eqin2 tab meets a file older
        /// than EQIN2.
        /// </summary>
        public override bool LoadLiveMemDataFromFile_Binary(int rev, BinaryReader fp, int lv, int ch, int NumChMax)
        {
            if (rev >= RevChange.BLOCK_NUMCHMAX && lv >= NumLive)
            {
                return true;
            }
            if (my_tab == ApplicationTab.eqin2 && rev < RevChange.EQIN2)
            {
                return true;
            }

            // Starts as GEQ30. Files before SPLITEQTYPE store one type int ahead of all channel
            // records, while newer files store one inside each record.
            var type = EQType.GEQ30;
            if (rev < RevChange.SPLITEQTYPE)
            {
                type = (EQType)fp.ReadInt32();
            }

            // For ch -1, newer files hold NumMod records and older ones hold NumChMax. With NumMod
            // 4 and an old file of NumChMax 6, six records are read, channels 0 to 3 are loaded
            // and records 4 and 5 are read but dropped.
            int lCh = ch;
            int lChMax = ch + 1;
            if (ch == -1)
            {
                lCh = 0;
                lChMax = NumMod;
                if (rev < RevChange.BLOCK_NUMCHMAX)
                {
                    lChMax = NumChMax;
                }
            }

            for (int i = lCh; i < lChMax; i++)
            {
                // A fresh default object per record makes fields absent in older revisions fall
                // back to defaults, not to the previous channel's values.
                var tmp = new EQChannelParams(device.GetSampleRate(FSSRGet.MainInput), GetDefaultEQType(device.FWType));
                LoadFromFile(rev, fp, tmp, ref type);
                // In files before LINKWITZTRANSFORM, a PEQ5p2 type on eqout1 of HEDD firmware
                // loads as PEQ10. type persists across iterations, so once converted it stays
                // PEQ10 for later records that carry no type of their own.
                if (rev < RevChange.LINKWITZTRANSFORM
                    && device.IsFWHEDD && my_tab == ApplicationTab.eqout1 && type == EQType.PEQ5p2)
                {
                    type = EQType.PEQ10;
                }
                if (i < NumChMax)
                {
                    // A negative lv consumes the record without storing it, which keeps the stream
                    // position right.
                    if (lv >= 0 && i < NumMod)
                        LoadParams(lv, i, (int)type, tmp, false);
                }
                else if (lv >= 0)
                {
                    // In newer files with NumChMax 2 and NumMod 4, records 2 and 3 are still read,
                    // but those channels are reset to defaults.
                    SetDefaultParams(lv, i, false);
                }
            }

            return true;
        }
        #endregion

        #region Function
        /// <summary>
        /// Ignores ch outside 0..NumMod-1. The band mask from EnableBandVector is not kept; only
        /// its return value goes into nSez.
        /// </summary>
        public void SetEQType(int lv, int ch, EQType type)
        {
            if (ch < 0)
            {
                return;
            }
            if (ch >= NumMod)
            {
                return;
            }

            bool[] band = null;
            int nsez = Utility.EnableBandVector(type, ref band);
            int lch = ch;
            int lchMax = ch + 1;

            // On firmware older than the revision that CommonDef.GetFWRevChange gives for
            // SPLITEQTYPE, the type applies to every channel of the slot, not just ch.
            if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.SPLITEQTYPE))
            {
                lch = 0;
                lchMax = NumMod;
            }

            for (int i = lch; i < lchMax; i++)
            {
                live[lv].channel[i].curr_eq = type;
                live[lv].channel[i].nSez = nsez;
                // The bank is redesigned because the type change alters which bands take effect.
                Utility.DesignEqBank(type, live[lv].channel[i], device.GetSampleRate(FSSRGet.MainInput));
            }

        }

        /// <summary>
        /// Only the filter banks of the live slots are redesigned for the new rate; the stored band
        /// values and the hwpreset entries are not changed here.
        /// </summary>
        public override void OnSampleRateChange(int NewVal)
        {
            for (int lv = 0; lv < NumLive; lv++)
            {
                for (int ch = 0; ch < NumMod; ch++)
                {
                    Utility.DesignEqBank(live[lv].channel[ch].curr_eq, live[lv].channel[ch], NewVal);
                }
            }
        }

        #endregion

        #region External HW Preset
        /// <summary>
        /// Replaces any earlier presets with a new layout built from the mask bytes and
        /// device.extHWctr, then resets every entry.
        /// </summary>
        public override void InitHWPreset(byte[] prmask)
        {
            var eqtype = GetDefaultEQType(device.FWType);
            hwpreset = new EQHWPresetParams(NumMod, prmask, device.extHWctr, device.GetSampleRate(FSSRGet.MainInput), eqtype);
            // Each entry is rebuilt again at the current sample rate and default type.
            SetDefaultHWPreset();
        }

        /// <summary>
        /// device.GetHWPresetIndex turns the channel's used flags and the current selection into a
        /// flat index, which the overload below bounds-checks.
        /// </summary>
        public override object GetHWPreset(int ch, int[] curr_sel)
        {
            if (hwpreset == null)
            {
                return null;
            }

            if (ch >= hwpreset.channel.Length)
            {
                return null;
            }

            int hwpr = device.GetHWPresetIndex(hwpreset.preset_used[ch], curr_sel);
            return GetHWPreset(ch, hwpr);
        }

        /// <summary>
        /// The result is null for a channel whose mask byte has no bits set.
        /// </summary>
        public override object GetAllHWPreset(int ch)
        {
            if (hwpreset == null)
            {
                return null;
            }

            if (ch >= hwpreset.channel.Length)
            {
                return null;
            }

            return hwpreset.channel[ch];
        }

        /// <summary>
        /// Returns 0 both before InitHWPreset and for a channel with no presets.
        /// </summary>
        public override int GetNumHWPreset(int ch)
        {
            if (hwpreset == null)
            {
                return 0;
            }
            if (hwpreset.channel[ch] == null)
            {
                return 0;
            }
            return hwpreset.channel[ch].Length;
        }

        /// <summary>
        /// Eight flags, one per bit of the channel's mask byte.
        /// </summary>
        public override bool[] GetHWPresetUsedList(int ch)
        {
            if (hwpreset == null)
            {
                return null;
            }

            return hwpreset.preset_used[ch];
        }

        /// <summary>
        /// Returns null for any index outside the channel's array, including negative ones.
        /// </summary>
        public override object GetHWPreset(int ch, int hwpr)
        {
            if (hwpreset == null)
            {
                return null;
            }

            if (hwpreset.channel[ch] == null)
            {
                return null;
            }

            if (hwpr < 0)
            {
                return null;
            }
            if (hwpr >= hwpreset.channel[ch].Length)
            {
                return null;
            }

            return hwpreset.channel[ch][hwpr];
        }

        /// <summary>
        /// Needs InitHWPreset to have run; channels without presets are skipped.
        /// </summary>
        public override void SetDefaultHWPreset()
        {
            var eqtype = GetDefaultEQType(device.FWType);

            for (int ch = 0; ch < NumMod; ch++)
            {
                if (hwpreset.channel[ch] == null)
                {
                    continue;
                }
                for (int i = 0; i < hwpreset.channel[ch].Length; i++)
                {
                    SetDefaultHWPreset(ch, i);
                }
            }
        }

        /// <summary>
        /// With a negative ch the channels in renmerel.ChannelSelList are reset instead, and -1
        /// entries there are skipped.
        /// </summary>
        public override void SetDefaultHWPreset(int ch, int hwpr)
        {
            if (ch >= NumMod)
            {
                return;
            }

            // A channel with no preset array is left alone.
            if (ch >= 0 && hwpreset.channel[ch] == null)
            {
                return;
            }

            var select = new bool[NumMod];

            if (ch >= 0)
            {
                // An index past the end of the array is ignored.
                if (hwpr < hwpreset.channel[ch].Length)
                {
                    hwpreset.channel[ch][hwpr] = new EQChannelParams(device.GetSampleRate(FSSRGet.MainInput), GetDefaultEQType(device.FWType));
                }
            }
            else
            {
                var channel = renmerel.ChannelSelList;
                foreach (var item in channel)
                {
                    if (item != -1)
                    {
                        // Each listed channel needs its own array and a valid index before its
                        // entry is replaced.
                        if (hwpreset.channel[item] != null && hwpr < hwpreset.channel[item].Length)
                        {
                            hwpreset.channel[item][hwpr] = new EQChannelParams(device.GetSampleRate(FSSRGet.MainInput), GetDefaultEQType(device.FWType));
                            select[item] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// p must be an EQChannelParams array. Entries are loaded up to the shorter length, each
        /// keeping the destination's existing type, so a destination of 6 with a source of 4
        /// updates entries 0 to 3 and leaves 4 and 5 as they were.
        /// </summary>
        public override void CopyHWPreset(int dstch, object p)
        {
            if (p == null)
            {
                return;
            }

            if (hwpreset.channel[dstch] == null)
            {
                return;
            }

            int n = Math.Min(hwpreset.channel[dstch].Length, (p as EQChannelParams[]).Length);
            for (int i = 0; i < n; i++)
            {
                LoadHWPreset(dstch, i, (int)hwpreset.channel[dstch][i].curr_eq, (p as EQChannelParams[])[i]);
            }
        }

        /// <summary>
        /// Runs the same sequence as LoadParams on one preset entry (limits, type, copy, redesign)
        /// but sends nothing to the DSP.
        /// </summary>
        public override void LoadHWPreset(int ch, int hwpr, int wParam, object p)
        {
            if (p == null)
            {
                return;
            }
            if (ch >= NumMod)
            {
                return;
            }
            if (hwpreset.channel[ch] == null)
            {
                return;
            }
            if (hwpr >= hwpreset.channel[ch].Length)
            {
                return;
            }

            // lch is fixed at 0, so Copy gets the entry's current type.
            var lch = 0;
            (p as EQChannelParams).SetLimits();
            hwpreset.channel[ch][hwpr].curr_eq = (EQType)wParam;
            int SR = device.GetSampleRate(FSSRGet.MainInput);
            EQType eqtype = EQType.Unknown;
            if (lch == 0)
            {
                eqtype = hwpreset.channel[ch][hwpr].curr_eq;
            }
            hwpreset.channel[ch][hwpr].Copy(p as EQChannelParams, SR, eqtype);
            Utility.DesignEqBank(hwpreset.channel[ch][hwpr].curr_eq, hwpreset.channel[ch][hwpr], SR);
        }

        /// <summary>
        /// Applies each channel's selected hardware preset to live slot lv; ch of -1 covers every
        /// channel. A channel whose preset lookup returns null keeps its live values.
        /// </summary>
        public override void LoadHWPreset(int lv, int ch, int[] curr_sel)
        {
            int lch = ch;
            int lchMax = ch + 1;
            if (ch == -1)
            {
                lch = 0;
                lchMax = NumMod;
            }

            for (int i = lch; i < lchMax; i++)
            {
                var eq = GetHWPreset(i, curr_sel);
                if (eq as EQChannelParams != null)
                {
                    // The first and last PEQ5 bands are saved before the copy, because on SOLNEREX
                    // speaker models eqin1 keeps those two bands' enable, gain and frequency from
                    // the live setting, not from the preset.
                    bool p1_enable = live[lv].channel[i].peq5[0].enable;
                    bool p5_enable = live[lv].channel[i].peq5[CommonDef.NUMBAND_PEQ5 - 1].enable;
                    float p1_gain = live[lv].channel[i].peq5[0].gain;
                    float p5_gain = live[lv].channel[i].peq5[CommonDef.NUMBAND_PEQ5 - 1].gain;
                    float p1_freq = live[lv].channel[i].peq5[0].freq;
                    float p5_freq = live[lv].channel[i].peq5[CommonDef.NUMBAND_PEQ5 - 1].freq;

                    // Copy to current channel DSP
                    live[lv].channel[i].Copy(eq as EQChannelParams, device.GetSampleRate(FSSRGet.MainInput), GetEQType(lv, i));

                    // After the copy, the saved band values are put back, and the bank is
                    // redesigned because those values changed after Copy.
                    if (device.FWType == FWType.SOLNEREX_Spk || device.FWType == FWType.SOLNEREX_Spk_Adv)
                    {
                        if (my_tab == ApplicationTab.eqin1)
                        {
                            live[lv].channel[i].peq5[0].enable = p1_enable;
                            live[lv].channel[i].peq5[CommonDef.NUMBAND_PEQ5 - 1].enable = p5_enable;
                            live[lv].channel[i].peq5[0].gain = p1_gain;
                            live[lv].channel[i].peq5[CommonDef.NUMBAND_PEQ5 - 1].gain = p5_gain;
                            live[lv].channel[i].peq5[0].freq = p1_freq;
                            live[lv].channel[i].peq5[CommonDef.NUMBAND_PEQ5 - 1].freq = p5_freq;

                            Utility.DesignEqBank(GetEQType(lv, i), live[lv].channel[i], device.GetSampleRate(FSSRGet.MainInput));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each channel, writes an int count followed by that many records; a channel without
        /// presets writes only a 0 count.
        /// </summary>
        public override void SaveHWPresetDataInFile_Binary(BinaryWriter fp, int ch)
        {
            int lch = ch;
            int lchMax = ch + 1;
            if (ch == -1)
            {
                lch = 0;
                lchMax = NumMod;
            }

            for (int i = lch; i < lchMax; i++)
            {
                int j = 0;
                if (hwpreset != null && hwpreset.channel[i] != null)
                {
                    j = hwpreset.channel[i].Length;
                    fp.Write(j);
                    for (int k = 0; k < j; k++)
                    {
                        SaveInFile(fp, hwpreset.channel[i][k]);
                    }
                }
                else
                {
                    fp.Write(j);
                }
            }
        }

        /// <summary>
        /// Reads each channel's count and records, and always returns true. Every record is read
        /// even when it cannot be stored, which keeps the stream aligned.
        /// </summary>
        public override bool LoadHWPresetDataFromFile_Binary(int rev, BinaryReader fp, int ch)
        {
            if (my_tab == ApplicationTab.eqin2 && rev < RevChange.EQIN2)
            {
                return true;
            }

            // No type is read in files before SPLITEQTYPE, so every preset from such files loads
            // as GEQ30.
            var type = EQType.GEQ30;

            int lch = ch;
            int lchMax = ch + 1;
            if (ch == -1)
            {
                lch = 0;
                lchMax = NumMod;
            }

            for (int i = lch; i < lchMax; i++)
            {
                // Read number of HW presets at channel i
                int n = fp.ReadInt32();
                for (int j = 0; j < n; j++)
                {
                    var parms = new EQChannelParams(device.GetSampleRate(FSSRGet.MainInput), GetDefaultEQType(device.FWType));
                    LoadFromFile(rev, fp, parms, ref type);
                    if (hwpreset != null && hwpreset.channel[i] != null)
                    {
                        // Entries within the array are loaded. For j past the array, the record
                        // has already been consumed, and the existing entries keep their values.
                        if (j < hwpreset.channel[i].Length)
                        {
                            LoadHWPreset(i, j, (int)type, parms);
                        }
                        else
                        {
                            SetDefaultHWPreset(i, j);
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region Class

        // Main Params
        private class EQPresetParams
        {
            /// <summary>
            /// One parameter set per channel, all built with the same sample rate and EQ type.
            /// </summary>
            public EQChannelParams[] channel;

            public EQPresetParams(int numch, int SR, EQType eqtype)
            {
                channel = new EQChannelParams[numch];
                for (int i = 0; i < numch; i++)
                {
                    channel[i] = new EQChannelParams(SR, eqtype);
                }
            }
        }

        // External HW Presets
        private class EQHWPresetParams
        {
            /// <summary>
            /// channel[ch] is null when the channel's mask byte has no bits set. Otherwise its
            /// length is the product of hwctrl.num_pos[i] over the set bits i: mask 0b101 with
            /// num_pos[0] = 3 and num_pos[2] = 4 gives 12 presets.
            /// </summary>
            public EQChannelParams[][] channel;
            /// <summary>
            /// Bit i of prmask[ch], stored as a flag per bit.
            /// </summary>
            public bool[][] preset_used;

            public EQHWPresetParams(int numch, byte[] prmask, ExternalHWControl hwctrl, int SR, EQType eqtype)
            {
                channel = new EQChannelParams[numch][];
                preset_used = new bool[numch][];

                for (int ch = 0; ch < numch; ch++)
                {
                    preset_used[ch] = new bool[8];
                    // Stays null until a set bit is found, so a channel with no bits gets no array
                    // at all rather than a single preset.
                    int? num_hwpreset = null;
                    for (int i = 0; i < 8; i++)
                    {
                        // Shift binds tighter than &, so this tests bit i of the mask byte.
                        var used = (prmask[ch] >> i & 1) == 1;
                        preset_used[ch][i] = used;
                        if (used)
                        {
                            if (num_hwpreset == null)
                                num_hwpreset = 1;
                            // A num_pos of 0 for any used bit makes the product 0, giving an empty
                            // array rather than null.
                            num_hwpreset *= hwctrl.num_pos[i];
                        }
                    }
                    if (num_hwpreset != null)
                    {
                        channel[ch] = new EQChannelParams[(int)num_hwpreset];
                        for (int i = 0; i < num_hwpreset; i++)
                        {
                            channel[ch][i] = new EQChannelParams(SR, eqtype);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
