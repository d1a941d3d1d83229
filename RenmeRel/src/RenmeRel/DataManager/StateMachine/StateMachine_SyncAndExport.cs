/*
 * Syncs the device's data to the PC when needed, saves the device to a file and, for an admin,
 * copies that file under the device's serial number. Process runs Sync, Export and EndSuccess in
 * that order. Init starts the wait bar; End stops it, reports the result to the main window and
 * calls the base End.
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
    class StateMachine_SyncAndExport : StateMachineManager
    {
        private enum SyncAndExport
        {
            Sync = 0,
            Export,
            EndSuccess,
            NumState
        }

        /// <summary>
        /// Target path of the export; Init sets it before the first step runs.
        /// </summary>
        public string filename;

        public StateMachine_SyncAndExport(RenmeRelApp obj, DeviceParams dev, uint _opcode) : base(obj, dev, _opcode)
        { }

        public ErrorLog Init(string _filename, StateMachineReturnState _state)
        {
            filename = _filename;

            Init(6000);
            retstate = _state;

            device.waitbar.StartWaitBar();

            Process();

            return ErrorLog.Success;
        }

        public override void Process(byte[] rcvd = null, int len = 0)
        {
            SyncAndExport n = (SyncAndExport)state;

            switch (n)
            {
                case SyncAndExport.Sync:

                    // The PC-side sync state machine runs only when the device is not online; an
                    // online device goes straight to the export step.
                    bool _bRTSync = true;

                    if (device.IsOnline == true)
                    {
                        _bRTSync = false;
                    }

                    if (_bRTSync)
                    {
                        device.StateMachine_SyncDevPC_Init(SyncDevPCMode.complete, renmerel.CurrLiveMem, renmerel.CurrLiveMem, false, true, true, false, opcode, 1);
                    }
                    else
                    {
                        GoToNextStep();
                    }

                    break;

                case SyncAndExport.Export://save device in .dev file
                    // Only real devices are saved; any other device passes to EndSuccess without a
                    // file being written.
                    if (device.IsReal == true)
                    {
                        renmerel.SaveDeviceInFile(filename, device.ID);

                        // For an admin, the file is copied into fwlib_path as the serial string
                        // plus ".dev", overwriting any existing file. A failed copy is ignored,
                        // and the run still goes on to EndSuccess.
                        if (renmerel.admin.IsManAdminON)
                        {
                            String s1 = string.Empty;

                            Utility.CreateSNString(device.SN, ref s1, true);

                            String filename2 = Path.Combine(renmerel.fwlib_path, s1 + ".dev");

                            try
                            {
                                File.Copy(filename, filename2, true);
                            }
                            catch
                            {
                            }
                        }
                    }
                    GoToNextStep();
                    break;

                case SyncAndExport.EndSuccess:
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
