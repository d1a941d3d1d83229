/*
 * Provides the four shared PerceptPhEqIRs values through IPerceptPhEqIRs by casting same-named
 * native members; DependencyService creates the instance that shared code uses.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.PerceptPhEqIRs))]

namespace XF_CoreCommon.MacOS {
    public class PerceptPhEqIRs : IPerceptPhEqIRs {
        #region IPerceptPhEqIRs Members

        public XF_CoreCommon.PerceptPhEqIRs All { get { return (XF_CoreCommon.PerceptPhEqIRs)Mac_CoreCommon.PerceptPhEqIRs.All; } }
        public XF_CoreCommon.PerceptPhEqIRs DriverOnly { get { return (XF_CoreCommon.PerceptPhEqIRs)Mac_CoreCommon.PerceptPhEqIRs.DriverOnly; } }
        /// <summary>
        /// _6IRsCentral keeps its leading underscore because a C# identifier cannot start with a
        /// digit; it still maps to the native member of the same name.
        /// </summary>
        public XF_CoreCommon.PerceptPhEqIRs _6IRsCentral { get { return (XF_CoreCommon.PerceptPhEqIRs)Mac_CoreCommon.PerceptPhEqIRs._6IRsCentral; } }
        public XF_CoreCommon.PerceptPhEqIRs CentralOnly { get { return (XF_CoreCommon.PerceptPhEqIRs)Mac_CoreCommon.PerceptPhEqIRs.CentralOnly; } }

        #endregion
    }
}
