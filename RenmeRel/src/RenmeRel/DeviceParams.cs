/*
 * Holds the per-device processing state of a connected or discovered unit: it resets the device
 * record on disconnect, builds the list of processing blocks that the firmware type supports, and
 * forwards bypass, alignment, sample-rate and frame-size changes to those blocks. CreateBlockList
 * fills block_list and the typed block fields (gainin, firout, xover and so on). GetBlockNumCh,
 * GetBypass, SetBypass, SetSampleRate and SetFrameSize search or walk block_list, so they return
 * defaults or do nothing until CreateBlockList has run. The other methods are accessors over
 * devinfo, temp-file naming helpers, and a mixed-radix encoding of hardware preset positions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using XF_FWUpdaterSOLNEREX.DataManager;
using XF_CoreShared;
using XF_CoreCommon;
using XF_CoreMessages;
using FWTypes = XF_CoreCommon.FWType;
using FSSRGet = XF_CoreShared.FSSRGet;
using MsgID = XF_CoreShared.MsgID;
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using RenmeRel.DataBlocks;

namespace RenmeRel
{
    public partial class DeviceParams : INotifyPropertyChanged
    {
        /// <summary>
        /// Read by GetSourcesGeneralSettings with no null check, so it must be assigned before that
        /// call.
        /// </summary>
        public SourcesDataManager sources;

        #region 초기화
        /// <summary>
        /// Returns the record to a not-connected state: it ends the busy UI, stores the given
        /// address, rebuilds the display name from SN, and marks gender and consistency as Unknown.
        /// Only when sm_opcode is 0 is the serial also dropped from the discovery list.
        /// </summary>
        public void SetNotConnected(ErrorLog err, byte[] ip, uint sm_opcode)
        {

            waitbar.StopWaitBar();
            renmerel.MainWin.RestoreCursor();

            devinfo.comm_info.Address = ip;
            var name = string.Empty;
            // The name is filled through the ref parameter, starting from an empty string.
            Utility.CreateSNString(SN, ref name, false);
            devinfo.Name = name;
            devinfo.Gender = DeviceGender.Unknown;
            devinfo.Inconsistent = InconsistentState.Unknown;

            //because statemachine removes item from list,
            //to proceed list removal operation,
            //should not remove item from list
            if (sm_opcode == 0)
            {
                renmerel.discovery_params.discoveredSN.Remove(SN);
                // The list refresh is requested only when this removal leaves the discovery list
                // empty.
                if (renmerel.discovery_params.discoveredSN.Count == 0)
                {
                    renmerel.DiscoveryDevice_UpdateList(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds the block set for a firmware type in two passes. First it picks an ordered list
        /// of tabs for the type, then it creates a block object for each tab the loop below knows.
        /// Tab order sets the order of block_list, which in turn sets which block the first-match
        /// searches find and the order in which blocks get sample-rate and frame-size notices.
        /// NoProc and Unknown match no branch, so block_list ends empty and every typed field stays
        /// null.
        /// </summary>
        public void CreateBlockList(FWType fwtype, bool bFromLoadDevice = false)
        {
            var tablist = new List<ApplicationTab>();

            if (fwtype == FWTypes.NMA)
            {
                tablist.Add(ApplicationTab.gainin);
                tablist.Add(ApplicationTab.gainout);
                tablist.Add(ApplicationTab.delayin);
                tablist.Add(ApplicationTab.delayout);
                tablist.Add(ApplicationTab.limiter);
                tablist.Add(ApplicationTab.multilim);
                tablist.Add(ApplicationTab.firout);
                tablist.Add(ApplicationTab.eqin1);
                tablist.Add(ApplicationTab.eqout1);
                tablist.Add(ApplicationTab.xover);
                tablist.Add(ApplicationTab.mixer);
                tablist.Add(ApplicationTab.vbass);
                tablist.Add(ApplicationTab.nmasking);
                tablist.Add(ApplicationTab.outmodule);
            }
            else if (fwtype == FWTypes.ANC)
            {
                tablist.Add(ApplicationTab.gainin);
                tablist.Add(ApplicationTab.gainout);
                tablist.Add(ApplicationTab.delayin);
                tablist.Add(ApplicationTab.delayout);
                tablist.Add(ApplicationTab.limiter);
                tablist.Add(ApplicationTab.multilim);
                tablist.Add(ApplicationTab.eqin1);
                tablist.Add(ApplicationTab.eqout1);
                tablist.Add(ApplicationTab.xover);
                tablist.Add(ApplicationTab.mixer);
                tablist.Add(ApplicationTab.iir);
                tablist.Add(ApplicationTab.anc);
                tablist.Add(ApplicationTab.outmodule);
            }
            else if (fwtype == FWTypes.BTAudio)
            {
                tablist.Add(ApplicationTab.gainin);
                tablist.Add(ApplicationTab.gainout);
                tablist.Add(ApplicationTab.delayin);
                tablist.Add(ApplicationTab.delayout);
                tablist.Add(ApplicationTab.compressor);
                tablist.Add(ApplicationTab.limiter);
                tablist.Add(ApplicationTab.multilim);
                tablist.Add(ApplicationTab.firout);
                tablist.Add(ApplicationTab.eqin1);
                tablist.Add(ApplicationTab.eqout1);
                tablist.Add(ApplicationTab.xover);
                tablist.Add(ApplicationTab.mixer);
                tablist.Add(ApplicationTab.phaseinv);
                tablist.Add(ApplicationTab.eqdyn);
                tablist.Add(ApplicationTab.outmodule);
            }
            else if (fwtype == FWTypes.Audio3D)
            {
                tablist.Add(ApplicationTab.gainin);
                tablist.Add(ApplicationTab.gainout);
                tablist.Add(ApplicationTab.delayin);
                tablist.Add(ApplicationTab.delayout);
                tablist.Add(ApplicationTab.compressor);
                tablist.Add(ApplicationTab.limiter);
                tablist.Add(ApplicationTab.multilim);
                tablist.Add(ApplicationTab.firout);
                tablist.Add(ApplicationTab.eqin1);
                tablist.Add(ApplicationTab.eqout1);
                tablist.Add(ApplicationTab.audio3D);
                tablist.Add(ApplicationTab.xover);
                tablist.Add(ApplicationTab.mixer);
                tablist.Add(ApplicationTab.eqdyn);
                tablist.Add(ApplicationTab.outmodule);
            }
            else if (fwtype == FWTypes.Arch)
            {
                tablist.Add(ApplicationTab.gainin);
                tablist.Add(ApplicationTab.gainout);
                tablist.Add(ApplicationTab.delayin);
                tablist.Add(ApplicationTab.delayout);
                tablist.Add(ApplicationTab.compressor);
                tablist.Add(ApplicationTab.limiter);
                tablist.Add(ApplicationTab.multilim);
                tablist.Add(ApplicationTab.firout);
                tablist.Add(ApplicationTab.eqin1);
                tablist.Add(ApplicationTab.eqout1);
                tablist.Add(ApplicationTab.eqout2);
                tablist.Add(ApplicationTab.xover);
                tablist.Add(ApplicationTab.mixer);
                tablist.Add(ApplicationTab.eqdyn);
                tablist.Add(ApplicationTab.monitor);
                tablist.Add(ApplicationTab.speaker);
                tablist.Add(ApplicationTab.outmodule);
            }
            else if (fwtype == FWTypes.SOLNEREX_Spk || fwtype == FWTypes.SOLNEREX_Sub || fwtype == FWTypes.SOLNEREX_Spk_Adv || fwtype == FWTypes.SOLNEREX_Sub_Adv)
            {
                tablist.Add(ApplicationTab.gainin);
                tablist.Add(ApplicationTab.gainout);
                tablist.Add(ApplicationTab.delayin);
                tablist.Add(ApplicationTab.delayout);
                tablist.Add(ApplicationTab.limiter);
                tablist.Add(ApplicationTab.firin);
                tablist.Add(ApplicationTab.eqin1);
                if (fwtype == FWTypes.SOLNEREX_Spk || fwtype == FWTypes.SOLNEREX_Spk_Adv)
                {
                    tablist.Add(ApplicationTab.eqin2);
                }
                tablist.Add(ApplicationTab.eqout1);
                tablist.Add(ApplicationTab.xover);
                tablist.Add(ApplicationTab.mixer);
                tablist.Add(ApplicationTab.outmodule);
                if (fwtype == FWTypes.SOLNEREX_Spk_Adv || fwtype == FWTypes.SOLNEREX_Sub_Adv)
                {
                    tablist.Add(ApplicationTab.eqdyn);
                    tablist.Add(ApplicationTab.multilim);
                }
            }
            else if (fwtype == FWTypes.NOSwFIRIN)
            {
                tablist.Add(ApplicationTab.gainin);
                tablist.Add(ApplicationTab.gainout);
                tablist.Add(ApplicationTab.delayin);
                tablist.Add(ApplicationTab.delayout);
                tablist.Add(ApplicationTab.compressor);
                tablist.Add(ApplicationTab.limiter);
                tablist.Add(ApplicationTab.multilim);
                tablist.Add(ApplicationTab.firin);
                tablist.Add(ApplicationTab.eqin1);
                tablist.Add(ApplicationTab.eqout1);
                tablist.Add(ApplicationTab.eqout2);
                tablist.Add(ApplicationTab.xover);
                tablist.Add(ApplicationTab.mixer);
                tablist.Add(ApplicationTab.eqdyn);
                tablist.Add(ApplicationTab.outmodule);
                tablist.Add(ApplicationTab.speaker);
            }
            else if (fwtype != FWTypes.NoProc && fwtype != FWTypes.Unknown)
            {
                tablist.Add(ApplicationTab.gainin);
                tablist.Add(ApplicationTab.gainout);
                tablist.Add(ApplicationTab.delayin);
                tablist.Add(ApplicationTab.delayout);
                tablist.Add(ApplicationTab.compressor);
                tablist.Add(ApplicationTab.limiter);
                tablist.Add(ApplicationTab.multilim);
                tablist.Add(ApplicationTab.firout);
                tablist.Add(ApplicationTab.eqin1);
                tablist.Add(ApplicationTab.eqout1);
                tablist.Add(ApplicationTab.eqout2);
                tablist.Add(ApplicationTab.xover);
                tablist.Add(ApplicationTab.mixer);
                tablist.Add(ApplicationTab.eqdyn);
                tablist.Add(ApplicationTab.outmodule);
                tablist.Add(ApplicationTab.percept);
                tablist.Add(ApplicationTab.speaker);
            }

            // Clearing every typed field first means a block missing from the new type's list
            // stays null, and the null checks in the alignment and map getters depend on that.
            // Clearing block_list keeps a repeated call from adding duplicates.
            delayin = null; delayout = null; eqin1 = null; eqin2 = null; eqout1 = null; eqout2 = null; firin = null; firout = null;
            gainin = null; gainout = null; limiter = null; mixer = null; xover = null; outmodule = null;
            block_list.Clear();
            // Only the tabs handled by a branch below get a block object. Other tabs in tablist,
            // such as compressor, multilim or speaker, are passed over by this loop and are not
            // added to block_list.
            foreach (var tab in tablist)
            {
                if (tab == ApplicationTab.gainin)
                {
                    // The last constructor argument is the block's direction: 0 for the input
                    // side, 1 for the output side. This is the same value that SetBypass reads as
                    // item.direction.
                    gainin = new GainParams(renmerel, this, tab, 0);
                    block_list.Add(gainin);
                }
                else if (tab == ApplicationTab.gainout)
                {
                    gainout = new GainParams(renmerel, this, tab, 1);
                    block_list.Add(gainout);
                }
                else if (tab == ApplicationTab.delayin)
                {
                    delayin = new DelayParams(renmerel, this, tab, 0);
                    block_list.Add(delayin);
                }
                else if (tab == ApplicationTab.delayout)
                {
                    delayout = new DelayParams(renmerel, this, tab, 1);
                    block_list.Add(delayout);
                }
                else if (tab == ApplicationTab.limiter)
                {
                    // The limiter is built as an output-side block.
                    limiter = new LimiterParams(renmerel, this, tab, 1);
                    block_list.Add(limiter);
                }
                else if (tab == ApplicationTab.firout)
                {
                    firout = new FIRFilterParams(renmerel, this, tab, 1);
                    block_list.Add(firout);
                }
                else if (tab == ApplicationTab.firin)
                {
                    firin = new FIRFilterParams(renmerel, this, tab, 0);
                    block_list.Add(firin);
                }
                else if (tab == ApplicationTab.eqin1)
                {
                    eqin1 = new EQFilterParams(renmerel, this, tab, 0);
                    block_list.Add(eqin1);
                }
                else if (tab == ApplicationTab.eqin2)
                {
                    // eqin2 is an input-side block, the same as eqin1.
                    eqin2 = new EQFilterParams(renmerel, this, tab, 0);
                    block_list.Add(eqin2);
                }
                else if (tab == ApplicationTab.eqout1)
                {
                    eqout1 = new EQFilterParams(renmerel, this, tab, 1);
                    block_list.Add(eqout1);
                }
                else if (tab == ApplicationTab.eqout2)
                {
                    eqout2 = new EQFilterParams(renmerel, this, tab, 1);
                    block_list.Add(eqout2);
                }
                else if (tab == ApplicationTab.xover)
                {
                    // The crossover defaults to direction 0, the rx->tx default that
                    // GetXoDirection also reports. BTAudio and Arch firmware use 1.
                    var direction = 0;
                    if (fwtype == FWTypes.BTAudio || fwtype == FWTypes.Arch)
                    {
                        direction = 1;
                    }
                    xover = new XoverFilterParams(renmerel, this, tab, direction);
                    block_list.Add(xover);
                }
                else if (tab == ApplicationTab.mixer)
                {
                    mixer = new MixerParams(renmerel, this, tab, 0);
                    block_list.Add(mixer);
                }
                else if (tab == ApplicationTab.outmodule)
                {
                    outmodule = new OutputModuleParams(renmerel, this, tab, 1);
                    block_list.Add(outmodule);
                }
            }
            // init advlvl lock
            devinfo.security.lock_functions_advlvl.CopyFrom(renmerel.man.GetAdvLevelLockFuncts(FWType));

            // For SOLNEREX firmware, defaults are applied only when the block set is not being
            // built while loading a device, so values being loaded are not reset. InitHWPreset
            // runs in both cases.
            if (fwtype == FWTypes.SOLNEREX_Spk || fwtype == FWTypes.SOLNEREX_Sub ||
                fwtype == FWTypes.SOLNEREX_Spk_Adv || fwtype == FWTypes.SOLNEREX_Sub_Adv)
            {
                if (!bFromLoadDevice)
                {
                    DefaultParams();
                }
                InitHWPreset();
            }
        }
        #endregion

        #region 블럭 관련 함수들
        /// <summary>
        /// Returns the channel count of the first block whose tab matches. It returns 0 when no
        /// such block exists, including before CreateBlockList and for tabs that get no block
        /// object.
        /// </summary>
        public int GetBlockNumCh(ApplicationTab tab)
        {
            foreach (var item in block_list)
            {
                if (item.my_tab == tab)
                {
                    return item.NumMod;
                }
            }
            return 0;
        }
        #endregion

        #region FIR 정렬 처리
        /// <summary>
        /// The output FIR takes precedence: the input FIR's flag is read only when there is no
        /// output FIR. The result is false when neither block exists.
        /// </summary>
        public bool GetFIRAlignment()
        {
            var bInit = false;
            if (firout != null)
            {
                bInit = firout.Alignment;
            }
            else if (firin != null)
            {
                bInit = firin.Alignment;
            }
            return bInit;
        }

        /// <summary>
        /// Unlike the getter, this applies the flag to both FIR blocks when both are present.
        /// </summary>
        public void SetFIRAlignment(bool enable, bool bSendDSP)
        {
            if (firin != null)
            {
                firin.SetFIRAlignment(enable, bSendDSP);
            }
            if (firout != null)
            {
                firout.SetFIRAlignment(enable, bSendDSP);
            }
        }
        #endregion
        #region LIM ToggleButton 정렬 처리

        /// <summary>
        /// Does nothing when the firmware type has no limiter block.
        /// </summary>
        public void SetLimiterAlignment(bool enable, bool bSendDSP)
        {
            if (limiter != null)
            {
                limiter.SetLimiterAlignment(enable, bSendDSP);
            }
        }
        #endregion

        #region HW LIM 정렬 처리 : as-is SW LIM ToggleButton 정렬
        /// <summary>
        /// Acts only on a real change. Setting the current value again neither touches state nor
        /// sends anything. When bSendDSP is true, a DEVINFO_SET_AUDIODATA command goes out with a
        /// null payload.
        /// </summary>
        public void SetHWLimiterAlignment(bool enable, bool bSendDSP)
        {
            if (enable != bHWLimiterAlignment)
            {
                bHWLimiterAlignment = enable;
                if (bSendDSP)
                {
                    renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.DEVINFO_SET_AUDIODATA, 0, 0, 0, 0, null);
                }
            }
        }
        #endregion

        #region 믹서 정보 읽어오기
        /// <summary>
        /// The map getters return null when the firmware type has no crossover or mixer block, so
        /// callers must handle null.
        /// </summary>
        public MixerMap GetXoInMap(int lv, int xo_ch)
        {
            if (xover == null)
            {
                return null;
            }
            return xover.GetInMap(lv, xo_ch);
        }

        public MixerMap GetMixerMap(int lv, int mod_ch)
        {
            if (mixer == null)
            {
                return null;
            }
            return mixer.GetMap(lv, mod_ch);
        }

        public XoverMap GetXoOutMap(int lv, int xo_ch)
        {
            if (xover == null)
            {
                return null;
            }
            return xover.GetOutMap(lv, xo_ch);
        }

        public int GetXoDirection()
        {
            if (xover == null)
            {
                return 0; //by default rx->tx
            }
            return xover.direction;
        }

        /// <summary>
        /// When there is no crossover, xo_ch and xo_band are left untouched, so whatever values the
        /// caller passed in act as the result.
        /// </summary>
        public void GetXoOutChBand(int lv, int out_ch, ref int xo_ch, ref int xo_band)
        {
            if (xover != null)
            {
                xover.GetXoOutChBand(lv, out_ch, ref xo_ch, ref xo_band);
            }
        }
        #endregion

        #region Limiter 정렬값 반환
        public bool GetHWLimiterAlignment()
        {
            return bHWLimiterAlignment;
        }

        // as-is SW LIM 정렬값 반환
        public bool GetLimiterAlignment()
        {
            if (limiter == null)
            {
                return false;
            }
            return limiter.Alignment;
        }
        #endregion
        #region Export Binary용 임시파일 이름 구하기
        /// <summary>
        /// The serial number is formatted as 16 uppercase, zero-padded hex digits. For example, SN
        /// 0x1A gives "tmpexp_000000000000001A.dat" inside the log manager's AppDataFolder, so each
        /// device gets its own file.
        /// </summary>
        public string GetTmpExportFileName()
        {
            var file = "tmpexp_" + SN.ToString("X16") + ".dat";
            file = Path.Combine(renmerel.logman.AppDataFolder, file);
            return file;
        }
        #endregion
        #region FW Binary용 임시파일 이름 구하기
        /// <summary>
        /// Uses the same per-serial naming scheme as the export file, with an "FW_" prefix and a
        /// ".bin" extension.
        /// </summary>
        public string GetTmpBinaryFWFileName()
        {
            var file = "FW_" + SN.ToString("X16") + ".bin";
            file = Path.Combine(renmerel.logman.AppDataFolder, file);
            return file;
        }
        #endregion

        /// <summary>
        /// When admin settings are loaded and MaxFreqwSR is set, the limit is half the current
        /// sample rate in Hz; for example, 48000 gives 24000.0. Otherwise it is fixed at 20000.0.
        /// </summary>
        public double XOVER_FREQ_MAXVAL
        {
            get
            {
                return renmerel.admin.IsLoaded && renmerel.admin.MaxFreqwSR ? GetSampleRate(FSSRGet.SR) / 2.0 : 20000.0;
            }
        }

        /// <summary>
        /// Uses the same rule as XOVER_FREQ_MAXVAL.
        /// </summary>
        public double GENERATE_FREQ_MAXVAL
        {
            get
            {
                return renmerel.admin.IsLoaded && renmerel.admin.MaxFreqwSR ? GetSampleRate(FSSRGet.SR) / 2.0 : 20000.0;
            }
        }

        #region HW 프리셋 관련 처리 함수
        /// <summary>
        /// Encodes the positions of up to 8 hardware controls as one mixed-radix number. Each used
        /// control is one digit, and the first used control is the least significant. Example:
        /// controls 0 and 2 used with num_pos 3 and 4, positions 2 and 1, give 2*1 + 1*3 = 5.
        /// Unused controls add nothing and do not change the multiplier. Both arrays need at least
        /// 8 entries.
        /// </summary>
        public int GetHWPresetIndex(bool[] bUsed, int[] pos)
        {
            int trg_idx = 0;
            int mul = 1;
            for (int i = 0; i < 8; i++)
            {
                if (bUsed[i])
                {
                    trg_idx += pos[i] * mul;
                    mul *= extHWctr.num_pos[i];
                }
            }
            return trg_idx;
        }

        /// <summary>
        /// Inverse of GetHWPresetIndex. It clears all 8 positions, then takes digits from least
        /// significant upward. Example: idx 5 with num_pos 3 and 4 gives pos[0] = 5 % 3 = 2, then
        /// idx 1, then pos[2] = 1 % 4 = 1. Controls with zero positions are skipped, which avoids
        /// division by zero, and stay at 0.
        /// </summary>
        public void GetHWPresetPos(int idx, bool[] bUsed, int[] pos)
        {
            Array.Clear(pos, 0, 8);
            for (int i = 0; i < 8; i++)
            {
                if (bUsed[i] && extHWctr.num_pos[i] > 0)
                {
                    pos[i] = idx % extHWctr.num_pos[i];
                    idx /= extHWctr.num_pos[i];
                }
            }
        }
        #endregion

        /// <summary>
        /// True for the same four SOLNEREX types that CreateBlockList treats as one group.
        /// </summary>
        public bool IsFWHEDD
        {
            get
            {
                return devinfo.fwInfo.type == FWTypes.SOLNEREX_Spk || devinfo.fwInfo.type == FWTypes.SOLNEREX_Spk_Adv ||
                    devinfo.fwInfo.type == FWTypes.SOLNEREX_Sub || devinfo.fwInfo.type == FWTypes.SOLNEREX_Sub_Adv;
            }
        }

        /// <summary>
        /// Returns null for every level and channel.
        /// </summary>
        public int[] GetGroupList(int lv, int ch)
        {
            return null;
        }

        public SourceGeneralSettings GetSourcesGeneralSettings()
        {
            return sources.GeneralSettings;
        }

        #region access parameters
        /// <summary>
        /// Reads the device's current firmware type, which can differ from the fwtype argument
        /// passed to CreateBlockList.
        /// </summary>
        public FWType FWType
        {
            get
            {
                return devinfo.fwInfo.type;
            }
        }
        public int NumPinIn
        {
            get
            {
                return devinfo.fwInfo.num_pinin;
            }
        }
        public int NumPinOut
        {
            get
            {
                return devinfo.fwInfo.num_pinout;
            }
        }

        /// <summary>
        /// common method to retrieve number of input modiular blocks.
        /// both normal and lightweight blocks are counted.
        /// </summary>
        public int NumModIn
        {
            get
            {
                return devinfo.fwInfo.num_inmod;
            }
        }

        /// <summary>
        /// common method to retrieve number of output modiular blocks.
        /// both normal and lightweight blocks are counted.
        /// </summary>
        public int NumModOut
        {
            get
            {
                return devinfo.fwInfo.num_outmod;
            }
        }

        /// <summary>
        /// Classic count is the total minus the lightweight blocks; for example, 8 input modules
        /// with 2 lightweight gives 6.
        /// </summary>
        public int NumModInClassic
        {
            get
            {
                return devinfo.fwInfo.num_inmod - devinfo.fwInfo.num_inmod_light;
            }
        }

        /// <summary>
        /// Output-side counterpart of NumModInClassic: total output modules minus lightweight ones.
        /// </summary>
        public int NumModOutClassic
        {
            get
            {
                return devinfo.fwInfo.num_outmod - devinfo.fwInfo.num_outmod_light;
            }
        }

        public int NumModInLight
        {
            get
            {
                return devinfo.fwInfo.num_inmod_light;
            }
        }
        
        public int NumModOutLight
        {
            get
            {
                return devinfo.fwInfo.num_outmod_light;
            }
        }

        /// <summary>
        /// Largest of the four pin and module counts, useful for sizing a table that must hold any
        /// of them.
        /// </summary>
        public int NumPinModMax
        {
            get
            {
                int num = Math.Max(NumPinIn, NumPinOut);
                num = Math.Max(NumModIn, num);
                num = Math.Max(NumModOut, num);
                return num;
            }
        }

        public int NumPinMax
        {
            get
            {
                return Math.Max(NumPinIn, NumPinOut);
            }
        }

        public int NumModMax
        {
            get
            {
                return Math.Max(NumModIn, NumModOut);
            }
        }

        /// <summary>
        /// A device counts as connected when its communication handle is non-zero. SetNotConnected
        /// does not change the handle.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return devinfo.comm_info.handle != IntPtr.Zero;
            }
        }

        /// <summary>
        /// With SR the result is in Hz: the Dante rate when the device is clocked from Dante,
        /// otherwise the value converted from the enum. Any other request type returns the raw enum
        /// value cast to int.
        /// </summary>
        public int GetSampleRate(FSSRGet type)
        {
            if (type == FSSRGet.SR) //input or output
            {
                if (devinfo.audio_settings.bSRDante)
                {
                    return devinfo.state.dante_sample_rate;
                }
                return Utility.SRenum2SRval(devinfo.audio_settings.SampleRate);
            }
            return (int)devinfo.audio_settings.SampleRate;
        }

        /// <summary>
        /// With FS the result is the real frame size converted from the enum. Any other type
        /// returns the raw enum value.
        /// </summary>
        public int GetFrameSize(FSSRGet type)
        {
            if (type == FSSRGet.FS)
            {
                return Utility.FSenum2FSval(devinfo.audio_settings.FrameSize);
            }
            return (int)devinfo.audio_settings.FrameSize;
        }

        /// <summary>
        /// Stores the enum and notifies each block in block_list with the converted rate. Nothing
        /// is sent to the device here, and tabs without a block object get no notice.
        /// </summary>
        public void SetSampleRate(SampleRateEnum SR)
        {
            devinfo.audio_settings.SampleRate = SR;
            int real_sr = Utility.SRenum2SRval(SR);
            foreach (var item in block_list)
            {
                item.OnSampleRateChange(real_sr);
            }
        }

        /// <summary>
        /// Same pattern as SetSampleRate, for the frame size.
        /// </summary>
        public void SetFrameSize(FrameSizeEnum FS)
        {
            devinfo.audio_settings.FrameSize = FS;
            int fsize = Utility.FSenum2FSval(FS);
            foreach (var item in block_list)
            {
                item.OnFrameSizeChange(fsize);
            }
        }

        /// <summary>
        /// Reads the state from the first block with a matching tab. The result is false when no
        /// block matches.
        /// </summary>
        public bool GetBypass(ApplicationTab tab, int lv, int ch)
        {
            foreach (var item in block_list)
            {
                if (item.my_tab == tab)
                {
                    return item.GetBypass(lv, ch);
                }
            }
            return false;
        }

        /// <summary>
        /// 블럭의 기본 특정 채널 mute 함수
        /// </summary>
        /// <param name="tab">블럭</param>
        /// <param name="lv">레벨</param>
        /// <param name="ch">채널</param>
        /// <param name="bypass">mute값</param>
        /// <param name="bSendDSP">DSP 전송 여부</param>
        /// <param name="bUpdateUI">GUI 전송 여부</param>
        public bool SetBypass(ApplicationTab tab, int lv, int ch, bool bypass, bool bSendDSP, bool bUpdateUI)
        {
            // Becomes true only when at least one command went through the generic INMOD/OUTMOD
            // enable path. That needs bSendDSP and a tab outside the special cases below. Every
            // early return gives false.
            bool needCH5Alignment = false;
            // For overlay tabs, the enable flag (the inverse of bypass) is written into the
            // speaker block's parameters for this level and channel before the block search. The
            // call fails if the speaker parameters are not found.
            if (tab == ApplicationTab.delayoverlay || tab == ApplicationTab.gainoverlay)
            {
                var param = GetCurrentParams(lv, ch, ApplicationTab.speaker) as SpeakerBlockChannelParams;
                if (param == null)
                {
                    return false;
                }
                if (tab == ApplicationTab.delayoverlay)
                {
                    param.bEnableDELAY = !bypass;
                }
                else
                {
                    param.bEnableGAIN = !bypass;
                }
            }

            // SOLNEREX firmware accepts input FIR and input EQ bypass only on channel 0. A ch of
            // -1 is not rejected here.
            if (IsFWHEDD && ch > 0)
            {
                if (tab == ApplicationTab.firin || tab == ApplicationTab.eqin1 || tab == ApplicationTab.eqin2)
                {
                    return false;
                }
            }
            // Multi-limiter and dynamic EQ need firmware at or above the multi-limiter revision.
            // The warning dialog appears only when bUpdateUI is set, so silent callers just get
            // false.
            if (tab == ApplicationTab.multilim || tab == ApplicationTab.eqdyn)
            {
                if (FWRevision < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.MULTILIMITER))
                {
                    if (bUpdateUI)
                    {
                        renmerel.ShowMessageBox(XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxType.Warning,
                                              XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxButton.OK,
                                              renmerel.lang.GetMsg(MsgID.CANNOT_USE_MULTILIM));
                    }
                    return false;
                }
            }
            // Enabling noise masking requires a zone to be chosen in the channel-0 parameters,
            // where zone_id -1 means none chosen. If those parameters cannot be read, the call
            // proceeds.
            if (tab == ApplicationTab.nmasking && !bypass)
            {
                var param = GetCurrentParams(lv, 0, tab) as NMaskingChannelParams;
                if (param != null && param.zone_id == -1)
                {
                    if (bUpdateUI)
                    {
                        renmerel.ShowMessageBox(XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxType.Warning,
                                              XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxButton.OK,
                                              renmerel.lang.GetMsg(MsgID.NBZONE_SELECT));
                    }
                    return false;
                }
            }

            foreach (var item in block_list)
            {
                if (item.my_tab == tab)
                {
                    // A ch of -1 means every channel. The count depends on direction and on
                    // whether the tab is in the lightweight list. For example, 10 output modules
                    // with 2 lightweight, for a tab not in that list, covers channels 0 to 7.
                    int start = ch;
                    int end = ch + 1;
                    if (ch == -1)
                    {
                        int num = 0;
                        if (item.direction == 1) // out
                        {
                            num = NumModOut;
                            if (!IsBlockTabInLightList(tab))
                            {
                                num = NumModOutClassic;
                            }
                        }
                        else
                        {
                            num = NumModIn;
                            if (!IsBlockTabInLightList(tab))
                            {
                                num = NumModInClassic;
                            }
                        }
                        start = 0;
                        end = num;
                    }
                    for (int c = start; c < end; c++)
                    {
                        // The block's local state is updated for each channel before any command
                        // is sent.
                        item.SetBypass(lv, c, bypass);
                        if (bSendDSP)
                        {
                            // Overlay tabs send the whole speaker parameter object rather than the
                            // bypass flag.
                            if (tab == ApplicationTab.delayoverlay || tab == ApplicationTab.gainoverlay)
                            {
                                SpeakerBlockChannelParams param = GetCurrentParams(lv, ch, ApplicationTab.speaker) as SpeakerBlockChannelParams;
                                renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.SPEAKER_SET_OVERLAY_ENABLE, lv, c, 0, param, null);
                            }
                            else if (tab == ApplicationTab.xover)
                            {
                                // Special-case tabs send the bypass value itself as the payload,
                                // each with its own enable opcode.
                                renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.XO_SET_ENABLE, lv, c, 0, bypass, null);
                            }
                            else if (tab == ApplicationTab.iir)
                            {
                                renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.ANCIIR_SET_ENABLE, lv, c, 0, bypass, null);
                            }
                            else if (tab == ApplicationTab.vbass)
                            {
                                renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.VBASS_SET_ENABLE, lv, c, 0, bypass, null);
                            }
                            else if (tab == ApplicationTab.audio3D)
                            {
                                renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.AUDIO3D_SET_ENABLE, lv, c, 0, bypass, null);
                            }
                            else if (tab == ApplicationTab.nmasking)
                            {
                                renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.NMASK_SET_ENABLE, lv, c, 0, bypass, null);
                            }
                            else if (tab == ApplicationTab.anc)
                            {
                                renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.ANC_SET_ENABLE, lv, c, 0, bypass, null);
                            }
                            else if (tab == ApplicationTab.eqdyn)
                            {
                                renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.EQ_DYNAMIC_SET_ENABLE, lv, c, 0, bypass, null);
                            }
                            else if (tab == ApplicationTab.percept)
                            {
                                renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.PERCEPT_HPF_SET_ENABLE, lv, c, 0, bypass, null);
                            }
                            else
                            {
                                // Every other tab uses the module enable command with a payload of
                                // 0, and direction chooses the input or output opcode.
                                needCH5Alignment = true;
                                if (item.direction == 0) //input
                                {
                                    renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.INMOD_SET_ENABLE, lv, c, 0, 0, null);
                                }
                                else //output
                                {
                                    renmerel.DSPSendCommand(ID, false, (uint)WCommon.DevOpcode.OUTMOD_SET_ENABLE, lv, c, 0, 0, null);
                                }
                            }
                        }
                        // The GUI is updated once per channel for the current tab, and the whole
                        // block display is refreshed once after the loop.
                        if (bUpdateUI)
                        {
                            renmerel.MainWin.UpdateGUI_onModuleMuteChange(renmerel.CurrTab, item.direction, c);
                        }
                    }
                    if (bUpdateUI)
                    {
                        renmerel.MainWin.Update_BlockUI_and_Display();
                    }
                    // Only the first block with a matching tab is processed.
                    break;
                }
            }
            return needCH5Alignment;
        }
        #endregion
    }
}
