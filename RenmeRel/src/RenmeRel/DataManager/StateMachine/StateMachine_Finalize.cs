/*
 * Sends one finalize message to a device and handles the result. Init skips NA and PSOC devices;
 * otherwise it starts the wait bar and runs Process, whose SendCmd state enqueues the message. End
 * then marks the device, can show a message and can send the same DSP command that the
 * factory-reset machine sends in RemoveDevice. When finalizing during application close, it closes
 * the main window after the last pending device.
 */
namespace RenmeRel.DataManager.StateMachine
{
	using RenmeRel.Messages;
	using static XF_CoreCommon.WCommon;
	using AsyncModeMan = XF_CoreCommon.AsyncModeMan;
	using ErrorLog = XF_CoreCommon.ErrorLog;
	using XF_CoreMessages;
	using XF_CoreShared;
	using XF_FWUpdaterSOLNEREX.Interfaces;
	
	internal class StateMachine_Finalize : StateMachineManager
	{
		#region Enumerations
		private enum FinalizeState
		{
			SendCmd = 0,
			EndSuccess = 1,
			NumState = 2,
		}
		#endregion
		
		#region Local Variable Declarations
		private bool bShowMsg;
		private bool bRemoveAtEnd;
		private bool bOnClosing;
		private bool bSOLNEREXCustomization;
		#endregion
		
		#region Constructor(s)
		public StateMachine_Finalize(RenmeRelApp obj, DeviceParams dev, uint _opcode)
			: base(obj, dev, _opcode)
		{
			bShowMsg = (false);
			bRemoveAtEnd = (false);
			bOnClosing = (false);
			bSOLNEREXCustomization = (false);
		}
		#endregion
		
		#region Public Methods
		public ErrorLog Init(bool _bShowMsg, bool _bRemoveAtEnd, bool _bOnClosing, bool _bUseAutoSaveFinalize,
		                     Xamarin.Forms.Page hWnd, StateMachineReturnState _state)
		{
			var err = ErrorLog.Success;
			
			if (device.Gender == DeviceGender.NA) {
				return (ErrorLog) err;
			}
			
			if (device.Gender == DeviceGender.PSOC) {
				return (ErrorLog) err;
			}
			
			Init(34000);
			ref_hWnd = hWnd;
			retstate = _state;
			bShowMsg = _bShowMsg;
			bRemoveAtEnd = _bRemoveAtEnd;
			bOnClosing = _bOnClosing;
			
			// Unlike the factory-reset sequence, the wait bar starts on every run, but End stops
			// it only when retstate.opcode is 0.
			device.waitbar.StartWaitBar();
			
			bSOLNEREXCustomization = false;
			Process();
			return (ErrorLog) (err);
		}
		
		public override void Process(byte[] rcvd = null, int len = 0)
		{
			var s = (FinalizeState) state;
			switch (s) {
				case FinalizeState.SendCmd: 
					byte[] buff = null;
					var bufflen = 0;
					var buffid = 0;
					MsgFactory.Create_SendFinalize(device.Protocol, ref buff, ref bufflen, ref buffid);
					renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, buff, bufflen, buffid, device.ID,
						new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, default(DevicePauseStreaming), 30000);
					break;
				case FinalizeState.EndSuccess: 
					End(ErrorLog.Success);
					break;
			}
		}
		#endregion
		
		#region Local Functions
		public override ErrorLog End(ErrorLog err)
		{
			base.End(err);
			if (retstate.opcode == 0) {
				device.waitbar.StopWaitBar();
			}
			if (err == ErrorLog.Success) {
				// These run only on success; a failed finalize skips the flag, the message and the
				// extra command.
				device.SetUnfinalized(true);
				if (bShowMsg) {
					renmerel.ShowMessageBox(ref_hWnd, MessageBoxType.Information, MessageBoxButton.OK,
						renmerel.lang.GetMsg(MsgID.finalizeMsg));
				}
				if (bRemoveAtEnd) {
					renmerel.DSPSendCommand(0, false, 65316, 0, 1, 0, 0, device);
				}
			}
			// This runs whatever err is, so a failed device still leaves the closing list. The
			// window closes once that removal empties the list.
			if (bOnClosing) {
				renmerel.finalized_onclosing_list.Remove(device);
				if (renmerel.finalized_onclosing_list.Count == 0) {
					renmerel.MainWin.Close();
				}
			}
			// Success is returned regardless of err.
			return ErrorLog.Success;
		}
		
		#endregion

	}
	
}
