/*
 * Defines parameter sets for the spatializer, the Race block, and the upmixer with its fixed,
 * circular and random modes, surround, speaker geometry and center channel. Each class sets fixed
 * defaults in its constructor and has a Copy that assigns fields and copies nested objects into
 * the existing instances rather than replacing them. RaceChannelParams is the only class here that
 * designs a filter, a band-pass crossover band built at the given SR.
 */
using FilterShape = XF_CoreCommon.FilterShape;
using XF_DSPComponent;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    public class SpatializerChannelParams
    {
        public double delay; //the observation point in front of the speakers
        public double alpha;
        public double beta;

        public SpatializerChannelParams()
        {
            delay = 0.05;
            alpha = 0.5;
            beta = 0.5;
        }

        public void Copy(SpatializerChannelParams src)
        {
            delay = src.delay;
            alpha = src.alpha;
            beta = src.beta;
        }
    }

    /// <summary>
    /// One Race channel; bEnableHeadShadow and bEnableXo switch the head shadow and the band-pass
    /// xo band on or off.
    /// </summary>
    public class RaceChannelParams
    {
        public double delay; //interaural delay
        public double angle; //loudspeaker angle
        public double attenuation; //loudspeaker attenuation
        public double headradius;
        public double gain, wet;
        public bool bEnableHeadShadow, bEnableXo;
        public XOVERBandParams xo;

        public RaceChannelParams(int SR)
        {
            delay = 7e-5;
            angle = 90;
            attenuation = 2;
            headradius = 0.0775;
            gain = 0;
            wet = 1;
            bEnableHeadShadow = true;
            bEnableXo = true;
            // The parameterless band keeps zeroed taps and runs no design, so it is reset here to
            // a 250 to 5000 band-pass with default slopes and designed at SR. Unlike the
            // XOVERBandParams constructors, this sets bUpdate to true.
            xo = new XOVERBandParams();
            xo.bUpdate = true;
            xo.freq1 = 250;
            xo.freq2 = 5000;
            xo.shape = FilterShape.BP;
            // The section count is each slope's value over 6, summed as for an inner crossover
            // band; the design may adjust it through ref.
            xo.nSez = (int)xo.slope1 / 6 + (int)xo.slope2 / 6;
            // A new zeroed array replaces the one from the band constructor, with no section
            // values preset, before the design fills it.
            xo.taps = new float[6 * CommonDef.XOVER_MAXSEZ];
            DSPWrapper.Instance.DesignXOVERFilter_Wrapper(xo.shape,
                xo.freq1, xo.prot1, (int)xo.slope1,
                xo.freq2, xo.prot2, (int)xo.slope2,
                xo.phase_inv, ref xo.nSez, ref xo.taps, SR);
        }

        /// <summary>
        /// Copies the scalar settings, then the xo band through XOVERBandParams.Copy. That call
        /// redesigns at SR and clears bUpdate, or changes nothing if the source edges are not both
        /// positive.
        /// </summary>
        public void Copy(RaceChannelParams src, int SR)
        {
            delay = src.delay;
            angle = src.angle;
            attenuation = src.attenuation;
            headradius = src.headradius;
            gain = src.gain;
            wet = src.wet;
            bEnableHeadShadow = src.bEnableHeadShadow;
            bEnableXo = src.bEnableXo;
            xo.Copy(src.xo, SR);
        }
    }

    public class FixedUpmixParams
    {
        public double angle; //this value is wrt each speaker of the left channel
        public FixedUpmixParams()
        {
            angle = 0;
        }

        public void Copy(FixedUpmixParams src)
        {
            angle = src.angle;
        }
    }

    public class CircularUpmixParams
    {
        public double speed; //this value is wrt each speaker of the left channel
        public bool bCounterClockwise;
        public CircularUpmixParams()
        {
            speed = 45;
            bCounterClockwise = false;
        }

        public void Copy(CircularUpmixParams src)
        {
            speed = src.speed;
            bCounterClockwise = src.bCounterClockwise;
        }
    }

    public class RandomUpmixParams
    {
        public double speed, lockpos;
        public int numpos;
        public RandomUpmixParams()
        {
            speed = 45;
            lockpos = 0;
            numpos = 8;
        }

        public void Copy(RandomUpmixParams src)
        {
            speed = src.speed;
            lockpos = src.lockpos;
            numpos = src.numpos;
        }
    }

    public class SurroundParams
    {
        public double gain;
        public double delay, freq;
        public bool bEnable;
        public bool bRearOutOfPhase;

        public SurroundParams()
        {
            gain = -10;
            delay = 0.015;
            freq = 7000;
            bEnable = false;
            bRearOutOfPhase = true;
        }
        public void Copy(SurroundParams src)
        {
            gain = src.gain;
            delay = src.delay;
            freq = src.freq;
            bEnable = src.bEnable;
            bRearOutOfPhase = src.bRearOutOfPhase;
        }
    }

    public class GeometryParams
    {
        public double width, length;
        public UpmixerSpkConfig config;
        public GeometryParams()
        {
            width = 2;
            length = 2;
            config = UpmixerSpkConfig.FLFRRLRR;
        }

        public void Copy(GeometryParams src)
        {
            width = src.width;
            length = src.length;
            config = src.config;
        }
    }

    public class CenterChannelParams
    {
        public double gain;
        public CenterChannelParams()
        {
            gain = 3;
        }

        public void Copy(CenterChannelParams src)
        {
            gain = src.gain;
        }
    }

    /// <summary>
    /// type selects a movement mode, but the fixed, circular and random settings are all kept and
    /// copied, so switching type loses none of them.
    /// </summary>
    public class UpmixerChannelParams
    {
        public UpmixerType type;
        public UpmixerMovingSignal moving_signal;
        public FixedUpmixParams fixedupmix;
        public CircularUpmixParams circular;
        public RandomUpmixParams random;

        public SurroundParams surround;
        public GeometryParams geometry;
        public CenterChannelParams center;

        public UpmixerChannelParams()
        {
            type = UpmixerType.Fixed;
            moving_signal = UpmixerMovingSignal.All;
            fixedupmix = new FixedUpmixParams();
            circular = new CircularUpmixParams();
            random = new RandomUpmixParams();

            surround = new SurroundParams();
            geometry = new GeometryParams();
            center = new CenterChannelParams();
        }

        /// <summary>
        /// Copies into the existing sub-objects, so references already held to them stay current.
        /// </summary>
        public void Copy(UpmixerChannelParams src)
        {
            type = src.type;
            moving_signal = src.moving_signal;
            fixedupmix.Copy(src.fixedupmix);
            circular.Copy(src.circular);
            random.Copy(src.random);

            surround.Copy(src.surround);
            geometry.Copy(src.geometry);
            center.Copy(src.center);
        }
    }
}
