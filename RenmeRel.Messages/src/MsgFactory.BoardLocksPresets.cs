/*
 * Builds outgoing command frames for the device: I/O pin maps, licence keys, factory reset, board
 * ID and name, lock maps, password, signal-generator settings, preset operations, identify and
 * bypass. Each Create_ method allocates send_data at a LenSend length, sets len_rcvd from LenRcvd
 * (mostly choosing the high-level or plain acknowledge length by protocol), puts the opcode in
 * byte 0 and packs its fields with BitConverter or bit shifts. Several methods compare the
 * firmware revision rev against CommonDef.GetFWRevChange thresholds to shorten the frame or switch
 * layouts. Secondary messages put SECONDARY_MSG_SET in byte 0 and the real opcode in byte 1.
 * Nothing is sent here; callers receive the buffer and both lengths through ref.
 */
using System;
using static XF_CoreCommon.WCommon;
using ProtocolType = XF_CoreCommon.ProtocolType;
using ErrorLog = XF_CoreCommon.ErrorLog;
using BoardInfo = XF_CoreShared.BoardInfo;
using LockStruct = XF_CoreShared.LockStruct;
using LockType = XF_CoreShared.LockType;
using LicenceManager = XF_CoreShared.LicenceManager;
using PresetInfo = XF_CoreShared.PresetInfo;
using GenerateType = XF_CoreShared.GenerateType;
using GenerateChannelType = XF_CoreShared.GenerateChannelType;
using GenerateParams = XF_CoreShared.GenerateParams;

