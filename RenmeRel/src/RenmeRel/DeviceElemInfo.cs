/*
 * Wraps a DeviceParams as a bindable list row. The constructor reads the ID, name, address and
 * serial number from it and formats the firmware version and type labels. UpdateStringStatus maps
 * an update status to a localized text, an LED status number and the download-button flag. Each
 * bindable setter raises PropertyChanged only when its value changes, so repeating the same status
 * sends no notifications. The chosen status is kept in the public Status field, which
 * UpdateStringStatus_ifNeedFix reuses to bring back the normal text when no hardware fix is
 * needed.
 */
using Xamarin.Forms;
using XF_CoreShared;

namespace RenmeRel
{
	public class DeviceElemInfo : System.ComponentModel.INotifyPropertyChanged
	{
		public int ID { get; set; }

		/// <summary>
		/// fwver and fwtype back FWVerString and FWTypeString and start empty, so the first
		/// non-empty value set by SetFWInfo raises a change notification.
		/// </summary>
		private string fwver = string.Empty;
		private string fwtype = string.Empty;
		public string Address { get; set; }
		private string name;
		private string status_string;
		private bool bShowDownloadBtn;
		private int ledstatus;
		/// <summary>
		/// Backing value for SN; its setter keeps SN_String in step with it.
		/// </summary>
		private ulong sn = 0;
		/// <summary>
		/// Plain auto-property with no change notification, so a bound view sees a new serial
		/// string only if it reads the property again.
		/// </summary>
		public string SN_String { get; set; } = string.Empty;

		/// <summary>
		/// update_avail and update_NOT_avail share the values of upd_available and updated, so they
		/// hit the same switch cases and show the same text and LED.
		/// </summary>
		public enum StatusStringEnum
		{
			check_upd = 0,
			upd_available = 1,
			updating = 2,
			updated = 3,
			error = 4,
			incomplete = 5,
			update_avail = upd_available,
			update_NOT_avail = updated
		};

		/// <summary>
		/// Public field without notification, written by UpdateStringStatus and read back by
		/// UpdateStringStatus_ifNeedFix.
		/// </summary>
		public StatusStringEnum Status = StatusStringEnum.check_upd;

		public DeviceParams device;

		/// <summary>
		/// Needs dev.devinfo with comm_info, boardInfo and fwInfo set. Application.Current must
		/// also be the updater App, because the status call below reads that App's language object.
		/// </summary>
		public DeviceElemInfo(DeviceParams dev)
		{
			device = dev;

			ID = dev.ID;
			Name = dev.Name;
			Address = dev.devinfo.comm_info.AddressString;
			SN = dev.devinfo.boardInfo.SN;
			var stmp = string.Empty;
			Utility.CreateSNString(SN, ref stmp, false);
			SN_String = stmp;

			ShowDownload = false;
			waitbar = new WaitingParams();

			UpdateStringStatus(StatusStringEnum.check_upd);

			fwver = string.Empty;
			fwtype = string.Empty;
			SetFWInfo(dev.devinfo.fwInfo);
			isSelected = false;
		}

		/// <summary>
		/// With bNeedHWFix true, this shows the reset message with LED 1 but leaves Status
		/// unchanged. A later call with false then restores the text for the saved status.
		/// ShowDownload is not touched on the true path.
		/// </summary>
		public void UpdateStringStatus_ifNeedFix(bool bNeedHWFix)
		{
			var App = Xamarin.Forms.Application.Current as XF_FWUpdaterSOLNEREX.App;
			if (bNeedHWFix == true)
			{
				LedStatus = 1;
				StatusString = App.renmerel.lang.GetLabel(LabelID.board_check_message_rst_is_on);
			}
			else
			{
				UpdateStringStatus(Status);
			}
		}

