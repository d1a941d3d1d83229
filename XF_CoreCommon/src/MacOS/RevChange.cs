/*
 * Registers RevChange with the Xamarin.Forms DependencyService, so shared code can resolve
 * IRevChange and read the int values defined statically in Mac_CoreCommon.RevChange. Each getter
 * forwards the one static member of the same name and keeps no state, so a caller always sees what
 * the macOS library holds at the moment of the call. The wrapper is needed because an interface
 * resolved at run time is satisfied by instance members, while the source values are static.
 * Adding a value means declaring it in IRevChange and in Mac_CoreCommon.RevChange, and adding a
 * getter here with the identical name and type.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.RevChange))]

namespace XF_CoreCommon.MacOS
{
    /// <summary>
    /// Every getter names Mac_CoreCommon.RevChange in full. Inside this class the bare name
    /// RevChange binds to this type, so RevChange.X would look for a static member here and fail to
    /// compile, even with the using directive above.
    /// </summary>
    public class RevChange : IRevChange
    {
        /// <summary>
        /// There is no setter, so callers cannot change the macOS value through the interface. The
        /// value is read again on every access rather than cached.
        /// </summary>
        public int POWERMANMSG_HL
        {
            get
            {
                // The getter returns int, so if the source member were ever widened (for example
                // to long) this line would stop compiling, because C# allows no implicit narrowing
                // conversion.
                return Mac_CoreCommon.RevChange.POWERMANMSG_HL;
            }
        }
        public int AMPLINOTREADY_NOTIFY
        {
            get
            {
                return Mac_CoreCommon.RevChange.AMPLINOTREADY_NOTIFY;
            }
        }
        public int PERCEPTBLOCKwFIR
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPTBLOCKwFIR;
            }
        }
        public int ZONEMICLVL
        {
            get
            {
                return Mac_CoreCommon.RevChange.ZONEMICLVL;
            }
        }
        public int MICLEVELDEFAULT
        {
            get
            {
                return Mac_CoreCommon.RevChange.MICLEVELDEFAULT;
            }
        }
        public int PERCEPT_IIRRES
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_IIRRES;
            }
        }
        public int PINAUXOUT_MASK
        {
            get
            {
                return Mac_CoreCommon.RevChange.PINAUXOUT_MASK;
            }
        }
        public int DAUGHTERSN
        {
            get
            {
                return Mac_CoreCommon.RevChange.DAUGHTERSN;
            }
        }
        public int HLMSG
        {
            get
            {
                return Mac_CoreCommon.RevChange.HLMSG;
            }
        }
        public int DIGITALPRESENCE_fromCHANNEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.DIGITALPRESENCE_fromCHANNEL;
            }
        }
        public int LIBGAINLIST
        {
            get
            {
                return Mac_CoreCommon.RevChange.LIBGAINLIST;
            }
        }
        public int RMSTH_inHWLIM
        {
            get
            {
                return Mac_CoreCommon.RevChange.RMSTH_inHWLIM;
            }
        }
        public int WIZARD_SAVELIVE
        {
            get
            {
                return Mac_CoreCommon.RevChange.WIZARD_SAVELIVE;
            }
        }
        public int RESETDEVICESTATS
        {
            get
            {
                return Mac_CoreCommon.RevChange.RESETDEVICESTATS;
            }
        }
        public int NEWDEVICESTATS
        {
            get
            {
                return Mac_CoreCommon.RevChange.NEWDEVICESTATS;
            }
        }
        public int FIXHWREVISION
        {
            get
            {
                return Mac_CoreCommon.RevChange.FIXHWREVISION;
            }
        }
        public int LATESTSWREVCHANGE
        {
            get
            {
                // Forwarded like every other member here. Any comparison or ordering of these
                // values is done by callers, not by this class.
                return Mac_CoreCommon.RevChange.LATESTSWREVCHANGE;
            }
        }
        public int WIZARD_3DMULTIPOINT
        {
            get
            {
                return Mac_CoreCommon.RevChange.WIZARD_3DMULTIPOINT;
            }
        }
        public int WIZARD_SAVESOURCEIDX
        {
            get
            {
                return Mac_CoreCommon.RevChange.WIZARD_SAVESOURCEIDX;
            }
        }
        public int PERCEPT_DIPLIMITING
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_DIPLIMITING;
            }
        }
        public int PERCEPT_PREEQ_VARFRESMOOTHMODEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_PREEQ_VARFRESMOOTHMODEL;
            }
        }
        public int IRperLEVELCHECK
        {
            get
            {
                return Mac_CoreCommon.RevChange.IRperLEVELCHECK;
            }
        }
        public int GPIO_PARAMS
        {
            get
            {
                return Mac_CoreCommon.RevChange.GPIO_PARAMS;
            }
        }
        public int PERCEPT_SEPARATETARGET
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_SEPARATETARGET;
            }
        }
        public int PERCEPT_SUBSWEEP
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_SUBSWEEP;
            }
        }
        /// <summary>
        /// The name is used exactly as spelled. It has to match the IRevChange member for the
        /// interface to be implemented, and the source member for the lookup to compile.
        /// </summary>
        public int PERCPET_LEVELCHECK
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCPET_LEVELCHECK;
            }
        }
        /// <summary>
        /// Same exact-spelling rule as the member above: renaming it here alone breaks either the
        /// interface implementation or the lookup.
        /// </summary>
        public int PERCPET_MAPonGRAPH
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCPET_MAPonGRAPH;
            }
        }
        public int IDENT_GETIRLEN
        {
            get
            {
                return Mac_CoreCommon.RevChange.IDENT_GETIRLEN;
            }
        }
        public int SAVE_AVAILABLE_FWINFO
        {
            get
            {
                return Mac_CoreCommon.RevChange.SAVE_AVAILABLE_FWINFO;
            }
        }
        public int NEWPROTOCOL
        {
            get
            {
                return Mac_CoreCommon.RevChange.NEWPROTOCOL;
            }
        }
        public int NUMCHSW_MAX_OPT
        {
            get
            {
                return Mac_CoreCommon.RevChange.NUMCHSW_MAX_OPT;
            }
        }
        public int DEVLOG_MOREINFO3
        {
            get
            {
                return Mac_CoreCommon.RevChange.DEVLOG_MOREINFO3;
            }
        }
        public int PERCEPT_PHASEPREEQ_FDWMODEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_PHASEPREEQ_FDWMODEL;
            }
        }
        public int DEVLOG_MOREINFO2
        {
            get
            {
                return Mac_CoreCommon.RevChange.DEVLOG_MOREINFO2;
            }
        }
        public int PERCEPT_PREEQ_FDWMODEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_PREEQ_FDWMODEL;
            }
        }
        public int DEVLOG_MOREINFO
        {
            get
            {
                return Mac_CoreCommon.RevChange.DEVLOG_MOREINFO;
            }
        }
        public int PERCEPT_PERCHANNELPROC
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_PERCHANNELPROC;
            }
        }
        /// <summary>
        /// Each getter is found by name, both by the interface and in the source class, so the
        /// order of the getters in this class has no effect and they can be moved or sorted freely.
        /// </summary>
        public int MAXRECLEN
        {
            get
            {
                return Mac_CoreCommon.RevChange.MAXRECLEN;
            }
        }
        public int HIDDENBLOCKS
        {
            get
            {
                return Mac_CoreCommon.RevChange.HIDDENBLOCKS;
            }
        }
        public int PERCEPTBLOCK
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPTBLOCK;
            }
        }
        public int OUTMODULELIGHT
        {
            get
            {
                return Mac_CoreCommon.RevChange.OUTMODULELIGHT;
            }
        }
        public int SOLNEREX_MANTEST_LED
        {
            get
            {
                return Mac_CoreCommon.RevChange.SOLNEREX_MANTEST_LED;
            }
        }
        public int SOLNEREX_MANTEST_STANDBY
        {
            get
            {
                return Mac_CoreCommon.RevChange.SOLNEREX_MANTEST_STANDBY;
            }
        }
        public int OUTMODULE_BLOCK
        {
            get
            {
                return Mac_CoreCommon.RevChange.OUTMODULE_BLOCK;
            }
        }
        public int PERCEPT_GROUPDELAY
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_GROUPDELAY;
            }
        }
        /// <summary>
        /// Same exact-spelling rule: this name must match IRevChange and Mac_CoreCommon.RevChange
        /// character for character.
        /// </summary>
        public int PERCPET_IDENTwMANUALLVL
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCPET_IDENTwMANUALLVL;
            }
        }
        public int PERCEPT_BETAAP
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_BETAAP;
            }
        }
        public int DHCPINFO_onDISCOVERY
        {
            get
            {
                return Mac_CoreCommon.RevChange.DHCPINFO_onDISCOVERY;
            }
        }
        public int UNICAST_MSG
        {
            get
            {
                return Mac_CoreCommon.RevChange.UNICAST_MSG;
            }
        }
        public int PERCEPT_PREEQTYPE
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCEPT_PREEQTYPE;
            }
        }
        public int RTA31BnDEBUGMESSAGE
        {
            get
            {
                return Mac_CoreCommon.RevChange.RTA31BnDEBUGMESSAGE;
            }
        }
        public int MUTEALLPIN
        {
            get
            {
                return Mac_CoreCommon.RevChange.MUTEALLPIN;
            }
        }
        public int ENDUPDFW_DISCOVERY
        {
            get
            {
                return Mac_CoreCommon.RevChange.ENDUPDFW_DISCOVERY;
            }
        }
        public int NEWINFO_DIAGNOSTICS
        {
            get
            {
                return Mac_CoreCommon.RevChange.NEWINFO_DIAGNOSTICS;
            }
        }
        public int NUMXO_RED
        {
            get
            {
                return Mac_CoreCommon.RevChange.NUMXO_RED;
            }
        }
        public int LOGSTATISTICS
        {
            get
            {
                return Mac_CoreCommon.RevChange.LOGSTATISTICS;
            }
        }
        public int FIXEDGPO
        {
            get
            {
                return Mac_CoreCommon.RevChange.FIXEDGPO;
            }
        }
        public int WAKEUP_THRE
        {
            get
            {
                return Mac_CoreCommon.RevChange.WAKEUP_THRE;
            }
        }
        public int TEST_PEAKEVAL
        {
            get
            {
                return Mac_CoreCommon.RevChange.TEST_PEAKEVAL;
            }
        }
        public int PINRTA
        {
            get
            {
                return Mac_CoreCommon.RevChange.PINRTA;
            }
        }
        public int BOARD_FAMILY
        {
            get
            {
                return Mac_CoreCommon.RevChange.BOARD_FAMILY;
            }
        }
        public int IFIR
        {
            get
            {
                return Mac_CoreCommon.RevChange.IFIR;
            }
        }
        public int NEWTESTHEDD
        {
            get
            {
                return Mac_CoreCommon.RevChange.NEWTESTHEDD;
            }
        }
        public int ANC_XIR
        {
            get
            {
                return Mac_CoreCommon.RevChange.ANC_XIR;
            }
        }
        public int REFCHANGE_NOTIFY
        {
            get
            {
                return Mac_CoreCommon.RevChange.REFCHANGE_NOTIFY;
            }
        }
        public int PINDIAGNOSTICS
        {
            get
            {
                return Mac_CoreCommon.RevChange.PINDIAGNOSTICS;
            }
        }
        public int AMPLI_InIMPEDENCE
        {
            get
            {
                return Mac_CoreCommon.RevChange.AMPLI_InIMPEDENCE;
            }
        }
        public int FWPATCH_REV
        {
            get
            {
                return Mac_CoreCommon.RevChange.FWPATCH_REV;
            }
        }
        public int LOADSAVESTRING_FIX
        {
            get
            {
                return Mac_CoreCommon.RevChange.LOADSAVESTRING_FIX;
            }
        }
        public int CODEC_REFfromDEVICE
        {
            get
            {
                return Mac_CoreCommon.RevChange.CODEC_REFfromDEVICE;
            }
        }
        public int TEST_DSPRESTART
        {
            get
            {
                return Mac_CoreCommon.RevChange.TEST_DSPRESTART;
            }
        }
        public int SWLOGonDEVICE
        {
            get
            {
                return Mac_CoreCommon.RevChange.SWLOGonDEVICE;
            }
        }
        public int LINKBLOCK_onPRESET
        {
            get
            {
                return Mac_CoreCommon.RevChange.LINKBLOCK_onPRESET;
            }
        }
        public int FIR_UPDATING
        {
            get
            {
                return Mac_CoreCommon.RevChange.FIR_UPDATING;
            }
        }
        public int EQIN2
        {
            get
            {
                return Mac_CoreCommon.RevChange.EQIN2;
            }
        }
        public int MAPS_NEWZONEINFO
        {
            get
            {
                return Mac_CoreCommon.RevChange.MAPS_NEWZONEINFO;
            }
        }
        public int LINKBLOCK
        {
            get
            {
                return Mac_CoreCommon.RevChange.LINKBLOCK;
            }
        }
        public int SPEAKERBLOCK_UPD
        {
            get
            {
                return Mac_CoreCommon.RevChange.SPEAKERBLOCK_UPD;
            }
        }
        public int XOVER_HWPRESET
        {
            get
            {
                return Mac_CoreCommon.RevChange.XOVER_HWPRESET;
            }
        }
        public int GAININ_HWPRESET
        {
            get
            {
                return Mac_CoreCommon.RevChange.GAININ_HWPRESET;
            }
        }
        public int LOGDEVICEEVENT
        {
            get
            {
                return Mac_CoreCommon.RevChange.LOGDEVICEEVENT;
            }
        }
        public int MUTEHW
        {
            get
            {
                return Mac_CoreCommon.RevChange.MUTEHW;
            }
        }
        public int SAVEFWPROT
        {
            get
            {
                return Mac_CoreCommon.RevChange.SAVEFWPROT;
            }
        }
        public int AMPLISTANDBY
        {
            get
            {
                return Mac_CoreCommon.RevChange.AMPLISTANDBY;
            }
        }
        public int PHASECHECK
        {
            get
            {
                return Mac_CoreCommon.RevChange.PHASECHECK;
            }
        }
        public int SWFLAGinFIRCUSTOM
        {
            get
            {
                return Mac_CoreCommon.RevChange.SWFLAGinFIRCUSTOM;
            }
        }
        public int LINKWITZTRANSFORM
        {
            get
            {
                return Mac_CoreCommon.RevChange.LINKWITZTRANSFORM;
            }
        }
        public int GAIN_inZONEROW
        {
            get
            {
                return Mac_CoreCommon.RevChange.GAIN_inZONEROW;
            }
        }
        public int PHASE_CUSTOMXO
        {
            get
            {
                return Mac_CoreCommon.RevChange.PHASE_CUSTOMXO;
            }
        }
        public int IDENT_NEWPARAM
        {
            get
            {
                return Mac_CoreCommon.RevChange.IDENT_NEWPARAM;
            }
        }
        public int CREATEFW_MULTISEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.CREATEFW_MULTISEL;
            }
        }
        public int ETHINFOinTCP
        {
            get
            {
                return Mac_CoreCommon.RevChange.ETHINFOinTCP;
            }
        }
        public int MAPS_WORKSPACE
        {
            get
            {
                return Mac_CoreCommon.RevChange.MAPS_WORKSPACE;
            }
        }
        public int GENERATE_SWEEP
        {
            get
            {
                return Mac_CoreCommon.RevChange.GENERATE_SWEEP;
            }
        }
        /// <summary>
        /// Same exact-spelling rule as the other members spelled this way.
        /// </summary>
        public int PERCPETMANAGER
        {
            get
            {
                return Mac_CoreCommon.RevChange.PERCPETMANAGER;
            }
        }
        public int ZONE_newDATA
        {
            get
            {
                return Mac_CoreCommon.RevChange.ZONE_newDATA;
            }
        }
        public int AMPLIMODEonBRDINFO
        {
            get
            {
                return Mac_CoreCommon.RevChange.AMPLIMODEonBRDINFO;
            }
        }
        public int ENDSYNCMSG
        {
            get
            {
                return Mac_CoreCommon.RevChange.ENDSYNCMSG;
            }
        }
        public int WORKSPACE
        {
            get
            {
                return Mac_CoreCommon.RevChange.WORKSPACE;
            }
        }
        public int AMPLIENABLE_osLV
        {
            get
            {
                return Mac_CoreCommon.RevChange.AMPLIENABLE_osLV;
            }
        }
        public int IsDMAT_FLAG
        {
            get
            {
                return Mac_CoreCommon.RevChange.IsDMAT_FLAG;
            }
        }
        public int FIRFREQ_BUGFIXING
        {
            get
            {
                return Mac_CoreCommon.RevChange.FIRFREQ_BUGFIXING;
            }
        }
        public int SPLITANCMUTE
        {
            get
            {
                return Mac_CoreCommon.RevChange.SPLITANCMUTE;
            }
        }
        public int CPULOAD
        {
            get
            {
                return Mac_CoreCommon.RevChange.CPULOAD;
            }
        }
        public int NOISEMASKING_ADAPT
        {
            get
            {
                return Mac_CoreCommon.RevChange.NOISEMASKING_ADAPT;
            }
        }
        public int STANDBY_PARAMS
        {
            get
            {
                return Mac_CoreCommon.RevChange.STANDBY_PARAMS;
            }
        }
        public int CODEC_VOLTREF
        {
            get
            {
                return Mac_CoreCommon.RevChange.CODEC_VOLTREF;
            }
        }
        public int AVTHERMMALMONITOR
        {
            get
            {
                return Mac_CoreCommon.RevChange.AVTHERMMALMONITOR;
            }
        }
        public int CODECLOCK
        {
            get
            {
                return Mac_CoreCommon.RevChange.CODECLOCK;
            }
        }
        public int MULTILIMITER
        {
            get
            {
                return Mac_CoreCommon.RevChange.MULTILIMITER;
            }
        }
        public int NEWINFO_STRSTS
        {
            get
            {
                return Mac_CoreCommon.RevChange.NEWINFO_STRSTS;
            }
        }
        public int HWPRESET
        {
            get
            {
                return Mac_CoreCommon.RevChange.HWPRESET;
            }
        }
        public int BLOCK_NUMCHMAX
        {
            get
            {
                return Mac_CoreCommon.RevChange.BLOCK_NUMCHMAX;
            }
        }
        public int SOURCE_inPRESET
        {
            get
            {
                return Mac_CoreCommon.RevChange.SOURCE_inPRESET;
            }
        }
        public int ZONE_ALLinPRESET
        {
            get
            {
                return Mac_CoreCommon.RevChange.ZONE_ALLinPRESET;
            }
        }
        public int GPIO_CONFIG
        {
            get
            {
                return Mac_CoreCommon.RevChange.GPIO_CONFIG;
            }
        }
        public int MIXER_SUBTRACT_andMORE
        {
            get
            {
                return Mac_CoreCommon.RevChange.MIXER_SUBTRACT_andMORE;
            }
        }
        public int SOURCEPARAMS_onZONE
        {
            get
            {
                return Mac_CoreCommon.RevChange.SOURCEPARAMS_onZONE;
            }
        }
        public int ZONEDATA_onMODULE
        {
            get
            {
                return Mac_CoreCommon.RevChange.ZONEDATA_onMODULE;
            }
        }
        public int PIN_PASSTHROUGH
        {
            get
            {
                return Mac_CoreCommon.RevChange.PIN_PASSTHROUGH;
            }
        }
        public int LOADSAVE_BUGFIXING
        {
            get
            {
                return Mac_CoreCommon.RevChange.LOADSAVE_BUGFIXING;
            }
        }
        public int REMOVEZONES
        {
            get
            {
                return Mac_CoreCommon.RevChange.REMOVEZONES;
            }
        }
        public int MICFRONTREAR
        {
            get
            {
                return Mac_CoreCommon.RevChange.MICFRONTREAR;
            }
        }
        public int FANCONTROL
        {
            get
            {
                return Mac_CoreCommon.RevChange.FANCONTROL;
            }
        }
        public int NEW_AMPLIMANAGER
        {
            get
            {
                return Mac_CoreCommon.RevChange.NEW_AMPLIMANAGER;
            }
        }
        public int MATRIX_MOD
        {
            get
            {
                return Mac_CoreCommon.RevChange.MATRIX_MOD;
            }
        }
        /// <summary>
        /// The leading underscore is required because a C# identifier cannot begin with a digit.
        /// The source class uses the same underscored name.
        /// </summary>
        public int _32CHANNEL
        {
            get
            {
                return Mac_CoreCommon.RevChange._32CHANNEL;
            }
        }
        public int SPLITLIMITERnCOMPR
        {
            get
            {
                return Mac_CoreCommon.RevChange.SPLITLIMITERnCOMPR;
            }
        }
        public int SPEAKERBLOCK_MULTICH
        {
            get
            {
                return Mac_CoreCommon.RevChange.SPEAKERBLOCK_MULTICH;
            }
        }
        public int ANCEVALWMODE
        {
            get
            {
                return Mac_CoreCommon.RevChange.ANCEVALWMODE;
            }
        }
        public int AUDIO3D_3RDPART
        {
            get
            {
                return Mac_CoreCommon.RevChange.AUDIO3D_3RDPART;
            }
        }
        public int ARCHCUSTOM_REMDELAYIN
        {
            get
            {
                return Mac_CoreCommon.RevChange.ARCHCUSTOM_REMDELAYIN;
            }
        }
        public int UPMIXER_MOD
        {
            get
            {
                return Mac_CoreCommon.RevChange.UPMIXER_MOD;
            }
        }
        public int ACTIVATEALL
        {
            get
            {
                return Mac_CoreCommon.RevChange.ACTIVATEALL;
            }
        }
        public int UPMIXER
        {
            get
            {
                return Mac_CoreCommon.RevChange.UPMIXER;
            }
        }
        public int SPLITEQTYPE
        {
            get
            {
                return Mac_CoreCommon.RevChange.SPLITEQTYPE;
            }
        }
        public int ARCHCUSTOM2
        {
            get
            {
                return Mac_CoreCommon.RevChange.ARCHCUSTOM2;
            }
        }
        public int ARCHCUSTOM
        {
            get
            {
                return Mac_CoreCommon.RevChange.ARCHCUSTOM;
            }
        }
        public int AUDIO3D_RACEXO
        {
            get
            {
                return Mac_CoreCommon.RevChange.AUDIO3D_RACEXO;
            }
        }
        public int AUDIO3D
        {
            get
            {
                return Mac_CoreCommon.RevChange.AUDIO3D;
            }
        }
        public int OUTCHLEVEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.OUTCHLEVEL;
            }
        }
        public int RTINFOLOWPOWER
        {
            get
            {
                return Mac_CoreCommon.RevChange.RTINFOLOWPOWER;
            }
        }
        public int WARNINGDELAY_OUTOFRANGE
        {
            get
            {
                return Mac_CoreCommon.RevChange.WARNINGDELAY_OUTOFRANGE;
            }
        }
        public int LIVE_AUDIOnDATA
        {
            get
            {
                return Mac_CoreCommon.RevChange.LIVE_AUDIOnDATA;
            }
        }
        public int LIVEMEMNAME
        {
            get
            {
                return Mac_CoreCommon.RevChange.LIVEMEMNAME;
            }
        }
        public int BTDEVICENAME
        {
            get
            {
                return Mac_CoreCommon.RevChange.BTDEVICENAME;
            }
        }
        public int BALUNBAL_NEWSTATE
        {
            get
            {
                return Mac_CoreCommon.RevChange.BALUNBAL_NEWSTATE;
            }
        }
        public int SPEAKERBLOCK
        {
            get
            {
                return Mac_CoreCommon.RevChange.SPEAKERBLOCK;
            }
        }
        public int BTMODEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.BTMODEL;
            }
        }
        public int CLOCKDSPwhenREADY
        {
            get
            {
                return Mac_CoreCommon.RevChange.CLOCKDSPwhenREADY;
            }
        }
        public int WAITDSPREADY
        {
            get
            {
                return Mac_CoreCommon.RevChange.WAITDSPREADY;
            }
        }
        public int DEVICEGAIN
        {
            get
            {
                return Mac_CoreCommon.RevChange.DEVICEGAIN;
            }
        }
        public int GETMASTERGAIN
        {
            get
            {
                return Mac_CoreCommon.RevChange.GETMASTERGAIN;
            }
        }
        public int EQDYN
        {
            get
            {
                return Mac_CoreCommon.RevChange.EQDYN;
            }
        }
        public int PREMIC_LIB
        {
            get
            {
                return Mac_CoreCommon.RevChange.PREMIC_LIB;
            }
        }
        public int IMPEXPDEV_BUGFIXING
        {
            get
            {
                return Mac_CoreCommon.RevChange.IMPEXPDEV_BUGFIXING;
            }
        }
        public int DEVICEBITCHANGE
        {
            get
            {
                return Mac_CoreCommon.RevChange.DEVICEBITCHANGE;
            }
        }
        public int ADVBOARDINFO_CTRL
        {
            get
            {
                return Mac_CoreCommon.RevChange.ADVBOARDINFO_CTRL;
            }
        }
        public int LOCKSOURCEMAN_phase2
        {
            get
            {
                return Mac_CoreCommon.RevChange.LOCKSOURCEMAN_phase2;
            }
        }
        public int FWDWNGRADECOMP
        {
            get
            {
                return Mac_CoreCommon.RevChange.FWDWNGRADECOMP;
            }
        }
        public int BLUETOOTHUPDFW
        {
            get
            {
                return Mac_CoreCommon.RevChange.BLUETOOTHUPDFW;
            }
        }
        public int IDENT_GETIRINFO
        {
            get
            {
                return Mac_CoreCommon.RevChange.IDENT_GETIRINFO;
            }
        }
        public int IDENTANC_SAVEADAPTFILTER
        {
            get
            {
                return Mac_CoreCommon.RevChange.IDENTANC_SAVEADAPTFILTER;
            }
        }
        public int RESTARTSTREAMING_DSPOPT
        {
            get
            {
                return Mac_CoreCommon.RevChange.RESTARTSTREAMING_DSPOPT;
            }
        }
        public int WIZARD_MICCHECK
        {
            get
            {
                return Mac_CoreCommon.RevChange.WIZARD_MICCHECK;
            }
        }
        public int UPDFW_BLCOMPATIBILITYREV
        {
            get
            {
                return Mac_CoreCommon.RevChange.UPDFW_BLCOMPATIBILITYREV;
            }
        }
        public int ADMINMANLEVEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.ADMINMANLEVEL;
            }
        }
        public int MULTIFW
        {
            get
            {
                return Mac_CoreCommon.RevChange.MULTIFW;
            }
        }
        public int UPDFW_COMPATIBILITYREV
        {
            get
            {
                return Mac_CoreCommon.RevChange.UPDFW_COMPATIBILITYREV;
            }
        }
        public int IDENT_LICENCECHECK
        {
            get
            {
                return Mac_CoreCommon.RevChange.IDENT_LICENCECHECK;
            }
        }
        public int BLUETOOTHPARAMS
        {
            get
            {
                return Mac_CoreCommon.RevChange.BLUETOOTHPARAMS;
            }
        }
        public int EQPARAMS_MEMOPT
        {
            get
            {
                return Mac_CoreCommon.RevChange.EQPARAMS_MEMOPT;
            }
        }
        public int CHECKIMPORT
        {
            get
            {
                return Mac_CoreCommon.RevChange.CHECKIMPORT;
            }
        }
        public int IDENT_GENERICMIC
        {
            get
            {
                return Mac_CoreCommon.RevChange.IDENT_GENERICMIC;
            }
        }
        public int LOCKSOURCEMAN_phase1
        {
            get
            {
                return Mac_CoreCommon.RevChange.LOCKSOURCEMAN_phase1;
            }
        }
        public int FIRSIZEOF_MEMOPT
        {
            get
            {
                return Mac_CoreCommon.RevChange.FIRSIZEOF_MEMOPT;
            }
        }
        public int PRESETINFO_MEMOPT2
        {
            get
            {
                return Mac_CoreCommon.RevChange.PRESETINFO_MEMOPT2;
            }
        }
        public int PRESETINFO_MEMOPT1
        {
            get
            {
                return Mac_CoreCommon.RevChange.PRESETINFO_MEMOPT1;
            }
        }
        public int IDENTIFYonBOOTLOADER
        {
            get
            {
                return Mac_CoreCommon.RevChange.IDENTIFYonBOOTLOADER;
            }
        }
        public int NEWASYNCMANAGEMENT
        {
            get
            {
                return Mac_CoreCommon.RevChange.NEWASYNCMANAGEMENT;
            }
        }
        public int RESTARTDEVICE
        {
            get
            {
                return Mac_CoreCommon.RevChange.RESTARTDEVICE;
            }
        }
        public int ANCADPTFILTER
        {
            get
            {
                return Mac_CoreCommon.RevChange.ANCADPTFILTER;
            }
        }
        public int WIZARDVALIDFLAG
        {
            get
            {
                return Mac_CoreCommon.RevChange.WIZARDVALIDFLAG;
            }
        }
        public int DEBUGVAR
        {
            get
            {
                return Mac_CoreCommon.RevChange.DEBUGVAR;
            }
        }
        public int M22COMPATIBILITY
        {
            get
            {
                return Mac_CoreCommon.RevChange.M22COMPATIBILITY;
            }
        }
        public int LOGonBOOTLOADER
        {
            get
            {
                return Mac_CoreCommon.RevChange.LOGonBOOTLOADER;
            }
        }
        public int AMPLI_PINAUX
        {
            get
            {
                return Mac_CoreCommon.RevChange.AMPLI_PINAUX;
            }
        }
        public int IMPORTEXPORTPRESET
        {
            get
            {
                return Mac_CoreCommon.RevChange.IMPORTEXPORTPRESET;
            }
        }
        public int BYPASSALLMSG
        {
            get
            {
                return Mac_CoreCommon.RevChange.BYPASSALLMSG;
            }
        }
        public int BLUETOOTHPSWD
        {
            get
            {
                return Mac_CoreCommon.RevChange.BLUETOOTHPSWD;
            }
        }
        public int EXPORTDSPLOG
        {
            get
            {
                return Mac_CoreCommon.RevChange.EXPORTDSPLOG;
            }
        }
        public int CODEC_BALUNBAL
        {
            get
            {
                return Mac_CoreCommon.RevChange.CODEC_BALUNBAL;
            }
        }
        public int SOURCESnMORE
        {
            get
            {
                return Mac_CoreCommon.RevChange.SOURCESnMORE;
            }
        }
        public int IDENT_CHOICECHANNEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.IDENT_CHOICECHANNEL;
            }
        }
        public int STANDBY
        {
            get
            {
                return Mac_CoreCommon.RevChange.STANDBY;
            }
        }
        public int IDENT_LOADFROMBOARD
        {
            get
            {
                return Mac_CoreCommon.RevChange.IDENT_LOADFROMBOARD;
            }
        }
        public int DOUBLEFACTORYDEF
        {
            get
            {
                return Mac_CoreCommon.RevChange.DOUBLEFACTORYDEF;
            }
        }
        public int BLUETOOTH_CHECKHEADER
        {
            get
            {
                return Mac_CoreCommon.RevChange.BLUETOOTH_CHECKHEADER;
            }
        }
        public int NUMPINMAXFW
        {
            get
            {
                return Mac_CoreCommon.RevChange.NUMPINMAXFW;
            }
        }
        public int LICENCE
        {
            get
            {
                return Mac_CoreCommon.RevChange.LICENCE;
            }
        }
        public int GENERATE_HOLDTYPE
        {
            get
            {
                return Mac_CoreCommon.RevChange.GENERATE_HOLDTYPE;
            }
        }
        public int LCDPASSWORD
        {
            get
            {
                return Mac_CoreCommon.RevChange.LCDPASSWORD;
            }
        }
        public int PROTnRIPPLE
        {
            get
            {
                return Mac_CoreCommon.RevChange.PROTnRIPPLE;
            }
        }
        public int LIVEonUDP
        {
            get
            {
                return Mac_CoreCommon.RevChange.LIVEonUDP;
            }
        }
        public int FWREVCOMPATIBILITY
        {
            get
            {
                return Mac_CoreCommon.RevChange.FWREVCOMPATIBILITY;
            }
        }
        public int BTAUDIO
        {
            get
            {
                return Mac_CoreCommon.RevChange.BTAUDIO;
            }
        }
        public int MIXOVER
        {
            get
            {
                return Mac_CoreCommon.RevChange.MIXOVER;
            }
        }
        public int LOCKMANLEVEL
        {
            get
            {
                return Mac_CoreCommon.RevChange.LOCKMANLEVEL;
            }
        }
        public int ASYNCMSG
        {
            get
            {
                return Mac_CoreCommon.RevChange.ASYNCMSG;
            }
        }
        public int FWANC
        {
            get
            {
                return Mac_CoreCommon.RevChange.FWANC;
            }
        }
        public int LOCKBYPASSMENU
        {
            get
            {
                return Mac_CoreCommon.RevChange.LOCKBYPASSMENU;
            }
        }
        public int FRAMESIZE
        {
            get
            {
                return Mac_CoreCommon.RevChange.FRAMESIZE;
            }
        }
        public int NMIDENT
        {
            get
            {
                return Mac_CoreCommon.RevChange.NMIDENT;
            }
        }
        public int SERIAL_CHECKHEADER
        {
            get
            {
                return Mac_CoreCommon.RevChange.SERIAL_CHECKHEADER;
            }
        }
        public int AMPLAVAILABLELIST
        {
            get
            {
                return Mac_CoreCommon.RevChange.AMPLAVAILABLELIST;
            }
        }
        public int CLIPPINIO
        {
            get
            {
                return Mac_CoreCommon.RevChange.CLIPPINIO;
            }
        }
        public int VUMTER_PEAKRMS
        {
            get
            {
                return Mac_CoreCommon.RevChange.VUMTER_PEAKRMS;
            }
        }
        public int INVPHASE_onGAIN
        {
            get
            {
                return Mac_CoreCommon.RevChange.INVPHASE_onGAIN;
            }
        }
        public int CODECGAINOUT
        {
            get
            {
                return Mac_CoreCommon.RevChange.CODECGAINOUT;
            }
        }
        public int MUTEGROUP
        {
            get
            {
                return Mac_CoreCommon.RevChange.MUTEGROUP;
            }
        }
        public int CHANNELSOLO_ONDSP
        {
            get
            {
                return Mac_CoreCommon.RevChange.CHANNELSOLO_ONDSP;
            }
        }
        /// <summary>
        /// Same underscore rule as _32CHANNEL: the identifier cannot start with a digit, so the
        /// interface and the source class carry the underscore too.
        /// </summary>
        public int _16CHANNEL
        {
            get
            {
                return Mac_CoreCommon.RevChange._16CHANNEL;
            }
        }
        public int ENABLEFACTORYDEF
        {
            get
            {
                return Mac_CoreCommon.RevChange.ENABLEFACTORYDEF;
            }
        }
        public int AUTOEQIDENT
        {
            get
            {
                return Mac_CoreCommon.RevChange.AUTOEQIDENT;
            }
        }
        public int MOVEGAINAMPLI
        {
            get
            {
                return Mac_CoreCommon.RevChange.MOVEGAINAMPLI;
            }
        }
        public int MASTERGAIN
        {
            get
            {
                return Mac_CoreCommon.RevChange.MASTERGAIN;
            }
        }
        public int ATTACKTIME
        {
            get
            {
                return Mac_CoreCommon.RevChange.ATTACKTIME;
            }
        }
        public int FREEZEDISPLAY
        {
            get
            {
                return Mac_CoreCommon.RevChange.FREEZEDISPLAY;
            }
        }
        public int AMPLICONFIGURATION
        {
            get
            {
                return Mac_CoreCommon.RevChange.AMPLICONFIGURATION;
            }
        }
        public int WIZARDIDENTIFICATION
        {
            get
            {
                return Mac_CoreCommon.RevChange.WIZARDIDENTIFICATION;
            }
        }
        public int CHANNELSOLO
        {
            get
            {
                return Mac_CoreCommon.RevChange.CHANNELSOLO;
            }
        }
        public int UPDATEFIRMWARE
        {
            get
            {
                return Mac_CoreCommon.RevChange.UPDATEFIRMWARE;
            }
        }
        public int ALLDATAINPRESET
        {
            get
            {
                return Mac_CoreCommon.RevChange.ALLDATAINPRESET;
            }
        }
        /// <summary>
        /// The name, including its mixed-case suffix, is used as it stands in the interface and the
        /// source class. Only the int is passed through.
        /// </summary>
        public int FAILED_MODIFICATION_EA29mr3
        {
            get
            {
                return Mac_CoreCommon.RevChange.FAILED_MODIFICATION_EA29mr3;
            }
        }
        public int FAILED_MODIFICATION_EA34sp1
        {
            get
            {
                return Mac_CoreCommon.RevChange.FAILED_MODIFICATION_EA34sp1;
            }
        }
        /// <summary>
        /// To remove a value, drop this getter together with its IRevChange declaration. Removing
        /// only one of the two stops the class from compiling.
        /// </summary>
        public int SUBWOOFER_SUPPORT
        {
            get
            {
                return Mac_CoreCommon.RevChange.SUBWOOFER_SUPPORT;
            }
        }
    }
}
