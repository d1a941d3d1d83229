/*
 * Sends FIR filter settings to a device one selected channel at a time, with repeated Process
 * calls stepping through the SendFIRCustom states. For each channel whose vch flag is set, the
 * firmware revision picks either one KLV custom-coefficient message or a series of HL packages.
 * The standard FIR parameters follow unless only custom data was requested. Channel index, package
 * index and the last page sent are kept in fields between calls, so Init must run first to reset
 * them. End stops the wait bar Init may have started and records whether the live settings were
 * copied into a hardware preset.
 */
using System;

using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using XF_CoreShared;

using RenmeRel.Messages;


namespace RenmeRel.DataManager.StateMachine
{
    public class StateMachine_SendFIRCustom : StateMachineManager
    {
        /// <summary>
        /// Steps of the per-channel send loop. The code relies on this order: each call to
        /// GoToNextStep sits where the next value here is the intended step, for example
        /// SendCustomParams_HL_Return before SendStandardParams, SendStandardParams before EndLoop,
        /// and EndLoop before EndSuccess.
        /// </summary>
        private enum SendFIRCustom
        {
            SwitchProtocol, // HLMSG，if文のプロトコルがKLV比較だから固定では問題がある
            SendCustomParams,
            SendCustomParams_Return,
            SendCustomParams_HL,
            SendCustomParams_HL_Return,
            SendStandardParams,
            EndLoop,

            EndSuccess, NumState,
        }

        private ApplicationTab tab;
        private FIRChannelParams param;
        private ProtocolType protocol;
        /// <summary>
        /// True when Init copied the live settings into a hardware preset; End then marks the
        /// external hardware control data as unsaved.
        /// </summary>
        private bool bCopyRet;
        /// <summary>
        /// Own copy of the caller's channel selection; its length sets how many channels the loop
        /// visits.
        /// </summary>
        private bool[] vch;
        /// <summary>
        /// Value of idx_out for the last message that passed a page. A message passes its page only
        /// when the page differs from this value, and -1 otherwise; starting at -1 makes the first
        /// message always name its page.
        /// </summary>
        private int old_iPg = (-1);
        private bool bOnlyCustom; // param.custom の2型係数劣化（誤差範囲1点）で前回送信と異なるパケットとなる場合
        /// <summary>
        /// Index of the HL package being sent for the current channel; reset to 0 when a channel's
        /// packages are done and on entry to SendStandardParams.
        /// </summary>
        private int idx_pkg = 0;
        /// <summary>
        /// Number of HL packages for the current channel, recomputed each time SendCustomParams_HL
        /// runs.
        /// </summary>
        private int nPkg = 0;

