/*
 * Holds mixer routing for every live memory and module. Each module has a MixerChannelParams whose
 * map marks which input pins feed it, along with per-pin mixer_val and mixer_sub values and a
 * group list. On BTAudio firmware, the maps are reset so that module i takes only input i,
 * following that input's enable state. Loading copies a set into a slot and, when sending, pushes
 * the whole channel plus one single-input command per pin unless the map is being skipped. The
 * binary format stores the pin count once, then for each module the input flags, group list,
 * mixer_val and mixer_sub. The reader skips pins it cannot hold and returns false if a group entry
 * exceeds 255.
 */
using System;
using System.IO;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using XF_CoreShared;

namespace RenmeRel.DataBlocks
{
	public class MixerParams : GenericBlockParams
	{
		/// <summary>
		/// These are the command codes passed to DSPSendCommand, one for a whole channel and one
		/// for a single input pin.
		/// </summary>
		private const int OPCODE_SET_MIXER = 65293;
		private const int OPCODE_SET_SINGLE_INPUT = 65295;

		private class MixerPresetParams
		{
			public MixerChannelParams[] channel;
			public MixerPresetParams(int numch, int numpin)
			{
				channel = new MixerChannelParams[numch];
				for (int ch = 0; ch < numch; ++ch)
				{
					channel[ch] = new MixerChannelParams(numpin);
				}
			}
		}
		MixerPresetParams[] live;

