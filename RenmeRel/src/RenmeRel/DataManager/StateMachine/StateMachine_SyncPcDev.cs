/*
 * Uploads the PC-side model of one device to the device, step by step, as a state machine over
 * SyncPCDevState. Init checks the request, fills init_data and runs Process once. Each later
 * Process call runs the case for the current state, which does one of three things: it enqueues
 * one device message and leaves state unchanged, it hands off to a device sub-machine with a step
 * to return to, or it moves state (directly, by a fixed offset, or through GoToNextStep) and calls
 * Process again. The steps run in enum order: preparation, per-live configuration loops,
 * board-wide settings, per-live block data loops, hardware presets, then shutdown, and the mode
 * flags skip whole phases. The cursors idx_lv, idx_ch, idx_pg, idx_i and idx_iBand carry the loop
 * position from one call to the next, and End restores device flags, keep-alive and UI when the
 * run finishes.
 */
using System;
using RenmeRel.DataBlocks;
using RenmeRel.Messages;
using System.Collections.Generic;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using XF_CoreShared;
using System.Linq;

namespace RenmeRel.DataManager.StateMachine {
	/// <summary>
	/// Holds one sync run. idx_lv, idx_ch, idx_pg, state, retstate, opcode, device and renmerel
	/// come from StateMachineManager; the fields declared here keep extra cursors that must survive
	/// between Process calls. Several cases change state by fixed offsets, so this class depends on
	/// the exact member order of SyncPCDevState.
	/// </summary>
	public class StateMachine_SyncPcDev : StateMachineManager {
		#region Class
		/// <summary>
		/// Parameters of the current run, rebuilt by every Init call. startLive and stopLive bound
		/// the live-memory loops, which run while idx_lv is below stopLive. startCh and stopCh
		/// narrow the channel loops through InitIdxChannel and GetMaxChannel. A value of -1 in
		/// startCh, stopCh or dsplv means no override.
		/// </summary>
		public class InitData {
			public SyncDevPCMode mode;
			/// <summary>
			/// Taken from device.IsStreaming when Init runs. InitAll stops streaming when this is
			/// set, except in OnlySyncPreset_v23, and RestartStreaming starts it again only when
			/// this is set.
			/// </summary>
			public bool			 bRestartStreaming;
			public int			 swlv;
			public int			 dsplv;
			public int           startCh;
			public int			 stopCh;
			public int           startLive;
			public int           stopLive;
			/// <summary>
			/// True only for OnlySyncPreset_v23; the board-wide steps from AudioSettings to
			/// Bluetooth check it and send nothing when it is set.
			/// </summary>
			public bool          bOnlyPrData;
			/// <summary>
			/// Read only in End, where it decides whether the finished sync is written to
			/// renmerel.logman.
			/// </summary>
			public bool			 bShowInEventView;
			/// <summary>
			/// Falls back to renmerel.GroupsList when Init receives null.
			/// </summary>
			public List<GroupParams>
								 group_list;
		}
		#endregion
		#region Enum
		/// <summary>
		/// Steps of the sync in execution order. Several cases jump by fixed counts (state += 1, 2,
		/// 3 or 7) and rely on the neighbouring members, so inserting, removing or reordering
		/// members changes where those jumps land. Each send step and its end-loop step must stay
		/// adjacent.
		/// </summary>
		enum SyncPCDevState {
			ReqPowerStatus = 0,
			ReturnPowerStatus,

			InitAll,
			FreezeDisplay,

			InitSync,
			SetLiveMemData,
			SetLiveMemDataInfo,
			EnableAsyncComm,

			/// <summary>
			/// Start of the per-live configuration loop, which runs from here to EndLoopLv_Config
			/// once for each live memory from init_data.startLive up to, but not including,
			/// stopLive.
			/// </summary>
			InitLoopLv_Config,
			FirstEntryLoopLv_Config,

			SourceSettings,
			EndLoop_SourceSettings,

			/// <summary>
			/// RemoveAllZone + 3 and SetZoneParams + 2 both land on PinInputSettings, so each of
			/// those jumps skips the rest of the zone steps.
			/// </summary>
			RemoveAllZone,
			SetZoneParams,
			SetZoneParams_EndLoop,
			

			PinInputSettings,
			PinInputLabel,
			InputCodecData,
			EndLoop_PinInput,

			InModuleSettings,
			EndLoop_InModule,

			OutModuleSettings,
			EndLoop_OutModule,

			PinOutputSettings,
			PinOutputLabel,
			OutputCodecData,
			OutputHWLimtier,
			EndLoop_PinOutput,

			EndLoopLv_Config,

			AmpliConfig,
			AmpliConfig_EndLoop,

			AudioSettings,
			BoardIDName,
			DeviceGain,
			LCDPassword,
			Bluetooth,

			/// <summary>
			/// SetGPIO_InitLoop + 3 and SetGPIO + 2 both land on EndSyncConfig, past the whole GPIO
			/// loop.
			/// </summary>
			SetGPIO_InitLoop,
			SetGPIO,
			SetGPIO_EndLoop,

			/// <summary>
			/// Boundary between the configuration phase and the block data phase; in OnlySyncConfig
			/// mode the run goes from here straight to EndSuccess.
			/// </summary>
			EndSyncConfig,

			InitSyncData,
			InitLoopLv_Data,
			FirstEntryLoopLv_Data,
			ClearLiveMem,
			ClearLiveMem_Return,
			LiveMemInfo,
			SetCurrLiveMem,

			SourceLiveParams,
			EndLoop_SourceLiveParams,

			InModuleConfig,
			EndLoop_InModuleConfig,

			OutModuleConfig,
			SpeakerBlock_Params,
			EndLoop_OutModuleConfig,

			XOFilter,
			EndLoop_XOFilter,

			/// <summary>
			/// From here to Audio3D_Params_EndLoop, each block has a send step followed by its
			/// end-loop step. SyncBlockData skips a block with state += 2, which lands on the next
			/// block's send step.
			/// </summary>
			EqIn1_Params,
			EqIn1_Params_EndLoop,
			EqIn2_Params,
			EqIn2_Params_EndLoop,
			EqOut1_Params,
			EqOut1_Params_EndLoop,
			EqOut2_Params,
			EqOut2_Params_EndLoop,
			DelayIn_Params,
			DelayIn_Params_EndLoop,
			DelayOut_Params,
			DelayOut_Params_EndLoop,
			GainIn_Params,
			GainIn_Params_EndLoop,
			GainOut_Params,
			GainOut_Params_EndLoop,
			Compressor_Params,
			Compressor_Params_EndLoop,
			EqDyn_Params,
			EqDyn_Params_EndLoop,
			IIR_Params,
			IIR_Params_EndLoop,
			VirtualBass_Params,
			VirtualBass_Params_EndLoop,
			PhaseInv_Params,
			PhaseInv_Params_EndLoop,
			Limiter_Params,
			Limiter_Params_EndLoop,
			MultiLimiter_Params,
			MultiLimiter_Params_EndLoop,
			FIRIn_Params,
			FIRIn_Params_EndLoop,
			FIRCustomIn_Params,
			FIRCustomIn_Params_EndLoop,
			FIROut_Params,
			FIROut_Params_EndLoop,
			FIRCustomOut_Params,
			FIRCustomOut_Params_EndLoop,
			PerceptBlock_Params,
			PerceptBlock_Params_EndLoop,
			PerceptBlockFilter_Params,
			PerceptBlockFilter_Params_EndLoop,
			NoiseMasking_Params,
			NoiseMasking_Params_EndLoop,
			NMPath_Params,
			NMPath_Params_EndLoop,
			/// <summary>
			/// ANC_Params + 7 is ANCFilter_Params_EndLoop, so the whole ANC group is passed over in
			/// one jump.
			/// </summary>
			ANC_Params,
			ANC_Params_EndLoop,
			ANCPath_Params,
			ANCPath_Params_EndLoop,
			ANCPathREF_Params,
			ANCPathREF_Params_EndLoop,
			ANCFilter_Params,
			ANCFilter_Params_EndLoop,
			Audio3D_Params,
			Audio3D_Params_EndLoop,

			SendGroupData,
			EndLoopLv_Data,

			RestoreCurrLiveMem,

			/// <summary>
			/// Hardware preset upload. For FIR in, EQ in 1, EQ out, delay out, gain in and
			/// crossover, a send step, a save step and an end-loop step repeat for each preset of
			/// each channel.
			/// </summary>
			HWPreset_FirstEntry,
			HWPreset_SendFIRIn,
			HWPreset_SendFIRInCustom,
			HWPreset_FIRIn_Save,
			HWPreset_FIRIn_EndLoop,
			HWPreset_SendEQIn1,
			HWPreset_EQIn1_Save,
			HWPreset_EQIn1_EndLoop,
			HWPreset_SendEQOut,
			HWPreset_EQOut_Save,
			HWPreset_EQOut_EndLoop,
			HWPreset_SendDelayOut,
			HWPreset_DelayOut_Save,
			HWPreset_DelayOut_EndLoop,
			HWPreset_SendGainIn,
			HWPreset_GainIn_Save,
			HWPreset_GainIn_EndLoop,
			HWPreset_SendXover_InitLoop,
			HWPreset_SendXover,
			HWPreset_XoverBand_EndLoop,
			HWPreset_Xover_Save,
			HWPreset_Xover_EndLoop,
			HWPreset_EndLoop,
			HWPreset_SendSelection,

			DisableAsyncComm,
			RestartStreaming,
			EndSuccess,

			/// <summary>
			/// Count of real steps; no case handles it.
			/// </summary>
			NumState,
		};
		#endregion
		/// <summary>
		/// Replaced on each Init call, so values from a previous run never leak into a new one.
		/// </summary>
		private InitData init_data;
		/// <summary>
		/// Whether Init's call to DisableKeepAlive reported true; End turns keep-alive back on only
		/// in that case.
		/// </summary>
		private bool bRestartKeepAlive;
		/// <summary>
		/// Inner cursor with a different meaning per loop: source chunk offset in the
		/// source-parameter loop, channel-list offset in the GPIO loop, and preset index in the
		/// hardware preset loops. Each loop resets it before use.
		/// </summary>
		private int idx_i;
		/// <summary>
		/// Crossover band index within one preset. HWPreset_SendXover_InitLoop resets it, and so
		/// does the end of each band loop.
		/// </summary>
		private int idx_iBand;
		/// <summary>
		/// Output channel of the current crossover band, negative when the band is not mapped.
		/// HWPreset_XoverBand_EndLoop reads it again, so it carries the result of
		/// HWPreset_SendXover into the next step.
		/// </summary>
		private int idx_out_ch;
		/// <summary>
		/// Channel mask handed to the hardware preset save messages. The crossover steps size it to
		/// device.NumModOut and set one flag per mapped band, and HWPreset_Xover_EndLoop clears it
		/// before the next preset.
		/// </summary>
		private bool[] ch_sel;
		/// <summary>
		/// Current preset position, eight entries, filled by device.GetHWPresetPos through
		/// HWPreset_UpdateIndex and sent with every save message. It is recreated as all zeros at
		/// the start of each block's preset loop.
		/// </summary>
		private int[] hwpreset_curr_sel;
		/// <summary>
		/// Used only when renmerel.mock is loaded for a real device. On that path no messages are
		/// sent, and this timer ends the run with success after one interval.
		/// </summary>
		private System.Timers.Timer timer_mock;
		private FIRChannelParams tmpfir_param;
		//-----------------------------------------
		public StateMachine_SyncPcDev(RenmeRelApp obj, DeviceParams dev, uint _opcode)
			: base(obj, dev, _opcode) {
			// The cursors start at rest, with idx_out_ch at -1 for no crossover output. Init
			// resets all of these again for each run, so the constructor only makes the object
			// usable.
			init_data = new InitData();
			bRestartKeepAlive = false;
			idx_i = 0;
			idx_iBand = 0;
			idx_out_ch = -1;
			ch_sel = null;
			hwpreset_curr_sel = new int[8];
		}
		/// <summary>
		/// Prepares and starts one run and returns Success on every path, including those that
		/// start nothing. Virtual or admin devices, a stopCh below startCh, or an empty live range
		/// return before the wait bar and keep-alive are touched and before Process is called.
		/// </summary>
		public ErrorLog Init(SyncDevPCMode mode, int swlv, int dsplv, int start_iCh, int stop_iCh, List<GroupParams> group_list, bool bShowInEventView, StateMachineReturnState _state) {
			if (device.IsVirtual_or_Admin) {
				return WCommon.ErrorLog.Success;
			}
			// Base initialisation runs before the range checks below, so it has already been
			// applied even when a check returns early.
			Init(284000);
			retstate = _state;
			idx_i = 0;
			idx_iBand = 0;
			idx_out_ch = -1;
			//init params
			init_data = new InitData();
			init_data.mode					= mode;
			init_data.bRestartStreaming		= device.IsStreaming;
			init_data.bShowInEventView		= bShowInEventView;
			init_data.swlv					= swlv;
			init_data.dsplv					= dsplv;
			init_data.startCh				= start_iCh;
			init_data.stopCh				= stop_iCh;
			// A stopCh of -1 means no upper channel limit; any other value below startCh returns
			// without starting.
			if( init_data.stopCh != -1 && init_data.stopCh < init_data.startCh ) {
				return WCommon.ErrorLog.Success;
			}
			// Example: swlv 2 gives startLive 2 and stopLive 3, so the live loops, which run while
			// idx_lv < stopLive, visit only live memory 2.
			if ( swlv == -1 ) {
				//save all live memories
				init_data.startLive = 0;
				init_data.stopLive = device.NumLiveMem - 1;
			} else {
				//save only the current live memory
				init_data.startLive = swlv;
				init_data.stopLive = swlv + 1;
			}
			// Catches a device with no live memories: with swlv -1 and NumLiveMem 0, stopLive
			// becomes -1, which is below startLive 0.
			if ( init_data.stopLive < init_data.startLive ) {
				return WCommon.ErrorLog.Success;
			}
			//----Groups
			if(group_list == null) {
				// A null list means the application-wide group list; a list passed in is used as
				// given.
				init_data.group_list = renmerel.GroupsList;
			}
			else {
				init_data.group_list = group_list;
			}
			init_data.bOnlyPrData = (mode == SyncDevPCMode.OnlySyncPreset_v23) ? true : false;

			// The wait bar starts only after validation. End stops it only when retstate.opcode is
			// 0.
			device.waitbar.StartWaitBar();
			// The result is kept so that End calls DisableKeepAlive(false, ...) only when this
			// call reported true.
			bRestartKeepAlive = device.DisableKeepAlive(true, opcode);
			//---
			tmpfir_param = (new FIRChannelParams(0, device.GetSampleRate(FSSRGet.Medium2Soft)));

			//----Mock
			timer_mock = new System.Timers.Timer();
			// Interval in milliseconds. The Elapsed handler of a System.Timers.Timer runs on a
			// thread-pool thread, so on the mock path End runs there and not in a Process call.
			timer_mock.Interval = 1000d;
			timer_mock.Elapsed += Timer_mock_Tick;
			//---
			if (retstate.opcode > 0) {
				// A positive retstate.opcode starts the run at InitAll, past the two power-status
				// steps.
				state = (int)SyncPCDevState.InitAll;
			}
			// ForceSendStreaming overrides that start and jumps straight to OutModuleConfig with
			// idx_ch at the first selected channel, so every step before the output module loop is
			// skipped in this mode.
			if ( mode == SyncDevPCMode.ForceSendStreaming ) {
				state = (int)SyncPCDevState.OutModuleConfig;
				idx_ch = InitIdxChannel();
			}
			// This first call runs the starting step at once; later steps continue on further
			// Process calls.
			Process();
			return WCommon.ErrorLog.Success;
		}
		/// <summary>
		/// Start of every channel loop: startCh when set, otherwise 0.
		/// </summary>
		int InitIdxChannel() {
			if(init_data.startCh != -1) {
				return init_data.startCh;
			}
			return 0;
		}
		/// <summary>
		/// Upper bound for channel loops. When stopCh is set it replaces the device count: with
		/// stopCh -1 and val 12 the result is 12; with stopCh 4 it is 4 whatever val is.
		/// </summary>
		int GetMaxChannel(int val) {
			if (init_data.stopCh != -1) {
				return init_data.stopCh;
			}
			return val;
		}

