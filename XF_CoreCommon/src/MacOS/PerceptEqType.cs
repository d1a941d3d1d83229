/*
 * Registers with the Xamarin.Forms DependencyService a stateless class that returns the three
 * shared PerceptEqType values, each cast by number from the native member of the same name.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.PerceptEqType))]

namespace XF_CoreCommon.MacOS {
    public class PerceptEqType : IPerceptEqType {
        #region IPerceptEqType Members

        public XF_CoreCommon.PerceptEqType Soft { get { return (XF_CoreCommon.PerceptEqType)Mac_CoreCommon.PerceptEqType.Soft; } }
        public XF_CoreCommon.PerceptEqType Medium { get { return (XF_CoreCommon.PerceptEqType)Mac_CoreCommon.PerceptEqType.Medium; } }
        public XF_CoreCommon.PerceptEqType Hard { get { return (XF_CoreCommon.PerceptEqType)Mac_CoreCommon.PerceptEqType.Hard; } }

        #endregion
    }
}
