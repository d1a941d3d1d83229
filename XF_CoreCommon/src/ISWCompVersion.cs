/*
 * Declares contracts only: interfaces that hand out fixed sets of named values and a few lookup
 * methods, with no implementation or shared state here. One interface exposes a long list of
 * integer entries, one per named feature. Six interfaces each expose a small group of enum-typed
 * values: crossover kinds, voltage scales, record targets, protocol types, pre-equalisation
 * algorithms and phase-equalisation types. Two further interfaces declare methods: one maps a
 * `CompVersion` plus an integer id to an integer, and one queries a network interface by name.
 * Callers reach every value through an implementing object, so the concrete numbers and enum
 * members come from whatever class implements each interface.
 */
using System;

namespace XF_CoreCommon
{
    /// <summary>
    /// Holds 236 read-only integer properties, each named after one feature or fix, with no methods
    /// or setters. Code that holds only an `IRevChange` can read these values but never change
    /// them. The interface does not fix the number behind any name, so no ordering between entries
    /// can be assumed from their position in this list. Adding a member forces every implementing
    /// class to supply it before the code compiles again.
    /// </summary>
    public interface IRevChange
    {
        int POWERMANMSG_HL { get; }
        int AMPLINOTREADY_NOTIFY { get; }
        int PERCEPTBLOCKwFIR { get; }
        int ZONEMICLVL { get; }
        int FAILED_MODIFICATION_EA29mr3 { get; }
        int FAILED_MODIFICATION_EA34sp1 { get; }
        int SUBWOOFER_SUPPORT { get; }
        int MICLEVELDEFAULT { get; }
        int PERCEPT_IIRRES { get; }
        int PINAUXOUT_MASK { get; }
        int DAUGHTERSN { get; }
        int HLMSG { get; }
        int DIGITALPRESENCE_fromCHANNEL { get; }
        int LIBGAINLIST { get; }
        int RMSTH_inHWLIM { get; }
        int WIZARD_SAVELIVE { get; }
        int RESETDEVICESTATS { get; }
        int NEWDEVICESTATS { get; }
        int FIXHWREVISION { get; }
        /// <summary>
        /// Unlike most neighbours this entry names no single feature. Its value, like every other,
        /// is defined only by the implementing class.
        /// </summary>
        int LATESTSWREVCHANGE { get; }
        int WIZARD_3DMULTIPOINT { get; }
        int WIZARD_SAVESOURCEIDX { get; }
        int PERCEPT_DIPLIMITING { get; }
        int PERCEPT_PREEQ_VARFRESMOOTHMODEL { get; }
        int IRperLEVELCHECK { get; }
        int GPIO_PARAMS { get; }
        int PERCEPT_SEPARATETARGET { get; }
        int PERCEPT_SUBSWEEP { get; }
        int PERCPET_LEVELCHECK { get; }
        int PERCPET_MAPonGRAPH { get; }
        int IDENT_GETIRLEN { get; }
        int SAVE_AVAILABLE_FWINFO { get; }
        int NEWPROTOCOL { get; }
        int NUMCHSW_MAX_OPT { get; }
        int DEVLOG_MOREINFO3 { get; }
        int PERCEPT_PHASEPREEQ_FDWMODEL { get; }
        int DEVLOG_MOREINFO2 { get; }
        int PERCEPT_PREEQ_FDWMODEL { get; }
        int DEVLOG_MOREINFO { get; }
        int PERCEPT_PERCHANNELPROC { get; }
        int MAXRECLEN { get; }
        int HIDDENBLOCKS { get; }
        int PERCEPTBLOCK { get; }
        int OUTMODULELIGHT { get; }
        int SOLNEREX_MANTEST_LED { get; }
        int SOLNEREX_MANTEST_STANDBY { get; }
        int OUTMODULE_BLOCK { get; }
        int PERCEPT_GROUPDELAY { get; }
        int PERCPET_IDENTwMANUALLVL { get; }
        int PERCEPT_BETAAP { get; }
        int DHCPINFO_onDISCOVERY { get; }
        int UNICAST_MSG { get; }
        int PERCEPT_PREEQTYPE { get; }
        int RTA31BnDEBUGMESSAGE { get; }
        int MUTEALLPIN { get; }
        int ENDUPDFW_DISCOVERY { get; }
        int NEWINFO_DIAGNOSTICS { get; }
        int NUMXO_RED { get; }
        int LOGSTATISTICS { get; }
        int FIXEDGPO { get; }
        int WAKEUP_THRE { get; }
        int TEST_PEAKEVAL { get; }
        int PINRTA { get; }
        int BOARD_FAMILY { get; }
        int IFIR { get; }
        int NEWTESTHEDD { get; }
        int ANC_XIR { get; }
        int REFCHANGE_NOTIFY { get; }
        int PINDIAGNOSTICS { get; }
        int AMPLI_InIMPEDENCE { get; }
        int FWPATCH_REV { get; }
        int LOADSAVESTRING_FIX { get; }
        int CODEC_REFfromDEVICE { get; }
        int TEST_DSPRESTART { get; }
        int SWLOGonDEVICE { get; }
        int LINKBLOCK_onPRESET { get; }
        int FIR_UPDATING { get; }
        int EQIN2 { get; }
        int MAPS_NEWZONEINFO { get; }
        int LINKBLOCK { get; }
        int SPEAKERBLOCK_UPD { get; }
        int XOVER_HWPRESET { get; }
        int GAININ_HWPRESET { get; }
        int LOGDEVICEEVENT { get; }
        int MUTEHW { get; }
        int SAVEFWPROT { get; }
        int AMPLISTANDBY { get; }
        int PHASECHECK { get; }
        int SWFLAGinFIRCUSTOM { get; }
        int LINKWITZTRANSFORM { get; }
        int GAIN_inZONEROW { get; }
        int PHASE_CUSTOMXO { get; }
        int IDENT_NEWPARAM { get; }
        int CREATEFW_MULTISEL { get; }
        int ETHINFOinTCP { get; }
        int MAPS_WORKSPACE { get; }
        int GENERATE_SWEEP { get; }
        int PERCPETMANAGER { get; }
        int ZONE_newDATA { get; }
        int AMPLIMODEonBRDINFO { get; }
        int ENDSYNCMSG { get; }
        int WORKSPACE { get; }
        int AMPLIENABLE_osLV { get; }
        int IsDMAT_FLAG { get; }
        int FIRFREQ_BUGFIXING { get; }
        int SPLITANCMUTE { get; }
        int CPULOAD { get; }
        int NOISEMASKING_ADAPT { get; }
        int STANDBY_PARAMS { get; }
        int CODEC_VOLTREF { get; }
        int AVTHERMMALMONITOR { get; }
        int CODECLOCK { get; }
        int MULTILIMITER { get; }
        int NEWINFO_STRSTS { get; }
        int HWPRESET { get; }
        int BLOCK_NUMCHMAX { get; }
        int SOURCE_inPRESET { get; }
        int ZONE_ALLinPRESET { get; }
        int GPIO_CONFIG { get; }
        int MIXER_SUBTRACT_andMORE { get; }
        int SOURCEPARAMS_onZONE { get; }
        int ZONEDATA_onMODULE { get; }
        int PIN_PASSTHROUGH { get; }
        int LOADSAVE_BUGFIXING { get; }
        int REMOVEZONES { get; }
        int MICFRONTREAR { get; }
        int FANCONTROL { get; }
        int NEW_AMPLIMANAGER { get; }
        int MATRIX_MOD { get; }
        /// <summary>
        /// A C# identifier cannot begin with a digit, which is why this name, like `_16CHANNEL`
        /// further down, starts with an underscore.
        /// </summary>
        int _32CHANNEL { get; }
        int SPLITLIMITERnCOMPR { get; }
        int SPEAKERBLOCK_MULTICH { get; }
        int ANCEVALWMODE { get; }
        int AUDIO3D_3RDPART { get; }
        int ARCHCUSTOM_REMDELAYIN { get; }
        int UPMIXER_MOD { get; }
        int ACTIVATEALL { get; }
        int UPMIXER { get; }
        int SPLITEQTYPE { get; }
        int ARCHCUSTOM2 { get; }
        int ARCHCUSTOM { get; }
        int AUDIO3D_RACEXO { get; }
        int AUDIO3D { get; }
        int OUTCHLEVEL { get; }
        int RTINFOLOWPOWER { get; }
        int WARNINGDELAY_OUTOFRANGE { get; }
        int LIVE_AUDIOnDATA { get; }
        int LIVEMEMNAME { get; }
        int BTDEVICENAME { get; }
        int BALUNBAL_NEWSTATE { get; }
        int SPEAKERBLOCK { get; }
        int BTMODEL { get; }
        int CLOCKDSPwhenREADY { get; }
        int WAITDSPREADY { get; }
        int DEVICEGAIN { get; }
        int GETMASTERGAIN { get; }
        int EQDYN { get; }
        int PREMIC_LIB { get; }
        int IMPEXPDEV_BUGFIXING { get; }
        int DEVICEBITCHANGE { get; }
        int ADVBOARDINFO_CTRL { get; }
        int LOCKSOURCEMAN_phase2 { get; }
        int FWDWNGRADECOMP { get; }
        int BLUETOOTHUPDFW { get; }
        int IDENT_GETIRINFO { get; }
        int IDENTANC_SAVEADAPTFILTER { get; }
        int RESTARTSTREAMING_DSPOPT { get; }
        int WIZARD_MICCHECK { get; }
        int UPDFW_BLCOMPATIBILITYREV { get; }
        int ADMINMANLEVEL { get; }
        int MULTIFW { get; }
        int UPDFW_COMPATIBILITYREV { get; }
        int IDENT_LICENCECHECK { get; }
        int BLUETOOTHPARAMS { get; }
        int EQPARAMS_MEMOPT { get; }
        int CHECKIMPORT { get; }
        int IDENT_GENERICMIC { get; }
        int LOCKSOURCEMAN_phase1 { get; }
        int FIRSIZEOF_MEMOPT { get; }
        int PRESETINFO_MEMOPT2 { get; }
        int PRESETINFO_MEMOPT1 { get; }
        int IDENTIFYonBOOTLOADER { get; }
        int NEWASYNCMANAGEMENT { get; }
        int RESTARTDEVICE { get; }
        int ANCADPTFILTER { get; }
        int WIZARDVALIDFLAG { get; }
        int DEBUGVAR { get; }
        int M22COMPATIBILITY { get; }
        int LOGonBOOTLOADER { get; }
        int AMPLI_PINAUX { get; }
        int IMPORTEXPORTPRESET { get; }
        int BYPASSALLMSG { get; }
        int BLUETOOTHPSWD { get; }
        int EXPORTDSPLOG { get; }
        int CODEC_BALUNBAL { get; }
        int SOURCESnMORE { get; }
        int IDENT_CHOICECHANNEL { get; }
        int STANDBY { get; }
        int IDENT_LOADFROMBOARD { get; }
        int DOUBLEFACTORYDEF { get; }
        int BLUETOOTH_CHECKHEADER { get; }
        int NUMPINMAXFW { get; }
        int LICENCE { get; }
        int GENERATE_HOLDTYPE { get; }
        int LCDPASSWORD { get; }
        int PROTnRIPPLE { get; }
        int LIVEonUDP { get; }
        int FWREVCOMPATIBILITY { get; }
        int BTAUDIO { get; }
        int MIXOVER { get; }
        int LOCKMANLEVEL { get; }
        int ASYNCMSG { get; }
        int FWANC { get; }
        int LOCKBYPASSMENU { get; }
        int FRAMESIZE { get; }
        int NMIDENT { get; }
        int SERIAL_CHECKHEADER { get; }
        int AMPLAVAILABLELIST { get; }
        int CLIPPINIO { get; }
        int VUMTER_PEAKRMS { get; }
        int INVPHASE_onGAIN { get; }
        int CODECGAINOUT { get; }
        int MUTEGROUP { get; }
        int CHANNELSOLO_ONDSP { get; }
        int _16CHANNEL { get; }
        int ENABLEFACTORYDEF { get; }
        int AUTOEQIDENT { get; }
        int MOVEGAINAMPLI { get; }
        int MASTERGAIN { get; }
        int ATTACKTIME { get; }
        int FREEZEDISPLAY { get; }
        int AMPLICONFIGURATION { get; }
        int WIZARDIDENTIFICATION { get; }
        int CHANNELSOLO { get; }
        int UPDATEFIRMWARE { get; }
        /// <summary>
        /// This is the last entry of the list. A new member can go anywhere in it, since callers
        /// access each property by name and never by position.
        /// </summary>
        int ALLDATAINPRESET { get; }
    }
    /// <summary>
    /// Exposes four crossover values of type `XoverProt` through getters, so code can pick a
    /// crossover kind without naming enum members directly. A caller that loops up to
    /// `XOP_LastEnum` would depend on the order the implementation gives these values.
    /// </summary>
    public interface IXoverProt
    {
        XoverProt Butterworth { get; }
        XoverProt Linkwitz { get; }
        XoverProt Bessel { get; }
        XoverProt XOP_LastEnum { get; }
    }

