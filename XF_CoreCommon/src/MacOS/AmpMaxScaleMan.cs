/*
 * Exposes the shared XF_CoreCommon.AmpMaxScaleMan values to shared code on macOS through
 * IAmpMaxScaleMan. The assembly attribute registers the class with Xamarin.Forms
 * DependencyService, and each getter returns the value of the same name.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.AmpMaxScaleMan))]

namespace XF_CoreCommon.MacOS{
	public class AmpMaxScaleMan : IAmpMaxScaleMan
	{
		/// <summary>
		/// The type is fully qualified because, inside namespace XF_CoreCommon.MacOS, a bare
		/// AmpMaxScaleMan would bind to this class.
		/// </summary>
		public XF_CoreCommon.AmpMaxScaleMan a10{
			get{return XF_CoreCommon.AmpMaxScaleMan.a10;}
		}

		public XF_CoreCommon.AmpMaxScaleMan a20{
			get{return XF_CoreCommon.AmpMaxScaleMan.a20;}
		}

		public XF_CoreCommon.AmpMaxScaleMan a50{
			get{return XF_CoreCommon.AmpMaxScaleMan.a50;}
		}

		public XF_CoreCommon.AmpMaxScaleMan a100{
			get{return XF_CoreCommon.AmpMaxScaleMan.a100;}
		}

		public XF_CoreCommon.AmpMaxScaleMan a200{
			get{return XF_CoreCommon.AmpMaxScaleMan.a200;}
		}
	}
}
