/*
 * Declares the numeric enums shared across the wrapper layers, from scale steps and application
 * tabs to filter kinds, error codes and firmware types. Most members take implicit values counted
 * from 0 in declaration order, so a member's position is its number and reordering changes what
 * stored values mean. Some enums pin values, mix in negative sentinels or jump to high codes, and
 * several include a LastEnum-style member equal to the count of the members above it.
 */
namespace XF_CoreCommon
{
	/// <summary>
	/// Shared enums behind the wrapper interfaces. Underlying types and values equal those of the
	/// Mac_CoreCommon enums, because the MacOS adapters convert between the two by numeric cast.
	/// </summary>
	public enum AmpMaxScaleMan : uint
	{
		/// <summary>
		/// a10 is 0 and a50 is 2: the value is a step index, not the amp figure.
		/// </summary>
		a10,
		a20,
		a50,
		a100,
		a200
	}

	public enum VoltMaxScaleMan : uint
	{
		/// <summary>
		/// Same scheme: v100 is 2 and v400 is 4.
		/// </summary>
		v20,
		v40,
		v100,
		v200,
		v400
	}

	public enum ApplicationTab : int
	{
		/// <summary>
		/// The negative members sit outside the block range, and config to percept are pinned 0 to
		/// 29, so a new tab needs the next free number, 30, rather than a position.
		/// </summary>
		all = -99,
		allinput = -98,
		alloutput = -97,
		other = -1,
		config = 0,
		eqin1 = 1,
		xover = 2,
		eqout1 = 3,
		eqout2 = 4,
		delayin = 5,
		gainin = 6,
		delayout = 7,
		gainout = 8,
		limiter = 9,
		compressor = 10,
		firout = 11,
		mixer = 12,
		group = 13,
		vbass = 14,
		nmasking = 15,
		iir = 16,
		anc = 17,
		phaseinv = 18,
		eqdyn = 19,
		speaker = 20,
		audio3D = 21,
		delayoverlay = 22,
		gainoverlay = 23,
		monitor = 24,
		multilim = 25,
		firin = 26,
		eqin2 = 27,
		outmodule = 28,
		percept = 29
	}

	public enum CompVersion : int
	{
		/// <summary>
		/// Each name is a 0-based index; UPDATEBTFW is 12.
		/// </summary>
		FILEMULTIPOINT,
		TEMPREC,
		FILEPRESET,
		FILESETUP,
		FILESPEAKER,
		FILEMODULE,
		FILEDEVICE,
		FILETARGET,
		FILEMAP,
		FILEZONE,
		FILEFIR,
		FILEPERCEPT,
		UPDATEBTFW
	}

	public enum DiscoveryMode : uint
	{
		All,
		byIP,
		bySN,
		FastUDP,
		FastUDP_noList
	}

	public enum EQDynCurve : uint
	{
		peq,
		target,
		current
	}

	public enum EQFilterType : uint
	{
		/// <summary>
		/// Bell_Buttw is 0 and LinkwitzTransform is 24, so EQFilterType_LastEnum, at 25, equals the
		/// count of real filter types.
		/// </summary>
		Bell_Buttw,
		Bell_Cheb1,
		ShelvingLP_6dB,
		ShelvingHP_6dB,
		ShelvingLP_12dB,
		ShelvingHP_12dB,
		LowPass_Buttw_6dB,
		LowPass_Cheb1_6dB,
		HighPass_Buttw_6dB,
		HighPass_Cheb1_6dB,
		LowPass_Buttw_12dB,
		LowPass_Cheb1_12dB,
		HighPass_Buttw_12dB,
		HighPass_Cheb1_12dB,
		BandPass_Buttw,
		BandPass_Cheb1,
		ResonantLP,
		ResonantHP,
		Notch,
		AllPass_angle,
		AllPass_180,
		BristowJohnson,
		ShelvingLP_VariQ,
		ShelvingHP_VariQ,
		LinkwitzTransform,
		EQFilterType_LastEnum
	}

	public enum EQType : int
	{
		GEQ30,
		PEQ5p2,
		PEQ10,
		PhEQ,
		GroupPEQ5,
		PEQ10_v15b,
		PhEQ_v15b,
		/// <summary>
		/// EnumLast is 7, the count of the members above it; Unknown sits at -1, outside that
		/// range.
		/// </summary>
		EnumLast,
		Unknown = -1
	}

