/*
 * Exposes the opcodes as read-only int properties, grouped by a prefix and a verb: SET, GET and
 * ACK, plus SEND, RCVD and QUEST. Most GET members have an ACK of the same name, while many SET
 * and SEND members have no reply code of their own. The values come from the implementing class,
 * and the interface keeps no rule that they are distinct, so code that dispatches on a received
 * code has to compare it against the exact member.
 */
namespace XF_CoreCommon
{
	public interface IDevOpcode
	{
		/// <summary>
		/// The SECONDARY_MSG pair has a SET and an ACK but no GET.
		/// </summary>
		int SECONDARY_MSG_SET { get; }
		int SECONDARY_MSG_ACK { get; }
		/// <summary>
		/// PININ has SET, GET and ACK for data, and SET-only codes for codec data, label and mute.
		/// </summary>
		int PININ_SET_DATA { get; }
		int PININ_GET_DATA { get; }
		int PININ_ACK_DATA { get; }
		int PININ_SET_CODECDATA { get; }
		int PININ_SET_LABEL { get; }
		int PININ_SET_MUTE { get; }
		/// <summary>
		/// INMOD mixes SET-only codes with GET/ACK pairs; only MIXERXOMAP and ANCWFILTER have a
		/// full SET, GET and ACK triple.
		/// </summary>
		int INMOD_SET_CONFIG { get; }
		int INMOD_SET_ENABLEANDCONFIG { get; }
		int INMOD_SET_MIXERXOMAP { get; }
		int INMOD_GET_MIXERXOMAP { get; }
		int INMOD_ACK_MIXERXOMAP { get; }
		int INMOD_SET_GAINDELAY { get; }
		int INMOD_SET_EQ { get; }
		int INMOD_SET_EQMULTI { get; }
		int INMOD_GET_DATA { get; }
		int INMOD_ACK_DATA { get; }
		int INMOD_GET_CONF { get; }
		int INMOD_ACK_CONF { get; }
		int INMOD_SET_NMASKING { get; }
		int INMOD_SET_VBASS { get; }
		int INMOD_GET_NMRTCURVE { get; }
		int INMOD_ACK_NMRTCURVE { get; }
		int INMOD_SET_IIRFILTER { get; }
		int INMOD_SET_ANC { get; }
		int INMOD_SET_ANCWFILTER { get; }
		int INMOD_GET_ANCWFILTER { get; }
		int INMOD_ACK_ANCWFILTER { get; }
		int INMOD_SET_SPATIALIZER { get; }
		int INMOD_SET_RACE { get; }
		int INMOD_SET_UPMIXER { get; }
		/// <summary>
		/// FIRFILTER, FIRCUSTOM and EQ each have SET, GET and ACK; EQCUSTOM has a SET and an ACK
		/// but no GET, and EQMULTI and BYPASSALL are SET-only.
		/// </summary>
		int IOMOD_SET_BYPASSALL { get; }
		int IOMOD_SET_FIRFILTER { get; }
		int IOMOD_SET_FIRCUSTOM { get; }
		int IOMOD_GET_FIRCUSTOM { get; }
		int IOMOD_ACK_FIRCUSTOM { get; }
		int IOMOD_GET_FIRFILTER { get; }
		int IOMOD_ACK_FIRFILTER { get; }
		int IOMOD_SET_EQ { get; }
		int IOMOD_SET_EQMULTI { get; }
		int IOMOD_SET_EQCUSTOM { get; }
		int IOMOD_GET_EQ { get; }
		int IOMOD_ACK_EQ { get; }
		int IOMOD_ACK_EQCUSTOM { get; }
		/// <summary>
		/// In OUTMOD, SPKBLOCK and PERCEPTBLK have full triples, DATA and CONF are GET/ACK only,
		/// and the rest are SET-only.
		/// </summary>
		int OUTMOD_SET_CONFIG { get; }
		int OUTMOD_SET_ENABLE { get; }
		int OUTMOD_SET_XOVER { get; }
		int OUTMOD_SET_GAINDELAY { get; }
		int OUTMOD_SET_LIMITER { get; }
		int OUTMOD_SET_LIMITERMULTI { get; }
		int OUTMOD_SET_LIMITERBYPASS { get; }
		int OUTMOD_SET_COMPRESSOR { get; }
		int OUTMOD_SET_EQDYNAMIC { get; }
		int OUTMOD_SET_PHASEINV { get; }
		int OUTMOD_GET_DATA { get; }
		int OUTMOD_ACK_DATA { get; }
		int OUTMOD_GET_CONF { get; }
		int OUTMOD_ACK_CONF { get; }
		int OUTMOD_SET_SPKBLOCK { get; }
		int OUTMOD_GET_SPKBLOCK { get; }
		int OUTMOD_ACK_SPKBLOCK { get; }
		int OUTMOD_SET_PERCEPTBLK { get; }
		int OUTMOD_GET_PERCEPTBLK { get; }
		int OUTMOD_ACK_PERCEPTBLK { get; }
		/// <summary>
		/// PINOUT follows PININ and adds LIMITERHW as SET-only and AMPLICONFIG as a full triple.
		/// </summary>
		int PINOUT_SET_DATA { get; }
		int PINOUT_GET_DATA { get; }
		int PINOUT_ACK_DATA { get; }
		int PINOUT_SET_CODECDATA { get; }
		int PINOUT_SET_LABEL { get; }
		int PINOUT_SET_LIMITERHW { get; }
		int PINOUT_SET_AMPLICONFIG { get; }
		int PINOUT_GET_AMPLICONFIG { get; }
		int PINOUT_ACK_AMPLICONFIG { get; }
		int PINOUT_SET_MUTE { get; }
		/// <summary>
		/// PARAMS is a full triple, SELSOURCE has GET and ACK but no SET, and LIVEPARAMS is
		/// SET-only.
		/// </summary>
		int SOURCE_SET_PARAMS { get; }
		int SOURCE_GET_PARAMS { get; }
		int SOURCE_ACK_PARAMS { get; }
		int SOURCE_GET_SELSOURCE { get; }
		int SOURCE_ACK_SELSOURCE { get; }
		int SOURCE_SET_LIVEPARAMS { get; }
		/// <summary>
		/// ZONE has ACK_CREATE with no CREATE request of its own, PARAMS with SET, GET and ACK,
		/// IDLIST with GET and ACK, and REMOVEALL under the SEND verb.
		/// </summary>
		int ZONE_SET_PARAMS { get; }
		int ZONE_ACK_CREATE { get; }
		int ZONE_GET_PARAMS { get; }
		int ZONE_ACK_PARAMS { get; }
		int ZONE_GET_IDLIST { get; }
		int ZONE_ACK_IDLIST { get; }
		int ZONE_SEND_REMOVEALL { get; }
		int AMPLI_GET_AVAILABLE { get; }
		int AMPLI_ACK_AVAILABLE { get; }
		/// <summary>
		/// GROUP has a DEVLIST triple, DATA as GET/ACK, and SET-only ENABLE, GAINDELAY, PEQ and
		/// LABEL.
		/// </summary>
		int GROUP_SET_DEVLIST { get; }
		int GROUP_GET_DEVLIST { get; }
		int GROUP_ACK_DEVLIST { get; }
		int GROUP_SET_ENABLE { get; }
		int GROUP_SET_GAINDELAY { get; }
		int GROUP_SET_PEQ { get; }
		int GROUP_SET_LABEL { get; }
		int GROUP_GET_DATA { get; }
		int GROUP_ACK_DATA { get; }
		/// <summary>
		/// PRESET uses SEND for load, save, clear, swap and copy, next to SET, GET and ACK for
		/// DATA, and ACK_COMPWARNING has no request code.
		/// </summary>
		int PRESET_SEND_LOAD { get; }
		int PRESET_SEND_SAVE { get; }
		int PRESET_GET_DATA { get; }
		int PRESET_ACK_DATA { get; }
		int PRESET_SET_DATA { get; }
		int PRESET_SEND_CLEAR { get; }
		int PRESET_SEND_SWAP { get; }
		int PRESET_SEND_COPY { get; }
		int PRESET_ACK_COMPWARNING { get; }
		/// <summary>
		/// PRESETHW has a CURRSEL triple, SAVE_CURRDATA on its own, and BLOCKINFO as GET/ACK.
		/// </summary>
		int PRESETHW_SET_CURRSEL { get; }
		int PRESETHW_GET_CURRSEL { get; }
		int PRESETHW_ACK_CURRSEL { get; }
		int PRESETHW_SAVE_CURRDATA { get; }
		int PRESETHW_GET_BLOCKINFO { get; }
		int PRESETHW_ACK_BLOCKINFO { get; }
		/// <summary>
		/// Only DATA has a reply code here; SET_CURRENT, SEND_COPY and SEND_CLEAR have none.
		/// </summary>
		int LIVEMEM_SET_CURRENT { get; }
		int LIVEMEM_SEND_COPY { get; }
		int LIVEMEM_SET_DATA { get; }
		int LIVEMEM_GET_DATA { get; }
		int LIVEMEM_ACK_DATA { get; }
		int LIVEMEM_SEND_CLEAR { get; }
		/// <summary>
		/// PASSWORD, LCDPASSWORD and BLUETOOTH have SEND, GET and ACK; LOCKBLOCK and LOCKFUNCT have
		/// SEND and GET but no ACK.
		/// </summary>
		int SECURITY_SEND_PASSWORD { get; }
		int SECURITY_GET_PASSWORD { get; }
		int SECURITY_ACK_PASSWORD { get; }
		int SECURITY_SEND_LCDPASSWORD { get; }
		int SECURITY_GET_LCDPASSWORD { get; }
		int SECURITY_ACK_LCDPASSWORD { get; }
		int SECURITY_SEND_LOCKBLOCK { get; }
		int SECURITY_GET_LOCKBLOCK { get; }
		int SECURITY_SEND_LOCKFUNCT { get; }
		int SECURITY_GET_LOCKFUNCT { get; }
		int SECURITY_SEND_BLUETOOTH { get; }
		int SECURITY_GET_BLUETOOTH { get; }
		int SECURITY_ACK_BLUETOOTH { get; }
		/// <summary>
		/// The GENERATE codes are separate properties from PININ_SET_DATA and PINOUT_SET_DATA and
		/// need not share their values.
		/// </summary>
		int GENERATE_PININ_SETDATA { get; }
		int GENERATE_PINOUT_SETDATA { get; }
		/// <summary>
		/// EXTSERVER declares only GET/ACK pairs, none with a SET.
		/// </summary>
		int EXTSERVER_GET_CHANGETAB { get; }
		int EXTSERVER_ACK_CHANGETAB { get; }
		int EXTSERVER_GET_INMODDATA { get; }
		int EXTSERVER_ACK_INMODDATA { get; }
		int EXTSERVER_GET_OUTMODDATA { get; }
		int EXTSERVER_ACK_OUTMODDATA { get; }
		/// <summary>
		/// AEQSTART, NMSTART and PHASECHECKSTART have no reply code; IR has a GET, an ACK and a
		/// separate IRWARNING ACK; NMPATH_DLY has SEND, GET and ACK.
		/// </summary>
		int IDENT_SEND_AEQSTART { get; }
		int IDENT_GET_IR { get; }
		int IDENT_ACK_IR { get; }
		int IDENT_ACK_IRWARNING { get; }
		int IDENT_SEND_NMSTART { get; }
		int IDENT_SEND_NMPATH_DLY { get; }
		int IDENT_GET_NMPATH_DLY { get; }
		int IDENT_ACK_NMPATH_DLY { get; }
		/// <summary>
		/// The DEPRECATED triple is still declared, so every implementing class must still supply
		/// values for it.
		/// </summary>
		int DEPRECATED_SET_IDENTINFO { get; }
		int DEPRECATED_GET_IDENTINFO { get; }
		int DEPRECATED_ACK_IDENTINFO { get; }
		/// <summary>
		/// ANCPATH has two ACK members, ACK_ANCPATH and ACK_SETANCPATH, next to SET and GET;
		/// declaration order in an interface carries no meaning.
		/// </summary>
		int IDENT_ACK_ANCPATH { get; }
		int IDENT_SET_ANCPATH { get; }
		int IDENT_ACK_SETANCPATH { get; }
		int IDENT_GET_ANCPATH { get; }
		int IDENT_SEND_PHASECHECKSTART { get; }
		int LICENCE_SEND_ARRAY { get; }
		int LICENCE_GET_ARRAY { get; }
		int LICENCE_ACK_ARRAY { get; }
		/// <summary>
		/// FWINFO and IDNAME are GET/ACK only, so no code to set them is declared; BOARDINFO,
		/// IOINFO, ADVBOARDINFO and AUDIODATA are full triples.
		/// </summary>
		int DEVINFO_GET_FWINFO { get; }
		int DEVINFO_ACK_FWINFO { get; }
		int DEVINFO_SET_BOARDINFO { get; }
		int DEVINFO_GET_BOARDINFO { get; }
		int DEVINFO_ACK_BOARDINFO { get; }
		int DEVINFO_GET_IDNAME { get; }
		int DEVINFO_ACK_IDNAME { get; }
		int DEVINFO_SET_IOINFO { get; }
		int DEVINFO_GET_IOINFO { get; }
		int DEVINFO_ACK_IOINFO { get; }
		int DEVINFO_SET_ADVBOARDINFO { get; }
		int DEVINFO_GET_ADVBOARDINFO { get; }
		int DEVINFO_ACK_ADVBOARDINFO { get; }
		int DEVINFO_SET_AUDIODATA { get; }
		int DEVINFO_GET_AUDIODATA { get; }
		int DEVINFO_ACK_AUDIODATA { get; }
		/// <summary>
		/// The test codes pair a SET with an ACK and no GET, except REPORTTEST and ANALOGVALTEST,
		/// which use GET and ACK.
		/// </summary>
		int DEVICE_GET_LOGENTRY { get; }
		int DEVICE_ACK_LOGENTRY { get; }
		int DEVICE_SET_BOARDGAIN { get; }
		int DEVICE_GET_BOARDGAIN { get; }
		int DEVICE_ACK_BOARDGAIN { get; }
		int DEVICE_GET_DSPREADY { get; }
		int DEVICE_ACK_DSPREADY { get; }
		int DEVICE_GET_BOARDCURRSTATUS { get; }
		int DEVICE_ACK_BOARDCURRSTATUS { get; }
		/// <summary>
		/// The two GET members come before their ACK members; the order sets no values.
		/// </summary>
		int DEVINFO_GET_INREFLVL { get; }
		int DEVINFO_GET_OUTREFLVL { get; }
		int DEVINFO_ACK_INREFLVL { get; }
		int DEVINFO_ACK_OUTREFLVL { get; }
		int DEVICE_SET_FANSPEED { get; }
		int DEVICE_SET_GPIOPARAMS { get; }
		int DEVICE_GET_GPIOPARAMS { get; }
		int DEVICE_ACK_GPIOPARAMS { get; }
		int DEVICE_SET_CUSTOMDEFCONF { get; }
		int DEVICE_STARTTEST { get; }
		int DEVICE_GET_REPORTTEST { get; }
		int DEVICE_ACK_REPORTTEST { get; }
		int DEVICE_GET_AVAILABLEGPIO { get; }
		int DEVICE_ACK_AVAILABLEGPIO { get; }
		int DEVICE_SET_GPIOTEST { get; }
		int DEVICE_ACK_GPIOTEST { get; }
		int DEVICE_SET_AMPLIMODETEST { get; }
		int DEVICE_ACK_AMPLIMODETEST { get; }
		int DEVICE_SET_AUTOPOWERONTEST { get; }
		int DEVICE_ACK_AUTOPOWERONTEST { get; }
		int DEVICE_SET_POTENTIOMETERTEST { get; }
		int DEVICE_ACK_POTENTIOMETERTEST { get; }
		int DEVICE_SET_SWLOG { get; }
		int DEVICE_SET_STARTDIAGNOSTICS { get; }
		int DEVICE_GET_DIAGNOSTICSREC { get; }
		int DEVICE_ACK_DIAGNOSTICSREC { get; }
		int DEVICE_SET_PEAKEVALTEST { get; }
		int DEVICE_ACK_PEAKEVALTEST { get; }
		int DEVICE_SET_GPOFIXED { get; }
		/// <summary>
		/// Statistics have a GET and an ACK, plus SET_RESETSTATISTICS with no reply code.
		/// </summary>
		int DEVICE_GET_STATISTICS { get; }
		int DEVICE_SET_RESETSTATISTICS { get; }
		int DEVICE_ACK_STATISTICS { get; }
		int DEVICE_SET_DEBUGDATA { get; }
		int DEVICE_GET_DEBUGDATA { get; }
		int DEVICE_ACK_DEBUGDATA { get; }
		int DEVICE_GET_ANALOGVALTEST { get; }
		int DEVICE_ACK_ANALOGVALTEST { get; }
		/// <summary>
		/// The SEND and RCVD ack codes are separate properties, so a check written against one does
		/// not cover the other.
		/// </summary>
		int MISC_SEND_ACKOK { get; }
		int MISC_SEND_ACKERR { get; }
		int MISC_SEND_ACKSTOP { get; }
		/// <summary>
		/// BUSY, WARNSTREAM, TIMEOUT, OVERLOAD, DATAINVALID and ERR_ASYNC exist only on the RCVD
		/// side.
		/// </summary>
		int MISC_RCVD_ACKOK { get; }
		int MISC_RCVD_ACKERR { get; }
		int MISC_RCVD_ACKBUSY { get; }
		int MISC_RCVD_ACKWARNSTREAM { get; }
		int MISC_RCVD_ACKTIMEOUT { get; }
		int MISC_RCVD_ACKOVERLOAD { get; }
		int MISC_RCVD_ACKDATAINVALID { get; }
		int MISC_RCVD_ACKERR_ASYNC { get; }
		/// <summary>
		/// In MISC, only ETHINFO and LIVEMASTERGAIN have ACK codes; STREAMINGST and REALTIMEINFO
		/// have a GET with no ACK.
		/// </summary>
		int MISC_GET_STREAMINGST { get; }
		int MISC_GET_REALTIMEINFO { get; }
		int MISC_SET_ASYNCMSG { get; }
		int MISC_SEND_CURRPAGE { get; }
		int MISC_GET_ETHINFO { get; }
		int MISC_ACK_ETHINFO { get; }
		int MISC_SEND_FINALIZE { get; }
		int MISC_SEND_RECORDFW { get; }
		int MISC_SET_BOARDID { get; }
		int MISC_SEND_FACTORYRESET { get; }
		/// <summary>
		/// QUEST_FACTORYRESET is a separate member from SEND_FACTORYRESET.
		/// </summary>
		int MISC_QUEST_FACTORYRESET { get; }
		int MISC_SEND_STARTSTREAMING { get; }
		int MISC_SEND_STOPSTREAMING { get; }
		int MISC_SEND_STARTIDENTIFY { get; }
		int MISC_SEND_STOPIDENTIFY { get; }
		int MISC_SET_FWMODE { get; }
		int MISC_SEND_INITSYNC { get; }
		int MISC_SET_LIVEMASTERGAIN { get; }
		int MISC_GET_LIVEMASTERGAIN { get; }
		int MISC_ACK_LIVEMASTERGAIN { get; }
		int MISC_SEND_POWERMANAGER { get; }
		int MISC_SEND_CLEARPRESETS { get; }
		int MISC_SEND_BTRECORDFW { get; }
		int MISC_SEND_CONNFLAG { get; }
		/// <summary>
		/// WHOISTHERE has SEND and ACK, ETHINFO only a SET, and DISPLAY_SEND_FREEZE between them
		/// has no reply code.
		/// </summary>
		int BROADCAST_SEND_WHOISTHERE { get; }
		int BROADCAST_ACK_WHOISTHERE { get; }
		int DISPLAY_SEND_FREEZE { get; }
		int BROADCAST_SET_ETHINFO { get; }
		/// <summary>
		/// All three VUMETER codes use the RCVD verb, with no request code in this group.
		/// </summary>
		int VUMETER_RCVD_CPU { get; }
		int VUMETER_RCVD_IO { get; }
		int VUMETER_RCVD_AMP { get; }


