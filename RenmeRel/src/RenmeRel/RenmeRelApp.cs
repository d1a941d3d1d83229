/*
 * Runs device-level operations of the application object: copying log files from a date range,
 * handling devices left by an incomplete firmware update, checking the hardware-fix revision and
 * speaker serial against the server, importing and saving device configurations, and flagging
 * device conflicts. FindConflicts calls FindConflictInDevice on each device to classify it. It
 * then sorts packed IPs, IDs and serials to flag duplicates before starting the
 * conflict-resolution state machine. Firmware recovery, configuration import and the database
 * config check do their work by starting a state machine with the chosen flags. User decisions
 * come back through ShowMessageBox, and MainWin is told about status changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using NetworkAccess = Xamarin.Essentials.NetworkAccess;
using DeviceInfo = XF_CoreShared.DeviceInfo;
using XF_CoreCommon;
using RenmeRel.DataManager.StateMachine;
using XF_CoreShared;
using PrisaRa;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.Interfaces;
using XF_DSPComponent;
using System.Linq;
using static XF_CoreCommon.WCommon;
using CompVersion = XF_CoreCommon.CompVersion;
using FWType = XF_CoreCommon.FWType;

[assembly: InternalsVisibleTo("DspDataTest")]

namespace RenmeRel
{
    public partial class RenmeRelApp
    {
        #region Backup/Restore Database

        /// <summary>
        /// Copies each .log file whose name contains "LOG_" and whose embedded date lies in the
        /// given day range, inclusive, into the temp log folder. Names that cannot be parsed and
        /// failed copies are logged and skipped, so one bad file does not stop the loop.
        /// </summary>
        void CopyLog(DateTime date_start, DateTime date_stop)
        {
            App app = Application.Current as App;
            // The time of day is dropped so the range compares whole days. With a start at 09:00,
            // a log dated that same day (read as midnight) would otherwise fall before the start
            // and be left out.
            DateTime modDate_start = new DateTime(date_start.Year, date_start.Month, date_start.Day);
            DateTime modDate_stop = new DateTime(date_stop.Year, date_stop.Month, date_stop.Day);

            // Scans the log folder of this instance's logman, while the copy destination and error
            // output go through the app's renmerel.logman.
            foreach (string path in Directory.GetFiles(logman.LogPath))
            {
                string FileName = System.IO.Path.GetFileName(path);
                if (System.IO.Path.GetExtension(path) == ".log" && FileName.Contains("LOG_"))
                {
                    int day = 0, month = 0, year = 0;
                    bool bOK = false;
                    try
                    {
                        // The date is read from fixed character positions: year at 5–8, month at
                        // 10–11, day at 13–14. A name shorter than 15 characters, or one with
                        // non-digits there, throws, bOK stays false and the file is skipped.
                        day = Convert.ToInt32(FileName.Substring(13, 2));
                        month = Convert.ToInt32(FileName.Substring(10, 2));
                        year = Convert.ToInt32(FileName.Substring(5, 4));
                        bOK = true;
                    }
                    catch (Exception e)
                    {
                        app.renmerel.logman.OutDebugString(e.Message);
                    }

                    if (bOK)
                    {
                        DateTime currDate = new DateTime(year, month, day);
                        if (currDate >= modDate_start && currDate <= modDate_stop)
                        {
                            // Keeps the same file name in the temp folder; the true flag on Copy
                            // overwrites a file with that name already there.
                            string tmpName = System.IO.Path.Combine(app.renmerel.logman.TmpLogPath, FileName);
                            try
                            {
                                System.IO.File.Copy(path, tmpName, true);
                            }
                            catch (Exception e)
                            {
                                app.renmerel.logman.OutDebugString(e.Message);
                            }
                        }
                    }
                }
            }
        }
        #endregion        

        // Ver.2.0.8
        public void CheckforIncompleteUpdate(DeviceParams dev)
        {
            // Path of the device's temp export file. Its presence decides whether recovery is
            // offered in the marked-name branch and whether DoRecoveryProcedure keeps automatic
            // export/import on.
            string tmpExport = dev.GetTmpExportFileName();
            // A '*' in the device name marks a failed update. The device is made current and the
            // GUI shows the incomplete state before anything is asked.
            if (dev.devinfo.Name.Contains("*")) //fwupdater_error
            {
                SetCurrentDevice(dev, true);
                MainWin.UpdateGUI_onIncompleteStatus(dev);
                // Recovery is only offered when the export file exists. Without it the user gets
                // an error and no recovery starts.
                if (File.Exists(tmpExport))
                {
                    MessageBoxResult rt = ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OKCancel, lang.GetMsg(MsgID.IncompleteUpdate_AskRecovery));
                    if (rt == MessageBoxResult.OK)
                    {
                        // Do Recovery Procedure directly.
                        DoRecoveryProcedure(dev);
                    }
                }
                else
                    ShowMessageBox(MessageBoxType.Error, MessageBoxButton.OK, lang.GetMsg(MsgID.IncompleteUpdate_NoBackup));
                // Refreshes the incomplete-status display a second time, after the dialog and any
                // recovery start.
                MainWin.UpdateGUI_onIncompleteStatus(dev);
            }
            else if (dev.IsInRescueMode)
            {
                // in resucemode
                if (MainWin.WizardBoardSwapUI_IsVisible == false)
                {
                    // Rescue-mode devices are only handled while the board-swap wizard is hidden;
                    // when it is visible nothing happens. Unlike the '*' branch, recovery is
                    // offered without checking the export file, because DoRecoveryProcedure checks
                    // the rescue files itself.
                    SetCurrentDevice(dev, true);
                    MainWin.UpdateGUI_onIncompleteStatus(dev);
                    MessageBoxResult rt = ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OKCancel, lang.GetMsg(MsgID.IncompleteUpdate_AskRecovery));
                    if (rt == MessageBoxResult.OK)
                    {
                        // Do Recovery Procedure directly.
                        DoRecoveryProcedure(dev);
                    }
                    MainWin.UpdateGUI_onIncompleteStatus(dev);
                    return;
                }
            }
            else
            {
                // A device that is neither marked nor in rescue mode has a leftover export file
                // deleted. A failed delete is only logged.
                try
                {
                    if (File.Exists(tmpExport))
                        File.Delete(tmpExport);
                }
                catch(Exception e)
                {
                    logman.OutDebugString(e.Message);
                }
            }
        }

        /// <summary>
        /// Treats the device as blank unless the FIR input parameters of channel 0 in the current
        /// live memory have bUseCustom set. A null result from GetCurrentParams, or an object that
        /// is not FIRChannelParams, also counts as blank.
        /// </summary>
        public bool CheckForBlankDevice(DeviceParams dev)
        {
            bool bRet = true;
            FIRChannelParams firch = dev.GetCurrentParams(CurrLiveMem, 0, XF_CoreCommon.WCommon.ApplicationTab.firin) as FIRChannelParams;
            if (firch != null && firch.bUseCustom == true)
                bRet = false;

            return bRet;
        }

        // Ver.1.4.4
        public void CheckForHWFixMismatch(DeviceParams dev)
        {
            // Check HWFix revision first
            if (CheckServerConnection(DatabaseEnum.FirmwareDB, null))
            {
                // Nothing happens when the firmware database server is unreachable. The serial
                // number is formatted into a string and sent as the query argument, and the reply
                // text comes back in out_str.
                string sn_str = string.Empty;
                Utility.CreateSNString(dev.SN, ref sn_str, true);

                string out_str = string.Empty;
                byte[] out_bin = null;
                PostServer(null, true, ServerMsgType.Net_Device_Query_HWFix_Revision, new object[] { sn_str }, ref out_str, ref out_bin);
                // Stays -1 when the reply is empty or not a number, so a failed query never
                // reaches the GUI. Example: a reply of "3" with a device HWFix_Revision of 2 sets
                // new_HWFixValue to 3 and reports that an update is needed.
                int val = -1;
                try
                {
                    val = Convert.ToInt32(out_str);
                }
                catch
                {

                }
                if (val >= 0)
                {
                    bool bNeedUpdate = false;
                    // Cleared first so that a value from an earlier check does not survive when
                    // the revisions now match.
                    dev.new_HWFixValue = null;
                    if (val != dev.devinfo.boardInfo.HWFix_Revision)
                    {
                        dev.new_HWFixValue = (uint)val;
                        bNeedUpdate = true;
                    }
                    MainWin.UpdateGUI_onCheckHWFix(dev, bNeedUpdate);
                }
            }
        }
 
        // Ver.1.4.2
        public void CheckForConfigOnDatabase(DeviceParams dev)
        {
            // Hands the whole check to the device's sync-and-upload state machine.
            dev.StateMachine_SyncAndUpload_Init(0, 0, null);
        }


        public void CheckForSpeakerSNOnDatabase(DeviceParams dev)
        {
            // Skipped while the board-swap wizard is open. The speaker-serial entry is shown only
            // when the lookup succeeds and returns an empty serial; a failed lookup asks nothing.
            if (MainWin.WizardBoardSwapUI_IsVisible == true)
                return;
            string spk_sn = string.Empty;
            bool rt = GetDataBaseInfo(null, ServerON, dev.SN, ref spk_sn);
            if (rt == true && spk_sn == string.Empty)
            {
                MainWin.ShowEnterSpeakerSN(dev);
            }
        }

        // Ver.2.8.5
        public void DoRecoveryProcedure(DeviceParams dev)
        {
            // Stays null outside rescue mode, so in that case the firmware update state machine is
            // given no local firmware file.
            string filename = null;
            // autoExportImport starts at 2 and is set to 0 below when a rescue-mode device has no
            // export file.
            UpdateFWFunctionFlagInterface funcFlag = new UpdateFWFunctionFlagInterface();
            funcFlag.bRemoveDevice = false;
            funcFlag.bReconnect = true;
            funcFlag.bExit_ifChangeFWType = true;
            funcFlag.bExit_ifReset = false;
            funcFlag.autoExportImport = 2;
            MainWin.UpdateGUI_onUpdateFirmwareStart(dev);
            if (dev.IsInRescueMode)
            {
                // Rescue mode requires the device's temp binary firmware file. Without it a
                // warning is shown and the update state machine is not started.
                filename = dev.GetTmpBinaryFWFileName();
                if(File.Exists(filename) == false)
                {
                    ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OK, lang.GetMsg(MsgID.RecoveryFirmwareMissing));
                    return;
                }
                string tmpExport = dev.GetTmpExportFileName();
                if (File.Exists(tmpExport) == false)
                    funcFlag.autoExportImport = 0;
            }

            StateMachine_UpdateFirmware_Init(dev, funcFlag, filename, null, 0, 0, null);
        }


        // Ver.1.3.29: re-implemented

        public void ImportConfDevice()
        {
            (int, FileData) ret = (-1, null);

            // PickFile returns a status and the picked file. Only status 0 with a file that has a
            // name continues, so a cancelled or failed pick does nothing.
            ret = FileManUtil.Instance.PickFile("Import Configuration", new string[] { ".dev" });

            if (ret.Item1 == 0 && ret.Item2 != null && ret.Item2.FileName != null)
            {
                string filename = ret.Item2.FilePath;
                try
                {
                    // The import runs on CurrentDevice. Any exception from starting the
                    // import-and-sync state machine is swallowed without a message.
                    CurrentDevice.StateMachine_ImportAndSync_Init(filename, 0, 0, null);
                }
                catch
                {

                }
            }
        }

        public void DeviceEditingIPMode(DeviceParams dev, bool bEnable)
        {

        }

        public void WizardIdent_SendEndIdent()
        {
            
        }
        // Ver.2.4.4 : removal
        public void RemoveSpeakerBlockTmpFile(UInt64 SN)
        {
    
        }
        
        public int SPDIFDataPresent_State { get; set; }

        #region Device Configuration


        // Ver.2.7.3 : parameter removed
        public void InitDevicesConfig(int devID = -1)
        {

        }


        public void SaveInFile(string filename, bool bAutoSave = false)
        {
        }

        public int GetFirstFreeVID()
        {
            return 0x10000;
        }

        public void AddGroups(DeviceParams device, int ch, int[] IDs, string[] group_labels)
        {
        }
        #endregion

        public GroupParams CreateGroup(int idx, string label)
        {
            return null;
        }

        /// <summary>
        /// Returns true as soon as any entry in the view model's device list has the updating
        /// status. An empty list gives false.
        /// </summary>
        public bool IsUpdatingDevice()
        {
            bool bRet = false;
            foreach (var dev in MainWin.ViewModel.DevList)
            {
                if(dev.Status == DeviceElemInfo.StatusStringEnum.updating)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        public bool IsNOSPerceptFW(DeviceParams dev)
        {
            return false;
        }

        public bool GetDeviceTempString(byte curr_temp, ref string str, ref double dblval)
        {
            return false;
        }

        #region copying devices (internally, for adding)


        /// <summary>
        /// Copies parameters only between devices of the same firmware type; a mismatch returns
        /// false and changes nothing. lv is passed to CopyParamsFrom unchanged. True is returned
        /// whenever the types match, without checking the result of either command.
        /// </summary>
        public bool CopyDevice(DeviceParams srcdev, DeviceParams dstdev, int lv, bool bCopySecurityInfo, bool bRemoveSrc, bool bSendNow)
        {
            if (srcdev.FWType != dstdev.FWType)
                return false;

            if (bCopySecurityInfo == true)
            {
                dstdev.CopySecurityInfo(srcdev);
            }
            dstdev.CopyParamsFrom(srcdev, lv);

            if (bRemoveSrc == true)
            {
                // When bRemoveSrc is set, command 0xFF24 is sent with ID 0 and the source device
                // object. This happens after its parameters have been copied.
                DSPSendCommand(0, false, 0xFF24, 0, 1, 0, 0, srcdev);
            }
            if (bSendNow == true)
            {
                // With bSendNow, command 0xFF22 is addressed by the destination's ID, with no
                // device object passed.
                DSPSendCommand(dstdev.ID, true, 0xFF22, 0, 0, 0, 0, null);
            }
            return true;
        }
        #endregion


        #region Find Conflicts, Verifying current FW, Device status
        public void FindConflicts(bool? bDoInitConfig, int refID = -1)
        {
            // The arrays are sized for the whole list but filled compactly through j. cnt drops
            // for each skipped virtual/admin or zero-serial device, so only the first cnt slots
            // are sorted and compared.
            int cnt = devices_list.Count;
            int[] ids = new int[cnt];
            int[] iIPs = new int[cnt];
            UInt64[] one_sn = new UInt64[cnt];

            int j = 0;
            foreach (DeviceParams dev1 in devices_list)
            {
                if (dev1.IsVirtual_or_Admin || dev1.SN == 0)
                {
                    cnt--;
                    continue;
                }
                // Defaults of -1, -1 and 0 mean no entry. They stay in place when
                // FindConflictInDevice rejects the device, so only devices that pass
                // classification take part in the duplicate checks.
                ids[j] = -1;
                iIPs[j] = -1;
                one_sn[j] = 0;
                /* compare inconsistancy */
                if (FindConflictInDevice(dev1.devinfo, refID) == true)
                {
                    ids[j] = dev1.devinfo.ID;
                    one_sn[j] = dev1.SN;
                    // Packs the four address bytes into one int with Address[0] in the top byte,
                    // so bytes 1,2,3,4 give 0x01020304. A top byte of 128 or more makes the int
                    // negative, but equal addresses still compare equal.
                    iIPs[j] = dev1.devinfo.comm_info.Address[3];
                    iIPs[j] += dev1.devinfo.comm_info.Address[2] << 8;
                    iIPs[j] += dev1.devinfo.comm_info.Address[1] << 16;
                    iIPs[j] += dev1.devinfo.comm_info.Address[0] << 24;
                }
                j++;
            }

            /* another check for AUTO IP - find equal IPs from auto-Ip assigned devices */
            DSPWrapper.Instance.SortAscend_32s(ref iIPs, cnt);
            // After sorting, equal values sit next to each other, so comparing each slot with the
            // one before finds every duplicate. The -1 check keeps unfilled defaults from matching
            // each other.
            j = 1;
            // flagging
            while (j < cnt)
            {
                if (iIPs[j] == iIPs[j - 1] && iIPs[j] != -1)
                {           /* has one equal IP */
                    foreach (DeviceParams dev1 in devices_list)
                    {
                        // Only auto-IP devices are flagged and mock devices are left untouched.
                        // The address is repacked the same way to match the sorted values, and
                        // every device in the list is scanned, including those left out of the
                        // arrays.
                        if (dev1.devinfo.comm_info.Mode == CommunicationMode.COMMUNICATION_MODE_AUTO_IP)
                        {
                            int ip = 0;
                            ip = dev1.devinfo.comm_info.Address[3];
                            ip += dev1.devinfo.comm_info.Address[2] << 8;
                            ip += dev1.devinfo.comm_info.Address[1] << 16;
                            ip += dev1.devinfo.comm_info.Address[0] << 24;
                            if (ip == iIPs[j] || ip == iIPs[j - 1])
                            {
                                if (!dev1.devinfo.comm_info.isMock)
                                {
                                    dev1.devinfo.Gender = DeviceGender.GENDER_UNKNOWNDEVICE;
                                    dev1.devinfo.Inconsistent = InconsistentState.INCONSISTENT_EQUALIP;
                                }
                            }
                        }
                    }
                }
                j++;
            }
            /* another check - find equal IDs from src, device */
            DSPWrapper.Instance.SortAscend_32s(ref ids, cnt);
            j = 1;
            // flagging for unknown device
            while (j < cnt)
            {
                if (ids[j] == ids[j - 1] && ids[j] != -1)
                {
                    foreach (DeviceParams dev1 in devices_list)
                    {
                        // Devices already marked unknown, including any just flagged for an equal
                        // IP, keep their state in this pass.
                        if (dev1.Gender != DeviceGender.GENDER_UNKNOWNDEVICE)
                        {
                            if (dev1.ID == ids[j] || dev1.ID == ids[j - 1])
                            {
                                dev1.devinfo.Gender = DeviceGender.GENDER_UNKNOWNDEVICE;
                                dev1.devinfo.Inconsistent = InconsistentState.INCONSISTENT_MISALIGHW;
                            }
                        }
                    }
                }
                j++;
            }

            // A normal device with a nonzero serial must have an ID from 1 to 254. For example, 0
            // or 255 marks it INCONSISTENT_MISALIGHW.
            foreach (DeviceParams dev1 in devices_list) {
                if (dev1.Gender == DeviceGender.GENDER_DEVICE)
                {
                    if (dev1.SN == 0)
                        continue;
                    if (dev1.ID < 1 || dev1.ID > 254)
                    {
                        dev1.devinfo.Gender = DeviceGender.GENDER_UNKNOWNDEVICE;
                        dev1.devinfo.Inconsistent = InconsistentState.INCONSISTENT_MISALIGHW;
                    }
                }
            }

            // flagging admin
            DSPWrapper.Instance.SortAscend_64u(ref one_sn, cnt);
            j = 1;
            // flagging
            while (j < cnt)
            {
                // Zero is the no-entry value for serials, so it is excluded here just as -1 is for
                // IDs and IPs. This pass has no gender or mode filter, so it overwrites earlier
                // states: a device with both an equal IP and an equal serial ends as
                // INCONSISTENT_EQUALSN.
                if (one_sn[j] == one_sn[j - 1] && one_sn[j] != 0)
                {
                    foreach (DeviceParams dev1 in devices_list)
                    {
                        if (dev1.SN == one_sn[j] || dev1.SN == one_sn[j - 1])
                        {
                            dev1.devinfo.Gender = DeviceGender.GENDER_UNKNOWNDEVICE;
                            dev1.devinfo.Inconsistent = InconsistentState.INCONSISTENT_EQUALSN;
                        }
                    }
                }
                j++;
            }



            /* send event to find conflicts */
            sm_ResolvesConflicts.Init(bDoInitConfig, new StateMachineReturnState(0, 0));
        }

        /// <summary>
        /// Reclassifies one device and returns true only when it is accepted as a normal device. A
        /// device already unknown with ISCHANGING, ISUNKNOWNHARDWARE, MISALIGNHW,
        /// RISRCENABLEDNODID, INVALIDDEVID or MODELMISMATCH is left as it is. Otherwise the
        /// firmware checks run in order and the first one that matches sets the state.
        /// </summary>
        public bool FindConflictInDevice(DeviceInfo info, int refID)
        {
            bool bRunning = false;
            if (info.Gender != DeviceGender.GENDER_UNKNOWNDEVICE || info.Inconsistent != InconsistentState.INCONSISTENT_ISCHANGING)
            {
                if (info.Gender != DeviceGender.GENDER_UNKNOWNDEVICE || info.Inconsistent != InconsistentState.INCONSISTENT_ISUNKNOWNHARDWARE)
                {
                    if (info.Gender != DeviceGender.GENDER_UNKNOWNDEVICE || info.Inconsistent != InconsistentState.INCONSISTENT_MISALIGNHW)
                    {

                        if (info.Gender != DeviceGender.GENDER_UNKNOWNDEVICE || info.Inconsistent != InconsistentState.INCONSISTENT_RISRCENABLEDNODID)
                        {
                            if (info.Gender != DeviceGender.GENDER_UNKNOWNDEVICE || info.Inconsistent != InconsistentState.INCONSISTENT_INVALIDDEVID)
                            {
                                if (info.Gender != DeviceGender.GENDER_UNKNOWNDEVICE || info.Inconsistent != InconsistentState.INCONSISTENT_MODELMISMATCH)
                                {
                                    // An unknown device in INCONSISTENT_MISALIGNADMIN is checked
                                    // again only when refID is -1 or equals its ID. With refID 7,
                                    // a device with ID 5 keeps its state while one with ID 7 is
                                    // re-evaluated.
                                    if (info.Gender != DeviceGender.GENDER_UNKNOWNDEVICE ||
                                        info.Inconsistent != InconsistentState.INCONSISTENT_MISALIGNADMIN ||
                                        refID == -1 || info.ID == refID)
                                    {
                                        // Because of this order, a bootloader whose revision is
                                        // also at or below the threshold is reported as
                                        // INCONSISTENT_OLDREVFW.
                                        if (info.fwInfo.version.Revision <= CommonDef.GetFWRevChange(RevChange.ALLDATAINPRESET))
                                        {	// Ver.1.3.17 : Old Version of FW cannot be operated.
                                            info.Gender = DeviceGender.GENDER_UNKNOWNDEVICE;
                                            info.Inconsistent = InconsistentState.INCONSISTENT_OLDREVFW;
                                        }
                                        else if (info.fwInfo.minSW_rev > SWRevision)
                                        {	// Ver.1.2.9 : FWUpdater cannot connect firmware
                                            info.Gender = DeviceGender.GENDER_UNKNOWNDEVICE;
                                            info.Inconsistent = InconsistentState.INCONSISTENT_REVTOOLOWAPP;
                                        }
                                        else if (info.fwInfo.type == FWType.Bootloader)
                                        {
                                            info.Gender = DeviceGender.GENDER_UNKNOWNDEVICE;
                                            info.Inconsistent = InconsistentState.INCONSISTENT_BOOTLOADER;
                                        }
                                        else if (info.fwInfo.num_pinin > CommonDef.NUMCHSW_MAX ||
                                            info.fwInfo.num_pinout > CommonDef.NUMCHSW_MAX ||
                                            info.fwInfo.num_inmod > CommonDef.NUMCHSW_MAX ||
                                            info.fwInfo.num_outmod > CommonDef.NUMCHSW_MAX)
                                        {
                                            info.Gender = DeviceGender.GENDER_UNKNOWNDEVICE;
                                            info.Inconsistent = InconsistentState.INCONSISTENT_NUMPIN_DIFF;
                                        }
                                        else if (info.fwInfo.type == FWType.Unknown)
                                        {
                                            info.Gender = DeviceGender.GENDER_UNKNOWNDEVICE;
                                            info.Inconsistent = InconsistentState.INCONSISTENT_UNKNOWN_FW;
                                        }
                                        else
                                        {
                                            info.Gender = DeviceGender.GENDER_DEVICE;
                                            info.Inconsistent = InconsistentState.INCONSISTENT_UNKNOWN;
                                            bRunning = true;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            // Every device left unknown, whether newly flagged or kept from before, is marked to
            // wait for its first sync.
            if (info.Gender == DeviceGender.GENDER_UNKNOWNDEVICE)
                info.bWaitFirstSync = true;

            // On every call, logs event 0x801D with the board serial cast to int, the gender, the
            // inconsistent state and the ID.
            logman.Log(0x801Du, (int)info.boardInfo.SN, 0, (byte)0, (int)info.Gender, 0, (int)info.Inconsistent, info.ID);
            return bRunning;
        }

        #endregion

        #region saving data about devices

        /// <summary>
        /// save device configuration in file OR as memory stream
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="ID"></param>
        /// <param name="dev"></param>
        /// <param name="bw"></param>
        /// <returns></returns>
        public bool SaveDeviceInFile(string filename, int ID, DeviceParams dev = null, BinaryWriter bw = null)
        {
            bool bRet = false;

            // A filename selects file mode: a file is created, replacing any existing one, written
            // with a header and closed at the end. Without a filename the body goes into the
            // caller's bw, which is left open. A null bw then makes the first write throw, which
            // is logged, and false is returned.
            bool bSaveInFile = filename != null;

            int livemem = CurrLiveMem;
            FileStream fst = null;
            if (bSaveInFile == true)
            {
                try
                {
                    // If the file cannot be created, the user is warned, fst stays null and the
                    // write block is skipped, so false is returned.
                    fst = new FileStream(filename, FileMode.Create, FileAccess.Write);
                }
                catch
                {
                    App app = Application.Current as App;
                    app.renmerel.ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OK, app.renmerel.lang.GetMsg(MsgID.CannotCreateFile));
                }
                if (fst != null)
                {
                    bw = new BinaryWriter(fst);
                }
            }

            if (bSaveInFile == false || fst != null)
            {
                try
                {
                    int i32;
                    if (bSaveInFile == true)
                    {
                        // The file header holds the "NUCOREDEVICE" marker as characters,
                        // ID_HiWord, the four parts of SWver and the device-file revision for that
                        // ID_HiWord. A reader must consume these in the same order before the
                        // body.
                        char[] mainkey = new char[0];
                        Utility.String2TCHAR("NUCOREDEVICE", "NUCOREDEVICE".Length, ref mainkey);
                        bw.Write(mainkey);
                        // Ver.1.3.21 : Save Unique CDD At Use Now
                        i32 = man.ID_HiWord;
                        bw.Write(i32);
                        bw.Write(SWver.Major);
                        bw.Write(SWver.Minor);
                        bw.Write(SWver.Build);
                        bw.Write(SWver.Revision);
                        // Ver.2.0.0: write file revision for each cdd
                        int i = SWCompVersion.GetSWRevChange(CompVersion.FILEDEVICE, man.ID_HiWord);
                        bw.Write(i);
                    }
                    // Ver.1.4.0
                    i32 = CommonDef.NUMCHSW_MAX;
                    // The body starts here in both modes: two NUMCHSW_MAX counts, the pin counts,
                    // the live memory index, then the device's setup, live memory, hardware preset
                    // and link block sections.
                    bw.Write(i32); // for Pinout ;  Pinout is synced with Inmod NOW
                    i32 = CommonDef.NUMCHSW_MAX;
                    bw.Write(i32);		// for Inmod

                    // Ver.1.3.21
                    // Ver.1.4.0 : write pinout/inmod number
                    DeviceParams dev1 = null;
                    // A passed device takes precedence over ID, and ID is overwritten with its ID
                    // so the log entries below name the right device. If GetDeviceFromID yields
                    // null, the first write throws into the catch.
                    if (dev != null) {
                        dev1 = dev;
                        ID = dev.ID;
                    }
                    else
                        dev1 = GetDeviceFromID(ID);

                    bw.Write(dev1.NumPinIn);
                    bw.Write(dev1.NumPinOut);


                    // The live memory index was read once at entry, so the value written matches
                    // the one passed to SaveLiveMemDataInFile.
                    bw.Write(livemem);

                    dev1.SaveSystemSetup(bw, man.ID_HiWord);
                    dev1.SaveLiveMemDataInFile(bw, livemem, -1);
                    dev1.SaveHWPresetDataInFile(bw, -1);
                    dev1.SaveLinkBlockInFile(bw);
                    // Groups come last, as a count followed by each group's own record. With no
                    // groups at all, only a count of 0 is written.
                    int cnt = GroupsList.Count;
                    if (cnt > 0)
                    {
                        int[] gids = new int[CommonDef.NUMDEVGROUP_MAX];
                        List<GroupParams> _groupsList;
                        for (int i = 0; i < CommonDef.NUMDEVGROUP_MAX; i++)
                            gids[i] = -1;

                        cnt = 0;
                        _groupsList = new List<GroupParams>();
                        foreach (GroupParams g in GroupsList)
                        {
                            // A group is added once for each input module whose group list
                            // contains its ID, so the count written is the number of such matches.
                            for (int it = 0; it < dev1.NumModIn; it++)
                            {	// check all inport groups
                                int[] _gids = dev1.GetGroupList(0, it);
                                if (_gids != null)
                                {
                                    for (int j = 0; j < CommonDef.NUMDEVGROUP_MAX; j++)
                                    {
                                        if (_gids[j] == g.ID)
                                        {
                                            _groupsList.Add(g);
                                            cnt++;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        bw.Write(cnt);
                        for (int i = 0; i < cnt; i++)
                        {
                            _groupsList[i].SaveInFile(bw);
                        }
                    }
                    else
                        bw.Write(cnt);
                    // Success is logged as status 0 only in file mode; stream mode logs nothing
                    // here.
                    if (bSaveInFile == true)
                        logman.Log(0x801Eu, ID, 0, filename);
                    bRet = true;
                }
                catch (Exception e)
                {
                    logman.OutDebugString(e.Message);
                    // In file mode a failure logs status 1 and shows a generic error. In stream
                    // mode the exception only goes to debug output and false is returned.
                    if (bSaveInFile == true)
                    {
                        logman.Log(0x801Eu, ID, 1, filename);
                        ShowMessageBox(MessageBoxType.Error, MessageBoxButton.OK, lang.GetMsg(MsgID.GenericError));
                    }
                }
            }

            try
            {
                // Only file mode closes the writer and the file; in stream mode the caller keeps
                // ownership of bw and its stream.
                if (bSaveInFile == true)
                {
                    if (bw != null)
                        bw.Close();
                    if (fst != null)
                        fst.Close();
                }
            }
            catch(Exception e)
            {
                logman.OutDebugString(e.Message);
            }

            return bRet;
        }
        #endregion
    }
}
