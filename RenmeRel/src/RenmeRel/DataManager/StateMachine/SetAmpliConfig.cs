/*
 * Rebuilds a device's board pin table from an amplifier configuration matrix and then sends it to
 * the device through a short chain of steps. Init clears the amplifier, aux-in, aux-AD and aux-out
 * pin arrays and refills them from the matrix. It then starts the wait bar and suspends
 * keep-alive, and either ends at once (admin device or loaded mock) or enters Process. Process
 * walks the SetAmpliConfig states in order: an optional software-log message, stop streaming,
 * switch to bootloader, send board info, and end; the bootloader and board-info steps are handed
 * to other state machines along with the state to resume at. End logs the outcome, stops the wait
 * bar and restores keep-alive when needed, and on success refreshes the GUI or notifies the user.
 */
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_CoreShared;
using XF_FWUpdaterSOLNEREX.Interfaces;
using static RenmeRel.Messages.MsgFactory;
using static XF_CoreShared.Utility;

namespace RenmeRel.DataManager.StateMachine
{
    /// <summary>
    /// Runs one amplifier-configuration pass for a single device; the device, the app object and
    /// the opcode come from the base class.
    /// </summary>
    class StateMachine_SetAmpliConfig : StateMachineManager
    {
        /// <summary>
        /// Order matters: SwitchBootloader and SendBoardInfo pass the numeric value of the state
        /// that follows them to the sub-machine as its resume point, so inserting a state between
        /// them shifts those values.
        /// </summary>
        enum SetAmpliConfig
        {
            SendLogDev = 0,
            StopStreaming,
            SwitchBootloader,

            SendBoardInfo,
            EndSuccess,

            NumState
        }

        /// <summary>
        /// Holds the value returned by DisableKeepAlive(true) in Init, so End re-enables keep-alive
        /// only when that call returned true; it stays false on the early-return and invalid-data
        /// paths.
        /// </summary>
        bool bRestartKeepAlive;

        public StateMachine_SetAmpliConfig(RenmeRelApp obj, DeviceParams dev, uint _opcode)
            : base(obj, dev, _opcode)
        {

        }

