/*
 * Runs a speaker quality-control sequence on a device as a state machine. First it mutes every
 * output except the one under test and sets a back-panel control position. It then reads the EQ
 * parameters of the first input channel and zeroes the gain of its first and last PEQ5 bands if
 * needed. Finally it sends pink-noise generator settings for each input pin in turn. The EQ data
 * that SetBackPanelShLP parses from rcvd is kept in param_eq for the following step. A negative
 * channel jumps straight to the generator loop and unmutes outputs afterwards, and End can start
 * an LED-off manufacturing test.
 */
using XF_CoreCommon;

namespace RenmeRel.DataManager.StateMachine
{
    public class StateMachine_SpeakerQCTest : StateMachineManager
    {
        enum SpeakerQCTest
        {
            MuteOutput,
            SendBackPanelVolume,
            GetBackPanelSh,
            SetBackPanelShLP,
            SetBackPanelShHP,
            SendGenerate,
            SendGenerate_EndLoop,
            UnMuteOutput,
            EndSuccess,
            NumState
        }

        /// <summary>
        /// Output channel under test, compared with the INTERNALPIN_* values. A negative value
        /// selects three things: the jump in Init, kNo generator channels, and the final unmute
        /// step.
        /// </summary>
        int ref_ch;
        /// <summary>
        /// When set, End starts the LED manufacturing test with the LED_OFF value.
        /// </summary>
        bool bTestLED;
        /// <summary>
        /// Holds the EQ parameters of channel idx_ch, read in SetBackPanelShLP and reused by
        /// SetBackPanelShHP. It is null from Init until that read.
        /// </summary>
        XF_CoreShared.EQChannelParams param_eq;

        public StateMachine_SpeakerQCTest(RenmeRelApp obj, DeviceParams dev, uint _opcode) :
            base(obj, dev, _opcode)
        {
        }

