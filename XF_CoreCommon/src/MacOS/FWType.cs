/*
 * Makes the XF_CoreCommon.FWType values available on macOS through IFWType, and the assembly
 * attribute registers the class with DependencyService. Each getter returns the shared member with
 * the identical name and keeps no state. A member added to IFWType needs a matching getter here,
 * or the class stops compiling.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.FWType))]

namespace XF_CoreCommon.MacOS{
	public class FWType : IFWType
	{
		/// <summary>
		/// Notdef and Unknown are two separate shared members, each returned by its own getter.
		/// </summary>
		public XF_CoreCommon.FWType Notdef{
			get{return XF_CoreCommon.FWType.Notdef;}
		}

		public XF_CoreCommon.FWType Unknown{
			get{return XF_CoreCommon.FWType.Unknown;}
		}

		public XF_CoreCommon.FWType NoProc{
			get{return XF_CoreCommon.FWType.NoProc;}
		}

		public XF_CoreCommon.FWType Bootloader{
			get{return XF_CoreCommon.FWType.Bootloader;}
		}

		public XF_CoreCommon.FWType NOS{
			get{return XF_CoreCommon.FWType.NOS;}
		}

		public XF_CoreCommon.FWType NMA{
			get{return XF_CoreCommon.FWType.NMA;}
		}

		public XF_CoreCommon.FWType ANC{
			get{return XF_CoreCommon.FWType.ANC;}
		}

		public XF_CoreCommon.FWType BTAudio{
			get{return XF_CoreCommon.FWType.BTAudio;}
		}

		public XF_CoreCommon.FWType Audio3D{
			get{return XF_CoreCommon.FWType.Audio3D;}
		}

		public XF_CoreCommon.FWType Arch{
			get{return XF_CoreCommon.FWType.Arch;}
		}

		public XF_CoreCommon.FWType SOLNEREX_Spk{
			get{return XF_CoreCommon.FWType.SOLNEREX_Spk;}
		}

		public XF_CoreCommon.FWType SOLNEREX_Sub{
			get{return XF_CoreCommon.FWType.SOLNEREX_Sub;}
		}

		public XF_CoreCommon.FWType MultiFW{
			get{return XF_CoreCommon.FWType.MultiFW;}
		}

		/// <summary>
		/// Combined names such as NOSANC, NMAANC and NOSwFIRIN are single shared members; nothing
		/// here composes them from NOS, NMA or ANC.
		/// </summary>
		public XF_CoreCommon.FWType NOSANC{
			get{return XF_CoreCommon.FWType.NOSANC;}
		}

		public XF_CoreCommon.FWType NMAANC{
			get{return XF_CoreCommon.FWType.NMAANC;}
		}

		public XF_CoreCommon.FWType NOSwFIRIN{
			get{return XF_CoreCommon.FWType.NOSwFIRIN;}
		}

		/// <summary>
		/// The _Adv kinds are distinct from SOLNEREX_Spk and SOLNEREX_Sub.
		/// </summary>
		public XF_CoreCommon.FWType SOLNEREX_Spk_Adv{
			get{return XF_CoreCommon.FWType.SOLNEREX_Spk_Adv;}
		}

		public XF_CoreCommon.FWType SOLNEREX_Sub_Adv{
			get{return XF_CoreCommon.FWType.SOLNEREX_Sub_Adv;}
		}
	}
}
