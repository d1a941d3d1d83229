/*
 * Keeps the crossover settings of one device block. For each live memory and each crossover
 * channel it holds an input mixer map, an output map that routes bands to output channels, and
 * per-band filter parameters. It can also hold a table of hardware presets selected by external
 * controls. Edits arrive through the base-class overrides (defaults, copy, load), which normalise
 * band data, mark linked adjacent bands and, when asked, push each routed band to the DSP with
 * OUTMOD_SET_XOVER. The same state is written to XML and to a binary layout whose reader branches
 * on the file revision, so older files still parse. The hardware preset table exists only after
 * InitHWPreset builds it from a per-channel mask, and the preset methods that use it without a
 * null check need that call first.
 */
using System;
using System.IO;
using System.IO.Compression;
using Xamarin.Forms;
using System.Xml;

using XF_CoreCommon;
using XF_CoreShared;
using RenmeRel;
using XF_RenmeRelCommunication;
using static XF_CoreCommon.WCommon;
using FWType = XF_CoreCommon.FWType;
using FilterShape = XF_CoreCommon.FilterShape;
using XF_DSPComponent;

namespace RenmeRel.DataBlocks
{
    /// <summary>
    /// NumLive and NumMod from the base class bound every lv and ch index checked below; NumMod is
    /// the crossover channel count chosen in the constructor.
    /// </summary>
    public class XoverFilterParams : GenericBlockParams
    {
        /// <summary>
        /// One preset per live memory, indexed by lv, each holding NumMod channel parameter sets.
        /// </summary>
        XOVERPresetParams[] live;
        /// <summary>
        /// Hardware preset table; null until InitHWPreset runs.
        /// </summary>
        XOVERHWPresetParams hwpreset;

        public XoverFilterParams(RenmeRelApp obj, DeviceParams dev, ApplicationTab _my_tab, int _dir) : base(obj, dev, _my_tab, _dir)
        {
            linkman.IsEnabled = false;

            // The channel count follows the input module count on IsFWHEDD devices and the output
            // module count otherwise. It must be set before SetDefaultParams, which sizes each
            // preset by NumMod.
            if (device.IsFWHEDD)
                NumMod = device.NumModIn;
            else
                NumMod = device.NumModOut;

            hwpreset = null;

            // The array must exist before SetDefaultParams stores a fresh preset into live[i];
            // these defaults are not sent to the DSP.
            live = new XOVERPresetParams[NumLive];

            for (int i = 0; i < NumLive; i++)
            {
                SetDefaultParams(i, false);
                InitAllXoverMaps(i);
            }
        }

        /// <summary>
        /// Gives each channel a one-to-one input, so channel i takes input i. With 4 channels and 8
        /// inputs, channels 0..3 take inputs 0..3 and inputs 4..7 stay unassigned. Arch firmware
        /// keeps the maps exactly as the defaults built them.
        /// </summary>
        void InitAllXoverMaps(int lv)
        {
            if (device.FWType == FWType.Arch)
                return;

            if (live[lv].channel.Length == 0)
                return;

            // The count is capped by both the channel count and channel 0's input-map length, so
            // neither index runs past its array.
            int Num = Math.Min(live[lv].channel.Length, live[lv].channel[0].in_map.input.Length);

            for (int i = 0; i < Num; i++)
                live[lv].channel[i].in_map.input[i] = true;
        }

        /// <summary>
        /// Rebuilds live memory lv from defaults without a DSP send, then restores the one-to-one
        /// input routing.
        /// </summary>
        public void ResetAllXoverMaps(int lv)
        {
            SetDefaultParams(lv, false);

            InitAllXoverMaps(lv);
        }

        /// <summary>
        /// A channel counts as bypassed when lv or ch is out of range, or when the DSP wrapper's
        /// sum over its output enable vector is 0 (no band routed). Otherwise the base class
        /// decides.
        /// </summary>
        public override bool GetBypass(int lv, int ch)
        {
            if (lv >= NumLive)
                return true;

            if (ch >= NumMod)
                return true;

            if (DSPWrapper.Instance.SumVect_Wrapper(live[lv].channel[ch].out_map.output, live[lv].channel[ch].out_map.output.Length) == 0)
            {
                return true;
            }

            return base.GetBypass(lv, ch);
        }

