/*
 * Reads a device's configuration, its live memories and its hardware presets into the program's
 * device model, through a chain of request and reply states that Process steps through one at a
 * time. Most request states build a GET message and queue it with EnqueueMsg, and the reply
 * re-enters Process carrying the bytes; states with nothing to do call GoToNextStep or jump by
 * setting state and calling Process again with no reply. Loops over pins, pages, chunks, modules
 * and live memories run on shared index fields (idx_lv, idx_ch, idx_pg, idx_i, idx_j, idx_k,
 * idx_pkg), which each Return state advances or resets. Data that spans several replies, such as
 * crossover maps, group IDs and zone lists, is gathered in scratch fields and loaded into the
 * device at later states, so the order of the states must be kept. The helpers at the end share
 * idx_lv and idx_ch, and from them route each EQ and FIR reply either into a live memory or into a
 * hardware preset position.
 */
using System;
using System.Collections.Generic;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using EQType = XF_CoreCommon.EQType;
using XF_CoreShared;
using RenmeRel.Messages;

namespace RenmeRel.DataManager.StateMachine
{
    /// <summary>
    /// Reads the device's configuration into the DeviceParams, the opposite of
    /// StateMachine_SyncPcDev. Each Req state queues one GET and its reply re-enters Process at
    /// the Return state that follows, which parses it. A Req state that has nothing to ask calls
    /// GoToNextStep, so its Return state runs with no reply, parses nothing and ends its loop.
    /// </summary>
    public partial class StateMachine_SyncDevPc : StateMachineManager
    {
        /// <summary>
        /// The DSP live memory addressed by the requests: dsplv when given, else the software live
        /// memory being read.
        /// </summary>
        private int DspLv
        {
            // With dsplv at -1 the DSP memory follows the loop, so idx_lv 2 addresses DSP live
            // memory 2. Any other dsplv, for example 0, sends every request to that one DSP
            // memory. The replies are still stored under idx_lv, so that single DSP memory is read
            // into each software live memory the loop visits.
            get { return (init_data.dsplv == -1) ? idx_lv : init_data.dsplv; }
        }

        /// <summary>
        /// The live memory a block reply belongs to: DspLv while live memories are read, else the
        /// hardware preset slot that idx_lv holds.
        /// </summary>
        private int BlockLv
        {
            // An idx_lv below NumLiveMem is a live memory and gives DspLv. An idx_lv at or above
            // it is the preset slot and is passed through unchanged. With NumLiveMem 4, idx_lv 4
            // (set by HWPreset_FirstEntry) gives 4 whatever dsplv holds. This lets ReturnEQParams,
            // ReqFIRFilter and ReturnFIRCustom serve both the live pass and the preset pass.
            get { return (idx_lv < device.NumLiveMem) ? DspLv : idx_lv; }
        }

