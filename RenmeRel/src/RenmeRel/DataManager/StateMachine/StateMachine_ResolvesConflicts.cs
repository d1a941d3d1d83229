/*
 * Gives each target device with an ID conflict a free ID from 1 to 254, walking
 * renmerel.devices_list one entry at a time. Init collects the IDs of real devices in IDvect. For
 * each conflicting device, FirstEntryDevLoop searches upward from its own ID, wrapping from 254 to
 * 1, for an ID not in IDvect; it sends that ID to the device when it differs, and records it so
 * later devices skip it. End then continues the device discovery when bDoInitConfig has a value.
 */
using RenmeRel.Messages;
using System;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_RenmeRelCommunication;
using XF_CoreShared;

namespace RenmeRel.DataManager.StateMachine
{
    public class StateMachine_ResolvesConflicts : StateMachineManager
    {
        DeviceParams curr_dev;
        int count_id;
        /// <summary>
        /// IDs in use; only the first count_id entries are valid, and the count grows as IDs are
        /// assigned.
        /// </summary>
        int[] IDvect;
        int idx_dev;
        /// <summary>
        /// -1 means no candidate has been chosen yet for curr_dev.
        /// </summary>
        int newID;
        /// <summary>
        /// Null means End does not continue the discovery list update.
        /// </summary>
        bool? bDoInitConfig;
        /// <summary>
        /// No device is given to the base; the loop sets curr_dev for each list entry.
        /// </summary>
        public StateMachine_ResolvesConflicts(RenmeRelApp obj, uint _opcode)
            : base(obj, null, _opcode)
        {
        }
        public ErrorLog Init(bool? _bDoInitConfig, StateMachineReturnState _state)
        {
            ErrorLog err = ErrorLog.Success;
            retstate = _state;
            bDoInitConfig = _bDoInitConfig;

            // With an empty list Success returns without Process or End, so the discovery update
            // in End does not run.
            if (renmerel.devices_list.Count == 0)
            {
                return err;
            }
            Init(21000);
            curr_dev = null;
            count_id = 0;
            newID = 0;
            idx_dev = 0;
            IDvect = new int[254];
            foreach (DeviceParams dev in renmerel.devices_list)
            {
                // Only real devices contribute IDs to the taken set.
                if (dev.IsReal)
                {
                    IDvect[count_id] = dev.ID;
                    count_id++;
                }
            }
            Process();
            return err;
        }

