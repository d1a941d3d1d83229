/*
 * Sends a full parameter set to one device as a chain of steps: an optional hardware-fix revision
 * update, audio settings, output pin mutes, per-output hardware limiter setup, codec and
 * output-module gain correction, hardware-preset FIR and input-gain writes, and a finalize pass.
 * Init prepares the run and calls Process, which switches on the base-class state field. Each step
 * does one of three things: it enqueues one message and returns, it moves on with GoToNextStep, or
 * it assigns another step to state and calls Process again at once. Device replies arrive through
 * Process's rcvd and len, and each step that parses a reply sits right after the step that
 * requested it. The shared counters idx_ch, idx_lv and idx_pg carry loop positions from step to
 * step, and hwpreset_curr_sel walks the external control's position combinations.
 */
using System;
using Xamarin.Forms;

using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using XF_CoreShared;

using RenmeRel;

using RenmeRel.DataBlocks;

using PrisaRa;

using RenmeRel.Messages;


namespace RenmeRel.DataManager.StateMachine
{
    //100% countdone = EndSuccess
    public class StateMachine_SendAllParams : StateMachineManager
    {
        /// <summary>
        /// Steps in the order they are taken. Loop ends jump back by assigning an earlier value to
        /// state. Each group is bracketed by a _FirstEntry and a _LastEntry, so a group can be
        /// skipped by jumping straight to its _LastEntry.
        /// </summary>
        enum SendAllParamsState
        {
            SetHWFix = 0,
            SendStandby = 1,
            RestoreMutePin,
            RestoreMutePin_Endloop,
            MuteUnused_SetMute,
            /// <summary>
            /// Limiter group: software bypass for all module outputs once. Then, for each output
            /// with a nonzero amplifier IDtype, it sends the hardware bypass, the load resistance
            /// and the threshold, looping through SendLimiter_EndLoop.
            /// </summary>
            SendLimiter_FirstEntry,
            SendLimiter_SWBypass, //send bypass
            SendLimiter_HWBypass, //send bypass
            SendLimiter_ReqAmpliUserInfo,
            SendLimiter_SetLoadVal,
            SendLimiter_HWParams, //set Th
            SendLimiter_EndLoop,
            SendLimiter_LastEntry,
            /// <summary>
            /// Codec group, run only while bOutCodecGainOK is false. The first loop, over pin
            /// outputs, resets the DAC gain; the second loop, over module outputs, raises the
            /// module gain where bNeedGainInc was set.
            /// </summary>
            OutCodec_FirstEntry,
            OutCodec_SetCodecGain,
            OutCodec_EndLoopCodec,
            OutCodec_GetOutModuleGain,
            OutCodec_SetOutModuleGain, //Special case for bass module
            OutCodec_EndLoopModule,
            OutCodec_LastEntry,
            /// <summary>
            /// Satellite group, run only on the two 1ch models: forces the module gain of outputs
            /// whose amplifier IDtype is 0.
            /// </summary>
            OutCodecSat_FirstEntry,
            OutCodecSat_GetOutModuleGain,
            OutCodecSat_SetOutModuleGain, //Special case for bass module
            OutCodecSat_EndLoopModule,
            OutCodecSat_LastEntry,
            /// <summary>
            /// FIR preset group: writes the no-delay FIR and saves it into each hardware-preset
            /// combination, with position 0 held at 1.
            /// </summary>
            HWPresetFIR_FirstEntry,
            HWPresetFIR_SendFIRIn,
            HWPresetFIR_SendFIRInCustom,
            HWPresetFIR_Preset_Save,
            HWPresetFIR_Preset_EndLoop,
            HWPresetFIR_LastEntry,
            /// <summary>
            /// Input gain preset group: writes an input gain into every combination of the three
            /// control positions and saves each one.
            /// </summary>
            HWPresetGainIn_FirstEntry,
            HWPresetGainIn_InitLiveMem,
            HWPresetGainIn_SetGainIn,
            HWPresetGainIn_Preset_Save,
            HWPresetGainIn_Preset_EndLoop,
            HWPresetGainIn_LastEntry,
            /// <summary>
            /// Hands over to the finalize state machine, which is set to return to EndSuccess.
            /// </summary>
            SendFinalize,
            EndSuccess,
            NumState
        }

        /// <summary>
        /// True when the run follows a firmware update. It skips the hardware fix step and makes
        /// End also refresh the device list.
        /// </summary>
        private bool bFromUpdaFW;
        /// <summary>
        /// Positions of the external hardware control used when saving a hardware preset. Only the
        /// first three slots are stepped here, like the digits of an odometer.
        /// </summary>
        int[] hwpreset_curr_sel;
        /// <summary>
        /// Model returned by device.SetSOLNEREXModel at Init. It picks the limiter thresholds,
        /// whether the bass warning is raised and which preset groups run.
        /// </summary>
        SOLNEREXModel model;
        /// <summary>
        /// One flag per module output. OutCodec_SetCodecGain sets it when it lowers that codec gain
        /// to -6, and OutCodec_GetOutModuleGain reads it to choose which outputs get the +6 module
        /// gain.
        /// </summary>
        bool[] bNeedGainInc;

