/*
 * Holds the block, meter, CPU and amplifier monitor selections, the channel count, the two scale
 * settings and two RTA pin parameter sets. The constructor sets defaults, and Copy pulls values
 * from another instance.
 */
namespace XF_CoreShared
{
    using XF_CoreCommon;
    using static XF_CoreCommon.WCommon;
    using AmpMaxScaleMan = XF_CoreCommon.AmpMaxScaleMan;
    using GetRTBlockInfoMan = XF_CoreCommon.GetRTBlockInfoMan;
    using VoltMaxScaleMan = XF_CoreCommon.VoltMaxScaleMan;

    public class KeepAliveParamsMan
    {
        public GetRTBlockInfoMan block_ref;
        public int ch0_meter;
        public int ch0_block;
        public int iPg;
        public bool bPeak;
        public int ch0_cpu;
        public bool bShortInfo;
        public int amplimonitor_freq;
        public int cpumonitor_freq;
        public int cpumonitor_numpag;
        public int numCh;
        public VoltMaxScaleMan volt_max;
        public AmpMaxScaleMan amp_max;
        public RTAKeepAliveParamsMan rta_pin1;
        public RTAKeepAliveParamsMan rta_pin2;
        /// <summary>
        /// Both monitor frequencies start at -1. iPg is not set here and so starts at 0.
        /// </summary>
        public KeepAliveParamsMan()
        {
            this.block_ref = GetRTBlockInfoMan.None;
            this.ch0_meter = 0;
            this.ch0_block = 0;
            this.bPeak = false;
            this.ch0_cpu = 0;
            this.amplimonitor_freq = -1;
            this.cpumonitor_freq = -1;
            this.cpumonitor_numpag = 0;
            this.numCh = 0;
            this.bShortInfo = false;
            this.volt_max = VoltMaxScaleMan.v20;
            this.amp_max = AmpMaxScaleMan.a10;
            this.rta_pin1 = new RTAKeepAliveParamsMan();
            this.rta_pin2 = new RTAKeepAliveParamsMan();
        }
        /// <summary>
        /// Copies the fields by value and copies the two RTA pin sets through their own Copy, so
        /// the nested objects stay separate from src's.
        /// </summary>
        public void Copy(KeepAliveParamsMan src)
        {
            this.block_ref = src.block_ref;
            this.ch0_meter = src.ch0_meter;
            this.ch0_block = src.ch0_block;
            this.iPg = src.iPg;
            this.bPeak = src.bPeak;
            this.ch0_cpu = src.ch0_cpu;
            this.amplimonitor_freq = src.amplimonitor_freq;
            this.cpumonitor_freq = src.cpumonitor_freq;
            this.cpumonitor_numpag = src.cpumonitor_numpag;
            this.bShortInfo = src.bShortInfo;
            this.volt_max = src.volt_max;
            this.amp_max = src.amp_max;
            this.rta_pin1.Copy(src.rta_pin1);
            this.rta_pin2.Copy(src.rta_pin2);
        }
    }
}
