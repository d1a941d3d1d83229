/*
 * Supplies the shared PerceptFilterType values to code using IPerceptFilterType, through the
 * Xamarin.Forms DependencyService registration. Each getter casts the same-named native
 * Mac_CoreCommon.PerceptFilterType member on every call.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.PerceptFilterType))]

namespace XF_CoreCommon.MacOS {
    public class PerceptFilterType : IPerceptFilterType {
        #region IPerceptFilterType Members

        /// <summary>
        /// NotUsed is an ordinary member like the rest: its value is whatever number the native
        /// enum gives it, not a default or zero set here.
        /// </summary>
        public XF_CoreCommon.PerceptFilterType NotUsed { get { return (XF_CoreCommon.PerceptFilterType)Mac_CoreCommon.PerceptFilterType.NotUsed; } }
        public XF_CoreCommon.PerceptFilterType FIR { get { return (XF_CoreCommon.PerceptFilterType)Mac_CoreCommon.PerceptFilterType.FIR; } }
        public XF_CoreCommon.PerceptFilterType IIR_Cascade_Front { get { return (XF_CoreCommon.PerceptFilterType)Mac_CoreCommon.PerceptFilterType.IIR_Cascade_Front; } }
        public XF_CoreCommon.PerceptFilterType IIR_Parallel { get { return (XF_CoreCommon.PerceptFilterType)Mac_CoreCommon.PerceptFilterType.IIR_Parallel; } }
        public XF_CoreCommon.PerceptFilterType IIR_Cascade_Channel { get { return (XF_CoreCommon.PerceptFilterType)Mac_CoreCommon.PerceptFilterType.IIR_Cascade_Channel; } }
        public XF_CoreCommon.PerceptFilterType FIRpIIR_Combo { get { return (XF_CoreCommon.PerceptFilterType)Mac_CoreCommon.PerceptFilterType.FIRpIIR_Combo; } }
        public XF_CoreCommon.PerceptFilterType FIRpIIR_Combo_wPhEQ { get { return (XF_CoreCommon.PerceptFilterType)Mac_CoreCommon.PerceptFilterType.FIRpIIR_Combo_wPhEQ; } }

        #endregion
    }
}
