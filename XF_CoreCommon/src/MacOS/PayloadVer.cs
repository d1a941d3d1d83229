/*
 * Forwards the two XF_CoreCommon.PayloadVer values through IPayloadVer, with the class registered
 * with DependencyService.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.PayloadVer))]

namespace XF_CoreCommon.MacOS{
	public class PayloadVer : IPayloadVer
	{
		public XF_CoreCommon.PayloadVer Standard{
			get{return XF_CoreCommon.PayloadVer.Standard;}
		}

		public XF_CoreCommon.PayloadVer wMsgID{
			get{return XF_CoreCommon.PayloadVer.wMsgID;}
		}
	}
}
