/*
 * Enumerations for DSP block settings: codec and amplifier parameter indexes, filter prototypes,
 * slopes, FIR lengths and decimations, block positions and block status. Many of them add alias
 * members that share a base member's value. Parsing any name gives the base value, but ToString on
 * a shared value may return any of its names.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Indexes 0 to 7 for ADC channel parameters. The upper-case members repeat them, so TYPE is 0
    /// and BALUNBAL is 7.
    /// </summary>
    public enum ADCParamsEnum
    {
        Type,
        SPDIF,
        Gain,
        LineBoost,
        Phantom,
        PhRed,//Phantom reduction
        PhGain,
        BalUnbal,
        TYPE = Type,
        GAIN = Gain,
        LINEBOOST = LineBoost,
        PHANTOM = Phantom,
        PHANTOM_RED = PhRed,
        PHANTOM_GAIN = PhGain,
        BALUNBAL = BalUnbal
    }

    /// <summary>
    /// Parameters of a microphone preamp channel, in the order of ADCParamsEnum's phantom ones.
    /// </summary>
    public enum PreMicParams
    {
        /// <summary>
        /// Numbering starts at 0 here, while the matching ADCParamsEnum members are 4, 5 and 6, so
        /// a cast between the two enums changes meaning.
        /// </summary>
        PHANTOM,
        PHANTOM_RED,
        PHANTOM_GAIN
    }

    /// <summary>
    /// The base members take 0 to 19 in order: Temp 0 through Impedance 13, then GROUNDLIFT 14
    /// through GAIN_OUT 19. The aliases below add no new values.
    /// </summary>
    public enum AmplParams
    {
        Temp,
        Volt,
        Curr,
        Power,
        Clip,
        PMute,
        Sleep,
        Prot,
        OverCurrent,
        OverTemp,
        Enable,
        Gain,
        VoltRange,
        Impedance,
        // Aux-pin parameters with no channel setting of their own.
        GROUNDLIFT,
        RELE,
        RELE_OUT,
        MUTE_IN,
        MUTE_OUT,
        GAIN_OUT,
        // Names of the amplifier library and of the amplifier setup for the same parameters.
        Temperature = Temp,
        TEMPERATURE = Temp,
        apTemperatureMonitor = Temp,
        Voltage = Volt,
        apVoltageMonitor = Volt,
        Current = Curr,
        apCurrentMonitor = Curr,
        apClip = Clip,
        Mute = PMute,
        MUTE = PMute,
        PowerMute = PMute,
        PowerDown = Sleep,
        apProtection = Prot,
        PROTECTION_IN = Prot,
        OverCurr = OverCurrent,
        apOcurrent = OverCurrent,
        apOtemperature = OverTemp,
        /// <summary>
        /// GAIN_IN is Gain, which is 11, while GAIN_OUT is its own value, 19.
        /// </summary>
        GAIN_IN = Gain,
        OutMinDigi = VoltRange,
        InImpedance = Impedance
    };

    public enum ANCMixerChannelType
    {
        None,
        LineIn1,
        LineIn2
    }

    public enum BlockObjStatus
    {
        Normal = 0,
        Mute = 1,
        Bypass = 2
    }

    /// <summary>
    /// Positions are explicit, 0 to 19. eqin2 sits at 18, after the output-side blocks, rather than
    /// next to eqin1 at 1.
    /// </summary>
    public enum CPUBlockPos
    {
        group = 0,
        eqin1 = 1,
        gainin = 2,
        delayin = 3,
        iir = 4,
        vbass = 5,
        firin = 6,
        firout = 7,
        xover = 8,
        eqout1 = 9,
        eqout2 = 10,
        delayout = 11,
        gainout = 12,
        compressor = 13,
        eqdyn = 14,
        multilim = 15,
        limiter = 16,
        limiterhw = 17,
        eqin2 = 18,
        percept = 19,
    };

    /// <summary>
    /// Analog 0 through Dante 6. The Digital_ names are aliases, so Digital_SPDIF is 2.
    /// </summary>
    public enum CodecChType
    {
        Analog,
        AESEBU,
        SPDIF,
        I2S,
        PWM,
        Bluetooth,
        Dante,
        Digital_AES3 = AESEBU,
        Digital_SPDIF = SPDIF,
        Digital_BT = Bluetooth,
        Digital_Dante = Dante,
    };

    public enum CodecUMEnum
    {
        dBFwd,
        dBInv,
        VoltRMS,
        VoltPP,
        dBu,
        dBV,
        watt,
        VoltPeak
    }

    /// <summary>
    /// Nope is -1. Each Way value, 0 to 2, is 3 below its AllWay counterpart, 3 to 5.
    /// </summary>
    public enum CurveVisibleCmdEnum
    {
        Nope = -1,
        TweeterWay = 0,
        MidrangeWay = 1,
        WooferWay = 2,
        TweeterAllWay = 3,
        MidrangeAllWay = 4,
        WooferAllWay = 5,
        SingleLed = 6,
        ToggleAllLed = 7
    }

    /// <summary>
    /// Type 0, SPDIF 1, Gain 2, BalUnbal 3. Gain is 2 in ADCParamsEnum too, but BalUnbal is 7
    /// there.
    /// </summary>
    public enum DACParamsEnum
    {
        Type,
        SPDIF,//digital
        Gain,
        BalUnbal,
        TYPE = Type,
        GAIN = Gain,
        BALUNBAL = BalUnbal,
    };

    public enum EQDynDetect
    {
        RMS,
        Peak
    }

    public enum EQDynTrigger
    {
        Above,
        Below  
    }

    public enum EQDynSideChType
    {
        ModOUT,
        PinIN
    }

    /// <summary>
    /// Butterworth is 0 and Chebyshev1 is 1; BTAudio is 2, and every alias below other than
    /// BUTTERWORTH and Chebyshev is 3.
    /// </summary>
    public enum EQProt
    {
        Butterworth, 
        Chebyshev1,
        // Prototype of filters older files stored without one; readers take Butterworth for it.
        BTAudio = 2,
        Undefined = 3,
        BUTTERWORTH = Butterworth,
        Chebyshev = Chebyshev1,
        UNDEF = Undefined,
        Unknown = Undefined,
        InValid = Undefined,
        ignore = Undefined,
        EQ_Uninitialized = Undefined
    }

    /// <summary>
    /// NumState is 5, the count of the states before it.
    /// </summary>
    public enum FilterShapeCtrlState
    {
        Empty, HP, LP, BP, AP, NumState
    }

    /// <summary>
    /// Each value equals the number in its name, from 6 to 48 in steps of 6; Slope24 equals
    /// _24dBoct.
    /// </summary>
    public enum FilterSlope
    {
        _6dBoct = 6,
        _12dBoct = 12,
        _18dBoct = 18,
        _24dBoct = 24,
        _30dBoct = 30,
        _36dBoct = 36,
        _42dBoct = 42,
        _48dBoct = 48,
        Slope24 = _24dBoct,
    }

    #region DOUBLE BUFFERING
    public enum EditPhase
    {
        Init,
        Edit,
        Calib
    }
    #endregion DOUBLE BUFFERING

    #region FIR ENUM
    /// <summary>
    /// Each value equals the number in its name, powers of two from 64 to 32768; x512 and Len1024
    /// are aliases.
    /// </summary>
    public enum FIRFilterLen
    {
        _64 = 64,
        _128 = 128,
        _256 = 256,
        _512 = 512,
        _1024 = 1024,
        _2048 = 2048,
        _4096 = 4096,
        _8192 = 8192,
        _16384 = 16384,
        _32768 = 32768,
        x512 = _512,
        Len1024 = _1024,
    }


    public enum FIRFilterDec
    {
        _1 = 1,
        _2 = 2,
        _4 = 4,
        _8 = 8,
        _16 = 16,
        // Names used by the message parsers (decimation factor, or the code order 0..4 of the
        // custom FIR reply); NONE means no decimation.
        FIRDEC_NONE = _1,
        Dec1 = _1, Dec2 = _2, Dec4 = _4, Dec8 = _8, Dec16 = _16,
        x1 = _1, OneAndHalf = _1, Two = _2, Four = _4, Eight = _8, Sixteen = _16,
        DECF_8KHz = _1, DECF_16KHz = _2, DECF_32KHz = _4, DECF_64KHz = _8, DECF_128KHz = _16,
    }

    /// <summary>
    /// Values start at 1, so a default FIRLoadType, 0, matches no member.
    /// </summary>
    public enum FIRLoadType
    {
        f32 = 1,
        f64 = 2,
        txt = 3,
        AqTorCVS = 4
    }
    #endregion FIR ENUM

    /// <summary>
    /// Only two distinct values exist, Enum 0 and RealVal 1, and every alias below is 1.
    /// </summary>
    public enum FSSRGet
    {
        Enum, 
        RealVal,
        // Every caller feeds filter design, delays or logs, which take the rate in Hz.
        SR = RealVal,
        FS = RealVal,
        Device = RealVal,
        Current = RealVal,
        kCurrentState = RealVal,
        HWActual = RealVal,
        PRESENT = RealVal,
        NORMAL = RealVal,
        MainInput = RealVal,
        OUT = RealVal,
        BOTH = RealVal,
        Read = RealVal,
        Medium2Soft = RealVal,
        Total = RealVal
    }

    /// <summary>
    /// Values start at 1, so a default Phases, 0, matches no member.
    /// </summary>
    public enum Phases
    {
        Bass=1, 
        MidRange = 2, 
        Tweeter = 3
    }
}
