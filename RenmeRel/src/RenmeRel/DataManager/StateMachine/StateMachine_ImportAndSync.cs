/*
 * Imports a device configuration from a file and pushes it to the device as a chain of states.
 * Each step either runs inline or starts a child state machine on the device that names the state
 * to resume in. A clean first import jumps straight to Sync. An InvalidModel result instead sets
 * the amplifier configuration, brings the device to target firmware, waits for the DSP and imports
 * again before syncing. After finalizing, DHCP is switched on if needed, and every exit goes
 * through End, which stops the wait bar started in Init.
 */
using RenmeRel.Messages;
using System;
using System.Collections.Generic;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_CoreShared;

namespace RenmeRel.DataManager.StateMachine
{
    class StateMachine_ImportAndSync : StateMachineManager
    {
        public String filename = null;
        public StateMachine_ImportAndSync(RenmeRelApp obj, DeviceParams dev, uint _opcode)
            : base(obj, dev, _opcode)
        {

        }
        /// <summary>
        /// Stores the file name, ref_hWnd and return state before Process runs, because the states
        /// read them; returns Success at once, and the outcome of the sequence is passed to End
        /// instead.
        /// </summary>
        public ErrorLog Init(String _filename, Xamarin.Forms.Page hWnd, StateMachineReturnState _state)
        {
            filename = _filename;
            Init(18000);
            retstate = _state;
            ref_hWnd = hWnd;
            device.waitbar.StartWaitBar();
            Process();
            return ErrorLog.Success;
        }
        enum ImportAndSync
        {
            FirstImport,
            SendAmpliConf,
            SwitchToTarget,
            ReqPowerStatus,
            SecondImport,
            Sync,
            Finalize,
            SetDHCP,
            EndSuccess,
            NumState,
        }

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            ImportAndSync sm_state = (ImportAndSync)state;
            switch (sm_state)
            {
                case ImportAndSync.FirstImport:
                    ErrorLog err = ErrorLog.Success;
                    // For a device that is not real, no load happens and err stays Success, so the
                    // machine goes straight to Sync.
                    if (device.IsReal)
                    {
                        err = renmerel.LoadDeviceFromFile(filename, device.ID, null, null, null, 0, false);
                    }
                    if (err == ErrorLog.Success)
                    {
                        // Success skips SendAmpliConf through SecondImport; those states run only
                        // after an InvalidModel result.
                        state = (int)ImportAndSync.Sync;
                        Process();
                    }
                    else if (err == ErrorLog.InvalidModel)
                    {
                        // InvalidModel moves on to SendAmpliConf, the next enum entry, to set the
                        // amplifier model and load again; any other error ends the machine with
                        // that error.
                        GoToNextStep();
                    }
                    else
                    {
                        End(err);
                    }
                    break;
                case ImportAndSync.SendAmpliConf:
                    {
                        SOLNEREXModel model = device.solnerex_model;
                        AmpliConfigInfo[] ref_params = null;

                        // InitSOLNEREXAmpliModel fills ref_params for the device's current model,
                        // and the child machine is given SwitchToTarget as the state to return to.
                        device.InitSOLNEREXAmpliModel(model, ref ref_params);
                        device.StateMachine_SetAmpliConfig_Init(ref_params, ref_hWnd, opcode, (int)ImportAndSync.SwitchToTarget, device);
                    }
                    break;
                case ImportAndSync.SwitchToTarget:
                    // Only a device still in its bootloader is switched to target firmware;
                    // otherwise this step is skipped.
                    if (device.FWType == FWType.Bootloader)
                    {
                        device.StateMachine_SwitchFirmware_Init(FWSwitch.Target, ref_hWnd, true, true, false, false, false, opcode, (int)ImportAndSync.ReqPowerStatus, device);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case ImportAndSync.ReqPowerStatus:
                    device.StateMachine_WaitForDSPReady_Init(120000, opcode, (int)ImportAndSync.SecondImport);
                    break;
                case ImportAndSync.SecondImport:
                    ErrorLog err2 = ErrorLog.Success;
                    if (device.IsReal)
                    {
                        // Here every failure, InvalidModel included, ends the machine, so the
                        // recovery path runs at most once.
                        err2 = renmerel.LoadDeviceFromFile(filename, device.ID, null, null, null, 0, false);
                    }
                    if (err2 == ErrorLog.Success)
                    {
                        GoToNextStep();
                    }
                    else
                    {
                        End(err2);
                    }
                    break;
                case ImportAndSync.Sync:
                    // Pushes the imported data from PC to device in init-template mode, then
                    // resumes at Finalize.
                    device.StateMachine_SyncPCDev_Init(SyncDevPCMode.fromPCtoDEV_Init_Template, renmerel.CurrLiveMem, renmerel.CurrLiveMem, -1, -1, null, false, opcode, (int)ImportAndSync.Finalize);
                    break;
                case ImportAndSync.Finalize:
                    device.StateMachine_Finalize_Init(false, false, false, false, ref_hWnd, opcode, (int)ImportAndSync.SetDHCP);
                    break;
                case ImportAndSync.SetDHCP:
                    bool bDHCP = true;
                    // DHCP is forced on; if it is already on, nothing is sent and the machine goes
                    // on toward EndSuccess.
                    if (device.devinfo.comm_info.bUseDHCP != bDHCP)
                    {
                        List<DeviceParams> devs = new List<DeviceParams>();
                        devs.Add(device);
                        List<bool> bDHCPs = new List<bool>();
                        bDHCPs.Add(bDHCP);
                        // sm_ChangeDHCP takes parallel lists, here one device and one flag, and
                        // returns to EndSuccess.
                        renmerel.sm_ChangeDHCP.Init(devs, bDHCPs, ref_hWnd, new StateMachineReturnState(opcode, (int)ImportAndSync.EndSuccess, device));
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case ImportAndSync.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }
        }
        public override ErrorLog End(ErrorLog err)
        {
            // The wait bar is stopped before base.End, then the device list is refreshed; Success
            // is returned whatever err was.
            device.waitbar.StopWaitBar();
            base.End(err);
            renmerel.MainWin.UpdateDeviceList();
            return ErrorLog.Success;
        }
    }
}
