/*
 * Exposes a fixed table of Int32 values to shared Xamarin.Forms code on macOS, taking each one
 * from the static members of Mac_CoreCommon.LenSend. The assembly-level Dependency attribute
 * registers this class with the DependencyService, so shared code can resolve ILenSend and get
 * these values without referencing the Mac library. Each property is a read-only getter that
 * returns the static member of the same name. The only exceptions are the last three, whose Mac
 * names drop the underscore after NOS. The class holds no fields, so every instance answers
 * identically, and each read goes back to the Mac library at that moment.
 */
using System;
using Xamarin.Forms;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.LenSend))]

namespace XF_CoreCommon.MacOS
{
	/// <summary>
	/// Implementing ILenSend is what lets DependencyService.Get&lt;ILenSend&gt;() hand back this
	/// type. Any member added to the interface must also be added here with the same name and type,
	/// or this class stops compiling.
	/// </summary>
	public class LenSend : ILenSend
	{
		/// <summary>
		/// Empty public parameterless constructor. The DependencyService creates the registered
		/// implementation through a parameterless constructor, so this one must stay public, and it
		/// has nothing to set up because the class keeps no state.
		/// </summary>
		public LenSend ()
		{
		}

		/// <summary>
		/// Start of the PININ group. Like every property below, it has only a getter, so a value
		/// can only be changed inside Mac_CoreCommon.LenSend. Nothing is cached, and the Int32 is
		/// returned unchanged, with no range check, conversion or default.
		/// </summary>
		public Int32 PININ_SET_DATA {
			get {
				return Mac_CoreCommon.LenSend.PININ_SET_DATA;
			}
		}

		public Int32 PININ_GET_DATA {
			get {
				return Mac_CoreCommon.LenSend.PININ_GET_DATA;
			}
		}

		/// <summary>
		/// Returns the Mac value unchanged. If Mac_CoreCommon.LenSend held 0 or a negative number
		/// here, callers would receive exactly that, since this layer neither checks nor
		/// substitutes values.
		/// </summary>
		public Int32 PININ_SET_CODECDATA {
			get {
				return Mac_CoreCommon.LenSend.PININ_SET_CODECDATA;
			}
		}

		public Int32 PININ_SET_LABEL {
			get {
				return Mac_CoreCommon.LenSend.PININ_SET_LABEL;
			}
		}

		public Int32 PININ_SET_MUTE {
			get {
				return Mac_CoreCommon.LenSend.PININ_SET_MUTE;
			}
		}

		/// <summary>
		/// Start of the INMOD entries. The property name must match both the interface member and
		/// the Mac member; a typo on the Mac side fails at compile time, not at run time.
		/// </summary>
		public Int32 INMOD_SET_CONFIG {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_CONFIG;
			}
		}

