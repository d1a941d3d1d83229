/*
 * Drives one device through a series of request and reply steps that write board settings to the
 * hardware and can then read board, IO, advanced-page, daughter-board and licence data back into
 * device.devinfo. Init stores the caller's options in init_data, picks a starting state from the
 * operation and calls Process once. Each later Process call runs one step: it either enqueues a
 * message through renmerel.EnqueueMsg or hands over to GoToNextStep, and the Set and Return steps
 * read the reply to the previous request from rcvd. Some steps assign a named state and call
 * Process directly to skip parts of the sequence for certain operations. idx_pg carries the page
 * index across the IO steps, and End applies the caller's finishing options.
 */
using System;
using System.Linq;

using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_CoreShared;
using XF_FWUpdaterSOLNEREX.Interfaces;






namespace RenmeRel.DataManager.StateMachine
{
    /// <summary>
    /// One instance serves the device given to the base constructor; init_data is allocated once
    /// and Init rewrites its fields for each run.
    /// </summary>
    public class StateMachine_SetBoardInfo : StateMachineManager
    {
        /// <summary>
        /// Options captured by Init and read by Process and End for the rest of the run.
        /// </summary>
        public class InitData
        {
            /// <summary>
            /// Sets the starting state in Init and the shortcuts taken in ReqAdvPage1, SetDeviceIO
            /// and ReqLicenceArray; with Default, both daughter-board requests are skipped.
            /// </summary>
            public SetBoardInfoEnum op;
            /// <summary>
            /// SetDeviceIO sends IO info pages only when this is set; otherwise it jumps to
            /// ReqBoardInfo.
            /// </summary>
            public bool bIOInfo;
            /// <summary>
            /// End shows the Done box only when this is set and the run ended with Success.
            /// </summary>
            public bool bShowDone;
            /// <summary>
            /// Gates the whole read-back half: without it ReqBoardInfo ends the run at once, and
            /// with it End also refreshes the main window's board settings.
            /// </summary>
            public bool bUpdateAtEnd;
            /// <summary>
            /// Set by Init when a licence array is passed; SetLicence then sends entries 1 to 12 of
            /// device.devinfo.lic_array.
            /// </summary>
            public bool bSendLicence;
        }

        /// <summary>
        /// Declared in sequence order: the write half (SetBrdInfo to SetLicence) comes first, then
        /// the read-back half (ReqBoardInfo to ReturnLicenceArray). Process jumps by casting
        /// members to int, so reordering or inserting members changes which step follows which.
        /// </summary>
        private enum SetBoardInfoState
        {
            SetBrdInfo,
            ReqAdvPage0,
            SetAdvPage0,
            ReqAdvPage1,
            SetAdvPage1,
            ReqAdvPage2,
            SetAdvPage2,
            ReqDaughter,
            SetDaughterInfo,
            /// <summary>
            /// SetDeviceIO and SetDeviceIO_EndLoop form a loop that writes one IO info page per
            /// pass.
            /// </summary>
            SetDeviceIO,
            SetDeviceIO_EndLoop,
            SetLicence,
            ReqBoardInfo,
            ReturnBoardInfo,
            ReqIOInfo,
            ReturnIOInfo,
            ReqAdvInfoPg0,
            ReturnAdvInfoPg0,
            ReqAdvInfoPg1,
            ReturnAdvInfoPg1,
            ReqAdvInfoPg2,
            ReturnAdvInfoPg2,
            ReqDaughterInfo,
            ReturnDaughterInfo,
			ReqLicenceArray,
			ReturnLicenceArray,
            /// <summary>
            /// Direct jump target for GPIO_Change and OutputMuxModeChange, and the last real step
            /// of the full sequence.
            /// </summary>
            EndSuccess,

            NumState
        }

        InitData init_data;

        /// <summary>
        /// Only allocates init_data; all per-run setup happens in Init.
        /// </summary>
        public StateMachine_SetBoardInfo(RenmeRelApp obj, DeviceParams dev, uint _opcode)
            :base(obj, dev, _opcode)
        {
            this.init_data = new InitData();

            
        }

