/*
 * Plain data holders for device-side state: board identity, preset routing maps, live and standby
 * settings, discovery and init bookkeeping, firmware records, resource layout, device logs,
 * password input and test results. Most Copy methods copy field by field into members the target's
 * constructor already allocated, so the target must be fully constructed first. The DataCompare
 * methods stop at the first differing field and append a class prefix plus that field's name to
 * errstr. Each SaveInFile/LoadFromFile pair must read fields in exactly the order they were
 * written, with rev deciding which later-added fields are present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using static XF_CoreShared.LogManager.MemberInfoGetting;
using Xamarin.Forms;

namespace XF_CoreShared
{
	/// <summary>
	/// The constructor sets out-of-range sentinels (255, UInt64.MaxValue, -1) with bValid false.
	/// CopyFrom takes SN from the source's daughterSN and is the only place that sets bValid to
	/// true.
	/// </summary>
	public class DaughterBoardInfo
	{
		public byte BoardVer;
		public UInt64 SN;
		public int manufacturer_id;
		public bool bValid;

		public DaughterBoardInfo()
		{
			BoardVer = 255;
			SN = UInt64.MaxValue;
			manufacturer_id = -1;
			bValid = false;
		}

		public void CopyFrom(BoardInfo src)
		{
			BoardVer = src.BoardVer;
			SN = src.daughterSN;
			manufacturer_id = src.manufacturer_id;
			bValid = true;
		}
	}

	public class PresetConnectionInfo
	{
		public MixerMap mixer;
		public XoverMap xo_out;
		public MixerMap xo_in;

		public int pinout_split;
		public int mixer_dim;
		public int xout_dim;
		public int xoin_dim;

		/// <summary>
		/// Parameter order is (npin, nmodin, nmodout), but the fields are assigned as mixer_dim,
		/// xoin_dim, xout_dim, so nmodin sizes xo_in and nmodout sizes xo_out. pinout_split stays
		/// -1 until a Copy overwrites it.
		/// </summary>
		public PresetConnectionInfo(int npin, int nmodin, int nmodout)
		{
			mixer_dim = npin;
			xout_dim = nmodout;
			xoin_dim = nmodin;

			mixer = new MixerMap(mixer_dim, null);
			xo_out = new XoverMap(xout_dim, null);
			xo_in = new MixerMap(xoin_dim, null);

			pinout_split = -1;
		}

		/// <summary>
		/// The dimension fields are not copied; only map contents are copied into the maps this
		/// instance already owns. The target must therefore be built with dimensions matching src,
		/// as PresetInfo.Copy does.
		/// </summary>
		public void Copy(PresetConnectionInfo src)
		{
			mixer.Copy(src.mixer, false);
			xo_out.Copy(src.xo_out);
			xo_in.Copy(src.xo_in, false);
			pinout_split = src.pinout_split;
		}
	}

	public class PresetInfo
	{
		public UInt32 id;
		public string label;
		public bool bEmpty;
		public bool IsWizardDataValid;

		public int map_size;
		public PresetConnectionInfo[] map;

		public PresetInfo()
		{
			label = string.Empty;
		}

		public void Copy (PresetInfo src)
		{
			id = src.id;
			label = src.label;
			bEmpty = src.bEmpty;
			IsWizardDataValid = src.IsWizardDataValid;
			map_size = src.map_size;

			// The new array's length comes from src.map.Length, not from map_size, and a fresh
			// PresetConnectionInfo is built for each entry so no map object is shared with src.
			map = new PresetConnectionInfo[src.map.Length];
			for (int i = 0; i < src.map.Length; i++)
			{
				// The arguments are passed as (mixer_dim, xoin_dim, xout_dim) to fit the
				// constructor's (npin, nmodin, nmodout) order; swapping the last two would
				// mis-size xo_in and xo_out.
				map[i] = new PresetConnectionInfo(src.map[i].mixer_dim, src.map[i].xoin_dim, src.map[i].xout_dim);
				map[i].Copy(src.map[i]);
			}
		}
	}

	public class LiveInfo
	{
		public int preset;
		public bool bModified;
		public bool bEmpty;
		public bool IsWizardDataValid;

		public LiveInfo()
		{
			preset = 0;
			bModified = false;
			bEmpty = true;
			IsWizardDataValid = false;
		}

		public void Copy(LiveInfo src)
		{
			preset = src.preset;
			bModified = src.bModified;
			bEmpty = src.bEmpty;
			IsWizardDataValid = src.IsWizardDataValid;
		}
	}

	public class ReconnectionFlag
	{
		public bool bReconnectWithSync;
		public bool bLastReconnectionFailed;
		public bool bGroupChanged;
		public FWType fwtype;

		public ReconnectionFlag()
		{

		}
	}

	public class StandbyParams
	{
		public bool bEnable;
		public double tostandby_time;
		public double wakeup_time;
		public double threshold;
		public bool wakeup_available;
		public int wakeup_thre;

		/// <summary>
		/// The defaults are standby disabled, tostandby_time 1200, wakeup_time 1, threshold -80,
		/// wakeup available and wakeup_thre 5. LoadFromFile keeps these values for fields an older
		/// rev does not contain.
		/// </summary>
		public StandbyParams()
		{
			bEnable = false;
			tostandby_time = 1200;
			wakeup_time = 1;
			threshold = -80;
			wakeup_available = true;
			wakeup_thre = 5;
		}
		public void Copy(StandbyParams src)
		{
			bEnable = src.bEnable;
			tostandby_time = src.tostandby_time;
			wakeup_time = src.wakeup_time;
			threshold = src.threshold;
			wakeup_available = src.wakeup_available;
			wakeup_thre = src.wakeup_thre;
		}

		/// <summary>
		/// The doubles are compared with exact !=. The prefix is appended even when all fields
		/// match. For example, if only threshold differs, errstr gains "StandbyParams - " followed
		/// by the name GetMemberName gives for threshold, and the later fields are not checked.
		/// </summary>
		public bool DataCompare(StandbyParams src, ref string errstr)
		{
			errstr += "StandbyParams - ";
			if (bEnable != src.bEnable)
			{
				errstr += GetMemberName(() => bEnable);
				return false;
			}
			if (tostandby_time != src.tostandby_time)
			{
				errstr += GetMemberName(() => tostandby_time);
				return false;
			}
			if (wakeup_time != src.wakeup_time)
			{
				errstr += GetMemberName(() => wakeup_time);
				return false;
			}
			if (threshold != src.threshold)
			{
				errstr += GetMemberName(() => threshold);
				return false;
			}
			if (wakeup_available != src.wakeup_available)
			{
				errstr += GetMemberName(() => wakeup_available);
				return false;
			}
			if (wakeup_thre != src.wakeup_thre)
			{
				errstr += GetMemberName(() => wakeup_thre);
				return false;
			}
			return true;
		}

		public void SaveInFile(BinaryWriter bw)
		{
			// The bools are written as 4-byte Int32 values of 1 or 0, so the full record is 4 + 8
			// + 8 + 8 + 4 + 4 = 40 bytes.
			bw.Write(bEnable ? 1 : 0);
			bw.Write(tostandby_time);
			bw.Write(wakeup_time);
			bw.Write(threshold);
			bw.Write(wakeup_available ? 1 : 0);
			bw.Write(wakeup_thre);
		}

		/// <summary>
		/// This reads in write order. A rev below RevChange.LOGDEVICEEVENT reads only the first
		/// four fields (28 bytes). Any stored value other than 1 loads as false.
		/// </summary>
		public void LoadFromFile(BinaryReader br, int rev)
		{
			bEnable = br.ReadInt32() == 1;
			tostandby_time = br.ReadDouble();
			wakeup_time = br.ReadDouble();
			threshold = br.ReadDouble();
			if (rev >= RevChange.LOGDEVICEEVENT)
			{
				wakeup_available = br.ReadInt32() == 1;
			}
			if (rev >= RevChange.WAKEUP_THRE)
			{
				wakeup_thre = br.ReadInt32();
			}
		}
	}

	public class AudioDataSettings
	{
		public bool bMicFront;

		public bool bSRDante;
		public SampleRateEnum SampleRate;
		public FrameSizeEnum FrameSize;
		public StandbyParams standby;
		public StandbyParams amplistandby;
		public AudioDataSettings()
		{
			bMicFront = false;

			bSRDante = false;
			SampleRate = SampleRateEnum._48000;
			FrameSize = FrameSizeEnum._128;
			standby = new StandbyParams();
			amplistandby = new StandbyParams();
		}

		public void Copy(AudioDataSettings src)
		{
			bMicFront = src.bMicFront;

			bSRDante = src.bSRDante;
			SampleRate = src.SampleRate;
			FrameSize = src.FrameSize;

			// The values are copied into this instance's own StandbyParams objects, so the two
			// AudioDataSettings never share standby state.
			standby.Copy(src.standby);
			amplistandby.Copy(src.amplistandby);
		}

		/// <summary>
		/// The nested compares add their own prefix. A mismatch in amplistandby alone yields
		/// "AudioDataSettings - StandbyParams - StandbyParams - " plus the field name, because
		/// standby's compare has already appended its prefix.
		/// </summary>
		public bool DataCompare(AudioDataSettings src, ref string errstr)
		{
			errstr += "AudioDataSettings - ";
			if (bMicFront != src.bMicFront)
			{
				errstr += GetMemberName(() => bMicFront);
				return false;
			}
			if (bSRDante != src.bSRDante)
			{
				errstr += GetMemberName(() => bSRDante);
				return false;
			}
			if (SampleRate != src.SampleRate)
			{
				errstr += GetMemberName(() => SampleRate);
				return false;
			}
			if (FrameSize != src.FrameSize)
			{
				errstr += GetMemberName(() => FrameSize);
				return false;
			}
			if (!standby.DataCompare(src.standby, ref errstr)) return false;
			if (!amplistandby.DataCompare(src.amplistandby, ref errstr)) return false;
			return true;
		}
	}

	public class DiscoveryDevParams
	{
		public DiscoveryMode mode;
		public UInt64 SN;
		public byte[] start_IP;
		public byte[] stop_IP;

		public int current_count;
		public bool bFromUI;

		public int n_pre;
		public bool bFirstSearch;
		public bool bSingleIP;
		public List<UInt64> discoveredSN;

		public bool bSilent;

		public int port;

		/// <summary>
		/// The fields that persist across searches are set here, and Reset then initialises the
		/// per-search fields.
		/// </summary>
		public DiscoveryDevParams(DiscoveryMode _mode, bool _bFromUI, int _n_pre)
		{
			bFirstSearch = true;
			mode = _mode;
			bFromUI = _bFromUI;

			n_pre = _n_pre;
			bSingleIP = false;
			bSilent = false;
			Reset();
		}

		/// <summary>
		/// This allocates a new discoveredSN list and new 4-byte IP arrays instead of clearing the
		/// old ones, so references obtained earlier keep the previous contents. mode, n_pre,
		/// bFirstSearch, bSingleIP, bSilent and bFromUI are left unchanged.
		/// </summary>
		public void Reset()
		{
			SN = 0;
			port = 0;
			discoveredSN = new List<UInt64>();
			start_IP = new byte[4];
			stop_IP = new byte[4];
			current_count = 0;
		}
	}

	public class InitDevParams
	{
		public List<UInt64> dev_doing;				//worker thread is initializing
		public List<UInt64> dev_tosync;				//worker thread should be initializing but it hasn' t started yet

		public InitDevParams()
		{
			dev_doing = new List<UInt64>();
			dev_tosync = new List<ulong>();

		}
	}

	/// <summary>
	/// data is a fixed 256-byte buffer, while len is a byte and so can hold at most 255.
	/// </summary>
	public class FWRecordMan
	{
		public byte len;
		public UInt16 address;
		public byte type;
		public byte[] data;
		public byte checksum;

		public FWRecordMan()
		{
			data = new byte[256];
			len = 0;
			address = 0;
			type = 0;
			checksum = 0;
		}

		public void Copy(FWRecordMan src)
		{
			// All 256 bytes are copied whatever the value of len, so src.data must be at least as
			// long as this buffer or Array.Copy throws.
			Array.Copy(src.data, data, data.Length);
			len = src.len;
			address = src.address;
			type = src.type;
			checksum = src.checksum;
		}
	}

	public class ManSplashScreenInfo
	{
		public UInt32 ID_SPLASH;
		public UInt32 ID_SPLASH_BIG;
		public int font_size;
		public Rect RText_ver;
		public UInt32 alignment;
		public string font_name;
		public ManSplashScreenInfo()
		{
			ID_SPLASH = 1;
			ID_SPLASH_BIG = 2;
			font_size = 14;
			RText_ver = new Rect(213, 137, 371, 152);

			// The Xamarin.Forms TextAlignment value is stored as its numeric value in a UInt32.
			alignment = (UInt32)TextAlignment.End;
			font_name = "Verdena";
		}
	}

	public class ManResourcesInfo
	{
		public ManSplashScreenInfo splash;
		public uint ID_ICON;

		public ManResourcesInfo()
		{
			ID_ICON = 0;
			splash = new ManSplashScreenInfo();
		}
	}

	public class CopyDeviceInfo
	{
		public bool bCopy;
		public int ID;
		public string model;
		public FWType fw_type;

		public CopyDeviceInfo()
		{
		}
	}

	public class BlockCoords
	{
		public object dev;
		public int lv;
		public int ch;
		public ApplicationTab tab;
		public int pindir;

		public BlockCoords()
		{
		}
	}

	public class DevStatisticsSessionInfo
	{
		public Int32 timeOn;
		public Int32 tempMax;
		public Int32 tempMin;
		public Int32 powerOnTemp;
		public Int32 powerOffTemp;

		public void CreateRandomValue()
		{
			Random r = new Random();
			timeOn = (Int32)(r.NextDouble() * 100);
			tempMax = (Int32)(r.NextDouble() * 100);
			tempMin = (Int32)(r.NextDouble() * 100);
			powerOnTemp = (Int32)(r.NextDouble() * 100);
			powerOffTemp = (Int32)(r.NextDouble() * 100);
		}

		public void SaveInFile(BinaryWriter bw)
		{
			bw.Write(timeOn);
			bw.Write(tempMax);
			bw.Write(tempMin);
			bw.Write(powerOnTemp);
			bw.Write(powerOffTemp);
		}

		/// <summary>
		/// This reads five Int32 values in the same order SaveInFile writes them. If the stream is
		/// too short, ReadInt32 throws and the method does not return false.
		/// </summary>
		public bool LoadFromFile(int rev, BinaryReader br)
		{
			timeOn = br.ReadInt32();
			tempMax = br.ReadInt32();
			tempMin = br.ReadInt32();
			powerOnTemp = br.ReadInt32();
			powerOffTemp = br.ReadInt32();

			return true;
		}
	}

	public class DevLogEntryInfo
	{
		public bool bValid;

		public byte nPage;
		public UInt32 idPage;

		public byte[] data;

		public DevLogEntryInfo()
		{
			bValid = false;

			nPage = 0;
			idPage = 0;

			data = new byte[CommonDef.DEVLOG_VECTDATALEN];
		}

		/// <summary>
		/// The layout is an Int32 flag, nPage widened to Int32, a UInt32 idPage, then
		/// DEVLOG_VECTDATALEN raw bytes, for 12 bytes plus the data length.
		/// </summary>
		public void SaveInFile(BinaryWriter bw)
		{
			bw.Write(bValid ? 1 : 0);

			bw.Write((int)nPage);
			bw.Write(idPage);

			for (int i = 0; i < CommonDef.DEVLOG_VECTDATALEN; i++)
			{
				bw.Write(data[i]);
			}

		}
		public void LoadFromFile(BinaryReader br)
		{
			bValid = (br.ReadInt32() == 1);

			// nPage was stored as an Int32 and is narrowed back to byte, which keeps only the low
			// 8 bits.
			nPage = (byte)br.ReadInt32();
			idPage = br.ReadUInt32();

			for (int i = 0; i < CommonDef.DEVLOG_VECTDATALEN; i++)
			{
				data[i] = br.ReadByte();
			}
		}
	}

	public class EnterPasswordParams
	{
		public EnterPasswordType type;
		public char[] password;

		public EnterPasswordParams()
		{
			type = EnterPasswordType.FromUnlockDevice;
			// The password buffer has a fixed length of 6, and CopyFrom copies exactly 6 chars, so
			// a source array shorter than that makes Array.Copy throw.
			password = new char[6];
		}

		public void CopyFrom(EnterPasswordParams src)
		{
			type = src.type;
			Array.Copy(src.password, password, 6);
		}
	}

	public class MsgBoxInfo
	{
		public Int32 chksum;
		public bool bDontShowAgain;
		public bool bCheckVal;

		public bool bFlagInit;

		public object m_hWnd;
		public object CHK_dontask;

		public MsgBoxInfo()
		{
		}
	}

	public class TestReportBool
	{
		public bool bPhase;
		public bool gain;
		public bool dev;
		public bool SNR;
		public bool INnoise;
		public bool delay;
		public bool thd;
		public bool volt;
		public bool temp;
		public bool bSPDIF_datapresent;
		public bool bIdentify;
		public bool out_level;

		/// <summary>
		/// Unlike the other flags, this one is nullable, so it also has an unset state besides true
		/// and false.
		/// </summary>
		public bool? bOutLvl_dB;
		public bool bump_peak_on;
		public bool bump_peak_off;
		public bool bump_rms_on;
		public bool bump_rms_off;

		public TestReportBool()
		{
		}
	}
}
