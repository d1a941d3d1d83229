/*
 * Plain data holders for per-channel parameters of library elements: numeric ranges, steps, value
 * lists and signal flags, grouped per mode and channel. The ADC, DAC and pre-mic channel classes
 * also convert to and from CodecRefData, whose tri-state booleans are kept here as ints: the
 * channel number when the flag is true and LIBPARAMS_NOTSET (-1) otherwise, which LoadIn turns
 * back into booleans. The CopyFrom methods copy values into the destination's existing objects, so
 * the destination shares no nested object with the source.
 */
using System;
using System.Collections.Generic;

namespace XF_CoreShared
{
   public class LibraryManager
    {
        public LibraryManager()
        {

        }

    }

    public class LibDefines
    {
        public const int LIBNAME_MAXLEN = 100;
        /// <summary>
        /// Sentinel for an unset int flag; also the starting value of FloatParams.val.
        /// </summary>
        public const int LIBPARAMS_NOTSET = -1;
        public const int LIBPARAMS_MAXARRAY = 16;
        public  LibDefines() { ; }
    }


    /// <summary>
    /// Numeric bounds; the channel constructors fill range with max - min, and CopyFrom copies it
    /// as stored without recomputing.
    /// </summary>
    public class RangeVal
    {
        public double min;
        public double max;
        public double range;
        public RangeVal()
        { min = 0d; max = 0d; range = 0d; }
        public void CopyFrom(RangeVal src)
        {
            min = src.min;
            max = src.max;
            range = src.range;
        }

    }

    /// <summary>
    /// Step size plus bLinear, the linear-step flag taken from CodecRefData.
    /// </summary>
    public class StepVal
    {
         public double step;
        public bool bLinear;
   
        public StepVal()
        { step = 0d; bLinear = false; }
        public void CopyFrom(StepVal src)
        {
            step = src.step;
            bLinear = src.bLinear;
        }
    }

    /// <summary>
    /// One mode of an element: its ID, name and channels, starting as 0, an empty string and an
    /// empty list.
    /// </summary>
    public class ElementModeParams
    {
        public int ID;
        public string name;
        public List<ElementChannelParams> channel;
        public ElementModeParams() 
        {
            ID = 0;
            name = String.Empty;
            channel = new List<ElementChannelParams>();
        }
    }

    /// <summary>
    /// Base for every channel type here; ch and isDisabled start at 0 and false.
    /// </summary>
    public class ElementChannelParams
    {
        public int ch;
        public bool isDisabled;
        public ElementChannelParams() { ; }

    }

    /// <summary>
    /// Describes one adjustable quantity. flag, UMsec and bUseList start at LIBPARAMS_NOTSET; the
    /// ADC and DAC constructors store a channel number or -1 in flag and 1 or 0 in bUseList.
    /// </summary>
    public class LibParams
    {
        public int flag;
        public RangeVal range;
        public StepVal step;
        public List<double> list;
        public int UMsec;
        public int bUseList;
        public LibParams()
        {
            flag = LibDefines.LIBPARAMS_NOTSET;
            UMsec = LibDefines.LIBPARAMS_NOTSET;
            bUseList = LibDefines.LIBPARAMS_NOTSET;
            range = new RangeVal();
            step = new StepVal();
            list = new List<double>();
        }
        /// <summary>
        /// Copies scalars, then fills the existing range, step and list objects from src; the list
        /// is cleared and refilled value by value, so later edits to src do not reach this object.
        /// src and its nested objects must be non-null.
        /// </summary>
        public void CopyFrom(LibParams src)
        {
            flag = src.flag;
            UMsec = src.UMsec;
            bUseList = src.bUseList;
            range.CopyFrom(src.range);
            step.CopyFrom(src.step);
            list.Clear();
            foreach(var v in src.list)  list.Add(v);
        }
    }

    public class FloatParams
    {
        public int flag;
        public double val;
        public FloatParams()
        {
            flag = LibDefines.LIBPARAMS_NOTSET;
            // Assigning the int sentinel gives val a starting value of -1.0.
            val = LibDefines.LIBPARAMS_NOTSET;
        }
    }
    /// <summary>
    /// flag starts unset at -1 and bMustDisable at false.
    /// </summary>
    public class SignalParams
    {
        public int flag;
        public bool bMustDisable;
        public SignalParams()
        {
            flag = LibDefines.LIBPARAMS_NOTSET;
            bMustDisable = false;
        }
    }