        public StateMachine_SendFIRCustom(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
        {
            param = null;
        }

        /// <summary>
        /// Stores the request and starts the loop. lv is the level index, and only an lv of 0 or
        /// above allows the preset copy. The returned log is always Success, whatever later happens
        /// on the device.
        /// </summary>
        public ErrorLog Init(ProtocolType _protocol, ApplicationTab _tab, int lv, bool[] _vch, bool _bOnlyCustom, FIRChannelParams _param, StateMachineReturnState _state)
        {
            ErrorLog log = WCommon.ErrorLog.Success;

            Init(16000);

            tab = _tab;
            param = _param;
            bOnlyCustom = _bOnlyCustom;
            protocol = _protocol;
            idx_lv = lv;
            idx_ch = 0;
            idx_pkg = 0;
            nPkg = 0;
            old_iPg = (-1);

            vch = new bool[_vch.Length];
            Array.Copy(_vch, vch, vch.Length);

            bCopyRet = false;
            // The preset copy runs before any message is queued, and only when auto-save is on and
            // a valid level was given.
            if (renmerel.MainWin.ViewModel.IsHWPresetAutoSave == true)
                if (lv >= 0)
                    bCopyRet = device.CopyLiveOnHWPreset(tab, lv, vch);

            retstate = _state;
            // Only a run whose return state has opcode 0 starts the wait bar; End uses the same
            // test to stop it.
            if (retstate.opcode == 0)
                device.waitbar.StartWaitBar();

            // For these two device kinds nothing is sent. End runs at once, which still stops the
            // wait bar and does the preset and unfinalized bookkeeping.
            if ((device.Gender == DeviceGender.ESIllusio) ||
                (device.Gender == DeviceGender.WSXA))
            {
                End(WCommon.ErrorLog.Success);
            }
            else
            {
                Process();
            }

            return log;
        }

        /* ---------------------------------------------------------------------
           Process
           --------------------------------------------------------------------- */
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            SendFIRCustom state = (SendFIRCustom)this.state;

            switch (state)
            {
                // EndLoop comes back here for every channel, so the HL or KLV choice is made again
                // for each channel from the firmware revision.
                case SendFIRCustom.SwitchProtocol:
                    // HLMSG対応のFWならHLMSG形式に、満たないならKLV形式に
                    if (device.FWRevision >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.HLMSG))
                        this.state = (int)SendFIRCustom.SendCustomParams_HL;
                    else
                        this.state = (int)SendFIRCustom.SendCustomParams;
                    // The recursive call runs the chosen send state within this same Process call.
                    Process();
                    break;
                #region KLV
                case SendFIRCustom.SendCustomParams:
                    // Unselected channels go straight to EndLoop. A selected channel without
                    // usable custom taps (flag off, no taps_dec, or len not above 0) goes straight
                    // to its standard parameters.
                    if (vch[idx_ch] == true)
                    {
                        // customがtrueかつ、taps_decが存在し、かつ lenが存在
                        if (param.bUseCustom == true && param.custom.taps_dec != null && param.custom.len > 0)
                        {
                            // The flat channel index is split by NUMCHDSP_MAX into idx_out
                            // (quotient) and idx_in (remainder); with a value of 8, channel 10
                            // gives idx_out 1 and idx_in 2.
                            int idx_out = idx_ch / WCommon.CommonDef.NUMCHDSP_MAX;
                            int idx_in = idx_ch % WCommon.CommonDef.NUMCHDSP_MAX;

                            DevicePauseStreaming DPS = DevicePauseStreaming.no;
                            // Firmware older than the RESTARTSTREAMING_DSPOPT revision gets the
                            // pause-streaming option with this message; newer firmware gets none.
                            if (device.FWRevision < (WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.RESTARTSTREAMING_DSPOPT)))
                            {
                                DPS = DevicePauseStreaming.yes;
                            }

                            byte[] pPayload = null;
                            int nPayloadSize = 0;
                            int nPayloadVer = 0;
                            MsgFactory.Create_SendFIRCustom(device.FWRevision, device.GetDirectionFromTab(tab), idx_in, param, ref pPayload, ref nPayloadSize, ref nPayloadVer);
                            // The page argument is -1 when idx_out matches the previous message,
                            // so consecutive channels on the same page send the page only once.
                            renmerel.EnqueueMsg(device, opcode,
                                WCommon.PayloadVerMan.Standard, pPayload, nPayloadSize, nPayloadVer,
                                device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                (old_iPg == idx_out) ? (-1) : idx_out, idx_lv, DPS);

                            old_iPg = idx_out;
                        }
                        else
                        {
                            this.state = (int)SendFIRCustom.SendStandardParams;
                            goto case SendFIRCustom.SendStandardParams;
                        }
                    }
                    else
                    {
                        this.state = (int)SendFIRCustom.EndLoop;
                        goto case SendFIRCustom.EndLoop;
                    }
                    break;
                // After the KLV custom message, the same channel moves on to its standard
                // parameters.
                case SendFIRCustom.SendCustomParams_Return:
                    this.state = (int)SendFIRCustom.SendStandardParams;
                    goto case SendFIRCustom.SendStandardParams;
                #endregion
                #region HL
                case SendFIRCustom.SendCustomParams_HL:
                    if (vch[idx_ch] == true)
                    {
                        // customがtrueかつ、taps_decが存在し、かつ lenが存在
                        if (param.bUseCustom == true && param.custom.taps_dec != null && param.custom.len > 0)
                        {
                            int idx_out = idx_ch / WCommon.CommonDef.NUMCHDSP_MAX;
                            int idx_in = idx_ch % WCommon.CommonDef.NUMCHDSP_MAX;

                            // パケット数計算
                            int nLines = (int)Math.Ceiling((double)param.custom.len / (double)param.custom.decf) - 1 + 1;
                            // nLines is ceil(len / decf), since the -1 and +1 cancel, and nPkg is
                            // nLines divided by FIRPKG_LEN and rounded up. For len 100 and decf 3,
                            // nLines is 34; with a FIRPKG_LEN of 16 that gives 2 full packages
                            // plus a remainder, so nPkg is 3.
                            this.nPkg = nLines / WCommon.CommonDef.FIRPKG_LEN;
                            if ((nLines % WCommon.CommonDef.FIRPKG_LEN) > 0) this.nPkg++;

                            byte[] pPayload = null;
                            int nPayloadSize = 0;
                            int nPayloadVer = 0;
                            // The flag before param is true only for the final package (idx_pkg
                            // equal to nPkg - 1); idx_out and idx_pkg are handed to the factory
                            // rather than used as the page argument.
                            MsgFactory.Create_SendFIRCustom_HL(device.FWRevision, device.count_msg, tab == ApplicationTab.percept, device.GetDirectionFromTab(tab), idx_in, idx_out, idx_pkg, (idx_pkg == nPkg - 1) ? (true) : (false), param, ref pPayload, ref nPayloadSize, ref nPayloadVer);
                            renmerel.EnqueueMsg(device, opcode,
                                WCommon.PayloadVerMan.wMsgID, pPayload, nPayloadSize, nPayloadVer,
                                device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                (-1), idx_lv);

                            // The HL message always passes -1 as its page argument, but old_iPg is
                            // still updated here. As a result, the standard message that follows
                            // for the same channel also passes -1.
                            old_iPg = idx_out;
                        }
                        else
                        {
                            this.state = (int)SendFIRCustom.SendStandardParams;
                            goto case SendFIRCustom.SendStandardParams;
                        }
                    }
                    else
                    {
                        this.state = (int)SendFIRCustom.EndLoop;
                        goto case SendFIRCustom.EndLoop;
                    }
                    break;
                case SendFIRCustom.SendCustomParams_HL_Return:
                    // Counts the answered package and loops back to build the next one while any
                    // remain. Otherwise idx_pkg is cleared for the next channel before moving on.
                    idx_pkg++;
                    if (idx_pkg < nPkg)
                    {
                        this.state = (int)SendFIRCustom.SendCustomParams_HL;
                        goto case SendFIRCustom.SendCustomParams_HL;
                    }

