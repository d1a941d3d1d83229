/*
 * Adds to the partial DeviceParams class the device-state queries, the recovery action for an
 * inconsistent device, and routines that copy parameters between devices or from live memory into
 * hardware presets. Most state predicates combine devinfo's Gender with its Inconsistent value.
 * The copy routines limit each array copy to the smaller of the two devices' counts, so a source
 * with more pins or modules is not read past the destination's size. CopyParamsFrom copies user
 * info, amplifiers and GPIO once, then walks the chosen live-memory slots copying routing, mixer
 * and crossover maps and block parameters. A fixed three-entry amplifier configuration table is
 * also built per model.
 */
using System;
using System.ComponentModel;
using XF_CoreCommon;
using RenmeRel.DataBlocks;					// GenericBlockParams
using RenmeRel.DataManager.StateMachine;
using XF_FWUpdaterSOLNEREX.Interfaces;

using XF_CoreShared;

namespace RenmeRel
{
    public partial class DeviceParams : INotifyPropertyChanged
    {
        /// <summary>
        /// With the default ch of -1 the answer comes from the lock state of the speakerBlock
        /// feature; any other channel is answered by the main window's speaker-block view for that
        /// channel, so the two paths read different sources.
        /// </summary>
        public bool HasSpeakerBlock(int ch = -1) {
			if (ch == -1) {
				return (this.GetLockFuncts(false).features.speakerBlock == LockType.Unlocked);
            } else {
				return this.renmerel.MainWin.GetSpeakerBlockView(ch);
            }
		}

		public ProtocolType Protocol
		{
			get
			{
				// The high-level protocol is chosen only when the firmware info reports it
				// available; every other device reports Standard.
				if (this.devinfo.fwInfo.available_HLProtocol) return WCommon.ProtocolTypeMan.HighLevel;
				return WCommon.ProtocolTypeMan.Standard;
			}
		}

		public DeviceGender Gender { get { return devinfo.Gender; } }

		public InconsistentState Inconsistent { get { return devinfo.Inconsistent; } }

		/// <summary>
		/// Each single-state predicate compares Gender alone; the ternary just returns the
		/// comparison result.
		/// </summary>
		public bool IsReal { get { return (Gender == DeviceGender.Real) ? true : false; } }
		public bool IsVirtual { get { return (Gender == DeviceGender.Virtual) ? true : false; } }
		public bool IsFake { get { return (Gender == DeviceGender.Fake) ? true : false; } }
		public bool IsAdminDevice { get { return (Gender == DeviceGender.AdminSettings) ? true : false; } }
		/// <summary>
		/// An Incompatible device whose inconsistency is Fast counts here as real, the same
		/// condition IsFast tests on its own.
		/// </summary>
		public bool IsReal_or_Fast { get { return (Gender == DeviceGender.Real || (Gender == DeviceGender.Incompatible && Inconsistent == InconsistentState.Fast)) ? true : false; } }
		public bool IsFast { get { return (Gender == DeviceGender.Incompatible && Inconsistent == InconsistentState.Fast) ? true : false; } }

		public bool IsReal_or_Virtual { get { return (IsVirtual || IsReal); } }
		public bool IsReal_or_Admin { get { return (IsAdminDevice || IsReal); } }
		public bool IsVirtual_or_Admin { get { return (IsAdminDevice || IsVirtual); } }

		public bool IsIncompatible { get { return (Gender == DeviceGender.Incompatible) ? true : false; } }
		/// <summary>
		/// Virtual and admin devices always count as online; any other gender is online only while
		/// devinfo.IsSync is set.
		/// </summary>
		public bool IsOnline
		{
			get { return (Gender == DeviceGender.Virtual || Gender == DeviceGender.AdminSettings || devinfo.IsSync); 
			}
		}

		/// <summary>
		/// A device whose connection was lost stays savable, while fake, admin and other
		/// incompatible states are not.
		/// </summary>
		public bool IsSavable
		{
			get { return (IsReal || IsVirtual || IsConnectionLost); }
		}