        /// <summary>
        /// Resets the channel index, level index and param_eq so each run starts from channel 0,
        /// then processes the first state immediately.
        /// </summary>
        public ErrorLog Init(int iCh, bool _bTestLED, Xamarin.Forms.Page hWnd, StateMachineReturnState _state)
        {
            ErrorLog e = ErrorLog.Success;

            Init(18000);
            retstate = _state;
            ref_ch = iCh;
            bTestLED = _bTestLED;
            ref_hWnd = hWnd;
            idx_ch = 0;
            idx_lv = 0;
            param_eq = null;

            // A negative channel jumps over the muting, back-panel volume and EQ steps, so
            // param_eq stays null. SetBackPanelShHP dereferences param_eq, but that state is never
            // reached on this path.
            if (ref_ch < 0)
                state = (int)SpeakerQCTest.SendGenerate;

            Process();
            return e;
        }

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            switch ((SpeakerQCTest)state)
            {
                case SpeakerQCTest.MuteOutput:
                    // Array entries default to false, so any output not set below stays unmuted,
                    // as does every output on an unlisted model. Example: EDDX1 with ref_ch equal
                    // to INTERNALPIN_LEFT leaves left open and mutes right, subwoofer and
                    // subwoofer3.
                    var pinmute = new bool[device.NumModOut];
                    if (device.solnerex_model == XF_CoreShared.SOLNEREXModel.TWIN1 || device.solnerex_model == XF_CoreShared.SOLNEREXModel.TWIN2)
                    {
                        pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_LEFT] = ref_ch != WCommon.CommonDef.INTERNALPIN_LEFT;
                        pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_RIGHT] = ref_ch != WCommon.CommonDef.INTERNALPIN_RIGHT;
                        // Subwoofer outputs are set only from the SUBWOOFER_SUPPORT firmware
                        // change onward. On TWIN models they are muted whatever ref_ch is.
                        if (device.FWRevision >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SUBWOOFER_SUPPORT))
                        {
                            pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER] = true;
                            pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER3] = true;
                        }
                    }
                    else if (device.solnerex_model == XF_CoreShared.SOLNEREXModel.EDDX1 || device.solnerex_model == XF_CoreShared.SOLNEREXModel.EDDX2)
                    {
                        pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_LEFT] = ref_ch != WCommon.CommonDef.INTERNALPIN_LEFT;
                        pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_RIGHT] = ref_ch != WCommon.CommonDef.INTERNALPIN_RIGHT;
                        pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER] = ref_ch != WCommon.CommonDef.INTERNALPIN_SUB;
                        pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER3] = true;
                    }
                    else if (device.solnerex_model == XF_CoreShared.SOLNEREXModel.PIVOT || device.solnerex_model == XF_CoreShared.SOLNEREXModel.TIE)
                    {
                        pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_LEFT] = ref_ch != WCommon.CommonDef.INTERNALPIN_LEFT;
                        pinmute[WCommon.CommonDef.INTERNALPIN_OUTMOD_RIGHT] = ref_ch != WCommon.CommonDef.INTERNALPIN_RIGHT;
                    }

                    byte[] paylod_sp = null;
                    int idx_packet = 0, len_packet = 0;
                    PayloadVer payloadver = WCommon.PayloadVerMan.Standard;
                    Messages.MsgFactory.Create_SendPinMute(device.Protocol, device.FWRevision, device.count_msg,
                        WCommon.CommonDef.MODPIN_DIR_OUTPUT, 1, pinmute, ref paylod_sp, ref idx_packet, ref len_packet, ref payloadver);

                    // Passes renmerel.CurrLiveMem where most other requests in this file pass -1.
                    renmerel.EnqueueMsg(device, opcode, payloadver, paylod_sp,
                        idx_packet, len_packet, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, renmerel.CurrLiveMem,
                        XF_CoreShared.DevicePauseStreaming.kNONE, 5000);
                    break;

                case SpeakerQCTest.SendBackPanelVolume:
                    // Position 5 is written into the device's own extHWctr.curr_pos before the
                    // preset message is built, so the value remains in the device state after the
                    // send.
                    device.extHWctr.curr_pos[5] = 12;
                    byte[] paylod = null;
                    int idx_p = 0, len_p = 0;
                    Messages.MsgFactory.Create_SendCurrSelHWPreset(device.Protocol,
                    device.extHWctr.curr_pos, false, true, ref paylod, ref idx_p, ref len_p);

                    renmerel.EnqueueMsg(device, opcode, WCommon.PayloadVerMan.Standard, paylod,
                        idx_p, len_p, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1,
                        XF_CoreShared.DevicePauseStreaming.kNONE, 5000);
                    break;

                case SpeakerQCTest.GetBackPanelSh:
                    // Starts the EQ read at input channel 0. idx_ch is reused later as the
                    // generator loop counter and begins that loop at 0.
                    idx_ch = 0;

                    byte[] paylod_info = null;
                    int idx_packet_info = 0, len_packet_info = 0;
                    PayloadVer payloadver_info = WCommon.PayloadVerMan.Standard;
                    Messages.MsgFactory.Create_GetEQParams(device.FWRevision, device.count_msg, WCommon.ApplicationTab.eqin1,
                        idx_lv, idx_ch, ref paylod_info, ref idx_packet_info, ref len_packet_info, ref payloadver_info);

                    // Unlike the other requests, this one passes false as the first async flag
                    // instead of the device's bAllMsg setting.
                    renmerel.EnqueueMsg(device, opcode, payloadver_info, paylod_info,
                        idx_packet_info, len_packet_info, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, XF_CoreShared.DevicePauseStreaming.kNONE, 5000);
                    break;

                case SpeakerQCTest.SetBackPanelShLP:
                    // Starts from the stored parameters for this level and channel, then lets
                    // Parse_GetEQParams update them from the reply bytes in rcvd.
                    param_eq = device.GetCurrentParams(idx_lv, idx_ch, WCommon.ApplicationTab.eqin1) as XF_CoreShared.EQChannelParams;

                    XF_CoreShared.EQChannelParams eqrt = null;
                    bool bupdated = false;
                    Messages.MsgParser.Parse_GetEQParams(device.FWRevision, idx_lv, idx_ch, device.GetSampleRate(XF_CoreShared.FSSRGet.kCurrentState), rcvd, len, ref param_eq, ref eqrt, ref bupdated);

                    // A write is sent only when band 0 has a nonzero gain. The index arrays select
                    // just channel idx_ch and band 0. If the gain is already 0, nothing is sent
                    // and the next step follows.
                    if(param_eq.peq5[0].gain != 0)
                    {
                        param_eq.peq5[0].gain = 0;
                        var channelindex = new bool[device.NumModIn];
                        channelindex[idx_ch] = true;
                        var bandindex = new bool[WCommon.CommonDef.NUMBAND_EQDSP];
                        bandindex[0] = true;

                        byte[] paylod_eq = null; int idx_packeteq = 0; int len_packeteq = 0;
                        Messages.MsgFactory.Create_SendMultiEQFilter(
                            device.Protocol, device.FWRevision, channelindex, channelindex.Length, bandindex,
                            WCommon.CommonDef.NUMBAND_EQDSP,
                            WCommon.ApplicationTab.eqin1, param_eq.curr_eq, param_eq,
                            ref paylod_eq, ref idx_packeteq, ref len_packeteq);

                        renmerel.EnqueueMsg(device, opcode, WCommon.PayloadVerMan.Standard, paylod_eq,
                            idx_packeteq, len_packeteq, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1,
                            XF_CoreShared.DevicePauseStreaming.kNONE, 5000);
                    }
                    else
                       GoToNextStep();
                    break;

                case SpeakerQCTest.SetBackPanelShHP:
                    // Does the same as the previous step for the last PEQ5 band, index
                    // NUMBAND_PEQ5 - 1. It uses param_eq as left by SetBackPanelShLP, so band 0 is
                    // already zero in the parameters sent.
                    if (param_eq.peq5[WCommon.CommonDef.NUMBAND_PEQ5 - 1].gain != 0)
                    {
                        param_eq.peq5[WCommon.CommonDef.NUMBAND_PEQ5 - 1].gain = 0;
                        var channelindex = new bool[device.NumModIn];
                        channelindex[idx_ch] = true;
                        var bandindex = new bool[WCommon.CommonDef.NUMBAND_EQDSP];
                        bandindex[WCommon.CommonDef.NUMBAND_PEQ5 - 1] = true;

                        byte[] paylod_eq = null; int idx_packeteq = 0; int len_packeteq = 0;
                        Messages.MsgFactory.Create_SendMultiEQFilter(
                            device.Protocol, device.FWRevision, channelindex, channelindex.Length, bandindex,
                            WCommon.CommonDef.NUMBAND_EQDSP,
                            WCommon.ApplicationTab.eqin1, param_eq.curr_eq, param_eq,
                            ref paylod_eq, ref idx_packeteq, ref len_packeteq);

                        renmerel.EnqueueMsg(device, opcode, WCommon.PayloadVerMan.Standard, paylod_eq,
                            idx_packeteq, len_packeteq, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1,
                            XF_CoreShared.DevicePauseStreaming.kNONE, 5000);
                    }
                    else
                        GoToNextStep();
                    break;

                case SpeakerQCTest.SendGenerate:
                    // Splits the running pin index into a block number and a channel within that
                    // block. With a block size of 4, idx_ch 5 gives idx 1 and idx_ch_gen 1.
                    int idx = idx_ch / WCommon.CommonDef.NUMCHDSP_MAX;
                    int idx_ch_gen = idx_ch % WCommon.CommonDef.NUMCHDSP_MAX;

                    var genStruct = new XF_CoreShared.GenerateParams(device.NumPinIn);
                    genStruct.type = XF_CoreShared.GenerateType.kPinkNoise;
                    genStruct.gain = WCommon.CommonDef.REF_NAT_LEVEL + XF_CoreShared.GenerateParams.VoltType.vtrms_m20dbu.ToDouble();
                    // Only the first four typech entries are set: kNo when no channel is under
                    // test, kMute otherwise. Any further entries keep what the GenerateParams
                    // constructor gave them.
                    if (ref_ch < 0)
                    {
                        genStruct.typech[0] = XF_CoreShared.GenerateChannelType.kNo;
                        genStruct.typech[1] = XF_CoreShared.GenerateChannelType.kNo;
                        genStruct.typech[2] = XF_CoreShared.GenerateChannelType.kNo;
                        genStruct.typech[3] = XF_CoreShared.GenerateChannelType.kNo;
                    }
                    else
                    {
                        genStruct.typech[0] = XF_CoreShared.GenerateChannelType.kMute;
                        genStruct.typech[1] = XF_CoreShared.GenerateChannelType.kMute;
                        genStruct.typech[2] = XF_CoreShared.GenerateChannelType.kMute;
                        genStruct.typech[3] = XF_CoreShared.GenerateChannelType.kMute;
                    }

                    byte[] paylod_gen = null; int idx_packetgen = 0; int len_packetgen = 0;
                    Messages.MsgFactory.Create_SendGenerateParams(device.Protocol, device.FWRevision,
                        WCommon.CommonDef.MODPIN_DIR_INPUT, idx_ch_gen, idx_ch, genStruct,
                        false, ref paylod_gen, ref idx_packetgen, ref len_packetgen);
                    // Only the first channel of each block carries the block index; the rest pass -1.
                    idx_pg = idx_ch_gen == 0 ? idx : -1;
                    renmerel.EnqueueMsg(device, opcode, WCommon.PayloadVerMan.Standard, paylod_gen,
                        idx_packetgen, len_packetgen, device.devinfo.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), idx_pg, -1,
                        XF_CoreShared.DevicePauseStreaming.kNONE, 5000);
                    break;

                case SpeakerQCTest.SendGenerate_EndLoop:
                    // Re-enters Process directly for each remaining input pin. With NumPinIn 2,
                    // pins 0 and 1 are sent, and the following pass moves on to UnMuteOutput.
                    idx_ch++;
                    if (idx_ch < device.NumPinIn)
                    {
                        state = (int)SpeakerQCTest.SendGenerate;
                        Process();
                    }
                    else
                        GoToNextStep();
                    break;

                case SpeakerQCTest.UnMuteOutput:
                    // Runs only on the negative-channel path, where MuteOutput never ran. Left and
                    // right are opened, and the subwoofers follow the same model rules as in
                    // MuteOutput. With a channel under test, the mutes set in MuteOutput are left
                    // as they are.
                    if (ref_ch < 0)
                    {
                        var pin_mute = new bool[device.NumModOut];
                        if (device.solnerex_model == XF_CoreShared.SOLNEREXModel.TWIN1 || device.solnerex_model == XF_CoreShared.SOLNEREXModel.TWIN2)
                        {
                            pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_LEFT] = false;
                            pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_RIGHT] = false;
                            if (device.FWRevision >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SUBWOOFER_SUPPORT))
                            {
                                pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER] = true;
                                pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER3] = true;
                            }
                        }
                        else if (device.solnerex_model == XF_CoreShared.SOLNEREXModel.EDDX1 || device.solnerex_model == XF_CoreShared.SOLNEREXModel.EDDX2)
                        {
                            pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_LEFT] = false;
                            pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_RIGHT] = false;
                            pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER] = false;
                            pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER3] = true;
                        }
                        else if (device.solnerex_model == XF_CoreShared.SOLNEREXModel.PIVOT || device.solnerex_model == XF_CoreShared.SOLNEREXModel.TIE)
                        {
                            pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_LEFT] = false;
                            pin_mute[WCommon.CommonDef.INTERNALPIN_OUTMOD_RIGHT] = false;
                        }

                        byte[] paylod_spmute = null;
                        int idx_packet2 = 0, len_packet2 = 0;
                        PayloadVer payloadver_spmute = WCommon.PayloadVerMan.Standard;
                        Messages.MsgFactory.Create_SendPinMute(device.Protocol, device.FWRevision, device.count_msg,
                            WCommon.CommonDef.MODPIN_DIR_OUTPUT, 1, pin_mute,
                            ref paylod_spmute, ref idx_packet2, ref len_packet2, ref payloadver_spmute);

                        renmerel.EnqueueMsg(device, opcode, payloadver_spmute, paylod_spmute,
                            idx_packet2, len_packet2, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, renmerel.CurrLiveMem,
                            XF_CoreShared.DevicePauseStreaming.kNONE, 5000);
                    }
                    else
                        GoToNextStep();
                    break;

                case SpeakerQCTest.EndSuccess:
                    End(ErrorLog.Success);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Always returns Success regardless of err. The LED test starts only after the base End
        /// has run, and it receives this machine's opcode and the LED_OFF value.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            base.End(err);
            if (bTestLED)
                device.StateMachine_ManProductTest_Init(XF_CoreShared.ManTestType.kLED, null, null, ref_hWnd, opcode, (int)XF_CoreShared.ManTestLED.LED_OFF, device);
            return ErrorLog.Success;
        }
    }
}
