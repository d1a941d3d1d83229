/*
 * Exposes the XF_CoreCommon.XoverProt values through IXoverProt, with DependencyService
 * registration from the assembly attribute.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.XoverProt))]

namespace XF_CoreCommon.MacOS{
	public class XoverProt: IXoverProt
	{
		public XF_CoreCommon.XoverProt Butterworth{
			get{ return XF_CoreCommon.XoverProt.Butterworth;}
		}

		public XF_CoreCommon.XoverProt Linkwitz{
			get{ return XF_CoreCommon.XoverProt.Linkwitz;}
		}

		public XF_CoreCommon.XoverProt Bessel{
			get{ return XF_CoreCommon.XoverProt.Bessel;}
		}

		/// <summary>
		/// XOP_LastEnum is forwarded like the crossover kinds; nothing here derives it from them.
		/// </summary>
		public XF_CoreCommon.XoverProt XOP_LastEnum{
			get{ return XF_CoreCommon.XoverProt.XOP_LastEnum;}
		}
	}
}