		public bool IsInRescueMode
		{
			get { return (Gender == DeviceGender.Incompatible && Inconsistent == InconsistentState.Rescue) ? true : false; }
		}

		public bool IsInStandBy
		{
			get { return (Gender == DeviceGender.Incompatible && Inconsistent == InconsistentState.StandBy) ? true : false; }
		}

		public bool IsInProtection
		{
			get { return (Gender == DeviceGender.Incompatible && Inconsistent == InconsistentState.Protection) ? true : false; }
		}

		public bool IsConnectionLost
		{
			get { return (Gender == DeviceGender.Incompatible && Inconsistent == InconsistentState.ConnectionLost) ? true : false; }
		}

		public bool HasZonesMan
		{
			get { return (FWType == WCommon.FWType.NOS || FWType == WCommon.FWType.NMA || FWType == WCommon.FWType.ANC || FWType == WCommon.FWType.NOSwFIRIN) ? true : false; }
		}

		/// <summary>
		/// Real, rescue and standby devices are selectable, plus incompatible devices whose
		/// inconsistency is version-related; other incompatible states such as Protection,
		/// ConnectionLost, Busy or Fast are not.
		/// </summary>
		public bool IsSelectable
		{
			get
			{
                return (IsReal || IsInRescueMode || IsInStandBy ||
					(IsIncompatible &&
					(Inconsistent == InconsistentState.OldVersion ||
					Inconsistent == InconsistentState.FutureVersion ||
					Inconsistent == InconsistentState.VersionDwnUpgrayeFail ||
					Inconsistent == InconsistentState.VersionDwnUpgrayeFail_2 ||
					Inconsistent == InconsistentState.VersionUnknown))
					) ? true : false;
			}
		}

		public bool IsSelected { get { return bSelected; } set { bSelected = value; } }
		/// <summary>
		/// Virtual and admin devices are always treated as finalized; others depend on
		/// devinfo.bFinalized.
		/// </summary>
		public bool IsFinalized
		{
			get
			{
				if (IsVirtual_or_Admin || devinfo.bFinalized) return true; else return false;
			}
		}

		public bool IsBusy { get { return (Gender == DeviceGender.Incompatible && Inconsistent == InconsistentState.Busy) ? true : false; } }

		public int ID { get { return devinfo.ID; } }

		/// <summary>
		/// True as soon as any state machine in sm_list has a positive opcode; an empty list gives
		/// false.
		/// </summary>
		public bool ThereIsStateMachineON
		{
			get
			{
				bool bSM_busy = false;
				foreach(StateMachineManager sm in sm_list)
				{
					if (sm.opcode > 0)
					{
						bSM_busy = true;
						break;
					}
				}
				return bSM_busy;
			}
		}

		/// <summary>
		/// Length is the firmware's maximum FIR order plus one, so an fir_ordermax of 1023 gives
		/// 1024.
		/// </summary>
		public int PERCEPT_FIRLEN { get { return (devinfo.fwInfo.fir_ordermax + 1); } }

		private void SetDefaultWorkspacePosition()
		{
			// Returns early only when both coordinates are nonzero; if either is zero, both are
			// recomputed from the device's place in the list.
			if (this.devinfo.PositionLeft != 0 && this.devinfo.PositionTop != 0) return;	// locations are set

			double m_devH = 250, m_devW = 444;
			// space
			double m_sX = 10, m_sY = 10;
			int nCnt = 0;

            // Devices are laid out six per row by their index in devices_list. Index 7 gives row
            // 1, column 1, so left = 10 + (250 + 10) * 1 = 270 and top = 10 + (444 + 10) * 1 =
            // 464. If this device is not in the list, nothing is assigned.
            foreach (DeviceParams f in this.renmerel.devices_list)
			{
				if (f == this)
				{
					int nRowD = nCnt / 6;
					int nColD = nCnt % 6;
					this.devinfo.PositionLeft = m_sX + ((m_devH + m_sX) * nColD);
					this.devinfo.PositionTop = m_sY + ((m_devW + m_sY) * nRowD);	
					break;
				}
				nCnt++;
			}
		}

