/*
 * Holds the per-channel parameter objects for routing, gain, delay, several equalizer kinds,
 * adaptive noise control, compression, dynamic EQ and custom FIR filters. Each class sets its
 * defaults in the constructor and offers a Copy that writes values into this object's own fields
 * and arrays, so no array is shared with the source. Some classes also have a SetLimits that
 * clamps fields into fixed or Defines ranges, and Copy never clamps, so callers must call
 * SetLimits themselves. Composite classes pass SetLimits and Copy down to their parts. The EQ and
 * dynamic EQ classes end their constructor and Copy by calling Utility design routines with a
 * sample rate, so the derived taps follow the settings just written.
 */
namespace XF_CoreShared
{
    using System;
    using XF_CoreCommon;
    using static XF_CoreCommon.WCommon;
    using ApplicationTab = XF_CoreCommon.ApplicationTab;
    using EQDynCurve = XF_CoreCommon.EQDynCurve;
    using EQFilterType = XF_CoreCommon.EQFilterType;
    using EQType = XF_CoreCommon.EQType;
    using FilterShape = XF_CoreCommon.FilterShape;

    /// <summary>
    /// Three parallel arrays indexed by channel, all with the length given at construction, so
    /// index i of each array describes the same channel.
    /// </summary>
    public class MixerMap
    {
        public bool[] input;
        public double[] mixer_val;
        public bool[] mixer_sub;
        /// <summary>
        /// Every level starts at 100. A non-null defval supplies only the input flags and must hold
        /// at least nch of them, or the loop throws IndexOutOfRangeException.
        /// </summary>
        public MixerMap(int nch, MixerMap defval = null)
        {
            this.input = new bool[nch];
            this.mixer_val = new double[nch];
            this.mixer_sub = new bool[nch];
            for (int i = 0; i < nch; i++)
            {
                this.mixer_val[i] = 100;
            }

            if (defval != null)
            {
                for (int i = 0; i < nch; i++)
                {
                    this.input[i] = defval.input[i];
                }
            }
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// Copies values into this map's own arrays. The length is the shorter of the two mixer_val
        /// arrays: an 8-channel src copied into a 4-channel map writes channels 0 to 3 only.
        /// mixer_sub and input reuse that length, so they must be at least as long as mixer_val, as
        /// the constructor makes them.
        /// </summary>
        public void Copy(MixerMap src, bool bOnlyMixerVal)
        {
            int len = Math.Min(src.mixer_val.Length, this.mixer_val.Length);
            Array.Copy(src.mixer_val, this.mixer_val, len);
            Array.Copy(src.mixer_sub, this.mixer_sub, len);
            // With bOnlyMixerVal true the input selection is kept, and only levels and sub flags
            // change.
            if (bOnlyMixerVal == false)
            {
                Array.Copy(src.input, this.input, len);
            }
        }
    }

    /// <summary>
    /// Parallel per-channel arrays: an output flag and a band output channel index. Every
    /// band_outch entry starts at -1.
    /// </summary>
    public class XoverMap
    {
        public bool[] output;
        public int[] band_outch;
        /// <summary>
        /// A non-null defval must have at least numch entries in both arrays, and its values
        /// replace the -1 defaults.
        /// </summary>
        public XoverMap(int numch, XoverMap defval = null)
        {
            this.output = new bool[numch];
            this.band_outch = new int[numch];
            for (int i = 0; i < numch; i++)
            {
                this.band_outch[i] = -1;
            }

            if (defval != null)
            {
                for (int i = 0; i < numch; i++)
                {
                    this.output[i] = defval.output[i];
                    this.band_outch[i] = defval.band_outch[i];
                }
            }
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// Uses the same shorter-length rule as MixerMap.Copy, taking the length from output and
        /// assuming band_outch is as long.
        /// </summary>
        public void Copy(XoverMap src)
        {
            int len = Math.Min(src.output.Length, this.output.Length);
            Array.Copy(src.output, this.output, len);
            Array.Copy(src.band_outch, this.band_outch, len);
        }
    }

    /// <summary>
    /// Pairs a MixerMap with a fixed-size group list of CommonDef.NUMDEVGROUP_MAX slots, each
    /// starting at -1.
    /// </summary>
    public class MixerChannelParams
    {
        public MixerMap map;
        public int[] group_list;
        public MixerChannelParams(int nch)
        {
            this.map = new MixerMap(nch, null);
            this.group_list = new int[CommonDef.NUMDEVGROUP_MAX];
            for (int i = 0; i < CommonDef.NUMDEVGROUP_MAX; i++)
            {
                this.group_list[i] = -1;
            }
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// Resets every level to 100, the value the MixerMap constructor uses, and leaves the input
        /// and sub flags as they are.
        /// </summary>
        public void SetDefaultMixerVal()
        {
            for (int i = 0; i < this.map.mixer_val.Length; i++)
            {
                this.map.mixer_val[i] = 100;
            }
        }

        /// <summary>
        /// Follows the bOnlyMixerVal rule of MixerMap.Copy: when it is true, neither the input
        /// flags nor group_list change. Copying group_list requires src to hold NUMDEVGROUP_MAX
        /// entries.
        /// </summary>
        public void Copy(MixerChannelParams src, bool bOnlyMixerVal)
        {
            this.map.Copy(src.map, bOnlyMixerVal);
            if (bOnlyMixerVal == false)
            {
                Array.Copy(src.group_list, this.group_list, CommonDef.NUMDEVGROUP_MAX);
            }
        }
    }