        /// <summary>
        /// Only allocates the preset selector; the run itself is prepared by Init.
        /// </summary>
        public StateMachine_SendAllParams(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
        {
            hwpreset_curr_sel = new int[8];
        }

        /// <summary>
        /// Starts the run, except for device genders EMPTYCBOARD and HPHL, which report success
        /// without sending anything. The first Process call happens before Init returns, so the
        /// first step, and any steps it chains without a message, run before the caller gets
        /// control back.
        /// </summary>
        public ErrorLog Init(bool _bFromUpdaFW, Page hWnd, StateMachineReturnState _state)
        {
            if (device.Gender == DeviceGender.EMPTYCBOARD)
            {
                return ErrorLog.Success;
            }
            else if (device.Gender == DeviceGender.HPHL)
            {
                return ErrorLog.Success;
            }
            // Base setup runs first; Process is called only after every field below is set.
            Init(198000u);
            this.retstate = _state;
            this.ref_hWnd = hWnd;
            // Sized by module outputs while the codec loop walks pin outputs, which is why each
            // index into it is bounds checked.
            this.bNeedGainInc = new bool[device.NumModOut];
            this.bFromUpdaFW = _bFromUpdaFW;

            model = device.SetSOLNEREXModel();
            // Cleared here so only steps of this run can raise the bass warning, which End clears
            // again.
            renmerel.MainWin.NeedBassWarning = false;
            device.waitbar.StartWaitBar();

            // Runs the first step now; later steps follow from replies or from the steps' own
            // Process calls.
            Process();

            return ErrorLog.Success;
        }

        /// <summary>
        /// Dispatches on the current step. rcvd and len carry the device reply to the message sent
        /// by the previous step; they are null and 0 when Process is called directly. A case that
        /// sets state and calls Process recurses, and returns only after the chained steps have
        /// enqueued a message or ended.
        /// </summary>
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            SendAllParamsState e = (SendAllParamsState)state;
            switch (e)
            {
                case SendAllParamsState.SetHWFix:
                {
                    bool bResult = true;
                    // Runs only when not coming from a firmware update and a pending HW fix value
                    // differs from the board revision. For example, pending 3 with board revision
                    // 2 starts the sub machine, while pending 2 with revision 2 just moves on.
                    if (bFromUpdaFW == false && device.new_HWFixValue.HasValue && (uint)device.new_HWFixValue.Value != device.devinfo.boardInfo.HWFix_Revision)
                    {
                        bResult = false;
                        // The sub machine is given SendStandby as its return step, so this run
                        // resumes there once it ends.
                        device.StateMachine_SetHWFixRevision_Init(device.new_HWFixValue, true, true, ref_hWnd,
                            opcode, (int)SendAllParamsState.SendStandby, device);
                        // Cleared so a later run does not apply the same revision again.
                        device.new_HWFixValue = null;
                    }

                    if (bResult)
                    {
                        GoToNextStep();
                    }
                    break;
                }
                case SendAllParamsState.SendStandby:
                {
                        // idx_pg is the pin page counter for the mute-restore loop that follows.
                        idx_pg = 0;
                        // Audio settings are sent only if a standby value or the default standby
                        // params were requested; otherwise nothing is sent.
                        if (device.new_params.bStandby.HasValue == false && device.new_params.bStandbyDefParams == false)
                        {
                            GoToNextStep();
                        }
                        else
                        {
                            byte[] p_data = null; int len_data = 0; int len_full = 0;
                            MsgFactory.Create_SendAudioSettings(device.Protocol, device.FWRevision, false,
                                device.devinfo.audio_settings, device.genparams.bFIRAlign, device.genparams.bLimAlign, device.genparams.bLimHWAlign, device.genparams.source,
                                ref p_data, ref len_data, ref len_full);
                            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard,
                                p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1);
                        }
                        break;
                }
                case SendAllParamsState.RestoreMutePin:
                {
                    // Firmware older than MUTEALLPIN gets no message, but RestoreMutePin_Endloop
                    // still advances idx_pg until it reaches NumPinOut.
                    if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.MUTEALLPIN))
                    {
                        byte[] p_data = null; int len_data = 0; int len_full = 0;
                        PayloadVer n_ver = PayloadVerMan.Standard;

                        MsgFactory.Create_SendAllPinMute(device.Protocol, device.FWRevision,
                            device.count_msg, idx_pg / 8, 1, false,
                            ref p_data, ref len_data, ref len_full, ref n_ver);
                        renmerel.EnqueueMsg(device, opcode, n_ver,
                            p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                            idx_ch: -1, idx_lv: renmerel.CurrLiveMem);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;

                }
                case SendAllParamsState.RestoreMutePin_Endloop:
                {
                    // Steps NUMCHDSP_MAX_HL pins per round and goes back to RestoreMutePin while
                    // pins remain. For example, with 8 per round and 16 pins it runs twice.
                    idx_pg += CommonDef.NUMCHDSP_MAX_HL;
                    if (idx_pg < device.NumPinOut)
                    {
                        // Re-enters RestoreMutePin directly for the next page; the return skips
                        // the break below.
                        state = (int)SendAllParamsState.RestoreMutePin;
                        Process();
                        return;
                    }
                    else
                    {
                        // Resets the channel counter before the mute and limiter steps.
                        idx_ch = 0;
                        GoToNextStep();
                    }
                    break;
                }
                case SendAllParamsState.MuteUnused_SetMute:
                {
                    // SOLNEREX_Sub firmware skips the unused-output mute entirely.
                    if (device.FWType == FWType.SOLNEREX_Sub)
                    {
                        GoToNextStep();
                        return;
                    }

                    //Unused amp gets muted
                    bool[] n_mute = new bool[device.NumModOut];
                    // 2ch models leave outputs 2 and 3 unused and 4ch models leave output 3
                    // unused; other models send the message with no output muted. The same outputs
                    // are flagged muted in pin_output at the current idx_lv. These models need
                    // NumModOut of at least 4, or the indexing throws.
                    if (device.solnerex_model == SOLNEREXModel.SOLNEREX2ch_Max || device.solnerex_model == SOLNEREXModel.SOLNEREX2ch_Lorneren625)
                    {
                        n_mute[2] = true; n_mute[3] = true;
                        device.pin_output[idx_lv][2].mute = true; device.pin_output[idx_lv][3].mute = true;
                    }
                    else if (device.solnerex_model == SOLNEREXModel.SOLNEREX4ch_Max || device.solnerex_model == SOLNEREXModel.SOLNEREX4ch_Max_621)
                    {
                        n_mute[3] = true;
                        device.pin_output[idx_lv][3].mute = true;
                    }

                    byte[] p_data = null; int len_data = 0; int len_full = 0;
                    PayloadVer n_ver = PayloadVerMan.Standard;
                    MsgFactory.Create_SendPinMute(device.Protocol, device.FWRevision,
                        device.count_msg, 0,
                        1, n_mute, ref p_data, ref len_data, ref len_full, ref n_ver);
                    renmerel.EnqueueMsg(device, opcode, n_ver,
                        p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                        idx_ch: -1, idx_lv: renmerel.CurrLiveMem);
                    break;
                }

                case SendAllParamsState.SendLimiter_FirstEntry:
                {
                    // The limiter loop starts at output 0 on the current live audio memory.
                    idx_ch = 0;
                    idx_lv = renmerel.CurrLiveAudio;

                        GoToNextStep();
                    break;
                }
                case SendAllParamsState.SendLimiter_SWBypass: //Send Limiter Bypass (SoftwareSwitch)
                {
                    byte[] p_data = null; int len_data = 0; int len_full = 0;
                    PayloadVer n_ver = PayloadVerMan.Standard;

                    // The flag is set before the message is built, so the local params show the
                    // software limiter as bypassed.
                    device.new_params.bLimiterSWBypass = true;
                    // Every module output is selected, so a single message bypasses all of them.
                    bool[] n_sel = new bool[device.NumModOut];
                    for (int i = 0; i < n_sel.Length; i++)
                        n_sel[i] = true;
                    MsgFactory.Create_SendLimiterBypass(device.Protocol, device.FWRevision,
                        device.count_msg, 0,
                        n_sel, true, // all bypass
                        ref p_data, ref len_data, ref len_full, ref n_ver);
                    renmerel.EnqueueMsg(device, opcode, n_ver, p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false));

