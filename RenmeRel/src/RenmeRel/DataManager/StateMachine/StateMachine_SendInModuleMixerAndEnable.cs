/*
 * Sends an input module's enable and configuration, its mixer map and its crossover routing to the
 * device, one selected channel at a time, with Process stepping through the
 * SendInModuleMixerAndEnable states. For each channel the enable message goes first. Unless only
 * enables were requested, mixer chunks and then crossover chunks follow, each loop stepping idx_i
 * by NUMCHDSP_MAX_HL, and bMixer and bXover can skip either part. idx_ch and idx_i persist between
 * calls, so Init must run first to copy the selection and flags.
 */
using System;
using System.Collections.Generic;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using FWType = XF_CoreCommon.FWType;
using XF_CoreShared;

using RenmeRel.Messages;


namespace RenmeRel.DataManager.StateMachine
{
    internal class StateMachine_SendInModuleMixerAndEnable : StateMachineManager
    {
        /// <summary>
        /// The numeric order is relied on: SendMixer adds 2 to reach SendXover_InitLoop, and each
        /// GoToNextStep call sits where the following value is the intended step.
        /// </summary>
        private enum SendInModuleMixerAndEnable
        {
            SendEnable,
            SendMixer_InitLoop,
            SendMixer,
            SendMixer_EndLoop,
            SendXover_InitLoop,
            SendXover,
            SendXover_EndLoop,
            EndLoop,

            EndSuccess, NumState
        }

        /// <summary>
        /// When true, each selected channel gets only its enable message, and the mixer and
        /// crossover parts are skipped.
        /// </summary>
        private bool bOnlyEnables;
        private bool bMixer;
        private bool bXover;
        /// <summary>
        /// Own copy of the caller's channel selection; its length sets how many channels the loop
        /// visits.
        /// </summary>
        private bool[] vch;