        /// <summary>
        /// Module pages of NUMCHDSP_MAX channels. Firmware before 16-channel support has only
        /// page 0.
        /// </summary>
        private int NumPages(int num)
        {
            // Firmware older than the 16-channel change counts as one page whatever num is. The
            // page loops of ReqInModConf and ReqOutModConf then run exactly once, even when there
            // are no modules.
            if (device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                return 1;
            // Rounds up. With page size P, num 2P+1 gives 3 pages, num P gives 1, and num 0 gives
            // 0, so a page loop over no modules sends nothing on newer firmware.
            return (int)Math.Ceiling((double)num / (double)CommonDef.NUMCHDSP_MAX);
        }

        /// <summary>
        /// The page passed with a channel's request: only the first channel of a page switches
        /// the page, the others pass -1.
        /// </summary>
        private int PageOf(int ch)
        {
            // With page size P, channel 0 gives page 0, channel P gives page 1, and channel P+1
            // gives -1. The channel loops count up from 0, so the page switch always goes out with
            // the first request of its page, before the other channels of that page.
            return (ch % CommonDef.NUMCHDSP_MAX == 0) ? ch / CommonDef.NUMCHDSP_MAX : -1;
        }

        /// <summary>
        /// Entry point for every step. It is entered with a reply, or with no arguments when one
        /// state jumps straight to another. A Return state entered without a reply sees rcvd null
        /// and len 0, and treats that as nothing to parse or as the end of its loop. Each jump sets
        /// state and then calls Process, so a run of skipped states nests the calls before they
        /// return.
        /// </summary>
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            // The base call runs on every entry, before the switch reads state, so the case taken
            // is chosen from state as it stands after the base call returns.
            base.Process(rcvd, len);
            switch ((SyncDevPCState)state)
            {
                #region Init
                case SyncDevPCState.ReqPowerStatus:
                    // Hands control to the device's DSP-ready wait. ReturnPowerStatus is passed as
                    // the state to come back to, so this case queues nothing of its own.
                    device.StateMachine_WaitForDSPReady_Init(120000, opcode, (int)SyncDevPCState.ReturnPowerStatus, null);
                    break;
                case SyncDevPCState.ReturnPowerStatus:
                    // Nothing is parsed from the power status; reaching this state is enough to
                    // move on.
                    GoToNextStep();
                    break;

                case SyncDevPCState.SendRestoreLive:
                    // The user's current live memory is selected on the device before it is read.
                    if (init_data.bRestoreLive)
                    {
                        byte[] buffer = null;
                        int offset = 0, length = 0;
                        // Built by the protocol-aware wrapper, which returns the buffer, its
                        // offset and its length. It is queued with the device's all-message async
                        // flag, where most requests here pass false. The reply to this selection
                        // is what moves the run on.
                        CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, renmerel.CurrLiveMem, out buffer, ref offset, ref length);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, buffer, offset, length, device.ID,
                                          new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        // Without a restore there is no message to wait for, so the step moves on
                        // at once.
                        GoToNextStep();
                    }
                    break;

                case SyncDevPCState.InitAll:
                    // As in StateMachine_SyncPcDev, lvStop is exclusive: swlv == -1 reads live
                    // memories 0..NumLiveMem-2, a single swlv reads only that one.
                    if (init_data.swlv == -1)
                    {
                        init_data.lvStart = 0;
                        init_data.lvStop = device.NumLiveMem - 1;
                    }
                    else
                    {
                        // For example, swlv 2 gives lvStart 2 and lvStop 3, so both live memory
                        // loops run once, for memory 2 only.
                        init_data.lvStart = init_data.swlv;
                        init_data.lvStop = init_data.swlv + 1;
                    }
                    // Streaming is stopped while reading; End starts it again. The reply advances
                    // the state.
                    if (init_data.bRestartStreaming)
                        device.DevMsg_StopStreaming(opcode);
                    else
                        GoToNextStep();
                    // When streaming is not stopped, GoToNextStep has already advanced; when it
                    // is, the stop reply re-enters Process at the next state.
                    break;

                case SyncDevPCState.InitSyncConfig:
                    // The channel, page and chunk indexes start at zero for the configuration
                    // states. Most loops below also put their own index back to zero when they
                    // end, so the next loop starts clean.
                    idx_ch = 0;
                    idx_pg = 0;
                    idx_i = 0;
                    GoToNextStep();
                    break;
                #endregion

                #region Device config
                case SyncDevPCState.ReqAudioData:
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        // Asked on every firmware revision, unlike the optional requests that
                        // follow, so ReturnAudioData always has a reply to wait for.
                        MsgFactory.Create_GetAudioDataInfo(device.FWRevision, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    break;
                case SyncDevPCState.ReturnAudioData:
                    // As in every Return state, the reply is checked first, because the state is
                    // also entered with no reply after a skipped request.
                    if (rcvd != null && len != 0)
                    {
                        // Fills the audio settings and the alignment flags of genparams. The flags
                        // are passed by ref, so the parser writes straight into genparams.
                        MsgParser.Parse_GetAudioDataInfo(device.FWRevision, rcvd, len, device.devinfo.audio_settings, ref device.genparams.bFIRAlign, ref device.genparams.bLimAlign, ref device.genparams.bLimHWAlign, device.genparams.source);
                    }
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqAmpliList:
                    // Firmware older than AMPLAVAILABLELIST has no such list. ReturnAmpliList then
                    // runs with no reply, and each pin's available list stays as it was.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.AMPLAVAILABLELIST))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetAmplifierListInfo(ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnAmpliList:
                    // The list of amplifiers the board accepts is the same for every output.
                    if (rcvd != null && len != 0)
                    {
                        // The list is parsed once into a new object and then handed to Copy on
                        // each amplifier pin.
                        var ampli = new AvailableAmpliList();
                        MsgParser.Parse_GetAmplifierListInfo(rcvd, len, ampli);
                        foreach (var pin in device.pin_amplifier)
                            pin.available_ampli.Copy(ampli);
                    }
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqMasterGain:
                    // From DEVICEGAIN on the device holds a master gain; on older firmware
                    // master_gain keeps its current value.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.DEVICEGAIN))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetDeviceMasterGain(ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnMasterGain:
                    if (rcvd != null && len != 0)
                    {
                        MsgParser.Parse_GetDeviceMasterGain(rcvd, len, ref device.devinfo.master_gain);
                    }
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqHWPresetSel:
                    // Both hardware preset states exclude bootloader firmware as well as revisions
                    // before HWPRESET; extHWctr is then left as it is. HWPreset_FirstEntry later
                    // tests extHWctr.IsValid, so what these two replies store decides whether any
                    // preset is read at all.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.HWPRESET) && device.FWType != FWType.Bootloader)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetCurrSelHWPreset(ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnHWPresetSel:
                    if (rcvd != null && len != 0)
                    {
                        // The current selection goes into extHWctr; ReturnHWPresetBlockInfo then
                        // parses the block info into the same object.
                        MsgParser.Parse_GetCurrSelHWPreset(rcvd, len, device.extHWctr);
                    }
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqHWPresetBlockInfo:
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.HWPRESET) && device.FWType != FWType.Bootloader)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetBlockInfoHWPreset(ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnHWPresetBlockInfo:
                    if (rcvd != null && len != 0)
                    {
                        MsgParser.Parse_GetBlockInfoHWPreset(device.FWRevision, rcvd, len, device.extHWctr);
                    }
                    GoToNextStep();
                    break;
                #endregion

                #region Live config loop
                case SyncDevPCState.InitLoopLv_Config:
                    // idx_lv takes each live memory from lvStart up to lvStop-1.
                    // FirstEntryLoopLv_Config is where each pass starts again.
                    idx_lv = init_data.lvStart;
                    GoToNextStep();
                    break;
                case SyncDevPCState.FirstEntryLoopLv_Config:
                    // Each live memory's pass starts with channel and page at zero, because the
                    // pin loops and the module config loops count from there.
                    idx_ch = 0;
                    idx_pg = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqPinInput:
                    // Loop head for the input pins. ReturnInCodecReference advances idx_ch and
                    // comes back here. Once idx_ch reaches NumPinIn, the four pin states run
                    // through with no reply and pass on to the output pins.
                    if (idx_ch < device.NumPinIn)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        // Both the absolute channel and its index within its page are given.
                        // PageOf adds the page switch only for a page's first channel. The payload
                        // version comes back from the factory by ref, and that value is what gets
                        // queued.
                        MsgFactory.Create_GetPinInputDataFromDSP(device.FWRevision, device.count_msg, DspLv, idx_ch, idx_ch % CommonDef.NUMCHDSP_MAX,
                                                                 ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), PageOf(idx_ch), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnPinInput:
                    if (rcvd != null && len != 0)
                    {
                        // The codec gains are read in the unit of the input's ADC and preamp
                        // library entries, as StateMachine_SyncPcDev sends them.
                        var smltype = -1;
                        // smltype is only an out slot for the lookup. The as casts give null if
                        // the library entry is of another type, and whatever they give is passed
                        // by ref to the parser.
                        var adc_params = renmerel.GetDeviceADCParams(device, idx_ch, ref smltype) as ADCChannelParams;
                        var premic_params = renmerel.GetDevicePreMicParams(device, idx_ch) as PreMicChannelParams;
                        // Before HLMSG the reply uses the older layout, and that parser also takes
                        // the revision.
                        if (device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange.HLMSG))
                            MsgParser.Parse_GetPinInputDataFromDSP_deprecated(device.FWRevision, rcvd, len, ref device.pin_input[idx_lv][idx_ch], ref adc_params, ref premic_params);
                        else
                            MsgParser.Parse_GetPinInputDataFromDSP(rcvd, len, ref device.pin_input[idx_lv][idx_ch], ref adc_params, ref premic_params);
                        // End sends the source of each pin that has one.
                        if (device.pin_input[idx_lv][idx_ch].source_idx >= 0 && !pinsrc_toupdate.Contains(idx_ch))
                            pinsrc_toupdate.Add(idx_ch);
                    }
                    // GoToNextStep runs whether or not a reply came, so the codec reference state
                    // follows every pin.
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqInCodecReference:
                    // Firmware before CODEC_REFfromDEVICE skips the request.
                    // ReturnInCodecReference still runs and still moves on to the next pin, so the
                    // pin loop works on every revision.
                    if (idx_ch < device.NumPinIn && device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.CODEC_REFfromDEVICE))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetInputHWRefLevel(device.FWRevision, idx_ch, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnInCodecReference:
                    if (rcvd != null && len != 0)
                    {
                        // ch is a copy passed by ref, so nothing the parser writes back moves
                        // idx_ch. The NumPinIn-long array is scratch and is thrown away; only
                        // incodec_ref[idx_ch] keeps the result.
                        var ch = idx_ch;
                        MsgParser.Parse_GetInputHWRefLevel(device.FWRevision, rcvd, len, new double[device.NumPinIn], ref ch, device.devinfo.fwInfo.incodec_ref[idx_ch]);
                    }
                    // Next input pin, or on to the output pins.
                    idx_ch++;
                    // Example with NumPinIn 3: after pin 2, idx_ch becomes 3, the loop ends, and
                    // idx_ch returns to 0 for the output pins.
                    if (idx_ch < device.NumPinIn)
                    {
                        state = (int)SyncDevPCState.ReqPinInput;
                        // Process with no reply starts the next pin's request straight away,
                        // nested inside this call.
                        Process();
                        break;
                    }
                    idx_ch = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqPinOutput:
                    // Loop head for the output pins, run the same way as the input pins and closed
                    // by ReturnOutCodecReference.
                    if (idx_ch < device.NumPinOut)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        MsgFactory.Create_GetPinOutputDataFromDSP(device.FWRevision, device.count_msg, DspLv, idx_ch, idx_ch % CommonDef.NUMCHDSP_MAX,
                                                                  ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), PageOf(idx_ch), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnPinOutput:
                    if (rcvd != null && len != 0)
                    {
                        // One reply fills both the output pin of this live memory and the
                        // amplifier with the same index. pin_amplifier is not indexed by live
                        // memory, so the last live memory read decides the amplifier.
                        MsgParser.Parse_GetPinOutputDataFromDSP(device.FWRevision, idx_ch, rcvd, len, ref device.pin_output[idx_lv][idx_ch], ref device.pin_amplifier[idx_ch]);
                    }
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqOutCodecReference:
                    if (idx_ch < device.NumPinOut && device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.CODEC_REFfromDEVICE))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetOutputHWRefLevel(device.FWRevision, idx_ch, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnOutCodecReference:
                    if (rcvd != null && len != 0)
                    {
                        var ch = idx_ch;
                        MsgParser.Parse_GetOutputHWRefLevel(device.FWRevision, rcvd, len, new double[device.NumPinOut], new double[device.NumPinOut], ref ch, device.devinfo.fwInfo.outcodec_ref[idx_ch]);
                    }
                    // As on the input side, the pin index advances whether or not a codec
                    // reference reply came.
                    idx_ch++;
                    if (idx_ch < device.NumPinOut)
                    {
                        state = (int)SyncDevPCState.ReqPinOutput;
                        Process();
                        break;
                    }
                    idx_ch = 0;
                    // Unlike the input codec reference state, this end also clears idx_pg, because
                    // the module config loops that follow count pages.
                    idx_pg = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqInModConf:
                    // One request per page of input modules; the page goes with the message.
                    if (idx_pg < NumPages(device.NumModIn))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        // The factory gets only the DSP live memory. The page reaches the device
                        // as EnqueueMsg's page argument idx_pg, so every page request carries its
                        // page switch.
                        MsgFactory.Create_GetInModuleConfFromDSP(device.FWRevision, DspLv, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), idx_pg, timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnInModConf:
                    if (rcvd != null && len != 0)
                    {
                        // Mixer inputs go to the mixer block's maps, crossover inputs to the
                        // scratch maps that UpdateXOAfterSynch loads.
                        var mixmaps = new MixerMap[device.NumModIn];
                        // Each module gets a map. Where the device returns none, a new map sized
                        // to the input pins takes the parser's writes; that map exists only in
                        // this local array.
                        for (int i = 0; i < mixmaps.Length; i++)
                            mixmaps[i] = device.GetMixerMap(idx_lv, i) ?? new MixerMap(device.NumPinIn, null);
                        // idx_pg tells the parser which page of modules this reply covers. The
                        // module settings go to module_input of this live memory, and the
                        // crossover assignments go to tmp_XOinMap[idx_lv].
                        MsgParser.Parse_GetInModuleConfFromDSP(device.FWRevision, idx_pg, rcvd, len, device.module_input[idx_lv], mixmaps, tmp_XOinMap[idx_lv]);
                        // Each parsed page moves on to the next and asks again. The request state
                        // alone decides when the pages are done; a reply-less entry then resets
                        // idx_pg.
                        idx_pg++;
                        state = (int)SyncDevPCState.ReqInModConf;
                        Process();
                        break;
                    }
                    idx_pg = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqOutModConf:
                    // Same page loop as the inputs, over the output modules.
                    if (idx_pg < NumPages(device.NumModOut))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetOutModuleConfigFromDSP(device.FWRevision, DspLv, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), idx_pg, timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnOutModConf:
                    if (rcvd != null && len != 0)
                    {
                        // solo is a scratch array covering all output modules. Only this page's
                        // entries are read below, and only on firmware before MATRIX_MOD.
                        var solo = new bool[device.NumModOut];
                        MsgParser.Parse_GetOutModuleConfigFromDSP(device.FWRevision, idx_pg, rcvd, len, device.module_output[idx_lv], solo, tmp_XOoutMap);
                        // Each output module of the page is fed by one crossover channel and
                        // band, or by none (-1); the crossover output maps are set to match.
                        int first = idx_pg * CommonDef.NUMCHDSP_MAX;
                        // first is idx_pg times NUMCHDSP_MAX. The loop stops at the end of the
                        // page or at NumModOut, so a last, partial page is not overrun.
                        // tmp_XOoutMap[n] holds the crossover index at [0] and the band at [1].
                        for (int n = first; n < first + CommonDef.NUMCHDSP_MAX && n < device.NumModOut; n++)
                        {
                            if (device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange.MATRIX_MOD) && n < device.NumPinOut)
                                device.pin_output[idx_lv][n].solo = solo[n];
                            // In every crossover, bands still linked to n are cleared before the
                            // new link is set. This way a band the device moved to another output
                            // does not stay linked to n as well.
                            for (int xo = 0; xo < device.GetNumModuleFromTab(ApplicationTab.xover); xo++)
                            {
                                var map = device.GetXoOutMap(idx_lv, xo);
                                for (int band = 0; map != null && band < map.band_outch.Length; band++)
                                {
                                    if (map.band_outch[band] == n)
                                        map.band_outch[band] = -1;
                                }
                                if (map != null)
                                    map.output[n] = (xo == tmp_XOoutMap[n][0] && tmp_XOoutMap[n][1] >= 0);
                            }
                            // Example: tmp_XOoutMap[5] = {1, 2} clears every band link to output
                            // 5, sets output[5] true only in crossover 1, then sets band_outch[2]
                            // of crossover 1 to 5. A first entry of -1 leaves output 5 fed by no
                            // crossover.
                            var xomap = (tmp_XOoutMap[n][0] >= 0) ? device.GetXoOutMap(idx_lv, tmp_XOoutMap[n][0]) : null;
                            // The band must lie inside band_outch of that crossover to be linked.
                            if (xomap != null && tmp_XOoutMap[n][1] >= 0 && tmp_XOoutMap[n][1] < xomap.band_outch.Length)
                                xomap.band_outch[tmp_XOoutMap[n][1]] = n;
                        }
                        idx_pg++;
                        state = (int)SyncDevPCState.ReqOutModConf;
                        Process();
                        break;
                    }
                    idx_pg = 0;
                    // idx_ch restarts at 0 for the group list, which walks the input modules.
                    idx_ch = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqGroupList:
                    // One request per input module. The module's index within its page goes in the
                    // message, and PageOf adds the page switch.
                    if (idx_ch < device.NumModIn)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetGroupList(DspLv, idx_ch % CommonDef.NUMCHDSP_MAX, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), PageOf(idx_ch), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnGroupList:
                    if (rcvd != null && len != 0)
                    {
                        // The IDs and labels go to per-live-memory scratch arrays.
                        // InitGroupParamsLoop gathers the IDs later, in the live data pass.
                        MsgParser.Parse_GetGroupList(rcvd, len, tmp_IDs[idx_lv][idx_ch], tmp_groups_label[idx_lv][idx_ch]);
                        idx_ch++;
                        state = (int)SyncDevPCState.ReqGroupList;
                        Process();
                        break;
                    }
                    idx_ch = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.EndLoopLv_Config:
                    idx_lv++;
                    // lvStop is exclusive: lvStart 0 and lvStop 3 run passes for 0, 1 and 2. After
                    // the last pass idx_lv goes back to lvStart.
                    if (idx_lv < init_data.lvStop)
                    {
                        state = (int)SyncDevPCState.FirstEntryLoopLv_Config;
                        Process();
                    }
                    else
                    {
                        idx_lv = init_data.lvStart;
                        idx_ch = 0;
                        GoToNextStep();
                    }
                    break;
                #endregion

