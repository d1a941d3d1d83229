/*
 * Maps three native Mac_CoreCommon.PerceptInvModel members to the shared enum by numeric cast, for
 * shared code that reaches IPerceptInvModel through DependencyService.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.PerceptInvModel))]

namespace XF_CoreCommon.MacOS {
    public class PerceptInvModel : IPerceptInvModel {
        #region IPerceptInvModel Members

        /// <summary>
        /// Names match one-to-one, so a renamed native member stops this file from compiling
        /// instead of shifting values.
        /// </summary>
        public XF_CoreCommon.PerceptInvModel KirkebyNelson { get { return (XF_CoreCommon.PerceptInvModel)Mac_CoreCommon.PerceptInvModel.KirkebyNelson; } }
        public XF_CoreCommon.PerceptInvModel FastLMS { get { return (XF_CoreCommon.PerceptInvModel)Mac_CoreCommon.PerceptInvModel.FastLMS; } }
        public XF_CoreCommon.PerceptInvModel LPCmodel { get { return (XF_CoreCommon.PerceptInvModel)Mac_CoreCommon.PerceptInvModel.LPCmodel; } }

        #endregion
    }
}
