/*
 * Holds the per-channel parameter objects of a DSP chain: 3D audio blocks, noise masking, speaker
 * gain and delay, input and output pins with codec and limiter settings, and a fixed set of GPIO
 * pins. Each class sets its defaults in a constructor or a Reset method. Each Copy overwrites the
 * receiver from a source of the same type, calling Copy on the receiver's existing sub-objects
 * instead of assigning the source's, so both objects must already be constructed. Only the virtual
 * bass parameters call into the DSP wrapper, to recompute filter taps from frequencies, slopes and
 * a sample rate. That is why the 3D and virtual bass Copy methods take the sample rate.
 */
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using XF_DSPComponent;

namespace XF_CoreShared
{
    /// <summary>
    /// Each processing block is paired with a bool flag next to its parameter object. The left and
    /// right virtual bass and spatializer each keep separate parameters.
    /// </summary>
    public class Audio3DChannelParams
    {
        public VBassChannelParams   VBleft, VBright;
        public bool bLinkVB;
        public SpatializerChannelParams   spatLeft, spatRight;
        public RaceChannelParams race;
        public UpmixerChannelParams upmixer;

        public bool bRace;
        public bool bSpat;
        public bool bVBLeft;
        public bool bVBRight;
        public bool bUPMIXER;

        /// <summary>
        /// Both virtual bass constructors design their filters at SR right away, so constructing
        /// this object already calls the DSP wrapper twice. The spatializer, race and virtual bass
        /// blocks start enabled. The upmixer starts disabled, and the virtual bass channels start
        /// unlinked.
        /// </summary>
        public Audio3DChannelParams(int SR)
        {
            bLinkVB = false;
            bVBLeft = true;
            VBleft = new VBassChannelParams(SR);
            bVBRight = true;
            VBright = new VBassChannelParams(SR);
            bSpat = true;
            spatLeft = new SpatializerChannelParams();
            spatRight = new SpatializerChannelParams();
            bRace = true;
            race = new RaceChannelParams(SR);
            bUPMIXER = false;
            upmixer = new UpmixerChannelParams();
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// The sub-objects are updated in place, so any reference held to this.VBleft, this.race
        /// and so on stays valid after the copy. SR is passed down so the virtual bass filters are
        /// redesigned for the receiver's rate.
        /// </summary>
        public void Copy(Audio3DChannelParams src, int SR)
        {
            bLinkVB = src.bLinkVB;

            bVBLeft = src.bVBLeft;
            VBleft.Copy(src.VBleft, SR);

            bVBRight = src.bVBRight;
            VBright.Copy(src.VBright, SR);

            bSpat = src.bSpat;
            spatLeft.Copy(src.spatLeft);
            spatRight.Copy(src.spatRight);

            bRace = src.bRace;
            race.Copy(src.race, SR);

            bUPMIXER = src.bUPMIXER;
            upmixer.Copy(src.upmixer);
        }

    }

    /// <summary>
    /// Array sizes are fixed at construction from numch and CommonDef.BARKCURVE_LEN, and Copy never
    /// resizes them.
    /// </summary>
    public class NMaskingChannelParams
    {
        public NoiseMaskingAlgo algo;   // algoritmo di NoiseMasking
        public bool enableATH;          // se false non applica la Threshold of Hearing (particolarmente rischioso)
        public double ATHval;            // valore di attenuazione counter-attivo, applicato all'intera banda
        public double timeavg;           // costante di memoria (nel range 0 - 0.999999)
        public double rationMN;          // fattore di ponderazione di mono rispetto a stereo (nel range 0 - 0.5)
        public double musicTH;           // soglia di mascheramento
        public double maxgain_banda;     // massimo guadagno in banda
        public double maxgain_oscura;    // massimo guadagno in banda oscura
        public double freqrange_min;     // freq min di cut della banda oscura
        public double freqrange_max;     // freq max di cut della banda oscura

