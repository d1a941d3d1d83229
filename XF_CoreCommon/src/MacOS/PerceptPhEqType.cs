/*
 * Returns the seven shared PerceptPhEqType values for code using IPerceptPhEqType, each getter
 * casting the native Mac_CoreCommon.PerceptPhEqType member of the same name. The Dependency
 * attribute registers the class with Xamarin.Forms.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.PerceptPhEqType))]

namespace XF_CoreCommon.MacOS {
    public class PerceptPhEqType : IPerceptPhEqType {
        #region IPerceptPhEqType Members

        /// <summary>
        /// None is an enum member, not a null: it returns the native None number cast like any
        /// other, so callers compare it by value.
        /// </summary>
        public XF_CoreCommon.PerceptPhEqType None { get { return (XF_CoreCommon.PerceptPhEqType)Mac_CoreCommon.PerceptPhEqType.None; } }
        public XF_CoreCommon.PerceptPhEqType GroupDelay { get { return (XF_CoreCommon.PerceptPhEqType)Mac_CoreCommon.PerceptPhEqType.GroupDelay; } }
        public XF_CoreCommon.PerceptPhEqType PhaseDelay { get { return (XF_CoreCommon.PerceptPhEqType)Mac_CoreCommon.PerceptPhEqType.PhaseDelay; } }
        public XF_CoreCommon.PerceptPhEqType Radlovic { get { return (XF_CoreCommon.PerceptPhEqType)Mac_CoreCommon.PerceptPhEqType.Radlovic; } }
        public XF_CoreCommon.PerceptPhEqType APGroupDelay { get { return (XF_CoreCommon.PerceptPhEqType)Mac_CoreCommon.PerceptPhEqType.APGroupDelay; } }
        public XF_CoreCommon.PerceptPhEqType FDWModel { get { return (XF_CoreCommon.PerceptPhEqType)Mac_CoreCommon.PerceptPhEqType.FDWModel; } }
        public XF_CoreCommon.PerceptPhEqType Eclipse { get { return (XF_CoreCommon.PerceptPhEqType)Mac_CoreCommon.PerceptPhEqType.Eclipse; } }

        #endregion
    }
}
