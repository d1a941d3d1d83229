/*
 * Exposes the three XF_CoreCommon.FIRFilterPM values through IFIRFilterPM, each returned
 * unchanged, with DependencyService registration from the assembly attribute.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.FIRFilterPM))]

namespace XF_CoreCommon.MacOS{
	public class FIRFilterPM : IFIRFilterPM
	{
		public XF_CoreCommon.FIRFilterPM Standard{
			get{return XF_CoreCommon.FIRFilterPM.Standard;}
		}

		public XF_CoreCommon.FIRFilterPM FixedOrder{
			get{return XF_CoreCommon.FIRFilterPM.FixedOrder;}
		}

		public XF_CoreCommon.FIRFilterPM FixedSlope{
			get{return XF_CoreCommon.FIRFilterPM.FixedSlope;}
		}
	}
}
