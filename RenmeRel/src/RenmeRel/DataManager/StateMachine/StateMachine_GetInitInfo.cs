/*
 * Runs the start-up information exchange with one device as a state machine driven by Process.
 * Most request states build a message with MsgFactory, enqueue it to the device and return, and
 * the matching return state parses the reply into the device's devinfo and parameters, then moves
 * on. Init takes a snapshot of serial and pin counts into InitData and makes the first Process
 * call. The fields idx_ch, idx_lv, idx_pkg and hwpreset_curr_sel hold loop positions between
 * calls. Runs stop early on the short path or for bootloader firmware. End applies the result to
 * the device, logs it and, on success, starts follow-up checks.
 */
using System;
using System.Collections.Generic;
using RenmeRel.Messages;
using XF_CoreCommon;
using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;

namespace RenmeRel.DataManager.StateMachine
{
    public class StateMachine_GetInitInfo : StateMachineManager
    {
        #region Constructor

        /// <summary>
        /// Gives init_data and the preset selection array usable values before Init runs. Init
        /// replaces init_data each time.
        /// </summary>
        public StateMachine_GetInitInfo(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
        {
            init_data = new InitData();
            bStartKeepAlive = true;
            idx_pkg = 0;
            hwpreset_curr_sel = new int[8];
        }

        #endregion

        #region InitData

        /// <summary>
        /// Values copied from the device by Init, plus the caller's options. Later states compare
        /// the board's reply against them, and End reads the options.
        /// </summary>
        public class InitData
        {
            /*************Input Param***************/
            public ulong SN;
            public FWType fw_type;
            public int num_preset;
            /// <summary>
            /// End passes this negated to device.InitAllocParams. ReturnBoardInfo forces it to true
            /// when the pin counts change.
            /// </summary>
            public Boolean bInit;
            /// <summary>
            /// When true, the name request is skipped and the run ends right after advanced board
            /// info page 1, leaving out network, audio, pin and preset states.
            /// </summary>
            public Boolean bShortPath;
            public Boolean bShowInEventView;
            /// <summary>
            /// Pin counts as they were before the board reply. ReturnBoardInfo compares them with
            /// the device's counts afterwards to decide whether to reallocate.
            /// </summary>
            public int num_pinin;
            public int num_pinout;
            #region Constructor

            public InitData()
            {

            }

            #endregion
        }

        /// <summary>
        /// Replaced on every Init, so nothing from a previous run is carried into the next
        /// comparison.
        /// </summary>
        private InitData init_data;

        #endregion

        #region States

        /// <summary>
        /// The order of these values matters. ReqNameID skips with state += 2, and the Req states
        /// that skip their own request go straight on to their Return state, which is why several
        /// Return states accept a null reply.
        /// </summary>
        private enum GetInitInfoState : int
        {
            ReqFWInfo,
            ReturnFWInfo,
            ReqBoardInfo,
            ReturnBoardInfo,
            ReqNameID,
            ReturnNameID,
            ReqAdvInfoPg0,
            ReturnAdvInfoPg0,
            ReqAdvInfoPg1,
            ReturnAdvInfoPg1,
            ReqEthernetInfo,
            ReturnEthernetInfo,
            SetDHCP,
            ReturnDHCP,
            Bootloeader_ExitPath,
            ReqPowerStatus,
            ReturnPowerStatus,
            ReqAudioData,
            ReturnAudioData,
            ReqLimiterBypass,
            ReturnLimiterBypass,
            ReqPinOutput,
            ReturnPinOutput,
            ReqHWPresetSel,
            ReturnHWPresetSel,
            ReqHWPresetBlockInfo,
            ReturnHWPresetBlockInfo,
            HWPreset_FirstEntry,
            HWPreset_FIRIn_InitLoop,
            HWPreset_ReqFIRIn,
            HWPreset_ReturnFIRIn,
            HWPreset_ReqFIRInCustom,
            HWPreset_ReturnFIRInCustom,
            HWPreset_EndLoop,
            HWPreset_LastEntry,
            EndSuccess,
            NumState,
        }

        #endregion

        #region State Machine Functions

        /// <summary>
        /// Set true by the constructor and by Init. End only starts the keep-alive message when it
        /// is set.
        /// </summary>
        private Boolean bStartKeepAlive;
        /// <summary>
        /// Preset position being checked. Index 0 is kept at 1, and indices 1 and 2 count through
        /// the positions of two hardware controls like the digits of an odometer.
        /// </summary>
        private int[] hwpreset_curr_sel;
        /// <summary>
        /// Package index for a custom FIR read that spans several replies. It is reset when a plain
        /// FIR reply arrives and raised on each FIRCustomNeedNextPkg.
        /// </summary>
        private int idx_pkg;
        /// <summary>
        /// Becomes true only after every preset position passes the custom FIR check.
        /// HWPreset_EndLoop copies it into bFIR_onDevice.
        /// </summary>
        private Boolean bHWPresetFIROK;

        /// <summary>
        /// Starts a run. base.Init is called before any state is used, retstate records where End
        /// reports back, and the device values are copied before the first Process call so later
        /// comparisons see the pre-exchange values. The returned value is the local Success.
        /// </summary>
        public ErrorLog Init(Boolean bInit, Boolean bShowInEventView, Boolean bShortPath, int mockid, StateMachineReturnState _state)
        {
            var ret = WCommon.ErrorLog.Success;
            base.Init(72000);
            retstate = _state;

            init_data = new InitData();
            init_data.bInit = bInit;
            init_data.bShortPath = bShortPath;
            init_data.bShowInEventView = bShowInEventView;

            bStartKeepAlive = true;

            // These copies are taken before ReturnBoardInfo can change the device's pin counts.
            // That is what lets the count comparison there detect a change.
            init_data.SN = device.SN;
            init_data.fw_type = device.FWType;
            init_data.num_preset = device.devinfo.fwInfo.num_preset;
            init_data.num_pinin = device.NumPinIn;
            init_data.num_pinout = device.NumPinOut;

            // Sends the request for whatever state base.Init left, without a reply buffer.
            Process();

            return ret;
        }

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            // Each call handles a single state. Request states return after enqueuing, and the
            // reply comes back through a later Process call with rcvd and len filled in.
            var _state = (GetInitInfoState)state;
            switch (_state)
            {
                // The firmware, board and name requests go to the broadcast address. From advanced
                // board info onward, messages use device.ID.
                case GetInitInfoState.ReqFWInfo:
                    {
                    byte[] outmsg = null;
                    var outmsg_len = 0;
                    var outmsg_cap = 0;
                    MsgFactory.Create_GetDeviceFWInfo(ref outmsg, ref outmsg_len, ref outmsg_cap);
                    renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, CommonDef.DEV_BROADCAST_ADDRESS,
                                      new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                    break;
                    }
                case GetInitInfoState.ReturnFWInfo:
                    // The parsed firmware info supplies num_preset and other values that the board
                    // info step builds on.
                    MsgParser.Parse_GetDeviceFWInfo(rcvd, len, ref device.devinfo.fwInfo);
                    GoToNextStep();
                    break;

                case GetInitInfoState.ReqBoardInfo:
                    byte[] _outmsg = null;
                    var _outmsg_len = 0;
                    var _outmsg_cap = 0;
                    // The request carries the device firmware revision, the software revision, the
                    // manufacturer ID and an NTP time stamp.
                    MsgFactory.Create_GetDeviceBoardInfo(device.FWRevision, renmerel.SWRevision, renmerel.man.ID, NativeUtility.GetNTPTimeStamp_Wrapper(), ref _outmsg, ref _outmsg_len, ref _outmsg_cap);
                    renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, _outmsg, _outmsg_len, _outmsg_cap, CommonDef.DEV_BROADCAST_ADDRESS,
                                      new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                    break;

                case GetInitInfoState.ReturnBoardInfo:
                    // The board reply fills boardInfo and the first licence entry, and the parse
                    // depends on the firmware revision.
                    MsgParser.Parse_GetDeviceBoardInfo(device.FWRevision, rcvd, len, ref device.devinfo.boardInfo, ref device.devinfo.lic_array[0]);
                    device.devinfo.bBoardInfoDone = true;
                    device.devinfo.SetDeviceLogo();
                    // Older firmware with board clock value 2 gets the second sample-rate entry
                    // marked available.
                    if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.FRAMESIZE) && device.devinfo.boardInfo.clock == 2)
                    {
                        device.devinfo.fwInfo.availableSR[1] = true;
                    }
                    // A device that reported no input pins takes the board's hardware input count,
                    // capped at NUMCHSW_MAX. For example, a cap of 16 and 24 hardware inputs give
                    // 16.
                    if (device.NumPinIn == 0)
                    {
                        device.devinfo.fwInfo.num_pinin = (Math.Min(CommonDef.NUMCHSW_MAX, device.devinfo.boardInfo.num_HW_in));
                    }
                    if (device.NumPinOut == 0)
                    {
                        device.devinfo.fwInfo.num_pinout = (Math.Min(CommonDef.NUMCHSW_MAX, device.devinfo.boardInfo.num_HW_out));
                    }
                    // If the counts now differ from the Init snapshot, the parameter arrays sized
                    // by them are rebuilt, and bInit makes End do a full InitAllocParams.
                    if (init_data.num_pinin != device.NumPinIn || init_data.num_pinout != device.NumPinOut)
                    {
                        init_data.bInit = true;
                        device.InitAlloc_NUMCHSW_MAX_Depending();
                    }
                    // The firmware vectors are allocated after the pin counts are settled, whether
                    // or not they changed.
                    device.devinfo.fwInfo.InitAllocVect();

