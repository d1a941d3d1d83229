/*
 * Loads a device project from a binary stream and merges it into the application's device list,
 * live memory and groups. It can also sync the loaded data to connected devices. With a file name
 * it opens the file and checks a header (label, manufacturer id, four version fields, optional
 * file revision); otherwise the caller's reader and revision are used. The sections are read in a
 * fixed sequence: part 0 sizes, system setup, live memory, hardware presets, link block, then
 * groups. The rest of the file holds lookups that map a firmware type's block list to tabs, pick
 * an EQ prototype and clear devices. It also names models, classifies codecs and resolves
 * amplifier library entries and aux pin message codes for a device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xamarin.Forms;
using RenmeRel;
using XF_CoreCommon;
using XF_CoreShared;
using XF_FWUpdaterSOLNEREX;
using XF_FWUpdaterSOLNEREX.DataManager;
using static XF_CoreCommon.WCommon;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using EQType = XF_CoreCommon.EQType;
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using XF_FWUpdaterSOLNEREX.Interfaces;
using static XF_CoreShared.Utility;
using Xamarin.Essentials;
using System.IO.Compression;

namespace RenmeRel {
    public partial class RenmeRelApp {
//////////////////////////////////////////////////////////////////////////////////////////
		//LOAD/SAVE FILE
		public ErrorLog LoadDeviceFromFile(string filename, int ID, DeviceParams dev = null, string headerlbl = null, BinaryReader br = null, uint rev = 0, bool bDoSync = true)
		{
			// The loaded live memory is always written into this slot, later by CopyLiveMem and by
			// group CopyFrom, whatever slot the file was saved from.
			int tmpLiveMem = CurrLiveMem; //always on live 0 when loading from file or backup!
			// Autosave stays paused until the end; every path, including the catch and each goto
			// error_exit, reaches the PauseAutosave(false) call below.
			this.PauseAutosave(true);

			// With a null filename no header is read: the caller's br must already sit past the
			// header, and rev supplies the revision that gates the optional fields.
			bool bIsDesktop = filename != null;
			ErrorLog ret = WCommon.ErrorLog.Success;
			int bw_err = 0;

			// Set during device matching; any one of them turns the final result into Invaliddata
			// even when parsing succeeded.
			FileStream fs = null;
			var bwpresent = false;
			var bwfull = false;
			var bwextranum_less = false;
			var bwextranum_more = false;
			try {
				if (bIsDesktop) {
					// FileMode.Open throws when the file is missing; that exception goes to the
					// catch and becomes OpenfileUnmanexception.
					fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
					if (fs == null) {
						ret = WCommon.ErrorLog.Nullpointer;
						goto error_exit;
					}
					br = new BinaryReader(fs);
					if (br == null) {
						ret = WCommon.ErrorLog.Nullpointer;
						goto error_exit;
					}
				}

				VersType v = new VersType();

				//SETUP HEADER BLOCK
				int file_man_id = man.ID_HiWord;
				if (bIsDesktop) {
					int headerlen = 0;
					if (headerlbl != null) {
						headerlen = headerlbl.Length;
					} else {
						headerlen = "NUCOREDEVICE".Length;
					}
					// ReadChars takes 2 × headerlen characters from the stream, so a 12-character
					// label consumes 24; TCHAR2String rebuilds a headerlen-character label from
					// that buffer.
					char[] headerBuf = br.ReadChars(2 * headerlen);
					string lbl = "";
					TCHAR2String(headerBuf, headerlen, ref lbl);

					bool isLoaded;
					if (headerlbl != null) {
						isLoaded = lbl == headerlbl;
					} else {
						isLoaded = lbl == "NUCOREDEVICE";
					}

					if (!isLoaded) {
						ret = WCommon.ErrorLog.OpenfileHeader;
						goto error_exit;
					}

					// After the label come the manufacturer id and four Int32 version fields, in
					// this order.
					file_man_id = br.ReadInt32();

					v.Major = (uint)br.ReadInt32();
					v.Minor = (uint)br.ReadInt32();
					v.Build = (uint)br.ReadInt32();
					v.Revision = (uint)br.ReadInt32();

					// With admin loaded, any manufacturer id is accepted; otherwise the file's id
					// must equal man.ID_HiWord.
					if (admin.IsLoaded) {
						isLoaded = true;
					} else {
						isLoaded = file_man_id == (UInt32)man.ID_HiWord;
					}

					if (!isLoaded) {
						ret = WCommon.ErrorLog.OpenfileHeader;
						goto error_exit;
					}

					int filerevision = (int)v.Revision;
					// From LATESTSWREVCHANGE on, the file stores a separate revision used for the
					// compatibility check; a value above SWver.Revision sets bw_err and ends with
					// OpenfileVersion.
					if (v.Revision >= RevChange.LATESTSWREVCHANGE) {
						filerevision = br.ReadInt32();
					}

					if (filerevision > SWver.Revision) //on 0.44 'filerevision' is 0 and 'getSWver.GetRevision()' is 0. It's fine
					{
						bw_err = 1;
					}

					if (bw_err != 0) {
						ret = WCommon.ErrorLog.OpenfileVersion;
						goto error_exit;
					}
				} else {
					// Only Revision is set here; Major, Minor and Build stay at their defaults and
					// are not read again below.
					v.Revision = rev;
				}

				int wherefrom = 0;
				int headerlength = 0;
				int footerlength = 0;

				//SETUP PART 0
				wherefrom = br.ReadInt32();
				// Both part 0 sizes must not exceed NUMCHSW_MAX; a larger value stops the load
				// with OpenfileNumchmax before any device is built.
				headerlength = br.ReadInt32();

				if (wherefrom > WCommon.CommonDef.NUMCHSW_MAX || headerlength > WCommon.CommonDef.NUMCHSW_MAX) {
					ret = WCommon.ErrorLog.OpenfileNumchmax;
					goto error_exit;
				}

				// These two values must still be consumed from CHECKIMPORT on so that the
				// following sections stay aligned in the stream.
				if (v.Revision >= RevChange.CHECKIMPORT) {
					footerlength = br.ReadInt32(); //future stuff
					int future = br.ReadInt32(); //future stuff
				}

				int old_startmem = 0;

				// Files older than IMPEXPDEV_BUGFIXING carry no start slot, so slot 0 is assumed.
				if (v.Revision >= RevChange.IMPEXPDEV_BUGFIXING) {
					old_startmem = br.ReadInt32();
				}

				//////////////////////////GROUP DEVICE & PRESET///////////////////////////
				//il device va creato prima di DESER
				//primo live mem creato all'inizio di deser, va creato tutto il resto

				DeviceParams loadeddev;
				// A supplied dev is filled in place; a new DeviceParams only enters devices_list
				// through the virtual-device branch below, otherwise it serves as the copy source.
				if (dev != null) {
					loadeddev = dev;
				} else {
					loadeddev = new DeviceParams(this);
				}
				// These four loaders read consecutive sections of the same reader, so their order
				// must match the file layout; swapping any two misaligns the rest.
				loadeddev.LoadSystemSetup(br, (int)v.Revision, file_man_id, headerlength, false);

				loadeddev.LoadLiveMemDataFromFile((int)v.Revision, br, old_startmem, -1, wherefrom, (ApplicationTab)(-99));
				loadeddev.LoadHWPresetDataFromFile((int)v.Revision, br, -1, (ApplicationTab)(-99));
				loadeddev.LoadLinkBlockFromFile((int)v.Revision, br, (ApplicationTab)(-99));

				//copy live 0 of old project to current liveMem allocated
				loadeddev.CopyLiveMem(old_startmem, tmpLiveMem, true);

				//se non sono qui con virtual dev, propongo di importare la lista
				bool bFoundDev = false;
				List<int> devIndexDone = new List<int>();
				if (dev == null) {

					List<DeviceParams> listID = new List<DeviceParams>();
					// Every device returned for this ID is tracked in devIndexDone; a single real
					// one among them is enough to ask before syncing.
					CreateDeviceList(ID, ref listID, true, false);
					bool real_device_connected = false;
					//check and delete controlled device by it's ID
					foreach (DeviceParams dev_list in listID) {
						devIndexDone.Add(dev_list.ID);
						if (dev_list.IsReal) {
							real_device_connected = true;
						}
					}

					// Yes is the default, so the question is asked only on desktop with bDoSync
					// and a real device; every other case copies straight away.
					MessageBoxResult res = MessageBoxResult.Yes;
					if (bIsDesktop && (bDoSync && real_device_connected)) {
						res = ShowMessageBox(MessageBoxType.Question, MessageBoxButton.YesNo, lang.GetMsg(MsgID.MSG_CONFIRM_SYNC));
                    }

					if (res == MessageBoxResult.Yes) {
						bFoundDev = true;

						// Runs backwards because failed entries are removed from devIndexDone
						// inside the loop, which keeps the remaining indexes valid.
						for (int i = devIndexDone.Count - 1; i >= 0; i--) {
							int idx = devIndexDone[i];

							bool isJustAdded = true;
							var dev_curr = GetDeviceFromID(idx);
							// Admin devices receive the data without saving.
							bool bDoSave = !dev_curr.IsAdminDevice;

							int idx_diff = 0;
							bool isLoadable = true;
							if (idx_diff != 0) {
								bwpresent = true;
								isLoadable = false;
							}

							if (isLoadable) {
								// On success the ID stays tracked, so it is relinked to groups and
								// synced below. On failure bwfull is set and the ID is dropped.
								// With no matching devices, nothing is copied, yet bFoundDev is
								// still true.
								if (CopyDevice(loadeddev, dev_curr, tmpLiveMem, bDoSave, false, false)) {
									isJustAdded = false;
									bFoundDev = true;
								} else {
									bwfull = true; //la copy device va male sono dovuti dal MAX_EQ che è un buffer allocato statico che non riuscirebbe ad espandere
								}
							}

							if (isJustAdded) {
								devIndexDone.Remove(idx);
							}
						}
					} else {
						// On No, the loaded device is kept as a new virtual device with the first
						// free virtual ID, and it becomes the only tracked device.
						loadeddev.devinfo.ID = GetFirstFreeVID();
						loadeddev.devinfo.Gender = DeviceGender.VIRTUAL;
						devices_list.Add(loadeddev);
						loadeddev.IsValidated = true;
						devIndexDone.Clear();
						devIndexDone.Add(loadeddev.ID);
						bFoundDev = true;
					}
				} else {
					devIndexDone.Add(dev.ID);
					bFoundDev = true;
				}

				// Desktop loads into a supplied dev stop here without reading the group section;
				// the reader-only path and new-device loads go on.
				if ((dev == null || !bIsDesktop)) {

					//Load Group and Preset Data from file
					if (bFoundDev && (v.Revision >= RevChange.IMPORTEXPORTPRESET)) {
						// The group section is a count followed by that many serialized groups.
						// Groups whose ID already exists are still read, to advance the stream,
						// but are discarded. New ones are created with their ID and label and get
						// the data of slot tmpLiveMem.
						int tmplen = br.ReadInt32();
						for (int c = 0; c < tmplen; c++) {
							GroupParams tmpgroup = new GroupParams();
							tmpgroup.LoadFromFile(br, (int)v.Revision);

							bool found = false;
							foreach (GroupParams gp in GroupsList) {
								if (gp.ID == tmpgroup.ID) {
									found = true;
									break;
								}
							}

							if (!found) {
								var gp = this.CreateGroup(tmpgroup.ID, tmpgroup.label);
								gp.CopyFrom(tmpLiveMem, tmpgroup.live[tmpLiveMem]);
							}
						}

						//Re-link al modules to their groups
						foreach (int id in devIndexDone) {
							// Each module's group list holds NUMDEVGROUP_MAX slots, where -1 marks
							// an empty slot; every other value attaches that module to that group.
							DeviceParams dev_tmp = GetDeviceFromID(id);
							if (dev_tmp != null) {
								for (int j = 0; j < dev_tmp.NumModIn; j++) {
									int[] glist = dev_tmp.GetGroupList(tmpLiveMem, j);
									if (glist != null) {
										for (int i = 0; i < (int)WCommon.CommonDef.NUMDEVGROUP_MAX; i++) {
											if (glist[i] != -1) {
												groups_manager.AddCurrModuleOnGroup(dev_tmp, j, glist[i], true);
											}
										}
									}
								}
							}
						}
					}

					// Only devices that actually received data, those still in devIndexDone, get
					// the sync command.
					if (bIsDesktop && bDoSync) {
						if (bFoundDev) {

							//voglio inviare solo ai device nell'elenco found indices con uid loadedprj.datas[j].device.ID
							for (int i = 0; i < devIndexDone.Count; i++) {
								DSPSendCommand(devIndexDone[i], true, (int)MsgCodes.MSG_SEND_SYNCPARAMS, (int)DSPPktWait.NO_WR, (Object)0, (int)MsgIDs.ID_ANY, (Object)0, null);
							}
						}
					}

					// At most one warning is shown, in the order full, then more, then less.
					if (bwfull) {
						ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OK, lang.GetMsg(MsgID.MSG_LOAD_PROJECT_ERROR) + " " + lang.GetMsg(MsgID.MSG_LOAD_PROJECT_ERROR_1));
					} else if (bwextranum_more) {
						ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OK, lang.GetMsg(MsgID.MSG_LOAD_PROJECT_ERROR) + " " + lang.GetMsg(MsgID.MSG_LOAD_PROJECT_ERROR_3));
					} else if (bwextranum_less) {
						ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OK, lang.GetMsg(MsgID.MSG_LOAD_PROJECT_ERROR) + " " + lang.GetMsg(MsgID.MSG_LOAD_PROJECT_ERROR_4));
					}
				}

                // Only the path that ran without goto or exception logs here with error code 0.
                logman.Log((uint)EventID.PROJECT_READ, ID, 0, filename);
			}
			catch (Exception e) {
				// After reporting, control falls through to error_exit, so the cleanup and result
				// handling below still run.
				ret = ErrorLog.OpenfileUnmanexception;
				logman.Log((uint)EventID.PROJECT_READ, ID, (uint)ret, filename);
				logman.OutDebugString(e.Message, false);
				ShowMessageBox(MessageBoxType.Error, MessageBoxButton.OK, lang.GetMsg(MsgID.MSG_LOAD_PROJECT_ERROR) + " " + lang.GetMsg(MsgID.MSG_GENERIC_ERROR));
			}

		error_exit:;

			// Reader and stream are closed only when this method opened them; a caller-supplied
			// reader is left open.
			if (bIsDesktop) {
				if (br != null) {
					br.Close();
				}

				//i must close fs after br.close
				if (fs != null) {
					fs.Close();
				}
			}

			// Relies on every failure code comparing greater than Success; version failures are
			// logged with bw_err, and the user is warned only when no dev was supplied.
			if (ret > ErrorLog.Success) {
				if (ret == ErrorLog.OpenfileVersion) {
					logman.Log((uint)WCommon.EventID.PROJECT_READ, ID, (uint)ret, (byte)0, 0, 0, bw_err, 0, filename, null);

					if (dev == null) {
						if (bw_err == -1) {
							ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OK, lang.GetMsg(MsgID.MSG_LOAD_PROJECT_WARN) + " " + lang.GetMsg(MsgID.MSG_LOAD_PROJECT_WARN_1));
						} else {
							ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OK, lang.GetMsg(MsgID.MSG_LOAD_PROJECT_WARN) + " " + lang.GetMsg(MsgID.MSG_LOAD_PROJECT_ERROR_9));
						}
					}
				} else {
					logman.Log((uint)WCommon.EventID.PROJECT_READ, ID, (uint)ret, filename);

					switch (ret) {
						case ErrorLog.OpenfileUnmanexception:
							ShowMessageBox(MessageBoxType.Error, MessageBoxButton.OK, lang.GetMsg(MsgID.MSG_LOAD_PROJECT_ERROR) + " " + lang.GetMsg(MsgID.MSG_GENERIC_ERROR));
							break;
						// Any other code is shown to the user as a number through replist, and
						// only when no dev was supplied.
						default: {
								//qui siamo nel caso che ha ritornato false in carica list
								if (dev == null) {
									int[] replist = { (int)ret };
									ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OK, lang.GetMsg(MsgID.MSG_OPEN_PROJECT_ERROR_COD), replist);
								}
							}
							break;
					}


				}
			}

			// The GUI refresh and the autosave resume run on every path, both success and failure.
			MainWin.UpdateMainGUI(true);

			this.PauseAutosave(false);

			// This can override a Success result, so a caller can tell a parsed but partly applied
			// project from a clean load.
			if (bwfull || bwpresent || bwextranum_more || bwextranum_less) {
				ret = ErrorLog.Invaliddata;
			}

			return ret;
		}

        /// <summary>
        /// Chooses the block-order array by firmware type; an unknown type returns other. Speaker
        /// handling applies only when the device has a speaker block.
        /// </summary>
        public ApplicationTab GetCurrentFWTAbList_byPos(DeviceParams dev, int iCol, bool bEvaluateSpeakerBlock = false) {
			//workaround: whatever is the pos of "limiter" and "xover" in the array, we want the first shown.
			bEvaluateSpeakerBlock &= dev.HasSpeakerBlock();
			if (dev.FWType == FWType.SOLNEREX_Spk) {
				return GetCurrentFWTAbList_byPos(list_block_fwSOLNEREX_Spk, iCol, bEvaluateSpeakerBlock);
			} else if (dev.FWType == FWType.SOLNEREX_Sub) {
				return GetCurrentFWTAbList_byPos(list_block_fwSOLNEREX_Sub, iCol, bEvaluateSpeakerBlock);
			} else if (dev.FWType == FWType.NOS) {
				return GetCurrentFWTAbList_byPos(list_block_fwNOS, iCol, bEvaluateSpeakerBlock);
			} else {
				return ApplicationTab.other;
			}
		}
		/// <summary>
		/// With speaker handling, entries before the first xover and the xover itself stay as they
		/// are. The next entry becomes speaker and the ones after it become other. Example: [A, B,
		/// xover, C, D] gives [A, B, xover, speaker, other]. An iCol past the end returns other,
		/// except 10000, which returns the last non-other entry: speaker here.
		/// </summary>
		private ApplicationTab GetCurrentFWTAbList_byPos(ApplicationTab[] list, int iCol, bool bEvaluateSpeakerBlock = false) {
			ApplicationTab tab = ApplicationTab.other;
			var list_final = new ApplicationTab[list.Length];
			if (bEvaluateSpeakerBlock) {
				bool? is_speaker = null;
				for (int i = 0; i < list.Length; i++) {
					if (list[i] == ApplicationTab.xover) {
						is_speaker = false;
						list_final[i] = list[i];
					} else if (is_speaker == null) {
						list_final[i] = list[i];
					} else if (is_speaker == false) {
						list_final[i] = ApplicationTab.speaker;
						is_speaker = true;
					} else {
						list_final[i] = ApplicationTab.other;
					}
				}

			} else {
				Array.Copy(list, list_final, list.Length);
			}


			if (iCol < list_final.Length) {
				tab = list_final[iCol];
			} else if (iCol == 10000) {
				for (int i = list_final.Length - 1; i >= 0; i--) {
					if (list_final[i] != ApplicationTab.other) {
						tab = list_final[i];
						break;
					}
				}
			}

			return tab;
		}

		/// <summary>
		/// Reverse of the lookup above: returns the position of tab in the first 20 entries of the
		/// block list, or -1. For NOS the speaker tab maps to the position just after xover,
		/// matching the substitution in the by-position lookup.
		/// </summary>
		public int GetCurrentFWTAbList_byTab(DeviceParams dev, ApplicationTab tab) {
			if (dev.FWType == FWType.NOS) {
				if (tab == ApplicationTab.speaker) {
					for (int i = 0; i < 20; i++) {
						if (list_block_fwNOS[i] == ApplicationTab.xover) {
							return i + 1;
						}
					}
				} else {
					for (int i = 0; i < 20; i++) {
						if (list_block_fwNOS[i] == tab) {
							return i;
						}
					}
				}

			} else if (dev.FWType == FWType.SOLNEREX_Spk) {
				for (int i = 0; i < 20; i++) {
					if (list_block_fwSOLNEREX_Spk[i] == tab) {
						return i;
					}
				}
			} else if (dev.FWType == FWType.SOLNEREX_Sub) {
				for (int i = 0; i < 20; i++) {
					if (list_block_fwSOLNEREX_Sub[i] == tab) {
						return i;
					}
				}
			}

			return -1;
		}

		public EQProt GetCurrentPrototype(ApplicationTab tab) {
			// For the group tab, the first group PEQ band gives the prototype. Otherwise the
			// current device's params are used: PEQ5p2 reads band 1, PEQ10 band 0. GEQ30, PhEQ,
			// non-EQ params and a missing group all end with 0 cast to EQProt.
			int livemem = CurrLiveMem;

			if (tab == ApplicationTab.group) {
				GroupPresetParams par_group = GetCurrentGroupParams(livemem);
				if (par_group != null) {
					return par_group.group_peq[0].prot;
				}
			} else {
				DeviceParams dev = CurrentDevice;
				int chnum = CurrChannel;
				Object par = dev.GetCurrentParams(livemem, chnum, tab);

				EQChannelParams par_module = par as EQChannelParams;
				if (par_module != null) {
					EQType type_eq = par_module.curr_eq;
					switch (type_eq) {
						case EQType.GEQ30:
							break;
						case EQType.PEQ5p2:
							return par_module.peq5[1].prot;
						case EQType.PEQ10:
						case EQType.PEQ10_v15b:
							return par_module.peq10[0].prot;
						case EQType.PhEQ:
						case EQType.PhEQ_v15b:
							break;
					}
				}
			}
			return 0;
		}

		public bool ClearDevicesList(bool bSilent = false) {
			// An empty list counts as cleared with no prompt; bSilent skips the confirmation and
			// passes false as bCheckFinalize.
			if (this.devices_list.Count == 0)
				return true;

			MessageBoxResult ret = MessageBoxResult.OK;
			if (!bSilent) {
				ret = ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OKCancel, lang.GetMsg(MsgID.MSG_NEW_PROJECT_WARNING));
			}
			if (ret == MessageBoxResult.OK) {
				ClearDevices(!bSilent);
				return true;
			}
			return false;
		}

		void ClearDevices(bool bCheckFinalize, bool bAllButVirtual = false) {
			// The current device is moved to firstnull_params before any device is deleted.
			SetCurrentDevice(firstnull_params, true);

			logman.Log((int)WCommon.EventID.DEVICELIST_DELETE, 0, 0, (byte)255, 0, null, 0, null, null, null);

			// When virtual devices are kept, numvirt counts them plus the admin device, if any, so
			// the loop stops once only those remain.
			int numvirt = 0;
			if (bAllButVirtual) {
				List<DeviceParams> idlist = null;
				numvirt = GetVirtualDeviceList(ref idlist);
				if (GetAdminDevice() != null) {
					++numvirt;
				}
			}

			// The loop ends only when devices_list shrinks to numvirt, so each CMD_DEV_DELETE sent
			// here must take its device out of the list. The break after each send keeps foreach
			// from running over a changed collection.
			while ((this.devices_list.Count - numvirt) > 0) {

				foreach (DeviceParams dev in this.devices_list) {
					if (!bAllButVirtual || !dev.IsVirtual_or_Admin) {
						bool[] dparams = new bool[] { true, false };
						DSPSendCommand(0, false, (int)MsgCodes.CMD_DEV_DELETE, (int)DSPPktWait.NO_WR, (Object)0, (int)MsgIDs.ID_ANY, dparams, dev);
						break;
					}
				}
			}
		}
//////////////////////////////////////////////////////////////////////////////////////////
		public string GetDeviceModel(SOLNEREXModel solnerex_model, string default_name) {
			// The label comes from the global App's renmerel language table; models not listed
			// keep default_name.
			App app = Application.Current as App;
			string name = default_name;
			switch (solnerex_model) {
				case SOLNEREXModel.SOLNEREX_6:
					name = app.renmerel.lang.GetLabel(LabelID.LBLD_SOLNEREX_6);
					break;
				case SOLNEREXModel.SOLNEREX_12:
					name = app.renmerel.lang.GetLabel(LabelID.LBLD_SOLNEREX_12);
					break;
				case SOLNEREXModel.SOLNEREX_Amp_4:
					name = app.renmerel.lang.GetLabel(LabelID.LBLD_SOLNEREX_AMP_4);
					break;
				case SOLNEREXModel.SOLNEREX_Amp_Dante:
					name = app.renmerel.lang.GetLabel(LabelID.LBLD_SOLNEREX_AMP_DANTE);
					break;
				case SOLNEREXModel.SOLNEREX_Amp_24_Dante:
					name = app.renmerel.lang.GetLabel(LabelID.LBLD_SOLNEREX_AMP_24_DANTE);
					break;
				case SOLNEREXModel.SOLNEREX_Mic:
					name = app.renmerel.lang.GetLabel(LabelID.LBLD_SOLNEREX_MIC);
					break;
			}
			return name;
		}

		public bool IsCodecDigital(DeviceParams dev, int dir, int ch, bool bOnlySPDIF = false) {
			// dir 0 reads ADC params and dir 1 DAC params; any other dir, or missing params,
			// leaves the codec Analog. AES3 and SPDIF always count as digital; BT and Dante count
			// only when bOnlySPDIF is false.
			int ch2 = 0;
			CodecChType codec = CodecChType.Analog;
			if (dir == 0) {
				var par = GetDeviceADCParams(dev, ch, ref ch2);
				if (par != null)
					codec = par.type;
			} else if (dir == 1) {
				var par = GetDeviceDACParams(dev, ch);
				if (par != null)
					codec = par.type;
			}
			if (codec == CodecChType.Digital_AES3 || codec == CodecChType.Digital_SPDIF)
				return true;

			if (!bOnlySPDIF) {
				if (codec == CodecChType.Digital_BT || codec == CodecChType.Digital_Dante)
					return true;
			}

			return false;
		}

		public string GetLabelType(CodecChType type, bool bShortVer = false) {
			// The long form is localized and the short form fixed; an unknown type gives the
			// LBL_NONE label or a single space.
			switch (type) {
				case CodecChType.Analog:
					if (!bShortVer)
						return lang.GetLabel(LabelID.LBL_ANALOG);
					return "L-IN";

				case CodecChType.Digital_AES3:
					if (!bShortVer)
						return lang.GetLabel(LabelID.LBL_DIGITAL_AES3);
					return "AES3";

				case CodecChType.Digital_SPDIF:
					if (!bShortVer)
						return lang.GetLabel(LabelID.LBL_DIGITAL_SPDIF);
					return "SPDIF";

				case CodecChType.I2S:
					if (!bShortVer)
						return lang.GetLabel(LabelID.LBL_I2S);
					return "I2S";

				case CodecChType.PWM:
					if (!bShortVer)
						return lang.GetLabel(LabelID.LBL_PWM);
					return "PWM";

				case CodecChType.Digital_BT:
					if (!bShortVer)
						return lang.GetLabel(LabelID.LBL_DIGITAL_BT);
					return "BT";

				case CodecChType.Digital_Dante:
					if (!bShortVer)
						return lang.GetLabel(LabelID.LBL_DIGITAL_DANTE);
					return "Dante";
				default:
					if (!bShortVer)
						return lang.GetLabel(LabelID.LBL_NONE);
					return " ";
			}
		}
//////////////////////////////////////////////////////////////////////////////////////////
		//AMPLIFIERS
		List<LibraryElement> GetAmplifierLibList() {
			return library.GetElementList(LibElem.Amplifier);
		}

		/// <summary>
		/// Returns null for a channel at or past NumPinOut or for a board without amplifier pins;
		/// otherwise the library element for that pin's type id.
		/// </summary>
		public AmplifierElement GetDeviceAmplifier(DeviceParams dev, int ch) {
			if (ch >= dev.NumPinOut) {
				return null;
			}
			var info = dev.devinfo.boardInfo;
			if (info.pin_amplifier == null) {
				return null;
			}
			int id = info.pin_amplifier[ch].IDtype;
			return library.GetElement(LibElem.Amplifier, id) as AmplifierElement;
		}

		public AmplifierChannelParams GetDeviceAmplifierParams(DeviceParams dev, int ch) {
			if (dev.devinfo.boardInfo.pin_amplifier == null) {
				return null;
			}
			if (ch >= dev.devinfo.boardInfo.pin_amplifier.Length) {
				return null;
			}
			// The library entry is keyed by the pin's type id, the device's per-pin mode as
			// version, and the channel inside the element.
			int chInPar = dev.devinfo.boardInfo.pin_amplifier[ch].ch;
			int id = dev.devinfo.boardInfo.pin_amplifier[ch].IDtype;
			int version = dev.pin_amplifier[ch].mode;
			return library.GetElementParams(LibElem.Amplifier, id, version, chInPar) as AmplifierChannelParams;
		}

		int GetPinAUXEnum(BoardInfo info, AmplParams params_type, ref int enumAH, ref int enumAL) {
			// Returns the number of aux pins for the parameter and sets the high and low message
			// codes. TEMPERATURE, GROUNDLIFT and MUTE leave the low code at 0 and count
			// num_aux_ad. Any unlisted value returns 0 with both codes 0.
			int num_aux = 0;
			enumAH = 0;
			enumAL = 0;
			switch (params_type) {
				case AmplParams.TEMPERATURE:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET2;
					num_aux = info.num_aux_ad;
					break;
				case AmplParams.GROUNDLIFT:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET;
					num_aux = info.num_aux_ad;
					break;
				case AmplParams.MUTE:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET1;
					num_aux = info.num_aux_ad;
					break;
				case AmplParams.RELE:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET;
					enumAL = (int)MsgCodes.DAC_DEV_AUX_PINGET_L;
					num_aux = info.num_aux_in;
					break;
				case AmplParams.RELE_OUT:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET;
					enumAL = (int)MsgCodes.DAC_DEV_AUX_PINGET_L;
					num_aux = info.num_aux_out;
					break;
				case AmplParams.MUTE_OUT:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET2;
					enumAL = (int)MsgCodes.DAC_DEV_AUX_PINGET2_L;
					num_aux = info.num_aux_out;
					break;
				case AmplParams.GAIN_IN:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET1;
					enumAL = (int)MsgCodes.DAC_DEV_AUX_PINGET1_L;
					num_aux = info.num_aux_in;
					break;
				case AmplParams.MUTE_IN:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET2;
					enumAL = (int)MsgCodes.DAC_DEV_AUX_PINGET2_L;
					num_aux = info.num_aux_in;
					break;
				case AmplParams.PROTECTION_IN:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET3;
					enumAL = (int)MsgCodes.DAC_DEV_AUX_PINGET3_L;
					num_aux = info.num_aux_in;
					break;
				case AmplParams.GAIN_OUT:
					enumAH = (int)MsgCodes.DAC_DEV_AUX_PINGET1;
					enumAL = (int)MsgCodes.DAC_DEV_AUX_PINGET1_L;
					num_aux = info.num_aux_out;
					break;
			}
			return num_aux;
		}

        public bool IsFirstChLinked(DeviceParams dev, AmpliConfigInfo[] ampli_idx_matrix, int idx, AmplParams params_enum) {
            int pin_out = ampli_idx_matrix[idx].pin_out;
            int ch = ampli_idx_matrix[idx].ch;

            // buf starts all -1 and is filled by IsCurrAmplParamsPresent; the channel is first in
            // its link when buf[0] equals its ch.
            int[] buf = new int[dev.NumPinOut];
            for (int i = 0; i < buf.Length; i++) {
                buf[i] = -1;
            }

            IsCurrAmplParamsPresent(dev, pin_out, params_enum, buf, false, ampli_idx_matrix);
            if (buf[0] == ch)  //if ch (0) passed via IsCurrAmplParamsPresent() corrisponde al first ch
                return true;
            return false;
        }

        //Returns true if pin/channel is not used (disabled) by the board design and param template
        public bool IsLibChannelDisabled(DeviceParams dev, LibElem lib_type, int pin) {
            //Variabili per Amplifier, ADC, DAC, Premic
            if (pin >= dev.NumPinOut) {
                // A pin at or past NumPinOut counts as disabled for every library type.
                return true;
            }

            // The id, channel and mode come from the board pin table that matches lib_type, with
            // mode 0 for ADC, DAC and Premic. If no table applies, the -1 values go to the
            // library; if that yields no AmplifierChannelParams, the pin counts as enabled.
            bool disabled = false;
            int id, ch, mode;
            mode = -1;
            id = -1;
            ch = -1;

            // workaround: se lib_type == LibElem.Amplifier e dev.devinfo.boardInfo.pin_amplifier == null ritorniamo false perchè è un fwPlugin dove il tab amplifier non è abilitato e non avrà pin_amplifier!!
            if (lib_type == LibElem.Amplifier && dev.devinfo.boardInfo.pin_amplifier != null && pin < dev.devinfo.boardInfo.pin_amplifier.Length) {
                id = dev.devinfo.boardInfo.pin_amplifier[pin].IDtype;
                ch = dev.devinfo.boardInfo.pin_amplifier[pin].ch;
                mode = dev.pin_amplifier[pin].mode;
            } else if (lib_type == LibElem.ADC && dev.devinfo.boardInfo.pin_adc != null && pin < dev.devinfo.boardInfo.pin_adc.Length) {
                id = dev.devinfo.boardInfo.pin_adc[pin].IDtype;
                ch = dev.devinfo.boardInfo.pin_adc[pin].ch;
                mode = 0;
            } else if (lib_type == LibElem.DAC && dev.devinfo.boardInfo.pin_dac != null && pin < dev.devinfo.boardInfo.pin_dac.Length) {
                id = dev.devinfo.boardInfo.pin_dac[pin].IDtype;
                ch = dev.devinfo.boardInfo.pin_dac[pin].ch;
                mode = 0;
            } else if (lib_type == LibElem.Premic && dev.devinfo.boardInfo.pin_premic != null && pin < dev.devinfo.boardInfo.pin_premic.Length) {
                id = dev.devinfo.boardInfo.pin_premic[pin].IDtype;
                ch = dev.devinfo.boardInfo.pin_premic[pin].ch;
                mode = 0;
            }

            var param = library.GetElementParams(LibElem.Amplifier, id, mode, ch) as AmplifierChannelParams;
            if (param != null)
                disabled = param.isDisabled;
            return disabled;
        }
//////////////////////////////////////////////////////////////////////////////////////////
	}

}