		/// <summary>
		/// Stops the timer first so the interval fires only once, then ends the run with Success.
		/// </summary>
		private void Timer_mock_Tick(object sender, System.EventArgs e) {
			timer_mock.Stop();
			End(WCommon.ErrorLog.Success);
		}

		/// <summary>
		/// base.Process sees the received bytes before the switch. A case that sends a message
		/// leaves state as is and returns. A case with nothing to send changes state and calls
		/// Process again, so one call can run through a chain of skipped steps recursively.
		/// </summary>
		public override void Process(byte[] rcvd = null, int len = 0) {
			base.Process(rcvd, len);
			switch((SyncPCDevState)state) {
				#region RetStates
				// Hands control to the device's wait-for-DSP-ready machine, with ReturnPowerStatus
				// as the step to come back to.
				case SyncPCDevState.ReqPowerStatus:
					//state machine
					device.StateMachine_WaitForDSPReady_Init(120000, opcode, (int)SyncPCDevState.ReturnPowerStatus, null);
					break;
				case SyncPCDevState.ReturnPowerStatus:
					GoToNextStep();
					break;
				#endregion
				#region Init All
				case SyncPCDevState.InitAll:
					//mock
					if( renmerel.mock.IsLoaded && device.IsReal) {
						device.devinfo.IsSync = true;
						//State machine
						timer_mock.Start();
					} else {
						// Streaming is stopped only when it was running at Init and the mode is
						// not OnlySyncPreset_v23; otherwise GoToNextStep is called without sending
						// anything.
						if(init_data.bRestartStreaming && init_data.mode != SyncDevPCMode.OnlySyncPreset_v23) {
							device.DevMsg_StopStreaming(opcode);
						} else {
							GoToNextStep();
						}
					}
					break;
				case SyncPCDevState.FreezeDisplay:
					// Only a Msgnotqueued result calls GoToNextStep here; any other result leaves
					// state unchanged.
					if (device.DevMsg_SendFreezeDisplay(true, opcode) == ErrorLog.Msgnotqueued) {
						GoToNextStep();
					}
					break;
				#endregion
				#region Init Sync
				case SyncPCDevState.InitSync:
					// Does anything only for a device that is not online and a sync of all live
					// memories (swlv -1); in every other case GoToNextStep is called.
					if (device.IsOnline == false && init_data.swlv == -1) {
						// A current live memory index at or above NumLiveMem marks the device as
						// degender with every missing flag set and sends nothing. A later
						// successful full sync clears that state again in End.
						if (renmerel.CurrLiveMem >= device.NumLiveMem) {
							device.devinfo.Gender = DeviceGender.Degender;
							device.devinfo.Inconsistent = (InconsistentState.MISSINGINFO | InconsistentState.MISSINGUNIT | InconsistentState.MISSING_ALLLIVE | InconsistentState.MISSING_ALLPRESET);
							GoToNextStep();
						} else {
							// The first of the six flags is set and the other five are cleared,
							// and the message carries renmerel.CurrLiveMem.
							bool[] var = new bool[6] { true, false, false, false, false, false };
							byte[] buffer = null;
							int off = 0;
							int len_sync = 0;
							//---
							MsgFactory.Create_InitSync(device.Protocol, device.FWRevision, var, renmerel.CurrLiveMem, ref buffer, ref off, ref len_sync);
							renmerel.EnqueueMsg(device, opcode, 
								PayloadVerMan.Standard, buffer, off, len_sync, device.ID, 
								new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
								, DevicePauseStreaming.Force, 5000);
						}
					} else {
						GoToNextStep();
					}
					break;
				#endregion

				#region Live Memory Model
				case SyncPCDevState.SetLiveMemData:
					// Only OnlySyncPreset_v23 sends here. The message selects live memory swlv on
					// one side and, on the other, dsplv, or the current idx_lv when dsplv is -1.
					if (init_data.mode == SyncDevPCMode.OnlySyncPreset_v23) {
						byte[] buf_memory = null;
						int off_memory = 0, len_memory = 0;
						var tmp_lv = (init_data.dsplv == -1) ? idx_lv : init_data.dsplv;
						//---
						CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, init_data.swlv, tmp_lv, out buf_memory, ref off_memory, ref len_memory);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buf_memory, off_memory, len_memory, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
					break;
				case SyncPCDevState.SetLiveMemDataInfo:
					if (init_data.mode == SyncDevPCMode.OnlySyncPreset_v23) {
						LiveInfo live_tmp = new LiveInfo();
						//backup current info
						live_tmp.Copy(device.devinfo.live_info[renmerel.CurrLiveMem]);
						live_tmp.IsWizardDataValid = false; //Do not send Wizard infos
						byte[] buf_info = null;
						int off_info = 0, len_info = 0;
						var tmp_lv = (init_data.dsplv == -1) ? idx_lv : init_data.dsplv;
						MsgFactory.Create_SendCurrentLiveMemInfo(device.Protocol, device.FWRevision, tmp_lv, live_tmp, ref buf_info, ref off_info, ref len_info);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buf_info, off_info, len_info, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
					break;
				#endregion
				#region AsyncComm
				case SyncPCDevState.EnableAsyncComm:
					// Same rule as FreezeDisplay: only Msgnotqueued calls GoToNextStep here, and
					// any other result leaves state unchanged.
					if (device.DevMsg_EnableAsyncComm(true, opcode) == ErrorLog.Msgnotqueued) {
						GoToNextStep();
					}
					break;
				#endregion
				#region SourceSettings
				case SyncPCDevState.InitLoopLv_Config: {
					// The live loop starts at init_data.startLive; the channel cursor is set per
					// live memory in the next step.
					idx_lv = init_data.startLive;
					GoToNextStep();
				}
				break;
				case SyncPCDevState.FirstEntryLoopLv_Config: {
					// Each live memory starts its channel loops at the first selected channel. An
					// empty live memory jumps to EndLoopLv_Config and skips all its configuration
					// steps.
					idx_ch = InitIdxChannel();
					if(renmerel.IsLiveMemEmpty(idx_lv) == true) {
						state = (int)SyncPCDevState.EndLoopLv_Config;
						Process();
						break;
					}
					byte[] buf_memory = null;
					int off_memory = 0, len_memory = 0;
					// Outside OnlySyncPreset_v23, the device is switched to this live memory
					// before its settings are sent. In preset mode SetLiveMemData has already sent
					// the selection.
					if (init_data.mode != SyncDevPCMode.OnlySyncPreset_v23) {
						var tmp_lv = (init_data.dsplv == -1) ? idx_lv : init_data.dsplv;
						CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, tmp_lv, out buf_memory, ref off_memory, ref len_memory);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buf_memory, off_memory, len_memory, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);					
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.SourceSettings:
					// Firmware below SOURCESnMORE goes to RemoveAllZone. Otherwise channel idx_ch
					// is split by NUMCHDSP_MAX_HL: with a split of 16, channel 20 gives wch 4 and
					// cpage 4 * 1 = 4.
					if (device.devinfo.fwInfo.version.Revision >= (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.SOURCESnMORE)) {
						byte[] buf_ss = null;
						int len_ss = 0, ofs_ss = 0;
						int end_ss = idx_ch;
						var chlive = device.sources.GetParams(idx_lv, end_ss);
						var wch = end_ss % CommonDef.NUMCHDSP_MAX_HL;
						var cpage = 4 * ( end_ss / CommonDef.NUMCHDSP_MAX_HL );
						MsgFactory.Create_SendSourceSettings(device.Protocol, wch, chlive, false, ref buf_ss, ref len_ss, ref ofs_ss);                        
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buf_ss, len_ss, ofs_ss, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, cpage, -1, DevicePauseStreaming.Force, 5000);
					} else {
						state = (int)SyncPCDevState.RemoveAllZone;
						Process();
					}
					break;
				case SyncPCDevState.EndLoop_SourceSettings: {
					// This loop is bounded by device.NumPinIn directly, not by GetMaxChannel, so
					// stopCh does not shorten it.
					idx_ch++;
					if(idx_ch < device.NumPinIn) {
						state = (int)SyncPCDevState.SourceSettings;
						Process();
					} else {	//finishloop
						GoToNextStep();
					}
				}
				break;
				#endregion
				#region Zones
				case SyncPCDevState.RemoveAllZone: {                    
					idx_ch = InitIdxChannel();
					// When retstate.opcode equals 57370, zone removal and zone parameters are both
					// skipped, because state + 3 is PinInputSettings.
					if( retstate.opcode == 57370 ) {
						state += 3;
						Process();
					} else {
						// Firmware below REMOVEZONES gets no remove message and GoToNextStep is
						// called instead.
						if (device.FWRevision >= (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.REMOVEZONES)) {
							byte[] buf_remz = null;
							int len_remz = 0, ofs_remz = 0;
							MsgFactory.Create_SendRemoveAllZones(device.Protocol, ref buf_remz, ref len_remz, ref ofs_remz);
							renmerel.EnqueueMsg(device, opcode, 
								PayloadVerMan.Standard, buf_remz, len_remz, ofs_remz, device.ID, 
								new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
								, DevicePauseStreaming.Force, 5000);
						} else {
							GoToNextStep();
						}
					}						
				}
				break;
				case SyncPCDevState.SetZoneParams: {
					// Here idx_ch indexes the zone list, not a channel. A zone is sent only when
					// it belongs to live memory idx_lv; past the end of the list, or for a zone of
					// another live memory, nothing is sent and GoToNextStep is called.
					if (device.FWRevision >= (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.MATRIX_MOD)) {
						var isLast = true;
						//Init first array element
						if(idx_ch < device.zones.ZonesList.Count && device.zones.ZonesList[idx_ch].live == idx_lv) {
							byte[] buf_zone = null;
							int len_zone = 0, ofs_zone = 0;
							MsgFactory.Create_SendZoneParam(device.zones.ZonesList[idx_ch].ID, true, false, idx_lv, device.zones.ZonesList[idx_ch], ref buf_zone, ref len_zone, ref ofs_zone);
							renmerel.EnqueueMsg(device, opcode, 
								PayloadVerMan.Standard, buf_zone, len_zone, ofs_zone, device.ID, 
								new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
								, DevicePauseStreaming.Force, 5000);
							isLast = false;
						}
						if (isLast == true) {
							GoToNextStep();
						}
					} else {
						// Firmware below MATRIX_MOD skips both zone steps, because SetZoneParams +
						// 2 is PinInputSettings.
						state += 2;
						Process();
					}
					break;
				}
				case SyncPCDevState.SetZoneParams_EndLoop: {
					idx_ch++;
					// The zone loop runs up to the zone count or stopCh. idx_ch is reset
					// afterwards because the next loop counts input pins.
					if(idx_ch < GetMaxChannel(device.zones.ZonesList.Count)) {
						state = (int)SyncPCDevState.SetZoneParams;
						Process();
					} else {//finishloop
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				#endregion
				#region PinInput
				case SyncPCDevState.PinInputSettings: {
					// Channel idx_ch is split into a page and an in-page index by NUMCHDSP_MAX:
					// with a page size of 8, channel 11 gives page 1 and index 3. The page number
					// goes to EnqueueMsg only for the first channel of a page (index 0); every
					// other channel passes -1, and most page-aware steps below follow the same
					// rule.
					var tmp_lv = idx_lv;
					var tmp_ch1 = idx_ch;      //IN ch linear
					var tmp_pg = idx_ch / CommonDef.NUMCHDSP_MAX; //IN page
					var tmp_ch2 = idx_ch % CommonDef.NUMCHDSP_MAX;   //IN ch modulo
					byte[] buffer = null;
					int offset = 0, length = 0;
					var payload = PayloadVerMan.Standard;
					// The factory may change payload through ref, and the value after the call is
					// the one EnqueueMsg sends.
					MsgFactory.Create_SendInputPinSettings(device.Protocol, device.FWRevision, device.count_msg, tmp_lv, tmp_ch1, tmp_ch2, device.pin_input[tmp_lv][tmp_ch1], ref buffer, ref offset, ref length, ref payload);
					if (tmp_ch2 != 0) {
						tmp_pg = -1;
					}
					renmerel.EnqueueMsg(device, opcode,
										payload, buffer, offset, length, device.ID,
										new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
										tmp_pg, -1, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.PinInputLabel: {
					var tmp_ch2 = idx_ch % CommonDef.NUMCHDSP_MAX;   //IN ch modulo
					var tmp_lv = idx_lv;
					var tmp_ch1 = idx_ch;      //IN ch linear
					byte[] buffer = null;
					int offset = 0, length = 0;
					// The label message uses direction 0 here and 1 in PinOutputLabel, and takes
					// the in-page channel index.
					MsgFactory.Create_SendPinLabel(device.Protocol, 0, tmp_lv, tmp_ch2, device.pin_input[tmp_lv][tmp_ch1].label.ToCharArray(), ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.InputCodecData: {
					var tmp_ch2 = idx_ch % CommonDef.NUMCHDSP_MAX;   //IN ch modulo
					var tmp_lv = idx_lv;
					var tmp_ch1 = idx_ch;      //IN ch linear
					var smltype = -1;
					byte[] buffer = null;
					int offset = 0, length = 0;
					// Channels without ADC parameters send nothing. phgain_tmp starts from the
					// deprecated field and is replaced by the pre-mic value when
					// renmerel.IsDeprecatedADCwPRE(smltype) is false and pre-mic parameters exist.
					// Both flags are sent as true only when their value equals 1.
					var adc_params = renmerel.GetDeviceADCParams(device, tmp_ch1, ref smltype) as ADCChannelParams;
					if (adc_params != null) {
						var phgain_tmp = adc_params.phgain_deprecated.UMsec;
						if (renmerel.IsDeprecatedADCwPRE(smltype) == false) {
							var premic_params = renmerel.GetDevicePreMicParams(device, tmp_ch1) as PreMicChannelParams;
							if (premic_params != null) {
								phgain_tmp = premic_params.phgain.UMsec;
							}
						}
						MsgFactory.Create_SendInputCodecData(device.Protocol, device.FWRevision, tmp_lv, tmp_ch2, device.pin_input[tmp_lv][tmp_ch1].codec,
							(adc_params.gain.UMsec == 1) ? true : false, (phgain_tmp == 1) ? true : false,
							ref buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.EndLoop_PinInput: {
					idx_ch++;
					// After the last input pin, idx_pg is zeroed for the page loop of
					// InModuleSettings, which follows.
					if(idx_ch < GetMaxChannel(device.NumPinIn)) {
						state = (int)SyncPCDevState.PinInputSettings;
						Process();
					} else { //finish loop
						idx_pg = 0;
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				#endregion
				#region InModule
				case SyncPCDevState.InModuleSettings: {
					var tmp_lv = idx_lv;
					// Sends one page of mixer maps per message. Entry k holds the map of channel
					// idx_pg * NUMCHDSP_MAX + k, or an empty map sized to NumPinIn when the device
					// returns none.
					var mapinvec = new MixerMap[CommonDef.NUMCHDSP_MAX];
					for (int ichdsp = 0; ichdsp < CommonDef.NUMCHDSP_MAX; ichdsp++) {
						var tmp_ch1 = idx_pg * CommonDef.NUMCHDSP_MAX + ichdsp;        //OUT ch linear
						mapinvec[ichdsp] = new MixerMap(device.NumPinIn, null);
						var map = device.GetMixerMap(tmp_lv, tmp_ch1);
						if ( map != null ) {
							mapinvec[ichdsp].Copy(map, false);
						}
					}
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendInModuleSettings(device.Protocol, device.FWRevision,
						idx_pg, mapinvec, device.module_input[tmp_lv], ref buffer, ref offset, ref length);

					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, idx_pg, -1, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.EndLoop_InModule: {
					idx_pg++;
					// The page count rounds up: with NUMCHDSP_MAX 8 and NumModIn 20 it is
					// ceil(2.5) = 3, so pages 0, 1 and 2 are sent. Firmware below _16CHANNEL
					// forces the count to 0, so only page 0, sent on entry, goes out.
					var pages = (int)System.Math.Ceiling((double)device.NumModIn / (double)CommonDef.NUMCHDSP_MAX);
					if (device.FWRevision < (ulong)WCommon.CommonDef.GetFWRevChange(RevChange._16CHANNEL)) {
						pages = 0;
					}
					if( idx_pg < pages ) {
						state = (int)SyncPCDevState.InModuleSettings;
						Process();
					} else { //finish loop
						idx_pg = 0;
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				#endregion
				#region OutModule
				case SyncPCDevState.OutModuleSettings: {
					var tmp_lv = idx_lv;
					// Every page message carries the crossover output maps of all crossover
					// modules, with empty maps sized to NumModOut where the device has none. Only
					// the solo mute flags and the page index change from page to page.
					int numModule = device.GetNumModuleFromTab(ApplicationTab.xover);
					var xmap = new XoverMap[numModule];
					for (int i = 0; i < numModule; i++) {
						xmap[i] = new XoverMap(device.NumModOut, null);
						var map = device.GetXoOutMap(tmp_lv, i);
						if (map != null) {
							xmap[i].Copy(map);
						}
					}
					//mute due to solo
					var group_solo = new bool[CommonDef.NUMCHDSP_MAX];
					// Fills the mute-due-to-solo flags for the NUMCHDSP_MAX channels of the
					// current page, starting at channel idx_pg * NUMCHDSP_MAX.
					device.GetOutModuleMuteDueToSolo(tmp_lv, group_solo, CommonDef.NUMCHDSP_MAX, idx_pg * CommonDef.NUMCHDSP_MAX);
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendOutModuleSettings(device.Protocol, device.FWRevision,
						xmap, group_solo, idx_pg, ref buffer, ref offset, ref length);

					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, idx_pg, -1, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.EndLoop_OutModule: {
					idx_pg++;
					// Same page arithmetic as the input module loop, counted over NumModOut.
					var pages = (int)System.Math.Ceiling( (double)device.NumModOut / (double)CommonDef.NUMCHDSP_MAX );
					if (device.FWRevision < (ulong)WCommon.CommonDef.GetFWRevChange(RevChange._16CHANNEL)) {
						pages = 0;
					}
					if (idx_pg < pages) {
						state = (int)SyncPCDevState.OutModuleSettings;
						Process();
					} else { //finish loop
						idx_pg = 0;
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				#endregion
				#region PinOutput
				case SyncPCDevState.PinOutputSettings: {
					var tmp_pg = idx_ch / CommonDef.NUMCHDSP_MAX; //OUT page
					var tmp_ch2 = idx_ch % CommonDef.NUMCHDSP_MAX;   //OUT ch modulo
					var tmp_lv = idx_lv;
					var tmp_ch1 = idx_ch;      //OUT ch linear
					byte[] buffer = null;
					int offset = 0, length = 0;
					var payload = PayloadVerMan.Standard;
					// The amplifier entry of the same linear channel is passed in with the pin
					// settings.
					MsgFactory.Create_SendOutputPinSettings(device.Protocol, device.FWRevision, device.count_msg, tmp_lv, tmp_ch2, tmp_ch1, device.pin_output[tmp_lv][tmp_ch1], device.pin_amplifier[tmp_ch1], ref buffer, ref offset, ref length, ref payload);
					if (tmp_ch2 != 0) {
						tmp_pg = -1;
					}
					renmerel.EnqueueMsg(device, opcode,
										payload, buffer, offset, length, device.ID,
										new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
										tmp_pg, -1, DevicePauseStreaming.Force, 5000);
				}
					break;
				case SyncPCDevState.PinOutputLabel: {
					var tmp_ch2 = idx_ch % CommonDef.NUMCHDSP_MAX;   //OUT ch modulo
					var tmp_lv = idx_lv;
					var tmp_ch1 = idx_ch;      //OUT ch linear
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendPinLabel(device.Protocol, 1, tmp_lv, tmp_ch2, device.pin_output[tmp_lv][tmp_ch1].label.ToCharArray(), ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.OutputCodecData: {
					var tmp_ch2 = idx_ch % CommonDef.NUMCHDSP_MAX;   //OUT ch modulo
					var tmp_lv = idx_lv;
					var tmp_ch1 = idx_ch;      //OUT ch linear
					// Channels without DAC parameters send nothing. The DAC parameters only decide
					// whether to send; the codec data itself comes from the output pin.
					var dac_params = renmerel.GetDeviceDACParams(device, tmp_ch1) as DACChannelParams;
					if (dac_params != null) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendOutputCodecData(device.Protocol, device.FWRevision, tmp_lv, tmp_ch2, device.pin_output[tmp_lv][tmp_ch1].codec,
							ref buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.OutputHWLimtier: {
					var tmp_ch2 = idx_ch % CommonDef.NUMCHDSP_MAX;   //OUT ch modulo
					var tmp_lv = idx_lv;
					var tmp_ch1 = idx_ch;      //OUT ch linear
					byte[] buffer = null;
					int offset = 0, length = 0;
					var payload = PayloadVerMan.Standard;
					// Takes the linear channel idx_ch rather than the in-page index, and sends the
					// limiter from the pin's amplifier settings.
					MsgFactory.Create_SendOutputHWLimiter(device.Protocol, device.FWRevision, device.count_msg, idx_ch, 
					device.pin_output[tmp_lv][tmp_ch1].ampl.limiter, ref buffer, ref offset, ref length, ref payload);
					renmerel.EnqueueMsg(device, opcode, 
						payload, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.EndLoop_PinOutput:  {
					idx_ch++;
					if(idx_ch < GetMaxChannel(device.NumPinOut)) {
						state = (int)SyncPCDevState.PinOutputSettings;
						Process();
					} else { //finish loop
						idx_pg = 0;
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				#endregion
				#region OutView
				case SyncPCDevState.EndLoopLv_Config: {
					idx_lv++;
					// After the last live memory, OnlySyncPreset_v23 and OnlySyncGroup_v22 jump to
					// EndSyncConfig and skip the amplifier, board and GPIO steps; other modes call
					// GoToNextStep.
					if (idx_lv < init_data.stopLive) {
						state = (int)SyncPCDevState.FirstEntryLoopLv_Config;
						Process();
					} else { //finish loop
						if (init_data.mode == SyncDevPCMode.OnlySyncPreset_v23 || init_data.mode == SyncDevPCMode.OnlySyncGroup_v22) {
							state = (int)SyncPCDevState.EndSyncConfig;
							Process();
						} else {
							GoToNextStep();
						}
					}
				}
				break;
				#endregion
				#region Amplifier
				case SyncPCDevState.AmpliConfig: {
					var pg_ch = idx_ch % CommonDef.NUMCHDSP_MAX;         //AMPLI ch modulo
					var pg_idx = -1;         //AMPLI idx
					var tmp_lv = idx_lv;
					var tmp_ch1 = idx_ch;      //AMPLI ch linear
					// The amplifier entry is indexed only by channel, so these settings are not
					// per live memory.
					if (pg_ch == 0) {
						pg_idx = idx_ch / CommonDef.NUMCHDSP_MAX;
					}
					byte[] buffer = null;
					int offset = 0, length = 0;
					var payload = PayloadVerMan.Standard;
					MsgFactory.Create_SendPinAmpliConfig(device.Protocol, device.FWRevision, device.count_msg,
						false, false, tmp_ch1, pg_ch, device.pin_amplifier[tmp_ch1], ref buffer, ref offset, ref length, ref payload);
					renmerel.EnqueueMsg(device, opcode, 
						payload, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, pg_idx, -1, DevicePauseStreaming.Force, 5000);
				}
					break;                
				case SyncPCDevState.AmpliConfig_EndLoop: {                    
					idx_ch++;
					if (idx_ch < GetMaxChannel(device.NumPinOut)) {
						state = (int)SyncPCDevState.AmpliConfig;
						Process();
					} else { //end loop
						idx_pg = 0;
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				#endregion
				#region Board
				case SyncPCDevState.AudioSettings: {
					// The board-wide steps from here to Bluetooth run once, after all live
					// memories. Each one sends nothing when bOnlyPrData is set or its own
					// condition fails.
					if (init_data.bOnlyPrData == false) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						//---
						MsgFactory.Create_SendAudioSettings(device.Protocol, device.FWRevision, false, device.devinfo.audio_settings, device.GetFIRAlignment(), device.GetLimiterAlignment(), device.GetHWLimiterAlignment(), device.GetSourcesGeneralSettings(), ref buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode,
										  PayloadVerMan.Standard, buffer, offset, length, device.ID,
										  new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
										  , DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.BoardIDName: {
					// ForceSendEEPROM also skips the board ID and name.
					if (init_data.bOnlyPrData == false && init_data.mode != SyncDevPCMode.ForceSendEEPROM) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						//---
						MsgFactory.Create_SendBoardIDName(device.Protocol, device.SN, device.ID, device.devinfo.Name.ToCharArray(), ref buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode,
										  PayloadVerMan.Standard, buffer, offset, length, device.ID,
										  new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
										  , DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.DeviceGain: {
					if (init_data.bOnlyPrData == false && device.FWRevision >= (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.DEVICEGAIN)) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendDeviceMasterGain(device.Protocol, device.devinfo.master_gain, ref buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode,
										  PayloadVerMan.Standard, buffer, offset, length, device.ID,
										  new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
										  , DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.LCDPassword: {
					// Only devices whose firmware info reports an LCD get the password.
					if (init_data.bOnlyPrData == false && device.devinfo.fwInfo.available_LCD == true) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendLCDPassword(device.Protocol, device.devinfo.security.LCDpswd, ref buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode,
										  PayloadVerMan.Standard, buffer, offset, length, device.ID,
										  new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
										  , DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.Bluetooth: {
					if (init_data.bOnlyPrData == false && device.HasBluetooth== true) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendBluetothParams(device.Protocol, device.FWRevision, device.bluetooth, false, ref buffer, ref offset , ref length);
						renmerel.EnqueueMsg(device, opcode,
										  PayloadVerMan.Standard, buffer, offset, length, device.ID,
										  new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
										  , DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;

				case SyncPCDevState.SetGPIO_InitLoop: {
					idx_ch = 0;
					idx_pg = 0;
					idx_i = 0;
					// Firmware below GPIO_CONFIG skips the GPIO loop with state + 3, which lands
					// on EndSyncConfig.
					if (device.FWRevision < (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.GPIO_CONFIG)) {
						state += 3;
						Process();
					}
					else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.SetGPIO: {
					// Walks GPIO pins 0 to 31, and within each pin its channel list in chunks of
					// NUMCHDSP_MAX_HL starting at idx_i. A pin whose boardInfo entry is 0 ends the
					// whole GPIO loop, not just that pin: the cursors reset and state + 2 lands on
					// EndSyncConfig.
					if (device.devinfo.boardInfo.pin_gpio[idx_ch] != 0 && idx_ch < 32) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						var payload = PayloadVerMan.Standard;
						MsgFactory.Create_SendGPIOParams(device.Protocol, device.FWRevision, device.count_msg, idx_ch, idx_i, device.gpio.pin[idx_ch], ref buffer, ref offset, ref length, ref payload);
						// Here the async mode is built with false as its first argument, where the
						// other steps pass device.devinfo.async.bAllMsg.
						renmerel.EnqueueMsg(device, opcode,
										  payload, buffer, offset, length, device.ID,
										  new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false)
										  , DevicePauseStreaming.Force, 5000);
					}
					else {
						idx_ch = 0;
						idx_pg = 0;
						idx_i = 0;
						state += 2;
						Process();
					}
				}
				break;
				case SyncPCDevState.SetGPIO_EndLoop: {
					// Example with a chunk size of 16 and a 40-entry channel list: idx_i takes 0,
					// 16 and 32, and then the pin is done and idx_ch moves to the next pin.
					idx_i += CommonDef.NUMCHDSP_MAX_HL;
					if (idx_i < device.gpio.pin[idx_ch].ch_list.Length) {
						state = (int)SyncPCDevState.SetGPIO;
						Process();
					}
					else {
						idx_i = 0;
						idx_ch++;
						if (idx_ch < 32) {
							state = (int)SyncPCDevState.SetGPIO;
							Process();
						}
						else {
							idx_pg = 0;
							idx_ch = 0;
							GoToNextStep();
						}
					}
				}
				break;
				#endregion
				#region Block
				case SyncPCDevState.EndSyncConfig: {
					// OnlySyncConfig goes straight to EndSuccess, skipping block data, hardware
					// presets, the live memory restore, disabling async comm and restarting
					// streaming.
					if (init_data.mode == SyncDevPCMode.OnlySyncConfig) {
						state = (int)SyncPCDevState.EndSuccess;
						Process();
					}
					else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.InitSyncData: {
					// Resets the page and channel cursors left over from the GPIO and amplifier
					// loops.
					idx_pg = 0;
					idx_ch = InitIdxChannel();                    
					GoToNextStep();
				}
				break;
				case SyncPCDevState.InitLoopLv_Data: {
					idx_lv = init_data.startLive;
					idx_ch = InitIdxChannel();
					GoToNextStep();
				}
				break;
				case SyncPCDevState.FirstEntryLoopLv_Data: {
					// OnlySyncPreset_v23 goes to SetCurrLiveMem, which sends nothing in that mode,
					// and then on to the blocks. Other modes call GoToNextStep for an empty live
					// memory, which leads in enum order to the clear steps. A filled live memory
					// jumps to LiveMemInfo and skips the clear.
					if (init_data.mode == SyncDevPCMode.OnlySyncPreset_v23) {
						state = (int)SyncPCDevState.SetCurrLiveMem;
						Process();
					} else {
						if (renmerel.IsLiveMemEmpty(idx_lv) == true) {
							GoToNextStep();
						} else {
							idx_ch = InitIdxChannel();
							state = (int)SyncPCDevState.LiveMemInfo;
							Process();
						}
					}
				}
				break;
				case SyncPCDevState.ClearLiveMem: {
					byte[] buffer = null;
					int offset = 0, length = 0;
					// Clears live memory idx_lv on the device. ClearLiveMem_Return then jumps to
					// EndLoopLv_Data, so a cleared memory sends no block data.
					MsgFactory.Create_SendClearLiveMem(device.Protocol, idx_lv, ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.ClearLiveMem_Return: {
					state = (int)SyncPCDevState.EndLoopLv_Data;
					Process();
				}
				break;
				case SyncPCDevState.LiveMemInfo: {
					var tmp_lv = idx_lv;
					byte[] buffer = null;
					int offset = 0, length = 0;
					// Marks the live info as modified before it is serialized, so the flag is part
					// of what is sent and stays set in the PC model.
					device.devinfo.live_info[tmp_lv].bModified = true;
					MsgFactory.Create_SendCurrentLiveMemInfo(device.Protocol, device.FWRevision, tmp_lv, device.devinfo.live_info[tmp_lv], ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.SetCurrLiveMem: {
                    // idx_i is reset here for the source chunk loop that follows.
                    idx_i = 0;
					if (init_data.mode != SyncDevPCMode.OnlySyncPreset_v23) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						var tmp_lv = (init_data.dsplv == -1) ? idx_lv : init_data.dsplv;
						CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, tmp_lv, out buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.SourceLiveParams: {
					var tmp_lv = idx_lv;
					// Sends each zone's source list in chunks of NUMCHDSP_MAX_HL starting at
					// idx_i: with a chunk of 16, a zone with 20 sources goes out as two messages,
					// at idx_i 0 and 16. Firmware below SOURCEPARAMS_onZONE, or an idx_ch past the
					// last zone, goes straight to InModuleConfig and skips the end-loop step.
					if ( device.devinfo.fwInfo.version.Revision >= (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.SOURCEPARAMS_onZONE) && idx_ch < device.zones.ZonesList.Count ) {
						var zoneid = device.zones.ZonesList[idx_ch].ID;
						byte[] buffer = null;
						int offset = 0, length = 0;
						var payload = PayloadVerMan.Standard;
						MsgFactory.Create_SendSourceParam(device.Protocol, device.FWRevision, device.count_msg,
							zoneid, device.zones.ZonesList[idx_ch].data, idx_i, ref buffer, ref offset, ref length, ref payload);

						renmerel.EnqueueMsg(device, opcode, 
							payload, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), 
							DevicePauseStreaming.Force, 5000);
					} else {
						idx_ch = InitIdxChannel();
						state = (int)SyncPCDevState.InModuleConfig;
						Process();
					}
				}
				break;
				case SyncPCDevState.EndLoop_SourceLiveParams: {
					idx_i += CommonDef.NUMCHDSP_MAX_HL;
					// A zone with an empty source list still sends one message at idx_i 0 before
					// this check moves on.
					if (idx_i >= device.zones.ZonesList[idx_ch].data.source_list.Count) { //last param set
						idx_i = 0;
						idx_ch++;
						if(idx_ch < GetMaxChannel(device.zones.ZonesList.Count)) {
							state = (int)SyncPCDevState.SourceLiveParams;
							Process();
						}
						else {
							idx_ch = InitIdxChannel();
							GoToNextStep();
						}
					} else {
						state = (int)SyncPCDevState.SourceLiveParams;
						Process();
					}
				}
				break;
				case SyncPCDevState.InModuleConfig: {
					var chan = idx_ch;
					var tmp_lv = idx_lv;
					// Two paths depending on firmware. Below HLMSG, one combined message per
					// channel is built here. From HLMSG on, the device's mixer-and-enable machine
					// does the sending and returns to EndLoop_InModuleConfig.
					if (device.FWRevision < (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.HLMSG)) {
						bool[] iblockbypass = null;
						device.GetInModuleBlockBypass(tmp_lv, chan, ref iblockbypass);
						// Gathers the crossover routing of input channel chan, indexed by
						// crossover module. The default is not routed, value 100 and no sub; each
						// crossover whose input map includes chan copies its value and sub flag.
						var mixers = new MixerMap(device.NumModOut, null);
						for (int i = 0; i < mixers.input.Length; i++) {
							mixers.input[i] = false;
							mixers.mixer_val[i] = 100d;
							mixers.mixer_sub[i] = false;
						}
						int numModule = device.GetNumModuleFromTab(ApplicationTab.xover);
						for (int i = 0; i < numModule; i++) {
							MixerMap map = device.GetXoInMap(tmp_lv, i);
							if (map != null && map.input[chan] == true) {
								mixers.input[i] = true;
								mixers.mixer_val[i] = map.mixer_val[chan];
								mixers.mixer_sub[i] = map.mixer_sub[chan];
							}
						}
						//EQ BypassOn
						bool[] eqbands = new bool[4];
						if (device.FWType == FWType.BTAudio) { //EQ BypassOn
							var eqin1params = device.GetCurrentParams(tmp_lv, chan, ApplicationTab.eqin1) as EQChannelParams;
							if (eqin1params != null) {
								eqbands[0] = eqin1params.bEnable_peq10_v15b;
								eqbands[1] = eqin1params.bEnable_pheq_v15b;
							}
							eqin1params = device.GetCurrentParams(tmp_lv, chan, ApplicationTab.eqin2) as EQChannelParams;
							if (eqin1params != null) {
								eqbands[2] = eqin1params.bEnable_peq10_v15b;
								eqbands[3] = eqin1params.bEnable_pheq_v15b;
							}
						}
						var link_blocks = new List<int>();
						device.GetLinkBlocks(tmp_lv, chan, (int)DataFlowDirection.INPUT, ref link_blocks);
						var hidden_blocks = new List<bool>();
						device.GetHiddenBlocks((int)DataFlowDirection.INPUT, ref hidden_blocks);
						//---
						byte[] buffer = null;
						int offset = 0;
						int length = 0;
						PayloadVer payload = PayloadVerMan.Standard;
						var page = (int)(chan / CommonDef.NUMCHDSP_MAX);
						var ch = chan % CommonDef.NUMCHDSP_MAX;
						MsgFactory.Create_SendInModuleEnableAndConfig_deprecated(device.Protocol, device.FWRevision,
														chan, device.GetMixerMap(tmp_lv, chan), mixers, device.module_input[tmp_lv][chan],
														iblockbypass, eqbands, link_blocks, hidden_blocks, ref buffer, ref offset, ref length);
						if (ch != 0) {
							page = -1;
						}
						renmerel.EnqueueMsg(device, opcode, 
							payload, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, page, -1, DevicePauseStreaming.Force, 5000);
					} else {
						// The mask has length chan + 1 with only the entry for chan set, so the
						// nested machine handles this one channel.
						bool[] bChannelsModified = new bool[chan + 1];
						for(int i=0; i< bChannelsModified.Length;i++) {
							bChannelsModified[i] = false;
						}
						bChannelsModified[chan] = true;
						device.StateMachine_SendInModuleMixerAndEnable_Init(tmp_lv, bChannelsModified, true, true, opcode, (int)SyncPCDevState.EndLoop_InModuleConfig, device);
					}
				}
				break;
				case SyncPCDevState.EndLoop_InModuleConfig: {
					idx_ch++;
					if(idx_ch < GetMaxChannel(device.NumModIn)) {
						state = (int)SyncPCDevState.InModuleConfig;
						Process();
					} else {
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.OutModuleConfig: {
					var chan = idx_ch;
					var tmp_lv = idx_lv;
					//iblock bypass
					bool[] blockbypass = null;
					device.GetOutModuleBlockBypass(tmp_lv, chan, ref blockbypass);
					//EQ BypassOn
					bool[] eqbands = new bool[4];
					if (device.FWType == FWType.BTAudio) { //EQ BypassOn
						var eqin1params = device.GetCurrentParams(tmp_lv, chan, ApplicationTab.eqout1) as EQChannelParams;
						if (eqin1params != null) {
							eqbands[0] = eqin1params.bEnable_peq10_v15b;
							eqbands[1] = eqin1params.bEnable_pheq_v15b;
						}
						eqin1params = device.GetCurrentParams(tmp_lv, chan, ApplicationTab.eqout2) as EQChannelParams;
						if (eqin1params != null) {
							eqbands[2] = eqin1params.bEnable_peq10_v15b;
							eqbands[3] = eqin1params.bEnable_pheq_v15b;
						}
					}
					//crossover filter
					int i_xover = -1;
					int iBand = -1;
					device.GetXoOutChBand(tmp_lv, chan, ref i_xover, ref iBand);
					//---
					byte[] buffer = null;
					int offset = 0;
					int length = 0;
					int page = (int)(chan / CommonDef.NUMCHDSP_MAX);
					int ch = chan % CommonDef.NUMCHDSP_MAX;
					PayloadVer payload = PayloadVerMan.Standard;

					//solo
					bool solo = false;
					// Solo is sent only for firmware below MATRIX_MOD and only for channels that
					// also exist as output pins; otherwise it stays false.
					if ( device.FWRevision < (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.MATRIX_MOD) ) { //solo_in
						if ( chan < device.NumPinOut )
						{
							solo = device.pin_output[tmp_lv][chan].solo;
						}
					}
					//---
					List<int> link_blocks = new List<int>();
					device.GetLinkBlocks(tmp_lv, chan, (int)DataFlowDirection.OUTPUT, ref link_blocks);
					List<bool> hidden_blocks = new List<bool>();
					device.GetHiddenBlocks((int)DataFlowDirection.OUTPUT, ref hidden_blocks);
					//---
					MsgFactory.Create_SendOutModuleEnable(device.Protocol, device.FWRevision, device.count_msg, ch,
														chan, blockbypass, solo, device.module_output[tmp_lv][chan], i_xover, iBand, eqbands, link_blocks, hidden_blocks, ref buffer, ref offset, ref length, ref payload);
					// In ForceSendStreaming mode the page number is passed for every channel, not
					// only for the first channel of a page.
					if (ch != 0 && init_data.mode != SyncDevPCMode.ForceSendStreaming) {
						page = -1;
					}
					renmerel.EnqueueMsg(device, opcode, 
						payload, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, page, -1, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.SpeakerBlock_Params: {
					var tmp_ch1 = idx_ch;        //OUT ch linear
					var tmp_lv = idx_lv;
					var params_tmp = device.GetCurrentParams(tmp_lv, tmp_ch1, ApplicationTab.speaker) as SpeakerBlockChannelParams;
					// Sent only when speaker parameters exist and the firmware is at least
					// SPEAKERBLOCK. Unlike most steps, wpage is passed for every channel.
					if (params_tmp != null && device.FWRevision >= (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.SPEAKERBLOCK)) {
						var wActiveChannels = new bool[CommonDef.NUMCHDSP_MAX]; //mark all live channel dirty
						var wch = idx_ch % CommonDef.NUMCHDSP_MAX;
						var wpage = idx_ch / CommonDef.NUMCHDSP_MAX;
						wActiveChannels[wch] = true;
						//---
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendSpeakerBlockParams(device.Protocol, device.FWRevision, wActiveChannels, wActiveChannels.Length,
								params_tmp, ref buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, wpage, -1, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.EndLoop_OutModuleConfig: {
					idx_ch++;
					if (idx_ch < GetMaxChannel(device.NumModOut)) {
						state = (int)SyncPCDevState.OutModuleConfig;
						Process();
					} else {
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.XOFilter: {
					var chan = idx_ch;
					var tmp_lv = idx_lv;
					//crossover
					int i_xover = -1;
					int iBand = -1;
					device.GetXoOutChBand(tmp_lv, chan, ref i_xover, ref iBand);
					byte[] buffer = null;
					int offset = 0;
					int length = 0;
					var params_band = new XOVERBandParams();
					var page = chan / CommonDef.NUMCHDSP_MAX;
					var ch = chan % CommonDef.NUMCHDSP_MAX;
					// Only module channels fed by a crossover band, with both indexes
					// non-negative, send a filter. Band parameters are copied at the device's
					// sample rate; when the crossover parameters are missing, a default
					// XOVERBandParams is sent for that band.
					if ( i_xover >= 0 && iBand >= 0 ) {
						//params
						var xover = device.GetCurrentParams(tmp_lv, i_xover, ApplicationTab.xover) as XOVERChannelParams;
						if( xover != null ) {
							params_band.Copy(xover.bands[iBand], device.GetSampleRate(FSSRGet.Medium2Soft));
						}
						MsgFactory.Create_SendXOVERFilter(device.Protocol, ch, iBand, params_band, ref buffer, ref offset, ref length);
						if (ch != 0) {
							page = -1;
						}
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, page, -1, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.EndLoop_XOFilter: {
					idx_ch++;
					if(idx_ch < GetMaxChannel(device.NumModOut)) {
						state = (int)SyncPCDevState.XOFilter;
						Process();
					} else {
						idx_pg = 0;
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				// SyncBlockData returns true only after it has moved state, so Process runs again.
				// When it has enqueued a message it returns false and this call ends.
				case SyncPCDevState.EqIn1_Params: {
					if (SyncBlockData(ApplicationTab.eqin1) == true) {
						Process();
					}
				}
					break;
				// The end-loop helper always updates state and returns true, so the following step
				// always runs at once.
				case SyncPCDevState.EqIn1_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.eqin1, SyncPCDevState.EqIn1_Params);
					Process();
					break;

				case SyncPCDevState.EqIn2_Params: {
					if (SyncBlockData(ApplicationTab.eqin2) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.EqIn2_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.eqin2, SyncPCDevState.EqIn2_Params);
					Process();
					break;

				case SyncPCDevState.EqOut1_Params: {
					if (SyncBlockData(ApplicationTab.eqout1) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.EqOut1_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.eqout1, SyncPCDevState.EqOut1_Params);
					Process();
					break;

				case SyncPCDevState.EqOut2_Params: {
					if (SyncBlockData(ApplicationTab.eqout2) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.EqOut2_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.eqout2, SyncPCDevState.EqOut2_Params);
					Process();
					break;

				case SyncPCDevState.DelayIn_Params: {
					if (SyncBlockData(ApplicationTab.delayin) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.DelayIn_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.delayin, SyncPCDevState.DelayIn_Params);
					Process();
					break;

				case SyncPCDevState.DelayOut_Params: {
					if (SyncBlockData(ApplicationTab.delayout) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.DelayOut_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.delayout, SyncPCDevState.DelayOut_Params);
					Process();
					break;

				case SyncPCDevState.GainIn_Params: {
					if (SyncBlockData(ApplicationTab.gainin) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.GainIn_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.gainin, SyncPCDevState.GainIn_Params);
					Process();
					break;

				case SyncPCDevState.GainOut_Params: {
					if (SyncBlockData(ApplicationTab.gainout) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.GainOut_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.gainout, SyncPCDevState.GainOut_Params);
					Process();
					break;

				case SyncPCDevState.Compressor_Params: {
					if (SyncBlockData(ApplicationTab.compressor) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.Compressor_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.compressor, SyncPCDevState.Compressor_Params);
					Process();
					break;

				case SyncPCDevState.EqDyn_Params: {
					if (SyncBlockData(ApplicationTab.eqdyn) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.EqDyn_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.eqdyn, SyncPCDevState.EqDyn_Params);
					Process();
					break;

				case SyncPCDevState.IIR_Params: {
					if (SyncBlockData(ApplicationTab.iir) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.IIR_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.iir, SyncPCDevState.IIR_Params);
					Process();
					break;

				case SyncPCDevState.VirtualBass_Params: {
					if (SyncBlockData(ApplicationTab.vbass) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.VirtualBass_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.vbass, SyncPCDevState.VirtualBass_Params);
					Process();
					break;

				case SyncPCDevState.PhaseInv_Params: {
					if (SyncBlockData(ApplicationTab.phaseinv) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.PhaseInv_Params_EndLoop:
					// Phase inversion loops over pages rather than channels (bLoopOnPages true).
					SyncBlockData_EndLoop(ApplicationTab.phaseinv, SyncPCDevState.PhaseInv_Params, true);
					Process();
					break;

				case SyncPCDevState.Limiter_Params: {
					if (SyncBlockData(ApplicationTab.limiter) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.Limiter_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.limiter, SyncPCDevState.Limiter_Params);
					Process();
					break;

				case SyncPCDevState.MultiLimiter_Params: {
					if (SyncBlockData(ApplicationTab.multilim) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.MultiLimiter_Params_EndLoop:
					// The channel bound is multiplied by NUMBAND_LIMITER.
					SyncBlockData_EndLoop(ApplicationTab.multilim, SyncPCDevState.MultiLimiter_Params, false, CommonDef.NUMBAND_LIMITER);
					Process();
					break;

				case SyncPCDevState.FIRIn_Params: {
					if (SyncBlockData(ApplicationTab.firin) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.FIRIn_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.firin, SyncPCDevState.FIRIn_Params);
					Process();
					break;
				case SyncPCDevState.FIRCustomIn_Params: {
					// Without an FIR in block, both custom FIR steps are skipped, since state + 2
					// is FIROut_Params. A channel with bUseCustom set and a non-empty custom
					// filter hands off to the device's custom FIR machine, which returns to
					// FIRCustomIn_Params_EndLoop. Other channels call GoToNextStep.
					var fir_block = device.GetBlock(ApplicationTab.firin) as FIRFilterParams;		//FIR IN Block exist?
					if (fir_block != null) {
						var ch = idx_ch;
						var tmp_lv = idx_lv;
						var page = ch / CommonDef.NUMCHDSP_MAX;
						var ch_tmp = ch % CommonDef.NUMCHDSP_MAX;
						//load parameters from the block
						var fir_params = fir_block.GetParams(tmp_lv, ch) as FIRChannelParams;
						//if there are parameters:
						if (fir_params != null && fir_params.bUseCustom == true && fir_params.custom.len > 0) {
							var ch_sel = new bool[ch+1];
							ch_sel[ch] = true;

							device.StateMachine_SendFIRCustom_Init(device.Protocol, ApplicationTab.firin, -1, ch_sel, true, fir_params, opcode, (int)SyncPCDevState.FIRCustomIn_Params_EndLoop, device);
						} else {
							GoToNextStep();
						}
					} else {
						state += 2;
						Process();
					}
				}
				break;
				case SyncPCDevState.FIRCustomIn_Params_EndLoop: {
						var fir_block = device.GetBlock(ApplicationTab.firin) as FIRFilterParams;
						if (fir_block != null) {
							var numChannels = 0;
							// The channel count follows the block direction and uses the classic
							// counts. After the last channel, state + 1 is FIROut_Params.
							if (fir_block.direction == (int)DataFlowDirection.INPUT) {
								numChannels = device.NumModInClassic;
							}
							else {
								numChannels = device.NumModOutClassic;
							}
							idx_ch++;
							if (idx_ch < GetMaxChannel(numChannels)) {
								state = (int)SyncPCDevState.FIRCustomIn_Params;
							}
							else {
								idx_ch = InitIdxChannel();
								state += 1;
							}
							Process();
						}
						else {
							idx_ch = InitIdxChannel();
							GoToNextStep();
						}
					}
				break;

				case SyncPCDevState.FIROut_Params: {
					if (SyncBlockData(ApplicationTab.firout) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.FIROut_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.firout, SyncPCDevState.FIROut_Params);
					Process();
					break;
				// Mirrors the FIR in custom steps using the FIR out block; here state + 2 and the
				// end-loop's state + 1 both lead to PerceptBlock_Params.
				case SyncPCDevState.FIRCustomOut_Params: {
					var fir_block = device.GetBlock(ApplicationTab.firout) as FIRFilterParams;		//FIR OUT Block exist?
					if (fir_block != null) {
						var ch = idx_ch;
						var tmp_lv = idx_lv;
						var page = ch / CommonDef.NUMCHDSP_MAX;
						var ch_tmp = ch % CommonDef.NUMCHDSP_MAX;
						//load parameters from the block
						var fir_params = fir_block.GetParams(tmp_lv, ch) as FIRChannelParams;
						//if there are parameters:
						if (fir_params != null && fir_params.bUseCustom == true && fir_params.custom.len > 0) {
							var ch_sel = new bool[ch + 1];
							ch_sel[ch] = true;

							device.StateMachine_SendFIRCustom_Init(device.Protocol, ApplicationTab.firout, -1, ch_sel, true, fir_params, opcode, (int)SyncPCDevState.FIRCustomOut_Params_EndLoop, device);
						} else {
							GoToNextStep();
						}
					} else {
						state += 2;
						Process();
					}
				}
					break;
				case SyncPCDevState.FIRCustomOut_Params_EndLoop: {
					var fir_block = device.GetBlock(ApplicationTab.firout) as FIRFilterParams;
					if (fir_block != null) {
						var numChannels = 0;
						if (fir_block.direction == (int)DataFlowDirection.INPUT) {
							numChannels = device.NumModInClassic;
						}
						else {
							numChannels = device.NumModOutClassic;
						}
						idx_ch++;
						if (idx_ch < GetMaxChannel(numChannels)) {
							state = (int)SyncPCDevState.FIRCustomOut_Params;
						}
						else {
							idx_ch = InitIdxChannel();
							state += 1;
						}
						Process();
					}
					else {
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
					break;
				case SyncPCDevState.PerceptBlock_Params: {
					if (SyncBlockData(ApplicationTab.percept) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.PerceptBlock_Params_EndLoop:
					SyncBlockData_EndLoop(ApplicationTab.percept, SyncPCDevState.PerceptBlock_Params);
					Process();
					break;
				// Nothing is sent in this step; state + 2 is NoiseMasking_Params.
				case SyncPCDevState.PerceptBlockFilter_Params: {
					state += 2;
					Process();
				}
				break;
				case SyncPCDevState.PerceptBlockFilter_Params_EndLoop:
					idx_ch = InitIdxChannel();
					GoToNextStep();
					break;

				case SyncPCDevState.NoiseMasking_Params: {
					// For nmasking, SyncBlockData moves state by 2 whether or not the block
					// exists, so no noise masking message is sent and the run continues at
					// NMPath_Params.
					if (SyncBlockData(ApplicationTab.nmasking) == true) {
						Process();
					}
				}
					break;
				case SyncPCDevState.NoiseMasking_Params_EndLoop:
					idx_ch = InitIdxChannel();
					GoToNextStep();
					break;
				// state + 2 is ANC_Params.
				case SyncPCDevState.NMPath_Params: {
					state += 2;
					Process();
				}
				break;
				case SyncPCDevState.NMPath_Params_EndLoop:
					idx_ch = InitIdxChannel();
					GoToNextStep();
					break;

				// Lands on ANCFilter_Params_EndLoop, which resets idx_ch and calls GoToNextStep.
				case SyncPCDevState.ANC_Params: {
					state += 7;
					Process();
				}
					break;
				case SyncPCDevState.ANC_Params_EndLoop:
					idx_ch = InitIdxChannel();
					GoToNextStep();
					break;
				case SyncPCDevState.ANCPath_Params: {
					state += 2;
					Process();
				}
					break;
				case SyncPCDevState.ANCPath_Params_EndLoop:
					idx_ch = InitIdxChannel();
					GoToNextStep();
					break;
				case SyncPCDevState.ANCPathREF_Params: {
					state += 2;
					Process();
				}
					break;
				case SyncPCDevState.ANCPathREF_Params_EndLoop:
					idx_ch = InitIdxChannel();
					GoToNextStep();
					break;
				case SyncPCDevState.ANCFilter_Params: { //ANC messages (currently there's no params)
					state += 2;
					Process();
				}
					break;
				case SyncPCDevState.ANCFilter_Params_EndLoop:
					idx_ch = InitIdxChannel();
					GoToNextStep();
					break;

				// state + 2 lands on SendGroupData.
				case SyncPCDevState.Audio3D_Params: {
					state += 2;
					Process();
					break;
				}
				case SyncPCDevState.Audio3D_Params_EndLoop: {
					SyncBlockData_EndLoop(ApplicationTab.audio3D, SyncPCDevState.Audio3D_Params, false, 5);
					GoToNextStep();
					break;
				}
					//group
				case SyncPCDevState.SendGroupData:
					GoToNextStep();
					break;
				case SyncPCDevState.EndLoopLv_Data: {
					idx_lv++;
					// OnlySyncPreset_v23 sends block data for one live memory only, whatever the
					// live range.
					if (idx_lv < init_data.stopLive && init_data.mode != SyncDevPCMode.OnlySyncPreset_v23) {
						state = (int)SyncPCDevState.FirstEntryLoopLv_Data;
						Process();
					} else { //finish loop
						idx_ch = InitIdxChannel();
						GoToNextStep();
					}
				}
				break;
				#endregion
				#region RestoreLiveMemory
				case SyncPCDevState.RestoreCurrLiveMem: {
					// After the data loops, the device is switched back to renmerel.CurrLiveMem.
					// OnlySyncPreset_v23 never switched away, so it sends nothing here.
					if (init_data.mode != SyncDevPCMode.OnlySyncPreset_v23) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, renmerel.CurrLiveMem, out buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					}
					else {
						GoToNextStep();
					}
				}
					break;
				case SyncPCDevState.HWPreset_FirstEntry: {
					// Jumps to HWPreset_EndLoop when the firmware is below HWPRESET, the device
					// does not report live-data presets, or the external hardware control is not
					// valid. Otherwise the device is switched to live index NumLiveMem, one past
					// the live memories the other loops use, and the first preset position is all
					// zeros.
					if (device.FWRevision < (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.HWPRESET) || device.devinfo.fwInfo.bLiveDataPreset == false || device.extHWctr.IsValid == false) {
						state = (int)SyncPCDevState.HWPreset_EndLoop;
						Process();
					} else {
						idx_ch = InitIdxChannel();
						idx_i = 0;
						hwpreset_curr_sel = new int[8];
						//Live Memory request
                        idx_lv = device.NumLiveMem;
						byte[] buf_memory = null;
						int off_memory = 0, len_memory = 0;
						var tmp_lv = (init_data.dsplv != -1) ? init_data.dsplv : idx_lv;
						CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, idx_lv, out buf_memory, ref off_memory, ref len_memory);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buf_memory, off_memory, len_memory, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					}
				}
				break;
				case SyncPCDevState.HWPreset_SendFIRIn: {
					var chwpos = idx_ch;
					var tmp_lv = idx_lv;
					var wch = chwpos % CommonDef.NUMCHDSP_MAX;
					var wpage = chwpos / CommonDef.NUMCHDSP_MAX;
					var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all channel dirty
					ch_sel[wch] = true;
					// Reads the FIR in parameters at preset position hwpreset_curr_sel for channel
					// idx_ch; a channel without such a preset sends nothing.
					var pfir_tmp = device.GetCurrentHWPreset(chwpos, hwpreset_curr_sel, ApplicationTab.firin) as FIRChannelParams;
					//check if filters tab has been used
					if (pfir_tmp != null) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendFIRFilter(device.Protocol, device.FWRevision, (int)DataFlowDirection.INPUT, ch_sel, (int)CommonDef.NUMCHDSP_MAX, pfir_tmp, ref buffer, ref offset, ref length);
						if (wch != 0) {
							wpage = -1;
						}
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, wpage, -1, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.HWPreset_SendFIRInCustom: {//Copy FIR_CUSTOM from FIR_IN to preset
					var chwpos = idx_ch;
					var tmp_lv = idx_lv;
					var block_fir_params = device.GetBlock(ApplicationTab.firin) as FIRFilterParams;
					if (block_fir_params != null) {
						var wch = chwpos % CommonDef.NUMCHDSP_MAX;
						var wpage = chwpos / CommonDef.NUMCHDSP_MAX;

						// A preset that uses a non-empty custom filter hands off to the device's
						// custom FIR machine, which returns to HWPreset_FIRIn_Save.
						var pfir_custom_params = device.GetCurrentHWPreset(chwpos, hwpreset_curr_sel, ApplicationTab.firin) as FIRChannelParams;
						if (pfir_custom_params != null && pfir_custom_params.bUseCustom != null && pfir_custom_params.custom.len > 0) {
							var ch_sel = new bool[chwpos + 1];
							ch_sel[chwpos] = true;

							device.StateMachine_SendFIRCustom_Init(device.Protocol, ApplicationTab.firin, -1, ch_sel, true, pfir_custom_params, opcode, (int)SyncPCDevState.HWPreset_FIRIn_Save, device);
						} else {
							GoToNextStep();
						}
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.HWPreset_FIRIn_Save: {
					// Saves the preset at hwpreset_curr_sel for channel idx_ch. The mask sits in
					// the first of six slots, which names the FIR in block; the EQ in 1, EQ out,
					// delay out, gain in and crossover save steps use the second to sixth slots.
					ch_sel = new bool[idx_ch + 1];
					ch_sel[idx_ch] = true;
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendSaveHWPreset(device.Protocol, device.FWRevision, hwpreset_curr_sel, ch_sel, null, null, null, null, null, ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
					break;
				case SyncPCDevState.HWPreset_FIRIn_EndLoop: {
					// HWPreset_UpdateIndex moves to the next preset or channel and loads its
					// position. When it returns false, the FIR in loop is done and the cursors and
					// preset position are reset for EQ in 1.
					if (HWPreset_UpdateIndex(ApplicationTab.firin) == true) {
						state = (int)SyncPCDevState.HWPreset_SendFIRIn;
						Process();
					}
					else {
						idx_ch = InitIdxChannel();
						idx_i = 0;
						hwpreset_curr_sel = new int[8];
						GoToNextStep();
					}
				}
				break;
				//EQ IN1
				case SyncPCDevState.HWPreset_SendEQIn1: {
					var chwpos = idx_ch;
					var tmp_lv = idx_lv;
					var wch = chwpos % CommonDef.NUMCHDSP_MAX;
					var wpage = chwpos / CommonDef.NUMCHDSP_MAX;
					var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all live channel dirty
					ch_sel[wch] = true;
					var eqparams = new bool[CommonDef.NUMBAND_EQDSP];
					for (var i = 0; i < eqparams.Length; i++) {
						eqparams[i] = true;
					}
					EQChannelParams preset_eq = device.GetCurrentHWPreset(chwpos, hwpreset_curr_sel, ApplicationTab.eqin1) as EQChannelParams;
					if(preset_eq != null) { 
						//Message parameters
						byte[] buffer = null;
						int offset = 0, length = 0;
						// Marks all NUMBAND_EQDSP bands for sending, together with the preset's
						// curr_eq.
						MsgFactory.Create_SendMultiEQFilter(device.Protocol, device.FWRevision, ch_sel, CommonDef.NUMCHDSP_MAX, eqparams, CommonDef.NUMBAND_EQDSP,
														ApplicationTab.eqin1, preset_eq.curr_eq,
														preset_eq, ref buffer, ref offset, ref length);
						if (wch != 0) {
							wpage = -1;
						}
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, wpage, -1, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
					break;
				case SyncPCDevState.HWPreset_EQIn1_Save: {
					ch_sel = new bool[idx_ch + 1];
					ch_sel[idx_ch] = true;
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendSaveHWPreset(device.Protocol, device.FWRevision, hwpreset_curr_sel, null, ch_sel, null, null, null, null, ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
					break;
				case SyncPCDevState.HWPreset_EQIn1_EndLoop: {
					if (HWPreset_UpdateIndex(ApplicationTab.eqin1) == true) {
						state = (int)SyncPCDevState.HWPreset_SendEQIn1;
						Process();
					}
					else {
						idx_ch = InitIdxChannel();
						idx_i = 0;
						hwpreset_curr_sel = new int[8];
						GoToNextStep();
					}
				}
				break;
				//EQ OUT1
				case SyncPCDevState.HWPreset_SendEQOut: {
					var chwpos = idx_ch;
					var tmp_lv = idx_lv;
					var wch = chwpos % CommonDef.NUMCHDSP_MAX;
					var wpage = chwpos / CommonDef.NUMCHDSP_MAX;
					var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all live channel dirty
					ch_sel[wch] = true;
					var eqparams = new bool[CommonDef.NUMBAND_EQDSP];
					for (var i = 0; i < eqparams.Length; i++) {
						eqparams[i] = true;
					}
					EQChannelParams preset_eq = device.GetCurrentHWPreset(chwpos, hwpreset_curr_sel, ApplicationTab.eqout1) as EQChannelParams;
					if (preset_eq != null) {
						//Message parameters
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendMultiEQFilter(device.Protocol, device.FWRevision, ch_sel, CommonDef.NUMCHDSP_MAX, eqparams, CommonDef.NUMBAND_EQDSP,
														ApplicationTab.eqout1, preset_eq.curr_eq,
														preset_eq, ref buffer, ref offset, ref length);
						if (wch != 0) {
							wpage = -1;
						}
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, wpage, -1, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
					break;
				case SyncPCDevState.HWPreset_EQOut_Save: {
					ch_sel = new bool[idx_ch + 1];
					ch_sel[idx_ch] = true;
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendSaveHWPreset(device.Protocol, device.FWRevision, hwpreset_curr_sel, null, null, ch_sel, null, null, null, ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
					break;
				case SyncPCDevState.HWPreset_EQOut_EndLoop: {
					if (HWPreset_UpdateIndex(ApplicationTab.eqout1) == true) {
						state = (int)SyncPCDevState.HWPreset_SendEQOut;
						Process();
					}
					else {
						idx_ch = InitIdxChannel();
						idx_i = 0;
                        hwpreset_curr_sel = new int[8];
                        GoToNextStep();
					}
				}
				break;
				//DELAYOUT
				case SyncPCDevState.HWPreset_SendDelayOut: {
					var chwpos = idx_ch;
					var tmp_lv = idx_lv;
					var wch = chwpos % CommonDef.NUMCHDSP_MAX;
					var wpage = chwpos / CommonDef.NUMCHDSP_MAX;
					var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all live channel dirty
					ch_sel[wch] = true;
					DelayChannelParams preset_delay = device.GetCurrentHWPreset(chwpos, hwpreset_curr_sel, ApplicationTab.delayout) as DelayChannelParams;
					if (preset_delay != null) {
						//Message parameters
						byte[] buffer = null;
						int offset = 0, length = 0;
						// Delay presets send delay_time with the gain flag false, on the output
						// direction.
						MsgFactory.Create_SendGainDelay(device.Protocol, ch_sel, CommonDef.NUMCHDSP_MAX, preset_delay.delay_time, false, (int)DataFlowDirection.OUTPUT, ref buffer, ref offset, ref length);
						if (wch != 0) {
							wpage = -1;
						}
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, wpage, -1, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.HWPreset_DelayOut_Save: {
					ch_sel = new bool[idx_ch + 1];
					ch_sel[idx_ch] = true;
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendSaveHWPreset(device.Protocol, device.FWRevision, hwpreset_curr_sel, null, null, null, ch_sel, null, null, ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
				break;
				case SyncPCDevState.HWPreset_DelayOut_EndLoop: {
					if (HWPreset_UpdateIndex(ApplicationTab.delayout) == true) {
						state = (int)SyncPCDevState.HWPreset_SendDelayOut;
						Process();
					}
					else {
						idx_ch = InitIdxChannel();
						idx_i = 0;
                        hwpreset_curr_sel = new int[8];
                        GoToNextStep();
					}
				}
				break;
				//GAININ
				case SyncPCDevState.HWPreset_SendGainIn: {
					var chwpos = idx_ch;
					var tmp_lv = idx_lv;
					var wch = chwpos % CommonDef.NUMCHDSP_MAX;
					var wpage = chwpos / CommonDef.NUMCHDSP_MAX;
					var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all live channel dirty
					ch_sel[wch] = true;
					GainChannelParams gainin_params = device.GetCurrentHWPreset(chwpos, hwpreset_curr_sel, ApplicationTab.gainin) as GainChannelParams;
					if (gainin_params != null) {
						// Converts the preset gain from dB to a linear factor and negates it when
						// the phase is inverted: 6 dB gives about 1.995, -20 dB gives 0.1, and 6
						// dB inverted gives about -1.995.
						var dGain = System.Math.Pow(10.0d, gainin_params.gain / 20.0d);
						if (gainin_params.bPhaseInv != false) {
							dGain *= -1.0d;
						}

						//Message parameters
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendGainDelay(device.Protocol, ch_sel, CommonDef.NUMCHDSP_MAX, dGain, true, (int)DataFlowDirection.INPUT, ref buffer, ref offset, ref length);
						if (wch != 0) {
							wpage = -1;
						}
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, wpage, -1, DevicePauseStreaming.Force, 5000);
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.HWPreset_GainIn_Save: {
					ch_sel = new bool[idx_ch + 1];
					ch_sel[idx_ch] = true;
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendSaveHWPreset(device.Protocol, device.FWRevision, hwpreset_curr_sel, null, null, null, null, ch_sel, null, ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
					break;
				case SyncPCDevState.HWPreset_GainIn_EndLoop: {
					if (HWPreset_UpdateIndex(ApplicationTab.gainin) == true) {
						state = (int)SyncPCDevState.HWPreset_SendGainIn;
						Process();
					}
					else {
						idx_ch = InitIdxChannel();
						idx_i = 0;
						hwpreset_curr_sel = new int[8];
						GoToNextStep();
					}
				}
				break;
				//XOVER
				case SyncPCDevState.HWPreset_SendXover_InitLoop: {
					// ch_sel is sized to NumModOut here and collects every output channel that one
					// crossover preset drives.
					ch_sel = new bool[device.NumModOut];
					idx_iBand = 0;
					GoToNextStep();
				}
				break;
				case SyncPCDevState.HWPreset_SendXover: {
					var xover_block = device.GetBlock(ApplicationTab.xover) as XoverFilterParams;
					if (xover_block != null) {
						//Check Crossware page in memory
						idx_out_ch = xover_block.GetOutMap(renmerel.CurrLiveMem, idx_ch).band_outch[idx_iBand];
						if (idx_out_ch >= 0) {
							var page = idx_out_ch / CommonDef.NUMCHDSP_MAX;
							var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all channel dirty
							// The linear output channel is marked by its position within its
							// page.
							ch_sel[idx_out_ch % CommonDef.NUMCHDSP_MAX] = true;
							var xover_tmp = device.GetCurrentHWPreset(idx_ch, hwpreset_curr_sel, ApplicationTab.xover) as XOVERChannelParams;
							if (xover_tmp != null) {
								byte[] buffer = null;
								int offset = 0, length = 0;
								MsgFactory.Create_SendXOVERFilter(device.Protocol, idx_out_ch, idx_iBand,
																	xover_tmp.bands[idx_iBand],
																	ref buffer, ref offset, ref length);
								if (idx_out_ch != 0) {
									page = -1;
								}
								renmerel.EnqueueMsg(device, opcode, 
									PayloadVerMan.Standard, buffer, offset, length, device.ID, 
									new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
									, page, -1, DevicePauseStreaming.Force, 5000);
							}
							else {
								GoToNextStep();
							}
						} else {
							GoToNextStep();
						}
					} else {
						GoToNextStep();
					}
				}
				break;
				case SyncPCDevState.HWPreset_XoverBand_EndLoop: {
					// Each mapped band adds its output channel to ch_sel. Bands are tried in
					// order, and the loop ends at the first unmapped band or after NumModOut
					// bands; idx_iBand then restarts at 0 for the next preset.
					if ( idx_out_ch >= 0) {
						ch_sel[idx_out_ch] = true;
					}
					idx_iBand++;
					if (idx_iBand < device.NumModOut && idx_out_ch >= 0) {
						state = (int)SyncPCDevState.HWPreset_SendXover;
						Process();
					}
					else {
						idx_iBand = 0;
						GoToNextStep();
					}
				}
					break;
				case SyncPCDevState.HWPreset_Xover_Save: {
					byte[] buffer = null;
					int offset = 0, length = 0;
					// With ch_sel in the sixth slot, one message saves all output channels
					// collected for this preset.
					MsgFactory.Create_SendSaveHWPreset(device.Protocol, device.FWRevision, hwpreset_curr_sel, null, null, null, null, null, ch_sel, ref buffer, ref offset, ref length);
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, DevicePauseStreaming.Force, 5000);
				}
					break;
				case SyncPCDevState.HWPreset_Xover_EndLoop: {
					// Clears the mask before the next preset so that channels from the previous
					// preset are not saved again.
					System.Array.Clear(ch_sel, 0, ch_sel.Length);
					if (HWPreset_UpdateIndex(ApplicationTab.xover) == true) {
						state = (int)SyncPCDevState.HWPreset_SendXover;
						Process();
					}
					else {
						idx_ch = InitIdxChannel();
						idx_i = 0;
						GoToNextStep();
					}
				}
					break;

				case SyncPCDevState.HWPreset_EndLoop: {
					// Switches back to renmerel.CurrLiveMem after the preset detour to index
					// NumLiveMem; firmware below HWPRESET never left it and sends nothing.
					if (device.FWRevision < (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.HWPRESET)) {
						GoToNextStep();
					} else {
						byte[] buf_memory = null;
						int off_memory = 0, len_memory = 0;
						var tmp_lv = (init_data.dsplv != -1) ? init_data.dsplv : idx_lv;
						CommonMsgWrapper.MsgFactoryWrap.Create_SendCurrLiveMem(device.Protocol, device.FWRevision, renmerel.CurrLiveAudio, renmerel.CurrLiveMem, out buf_memory, ref off_memory, ref len_memory);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buf_memory, off_memory, len_memory, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					}
				}
				break;

				case SyncPCDevState.HWPreset_SendSelection: {
					// Sends the current position of the external hardware control only when the
					// firmware supports presets and the control is valid.
					if (device.FWRevision < (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.HWPRESET) || device.extHWctr.IsValid == false ) {
						GoToNextStep();
					} else { //all preset positions are defined, now select the current one
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendCurrSelHWPreset( device.Protocol, device.extHWctr.curr_pos, false, false, ref buffer, ref offset, ref length );
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.devinfo.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					}
				}
				break;
				#endregion
				//---
				case SyncPCDevState.DisableAsyncComm:
					// Mirror of EnableAsyncComm: only Msgnotqueued calls GoToNextStep here.
					if (device.DevMsg_EnableAsyncComm(false, opcode) == ErrorLog.Msgnotqueued) {
						GoToNextStep();
					}
					break;
				case SyncPCDevState.RestartStreaming:
					// Streaming is restarted only when it was running at Init.
					if(init_data.bRestartStreaming) {
						device.DevMsg_StartStreaming(opcode);
					} else {
						GoToNextStep();
					}
					break;
				//---
				case SyncPCDevState.EndSuccess:
					//gracefully close sync procedure - call End() only from here                    
					if ( device.FWRevision >= (ulong)WCommon.CommonDef.GetFWRevChange(RevChange.ENDSYNCMSG) ) {
						byte[] buffer = null;
						int offset = 0, length = 0;
						MsgFactory.Create_SendConnectionFlag(device.Protocol, device.FWRevision, false, true, ref buffer, ref offset, ref length);
						renmerel.EnqueueMsg(device, opcode, 
							PayloadVerMan.Standard, buffer, offset, length, device.ID, 
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
							, DevicePauseStreaming.Force, 5000);
					}						
					// End is called in this same step, without waiting for a reply to the
					// connection flag message queued just above.
					End(WCommon.ErrorLog.Success);
					break;
			}
		}

		/// <summary>
		/// Sends the live data of block tab for channel idx_ch and live memory idx_lv, or moves
		/// state past the block. It returns true only when it has changed state, which tells the
		/// caller to call Process again, and false after enqueuing a message. state += 2 jumps past
		/// the block's send and end-loop steps, while phaseinv uses += 1 to reach its end-loop
		/// step. The tabs listed without a message (percept, multilim, compressor, eqdyn, iir,
		/// vbass, nmasking, anc, audio3D) are always passed over.
		/// </summary>
		bool SyncBlockData(ApplicationTab tab) {
			var block = device.GetBlock(tab);
			if (block == null) {
				state += 2;
				return true;
			}
			//---
			if (tab == ApplicationTab.eqin1 || tab == ApplicationTab.eqin2 || tab == ApplicationTab.eqout1 || tab == ApplicationTab.eqout2) {
				var chan = idx_ch;
				var tmp_lv = idx_lv;
				var page = chan / CommonDef.NUMCHDSP_MAX;
				var ch = chan % CommonDef.NUMCHDSP_MAX;
				var ch_sel = new bool[CommonDef.NUMCHDSP_MAX];
				ch_sel[ch] = true;
				var eqparams = new bool[CommonDef.NUMBAND_EQDSP];
				for (var i = 0; i < eqparams.Length; i++) {
					eqparams[i] = true;
				}
				// When this live memory and channel have no EQ parameters, the jump by 2 ends the
				// rest of this block's channel loop too.
				EQChannelParams live_eq = (block as EQFilterParams).GetParams(tmp_lv, chan) as EQChannelParams;
				if (live_eq != null) {
					//Message parameters
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendMultiEQFilter(device.Protocol, device.FWRevision, ch_sel, CommonDef.NUMCHDSP_MAX, eqparams, CommonDef.NUMBAND_EQDSP,
													tab, live_eq.curr_eq,
													live_eq, ref buffer, ref offset, ref length);
					if (ch != 0) {
						page = -1;
					}
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, page, -1, DevicePauseStreaming.Force, 5000);
				}
				else {
					state += 2;
					return true;
				}
			} else
			if (tab == ApplicationTab.delayin || tab == ApplicationTab.delayout) {
				var chan = idx_ch;
				var tmp_lv = idx_lv;
				var page = chan / CommonDef.NUMCHDSP_MAX;
				var ch = chan % CommonDef.NUMCHDSP_MAX;
				var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all live channel dirty
				ch_sel[ch] = true;
				var delay_params = (block as DelayParams).GetParams(tmp_lv, chan) as DelayChannelParams;
				if (delay_params != null) {
					byte[] buffer = null;
					int offset = 0, length = 0;
					// Delay sends with false and gain with true through the same gain/delay
					// message, on the block's own direction.
					MsgFactory.Create_SendGainDelay(device.Protocol, ch_sel, CommonDef.NUMCHDSP_MAX, delay_params.delay_time, false,
						block.direction, ref buffer, ref offset, ref length);
					if (ch != 0) {
						page = -1;
					}
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, page, -1, DevicePauseStreaming.Force, 5000);
				} else {
					state += 2;
					return true;
				}
			} else
			if (tab == ApplicationTab.gainin || tab == ApplicationTab.gainout) {
				var chan = idx_ch;
				var tmp_lv = idx_lv;
				var page = chan / CommonDef.NUMCHDSP_MAX;
				var ch = chan % CommonDef.NUMCHDSP_MAX;
				var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all live channel dirty
				ch_sel[ch] = true;
				var gain_params = (block as GainParams).GetParams(tmp_lv, chan) as GainChannelParams;
				if (gain_params != null) {
					// Same dB-to-linear conversion as the gain-in preset step: 0 dB gives 1.0, and
					// 0 dB with phase inversion gives -1.0.
					var dGain = System.Math.Pow(10.0d, gain_params.gain / 20.0d);
					if (gain_params.bPhaseInv != false) {
						dGain *= -1.0d;
					}
					//Message parameters
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendGainDelay(device.Protocol, ch_sel, CommonDef.NUMCHDSP_MAX, dGain, true,
						block.direction, ref buffer, ref offset, ref length);
					if (ch != 0) {
						page = -1;
					}
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, page, -1, DevicePauseStreaming.Force, 5000);
				} else {
					state += 2;
					return true;
				}
			} else
			if (tab == ApplicationTab.percept) {
				state += 2;
				return true;
			} else
			if (tab == ApplicationTab.phaseinv) {
				state += 1;
				return true;
			} else 
			if (tab == ApplicationTab.limiter) {
				var chan = idx_ch;
				var tmp_lv = idx_lv;
				var page = chan / CommonDef.NUMCHDSP_MAX;
				var ch = chan % CommonDef.NUMCHDSP_MAX;
				var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all live channel dirty
				ch_sel[ch] = true;
				//---
				byte[] buffer = null;
				int offset = 0, length = 0;
				var limiter_params = (block as LimiterParams).GetParams(tmp_lv, chan) as LimiterChannelParams;
				if (limiter_params != null) {
					// The limiter message takes the in-page channel index.
					MsgFactory.Create_SendSingleLimiter(device.Protocol, device.FWRevision, ch, limiter_params, ref buffer, ref offset, ref length);
					if (ch != 0) {
						page = -1;
					}
					renmerel.EnqueueMsg(device, opcode, 
						PayloadVerMan.Standard, buffer, offset, length, device.ID, 
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false)
						, page, -1, DevicePauseStreaming.Force, 5000);
				} else {
					state += 2;
					return true;
				}
			} else
			if (tab == ApplicationTab.multilim) {
				state += 2;
				return true;
			}else
			if (tab == ApplicationTab.compressor) {
				state += 2;
				return true;
			} else
			if (tab == ApplicationTab.eqdyn) {
				state += 2;
				return true;
			} else
			if (tab == ApplicationTab.firin || tab == ApplicationTab.firout) {
				var ch = idx_ch;
				var tmp_lv = idx_lv;
				// For FIR the direction is taken from the tab, not from the block.
				int direction = device.GetDirectionFromTab(tab);
				var page = ch / CommonDef.NUMCHDSP_MAX;
				var ch_tmp = ch % CommonDef.NUMCHDSP_MAX;
				var ch_sel = new bool[CommonDef.NUMCHDSP_MAX]; //mark all live channel dirty
				ch_sel[ch_tmp] = true;
				
				var fir_params = (block as FIRFilterParams).GetParams(tmp_lv, ch) as FIRChannelParams;
				if (fir_params != null) {
					byte[] buffer = null;
					int offset = 0, length = 0;
					MsgFactory.Create_SendFIRFilter(device.Protocol, device.FWRevision, direction, ch_sel, CommonDef.NUMCHDSP_MAX, fir_params, ref buffer, ref offset, ref length);
					if (ch_tmp != 0) {
						page = -1;
					}
					renmerel.EnqueueMsg(device, opcode,
										PayloadVerMan.Standard, buffer, offset, length, device.ID,
										new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
										page, -1, DevicePauseStreaming.Force, 5000);
				} else {
					state += 2;
					return true;
				}
			} else
			if (tab == ApplicationTab.iir) {
				state += 2;
				return true;
			} else
			if (tab == ApplicationTab.vbass) { //virtualbass
				state += 2;
				return true;
			} else
			if (tab == ApplicationTab.nmasking) {
				state += 2;
				return true;
			} else 
			if (tab == ApplicationTab.anc) {
				state += 2;
				return true;
			} else 
			if (tab == ApplicationTab.audio3D) {
				state += 2;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Advances the loop of block tab and always returns true. State becomes loop_state to
		/// repeat, or state + 1 (the next block's send step) when the loop is over or the block is
		/// missing. Blocks in the device's light list count channels with NumModIn/NumModOut, the
		/// others with the classic counts, by block direction. When looping by page, the count
		/// rounds chmax up over NUMCHDSP_MAX and is 0 below _16CHANNEL firmware. Otherwise the
		/// bound is GetMaxChannel(chmax * n_molt): chmax 4 with n_molt 5 stops at 20 unless stopCh
		/// is set.
		/// </summary>
		bool SyncBlockData_EndLoop(ApplicationTab tab, SyncPCDevState loop_state, bool bLoopOnPages = false, int n_molt = 1) {
			var chmax = 0;
			var block = device.GetBlock(tab);
			if (block != null) {
				if (device.IsBlockTabInLightList(tab)) {
					if (block.direction == (int)DataFlowDirection.INPUT) {
						chmax = device.NumModIn;
					}
					else {
						chmax = device.NumModOut;
					}
				} else {
					if (block.direction == (int)DataFlowDirection.INPUT) {
						chmax = device.NumModInClassic;
					}
					else {
						chmax = device.NumModOutClassic;
					}
				}
				if (bLoopOnPages == true) {
					idx_pg++;
					var pages = (int)System.Math.Ceiling((double)chmax / (double)CommonDef.NUMCHDSP_MAX);
					if (device.FWRevision < (ulong)WCommon.CommonDef.GetFWRevChange(RevChange._16CHANNEL)) {
						pages = 0;
					}
					if (idx_pg < pages) {
						state = (int)loop_state;
					} else {
						idx_pg = 0;
						idx_ch = InitIdxChannel();
						state += 1;
					}
				} else {
					idx_ch++;
					if (idx_ch < GetMaxChannel(chmax * n_molt)) {
						state = (int)loop_state;
					} else {
						idx_pg = 0;
						idx_ch = InitIdxChannel();
						state += 1;
					}
				}
			} else {
				idx_pg = 0;
				idx_ch = InitIdxChannel();
				state += 1;
			}
			return true;
		}
		#region HWPRESET Utils
		/// <summary>
		/// Moves to the next preset of channel idx_ch; once idx_i reaches GetNumHWPreset for that
		/// channel, it moves to preset 0 of the next channel, bounded by
		/// GetMaxChannel(GetBlockNumCh(tab)). Example with two presets on channel 0: idx_i goes
		/// from 0 to 1 and returns true; the next call makes 2, wraps to 0, moves to channel 1 and
		/// returns true if channel 1 is in range. On true, hwpreset_curr_sel is overwritten with
		/// that preset's position; on false it is left as is.
		/// </summary>
		bool HWPreset_UpdateIndex(ApplicationTab tab) {
			bool ret = false;
			idx_i++;
			var num_hwpreset = device.GetNumHWPreset(idx_ch, tab);
			if(idx_i >= num_hwpreset) {
				idx_i = 0;
				idx_ch++;
				if (idx_ch < GetMaxChannel(device.GetBlockNumCh(tab))) {
					ret = true;
				} else {
					ret = false;
				}
			} else {
				ret = true;
			}
			//update current HWPreset indexes
			if (ret == true) {
				var hwpreset_used_list = device.GetHWPresetUsedList(idx_ch, tab);
				device.GetHWPresetPos(idx_i, hwpreset_used_list, hwpreset_curr_sel);
			}
			return ret;
		}
		#endregion
		#region OverrideBase
		/// <summary>
		/// Finishes the run with err and always returns 0. The cleanup runs whatever err is: the
		/// display is unfrozen, keep-alive is restored if Init disabled it, the result is logged to
		/// the device, and the GUI is notified. Only the synced flags depend on success and mode.
		/// </summary>
		public override ErrorLog End(ErrorLog err) {
			//if current operation not called by another (retstate), remove WaiBar
			if (retstate.opcode == 0) {
				device.waitbar.StopWaitBar();
			}
			// Any error other than Success marks the last reconnection as failed, and Success
			// clears the flag.
			device.devinfo.rcxn_flag.bLastReconnectionFailed = (err != ErrorLog.Success);
			// A failed or config-only sync does not mark the device as synced. The degender state
			// set at InitSync is only cleared by a full sync that succeeds.
			if (err == ErrorLog.Success && init_data.mode != SyncDevPCMode.OnlySyncConfig) {
				device.devinfo.IsSync = true;
				device.devinfo.bWaitFirstSync = false;
				//remove transient state
				if (device.Gender == DeviceGender.Degender) {
					device.devinfo.Gender = DeviceGender.Undefined;
					device.devinfo.Inconsistent = InconsistentState.Nothing;
				}
			}
			// The logged opcode is the outermost one: this machine's own opcode when
			// retstate.opcode is 0, otherwise retstate.opcode.
			device.DevMsg_SendSWLog(32834, (int)err, (int)((retstate.opcode == 0)? opcode : retstate.opcode));
			device.DevMsg_SendFreezeDisplay(false, 0);
			if (bRestartKeepAlive) {
				device.DisableKeepAlive(false, opcode);
			}
			if(init_data.bShowInEventView) {
				//Log the synchronization
				ulong SN = device.SN;
				// The first four address bytes are read as one UInt32 in the machine's byte order,
				// and the 64-bit serial number is logged as its high and low 32-bit halves.
				UInt32 ip4 = BitConverter.ToUInt32(device.devinfo.comm_info.Address, 0);
				renmerel.logman.Log(32834, (int)ip4, (uint)err, 0, device.ID, 0, (int)(SN >> 32), (int)SN, device.devinfo.Name, null);
			}
			//---
			if (device.IsCurrent) {
				renmerel.MainWin.UpdateMainGUI(false, false);
			}
			// Only the device currently shown gets a GUI refresh, but the sync-end notice goes out
			// for every device.
			renmerel.MainWin.WizardIdent_SendSyncEnd();
			// The base End runs last, after all device flags have been updated.
			base.End(err);
			return 0;
		}
		#endregion
	}
}
