namespace XF_CoreCommon
{
	/// DO NOT MODIFY can be overwritting
	/// <summary>
	///   Wrap native call for Message protocol handling messages
	/// </summary>
	public interface IMsgFactoryWrap
	{
		/// <summary>
		/// Builds one framed packet from a payload slice; iPkg and bFirst let a payload larger than
		/// one packet be sent as a numbered series, with bFirst marking the packet that opens the
		/// series. The framed bytes come back in msg and the int result is a status code to check
		/// before msg is used.
		/// </summary>
		int CreateCompleteMessagePacket(byte rcv_address,
			byte snd_address, byte[] snd_data, int snd_size, int iPkg, bool bFirst, ProtocolType proto, out byte[] msg);

		/// <summary>
		/// Every Create_ method follows one shape: the message comes back in _send_data, _len_send
		/// holds the number of bytes to send, and _len_rcvd holds the reply length the caller
		/// should wait for. Both lengths are ref, so pass them initialised and read them back after
		/// the call instead of relying on a fixed size.
		/// </summary>
		int Create_WhoIsThere(out byte[] _send_data, ref int _len_send, ref int _len_rcvd);

		/// <summary>
		/// Streaming start and stop take the protocol type, because the same request is framed
		/// differently for each ProtocolType value.
		/// </summary>
		int Create_SetStartStreaming(ProtocolType protocol, out byte[] _send_data, ref int _len_send,
			ref int _len_rcvd);

		int Create_SetStopStreaming(ProtocolType protocol, out byte[] _send_data, ref int _len_send,
			ref int _len_rcvd);

		/// <summary>
		/// The live memory request carries a revision and two live levels, one for audio and one
		/// for data. These must match what the device reports, or the reply may not line up with
		/// the expected receive length.
		/// </summary>
		int Create_SendCurrLiveMem(ProtocolType protocol, uint _rev, int _lv_audio, int _lv_data,
			out byte[] _send_data, ref int _len_send, ref int _len_rcvd);

		/// <summary>
		/// Turns on asynchronous messages from the device for the flags given in _flag, so that the
		/// device can push messages without a prior request.
		/// </summary>
		int Create_EnableAsyncComm(ProtocolType protocol, uint _rev, AsyncFlagMan _flag, out byte[] _send_data,
			ref int _len_send, ref int _len_rcvd);

		/// <summary>
		/// Selects which page of channels later channel requests refer to. Send it before any
		/// page-dependent request, because those requests read the page that is currently selected.
		/// </summary>
		int Create_SetChannelPage(ProtocolType protocol, int page, out byte[] _send_data, ref int _len_send,
			ref int _len_rcvd);

		/// <summary>
		/// Writes one block of firmware. idxFW selects the image, mem_addr is where the block goes,
		/// and only len_data bytes of data are sent. bClearFlash asks for the flash to be erased as
		/// part of the request, so set it only on the write that should erase.
		/// </summary>
		int Create_SendRecordFirmware(ProtocolType protocol, int idxFW, int mem_addr, SendRecordType rec_type,
			byte type, bool bClearFlash, byte[] data, int len_data, out byte[] _send_data, ref int _len_send,
			ref int _len_rcvd);

	}

	/// DO NOT MODIFY can be overwritting
	/// <summary>
	///    Native calme wrapper for Message Protocol handling
	/// </summary>
	public interface IMsgParserWrap
	{
		/// <summary>
		/// Fills _info from a reply to Create_WhoIsThere. _info is passed by ref, so the caller
		/// supplies the instance that receives the result. Only the first _len_msg bytes of _msg
		/// are read.
		/// </summary>
		int Parse_WhoIsThere(byte[] _msg, int _len_msg, ref DiscoverdDeviceInfoMsgMan _info);

		/// <summary>
		/// Checks a reply to a change of IP address. bParsewHeader says whether _msg still begins
		/// with the protocol header or holds the payload only. The reply is accepted only for the
		/// device whose serial number is _targetSN. _bOK carries the device's verdict, separate
		/// from the int status returned.
		/// </summary>
		int Parse_SendNewIP(bool bParsewHeader, ulong _targetSN, byte[] _msg, int _len_msg, ref byte[] _devIP,
			ref bool _bOK);
	}


	/// DO NOT MODIFY can be overwritting
	public interface INativeUtility
	{
		/// <summary>
		/// Returns a 64-bit timestamp in the NTP format, which counts from 1900 and not from the
		/// Unix epoch, so do not treat it as a Unix time.
		/// </summary>
		ulong GetNTPTimeStamp_Wrapper();
		/// <summary>
		/// Returns time in microseconds as a double. Use it for measuring intervals and not as
		/// wall-clock time.
		/// </summary>
		double GetMicroSec_Wrapper();
	}


	/// DO NOT MODIFY can be overwritting
	public interface IPerceptFilterType
	{
		PerceptFilterType NotUsed { get; }
		PerceptFilterType FIR { get; }

		PerceptFilterType IIR_Cascade_Front
		{
			get;
		}

		PerceptFilterType IIR_Parallel { get; }

		PerceptFilterType IIR_Cascade_Channel
		{
			get;
		}

		PerceptFilterType FIRpIIR_Combo
		{
			get;
		}

		PerceptFilterType FIRpIIR_Combo_wPhEQ
		{
			get;
		}
	}


	/// DO NOT MODIFY can be overwritting
	public interface IPerceptEqType
	{
		PerceptEqType Soft { get; }

		PerceptEqType Medium
		{
			get;
		}

		PerceptEqType Hard
		{
			get;
		}
	}


	/// DO NOT MODIFY can be overwritting
	public interface IPerceptInvModel
	{
		PerceptInvModel KirkebyNelson { get; }

		PerceptInvModel FastLMS
		{
			get;
		}

		PerceptInvModel LPCmodel { get; }
	}


	/// DO NOT MODIFY can be overwritting
	public interface IPerceptPerceptPrototype
	{
		PerceptPerceptPrototype Fuzzy { get; }
		PerceptPerceptPrototype Mean { get; }

		PerceptPerceptPrototype Median
		{
			get;
		}

