/*
 * Forwards the XF_CoreCommon.FIRFilterWin window kinds through IFIRFilterWin to shared code, and
 * the class is registered with DependencyService.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.FIRFilterWin))]

namespace XF_CoreCommon.MacOS{
	public class FIRFilterWin : IFIRFilterWin
	{
		public XF_CoreCommon.FIRFilterWin Bartlett{
			get{return XF_CoreCommon.FIRFilterWin.Bartlett;}
		}

		public XF_CoreCommon.FIRFilterWin Blackman{
			get{return XF_CoreCommon.FIRFilterWin.Blackman;}
		}

		public XF_CoreCommon.FIRFilterWin Hamming{
			get{return XF_CoreCommon.FIRFilterWin.Hamming;}
		}

		public XF_CoreCommon.FIRFilterWin Hann{
			get{return XF_CoreCommon.FIRFilterWin.Hann;}
		}

		/// <summary>
		/// LastEnum is returned like the window kinds; nothing here derives it from them.
		/// </summary>
		public XF_CoreCommon.FIRFilterWin LastEnum{
			get{return XF_CoreCommon.FIRFilterWin.LastEnum;}
		}
	}
}
