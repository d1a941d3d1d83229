/*
 * Drives a device through a factory reset one state at a time: an optional reset query, the reset
 * command, and then, for UI-started resets, unplug handling, a one-second restart wait and
 * rediscovery. Init checks the device, stores the caller's options and calls Process. Each call to
 * Process handles the current state. It either enqueues a message, calls GoToNextStep, or sets
 * state to EndSuccess and calls itself. The timer callback resumes the sequence after the wait,
 * and End reports the result.
 */
namespace RenmeRel.DataManager.StateMachine
{
	using RenmeRel.Messages;
	using System;
	using System.Timers;
	using static XF_CoreCommon.WCommon;
	using AsyncModeMan = XF_CoreCommon.AsyncModeMan;
	using ErrorLog = XF_CoreCommon.ErrorLog;
	using XF_CoreShared;
	using XF_FWUpdaterSOLNEREX.Interfaces;
	
	public class StateMachine_FactoryDefault : StateMachineManager
	{
		#region Enumerations
		private enum FactoryDefaultState
		{
			SendQuest = 0,
			SendCmd = 1,
			FactorySuccess = 2,
			RemoveDevice = 3,
			WaitRestart = 4,
			NewDiscovery = 5,
			EndSuccess = 6,
			NumState = 7,
		}
		#endregion
		
		#region Local Variable Declarations
		private bool bFromUI;
		private bool bLast;
		private int memID;
		private ulong SN;
		protected System.Timers.Timer timer_restart;
		/// <summary>
		/// Records whether Init turned keep-alive off, so End turns it back on only in that case.
		/// </summary>
		private bool bRestartKeepAlive;
		#endregion
		