		PerceptPerceptPrototype MinMax { get; }
	}


	/// DO NOT MODIFY can be overwritting
	public interface IErrorLog
	{
		/// <summary>
		/// Shared error codes returned as int by the native calls. Compare a result with Success
		/// rather than with a literal, so callers keep working if the native numbering changes.
		/// </summary>
		ErrorLog Success { get; }
		ErrorLog Genericcom { get; }
		ErrorLog Checksum { get; }
		ErrorLog Ackerror { get; }
		ErrorLog Acktimeout { get; }
		ErrorLog Ackoverload { get; }
		ErrorLog Ackunknown { get; }
		ErrorLog Msglen { get; }
		ErrorLog Senderaddr { get; }
		ErrorLog Rcvdaddr { get; }
		ErrorLog Nullpointer { get; }
		ErrorLog Msginvalid { get; }
		ErrorLog Synchfailed { get; }
		ErrorLog Dspoffline { get; }
		ErrorLog Com { get; }
		ErrorLog Invaliddata { get; }
		ErrorLog Blankdsp { get; }
		ErrorLog Interruptedbytheuser { get; }
		ErrorLog Dsppause { get; }
		ErrorLog Dspdisconnected { get; }
		ErrorLog Dspnotsupported { get; }
		ErrorLog UpdatefwFailed { get; }
		ErrorLog Dsponrescuemode { get; }
		ErrorLog SendpkgFailed { get; }
		ErrorLog FircustomNotaps { get; }
		ErrorLog GetparamsChmismatch { get; }
		ErrorLog Dspinvaliddata { get; }
		/// <summary>
		/// Reported when a second device or operation conflicts with one already present.
		/// </summary>
		ErrorLog Thereisanotherone { get; }
		ErrorLog Wrongsender { get; }
		/// <summary>
		/// Means the package index in a multi-packet transfer did not follow the expected sequence.
		/// It is related to iPkg and bFirst in CreateCompleteMessagePacket.
		/// </summary>
		ErrorLog Idxpckginconsistent { get; }
		ErrorLog Grouplistfull { get; }
		ErrorLog Groupalreadysel { get; }
		ErrorLog Opcodenotimplemented { get; }
		ErrorLog Nomsg { get; }
		ErrorLog Rescuemoderror { get; }
		ErrorLog Ipalredyexist { get; }
		ErrorLog Invalidheader { get; }
		ErrorLog Invalidlen { get; }
		ErrorLog Manufacturerid { get; }
		ErrorLog Changeipfailed { get; }
		ErrorLog Reconnectfailed { get; }
		ErrorLog IdentLowlevel { get; }
		ErrorLog IdentNoisyenv { get; }
		ErrorLog IdentInvalidirMono { get; }
		ErrorLog IdentInvalidirLeft { get; }
		ErrorLog IdentInvalidirRight { get; }
		ErrorLog IdentNomic { get; }
		ErrorLog Loadingfile { get; }
		ErrorLog Filenotfound { get; }
		ErrorLog IdentWarningirMono { get; }
		ErrorLog IdentWarningirLeft { get; }
		ErrorLog IdentWarningirRight { get; }
		ErrorLog IdentInvalidirSub { get; }
		ErrorLog IdentWarningirSub { get; }
		/// <summary>
		/// Ackwarningstream and AckerrorAsync separate problems reported during streaming or
		/// asynchronous traffic from errors in a normal request-and-acknowledge exchange.
		/// </summary>
		ErrorLog Ackwarningstream { get; }
		ErrorLog AckerrorAsync { get; }
		ErrorLog Servererror { get; }
		ErrorLog Invalidsn { get; }
		ErrorLog Dspstandby { get; }
		/// <summary>
		/// PRESETwLIVE is kept as declared in mixed case, so callers must use that exact spelling.
		/// </summary>
		ErrorLog PRESETwLIVE { get; }
		ErrorLog Presetdefault { get; }
		ErrorLog FactorypresetNotpresent { get; }
		ErrorLog LivememNotpresent { get; }
		ErrorLog StatemachineOpcoderror { get; }
		ErrorLog Msgnotqueued { get; }
		ErrorLog StatemachineTimeout { get; }
		ErrorLog Ackbusy { get; }
		ErrorLog OpenfileNumchmax { get; }
		ErrorLog OpenfileVersion { get; }
		ErrorLog OpenfileHeader { get; }
		ErrorLog OpenfileUnmanexception { get; }
		ErrorLog OpenfileLoaddata { get; }
		ErrorLog OpenfileFwtype { get; }
		ErrorLog OpenfileChecksum { get; }
		ErrorLog Statemachinebusy { get; }
		ErrorLog Bluetoothmodelmismatch { get; }
		ErrorLog Savingfile { get; }
		ErrorLog Needtcprestart { get; }
		ErrorLog MsglenTooLong { get; }
		ErrorLog UpdatefwNeedchangefw { get; }
		ErrorLog UpdatefwNeedreset { get; }
		ErrorLog GetParamsLVMismatch { get; }
		ErrorLog GetParamsIsEQCustom { get; }
		ErrorLog NeedToLockFIR { get; }
		ErrorLog InvalidModel { get; }
		/// <summary>
		/// This is a request to continue rather than a failure: send the next package of the custom
		/// FIR data.
		/// </summary>
		ErrorLog FIRCustomNeedNextPkg { get; }
		ErrorLog NoData { get; }
		ErrorLog UpdatefwNeedconf { get; }
		ErrorLog IdentPerceptTimeout { get; }
		ErrorLog IdentPerceptLoadlibrary { get; }
		ErrorLog IdentPerceptGetproccaddr { get; }
		ErrorLog IdentPerceptNutslibrary { get; }
		ErrorLog IdentStateInconsistent { get; }
		ErrorLog IdentFileCreate { get; }
		ErrorLog IdentMissingDevack { get; }
		ErrorLog UpdfwHeader { get; }
		/// <summary>
		/// The three wait-object codes report the outcome of a native wait call: it timed out, the
		/// object was abandoned, or the wait failed.
		/// </summary>
		ErrorLog WaitobjTimeout { get; }
		ErrorLog WaitobjAbandoned { get; } /*wait function abandoned */
		ErrorLog WaitobjFailed { get; } /*wait function failed */
	} /*IErrorLog*/

