/*
 * Switches a device between firmware modes (bootloader, display, memory rescue slots, restart) as
 * a state machine. Process runs the current step, and the Return steps read the device's reply
 * from rcvd and len. Init rules out devices and firmware revisions that cannot switch, can detour
 * through finalization, and otherwise starts at the firmware-info request. If the device already
 * runs the requested firmware, the run ends at once. If not, keep-alive is disabled and the switch
 * command is sent; with reconnection requested, a 500 ms timer drives disconnect and reconnect
 * before firmware info, board info and readiness are checked again. End resends the switch command
 * when it is called in the SwicthMode state, then restores device, selection and discovery state.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Xml.Serialization;
using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_FWUpdaterSOLNEREX;
using Interfaces = XF_FWUpdaterSOLNEREX.Interfaces;
#endregion
//Local namespaces
namespace RenmeRel.DataManager.StateMachine
{
    public class StateMachine_SwitchFirmware : StateMachineManager
    {
        /// <summary>
        /// Holds the Init arguments plus the device serial, so later steps and End can read the
        /// caller's choices for this run.
        /// </summary>
        public class InitData
        {
            public FWSwitch mode;
            public bool bUpdateFWInfo;
            public bool bReconnect;
            public bool bStreamOff;
            public bool bDoInitDevConf;
            /// <summary>
            /// Taken from the device at Init, before any disconnect; ReturnBoardInfo compares it
            /// with the serial the board reports, and a value of zero turns that check off.
            /// </summary>
            public UInt64 SN;

            public InitData()
            { }
        }

        private InitData init_data;
        /// <summary>
        /// Counts End calls made while the state is SwicthMode; Init resets it, and End allows five
        /// retries.
        /// </summary>
        private int attempt;
        /// <summary>
        /// Chooses the error End reports once retries run out: Rescuemoderror when true,
        /// Dspdisconnected when false.
        /// </summary>
        private bool bConnected;
        private double tStart_powerstatus;
        /// <summary>
        /// Set only when Init started the wait bar itself, so End stops only a bar this machine
        /// started.
        /// </summary>
        private bool bStopWaitBar;
        /// <summary>
        /// One-shot delay timer for the disconnect-to-reconnect pause; the tick handler stops it
        /// and drops the reference.
        /// </summary>
        protected System.Timers.Timer timer_restart;

        public StateMachine_SwitchFirmware(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
        {
            init_data = new InitData();
            attempt = 0;
            tStart_powerstatus = 0;
            bConnected = false;
            timer_restart = null;
        }

        /// <summary>
        /// Returns Success without doing anything for unknown-real or simulated devices, or when
        /// the mock is loaded, so a Success return does not prove a switch happened. Returns
        /// Interruptedbytheuser when the firmware is too old for the requested mode or the user
        /// cancels the finalize prompt. Otherwise it runs the first step at once and returns
        /// Success; the real outcome is passed to End later.
        /// </summary>
        public ErrorLog Init(FWSwitch mode, bool bUpdateFWInfo, bool bReconnect, bool bStreamOff, bool bDoInitDevConf, bool bFromRMA, Page hWnd, StateMachineReturnState _state)
        {
            if (device.Gender == DeviceGender.RealUnknown)
            {//can not switch firmware
                return ErrorLog.Success;
            }

            if (device.Gender == DeviceGender.Simulated)
            {//can not switch firmware
                return ErrorLog.Success;
            }

            if (renmerel.mock.IsLoaded)
            {
                return ErrorLog.Success;
            }

            ref_hWnd = hWnd;

            // Restart needs firmware at or above the RESTARTDEVICE revision; for older devices the
            // user gets the restartfromboot warning and nothing is sent.
            if (mode == FWSwitch.restart && device.FWRevision < CommonDef.GetFWRevChange(RevChange.RESTARTDEVICE))
            {
                renmerel.ShowMessageBox(Interfaces.MessageBoxType.Warning, Interfaces.MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.restartfromboot));
                return ErrorLog.Interruptedbytheuser;
            }

            // The three rescue modes need the MULTIFW revision and are refused in the same way.
            if (mode == FWSwitch.mem0rescue || mode == FWSwitch.mem1rescue || mode == FWSwitch.currentrescue)
            {
                if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.MULTIFW))
                { 
                    renmerel.ShowMessageBox(Interfaces.MessageBoxType.Warning, Interfaces.MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.restartfromboot));
                    return ErrorLog.Interruptedbytheuser;
                }
            }

            Init(146000);

            retstate = _state;

            // A fresh InitData per run keeps flags from an earlier run from carrying over.
            init_data = new InitData();
            init_data.mode = mode;
            init_data.bUpdateFWInfo = bUpdateFWInfo;
            init_data.bReconnect = bReconnect;
            init_data.bStreamOff = bStreamOff;
            init_data.bDoInitDevConf = bDoInitDevConf;
            init_data.SN = device.SN;

            // Resetting these gives each switch its own retry budget in End.
            attempt = 0;
            bConnected = false;

            bool bFinalize = false;

            // Finalization is offered only for an online, unfinalized device whose finalizeDSP
            // lock is disabled, and only while the production test UI is hidden. Yes finalizes
            // first and No carries on without it. Cancel, or any other result, aborts with
            // Interruptedbytheuser.
            if (device.IsFinalized == false && renmerel.MainWin.ManProdTestUI_IsVisible == false && device.GetLockFuncts(false).features.finalizeDSP == LockType.disabled && device.IsOnline == true)
            {
                Interfaces.MessageBoxResult res = Interfaces.MessageBoxResult.Cancel;

                res = renmerel.ShowMessageBox(Interfaces.MessageBoxType.Warning, Interfaces.MessageBoxButton.YesNoCancel, renmerel.lang.GetMsg(MsgID.finalizebeforerescue));

                if (res == Interfaces.MessageBoxResult.Yes)
                {
                    bFinalize = true;
                }
                else if (res == Interfaces.MessageBoxResult.No)
                { }
                else
                {
                    return ErrorLog.Interruptedbytheuser;
                }
            }

            // Only a run whose return opcode is zero starts the wait bar; bStopWaitBar tells End
            // to stop it.
            if (retstate.opcode == 0)
            {
                device.waitbar.StartWaitBar();
                bStopWaitBar = true;
            }

            // When finalization was chosen, state is left as the base Init set it, so Process
            // starts from there; SendFinalize is member 0. Otherwise the run begins with the
            // firmware-info request.
            if (bFinalize == false)
            {
                state = (int)SwicthFWState.ReqFWInfo;
            }

            Process();

            return ErrorLog.Success;
        }

        private enum SwicthFWState
        {
            SendFinalize = 0,

            ReqFWInfo,
            ReturnFWInfo,

            SwicthMode,
            Disonnect,
            Reconnect,

            ReqAgainFWInfo,
            ReturnAgainFWInfo,

            ReqBoardInfo,
            ReturnBoardInfo,

            ReqPowerStatus,
            ReturnPowerStatus,

            EndSuccess,
            NumState
        };

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            SwicthFWState n = (SwicthFWState)state;

            switch (n)
            {
                case SwicthFWState.SendFinalize:
                    // Finalization runs as a separate state machine, started with this machine's
                    // opcode.
                    device.StateMachine_Finalize_Init(false, false, false, false, ref_hWnd, opcode, 1, device);
            
                    break;

                case SwicthFWState.ReqFWInfo:
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0;
                        int outmsg_cap = 0;
                    
                        RenmeRel.Messages.MsgFactory.Create_GetDeviceFWInfo(ref outmsg, ref outmsg_len, ref outmsg_cap);

                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, CommonDef.DEV_BROADCAST_ADDRESS, new XF_CoreCommon.AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.none, 10000);
                    }
                    break;

                case SwicthFWState.ReturnFWInfo:
                    {
                        FirmwareInfo fwInfo = new FirmwareInfo();

                        RenmeRel.Messages.MsgParser.Parse_GetDeviceFWInfo(rcvd, len, ref fwInfo);

                        // Ends early with Success when the device already runs the target
                        // firmware. For example, mode bootloader with a reported Bootloader type
                        // ends here, and so does mode display with any non-bootloader type. Modes
                        // restart and currentrescue have no early exit, so they always go on to
                        // the switch.
                        if (init_data.mode == FWSwitch.bootloader && fwInfo.type == FWType.Bootloader)
                        {
                            End(ErrorLog.Success);
                            return;
                        }
                        else if (init_data.mode == FWSwitch.display && fwInfo.type != FWType.Bootloader)
                        {
                            End(ErrorLog.Success);
                            return;
                        }
                        else if (init_data.mode == FWSwitch.mem0rescue && fwInfo.multifw.fw_current == (int)FirmwareCurrent.mem0)
                        {
                            End(ErrorLog.Success);
                            return;
                        }
                        else if (init_data.mode == FWSwitch.mem1rescue && fwInfo.multifw.fw_current == (int)FirmwareCurrent.mem1)
                        {
                            End(ErrorLog.Success);
                            return;
                        }

                        // Keep-alive stays off from here on; End turns it back on only in the
                        // branch where the return opcode is not 57348.
                        device.DisableKeepAlive(true, opcode);

                        GoToNextStep();
                    }
                    break;

                case SwicthFWState.SwicthMode:
                    {

                        byte[] outmsg = null;
                        int outmsg_len = 0;
                        int outmsg_cap = 0;

                        RenmeRel.Messages.MsgFactory.Create_SendSwitchFWMode(device.Protocol, device.FWRevision, init_data.mode, 0, init_data.bStreamOff, ref outmsg, ref outmsg_len, ref outmsg_cap);

                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, CommonDef.DEV_BROADCAST_ADDRESS, new XF_CoreCommon.AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.none, 5000);
                    }
                    break;

                case SwicthFWState.Disonnect:
                    // Without bReconnect the run ends with Success right after the switch command,
                    // and the new firmware is not checked.
                    if (init_data.bReconnect)
                    {
                        device.DevMsg_Disconnect(false, false);

                        // Interval is in milliseconds, so the tick handler moves to Reconnect
                        // after 500 ms.
                        timer_restart = new System.Timers.Timer();
                        timer_restart.Interval = 500;
                        timer_restart.Elapsed += TimerRestart_Tick;
                        timer_restart.Start();
                    }
                    else
                    {
                        End(ErrorLog.Success);
                    }
                    break;

                case SwicthFWState.Reconnect:
                    // Reconnects using the serial, address, port and name still held in the device
                    // info from before the disconnect.
                    renmerel.DevMsg_ConnectDevice(device.SN, device.devinfo.comm_info.Address, device.devinfo.comm_info.port, device.devinfo.Name, 2, device, opcode, false, true, true);

                    break;

                case SwicthFWState.ReqAgainFWInfo:
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0;
                        int outmsg_cap = 0;

                        RenmeRel.Messages.MsgFactory.Create_GetDeviceFWInfo(ref outmsg, ref outmsg_len, ref outmsg_cap);

                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, CommonDef.DEV_BROADCAST_ADDRESS, new XF_CoreCommon.AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.none, 10000);
                    }
                    break;

                case SwicthFWState.ReturnAgainFWInfo:
                    {
                        FirmwareInfo fwInfo = new FirmwareInfo();

                        // With bUpdateFWInfo, the reply overwrites the device's own firmware info
                        // and the device's allocations are rebuilt from it. Otherwise only
                        // available_HLProtocol is taken over into the device.
                        if (init_data.bUpdateFWInfo)
                        {
                            RenmeRel.Messages.MsgParser.Parse_GetDeviceFWInfo(rcvd, len, ref device.devinfo.fwInfo);

                            // Zero pin counts are filled from the board info's hardware input and
                            // output counts.
                            if (device.NumPinIn == 0)
                                device.devinfo.fwInfo.num_pinin = device.devinfo.boardInfo.num_HW_in;

                            if (device.NumPinOut == 0)
                                device.devinfo.fwInfo.num_pinout = device.devinfo.boardInfo.num_HW_out;

                            // The local copy is what the mode check below reads in both branches.
                            fwInfo.Copy(device.devinfo.fwInfo);

                            if (fwInfo.IsDMAT32)
                                device.devinfo.SetDeviceLogo();

                            device.InitAlloc_NUMCHSW_MAX_Depending();

                            device.devinfo.fwInfo.InitAllocVect();
                            device.InitAllocPresetInfo();

                            // No block list is created when the target is the bootloader.
                            if (init_data.mode != FWSwitch.bootloader)
                                device.CreateBlockList(device.FWType, false);
                        }
                        else
                        {
                            RenmeRel.Messages.MsgParser.Parse_GetDeviceFWInfo(rcvd, len, ref fwInfo);
                            device.devinfo.fwInfo.available_HLProtocol = fwInfo.available_HLProtocol;
                        }

                        bool bTestBootloader = false;

                        if (init_data.mode == FWSwitch.bootloader)
                            bTestBootloader = true;

                        bool bFWIsBootloader = false;

                        if (fwInfo.type == FWType.Bootloader)
                            bFWIsBootloader = true;

                        // The reported type must match the target: Bootloader for mode bootloader,
                        // and any other type for every other mode. For example, mode display while
                        // the device still reports Bootloader gives false against true, which is a
                        // mismatch.
                        if (bFWIsBootloader == bTestBootloader)
                        {
                            GoToNextStep();
                        }
                        else
                        {
                            // Setting SwicthMode before End makes End treat the mismatch as a
                            // retry and resend the switch command, until the attempts run out.
                            state = (int)SwicthFWState.SwicthMode;
                            End(ErrorLog.Rescuemoderror);
                        }
                    }
                    break;

                case SwicthFWState.ReqBoardInfo:
                    {
                        byte[] outmsg = null;
                        int outmsg_len = 0;
                        int outmsg_cap = 0;

                        RenmeRel.Messages.MsgFactory.Create_GetDeviceBoardInfo(device.FWRevision, renmerel.SWRevision, renmerel.man.ID, NativeUtility.GetNTPTimeStamp_Wrapper(), ref outmsg, ref outmsg_len, ref outmsg_cap);

                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, outmsg, outmsg_len, outmsg_cap, CommonDef.DEV_BROADCAST_ADDRESS, new XF_CoreCommon.AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.none, 10000);
                    }
                    break;

                case SwicthFWState.ReturnBoardInfo:
                    device.devinfo.bBoardInfoDone = true;

                    // On firmware older than the FRAMESIZE revision, a board clock value of 2
                    // forces availableSR[1] to true.
                    if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.FRAMESIZE) && (int)device.devinfo.boardInfo.clock == 2)
                        device.devinfo.fwInfo.availableSR[1] = true;

                    if (device.NumPinIn == 0)
                        device.devinfo.fwInfo.num_pinin = device.devinfo.boardInfo.num_HW_in;

                    if (device.NumPinOut == 0)
                        device.devinfo.fwInfo.num_pinout = device.devinfo.boardInfo.num_HW_out;

                    // A manufacturer id the firmware type does not accept ends the run with
                    // Manufacturerid.
                    if (Utility.IsDeviceIDCompatible(device.FWType, device.devinfo.boardInfo.manufacturer_id, renmerel.man.ID, false) == false)//fatal: not found in FW
                    {
                        End(ErrorLog.Manufacturerid);
                        return;
                    }

                    // A serial that differs from the one captured at Init means the board now
                    // answering is not the one the run started with, so the run ends with
                    // Dspdisconnected.
                    if (init_data.SN > 0 && init_data.SN != device.devinfo.boardInfo.SN)
                    {
                        End(ErrorLog.Dspdisconnected);
                        return;
                    }
                    tStart_powerstatus = NativeUtility.GetMicroSec_Wrapper();

                    GoToNextStep();
                    break;

                case SwicthFWState.ReqPowerStatus:
                    // Waiting for readiness runs as a separate state machine, started with 8000
                    // and this machine's opcode.
                    device.StateMachine_WaitForDSPReady_Init(8000, opcode, 11, null);

                    break;

                case SwicthFWState.ReturnPowerStatus:

                    GoToNextStep();

                    break;

                case SwicthFWState.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }//end switch
        }

        /// <summary>
        /// Any End call made while in SwicthMode is caught first: calls 1 to 5 rerun Process, which
        /// resends the switch command, and return Success without ending. On the sixth call attempt
        /// becomes 6 &gt; 5, and err is replaced by Rescuemoderror or Dspdisconnected depending on
        /// bConnected. In every other state, err goes straight to base.End. The method itself
        /// returns Success on every path.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            bool bRecovery = false;

            if (state == (int)SwicthFWState.SwicthMode)
            {
                int nbretry = 5;

                attempt++;

                if (attempt > nbretry)
                {
                    if (bConnected)
                    {
                        err = ErrorLog.Rescuemoderror;
                    }
                    else
                    {
                        err = ErrorLog.Dspdisconnected;
                    }
                }
                else
                {
                    bRecovery = true;
                }
            }

            if (bRecovery)
            {
                Process();
                return ErrorLog.Success;
            }

            base.End(err);

            // Both branches set the device offline and reset a real device left in bootloader
            // mode, or any device in standby, to a consistent Recent entry, then rerun conflict
            // detection. The 57348 branch goes no further than clearing the current device after a
            // switch to the bootloader.
            if (retstate.opcode == 57348)
            {
                device.DevMsg_SetOffline();

                if ((device.Gender == DeviceGender.Real && device.Inconsistent == InconsistentState.bootloader_mode) || device.IsInStandBy == true)
                {
                    device.devinfo.Gender = DeviceGender.Recent;
                    device.devinfo.Inconsistent = InconsistentState.Consistent;
                }

                renmerel.FindConflictInDevice(device.devinfo, -1);

                if (init_data.mode == FWSwitch.bootloader && device.IsCurrent == true)
                {
                    renmerel.SetCurrentDevice(null, true);
                } 
            }
            else
            {
                // Re-enables the keep-alive that was turned off before the switch command.
                device.DisableKeepAlive(false, opcode);

                device.DevMsg_SetOffline();

                if ((device.Gender == DeviceGender.Real && device.Inconsistent == InconsistentState.bootloader_mode) || device.IsInStandBy == true)
                {
                    device.devinfo.Gender = DeviceGender.Recent;
                    device.devinfo.Inconsistent = InconsistentState.Consistent;
                }

                renmerel.FindConflictInDevice(device.devinfo, -1);

                if (init_data.mode == FWSwitch.bootloader)
                {
                    if (device.IsCurrent == true)
                    {
                        renmerel.SetCurrentDevice(null, true);
                    }
                }
                else if (init_data.bDoInitDevConf)
                {
                    // With bDoInitDevConf and a non-bootloader target, the device configuration is
                    // initialised again. The device is deselected if current, then selected again
                    // if it is selectable.
                    device.DevMsg_InitAsyncMessage(0);

                    renmerel.InitDevicesConfig(device.ID);

                    device.devinfo.bWaitFirstSync = true;

                    if (device.IsCurrent == true)
                    {
                        renmerel.SetCurrentDevice(null, false);
                    }

                    if (device.IsSelectable == true)
                    {
                        renmerel.SetCurrentDevice(device, true);
                    }
                }

                // Once this serial leaves the discovery list and the list is empty, a run with a
                // zero return opcode calls DiscoveryDevice_UpdateList.
                renmerel.DiscoveryParams_SNList.Remove(device.SN);

                if (renmerel.DiscoveryParams_SNList.Count == 0 && retstate.opcode == 0)
                {
                    renmerel.DiscoveryDevice_UpdateList(false);
                }
            }

            if (bStopWaitBar)
            {
                device.waitbar.StopWaitBar();
            }

            return ErrorLog.Success;
        }

        /// <summary>
        /// Stops the timer and drops it first, so each tick fires only once. Disonnect then moves
        /// to Reconnect and ReqPowerStatus moves to EndSuccess; any other state ends with
        /// WaitobjTimeout. System.Timers.Timer raises Elapsed on a thread-pool thread, so Process
        /// runs on that thread.
        /// </summary>
        private void TimerRestart_Tick(object sender, EventArgs e)
        {
            timer_restart.Stop();
            timer_restart = null;

            if (state == (int)SwicthFWState.Disonnect)
            {
                state = (int)SwicthFWState.Reconnect;
                Process();
            }
            else if (state == (int)SwicthFWState.ReqPowerStatus)
            {
                state = (int)SwicthFWState.EndSuccess;
                Process();
            }
            else
            {
                End(ErrorLog.WaitobjTimeout);
            }
        }
    }
}