                    break;
                }
                case SendAllParamsState.SendLimiter_HWBypass: //HW limiter bypass on
                {
                    bool bResult = true;
                    // Outputs with amplifier IDtype 0 skip the whole limiter chain: hardware
                    // bypass, amplifier config, load and threshold all go straight to
                    // SendLimiter_EndLoop.
                    if (device.devinfo.boardInfo.pin_amplifier[idx_ch].IDtype > 0)
                    {
                        // Splits the global output index into a page and a channel within that
                        // page. If NUMCHDSP_MAX were 4, output 5 would be page 1, channel 1.
                        int idx_ch_pg = idx_ch / CommonDef.NUMCHDSP_MAX;
                        int idx_ch_hw = idx_ch % CommonDef.NUMCHDSP_MAX;

                        byte[] p_data = null; int len_data = 0; int len_full = 0;
                        PayloadVer n_ver = PayloadVerMan.Standard;

                        PinOutInfo x = device.pin_output[idx_lv][idx_ch];
                        // The limiter enable is set in the local pin settings before they are
                        // serialized.
                        x.ampl.bLimiterEnable = true;
                        MsgFactory.Create_SendOutputPinSettings(device.Protocol, device.FWRevision,
                            device.count_msg, idx_lv, idx_ch_hw, idx_ch, x,
                            device.pin_amplifier[idx_ch],
                            ref p_data, ref len_data, ref len_full, ref n_ver);
                        // Marks that a message went out, so the direct jump below is skipped and
                        // the reply drives the next step.
                        bResult = false;

                        // Routed to this output's page, with no live memory index.
                        renmerel.EnqueueMsg(device, opcode, n_ver, p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), idx_ch_pg, idx_lv: -1);
                    }

