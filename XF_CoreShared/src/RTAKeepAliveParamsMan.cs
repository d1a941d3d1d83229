/*
 * Holds four keep-alive parameters (used flag, RMS flag, index, direction), false or zero by
 * default; Copy overwrites all four from another instance.
 */
using System.Runtime.CompilerServices;

using XF_CoreCommon;


namespace XF_CoreShared
{
    public class RTAKeepAliveParamsMan
    {
        public bool bUsed;
        public bool bRMS;
        public int idx;
        public int direction;

        public RTAKeepAliveParamsMan()
        {
            bUsed = false;
            bRMS = false;
            idx = 0;
            direction = 0;
        }

        public void Copy(RTAKeepAliveParamsMan src)
        {
            bUsed = src.bUsed;
            bRMS = src.bRMS;
            idx = src.idx;
            direction = src.direction;
        }
    }
}