                    // For firmware before the IsDMAT_FLAG change, IsDMAT32 is derived here: true
                    // only when CoreVer equals 196, otherwise false. Newer firmware keeps the
                    // parsed value.
                    if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.IsDMAT_FLAG))
                    {
                        if (device.devinfo.boardInfo.CoreVer == 196)
                        {
                            device.devinfo.fwInfo.IsDMAT32 = true;
                        }
                        else
                        {
                            device.devinfo.fwInfo.IsDMAT32 = false;
                        }
                    }
                    // A manufacturer ID that does not match ends the run with Manufacturerid. End
                    // then marks the device inconsistent for its manufacturer.
                    if(!Utility.IsDeviceIDCompatible(device.FWType, (byte)device.devinfo.boardInfo.manufacturer_id, (byte)(renmerel.man.ID), false))
                    {
                        End(ErrorLog.Manufacturerid);
                        break;
                    }
                    // A zero snapshot serial skips both the serial match and the discovery
                    // pre-list entry.
                    if (init_data.SN > 0)
                    {
                        // A board that answers with another serial than the one known before is
                        // treated as the device having gone away.
                        if (init_data.SN != device.devinfo.boardInfo.SN)
                        {
                            End(ErrorLog.Dspdisconnected);
                            break;
                        }
                        renmerel.discovery_prelist.Add(device.devinfo);
                    }

                    GoToNextStep();
                    break;
                case GetInitInfoState.ReqNameID:
                    // Skips ReqNameID and ReturnNameID and goes straight to ReqAdvInfoPg0
                    // (ReqNameID plus 2), without waiting for a reply.
                    if (init_data.bShortPath)
                    {
                        state += 2;
                        Process();
                        break;
                    }
                    byte[] outmsg_nameid = null;
                    var outmsg_nameid_len = 0;
                    var outmsg_nameid_cap = 0;
                    MsgFactory.Create_GetDeviceNameAndID(ref outmsg_nameid, ref outmsg_nameid_len, ref outmsg_nameid_cap);
                    renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg_nameid, outmsg_nameid_len, outmsg_nameid_cap, CommonDef.DEV_BROADCAST_ADDRESS,
                                      new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                    break;
                case GetInitInfoState.ReturnNameID:
                    // The model setting is refreshed right after the name and ID are parsed.
                    MsgParser.Parse_GetDeviceNameAndID(rcvd, len, device.devinfo);
                    device.SetSOLNEREXModel();
                    GoToNextStep();
                    break;
                case GetInitInfoState.ReqAdvInfoPg0:                    
                    // Page 0 is only requested from firmware at or after AMPLI_PINAUX. Older
                    // devices go straight to the return state, which then finds no reply and
                    // parses nothing.
                    if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.AMPLI_PINAUX))
                    {
                        byte[] outmsg = null;
                        var outmsg_len = 0;
                        var outmsg_cap = 0;
                        MsgFactory.Create_GetDeviceAdvancedBoardInfo(0, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                        break;
                    }
                    GoToNextStep();
                    break;
                case GetInitInfoState.ReturnAdvInfoPg0:
                    // The null and zero-length check lets this state run without a reply when the
                    // request was skipped.
                    if (rcvd != null && len != 0)
                    {
                        MsgParser.Parse_GetDeviceAdvancedBoardInfo(device.FWRevision, rcvd, len, 0, device.devinfo);
                    }
                    GoToNextStep();
                    break;

                // Page 1 follows the same pattern but is gated on the PREMIC_LIB firmware change.
                case GetInitInfoState.ReqAdvInfoPg1:
                    if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.PREMIC_LIB))
                    {
                        byte[] outmsg = null;
                        var outmsg_len = 0;
                        var outmsg_cap = 0;
                        MsgFactory.Create_GetDeviceAdvancedBoardInfo(1, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                        break;
                    }
                    GoToNextStep();
                    break;
                case GetInitInfoState.ReturnAdvInfoPg1:
                    if (rcvd != null && len != 0)
                    {
                        MsgParser.Parse_GetDeviceAdvancedBoardInfo(device.FWRevision, rcvd, len, 1, device.devinfo);
                    }
                    // The short path ends here with success, after board, name-free and advanced
                    // info only.
                    if(init_data.bShortPath)
                    {
                        state = (int)GetInitInfoState.EndSuccess;
                        Process();
                        break;
                    }
                    GoToNextStep();
                    break;
                case GetInitInfoState.ReqEthernetInfo:
                    {
                        byte[] outmsg = null;
                        var outmsg_len = 0;
                        var outmsg_cap = 0;
                        MsgFactory.Create_GetEthernetInfo(ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                        break;
                    }
                case GetInitInfoState.ReturnEthernetInfo:
                    MsgParser.Parse_GetEthernetInfo(rcvd, len, device.devinfo.comm_info);
                    GoToNextStep();
                    break;
                // DHCP is switched on when the device reports it off. The change runs in the DHCP
                // state machine, which is given ReturnDHCP as its return state, so this run
                // resumes there.
                case GetInitInfoState.SetDHCP:
                    {
                        var setDHCP = true;
                        if (device.devinfo.comm_info.bUseDHCP != setDHCP)
                        {
                            var change_devices = new List<DeviceParams>();
                            change_devices.Add(device);
                            var bPreviousDHCP = new List<bool>();
                            // The single-entry list holds the value true, matching the single
                            // device in change_devices.
                            bPreviousDHCP.Add(setDHCP);

                            renmerel.sm_ChangeDHCP.Init(change_devices, bPreviousDHCP, null, new StateMachineReturnState(opcode, (int)GetInitInfoState.ReturnDHCP, device));
                            break;
                        }
                        // A device already using DHCP moves on without starting the other machine.
                        GoToNextStep();
                    }
                    break;
                case GetInitInfoState.ReturnDHCP:
                    GoToNextStep();
                    break;

                case GetInitInfoState.Bootloeader_ExitPath:
                    // Bootloader firmware ends successfully here and skips power, audio, pin and
                    // preset states.
                    if (device.FWType == FWType.Bootloader)
                    {
                        state = (int)GetInitInfoState.EndSuccess;
                        Process();
                        break;
                    }
                    GoToNextStep();
                    break;
                case GetInitInfoState.ReqPowerStatus:
                    // Waits up to 120000 ms for the device's processor to be ready through a
                    // separate device routine, which returns to ReturnPowerStatus.
                    device.StateMachine_WaitForDSPReady_Init(120000, opcode, (int)GetInitInfoState.ReturnPowerStatus, device);
                    break;
                case GetInitInfoState.ReturnPowerStatus:
                    GoToNextStep();
                    break;
                case GetInitInfoState.ReqAudioData:
                    {
                        byte[] outmsg = null;
                        var outmsg_len = 0;
                        var outmsg_cap = 0;
                        MsgFactory.Create_GetAudioDataInfo(device.FWRevision, ref outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                        break;
                    }
                case GetInitInfoState.ReturnAudioData:
                    // bValid is set before the parse, so it is true even if the parse fills
                    // nothing.
                    device.new_params.bValid = true;
                    MsgParser.Parse_GetAudioDataInfo(device.FWRevision, rcvd, len, device.devinfo.audio_settings, ref device.genparams.bFIRAlign, ref device.genparams.bLimAlign, ref device.genparams.bLimHWAlign, device.genparams.source);
                    // Records whether the device already holds the default standby parameters, as
                    // judged by renmerel.
                    device.new_params.bStandbyDefParams_onDevice = renmerel.CheckForDefaultStandbyParams(device);
                    // Channel counter reset for the later pin output loop.
                    idx_ch = 0;
                    GoToNextStep();
                    break;

                // Only channel 0, in block 0, is queried for the limiter bypass state.
                case GetInitInfoState.ReqLimiterBypass:
                    {
                        var idx_block = 0;
                        var ch = 0;
                        byte[] outmsg = null;
                        var outmsg_len = 0;
                        var outmsg_cap = 0;
                        var payloadVer = PayloadVerMan.Standard;
                        MsgFactory.Create_GetOutModuleExternalChange(device.FWRevision, device.count_msg, ch, ref outmsg, ref outmsg_len, ref outmsg_cap, ref payloadVer);
                        renmerel.EnqueueMsg(device, opcode, payloadVer, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), idx_block, timeout_ms: 5000);
                        break;
                    }                
                case GetInitInfoState.ReturnLimiterBypass:
                    // Without a reply, bLimiterSWBypass keeps its previous value. The temporary
                    // parse data is built for the device's normal sample rate.
                    if (rcvd != null && len > 0)
                    {
                        var tmp = new ParseOutMod_TmpData(device.GetSampleRate(FSSRGet.NORMAL));
                        MsgParser.Parse_GetOutModuleExternalChange(device.FWRevision, rcvd, len, ref tmp);
                        device.new_params.bLimiterSWBypass = tmp.limiter.bBypass;
                    }
                    idx_ch = 0;
                    GoToNextStep();
                    break;

                case GetInitInfoState.ReqPinOutput:
                    {
                        // A flat channel index is split into a block and a position within it.
                        // With a block size of 8, channel 9 gives block 1 and position 1.
                        var idx_block = idx_ch / CommonDef.NUMCHDSP_MAX;
                        var ch_in_block = idx_ch % CommonDef.NUMCHDSP_MAX;
                        byte[] outmsg = null;
                        var outmsg_len = 0;
                        var outmsg_cap = 0;
                        var payloadVer = PayloadVerMan.Standard;
                        MsgFactory.Create_GetPinOutputDataFromDSP(device.FWRevision, device.count_msg, idx_lv, idx_ch, ch_in_block,
                                                                  ref outmsg, ref outmsg_len, ref outmsg_cap, ref payloadVer);
                        // Only the first channel of a block is enqueued with its block index.
                        // Every other channel passes -1.
                        if (ch_in_block != 0)
                            idx_block = -1;
                        renmerel.EnqueueMsg(device, opcode, payloadVer, outmsg, outmsg_len, outmsg_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), idx_block, timeout_ms: 5000);
                        break;
                    }                
                case GetInitInfoState.ReturnPinOutput:
                    {
                        // Parses channel idx_ch of live memory idx_lv into pin_output and
                        // pin_amplifier.
                        MsgParser.Parse_GetPinOutputDataFromDSP(device.FWRevision, idx_ch, rcvd, len, ref device.pin_output[idx_lv][idx_ch], ref device.pin_amplifier[idx_ch]);
                        // The codec copy array is created on the first channel, sized by
                        // NumPinOut, so each later channel has an entry to copy into.
                        if (idx_ch == 0)
                        {
                            device.new_params.outcodec_onDevice = new CodecOutInfo[device.NumPinOut];
                            for (UInt32 p = 0; p < device.NumPinOut; p++)
                            {
                                device.new_params.outcodec_onDevice[p] = new CodecOutInfo();
                            }
                        }
                        device.new_params.outcodec_onDevice[idx_ch].Copy(device.pin_output[idx_lv][idx_ch].codec);

                        // Any channel whose codec gain is not -6 clears bOutCodecGainOK. No state
                        // in this machine sets it back to true.
                        if(device.pin_output[idx_lv][idx_ch].codec.gain != -6)
                            device.new_params.bOutCodecGainOK = false;

                        idx_ch++;
                        // Loops back to ReqPinOutput until every output pin has been read. For 4
                        // pins, channels 0 to 3 are read and then the loop moves on.
                        if (idx_ch < device.NumPinOut)
                        {
                            state = (int)GetInitInfoState.ReqPinOutput;
                            Process();
                            break;
                        }
                        // idx_pg and idx_ch are reset for the preset states.
                        idx_pg = 0;
                        idx_ch = 0;
                        GoToNextStep();
                        break;
                    }

                case GetInitInfoState.ReqHWPresetSel:
                    // The current preset selection is read only from non-bootloader firmware at or
                    // after the HWPRESET change.
                    if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.HWPRESET)
                        && device.FWType != FWType.Bootloader)
                    {
                        byte[] outmsgc = null;
                        var outmsgc_len = 0;
                        var outmsgc_cap = 0;
                        MsgFactory.Create_GetCurrSelHWPreset(ref outmsgc, ref outmsgc_len, ref outmsgc_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsgc, outmsgc_len, outmsgc_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                        break;
                    }
                    GoToNextStep();
                    break;
                case GetInitInfoState.ReturnHWPresetSel:
                    if (rcvd != null && len != 0)
                    {
                        // The selection is parsed into device.extHWctr, which later decides
                        // whether the preset check runs.
                        MsgParser.Parse_GetCurrSelHWPreset(rcvd, len, device.extHWctr);
                    }
                    GoToNextStep();
                    break;
                // The block info request uses the same gate, and its return state skips the parse
                // when no reply came.
                case GetInitInfoState.ReqHWPresetBlockInfo:
                    if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.HWPRESET)
                        && device.FWType != FWType.Bootloader)
                    {
                        byte[] outmsgd = null;
                        var outmsgd_len = 0;
                        var outmsgd_cap = 0;
                        MsgFactory.Create_GetBlockInfoHWPreset(ref outmsgd, ref outmsgd_len, ref outmsgd_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsgd, outmsgd_len, outmsgd_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 10000);
                        break;
                    }
                    GoToNextStep();
                    break;
                case GetInitInfoState.ReturnHWPresetBlockInfo:
                    if (rcvd != null && len != 0)
                    {
                        MsgParser.Parse_GetBlockInfoHWPreset(device.FWRevision, rcvd, len, device.extHWctr);
                    }
                    GoToNextStep();
                    break;

                case GetInitInfoState.HWPreset_FirstEntry:
                    {
                        // The flags start false so that any early exit leaves the FIR state
                        // reported as absent.
                        device.new_params.bFIR_onDevice = false;
                        bHWPresetFIROK = false;
                        hwpreset_curr_sel = new int[8];
                        // The check starts at position 0 of both controls.
                        hwpreset_curr_sel[0] = 1;
                        hwpreset_curr_sel[1] = 0;
                        hwpreset_curr_sel[2] = 0;
                        // The FIR check is skipped for firmware before HWPRESET, devices without
                        // live data presets, or an invalid hardware control. In that case
                        // bFIR_onDevice stays false.
                        if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.HWPRESET)
                        || !device.devinfo.fwInfo.bLiveDataPreset || !device.extHWctr.IsValid)
                        {
                            state = (int)GetInitInfoState.HWPreset_LastEntry;
                            Process();
                            break;
                        }
                        idx_ch = 0;
                        // Selects live memory index NumLiveMem for the check. HWPreset_EndLoop
                        // later restores renmerel.CurrLiveMem.
                        idx_lv = device.NumLiveMem;
                        byte[] outmsgb = null;
                        var outmsgb_len = 0;
                        var outmsgb_cap = 0;
                        // This message uses the device's bAllMsg async setting, unlike most
                        // requests here, which pass false.
                        CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, idx_lv, out outmsgb, ref outmsgb_len, ref outmsgb_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsgb, outmsgb_len, outmsgb_cap, device.ID,
                                                   new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                        break;
                    }

                case GetInitInfoState.HWPreset_FIRIn_InitLoop:
                    {
                        byte[] outmsga = null;
                        var outmsga_len = 0;
                        var outmsga_cap = 0;
                        // Sends the preset position under test, held in hwpreset_curr_sel.
                        MsgFactory.Create_SendCurrSelHWPreset(device.Protocol, hwpreset_curr_sel, true, false, ref outmsga, ref outmsga_len, ref outmsga_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsga, outmsga_len, outmsga_cap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                        break;
                    }
                case GetInitInfoState.HWPreset_ReqFIRIn:
                    {
                        // _idx_lv is the block of idx_ch and is used only as the queue block
                        // index. The FIR request itself takes idx_lv and the position inside the
                        // block.
                        var _idx_lv = idx_ch / CommonDef.NUMCHDSP_MAX;
                        var _idx_ch = idx_ch % CommonDef.NUMCHDSP_MAX;
                        byte[] _msg = null;
                        var _msglen = 0;
                        var _msgcap = 0;
                        // Asks for the FIR input filter of the selected channel.
                        MsgFactory.Create_GetFIRFilter(device.FWRevision, 0, idx_lv, _idx_ch, ref _msg, ref _msglen, ref _msgcap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, _msg, _msglen, _msgcap, device.ID,
                                          new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), _idx_lv, timeout_ms: 5000);
                        break;
                    }
                case GetInitInfoState.HWPreset_ReturnFIRIn:
                    {
                        var ret = false;
                        // The package counter restarts before any custom FIR read.
                        idx_pkg = 0;
                        if (rcvd != null && len != 0)
                        {
                            var _idx_ch = idx_ch;
                            // The FIR parse fills the channel object, and bUseCustom tells whether
                            // a custom filter is active.
                            var dummy = new FIRChannelParams(_idx_ch, device.GetSampleRate(FSSRGet.NORMAL));
                            FIRChannelParams param = null;
                            var bCustomAll = false;
                            MsgParser.Parse_GetFIRFilter(device.FWRevision, _idx_ch, device.GetSampleRate(FSSRGet.NORMAL), rcvd, len, ref dummy, ref param, ref bCustomAll);
                            // If the FIR input is not custom (or the parse produced no channel),
                            // the device is not in the expected state. The check stops through
                            // EndLoop, which restores the live memory, and bFIR_onDevice stays
                            // false.
                            if (dummy == null || dummy.bUseCustom != true)
                            {
                                ret = true;
                            }
                            else
                                ret = false;
                        }
                        if (ret)
                        {
                            state = (int)GetInitInfoState.HWPreset_EndLoop;
                            Process();
                            break;
                        }
                        else
                        {
                            GoToNextStep();
                            break;
                        }
                    }
                case GetInitInfoState.HWPreset_ReqFIRInCustom:
                    // Requests package idx_pkg of the custom FIR for channel idx_ch in live memory
                    // idx_lv. The reply arrives at HWPreset_ReturnFIRInCustom.
                    device.DevMsg_GetFIRFIlterCustom_Req(ApplicationTab.firin, idx_lv, idx_ch, idx_pkg, opcode);                    
                    break;
                case GetInitInfoState.HWPreset_ReturnFIRInCustom:
                    {
                        // Starts as true, so a call with no reply counts the position as passed.
                        var ret = true;
                        var needNextPkg = false;
                        if (rcvd != null && len != 0)
                        {
                            var param = new FIRChannelParams(idx_ch, device.GetSampleRate(FSSRGet.NORMAL));
                            var errlog = device.DevMsg_GetFIRFIlterCustom_Return(ApplicationTab.firin, opcode, idx_lv, idx_ch, rcvd, len, ref idx_pkg, ref param, ref param);
                            // A multi-package filter raises idx_pkg and requests the next package
                            // before any check is made.
                            if (errlog == ErrorLog.FIRCustomNeedNextPkg)
                            {
                                idx_pkg++;
                                needNextPkg = true;
                            }
                            else if (errlog == ErrorLog.Success ||
                                     errlog == ErrorLog.FircustomNotaps ||
                                     errlog == ErrorLog.Invaliddata)
                            {
                                // A position passes only with exactly 8 taps whose first two
                                // decimal values are 1 and 0. Any other length or value fails.
                                if (param.custom.len == 8)
                                {
                                    if (param.custom.taps_dec[0] == 1 && param.custom.taps_dec[1] == 0)
                                        ret = true;
                                    else
                                        ret = false;
                                }
                                else
                                    ret = false;
                            }
                            else
                            {
                                ret = false;
                            }
                        }
                        if (needNextPkg)
                        {
                            state = (Int32)GetInitInfoState.HWPreset_ReqFIRInCustom;
                            Process();
                            break;
                        }
                        else if (ret)
                        {
                            var hasNext = false;
                            // Advances to the next position. For example, with num_pos[1] = 3 and
                            // num_pos[2] = 2, the positions checked are (0,0) (1,0) (2,0) (0,1)
                            // (1,1) (2,1), six in all.
                            hwpreset_curr_sel[0] = 1;
                            hwpreset_curr_sel[1]++;
                            if (hwpreset_curr_sel[1] < device.extHWctr.num_pos[1])
                            {
                                hasNext = true;
                            }
                            else
                            {
                                hwpreset_curr_sel[1] = 0;
                                hwpreset_curr_sel[2]++;
                                if (hwpreset_curr_sel[2] < device.extHWctr.num_pos[2])
                                {
                                    hasNext = true;
                                }
                                else
                                    hasNext = false;
                            }
                            // With a position still left, the run goes back to sending that
                            // selection.
                            if (hasNext)
                            {
                                state = (int)GetInitInfoState.HWPreset_FIRIn_InitLoop;
                                Process();
                                break;
                            }
                            else
                            {
                                // Every position passed, so the success flag is set before moving
                                // on to EndLoop.
                                idx_ch = 0;
                                bHWPresetFIROK = true;
                                GoToNextStep();
                                break;
                            }
                        }
                        else
                        {
                            // A failing position also restores live memory through EndLoop, and
                            // bFIR_onDevice stays false in this case.
                            state = (int)GetInitInfoState.HWPreset_EndLoop;
                            Process();
                            break;
                        }
                    }
                // Runs after all positions pass and after any failure. It puts back the live
                // memory selected in the application.
                case GetInitInfoState.HWPreset_EndLoop:
                    {
                        byte[] outmsg = null;
                        var outmsg_len = 0;
                        var outmsg_cap = 0;
                        CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, renmerel.CurrLiveMem, out outmsg, ref outmsg_len, ref outmsg_cap);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, device.ID,
                                                   new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), timeout_ms: 5000);
                        // bFIR_onDevice is set here, so it is true only when the whole preset loop
                        // passed.
                        device.new_params.bFIR_onDevice = bHWPresetFIROK;
                        break;
                    }

                // Also the target when the preset check is skipped, so both paths continue from
                // the same point.
                case GetInitInfoState.HWPreset_LastEntry:
                    GoToNextStep();
                    break;

                // Reached as the final state of the full path and as the jump target for the short
                // path and for bootloader firmware.
                case GetInitInfoState.EndSuccess:
                    End(ErrorLog.Success);
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region End

        /// <summary>
        /// Finishes a run. It updates the device and selection, marks failures on the device, logs
        /// the result, calls base.End, then starts the follow-up checks on success. It returns
        /// Success whatever err was.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            // Hides the discovery progress bar first, on every result.
            renmerel.MainWin.ShowDiscoveryProgressBar(false);
            // Needtcprestart also sets up parameters and keep-alive here. It still falls into the
            // failure marking below, because it is not Success.
            if (err == ErrorLog.Success || err == ErrorLog.Needtcprestart)
            {
                // A first-time or pin-changed run (bInit true) passes false.
                device.InitAllocParams(!init_data.bInit);
                if (bStartKeepAlive)
                {
                    // Keep-alive is re-enabled for this opcode and a keep-alive message is queued.
                    // It carries the keep-alive parameters only for the current device.
                    device.DisableKeepAlive(false, opcode);
                    renmerel.EnqueueMessageKeepAlive(device, device.IsCurrent ? renmerel.keepalive_params : null);
                }

                // The device is marked unfinalized, and it becomes the current device when the
                // present current device is not selectable.
                device.SetUnfinalized(true);
                if (!renmerel.CurrentDevice.IsSelectable)
                {
                    renmerel.SetCurrentDevice(device, false);
                }
                // Only a successful run started without a return opcode refreshes the discovery
                // list.
                if (retstate.opcode == 0 && err == ErrorLog.Success)
                {
                    renmerel.DiscoveryDevice_UpdateList(true);
                }
            }

            // Every failure except Changeipfailed renames the device to its serial string and
            // marks it Slave. A manufacturer mismatch is flagged as DeviceManufacturer and
            // everything else as NoConnection.
            if (err != ErrorLog.Success && err != ErrorLog.Changeipfailed)
            {
                if (err == ErrorLog.Manufacturerid)
                {
                    var name = string.Empty;
                    Utility.CreateSNString(device.SN, ref name, false);
                    device.devinfo.Name = name;
                    device.devinfo.Gender = DeviceGender.Slave;
                    device.devinfo.Inconsistent = InconsistentState.DeviceManufacturer;
                }
                else
                {
                    var name = string.Empty;
                    Utility.CreateSNString(device.SN, ref name, false);
                    device.devinfo.Name = name;
                    device.devinfo.Gender = DeviceGender.Slave;
                    device.devinfo.Inconsistent = InconsistentState.NoConnection;
                }
            }

            {
                var sn = device.SN;
                var fw = device.FWRevision;
                // The first 4 bytes of the device address are packed into one number for the log.
                var ip = BitConverter.ToUInt32(device.devinfo.comm_info.Address, 0);
                // The 64-bit serial is logged as its high and low 32-bit halves. For example,
                // 0x0000000100000002 gives 1 and 2.
                renmerel.logman.Log(32804u, (int)ip, (uint)err, 0, device.ID, (int)fw, (int)(sn >> 32), (int)sn, device.Name);
            }

            {
                // Builds a debug line such as "0x00001A2B GetInfo Exit with 0x00 ->
                // Slave-NoConnection", with the serial padded to at least 8 hex digits.
                var e = "0x" + device.SN.ToString("X8") + " GetInfo Exit with 0x" + ((int)err).ToString("X2") +
                        " -> " + device.Gender.ToString() + "-" + device.Inconsistent;
                renmerel.logman.OutDebugString(e);
            }

            // A second log entry is written only when the caller asked for the result to show in
            // the event view.
            if (init_data.bShowInEventView)
            {
                var sn = device.SN;
                var ip = BitConverter.ToUInt32(device.devinfo.comm_info.Address, 0);
                renmerel.logman.Log(32834u, (int)ip, (uint)err, 0, device.ID, 0, (int)(sn >> 32), (int)sn, device.Name);
            }

            // base.End is called after the device has been updated and logged, and before the
            // follow-up checks.
            base.End(err);

            // The follow-up checks run only after success. A device in rescue mode goes straight
            // to the new-firmware screen instead of the firmware version check.
            if (err == ErrorLog.Success)
            {
                if (device.IsInRescueMode)
                {
                    renmerel.MainWin.UpdateGUI_onCheckNewFW(device, true);
                }
                else
                {
                    renmerel.CheckNewFWVersion(device);
                }
                renmerel.CheckforIncompleteUpdate(device);
                renmerel.CheckForHWFixMismatch(device);
                // The saved-configuration check is skipped while the board-swap wizard is shown.
                if (!renmerel.MainWin.WizardBoardSwapUI_IsVisible)
                {
                    renmerel.CheckForConfigOnDatabase(device);
                }
                // The speaker serial check runs only when exactly one device is listed.
                if(renmerel.devices_list.Count == 1)
                {
                    renmerel.CheckForSpeakerSNOnDatabase(device);
                }
            }

            return ErrorLog.Success;
        }

        #endregion
    }
}