		#region ResolveConflicts
		/* ============================================================================
			GUI 일부 처리
		============================================================================ */
		public void DoubleClickStateManager()
		{
			// resolve inconsistencies or open device view
			if (this.devinfo.StateIcon == DeviceStateIcon.RescueMode ||
				this.devinfo.StateIcon == DeviceStateIcon.StandBy ||
				this.devinfo.StateIcon == DeviceStateIcon.VersionConflict ||
				this.devinfo.StateIcon == DeviceStateIcon.VersionDwnUpgradeConflict)
				this.ResolveInconsistentDev();
			else if (this.IsIncompatible)
			{
				// do not open offline devices (versioning is incorrect)
				return;
			}
			else
			{
				// switch to open device information (or not)
				if (this.IsOnline == false)
					this.renmerel.DSPSendCommand(this.ID, true, 0xFF21, -1, (0), 1, 0);
			}
		}
		/// <summary>Resolve inconsistent device state.</summary>
		public bool ResolveInconsistentDev()
		{
			// Version conflicts and rescue mode open the admin settings when the admin data is
			// loaded, otherwise the firmware update. The method returns false only when no branch
			// matches the inconsistency, and true otherwise, even when the user declines the
			// confirmation below.
			if (this.Inconsistent == InconsistentState.OldVersion || this.Inconsistent == InconsistentState.FutureVersion || this.Inconsistent == InconsistentState.VersionDwnUpgrayeFail || this.Inconsistent == InconsistentState.Rescue)
			{
				if (renmerel.admin.IsLoaded)
					renmerel.MainWin.ShowAdminSettings(this);
				else
					this.renmerel.UpdateFirmware(this.renmerel.MainWin, this);
			}
			else if(this.Inconsistent == InconsistentState.NoBootloader)
				this.renmerel.sm_ResolvesConflicts.Init(null, new StateMachineReturnState(0, 0, null));
			else if (this.Inconsistent == InconsistentState.IPAddrError)
			{
				// Unlike the IPAddrConflict branch, this one sets EditingIP_Event before entering
				// IP editing mode.
				this.devinfo.EditingIP_Event = true;
				this.renmerel.DeviceEditingIPMode(this, true);
			}
			else if (this.Inconsistent == InconsistentState.ConnectionLost)
				this.StateMachine_ReconnectDevice_Init(true, false, 0, 0, null);
			else if (this.Inconsistent == InconsistentState.IPAddrConflict)
				this.renmerel.DeviceEditingIPMode(this, true);
			else if (this.Inconsistent == InconsistentState.Fast || this.Inconsistent == InconsistentState.Busy)
				this.StateMachine_FastDiscovery_Init(0, 0, null);
			else if (this.Inconsistent == InconsistentState.VersionUnknown || this.Inconsistent == InconsistentState.VersionDwnUpgrayeFail_2)
			{
				// 20220624 added
				// get confirmation
				MessageBoxResult result = this.renmerel.ShowMessageBox(MessageBoxType.Question, MessageBoxButton.YesNo, this.renmerel.lang.GetMsg(MsgID.DevMod_stopFWRunning), null);

				// The command is sent only on a Yes answer; it carries this device as its last
				// argument rather than an ID.
				if (result == MessageBoxResult.Yes)
				{
					this.renmerel.DSPSendCommand(0, false, 0xFF36, 0, 0, 2, 0, this);
				}
			}
			else
				return false;
			return true;
		}
		#endregion