        enum ResolvesConflictsState
        {
            InitDeviceLoop,
            FirstEntryDevLoop,
            ReqDeviceName,
            ReturnDeviceName,
            SendDeviceID,
            ReturnID,
            EndDeviceLoop,
            EndSuccess,
            NumState,
        }
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            ResolvesConflictsState sm_state = (ResolvesConflictsState)state;
            switch (sm_state)
            {
                case ResolvesConflictsState.InitDeviceLoop:
                    // Clearing the candidate makes the first device try its own ID first.
                    newID = -1;
                    idx_dev = 0;
                    GoToNextStep();
                    break;
                case ResolvesConflictsState.FirstEntryDevLoop:
                    ResolvesConflictsState next_state = ResolvesConflictsState.EndDeviceLoop;
                    curr_dev = renmerel.devices_list[idx_dev];
                    // Null entries, non-target devices and devices without an ID conflict go
                    // straight to EndDeviceLoop.
                    if (curr_dev != null && curr_dev.Gender == DeviceGender.Target && curr_dev.Inconsistent == InconsistentState.ID_Conflicts)
                    {
                        if (newID == -1)
                        {
                            newID = curr_dev.ID;
                            // The starting candidate is the device's own ID clamped to 1..254, so
                            // an ID of 0 starts at 1 and an ID of 300 starts at 254.
                            if (newID > 254)
                            {
                                newID = 254;
                            }
                            if (newID < 1)
                            {
                                newID = 1;
                            }
                        }
                        // Looks newID up in IDvect, passing count_id as the number of valid
                        // entries.
                        bool pres = RenmeRelCommClass.FindDataInVect_wrapper(newID, IDvect, count_id);
                        // Once 254 IDs are recorded, next_state stays EndDeviceLoop and this
                        // device is left unchanged.
                        if (count_id < 254)
                        {
                            if (pres)
                            {
                                // Example: a device with ID 7 conflicts and IDs 7 and 8 are taken.
                                // This state runs again with 8, then with 9, which is free and
                                // differs from 7, so SendDeviceID follows. A taken 254 wraps to 1.
                                newID++;
                                if (newID > 254)
                                {
                                    newID = 1;
                                }
                                if (newID < 1)
                                {
                                    newID = 1;
                                }
                                next_state = ResolvesConflictsState.FirstEntryDevLoop;
                            }
                            else
                            {
                                if (count_id < 254)
                                {
                                    if (newID != curr_dev.ID)
                                    {
                                        next_state = ResolvesConflictsState.SendDeviceID;
                                    }
                                    else
                                    {
                                        // If the device's own ID is free, nothing is sent and
                                        // ReturnID only records it.
                                        next_state = ResolvesConflictsState.ReturnID;
                                    }
                                }
                            }
                        }
                    }
                    state = (int)next_state;
                    Process();
                    break;
                case ResolvesConflictsState.ReqDeviceName:
                    if (curr_dev != null)
                    {
                        byte[] parms = null;
                        Int32 parms_max_len = 0;
                        Int32 parms_len = 0;
                        MsgFactory.Create_GetDeviceNameAndID(ref parms, ref parms_max_len, ref parms_len);
                        renmerel.EnqueueMsg(device, opcode, WCommon.PayloadVerMan.Standard, parms, parms_max_len, parms_len, CommonDef.DEV_BROADCAST_ADDRESS, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.OFF, 10000);
                    }
                    break;
                case ResolvesConflictsState.ReturnDeviceName:
                    if (curr_dev != null)
                    {
                        MsgParser.Parse_GetDeviceNameAndID(rcvd, len, device.devinfo);
                        GoToNextStep();
                    }
                    break;
                case ResolvesConflictsState.SendDeviceID:
                    if (curr_dev != null)
                    {
                        byte[] parms = null;
                        Int32 parms_max_len = 0;
                        Int32 parms_len = 0;
                        // Sends the new ID with the device's protocol, serial and current name,
                        // addressed to its current ID; the next enum entry is ReturnID.
                        MsgFactory.Create_SendBoardIDName(curr_dev.Protocol, curr_dev.SN, newID, curr_dev.devinfo.Name.ToCharArray(), ref parms, ref parms_max_len, ref parms_len);
                        renmerel.EnqueueMsg(curr_dev, opcode, WCommon.PayloadVerMan.Standard, parms, parms_max_len, parms_len, curr_dev.ID, new AsyncModeMan(curr_dev.devinfo.async.bAllMsg, curr_dev.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.OFF, 5000);
                    }
                    break;
                case ResolvesConflictsState.ReturnID:
                    // Recording newID stops later conflicting devices from picking it; the device
                    // is then marked Idle with no inconsistency.
                    IDvect[count_id] = newID;
                    count_id++;
                    if (curr_dev != null)
                    {
                        curr_dev.devinfo.ID = newID;
                        curr_dev.devinfo.Gender = DeviceGender.Idle;
                        curr_dev.devinfo.Inconsistent = InconsistentState.OK;
                    }
                    GoToNextStep();
                    break;
                case ResolvesConflictsState.EndDeviceLoop:
                    // Moves to the next list entry and clears the candidate; after the last entry
                    // the machine ends with Success.
                    idx_dev++;
                    newID = -1;
                    if (idx_dev >= renmerel.devices_list.Count)
                    {
                        End(ErrorLog.Success);
                    }
                    else
                    {
                        state = (int)ResolvesConflictsState.FirstEntryDevLoop;
                        Process();
                    }
                    break;
            }
        }
        public override ErrorLog End(ErrorLog err)
        {
            base.End(err);

            // A null bDoInitConfig skips the discovery update; End returns Success whatever err
            // was.
            if (bDoInitConfig != null)
            {
                renmerel.DiscoveryDevice_UpdateList_Part2(bDoInitConfig.Value);
            }
            return ErrorLog.Success;
        }
    }
}
