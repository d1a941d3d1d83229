/*
 * Uploads the device's configuration to the server when the server holds none for its serial
 * number, syncing the device to the PC first. Init starts the wait bar and ends at once for a
 * device in rescue mode; otherwise Process runs CheckConf, Sync, Upload and EndSuccess. End stops
 * the wait bar, reports through the same main-window callback as the export machine, and calls the
 * base End.
 */
#region Using Directives
using System;
using Xamarin.Forms;
using System.Xml.Serialization;
using System.IO;
using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
#endregion
//Local namespaces
namespace RenmeRel.DataManager.StateMachine
{
    class StateMachine_SyncAndUpload : StateMachineManager
    {
        private enum SyncAndUpload
        {
            CheckConf = 0,
            Sync,
            Upload,
            EndSuccess,
            NumState
        }

        public StateMachine_SyncAndUpload(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
        { }

        public ErrorLog Init(Page hWnd, StateMachineReturnState _state)
        {
            Init(8000);
            retstate = _state;

            ref_hWnd = hWnd;

            device.waitbar.StartWaitBar();

            // Rescue mode skips the whole run, yet End still receives Success.
            if (device.IsInRescueMode == true)
            {
                End(ErrorLog.Success);
            }
            else
            {
                Process();
            }

            return ErrorLog.Success;
        }

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            SyncAndUpload n = (SyncAndUpload)state;

            switch (n)
            {
                case SyncAndUpload.CheckConf:
                    // Starts true, so only a reachable server that answers NoData (no uploaded
                    // configuration) leads on to sync and upload. For example, an unreachable
                    // server leaves bConnect false, the flag stays true, and the run jumps to
                    // EndSuccess. An existing configuration, or any other reply, does the same.
                    bool _bTestSaveConf = true;
                    String parms = string.Empty;
                    String message = string.Empty;
                    byte[] _data = null;

                    Utility.CreateSNString(device.SN, ref parms, true);

                    bool bConnect = renmerel.CheckServerConnection(DatabaseEnum.Devices, ref_hWnd);

                    if (bConnect)
                    {
                        object[] _params = new object[1];
                        _params[0] = parms;

                        if (renmerel.PostServer(ref_hWnd, bConnect, ServerMsgType.ReqGetUploadConf, _params, ref message, ref _data) == ErrorLog.NoData)//no uploaded configuration
                        {
                            _bTestSaveConf = false;
                        }
                    }

                    if (_bTestSaveConf == true)
                    {
                        // Jumps straight to EndSuccess and runs it at once, instead of stepping
                        // through Sync and Upload.
                        state = (int)SyncAndUpload.EndSuccess;
                        Process();
                        return;
                    }

                    GoToNextStep();

                    break;

                case SyncAndUpload.Sync:
                    // The sync runs as its own state machine, started with this machine's opcode.
                    device.StateMachine_SyncDevPC_Init(SyncDevPCMode.complete, renmerel.CurrLiveMem, renmerel.CurrLiveMem, false, true, true, false, opcode, 2);
                    break;

                case SyncAndUpload.Upload:
                    {
                        bool bTest = true;

                        // Factory devices skip the upload but still pass on to EndSuccess.
                        if (device.IsInFactory() == true)//skip upload
                        {
                            bTest = false;
                        }

                        if (bTest == true)
                        {
                            String snString = string.Empty;

                            Utility.CreateSNString(device.SN, ref snString, true);

                            // Saves the device to a temporary export file, uploads it under the
                            // serial string, then deletes the file; a failed delete is ignored.
                            String filename = device.GetTmpExportFileName();

                            renmerel.SaveDeviceInFile(filename, device.ID);

                            renmerel.UploadFileServer(ref_hWnd, ServerMsgType.ReqUploadConf, filename, snString);

                            try
                            {
                                File.Delete(filename);
                            }
                            catch
                            {
                            }
                        }
                        GoToNextStep();
                    }
                    break;

                case SyncAndUpload.EndSuccess:
                    End(ErrorLog.Success);
                    break;
            }//end switch
        }

        /// <summary>
        /// Returns Success whatever err is; err reaches only the UI callback and base.End.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            device.waitbar.StopWaitBar();

            renmerel.MainWin.UpdateUI_onDevSyncAndExportEnds(err);

            base.End(err);

            return ErrorLog.Success;
        }
    }
}