                    idx_pkg = 0;
                    GoToNextStep();
                    break;
                #endregion
                case SendFIRCustom.SendStandardParams:
                    idx_pkg = 0;
                    // Skipped for unselected channels and when only custom coefficients were
                    // requested; the step then moves on toward EndLoop without sending.
                    if ((vch[idx_ch] == true) && (bOnlyCustom == false))
                    {
                        int idx_out = idx_ch / WCommon.CommonDef.NUMCHDSP_MAX;
                        int idx_in = idx_ch % WCommon.CommonDef.NUMCHDSP_MAX;

                        // One-hot request mask: only this channel's position within its page is
                        // set.
                        bool[] brequest = new bool[WCommon.CommonDef.NUMCHDSP_MAX];
                        brequest[idx_in] = true;

                        byte[] pPayload = null;
                        int nPayloadSize = 0;
                        int nPayloadVer = 0;
                        MsgFactory.Create_SendFIRFilter(device.Protocol, device.FWRevision, device.GetDirectionFromTab(tab), brequest, WCommon.CommonDef.NUMCHDSP_MAX, param, ref pPayload, ref nPayloadSize, ref nPayloadVer);
                        renmerel.EnqueueMsg(device, opcode,
                            WCommon.PayloadVerMan.Standard, pPayload, nPayloadSize, nPayloadVer,
                            device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                            (old_iPg == idx_out) ? (-1) : (idx_out), idx_lv);

                        old_iPg = idx_out;
                    }
                    else
                    {
                        GoToNextStep();
                    }
                    break;
                case SendFIRCustom.EndLoop:
                    // Advances to the next channel and restarts at SwitchProtocol; after the last
                    // channel the machine moves on to finish instead.
                    idx_ch++;
                    if (idx_ch >= vch.Length)
                    {
                        GoToNextStep();
                        break;
                    }

                    this.state = (int)SendFIRCustom.SwitchProtocol;
                    goto case SendFIRCustom.SwitchProtocol;
                case SendFIRCustom.EndSuccess:
                    End(WCommon.ErrorLog.Success);
                    break;
            }
        }


        /// <summary>
        /// [MSG] 終了処理
        /// </summary>
        /// <param name="err"></param>
        /// <returns></returns>
        public override ErrorLog End(ErrorLog err)
        {
            // Base cleanup runs first. The steps Init set up are then undone: the wait bar is
            // stopped under the same opcode test, and a successful preset copy marks the hardware
            // control data unsaved.
            base.End(err);

            if (retstate.opcode == 0)
                device.waitbar.StopWaitBar();

            if (bCopyRet == true)
                device.extHWctr.bUnsaved = true;

            // The device is marked not unfinalized on every end, whatever err holds.
            device.SetUnfinalized(false);

            // Success is returned regardless of err.
            return WCommon.ErrorLog.Success;
        }
    }
}
