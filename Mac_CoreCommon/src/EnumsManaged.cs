/*
 * Declares the named numeric constants the library shares: module tabs, EQ, FIR and crossover
 * filter options, firmware types, error codes, delay search methods and real-time info selectors.
 * Most come in pairs, such as EQType and EQTypeEnum or GetRTInfo and GetRTInfoMan, whose members
 * line up value for value, so a numeric cast between partners keeps the meaning. XoverProt and
 * XoverProtEnum are offset by one, and FIRFilterErrorEnum lacks the last three codes of
 * FIRFilterError. Each enum fixes its underlying type (uint, int or short), which sets its size
 * when it appears in a struct and whether it can hold negative values.
 */
using System.Runtime.Versioning;
using Foundation;
using AppKit;
using CoreGraphics;
using Metal;
using ObjCRuntime;

// namespace Mac_CoreCommon
namespace Mac_CoreCommon
{
	// enum AmpMaxScaleMan
	public enum AmpMaxScaleMan : uint
	{
		/// <summary>
		/// Members take implicit values 0 through 4, so (uint)a10 is 0 and (uint)a200 is 4, not the
		/// figure written in the name.
		/// </summary>
		a10,
		a20,
		a50,
		a100,
		a200
	}

	// enum AppTab
	public enum AppTab : int
	{
		/// <summary>
		/// The values -99, -98, -97 and -1 lie outside the 0 to 29 range that the other members
		/// fill without gaps, and they need the signed int underlying type.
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

	// enum CompVersion
	public enum CompVersion : int
	{
		/// <summary>
		/// Values run from 0 to 12 in declaration order, and a CompVersion is what GetSWRevChange
		/// receives, so reordering members changes the number that call gets.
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

	// enum DiscoveryModeEnum
	public enum DiscoveryModeEnum : uint
	{
		All,
		byIP,
		bySN,
		FastUDP,
		FastUDP_noList
	}

	// enum EQDynCurve
	public enum EQDynCurve : uint
	{
		/// <summary>
		/// EQDynCurve and EQDynCurveEnum both give peq 0, target 1 and current 2.
		/// </summary>
		peq,
		target,
		current
	}

	// enum EQDynCurveEnum
	public enum EQDynCurveEnum : uint
	{
		peq,
		target,
		current
	}

	// enum EQFilterType
	public enum EQFilterType : uint
	{
		/// <summary>
		/// The 25 filter types take values 0 to 24, so EQFilterType_LastEnum is 25, the count of
		/// members before it. EQFilterTypeEnum has the same order, and its LastEnum is also 25.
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

	// enum EQFilterTypeEnum
	public enum EQFilterTypeEnum : uint
	{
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
		LastEnum
	}

	// enum EQType
	public enum EQType : int
	{
		/// <summary>
		/// EnumLast is 7, the number of types before it. EQType_Unknown is pinned to -1, outside
		/// that range, which needs the signed underlying type. EQTypeEnum matches, with Unknown in
		/// place of EQType_Unknown.
		/// </summary>
		Geq30,
		PEQ5p2,
		Peq10,
		PhEQ,
		GroupPEQ5,
		PEQ10_v15b,
		PhEQ_v15b,
		EnumLast,
		EQType_Unknown = -1
	}

	// enum EQTypeEnum
	public enum EQTypeEnum : int
	{
		Geq30,
		PEQ5p2,
		Peq10,
		PhEQ,
		GroupPEQ5,
		PEQ10_v15b,
		PhEQ_v15b,
		EnumLast,
		Unknown = -1
	}

	// enum ErrorLogEnum
	public enum ErrorLogEnum : uint
	{
		/// <summary>
		/// Success is 0 and each following member counts up by one, so UpdatefwNeedconf is 87.
		/// Inserting a member anywhere in this run renumbers everything after it.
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
		MsglenToolong,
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
		/// The explicit 0x401 restarts the numbering, so the six members that follow take 0x402
		/// through 0x407.
		/// </summary>
		IdentErrorPerceptTimeout = 0x401,
		IdentErrorPerceptLoadlibrary,
		IdentErrorPerceptGetproccaddr,
		IdentErrorPerceptNutslibrary,
		IdentErrorStateInconsistent,
		IdentErrorFileCreate,
		IdentErrorMissingDevack,
		/// <summary>
		/// These four have explicit values: 0x1100, then 258, 128 and 129. None of them collides
		/// with the 0 to 87 run or the 0x401 to 0x407 run.
		/// </summary>
		UpdfwHeader = 0x1100,
		WaitTimeout = 0x102,
		WaitAbandoned = 0x80,
		WaitFailed = 0x81
	}

