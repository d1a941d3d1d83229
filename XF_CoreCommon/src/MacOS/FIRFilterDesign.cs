/*
 * Returns the shared XF_CoreCommon.FIRFilterDesign values of the same name for IFIRFilterDesign.
 * The assembly attribute registers the class with DependencyService, so shared code resolves these
 * values through the interface.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.FIRFilterDesign))]

namespace XF_CoreCommon.MacOS{
	public class FIRFilterDesign : IFIRFilterDesign
	{
		public XF_CoreCommon.FIRFilterDesign Windowing{
			get{return XF_CoreCommon.FIRFilterDesign.Windowing;}
		}

		public XF_CoreCommon.FIRFilterDesign ParksMcClellan{
			get{return XF_CoreCommon.FIRFilterDesign.ParksMcClellan;}
		}

		public XF_CoreCommon.FIRFilterDesign IFIR{
			get{return XF_CoreCommon.FIRFilterDesign.IFIR;}
		}

		public XF_CoreCommon.FIRFilterDesign Eigen{
			get{return XF_CoreCommon.FIRFilterDesign.Eigen;}
		}
	}
}
