/*
 * Handles a lost or inconsistent device connection: it first gathers the affected devices, either
 * the one passed in or a group built by CreateDeviceList from idx_item, then applies the handling
 * chosen by cmd to each in turn. Code 0xFF24 disconnects and removes devices from devices_list,
 * picking a new current device when the lost one was current, while autosave is paused. Code
 * 0xFF27 keeps the device but marks it single-channel and inconsistent, closes its windows and
 * disconnects it or sets it offline. A single confirmation prompt shown for the first device
 * governs the whole list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using XF_FWUpdaterSOLNEREX.Interfaces;
using XF_CoreShared;
using XF_CoreCommon;


namespace RenmeRel
{
    public partial class RenmeRelApp
    {
        //handle whenever device's connection is lost
        private async Task<ErrorLog> OnConnectionErrorAsync (int cmd, int lv, int wParam, object lParam, object ch = null, DeviceParams dev = null, int idx_item = 0, bool bOffline = false)
        {
            // Stays Interruptedbytheuser when the prompt is cancelled, cmd matches neither case, a
            // finalize check fails, or the 0xFF27 branch runs, since that branch never sets err.
            ErrorLog err = ErrorLog.Interruptedbytheuser;

            //Use local scope list for single DeviceParams parameter
            List<DeviceParams> loclist = new List<DeviceParams>();
            if (dev != null)
            {
                loclist.Add(dev);
            }
            else
            {
                //UNID_TAG_MULTIDEVICE: signal of multiple device error
                //In that case, all device shall belong to the same group
				if (idx_item < 0x20000)
				{
					if (0 == CreateDeviceList(idx_item, ref loclist, bOffline, false))
						return ErrorLog.Nullpointer;
				}
				else if (0 == CreateDeviceList(idx_item, ref loclist, false, false))
				{
					return ErrorLog.Nullpointer;
				}
            }

            if (loclist.Count == 0)
                return ErrorLog.Nullpointer;

            // Starts as OK so devices are processed when no prompt is shown; because it is kept
            // across iterations, cancelling the prompt for the first device skips every device in
            // the list.
            MessageBoxResult msgbox_result = MessageBoxResult.OK;
            foreach (DeviceParams lp in loclist)
            {
                bool bfirst = false;
                if (lp == loclist.First()) bfirst = true;

                DeviceParams lp_err = lp;
                DeviceParams lp_last = loclist.Last();

                switch (cmd)
                {
                    //Broad raw connectivity issues
                    case 0xFF24:
                        {
                            //Raw Communication Error - no ACK is returned back from one of devices in a group
                            bool show_msgbox = (lv == 1) ? true : false;  //show msgbox
                            bool check_finalize = (wParam == 1) ? true : false;
                            bool update_gui = false;
                            bool bFinalize = true;
                            bool bAlive = false;
                            bool bOffTroubled = false;
                            // A bool[] lParam must hold at least two items: index 0 is passed as
                            // the alive flag and index 1 as the offline-troubled flag.
                            if (lParam != null && (lParam is bool[]))
                            {
                                bAlive = ((bool[])lParam)[0];
                                bOffTroubled = ((bool[])lParam)[1];
                            }
                            if (ch != null)
                            {
                                update_gui = ((int)ch == 1) ? true : false;
                            }

                            if (bfirst && show_msgbox)
                            {
                                msgbox_result = ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OKCancel, lang.GetMsg((MsgID)WCommon.MsgIDTag.MSG_DSP_DISCONNECTED));
                            }

                            if (msgbox_result == MessageBoxResult.OK)
                            {
                                // Autosave stays paused for the whole disconnect and is resumed
                                // below even if finalizing was declined.
                                PauseAutosave(true);
                                if (check_finalize)
                                {
                                    bFinalize = CheckforFinalizeDSP(lp_err);
                                }
                                if (bFinalize)
                                {
                                    err = lp_err.DevMsg_Disconnect(bAlive, bOffTroubled);

                                    err = ErrorLog.Success;
                                    //if current device is deleted, find other device as CURRROZ
                                    bool bCurrent = lp_err.IsCurrent;
                                    if (bCurrent)
                                    {
                                        // Replacement search: after the lost device is found,
                                        // dp_other tracks each later device, so with [A, lost, C,
                                        // D] it ends as D; if a later device is incompatible the
                                        // one just before it is taken instead, and that is null
                                        // when it is the lost device itself.
                                        DeviceParams dp_other = null;
                                        int idx = 0;
                                        bool bfind = false;
                                        foreach (DeviceParams dp in devices_list)
                                        {
                                            if (bfind)
                                            {
                                                dp_other = dp;
                                                if (dp_other != null && dp_other.IsIncompatible)
                                                {
                                                    //Compatible device shall be placed prior to the incompatible device
                                                    dp_other = (idx > 0 && devices_list[idx - 1].ID != lp_err.ID) ? devices_list[idx - 1] : null;
                                                    break;
                                                }
                                            }
                                            if (dp.ID == lp_err.ID)
                                            {
                                                bfind = true;
                                            }
                                            idx++;
                                        }
                                        //find a compatible device 
                                        if (dp_other == null)
                                        {
                                            foreach (DeviceParams dp in devices_list)
                                            {
                                                if (dp.ID == lp_err.ID)
                                                {
                                                    //Failure to find a compatible device
                                                    break;
                                                }
                                                if (dp != null && dp.IsSelectable)
                                                {
                                                    dp_other = dp;
                                                    break;
                                                }
                                            }
                                        }
                                        // With no selectable replacement the current device is
                                        // cleared and a GUI refresh is forced regardless of ch.
                                        if (dp_other != null && dp_other.IsSelectable)
                                        {
                                            SetCurrentDevice(dp_other, false);
                                        }  //do not enter online Read mode
                                        else
                                        {
                                            SetCurrentDevice(null, false);
                                            update_gui = true;
                                        }

                                        if (lp_err.FWRevision < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.LIVE_AUDIOnDATA))
                                        {
                                            uint fw_inc = (uint)SWRevision;
                                            foreach (DeviceParams dp in devices_list)
                                            {
                                                if ((dp.Gender != DeviceGender.SingleChannel)
                                                    && (dp.SN != lp_err.SN)
                                                    && (dp.FWRevision < fw_inc))
                                                {
                                                    fw_inc = dp.FWRevision;
                                                }
                                            }
                                        }
                                    }

                                    //Notify to Workspace which are attached to AppView
                                    MainWin.Workspace_RemoveDevice(lp_err);

                                    // The break right after Remove matters: continuing the foreach
                                    // over a modified List would throw.
                                    foreach (DeviceParams dp in devices_list)
                                    {
                                        //Handle for the group devices
                                        if (dp == lp_err)
                                        {
                                            dp.Dispose();
                                            this.devices_list.Remove(dp);
                                            break;
                                        }
                                    }

                                    // The refresh only applies when the removed device was the
                                    // current one.
                                    if (update_gui)
                                    {
                                        if (bCurrent)
                                        {
                                            MainWin.UpdateGUI_onSetCurrDevice(false);
                                        }
                                    }
                                }
                                PauseAutosave(false);
                            }
                        }
                        break;

                    case 0xFF27:
                        {
                            // Keep-alive is stopped first, with cmd passed along, so no keep-alive
                            // messages go out while the device is being taken down.
                            lp_err.DisableKeepAlive(true, (uint)cmd);     //prevent keepalive_msg

                            // Reconnect settings are captured from the current online state and
                            // firmware type before the disconnect or offline call below.
                            lp_err.devinfo.rcxn_flag.bReconnectWithSync = lp_err.IsOnline;
                            lp_err.devinfo.rcxn_flag.fwtype = lp_err.FWType;

                            lp_err.devinfo.Gender = DeviceGender.SingleChannel;
                            // A positive wParam selects the inconsistent state directly; zero
                            // means the CLink state.
                            if (wParam > 0)			//custom inconsistent state
                                lp_err.devinfo.Inconsistent = (InconsistentState)wParam;
                            else
                                lp_err.devinfo.Inconsistent = InconsistentState.CLink;

                            // Child windows for the device are closed before it is disconnected
                            // (wParam 0) or set offline (other values), and the main window is
                            // notified last.
                            MainWin.CloseAllChild(lp_err);
                            if (wParam == 0) lp_err.DevMsg_Disconnect(true);
                            else lp_err.DevMsg_SetOffline();
                            MainWin.OnConnectionError(lp_err);
                        }
                        break;
                }
            }
            return err;
        }
    }
}
