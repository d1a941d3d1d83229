/*
 * Plain holder for two live memory indexes, two link flags, a gain with a mute flag and a nullable
 * gain-set flag. That flag starts at false, not null.
 */
using System;

namespace XF_CoreShared
{
    public class MasterLiveParams
    {
        public MasterLiveParams()
        {
            livemem_audio = 0;
            livemem_data = 0;
            bLinkLiveMem = true;
            bLinkLiveMem_Enable = true;
            gain = 0;
            bMute = false;
            bGainSet = false;
        }

        public int livemem_audio;
        public int livemem_data;
        public Boolean bLinkLiveMem;
        public Boolean bLinkLiveMem_Enable;
        public double gain;
        public Boolean bMute;
        public Boolean? bGainSet;
    }
}