namespace RenmeRel.Messages
{
	public partial class MsgFactory
	{
		// Receiving msg: use MsgDecode and MsgRcvd
		public static ErrorLog Create_SetDeviceIOInfo(BoardInfo info, int iPg, ref byte[] send_data, ref int len_send, ref int len_rcvd)
		{
			len_send = LenSend.DEVINFO_SET_IOINFO;
			len_rcvd = LenRcvd.DEVINFO_SET_IOINFO;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.DEVINFO_SET_IOINFO;
			// Pins are sent one page at a time; page iPg starts at pin iPg * NUMCHDSP_MAX, so page
			// 1 begins right after the first NUMCHDSP_MAX pins.
			int idStart = iPg * CommonDef.NUMCHDSP_MAX;

			// Clamps the count to the pins left on this page; if the array is shorter than idStart
			// the loop does not run and this block stays zero.
			int jMax = Math.Min(CommonDef.NUMCHDSP_MAX, info.pin_amplifier.Length - idStart);
			for (int j = 0; j < jMax; j++)
			{
				// Amplifier IDtype values go as 2-byte words from offset 1; the next block starts
				// at 17, which leaves room for 8 words.
				Array.Copy(BitConverter.GetBytes((UInt16)info.pin_amplifier[idStart + j].IDtype), 0, send_data, 1 + 2 * j, 2);
				// The low nibbles of ch and idx share byte 17+j and the high nibbles share byte
				// 73+j; for ch 0x12 and idx 0x34, byte 17 gets 0x42 and byte 73 gets 0x31.
				send_data[17 + j] = (byte)(info.pin_amplifier[idStart + j].ch & 0x0F);
				send_data[17 + j] += (byte)((info.pin_amplifier[idStart + j].idx & 0x0F) << 4);
				send_data[73 + j] = (byte)((info.pin_amplifier[idStart + j].ch & 0xF0) >> 4);
				send_data[73 + j] += (byte)(info.pin_amplifier[idStart + j].idx & 0xF0);
			}
			jMax = Math.Min(CommonDef.NUMCHDSP_MAX, info.pin_adc.Length - idStart);
			for (int j = 0; j < jMax; j++)
			{
				// ADC pins use the same packing with words from 25, low nibbles at 41+j and high
				// nibbles at 81+j.
				Array.Copy(BitConverter.GetBytes((UInt16)info.pin_adc[idStart + j].IDtype), 0, send_data, 25 + 2 * j, 2);
				send_data[41 + j] = (byte)(info.pin_adc[idStart + j].ch & 0x0F);
				send_data[41 + j] += (byte)((info.pin_adc[idStart + j].idx & 0x0F) << 4);
				send_data[81 + j] = (byte)((info.pin_adc[idStart + j].ch & 0xF0) >> 4);
				send_data[81 + j] += (byte)(info.pin_adc[idStart + j].idx & 0xF0);
			}
			jMax = Math.Min(CommonDef.NUMCHDSP_MAX, info.pin_dac.Length - idStart);
			for (int j = 0; j < jMax; j++)
			{
				// DAC pins use words from 49, low nibbles at 65+j and high nibbles at 89+j.
				Array.Copy(BitConverter.GetBytes((UInt16)info.pin_dac[idStart + j].IDtype), 0, send_data, 49 + 2 * j, 2);
				send_data[65 + j] = (byte)(info.pin_dac[idStart + j].ch & 0x0F);
				send_data[65 + j] += (byte)((info.pin_dac[idStart + j].idx & 0x0F) << 4);
				send_data[89 + j] = (byte)((info.pin_dac[idStart + j].ch & 0xF0) >> 4);
				send_data[89 + j] += (byte)(info.pin_dac[idStart + j].idx & 0xF0);
			}

			return ErrorLog.Success;
		}
		// Receiving msg: use FWDecode and FWRcvd
		public static ErrorLog Create_SetDeviceIOInfo_HL(int idMsg, BoardInfo info, int iPg, ref byte[] send_data, ref int len_send, ref int len_rcvd)
		{
			len_send = LenSend.DEVINFO_SET_IOINFO_HL;
			len_rcvd = LenRcvd.DEVINFO_SET_IOINFO_HL;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.DEVINFO_SET_IOINFO;
			// A 4-byte message id fills bytes 2 to 5, and the page number goes in byte 6, cut to
			// its low 8 bits; byte 1 stays zero.
			Array.Copy(BitConverter.GetBytes(idMsg), 0, send_data, 2, 4);
			send_data[6] = (byte)iPg;
			for (int i = 0; i < CommonDef.NUMCHDSP_MAX; i++)
			{
				// Each channel of the page gets its own 10-byte record starting at byte 13; record
				// i starts at 13 + 10*i.
				int iIOCh = 13 + i * 10;
				int idPin = iPg * CommonDef.NUMCHDSP_MAX + i;

				// A missing or too-short pin array leaves its two bytes of the record zero instead
				// of failing.
				if (info.pin_premic != null && idPin < info.pin_premic.Length)
				{
					// The += additions only work because the new buffer starts at zero and the
					// masked fields do not overlap. Byte 0 holds IDtype in bits 0-5 and idx bits
					// 0-1 in bits 6-7; byte 1 holds ch in bits 3-7 and idx bits 2-4 in bits 0-2.
					// For IDtype 5, idx 13 and ch 3 this gives 0x45 and 0x1B.
					send_data[iIOCh] += (byte)(info.pin_premic[idPin].IDtype & 0x3F);
					send_data[iIOCh] += (byte)((info.pin_premic[idPin].idx & 0x03) << 6);
					send_data[iIOCh + 1] += (byte)((info.pin_premic[idPin].ch & 0x1F) << 3);
					send_data[iIOCh + 1] += (byte)((info.pin_premic[idPin].idx >> 2) & 0x07);
				}
				if (info.pin_adc != null && idPin < info.pin_adc.Length)
				{
					send_data[iIOCh + 2] += (byte)(info.pin_adc[idPin].IDtype & 0x3F);
					send_data[iIOCh + 2] += (byte)((info.pin_adc[idPin].idx & 0x03) << 6);
					send_data[iIOCh + 3] += (byte)((info.pin_adc[idPin].ch & 0x1F) << 3);
					send_data[iIOCh + 3] += (byte)((info.pin_adc[idPin].idx >> 2) & 0x07);
				}
				if (info.pin_dac != null && idPin < info.pin_dac.Length)
				{
					send_data[iIOCh + 4] += (byte)(info.pin_dac[idPin].IDtype & 0x3F);
					send_data[iIOCh + 4] += (byte)((info.pin_dac[idPin].idx & 0x03) << 6);
					send_data[iIOCh + 5] += (byte)((info.pin_dac[idPin].ch & 0x1F) << 3);
					send_data[iIOCh + 5] += (byte)((info.pin_dac[idPin].idx >> 2) & 0x07);
				}
				if (info.pin_amplifier != null && idPin < info.pin_amplifier.Length)
				{
					send_data[iIOCh + 6] += (byte)(info.pin_amplifier[idPin].IDtype & 0x3F);
					send_data[iIOCh + 6] += (byte)((info.pin_amplifier[idPin].idx & 0x03) << 6);
					send_data[iIOCh + 7] += (byte)((info.pin_amplifier[idPin].ch & 0x1F) << 3);
					send_data[iIOCh + 7] += (byte)((info.pin_amplifier[idPin].idx >> 2) & 0x07);
					// Only amplifier pins carry a mode, whose low nibble goes in the ninth byte of
					// the record.
					send_data[iIOCh + 8] += (byte)(info.pin_amplifier[idPin].mode & 0x0F);
				}
			}

			return ErrorLog.Success;
		}

