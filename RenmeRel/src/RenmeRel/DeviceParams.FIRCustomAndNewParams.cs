using System;
using System.Linq.Expressions;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Timers;
using System.Xml.Serialization;
using Xamarin.Essentials;
using Xamarin.Forms;

using XF_CoreShared;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FIRFilterDesign = XF_CoreCommon.FIRFilterDesign;
using FWType = XF_CoreCommon.FWType;
using FilterShape = XF_CoreCommon.FilterShape;
using RenmeRel.Messages;
using RenmeRel.DataBlocks;

namespace RenmeRel
{
    /// <summary>
    /// Known deprecation issues so far:
    /// (Deprecation list mainly pertinent to the adapter use case due to opcode changes and payload issues.)
    /// - GetAudioSamplingRate
    /// - GetProcessSamplingRate
    /// - GetMxEnable
    /// - GetDeviceValue
    /// - GetUsageTime
    /// - SendSWLog
    /// as per info listed in Payload_Version.txt
    /// Display/Prompt on Device msgs can be effected as well where opcodes had changed.
    /// - SetDisplayLCDText2
    /// - SetHiddenFunctionPromt
    /// - SetFirmwareUpdatePrompt
    /// </summary>
    public partial class DeviceParams : INotifyPropertyChanged
    {
        // [msg] read from device fir custom taps
        public ErrorLog DevMsg_GetFIRFIlterCustom_Req(ApplicationTab tab, int lv, int ch, int iPkg, uint sm_opcode)
        {
            // DSP and MIC devices get no request, but the call still reports Success so the
            // caller's sequence keeps going.
            if (this.devinfo.Gender == DeviceGender.DSP || this.devinfo.Gender == DeviceGender.MIC)
                return ErrorLog.Success;

            // ch. no. in each device
            int dev_ch = 0;
            int dsp_ch = ch;
            // Before the HWPRESET revision a channel number spans several devices and is split
            // into a device index and a channel inside that DSP. For example, if NUMCHDSP_MAX were
            // 4, ch 6 would give dev_ch 1 and dsp_ch 2.
            if (FWRevision < CommonDef.GetFWRevChange(RevChange.HWPRESET))
            {
                dev_ch = ch / CommonDef.NUMCHDSP_MAX;
                dsp_ch = ch % CommonDef.NUMCHDSP_MAX;
            }

            byte[] msg_req = null;
            int blen = 0;
            int num_cmd = 0;
            // The HL message carries dev_ch in its payload, so the queue gets -1 for it. The older
            // message lacks that field, so dev_ch is handed to the queue instead.
            if (FWRevision >= CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                MsgFactory.Create_GetFIRFIlterCustom_HL(FWRevision, this.count_msg, false,
                    tab == ApplicationTab.firin ? 0 : 1, lv, dsp_ch, dev_ch, iPkg,
                    ref msg_req, ref blen, ref num_cmd);
                // Tap reads use a 10000 ms timeout, twice the 5000 ms used by the single commands
                // below.
                renmerel.EnqueueMsg(this, sm_opcode, PayloadVerMan.wMsgID, msg_req, blen, num_cmd, devinfo.ID,
                    new AsyncModeMan(false, devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.Default, 10000);
            }
            else
            {
                MsgFactory.Create_GetFIRFIlterCustom(FWRevision,
                    tab == ApplicationTab.firin ? 0 : 1, lv, dsp_ch, ref msg_req, ref blen, ref num_cmd);
                renmerel.EnqueueMsg(this, sm_opcode, PayloadVerMan.Standard, msg_req, blen, num_cmd, devinfo.ID,
                    new AsyncModeMan(false, devinfo.async.bMultiPkg, false), dev_ch, -1, DevicePauseStreaming.Default, 10000);
            }

            return ErrorLog.Success;
        }
        // [msg] parse from device fir custom taps
        public ErrorLog DevMsg_GetFIRFIlterCustom_Return(ApplicationTab tab, uint sm_opcode,
            int lv, int ch, byte[] msg, int len, ref int iPkg,
            ref FIRChannelParams param_ext, ref FIRChannelParams param_percept)
        {
            ErrorLog retcode = ErrorLog.Success;
            // The parser uses the device's sample rate, not a locally chosen one.
            int fs = GetSampleRate(FSSRGet.Device);
            FIRChannelParams param_mem = null;
            FIRChannelParams param_percept_mem = null;
            // A non-null param_ext replaces the stored lookup. Both targets then refer to that one
            // object whenever firin and firout both exist.
            if (firin != null)
            {
                if (param_ext == null)
                    param_mem = firin.GetParams(lv, ch) as FIRChannelParams;
                else
                    param_mem = param_ext;
            }
            if (firout != null)
            {
                if (param_ext == null)
                    param_percept_mem = firout.GetParams(lv, ch) as FIRChannelParams;
                else
                    param_percept_mem = param_ext;
            }

            // ch. no. in each device
            int dsp_ch = ch;
            // The channel is split the same way as in the request, but only the in-DSP channel is
            // needed here.
            if (FWRevision < CommonDef.GetFWRevChange(RevChange.HWPRESET))
            {
                dsp_ch = ch % CommonDef.NUMCHDSP_MAX;
            }

            // synchronization processing
            if (FWRevision >= CommonDef.GetFWRevChange(RevChange.HLMSG))
            {
                // iPkg is cleared before parsing. Afterwards a value of 0 or more means more
                // packages follow, and a negative value means the set is complete.
                iPkg = 0;
                retcode = MsgParser.Parse_GetFIRFilterCustom(FWRevision, dsp_ch, fs,
                    msg, len, ref iPkg,
                    ref param_mem, ref param_percept_mem, ref param_percept, renmerel.lang.GetLabel(LabelID.Perception_CustomFIRLoaded));
                // The caller must request the next package with this iPkg before the taps are
                // usable.
                if (iPkg >= 0)
                    return ErrorLog.FIRCustomNeedNextPkg;
            }
            else
            {
                retcode = MsgParser.Parse_GetFIRFilterCustom_deprecated(FWRevision, dsp_ch, fs,
                    msg, len,
                    ref param_mem, ref param_percept_mem, ref param_percept, renmerel.lang.GetLabel(LabelID.Perception_CustomFIRLoaded));
            }
            return retcode;
        }

        // [msg] send sw log datagram if device fw revision allows
        public ErrorLog DevMsg_SendSWLog(int logid, int err, int wParam)
        {
            ErrorLog retcode = ErrorLog.Success;
            if (this.devinfo.Gender == DeviceGender.DSP || this.devinfo.Gender == DeviceGender.MIC)
                return retcode;
            // Firmware older than SWLOGonDEVICE is skipped silently with Success, not an error.
            if (this.FWRevision < CommonDef.GetFWRevChange(RevChange.SWLOGonDEVICE))
                return retcode;

            // create content
            byte[] content = new byte[8];
            // The log content is a fixed 8-byte buffer filled in place.
            Utility.CreateSWLogData_forDSP(logid, err, wParam, content);

            // create protocol
            byte[] msg = null;
            int iPkg = 0;
            int num_cmd = 0;
            MsgFactory.Create_SendSWLog(Protocol, logid, content,
                ref msg, ref iPkg, ref num_cmd);

            // do queue
            renmerel.EnqueueMsg(this, 0, PayloadVerMan.Standard, msg, iPkg, num_cmd, devinfo.ID,
                new AsyncModeMan(devinfo.async.bAllMsg, devinfo.async.bMultiPkg, false),
                -1, -1, DevicePauseStreaming.Default, 5000);
            return retcode;
        }

        // [msg] Async message
        public ErrorLog DevMsg_EnableAsyncComm(bool bEnableAsync, uint sm_opcode = 0)
        {
            ErrorLog retcode = ErrorLog.Success;
            if (this.devinfo.Gender == DeviceGender.DSP || this.devinfo.Gender == DeviceGender.MIC)
                return retcode;

            // No forwards compatibility for this interface (e.g. if we expect the fw >= value
            // of RevChange for this functionality to work)
            // In this specific case, in order to maintain forwards compatibility,
            // subsequent fw versions past 11 will need to comply to maintaining
            // Readback from FU even if the fw ignores these opcodes.
            // (i.e. do not remove Readback capabilities, or if removed, a new command set will
            // be needed with FU Readback ability- for consistency.)
            if (devinfo.fwInfo.version.Revision < CommonDef.GetFWRevChange(RevChange.ASYNCMSG))
                return ErrorLog.Msgnotqueued;
            // Asking for the current state sends nothing. Msgnotqueued lets the caller tell that
            // no reply will come.
            if (devinfo.async.bAllMsg == bEnableAsync)
                return ErrorLog.Msgnotqueued;
            if (renmerel.admin.DisableAsync)
                return ErrorLog.Msgnotqueued;

            // The flag is stored before the message is built, since the factory reads
            // devinfo.async. It stays changed even if the device never confirms.
            devinfo.async.bAllMsg = bEnableAsync;
            byte[] msg = null;
            int iPkg = 0;
            int num_cmd = 0;
            CommonMsgWrapper.MsgFactoryWrap.Create_EnableAsyncComm(Protocol, FWRevision, this.devinfo.async, out msg, ref iPkg, ref num_cmd);
            // The switch message itself is always sent in non-async mode, whatever the current
            // setting.
            renmerel.EnqueueMsg(this, sm_opcode, PayloadVerMan.Standard, msg, iPkg, num_cmd, devinfo.ID, new AsyncModeMan(false, false, false), -1, -1, DevicePauseStreaming.Default, 5000);
            return retcode;
        }

        // [msg] sending freeze display coomand per the boolean
        public ErrorLog DevMsg_SendFreezeDisplay(bool bFreeze, uint sm_opcode = 0)
        {
            if (this.devinfo.Gender == DeviceGender.DSP || this.devinfo.Gender == DeviceGender.MIC)
                return ErrorLog.Success;

            ErrorLog retcode = ErrorLog.Success;
            // Firmware below FREEZEDISPLAY gets no message, and the caller sees Msgnotqueued.
            if (devinfo.fwInfo.version.Revision >= CommonDef.GetFWRevChange(RevChange.FREEZEDISPLAY))
            {
                byte[] msg = null;
                int iPkg = 0;
                int num_cmd = 0;
                MsgFactory.Create_SendFreezeDisplay(Protocol, bFreeze, ref msg, ref iPkg, ref num_cmd);
                renmerel.EnqueueMsg(this, sm_opcode, PayloadVerMan.Standard, msg, iPkg, num_cmd, ID, new AsyncModeMan(this.devinfo.async.bAllMsg, devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.Default, 5000);
            }
            else
                retcode = ErrorLog.Msgnotqueued;    // Indicates an error.
            return retcode;
        }

        // In the 4ch processor initial firware release, some of the pin amp settings
        // in OTP are wrong. This function determines the combination of pin amplifiers on any
        // particular SOLNEREX device and enforces models as intended.
        // In future HW rev and beyond those should be fixed and this can be invalidated.
        public SOLNEREXModel SetSOLNEREXModel()
        {
            // Assign based on the first pin amp perception
            solnerex_model = SOLNEREXModel.Unknown;

            if (devinfo.fwInfo.type == FWType.SOLNEREX_Sub || devinfo.fwInfo.type == FWType.SOLNEREX_Sub_Adv)
            {
                if (devinfo.boardInfo.pin_amplifier[0].IDtype == 25)
                    solnerex_model = SOLNEREXModel.Base;
                else if (devinfo.boardInfo.pin_amplifier[0].IDtype == 22)
                    solnerex_model = SOLNEREXModel.Headphone;
            }
            else if (devinfo.fwInfo.type == FWType.SOLNEREX_Spk || devinfo.fwInfo.type == FWType.SOLNEREX_Spk_Adv)
            {
                // This is not an else-if with the next check, but the two IDtype values differ, so
                // at most one branch assigns.
                if (devinfo.boardInfo.pin_amplifier[0].IDtype == 23)
                {
                    // NOTE: 07 now differentiated in the PCB HW, but for backwards compatibility
                    // still toggles the new and old model type PAs on pin1... So we'll keep
                    // this here for the new and old models in case it becomes relevant.
                    // Check based on the the name
                    if (devinfo.Name.Contains("07"))
                        solnerex_model = SOLNEREXModel.Speaker_07;
                    else
                        solnerex_model = SOLNEREXModel.Speaker;
                }
                if (devinfo.boardInfo.pin_amplifier[0].IDtype == 22)
                {
                    // Check based on the the name
                    if (devinfo.Name.Contains("30"))
                        solnerex_model = SOLNEREXModel.HPSpeaker_30;
                    else
                        solnerex_model = SOLNEREXModel.HPSpeaker;
                }

            }
            else if (devinfo.boardInfo.manufacturer_id == MANID.SOLNEREX && devinfo.fwInfo.type == FWType.Bootloader)
            {
                if (devinfo.boardInfo.pin_amplifier[0].IDtype == 25)
                    solnerex_model = SOLNEREXModel.Base;
                else if (devinfo.boardInfo.pin_amplifier[0].IDtype == 23)
                {
                    // Check based on the the name
                    if (devinfo.Name.Contains("07"))
                        solnerex_model = SOLNEREXModel.Speaker_07;
                    else
                        solnerex_model = SOLNEREXModel.Speaker;
                }
                else if (devinfo.boardInfo.pin_amplifier[0].IDtype == 22 && devinfo.boardInfo.pin_amplifier[1].IDtype == 0)
                    solnerex_model = SOLNEREXModel.Headphone;
                else if (devinfo.boardInfo.pin_amplifier[0].IDtype == 22)
                {
                    // Check based on the the name
                    if (devinfo.Name.Contains("30"))
                        solnerex_model = SOLNEREXModel.HPSpeaker_30;
                    else
                        solnerex_model = SOLNEREXModel.HPSpeaker;
                }
            }
            
            return solnerex_model;
        }
        public string Name
        {
            get
            {
                string name = devinfo.Name;
                // An Unknown model falls back to the raw device name. The result is only right
                // after SetSOLNEREXModel has run.
                switch (solnerex_model)
                {
                    case SOLNEREXModel.Headphone:
                        name = renmerel.lang.GetLabel(LabelID.SOLNEREX_Headphone); break;
                    case SOLNEREXModel.Base:
                        name = renmerel.lang.GetLabel(LabelID.SOLNEREX_Base); break;
                    case SOLNEREXModel.Speaker:
                        name = renmerel.lang.GetLabel(LabelID.SOLNEREX_Speaker); break;
                    case SOLNEREXModel.Speaker_07:
                        name = renmerel.lang.GetLabel(LabelID.SOLNEREX_Speaker07); break;
                    case SOLNEREXModel.HPSpeaker:
                        name = renmerel.lang.GetLabel(LabelID.SOLNEREX_HPSpeaker); break;
                    case SOLNEREXModel.HPSpeaker_30:
                        name = renmerel.lang.GetLabel(LabelID.SOLNEREX_HPSpeaker30); break;
                }
                return name;
            }
        }

        // AEQ added; this function returns the true if new params should be sent to device
        // due to HW fix...
        public bool UpdateNewParams(bool bStandBy_chk)
        {
            bool bDeviceFixed = false;

            // Without valid new params nothing is ever resent.
            if (!new_params.bValid)
                return false;

            // Check HW fix... if different, new params may be in LiveMem, but have not been
            // set via SetUsageInfo to device
            if (new_HWFixValue.HasValue && devinfo.boardInfo.HWFix_Revision != new_HWFixValue)
                bDeviceFixed = true;

            // Flags are cleared first so that only the checks below decide what gets sent.
            new_params.ResetFlag();
            if (bStandBy_chk != devinfo.audio_settings.standby.bEnable)
            {
                devinfo.audio_settings.standby.bEnable = bStandBy_chk;
                new_params.bStandby = bStandBy_chk;
                bDeviceFixed = true;
            }

            // Each _onDevice marker is set as its item is scheduled, so the FIR and standby
            // defaults are sent only once per new_params.
            if (!new_params.bFIR_onDevice)
            {
                new_params.bFIR_onDevice = true;
                new_params.bFIR = true;
                bDeviceFixed = true;
            }

            if (!new_params.bStandbyDefParams_onDevice)
            {
                new_params.bStandbyDefParams = true;
                new_params.bStandbyDefParams_onDevice = true;
                bDeviceFixed = true;
            }

            return bDeviceFixed;
        }
        public FIRChannelParams GetNoDelayFIR(bool bOn)
        {

            int fssr = GetSampleRate(FSSRGet.Device);
            // The filter is built for channel 0 at the device rate.
            FIRChannelParams firNoDelay = new FIRChannelParams(0, fssr);

            if (bOn)
            {
                firNoDelay.bUseCustom = true;
                firNoDelay.custom.original_decf = FIRFilterDec.x1;
                firNoDelay.system.method = FIRFilterDesign.Windowing;
                firNoDelay.custom.file_name = "nodelay";
                firNoDelay.custom.filter_name = "nodelay";
                // Eight taps with only the first set to 1.0 form a unit impulse, which passes
                // audio unchanged with no added delay.
                firNoDelay.custom.len = 8;
                firNoDelay.custom.taps_loaded = new float[firNoDelay.custom.len];
                firNoDelay.custom.taps_loaded[0] = 1.0f;
                Utility.DesignFIRFilter(firNoDelay,fssr);
            }
            else
            {
                firNoDelay.bUseCustom = false;
                firNoDelay.system.method = FIRFilterDesign.Windowing;
                // When off, the filter falls back to a 512-tap all-pass system design.
                firNoDelay.system.shape = FilterShape.AP;
                firNoDelay.system.len = FIRFilterLen.x512;
                Utility.DesignFIRFilter(firNoDelay, fssr);
            }

            return firNoDelay;
        }
    }
}
