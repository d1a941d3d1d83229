namespace XF_CoreShared
{
    #region Device state
    /// <summary>
    /// Two-bit lock state as the device packs it; LOCK is the one-bit flag of older firmware.
    /// </summary>
    public enum LockType
    {
        Unlocked = 0,
        FullLocked = 2,
        LOCK = FullLocked,
        Nothing = Unlocked,
        none = Unlocked,
        disabled = Unlocked,
    }

    /// <summary>
    /// Order follows each licence's byte position in the licence array.
    /// </summary>
    public enum LicenceEnum
    {
        NotDef = -1,
        Percept,
        NoiseMasking,
        ANC,
        Bluetooth,
        MultiFW,
        Audio3D,
    }

    /// <summary>
    /// Why a device is shown as inconsistent. Consistent (0) means no problem.
    /// </summary>
    public enum InconsistentState
    {
        Consistent,
        ConnectionLost,
        RescueMode,
        StandBy,
        Protection,
        FastDiscovery,
        Busy,
        OldVersion,
        FutureVersion,
        VersionUnknown,
        VersionDwnUpgrayeFail,
        VersionDwnUpgrayeFail_2,
        NoBootloader,
        IPAddrError,
        IPAddrConflict,
        ID_Conflicts,
        WrongRevision,
        DeviceManufacturer,
        V2_Module,
        CLink,
        Is,
        MISSINGINFO,
        MISSINGUNIT,
        MISSING_ALLLIVE,
        MISSING_ALLPRESET,
        FIRMWARE_SOFTWARE_VERSIONS_MISMATCH,
        INCOMPATIBLE_DSP,
        OUTDATEDDSP_INCOMPATIBLEAPP,
        INCONSISTENT_EQUALIP,
        INCONSISTENT_EQUALSN,
        INCONSISTENT_ISCHANGING,
        INCONSISTENT_ISUNKNOWNHARDWARE,
        INCONSISTENT_MISALIGNHW,
        INCONSISTENT_RISRCENABLEDNODID,
        INCONSISTENT_INVALIDDEVID,
        INCONSISTENT_MODELMISMATCH,
        INCONSISTENT_MISALIGNADMIN,
        INCONSISTENT_OLDREVFW,
        INCONSISTENT_REVTOOLOWAPP,
        INCONSISTENT_NUMPIN_DIFF,
        INCONSISTENT_UNKNOWN_FW,
        INCONSISTENT_UNKNOWN,
        Unknown,

        CONSISTENT = Consistent,
        OK = Consistent,
        Nothing = Consistent,
        NoConnection = ConnectionLost,
        Rescue = RescueMode,
        bootloader_mode = RescueMode,
        INCONSISTENT_BOOTLOADER = RescueMode,
        Fast = FastDiscovery,
        INCONSISTENT_MISALIGHW = INCONSISTENT_MISALIGNHW,
    }

    public enum LogoIconState
    {
        None,
        Tanto,
    }

    public enum OpManagerState
    {
        Ready,
        Running,
        DoneCompleted,
        DoneFailed,
    }

    public enum KeepAliveErrorManagerRet
    {
        Continue,
        ChangeInterval,
        Error,
        Restored,
        AllAttempsFinished,
    }
    #endregion Device state

    #region Audio settings
    /// <summary>
    /// Three-bit code of the device; each name carries its rate in Hz (see Utility.SRenum2SRval).
    /// Index 0 is the default rate.
    /// </summary>
    public enum SampleRateEnum
    {
        _48000,
        _96000,
        _44100,
        _88200,
        _192000,
        _176400,
        _32000,
        _16000,
    }

    /// <summary>
    /// Frame size code of the device; each name carries its size in samples (see
    /// Utility.FSenum2FSval). Index 0 is the default size.
    /// </summary>
    public enum FrameSizeEnum
    {
        _128,
        _64,
        _32,
        _16,
        _8,
        _256,
        _512,
        _1024,
        _2048,
        _4096,
    }

    /// <summary>
    /// Units of ConvertDelay. Delays and times are stored in milliseconds (reference).
    /// </summary>
    public enum UMType
    {
        msec,
        smpl,
        Meter,
        ms = msec,
        Milisec = msec,
        reference = msec,
    }

    /// <summary>
    /// Temperature and distance units the settings store; the program only writes the default.
    /// </summary>
    public enum UMTEMP
    {
        C,
    }

    public enum UMDIST
    {
        M,
    }

    /// <summary>
    /// One bit from the device: 0 disables the channel, 1 enables it; NoCare leaves it out.
    /// </summary>
    public enum TriState
    {
        Disable = 0,
        NoCare = 2,
        NC = NoCare,
    }

    public enum NoiseMaskingAlgo
    {
        masking,
    }

    public enum NMRealTimeCurve
    {
    }

    /// <summary>
    /// Which end of a module a set of filter taps belongs to.
    /// </summary>
    public enum ETap
    {
        TAP_IN,
        TAP_OUT,
    }

    /// <summary>
    /// Signal-generator type as sent in three bits; WhiteNoise is the random signal.
    /// </summary>
    public enum GenerateType
    {
        TYPE_OFF,
        TYPE_TONE,
        TYPE_RND,
        kPinkNoise,
        TYPE_SINEDC,
        TYPE_HOLD,
        WhiteNoise = TYPE_RND,
    }

    /// <summary>
    /// Per-channel source while the generator runs: the codec input, nothing, or the generator.
    /// </summary>
    public enum GenerateChannelType
    {
        Codec,
        TYPE_OFF,
        TYPE_TONE,
        kNo = Codec,
        kMute = TYPE_OFF,
    }

    /// <summary>
    /// GPIO direction bit of the device (0 input, 1 output); the board reports unused pins as
    /// GPIO_NONE and unreadable ones as GPIO_INVALID.
    /// </summary>
    public enum GPIOType
    {
        In = 0,
        Out = 1,
        GPIO_NONE = 2,
        GPIO_INVALID = 0xFF,
        INPUT = In,
        OUTPUT = Out,
    }

    /// <summary>
    /// Function codes of an input or output GPIO, read from the device as a byte.
    /// </summary>
    public enum GPInType
    {
    }

    public enum GPOutType
    {
    }
    #endregion Audio settings

    #region Zones and Percept
    public enum ZoneSideType
    {
        Unknown,
        Left,
        Right,
        Both,
        NONE = Unknown,
    }

    public enum ZoneXoverType
    {
        Unknown,
        FullRange,
        Woofer,
        Midrange,
        Tweeter,
        Subwoofer,
        Shaker,
        NONE = Unknown,
        Both = Unknown,
    }

    public enum ZoneRemoveTypeEnum
    {
        DontDoAnything,
    }

    public enum PerceptSide
    {
        Right,
        Left,
        Both,
    }

    public enum PerceptPreset
    {
        A,
        B,
        C,
    }

    public enum PerceptRange
    {
        Large,
    }

    public enum PerceptModeEnum
    {
        Stereo,
    }

    public enum UpmixerType
    {
        Fixed,
    }

    public enum UpmixerSpkConfig
    {
        FLFRRLRR,
    }

    public enum UpmixerMovingSignal
    {
        All,
    }
    #endregion Zones and Percept

    #region Settings, library and tests
    /// <summary>
    /// Result of reading an XML resource; SUCCESS is 0. The second group names the same results
    /// as the library and product loaders report them.
    /// </summary>
    public enum ReadXMLError
    {
        SUCCESS,
        GENERIC,
        NULLPOINTER,
        FILENOTFOUND,
        EMPTYFILE,
        INVALIDFILESIZE,
        CHECKSUM,
        CORRUPTEDXMLDATA,
        DefaultLibUnknown,
        DefaultLibEmpty,
        DefaultLibReadError,
        DefaultLibNotFound,
        DefaultLibXMLError,
        OPEN_FILE_FAILED,
        READ_FILE_FAILED,
        LOAD_FAILED,
        NO_DATA,

        Successful = SUCCESS,
        NOERR = SUCCESS,
        FILE_NOTFOUND = FILENOTFOUND,
        ERR_CHECKSUM = CHECKSUM,
    }

    public enum PinObjStatus
    {
        Normal,
        Disabled,
        Mute,
        Digital,
        Dante,
        Bluetooth,
    }

    public enum LogVerbose
    {
        Low,
        High,
    }

    /// <summary>
    /// Kinds of element in the component library.
    /// </summary>
    public enum LibElem
    {
        Ampl,
        ADC,
        DAC,
        PREMIC,
        Amplifier = Ampl,
        AMPLIFIER = Ampl,
        Premic = PREMIC,
    }

    public enum TestType
    {
        ElecTest,
        AmpliTest,
        TempTest,
        StatisticsTest,
        AnalogParamsTest,
        BtnIdentify,
        AutoPowerOn,
        AmpliPowerOnOff,
    }

    /// <summary>
    /// Steps of the production test.
    /// </summary>
    public enum ManTestType
    {
        None,
        Update,
        Standby,
        LED,
        Finalize,
        FullScan,
        ResetStandby,
        IDENTIFICATION,
        Firmware = Update,
        Update_ACU_FW = Update,
        kLED = LED,
    }

    public enum ManTestLED
    {
        LED_OFF,
    }

    public enum UpdateFW_UpgradeRuleEnum
    {
        Nope,
        AlwaysDO,
        OnlyUpgrade,
        OnlyUpgrade_Ver,
        OnlyUpgrade_ModelFix,
        Upgrade_wEqualRev,
        Undefined = Nope,
    }

    public enum UpdateFW_CheckHWFixEnum
    {
        Nope,
        DeviceInfo,
        CurrentState,
        Off = Nope,
        Undefined = Nope,
    }
    #endregion Settings, library and tests
}//namespace
