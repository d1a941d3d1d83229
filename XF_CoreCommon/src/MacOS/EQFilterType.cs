/*
 * Provides the XF_CoreCommon.EQFilterType values to shared code on macOS through IEQFilterType,
 * and DependencyService finds the class through the assembly attribute. Each getter is a one-line
 * pass-through to the shared member with the identical name. Nothing is computed, cached or
 * validated, and the class has no fields, so results never vary between calls or instances. To
 * keep this class compiling, every member added to or removed from IEQFilterType needs a matching
 * getter here.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.EQFilterType))]

namespace XF_CoreCommon.MacOS{
	/// <summary>
	/// Without the XF_CoreCommon prefix, EQFilterType inside this namespace would refer to this
	/// class instead of the shared type.
	/// </summary>
	public class EQFilterType : IEQFilterType
	{
		/// <summary>
		/// The getters form families that differ by suffix, such as Buttw and Cheb1, LP and HP, or
		/// 6dB and 12dB. Each getter still maps to exactly one shared member spelled the same way,
		/// so a rename must be made on both sides at once.
		/// </summary>
		public XF_CoreCommon.EQFilterType Bell_Buttw{
			get{return XF_CoreCommon.EQFilterType.Bell_Buttw;}
		}

		public XF_CoreCommon.EQFilterType Bell_Cheb1{
			get{return XF_CoreCommon.EQFilterType.Bell_Cheb1;}
		}

		public XF_CoreCommon.EQFilterType ShelvingLP_6dB{
			get{return XF_CoreCommon.EQFilterType.ShelvingLP_6dB;}
		}

		public XF_CoreCommon.EQFilterType ShelvingHP_6dB{
			get{return XF_CoreCommon.EQFilterType.ShelvingHP_6dB;}
		}

		public XF_CoreCommon.EQFilterType ShelvingLP_12dB{
			get{return XF_CoreCommon.EQFilterType.ShelvingLP_12dB;}
		}

		public XF_CoreCommon.EQFilterType ShelvingHP_12dB{
			get{return XF_CoreCommon.EQFilterType.ShelvingHP_12dB;}
		}

		public XF_CoreCommon.EQFilterType LowPass_Buttw_6dB{
			get{return XF_CoreCommon.EQFilterType.LowPass_Buttw_6dB;}
		}

		public XF_CoreCommon.EQFilterType LowPass_Cheb1_6dB{
			get{return XF_CoreCommon.EQFilterType.LowPass_Cheb1_6dB;}
		}

		public XF_CoreCommon.EQFilterType HighPass_Buttw_6dB{
			get{return XF_CoreCommon.EQFilterType.HighPass_Buttw_6dB;}
		}

		public XF_CoreCommon.EQFilterType HighPass_Cheb1_6dB{
			get{return XF_CoreCommon.EQFilterType.HighPass_Cheb1_6dB;}
		}

		public XF_CoreCommon.EQFilterType LowPass_Buttw_12dB{
			get{return XF_CoreCommon.EQFilterType.LowPass_Buttw_12dB;}
		}

		public XF_CoreCommon.EQFilterType LowPass_Cheb1_12dB{
			get{return XF_CoreCommon.EQFilterType.LowPass_Cheb1_12dB;}
		}

		public XF_CoreCommon.EQFilterType HighPass_Buttw_12dB{
			get{return XF_CoreCommon.EQFilterType.HighPass_Buttw_12dB;}
		}

		public XF_CoreCommon.EQFilterType HighPass_Cheb1_12dB{
			get{return XF_CoreCommon.EQFilterType.HighPass_Cheb1_12dB;}
		}

		public XF_CoreCommon.EQFilterType BandPass_Buttw{
			get{return XF_CoreCommon.EQFilterType.BandPass_Buttw;}
		}

		public XF_CoreCommon.EQFilterType BandPass_Cheb1{
			get{return XF_CoreCommon.EQFilterType.BandPass_Cheb1;}
		}

		public XF_CoreCommon.EQFilterType ResonantLP{
			get{return XF_CoreCommon.EQFilterType.ResonantLP;}
		}

		public XF_CoreCommon.EQFilterType ResonantHP{
			get{return XF_CoreCommon.EQFilterType.ResonantHP;}
		}

		public XF_CoreCommon.EQFilterType Notch{
			get{return XF_CoreCommon.EQFilterType.Notch;}
		}

		public XF_CoreCommon.EQFilterType AllPass_angle{
			get{return XF_CoreCommon.EQFilterType.AllPass_angle;}
		}

		public XF_CoreCommon.EQFilterType AllPass_180{
			get{return XF_CoreCommon.EQFilterType.AllPass_180;}
		}

		public XF_CoreCommon.EQFilterType BristowJohnson{
			get{return XF_CoreCommon.EQFilterType.BristowJohnson;}
		}

		/// <summary>
		/// The VariQ shelving getters are separate shared members, not the 6dB or 12dB shelving
		/// values adjusted here.
		/// </summary>
		public XF_CoreCommon.EQFilterType ShelvingLP_VariQ{
			get{return XF_CoreCommon.EQFilterType.ShelvingLP_VariQ;}
		}

		public XF_CoreCommon.EQFilterType ShelvingHP_VariQ{
			get{return XF_CoreCommon.EQFilterType.ShelvingHP_VariQ;}
		}

		public XF_CoreCommon.EQFilterType LinkwitzTransform{
			get{return XF_CoreCommon.EQFilterType.LinkwitzTransform;}
		}

		/// <summary>
		/// EQFilterType_LastEnum is forwarded exactly like the filter kinds. Its value is whatever
		/// the shared type defines under that name, and nothing here computes it from the other
		/// members.
		/// </summary>
		public XF_CoreCommon.EQFilterType EQFilterType_LastEnum{
			get{return XF_CoreCommon.EQFilterType.EQFilterType_LastEnum;}
		}
	}
}