        /// <summary>
        /// Start index of the current mixer or crossover chunk, shared by both loops and reset to 0
        /// at the start of each.
        /// </summary>
        private int idx_i;
        /// <summary>
        /// Crossover routing for the current channel, rebuilt in SendXover_InitLoop with one entry
        /// per xover module index and sent in chunks by SendXover.
        /// </summary>
        private MixerMap xomap;
        public StateMachine_SendInModuleMixerAndEnable(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
        {
         
        }

        /// <summary>
        /// Takes the level, channel selection and part flags, then starts the loop. _vch must not
        /// be null, since its length is read at once. The returned log is always Success.
        /// </summary>
        public ErrorLog Init(int lv, bool[] _vch, bool _bOnlyEnables, bool _bMixer, bool _bXover, StateMachineReturnState _state)
        {
            ErrorLog log = WCommon.ErrorLog.Success;

            Init(18000);

            // 保存しておく
            retstate = _state;

            vch = new bool[_vch.Length];
            Array.Copy(_vch, vch, vch.Length);

            idx_lv = lv;
            bOnlyEnables = _bOnlyEnables;
            bMixer = _bMixer;
            bXover = _bXover;

            // SendXover_InitLoop replaces this map before any use, so this one only fills the
            // field until then.
            xomap = new MixerMap(device.NumModOut);

            Process();

            return log;
        }


        /* ---------------------------------------------------------------------
           Process
           --------------------------------------------------------------------- */
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            SendInModuleMixerAndEnable state = (SendInModuleMixerAndEnable)this.state;

            switch (state)
            {
                case SendInModuleMixerAndEnable.SendEnable:
                    // Unselected channels skip every part and go straight to EndLoop.
                    if (vch[idx_ch] == true)
                    {
                        bool[] abBypass = null;
                        device.GetInModuleBlockBypass(idx_lv, idx_ch, ref abBypass);

                        // Four hidden enable flags, all false unless the firmware type is BTAudio.
                        // In that case entries 0 and 1 come from the eqin1 EQ parameters and
                        // entries 2 and 3 from eqin2; each pair stays false when those parameters
                        // are null.
                        bool[] abHiddenEnables = new bool[4];
                        if (device.FWType == FWType.BTAudio)
                        {
                            EQChannelParams p = (EQChannelParams)device.GetCurrentParams(idx_lv, idx_ch, ApplicationTab.eqin1);
                            if (p != null)
                            {
                                abHiddenEnables[0] = p.bEnable_peq10_v15b;
                                abHiddenEnables[1] = p.bEnable_pheq_v15b;
                            }

                            p = (EQChannelParams)device.GetCurrentParams(idx_lv, idx_ch, ApplicationTab.eqin2);
                            if (p != null)
                            {
                                abHiddenEnables[2] = p.bEnable_peq10_v15b;
                                abHiddenEnables[3] = p.bEnable_pheq_v15b;
                            }
                        }

                        // The link-block and hidden-block lists start empty, are filled by the
                        // device, and go to the message factory with the bypass flags and the
                        // channel's mixer map.
                        List<int> ifes = new List<int>();
                        device.GetLinkBlocks(idx_lv, idx_ch, 0, ref ifes);

                        List<bool> bs = new List<bool>();
                        device.GetHiddenBlocks(0, ref bs);

                        byte[] payload = null;
                        int nPayloadSize = 0;
                        int nPayloadVer = 0;
                        PayloadVer payloadVer = WCommon.PayloadVerMan.Standard;

                        MsgFactory.Create_SendInModuleEnableAndConfig(device.Protocol, device.FWRevision, device.count_msg, idx_ch, device.GetMixerMap(idx_lv, idx_ch), device.module_input[idx_lv][idx_ch], abBypass, abHiddenEnables, ifes, bs, ref payload, ref nPayloadSize, ref nPayloadVer, ref payloadVer);
                        // No page or level is passed (-1, -1). payloadVer is passed by ref, so the
                        // version the factory leaves in it is the one queued.
                        renmerel.EnqueueMsg(device, opcode,
                            payloadVer, payload, nPayloadSize, nPayloadVer,
                            device.devinfo.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1);
                    }
                    else
                    {
                        this.state = (int)SendInModuleMixerAndEnable.EndLoop;
                        goto case SendInModuleMixerAndEnable.EndLoop;
                    }
                    break;
                case SendInModuleMixerAndEnable.SendMixer_InitLoop:
                    // With bOnlyEnables set, the channel ends here after its enable message.
                    if (bOnlyEnables == true)
                    {
                        this.state = (int)SendInModuleMixerAndEnable.EndLoop;
                        goto case SendInModuleMixerAndEnable.EndLoop;
                    }

                    idx_i = 0;
                    GoToNextStep();
                    break;
                case SendInModuleMixerAndEnable.SendMixer:
                    // With mixer sending off, state jumps two places from SendMixer to
                    // SendXover_InitLoop, skipping SendMixer_EndLoop.
                    if (bMixer == true)
                    {
                        byte[] pPayload = null;
                        int nPayloadSize = 0;
                        int nPayloadVer = 0;
                        PayloadVer payloadVer = WCommon.PayloadVerMan.Standard;

                        // false selects the device's mixer map, and idx_i picks the chunk of
                        // inputs carried by this message.
                        MsgFactory.Create_SendInModuleMixerXoMap(device.Protocol, device.FWRevision, device.count_msg, idx_ch, idx_i, false, device.GetMixerMap(idx_lv, idx_ch), ref pPayload, ref nPayloadSize, ref nPayloadVer, ref payloadVer);
                        renmerel.EnqueueMsg(device, opcode,
                            payloadVer, pPayload, nPayloadSize, nPayloadVer,
                            device.devinfo.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1);
                    }
                    else
                    {
                        this.state += 2;
                        goto case SendInModuleMixerAndEnable.SendXover_InitLoop;
                    }
                    break;
                case SendInModuleMixerAndEnable.SendMixer_EndLoop:
                    // Mixer chunks cover NumPinIn inputs in steps of NUMCHDSP_MAX_HL. For example,
                    // 20 inputs with a step of 8 send chunks at 0, 8 and 16, and the loop ends
                    // when idx_i reaches 24.
                    idx_i += WCommon.CommonDef.NUMCHDSP_MAX_HL;
                    if (idx_i >= device.NumPinIn)
                    {
                        GoToNextStep();
                        break;
                    }

                    this.state = (int)SendInModuleMixerAndEnable.SendMixer;
                    goto case SendInModuleMixerAndEnable.SendMixer;
                case SendInModuleMixerAndEnable.SendXover_InitLoop:
                    if (bXover == true)
                    {
                        // Every entry starts with input off, value 100 and no sub flag. Each xover
                        // module whose input map includes this channel then copies its own input
                        // flag, value and sub flag for this channel into entry i, while modules
                        // with a null map keep the defaults.
                        idx_i = 0;

                        // とりあえず必要なマップを用意しておく
                        xomap = new MixerMap(device.NumModOut);
                        for (int i = 0; i < xomap.input.Length; i++)
                        {
                            xomap.input[i] = false;
                            xomap.mixer_val[i] = 100;
                            xomap.mixer_sub[i] = false;
                        }

                        int nNumXoModules = device.GetNumModuleFromTab(ApplicationTab.xover);
                        for (int i = 0; i < nNumXoModules; i++)
                        {
                            MixerMap map = device.GetXoInMap(idx_lv, i);
                            if (map != null)
                            {
                                // Module i's map is read at this channel's position, so xomap
                                // holds one entry per module rather than one per channel.
                                if (map.input[idx_ch] == true)
                                {
                                    xomap.input[i] = true;
                                    xomap.mixer_val[i] = map.mixer_val[idx_ch];
                                    xomap.mixer_sub[i] = map.mixer_sub[idx_ch];
                                }
                            }
                        }

                        GoToNextStep();
                    }
                    else
                    {
                        // With crossover sending off, the channel ends after its mixer part.
                        this.state = (int)SendInModuleMixerAndEnable.EndLoop;
                        goto case SendInModuleMixerAndEnable.EndLoop;
                    }
                    break;
                case SendInModuleMixerAndEnable.SendXover:
                    {
                        byte[] pPayload = null;
                        int nPayloadSize = 0;
                        int nPayloadVer = 0;
                        PayloadVer payloadVer = WCommon.PayloadVerMan.Standard;

                        // true selects the crossover part, built from xomap rather than the
                        // device's mixer map.
                        MsgFactory.Create_SendInModuleMixerXoMap(device.Protocol, device.FWRevision, device.count_msg, idx_ch, idx_i, true, xomap, ref pPayload, ref nPayloadSize, ref nPayloadVer, ref payloadVer);
                        renmerel.EnqueueMsg(device, opcode,
                            payloadVer, pPayload, nPayloadSize, nPayloadVer,
                            device.devinfo.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1);
                    }
                    break;
                case SendInModuleMixerAndEnable.SendXover_EndLoop:
                    {
                        // Crossover chunks step the same way but stop at the number of xover
                        // modules, which is read from the device again on each pass.
                        idx_i += WCommon.CommonDef.NUMCHDSP_MAX_HL;
                        int nNumXoModules = device.GetNumModuleFromTab(ApplicationTab.xover);
                        if (idx_i >= nNumXoModules)
                        {
                            GoToNextStep();
                            break;
                        }
                    }
                    this.state = (int)SendInModuleMixerAndEnable.SendXover;
                    goto case SendInModuleMixerAndEnable.SendXover;
                case SendInModuleMixerAndEnable.EndLoop:
                    // Moves to the next channel and restarts at SendEnable; after the last channel
                    // it goes on to finish instead.
                    idx_ch++;
                    if (idx_ch >= vch.Length)
                    {
                        GoToNextStep();
                        break;
                    }

                    this.state = (int)SendInModuleMixerAndEnable.SendEnable;
                    goto case SendInModuleMixerAndEnable.SendEnable;
                case SendInModuleMixerAndEnable.EndSuccess:
                    End(WCommon.ErrorLog.Success);
                    break;
            }
        }


        /// <summary>
        /// [MSG] 終了処理
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        public override ErrorLog End(ErrorLog err)
        {
            // Only base cleanup runs, and Success is returned whatever err holds.
            base.End(err);

            return WCommon.ErrorLog.Success;
        }
    }
}