                    if (bResult)
                    {
                        // Jumps past the bypass, amplifier config and threshold steps for this
                        // output.
                        state = (int)SendAllParamsState.SendLimiter_EndLoop;
                        Process();
                    }
                    break;
                }
                case SendAllParamsState.SendLimiter_ReqAmpliUserInfo:
                {
                    int idx_ch_pg = idx_ch / CommonDef.NUMCHDSP_MAX;
                    int idx_ch_hw = idx_ch % CommonDef.NUMCHDSP_MAX;

                    byte[] p_data = null; int len_data = 0; int len_full = 0;
                    PayloadVer n_ver = PayloadVerMan.Standard;

                    // Asks the device for this output's amplifier config; SendLimiter_SetLoadVal
                    // parses the reply.
                    MsgFactory.Create_GetPinAmpliConfig(device.FWRevision, device.count_msg, idx_ch_hw, idx_ch,
                        ref p_data, ref len_data, ref len_full, ref n_ver);

                    if (idx_ch_hw != 0)
                        idx_ch_pg = -1; //SEND ONLY MASTER
                    // Sent with the all-messages async flag off, unlike most sends in this file.
                    renmerel.EnqueueMsg(device, opcode, n_ver, p_data, len_data, len_full, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), idx_ch_pg);
                    break;
                }
                case SendAllParamsState.SendLimiter_SetLoadVal:
                {
                    // With no reply data the load write is skipped, and the loop moves on to the
                    // threshold step.
                    if (rcvd != null && len != 0)
                    {
                        int idx_ch_pg = idx_ch / CommonDef.NUMCHDSP_MAX;
                        int idx_ch_hw = idx_ch % CommonDef.NUMCHDSP_MAX;

                        byte[] p_data = null; int len_data = 0; int len_full = 0;
                        PayloadVer n_ver = PayloadVerMan.Standard;

                        PinAmpliConfig pamp = new PinAmpliConfig();
                        // Starts from the config the device returned, so only the resistance field
                        // is replaced.
                        MsgParser.Parse_GetPinAmpliConfig(device.FWRevision, rcvd, len, ref pamp);

                        int loadval = 0;
                        // Only the load from the table is used here; the threshold is computed
                        // again in SendLimiter_HWParams. For models or outputs not in the table
                        // the load is -1, and that is what goes into resistance.
                        double hwlimiter_th = GetHWLimiterParams(model, idx_ch, ref loadval);
                        pamp.resistance = loadval;

                        MsgFactory.Create_SendPinAmpliConfig(device.Protocol, device.FWRevision,
                        device.count_msg, false, false, idx_ch, idx_ch_hw,
                        pamp, ref p_data, ref len_data, ref len_full, ref n_ver);

                        renmerel.EnqueueMsg(device, opcode, n_ver, p_data, len_data, len_full, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false),
                            idx_ch_pg, -1, default(DevicePauseStreaming), 30000u);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                }
                case SendAllParamsState.SendLimiter_HWParams: //if has none, return success
                {
                    int idx_ch_pg = idx_ch / CommonDef.NUMCHDSP_MAX;
                    int idx_ch_hw = idx_ch % CommonDef.NUMCHDSP_MAX;

                    byte[] p_data = null; int len_data = 0; int len_full = 0;
                    PayloadVer n_ver = PayloadVerMan.Standard;

                    // The fixed timing values are written into the limiter params of the current
                    // live memory before the threshold check.
                    LimiterChannelParams l = device.pin_output[idx_lv][idx_ch].ampl.limiter;
                    l.lookahead_time = 0.0005;
                    l.attack_time = 0.02;
                    l.release_time = 0.05;

                    int loadval = 0;
                    double hwlimiter_th = GetHWLimiterParams(model, idx_ch, ref loadval);
                    // A threshold of -1 means the model and output pair is not in the table.
                    // Nothing is sent and the loop continues.
                    if (hwlimiter_th > 0)
                    {
                        // Peak and RMS thresholds both take the table value. For example,
                        // SOLNEREX2ch_Max output 0 gives sqrt(100 * 8) ≈ 28.28.
                        l.thPeak = hwlimiter_th;
                        l.thRMS = hwlimiter_th;
                        MsgFactory.Create_SendOutputHWLimiter(device.Protocol, device.FWRevision,
                        device.count_msg, idx_ch, l,
                        ref p_data, ref len_data, ref len_full, ref n_ver);
                        // Routed to this output's page.
                        renmerel.EnqueueMsg(device, opcode, n_ver, p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), idx_ch_pg);
                    }
                    else
                    {
                        GoToNextStep();
                    }

                    break;
                }
                case SendAllParamsState.SendLimiter_EndLoop:
                {
                    // Loops the limiter chain over module outputs. It restarts at
                    // SendLimiter_HWBypass, so the software bypass is sent only once.
                    idx_ch++;
                    if (idx_ch < device.NumModOut)
                    {
                        state = (int)SendAllParamsState.SendLimiter_HWBypass;
                        Process();
                        return;
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                }
                case SendAllParamsState.SendLimiter_LastEntry:
                {
                    GoToNextStep();
                    break;
                }

                case SendAllParamsState.OutCodec_FirstEntry:
                    {
                        // When bOutCodecGainOK is already true, the whole codec group is skipped
                        // via OutCodec_LastEntry.
                        if (device.new_params.bOutCodecGainOK == false)
                        {
                            idx_ch = 0;
                            idx_lv = renmerel.CurrLiveAudio;
                            GoToNextStep();
                            return;
                        }
                        else
                        {
                            state = (int)SendAllParamsState.OutCodec_LastEntry;
                            Process();
                        }
                    }
                    break;

                case SendAllParamsState.OutCodec_SetCodecGain:
                {
                    //set the default DAC gain as -6 (reset bass)
                    bool b_next = true;
                    // Codec data is addressed by the channel within its page plus the live memory
                    // index; the send carries no page routing.
                    int idx_ch_hw = idx_ch % CommonDef.NUMCHDSP_MAX;
                    int idx_lv_codec = idx_lv;
                    int idx_ch_codec = idx_ch;

                    // Outputs without DAC params are left alone and the loop moves on.
                    if (renmerel.GetDeviceDACParams(device, idx_ch_codec) != null)
                    {
                            // Acts only when the stored codec gain is not already -6 within
                            // 0.0001. For example, 0 is reset to -6, while -6.00005 is left as it
                            // is.
                            if (Math.Abs(device.new_params.outcodec_onDevice[idx_ch_codec].gain + 6) > 0.0001)
                            {
                                device.new_params.outcodec_onDevice[idx_ch_codec].gain = -6;
                                    
                                // Keeps the live memory copy of the codec params in step with the
                                // new on-device value before it is serialized.
                                device.pin_output[idx_lv_codec][idx_ch_codec].codec.Copy(device.new_params.outcodec_onDevice[idx_ch_codec]);

                                // Pin outputs beyond the module output count still get the codec
                                // reset, but no module gain follow-up.
                                if (idx_ch_codec < bNeedGainInc.Length)
                                {
                                    bNeedGainInc[idx_ch_codec] = true;
                                    // On the 1ch models the bass warning is raised. Outputs whose
                                    // amplifier IDtype is 0 are taken out of the +6 module gain;
                                    // the Sat group handles those outputs.
                                    if (model == SOLNEREXModel.SOLNEREX1ch_Max || model == SOLNEREXModel.SOLNEREX1ch_Max_619)
                                    {
                                        renmerel.MainWin.NeedBassWarning = true;
                                        if (device.devinfo.boardInfo.pin_amplifier[idx_ch].IDtype == 0)
                                        {
                                            //H1, H2, M1, M4(M2, M3)
                                            bNeedGainInc[idx_ch_codec] = false;
                                        }
                                    }
                                }

                                b_next = false;
                                byte[] p_data = null; int len_data = 0; int len_full = 0;
                                MsgFactory.Create_SendOutputCodecData(device.Protocol, device.FWRevision, idx_lv_codec, idx_ch_hw,
                                device.pin_output[idx_lv_codec][idx_ch_codec].codec,
                                ref p_data, ref len_data, ref len_full);
                                renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard,
                                    p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                    idx_ch: -1, idx_lv: -1);
                            }
                    }

                    if (b_next)
                    {
                        GoToNextStep();
                    }
                    break;
                }

                case SendAllParamsState.OutCodec_EndLoopCodec:
                {
                    idx_ch++;
                    // This loop runs over pin outputs; the module loop below runs over module
                    // outputs.
                    if (idx_ch < device.NumPinOut)
                    {
                        state = (int)SendAllParamsState.OutCodec_SetCodecGain;
                        Process();
                    }
                    else
                    {
                        // Resets the counter for the module gain loop.
                        idx_ch = 0;
                        GoToNextStep();
                    }
                    break;
                }

                case SendAllParamsState.OutCodec_GetOutModuleGain:
                {
                    // Only outputs flagged in bNeedGainInc read their module data from the device;
                    // the rest jump to OutCodec_EndLoopModule.
                    if (idx_ch < bNeedGainInc.Length &&  bNeedGainInc[idx_ch])
                    {
                        int idx_ch_pg = idx_ch / CommonDef.NUMCHDSP_MAX;
                        int idx_ch_hw = idx_ch % CommonDef.NUMCHDSP_MAX;

                        byte[] p_data = null; int len_data = 0; int len_full = 0;
                        PayloadVer n_ver = PayloadVerMan.Standard;
                        MsgFactory.Create_GetOutModuleDataFromDSP(device.FWRevision, device.count_msg, idx_lv, idx_ch, idx_ch_hw, device.FWType,
                            ref p_data, ref len_data, ref len_full, ref n_ver);
                        renmerel.EnqueueMsg(device, opcode, n_ver, p_data, len_data, len_full, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), idx_ch: -1);
                    }
                    else
                    {
                        state = (int)SendAllParamsState.OutCodec_EndLoopModule;
                        Process();
                    }
                    
                    break;
                }

                case SendAllParamsState.OutCodec_SetOutModuleGain:
                {
                    int idx_lv_pin = idx_lv;
                    int idx_ch_pin = idx_ch;

                    // Parse targets, built with the device's current sample rate.
                    ParseOutMod_TmpData n_gain = new ParseOutMod_TmpData(device.GetSampleRate(FSSRGet.Current));
                    XOVERBandParams n_xo = new XOVERBandParams();
                    bool bLikelyChanged = false;

                    // Firmware before HLMSG uses the older reply layout.
                    if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.HLMSG))
                    {
                        MsgParser.Parse_GetOutModuleDataFromDSP_deprecated(device.FWRevision, device.FWType,
                                            idx_lv_pin, idx_ch_pin, rcvd, len, ref n_gain, ref n_xo, ref bLikelyChanged);
                    }
                    else
                    {
                        MsgParser.Parse_GetOutModuleDataFromDSP(device.FWRevision, device.FWType,
                                            idx_lv_pin, idx_ch_pin, rcvd, len, ref n_gain, ref n_xo, ref bLikelyChanged);

                    }

                        // Raises the module gain by 6 to offset the codec drop to -6. An output
                        // read at 0 becomes +6, and one read at -6 becomes 0.
                        n_gain.gain.param.gain += 6;
                        //Set Revised Bass Value
                        GainParams p_gain = (GainParams)device.GetBlock(ApplicationTab.gainout);
                        // The revised gain goes into the gainout block only if the parsed gain is
                        // marked in use.
                        if (p_gain != null)
                        {
                            if (n_gain.gain.bUse)
                                p_gain.LoadParams(idx_lv_pin, idx_ch_pin, 0, n_gain.gain.param, false);
                        }
                        // Selects this output's channel within its page.
                        bool[] b_sel = new bool[CommonDef.NUMCHDSP_MAX];
                        b_sel[idx_ch_pin % CommonDef.NUMCHDSP_MAX] = true;
                        // The value sent is read back from the block, not taken from the parsed
                        // data.
                        GainChannelParams gret = (GainChannelParams)p_gain.GetParams(idx_lv_pin, idx_ch_pin);
                        // Converts dB to a linear factor, 10^(gain/20): +6 gives about 1.995 and 0
                        // gives 1. Phase inversion flips the sign.
                        var g = Math.Pow(10, gret.gain / 20);
                        if (gret.bPhaseInv)
                            g *= -1;

                        byte[] p_data = null; int len_data = 0; int len_full = 0;
                        MsgFactory.Create_SendGainDelay(device.Protocol, b_sel, CommonDef.NUMCHDSP_MAX, g, true, p_gain.direction,
                        ref p_data, ref len_data, ref len_full);

                        //Send
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, 
                            p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                            idx_ch: -1, idx_lv: -1);

                    break;
                }

                case SendAllParamsState.OutCodec_EndLoopModule:
                {
                    idx_ch++;
                    // Loops the read-adjust pair over module outputs, then resets the counter.
                    if (idx_ch < device.NumModOut)
                    {
                        state = (int)SendAllParamsState.OutCodec_GetOutModuleGain;
                        Process();
                    }
                    else
                    {
                        idx_ch = 0;
                        GoToNextStep();
                    }
                    break;
                }

                case SendAllParamsState.OutCodec_LastEntry:
                {
                    GoToNextStep();
                    break;
                }

                case SendAllParamsState.OutCodecSat_FirstEntry:
                    {
                        // Only the two 1ch models run the Sat group; every other model skips to
                        // OutCodecSat_LastEntry.
                        if (model == SOLNEREXModel.SOLNEREX1ch_Max || model == SOLNEREXModel.SOLNEREX1ch_Max_619)
                        {
                            idx_ch = 0;
                            idx_lv = renmerel.CurrLiveAudio;
                            GoToNextStep();
                        }
                        else
                        {
                            state = (int)SendAllParamsState.OutCodecSat_LastEntry;
                            Process();
                        }
                        break;
                    }

                    case SendAllParamsState.OutCodecSat_GetOutModuleGain:
                    {
                        // Only outputs with amplifier IDtype 0 are read. These are the same
                        // outputs the codec step kept out of the +6 change.
                        if (device.devinfo.boardInfo.pin_amplifier[idx_ch].IDtype == 0)
                        {
                            int idx_ch_pg = idx_ch / CommonDef.NUMCHDSP_MAX;
                            int idx_ch_hw = idx_ch % CommonDef.NUMCHDSP_MAX;

                            byte[] p_data = null; int len_data = 0; int len_full = 0;
                            PayloadVer n_ver = PayloadVerMan.Standard;
                            MsgFactory.Create_GetOutModuleDataFromDSP(device.FWRevision, device.count_msg, idx_lv, idx_ch, idx_ch_hw, device.FWType,
                                ref p_data, ref len_data, ref len_full, ref n_ver);
                            renmerel.EnqueueMsg(device, opcode, n_ver, p_data, len_data, len_full, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), idx_ch: -1);
                        }
                        else
                        {
                            state = (int)SendAllParamsState.OutCodecSat_EndLoopModule;
                            Process();
                        }
                        break;
                    }

                    case SendAllParamsState.OutCodecSat_SetOutModuleGain:
                    {
                        int idx_lv_pin = idx_lv;
                        int idx_ch_pin = idx_ch;
                        // Target module gain for these outputs.
                        double gSB = 7;

                        ParseOutMod_TmpData n_gain = new ParseOutMod_TmpData(device.GetSampleRate(FSSRGet.Current));
                        XOVERBandParams n_xo = new XOVERBandParams();
                        bool bLikelyChanged = false;

                        if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.HLMSG))
                        {
                            MsgParser.Parse_GetOutModuleDataFromDSP_deprecated(device.FWRevision, device.FWType,
                                                idx_lv_pin, idx_ch_pin, rcvd, len, ref n_gain, ref n_xo, ref bLikelyChanged);
                        }
                        else
                        {
                            MsgParser.Parse_GetOutModuleDataFromDSP(device.FWRevision, device.FWType,
                                                idx_lv_pin, idx_ch_pin, rcvd, len, ref n_gain, ref n_xo, ref bLikelyChanged);
                        }

                        // The gain the device reports for this output.
                        double new_gain = n_gain.gain.param.gain;
                        bool bResult = true;
                        // Only a gain more than 0.001 away from 7 is rewritten and sent, and that
                        // also raises the bass warning. An output already at 7 moves on with no
                        // message.
                        if (Math.Abs(new_gain - gSB) > 0.001)
                        {
                            new_gain = gSB;
                            //Needs warning to set HWPreset!
                            renmerel.MainWin.NeedBassWarning = true;

                            n_gain.gain.param.gain = new_gain;

                            //Set Revised Bass Value
                            GainParams p_gain = (GainParams)device.GetBlock(ApplicationTab.gainout);
                            if (p_gain != null)
                            {
                                if (n_gain.gain.bUse)
                                    p_gain.LoadParams(idx_lv_pin, idx_ch_pin, 0, n_gain.gain.param, false);
                            }

                            bool[] b_sel = new bool[CommonDef.NUMCHDSP_MAX];
                            b_sel[idx_ch_pin % CommonDef.NUMCHDSP_MAX] = true;
                            GainChannelParams gret = (GainChannelParams)p_gain.GetParams(idx_lv_pin, idx_ch_pin);
                            // Sent as a linear factor: a stored gain of 7 gives 10^(7/20) ≈ 2.239,
                            // negated when phase is inverted.
                            var g = Math.Pow(10, gret.gain / 20);
                            if (gret.bPhaseInv)
                                g *= -1;

                            byte[] p_data = null; int len_data = 0; int len_full = 0;
                            MsgFactory.Create_SendGainDelay(device.Protocol, b_sel, CommonDef.NUMCHDSP_MAX, g, true, p_gain.direction,
                            ref p_data, ref len_data, ref len_full);

                            bResult = false;

                            //Send
                            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, 
                                p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                idx_ch: -1, idx_lv: -1);
                        }

                        if(bResult)
                        {
                            GoToNextStep();
                        }

                        break;
                    }

                    case SendAllParamsState.OutCodecSat_EndLoopModule:
                    {
                        idx_ch++;
                        // Loops over module outputs, then resets the counter for the preset
                        // groups.
                        if (idx_ch < device.NumModOut)
                        {
                            state = (int)SendAllParamsState.OutCodecSat_GetOutModuleGain;
                            Process();
                        }
                        else
                        {
                            idx_ch = 0;
                            GoToNextStep();
                        }
                        break;
                    }
                    case SendAllParamsState.OutCodecSat_LastEntry:
                    {
                        GoToNextStep();
                        break;
                    }

                    case SendAllParamsState.HWPresetFIR_FirstEntry:
                    {
                        // The FIR preset group is skipped in four cases: no FIR choice is pending,
                        // the firmware predates HWPRESET, the device has no live data preset, or
                        // the external hardware control is not valid.
                        if (device.new_params.bFIR.HasValue == false ||
                            device.FWRevision < CommonDef.GetFWRevChange(RevChange.HWPRESET) ||
                            device.devinfo.fwInfo.bLiveDataPreset == false ||
                            device.extHWctr.IsValid == false)
                        {
                            state = (int)SendAllParamsState.HWPresetFIR_LastEntry;
                            Process();
                        }
                        else
                        {
                            idx_ch = 0;
                            // A fresh selector with position 0 at 1 and the other two at their
                            // first value. Only channel 0 is written in this group.
                            hwpreset_curr_sel = new int[8];
                            hwpreset_curr_sel[0] = 1;
                            hwpreset_curr_sel[1] = 0; //normal
                            hwpreset_curr_sel[2] = 0; //normal

                            // Switches the device's current live memory to index NumLiveMem for
                            // the preset writes; HWPresetFIR_LastEntry switches it back to
                            // CurrLiveMem.
                            idx_lv = device.NumLiveMem; 

                            byte[] p_data = null; int len_data = 0; int len_full = 0;
                            CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, idx_lv,
                                out p_data, ref len_data, ref len_full);
                            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, 
                                p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                idx_ch: -1, idx_lv: -1);
                        }
                        break;
                    }
                    case SendAllParamsState.HWPresetFIR_SendFIRIn:
                    {
                            int idx_ch_dsp = idx_ch;
                            int idx_lv_dsp = idx_lv;

                            int idx_ch_pg = idx_ch_dsp / CommonDef.NUMCHDSP_MAX;
                            int idx_ch_hw = idx_ch_dsp % CommonDef.NUMCHDSP_MAX;

                            bool[] b_sel = new bool[CommonDef.NUMCHDSP_MAX];
                            // Selects the one channel within the page that receives the FIR.
                            b_sel[idx_ch_hw] = true;

                            // The FIR comes from the pending bFIR value. With none available, the
                            // plain FIR send is skipped and the custom step runs.
                            FIRChannelParams n_fir = device.GetNoDelayFIR(device.new_params.bFIR.Value);
                            if (n_fir != null)
                            {
                                byte[] p_data = null; int len_data = 0; int len_full = 0;
                                MsgFactory.Create_SendFIRFilter(device.Protocol, device.FWRevision,
                                0, b_sel, CommonDef.NUMCHDSP_MAX,
                                n_fir,
                                ref p_data, ref len_data, ref len_full);

                                if (idx_ch_hw != 0)
                                    idx_ch_pg = -1; //SEND ONLY MASTER
                                renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard,
                                    p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                    idx_ch: idx_ch_pg, idx_lv: -1);
                            }
                            else
                            {
                                GoToNextStep();
                            }
                            break;
                    }
                    case SendAllParamsState.HWPresetFIR_SendFIRInCustom:
                    {
                            int idx_ch_dsp = idx_ch;
                            int idx_lv_dsp = idx_lv;

                            int idx_ch_pg = idx_ch_dsp / CommonDef.NUMCHDSP_MAX;
                            int idx_ch_hw = idx_ch_dsp % CommonDef.NUMCHDSP_MAX;

                            FIRChannelParams n_fir = device.GetNoDelayFIR(device.new_params.bFIR.Value);
                            if (n_fir != null)
                            {
                                // Custom taps are sent only when bUseCustom has a value and the
                                // custom length is above 0; otherwise the step moves on to the
                                // save.
                                if (n_fir.bUseCustom.HasValue && n_fir.custom.len > 0)
                                {
                                    byte[] p_data = null; int len_data = 0; int len_full = 0;
                                    MsgFactory.Create_SendFIRCustom(device.FWRevision, 0, idx_ch_hw,
                                        n_fir,
                                        ref p_data, ref len_data, ref len_full);

                                    if (idx_ch_hw != 0)
                                        idx_ch_pg = -1; //SEND ONLY MASTER
                                    renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard,
                                        p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                        idx_ch: idx_ch_pg);
                                    // Waits for the reply instead of advancing.
                                    break;
                                }
                            }

                            GoToNextStep();
                        break;
                    }
                    case SendAllParamsState.HWPresetFIR_Preset_Save:
                    {
                        //SAVE HWPRESET_SAVE_DEVICE
                        bool[] n_sel = new bool[CommonDef.NUMCHSW_MAX];
                        // The selection is sized by NUMCHSW_MAX and marks idx_ch. It is passed as
                        // the first selection array here, while the gain-in save passes it as the
                        // sixth.
                        n_sel[idx_ch] = true;

                        byte[] p_data = null; int len_data = 0; int len_full = 0;
                        MsgFactory.Create_SendSaveHWPreset(device.Protocol, device.FWRevision,
                            hwpreset_curr_sel,
                            n_sel, null, null, null, null,
                            null,
                            ref p_data, ref len_data, ref len_full);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, 
                            p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                            idx_ch: -1, idx_lv: -1);
                        break;
                    }
                    case SendAllParamsState.HWPresetFIR_Preset_EndLoop:
                    {
                        bool bResult = false;

                        //for HWPRESET_SAVE_DEVICE
                        hwpreset_curr_sel[0] = 1;
                        // Counts through position 1, then carries into position 2, with position 0
                        // kept at 1. For example, num_pos[1] 3 and num_pos[2] 2 give six saves:
                        // (1,0,0), (1,1,0), (1,2,0), (1,0,1), (1,1,1), (1,2,1).
                        hwpreset_curr_sel[1]++;
                        if (hwpreset_curr_sel[1] < device.extHWctr.num_pos[1])
                        {
                            bResult = true;
                        }
                        else
                        {
                            hwpreset_curr_sel[1] = 0;
                            hwpreset_curr_sel[2]++;
                            if (hwpreset_curr_sel[2] < device.extHWctr.num_pos[2])
                            {
                                bResult = true;
                            }
                            else
                            {
                                bResult = false;
                            }
                        }

                        if (bResult)
                        {
                            // Each new combination resends the FIR and saves again; the live
                            // memory switch is not repeated.
                            state = (int)SendAllParamsState.HWPresetFIR_SendFIRIn;
                            Process();
                        }
                        else
                        {
                            idx_ch = 0;
                            // Reset so the next group starts from a clean selector.
                            hwpreset_curr_sel = new int[8];

                            GoToNextStep();
                        }
                        break;
                    }
                    case SendAllParamsState.HWPresetFIR_LastEntry:
                    {
                        // On firmware with hardware presets, the current live memory is set back
                        // to CurrLiveMem even when the FIR group was skipped.
                        if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.HWPRESET))
                        {
                            GoToNextStep();
                        }
                        else
                        {
                            byte[] p_data = null; int len_data = 0; int len_full = 0;
                            CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, renmerel.CurrLiveMem,
                                out p_data, ref len_data, ref len_full);
                            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard,
                                p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                idx_ch: -1, idx_lv: -1);
                        }
                        break;
                    }
                    case SendAllParamsState.HWPresetGainIn_FirstEntry:
                    {
                        // The input gain preset group is skipped on the 1ch models, and under the
                        // same firmware, live data preset and control checks as the FIR group.
                        if (model == SOLNEREXModel.SOLNEREX1ch_Max || model == SOLNEREXModel.SOLNEREX1ch_Max_619 || 
                            device.FWRevision < CommonDef.GetFWRevChange(RevChange.HWPRESET) || 
                            device.devinfo.fwInfo.bLiveDataPreset == false || 
                            device.extHWctr.IsValid == false)
                        {
                            state = (int)SendAllParamsState.HWPresetGainIn_LastEntry;
                            Process();
                        }
                        else
                        {
                            idx_ch = 0;
                            hwpreset_curr_sel = new int[8];
                            // All three positions start at 0 here, unlike the FIR group.
                            hwpreset_curr_sel[0] = 0;
                            hwpreset_curr_sel[1] = 0; //normal
                            hwpreset_curr_sel[2] = 0; //normal

                            byte[] p_data = null; int len_data = 0; int len_full = 0;
                            // Sends the gain-in bypass message for channel 0 with its flag false,
                            // before the live memory switch in the next step.
                            MsgFactory.Create_SendGainInBypass(device.Protocol, device.FWRevision, idx_ch, false,
                                ref p_data, ref len_data, ref len_full);
                            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard,
                                p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                idx_ch: -1, idx_lv: -1);
                        }
                        break;
                    }
                    case SendAllParamsState.HWPresetGainIn_InitLiveMem:
                    {
                        // The same live memory switch as in the FIR group, to index NumLiveMem.
                        idx_lv = device.NumLiveMem;

                        byte[] p_data = null; int len_data = 0; int len_full = 0;
                        CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, idx_lv,
                            out p_data, ref len_data, ref len_full);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard,
                            p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                            idx_ch: -1, idx_lv: -1);
                        break;
                    }
                    case SendAllParamsState.HWPresetGainIn_SetGainIn:
                    {
                        bool bResult = true;
                        double gain = 0;
                        // The input gain is 0 for every combination except those where position 2
                        // equals 2, which get +6.
                        if (hwpreset_curr_sel[2] == 2)
                        {
                            gain = +6;
                        }

                        // Looks up the stored gain-in params for this preset combination. If there
                        // are none, nothing is sent or saved, and the loop moves on via
                        // HWPresetGainIn_Preset_EndLoop.
                        GainChannelParams g = device.GetCurrentHWPreset(idx_ch, hwpreset_curr_sel, ApplicationTab.gainin) as GainChannelParams;
                        if (g != null)
                        {
                            {
                                int idx_ch_dsp = idx_ch;

                                int idx_ch_pg = idx_ch_dsp / CommonDef.NUMCHDSP_MAX;
                                int idx_ch_hw = idx_ch_dsp % CommonDef.NUMCHDSP_MAX;

                                // Gain and phase are written into the preset's params before the
                                // linear factor is computed: +6 gives about 1.995 and 0 gives 1.
                                g.gain = gain;
                                g.bPhaseInv = false;

                                bool[] b_sel = new bool[CommonDef.NUMCHDSP_MAX];
                                b_sel[idx_ch_hw] = true;

                                var d = Math.Pow(10, g.gain / 20);
                                if (g.bPhaseInv)
                                    d *= -1;

                                byte[] p_data = null; int len_data = 0; int len_full = 0;
                                // Direction 0 is passed here, whereas the output gain sends pass
                                // the block's direction.
                                MsgFactory.Create_SendGainDelay(device.Protocol, b_sel, CommonDef.NUMCHDSP_MAX, d, true, 0,
                                ref p_data, ref len_data, ref len_full);

                                bResult = false;
                                if (idx_ch_hw != 0)
                                    idx_ch_pg = -1; //SEND ONLY MASTER
                                renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, 
                                    p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                    idx_ch: idx_ch_pg);
                            }
                        }

                        if (bResult)
                        {
                            state = (int)SendAllParamsState.HWPresetGainIn_Preset_EndLoop;
                            Process();
                        }

                        break;
                    }
                    case SendAllParamsState.HWPresetGainIn_Preset_Save:
                    {
                        //SAVE HWPRESET_SAVE_DEVICE
                        bool[] n_sel = new bool[CommonDef.NUMCHSW_MAX];
                        // The same save message as the FIR group, but with the selection in the
                        // sixth selection slot.
                        n_sel[idx_ch] = true;

                        byte[] p_data = null; int len_data = 0; int len_full = 0;
                        MsgFactory.Create_SendSaveHWPreset(device.Protocol, device.FWRevision, hwpreset_curr_sel,
                            null, null, null, null, n_sel, null,
                            ref p_data, ref len_data, ref len_full);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard,
                            p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                            idx_ch: -1, idx_lv: -1);
                        break;
                    }
                    case SendAllParamsState.HWPresetGainIn_Preset_EndLoop:
                    {
                        bool bResult = false;

                        //for HWPRESET_SAVE_DEVICE
                        hwpreset_curr_sel[0]++;
                        if (hwpreset_curr_sel[0] < device.extHWctr.num_pos[0])
                        {
                            bResult = true;
                        }
                        else
                        {
                            hwpreset_curr_sel[0] = 0;
                            hwpreset_curr_sel[1]++;
                            if (hwpreset_curr_sel[1] < device.extHWctr.num_pos[1])
                            {
                                bResult = true;
                            }
                            else
                            {
                                hwpreset_curr_sel[1] = 0;
                                hwpreset_curr_sel[2]++;
                                if (hwpreset_curr_sel[2] < device.extHWctr.num_pos[2])
                                {
                                    bResult = true;
                                }
                                else
                                {
                                    bResult = false;
                                }
                            }
                        }



                        if (bResult)
                        {
                            // Loops back to the gain step, not to the live memory switch.
                            state = (int)SendAllParamsState.HWPresetGainIn_SetGainIn;
                            Process();
                        }
                        else
                        {
                            idx_ch = 0;
                            hwpreset_curr_sel = new int[8];

                            GoToNextStep();
                        }
                        break;
                    }

                    case SendAllParamsState.HWPresetGainIn_LastEntry:
                    {
                        // Sets the live memory back to CurrLiveMem on firmware with hardware
                        // presets, whether or not the group ran.
                        if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.HWPRESET))
                        {
                            GoToNextStep();
                        }
                        else
                        {
                            byte[] p_data = null; int len_data = 0; int len_full = 0;
                            CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, renmerel.CurrLiveMem,
                                out p_data, ref len_data, ref len_full);
                            renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, 
                                p_data, len_data, len_full, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                idx_ch: -1, idx_lv: -1);
                        }
                        break;
                    }
                    case SendAllParamsState.SendFinalize:
                    {
                        // Hands control to the finalize sub machine, which is given EndSuccess as
                        // its return step.
                        device.StateMachine_Finalize_Init(false, false, false, false,
                                    this.ref_hWnd, opcode, (int)SendAllParamsState.EndSuccess, device);
                        break;
                    }
                    case SendAllParamsState.EndSuccess:
                    {
                        this.End(ErrorLog.Success);
                        break;
                    }
            }
        }

        /// <summary>
        /// Ends the run through the base End, then stops the wait bar and refreshes the device
        /// panel. A run after a firmware update also refreshes the device list. NeedBassWarning is
        /// cleared on every path except a firmware-update run while the board swap wizard is
        /// visible. Returns Success whatever err was passed.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            base.End(err);

            device.waitbar.StopWaitBar();
            renmerel.MainWin.UpdateDevicePanel();
            if (bFromUpdaFW)
            {
                renmerel.MainWin.UpdateDeviceList();
                if (renmerel.MainWin.WizardBoardSwapUI_IsVisible == false)
                {
                    string msg = renmerel.lang.GetMsg(MsgID.WarnMsg_NeedWriteSettings);
                    if (renmerel.MainWin.NeedBassWarning)
                    {
                        renmerel.MainWin.NeedBassWarning = false;
                    }
                }
            }
            else
            {
                renmerel.MainWin.UpdateDevicePanel();
                if (renmerel.MainWin.NeedBassWarning)
                {
                    renmerel.MainWin.NeedBassWarning = false;
                }
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Looks up a figure pair for the model and output and returns sqrt(first * 2 * load),
        /// passing the load back through load. By the 170 W 4 ohm note, that is the peak voltage of
        /// a sine delivering that power into that load. Pairs not in the table give -1 for both.
        /// </summary>
        double GetHWLimiterParams(SOLNEREXModel model, int idx_ch, ref int load)
        {
            // loadval holds the first table figure (170 for the 170 W entry) and load the second
            // (4 for 4 ohm).
            double loadval = -1;
            load = -1;
            if (model == SOLNEREXModel.SOLNEREX2ch_Max)
            {
                if (idx_ch == 0)
                {
                    loadval = 100;
                    load = 4;
                }
                else if (idx_ch == 1)
                {
                    loadval = 90;
                    load = 9;
                }
            }
            else if (model == SOLNEREXModel.SOLNEREX2ch_Lorneren625)
            {
                if (idx_ch == 0) //Class-D 170 W 4 ohm
                {
                    loadval = 170;
                    load = 4;
                }
                else if (idx_ch == 1) //Class_D 90W 9 ohm (target load was 8ohm but serial 9ohm tweeter)
                {
                    loadval = 90;
                    load = 9;
                }
            }
            else if (model == SOLNEREXModel.SOLNEREX4ch_Max)
            {
                if (idx_ch == 0)
                {
                    loadval = 200;
                    load = 8;
                }
                else if (idx_ch == 1)
                {
                    loadval = 300;
                    load = 4;
                }
                else if (idx_ch == 2)
                {
                    loadval = 50;
                    load = 22;
                }
            }
            else if (model == SOLNEREXModel.SOLNEREX4ch_Max_621)
            {
                if (idx_ch == 0)
                {
                    loadval = 450;
                    load = 4;
                }
                else if (idx_ch == 1)
                {
                    loadval = 300;
                    load = 4;
                }
                else if (idx_ch == 2)
                {
                    loadval = 50;
                    load = 22;
                }
            }
            else if (model == SOLNEREXModel.SOLNEREX1ch_Max)
            {
                if (idx_ch == 0)
                {
                    loadval = 300;
                    load = 6;
                }
            }
            else if (model == SOLNEREXModel.SOLNEREX1ch_Max_619)
            {
                if (idx_ch == 0)
                {
                    loadval = 1000;
                    load = 6;
                    
                }
            }

            // Both figures must be set to give a result; any other model or channel falls through
            // to -1.
            if (loadval > 0 && load >= 0)
            {
                // For example, SOLNEREX4ch_Max output 2 gives sqrt(50 * 44) ≈ 46.90, and
                // SOLNEREX1ch_Max_619 output 0 gives sqrt(1000 * 12) ≈ 109.54.
                return Math.Sqrt((loadval * (2 * load)));
            }
            else
            {
                return -1;
            }
        }
    }
}
