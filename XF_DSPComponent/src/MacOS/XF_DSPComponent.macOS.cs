/*
 * Provides the macOS IDSPWrapper and registers it with the assembly Dependency attribute, so
 * DSPWrapper.Instance resolves to it on that platform. Sorting, summing and the custom FIR tap
 * loading run in managed code on copies of the caller's arrays, which are then written back. The
 * upmixer conversions pass straight to MacDSPComponent. The remaining design methods only test the
 * bThrowEx flag, which is false, so they return without writing any ref argument and report
 * FIRFilterError.Success where a result is required.
 */
using System;
using Xamarin.Forms;
using XF_CoreCommon;
using Mac_DSPComponent;
[assembly: Dependency(typeof(XF_DSPComponent.MacOS.DSPWrapper))]

namespace XF_DSPComponent.MacOS
{
	public class DSPWrapper : IDSPWrapper
	{
		/// <summary>
		/// When true, each design method whose body is only a flag check throws
		/// NotImplementedException instead of returning; nothing in this class sets it.
		/// </summary>
		private bool bThrowEx = false;
		private bool bDebug = false;
		/// <summary>
		/// Size of the tap buffer that DesignCustomFIRFilter zero-pads, so a caller's _taps_dec
		/// must hold at least this many elements on the paths that pad.
		/// </summary>
		private const int FIR_SWMAXLEN_DEC_ = 2048;

		/// <summary>
		/// A null _taps_dec returns at once and leaves _bUpdate as it was. The working buffer is
		/// sized to the larger of _taps_dec.Length and _len so that copying _len loaded taps cannot
		/// overrun it, and only the first _taps_dec.Length values are copied back.
		/// </summary>
		public void DesignCustomFIRFilter_Wrapper (int _original_decf, int _decf, int _len, ref bool _bUpdate, ref float[] _taps_dec, ref float[] _taps_loaded, int _SampleRate)
		{
			if (bDebug) {
			}
			bool bUpdateLocal = false;
			float[] taps_dec = null;
			float[] taps_loaded = null;

			if (_taps_dec == null) {
				return;
			}

			// input / output
			taps_dec = new float[Math.Max (_taps_dec.Length, _len)];
			if (_taps_loaded != null) {
				taps_loaded = new float[_taps_loaded.Length];
				for (int i = 0; i < _taps_loaded.Length; i++) {
					taps_loaded [i] = _taps_loaded [i];
				}
			}

			DesignCustomFIRFilter (_original_decf, _decf, _len, ref bUpdateLocal, taps_dec, taps_loaded, _SampleRate);

			// output
			_bUpdate = bUpdateLocal ? true : false;
			for (int i = 0; i < _taps_dec.Length; i++) {
				_taps_dec [i] = taps_dec [i];
			}

		}

		/// <summary>
		/// With original_decf equal to 1, the first len loaded taps are optionally decimated and
		/// then padded with zeros up to 2048. With any other original_decf, the taps are copied
		/// unchanged and decf is not applied.
		/// </summary>
		private static void DesignCustomFIRFilter (int original_decf, int decf, int len, ref bool bUpdate, float[] taps_dec, float[] taps_loaded, int SampleRate)
		{
			if (taps_loaded != null) {
				if (original_decf == 1) {
					int Llocal = len;

					// genero una mascherina da w appoggio per non sballare il vettore dei taps originario
					float[] tapslocal = new float[Llocal];
					// Array.Copy throws if taps_loaded holds fewer than len values.
					Array.Copy (taps_loaded, tapslocal, len);

					// se serve applico decimazione
					if (decf > 1) {
						// Integer division drops any leftover taps; for example, with len 10 and
						// decf 3, Llocal is 3 and the result is 3 times taps 0, 3 and 6. Working
						// in place is possible because each read index i*decf is at least i, so it
						// has not yet been overwritten.
						Llocal = Llocal / decf;

						for (int i = 0; i < Llocal; i++) {
							tapslocal [i] = decf * tapslocal [i * decf];
						}
					}

					// copia fino a L dei campioni di taps_local in taps
					Array.Copy (tapslocal, taps_dec, Llocal);
					// If Llocal is 2048 or more, Igap is zero or negative and no padding takes
					// place.
					int Igap = FIR_SWMAXLEN_DEC_ - Llocal;
					if (Igap > 0) {
						for (int i = Llocal; i < Llocal + Igap; i++) {
							taps_dec [i] = 0f;
						}
					}

				} else {
					for (int i = 0; i < FIR_SWMAXLEN_DEC_; i++) {
						taps_dec [i] = 0;
					}
					Array.Copy (taps_loaded, taps_dec, len);
				}
				// This is set only in this branch; with no loaded taps, bUpdate keeps the false
				// value given by the wrapper.
				bUpdate = true;
			}
		}

		public FIRFilterError DesignEigenFIRFilter_Wrapper (FilterShape _shape, ref int _decf, ref int _len, int _max_len, double _freq, double _freq_stop, double _eigen_alpha,
			ref float[] _taps_dsp, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
			return FIRFilterError.Success;
		}

		public void DesignEQDyn_Wrapper (EQDynCurve _curve, bool _enable, EQFilterType _type, float _freq, float _gain, float _gain_target, float _gain_curr, float _Q,
			ref double[] _taps, ref double[] _taps_target, ref double[] _taps_curr, int _SR)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
		}

		public FIRFilterError DesignIFIRFilter_Wrapper (FilterShape _shape, ref int _decf, ref int _len, int _max_len, double _freq1, double _freq2, double _freq1_stop, double _freq2_stop,
			double _ripple1, double _ripple2, ref int _len1, ref int _len2, ref int _L, ref float[] _taps_dsp, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
			return FIRFilterError.Success;
		}

