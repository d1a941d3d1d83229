/*
 * Looks up and caches the Objective-C runtime handles for a fixed list of message names, and for
 * the DevOpcode class itself, in static readonly IntPtr fields of the NSObject subclass DevOpcode.
 * Each field is set once, during type initialization, by passing its exact name string to
 * Selector.GetHandle; class_ptr is set by Class.GetHandle. Nothing here reads or writes instance
 * state, so every DevOpcode object shares the same values, and they cannot change after
 * initialization. The fields have default (private) accessibility, so only members of DevOpcode
 * can read them.
 */
using System;

using AppKit;
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon {
	public unsafe partial class DevOpcode : NSObject {
		/// <summary>
		/// Each field holds the unique selector pointer that Selector.GetHandle returns for its
		/// string. Repeated lookups of the same string give the same pointer, so comparing or
		/// sending with it matches any Objective-C code using that name. The string is case
		/// sensitive and has no trailing colon, which makes it a selector for a message with no
		/// arguments. A name with one argument would need "NAME:", and that is a different
		/// selector.
		/// </summary>
		static readonly IntPtr selAMPLI_ACK_AVAILABLEHandle = Selector.GetHandle ("AMPLI_ACK_AVAILABLE");
		static readonly IntPtr selAMPLI_GET_AVAILABLEHandle = Selector.GetHandle ("AMPLI_GET_AVAILABLE");
		/// <summary>
		/// The field name is always "sel" + selector string + "Handle". Renaming a field changes
		/// nothing at runtime, because only the quoted string decides which selector is resolved.
		/// Editing the string silently resolves a different selector.
		/// </summary>
		static readonly IntPtr selBROADCAST_ACK_WHOISTHEREHandle = Selector.GetHandle ("BROADCAST_ACK_WHOISTHERE");
		static readonly IntPtr selBROADCAST_SEND_WHOISTHEREHandle = Selector.GetHandle ("BROADCAST_SEND_WHOISTHERE");
		static readonly IntPtr selBROADCAST_SET_ETHINFOHandle = Selector.GetHandle ("BROADCAST_SET_ETHINFO");
		/// <summary>
		/// Resolving a name does not check that any class implements it. A misspelled string still
		/// yields a valid handle, and the error only shows up when a message is sent to an object
		/// that does not respond to it, which the Objective-C runtime reports as an unrecognized
		/// selector.
		/// </summary>
		static readonly IntPtr selDEPRECATED_ACK_IDENTINFOHandle = Selector.GetHandle ("DEPRECATED_ACK_IDENTINFO");
		static readonly IntPtr selDEPRECATED_GET_IDENTINFOHandle = Selector.GetHandle ("DEPRECATED_GET_IDENTINFO");
		static readonly IntPtr selDEPRECATED_SET_IDENTINFOHandle = Selector.GetHandle ("DEPRECATED_SET_IDENTINFO");
		/// <summary>
		/// The DEVICE_ACK_* handles, from here through the DEVICE_ACK_STATISTICS field, are
		/// resolved independently of each other. Adding, removing or reordering one does not change
		/// the value of any other, because each initializer depends only on its own literal.
		/// </summary>
		static readonly IntPtr selDEVICE_ACK_AMPLIMODETESTHandle = Selector.GetHandle ("DEVICE_ACK_AMPLIMODETEST");
		static readonly IntPtr selDEVICE_ACK_ANALOGVALTESTHandle = Selector.GetHandle ("DEVICE_ACK_ANALOGVALTEST");
		static readonly IntPtr selDEVICE_ACK_AUTOPOWERONTESTHandle = Selector.GetHandle ("DEVICE_ACK_AUTOPOWERONTEST");
		static readonly IntPtr selDEVICE_ACK_AVAILABLEGPIOHandle = Selector.GetHandle ("DEVICE_ACK_AVAILABLEGPIO");
		static readonly IntPtr selDEVICE_ACK_BOARDCURRSTATUSHandle = Selector.GetHandle ("DEVICE_ACK_BOARDCURRSTATUS");
		static readonly IntPtr selDEVICE_ACK_BOARDGAINHandle = Selector.GetHandle ("DEVICE_ACK_BOARDGAIN");
		static readonly IntPtr selDEVICE_ACK_DEBUGDATAHandle = Selector.GetHandle ("DEVICE_ACK_DEBUGDATA");
		static readonly IntPtr selDEVICE_ACK_DIAGNOSTICSRECHandle = Selector.GetHandle ("DEVICE_ACK_DIAGNOSTICSREC");
		static readonly IntPtr selDEVICE_ACK_DSPREADYHandle = Selector.GetHandle ("DEVICE_ACK_DSPREADY");
		static readonly IntPtr selDEVICE_ACK_GPIOPARAMSHandle = Selector.GetHandle ("DEVICE_ACK_GPIOPARAMS");
		static readonly IntPtr selDEVICE_ACK_GPIOTESTHandle = Selector.GetHandle ("DEVICE_ACK_GPIOTEST");
		static readonly IntPtr selDEVICE_ACK_LOGENTRYHandle = Selector.GetHandle ("DEVICE_ACK_LOGENTRY");
		static readonly IntPtr selDEVICE_ACK_PEAKEVALTESTHandle = Selector.GetHandle ("DEVICE_ACK_PEAKEVALTEST");
		static readonly IntPtr selDEVICE_ACK_POTENTIOMETERTESTHandle = Selector.GetHandle ("DEVICE_ACK_POTENTIOMETERTEST");
		static readonly IntPtr selDEVICE_ACK_REPORTTESTHandle = Selector.GetHandle ("DEVICE_ACK_REPORTTEST");
		static readonly IntPtr selDEVICE_ACK_STATISTICSHandle = Selector.GetHandle ("DEVICE_ACK_STATISTICS");
		/// <summary>
		/// The DEVICE_GET_* handles share their suffixes with DEVICE_ACK_* entries above, for
		/// example DEVICE_GET_BOARDGAIN and DEVICE_ACK_BOARDGAIN. They are still separate selectors
		/// with separate pointers, so code that checks for one will not match the other.
		/// </summary>
		static readonly IntPtr selDEVICE_GET_ANALOGVALTESTHandle = Selector.GetHandle ("DEVICE_GET_ANALOGVALTEST");
		static readonly IntPtr selDEVICE_GET_AVAILABLEGPIOHandle = Selector.GetHandle ("DEVICE_GET_AVAILABLEGPIO");
		static readonly IntPtr selDEVICE_GET_BOARDCURRSTATUSHandle = Selector.GetHandle ("DEVICE_GET_BOARDCURRSTATUS");
		static readonly IntPtr selDEVICE_GET_BOARDGAINHandle = Selector.GetHandle ("DEVICE_GET_BOARDGAIN");
		static readonly IntPtr selDEVICE_GET_DEBUGDATAHandle = Selector.GetHandle ("DEVICE_GET_DEBUGDATA");
		static readonly IntPtr selDEVICE_GET_DIAGNOSTICSRECHandle = Selector.GetHandle ("DEVICE_GET_DIAGNOSTICSREC");
		static readonly IntPtr selDEVICE_GET_DSPREADYHandle = Selector.GetHandle ("DEVICE_GET_DSPREADY");
		static readonly IntPtr selDEVICE_GET_GPIOPARAMSHandle = Selector.GetHandle ("DEVICE_GET_GPIOPARAMS");
		static readonly IntPtr selDEVICE_GET_LOGENTRYHandle = Selector.GetHandle ("DEVICE_GET_LOGENTRY");
		static readonly IntPtr selDEVICE_GET_REPORTTESTHandle = Selector.GetHandle ("DEVICE_GET_REPORTTEST");
		static readonly IntPtr selDEVICE_GET_STATISTICSHandle = Selector.GetHandle ("DEVICE_GET_STATISTICS");
		/// <summary>
		/// The DEVICE_SET_* handles run up to DEVICE_SET_SWLOG. Some suffixes here, such as
		/// AMPLIMODETEST, AUTOPOWERONTEST, PEAKEVALTEST and POTENTIOMETERTEST, pair with an ACK
		/// field but with no GET field in this list.
		/// </summary>
		static readonly IntPtr selDEVICE_SET_AMPLIMODETESTHandle = Selector.GetHandle ("DEVICE_SET_AMPLIMODETEST");
		static readonly IntPtr selDEVICE_SET_AUTOPOWERONTESTHandle = Selector.GetHandle ("DEVICE_SET_AUTOPOWERONTEST");
		static readonly IntPtr selDEVICE_SET_BOARDGAINHandle = Selector.GetHandle ("DEVICE_SET_BOARDGAIN");
		static readonly IntPtr selDEVICE_SET_CUSTOMDEFCONFHandle = Selector.GetHandle ("DEVICE_SET_CUSTOMDEFCONF");
		static readonly IntPtr selDEVICE_SET_DEBUGDATAHandle = Selector.GetHandle ("DEVICE_SET_DEBUGDATA");
		static readonly IntPtr selDEVICE_SET_FANSPEEDHandle = Selector.GetHandle ("DEVICE_SET_FANSPEED");
		static readonly IntPtr selDEVICE_SET_GPIOPARAMSHandle = Selector.GetHandle ("DEVICE_SET_GPIOPARAMS");
		static readonly IntPtr selDEVICE_SET_GPIOTESTHandle = Selector.GetHandle ("DEVICE_SET_GPIOTEST");
		static readonly IntPtr selDEVICE_SET_GPOFIXEDHandle = Selector.GetHandle ("DEVICE_SET_GPOFIXED");
		static readonly IntPtr selDEVICE_SET_PEAKEVALTESTHandle = Selector.GetHandle ("DEVICE_SET_PEAKEVALTEST");
		static readonly IntPtr selDEVICE_SET_POTENTIOMETERTESTHandle = Selector.GetHandle ("DEVICE_SET_POTENTIOMETERTEST");
		static readonly IntPtr selDEVICE_SET_RESETSTATISTICSHandle = Selector.GetHandle ("DEVICE_SET_RESETSTATISTICS");
		static readonly IntPtr selDEVICE_SET_STARTDIAGNOSTICSHandle = Selector.GetHandle ("DEVICE_SET_STARTDIAGNOSTICS");
		static readonly IntPtr selDEVICE_SET_SWLOGHandle = Selector.GetHandle ("DEVICE_SET_SWLOG");
		/// <summary>
		/// The fields are in ordinal (byte-wise) order of their strings. This one follows
		/// DEVICE_SET_SWLOG because, after the shared "DEVICE_S", 'E' sorts before 'T'. The order
		/// has no runtime effect, since static initializers run in textual order and none reads
		/// another. It only keeps the list easy to search.
		/// </summary>
		static readonly IntPtr selDEVICE_STARTTESTHandle = Selector.GetHandle ("DEVICE_STARTTEST");
		/// <summary>
		/// Eight DEVINFO suffixes have both an ACK and a GET selector (ADVBOARDINFO, AUDIODATA,
		/// BOARDINFO, FWINFO, IDNAME, INREFLVL, IOINFO, OUTREFLVL). Only four of them also have a
		/// SET selector further down: ADVBOARDINFO, AUDIODATA, BOARDINFO and IOINFO.
		/// </summary>
		static readonly IntPtr selDEVINFO_ACK_ADVBOARDINFOHandle = Selector.GetHandle ("DEVINFO_ACK_ADVBOARDINFO");
		static readonly IntPtr selDEVINFO_ACK_AUDIODATAHandle = Selector.GetHandle ("DEVINFO_ACK_AUDIODATA");
		static readonly IntPtr selDEVINFO_ACK_BOARDINFOHandle = Selector.GetHandle ("DEVINFO_ACK_BOARDINFO");
		static readonly IntPtr selDEVINFO_ACK_FWINFOHandle = Selector.GetHandle ("DEVINFO_ACK_FWINFO");
		static readonly IntPtr selDEVINFO_ACK_IDNAMEHandle = Selector.GetHandle ("DEVINFO_ACK_IDNAME");
		static readonly IntPtr selDEVINFO_ACK_INREFLVLHandle = Selector.GetHandle ("DEVINFO_ACK_INREFLVL");
		static readonly IntPtr selDEVINFO_ACK_IOINFOHandle = Selector.GetHandle ("DEVINFO_ACK_IOINFO");
		static readonly IntPtr selDEVINFO_ACK_OUTREFLVLHandle = Selector.GetHandle ("DEVINFO_ACK_OUTREFLVL");
		static readonly IntPtr selDEVINFO_GET_ADVBOARDINFOHandle = Selector.GetHandle ("DEVINFO_GET_ADVBOARDINFO");
		static readonly IntPtr selDEVINFO_GET_AUDIODATAHandle = Selector.GetHandle ("DEVINFO_GET_AUDIODATA");
		static readonly IntPtr selDEVINFO_GET_BOARDINFOHandle = Selector.GetHandle ("DEVINFO_GET_BOARDINFO");
		static readonly IntPtr selDEVINFO_GET_FWINFOHandle = Selector.GetHandle ("DEVINFO_GET_FWINFO");
		static readonly IntPtr selDEVINFO_GET_IDNAMEHandle = Selector.GetHandle ("DEVINFO_GET_IDNAME");
		static readonly IntPtr selDEVINFO_GET_INREFLVLHandle = Selector.GetHandle ("DEVINFO_GET_INREFLVL");
		static readonly IntPtr selDEVINFO_GET_IOINFOHandle = Selector.GetHandle ("DEVINFO_GET_IOINFO");
		static readonly IntPtr selDEVINFO_GET_OUTREFLVLHandle = Selector.GetHandle ("DEVINFO_GET_OUTREFLVL");
		static readonly IntPtr selDEVINFO_SET_ADVBOARDINFOHandle = Selector.GetHandle ("DEVINFO_SET_ADVBOARDINFO");
		static readonly IntPtr selDEVINFO_SET_AUDIODATAHandle = Selector.GetHandle ("DEVINFO_SET_AUDIODATA");
		static readonly IntPtr selDEVINFO_SET_BOARDINFOHandle = Selector.GetHandle ("DEVINFO_SET_BOARDINFO");
		static readonly IntPtr selDEVINFO_SET_IOINFOHandle = Selector.GetHandle ("DEVINFO_SET_IOINFO");
		/// <summary>
		/// DISPLAY_SEND_FREEZE is the only entry with the DISPLAY prefix.
		/// </summary>
		static readonly IntPtr selDISPLAY_SEND_FREEZEHandle = Selector.GetHandle ("DISPLAY_SEND_FREEZE");
		/// <summary>
		/// The three EXTSERVER suffixes (CHANGETAB, INMODDATA, OUTMODDATA) each appear once with
		/// ACK and once with GET, which gives six independent handles.
		/// </summary>
		static readonly IntPtr selEXTSERVER_ACK_CHANGETABHandle = Selector.GetHandle ("EXTSERVER_ACK_CHANGETAB");
		static readonly IntPtr selEXTSERVER_ACK_INMODDATAHandle = Selector.GetHandle ("EXTSERVER_ACK_INMODDATA");
		static readonly IntPtr selEXTSERVER_ACK_OUTMODDATAHandle = Selector.GetHandle ("EXTSERVER_ACK_OUTMODDATA");
		static readonly IntPtr selEXTSERVER_GET_CHANGETABHandle = Selector.GetHandle ("EXTSERVER_GET_CHANGETAB");
		static readonly IntPtr selEXTSERVER_GET_INMODDATAHandle = Selector.GetHandle ("EXTSERVER_GET_INMODDATA");
		static readonly IntPtr selEXTSERVER_GET_OUTMODDATAHandle = Selector.GetHandle ("EXTSERVER_GET_OUTMODDATA");
		/// <summary>
		/// The two GENERATE_* strings each contain more underscores than the usual
		/// prefix_verb_suffix form. Underscores have no meaning to the Objective-C runtime, and
		/// only colons change the number of arguments a selector takes.
		/// </summary>
		static readonly IntPtr selGENERATE_PININ_SETDATAHandle = Selector.GetHandle ("GENERATE_PININ_SETDATA");
		static readonly IntPtr selGENERATE_PINOUT_SETDATAHandle = Selector.GetHandle ("GENERATE_PINOUT_SETDATA");
		/// <summary>
		/// The GROUP entries have ACK and GET selectors for DATA and DEVLIST. The SET selectors are
		/// for DEVLIST, ENABLE, GAINDELAY, LABEL and PEQ.
		/// </summary>
		static readonly IntPtr selGROUP_ACK_DATAHandle = Selector.GetHandle ("GROUP_ACK_DATA");
		static readonly IntPtr selGROUP_ACK_DEVLISTHandle = Selector.GetHandle ("GROUP_ACK_DEVLIST");
		static readonly IntPtr selGROUP_GET_DATAHandle = Selector.GetHandle ("GROUP_GET_DATA");
		static readonly IntPtr selGROUP_GET_DEVLISTHandle = Selector.GetHandle ("GROUP_GET_DEVLIST");
		static readonly IntPtr selGROUP_SET_DEVLISTHandle = Selector.GetHandle ("GROUP_SET_DEVLIST");
		static readonly IntPtr selGROUP_SET_ENABLEHandle = Selector.GetHandle ("GROUP_SET_ENABLE");
		static readonly IntPtr selGROUP_SET_GAINDELAYHandle = Selector.GetHandle ("GROUP_SET_GAINDELAY");
		static readonly IntPtr selGROUP_SET_LABELHandle = Selector.GetHandle ("GROUP_SET_LABEL");
		static readonly IntPtr selGROUP_SET_PEQHandle = Selector.GetHandle ("GROUP_SET_PEQ");
		/// <summary>
		/// IDENT_ACK_NMPATH_DLY sorts before IDENT_ACK_SETANCPATH because 'N' is lower than 'S'.
		/// The trailing "_DLY" is simply part of the name and is matched as a whole string when the
		/// selector is resolved.
		/// </summary>
		static readonly IntPtr selIDENT_ACK_ANCPATHHandle = Selector.GetHandle ("IDENT_ACK_ANCPATH");
		static readonly IntPtr selIDENT_ACK_IRHandle = Selector.GetHandle ("IDENT_ACK_IR");
		static readonly IntPtr selIDENT_ACK_IRWARNINGHandle = Selector.GetHandle ("IDENT_ACK_IRWARNING");
		static readonly IntPtr selIDENT_ACK_NMPATH_DLYHandle = Selector.GetHandle ("IDENT_ACK_NMPATH_DLY");
		static readonly IntPtr selIDENT_ACK_SETANCPATHHandle = Selector.GetHandle ("IDENT_ACK_SETANCPATH");
		static readonly IntPtr selIDENT_GET_ANCPATHHandle = Selector.GetHandle ("IDENT_GET_ANCPATH");
		static readonly IntPtr selIDENT_GET_IRHandle = Selector.GetHandle ("IDENT_GET_IR");
		static readonly IntPtr selIDENT_GET_NMPATH_DLYHandle = Selector.GetHandle ("IDENT_GET_NMPATH_DLY");
		static readonly IntPtr selIDENT_SEND_AEQSTARTHandle = Selector.GetHandle ("IDENT_SEND_AEQSTART");
		static readonly IntPtr selIDENT_SEND_NMPATH_DLYHandle = Selector.GetHandle ("IDENT_SEND_NMPATH_DLY");
		static readonly IntPtr selIDENT_SEND_NMSTARTHandle = Selector.GetHandle ("IDENT_SEND_NMSTART");
		static readonly IntPtr selIDENT_SEND_PHASECHECKSTARTHandle = Selector.GetHandle ("IDENT_SEND_PHASECHECKSTART");
		static readonly IntPtr selIDENT_SET_ANCPATHHandle = Selector.GetHandle ("IDENT_SET_ANCPATH");
		/// <summary>
		/// The INMOD_ACK_* and INMOD_GET_* entries cover the same five suffixes: ANCWFILTER, CONF,
		/// DATA, MIXERXOMAP and NMRTCURVE.
		/// </summary>
		static readonly IntPtr selINMOD_ACK_ANCWFILTERHandle = Selector.GetHandle ("INMOD_ACK_ANCWFILTER");
		static readonly IntPtr selINMOD_ACK_CONFHandle = Selector.GetHandle ("INMOD_ACK_CONF");
		static readonly IntPtr selINMOD_ACK_DATAHandle = Selector.GetHandle ("INMOD_ACK_DATA");
		static readonly IntPtr selINMOD_ACK_MIXERXOMAPHandle = Selector.GetHandle ("INMOD_ACK_MIXERXOMAP");
		static readonly IntPtr selINMOD_ACK_NMRTCURVEHandle = Selector.GetHandle ("INMOD_ACK_NMRTCURVE");
		static readonly IntPtr selINMOD_GET_ANCWFILTERHandle = Selector.GetHandle ("INMOD_GET_ANCWFILTER");
		static readonly IntPtr selINMOD_GET_CONFHandle = Selector.GetHandle ("INMOD_GET_CONF");
		static readonly IntPtr selINMOD_GET_DATAHandle = Selector.GetHandle ("INMOD_GET_DATA");
		static readonly IntPtr selINMOD_GET_MIXERXOMAPHandle = Selector.GetHandle ("INMOD_GET_MIXERXOMAP");
		static readonly IntPtr selINMOD_GET_NMRTCURVEHandle = Selector.GetHandle ("INMOD_GET_NMRTCURVE");
		/// <summary>
		/// INMOD_SET_ANC and the next entry, INMOD_SET_ANCWFILTER, are unrelated selectors to the
		/// runtime. Lookup is by the full string, so a shared prefix gives no partial match, and
		/// the shorter string sorts first.
		/// </summary>
		static readonly IntPtr selINMOD_SET_ANCHandle = Selector.GetHandle ("INMOD_SET_ANC");
		static readonly IntPtr selINMOD_SET_ANCWFILTERHandle = Selector.GetHandle ("INMOD_SET_ANCWFILTER");
		/// <summary>
		/// The SET suffix here is CONFIG, while the matching GET and ACK entries above use CONF.
		/// Each string is kept exactly as written, because changing either spelling changes which
		/// selector is produced.
		/// </summary>
		static readonly IntPtr selINMOD_SET_CONFIGHandle = Selector.GetHandle ("INMOD_SET_CONFIG");
		static readonly IntPtr selINMOD_SET_ENABLEANDCONFIGHandle = Selector.GetHandle ("INMOD_SET_ENABLEANDCONFIG");
		static readonly IntPtr selINMOD_SET_EQHandle = Selector.GetHandle ("INMOD_SET_EQ");
		static readonly IntPtr selINMOD_SET_EQMULTIHandle = Selector.GetHandle ("INMOD_SET_EQMULTI");
		static readonly IntPtr selINMOD_SET_GAINDELAYHandle = Selector.GetHandle ("INMOD_SET_GAINDELAY");
		static readonly IntPtr selINMOD_SET_IIRFILTERHandle = Selector.GetHandle ("INMOD_SET_IIRFILTER");
		static readonly IntPtr selINMOD_SET_MIXERXOMAPHandle = Selector.GetHandle ("INMOD_SET_MIXERXOMAP");
		static readonly IntPtr selINMOD_SET_NMASKINGHandle = Selector.GetHandle ("INMOD_SET_NMASKING");
		static readonly IntPtr selINMOD_SET_RACEHandle = Selector.GetHandle ("INMOD_SET_RACE");
		static readonly IntPtr selINMOD_SET_SPATIALIZERHandle = Selector.GetHandle ("INMOD_SET_SPATIALIZER");
		static readonly IntPtr selINMOD_SET_UPMIXERHandle = Selector.GetHandle ("INMOD_SET_UPMIXER");
		static readonly IntPtr selINMOD_SET_VBASSHandle = Selector.GetHandle ("INMOD_SET_VBASS");
		/// <summary>
		/// IOMOD has ACK selectors for EQ, EQCUSTOM, FIRCUSTOM and FIRFILTER, and GET selectors for
		/// EQ, FIRCUSTOM and FIRFILTER.
		/// </summary>
		static readonly IntPtr selIOMOD_ACK_EQHandle = Selector.GetHandle ("IOMOD_ACK_EQ");
		static readonly IntPtr selIOMOD_ACK_EQCUSTOMHandle = Selector.GetHandle ("IOMOD_ACK_EQCUSTOM");
		static readonly IntPtr selIOMOD_ACK_FIRCUSTOMHandle = Selector.GetHandle ("IOMOD_ACK_FIRCUSTOM");
		static readonly IntPtr selIOMOD_ACK_FIRFILTERHandle = Selector.GetHandle ("IOMOD_ACK_FIRFILTER");
		static readonly IntPtr selIOMOD_GET_EQHandle = Selector.GetHandle ("IOMOD_GET_EQ");
		static readonly IntPtr selIOMOD_GET_FIRCUSTOMHandle = Selector.GetHandle ("IOMOD_GET_FIRCUSTOM");
		static readonly IntPtr selIOMOD_GET_FIRFILTERHandle = Selector.GetHandle ("IOMOD_GET_FIRFILTER");
		/// <summary>
		/// The IOMOD_SET_* entries, from BYPASSALL to FIRFILTER, follow the same ordinal order, so
		/// EQ, EQCUSTOM and EQMULTI appear shortest first.
		/// </summary>
		static readonly IntPtr selIOMOD_SET_BYPASSALLHandle = Selector.GetHandle ("IOMOD_SET_BYPASSALL");
		static readonly IntPtr selIOMOD_SET_EQHandle = Selector.GetHandle ("IOMOD_SET_EQ");
		static readonly IntPtr selIOMOD_SET_EQCUSTOMHandle = Selector.GetHandle ("IOMOD_SET_EQCUSTOM");
		static readonly IntPtr selIOMOD_SET_EQMULTIHandle = Selector.GetHandle ("IOMOD_SET_EQMULTI");
		static readonly IntPtr selIOMOD_SET_FIRCUSTOMHandle = Selector.GetHandle ("IOMOD_SET_FIRCUSTOM");
		static readonly IntPtr selIOMOD_SET_FIRFILTERHandle = Selector.GetHandle ("IOMOD_SET_FIRFILTER");
		/// <summary>
		/// The LICENCE prefix is written as it stands. Any spelling change here would have to be
		/// matched by the Objective-C side, or the resolved selector would name a message nothing
		/// responds to.
		/// </summary>
		static readonly IntPtr selLICENCE_ACK_ARRAYHandle = Selector.GetHandle ("LICENCE_ACK_ARRAY");
		static readonly IntPtr selLICENCE_GET_ARRAYHandle = Selector.GetHandle ("LICENCE_GET_ARRAY");
		static readonly IntPtr selLICENCE_SEND_ARRAYHandle = Selector.GetHandle ("LICENCE_SEND_ARRAY");
		/// <summary>
		/// LIVEMEM comes after LICENCE because 'V' sorts after 'C' at the third character.
		/// </summary>
		static readonly IntPtr selLIVEMEM_ACK_DATAHandle = Selector.GetHandle ("LIVEMEM_ACK_DATA");
		static readonly IntPtr selLIVEMEM_GET_DATAHandle = Selector.GetHandle ("LIVEMEM_GET_DATA");
		static readonly IntPtr selLIVEMEM_SEND_CLEARHandle = Selector.GetHandle ("LIVEMEM_SEND_CLEAR");
		static readonly IntPtr selLIVEMEM_SEND_COPYHandle = Selector.GetHandle ("LIVEMEM_SEND_COPY");
		static readonly IntPtr selLIVEMEM_SET_CURRENTHandle = Selector.GetHandle ("LIVEMEM_SET_CURRENT");
		static readonly IntPtr selLIVEMEM_SET_DATAHandle = Selector.GetHandle ("LIVEMEM_SET_DATA");
		/// <summary>
		/// The MISC ACK and GET entries do not always pair by suffix. MISC_GET_REALTIMEINFO has no
		/// ACK of the same name, while the ACK side has separate REALTIMEAMPLI, REALTIMECPU and
		/// REALTIMEVU selectors.
		/// </summary>
		static readonly IntPtr selMISC_ACK_ETHINFOHandle = Selector.GetHandle ("MISC_ACK_ETHINFO");
		static readonly IntPtr selMISC_ACK_LIVEMASTERGAINHandle = Selector.GetHandle ("MISC_ACK_LIVEMASTERGAIN");
		static readonly IntPtr selMISC_ACK_REALTIMEAMPLIHandle = Selector.GetHandle ("MISC_ACK_REALTIMEAMPLI");
		static readonly IntPtr selMISC_ACK_REALTIMECPUHandle = Selector.GetHandle ("MISC_ACK_REALTIMECPU");
		static readonly IntPtr selMISC_ACK_REALTIMEVUHandle = Selector.GetHandle ("MISC_ACK_REALTIMEVU");
		static readonly IntPtr selMISC_ACK_STREAMINGSTHandle = Selector.GetHandle ("MISC_ACK_STREAMINGST");
		static readonly IntPtr selMISC_GET_ETHINFOHandle = Selector.GetHandle ("MISC_GET_ETHINFO");
		static readonly IntPtr selMISC_GET_LIVEMASTERGAINHandle = Selector.GetHandle ("MISC_GET_LIVEMASTERGAIN");
		static readonly IntPtr selMISC_GET_REALTIMEINFOHandle = Selector.GetHandle ("MISC_GET_REALTIMEINFO");
		static readonly IntPtr selMISC_GET_STREAMINGSTHandle = Selector.GetHandle ("MISC_GET_STREAMINGST");
		/// <summary>
		/// MISC_QUEST_FACTORYRESET and MISC_SEND_FACTORYRESET, which appears further down, share a
		/// suffix but resolve to two distinct pointers.
		/// </summary>
		static readonly IntPtr selMISC_QUEST_FACTORYRESETHandle = Selector.GetHandle ("MISC_QUEST_FACTORYRESET");
		/// <summary>
		/// The MISC_RCVD_* group is also ordinal sorted. MISC_RCVD_ACKERR comes before
		/// MISC_RCVD_ACKERR_ASYNC because a string that is a prefix of another sorts first, and
		/// ACKERR_ASYNC comes before ACKOK because 'E' is lower than 'O'.
		/// </summary>
		static readonly IntPtr selMISC_RCVD_ACKBUSYHandle = Selector.GetHandle ("MISC_RCVD_ACKBUSY");
		static readonly IntPtr selMISC_RCVD_ACKDATAINVALIDHandle = Selector.GetHandle ("MISC_RCVD_ACKDATAINVALID");
		static readonly IntPtr selMISC_RCVD_ACKERRHandle = Selector.GetHandle ("MISC_RCVD_ACKERR");
		static readonly IntPtr selMISC_RCVD_ACKERR_ASYNCHandle = Selector.GetHandle ("MISC_RCVD_ACKERR_ASYNC");
		static readonly IntPtr selMISC_RCVD_ACKOKHandle = Selector.GetHandle ("MISC_RCVD_ACKOK");
		static readonly IntPtr selMISC_RCVD_ACKOVERLOADHandle = Selector.GetHandle ("MISC_RCVD_ACKOVERLOAD");
		static readonly IntPtr selMISC_RCVD_ACKTIMEOUTHandle = Selector.GetHandle ("MISC_RCVD_ACKTIMEOUT");
		static readonly IntPtr selMISC_RCVD_ACKWARNSTREAMHandle = Selector.GetHandle ("MISC_RCVD_ACKWARNSTREAM");
		/// <summary>
		/// The MISC_SEND_* run contains three names that begin with ACK (ACKERR, ACKOK and
		/// ACKSTOP). They are separate selectors from the MISC_RCVD_ACK* entries above, even where
		/// their endings match.
		/// </summary>
		static readonly IntPtr selMISC_SEND_ACKERRHandle = Selector.GetHandle ("MISC_SEND_ACKERR");
		static readonly IntPtr selMISC_SEND_ACKOKHandle = Selector.GetHandle ("MISC_SEND_ACKOK");
		static readonly IntPtr selMISC_SEND_ACKSTOPHandle = Selector.GetHandle ("MISC_SEND_ACKSTOP");
		static readonly IntPtr selMISC_SEND_BTRECORDFWHandle = Selector.GetHandle ("MISC_SEND_BTRECORDFW");
		static readonly IntPtr selMISC_SEND_CLEARPRESETSHandle = Selector.GetHandle ("MISC_SEND_CLEARPRESETS");
		static readonly IntPtr selMISC_SEND_CONNFLAGHandle = Selector.GetHandle ("MISC_SEND_CONNFLAG");
		static readonly IntPtr selMISC_SEND_CURRPAGEHandle = Selector.GetHandle ("MISC_SEND_CURRPAGE");
		static readonly IntPtr selMISC_SEND_FACTORYRESETHandle = Selector.GetHandle ("MISC_SEND_FACTORYRESET");
		static readonly IntPtr selMISC_SEND_FINALIZEHandle = Selector.GetHandle ("MISC_SEND_FINALIZE");
		static readonly IntPtr selMISC_SEND_INITSYNCHandle = Selector.GetHandle ("MISC_SEND_INITSYNC");
		static readonly IntPtr selMISC_SEND_POWERMANAGERHandle = Selector.GetHandle ("MISC_SEND_POWERMANAGER");
		static readonly IntPtr selMISC_SEND_RECORDFWHandle = Selector.GetHandle ("MISC_SEND_RECORDFW");
		static readonly IntPtr selMISC_SEND_STARTIDENTIFYHandle = Selector.GetHandle ("MISC_SEND_STARTIDENTIFY");
		static readonly IntPtr selMISC_SEND_STARTSTREAMINGHandle = Selector.GetHandle ("MISC_SEND_STARTSTREAMING");
		static readonly IntPtr selMISC_SEND_STOPIDENTIFYHandle = Selector.GetHandle ("MISC_SEND_STOPIDENTIFY");
		static readonly IntPtr selMISC_SEND_STOPSTREAMINGHandle = Selector.GetHandle ("MISC_SEND_STOPSTREAMING");
		/// <summary>
		/// The MISC_SET_* entries close the MISC prefix. MISC_SET_LIVEMASTERGAIN pairs with the
		/// MISC_GET_ and MISC_ACK_LIVEMASTERGAIN handles above.
		/// </summary>
		static readonly IntPtr selMISC_SET_ASYNCMSGHandle = Selector.GetHandle ("MISC_SET_ASYNCMSG");
		static readonly IntPtr selMISC_SET_BOARDIDHandle = Selector.GetHandle ("MISC_SET_BOARDID");
		static readonly IntPtr selMISC_SET_FWMODEHandle = Selector.GetHandle ("MISC_SET_FWMODE");
		static readonly IntPtr selMISC_SET_LIVEMASTERGAINHandle = Selector.GetHandle ("MISC_SET_LIVEMASTERGAIN");
		/// <summary>
		/// NOSMBRD and NOSMPC are names used as they stand. NOSMBRD_STRST sorts after the three
		/// NOSMBRD_STRADVST_* entries ('S' &gt; 'A'), and the NOSMPC entry comes after all of them
		/// ('P' &gt; 'B').
		/// </summary>
		static readonly IntPtr selNOSMBRD_STRADVST_AMPHandle = Selector.GetHandle ("NOSMBRD_STRADVST_AMP");
		static readonly IntPtr selNOSMBRD_STRADVST_CPUHandle = Selector.GetHandle ("NOSMBRD_STRADVST_CPU");
		static readonly IntPtr selNOSMBRD_STRADVST_IOHandle = Selector.GetHandle ("NOSMBRD_STRADVST_IO");
		static readonly IntPtr selNOSMBRD_STRSTHandle = Selector.GetHandle ("NOSMBRD_STRST");
		static readonly IntPtr selNOSMPC_GETADVSTREAMSTHandle = Selector.GetHandle ("NOSMPC_GETADVSTREAMST");
		/// <summary>
		/// The OUTMOD ACK and GET entries cover the same four suffixes: CONF, DATA, PERCEPTBLK and
		/// SPKBLOCK.
		/// </summary>
		static readonly IntPtr selOUTMOD_ACK_CONFHandle = Selector.GetHandle ("OUTMOD_ACK_CONF");
		static readonly IntPtr selOUTMOD_ACK_DATAHandle = Selector.GetHandle ("OUTMOD_ACK_DATA");
		static readonly IntPtr selOUTMOD_ACK_PERCEPTBLKHandle = Selector.GetHandle ("OUTMOD_ACK_PERCEPTBLK");
		static readonly IntPtr selOUTMOD_ACK_SPKBLOCKHandle = Selector.GetHandle ("OUTMOD_ACK_SPKBLOCK");
		static readonly IntPtr selOUTMOD_GET_CONFHandle = Selector.GetHandle ("OUTMOD_GET_CONF");
		static readonly IntPtr selOUTMOD_GET_DATAHandle = Selector.GetHandle ("OUTMOD_GET_DATA");
		static readonly IntPtr selOUTMOD_GET_PERCEPTBLKHandle = Selector.GetHandle ("OUTMOD_GET_PERCEPTBLK");
		static readonly IntPtr selOUTMOD_GET_SPKBLOCKHandle = Selector.GetHandle ("OUTMOD_GET_SPKBLOCK");
		/// <summary>
		/// As with INMOD, the SET form uses CONFIG where the GET and ACK forms use CONF. LIMITER,
		/// LIMITERBYPASS and LIMITERMULTI are three separate selectors, listed shortest first by
		/// the ordinal sort.
		/// </summary>
		static readonly IntPtr selOUTMOD_SET_COMPRESSORHandle = Selector.GetHandle ("OUTMOD_SET_COMPRESSOR");
		static readonly IntPtr selOUTMOD_SET_CONFIGHandle = Selector.GetHandle ("OUTMOD_SET_CONFIG");
		static readonly IntPtr selOUTMOD_SET_ENABLEHandle = Selector.GetHandle ("OUTMOD_SET_ENABLE");
		static readonly IntPtr selOUTMOD_SET_EQDYNAMICHandle = Selector.GetHandle ("OUTMOD_SET_EQDYNAMIC");
		static readonly IntPtr selOUTMOD_SET_GAINDELAYHandle = Selector.GetHandle ("OUTMOD_SET_GAINDELAY");
		static readonly IntPtr selOUTMOD_SET_LIMITERHandle = Selector.GetHandle ("OUTMOD_SET_LIMITER");
		static readonly IntPtr selOUTMOD_SET_LIMITERBYPASSHandle = Selector.GetHandle ("OUTMOD_SET_LIMITERBYPASS");
		static readonly IntPtr selOUTMOD_SET_LIMITERMULTIHandle = Selector.GetHandle ("OUTMOD_SET_LIMITERMULTI");
		static readonly IntPtr selOUTMOD_SET_PERCEPTBLKHandle = Selector.GetHandle ("OUTMOD_SET_PERCEPTBLK");
		static readonly IntPtr selOUTMOD_SET_PHASEINVHandle = Selector.GetHandle ("OUTMOD_SET_PHASEINV");
		static readonly IntPtr selOUTMOD_SET_SPKBLOCKHandle = Selector.GetHandle ("OUTMOD_SET_SPKBLOCK");
		static readonly IntPtr selOUTMOD_SET_XOVERHandle = Selector.GetHandle ("OUTMOD_SET_XOVER");
		/// <summary>
		/// PININ sorts before PINOUT because 'I' is lower than 'O'. Both prefixes have SET
		/// selectors for CODECDATA, DATA, LABEL and MUTE.
		/// </summary>
		static readonly IntPtr selPININ_ACK_DATAHandle = Selector.GetHandle ("PININ_ACK_DATA");
		static readonly IntPtr selPININ_GET_DATAHandle = Selector.GetHandle ("PININ_GET_DATA");
		static readonly IntPtr selPININ_SET_CODECDATAHandle = Selector.GetHandle ("PININ_SET_CODECDATA");
		static readonly IntPtr selPININ_SET_DATAHandle = Selector.GetHandle ("PININ_SET_DATA");
		static readonly IntPtr selPININ_SET_LABELHandle = Selector.GetHandle ("PININ_SET_LABEL");
		static readonly IntPtr selPININ_SET_MUTEHandle = Selector.GetHandle ("PININ_SET_MUTE");
		/// <summary>
		/// PINOUT also has AMPLICONFIG in its ACK, GET and SET forms, plus a SET-only LIMITERHW
		/// selector.
		/// </summary>
		static readonly IntPtr selPINOUT_ACK_AMPLICONFIGHandle = Selector.GetHandle ("PINOUT_ACK_AMPLICONFIG");
		static readonly IntPtr selPINOUT_ACK_DATAHandle = Selector.GetHandle ("PINOUT_ACK_DATA");
		static readonly IntPtr selPINOUT_GET_AMPLICONFIGHandle = Selector.GetHandle ("PINOUT_GET_AMPLICONFIG");
		static readonly IntPtr selPINOUT_GET_DATAHandle = Selector.GetHandle ("PINOUT_GET_DATA");
		static readonly IntPtr selPINOUT_SET_AMPLICONFIGHandle = Selector.GetHandle ("PINOUT_SET_AMPLICONFIG");
		static readonly IntPtr selPINOUT_SET_CODECDATAHandle = Selector.GetHandle ("PINOUT_SET_CODECDATA");
		static readonly IntPtr selPINOUT_SET_DATAHandle = Selector.GetHandle ("PINOUT_SET_DATA");
		static readonly IntPtr selPINOUT_SET_LABELHandle = Selector.GetHandle ("PINOUT_SET_LABEL");
		static readonly IntPtr selPINOUT_SET_LIMITERHWHandle = Selector.GetHandle ("PINOUT_SET_LIMITERHW");
		static readonly IntPtr selPINOUT_SET_MUTEHandle = Selector.GetHandle ("PINOUT_SET_MUTE");
		/// <summary>
		/// The PRESETHW_* entries sort before the PRESET_* entries because 'H' (0x48) is lower than
		/// '_' (0x5F) in ordinal comparison. Any new PRESET name must go after this block to keep
		/// the order.
		/// </summary>
		static readonly IntPtr selPRESETHW_ACK_BLOCKINFOHandle = Selector.GetHandle ("PRESETHW_ACK_BLOCKINFO");
		static readonly IntPtr selPRESETHW_ACK_CURRSELHandle = Selector.GetHandle ("PRESETHW_ACK_CURRSEL");
		static readonly IntPtr selPRESETHW_GET_BLOCKINFOHandle = Selector.GetHandle ("PRESETHW_GET_BLOCKINFO");
		static readonly IntPtr selPRESETHW_GET_CURRSELHandle = Selector.GetHandle ("PRESETHW_GET_CURRSEL");
		static readonly IntPtr selPRESETHW_SAVE_CURRDATAHandle = Selector.GetHandle ("PRESETHW_SAVE_CURRDATA");
		static readonly IntPtr selPRESETHW_SET_CURRSELHandle = Selector.GetHandle ("PRESETHW_SET_CURRSEL");
		/// <summary>
		/// The PRESET entries use SEND for CLEAR, COPY, LOAD, SAVE and SWAP, and GET/SET/ACK for
		/// DATA. PRESET_ACK_COMPWARNING is the only entry with that suffix.
		/// </summary>
		static readonly IntPtr selPRESET_ACK_COMPWARNINGHandle = Selector.GetHandle ("PRESET_ACK_COMPWARNING");
		static readonly IntPtr selPRESET_ACK_DATAHandle = Selector.GetHandle ("PRESET_ACK_DATA");
		static readonly IntPtr selPRESET_GET_DATAHandle = Selector.GetHandle ("PRESET_GET_DATA");
		static readonly IntPtr selPRESET_SEND_CLEARHandle = Selector.GetHandle ("PRESET_SEND_CLEAR");
		static readonly IntPtr selPRESET_SEND_COPYHandle = Selector.GetHandle ("PRESET_SEND_COPY");
		static readonly IntPtr selPRESET_SEND_LOADHandle = Selector.GetHandle ("PRESET_SEND_LOAD");
		static readonly IntPtr selPRESET_SEND_SAVEHandle = Selector.GetHandle ("PRESET_SEND_SAVE");
		static readonly IntPtr selPRESET_SEND_SWAPHandle = Selector.GetHandle ("PRESET_SEND_SWAP");
		static readonly IntPtr selPRESET_SET_DATAHandle = Selector.GetHandle ("PRESET_SET_DATA");
		/// <summary>
		/// SECONDARY sorts before SECURITY because 'O' is lower than 'U' at the fourth character.
		/// The SECONDARY selector strings end in ACK and SET rather than having them in the middle.
		/// </summary>
		static readonly IntPtr selSECONDARY_MSG_ACKHandle = Selector.GetHandle ("SECONDARY_MSG_ACK");
		static readonly IntPtr selSECONDARY_MSG_SETHandle = Selector.GetHandle ("SECONDARY_MSG_SET");
		/// <summary>
		/// The SECURITY block has five suffixes (BLUETOOTH, LCDPASSWORD, LOCKBLOCK, LOCKFUNCT,
		/// PASSWORD), and each appears once with ACK, GET and SEND, which gives fifteen handles.
		/// </summary>
		static readonly IntPtr selSECURITY_ACK_BLUETOOTHHandle = Selector.GetHandle ("SECURITY_ACK_BLUETOOTH");
		static readonly IntPtr selSECURITY_ACK_LCDPASSWORDHandle = Selector.GetHandle ("SECURITY_ACK_LCDPASSWORD");
		static readonly IntPtr selSECURITY_ACK_LOCKBLOCKHandle = Selector.GetHandle ("SECURITY_ACK_LOCKBLOCK");
		static readonly IntPtr selSECURITY_ACK_LOCKFUNCTHandle = Selector.GetHandle ("SECURITY_ACK_LOCKFUNCT");
		static readonly IntPtr selSECURITY_ACK_PASSWORDHandle = Selector.GetHandle ("SECURITY_ACK_PASSWORD");
		static readonly IntPtr selSECURITY_GET_BLUETOOTHHandle = Selector.GetHandle ("SECURITY_GET_BLUETOOTH");
		static readonly IntPtr selSECURITY_GET_LCDPASSWORDHandle = Selector.GetHandle ("SECURITY_GET_LCDPASSWORD");
		static readonly IntPtr selSECURITY_GET_LOCKBLOCKHandle = Selector.GetHandle ("SECURITY_GET_LOCKBLOCK");
		static readonly IntPtr selSECURITY_GET_LOCKFUNCTHandle = Selector.GetHandle ("SECURITY_GET_LOCKFUNCT");
		static readonly IntPtr selSECURITY_GET_PASSWORDHandle = Selector.GetHandle ("SECURITY_GET_PASSWORD");
		static readonly IntPtr selSECURITY_SEND_BLUETOOTHHandle = Selector.GetHandle ("SECURITY_SEND_BLUETOOTH");
		static readonly IntPtr selSECURITY_SEND_LCDPASSWORDHandle = Selector.GetHandle ("SECURITY_SEND_LCDPASSWORD");
		static readonly IntPtr selSECURITY_SEND_LOCKBLOCKHandle = Selector.GetHandle ("SECURITY_SEND_LOCKBLOCK");
		static readonly IntPtr selSECURITY_SEND_LOCKFUNCTHandle = Selector.GetHandle ("SECURITY_SEND_LOCKFUNCT");
		static readonly IntPtr selSECURITY_SEND_PASSWORDHandle = Selector.GetHandle ("SECURITY_SEND_PASSWORD");
		/// <summary>
		/// The SOURCE entries pair ACK and GET for PARAMS and SELSOURCE. There are two SET
		/// selectors, LIVEPARAMS and PARAMS, which are distinct strings.
		/// </summary>
		static readonly IntPtr selSOURCE_ACK_PARAMSHandle = Selector.GetHandle ("SOURCE_ACK_PARAMS");
		static readonly IntPtr selSOURCE_ACK_SELSOURCEHandle = Selector.GetHandle ("SOURCE_ACK_SELSOURCE");
		static readonly IntPtr selSOURCE_GET_PARAMSHandle = Selector.GetHandle ("SOURCE_GET_PARAMS");
		static readonly IntPtr selSOURCE_GET_SELSOURCEHandle = Selector.GetHandle ("SOURCE_GET_SELSOURCE");
		static readonly IntPtr selSOURCE_SET_LIVEPARAMSHandle = Selector.GetHandle ("SOURCE_SET_LIVEPARAMS");
		static readonly IntPtr selSOURCE_SET_PARAMSHandle = Selector.GetHandle ("SOURCE_SET_PARAMS");
		/// <summary>
		/// The three VUMETER_RCVD_* suffixes (AMP, CPU, IO) match the last parts of the
		/// NOSMBRD_STRADVST_* names above. They are still independent selectors.
		/// </summary>
		static readonly IntPtr selVUMETER_RCVD_AMPHandle = Selector.GetHandle ("VUMETER_RCVD_AMP");
		static readonly IntPtr selVUMETER_RCVD_CPUHandle = Selector.GetHandle ("VUMETER_RCVD_CPU");
		static readonly IntPtr selVUMETER_RCVD_IOHandle = Selector.GetHandle ("VUMETER_RCVD_IO");
		static readonly IntPtr selZONE_ACK_CREATEHandle = Selector.GetHandle ("ZONE_ACK_CREATE");
		static readonly IntPtr selZONE_ACK_IDLISTHandle = Selector.GetHandle ("ZONE_ACK_IDLIST");
		static readonly IntPtr selZONE_ACK_PARAMSHandle = Selector.GetHandle ("ZONE_ACK_PARAMS");
		static readonly IntPtr selZONE_GET_IDLISTHandle = Selector.GetHandle ("ZONE_GET_IDLIST");
		static readonly IntPtr selZONE_GET_PARAMSHandle = Selector.GetHandle ("ZONE_GET_PARAMS");
		static readonly IntPtr selZONE_SEND_REMOVEALLHandle = Selector.GetHandle ("ZONE_SEND_REMOVEALL");
		static readonly IntPtr selZONE_SET_PARAMSHandle = Selector.GetHandle ("ZONE_SET_PARAMS");
		/// <summary>
		/// The attribute applies only to the next declaration, class_ptr, and not to the selector
		/// fields above it. Its Optimizable flag marks that field as binding code the platform
		/// build tooling may optimize. Class.GetHandle resolves the Objective-C class by name, so
		/// the string must equal the name DevOpcode is registered under in the Objective-C runtime.
		/// </summary>
		[global::ObjCRuntime.BindingImplAttribute (global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		static readonly IntPtr class_ptr = Class.GetHandle ("DevOpcode");
	}
}
