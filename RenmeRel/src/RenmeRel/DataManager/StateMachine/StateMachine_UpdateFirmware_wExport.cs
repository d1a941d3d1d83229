/*
 * Runs a firmware update as a chain of steps. It first makes sure a copy of the device's settings
 * exists as a temporary export file, then marks the device name with '*', hands control to the
 * firmware-update state machine and finally removes the mark. Init stores the update inputs,
 * starts the wait bar and calls Process, which acts on the inherited state. Each step either
 * advances with GoToNextStep, jumps by setting state and calling Process, or starts a sync or
 * enqueues a message and returns, leaving further progress to later calls of Process. The Sync
 * step can jump straight to UpdateFW. End stops the wait bar and informs the main window only on
 * errors other than a user interruption.
 */
namespace RenmeRel.DataManager.StateMachine
{
    using System;
    using System.IO;

    using static XF_CoreCommon.WCommon;
    using AsyncModeMan = XF_CoreCommon.AsyncModeMan;
    using ErrorLog = XF_CoreCommon.ErrorLog;
    using XF_CoreShared;

    using XF_FWUpdaterSOLNEREX.Interfaces;

    using Messages;

    /**
    Generic Class for updating firmware
    Autosave/Import should be enabled
    */
    internal class StateMachine_UpdateFirmware_wExport : StateMachineManager
    {
        #region Data Members

        /// <summary>
        /// Init stores these four inputs, and the UpdateFW step passes them unchanged to
        /// StateMachine_UpdateFirmware_Init.
        /// </summary>
        public Xamarin.Forms.Page hWnd;
        public string filename;
        public UpdateFWFunctionFlagInterface flag;
        public StateMachineReturnState updfw_retstate; // Error State will be returned to this state machine

        private enum UpdateFirmware_wExport
        {
            Sync,
            Export,
            SetOPFlag,
            UpdateFW,
            ResetOPFlag,
            EndSuccess,

            NumState
        };

        #endregion

        #region Construction

        public StateMachine_UpdateFirmware_wExport(RenmeRelApp obj, DeviceParams dev, uint _opcode)
            : base(obj, dev, _opcode)
        {
        }

        public ErrorLog Init(UpdateFWFunctionFlagInterface _flag, string _filename, Xamarin.Forms.Page _hWnd, StateMachineReturnState _state)
        {
            // The inputs are stored before Process runs, because the steps read them. This method
            // always returns Success; failures are reported through End.
            updfw_retstate = _state;
            filename = _filename;
            flag = _flag;
            hWnd = _hWnd;
            Init(12000);

            device.waitbar.StartWaitBar();

            Process();

            return ErrorLog.Success;
        }
        #endregion

