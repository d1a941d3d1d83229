/*
 * Exposes four shared PerceptPerceptPrototype values, each the numeric cast of the native member
 * of the same name; the class is registered with DependencyService and holds no state.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.PerceptPerceptPrototype))]

namespace XF_CoreCommon.MacOS {
    public class PerceptPerceptPrototype : IPerceptPerceptPrototype {
        #region IPerceptPerceptPrototype Members

        /// <summary>
        /// The cast copies only the integer, so Fuzzy here equals the native Fuzzy number even if
        /// the shared enum orders its members differently.
        /// </summary>
        public XF_CoreCommon.PerceptPerceptPrototype Fuzzy { get { return (XF_CoreCommon.PerceptPerceptPrototype)Mac_CoreCommon.PerceptPerceptPrototype.Fuzzy; } }
        public XF_CoreCommon.PerceptPerceptPrototype Mean { get { return (XF_CoreCommon.PerceptPerceptPrototype)Mac_CoreCommon.PerceptPerceptPrototype.Mean; } }
        public XF_CoreCommon.PerceptPerceptPrototype Median { get { return (XF_CoreCommon.PerceptPerceptPrototype)Mac_CoreCommon.PerceptPerceptPrototype.Median; } }
        public XF_CoreCommon.PerceptPerceptPrototype MinMax { get { return (XF_CoreCommon.PerceptPerceptPrototype)Mac_CoreCommon.PerceptPerceptPrototype.MinMax; } }

        #endregion
    }
}