	// enum FIRDesignMehtodEnum
	public enum FIRDesignMehtodEnum : uint
	{
		/// <summary>
		/// Windowing 0 and ParksMcClellan 1 match the first two members of FIRFilterDesign, which
		/// adds IFIR 2 and Eigen 3.
		/// </summary>
		Windowing,
		ParksMcClellan
	}

	// enum FIRFilterDesign
	public enum FIRFilterDesign : uint
	{
		Windowing,
		ParksMcClellan,
		IFIR,
		Eigen
	}

	// enum FIRFilterError
	public enum FIRFilterError : int
	{
		/// <summary>
		/// Success is 0 and the error codes count down from -1 to -11. FIRFilterErrorEnum stops at
		/// WarningDec (-8), so casting -9, -10 or -11 into it yields a value with no name.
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

	// enum FIRFilterErrorEnum
	public enum FIRFilterErrorEnum : int
	{
		Success,
		TransBand = -1,
		OrderLow = -2,
		OrderEven = -3,
		SlopeLow = -4,
		FilterType = -5,
		SampleRate = -6,
		NullVect = -7,
		WarningDec = -8
	}

	// enum FIRFilterPM
	public enum FIRFilterPM : uint
	{
		Standard,
		FixedOrder,
		FixedSlope
	}

	// enum FIRFilterPMEnum
	public enum FIRFilterPMEnum : uint
	{
		Standard,
		FixedOrder,
		FixedSlope
	}

	// enum FIRFilterWin
	public enum FIRFilterWin : uint
	{
		/// <summary>
		/// Bartlett to Hann take 0 to 3, and LastEnum is 4, the number of windows. FIRFilterWinEnum
		/// matches.
		/// </summary>
		Bartlett,
		Blackman,
		Hamming,
		Hann,
		LastEnum
	}

	// enum FIRFilterWinEnum
	public enum FIRFilterWinEnum : uint
	{
		Bartlett,
		Blackman,
		Hamming,
		Hann,
		LastEnum
	}

	// enum FIRRipple
	public enum FIRRipple : uint
	{
		/// <summary>
		/// Because the values are explicit, each numeric value equals the figure in the name, for
		/// example (uint)r80 is 80. FIRRippleEnum holds the same 60, 80 and 100.
		/// </summary>
		r60 = 60,
		r80 = 80,
		r100 = 100
	}

	// enum FIRRippleEnum
	public enum FIRRippleEnum : uint
	{
		FIRRipple_60 = 60,
		FIRRipple_80 = 80,
		FIRRipple_100 = 100
	}

	// enum FWType
	public enum FWType : short
	{
		/// <summary>
		/// The underlying type is short, so Notdef at 0x7fff is 32767, the largest value a short
		/// holds. MultiFW is 1000, and the hex literals give NosAnc 1001 and NmaAnc 1002.
		/// </summary>
		Notdef = 0x7fff,
		Unknown = -99,
		NoProc = -2,
		Bootloader = -1,
		Nos = 0,
		Nma = 1,
		Anc = 2,
		BTAudio = 3,
		Audio3D = 4,
		Arch = 5,
		SOLNEREX_Spk = 6,
		SOLNEREX_Sub = 7,
		NOSwFIRIN = 8,
		SOLNEREX_Spk_Adv = 9,
		SOLNEREX_Sub_Adv = 10,
		MultiFW = 1000,
		NosAnc = 0x3e9,
		NmaAnc = 0x3ea
	}

	// enum FilterShape
	public enum FilterShape : uint
	{
		/// <summary>
		/// No to Ap take 0 to 4 and LastEnum is 5. Filter_BS is pinned at 100, outside that range,
		/// so counting up to LastEnum never reaches it. FilterShapeEnum matches, with Bs at 100.
		/// </summary>
		No,
		Hp,
		Lp,
		Bp,
		Ap,
		LastEnum,
		Filter_BS = 100
	}

	// enum FilterShapeEnum
	public enum FilterShapeEnum : uint
	{
		No,
		Hp,
		Lp,
		Bp,
		Ap,
		LastEnum,
		Bs = 100
	}