	/// DO NOT MODIFY can be overwritting
	public interface IFIRFilterDesign
	{
		FIRFilterDesign Windowing { get; }

		FIRFilterDesign ParksMcClellan
		{
			get;
		}

		FIRFilterDesign IFIR { get; }

		FIRFilterDesign Eigen { get; }
	} /* FIRFilterDesign */

	/// DO NOT MODIFY can be overwritting
	public interface IFIRFilterError
	{
		/// <summary>
		/// Status values returned by FIR filter design. Only Success means that the coefficients
		/// can be used. WarningDec is a warning and not a failure.
		/// </summary>
		FIRFilterError Success { get; }
		FIRFilterError TransBand { get; }
		FIRFilterError OrderLow { get; }
		FIRFilterError OrderEven { get; }
		FIRFilterError SlopeLow { get; }
		FIRFilterError FilterType { get; }
		FIRFilterError SampleRate { get; }
		FIRFilterError NullVect { get; }
		FIRFilterError WarningDec { get; }
		FIRFilterError FreqTooHigh { get; }

		FIRFilterError FreqTooLow { get; }

		FIRFilterError InvalidParams { get; }
	} /* FIRFilterError */

	/// DO NOT MODIFY can be overwritting
	public interface IFIRFilterPM
	{
		FIRFilterPM Standard { get; }
		FIRFilterPM FixedOrder { get; }

		FIRFilterPM FixedSlope { get; }
	} /* FIRFilterPM */

	/// DO NOT MODIFY can be overwritting
	public interface IFIRFilterWin
	{
		FIRFilterWin Bartlett { get; }
		FIRFilterWin Blackman { get; }
		FIRFilterWin Hamming { get; }
		FIRFilterWin Hann { get; }

		/// <summary>
		/// LastEnum is a bound for counting or iterating the window types, not a window type to
		/// select.
		/// </summary>
		FIRFilterWin LastEnum { get; }
	} /* FIRFilterWin */

	/// DO NOT MODIFY can be overwritting
	public interface IFIRRipple
	{
		FIRRipple r60 { get; }
		FIRRipple r80 { get; }

		FIRRipple r100 { get; }
	} /*END - IFIRRipple */

	/// DO NOT MODIFY can be overwritting
	public interface IFWType
	{
		FWType Notdef { get; }
		FWType Unknown { get; }
		FWType NoProc { get; }
		FWType Bootloader { get; }
		FWType NOS { get; }
		FWType NMA { get; }
		FWType ANC { get; }
		FWType BTAudio { get; }
		FWType Audio3D { get; }
		FWType Arch { get; }
		FWType SOLNEREX_Spk { get; }

		FWType SOLNEREX_Sub { get; }

		FWType MultiFW { get; }

		FWType NOSANC { get; }

		FWType NMAANC { get; }

		FWType NOSwFIRIN { get; }

		FWType SOLNEREX_Spk_Adv { get; }

		FWType SOLNEREX_Sub_Adv { get; }
	} /*END - Types of firmware*/

	/// DO NOT MODIFY can be overwritting
	public interface IFilterShape
	{
		FilterShape No { get; }
		FilterShape HP { get; }
		FilterShape LP { get; }
		FilterShape BP { get; }
		FilterShape AP { get; }

		/// <summary>
		/// LastEnum is a bound for iterating the filter shapes, not a shape to apply.
		/// </summary>
		FilterShape LastEnum { get; }
	} /*FilterShape */


	/// DO NOT MODIFY can be overwritting
	///  Wrapping class for static functions Model sent to "C" environment 
	public interface IFindDelayAlgoMan
	{
		FindDelayAlgoMan Peak { get; }
		/// <summary>
		/// The names _20dB and _10perc begin with an underscore because a C# identifier cannot
		/// start with a digit.
		/// </summary>
		FindDelayAlgoMan _20dB { get; }
		FindDelayAlgoMan _10perc { get; }
	}

	/// DO NOT MODIFY can be overwritting
	public interface IGetRTBlockInfoMan
	{
		GetRTBlockInfoMan None { get; }

		GetRTBlockInfoMan Compressor { get; }

		GetRTBlockInfoMan Limiter { get; }

		GetRTBlockInfoMan DynEQ { get; }

		GetRTBlockInfoMan RTA { get; }
	} /*GetRTBlockInfoMan */

	/// DO NOT MODIFY can be overwritting
	///  GetRTInfoMan defines types of real time parameters
	public interface IGetRTInfoMan
	{
		GetRTInfoMan KeepAlive { get; }
		GetRTInfoMan VUMeter { get; }
		GetRTInfoMan CPULoad { get; }

		GetRTInfoMan AmpliMonitor { get; }
	} /*GetRTInfoMan */


	/// DO NOT MODIFY can be overwritting
	public interface ILenRcvd
	{
		/// <summary>
		/// Expected reply lengths, one per message type, which the parser checks replies against. A
		/// reply whose length differs from the expected one is rejected with a length error, so
		/// these values must match the device firmware.
		/// </summary>
		int PININ_ACK_DATA { get; } /*Len_of_pin_input*/
		int INMOD_ACK_DATA { get; } /*Len_of_in_input*/
		int INMOD_ACK_MIXERXOMAP { get; } /*Len Mixer Xo Map */
		int INMOD_ACK_DATA_NMA { get; } /*Len_of_in_input_nma*/
		int INMOD_ACK_DATA_NANC { get; } /*Len_of_in_input_nanc*/
		int INMOD_ACK_CONF { get; } /*Len_of_in_configuration*/
		int INMOD_ACK_NMRTCURVE { get; } /*Len_of_in_nmrtcurve*/
		int INMOD_ACK_ANCWFILTER { get; } /*Len_of_in_ancwfilter*/
		int IOMOD_ACK_FIRCUSTOM { get; } /*Len of rcvmsg fircustom*/
		/// <summary>
		/// The _HL entries give the payload length plus the length of its header, as the trailing
		/// comment shows.
		/// </summary>
		int IOMOD_ACK_FIRCUSTOM_HL { get; } /*Len_of_inout_sampl + Len_of_inout_sampl_header*/
		int IOMOD_ACK_FIRFILTER { get; } /*Len of rcvmsg firfilter*/
		int IOMOD_ACK_EQ { get; } /*Len of rcvmsg eq*/
		int IOMOD_ACK_EQCUSTOM { get; } /*Len of rcvmsg eqcustom*/