        public double smooth_attack;     // msec,  usato in smooth_release
        public double smooth_release;    // dB/sec,  usato in smooth_release
        public double smooth_inc;        // dB,  usato in smooth_increment

        /// <summary>
        /// A jagged array: one row per channel, each row holding BARKCURVE_LEN values.
        /// </summary>
        public double[][] path_IR;       // IR filtri segnale utile-maschera, dimensione: [numch][BARKCURVE_LEN] elementi
        public double[] path_delay;      // delay firme segnale utile-maschera, dimensione: numch elementi
        public double[] out_curve_bark;    // curva di guadagno finale generata, dimensione: BARKCURVE_LEN elementi
        public int zone_id;
        /// <summary>
        /// Its length is fixed at 8 whatever numch is.
        /// </summary>
        public TriState[] enableCH_deprecated;      // Deprecated: canali da tenere in considerazione

        public NMaskingChannelParams(int numch)
        {
            algo = NoiseMaskingAlgo.masking;
            enableATH = true;
            ATHval = -65;
            // This default lies inside the 0 – 0.999999 range noted above.
            timeavg = 0.9995;
            rationMN = 0;
            musicTH = -60;
            maxgain_banda = 15;
            maxgain_oscura = 3;
            freqrange_min = 200;
            freqrange_max = 10000;
            smooth_attack = 3;
            smooth_release = -12;
            smooth_inc = 1;
            
            out_curve_bark = new double[CommonDef.BARKCURVE_LEN];
            
            path_IR = new double[numch][];
            for (int i = 0; i < numch; i++)
                path_IR[i] = new double[CommonDef.BARKCURVE_LEN];

            path_delay = new double[numch];
            
            zone_id = -1;

            // All 8 entries start as TriState.Disable.
            enableCH_deprecated = new TriState[8];
            for (int i = 0; i < 8; i++)
                enableCH_deprecated[i] = TriState.Disable;
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// Scalars are assigned, and array contents are copied into the receiver's own arrays, so
        /// the two objects never share buffers. out_curve_bark and enableCH_deprecated copy fixed
        /// lengths, which the constructor guarantees.
        /// </summary>
        public void Copy(NMaskingChannelParams src)
        {
            algo = src.algo;
            enableATH = src.enableATH;
            ATHval = src.ATHval;
            timeavg = src.timeavg;
            rationMN = src.rationMN;
            musicTH = src.musicTH;
            maxgain_banda = src.maxgain_banda;
            maxgain_oscura = src.maxgain_oscura;
            freqrange_min = src.freqrange_min;
            freqrange_max = src.freqrange_max;
            smooth_attack = src.smooth_attack;
            smooth_release = src.smooth_release;
            smooth_inc = src.smooth_inc;

            zone_id = src.zone_id;
            
            System.Array.Copy(src.out_curve_bark, out_curve_bark, CommonDef.BARKCURVE_LEN);
            System.Array.Copy(src.enableCH_deprecated, enableCH_deprecated, 8);
            
            // The two objects can have different channel counts, so only the common prefix is
            // copied. For example, with 4 source channels and 2 receiver channels, only channels
            // 0–1 are copied. With 4 source channels and 6 receiver channels, receiver channels
            // 4–5 keep their old values.
            int copylen = System.Math.Min(src.path_delay.Length, path_delay.Length);
            System.Array.Copy(src.path_delay, path_delay, copylen);

            copylen = System.Math.Min(src.path_IR.Length, path_IR.Length);
            for (int i = 0; i < copylen; i++)
                System.Array.Copy(src.path_IR[i], path_IR[i], CommonDef.BARKCURVE_LEN);

        }

    }