    /// <summary>
    /// Per-channel amplifier readings, gain, impedance and protection signals; the constructor
    /// creates every nested object but leaves sleep, mute and enable at 0.
    /// </summary>
    public class AmplifierChannelParams : ElementChannelParams
    {
        public LibParams temp;
        public LibParams curr;
        public LibParams volt;
        public LibParams power; 
        public FloatParams gain;
        public FloatParams impedance;
        public SignalParams clip;
        public SignalParams prot;
        public SignalParams overcurr;
        public SignalParams overtemp;
        public int sleep;
        public int mute;
        public int enable;
        public AmplifierChannelParams()
        {
            temp = new LibParams();
            curr = new LibParams();
            volt = new LibParams();
            power = new LibParams();
            gain = new FloatParams();
            impedance = new FloatParams();
            clip = new SignalParams();
            prot = new SignalParams();
            overcurr = new SignalParams();
            overtemp = new SignalParams();
        }

    }
  
    public class ADCChannelParams : ElementChannelParams
    {
        public CodecChType type;
        public int spdif;
        public int balunbal;
        public int lineboost;
        public int phantom_deprecated;
        public int phred_deprecated;

        public LibParams gain;
        public LibParams phgain_deprecated;

        public ADCChannelParams()
        {
            gain = new LibParams();
            phgain_deprecated = new LibParams();
        }

        /// <summary>
        /// Builds one channel's settings from library defaults and device data for channel ch. type
        /// and spdif come from lib_param only when it is given, otherwise keeping their defaults;
        /// all other fields come from dev_param, which must be non-null. Each true device flag
        /// stores ch, while false and null both store -1, so LoadIn returns null for a flag that
        /// was false. Example: ch 2 with bBoost true gives lineboost 2, which LoadIn turns back
        /// into true. ch must be 0 or more, since ch -1 makes a true flag look unset.
        /// </summary>
        public ADCChannelParams(ADCChannelParams lib_param, CodecRefData dev_param, int ch)
        {
            if (lib_param != null)
            {
                type = lib_param.type;
                spdif = lib_param.spdif;

            }

            lineboost = (dev_param.bBoost != null && dev_param.bBoost == true) ? ch : LibDefines.LIBPARAMS_NOTSET;
            balunbal = (dev_param.bBalUnbal != null && dev_param.bBalUnbal == true) ? ch : LibDefines.LIBPARAMS_NOTSET;

            gain = new LibParams();
            gain.flag = (dev_param.bGain != null && dev_param.bGain == true) ? ch : LibDefines.LIBPARAMS_NOTSET;
            gain.range.max = dev_param.gain_max;
            gain.range.min = dev_param.gain_min;
            gain.range.range = gain.range.max - gain.range.min;
            gain.step.bLinear = dev_param.bGainLinStep;
            gain.step.step = dev_param.gain_step;
            // Unlike the flags, bUseList is stored as 1 or 0 straight from the device's boolean.
            gain.bUseList = (dev_param.bGainUseList ) ? 1 : 0;
            // Values are appended to a fresh list, so the object holds exactly the device's gain
            // list.
            foreach (var sub in dev_param.gain_list) gain.list.Add(sub);

            phgain_deprecated = new LibParams();
        }

        /// <summary>
        /// Converts flags back to tri-state: -1 becomes null, a stored channel number (0 or more)
        /// becomes true and anything else false.
        /// </summary>
        public void LoadIn(CodecRefData dst)
        {
            // bValidData is set even when every flag is unset. Besides the flags, only range ends,
            // step size and step linearity are written; bUseList, the value list and range.range
            // stay on this object.
            dst.bValidData = true;
            dst.bBoost = (lineboost == LibDefines.LIBPARAMS_NOTSET) ?
                (bool?)null : (lineboost >= 0) ? true : false;

            dst.bBalUnbal = (balunbal == LibDefines.LIBPARAMS_NOTSET) ?
                (bool?)null : (balunbal >= 0) ? true : false;

            dst.bGain = (gain.flag == LibDefines.LIBPARAMS_NOTSET) ?
                (bool?)null : (gain.flag >= 0) ? true : false;
            dst.gain_max = gain.range.max;
            dst.gain_min = gain.range.min;
            dst.gain_step = gain.step.step;
            dst.bGainLinStep = gain.step.bLinear;
        }
    }

