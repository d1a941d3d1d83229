/*
 * Returns the shared XF_CoreCommon.FIRRipple values of the same name for IFIRRipple and registers
 * itself with DependencyService.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.FIRRipple))]

namespace XF_CoreCommon.MacOS{
	public class FIRRipple : IFIRRipple
	{
		public XF_CoreCommon.FIRRipple r60{
			get{return XF_CoreCommon.FIRRipple.r60;}
		}

		public XF_CoreCommon.FIRRipple r80{
			get{return XF_CoreCommon.FIRRipple.r80;}
		}

		public XF_CoreCommon.FIRRipple r100{
			get{return XF_CoreCommon.FIRRipple.r100;}
		}
	}
}
