/*
 * Holds plain data records used across the shared core, plus two parts with real logic. TestReport
 * stores measured values and decides pass or fail by checking each one against the same field of a
 * minimum report and a maximum report, choosing which fields to check from the test type.
 * KeepAliveErrorManager counts failed keep-alive attempts. Each time the limit is reached it
 * doubles a division factor, and a one-minute timer halves it again while raising a restore event.
 * The other classes mostly set defaults in their constructors and offer small copy helpers.
 */
using System;
using System.Collections.Generic;
using XF_CoreCommon;

namespace XF_CoreShared
{
    public class TestReport
    {
        public bool bPhase;
        public double gain;
        public double dev;
        public double SNR;
        public double INnoise;
        public double delay;
        public double thd;
        public double volt;
        public double temp;
        public double analogval;
        public bool bSPDIF_datapresent;
        public bool bIdentify;
        public double out_level;
        public bool? bOutLvl_dB;
        public double bump_peak_on;
        public double bump_peak_off;
        public double bump_rms_on;
        public double bump_rms_off;
        public int nPowerOn; // statistics
        public int timeTotOn;
        public int timeTotDspOn;
        public int timeMaxOn;
        public int timeMaxDspOn;
        public int tempMax;
        public int nWakeUp;


        /// <summary>
        /// Copies each field of src into this instance, including the nullable bOutLvl_dB, so a
        /// caller can reuse an existing report object.
        /// </summary>
        public void Copy(TestReport src)
        {
            this.bPhase = src.bPhase;
            this.gain = src.gain;
            this.dev = src.dev;
            this.SNR = src.SNR;
            this.INnoise = src.INnoise;
            this.delay = src.delay;
            this.thd = src.thd;
            this.volt = src.volt;
            this.temp = src.temp;
            this.analogval = src.analogval;
            this.out_level = src.out_level;
            this.bOutLvl_dB = src.bOutLvl_dB;
            this.bSPDIF_datapresent = src.bSPDIF_datapresent;
            this.bIdentify = src.bIdentify;
            this.bump_peak_on = src.bump_peak_on;
            this.bump_peak_off = src.bump_peak_off;
            this.bump_rms_on = src.bump_rms_on;
            this.bump_rms_off = src.bump_rms_off;
            this.nPowerOn = src.nPowerOn;
            this.timeTotOn = src.timeTotOn;
            this.timeTotDspOn = src.timeTotDspOn;
            this.timeMaxOn = src.timeMaxOn;
            this.timeMaxDspOn = src.timeMaxDspOn;
            this.tempMax = src.tempMax;
            this.nWakeUp = src.nWakeUp; 
        }

        /// <summary>
        /// Inclusive on both ends, so min 0, max 10, val 10 passes; a NaN value always fails
        /// because both comparisons are false.
        /// </summary>
        public static bool IsParamInRange(double min, double max, double val)
        {
            return (val >= min && val <= max);
        }