		// Receiving msg: use FWDecode and FWRcvd
		public static ErrorLog Create_SendLicenceArray(ProtocolType protocol,
			ulong SN, ulong[] lic_array, int len,
			ref byte[] send_data, ref int len_send, ref int len_rcvd)
		{
			len_send = LenSend.LICENCE_SEND_ARRAY;
			// The acknowledge length depends on the protocol: high-level links expect the _HL
			// reply size.
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.LICENCE_SEND_ARRAY;

			// At most 12 licences are sent, whatever len says; licence i is encrypted with the
			// serial number and written as 8 bytes at offset 1 + 8*i.
			int iEnd = Math.Min(len, 12);
			for (int i = 0; i < iEnd; i++)
				Array.Copy(BitConverter.GetBytes(LicenceManager.CryptLicence(SN, lic_array[i])), 0, send_data, 1 + i * 8, 8);

			return ErrorLog.Success;
		}

		/// <summary>
		/// A request with only an opcode. It differs from Create_SendFanctoryReset just in the
		/// opcode it writes.
		/// </summary>
		public static ErrorLog Create_SendFanctoryResetQuest(ProtocolType protocol,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			len_send = LenSend.MISC_QUEST_FACTORYRESET;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.MISC_QUEST_FACTORYRESET;

			return ErrorLog.Success;
		}

		/// <summary>
		/// A bare opcode frame with the reset opcode itself; its reply is the usual acknowledge
		/// length.
		/// </summary>
		public static ErrorLog Create_SendFanctoryReset(ProtocolType protocol,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			len_send = LenSend.MISC_SEND_FACTORYRESET;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.MISC_SEND_FACTORYRESET;

			return ErrorLog.Success;
		}

		public static ErrorLog Create_SendMemDataFanctoryReset(ProtocolType protocol,
			Boolean bCurrent,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			len_send = LenSend.MISC_SEND_CLEARPRESETS;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			// A secondary message, so the clear-presets opcode sits in byte 1.
			send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
			send_data[1] = (byte)DevOpcode.MISC_SEND_CLEARPRESETS;
			// Byte 2 is 1 when bCurrent is set and 2 otherwise.
			if (bCurrent)
				send_data[2] = 1;
			else
				send_data[2] = 2;

			return ErrorLog.Success;
		}

