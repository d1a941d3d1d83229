/*
 * Starts the device's state machines and checks a firmware image header against the connected
 * board. Most `_Init` methods start only when their machine's `state` is 0, meaning idle. They
 * hand it the caller's arguments plus a return-state built from the parent opcode, parent return
 * state and parent device, so the child machine can resume its caller when it finishes.
 * `VerifyHeader` walks the header byte by byte from a start offset and compares each field with
 * `devinfo.boardInfo`. Many fields have a wildcard value that matches any board. Which fields
 * appear, and how many pins each array holds, depend on `swrev` compared with `RevChange`
 * thresholds.
 */
using System;

using RenmeRel.DataManager.StateMachine;

using XF_CoreCommon;

using XF_CoreShared;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;

namespace RenmeRel
{
    public partial class DeviceParams : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Unlike most starters below, this one returns nothing, so a call made while the sync
        /// machine is busy is dropped without any signal to the caller.
        /// </summary>
        public void StateMachine_SyncDevPC_Init(SyncDevPCMode mode, int swlv, int dsplv, bool bRestoreLiveMem, bool bDoneInitSync, bool bUpdateGUI, bool bShowInEventView, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SyncDevPC.state != 0)
                return;
            // The target-typed `new` builds the return-state from the three parent arguments; with
            // all defaults (0, 0, null) the machine has no parent to jump back to.
            sm_SyncDevPC.Init(mode, swlv, dsplv, bRestoreLiveMem, bDoneInitSync, bUpdateGUI, bShowInEventView, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// Returns `Statemachinebusy` when a send-all run is already in progress; otherwise the
        /// result of the machine's own `Init` is passed straight back.
        /// </summary>
        public ErrorLog StateMachine_SendAllParams_Init(bool bFromUpdaFW, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SendAllParams.state != 0)
                return ErrorLog.Statemachinebusy;
            // The second `Init` argument is passed as null here.
            return sm_SendAllParams.Init(bFromUpdaFW, null, new StateMachineReturnState(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// A filename starts a sync-then-export run; a busy machine is reported rather than
        /// restarted.
        /// </summary>
        public ErrorLog StateMachine_SyncAndExport_Init(string filename, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SyncAndExport.state != 0)
                return ErrorLog.Statemachinebusy;
            return sm_SyncAndExport.Init(filename, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// Mirrors the export starter but runs the import machine, again passing null as its middle
        /// argument.
        /// </summary>
        public ErrorLog StateMachine_ImportAndSync_Init(string filename, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_ImportAndSync.state != 0)
                return ErrorLog.Statemachinebusy;
            return sm_ImportAndSync.Init(filename, null, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        public ErrorLog StateMachine_SyncAndUpload_Init(uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SyncAndUpload.state != 0)
                return ErrorLog.Statemachinebusy;
            return sm_SyncAndUpload.Init(null, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// The page and channel are forwarded to the QC-test machine together with the flag for the
        /// end-of-test LED step.
        /// </summary>
        public ErrorLog StateMachine_SpeakerQCTest_Init(int iCh, bool bStartTestLEDatEnd, Xamarin.Forms.Page win, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SpeakerQCTest.state != 0)
                return ErrorLog.Statemachinebusy;
            return sm_SpeakerQCTest.Init(iCh, bStartTestLEDatEnd, win, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// No machine is started here. If a parent opcode is given, control is handed back to the
        /// caller's machine at once and success is reported. The level, preset, id and label
        /// arguments are not read.
        /// </summary>
        public ErrorLog StateMachine_SavePreset_Init(int lv, int pr, uint? id, string label, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (_parent_opcode > 0)
            {
                // Both values are printed as four hex digits; for example opcode 0x12 with return
                // state 3 logs "... and jump to0003 [0012]".
                renmerel.logman.OutDebugString("... and jump to" + _parent_retstate.ToString("X4") + " [" + _parent_opcode.ToString("X4") + "]", false);
                // Jumps the parent device's machine when one was supplied, otherwise this device's
                // own, so the continuation runs on the device that issued the call.
                if(_parent_dev != null)
                    _parent_dev.StateMachine_GoTo(_parent_opcode, _parent_retstate);
                else
                    StateMachine_GoTo(_parent_opcode, _parent_retstate);
            }
            return ErrorLog.Success;
        }
        public void StateMachine_ReconnectDevice_Init(bool bManual, bool bRestartTimeOnError, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
        }

        public void StateMachine_FastDiscovery_Init(uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
        }

        public void StateMachine_IODiagnostics_RecEnd()
        {
        }

        /// <summary>
        /// Reports success without reading any of its arguments and without starting a machine.
        /// </summary>
        public ErrorLog StateMachine_SetStandby_Init(bool bStandby, bool bProtection, bool bSendDSP, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            return ErrorLog.Success;
        }

        public void StateMachine_IOTest_SetValue(int wParam)
        {
        }

        /// <summary>
        /// The protocol, tab, level, channel mask, custom-only flag and FIR parameters are
        /// forwarded unchanged to the FIR machine's `Init`.
        /// </summary>
        public ErrorLog StateMachine_SendFIRCustom_Init(ProtocolType protocol, ApplicationTab tab, int lv, bool[] vch, bool bOnlyCustom, FIRChannelParams param, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SendFIRCustom.state != 0)
                return ErrorLog.Statemachinebusy;
            return sm_SendFIRCustom.Init(protocol, tab, lv, vch, bOnlyCustom, param, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// The amplifier config matrix and the optional page go to the amplifier-config machine; it
        /// is refused while that machine is busy.
        /// </summary>
        public ErrorLog StateMachine_SetAmpliConfig_Init(AmpliConfigInfo[] matrix, Xamarin.Forms.Page hWnd = null, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SetAmpliConfig.state != 0)
                return ErrorLog.Statemachinebusy;
            return sm_SetAmpliConfig.Init(matrix, hWnd, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// A null `new_val` is forwarded as is; the reconnect and switch-to-target flags pass
        /// through to the revision machine.
        /// </summary>
        public ErrorLog StateMachine_SetHWFixRevision_Init(uint? new_val, bool bReconnect, bool switchToTarget, Xamarin.Forms.Page hWnd = null, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SetHWFixRevision.state != 0)
                return ErrorLog.Statemachinebusy;
            return sm_SetHWFixRevision.Init(new_val, bReconnect, switchToTarget, hWnd, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// Like the SyncDevPC starter, this returns void and silently does nothing if a
        /// manufacturing test is already running.
        /// </summary>
        public void StateMachine_ManProductTest_Init(ManTestType type, ManProdTest_FileInfo file_info, WaitingParamsInterface waitbar, Xamarin.Forms.Page hWnd, uint _parent_opcode = 0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_ManProductTest.state != 0)
                return;
            sm_ManProductTest.Init(type, file_info, waitbar, hWnd, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// Lets callers poll whether a manufacturing test is still in progress; any non-zero state
        /// counts as running.
        /// </summary>
        public bool StateMachine_ManProductTest_IsOn()
        {
            return sm_ManProductTest.state != 0;
        }

        /// <summary>
        /// A call with only `lv` and `vch` binds to this overload, not the one below, because C#
        /// prefers a candidate that needs no defaulted parameters. This one passes true as the
        /// third flag, false for mixer and crossover, and an empty return-state.
        /// </summary>
        public ErrorLog StateMachine_SendInModuleMixerAndEnable_Init(int lv, bool[] vch)
        {
            if (sm_SendInModuleMixerAndEnable.state != 0)
                return ErrorLog.Statemachinebusy;
            return sm_SendInModuleMixerAndEnable.Init(lv, vch, true, false, false, new());
        }

        /// <summary>
        /// Passes false as the third flag and lets the caller pick the mixer and crossover parts
        /// and the parent to resume.
        /// </summary>
        public ErrorLog StateMachine_SendInModuleMixerAndEnable_Init(int lv, bool[] vch, bool bMixer = false, bool bXover = false, uint _parent_opcode =0, int _parent_retstate = 0, DeviceParams _parent_dev = null)
        {
            if (sm_SendInModuleMixerAndEnable.state != 0)
                return ErrorLog.Statemachinebusy;
            return sm_SendInModuleMixerAndEnable.Init(lv, vch, false, bMixer, bXover, new(_parent_opcode, _parent_retstate, _parent_dev));
        }

        /// <summary>
        /// Returns the first field that does not match the board, or `no_errors` when every field
        /// matches or is a wildcard. Fields are read in a fixed order, and `offset` must point at
        /// the first header byte. Multi-byte fields go through `BitConverter`, so they are read in
        /// the platform's byte order. `maxch` only sets pin counts for revisions below
        /// `NUMCHSW_MAX_OPT`.
        /// </summary>
        public ErrorUpdateFW VerifyHeader(int swrev, int maxch, byte[] data, int offset)
        {
            // These stay -1 when the header holds 0xFF for the count. A pin loop bounded by -1
            // runs zero times, so for newer revisions a wildcard count also means that pin group
            // takes no bytes.
            int nNumIn = -1;
            int nNumOut = -1;
            int nNumAuxIn = -1;
            int nNumAuxOut = -1;
            int nNumAuxAd = -1;

            // For these revisions 13 ushorts (26 bytes) lead the header. Each is split into eight
            // 2-bit values, none of which is kept or compared, so this block only moves `offset`
            // past those bytes.
            if (swrev >= RevChange.LICENCE)
            {
                ushort[] damy_id = new ushort[13];
                for (int i = 0; i < 13; i++)
                {
                    damy_id[i] = BitConverter.ToUInt16(data, offset);
                    offset += 2;
                }
                for (int i = 0; i < 13; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        _ = (byte)((damy_id[i] >> 2 * j) & 3);
                    }
                }
            }

            // 0xFF matches any core, and 0xFE introduces a list of allowed cores. Any other value
            // must equal the board's core version exactly.
            byte CoreVer = data[offset];
            if ((CoreVer != 0xFF) && (CoreVer != 0xFE) && (CoreVer != this.devinfo.boardInfo.CoreVer))
                return ErrorUpdateFW.core_ver;
            offset += 1;
            // The list is a count byte followed by that many version bytes. Every entry is read
            // even after a match so that `offset` ends just past the list. For example, FE 03 05
            // 07 09 on a core-7 board passes and uses five bytes.
            if (CoreVer == 0xFE)
            {
                int num_CoreVer = data[offset];
                offset += 1;
                bool suitable_ver = false;
                for (int i = 0; i < num_CoreVer; i++)
                {
                    CoreVer = data[offset];
                    offset += 1;
                    if (CoreVer == devinfo.boardInfo.CoreVer)
                    {
                        suitable_ver = true;
                    }
                }
                // A list of count 0 allows no board at all and always fails here.
                if (!suitable_ver)
                    return ErrorUpdateFW.core_ver;
            }

            // The board version uses the same encoding as the core version: 0xFF matches any
            // board, and 0xFE starts a count-prefixed list.
            byte BoardVer = data[offset];
            if ((BoardVer != 0xFF) && (BoardVer != 0xFE) && (BoardVer != devinfo.boardInfo.BoardVer))
                return ErrorUpdateFW.board_ver;
            offset += 1;
            if (BoardVer == 0xFE)
            {
                int num_BoardVer = data[offset];
                offset += 1;
                bool suitable_ver = false;
                for (int i = 0; i < num_BoardVer; i++)
                {
                    BoardVer = data[offset];
                    offset += 1;
                    if (BoardVer == devinfo.boardInfo.BoardVer)
                    {
                        suitable_ver = true;
                    }
                }
                if (!suitable_ver)
                    return ErrorUpdateFW.board_ver;
            }

            // The board family has no list form, only the 0xFF wildcard, and the byte exists only
            // from the `BOARD_FAMILY` revision on.
            if (swrev >= RevChange.BOARD_FAMILY)
            {
                byte BoardFamily = data[offset];
                if ((BoardFamily != 0xFF) && (BoardFamily != devinfo.boardInfo.BoardFamily))
                    return ErrorUpdateFW.board_family;
                offset += 1;
            }

            byte DSPModel = data[offset];
            if ((DSPModel != 0xFF) && (DSPModel != devinfo.boardInfo.DSPModel))
                return ErrorUpdateFW.dsp_model;
            offset += 1;

            byte MCUModel = data[offset];
            if ((MCUModel != 0xFF) && (MCUModel != devinfo.boardInfo.MCUModel))
                return ErrorUpdateFW.mcu_model;
            offset += 1;
            byte FlashModel = data[offset];
            if ((FlashModel != 0xFF) && (FlashModel != devinfo.boardInfo.FlashModel))
                return ErrorUpdateFW.flash_model;
            offset += 1;

            // The clock byte is compared with `boardInfo.clock`; 0xff means any clock.
            byte DSPClk = data[offset];
            if ((DSPClk != 0xff) && (DSPClk != devinfo.boardInfo.clock))
                return ErrorUpdateFW.dsp_clock;
            offset += 1;

            // Headers older than `BTMODEL` have no Bluetooth-model byte, so `offset` is not
            // advanced for it.
            if (swrev >= RevChange.BTMODEL)
            {
                byte BTModel = data[offset];
                if ((BTModel != 0xFF) && (BTModel != devinfo.boardInfo.BTModel))
                    return ErrorUpdateFW.bt_model;
                offset += 1;
            }

            // A two-byte field whose wildcard is 0xFFFF.
            ushort manufacturer_id = BitConverter.ToUInt16(data, offset);
            if ((manufacturer_id != 0xffff) && (manufacturer_id != devinfo.boardInfo.manufacturer_id))
                return ErrorUpdateFW.manufacturer_id;
            offset += 2;

            byte num_HW_in = data[offset];
            // The count is kept before the comparison because it later bounds the input pin
            // arrays.
            nNumIn = (num_HW_in != 0xff) ? num_HW_in : (-1);
            if ((num_HW_in != 0xff) && (num_HW_in != devinfo.boardInfo.num_HW_in))
                return ErrorUpdateFW.num_HW_in;
            offset += 1;

            byte num_HW_out = data[offset];
            nNumOut = (num_HW_out != 0xff) ? num_HW_out : (-1);
            if ((num_HW_out != 0xff) && (num_HW_out != devinfo.boardInfo.num_HW_out))
                return ErrorUpdateFW.num_HW_out;
            offset += 1;

            if (swrev >= RevChange.FIXHWREVISION)
            {
                // Both all-zero and all-ones mean any revision here, unlike the one-byte fields,
                // where only 0xFF does.
                uint HWFix_Revision = BitConverter.ToUInt32(data, offset);
                if ((HWFix_Revision != 0x00000000) && (HWFix_Revision != 0xFFFFFFFF) && (HWFix_Revision != devinfo.boardInfo.HWFix_Revision))
                    return ErrorUpdateFW.hwfix_revision;
                offset += 4;
            }

            if (swrev >= RevChange.AMPLI_PINAUX)
            {
                // The three aux counts come from the header only when the layout has them;
                // otherwise they stay -1, but the aux pin block below is then skipped by the same
                // revision test.
                byte num_aux_ad = data[offset];
                nNumAuxAd = (num_aux_ad != 0xff) ? num_aux_ad : (-1);
                if ((num_aux_ad != 0xff) && (num_aux_ad != devinfo.boardInfo.num_aux_ad))
                    return ErrorUpdateFW.num_aux_ad;
                offset += 1;

                byte num_aux_in = data[offset];
                nNumAuxIn = (num_aux_in != 0xff) ? num_aux_in : (-1);
                if ((num_aux_in != 0xff) && (num_aux_in != devinfo.boardInfo.num_aux_in))
                    return ErrorUpdateFW.num_aux_in;
                offset += 1;

                byte num_aux_out = data[offset];
                nNumAuxOut = (num_aux_out != 0xff) ? num_aux_out : (-1);
                if ((num_aux_out != 0xff) && (num_aux_out != devinfo.boardInfo.num_aux_out))
                    return ErrorUpdateFW.num_aux_out;
                offset += 1;
            }

            if (swrev >= RevChange.SERIAL_CHECKHEADER)
            {
                // Serial number: 0 and `ulong.MaxValue` both mean any unit; any other value ties
                // the image to a single board.
                ulong SN = BitConverter.ToUInt64(data, offset);
                if ((SN != 0ul) && (SN != ulong.MaxValue) && (SN != devinfo.boardInfo.SN))
                    return ErrorUpdateFW.sn;
                offset += 8;
            }

            if (swrev >= RevChange.DAUGHTERSN)
            {
                // The daughter-board serial uses the same two wildcards as the main serial.
                ulong daughterSN = BitConverter.ToUInt64(data, offset);
                if ((daughterSN != 0ul) && (daughterSN != ulong.MaxValue) && (daughterSN != devinfo.boardInfo.daughterSN))
                    return ErrorUpdateFW.daughterSN;
                offset += 8;
            }

            // Each interface takes two bits: 0 or 1 must equal the board's flag, and 2 or 3 means
            // don't care. For example, 0x0000000E gives RS232=2 and RS485=3 (ignored), while USB=0
            // and Eth=0 require a board with no USB and no Ethernet.
            uint comm_interface = BitConverter.ToUInt32(data, offset);
            byte RS232 = (byte)(comm_interface & 3);
            if ((RS232 < 2) && (RS232 != Utility.Bool2Int(devinfo.boardInfo.comm_interface.bRS232)))
                return ErrorUpdateFW.num_RS232;
            byte RS485 = (byte)((comm_interface >> 2) & 3);
            if ((RS485 < 2) && (RS485 != Utility.Bool2Int(devinfo.boardInfo.comm_interface.bRS485)))
                return ErrorUpdateFW.num_RS485;
            byte USB = (byte)((comm_interface >> 4) & 3);
            if ((USB < 2) && (USB != Utility.Bool2Int(devinfo.boardInfo.comm_interface.bUSB)))
                return ErrorUpdateFW.num_USB;
            byte Eth = (byte)((comm_interface >> 6) & 3);
            if ((Eth < 2) && (Eth != Utility.Bool2Int(devinfo.boardInfo.comm_interface.bEthernet)))
                return ErrorUpdateFW.num_Eth;


            // Bits 8–9 are compared only from this revision on; older headers may carry other
            // values there.
            if (swrev >= RevChange.BLUETOOTH_CHECKHEADER)
            {
                byte Bluetooth = (byte)((comm_interface >> 8) & 3);
                if ((Bluetooth < 2) && (Bluetooth != Utility.Bool2Int(devinfo.boardInfo.comm_interface.bBluetooth)))
                    return ErrorUpdateFW.num_Bluetooth;
            }

            // The 32-bit word is skipped only after every interface check, whatever the revision.
            offset += 4;

            // The pins use parallel arrays: first N two-byte type IDs, then N index bytes, then N
            // channel bytes. Older revisions always lay out `maxch` entries, whatever the header
            // count.
            int num_IN_pin = nNumIn;
            if (swrev < RevChange.NUMCHSW_MAX_OPT)
                num_IN_pin = maxch;
            for (int i = 0; i < num_IN_pin; i++)
            {
                // The bytes are consumed even when the board has no `pin_adc` array or fewer
                // entries, which keeps `offset` aligned for the fields after it.
                ushort IDtype = BitConverter.ToUInt16(data, offset);
                if ((IDtype != 0xffff) && (devinfo.boardInfo.pin_adc != null) && (i < devinfo.boardInfo.pin_adc.Length) && (IDtype != devinfo.boardInfo.pin_adc[i].IDtype))
                    return ErrorUpdateFW.pin_adc_type;
                offset += 2;
            }
            for (int i = 0; i < num_IN_pin; i++)
            {
                // Input index and channel are compared whenever the board has that pin entry,
                // whatever its type ID. The output groups below compare only pins with a type ID
                // above 0.
                byte IDindex = data[offset];
                if ((IDindex != 0xff) && (devinfo.boardInfo.pin_adc != null) && (i < devinfo.boardInfo.pin_adc.Length) && (IDindex != devinfo.boardInfo.pin_adc[i].idx))
                    return ErrorUpdateFW.pin_adc_index;
                offset += 1;
            }
            for (int i = 0; i < num_IN_pin; i++)
            {
                byte IDch = data[offset];
                if ((IDch != 255) && (devinfo.boardInfo.pin_adc != null) && (i < devinfo.boardInfo.pin_adc.Length) && (IDch != devinfo.boardInfo.pin_adc[i].ch))
                    return ErrorUpdateFW.pin_adc_ch;
                offset += 1;
            }

            // The preamp/mic pin arrays exist only from `PREMIC_LIB` on and use the same pin count
            // as the inputs.
            if (swrev >= RevChange.PREMIC_LIB)
            {
                int num_pin_premic = nNumIn;
                if (swrev < RevChange.NUMCHSW_MAX_OPT)
                    num_pin_premic = maxch;
                for (int i = 0; i < num_pin_premic; i++)
                {
                    ushort IDtype = BitConverter.ToUInt16(data, offset);
                    if ((IDtype != 0xffff) && (devinfo.boardInfo.pin_premic != null) && (i < devinfo.boardInfo.pin_premic.Length) && (IDtype != devinfo.boardInfo.pin_premic[i].IDtype))
                        return ErrorUpdateFW.pin_premic_type;
                    offset += 2;
                }

                for (int i = 0; i < num_pin_premic; i++)
                {
                    // Board pins with type ID 0 skip the comparison, but the byte is still
                    // consumed so the following arrays stay in place.
                    if ((devinfo.boardInfo.pin_premic != null) && (i < devinfo.boardInfo.pin_premic.Length) && (devinfo.boardInfo.pin_premic[i].IDtype > 0))
                    {
                        byte IDindex = data[offset];
                        if ((IDindex != 0xff) && (IDindex != devinfo.boardInfo.pin_premic[i].idx))
                            return ErrorUpdateFW.pin_premic_index;
                    }
                    offset += 1;
                }
                for (int i = 0; i < num_pin_premic; i++)
                {
                    if ((devinfo.boardInfo.pin_premic != null) && (i < devinfo.boardInfo.pin_premic.Length) && (devinfo.boardInfo.pin_premic[i].IDtype > 0))
                    {
                        byte IDch = data[offset];
                        if ((IDch != 0xff) && (IDch != devinfo.boardInfo.pin_premic[i].ch))
                            return ErrorUpdateFW.pin_premic_ch;
                    }
                    offset += 1;
                }
            }

            // Output converter pins use the output count, or `maxch` on older layouts, with the
            // same type, index and channel arrays.
            int num_OUT_pin = nNumOut;
            if (swrev < RevChange.NUMCHSW_MAX_OPT)
                num_OUT_pin = maxch;
            for (int i = 0; i < num_OUT_pin; i++)
            {
                ushort IDtype = BitConverter.ToUInt16(data, offset);
                if ((IDtype != 0xffff) && (devinfo.boardInfo.pin_dac != null) && (i < devinfo.boardInfo.pin_dac.Length) && (IDtype != devinfo.boardInfo.pin_dac[i].IDtype))
                    return ErrorUpdateFW.pin_dac_type;
                offset += 2;
            }
            for (int i = 0; i < num_OUT_pin; i++)
            {
                if ((devinfo.boardInfo.pin_dac != null) && (i < devinfo.boardInfo.pin_dac.Length) && (devinfo.boardInfo.pin_dac[i].IDtype > 0))
                {
                    byte IDindex = data[offset];
                    if ((IDindex != 0xff) && (IDindex != devinfo.boardInfo.pin_dac[i].idx))
                        return ErrorUpdateFW.pin_dac_index;
                }
                offset += 1;
            }
            for (int i = 0; i < num_OUT_pin; i++)
            {
                if ((devinfo.boardInfo.pin_dac != null) && (i < devinfo.boardInfo.pin_dac.Length) && (devinfo.boardInfo.pin_dac[i].IDtype > 0))
                {
                    byte IDch = data[offset];
                    if ((IDch != 0xff) && (IDch != devinfo.boardInfo.pin_dac[i].ch))
                        return ErrorUpdateFW.pin_dac_ch;
                }
                offset += 1;
            }

            // Amplifier pins repeat the output layout with their own arrays and the same count.
            int num_OUT_amp_pin = nNumOut;
            if (swrev < RevChange.NUMCHSW_MAX_OPT)
                num_OUT_amp_pin = maxch;
            for (int i = 0; i < num_OUT_amp_pin; i++)
            {
                ushort IDtype = BitConverter.ToUInt16(data, offset);
                if ((IDtype != 0xffff) && (devinfo.boardInfo.pin_amplifier != null) && (i < devinfo.boardInfo.pin_amplifier.Length) && (IDtype != devinfo.boardInfo.pin_amplifier[i].IDtype))
                    return ErrorUpdateFW.pin_amp_type;
                offset += 2;
            }
            for (int i = 0; i < num_OUT_amp_pin; i++)
            {
                if ((devinfo.boardInfo.pin_amplifier != null) && (i < devinfo.boardInfo.pin_amplifier.Length) && (devinfo.boardInfo.pin_amplifier[i].IDtype > 0))
                {
                    byte IDindex = data[offset];
                    if ((IDindex != 0xff) && (IDindex != devinfo.boardInfo.pin_amplifier[i].idx))
                        return ErrorUpdateFW.pin_amp_index;
                }
                offset += 1;
            }
            for (int i = 0; i < num_OUT_amp_pin; i++)
            {
                if ((devinfo.boardInfo.pin_amplifier != null) && (i < devinfo.boardInfo.pin_amplifier.Length) && (devinfo.boardInfo.pin_amplifier[i].IDtype > 0))
                {
                    byte IDch = data[offset];
                    if ((IDch != 0xff) && (IDch != devinfo.boardInfo.pin_amplifier[i].ch))
                        return ErrorUpdateFW.pin_amp_ch;
                }
                offset += 1;
            }

            if (swrev >= RevChange.AMPLI_PINAUX)
            {
                // Aux pin groups hold 16 entries on older revisions. The AD and input groups have
                // type and channel arrays but no index array.
                int num_AUX_AD_pin = nNumAuxAd;
                if (swrev < RevChange.NUMCHSW_MAX_OPT)
                    num_AUX_AD_pin = 16;
                for (int i = 0; i < num_AUX_AD_pin; i++)
                {
                    ushort IDtype = BitConverter.ToUInt16(data, offset);
                    if ((IDtype != 0xffff) && (devinfo.boardInfo.pin_aux_ad != null) && (i < devinfo.boardInfo.pin_aux_ad.Length) && (IDtype != devinfo.boardInfo.pin_aux_ad[i].IDtype))
                        return ErrorUpdateFW.pin_aux_ad_type;
                    offset += 2;
                }
                for (int i = 0; i < num_AUX_AD_pin; i++)
                {
                    if ((devinfo.boardInfo.pin_aux_ad != null) && (i < devinfo.boardInfo.pin_aux_ad.Length) && (devinfo.boardInfo.pin_aux_ad[i].IDtype > 0))
                    {
                        byte IDch = data[offset];
                        if ((IDch != 255) && (IDch != devinfo.boardInfo.pin_aux_ad[i].ch))
                            return ErrorUpdateFW.pin_aux_ad_ch;
                    }
                    offset += 1;
                }

                // The aux input count falls back to 16 the same way; each entry has a two-byte
                // type and a one-byte channel.
                int num_AUX_IN_pin = nNumAuxIn;
                if (swrev < RevChange.NUMCHSW_MAX_OPT)
                    num_AUX_IN_pin = 16;
                for (int i = 0; i < num_AUX_IN_pin; i++)
                {
                    ushort IDtype = BitConverter.ToUInt16(data, offset);
                    if ((IDtype != 0xffff) && (devinfo.boardInfo.pin_aux_in != null) && (i < devinfo.boardInfo.pin_aux_in.Length) && (IDtype != devinfo.boardInfo.pin_aux_in[i].IDtype))
                        return ErrorUpdateFW.pin_aux_in_type;
                    offset += 2;
                }
                for (int i = 0; i < num_AUX_IN_pin; i++)
                {
                    if ((devinfo.boardInfo.pin_aux_in != null) && (i < devinfo.boardInfo.pin_aux_in.Length) && (devinfo.boardInfo.pin_aux_in[i].IDtype > 0))
                    {
                        byte IDch = data[offset];
                        if ((IDch != 255) && (IDch != devinfo.boardInfo.pin_aux_in[i].ch))
                            return ErrorUpdateFW.pin_aux_in_ch;
                    }
                    offset += 1;
                }

                // Aux output pins are laid out like the other aux groups, except that each channel
                // field is four bytes.
                int num_AUX_OUT_pin = nNumAuxOut;
                if (swrev < RevChange.NUMCHSW_MAX_OPT)
                    num_AUX_OUT_pin = 16;
                for (int i = 0; i < num_AUX_OUT_pin; i++)
                {
                    ushort IDtype = BitConverter.ToUInt16(data, offset);
                    if ((IDtype != 0xffff) && (devinfo.boardInfo.pin_aux_out != null) && (i < devinfo.boardInfo.pin_aux_out.Length) && (IDtype != devinfo.boardInfo.pin_aux_out[i].IDtype))
                        return ErrorUpdateFW.pin_aux_out_type;
                    offset += 2;
                }
                for (int i = 0; i < num_AUX_OUT_pin; i++)
                {
                    if ((devinfo.boardInfo.pin_aux_out != null) && (i < devinfo.boardInfo.pin_aux_out.Length) && (devinfo.boardInfo.pin_aux_out[i].IDtype > 0))
                    {
                        // Its wildcard is all ones over the full 32 bits.
                        uint IDch = BitConverter.ToUInt32(data, offset);
                        if ((IDch != 0xffffffff) && (IDch != devinfo.boardInfo.pin_aux_out[i].ch))
                            return ErrorUpdateFW.pin_aux_out_ch;
                    }
                    offset += 4;
                }
            }

            // From `GPIO_CONFIG` on, 32 one-byte entries follow. Each must equal the board's GPIO
            // setting cast to a byte, unless it is 255.
            if (swrev >= RevChange.GPIO_CONFIG)
            {
                for (int i = 0; i < 32; i++)
                {
                    byte gpio_enable = data[offset];
                    if ((gpio_enable != 255) && (gpio_enable != (byte)devinfo.boardInfo.pin_gpio[i]))
                        return ErrorUpdateFW.gpio_config;
                    offset += 1;
                }
            }

            // Reached only if every field matched or was a wildcard.
            return ErrorUpdateFW.no_errors;
        }
    }
}
