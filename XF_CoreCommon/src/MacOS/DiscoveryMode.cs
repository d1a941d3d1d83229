/*
 * Forwards the XF_CoreCommon.DiscoveryMode values to shared code through IDiscoveryMode. The class
 * is registered with DependencyService by the assembly attribute.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.DiscoveryMode))]

namespace XF_CoreCommon.MacOS{
	public class DiscoveryMode : IDiscoveryMode
	{
		public XF_CoreCommon.DiscoveryMode All{
			get{return XF_CoreCommon.DiscoveryMode.All;}
		}

		public XF_CoreCommon.DiscoveryMode byIP{
			get{return XF_CoreCommon.DiscoveryMode.byIP;}
		}

		public XF_CoreCommon.DiscoveryMode bySN{
			get{return XF_CoreCommon.DiscoveryMode.bySN;}
		}

		public XF_CoreCommon.DiscoveryMode FastUDP{
			get{return XF_CoreCommon.DiscoveryMode.FastUDP;}
		}

		/// <summary>
		/// FastUDP_noList is its own shared member; the getter does not derive it from FastUDP.
		/// </summary>
		public XF_CoreCommon.DiscoveryMode FastUDP_noList{
			get{return XF_CoreCommon.DiscoveryMode.FastUDP_noList;}
		}
	}
}
