/*
 * Shows the discovered devices in a grid and drives firmware updates and parameter sends for the
 * selected one, working through the app-wide object reached as nt.renmerel. UpdateDeviceList
 * copies that object's device list into ViewModel.DevList, matching rows by serial number, so
 * existing rows are updated in place. The UpdateGUI_on* callbacks, NotifyWaitBar and the error
 * handlers each find the row with the device's SN and change its status string or progress. The
 * first visible BoardSwapWizardUI in child_list also receives wizard events. Code that changes the
 * selection itself sets bSuppressListNotifications for the duration, so the left-click handler
 * ignores the resulting notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF_FWUpdaterSOLNEREX.CustomControls;
using XF_FWUpdaterSOLNEREX.ChildUI;
using XF_FWUpdaterSOLNEREX.Interfaces;
using XF_CoreCommon;
using XF_CoreShared;
using XF_CoreMessages;
using System.Collections.ObjectModel;
using RenmeRel;
using PrisaRa;

namespace XF_FWUpdaterSOLNEREX
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MainPage : ContentPage
	{
		#region xaml pagers
		/// <summary>
		/// View models for the embedded child views, created once in the constructor and assigned
		/// to those views there.
		/// </summary>
		ChildUI.GeneralSettingsViewModel GenSettVM;
		ChildUI.CreditsViewModel CreditsVM;
		ChildUI.BoardSwapWizardViewModel BoardSwapWizardVM;
		ChildUI.EnterSpeakerSNViewModel EnterSpeakerSNVM;
		#endregion

		#region MessageBox params
		XF_CoreShared.MsgBoxInfo msgbox_info;
		#endregion
		/// <summary>
		/// Child UIs checked when device events arrive; only visible children are updated, and
		/// wizard events go to the first visible BoardSwapWizardUI.
		/// </summary>
		public List<GenericChildUI> child_list;
		#region Discovery device params
		
		/// <summary>
		/// True only while code moves the selection between rows; GridDevice_LeftClicked returns
		/// early while it is set, so selection made by code is not treated as a user click.
		/// </summary>
		bool bSuppressListNotifications;
		/// <summary>
		/// Backed by BindingContext, so the getter returns null if BindingContext holds something
		/// other than a MainPageViewModel.
		/// </summary>
		public MainPageViewModel ViewModel
		{
			get => this.BindingContext as MainPageViewModel;
			private set => this.BindingContext = value;
		}
		/// <summary>
		/// Device of the row last right-clicked; reset to null on every right click and set only
		/// when a matching row is found.
		/// </summary>
		RenmeRel.DeviceParams device_menu;
		/// <summary>
		/// Starts false and is set on the first OnAppearing, so the software version check runs
		/// once per page instance.
		/// </summary>
		bool bFirstRender;
		public bool NeedBassWarning { get; set; }
		#endregion  // Discovery device params

		#region Ctor & dtor
		public MainPage()
		{
			InitializeComponent();
			GRID_device.ItemTemplate = new DataTemplate(LoadDataTemplate);

			// The view model must exist before the commands, DevList and menus below are assigned
			// to it, because the setter replaces BindingContext.
			ViewModel = new MainPageViewModel();
			// Both commands receive every grid click; each handler checks args.bRight itself and
			// ignores the other button.
			ViewModel.GridDevice_RightClickedCommand = new Command<CustomClickedEventArgs>(args => GridDevice_RightClicked(args));
			ViewModel.GridDevice_LeftClickedCommand = new Command<CustomClickedEventArgs>(args => GridDevice_LeftClicked(args));

			GenSettVM = new XF_FWUpdaterSOLNEREX.ChildUI.GeneralSettingsViewModel();
			CreditsVM = new XF_FWUpdaterSOLNEREX.ChildUI.CreditsViewModel();
			BoardSwapWizardVM = new XF_FWUpdaterSOLNEREX.ChildUI.BoardSwapWizardViewModel();
			EnterSpeakerSNVM = new XF_FWUpdaterSOLNEREX.ChildUI.EnterSpeakerSNViewModel();

			this.SettingsUI.ViewModel = GenSettVM;
			this.CreditsUI.ViewModel = CreditsVM;
			this.BoardSwapWizardUI.ViewModel = BoardSwapWizardVM;
			this.EnterSpeakerSNUI.ViewModel = EnterSpeakerSNVM;

			// The popup stays hidden until GridDevice_RightClicked shows it at the click position.
			PopupMenu.Hide();

			msgbox_info = new XF_CoreShared.MsgBoxInfo();
			child_list = new List<GenericChildUI>();
			#region Discovery device params
			ViewModel.DevList = new ObservableCollection<DeviceElemInfo>();
			device_menu = null;
			#endregion
			// Assumes Application.Current is this app's App; renmerel supplies the localized
			// labels, the admin flag and the device state used throughout the page.
			App nt = Xamarin.Forms.Application.Current as App;
			Title = nt.renmerel.lang.GetLabel(XF_CoreShared.LabelID.eTitle);
			// Admin mode also adds the Admin menu below and shows the distributor disclaimer.
			if (nt.renmerel.admin.IsManAdminON) 
				Title += " for Distributors";


			// The Languages entry has no click handler; AddMenuLanguage_Items fills its submenu
			// once GetMenuItem finds it by ID.
			List<RenmeRel.CustomControls.MenuItem> ml_fileMenu = new List<RenmeRel.CustomControls.MenuItem>()
			{
				new RenmeRel.CustomControls.MenuItem(RenmeRel.CustomControls.MenuItemID.NetworkSettings, nt.renmerel.lang.GetLabel(LabelID.eNetworkSettings), FileMenu_NetworkSettings),
				new RenmeRel.CustomControls.MenuItem(RenmeRel.CustomControls.MenuItemID.FeedbackEmail, nt.renmerel.lang.GetLabel(LabelID.eFeedbackReport), FileMenu_Feedback),
				new RenmeRel.CustomControls.MenuItem(RenmeRel.CustomControls.MenuItemID.Languages, nt.renmerel.lang.GetLabel(LabelID.eLanguage)),
				new RenmeRel.CustomControls.MenuItem(RenmeRel.CustomControls.MenuItemID.Credits, nt.renmerel.lang.GetLabel(LabelID.eCredits), FileMenu_Credits),
				new RenmeRel.CustomControls.MenuItem(RenmeRel.CustomControls.MenuItemID.Close, nt.renmerel.lang.GetLabel(LabelID.eClose), FileMenu_Close)
			};
			RenmeRel.CustomControls.MenuItem item = ViewModel.GetMenuItem(ml_fileMenu, RenmeRel.CustomControls.MenuItemID.Languages);
			if (item != null)
			{
				AddMenuLanguage_Items(item);
			}
			// The root caption "File" is a literal and is not localized, unlike its entries.
			ViewModel.FileMenuItem = new RenmeRel.CustomControls.MenuItem(RenmeRel.CustomControls.MenuItemID.File, "File", null, ml_fileMenu);
			#region create menu options
			// OptionsMenuItem is set only in admin mode; otherwise this constructor leaves it
			// untouched.
			if (nt.renmerel.admin.IsManAdminON)
			{
				List<RenmeRel.CustomControls.MenuItem> ml_adminMenu = new List<RenmeRel.CustomControls.MenuItem>()
				{
					new RenmeRel.CustomControls.MenuItem(RenmeRel.CustomControls.MenuItemID.BoardSwap, nt.renmerel.lang.GetLabel(LabelID.eBoardSwap), AdminMenu_BoardSwap),
					new RenmeRel.CustomControls.MenuItem(RenmeRel.CustomControls.MenuItemID.LEDTest, nt.renmerel.lang.GetLabel(LabelID.eLEDTest), AdminMenu_LEDTest)
				};
				ViewModel.OptionsMenuItem = new RenmeRel.CustomControls.MenuItem(RenmeRel.CustomControls.MenuItemID.Admin, "Admin", null, ml_adminMenu);
			}
			#endregion
			LBL_progressbar.Text = nt.renmerel.lang.GetLabel(LabelID.eControlBridgeHDD_DetectionOngoing);
			BTN_discovery.Text = nt.renmerel.lang.GetLabel(LabelID.eDiscovery);
			BTN_updfw.Text = nt.renmerel.lang.GetLabel(LabelID.eUpdateFirmware);
			BTN_loadfile.Text = nt.renmerel.lang.GetLabel(LabelID.eLoadFile);
			LBL_logheader.Text = nt.renmerel.lang.GetLabel(LabelID.eEventLog);
			LBL_options.Text = nt.renmerel.lang.GetLabel(LabelID.eOptions);
			LBL_standby.Text = nt.renmerel.lang.GetLabel(LabelID.eFrontPanelLedMasterDim);
			this.COL_name.Text = nt.renmerel.lang.GetLabel(LabelID.eDeviceName);
			this.COL_fwver.Text = nt.renmerel.lang.GetLabel(LabelID.eFWVersion);
			this.COL_statusstr.Text = nt.renmerel.lang.GetLabel(LabelID.ePanelFWUpdating);
			this.COL_ledstatus.Text = nt.renmerel.lang.GetLabel(LabelID.eLedStatus);
			this.MLT_disclaimer_distr.IsVisible = nt.renmerel.admin.IsManAdminON;
		}
		/// <summary>
		/// OnAppearing can run every time the page is shown; bFirstRender limits the version check
		/// to the first time.
		/// </summary>
		protected override void OnAppearing()
		{
			base.OnAppearing();
			if (bFirstRender)
				return;
			bFirstRender = true;
			App nt = Xamarin.Forms.Application.Current as App;
			nt.renmerel.CheckNewSWVersion();

		}
		#endregion

		#region Message Box

		/// <summary>
		/// Uses the IMessageBox implementation registered with DependencyService; if none is
		/// registered it returns Cancel without showing anything, which Close treats as not
		/// confirmed.
		/// </summary>
		public MessageBoxResult ShowMessageBox(Page hWnd, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxType type, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxButton button, 
			string text, string caption = null, bool bDontShowAgain = false, MessageBoxResult? defres = null)
		{
			XF_FWUpdaterSOLNEREX.Interfaces.IMessageBox msgbox = DependencyService.Get<XF_FWUpdaterSOLNEREX.Interfaces.IMessageBox>();
			if (msgbox == null)
				return MessageBoxResult.Cancel;

			return msgbox.ShowMessageBox(hWnd, type, button, text, caption, bDontShowAgain, defres);
		}
		
		#endregion // Message Box

		#region Discovery device functions
		/// <summary>
		/// Moves the selection flag to the row whose SN matches the current device; if no row
		/// matches, the selection stays as it was. With bUpdateOnlyRow true only that resync
		/// happens. Otherwise it refreshes the standby panel, enables the update and load buttons,
		/// and goes through the visible children: a child whose CurrDevice is real is refreshed,
		/// any other is closed, and a child with a null CurrDevice is left alone.
		/// </summary>
		public void UpdateGUI_onSetCurrDevice(bool bUpdateOnlyRow = false)
		{
			App nt = Xamarin.Forms.Application.Current as App;

			foreach (DeviceElemInfo item in ViewModel.DevList)
			{
				if (nt.renmerel.CurrentDevice.SN == item.SN)
				{
					// The old row is cleared before the new one is flagged, so at most one row
					// stays marked IsSelected.
					bSuppressListNotifications = true;
					if (ViewModel.SelectedDev != null)
						ViewModel.SelectedDev.IsSelected = false;
					ViewModel.SelectedDev = item;
					if (ViewModel.SelectedDev != null)
						ViewModel.SelectedDev.IsSelected = true;
					bSuppressListNotifications = false;
					break;
				}
			}
			if (bUpdateOnlyRow)
				return;
			UpdateDevicePanel();
			this.BTN_updfw.IsEnabled = true;
			this.BTN_loadfile.IsEnabled = true;

			foreach (var child in child_list)
			{
				if (child.IsVisible)
				{
					if (child.CurrDevice != null)
					{
						if (child.CurrDevice.IsReal)
							child.UpdateUI();
						else
							child.Close();
					}
				}
			}
		}
		/// <summary>
		/// Adds only real or rescue-mode devices. Known rows are updated in place and new rows are
		/// appended, while their SNs are collected; rows whose SN was not collected are removed at
		/// the end. Example: DevList A,B and devices B,C both real gives B updated, C added, A
		/// removed, leaving B,C.
		/// </summary>
		public void UpdateDeviceList()
		{
			App nt = Xamarin.Forms.Application.Current as App;
			bool bCurrentExist = false;
			List<ulong> list = new List<ulong>();
			foreach (var dev in nt.renmerel.devices_list)
			{
				if (dev.IsReal || dev.IsInRescueMode)
				{
					DeviceElemInfo item = null;
					foreach (DeviceElemInfo item2 in ViewModel.DevList)
					{
						if (item2.SN == dev.SN)
						{
							item2.ID = dev.ID;
							item2.Name = dev.Name;
							item2.Address = dev.devinfo.comm_info.AddressString;
							item2.SetFWInfo(dev.devinfo.fwInfo);
							item = item2;
							break;
						}
					}

					if (item == null)
					{
						// The SN string is built only when a row is created; later passes refresh
						// ID, name, address and firmware info but not SN_String.
						item = new DeviceElemInfo(dev);
						item.SN = dev.SN;
						string sn_str = string.Empty;
						Utility.CreateSNString(item.SN, ref sn_str);
						item.SN_String = sn_str;
						item.ID = dev.ID;
						item.Name = dev.Name;
						item.Address = dev.devinfo.comm_info.AddressString;
						item.SetFWInfo(dev.devinfo.fwInfo);
						ViewModel.DevList.Add(item);
					}

					list.Add(item.SN);

					// If several devices report IsCurrent, the last one in devices_list ends up
					// selected.
					if (dev.IsCurrent)
					{
						bCurrentExist = true;
						bSuppressListNotifications = true;
						if (ViewModel.SelectedDev != null)
							ViewModel.SelectedDev.IsSelected = false;
						ViewModel.SelectedDev = item;
						if (ViewModel.SelectedDev != null)
							ViewModel.SelectedDev.IsSelected = true;
						bSuppressListNotifications = false;
					}
				}
			}

			// When no shown device is current, the first row is selected so the grid always has a
			// selection while it has rows.
			if ((!bCurrentExist) && (ViewModel.DevList.Count > 0))
			{
				bSuppressListNotifications = true;
				if (ViewModel.SelectedDev != null)
					ViewModel.SelectedDev.IsSelected = false;
				ViewModel.SelectedDev = ViewModel.DevList[0];
				if (ViewModel.SelectedDev != null)
					ViewModel.SelectedDev.IsSelected = true;
				bSuppressListNotifications = false;
			}

			// Iterating backwards lets rows be removed without shifting the indexes still to be
			// visited.
			for (int i = ViewModel.DevList.Count - 1; i >= 0; i--)
			{
				if (!list.Contains(ViewModel.DevList[i].SN))
					ViewModel.DevList.Remove(ViewModel.DevList[i]);
			}
			UpdateDevicePanel();
		}
		/// <summary>
		/// Maps the current device's standby flag to toggle state 1 (on) or 0 (off), the same
		/// encoding SendNewParams reads back.
		/// </summary>
		public void UpdateDevicePanel()
		{
			App nt = Application.Current as App;
			this.MLT_device_standby.IsEnabled = true;
			this.MLT_device_standby.CurrState = nt.renmerel.CurrentDevice.devinfo.audio_settings.standby.bEnable ? 1 : 0;
		}
		/// <summary>
		/// Unless the board swap wizard is visible, a lost connection is treated like a failed
		/// firmware update (buttons re-enabled, row marked error), then the connection-lost message
		/// is shown.
		/// </summary>
		public void UpdateUI_onDevConnectionError(RenmeRel.DeviceParams dev, ErrorLog err)
		{
			if (!this.WizardBoardSwapUI_IsVisible)
				UpdateGUI_onUpdateFirmwareEnd(dev, err);
			App nt = Application.Current as App;
			nt.renmerel.ShowMessageBox(XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxType.Error, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxButton.OK, nt.renmerel.lang.GetMsg(XF_CoreShared.MsgID.eConnectionLost_RetryLater), null);
		}
		/// <summary>
		/// Only the first visible BoardSwapWizardUI gets the result; nothing happens if no wizard
		/// is visible.
		/// </summary>
		public void UpdateUI_onDevSyncAndExportEnds(ErrorLog err)
		{
			foreach (var child in child_list)
			{
				if ((child is BoardSwapWizardUI) && (child.IsVisible))
				{
					(child as BoardSwapWizardUI).onDevSyncAndExportEnds(err);
					break;
				}
			}
		}
		public void OnNotifyProcEvent(ProcEventMessage e)
		{
			foreach (GenericChildUI child in child_list)
			{
				if ((child is BoardSwapWizardUI) && (child.IsVisible))
				{
					(child as BoardSwapWizardUI).OnNotifyProcEvent(e);
					break;
				}
			}
		}
		/// <summary>
		/// Walks backwards so each row can be removed right after DSPSendCommand is sent to its
		/// device.
		/// </summary>
		public void RemoveAllDevice()
		{
			App nt = Application.Current as App;
			for (int i = ViewModel.DevList.Count-1; i >= 0; i--)
			{
				var item = ViewModel.DevList[i];
				nt.renmerel.DSPSendCommand(0, true, 65316, 0, 0, 0, 0, item.device);
				ViewModel.DevList.Remove(item);
			}
		}
		/// <summary>
		/// The break right after Remove is required: continuing a foreach over a modified
		/// ObservableCollection throws. The command is sent even when no row matched.
		/// </summary>
		public void OnConnectionError(RenmeRel.DeviceParams dev)
		{
			foreach (DeviceElemInfo item in ViewModel.DevList)
			{
				if (item.SN == dev.SN)
				{
					ViewModel.DevList.Remove(item);
					break;
				}
			}
			App nt = Application.Current as App;
			nt.renmerel.DSPSendCommand(0, true, 65316, 0, 0, 0, 0, dev);
		}

		/// <summary>
		/// Does nothing unless the device has a row. On success it starts a new firmware version
		/// check for the device; on any other result the row shows the error status.
		/// </summary>
		public void UpdateGUI_onUpdateFirmwareEnd(RenmeRel.DeviceParams dev, ErrorLog err)
		{
			App nt = Application.Current as App;
			foreach (DeviceElemInfo item in ViewModel.DevList)
			{
				if (item.SN == dev.SN)
				{
					EnableControl(true);
					
					if (err == ErrorLog.Success)
						nt.renmerel.CheckNewFWVersion(dev, true, false);
					else
					{
						item.UpdateStringStatus(DeviceElemInfo.StatusStringEnum.error);
					}
					break;
				}
			}
		}
		/// <summary>
		/// The three buttons are toggled together: disabled while an update starts and re-enabled
		/// when it ends or is incomplete.
		/// </summary>
		void EnableControl(bool bEnable)
		{
			this.BTN_discovery.IsEnabled = bEnable;
			this.BTN_updfw.IsEnabled = bEnable;
			this.BTN_loadfile.IsEnabled = bEnable;
		}
		public void UpdateGUI_onIncompleteStatus(RenmeRel.DeviceParams dev)
		{
			App nt = Xamarin.Forms.Application.Current as App;
			foreach (DeviceElemInfo item in ViewModel.DevList)
			{
				if (item.SN == dev.SN)
				{
					EnableControl(true);
					item.UpdateStringStatus(DeviceElemInfo.StatusStringEnum.incomplete);
					break;
				}
			}
		}
		/// <summary>
		/// While any row has the updating status, GridDevice_LeftClicked refuses to change the
		/// current device.
		/// </summary>
		public void UpdateGUI_onUpdateFirmwareStart(RenmeRel.DeviceParams dev)
		{
			App nt = Xamarin.Forms.Application.Current as App;
			foreach (DeviceElemInfo item in ViewModel.DevList)
			{
				if (item.SN == dev.SN)
				{
					EnableControl(false);
					item.UpdateStringStatus(DeviceElemInfo.StatusStringEnum.updating);
					break;
				}
			}
		}
		/// <summary>
		/// A null bUpdAvailable means the check is still pending and shows the checking status;
		/// true or false picks available or not available. The buttons are enabled for the current
		/// device even when no row matched.
		/// </summary>
		public void UpdateGUI_onCheckNewFW(RenmeRel.DeviceParams dev, bool? bUpdAvailable)
		{
			App nt = Application.Current as App;
			foreach (DeviceElemInfo item in ViewModel.DevList)
			{
				if (item.SN == dev.SN)
				{
					
					if (bUpdAvailable != null)
						item.UpdateStringStatus((bool)bUpdAvailable ? DeviceElemInfo.StatusStringEnum.update_avail : DeviceElemInfo.StatusStringEnum.update_NOT_avail);
					else
						item.UpdateStringStatus(DeviceElemInfo.StatusStringEnum.check_upd);
					break;
				}
			}
			if (dev.IsCurrent)
			{
				this.BTN_updfw.IsEnabled = true;
				this.BTN_loadfile.IsEnabled = true;
			}
		}

		/// <summary>
		/// Ignores val and always returns false.
		/// </summary>
		public bool UpdateDiscoveryIP_WaitBarValue(double val)
		{
			return false;
		}

		/// <summary>
		/// Returns true only when the visibility actually changes; for example, calling it with
		/// true while the bar is visible returns false.
		/// </summary>
		public bool ShowDiscoveryProgressBar(bool bShow)
		{
			if (ViewModel.IsWaitbarVisible != bShow)
			{
				ViewModel.IsWaitbarVisible = bShow;
				return true;
			}
			return false;
		}
		/// <summary>
		/// The platform cursor changes only if an ICursor service is registered, but the activity
		/// wheel is always shown; RestoreCursor reverses both.
		/// </summary>
		public void SetWaitCursor()
		{
			ICursor cursor = DependencyService.Get<ICursor>();
			if (cursor != null)
				cursor.SetWaitCursor();

			this.ActivityWheel.IsVisible = true;
			this.ActivityWheel.IsRunning = true;
		}

		public void RestoreCursor()
		{
			ICursor cursor = DependencyService.Get<ICursor>();
			if (cursor != null)
				cursor.SetArrowCursor();

			this.ActivityWheel.IsVisible = false;
			this.ActivityWheel.IsRunning = false;
		}


		/// <summary>
		/// Copies every progress field into the device's row, then passes the same source to the
		/// first visible board swap wizard.
		/// </summary>
		public void NotifyWaitBar(RenmeRel.DeviceParams dev, RenmeRel.WaitingParamsInterface src)
		{
			foreach (var item in ViewModel.DevList)
			{
				if (item.SN == dev.SN)
				{
					item.waitbar.IsEnabled = src.IsEnabled;
					item.waitbar.TotPhase = src.TotPhase;
					item.waitbar.CurrPhase = src.CurrPhase;
					item.waitbar.TotConn = src.TotConn;
					item.waitbar.CurrConn = src.CurrConn;
					item.waitbar.IsWaitBar = src.IsWaitBar;
					item.waitbar.IsMarquee = src.IsMarquee;
					item.waitbar.Value = src.Value;
					break;
				}
			}

			foreach (var child in child_list)
			{
				if ((child is BoardSwapWizardUI) && (child.IsVisible))
				{
					(child as BoardSwapWizardUI).NotifyWaitBar(src);
					break;
				}
			}
		}

		public void NewEvent(DateTime time, string txt, string color)
		{
			this.eventsUI.NewEvent(time, txt, color);
		}
		/// <summary>
		/// UpdateNewParams compares the standby toggle with the device and reports whether anything
		/// must be sent. When connected, the send state machine starts at once; otherwise the send
		/// is queued after a connect. The return value only says whether sending was needed, not
		/// whether it succeeded.
		/// </summary>
		public bool SendNewParams(bool bFromUpdaFW)
		{
			App nt = App.Current as App;
			bool bNeedToSend = nt.renmerel.CurrentDevice.UpdateNewParams(MLT_device_standby.CurrState == 1);

			if (bNeedToSend)
			{
				if (nt.renmerel.CurrentDevice.IsConnected)
				{
					nt.renmerel.CurrentDevice.StateMachine_SendAllParams_Init(bFromUpdaFW);
				}
				else
					nt.renmerel.ConnectAndThen(nt.renmerel.CurrentDevice, ConnectAndThenEnum.SendParams);
			}

			return bNeedToSend;
		}
		#endregion // Discovery device functions

		public void Close()
		{
			App nt = App.Current as App;

			// A visible wait bar means discovery or an update is running, so quitting needs
			// confirmation; any result other than Ok, including Cancel when no message box service
			// exists, keeps the app running.
			if (nt.renmerel.MainWin.ViewModel.IsWaitbarVisible)
			{
				if (ShowMessageBox(this, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxType.Warning, XF_FWUpdaterSOLNEREX.Interfaces.MessageBoxButton.OKCancel, "Discovery or update is ongoing! Are you sure you want to quit the app?", null) == MessageBoxResult.Ok)
				{
					System.Diagnostics.Process.GetCurrentProcess().Kill();
				}
			}
			else
			{
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
		}

		/// <summary>
		/// The device list is cleared before a full discovery starts.
		/// </summary>
		private void DiscoveryButton_Clicked(object sender, EventArgs e)
		{
			App nt = Application.Current as App;
			nt.renmerel.ClearDevicesList(true);
			nt.renmerel.DiscoveryDevice(XF_CoreCommon.WCommon.DiscoveryMode.All, null, true);
		}

		private void MLT_close_gesture_detected(object sender, GestureEventArgs e)
		{
			App nt = Xamarin.Forms.Application.Current as App;
			nt.renmerel.StopDiscovery();
		}

		/// <summary>
		/// Only a single click on the enabled toggle flips it between 0 and 1; the device is not
		/// changed here, and the new value is applied by SendNewParams.
		/// </summary>
		private void MLT_device_standby_gesture_detected(object sender, GestureEventArgs e)
		{
			if (!this.MLT_device_standby.IsEnabled)
				return;
			if (e.evt != GestureEvent.SINGLE_CLICK)
				return;
			this.MLT_device_standby.CurrState = this.MLT_device_standby.CurrState != 0 ? 0 : 1;
		}
		//combo button commmands
		private void BTN_updfw_Click(object sender, EventArgs e)
		{
			// Returns for a missing or fake device, then runs a first version check. An empty
			// CurrFWPath means only parameters are sent; otherwise a second check runs and the
			// firmware at that path is written. A disconnected device is first connected, carrying
			// the same choice as SendParams_UpdateFW or UpdateFW_Offline.
			App nt = App.Current as App;
			RenmeRel.DeviceParams dev = nt.renmerel.CurrentDevice;
			if (dev == null)
				return;
			if (dev.IsFake)
				return;
			nt.renmerel.CheckNewFWVersion(dev, true, false);

			bool bSendParams = false;
			if (nt.renmerel.CurrentDevice.CurrFWPath == string.Empty)
				bSendParams = true;
			else
				nt.renmerel.CheckNewFWVersion(dev, false, true);

			if (nt.renmerel.CurrentDevice.IsConnected)
			{
				if (bSendParams)
					this.SendNewParams(false);
				else
					nt.renmerel.UpdateFirmware(nt.renmerel.MainWin, dev, null, dev.CurrFWPath);
			}
			else
				nt.renmerel.ConnectAndThen(dev, bSendParams ? ConnectAndThenEnum.SendParams_UpdateFW : ConnectAndThenEnum.UpdateFW_Offline);
		}
		/// <summary>
		/// Unlike the update button, passes a null path to UpdateFirmware, or connects first when
		/// the device is offline.
		/// </summary>
		private void BTN_loadfile_Click(object sender, EventArgs e)
		{
			App nt = App.Current as App;
			RenmeRel.DeviceParams dev = nt.renmerel.CurrentDevice;
			if (dev.IsFake)
				return;
			if (nt.renmerel.CurrentDevice.IsConnected)
			{
				nt.renmerel.UpdateFirmware(nt.renmerel.MainWin, dev, null, null);
			}
			else
				nt.renmerel.ConnectAndThen(dev, ConnectAndThenEnum.UpdateFW_Offline);
		}

		/// <summary>
		/// Only the device's row is changed; nothing happens if the device has no row.
		/// </summary>
		public void UpdateGUI_onCheckHWFix(RenmeRel.DeviceParams dev, bool bNeedHWFix)
		{
			App nt = Xamarin.Forms.Application.Current as App;
			foreach (DeviceElemInfo item in ViewModel.DevList)
			{
				if (item.SN == dev.SN)
				{
					item.UpdateStringStatus_ifNeedFix(bNeedHWFix);
					break;
				}
			}
		}

		private void MLT_download_gesture_detected(object sender, GestureEventArgs e)
		{
		}

		#region Discovery device events
		/// <summary>
		/// Ignores right clicks, empty clicks and selection changes made by code. While any row is
		/// updating, it only restores the selection to the current device. Otherwise it finds the
		/// clicked row: a connected device, looked up again by SN, becomes current and is checked
		/// for an incomplete update, while any other click clears the current device.
		/// </summary>
		void GridDevice_LeftClicked(CustomClickedEventArgs args)
		{
			if (args.bRight)
				return;
			if (args.param == null)
				return;
			if (this.bSuppressListNotifications)
				return;
			foreach (DeviceElemInfo item in ViewModel.DevList)
			{
				if (item.Status == DeviceElemInfo.StatusStringEnum.updating)
				{
					UpdateGUI_onSetCurrDevice(true);
					return;
				}
			}
			App nt = Application.Current as App;
			
			DeviceElemInfo info = null;
			if (args.param is DeviceElemInfo)
			{
				DeviceElemInfo temp = args.param as DeviceElemInfo;
				foreach (DeviceElemInfo item in ViewModel.DevList)
				{
					if (temp.Equals(item))
					{
						info = item;
						break;
					}
				}
			}
			if ((info != null) && (info.device != null) && (info.device.IsConnected))
			{
				RenmeRel.DeviceParams item_dev = nt.renmerel.GetDeviceFromSN(info.SN);
				nt.renmerel.SetCurrentDevice(item_dev, true);
				nt.renmerel.CheckforIncompleteUpdate(item_dev);
			}
			else
				nt.renmerel.SetCurrentDevice(null, true);
		}
		/// <summary>
		/// The menu opens only when the current device is not in rescue mode, whatever row was
		/// clicked, and only if the clicked row is found; it shows the Browse label at the global
		/// click position.
		/// </summary>
		void GridDevice_RightClicked(CustomClickedEventArgs args)
		{
			if (!args.bRight)
				return;
			if (args.param == null)
				return;

			App nt = Application.Current as App;
			
			device_menu = null;
			if (!nt.renmerel.CurrentDevice.IsInRescueMode)
			{
				DeviceElemInfo info = args.param as DeviceElemInfo;
				if (info != null)
				{
					foreach (DeviceElemInfo item in ViewModel.DevList)
					{
						if (info.Equals(item))
						{
							device_menu = item.device;
							break;
						}
					}
				}
				
				if (device_menu == null)
					return;

				string label = nt.renmerel.lang.GetLabel(LabelID.eBrowse);
				EventHandler mnu_click = (obj, arg) => MENU_Grid_CheckFW_Click(obj, arg);
				PopupMenu.Show(args.global_x, args.global_y, label, mnu_click);
			}
		}
		#endregion // Discovery device events
	}
}