		#region Constructor(s)
		public StateMachine_FactoryDefault(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
		{
			bFromUI = (false);
			bRestartKeepAlive = (false);
			bLast = (false);
			SN = (0);
			timer_restart = (null);
		}
		#endregion
		
		#region Public Methods
		public ErrorLog Init(bool _bFromUI, bool _bLast, int _memID, Xamarin.Forms.Page hWnd, StateMachineReturnState _state)
		{
			var err = ErrorLog.Success;
			// NA and PSOC devices, and a loaded mock, return Success without starting the
			// sequence, the wait bar or the timer.
			if (device.Gender == DeviceGender.NA) {
				return (ErrorLog) (err);
			}
			
			if (device.Gender == DeviceGender.PSOC) {
				return (ErrorLog) (err);
			}
			
			if (renmerel.mock.IsLoaded) {
				return ErrorLog.Success;
			}
			
			Init(74000);
			ref_hWnd = hWnd;
			retstate = _state;
			bFromUI = _bFromUI;
			bLast = _bLast;
			memID = _memID;
			SN = (0);
			if (bFromUI) {
				device.waitbar.StartWaitBar();
				//修正Win-18 connect 與 addFeature 過程中，會造成軟體卡死的case
				bRestartKeepAlive = device.DisableKeepAlive(true, opcode);
			}		
			Process();
			return (ErrorLog) (err);
		}
			
		public override void Process(byte[] rcvd = null, int len = 0)
		{
			var s = (FactoryDefaultState) state;
			switch (s) {
						
				case FactoryDefaultState.SendQuest: 
					// ignore single flash memory, since it's MCU's flash
					if (memID == -1 &&
						device.FWRevision >= CommonDef.GetFWRevChange(RevChange.DOUBLEFACTORYDEF)) {
						byte[] buff = null;
						var bufflen = 0;
						var buffid = 0;
						// The query is sent only for a whole-device reset (memID -1) on firmware
						// at or above the double-reset revision; in every other case this state is
						// skipped.
						MsgFactory.Create_SendFanctoryResetQuest(device.Protocol, ref buff, ref bufflen, ref buffid);
						renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, buff, bufflen, buffid, device.ID,
							new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, default(DevicePauseStreaming), 5000);
					} else {
						GoToNextStep();
					}
					break;

				case FactoryDefaultState.SendCmd: 
					byte[] buff2 = null;
					var bufflen2 = 0;
					var buffid2 = 0;
					// memID -1 resets everything. Any other value resets memory data, with memID 1
					// passed as true and all other values as false.
					if (memID == -1) {
						MsgFactory.Create_SendFanctoryReset(device.Protocol, ref buff2, ref bufflen2, ref buffid2);
					} else {
						MsgFactory.Create_SendMemDataFanctoryReset(device.Protocol, memID == 1, ref buff2, ref bufflen2, ref buffid2);
					}
					renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, buff2, bufflen2, buffid2, device.ID,
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, default(DevicePauseStreaming), 60000);
					break;
					
				case FactoryDefaultState.FactorySuccess: 
					// Non-UI runs, virtual or admin devices and memID 0 finish here. For example,
					// a UI reset with memID -1 on a normal device goes on to RemoveDevice.
					if (!bFromUI || device.IsVirtual_or_Admin || memID == 0) {
						state =(int) (FactoryDefaultState.EndSuccess);
						Process();
					} else {
						GoToNextStep();
					}
					break;
					
				case FactoryDefaultState.RemoveDevice: 
					// Saved before the device is dropped, so that NewDiscovery can search for it
					// again by serial number.
					SN = device.SN;
					var bMCUbridge = (device.devinfo.boardInfo.MCUModel > 0);
					renmerel.DSPSendCommand(0, false, 65316, 0, 1, 0, 0, device);
					var dlgmsg = renmerel.lang.GetMsg(MsgID.removeUSB);
					if (bMCUbridge) dlgmsg = renmerel.lang.GetMsg(MsgID.msgReconnect);
					var diagres = MessageBoxResult.OK;
					// The dialog is shown only for the last device. Otherwise diagres stays OK, so
					// an MCU-bridge device that is not last goes on to the restart wait without
					// asking.
					if (bLast) diagres = renmerel.ShowMessageBox(ref_hWnd, MessageBoxType.Information, MessageBoxButton.OKCancel, dlgmsg);
					// Only MCU-bridge devices with an OK result wait and rediscover; all others
					// end successfully here.
					if (bMCUbridge && diagres == MessageBoxResult.OK) {
						GoToNextStep();
					} else {
						state = (int) (FactoryDefaultState.EndSuccess);
						Process();
					}
					break;
					
				case FactoryDefaultState.WaitRestart: 
					renmerel.MainWin.SetWaitCursor();
					// AutoReset keeps its default, so the tick handler stops the timer itself.
					// With no SynchronizingObject set, Elapsed is raised on a thread-pool thread.
					timer_restart = new System.Timers.Timer();
					timer_restart.Interval = (1000);
					timer_restart.Elapsed += new System.Timers.ElapsedEventHandler(TimerRestart_Tick);
					timer_restart.Start();
					break;
				
				case FactoryDefaultState.NewDiscovery: 
					renmerel.DiscoveryDevice(DiscoveryMode.bySN, SN);
					GoToNextStep();
					break;
				
				case FactoryDefaultState.EndSuccess: 
					End(ErrorLog.Success);
					break;
				
			}
		}
		
		public override ErrorLog End(ErrorLog err)
		{
			base.End(err);
			if (bFromUI) {
				// device has no more bin file available
				// it need to scan bin files again
				if (err == ErrorLog.Success) {
					renmerel.MainWin.UpdateMainGUI(true);
				}
				// With a nonzero retstate.opcode, the wait bar, keep-alive and error dialog are
				// left alone here.
				if (retstate.opcode == 0) {
					device.waitbar.StopWaitBar();
					if (bRestartKeepAlive) {
						device.DisableKeepAlive(false, opcode);
					}
					if (err != ErrorLog.Success) {
						renmerel.ShowMessageBox(ref_hWnd, MessageBoxType.Error, MessageBoxButton.OK,
							Utility.GetGenericErrorString(device.ID, 65362, (int) err));
					}
				}
			}
			// The caller always gets Success; a failure shows only through the dialog above.
			return ErrorLog.Success;
		}

		#endregion
		
		#region Local Functions
		private void TimerRestart_Tick(System.Object sender, EventArgs e)
		{
			timer_restart.Stop();
			timer_restart = null;
			
			renmerel.MainWin.RestoreCursor();
			// If the state changed during the one-second wait, the run ends with WaitobjTimeout
			// instead of going on.
			if (state == (int) FactoryDefaultState.WaitRestart) {
				GoToNextStep();
			} else {
				End(ErrorLog.WaitobjTimeout);
			}
		}
		
		#endregion

	}

}