	/// <summary>
	/// Numbers equal Mac_CoreCommon.ErrorLogEnum; the names are the shared spellings. Cancel and
	/// the GotoTask_ codes are results of task lists only and have no native counterpart.
	/// </summary>
	public enum ErrorLog : uint
	{
		/// <summary>
		/// Success is 0 and each unassigned member is one above the previous, so Genericcom is 1
		/// and UpdatefwNeedconf is 87; inserting a member here shifts every later number.
		/// </summary>
		Success,
		Genericcom,
		Checksum,
		Ackerror,
		Acktimeout,
		Ackoverload,
		Ackunknown,
		Msglen,
		Senderaddr,
		Rcvdaddr,
		Nullpointer,
		Msginvalid,
		Synchfailed,
		Dspoffline,
		Com,
		Invaliddata,
		Blankdsp,
		Interruptedbytheuser,
		Dsppause,
		Dspdisconnected,
		Dspnotsupported,
		UpdatefwFailed,
		Dsponrescuemode,
		SendpkgFailed,
		FircustomNotaps,
		GetparamsChmismatch,
		Dspinvaliddata,
		Thereisanotherone,
		Wrongsender,
		Idxpckginconsistent,
		Grouplistfull,
		Groupalreadysel,
		Opcodenotimplemented,
		Nomsg,
		Rescuemoderror,
		Ipalredyexist,
		Invalidheader,
		Invalidlen,
		Manufacturerid,
		Changeipfailed,
		Reconnectfailed,
		IdentLowlevel,
		IdentNoisyenv,
		IdentInvalidirMono,
		IdentInvalidirLeft,
		IdentInvalidirRight,
		IdentNomic,
		Loadingfile,
		Filenotfound,
		IdentWarningirMono,
		IdentWarningirLeft,
		IdentWarningirRight,
		IdentInvalidirSub,
		IdentWarningirSub,
		Ackwarningstream,
		AckerrorAsync,
		Servererror,
		Invalidsn,
		Dspstandby,
		PRESETwLIVE,
		Presetdefault,
		FactorypresetNotpresent,
		LivememNotpresent,
		Bluetoothmodelmismatch,
		Savingfile,
		StatemachineOpcoderror,
		Msgnotqueued,
		StatemachineTimeout,
		Ackbusy,
		OpenfileNumchmax,
		OpenfileVersion,
		OpenfileHeader,
		OpenfileUnmanexception,
		OpenfileLoaddata,
		OpenfileFwtype,
		OpenfileChecksum,
		Statemachinebusy,
		Needtcprestart,
		MsglenTooLong,
		UpdatefwNeedchangefw,
		UpdatefwNeedreset,
		GetParamsLVMismatch,
		GetParamsIsEQCustom,
		NeedToLockFIR,
		InvalidModel,
		FIRCustomNeedNextPkg,
		NoData,
		UpdatefwNeedconf,
		/// <summary>
		/// Restarts the count: IdentPerceptLoadlibrary is 0x402 and IdentMissingDevack is 0x407.
		/// </summary>
		IdentPerceptTimeout = 0x401,
		IdentPerceptLoadlibrary,
		IdentPerceptGetproccaddr,
		IdentPerceptNutslibrary,
		IdentStateInconsistent,
		IdentFileCreate,
		IdentMissingDevack,
		UpdfwHeader = 0x1100,
		WaitobjTimeout = 0x102,
		WaitobjAbandoned = 0x80,
		WaitobjFailed = 0x81,
		/// <summary>
		/// Counts on from WaitobjFailed: Cancel is 0x82, GotoTask_Error 0x83, GotoTask_OK 0x84 and
		/// GotoTask_Exit 0x85, all above 87, so no two ErrorLog members share a number.
		/// </summary>
		Cancel,
		GotoTask_Error,
		GotoTask_OK,
		GotoTask_Exit
	}

	public enum FIRFilterDesign : uint
	{
		Windowing,
		ParksMcClellan,
		IFIR,
		Eigen
	}

	public enum FIRFilterError : int
	{
		/// <summary>
		/// Success is 0; each error is a distinct negative value from -1 to -11.
		/// </summary>
		Success,
		TransBand = -1,
		OrderLow = -2,
		OrderEven = -3,
		SlopeLow = -4,
		FilterType = -5,
		SampleRate = -6,
		NullVect = -7,
		WarningDec = -8,
		FreqTooHigh = -9,
		FreqTooLow = -10,
		InvalidParams = -11
	}

	public enum FIRFilterPM : uint
	{
		Standard,
		FixedOrder,
		FixedSlope
	}