    public class GenericModuleParam
    {
        public bool bMute;
        public uint zone_id;
        public ZoneSideType zone_type;
        public ZoneXoverType zone_xotype;
        /// <summary>
        /// Starts unmuted, with zone_id at UInt32.MaxValue and both zone kinds Unknown.
        /// </summary>
        public GenericModuleParam()
        {
            this.bMute = false;
            this.zone_id = UInt32.MaxValue;
            this.zone_type = ZoneSideType.Unknown;
            this.zone_xotype = ZoneXoverType.Unknown;
        }

        public void SetLimits()
        {
        }

        public void CopyFrom(GenericModuleParam src)
        {
            this.bMute = src.bMute;
            this.zone_id = src.zone_id;
            this.zone_type = src.zone_type;
            this.zone_xotype = src.zone_xotype;
        }
    }

    public class GainChannelParams
    {
        public bool bPhaseInv;
        public double gain;
        public double dsp_value;
        /// <summary>
        /// A dir of 0 starts gain and dsp_value at -20, and any other value starts them at 0.
        /// </summary>
        public GainChannelParams(int dir)
        {
            this.bPhaseInv = false;
            if (dir == 0)
            {
                this.gain = -20;
                this.dsp_value = -20;
            }
            else
            {
                this.gain = 0;
                this.dsp_value = 0;
            }
        }

        /// <summary>
        /// Clamps gain to the range -72 to 18, so 24 becomes 18 and -80 becomes -72. dsp_value is
        /// left as it is and can differ from gain after clamping.
        /// </summary>
        public void SetLimits()
        {
            double HighLimit = 18;
            double LowLimit = -72;
            if (this.gain > HighLimit)
            {
                this.gain = HighLimit;
            }

            if (this.gain < LowLimit)
            {
                this.gain = LowLimit;
            }
        }

        public void Copy(GainChannelParams src)
        {
            this.bPhaseInv = src.bPhaseInv;
            this.gain = src.gain;
            this.dsp_value = src.dsp_value;
        }
    }

    public class DelayChannelParams
    {
        public double delay_time;
        public double dsp_value;
        /// <summary>
        /// dsp_value is not set here, so it stays at 0 until Copy runs.
        /// </summary>
        public DelayChannelParams()
        {
            this.delay_time = 0;
        }

        /// <summary>
        /// The lower bound is always 0. The upper bound is 100 by default, 10 for the delayout tab
        /// and 1 for delayoverlay. For example, a delay_time of 15 becomes 10 under delayout but
        /// stays 15 under any tab other than these two.
        /// </summary>
        public void SetLimits(ApplicationTab tab)
        {
            double LowLimit = 0;
            double HighLimit = 100;
            if (tab == ApplicationTab.delayout)
            {
                HighLimit = 10;
            }

            if (tab == ApplicationTab.delayoverlay)
            {
                HighLimit = 1;
            }

            if (this.delay_time > HighLimit)
            {
                this.delay_time = HighLimit;
            }

            if (this.delay_time < LowLimit)
            {
                this.delay_time = LowLimit;
            }
        }

        /// <summary>
        /// dsp_value is taken from the delay_time just copied, not from src.dsp_value, so the two
        /// fields match after the call.
        /// </summary>
        public void Copy(DelayChannelParams src)
        {
            this.delay_time = src.delay_time;
            this.dsp_value = this.delay_time;
        }
    }

    public class PhaseInvChannelParams
    {
        public bool bInv;
        public PhaseInvChannelParams()
        {
            this.bInv = false;
        }

        public void SetLimits()
        {
        }

        public void Copy(PhaseInvChannelParams src)
        {
            this.bInv = src.bInv;
        }
    }

    public class GEQFilterParams
    {
        public float gain;
        public float dsp_gain;
        public GEQFilterParams()
        {
            this.gain = 0;
            this.dsp_gain = 0;
        }

