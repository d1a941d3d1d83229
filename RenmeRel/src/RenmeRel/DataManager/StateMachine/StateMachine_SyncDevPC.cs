/*
 * Runs a device-to-PC synchronization as a state machine. Init resets the per-run cursors and
 * temporary buffers and captures the device's streaming and current flags. It then either starts
 * stepping through the SyncDevPCState values with Process(null, 0), or ends at once when the
 * device is neither real nor in one of two incompatible-DSP states. End undoes what Init set up,
 * records whether the run failed, and on success sends the queued source and pin commands before
 * releasing the buffers. The two HWPreset helpers walk hardware presets channel by channel using
 * the idx_i and idx_ch cursors.
 */
using System;
using System.Collections.Generic;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_CoreShared;
using RenmeRel.Messages;

namespace RenmeRel.DataManager.StateMachine
{
    public partial class StateMachine_SyncDevPc : StateMachineManager
    {
        #region MEMBERS
        /// <summary>
        /// Most steps are named as Req.../Return... pairs, with Init/End entries marking loop
        /// bounds. The machine keeps its position as the int of one of these values in the
        /// inherited state field.
        /// </summary>
        private enum SyncDevPCState
        {
            ReqPowerStatus,
            ReturnPowerStatus,

            SendRestoreLive,

            InitAll,
            InitSyncConfig,

            ReqAudioData,
            ReturnAudioData,

            ReqAmpliList,
            ReturnAmpliList,

            ReqMasterGain,
            ReturnMasterGain,

            ReqHWPresetSel,
            ReturnHWPresetSel,
            ReqHWPresetBlockInfo,
            ReturnHWPresetBlockInfo,
            InitLoopLv_Config,
            FirstEntryLoopLv_Config,
            ReqPinInput,
            ReturnPinInput,
            ReqInCodecReference,
            ReturnInCodecReference,
            ReqPinOutput,
            ReturnPinOutput,
            ReqOutCodecReference,
            ReturnOutCodecReference,
            ReqInModConf,
            ReturnInModConf,
            ReqOutModConf,
            ReturnOutModConf,
            ReqGroupList,
            ReturnGroupList,
            EndLoopLv_Config,

            ReqBluetooh,
            ReturnBluetooh,

            InitAmpliUserInfo,
            ReqAmpliUserInfo,
            ReturnAmpliUserInfo,

            ReqGPIOavailable,
            ReturnGPIOavailable,
            ReqGPIOInfo,
            ReturnGPIOInfo,

            EndSyncConfig,

            InitSyncData,

            ReqPresetInfo,
            ReturnPresetInfo,
            InitLoopLv_Data,
            FirstEntryLoopLv_Data,

            ReqLiveMemInfo,
            ReturnLiveMemInfo,

            ReqInModule,
            ReturnInModule,

            ReqMixerMap,
            ReturnMixerMap,

            ReqdXoverMap,
            ReturnXoverMap,

            ReqEQIn1,
            ReturnEQIn1,
            ReqEQIn2,
            ReturnEQIn2,
            ReqFIRIn,
            ReturnFIRIn,
            ReqFIRInCustom,
            ReturnFIRInCustom,

            InModule_EndLoop,

            ReqANCPath,
            ReturnANCPath,
            ReqANCRefFilter,
            ReturnANCRefFilter,
            ReqANCAdaptFilter,
            ReturnANCAdaptFilter,

            ReqAudio3DParams,
            ReturnAudio3DParams,

            ReqOutModule,
            ReturnOutModule,

            ReqPerceptBlock,
            ReturnPerceptBlock,
            ReqPerceptEQ,
            ReturnPerceptEQ,
            ReqPerceptFIR,
            ReturnPerceptFIR,

            ReqEQOut1,
            ReturnEQOut1,
            ReqEQOut2,
            ReturnEQOut2,
            ReqFIROut,
            ReturnFIROut,
            ReqFIROutCustom,
            ReturnFIROutCustom,
            SendFIRProtection,

            ReqSpeakerBlockParams,
            ReturnSpeakerBlockParams,
            EnableAdminSpeakerBlock,

            OutModule_EndLoop,

            UpdateXOAfterSynch,

            ReqSourcesInfo,
            ReturnSourcesInfo,

            ReqZoneList,
            ReturnZoneList,

            ReqZoneParam,
            ReturnZoneParam,

            ReqZoneParam_oldDevice,
            ReturnZoneParam_oldDevice,

            InitGroupParamsLoop,
            ReqGroupData,
            ReturnGroupData,
            SendGroupData,
            EndGroupParamsLoop,

            EndLoopLv_Data,

            ReqLastEvents,
            ReturnLastEvents,