		#region CopyPreset
		/// <summary>
		/// Copies the source device's channel preset into dstch for each block whose tab matches
		/// dsttab, or for every block when dsttab is all. When srctab is all, each block reads the
		/// source preset of its own tab.
		/// </summary>
		public void CopyHWPreset(DeviceParams srcdev, int srcch, ApplicationTab srctab, int dstch, ApplicationTab dsttab)
		{
			foreach(GenericBlockParams p in block_list)
			{
				if (p.my_tab == dsttab || dsttab == WCommon.ApplicationTab.all)
				{
					ApplicationTab src = srctab;
					if (srctab == WCommon.ApplicationTab.all) src = p.my_tab;

					p.CopyHWPreset(dstch, srcdev.GetAllHWPreset(srcch, src));
					
					// With a specific destination tab, the loop stops after the first matching
					// block.
					if (dsttab != WCommon.ApplicationTab.all) break;
				}
			}
		}

		/// <summary>
		/// For each channel flagged in vch, copies the runtime parameters of memory lv into the
		/// hardware preset at the current external-control position, tab by tab. Returns true if at
		/// least one copy happened; an empty or all-false vch gives false.
		/// </summary>
		public bool CopyLiveOnHWPreset(ApplicationTab tab, int lv, bool[] vch)
		{
			bool ret = false;

			for (int i = 0; i < vch.Length; i++) if (vch[i])
				{
					if (tab == WCommon.ApplicationTab.gainin || tab == WCommon.ApplicationTab.all)
					{
						GainChannelParams gainin_runtime = this.GetCurrentParams(lv, i, WCommon.ApplicationTab.gainin) as GainChannelParams;
						GainChannelParams gainin_src = this.GetCurrentHWPreset(i, this.extHWctr.curr_pos, WCommon.ApplicationTab.gainin) as GainChannelParams;

						// A pair is skipped when either object is missing or is not of the
						// expected parameter type, because the as casts yield null.
						if (gainin_src != null && gainin_runtime != null)
						{
							gainin_src.Copy(gainin_runtime);
							ret = true;
						}
					}
					if (tab == WCommon.ApplicationTab.delayout || tab == WCommon.ApplicationTab.all)
					{
						DelayChannelParams delayout_runtime = this.GetCurrentParams(lv, i, WCommon.ApplicationTab.delayout) as DelayChannelParams;
						DelayChannelParams delayout_src = this.GetCurrentHWPreset(i, this.extHWctr.curr_pos, WCommon.ApplicationTab.delayout) as DelayChannelParams;

						if (delayout_src != null && delayout_runtime != null)
						{
							// Only the delay time is carried over for delay outputs, not the whole
							// object.
							delayout_src.delay_time = delayout_runtime.delay_time;
							ret = true;
						}
					}
					if (tab == WCommon.ApplicationTab.eqin1 || tab == WCommon.ApplicationTab.all)
					{
						EQChannelParams eqin1_runtime = this.GetCurrentParams(lv, i, WCommon.ApplicationTab.eqin1) as EQChannelParams;
						EQChannelParams eqin1_src = this.GetCurrentHWPreset(i, this.extHWctr.curr_pos, WCommon.ApplicationTab.eqin1) as EQChannelParams;

						if (eqin1_src != null && eqin1_runtime != null)
						{
							// EQ copies need the actual hardware sample rate and the EQ type
							// currently set for this memory and channel.
							eqin1_src.Copy(eqin1_runtime, this.GetSampleRate(FSSRGet.HWActual), this.GetEQType(lv, i, WCommon.ApplicationTab.eqin1));
							ret = true;
						}
					}
					if (tab == WCommon.ApplicationTab.eqout1 || tab == WCommon.ApplicationTab.all)
					{
						EQChannelParams eqout1_runtime = this.GetCurrentParams(lv, i, WCommon.ApplicationTab.eqout1) as EQChannelParams;
						EQChannelParams eqout1_src = this.GetCurrentHWPreset(i, this.extHWctr.curr_pos, WCommon.ApplicationTab.eqout1) as EQChannelParams;

						if (eqout1_src != null && eqout1_runtime != null)
						{
							eqout1_src.Copy(eqout1_runtime, this.GetSampleRate(FSSRGet.HWActual), this.GetEQType(lv, i, WCommon.ApplicationTab.eqout1));
							ret = true;
						}
					}
					if (tab == WCommon.ApplicationTab.firin || tab == WCommon.ApplicationTab.all)
					{
						FIRChannelParams firin_runtime = this.GetCurrentParams(lv, i, WCommon.ApplicationTab.firin) as FIRChannelParams;
						FIRChannelParams firin_src = this.GetCurrentHWPreset(i, this.extHWctr.curr_pos, WCommon.ApplicationTab.firin) as FIRChannelParams;

						if (firin_src != null && firin_runtime != null)
						{
							firin_src.Copy(firin_runtime, this.GetSampleRate(FSSRGet.HWActual));
							ret = true;
						}
					}
					if (tab == WCommon.ApplicationTab.xover || tab == WCommon.ApplicationTab.all)
					{
						XOVERChannelParams xover_runtime = this.GetCurrentParams(lv, i, WCommon.ApplicationTab.xover) as XOVERChannelParams;
						XOVERChannelParams xover_src = this.GetCurrentHWPreset(i, this.extHWctr.curr_pos, WCommon.ApplicationTab.xover) as XOVERChannelParams;

						if (xover_src != null && xover_runtime != null)
						{
							xover_src.Copy(xover_runtime, false, false, -1, this.GetSampleRate(FSSRGet.HWActual));
							ret = true;
						}
					}
				}
			return ret;
		}
		#endregion