		public MixerParams(RenmeRelApp obj, DeviceParams dev, XF_CoreCommon.ApplicationTab _my_tab, int _dir) : base(obj, dev, _my_tab, _dir)
		{
			live = new MixerPresetParams[NumLive];
			for (int i = 0; i < NumLive; ++i)
			{
				// Each module's map is sized to the device's input-pin count.
				live[i] = new MixerPresetParams(NumMod, dev.NumPinIn);
				CustomizeMixerMaps(i);
			}
		}
		private void CustomizeMixerMaps(int lv)
		{
			if (device.FWType == XF_CoreCommon.WCommon.FWType.BTAudio)
			{
				// Only the first min(NumModIn, NumPinIn) modules are remapped. With 4 modules and
				// 2 pins, only modules 0 and 1 change.
				int num = Math.Min(device.NumModIn, device.NumPinIn);
				for (int i = 0; i < num; ++i)
				{
					Array.Clear(live[lv].channel[i].map.input, 0, live[lv].channel[i].map.input.Length);
					live[lv].channel[i].map.input[i] = device.pin_input[lv][i].enable;
				}
			}
		}
		/// <summary>
		/// Restores the defaults without sending, then reapplies the BTAudio routing.
		/// </summary>
		public void ResetAllMixerMaps(int lv)
		{
			SetDefaultParams(lv, false);
			CustomizeMixerMaps(lv);
		}
		/// <summary>
		/// inmod_ch gets the lowest module whose map takes input in_ch, or -1 when no module does.
		/// If input 3 feeds modules 2 and 5, the result is 2.
		/// </summary>
		public void GetMixerChBand(int lv, int in_ch, ref int inmod_ch)
		{
			inmod_ch = -1;
			for (int mod = 0; mod < NumMod; ++mod)
			{
				if (live[lv].channel[mod].map.input[in_ch])
				{
					inmod_ch = mod;
					return;
				}
			}
		}
		/// <summary>
		/// Because of this override, GetBypass reads false for mixer blocks, including in XML
		/// headers.
		/// </summary>
		public override void SetBypass(int lv, int ch, bool _bypass)
		{
			// BYPASS FORZATO SEMPRE FALSE
			base.SetBypass(lv, ch, false);
		}
		public override object GetParams(int lv, int ch)
		{
			if (lv >= NumLive) return null;
			if (ch >= NumMod) return null;
			return live[lv].channel[ch];
		}
		/// <summary>
		/// Unlike GetParams, this also returns null for a negative module index.
		/// </summary>
		public MixerMap GetMap(int lv, int ch)
		{
			if (lv >= NumLive) return null;
			if (ch >= NumMod) return null;
			if (ch < 0) return null;
			return live[lv].channel[ch].map;
		}
		public int[] GetGroupList(int lv, int ch)
		{
			if (lv >= NumLive) return null;
			if (ch >= NumMod) return null;
			if (ch < 0) return null;
			return live[lv].channel[ch].group_list;
		}
		public override void SetDefaultParams(int lv, bool bSendDSP)
		{
			if (lv >= NumLive) return;
			for (int ch = 0; ch < NumMod; ++ch)
			{
				SetDefaultParams(lv, ch, bSendDSP);
			}
		}
		/// <summary>
		/// A ch of -1 resets all modules in the app's channel selection, skipping entries of -1.
		/// </summary>
		public override void SetDefaultParams(int lv, int ch, bool bSendDSP)
		{
			if (lv >= NumLive) return;
			if (ch >= NumMod) return;
			if (ch >= 0)
			{
				live[lv].channel[ch].SetDefaultMixerVal();
				if (bSendDSP)
				{
					if (ch < NumMod)
					{
						renmerel.DSPSendCommand(device.ID, false, OPCODE_SET_MIXER, lv, ch, 0, live[lv].channel[ch]);
					}
				}
			}
			else
			{
				foreach(int mod in renmerel.ChannelSelList)
				{
					if (mod != -1)
					{
						live[lv].channel[mod].SetDefaultMixerVal();
						if (bSendDSP)
						{
							if (ch < NumMod)
							{
								renmerel.DSPSendCommand(device.ID, false, OPCODE_SET_MIXER, lv, mod, 0, live[lv].channel[mod]);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// lParam is ignored, and wParam 0 means the map is copied too.
		/// </summary>
		public override void CopyParams(int dstlv, int dstch, object lParam, object p, bool bSendDSP)
		{
			if (p == null) return;
			LoadParams(dstlv, dstch, 0, p, bSendDSP);
		}
		public override void LoadParams(int lv, int ch, int wParam, object p, bool bSendDSP)
		{
			if (p == null) return;
			if (lv >= NumLive) return;
			if (ch >= NumMod) return;

			((MixerChannelParams)p).SetLimits();
			// A wParam of 1 copies the channel without its map.
			bool bIgnoreMap = (wParam == 1 ? true : false);
			live[lv].channel[ch].Copy((MixerChannelParams)p, bIgnoreMap);
			// When the app reports the mixer input invalid, the BTAudio routing is reimposed over
			// the whole live slot, replacing the map just copied.
			if (renmerel.MixerObjInputIsValid == false)
			{
				CustomizeMixerMaps(lv);
			}
			if (bSendDSP && device.IsActiveIfLight(my_tab, ch))
			{
				renmerel.DSPSendCommand(device.ID, false, OPCODE_SET_MIXER, lv, ch, 0, live[lv].channel[ch]);
				// The per-pin commands follow the full-channel command, one for each device input
				// pin, and are skipped when the map was not copied.
				if (bIgnoreMap == false)
				{
					for (int i = 0; i < device.NumPinIn; ++i)
					{
						renmerel.DSPSendCommand(device.ID, false, OPCODE_SET_SINGLE_INPUT, lv, ch, i, live[lv].channel[ch].map.input[i]);
					}
				}
			}
		}

		// LiveMem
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
			// The pin count is taken from the first written module and stored once, and the reader
			// reads it back as iSavedNumPin.
			int iNumPin = live[lv].channel[start_ch].map.input.Length;
			fp.Write(iNumPin);
			for (int mod = start_ch; mod < end_ch; ++mod)
			{
				for (int pin = 0; pin < iNumPin; ++pin)
				{
					int val = live[lv].channel[mod].map.input[pin] ? 1 : 0;
					fp.Write(val);
				}
				// Exactly NUMDEVGROUP_MAX group entries are written per module.
				for (int i = 0; i < CommonDef.NUMDEVGROUP_MAX; ++i)
				{
					fp.Write(live[lv].channel[mod].group_list[i]);
				}
				for (int pin = 0; pin < iNumPin; ++pin)
				{
					fp.Write(live[lv].channel[mod].map.mixer_val[pin]);
				}
				for (int pin = 0; pin < iNumPin; ++pin)
				{
					// The subtract flags are written as single-byte booleans, matching ReadBoolean
					// on load.
					fp.Write(live[lv].channel[mod].map.mixer_sub[pin]);
				}
			}
		}
		public override bool LoadLiveMemDataFromFile_Binary(int rev, BinaryReader fp, int lv, int ch, int NumChMax)
		{
			if (rev >= RevChange.BLOCK_NUMCHMAX && lv >= NumLive) return true;
			int start_ch = ch, end_ch = ch + 1;
			if (ch == -1)
			{
				start_ch = 0;
				end_ch = NumMod;
				if (rev < RevChange.BLOCK_NUMCHMAX) end_ch = NumChMax;
			}
			// Files before NUMCHSW_MAX_OPT stored no pin count, so NumChMax is used as the number
			// of pins per module.
			int iSavedNumPin = NumChMax;
			if (rev >= RevChange.NUMCHSW_MAX_OPT)
			{
				iSavedNumPin = fp.ReadInt32();
			}
			for (int mod = start_ch; mod < end_ch; ++mod)
			{
				MixerChannelParams params_ch = new MixerChannelParams(device.NumPinIn);
				if (mod < NumChMax)
				{
					// Saved pins beyond what the device holds are read and discarded. With 16
					// saved pins and 8 device pins, 8 of each kind are loaded and 8 are skipped.
					int iNumPin = Math.Min(iSavedNumPin, params_ch.map.input.Length);
					for (int pin = 0; pin < iNumPin; ++pin)
					{
						int val = fp.ReadInt32();
						params_ch.map.input[pin] = (val == 1 ? true : false);
					}
					for (int pin = iNumPin; pin < iSavedNumPin; ++pin)
					{
						fp.ReadInt32();
					}
					for (int i = 0; i < CommonDef.NUMDEVGROUP_MAX; ++i)
					{
						params_ch.group_list[i] = fp.ReadInt32();
					}
					for (int pin = 0; pin < iNumPin; ++pin)
					{
						params_ch.map.mixer_val[pin] = fp.ReadDouble();
					}
					for (int pin = iNumPin; pin < iSavedNumPin; ++pin)
					{
						fp.ReadDouble();
					}
					// Subtract flags exist only from MIXER_SUBTRACT_andMORE on, so older records
					// keep their constructed values.
					if (rev >= RevChange.MIXER_SUBTRACT_andMORE)
					{
						for (int pin = 0; pin < iNumPin; ++pin)
						{
							params_ch.map.mixer_sub[pin] = fp.ReadBoolean();
						}
						for (int pin = iNumPin; pin < iSavedNumPin; ++pin)
						{
							fp.ReadBoolean();
						}
					}
					for (int i = 0; i < CommonDef.NUMDEVGROUP_MAX; ++i)
					{
						// The load fails with false only after the whole record has been read, and
						// the failing record is not applied.
						if (params_ch.group_list[i] > 255) return false;
					}
					if (lv >= 0 && mod < NumMod)
					{
						LoadParams(lv, mod, 0, params_ch, false);
					}
				}
				else if (lv >= 0)
				{
					// Modules beyond the saved channel count are reset to defaults without
					// sending.
					SetDefaultParams(lv, mod, false);
				}
			}
			return true;
		}
	}
}
