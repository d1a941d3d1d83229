/*
 * Passes the XF_CoreCommon.FilterShape values through IFilterShape and registers the class with
 * DependencyService through the assembly attribute.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.FilterShape))]

namespace XF_CoreCommon.MacOS{
	public class FilterShape : IFilterShape
	{
		public XF_CoreCommon.FilterShape No{
			get{return XF_CoreCommon.FilterShape.No;}
		}

		public XF_CoreCommon.FilterShape HP{
			get{return XF_CoreCommon.FilterShape.HP;}
		}

		public XF_CoreCommon.FilterShape LP{
			get{return XF_CoreCommon.FilterShape.LP;}
		}

		public XF_CoreCommon.FilterShape BP{
			get{return XF_CoreCommon.FilterShape.BP;}
		}

		public XF_CoreCommon.FilterShape AP{
			get{return XF_CoreCommon.FilterShape.AP;}
		}

		/// <summary>
		/// LastEnum is forwarded like the real shapes; nothing here computes it from them.
		/// </summary>
		public XF_CoreCommon.FilterShape LastEnum{
			get{return XF_CoreCommon.FilterShape.LastEnum;}
		}
	}
}
