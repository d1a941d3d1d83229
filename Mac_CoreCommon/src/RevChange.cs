/*
 * Declares, as input to the Xamarin.Mac binding generator, a managed view of a native Objective-C
 * class whose only members are read-only static integer properties, each standing for one named
 * constant. Every entry pairs an Export selector with a getter Bind to the same selector, so the
 * generated getter asks the native class for its value under exactly that name. No state is kept
 * on the managed side; each value is owned by the native class, and the getters need no setup and
 * no particular order of calls.
 */
using AppKit;
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon
{
	/// <summary>
	/// BaseType(typeof(NSObject)) makes the generated RevChange class derive from NSObject. Because
	/// no Name is given, the generator looks up the native class by the interface's own name, so
	/// renaming this interface changes which Objective-C class is asked. The interface is never
	/// implemented in C#; the generator reads its declarations and emits the real class from them.
	/// </summary>
	[BaseType(typeof(NSObject))]
	interface RevChange
{
		/// <summary>
		/// Static makes this a class-level selector sent to the native class object, so callers
		/// read RevChange.ACTIVATEALL without creating an instance. Export names the selector and
		/// Bind on the getter names the getter selector explicitly as the same string. With no set
		/// accessor, no setter selector is bound and the value cannot be assigned from C#.
		/// </summary>
		[Static, Export("ACTIVATEALL")]
		int ACTIVATEALL { [Bind("ACTIVATEALL")] get; }

		/// <summary>
		/// Every entry repeats the same three-part shape, with one name written in the property,
		/// the Export string and the Bind string. To add a constant, copy that shape. The two
		/// strings must match the native selector's spelling exactly, because Objective-C selectors
		/// are case-sensitive; a mismatch still compiles and fails only when the getter is first
		/// read, as an unrecognized-selector error from the runtime.
		/// </summary>
		[Static, Export("ADMINMANLEVEL")]
		int ADMINMANLEVEL { [Bind("ADMINMANLEVEL")] get; }

		[Static, Export("ADVBOARDINFO_CTRL")]
		int ADVBOARDINFO_CTRL { [Bind("ADVBOARDINFO_CTRL")] get; }

		[Static, Export("ALLDATAINPRESET")]
		int ALLDATAINPRESET { [Bind("ALLDATAINPRESET")] get; }

		[Static, Export("AMPLAVAILABLELIST")]
		int AMPLAVAILABLELIST { [Bind("AMPLAVAILABLELIST")] get; }

		[Static, Export("AMPLICONFIGURATION")]
		int AMPLICONFIGURATION { [Bind("AMPLICONFIGURATION")] get; }

		/// <summary>
		/// The lowercase "os" inside this selector is part of its name. Changing it to upper case,
		/// to match the rest of the name, would make the getter send a selector the native class
		/// does not answer.
		/// </summary>
		[Static, Export("AMPLIENABLE_osLV")]
		int AMPLIENABLE_osLV { [Bind("AMPLIENABLE_osLV")] get; }

		[Static, Export("AMPLIMODEonBRDINFO")]
		int AMPLIMODEonBRDINFO { [Bind("AMPLIMODEonBRDINFO")] get; }

		[Static, Export("AMPLINOTREADY_NOTIFY")]
		int AMPLINOTREADY_NOTIFY { [Bind("AMPLINOTREADY_NOTIFY")] get; }

		[Static, Export("AMPLISTANDBY")]
		int AMPLISTANDBY { [Bind("AMPLISTANDBY")] get; }

		[Static, Export("AMPLI_InIMPEDENCE")]
		int AMPLI_InIMPEDENCE { [Bind("AMPLI_InIMPEDENCE")] get; }

		[Static, Export("AMPLI_PINAUX")]
		int AMPLI_PINAUX { [Bind("AMPLI_PINAUX")] get; }

		[Static, Export("ANCADPTFILTER")]
		int ANCADPTFILTER { [Bind("ANCADPTFILTER")] get; }

		[Static, Export("ANCEVALWMODE")]
		int ANCEVALWMODE { [Bind("ANCEVALWMODE")] get; }

		[Static, Export("ANC_XIR")]
		int ANC_XIR { [Bind("ANC_XIR")] get; }

		/// <summary>
		/// ARCHCUSTOM and ARCHCUSTOM2 below are two unrelated selectors that share a prefix. Each
		/// returns its own value, and nothing here links the second to the first.
		/// </summary>
		[Static, Export("ARCHCUSTOM")]
		int ARCHCUSTOM { [Bind("ARCHCUSTOM")] get; }

		[Static, Export("ARCHCUSTOM2")]
		int ARCHCUSTOM2 { [Bind("ARCHCUSTOM2")] get; }

		[Static, Export("ARCHCUSTOM_REMDELAYIN")]
		int ARCHCUSTOM_REMDELAYIN { [Bind("ARCHCUSTOM_REMDELAYIN")] get; }

		[Static, Export("ASYNCMSG")]
		int ASYNCMSG { [Bind("ASYNCMSG")] get; }

		[Static, Export("ATTACKTIME")]
		int ATTACKTIME { [Bind("ATTACKTIME")] get; }

		[Static, Export("AUDIO3D")]
		int AUDIO3D { [Bind("AUDIO3D")] get; }

		[Static, Export("AUDIO3D_3RDPART")]
		int AUDIO3D_3RDPART { [Bind("AUDIO3D_3RDPART")] get; }

		[Static, Export("AUDIO3D_RACEXO")]
		int AUDIO3D_RACEXO { [Bind("AUDIO3D_RACEXO")] get; }

		[Static, Export("AUTOEQIDENT")]
		int AUTOEQIDENT { [Bind("AUTOEQIDENT")] get; }

		[Static, Export("AVTHERMMALMONITOR")]
		int AVTHERMMALMONITOR { [Bind("AVTHERMMALMONITOR")] get; }

		[Static, Export("BALUNBAL_NEWSTATE")]
		int BALUNBAL_NEWSTATE { [Bind("BALUNBAL_NEWSTATE")] get; }

		/// <summary>
		/// The declared int is a signed 32-bit value, so a getter can return anything from
		/// Int32.MinValue to Int32.MaxValue, including zero or a negative number. The native
		/// method's return type has to be the same width for the marshaled result to be read
		/// correctly.
		/// </summary>
		[Static, Export("BLOCK_NUMCHMAX")]
		int BLOCK_NUMCHMAX { [Bind("BLOCK_NUMCHMAX")] get; }

		[Static, Export("BLUETOOTHPARAMS")]
		int BLUETOOTHPARAMS { [Bind("BLUETOOTHPARAMS")] get; }

		[Static, Export("BLUETOOTHPSWD")]
		int BLUETOOTHPSWD { [Bind("BLUETOOTHPSWD")] get; }

		[Static, Export("BLUETOOTHUPDFW")]
		int BLUETOOTHUPDFW { [Bind("BLUETOOTHUPDFW")] get; }

		[Static, Export("BLUETOOTH_CHECKHEADER")]
		int BLUETOOTH_CHECKHEADER { [Bind("BLUETOOTH_CHECKHEADER")] get; }

		[Static, Export("BOARD_FAMILY")]
		int BOARD_FAMILY { [Bind("BOARD_FAMILY")] get; }

		[Static, Export("BTAUDIO")]
		int BTAUDIO { [Bind("BTAUDIO")] get; }

		[Static, Export("BTDEVICENAME")]
		int BTDEVICENAME { [Bind("BTDEVICENAME")] get; }

		[Static, Export("BTMODEL")]
		int BTMODEL { [Bind("BTMODEL")] get; }

		[Static, Export("BYPASSALLMSG")]
		int BYPASSALLMSG { [Bind("BYPASSALLMSG")] get; }

		[Static, Export("CHANNELSOLO")]
		int CHANNELSOLO { [Bind("CHANNELSOLO")] get; }

		[Static, Export("CHANNELSOLO_ONDSP")]
		int CHANNELSOLO_ONDSP { [Bind("CHANNELSOLO_ONDSP")] get; }

		[Static, Export("CHECKIMPORT")]
		int CHECKIMPORT { [Bind("CHECKIMPORT")] get; }

		[Static, Export("CLIPPINIO")]
		int CLIPPINIO { [Bind("CLIPPINIO")] get; }

		/// <summary>
		/// The C# property name and the Export string match letter for letter in every entry here,
		/// including mixed-case ones like this. A search for either the managed name or the native
		/// selector therefore finds the same line.
		/// </summary>
		[Static, Export("CLOCKDSPwhenREADY")]
		int CLOCKDSPwhenREADY { [Bind("CLOCKDSPwhenREADY")] get; }

		[Static, Export("CODECGAINOUT")]
		int CODECGAINOUT { [Bind("CODECGAINOUT")] get; }

		[Static, Export("CODECLOCK")]
		int CODECLOCK { [Bind("CODECLOCK")] get; }

		[Static, Export("CODEC_BALUNBAL")]
		int CODEC_BALUNBAL { [Bind("CODEC_BALUNBAL")] get; }

		[Static, Export("CODEC_REFfromDEVICE")]
		int CODEC_REFfromDEVICE { [Bind("CODEC_REFfromDEVICE")] get; }

		[Static, Export("CODEC_VOLTREF")]
		int CODEC_VOLTREF { [Bind("CODEC_VOLTREF")] get; }

		[Static, Export("CPULOAD")]
		int CPULOAD { [Bind("CPULOAD")] get; }

		[Static, Export("CREATEFW_MULTISEL")]
		int CREATEFW_MULTISEL { [Bind("CREATEFW_MULTISEL")] get; }

		[Static, Export("DAUGHTERSN")]
		int DAUGHTERSN { [Bind("DAUGHTERSN")] get; }

		[Static, Export("DEBUGVAR")]
		int DEBUGVAR { [Bind("DEBUGVAR")] get; }

		[Static, Export("DEVICEBITCHANGE")]
		int DEVICEBITCHANGE { [Bind("DEVICEBITCHANGE")] get; }

		[Static, Export("DEVICEGAIN")]
		int DEVICEGAIN { [Bind("DEVICEGAIN")] get; }

		[Static, Export("DEVLOG_MOREINFO")]
		int DEVLOG_MOREINFO { [Bind("DEVLOG_MOREINFO")] get; }

		/// <summary>
		/// DEVLOG_MOREINFO, DEVLOG_MOREINFO2 and DEVLOG_MOREINFO3 are three separate selectors, not
		/// an indexed series. No member here takes a number to pick one of them, so code that needs
		/// all three has to read each property by name.
		/// </summary>
		[Static, Export("DEVLOG_MOREINFO2")]
		int DEVLOG_MOREINFO2 { [Bind("DEVLOG_MOREINFO2")] get; }

		[Static, Export("DEVLOG_MOREINFO3")]
		int DEVLOG_MOREINFO3 { [Bind("DEVLOG_MOREINFO3")] get; }

		[Static, Export("DHCPINFO_onDISCOVERY")]
		int DHCPINFO_onDISCOVERY { [Bind("DHCPINFO_onDISCOVERY")] get; }

		[Static, Export("DIGITALPRESENCE_fromCHANNEL")]
		int DIGITALPRESENCE_fromCHANNEL { [Bind("DIGITALPRESENCE_fromCHANNEL")] get; }

		[Static, Export("DOUBLEFACTORYDEF")]
		int DOUBLEFACTORYDEF { [Bind("DOUBLEFACTORYDEF")] get; }

		[Static, Export("ENABLEFACTORYDEF")]
		int ENABLEFACTORYDEF { [Bind("ENABLEFACTORYDEF")] get; }

		[Static, Export("ENDSYNCMSG")]
		int ENDSYNCMSG { [Bind("ENDSYNCMSG")] get; }

		[Static, Export("ENDUPDFW_DISCOVERY")]
		int ENDUPDFW_DISCOVERY { [Bind("ENDUPDFW_DISCOVERY")] get; }

		[Static, Export("EQDYN")]
		int EQDYN { [Bind("EQDYN")] get; }

		[Static, Export("EQIN2")]
		int EQIN2 { [Bind("EQIN2")] get; }

		[Static, Export("EQPARAMS_MEMOPT")]
		int EQPARAMS_MEMOPT { [Bind("EQPARAMS_MEMOPT")] get; }

		[Static, Export("ETHINFOinTCP")]
		int ETHINFOinTCP { [Bind("ETHINFOinTCP")] get; }

		[Static, Export("EXPORTDSPLOG")]
		int EXPORTDSPLOG { [Bind("EXPORTDSPLOG")] get; }

		[Static, Export("FANCONTROL")]
		int FANCONTROL { [Bind("FANCONTROL")] get; }

		[Static, Export("FIRFREQ_BUGFIXING")]
		int FIRFREQ_BUGFIXING { [Bind("FIRFREQ_BUGFIXING")] get; }

		[Static, Export("FIRSIZEOF_MEMOPT")]
		int FIRSIZEOF_MEMOPT { [Bind("FIRSIZEOF_MEMOPT")] get; }

		[Static, Export("FIR_UPDATING")]
		int FIR_UPDATING { [Bind("FIR_UPDATING")] get; }

		[Static, Export("FIXEDGPO")]
		int FIXEDGPO { [Bind("FIXEDGPO")] get; }

		[Static, Export("FIXHWREVISION")]
		int FIXHWREVISION { [Bind("FIXHWREVISION")] get; }

		[Static, Export("FRAMESIZE")]
		int FRAMESIZE { [Bind("FRAMESIZE")] get; }

		[Static, Export("FREEZEDISPLAY")]
		int FREEZEDISPLAY { [Bind("FREEZEDISPLAY")] get; }

		[Static, Export("FWANC")]
		int FWANC { [Bind("FWANC")] get; }

		[Static, Export("FWDWNGRADECOMP")]
		int FWDWNGRADECOMP { [Bind("FWDWNGRADECOMP")] get; }

		[Static, Export("FWPATCH_REV")]
		int FWPATCH_REV { [Bind("FWPATCH_REV")] get; }

		[Static, Export("FWREVCOMPATIBILITY")]
		int FWREVCOMPATIBILITY { [Bind("FWREVCOMPATIBILITY")] get; }

		[Static, Export("GAININ_HWPRESET")]
		int GAININ_HWPRESET { [Bind("GAININ_HWPRESET")] get; }

		[Static, Export("GAIN_inZONEROW")]
		int GAIN_inZONEROW { [Bind("GAIN_inZONEROW")] get; }

		[Static, Export("GENERATE_HOLDTYPE")]
		int GENERATE_HOLDTYPE { [Bind("GENERATE_HOLDTYPE")] get; }

		[Static, Export("GENERATE_SWEEP")]
		int GENERATE_SWEEP { [Bind("GENERATE_SWEEP")] get; }

		[Static, Export("GETMASTERGAIN")]
		int GETMASTERGAIN { [Bind("GETMASTERGAIN")] get; }

		[Static, Export("GPIO_CONFIG")]
		int GPIO_CONFIG { [Bind("GPIO_CONFIG")] get; }

		[Static, Export("GPIO_PARAMS")]
		int GPIO_PARAMS { [Bind("GPIO_PARAMS")] get; }

		/// <summary>
		/// The entries are bound one by one by selector name, so their order in this interface has
		/// no effect on the generated class. This pair sits out of alphabetical order without
		/// changing behaviour, and new entries can go anywhere.
		/// </summary>
		[Static, Export("SOLNEREX_MANTEST_LED")]
		int SOLNEREX_MANTEST_LED { [Bind("SOLNEREX_MANTEST_LED")] get; }

		[Static, Export("SOLNEREX_MANTEST_STANDBY")]
		int SOLNEREX_MANTEST_STANDBY { [Bind("SOLNEREX_MANTEST_STANDBY")] get; }

		[Static, Export("HIDDENBLOCKS")]
		int HIDDENBLOCKS { [Bind("HIDDENBLOCKS")] get; }

		[Static, Export("HLMSG")]
		int HLMSG { [Bind("HLMSG")] get; }

		[Static, Export("HWPRESET")]
		int HWPRESET { [Bind("HWPRESET")] get; }

		[Static, Export("IDENTANC_SAVEADAPTFILTER")]
		int IDENTANC_SAVEADAPTFILTER { [Bind("IDENTANC_SAVEADAPTFILTER")] get; }

		[Static, Export("IDENTIFYonBOOTLOADER")]
		int IDENTIFYonBOOTLOADER { [Bind("IDENTIFYonBOOTLOADER")] get; }

		[Static, Export("IDENT_CHOICECHANNEL")]
		int IDENT_CHOICECHANNEL { [Bind("IDENT_CHOICECHANNEL")] get; }

		[Static, Export("IDENT_GENERICMIC")]
		int IDENT_GENERICMIC { [Bind("IDENT_GENERICMIC")] get; }

		[Static, Export("IDENT_GETIRINFO")]
		int IDENT_GETIRINFO { [Bind("IDENT_GETIRINFO")] get; }

		[Static, Export("IDENT_GETIRLEN")]
		int IDENT_GETIRLEN { [Bind("IDENT_GETIRLEN")] get; }

		[Static, Export("IDENT_LICENCECHECK")]
		int IDENT_LICENCECHECK { [Bind("IDENT_LICENCECHECK")] get; }

		[Static, Export("IDENT_LOADFROMBOARD")]
		int IDENT_LOADFROMBOARD { [Bind("IDENT_LOADFROMBOARD")] get; }

		[Static, Export("IDENT_NEWPARAM")]
		int IDENT_NEWPARAM { [Bind("IDENT_NEWPARAM")] get; }

		[Static, Export("IFIR")]
		int IFIR { [Bind("IFIR")] get; }

		[Static, Export("IMPEXPDEV_BUGFIXING")]
		int IMPEXPDEV_BUGFIXING { [Bind("IMPEXPDEV_BUGFIXING")] get; }

		[Static, Export("IMPORTEXPORTPRESET")]
		int IMPORTEXPORTPRESET { [Bind("IMPORTEXPORTPRESET")] get; }

		[Static, Export("INVPHASE_onGAIN")]
		int INVPHASE_onGAIN { [Bind("INVPHASE_onGAIN")] get; }

		[Static, Export("IRperLEVELCHECK")]
		int IRperLEVELCHECK { [Bind("IRperLEVELCHECK")] get; }

		/// <summary>
		/// Although its name starts with "Is", this getter returns int, not bool, like all the
		/// others. Callers get the raw integer, and nothing declared here says which values count
		/// as true.
		/// </summary>
		[Static, Export("IsDMAT_FLAG")]
		int IsDMAT_FLAG { [Bind("IsDMAT_FLAG")] get; }

		[Static, Export("LATESTSWREVCHANGE")]
		int LATESTSWREVCHANGE { [Bind("LATESTSWREVCHANGE")] get; }

		[Static, Export("LCDPASSWORD")]
		int LCDPASSWORD { [Bind("LCDPASSWORD")] get; }

		[Static, Export("LIBGAINLIST")]
		int LIBGAINLIST { [Bind("LIBGAINLIST")] get; }

		[Static, Export("LICENCE")]
		int LICENCE { [Bind("LICENCE")] get; }

		[Static, Export("LINKBLOCK")]
		int LINKBLOCK { [Bind("LINKBLOCK")] get; }

		[Static, Export("LINKBLOCK_onPRESET")]
		int LINKBLOCK_onPRESET { [Bind("LINKBLOCK_onPRESET")] get; }

		[Static, Export("LINKWITZTRANSFORM")]
		int LINKWITZTRANSFORM { [Bind("LINKWITZTRANSFORM")] get; }

		[Static, Export("LIVEMEMNAME")]
		int LIVEMEMNAME { [Bind("LIVEMEMNAME")] get; }

		[Static, Export("LIVE_AUDIOnDATA")]
		int LIVE_AUDIOnDATA { [Bind("LIVE_AUDIOnDATA")] get; }

		[Static, Export("LIVEonUDP")]
		int LIVEonUDP { [Bind("LIVEonUDP")] get; }

		[Static, Export("LOADSAVESTRING_FIX")]
		int LOADSAVESTRING_FIX { [Bind("LOADSAVESTRING_FIX")] get; }

		[Static, Export("LOADSAVE_BUGFIXING")]
		int LOADSAVE_BUGFIXING { [Bind("LOADSAVE_BUGFIXING")] get; }

		[Static, Export("LOCKBYPASSMENU")]
		int LOCKBYPASSMENU { [Bind("LOCKBYPASSMENU")] get; }

		[Static, Export("LOCKMANLEVEL")]
		int LOCKMANLEVEL { [Bind("LOCKMANLEVEL")] get; }

		/// <summary>
		/// The phase1 and phase2 suffixes give two distinct selectors with separately returned
		/// values. Reading one does not read or affect the other.
		/// </summary>
		[Static, Export("LOCKSOURCEMAN_phase1")]
		int LOCKSOURCEMAN_phase1 { [Bind("LOCKSOURCEMAN_phase1")] get; }

		[Static, Export("LOCKSOURCEMAN_phase2")]
		int LOCKSOURCEMAN_phase2 { [Bind("LOCKSOURCEMAN_phase2")] get; }

		[Static, Export("LOGDEVICEEVENT")]
		int LOGDEVICEEVENT { [Bind("LOGDEVICEEVENT")] get; }

		[Static, Export("LOGSTATISTICS")]
		int LOGSTATISTICS { [Bind("LOGSTATISTICS")] get; }

		[Static, Export("LOGonBOOTLOADER")]
		int LOGonBOOTLOADER { [Bind("LOGonBOOTLOADER")] get; }

		[Static, Export("M22COMPATIBILITY")]
		int M22COMPATIBILITY { [Bind("M22COMPATIBILITY")] get; }

		[Static, Export("MAPS_NEWZONEINFO")]
		int MAPS_NEWZONEINFO { [Bind("MAPS_NEWZONEINFO")] get; }

		[Static, Export("MAPS_WORKSPACE")]
		int MAPS_WORKSPACE { [Bind("MAPS_WORKSPACE")] get; }

		[Static, Export("MASTERGAIN")]
		int MASTERGAIN { [Bind("MASTERGAIN")] get; }

		[Static, Export("MATRIX_MOD")]
		int MATRIX_MOD { [Bind("MATRIX_MOD")] get; }

		/// <summary>
		/// The getter is a plain message send to the native class, with no caching declared in this
		/// interface. The value comes from whatever the native RevChange class's method returns
		/// when the property is read.
		/// </summary>
		[Static, Export("MAXRECLEN")]
		int MAXRECLEN { [Bind("MAXRECLEN")] get; }

		[Static, Export("MICFRONTREAR")]
		int MICFRONTREAR { [Bind("MICFRONTREAR")] get; }

		[Static, Export("MICLEVELDEFAULT")]
		int MICLEVELDEFAULT { [Bind("MICLEVELDEFAULT")] get; }

		[Static, Export("MIXER_SUBTRACT_andMORE")]
		int MIXER_SUBTRACT_andMORE { [Bind("MIXER_SUBTRACT_andMORE")] get; }

		[Static, Export("MIXOVER")]
		int MIXOVER { [Bind("MIXOVER")] get; }

		[Static, Export("MOVEGAINAMPLI")]
		int MOVEGAINAMPLI { [Bind("MOVEGAINAMPLI")] get; }

		[Static, Export("MULTIFW")]
		int MULTIFW { [Bind("MULTIFW")] get; }

		[Static, Export("MULTILIMITER")]
		int MULTILIMITER { [Bind("MULTILIMITER")] get; }

		[Static, Export("MUTEALLPIN")]
		int MUTEALLPIN { [Bind("MUTEALLPIN")] get; }

		[Static, Export("MUTEGROUP")]
		int MUTEGROUP { [Bind("MUTEGROUP")] get; }

		[Static, Export("MUTEHW")]
		int MUTEHW { [Bind("MUTEHW")] get; }

		[Static, Export("NEWASYNCMANAGEMENT")]
		int NEWASYNCMANAGEMENT { [Bind("NEWASYNCMANAGEMENT")] get; }

		[Static, Export("NEWDEVICESTATS")]
		int NEWDEVICESTATS { [Bind("NEWDEVICESTATS")] get; }

		[Static, Export("NEWINFO_DIAGNOSTICS")]
		int NEWINFO_DIAGNOSTICS { [Bind("NEWINFO_DIAGNOSTICS")] get; }

		[Static, Export("NEWINFO_STRSTS")]
		int NEWINFO_STRSTS { [Bind("NEWINFO_STRSTS")] get; }

		[Static, Export("NEWPROTOCOL")]
		int NEWPROTOCOL { [Bind("NEWPROTOCOL")] get; }

		[Static, Export("NEWTESTHEDD")]
		int NEWTESTHEDD { [Bind("NEWTESTHEDD")] get; }

		[Static, Export("NEW_AMPLIMANAGER")]
		int NEW_AMPLIMANAGER { [Bind("NEW_AMPLIMANAGER")] get; }

		[Static, Export("NMIDENT")]
		int NMIDENT { [Bind("NMIDENT")] get; }

		[Static, Export("NOISEMASKING_ADAPT")]
		int NOISEMASKING_ADAPT { [Bind("NOISEMASKING_ADAPT")] get; }

		[Static, Export("NUMCHSW_MAX_OPT")]
		int NUMCHSW_MAX_OPT { [Bind("NUMCHSW_MAX_OPT")] get; }

		[Static, Export("NUMPINMAXFW")]
		int NUMPINMAXFW { [Bind("NUMPINMAXFW")] get; }

		[Static, Export("NUMXO_RED")]
		int NUMXO_RED { [Bind("NUMXO_RED")] get; }

		[Static, Export("OUTCHLEVEL")]
		int OUTCHLEVEL { [Bind("OUTCHLEVEL")] get; }

		[Static, Export("OUTMODULELIGHT")]
		int OUTMODULELIGHT { [Bind("OUTMODULELIGHT")] get; }

		[Static, Export("OUTMODULE_BLOCK")]
		int OUTMODULE_BLOCK { [Bind("OUTMODULE_BLOCK")] get; }

		[Static, Export("PERCEPTBLOCK")]
		int PERCEPTBLOCK { [Bind("PERCEPTBLOCK")] get; }

		[Static, Export("PERCEPTBLOCKwFIR")]
		int PERCEPTBLOCKwFIR { [Bind("PERCEPTBLOCKwFIR")] get; }

		[Static, Export("PERCEPT_BETAAP")]
		int PERCEPT_BETAAP { [Bind("PERCEPT_BETAAP")] get; }

		[Static, Export("PERCEPT_DIPLIMITING")]
		int PERCEPT_DIPLIMITING { [Bind("PERCEPT_DIPLIMITING")] get; }

		[Static, Export("PERCEPT_GROUPDELAY")]
		int PERCEPT_GROUPDELAY { [Bind("PERCEPT_GROUPDELAY")] get; }

		[Static, Export("PERCEPT_IIRRES")]
		int PERCEPT_IIRRES { [Bind("PERCEPT_IIRRES")] get; }

		[Static, Export("PERCEPT_PERCHANNELPROC")]
		int PERCEPT_PERCHANNELPROC { [Bind("PERCEPT_PERCHANNELPROC")] get; }

		[Static, Export("PERCEPT_PHASEPREEQ_FDWMODEL")]
		int PERCEPT_PHASEPREEQ_FDWMODEL { [Bind("PERCEPT_PHASEPREEQ_FDWMODEL")] get; }

		[Static, Export("PERCEPT_PREEQTYPE")]
		int PERCEPT_PREEQTYPE { [Bind("PERCEPT_PREEQTYPE")] get; }

		[Static, Export("PERCEPT_PREEQ_FDWMODEL")]
		int PERCEPT_PREEQ_FDWMODEL { [Bind("PERCEPT_PREEQ_FDWMODEL")] get; }

		[Static, Export("PERCEPT_PREEQ_VARFRESMOOTHMODEL")]
		int PERCEPT_PREEQ_VARFRESMOOTHMODEL { [Bind("PERCEPT_PREEQ_VARFRESMOOTHMODEL")] get; }

		[Static, Export("PERCEPT_SEPARATETARGET")]
		int PERCEPT_SEPARATETARGET { [Bind("PERCEPT_SEPARATETARGET")] get; }

		[Static, Export("PERCEPT_SUBSWEEP")]
		int PERCEPT_SUBSWEEP { [Bind("PERCEPT_SUBSWEEP")] get; }

		/// <summary>
		/// This entry and the two that follow spell their prefix PERCPET, while the entries just
		/// above use PERCEPT. These are distinct selectors, so each spelling must stay exactly as
		/// it is to reach the native method of the same name.
		/// </summary>
		[Static, Export("PERCPETMANAGER")]
		int PERCPETMANAGER { [Bind("PERCPETMANAGER")] get; }

		[Static, Export("PERCPET_IDENTwMANUALLVL")]
		int PERCPET_IDENTwMANUALLVL { [Bind("PERCPET_IDENTwMANUALLVL")] get; }

		[Static, Export("PERCPET_LEVELCHECK")]
		int PERCPET_LEVELCHECK { [Bind("PERCPET_LEVELCHECK")] get; }

		[Static, Export("PERCPET_MAPonGRAPH")]
		int PERCPET_MAPonGRAPH { [Bind("PERCPET_MAPonGRAPH")] get; }

		[Static, Export("PHASECHECK")]
		int PHASECHECK { [Bind("PHASECHECK")] get; }

		[Static, Export("PHASE_CUSTOMXO")]
		int PHASE_CUSTOMXO { [Bind("PHASE_CUSTOMXO")] get; }

		[Static, Export("PINAUXOUT_MASK")]
		int PINAUXOUT_MASK { [Bind("PINAUXOUT_MASK")] get; }

		[Static, Export("PINDIAGNOSTICS")]
		int PINDIAGNOSTICS { [Bind("PINDIAGNOSTICS")] get; }

		[Static, Export("PINRTA")]
		int PINRTA { [Bind("PINRTA")] get; }

		[Static, Export("PIN_PASSTHROUGH")]
		int PIN_PASSTHROUGH { [Bind("PIN_PASSTHROUGH")] get; }

		[Static, Export("POWERMANMSG_HL")]
		int POWERMANMSG_HL { [Bind("POWERMANMSG_HL")] get; }

		[Static, Export("PREMIC_LIB")]
		int PREMIC_LIB { [Bind("PREMIC_LIB")] get; }

		/// <summary>
		/// PRESETINFO_MEMOPT1 and PRESETINFO_MEMOPT2 end in digits that belong to the selector
		/// names themselves. They are not parameters, so neither getter takes an argument.
		/// </summary>
		[Static, Export("PRESETINFO_MEMOPT1")]
		int PRESETINFO_MEMOPT1 { [Bind("PRESETINFO_MEMOPT1")] get; }

		[Static, Export("PRESETINFO_MEMOPT2")]
		int PRESETINFO_MEMOPT2 { [Bind("PRESETINFO_MEMOPT2")] get; }

		[Static, Export("PROTnRIPPLE")]
		int PROTnRIPPLE { [Bind("PROTnRIPPLE")] get; }

		[Static, Export("REFCHANGE_NOTIFY")]
		int REFCHANGE_NOTIFY { [Bind("REFCHANGE_NOTIFY")] get; }

		[Static, Export("REMOVEZONES")]
		int REMOVEZONES { [Bind("REMOVEZONES")] get; }

		[Static, Export("RESETDEVICESTATS")]
		int RESETDEVICESTATS { [Bind("RESETDEVICESTATS")] get; }

		[Static, Export("RESTARTDEVICE")]
		int RESTARTDEVICE { [Bind("RESTARTDEVICE")] get; }

		[Static, Export("RESTARTSTREAMING_DSPOPT")]
		int RESTARTSTREAMING_DSPOPT { [Bind("RESTARTSTREAMING_DSPOPT")] get; }

		[Static, Export("RMSTH_inHWLIM")]
		int RMSTH_inHWLIM { [Bind("RMSTH_inHWLIM")] get; }

		/// <summary>
		/// The embedded digits and the lowercase "n" belong to the native selector. As with every
		/// entry here, the Export and Bind strings must keep them unchanged.
		/// </summary>
		[Static, Export("RTA31BnDEBUGMESSAGE")]
		int RTA31BnDEBUGMESSAGE { [Bind("RTA31BnDEBUGMESSAGE")] get; }

		[Static, Export("RTINFOLOWPOWER")]
		int RTINFOLOWPOWER { [Bind("RTINFOLOWPOWER")] get; }

		[Static, Export("SAVEFWPROT")]
		int SAVEFWPROT { [Bind("SAVEFWPROT")] get; }

		[Static, Export("SAVE_AVAILABLE_FWINFO")]
		int SAVE_AVAILABLE_FWINFO { [Bind("SAVE_AVAILABLE_FWINFO")] get; }

		[Static, Export("SERIAL_CHECKHEADER")]
		int SERIAL_CHECKHEADER { [Bind("SERIAL_CHECKHEADER")] get; }

		[Static, Export("SOURCEPARAMS_onZONE")]
		int SOURCEPARAMS_onZONE { [Bind("SOURCEPARAMS_onZONE")] get; }

		[Static, Export("SOURCESnMORE")]
		int SOURCESnMORE { [Bind("SOURCESnMORE")] get; }

		[Static, Export("SOURCE_inPRESET")]
		int SOURCE_inPRESET { [Bind("SOURCE_inPRESET")] get; }

		[Static, Export("SPEAKERBLOCK")]
		int SPEAKERBLOCK { [Bind("SPEAKERBLOCK")] get; }

		[Static, Export("SPEAKERBLOCK_MULTICH")]
		int SPEAKERBLOCK_MULTICH { [Bind("SPEAKERBLOCK_MULTICH")] get; }

		[Static, Export("SPEAKERBLOCK_UPD")]
		int SPEAKERBLOCK_UPD { [Bind("SPEAKERBLOCK_UPD")] get; }

		[Static, Export("SPLITANCMUTE")]
		int SPLITANCMUTE { [Bind("SPLITANCMUTE")] get; }

		[Static, Export("SPLITEQTYPE")]
		int SPLITEQTYPE { [Bind("SPLITEQTYPE")] get; }

		[Static, Export("SPLITLIMITERnCOMPR")]
		int SPLITLIMITERnCOMPR { [Bind("SPLITLIMITERnCOMPR")] get; }

		[Static, Export("STANDBY")]
		int STANDBY { [Bind("STANDBY")] get; }

		[Static, Export("STANDBY_PARAMS")]
		int STANDBY_PARAMS { [Bind("STANDBY_PARAMS")] get; }

		[Static, Export("SWFLAGinFIRCUSTOM")]
		int SWFLAGinFIRCUSTOM { [Bind("SWFLAGinFIRCUSTOM")] get; }

		[Static, Export("SWLOGonDEVICE")]
		int SWLOGonDEVICE { [Bind("SWLOGonDEVICE")] get; }

		[Static, Export("TEST_DSPRESTART")]
		int TEST_DSPRESTART { [Bind("TEST_DSPRESTART")] get; }

		[Static, Export("TEST_PEAKEVAL")]
		int TEST_PEAKEVAL { [Bind("TEST_PEAKEVAL")] get; }

		[Static, Export("UNICAST_MSG")]
		int UNICAST_MSG { [Bind("UNICAST_MSG")] get; }

		/// <summary>
		/// Because the binding is static and read-only, no instance of RevChange has to be created
		/// or kept alive for this or any other constant. The generated class object exists once per
		/// process and answers all of these selectors.
		/// </summary>
		[Static, Export("UPDATEFIRMWARE")]
		int UPDATEFIRMWARE { [Bind("UPDATEFIRMWARE")] get; }

		[Static, Export("UPDFW_BLCOMPATIBILITYREV")]
		int UPDFW_BLCOMPATIBILITYREV { [Bind("UPDFW_BLCOMPATIBILITYREV")] get; }

		[Static, Export("UPDFW_COMPATIBILITYREV")]
		int UPDFW_COMPATIBILITYREV { [Bind("UPDFW_COMPATIBILITYREV")] get; }

		[Static, Export("UPMIXER")]
		int UPMIXER { [Bind("UPMIXER")] get; }

		[Static, Export("UPMIXER_MOD")]
		int UPMIXER_MOD { [Bind("UPMIXER_MOD")] get; }

		[Static, Export("VUMTER_PEAKRMS")]
		int VUMTER_PEAKRMS { [Bind("VUMTER_PEAKRMS")] get; }

		/// <summary>
		/// If the native library that defines RevChange is not loaded, or it lacks this selector,
		/// the failure happens at the point the getter is read, not at startup or compile time.
		/// Code reading these values should expect that.
		/// </summary>
		[Static, Export("WAITDSPREADY")]
		int WAITDSPREADY { [Bind("WAITDSPREADY")] get; }

		[Static, Export("WAKEUP_THRE")]
		int WAKEUP_THRE { [Bind("WAKEUP_THRE")] get; }

		[Static, Export("WARNINGDELAY_OUTOFRANGE")]
		int WARNINGDELAY_OUTOFRANGE { [Bind("WARNINGDELAY_OUTOFRANGE")] get; }

		[Static, Export("WIZARDIDENTIFICATION")]
		int WIZARDIDENTIFICATION { [Bind("WIZARDIDENTIFICATION")] get; }

		[Static, Export("WIZARDVALIDFLAG")]
		int WIZARDVALIDFLAG { [Bind("WIZARDVALIDFLAG")] get; }

		[Static, Export("WIZARD_3DMULTIPOINT")]
		int WIZARD_3DMULTIPOINT { [Bind("WIZARD_3DMULTIPOINT")] get; }

		[Static, Export("WIZARD_MICCHECK")]
		int WIZARD_MICCHECK { [Bind("WIZARD_MICCHECK")] get; }

		[Static, Export("WIZARD_SAVELIVE")]
		int WIZARD_SAVELIVE { [Bind("WIZARD_SAVELIVE")] get; }

		[Static, Export("WIZARD_SAVESOURCEIDX")]
		int WIZARD_SAVESOURCEIDX { [Bind("WIZARD_SAVESOURCEIDX")] get; }

		[Static, Export("WORKSPACE")]
		int WORKSPACE { [Bind("WORKSPACE")] get; }

		[Static, Export("XOVER_HWPRESET")]
		int XOVER_HWPRESET { [Bind("XOVER_HWPRESET")] get; }

		[Static, Export("ZONEDATA_onMODULE")]
		int ZONEDATA_onMODULE { [Bind("ZONEDATA_onMODULE")] get; }

		[Static, Export("ZONEMICLVL")]
		int ZONEMICLVL { [Bind("ZONEMICLVL")] get; }

		[Static, Export("ZONE_ALLinPRESET")]
		int ZONE_ALLinPRESET { [Bind("ZONE_ALLinPRESET")] get; }

		[Static, Export("ZONE_newDATA")]
		int ZONE_newDATA { [Bind("ZONE_newDATA")] get; }

		/// <summary>
		/// A C# identifier cannot start with a digit, and here the Export and Bind strings carry
		/// the leading underscore as well, so the native selector itself is "_16CHANNEL". Dropping
		/// the underscore from either string would name a different selector than the one the
		/// native class defines.
		/// </summary>
		[Static, Export("_16CHANNEL")]
		int _16CHANNEL { [Bind("_16CHANNEL")] get; }

		/// <summary>
		/// This is the last constant. The interface declares no instance members and no setters, so
		/// the generated class is used only through these static getters.
		/// </summary>
		[Static, Export("_32CHANNEL")]
		int _32CHANNEL { [Bind("_32CHANNEL")] get; }
	}
}