        #region State Machine

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            UpdateFirmware_wExport e = (UpdateFirmware_wExport)state;
            switch (e)
            {
                // A sync runs only for a real, offline device with device.new_params.bFIR_onDevice
                // set and no temporary export file yet. An online device with bFIR_onDevice goes
                // on to Export. Every other case (no bFIR_onDevice, a device that is not real, or
                // an existing export file) jumps to UpdateFW.
                case UpdateFirmware_wExport.Sync:
                    #region Sync
                {
                    bool bSync = true;
                    bool bExport = true;

                    if (!device.new_params.bFIR_onDevice)
                    {
                        bSync = false;
                        bExport = false;
                    }
                    else if (device.IsOnline)
                    {
                        bSync = false;
                        bExport = true;
                    }
                    else if (!device.IsReal)
                    {
                        bSync = false;
                        bExport = false;
                    }
                    else if (System.IO.File.Exists(device.GetTmpExportFileName()))
                    {
                        bSync = false;
                        bExport = false;
                    }

                    if (bSync)
                    {
                        // The sync is started with this machine's opcode, and Process returns with
                        // the state unchanged.
                        device.StateMachine_SyncDevPC_Init(SyncDevPCMode.SyncDevPC_Auto,
                            renmerel.CurrLiveMem, renmerel.CurrLiveMem, false, true, true, false, opcode, 1, null);
                        return;
                    }
                    else
                    {
                        if (bExport)
                        {
                            GoToNextStep();
                            return;
                        }

                        // Setting the state directly skips both Export and SetOPFlag.
                        state = (int)UpdateFirmware_wExport.UpdateFW;
                        Process();
                        return;
                    }
                }
                    #endregion

                case UpdateFirmware_wExport.Export:
                    #region Export

                {
                    // A device that is not real passes this step without writing anything. For a
                    // real device, a failed save triggers a fallback: if the server is reachable,
                    // the FIR file name and then its data are requested for the device's serial
                    // number, and those bytes are written over the temporary file.
                    bool bSuccess = true;

                    if (device.IsReal)
                    {
                        string tmpFileName = device.GetTmpExportFileName();

                        if (!renmerel.SaveDeviceInFile(tmpFileName, device.ID, null, null))
                        {
                            bSuccess = false;
                            bool bServerAvailable = renmerel.CheckServerConnection(DatabaseEnum.Both, ref_hWnd);
                            if (bServerAvailable)
                            {
                                // Both PostServer calls share ppData, msg and bFIR_Data, with the
                                // serial string as the only request item, and the data request
                                // runs only if the name request succeeded.
                                string SNString = string.Empty;
                                Utility.CreateSNString(device.SN, ref SNString, true);
                                string msg = string.Empty;
                                byte[] bFIR_Data = null;
                                object[] ppData = new object[1];

                                ppData[0] = SNString;
                                if (renmerel.PostServer(ref_hWnd, bServerAvailable, ServerMsgType.GET_FIRFILENAME, ppData, ref msg, ref bFIR_Data) == ErrorLog.Success)
                                {
                                    if (renmerel.PostServer(ref_hWnd, bServerAvailable, ServerMsgType.GET_FIRFILEDATA, ppData, ref msg, ref bFIR_Data) == ErrorLog.Success)
                                    {
                                        FileStream outstream = null;
                                        BinaryWriter writer = null;
                                        // Overwrite the temporary export file
                                        try
                                        {
                                            // FileMode.Create truncates any existing file, so the
                                            // downloaded bytes fully replace the failed export.
                                            outstream = new FileStream(tmpFileName, FileMode.Create, FileAccess.Write);
                                            if (outstream != null)
                                            {
                                                writer = new BinaryWriter(outstream);
                                                if (writer != null)
                                                {
                                                    writer.Write(bFIR_Data);
                                                    bSuccess = true;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            renmerel.logman.OutDebugString(ex.Message, false);
                                        }

                                        // Closing is in its own try block, so a close error is
                                        // only logged and does not undo a write that succeeded.
                                        try
                                        {
                                            if (writer != null)
                                            {
                                                writer.Close();
                                            }
                                            if (outstream != null)
                                            {
                                                outstream.Close();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            renmerel.logman.OutDebugString(ex.Message, false);
                                        }
                                    }
                                }
                            }

                            // When every fallback fails, an error box is shown and End is called.
                            // The break after this block then leaves the state unchanged.
                            if (!bSuccess)
                            {
                                renmerel.ShowMessageBox(MessageBoxType.Error, MessageBoxButton.OK, renmerel.lang.GetMsg((int)MsgID.ErrSavingFile));
                                End(ErrorLog.Savingfile);

                            }
                        }
                    }

                    if (bSuccess)
                    {
                        GoToNextStep();
                        return;
                    }

                }
                    break;

                    #endregion

                case UpdateFirmware_wExport.SetOPFlag:
                    #region SetOPFlag

                {
                    // Only a real device is marked. Trim first removes '*' from both ends, so
                    // repeated runs add no second mark. A name shorter than DSPNAME_MAXLEN gets
                    // '*' appended. Otherwise the character at index DSPNAME_MAXLEN - 1 is
                    // overwritten with '*', so a full-length name keeps its length.
                    if (device.IsReal)
                    {
                        string strTmp = device.devinfo.Name;
                        strTmp = strTmp.Trim('*');
                        if (strTmp.Length < CommonDef.DSPNAME_MAXLEN)
                        {
                            strTmp += "*";
                        }
                        else
                        {
                            char[] charArr = strTmp.ToCharArray();
                            charArr[(int)CommonDef.DSPNAME_MAXLEN - 1] = '*';
                            strTmp = new string(charArr);
                        }
                        device.devinfo.Name = strTmp;

                        byte[] bData = null;
                        int iLen = 0;
                        int numPackets = 0;
                        // The message is built from the marked name and enqueued with a 5000
                        // argument. Process returns without moving on.
                        MsgFactory.Create_SendBoardIDName(device.Protocol, device.SN, device.ID, device.devinfo.Name.ToCharArray(), ref bData, ref iLen, ref numPackets);
                        // Send Device Name
                        renmerel.EnqueueMsg(
                            device,
                            opcode,
                            PayloadVerMan.Standard,
                            bData,
                            iLen,
                            numPackets,
                            device.ID,
                            new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                            -1,
                            -1,
                            DevicePauseStreaming.DONT_PAUSE,
                            5000);
                        return;
                    }

                    GoToNextStep();
                    return;
                }
                    #endregion
                case UpdateFirmware_wExport.UpdateFW:
                    #region UpdateFW
                {
                    ErrorLog err = ErrorLog.Success;

                    // This machine's wait bar stops before the hand-off. The caller's return
                    // opcode, state and device are passed on to StateMachine_UpdateFirmware_Init.
                    device.waitbar.StopWaitBar();
                    flag.autoExportImport = 0x2; // Do not ask for auto export/import; do the logic automatically here

                    err = renmerel.StateMachine_UpdateFirmware_Init(device, flag, filename, hWnd, updfw_retstate.opcode, updfw_retstate.state, updfw_retstate.dev);
                    // Success or a user interruption ends this machine at once with Success, which
                    // skips ResetOPFlag. Any other result advances to ResetOPFlag to remove the
                    // mark.
                    if (err == ErrorLog.Success || err == ErrorLog.Interruptedbytheuser)
                    {
                        End(ErrorLog.Success);
                        return;
                    }
                    else
                    {
                        GoToNextStep();
                        return;
                    }
                }
                    #endregion
                case UpdateFirmware_wExport.ResetOPFlag:
                    #region ResetOPFlag
                {
                    byte[] bData = null;
                    int iLen = 0;
                    int numPackets = 0;
                    // The mark is removed and the name sent without an IsReal check, unlike
                    // SetOPFlag.
                    device.devinfo.Name = device.devinfo.Name.Trim('*');
                    MsgFactory.Create_SendBoardIDName(device.Protocol, device.SN, device.ID, device.devinfo.Name.ToCharArray(), ref bData, ref iLen, ref numPackets);
                    // Send Device Name
                    renmerel.EnqueueMsg(
                        device,
                        opcode,
                        PayloadVerMan.Standard,
                        bData,
                        iLen,
                        numPackets,
                        device.ID,
                        new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false),
                        -1,
                        -1,
                        DevicePauseStreaming.DONT_PAUSE,
                        5000);
                    return;
                }
                    #endregion
                case UpdateFirmware_wExport.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }
        }

        public override ErrorLog End(ErrorLog err)
        {
            // Errors other than a user interruption stop the wait bar and inform the main window.
            // The base End runs for every result, and this method returns Success whatever err
            // was.
            if (err != ErrorLog.Success && err != ErrorLog.Interruptedbytheuser)
            {
                device.waitbar.StopWaitBar();
                renmerel.MainWin.UpdateGUI_onUpdateFirmwareEnd(device, err);
            }

            base.End(err);

            return ErrorLog.Success;
        }
        #endregion
    }
}
