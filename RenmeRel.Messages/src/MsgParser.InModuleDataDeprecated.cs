/*
 * Decodes a device reply to an input-module data request into the ref ParseInMod_TmpData for one
 * channel, and into element [ch] of each shared xoinmap entry. The buffer is read at fixed byte
 * offsets in this order: a flag byte, gain and delay, an EQ block (only below revision EQIN2),
 * mixer levels and routing, then noise-masking and virtual-bass or crossover and ANC sections
 * depending on firmware type, and finally zone, link and hidden-block trailers. The NMA and ANC
 * layouts insert 68 and 25 extra bytes, so every trailer offset after the shared mixer levels
 * moves up by that amount for those types. Linear floats are converted to decibels and enum fields
 * are range-checked. Only the checks that feed bDangerousfloat can turn Success into Invaliddata,
 * and a wrong acknowledge byte returns Ackunknown before anything is written.
 */
using System;

namespace RenmeRel.Messages {
    public partial class MsgParser {
        /// <summary>
        /// rev gates each optional section by comparing against GetFWRevChange thresholds, fw_type
        /// selects the offset set, and ch selects which element of each xoinmap entry this reply
        /// fills. A buffer shorter than the highest offset read makes the indexer or BitConverter
        /// throw, and nothing here catches it.
        /// </summary>
        public static XF_CoreCommon.ErrorLog Parse_GetInModuleDataFromDSP_deprecated(uint rev, XF_CoreCommon.FWType fw_type, int lv, int ch, byte[] ret_data, int len, ref XF_CoreShared.ParseInMod_TmpData tmp_data, XF_CoreShared.MixerMap[] xoinmap) {
			// Stays Success unless the acknowledge byte mismatches or bDangerousfloat ends up
			// true.
			XF_CoreCommon.ErrorLog ret = XF_CoreCommon.WCommon.ErrorLog.Success;
			// Set directly for an unknown EQ type or an out-of-range filter type, or by ORing in
			// CheckDoubleData/CheckFloatData results for gain, delay and EQ fields; mixer,
			// noise-masking, virtual-bass and ANC checks never touch it.
			bool bDangerousfloat = false;

			// Byte 0 must echo INMOD_ACK_DATA; otherwise the method returns at once with tmp_data
			// and xoinmap left untouched.
			if (ret_data[0] != XF_CoreCommon.WCommon.DevOpcode.INMOD_ACK_DATA) {
				ret = XF_CoreCommon.WCommon.ErrorLog.Ackunknown;
				return ret;
			}

			tmp_data.mixer.bBypass = false; // No bypass
			// Byte 1 is a flag byte: bit 1 enables EQ, bit 3 gain and bit 4 delay, each stored
			// inverted as a bypass flag, and bits 5-7 hold the EQ layout code used below. Example:
			// 0x1A sets bits 1, 3 and 4, so none of the three is bypassed and the EQ code is 0.
			tmp_data.eq.bBypass = !((ret_data[1] >> 1 & 1) == 1);
			tmp_data.gain.bBypass = !((ret_data[1] >> 3 & 1) == 1);
			tmp_data.delay.bBypass = !((ret_data[1] >> 4 & 1) == 1);
			// Bits 0 and 2 are expected to be clear; either one only emits a debug message and
			// does not change the returned code.
			if (((ret_data[1] & 0x01) != 0) || ((ret_data[1] & 0x04) != 0)) {
				OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
			}

			int val2 = 0;

			// ==================== Gain Module ====================
			tmp_data.gain.bUse = true;

			// Gain and delay are marked in use with no flag check, since their floats always sit
			// at offsets 2 and 6.
			tmp_data.delay.bUse = true;

			// BitConverter reads each 4-byte float in the host's byte order.
			float fRetVal = BitConverter.ToSingle(ret_data, 2);
			// The gain arrives as a signed linear factor: its magnitude becomes dB and its sign
			// becomes the phase-invert flag. The 1e-10 offset keeps Log10 finite, so 0 gives -200
			// dB; -0.5 gives about -6.02 dB with bPhaseInv true.
			tmp_data.gain.param.gain = 20 * Math.Log10(Math.Abs(fRetVal) + 1e-10);
			tmp_data.gain.param.bPhaseInv = !(fRetVal >= 0);
			fRetVal = BitConverter.ToSingle(ret_data, 6);
			// Delay is stored as read, with no unit conversion.
			tmp_data.delay.param.delay_time = fRetVal;
			// Both results are ORed in, so a rejected gain or delay makes the method return
			// Invaliddata.
			bDangerousfloat |= CheckDoubleData(ref tmp_data.gain.param.gain, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
			bDangerousfloat |= CheckDoubleData(ref tmp_data.delay.param.delay_time, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);


			  // Scratch values shared by the later sections: sidx is a section start offset,
			  // loopmax the mixer input count, rsid the start of the subtract bit field, and
			  // bit/val2 a byte index and bit index within a packed field.
			  int sidx, loopmax, rsid, bit, looplen;
			  

			// ==================== PEQ Module =====================
			if (rev < XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.EQIN2)) {
				// Base offset of the EQ block. Relative to it: enable bits at idx+0, per-band type
				// bytes at idx+4, and three arrays of 4-byte floats at idx+34 (gain, ripple or
				// angle), idx+154 (Q) and idx+274 (frequency), each 120 bytes so 30 bands fit.
				int idx = 10;
				tmp_data.eq.bUse = true;
				// The 3-bit code from bits 5-7 of byte 1 picks the layout; codes 5 to 7 become
				// Unknown, mark the data invalid and leave every band array unparsed.
				switch ((byte)(ret_data[1] >> 5 & 0x07)) {
					case 0:
						tmp_data.eq.param.curr_eq = XF_CoreCommon.WCommon.EQType.GEQ30;
						break;
					case 1:
						tmp_data.eq.param.curr_eq = XF_CoreCommon.WCommon.EQType.PEQ5p2;
						break;
					case 2:
						tmp_data.eq.param.curr_eq = XF_CoreCommon.WCommon.EQType.PEQ10;
						break;
					case 3:
						tmp_data.eq.param.curr_eq = XF_CoreCommon.WCommon.EQType.PhEQ;
						break;
					case 4:
						tmp_data.eq.param.curr_eq = XF_CoreCommon.WCommon.EQType.PEQ10_v15b;
						break;
					default:
						tmp_data.eq.param.curr_eq = XF_CoreCommon.WCommon.EQType.Unknown;
						bDangerousfloat = true;
						break;
				}
				// Catches any curr_eq at or past EnumLast, resetting it to Unknown and marking the
				// data invalid.
				if (tmp_data.eq.param.curr_eq >= XF_CoreCommon.WCommon.EQType.EnumLast) {
					tmp_data.eq.param.curr_eq = XF_CoreCommon.WCommon.EQType.Unknown;
					OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
					bDangerousfloat = true;

				}

				if (fw_type == XF_CoreCommon.WCommon.FWType.BTAudio) {
					// Only BTAudio firmware reads these two extra enable flags, from bits 6 and 7
					// of offset 13.
					tmp_data.eq.param.bEnable_peq10_v15b = ((ret_data[idx + 3] >> 6 & 0x01) == 1);
					tmp_data.eq.param.bEnable_pheq_v15b = ((ret_data[idx + 3] >> 7 & 0x01) == 1);
				}

				if (tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.GEQ30) {
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_GEQ30; ++i) {
						// GEQ30 keeps one linear gain per band, band i at offset 44+4i; a 0 yields
						// negative infinity from Log10 and a negative value yields NaN, which then
						// reach the CheckFloatData pass below.
						fRetVal = BitConverter.ToSingle(ret_data, idx + 34 + i * 4);

						tmp_data.eq.param.geq30[i].gain = (float)(20 * Math.Log10(fRetVal));
					}
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_GEQ30; ++i) {
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.geq30[i].gain, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
					}
				} else if (tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PEQ5p2) {
					// ripple defaults to 1 and prot to InValid; both are single values shared by
					// all bands and are filled in by the loop below.
					float ripple = 1;
					XF_CoreShared.EQProt prot = XF_CoreShared.EQProt.InValid;
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ5; ++i) {
						tmp_data.eq.param.peq5[i].enable = ((ret_data[idx + 0] >> i & 0x01) == 1);
						// Only the low 6 bits give the filter type, so the raw value is at most
						// 63; anything at or above EQFilterType_LastEnum is replaced in the
						// validation loop.
						tmp_data.eq.param.peq5[i].type = (XF_CoreCommon.EQFilterType)(ret_data[idx + 4 + i] & 0x3F);
						fRetVal = BitConverter.ToSingle(ret_data, idx + 34 + i * 4);
						// For these Chebyshev types the gain-array float is the passband ripple,
						// so that band's gain keeps its previous value; with several Chebyshev
						// bands the last one in band order sets the shared ripple.
						if ((tmp_data.eq.param.peq5[i].type == XF_CoreCommon.WCommon.EQFilterType.Bell_Cheb1) ||
							(tmp_data.eq.param.peq5[i].type == XF_CoreCommon.WCommon.EQFilterType.LowPass_Cheb1_6dB) ||
							(tmp_data.eq.param.peq5[i].type == XF_CoreCommon.WCommon.EQFilterType.HighPass_Cheb1_6dB) ||
							(tmp_data.eq.param.peq5[i].type == XF_CoreCommon.WCommon.EQFilterType.LowPass_Cheb1_12dB) ||
							(tmp_data.eq.param.peq5[i].type == XF_CoreCommon.WCommon.EQFilterType.HighPass_Cheb1_12dB) ||
							(tmp_data.eq.param.peq5[i].type == XF_CoreCommon.WCommon.EQFilterType.BandPass_Cheb1)) {
							ripple = (float)(20 * Math.Log10(fRetVal));
						} else {
							tmp_data.eq.param.peq5[i].gain = (float)(20 * Math.Log10(fRetVal));
						}
						fRetVal = BitConverter.ToSingle(ret_data, idx + 154 + (i * 4));
						// Example for band 2: gain or ripple at offset 52, Q at 172, frequency at
						// 292.
						tmp_data.eq.param.peq5[i].Q = fRetVal;
						fRetVal = BitConverter.ToSingle(ret_data, idx + 274 + (i * 4));
						tmp_data.eq.param.peq5[i].freq = fRetVal;

						// prot ends up as the first prototype, in band order, that
						// GetPrototypeFromType returns as something other than InValid.
						if (prot == XF_CoreShared.EQProt.InValid) {
							prot = XF_CoreShared.Utility.GetPrototypeFromType(tmp_data.eq.param.peq5[i].type);
						}
					}
					// Copying the shared ripple and prototype to every band means all bands report
					// one prototype and one ripple.
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ5; ++i) {
						tmp_data.eq.param.peq5[i].ripple = ripple;
						tmp_data.eq.param.peq5[i].prot = prot;
					}
					// Validation runs only after all bands are parsed: an out-of-range type
					// becomes Bell_Buttw and sets bDangerousfloat, and each float check result is
					// ORed in as well.
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ5; ++i) {
						if ((int)tmp_data.eq.param.peq5[i].type >= (int)XF_CoreCommon.WCommon.EQFilterType.EQFilterType_LastEnum) {
							tmp_data.eq.param.peq5[i].type = XF_CoreCommon.WCommon.EQFilterType.Bell_Buttw;
							OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
							bDangerousfloat = true;
						}
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq5[i].gain, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq5[i].Q, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq5[i].freq, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq5[i].ripple, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
					}
				} else if (tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PEQ10) {
					float ripple = 1;
					XF_CoreShared.EQProt prot = XF_CoreShared.EQProt.InValid;
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10; ++i) {
						// The enable mask spans two bytes: bands 0-7 use bits of offset 10, and
						// later bands restart at bit 0 of offset 11, so band 8 reads bit 0 of
						// offset 11.
						if (i < 8) {
							tmp_data.eq.param.peq10[i].enable = ((ret_data[idx + 0] >> i & 0x01) == 1);
						} else {
							tmp_data.eq.param.peq10[i].enable = ((ret_data[idx + 1] >> (i - 8) & 0x01) == 1);
						}
						tmp_data.eq.param.peq10[i].type = (XF_CoreCommon.EQFilterType)(ret_data[idx + 4 + i] & 0x3F);
						fRetVal = BitConverter.ToSingle(ret_data, idx + 34 + i * 4);
						if ((tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.Bell_Cheb1) ||
							(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.LowPass_Cheb1_6dB) ||
							(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.HighPass_Cheb1_6dB) ||
							(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.LowPass_Cheb1_12dB) ||
							(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.HighPass_Cheb1_12dB) ||
							(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.BandPass_Cheb1)) {
							ripple = (float)(20 * Math.Log10(fRetVal));
						} else {
							tmp_data.eq.param.peq10[i].gain = (float)(20 * Math.Log10(fRetVal));
						}
						fRetVal = BitConverter.ToSingle(ret_data, idx + 154 + (i * 4));
						tmp_data.eq.param.peq10[i].Q = fRetVal;
						fRetVal = BitConverter.ToSingle(ret_data, idx + 274 + (i * 4));
						tmp_data.eq.param.peq10[i].freq = fRetVal;

						if (prot == XF_CoreShared.EQProt.InValid) {
							prot = XF_CoreShared.Utility.GetPrototypeFromType(tmp_data.eq.param.peq10[i].type);
						}
					}
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10; ++i) {
						tmp_data.eq.param.peq10[i].ripple = ripple;
						tmp_data.eq.param.peq10[i].prot = prot;
					}
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10; ++i) {
						if ((int)tmp_data.eq.param.peq10[i].type >= (int)XF_CoreCommon.WCommon.EQFilterType.EQFilterType_LastEnum) {
							tmp_data.eq.param.peq10[i].type = XF_CoreCommon.WCommon.EQFilterType.Bell_Buttw;
							OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
							bDangerousfloat = true;
						}
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq10[i].gain, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq10[i].Q, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq10[i].freq, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq10[i].ripple, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
					}
				} else if (tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PhEQ) {
					// PhEQ bands store the first float as a phase angle, taken as read with no dB
					// conversion, and this layout has no shared ripple or prototype.
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PhEQ; ++i) {
						tmp_data.eq.param.pheq[i].enable = ((ret_data[idx + 0] >> i & 0x01) == 1);
						tmp_data.eq.param.pheq[i].type = (XF_CoreCommon.EQFilterType)(ret_data[idx + 4 + i] & 0x3F);
						fRetVal = BitConverter.ToSingle(ret_data, idx + 34 + i * 4);
						tmp_data.eq.param.pheq[i].angle = fRetVal;
						fRetVal = BitConverter.ToSingle(ret_data, idx + 154 + (i * 4));
						tmp_data.eq.param.pheq[i].Q = fRetVal;
						fRetVal = BitConverter.ToSingle(ret_data, idx + 274 + (i * 4));
						tmp_data.eq.param.pheq[i].freq = fRetVal;
					}
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PhEQ; ++i) {
						// PhEQ validation checks angle, Q and frequency; an out-of-range type is
						// handled as in the PEQ layouts.
						if ((int)tmp_data.eq.param.pheq[i].type >= (int)XF_CoreCommon.WCommon.EQFilterType.EQFilterType_LastEnum) {
							tmp_data.eq.param.pheq[i].type = XF_CoreCommon.WCommon.EQFilterType.Bell_Buttw;
							OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
							bDangerousfloat = true;
						}
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.pheq[i].angle, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.pheq[i].Q, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.pheq[i].freq, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
					}
				} else if ((tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PEQ10_v15b) || (tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PhEQ_v15b)) {
					float ripple = 1;
					XF_CoreShared.EQProt prot = XF_CoreShared.EQProt.InValid;
					// This layout runs PEQ10 bands followed by PhEQ bands through one index range:
					// band i uses bit i%8 of byte idx+i/8 and position i in the type and float
					// arrays, so PhEQ band j sits at index NUMBAND_PEQ10+j. Example: i = 11 reads
					// bit 3 of offset 11.
					for (int i = 0, n = XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10 + XF_CoreCommon.WCommon.CommonDef.NUMBAND_PhEQ, byteidx, bitidx; i < n; ++i) {
						byteidx = i / 8;
						bitidx = i % 8;
						if (i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10) {
							tmp_data.eq.param.peq10[i].enable = ((ret_data[idx + byteidx] >> bitidx & 0x01) == 1);
							tmp_data.eq.param.peq10[i].type = (XF_CoreCommon.EQFilterType)(ret_data[idx + 4 + i] & 0x3F);
							fRetVal = BitConverter.ToSingle(ret_data, idx + 34 + i * 4);
							if ((tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.Bell_Cheb1) ||
								(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.LowPass_Cheb1_6dB) ||
								(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.HighPass_Cheb1_6dB) ||
								(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.LowPass_Cheb1_12dB) ||
								(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.HighPass_Cheb1_12dB) ||
								(tmp_data.eq.param.peq10[i].type == XF_CoreCommon.WCommon.EQFilterType.BandPass_Cheb1)) {
								ripple = (float)(20 * Math.Log10(fRetVal));
							} else {
								tmp_data.eq.param.peq10[i].gain = (float)(20 * Math.Log10(fRetVal));
							}
							fRetVal = BitConverter.ToSingle(ret_data, idx + 154 + (i * 4));
							tmp_data.eq.param.peq10[i].Q = fRetVal;
							fRetVal = BitConverter.ToSingle(ret_data, idx + 274 + (i * 4));
							tmp_data.eq.param.peq10[i].freq = fRetVal;

							if (prot == XF_CoreShared.EQProt.InValid) {
								prot = XF_CoreShared.Utility.GetPrototypeFromType(tmp_data.eq.param.peq10[i].type);
							}
						} else {
							// The PhEQ arrays are indexed from 0 by subtracting NUMBAND_PEQ10,
							// while the buffer position keeps using the combined index i.
							tmp_data.eq.param.pheq[i - XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10].enable = ((ret_data[idx + byteidx] >> bitidx & 0x01) == 1);
							tmp_data.eq.param.pheq[i - XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10].type = (XF_CoreCommon.EQFilterType)(ret_data[idx + 4 + i] & 0x3F);
							fRetVal = BitConverter.ToSingle(ret_data, idx + 34 + i * 4);
							tmp_data.eq.param.pheq[i - XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10].angle = fRetVal;
							fRetVal = BitConverter.ToSingle(ret_data, idx + 154 + (i * 4));
							tmp_data.eq.param.pheq[i - XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10].Q = fRetVal;
							fRetVal = BitConverter.ToSingle(ret_data, idx + 274 + (i * 4));
							tmp_data.eq.param.pheq[i - XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10].freq = fRetVal;
						}
					}
					// Only the PEQ10 bands take the shared ripple and prototype; the PhEQ bands of
					// this layout are validated separately below.
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10; ++i) {
						tmp_data.eq.param.peq10[i].ripple = ripple;
						tmp_data.eq.param.peq10[i].prot = prot;
					}
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10; ++i) {
						if ((int)tmp_data.eq.param.peq10[i].type >= (int)XF_CoreCommon.WCommon.EQFilterType.EQFilterType_LastEnum) {
							tmp_data.eq.param.peq10[i].type = XF_CoreCommon.WCommon.EQFilterType.Bell_Buttw;
							OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
							bDangerousfloat = true;
						}
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq10[i].gain, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq10[i].Q, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq10[i].freq, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.peq10[i].ripple, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
					}
					for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PhEQ; ++i) {
						if ((int)tmp_data.eq.param.pheq[i].type >= (int)XF_CoreCommon.WCommon.EQFilterType.EQFilterType_LastEnum) {
							tmp_data.eq.param.pheq[i].type = XF_CoreCommon.WCommon.EQFilterType.Bell_Buttw;
							OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
							bDangerousfloat = true;
						}
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.pheq[i].angle, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.pheq[i].Q, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
						bDangerousfloat |= CheckFloatData(ref tmp_data.eq.param.pheq[i].freq, 0f, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
					}
				}
				// protoptype in PEQ
				if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.PROTnRIPPLE)) {
					// From PROTnRIPPLE on, a trailer after the EQ arrays holds a prototype in the
					// low 2 bits of one byte, followed by a linear ripple float; it starts at 477,
					// or 545 for NMA and 502 for ANC. It is applied only when band 0 still has an
					// InValid prototype or a ripple of exactly 0, so values derived from the bands
					// take precedence.
					int MaxBytes = 477;
					if (fw_type == XF_CoreCommon.WCommon.FWType.NMA) { MaxBytes = 545; }
					else if (fw_type == XF_CoreCommon.WCommon.FWType.ANC) { MaxBytes = 502; }
					XF_CoreShared.EQProt prot = (XF_CoreShared.EQProt)(ret_data[MaxBytes + 0] & 0x03);
					fRetVal = BitConverter.ToSingle(ret_data, MaxBytes + 1);
					// The ripple is converted to dB and floored at 0.1: 1.122 gives about 1.0 dB,
					// while 0 gives -200 dB and is raised to 0.1.
					float ripple = (float)Math.Max(0.1, 20 * Math.Log10(fRetVal + 1e-10));
					// Only PEQ5p2, PEQ10 and the v15b layouts receive trailer values; GEQ30 and
					// plain PhEQ are left as parsed.
					if (tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PEQ5p2) {
						if ((tmp_data.eq.param.peq5[0].prot == XF_CoreShared.EQProt.InValid) || (tmp_data.eq.param.peq5[0].ripple == 0)) {
							for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ5; ++i) {
								tmp_data.eq.param.peq5[i].ripple = ripple;
								tmp_data.eq.param.peq5[i].prot = prot;
							}
						}
					} else if ((tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PEQ10) || (tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PEQ10_v15b) ||
						(tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PhEQ_v15b)) {
						if ((tmp_data.eq.param.peq10[0].prot == XF_CoreShared.EQProt.InValid) || (tmp_data.eq.param.peq10[0].ripple == 0)) {
							for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10; ++i) {
								tmp_data.eq.param.peq10[i].ripple = ripple;
								tmp_data.eq.param.peq10[i].prot = prot;
							}
						}
					}
				} else {
					// Older firmware sends no trailer, so under the same band-0 condition the
					// fallback is a ripple of 1 with a Butterworth prototype.
					if (tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PEQ5p2) {
						if ((tmp_data.eq.param.peq5[0].prot == XF_CoreShared.EQProt.InValid) || (tmp_data.eq.param.peq5[0].ripple == 0)) {
							for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ5; ++i) {
								tmp_data.eq.param.peq5[i].ripple = 1;
								tmp_data.eq.param.peq5[i].prot = XF_CoreShared.EQProt.Butterworth;
							}
						}
					} else if ((tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PEQ10) || (tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PEQ10_v15b) ||
						(tmp_data.eq.param.curr_eq == XF_CoreCommon.WCommon.EQType.PhEQ_v15b)) {
						if ((tmp_data.eq.param.peq10[0].prot == XF_CoreShared.EQProt.InValid) || (tmp_data.eq.param.peq10[0].ripple == 0)) {
							for (int i = 0; i < XF_CoreCommon.WCommon.CommonDef.NUMBAND_PEQ10; ++i) {
								tmp_data.eq.param.peq10[i].ripple = 1;
								tmp_data.eq.param.peq10[i].prot = XF_CoreShared.EQProt.Butterworth;
							}
						}
					}
				}
			}
			// ==================== Mixer Module ====================
			sidx = 404;
			// Mixer levels start at offset 404 for every firmware type, one byte per input.
			tmp_data.mixer.bUse = true;
			// There are 32 mixer inputs by default. Note the order of the checks: a revision below
			// _32CHANNEL ends at 16, or at 8 if it is also below _16CHANNEL.
			loopmax = 32;
			if (rev < XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange._32CHANNEL))
				loopmax = 16;
			if (rev < XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange._16CHANNEL))
				loopmax = 8;
			// Start of the subtract bit field: 482 by default, 550 for NMA and 507 for ANC; the
			// per-channel subtract bits for xoinmap are read four bytes further on.
			rsid = 482;
			if(fw_type == XF_CoreCommon.WCommon.FWType.NMA)
				rsid = 550;
			else if (fw_type == XF_CoreCommon.WCommon.FWType.ANC)
				rsid = 507;

			// Clamping to the array length means a map shorter than loopmax is filled only as far
			// as it reaches, and entries beyond loopmax keep their previous values.
			looplen = Math.Min(loopmax, tmp_data.mixer.param.map.mixer_val.Length);
			for (int cnt = 0; cnt < looplen; ++cnt) {
				// Each level byte is halved, giving 0 to 127.5, so a raw 200 becomes 100. The
				// CheckDoubleData result below is discarded, so mixer levels never change the
				// returned code.
				tmp_data.mixer.param.map.mixer_val[cnt] = ret_data[sidx + cnt] / 2.0;
				if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.MIXER_SUBTRACT_andMORE)) {
					bit = cnt / 8;
					val2 = cnt % 8;
					// Subtract flags are packed eight per byte, low bit first; input 10 reads bit
					// 2 of byte rsid+1.
					tmp_data.mixer.param.map.mixer_sub[cnt] = (ret_data[rsid + bit] >> val2 & 0x01) == 1;
				}
				CheckDoubleData(ref tmp_data.mixer.param.map.mixer_val[cnt], 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
			}
			// From MIXOVER on, routing bits and per-channel levels come from a block at 436, or
			// 504 for NMA and 461 for ANC, which lie just past the NMA and ANC sections parsed
			// below.
			if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.MIXOVER)) {
				sidx = 436;
				if (fw_type == XF_CoreCommon.WCommon.FWType.NMA)
					sidx = 504;
				else if (fw_type == XF_CoreCommon.WCommon.FWType.ANC)
					sidx = 461;
				looplen = Math.Min(loopmax, tmp_data.mixer.param.map.input.Length);
				for (int cnt = 0; cnt < looplen; ++cnt) {
					// Here the bit fields are split by NUMCHDSP_MAX rather than by 8: input cnt
					// uses bit cnt%NUMCHDSP_MAX of byte sidx+cnt/NUMCHDSP_MAX.
					bit = cnt / XF_CoreCommon.WCommon.CommonDef.NUMCHDSP_MAX;
					val2 = cnt % XF_CoreCommon.WCommon.CommonDef.NUMCHDSP_MAX;
					tmp_data.mixer.param.map.input[cnt] = ((ret_data[sidx + bit] >> val2 & 0x01) == 1);
				}
				// Each xoinmap entry gets only its element [ch] set from this reply: a routing bit
				// from sidx+37 onward, a halved level byte at sidx+5+cnt and, from
				// MIXER_SUBTRACT_andMORE on, a subtract bit from rsid+4 onward; the other elements
				// keep their values.
				looplen = Math.Min(loopmax, xoinmap.Length);
				for (int cnt = 0; cnt < looplen; ++cnt) {
					bit = cnt / XF_CoreCommon.WCommon.CommonDef.NUMCHDSP_MAX;
					val2 = cnt % XF_CoreCommon.WCommon.CommonDef.NUMCHDSP_MAX;
					xoinmap[cnt].input[ch] = ((ret_data[sidx + 37 + bit] >> val2 & 0x01) == 1);
					xoinmap[cnt].mixer_val[ch] = ret_data[sidx + 5 + cnt] / 2.0;
					if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.MIXER_SUBTRACT_andMORE))
						xoinmap[cnt].mixer_sub[ch] = (ret_data[rsid + 4 + bit] >> val2 & 0x01) == 1;
					CheckDoubleData(ref xoinmap[cnt].mixer_val[ch], 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				}
			}
			else {
				// Below MIXOVER the reply carries no per-channel routing, so only xoinmap[ch] is
				// set, routing the channel to itself at level 100 (the same value a raw byte of
				// 200 gives after halving).
				xoinmap[ch].input[ch] = true;
				xoinmap[ch].mixer_val[ch] = 100;
			}
			// The NMA sections fill bytes 436 to 503, which is why the NMA offsets elsewhere are
			// 68 bytes higher.
			if (fw_type == XF_CoreCommon.WCommon.FWType.NMA) {
				// ==================== Noise Masking ====================
				sidx = 436;
				// Noise masking is based at 436: byte 458 (sidx+22) carries enable in bit 0, the
				// algorithm in bit 1 and ATH in bit 3, and its upper bits are read again as
				// virtual-bass flags below.
				tmp_data.nmask.bUse = true;
				tmp_data.nmask.bBypass = !((ret_data[sidx + 22] & 0x01) == 1);
				if (rev < XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.NOISEMASKING_ADAPT)) {
					// Older firmware sends eight per-channel tri-states: bit i of byte 459 says
					// whether channel i is specified, and if so bit i of byte 436 is cast to a
					// TriState of 0 or 1; unspecified channels become NoCare.
					for (int i = 0; i < 8; ++i)
						if ((ret_data[sidx + 23] >> i & 0x01) == 1) {
							tmp_data.nmask.param.enableCH_deprecated[i] = (XF_CoreShared.TriState)(ret_data[sidx] >> i & 0x01);
					}
						else {
							tmp_data.nmask.param.enableCH_deprecated[i] = XF_CoreShared.TriState.NoCare;
						}
				}
				else {
					// Newer firmware reuses byte 459 as a zone id, and values of 63 and above are
					// stored as -1.
					tmp_data.nmask.param.zone_id = ret_data[sidx + 23];
					if (tmp_data.nmask.param.zone_id >= 63)
						tmp_data.nmask.param.zone_id = -1;
				}
				tmp_data.nmask.param.algo = (XF_CoreShared.NoiseMaskingAlgo)(ret_data[sidx + 22] >> 1 & 0x01);
				tmp_data.nmask.param.enableATH = ((ret_data[sidx + 22] >> 3 & 0x01) == 1);
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 24);
				// The ratio, both maximum gains, the music threshold and the ATH value go through
				// 20*log10 with no offset, so a 0 becomes negative infinity; the other floats from
				// 460 to 503 are stored as read.
				tmp_data.nmask.param.rationMN = 20 * Math.Log10(fRetVal);
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 28);
				tmp_data.nmask.param.maxgain_banda = 20 * Math.Log10(fRetVal);
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 32);
				tmp_data.nmask.param.maxgain_oscura = 20 * Math.Log10(fRetVal);
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 36);
				tmp_data.nmask.param.timeavg = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 40);
				tmp_data.nmask.param.musicTH = 20 * Math.Log10(fRetVal);
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 44);
				tmp_data.nmask.param.ATHval = 20 * Math.Log10(fRetVal);
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 48);
				tmp_data.nmask.param.freqrange_min = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 52);
				tmp_data.nmask.param.freqrange_max = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 56);
				tmp_data.nmask.param.smooth_attack = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 60);
				tmp_data.nmask.param.smooth_release = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 64);
				tmp_data.nmask.param.smooth_inc = fRetVal;
				// All these check results are discarded, so noise-masking values never produce
				// Invaliddata.
				CheckDoubleData(ref tmp_data.nmask.param.rationMN, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.maxgain_banda, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.maxgain_oscura, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.timeavg, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.musicTH, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.freqrange_min, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.freqrange_max, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.ATHval, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.smooth_attack, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.smooth_release, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.nmask.param.smooth_inc, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);

				//====================virtual bass ====================
				sidx = 437;
				// Virtual bass is based at 437, overlapping the noise-masking range: byte 437
				// holds two slope nibbles, each mapped to (n+1)*6 so nibble 3 gives 24, and its
				// floats fill 438 to 457.
				tmp_data.vbass.bUse = true;
				// The flags come from byte 458 (sidx+21), the same byte as the noise-masking
				// flags: bit 2 enables, and bits 4 to 7 select the outputs.
				tmp_data.vbass.bBypass = !((ret_data[sidx + 21] >> 2 & 0x01) == 1);
				tmp_data.vbass.param.slopelow = (XF_CoreShared.FilterSlope)((((ret_data[sidx + 0] >> 0) & 0x0F) + 1) * 6);
				tmp_data.vbass.param.slopehigh = (XF_CoreShared.FilterSlope)((((ret_data[sidx + 0] >> 4) & 0x0F) + 1) * 6);
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 1);
				tmp_data.vbass.param.alpha = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 5);
				tmp_data.vbass.param.beta = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 9);
				tmp_data.vbass.param.gain = 20 * Math.Log10(fRetVal);
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 13);
				tmp_data.vbass.param.freqlow = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 17);
				tmp_data.vbass.param.freqhigh = fRetVal;

				tmp_data.vbass.param.bOut_VirtualBass = ((ret_data[sidx + 21] >> 4 & 0x01) == 1);
				tmp_data.vbass.param.bOut_Original = ((ret_data[sidx + 21] >> 5 & 0x01) == 1);
				tmp_data.vbass.param.bOut_LowSignal = ((ret_data[sidx + 21] >> 6 & 0x01) == 1);
				tmp_data.vbass.param.bOut_HighSignal = ((ret_data[sidx + 21] >> 7 & 0x01) == 1);
				CheckDoubleData(ref tmp_data.vbass.param.alpha, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.vbass.param.beta, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.vbass.param.gain, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.vbass.param.freqlow, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.vbass.param.freqhigh, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
			}
			if (fw_type == XF_CoreCommon.WCommon.FWType.ANC) {
				//=============== IGEQ/XO =================
				sidx = 436;
				// ANC firmware puts a filter section at 436: byte 437 holds prototype 1 in bits
				// 0-2, prototype 2 in bits 3-5, enable in bit 6 and phase inversion in bit 7.
				tmp_data.iir.bUse = true;
				tmp_data.iir.bBypass = !((ret_data[sidx + 1] >> 6 & 0x01) == 1);
				tmp_data.iir.param.phase_inv = ((ret_data[sidx + 1] >> 7 & 0x01) == 1);
				byte prot1 = (byte)(ret_data[sidx + 1] & 0x07),
					prot2 = (byte)(ret_data[sidx + 1] >> 3 & 0x07);
				// A zero prototype field means that side has no filter: both zero is all-pass,
				// only prot1 zero is high-pass, only prot2 zero is low-pass, and both set is
				// band-pass with the fields stored crosswise. Example: prot1 = 2, prot2 = 0 gives
				// LP with both prototypes set to 2.
				if ((prot1 == 0) && (prot2 == 0)) {
					tmp_data.iir.param.shape = XF_CoreCommon.WCommon.FilterShape.AP;
					tmp_data.iir.param.prot1 = XF_CoreCommon.WCommon.XoverProt.Butterworth;
					tmp_data.iir.param.prot2 = XF_CoreCommon.WCommon.XoverProt.Butterworth;
				} else if (prot1 == 0) {
					tmp_data.iir.param.shape = XF_CoreCommon.WCommon.FilterShape.HP;
					tmp_data.iir.param.prot2 = (XF_CoreCommon.XoverProt)prot2;
					tmp_data.iir.param.prot1 = (XF_CoreCommon.XoverProt)prot2;
				} else if (prot2 == 0) {
					tmp_data.iir.param.shape = XF_CoreCommon.WCommon.FilterShape.LP;
					tmp_data.iir.param.prot2 = (XF_CoreCommon.XoverProt)prot1;
					tmp_data.iir.param.prot1 = (XF_CoreCommon.XoverProt)prot1;
				} else {
					tmp_data.iir.param.shape = XF_CoreCommon.WCommon.FilterShape.BP;
					tmp_data.iir.param.prot2 = (XF_CoreCommon.XoverProt)prot1;
					tmp_data.iir.param.prot1 = (XF_CoreCommon.XoverProt)prot2;
				}
				// Byte 436 holds two slope nibbles, each mapped to (n+1)*6 for 6 to 96 in steps of
				// 6; the two frequencies follow as floats at 438 and 442.
				byte slope1 = (byte)((ret_data[sidx + 0] & 0x0F) + 1),
					slope2 = (byte)((ret_data[sidx + 0] >> 4 & 0x0F) + 1);
				tmp_data.iir.param.slope1 = (XF_CoreShared.FilterSlope)(slope1 * 6);
				tmp_data.iir.param.slope2 = (XF_CoreShared.FilterSlope)(slope2 * 6);
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 2);
				tmp_data.iir.param.freq1 = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 6);
				tmp_data.iir.param.freq2 = fRetVal;
				// Out-of-range shapes, prototypes and slopes are reset to a default and logged,
				// but none of these checks sets bDangerousfloat.
				if ((int)tmp_data.iir.param.shape > (int)XF_CoreCommon.WCommon.FilterShape.LastEnum) {
					tmp_data.iir.param.shape = XF_CoreCommon.WCommon.FilterShape.LP;
					OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				}
				if ((int)tmp_data.iir.param.prot1 > (int)XF_CoreCommon.WCommon.XoverProt.XOP_LastEnum) {
					tmp_data.iir.param.prot1 = XF_CoreCommon.WCommon.XoverProt.Butterworth;
					OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				}
				if ((int)tmp_data.iir.param.prot2 > (int)XF_CoreCommon.WCommon.XoverProt.XOP_LastEnum) {
					tmp_data.iir.param.prot2 = XF_CoreCommon.WCommon.XoverProt.Butterworth;
					OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				}
				if ((int)tmp_data.iir.param.slope1 % 6 != 0) {
					tmp_data.iir.param.slope1 = (XF_CoreShared.FilterSlope)((int)tmp_data.iir.param.slope1 / 6 * 6);
					OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				}
				if ((int)tmp_data.iir.param.slope2 % 6 != 0) {
					tmp_data.iir.param.slope2 = (XF_CoreShared.FilterSlope)((int)tmp_data.iir.param.slope2 / 6 * 6);
					OutDebugInvalidData(XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				}
				CheckDoubleData(ref tmp_data.iir.param.freq1, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.iir.param.freq2, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);

				//================== ANC ================== 
				sidx = 446;
				// ANC parameters start at 446. Byte 446 holds bypass (bit 0, stored inverted),
				// mute (bit 1), feedback (bit 2, stored inverted), neutralization (bit 3) and the
				// high bits of both lengths.
				tmp_data.anc.bUse = true;
				tmp_data.anc.bBypass = !((ret_data[sidx + 0] & 0x01) == 1);
				tmp_data.anc.param.bMute1 = ((ret_data[sidx + 0] >> 1 & 0x01) == 1);
				tmp_data.anc.param.bFeedBack = !((ret_data[sidx + 0] >> 2 & 0x01) == 1);
				tmp_data.anc.param.bFBackNeutralization = ((ret_data[sidx + 0] >> 3 & 0x01) == 1);
				// Both lengths are 10-bit values plus one: FIRlen puts bits 6-7 of byte 446 over
				// byte 451, and IRlen puts bits 4-5 over byte 452. Example: high bits 3 and low
				// byte 255 give 1 + 255 + 768 = 1024.
				tmp_data.anc.param.FIRlen = 1 + (ret_data[sidx + 5] + ((ret_data[sidx + 0] >> 6 & 0x03) << 8));
				tmp_data.anc.param.IRlen = 1 + (ret_data[sidx + 6] + ((ret_data[sidx + 0] >> 4 & 0x03) << 8));
				// numANC is bits 1-3 of byte 448 (0 to 7), and the low and high nibbles of byte
				// 447 are divided by it; a nibble of 6 with numANC 2 gives 3. When numANC is 0 the
				// division is skipped, and numIN and numOUT keep their previous values.
				tmp_data.anc.param.numANC = (ret_data[sidx + 2] >> 1 & 0x07);
				if (tmp_data.anc.param.numANC > 0) {
					tmp_data.anc.param.numIN = (ret_data[sidx + 1] & 0x0F) / tmp_data.anc.param.numANC;
					tmp_data.anc.param.numOUT = (ret_data[sidx + 1] >> 4 & 0x0F) / tmp_data.anc.param.numANC;
				}
				// Before SPLITANCMUTE the reply has a single mute flag, so bMute2 mirrors bMute1.
				if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.SPLITANCMUTE))
					tmp_data.anc.param.bMute2 = ((ret_data[sidx + 2] >> 7 & 0x01) == 1);
				else
					tmp_data.anc.param.bMute2 = tmp_data.anc.param.bMute1;
				// Bit 4 of byte 448 is read as bDisableCrossIR from ANC_XIR on; before
				// SPLITANCMUTE the same bit is read as bMixerOnMute_deprecated below.
				if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.ANC_XIR))
					tmp_data.anc.param.bDisableCrossIR = ((ret_data[sidx + 2] >> 4 & 0x01) == 1);
				else
					tmp_data.anc.param.bDisableCrossIR = false;
				tmp_data.anc.param.bEnableFN = ((ret_data[sidx + 2] >> 0 & 0x01) == 1);
				tmp_data.anc.param.bLockUpdate = ((ret_data[sidx + 2] >> 5 & 0x01) == 1);
				tmp_data.anc.param.bEvalWMode = ((ret_data[sidx + 2] >> 6 & 0x01) == 1);
				// Older firmware also packs four 4-bit mixer channel types into bytes 449 and 450,
				// low nibble first.
				if (rev < XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.SPLITANCMUTE)) {
					tmp_data.anc.param.bMixerOnMute_deprecated = ((ret_data[sidx + 2] >> 4 & 0x01) == 1);
					tmp_data.anc.param.mixer_map_deprecated[0] = (XF_CoreShared.ANCMixerChannelType)(ret_data[sidx + 3] >> 0 & 0x0F);
					tmp_data.anc.param.mixer_map_deprecated[1] = (XF_CoreShared.ANCMixerChannelType)(ret_data[sidx + 3] >> 4 & 0x0F);
					tmp_data.anc.param.mixer_map_deprecated[2] = (XF_CoreShared.ANCMixerChannelType)(ret_data[sidx + 4] >> 0 & 0x0F);
					tmp_data.anc.param.mixer_map_deprecated[3] = (XF_CoreShared.ANCMixerChannelType)(ret_data[sidx + 4] >> 4 & 0x0F);
				}
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 7);
				tmp_data.anc.param.mu_anc = fRetVal;
				fRetVal = BitConverter.ToSingle(ret_data, sidx + 11);
				// The 1e-15 offset turns a zero threshold into -300 dB rather than negative
				// infinity; the check results that follow are discarded, like the other ANC
				// checks.
				tmp_data.anc.param.input_th = 20 * Math.Log10(fRetVal + 1e-15);
				CheckDoubleData(ref tmp_data.anc.param.mu_anc, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.anc.param.input_th, 0d, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckSignedIntData(ref tmp_data.anc.param.numANC, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckSignedIntData(ref tmp_data.anc.param.numIN, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckSignedIntData(ref tmp_data.anc.param.numOUT, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckSignedIntData(ref tmp_data.anc.param.FIRlen, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
				CheckSignedIntData(ref tmp_data.anc.param.IRlen, XF_CoreCommon.WCommon.DevOpcode.INMOD_GET_DATA);
			}

			// From MATRIX_MOD on, a zone record sits at 519, or 587 for NMA and 544 for ANC: a
			// 4-byte signed zone id, then a type byte whose low 6 bits are kept.
			if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.MATRIX_MOD)) {
				int tmpsid = 519;
				if (fw_type == XF_CoreCommon.WCommon.FWType.NMA)
					tmpsid = 587;
				else if (fw_type == XF_CoreCommon.WCommon.FWType.ANC)
					tmpsid = 544;
				// The zone id is read as a host-order Int32, and -1 is mapped to uint.MaxValue.
				int zzone_id = BitConverter.ToInt32(ret_data, tmpsid);
				if (zzone_id == -1)
					tmp_data.module_param.param.zone_id = uint.MaxValue;
				else
					tmp_data.module_param.param.zone_id = (uint)zzone_id;
				tmp_data.module_param.param.zone_type = (XF_CoreShared.ZoneSideType)(ret_data[tmpsid + 4] & 0x3F);
			}
			if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.LINKBLOCK)) {
				// The link and hidden offsets shift with firmware type, like the other
				// trailers.
				int tmpsid2 = 524;
				if (fw_type == XF_CoreCommon.WCommon.FWType.NMA)
					tmpsid2 = 592;
				else if (fw_type == XF_CoreCommon.WCommon.FWType.ANC)
					tmpsid2 = 549;
				// The link area starts 5 bytes after the zone record and holds 16 nibbles in 8
				// bytes: even entries take the low nibble of byte cnt/2 and odd entries the high
				// nibble, so entry 3 is the high nibble of the second byte. Entries are appended,
				// so link_list grows if tmp_data already holds entries.
				for (int cnt = 0; cnt < 16; ++cnt) {
					int idx0 = cnt / 2, idx1 = cnt % 2;
					int chk = ret_data[tmpsid2 + idx0] >> (idx1 * 4) & 0x0F;
					tmp_data.link_list.Add(chk);
				}
				if (rev >= XF_CoreCommon.WCommon.CommonDef.GetFWRevChange(XF_CoreCommon.WCommon.RevChange.HIDDENBLOCKS)) {
					// The hidden flags follow the 8 link bytes as 16 bits over 2 bytes, low bit
					// first, and are likewise appended to hidden_list.
					tmpsid2 += 8;
					for (int cnt = 0; cnt < 16; ++cnt) {
						int idx0 = cnt / 8, idx1 = cnt % 8;
						bool chk = ((ret_data[tmpsid2 + idx0] >> idx1 & 0x01) == 1);
						tmp_data.hidden_list.Add(chk);
					}
				}
			}
			// Only bDangerousfloat turns the result into Invaliddata; every field parsed above
			// stays written into tmp_data and xoinmap either way.
			if (bDangerousfloat == true) {
				ret = XF_CoreCommon.WCommon.ErrorLog.Invaliddata;
			}

			return ret;
        }
    }
}