    /// <summary>
    /// The tap buffers are sized once, for the largest filter: taps takes 6 × NUMBAND_VBASS ×
    /// VBFILTER_MAXSEZ values and taps_display takes 6 × VBFILTER_MAXSEZ.
    /// </summary>
    public class VBassChannelParams
    {
        public double gain;
        public double freqlow, freqhigh;
        public FilterSlope slopelow, slopehigh;
        public double alpha;    // pendenza rampa di attacco
        public double beta;     // ripple rampa di attacco
        public double[] taps, taps_display;
        public int nsez_lspk, nsez_timbr;
        public bool bOut_VirtualBass, bOut_LowSignal, bOut_HighSignal, bOut_Original;

        public VBassChannelParams(int SR)
        {
            gain = 0;
            freqlow = 100;
            freqhigh = 250;
            slopelow = FilterSlope._18dBoct;
            slopehigh = FilterSlope._18dBoct;
            alpha = 0.7344;
            beta = 0.3125;
            bOut_VirtualBass = true;
            bOut_LowSignal = false;
            bOut_HighSignal = false;
            bOut_Original = true;

            taps = new double[6 * CommonDef.NUMBAND_VBASS * CommonDef.VBFILTER_MAXSEZ];
            taps_display = new double[6 * CommonDef.VBFILTER_MAXSEZ];
            nsez_lspk = nsez_timbr = 0;
            // The section counts start at zero and are written back by the wrapper along with the
            // tap arrays, all through ref. The slopes are passed as their underlying enum
            // integers.
            DSPWrapper.Instance.DesignVBFilter_Wrapper(freqlow, (int)slopelow, freqhigh, (int)slopehigh, ref nsez_lspk, ref nsez_timbr, ref taps, ref taps_display, SR);
        }

        public void SetLimits()
        {
        }

        /// <summary>
        /// taps, taps_display and the section counts are not copied from src. They are rebuilt from
        /// the copied frequencies and slopes at SR, so they match the source only if both use the
        /// same rate. gain, alpha, beta and the output flags play no part in the design call.
        /// </summary>
        public void Copy(VBassChannelParams src, int SR)
        {
            gain = src.gain;
            freqlow = src.freqlow;
            freqhigh = src.freqhigh;
            slopelow = src.slopelow;
            slopehigh = src.slopehigh;
            alpha = src.alpha;
            beta = src.beta;
            bOut_VirtualBass = src.bOut_VirtualBass;
            bOut_LowSignal = src.bOut_LowSignal;
            bOut_HighSignal = src.bOut_HighSignal;
            bOut_Original = src.bOut_Original;
            DSPWrapper.Instance.DesignVBFilter_Wrapper(freqlow, (int)slopelow, freqhigh, (int)slopehigh, ref nsez_lspk, ref nsez_timbr, ref taps, ref taps_display, SR);
        }
    }

    public class SpeakerBlockChannelParams
    {
        public GainChannelParams gain;
        public DelayChannelParams delay;

        public uint speakerID;
        public int speakerWay;
        public string name;

        public bool bEnableDELAY;
        public bool bEnableGAIN;

        public SpeakerBlockChannelParams()
        {
            // Resetta l'intero blocco
            ResetAll();
        }

        // ResetAll azzera tutti i campi indipendentemente dall'equalizzatore overlay
        public void ResetAll()
        {
            //Reset di tutti i parametri
            speakerID = uint.MaxValue;
            // speakerID was just set to uint.MaxValue. ResetAll also clears the way and name,
            // which ResetOverlay alone leaves untouched.
            speakerWay = 0;
            name = string.Empty;
            // ResetOverlay assigns fresh gain and delay objects instead of resetting the old ones,
            // so references held to the previous instances stop tracking this block.
            ResetOverlay();
        }

        // Resetta solo la sezione di equalizzazione overlay
        public void ResetOverlay()
        {
            //reset equalizzatore
            gain = new GainChannelParams(1);
            delay = new DelayChannelParams();
            bEnableDELAY = bEnableGAIN = false;
        }

