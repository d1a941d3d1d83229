using System;
using System.IO;
using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;

namespace RenmeRel.DataBlocks
{
    public class FIRFilterParams : GenericBlockParams
    {
        class FIRPresetParams
        {
            public FIRChannelParams[] channel;

            public FIRPresetParams(int numch, int SR)
            {
                channel = new FIRChannelParams[numch];
                for (int ch = 0; ch < numch; ch++)
                    channel[ch] = new FIRChannelParams(ch, SR);
            }
        }
        
        private FIRPresetParams[] live;

        class FIRHWPresetParams
        {
            public FIRChannelParams[][] channel;
            public bool[][] preset_used;

            public FIRHWPresetParams(int numch, byte[] prmask, ExternalHWControl hwctrl, int SR)
            {
                channel = new FIRChannelParams[numch][];
                preset_used = new bool[numch][];
                for (int ch = 0; ch < numch; ch++)
                {
                    preset_used[ch] = new bool[8];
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
                        channel[ch] = new FIRChannelParams[(int)totalNum];
                        for (int hwpr = 0; hwpr < (int)totalNum; hwpr++)
                            channel[ch][hwpr] = new FIRChannelParams(ch, SR);
                    }
                }
            }
        }

        private FIRHWPresetParams hwpreset;
        public FIRFilterParams(RenmeRelApp obj, DeviceParams dev, ApplicationTab _my_tab, int _dir) 
            : base(obj, dev, _my_tab, _dir)
        {
            bAlignment = false;

            InitLimitVal(device.devinfo.fwInfo.fir_ordermax);

            hwpreset = null;

            live = new FIRPresetParams[NumLive];
            for (int lv = 0; lv < NumLive; lv++)
                SetDefaultParams(lv, false);
        }

        public override object GetParams(int lv, int ch)
        {
            if (lv >= NumLive)          return null;
            if (ch >= NumMod)           return null;

            return live[lv].channel[ch];
        }

        private bool bAlignment;

        private FIRLimitVal limit_val;
        public void InitLimitVal(int fir_ordermax)
        {
            limit_val = new FIRLimitVal(fir_ordermax);
        }
        public FIRLimitVal FirLimit
        {
            get { return limit_val; }
        }

        public override void SetDefaultParams(int lv, bool bSendDSP)
        {
            if (lv >= NumLive)          return;

            live[lv] = new FIRPresetParams(NumMod, device.GetSampleRate(FSSRGet.Read));

            if (bSendDSP)
            {
                for (int ch = 0; ch < NumMod; ch++)
                    SetDefaultParams(lv, ch, bSendDSP);
            }
        }

        public override void SetDefaultParams(int lv, int ch, bool bSendDSP)
        {
            if (lv >= NumLive)          return;
            if (ch >= NumMod)           return;

            if (ch >= 0)
            {
                live[lv].channel[ch] = new FIRChannelParams(ch, device.GetSampleRate(FSSRGet.Read));
                if (bSendDSP && ch < NumMod)
                {
                    bool[] pChLst = new bool[NumMod];
                    pChLst[ch] = true;
                    device.StateMachine_SendFIRCustom_Init(device.Protocol, my_tab, lv, pChLst, false, live[lv].channel[ch]);
                }
            }
            else
            {
                foreach (int _ch in renmerel.ChannelSelList)
                {
                    if (_ch != -1)
                    {
                        live[lv].channel[_ch] = new FIRChannelParams(_ch, device.GetSampleRate(FSSRGet.Read));
                        if (bSendDSP && _ch < NumMod)
                        {
                            bool[] pChLst = new bool[NumMod];
                            pChLst[_ch] = true;
                            device.StateMachine_SendFIRCustom_Init(device.Protocol, my_tab, lv, pChLst, false, live[lv].channel[_ch]);
                        }
                    }
                }
            }
        }

        public override void CopyParams(int dstlv, int dstch, object lParam, object param, bool bSendDSP)
        {
            if (param == null)          return;

            int lightchk = -1;

            if (lParam is bool)         
                lightchk = (bool)lParam ? 1 : 0;

            LoadParams(dstlv, dstch, lightchk, param, bSendDSP);
        }