    /// <summary>
    /// Exposes five `VoltMaxScaleMan` values. The property names start with `v` followed by a
    /// number, since a C# identifier cannot begin with a digit.
    /// </summary>
    public interface IVoltMaxScaleMan
    {
        VoltMaxScaleMan v20 { get; }
        VoltMaxScaleMan v40 { get; }
        VoltMaxScaleMan v100 { get; }
        VoltMaxScaleMan v200 { get; }
        VoltMaxScaleMan v400 { get; }
    }

    /// <summary>
    /// Declares two network helpers that both take the same `interface_name` string. One returns an
    /// integer and a byte array; the other returns a display name for the same interface.
    /// </summary>
    public interface IUtils
    {
        /// <summary>
        /// Because `_ip` is an `out` parameter, any implementation must assign it before returning
        /// normally. A caller therefore always receives some array, or null if the implementation
        /// assigns that, alongside the integer result. Whether a return code or the array signals
        /// success is up to the implementing class.
        /// </summary>
        int GetDHCPServer(string interface_name, out Byte[] _ip);
        string GetInterfaceDisplayName(string interface_name);
    }
    /// <summary>
    /// Exposes three `SendRecordType` values. Code can choose between these three targets without
    /// referring to the enum type's members.
    /// </summary>
    public interface ISendRecordType
    {
        SendRecordType Micro { get; }
        SendRecordType Dsp { get; }
        SendRecordType Bmp { get; }
    }

