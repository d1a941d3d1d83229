/*
 * Merges partial board-information updates into a device's stored state, and builds, queues and
 * interprets the device messages for async setup, IP/DHCP changes, TCP reconnection, streaming and
 * disconnection. Several message methods return early for Generation0 or NotConnected devices,
 * build a payload through a message factory and hand it to the shared renmerel queue, so their
 * result says whether a message was queued, not whether the device acted. An address change is a
 * two-step exchange: DevMsg_SendNewAddress_Req updates the DHCP flag and sends the request, then
 * DevMsg_SendNewAddress_Return checks the reply, stores the new address and either reconnects
 * through RestartTCP or finishes through RestartTCP_Return.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using RenmeRel.Messages;
using XF_CoreShared;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using DiscoveryMode = XF_CoreCommon.DiscoveryMode;
using ErrorLog = XF_CoreCommon.ErrorLog;
using static XF_CoreCommon.CommonMsgWrapper;
using XF_FWUpdaterSOLNEREX.Interfaces;

namespace RenmeRel
{
	public partial class DeviceParams : INotifyPropertyChanged
	{
		#region SETTERS
		/// <summary>
		/// Merges new_info into devinfo.boardInfo field by field, treating 0xff bytes,
		/// ulong.MaxValue, -1 and an empty string as "not supplied", and returns true if any field
		/// was taken. Counts are applied before the pin arrays so that resized arrays exist when
		/// per-pin values are copied. new_licarray must hold at least 13 entries or the license
		/// loop throws.
		/// </summary>
		public bool CreateNewBoardInfo(int maxch, BoardInfo new_info, ushort[] new_licarray)
		{
			int z, i;
			byte j;
			bool bChanged = false;

			if ((new_info.CoreVer != Convert.ToByte(0xff))) { this.devinfo.boardInfo.CoreVer = new_info.CoreVer; bChanged = true; }
			if ((new_info.BoardVer != Convert.ToByte(0xff))) { this.devinfo.boardInfo.BoardVer = new_info.BoardVer; bChanged = true; }
			if ((new_info.BoardFamily != Convert.ToByte(0xff))) { this.devinfo.boardInfo.BoardFamily = new_info.BoardFamily; bChanged = true; }
			if ((new_info.DSPModel != Convert.ToByte(0xff))) { this.devinfo.boardInfo.DSPModel = new_info.DSPModel; bChanged = true; }
			if ((new_info.MCUModel != Convert.ToByte(0xff))) { this.devinfo.boardInfo.MCUModel = new_info.MCUModel; bChanged = true; }
			if ((new_info.FlashModel != Convert.ToByte(0xff))) { this.devinfo.boardInfo.FlashModel = new_info.FlashModel; bChanged = true; }
			if ((new_info.clock != Convert.ToByte(0xff))) { this.devinfo.boardInfo.clock = new_info.clock; bChanged = true; }
			if ((new_info.BTModel != Convert.ToByte(0xff))) { this.devinfo.boardInfo.BTModel = new_info.BTModel; bChanged = true; }
			// SN uses ulong.MaxValue as its "not supplied" value because every other ulong is a
			// possible serial number.
			if ((new_info.SN != ulong.MaxValue)) { this.devinfo.boardInfo.SN = new_info.SN; bChanged = true; }
			if ((new_info.manufacturer_id != -1)) { this.devinfo.boardInfo.manufacturer_id = new_info.manufacturer_id; bChanged = true; }
			if ((new_info.model_name != string.Empty)) { this.devinfo.boardInfo.model_name = new_info.model_name; bChanged = true; }

			// When the input count differs, both input pin arrays are replaced with fresh entries,
			// so any per-pin values stored before are lost. bChanged is set even when the count is
			// unchanged.
			if ((new_info.num_HW_in != -1))
			{
				if ((this.devinfo.boardInfo.num_HW_in != new_info.num_HW_in))
				{
					this.devinfo.boardInfo.num_HW_in = new_info.num_HW_in;
					this.devinfo.boardInfo.pin_adc = new LibraryElemInfo[this.devinfo.boardInfo.num_HW_in];
					this.devinfo.boardInfo.pin_premic = new LibraryElemInfo[this.devinfo.boardInfo.num_HW_in];
					for (z = 0; z < this.devinfo.boardInfo.num_HW_in; z++)
					{
						this.devinfo.boardInfo.pin_adc[z] = new LibraryElemInfo();
						this.devinfo.boardInfo.pin_premic[z] = new LibraryElemInfo();
					}

				}
				bChanged = true;
			}
			if ((new_info.num_HW_out != -1))
			{
				// The output arrays are also rebuilt when either is null, so a matching count on a
				// board whose arrays were never built still gets them.
				if ((this.devinfo.boardInfo.num_HW_out != new_info.num_HW_out) || (this.devinfo.boardInfo.pin_amplifier == null) || (this.devinfo.boardInfo.pin_dac == null))
				{
					this.devinfo.boardInfo.num_HW_out = new_info.num_HW_out;
					this.devinfo.boardInfo.pin_amplifier = new LibraryElemInfo[this.devinfo.boardInfo.num_HW_out];
					this.devinfo.boardInfo.pin_dac = new LibraryElemInfo[this.devinfo.boardInfo.num_HW_out];
					for (z = 0; z < this.devinfo.boardInfo.num_HW_out; z++)
					{
						this.devinfo.boardInfo.pin_amplifier[z] = new LibraryElemInfo();
						this.devinfo.boardInfo.pin_dac[z] = new LibraryElemInfo();
					}

				}
				bChanged = true;
			}
			if ((new_info.HWFix_Revision != -1)) { this.devinfo.boardInfo.HWFix_Revision = new_info.HWFix_Revision; bChanged = true; }

			// The three aux groups follow the same rule: rebuild on a new count or a null array,
			// otherwise keep the existing entries.
			if ((new_info.num_aux_ad != -1))
			{
				if ((this.devinfo.boardInfo.num_aux_ad != new_info.num_aux_ad) || (this.devinfo.boardInfo.pin_aux_ad == null))
				{
					this.devinfo.boardInfo.num_aux_ad = new_info.num_aux_ad;
					this.devinfo.boardInfo.pin_aux_ad = new PinAuxInfo[this.devinfo.boardInfo.num_aux_ad];
					for (z = 0; z < this.devinfo.boardInfo.num_aux_ad; z++)
						this.devinfo.boardInfo.pin_aux_ad[z] = new PinAuxInfo();

				}
				bChanged = true;
			}
			if ((new_info.num_aux_in != -1))
			{
				if ((this.devinfo.boardInfo.num_aux_in != new_info.num_aux_in) || (this.devinfo.boardInfo.pin_aux_in == null))
				{
					this.devinfo.boardInfo.num_aux_in = new_info.num_aux_in;
					this.devinfo.boardInfo.pin_aux_in = new PinAuxInfo[this.devinfo.boardInfo.num_aux_in];
					for (z = 0; z < this.devinfo.boardInfo.num_aux_in; z++)
						this.devinfo.boardInfo.pin_aux_in[z] = new PinAuxInfo();

				}
				bChanged = true;
			}
			if ((new_info.num_aux_out != -1))
			{
				if ((this.devinfo.boardInfo.num_aux_out != new_info.num_aux_out) || (this.devinfo.boardInfo.pin_aux_out == null))
				{
					this.devinfo.boardInfo.num_aux_out = new_info.num_aux_out;
					this.devinfo.boardInfo.pin_aux_out = new PinAuxInfo[this.devinfo.boardInfo.num_aux_out];
					for (z = 0; z < this.devinfo.boardInfo.num_aux_out; z++)
						this.devinfo.boardInfo.pin_aux_out[z] = new PinAuxInfo();

				}
				bChanged = true;
			}

			// Each interface flag is copied whenever Bool2Int maps it to 0 or 1, and each copy
			// sets bChanged.
			if ((Utility.Bool2Int(new_info.comm_interface.bRS232) == 0) || (Utility.Bool2Int(new_info.comm_interface.bRS232) == 1))
			{
				this.devinfo.boardInfo.comm_interface.bRS232 = new_info.comm_interface.bRS232; bChanged = true;
			}
			if ((Utility.Bool2Int(new_info.comm_interface.bRS485) == 0) || (Utility.Bool2Int(new_info.comm_interface.bRS485) == 1))
			{
				this.devinfo.boardInfo.comm_interface.bRS485 = new_info.comm_interface.bRS485; bChanged = true;
			}
			if ((Utility.Bool2Int(new_info.comm_interface.bUSB) == 0) || (Utility.Bool2Int(new_info.comm_interface.bUSB) == 1))
			{
				this.devinfo.boardInfo.comm_interface.bUSB = new_info.comm_interface.bUSB; bChanged = true;
			}
			if ((Utility.Bool2Int(new_info.comm_interface.bEthernet) == 0) || (Utility.Bool2Int(new_info.comm_interface.bEthernet) == 1))
			{
				this.devinfo.boardInfo.comm_interface.bEthernet = new_info.comm_interface.bEthernet; bChanged = true;
			}
			if ((Utility.Bool2Int(new_info.comm_interface.bBluetooth) == 0) || (Utility.Bool2Int(new_info.comm_interface.bBluetooth) == 1))
			{
				this.devinfo.boardInfo.comm_interface.bBluetooth = new_info.comm_interface.bBluetooth; bChanged = true;
			}

			// Per-pin merge: only indices present in both the incoming and the stored array are
			// visited, so extra incoming entries are ignored and stored entries beyond the
			// incoming length keep their values. Each of IDtype, idx and ch is copied on its own
			// unless it is -1, so a pin may get a new channel while keeping its type.
			if ((new_info.pin_adc != null))
			{
				if ((this.devinfo.boardInfo.pin_adc != null))
				{
					// Nothing is copied when the stored array is null; the resize step above is
					// what makes it non-null.
					for (i = 0; i < new_info.pin_adc.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_adc.Length))
						{
							int idtype_tmp;
							idtype_tmp = new_info.pin_adc[i].IDtype;
							if ((idtype_tmp != -1))
							{
								this.devinfo.boardInfo.pin_adc[i].IDtype = new_info.pin_adc[i].IDtype;
								bChanged = true;
							}
						}
					}
					for (i = 0; i < new_info.pin_adc.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_adc.Length))
						{
							int idx_tmp;
							idx_tmp = new_info.pin_adc[i].idx;
							if ((idx_tmp != -1))
							{
								this.devinfo.boardInfo.pin_adc[i].idx = new_info.pin_adc[i].idx;
								bChanged = true;
							}
						}
					}
					for (i = 0; i < new_info.pin_adc.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_adc.Length))
						{
							int ch_tmp;
							ch_tmp = new_info.pin_adc[i].ch;
							if ((ch_tmp != -1))
							{
								this.devinfo.boardInfo.pin_adc[i].ch = new_info.pin_adc[i].ch;
								bChanged = true;
							}
						}
					}
				}
			}

			// Same per-field merge as pin_adc, applied to pin_premic.
			if ((new_info.pin_premic != null))
			{
				if ((this.devinfo.boardInfo.pin_premic != null))
				{
					for (i = 0; i < new_info.pin_premic.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_premic.Length))
						{
							int idtype_tmp;
							idtype_tmp = new_info.pin_premic[i].IDtype;
							if ((idtype_tmp != -1))
							{
								this.devinfo.boardInfo.pin_premic[i].IDtype = new_info.pin_premic[i].IDtype;
								bChanged = true;
							}
						}
					}
					for (i = 0; i < new_info.pin_premic.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_premic.Length))
						{
							int idx_tmp;
							idx_tmp = new_info.pin_premic[i].idx;
							if ((idx_tmp != -1))
							{
								this.devinfo.boardInfo.pin_premic[i].idx = new_info.pin_premic[i].idx;
								bChanged = true;
							}
						}
					}
					for (i = 0; i < new_info.pin_premic.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_premic.Length))
						{
							int ch_tmp;
							ch_tmp = new_info.pin_premic[i].ch;
							if ((ch_tmp != -1))
							{
								this.devinfo.boardInfo.pin_premic[i].ch = new_info.pin_premic[i].ch;
								bChanged = true;
							}
						}
					}
				}
			}

			// Same per-field merge as pin_adc, applied to pin_dac.
			if ((new_info.pin_dac != null))
			{
				if ((this.devinfo.boardInfo.pin_dac != null))
				{
					for (i = 0; i < new_info.pin_dac.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_dac.Length))
						{
							int idtype_tmp;
							idtype_tmp = new_info.pin_dac[i].IDtype;
							if ((idtype_tmp != -1))
							{
								this.devinfo.boardInfo.pin_dac[i].IDtype = new_info.pin_dac[i].IDtype;
								bChanged = true;
							}
						}
					}
					for (i = 0; i < new_info.pin_dac.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_dac.Length))
						{
							int idx_tmp;
							idx_tmp = new_info.pin_dac[i].idx;
							if ((idx_tmp != -1))
							{
								this.devinfo.boardInfo.pin_dac[i].idx = new_info.pin_dac[i].idx;
								bChanged = true;
							}
						}
					}
					for (i = 0; i < new_info.pin_dac.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_dac.Length))
						{
							int ch_tmp;
							ch_tmp = new_info.pin_dac[i].ch;
							if ((ch_tmp != -1))
							{
								this.devinfo.boardInfo.pin_dac[i].ch = new_info.pin_dac[i].ch;
								bChanged = true;
							}
						}
					}
				}
			}

			// Same per-field merge as pin_adc, applied to pin_amplifier.
			if ((new_info.pin_amplifier != null))
			{
				if ((this.devinfo.boardInfo.pin_amplifier != null))
				{
					for (i = 0; i < new_info.pin_amplifier.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_amplifier.Length))
						{
							int idtype_tmp;
							idtype_tmp = new_info.pin_amplifier[i].IDtype;
							if ((idtype_tmp != -1))
							{
								this.devinfo.boardInfo.pin_amplifier[i].IDtype = new_info.pin_amplifier[i].IDtype;
								bChanged = true;
							}
						}
					}
					for (i = 0; i < new_info.pin_amplifier.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_amplifier.Length))
						{
							int idx_tmp;
							idx_tmp = new_info.pin_amplifier[i].idx;
							if ((idx_tmp != -1))
							{
								this.devinfo.boardInfo.pin_amplifier[i].idx = new_info.pin_amplifier[i].idx;
								bChanged = true;
							}
						}
					}
					for (i = 0; i < new_info.pin_amplifier.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_amplifier.Length))
						{
							int ch_tmp;
							ch_tmp = new_info.pin_amplifier[i].ch;
							if ((ch_tmp != -1))
							{
								this.devinfo.boardInfo.pin_amplifier[i].ch = new_info.pin_amplifier[i].ch;
								bChanged = true;
							}
						}
					}
				}
			}

			// For aux pins only IDtype and ch are merged, each skipped when -1.
			if ((new_info.pin_aux_ad != null))
			{
				if ((this.devinfo.boardInfo.pin_aux_ad != null))
				{
					for (i = 0; i < new_info.pin_aux_ad.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_aux_ad.Length))
						{
							int idtype_tmp;
							idtype_tmp = new_info.pin_aux_ad[i].IDtype;
							if ((idtype_tmp != -1))
							{
								this.devinfo.boardInfo.pin_aux_ad[i].IDtype = new_info.pin_aux_ad[i].IDtype;
								bChanged = true;
							}
						}
					}
					// ch_tmp is declared outside the loop here, unlike the per-loop temporaries
					// above; it still only carries one element at a time.
					int ch_tmp;
					for (i = 0; i < new_info.pin_aux_ad.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_aux_ad.Length))
						{
							ch_tmp = new_info.pin_aux_ad[i].ch;
							if ((ch_tmp != -1))
							{
								this.devinfo.boardInfo.pin_aux_ad[i].ch = new_info.pin_aux_ad[i].ch;
								bChanged = true;
							}
						}
					}
				}
			}

			// Same IDtype/ch merge as pin_aux_ad, applied to pin_aux_in.
			if ((new_info.pin_aux_in != null))
			{
				if ((this.devinfo.boardInfo.pin_aux_in != null))
				{
					for (i = 0; i < new_info.pin_aux_in.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_aux_in.Length))
						{
							int idtype_tmp;
							idtype_tmp = new_info.pin_aux_in[i].IDtype;
							if ((idtype_tmp != -1))
							{
								this.devinfo.boardInfo.pin_aux_in[i].IDtype = new_info.pin_aux_in[i].IDtype;
								bChanged = true;
							}
						}
					}
					int ch_tmp;
					for (i = 0; i < new_info.pin_aux_in.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_aux_in.Length))
						{
							ch_tmp = new_info.pin_aux_in[i].ch;
							if ((ch_tmp != -1))
							{
								this.devinfo.boardInfo.pin_aux_in[i].ch = new_info.pin_aux_in[i].ch;
								bChanged = true;
							}
						}
					}
				}
			}

			// Same IDtype/ch merge as pin_aux_ad, applied to pin_aux_out.
			if ((new_info.pin_aux_out != null))
			{
				if ((this.devinfo.boardInfo.pin_aux_out != null))
				{
					for (i = 0; i < new_info.pin_aux_out.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_aux_out.Length))
						{
							int idtype_tmp;
							idtype_tmp = new_info.pin_aux_out[i].IDtype;
							if ((idtype_tmp != -1))
							{
								this.devinfo.boardInfo.pin_aux_out[i].IDtype = new_info.pin_aux_out[i].IDtype;
								bChanged = true;
							}
						}
					}
					int ch_tmp;
					for (i = 0; i < new_info.pin_aux_out.Length; i++)
					{
						if ((i < this.devinfo.boardInfo.pin_aux_out.Length))
						{
							ch_tmp = new_info.pin_aux_out[i].ch;
							if ((ch_tmp != -1))
							{
								this.devinfo.boardInfo.pin_aux_out[i].ch = new_info.pin_aux_out[i].ch;
								bChanged = true;
							}
						}
					}
				}
			}

			// Each ushort in new_licarray holds eight 2-bit fields; if any field in any of the 13
			// words is below 2, the stored license array is cleared. For example 0xFFFF gives all
			// fields 3 and changes nothing, 0xFFFE gives field 0 the value 2 and still changes
			// nothing, while 0xFFFD gives field 0 the value 1 and triggers the clear.
			ulong[] lic_array_zero = new ulong[13] { 0uL, 0uL, 0uL, 0uL, 0uL, 0uL, 0uL, 0uL, 0uL, 0uL, 0uL, 0uL, 0uL };
			bool b_changeLic = false;
			for (i = 0; i < 13; i++)
			{
				for (j = 0; j < 8; j++)
				{
					if ((byte)((new_licarray[i] >> (2 * j)) & 0x03) < 2)
					{
						b_changeLic = true;
					}
				}
			}
			if ((b_changeLic))
			{
				// Only zeros are written; the incoming license words are tested but not stored.
				// devinfo.lic_array must hold at least 13 elements.
				Array.Copy(lic_array_zero, devinfo.lic_array, 13);
				bChanged = true;
			}
			return bChanged;
		}
		#endregion //SETTERS

		#region MESSAGES
		/// <summary>
		/// It reads BoardInfo data with older fwrev.
		/// </summary>
		public bool LoadBoardInfoOldData(uint swrev, ref BoardInfo info, byte[] data, int offset)
		{
			// Chooses the decoder by the first revision threshold, in the listed order, that swrev
			// falls below. A revision at or above NUMCHSW_MAX_OPT returns false and leaves info
			// unchanged, so the caller must decode current-format data another way.
			if ((swrev < WCommon.RevChange._16CHANNEL))
			{
				info.FromBytes_r323(data, offset);
				return true;
			}
			else if ((swrev < WCommon.RevChange.AMPLI_PINAUX))
			{
				info.FromBytes_r434(data, offset);
				return true;
			}
			else if ((swrev < WCommon.RevChange.PREMIC_LIB))
			{
				info.FromBytes_r515(data, offset);
				return true;
			}
			else if ((swrev < WCommon.RevChange.BTMODEL))
			{
				info.FromBytes_r545(data, offset);
				return true;
			}
			else if ((swrev < WCommon.RevChange._32CHANNEL))
			{
				info.FromBytes_r613(data, offset);
				return true;
			}
			else if ((swrev < WCommon.RevChange.NUMCHSW_MAX_OPT))
			{
				// This is the only legacy decoder that also takes swrev, so its parsing can vary
				// within its revision range.
				info.FromBytes_r955(swrev, data, offset);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Asks the device to start asynchronous messaging. Gen0 and disconnected devices get
		/// Success without a message; async disabled by admin or firmware older than
		/// NEWASYNCMANAGEMENT gives Msgnotqueued. Otherwise the result is Success once the message
		/// is queued, whatever the device later answers.
		/// </summary>
		public ErrorLog DevMsg_InitAsyncMessage(uint sm_opcode = 0)
		{
			ErrorLog eret = ErrorLog.Success;

			if ((this.devinfo.Gender == DeviceGender.Generation0))
			{
				return eret;
			}
			else if ((this.devinfo.Gender == DeviceGender.NotConnected))
			{
				return eret;
			}

			if (renmerel.admin.DisableAsync == true)
			{
				return ErrorLog.Msgnotqueued;
			}

			if ((this.FWRevision < WCommon.CommonDef.GetFWRevChange(RevChange.NEWASYNCMANAGEMENT)))
			{
				return ErrorLog.Msgnotqueued;
			}

			// These flags are set before the message is built because Create_EnableAsyncComm reads
			// devinfo.async; they stay set even if the device never confirms.
			this.devinfo.@async.bChangePage = true;
			this.devinfo.@async.bMultiPkg = true;
			this.devinfo.@async.bAllMsg = false;

			byte[] sendmsg = null;
			int sendlen = 0;
			int retlen = 0;
			MsgFactoryWrap.Create_EnableAsyncComm(Protocol, FWRevision, this.devinfo.@async,
				out sendmsg, ref sendlen, ref retlen);
			renmerel.EnqueueMsg(this, sm_opcode, PayloadVerMan.Standard, sendmsg, sendlen, retlen,
				this.ID, new AsyncModeMan(false, false, false), -1, -1, DevicePauseStreaming.Disable, 5000);

			return eret;
		}

		/// <summary>
		/// Builds and queues the set-IP request. bChangeOnlyDHCP becomes true only when the DHCP
		/// setting flips and newIP equals the current address, so the reply handler can tolerate an
		/// unchanged IP. newIP must hold at least 4 bytes.
		/// </summary>
		public ErrorLog DevMsg_SendNewAddress_Req(byte[] newIP, bool bDHCP,
			ref bool bChangeOnlyDHCP, ref bool bMultiCast, uint sm_opcode)
		{
			bChangeOnlyDHCP = false;
			if ((this.devinfo.comm_info.bUseDHCP != bDHCP))
			{
				// The stored DHCP flag changes here, before the request is built or sent, and is
				// not restored if building fails.
				this.devinfo.comm_info.bUseDHCP = bDHCP;
				if ((newIP[0] == this.devinfo.comm_info.Address[0])
					&& (newIP[1] == this.devinfo.comm_info.Address[1])
					&& (newIP[2] == this.devinfo.comm_info.Address[2])
					&& (newIP[3] == this.devinfo.comm_info.Address[3]))
				{
					bChangeOnlyDHCP = true;
				}
			}

			byte[] sendmsg = null;
			int sendlen = 0;
			int retlen = 0;


			byte[] submask = new byte[4];
			byte[] gateway = new byte[4];
			// Submask and gateway come from GetValidIP, which prefers the network values and falls
			// back to the device's own.
			this.GetValidIP(renmerel.network_info, submask, gateway);
			ErrorLog eret = MsgFactory.Create_SendNewIP(
				new NetworkInfoMan { Submask = submask, Gateway = gateway }, this.devinfo.boardInfo.SN, newIP, bDHCP, false,
				out sendmsg, ref sendlen, ref retlen);
			// bMultiCast tells the reply handler which offset to read the serial number from; it
			// is true only when a message was actually queued.
			bMultiCast = false;
			if ((eret == ErrorLog.Success))
			{
				bMultiCast = true;

				// An opcode of 0 means "no caller opcode", so the broadcast set-ethinfo opcode is
				// used as the queue tag.
				uint sm_opcode_temp = ((sm_opcode == 0) ? (uint)DevOpcode.BROADCAST_SET_ETHINFO : sm_opcode);
				// Firmware that supports unicast and a device on the app's subnetwork get the
				// device's current address as destination; in every other case null is passed.
				if (this.FWRevision >= WCommon.CommonDef.GetFWRevChange(RevChange.UNICAST_MSG))
				{
					if (IMInSWSubnetwork())
					{
						renmerel.EnqueueMulticastMsg(this.GetHashCode(), sm_opcode_temp,
							this.devinfo.comm_info.Address,
							sendmsg, sendlen, retlen);
					} else
					{
						renmerel.EnqueueMulticastMsg(this.GetHashCode(), sm_opcode_temp,
							null,
							sendmsg, sendlen, retlen);
					}
				}
				else
				{
					renmerel.EnqueueMulticastMsg(this.GetHashCode(), sm_opcode_temp, null,
						sendmsg, sendlen, retlen);
				}
			}
			else
			{
				// A failed build becomes Msgnotqueued, so callers see one code for "nothing sent".
				eret = ErrorLog.Msgnotqueued;
			}
			return eret;
		}

		/// <summary>
		/// Interprets the set-IP reply and decides whether to reconnect. bShowMessageBox is stored
		/// on the instance because RestartTCP_Return, possibly reached later, reads it to decide on
		/// error dialogs.
		/// </summary>
		public ErrorLog DevMsg_SendNewAddress_Return(bool bMulticast, byte[] msg, int len,
			byte[] currIP, bool bChangeOnlyDHCP, uint sm_opcode, bool bShowMessageBox)
		{
			byte[] commIP = new byte[4];
			bool bActivatedTCP = false;
			this.bShowMessageBox_onRestartTCP = bShowMessageBox;

			ErrorLog iret = ErrorLog.Interruptedbytheuser;

			// A reply of at least two bytes starting with two zero bytes counts as success without
			// parsing; the wait bar is stopped only for calls without a caller opcode.
			if ((len > 1) && (msg[0] == 0) && (msg[1] == 0))
			{
				if ((sm_opcode == 0))
				{
					waitbar.StopWaitBar();
				}
				iret = ErrorLog.Success;
				return iret;
			}

			// Start to process parsing messages.
			iret = (ErrorLog)MsgParserWrap.Parse_SendNewIP(bMulticast, this.devinfo.boardInfo.SN,
				msg, len, ref commIP, ref bActivatedTCP);

			// The serial number sits after a 6-byte header in multicast replies and a 1-byte
			// header otherwise. For a multicast reply the check needs at least 14 bytes (6 + 8);
			// shorter replies skip it. A mismatch returns Wrongsender even if parsing succeeded.
			int snOffset = (bMulticast) ? 6 : 1;
			if ((msg.Length >= snOffset + 8) && (BitConverter.ToUInt64(msg, snOffset) != this.devinfo.boardInfo.SN))
			{
				return ErrorLog.Wrongsender;
			}

			bool bNeedTCPRestart = false;
			if ((iret == ErrorLog.Success))
			{
				int needToUpdateNetwork = 1;
				// If the IP the device reports differs from the caller's current IP, the result
				// becomes Changeipfailed unless only DHCP was meant to change; either way a TCP
				// restart is marked.
				if ((currIP[0] != commIP[0])
					|| (currIP[1] != commIP[1])
					|| (currIP[2] != commIP[2])
					|| (currIP[3] != commIP[3]))
				{
					if (!bChangeOnlyDHCP)
					{
						iret = ErrorLog.Changeipfailed;
					}
					bNeedTCPRestart = true;
				}

				// The reported address is stored when a restart is marked or it differs from the
				// stored one. Only non-fast devices then disable keep-alive, reconnect and return
				// Needtcprestart; RestartTCP_Return is not called from here once a restart is
				// marked.
				if ((bNeedTCPRestart)
					|| (this.devinfo.comm_info.Address[0] != commIP[0])
					|| (this.devinfo.comm_info.Address[1] != commIP[1])
					|| (this.devinfo.comm_info.Address[2] != commIP[2])
					|| (this.devinfo.comm_info.Address[3] != commIP[3]))
				{
					this.devinfo.comm_info.Address = commIP;

					if (!this.IsFast)
					{
						this.DisableKeepAlive(true, (uint)DevOpcode.BROADCAST_SET_ETHINFO);
						bNeedTCPRestart = true;
						this.RestartTCP(sm_opcode);
						iret = ErrorLog.Needtcprestart;
					}
				}

				if ((needToUpdateNetwork == 0))
				{
					iret = ErrorLog.Reconnectfailed;
				}
			}
			else if ((iret == ErrorLog.Interruptedbytheuser))
			{// Even if device doesn't return sending message to the app when user sets DHCP.
				// Interruptedbytheuser is turned into Success here.
				iret = ErrorLog.Success;
			}

			// Without a restart the wait bar and follow-up work are finished at once, but only for
			// calls tagged with opcode 0 or the broadcast set-ethinfo opcode.
			if (!bNeedTCPRestart)
			{
				if ((sm_opcode == 0) || (sm_opcode == DevOpcode.BROADCAST_SET_ETHINFO))
				{
					RestartTCP_Return(iret);
				}
			}

			return iret;
		}

		public void GetValidIP(NetworkInfoMan network_info, byte[] submask, byte[] gateway)
		{
			Array.Copy(network_info.Submask, submask, 4);
			bool hasServerValue = false;
			if ((submask[0] != 0) || (submask[1] != 0) || (submask[2] != 0) || (submask[3] != 0))
			{
				if ((submask[0] != 255) || (submask[1] != 255) || (submask[2] != 255) || (submask[3] != 255))
				{
					hasServerValue = true;
				}
			}
			if (!hasServerValue)
			{
				Array.Copy(this.devinfo.comm_info.subnetmask, submask, 4);
			}

			Array.Copy(network_info.Gateway, gateway, 4);
			hasServerValue = false;
			if ((gateway[0] != 0) || (gateway[1] != 0) || (gateway[2] != 0) || (gateway[3] != 0))
			{
				if ((gateway[0] != 255) || (gateway[1] != 255) || (gateway[2] != 255) || (gateway[3] != 255))
				{
					if ((gateway[0] != 127) || (gateway[1] != 0) || (gateway[2] != 0) || (gateway[3] != 1))
					{
						hasServerValue = true;
					}
				}
			}
			if (!hasServerValue)
			{
				Array.Copy(this.devinfo.comm_info.gateway, gateway, 4);
			}
		}

		/// <summary>
		/// Queues a reconnect to the device's currently stored address on the default device port
		/// with the standard attempt limit, so the address must be updated before calling this.
		/// </summary>
		public void RestartTCP(uint sm_opcode)
		{
			renmerel.DevMsg_ConnectDevice(
					this.SN, this.devinfo.comm_info.Address, WCommon.CommonDef.DEFAULT_DEVPORT_COMM,
					this.devinfo.Name, WCommon.CommonDef.CONNECTSOCKET_MAXATTEMPT, this, sm_opcode,
					true, true, true);
		}

		/// <summary>
		/// Finishes an address change: stops the wait bar, marks the setup unsaved and checks for
		/// address conflicts on success, or shows an error dialog on failure when the stored
		/// message-box flag allows it. Returns ret unchanged.
		/// </summary>
		public ErrorLog RestartTCP_Return(ErrorLog ret)
		{
			waitbar.StopWaitBar();

			bool needToGateway = false;
			if ((ret == ErrorLog.Success))
			{
				// If there is wrong IP reported before, after setting proper GateWay, it goes proper directly, 
				// It shouldn't save changing to the device because it will be saved later. 
				renmerel.SetUnsaved();

				// Fast devices pass 0 and others -1 as FindConflicts' second argument.
				renmerel.FindConflicts(null, this.IsFast ? 0 : -1);
			}
			else
			{
				needToGateway = true;
			}

			if ((needToGateway && this.bShowMessageBox_onRestartTCP))
			{
				// A failed IP change on a DHCP device gets its own message; any other failure
				// shows the generic network error with the ErrorLog code as its argument.
				if ((ret == ErrorLog.Changeipfailed) && (this.devinfo.comm_info.bUseDHCP))
				{
					renmerel.ShowMessageBox(MessageBoxType.Warning,
						MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.Disableauthority),
						null, false, null);
				}
				else
				{
					int[] error = new int[1] { (int)ret };
					renmerel.ShowMessageBox(MessageBoxType.Warning,
						MessageBoxButton.OK, renmerel.lang.GetMsg(MsgID.ErrorProcessingNetwork), error,
						null, false, null);
				}
			}

			// After a successful change, an incompatible device in the V2_Module state is
			// rediscovered at its new address; the 8-byte buffer carries the IPv4 address in its
			// first 4 bytes and zeros after.
			if (ret == ErrorLog.Success && IsIncompatible
				&& Inconsistent == InconsistentState.V2_Module)
			{
				var destIP = new byte[8];
				Array.Copy(this.devinfo.comm_info.Address, destIP, 4);
				renmerel.DiscoveryDevice(DiscoveryMode.byIP, destIP, false, null);
			}

			return ret;
		}

		/// <summary>
		/// Only clears the local sync and first-change-live flags; no message is sent and the
		/// result is always Success.
		/// </summary>
		public ErrorLog DevMsg_SetOffline()
		{
			ErrorLog ret = ErrorLog.Success;

			this.devinfo.IsSync = false;
			this.devinfo.bFirstChangeLive = false;
			return ret;
		}


		/// <summary>
		/// Queues a start-streaming message, tagged with the device's current async settings. Gen0
		/// and disconnected devices get Success without a message, and queued messages also return
		/// Success.
		/// </summary>
		public ErrorLog DevMsg_StartStreaming(uint sm_opcode = 0)
		{
			ErrorLog ret = ErrorLog.Success;
			if ((this.devinfo.Gender == DeviceGender.Generation0))
			{
				return ret;
			}
			else if ((this.devinfo.Gender == DeviceGender.NotConnected))
			{
				return ret;
			}

			AsyncModeMan async_mode = new AsyncModeMan(this.devinfo.@async.bAllMsg,
				this.devinfo.@async.bMultiPkg, false);

			byte[] msg = null;
			int sendlen = 0;
			int retlen = 0;

			MsgFactoryWrap.Create_SetStartStreaming(this.Protocol, out msg, ref sendlen, ref retlen);
			renmerel.EnqueueMsg(this, sm_opcode, PayloadVerMan.Standard, msg, sendlen, retlen,
				this.devinfo.ID, async_mode, -1, -1, DevicePauseStreaming.Disable, 5000);
			return ret;
		}

		/// <summary>
		/// Mirror of DevMsg_StartStreaming using the stop-streaming payload, with the same early
		/// returns and result.
		/// </summary>
		public ErrorLog DevMsg_StopStreaming(uint sm_opcode = 0)
		{
			ErrorLog ret = ErrorLog.Success;
			if ((this.devinfo.Gender == DeviceGender.Generation0))
			{
				return ret;
			}
			else if ((this.devinfo.Gender == DeviceGender.NotConnected))
			{
				return ret;
			}

			AsyncModeMan async_mode = new AsyncModeMan(this.devinfo.@async.bAllMsg,
				this.devinfo.@async.bMultiPkg, false);

			byte[] msg = null;
			int sendlen = 0;
			int retlen = 0;

			MsgFactoryWrap.Create_SetStopStreaming(this.Protocol, out msg, ref sendlen, ref retlen);
			renmerel.EnqueueMsg(this, sm_opcode, PayloadVerMan.Standard, msg, sendlen, retlen,
				this.devinfo.ID, async_mode, -1, -1, DevicePauseStreaming.Disable, 5000);
			return ret;
		}

		/// <summary>
		/// Tears down the link: disables keep-alive, queues the disconnect, logs it, clears the
		/// handle and marks the device offline. Gen0 and disconnected devices return Success with
		/// no action.
		/// </summary>
		public ErrorLog DevMsg_Disconnect(bool bPostEvent = false, bool bCleraARP = false)
		{
			if ((this.devinfo.Gender == DeviceGender.Generation0))
			{
				return ErrorLog.Success;
			}
			else if ((this.devinfo.Gender == DeviceGender.NotConnected))
			{
				return ErrorLog.Success;
			}

			ErrorLog ret = ErrorLog.Success;
			// bPostEvent picks which of two log codes is used, and the same code is passed to
			// DisableKeepAlive.
			uint description = (bPostEvent) ? 0x8041U : 0x8034U;
			DisableKeepAlive(true, description);
			renmerel.EnqueueDisconnectDevice(this.GetHashCode());
			// The log runs before the handle is cleared, so it records the handle that was in use.
			renmerel.logman.Log(description, (int)this.SN, 0, 0, 0, 0, 0, (uint)(int)this.devinfo.comm_info.handle, this.devinfo.Name, null);

			// Clearing the handle after queueing keeps later code from using the old connection
			// handle.
			this.devinfo.comm_info.handle = IntPtr.Zero;

			DevMsg_SetOffline();
			return ret;
		}
		#endregion //MESSAGES
	}
}
