/*
 * Returns the shared XF_CoreCommon.ProtocolType values Standard and HighLevel for IProtocolType
 * and registers the class with DependencyService.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.ProtocolType))]

namespace XF_CoreCommon.MacOS{
	public class ProtocolType : IProtocolType
	{
		public XF_CoreCommon.ProtocolType Standard{
			get{return XF_CoreCommon.ProtocolType.Standard;}
		}
		public XF_CoreCommon.ProtocolType HighLevel{
			get{return XF_CoreCommon.ProtocolType.HighLevel;}
		}
	}
}