        /// <summary>
        /// Clamps delay_time to [-100, 100] and gain to [-72, 12]. For example, a gain of 20
        /// becomes 12, and a delay of -150 becomes -100. Values already in range pass through
        /// unchanged.
        /// </summary>
        public void SetLimits()
        {
            if (delay.delay_time < -100)
                delay.delay_time = -100;
            if (delay.delay_time > 100)
                delay.delay_time = 100;
            if (gain.gain < -72)
                gain.gain = -72;
            if (gain.gain > 12)
                gain.gain = 12;
        }

        /// <summary>
        /// gain and delay are copied in place. No clamping is applied, so values arrive exactly as
        /// the source holds them.
        /// </summary>
        public void Copy(SpeakerBlockChannelParams src)
        {
            gain.Copy(src.gain);
            delay.Copy(src.delay);
            speakerID = src.speakerID;
            speakerWay = src.speakerWay;
            name = src.name;
            bEnableDELAY = src.bEnableDELAY;
            bEnableGAIN = src.bEnableGAIN;
        }

    }

    /// <summary>
    /// There is no constructor, so a new instance already holds the zero and false values that
    /// Reset assigns.
    /// </summary>
    public class CodecInInfo
    {
        public double gain;        
        public bool bLineBoost;

        public double phGain;       
        public bool bPhantom;
        public bool bPhReduction;

        public bool bSPDIFtoslink;
        
        public bool bBalanced;

        public void Reset()
        {
            gain = 0;
            bLineBoost = false;

            phGain = 0;
            bPhantom = false;
            bPhReduction = false;

            bSPDIFtoslink = false;

            bBalanced = false;
        }

        public void Copy(CodecInInfo src)
        {
            gain = src.gain;
            bLineBoost = src.bLineBoost;

            phGain = src.phGain;
            bPhantom = src.bPhantom;
            bPhReduction = src.bPhReduction;

            bSPDIFtoslink = src.bSPDIFtoslink;

            bBalanced = src.bBalanced;
        }
    }
    

    /// <summary>
    /// The codec object is created before Reset is called, because Reset calls codec.Reset().
    /// </summary>
    public class PinInInfo
    {
        public bool enable, mute, solo;
        public string label;        
        public int source_idx;

        public ZoneSideType source_side;

        public CodecInInfo codec;

        public PinInInfo(int ch)
        {
            codec = new CodecInInfo();
            Reset(ch);
        }

        public void Reset(int ch)
        {
            enable = mute = solo = false;
            // Labels are 1-based, so channel 0 becomes "IN 1".
            label = "IN " + (ch + 1).ToString();
            // Reset sets source_idx to -1 and source_side to Unknown.
            source_idx = -1;

            source_side = ZoneSideType.Unknown;

            codec.Reset();
        }

        public void Copy(PinInInfo src)
        {
            enable = src.enable;
            mute = src.mute;
            solo = src.solo;
            label = src.label;
            source_idx = src.source_idx;

            source_side = src.source_side;
            codec.Copy(src.codec);
        }
    }

    /// <summary>
    /// bLimiterEnable is not touched by Reset. A new instance leaves it false, and a later Reset
    /// keeps whatever value it had.
    /// </summary>
    public class PinAmpliParams
    {
        public LimiterChannelParams limiter;
        public bool bLimiterEnable;

        public PinAmpliParams()
        {
            limiter = new LimiterChannelParams();
            Reset();
        }
      
        public void Reset()
        {
            // The limiter is reset to its own defaults first, then the peak and RMS thresholds are
            // overridden with 7.0 and 3.5.
            limiter.Reset();
            limiter.thPeak = 7.0;
            limiter.thRMS = 3.5;
        }

        public void Copy(PinAmpliParams src)
        {
            limiter.Copy(src.limiter);
            bLimiterEnable = src.bLimiterEnable;
        }
    }

    public class PinOutInfo
    {
        public bool enable, mute, solo;
        public string label;
        public int outmod; 
        public int pt_index;

