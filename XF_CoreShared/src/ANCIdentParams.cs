/*
 * Holds the settings for one identification pass. These are noisy-environment and microphone
 * thresholds with their enable flags, four microphone and four speaker channel indexes, a
 * reference index and three integer counters. The constructor fills in defaults, with every index
 * slot and idx_ref at -1. Copy overwrites every field from another instance.
 */
using System;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    public class ANCIdentParams
    {
        public bool bCheckMic;
        public bool bCheckNoisyEnv;
        public int thNoisyEnv;
        public int thMic;
        public int[] idx_mic;
        public int[] idx_spk;
        public int idx_ref;
        public int iANC;
        public int numIN;
        public int numOUT;

        ///////////////////////////////////////////////////////////////////////////////////////////
        public ANCIdentParams()
        {
            thNoisyEnv = -40;
            thMic = 22;
            bCheckMic = true;
            bCheckNoisyEnv = true;
            idx_mic = new int[4];
            idx_spk = new int[4];
            for (int i = 0; i < 4; ++i)
            {
                idx_mic[i] = -1;
                idx_spk[i] = -1;
            }
            idx_ref = -1;
            iANC = 0;
            numIN = 0;
            numOUT = 0;
        }
        ///////////////////////////////////////////////////////////////////////////////////////////
        public void Copy(ANCIdentParams src)
        {
            thNoisyEnv = src.thNoisyEnv;
            thMic = src.thMic;
            bCheckMic = src.bCheckMic;
            bCheckNoisyEnv = src.bCheckNoisyEnv;

            // Copies into this instance's existing four-slot arrays instead of taking src's
            // references, so later edits to one instance's indexes do not show in the other.
            Array.Copy(src.idx_mic, idx_mic, idx_mic.Length);
            Array.Copy(src.idx_spk, idx_spk, idx_spk.Length);
            idx_ref = src.idx_ref;
            iANC = src.iANC;
            numIN = src.numIN;
            numOUT = src.numOUT;
        }
    }
}