        /// <summary>
        /// Reverse lookup from an output channel to the crossover channel and band that feed it.
        /// Channels are scanned in order and then bands, and the first match wins. Both results
        /// stay -1 when no band is routed to out_ch.
        /// </summary>
        public void GetXoOutChBand(int lv, int out_ch, ref int xo_ch, ref int xo_band)
        {
            xo_ch = -1;
            xo_band = -1;

            for (int i = 0; i < NumMod; i++)
            {
                for (int j = 0; j < live[lv].channel[i].out_map.band_outch.Length; j++)
                {
                    if (live[lv].channel[i].out_map.band_outch[j] == out_ch)
                    {
                        xo_ch = i;
                        xo_band = j;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sets inmod_ch to the first crossover channel whose input map has in_ch enabled, or to -1
        /// if none does.
        /// </summary>
        public void GetXoInChBand(int lv, int in_ch, ref int inmod_ch)
        {
            inmod_ch = -1;
            for (int i = 0; i < NumMod; i++)
            {
                if (live[lv].channel[i].in_map.input[in_ch])
                {
                    inmod_ch = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the stored map object itself, so a caller's changes alter the live preset. An lv
        /// or ch out of range gives null.
        /// </summary>
        public MixerMap GetInMap(int lv, int ch)
        {
            if (lv >= NumLive)
                return null;

            if (ch >= NumMod)
                return null;

            if (ch < 0)
                return null;

            return live[lv].channel[ch].in_map;
        }

        /// <summary>
        /// Same bounds and sharing as GetInMap, applied to the output map.
        /// </summary>
        public XoverMap GetOutMap(int lv, int ch)
        {
            if (lv >= NumLive)
                return null;

            if (ch >= NumMod)
                return null;

            if (ch < 0)
                return null;

            return live[lv].channel[ch].out_map;
        }

        /// <summary>
        /// Returns the live channel parameter object itself, not a copy, or null for an
        /// out-of-range index.
        /// </summary>
        public override object GetParams(int lv, int ch)
        {
            if (lv >= NumLive)
                return null;

            if (ch >= NumMod)
                return null;

            if (ch < 0)
                return null;

            return live[lv].channel[ch];
        }

        /// <summary>
        /// Replaces the whole preset for lv with new defaults sized by NumMod and the device's
        /// output sample rate.
        /// </summary>
        public override void SetDefaultParams(int lv, bool bSendDSP)
        {
            if (lv >= NumLive)
                return;

            live[lv] = new XOVERPresetParams(NumMod, device.NumModIn, device.NumModOut, device.GetSampleRate(FSSRGet.OUT));

            // When bSendDSP is set, each channel goes through the per-channel overload, which
            // builds it once more and sends its routed bands.
            if (bSendDSP)
            {
                for (int i = 0; i < NumMod; i++)
                    SetDefaultParams(lv, i, bSendDSP);
            }
        }

        /// <summary>
        /// Resets one channel's band settings. It passes the channel's current input and output
        /// maps to the constructor, where the whole-preset overload passes null.
        /// </summary>
        public override void SetDefaultParams(int lv, int ch, bool bSendDSP)
        {
            if (lv >= NumLive)
                return;

            if (ch >= NumMod)
                return;

            live[lv].channel[ch] = new XOVERChannelParams(device.GetSampleRate(FSSRGet.OUT), device.NumModIn, device.NumModOut, live[lv].channel[ch].in_map, live[lv].channel[ch].out_map, true);

            if (bSendDSP)
            {
                // Only bands routed to an output (band_outch >= 0) are sent, and a band with
                // band_outch -1 sends nothing. Each command carries the output channel plus a
                // two-element payload: band index and band parameters.
                int Num = live[lv].channel[ch].out_map.band_outch.Length;
                for (int i = 0; i < Num; i++)
                {
                    int out_ch = live[lv].channel[ch].out_map.band_outch[i];
                    if (out_ch >= 0)
                    {
                        object[] p = new object[2];
                        p[0] = i;
                        p[1] = live[lv].channel[ch].bands[i];
                        renmerel.DSPSendCommand(device.ID, false, DevOpcode.OUTMOD_SET_XOVER, lv, ch, out_ch, p, null);
                    }
                }
            }
        }

        /// <summary>
        /// lParam must be a boxed bool, since it is cast directly and sets both Copy flags. The
        /// callers must pass dstlv and dstch in range.
        /// </summary>
        public override void CopyParams(int dstlv, int dstch, object lParam, object p, bool bSendDSP)
        {
            if (p == null)
                return;

            bool param = (bool)lParam;

            live[dstlv].channel[dstch].Copy((XOVERChannelParams)p, param, param, -1, device.GetSampleRate(FSSRGet.OUT));

            // The DSP is updated only when asked and when the device reports this tab and channel
            // active; the same routed-band rule as SetDefaultParams applies.
            if (bSendDSP && device.IsActiveIfLight(my_tab, dstch))
            {
                int Num = live[dstlv].channel[dstch].out_map.band_outch.Length;
                for (int i = 0; i < Num; i++)
                {
                    int out_ch = live[dstlv].channel[dstch].out_map.band_outch[i];
                    if (out_ch >= 0)
                    {
                        object[] a = new object[2];
                        a[0] = i;
                        a[1] = live[dstlv].channel[dstch].bands[i];
                        renmerel.DSPSendCommand(device.ID, false, DevOpcode.OUTMOD_SET_XOVER, dstlv, dstch, out_ch, a, null);
                    }
                }
            }
        }

        /// <summary>
        /// Loads one channel from p and then marks linked bands. p itself is changed, because
        /// SetLimits runs on it before the copy.
        /// </summary>
        public override void LoadParams(int lv, int ch, int wParam, object p, bool bSendDSP)
        {
            if (p == null)
                return;

            if (lv >= NumLive)
                return;

            if (ch >= NumMod)
                return;

            // The first Copy flag is set only when band 0 has both frequencies above zero; for
            // example, freq1 80 with freq2 0 leaves it false.
            bool param = false;
            if (((XOVERChannelParams)p).bands[0].freq1 > 0 && ((XOVERChannelParams)p).bands[0].freq2 > 0)
                param = true;

            ((XOVERChannelParams)p).SetLimits();

            // wParam goes to Copy unchanged; the binary loader passes -1.
            live[lv].channel[ch].Copy((XOVERChannelParams)p, param, true, wParam, device.GetSampleRate(FSSRGet.OUT));

            // Link marking applies to each pair of adjacent bands that are both routed. If band
            // i's upper frequency equals band i+1's lower one, band i is LP or BP and band i+1 is
            // HP or BP, band i gets xolink. For example, band 0 LP up to 120 and band 1 HP from
            // 120 links band 0. The loop only sets the flag and never clears one that Copy brought
            // in. Its bound is one less than the map length so i + 1 stays in range.
            int size = live[lv].channel[ch].out_map.band_outch.Length - 1;
            for (int i = 0; i < size; i++)
            {
                if (live[lv].channel[ch].out_map.band_outch[i] >= 0 && live[lv].channel[ch].out_map.band_outch[i + 1] >= 0)
                {
                    if (live[lv].channel[ch].bands[i].freq2 == live[lv].channel[ch].bands[i + 1].freq1)
                        if (live[lv].channel[ch].bands[i].shape == FilterShape.LP || live[lv].channel[ch].bands[i].shape == FilterShape.BP)
                            if (live[lv].channel[ch].bands[i + 1].shape == FilterShape.HP || live[lv].channel[ch].bands[i + 1].shape == FilterShape.BP)
                                live[lv].channel[ch].bands[i].xolink = true;
                }
            }

            // The send comes after link marking, so the DSP receives the bands as stored.
            if (bSendDSP)
            {
                int num_band = live[lv].channel[ch].out_map.band_outch.Length;
                for (int i = 0; i < num_band; i++)
                {
                    int out_ch = live[lv].channel[ch].out_map.band_outch[i];
                    if (out_ch >= 0)
                    {
                        object[] ParamsD = new object[2];
                        ParamsD[0] = i;
                        ParamsD[1] = live[lv].channel[ch].bands[i];
                        renmerel.DSPSendCommand(device.ID, false, DevOpcode.OUTMOD_SET_XOVER, lv, ch, out_ch, ParamsD, null);
                    }
                }
            }
        }

        /// <summary>
        /// Appends one Block element with the Xover header, an Input child per enabled input and a
        /// Band child per enabled output. Disabled entries are left out, and the method returns
        /// true.
        /// </summary>
        public override bool SaveLiveMemDataInXML(XmlDocument xml, XmlNode pMain, int lv, int ch)
        {
            XmlNode pBlock = xml.CreateElement("Block");

            WriteXMLHeader(xml, pBlock, "Xover", lv, ch);

            int NumInput = live[lv].channel[ch].in_map.input.Length;
            for (int i = 0; i < NumInput; i++)
                WriteXMLXoverInput(xml, pBlock, live[lv].channel[ch].in_map.input[i], i, live[lv].channel[ch].in_map.mixer_val[i], live[lv].channel[ch].in_map.mixer_sub[i]);

            // Band i is paired with output flag i and band_outch i, so the bands array must be at
            // least as long as the output map.
            int size = live[lv].channel[ch].out_map.output.Length;
            for (int i = 0; i < size; i++)
                WriteXMLXoverParams(xml, pBlock, live[lv].channel[ch].out_map.output[i], live[lv].channel[ch].out_map.band_outch[i], live[lv].channel[ch].bands[i]);

            pMain.AppendChild(pBlock);

            return true;
        }

        /// <summary>
        /// Writes nothing for a disabled entry. Idx is the passed value plus one, and the caller
        /// passes band_outch, so output channel 2 is written as 3.
        /// </summary>
        void WriteXMLXoverParams(XmlDocument xml, XmlNode pNode, bool bEnable, int idx_band, XOVERBandParams xo)
        {
            if (!bEnable)
                return;

            XmlNode pDevice = xml.CreateElement("Band");

            XmlAttribute xmlAttr = xml.CreateAttribute("Idx");
            xmlAttr.Value = (idx_band + 1).ToString();
            pDevice.Attributes.Append(xmlAttr);

            xmlAttr = xml.CreateAttribute("Shape");
            // A shape other than HP, LP, BP or AP still gets the attribute, with no value assigned
            // to it.
            if (xo.shape == FilterShape.HP)
                xmlAttr.Value = "HP";
            else if (xo.shape == FilterShape.LP)
                xmlAttr.Value = "LP";
            else if (xo.shape == FilterShape.BP)
                xmlAttr.Value = "BP";
            else if (xo.shape == FilterShape.AP)
                xmlAttr.Value = "AP";
            pDevice.Attributes.Append(xmlAttr);

            xmlAttr = xml.CreateAttribute("Freq1");
            // N2 gives two decimals with group separators in the current culture; for example,
            // 1500 becomes 1,500.00 under an English culture.
            xmlAttr.Value = xo.freq1.ToString("N2");
            pDevice.Attributes.Append(xmlAttr);

            xmlAttr = xml.CreateAttribute("Freq2");
            xmlAttr.Value = xo.freq2.ToString("N2");
            pDevice.Attributes.Append(xmlAttr);

            xmlAttr = xml.CreateAttribute("Slope1");
            // Slopes are stored as their integer enum values, not as names.
            xmlAttr.Value = ((int)xo.slope1).ToString();
            pDevice.Attributes.Append(xmlAttr);

            xmlAttr = xml.CreateAttribute("Slope2");
            xmlAttr.Value = ((int)xo.slope2).ToString();
            pDevice.Attributes.Append(xmlAttr);

            xmlAttr = xml.CreateAttribute("PhaseInv");
            xmlAttr.Value = xo.phase_inv ? "ON" : "OFF";
            pDevice.Attributes.Append(xmlAttr);

            xmlAttr = xml.CreateAttribute("XoverLink");
            xmlAttr.Value = xo.xolink ? "ON" : "OFF";
            pDevice.Attributes.Append(xmlAttr);

            pNode.AppendChild(pDevice);
        }

        /// <summary>
        /// Writes one Input element with a 1-based channel number. A subtracting input is stored as
        /// a negative mixer value, so 0.5 with bSub set becomes -0.500.
        /// </summary>
        void WriteXMLXoverInput(XmlDocument xml, XmlNode pNode, bool bEnable, int ch, double val, bool bSub)
        {
            if (!bEnable)
                return;

            XmlNode pDevice = xml.CreateElement("Input");

            XmlAttribute xmlAttr = xml.CreateAttribute("Ch");
            xmlAttr.Value = (ch + 1).ToString();
            pDevice.Attributes.Append(xmlAttr);

            xmlAttr = xml.CreateAttribute("MixerVal");

            if (bSub)
                val = val * -1;

            xmlAttr.Value = val.ToString("N3");
            pDevice.Attributes.Append(xmlAttr);

            pNode.AppendChild(pDevice);
        }

        /// <summary>
        /// Writes the input-map and output-map lengths once, then for each channel: input enables
        /// as int 1/0, mixer values, subtract flags as bools, output enables as int 1/0, band
        /// output channels as ints, and each band through SaveBandInFile.
        /// LoadLiveMemDataFromFile_Binary reads the same order back.
        /// </summary>
        public override void SaveLiveMemDataInFile_Binary(BinaryWriter fp, int lv, int ch)
        {
            if (lv < 0)
                return;

            if (lv >= NumLive)
                return;

            int ch_from = ch;
            int ch_to = ch + 1;
            // ch -1 writes every channel in turn.
            if (ch == -1)
            {
                ch_from = 0;
                ch_to = NumMod;
            }

            // Both lengths come from the first channel written and are applied to all of them.
            int NumInputMap = live[lv].channel[ch_from].in_map.input.Length;
            fp.Write(NumInputMap);

            int size = live[lv].channel[ch_from].out_map.output.Length;
            fp.Write(size);

            for (int k = ch_from; k < ch_to; k++)
            {
                for (int i = 0; i < NumInputMap; i++)
                {
                    int val = live[lv].channel[k].in_map.input[i] ? 1 : 0;
                    fp.Write(val);
                }
                for (int i = 0; i < NumInputMap; i++)
                    fp.Write(live[lv].channel[k].in_map.mixer_val[i]);
                for (int i = 0; i < NumInputMap; i++)
                    fp.Write(live[lv].channel[k].in_map.mixer_sub[i]);

                for (int i = 0; i < size; i++)
                {
                    int val = live[lv].channel[k].out_map.output[i] ? 1 : 0;
                    fp.Write(val);
                }
                for (int i = 0; i < size; i++)
                    fp.Write(live[lv].channel[k].out_map.band_outch[i]);
                for (int i = 0; i < size; i++)
                    SaveBandInFile(fp, live[lv].channel[k].bands[i]);
            }
        }
        /// <summary>
        /// Writes nine fields per band: the two frequencies, both protection values, the shape,
        /// both slopes and the two flags as int 1/0. LoadBandFromFile reads them back in this
        /// order.
        /// </summary>
        public void SaveBandInFile(BinaryWriter fp, XOVERBandParams band)
        {
            fp.Write(band.freq1);
            fp.Write(band.freq2);
            fp.Write((int)band.prot1);
            fp.Write((int)band.prot2);
            fp.Write((int)band.shape);
            fp.Write((int)band.slope1);
            fp.Write((int)band.slope2);
            int val = band.phase_inv ? 1 : 0;
            fp.Write(val);
            val = band.xolink ? 1 : 0;
            fp.Write(val);
        }

        /// <summary>
        /// Reads the layout written by SaveLiveMemDataInFile_Binary and adapts to older files
        /// according to rev. It returns false when a band slope reads as negative, leaving the
        /// stream partway through the block, and true otherwise.
        /// </summary>
        public override bool LoadLiveMemDataFromFile_Binary(int rev, BinaryReader fp, int lv, int ch, int NumChMax)
        {
            // From BLOCK_NUMCHMAX on, an lv beyond this device's live memories returns at once
            // without reading anything.
            if (rev >= RevChange.BLOCK_NUMCHMAX)
                if (lv >= NumLive)
                    return true;

            int ch_from = ch;
            int ch_to = ch + 1;
            // With ch -1 the number of stored channels depends on the revision. It is NumChMax
            // before BLOCK_NUMCHMAX, the larger of the module in and out counts before NUMXO_RED
            // on non-IsFWHEDD devices, and NumMod otherwise.
            if (ch == -1)
            {
                ch_from = 0;
                ch_from = 0;
                ch_to = NumMod;
                if (rev < RevChange.BLOCK_NUMCHMAX)
                    ch_to = NumChMax;
                else if (rev < RevChange.NUMXO_RED && !device.IsFWHEDD)
                    ch_to = Math.Max(device.NumModIn, device.NumModOut);
            }

            // Files from NUMCHSW_MAX_OPT on store the input and output counts; earlier files use
            // NumChMax for both.
            int num_in = NumChMax;
            if (rev >= RevChange.NUMCHSW_MAX_OPT)
                num_in = fp.ReadInt32();

            int num_out = NumChMax;
            if (rev >= RevChange.NUMCHSW_MAX_OPT)
                num_out = fp.ReadInt32();

            // Channels at or past NumChMax have no stored data, so they are reset to defaults
            // instead when lv is valid.
            for (int k = ch_from; k < ch_to; k++)
            {
                // Each channel is parsed into a fresh object first, so stored counts larger than
                // this device's maps can still be read and the surplus dropped.
                XOVERChannelParams p = new XOVERChannelParams(device.GetSampleRate(FSSRGet.OUT), device.NumModIn, device.NumModOut, null, null, true);

                if (k < NumChMax)
                {
                    if (rev >= RevChange.MIXOVER)
                    {
                        // inputs
                        int SizeImp = Math.Min(num_in, p.in_map.input.Length);
                        // Values beyond this device's input map are read and discarded so the
                        // stream stays aligned; for example, 16 stored inputs with 8 local keeps
                        // the first 8.
                        for (int i = 0; i < SizeImp; i++)
                        {
                            int val = fp.ReadInt32();
                            p.in_map.input[i] = (val == 1) ? true : false;
                        }
                        for (int i = SizeImp; i < num_in; i++)
                            fp.ReadInt32();

                        SizeImp = Math.Min(num_in, p.in_map.mixer_val.Length);
                        for (int i = 0; i < SizeImp; i++)
                            p.in_map.mixer_val[i] = fp.ReadDouble();
                        for (int i = SizeImp; i < num_in; i++)
                            fp.ReadDouble();

                        // Subtract flags take one byte each and exist only from
                        // MIXER_SUBTRACT_andMORE on; older files leave the defaults.
                        if (rev >= RevChange.MIXER_SUBTRACT_andMORE)
                        {
                            SizeImp = Math.Min(num_in, p.in_map.mixer_sub.Length);
                            for (int i = 0; i < SizeImp; i++)
                                p.in_map.mixer_sub[i] = fp.ReadBoolean();
                            for (int i = SizeImp; i < num_in; i++)
                                fp.ReadBoolean();
                        }
                    }
                    else
                    {
                        // Before MIXOVER no input map was stored, so channel k gets input k, as in
                        // InitAllXoverMaps.
                        if (k < p.in_map.input.Length)
                            p.in_map.input[k] = true;
                    }

                    // outputs
                    int SizeImp2 = Math.Min(num_out, p.out_map.output.Length);
                    // Output enables, band output channels and bands follow, each num_out long,
                    // with the same keep-then-skip rule.
                    for (int i = 0; i < SizeImp2; i++)
                    {
                        int val = fp.ReadInt32();
                        p.out_map.output[i] = (val == 1) ? true : false;
                    }
                    for (int i = SizeImp2; i < num_out; i++)
                        fp.ReadInt32();

                    SizeImp2 = Math.Min(num_out, p.out_map.band_outch.Length);
                    for (int i = 0; i < SizeImp2; i++)
                        p.out_map.band_outch[i] = fp.ReadInt32();
                    for (int i = SizeImp2; i < num_out; i++)
                        fp.ReadInt32();

                    int size = Math.Min(num_out, p.bands.Length);
                    for (int i = 0; i < size; i++)
                    {
                        LoadBandFromFile(rev, fp, p.bands[i]);
                        // A negative slope ends loading with false.
                        if (p.bands[i].slope1 < 0)
                            return false;
                        if (p.bands[i].slope2 < 0)
                            return false;
                    }
                    for (int i = size; i < num_out; i++)       // non presente quando song solo 3 bande
                    {
                        XOVERBandParams p2 = new XOVERBandParams();
                        LoadBandFromFile(rev, fp, p2);
                    }

                    // An lv below zero, or k at or beyond NumMod, means the data is parsed only to
                    // move the stream forward. Otherwise it is applied through LoadParams without
                    // a DSP send, which also runs SetLimits and link marking.
                    if (lv >= 0 && k < NumMod)
                        LoadParams(lv, k, -1, p, false);
                }
                else if (lv >= 0)
                    SetDefaultParams(lv, k, false);
            }

            return true;
        }

        /// <summary>
        /// Reads one band in SaveBandInFile order. Files before BTAUDIO hold a single protection
        /// value, which is used for both ends. The integers are cast to the enums unchecked, so the
        /// caller tests the slopes.
        /// </summary>
        public void LoadBandFromFile(int rev, BinaryReader fp, XOVERBandParams band)
        {
            band.freq1 = fp.ReadDouble();
            band.freq2 = fp.ReadDouble();
            band.prot1 = (XoverProt)fp.ReadInt32();
            if (rev >= RevChange.BTAUDIO)
                band.prot2 = (XoverProt)fp.ReadInt32();
            else
                band.prot2 = band.prot1;

            band.shape = (FilterShape)fp.ReadInt32();

            band.slope1 = (FilterSlope)fp.ReadInt32();
            band.slope2 = (FilterSlope)fp.ReadInt32();

            int val = fp.ReadInt32();
            band.phase_inv = (val == 1) ? true : false;

            val = fp.ReadInt32();
            band.xolink = (val == 1) ? true : false;
        }

        /// <summary>
        /// Redesigns every band of every live channel at the device's current output sample rate,
        /// refreshing its sections and taps. Hardware presets are left alone and nothing is sent to
        /// the DSP.
        /// </summary>
        public override void OnSampleRateChange(int NewVal)
        {
            for (int lv = 0; lv < NumLive; lv++)
            {
                for (int ch = 0; ch < NumMod; ch++)
                {
                    int size = live[lv].channel[ch].bands.Length;
                    for (int i = 0; i < size; i++)
                    {
                        DSPWrapper.Instance.DesignXOVERFilter_Wrapper(live[lv].channel[ch].bands[i].shape, live[lv].channel[ch].bands[i].freq1, live[lv].channel[ch].bands[i].prot1, (int)live[lv].channel[ch].bands[i].slope1, live[lv].channel[ch].bands[i].freq2, live[lv].channel[ch].bands[i].prot2, (int)live[lv].channel[ch].bands[i].slope2, live[lv].channel[ch].bands[i].phase_inv, ref live[lv].channel[ch].bands[i].nSez, ref live[lv].channel[ch].bands[i].taps, device.GetSampleRate(FSSRGet.OUT));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the preset table from one mask byte per channel and then fills every slot with
        /// defaults.
        /// </summary>
        public override void InitHWPreset(byte[] prmask)
        {
            hwpreset = new XOVERHWPresetParams(NumMod, device.NumModIn, device.NumModOut, prmask, device.extHWctr, device.GetSampleRate(FSSRGet.OUT));

            SetDefaultHWPreset();
        }
        /// <summary>
        /// Turns the current control selection into a slot index through the device, using this
        /// channel's used-control list, and then returns that slot or null.
        /// </summary>
        public override object GetHWPreset(int ch, int[] curr_sel)
        {
            if (hwpreset == null)
                return null;
            if (ch >= hwpreset.channel.Length)
                return null;

            int idx = device.GetHWPresetIndex(hwpreset.preset_used[ch], curr_sel);

            return GetHWPreset(ch, idx);
        }

        /// <summary>
        /// Returns the whole slot array of channel ch, or null when there is no table or ch lies
        /// past it.
        /// </summary>
        public override object GetAllHWPreset(int ch)
        {
            if (hwpreset == null)
                return null;
            if (ch >= hwpreset.channel.Length)
                return null;

            return hwpreset.channel[ch];
        }

        /// <summary>
        /// Returns 0 when there is no table or the channel has no slots.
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

        /// <summary>
        /// Returns the stored slot object itself, not a copy. It gives null for a missing table or
        /// channel, or for a slot index out of range.
        /// </summary>
        public override object GetHWPreset(int ch, int hwpr)
        {
            if (hwpreset == null)
                return null;

            if (hwpreset.channel[ch] == null)
                return null;

            if (hwpr < 0)
                return null;

            if (hwpr >= hwpreset.channel[ch].Length)
                return null;

            return hwpreset.channel[ch][hwpr];
        }

        // SET//////////////////////////////

        public override void SetDefaultHWPreset()
        {
            // Resets every slot of every channel that has a table; hwpreset must already exist.
            for (int ch = 0; ch < NumMod; ch++)
            {
                if (hwpreset.channel[ch] != null)
                    for (int i = 0; i < hwpreset.channel[ch].Length; i++)
                        SetDefaultHWPreset(ch, i);
            }
        }

        /// <summary>
        /// With ch &gt;= 0 one slot is reset. A negative ch resets slot hwpr on each channel in
        /// renmerel.ChannelSelList, skipping -1 entries and channels whose table is missing or too
        /// short.
        /// </summary>
        public override void SetDefaultHWPreset(int ch, int hwpr)
        {
            if (ch >= NumMod)
                return;

            if (ch >= 0 && hwpreset.channel[ch] == null)
                return;

            if (ch >= 0)
            {
                if (hwpr >= hwpreset.channel[ch].Length)
                    return;
                hwpreset.channel[ch][hwpr] = new XOVERChannelParams(device.GetSampleRate(FSSRGet.OUT), device.NumModIn, device.NumModOut, null, null, true);
            }
            else
            {
                foreach (int tmp in renmerel.ChannelSelList)
                {
                    if (tmp == -1)
                        continue;

                    if (hwpreset.channel[tmp] == null || hwpr >= hwpreset.channel[tmp].Length)
                        continue;

                    hwpreset.channel[tmp][hwpr] = new XOVERChannelParams(device.GetSampleRate(FSSRGet.OUT), device.NumModIn, device.NumModOut, null, null, true);
                }
            }
        }


        /// <summary>
        /// p must be an array of channel params. Slots are loaded pairwise up to the shorter
        /// length, so with 4 source slots and 6 target slots only slots 0..3 change.
        /// </summary>
        public override void CopyHWPreset(int dstch, object p)
        {
            if (p == null)
                return;

            if (hwpreset.channel[dstch] == null)
                return;

            var ch = p as XOVERChannelParams[];

            int Size = Math.Min(hwpreset.channel[dstch].Length, ch.Length);

            for (int i = 0; i < Size; i++)
                LoadHWPreset(dstch, i, -1, ch[i]);
        }

        /// <summary>
        /// Runs SetLimits on p, copies it into one slot with both Copy flags false, and then
        /// applies the same link marking as LoadParams.
        /// </summary>
        public override void LoadHWPreset(int ch, int hwpr, int wParam, object p)
        {
            if (p == null)
                return;

            if (ch >= NumMod)
                return;

            if (hwpreset.channel[ch] == null)
                return;

            if (hwpr >= hwpreset.channel[ch].Length)
                return;

            ((XOVERChannelParams)p).SetLimits();

            hwpreset.channel[ch][hwpr].Copy((XOVERChannelParams)p, false, false, wParam, device.GetSampleRate(FSSRGet.OUT));

            int size = hwpreset.channel[ch][hwpr].out_map.band_outch.Length - 1;
            for (int i = 0; i < size; i++)
            {
                if (hwpreset.channel[ch][hwpr].out_map.band_outch[i] >= 0 && hwpreset.channel[ch][hwpr].out_map.band_outch[i + 1] >= 0)
                {
                    if (hwpreset.channel[ch][hwpr].bands[i].freq2 == hwpreset.channel[ch][hwpr].bands[i + 1].freq1)
                        if (hwpreset.channel[ch][hwpr].bands[i].shape == FilterShape.LP || hwpreset.channel[ch][hwpr].bands[i].shape == FilterShape.BP)
                            if (hwpreset.channel[ch][hwpr].bands[i + 1].shape == FilterShape.HP || hwpreset.channel[ch][hwpr].bands[i + 1].shape == FilterShape.BP)
                                hwpreset.channel[ch][hwpr].bands[i].xolink = true;
                }
            }
        }

        /// <summary>
        /// Applies the hardware preset picked by curr_sel to live memory lv for channel ch, or for
        /// all channels when ch is -1. Channels without a matching slot keep their values, and
        /// nothing is sent to the DSP.
        /// </summary>
        public override void LoadHWPreset(int lv, int ch, int[] curr_sel)
        {
            int ch_from = ch;
            int ch_to = ch + 1;
            if (ch == -1)
            {
                ch_from = 0;
                ch_to = NumMod;
            }

            for (int i = ch_from; i < ch_to; i++)
            {
                XOVERChannelParams p = GetHWPreset(i, curr_sel) as XOVERChannelParams;
                if (p != null)
                {
                    // Upper band frequencies are saved before Copy overwrites them.
                    int NumBand = live[lv].channel[i].bands.Length;
                    double[] freq_out_save = new double[NumBand];
                    for (int j = 0; j < NumBand; j++)
                        freq_out_save[j] = live[lv].channel[i].bands[j].freq2;

                    live[lv].channel[i].Copy(p, false, false, -1, device.GetSampleRate(FSSRGet.OUT));

                    if ((device.FWType == FWType.SOLNEREX_Sub) || (device.FWType == FWType.SOLNEREX_Sub_Adv))
                    {
                        // On SOLNEREX_Sub firmware the upper frequency of each band is kept from
                        // live memory, and the filter is redesigned around it.
                        for (int j = 0; j < NumBand; j++)
                        {
                            live[lv].channel[i].bands[j].freq2 = freq_out_save[j];      // nn deve cambiare la frequenza di uscita
                            live[lv].channel[i].bands[j].DesignFilter(device.GetSampleRate(FSSRGet.OUT));
                        }
                    }

                    // Link marking follows the same rule as in LoadParams.
                    int size = NumBand - 1;
                    for (int j = 0; j < size; j++)
                    {
                        if (live[lv].channel[i].out_map.band_outch[j] >= 0 && live[lv].channel[i].out_map.band_outch[j + 1] >= 0)
                        {
                            if (live[lv].channel[i].bands[j].freq2 == live[lv].channel[i].bands[j + 1].freq1)
                                if (live[lv].channel[i].bands[j].shape == FilterShape.LP || live[lv].channel[i].bands[j].shape == FilterShape.BP)
                                    if (live[lv].channel[i].bands[j + 1].shape == FilterShape.HP || live[lv].channel[i].bands[j + 1].shape == FilterShape.BP)
                                        live[lv].channel[i].bands[j].xolink = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each channel, writes the slot count (0 when there is no table or no slots), then per
        /// slot the band count and its bands. Only bands are written; the maps are not.
        /// </summary>
        public override void SaveHWPresetDataInFile_Binary(BinaryWriter fp, int ch)
        {
            int ch_from = ch;
            int ch_to = ch + 1;
            if (ch == -1)
            {
                ch_from = 0;
                ch_to = NumMod;
            }
            for (int i = ch_from; i < ch_to; i++)
            {
                int num = 0;
                if (hwpreset != null && hwpreset.channel[i] != null)
                {
                    num = hwpreset.channel[i].Length;
                    fp.Write(num);

                    for (int a = 0; a < num; a++)
                    {
                        int size = hwpreset.channel[i][a].bands.Length;
                        fp.Write(size);

                        for (int j = 0; j < size; j++)
                            SaveBandInFile(fp, hwpreset.channel[i][a].bands[j]);
                    }
                }
                else
                    fp.Write(num);
            }
        }

        /// <summary>
        /// Reads the layout of SaveHWPresetDataInFile_Binary and returns true. Files older than the
        /// XOVER_HWPRESET revision have no such section, so nothing is read from them.
        /// </summary>
        public override bool LoadHWPresetDataFromFile_Binary(int rev, BinaryReader fp, int ch)
        {
            if (rev < CommonDef.GetFWRevChange(RevChange.XOVER_HWPRESET))
                return true;

            int ch_from = ch;
            int ch_to = ch + 1;
            // The stored channel count follows the same revision rule as the live loader, without
            // the NumChMax case.
            if (ch == -1)
            {
                ch_from = 0;
                ch_to = NumMod;
                if (rev < RevChange.NUMXO_RED && !device.IsFWHEDD)
                    ch_to = Math.Max(device.NumModIn, device.NumModOut);
            }

            for (int i = ch_from; i < ch_to; i++)
            {
                int Num = fp.ReadInt32();

                for (int k = 0; k < Num; k++)
                {
                    XOVERChannelParams p = new XOVERChannelParams(device.GetSampleRate(FSSRGet.OUT), device.NumModIn, device.NumModOut, null, null, true);

                    // Before NUMCHSW_MAX_OPT each slot held 32 bands with no stored count.
                    int num_out = 32;
                    if (rev >= RevChange.NUMCHSW_MAX_OPT)
                        num_out = fp.ReadInt32();
                    int size = Math.Min(num_out, p.bands.Length);
                    for (int j = 0; j < size; j++)
                        LoadBandFromFile(rev, fp, p.bands[j]);
                    for (int j = size; j < num_out; j++)       // non presente quando song solo 3 bande
                    {
                        XOVERBandParams p2 = new XOVERBandParams();
                        LoadBandFromFile(rev, fp, p2);
                    }

                    // A parsed slot is stored only where the table has that channel and slot. A
                    // slot index past the table goes to SetDefaultHWPreset, which returns without
                    // change for it.
                    if (hwpreset != null && i < hwpreset.channel.Length)
                    {
                        if (hwpreset.channel[i] != null)
                        {
                            if (k < hwpreset.channel[i].Length)
                                LoadHWPreset(i, k, -1, p);
                            else
                                SetDefaultHWPreset(i, k);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Holds one live memory: a default parameter set for each crossover channel.
        /// </summary>
        private class XOVERPresetParams
        {
            public XOVERChannelParams[] channel;

            public XOVERPresetParams(int num_xo, int num_modin, int num_modout, int SR)
            {
                channel = new XOVERChannelParams[num_xo];

                for (int i = 0; i < num_xo; i++)
                    channel[i] = new XOVERChannelParams(SR, num_modin, num_modout, null, null, true);
            }
        }

        /// <summary>
        /// For each channel, mask bit j marks external control j as used, and the slot count is the
        /// product of num_pos over the used controls. For example, mask bits 0 and 2 set with 3 and
        /// 2 positions give 6 slots.
        /// </summary>
        private class XOVERHWPresetParams
        {
            public XOVERChannelParams[][] channel;
            public bool[][] preset_used;

            public XOVERHWPresetParams(int num_xo, int num_modin, int num_modout, byte[] prmask, ExternalHWControl hwctrl, int SR)
            {
                channel = new XOVERChannelParams[num_xo][];
                preset_used = new bool[num_xo][];

                for (int i = 0; i < num_xo; i++)
                {
                    // Channels past the end of the mask keep null in both arrays.
                    if (i >= prmask.Length)
                        continue;

                    preset_used[i] = new bool[8];

                    // Nullable so that a channel with no used bits gets no slot array at all
                    // rather than one slot.
                    int? num = null;
                    for (int j = 0; j < 8; j++)
                    {
                        bool used = ((prmask[i] >> j) & 1) == 1;
                        preset_used[i][j] = used;
                        if (used)
                        {
                            if (!num.HasValue)
                                num = 1;
                            num = num * hwctrl.num_pos[j];
                        }
                    }

                    if (num.HasValue)
                    {
                        channel[i] = new XOVERChannelParams[num.Value];
                        for (int k = 0; k < num.Value; k++)
                            channel[i][k] = new XOVERChannelParams(SR, num_modin, num_modout, null, null, true);
                    }
                }
            }
        }
    }
}
