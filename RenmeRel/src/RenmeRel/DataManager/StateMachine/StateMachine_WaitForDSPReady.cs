/*
 * Waits until a device's DSP reports power-up or standby. It requests the power status repeatedly,
 * pausing 500 ms between tries, and a restart timer can end the wait. Init creates both
 * System.Timers timers and records a start time. It then ends at once for an invalid or bootloader
 * device, a loaded mock or missing board info, and otherwise calls Process. ReqPowerStatus either
 * advances, arms the restart timer for older firmware, or broadcasts a status request.
 * ReturnPowerStatus parses the reply and either advances or starts the sleep timer, whose tick
 * sets the state back to ReqPowerStatus. With no SynchronizingObject set, the timer callbacks run
 * on thread-pool threads, so Process and End are also entered from there.
 */
namespace RenmeRel.DataManager.StateMachine
{
    using System;
    using System.Timers;
	using System.Threading;

    using static XF_CoreCommon.WCommon;
    using AsyncModeMan = XF_CoreCommon.AsyncModeMan;
    using ErrorLog = XF_CoreCommon.ErrorLog;
    using XF_CoreShared;

    using Messages;
    using System.Diagnostics;

    public class StateMachine_WaitForDSPReady : StateMachineManager
    {
        #region Data Members

        /// <summary>
        /// The timeout is in milliseconds and becomes the restart timer's interval.
        /// </summary>
        public class InitData
        {
            public uint timeout;

            public InitData()
            {

            }
        }

        private enum WaitForDSPReady
        {
            ReqPowerStatus,
            ReturnPowerStatus,
            EndSuccess,

            NumState
        }

        private InitData init_data;
        /// <summary>
        /// A microsecond count from NativeUtility.GetMicroSec_Wrapper taken in Init.
        /// ReturnPowerStatus divides the elapsed difference by 1000 to compare it in milliseconds.
        /// </summary>
        private double tStart_powerstatus;
        // XCover - Timer for 120 sec restart
        protected System.Timers.Timer timer_restart = null;
        protected System.Timers.Timer timer_sleep = null;

        #endregion

        #region Construction

        public StateMachine_WaitForDSPReady(RenmeRelApp obj, DeviceParams dev, uint _opcode)
            : base(obj, dev, _opcode)
        {
            init_data = new InitData();
            tStart_powerstatus = 0;
        }

        public ErrorLog Init(uint timeout, StateMachineReturnState _state)
        {
            Init(126000);

            // retstate is read later by End to decide whether to send a command.
            retstate = _state;
            init_data = new InitData();
            init_data.timeout = timeout;

            // XCover - Set up DSP Reset timer
            this.timer_restart = new System.Timers.Timer();
            // This timer is only set up here. ReqPowerStatus starts it, and only for older
            // firmware, after changing the interval to 5000.
            this.timer_restart.Interval = (int)init_data.timeout; // milliseconds
            this.timer_restart.Elapsed += new ElapsedEventHandler(this.TimerRestart_Tick);

            this.timer_sleep = new System.Timers.Timer();
            this.timer_sleep.Interval = 500; // milliseconds
            // AutoReset is left at its default, so TimerSleep_Tick must stop this timer or it
            // would fire every 500 ms.
            this.timer_sleep.Elapsed += new ElapsedEventHandler(this.TimerSleep_Tick);

            tStart_powerstatus = NativeUtility.GetMicroSec_Wrapper();

            if (device.Gender == DeviceGender.Invalid
                || device.Gender == DeviceGender.Bootloader
                || renmerel.mock.IsLoaded
                || !device.devinfo.bBoardInfoDone
                )
            {
                End(ErrorLog.Success);
            }
            else
            {
                Process();
            }
            return ErrorLog.Success;
        }

        #endregion

