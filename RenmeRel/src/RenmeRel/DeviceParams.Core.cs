using System;
using System.Collections.Generic;
using System.ComponentModel;
using XF_CoreCommon;
using XF_CoreShared;
using RenmeRel.DataBlocks;
using RenmeRel.DataManager.StateMachine;
using XF_FWUpdaterSOLNEREX.DataManager;

namespace RenmeRel
{
    /// <summary>
    /// Shared core of the device: identity, per-channel data, processing blocks and the state
    /// machines that talk to the unit.
    /// </summary>
    public partial class DeviceParams : INotifyPropertyChanged
    {
        // count_msg runs from 0 to this value and then starts again.
        private const int COUNT_MAX_MSG = 0xFFFF;

        public RenmeRelApp renmerel;
        public DeviceInfo devinfo;
        private WaitingParamsInterface waitbar_if;

        #region blocks
        public List<GenericBlockParams> block_list;
        public DelayParams delayin, delayout;
        public EQFilterParams eqin1, eqin2, eqout1, eqout2;
        public FIRFilterParams firin, firout;
        public GainParams gainin, gainout;
        public LimiterParams limiter;
        public MixerParams mixer;
        public XoverFilterParams xover;
        public OutputModuleParams outmodule;
        #endregion

        #region channels and settings
        public PinInInfo[][] pin_input;                 // [live][pin]
        public PinOutInfo[][] pin_output;               // [live][pin]
        public PinAmpliConfig[] pin_amplifier;          // [output pin]
        public GenericModuleParam[][] module_input;     // [live][module]
        public GenericModuleParam[][] module_output;    // [live][module]
        public SOLNEREXModel solnerex_model;
        public ExternalHWControl extHWctr;
        public KeepAliveErrorManager keepalive;
        public NewChangedParams new_params;
        public uint? new_HWFixValue;
        public BluetoothInfo bluetooth;
        public ZonesManager zones;
        public GPIOManager gpio;
        public GenericUsedParams genparams;
        public int count_msg;
        public string CurrFWPath;
        public bool bNUMCHSW_MAX_default;
        private bool bHWLimiterAlignment;
        private bool bCurrent;
        private bool bValidated;
        private bool bSelected;
        private DeviceStateIcon stateincon_prev;
        private bool bShowMessageBox_onRestartTCP;
        #endregion

        #region state machines
        internal List<StateMachineManager> sm_list;
        internal StateMachine_GetInitInfo sm_GetInfo;
        internal StateMachine_FactoryDefault sm_FactoryDef;
        internal StateMachine_SetBoardInfo sm_SetBrdInfo;
        internal StateMachine_SwitchFirmware sm_SwitchFW;
        internal StateMachine_UpdateFirmware sm_UpdateFW;
        internal StateMachine_UpdateFirmware_wExport sm_UpdateFW_wExport;
        internal StateMachine_SyncPcDev sm_SyncPcDev;
        internal StateMachine_SyncDevPc sm_SyncDevPC;
        internal StateMachine_Finalize sm_Finalize;
        internal StateMachine_ExportLog sm_ExportLog;
        internal StateMachine_WaitForDSPReady sm_WaitForDSPReady;
        internal StateMachine_SendAllParams sm_SendAllParams;
        internal StateMachine_SyncAndExport sm_SyncAndExport;
        internal StateMachine_ImportAndSync sm_ImportAndSync;
        internal StateMachine_SyncAndUpload sm_SyncAndUpload;
        internal StateMachine_SpeakerQCTest sm_SpeakerQCTest;
        internal StateMachine_SendFIRCustom sm_SendFIRCustom;
        internal StateMachine_SetAmpliConfig sm_SetAmpliConfig;
        internal StateMachine_SetHWFixRevision sm_SetHWFixRevision;
        internal StateMachine_SendInModuleMixerAndEnable sm_SendInModuleMixerAndEnable;
        internal StateMachine_ManProductTest sm_ManProductTest;
        #endregion

