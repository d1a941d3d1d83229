/*
 * Runs one manufacturing test on a device, chosen by ManTestType in SwitchTest: an LED blink test,
 * a standby and power-on cycle with reconnect, a firmware update with configuration import, or
 * only a finalize. States advance by running inline, by starting child state machines on the
 * device that name the state to resume in, by sending messages, or by a timer whose Timer_Tick
 * moves on after a wait. Keep-alive is turned off in Init and back on in End. End retries a failed
 * standby reconnect once; otherwise it reports the result to the main window and runs the
 * firmware-update end operations.
 */
using RenmeRel.Messages;
using System;
using System.Diagnostics;
using System.Threading;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using MCUModel = System.Byte;
using XF_CoreMessages;
using XF_CoreShared;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.Interfaces;

namespace RenmeRel.DataManager.StateMachine
{
    class StateMachine_ManProductTest : StateMachineManager
    {
        int STANDBY_RESUME_TIME_FIRST = 5000;
        int STANDBY_RESUME_TIME_NEXT = 1000;
        /// <summary>
        /// Used both as the blink duration sent to the device and as the LED_Wait timer interval,
        /// so the test ends once the blink period has passed.
        /// </summary>
        int LED_WAITBLINK_TIME = 3000;

        /// <summary>
        /// With None, or any type SwitchTest does not list, the test ends as interrupted by the
        /// user.
        /// </summary>
        ManTestType test_type = ManTestType.None;
        byte[] ip;
        /// <summary>
        /// Shared by LED_Wait and Standby_WaitTarget; Timer_Tick stops it on each tick so that it
        /// acts as a one-shot.
        /// </summary>
        System.Timers.Timer timer_wait;
        /// <summary>
        /// Holds either STANDBY_RESUME_TIME_FIRST or STANDBY_RESUME_TIME_NEXT; End compares it with
        /// the first value to know whether the single retry has been used.
        /// </summary>
        int standby_resume_time;
        ManProdTest_FileInfo file_info;
        WaitingParamsInterface waitbar;
        UpdateFWFunctionFlagInterface updfw_flag;

        public StateMachine_ManProductTest(RenmeRelApp obj, DeviceParams dev, uint _opcode)
            : base(obj, dev, _opcode)
        {
            // Four bytes, filled from the device address in Standby_Init so the reconnect can
            // still reach the device after it has been disconnected.
            ip = new byte[4];
            timer_wait = new System.Timers.Timer();
            timer_wait.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Tick);
            // Stays off until a waiting state sets Interval and calls Start.
            timer_wait.Enabled = false;
        }
        public ErrorLog Init(ManTestType _type, ManProdTest_FileInfo _file_info, WaitingParamsInterface _waitbar, Xamarin.Forms.Page hWnd, StateMachineReturnState _state)
        {
            ErrorLog err = ErrorLog.Success;

            // A device in bootloader, or with a boot request pending, gets no test: Success comes
            // back, nothing starts and End is never reached, so no end-of-test notice goes to the
            // main window.
            if (device.Gender == DeviceGender.Bootloader)
            {
                return err;
            }
            if (device.Gender == DeviceGender.Target_BootRequested)
            {
                return err;
            }
            Init(44000);
            retstate = _state;
            ref_hWnd = hWnd;
            test_type = _type;
            file_info = _file_info;
            waitbar = _waitbar;
            updfw_flag = null;
            // Keep-alive stays off for the whole test; End turns it back on along every path that
            // reaches it.
            device.DisableKeepAlive(true, opcode);

            Process();
            return err;
        }

        enum ManProductTest
        {
            SwitchTest,
            LED_Init,
            LED_Wait,
            LED_End,
            Finalize_Init,
            Finalzie_End,
            Standby_Init,
            Standby_Disconnect,
            Standby_WaitTarget,
            Standby_Connect,
            Standby_End,
            Update_Init,
            Update_SendAmpliConf,
            Update_UpdateFW,
            Update_UpdateFW_End,
            Update_SwitchToTarget,
            Update_ImportDevConf,
            Update_ReqPowerStatus,
            Update_SyncDev,
            Update_SendAllParams,
            Update_End,