		int OUTMOD_ACK_DATA { get; } /*Len_of_out_data*/
		int OUTMOD_ACK_CONF { get; } /*Len_of_out_configuration*/
		int OUTMOD_ACK_SPKBLOCK { get; } /*Len_of_out_spkblk*/
		int OUTMOD_ACK_PERCEPTBLK { get; } /*Len_of_out_percept*/

		int PINOUT_ACK_DATA { get; } /*Len_of_pin_output*/
		int PINOUT_ACK_AMPLICONFIG { get; } /*Len_of_pinoutdata_amplifier*/

		int SOURCE_ACK_PARAMS { get; } /*Len_of_sources_param*/
		int SOURCE_ACK_SELSOURCE { get; } /*Len_of_sources_selsource*/

		int ZONE_SET_PARAMS { get; } /*Len_of_zones_param*/
		int ZONE_ACK_PARAMS { get; } /*Len_of_zones_dev_param*/
		int ZONE_ACK_IDLIST { get; } /*Len_of_zones_id_list*/

		int AMPLI_ACK_AVAILABLE { get; } /*Len_of_ampli_available*/

		int GROUP_ACK_DEVLIST { get; } /*Len_of_group_dev_list*/
		int GROUP_ACK_DATA { get; } /*Len_of_group_config*/

		int PRESET_ACK_DATA { get; } /*Len_of_preset_data*/
		int PRESET_SEND_CLEAR { get; } /*Len_of_preset_clear*/
		int PRESETHW_ACK_CURRSEL { get; } /*Len_of_presethw_curr_sel*/
		int PRESETHW_ACK_BLOCKINFO { get; } /*Len_of_presethw_block_info*/

		int LIVEMEM_ACK_DATA { get; } /*Len of rcvmsg iomodfir livemem*/
		int LIVEMEM_ACK_DATA_NANC { get; } /*Len of rcvmsg iomodfir livemem data nanc*/

		int SECURITY_ACK_PASSWORD { get; } /*Len_of_security_password*/
		int SECURITY_ACK_LCDPASSWORD { get; } /*Len of rcvmsg lcdpassword*/
		int SECURITY_ACK_LOCKBLOCK { get; } /*Len_of_security_lock_blk*/
		int SECURITY_ACK_LOCKFUNCT { get; } /*Len_of_security_lock_funct*/
		int SECURITY_ACK_BLUETOOTH { get; } /*Len_of_security_bluetooth*/

		int EXTSERVER_ACK_CHANGETAB { get; } /*Len_of_external_change_tab*/
		int EXTSERVER_ACK_INMODDATA { get; } /*Len_of_external_indata*/
		int EXTSERVER_ACK_OUTMODDATA { get; } /*Len_of_external_outdata*/

		int IDENT_ACK_IR { get; } /*Len_of_ident_ir_info*/
		int IDENT_ACK_IR_HL { get; } /*Len of rcvmsg identanciir hl*/
		int IDENT_ACK_NMPATH_DLY { get; } /*Len_of_ident_advinfo*/
		/// <summary>
		/// The DEPRECATED_ entries still describe a message length so that older devices can still
		/// be read.
		/// </summary>
		int DEPRECATED_ACK_IDENTINFO { get; }  /*Len deprecated of ident info*/
		int IDENT_ACK_SETANCPATH { get; } /*Len_of_ident_setancpath*/
		int IDENT_ACK_ANCPATH { get; } /*Len_of_ident_ancpath*/

		int LICENCE_ACK_ARRAY { get; }  /*Len_of_licence_array*/

		int DEVINFO_ACK_FWINFO { get; } /*Len_of_advinfo_fwinfo*/
		int DEVINFO_SET_BOARDINFO { get; } /*Len_of_devinfo_set_boardinfo*/
		int DEVINFO_ACK_BOARDINFO { get; } /*Len_of_advinfo_bordinfo*/
		int DEVINFO_ACK_IDNAME { get; } /*Len_of_advinfo_idname*/
		int DEVINFO_SET_IOINFO { get; } /*Len_of_devinfo_set_ioinfo*/
		int DEVINFO_ACK_IOINFO { get; } /*Len_of_devinfo_ack_ioinfo*/
		int DEVINFO_SET_IOINFO_HL { get; } /*Len_of_info_devinfo_set_ioinfo_hl*/
		int DEVINFO_ACK_IOINFO_HL { get; } /*Len_of_devinfo_ack_ioinfo_hl*/
		int DEVINFO_ACK_ADVBOARDINFO { get; } /*Len_of_devinfo_adv_boardinfo*/
		int DEVINFO_ACK_AUDIODATA { get; } /*Len_of_devinfo_ack_audiodata*/

