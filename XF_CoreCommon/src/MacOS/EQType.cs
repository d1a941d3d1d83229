/*
 * Passes the XF_CoreCommon.EQType values through IEQType to shared code on macOS, with
 * registration handled by the DependencyService assembly attribute.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.EQType))]

namespace XF_CoreCommon.MacOS{
	public class EQType : IEQType
	{
		public XF_CoreCommon.EQType GEQ30{
			get{return XF_CoreCommon.EQType.GEQ30;}
		}

		public XF_CoreCommon.EQType PEQ5p2{
			get{return XF_CoreCommon.EQType.PEQ5p2;}
		}

		public XF_CoreCommon.EQType PEQ10{
			get{return XF_CoreCommon.EQType.PEQ10;}
		}

		public XF_CoreCommon.EQType PhEQ{
			get{return XF_CoreCommon.EQType.PhEQ;}
		}

		public XF_CoreCommon.EQType GroupPEQ5{
			get{return XF_CoreCommon.EQType.GroupPEQ5;}
		}

		/// <summary>
		/// The _v15b getters return their own shared members rather than the PEQ10 or PhEQ values.
		/// </summary>
		public XF_CoreCommon.EQType PEQ10_v15b{
			get{return XF_CoreCommon.EQType.PEQ10_v15b;}
		}

		public XF_CoreCommon.EQType PhEQ_v15b{
			get{return XF_CoreCommon.EQType.PhEQ_v15b;}
		}

		/// <summary>
		/// EnumLast and Unknown are forwarded like the EQ kinds; nothing here orders them or checks
		/// their values.
		/// </summary>
		public XF_CoreCommon.EQType EnumLast{
			get{return XF_CoreCommon.EQType.EnumLast;}
		}

		public XF_CoreCommon.EQType Unknown{
			get{return XF_CoreCommon.EQType.Unknown;}
		}
	}
}