    /// <summary>
    /// Phantom power, phantom pad and phantom gain settings for one channel, in the same
    /// channel-number flag form as the other channel classes.
    /// </summary>
    public class PreMicChannelParams : ElementChannelParams
    {
        public int phantom;
        public int phred;
        public LibParams phgain;
        public PreMicChannelParams()
        {
            phgain = new LibParams();
        }
        /// <summary>
        /// Phantom, pad and phantom-gain flags, range and step come from dev_param in the
        /// channel-number form, but bUseList and the value list come from lib_param's phgain. With
        /// no lib_param, bUseList stays -1 and the list stays empty; dev_param must be non-null.
        /// </summary>
        public PreMicChannelParams(PreMicChannelParams lib_param, CodecRefData dev_param, int ch)
        {
            phantom = (dev_param.bPhantom != null && dev_param.bPhantom == true) ? ch:LibDefines.LIBPARAMS_NOTSET;
            phred = (dev_param.bPadPhantom != null && dev_param.bPadPhantom == true) ? ch : LibDefines.LIBPARAMS_NOTSET;

            phgain = new LibParams();
            phgain.flag = (dev_param.bGainPhantom != null && dev_param.bGainPhantom == true) ? ch : LibDefines.LIBPARAMS_NOTSET;
            phgain.range.max = dev_param.gainPh_max;
            phgain.range.min = dev_param.gainPh_min;
            phgain.range.range = phgain.range.max - phgain.range.min;
            if(lib_param != null)
            {
                phgain.bUseList = lib_param.phgain.bUseList;
                foreach (var sub in lib_param.phgain.list) phgain.list.Add(sub);
            }
                
                phgain.step.bLinear = dev_param.bGainPhLinStep;
                phgain.step.step = dev_param.gainPh_step;
        }
        /// <summary>
        /// Maps phantom, pad and phantom-gain flags back to tri-state booleans the same way as the
        /// ADC channel, and writes back the range ends, step size and step linearity.
        /// </summary>
        public void LoadIn(CodecRefData dst)
        {
            dst.bValidData = true;
            dst.bPhantom = (phantom == LibDefines.LIBPARAMS_NOTSET) ?
                (bool?)null : (phantom >= 0) ? true : false;
            dst.bPadPhantom = (phred == LibDefines.LIBPARAMS_NOTSET) ?
                (bool?)null : (phred >= 0) ? true : false;


            dst.bGainPhantom = (phgain.flag == LibDefines.LIBPARAMS_NOTSET) ?
                (bool?)null : (phgain.flag >= 0) ? true : false;
            dst.gainPh_max = phgain.range.max;
            dst.gainPh_min = phgain.range.min;
            dst.gainPh_step = phgain.step.step;
            dst.bGainPhLinStep = phgain.step.bLinear;
        }

    }

    /// <summary>
    /// Output-channel counterpart of ADCChannelParams, without line boost or the deprecated fields.
    /// </summary>
    public class DACChannelParams : ElementChannelParams
    {
        public CodecChType type;
        public int spdif;
        public int balunbal;
        public LibParams gain;
        public DACChannelParams()
        {
            gain = new LibParams();
        }
        /// <summary>
        /// Balanced/unbalanced and gain flags hold ch when the device flag is true and -1
        /// otherwise; gain range, list and step are copied from dev_param, and type and spdif from
        /// lib_param when it is given.
        /// </summary>
        public DACChannelParams(DACChannelParams lib_param, CodecRefData dev_param, int ch)
        {
            if (lib_param != null)
            {
                type = lib_param.type;
                spdif = lib_param.spdif;
            }

            balunbal = (dev_param.bBalUnbal != null && dev_param.bBalUnbal == true) ? ch : LibDefines.LIBPARAMS_NOTSET;
            gain = new LibParams();
            gain.flag = (dev_param.bGain != null && dev_param.bGain == true) ? ch : LibDefines.LIBPARAMS_NOTSET;
            gain.range.max = dev_param.gain_max;
            gain.range.min = dev_param.gain_min;
            gain.range.range = gain.range.max - gain.range.min;
            gain.bUseList = (dev_param.bGainUseList ) ? 1 : 0;
            foreach (var sub in dev_param.gain_list) gain.list.Add(sub);
            gain.step.bLinear = dev_param.bGainLinStep;
            gain.step.step = dev_param.gain_step;

        }

        /// <summary>
        /// Writes balanced/unbalanced and gain back with the same mapping as the ADC channel.
        /// </summary>
        public void LoadIn(CodecRefData dst)
        {
            dst.bValidData = true;
            dst.bBalUnbal = (balunbal == LibDefines.LIBPARAMS_NOTSET) ?
                (bool?)null : (balunbal >= 0) ? true : false;

            dst.bGain = (gain.flag == LibDefines.LIBPARAMS_NOTSET) ?
                (bool?)null : (gain.flag >= 0) ? true : false;

            dst.gain_max = gain.range.max;
            dst.gain_min = gain.range.min;
            dst.gain_step = gain.step.step;
            dst.bGainLinStep = gain.step.bLinear;
        }

    }
}