	public enum FIRFilterWin : uint
	{
		Bartlett,
		Blackman,
		Hamming,
		Hann,
		LastEnum
	}

	public enum FIRRipple : uint
	{
		r60 = 60,
		r80 = 80,
		r100 = 100
	}

	public enum FWType : short
	{
		/// <summary>
		/// Notdef is 0x7fff, the largest short; Unknown, NoProc and Bootloader are negative, and
		/// real firmware types count up from 0.
		/// </summary>
		Notdef = 0x7fff,
		Unknown = -99,
		NoProc = -2,
		Bootloader = -1,
		NOS = 0,
		NMA = 1,
		ANC = 2,
		BTAudio = 3,
		Audio3D = 4,
		Arch = 5,
		SOLNEREX_Spk = 6,
		SOLNEREX_Sub = 7,
		NOSwFIRIN = 8,
		SOLNEREX_Spk_Adv = 9,
		SOLNEREX_Sub_Adv = 10,
		/// <summary>
		/// MultiFW is 1000, and the next two, written in hex, are 1001 and 1002.
		/// </summary>
		MultiFW = 1000,
		NOSANC = 0x3e9,
		NMAANC = 0x3ea,
		/// <summary>
		/// Slots of FirmwareInfo.target: the main target and the second target of a multi-firmware
		/// device.
		/// </summary>
		M11 = 0,
		/// <summary>
		/// M22 shares 1 with NMA as M11 shares 0 with NOS, so converting 0 or 1 to text can yield
		/// either name of the pair.
		/// </summary>
		M22 = 1
	}

	public enum FilterShape : uint
	{
		No,
		HP,
		LP,
		BP,
		AP,
		LastEnum,
		/// <summary>
		/// LastEnum is 5, the count of shapes before it; Filter_BS sits apart at 100.
		/// </summary>
		Filter_BS = 100
	}

	public enum FindDelayAlgoMan : uint
	{
		Peak,
		_20dB,
		_10perc,
		MinPH,
		LowFilt
	}

	/// <summary>
	/// Arch takes 2, the value the native enum leaves unnamed; the request carries this field in
	/// two bits.
	/// </summary>
	public enum GetRTBlockInfoMan : uint
	{
		Compressor,
		Limiter,
		Arch,
		DynEQ,
		RTA,
		None = 15
	}

	public enum GetRTInfoMan : uint
	{
		KeepAlive,
		VUMeter,
		CPULoad,
		AmpliMonitor
	}

	public enum NUTSPerceptOutputType : int
	{
		OnlyFIR,
		FIR_wIIRLight,
		FIR_wIIRDefault,
		FIR_wIIRAccurate,
		FIRpIIRCombo
	}

	public enum PayloadVer : uint
	{
		Standard,
		wMsgID
	}

	public enum PerceptEqType : uint
	{
		Soft,
		Medium,
		Hard
	}

	public enum PerceptFilterType : int
	{
		NotUsed = -1,
		FIR,
		IIR_Cascade_Front,
		IIR_Parallel,
		IIR_Cascade_Channel,
		FIRpIIR_Combo,
		FIRpIIR_Combo_wPhEQ
	}

	public enum PerceptInvModel : uint
	{
		KirkebyNelson,
		FastLMS,
		LPCmodel
	}

	public enum PerceptPerceptPrototype : uint
	{
		Fuzzy,
		Mean,
		Median,
		MinMax
	}

	public enum PerceptPhEqIRs : int
	{
		All,
		DriverOnly,
		_6IRsCentral,
		CentralOnly
	}

	public enum PerceptPhEqType : uint
	{
		None,
		GroupDelay,
		PhaseDelay,
		Radlovic,
		APGroupDelay,
		FDWModel,
		Eclipse
	}

	public enum PerceptPreEqAlgo : uint
	{
		TimePart1,
		TimePart2,
		FreqSmoot,
		QuasiAnechoic,
		FDWModel,
		VariableFreqSmooth,
		VARSmooth,
		PSYSmooth,
		ExcessPhase
	}

	public enum ProtocolType : uint
	{
		Standard,
		HighLevel
	}

	public enum SendRecordType : uint
	{
		Micro,
		Dsp,
		Bmp
	}

	public enum XoverProt : uint
	{
		Butterworth,
		Linkwitz,
		Bessel,
		/// <summary>
		/// XOP_LastEnum is 3, the number of crossover types above it.
		/// </summary>
		XOP_LastEnum
	}
}