    /// <summary>
    /// Declares a single lookup, so an implementation can be swapped without touching callers.
    /// </summary>
    public interface ISWCompVersion
    {
        /// <summary>
        /// Both inputs are required by the signature. `comp` is a `CompVersion` value and `manid` a
        /// plain integer. Callers get one integer back. The interface gives no rule for inputs it
        /// does not recognise, so that behaviour is left to the implementation.
        /// </summary>
        int GetSWRevChange(CompVersion comp, int manid);
    }


    /// <summary>
    /// Exposes exactly two `ProtocolType` values, `Standard` and `HighLevel`.
    /// </summary>
    public interface IProtocolType
    {
        ProtocolType Standard { get; }
        ProtocolType HighLevel { get; }
    }

    /// <summary>
    /// Exposes nine `PerceptPreEqAlgo` values. `FDWModel` here has type `PerceptPreEqAlgo`, while
    /// the `FDWModel` in `IPerceptPhEqType` has a different enum type. The two are therefore not
    /// interchangeable, and assigning one where the other is expected needs an explicit conversion.
    /// </summary>
    public interface IPerceptPreEqAlgo
    {
        PerceptPreEqAlgo TimePart1 { get; }
        PerceptPreEqAlgo TimePart2 { get; }
        PerceptPreEqAlgo FreqSmoot { get; }
        PerceptPreEqAlgo QuasiAnechoic { get; }
        PerceptPreEqAlgo FDWModel { get; }
        PerceptPreEqAlgo VariableFreqSmooth { get; }
        PerceptPreEqAlgo VARSmooth { get; }
        PerceptPreEqAlgo PSYSmooth { get; }
        PerceptPreEqAlgo ExcessPhase { get; }
    }

    /// <summary>
    /// Exposes seven `PerceptPhEqType` values, including `None`, so a caller can represent the
    /// absence of phase equalisation with a value from the same type rather than with null.
    /// </summary>
    public interface IPerceptPhEqType
    {
        PerceptPhEqType None { get; }
        PerceptPhEqType GroupDelay { get; }
        PerceptPhEqType PhaseDelay { get; }
        PerceptPhEqType Radlovic { get; }
        PerceptPhEqType APGroupDelay { get; }
        PerceptPhEqType FDWModel { get; }
        PerceptPhEqType Eclipse { get; }
    }
}
