/*
 * Keeps per-channel parameters for the perceptual correction block, the multiband limiter, IIR
 * filters and crossovers; each class has defaults, a Copy method and a SetLimits that is empty or
 * delegates to its parts. IIRChannelParams and XOVERBandParams fill their taps through
 * DSPWrapper.Instance design calls in their constructors and again after Copy, so the taps follow
 * the copied settings. A limiter band designs its taps when built and clones the source's taps on
 * Copy. PerceptChannelParams instead copies stored coefficient arrays and saves and loads them as
 * count-prefixed blocks whose presence depends on the file revision.
 */
using ApplicationTab = XF_CoreCommon.ApplicationTab;
using PerceptFilterType = XF_CoreCommon.PerceptFilterType;
using System;
using System.IO;
using XF_DSPComponent;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// One channel's correction filter: an optional FIR, up to three blocks of six-float sections,
    /// a parallel FIR, and the channel's delay and gain.
    /// </summary>
    public class PerceptChannelParams
    {
        public PerceptFilterType type;

        public DelayChannelParams delay;
        public GainChannelParams gain;

        public int len_fir;
        public int nSOS;

        public float[] taps_fir;
        public float[] taps_iircascade_front, taps_iircascade_channel;
        public float[] taps_iirparallel;

        // for fir + iir (floating-point version)
        public float[] taps_firparallel;

        public string originalfir1_path; // path of CorrectionFilter-IIR1.bin (It is used for imposing another correction filter after it)

        public PerceptChannelParams()
        {
            type = PerceptFilterType.NotUsed;
            delay = new DelayChannelParams();
            gain = new GainChannelParams(1);
            // delay must exist before DisposeFilter runs, since DisposeFilter writes
            // delay.delay_time.
            DisposeFilter();
        }

        /// <summary>
        /// Drops every tap array and zeroes len_fir, nSOS and the delay; type and gain are left as
        /// they are.
        /// </summary>
        public void DisposeFilter()
        {
            len_fir = 0;
            nSOS = 0;
            taps_fir = null;
            taps_iircascade_front = taps_iircascade_channel = null;
            taps_iirparallel = null;
            taps_firparallel = null;
            delay.delay_time = 0;
            originalfir1_path = string.Empty;
        }

        public void SetLimits()
        {
            delay.SetLimits(ApplicationTab.percept);
        }

        public void Copy(PerceptChannelParams src)
        {
            type = src.type;

            delay.Copy(src.delay);
            gain.Copy(src.gain);

            // A changed length drops the old array. When len_fir is positive, a fresh array is
            // allocated either way, so this object never shares the source's array, and a null
            // source array leaves the new one zeroed.
            if (len_fir != src.len_fir)
            {
                len_fir = src.len_fir;
                taps_fir = null;
            }
            if (len_fir > 0)
            {
                taps_fir = new float[len_fir];
                if (src.taps_fir != null)
                    Array.Copy(src.taps_fir, taps_fir, len_fir);
            }

            nSOS = src.nSOS;
            // All section arrays are cleared first, so a block that is null in the source stays
            // null here, and with nSOS 0 all four stay null, the parallel FIR included.
            taps_iircascade_front = taps_iircascade_channel = null;
            taps_iirparallel = taps_firparallel = null;
            if (nSOS > 0)
            {
                // Each second-order section takes 6 coefficients, so each block is allocated with
                // 6 * nSOS and len is clamped to what the source holds.
                int len = 6 * nSOS;
                if (src.taps_iircascade_front != null)
                {
                    taps_iircascade_front = new float[len];
                    len = Math.Min(taps_iircascade_front.Length, src.taps_iircascade_front.Length);
                    Array.Copy(src.taps_iircascade_front, taps_iircascade_front, len);
                }
                if (src.taps_iircascade_channel != null)
                {
                    taps_iircascade_channel = new float[6 * nSOS];
                    // InitSOS runs before the copy, so slots beyond a shorter source array keep
                    // what InitSOS put there instead of zeros.
                    Utility.InitSOS(taps_iircascade_channel);
                    len = Math.Min(taps_iircascade_channel.Length, src.taps_iircascade_channel.Length);
                    Array.Copy(src.taps_iircascade_channel, taps_iircascade_channel, len);
                }
                if (src.taps_iirparallel != null)
                {
                    taps_iirparallel = new float[6 * nSOS];
                    len = Math.Min(taps_iirparallel.Length, src.taps_iirparallel.Length);
                    Array.Copy(src.taps_iirparallel, taps_iirparallel, len);
                }

                if (src.taps_firparallel != null)
                {
                    // The parallel FIR takes the fixed PERCEPT_LENFIR_FIRpIIR length, not one
                    // derived from nSOS, and a longer source is cut to that length.
                    taps_firparallel = new float[CommonDef.PERCEPT_LENFIR_FIRpIIR];
                    len = Math.Min(taps_firparallel.Length, src.taps_firparallel.Length);
                    Array.Copy(src.taps_firparallel, taps_firparallel, len);
                }
            }

            originalfir1_path = src.originalfir1_path;
        }

        /// <summary>
        /// Writes type, delay, gain and the phase flag, then five count-prefixed blocks: FIR taps,
        /// the front, per-channel and parallel section blocks, and the parallel FIR.
        /// </summary>
        public void SaveInFile(BinaryWriter fp) // always save with the latest
        {
            fp.Write((int)type);
            fp.Write(delay.delay_time);

            fp.Write(gain.gain);
            fp.Write(gain.bPhaseInv);

            if (len_fir > 0 && taps_fir != null)
            {
                fp.Write(len_fir);
                for (int i = 0; i < len_fir; i++)
                {
                    fp.Write(taps_fir[i]);
                }
            }
            else
            {
                // Writing a zero count also resets len_fir on this object, so it agrees with what
                // was saved.
                len_fir = 0;
                fp.Write(len_fir);
            }

            // Each section block is prefixed by its section count, with 0 meaning absent. The
            // block writes the array's whole length, and the count written is that length
            // divided by 6 so that the file loads back.
            if (nSOS > 0 && taps_iircascade_front != null)
            {
                fp.Write(taps_iircascade_front.Length / 6);
                for (int i = 0; i < taps_iircascade_front.Length; i++)
                {
                    fp.Write(taps_iircascade_front[i]);
                }
            }
            else
            {
                fp.Write(0);
            }

            if (nSOS > 0 && taps_iircascade_channel != null)
            {
                fp.Write(taps_iircascade_channel.Length / 6);
                for (int i = 0; i < taps_iircascade_channel.Length; i++)
                {
                    fp.Write(taps_iircascade_channel[i]);
                }
            }
            else
            {
                fp.Write(0);
            }

            if (nSOS > 0 && taps_iirparallel != null)
            {
                fp.Write(taps_iirparallel.Length / 6);
                for (int i = 0; i < taps_iirparallel.Length; i++)
                {
                    fp.Write(taps_iirparallel[i]);
                }
            }
            else
            {
                fp.Write(0);
            }

            if (taps_firparallel != null)
            {
                // The count written is the constant while the loop writes the array's own length;
                // LoadFromFile reads as many floats as the count says, so the two must agree.
                fp.Write(CommonDef.PERCEPT_LENFIR_FIRpIIR);
                for (int i = 0; i < taps_firparallel.Length; i++)
                {
                    fp.Write(taps_firparallel[i]);
                }
            }
            else
            {
                fp.Write(0);
            }
        }

        /// <summary>
        /// Reads in SaveInFile's order, and a count of 0 sets that array to null. Each section
        /// count means 6 floats, so a count of 3 reads 18 values.
        /// </summary>
        public void LoadFromFile(int rev, BinaryReader fp)
        {
            type = (PerceptFilterType)fp.ReadInt32();
            delay.delay_time = fp.ReadDouble();

            gain.gain = fp.ReadDouble();
            gain.bPhaseInv = fp.ReadBoolean();

            len_fir = fp.ReadInt32();
            if (len_fir == 0)
            {
                taps_fir = null;
            }
            else
            {
                taps_fir = new float[len_fir];
                for (int i = 0; i < len_fir; i++)
                    taps_fir[i] = fp.ReadSingle();
            }

            int u, v;
            u = fp.ReadInt32();
            if (u == 0)
            {
                taps_iircascade_front = null;
            }
            else
            {
                int len = 6 * u;
                taps_iircascade_front = new float[len];
                for (int i = 0; i < len; i++)
                {
                    taps_iircascade_front[i] = fp.ReadSingle();
                }
            }

            // Files older than PERCEPT_PERCHANNELPROC have no per-channel block, so
            // taps_iircascade_channel keeps its prior value and u stays the front count.
            if (rev >= RevChange.PERCEPT_PERCHANNELPROC)
            {
                u = fp.ReadInt32();
                if (u == 0)
                {
                    taps_iircascade_channel = null;
                }
                else
                {
                    int len = 6 * u;
                    taps_iircascade_channel = new float[len];
                    Utility.InitSOS(taps_iircascade_channel);
                    for (int i = 0; i < len; i++)
                    {
                        taps_iircascade_channel[i] = fp.ReadSingle();
                    }
                }
            }

            v = fp.ReadInt32();
            if (v == 0)
            {
                taps_iirparallel = null;
            }
            else
            {
                int len = 6 * v;
                taps_iirparallel = new float[len];
                for (int i = 0; i < len; i++)
                {
                    taps_iirparallel[i] = fp.ReadSingle();
                }
            }

            // nSOS is the larger of u and the parallel count; with front 4, channel 2 and parallel
            // 3, u was overwritten by 2, so nSOS is 3.
            nSOS = Math.Max(u, v);

            if (rev >= RevChange.PERCEPTBLOCKwFIR)
            {
                int len = fp.ReadInt32();
                if (len == 0)
                {
                    taps_firparallel = null;
                }
                else
                {
                    taps_firparallel = new float[len];
                    for (int j = 0; j < len; j++)
                        taps_firparallel[j] = fp.ReadSingle();
                }
            }
            else
            {
                // Files older than PERCEPTBLOCKwFIR hold a single double here, which becomes the
                // first tap of a zero-filled parallel FIR of the fixed length.
                taps_firparallel = new float[CommonDef.PERCEPT_LENFIR_FIRpIIR];
                taps_firparallel[0] = (float)fp.ReadDouble();
            }
        }
    }

    /// <summary>
    /// One limiter band: threshold, attack and release times, and a band filter whose six taps are
    /// designed from shape, freq and Q.
    /// </summary>
    public class LimiterSingleBandParams
    {
        public bool bEnable;
        public double threshold;
        public double release_time, attack_time;
        public FilterShape shape;
        public double freq;
        public double Q;
        public double[] taps;

        public LimiterSingleBandParams(int iBand, int SR)
        {
            // The defaults are indexed by iBand, so iBand must lie in 0..3. Band 0 is a low-pass
            // at 100, bands 1 and 2 are band-passes at 300 and 1500, and band 3 is a high-pass at
            // 4000, all with Q 1.
            double[] def_freq = new double[] { 100, 300, 1500, 4000 };
            double[] def_Q = new double[] { 1, 1, 1, 1 };
            FilterShape[] def_shape = new FilterShape[] { WCommon.FilterShape.LP, WCommon.FilterShape.BP, WCommon.FilterShape.BP, WCommon.FilterShape.HP };

            // Only band 0 starts enabled.
            bEnable = iBand == 0 ? true : false;
            threshold = -1;
            // Times given in milliseconds are stored in the reference unit for SR, so the stored
            // values depend on the SR passed here.
            release_time = Utility.ConvertDelay(UMType.msec, 100, UMType.reference, SR);
            attack_time = Utility.ConvertDelay(UMType.msec, 10, UMType.reference, SR);
            freq = def_freq[iBand];
            Q = def_Q[iBand];
            shape = def_shape[iBand];
            taps = new double[6];
            // taps is passed by ref and filled by the design for this band's shape, freq and Q at
            // SR.
            DSPWrapper.Instance.DesignLimiterBand_Wrapper(shape, freq, Q, ref taps, SR);
        }

        public void SetLimits()
        {
        }

        public void Copy(LimiterSingleBandParams src)
        {
            bEnable = src.bEnable;
            threshold = src.threshold;
            release_time = src.release_time;
            attack_time = src.attack_time;
            freq = src.freq;
            Q = src.Q;
            shape = src.shape;
            // Copy takes the source's designed taps, so they match the copied settings.
            taps = (double[])src.taps.Clone();
        }
    }

    /// <summary>
    /// One LimiterSingleBandParams per NUMBAND_LIMITER band, plus a lookahead time shared by the
    /// channel.
    /// </summary>
    public class LimiterMultibandChannelParams
    {
        public LimiterSingleBandParams[] band;
        public double lookahead_time;

        public LimiterMultibandChannelParams(int SR)
        {
            band = new LimiterSingleBandParams[CommonDef.NUMBAND_LIMITER];
            for (int i = 0; i < CommonDef.NUMBAND_LIMITER; i++)
            {
                band[i] = new LimiterSingleBandParams(i, SR);
            }
            // The 0.5 ms lookahead is converted to reference units for SR, like the band times.
            lookahead_time = Utility.ConvertDelay(UMType.msec, 0.5, UMType.reference, SR);
        }

        public void SetLimits()
        {
            for (int i = 0; i < CommonDef.NUMBAND_LIMITER; i++)
                band[i].SetLimits();
        }

        /// <summary>
        /// Copies band by band into the existing objects, so src must hold at least NUMBAND_LIMITER
        /// bands.
        /// </summary>
        public void Copy(LimiterMultibandChannelParams src)
        {
            for (int i = 0; i < CommonDef.NUMBAND_LIMITER; i++)
            {
                band[i].Copy(src.band[i]);
            }
            lookahead_time = src.lookahead_time;
        }
    }

    /// <summary>
    /// One IIR filter: two edges, each with its alignment (prot) and slope, plus a shape, phase
    /// inversion, and nSez designed sections in taps.
    /// </summary>
    public class IIRChannelParams
    {
        // UI parameters
        public double freq1, freq2;
        public XoverProt prot1, prot2;
        public FilterShape shape;
        public FilterSlope slope1, slope2;
        public bool phase_inv;

        // real-time computation params
        public int nSez;
        public float[] taps;

        public IIRChannelParams(int ch, int SR)
        {
            // The defaults table and clamping match FIRFilterSystem: ch 0 gives 50 and 100, and
            // any ch of 15 or more gives 14000 and 15000.
            double[] def = new double[] { 50, 100, 150, 200, 300, 400, 500, 600, 700, 800, 900,
                                            10000, 11000, 12000, 13000, 14000,15000};
            ch = Math.Min(ch, def.Length - 2);
            freq1 = def[ch];
            freq2 = def[ch + 1];
            prot1 = WCommon.XoverProt.Linkwitz;
            prot2 = WCommon.XoverProt.Linkwitz;
            shape = WCommon.FilterShape.LP;
            slope1 = FilterSlope._12dBoct;
            slope2 = FilterSlope._12dBoct;
            phase_inv = false;

            // The starting section count is the slope2 value divided by 6; nSez goes by ref to the
            // design call, which may change it.
            nSez = (int)slope2 / 6;
            // taps has room for IIRFILTER_MAXSEZ sections of 6 floats, and offset 3 of every
            // section is preset to 1 so no section slot starts all zero.
            taps = new float[6 * CommonDef.IIRFILTER_MAXSEZ];
            for (int i = 0; i < CommonDef.IIRFILTER_MAXSEZ; i++)
                taps[i * 6 + 3] = 1; //a0

            DSPWrapper.Instance.DesignIIRFilter_Wrapper(shape,
                (float)freq1, prot1, (int)slope1,
                (float)freq2, prot2, (int)slope2,
                phase_inv, ref nSez, ref taps, SR);
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// Only the settings are copied; nSez and taps are recomputed by the design at SR, starting
        /// from this object's current nSez.
        /// </summary>
        public void Copy(IIRChannelParams src, int SR)
        {
            freq1 = src.freq1;
            freq2 = src.freq2;
            prot1 = src.prot1;
            prot2 = src.prot2;
            shape = src.shape;
            slope1 = src.slope1;
            slope2 = src.slope2;

            phase_inv = src.phase_inv;

            DSPWrapper.Instance.DesignIIRFilter_Wrapper(shape,
                (float)freq1, prot1, (int)slope1,
                (float)freq2, prot2, (int)slope2,
                phase_inv, ref nSez, ref taps, SR);
        }
    }

    /// <summary>
    /// One crossover band: edges, alignments, slopes, shape, phase flag and designed sections; both
    /// constructors and Copy leave bUpdate false.
    /// </summary>
    public class XOVERBandParams
    {
        public bool bUpdate;
        public double freq1, freq2;
        public XoverProt prot1, prot2;
        public FilterShape shape;
        public FilterSlope slope1, slope2;
        public bool phase_inv;
        public bool xolink; // this is a flag to synchronize the parameters only when they are from the xover link

        // real-time computation params
        public int nSez;
        public float[] taps;

        /// <summary>
        /// Parameterless form: a 500 to 1000 band-pass with zeroed taps and nSez 0. No design runs,
        /// so taps stay zero until a design call such as DesignFilter.
        /// </summary>
        public XOVERBandParams()
        {
            bUpdate = false;
            freq1 = 500;
            freq2 = 1000;
            phase_inv = false;
            slope1 = FilterSlope._12dBoct;
            slope2 = FilterSlope._12dBoct;
            prot1 = WCommon.XoverProt.Linkwitz;
            prot2 = WCommon.XoverProt.Linkwitz;
            xolink = false;
            shape = WCommon.FilterShape.BP;
            nSez = 0;
            taps = new float[6 * CommonDef.XOVER_MAXSEZ];
        }

        public XOVERBandParams(int iBand, int nBand, int SR, bool bInitFreq)
        {
            int len;
            taps = new float[6 * CommonDef.XOVER_MAXSEZ];
            for (int i = 0; i < CommonDef.XOVER_MAXSEZ; i++)
                taps[i * 6 + 3] = 1; //a0
            // Default edges come in (freq1, freq2) pairs indexed by band: band 0 gives 30 and 80,
            // band 1 gives 110 and 800, and bands past the sixteenth reuse the last pair, 17000
            // and 20000.
            double[] def = new double[] { 30, 80, 110, 800, 1000, 5000, 6000, 20000, 7000, 20000, 8000, 20000, 8500, 20000, 9000, 20000, 10000, 20000, 11000, 20000, 12000, 20000, 13000, 20000, 14000, 20000, 15000, 20000, 16000, 20000, 17000, 20000};
            bUpdate = false;
            if (bInitFreq)
            {
                int t = Math.Min(iBand, def.Length / 2 - 1);
                freq1 = def[t * 2];
                freq2 = def[t * 2 + 1];
            }
            else
            {
                freq1 = freq2 = 0;
            }
            phase_inv = false;
            slope1 = FilterSlope._12dBoct;
            slope2 = FilterSlope._12dBoct;
            prot1 = WCommon.XoverProt.Linkwitz;
            prot2 = WCommon.XoverProt.Linkwitz;
            xolink = false;
            // Shape follows position: the first band is a low-pass needing slope2/6 sections, the
            // last a high-pass needing slope1/6, and inner bands a band-pass needing both; a
            // single band takes the low-pass branch.
            if (iBand == 0)
            {
                shape = WCommon.FilterShape.LP;
                len = (int)slope2 / 6;
            }
            else if (iBand == nBand - 1)
            {
                shape = WCommon.FilterShape.HP;
                len = (int)slope1 / 6;
            }
            else
            {
                shape = WCommon.FilterShape.BP;
                len = (int)slope1 / 6 + (int)slope2 / 6;
            }

            DSPWrapper.Instance.DesignXOVERFilter_Wrapper(shape,
                freq1, prot1, (int)slope1,
                freq2, prot2, (int)slope2,
                phase_inv, ref len, ref taps, SR);
            // The design call may change len through ref, so nSez is taken from it afterwards.
            nSez = len;
        }

        public void SetLimits()
        {
        }

        public void Copy(XOVERBandParams src, int SR)
        {
            // A source whose edges are not both positive, such as one built with bInitFreq false,
            // is skipped entirely, and this band keeps its settings and taps.
            if (src.freq1 > 0 && src.freq2 > 0)
            {
                bUpdate = false;
                freq1 = src.freq1;
                freq2 = src.freq2;
                prot1 = src.prot1;
                prot2 = src.prot2;
                shape = src.shape;
                slope1 = src.slope1;
                slope2 = src.slope2;
                phase_inv = src.phase_inv;
                nSez = src.nSez;
                xolink = src.xolink;

                DSPWrapper.Instance.DesignXOVERFilter_Wrapper(shape,
                freq1, prot1, (int)slope1,
                freq2, prot2, (int)slope2,
                phase_inv, ref nSez, ref taps, SR);
            }
        }

        /// <summary>
        /// Takes shape, edges and slopes from a default band without redesigning; DesignFilter
        /// recomputes the taps. For a low-pass source, freq2 becomes src.freq1, freq1 sits 1 below
        /// it (floored at 10), and the slopes swap, so src.freq1 80 gives 79 and 80.
        /// </summary>
        public void CopyFromDefaultXo(XOVERBandParams src)
        {
            shape = src.shape;

            if (shape == WCommon.FilterShape.LP)
            {
                freq1 = Math.Max(10, src.freq1 - 1);
                freq2 = src.freq1;
                slope1 = src.slope2;
                slope2 = src.slope1;
            }
            else
            {
                freq1 = src.freq1;
                freq2 = src.freq2;
                slope1 = src.slope1;
                slope2 = src.slope2;
            }
        }

        public void DesignFilter(int SR)
        {
            DSPWrapper.Instance.DesignXOVERFilter_Wrapper(shape,
                freq1, prot1, (int)slope1,
                freq2, prot2, (int)slope2,
                phase_inv, ref nSez, ref taps, SR);
        }

        /// <summary>
        /// True only for the same shape and matching settings, with frequencies equal within 0.001.
        /// A low-pass compares src.freq2 with freq1, plus slope1; a high-pass compares freq1 and
        /// slope1; a band-pass also freq2 and slope2; any other shape matches on shape alone.
        /// </summary>
        public bool CompareWith(XOVERBandParams src)
        {
            if (src.shape == shape)
            {
                if (src.shape == WCommon.FilterShape.LP)
                {
                    if (Math.Abs(src.freq2 - freq1) <= 0.001 && src.slope1 == slope1)
                        return true;
                }
                else
                {
                    if (src.shape == WCommon.FilterShape.HP || src.shape == WCommon.FilterShape.BP)
                    {
                        if (Math.Abs(src.freq1 - freq1) <= 0.001 && src.slope1 == slope1)
                        {
                            if (src.shape != WCommon.FilterShape.BP)
                            {
                                return true;
                            }
                            else if (Math.Abs(src.freq2 - freq2) <= 0.001 && src.slope2 == slope2)
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// A crossover channel: an input mixer map, an output map, and one band per output.
    /// </summary>
    public class XOVERChannelParams
    {
        public MixerMap in_map;
        public XoverMap out_map;
        public XOVERBandParams[] bands;

        public XOVERChannelParams(int SR, int num_modin, int num_modout, MixerMap _inmap = null, XoverMap _out_map = null, bool bInitFreq = true)
        {
            in_map = new MixerMap(num_modin, _inmap);
            out_map = new XoverMap(num_modout, _out_map);
            // Each band's shape follows its position among num_modout outputs: the first is
            // low-pass and the last high-pass.
            bands = new XOVERBandParams[num_modout];
            for (int i = 0; i < num_modout; i++)
            {
                bands[i] = new XOVERBandParams(i, num_modout, SR, bInitFreq);
            }
        }

        public void SetLimits()
        {
            in_map.SetLimits();
            out_map.SetLimits();
            for (int i = 0; i < bands.Length; i++)
            {
                bands[i].SetLimits();
            }
        }

        /// <summary>
        /// bInMap and bOutMap choose which maps are copied. A negative iBand copies bands up to the
        /// shorter band array; an iBand of 0 or more copies only that band, which must exist in
        /// both.
        /// </summary>
        public void Copy(XOVERChannelParams src, bool bInMap, bool bOutMap, int iBand, int SR)
        {
            if (bInMap)
            {
                in_map.Copy(src.in_map, false);
            }
            if (bOutMap)
            {
                out_map.Copy(src.out_map);
            }
            int iStart, iFinish, i;
            iStart = 0;
            iFinish = Math.Min(src.bands.Length, bands.Length);
            if (iBand >= 0)
            {
                iStart = iBand;
                iFinish = iBand + 1;
            }
            for (i = iStart; i < iFinish; i++)
            {
                bands[i].Copy(src.bands[i], SR);
            }
        }
    }

    
}
