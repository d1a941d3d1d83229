/*
 * Decodes raw acknowledgement packets from the DSP into output-module and custom FIR filter
 * settings. Each parser first checks the opcode in byte 0 and the channel (and level) fields, and
 * touches no caller data when one does not match. It then reads fixed byte offsets, bit fields and
 * 4-byte floats. Linear amplitudes become decibels through 20*log10(x + 1e-10), so a linear 0 maps
 * to -200 dB and 1.0 to 0 dB. Decoded values go into the caller's ref arguments. Selected range
 * checks raise a flag that turns the returned state into Invaliddata.
 */
using System;

using XF_CoreCommon;
using XF_CoreShared;

namespace RenmeRel.Messages
{
	public partial class MsgParser
	{
		/// <summary>
		/// Fills tmp_data, tmp_DSPxo and tmp_bypass_xover from one output-module packet; ret_data
		/// must reach at least byte 333, the last byte of the hidden-list bitmap.
		/// </summary>
		public static ErrorLog Parse_GetOutModuleDataFromDSP(uint rev, FWType fw_type, int lv, int ch, byte[] ret_data, int len, ref ParseOutMod_TmpData tmp_data, ref XOVERBandParams tmp_DSPxo, ref bool tmp_bypass_xover)
		{
			ErrorLog error_state = WCommon.ErrorLog.Success;
			int d;
			int g;
			int h;
			bool is_invalid_data = false;

			// Header checks run in order and the first mismatch wins: opcode in byte 0, Int16
			// channel in bytes 7-8, level in byte 9.
			if (ret_data[0] != WCommon.DevOpcode.OUTMOD_ACK_DATA)
				error_state = WCommon.ErrorLog.Ackunknown;
			else if (BitConverter.ToInt16(ret_data, 7) != ch)
				error_state = WCommon.ErrorLog.GetparamsChmismatch;
			else if (ret_data[9] != lv)
				error_state = WCommon.ErrorLog.GetParamsLVMismatch;
			else
			{
				// In byte 13 a set bit means the block is active, so bypass is the inverse; e.g.
				// 0b00000101 leaves crossover and gain active and bypasses delay, limiter and
				// compressor.
				tmp_bypass_xover = (((ret_data[13] >> 0) & 1) == 1 ? false : true);
				tmp_data.gain.bBypass = (((ret_data[13] >> 2) & 1) == 1 ? false : true);
				tmp_data.delay.bBypass = (((ret_data[13] >> 3) & 1) == 1 ? false : true);
				tmp_data.limiter.bBypass = (((ret_data[13] >> 4) & 1) == 1 ? false : true);
				tmp_data.compressor.bBypass = (((ret_data[13] >> 5) & 1) == 1 ? false : true);
				tmp_data.multilim.bBypass = (((ret_data[16] >> 7) & 1) == 1 ? false : true);
				tmp_data.eqdyn.bBypass = (((ret_data[175] >> 0) & 1) == 1 ? false : true);

				tmp_data.module_param.param.zone_id = BitConverter.ToUInt32(ret_data, 318);
				// Zone side type uses the low six bits of byte 322 and the crossover type uses the
				// low nibble of byte 323.
				tmp_data.module_param.param.zone_type = (ZoneSideType)(ret_data[322] & 0x3F);
				tmp_data.module_param.param.zone_xotype = (ZoneXoverType)(ret_data[323] & 0x0F);
				// For non-ANC firmware a type whose high nibble is 0x10 is shifted by 0x40, e.g.
				// 0x12 becomes 0x52.
				if (((int)tmp_data.module_param.param.zone_type & (int)0xF0) == (int)0x10 && fw_type != FWType.ANC) //DSPSYS define
				{
					tmp_data.module_param.param.zone_type = (ZoneSideType)((int)tmp_data.module_param.param.zone_type + (int)0x40);
				}
				short test1 = BitConverter.ToInt16(ret_data, 30);
				short test2 = BitConverter.ToInt16(ret_data, 32);
				bool btest2 = ((ret_data[29] >> 7) & 1) == 1 ? true : false;
				bool btest3 = ((ret_data[29] >> 6) & 1) == 1 ? true : false;

				// Byte 16 packs two 3-bit crossover prototypes: bits 0-2 for the first and bits
				// 3-5 for the second; bit 6 is phase inversion and bit 7 the multiband limiter
				// enable.
				byte xoshape1 = (byte)(ret_data[16] & 0b00000111);
				byte xoshape2 = (byte)((ret_data[16] >> 3) & 0b00000111);


				// The shape follows from which prototype fields are non-zero: neither gives
				// all-pass, only the second gives high-pass, only the first gives low-pass, and
				// both give band-pass with the second field as prot1.
				if (xoshape1 == 0 && xoshape2 == 0)
				{
					tmp_DSPxo.shape = FilterShape.AP;
					tmp_DSPxo.prot1 = XoverProt.Butterworth;
					tmp_DSPxo.prot2 = XoverProt.Butterworth;
				}
				else if (xoshape1 == 0)
				{
					tmp_DSPxo.shape = FilterShape.HP;
					tmp_DSPxo.prot1 = (XoverProt)xoshape2;
					tmp_DSPxo.prot2 = (XoverProt)xoshape2;
				}
				else if (xoshape2 == 0)
				{
					tmp_DSPxo.shape = FilterShape.LP;
					tmp_DSPxo.prot1 = (XoverProt)xoshape1;
					tmp_DSPxo.prot2 = (XoverProt)xoshape1;
				}
				else
				{
					tmp_DSPxo.shape = FilterShape.BP;
					tmp_DSPxo.prot1 = (XoverProt)xoshape2;
					tmp_DSPxo.prot2 = (XoverProt)xoshape1;
				}

				// Each slope nibble in byte 15 stores (slope/6 - 1), so nibble 3 gives 24; the low
				// nibble is slope1 and the high nibble slope2.
				byte xoslope1 = (byte)((ret_data[15] & 0b00001111) + 1);
				byte xoslope2 = (byte)(((ret_data[15] >> 4) & 0b00001111) + 1);
				tmp_DSPxo.slope1 = (FilterSlope)(xoslope1 * 6);
				tmp_DSPxo.slope2 = (FilterSlope)(xoslope2 * 6);
				tmp_DSPxo.phase_inv = (((ret_data[16] >> 6) & 1) == 1 ? true : false);
				
				float tmp_val = BitConverter.ToSingle(ret_data, 17);
				tmp_DSPxo.freq1 = tmp_val;

				tmp_val = BitConverter.ToSingle(ret_data, 21);
				tmp_DSPxo.freq2 = tmp_val;
				tmp_DSPxo.xolink = (((ret_data[25] >> 7) & 1) == 1 ? true : false);

				// Out-of-range enum values are replaced with a default, logged and flagged, so the
				// method still returns usable data alongside Invaliddata.
				if (tmp_DSPxo.shape > FilterShape.LastEnum)
				{
					tmp_DSPxo.shape = FilterShape.LP;
					OutDebugInvalidData(WCommon.DevOpcode.OUTMOD_GET_DATA);
					is_invalid_data = true;
				}
				if (tmp_DSPxo.prot1 > XoverProt.XOP_LastEnum)
				{
					tmp_DSPxo.prot1 = XoverProt.Butterworth;
					OutDebugInvalidData(WCommon.DevOpcode.OUTMOD_GET_DATA);
					is_invalid_data = true;
				}
				if (tmp_DSPxo.prot2 > XoverProt.XOP_LastEnum)
				{
					tmp_DSPxo.prot2 = XoverProt.Butterworth;
					OutDebugInvalidData(WCommon.DevOpcode.OUTMOD_GET_DATA);
					is_invalid_data = true;
				}
				if ((int)tmp_DSPxo.slope1 % 6 != 0)
				{
					tmp_DSPxo.slope1 = (FilterSlope)(6 * ((int)tmp_DSPxo.slope1 / 6));
					OutDebugInvalidData(WCommon.DevOpcode.OUTMOD_GET_DATA);
					is_invalid_data = true;
				}
				if ((int)tmp_DSPxo.slope2 % 6 != 0)
				{
					tmp_DSPxo.slope2 = (FilterSlope)(6 * ((int)tmp_DSPxo.slope2 / 6));
					OutDebugInvalidData(WCommon.DevOpcode.OUTMOD_GET_DATA);
					is_invalid_data = true;
				}
				// Only the crossover frequency checks here and the gain/delay checks below feed
				// the returned Invaliddata state. The other checks pass their values by reference
				// but their results are not collected.
				is_invalid_data |= CheckDoubleData(ref tmp_DSPxo.freq1, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				is_invalid_data |= CheckDoubleData(ref tmp_DSPxo.freq2, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);

				// Phase block and its inversion bit (byte 25 bit 6) exist only for BTAudio
				// firmware; other types leave tmp_data.phase untouched.
				if (fw_type == FWType.BTAudio)
				{
					tmp_data.phase.bUse = true;
					tmp_data.phase.param.bInv = (((ret_data[25] >> 6) & 1) == 1 ? true : false);
				}

				// NMA and ANC firmware carry no compressor or dynamic EQ, so those blocks keep
				// whatever the caller passed in.
				if (fw_type != FWType.NMA && fw_type != FWType.ANC)
				{
					tmp_data.compressor.bUse = true;

					// Byte 34 bit 0 enables the compressor and bit 1 the expander; thresholds
					// arrive linear and are stored in dB.
					tmp_data.compressor.param.bCompressor = ((ret_data[34] & 1) == 1 ? true : false);
					tmp_data.compressor.param.bExpander = (((ret_data[34] >> 1) & 1) == 1 ? true : false);

					tmp_val = BitConverter.ToSingle(ret_data, 35);
					tmp_data.compressor.param.compThreshold = 20.0f * Math.Log10(tmp_val + 0.0000000001);

					tmp_val = BitConverter.ToSingle(ret_data, 39);
					tmp_data.compressor.param.expThreshold = 20.0f * Math.Log10(tmp_val + 0.0000000001);

					tmp_val = BitConverter.ToSingle(ret_data, 43);
					tmp_data.compressor.param.compRatio = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 47);
					tmp_data.compressor.param.expRatio = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 51);
					tmp_data.compressor.param.release_time = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 55);
					tmp_data.compressor.param.attack_time = tmp_val;

					CheckDoubleData(ref tmp_data.compressor.param.compThreshold, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.compressor.param.expThreshold, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.compressor.param.compRatio, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.compressor.param.expRatio, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.compressor.param.release_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.compressor.param.attack_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				}

				if (fw_type != FWType.NMA && fw_type != FWType.ANC)
				{
					tmp_data.eqdyn.bUse = true;

					test1 = BitConverter.ToInt16(ret_data, 173);
					tmp_data.eqdyn.param.sidech.ch = test1;

					// Byte 175 packs the dynamic EQ flags: bit 0 enable, bit 1 detect mode, bit 2
					// trigger, bits 3-4 sidechain shape, and bits 5-7 sidechain type.
					tmp_data.eqdyn.param.detect = (EQDynDetect)((ret_data[175] >> 1) & 0x1);
					tmp_data.eqdyn.param.trigger = (EQDynTrigger)((ret_data[175] >> 2) & 0x1);
					int tmp_shape = (ret_data[175] >> 3) & 0b00000011;
					// This sidechain mapping differs from the crossover one: 3 is band-pass, 2
					// low-pass, 1 high-pass and 0 all-pass.
					if (tmp_shape == 3)
						tmp_data.eqdyn.param.sidech.shape = FilterShape.BP;
					else if (tmp_shape == 2)
						tmp_data.eqdyn.param.sidech.shape = FilterShape.LP;
					else if (tmp_shape == 1)
						tmp_data.eqdyn.param.sidech.shape = FilterShape.HP;
					else
						tmp_data.eqdyn.param.sidech.shape = FilterShape.AP;

					tmp_data.eqdyn.param.sidech.type = (EQDynSideChType)((ret_data[175] >> 5) & 0b00000111);

					// Byte 177 uses the reverse nibble order from the crossover: the high nibble
					// is slope1 and the low nibble slope2, each decoded as (n+1)*6.
					tmp_data.eqdyn.param.sidech.slope1 = (FilterSlope)((((ret_data[177] >> 4) & 0b00001111) + 1) * 6);
					tmp_data.eqdyn.param.sidech.slope2 = (FilterSlope)((((ret_data[177] >> 0) & 0b00001111) + 1) * 6);

					tmp_val = BitConverter.ToSingle(ret_data, 178);
					tmp_data.eqdyn.param.sidech.freq1 = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 182);
					tmp_data.eqdyn.param.sidech.freq2 = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 186);
					tmp_data.eqdyn.param.threshold = 20.0f * Math.Log10(tmp_val + 0.0000000001);

