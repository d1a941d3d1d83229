/*
 * Loads a packaged firmware file, checks it, decides whether the device may take it, and then runs
 * the update as a resumable state machine. Init reads the file marker, checksum, format version,
 * revision rules, board info block and the micro and DSP image offsets for each of two slots into
 * init_data and custom_data, applies the caller's flag rules, and then starts Process. Process
 * runs one state per call. A state that queues a device message or starts a child state machine
 * returns and names the state to resume at; a state with nothing to send moves on at once. Each
 * image is turned into HEX records by ParseAndSendFirmwareData and queued in ReqSendRecords, with
 * loop_fw stepping through both slots. End reports the result, deletes temporary files and hands
 * control back to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using RenmeRel.Messages;

using XF_DSPComponent;

using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using XF_CoreShared;
using Xamarin.Forms;
using System.Diagnostics;

namespace RenmeRel.DataManager.StateMachine
{
    public class StateMachine_UpdateFirmware : StateMachineManager
    {
        /// <summary>
        /// Holds what Init pulls from the firmware file for the later states. all_data is the file
        /// body after the marker. The four arrays hold one entry per firmware slot, indexes 0 and
        /// 1, giving image lengths and offsets into all_data. The bootloader revision window uses
        /// -1 for "no bound". bChangeBoardInfo says whether new board info must be written. flag
        /// holds the caller's options, which the states read throughout.
        /// </summary>
        public class InitData
        {
            public bool bHasMicro;
            public int bootloaderrev_min;
            public int bootloaderrev_max;
            public bool bChangeBoardInfo;
            public int[] dsp_len;
            public int[] micro_len;
            public int[] dsp_offset;
            public int[] micro_offset;
            public FWType fwtype;
            public byte[] all_data;
            public string filename;
            public UpdateFWFunctionFlagInterface flag;

            /// <summary>
            /// The arrays get two entries here so the Array.Copy calls at the end of Init always
            /// have targets for both slots.
            /// </summary>
            public InitData()
            {
                dsp_len = new int[2];
                micro_len = new int[2];
                dsp_offset = new int[2];
                micro_offset = new int[2];
            }
        }
        /// <summary>
        /// State for the admin-device path. bIsCustomFW and bResetMem come from the admin byte of
        /// the file header. device is the configuration unpacked from the file's trailing block.
        /// bl_rev is the device revision taken when StartSecondaryFW runs. dsp_lv is the live
        /// memory index picked in CustomFW_SyncDevice and reused when saving the preset.
        /// </summary>
        public class CustomData
        {
            public bool bIsCustomFW;
            public bool bResetMem;
            public DeviceParams device;
            public int bl_rev;
            public int dsp_lv;
        }
        /// <summary>
        /// Position in the two-slot send loop. iFW is the slot being sent, 0 or 1. tmp_idxFW is the
        /// index passed with the records: 0 for single-firmware types, iFW+1 for multi-firmware
        /// types. bDSP marks whether the current record list is a DSP or a micro image. bAsync is
        /// passed through to the record queue.
        /// </summary>
        public class LoopFW
        {
            public int iFW;
            public int tmp_idxFW;
            public bool bDSP;
            public bool bAsync;
        }

            

        /// <summary>
        /// Init replaces this with a fresh object on every call, so lengths, offsets and flags from
        /// an earlier run cannot carry over.
        /// </summary>
        private InitData init_data;
        private CustomData custom_data;
        private LoopFW      loop_fw;
        /// <summary>
        /// The state that ReturnSendRecords jumps to once a record list is done. It is SendDSP
        /// after a micro image and MultiFW_EndLoop after a DSP image, so one pair of record states
        /// serves both image kinds.
        /// </summary>
        private int sendrecord_exitstate;
        /// <summary>
        /// Cleared at the start of SendMicro and SendDSP, filled by ParseAndSendFirmwareData, then
        /// handed whole to EnqueueUpdFWRecords. Its Count is the denominator of the progress value.
        /// </summary>
        private List<FWRecordMan> curr_record_list;
        /// <summary>
        /// Set whenever this machine turns the wait bar on, so later states and failure paths know
        /// they must stop it.
        /// </summary>
        private bool bStopWaitBar;

        /// <summary>
        /// Reset to 0 when each image starts and raised on each ReqSendRecords pass while the wait
        /// bar is shown. For example, 50 passes over a 200-record list show 25 percent.
        /// </summary>
        private int count_record;


 
        
        /// <summary>
        /// Creates empty holders so no field is null before Init runs. Init builds a new init_data
        /// again itself.
        /// </summary>
        public StateMachine_UpdateFirmware(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
            {
                init_data = new InitData();
                custom_data = new CustomData();
                loop_fw = new LoopFW();
                sendrecord_exitstate = 0;
                curr_record_list = new List<FWRecordMan>();
                bStopWaitBar = false;
                count_record = 0; 

                t_pre = new double[10000];

            }

        /// <summary>
        /// Update steps in the order they run. The child state machines are handed one of these
        /// values as the state to resume at, so reordering or inserting members changes where they
        /// return. NumState only marks the count.
        /// </summary>
        enum UpdateFirmwareState
        {
            SendLogDev,
            DisableDHCP,
            GoToBootloader,
            GoneInBootloader,
            SetDeviceBoardInfo,
            SetLicence,
            InitMultiFWLoop,
            SendMicro,
            SendDSP,
            ReqSendRecords,
            ReturnSendRecords,
            MultiFW_EndLoop,
            ManualReset,
            StartSecondaryFW,
            StartTargetFW,
            CustomFW_CopyDevice,
            CustomFW_StopStreaming,
            CustomFW_EnableFactoryDef,
            CustomFW_SyncDevice,
            CustomFW_SendGenConf,
            CustomFW_SavePreset,
            CustomFW_DisableFactoryDef,
            CustomFW_ResetMem,
            CustomFW_StartStreaming,
            CustomFW_End,
            AfterMemReset_FirstEntry,
            AfterMemReset_MutePin,
            AfterMemReset_MutePin_Endloop,
            AfterMemReset_FinalizeMute,
            AfterMemReset_ImportDev,
            AfterMemReset_SyncDev,
            AfterMemReset_Finalize,
            AfterMemReset_ResetOPFlag,
            AfterMemReset_RestartStreaming,
            AfterMemReset_End,
            BootloaderMismatch,
            EndSuccess,
            NumState
        }
        private double[] t_pre = new double[10000];
        /// <summary>
        /// Init clears this. AfterMemReset_ImportDev reads it: when true, that step skips loading
        /// and syncing the exported configuration, sets the model and goes straight to renaming.
        /// </summary>
        public bool bUpdate_wChangeFW;

        /// <summary>
        /// Checks the firmware file and either starts the update or returns why not. Success means
        /// the state machine has been started; the final outcome then arrives through End.
        /// Rejections, and skipped updates (which come back as Interruptedbytheuser), return before
        /// any device message is queued, with the wait bar stopped at ExitFct. A null filename
        /// instead resumes the steps that follow a memory reset.
        /// </summary>
        public ErrorLog Init(UpdateFWFunctionFlagInterface flag, string filename, Page hWnd, StateMachineReturnState _state)
        {

            // Stored first because End and the export hand-off both read retstate's opcode, state
            // and device.
            retstate = _state;

            init_data = new InitData();
            bUpdate_wChangeFW = false;
            // The null-filename re-entry parses no file. It keeps only the flag and starts at
            // AfterMemReset_FirstEntry, which ends at once unless autoExportImport asks for a
            // re-import.
            if (filename == null)
            {
                init_data.flag = flag;
                Init(74000);
                device.DisableKeepAlive(true, opcode);
                state = (int)UpdateFirmwareState.AfterMemReset_FirstEntry;
                Process();
                return WCommon.ErrorLog.Success; 
            }

            // In rescue mode with no known revision or type for target 0, the device's own info
            // cannot be compared, so the target info saved for this serial by an earlier attempt
            // is restored first. In every other case the current target info is saved to that file
            // before anything changes, so a later failed update can still be compared against it.
            if (device.IsInRescueMode
                && (device.devinfo.fwInfo.target[0].rev == 0 || device.devinfo.fwInfo.target[0].type == FWType.Unknown))
            {
                RecoveyPrevTmpUpdateFWFile(device);
            }
            else
                CreateTmpUpdateFWFile(device);
            // Starts as Interruptedbytheuser, so any jump to ExitFct that does not set e, such as
            // the extract-only admin case, returns that value.
            ErrorLog e = ErrorLog.Interruptedbytheuser;
            FileStream fs = null;
            try
            {
                // An open failure is swallowed here; fs stays null and is reported as
                // OpenfileHeader just below.
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            }
            catch 
            {
            }

            if (fs == null)
            {
                e = ErrorLog.OpenfileHeader;
            }
            else
            {
                init_data.filename = filename;
                init_data.flag = flag;

                ref_hWnd = hWnd;

                if (init_data.flag.hWaitBar == null) { init_data.flag.hWaitBar = device.waitbar; }
                int idx = 0;
                renmerel.logman.Log(65315, (int)device.SN, 1, filename); // Update Firmware started

                // A non-zero MCU model marks a board with a separate micro. That board gets micro
                // images and the bootloader switch steps, and starts with 4 wait-bar phases
                // instead of 2.
                bool bIsUCCF = (device.devinfo.boardInfo.MCUModel > 0);

                init_data.flag.hWaitBar.IsWaitBar = false;
                init_data.flag.hWaitBar.TotPhase = (bIsUCCF == true)?4:2;
                init_data.flag.hWaitBar.CurrPhase = 1;
                count_record = 0;

                BinaryReader br = new BinaryReader(fs);
                // The file must start with this marker as single-byte characters. BinaryReader's
                // default UTF-8 decoding reads one char per ASCII byte, which leaves the stream
                // just past the marker for the body read.
                int len = "NUCOREOEMSPEAKER_FWFILE".Length;

                if (!br.ReadChars(len).SequenceEqual<char>("NUCOREOEMSPEAKER_FWFILE".ToCharArray()))
                {
                    e = ErrorLog.OpenfileHeader;
                    br.Close();
                    fs.Close();
                }
                else
                {

                    // all_data holds only what follows the marker, so every offset used below is
                    // relative to that point, not to the start of the file.
                    int fileLen = (int)fs.Length;
                    fileLen -= len;
                    byte[] all_data = new byte[fileLen];
                    all_data = br.ReadBytes(fileLen);
                    br.Close();
                    fs.Close();

                    // The checksum is the plain sum of every body byte from index 4 onward,
                    // compared with the int held in the first four bytes. For example, if the
                    // bytes after the first four are 0x10, 0x20 and 0x05, the stored value must be
                    // 53.
                    int addchecksum = 0;
                    for (int i = 4; i < fileLen; ++i)
                        addchecksum += (int)all_data[i];
                    int checksum = BitConverter.ToInt32(all_data, 0);
                    if (addchecksum != checksum)
                        e = ErrorLog.OpenfileChecksum;
                    else
                    {
                        // From here the header holds, in order: the format version, the required
                        // software revision (newer versions only), the admin byte, the lengths for
                        // each slot, the four-part firmware version, the type and revision fields,
                        // the module counts and the bootloader window. idx advances past each
                        // field, so these reads must keep this order.
                        idx += 4;
                        int version = BitConverter.ToInt32(all_data, idx); idx += 4;

                        if (version < RevChange.UPDATEFIRMWARE)
                            e = ErrorLog.OpenfileVersion;
                        else
                        {
                            // From UPDFW_COMPATIBILITYREV on, the file states the lowest
                            // application revision that can read it. Older files use their format
                            // version for the same test. Either way, a file newer than this
                            // application is refused.
                            if (version >= RevChange.UPDFW_COMPATIBILITYREV)
                            {
                                int readswrev = BitConverter.ToInt32(all_data, idx); idx += 4;
                                if (readswrev > renmerel.SWRevision)
                                    e = ErrorLog.OpenfileVersion;
                            }
                            else
                            {
                                if (version > renmerel.SWRevision)
                                    e = ErrorLog.OpenfileVersion;
                            }
                            if (e != ErrorLog.OpenfileVersion)
                            {
                                bool bIsAdminDev = false;
                                bool bMemReset = false;
                                // Bit 0 of the admin byte marks a file that carries an admin
                                // device configuration after the images. Bit 1 asks for a memory
                                // reset, and automatic init forces that on. An admin file also
                                // turns on restore on target and reconnect. The byte is skipped
                                // even when bit 0 is clear.
                                if (version >= RevChange.ADMINMANLEVEL)
                                {
                                    bIsAdminDev = ((int)(all_data[idx] & 0x01) == 1);
                                    if(bIsAdminDev)
                                    {
                                        bMemReset = (int)((all_data[idx] >> 1) & 0x01) == 1;
                                        if (init_data.flag.bFromAutoInit)
                                            bMemReset = true;
                                        init_data.flag.bRestorOnTarget = true;
                                        init_data.flag.bReconnect = true;
                                    }
                                        
                                    idx += 1;
                                }
                                // Without restore on target the secondary-firmware switch never
                                // runs, so its phase is dropped. For example, a micro board
                                // without restore goes from 4 phases to 3.
                                if (init_data.flag.bRestorOnTarget == false && bIsUCCF)
                                    init_data.flag.hWaitBar.TotPhase--;

                                // multifw fix
                                int[] dsp_len = new int[2];
                                int[] micro_len = new int[2];
                                // Each slot stores its micro length before its DSP length. Files
                                // older than MULTIFW hold slot 0 only, so the loop stops after it
                                // and slot 1 stays 0. Each non-empty slot-1 image adds one
                                // wait-bar phase, because it is sent in its own SendMicro or
                                // SendDSP pass.
                                for(int i=0;i<2;++i)
                                {
                                    micro_len[i] = BitConverter.ToInt32(all_data, idx); idx += 4;
                                    dsp_len[i] = BitConverter.ToInt32(all_data, idx); idx += 4;
                                    if (version < RevChange.MULTIFW)
                                        break;
                                    if (i > 0)
                                    {
                                        if (micro_len[i] > 0)
                                            init_data.flag.hWaitBar.TotPhase++;
                                        if (dsp_len[i] > 0)
                                            init_data.flag.hWaitBar.TotPhase++;
                                    }
                                }
                                // Revision, the fourth part, is the value the revision and upgrade
                                // rules below compare against the device.
                                VersType newversion = new VersType();
                                newversion.Major = (uint)BitConverter.ToInt32(all_data, idx); idx += 4;
                                newversion.Minor = (uint)BitConverter.ToInt32(all_data, idx); idx += 4;
                                newversion.Build = (uint)BitConverter.ToInt32(all_data, idx); idx += 4;
                                newversion.Revision = (uint)BitConverter.ToInt32(all_data, idx); idx += 4;

                                bool bDecreaseRev;
                                // Files too old to carry type fields keep type NOS and skip the
                                // comparison block entirely, so bDecreaseRev stays false for them
                                // and both slot types stay Notdef.
                                FWType type = FWType.NOS;
                                FWType[] types_firmware = new FWType[2];
                                int[] nModIN = new int[2];
                                int[] nModOUT = new int[2];
                                for (int i = 0; i < 2; ++i)
                                {
                                    types_firmware[ i ] = FWType.Notdef;
                                    // -1 turns off the module-count comparison for that slot. When
                                    // the device has light modules the default is 0, which is
                                    // compared against the device unless the file supplies its own
                                    // counts.
                                    nModIN[ i ] = (device.NumModInLight <= 0) ? -1 : 0;
                                    nModOUT[ i ] = (device.NumModOutLight <= 0) ? -1 : 0;
                                }
                                bDecreaseRev = false;
                                int tmp_fw_rev = 0;
                                // bDecreaseRev becomes true when the update is not a plain upgrade
                                // of the same firmware: a lower revision, a different type in
                                // either slot, or different module counts on a NOS slot. Later it
                                // drives the reset exit, the upgrade-rule bypass and the warning.
                                if (version >= RevChange.FWREVCOMPATIBILITY)
                                {
                                    type = (FWType)BitConverter.ToInt32(all_data, idx); idx += 4;
                                    tmp_fw_rev = BitConverter.ToInt32(all_data, idx); idx += 4;
                                    if (version >= RevChange.OUTMODULELIGHT)
                                    {
                                        nModIN[ 0 ] = BitConverter.ToInt32(all_data, idx); idx += 4;
                                        nModOUT[ 0 ] = BitConverter.ToInt32(all_data, idx); idx += 4;
                                        nModIN[ 1 ] = BitConverter.ToInt32(all_data, idx); idx += 4;
                                        nModOUT[ 1 ] = BitConverter.ToInt32(all_data, idx); idx += 4;
                                    }


                                    // A combined type is split into two slots, each checked
                                    // against the matching device target. Any other type fills
                                    // slot 0 only and leaves slot 1 Notdef.
                                    if (type == FWType.NOSANC)
                                    {
                                        types_firmware[ 0 ] = FWType.NOS;   //double firmaware
                                        types_firmware[ 1 ] = FWType.ANC;
                                    }
                                    else if (type == FWType.NMAANC)
                                    {
                                        types_firmware[ 0 ] = FWType.NMA;   //double firmaware
                                        types_firmware[ 1 ] = FWType.ANC;
                                    }
                                    else
                                        types_firmware[ 0 ] = type;  //single fw
                                    for (int i = 0; i < 2; ++i)
                                    {
                                        if (types_firmware[ i ] != FWType.Notdef)
                                        {
                                            // Devices without a memory-map revision, and new
                                            // images older than FWDWNGRADECOMP, are compared by
                                            // plain revision. Otherwise the new revision is
                                            // checked against the device's memory-map revision,
                                            // and the file's tmp_fw_rev must not exceed the
                                            // device's running revision. For example, device rev
                                            // 520 with memmap_rev 500 and file values 510 and 505
                                            // passes both tests; a tmp_fw_rev of 530 sets the
                                            // flag.
                                            if (device.devinfo.fwInfo.target[ i ].memmap_rev == 0 
                                                || newversion.Revision < RevChange.FWDWNGRADECOMP.GetFWRevChange())
                                            {
                                                if ((uint)newversion.Revision < device.devinfo.fwInfo.target[ i ].rev)
                                                    bDecreaseRev = true;
                                            }
                                            else
                                            {
                                                if ((uint)newversion.Revision < device.devinfo.fwInfo.target[ i ].memmap_rev)
                                                    bDecreaseRev = true;
                                                if (tmp_fw_rev > (int)device.devinfo.fwInfo.target[ i ].rev)
                                                    bDecreaseRev = true;
                                            }
                                            if (types_firmware[ i ] != device.devinfo.fwInfo.target[ i ].type)
                                                bDecreaseRev = true;
                                        }
                                        else 
                                        {
                                            // An undefined slot in the file matters only when the
                                            // device has a known type there. Notdef then differs
                                            // from that type and sets the flag, as when single
                                            // firmware replaces a dual-slot setup.
                                            if(device.devinfo.fwInfo.target[ i ].type != FWType.Unknown)
                                            { 
                                                if (types_firmware[ i ] != device.devinfo.fwInfo.target[ i ].type)
                                                    bDecreaseRev = true;
                                            }
                                        }
                                        
                                        // Module counts are checked only for slots whose current
                                        // device firmware is NOS.
                                        if (device.devinfo.fwInfo.target[ i ].type == FWType.NOS)
                                        {
                                            if (nModIN[ i ] != -1)
                                            {
                                                if (nModIN[ i ] != device.devinfo.fwInfo.target[ i ].nModIN)
                                                    bDecreaseRev = true;
                                            }
                                            if (nModOUT[ i ] != -1)
                                            {
                                                if (nModOUT[ i ] != device.devinfo.fwInfo.target[ i ].nModOUT)
                                                    bDecreaseRev = true;
                                            }
                                        }
                                        // One reason is enough, so the slot loop stops at the
                                        // first mismatch.
                                        if (bDecreaseRev)
                                            break;
                                    }
                                }
                                // -1 means no limit. Newer files state the window directly. For
                                // older files on the listed core versions it comes from revision
                                // 445: new Revision 450 sets min 445, so the bootloader must be at
                                // least 445, while Revision 440 sets max 445. GoneInBootloader
                                // checks the device against this window.
                                int bootloaderrev_min = -1;
                                int bootloaderrev_max = -1;
                                if (version >= RevChange.UPDFW_COMPATIBILITYREV)
                                {
                                    bootloaderrev_min = BitConverter.ToInt32(all_data, idx); idx += 4;
                                    bootloaderrev_max = BitConverter.ToInt32(all_data, idx); idx += 4;
                                } else
                                {
                                    if (device.devinfo.boardInfo.CoreVer == 0x40 
                                        || device.devinfo.boardInfo.CoreVer == 0x41
                                        || device.devinfo.boardInfo.CoreVer == 0x43
                                        || device.devinfo.boardInfo.CoreVer == 0x46)
                                    {
                                        if (newversion.Revision >= 445)
                                            bootloaderrev_min = 445;
                                        if (newversion.Revision < 445)
                                            bootloaderrev_max = 445;
                                    }
                                }

                                // A caller that forbids changing the firmware type is refused when
                                // slot 0's type would change, unless the manufacturer admin mode
                                // is on.
                                if (init_data.flag.bExit_ifChangeFWType == true && types_firmware[ 0 ] != device.devinfo.fwInfo.target[ 0 ].type)
                                {
                                    if (!renmerel.admin.IsManAdminON)
                                    {
                                        e = WCommon.ErrorLog.UpdatefwNeedchangefw;
                                        goto ExitFct;
                                    }
                                }
                                if (init_data.flag.bExit_ifChangeFWType == true)
                                {
                                    // With a model reference set, sub firmware is refused on the
                                    // first group of models and speaker firmware on the second,
                                    // both reported as a needed firmware change.
                                    if (init_data.flag.model_ref != SOLNEREXModel.NotDef)
                                    {
                                        if (types_firmware[ 0 ] == FWType.SOLNEREX_Sub || types_firmware[ 0 ] == FWType.SOLNEREX_Sub_Adv)
                                        {
                                            if ((init_data.flag.model_ref == SOLNEREXModel.SOLNEREX700) || (init_data.flag.model_ref == SOLNEREXModel.SOLNEREX702)
                                                || (init_data.flag.model_ref == SOLNEREXModel.SOLNEREX704) || (init_data.flag.model_ref == SOLNEREXModel.SOLNEREX706))
                                            {
                                                e = WCommon.ErrorLog.UpdatefwNeedchangefw;
                                                goto ExitFct;
                                            }
                                        }
                                        if (types_firmware[ 0 ] == FWType.SOLNEREX_Spk || types_firmware[ 0 ] == FWType.SOLNEREX_Spk_Adv)
                                        {
                                            if ((init_data.flag.model_ref == SOLNEREXModel.SOLNEREX800) || (init_data.flag.model_ref == SOLNEREXModel.SOLNEREX701))
                                            {
                                                e = WCommon.ErrorLog.UpdatefwNeedchangefw;
                                                goto ExitFct;
                                            }
                                        }
                                    }
                                }
                                // A caller that cannot accept a reset gets UpdatefwNeedreset
                                // whenever bDecreaseRev is set.
                                if (init_data.flag.bExit_ifReset == true && bDecreaseRev == true)
                                {
                                    e = ErrorLog.UpdatefwNeedreset;
                                    goto ExitFct;
                                }
                                // The upgrade rules apply only when nothing forces a reset. Both
                                // compare slot 0 only and are bypassed in rescue mode. For
                                // example, device 500 with new 500 is skipped by both rules; new
                                // 499 is skipped only by OnlyUpgrade. A skip returns
                                // Interruptedbytheuser rather than an error code of its own.
                                if (init_data.flag.bOnlyUpgrade != UpdateFW_UpgradeRuleEnum.AlwaysDO && !bDecreaseRev)
                                {
                                    if (init_data.flag.bOnlyUpgrade == UpdateFW_UpgradeRuleEnum.OnlyUpgrade && !device.IsInRescueMode
                                         && (uint)device.devinfo.fwInfo.target[ 0 ].rev >= newversion.Revision)
                                    {
                                        e = WCommon.ErrorLog.Interruptedbytheuser;
                                        goto ExitFct;
                                    }

                                    if (init_data.flag.bOnlyUpgrade == UpdateFW_UpgradeRuleEnum.Upgrade_wEqualRev && !device.IsInRescueMode
                                         && (uint)device.devinfo.fwInfo.target[ 0 ].rev == newversion.Revision)
                                    {
                                        e = WCommon.ErrorLog.Interruptedbytheuser;
                                        goto ExitFct;
                                    }
                                }
                                // autoExportImport decides how a forced reset is handled. 0 or
                                // below asks the user. 1 hands the same inputs to the export-first
                                // variant of this update and ends this run. Higher values
                                // overwrite without asking. Clearing bShowWarning on the caller's
                                // flag keeps the question from being asked again on that flag
                                // object.
                                if (bDecreaseRev == true && init_data.flag.bShowWarning == true)
                                {
                                    if(init_data.flag.autoExportImport<=0)
                                    {
                                        if(renmerel.ShowMessageBox(ref_hWnd, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxType.Warning, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxButton.OKCancel,
                                            renmerel.lang.GetMsg(MsgID.WarnFW_DecreaseRev))!=XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxResult.OK)
                                        {
                                            e = WCommon.ErrorLog.Interruptedbytheuser;
                                            goto ExitFct;
                                        }
                                    }
                                    else if(init_data.flag.autoExportImport == 1)
                                    {
                                        device.StateMachine_UpdateFirmware_wExport_Init(init_data.flag,
                                         init_data.filename, ref_hWnd, retstate.opcode, retstate.state, retstate.dev);

                                        e = WCommon.ErrorLog.Interruptedbytheuser;
                                        goto ExitFct;
                                    }
                                    else
                                    {
                                        //Overwrite
                                    }

                                    if (flag != null)
                                        flag.bShowWarning = false;
                                }
                                else if(init_data.flag.autoExportImport == 1)
                                    init_data.flag.autoExportImport = 0;

                                if (init_data.flag.bShowWaitBar == true)
                                {
                                    init_data.flag.hWaitBar.IsEnabled = true;
                                    init_data.flag.hWaitBar.IsMarquee = true;
                                    bStopWaitBar = true;
                                }

                                // Older file versions hold fewer software channels: 8 before
                                // _16CHANNEL, 16 before _32CHANNEL, 32 before NUMCHSW_MAX_OPT, and
                                // otherwise the common maximum. VerifyHeader and
                                // CreateNewBoardInfo both use this value.
                                int num_ch_sw_max = CommonDef.NUMCHSW_MAX;
                                if (version < RevChange._16CHANNEL)
                                    num_ch_sw_max = 8;
                                else if (version < RevChange._32CHANNEL)
                                    num_ch_sw_max = 16;
                                else if (version < RevChange.NUMCHSW_MAX_OPT)
                                    num_ch_sw_max = 32;
                                // Header errors map onto the ErrorLog codes that follow
                                // UpdfwHeader by adding the ErrorUpdateFW value, so the order of
                                // the two enums must stay aligned.
                                ErrorUpdateFW r = device.VerifyHeader(version, num_ch_sw_max, all_data, idx);
                                if (r != ErrorUpdateFW.NoError)
                                {
                                    e = (ErrorLog)((int)(ErrorLog.UpdfwHeader) + (int)r);
                                    flag.bShowWarning = true;
                                }
                                else
                                {
                                    // The board info block sits at a fixed body offset whose size
                                    // depends on the file version: 304 and 500 bytes before
                                    // _16CHANNEL, 604 and 1000 before AMPLI_PINAUX, and 4100 and
                                    // 4096 otherwise. It must lie inside the body, and it goes
                                    // through ForwardBytes and ForwardBits in all_data before it
                                    // is parsed.
                                    idx = 4100;
                                    if (version < RevChange._16CHANNEL)
                                        idx = 304;
                                    else if (version < RevChange.AMPLI_PINAUX)
                                        idx = 604;
                                    int board_info_len = 4096;
                                    if (version < RevChange._16CHANNEL)
                                        board_info_len = 500;
                                    else if (version < RevChange.AMPLI_PINAUX)
                                        board_info_len = 1000;

                                    if (idx + board_info_len > fileLen)
                                    {
                                        e = ErrorLog.OpenfileHeader;
                                        goto ExitFct;
                                    }

                                    Utility.ForwardBytes(ref all_data, idx, board_info_len);
                                    Utility.ForwardBits(ref all_data, idx, board_info_len);

                                    BoardInfo newBoardInfo = new BoardInfo();
                                    // These 13 values keep the 0xAAAA fill unless the current
                                    // board-info layout supplies them.
                                    ushort[] SOLNEREX_extra_params = new ushort[13];
                                    for (int i = 0; i < 13; ++i)
                                        SOLNEREX_extra_params[i] = (ushort)0xAAAA;

                                    // LoadBoardInfoOldData handles the older layouts. When it
                                    // declines, the current layout is parsed and, from LICENCE on,
                                    // the extra values are read from the last 26 bytes of the
                                    // block. For example, with idx 4100 and length 4096, value i
                                    // sits at 8170 + 2i, up to 8194.
                                    if (!device.LoadBoardInfoOldData((uint)version, ref newBoardInfo, all_data, idx))
                                    {
                                        newBoardInfo.FromBytes((uint)version, all_data, idx);
                                        if (version >= RevChange.LICENCE)
                                        {
                                            for (int i = 0; i < SOLNEREX_extra_params.Length; ++i)
                                            {
                                                int idx_solnerex = idx + board_info_len - (2 * SOLNEREX_extra_params.Length) + (2 * i);
                                                SOLNEREX_extra_params[i] = BitConverter.ToUInt16(all_data, idx_solnerex);
                                            }
                                        }
                                    }
                                    // DeviceInfo asks the server for the hardware fix revision by
                                    // serial. A reply that does not parse as an integer gives -1.
                                    // The reply replaces the file's value only when it differs
                                    // from the device's current value. CurrentState copies the
                                    // device's own value instead.
                                    if(flag.CheckHWFix==UpdateFW_CheckHWFixEnum.DeviceInfo)
                                    {
                                        if(renmerel.CheckServerConnection(DatabaseEnum.DeviceInfo, ref_hWnd))
                                        {
                                            string sn_str = string.Empty;
                                            byte[] empty = null;
                                            Utility.CreateSNString(device.SN, ref sn_str);
                                            string server_reply = string.Empty;
                                            object[] param_server = { sn_str };
                                            renmerel.PostServer(ref_hWnd, true, ServerMsgType.GetHWFix, param_server, ref server_reply, ref empty);
                                            int new_val = -1;
                                            try
                                            {
                                                new_val = Convert.ToInt32(server_reply);
                                            }
                                            catch
                                            { }
                                            if (new_val != device.devinfo.boardInfo.HWFix_Revision)
                                                newBoardInfo.HWFix_Revision = new_val;
                                        }
                                        else
                                            renmerel.ShowMessageBox(ref_hWnd, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxType.Warning, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxButton.OK,
                                                renmerel.lang.GetMsg(MsgID.NoDBFound_SIM));
                                    }
                                    else if(flag.CheckHWFix == UpdateFW_CheckHWFixEnum.CurrentState)
                                        newBoardInfo.HWFix_Revision = device.devinfo.boardInfo.HWFix_Revision;

                                    bool bChangeBoardInfo = false;
                                    // The result decides whether SetDeviceBoardInfo and SetLicence
                                    // write anything to the device.
                                    bChangeBoardInfo = device.CreateNewBoardInfo(num_ch_sw_max, newBoardInfo, SOLNEREX_extra_params);

                                    idx += board_info_len;

                                    int[] dsp_offset = new int[2];
                                    int[] micro_offset = new int[2];

                                    // The images follow the board info in this order: slot 0 DSP,
                                    // slot 0 micro, slot 1 DSP, slot 1 micro, even though the
                                    // header lists each micro length first. Each step is
                                    // bounds-checked in long so that huge lengths cannot wrap. For
                                    // example, file_idx 8196 with DSP 1000 and micro 200 gives
                                    // offsets 8196 and 9196, and slot 1 starts at 9396.
                                    int file_idx = idx;
                                    for (int i = 0; i < 2; ++i)
                                    {
                                        if (dsp_len[ i ] < 0 || micro_len[ i ] < 0
                                            || (long)file_idx + dsp_len[ i ] + micro_len[ i ] > fileLen)
                                        {
                                            e = ErrorLog.OpenfileHeader;
                                            goto ExitFct;
                                        }
                                        dsp_offset[ i ] = file_idx;
                                        file_idx += dsp_len[ i ];
                                        micro_offset[ i ] = file_idx;
                                        file_idx += micro_len[ i ];
                                    }

                                    // The admin configuration is everything after the last micro
                                    // image. It is written with a NUCOREDEVICE header to a temp
                                    // file so LoadDeviceFromFile can read it, and the file is
                                    // deleted afterwards. A failed load drops the admin path. On
                                    // success the device takes the model name and the aux and
                                    // amplifier pin settings, its manual-level lock is copied from
                                    // the file's password-level lock, and its password-level lock
                                    // is reset.
                                    if (bIsAdminDev)
                                    {
                                        string fpath_tmp_admindev = Path.Combine(Path.GetTempPath(), "adev.dat");
                                        int offset_admindev_start = micro_offset[ 1 ] + micro_len[ 1 ];
                                        try
                                        {
                                            FileStream fp = new FileStream(fpath_tmp_admindev, FileMode.Create, FileAccess.Write);
                                            BinaryWriter bw = new BinaryWriter(fp);
                                            char[] header_admindev = new char[2 * ("NUCOREDEVICE".Length)];
                                            Utility.String2TCHAR("NUCOREDEVICE", ("NUCOREDEVICE".Length), ref header_admindev);
                                            bw.Write(header_admindev);
                                            bw.Write(all_data, offset_admindev_start, fileLen - offset_admindev_start);
                                            bw.Close();
                                            fp.Close();
                                        }
                                        catch (Exception exc)
                                        {
                                            renmerel.logman.OutDebugString(exc.Message);
                                        }

                                        // Extract-only callers stop here, leaving the temp file in
                                        // place, and get Interruptedbytheuser back.
                                        if (flag.bOnlyExtractAdminDev == true)
                                            goto ExitFct;

                                        custom_data.device = new DeviceParams(renmerel, DeviceGender.FW);
                                        if (renmerel.LoadDeviceFromFile(fpath_tmp_admindev, -1, custom_data.device, null, null, 0, true) != ErrorLog.Success)
                                            bIsAdminDev = false;
                                        try
                                        {
                                            if (File.Exists(fpath_tmp_admindev))
                                                File.Delete(fpath_tmp_admindev);
                                        }
                                        catch (Exception exc)
                                        {
                                            renmerel.logman.OutDebugString(exc.Message);
                                        }

                                        if (bIsAdminDev)
                                        {
                                        device.devinfo.boardInfo.model_name = custom_data.device.devinfo.boardInfo.model_name;
                                        for (int i = 0; i < device.devinfo.boardInfo.pin_aux_ad.Length; ++i)
                                            device.devinfo.boardInfo.pin_aux_ad[ i ].Copy(custom_data.device.devinfo.boardInfo.pin_aux_ad[ i ]);
                                        for (int i = 0; i < device.devinfo.boardInfo.pin_aux_in.Length; ++i)
                                            device.devinfo.boardInfo.pin_aux_in[ i ].Copy(custom_data.device.devinfo.boardInfo.pin_aux_in[ i ]);
                                        for (int i = 0; i < device.devinfo.boardInfo.pin_aux_out.Length; ++i)
                                            device.devinfo.boardInfo.pin_aux_out[ i ].Copy(custom_data.device.devinfo.boardInfo.pin_aux_out[ i ]);
                                        for (int i = 0; i < device.devinfo.boardInfo.pin_amplifier.Length; ++i)
                                            device.devinfo.boardInfo.pin_amplifier[ i ].Copy(custom_data.device.devinfo.boardInfo.pin_amplifier[ i ]);
                                        device.devinfo.security.lock_functions_manlvl.CopyFrom(custom_data.device.devinfo.security.lock_functions_pswdlvl);
                                        device.devinfo.security.lock_functions_pswdlvl = new LockStruct();
                                        }

                                    }

                                    custom_data.bIsCustomFW = bIsAdminDev;
                                    custom_data.bResetMem = bMemReset;

                                    // Parsed values are stored only after every check has passed.
                                    // Until then, an aborted Init leaves init_data holding just
                                    // the filename and flag.
                                    Init(74000);
                                    init_data.bHasMicro     = bIsUCCF;
                                    init_data.bootloaderrev_min = bootloaderrev_min;
                                    init_data.bootloaderrev_max = bootloaderrev_max;
                                    init_data.bChangeBoardInfo = bChangeBoardInfo;
                                    init_data.fwtype        = type;
                                    Array.Copy(dsp_len,init_data.dsp_len,2);
                                    Array.Copy(micro_len, init_data.micro_len, 2);

                                    Array.Copy(dsp_offset,init_data.dsp_offset,2);
                                    Array.Copy(micro_offset, init_data.micro_offset, 2);

                                    init_data.all_data      = all_data;
                                    if (init_data.flag.man_info != null)
                                        init_data.flag.man_info.Status = OpManagerState.Running;
                                    // The device joins the app's update list and keep-alive is
                                    // turned off for this opcode before the first state runs. End
                                    // turns keep-alive back on only for a top-level run.
                                    renmerel.updfw_list.Add(device);
                                    device.DisableKeepAlive(true, opcode);
                                    Process();
                                    e = ErrorLog.Success;
                                }
                            }
                        }
                    }
                }
            }
// Every failed or skipped path stops the wait bar, whether it came from the validation branches or
// from a jump.
ExitFct:
            if (e != WCommon.ErrorLog.Success)
            {
                if (init_data.flag != null)
                    init_data.flag.hWaitBar.StopWaitBar();
            }
            return e;
        }



        /// <summary>
        /// Runs the action of the current state. Each case does one of these: queues a device
        /// message and waits, starts a child state machine with the state to resume at, jumps by
        /// setting state and calling Process again, calls GoToNextStep, or calls End. rcvd and len
        /// are not read here.
        /// </summary>
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            renmerel.logman.OutDebugString("UpdateFirmware Enter state " + ((UpdateFirmwareState)state).ToString());
            switch ((UpdateFirmwareState)state)
            {
                case UpdateFirmwareState.SendLogDev: // Send PC's state to device
                    // Only real devices running application firmware new enough to keep a software
                    // log are told about the operation. The payload carries the parent's opcode
                    // when another machine started this one, and this machine's own opcode
                    // otherwise.
                    if (device.IsReal == true && device.FWType != FWType.Bootloader && device.FWRevision >= (uint)RevChange.SWLOGonDEVICE.GetFWRevChange())
                    {
                        byte[] payload = new byte[8];
                        Utility.CreateSWLogData_forDSP(32850, 0,
                            (int)(retstate.opcode == 0 ? opcode : retstate.opcode),
                            payload);

                        byte[] tmp = null;
                        int txlen = 0, txdev_len = 0;
                        MsgFactory.Create_SendSWLog(device.Protocol, 32850, payload, ref tmp, ref txlen, ref txdev_len);
                        renmerel.EnqueueMsg(device, opcode,
                                     WCommon.PayloadVerMan.Standard, tmp, txlen, txdev_len,
                                     device.ID,
                                        new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.NoStop, 5000);
                    }
                    else
                        GoToNextStep();
                    break;

                case UpdateFirmwareState.DisableDHCP:
                    bool bAddrFormatWarning = false;
                    bool bAddrFwdError = false;
                    bool bChange_Address = true;
                    // On DHCP devices a request carrying the current address is sent, and the
                    // state waits for its reply. If the device does not use DHCP, or the request
                    // fails, the step is passed at once.
                    if (device.devinfo.comm_info.bUseDHCP == true)
                    {
                        if (device.DevMsg_SendNewAddress_Req(device.devinfo.comm_info.Address, false,
                            ref bAddrFormatWarning, ref bAddrFwdError, opcode) == ErrorLog.Success)
                            bChange_Address = false;
                    }
                    if (bChange_Address == true)
                        GoToNextStep();
                    break;

                case UpdateFirmwareState.GoToBootloader:
                    // Boards without a micro skip the bootloader, board info and licence states
                    // and go straight to the image loop. With a micro and restore on target, a
                    // child switch machine runs and resumes at GoneInBootloader; a failed start
                    // ends the update with its error.
                    if (init_data.bHasMicro == true)
                    {
                        if (init_data.flag.bRestorOnTarget == true)
                        {
                            ErrorLog ret = device.StateMachine_SwitchFirmware_Init(FWSwitch.ContinueAPP, ref_hWnd,
                                true, true, false, true, false, opcode, (int)UpdateFirmwareState.GoneInBootloader);
                            if (ret != ErrorLog.Success)
                            {
                                End(ret);
                                break;
                            }
                        }
                        else
                            GoToNextStep();
                    }
                    else
                    {
                        state = (int)UpdateFirmwareState.InitMultiFWLoop;
                        Process();
                    }
                    break;
                case UpdateFirmwareState.GoneInBootloader:
                    // bSkipUpdate stays true only while the device revision lies inside the
                    // window, and true lets the update continue. For example, with min 445 a
                    // device at 430 falls outside; with restore on target it is forced back to
                    // application firmware first, and both routes reach BootloaderMismatch.
                    bool bSkipUpdate = true;
                    if (init_data.bootloaderrev_min >= 0 && device.FWRevision < init_data.bootloaderrev_min)
                        bSkipUpdate = false;
                    if (bSkipUpdate && init_data.bootloaderrev_max >= 0 && device.FWRevision > init_data.bootloaderrev_max)
                        bSkipUpdate = false;
                    if (bSkipUpdate == false)
                    {
                        if (init_data.flag.bRestorOnTarget == true)
                        {
                            device.StateMachine_SwitchFirmware_Init(FWSwitch.ForceAPP, ref_hWnd,
                            true, true, false, true, false, opcode, (int)UpdateFirmwareState.BootloaderMismatch);
                                    if (bStopWaitBar)
                                {
                                    init_data.flag.hWaitBar.StopWaitBar();
                                }
                        }
                        else
                        {
                            state = (int)UpdateFirmwareState.BootloaderMismatch;
                            Process();
                        }
                    }
                    else
                        GoToNextStep();

                    break;

                case UpdateFirmwareState.SetDeviceBoardInfo:
                    // Board info is written when it changed or when an admin configuration came
                    // with the file; the child machine resumes at SetLicence.
                    if(init_data.bChangeBoardInfo == true || custom_data.bIsCustomFW == true)
                    device.StateMachine_SetBoardInfo_Init(SetBoardInfoEnum.BoardInfoOnly,
                                init_data.bChangeBoardInfo,
                                false, false, null, null, opcode, (int)UpdateFirmwareState.SetLicence);
                    else
                        GoToNextStep();
                    break;

                case UpdateFirmwareState.SetLicence:
                    // Sent only when board info changed and the firmware supports licences. The
                    // message carries 12 entries of the licence array starting at index 1.
                    if (init_data.bChangeBoardInfo == true && device.FWRevision >= (uint)RevChange.LICENCE.GetFWRevChange())
                    {
                        byte[] tmp = null;
                        int txlen = 0, txdev_len = 0;
                        ulong[] cpy_arr = new ulong[12];

                        Array.Copy(device.devinfo.lic_array,1, cpy_arr,0, 12);
                        MsgFactory.Create_SendLicenceArray(device.Protocol, device.SN, cpy_arr, 12,
                            ref tmp, ref txlen, ref txdev_len);
                        renmerel.EnqueueMsg(device, opcode, PayloadVerMan.Standard, tmp, txlen, txdev_len, device.ID,
                                                                new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.NoStop, 5000);
                    }
                    else
                        GoToNextStep();
                    break;
                //multifw fix
                case UpdateFirmwareState.InitMultiFWLoop:
                    // Stops the marquee started in Init. A fresh LoopFW restarts the slot loop at
                    // iFW 0.
                    if (bStopWaitBar)
                        init_data.flag.hWaitBar.StopWaitBar();
                    loop_fw = new LoopFW();
                    GoToNextStep();
                    break;
                case UpdateFirmwareState.SendMicro:
                    // Single-firmware types send their records with index 0. Multi-firmware types
                    // number the slots from 1.
                    loop_fw.tmp_idxFW = 0;
                    if ((int)init_data.fwtype >= (int)FWType.MultiFW)
                        loop_fw.tmp_idxFW = loop_fw.iFW+1;
                    curr_record_list.Clear();
                    loop_fw.bAsync = true;
                    // A micro image is sent only on micro boards and only when this slot has one.
                    // Its records go through ReqSendRecords with SendDSP as the exit state. A
                    // parse failure ends the whole update with that error.
                    if (init_data.bHasMicro == true && init_data.micro_len[loop_fw.iFW] > 0)
                    {
                        loop_fw.bDSP = false;
                        //** Sends Micro
                        count_record = 0;
                        init_data.flag.hWaitBar.CurrPhase++;
                        if (init_data.flag.bShowWaitBar == true)
                        {
                            init_data.flag.hWaitBar.IsWaitBar = false;
                            init_data.flag.hWaitBar.IsMarquee = false;
                            init_data.flag.hWaitBar.IsEnabled = true;
                            bStopWaitBar = true;
                        }
                        ErrorLog ret = ParseAndSendFirmwareData(init_data.all_data, init_data.micro_offset[loop_fw.iFW], init_data.micro_len[loop_fw.iFW], device, false, loop_fw.tmp_idxFW, ref curr_record_list);
                        if(ret != ErrorLog.Success)
                        {
                            End(ret);
                            break;
                        }
                        sendrecord_exitstate = (int)UpdateFirmwareState.SendDSP;
                        state = (int)UpdateFirmwareState.ReqSendRecords;
                        Process();
                    }
                    else
                    {
                        state = (int)UpdateFirmwareState.SendDSP;
                        Process();
                    }
                    break;

                case UpdateFirmwareState.SendDSP:
                    curr_record_list.Clear();
                    // A DSP image is sent when this slot has one; otherwise the slot goes straight
                    // to MultiFW_EndLoop.
                    if (init_data.dsp_len[loop_fw.iFW] > 0)
                    {
                        loop_fw.bDSP = true;
                        //** Sends DSP
                        count_record = 0;
                        init_data.flag.hWaitBar.CurrPhase++;
                        if (init_data.flag.bShowWaitBar == true)
                        {
                            init_data.flag.hWaitBar.IsWaitBar = false;
                            init_data.flag.hWaitBar.IsMarquee = false;
                            init_data.flag.hWaitBar.IsEnabled = true;
                            bStopWaitBar = true;
                        }
                        ErrorLog ret = ParseAndSendFirmwareData(init_data.all_data, init_data.dsp_offset[loop_fw.iFW], init_data.dsp_len[loop_fw.iFW], device, true, loop_fw.tmp_idxFW, ref curr_record_list);
                        if (ret != ErrorLog.Success)
                        {
                            End(ret);
                            break;
                        }
                        sendrecord_exitstate = (int)UpdateFirmwareState.MultiFW_EndLoop;
                        state = (int)UpdateFirmwareState.ReqSendRecords;
                    }
                    else
                        state = (int)UpdateFirmwareState.MultiFW_EndLoop;
                    Process();
                    break;
                case UpdateFirmwareState.ReqSendRecords:
                    // Hands the whole record list to the app's queue and waits. Progress is
                    // count_record divided by the list's Count, times 100, where count_record
                    // counts the passes through this state for the current image.
                    renmerel.EnqueueUpdFWRecords(device, opcode, device.ID, loop_fw.bDSP, loop_fw.tmp_idxFW, loop_fw.bAsync, curr_record_list);
                    if (init_data.flag.bShowWaitBar == true)
                    {
                        init_data.flag.hWaitBar.Value = ((double)count_record / (double)curr_record_list.Count) * 100.0f;
                        count_record++;
                    }
                    break;
                case UpdateFirmwareState.ReturnSendRecords:
                    // Resumes wherever the image step asked for: the DSP step after a micro image,
                    // the loop end after a DSP image.
                    state = sendrecord_exitstate;
                    Process();
                    break;
                case UpdateFirmwareState.MultiFW_EndLoop:
                    // Both slots are always visited. A slot with zero lengths passes straight
                    // through SendMicro and SendDSP.
                    loop_fw.iFW++;
                    if(loop_fw.iFW<2)
                    {
                        state = (int)UpdateFirmwareState.SendMicro;
                        Process();
                    }
                    else
                    GoToNextStep();
                    break;

                case UpdateFirmwareState.ManualReset:
                    // With bManualReset, a factory-default reset runs as a child machine that
                    // resumes at StartSecondaryFW, and the wait bar is stopped right after it
                    // starts.
                    if (init_data.flag.bManualReset)
                    {
                        init_data.flag.hWaitBar.CurrPhase++;
                        if (init_data.flag.bShowWaitBar == true)
                        {
                            init_data.flag.hWaitBar.StartWaitBar();
                            bStopWaitBar = true;
                        }
                        device.StateMachine_FactoryDef_Init(false, false, -1, ref_hWnd,
                                opcode, (int)UpdateFirmwareState.StartSecondaryFW);
                        if (bStopWaitBar)
                        {
                            init_data.flag.hWaitBar.StopWaitBar();
                        }
                    }
                    else
                        GoToNextStep();
                        break;

                case UpdateFirmwareState.StartSecondaryFW:
                    // The revision recorded here is compared with MULTIFW in
                    // CustomFW_StartStreaming. Only micro boards with restore on target and no
                    // manual reset switch firmware further; all others end successfully here and
                    // skip the admin-device states.
                    custom_data.bl_rev = (int)device.FWRevision;
                    if (init_data.bHasMicro == true && init_data.flag.bManualReset == false && init_data.flag.bRestorOnTarget == true)
                    {
                        init_data.flag.hWaitBar.CurrPhase++;
                        if (init_data.flag.bShowWaitBar == true)
                        {
                            init_data.flag.hWaitBar.IsMarquee = true;
                            init_data.flag.hWaitBar.IsEnabled = true;
                            bStopWaitBar = true;
                        }
                        // A second micro image means the device is switched to application
                        // firmware before StartTargetFW; without one, StartTargetFW runs directly.
                        if (init_data.micro_len[1] > 0)
                            device.StateMachine_SwitchFirmware_Init(FWSwitch.AMPLIADC_to_APP, ref_hWnd,
                            true, init_data.flag.bReconnect, true, true, false, opcode, (int)UpdateFirmwareState.StartTargetFW);
                        else
                            GoToNextStep();
                                
                    }
                    else
                    {
                        state = (int)UpdateFirmwareState.EndSuccess;
                        Process();
                    }
                    break;

                case UpdateFirmwareState.StartTargetFW:
                    // The target switch goes to DSP firmware when a second micro image exists and
                    // to bootloader otherwise. The two boolean arguments flip with the admin path,
                    // and the child resumes at CustomFW_CopyDevice.
                    FWSwitch switchFW = FWSwitch.AMPLIADC_to_BOOTL;
                    if (init_data.micro_len[1] > 0)
                        switchFW = FWSwitch.AMPLIADC_to_DSP;
                    device.StateMachine_SwitchFirmware_Init(switchFW, ref_hWnd,
                    true, init_data.flag.bReconnect, 
                    custom_data.bIsCustomFW, !custom_data.bIsCustomFW, false, opcode, (int)UpdateFirmwareState.CustomFW_CopyDevice);
                    break;

                case UpdateFirmwareState.CustomFW_CopyDevice:
                    // Only admin files run the custom states. The device must support a
                    // factory-default preset, or the update ends with FactorypresetNotpresent.
                    // Non-admin updates jump to CustomFW_End.
                    if (custom_data.bIsCustomFW == true)
                    {
                        if (device.devinfo.fwInfo.bFactoryDefaultPreset == true)
                        {
                            renmerel.CopyDevice(custom_data.device, device, renmerel.CurrLiveMem, false, false, false);
                            GoToNextStep();
                        }
                        else
                            End(ErrorLog.FactorypresetNotpresent);
                    }
                    else
                    {
                        state = (int)UpdateFirmwareState.CustomFW_End;
                        Process();
                    }

                    break;

                // Streaming stops before the configuration is changed; the state waits for the
                // reply.
                case UpdateFirmwareState.CustomFW_StopStreaming:
                    device.DevMsg_StopStreaming(opcode);
                    break;

                // Turns on custom device configuration mode. CustomFW_DisableFactoryDef turns it
                // off again once the preset has been saved.
                case UpdateFirmwareState.CustomFW_EnableFactoryDef:
                    {
                        byte[] tmp = null;
                        int txlen = 0, txdev_len = 0;
                        MsgFactory.Create_SendEnableCustomDeviceConf(device.Protocol, true,
                            ref tmp, ref txlen, ref txdev_len);
                        renmerel.EnqueueMsg(device, opcode,
                                     WCommon.PayloadVerMan.Standard, tmp, txlen, txdev_len,
                                     device.ID,
                                        new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                        dev_pauseStreaming: DevicePauseStreaming.NoStop);
                    }
                    break;

                case UpdateFirmwareState.CustomFW_SyncDevice:
                    // The sync targets the device's live memory when it has a live-data preset,
                    // and the app's current live memory otherwise. The preset save reuses the same
                    // value.
                    custom_data.dsp_lv = renmerel.CurrLiveMem;
                    if (device.devinfo.fwInfo.bLiveDataPreset == true)
                        custom_data.dsp_lv = device.NumLiveMem;
                    device.StateMachine_SyncPCDev_Init(SyncDevPCMode.Manual, renmerel.CurrLiveMem, custom_data.dsp_lv,
                        -1, -1, null, false, opcode, (int)UpdateFirmwareState.CustomFW_SavePreset);
                    break;
                case UpdateFirmwareState.CustomFW_SavePreset:
                    // Saves the synced configuration into the preset slot numbered num_preset.
                    device.StateMachine_SavePreset_Init(custom_data.dsp_lv, device.devinfo.fwInfo.num_preset, null,
                        null, opcode, (int)UpdateFirmwareState.CustomFW_DisableFactoryDef);
                    break;

                case UpdateFirmwareState.CustomFW_DisableFactoryDef:
                    {
                        byte[] tmp = null;
                        int txlen = 0, txdev_len = 0;
                        MsgFactory.Create_SendEnableCustomDeviceConf(device.Protocol, false,
                            ref tmp, ref txlen, ref txdev_len);
                        renmerel.EnqueueMsg(device, opcode,
                                     WCommon.PayloadVerMan.Standard, tmp, txlen, txdev_len,
                                     device.ID,
                                        new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                                        dev_pauseStreaming:DevicePauseStreaming.NoStop);
                    }
                    break;

                case UpdateFirmwareState.CustomFW_ResetMem:
                    {
                        // With a memory reset requested, a factory-default reset runs. Otherwise
                        // the same target switch as StartTargetFW is repeated. Both resume at
                        // CustomFW_StartStreaming.
                        if (custom_data.bResetMem == true)
                        {
                            device.StateMachine_FactoryDef_Init(false, false, -1, ref_hWnd,
                            opcode, (int)UpdateFirmwareState.CustomFW_StartStreaming);
                        }
                        else
                        {
                            switchFW = FWSwitch.AMPLIADC_to_BOOTL;
                            if (init_data.micro_len[1] > 0)
                                switchFW = FWSwitch.AMPLIADC_to_DSP;
                            device.StateMachine_SwitchFirmware_Init(switchFW, ref_hWnd,
                            true, init_data.flag.bReconnect, 
                                custom_data.bIsCustomFW, true, false, opcode, (int)UpdateFirmwareState.CustomFW_StartStreaming);
                        }
                    }
                    break;

                case UpdateFirmwareState.CustomFW_StartStreaming:
                    // Streaming is restarted here only for bootloader revisions below MULTIFW with
                    // no memory reset. In every other case the update ends successfully.
                    if (custom_data.bl_rev < (int)RevChange.MULTIFW.GetFWRevChange() && custom_data.bResetMem == false)
                        device.DevMsg_StartStreaming(opcode);
                    else
                    {
                        state = (int)UpdateFirmwareState.EndSuccess;
                        Process();
                    }
                    break;

                case UpdateFirmwareState.CustomFW_End:           
                    // Non-admin updates arrive here from CustomFW_CopyDevice and carry on into the
                    // after-reset states.
                    GoToNextStep();
                    break;

                case UpdateFirmwareState.AfterMemReset_FirstEntry:
                    // idx_pg counts output pins for the muting loop.
                    idx_pg = 0;
                    if (init_data.flag.autoExportImport == 0)
                    {
                        state = (int)UpdateFirmwareState.AfterMemReset_End;
                        Process();
                    }
                    else
                        GoToNextStep();
                    break;
                case UpdateFirmwareState.AfterMemReset_MutePin:
                    // Output pins are muted in groups, with idx_pg/8 selecting the group. Firmware
                    // too old for all-pin muting skips to ImportDev. For example, if
                    // NUMCHDSP_MAX_HL were 8 and NumPinOut 20, idx_pg would take 0, 8 and 16 and
                    // send groups 0, 1 and 2.
                    if (device.FWRevision >= (uint)RevChange.MUTEALLPIN.GetFWRevChange())
                    {
                        byte[] tmp = null;
                        int txlen = 0, txdev_len = 0;
                        PayloadVer payload_version = WCommon.PayloadVerMan.Standard;
                        MsgFactory.Create_SendAllPinMute(device.Protocol, device.FWRevision, device.count_msg,
                            idx_pg/8, 1, true,
                            ref tmp, ref txlen, ref txdev_len, ref payload_version);
                        renmerel.EnqueueMsg(device, opcode, payload_version,
                                 tmp, txlen, txdev_len,
                                 device.ID,
                                 new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.NoStop, 5000);
                    }
                    else
                    {
                        state = (int)UpdateFirmwareState.AfterMemReset_ImportDev; 
                        Process();
                    }
                    break;
                case UpdateFirmwareState.AfterMemReset_MutePin_Endloop:
                    idx_pg += CommonDef.NUMCHDSP_MAX_HL;
                    if(idx_pg>= device.NumPinOut)
                        GoToNextStep();
                    else
                    {
                        state = (int)UpdateFirmwareState.AfterMemReset_MutePin;
                        Process();
                    }
                    break;

                case UpdateFirmwareState.AfterMemReset_FinalizeMute:
                    // Finalizes the device after muting, then resumes at ImportDev.
                    device.StateMachine_Finalize_Init(false, false, false, false, ref_hWnd, 
                        opcode, (int)UpdateFirmwareState.AfterMemReset_ImportDev);
                    break;

                case UpdateFirmwareState.AfterMemReset_ImportDev:
                    // Uses the export file saved before the update. If it is missing and the
                    // server reports a stored configuration for this serial, that configuration is
                    // downloaded into the same path. Write errors are only logged; the existence
                    // check below makes the decision.
                    string expath = device.GetTmpExportFileName();
                    if(!File.Exists(expath))
                    {
                        bool canUseServer = renmerel.CheckServerConnection(DatabaseEnum.DeviceInfo, ref_hWnd);
                        if (canUseServer)
                        {
                            string sn_str = string.Empty;
                            Utility.CreateSNString(device.SN, ref sn_str);

                            string stats = string.Empty;
                            byte[] rcv = null;
                            object[] param_server = { sn_str };
                            if (renmerel.PostServer(ref_hWnd, canUseServer, ServerMsgType.HasDeviceInfo, param_server, ref stats, ref rcv) ==
                                XF_CoreCommon.WCommon.ErrorLog.Success)
                            {
                                if (renmerel.PostServer(ref_hWnd, canUseServer, ServerMsgType.GetDeviceConf, param_server, ref stats, ref rcv) ==
                                        XF_CoreCommon.WCommon.ErrorLog.Success)
                                {
                                    FileStream fp = null;
                                    BinaryWriter bw = null;
                                    try
                                    {
                                        fp = new FileStream(expath, FileMode.Create, FileAccess.Write);
                                        if (fp != null)
                                        {
                                            bw = new BinaryWriter(fp);
                                            if (bw != null)
                                            {
                                                bw.Write(rcv);
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        renmerel.logman.OutDebugString(e.Message);
                                    }

                                    try
                                    {
                                        if (bw != null)
                                            bw.Close();
                                        if (fp != null)
                                            fp.Close();
                                    }
                                    catch (Exception e)
                                    {
                                        renmerel.logman.OutDebugString(e.Message);
                                    }
                                }
                            }
                        }
                    }
                    
                    // With an export file, an unchanged firmware type reloads the configuration
                    // into the device and continues to sync. A type change sets the model and
                    // jumps to renaming instead. Without a file the update ends successfully.
                    if (init_data.flag.autoExportImport>=1 && File.Exists(expath))
                    {
                        if(bUpdate_wChangeFW==false)
                        {
                            device.devinfo.IsSync = true;
                            renmerel.LoadDeviceFromFile(expath, (int)device.ID, null, null, null, 0, false);
                            GoToNextStep();
                        }
                        else
                        {
                            device.SetSOLNEREXModel();
                            state = (int)UpdateFirmwareState.AfterMemReset_ResetOPFlag;
                            Process();
                        }
                    }
                    else
                    {
                        state = (int)UpdateFirmwareState.EndSuccess;
                        Process();
                    }
                    break;
                case UpdateFirmwareState.AfterMemReset_SyncDev:
                    // The device is marked as not finalized before the PC configuration is synced
                    // to it; the child machine resumes at AfterMemReset_Finalize.
                    device.SetUnfinalized(false);
                    device.StateMachine_SyncPCDev_Init(SyncDevPCMode.UpdateFW, renmerel.CurrLiveMem, renmerel.CurrLiveMem,
                        -1, -1, null, false, opcode, (int)UpdateFirmwareState.AfterMemReset_Finalize);
                    break;
                case UpdateFirmwareState.AfterMemReset_Finalize:
                    device.StateMachine_Finalize_Init(false, false, false, false, ref_hWnd, opcode,
                        (int)UpdateFirmwareState.AfterMemReset_ResetOPFlag);
                    break;

                case UpdateFirmwareState.AfterMemReset_ResetOPFlag:
                    {
                        byte[] tmp = null;
                        int txlen = 0, txdev_len = 0;
                        // Trim removes '*' only from both ends of the name. The cleaned name is
                        // stored and then sent to the device.
                        device.devinfo.Name = device.devinfo.Name.Trim(new char[] { '*' });
                        MsgFactory.Create_SendBoardIDName(device.Protocol, device.SN, device.ID, device.devinfo.Name.ToCharArray(),
                            ref tmp, ref txlen, ref txdev_len);
                        renmerel.EnqueueMsg(device, opcode,
                                     WCommon.PayloadVerMan.Standard, tmp, txlen, txdev_len,
                                     device.ID,
                                        new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.NoStop, 5000);
                    }
                    break;

                case UpdateFirmwareState.AfterMemReset_RestartStreaming:
                    device.DevMsg_StartStreaming(opcode);
                    break;
                case UpdateFirmwareState.AfterMemReset_End:
                    End(ErrorLog.Success);
                    break;
                case UpdateFirmwareState.BootloaderMismatch:
                    // Stops the wait bar before the message box, so progress is not left running
                    // behind it.
                    if (bStopWaitBar)
                    {
                        init_data.flag.hWaitBar.StopWaitBar();
                    }
                    // The mismatch is reported to the user and the update ends as
                    // Interruptedbytheuser.
                    renmerel.ShowMessageBox(ref_hWnd, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxType.Error, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxButton.OK,
                        renmerel.lang.GetMsg(MsgID.FWChanged));
                    End(ErrorLog.Interruptedbytheuser);
                    break;
                case UpdateFirmwareState.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }
        }



        /// <summary>
        /// Final step for every path. It stops the wait bar and restores keep-alive only for a
        /// top-level run, logs the result, sets the operation manager status, and on success
        /// deletes the saved target info and the temporary export and binary files. It always
        /// returns Success; err itself goes to the logs, the manager and
        /// UpdateFirmware_EndOperations.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            // A retstate opcode of 0 means no parent machine waits for this one, so this run owns
            // the wait bar and keep-alive.
            if (retstate.opcode == 0)
            {
                if (init_data.flag.hWaitBar != null)
                    init_data.flag.hWaitBar.StopWaitBar();

                device.DisableKeepAlive(false, opcode);
            }
            string str = "0x" + device.SN.ToString("X8") + " Update FW Exit with " + err.ToString();
            renmerel.logman.OutDebugString(str);
            renmerel.logman.Log(32801, (int)device.SN, (uint)err, init_data.filename);
            if (init_data.flag.man_info!=null)
            {
                if (err == WCommon.ErrorLog.Success)
                {
                    init_data.flag.man_info.Status = OpManagerState.DoneCompleted;
                    // On success the operation manager also receives the device's firmware info as
                    // it stands at the end of the update.
                    init_data.flag.man_info.SetFWInfo(device.devinfo.fwInfo);
                }
                else
                    init_data.flag.man_info.Status = OpManagerState.DoneFailed;
            }

            if (err == WCommon.ErrorLog.Success)
            {
                // The saved target info is kept after a failure so that a later rescue-mode
                // attempt can restore it.
                RemoveTmpUpdateFWFile(device);

                string expath = device.GetTmpExportFileName();
                try
                {
                    if (File.Exists(expath))
                        File.Delete(expath);
                }
                catch (Exception e)
                {
                    renmerel.logman.OutDebugString(e.Message);
                }

                expath = device.GetTmpBinaryFWFileName();
                try
                {
                    if (File.Exists(expath))
                        File.Delete(expath);
                }
                catch (Exception e)
                {
                    renmerel.logman.OutDebugString(e.Message);
                }
            }

            // The last argument is false only when the parent opcode equals 57393.
            renmerel.UpdateFirmware_EndOperations(device, err, init_data.flag, init_data.bHasMicro, retstate.opcode != 57393u);

            base.End(err);

            return ErrorLog.Success;
        }


        /// <summary>
        /// Parses one image into HEX records and appends them to record_list; queuing happens
        /// later, in ReqSendRecords. Returns Checksum for a record over 256 characters, a record
        /// too short for its stated length, or a checksum mismatch.
        /// </summary>
        private ErrorLog ParseAndSendFirmwareData(byte[] data, int offset, int len, DeviceParams device, bool bDSP, int idxFW, 
                                                    ref List<FWRecordMan> record_list)
        {
            ErrorLog err = ErrorLog.Success;
            
            // The image bytes go through ForwardBytes and ForwardBits inside data. Each byte is
            // then widened to a char, written to tmp.dat and read back one character at a time.
            Utility.ForwardBytes(ref data, offset, len);
            Utility.ForwardBits(ref data, offset, len);

            string fpath_tmp = Path.Combine(Path.GetTempPath(), "tmp.dat");
            TextWriter tw = new StreamWriter(fpath_tmp);
            if (tw != null)
            {
                char[] bin_char = new char[len];
                Array.Copy(data, offset, bin_char, 0, len);
                tw.Write(bin_char);
                tw.Close();
            }


            // One record must fit in 256 characters, CR and LF included, or parsing stops with
            // Checksum.
            char[] curRecord = new char[256];

            int index = 0;
            int count = 0;

            TextReader tr = new StreamReader(fpath_tmp);
            if (tr != null)
            {
                bool bEndOfFile = false;
                bool bHasStarted = false;
                while (!bEndOfFile)
                {
                    if (count >= curRecord.Length)
                    {
                        err = ErrorLog.Checksum;
                        break;
                    }
                    int i = tr.Read(curRecord, count, 1);
                    if (i <= 0)
                    {
                        bEndOfFile = true;
                        break;
                    }
                    else
                    {
                        // Spaces are dropped everywhere. Only lines whose first kept character is
                        // ':' become records; other lines are discarded when their CR LF arrives.
                        if (curRecord[count] != ' ')
                        {
                            if (count == 0)
                            {
                                bHasStarted = (curRecord[0] == ':');
                                count++;
                            }
                            else
                            {
                                // A record is complete at CR LF, where count is the index of LF. A
                                // record with len data bytes uses 11 + 2·len characters before CR,
                                // so count must be at least 12 + 2·len; len 16 needs 44. The
                                // checksum's two hex digits sit just before CR, at count-3.
                                if (curRecord[count - 1] == '\r' && curRecord[count] == '\n')
                                {
                                    if (bHasStarted == true)
                                    {
                                        FWRecordMan newRecord = new FWRecordMan();

                                        newRecord.len = Utility.Hex2Byte(curRecord, 1);
                                        if (count < 2 * newRecord.len + 12)
                                        {
                                            err = ErrorLog.Checksum;
                                            break;
                                        }
                                        newRecord.address = Utility.Hex2Short(curRecord, 3);
                                        newRecord.type = Utility.Hex2Byte(curRecord, 7);
                                        newRecord.checksum = Utility.Hex2Byte(curRecord, (count - 3));

                                        // The sum covers the length, both address bytes, the type
                                        // and every data byte; its two's complement must match in
                                        // the low byte. For example, :02000000ABCD sums 0x17A, low
                                        // byte 0x7A, so its checksum must be 0x86.
                                        ulong checksum = 0;
                                        for (int j = 0; j < (newRecord.len + 4); ++j)
                                        {
                                            byte tmp = Utility.Hex2Byte(curRecord, j * 2 + 1);
                                            if (j >= 4)
                                                newRecord.data[j - 4] = tmp;
                                            checksum += tmp;
                                        }
                                        checksum = (~checksum) + 1;
                                        if ((checksum & 0xff) == newRecord.checksum)
                                        {
                                            record_list.Add(newRecord);
                                        }
                                        else
                                            err = ErrorLog.Checksum;
                                    }
                                    // A bad record stops parsing. Records parsed before it stay in
                                    // the list, but the caller ends the update on the error.
                                    count = 0;
                                    index++;
                                    if(err != ErrorLog.Success)
                                        break;
                                }
                                else
                                {
                                    count += i;
                                }
                            }
                        }
                    }
                }
                tr.Close();
                // The temp text file is deleted once reading finishes; it is shared by every
                // image, so each call rewrites it.
                File.Delete(fpath_tmp);
            }
            return err;
        }

        /// <summary>
        /// Restores the revision info for both targets from the per-serial file written by
        /// CreateTmpUpdateFWFile. The values are read back in that file's order: type, rev,
        /// memmap_rev, for target 0 then target 1. Nothing changes when no file exists.
        /// </summary>
        private void RecoveyPrevTmpUpdateFWFile(DeviceParams dev)
        {
            string fpath = Path.Combine(renmerel.logman.AppDataFolder, dev.SN.ToString("X16") + ".dat");
            if (!File.Exists(fpath))
                return;
            FileStream fp = new FileStream(fpath, FileMode.Open);
            BinaryReader br = new BinaryReader(fp);

            dev.devinfo.fwInfo.target[ 0 ].type = (FWType)br.ReadInt32();
            dev.devinfo.fwInfo.target[ 0 ].rev = br.ReadUInt32();
            dev.devinfo.fwInfo.target[ 0 ].memmap_rev = br.ReadUInt32();

            dev.devinfo.fwInfo.target[ 1 ].type = (FWType)br.ReadInt32();
            dev.devinfo.fwInfo.target[ 1 ].rev = br.ReadUInt32();
            dev.devinfo.fwInfo.target[ 1 ].memmap_rev = br.ReadUInt32();
            br.Close();
            fp.Close();
        }

        /// <summary>
        /// Saves both targets' type, revision and memory-map revision as six 32-bit values, in a
        /// file named by the serial as 16 hex digits in the app data folder. An existing file is
        /// overwritten on each non-rescue start.
        /// </summary>
        private void CreateTmpUpdateFWFile(DeviceParams dev)
        {
            FileStream fp = new FileStream(Path.Combine(renmerel.logman.AppDataFolder, dev.SN.ToString("X16") + ".dat"),
                FileMode.Create, FileAccess.Write);

            BinaryWriter bw = new BinaryWriter(fp);
            bw.Write((int)dev.devinfo.fwInfo.target[ 0 ].type);
            bw.Write((uint)dev.devinfo.fwInfo.target[ 0 ].rev);
            bw.Write((uint)dev.devinfo.fwInfo.target[ 0 ].memmap_rev);
            bw.Write((int)dev.devinfo.fwInfo.target[ 1 ].type);
            bw.Write((uint)dev.devinfo.fwInfo.target[ 1 ].rev);
            bw.Write((uint)dev.devinfo.fwInfo.target[ 1 ].memmap_rev);
            bw.Close();
            fp.Close();
        }

        /// <summary>
        /// Deletes the per-serial file after a successful update. A failed delete is ignored,
        /// leaving the old values for a later rescue-mode recovery.
        /// </summary>
        private void RemoveTmpUpdateFWFile(DeviceParams dev)
        {
            string fpath = Path.Combine(renmerel.logman.AppDataFolder, dev.SN.ToString("X16") + ".dat");
            if (File.Exists(fpath))
                try
                {
                    File.Delete(fpath);
                }
                catch { }
        }
    }
}