		/// <summary>
		/// Requires Application.Current to be XF_FWUpdaterSOLNEREX.App; any other app type leaves App
		/// null and the label lookup throws.
		/// </summary>
		public void UpdateStringStatus(StatusStringEnum st)
		{
			var App = Xamarin.Forms.Application.Current as XF_FWUpdaterSOLNEREX.App;
			Status = st;
			// LED mapping: check_upd gives 0, upd_available and updating give 1, updated gives 2,
			// incomplete and error give 3.
			switch (st)
			{
				case StatusStringEnum.check_upd:
					StatusString = App.renmerel.lang.GetLabel(LabelID.SOLNEREXUpdaterMessage3_CheckUpd);
					LedStatus = 0;
					ShowDownload = false;
					break;
				case StatusStringEnum.upd_available:
					StatusString = App.renmerel.lang.GetLabel(LabelID.SOLNEREXUpdaterMessage_UpdateAvailable);
					LedStatus = 1;
					ShowDownload = false;
					break;
				case StatusStringEnum.updating:
					StatusString = App.renmerel.lang.GetLabel(LabelID.SOLNEREXDownloadingMessage_Downloading);
					LedStatus = 1;
					ShowDownload = false;
					break;
				case StatusStringEnum.updated:
					StatusString = App.renmerel.lang.GetLabel(LabelID.SOLNEREXDownloadingMessage_Passed);
					LedStatus = 2;
					ShowDownload = false;
					break;
				case StatusStringEnum.incomplete:
					StatusString = App.renmerel.lang.GetLabel(LabelID.SOLNEREXDownloadingMessage_BInt);
					LedStatus = 3;
					ShowDownload = false;
					break;
				case StatusStringEnum.error:
					StatusString = App.renmerel.lang.GetLabel(LabelID.SOLNEREXDownloadingMessage_Failed);
					LedStatus = 3;
					ShowDownload = false;
					break;
				// Reached only for values outside the named members, such as (StatusStringEnum)7;
				// it clears the text but leaves ShowDownload as it was.
				default:
					StatusString = "";
					LedStatus = 0;
					break;
			}
		}

		public ulong SN
		{
			get
			{
				return sn;
			}
			// Rebuilds SN_String on every assignment, even with the same number, and raises no
			// PropertyChanged.
			set
			{
				sn = value;
				var tmp_sn_str = string.Empty;
				Utility.CreateSNString(sn, ref tmp_sn_str, false);
				SN_String = tmp_sn_str;
			}
		}

		public void SetFWInfo(FirmwareInfo info)
		{
			if (info.type == XF_CoreCommon.WCommon.FWType.Bootloader)
				FWVerString = LanguageManager.Instance.GetLabel(LabelID.bootloader_in_reset_label);
			else
				FWVerString = info.version.Major.ToString() + "." + info.version.Minor.ToString() + "." + info.version.Build.ToString() + "." + info.version.Revision.ToString();

			var tmp_fwtype = string.Empty;
			if (info.type == XF_CoreCommon.WCommon.FWType.Bootloader)
			{
				tmp_fwtype = LanguageManager.Instance.GetLabel(LabelID.bootloader_in_reset_label);
			}
			else if (info.type == XF_CoreCommon.WCommon.FWType.SOLNEREX_Spk)
			{
				tmp_fwtype = LanguageManager.Instance.GetLabel(LabelID.fwinfo_app_solnerex_spk);
			}
			else if (info.type == XF_CoreCommon.WCommon.FWType.SOLNEREX_Sub)
			{
				tmp_fwtype = LanguageManager.Instance.GetLabel(LabelID.fwinfo_app_solnerex_sub);
			}
			else
			{
				tmp_fwtype = LanguageManager.Instance.GetLabel(LabelID.unknown_word);
			}

			FWTypeString = tmp_fwtype;

		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Handlers run synchronously on the calling thread before the setter returns.
		/// </summary>
		public void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}
		public string Name
		{
			get { return name; }
			set
			{
				if (name != value)
				{
					name = value;
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Name"));
				}
			}
		}

		public string StatusString
		{
			get { return status_string; }
			set
			{
				if (status_string != value)
				{
					status_string = value;
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("StatusString"));
				}
			}
		}

		public bool ShowDownload
		{
			get { return bShowDownloadBtn; }
			set
			{
				if (bShowDownloadBtn != value)
				{
					bShowDownloadBtn = value;
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ShowDownload"));
				}
			}
		}

		public int LedStatus
		{
			get
			{
				return ledstatus;
			}
			set
			{
				if (ledstatus != value)
				{
					ledstatus = value;
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LedStatus"));
				}
			}
		}

		public string FWVerString
		{
			get { return fwver; }
			set
			{
				if (fwver != value)
				{
					fwver = value;
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("FWVerString"));
				}
			}
		}

		public string FWTypeString
		{
			get { return fwtype; }
			set
			{
				if (fwtype != value)
				{
					fwtype = value;
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("FWTypeString"));
				}
			}
		}

		/// <summary>
		/// Created once in the constructor; only this class or a subclass can replace it.
		/// </summary>
		public WaitingParams waitbar { get; protected set; }


		/// <summary>
		/// Starts false, and the constructor sets it to false again through the field, so no
		/// notification is raised.
		/// </summary>
		private bool isSelected;
		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				if (isSelected != value)
				{
					isSelected = value;
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsSelected"));
				}
			}
		}

	}
}