		int DEVICE_ACK_LOGENTRY { get; } /*Len_of_dev_log_entry*/
		int DEVICE_ACK_BOARDGAIN { get; }  /*Len_of_dev_boardgain*/
		int DEVICE_ACK_DSPREADY { get; } /*Len_of_dsp_ready*/
		int DEVICE_ACK_BOARDCURRSTATUS { get; } /*Len_of_dev_boardcurrstatus*/
		int DEVINFO_ACK_INREFLVL { get; } /*Len_of_device_list_inreflvl*/
		int DEVINFO_ACK_OUTREFLVL { get; } /*Len_of_device_list_outreflvl*/
		int DEVICE_ACK_REPORTTEST { get; } /*Len_of_dev_reporttest*/
		int DEVICE_ACK_GPIOPARAMS { get; } /*Len_of_dev_gpioparams*/
		int DEVICE_ACK_AVAILABLEGPIO { get; } /*Len_of_dev_avaiablegpio*/
		int DEVICE_ACK_GPIOTEST { get; } /*Len_of_dev_gpiotest*/
		int DEVICE_ACK_AMPLIMODETEST { get; } /*Len_of_dev_amplimode*/
		int DEVICE_ACK_AUTOPOWERONTEST { get; } /*Len_of_dev_autopoweron*/
		int DEVICE_ACK_POTENTIOMETERTEST { get; } /*Len_of_dev_potentiometer*/
		int DEVICE_ACK_DIAGNOSTICSREC { get; } /*Len_of_device_diagnosticsrec*/
		int DEVICE_ACK_PEAKEVALTEST { get; } /*Len_of_dev_peakevaltest*/
		int DEVICE_ACK_STATISTICS { get; } /*Len_of_dev_statistics*/
		int DEVICE_ACK_DEBUGDATA { get; } /*Len_of_dev_debugdata*/
		int DEVICE_ACK_ANALOGVALTEST { get; }  /*Len_of_dev_analogvaltest*/

		int MISC_ACK_ETHINFO { get; } /*Len_of_misc_ethinfo*/
		int MISC_ACK_LIVEMASTERGAIN { get; } /*Len of rcvmsg misc ack livemastergain */
		int MISC_ACK_STREAMINGST { get; } /*Len_of_misc_streamingst*/
		int MISC_ACK_REALTIMEVU { get; } /*Len_of_misc_realtimevu*/
		int MISC_ACK_REALTIMECPU { get; } /*Len_of_misc_realtimecpu*/
		int MISC_ACK_REALTIMEAMPLI { get; } /*Len_of_misc_realtimeampli*/

		int MISC_SEND_ACKOK { get; } /*Len_of_misc_ackok*/
		int MISC_SEND_ACKOK_HL { get; } /*Len_of_misc_ackok_hl*/

		int BROADCAST_SEND_WHOISTHERE { get; }  /*Len_of_broadcast_send_whoisthere*/
		int BROADCAST_ACK_ETHINFO { get; } /*Len_of_broadcast_ack_ethinfo*/

		int NOS_LMBRD_STRADVST { get; } /*Len_of_lmbrd_stradvst*/
		int NOS_LMBRD_STRST { get; }  /*Len_of_lmbrd_strst*/
		int NOS_LMBRD_ADVSTREAM32_CLIPP { get; }
		int NOS_LMBRD_ADVSTREAM32_CLIPPIN { get; }
		int NOS_LMBRD_ADVSTREAM16_VU_OLD { get; }
		int NOS_LMBRD_ADVSTREAM16_VU_CLIPPIN { get; }
		int NOS_LMBRD_KEEPALIVESTREAM_OLD { get; }


	} /*ILenRcvd*/

	/// DO NOT MODIFY can be overwritting
	public interface ILenSend
	{
		/// <summary>
		/// Outgoing payload lengths, one per request. A request built with a different length than
		/// the one listed here can be rejected by the device.
		/// </summary>
		int PININ_GET_DATA { get; } /*Len_of_pin_input*/
		int PININ_SET_DATA { get; } /*Len_of_pin_input*/
		int PININ_SET_CODECDATA { get; } /*Len_of_pinin_setcodecdata*/
		int PININ_SET_LABEL { get; } /*Len_of_pinin label*/
		int PININ_SET_MUTE { get; } /*Len_of_pin_input_set_Mute*/

		int INMOD_SET_CONFIG { get; } /*Len_of_pin_input*/
		int INMOD_SET_ENABLEANDCONFIG { get; } /*Len_of_pin_input*/
		int INMOD_SET_MIXERXOMAP { get; } /*Len of sendmsg inmod mixerxomap*/
		int INMOD_GET_MIXERXOMAP { get; } /*Len of rcvmsg inmod mixerxomap*/
		int IOMOD_SET_GAINDELAY { get; } /*Len_of_inout_gaindelay*/
		int INMOD_SET_EQ { get; } /*Len of sendmsg inmod eq*/
		/// <summary>
		/// IOMOD_SET_EQMULTI_TAPS and IOMOD_SET_EQMULTI_HEADER are used together: the header value
		/// includes the header on top of the taps.
		/// </summary>
		int IOMOD_SET_EQMULTI_TAPS { get; } /*_inout*/
		int IOMOD_SET_EQMULTI_HEADER { get; } /*Len_of_inout_eq_multi + Len_of_inout_eq_multi_header*/
		int INMOD_GET_DATA { get; }  /*Len_of_in_input*/
		int INMOD_GET_CONF { get; } /*Len_of_in_configuration*/
		int INMOD_SET_NMASKING { get; } /*Len_of_in_nmasking*/
		int INMOD_SET_VBASS { get; } /*Len_of_in_vbass*/
		int INMOD_GET_NMRTCURVE { get; } /*Len_of_in_nmrtcurve*/
		int INMOD_SET_IIRFILTER { get; } /*Len_of_in_iirfilter*/
		int INMOD_SET_ANC { get; } /*Len_of_in_anc*/
		int INMOD_SET_ANCWFILTER { get; } /*Len_of_in_ancwfilter*/
		int INMOD_GET_ANCWFILTER { get; } /*Len_of_in_ancwfilter*/
		int INMOD_SET_SPATIALIZER { get; } /*Len_of_in_spatializer*/
		int INMOD_SET_RACE { get; } /*LEN_OF_INMOD_SET_RACE*/
		int INMOD_SET_UPMIXER { get; } /*Len_of_in_upmixer*/
		int IOMOD_SET_BYPASSALL { get; } /*Len_of_inout_bypassall*/
		int IOMOD_SET_FIRFILTER { get; } /*Len_of_inout_firfilter*/
		int IOMOD_GET_FIRCUSTOM { get; } /*Len_of_inout_sampl*/
		int IOMOD_GET_FIRCUSTOM_HL { get; } /*Len_of_inout_sampl + Len_of_inout_sampl_header*/
		int IOMOD_SET_FIRCUSTOM_HL { get; } /*Len_of_inout_sampl + Len_of_inout_sampl_header*/
		int IOMOD_GET_FIRFILTER { get; }  /*Len_of_inout_firfilter*/
		int IOMOD_SET_EQ { get; } /*Len_of_inout_eq*/
		int IOMOD_SET_EQCUSTOM { get; } /*Len_of_inout_eqcustom*/
		int IOMOD_GET_EQ { get; }  /*Len_of_inout_eq*/

