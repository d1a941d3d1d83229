/*
 * Holds real-time status values and warning flags reported for a device, in plain classes with
 * public fields that callers fill and read directly. Each class offers Copy, which writes a
 * source's values into the existing target instead of returning a new object: nested flag objects
 * go through their own Copy and arrays are copied element by element, so the target never shares
 * those objects or arrays with the source. RealTimeInfoMan allocates all its arrays in its
 * constructor, so Copy expects both objects to have been built that way.
 */
using System;
using System.Runtime.CompilerServices;

using XF_CoreCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// Pair of flags telling whether a delay fell below its minimum or above its maximum; both
    /// start false.
    /// </summary>
    public class DelayOutOfRangeFlagMan
    {
        public bool bMinOutRange;
        public bool bMaxOutRange;

        public DelayOutOfRangeFlagMan()
        {
            bMinOutRange = false;
            bMaxOutRange = false;
        }


        public void Copy(DelayOutOfRangeFlagMan src)
        {
            bMinOutRange = src.bMinOutRange;
            bMaxOutRange = src.bMaxOutRange;
        }
    }

    /// <summary>
    /// Groups the out-of-range flags for the input and output delay; Copy fills the target's own
    /// sub-objects instead of taking the source's references.
    /// </summary>
    public class WarningDelayFlagMan
    {
        public DelayOutOfRangeFlagMan delay_in;  
        public DelayOutOfRangeFlagMan delay_out; 

        public WarningDelayFlagMan()
        {
            delay_in = new DelayOutOfRangeFlagMan();
            delay_out = new DelayOutOfRangeFlagMan();
        }

        public void Copy(WarningDelayFlagMan src)
        {
            delay_in.Copy(src.delay_in);
            delay_out.Copy(src.delay_out);
        }
    }

    public class RealTimeInfoMan 
    {
        /// <summary>
        /// rthRef is copied as a raw pointer value, so source and copy refer to the same native
        /// handle.
        /// </summary>
        public IntPtr rthRef;
        public int err;

        public GetRTInfoMan info_type;
        public GetRTBlockInfoMan block_ref;
        public int ch_ref;
        public bool bStreaming;
        public bool bSPDIF_datapresent;
        public bool bIdentify;
        public byte curr_temp;

        public bool bExtChange;
        public bool bSourceChange;
        public bool bStandBy;
        public bool bHighPowerState;
        public bool bNeedRestart;
        public int count_standby_error;
        public bool bIdentEnd_DSPNotify;
        public bool bIdentEnd;
        public bool bBusyInfo;
        public bool bBTConnected;
        public bool bBTVisible;
        public string BTname;
        public bool bRTInfo_LowPower;
        public bool bCPUOverload;
        public bool bExtConnected;
        public int cpu_load;
        public bool bWatchdogRestart;
        public int dante_sample_rate;
        public bool bSpeakerPhase;
        public bool bSpeakerPhase_Error;
        public bool bDeviceEvent;
        public double input_ref;
        public double output_ref;
        public bool bDiagnosticsRecEnd;

        public bool bRTA1_DCneg;
        public bool bRTA2_DCneg;

        /// <summary>
        /// These private in-processing flags, like count_standby_error, are not touched by Copy, so
        /// a target keeps its own values for them.
        /// </summary>
        private bool bSourceChange_inProcessing;
        private bool bExtChange_inProcessing;
        private bool bDeviceEvent_inProcessing;
        private bool bVoltRefChange_inProcessing;

        public WarningDelayFlagMan warning_delay;

        public double[] vu1;
        public double[] vu2;
        public double[] vu3;
        public double[] vu4;
        public byte[] vu5;
        public byte[] vu6;
        public double[] vu7;
        public double[] vu8;		

        public byte[] flag1;
        public byte[] flag2;
        public byte[] flag3;
        public byte[] flag4;
        public byte[] flag5;
        public byte[] flag6;

        public UInt32[] debugvar;


        public RealTimeInfoMan()
        {
            // Level arrays have one slot per channel, up to NUMCHDSP_MAX_HL.
            vu1 = new double[WCommon.CommonDef.NUMCHDSP_MAX_HL];
            vu2 = new double[WCommon.CommonDef.NUMCHDSP_MAX_HL];
            vu3 = new double[WCommon.CommonDef.NUMCHDSP_MAX_HL];
            vu4 = new double[WCommon.CommonDef.NUMCHDSP_MAX_HL];
            vu5 = new byte[WCommon.CommonDef.NUMCHDSP_MAX_HL];
            vu6 = new byte[WCommon.CommonDef.NUMCHDSP_MAX_HL];
            vu7 = new double[WCommon.CommonDef.NUMCHDSP_MAX_HL];
            vu8 = new double[WCommon.CommonDef.NUMCHDSP_MAX_HL];		

            // Flag arrays are one eighth the length of the level arrays; integer division drops
            // any remainder, e.g. a maximum of 20 would give 2 bytes.
            flag1 = new byte[WCommon.CommonDef.NUMCHDSP_MAX_HL/8];
            flag2 = new byte[WCommon.CommonDef.NUMCHDSP_MAX_HL/8];
            flag3 = new byte[WCommon.CommonDef.NUMCHDSP_MAX_HL/8];
            flag4 = new byte[WCommon.CommonDef.NUMCHDSP_MAX_HL/8];
            flag5 = new byte[WCommon.CommonDef.NUMCHDSP_MAX_HL/8];
            flag6 = new byte[WCommon.CommonDef.NUMCHDSP_MAX_HL/8];

            debugvar = new UInt32[WCommon.DEBUGVAR_NUMMAX];

            BTname = string.Empty;

            warning_delay = new WarningDelayFlagMan();
        }

        /// <summary>
        /// Copies field by field into this instance. Array.Copy uses each source length, so it
        /// throws if a target array field was replaced by a shorter one; arrays made by the
        /// constructor match in length. BTname is shared as a string reference, which needs no
        /// deeper copy since strings are immutable.
        /// </summary>
        public void Copy(RealTimeInfoMan src)
        {
            rthRef = src.rthRef;
            err = src.err;

            info_type = src.info_type;
            block_ref = src.block_ref;
            ch_ref = src.ch_ref;
            bStreaming = src.bStreaming;
            bSPDIF_datapresent = src.bSPDIF_datapresent;
            bIdentify = src.bIdentify;
            curr_temp = src.curr_temp;

            bExtChange = src.bExtChange;
            bSourceChange = src.bSourceChange;
            bStandBy = src.bStandBy;
            bHighPowerState = src.bHighPowerState;
            bNeedRestart = src.bNeedRestart;
            bIdentEnd_DSPNotify = src.bIdentEnd_DSPNotify;
            bIdentEnd = src.bIdentEnd;
            bBusyInfo = src.bBusyInfo;
            bBTConnected = src.bBTConnected;
            bBTVisible = src.bBTVisible;
            BTname = src.BTname;
            bRTInfo_LowPower = src.bRTInfo_LowPower;
            bCPUOverload = src.bCPUOverload;
            bExtConnected = src.bExtConnected;
            cpu_load = src.cpu_load;
            bWatchdogRestart = src.bWatchdogRestart;
            dante_sample_rate = src.dante_sample_rate;
            bSpeakerPhase = src.bSpeakerPhase;
            bSpeakerPhase_Error = src.bSpeakerPhase_Error;
            bDeviceEvent = src.bDeviceEvent;
            input_ref = src.input_ref;
            output_ref = src.output_ref;
            bDiagnosticsRecEnd = src.bDiagnosticsRecEnd;

            bRTA1_DCneg = src.bRTA1_DCneg;
            bRTA2_DCneg = src.bRTA2_DCneg;

            // Goes through the nested Copy so warning_delay keeps its own instances.
            warning_delay.Copy(src.warning_delay);
            
            Array.Copy(src.vu1, vu1, src.vu1.Length);
            Array.Copy(src.vu2, vu2, src.vu2.Length);
            Array.Copy(src.vu3, vu3, src.vu3.Length);
            Array.Copy(src.vu4, vu4, src.vu4.Length);
            Array.Copy(src.vu5, vu5, src.vu5.Length);
            Array.Copy(src.vu6, vu6, src.vu6.Length);
            Array.Copy(src.vu7, vu7, src.vu7.Length);
            Array.Copy(src.vu8, vu8, src.vu8.Length);

            Array.Copy(src.flag1, flag1, src.flag1.Length);
            Array.Copy(src.flag2, flag2, src.flag2.Length);
            Array.Copy(src.flag3, flag3, src.flag3.Length);
            Array.Copy(src.flag4, flag4, src.flag4.Length);
            Array.Copy(src.flag5, flag5, src.flag5.Length);
            Array.Copy(src.flag6, flag6, src.flag6.Length);

            Array.Copy(src.debugvar, debugvar, src.debugvar.Length);
        }
    }
}