					tmp_val = BitConverter.ToSingle(ret_data, 190);
					tmp_data.eqdyn.param.dynamics = 20.0f * Math.Log10(tmp_val + 0.0000000001);

					tmp_val = BitConverter.ToSingle(ret_data, 194);
					tmp_data.eqdyn.param.lookahead_time = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 198);
					tmp_data.eqdyn.param.attack_time = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 202);
					tmp_data.eqdyn.param.release_time = tmp_val;

					// Per-band data sits in four parallel float arrays starting at 206, 234, 262
					// and 290, each spanning 28 bytes. Band enables are the bits of byte 176, so
					// band i takes bit i.
					for (int tmp_index = 0; tmp_index < WCommon.CommonDef.NUMBAND_EQDYN; tmp_index++)
					{
						tmp_data.eqdyn.param.peq[tmp_index].enable = (((ret_data[176] >> tmp_index) & 1) == 1 ? true : false);

						tmp_val = BitConverter.ToSingle(ret_data, 206 + (tmp_index * 4));
						tmp_data.eqdyn.param.peq[tmp_index].gain = (float)(20.0 * Math.Log10(tmp_val + 0.0000000001));

						tmp_val = BitConverter.ToSingle(ret_data, 234 + (tmp_index * 4));
						tmp_data.eqdyn.param.peq[tmp_index].Q = tmp_val;

						tmp_val = BitConverter.ToSingle(ret_data, 262 + (tmp_index * 4));
						tmp_data.eqdyn.param.peq[tmp_index].freq = tmp_val;

						tmp_val = BitConverter.ToSingle(ret_data, 290 + (tmp_index * 4));
						tmp_data.eqdyn.param.peq[tmp_index].gain_target = (float)(20.0 * Math.Log10(tmp_val + 0.0000000001));
					}

					CheckDoubleData(ref tmp_data.eqdyn.param.sidech.freq1, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.eqdyn.param.sidech.freq2, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.eqdyn.param.threshold, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.eqdyn.param.dynamics, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.eqdyn.param.lookahead_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.eqdyn.param.attack_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.eqdyn.param.release_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);

					for (int tmp_index = 0; tmp_index < WCommon.CommonDef.NUMBAND_EQDYN; tmp_index++)
					{
						CheckFloatData(ref tmp_data.eqdyn.param.peq[tmp_index].gain, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
						CheckFloatData(ref tmp_data.eqdyn.param.peq[tmp_index].Q, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
						CheckFloatData(ref tmp_data.eqdyn.param.peq[tmp_index].freq, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
						CheckFloatData(ref tmp_data.eqdyn.param.peq[tmp_index].gain, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					}
				}

				// The limiter and gain/delay blocks are decoded for every firmware type.
				tmp_data.limiter.bUse = true;

				tmp_val = BitConverter.ToSingle(ret_data, 59);
				tmp_data.limiter.param.thPeak = 20.0f * Math.Log10(tmp_val + 0.0000000001);

				// The RMS threshold and the attack time come from 165 and 169, outside the
				// contiguous limiter block at 59-70.
				tmp_val = BitConverter.ToSingle(ret_data, 165);
				tmp_data.limiter.param.thRMS = 20.0f * Math.Log10(tmp_val + 0.0000000001);

				tmp_val = BitConverter.ToSingle(ret_data, 63);
				tmp_data.limiter.param.release_time = tmp_val;

				tmp_val = BitConverter.ToSingle(ret_data, 67);
				tmp_data.limiter.param.lookahead_time = tmp_val;

				// Attack time is checked as a float before it is stored, then checked again as a
				// double with the other limiter fields below.
				tmp_val = BitConverter.ToSingle(ret_data, 169);
				CheckFloatData(ref tmp_val, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				tmp_data.limiter.param.attack_time = tmp_val;

				// The multiband limiter keeps one enable bit per band in byte 79 and two shape
				// bits per band in byte 80. Its five float arrays start at 85 with a 16-byte
				// stride, one float per band.
				for (int index = 0; index < WCommon.CommonDef.NUMBAND_LIMITER; index++)
				{
					d = index * 4;
					tmp_data.multilim.param.band[index].bEnable = (((ret_data[79] >> index) & 1) == 1 ? true : false);
					// Band i takes bits 2i and 2i+1 of byte 80: 0 is low-pass, 1 high-pass, 2
					// band-pass and 3 all-pass.
					switch ((byte)((ret_data[80] >> (2*index)) & 0b00000011))
					{
						case 0: tmp_data.multilim.param.band[index].shape = FilterShape.LP; break;
						case 1: tmp_data.multilim.param.band[index].shape = FilterShape.HP; break;
						case 2: tmp_data.multilim.param.band[index].shape = FilterShape.BP; break;
						case 3: tmp_data.multilim.param.band[index].shape = FilterShape.AP; break;
						default: tmp_data.multilim.param.band[index].shape = FilterShape.LP; OutDebugInvalidData(WCommon.DevOpcode.OUTMOD_GET_DATA); break;
					}

					tmp_val = BitConverter.ToSingle(ret_data, 85 + d);
					tmp_data.multilim.param.band[index].threshold = 20.0f * Math.Log10(tmp_val + 0.0000000001);

					tmp_val = BitConverter.ToSingle(ret_data, 101 + d);
					tmp_data.multilim.param.band[index].release_time = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 117 + d);
					tmp_data.multilim.param.band[index].attack_time = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 133 + d);
					tmp_data.multilim.param.band[index].freq = tmp_val;

					tmp_val = BitConverter.ToSingle(ret_data, 149 + d);
					tmp_data.multilim.param.band[index].Q = tmp_val;
				}

				tmp_val = BitConverter.ToSingle(ret_data, 81);
				tmp_data.multilim.param.lookahead_time = tmp_val;



				CheckDoubleData(ref tmp_data.limiter.param.thPeak, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.limiter.param.thRMS, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.limiter.param.release_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.limiter.param.lookahead_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.limiter.param.attack_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				CheckDoubleData(ref tmp_data.limiter.param.lookahead_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				for (int index = 0; index < WCommon.CommonDef.NUMBAND_LIMITER; index++)
				{
					CheckDoubleData(ref tmp_data.multilim.param.band[index].threshold, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.multilim.param.band[index].release_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.multilim.param.band[index].attack_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.multilim.param.band[index].freq, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
					CheckDoubleData(ref tmp_data.multilim.param.band[index].Q, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				}

				tmp_data.gain.bUse = true;
				tmp_data.delay.bUse = true;

				// The sign of the linear gain carries phase inversion: -0.5 gives about -6.02 dB
				// with bPhaseInv true, and 0.5 gives the same dB with it false.
				tmp_val = BitConverter.ToSingle(ret_data, 71);
				tmp_data.gain.param.gain = 20.0 * Math.Log10(Math.Abs(tmp_val) + 0.0000000001);
				tmp_data.gain.param.bPhaseInv = (tmp_val >= 0.0f ? false : true);

				tmp_val = BitConverter.ToSingle(ret_data, 75);
				tmp_data.delay.param.delay_time = tmp_val;

				is_invalid_data |= CheckDoubleData(ref tmp_data.gain.param.gain, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);
				is_invalid_data |= CheckDoubleData(ref tmp_data.delay.param.delay_time, 0.0f, WCommon.DevOpcode.OUTMOD_GET_DATA);

				// The 8 bytes at 324 hold 16 four-bit link entries, low nibble first; byte 0x21
				// yields 1 then 2. Entries are appended, so the caller's list must start empty to
				// hold only this packet.
				g = 324;
				for(h=0; h < 16; h++)
				{

					d = h / 2;
					int tmp1 = h % 2;
					int tmp = (ret_data[g + d] >> (tmp1 * 4)) & 0xF;
					tmp_data.link_list.Add(tmp);
				}
				g += 8;
				// Two bytes at 332 hold 16 hidden flags, least significant bit first, also
				// appended to the caller's list.
				for (h = 0; h < 16; h++)
				{
					int tmp1 = h/8;
					int tmp2 = h % 8;
					bool tmp = ((ret_data[g + tmp1] >> tmp2) & 0x01) == 1 ? true : false;
					tmp_data.hidden_list.Add(tmp);
				}
			}

			// Invaliddata can only be set after all header checks passed, so it never hides a
			// header mismatch.
			if (is_invalid_data)
				error_state = WCommon.ErrorLog.Invaliddata;

			return error_state;
		}

		/// <summary>
		/// Decodes a custom FIR tap packet and stores the taps in the percept, input or output
		/// parameters according to firmware revision and flags.
		/// </summary>
		public static ErrorLog Parse_GetFIRFilterCustom_deprecated(uint rev, int ch, int SR, byte[] ret_data, int len, ref FIRChannelParams param_in, ref FIRChannelParams param_out, ref FIRChannelParams param_percept, string default_path)
		{
			ErrorLog error_state = WCommon.ErrorLog.Success;
			float[] tmp_taps_loaded;
			int tmp_len;

			int tmp_ch;
			bool b_bypass;
			FIRFilterDec tmp_decf;
			int tmp_taps_num;
			float tmp_val;
			bool is_invalid_data = false;
			int proc;
			bool b_percept;

			proc = 1; // 0: INPUT, 1: OUTPUT
			if (ret_data[0] != WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM)
				error_state = WCommon.ErrorLog.Ackunknown;
			else
			{
				tmp_ch = 0;
				// Older firmware sends the channel as a one-hot mask, turned into an index by
				// rounding log2; a mask of 8 gives channel 3.
				if (rev < WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HWPRESET))
					tmp_ch = (int)(0.5 + Math.Log(ret_data[1]) / Math.Log(2.0));
				else
					tmp_ch = (int)ret_data[1];
				if (tmp_ch != ch)
					error_state = WCommon.ErrorLog.GetparamsChmismatch;
				else
				{
					// Only newer firmware can redirect the filter to the input path, via bit 7 of
					// byte 3.
					if (rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.HWPRESET) && (((ret_data[3] >> 7) & 1) == 1))
						proc = 0; // input

					// Bits 3-4 of byte 2 give the state: 0 means no taps and ends parsing with no
					// caller data written, and only value 2 sets b_bypass true.
					byte val = (byte)((ret_data[2] >> 3) & 0b00000011);
					if (val == 0)
						error_state = WCommon.ErrorLog.FircustomNotaps;
					else
					{
						b_bypass = (val - 1 == 1 ? true : false); // fir process on, use true

						tmp_decf = FIRFilterDec.FIRDEC_NONE;
						// The low three bits of byte 2 select the decimation; values 5-7 fall back
						// to no decimation and flag the data, but parsing continues.
						val = (byte)(ret_data[2] & 0b00000111);
						if (val == 0)
							tmp_decf = FIRFilterDec.DECF_8KHz;
						else if (val == 1)
							tmp_decf = FIRFilterDec.DECF_16KHz;
						else if (val == 2)
							tmp_decf = FIRFilterDec.DECF_32KHz;
						else if (val == 3)
							tmp_decf = FIRFilterDec.DECF_64KHz;
						else if (val == 4)
							tmp_decf = FIRFilterDec.DECF_128KHz;
						else
						{
							tmp_decf = FIRFilterDec.FIRDEC_NONE;
							is_invalid_data = true;
							OutDebugInvalidData(WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM);
						}
						b_percept = false;
						// The percept flag counts only when the top three bits of byte 2 equal
						// exactly 1.
						if ((rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.SWFLAGinFIRCUSTOM)) && (byte)(ret_data[2] >> 5) == 1)
							b_percept = true;
							
						// The tap count is 2 plus a 12-bit field, with the low nibble of byte 3
						// high and byte 4 low, so it ranges from 2 to 4097.
						tmp_taps_num = 2 + ret_data[4] + ((ret_data[3] & 0b00001111) << 8);
						// Taps are spread out by the decimation value: with 3 taps and a value of
						// 4 the array has 9 slots. The taps sit at 0, 4 and 8, each divided by 4,
						// and the slots between stay zero.
						tmp_len = (tmp_taps_num - 1) * (int)tmp_decf + 1;
						tmp_taps_loaded = new float[tmp_len];

						for (int tmp_index = 0; tmp_index < tmp_taps_num; tmp_index++)
						{
							// Stored taps start at byte 5, one 4-byte float each.
							tmp_val = BitConverter.ToSingle(ret_data, 5 + tmp_index * sizeof(float));
							tmp_taps_loaded[tmp_index * (int)tmp_decf] = tmp_val / (int)tmp_decf;
							is_invalid_data |= CheckFloatData(ref tmp_taps_loaded[tmp_index * (int)tmp_decf], 0.0f, WCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM);
						}
						// Without a percept parameter object the percept flag is dropped, so every
						// later use of param_percept under b_percept has a non-null target.
						if (b_percept && param_percept == null)
							b_percept = false;
						// Newer firmware keeps percept taps in their own block; otherwise they go
						// into the input or output filter under the name "Percept Filter".
						if (b_percept && rev >= WCommon.CommonDef.GetFWRevChange(WCommon.RevChange.PERCEPTBLOCK))
						{
							param_percept.bUseCustom = true;

							param_percept.custom.taps_loaded = new float[tmp_len];
							param_percept.custom.len = tmp_len;
							Array.Copy(tmp_taps_loaded, param_percept.custom.taps_loaded, tmp_len);
						}
						else
						{
							// The null marks the percept block as not holding these taps when they
							// are routed to the input or output filter.
							if (param_percept != null)
								param_percept.bUseCustom = null;
							if (param_in != null && proc == 0)
							{
								param_in.bUseCustom = b_bypass;

								param_in.custom.decf = tmp_decf;
								param_in.custom.original_decf = FIRFilterDec.FIRDEC_NONE;
								param_in.custom.file_name = b_percept ? "Percept Filter" : default_path;

								if (b_percept)
								{
									param_in.custom.filter_name = "Percept Filter";
									param_in.custom.filter_name = param_in.custom.filter_name.Truncate(WCommon.CommonDef.DSPNAME_MAXLEN);
								}

								// The taps and length must be set before DesignFIRFilter runs, as
								// it receives the whole parameter object together with the sample
								// rate.
								param_in.custom.taps_loaded = new float[tmp_len];
								param_in.custom.len = tmp_len;
								Array.Copy(tmp_taps_loaded, param_in.custom.taps_loaded, tmp_len);

								Utility.DesignFIRFilter(param_in, SR);
							}
							if (param_out != null && proc == 1)
							{
								param_out.bUseCustom = b_bypass;

								param_out.custom.decf = tmp_decf;
								param_out.custom.original_decf = FIRFilterDec.FIRDEC_NONE;
								param_out.custom.file_name = b_percept ? "Percept Filter" : default_path;

								if (b_percept)
								{
									param_percept.bUseCustom = false;
									param_out.custom.filter_name = "Percept Filter";
									param_out.custom.filter_name = param_out.custom.filter_name.Truncate(WCommon.CommonDef.DSPNAME_MAXLEN);
								}

								param_out.custom.taps_loaded = new float[tmp_len];
								param_out.custom.len = tmp_len;
								Array.Copy(tmp_taps_loaded, param_out.custom.taps_loaded, tmp_len);

								Utility.DesignFIRFilter(param_out, SR);
							}
						}
					}
				}
			}

			// Decimation and tap-value problems still leave the decoded taps in place but change
			// the returned state to Invaliddata.
			if (is_invalid_data)
				error_state = WCommon.ErrorLog.Invaliddata;

			return error_state;
		}
	}
}
