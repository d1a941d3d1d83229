/*
 * Returns the three shared XF_CoreCommon.EQDynCurve values unchanged for IEQDynCurve and registers
 * itself with DependencyService through the assembly attribute.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.EQDynCurve))]

namespace XF_CoreCommon.MacOS{
	public class EQDynCurve : IEQDynCurve
	{
		public XF_CoreCommon.EQDynCurve peq{
			get{return XF_CoreCommon.EQDynCurve.peq;}
		}
		public XF_CoreCommon.EQDynCurve target{
			get{return XF_CoreCommon.EQDynCurve.target;}
		}
		public XF_CoreCommon.EQDynCurve current{
			get{return XF_CoreCommon.EQDynCurve.current;}
		}
	}
}