        public CodecOutInfo codec;
        public PinAmpliParams ampl;

        public PinOutInfo(int ch)
        {
            codec = new CodecOutInfo();
            ampl = new PinAmpliParams();
            Reset(ch);
            // Reset has just set outmod to ch, and these lines overwrite it. A newly built pin
            // therefore has outmod -1, while a pin reset afterwards has outmod equal to its
            // channel index.
            outmod = -1;
            pt_index = -1;
        }

        public void Reset(int ch)
        {
            enable = mute = solo = false;
            // Labels are 1-based, so channel 3 becomes "OUT 4".
            label = "OUT " + (ch + 1).ToString();

            codec.Reset();
            ampl.Reset();

            outmod = ch;
            pt_index = -1;
        }

        public void Copy(PinOutInfo src)
        {
            enable = src.enable;
            mute = src.mute;
            solo = src.solo;
            label = src.label;

            codec.Copy(src.codec);
            ampl.Copy(src.ampl);

            outmod = src.outmod;
            pt_index = src.pt_index;
        }
    }

    /// <summary>
    /// The sizes are fixed: 32 pins, 256 input-type flags and 128 output-type flags. The flags
    /// start false, and nothing shown here sets them.
    /// </summary>
    public class GPIOManager
    {
        public PinGPIOInfo[] pin;
        public bool[] in_type_available;
        public bool[] out_type_available;
        
        public GPIOManager(int nch)
        {
            in_type_available = new bool[256];
            out_type_available = new bool[128];
            pin = new PinGPIOInfo[32];
            for (int i = 0; i < 32; i++)
                pin[i] = new PinGPIOInfo(nch);
        }

        /// <summary>
        /// init_type must hold at least 32 entries, or the loop throws IndexOutOfRangeException.
        /// Entry i goes to pin i.
        /// </summary>
        public void InitType(GPIOType[] init_type)
        {
            for (int i = 0; i < 32; i++)
                pin[i].native_type = init_type[i];
        }

        /// <summary>
        /// The "GPIOManager - " prefix is appended to errstr even when everything matches. The
        /// first mismatch appends the member name, or the pin's own details, and returns false at
        /// once, so later differences are not reported. src arrays must be at least as long as this
        /// object's.
        /// </summary>
        public bool DataCompare(GPIOManager src, ref string errstr)
        {
            errstr = errstr + "GPIOManager - ";

            for (int i = 0; i < in_type_available.Length; i++)
            {
                if (in_type_available[i] != src.in_type_available[i])
                {
                    errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => in_type_available);
                    return false;
                }
            }

            for (int i = 0; i < out_type_available.Length; i++)
            {
                if (out_type_available[i] != src.out_type_available[i])
                {
                    errstr = errstr + LogManager.MemberInfoGetting.GetMemberName(() => out_type_available);
                    return false;
                }
            }

            for (int i = 0; i < pin.Length; i++)
            {
                if (!pin[i].DataCompare(src.pin[i], ref errstr))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Only the 32 pins are written, in index order. The type-availability arrays are not
        /// saved.
        /// </summary>
        public void SaveInFile(System.IO.BinaryWriter bw)
        {
            for (int i = 0; i < 32; i++)
            {
                pin[i].SaveInFile(bw);
            }
        }

        /// <summary>
        /// Pins are read in the same index order SaveInFile writes them, and rev is passed
        /// unchanged to each pin. The availability arrays are left as they are.
        /// </summary>
        public void LoadFromFile(System.IO.BinaryReader br, int rev)
        {
            for (int i = 0; i < 32; i++)
            {
                pin[i].LoadFromFile(br, rev);
            }
        }

        /// <summary>
        /// Only the pins are copied. in_type_available and out_type_available keep the receiver's
        /// values.
        /// </summary>
        public void Copy(GPIOManager src)
        {
            for (int i = 0; i < 32; i++)
                pin[i].Copy(src.pin[i]);
        }
    }
}
