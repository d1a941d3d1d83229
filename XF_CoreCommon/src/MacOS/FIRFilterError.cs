/*
 * Forwards the shared XF_CoreCommon.FIRFilterError codes to shared code through IFIRFilterError,
 * and the class is registered with DependencyService by the assembly attribute. Every getter
 * returns one fixed shared member and holds no state.
 */
using XF_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.FIRFilterError))]

namespace XF_CoreCommon.MacOS{
	public class FIRFilterError : IFIRFilterError
	{
		/// <summary>
		/// Success and the failure kinds are plain values; this class raises nothing and leaves
		/// their meaning to its callers.
		/// </summary>
		public XF_CoreCommon.FIRFilterError Success{
			get{return XF_CoreCommon.FIRFilterError.Success;}
		}

		public XF_CoreCommon.FIRFilterError TransBand{
			get{return XF_CoreCommon.FIRFilterError.TransBand;}
		}

		public XF_CoreCommon.FIRFilterError OrderLow{
			get{return XF_CoreCommon.FIRFilterError.OrderLow;}
		}

		public XF_CoreCommon.FIRFilterError OrderEven{
			get{return XF_CoreCommon.FIRFilterError.OrderEven;}
		}

		public XF_CoreCommon.FIRFilterError SlopeLow{
			get{return XF_CoreCommon.FIRFilterError.SlopeLow;}
		}

		public XF_CoreCommon.FIRFilterError FilterType{
			get{return XF_CoreCommon.FIRFilterError.FilterType;}
		}

		public XF_CoreCommon.FIRFilterError SampleRate{
			get{return XF_CoreCommon.FIRFilterError.SampleRate;}
		}

		public XF_CoreCommon.FIRFilterError NullVect{
			get{return XF_CoreCommon.FIRFilterError.NullVect;}
		}

		/// <summary>
		/// WarningDec is forwarded the same way as the failure codes; nothing here separates
		/// warnings from errors.
		/// </summary>
		public XF_CoreCommon.FIRFilterError WarningDec{
			get{return XF_CoreCommon.FIRFilterError.WarningDec;}
		}

		public XF_CoreCommon.FIRFilterError FreqTooHigh{
			get{return XF_CoreCommon.FIRFilterError.FreqTooHigh;}
		}

		public XF_CoreCommon.FIRFilterError FreqTooLow{
			get{return XF_CoreCommon.FIRFilterError.FreqTooLow;}
		}

		public XF_CoreCommon.FIRFilterError InvalidParams{
			get{return XF_CoreCommon.FIRFilterError.InvalidParams;}
		}
	}
}