            EndSuccess,
            NumState,
        }
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            ManProductTest sm_state = (ManProductTest)state;
            switch (sm_state)
            {
                case ManProductTest.SwitchTest:
                    idx_pg = 0;
                    idx_ch = 0;
                    // FullScan, LED and IDENTIFICATION all run the same LED blink path.
                    if (test_type == ManTestType.FullScan || test_type == ManTestType.LED || test_type == ManTestType.IDENTIFICATION)
                    {
                        state = (int)ManProductTest.LED_Init;
                        Process();
                    }
                    else if (test_type == ManTestType.Standby)
                    {
                        state = (int)ManProductTest.Standby_Init;
                        Process();
                    }
                    else if (test_type == ManTestType.Firmware)
                    {
                        state = (int)ManProductTest.Update_Init;
                        Process();
                    }
                    else if (test_type == ManTestType.ResetStandby)
                    {
                        state = (int)ManProductTest.Finalize_Init;
                        Process();
                    }
                    else
                    {
                        End(ErrorLog.Interruptedbytheuser);
                    }
                    break;
                case ManProductTest.LED_Init:
                    // Devices below the firmware revision recorded for this feature get a warning
                    // box and end as interrupted.
                    if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.SOLNEREX_MANTEST_LED))
                    {
                        byte[] parms = null;
                        Int32 parms_max_len = 0;
                        Int32 parms_len = 0;
                        MsgFactory.Create_StartLEDwGPIOTest(LED_WAITBLINK_TIME, ref parms, ref parms_max_len, ref parms_len);
                        renmerel.EnqueueMsg(device, opcode, WCommon.PayloadVerMan.Standard, parms, parms_max_len, parms_len, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.OFF, 30000);
                    }
                    else
                    {
                        // Message: Feature available starting FW rev xxx.xxx, updtate FW and retry
                        renmerel.ShowMessageBox(ref_hWnd, MessageBoxType.Warning, MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.Feature_available_starting_FW), null, false, null);
                        End(ErrorLog.Interruptedbytheuser);
                    }
                    break;
                case ManProductTest.LED_Wait:
                    // Waits as long as the blink requested from the device; Timer_Tick then moves
                    // on to LED_End.
                    timer_wait.Interval = LED_WAITBLINK_TIME;
                    timer_wait.Start();
                    break;
                case ManProductTest.LED_End:
                    End(ErrorLog.Success);
                    break;
                case ManProductTest.Finalize_Init:
                    // ResetStandby and the firmware path both end through this finalize child
                    // machine, which returns to Finalzie_End.
                    device.StateMachine_Finalize_Init(false, false, false, false, ref_hWnd, opcode, (int)ManProductTest.Finalzie_End);
                    break;
                case ManProductTest.Finalzie_End:
                    End(ErrorLog.Success);
                    break;
                case ManProductTest.Standby_Init:
                    if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.SOLNEREX_MANTEST_STANDBY))
                    {
                        device.DisableKeepAlive(true, opcode);
                        // The first resume wait is 5000 ms; the one retry after a failed connect
                        // uses 1000 ms.
                        standby_resume_time = STANDBY_RESUME_TIME_FIRST;
                        // The address is copied now because Standby_Disconnect follows, and
                        // Standby_Connect reconnects to this copy.
                        Array.Copy(device.devinfo.comm_info.Address, ip, 4);
                        byte[] parms = null;
                        Int32 parms_max_len = 0;
                        Int32 parms_len = 0;
                        MsgFactory.Create_StartAutoPowerOn(true, false, ref parms, ref parms_max_len, ref parms_len);
                        renmerel.EnqueueMsg(device, opcode, WCommon.PayloadVerMan.Standard, parms, parms_max_len, parms_len, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.OFF, 5000);
                    }
                    else
                    {
                        // Message: Feature available starting FW rev xxx.xxx, updtate FW and retry
                        renmerel.ShowMessageBox(ref_hWnd, MessageBoxType.Warning, MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.Feature_available_starting_FW), null, false, null);
                        End(ErrorLog.Interruptedbytheuser);
                    }
                    break;
                case ManProductTest.Standby_Disconnect:
                    // Disconnects without waiting for a reply and moves straight on to
                    // Standby_WaitTarget.
                    device.DevMsg_Disconnect(false, false);
                    GoToNextStep();
                    break;
                case ManProductTest.Standby_WaitTarget:
                    // Timer_Tick then moves on to Standby_Connect.
                    timer_wait.Interval = standby_resume_time;
                    timer_wait.Start();
                    break;
                case ManProductTest.Standby_Connect:
                    // If this connect fails for the first time, End sees state Standby_Connect and
                    // loops back once to wait and retry.
                    renmerel.DevMsg_ConnectDevice(0, ip, CommonDef.DEFAULT_DEVPORT_COMM, device.devinfo.Name, 1, device, opcode, false, false, true);
                    break;
                case ManProductTest.Standby_End:
                    // Re-enables keep-alive before End, which re-enables it as well.
                    device.DisableKeepAlive(false, opcode);
                    End(ErrorLog.Success);
                    break;
                case ManProductTest.Update_Init:
                    // Only an exactly empty firmware path skips the update: the machine jumps to
                    // Update_ImportDevConf, bypassing SendAmpliConf, UpdateFW, UpdateFW_End and
                    // SwitchToTarget.
                    if (file_info.path_fw == String.Empty)
                    {
                        state = (int)ManProductTest.Update_ImportDevConf;
                        Process();
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case ManProductTest.Update_SendAmpliConf:
                    {
                        SOLNEREXModel model = device.SetSOLNEREXModel();
                        // A model of -1 in the file info means no model is set, so the amplifier
                        // configuration is left alone; it is also left alone when the file's model
                        // matches the device's. Both cases go on to Update_UpdateFW.
                        if ((int)file_info.model != -1)
                        {
                            if (file_info.model != model)
                            {
                                AmpliConfigInfo[] ref_params = null;
                                device.InitSOLNEREXAmpliModel(file_info.model, ref ref_params);
                                // The child machine returns to Update_UpdateFW once the new
                                // amplifier model is applied.
                                device.StateMachine_SetAmpliConfig_Init(ref_params, ref_hWnd, opcode, (int)ManProductTest.Update_UpdateFW, device);
                            }
                            else
                            {
                                GoToNextStep();
                            }
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case ManProductTest.Update_UpdateFW:
                    {
                        updfw_flag = new UpdateFWFunctionFlagInterface();
                        updfw_flag.bShowWaitBar = true;
                        updfw_flag.bManualReset = false;
                        updfw_flag.bRestorOnTarget = true;
                        updfw_flag.bReconnect = true;
                        updfw_flag.bFromAutoInit = false;
                        updfw_flag.bRemoveDevice = false;
                        updfw_flag.bShowWarning = false;
                        updfw_flag.man_info = null;
                        updfw_flag.CheckHWFix = UpdateFW_CheckHWFixEnum.Off;
                        // The flag is set exactly when manufacturing admin mode is off.
                        updfw_flag.bExit_ifChangeFWType = !renmerel.admin.IsManAdminON;
                        updfw_flag.hWaitBar = waitbar;
                        // With no model in the file, the upgrade is by version against the
                        // device's current model; with a model, the ModelFix rule is used against
                        // the file's model.
                        if ((int)file_info.model == -1)
                        {
                            updfw_flag.bOnlyUpgrade = UpdateFW_UpgradeRuleEnum.OnlyUpgrade_Ver;
                            updfw_flag.model_ref = device.SetSOLNEREXModel();
                        }
                        else
                        {
                            updfw_flag.bOnlyUpgrade = UpdateFW_UpgradeRuleEnum.OnlyUpgrade_ModelFix;
                            updfw_flag.model_ref = file_info.model;
                        }
                        ErrorLog err = device.StateMachine_UpdateFirmware_Init(updfw_flag, file_info.path_fw, null, opcode, (int)ManProductTest.Update_UpdateFW_End, device);
                        // Interruptedbytheuser from the start call is not treated as a failure:
                        // the machine carries on to Update_UpdateFW_End. Any other error ends the
                        // test, and on Success the child machine returns to Update_UpdateFW_End.
                        if (err == ErrorLog.Interruptedbytheuser)
                        {
                            GoToNextStep();
                        }
                        else if (err != ErrorLog.Success)
                        {
                            End(err);
                        }
                    }
                    break;
                case ManProductTest.Update_UpdateFW_End:
                    // With admin mode on and a configuration file, a MANTEST_DONE entry keyed by
                    // the serial string, with an empty firmware field, is posted to the remote
                    // database if it answers; res and ret are not read afterwards.
                    if (renmerel.admin.IsManAdminON && file_info.path_conf != String.Empty)
                    {
                        App app = Xamarin.Forms.Application.Current as App;
                        bool bDB_available = app.renmerel.CheckServerConnection(DatabaseEnum.REMOTE_DBL, ref_hWnd);
                        if (bDB_available)
                        {
                            String s_SN = String.Empty;
                            String res = String.Empty;
                            byte[] ret = null;
                            Utility.CreateSNString(device.SN, ref s_SN, true);

                            String new_FW = String.Empty;
                            object[] o_data = new object[] { s_SN, (int)EntryType.MANTEST_DONE, new_FW };

                            app.renmerel.PostServer(ref_hWnd, bDB_available, ServerMsgType.InsertDB_ManTest, o_data, ref res, ref ret);
                        }
                    }
                    // The wait bar is stopped here and restarted in marquee mode by
                    // Update_SwitchToTarget.
                    if (waitbar != null)
                    {
                        waitbar.StopWaitBar();
                    }
                    GoToNextStep();
                    break;
                case ManProductTest.Update_SwitchToTarget:
                    if (waitbar != null)
                    {
                        waitbar.IsMarquee = true;
                        waitbar.StartWaitBar();
                    }
                    // A device left in bootloader is switched to target firmware and returns at
                    // Update_ImportDevConf; otherwise GoToNextStep runs, and Update_ImportDevConf
                    // is also the next enum entry.
                    if (device.FWType == FWType.Bootloader)
                    {
                        device.StateMachine_SwitchFirmware_Init(FWSwitch.Target, ref_hWnd, true, true, false, false, false, opcode, (int)ManProductTest.Update_ImportDevConf, device);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case ManProductTest.Update_ImportDevConf:
                    if (file_info.path_conf != String.Empty)
                    {
                        // IsSync is set before the load; the load's returned ErrorLog is not used,
                        // and Update_ReqPowerStatus follows either way.
                        device.devinfo.IsSync = true;
                        renmerel.LoadDeviceFromFile(file_info.path_conf, device.ID, null, null, null, 0, false);
                        GoToNextStep();
                    }
                    else
                    {
                        // With no configuration file, the DSP wait, sync and parameter send are
                        // skipped and the machine goes straight to Update_End.
                        state = (int)ManProductTest.Update_End;
                        Process();
                    }
                    break;
                case ManProductTest.Update_ReqPowerStatus:
                    device.StateMachine_WaitForDSPReady_Init(120000, opcode, (int)ManProductTest.Update_SyncDev);
                    break;
                case ManProductTest.Update_SyncDev:
                    {
                        int sync_st = (int)ManProductTest.Update_SendAllParams;
                        // Clears the unfinalized mark before the PC-to-device sync, which returns
                        // to Update_SendAllParams.
                        device.SetUnfinalized(false);
                        device.StateMachine_SyncPCDev_Init(SyncDevPCMode.fromPCtoDEV_Init_Template, renmerel.CurrLiveMem, renmerel.CurrLiveMem, -1, -1, null, false, opcode, sync_st);
                    }
                    break;
                case ManProductTest.Update_SendAllParams:
                    // Copies the current parameters into the new set before sending them all; the
                    // child machine returns to Update_End.
                    renmerel.CopyNewParamsFromCurrent(device);
                    device.StateMachine_SendAllParams_Init(true, opcode, (int)ManProductTest.Update_End, device);
                    break;
                case ManProductTest.Update_End:
                    if (waitbar != null)
                    {
                        waitbar.StopWaitBar();
                    }
                    // Firmware info on the remote database is updated only when the server
                    // answers. The path then always finishes through Finalize_Init, so a firmware
                    // test ends at Finalzie_End.
                    if (renmerel.CheckServerConnection(DatabaseEnum.REMOTE_DBL, ref_hWnd))
                    {
                        renmerel.UpdateFWInfo_onExtDataBase(ref_hWnd, device);
                    }
                    state = (int)ManProductTest.Finalize_Init;
                    Process();
                    break;
                case ManProductTest.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }
        }
        public override ErrorLog End(ErrorLog err)
        {
            // A first failed reconnect during standby is not an end: it schedules one shorter wait
            // and retry.
            if ((state == (int)(ManProductTest.Standby_Connect)) && (err != ErrorLog.Interruptedbytheuser) && (standby_resume_time == STANDBY_RESUME_TIME_FIRST))
            {
                standby_resume_time = STANDBY_RESUME_TIME_NEXT;
                state = (int)ManProductTest.Standby_WaitTarget;
                Process();
            }
            else
            {
                String path_conf = String.Empty;
                // All Update_* states and EndSuccess come at or after Update_Init in the enum, so
                // a failure there reports the configuration path. A failure in Finalize_Init or
                // the standby states, which come earlier, reports an empty path even after an
                // update.
                if ((err != ErrorLog.Success) && (state >= (int)ManProductTest.Update_Init))
                {
                    path_conf = file_info.path_conf;
                }
                // base.End runs before keep-alive is restored and the main window hears the
                // result; UpdateFirmware_EndOperations runs for every test type, not only
                // Firmware.
                base.End(err);
                device.DisableKeepAlive(false, opcode);
                renmerel.MainWin.ManProdTestUI_SendEndTest(device, test_type, err, path_conf);
                MCUModel mcu = device.devinfo.boardInfo.MCUModel;
                renmerel.UpdateFirmware_EndOperations(device, err);
            }
            return ErrorLog.Success;
        }
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first turns the auto-resetting System.Timers.Timer into a one-shot; Elapsed
            // is raised on a thread-pool thread, so the next state's Process starts there.
            timer_wait.Stop();
            GoToNextStep();
        }
    }
}