		int OUTMOD_SET_CONFIG { get; }  /*Len_of_out_config*/
		int OUTMOD_SET_ENABLE { get; } /*Len_of_out_enable*/
		int OUTMOD_SET_XOVER { get; } /*Len_of_outmod_set_xover*/
		int OUTMOD_SET_LIMITER { get; }  /*Len_of_out_limiter*/
		int OUTMOD_SET_LIMITERMULTI { get; }  /*Len_of_out_limitermulti*/
		int OUTMOD_SET_LIMITERBYPASS { get; } /*Len_of_out_limiterbypass*/
		int OUTMOD_SET_COMPRESSOR { get; }  /*Len_of_out_compressor*/
		int OUTMOD_SET_EQDYNAMIC { get; } /*Len_of_out_dyneq*/
		int OUTMOD_SET_PHASEINV { get; }  /*Len_of_out_PhaseInv*/
		int OUTMOD_GET_DATA { get; } /*Len_of_out_data*/
		int OUTMOD_GET_CONF { get; } /*Len_of_out_configuration*/
		int OUTMOD_SET_SPKBLOCK { get; } /*Len_of_out_spkblock*/
		int OUTMOD_GET_SPKBLOCK { get; } /*Len_of_out_spkblock*/
		int OUTMOD_SET_PERCEPTBLK { get; } /*Len_of_out_percept*/
		int OUTMOD_GET_PERCEPTBLK { get; } /*Len_of_out_percept*/

		int PINOUT_SET_DATA { get; } /*Len_of_pin_output*/
		int PINOUT_GET_DATA { get; } /*Len_of_pin_output*/
		int PINOUT_SET_CODECDATA { get; } /*Len_of_pinout_setcodecdata*/
		int PINOUT_SET_LIMITERHW { get; } /*Len_of_pinout_limiter*/
		int PINOUT_SET_AMPLICONFIG { get; } /*Len_of_pinoutdata_set_ampli*/
		int PINOUT_GET_AMPLICONFIG { get; } /*Len_of_pinoutdata_set_ampli*/
		int PINOUT_SET_MUTE { get; }  /*Len_of_pinout_set_mute*/

		int SOURCE_SET_PARAMS { get; } /*Len_of_source_param*/
		int SOURCE_GET_PARAMS { get; } /*Len_of_source_param*/
		int SOURCE_GET_SELSOURCE { get; } /*Len_of_source_selsource*/
		int SOURCE_SET_LIVEPARAMS { get; } /*Len_of_source_liveparams*/

		int ZONE_SET_PARAMS { get; } /*Len_of_zone_param*/
		int ZONE_GET_PARAMS { get; } /*Len_of_zone_param*/
		int ZONE_GET_IDLIST { get; } /*Len_of_zone_id_list*/
		int ZONE_SEND_REMOVEALL { get; } /*LEN_OF_ZONE_SEND_REMOVEALL*/

		int AMPLI_GET_AVAILABLE { get; } /*Len_of_ampli_available*/

		int GROUP_SET_DEVLIST { get; } /*Len_of_group_devlist*/
		int GROUP_GET_DEVLIST { get; } /*Len_of_group_devlist*/
		int GROUP_SET_ENABLE { get; } /*Len_of_group_setenable*/
		int GROUP_SET_GAINDELAY { get; } /*Len_of_group_gdly*/
		int GROUP_SET_PEQ { get; } /*Len_of_group_setpeq*/
		/// <summary>
		/// The group label payload is a one-byte character count followed by a buffer of
		/// SERIALNUM_STRLEN bytes. The label therefore cannot be longer than that buffer.
		/// </summary>
		int GROUP_SET_LABEL { get; } /*Len_of_group_setlabel means sizeof(UINT8)(number_of_char) + SERIALNUM_STRLEN*/
		int GROUP_GET_DATA { get; }  /*Len_of_group_configuration*/

		int PRESET_SEND_LOAD { get; } /*Len_of_preset_load*/
		int PRESET_SEND_SAVE { get; } /*Len_of_preset_save*/
		int PRESET_GET_DATA { get; } /*Len_of_preset_get*/
		int PRESET_SET_DATA { get; } /*Len_of_preset_set*/
		int PRESET_SEND_CLEAR { get; } /*Len_of_preset_clear*/
		/// <summary>
		/// The trailing comment on PRESET_SEND_SWAP names the length used for clear. Check the
		/// value itself rather than relying on that comment.
		/// </summary>
		int PRESET_SEND_SWAP { get; } /*Len_of_preset_clear*/
		int PRESET_SEND_COPY { get; } /* Len_of_preset_copy*/

		int PRESETHW_SET_CURRSEL { get; } /*Len_of_presethw_setcurrsel*/
		int PRESETHW_GET_CURRSEL { get; } /*Len_of_presethw_getcurrsel*/
		int PRESETHW_SAVE_CURRDATA { get; }  /*Len_of_presethw_saveccurrdata*/
		int PRESETHW_GET_BLOCKINFO { get; } /*Len_of_presethw_getblockinfo*/

		int LIVEMEM_SEND_COPY { get; } /*Len_of_livemem_copy*/
		int LIVEMEM_SET_DATA { get; } /*Len_of_livemem_set*/
		int LIVEMEM_GET_DATA { get; }  /*Len_of_livemem_get*/
		int LIVEMEM_SEND_CLEAR { get; }  /*Len_of_livemem_clear*/

