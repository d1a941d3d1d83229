/*
 * Exposes the XF_CoreCommon.GetRTBlockInfoMan values to shared code through IGetRTBlockInfoMan.
 * The class is registered with DependencyService by the assembly attribute.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.GetRTBlockInfoMan))]

namespace XF_CoreCommon.MacOS{
	public class GetRTBlockInfoMan: IGetRTBlockInfoMan
	{
		/// <summary>
		/// None is an ordinary shared member returned like the others, not a null or default
		/// computed here.
		/// </summary>
		public XF_CoreCommon.GetRTBlockInfoMan None{
			get{ return XF_CoreCommon.GetRTBlockInfoMan.None;}
		}

		public XF_CoreCommon.GetRTBlockInfoMan Compressor{
			get{ return XF_CoreCommon.GetRTBlockInfoMan.Compressor;}
		}

		public XF_CoreCommon.GetRTBlockInfoMan Limiter{
			get{ return XF_CoreCommon.GetRTBlockInfoMan.Limiter;}
		}

		public XF_CoreCommon.GetRTBlockInfoMan DynEQ{
			get{ return XF_CoreCommon.GetRTBlockInfoMan.DynEQ;}
		}

		public XF_CoreCommon.GetRTBlockInfoMan RTA{
			get{ return XF_CoreCommon.GetRTBlockInfoMan.RTA;}
		}
		
	}

}