        /// <summary>
        /// Clamps gain into the inclusive range Defines.EQ_GAIN_MINVAL to EQ_GAIN_MAXVAL and leaves
        /// dsp_gain untouched.
        /// </summary>
        public void SetLimits()
        {
            if (this.gain < Defines.EQ_GAIN_MINVAL)
            {
                this.gain = Defines.EQ_GAIN_MINVAL;
            }

            if (this.gain > Defines.EQ_GAIN_MAXVAL)
            {
                this.gain = Defines.EQ_GAIN_MAXVAL;
            }
        }

        /// <summary>
        /// As in DelayChannelParams.Copy, the DSP-side gain is set from the gain just copied.
        /// </summary>
        public void Copy(GEQFilterParams src)
        {
            this.gain = src.gain;
            this.dsp_gain = this.gain;
        }
    }

    public class PEQFilterParams
    {
        public EQProt prot;
        public EQFilterType type;
        public bool enable;
        public float freq;
        public float gain;
        public float Q;
        public float ripple;
        /// <summary>
        /// Only enable, type and freq come from the caller. Q starts at 2, gain at 0, ripple at 1
        /// and prot at Butterworth.
        /// </summary>
        public PEQFilterParams(bool _enable, EQFilterType _type, float _freq)
        {
            this.enable = _enable;
            this.freq = _freq;
            this.Q = 2f;
            this.type = _type;
            this.gain = 0;
            this.ripple = 1;
            this.prot = EQProt.Butterworth;
        }

        /// <summary>
        /// Clamps freq, gain, Q and ripple, each into its own Defines range, checking the minimum
        /// before the maximum. type, enable and prot are not checked.
        /// </summary>
        public void SetLimits()
        {
            if (this.freq < Defines.EQ_FREQ_MINVAL)
            {
                this.freq = Defines.EQ_FREQ_MINVAL;
            }

            if (this.freq > Defines.EQ_FREQ_MAXVAL)
            {
                this.freq = Defines.EQ_FREQ_MAXVAL;
            }

            if (this.gain < Defines.EQ_GAIN_MINVAL)
            {
                this.gain = Defines.EQ_GAIN_MINVAL;
            }

            if (this.gain > Defines.EQ_GAIN_MAXVAL)
            {
                this.gain = Defines.EQ_GAIN_MAXVAL;
            }

            if (this.Q < Defines.EQ_QFACTOR_MINVAL)
            {
                this.Q = Defines.EQ_QFACTOR_MINVAL;
            }

            if (this.Q > Defines.EQ_QFACTOR_MAXVAL)
            {
                this.Q = Defines.EQ_QFACTOR_MAXVAL;
            }

            if (this.ripple < Defines.EQ_RIPPLE_MINVAL)
            {
                this.ripple = Defines.EQ_RIPPLE_MINVAL;
            }

            if (this.ripple > Defines.EQ_RIPPLE_MAXVAL)
            {
                this.ripple = Defines.EQ_RIPPLE_MAXVAL;
            }
        }

        /// <summary>
        /// Copies all seven fields by value. Unlike the GEQ and delay classes, this class has no
        /// DSP-side field to refresh.
        /// </summary>
        public void Copy(PEQFilterParams src)
        {
            this.enable = src.enable;
            this.freq = src.freq;
            this.Q = src.Q;
            this.type = src.type;
            this.gain = src.gain;
            this.ripple = src.ripple;
            this.prot = src.prot;
        }
    }

    public class PhaseEQParams
    {
        public EQFilterType type;
        public bool enable;
        public float freq;
        public float angle;
        public float Q;
        /// <summary>
        /// type always starts as AllPass_angle, Q at 2 and angle at 0, whatever the caller passes.
        /// </summary>
        public PhaseEQParams(bool _enable, float _freq)
        {
            this.enable = _enable;
            this.freq = _freq;
            this.Q = 2f;
            this.type = EQFilterType.AllPass_angle;
            this.angle = 0;
        }

        /// <summary>
        /// Clamps freq, angle and Q into their Defines ranges. type and enable are not checked.
        /// </summary>
        public void SetLimits()
        {
            if (this.freq < Defines.EQ_FREQ_MINVAL)
            {
                this.freq = Defines.EQ_FREQ_MINVAL;
            }

            if (this.freq > Defines.EQ_FREQ_MAXVAL)
            {
                this.freq = Defines.EQ_FREQ_MAXVAL;
            }

            if (this.angle < Defines.EQ_ANGLE_MINVAL)
            {
                this.angle = Defines.EQ_ANGLE_MINVAL;
            }

            if (this.angle > Defines.EQ_ANGLE_MAXVAL)
            {
                this.angle = Defines.EQ_ANGLE_MAXVAL;
            }

            if (this.Q < Defines.EQ_QFACTOR_MINVAL)
            {
                this.Q = Defines.EQ_QFACTOR_MINVAL;
            }

            if (this.Q > Defines.EQ_QFACTOR_MAXVAL)
            {
                this.Q = Defines.EQ_QFACTOR_MAXVAL;
            }
        }

