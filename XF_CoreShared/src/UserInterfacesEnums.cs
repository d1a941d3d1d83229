namespace XF_CoreShared
{
    /// <summary>
    /// Starts at 1, so 0 means no screen; later members are numbered in order.
    /// </summary>
    public enum ChildUIID
    {
        ADMINSETTINGSUI = 1,
        AMPLICONFIGUI,
        AMPLIOVERVIEWUI,
        BACKPANELHEDDUI,
        BLUETOOTHMANAGERUI,
        CHANGEPASSWORDUI,
        CONNECTIONMATRIXUI,
        CONTROLPANELUI,
        CREATEUNBLOCKINGHASHUI,
        CUSTOMIZEFIRMWAREFILEUI,
        DEBUGLOGUI,
        DEVICESETTINGSUI,
        DEVLOGMANAGERUI,
        DEVPINDIAGNOSTICSUI,
        DISCOVERYIPRANGEUI,
        DISPLAYXOVERUI,
        EDITORFIRUI,
        ENTERNAMEUI,
        ENTERPASSWORDUI,
        EXPORTADMINDEVICEUI,
        FASTDISCOVERYUI,
        FIRDIALOGINFOUI,
        GENERALSETTINGSUI,
        GENERATEUI,
        GPIOCONFIGUI,
        IDENTIFICATIONANCPROCUI,
        IDENTIFICATIONNOISEMASKINGPROCUI,
        IDENTIFICATIONPROCUI,
        INPUTCODECSETTINGSUI,
        INSERTSUPERADMINPSWD,
        INSERTUNBLOCKINGHASHUI,
        IRIDENTIFICATIONUI,
        LCDPASSWORDMANAGERUI,
        LICENSEACTIVATORUI,
        LOCKSETTINGSUI,
        NETWORKLISTENINGUI,
        OUTPUTCODECSETTINGSUI,
        PRESETMANAGERUI,
        RECONNECTDEVICEUI,
        SPEAKERBLOCKMANAGERUI,
        SWLOGMANAGERUI,
        THERMALMONITORUI,
        UPDATEFIRMWAREMANUI,
        RALROLIOUI,
        WIZARDVIRTUALDEVICEUI,
        ADDNEWSOURCEUI,
        RTAADVANCEDUI,
        DEBUGMESSAGEUI,
        INSPECTORUI,
        DANTECONTROLLER,
        MANPRODUCTTESTUI,
        BACKPANELDEMOUI,
        LATENCYIOMANAGERUI,
        AUDIOPLAYERUI,
        TESTUI,
        DSPTEMPMANANGERUI,
        RMATEAMHWUI,
        MANRAMFORMUI,
        ONLINEDATABASEMANAGERUI,
        ENTERHEDDSPEAKERSNUI,
        BoardSwapWizard,
    }

    /// <summary>
    /// 1 is not used.
    /// </summary>
    public enum CommunicationMode
    {
        Virtual = 0,
        TCP = 2,
        COMMUNICATION_MODE_AUTO_IP = TCP
    }

    public enum DatabaseEnum
    {
        Talrotor_Internal,
        Talrotor_forSOLNEREX_External,
        Both,
        DB_INTERNAL = Talrotor_Internal,
        DB_EXTERNAL = Talrotor_forSOLNEREX_External,
        // Checked before requests that PostServer sends to the internal database (ServerMsgType
        // below ServerMsg_HWFix).
        DB_SERVER = Talrotor_Internal,
        DB_SOLNEREX = Talrotor_Internal,
        Devices = Talrotor_Internal,
        REMOTE_DBL = Talrotor_Internal,
        DeviceInfo = Talrotor_Internal,
        FirmwareDB = Talrotor_Internal
    }

    #region other
    public enum DebugDevType
    {
        Int,
        Hex,
        Float,
        ASCII
    }

    /// <summary>
    /// Fake is -1 so Virtual starts at 0.
    /// </summary>
    public enum DeviceGender
    {
        Fake = -1, 
        Virtual, 
        Real, 
        Inconsistent, 
        AdminDevice,
        SimulatedDevice = Virtual,
        Simulated = Virtual,
        VIRTUAL = Virtual,
        GENDER_DEVICE = Real,
        Incompatible = Inconsistent,
        AdminSettings = AdminDevice,
        // Kinds of board this program never sets: each has its own value, so the checks for
        // them never match a device of this program.
        Generation0 = 100,
        NotConnected,
        Servant,
        DSP,
        MIC,
        NA,
        PSOC,
        RealUnknown,
        Invalid,
        Bootloader,
        Target_BootRequested,
        DeviceGender_None,
        kNone,
        STA,
        BRC,
        WSC,
        NUWA,
        EMPTYCBOARD,
        HPHL,
        ESIllusio,
        WSXA,
        GHOST,
        // Set while a sync finds the device missing its data; the end of the full sync clears it.
        Degender,
        // Other names the state machines use for Real, Inconsistent and AdminDevice.
        Unknown = Inconsistent,
        GENDER_UNKNOWNDEVICE = Inconsistent,
        Slave = Inconsistent,
        ReadyBut_SW_Old = Inconsistent,
        SingleChannel = Inconsistent,
        Target = Inconsistent,
        Idle = Real,
        Recent = Real,
        MASTER = Real,
        Undefined = Real,
        FW = AdminDevice
    }

    public enum DeviceLockStateIcon
    {
        NoSet,
        Unlocked, 
        Locked
    }

    public enum ServerStatus
    {
        Init,
        Ready
    }

    public enum DevicePauseStreaming
    {
        Nope,
        Pause,
        Pause_n_Sleep,
        // Names of the communication layer and the state machines for the same three choices.
        UNCHANGED = Nope,
        STREAM_PAUSE = Pause,
        STREAM_RESTART = Pause_n_Sleep,
        PauseOnly = Pause,
        PauseResume = Pause_n_Sleep,
        NONE = Nope,
        none = Nope,
        kNONE = Nope,
        no = Nope,
        OFF = Nope,
        DONT_PAUSE = Nope,
        NoStop = Nope,
        Disable = Nope,
        yes = Pause,
        Force = Pause,
        PauseStreaming = Pause,
        Default = Pause
    }
    
    public enum DeviceStateIcon
    {
        Empty,
        NotSync, 
        Sync, 
        Allert, 
        Inconsistent, 
        RescueMode, 
        StandBy, 
        ConnectionLost, 
        Virtual, 
        FastDiscovery,//that's for command mode only, no server the device is NOT Virtual (like in FineTuning)
        AdminDev,
        VersionConflict,
        VersionDwnUpgradeConflict,
        // Shown while the device reports a CPU overload.
        Warning = Allert
    }

    public enum EnterPasswordType
    {
        FromUnlockDevice,
        FromSystemSecurity,
        FromLocalSecurity,
        FromChangePswd,
        FromrRemovePswd,
        FromLCDPassword,
        FromBluetoothMan,
        FromManufacturerAdmin,
    }

    /// <summary>
    /// Starts at 1; zero is not a valid status.
    /// </summary>
    public enum ExtServerStatus
    {
        Creation = 1, 
        RunTest_Done, 
        FineTest_Done,
        RunTest_Fail,
        ATD_Save_Conf,
        ATD_FWSwap,
        ATD_Swapped,
        ATD_ConfSwap,
        ATD_FWUpdate,
        ATU_FWUpdate,
        RMA_Shipped,
    }

    #endregion other
}//namespace
