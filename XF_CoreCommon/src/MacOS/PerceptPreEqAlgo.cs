/*
 * Supplies the nine shared PerceptPreEqAlgo values to shared code through IPerceptPreEqAlgo and
 * the Xamarin.Forms DependencyService registration. Every getter casts the native member of the
 * same name, so the numbers come from Mac_CoreCommon and the getters keep no state.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.PerceptPreEqAlgo))]

namespace XF_CoreCommon.MacOS {
    public class PerceptPreEqAlgo : IPerceptPreEqAlgo {
        #region IPerceptPreEqAlgo Members

        public XF_CoreCommon.PerceptPreEqAlgo TimePart1 { get { return (XF_CoreCommon.PerceptPreEqAlgo)Mac_CoreCommon.PerceptPreEqAlgo.TimePart1; } }
        public XF_CoreCommon.PerceptPreEqAlgo TimePart2 { get { return (XF_CoreCommon.PerceptPreEqAlgo)Mac_CoreCommon.PerceptPreEqAlgo.TimePart2; } }
        /// <summary>
        /// FreqSmoot keeps the native spelling as it stands; the property name must match the
        /// native member exactly for the cast to compile.
        /// </summary>
        public XF_CoreCommon.PerceptPreEqAlgo FreqSmoot { get { return (XF_CoreCommon.PerceptPreEqAlgo)Mac_CoreCommon.PerceptPreEqAlgo.FreqSmoot; } }
        public XF_CoreCommon.PerceptPreEqAlgo QuasiAnechoic { get { return (XF_CoreCommon.PerceptPreEqAlgo)Mac_CoreCommon.PerceptPreEqAlgo.QuasiAnechoic; } }
        /// <summary>
        /// FDWModel also exists in PerceptPhEqType, but the two belong to different enums, so their
        /// numbers are independent and must not be compared across types.
        /// </summary>
        public XF_CoreCommon.PerceptPreEqAlgo FDWModel { get { return (XF_CoreCommon.PerceptPreEqAlgo)Mac_CoreCommon.PerceptPreEqAlgo.FDWModel; } }
        public XF_CoreCommon.PerceptPreEqAlgo VariableFreqSmooth { get { return (XF_CoreCommon.PerceptPreEqAlgo)Mac_CoreCommon.PerceptPreEqAlgo.VariableFreqSmooth; } }
        public XF_CoreCommon.PerceptPreEqAlgo VARSmooth { get { return (XF_CoreCommon.PerceptPreEqAlgo)Mac_CoreCommon.PerceptPreEqAlgo.VARSmooth; } }
        public XF_CoreCommon.PerceptPreEqAlgo PSYSmooth { get { return (XF_CoreCommon.PerceptPreEqAlgo)Mac_CoreCommon.PerceptPreEqAlgo.PSYSmooth; } }
        public XF_CoreCommon.PerceptPreEqAlgo ExcessPhase { get { return (XF_CoreCommon.PerceptPreEqAlgo)Mac_CoreCommon.PerceptPreEqAlgo.ExcessPhase; } }

        #endregion
    }
}
