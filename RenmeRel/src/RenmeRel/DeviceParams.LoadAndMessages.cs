/*
 * Reads a device's per-block binary data (live memories, hardware presets and link blocks) from a
 * file stream. It lists which block tabs are active and copies whole live memories. It also
 * handles device replies: each reply is classified as an acknowledgement or an error, logged, sent
 * to the matching state machine or opcode-specific handling, and on error the outgoing-message
 * timer is reset. Keep-alive real-time info replaces the device state; values saved before that
 * copy are compared with the new ones to decide which UI parts to refresh. The state machine entry
 * points at the end refuse to start a machine whose state is not 0.
 */
namespace RenmeRel
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using XF_CoreCommon;
    using XF_CoreShared;
    using XF_CoreMessages;
    using XF_FWUpdaterSOLNEREX.Interfaces;
    using RenmeRel;
    using RenmeRel.Messages;

    public partial class DeviceParams : INotifyPropertyChanged
    {
        /// <summary>
        /// Reads live-memory data for one live memory and channel from the reader, visiting blocks
        /// in block_list order, so the stream advances one block at a time in that order. With tab
        /// all, every block reads. With allinput or alloutput, only blocks whose direction is 0 or
        /// 1 read. With a specific tab, the first block whose my_tab matches reads and the method
        /// returns at once. Any block read that fails stops the loop and returns false. If no block
        /// matches, nothing is read and the result is true.
        /// </summary>
        public bool LoadLiveMemDataFromFile(int rev, BinaryReader br, int lv, int ch, int NumChMax, XF_CoreCommon.ApplicationTab tab = XF_CoreCommon.ApplicationTab.all)
        {
            foreach (var block in block_list)
            {
                if (tab == XF_CoreCommon.WCommon.ApplicationTab.all ||
                    (tab == XF_CoreCommon.WCommon.ApplicationTab.allinput && block.direction == 0) ||
                    (tab == XF_CoreCommon.WCommon.ApplicationTab.alloutput && block.direction == 1))
                {
                    if (!block.LoadLiveMemDataFromFile_Binary(rev, br, lv, ch, NumChMax)) return false;
                }
                else if (block.my_tab == tab)
                {
                    if (!block.LoadLiveMemDataFromFile_Binary(rev, br, lv, ch, NumChMax)) return false;
                    return true;
                }
            }
            return true;
        }

        public bool LoadHWPresetDataFromFile(int rev, BinaryReader br, int ch, XF_CoreCommon.ApplicationTab tab = XF_CoreCommon.ApplicationTab.all)
        {
            // Revisions below RevChange.HWPRESET return true without touching the reader, so the
            // stream position is unchanged for the caller.
            if (rev < WCommon.RevChange.HWPRESET) return true;
            // Uses the same block selection as LoadLiveMemDataFromFile: all, input-only or
            // output-only blocks in list order, or a single block with the requested tab.
            foreach (var block in block_list)
            {
                if (tab == XF_CoreCommon.WCommon.ApplicationTab.all ||
                    (tab == XF_CoreCommon.WCommon.ApplicationTab.allinput && block.direction == 0) ||
                    (tab == XF_CoreCommon.WCommon.ApplicationTab.alloutput && block.direction == 1))
                {
                    if (!block.LoadHWPresetDataFromFile_Binary(rev, br, ch)) return false;
                }
                else if (block.my_tab == tab)
                {
                    if (!block.LoadHWPresetDataFromFile_Binary(rev, br, ch)) return false;
                    return true;
                }
            }
            return true;
        }

        public bool LoadLinkBlockFromFile(int rev, BinaryReader br, XF_CoreCommon.ApplicationTab tab = XF_CoreCommon.ApplicationTab.all)
        {
            // Revisions below RevChange.LINKBLOCK return true before reading, leaving the stream
            // where it was.
            if (rev < WCommon.RevChange.LINKBLOCK) return true;
            foreach (var block in block_list)
            {
                if (tab == XF_CoreCommon.WCommon.ApplicationTab.all ||
                    (tab == XF_CoreCommon.WCommon.ApplicationTab.allinput && block.direction == 0) ||
                    (tab == XF_CoreCommon.WCommon.ApplicationTab.alloutput && block.direction == 1))
                {
                    // Each block's link manager is given the block's own tab, not the requested
                    // tab, so allinput or alloutput still loads each block under its real tab.
                    if (!block.linkman.LoadFromFile_Binary(rev, block.my_tab, br)) return false;
                }
                else if (block.my_tab == tab)
                {
                    if (!block.linkman.LoadFromFile_Binary(rev, block.my_tab, br)) return false;
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills list with block tabs and returns how many entries are valid; entries past the
        /// count keep their earlier values. Flag -2 selects blocks that are not bypassed on some
        /// channel of a non-empty live memory. Flag -1 selects every block. Any other flag selects
        /// blocks whose direction equals it.
        /// </summary>
        public int GetBlockTabList(int flag, ref XF_CoreCommon.ApplicationTab[] list)
        {
            if (list == null)
            {
                // A null list is replaced by a new 26-entry array with every entry set to other,
                // and the caller receives it through ref.
                list = new XF_CoreCommon.ApplicationTab[26];
                for (int i = 0; i < 26; i++)
                    list[i] = XF_CoreCommon.WCommon.ApplicationTab.other;
            }
            int count = 0;
            foreach (var block in block_list)
            {
                if (flag == -2)
                {
                    bool onlive = false;
                    // Stops at the first non-bypassed channel found in any non-empty live memory.
                    // One active channel is enough to list the block.
                    for (int lv = 0; lv < block.NumLive; lv++)
                    {
                        if (!renmerel.IsLiveMemEmpty(lv))
                        {
                            for (int ch = 0; ch < block.NumMod; ch++)
                            {
                                if (!block.GetBypass(lv, ch))
                                {
                                    onlive = true;
                                    break;
                                }
                            }
                        }
                        if (onlive) break;
                    }
                    if (onlive)
                    {
                        list[count] = block.my_tab;
                        count++;
                    }
                }
                else if (flag == -1 || block.direction == flag)
                {
                    list[count] = block.my_tab;
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// For any firmware type other than NOS, and for tabs with direction 0 (which includes tabs
        /// not found in block_list), the result is true. For a NOS output tab outside the light
        /// list, only channels below NumModOutClassic are active. For example, with
        /// NumModOutClassic 4, channel 3 gives true and channel 4 gives false. A direction other
        /// than 0 or 1 gives false.
        /// </summary>
        public bool IsActiveIfLight(XF_CoreCommon.ApplicationTab tab, int ch)
        {
            int tabdir = GetDirectionFromTab(tab);
            if (FWType != WCommon.FWType.NOS)
            {
                return true;
            }
            if (tabdir == 0)
            {
                return true;
            }
            if (IsBlockTabInLightList(tab))
            {
                return true;
            }
            if (tabdir == 0 && ch < NumModInClassic)
            {
                return true;
            }
            if (tabdir == 1 && ch < NumModOutClassic)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The fixed set of tabs that count as active on any channel when IsActiveIfLight checks
        /// NOS firmware.
        /// </summary>
        public bool IsBlockTabInLightList(ApplicationTab tab)
        {
            if (tab == ApplicationTab.mixer) return true;
            if (tab == ApplicationTab.outmodule) return true;
            if (tab == ApplicationTab.gainout) return true;
            if (tab == ApplicationTab.delayout) return true;
            if (tab == ApplicationTab.eqout1) return true;
            if (tab == ApplicationTab.eqout2) return true;
            if (tab == ApplicationTab.limiter) return true;
            return false;
        }

        /// <summary>
        /// Returns the module count of the first block whose tab matches, or 0 when no block has
        /// that tab.
        /// </summary>
        public int GetNumModuleFromTab(XF_CoreCommon.ApplicationTab tab)
        {
            foreach (var block in block_list)
                if (block.my_tab == tab)
                    return block.NumMod;
            return 0;
        }

        /// <summary>
        /// Returns the first matching block's direction; an unknown tab gives 0, the same value as
        /// an input block.
        /// </summary>
        public int GetDirectionFromTab(XF_CoreCommon.ApplicationTab tab)
        {
            foreach (var block in block_list)
                if (block.my_tab == tab)
                    return block.direction;
            return 0;
        }

        /// <summary>
        /// Copies pins, modules and live info from live memory srclv into dstlv, then copies
        /// parameters channel by channel up to NumModMax across all tabs. Copying a live memory
        /// onto itself does nothing.
        /// </summary>
        public void CopyLiveMem(int srclv, int dstlv, bool bAllLiveInfo)
        {
            if (srclv == dstlv) return;
            for (int i = 0; i < NumPinIn; i++) pin_input[dstlv][i].Copy(pin_input[srclv][i]);
            for (int i = 0; i < NumPinOut; i++) pin_output[dstlv][i].Copy(pin_output[srclv][i]);
            for (int i = 0; i < NumModIn; i++) module_input[dstlv][i].CopyFrom(module_input[srclv][i]);
            for (int i = 0; i < NumModOut; i++) module_output[dstlv][i].CopyFrom(module_output[srclv][i]);
            int presetsrc = 0;
            // Despite its name, presetsrc holds the destination's own preset, so it can be put
            // back after the live-info copy overwrites it.
            if (!bAllLiveInfo)
                presetsrc = devinfo.live_info[dstlv].preset;
            devinfo.live_info[dstlv].Copy(devinfo.live_info[srclv]);
            if (!bAllLiveInfo)
            {
                // When not all live info is copied, the destination keeps its preset and is marked
                // modified.
                devinfo.live_info[dstlv].preset = presetsrc;
                devinfo.live_info[dstlv].bModified = true;
            }
            for (int ch = 0; ch < NumModMax; ch++)
                CopyParams(this, srclv, ch, ApplicationTab.all, dstlv, ch, ApplicationTab.all, false);
        }

        /// <summary>
        /// Handles one request/reply pair. It works out whether the reply is an error, logs it,
        /// then moves the matching state machine forward or ends it. Replies not claimed by a state
        /// machine go to DHCP handling or per-opcode handling, and on error the outgoing-message
        /// timer is reset. The return value is 0 in every case.
        /// </summary>
        public int ParseRcvdMessage(BlockingMessage msg)
        {
            bool bAckError = false;
            // For high-level replies to messages sent with an ID payload, both IDs are parsed.
            // When both parse but differ, the reply is logged as a debug string showing the first
            // byte of each message in hex; processing still continues.
            if (msg.rcvmsg.protocol_type == WCommon.ProtocolTypeMan.HighLevel &&
                msg.sndmsg.payload_ver == WCommon.PayloadVerMan.wMsgID)
            {
                ErrorLog snd, rcv;
                uint sndID = uint.MaxValue;
                uint rcvID = uint.MaxValue;
                snd = MsgParser.Parse_GetIDMsg(msg.sndmsg.msg.data, msg.sndmsg.msg.len, ref sndID);
                rcv = MsgParser.Parse_GetIDMsg(msg.rcvmsg.msg.data, msg.rcvmsg.msg.len, ref rcvID);
                if (snd == ErrorLog.Success && rcv == ErrorLog.Success && (sndID != rcvID))
                    renmerel.logman.OutDebugString("Il messaggio è giusto ma non è per lui (cit.) [0x" + msg.rcvmsg.msg.data[0].ToString("X2") + " from  0x" + msg.sndmsg.msg.data[0].ToString("X2") + "]", false);
            }
            if (msg.rcvmsg.err != (int)ErrorLog.Success)
            {
                // The ACK is parsed into locals that nothing below reads.
                if (msg.rcvmsg.protocol_type == WCommon.ProtocolTypeMan.HighLevel)
                {
                    byte id_rcvr = 0, id_s = 0;
                    bool is_seclvl_error = false, set_true = false;
                    MsgParser.Parse_ACK_HL(msg.rcvmsg.msg.data, msg.rcvmsg.msg.len, ref id_rcvr, ref id_s, ref is_seclvl_error, ref set_true);
                }
                // A streaming-warning acknowledgement shows a warning dialog and is not treated as
                // an error.
                if (msg.rcvmsg.err == (int)ErrorLog.Ackwarningstream)
                {
                    renmerel.MainWin.ShowStreamingParamsWarning();
                    bAckError = false;
                } 
                else bAckError = true;
            }
            else if (msg.rcvmsg.msg.data != null && msg.rcvmsg.msg.len == 1 && msg.rcvmsg.msg.data[0] != WCommon.DevOpcode.MISC_RCVD_ACKOK)
            {
                bAckError = true;
                if (msg.rcvmsg.msg.data[0] == WCommon.DevOpcode.MISC_RCVD_ACKERR_ASYNC)
                    msg.rcvmsg.err = (int)ErrorLog.AckerrorAsync;
            }
            int payloadinfo = 0;
            // The extra value logged is the second sent byte for audio-data sets. For high-level
            // error replies at least 10 bytes long, it is the tenth reply byte; otherwise it is 0.
            if (msg.sndmsg.coderef == WCommon.DevOpcode.DEVINFO_SET_AUDIODATA)
            { 
                payloadinfo = msg.sndmsg.msg.data[1];
            } 
            else if (
                bAckError &&
                msg.rcvmsg.protocol_type == WCommon.ProtocolTypeMan.HighLevel &&
                msg.rcvmsg.msg.len >= 10
                )
            {
                payloadinfo = msg.rcvmsg.msg.data[9];
            }
            renmerel.logman.Log(msg.sndmsg.coderef, (int)SN, (uint)msg.rcvmsg.err, 0, msg.sndmsg.lv_curr, msg.sndmsg.ch_curr, payloadinfo);

            bool sm_found = false;
            // HandleStateMachineError returns false in every case, so after an error the DHCP and
            // per-opcode branches below still run.
            if (bAckError)
            {
                sm_found = HandleStateMachineError(msg.sndmsg.statemachineref, ((ErrorLog)msg.rcvmsg.err));
            }
            else
            {
                // Only the first machine whose opcode equals the sent statemachineref is
                // considered. A machine that is not processing still counts as found but is not
                // advanced.
                foreach (var sm in sm_list)
                {
                    if (msg.sndmsg.statemachineref == sm.opcode)
                    {
                        sm_found = true;
                        if (!sm.bProcess)
                        {
                            break;
                        }
                        sm.GoToNextStep(msg.rcvmsg.msg.data, msg.rcvmsg.msg.len);
                        break;
                    }
                }
            }
            if (!sm_found)
            {
                // Clearing bAckError here also skips the timer reset at the end of the method.
                if (msg.sndmsg.statemachineref == WCommon.DevOpcode.SET_DHCP)
                {
                    sm_found = true;
                    renmerel.StateMachine_ChangeDHCP_RcvdMessage(msg.rcvmsg.msg.data, msg.rcvmsg.msg.len);
                    if (bAckError)
                        bAckError = false; //Not Show dialog in handle of message
                }
            }
            if (!sm_found)
            {
                // When statemachineref has every LAN7T5x_DIRECT bit set, coderef is replaced by
                // it, so the opcode branches below compare against the state-machine opcode.
                if ((msg.sndmsg.statemachineref & WCommon.DevOpcode.LAN7T5x_DIRECT) == WCommon.DevOpcode.LAN7T5x_DIRECT)
                    msg.sndmsg.coderef = msg.sndmsg.statemachineref;
                if (msg.sndmsg.coderef == WCommon.DevOpcode.MISC_SET_ASYNCMSG)
                {//Reset the Async Flag
                    devinfo.@async = new AsyncFlagMan();
                }
                else if (msg.sndmsg.coderef == WCommon.DevOpcode.BROADCAST_SET_ETHINFO)
                {//new eth0 address
                    // The new address is taken from bytes 9 to 12 of the sent message, not from
                    // the reply.
                    byte[] adr = new byte[4];
                    adr[0] = msg.sndmsg.msg.data[9];
                    adr[1] = msg.sndmsg.msg.data[10];
                    adr[2] = msg.sndmsg.msg.data[11];
                    adr[3] = msg.sndmsg.msg.data[12];
                    DevMsg_SendNewAddress_Return(msg.type == GUIEventTypeEnum.RCV_OK, msg.rcvmsg.msg.data, msg.rcvmsg.msg.len, adr, false, msg.sndmsg.statemachineref, true);
                }
                else if (msg.sndmsg.coderef == WCommon.DevOpcode.SECURITY_SEND_LCDPASSWORD)
                {
                    // A non-negative LCDpswd is reported as enabled and a negative one as
                    // disabled. The BT pincode branch below follows the same rule.
                    if (devinfo.security.LCDpswd >= 0)
                        renmerel.ShowMessageBox(MessageBoxType.Information, MessageBoxButton.OK, renmerel.lang.GetMsg(XF_CoreShared.MsgID.SecurityLCD_Enable));
                    else
                        renmerel.ShowMessageBox(MessageBoxType.Information, MessageBoxButton.OK, renmerel.lang.GetMsg(XF_CoreShared.MsgID.SecurityLCD_Disable));
                }
                else if (msg.sndmsg.coderef == WCommon.DevOpcode.LAN7T5xWIFI_SET_PAIRINGMODE ||
                    msg.sndmsg.coderef == WCommon.DevOpcode.BT_SET_PAIRINGMODE ||
                    msg.sndmsg.coderef == WCommon.DevOpcode.BT_CONNECT_TO)
                {
                    renmerel.MainWin.UpdateGUI_onBTStateChange();
                }
                else if (msg.sndmsg.coderef == WCommon.DevOpcode.BT_SET_PINCODE)
                {
                    if (bluetooth.pincode >= 0)
                        renmerel.ShowMessageBox(MessageBoxType.Information, MessageBoxButton.OK, renmerel.lang.GetMsg(XF_CoreShared.MsgID.BTPincode_Enable));
                    else
                        renmerel.ShowMessageBox(MessageBoxType.Information, MessageBoxButton.OK, renmerel.lang.GetMsg(XF_CoreShared.MsgID.BTPincode_Disable));
                }
            }
            if (bAckError)
            {
                // Chooses the timer value from bits 4 to 6 of the sent opcode; for a secondary
                // message, the second byte is used instead of the first. For example, 0x45 gives
                // (0x45 & 0x70) >> 4 = 4, so the value is 9; 0x23 gives 2, so the value is 11.
                // Other error kinds, or a null sent payload, keep 9.
                int timer_restore_ms = 9;
                if (msg.rcvmsg.err == (int)ErrorLog.Ackerror ||
                    msg.rcvmsg.err == (int)ErrorLog.AckerrorAsync ||
                    msg.rcvmsg.err == (int)ErrorLog.Acktimeout ||
                    msg.rcvmsg.err == (int)ErrorLog.Ackoverload)
                {
                    if (msg.sndmsg.msg.data != null)
                    {
                        byte opID = msg.sndmsg.msg.data[0];
                        if (opID == WCommon.DevOpcode.SECONDARY_MSG_SET)
                            opID = msg.sndmsg.msg.data[1];

                        opID = (byte)((opID & 0x70) >> 4);
                        if (opID == 4 ||
                            opID == 5 ||
                            opID == 7)
                        {
                            timer_restore_ms = 9;
                        }
                        else
                        {
                            timer_restore_ms = 11;
                        }
                    }
                }
                renmerel.DSPSendCommand(ID, true, GUICommandEnum.CHANGE_TIMER_OUTMSG_RESET, 0, 0, timer_restore_ms);
            }
            // The message counter wraps to 0 once it passes COUNT_MAX_MSG.
            count_msg++;
            if (count_msg > COUNT_MAX_MSG)
                count_msg = 0;

            return 0;
        }

        public int ParseRcvdAsyncMessage(RcvdMsg msg, bool bMultiCast)
        {
            return 0;
        }

        /// <summary>
        /// Ends the first state machine whose opcode matches, passing it the error, but only if
        /// that machine is processing. It returns false whether or not a machine matched.
        /// </summary>
        public bool HandleStateMachineError(uint opcode, ErrorLog err)
        {
            foreach (var sm in sm_list)
            {
                if (opcode != sm.opcode) continue;
                if (!sm.bProcess)
                {
                    break;
                }
                sm.End(err);
                break;
            }
            return false;
        }

        /// <summary>
        /// Logs keep-alive restoration with the value 1 in the third log field, queues a new
        /// keep-alive and refreshes the device info UI. The Restored branch of
        /// HandleKeepAliveRTInfo does the same steps with 0 in that field.
        /// </summary>
        void OnNotifyKeepAliveRestored()
        {
            renmerel.logman.Log(32795u, (int)SN, (uint)1, (byte)keepalive.DIV_FACTOR, 0);
            renmerel.EnqueueMessageKeepAlive(this, renmerel.keepalive_params);
            renmerel.MainWin.UpdateGUI_onDSPInfoUIChanged();
        }

        /// <summary>
        /// Handles one real-time-info keep-alive reply. Busy replies are ignored; other errors go
        /// to the keep-alive attempt manager. On success, the device state is replaced by the new
        /// info and its changes are passed to the UI. It returns the reply's error code: 0 for busy
        /// or disabled keep-alive, and Success on the full path.
        /// </summary>
        public int HandleKeepAliveRTInfo(RealTimeInfoMan info)
        {
            // A servant in the inconsistent state returns the error before any state is updated.
            if (Gender == DeviceGender.Servant)
            {
                if (Inconsistent == InconsistentState.Is)
                    return info.err;
            }
            if (IsInStandBy)
            {
                //** Recover of someIs in Standby is wrong, this skip the error for a more number of timec as specified **
                if (info.err != (int)WCommon.ErrorLog.Success)
                {
                    // While in standby, the first 5 errors in a row are turned into success,
                    // raising the counter to 5. The sixth finds the counter at 5, marks the last
                    // attempt, resets the counter and lets the error through. Any success resets
                    // the counter.
                    if (devinfo.state.count_standby_error < 5)
                    {
                        devinfo.state.count_standby_error++;
                        info.err = (int)WCommon.ErrorLog.Success;
                    }
                    else
                    {
                        keepalive.SetLastAttempt();
                        devinfo.state.count_standby_error = 0;
                    }
                }
                else
                {
                    devinfo.state.count_standby_error = 0;
                }
            }
            if (info.err == (int)WCommon.ErrorLog.Ackbusy)
            {
                return 0;
            }
            if (info.err != (int)WCommon.ErrorLog.Success)
            {
                // Counts one failed attempt. Only when all attempts are used up is the failure
                // reported, and then only if the device is current or the error is not Dsppause,
                // and the connection is not already marked lost.
                KeepAliveErrorManagerRet kret = keepalive.NewAttempt();
                if (kret == KeepAliveErrorManagerRet.AllAttempsFinished)
                {
                    if ((bCurrent ||
                        info.err != (int)ErrorLog.Dsppause) &&
                        !IsConnectionLost)
                    {
                        renmerel.logman.Log(65317u, (int)SN, (uint)info.err, (byte)keepalive.Attempt, 0);
                        // While the production-test UI is visible, the timer reset and the dialog
                        // are both skipped; the log entry above is still written.
                        if (!renmerel.MainWin.ViewModel.ProductionTestUI_IsVisible)
                        {
                            renmerel.DSPSendCommand(0, true, GUICommandEnum.CHANGE_TIMER_OUTMSG_RESET, 0, 0, 0, null, this);
                            // The error dialog appears only when the admin data is loaded and
                            // device errors are enabled.
                            if (renmerel.admin.IsLoaded && renmerel.admin.ShowDeviceError)
                            {
                                string msg = "Device Communication Error" +
                                    "\nID = " + ID.ToString() +
                                    "\nCode = 0x" + WCommon.DevOpcode.MISC_GET_REALTIMEINFO.ToString("X4") +
                                    "\nError = 0x" + info.err.ToString("X2");
                                renmerel.ShowMessageBox(MessageBoxType.Error, MessageBoxButton.OK, msg);
                            }
                        }
                    }
                }
                else if (kret == KeepAliveErrorManagerRet.Restored)
                {
                    renmerel.logman.Log(32795u, (int)SN, (uint)0, (byte)keepalive.DIV_FACTOR, 0);
                    renmerel.EnqueueMessageKeepAlive(this, renmerel.keepalive_params);
                    renmerel.MainWin.UpdateGUI_onDSPInfoUIChanged();

                }
                return info.err;
            }
            // With keep-alive disabled, a successful reply only resets the keep-alive flag and
            // leaves the stored state untouched.
            if (keepalive.Disabled)
            {
                ResetKeepAliveFlag();
                return 0;
            }
            // Saves the values that devinfo.state.Copy below overwrites, so the UI refreshes
            // further down can fire only on a real change.
            bool[] hadBTConn = new bool[2];
            hadBTConn[0] = devinfo.state.bBTConnected;
            hadBTConn[1] = devinfo.state.bBTVisible;
            bool hadStreaming = devinfo.state.bStreaming;
            byte hadtemp = devinfo.state.curr_temp;
            bool had_bIdentEnd = devinfo.state.bIdentEnd;
            int hadsrate = devinfo.state.dante_sample_rate;
            WarningDelayFlagMan hadwdf = new WarningDelayFlagMan(); hadwdf.Copy(devinfo.state.warning_delay);
            devinfo.state.Copy(info);
            devinfo.state.bBusyInfo = true;
            if (devinfo.IsExtConnected != info.bExtConnected)
            {
                devinfo.IsExtConnected = info.bExtConnected;
                ulong sn = SN;
                int isexttrue = devinfo.IsExtConnected ? 1 : 0;
                // The 64-bit serial number is logged as two ints, high 32 bits first, then low 32
                // bits.
                renmerel.logman.Log(32837u, isexttrue, 0, 0, ID, 0, (int)(sn >> 32), (int)sn, devinfo.Name);
            }
            if (devinfo.state.bIdentEnd_DSPNotify)
            {
                // Puts back the identify-end flag held before the copy. WizardIdent_SendEndIdent's
                // guard then acts on that earlier value and finishes the identify step only if it
                // was not already finished.
                devinfo.state.bIdentEnd = had_bIdentEnd;
                WizardIdent_SendEndIdent();
            }
            if (devinfo.state.bDiagnosticsRecEnd)
            {
                StateMachine_IODiagnostics_RecEnd();
            }
            // The standby change is applied only when no standby errors are being masked; a masked
            // reply may not reflect the device's real state.
            if (devinfo.state.bStandBy != IsInStandBy &&
                devinfo.state.count_standby_error == 0)
            {
                StateMachine_SetStandby_Init(devinfo.state.bStandBy, devinfo.state.bHighPowerState, false);
            }
            if (devinfo.state.warning_delay.delay_in.bMaxOutRange ||
                devinfo.state.warning_delay.delay_in.bMinOutRange ||
                devinfo.state.warning_delay.delay_out.bMaxOutRange ||
                devinfo.state.warning_delay.delay_out.bMinOutRange)
            {
                renmerel.MainWin.ReportDelayWarning(IsCurrent, devinfo.state.warning_delay);
            }

            // Each direction is checked on its own. A warning is cleared only when that direction
            // was out of range before and no longer is, so both clearing in one update calls
            // ResetReportDelayWarning twice.
            if (!devinfo.state.warning_delay.delay_in.bMaxOutRange &&
                !devinfo.state.warning_delay.delay_in.bMinOutRange)
            {
                if (hadwdf.delay_in.bMaxOutRange || hadwdf.delay_in.bMinOutRange)
                {
                    renmerel.MainWin.ResetReportDelayWarning();
                }
            }
            if (!devinfo.state.warning_delay.delay_out.bMaxOutRange &&
                !devinfo.state.warning_delay.delay_out.bMinOutRange)
            {
                if (hadwdf.delay_out.bMaxOutRange || hadwdf.delay_out.bMinOutRange)
                {
                    renmerel.MainWin.ResetReportDelayWarning();
                }
            }
            // On CPU overload, the icon shown before is saved once when switching to Warning. It
            // is put back when the overload clears, so repeated overload replies do not overwrite
            // the saved icon.
            if (devinfo.state.bCPUOverload)
            {
                if (devinfo.StateIcon != DeviceStateIcon.Warning)
                {
                    stateincon_prev = devinfo.StateIcon;
                    devinfo.StateIcon = DeviceStateIcon.Warning;
                    renmerel.MainWin.UpdateGUI_onDSPBarChange();
                }
            }
            else if (devinfo.StateIcon == DeviceStateIcon.Warning)
            {
                devinfo.StateIcon = stateincon_prev;
                renmerel.MainWin.UpdateGUI_onDSPBarChange();
            }
            // Any successful reply that reaches this point clears the attempt count used by
            // NewAttempt above.
            keepalive.ResetAttempt();
            if (!devinfo.state.bRTInfo_LowPower)
            {
                // Low-power replies skip the keep-alive UI refresh. Otherwise the UI is told
                // whether the temperature changed from the saved value.
                bool istempDif = (hadtemp != devinfo.state.curr_temp) ? true : false;
                renmerel.MainWin.UpdateGUI_onKeepAlive(ID, bCurrent, devinfo.state, istempDif, IsInStandBy);
            }
            if (bCurrent)
            {
                renmerel.SPDIFDataPresent_State = info.bSPDIF_datapresent ? 1 : 0;
                if (devinfo.state.info_type == WCommon.GetRTInfoMan.VUMeter)
                {
                    // The BT refresh runs only for VU-meter info, only when connected or visible
                    // changed, and only when the device is now disconnected.
                    if ((hadBTConn[0] != devinfo.state.bBTConnected) ||
                        (hadBTConn[1] != devinfo.state.bBTVisible))
                    { //BT has been Connected o Disconnected
                        if (!devinfo.state.bBTConnected) //Default configuration with BT
                        {
                            renmerel.MainWin.UpdateGUI_onBTStateChange();
                        }
                    }
                }

                if (devinfo.state.dante_sample_rate != hadsrate)
                {
                    renmerel.MainWin.UpodateGUI_onSampleRateFrameSizeChange();
                }
            }
            if (devinfo.IsSync)
            {
                // The bar refreshes when streaming turns on or off, and only for synced devices.
                if ((!hadStreaming && devinfo.state.bStreaming) ||
                    (hadStreaming && !devinfo.state.bStreaming))
                {
                    renmerel.MainWin.UpdateGUI_onDSPBarChange();
                }
            }
            return info.err;
        }

        /// <summary>
        /// True when every one of the four address octets matches the PC's under the PC's subnet
        /// mask. A mask octet of 255 needs an exact match, and a mask octet of 0 lets any value
        /// pass.
        /// </summary>
        public bool IMInSWSubnetwork()
        {
            bool ret = true;
            for (int i = 0; i < 4; i++)
            {
                if ((renmerel.network_info.IP[i] & renmerel.network_info.Submask[i]) != (devinfo.comm_info.Address[i] & renmerel.network_info.Submask[i]))
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }

        public void WizardIdent_SendEndIdent()
        {
            // Runs at most once until bIdentEnd is cleared elsewhere. It sets the flag first, then
            // returns keep-alive to normal timing.
            if (!devinfo.state.bIdentEnd)
            {
                devinfo.state.bIdentEnd = true;
                keepalive.KeepAliveLooseMode = false; //Come back to normal no timeout read rt_info
                // The production-test UI takes the end-of-test path. Otherwise the app-level
                // identify wizard is notified only when the licence array activates the
                // configuration wizard.
                if (renmerel.MainWin.ViewModel.ProductionTestUI_IsVisible)
                {
                    renmerel.MainWin.ProductionTest_SendEndTest();
                }
                else
                {
                    if (renmerel.licence.IsConfWizardActivated(devinfo.lic_array, true))
                    {
                        renmerel.WizardIdent_SendEndIdent();
                    }
                }
            }
        }

        /***************************************************************************************************
         * STATE MACHINES
         ***************************************************************************************************/
        public void StateMachine_GetInitInfo_Init(bool bInit, bool bShowInEventView, bool bShortPath = false, int mockid = 0,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            // Each entry point below refuses to start a machine whose state is not 0. It packs the
            // parent opcode, return state and device into a StateMachineReturnState passed to
            // Init. This one and the sync entry point return silently when busy; the others return
            // Statemachinebusy.
            if (sm_GetInfo.state != 0) return;
            sm_GetInfo.Init(bInit, bShowInEventView, bShortPath, mockid, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        public XF_CoreCommon.ErrorLog StateMachine_FactoryDef_Init(bool bFromUI, bool bLast, int memID, Xamarin.Forms.Page hWnd,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_FactoryDef.state != 0) return WCommon.ErrorLog.Statemachinebusy;
            return sm_FactoryDef.Init(bFromUI, bLast, memID, hWnd, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        public XF_CoreCommon.ErrorLog StateMachine_SetBoardInfo_Init(SetBoardInfoEnum op_type, bool bIOInfo, bool bShowDone, bool bUpdateAtEnd, ulong[] new_licarray, Xamarin.Forms.Page hWnd = null,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SetBrdInfo.state != 0) return WCommon.ErrorLog.Statemachinebusy;
            return sm_SetBrdInfo.Init(op_type, bIOInfo, bShowDone, bUpdateAtEnd, new_licarray, hWnd, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        public XF_CoreCommon.ErrorLog StateMachine_SwitchFirmware_Init(FWSwitch mode, Xamarin.Forms.Page hWnd,
            bool bUpdateInfo = false, bool bReconnect = true, bool bStreamOff = false, bool bDoInitDevConf = true, bool bFromRMA = false, 
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SwitchFW.state != 0) return WCommon.ErrorLog.Statemachinebusy;
            return sm_SwitchFW.Init(mode, bUpdateInfo, bReconnect, bStreamOff, bDoInitDevConf, bFromRMA, hWnd, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// Called after a reconnect attempt. Success moves the firmware-switch machine on with no
        /// reply data, and failure ends it with Dspdisconnected.
        /// </summary>
        public void StateMachine_SwitchFirmware_ConnectedDevice(bool bRet)
        {
            if (bRet)
                sm_SwitchFW.GoToNextStep(null, 0);
            else sm_SwitchFW.End(WCommon.ErrorLog.Dspdisconnected);
        }

        public XF_CoreCommon.ErrorLog StateMachine_UpdateFirmware_Init(UpdateFWFunctionFlagInterface flag, string filename, Xamarin.Forms.Page hWnd = null,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_UpdateFW.state != 0) return WCommon.ErrorLog.Statemachinebusy;
            // A null page is replaced by the main window before the update machine starts.
            return sm_UpdateFW.Init(flag, filename, hWnd == null ? renmerel.MainWin : hWnd, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        public void StateMachine_SyncPCDev_Init(SyncDevPCMode mode, int swlv, int dsplv, int start_iCh, int stop_iCh, List<GroupParams> group_list, bool bShowInEventView,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SyncPcDev.state != 0) return;
            sm_SyncPcDev.Init(mode, swlv, dsplv, start_iCh, stop_iCh, group_list, bShowInEventView, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        public XF_CoreCommon.ErrorLog StateMachine_Finalize_Init(bool bShowMsg, bool bRemoveAtEnd, bool bOnClosing, bool bUseAutoSaveFinalize, Xamarin.Forms.Page hWnd,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_Finalize.state != 0) return WCommon.ErrorLog.Statemachinebusy;
            return sm_Finalize.Init(bShowMsg, bRemoveAtEnd, bOnClosing, bUseAutoSaveFinalize, hWnd, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        public XF_CoreCommon.ErrorLog StateMachine_ExportLog_Init(string filename, int iStart, int iStop, DevStatisticsInfo stat_info, Xamarin.Forms.Page hWnd,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_ExportLog.state != 0) return WCommon.ErrorLog.Statemachinebusy;
            return sm_ExportLog.Init(filename, iStart, iStop, stat_info, hWnd, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        public XF_CoreCommon.ErrorLog StateMachine_WaitForDSPReady_Init(uint timeout,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_WaitForDSPReady.state != 0) return WCommon.ErrorLog.Statemachinebusy;
            return sm_WaitForDSPReady.Init(timeout, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        public XF_CoreCommon.ErrorLog StateMachine_UpdateFirmware_wExport_Init(UpdateFWFunctionFlagInterface flag, string filename, Xamarin.Forms.Page hWnd = null,
            uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            // Forwards to Init without checking the machine's state, using the main window when no
            // page is given.
            return sm_UpdateFW_wExport.Init(flag, filename, hWnd == null ? renmerel.MainWin : hWnd, new RenmeRel.DataManager.StateMachine.StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }
    }
}
