/*
 * Holds the settings of one channel's FIR filter: a system design block and a custom block.
 * Utility.DesignFIRFilter redesigns the filter whenever a channel block is built or copied. The
 * system block holds method, shape, band edges, ripple, length and decimation. It writes these to
 * a binary stream and reads them back in the same field order, reading later fields only for newer
 * file revisions.
 */
using FIRFilterDesign = XF_CoreCommon.FIRFilterDesign;
using FilterShape = XF_CoreCommon.FilterShape;
using System;
using System.IO;
using XF_DSPComponent;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// Fields are public and set directly by callers; SetLimits has an empty body, so nothing here
    /// checks their ranges.
    /// </summary>
    public class FIRFilterSystem
    {
        public FIRFilterDesign method;
        public FilterShape shape;
        public double freq1, freq2;

        public FIRFilterError error;
        public FIRFilterWin win_type;
        public FIRFilterPM pm_type;

        public double ripple_pass;
        public double ripple_stop; //ripple_pm if pm
        public double ripple_fixed;
        public FilterSlope slope_fixed;

        public double tBand;

        public double freq1_stop, freq2_stop;
        public double eigen_alpha;

        public int IFIR_firlen1, IFIR_firlen2, IFIR_Lfact;

        public FIRFilterLen len;
        public int len_accurate;
        public int max_len;
        public FIRFilterDec decf;
        public float[] taps_dec;
        // Lengths of the half-band and decimation stages; project files do not store them.
        public int halfbandlen, decf_len;

        public FIRFilterSystem(int ch)
        {
            // Default band edges come from consecutive entries at the channel index: ch 3 gives
            // freq1 200 and freq2 300.
            double[] def = new double[] { 50, 100, 150, 200, 300, 400, 500, 600, 700, 800, 900,
                                            10000, 11000, 12000, 13000, 14000,15000};
            method = FIRFilterDesign.Windowing;
            taps_dec = new float[CommonDef.FIR_SWMAXLEN_DEC];

            // ch is capped at the second-to-last index so ch + 1 stays in range; ch 20 is capped
            // to 15, giving 14000 and 15000.
            ch = Math.Min(ch, def.Length - 2);
            freq1 = def[ch];
            freq2 = def[ch + 1];

            ripple_pass = 0.01;
            ripple_stop = 60;
            ripple_fixed = 60;
            slope_fixed = FilterSlope._24dBoct;

            tBand = 2400;

            len = FIRFilterLen._512;
            len_accurate = (int)len; //not available for the system FIR filter
            shape = WCommon.FilterShape.AP;
            decf = FIRFilterDec._1;
            max_len = CommonDef.FIR_SWMAXLEN_DEC;

            // Stop edges sit 100 below freq1 and 100 above freq2, with freq1_stop floored at 10:
            // for ch 0, 50 - 100 = -50 is raised to 10.
            freq1_stop = Math.Max(10, freq1 - 100);
            freq2_stop = freq2 + 100;

            eigen_alpha = 0.2;

            IFIR_firlen1 = 0;
            IFIR_firlen2 = 0;
            IFIR_Lfact = 0;

            win_type = WCommon.FIRFilterWin.Bartlett;
            pm_type = WCommon.FIRFilterPM.Standard;

            error = WCommon.FIRFilterError.Success;
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// Copies every setting and the decimation taps, but not halfbandlen or decf_len.
        /// Array.Copy uses this object's taps_dec length, so the source array must be at least that
        /// long.
        /// </summary>
        public void Copy(FIRFilterSystem src)
        {
            method = src.method;
            freq1 = src.freq1;
            freq2 = src.freq2;

            ripple_pass = src.ripple_pass;
            ripple_stop = src.ripple_stop;
            ripple_fixed = src.ripple_fixed;
            slope_fixed = src.slope_fixed;

            tBand = src.tBand;

            freq1_stop = src.freq1_stop;
            freq2_stop = src.freq2_stop;
            eigen_alpha = src.eigen_alpha;

            IFIR_firlen1 = src.IFIR_firlen1;
            IFIR_firlen2 = src.IFIR_firlen2;
            IFIR_Lfact = src.IFIR_Lfact;

            len = src.len;
            len_accurate = src.len_accurate;

            win_type = src.win_type;
            pm_type = src.pm_type;
            shape = src.shape;
            decf = src.decf;
            error = src.error;
            max_len = src.max_len;

            Array.Copy(src.taps_dec, taps_dec, taps_dec.Length);
        }

        /// <summary>
        /// The write order is the file layout and must match LoadFromFile read for read; enums are
        /// stored as their int values.
        /// </summary>
        public void SaveInFile(BinaryWriter fp)
        {
            fp.Write(freq1);
            fp.Write(freq2);

            fp.Write((int)win_type);

            fp.Write((int)shape);

            fp.Write((int)len);
            fp.Write((int)decf);

            fp.Write((int)method);

            fp.Write(ripple_pass);
            fp.Write(ripple_stop);
            fp.Write(ripple_fixed);
            fp.Write((int)slope_fixed);

            fp.Write(tBand);

            fp.Write((int)pm_type);

            fp.Write(len_accurate);

            fp.Write(freq1_stop);
            fp.Write(freq2_stop);
            fp.Write(IFIR_firlen1);
            fp.Write(IFIR_firlen2);
            fp.Write(IFIR_Lfact);
            fp.Write(eigen_alpha);
        }

        /// <summary>
        /// rev is the file's revision. Fields after decf exist only from FIR_UPDATING on, and the
        /// stop edges, IFIR values and eigen_alpha only from IFIR on. Fields that a revision lacks
        /// keep the values they had before the call.
        /// </summary>
        public void LoadFromFile(int rev, BinaryReader fp)
        {
            freq1 = fp.ReadDouble();
            freq2 = fp.ReadDouble();

            win_type = (FIRFilterWin)fp.ReadInt32();

            shape = (FilterShape)fp.ReadInt32();

            len = (FIRFilterLen)fp.ReadInt32();
            decf = (FIRFilterDec)fp.ReadInt32();

            if (rev >= WCommon.RevChange.FIR_UPDATING)
            {
                method = (FIRFilterDesign)fp.ReadInt32();
                ripple_pass = fp.ReadDouble();
                ripple_stop = fp.ReadDouble();
                ripple_fixed = fp.ReadDouble();
                slope_fixed = (FilterSlope)fp.ReadInt32();
                tBand = fp.ReadDouble();
                pm_type = (FIRFilterPM)fp.ReadInt32();

                len_accurate = fp.ReadInt32();

                if (rev >= WCommon.RevChange.IFIR)
                {
                    freq1_stop = fp.ReadDouble();
                    freq2_stop = fp.ReadDouble();
                    // The three IFIR integers are read so that eigen_alpha is taken from the right
                    // position; the IFIR fields themselves are left unchanged.
                    fp.ReadInt32();
                    fp.ReadInt32();
                    fp.ReadInt32();
                    eigen_alpha = fp.ReadDouble();
                }
            }
        }
    }

    public class FIRChannelParams
    {
        /// <summary>
        /// Nullable and null after construction, so readers must handle a third state besides true
        /// and false.
        /// </summary>
        public bool? bUseCustom;
        public FIRFilterSystem system;
        public FIRFilterCustom custom;

        /// <summary>
        /// Both blocks must exist before Utility.DesignFIRFilter runs, because the design receives
        /// this whole object.
        /// </summary>
        public FIRChannelParams(int ch, int SR)
        {
            bUseCustom = null;
            system = new FIRFilterSystem(ch);
            custom = new FIRFilterCustom();
            Utility.DesignFIRFilter(this, SR);
        }

        public void SetLimits()
        {
            system.SetLimits();
            custom.SetLimits();
        }

        /// <summary>
        /// Copies the selection and both blocks, then redesigns at SR so the filter reflects the
        /// copied settings.
        /// </summary>
        public void Copy(FIRChannelParams src, int SR)
        {
            bUseCustom = src.bUseCustom;
            system.Copy(src.system);
            custom.Copy(src.custom);
            Utility.DesignFIRFilter(this, SR);
        }
    }
}