        public override void LoadParams(int lv, int ch, int wParam, object param, bool bSendDSP)
        {
            if (param == null)          return;
            if (lv >= NumLive)          return;
            if (ch >= NumMod)           return;

            (param as FIRChannelParams).SetLimits();
            live[lv].channel[ch].Copy(param as FIRChannelParams, device.GetSampleRate(FSSRGet.Read));

            if (wParam >= 0)            bAlignment = (wParam == 1);

            if (bSendDSP)
            {
                if (device.IsActiveIfLight(my_tab, ch))
                {
                    bool[] pChLst = new bool[NumMod];
                    pChLst[ch] = true;
                    device.StateMachine_SendFIRCustom_Init(device.Protocol, my_tab, lv, pChLst, false, live[lv].channel[ch]);
                }
            }
            
        }

        private void SaveInFile(BinaryWriter fp, FIRChannelParams param)
        {
            int cum_val = (param.bUseCustom == true) ? 1 : 0;
            fp.Write(cum_val);

            param.system.SaveInFile(fp);

            if (param.custom.taps_loaded == null)
            {
                // custom_taps == null.
                cum_val = 0;
                fp.Write(cum_val);
            }
            else
                fp.Write(param.custom.len);

            fp.Write((int)param.custom.decf);
            fp.Write((int)param.custom.original_decf);
            Utility.SaveStringInFile(fp, param.custom.file_name, 520, true);
            Utility.SaveStringInFile(fp, param.custom.filter_name, 2 * CommonDef.DSPNAME_MAXLEN, true);

            if (param.custom.taps_loaded != null && param.custom.len > 0)
            {
                for (int x = 0; x < param.custom.len; x++)
                    fp.Write(param.custom.taps_loaded[x]);
            }
        }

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

