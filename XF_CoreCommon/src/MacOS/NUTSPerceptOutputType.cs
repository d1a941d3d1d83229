using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.NUTSPerceptOutputType))]

namespace XF_CoreCommon.MacOS {
    /// <summary>
    /// Numeric cast between enums; shared and native names match here, but matching is still by value,
    /// not name.
    /// </summary>
    public class NUTSPerceptOutputType : INUTSPerceptOutputType {
        #region INUTSPerceptOutputType Members

        public XF_CoreCommon.NUTSPerceptOutputType OnlyFIR { get { return (XF_CoreCommon.NUTSPerceptOutputType)Mac_CoreCommon.NUTSPerceptOutputType.OnlyFIR; } }
        /// <summary>
        /// Shared FIR_wIIRLight reads native FIR_wIIRLight.
        /// </summary>
        public XF_CoreCommon.NUTSPerceptOutputType FIR_wIIRLight { get { return (XF_CoreCommon.NUTSPerceptOutputType)Mac_CoreCommon.NUTSPerceptOutputType.FIR_wIIRLight; } }
        public XF_CoreCommon.NUTSPerceptOutputType FIR_wIIRDefault { get { return (XF_CoreCommon.NUTSPerceptOutputType)Mac_CoreCommon.NUTSPerceptOutputType.FIR_wIIRDefault; } }
        public XF_CoreCommon.NUTSPerceptOutputType FIR_wIIRAccurate { get { return (XF_CoreCommon.NUTSPerceptOutputType)Mac_CoreCommon.NUTSPerceptOutputType.FIR_wIIRAccurate; } }

        #endregion
    }
}