        /// <summary>
        /// Made on first use once the main page exists, since some devices are created before it.
        /// </summary>
        public WaitingParamsInterface waitbar
        {
            get
            {
                if (waitbar_if == null && renmerel.MainWin != null)
                    waitbar_if = new WaitingParamsInterface(renmerel.MainWin, this);
                return waitbar_if;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        #region constructors
        public DeviceParams(RenmeRelApp obj) : this(obj, DeviceGender.Virtual)
        {
        }

        public DeviceParams(RenmeRelApp obj, DeviceGender gender) : this(obj, gender, 0)
        {
        }

        /// <summary>
        /// Channel counts start at 0, so the per-channel arrays and the block list stay empty
        /// until the firmware info is known (GetInitInfo or LoadSystemSetup).
        /// </summary>
        public DeviceParams(RenmeRelApp obj, DeviceGender gender, int id)
        {
            renmerel = obj;
            devinfo = new DeviceInfo();
            devinfo.Gender = gender;
            devinfo.ID = id;

            block_list = new List<GenericBlockParams>();
            solnerex_model = SOLNEREXModel.Unknown;
            extHWctr = new ExternalHWControl();
            keepalive = new KeepAliveErrorManager(3);
            keepalive.onNotifyKeepAliveRestored += OnNotifyKeepAliveRestored;
            new_params = new NewChangedParams();
            bluetooth = new BluetoothInfo();
            zones = new ZonesManager(renmerel, this);
            gpio = new GPIOManager(WCommon.CommonDef.NUMCHSW_MAX);
            genparams = new GenericUsedParams();
            sources = new SourcesDataManager(renmerel, this);
            CurrFWPath = string.Empty;
            bNUMCHSW_MAX_default = true;
            InitAlloc_NUMCHSW_MAX_Depending();

            // Opcodes are the statemachineref of the messages each machine queues, so replies and
            // returns find it in sm_list. 0xE031 marks the production test as parent of an update.
            sm_list = new List<StateMachineManager>();
            sm_GetInfo = AddStateMachine(new StateMachine_GetInitInfo(obj, this, 0xE001));
            sm_FactoryDef = AddStateMachine(new StateMachine_FactoryDefault(obj, this, 0xE002));
            sm_SetBrdInfo = AddStateMachine(new StateMachine_SetBoardInfo(obj, this, 0xE003));
            sm_SwitchFW = AddStateMachine(new StateMachine_SwitchFirmware(obj, this, 0xE005));
            sm_UpdateFW = AddStateMachine(new StateMachine_UpdateFirmware(obj, this, 0xE006));
            sm_UpdateFW_wExport = AddStateMachine(new StateMachine_UpdateFirmware_wExport(obj, this, 0xE007));
            sm_SyncPcDev = AddStateMachine(new StateMachine_SyncPcDev(obj, this, 0xE008));
            sm_SyncDevPC = AddStateMachine(new StateMachine_SyncDevPc(obj, this, 0xE009));
            sm_Finalize = AddStateMachine(new StateMachine_Finalize(obj, this, 0xE00A));
            sm_ExportLog = AddStateMachine(new StateMachine_ExportLog(obj, this, 0xE00B));
            sm_WaitForDSPReady = AddStateMachine(new StateMachine_WaitForDSPReady(obj, this, 0xE00C));
            sm_SendAllParams = AddStateMachine(new StateMachine_SendAllParams(obj, this, 0xE00D));
            sm_SyncAndExport = AddStateMachine(new StateMachine_SyncAndExport(obj, this, 0xE00E));
            sm_ImportAndSync = AddStateMachine(new StateMachine_ImportAndSync(obj, this, 0xE00F));
            sm_SyncAndUpload = AddStateMachine(new StateMachine_SyncAndUpload(obj, this, 0xE010));
            sm_SpeakerQCTest = AddStateMachine(new StateMachine_SpeakerQCTest(obj, this, 0xE011));
            sm_SendFIRCustom = AddStateMachine(new StateMachine_SendFIRCustom(obj, this, 0xE012));
            sm_SetAmpliConfig = AddStateMachine(new StateMachine_SetAmpliConfig(obj, this, 0xE013));
            sm_SetHWFixRevision = AddStateMachine(new StateMachine_SetHWFixRevision(obj, this, 0xE014));
            sm_SendInModuleMixerAndEnable = AddStateMachine(new StateMachine_SendInModuleMixerAndEnable(obj, this, 0xE015));
            sm_ManProductTest = AddStateMachine(new StateMachine_ManProductTest(obj, this, 0xE031));
        }

        private T AddStateMachine<T>(T sm) where T : StateMachineManager
        {
            sm_list.Add(sm);
            return sm;
        }
        #endregion

        #region allocation
        /// <summary>
        /// Sizes the per-channel arrays to the live memory, pin and module counts now in devinfo.
        /// Entries that already exist are kept, so data read before a resize survives it.
        /// </summary>
        public void InitAlloc_NUMCHSW_MAX_Depending()
        {
            pin_input = Resize(pin_input, NumLiveMem, lv => null);
            pin_output = Resize(pin_output, NumLiveMem, lv => null);
            module_input = Resize(module_input, NumLiveMem, lv => null);
            module_output = Resize(module_output, NumLiveMem, lv => null);
            for (int lv = 0; lv < NumLiveMem; lv++)
            {
                pin_input[lv] = Resize(pin_input[lv], NumPinIn, ch => new PinInInfo(ch));
                pin_output[lv] = Resize(pin_output[lv], NumPinOut, ch => new PinOutInfo(ch));
                module_input[lv] = Resize(module_input[lv], NumModIn, ch => new GenericModuleParam());
                module_output[lv] = Resize(module_output[lv], NumModOut, ch => new GenericModuleParam());
            }
            pin_amplifier = Resize(pin_amplifier, NumPinOut, ch => new PinAmpliConfig());
        }

        private static T[] Resize<T>(T[] vect, int num, Func<int, T> create) where T : class
        {
            T[] ret = new T[Math.Max(0, num)];
            for (int i = 0; i < ret.Length; i++)
                ret[i] = (vect != null && i < vect.Length && vect[i] != null) ? vect[i] : create(i);
            return ret;
        }

        /// <summary>
        /// With bOnlyIfChanged false everything is rebuilt with defaults: blocks, zones and preset
        /// info. With true the current data is kept and the blocks are rebuilt only when missing
        /// or sized for other counts. bFromLoadDevice skips the block defaults, since a file
        /// supplies the values.
        /// </summary>
        public void InitAllocParams(bool bOnlyIfChanged, bool bFromLoadDevice = false)
        {
            InitAlloc_NUMCHSW_MAX_Depending();

            bool bRebuild = !bOnlyIfChanged || block_list.Count == 0;
            foreach (GenericBlockParams b in block_list)
            {
                if (b.NumLive != NumLiveMem || b.NumMod != ((b.direction == 1) ? NumModOut : NumModIn))
                    bRebuild = true;
            }
            if (bRebuild)
            {
                CreateBlockList(FWType, bFromLoadDevice);
                zones.InitParams();
            }

            if (!bOnlyIfChanged || devinfo.preset_info == null || devinfo.preset_info.Length != devinfo.fwInfo.num_preset)
                InitAllocPresetInfo();
        }

        /// <summary>
        /// Block defaults for every live memory, without sending anything to the device.
        /// </summary>
        private void DefaultParams()
        {
            for (int lv = 0; lv < NumLiveMem; lv++)
                SetDefaultParams(lv, false);
        }
        #endregion

        /// <summary>
        /// true marks the device as finalized (its settings are stored on the unit), false as
        /// changed since.
        /// </summary>
        public void SetUnfinalized(bool bFinalized)
        {
            devinfo.bFinalized = bFinalized;
        }

        /// <summary>
        /// Resumes the machine with this opcode at the given state; err reaches Process as len.
        /// A machine that is not running ignores it. Opcodes not found here belong to the
        /// application's own machines.
        /// </summary>
        public void StateMachine_GoTo(uint opcode, int state, int err = 0)
        {
            StateMachineManager sm = sm_list.Find(x => x.opcode == opcode);
            if (sm == null)
            {
                renmerel.StateMachine_GoTo(opcode, state, err);
                return;
            }
            if (!sm.bProcess)
                return;
            sm.state = state;
            sm.Process(null, err);
        }

        /// <summary>
        /// Stops every machine and the keep-alive restore callback of a device being removed.
        /// </summary>
        public void Dispose()
        {
            keepalive.onNotifyKeepAliveRestored -= OnNotifyKeepAliveRestored;
            foreach (StateMachineManager sm in sm_list)
                sm.Stop();
        }
    }
}