		public Int32 INMOD_SET_ENABLEANDCONFIG {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_ENABLEANDCONFIG;
			}
		}

		/// <summary>
		/// An IOMOD entry placed among the INMOD ones. Declaration order has no effect on the
		/// interface mapping or on the values, so entries can be regrouped freely.
		/// </summary>
		public Int32 IOMOD_SET_GAINDELAY {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_SET_GAINDELAY;
			}
		}

		public Int32 INMOD_SET_EQ {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_EQ;
			}
		}

		public Int32 IOMOD_SET_EQMULTI_TAPS {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_SET_EQMULTI_TAPS;
			}
		}

		public Int32 IOMOD_SET_EQMULTI_HEADER {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_SET_EQMULTI_HEADER;
			}
		}

		/// <summary>
		/// Getter counterpart in the INMOD group. Like the setters, it simply forwards the Mac
		/// value, so the SET and GET names pair up only by convention, not by any link in this
		/// code.
		/// </summary>
		public Int32 INMOD_GET_DATA {
			get {
				return Mac_CoreCommon.LenSend.INMOD_GET_DATA;
			}
		}

		public Int32 INMOD_GET_CONF {
			get {
				return Mac_CoreCommon.LenSend.INMOD_GET_CONF;
			}
		}

		public Int32 INMOD_SET_NMASKING {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_NMASKING;
			}
		}

		public Int32 INMOD_SET_VBASS {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_VBASS;
			}
		}

		public Int32 INMOD_GET_NMRTCURVE {
			get {
				return Mac_CoreCommon.LenSend.INMOD_GET_NMRTCURVE;
			}
		}

		public Int32 INMOD_SET_IIRFILTER {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_IIRFILTER;
			}
		}

		public Int32 INMOD_SET_ANC {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_ANC;
			}
		}

		/// <summary>
		/// Same pattern as the rest: one static read, no local state. Adding a new INMOD entry
		/// means adding it to ILenSend, to Mac_CoreCommon.LenSend and here, all under one name.
		/// </summary>
		public Int32 INMOD_SET_ANCWFILTER {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_ANCWFILTER;
			}
		}

		public Int32 INMOD_GET_ANCWFILTER {
			get {
				return Mac_CoreCommon.LenSend.INMOD_GET_ANCWFILTER;
			}
		}

		public Int32 INMOD_SET_SPATIALIZER {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_SPATIALIZER;
			}
		}

		public Int32 INMOD_SET_RACE {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_RACE;
			}
		}

		public Int32 INMOD_SET_UPMIXER {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_UPMIXER;
			}
		}

		/// <summary>
		/// IOMOD entries resume here after the INMOD block. Members sharing a prefix are not
		/// required to sit together.
		/// </summary>
		public Int32 IOMOD_SET_BYPASSALL {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_SET_BYPASSALL;
			}
		}

		public Int32 IOMOD_SET_FIRFILTER {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_SET_FIRFILTER;
			}
		}

		public Int32 IOMOD_GET_FIRCUSTOM {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_GET_FIRCUSTOM;
			}
		}

		public Int32 IOMOD_GET_FIRFILTER {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_GET_FIRFILTER;
			}
		}

		public Int32 IOMOD_SET_EQ {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_SET_EQ;
			}
		}

		public Int32 IOMOD_GET_EQ {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_GET_EQ;
			}
		}

		/// <summary>
		/// Start of the OUTMOD group, forwarded one-to-one from Mac_CoreCommon.LenSend like the
		/// input groups.
		/// </summary>
		public Int32 OUTMOD_SET_CONFIG {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_CONFIG;
			}
		}

		public Int32 OUTMOD_SET_ENABLE {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_ENABLE;
			}
		}

		public Int32 OUTMOD_SET_XOVER {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_XOVER;
			}
		}

		public Int32 OUTMOD_SET_LIMITER {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_LIMITER;
			}
		}

		public Int32 OUTMOD_SET_LIMITERMULTI {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_LIMITERMULTI;
			}
		}

		public Int32 OUTMOD_SET_COMPRESSOR {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_COMPRESSOR;
			}
		}

		public Int32 OUTMOD_SET_EQDYNAMIC {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_EQDYNAMIC;
			}
		}

		public Int32 OUTMOD_SET_PHASEINV {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_PHASEINV;
			}
		}

		/// <summary>
		/// Getters in this group return the Mac value as read when called, so two reads give the
		/// same result unless the Mac side changes in between.
		/// </summary>
		public Int32 OUTMOD_GET_DATA {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_GET_DATA;
			}
		}

		public Int32 OUTMOD_GET_CONF {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_GET_CONF;
			}
		}

		public Int32 OUTMOD_SET_SPKBLOCK {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_SPKBLOCK;
			}
		}

		public Int32 OUTMOD_GET_SPKBLOCK {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_GET_SPKBLOCK;
			}
		}

		/// <summary>
		/// Start of the PINOUT group. It mirrors the PININ block above by name, but each value is
		/// read independently from its own Mac member.
		/// </summary>
		public Int32 PINOUT_SET_DATA {
			get {
				return Mac_CoreCommon.LenSend.PINOUT_SET_DATA;
			}
		}

		public Int32 PINOUT_GET_DATA {
			get {
				return Mac_CoreCommon.LenSend.PINOUT_GET_DATA;
			}
		}

		public Int32 PINOUT_SET_CODECDATA {
			get {
				return Mac_CoreCommon.LenSend.PINOUT_SET_CODECDATA;
			}
		}

		public Int32 PINOUT_SET_LIMITERHW {
			get {
				return Mac_CoreCommon.LenSend.PINOUT_SET_LIMITERHW;
			}
		}

		public Int32 PINOUT_SET_AMPLICONFIG {
			get {
				return Mac_CoreCommon.LenSend.PINOUT_SET_AMPLICONFIG;
			}
		}

		public Int32 PINOUT_GET_AMPLICONFIG {
			get {
				return Mac_CoreCommon.LenSend.PINOUT_GET_AMPLICONFIG;
			}
		}

		public Int32 PINOUT_SET_MUTE {
			get {
				return Mac_CoreCommon.LenSend.PINOUT_SET_MUTE;
			}
		}

		/// <summary>
		/// SOURCE entries. Nothing here ties these values to the ZONE or GROUP entries below; any
		/// relation between them exists only on the Mac side or in callers.
		/// </summary>
		public Int32 SOURCE_SET_PARAMS {
			get {
				return Mac_CoreCommon.LenSend.SOURCE_SET_PARAMS;
			}
		}

		public Int32 SOURCE_GET_PARAMS {
			get {
				return Mac_CoreCommon.LenSend.SOURCE_GET_PARAMS;
			}
		}

		public Int32 SOURCE_GET_SELSOURCE {
			get {
				return Mac_CoreCommon.LenSend.SOURCE_GET_SELSOURCE;
			}
		}

		public Int32 SOURCE_SET_LIVEPARAMS {
			get {
				return Mac_CoreCommon.LenSend.SOURCE_SET_LIVEPARAMS;
			}
		}

		/// <summary>
		/// ZONE entries, forwarded unchanged.
		/// </summary>
		public Int32 ZONE_SET_PARAMS {
			get {
				return Mac_CoreCommon.LenSend.ZONE_SET_PARAMS;
			}
		}

		public Int32 ZONE_GET_PARAMS {
			get {
				return Mac_CoreCommon.LenSend.ZONE_GET_PARAMS;
			}
		}

		public Int32 ZONE_GET_IDLIST {
			get {
				return Mac_CoreCommon.LenSend.ZONE_GET_IDLIST;
			}
		}

		public Int32 ZONE_SEND_REMOVEALL {
			get {
				return Mac_CoreCommon.LenSend.ZONE_SEND_REMOVEALL;
			}
		}

		public Int32 AMPLI_GET_AVAILABLE {
			get {
				return Mac_CoreCommon.LenSend.AMPLI_GET_AVAILABLE;
			}
		}

		/// <summary>
		/// GROUP entries, each returning the static Mac member of the identical name.
		/// </summary>
		public Int32 GROUP_SET_DEVLIST {
			get {
				return Mac_CoreCommon.LenSend.GROUP_SET_DEVLIST;
			}
		}

		public Int32 GROUP_GET_DEVLIST {
			get {
				return Mac_CoreCommon.LenSend.GROUP_GET_DEVLIST;
			}
		}

		public Int32 GROUP_SET_ENABLE {
			get {
				return Mac_CoreCommon.LenSend.GROUP_SET_ENABLE;
			}
		}

		public Int32 GROUP_SET_GAINDELAY {
			get {
				return Mac_CoreCommon.LenSend.GROUP_SET_GAINDELAY;
			}
		}

		public Int32 GROUP_SET_PEQ {
			get {
				return Mac_CoreCommon.LenSend.GROUP_SET_PEQ;
			}
		}

		public Int32 GROUP_SET_LABEL {
			get {
				return Mac_CoreCommon.LenSend.GROUP_SET_LABEL;
			}
		}

		public Int32 GROUP_GET_DATA {
			get {
				return Mac_CoreCommon.LenSend.GROUP_GET_DATA;
			}
		}

		/// <summary>
		/// PRESET entries, followed by the PRESETHW ones. Both prefixes are kept distinct in the
		/// Mac class, so renaming either set here means renaming it in the interface and in the Mac
		/// source too.
		/// </summary>
		public Int32 PRESET_SEND_LOAD {
			get {
				return Mac_CoreCommon.LenSend.PRESET_SEND_LOAD;
			}
		}

		public Int32 PRESET_SEND_SAVE {
			get {
				return Mac_CoreCommon.LenSend.PRESET_SEND_SAVE;
			}
		}

		public Int32 PRESET_GET_DATA {
			get {
				return Mac_CoreCommon.LenSend.PRESET_GET_DATA;
			}
		}

		public Int32 PRESET_SET_DATA {
			get {
				return Mac_CoreCommon.LenSend.PRESET_SET_DATA;
			}
		}

		public Int32 PRESET_SEND_CLEAR {
			get {
				return Mac_CoreCommon.LenSend.PRESET_SEND_CLEAR;
			}
		}

		public Int32 PRESET_SEND_SWAP {
			get {
				return Mac_CoreCommon.LenSend.PRESET_SEND_SWAP;
			}
		}

		public Int32 PRESET_SEND_COPY {
			get {
				return Mac_CoreCommon.LenSend.PRESET_SEND_COPY;
			}
		}

		public Int32 PRESETHW_SET_CURRSEL {
			get {
				return Mac_CoreCommon.LenSend.PRESETHW_SET_CURRSEL;
			}
		}

		public Int32 PRESETHW_GET_CURRSEL {
			get {
				return Mac_CoreCommon.LenSend.PRESETHW_GET_CURRSEL;
			}
		}

		public Int32 PRESETHW_SAVE_CURRDATA {
			get {
				return Mac_CoreCommon.LenSend.PRESETHW_SAVE_CURRDATA;
			}
		}

		public Int32 PRESETHW_GET_BLOCKINFO {
			get {
				return Mac_CoreCommon.LenSend.PRESETHW_GET_BLOCKINFO;
			}
		}

		/// <summary>
		/// LIVEMEM entries, forwarded the same way as the others.
		/// </summary>
		public Int32 LIVEMEM_SEND_COPY {
			get {
				return Mac_CoreCommon.LenSend.LIVEMEM_SEND_COPY;
			}
		}

		public Int32 LIVEMEM_SET_DATA {
			get {
				return Mac_CoreCommon.LenSend.LIVEMEM_SET_DATA;
			}
		}

		public Int32 LIVEMEM_GET_DATA {
			get {
				return Mac_CoreCommon.LenSend.LIVEMEM_GET_DATA;
			}
		}

		public Int32 LIVEMEM_SEND_CLEAR {
			get {
				return Mac_CoreCommon.LenSend.LIVEMEM_SEND_CLEAR;
			}
		}

		/// <summary>
		/// SECURITY entries. Only the Int32 held in the Mac class passes through here; no other
		/// data is read or stored by this getter.
		/// </summary>
		public Int32 SECURITY_SEND_PASSWORD {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_SEND_PASSWORD;
			}
		}

		public Int32 SECURITY_GET_PASSWORD {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_GET_PASSWORD;
			}
		}

		public Int32 SECURITY_SEND_LCDPASSWORD {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_SEND_LCDPASSWORD;
			}
		}

		public Int32 SECURITY_GET_LCDPASSWORD {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_GET_LCDPASSWORD;
			}
		}

		public Int32 SECURITY_SEND_LOCKBLOCK {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_SEND_LOCKBLOCK;
			}
		}

		public Int32 SECURITY_GET_LOCKBLOCK {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_GET_LOCKBLOCK;
			}
		}

		public Int32 SECURITY_SEND_LOCKFUNCT {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_SEND_LOCKFUNCT;
			}
		}

		public Int32 SECURITY_GET_LOCKFUNCT {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_GET_LOCKFUNCT;
			}
		}

		public Int32 SECURITY_SEND_BLUETOOTH {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_SEND_BLUETOOTH;
			}
		}

		public Int32 SECURITY_GET_BLUETOOTH {
			get {
				return Mac_CoreCommon.LenSend.SECURITY_GET_BLUETOOTH;
			}
		}

		/// <summary>
		/// GENERATE entries, read straight from the Mac static members like the rest.
		/// </summary>
		public Int32 GENERATE_PININ_SETDATA {
			get {
				return Mac_CoreCommon.LenSend.GENERATE_PININ_SETDATA;
			}
		}

		public Int32 GENERATE_PINOUT_SETDATA {
			get {
				return Mac_CoreCommon.LenSend.GENERATE_PINOUT_SETDATA;
			}
		}

		/// <summary>
		/// EXTSERVER entries, forwarded without change.
		/// </summary>
		public Int32 EXTSERVER_GET_CHANGETAB {
			get {
				return Mac_CoreCommon.LenSend.EXTSERVER_GET_CHANGETAB;
			}
		}

		public Int32 EXTSERVER_GET_INMODDATA {
			get {
				return Mac_CoreCommon.LenSend.EXTSERVER_GET_INMODDATA;
			}
		}

		public Int32 EXTSERVER_GET_OUTMODDATA {
			get {
				return Mac_CoreCommon.LenSend.EXTSERVER_GET_OUTMODDATA;
			}
		}

		/// <summary>
		/// IDENT entries. A few more of them appear further down, interleaved with other prefixes.
		/// </summary>
		public Int32 IDENT_SEND_AEQSTART {
			get {
				return Mac_CoreCommon.LenSend.IDENT_SEND_AEQSTART;
			}
		}

		public Int32 IDENT_GET_IR {
			get {
				return Mac_CoreCommon.LenSend.IDENT_GET_IR;
			}
		}

		public Int32 IDENT_SEND_NMSTART {
			get {
				return Mac_CoreCommon.LenSend.IDENT_SEND_NMSTART;
			}
		}

		public Int32 IDENT_SEND_NMPATH_DLY {
			get {
				return Mac_CoreCommon.LenSend.IDENT_SEND_NMPATH_DLY;
			}
		}

		public Int32 IDENT_GET_NMPATH_DLY {
			get {
				return Mac_CoreCommon.LenSend.IDENT_GET_NMPATH_DLY;
			}
		}

		/// <summary>
		/// The DEPRECATED entries are still exposed like every other property, so removing one
		/// breaks any caller that still reads it through this class or the interface.
		/// </summary>
		public Int32 DEPRECATED_SET_IDENTINFO {
			get {
				return Mac_CoreCommon.LenSend.DEPRECATED_SET_IDENTINFO;
			}
		}

		public Int32 DEPRECATED_GET_IDENTINFO {
			get {
				return Mac_CoreCommon.LenSend.DEPRECATED_GET_IDENTINFO;
			}
		}

		public Int32 IDENT_SET_ANCPATH {
			get {
				return Mac_CoreCommon.LenSend.IDENT_SET_ANCPATH;
			}
		}

		/// <summary>
		/// Forwards the Mac member of the same name verbatim, including its suffix, so any code
		/// that looks it up must use the full name.
		/// </summary>
		public Int32 IDENT_ACK_SETANCPATH_MIN {
			get {
				return Mac_CoreCommon.LenSend.IDENT_ACK_SETANCPATH_MIN;
			}
		}

		public Int32 IDENT_GET_ANCPATH {
			get {
				return Mac_CoreCommon.LenSend.IDENT_GET_ANCPATH;
			}
		}

		public Int32 IDENT_SEND_PHASECHECKSTART {
			get {
				return Mac_CoreCommon.LenSend.IDENT_SEND_PHASECHECKSTART;
			}
		}

		/// <summary>
		/// LICENCE entries, read straight from the Mac class.
		/// </summary>
		public Int32 LICENCE_SEND_ARRAY {
			get {
				return Mac_CoreCommon.LenSend.LICENCE_SEND_ARRAY;
			}
		}

		public Int32 LICENCE_GET_ARRAY {
			get {
				return Mac_CoreCommon.LenSend.LICENCE_GET_ARRAY;
			}
		}

		/// <summary>
		/// Start of the DEVINFO entries. Some of them also appear lower down, among the DEVICE
		/// entries.
		/// </summary>
		public Int32 DEVINFO_GET_FWINFO {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_GET_FWINFO;
			}
		}

		public Int32 DEVINFO_SET_BOARDINFO {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_SET_BOARDINFO;
			}
		}

		public Int32 DEVINFO_GET_BOARDINFO {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_GET_BOARDINFO;
			}
		}

		public Int32 DEVINFO_GET_IDNAME {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_GET_IDNAME;
			}
		}

		public Int32 DEVINFO_SET_IOINFO {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_SET_IOINFO;
			}
		}

		public Int32 DEVINFO_GET_IOINFO {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_GET_IOINFO;
			}
		}

		public Int32 DEVINFO_SET_IOINFO_HL {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_SET_IOINFO_HL;
			}
		}

		public Int32 DEVINFO_GET_IOINFO_HL {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_GET_IOINFO_HL;
			}
		}

		public Int32 DEVINFO_SET_ADVBOARDINFO {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_SET_ADVBOARDINFO;
			}
		}

		public Int32 DEVINFO_GET_ADVBOARDINFO {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_GET_ADVBOARDINFO;
			}
		}

		public Int32 DEVINFO_SET_AUDIODATA {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_SET_AUDIODATA;
			}
		}

		public Int32 DEVINFO_GET_AUDIODATA {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_GET_AUDIODATA;
			}
		}

		/// <summary>
		/// DEVICE entries, each a single static read from the Mac class.
		/// </summary>
		public Int32 DEVICE_GET_LOGENTRY {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_LOGENTRY;
			}
		}

		public Int32 DEVICE_SET_BOARDGAIN {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_BOARDGAIN;
			}
		}

		public Int32 DEVICE_GET_BOARDGAIN {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_BOARDGAIN;
			}
		}

		public Int32 DEVICE_GET_DSPREADY {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_DSPREADY;
			}
		}

		/// <summary>
		/// Another DEVINFO entry, placed inside the DEVICE block; placement here has no effect on
		/// how it is resolved.
		/// </summary>
		public Int32 DEVINFO_GET_INREFLVL {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_GET_INREFLVL;
			}
		}

		public Int32 DEVINFO_GET_OUTREFLVL {
			get {
				return Mac_CoreCommon.LenSend.DEVINFO_GET_OUTREFLVL;
			}
		}

		public Int32 DEVICE_GET_BOARDCURRSTATUS {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_BOARDCURRSTATUS;
			}
		}

		public Int32 DEVICE_SET_FANSPEED {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_FANSPEED;
			}
		}

		public Int32 DEVICE_SET_CUSTOMDEFCONF {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_CUSTOMDEFCONF;
			}
		}

		public Int32 DEVICE_STARTTEST {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_STARTTEST;
			}
		}

		public Int32 DEVICE_GET_REPORTTEST {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_REPORTTEST;
			}
		}

		public Int32 DEVICE_SET_GPIOPARAMS {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_GPIOPARAMS;
			}
		}

		public Int32 DEVICE_GET_GPIOPARAMS {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_GPIOPARAMS;
			}
		}

		public Int32 DEVICE_GET_AVAILABLEGPIO {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_AVAILABLEGPIO;
			}
		}

		public Int32 DEVICE_SET_GPIOTEST {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_GPIOTEST;
			}
		}

		public Int32 DEVICE_SET_AMPLIMODETEST {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_AMPLIMODETEST;
			}
		}

		public Int32 DEVICE_SET_AUTOPOWERONTEST {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_AUTOPOWERONTEST;
			}
		}

		public Int32 DEVICE_SET_POTENTIOMETERTEST {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_POTENTIOMETERTEST;
			}
		}

		public Int32 DEVICE_SET_SWLOG {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_SWLOG;
			}
		}

		public Int32 DEVICE_SET_STARTDIAGNOSTICS {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_STARTDIAGNOSTICS;
			}
		}

		public Int32 DEVICE_GET_DIAGNOSTICSREC {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_DIAGNOSTICSREC;
			}
		}

		public Int32 DEVICE_SET_PEAKEVALTEST {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_PEAKEVALTEST;
			}
		}

		public Int32 DEVICE_SET_GPOFIXED {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_GPOFIXED;
			}
		}

		public Int32 DEVICE_GET_STATISTICS {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_STATISTICS;
			}
		}

		/// <summary>
		/// MISC entries, forwarded unchanged.
		/// </summary>
		public Int32 MISC_SET_ASYNCMSG {
			get {
				return Mac_CoreCommon.LenSend.MISC_SET_ASYNCMSG;
			}
		}

		public Int32 MISC_GET_ETHINFO {
			get {
				return Mac_CoreCommon.LenSend.MISC_GET_ETHINFO;
			}
		}

		public Int32 MISC_SEND_FINALIZE {
			get {
				return Mac_CoreCommon.LenSend.MISC_SEND_FINALIZE;
			}
		}

		public Int32 MISC_SET_BOARDID {
			get {
				return Mac_CoreCommon.LenSend.MISC_SET_BOARDID;
			}
		}

		public Int32 MISC_SEND_FACTORYRESET {
			get {
				return Mac_CoreCommon.LenSend.MISC_SEND_FACTORYRESET;
			}
		}

		public Int32 MISC_QUEST_FACTORYRESET {
			get {
				return Mac_CoreCommon.LenSend.MISC_QUEST_FACTORYRESET;
			}
		}

		public Int32 MISC_SEND_STARTIDENTIFY {
			get {
				return Mac_CoreCommon.LenSend.MISC_SEND_STARTIDENTIFY;
			}
		}

		public Int32 MISC_SET_FWMODE {
			get {
				return Mac_CoreCommon.LenSend.MISC_SET_FWMODE;
			}
		}

		public Int32 MISC_SEND_INITSYNC {
			get {
				return Mac_CoreCommon.LenSend.MISC_SEND_INITSYNC;
			}
		}

		public Int32 MISC_SET_LIVEMASTERGAIN {
			get {
				return Mac_CoreCommon.LenSend.MISC_SET_LIVEMASTERGAIN;
			}
		}

		public Int32 MISC_GET_LIVEMASTERGAIN {
			get {
				return Mac_CoreCommon.LenSend.MISC_GET_LIVEMASTERGAIN;
			}
		}

		public Int32 MISC_SEND_POWERMANAGER {
			get {
				return Mac_CoreCommon.LenSend.MISC_SEND_POWERMANAGER;
			}
		}

		public Int32 MISC_SEND_CLEARPRESETS {
			get {
				return Mac_CoreCommon.LenSend.MISC_SEND_CLEARPRESETS;
			}
		}

		public Int32 MISC_SEND_CONNFLAG {
			get {
				return Mac_CoreCommon.LenSend.MISC_SEND_CONNFLAG;
			}
		}

		/// <summary>
		/// A single DISPLAY entry and a single BROADCAST entry, each following the same one-line
		/// forwarding.
		/// </summary>
		public Int32 DISPLAY_SEND_FREEZE {
			get {
				return Mac_CoreCommon.LenSend.DISPLAY_SEND_FREEZE;
			}
		}

		public Int32 BROADCAST_SET_ETHINFO {
			get {
				return Mac_CoreCommon.LenSend.BROADCAST_SET_ETHINFO;
			}
		}

		/// <summary>
		/// INMOD, IOMOD and OUTMOD names appear again here, after the main blocks. Each has its own
		/// name, so none of them duplicates an earlier property.
		/// </summary>
		public Int32 INMOD_SET_MIXERXOMAP {
			get {
				return Mac_CoreCommon.LenSend.INMOD_SET_MIXERXOMAP;
			}
		}

		public Int32 INMOD_GET_MIXERXOMAP {
			get {
				return Mac_CoreCommon.LenSend.INMOD_GET_MIXERXOMAP;
			}
		}

		public Int32 IOMOD_GET_FIRCUSTOM_HL {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_GET_FIRCUSTOM_HL;
			}
		}

		public Int32 IOMOD_SET_FIRCUSTOM_HL {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_SET_FIRCUSTOM_HL;
			}
		}

		public Int32 IOMOD_SET_EQCUSTOM {
			get {
				return Mac_CoreCommon.LenSend.IOMOD_SET_EQCUSTOM;
			}
		}

		public Int32 OUTMOD_SET_LIMITERBYPASS {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_LIMITERBYPASS;
			}
		}

		public Int32 OUTMOD_SET_PERCEPTBLK {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_SET_PERCEPTBLK;
			}
		}

		public Int32 OUTMOD_GET_PERCEPTBLK {
			get {
				return Mac_CoreCommon.LenSend.OUTMOD_GET_PERCEPTBLK;
			}
		}

		/// <summary>
		/// IDENT and DEVICE entries resume. Nothing beyond the name ties them to their earlier
		/// groups.
		/// </summary>
		public Int32 IDENT_GET_IR_HL {
			get {
				return Mac_CoreCommon.LenSend.IDENT_GET_IR_HL;
			}
		}

		public Int32 DEVICE_SET_RESETSTATISTICS {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_RESETSTATISTICS;
			}
		}

		public Int32 DEVICE_SET_DEBUGDATA {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_SET_DEBUGDATA;
			}
		}

		public Int32 DEVICE_GET_DEBUGDATA {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_DEBUGDATA;
			}
		}

		public Int32 DEVICE_GET_ANALOGVALTEST {
			get {
				return Mac_CoreCommon.LenSend.DEVICE_GET_ANALOGVALTEST;
			}
		}

		/// <summary>
		/// The first of three properties whose names differ from their source. The interface side
		/// is NOS_LMPC_..., while the Mac member is NOSLMPC_... without the underscore, so a rename
		/// on either side must keep this mapping by hand.
		/// </summary>
		public Int32 NOS_LMPC_GETADVSTREAMST {
			get {
				return Mac_CoreCommon.LenSend.NOSLMPC_GETADVSTREAMST;
			}
		}

		public Int32 NOS_LMPC_GETADVSTREAM_OLD {
			get {
				return Mac_CoreCommon.LenSend.NOSLMPC_GETADVSTREAM_OLD;
			}
		}

		/// <summary>
		/// Same name mapping as the two above: the Mac member has no underscore after NOS, while
		/// this property keeps it.
		/// </summary>
		public Int32 NOS_LMPC_KEEPALIVESTREAM {
			get {
				return Mac_CoreCommon.LenSend.NOSLMPC_KEEPALIVESTREAM;
			}
		}
	}
}
