/*
 * Passes the XF_CoreCommon.VoltMaxScaleMan values through IVoltMaxScaleMan to shared code, and the
 * assembly attribute registers the class with DependencyService.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.VoltMaxScaleMan))]

namespace XF_CoreCommon.MacOS{
	public class VoltMaxScaleMan : IVoltMaxScaleMan
	{

		/// <summary>
		/// v20 through v400 each map to the shared member of the same name; no scale is computed
		/// here.
		/// </summary>
		public XF_CoreCommon.VoltMaxScaleMan v20{
			get{return XF_CoreCommon.VoltMaxScaleMan.v20;}
		}

		public XF_CoreCommon.VoltMaxScaleMan v40{
			get{return XF_CoreCommon.VoltMaxScaleMan.v40;}
		}

		public XF_CoreCommon.VoltMaxScaleMan v100{
			get{return XF_CoreCommon.VoltMaxScaleMan.v100;}
		}

		public XF_CoreCommon.VoltMaxScaleMan v200{
			get{return XF_CoreCommon.VoltMaxScaleMan.v200;}
		}

		public XF_CoreCommon.VoltMaxScaleMan v400{
			get{return XF_CoreCommon.VoltMaxScaleMan.v400;}
		}
	}
}