		public void DesignIIRFilter_Wrapper (FilterShape _shape, float _freq1, XoverProt _prot1, int _slope1, float _freq2, XoverProt _prot2, int _slope2, bool _phase_inv,
			ref int _nSez, ref float[] _taps, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
		}

		public void DesignLimiterBand_Wrapper (FilterShape _shape, double _f0, double _Q, ref double[] _taps, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
		}

		public void DesignParametricBJ_Wrapper (float _fc, float _G, ref double[] _taps, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
		}

		public void DesignParametric_Wrapper (EQFilterType _type, float _f0, float _G, float _Q, float _ripple, float _spk_freq, float _spk_q, ref double[] _taps, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
		}

		public FIRFilterError DesignParksMcClellanFIRFilter_Wrapper (FilterShape _shape, FIRFilterPM _type, ref int _decf, ref int _len, int _max_len, double _freq1, double _freq2,
			double _tBand, double _ripple1, double _ripple2, double _rippledb, int _slope, ref float[] _taps_dec, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
			return FIRFilterError.Success;
		}

		public void DesignVBFilter_Wrapper (double _freqlow, int _slopelow, double _freqhigh, int _slopehigh, ref int _nsez_lspk, ref int _nsez_timbr, ref double[] _taps, ref double[] _taps_display, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
		}

		public void DesignWindowingFIRFilter_Wrapper (FilterShape _shape, FIRFilterWin _type, int _decf, int _len, double _freq1, double _freq2, ref float[] _taps_dec, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
		}

		public void DesignXOVERFilter_Wrapper (FilterShape _shape, double _freq1, XoverProt _prot1, int _slope1, double _freq2, XoverProt _prot2, int _slope2, bool _phase_inv, ref int _nSez, ref float[] _taps, int _SampleRate)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
		}

		public void SmoothIR_Wrapper (ref float[] _ir, int _len, int _smooth)
		{
			if (bDebug) {
			}
			if (bThrowEx) {
				throw new NotImplementedException ();
			}
		}

		/// <summary>
		/// The first len elements are copied to a temporary array, sorted with Array.Sort and
		/// written back, so the tail of _vect keeps its order; for example, {3,1,2,0} with len 3
		/// becomes {1,2,3,0}. A negative len makes the array allocation throw.
		/// </summary>
		public void SortAscend_32s (ref int[] _vect, int _len)
		{
			if (_vect == null) {
				return;
			}
			if (_len > _vect.Length) {
				return;
			}
			int[] vectlocal = new int[_len];
			for (int i = 0; i < _len; i++) {
				vectlocal [i] = _vect [i];
			}
			Array.Sort (vectlocal);
			for (int i = 0; i < _len; i++) {
				_vect [i] = vectlocal [i];
			}
		}

		public void SortAscend_32u (ref uint[] _vect, int _len)
		{
			if (_vect == null) {
				return;
			}
			if (_len > _vect.Length) {
				return;
			}
			uint[] vectlocal = new uint[_len];
			for (int i = 0; i < _len; i++) {
				vectlocal [i] = _vect [i];
			}
			Array.Sort (vectlocal);
			for (int i = 0; i < _len; i++) {
				_vect [i] = vectlocal [i];
			}
		}

		/// <summary>
		/// Array.Sort on doubles puts any NaN values before all numbers.
		/// </summary>
		public void SortAscend_64f (ref double[] _vect, int _len)
		{
			if (_vect == null) {
				return;
			}
			if (_len > _vect.Length) {
				return;
			}
			double[] vectlocal = new double[_len];
			for (int i = 0; i < _len; i++) {
				vectlocal [i] = _vect [i];
			}
			Array.Sort (vectlocal);
			for (int i = 0; i < _len; i++) {
				_vect [i] = vectlocal [i];
			}
		}

		public void SortAscend_64u (ref ulong[] _vect, int _len)
		{
			if (_vect == null) {
				return;
			}
			if (_len > _vect.Length) {
				return;
			}
			ulong[] vectlocal = new ulong[_len];
			for (int i = 0; i < _len; i++) {
				vectlocal [i] = _vect [i];
			}
			Array.Sort (vectlocal);
			for (int i = 0; i < _len; i++) {
				_vect [i] = vectlocal [i];
			}
		}

		/// <summary>
		/// The sum is computed in an unchecked context by default, so it wraps on overflow instead
		/// of throwing.
		/// </summary>
		public int SumVect_Wrapper (int[] _vect, int _len)
		{
			if (_vect == null || _vect.Length < _len) {
				return -1;
			}
			int sum = 0;
			for (int i = 0; i < _len; i++) {
				sum += _vect [i];
			}
			return sum;
		}

		/// <summary>
		/// Counts the true entries; {true,false,true} with len 3 gives 2.
		/// </summary>
		public int SumVect_Wrapper (bool[] _vect, int _len)
		{
			if (_vect == null || _vect.Length < _len) {
				return -1;
			}
			int sum = 0;
			for (int i = 0; i < _len; i++) {
				sum += _vect [i] ? 1 : 0;
			}
			return sum;
		}

		/// <summary>
		/// Adds the UTF-16 code values; 'A','B' with len 2 gives 65+66=131.
		/// </summary>
		public int SumVect_Wrapper (char[] _vect, int _len)
		{
			if (_vect == null || _vect.Length < _len) {
				return -1;
			}
			int sum = 0;
			for (int i = 0; i < _len; i++) {
				sum += _vect [i];
			}
			return sum;

		}

		public double ConvertUpmixerAngle (byte val)
		{
			return MacDSPComponent.ConvertUpmixerAngle (val);
		}

		public double ConvertUpmixerSpeed (byte val)
		{
			return MacDSPComponent.ConvertUpmixerSpeed (val);
		}

	}
}