		#region copy objects
		/// <summary>
		/// An lv of -1 copies every live memory from 0 to NumLiveMem - 1; any other value copies
		/// that slot alone. For example, lv = 2 runs the memory loop once, for mem 2.
		/// </summary>
		public void CopyParamsFrom(DeviceParams srcdev, int lv)
		{
			int sMEM_IDX = 0, fMEM_IDX = this.NumLiveMem;
			if (lv != -1)
			{
				sMEM_IDX = lv;
				fMEM_IDX = lv + 1;
			}
			// user parameters
			this.CopyUserDSPInfo(srcdev);

			// pin_amplifier
			int numOfCopy = Math.Min(this.pin_amplifier.Length, srcdev.pin_amplifier.Length);
			for (int k = 0; k < numOfCopy; k++)
			{
				this.pin_amplifier[k].Copy(srcdev.pin_amplifier[k]);

				// After the amplifier copy, settings the destination does not present are reset:
				// powermute and powerdown to false, enable to true.
				if (!this.renmerel.IsCurrAmplParamsPresent(this, k, AmplParams.PowerMute, null)) this.pin_amplifier[k].powermute = false;
				if (!this.renmerel.IsCurrAmplParamsPresent(this, k, AmplParams.PowerDown, null)) this.pin_amplifier[k].powerdown = false;
				if (!this.renmerel.IsCurrAmplParamsPresent(this, k, AmplParams.Enable, null)) this.pin_amplifier[k].enable = true;
			}

			// gpio, extHWctrl
			numOfCopy = Math.Min(this.gpio.pin.Length, srcdev.gpio.pin.Length);
			for (int k = 0; k < numOfCopy; k++)
			{
				this.gpio.pin[k].Copy(srcdev.gpio.pin[k]);
			}
			// The external hardware control is copied only into virtual or admin destinations.
			if (this.IsVirtual_or_Admin)
			{
				this.extHWctr.Copy(srcdev.extHWctr);
			}

			// presets - pin_ pin_mod_ (global)
			for (int mem = sMEM_IDX; mem < fMEM_IDX; mem++)
			{
				// pin
				numOfCopy = Math.Min(this.NumPinIn, srcdev.NumPinIn);
				for (int i = 0; i < numOfCopy; i++)
				{
					this.pin_input[mem][i].Copy(srcdev.pin_input[mem][i]);
				}

				numOfCopy = Math.Min(this.NumPinOut, srcdev.NumPinOut);
				for (int i = 0; i < numOfCopy; i++)
				{
					this.pin_output[mem][i].Copy(srcdev.pin_output[mem][i]);
					// user interface!!
					if( this.pin_output[mem][i].outmod >= this.NumModOut )
						this.pin_output[mem][i].outmod = -1;
					// Output routing copied from a larger device can point at modules or input
					// pins the destination lacks; such indexes are set to -1.
					if (this.pin_output[mem][i].pt_index >= this.NumPinIn)
						this.pin_output[mem][i].pt_index = -1;
				}
				// module
				numOfCopy = Math.Min(this.NumModIn, srcdev.NumModIn);
				for (int i = 0; i < numOfCopy; i++)
				{
					this.module_input[mem][i].CopyFrom(srcdev.module_input[mem][i]);
				}

				numOfCopy = Math.Min(this.NumModOut, srcdev.NumModOut);
				for (int i = 0; i < numOfCopy; i++)
				{
					this.module_output[mem][i].CopyFrom(srcdev.module_output[mem][i]);
				}

				// mixermap
				numOfCopy = Math.Min(this.NumModIn, srcdev.NumModIn);
				for (int i = 0; i < numOfCopy; i++)
				{
					// Mixer data is copied only when the destination has a mixer. The group list
					// copy moves NUMDEVGROUP_MAX entries, so both arrays must be at least that
					// long.
					if (this.mixer != null)
					{
						MixerMap mixermap_src = srcdev.GetMixerMap(mem, i);
						MixerMap mixermap_dst = this.mixer.GetMap(mem, i);
						if (mixermap_src != null && mixermap_dst != null)
							mixermap_dst.Copy(mixermap_src, false);

						int[] grouplist_src = (srcdev.mixer != null) ? srcdev.mixer.GetGroupList(mem, i) : null;
						int[] grouplist_dst = this.mixer.GetGroupList(mem, i);
						if (grouplist_src != null && grouplist_dst != null)
						{
							Array.Copy(grouplist_src, grouplist_dst, WCommon.CommonDef.NUMDEVGROUP_MAX);
						}
					}
				}

				// Crossover input and output maps are copied only up to the smaller of the two
				// devices' crossover module counts.
				numOfCopy = Math.Min( this.GetNumModuleFromTab(WCommon.ApplicationTab.xover), srcdev.GetNumModuleFromTab(WCommon.ApplicationTab.xover) );
				for (int i = 0; i < numOfCopy; i++)
				{
					if (xover != null)
					{
						MixerMap xovermap_src = srcdev.GetXoInMap(mem, i);
						MixerMap xovermap_dst = this.xover.GetInMap(mem, i);
						if (xovermap_src != null && xovermap_dst != null)
							xovermap_dst.Copy(xovermap_src, false);

						XoverMap xoutmap_src = srcdev.GetXoOutMap(mem, i);
						XoverMap xoutmap_dst = this.xover.GetOutMap(mem, i);
						if (xoutmap_src != null && xoutmap_dst != null)
							xoutmap_dst.Copy(xoutmap_src);
					}
				}

				// user interface!!
				this.devinfo.live_info[mem].IsWizardDataValid = false;

				// The LCD password and bluetooth settings sit inside the memory loop, so they are
				// copied again for each slot, with the same values each time.
				this.devinfo.security.LCDpswd = srcdev.devinfo.security.LCDpswd;

				this.bluetooth.Copy(srcdev.bluetooth);
				// then params
				foreach (GenericBlockParams b in this.block_list)
				{
					// A block is copied only when its lock level on the destination is not above
					// the source's, or when the source is the admin device.
					if (this.GetBlockLock(b.my_tab) <= srcdev.GetBlockLock(b.my_tab) || srcdev.IsAdminDevice)
					{
						// The load mode depends on the tab: -1 for crossover, the source EQ type
						// for EQ tabs, the source alignment flag as 1 or 0 for FIR and limiter
						// tabs, and 0 otherwise.
						int fmode = 0;
						if (b.my_tab == WCommon.ApplicationTab.xover)
							fmode = -1;
						numOfCopy = b.NumMod;
						for (int i = 0; i < numOfCopy; i++)
						{
							if (b.my_tab == WCommon.ApplicationTab.eqin1 || b.my_tab == WCommon.ApplicationTab.eqin2 ||
								b.my_tab == WCommon.ApplicationTab.eqout1 || b.my_tab == WCommon.ApplicationTab.eqout2)
								fmode = (int)srcdev.GetEQType(mem, i, b.my_tab);
							if (b.my_tab == WCommon.ApplicationTab.firin || b.my_tab == WCommon.ApplicationTab.firout)
								fmode = srcdev.GetFIRAlignment() ? 1 : 0;
							if (b.my_tab == WCommon.ApplicationTab.limiter)
								fmode = srcdev.GetLimiterAlignment() ? 1 : 0;
							object tmp = srcdev.GetCurrentParams(mem, i, b.my_tab);
							// When the source returns no parameters for a module, its bypass,
							// hidden state and presets are left untouched as well.
							if (tmp != null)
							{
								b.LoadParams(mem, i, fmode, tmp, false);
								b.SetBypass(mem, i, srcdev.GetBypass(b.my_tab, mem, i));
								b.SetHidden(mem, i, srcdev.GetHiddenBlocks(b.my_tab, mem, i));

								// copy all preset at the same time
								tmp = srcdev.GetAllHWPreset(i, b.my_tab);
								// Hardware presets are fetched by module and tab only, not by
								// memory, so the same presets are copied again for each memory
								// slot.
								b.CopyHWPreset(i, tmp);
							}
						}
					}
				}
			} // end of memory mem loop
		}

