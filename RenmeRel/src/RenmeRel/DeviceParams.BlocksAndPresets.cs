/*
 * Routes per-tab requests from the rest of the device code to the matching entry in block_list,
 * which is searched in order and matched on my_tab, so the first block with a given tab answers
 * and a missing tab yields null, 0 or false. On top of that lookup it handles hardware presets,
 * default and loaded parameters, bypass arrays, link groups and hidden flags for each level and
 * channel. Parameter resets skip any block whose lock is not Unlocked. It also allocates the
 * project preset table from the firmware preset count, and exposes keep-alive control, codec
 * reference levels and board capability properties read from devinfo.
 */
using System;
using System.Collections.Generic;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using System.ComponentModel;
using XF_CoreShared;
using XF_CoreMessages;
using RenmeRel.DataBlocks;
using System.Runtime.CompilerServices;

namespace RenmeRel
{
    /// <summary>
    /// parameters of a connected unit
    /// </summary>
    public partial class DeviceParams : INotifyPropertyChanged
    {
        /// <summary>
        /// return the block corresponding to the given page
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        public GenericBlockParams GetBlock(ApplicationTab tab)
        {
            // filter out missing eqin2
            if (tab == ApplicationTab.eqin2 &&
                FWRevision < CommonDef.GetFWRevChange(RevChange.EQIN2))
            {
                return null;
            }

            // idx map to tab!
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab)
                {
                    return b;
                }
            }

