using Mac_CoreCommon;

namespace XF_CoreCommon.MacOS {
    /// <summary>
    /// Numeric cast between enums; the shared names carry a FIR_ prefix the native names lack, so
    /// matching is by value, not name.
    /// </summary>
    public class NUTSPerceptOutputType : INUTSPerceptOutputType {
        #region INUTSPerceptOutputType Members

        public XF_CoreCommon.NUTSPerceptOutputType OnlyFIR { get { return (XF_CoreCommon.NUTSPerceptOutputType)Mac_CoreCommon.NUTSPerceptOutputType.OnlyFIR; } }
        /// <summary>
        /// Shared FIR_wIIRLight reads native wIIRLight.
        /// </summary>
        public XF_CoreCommon.NUTSPerceptOutputType FIR_wIIRLight { get { return (XF_CoreCommon.NUTSPerceptOutputType)Mac_CoreCommon.NUTSPerceptOutputType.wIIRLight; } }
        public XF_CoreCommon.NUTSPerceptOutputType FIR_wIIRDefault { get { return (XF_CoreCommon.NUTSPerceptOutputType)Mac_CoreCommon.NUTSPerceptOutputType.wIIRDefault; } }
        public XF_CoreCommon.NUTSPerceptOutputType FIR_wIIRAccurate { get { return (XF_CoreCommon.NUTSPerceptOutputType)Mac_CoreCommon.NUTSPerceptOutputType.wIIRAccurate; } }

        #endregion
    }
}