	// enum FindDelayAlgo
	public enum FindDelayAlgo : uint
	{
		/// <summary>
		/// FindDelayAlgo and FindDelayAlgoMan both run 0 to 4 in the same order, although the names
		/// differ.
		/// </summary>
		Peak,
		Delay_20db,
		Delay_10perc,
		MinPh,
		LowFilt
	}

	// enum FindDelayAlgoMan
	public enum FindDelayAlgoMan : uint
	{
		Peak,
		_20dB,
		_10perc,
		MinPH,
		LowFilt
	}

	// enum GetRTBlockInfo
	public enum GetRTBlockInfo : uint
	{
		/// <summary>
		/// Compressor is 0 and Limiter is 1. DynEQ is pinned at 3, which leaves 2 unnamed; RTA
		/// follows at 4, and None is 15. GetRTBlockInfoMan matches.
		/// </summary>
		Compressor,
		Limiter,
		DynEQ = 3,
		RTA,
		None = 15
	}

	// enum GetRTBlockInfoMan
	public enum GetRTBlockInfoMan : uint
	{
		Compressor,
		Limiter,
		DynEQ = 3,
		RTA,
		None = 15
	}

	// enum GetRTInfo
	public enum GetRTInfo : uint
	{
		/// <summary>
		/// KeepAlive to AmpliMonitor take 0 to 3, and GetRTInfoMan matches. This type sets
		/// RealTimeInfo.info_type.
		/// </summary>
		KeepAlive,
		VUMeter,
		CPULoad,
		AmpliMonitor
	}

	// enum GetRTInfoMan
	public enum GetRTInfoMan : uint
	{
		KeepAlive,
		VUMeter,
		CPULoad,
		AmpliMonitor
	}

	// enum NUTSPerceptOutputType
	public enum NUTSPerceptOutputType : int
	{
		OnlyFIR,
		FIR_wIIRLight,
		FIR_wIIRDefault,
		FIR_wIIRAccurate,
		FIRpIIRCombo
	}

	// enum PayloadVer
	public enum PayloadVer : uint
	{
		Standard,
		wMsgID
	}

	// enum PerceptEqType
	public enum PerceptEqType : uint
	{
		Soft,
		Medium,
		Hard
	}

	// enum PerceptFilterType
	public enum PerceptFilterType : int
	{
		/// <summary>
		/// Pinning NotUsed to -1 makes FIR 0, with FIRpIIR_Combo_wPhEQ last at 5.
		/// </summary>
		NotUsed = -1,
		FIR,
		IIR_Cascade_Front,
		IIR_Parallel,
		IIR_Cascade_Channel,
		FIRpIIR_Combo,
		FIRpIIR_Combo_wPhEQ
	}

	// enum PerceptInvModel
	public enum PerceptInvModel : uint
	{
		KirkebyNelson,
		FastLMS,
		LPCmodel
	}

	// enum PerceptPerceptPrototype
	public enum PerceptPerceptPrototype : uint
	{
		Fuzzy,
		Mean,
		Median,
		MinMax
	}

	// enum PerceptPhEqIRs
	public enum PerceptPhEqIRs : int
	{
		All,
		DriverOnly,
		_6IRsCentral,
		CentralOnly
	}

	// enum PerceptPhEqType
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

	// enum PerceptPreEqAlgo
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

	// enum ProtocolType
	public enum ProtocolType : uint
	{
		Standard,
		HighLevel
	}

	// enum SendRecordType
	public enum SendRecordType : uint
	{
		Micro,
		Dsp,
		Bmp
	}

	// enum VoltMaxScaleMan
	public enum VoltMaxScaleMan : uint
	{
		/// <summary>
		/// Like AmpMaxScaleMan, the values are positions 0 to 4, so v400 is 4.
		/// </summary>
		v20,
		v40,
		v100,
		v200,
		v400
	}

	// enum XoverProt
	public enum XoverProt : uint
	{
		/// <summary>
		/// XoverProt starts Butterworth at 0, while XoverProtEnum starts it at 1, so a plain
		/// numeric cast shifts the name. For example, XoverProt.Linkwitz (1) becomes
		/// XoverProtEnum.Butterworth.
		/// </summary>
		Butterworth,
		Linkwitz,
		Bessel,
		XOP_LastEnum
	}

	// enum XoverProtEnum
	public enum XoverProtEnum : uint
	{
		Butterworth = 1,
		Linkwitz,
		Bessel,
		LastEnum
	}
}
