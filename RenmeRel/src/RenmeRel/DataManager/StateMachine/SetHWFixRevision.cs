/*
 * Writes a new hardware fix revision into the device's advanced board info page 1, using a
 * stepwise state machine. Init records the value in the device's board info, checks the
 * preconditions and starts Process. Process switches the device to its bootloader, reads page 1,
 * and writes the page back, built from the received bytes and the updated device info. It can then
 * switch the device back to target firmware. Each firmware switch runs as a separate state machine
 * that resumes this one at the state index it is given. End reports to the main window and
 * refreshes its display.
 */
using XF_CoreCommon;

namespace RenmeRel.DataManager.StateMachine
{
    class StateMachine_SetHWFixRevision : StateMachineManager
    {
        enum SetHWFixRevision
        {
            SwitchBootloader,
            ReqAdvPage1,
            SetAdvPage1,
            SwitchTarget,
            EndSuccess,
            NumState
        }

        bool bRestartKeepAlive;
        bool bReconnect;
        bool switchToTarget;

        public StateMachine_SetHWFixRevision(RenmeRelApp obj, DeviceParams dev, uint _opcode) :
            base(obj, dev, _opcode)
        {
        }

        /// <summary>
        /// new_val is stored before any other check, so the device info holds the new revision even
        /// if the machine never starts. A null new_val keeps the current revision, and that value
        /// is what gets written. When the device has no gender, Success is returned without
        /// starting anything.
        /// </summary>
        public ErrorLog Init(uint? new_val, bool _bReconnect, bool _switchToTarget, Xamarin.Forms.Page hWnd, StateMachineReturnState _state)
        {
            if (new_val != null)
                device.devinfo.boardInfo.HWFix_Revision = (int)new_val.Value;

            if (device.Gender == XF_CoreShared.DeviceGender.kNone)
                return ErrorLog.Success;

            Init(180000);
            bReconnect = _bReconnect;
            switchToTarget = _switchToTarget;
            retstate = _state;
            bRestartKeepAlive = false;
            ref_hWnd = hWnd;

            ErrorLog err = ErrorLog.Success;

            // Applies to a non-admin device started without a return opcode. If
            // CheckforFinalizeDSP fails, the machine never starts and Interruptedbytheuser is
            // returned.
            if (!device.IsAdminDevice && retstate.opcode == 0 && !renmerel.CheckforFinalizeDSP(device))
                err = ErrorLog.Interruptedbytheuser;

            if (err == ErrorLog.Success)
            {
                device.waitbar.StartWaitBar();
                bRestartKeepAlive = device.DisableKeepAlive(true, opcode);
                // Admin devices, and any device while a mock is loaded, skip the device exchange
                // and finish at once through End. End still clears the UI notification.
                if (device.IsAdminDevice || renmerel.mock.IsLoaded)
                    End(ErrorLog.Success);
                else
                {
                    renmerel.MainWin.ManProdTestUI_NotifySetHWFix(device.SN, true);
                    Process();
                }
            }

            return err;
        }

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            switch ((SetHWFixRevision)state)
            {
                case SetHWFixRevision.SwitchBootloader:
                    // Hands control to the firmware-switch machine. The trailing ReqAdvPage1 index
                    // is the state where this machine resumes once the bootloader is active.
                    device.StateMachine_SwitchFirmware_Init(XF_CoreShared.FWSwitch.kBootloader, ref_hWnd, true, true, false, true, true, opcode, (int)SetHWFixRevision.ReqAdvPage1);
                    break;

                case SetHWFixRevision.ReqAdvPage1:
                    // Firmware older than the PREMIC_LIB change gets no page-1 request, and the
                    // step is skipped without sending anything.
                    if (device.FWRevision >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PREMIC_LIB))
                    {
                        byte[] l_req_paylod = null;
                        int l_req_idx_packet = 0; int l_req_len_packet = 0;
                        Messages.MsgFactory.Create_GetDeviceAdvancedBoardInfo(1, ref l_req_paylod, ref l_req_idx_packet, ref l_req_len_packet);

                        renmerel.EnqueueMsg(device, opcode, WCommon.PayloadVerMan.Standard, l_req_paylod,
                            l_req_idx_packet, l_req_len_packet, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1,
                            XF_CoreShared.DevicePauseStreaming.kNONE, WCommon.CommonDef.DEFAULT_TIMEOUT_MILLI);
                    }
                    else
                        GoToNextStep();
                    break;
                case SetHWFixRevision.SetAdvPage1:
                    // rcvd is expected to hold the page-1 reply. The write payload is built from
                    // it together with device.devinfo, which carries the revision set in Init. A
                    // missing or empty reply skips the write.
                    if (rcvd != null && len != 0)
                    {
                        byte[] l_set_paylod = null;
                        int l_set_idx_packet = 0; int l_set_len_packet = 0;
                        Messages.MsgFactory.Create_SetDeviceAdvancedBoardInfo(device.Protocol, (uint)renmerel.SWRevision, device.devinfo, rcvd, 1, ref l_set_paylod, ref l_set_idx_packet, ref l_set_len_packet);

                        renmerel.EnqueueMsg(device, opcode, WCommon.PayloadVerMan.Standard, l_set_paylod,
                            l_set_idx_packet, l_set_len_packet, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1,
                            XF_CoreShared.DevicePauseStreaming.kNONE, 5000);
                    }
                    else
                        GoToNextStep();
                    break;

                case SetHWFixRevision.SwitchTarget:
                    // Either flag triggers the return to target firmware, and bReconnect also
                    // supplies two of the switch options. With both flags false, the device is
                    // left in the bootloader and the machine ends.
                    if (switchToTarget || bReconnect)
                        device.StateMachine_SwitchFirmware_Init(XF_CoreShared.FWSwitch.kTarget, ref_hWnd, bReconnect, bReconnect, false, true, true, opcode, (int)SetHWFixRevision.EndSuccess);
                    else
                        GoToNextStep();
                    break;

                case SetHWFixRevision.EndSuccess:
                    End(ErrorLog.Success);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Always returns Success whatever err is; err is only passed on to the base End. Clears
        /// the per-serial HW-fix notification raised in Init and refreshes the revision shown in
        /// the GUI.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            base.End(err);
            renmerel.MainWin.ManProdTestUI_NotifySetHWFix(device.SN, false);
            renmerel.MainWin.UpdateGUI_onHWFixRevisionChanged();
            return ErrorLog.Success;
        }
    }
}
