/*
 * Stores limiter settings for every live memory and module. Each live slot holds one
 * LimiterChannelParams per module, and a single alignment flag is shared by the whole block.
 * Loading runs SetLimits on the incoming set, copies it into a slot and, when asked and the
 * channel is active, pushes it to the device with the limiter opcode. The binary writer emits five
 * doubles per module followed by two ints. The reader handles older revisions by skipping a
 * leading int, using lookahead as the attack time, and defaulting modules beyond the saved channel
 * count.
 */
using System.IO;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using XF_CoreShared;

namespace RenmeRel.DataBlocks
{
	public class LimiterParams : GenericBlockParams
	{
		private class LimiterPresetParams
		{
			public LimiterChannelParams[] channel;
			public LimiterPresetParams(int numch)
			{
				channel = new LimiterChannelParams[numch];
				for (int ch = 0; ch < numch; ++ch)
				{
					channel[ch] = new LimiterChannelParams();
				}
			}
		}
		LimiterPresetParams[] live;
		/// <summary>
		/// One flag serves all lives and modules, and the constructor sets it to true after the
		/// defaults are built.
		/// </summary>
		bool bAlignment;

		public LimiterParams(RenmeRelApp obj, DeviceParams dev, XF_CoreCommon.ApplicationTab _my_tab, int _dir) : base(obj, dev, _my_tab, _dir)
		{
			// Every live slot must exist before GetParams or LoadParams index it.
			// SetDefaultParams(lv, false) allocates each slot without contacting the device.
			live = new LimiterPresetParams[NumLive];
			for (int lv = 0; lv < NumLive; ++lv)
			{
				SetDefaultParams(lv, false);
			}
			bAlignment = true;
		}
		public override object GetParams(int lv, int ch)
		{
			if (lv >= NumLive) return null;
			if (ch >= NumMod) return null;
			return live[lv].channel[ch];
		}
		public override void SetDefaultParams(int lv, bool bSendDSP)
		{
			if (lv >= NumLive) return;
			// Replaces the whole slot with fresh defaults. With bSendDSP, each module is then
			// reset again and sent one at a time.
			live[lv] = new LimiterPresetParams(NumMod);

			if (bSendDSP)
			{
				for (int ch = 0; ch < NumMod; ++ch)
				{
					SetDefaultParams(lv, ch, bSendDSP);
				}
			}
		}
		public override void SetDefaultParams(int lv, int ch, bool bSendDSP)
		{
			if (lv >= NumLive) return;
			if (ch >= NumMod) return;
			// A non-negative ch resets one module. A negative ch resets every module listed in the
			// app's channel selection, skipping entries of -1.
			if (ch >= 0)
			{
				live[lv].channel[ch] = new LimiterChannelParams();
				if (bSendDSP)
				{
					if (ch < NumMod)
					{
						renmerel.DSPSendCommand(device.ID, false, DevOpcode.OUTMOD_SET_LIMITER, lv, ch, 0, live[lv].channel[ch]);
					}
				}
			}
			else
			{
				foreach(int mod in renmerel.ChannelSelList)
				{
					if (mod != -1)
					{
						live[lv].channel[mod] = new LimiterChannelParams();
						if (bSendDSP)
						{
							if (ch < NumMod)
							{
								renmerel.DSPSendCommand(device.ID, false, DevOpcode.OUTMOD_SET_LIMITER, lv, ch, -1, live[lv].channel[mod]);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// A bool lParam becomes wParam 1 or 0, which overwrites the alignment flag. Any other
		/// lParam passes -1, which leaves the flag unchanged.
		/// </summary>
		public override void CopyParams(int dstlv, int dstch, object lParam, object p, bool bSendDSP)
		{
			if (p == null) return;
			int wParam = -1;
			if (lParam is bool)
			{
				wParam = ((bool)lParam ? 1 : 0);
			}
			LoadParams(dstlv, dstch, wParam, p, bSendDSP);
		}
		public override void LoadParams(int lv, int ch, int wParam, object p, bool bSendDSP)
		{
			if (p == null) return;
			if (lv >= NumLive) return;
			if (ch >= NumMod) return;
			((LimiterChannelParams)p).SetLimits();
			live[lv].channel[ch].Copy((LimiterChannelParams)p);
			if (wParam >= 0) bAlignment = (wParam == 1 ? true : false);
			// The command is sent only when requested and when the device reports the channel
			// active for this tab.
			if (bSendDSP && device.IsActiveIfLight(my_tab, ch))
			{
				renmerel.DSPSendCommand(device.ID, false, DevOpcode.OUTMOD_SET_LIMITER, lv, ch, 0, live[lv].channel[ch]);
			}
		}
		/// <summary>
		/// A ch of -1 writes every module of the live slot. A negative lv, or one past the end,
		/// writes nothing, including the trailing ints.
		/// </summary>
		public override void SaveLiveMemDataInFile_Binary(BinaryWriter fp, int lv, int ch)
		{
			if (lv < 0) return;
			if (lv >= NumLive) return;
			int start_ch = ch, end_ch = ch + 1;
			if (ch == -1)
			{
				start_ch = 0;
				end_ch = NumMod;
			}
			for (int mod = start_ch; mod < end_ch; ++mod)
			{
				fp.Write(live[lv].channel[mod].thPeak);
				fp.Write(live[lv].channel[mod].thRMS);
				fp.Write(live[lv].channel[mod].release_time);
				fp.Write(live[lv].channel[mod].lookahead_time);
				fp.Write(live[lv].channel[mod].attack_time);
			}
			// The alignment flag and a zero int follow the module records, and the reader consumes
			// both for revisions from SPLITLIMITERnCOMPR on.
			int val = Alignment ? 1 : 0;
			fp.Write(val);
			val = 0;
			fp.Write(val);
		}
		public override bool LoadLiveMemDataFromFile_Binary(int rev, BinaryReader fp, int lv, int ch, int NumChMax)
		{
			// From BLOCK_NUMCHMAX on, a live index past the end returns without reading anything.
			if (rev >= RevChange.BLOCK_NUMCHMAX && lv >= NumLive) return true;
			if (rev < RevChange.SPLITLIMITERnCOMPR)
			{
				fp.ReadInt32();
			}
			int start_ch = ch, end_ch = ch + 1;
			if (ch == -1)
			{
				start_ch = 0;
				end_ch = NumMod;
				// Older files stored NumChMax records. With NumMod 4 and NumChMax 8, a ch of -1
				// reads eight records and loads only the first four.
				if (rev < RevChange.BLOCK_NUMCHMAX) end_ch = NumChMax;
			}
			for (int mod = start_ch; mod < end_ch; ++mod)
			{
				LimiterChannelParams params_ch = new LimiterChannelParams();
				if (mod < NumChMax)
				{
					params_ch.thPeak = fp.ReadDouble();
					params_ch.thRMS = fp.ReadDouble();
					params_ch.release_time = fp.ReadDouble();
					params_ch.lookahead_time = fp.ReadDouble();
					if (rev >= RevChange.ATTACKTIME)
					{
						params_ch.attack_time = fp.ReadDouble();
					}
					else
					{
						// Files before ATTACKTIME have no attack field, so attack takes the
						// lookahead value.
						params_ch.attack_time = params_ch.lookahead_time;
					}
					if (lv >= 0 && mod < NumMod)
					{
						LoadParams(lv, mod, 0, params_ch, false);
					}
				}
				else if (lv >= 0)
				{
					// Modules the file never held are reset to defaults without sending.
					SetDefaultParams(lv, mod, false);
				}
			}
			if (rev >= RevChange.SPLITLIMITERnCOMPR)
			{
				int val = fp.ReadInt32();
				// Alignment is applied without sending, and the second int is read only to advance
				// the stream.
				SetLimiterAlignment(val == 1 ? true : false, false);

				val = fp.ReadInt32();
			}
			return true;
		}

		public bool Alignment
		{
			get { return bAlignment; }
		}
		/// <summary>
		/// Setting the value it already holds does nothing. A real change is sent as an audio-data
		/// command only when bSendDSP is set.
		/// </summary>
		public void SetLimiterAlignment(bool value, bool bSendDSP)
		{
			if (value != bAlignment)
			{
				bAlignment = value;
				if (bSendDSP)
				{
					renmerel.DSPSendCommand(device.ID, false, DevOpcode.DEVINFO_SET_AUDIODATA, 0, 0, 0, 0);
				}
			}
		}
	}
}
