
/*
 * Holds one limiter channel's thresholds and attack, release and lookahead times, resets them to
 * defaults when constructed, and copies them from another instance, always re-deriving the DSP
 * lookahead from the lookahead time.
 */
using XF_CoreCommon;

namespace XF_CoreShared
{
    public class LimiterChannelParams
    {
        public double thPeak;  // This should now be in dB
        public double thRMS;  // This should be in dB
        public double release_time;
        public double attack_time;
        public double lookahead_time;

        public double dsp_lookahead; // Not Edited, Derived from lookahead_time during data copy 

        public LimiterChannelParams()
        {
            Reset();
        }
        public void Reset()
        {
            thPeak = -1d;
            thRMS = -3d;
            // Times are kept in the UMType.reference unit, converted here from 100, 10 and 0.5
            // milliseconds.
            release_time = Utility.ConvertDelay(UMType.msec, 100d, UMType.reference, 0d);
            attack_time = Utility.ConvertDelay(UMType.msec, 10d, UMType.reference, 0d);
            lookahead_time = Utility.ConvertDelay(UMType.msec, 0.5, UMType.reference, 0d);
            dsp_lookahead = lookahead_time;
        }
        public void SetLimits()
        {
        }
        // Full Params dsp_limit copy
        public void Copy(LimiterChannelParams src)
        {
            thPeak = src.thPeak;
            thRMS = src.thRMS;
            release_time = src.release_time;
            attack_time = src.attack_time;
            lookahead_time = src.lookahead_time;
            // Set from the copied lookahead_time, not from src.dsp_lookahead, so whatever src held
            // there is ignored.
            dsp_lookahead = lookahead_time;
        }
    }
}