        public void Copy(PhaseEQParams src)
        {
            this.enable = src.enable;
            this.freq = src.freq;
            this.Q = src.Q;
            this.type = src.type;
            this.angle = src.angle;
        }
    }

    /// <summary>
    /// All four band arrays are allocated whatever eqtype is, so each set keeps its own settings
    /// alongside the others while curr_eq records the type passed in.
    /// </summary>
    public class EQChannelParams
    {
        public EQType curr_eq;
        public GEQFilterParams[] geq30;
        public PEQFilterParams[] peq5;
        public PEQFilterParams[] peq10;
        public PhaseEQParams[] pheq;
        public bool bEnable_peq10_v15b;
        public bool bEnable_pheq_v15b;
        public float speaker_freq;
        public float speaker_q;
        public double[] taps;
        public int nSez;    // number of sections
        public bool bFlat;
        public float[] gain_restore;
        public EQChannelParams(int SR, EQType eqtype)
        {
            // Six entries per GEQ30 band, all zero at this point.
            this.taps = new double[6 * CommonDef.NUMBAND_GEQ30];
            this.nSez = 0;
            this.bFlat = false;

            this.curr_eq = eqtype;
            this.gain_restore = new float[CommonDef.NUMBAND_GEQ30];
            this.bEnable_peq10_v15b = true;
            this.bEnable_pheq_v15b = true;

            this.speaker_freq = 50;
            this.speaker_q = 2;

            // cFreq1 feeds both PEQ5 (index i) and the phase EQ (index i + 1), so NUMBAND_PEQ5
            // cannot exceed 7 and NUMBAND_PhEQ cannot exceed 6. cFreq2 limits NUMBAND_PEQ10 to 10.
            float[] cFreq1 = new float[7] { 50f, 100f, 278.2f, 774.3f, 2154.4f, 5994.8f, 16681.0f };
            float[] cFreq2 = new float[10] { 31.25f, 62.5f, 125f, 250f, 500f, 1000f, 2000f, 4000f, 8000f, 16000f };

            //GEQ30_v15b
            this.geq30 = new GEQFilterParams[CommonDef.NUMBAND_GEQ30];
            for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
            {
                this.geq30[i] = new GEQFilterParams();
            }

            //peq5_v15b
            this.peq5 = new PEQFilterParams[CommonDef.NUMBAND_PEQ5];
            // Only band 1 starts enabled. Band 0 is ShelvingLP_12dB, the last band is
            // ShelvingHP_12dB and the rest are Bell_Buttw. With five bands the frequencies are 50,
            // 100, 278.2, 774.3 and 2154.4.
            for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
            {
                bool b = (i == 1) ? true : false;
                EQFilterType type = EQFilterType.Bell_Buttw;
                if (i == 0)
                {
                    type = EQFilterType.ShelvingLP_12dB;
                }
                else if (i == (CommonDef.NUMBAND_PEQ5 - 1))
                {
                    type = EQFilterType.ShelvingHP_12dB;
                }

                this.peq5[i] = new PEQFilterParams(b, type, cFreq1[i]);
            }

            //peq10_v15b
            this.peq10 = new PEQFilterParams[CommonDef.NUMBAND_PEQ10];
            // Only the first band starts enabled. Every band is Bell_Buttw, at frequencies that
            // double from 31.25 up to 16000.
            for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
            {
                bool b = (i == 0) ? true : false;
                EQFilterType type = EQFilterType.Bell_Buttw;
                this.peq10[i] = new PEQFilterParams(b, type, cFreq2[i]);
            }

            //pheq_v15b
            this.pheq = new PhaseEQParams[CommonDef.NUMBAND_PhEQ];
            // Only the first band starts enabled. Band i takes cFreq1[i + 1], so the phase EQ
            // starts at 100 rather than 50.
            for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
            {
                bool b = (i == 0) ? true : false;
                this.pheq[i] = new PhaseEQParams(b, cFreq1[i + 1]);
            }

            // Runs last, once every band array is filled, and receives the sample rate and the
            // requested type.
            Utility.DesignEqBank(eqtype, this, SR);
        }

        public void SetLimits()
        {
            for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
            {
                this.geq30[i].SetLimits();
            }

            for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
            {
                this.peq5[i].SetLimits();
            }

            for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
            {
                this.peq10[i].SetLimits();
            }

            for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
            {
                this.pheq[i].SetLimits();
            }
        }

