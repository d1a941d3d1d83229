/*
 * Declares the set of DSP operations that shared code calls through DSPWrapper.Instance, which
 * DependencyService fills with whichever platform class is registered for this interface. The
 * members fall into three groups: in-place ascending sorts and sums over the first len elements of
 * an array, filter-design calls that return coefficients through ref array and count arguments,
 * and conversions of upmixer byte settings to doubles. Filter shapes, types, protections and error
 * codes come from XF_CoreCommon.
 */
using XF_CoreCommon;

namespace XF_DSPComponent
{
	public interface IDSPWrapper
	{
		/// <summary>
		/// In the macOS class, a null array or a len greater than the array length leaves the array
		/// unchanged, and elements at index len or beyond are never moved.
		/// </summary>
		void SortAscend_32s (ref int[] vect, int len);
		void SortAscend_32u (ref uint[] vect, int len);
		void SortAscend_64f (ref double[] vect, int len);
		void SortAscend_64u (ref ulong[] vect, int len);
		/// <summary>
		/// In the macOS class, a null array or one shorter than len gives -1.
		/// </summary>
		int SumVect_Wrapper (int[] _vect, int _len);
		int SumVect_Wrapper (bool[] _vect, int _len);
		int SumVect_Wrapper (char[] _vect, int _len);
		void DesignParametricBJ_Wrapper (float _fc, float _G, ref double[] _taps, int _SampleRate);
		void DesignParametric_Wrapper (EQFilterType _type, float _f0, float _G, float _Q, float _ripple,
			float _spk_freq, float _spk_q, ref double[] _taps, int _SampleRate);
		void DesignXOVERFilter_Wrapper (FilterShape _shape, double _freq1, XoverProt _prot1, int _slope1,
			double _freq2, XoverProt _prot2, int _slope2,
			bool _phase_inv, ref int _nSez, ref float[] _taps, int _SampleRate);
		/// <summary>
		/// The _bUpdate argument reports whether _taps_loaded supplied new taps.
		/// </summary>
		void DesignCustomFIRFilter_Wrapper (int _original_decf, int _decf, int _len, ref bool _bUpdate, ref float[] _taps_dec, ref float[] _taps_loaded, int _SampleRate);
		void DesignWindowingFIRFilter_Wrapper (FilterShape _shape, FIRFilterWin _type, int _decf,
			int _len, double _freq1, double _freq2, ref float[] _taps_dec, int _SampleRate);
		/// <summary>
		/// The three FIR designs that return FIRFilterError can also hand back an adjusted
		/// decimation factor and length through ref arguments.
		/// </summary>
		FIRFilterError DesignParksMcClellanFIRFilter_Wrapper (FilterShape _shape, FIRFilterPM _type, ref int _decf, ref int _len, int _max_len,
			double _freq1, double _freq2, double _tBand, double _ripple1, double _ripple2, double _rippledb, int _slope, ref float[] _taps_dec, int _SampleRate);
		FIRFilterError DesignIFIRFilter_Wrapper (FilterShape _shape, ref int _decf, ref int _len, int _max_len,
			double _freq1, double _freq2, double _freq1_stop, double _freq2_stop, double _ripple1, double _ripple2, ref int _len1, ref int _len2, ref int _L, ref float[] _taps_dsp, int _SampleRate);
		FIRFilterError DesignEigenFIRFilter_Wrapper (FilterShape _shape, ref int _decf, ref int _len, int _max_len,
			double _freq, double _freq_stop, double _eigen_alpha, ref float[] _taps_dsp, int _SampleRate);
		void DesignIIRFilter_Wrapper (FilterShape _shape, float _freq1, XoverProt _prot1, int _slope1,
			float _freq2, XoverProt _prot2, int _slope2,
			bool _phase_inv, ref int _nSez, ref float[] _taps, int _SampleRate);
		void DesignVBFilter_Wrapper (double _freqlow, int _slopelow, double _freqhigh, int _slopehigh,
			ref int _nsez_lspk, ref int _nsez_timbr, ref double[] _taps, ref double[] _taps_display, int _SampleRate);
		void DesignLimiterBand_Wrapper (FilterShape _shape, double _f0, double _Q, ref double[] _taps, int _SampleRate);
		void DesignEQDyn_Wrapper (EQDynCurve _curve, bool _enable, EQFilterType _type, float _freq, float _gain, float _gain_target, float _gain_curr, float _Q,
			ref double[] _taps, ref double[] _taps_target, ref double[] _taps_curr, int _SR);
		void SmoothIR_Wrapper (ref float[] _ir, int _len, int _smooth);
		/// <summary>
		/// Turns a raw byte setting into a double value, with the scaling defined by the platform
		/// code.
		/// </summary>
		double ConvertUpmixerAngle (byte val);
		double ConvertUpmixerSpeed (byte val);
	}
}