        /// <summary>
        /// Returns true only when every field checked for the given type lies within the same
        /// fields of min and max. Any type not handled below ends at the final return false.
        /// </summary>
        public bool TestPassed(TestType type, TestReport min, TestReport max,int iList=1) // 이것이 판정  
        {
            if (type == TestType.ElecTest)
            {
                // With iList 2, the electrical test checks only the two "on" bump values and
                // ignores phase, gain and the rest.
                if (iList == 2)
                {
                    if (IsParamInRange(min.bump_peak_on, max.bump_peak_on, bump_peak_on) && IsParamInRange(min.bump_rms_on, max.bump_rms_on, bump_rms_on))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // The phase flag must be true on its own, with no range. out_level is checked
                    // only when bOutLvl_dB holds a value, either true or false; a null flag skips
                    // that check.
                    if (this.bPhase &&
                     IsParamInRange(min.gain, max.gain, this.gain) &&
                     IsParamInRange(min.dev, max.dev, this.dev) &&
                     IsParamInRange(min.SNR, max.SNR, this.SNR) &&
                     IsParamInRange(min.INnoise, max.INnoise, this.INnoise) &&
                     IsParamInRange(min.delay, max.delay, this.delay) &&
                     IsParamInRange(min.thd, max.thd, this.thd) &&
                     (this.bOutLvl_dB.HasValue ? IsParamInRange(min.out_level, max.out_level, this.out_level) : true)
                     )
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else if (type == TestType.AmpliTest)
            {
                if (IsParamInRange(min.volt, max.volt, this.volt) &&
                    IsParamInRange(min.temp, max.temp, this.temp)
                    )
                {
                    return true;
                }
            }
            else if (type == TestType.TempTest)
            {
                if (IsParamInRange(min.temp, max.temp, this.temp))
                {
                    return true;
                }
            }
            else if (type == TestType.StatisticsTest)
            {
                // The statistics fields are ints, widened to double for the range check.
                if (IsParamInRange(min.nPowerOn, max.nPowerOn, this.nPowerOn) &&
                    IsParamInRange(min.timeTotOn, max.timeTotOn, this.timeTotOn) &&
                    IsParamInRange(min.timeTotDspOn, max.timeTotDspOn, this.timeTotDspOn) &&
                    IsParamInRange(min.timeMaxOn, max.timeMaxOn, this.timeMaxOn) &&
                    IsParamInRange(min.timeMaxDspOn, max.timeMaxDspOn, this.timeMaxDspOn) &&
                    IsParamInRange(min.tempMax, max.tempMax, this.tempMax)&&
                    IsParamInRange(min.nWakeUp, max.nWakeUp, this.nWakeUp))
                {
                    return true;
                }
            }
            else if (type == TestType.AnalogParamsTest)
            {
                if (IsParamInRange(min.analogval, max.analogval, this.analogval))
                {
                    return true;
                }
            }
            else if (type == TestType.BtnIdentify)
            {
                // Button identification ignores min and max and reports the flag directly.
                return this.bIdentify;
            }
            else if (type == TestType.AutoPowerOn || type == TestType.AmpliPowerOnOff)
            {
                // Both power-on types check the peak and RMS bump values for the on and off
                // transitions together.
                if (
                     IsParamInRange(min.bump_peak_off, max.bump_peak_off, this.bump_peak_off) &&
                     IsParamInRange(min.bump_peak_on, max.bump_peak_on, this.bump_peak_on) &&
                     IsParamInRange(min.bump_rms_off, max.bump_rms_off, this.bump_rms_off) &&
                     IsParamInRange(min.bump_rms_on, max.bump_rms_on, this.bump_rms_on)
                     )
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class WizardData
    {
        public bool bDefault;
        public int mic_idx;
        public int nzone;
        public int[][] zone;
        public double SNR;
        public int gainmax;
        public int[][] pinin_idx;
        public int[] pinout_idx;
        public int[] inmod_info_zone;
        public int[] inmod_info_side;
        public int nm_id_zone;
        public bool bCheckNoisyEnv;
        public bool bCheckMic;
        public bool bUseXO;
        public byte[] rawdata;

        /// <summary>
        /// Sets defaults for a wizard run; each per-index table has 16 entries.
        /// </summary>
        public WizardData()
        {
            bDefault = true;
            mic_idx = 0;
            nzone = 1;
            SNR = 22;
            gainmax = 6;
            bCheckNoisyEnv = true;
            bCheckMic = true;
            bUseXO = true;
            nm_id_zone = 0;
            // Buffer length comes from a WCommon constant, not from the 16-entry tables.
            rawdata = new byte[WCommon.LenSend.DEPRECATED_SET_IDENTINFO];

            // Each of the 16 entries is a pair, and both slots start at -1.
            pinin_idx = new int[16][];
            for (int i = 0; i < 16; i++)
            {
                pinin_idx[i] = new int[2];
                for (int j = 0; j < 2; j++)
                    pinin_idx[i][j] = -1;
            }

            pinout_idx = new int[16];
            for (int i = 0; i < 16; i++)
            {
                pinout_idx[i] = -1;
            }

            inmod_info_zone = new int[16];
            for (int i = 0; i < 16; i++)
                inmod_info_zone[i] = -1;

            // Left at zero, unlike the other per-index tables, which start at -1.
            inmod_info_side = new int[16];

            zone = new int[16][];
            for (int i = 0; i < 16; i++)
            {
                // Every zone entry starts as {0, 0, 1}.
                zone[i] = new int[3];
                zone[i][0] = 0;
                zone[i][1] = 0;
                zone[i][2] = 1;
            }
        }
    }

    public class SpeakerBlockFileInfo
    {
        public string name;
        public string path;
        public uint id;
        public ulong SN;
        public int numch;
        public List<string> ways_list;

        public SpeakerBlockFileInfo()
        {
            name = string.Empty;
            path = string.Empty;
            id = 0;
            SN = 0;
            numch = 0;            
            ways_list = new List<string>();
        }

        /// <summary>
        /// Clears the list before copying, so passing this object's own ways_list leaves it empty.
        /// A null src_list throws in the foreach. numch always ends equal to the copied count.
        /// </summary>
        public void CopyListFrom(List<string> src_list)
        {
            ways_list.Clear();
            foreach (string item in src_list)
            {
                ways_list.Add(item);                
            }
            numch = ways_list.Count;
        }
    }

    public class ExternalChangeTab
    {
        public bool[] bPinIn;
        public bool[] bPinOut;
        public bool[] bModIn;
        public bool[] bModOut;
        public bool bANC;
        public bool bNoiseMasking;
        public bool bBluetooth;
        public bool bMasterGain;
        public bool[] bAudio3D;
        public bool[] bZone;
        
        /// <summary>
        /// The parameter order (pinin, modin, modout, pinout) differs from the field order. bZone
        /// is sized from modout, while bAudio3D always has 5 flags. A negative size throws when the
        /// array is created.
        /// </summary>
        public ExternalChangeTab(int pinin, int modin, int modout, int pinout)
        {
            bPinIn = new bool[pinin];
            bPinOut = new bool[pinout];
            bModIn = new bool[modin];
            bModOut = new bool[modout];
            bAudio3D = new bool[5];
            bZone = new bool[modout];
            bANC = false;
            bNoiseMasking = false;
            bBluetooth = false;
            bMasterGain = false;
        }
    }

    public class DevMinInfo
    {
        public byte[] ip;
        public byte[] mac;
        public UInt64 sn;
        public string name;

        public DevMinInfo()
        {
            ip = new byte[4];
            mac = new byte[6];
            sn = 0;
            name = string.Empty;
        }

        public void Copy(DevMinInfo src)
        {
            // Copies into the existing 4-byte and 6-byte arrays rather than replacing them; a
            // shorter source array makes Array.Copy throw.
            System.Array.Copy(src.ip, ip, 4);
            System.Array.Copy(src.mac, mac, 6);
            sn = src.sn;
            name = src.name;
        }
    }

    public class RcvdIdentData
    {
        public double SNR;
        public double noise_lvl;
        public int latency;
        public int outlvl;
        public double[] IR;
        public string percept_filename;
        public int iSide;
        public double flow;
        public double fhigh;
        public bool bFromASIO;
        public ZoneSideType side_type;
        public ZoneXoverType xo_type;

        public RcvdIdentData()
        {
            SNR = 0;
            noise_lvl = 0;
            latency = 0;
            // Default level is -255. The default flow of 22000 is higher than the default fhigh of
            // 20.
            outlvl = -255;
            percept_filename = string.Empty;
            iSide = 0;
            flow = 22000;
            fhigh = 20;
            bFromASIO = false;
            side_type = ZoneSideType.Unknown;
            xo_type = ZoneXoverType.Unknown;
            // The impulse response buffer is always allocated at 8192 samples.
            IR = new double[8192];
        }
    }

    public class WAVEFORMATEXMan
    {
        /// <summary>
        /// Field names and types follow the Windows WAVEFORMATEX structure.
        /// </summary>
        public short FormatTag;
        public short Channels;
        public Int32 SamplesPerSec;
        public Int32 AvgBytesPerSec;
        public short BlockAlign;
        public short BitsPerSample;
        public short Size;
        public WAVEFORMATEXMan() { }
    }

    public class AudioInfoMan
    {
        public WAVEFORMATEXMan wave_info;
        public UInt32 duration;

        public AudioInfoMan()
        {
            wave_info = new WAVEFORMATEXMan();
        }
    }

    public class KeepAliveErrorManager
    {
        /// <summary>
        /// Failures counted since the last escalation or reset; compared against
        /// numattempt_keepalive.
        /// </summary>
        private int keepalive_attempt;
        private int numattempt_standard;
        private int numattempt_keepalive;
        /// <summary>
        /// Starts at 1, doubles on each escalation and halves on each timer tick; 8 is the ceiling.
        /// </summary>
        private int div_factor;
        private int div_factor_max;
        private System.Timers.Timer restore_timer;
        /// <summary>
        /// Set only by ResetAttempt and cleared on each escalation; it decides whether reaching the
        /// ceiling counts as an error.
        /// </summary>
        private bool isRestored;
        private bool bKeepAliveLooseMode;
        private bool bDisableManager;

        //property
        public bool Disabled { get; set; }
        
        public delegate void OnNotifyKeepAliveRestored();//keepalive작동 중지 중 Error 발생하여 작동 했다가 다시 복귀하면 정지했던 포트들 다시 복구하는 역할
        public event OnNotifyKeepAliveRestored onNotifyKeepAliveRestored;

        public KeepAliveErrorManager(int _numattempt)
        {
            numattempt_keepalive = _numattempt;
            numattempt_standard = _numattempt;

            keepalive_attempt = 0;
            div_factor = 1;
            div_factor_max = 8;
            bDisableManager = false;

            restore_timer = new System.Timers.Timer();
            // One minute between automatic step-downs of the division factor.
            restore_timer.Interval = 60000;
            restore_timer.Elapsed += Restore_timer_Tick;
        }

        /// <summary>
        /// Runs on a timer thread. Each tick halves div_factor and raises the restore event, so 8
        /// returns to 1 over three ticks. Once div_factor is already 1, the timer stops without
        /// raising the event.
        /// </summary>
        private void Restore_timer_Tick(object sender, System.EventArgs e)
        {
            if (div_factor == 1)
            {
                restore_timer.Stop();
                return;
            }

            div_factor /= 2;

            if (onNotifyKeepAliveRestored != null)
                onNotifyKeepAliveRestored();
        }

        public bool KeepAliveLooseMode
        {
            set
            {
                this.bKeepAliveLooseMode = value;
                // Loose mode allows five times the standard attempts, for example 3 becomes 15.
                // The current count is kept.
                numattempt_keepalive = this.bKeepAliveLooseMode ? 5 * numattempt_standard : numattempt_standard;
            }
            get { return this.bKeepAliveLooseMode; }
        }

        public bool DisableManager
        {
            set { this.bDisableManager = value; }
            get { return this.bDisableManager; }
        }

        public uint DIV_FACTOR
        {
            get
            {
                return (uint)div_factor; //Division factor for timer intervals
            }
        }

        public int Attempt { get { return this.keepalive_attempt; } }
        //새로운 시도 시작 시 설정
        public KeepAliveErrorManagerRet NewAttempt()
        {
            // Without an escalation, each call only increments the counter and returns Continue.
            KeepAliveErrorManagerRet ret = KeepAliveErrorManagerRet.Continue;

            keepalive_attempt++;

            if (keepalive_attempt >= numattempt_keepalive)
            {
                // With the manager disabled, reaching the limit returns Error at once. The counter
                // is not reset and div_factor is not changed.
                if (bDisableManager)
                {
                    ret = KeepAliveErrorManagerRet.Error;
                }
                else
                {
                    // Stops the timer so that a tick cannot halve the factor in the middle of an
                    // escalation. Start below then restarts the full one-minute interval.
                    if (restore_timer.Enabled) restore_timer.Stop();

                    div_factor *= 2;
                    keepalive_attempt = 0;

                    // Starting at 1 with no ResetAttempt in between, escalations give 2, then 4,
                    // both ChangeInterval, and then 8, which is Error. If ResetAttempt ran before
                    // the step to 8, that step returns ChangeInterval and the next one, 16,
                    // returns Error.
                    if ((isRestored == false) && (div_factor == div_factor_max))
                    {
                        ret = KeepAliveErrorManagerRet.Error;
                    }
                    else
                    {
                        if (div_factor > div_factor_max)
                        {
                            ret = KeepAliveErrorManagerRet.Error;
                        }
                        else
                        {
                            ret = KeepAliveErrorManagerRet.ChangeInterval;
                        }
                    }
                }

                if (ret == KeepAliveErrorManagerRet.Error)
                {
                    // An error returns the factor to its base of 1 and stops the step-down timer.
                    div_factor = 1;
                    restore_timer.Stop();
                }
                else
                {
                    // Marks the escalation as unconfirmed and starts the timer that steps the
                    // factor back down.
                    isRestored = false;
                    restore_timer.Start();
                }
            }

            return ret;
        }

        public void SetLastAttempt()
        {
            // Setting the counter to the limit makes the next NewAttempt escalate right away,
            // because the count then exceeds the limit.
            keepalive_attempt = numattempt_keepalive;
        }


        //일정시간 keepalive 정상인 연결 지속시 너 초기 세팅 값으로 설정
        public void ResetAttempt()
        {
            keepalive_attempt = 0;
            // Marks the link as restored, so a later escalation that reaches the ceiling of 8 gets
            // one more ChangeInterval before returning Error.
            isRestored = true;
        }
    }

    public class HWFixItem
    {
        public string name;
        public string user_name;
        public int bit;
        public bool bReserved;

        public HWFixItem()
        {
        }
    }
    public class HWXFixData
    {
        public int boarID;
        public List<HWFixItem> hwfix_list;
        /// <summary>
        /// Stores the board id and starts an empty fix list.
        /// </summary>
        public HWXFixData(int id)
        {
            boarID = id;
            hwfix_list = new List<HWFixItem>();
        }
    }

    public class DatabaseInfo
    {
        public int blver_id;
        public int fwver_id;
        public List<int> pnver_id;
        public string blver_str;
        public string fwver_str;
        public string fwtype_str;
        public int solnerex_type;
        public List<string> SNheader;
        public string note;
        public bool note_wSN;        
        public bool bThereIsExternal;
        public bool bOnlyDaughter;
        /// <summary>
        /// Version ids start at 0, strings start empty, and both lists start empty, not null.
        /// </summary>
        public DatabaseInfo()
        {
            blver_id = 0;
            fwver_id = 0;
            pnver_id = new List<int>();
            SNheader = new List<string>();
            note = "";
            note_wSN = false;
            blver_str = "";
            fwver_str = "";
            fwtype_str = "";
            solnerex_type = 0;
            bThereIsExternal = false;
            bOnlyDaughter = false;
        }
    }
}