            HWPreset_FirstEntry,
            HWPreset_FIRIn_InitLoop,
            HWPreset_ReqFIRIn,
            HWPreset_ReturnFIRIn,
            HWPreset_ReqFIRInCustom,
            HWPreset_ReturnFIRInCustom,
            HWPreset_EQIn1_InitLoop,
            HWPreset_ReqEQIn1,
            HWPreset_ReturnEQIn1,

            HWPreset_EQOut_InitLoop,
            HWPreset_ReqEQOut,
            HWPreset_ReturnEQOut,
            HWPreset_DelayOut_InitLoop,
            HWPreset_ReqDelayOut,
            HWPreset_ReturnDelayOut,

            HWPreset_GainIn_InitLoop,
            HWPreset_ReqGainIn,
            HWPreset_ReturnGainIn,
            HWPreset_Xover_InitLoop,
            HWPreset_ReqXover,
            HWPreset_ReturnXover,
            HWPreset_Xover_EndLoop,
            HWPreset_EndLoop,
            HWPreset_LastEntry,

            Percept_SetSampleRate,

            EndSuccess,
            /// <summary>
            /// Left last, so its int value equals the number of states declared before it.
            /// </summary>
            NumState,
        }

        /// <summary>
        /// Snapshot of Init's arguments plus the device flags read at that moment. Init leaves
        /// lvStart and lvStop at 0 through new InitData(), and while both are 0 End's command loop
        /// does not run.
        /// </summary>
        public class InitData
        {
            public SyncDevPCMode mode;
            /// <summary>
            /// Read from device.IsStreaming in Init. When true, End calls DevMsg_StartStreaming(0)
            /// whatever the sync result was.
            /// </summary>
            public bool bRestartStreaming;
            public bool bCurrent;
            public int swlv;
            public int dsplv;
            public int lvStart;
            public int lvStop;
            public bool bUpdateGUI;
            public bool bRestoreLive;
            public bool bDoneInitSync;
            public bool bShowInEventView;
        }

        private InitData init_data = new InitData();
        private bool bGetUserGain = false;
        private bool bGetUserMaxVolt = false;
        private bool bGetUserImpedance = false;
        /// <summary>
        /// Nullable, but Init always resets it to false.
        /// </summary>
        bool? bUseCustom = false;
        /// <summary>
        /// Loop cursors shared by the steps and reset to 0 on each Init. The HWPreset helpers use
        /// idx_i as the preset index within the current idx_ch channel.
        /// </summary>
        private int idx_i = 0, idx_j = 0, idx_k = 0, idx_pkg = 0;
        private MixerMap[][] tmp_XOinMap = null;
        private int[][] tmp_XOoutMap = null;
        /// <summary>
        /// Sized 6 x NumModIn x NUMDEVGROUP_MAX by AllocData. Every ID starts at -1 and every label
        /// at string.Empty.
        /// </summary>
        private int[][][] tmp_IDs = null;
        private string[][][] tmp_groups_label = null;
        private XOVERBandParams[][] tmp_DSPxo = null;
        private bool[][] tmp_XObypass = null;
        private uint[] tmp_zone_list = null;
        private int tmp_zone_list_len = 0;        
        private int tmp_zone_list_count = 0;
        int[] group_IDs = null;
        /// <summary>
        /// Both lists are recreated empty in Init and read by End. End sends one command per entry
        /// for each index in lvStart..lvStop.
        /// </summary>
        List<int> src_tocreate;
        List<int> pinsrc_toupdate;
        /// <summary>
        /// Fixed at 8 entries. GetHWPresetPos fills it, and HWPreset_InitLoop sends it as the
        /// current hardware preset selection.
        /// </summary>
        int[] hwpreset_curr_sel = new int[8];

        FIRChannelParams tmp_paramfir = null;
        FIRChannelParams tmp_parampercept = null;

        ParseInMod_TmpData tmp_data_mixermap = null;
        #endregion

        #region CONSTRUCTORS
        public StateMachine_SyncDevPc(RenmeRelApp obj, DeviceParams dev, UInt32 _opcode) : base(obj, dev, _opcode) { }
        #endregion

