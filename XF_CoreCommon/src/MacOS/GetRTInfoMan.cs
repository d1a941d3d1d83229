/*
 * Returns the XF_CoreCommon.GetRTInfoMan values of the same name for IGetRTInfoMan. The assembly
 * attribute registers the class so shared code can resolve it through DependencyService.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.GetRTInfoMan))]

namespace XF_CoreCommon.MacOS{
	public class GetRTInfoMan: IGetRTInfoMan
	{
		public XF_CoreCommon.GetRTInfoMan KeepAlive{
			get{ return XF_CoreCommon.GetRTInfoMan.KeepAlive;}
		}

		public XF_CoreCommon.GetRTInfoMan VUMeter{
			get{ return XF_CoreCommon.GetRTInfoMan.VUMeter;}
		}

		public XF_CoreCommon.GetRTInfoMan CPULoad{
			get{ return XF_CoreCommon.GetRTInfoMan.CPULoad;}
		}

		public XF_CoreCommon.GetRTInfoMan AmpliMonitor{
			get{ return XF_CoreCommon.GetRTInfoMan.AmpliMonitor;}
		}
		
	}

}