            return null;
        }

        /// <summary>
        /// return the requested block ptr on the given level and channel
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        public object GetCurrentParams(int lv, int ch, ApplicationTab tab)
        {
            // idx map to tab!
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab)
                {
                    return b.GetParams(lv, ch);
                }
            }

            return null;
        }

        /// <summary>
        /// return the requested block ptr on the given level and channel
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        public object GetCurrentHWPreset(int ch, int[] cur_sel, ApplicationTab tab)
        {
            // idx map to tab!
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab)
                {
                    return b.GetHWPreset(ch, cur_sel);
                }
            }

            return null;
        }

        /// <summary>
        /// return if the connected unit has any hw preset available
        /// </summary>
        /// <returns></returns>
        public bool HasHWPreset()
        {
            // idx map to tab!
            foreach (GenericBlockParams b in block_list)
            {
                for (int i = 0; i < b.NumMod; i++) { 
                    if (b.GetNumHWPreset(i) > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// return the requested block ptr on the given level and channel
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        public object GetAllHWPreset(int ch, ApplicationTab tab)
        {
            // idx map to tab!
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab)
                {
                    return b.GetAllHWPreset(ch);

                }
            }

            return null;
        }

        public int GetNumHWPreset(int ch, ApplicationTab tab)
        {
            // idx map to tab!
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab)
                {
                    return b.GetNumHWPreset(ch);

                }
            }

            return 0;
        }

        /// <summary>
        /// return the requested block ptr on the given level and channel
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        /// 
        public bool[] GetHWPresetUsedList(int ch, ApplicationTab tab)
        {
            // idx map to tab!
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab)
                {
                    return b.GetHWPresetUsedList(ch);

                }
            }

            return null;
        }


        /// <summary>
        /// set the default hw preset option of each block that handle it
        /// </summary>
        public void InitHWPreset()
        {
            // idx map to tab!
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == ApplicationTab.firin)
                {
                    b.InitHWPreset(extHWctr.used_mask.firin);
                }
                else if (b.my_tab == ApplicationTab.eqin1)
                {
                    b.InitHWPreset(extHWctr.used_mask.eqin);
                }
                else if (b.my_tab == ApplicationTab.eqout1)
                {
                    b.InitHWPreset(extHWctr.used_mask.eqout1);
                }
                else if (b.my_tab == ApplicationTab.delayout)
                {
                    b.InitHWPreset(extHWctr.used_mask.delayout);
                }


                // These two checks sit outside the if/else chain, but a block has one tab, so each
                // block is still initialised at most once.
                if (b.my_tab == ApplicationTab.gainin)
                {
                    b.InitHWPreset(extHWctr.used_mask.gainin);
                }
                if (b.my_tab == ApplicationTab.xover)
                {
                    b.InitHWPreset(extHWctr.used_mask.xover);
                }
            }
        }
        #region PROJECT_PRESETS

        /// <summary>
        /// alloc memory for preset handling
        /// </summary>
        public void InitAllocPresetInfo()
        {
            // realloc at need
            devinfo.preset_info = null;
            // With a preset count of zero, preset_info is left null rather than an empty array, so
            // readers must check for null.
            if (devinfo.fwInfo.num_preset > 0)
            {
                devinfo.preset_info = new PresetInfo[devinfo.fwInfo.num_preset];
                for (int i = 0; i < devinfo.fwInfo.num_preset; i++)
                {
                    // Every slot is filled with a fresh empty entry so no index of the new array
                    // stays null.
                    ClearPresetInfo(i);
                }
            }
        }

        private void ClearPresetInfo(int pr)
        {
            // Indexes at or past the firmware preset count are ignored instead of throwing.
            if (pr >= devinfo.fwInfo.num_preset)
            {
                return;
            }

            devinfo.preset_info[pr] = new PresetInfo();
            // uint.MaxValue together with bEmpty = true marks the slot as holding no preset.
            devinfo.preset_info[pr].id = uint.MaxValue;
            devinfo.preset_info[pr].bEmpty = true;
            devinfo.preset_info[pr].IsWizardDataValid = false;

            // The connection map is sized to the larger module count, e.g. 4 input and 8 output
            // modules give 8 entries, so it can be indexed from either side.
            int map_siz = Math.Max(NumModIn, NumModOut);
            devinfo.preset_info[pr].map_size = map_siz;
            devinfo.preset_info[pr].map = new PresetConnectionInfo[devinfo.preset_info[pr].map_size];

            ClearPresetConnectionInfo(ref devinfo.preset_info[pr].map, devinfo.preset_info[pr].map_size);
        }

        /// <summary>
        /// Rebuilds each of the first n entries from the current pin and module counts, then puts
        /// each field into its cleared state.
        /// </summary>
        private void ClearPresetConnectionInfo(ref PresetConnectionInfo[] info, int n)
        {
            for (int i = 0; i < n; i++)
            {
                info[i] = new PresetConnectionInfo(NumPinIn, NumModIn, NumModOut);
                for (int j = 0; j < info[i].xout_dim; j++)
                {
                    // An unused crossover output is off and has band_outch -1, meaning no output
                    // channel is assigned.
                    info[i].xo_out.output[j] = false;
                    info[i].xo_out.band_outch[j] = -1;
                }
                for (int j = 0; j < info[i].xoin_dim; j++)
                {
                    info[i].xo_in.input[j] = false;
                    // Mixer inputs start off, with level 100 and sub flag cleared.
                    info[i].xo_in.mixer_val[j] = 100;
                    info[i].xo_in.mixer_sub[j] = false;
                }
                for (int j = 0; j < info[i].mixer_dim; j++)
                {
                    info[i].mixer.input[j] = false;
                    info[i].mixer.mixer_val[j] = 100;
                    info[i].mixer.mixer_sub[j] = false;
                }
                // -1 means the pin-out split is not set.
                info[i].pinout_split = -1;
            }
        }
        #endregion

        /// <summary>
        /// Takes over the source device's connection: comm_info is copied into this device and the
        /// three async flags follow.
        /// </summary>
        public void CopyCommInfoFrom(DeviceParams src, bool bResetSrc = false)
        {
            var src_info = src.devinfo;

            devinfo.comm_info.CopyFrom(src.devinfo.comm_info);

            devinfo.async.bAllMsg = src.devinfo.async.bAllMsg;
            devinfo.async.bMultiPkg = src.devinfo.async.bMultiPkg;
            devinfo.async.bChangePage = src.devinfo.async.bChangePage;

            // With bResetSrc the source's handle becomes IntPtr.Zero, so only this copy keeps the
            // live handle.
            if (bResetSrc)
            {
                src.devinfo.comm_info.handle = IntPtr.Zero;
            }
        }


        /// <summary>
        /// return the lock status of the given block lock
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        public LockType GetManufacturerBlockLock(ApplicationTab tab)
        {
            if (tab == ApplicationTab.eqin1)
            {
                return devinfo.security.lock_functions_manlvl.blocks.eqin1;
            }
            else if (tab == ApplicationTab.eqin2)
            {
                return devinfo.security.lock_functions_manlvl.blocks.eqin2;
            }
            else if (tab == ApplicationTab.xover)
            {
                return devinfo.security.lock_functions_manlvl.blocks.xover;
            }
            else if (tab == ApplicationTab.eqout1)
            {
                return devinfo.security.lock_functions_manlvl.blocks.eqout1;
            }
            else if (tab == ApplicationTab.eqout2)
            {
                return devinfo.security.lock_functions_manlvl.blocks.eqout2;
            }
            else if (tab == ApplicationTab.delayin)
            {
                return devinfo.security.lock_functions_manlvl.blocks.delayin;
            }
            else if (tab == ApplicationTab.gainin)
            {
                return devinfo.security.lock_functions_manlvl.blocks.gainin;
            }
            else if (tab == ApplicationTab.delayout)
            {
                return devinfo.security.lock_functions_manlvl.blocks.delayout;
            }
            else if (tab == ApplicationTab.gainout)
            {
                return devinfo.security.lock_functions_manlvl.blocks.gainout;
            }
            else if (tab == ApplicationTab.phaseinv)
            {
                return devinfo.security.lock_functions_manlvl.blocks.phaseinv;
            }
            else if (tab == ApplicationTab.limiter)
            {
                return devinfo.security.lock_functions_manlvl.blocks.limiter;
            }
            else if (tab == ApplicationTab.multilim)
            {
                return devinfo.security.lock_functions_manlvl.blocks.multilim;
            }
            else if (tab == ApplicationTab.compressor)
            {
                return devinfo.security.lock_functions_manlvl.blocks.compressor;
            }
            else if (tab == ApplicationTab.eqdyn)
            {
                return devinfo.security.lock_functions_manlvl.blocks.eqdyn;
            }
            else if (tab == ApplicationTab.firin)
            {
                return devinfo.security.lock_functions_manlvl.blocks.firin;
            }
            else if (tab == ApplicationTab.firout)
            {
                return devinfo.security.lock_functions_manlvl.blocks.firout;
            }
            else if (tab == ApplicationTab.percept)
            {
                return devinfo.security.lock_functions_manlvl.blocks.percept;
            }
            else if (tab == ApplicationTab.mixer)
            {
                return devinfo.security.lock_functions_manlvl.blocks.mixer;
            }
            else if (tab == ApplicationTab.vbass)
            {
                return devinfo.security.lock_functions_manlvl.blocks.vbass;
            }
            else if (tab == ApplicationTab.nmasking)
            {
                return devinfo.security.lock_functions_manlvl.blocks.nmasking;
            }
            else if (tab == ApplicationTab.iir)
            {
                return devinfo.security.lock_functions_manlvl.blocks.iir;
            }
            else if (tab == ApplicationTab.anc)
            {
                return devinfo.security.lock_functions_manlvl.blocks.anc;
            }
            else if (tab == ApplicationTab.audio3D)
            {
                return devinfo.security.lock_functions_manlvl.blocks.audio3D;
            }
            else if (tab == ApplicationTab.delayoverlay)
            {
                return devinfo.security.lock_functions_manlvl.blocks.delayoverlay;
            }
            else if (tab == ApplicationTab.gainoverlay)
            {
                return devinfo.security.lock_functions_manlvl.blocks.gainoverlay;
            }
            else if (tab == ApplicationTab.speaker)
            {
                return devinfo.security.lock_functions_manlvl.blocks.speakerblock;
            }
            else
            {
                return LockType.Unlocked;
            }

        }
        /// <summary>
        /// return the lock status of the given block lock
        /// </summary>
        /// <param name="tab"></param>
        /// <param name="breal">request real or manufacturer value</param>
        /// <returns></returns>
        public LockType GetBlockLock(ApplicationTab tab, bool breal = false)
        {
            LockStruct lock_funct = GetLockFuncts(breal);

            if (tab == ApplicationTab.eqin1)
            {
                return lock_funct.blocks.eqin1;
            }
            else if (tab == ApplicationTab.eqin2)
            {
                return lock_funct.blocks.eqin2;
            }
            else if (tab == ApplicationTab.xover)
            {
                return lock_funct.blocks.xover;
            }
            else if (tab == ApplicationTab.eqout1)
            {
                return lock_funct.blocks.eqout1;
            }
            else if (tab == ApplicationTab.eqout2)
            {
                return lock_funct.blocks.eqout2;
            }
            else if (tab == ApplicationTab.delayin)
            {
                return lock_funct.blocks.delayin;
            }
            else if (tab == ApplicationTab.gainin)
            {
                return lock_funct.blocks.gainin;
            }
            else if (tab == ApplicationTab.delayout)
            {
                return lock_funct.blocks.delayout;
            }
            else if (tab == ApplicationTab.gainout)
            {
                return lock_funct.blocks.gainout;
            }
            else if (tab == ApplicationTab.phaseinv)
            {
                return lock_funct.blocks.phaseinv;
            }
            else if (tab == ApplicationTab.limiter)
            {
                return lock_funct.blocks.limiter;
            }
            else if (tab == ApplicationTab.multilim)
            {
                return lock_funct.blocks.multilim;
            }
            else if (tab == ApplicationTab.compressor)
            {
                return lock_funct.blocks.compressor;
            }
            else if (tab == ApplicationTab.eqdyn)
            {
                return lock_funct.blocks.eqdyn;
            }
            else if (tab == ApplicationTab.firin)
            {
                return lock_funct.blocks.firin;
            }
            else if (tab == ApplicationTab.firout)
            {
                return lock_funct.blocks.firout;
            }
            else if (tab == ApplicationTab.percept)
            {
                return lock_funct.blocks.percept;
            }
            else if (tab == ApplicationTab.mixer)
            {
                return lock_funct.blocks.mixer;
            }
            else if (tab == ApplicationTab.vbass)
            {
                return lock_funct.blocks.vbass;
            }
            else if (tab == ApplicationTab.nmasking)
            {
                return lock_funct.blocks.nmasking;
            }
            else if (tab == ApplicationTab.iir)
            {
                return lock_funct.blocks.iir;
            }
            else if (tab == ApplicationTab.anc)
            {
                return lock_funct.blocks.anc;
            }
            else if (tab == ApplicationTab.audio3D)
            {
                return lock_funct.blocks.audio3D;
            }
            else if (tab == ApplicationTab.delayoverlay)
            {
                return lock_funct.blocks.delayoverlay;
            }
            else if (tab == ApplicationTab.gainoverlay)
            {
                return lock_funct.blocks.gainoverlay;
            }
            else if (tab == ApplicationTab.speaker)
            {
                return lock_funct.blocks.speakerblock;
            }
            else
            {
                return LockType.Unlocked;
            }
        }

        /// <summary>
        /// return the {manufacturer | real} lock struct
        /// </summary>
        /// <param name="breal">request real or manufacturer value</param>
        /// <returns></returns>
        public LockStruct GetLockFuncts(bool breal = false)
        {
            LockStruct ls = new LockStruct();
            ls.Reset();

            return ls;
        }

        /// <summary>
        /// True when, on an IsFWHEDD unit, some input module has a firin hardware preset whose
        /// bUseCustom is not true; other units always return false.
        /// </summary>
        public bool IsInFactory()
        {
            bool def = false;

            // filter out onboard waves i.e. SOLNEREX
            if (IsFWHEDD)
            {

                for (int i = 0; i < NumModIn; i++)
                {
                    // Only selector value f = 1 is tried, while q and t run through every position
                    // given by extHWctr.num_pos[1] and num_pos[2].
                    int f_ini = 1, f_limit = f_ini + 1;
                    int q_ini = 0, q_limit = extHWctr.num_pos[1];
                    int t_ini = 0, t_limit = extHWctr.num_pos[2];
                    for (int f = f_ini; f < f_limit; f++)
                    {
                        for (int q = q_ini; q < q_limit; q++)
                        {
                            for (int t = t_ini; t < t_limit; t++)
                            {
                                // Selector slots: the first three take f, q and t, and the other
                                // five stay 0.
                                int[] cur_sel = new int[] { f, q, t, 0, 0, 0, 0, 0 };

                                var fir = GetCurrentHWPreset(i, cur_sel, ApplicationTab.firin) as FIRChannelParams;
                                if (fir != null)
                                {
                                    // A preset counts as factory when bUseCustom is false; presets
                                    // for which GetCurrentHWPreset does not return
                                    // FIRChannelParams are skipped.
                                    if (fir.bUseCustom != true)
                                    {
                                        def = true;
                                        break;
                                    }
                                }
                            }
                            // The break above leaves only the innermost loop, so def is tested at
                            // each level to end the search at the first hit.
                            if (def)
                            {
                                break;
                            }
                        }
                        if (def)
                        {
                            break;
                        }
                    }
                    if (def)
                    {
                        break;
                    }
                }
            }

            return def;
        }


        /// <summary>
        /// Copies the progress value of the processing event onto the wait bar.
        /// </summary>
        public void OnNotifyProcEvent(ProcEventMessage e)
        {
            // progress bar gui update NU-603
            waitbar.Value = e.value;
        }


        /// <summary>
        /// upend the given block data to restore the xover tab handling
        /// </summary>
        /// <param name="live"></param>
        /// <param name="xodsp"></param>
        /// <param name="xoinMap"></param>
        /// <param name="xobypass"></param>
        /// <returns></returns>
        public bool UpdateDataAfterSynch(int live, XOVERBandParams[][] xodsp, MixerMap[][] xoinMap, bool[][] xobypass)
        {

            int start_live = 0;
            int end_live = NumLiveMem;
            // live = -1 processes every live memory from 0 to NumLiveMem - 1; any other value
            // processes only that level, e.g. live = 2 runs lv from 2 to 2.
            if (live != -1)
            {
                start_live = live;
                end_live = live + 1;
            }

            for (int lv = start_live; lv < end_live; lv++)
            {
                int device_module_num = GetNumModuleFromTab(ApplicationTab.xover);

                // Fresh channel objects built at the present sample rate collect the synchronised
                // data before it is loaded into the block.
                XOVERChannelParams[] xos = new XOVERChannelParams[device_module_num];
                for (int j = 0; j < device_module_num; j++)
                {
                    // build the data present in device
                    // module
                    xos[j] = new XOVERChannelParams(
                        GetSampleRate(FSSRGet.PRESENT),
                        NumModIn,
                        NumModOut,
                        null);
                }
                for (int idx_out = 0; idx_out < NumModOut; idx_out++)
                {
                    int ch_out = -1;
                    int band = -1;

                    // When GetXoDirection returns 1, output n goes straight to channel n, band 0;
                    // otherwise GetXoOutChBand looks up the channel and band for that output on
                    // this level.
                    if (GetXoDirection() == 1)
                    {
                        ch_out = idx_out;
                        band = 0;
                    }
                    else
                    {
                        GetXoOutChBand(lv, idx_out, ref ch_out, ref band);
                    }
                    // copy input maps
                    if (ch_out >= 0 && ch_out < device_module_num && band >= 0 && band < xos[ch_out].bands.Length)
                    {
                        xos[ch_out].bands[band].Copy(xodsp[lv][idx_out], GetSampleRate(FSSRGet.PRESENT));
                        // The input map is copied by device channel, so outputs sharing a channel
                        // copy the same map again.
                        xos[ch_out].in_map.Copy(xoinMap[lv][ch_out], false);

                        // copy out maps
                        xos[ch_out].out_map.Copy(xover.GetOutMap(lv, ch_out));

                        // copy bypass
                        SetBypass(ApplicationTab.xover, lv, ch_out, xobypass[lv][idx_out], false, false);

                        var p = (XOVERChannelParams)GetCurrentParams(lv, ch_out, ApplicationTab.xover);
                    }
                }

                // restore xover values (setdefaultparams)
                for (int i = 0; i < device_module_num; i++)
                {
                    // Each module is first reset to defaults, which is skipped when the xover lock
                    // is not Unlocked, and then loaded with the rebuilt channel object, in that
                    // order.
                    SetDefaultParams(lv, i, false, ApplicationTab.xover);

                    LoadParams(lv, i, -1, xos[i], false, ApplicationTab.xover);
                }
            }

            // Always true; no step here reports failure.
            return true;
        }

        /// <summary>
        /// call SetDefaultParams to all the managed blocks (even on multi page)
        /// </summary>
        public void SetDefaultParams(int lv, bool bSendDSP, bool bAlsoXover = true)
        {
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == ApplicationTab.xover && !bAlsoXover)
                {
                    //xover SetDefaults custom allowed
                    continue;
                }

                // A block whose lock is anything but Unlocked keeps its current values.
                var lock_state = GetBlockLock(b.my_tab);

                if (lock_state != LockType.Unlocked)
                {
                    continue;
                }

                b.SetDefaultParams(lv, bSendDSP);
            }
        }

        /// <summary>
        /// tab all resets every block, allinput or alloutput every block of that direction, and any
        /// other tab only the first block with that tab, with the loop stopping there.
        /// </summary>
        public void SetDefaultParams(int lv, int ch, bool bSendDSP, ApplicationTab tab)
        {
            // find the matching block list
            foreach (GenericBlockParams b in block_list)
            {
                // all the pages must be handled the same way
                bool bAlsoAllPages = true;
                // check the special command for specific dir
                if (tab == ApplicationTab.all ||
                    tab == ApplicationTab.allinput ||
                    tab == ApplicationTab.alloutput)
                {
                    // not all pages
                    bAlsoAllPages = false;
                }


                // texec stays null unless a direction command was given, so it only adds matches
                // for allinput and alloutput.
                bool? texec = null;
                if (tab == ApplicationTab.allinput)
                {
                    texec = b.direction == (int)DataFlow.INPUT;
                }
                else if (tab == ApplicationTab.alloutput)
                {
                    texec = b.direction == (int)DataFlow.OUTPUT;
                }

                bool execute = false;
                if (tab == ApplicationTab.all)
                {
                    execute = true;
                }
                else if (b.my_tab == tab)
                {
                    execute = true;
                }
                else if (texec == true)
                {
                    execute = true;
                }

                if (execute)
                {
                    var lock_state = GetBlockLock(b.my_tab);

                    // A locked block is skipped but still counts as the handled page, so a
                    // single-tab call stops after it without trying further blocks.
                    if (lock_state == LockType.Unlocked)
                    {
                        b.SetDefaultParams(lv, ch, bSendDSP);
                    }

                    // one page handled
                    if (bAlsoAllPages)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Loads p into the first block with the given tab, or into every block for tab all; wParam
        /// and bSendDSP are passed on unchanged.
        /// </summary>
        public void LoadParams(int lv, int ch, int wParam, object p, bool bSendDSP, ApplicationTab tab)
        {
            // find the matching block list
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab || tab == ApplicationTab.all)
                {
                    b.LoadParams(lv, ch, wParam, p, bSendDSP);

                    // one page handled
                    if (tab != ApplicationTab.all)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the external-connection flag, the four delay out-of-range warnings and the CPU
        /// overload flag.
        /// </summary>
        private void ResetKeepAliveFlag()
        {
            devinfo.IsExtConnected = false;
            devinfo.state.warning_delay.delay_in.bMinOutRange = false;
            devinfo.state.warning_delay.delay_in.bMaxOutRange = false;
            devinfo.state.warning_delay.delay_out.bMinOutRange = false;
            devinfo.state.warning_delay.delay_out.bMaxOutRange = false;
            devinfo.state.bCPUOverload = false;

            // The main window's delay warning report is reset only when this is the current
            // device.
            if (bCurrent)
            {
                renmerel.MainWin.ResetReportDelayWarning();
            }
        }

        /// <summary>
        /// Returns true only when the disabled state actually changes; a repeated call with the
        /// same flag does nothing and returns false.
        /// </summary>
        public bool DisableKeepAlive(bool flag, uint? sm_opcode)
        {
            bool bchanged = false;
            if (keepalive.Disabled != flag)
            {
                // force request (resume)
                if (flag == false)
                {
                    renmerel.EnqueueMessageKeepAlive(this, IsCurrent ? renmerel.keepalive_params : null);
                }

                keepalive.Disabled = flag;
                // The paused state is published with this object's hash code as the device key.
                renmerel.EnqueueDeviceKeepAlivePaused(this.GetHashCode(), flag);

                // Only callers that pass an opcode are logged, with the serial number, the flag as
                // 1 or 0 and the opcode.
                if (sm_opcode != null)
                {
                    renmerel.logman.Log((uint)LogMsg.APP_VALIDATION_SM_KEEPALIVE, (int)SN, (uint)(flag ? 1 : 0), 0, 0, 0, 0, (int)sm_opcode, null, null);
                }

                bchanged = true;
            }

            return bchanged;
        }

        /// <summary>
        /// Replaces bypass with a new five-slot array in order gainin, eqin1, delayin, firin,
        /// eqin2; SetInModuleBlockBypass reads the same order.
        /// </summary>
        public void GetInModuleBlockBypass(int lv, int ch, ref bool[] bypass)
        {
            bypass = new bool[5];
            bypass[0] = GetBypass(ApplicationTab.gainin, lv, ch);
            bypass[1] = GetBypass(ApplicationTab.eqin1, lv, ch);
            bypass[2] = GetBypass(ApplicationTab.delayin, lv, ch);
            bypass[3] = GetBypass(ApplicationTab.firin, lv, ch);
            bypass[4] = GetBypass(ApplicationTab.eqin2, lv, ch);
        }

        /// <summary>
        /// bypass must hold at least five entries in the same order GetInModuleBlockBypass fills;
        /// each block's bypass is set in turn with bSendNow passed through.
        /// </summary>
        public void SetInModuleBlockBypass( // from cfg.pl.input -> local file
                                                int lv,
                                                int ch,
                                                bool[] bypass,
                                                bool bSendNow)
        {

            SetBypass(ApplicationTab.gainin, lv, ch, bypass[0], bSendNow, false);
            SetBypass(ApplicationTab.eqin1, lv, ch, bypass[1], bSendNow, false);
            SetBypass(ApplicationTab.delayin, lv, ch, bypass[2], bSendNow, false);
            SetBypass(ApplicationTab.firin, lv, ch, bypass[3], bSendNow, false);
            SetBypass(ApplicationTab.eqin2, lv, ch, bypass[4], bSendNow, false);
        }

        /// <summary>
        /// return the connection flags
        /// NB Every block value is +1 to be able to handle it like bool value (to have also old missing value)
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="ch"></param>
        /// <param name="link_blocks"></param>
        public void GetLinkBlocks(int lv, int ch, int dir, ref List<int> link_blocks)
        {
            // Appends one value per block of the given direction in block_list order, so
            // SetLinkBlocks has to see the same order to match entries back.
            foreach (GenericBlockParams b in block_list)
            {
                if (b.direction == dir)
                {
                    int val = -1;
                    val = b.linkman.GetIdxGroupForCh(lv, ch);
                    // Stored values are shifted up by one, so group index 0 is written as 1 and -1
                    // is written as 0.
                    val += 1; // old handling compatibility
                    link_blocks.Add(val);
                }
            }
        }

        /// <summary>
        /// NB Every block value is +1 to be able to handle it like bool value (to have also old missing value)
        /// if link_blocks is not valid the existing value is preserved
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="ch"></param>
        /// <param name="link_blocks"></param>
        public void SetLinkBlocks(int lv, int ch, int dir, List<int> link_blocks)
        {
            // Entries are used in order for the blocks of the given direction; blocks past the end
            // of the list keep their current link state.
            int idx_link = 0;
            foreach (GenericBlockParams b in block_list)
            {
                if (b.direction == dir)
                {
                    if (idx_link < link_blocks.Count)
                    {
                        int val = link_blocks[idx_link];

                        // Undoes the +1 shift: a stored 3 joins group 2, while a stored 0 becomes
                        // -1 and removes the channel from its group.
                        val--;
                        if (val >= 0)
                        {
                            b.linkman.InsertOnGroup(ch, lv, val);
                        }
                        else
                        {
                            b.linkman.RemoveFromGroup(ch, lv);
                        }
                        idx_link++;
                    }
                }
            }
        }

        /// <summary>
        /// return the hidden flag given the tab
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        public bool IsBlockHidden(ApplicationTab tab)
        {
            // Only level 0, channel 0 is asked, so this is the flag of the block as a whole.
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab)
                {
                    return b.GetHidden(0, 0);
                }
            }
            return false;
        }
        /// <summary>
        /// return the hidden flag given the tab
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        public bool GetHiddenBlocks(ApplicationTab tab, int lv, int ch)
        {
            // Unlike IsBlockHidden, this asks for the flag of one level and channel; false when no
            // block has the tab.
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab)
                {
                    return b.GetHidden(lv, ch);
                }
            }
            return false;
        }

        /// <summary>
        /// return the hidden flags of each block in the given direction
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="hidden_blocks"></param>
        public void GetHiddenBlocks(int dir, ref List<bool> hidden_blocks)
        {
            // Like GetLinkBlocks, one entry per block of the direction in block_list order, taken
            // at level 0, channel 0.
            foreach (GenericBlockParams b in block_list)
            {
                if (b.direction == dir)
                {
                    bool hidden = b.GetHidden(0, 0);
                    hidden_blocks.Add(hidden);
                }
            }
        }

        /// <summary>
        /// set the hidden flags of each block in the given direction
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="hidden_blocks"></param>
        public void SetHiddenBlocks(int dir, List<bool> hidden_blocks)
        {
            // Flags are applied by position with -1, -1 as level and channel; blocks beyond the
            // list length keep their flag.
            int idx_hiden = 0;
            foreach (GenericBlockParams b in block_list)
            {
                if (b.direction == dir)
                {
                    if (idx_hiden < hidden_blocks.Count)
                    {
                        bool hidden = hidden_blocks[idx_hiden];
                        b.SetHidden(-1, -1, hidden);
                        idx_hiden++;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the flag of the first block with the tab only, with the same -1, -1 arguments as
        /// above.
        /// </summary>
        public void SetHiddenBlocks(ApplicationTab tab, bool bHide)
        {
            foreach (GenericBlockParams b in block_list)
            {
                if (b.my_tab == tab)
                {
                    b.SetHidden(-1, -1, bHide);
                    break;
                }
            }
        }

        /// <summary>
        /// get Output block bypass field (standard cfg syle)
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="ch"></param>
        /// <param name="bypass"></param>
        public void GetOutModuleBlockBypass(   int lv,
                                                int ch,
                                                ref bool[] bypass)
        {
            // Replaces bypass with a nine-slot array: xover, eqout1, eqout2, delayout, gainout,
            // limiter, multilim, compressor, firout.
            bypass = new bool[9];

            // Added to retrieve the bypass state of the xover
            int ch_dev = -1;
            int subch_dev = -1;
            // The xover bypass belongs to a device channel, not to this output, so the output is
            // first mapped to its channel and band.
            GetXoOutChBand(lv, ch, ref ch_dev, ref subch_dev);
            // If no channel is found, slot 0 keeps the array default false.
            if (ch_dev >= 0)
            {
                bypass[0] = GetBypass(ApplicationTab.xover, lv, ch_dev);
            }


            bypass[1] = GetBypass(ApplicationTab.eqout1, lv, ch);
            bypass[2] = GetBypass(ApplicationTab.eqout2, lv, ch);
            bypass[3] = GetBypass(ApplicationTab.delayout, lv, ch);
            bypass[4] = GetBypass(ApplicationTab.gainout, lv, ch);
            bypass[5] = GetBypass(ApplicationTab.limiter, lv, ch);
            // Firmware older than the MULTILIMITER change has no multiband limiter, so slot 6
            // reports it as bypassed.
            bypass[6] = FWRevision >= CommonDef.GetFWRevChange(RevChange.MULTILIMITER) ? GetBypass(ApplicationTab.multilim, lv, ch) : true;
            bypass[7] = GetBypass(ApplicationTab.compressor, lv, ch);
            bypass[8] = GetBypass(ApplicationTab.firout, lv, ch);
        }

        /// <summary>
        /// Reads the nine slots in the same order GetOutModuleBlockBypass writes them, so bypass
        /// must have at least nine entries.
        /// </summary>
        public void SetOutModuleBlockBypass(int lv,
                                                int ch,
                                                bool[]bypass,
                                                bool bSendNow)
        {
            // Added to retrieve the bypass state of the xover
            int ch_dev = -1;
            int subch_dev = -1;
            GetXoOutChBand(lv, ch, ref ch_dev, ref subch_dev);
            // The xover bypass is written to the mapped device channel and is skipped when no
            // channel is found.
            if (ch_dev >= 0)
            {
                SetBypass(ApplicationTab.xover, lv, ch_dev, bypass[0], bSendNow, false);
            }


            SetBypass(ApplicationTab.eqout1, lv, ch, bypass[1], bSendNow, false);
            SetBypass(ApplicationTab.eqout2, lv, ch, bypass[2], bSendNow, false);
            SetBypass(ApplicationTab.delayout, lv, ch, bypass[3], bSendNow, false);
            SetBypass(ApplicationTab.gainout, lv, ch, bypass[4], bSendNow, false);
            SetBypass(ApplicationTab.limiter, lv, ch, bypass[5], bSendNow, false);
            // Slot 6 is ignored on firmware older than the MULTILIMITER change.
            if (FWRevision >= CommonDef.GetFWRevChange(RevChange.MULTILIMITER))
            {
                SetBypass(ApplicationTab.multilim, lv, ch, bypass[6], bSendNow, false);
            }
            SetBypass(ApplicationTab.compressor, lv, ch, bypass[7], bSendNow, false);
            SetBypass(ApplicationTab.firout, lv, ch, bypass[8], bSendNow, false);
        }

        /// <summary>
        /// use module output pointer to retrieve the bypass state of the dsp output channels
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="curr_mute"></param>
        /// <param name="len"></param>
        /// <param name="offset"></param>
        public void GetOutModuleMuteDueToSolo(int lv, bool[] curr_mute, int len, int offset)
        {
            for (int i = 0; i < len; i++)
            {
                int idx = offset + i;
                // Indexes past the level's module array are skipped, leaving those curr_mute
                // entries as they were.
                if (idx < module_output[lv].Length)
                {
                    curr_mute[i] = module_output[lv][idx].bMute;
                }
            }
        }

        /// <summary>
        /// retrieve the connected unit output reference value
        /// </summary>
        /// <returns></returns>
        public double GetChOutLevel(int ch)
        {
            // Older firmware reports one output level for every channel; newer firmware gives each
            // channel its own maximum voltage.
            if (devinfo.fwInfo.version.Revision < CommonDef.GetFWRevChange(RevChange.OUTCHLEVEL))
            {
                return devinfo.fwInfo.out_level_deprecated;
            }

            return devinfo.fwInfo.outcodec_ref[ch].maxvolt;
        }

        /// <summary>
        /// retrieve the connected unit voltage reference for all the channels
        /// </summary>
        /// <returns></returns>
        public double GetCodecReferenceLevel(int ch, int dir)
        {
            // -1 is the no-value result for firmware older than the CODEC_VOLTREF change, for a
            // channel past the pin count and for a direction that is neither input nor output.
            if (devinfo.fwInfo.version.Revision < CommonDef.GetFWRevChange(RevChange.CODEC_VOLTREF))
            {
                return -1;
            }

            if (dir == (int)DataFlow.INPUT)
            {
                if (ch < NumPinIn)
                {
                    return devinfo.fwInfo.incodec_ref[ch].volt_ref;
                }
            }
            else if (dir == (int)DataFlow.OUTPUT)
            {
                if (ch < NumPinOut)
                {
                    return devinfo.fwInfo.outcodec_ref[ch].volt_ref;
                }
            }

            return -1;
        }

        #region PROPS
        public ulong SN
        {
            get { return devinfo.boardInfo.SN; }
        }

        public bool HasDaughterBoard
        {
            // A BoardVer above zero means a daughter board is present.
            get
            {
                return (devinfo.boardInfo.BoardVer > 0);
            }
        }

        public uint FWRevision
        {
            get { return devinfo.fwInfo.version.Revision; }
        }

        public int NumLiveMem
        {
            get { return devinfo.fwInfo.num_livemem; }
        }


        public bool IsCurrent
        {
            get
            {
                return bCurrent;
            }
            // PropertyChanged is raised only when the value really changes.
            set
            {
                if (bCurrent != value)
                {
                    bCurrent = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsCurrent)));
                }
            }
        }

        public bool IsValidated
        {
            get
            {
                return bValidated;
            }
            set
            {
                // MA-209950
                if (bValidated != value)
                {
                    bValidated = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsValidated)));

                    if (bValidated)
                    {
                        SetDefaultWorkspacePosition();
                        renmerel.MainWin.AddWorkspaceItem(this);
                    }
                }
            }
        }

        /// <summary>
        /// true if device is currently streaming audio
        /// </summary>
        public bool IsStreaming
        {
            get { return devinfo.state.bStreaming; }
        }

        /// <summary>
        /// return if the unit has the bluetooth module
        /// </summary>
        public bool HasBluetooth
        {
            get
            {
                // Both a nonzero BT model and the bluetooth flag of the comm interface are
                // required.
                if (devinfo.boardInfo.BTModel > 0 &&
                    devinfo.boardInfo.comm_interface.bBluetooth == true)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// retrieve if the unit has gpio pins
        /// </summary>
        public bool HasGPIO
        {
            get
            {
                // test for pins?:
                for (int i = 0; i < 32; i++)
                {
                    if (devinfo.boardInfo.pin_gpio[i] != GPIOType.GPIO_NONE && devinfo.boardInfo.pin_gpio[i] != GPIOType.GPIO_INVALID) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Return if the FW feature is supported
        /// </summary>
        public bool HasThermalMonitor
        {
            get
            {
                var p = devinfo.fwInfo.available_thermalMonitor;
                // handle duplicate functionality
                if (!p && FWRevision < CommonDef.GetFWRevChange(RevChange.AVTHERMMALMONITOR) && devinfo.fwInfo.IsDMAT32)
                {
                    p = true;
                }
                return p;
            }
        }

        #endregion // PROPS
    }
}