        #region INIT/END
        public ErrorLog Init(SyncDevPCMode mode, int swlv, int dsplv, bool bRestoreLive, bool bDoneInitSync, bool bUpdateGUI, bool bShowInEventView, StateMachineReturnState _state)
        {
            base.Init(272000);
            this.retstate = _state;
            // A fresh InitData per run, so no flag from a previous sync carries over.
            this.init_data = new InitData();
            bGetUserGain = false;
            bGetUserMaxVolt = false;
            bGetUserImpedance = false;
            bUseCustom = false;
            idx_i = 0; idx_j = 0; idx_k = 0; idx_pkg = 0;
            tmp_paramfir = null;
            tmp_parampercept = null;
            src_tocreate = new List<int>();
            pinsrc_toupdate = new List<int>();
            init_data.bUpdateGUI = bUpdateGUI;
            init_data.mode = mode;
            init_data.bRestartStreaming = device.IsStreaming;
            init_data.bCurrent = device.IsCurrent;
            init_data.swlv = swlv;
            init_data.dsplv = dsplv;
            init_data.bRestoreLive = bRestoreLive;
            init_data.bDoneInitSync = bDoneInitSync;
            init_data.bShowInEventView = bShowInEventView;

            // Buffers are sized from the device's module counts as they are now, and must exist
            // before Process runs any step that fills them.
            AllocData();
            // Only when retstate.opcode is 0 does this machine start the wait bar and suspend
            // keep-alive. End tests the same condition, so each start is paired with a stop.
            if (retstate.opcode == 0)
                device.waitbar.StartWaitBar();
            if (retstate.opcode == 0)
                device.DisableKeepAlive(true, opcode);

            // A wake-up sync skips straight to the hardware preset steps instead of starting from
            // the first state.
            if (mode == SyncDevPCMode.INIT_ON_WAKEUP)
                state = (int)SyncDevPCState.HWPreset_FirstEntry;

            // Steps run for a real device, or for an incompatible one whose state is
            // INCOMPATIBLE_DSP or OUTDATEDDSP_INCOMPATIBLEAPP. Any other device goes through End
            // with Success, which still marks it synced unless the mode is GHOST. Init itself
            // returns Success in both cases.
            if (device.IsReal || (device.IsIncompatible && (device.Inconsistent == InconsistentState.INCOMPATIBLE_DSP ||
                                                            device.Inconsistent == InconsistentState.OUTDATEDDSP_INCOMPATIBLEAPP)))
                Process(null, 0);
            else
                End(WCommon.ErrorLog.Success);

            return WCommon.ErrorLog.Success;
        }

        public override ErrorLog End(ErrorLog err)
        {
            if (retstate.opcode == 0)
                device.waitbar.StopWaitBar();

            if (retstate.opcode == 0)
                device.DisableKeepAlive(false, opcode);

            // Runs for success and failure alike, so the device no longer counts as pending sync
            // once this machine ends.
            renmerel.initconfig_params.dev_tosync.Remove(device.SN);

            // Any result other than Success marks the last reconnection as failed.
            device.devinfo.rcxn_flag.bLastReconnectionFailed = (err != ErrorLog.Success);

            if (init_data.bShowInEventView)
                renmerel.logman.Log(32834, (int)BitConverter.ToUInt32(device.devinfo.comm_info.Address, 0), (uint)err, 0x00, device.ID, 0x00, (int)(device.SN >> 32), (int)device.SN, device.devinfo.Name, null);

            if (init_data.bRestartStreaming)
                device.DevMsg_StartStreaming(0);

            if (err == WCommon.ErrorLog.Success)
            {
                // A GHOST-mode run leaves the sync flags alone. Otherwise a device whose gender is
                // GHOST is promoted to MASTER and marked CONSISTENT.
                if (init_data.mode != SyncDevPCMode.GHOST)
                {
                    device.devinfo.IsSync = true;
                    device.devinfo.bWaitFirstSync = false;
                    renmerel.MainWin.UpdateCurrLiveMemUI();
                    if (device.Gender == DeviceGender.GHOST)
                    {
                        device.devinfo.Gender = DeviceGender.MASTER;
                        device.devinfo.Inconsistent = InconsistentState.CONSISTENT;
                    }
                }
                // For each index from lvStart up to lvStop - 1, first every queued source is
                // created, then every queued pin is updated.
                for (int i = init_data.lvStart; i < init_data.lvStop; i++)
                {
                    foreach (int idx_src in src_tocreate)
                        renmerel.DSPSendCommand(device.ID, true, 65352, i, idx_src);

                    // Sends the pin's source_idx and source_side as they stand in device.pin_input
                    // when End runs.
                    foreach (int idx_pin in pinsrc_toupdate)
                        renmerel.DSPSendCommand(device.ID, false, 65350, i, idx_pin, device.pin_input[i][idx_pin].source_idx, device.pin_input[i][idx_pin].source_side);
                }
            }
            else
            {
                // On failure the device is left unsynced, and bFirstChangeLive is cleared.
                device.devinfo.IsSync = false;
                device.devinfo.bFirstChangeLive = false;
            }

            // Buffers are dropped before base.End, after the last read of pin_input above.
            FreeData();

            base.End(err);
            return WCommon.ErrorLog.Success;
        }
        #endregion