        /// <summary>
        /// Sets up and starts a run. The early returns report Success without sending anything,
        /// calling End or touching init_data. The returned Success means the first step has run,
        /// not that the run is finished.
        /// </summary>
        public ErrorLog Init(SetBoardInfoEnum _op, bool bIOInfo, bool bShowDone, bool bUpdateAtEnd, ulong[] new_licarray, Xamarin.Forms.Page hWnd, StateMachineReturnState _state)
        {
            // WSC and NUWA devices are left untouched by this machine.
            if (device.Gender == DeviceGender.WSC)
            {
                return ErrorLog.Success;
            }
            if(device.Gender == DeviceGender.NUWA)
            {
                return ErrorLog.Success;
            }
            // With mock data loaded, no device traffic is attempted.
            if(renmerel.mock.IsLoaded)
            {
                return ErrorLog.Success;
            }

            base.Init(54000u);

            this.retstate = _state;

            // Owner page for the Done message box shown in End.
            ref_hWnd = hWnd;

            init_data.op = _op;

            init_data.bIOInfo = bIOInfo;
            init_data.bShowDone = bShowDone;
            init_data.bUpdateAtEnd = bUpdateAtEnd;
            // A null array leaves bSendLicence as it was and lic_array unchanged.
            if(new_licarray != null)
            {
                init_data.bSendLicence = true;
                // Copies from index 0, so element 0 becomes the licence word sent with board info
                // and elements 1 to 12 are the ones SetLicence sends. An array longer than
                // lic_array makes Array.Copy throw.
                Array.Copy(new_licarray, device.devinfo.lic_array, new_licarray.Length);
            }

            // Only these three operations pick a starting state here; any other op, Default
            // included, starts from whatever state base.Init left.
            if (init_data.op == SetBoardInfoEnum.OutputMuxModeChange)
            {
                // OutputMuxModeChange skips the board and advanced-page writes and starts with the
                // daughter-board read.
                state = (int)SetBoardInfoState.ReqDaughter;
            }
            if (init_data.op == SetBoardInfoEnum.AmplitubeSensingStart)
            {
                // AmplitubeSensingStart writes advanced page 0 only, then moves to the daughter
                // board (see ReqAdvPage1).
                state = (int)SetBoardInfoState.ReqAdvPage0;
            }
            if (init_data.op == SetBoardInfoEnum.GPIO_Change)
            {
                // GPIO_Change sends nothing: the first Process call ends the run at once.
                state = (int)SetBoardInfoState.EndSuccess;
            }


            // Runs the first step inside Init; later steps run from further Process calls.
            Process();

            return ErrorLog.Success;
        }