        /// <summary>
        /// Copies the shared settings, then only the band sets that eqtype selects. GEQ30 copies
        /// geq30, PEQ5p2 copies peq5, PEQ10 copies peq10 and PhEQ copies pheq. PEQ10_v15b and
        /// PhEQ_v15b copy both peq10 and pheq, and Unknown copies all four. Bands that are not
        /// selected keep this object's values.
        /// </summary>
        public void Copy(EQChannelParams src, int SR, EQType eqtype)
        {
            // taps is replaced with a new zeroed array rather than copied from src, before
            // DesignEqBank runs at the end.
            this.taps = new double[6 * CommonDef.NUMBAND_GEQ30];
            this.nSez = src.nSez;
            this.bFlat = src.bFlat;
            // src.gain_restore must hold at least NUMBAND_GEQ30 entries, otherwise Array.Copy
            // throws.
            Array.Copy(src.gain_restore, this.gain_restore, CommonDef.NUMBAND_GEQ30);
            this.bEnable_peq10_v15b = src.bEnable_peq10_v15b;
            this.bEnable_pheq_v15b = src.bEnable_pheq_v15b;
            this.speaker_freq = src.speaker_freq;
            this.speaker_q = src.speaker_q;

            if ((eqtype == EQType.GEQ30) || (eqtype == EQType.Unknown))
            {
                for (int i = 0; i < CommonDef.NUMBAND_GEQ30; i++)
                {
                    this.geq30[i].Copy(src.geq30[i]);
                }
            }

            if ((eqtype == EQType.PEQ5p2) || (eqtype == EQType.Unknown))
            {
                for (int i = 0; i < CommonDef.NUMBAND_PEQ5; i++)
                {
                    this.peq5[i].Copy(src.peq5[i]);
                }
            }

            if ((eqtype == EQType.PEQ10) || (eqtype == EQType.PEQ10_v15b) || (eqtype == EQType.PhEQ_v15b) || (eqtype == EQType.Unknown))
            {
                for (int i = 0; i < CommonDef.NUMBAND_PEQ10; i++)
                {
                    this.peq10[i].Copy(src.peq10[i]);
                }
            }

            if ((eqtype == EQType.PhEQ) || (eqtype == EQType.PEQ10_v15b) || (eqtype == EQType.PhEQ_v15b) || (eqtype == EQType.Unknown))
            {
                for (int i = 0; i < CommonDef.NUMBAND_PhEQ; i++)
                {
                    this.pheq[i].Copy(src.pheq[i]);
                }
            }

            // Runs after every copy, so the design call sees the copied bands.
            Utility.DesignEqBank(eqtype, this, SR);
        }
    }

    public class ANCPathIdentData
    {
        public int delay;
        public double[] IR;
        /// <summary>
        /// Delay 0 and a 1024-entry impulse response, all zeros.
        /// </summary>
        public ANCPathIdentData()
        {
            this.delay = 0;
            this.IR = new double[1024];
        }
    }

    /// <summary>
    /// pathIR is a 6 by 4 grid of ANCPathIdentData and adaptFilter is a 4 by 4 grid of tap arrays.
    /// Copy's loops depend on these fixed shapes, which the constructor sets.
    /// </summary>
    public class ANCChannelParams
    {
        public int FIRlen;                         // FIR filter length
        public int IRlen;
        public double mu_anc;                      // mu factor
        public bool bMute1;
        public bool bMute2;
        public bool bFeedBack;                     // enable feedback processing
        public bool bFBackNeutralization;
        public bool bLockUpdate;                   // lock coefficient update
        public bool bEvalWMode;                    // write mode evaluation
        public bool bDisableCrossIR;               // disable cross-IR in case of Feedback (2x2) configuration
        public double input_th;                    // error input energy threshold
        public bool bMixerOnMute_deprecated;       // mute feedfoward channels when input < th (DEPRECATED)
        public ANCMixerChannelType[] mixer_map_deprecated;   // mixer input selector (DEPRECATED)
        public ANCPathIdentData[][] pathIR;        // impulse response container [path]
        public double[][][] adaptFilter;           // [adaptive_input][adaptive_out][filter taps]
        public double dsp_mu_anc;
        public double dsp_input_th;
        public int numANC;                           // number of active ANC
        public int numIN;                           // number of inputs
        public int numOUT;                          // number of outputs
        public bool bEnableFN;
        public ANCChannelParams()
        {
            // ResetParams sets the tuning values first. The counts and the two grids are set only
            // here, so a later ResetParams leaves them untouched.
            this.ResetParams();

            this.numANC = 1;
            this.numIN = 2;
            this.numOUT = 2;
            this.bEnableFN = true;

            this.pathIR = new ANCPathIdentData[6][];
            for (int i = 0; i < 6; i++)
            {
                this.pathIR[i] = new ANCPathIdentData[4];
                for (int j = 0; j < 4; j++)
                {
                    this.pathIR[i][j] = new ANCPathIdentData();
                }
            }

            // The inner tap arrays stay null. Copy fills them only when the lock flag is set.
            this.adaptFilter = new double[4][][];
            for (int i = 0; i < 4; i++)
            {
                this.adaptFilter[i] = new double[4][];
            }
        }