        /// <summary>
        /// Returns Success without doing anything for a device whose gender is None. Returns
        /// Interruptedbytheuser without calling End when a non-admin, top-level run fails
        /// CheckforFinalizeDSP. Returns Invaliddata after calling End when the amplifier, aux-in or
        /// aux-AD pin array is null.
        /// </summary>
        public ErrorLog Init(AmpliConfigInfo[] ampli_idx_matrix, Xamarin.Forms.Page hWnd, StateMachineReturnState _state)
        {
            if (device.Gender == DeviceGender.DeviceGender_None)
            {
                return ErrorLog.Success;
            }

            Init(170000);

            // A retstate.opcode of zero selects this machine's own opcode for the log message,
            // stopping the wait bar in End, and the user notification on success.
            retstate = _state;
            bRestartKeepAlive = false;
            ref_hWnd = (Xamarin.Forms.Page)hWnd;

            ErrorLog err = ErrorLog.Success;

            // This check applies only to non-admin devices on a top-level run; on failure neither
            // the wait bar nor keep-alive has been touched yet, so End is not needed.
            if (!device.IsAdminDevice && retstate.opcode == 0 && !renmerel.CheckforFinalizeDSP(device))
            {
                err = ErrorLog.Interruptedbytheuser;
            }
            else if (device.devinfo.boardInfo.pin_amplifier == null || device.devinfo.boardInfo.pin_aux_in == null || device.devinfo.boardInfo.pin_aux_ad == null)
            {
                err = ErrorLog.Invaliddata;
                End(err);
            }
            else
            {
                // Every slot gets a fresh object, so mappings from an earlier configuration never
                // survive; the array lengths stay the same.
                for (int i = 0; i < device.devinfo.boardInfo.pin_amplifier.Length; i++)
                {
                    device.devinfo.boardInfo.pin_amplifier[i] = new LibraryElemInfo();
                }
                for (int i = 0; i < device.devinfo.boardInfo.pin_aux_in.Length; i++)
                {
                    device.devinfo.boardInfo.pin_aux_in[i] = new PinAuxInfo();
                }
                for (int i = 0; i < device.devinfo.boardInfo.pin_aux_ad.Length; i++)
                {
                    device.devinfo.boardInfo.pin_aux_ad[i] = new PinAuxInfo();
                }
                for (int i = 0; i < device.devinfo.boardInfo.pin_aux_out.Length; i++)
                {
                    device.devinfo.boardInfo.pin_aux_out[i] = new PinAuxInfo();
                    // Aux-out channels are built up below as a bitmask with |=, so each one must
                    // start from zero.
                    device.devinfo.boardInfo.pin_aux_out[i].ch = 0; //init
                }

                // Rows are read in order and the first row with model <= 0 ends the scan. For
                // example, models [3, 5, 0, 4] apply only the first two rows.
                for (int i = 0; i < ampli_idx_matrix.Length; i++)
                {
                    if (ampli_idx_matrix[i].model <= 0) //none
                    {
                        break;
                    }

                    int pOut = ampli_idx_matrix[i].pin_out;

                    // A negative pin_out means the row has no physical amplifier output; the whole
                    // row is skipped, including its aux pins.
                    if (pOut >= 0) //exist the physical AMPLPOUT1,2,3,4
                    {
                        // A later row with the same pOut overwrites this slot's model, idx and ch.
                        device.devinfo.boardInfo.pin_amplifier[pOut].IDtype = ampli_idx_matrix[i].model;
                        device.devinfo.boardInfo.pin_amplifier[pOut].idx = ampli_idx_matrix[i].idx;
                        device.devinfo.boardInfo.pin_amplifier[pOut].ch = ampli_idx_matrix[i].ch;

                        // A value of -1 means the monitor is unused. IsFirstChLinked lets only the
                        // first linked channel for this parameter claim the pin, and an index at
                        // or past the array length is silently ignored. The pin's ch records the
                        // amplifier output pOut.
                        if (ampli_idx_matrix[i].auxad_volt != -1 && renmerel.IsFirstChLinked(device, ampli_idx_matrix, i, AmplParams.apVoltageMonitor)) //establish one time
                        {
                            if (ampli_idx_matrix[i].auxad_volt < device.devinfo.boardInfo.pin_aux_ad.Length)
                            {
                                device.devinfo.boardInfo.pin_aux_ad[ampli_idx_matrix[i].auxad_volt].IDtype = (int)SetBoardInfoEnum.AMPLMON;
                                device.devinfo.boardInfo.pin_aux_ad[ampli_idx_matrix[i].auxad_volt].ch = pOut;
                            }
                        }

                        if (ampli_idx_matrix[i].auxad_curr != -1 && renmerel.IsFirstChLinked(device, ampli_idx_matrix, i, AmplParams.apCurrentMonitor)) //establish one time
                        {
                            if (ampli_idx_matrix[i].auxad_curr < device.devinfo.boardInfo.pin_aux_ad.Length)
                            {
                                device.devinfo.boardInfo.pin_aux_ad[ampli_idx_matrix[i].auxad_curr].IDtype = (int)SetBoardInfoEnum.AMPLIMON;
                                device.devinfo.boardInfo.pin_aux_ad[ampli_idx_matrix[i].auxad_curr].ch = pOut;
                            }
                        }

                        if (ampli_idx_matrix[i].auxad_temp != -1 && renmerel.IsFirstChLinked(device, ampli_idx_matrix, i, AmplParams.apTemperatureMonitor)) //establish one time
                        {
                            if (ampli_idx_matrix[i].auxad_temp < device.devinfo.boardInfo.pin_aux_ad.Length)
                            {
                                device.devinfo.boardInfo.pin_aux_ad[ampli_idx_matrix[i].auxad_temp].IDtype = (int)SetBoardInfoEnum.TEMPMON;
                                device.devinfo.boardInfo.pin_aux_ad[ampli_idx_matrix[i].auxad_temp].ch = pOut;
                            }
                        }

                        // The aux-in inputs (clip, protection, over-current, over-temperature)
                        // follow the same pattern, and the AL flag picks the _AL variant of the
                        // pin type.
                        if (ampli_idx_matrix[i].auxin_clip != -1 && renmerel.IsFirstChLinked(device, ampli_idx_matrix, i, AmplParams.apClip)) //establish one time
                        {
                            if (ampli_idx_matrix[i].auxin_clip < device.devinfo.boardInfo.pin_aux_in.Length)
                            {
                                if (ampli_idx_matrix[i].auxin_ALclip == true)
                                {
                                    device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_clip].IDtype = (int)SetBoardInfoEnum.CLIPIN_AL;
                                }
                                else
                                {
                                    device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_clip].IDtype = (int)SetBoardInfoEnum.CLIPIN;
                                }
                                device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_clip].ch = pOut;
                            }
                        }

                        if (ampli_idx_matrix[i].auxin_prot != -1 && renmerel.IsFirstChLinked(device, ampli_idx_matrix, i, AmplParams.apProtection)) //establish one time
                        {
                            if (ampli_idx_matrix[i].auxin_prot < device.devinfo.boardInfo.pin_aux_in.Length)
                            {
                                if (ampli_idx_matrix[i].auxin_ALprot == true)
                                {
                                    device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_prot].IDtype = (int)SetBoardInfoEnum.PROTIN_AL;
                                }
                                else
                                {
                                    device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_prot].IDtype = (int)SetBoardInfoEnum.PROTIN;
                                }
                                device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_prot].ch = pOut;
                            }
                        }

                        if (ampli_idx_matrix[i].auxin_ocurr != -1 && renmerel.IsFirstChLinked(device, ampli_idx_matrix, i, AmplParams.apOcurrent)) //establish one time
                        {
                            if (ampli_idx_matrix[i].auxin_ocurr < device.devinfo.boardInfo.pin_aux_in.Length)
                            {
                                if (ampli_idx_matrix[i].auxin_ALocurr == true)
                                {
                                    device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_ocurr].IDtype = (int)SetBoardInfoEnum.OCURRIN_AL;
                                }
                                else
                                {
                                    device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_ocurr].IDtype = (int)SetBoardInfoEnum.OCURRIN;
                                }
                                device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_ocurr].ch = pOut;
                            }
                        }

                        if (ampli_idx_matrix[i].auxin_otemp != -1 && renmerel.IsFirstChLinked(device, ampli_idx_matrix, i, AmplParams.apOtemperature)) //establish one time
                        {
                            if (ampli_idx_matrix[i].auxin_otemp < device.devinfo.boardInfo.pin_aux_in.Length)
                            {
                                if (ampli_idx_matrix[i].auxin_ALotemp == true)
                                {
                                    device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_otemp].IDtype = (int)SetBoardInfoEnum.OTEMPIN_AL;
                                }
                                else
                                {
                                    device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_otemp].IDtype = (int)SetBoardInfoEnum.OTEMPIN;
                                }
                                device.devinfo.boardInfo.pin_aux_in[ampli_idx_matrix[i].auxin_otemp].ch = pOut;
                            }
                        }

                        // Aux-out pins are not gated by IsFirstChLinked, so several amplifiers may
                        // share one output. Each sets its own bit in ch, and the last row decides
                        // IDtype. For example, pOut 0 and 2 on the same enable pin give ch = 1 | 4
                        // = 5.
                        if (ampli_idx_matrix[i].auxout_enable != -1)
                        {
                            if (ampli_idx_matrix[i].auxout_enable < device.devinfo.boardInfo.pin_aux_out.Length)
                            {
                                if (ampli_idx_matrix[i].auxout_ALenable == true)
                                {
                                    device.devinfo.boardInfo.pin_aux_out[ampli_idx_matrix[i].auxout_enable].IDtype = (int)SetBoardInfoEnum.ENABLEOUT_AL;
                                }
                                else
                                {
                                    device.devinfo.boardInfo.pin_aux_out[ampli_idx_matrix[i].auxout_enable].IDtype = (int)SetBoardInfoEnum.ENABLEOUT;
                                }
                                device.devinfo.boardInfo.pin_aux_out[ampli_idx_matrix[i].auxout_enable].ch |= 1 << pOut; //bitwise OR
                            }
                        }

                        if (ampli_idx_matrix[i].auxout_sleep != -1)
                        {
                            if (ampli_idx_matrix[i].auxout_sleep < device.devinfo.boardInfo.pin_aux_out.Length)
                            {
                                if (ampli_idx_matrix[i].auxout_ALsleep == true)
                                {
                                    device.devinfo.boardInfo.pin_aux_out[ampli_idx_matrix[i].auxout_sleep].IDtype = (int)SetBoardInfoEnum.SLEEPOUT_AL;
                                }
                                else
                                {
                                    device.devinfo.boardInfo.pin_aux_out[ampli_idx_matrix[i].auxout_sleep].IDtype = (int)SetBoardInfoEnum.SLEEPOUT;
                                }
                                device.devinfo.boardInfo.pin_aux_out[ampli_idx_matrix[i].auxout_sleep].ch |= 1 << pOut; //bitwise OR
                            }
                        }

                        if (ampli_idx_matrix[i].auxout_pmute != -1)
                        {
                            if (ampli_idx_matrix[i].auxout_pmute < device.devinfo.boardInfo.pin_aux_out.Length)
                            {
                                if (ampli_idx_matrix[i].auxout_ALpmute == true)
                                {
                                    device.devinfo.boardInfo.pin_aux_out[ampli_idx_matrix[i].auxout_pmute].IDtype = (int)SetBoardInfoEnum.PMUTEOUT_AL;
                                }
                                else
                                {
                                    device.devinfo.boardInfo.pin_aux_out[ampli_idx_matrix[i].auxout_pmute].IDtype = (int)SetBoardInfoEnum.PMUTEOUT;
                                }
                                device.devinfo.boardInfo.pin_aux_out[ampli_idx_matrix[i].auxout_pmute].ch |= 1 << pOut; //bitwise OR
                            }
                        }
                    }
                }
            }

            if (err == ErrorLog.Success)
            {
                device.waitbar.StartWaitBar();
                // Keep-alive is suspended while the device is reconfigured.
                bRestartKeepAlive = device.DisableKeepAlive(true, opcode);
                // Admin devices and a loaded mock send no messages and finish at once, which still
                // runs End's success handling.
                if (device.IsAdminDevice || renmerel.mock.IsLoaded)
                {
                    End(ErrorLog.Success);
                }
                else
                    Process();
            }
            
            // On the success path this returns once Process has issued its first step; the final
            // outcome is handled in End.
            return err;
        }

        /// <summary>
        /// rcvd and len are not read here. Each case either issues one request and leaves the state
        /// unchanged, or calls GoToNextStep when the step does not apply to this device.
        /// </summary>
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            switch ((SetAmpliConfig)state)
            {
                case SetAmpliConfig.SendLogDev:
                    // The log message is sent only to a real device that is not in rescue mode and
                    // whose firmware is at or above the SWLOGonDEVICE revision; otherwise the step
                    // is skipped.
                    if (device.IsReal && device.IsInRescueMode == false && device.FWRevision >= CommonDef.GetFWRevChange(RevChange.SWLOGonDEVICE))
                    {
                        byte[] msg = new byte[8];

                        // The caller's opcode is logged when this run is nested (retstate.opcode
                        // nonzero); otherwise this machine's own opcode is logged.
                        CreateSWLogData_forDSP((int)MsgID.LogSetAmplConfig, 0, (int)(retstate.opcode == 0 ? opcode : retstate.opcode), msg);

                        byte[] data = null;
                        int msgsize = 0, datasize = 0;
                        // The 8-byte payload is wrapped for the device's protocol, and data,
                        // msgsize and datasize are filled by reference before being queued.
                        Create_SendSWLog(device.Protocol, (int)MsgID.LogSetAmplConfig, msg, ref data, ref msgsize, ref datasize);

                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, data, msgsize, datasize, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SetAmpliConfig.StopStreaming:
                    // Only real devices stream, so other devices skip this step.
                    if (device.IsReal)
                    {
                        device.DevMsg_StopStreaming(opcode);
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SetAmpliConfig.SwitchBootloader:
                        // The firmware-switch machine receives SendBoardInfo as the state to
                        // resume at when it finishes.
                        device.StateMachine_SwitchFirmware_Init(FWSwitch.SwitchToBootloader, ref_hWnd, true, true, false, true, false, opcode, (int)SetAmpliConfig.SendBoardInfo);
                    break;
                case SetAmpliConfig.SendBoardInfo:
                        // The board-info machine resumes this one at EndSuccess.
                        device.StateMachine_SetBoardInfo_Init(SetBoardInfoEnum.SendBoardInfo, true, false, false, null, null, opcode, (int)SetAmpliConfig.EndSuccess);
                    break;
                case SetAmpliConfig.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }
        }

        /// <summary>
        /// Always returns Success whatever err was passed; the real outcome is kept only by the log
        /// call and the success branch below.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            // The base End runs first, before the logging, wait-bar and keep-alive cleanup.
            base.End(err);

            {
                ulong SN = device.SN;
                // The 64-bit serial is split into its high and low 32-bit halves. For example,
                // 0x0000000100000002 is logged as 1 and 2.
                renmerel.logman.Log((int)MsgID.LogSetAmplConfig, 0, (uint)err, 0, device.ID, 0, (int)(SN >> 32), (int)SN, device.devinfo.Name);
            }

            // A nested run leaves the wait bar to the caller.
            if (retstate.opcode == 0)
            {
                device.waitbar.StopWaitBar();
            }

            // Matches the DisableKeepAlive(true) call in Init; it is skipped when that call
            // returned false or was never made.
            if (bRestartKeepAlive)
            {
                device.DisableKeepAlive(false, opcode);
            }

            if (err == ErrorLog.Success)
            {
                if (device.IsAdminDevice) //returned by admin device
                {//same as refresh device for safety
                    renmerel.MainWin.UpdateMainGUI(true, false);
                }
                else
                {
                    // Only a top-level, non-admin success sends the done-by-user DSP command
                    // (skipped under a mock) and shows the confirmation box; nested runs return
                    // silently.
                    if (retstate.opcode == 0)
                    {
                        if (renmerel.mock.IsLoaded == false)
                        {
                            renmerel.DSPSendCommand(0, true, (int)SystemSWInfoEnum.donebyuser, 0, 1, 0, 0, device);
                        }

                        renmerel.ShowMessageBox(ref_hWnd, MessageBoxType.Information, MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.ConfigSetSuccessfully));
                    }
                }
            }

            return ErrorLog.Success;
        }
    }
}