		public static ErrorLog Create_SendBoardIDName(ProtocolType protocol,
			ulong SN, int id, char[] name,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			// DSPMNU_BOARDIDNAME
			len_send = LenSend.MISC_SET_BOARDID;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.MISC_SET_BOARDID;

			// The 8-byte serial number fills bytes 1 to 8, and the id fills byte 9, cut to 8 bits.
			Array.Copy(BitConverter.GetBytes(SN), 0, send_data, 2 - 1, 8);

			send_data[9] = (byte)id;

			// The name is cut to DSPNAME_MAXLEN characters and written from byte 10, one byte per
			// char, so only the low 8 bits of each char are kept. Shorter names leave the rest
			// zero.
			int iMax = Math.Min(CommonDef.DSPNAME_MAXLEN, name.Length);
			for (int i = 0; i < iMax; i++)
				send_data[10 + i] = (byte)name[i];

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_GetLockMapFunctions(UInt32 rev, Boolean bFWLock,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			len_send = LenSend.SECURITY_GET_LOCKFUNCT;
			len_rcvd = LenRcvd.SECURITY_ACK_LOCKFUNCT;
			// Firmware older than CODECLOCK gets a 1-byte frame holding just the opcode.
			if (rev < CommonDef.GetFWRevChange(RevChange.CODECLOCK))
				len_send = 1;

			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.SECURITY_GET_LOCKFUNCT;
			// The same check guards byte 1, which only exists in the full-length frame.
			if (rev >= CommonDef.GetFWRevChange(RevChange.CODECLOCK))
				send_data[1] = (Byte)(bFWLock ? 1 : 0);

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_GetLockMapBlocks(UInt32 rev, Boolean bFWLock,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			len_send = LenSend.SECURITY_GET_LOCKBLOCK;
			len_rcvd = LenRcvd.SECURITY_ACK_LOCKBLOCK;
			// Same revision split as the function-lock query: old firmware gets only the opcode,
			// newer firmware also gets the bFWLock flag.
			if (rev < CommonDef.GetFWRevChange(RevChange.CODECLOCK))
				len_send = 1;

			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.SECURITY_GET_LOCKBLOCK;
			if (rev >= CommonDef.GetFWRevChange(RevChange.CODECLOCK))
				send_data[1] = (Byte)(bFWLock ? 1 : 0);

			return ErrorLog.Success;
		}

		//Secondary opcode no need
		public static ErrorLog Create_SendFinalize(ProtocolType protocol,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			len_send = LenSend.MISC_SEND_FINALIZE;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.MISC_SEND_FINALIZE;

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendPassword(ProtocolType protocol,
			Byte[] pswd,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			// Up to 32 password bytes are copied from offset 1; longer input is cut and shorter
			// input leaves the remaining bytes zero.
			len_send = LenSend.SECURITY_SEND_PASSWORD;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.SECURITY_SEND_PASSWORD;
			Int32 iMax = Math.Min(32, pswd.Length);
			Array.Copy(pswd, 0, send_data, 1, iMax);

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendLockMapBlocks(ProtocolType protocol,
			UInt32 rev, LockStruct lock_params, LockType[] lock_block_deprecated,
			ref byte[] send_data, ref int len_send, ref int len_rcvd)
		{
			len_send = LenSend.SECURITY_SEND_LOCKBLOCK;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			// Before ARCHCUSTOM the frame is 4 bytes: the opcode plus 3 bytes of packed flags.
			if (rev < CommonDef.GetFWRevChange(RevChange.ARCHCUSTOM))
				len_send = 4;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.SECURITY_SEND_LOCKBLOCK;

			if (rev < CommonDef.GetFWRevChange(RevChange.ARCHCUSTOM))
			{
				// Byte 1+i takes lock_block_deprecated entries 4i to 4i+3, using the low bit of
				// each at bit positions 0, 2, 4 and 6. Entries 1, 0, 1, 1 give 0x51. Twelve
				// entries are read.
				for (int i = 0; i < 3; i++)
				{
					send_data[1 + i] += (byte)((int)lock_block_deprecated[4 * i + 0] & 0x01);
					send_data[1 + i] += (byte)(((int)lock_block_deprecated[4 * i + 1] & 0x01) << 2);
					send_data[1 + i] += (byte)(((int)lock_block_deprecated[4 * i + 2] & 0x01) << 4);
					send_data[1 + i] += (byte)(((int)lock_block_deprecated[4 * i + 3] & 0x01) << 6);
				}
			}
			else
			{
				// From ARCHCUSTOM on, the lock blocks are serialised into a 20-byte scratch buffer
				// and copied to bytes 1 to 20.
				Byte[] block = new Byte[20];
				SaveLockBlocksInMemory(block, lock_params.blocks);
				Array.Copy(block, 0, send_data, 1, 20);
			}

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendLockMapFunctions(ProtocolType protocol,
			LockStruct lock_funct,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			len_send = LenSend.SECURITY_SEND_LOCKFUNCT;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.SECURITY_SEND_LOCKFUNCT;
			// The feature locks are serialised into 10 bytes that become bytes 1 to 10 of the
			// frame.
			Byte[] feat = new Byte[10];
			SaveFeaturesInMemory(feat, lock_funct.features);
			Array.Copy(feat, 0, send_data, 1, 10);

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendGenerateParams(ProtocolType protocol, UInt32 rev,
				Int32 dir, Int32 iCh, Int32 ch, GenerateParams param, Boolean bHoldType,
				ref byte[] send_data, ref int len_send, ref int len_rcvd)
		{
			Byte devOp;
			GenerateType gen;
			bool bLegacy = false;

			len_send = LenSend.GENERATE_PININ_SETDATA;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];
			// A channel of -1 sets both channel indexes to 0 and turns on the legacy flag.
			if (ch == -1)
			{
				ch = 0;
				iCh = 0;
				bLegacy = true;
			}

			// patch for old firmware
			if (rev < CommonDef.GetFWRevChange(RevChange.NMIDENT))
			{
				// Old firmware always takes the pin-input opcode and the raw param.type, and this
				// path always sets the legacy flag.
				devOp = (byte)DevOpcode.GENERATE_PININ_SETDATA;
				gen = param.type;
				if (gen == GenerateType.TYPE_SINEDC)	// old firmware pining used with E1 ONLY, type has NO meaning anymore
					gen = GenerateType.TYPE_TONE;
				bLegacy = true;
			}
			else
			{
				// Newer firmware chooses the opcode by direction, where 0 means input, and derives
				// the type from the channel's own setting in typech.
				if (dir == 0)
					devOp = (byte)DevOpcode.GENERATE_PININ_SETDATA;
				else
					devOp = (byte)DevOpcode.GENERATE_PINOUT_SETDATA;

				// determines g-block type
				if (param.typech[ch] == GenerateChannelType.TYPE_OFF)
					gen = GenerateType.TYPE_OFF;
				else if (param.typech[ch] == GenerateChannelType.TYPE_TONE)
					gen = param.type;
				else
					gen = GenerateType.TYPE_RND;
			}

			// From GENERATE_HOLDTYPE on, a hold request replaces whatever type was chosen above.
			if (rev >= CommonDef.GetFWRevChange(RevChange.GENERATE_HOLDTYPE))
				if (bHoldType)
					gen = GenerateType.TYPE_HOLD;

			send_data[0] = devOp;
			// Byte 1 packs the legacy flag into bit 7, the low 3 bits of the type into bits 4-6
			// and the low nibble of iCh into bits 0-3. With legacy set, a type value of 2 and iCh
			// 5, this gives 0x80 + 0x20 + 0x05 = 0xA5.
			send_data[1] = (Byte)((((bLegacy ? 1 : 0) & 0x01) << 7) +
									(((int)gen & 0x07) << 4) +
									(iCh & 0x0F));

			// The frequency goes as a 4-byte float in bytes 2 to 5.
			Array.Copy(BitConverter.GetBytes((float)param.freq), 0, send_data, 2, 4);
			// Gain in dB is turned into a linear amplitude factor 10^(dB/20) before sending: 20 dB
			// gives 10.0, 0 dB gives 1.0 and -6 dB about 0.501.
			Array.Copy(BitConverter.GetBytes((float)Math.Pow(10.0, param.gain / 20.0)), 0, send_data, 6, 4);

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendPresetInfo(ProtocolType protocol,
				Int32 pr, PresetInfo info,
				ref byte[] send_data, ref int len_send, ref int len_rcvd)
		{
			// DSPMNU_PRESETNAMEA
			len_send = LenSend.PRESET_SET_DATA;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.PRESET_SET_DATA;
			// The preset index is sent as given here, unlike copy and swap, which add 1.
			send_data[1] = (byte)(pr);

			// The label is cut to DSPNAME_MAXLEN characters from byte 2, with the low 8 bits of
			// each char. The 4-byte preset id always goes at bytes 14 to 17.
			char[] name = info.label.ToCharArray();
			Int32 iMax = Math.Min(CommonDef.DSPNAME_MAXLEN, name.Length), i;
			for (i = 0; i < iMax; i++)
				send_data[2 + i] = (byte)name[i];
			Array.Copy(BitConverter.GetBytes(info.id), 0, send_data, 14, 4);

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendLoadSavePreset(ProtocolType protocol, UInt32 rev,
				Boolean bLoad,
				Int32 lv, Int32 pr, Boolean bCheckConf,
				ref byte[] send_data, ref int len_send, ref int len_rcvd)
		{
			Byte devOp;
			// Load and save use different opcodes and frame lengths but the same field layout.
			if (bLoad)
			{
				devOp = (byte)DevOpcode.PRESET_SEND_LOAD;
				len_send = LenSend.PRESET_SEND_LOAD;
			}
			else
			{
				devOp = (byte)DevOpcode.PRESET_SEND_SAVE;
				len_send = LenSend.PRESET_SEND_SAVE;
			}
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			send_data[0] = devOp;
			// Byte 1 carries the level in its low 3 bits, and byte 2 carries the preset number.
			send_data[1] = (byte)(lv & 0x07);
			send_data[2] = (byte)pr;
			// Bit 7 of byte 1 asks for a configuration check, but only on loads and only from
			// HLMSG on; saves never set it.
			if ((rev >= CommonDef.GetFWRevChange(RevChange.HLMSG)) & bLoad)
				send_data[1] += (Byte)(bCheckConf ? 0x80 : 0x00);

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendPresetClear(UInt32 rev, Int32 pr,
				ref byte[] send_data, ref int len_send, ref int len_rcvd)
		{
			// DSPMNU_PRESETCLEAR
			len_send = LenSend.PRESET_SEND_CLEAR;
			len_rcvd = LenRcvd.PRESET_SEND_CLEAR;
			// Before WIZARDVALIDFLAG the reply is only 1 byte long.
			if (rev < CommonDef.GetFWRevChange(RevChange.WIZARDVALIDFLAG))
				len_rcvd = 1;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.PRESET_SEND_CLEAR;
			send_data[1] = (byte)pr;

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendPresetCopy(ProtocolType protocol,
			Int32 prsrc, Int32 prdst,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			len_send = LenSend.PRESET_SEND_COPY;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			// A secondary message whose preset numbers are 1-based on the wire: source 0 and
			// target 2 go out as 1 and 3.
			send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
			send_data[1] = (byte)DevOpcode.PRESET_SEND_COPY;
			send_data[2] = (byte)(prsrc + 1);
			send_data[3] = (byte)(prdst + 1);

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendPresetSwap(ProtocolType protocol,
			Int32 pr1, Int32 pr2,
			ref byte[] send_data,
			ref int len_send,
			ref int len_rcvd)
		{
			len_send = LenSend.PRESET_SEND_SWAP;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			// A plain frame, not a secondary one, but its presets are also sent 1-based.
			send_data[0] = (byte)DevOpcode.PRESET_SEND_SWAP;
			send_data[1] = (byte)(pr1 + 1);
			send_data[2] = (byte)(pr2 + 1);

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendIdentify(ProtocolType protocol,
				Boolean bStop,
				ref byte[] send_data, ref int len_send, ref int len_rcvd)
		{
			len_send = LenSend.MISC_SEND_STARTIDENTIFY;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			send_data = new byte[len_send];

			// Start and stop share the start frame length and differ only in the opcode.
			send_data[0] = bStop ? (byte)DevOpcode.MISC_SEND_STOPIDENTIFY : (byte)DevOpcode.MISC_SEND_STARTIDENTIFY;

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendBypassAll(ProtocolType protocol,
					UInt32 rev, Boolean[] bProtMask,
					Boolean bBypass, Boolean bSpeaker,
					ref byte[] send_data,
					ref int len_send,
					ref int len_rcvd)
		{
			// DSPMNU_BYPASS
			len_send = LenSend.IOMOD_SET_BYPASSALL;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			// Firmware older than ARCHCUSTOM2 gets a 10-byte frame, and bSpeaker is forced off so
			// bytes 6 to 9 are always filled.
			if (rev < CommonDef.GetFWRevChange(RevChange.ARCHCUSTOM2))
			{
				len_send = 10;
				bSpeaker = false;
			}
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
			send_data[1] = (byte)DevOpcode.IOMOD_SET_BYPASSALL;
			// Bytes 2 to 5 are always set to 0xFF. Bytes 6 to 9 are set only when bSpeaker is off,
			// and bytes 10 to 13 only from ARCHCUSTOM2 on.
			for (int i = 0; i < 4; i++)
				send_data[2 + i] = 0xFF;
			if (!bSpeaker)
				for (int i = 0; i < 4; i++)
					send_data[6 + i] = 0xFF;
			if (rev >= CommonDef.GetFWRevChange(RevChange.ARCHCUSTOM2))
				for (int i = 0; i < 4; i++)
					send_data[10 + i] = 0xFF;
			// Between ACTIVATEALL and MICFRONTREAR, byte 14 alone holds the bypass state: 0 when
			// bypassing, 1 otherwise.
			if (rev >= CommonDef.GetFWRevChange(RevChange.ACTIVATEALL) &&
				rev < CommonDef.GetFWRevChange(RevChange.MICFRONTREAR))
				send_data[14] = (Byte)(bBypass ? 0 : 1);
			if (rev >= CommonDef.GetFWRevChange(RevChange.MICFRONTREAR))
			{
				// From MICFRONTREAR on, the protection mask is packed from the low bit up starting
				// at byte 14, so mask entry 10 lands in byte 15, bit 2.
				for (int i = 0; i < bProtMask.Length; i++)
				{
					int iByte = i / 8;
					int iBit = i % 8;
					send_data[14 + iByte] += (Byte)((bProtMask[i] ? 1 : 0) << iBit);
				}
				// Byte 17 is assigned after the mask loop and holds the bypass state with the same
				// polarity, replacing any mask bits packed there.
				send_data[14 + 3] = (Byte)(bBypass ? 0 : 1);
			}

			return ErrorLog.Success;
		}

		//Secondary opcode eventuel MsgDecode and MsgRcvd
		public static ErrorLog Create_SendGainInBypass(ProtocolType protocol,
				UInt32 rev, Int32 iCh, Boolean bBypass,
				ref byte[] send_data,
				ref int len_send,
				ref int len_rcvd)
		{
			// DSPMNU_BYPASS
			len_send = LenSend.IOMOD_SET_BYPASSALL;
			len_rcvd = protocol == ProtocolTypeMan.HighLevel ? LenRcvd.MISC_SEND_ACKOK_HL : LenRcvd.MISC_SEND_ACKOK;
			if (rev < CommonDef.GetFWRevChange(RevChange.ARCHCUSTOM2))
				len_send = 10;
			send_data = new byte[len_send];

			send_data[0] = (byte)DevOpcode.SECONDARY_MSG_SET;
			send_data[1] = (byte)DevOpcode.IOMOD_SET_BYPASSALL;
			// One channel is selected as bit j of byte 2+i, and every other channel bit stays
			// clear. Bytes 14 and 17 are written only from ARCHCUSTOM2 on. On firmware older than
			// ARCHCUSTOM2 the array is only 10 bytes.
			int i = iCh / CommonDef.NUMCHDSP_MAX;
			// For example, with NUMCHDSP_MAX 8, iCh 11 gives i 1 and j 3, so byte 3 becomes 0x08.
			int j = iCh % CommonDef.NUMCHDSP_MAX;
			send_data[2 + i] = (Byte)(1 << j);
			if (rev >= CommonDef.GetFWRevChange(RevChange.ARCHCUSTOM2))
			{
				send_data[14] = 4;
				// Byte 17 follows the same polarity as in Create_SendBypassAll: 0 means bypass, 1
				// means not bypassed.
				send_data[17] = (Byte)(bBypass ? 0 : 1);
			}

			return ErrorLog.Success;
		}
	}
}