        /// <summary>
        /// Restores FIR and IR lengths of 128, mu 1, threshold -100 and the flags, and replaces
        /// mixer_map_deprecated with four None entries. It does not clear pathIR, adaptFilter, the
        /// channel counts or bEnableFN.
        /// </summary>
        public void ResetParams()
        {
            this.FIRlen = 128;
            this.IRlen = 128;
            this.mu_anc = 1;

            this.input_th = -100;
            this.bMute1 = true;
            this.bMute2 = true;
            this.bFeedBack = true;
            this.bFBackNeutralization = false;
            this.bLockUpdate = false;
            this.bEvalWMode = false;
            this.bMixerOnMute_deprecated = false;
            this.bDisableCrossIR = false;
            this.mixer_map_deprecated = new ANCMixerChannelType[4];
            for (int i = 0; i < 4; i++)
            {
                this.mixer_map_deprecated[i] = ANCMixerChannelType.None;
            }

            this.dsp_mu_anc = 0;
            this.dsp_input_th = 0;
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// Copies the scalars by value. dsp_mu_anc and dsp_input_th take src's mu_anc and input_th,
        /// not src's DSP fields.
        /// </summary>
        public void Copy(ANCChannelParams src)
        {
            this.FIRlen = src.FIRlen;
            this.IRlen = src.IRlen;
            this.mu_anc = src.mu_anc;
            this.bMute1 = src.bMute1;
            this.bMute2 = src.bMute2;
            this.bFeedBack = src.bFeedBack;
            this.bFBackNeutralization = src.bFBackNeutralization;
            this.bLockUpdate = src.bLockUpdate;
            this.bEvalWMode = src.bEvalWMode;
            this.input_th = src.input_th;
            this.dsp_mu_anc = src.mu_anc;
            this.dsp_input_th = src.input_th;
            this.bMixerOnMute_deprecated = src.bMixerOnMute_deprecated;
            // Both arrays need at least four entries.
            Array.Copy(src.mixer_map_deprecated, this.mixer_map_deprecated, 4);
            this.numANC = src.numANC;
            this.numIN = src.numIN;
            this.numOUT = src.numOUT;
            this.bEnableFN = src.bEnableFN;
            this.bDisableCrossIR = src.bDisableCrossIR;

            // delay is always copied. IR is copied only when src has one, and then exactly 1024
            // values, so a shorter src.IR makes Array.Copy throw. A null src.IR leaves this
            // object's previous IR in place.
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    this.pathIR[i][j].delay = src.pathIR[i][j].delay;
                    if (src.pathIR[i][j].IR != null)
                    {
                        Array.Copy(src.pathIR[i][j].IR, this.pathIR[i][j].IR, 1024);
                    }
                }
            }

            // Every adaptive filter slot is cleared first, so when bLockUpdate is false the result
            // holds no adaptive taps.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    this.adaptFilter[i][j] = null;
                }
            }