            int cum_val = (bAlignment == true) ? 1 : 0;
            fp.Write(cum_val);
        }

        private bool LoadFromFile(int rev, BinaryReader fp, FIRChannelParams tmp)
        {
            bool bLoad = (fp.ReadInt32() == 1) ? true : false;
            tmp.bUseCustom = bLoad;
            tmp.system.LoadFromFile(rev, fp);
            if (tmp.system.len < 0)     return false;
            if ((int)tmp.system.decf < 0)     return false;
            tmp.custom.len = fp.ReadInt32();
            if (tmp.custom.len == 0)
                tmp.bUseCustom = null;
            tmp.custom.decf = (FIRFilterDec)fp.ReadInt32();
            tmp.custom.original_decf = (FIRFilterDec)fp.ReadInt32();
            Utility.LoadStringFromFile(fp, ref tmp.custom.file_name, 520, true);
            if(rev >= RevChange.FIR_UPDATING)
            {
                int toRead = 2 * CommonDef.DSPNAME_MAXLEN;
                if(rev < RevChange.LOADSAVESTRING_FIX)
                    toRead = CommonDef.DSPNAME_MAXLEN;
                Utility.LoadStringFromFile(fp, ref tmp.custom.filter_name, toRead, true);
            }

            if (tmp.custom.len < 0)     return false;
            if (tmp.custom.decf < 0)    return false;

            if (tmp.custom.len > CommonDef.FIR_SWMAXLEN_NODEC)    return false;

            if (tmp.custom.len > 0)
            {
                tmp.custom.taps_loaded = new float[tmp.custom.len];

                if (rev < RevChange.FIRSIZEOF_MEMOPT)
                {
                    for (int x = 0; x < tmp.custom.len; x++)
                    {
                        double temp = fp.ReadDouble();
                        tmp.custom.taps_loaded[x] = (float)temp;
                    }                    
                }
                else
                {
                    for (int x = 0; x < tmp.custom.len; x++)
                        tmp.custom.taps_loaded[x] = fp.ReadSingle();
                }
            }

#if !__ANDROID__ && !__IOS__
            if (rev == RevChange.FAILED_MODIFICATION_EA29mr3)
            #region Revert Changes. EA-34
                tmp.system.decf = FIRFilterDec.x1;
            #endregion

			if (rev == RevChange.FAILED_MODIFICATION_EA29mr3 || rev == RevChange.FAILED_MODIFICATION_EA34sp1)
            #region Revert Changes EA-35
            {
                tmp.system.len = (FIRFilterLen)((int)tmp.system.len / 2);
                tmp.system.halfbandlen /= 2;
                tmp.system.decf_len /= 2;
            }
            #endregion
#endif
            return true;
        }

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

                if (rev < RevChange.BLOCK_NUMCHMAX)
                {
                    end_ch = NumChMax;
                }
            }                

            for (int c = start_ch; c < end_ch; c++)
            {
                FIRChannelParams channel_param = new FIRChannelParams(c, device.GetSampleRate(FSSRGet.Read));

                if (c < NumChMax)
                {
                    if (LoadFromFile(rev, fp, channel_param) == false)          return false;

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

            int cum_val = fp.ReadInt32();
            SetFIRAlignment((cum_val == 1) ? true : false, false);

            return true;
        }

        public override void OnSampleRateChange(int NewVal)
        {
            for (int lv = 0; lv < NumLive; lv++)
            {
                for (int ch = 0; ch < NumMod; ch++)
                    Utility.DesignFIRFilter(live[lv].channel[ch], NewVal);
            }
        }

        public bool Alignment { get { return bAlignment; } }

        public void SetFIRAlignment(bool value, bool bSendDSP)
        {
            if (value == bAlignment)                return;

            bAlignment = value;

            if (bSendDSP)
            {
                renmerel.DSPSendCommand(device.ID, false, DevOpcode.DEVINFO_SET_AUDIODATA, 0, 0, 0, 0);
            }
        }

        public override void InitHWPreset(byte[] prmask)
        {
            hwpreset = new FIRHWPresetParams(NumMod, prmask, device.extHWctr, device.GetSampleRate(FSSRGet.Read));
            SetDefaultHWPreset();
        }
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
        public override void SetDefaultHWPreset(int ch, int hwpr)
        {
            if (ch >= NumMod)    return;
            if (ch >= 0 && hwpreset.channel[ch] == null)      return;

            if (ch >= 0)
            {
                if (hwpr < hwpreset.channel[ch].Length)
                {
                    hwpreset.channel[ch][hwpr] = new FIRChannelParams(ch, device.GetSampleRate(FSSRGet.Read));
                }
            }
            else
            {
                foreach (int _ch in renmerel.ChannelSelList)
                {
                    if (_ch != -1)
                    {
                        if (hwpreset.channel[_ch] != null && hwpr < hwpreset.channel[_ch].Length)
                            hwpreset.channel[_ch][hwpr] = new FIRChannelParams(_ch, device.GetSampleRate(FSSRGet.Read));
                    }
                }
            }
        }
        public override void CopyHWPreset(int dstch, Object param)
        {
            if (param == null)          return;
            if (hwpreset.channel[dstch] == null)         return;

            int i, N = System.Math.Min(hwpreset.channel[dstch].Length, (param as FIRChannelParams[]).Length);

            for (i = 0; i < N; i++)
                LoadHWPreset(dstch, i, 0, (param as FIRChannelParams[])[i]);
        }
        public override void LoadHWPreset(int ch, int hwpr, int wParam, Object param)
        {
            if (param == null)          return;
            if (ch >= NumMod)               return;
            if (hwpreset.channel[ch] == null)            return;
            if(hwpr >= hwpreset.channel[ch].Length)            return;

            (param as FIRChannelParams).SetLimits();

            int SR = device.GetSampleRate(FSSRGet.Read);
            hwpreset.channel[ch][hwpr].Copy(param as FIRChannelParams, SR);
            Utility.DesignFIRFilter(hwpreset.channel[ch][hwpr], SR);
        }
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
                FIRChannelParams _param = GetHWPreset(c, curr_sel) as FIRChannelParams;
                if (_param != null)
                    live[lv].channel[c].Copy(_param, device.GetSampleRate(FSSRGet.Read));
            }
        }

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
        public override bool LoadHWPresetDataFromFile_Binary(int rev, BinaryReader fp, int ch)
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
                    int numval = fp.ReadInt32();
                    for (int hwpr = 0; hwpr < numval; hwpr++)
                    {
                        FIRChannelParams readFir = new FIRChannelParams(c, device.GetSampleRate(FSSRGet.Read));
                        LoadFromFile(rev, fp, readFir);

                        if (hwpreset != null && hwpreset.channel[c] != null)
                        {
                            if (hwpr < hwpreset.channel[c].Length)
                                LoadHWPreset(c, hwpr, 0, readFir);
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