        #region State Machine

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            WaitForDSPReady e = (WaitForDSPReady)state;
            switch (e)
            {
                case WaitForDSPReady.ReqPowerStatus:
                    #region ReqPowerStatus

                    if (device.FWType == FWType.Bootloader)
                    {
                        // no need to wait
                        GoToNextStep();
                        return;
                    }

                    // Firmware older than the WAITDSPREADY revision is not asked. After 5000 ms,
                    // TimerRestart_Tick finds the state still at ReqPowerStatus and moves to
                    // EndSuccess.
                    if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.WAITDSPREADY))
                    {
                        // Directly go to timer
                        this.timer_restart.Interval = 5000;
                        this.timer_restart.Start();
                        return;
                    }
                    else
                    {
                        byte[] bData = null;
                        int iLen = 0;
                        int numPackets = 0;
                        MsgFactory.Create_GetDevicePowerStatus(out bData, ref iLen, ref numPackets);
                        // Sent to the broadcast address with bAllMsg false and a 30000 argument;
                        // the reply arrives as rcvd in the next state.
                        renmerel.EnqueueMsg(
                            device,
                            opcode,
                            PayloadVerMan.Standard,
                            bData,
                            iLen,
                            numPackets,
                            CommonDef.DEV_BROADCAST_ADDRESS, // special case
                            new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false),
                            -1,
                            -1,
                            DevicePauseStreaming.DONT_PAUSE,
                            30000);
                        Log.ddd("Sent: DevPwrStatus");
                        return;
                    }
                    #endregion

                    #region ReturnPowerStatus
                case WaitForDSPReady.ReturnPowerStatus:

                    bool bPowerUpState = false;
                    bool bStandByState = false;
                    bool bWaitDspReady = true;

                    // With no reply data, bWaitDspReady stays true and the step advances without a
                    // check.
                    if (rcvd != null && len != 0)
                    {
                        int onOff_duration = 0;
                        // Parsing writes the DSP clock directly into device.devinfo.fwInfo, and
                        // the on/off duration is handed to the IO test state machine.
                        MsgParser.Parse_GetDevicePowerStatus(device.FWRevision, rcvd, len, ref bPowerUpState, ref bStandByState, ref device.devinfo.fwInfo.dspclock, ref onOff_duration);
                        device.StateMachine_IOTest_SetValue(onOff_duration);

                        if (!bPowerUpState && !bStandByState)
                        {
                            // DSP is still in OFF state
                            var durationSinceDspPressed = (NativeUtility.GetMicroSec_Wrapper() - tStart_powerstatus) / 1000.0;

                            // Example: 130,000,000 µs since Init / 1000 = 130000 ms, which is over
                            // 120000, so the wait ends with WaitobjTimeout; a smaller value
                            // schedules another request.
                            if (durationSinceDspPressed > 120000)
                            {
                                // timeout
                                End(ErrorLog.WaitobjTimeout);
                                return;
                            }
                            else
                            {
                                bWaitDspReady = false;
                            }
                        }

                        if (bStandByState)
                        {
                            if (!device.IsInStandBy)
                            {
                                // Only for first time; after wake-up set device to offline
                                device.DevMsg_SetOffline();
                                device.devinfo.Gender = DeviceGender.ReadyBut_SW_Old;
                                device.devinfo.Inconsistent = InconsistentState.FIRMWARE_SOFTWARE_VERSIONS_MISMATCH;
                            }
                        }
                    }

                    if (bWaitDspReady)
                    {
                        GoToNextStep();
                    }
                    else
                    {
                        #region Delay before requesting power status again
                        // XCover - If DSP isn't ready yet, then wait 500ms before requesting the power status again
                        // in the meantime, the Timer Tick could be triggered that means our wait timeout was reached
                        this.timer_sleep.Start();

                        #endregion

                    }
                    return;
                    #endregion
                case WaitForDSPReady.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }
        }

        public override ErrorLog End(ErrorLog err)
        {
            // The base End runs first for every result. Only a timeout or a Senderaddr error, with
            // retstate.opcode 0 and the production test UI hidden, sends command 65319 carrying
            // device.Inconsistent. The return value is always Success.
            base.End(err);

            if (err != ErrorLog.Success)
            {
                if (err == ErrorLog.WaitobjTimeout || err == ErrorLog.Senderaddr)
                {
                    if (retstate.opcode == 0 && !renmerel.MainWin.ViewModel.ProductionTestUI_IsVisible)
                    {
                        renmerel.DSPSendCommand(0, true, 65319, 0, 0, (int)this.device.Inconsistent, null, this.device);
                    }
                }
            }

            return ErrorLog.Success;
        }

        // XCover - When the timer has fired, it means the wait time timed out so we must end the wait
        private void TimerRestart_Tick(object sender, EventArgs e)
        {
            // The restart timer is stopped and dropped. If the state is still ReqPowerStatus (the
            // older-firmware wait), the machine ends through EndSuccess; in any other state the
            // wait ends with WaitobjTimeout.
            if (this.timer_restart != null)
            {
                this.timer_restart.Stop();
            }
            else
            {
                End(ErrorLog.WaitobjTimeout);
            }
            this.timer_restart = null;

            if (state == (int)WaitForDSPReady.ReqPowerStatus)
            {
                state = (int)WaitForDSPReady.EndSuccess;
                Process();
            }
            else
            {
                End(ErrorLog.WaitobjTimeout);
            }
        }

        private void TimerSleep_Tick(object sender, EventArgs e)
        {
            if (this.timer_sleep == null)
            {
                End(ErrorLog.WaitobjTimeout);
            }
            // Stopping keeps the 500 ms pause to a single tick before the request is sent again.
            this.timer_sleep.Stop();
            // begin again: request power status
            this.state = (int)(WaitForDSPReady.ReqPowerStatus);
            Process();
        }

        #endregion
    }
}