            // This check runs after the assignment above, so it follows src's lock flag. Each
            // non-null src slot gets a fresh 512-entry array: a src array shorter than 512 throws,
            // and a longer one is cut to 512.
            if (this.bLockUpdate == true)
            {
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (src.adaptFilter[i][j] != null)
                        {
                            this.adaptFilter[i][j] = new double[512];
                            Array.Copy(src.adaptFilter[i][j], this.adaptFilter[i][j], 512);
                        }
                    }
                }
            }
        }
    }

    public class CompressorChannelParams
    {
        public bool bCompressor;
        public double compRatio;
        public double compThreshold;
        public bool bExpander;
        public double expRatio;
        public double expThreshold;
        public double attack_time;
        public double release_time;
        /// <summary>
        /// Compressor and expander both start enabled, with ratios 2 and 1. Attack and release are
        /// 10 ms and 100 ms, converted by Utility.ConvertDelay into reference units.
        /// </summary>
        public CompressorChannelParams()
        {
            this.bCompressor = true;
            this.compRatio = 2;
            this.compThreshold = -10;
            this.bExpander = true;
            this.expRatio = 1;         // no expansion
            this.expThreshold = -40;

            this.attack_time = Utility.ConvertDelay(UMType.msec, 10, UMType.reference, 0);
            this.release_time = Utility.ConvertDelay(UMType.msec, 100, UMType.reference, 0);
        }

        public void SetLimits()
        {
        }

        public void Copy(CompressorChannelParams src)
        {
            this.bCompressor = src.bCompressor;
            this.compRatio = src.compRatio;
            this.compThreshold = src.compThreshold;
            this.bExpander = src.bExpander;
            this.expRatio = src.expRatio;
            this.expThreshold = src.expThreshold;
            this.attack_time = src.attack_time;
            this.release_time = src.release_time;
        }
    }

    public class EQDynFilterParams
    {
        public bool enable;
        public EQFilterType type;
        public float freq;
        public float gain;
        public float Q;
        public float gain_target;
        public double[] taps_peq;
        public double[] taps_target;
        public double[] taps_current;
        /// <summary>
        /// iBand indexes a 7-entry frequency table, so it must be below 7. Only band 1 starts
        /// enabled. Band 0 uses ShelvingLP_12dB, band NUMBAND_EQDYN - 1 uses ShelvingHP_12dB and
        /// the rest use Bell_Buttw, the same layout and frequencies as the PEQ5 bank.
        /// </summary>
        public EQDynFilterParams(int iBand, int SR)
        {
            float[] cFreq1 = new float[7] { 50f, 100f, 278.2f, 774.3f, 2154.4f, 5994.8f, 16681.0f };
            this.enable = (iBand == 1) ? true : false;
            if (iBand == 0)
            {
                this.type = EQFilterType.ShelvingLP_12dB;
            }
            else if (iBand == (CommonDef.NUMBAND_EQDYN - 1))
            {
                this.type = EQFilterType.ShelvingHP_12dB;
            }
            else
            {
                this.type = EQFilterType.Bell_Buttw;
            }

            this.freq = cFreq1[iBand];
            this.Q = 2f;
            this.gain = 0;
            this.gain_target = 0;
            // Each tap array has six entries, with index 3 set to 1 and the rest 0, before the
            // design calls run.
            this.taps_peq = new double[6];
            this.taps_peq[3] = 1;
            this.taps_target = new double[6];
            this.taps_target[3] = 1;
            this.taps_current = new double[6];
            this.taps_current[3] = 1;
            // Designs the peq curve first and then the target curve, both at SR, with a final
            // argument of 0.
            Utility.DesignEQDyn(EQDynCurve.peq, this, SR, 0);
            Utility.DesignEQDyn(EQDynCurve.target, this, SR, 0);
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// After the settings are copied, both curves are redesigned at this call's SR. No tap
        /// array is copied from src.
        /// </summary>
        public void Copy(EQDynFilterParams src, int SR)
        {
            this.enable = src.enable;
            this.type = src.type;
            this.freq = src.freq;
            this.gain = src.gain;
            this.Q = src.Q;
            this.gain_target = src.gain_target;
            Utility.DesignEQDyn(EQDynCurve.peq, this, SR, 0);
            Utility.DesignEQDyn(EQDynCurve.target, this, SR, 0);
        }
    }

    public class EQDynSideChannel
    {
        public EQDynSideChType type;
        public int ch;
        public FilterShape shape;
        public double freq1;
        public double freq2;
        public FilterSlope slope1;
        public FilterSlope slope2;
        /// <summary>
        /// Starts on ModOUT channel 0 with the AP shape, frequencies 100 and 5000, and both slopes
        /// at _6dBoct.
        /// </summary>
        public EQDynSideChannel()
        {
            this.type = EQDynSideChType.ModOUT;
            this.ch = 0;
            this.shape = FilterShape.AP;
            this.freq1 = 100;
            this.freq2 = 5000;
            this.slope1 = FilterSlope._6dBoct;
            this.slope2 = FilterSlope._6dBoct;
        }

        public void SetLimits()
        {
        }

        public void Copy(EQDynSideChannel src)
        {
            this.type = src.type;
            this.ch = src.ch;
            this.shape = src.shape;
            this.freq1 = src.freq1;
            this.freq2 = src.freq2;
            this.slope1 = src.slope1;
            this.slope2 = src.slope2;
        }
    }

    public class EQDynamicChannelParams
    {
        public EQDynFilterParams[] peq;
        public double threshold;
        public double dynamics;
        public double attack_time;
        public double release_time;
        public double lookahead_time;
        public EQDynDetect detect;
        public EQDynTrigger trigger;
        public EQDynSideChannel sidech;
        /// <summary>
        /// Times given in milliseconds (10, 100 and 0) are converted to reference units at SR. One
        /// EQDynFilterParams is built for each band index, and each designs its own taps.
        /// </summary>
        public EQDynamicChannelParams(int SR)
        {
            this.threshold = -20;
            this.dynamics = 10;
            this.attack_time = Utility.ConvertDelay(UMType.msec, 10, UMType.reference, SR);
            this.release_time = Utility.ConvertDelay(UMType.msec, 100, UMType.reference, SR);
            this.lookahead_time = Utility.ConvertDelay(UMType.msec, 0, UMType.reference, SR);
            this.detect = EQDynDetect.RMS;
            this.trigger = EQDynTrigger.Above;
            this.sidech = new EQDynSideChannel();
            this.peq = new EQDynFilterParams[CommonDef.NUMBAND_EQDYN];
            for (int i = 0; i < CommonDef.NUMBAND_EQDYN; i++)
            {
                this.peq[i] = new EQDynFilterParams(i, SR);
            }
        }

        /// <summary>
        /// Passes the call to the side channel and to every band.
        /// </summary>
        public void SetLimits()
        {
            this.sidech.SetLimits();
            for (int i = 0; i < CommonDef.NUMBAND_EQDYN; i++)
            {
                this.peq[i].SetLimits();
            }
        }

        /// <summary>
        /// Scalars are copied by value, and the side channel and bands through their own Copy, so
        /// no object is shared with src. Each band is redesigned at SR.
        /// </summary>
        public void Copy(EQDynamicChannelParams src, int SR)
        {
            this.threshold = src.threshold;
            this.dynamics = src.dynamics;
            this.attack_time = src.attack_time;
            this.release_time = src.release_time;
            this.lookahead_time = src.lookahead_time;
            this.detect = src.detect;
            this.trigger = src.trigger;
            this.sidech.Copy(src.sidech);
            for (int i = 0; i < CommonDef.NUMBAND_EQDYN; i++)
            {
                this.peq[i].Copy(src.peq[i], SR);
            }
        }
    }

    public class FIRLimitVal
    {
        public int MINLEN;
        public int MAXLEN_DEC;
        public int LENLIMIT_DEC1;
        public int LENLIMIT_DEC2;
        public int LENLIMIT_DEC4;
        public int LENLIMIT_DEC8;
        public int LENLIMIT_DEC16;
        public int CUSTOM_MAXLEN;
        public int CUSTOM_USERMAXLEN;
        public int CUSTOM_DEC_USERMAXLEN;
        /// <summary>
        /// Every length limit comes from dev_firordermax + 1, scaled by 1, 2, 4, 8 or 16. For
        /// dev_firordermax 255 that gives 256, 512, 1024, 2048 and 4096. CUSTOM_MAXLEN and
        /// CUSTOM_USERMAXLEN then both equal 4096, and CUSTOM_DEC_USERMAXLEN equals 256.
        /// </summary>
        public FIRLimitVal(int dev_firordermax)
        {
            this.MINLEN = 4;
            this.MAXLEN_DEC = dev_firordermax + 1;

            this.LENLIMIT_DEC1 = (dev_firordermax + 1);
            this.LENLIMIT_DEC2 = 2 * (dev_firordermax + 1);
            this.LENLIMIT_DEC4 = 4 * (dev_firordermax + 1);
            this.LENLIMIT_DEC8 = 8 * (dev_firordermax + 1);
            this.LENLIMIT_DEC16 = 16 * (dev_firordermax + 1);

            this.CUSTOM_MAXLEN = this.LENLIMIT_DEC16;
            this.CUSTOM_USERMAXLEN = this.LENLIMIT_DEC16;
            this.CUSTOM_DEC_USERMAXLEN = this.MAXLEN_DEC;
        }
    }

    public class FIRFilterCustom
    {
        public float[] taps_loaded;
        public float[] taps_dec;
        public float[] taps_display;
        public int len;
        public FIRFilterDec decf;
        public FIRFilterDec original_decf;

        public string file_name;
        public string filter_name;
        public bool bUpdate;

        /// <summary>
        /// Starts with no loaded taps and len 0. The decimated and display buffers are allocated at
        /// CommonDef.FIR_SWMAXLEN_DEC.
        /// </summary>
        public FIRFilterCustom()
        {
            this.taps_loaded = null;
            this.len = 0;
            this.taps_dec = new float[CommonDef.FIR_SWMAXLEN_DEC];
            this.taps_display = new float[CommonDef.FIR_SWMAXLEN_DEC];
            this.file_name = String.Empty;
            this.filter_name = String.Empty;
            this.decf = FIRFilterDec._1;
            this.original_decf = FIRFilterDec._1;
            this.bUpdate = false;
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// Copies only the decimation settings, the loaded taps, len and the names. taps_dec and
        /// taps_display stay as they are.
        /// </summary>
        public void Copy(FIRFilterCustom src)
        {
            this.decf = src.decf;
            this.original_decf = src.original_decf;
            // A change in length drops the old taps and names first. For example, src.len 0 with
            // this.len 512 leaves len 0, taps_loaded null, empty names and bUpdate false.
            if (this.len != src.len)
            {
                this.len = src.len;
                this.taps_loaded = null;
                this.file_name = String.Empty;
                this.filter_name = String.Empty;
            }

            // A positive len always yields a fresh array and sets bUpdate to true. If src has no
            // taps, the array stays all zeros. Otherwise src.taps_loaded must hold at least len
            // values.
            if (this.len > 0)
            {
                this.bUpdate = true;
                this.taps_loaded = new float[this.len];
                if (src.taps_loaded != null)
                {
                    Array.Copy(src.taps_loaded, this.taps_loaded, this.len);
                }

                this.file_name = src.file_name;
                this.filter_name = src.filter_name;
            }
            else
            {
                this.bUpdate = false;
            }
        }
    }
}