        /// <summary>
        /// Runs the current state once. When rcvd is null or len is 0, a Set or Return step has
        /// nothing to use and moves on through GoToNextStep. Direct jumps assign state and call
        /// Process recursively, so the target step runs within the same call.
        /// </summary>
        public override void Process(byte[] rcvd = null, int len = 0)
        {
            renmerel.logman.OutDebugString("SetBoardInfo Enter state " + (SetBoardInfoState)state);

            switch ((SetBoardInfoState)state)
            {
                case SetBoardInfoState.SetBrdInfo:
                    {
                        byte[] msg_ptr = null;
                        int len_ptr = 0;
                        int idx_ptr = 0;
                        // Writes boardInfo together with licence word 0; entries 1 to 12 go
                        // separately in SetLicence.
                        RenmeRel.Messages.MsgFactory.Create_SetDeviceBoardInfo(device.Protocol, device.devinfo.boardInfo, device.devinfo.lic_array[0], ref msg_ptr, ref len_ptr, ref idx_ptr);
                        renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false));
                    }
                    break;
                case SetBoardInfoState.ReqAdvPage0:
                    {
                        // Starting page index for the SetDeviceIO loop later in this run; IO pages
                        // are numbered from 1.
                        idx_pg = 1;

                        // Advanced page 0 needs firmware at or above AMPLI_PINAUX; pages 1 and 2
                        // need PREMIC_LIB.
                        if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.AMPLI_PINAUX))
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_GetDeviceAdvancedBoardInfo(0, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            // Read requests pause streaming and allow 10000 ms; the plain write
                            // messages use neither.
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.SetAdvPage0:
                    {
                        // The write is built from the page just read, so an empty reply means
                        // nothing is written for this page.
                        if (rcvd != null && len != 0)
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            // Merges the current devinfo and the app's software revision into the
                            // received page 0 bytes to form the write.
                            RenmeRel.Messages.MsgFactory.Create_SetDeviceAdvancedBoardInfo(device.Protocol, (uint)renmerel.SWRevision, device.devinfo, rcvd, 0, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false));
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.ReqAdvPage1:
                    {
                        // AmplitubeSensingStart stops after page 0 and goes straight to the
                        // daughter-board read, bypassing pages 1 and 2.
                        if (init_data.op == SetBoardInfoEnum.AmplitubeSensingStart)
                        {
                            state = (int)SetBoardInfoState.ReqDaughter;
                            Process();
                            break;
                        }
                        if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.PREMIC_LIB))
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_GetDeviceAdvancedBoardInfo(1, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.SetAdvPage1:
                    {
                        if (rcvd != null && len != 0)
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_SetDeviceAdvancedBoardInfo(device.Protocol, (uint)renmerel.SWRevision, device.devinfo, rcvd, 1, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false));
                        }
                        else
                        {
                            GoToNextStep();
                        }

                    }
                    break;
                case SetBoardInfoState.ReqAdvPage2:
                    {
                        if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.PREMIC_LIB))
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_GetDeviceAdvancedBoardInfo(2, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.SetAdvPage2:
                    {
                        if (rcvd != null && len != 0)
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_SetDeviceAdvancedBoardInfo(device.Protocol, (uint)renmerel.SWRevision, device.devinfo, rcvd, 2, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false));
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.ReqDaughter:
                    {
                        // The daughter board is read only for non-Default ops, on firmware at or
                        // above DAUGHTERSN, and when the device reports one.
                        if ((init_data.op != SetBoardInfoEnum.Default) && (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.DAUGHTERSN)) && device.HasDaughterBoard)
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_GetDaughterBoardInfo(ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.SetDaughterInfo:
                    {
                        if (rcvd != null && len != 0)
                        {
                            // Copies boardInfo into daughterInfo through CopyFrom before the write
                            // is built from it and the received bytes.
                            device.devinfo.daughterInfo.CopyFrom(device.devinfo.boardInfo);

                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_SetDaughterBoardInfo(device.Protocol, (uint)renmerel.SWRevision, device.devinfo.daughterInfo, rcvd, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false));
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.SetDeviceIO:
                    {
                        // For these two ops the run continues with the daughter-info read and the
                        // licence step. IO writes, SetLicence, the board info read and the
                        // advanced-page reads are all bypassed.
                        if(init_data.op == SetBoardInfoEnum.OutputMuxModeChange || init_data.op == SetBoardInfoEnum.AmplitubeSensingStart)
                        {
                            state = (int)SetBoardInfoState.ReqDaughterInfo;
                            Process();
                            break;
                        }

                        // IO pages are written only when the caller asked for IO info and the
                        // firmware supports 16-channel IO.
                        if (init_data.bIOInfo && (device.FWRevision >= CommonDef.GetFWRevChange(RevChange._16CHANNEL)))
                        {
                            // Only boards with more than NUMCHDSP_MAX channels on either side need
                            // the paged IO write.
                            if ((device.devinfo.boardInfo.num_HW_in > CommonDef.NUMCHDSP_MAX) || (device.devinfo.boardInfo.num_HW_out > CommonDef.NUMCHDSP_MAX))
                            {
                                byte[] msg_ptr = null;
                                int len_ptr = 0;
                                int idx_ptr = 0;

                                // High-level protocol puts the page and the device's message
                                // counter in the payload; the standard protocol passes the page to
                                // EnqueueMsg as idx_ch.
                                if(device.Protocol == ProtocolTypeMan.HighLevel)
                                {
                                    RenmeRel.Messages.MsgFactory.Create_SetDeviceIOInfo_HL(device.count_msg, device.devinfo.boardInfo, idx_pg, ref msg_ptr, ref len_ptr, ref idx_ptr);
                                    renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.wMsgID, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false));
                                }
                                else
                                {
                                    RenmeRel.Messages.MsgFactory.Create_SetDeviceIOInfo(device.devinfo.boardInfo, idx_pg, ref msg_ptr, ref len_ptr, ref idx_ptr);
                                    renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false), idx_ch: idx_pg);
                                }
                            }
                            else
                            {
                                // Nothing to write: jumps straight to ReqBoardInfo, which also
                                // bypasses SetDeviceIO_EndLoop and SetLicence.
                                state = (int)SetBoardInfoState.ReqBoardInfo;
                                Process();
                            }
                        }
                        else
                        {
                            /* if not supported or no new IO Info to get */

                            state = (int)SetBoardInfoState.ReqBoardInfo;
                            Process();
                        }
                    }
                    break;
                case SetBoardInfoState.SetDeviceIO_EndLoop:
                    {
                        /* Send SetIO multipackets */
                        int iterput = (int)Math.Ceiling((double)Math.Max(device.devinfo.boardInfo.num_HW_in, device.devinfo.boardInfo.num_HW_out) / (double)CommonDef.NUMCHDSP_MAX);
                        // iterput above is the page count, ceil(max(in, out) / NUMCHDSP_MAX),
                        // taken in double so the division does not truncate. Example: with max
                        // channels 2.5 × NUMCHDSP_MAX, iterput is 3. idx_pg started at 1, so pages
                        // 1 and 2 are sent and the loop stops when idx_pg reaches 3.
                        idx_pg++;
                        if (device.FWRevision < CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                        {
                            iterput = 0; /* If not supported, no output iteration */
                        }

                        if (idx_pg < iterput)
                        {
                            state = (int)SetBoardInfoState.SetDeviceIO;
                            Process();
                        }
                        else
                        {
                            // Resets the page index before leaving the loop.
                            idx_pg = 0;
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.SetLicence:
                    {
                        // Licence entries are written only when Init received an array and the
                        // firmware is at LICENCE or later.
                        if (init_data.bSendLicence &&
                            (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.LICENCE)))
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
							// lic_array must hold at least 13 entries: index 0 belongs to board
							// info, and indexes 1 to 12 are sent here with the device serial
							// number.
							ulong[] newlic = new ulong[12];
							Array.Copy(device.devinfo.lic_array, 1, newlic, 0, 12);
							RenmeRel.Messages.MsgFactory.Create_SendLicenceArray(device.Protocol, device.SN, newlic, 12, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(device.devinfo.async.bAllMsg, device.devinfo.async.bMultiPkg, false));
                        }
                        else
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.ReqBoardInfo:
                    {
                        // Without bUpdateAtEnd the whole read-back half is skipped and the run
                        // ends here.
                        if (init_data.bUpdateAtEnd)
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_GetDeviceBoardInfo(device.FWRevision, renmerel.SWRevision, renmerel.man.ID, NativeUtility.GetNTPTimeStamp_Wrapper(), ref msg_ptr, ref len_ptr, ref idx_ptr);
                            // Sent to the broadcast address instead of device.ID, with all-message
                            // async off. It carries the firmware and software revisions, the
                            // manager ID and an NTP timestamp.
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, CommonDef.DEV_BROADCAST_ADDRESS, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms:10000);
                        }
                        else
                        {
                            End(ErrorLog.Success);
                        }
                    }
                    break;
                case SetBoardInfoState.ReturnBoardInfo:
                    {
                        // An empty reply skips parsing and the compatibility check but still
                        // continues to the IO info read.
                        if ((rcvd != null) && (len > 0))
                        {
                            /* Parse Board Info */
                            RenmeRel.Messages.MsgParser.Parse_GetDeviceBoardInfo(device.FWRevision, rcvd, len, ref device.devinfo.boardInfo, ref device.devinfo.lic_array[0]);

                            // Set only after a board info reply has been parsed.
                            device.devinfo.bBoardInfoDone = true;

                            if (device.FWRevision < CommonDef.GetFWRevChange(RevChange.FRAMESIZE))
                            {
                                if (device.devinfo.boardInfo.clock == (int)ECLOCKTYPE.CLOCK_44_1)
                                {
                                    // On older devices, 44K supported at 88KHz

                                    device.devinfo.fwInfo.availableSR[(int)ECLOCKTYPE.CLOCK_88_2] = true;
                                }
                            }

                            device.devinfo.fwInfo.InitAllocVect();

                            // A manufacturer ID that does not match this app's manager ID ends the
                            // run with Manufacturerid. The break leaves the switch, so no IO read
                            // follows.
                            if (!Utility.IsDeviceIDCompatible(device.FWType, device.devinfo.boardInfo.manufacturer_id, renmerel.man.ID))
                            {
                                End(ErrorLog.Manufacturerid);
                                break;
                            }
                        }


                        /* Request IO Info */
                        idx_pg = 1;
                        // idx_pg above is set back to 1, so the IO read starts at page 1 whatever
                        // the write loop left.
                        GoToNextStep();
                    }
                    break;
                case SetBoardInfoState.ReqIOInfo:
                    {
                        if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange._16CHANNEL))
                        {
                            // IO info is read only when either side exceeds NUMCHDSP_8, a lower
                            // test than the NUMCHDSP_MAX check used for writing.
                            if (device.devinfo.boardInfo.num_HW_in > CommonDef.NUMCHDSP_8 || device.devinfo.boardInfo.num_HW_out > CommonDef.NUMCHDSP_8)
                            {
                                byte[] msg_ptr = null;
                                int len_ptr = 0;
                                int idx_ptr = 0;


                                if (device.Protocol == ProtocolTypeMan.HighLevel)
                                {
                                    RenmeRel.Messages.MsgFactory.Create_GetDeviceIOInfo_HL(device.count_msg, idx_pg, ref msg_ptr, ref len_ptr, ref idx_ptr);
                                    renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.wMsgID, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
                                }
                                else
                                {
                                    RenmeRel.Messages.MsgFactory.Create_GetDeviceIOInfo(ref msg_ptr, ref len_ptr, ref idx_ptr);
                                    // The standard request carries no page; idx_pg is passed to
                                    // EnqueueMsg instead.
                                    renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), idx_pg, timeout_ms: 10000);
                                }
                            }
                            else
                            {
                                /* Not supported, no io info */
                                GoToNextStep();
                            }
                        }
                        else
                        {
                            /* Not supported */
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.ReturnIOInfo:
                    {
                        // Stays true unless another page is requested, so GoToNextStep is not
                        // called after the recursive ReqIOInfo step.
                        bool bNextIter = true;

                        if (rcvd != null && len != 0)
                        {
                            if (device.Protocol == ProtocolTypeMan.HighLevel)
                            {
                                RenmeRel.Messages.MsgParser.Parse_GetDeviceIOInfo_HL(rcvd, len, ref device.devinfo.boardInfo);
                            }
                            else
                            {
                                // Standard replies need idx_pg to place the parsed channels.
                                RenmeRel.Messages.MsgParser.Parse_GetDeviceIOInfo(rcvd, len, idx_pg, ref device.devinfo.boardInfo);
                            }

                            idx_pg++;
                            // Uses the counts just parsed, so a reply that changes num_HW_in or
                            // num_HW_out changes how many pages are read. Pages run from 1 to
                            // iterput − 1, but page 1 is always read: iterput 3 reads pages 1 and
                            // 2, while iterput 1 or 2 stops after page 1.
                            int iterput = (int)Math.Ceiling((double)Math.Max(device.devinfo.boardInfo.num_HW_in, device.devinfo.boardInfo.num_HW_out) / (double)CommonDef.NUMCHDSP_MAX);

                            if (idx_pg < iterput)
                            {
                                state = (int)SetBoardInfoState.ReqIOInfo;
                                bNextIter = false;
                                Process();
                            }
                        }

                        if (bNextIter)
                        {
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.ReqAdvInfoPg0:
                    {
                        if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.AMPLI_PINAUX))
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_GetDeviceAdvancedBoardInfo(0, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false),
                                -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
                        }
                        else
                        {
                            /* Not supported */
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.ReturnAdvInfoPg0:
                    {
                        if (rcvd != null && len != 0)
                        {
                            // Older firmware or an empty reply leaves the devinfo fields for page
                            // 0 unchanged.
                            RenmeRel.Messages.MsgParser.Parse_GetDeviceAdvancedBoardInfo(device.FWRevision, rcvd, len, 0, device.devinfo);
                        }

                        GoToNextStep();
                    }
                    break;
                case SetBoardInfoState.ReqAdvInfoPg1:
                    {
                        if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.PREMIC_LIB))
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_GetDeviceAdvancedBoardInfo(1, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false),
                                -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
                        }
                        else
                        {
                            /* Not supported */
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.ReturnAdvInfoPg1:
                    {
                        if (rcvd != null && len != 0)
                        {
                            RenmeRel.Messages.MsgParser.Parse_GetDeviceAdvancedBoardInfo(device.FWRevision, rcvd, len, 1, device.devinfo);
                        }

                        GoToNextStep();
                    }
                    break;
                case SetBoardInfoState.ReqAdvInfoPg2:
                    {
                        if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.PREMIC_LIB))
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_GetDeviceAdvancedBoardInfo(2, ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false),
                                -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
                        }
                        else
                        {
                            /* Not supported */
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.ReturnAdvInfoPg2:
                    {
                        if (rcvd != null && len != 0)
                        {
                            RenmeRel.Messages.MsgParser.Parse_GetDeviceAdvancedBoardInfo(device.FWRevision, rcvd, len, 2, device.devinfo);

                            // GPIO pin types are set from boardInfo.pin_gpio only when a page 2
                            // reply was parsed; older firmware or an empty reply leaves them as
                            // they were.
                            device.gpio.InitType(device.devinfo.boardInfo.pin_gpio);
                        }

                        GoToNextStep();
                    }
                    break;
                case SetBoardInfoState.ReqDaughterInfo:
                    {
                        // Same guard as ReqDaughter. OutputMuxModeChange and AmplitubeSensingStart
                        // reach this step directly from SetDeviceIO.
                        if ((init_data.op != SetBoardInfoEnum.Default) && (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.DAUGHTERSN)) && device.HasDaughterBoard)
                        {
                            byte[] msg_ptr = null;
                            int len_ptr = 0;
                            int idx_ptr = 0;
                            RenmeRel.Messages.MsgFactory.Create_GetDaughterBoardInfo(ref msg_ptr, ref len_ptr, ref idx_ptr);
                            renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
                        }
                        else
                        {
                            /* Not supported */
                            GoToNextStep();
                        }
                    }
                    break;
                case SetBoardInfoState.ReturnDaughterInfo:
                    {
                        if (rcvd != null && len != 0)
                        {
                            RenmeRel.Messages.MsgParser.Parse_GetDaughterBoardInfo(device.FWRevision, rcvd, len, device.devinfo.daughterInfo);
                        }

                        GoToNextStep();
                    }
                    break;
				case SetBoardInfoState.ReqLicenceArray:
					{
						// OutputMuxModeChange ends here without reading licences;
						// AmplitubeSensingStart and the full read-back continue.
						if(init_data.op == SetBoardInfoEnum.OutputMuxModeChange)
						{
							state = (int)SetBoardInfoState.EndSuccess;
							Process();
							break;
						}

						if (device.FWRevision >= CommonDef.GetFWRevChange(RevChange.LICENCE))
						{
							byte[] msg_ptr = null;
							int len_ptr = 0;
							int idx_ptr = 0;
							RenmeRel.Messages.MsgFactory.Create_GetLicenceArray(ref msg_ptr, ref len_ptr, ref idx_ptr);
							renmerel.EnqueueMsg(device, this.opcode, PayloadVerMan.Standard, msg_ptr, len_ptr, idx_ptr, device.ID, new AsyncModeMan(false, device.devinfo.async.bMultiPkg, false), -1, -1, DevicePauseStreaming.PauseStreaming, timeout_ms: 10000);
						}
						else
						{
							GoToNextStep();
						}
					}
					break;
				case SetBoardInfoState.ReturnLicenceArray:
					{
						if ((rcvd != null) && (len != 0))
						{
							// Parsed into a temporary 12-entry array, then placed at lic_array
							// indexes 1 to 12, so index 0, parsed with board info, is kept.
							ulong[] newlic = new ulong[12];
							RenmeRel.Messages.MsgParser.Parse_GetLicenceArray(rcvd, len, device.SN, newlic, 12);

							Array.Copy(newlic, 0, device.devinfo.lic_array, 1, 12);
						}


						// Runs even when the reply was empty, so the run still moves on.
						GoToNextStep();
					}
					break;
                case SetBoardInfoState.EndSuccess:
                    {
                        End(ErrorLog.Success);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Finishes the run through the base class, then applies the caller's end options. The
        /// returned value is always Success; err only reaches base.End and the Done check.
        /// </summary>
        public override ErrorLog End(ErrorLog err)
        {
            base.End(err);

            // The main window's board settings are refreshed whether the run succeeded or failed.
            if (init_data.bUpdateAtEnd)
            {
                renmerel.MainWin.UpdateGUI_onBoardSettingsChanged();
            }

            // The Done box appears only on success; failures show nothing here.
            if (init_data.bShowDone && err == ErrorLog.Success)
            {
                renmerel.ShowMessageBox(ref_hWnd, MessageBoxType.Information, MessageBoxButton.OK, "Done");
            }

            return ErrorLog.Success;
        }
    }
}
