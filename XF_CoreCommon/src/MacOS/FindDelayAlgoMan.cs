/*
 * Forwards the XF_CoreCommon.FindDelayAlgoMan values through IFindDelayAlgoMan, with
 * DependencyService registration from the assembly attribute.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.FindDelayAlgoMan))]

namespace XF_CoreCommon.MacOS{
	public class FindDelayAlgoMan : IFindDelayAlgoMan
	{
		public XF_CoreCommon.FindDelayAlgoMan Peak{
			get{return XF_CoreCommon.FindDelayAlgoMan.Peak;}
		}

		/// <summary>
		/// C# identifiers cannot begin with a digit, which is why _20dB and _10perc have a leading
		/// underscore.
		/// </summary>
		public XF_CoreCommon.FindDelayAlgoMan _20dB{
			get{return XF_CoreCommon.FindDelayAlgoMan._20dB;}
		}

		public XF_CoreCommon.FindDelayAlgoMan _10perc{
			get{return XF_CoreCommon.FindDelayAlgoMan._10perc;}
		}
	}
}