		/// <summary>
		/// Copies only the name, master gain and audio settings.
		/// </summary>
		public void CopyUserDSPInfo(DeviceParams srcdev)
		{
			this.devinfo.Name = srcdev.devinfo.Name;
			this.devinfo.master_gain = srcdev.devinfo.master_gain;
			this.devinfo.audio_settings.Copy(srcdev.devinfo.audio_settings);
		}

		public void CopySecurityInfo(DeviceParams srcdev)
		{
			this.devinfo.security.lock_functions_manlvl.CopyFrom(srcdev.devinfo.security.lock_functions_manlvl);
		}

		/// <summary>
		/// Returns true when a difference is found, and shows a message either way. Checks stop at
		/// the first differing stage in this order: firmware info, name, master gain, audio
		/// settings, amplifiers, then GPIO. tmpstr ends up naming the item that differed.
		/// </summary>
		public bool DataCompare(DeviceParams srcdev, int lv)
		{
			bool ret = true;
			string tmpstr = "";
			if (this.devinfo.fwInfo.DataCompare(srcdev.devinfo.fwInfo, ref tmpstr))
			{
				if (this.devinfo.Name != srcdev.devinfo.Name) tmpstr = "Device Name";
				else if (this.devinfo.master_gain != srcdev.devinfo.master_gain) tmpstr = "Master Gain";
				else if (this.devinfo.audio_settings.DataCompare(srcdev.devinfo.audio_settings, ref tmpstr))
				{
					bool ampli_chk = false;
					for (int i = 0; i < this.NumPinOut; i++)
					{
						// The amplifier comparison indexes both devices' arrays up to this
						// device's NumPinOut.
						if (this.pin_amplifier[i].DataCompare(srcdev.pin_amplifier[i], ref tmpstr) == false)
						{
							ampli_chk = true;
							break;
						}
					}
					if (ampli_chk == false)
					{
						// ret becomes false only when every earlier stage matched and the GPIO
						// comparison reports equal data.
						ret = !this.gpio.DataCompare(srcdev.gpio, ref tmpstr);
					}
				}
			}
			if (ret)
			{
				this.renmerel.ShowMessageBox(MessageBoxType.Warning, MessageBoxButton.OK, "Differences!\n\n" + tmpstr, null);
			}
			else
			{
				this.renmerel.ShowMessageBox(MessageBoxType.Information, MessageBoxButton.OK, "NO Differences!", null);
			}

			return ret;
		}
		#endregion