                #region Board
                case SyncDevPCState.ReqBluetooh:
                    // HasBluetooth is compared with true, so any other value skips the request and
                    // leaves the bluetooth params unchanged.
                    if (device.HasBluetooth == true)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetBluetoothParams(device.FWRevision, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnBluetooh:
                    if (rcvd != null && len != 0)
                    {
                        // The parameters are parsed by ref straight into device.bluetooth.
                        MsgParser.Parse_GetBluetoothParams(device.FWRevision, rcvd, len, ref device.bluetooth);
                    }
                    GoToNextStep();
                    break;

                case SyncDevPCState.InitAmpliUserInfo:
                    // The user's amplifier gain, maximum voltage and impedance are kept by the
                    // device from these revisions on; without any of them nothing is asked.
                    idx_ch = 0;
                    bGetUserGain = device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.MOVEGAINAMPLI);
                    bGetUserMaxVolt = device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.AMPLAVAILABLELIST);
                    bGetUserImpedance = device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.AMPLI_InIMPEDENCE);
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqAmpliUserInfo:
                    // A request is made for each output pin when at least one of the three flags
                    // is set. With none set, the loop passes through at once.
                    if (idx_ch < device.NumPinOut && (bGetUserGain || bGetUserMaxVolt || bGetUserImpedance))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        MsgFactory.Create_GetPinAmpliConfig(device.FWRevision, device.count_msg, idx_ch % CommonDef.NUMCHDSP_MAX, idx_ch,
                                                            ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), PageOf(idx_ch), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnAmpliUserInfo:
                    if (rcvd != null && len != 0)
                    {
                        // Parsed into the amplifier of this output. The amplifiers are not per
                        // live memory, so this loop runs once per run, not once per live memory.
                        MsgParser.Parse_GetPinAmpliConfig(device.FWRevision, rcvd, len, ref device.pin_amplifier[idx_ch]);
                        idx_ch++;
                        state = (int)SyncDevPCState.ReqAmpliUserInfo;
                        Process();
                        break;
                    }
                    idx_ch = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqGPIOavailable:
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.GPIO_CONFIG))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetAvailableGPIO(ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        // Firmware before GPIO config skips the GPIO states.
                        state = (int)SyncDevPCState.EndSyncConfig;
                        Process();
                    }
                    break;
                case SyncDevPCState.ReturnGPIOavailable:
                    if (rcvd != null && len != 0)
                    {
                        // The available GPIO pins fill device.gpio. idx_ch and idx_i are reset
                        // even without a reply, ready for the pin and chunk loop.
                        MsgParser.Parse_GetAvailableGPIO(rcvd, len, device.gpio);
                    }
                    idx_ch = 0;
                    idx_i = 0;
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqGPIOInfo:
                    // As StateMachine_SyncPcDev does, the first unconfigured pin ends the GPIO
                    // loop. Each pin's channel list comes in chunks of NUMCHDSP_MAX_HL from idx_i.
                    if (idx_ch < 32 && device.devinfo.boardInfo.pin_gpio[idx_ch] != 0)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        // idx_i is the first channel of the chunk and idx_ch is the GPIO pin. No
                        // page argument is passed to EnqueueMsg here, and at most 32 pins are
                        // visited.
                        MsgFactory.Create_GetGPIOParams(device.FWRevision, device.count_msg, idx_i, idx_ch, ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnGPIOInfo:
                    if (rcvd != null && len != 0)
                    {
                        MsgParser.Parse_GetGPIOParams(device.FWRevision, rcvd, len, device.gpio.pin[idx_ch]);
                        // Example: a ch_list of 2*NUMCHDSP_MAX_HL+1 entries takes three requests,
                        // at idx_i 0, NUMCHDSP_MAX_HL and twice that; then the next pin starts at
                        // 0. An empty ch_list still takes one request before the loop moves on.
                        idx_i += CommonDef.NUMCHDSP_MAX_HL;
                        if (idx_i >= device.gpio.pin[idx_ch].ch_list.Length)
                        {
                            idx_i = 0;
                            idx_ch++;
                        }
                        state = (int)SyncDevPCState.ReqGPIOInfo;
                        Process();
                        break;
                    }
                    idx_ch = 0;
                    idx_i = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.EndSyncConfig:
                    // A config-only run ends here without the live data and the hardware presets.
                    if (init_data.mode == SyncDevPCMode.OnlySyncConfig)
                    {
                        state = (int)SyncDevPCState.EndSuccess;
                        Process();
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                #endregion

                #region Presets
                case SyncDevPCState.InitSyncData:
                    // The preset and live data loops count from zero again after the configuration
                    // states.
                    idx_pg = 0;
                    idx_ch = 0;
                    idx_i = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqPresetInfo:
                    // A null preset_info skips the loop. Otherwise one request is made per entry,
                    // with idx_i as the preset number.
                    if (device.devinfo.preset_info != null && idx_i < device.devinfo.preset_info.Length)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetPresetInfo(device.FWRevision, idx_i, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnPresetInfo:
                    if (rcvd != null && len != 0)
                    {
                        // Always parsed from module 0 over NumModIn modules, into the entry of
                        // preset idx_i by ref.
                        MsgParser.Parse_GetPresetInfo(device.FWRevision, 0, device.NumModIn, rcvd, len, ref device.devinfo.preset_info[idx_i]);
                        idx_i++;
                        state = (int)SyncDevPCState.ReqPresetInfo;
                        Process();
                        break;
                    }
                    idx_i = 0;
                    GoToNextStep();
                    break;
                #endregion

                #region Live data loop
                case SyncDevPCState.InitLoopLv_Data:
                    // The data pass covers the same lvStart to lvStop-1 range as the configuration
                    // pass.
                    idx_lv = init_data.lvStart;
                    idx_ch = 0;
                    GoToNextStep();
                    break;
                case SyncDevPCState.FirstEntryLoopLv_Data:
                    // Every index restarts for each live memory, because the input module loop and
                    // its mixer and crossover chunk loops begin from zero.
                    idx_ch = 0;
                    idx_pg = 0;
                    idx_i = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqLiveMemInfo:
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        // Asked on every firmware, with the FW type. The parsed live_info carries
                        // the bEmpty flag tested next.
                        MsgFactory.Create_GetLiveMemParams(device.FWType, DspLv, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    break;
                case SyncDevPCState.ReturnLiveMemInfo:
                    if (rcvd != null && len != 0)
                    {
                        MsgParser.Parse_GetLiveMemParams(device.FWRevision, rcvd, len, ref device.devinfo.live_info[idx_lv]);
                    }
                    // Without a reply, live_info keeps its previous contents, and their bEmpty
                    // flag decides. The jump to EndLoopLv_Data skips input and output modules,
                    // ANC, 3D audio, sources, zones and groups for this memory.
                    idx_ch = 0;
                    // An empty live memory has no data to read.
                    if (device.devinfo.live_info[idx_lv].bEmpty)
                    {
                        state = (int)SyncDevPCState.EndLoopLv_Data;
                        Process();
                        break;
                    }
                    GoToNextStep();
                    break;
                #endregion

                #region Input modules
                case SyncDevPCState.ReqInModule:
                    {
                        // One scratch record per input module collects its data and mixer map.
                        tmp_data_mixermap = new ParseInMod_TmpData(device.GetSampleRate(FSSRGet.NORMAL), device.NumPinIn);
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        // Asked once per module with no bound check of its own. The loop is run by
                        // InModule_EndLoop, which comes back here only while idx_ch is below
                        // NumModIn.
                        MsgFactory.Create_GetInModuleDataFromDSP(device.FWRevision, device.count_msg, DspLv, idx_ch, idx_ch % CommonDef.NUMCHDSP_MAX, device.FWType,
                                                                 ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), PageOf(idx_ch), timeout_ms: 5000);
                    }
                    break;
                case SyncDevPCState.ReturnInModule:
                    if (rcvd != null && len != 0)
                    {
                        var tmp = tmp_data_mixermap;
                        // NMA, ANC and firmware before HLMSG answer in the older layout.
                        if (device.FWType == FWType.NMA || device.FWType == FWType.ANC || device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange.HLMSG))
                            MsgParser.Parse_GetInModuleDataFromDSP_deprecated(device.FWRevision, device.FWType, DspLv, idx_ch, rcvd, len, ref tmp, tmp_XOinMap[idx_lv]);
                        else
                            MsgParser.Parse_GetInModuleDataFromDSP(device.FWRevision, DspLv, idx_ch, rcvd, len, ref tmp);
                        // Blocks the reply does not mark as used keep their current values and
                        // bypass on the PC. Those that are used load with wParam 0.
                        if (tmp.gain.bUse)
                        {
                            device.LoadParams(idx_lv, idx_ch, 0, tmp.gain.param, false, ApplicationTab.gainin);
                            device.SetBypass(ApplicationTab.gainin, idx_lv, idx_ch, tmp.gain.bBypass, false, false);
                        }
                        if (tmp.delay.bUse)
                        {
                            device.LoadParams(idx_lv, idx_ch, 0, tmp.delay.param, false, ApplicationTab.delayin);
                            device.SetBypass(ApplicationTab.delayin, idx_lv, idx_ch, tmp.delay.bBypass, false, false);
                        }
                        // The mute comes with the module configuration; the zone with the data.
                        device.module_input[idx_lv][idx_ch].zone_id = tmp.module_param.param.zone_id;
                        device.module_input[idx_lv][idx_ch].zone_type = tmp.module_param.param.zone_type;
                        device.SetLinkBlocks(idx_lv, idx_ch, (int)DataFlowDirection.INPUT, tmp.link_list);
                        // SetHiddenBlocks takes only the direction, not idx_lv or idx_ch.
                        device.SetHiddenBlocks((int)DataFlowDirection.INPUT, tmp.hidden_list);
                    }
                    // idx_i restarts the mixer chunk loop at input 0.
                    idx_i = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqMixerMap:
                    // From HLMSG the mixer row comes in chunks of NUMCHDSP_MAX_HL inputs from
                    // idx_i; older firmware sends it with the module data.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.HLMSG) && device.GetBlock(ApplicationTab.mixer) != null && idx_i < device.NumPinIn)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        // The false argument here and true in ReqdXoverMap are what separate the
                        // mixer row request from the crossover row request. Both go through the
                        // same factory and parser.
                        MsgFactory.Create_GetInModuleMixerXoMap(device.FWRevision, device.count_msg, DspLv, idx_ch, idx_i, false,
                                                                ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnMixerMap:
                    if (rcvd != null && len != 0)
                    {
                        MsgParser.Parse_GetInModuleMixerXoMap(device.FWRevision, device.FWType, DspLv, idx_ch, rcvd, len, ref tmp_data_mixermap, tmp_XOinMap[idx_lv]);
                        // Example: NumPinIn of NUMCHDSP_MAX_HL+1 takes two chunks, at idx_i 0 and
                        // NUMCHDSP_MAX_HL; the request state then ends the loop.
                        idx_i += CommonDef.NUMCHDSP_MAX_HL;
                        state = (int)SyncDevPCState.ReqMixerMap;
                        Process();
                        break;
                    }
                    idx_i = 0;
                    // The mixer row is loaded once, after its last chunk. When no chunk was asked,
                    // a mixer is loaded only if the record already marks it as used.
                    if (tmp_data_mixermap.mixer.bUse)
                    {
                        device.LoadParams(idx_lv, idx_ch, 0, tmp_data_mixermap.mixer.param, false, ApplicationTab.mixer);
                    }
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqdXoverMap:
                    // This input's row of the crossover input maps, in chunks from idx_i.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.HLMSG) && device.GetBlock(ApplicationTab.xover) != null && idx_i < device.GetNumModuleFromTab(ApplicationTab.xover))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        MsgFactory.Create_GetInModuleMixerXoMap(device.FWRevision, device.count_msg, DspLv, idx_ch, idx_i, true,
                                                                ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnXoverMap:
                    if (rcvd != null && len != 0)
                    {
                        // Same parser as for the mixer rows. This input's crossover assignments
                        // collect in tmp_XOinMap[idx_lv] for UpdateXOAfterSynch.
                        MsgParser.Parse_GetInModuleMixerXoMap(device.FWRevision, device.FWType, DspLv, idx_ch, rcvd, len, ref tmp_data_mixermap, tmp_XOinMap[idx_lv]);
                        idx_i += CommonDef.NUMCHDSP_MAX_HL;
                        state = (int)SyncDevPCState.ReqdXoverMap;
                        Process();
                        break;
                    }
                    // idx_i is cleared before the EQ states, which do not use it, so the next
                    // module's mixer loop starts at input 0.
                    idx_i = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqEQIn1:
                    // ReqEQParams returns false when the block is missing. The Return state then
                    // runs with no reply, and ReturnEQParams parses nothing.
                    if (ReqEQParams(ApplicationTab.eqin1, DspLv) == false)
                        GoToNextStep();
                    break;
                case SyncDevPCState.ReturnEQIn1:
                    ReturnEQParams(ApplicationTab.eqin1, rcvd, len);
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqEQIn2:
                    if (ReqEQParams(ApplicationTab.eqin2, DspLv) == false)
                        GoToNextStep();
                    break;
                case SyncDevPCState.ReturnEQIn2:
                    ReturnEQParams(ApplicationTab.eqin2, rcvd, len);
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqFIRIn:
                    if (ReqFIRFilter(ApplicationTab.firin) == false)
                        GoToNextStep();
                    break;
                case SyncDevPCState.ReturnFIRIn:
                    // Only a custom filter has taps to read; otherwise the filter is stored now.
                    if (ReturnFIRFilter(ApplicationTab.firin, rcvd, len) == false)
                    {
                        // Jumping to InModule_EndLoop skips both custom states. ReturnFIRFilter
                        // has already stored the filter if a reply came.
                        state = (int)SyncDevPCState.InModule_EndLoop;
                        Process();
                        break;
                    }
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqFIRInCustom:
                    // The device's own request helper is given the package number idx_pkg.
                    // ReturnFIRFilter reset that number to 0, and ReturnFIRCustom raises it.
                    device.DevMsg_GetFIRFIlterCustom_Req(ApplicationTab.firin, DspLv, idx_ch, idx_pkg, opcode);
                    break;
                case SyncDevPCState.ReturnFIRInCustom:
                    // The two custom states repeat until ReturnFIRCustom reports the last package;
                    // it then stores the filter and the run moves on.
                    if (ReturnFIRCustom(ApplicationTab.firin, rcvd, len))
                    {
                        state = (int)SyncDevPCState.ReqFIRInCustom;
                        Process();
                        break;
                    }
                    GoToNextStep();
                    break;

                case SyncDevPCState.InModule_EndLoop:
                    idx_ch++;
                    // Example with NumModIn 3: module 2 raises idx_ch to 3 and the loop exits.
                    // idx_j and idx_k are then cleared for the ANC path loops.
                    if (idx_ch < device.NumModIn)
                    {
                        state = (int)SyncDevPCState.ReqInModule;
                        Process();
                    }
                    else
                    {
                        idx_ch = 0;
                        idx_j = 0;
                        idx_k = 0;
                        GoToNextStep();
                    }
                    break;
                #endregion

                #region ANC and 3D audio
                case SyncDevPCState.ReqANCPath:
                    {
                        // The identified path of each error microphone (idx_j) to each speaker
                        // (idx_k), on ANC firmware only.
                        var anc = device.GetCurrentParams(idx_lv, 0, ApplicationTab.anc) as ANCChannelParams;
                        // anc is the ANC params of channel 0 in this live memory. Without ANC
                        // firmware or ANC params, all three ANC loops pass straight through.
                        // Example: numIN 2 and numOUT 3 give six requests, from (0,0) to (1,2).
                        if (device.FWType == FWType.ANC && anc != null && idx_j < anc.numIN && idx_k < anc.numOUT)
                        {
                            byte[] outmsg = null;
                            int outmsg_len = 0, outmsg_cap = 0;
                            MsgFactory.Create_GetANCIdentPath(DspLv, idx_j, idx_k, ref outmsg, ref outmsg_len, ref outmsg_cap);
                            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                              new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SyncDevPCState.ReturnANCPath:
                    if (rcvd != null && len != 0)
                    {
                        var anc = device.GetCurrentParams(idx_lv, 0, ApplicationTab.anc) as ANCChannelParams;
                        int delay = 0;
                        double noise = 0;
                        // delay and noise are outputs of the parser. delay is kept on the path and
                        // noise is dropped. The IR is parsed into the array that path already has.
                        MsgParser.Parse_GetANCIdentPath(device.FWRevision, rcvd, len, anc.pathIR[idx_j][idx_k].IR, ref delay, ref noise);
                        anc.pathIR[idx_j][idx_k].delay = delay;
                        // idx_k runs over the speakers and wraps into the next microphone. The
                        // request state stops once idx_j reaches numIN.
                        idx_k++;
                        if (idx_k >= anc.numOUT)
                        {
                            idx_k = 0;
                            idx_j++;
                        }
                        state = (int)SyncDevPCState.ReqANCPath;
                        Process();
                        break;
                    }
                    idx_j = 0;
                    idx_k = 0;
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqANCRefFilter:
                    {
                        // With feedback neutralization on, the paths of the speakers to the
                        // reference microphones are read too; they follow the error microphones
                        // in pathIR.
                        var anc = device.GetCurrentParams(idx_lv, 0, ApplicationTab.anc) as ANCChannelParams;
                        // The rows of pathIR after numIN hold the reference paths, and the bound
                        // on pathIR.Length keeps the row inside the array. Example: numIN 2 and
                        // pathIR.Length 4 read rows 2 and 3 against every speaker.
                        if (device.FWType == FWType.ANC && anc != null && anc.bFBackNeutralization && anc.numIN + idx_j < anc.pathIR.Length && idx_j < anc.numIN && idx_k < anc.numOUT)
                        {
                            byte[] outmsg = null;
                            int outmsg_len = 0, outmsg_cap = 0;
                            MsgFactory.Create_GetANCIdentPath(DspLv, anc.numIN + idx_j, idx_k, ref outmsg, ref outmsg_len, ref outmsg_cap);
                            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                              new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SyncDevPCState.ReturnANCRefFilter:
                    if (rcvd != null && len != 0)
                    {
                        var anc = device.GetCurrentParams(idx_lv, 0, ApplicationTab.anc) as ANCChannelParams;
                        int delay = 0;
                        double noise = 0;
                        MsgParser.Parse_GetANCIdentPath(device.FWRevision, rcvd, len, anc.pathIR[anc.numIN + idx_j][idx_k].IR, ref delay, ref noise);
                        anc.pathIR[anc.numIN + idx_j][idx_k].delay = delay;
                        idx_k++;
                        if (idx_k >= anc.numOUT)
                        {
                            idx_k = 0;
                            idx_j++;
                        }
                        state = (int)SyncDevPCState.ReqANCRefFilter;
                        Process();
                        break;
                    }
                    idx_j = 0;
                    idx_k = 0;
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqANCAdaptFilter:
                    {
                        // The adaptive filters are kept only while their update is locked (see
                        // ANCChannelParams.Copy), so only then are they read.
                        var anc = device.GetCurrentParams(idx_lv, 0, ApplicationTab.anc) as ANCChannelParams;
                        // Rows of adaptFilter may differ in length, so idx_k is bounded by the
                        // current row. On firmware before ANCADPTFILTER nothing is read.
                        if (device.FWType == FWType.ANC && device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.ANCADPTFILTER) && anc != null && anc.bLockUpdate
                            && idx_j < anc.adaptFilter.Length && idx_k < anc.adaptFilter[idx_j].Length)
                        {
                            byte[] outmsg = null;
                            int outmsg_len = 0, outmsg_cap = 0;
                            MsgFactory.Create_GetANCAdaptFilter(DspLv, idx_j, idx_k, ref outmsg, ref outmsg_len, ref outmsg_cap);
                            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                              new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SyncDevPCState.ReturnANCAdaptFilter:
                    if (rcvd != null && len != 0)
                    {
                        var anc = device.GetCurrentParams(idx_lv, 0, ApplicationTab.anc) as ANCChannelParams;
                        int mic = idx_j, spk = idx_k;
                        // A new array FIRlen long replaces the old one before parsing, so the
                        // filter always has the current length. mic and spk are copies, so the
                        // parser cannot move idx_j or idx_k.
                        anc.adaptFilter[idx_j][idx_k] = new double[anc.FIRlen];
                        MsgParser.Parse_GetANCAdaptFilter(rcvd, len, ref mic, ref spk, anc.adaptFilter[idx_j][idx_k]);
                        idx_k++;
                        if (idx_k >= anc.adaptFilter[idx_j].Length)
                        {
                            idx_k = 0;
                            idx_j++;
                        }
                        state = (int)SyncDevPCState.ReqANCAdaptFilter;
                        Process();
                        break;
                    }
                    idx_j = 0;
                    idx_k = 0;
                    // idx_ch restarts at 0 for the 3D audio loop over the input modules.
                    idx_ch = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqAudio3DParams:
                    // The 3D audio settings of each input module come with its external-change
                    // data, on 3D audio firmware only.
                    if (device.FWType == FWType.Audio3D && device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.AUDIO3D_3RDPART)
                        && device.GetBlock(ApplicationTab.audio3D) != null && idx_ch < device.NumModIn)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        // Here the page goes inside the message as idx_ch / NUMCHDSP_MAX, and no
                        // page argument is passed to EnqueueMsg.
                        MsgFactory.Create_GetInModuleExternalChange(device.FWRevision, device.count_msg, idx_ch / CommonDef.NUMCHDSP_MAX, idx_ch,
                                                                    ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnAudio3DParams:
                    if (rcvd != null && len != 0)
                    {
                        // A scratch record and a throwaway mixer map take the parse; only the 3D
                        // audio block is kept from them.
                        var tmp = new ParseInMod_TmpData(device.GetSampleRate(FSSRGet.NORMAL), device.NumPinIn);
                        MsgParser.Parse_GetInModuleExternalChange(device.FWRevision, device.FWType, rcvd, len, ref tmp, new MixerMap(device.NumModIn));
                        if (tmp.audio3D.bUse)
                        {
                            device.LoadParams(idx_lv, idx_ch, 0, tmp.audio3D.param, false, ApplicationTab.audio3D);
                            device.SetBypass(ApplicationTab.audio3D, idx_lv, idx_ch, tmp.audio3D.bBypass, false, false);
                        }
                        idx_ch++;
                        state = (int)SyncDevPCState.ReqAudio3DParams;
                        Process();
                        break;
                    }
                    idx_ch = 0;
                    GoToNextStep();
                    break;
                #endregion

                #region Output modules
                case SyncDevPCState.ReqOutModule:
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        // OutModule_EndLoop brings each next module back here; the loop started at
                        // idx_ch 0, reset by ReturnAudio3DParams.
                        MsgFactory.Create_GetOutModuleDataFromDSP(device.FWRevision, device.count_msg, DspLv, idx_ch, idx_ch % CommonDef.NUMCHDSP_MAX, device.FWType,
                                                                  ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), PageOf(idx_ch), timeout_ms: 5000);
                    }
                    break;
                case SyncDevPCState.ReturnOutModule:
                    if (rcvd != null && len != 0)
                    {
                        // The crossover band feeding this output and its bypass go to the scratch
                        // buffers that UpdateXOAfterSynch loads.
                        var tmp = new ParseOutMod_TmpData(device.GetSampleRate(FSSRGet.NORMAL));
                        // The crossover band feeding this output and its bypass are parsed by ref
                        // straight into tmp_DSPxo and tmp_XObypass.
                        if (device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange.HLMSG))
                            MsgParser.Parse_GetOutModuleDataFromDSP_deprecated(device.FWRevision, device.FWType, DspLv, idx_ch, rcvd, len, ref tmp, ref tmp_DSPxo[idx_lv][idx_ch], ref tmp_XObypass[idx_lv][idx_ch]);
                        else
                            MsgParser.Parse_GetOutModuleDataFromDSP(device.FWRevision, device.FWType, DspLv, idx_ch, rcvd, len, ref tmp, ref tmp_DSPxo[idx_lv][idx_ch], ref tmp_XObypass[idx_lv][idx_ch]);
                        // Each block is stored only when the reply marks it as used. Gain, delay,
                        // phase and dynamic EQ pass wParam 0; compressor, limiter and multiband
                        // limiter pass -1, the same value StoreFIR passes.
                        LoadOutBlock(ApplicationTab.gainout, tmp.gain.bUse, tmp.gain.bBypass, 0, tmp.gain.param);
                        LoadOutBlock(ApplicationTab.delayout, tmp.delay.bUse, tmp.delay.bBypass, 0, tmp.delay.param);
                        LoadOutBlock(ApplicationTab.phaseinv, tmp.phase.bUse, tmp.phase.bBypass, 0, tmp.phase.param);
                        LoadOutBlock(ApplicationTab.compressor, tmp.compressor.bUse, tmp.compressor.bBypass, -1, tmp.compressor.param);
                        LoadOutBlock(ApplicationTab.limiter, tmp.limiter.bUse, tmp.limiter.bBypass, -1, tmp.limiter.param);
                        LoadOutBlock(ApplicationTab.multilim, tmp.multilim.bUse, tmp.multilim.bBypass, -1, tmp.multilim.param);
                        LoadOutBlock(ApplicationTab.eqdyn, tmp.eqdyn.bUse, tmp.eqdyn.bBypass, 0, tmp.eqdyn.param);
                        // As for the inputs, the mute came with the module configuration.
                        device.module_output[idx_lv][idx_ch].zone_id = tmp.module_param.param.zone_id;
                        device.module_output[idx_lv][idx_ch].zone_type = tmp.module_param.param.zone_type;
                        device.module_output[idx_lv][idx_ch].zone_xotype = tmp.module_param.param.zone_xotype;
                        device.SetLinkBlocks(idx_lv, idx_ch, (int)DataFlowDirection.OUTPUT, tmp.link_list);
                        device.SetHiddenBlocks((int)DataFlowDirection.OUTPUT, tmp.hidden_list);
                    }
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqPerceptBlock:
                    // Needs PERCEPTBLOCK firmware and params of type PerceptChannelParams on this
                    // output. The is test also rejects null.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCK) && device.GetCurrentParams(idx_lv, idx_ch, ApplicationTab.percept) is PerceptChannelParams)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetPerceptBlockParams(DspLv, idx_ch, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        // No perceptual block: its EQ and FIR are not read either.
                        state = (int)SyncDevPCState.ReqEQOut1;
                        Process();
                    }
                    break;
                case SyncDevPCState.ReturnPerceptBlock:
                    if (rcvd != null && len != 0)
                    {
                        var percept = device.GetCurrentParams(idx_lv, idx_ch, ApplicationTab.percept) as PerceptChannelParams;
                        var bypass = false;
                        // percept is parsed in place by ref; only the bypass is applied
                        // separately.
                        MsgParser.Parse_GetPerceptBlockParams(device.FWRevision, DspLv, idx_ch, rcvd, len, ref percept, ref bypass);
                        device.SetBypass(ApplicationTab.percept, idx_lv, idx_ch, bypass, false, false);
                    }
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqPerceptEQ:
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        // Reached only after ReqPerceptBlock sent its request, so this output has
                        // perceptual params. The EQ is asked under the percept tab.
                        MsgFactory.Create_GetEQParams(device.FWRevision, device.count_msg, ApplicationTab.percept, DspLv, idx_ch,
                                                      ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    break;
                case SyncDevPCState.ReturnPerceptEQ:
                    if (rcvd != null && len != 0)
                    {
                        var percept = device.GetCurrentParams(idx_lv, idx_ch, ApplicationTab.percept) as PerceptChannelParams;
                        var bypass = false;
                        MsgParser.Parse_GetEQParamsCustom(device.FWRevision, ApplicationTab.percept, DspLv, idx_ch, rcvd, len, ref percept, ref bypass);
                    }
                    // idx_pkg and a fresh FIR record at the device sample rate prepare the package
                    // loop of ReqPerceptFIR, so no taps from an earlier output remain.
                    idx_pkg = 0;
                    tmp_parampercept = new FIRChannelParams(idx_ch, device.GetSampleRate(FSSRGet.Device));
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqPerceptFIR:
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.PERCEPTBLOCKwFIR))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        // The channel within its page and the page both go inside this message.
                        // EnqueueMsg gets the wMsgID payload, -1 for its page, and a 10000 ms
                        // timeout, all passed by position.
                        MsgFactory.Create_GetFIRFIlterCustom_HL(device.FWRevision, device.count_msg, true, 1, DspLv, idx_ch % CommonDef.NUMCHDSP_MAX, idx_ch / CommonDef.NUMCHDSP_MAX, idx_pkg,
                                                                ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.wMsgID, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.Default, 10000);
                    }
                    else
                    {
                        // On firmware before PERCEPTBLOCKwFIR, ReturnPerceptFIR runs with no reply
                        // and the perceptual FIR keeps its values.
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnPerceptFIR:
                    if (rcvd != null && len != 0)
                    {
                        FIRChannelParams none = null;
                        var iPkg = 0;
                        // The two FIR targets not used here are passed as null refs; iPkg receives
                        // the package index from the reply.
                        MsgParser.Parse_GetFIRFilterCustom(device.FWRevision, idx_ch % CommonDef.NUMCHDSP_MAX, device.GetSampleRate(FSSRGet.Device), rcvd, len, ref iPkg,
                                                           ref none, ref none, ref tmp_parampercept, renmerel.lang.GetLabel(LabelID.Perception_CustomFIRLoaded));
                        // A package index of 0 or more asks for the next package.
                        if (iPkg >= 0 && tmp_parampercept.custom.len > 0)
                        {
                            idx_pkg++;
                            state = (int)SyncDevPCState.ReqPerceptFIR;
                            Process();
                            break;
                        }
                        // Once the packages end, only the length and the loaded taps of the custom
                        // filter are copied to the perceptual block.
                        var percept = device.GetCurrentParams(idx_lv, idx_ch, ApplicationTab.percept) as PerceptChannelParams;
                        percept.len_fir = tmp_parampercept.custom.len;
                        percept.taps_fir = tmp_parampercept.custom.taps_loaded;
                    }
                    // idx_pkg is cleared whether the loop ended or no reply came.
                    idx_pkg = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqEQOut1:
                    // As on the inputs, a missing block leaves the Return state with nothing to
                    // parse.
                    if (ReqEQParams(ApplicationTab.eqout1, DspLv) == false)
                        GoToNextStep();
                    break;
                case SyncDevPCState.ReturnEQOut1:
                    ReturnEQParams(ApplicationTab.eqout1, rcvd, len);
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqEQOut2:
                    if (ReqEQParams(ApplicationTab.eqout2, DspLv) == false)
                        GoToNextStep();
                    break;
                case SyncDevPCState.ReturnEQOut2:
                    ReturnEQParams(ApplicationTab.eqout2, rcvd, len);
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqFIROut:
                    if (ReqFIRFilter(ApplicationTab.firout) == false)
                        GoToNextStep();
                    break;
                case SyncDevPCState.ReturnFIROut:
                    // A false result jumps past ReqFIROutCustom and ReturnFIROutCustom to
                    // SendFIRProtection, the filter having been stored already.
                    if (ReturnFIRFilter(ApplicationTab.firout, rcvd, len) == false)
                    {
                        state = (int)SyncDevPCState.SendFIRProtection;
                        Process();
                        break;
                    }
                    GoToNextStep();
                    break;
                case SyncDevPCState.ReqFIROutCustom:
                    device.DevMsg_GetFIRFIlterCustom_Req(ApplicationTab.firout, DspLv, idx_ch, idx_pkg, opcode);
                    break;
                case SyncDevPCState.ReturnFIROutCustom:
                    if (ReturnFIRCustom(ApplicationTab.firout, rcvd, len))
                    {
                        state = (int)SyncDevPCState.ReqFIROutCustom;
                        Process();
                        break;
                    }
                    GoToNextStep();
                    break;
                case SyncDevPCState.SendFIRProtection:
                    // The output FIR is kept as read; reading sends nothing back to the device.
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqSpeakerBlockParams:
                    // Needs SPEAKERBLOCK firmware and speaker params on this output. Otherwise
                    // ReturnSpeakerBlockParams runs with no reply.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.SPEAKERBLOCK) && device.GetCurrentParams(idx_lv, idx_ch, ApplicationTab.speaker) is SpeakerBlockChannelParams)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetSpeakerBlockParams(DspLv, idx_ch, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnSpeakerBlockParams:
                    if (rcvd != null && len != 0)
                    {
                        // Parsed straight into the speaker params of this output in this live
                        // memory.
                        MsgParser.Parse_GetSpeakerBlockParams(device.FWRevision, rcvd, len, device.GetCurrentParams(idx_lv, idx_ch, ApplicationTab.speaker) as SpeakerBlockChannelParams);
                    }
                    GoToNextStep();
                    break;
                case SyncDevPCState.EnableAdminSpeakerBlock:
                    // In admin mode the speaker block read from the device is shown.
                    if (renmerel.admin.IsManAdminON && device.GetCurrentParams(idx_lv, idx_ch, ApplicationTab.speaker) is SpeakerBlockChannelParams)
                        device.SetHiddenBlocks(ApplicationTab.speaker, false);
                    GoToNextStep();
                    break;

                case SyncDevPCState.OutModule_EndLoop:
                    idx_ch++;
                    // Example with NumModOut 4: module 3 raises idx_ch to 4 and the loop ends,
                    // with idx_ch reset for the sources states.
                    if (idx_ch < device.NumModOut)
                    {
                        state = (int)SyncDevPCState.ReqOutModule;
                        Process();
                    }
                    else
                    {
                        idx_ch = 0;
                        GoToNextStep();
                    }
                    break;

                case SyncDevPCState.UpdateXOAfterSynch:
                    // The crossover parameters, maps and bypass collected above are loaded into
                    // the crossover block of this live memory.
                    if (device.GetBlock(ApplicationTab.xover) != null)
                        device.UpdateDataAfterSynch(idx_lv, tmp_DSPxo, tmp_XOinMap, tmp_XObypass);
                    GoToNextStep();
                    break;
                #endregion

                #region Sources, zones and groups
                case SyncDevPCState.ReqSourcesInfo:
                    // The device reports sources from SOURCESnMORE on; on older firmware the
                    // sources stay as they are.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.SOURCESnMORE))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetSourcesSettings(device.FWRevision, DspLv, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnSourcesInfo:
                    if (rcvd != null && len != 0)
                    {
                        // Each flagged source is kept with its label; the ones the PC lacks are
                        // created, and End sends them.
                        var flag = new bool[device.NumPinIn];
                        var label = new string[device.NumPinIn];
                        MsgParser.Parse_GetSourcesSettings(rcvd, len, flag, label);
                        for (int i = 0; i < flag.Length; i++)
                        {
                            // Pins the device does not flag are skipped, so their sources on the
                            // PC are left untouched.
                            if (!flag[i])
                                continue;
                            var src = device.sources.GetParams(idx_lv, i);
                            if (src == null)
                            {
                                device.sources.CreateNewSource(idx_lv, true, i, label[i]);
                                // src_tocreate holds each pin once, even when several live
                                // memories create the same source.
                                if (!src_tocreate.Contains(i))
                                    src_tocreate.Add(i);
                            }
                            else
                            {
                                src.label = label[i];
                            }
                        }
                    }
                    // tmp_zone_list_count resets even on firmware without sources, because the
                    // zone list loop starts from it.
                    tmp_zone_list_count = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqZoneList:
                    // The zone IDs come in chunks of NUMCHDSP_MAX_HL from tmp_zone_list_count.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.MATRIX_MOD) && tmp_zone_list_count < tmp_zone_list.Length)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        // tmp_zone_list_count is the first slot of the chunk. One request is made
                        // per NUMCHDSP_MAX_HL slots until the list length is reached.
                        MsgFactory.Create_GetZoneList(device.FWRevision, device.count_msg, tmp_zone_list_count, DspLv, ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnZoneList:
                    if (rcvd != null && len != 0)
                    {
                        // The list is cleared at the first chunk, so IDs from an earlier live
                        // memory do not remain in slots this reply leaves unfilled.
                        if (tmp_zone_list_count == 0)
                            Array.Clear(tmp_zone_list, 0, tmp_zone_list.Length);
                        MsgParser.Parse_GetZoneList(device.FWRevision, rcvd, len, tmp_zone_list);
                        tmp_zone_list_count += CommonDef.NUMCHDSP_MAX_HL;
                        state = (int)SyncDevPCState.ReqZoneList;
                        Process();
                        break;
                    }
                    // Zones are read again from the device: the ones kept for this live memory
                    // are dropped (without touching the modules just read).
                    tmp_zone_list_len = 0;
                    // Zones are dropped only when a list was actually read. Before MATRIX_MOD the
                    // count stays 0 and the kept zones remain. Example: a list of 5, 0, 7 and
                    // uint.MaxValue gives tmp_zone_list_len 2.
                    if (tmp_zone_list_count > 0)
                    {
                        foreach (var id in tmp_zone_list)
                        {
                            if (id != 0 && id != uint.MaxValue)
                                tmp_zone_list_len++;
                        }
                        device.zones.RemoveAllZones(idx_lv);
                    }
                    idx_i = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqZoneParam:
                    // 0 and uint.MaxValue mark free slots of the list.
                    while (idx_i < tmp_zone_list.Length && (tmp_zone_list[idx_i] == 0 || tmp_zone_list[idx_i] == uint.MaxValue))
                        idx_i++;
                    // A tmp_zone_list_len of 0 ends the loop at once. Otherwise idx_i now points
                    // at the next used slot, and that slot's ID is asked.
                    if (tmp_zone_list_len > 0 && idx_i < tmp_zone_list.Length)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        MsgFactory.Create_GetZoneParam(device.FWRevision, device.count_msg, tmp_zone_list[idx_i], DspLv, 0, ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnZoneParam:
                    if (rcvd != null && len != 0)
                    {
                        // A reply without the valid flag leaves the zone out.
                        var zone = new ZoneParams(idx_lv, device.zones.GetNumZoneInLive(idx_lv), tmp_zone_list[idx_i]);
                        if (MsgParser.Parse_GetZoneParam(device.FWRevision, rcvd, len, ref zone) == ErrorLog.Success)
                            device.zones.ZonesList.Add(zone);
                        // idx_i advances even when the zone is left out, so a bad reply does not
                        // stall the loop.
                        idx_i++;
                        state = (int)SyncDevPCState.ReqZoneParam;
                        Process();
                        break;
                    }
                    idx_i = 0;
                    GoToNextStep();
                    break;

                case SyncDevPCState.ReqZoneParam_oldDevice:
                    // Before SOURCEPARAMS_onZONE the zone replies carry no source selection; it
                    // is read for all zones of the live memory at once.
                    if (device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.MATRIX_MOD)
                        && device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange.SOURCEPARAMS_onZONE) && tmp_zone_list_len > 0)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        MsgFactory.Create_GetSelSources(device.FWRevision, device.count_msg, DspLv, 0, 0, ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnZoneParam_oldDevice:
                    if (rcvd != null && len != 0)
                    {
                        // The selected sources are written into the zones of idx_lv that were just
                        // read.
                        MsgParserExt.Parse_GetSelSources(device.FWRevision, idx_lv, rcvd, len, device.zones);
                    }
                    GoToNextStep();
                    break;

                case SyncDevPCState.InitGroupParamsLoop:
                    {
                        // The groups the input modules of this live memory belong to, once each.
                        var ids = new List<int>();
                        // Example: IDs {3, -1} for module 0 and {3, 5} for module 1 give group_IDs
                        // [3, 5]. Negative IDs and repeats are skipped.
                        for (int ch = 0; ch < device.NumModIn; ch++)
                        {
                            foreach (var id in tmp_IDs[idx_lv][ch])
                            {
                                if (id >= 0 && !ids.Contains(id))
                                    ids.Add(id);
                            }
                        }
                        group_IDs = ids.ToArray();
                        idx_i = 0;
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReqGroupData:
                    // An empty list jumps to EndGroupParamsLoop. Its idx_i++ gives 1, which is not
                    // below 0, so the loop ends at once.
                    if (idx_i < group_IDs.Length)
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        MsgFactory.Create_GetGroupDataFromDSP(device.FWRevision, DspLv, group_IDs[idx_i], ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        state = (int)SyncDevPCState.EndGroupParamsLoop;
                        Process();
                    }
                    break;
                case SyncDevPCState.ReturnGroupData:
                    if (rcvd != null && len != 0)
                    {
                        // The group's settings of this live memory, for a group the program knows.
                        var group = renmerel.GroupsList.Find(g => g.ID == group_IDs[idx_i]);
                        var param = new GroupPresetParams();
                        // A failed parse or an unknown ID stores nothing, and the loop goes on to
                        // the next group.
                        if (MsgParser.Parse_GetGroupDataFromDSP(device.FWRevision, rcvd, len, ref param) == ErrorLog.Success && group != null)
                            group.CopyFrom(idx_lv, param);
                    }
                    GoToNextStep();
                    break;
                // Reading sends no group data back; this state only passes on toward the loop end.
                case SyncDevPCState.SendGroupData:
                    GoToNextStep();
                    break;
                case SyncDevPCState.EndGroupParamsLoop:
                    idx_i++;
                    // Example with group_IDs [3, 5]: idx_i goes 0, then 1, and 2 ends the loop.
                    if (idx_i < group_IDs.Length)
                    {
                        state = (int)SyncDevPCState.ReqGroupData;
                        Process();
                    }
                    else
                    {
                        idx_i = 0;
                        GoToNextStep();
                    }
                    break;

                case SyncDevPCState.EndLoopLv_Data:
                    idx_lv++;
                    // The bound is exclusive, as in the config loop. Unlike that loop, idx_lv is
                    // not set back to lvStart here.
                    if (idx_lv < init_data.lvStop)
                    {
                        state = (int)SyncDevPCState.FirstEntryLoopLv_Data;
                        Process();
                    }
                    else
                    {
                        idx_ch = 0;
                        GoToNextStep();
                    }
                    break;
                #endregion

                #region Events
                case SyncDevPCState.ReqLastEvents:
                    // The device's latest events are read only to show them in the event view.
                    if (init_data.bShowInEventView && device.FWRevision >= (ulong)CommonDef.GetFWRevChange(RevChange.LOGDEVICEEVENT))
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        // A single request from entry 0; the events are not read in a loop.
                        MsgFactory.Create_GetLogEntry(0, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SyncDevPCState.ReturnLastEvents:
                    if (rcvd != null && len != 0)
                    {
                        // Twelve entries are prepared for the parser to fill. The first invalid
                        // entry ends the list, and any after it are not logged.
                        var entries = new DevLogEntryInfo[12];
                        for (int i = 0; i < entries.Length; i++)
                            entries[i] = new DevLogEntryInfo();
                        MsgParser.Parse_GetLogEntry(rcvd, len, entries);
                        foreach (var entry in entries)
                        {
                            if (!entry.bValid)
                                break;
                            // Each event is logged as a device event under the device's serial
                            // number, with the entry's data.
                            renmerel.logman.Log((uint)DevLogOpcode.LOGTYPE_DEVICEEVENT, (int)device.SN, 0, 255, 0, null, 0, null, null, entry.data);
                        }
                    }
                    GoToNextStep();
                    break;
                #endregion

                #region Hardware presets
                case SyncDevPCState.HWPreset_FirstEntry:
                    // Hardware presets are read as StateMachine_SyncPcDev writes them: through the
                    // extra live memory slot NumLiveMem, one preset position at a time.
                    if (device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange.HWPRESET) || device.devinfo.fwInfo.bLiveDataPreset == false || device.extHWctr.IsValid == false)
                    {
                        // The skip goes straight to HWPreset_LastEntry, so the user's live memory
                        // is not selected again. The conditions are firmware before HWPRESET, live
                        // data presets turned off, or an invalid extHWctr.
                        state = (int)SyncDevPCState.HWPreset_LastEntry;
                        Process();
                    }
                    else
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        // idx_lv at NumLiveMem makes BlockLv pass the slot through unchanged, and
                        // sends the EQ and FIR helpers to store into presets instead of live
                        // memories.
                        idx_lv = device.NumLiveMem;
                        byte[] buf_memory = null;
                        int off_memory = 0, len_memory = 0;
                        // The slot is selected on the device in the same way as a live memory, and
                        // the reply continues the run at the next state.
                        CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, idx_lv, out buf_memory, ref off_memory, ref len_memory);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, buf_memory, off_memory, len_memory, device.ID,
                                          new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    break;

                case SyncDevPCState.HWPreset_FIRIn_InitLoop:
                    // HWPreset_InitLoop returning false means no preset position is left for this
                    // tab; the indexes reset and the next tab starts. The tabs run in this order:
                    // input FIR, input EQ 1, output EQ 1, output delay, input gain, crossover.
                    if (HWPreset_InitLoop(ApplicationTab.firin) == false)
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_EQIn1_InitLoop;
                        Process();
                    }
                    break;
                case SyncDevPCState.HWPreset_ReqFIRIn:
                    if (ReqFIRFilter(ApplicationTab.firin) == false)
                        GoToNextStep();
                    break;
                case SyncDevPCState.HWPreset_ReturnFIRIn:
                    if (ReturnFIRFilter(ApplicationTab.firin, rcvd, len) == false)
                    {
                        // The custom return state is entered with no reply. Its rcvd check then
                        // skips ReturnFIRCustom, so the filter is not stored twice, and control
                        // goes straight to the index update.
                        state = (int)SyncDevPCState.HWPreset_ReturnFIRInCustom;
                        Process();
                        break;
                    }
                    GoToNextStep();
                    break;
                case SyncDevPCState.HWPreset_ReqFIRInCustom:
                    // The preset slot idx_lv is passed directly here, instead of DspLv.
                    device.DevMsg_GetFIRFIlterCustom_Req(ApplicationTab.firin, idx_lv, idx_ch, idx_pkg, opcode);
                    break;
                case SyncDevPCState.HWPreset_ReturnFIRInCustom:
                    if (rcvd != null && ReturnFIRCustom(ApplicationTab.firin, rcvd, len))
                    {
                        state = (int)SyncDevPCState.HWPreset_ReqFIRInCustom;
                        Process();
                        break;
                    }
                    // True means another position or channel remains for this tab, so its InitLoop
                    // state runs again. Either way Process is called at once, since no message is
                    // pending.
                    if (HWPreset_UpdateIndex(ApplicationTab.firin) == true)
                    {
                        state = (int)SyncDevPCState.HWPreset_FIRIn_InitLoop;
                    }
                    else
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_EQIn1_InitLoop;
                    }
                    Process();
                    break;

                case SyncDevPCState.HWPreset_EQIn1_InitLoop:
                    if (HWPreset_InitLoop(ApplicationTab.eqin1) == false)
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_EQOut_InitLoop;
                        Process();
                    }
                    break;
                case SyncDevPCState.HWPreset_ReqEQIn1:
                    // The EQ is asked on the preset slot. With no block, the Return state runs
                    // with no reply.
                    if (ReqEQParams(ApplicationTab.eqin1, idx_lv) == false)
                        GoToNextStep();
                    break;
                case SyncDevPCState.HWPreset_ReturnEQIn1:
                    // idx_lv sits at the slot, so ReturnEQParams stores into the preset. The index
                    // update runs with or without a reply.
                    ReturnEQParams(ApplicationTab.eqin1, rcvd, len);
                    if (HWPreset_UpdateIndex(ApplicationTab.eqin1) == true)
                    {
                        state = (int)SyncDevPCState.HWPreset_EQIn1_InitLoop;
                    }
                    else
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_EQOut_InitLoop;
                    }
                    Process();
                    break;

                case SyncDevPCState.HWPreset_EQOut_InitLoop:
                    // Only the first output EQ is read for presets; eqin2 and eqout2 have no
                    // preset loop here.
                    if (HWPreset_InitLoop(ApplicationTab.eqout1) == false)
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_DelayOut_InitLoop;
                        Process();
                    }
                    break;
                case SyncDevPCState.HWPreset_ReqEQOut:
                    if (ReqEQParams(ApplicationTab.eqout1, idx_lv) == false)
                        GoToNextStep();
                    break;
                case SyncDevPCState.HWPreset_ReturnEQOut:
                    ReturnEQParams(ApplicationTab.eqout1, rcvd, len);
                    if (HWPreset_UpdateIndex(ApplicationTab.eqout1) == true)
                    {
                        state = (int)SyncDevPCState.HWPreset_EQOut_InitLoop;
                    }
                    else
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_DelayOut_InitLoop;
                    }
                    Process();
                    break;

                case SyncDevPCState.HWPreset_DelayOut_InitLoop:
                    if (HWPreset_InitLoop(ApplicationTab.delayout) == false)
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_GainIn_InitLoop;
                        Process();
                    }
                    break;
                case SyncDevPCState.HWPreset_ReqDelayOut:
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        // The whole output module data is asked on the preset slot, and only its
                        // delay is kept.
                        MsgFactory.Create_GetOutModuleDataFromDSP(device.FWRevision, device.count_msg, idx_lv, idx_ch, idx_ch % CommonDef.NUMCHDSP_MAX, device.FWType,
                                                                  ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), PageOf(idx_ch), timeout_ms: 5000);
                    }
                    break;
                case SyncDevPCState.HWPreset_ReturnDelayOut:
                    if (rcvd != null && len != 0)
                    {
                        var tmp = new ParseOutMod_TmpData(device.GetSampleRate(FSSRGet.NORMAL));
                        // xo and xo_bypass take the crossover part of the reply and are then
                        // dropped.
                        var xo = new XOVERBandParams();
                        var xo_bypass = false;
                        if (device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange.HLMSG))
                            MsgParser.Parse_GetOutModuleDataFromDSP_deprecated(device.FWRevision, device.FWType, idx_lv, idx_ch, rcvd, len, ref tmp, ref xo, ref xo_bypass);
                        else
                            MsgParser.Parse_GetOutModuleDataFromDSP(device.FWRevision, device.FWType, idx_lv, idx_ch, rcvd, len, ref tmp, ref xo, ref xo_bypass);
                        // The delay is stored with wParam 0 at the selected preset position.
                        LoadHWPreset(ApplicationTab.delayout, 0, tmp.delay.param);
                    }
                    if (HWPreset_UpdateIndex(ApplicationTab.delayout) == true)
                    {
                        state = (int)SyncDevPCState.HWPreset_DelayOut_InitLoop;
                    }
                    else
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_GainIn_InitLoop;
                    }
                    Process();
                    break;

                case SyncDevPCState.HWPreset_GainIn_InitLoop:
                    if (HWPreset_InitLoop(ApplicationTab.gainin) == false)
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_Xover_InitLoop;
                        Process();
                    }
                    break;
                case SyncDevPCState.HWPreset_ReqGainIn:
                    {
                        // A fresh record for this input's data in the preset slot; only the gain
                        // is kept from it.
                        tmp_data_mixermap = new ParseInMod_TmpData(device.GetSampleRate(FSSRGet.NORMAL), device.NumPinIn);
                        byte[] outmsg = null;
                        int outmsg_len = 0, outmsg_cap = 0;
                        var payload = PayloadVerMan.Standard;
                        MsgFactory.Create_GetInModuleDataFromDSP(device.FWRevision, device.count_msg, idx_lv, idx_ch, idx_ch % CommonDef.NUMCHDSP_MAX, device.FWType,
                                                                 ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                        renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), PageOf(idx_ch), timeout_ms: 5000);
                    }
                    break;
                case SyncDevPCState.HWPreset_ReturnGainIn:
                    if (rcvd != null && len != 0)
                    {
                        var tmp = tmp_data_mixermap;
                        if (device.FWType == FWType.NMA || device.FWType == FWType.ANC || device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange.HLMSG))
                            MsgParser.Parse_GetInModuleDataFromDSP_deprecated(device.FWRevision, device.FWType, idx_lv, idx_ch, rcvd, len, ref tmp, new MixerMap[0]);
                        else
                            MsgParser.Parse_GetInModuleDataFromDSP(device.FWRevision, idx_lv, idx_ch, rcvd, len, ref tmp);
                        LoadHWPreset(ApplicationTab.gainin, 0, tmp.gain.param);
                    }
                    if (HWPreset_UpdateIndex(ApplicationTab.gainin) == true)
                    {
                        state = (int)SyncDevPCState.HWPreset_GainIn_InitLoop;
                    }
                    else
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_Xover_InitLoop;
                    }
                    Process();
                    break;

                case SyncDevPCState.HWPreset_Xover_InitLoop:
                    // idx_k restarts at band 0 for each preset position of the crossover.
                    idx_k = 0;
                    if (HWPreset_InitLoop(ApplicationTab.xover) == false)
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        state = (int)SyncDevPCState.HWPreset_EndLoop;
                        Process();
                    }
                    break;
                case SyncDevPCState.HWPreset_ReqXover:
                    {
                        // Each band (idx_k) of the crossover channel is read from the output
                        // module it feeds; the first unused band ends the channel.
                        var out_map = device.GetXoOutMap(renmerel.CurrLiveMem, idx_ch);
                        var out_ch = (out_map != null && idx_k < out_map.band_outch.Length) ? out_map.band_outch[idx_k] : -1;
                        if (out_ch >= 0)
                        {
                            byte[] outmsg = null;
                            int outmsg_len = 0, outmsg_cap = 0;
                            var payload = PayloadVerMan.Standard;
                            // The output module out_ch is asked on the preset slot, with its page
                            // from PageOf(out_ch).
                            MsgFactory.Create_GetOutModuleDataFromDSP(device.FWRevision, device.count_msg, idx_lv, out_ch, out_ch % CommonDef.NUMCHDSP_MAX, device.FWType,
                                                                      ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
                            renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                                              new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), PageOf(out_ch), timeout_ms: 5000);
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SyncDevPCState.HWPreset_ReturnXover:
                    if (rcvd != null && len != 0)
                    {
                        // out_ch is looked up again from the same map the request used, so reply
                        // and request refer to the same output.
                        var out_ch = device.GetXoOutMap(renmerel.CurrLiveMem, idx_ch).band_outch[idx_k];
                        var tmp = new ParseOutMod_TmpData(device.GetSampleRate(FSSRGet.NORMAL));
                        var xo = new XOVERBandParams();
                        var xo_bypass = false;
                        if (device.FWRevision < (ulong)CommonDef.GetFWRevChange(RevChange.HLMSG))
                            MsgParser.Parse_GetOutModuleDataFromDSP_deprecated(device.FWRevision, device.FWType, idx_lv, out_ch, rcvd, len, ref tmp, ref xo, ref xo_bypass);
                        else
                            MsgParser.Parse_GetOutModuleDataFromDSP(device.FWRevision, device.FWType, idx_lv, out_ch, rcvd, len, ref tmp, ref xo, ref xo_bypass);
                        // The band goes into this crossover channel's preset at hwpreset_curr_sel,
                        // along with the OUT sample rate.
                        var preset = device.GetCurrentHWPreset(idx_ch, hwpreset_curr_sel, ApplicationTab.xover) as XOVERChannelParams;
                        if (preset != null)
                            preset.bands[idx_k].Copy(xo, device.GetSampleRate(FSSRGet.OUT));
                        idx_k++;
                        state = (int)SyncDevPCState.HWPreset_ReqXover;
                        Process();
                        break;
                    }
                    // No reply means ReqXover found no further band, and the run moves on to the
                    // crossover loop end.
                    GoToNextStep();
                    break;
                case SyncDevPCState.HWPreset_Xover_EndLoop:
                    idx_k = 0;
                    // If positions remain, the crossover InitLoop runs again; otherwise the preset
                    // pass ends.
                    if (HWPreset_UpdateIndex(ApplicationTab.xover) == true)
                    {
                        state = (int)SyncDevPCState.HWPreset_Xover_InitLoop;
                        Process();
                    }
                    else
                    {
                        idx_ch = 0;
                        idx_i = 0;
                        GoToNextStep();
                    }
                    break;

                case SyncDevPCState.HWPreset_EndLoop:
                    {
                        // The user's current live memory is selected again.
                        byte[] buf_memory = null;
                        int off_memory = 0, len_memory = 0;
                        // The reply to this selection moves the run on to HWPreset_LastEntry.
                        CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, renmerel.CurrLiveMem, out buf_memory, ref off_memory, ref len_memory);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, buf_memory, off_memory, len_memory, device.ID,
                                          new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                    }
                    break;
                case SyncDevPCState.HWPreset_LastEntry:
                    GoToNextStep();
                    break;
                #endregion

                case SyncDevPCState.Percept_SetSampleRate:
                    // The perceptual filters read above follow the device's sample rate.
                    var percept_block = device.GetBlock(ApplicationTab.percept);
                    // Only when the firmware has a perceptual block; the block is given the device
                    // sample rate.
                    if (percept_block != null)
                        percept_block.OnSampleRateChange(device.GetSampleRate(FSSRGet.Device));
                    GoToNextStep();
                    break;

                case SyncDevPCState.EndSuccess:
                    // The states before this one lead here whether or not some of their requests
                    // were skipped, so the run ends with success.
                    End(ErrorLog.Success);
                    break;
            }
        }

        #region Block requests
        /// <summary>
        /// Asks for the EQ of channel idx_ch of the tab on live memory lv. It returns false, having
        /// sent nothing, when the firmware has no such block.
        /// </summary>
        private bool ReqEQParams(ApplicationTab tab, int lv)
        {
            // Nothing is queued without the block, so the caller has to step on by itself.
            if (device.GetBlock(tab) == null)
                return false;
            byte[] outmsg = null;
            int outmsg_len = 0, outmsg_cap = 0;
            var payload = PayloadVerMan.Standard;
            // lv is DspLv in the live pass and the preset slot idx_lv in the preset pass; the
            // channel is always idx_ch.
            MsgFactory.Create_GetEQParams(device.FWRevision, device.count_msg, tab, lv, idx_ch, ref outmsg, ref outmsg_len, ref outmsg_cap, ref payload);
            renmerel.EnqueueMsg(device, opcode, payload, outmsg, outmsg_len, outmsg_cap, device.ID,
                              new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
            return true;
        }

        /// <summary>
        /// Stores an EQ reply in the live memory being read, or in the hardware preset position
        /// when idx_lv is the preset slot. The reply's tap bit picks the target, so the same
        /// record is given for both.
        /// </summary>
        private void ReturnEQParams(ApplicationTab tab, byte[] rcvd, int len)
        {
            if (rcvd == null || len == 0)
                return;
            var sr = device.GetSampleRate(FSSRGet.NORMAL);
            // A PEQ10 record at the normal sample rate is the starting point; the parser fills it
            // and sets curr_eq.
            var eq = new EQChannelParams(sr, EQType.PEQ10);
            var bypass = false;
            // Parsed against BlockLv, which is the DSP memory in the live pass and the preset slot
            // in the preset pass.
            MsgParser.Parse_GetEQParams(device.FWRevision, BlockLv, idx_ch, sr, rcvd, len, ref eq, ref eq, ref bypass);
            if (idx_lv < device.NumLiveMem)
            {
                // curr_eq becomes wParam, so the EQ is stored under the index the reply names.
                device.LoadParams(idx_lv, idx_ch, (int)eq.curr_eq, eq, false, tab);
                device.SetBypass(tab, idx_lv, idx_ch, bypass, false, false);
            }
            else
            {
                LoadHWPreset(tab, (int)eq.curr_eq, eq);
            }
        }

        /// <summary>
        /// Asks for the FIR filter of channel idx_ch; false when the firmware has no such block.
        /// The channel goes as its index in the page, the page with the message.
        /// </summary>
        private bool ReqFIRFilter(ApplicationTab tab)
        {
            if (device.GetBlock(tab) == null)
                return false;
            byte[] outmsg = null;
            int outmsg_len = 0, outmsg_cap = 0;
            // The channel within its page goes in the message, and the page, idx_ch /
            // NUMCHDSP_MAX, goes to EnqueueMsg on every request, not only the first of a page.
            // Example with page size P: channel P+2 goes as channel 2 on page 1.
            MsgFactory.Create_GetFIRFilter(device.FWRevision, device.GetDirectionFromTab(tab), BlockLv, idx_ch % CommonDef.NUMCHDSP_MAX, ref outmsg, ref outmsg_len, ref outmsg_cap);
            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                              new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), idx_ch / CommonDef.NUMCHDSP_MAX, timeout_ms: 5000);
            return true;
        }

        /// <summary>
        /// Parses a FIR filter reply into tmp_paramfir. It returns true when the filter is custom,
        /// so its taps are to be read next; otherwise the filter is stored and false returned.
        /// </summary>
        private bool ReturnFIRFilter(ApplicationTab tab, byte[] rcvd, int len)
        {
            // Both fields reset before the empty check, so a missing reply leaves no package count
            // or custom flag from the last filter. In that case nothing is stored and false is
            // returned.
            idx_pkg = 0;
            bUseCustom = false;
            if (rcvd == null || len == 0)
                return false;
            tmp_paramfir = new FIRChannelParams(idx_ch, device.GetSampleRate(FSSRGet.NORMAL));
            var bypass = false;
            MsgParser.Parse_GetFIRFilter(device.FWRevision, idx_ch % CommonDef.NUMCHDSP_MAX, device.GetSampleRate(FSSRGet.NORMAL), rcvd, len, ref tmp_paramfir, ref tmp_paramfir, ref bypass);
            bUseCustom = tmp_paramfir.bUseCustom;
            // Bypass is set only for a live memory; the preset slot gets no bypass here.
            if (idx_lv < device.NumLiveMem)
                device.SetBypass(tab, idx_lv, idx_ch, bypass, false, false);
            if (bUseCustom == true)
                return true;
            StoreFIR(tab);
            return false;
        }

        /// <summary>
        /// Parses one package of custom taps into tmp_paramfir. It returns true while more
        /// packages are to be read; at the last one the filter is stored.
        /// </summary>
        private bool ReturnFIRCustom(ApplicationTab tab, byte[] rcvd, int len)
        {
            // An empty reply, or any result other than FIRCustomNeedNextPkg, ends the loop and
            // stores what tmp_paramfir holds so far.
            if (rcvd != null && len != 0)
            {
                // idx_pkg and both FIR records go by ref to the device's return helper.
                var errlog = device.DevMsg_GetFIRFIlterCustom_Return(tab, opcode, BlockLv, idx_ch, rcvd, len, ref idx_pkg, ref tmp_paramfir, ref tmp_parampercept);
                if (errlog == ErrorLog.FIRCustomNeedNextPkg)
                {
                    idx_pkg++;
                    return true;
                }
            }
            idx_pkg = 0;
            StoreFIR(tab);
            return false;
        }

        /// <summary>
        /// Stores the assembled filter in tmp_paramfir: a live memory gets it through LoadParams,
        /// the preset slot through LoadHWPreset, both with wParam -1.
        /// </summary>
        private void StoreFIR(ApplicationTab tab)
        {
            if (idx_lv < device.NumLiveMem)
                device.LoadParams(idx_lv, idx_ch, -1, tmp_paramfir, false, tab);
            else
                LoadHWPreset(tab, -1, tmp_paramfir);
        }

        /// <summary>
        /// Stores the values of an output module block read with the module data.
        /// </summary>
        private void LoadOutBlock(ApplicationTab tab, bool bUse, bool bBypass, int wParam, object param)
        {
            // Blocks the reply does not use keep their current values and bypass.
            if (!bUse)
                return;
            device.LoadParams(idx_lv, idx_ch, wParam, param, false, tab);
            device.SetBypass(tab, idx_lv, idx_ch, bBypass, false, false);
        }

        /// <summary>
        /// Stores a value read for channel idx_ch at the preset position that HWPreset_InitLoop
        /// selected.
        /// </summary>
        private void LoadHWPreset(ApplicationTab tab, int wParam, object param)
        {
            var block = device.GetBlock(tab);
            // This channel's used-preset list for the tab turns hwpreset_curr_sel into a preset
            // index. A missing block or list drops the value without any error.
            var list = device.GetHWPresetUsedList(idx_ch, tab);
            if (block != null && list != null)
                block.LoadHWPreset(idx_ch, device.GetHWPresetIndex(list, hwpreset_curr_sel), wParam, param);
        }
        #endregion
    }
}