        #region ALLOC-FREE DATA
        public void AllocData()
        {
            // The xover module count sizes the inner maps. For example, with 2 xover modules and
            // NumModIn = 4, the result is 6 x 2 MixerMap objects, each built with 4.
            int NUM_MODULES_TMP = device.GetNumModuleFromTab(ApplicationTab.xover);
            tmp_XOinMap = new MixerMap[6][];
            for (int j = 0; j < 6; j++)
            {
                tmp_XOinMap[j] = new MixerMap[NUM_MODULES_TMP];
                for (int k = 0; k < NUM_MODULES_TMP; k++)
                    tmp_XOinMap[j][k] = new MixerMap(device.NumModIn);
            }
            tmp_XOoutMap = new int[device.NumModOut][];
            for (int j = 0; j < device.NumModOut; j++)
                tmp_XOoutMap[j] = new int[2];

            tmp_IDs = new int[6][][];
            tmp_groups_label = new string[6][][];
            for (int i = 0; i < 6; i++)
            {
                tmp_IDs[i] = new int[device.NumModIn][];
                tmp_groups_label[i] = new string[device.NumModIn][];
                for (int j = 0; j < device.NumModIn; j++)
                {
                    tmp_IDs[i][j] = new int[CommonDef.NUMDEVGROUP_MAX];
                    tmp_groups_label[i][j] = new string[CommonDef.NUMDEVGROUP_MAX];
                    for (int k = 0; k < CommonDef.NUMDEVGROUP_MAX; k++)
                    {
                        tmp_IDs[i][j][k] = -1;
                        tmp_groups_label[i][j][k] = string.Empty;
                    }
                }
            }

            tmp_DSPxo = new XOVERBandParams[6][];
            for (int i=0; i < 6; i++)
            {
                tmp_DSPxo[i] = new XOVERBandParams[device.NumModOut];
                for (int j = 0; j < device.NumModOut; j++)
                    tmp_DSPxo[i][j] = new XOVERBandParams();
            }

            tmp_XObypass = new bool[6][];
            for (int i = 0; i < 6; i++)
                tmp_XObypass[i] = new bool[device.NumModOut];

            tmp_zone_list = new uint[device.NumModOut];
        }

        /// <summary>
        /// Nulls only the six array buffers. tmp_zone_list, tmp_paramfir and the other fields keep
        /// their values until the next Init reallocates or resets them.
        /// </summary>
        public void FreeData()
        {
            tmp_XOinMap = null;
            tmp_XOoutMap = null;
            tmp_IDs = null;
            tmp_groups_label = null;
            tmp_DSPxo = null;
            tmp_XObypass = null;
        }
        #endregion

        #region HWPRESET LOOP
        /// <summary>
        /// Prepares one hardware preset step for channel idx_ch of tab and preset idx_i. It returns
        /// false when the device gives no used list or no entry in that list is set. When it
        /// returns true, a selection message has been enqueued.
        /// </summary>
        private bool HWPreset_InitLoop(ApplicationTab tab)
        {
            bool[] list = device.GetHWPresetUsedList(idx_ch, tab);
            if (list == null)
                return false;

            // The selection array is filled even when no preset turns out to be used. In that case
            // it is simply not sent.
            device.GetHWPresetPos(idx_i, list, hwpreset_curr_sel);

            bool bSendHWPreset = false;
            for (int idx = 0; idx < list.Length; idx++)
                if (list[idx])
                    bSendHWPreset = true;

            if (bSendHWPreset)
            {
                byte[] data = null;
                int len = 0, cmd = 0;
                // The message is built for the device's protocol and enqueued under this machine's
                // opcode. It uses the device's multi-package async setting and a 5000 timeout.
                MsgFactory.Create_SendCurrSelHWPreset(device.Protocol, hwpreset_curr_sel, true, false, ref data, ref len, ref cmd);
                renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, data, len, cmd, device.ID,
                    new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.NONE, 5000);
            }

            return bSendHWPreset;
        }

        /// <summary>
        /// Advances to the next preset, rolling over to the next channel when the current one is
        /// exhausted, and returns whether there is still work. Example: with n = 3 and idx_i = 2,
        /// idx_i becomes 3, so it resets to 0 and idx_ch goes up by one. The result is true only if
        /// that channel exists in the tab. A channel with n = 0 is left after the first increment.
        /// </summary>
        private bool HWPreset_UpdateIndex(ApplicationTab tab)
        {
            bool isDone = false;

            idx_i++;
            int n = device.GetNumHWPreset(idx_ch, tab);
            if (idx_i >= n)
            {
                idx_i = 0;
                idx_ch++;
                if (idx_ch < device.GetBlockNumCh(tab))
                    isDone = true;
                else
                    isDone = false;
            }
            else
                isDone = true;

            return isDone;
        }
        #endregion
    }
}