		int SECURITY_SEND_PASSWORD { get; } /*Len_of_security_password*/
		int SECURITY_GET_PASSWORD { get; }  /*Len_of_security_password*/
		int SECURITY_SEND_LCDPASSWORD { get; } /*Len of sendmsg lcdpassword*/
		int SECURITY_GET_LCDPASSWORD { get; } /*Len of getmsg lcdpassword*/
		int SECURITY_SEND_LOCKBLOCK { get; } /*Len_of_security_lockblock*/
		int SECURITY_GET_LOCKBLOCK { get; } /*Len_of_security_lockblock*/
		int SECURITY_SEND_LOCKFUNCT { get; }  /*Len_of_security_lockfunct*/
		int SECURITY_GET_LOCKFUNCT { get; } /*Len_of_to_fill_in_3_not_yet_defined*/
		int SECURITY_SEND_BLUETOOTH { get; } /*Len_of_security_bluetooth*/
		int SECURITY_GET_BLUETOOTH { get; } /*Len_of_security_bluetooth*/

		int GENERATE_PININ_SETDATA { get; } /*Len_to_generate_pin_input*/
		int GENERATE_PINOUT_SETDATA { get; }  /*Len_to_generate_pin_output*/

		int EXTSERVER_GET_CHANGETAB { get; } /*Len_of_external_get_change_tab*/
		int EXTSERVER_GET_INMODDATA { get; } /*Len_of_external_get_indata*/
		int EXTSERVER_GET_OUTMODDATA { get; } /*Len_of_external_get_outdata*/

		int IDENT_SEND_AEQSTART { get; } /*Len_of_ident_startaeq*/
		int IDENT_GET_IR { get; } /*Len_of_ident_ir_info*/
		int IDENT_GET_IR_HL { get; } /*Len of sendmsg identanciir hl*/
		int IDENT_SEND_NMSTART { get; } /*Len_of_ident_startnm*/
		int IDENT_SEND_NMPATH_DLY { get; } /*Len_of_ident_setnmpathdly*/
		int IDENT_GET_NMPATH_DLY { get; } /*Len_of_ident_getnmpathdly*/
		int DEPRECATED_SET_IDENTINFO { get; } /*Len_of_ident_info*/
		int DEPRECATED_GET_IDENTINFO { get; } /*Len_of_ident_info*/
		int IDENT_SET_ANCPATH { get; } /*Len_of_ident_setancpath*/
		/// <summary>
		/// IDENT_ACK_SETANCPATH_MIN is declared in the send table even though its name refers to an
		/// acknowledgement. Look it up here, not in ILenRcvd.
		/// </summary>
		int IDENT_ACK_SETANCPATH_MIN { get; } /*Len_of_ident_setancpath*/
		int IDENT_GET_ANCPATH { get; } /*Len_of_ident_getancpath*/
		int IDENT_SEND_PHASECHECKSTART { get; } /*Len_of_ident_phasecheckstart*/

		int LICENCE_SEND_ARRAY { get; } /*Len_of_licence_sendArray*/
		int LICENCE_GET_ARRAY { get; } /*Len_of_licence_getArray*/

		int DEVINFO_GET_FWINFO { get; } /*Len_of_devinfo_getfwinfo*/
		int DEVINFO_SET_BOARDINFO { get; } /*Len_of_devinfo_set_boardinfo*/
		int DEVINFO_GET_BOARDINFO { get; } /*Len_of_devinfo_getboardinfo*/
		int DEVINFO_GET_IDNAME { get; } /*Len_of_info_idname*/
		int DEVINFO_SET_IOINFO { get; } /*Len_of_devinfo_set_ioinfo*/
		int DEVINFO_GET_IOINFO { get; } /*Len_of_devinfo_get_ioinfo*/
		int DEVINFO_SET_IOINFO_HL { get; } /*Len_of_devinfo_set_ioinfo_hl*/
		int DEVINFO_GET_IOINFO_HL { get; } /*Len_of_devinfo_get_ioinfo_hl*/
		int DEVINFO_SET_ADVBOARDINFO { get; } /*Len_of_devinfo_set_advboardinfo*/
		int DEVINFO_GET_ADVBOARDINFO { get; } /*Len_of_devinfo_get_advboardinfo*/
		int DEVINFO_SET_AUDIODATA { get; } /*Len_of_devinfo_set_audiodata*/
		int DEVINFO_GET_AUDIODATA { get; }  /*Len_of_devinfo_get_audiodata*/

		int DEVICE_GET_LOGENTRY { get; } /*Len_of_dev_get_logentry*/
		int DEVICE_SET_BOARDGAIN { get; } /*Len_of_dev_set_boardgain*/
		int DEVICE_GET_BOARDGAIN { get; } /*Len_of_dev_get_boardgain*/
		int DEVICE_GET_DSPREADY { get; } /*Len_of_dsp_get_ready*/
		int DEVINFO_GET_INREFLVL { get; } /*Len_of_device_list_inreflvl*/
		int DEVINFO_GET_OUTREFLVL { get; } /*Len_of_device_list_outreflvl*/
		int DEVICE_GET_BOARDCURRSTATUS { get; } /*Len_of_device_getboardcurrstatus*/
		int DEVICE_SET_FANSPEED { get; } /*Len_of_dev_set_fanspeed*/
		int DEVICE_SET_CUSTOMDEFCONF { get; } /*Len_of_dev_customdefconf*/
		int DEVICE_STARTTEST { get; }  /*Len_of_dev_starttest*/
		int DEVICE_GET_REPORTTEST { get; }  /*Len_of_dev_getreporttest*/
		int DEVICE_SET_GPIOPARAMS { get; } /*Len_of_dev_set_gpioparams*/
		int DEVICE_GET_GPIOPARAMS { get; } /*Len_of_dev_get_gpioparams*/
		int DEVICE_GET_AVAILABLEGPIO { get; } /*Len_of_dev_available_get_gpioparams*/
		int DEVICE_SET_GPIOTEST { get; } /*Len_of_dev_set_gpiotest*/
		int DEVICE_SET_AMPLIMODETEST { get; } /*Len_of_dev_set_amplimode*/
		int DEVICE_SET_AUTOPOWERONTEST { get; } /*Len_of_dev_set_autopoweron*/
		int DEVICE_SET_POTENTIOMETERTEST { get; } /*Len_of_dev_set_potentiometer*/
		int DEVICE_SET_SWLOG { get; } /*Len_of_dev_set_swlog*/
		int DEVICE_SET_STARTDIAGNOSTICS { get; } /*Len_of_device_startdiagnostics*/
		int DEVICE_GET_DIAGNOSTICSREC { get; } /*Len_of_device_getdiagnosticsrec*/
		int DEVICE_SET_PEAKEVALTEST { get; } /*Len_of_dev_set_peakevaltest*/
		int DEVICE_SET_GPOFIXED { get; } /*Len_of_dev_set_gpofixed*/
		int DEVICE_GET_STATISTICS { get; } /*Len_of_dev_get_statistics*/
		int DEVICE_SET_RESETSTATISTICS { get; }  /*Len_of_dev_reset_statistics*/
		int DEVICE_SET_DEBUGDATA { get; } /*Len_of_dev_set_debugdata*/
		int DEVICE_GET_DEBUGDATA { get; } /*Len_of_dev_get_debugdata*/
		int DEVICE_GET_ANALOGVALTEST { get; }  /*Len_of_dev_getanalogvaltest*/