		/// <summary>
		/// The NOS codes use their own naming and carry no SET, GET or ACK verb.
		/// </summary>
		int NOS_MPC_GETADVSTREAMST { get; }
		int NOS_MPC_KEEPALIVESTREAM { get; }
		int NOS_MBRD_STRADVST_IO { get; }
		int NOS_MBRD_STRST { get; }
		int NOS_MBRD_STRADVST_CPU { get; }
		int NOS_MBRD_STRADVST_AMP { get; }
		/// <summary>
		/// Program-side codes: state-machine and log references and the enable/bypass commands of
		/// single blocks. LAN7T5x_DIRECT is the mask that marks a direct-mode code.
		/// </summary>
		int GET_DEVONOFF_INFO_EX { get; }
		/// <summary>
		/// GET_DEVONOFF_INFO_EX and SET_DHCP have no group prefix.
		/// </summary>
		int SET_DHCP { get; }
		int LAN7T5x_DIRECT { get; }
		int LAN7T5xWIFI_SET_PAIRINGMODE { get; }
		int BT_SET_PAIRINGMODE { get; }
		int BT_CONNECT_TO { get; }
		int BT_SET_PINCODE { get; }
		/// <summary>
		/// INMOD_SET_ENABLE below is a different member from INMOD_SET_ENABLEANDCONFIG in the INMOD
		/// group.
		/// </summary>
		int SPEAKER_SET_OVERLAY_ENABLE { get; }
		int XO_SET_ENABLE { get; }
		int ANCIIR_SET_ENABLE { get; }
		int VBASS_SET_ENABLE { get; }
		int AUDIO3D_SET_ENABLE { get; }
		int NMASK_SET_ENABLE { get; }
		int ANC_SET_ENABLE { get; }
		int EQ_DYNAMIC_SET_ENABLE { get; }
		int PERCEPT_HPF_SET_ENABLE { get; }
		int INMOD_SET_ENABLE { get; }
		/// <summary>
		/// The BYPASS members are separate from the SET_ENABLE ones above; VIRTUAL_BASS_BYPASS and
		/// VBASS_SET_ENABLE, for example, each have their own value.
		/// </summary>
		int PEQ_BYPASS { get; }
		int VIRTUAL_BASS_BYPASS { get; }
		int NOISE_MASKING_BYPASS { get; }
		int ANC_BYPASS { get; }
		int AUDIO3D_BYPASS { get; }
		int PEQ_MUTING { get; }
	}
}
