/*
 * Declares sequential-layout structs for device discovery, firmware records, network settings,
 * protocol packets, Percept thread settings and real-time status. Several embed the library's
 * enums or each other: RealTimeInfo nests a WarningDelayFlag, which holds two DelayOutOfRangeFlag
 * values. LayoutKind.Sequential keeps fields in declared order, so reordering or retyping a field
 * changes the layout any native counterpart sees. Only DiscoverdDeviceInfoMsg gives its arrays a
 * MarshalAs size.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Foundation;
using AppKit;
using CoreGraphics;
using Metal;
using ObjCRuntime;

// namespace Mac_CoreCommon
namespace Mac_CoreCommon
{
	// struct AsyncFlag
	[StructLayout (LayoutKind.Sequential)]
	public struct AsyncFlag
	{
		public int bAllMsg;
		public int bMultiPkg;
		public int bChangePage;
	}

	// struct AsyncMode
	[StructLayout (LayoutKind.Sequential)]
	public struct AsyncMode
	{
		public int bSend;
		public int bRcvd;
		public int bUDPMsg;
	}

	// struct DelayOutOfRangeFlag
	[StructLayout (LayoutKind.Sequential)]
	public struct DelayOutOfRangeFlag
	{
		public int bMinOutRange;
		public int bMaxOutRange;
	}

	// struct DiscoverdDeviceInfoMsg
	[StructLayout (LayoutKind.Sequential)]
	public unsafe struct DiscoverdDeviceInfoMsg
	{
		/// <summary>
		/// ByValArray with SizeConst 4 places exactly four bytes inline at this point in the
		/// layout, rather than a reference.
		/// </summary>
		[MarshalAs (UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] address;
		public int port;
		public ulong SN;
		/// <summary>
		/// The layout sets no CharSet, so the default Ansi marshalling applies. Each char field,
		/// and each element of name, crosses as one byte while managed code holds a two-byte char.
		/// </summary>
		public char bBusy;
		public char bBusy_byMe;
		public char bDHCP;
		public char isMock;
		/// <summary>
		/// Thirteen chars are stored inline, which fixes the offset of every field after it.
		/// </summary>
		[MarshalAs (UnmanagedType.ByValArray, SizeConst = 13)]
		public char[] name;
		public int fw_rev;
		/// <summary>
		/// FWType has a short underlying type, so this field takes two bytes in the layout.
		/// </summary>
		public FWType fw_type;
		public int multifw;
		public int man_id;
		/// <summary>
		/// Six bytes are stored inline at the end of the struct.
		/// </summary>
		[MarshalAs (UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] mac;
	}

	// struct FWRecord
	[StructLayout (LayoutKind.Sequential)]
	public struct FWRecord
	{
		public int len;
		public int address;
		public int type;
		public int[] data;
		public int checksum;
	}

	// struct NetworkInfo
	[StructLayout (LayoutKind.Sequential)]
	public struct NetworkInfo
	{
		public byte[] IP;
		public byte[] Gateway;
		public byte[] Submask;
		public byte[] MAC;
	}

	// struct PerceptThreadParams
	[StructLayout (LayoutKind.Sequential)]
	public struct PerceptThreadParams
	{
		public int hPerceptEnd;
		public int sample_rate;
		public int bModeStereo;
		public int error;
		public int irnum;
		public int irlen;
		/// <summary>
		/// These Percept enums all have a uint underlying type, so each takes four bytes, the same
		/// as the int fields around them.
		/// </summary>
		public PerceptEqType eqtype;
		public int eqlen;
		public int pheqlen;
		public int gainmax;
		public PerceptPerceptPrototype prototype;
		public PerceptInvModel invmodel;
		public PerceptPhEqType pheqtype;
		public PerceptPreEqAlgo preeq;
		public double[] eqcurve;
		public int bOutPlot;
		public int mod_freq_low;
		public int mod_freq_high;
		public int phase_freq_low;
		public int phase_freq_high;
		public sbyte nuts_path;
		public sbyte tmpdir;
	}

	// struct ProtoDataItem
	[StructLayout (LayoutKind.Sequential)]
	public struct ProtoDataItem
	{
		public byte[] snd_data;
		public int snd_size;
		public byte[] rcv_data;
		public int rcv_size;
		public AsyncMode async;
		/// <summary>
		/// An IntPtr is an opaque native address with the width of the platform pointer.
		/// </summary>
		public IntPtr errlog;
		public int timeout;
		public int snd_address;
		public int rcv_address;
		public int nAttempt;
	}

	// struct ProtoDataStruct
	[StructLayout (LayoutKind.Sequential)]
	public unsafe struct ProtoDataStruct
	{
		public int rcv_addr;
		public int snd_addr;
		public int len;
		public int idx_pkg;
		public int bFirst;
		/// <summary>
		/// This raw int pointer is why the struct is declared unsafe. It holds only an address, so
		/// the memory it points to must stay valid, and fixed if it is managed, for as long as the
		/// struct is used.
		/// </summary>
		public int* payload;
		public int err;
	}

	// struct RealTimeInfo
	[StructLayout (LayoutKind.Sequential)]
	public struct RealTimeInfo
	{
		public int hRef;
		public int err;
		/// <summary>
		/// info_type and block_ref use the uint-based GetRTInfo and GetRTBlockInfo, so each takes
		/// four bytes.
		/// </summary>
		public GetRTInfo info_type;
		public GetRTBlockInfo block_ref;
		public int ch_ref;
		public int bStreaming;
		public int bSPDIF_datapresent;
		public int bIdentify;
		public int curr_temp;
		public int bExtChange;
		public int bSourceChange;
		public int bStandBy;
		public int bHighPowerState;
		public int count_standby_error;
		public int bIdentEnd_DSPNotify;
		public int bIdentEnd;
		public int bBusyInfo;
		public int bBTConnected;
		public int bBTVisible;
		public sbyte[] BTname;
		public int bRTInfo_LowPower;
		public int bNeedRestart;
		public int bCPUOverload;
		public int bExtConnected;
		public int cpu_load;
		public int bWatchdogRestart;
		public int dante_sample_rate;
		public int bSpeakerPhase;
		public int bSpeakerPhase_Error;
		public int bDeviceEvent;
		public double input_ref;
		public double output_ref;
		public int bDiagnosticsRecEnd;
		/// <summary>
		/// The flag struct is embedded by value, which puts four ints inline here: delay_in's min
		/// and max flags, then delay_out's.
		/// </summary>
		public WarningDelayFlag warning_delay;
		public double[] vu1;
		public double[] vu2;
		public double[] vu3;
		public double[] vu4;
		public int[] vu5;
		public int[] vu6;
		public double[] vu7;
		public double[] vu8;
		public int[] flag1;
		public int[] flag2;
		public int[] flag3;
		public int[] flag4;
		public int[] debugvar;
	}

	// struct WarningDelayFlag
	[StructLayout (LayoutKind.Sequential)]
	public struct WarningDelayFlag
	{
		/// <summary>
		/// Each DelayOutOfRangeFlag is two ints, so this struct is four ints with delay_in first.
		/// </summary>
		public DelayOutOfRangeFlag delay_in;
		public DelayOutOfRangeFlag delay_out;
	}
}