		/* =======================================================================
			SOLNEREX 2000 amplifier model matrix
		======================================================================= */
		public void InitSOLNEREXAmpliModel(SOLNEREXModel model, ref AmpliConfigInfo[] ampli_idx_matrix)
		{
			// The caller's array is always replaced by a new three-entry table built with -1.
			// Models not listed below keep all three default entries.
			ampli_idx_matrix = new AmpliConfigInfo[3];
			for (int i = 0; i < 3; i++) ampli_idx_matrix[i] = new AmpliConfigInfo(-1);
			// These two models fill all three entries, each on its own output pin, 0 to 2.
			if (model == SOLNEREXModel.H2K4 || model == SOLNEREXModel.H2K4S)
			{
				ampli_idx_matrix[0].model = 0x16;	// NCA23BP-HD
				ampli_idx_matrix[0].idx = 0;
				ampli_idx_matrix[0].ch = 0;
				ampli_idx_matrix[0].pin_out = 0;
				ampli_idx_matrix[0].auxout_enable = 0;
				ampli_idx_matrix[0].auxout_ALenable = false;
				ampli_idx_matrix[1].model = 0x18;	// NCA44B
				ampli_idx_matrix[1].idx = 0;
				ampli_idx_matrix[1].ch = 0;
				ampli_idx_matrix[1].pin_out = 1;
				ampli_idx_matrix[1].auxout_pmute = 1;
				ampli_idx_matrix[1].auxout_ALpmute = true;
				ampli_idx_matrix[2].model = 0x18;	// NCA44B
				ampli_idx_matrix[2].idx = 1;
				ampli_idx_matrix[2].ch = 0;
				ampli_idx_matrix[2].pin_out = 2;
				ampli_idx_matrix[2].auxout_pmute = 2;
				ampli_idx_matrix[2].auxout_ALpmute = true;
			}
			else if (model == SOLNEREXModel.HLOS || model == SOLNEREXModel.HLOSS)
			{
				// These two models map output pins 0 and 1 to channels 0 and 1 of the same
				// amplifier index; the third entry keeps its default.
				ampli_idx_matrix[0].model = 0x17;	// NCA23B-HD
				ampli_idx_matrix[0].idx = 0;
				ampli_idx_matrix[0].ch = 0;
				ampli_idx_matrix[0].pin_out = 0;
				ampli_idx_matrix[0].auxout_enable = 3;
				ampli_idx_matrix[0].auxout_ALenable = true;
				ampli_idx_matrix[0].auxout_pmute = 4;
				ampli_idx_matrix[0].auxout_ALpmute = false;
				ampli_idx_matrix[1].model = 0x17;	// NCA23B-HD
				ampli_idx_matrix[1].idx = 0;
				ampli_idx_matrix[1].ch = 1;
				ampli_idx_matrix[1].pin_out = 1;
				ampli_idx_matrix[1].auxout_enable = 3;
				ampli_idx_matrix[1].auxout_ALenable = true;
				ampli_idx_matrix[1].auxout_pmute = 4;
				ampli_idx_matrix[1].auxout_ALpmute = false;
			}
			else if (model == SOLNEREXModel.H2K2)
			{
				ampli_idx_matrix[0].model = 0x16;	// NCA23BP-HD
				ampli_idx_matrix[0].idx = 0;
				ampli_idx_matrix[0].ch = 0;
				ampli_idx_matrix[0].pin_out = 0;
				ampli_idx_matrix[0].auxout_enable = 0;
				ampli_idx_matrix[0].auxout_ALenable = false;
			}
			else if (model == SOLNEREXModel.HL4K)
			{
				// Like H2K2, this model fills only the first entry.
				ampli_idx_matrix[0].model = 0x19;
				ampli_idx_matrix[0].idx = 0;
				ampli_idx_matrix[0].ch = 0;
				ampli_idx_matrix[0].pin_out = 0;
				ampli_idx_matrix[0].auxout_enable = 4;
				ampli_idx_matrix[0].auxout_ALenable = false;
				ampli_idx_matrix[0].auxout_pmute = 0;
				ampli_idx_matrix[0].auxout_ALpmute = true;
			}
		}
	}
}