		int MISC_SET_ASYNCMSG { get; } /*Len_of_misc_asyncmsg*/
		int MISC_GET_ETHINFO { get; } /*Len_of_misc_getethinfo*/
		int MISC_SEND_FINALIZE { get; } /*Len_of_finalize*/
		int MISC_SET_BOARDID { get; } /*Len_of_misc_setboardid*/
		int MISC_SEND_FACTORYRESET { get; } /*Len_of_misc_factoryreset*/
		int MISC_QUEST_FACTORYRESET { get; } /*Len_of_misc_questfctreset*/
		int MISC_SEND_STARTIDENTIFY { get; } /*Len_of_misc_startidentify*/
		int MISC_SET_FWMODE { get; } /*Len_of_misc_setfwmode*/
		int MISC_SEND_INITSYNC { get; } /*Len_of_misc_setinitialsync*/
		int MISC_SET_LIVEMASTERGAIN { get; } /*Len of sendmsg misc set livegain*/
		int MISC_GET_LIVEMASTERGAIN { get; } /*Len of sendmsg misc get livegain*/
		int MISC_SEND_POWERMANAGER { get; } /*Len_of_misc_setpowermanager*/
		int MISC_SEND_CLEARPRESETS { get; } /*Len_of_misc_clearPresets*/
		int MISC_SEND_CONNFLAG { get; }  /*Len_of_misc_setconnflag*/

		int DISPLAY_SEND_FREEZE { get; } /*Len_of_display_freeze*/

		int BROADCAST_SET_ETHINFO { get; }  /*Len_of_broadcast_set_ethinfo*/

		int NOS_LMPC_GETADVSTREAMST { get; } /*Len_of_LMPC_GetAdvStreamingSt*/
		int NOS_LMPC_GETADVSTREAM_OLD { get; }
		int NOS_LMPC_KEEPALIVESTREAM { get; }

	}  /*LenSend*/

	/// DO NOT MODIFY can be overwritting
	/**
      @brief Manufacturer ID - Entry list of known collaborators or distributors
  */
	public interface IMANID
	{
		/// <summary>
		/// Manufacturer identifiers used to pick the behaviour and credentials for each brand. The
		/// Is entries are checks or flags kept alongside the plain identifiers and are not brands
		/// themselves.
		/// </summary>
		int SOLNEREX { get; }
		int DRASAVIK { get; }
		int NORBERIA { get; }
		int TELRETOR { get; }
		int ZALRIRIO { get; }
		int MELLALOR { get; }
		int DRAROVIO { get; }
		int ANTELOPE { get; }
		int LANRATEC { get; }
		int RENMEZO { get; }
		int EVRANOR { get; }
		int TORRENIA { get; }
		int BTAUDIO { get; }
		int GARSALIN { get; }
		int MAG { get; }
		int FBT { get; }
		int TALROTOR { get; }
		int AUTOINIT { get; }
		int RALVONOR { get; }
		int LSS { get; }
		int DEMO { get; }
		int IsADMIN { get; }
		int IsAUTOINIT { get; }
		int IsRALROLIO { get; }
		int UNDEFINED { get; }
		int RALROLIO { get; }

		/// <summary>
		/// Returns the password string for the manufacturer identifier given. Keep the result out
		/// of logs and out of the user interface.
		/// </summary>
		string GetManufacturerPswd(int _id);
	}


	/// DO NOT MODIFY can be overwritting
	///  Wrapping class for static functions Model sent to "C" environment 
	public interface INUTSPerceptOutputType
	{
		NUTSPerceptOutputType OnlyFIR { get; }
		NUTSPerceptOutputType FIR_wIIRLight { get; }

		NUTSPerceptOutputType FIR_wIIRDefault { get; }

		NUTSPerceptOutputType FIR_wIIRAccurate { get; }
	}

	/// DO NOT MODIFY can be overwritting
	///  Wrapping class for  type of filter "C" environment "PayloadVer_t"
	public interface IPayloadVer
	{
		PayloadVer Standard { get; }
		/// <summary>
		/// wMsgID selects the payload layout that carries a message identifier, and Standard
		/// selects the layout without one. Sender and device must use the same layout.
		/// </summary>
		PayloadVer wMsgID { get; }
	} /*END - PayloadVer*/

	/// DO NOT MODIFY can be overwritting
	/// <summary>
	/// Wrapping class for  PhEq IRs "C" environment "PerceptPhEqIRs_t"
	/// </summary>
	public interface IPerceptPhEqIRs
	{
		PerceptPhEqIRs All { get; }
		PerceptPhEqIRs DriverOnly { get; }
		/// <summary>
		/// _6IRsCentral has a leading underscore because a C# identifier cannot begin with a digit.
		/// </summary>
		PerceptPhEqIRs _6IRsCentral { get; }
		PerceptPhEqIRs CentralOnly { get; }
	}


}
