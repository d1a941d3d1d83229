/*
 * Handles the page's menu commands, builds and switches the language menu, opens the board swap
 * wizard and the settings, serial number and credits dialogs, and receives notices from the rest
 * of the app. Handlers reach shared state through Application.Current cast to App and its renmerel
 * object, and admin items do nothing unless IsManAdminON is set. Dialogs open and close by setting
 * IsOpen on their view models. The board swap wizard is also kept in child_list:
 * ShowBoardSwapWizard adds it, RemoveFromChildList takes it out, and discovery and test-end
 * notices reach it only while it is visible.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using RenmeRel.CustomControls;
using MenuItem = RenmeRel.CustomControls.MenuItem;
using RenmeRel;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;
using ErrorLog = XF_CoreCommon.ErrorLog;
using XF_CoreShared;
using XF_CoreMessages;
using XF_FWUpdaterSOLNEREX.ChildUI;

namespace XF_FWUpdaterSOLNEREX
{
    public partial class MainPage : ContentPage
    {
		#region MENU EVENTS

		/// <summary>
		/// Does nothing while bSuppressListNotifications is set or when no device_menu is chosen;
		/// otherwise asks renmerel for a firmware version check on device_menu, with both flags
		/// true.
		/// </summary>
		private void MENU_Grid_CheckFW_Click(object sender, System.EventArgs e)
        {
			if (bSuppressListNotifications)
				return;
			if (device_menu == null)
				return;
			(Application.Current as App).renmerel.CheckNewFWVersion(device_menu, true, true);
		}

		private void FileMenu_NetworkSettings(object sender, MenuItemEventArgs args)
		{
			ShowGeneralSettings();
		}

		private void FileMenu_Credits(object sender, MenuItemEventArgs args)
		{
			ShowCredits();
		}

		private void FileMenu_Close(object sender, MenuItemEventArgs args)
		{
			Close();
		}

		private void FileMenu_Feedback(object sender, MenuItemEventArgs args)
		{
			App app = Xamarin.Forms.Application.Current as App;
			// The log file is stamped with the current local time.
			app.renmerel.CreateLogFile(DateTime.Now);
		}

		private void OptionsMenu_DecryptLog(object sender, MenuItemEventArgs args)
		{

		}

		private void AdminMenu_BoardSwap(object sender, MenuItemEventArgs args)
		{
			App app = Xamarin.Forms.Application.Current as App;

			// Admin-only: without the man-admin flag the click is ignored without any message. The
			// wizard is opened through renmerel.MainWin, not directly on this page.
			if (!app.renmerel.admin.IsManAdminON)
				return;
			app.renmerel.MainWin.ShowBoardSwapWizard();
		}

		private void AdminMenu_LEDTest(object sender, MenuItemEventArgs args)
		{
			var app = Xamarin.Forms.Application.Current as App;

			if (!app.renmerel.admin.IsManAdminON)
				return;
			// Same admin gate; starts an identification test on CurrentDevice, with two null
			// arguments and this page as the last one.
			app.renmerel.CurrentDevice.StateMachine_ManProductTest_Init(ManTestType.IDENTIFICATION, null, null, this);
        }


		public void ShowBoardSwapWizard()
		{
			var app = Application.Current as App;
			// The page's own wizard goes into child_list, where WizardBoardSwapUI_IsVisible and the
			// discovery and update notices find it, and opens on its first page.
			child_list.Add(BoardSwapWizardUI);
			BoardSwapWizardVM.IsOpen = true;
			BoardSwapWizardUI.CurrPage = 0;
			// UpdateUI runs after CurrPage is reset, so the refresh draws page 0 rather than a
			// page left over from an earlier run.
			BoardSwapWizardUI.UpdateUI();
		}

		public void ShowGeneralSettings()
        {
			var app = Application.Current as App;
			// The adapter list is refreshed first, so the dialog shows the adapters present at the
			// moment it opens.
			app.renmerel.adapter.UpdateAdapterList();
			GenSettVM.IsOpen = true;
		}

		public void CloseGeneralSettings()
		{
			GenSettVM.IsOpen = false;
		}

		public void ShowEnterSpeakerSN(DeviceParams dev)
		{
			var app = Application.Current as App;
			// The device is set before IsOpen, so the dialog already has the device bound when it
			// opens.
			EnterSpeakerSNVM.CurrDevice = dev;
			EnterSpeakerSNVM.IsOpen = true;
		}

		public void CloseEnterSpeakerSN()
		{
			EnterSpeakerSNVM.IsOpen = false;
		}

        public void UpdateBoardSwapUI_onDiscovery()
        {
			// Only the first visible BoardSwapWizardUI receives the discovery update; if none is
			// visible, the notice is dropped.
			foreach(var el in child_list)
            {
				if (el is BoardSwapWizardUI && el.IsVisible)
				{
					(el as BoardSwapWizardUI).UpdateOnDiscovery();
					return;
				}
			}
		}

		public bool WizardBoardSwapUI_IsVisible
		{
			get
			{
				// Returns the visibility of the first BoardSwapWizardUI found, whether visible or
				// not, and false when child_list holds none.
				foreach (var el in child_list)
				{
					if (el is BoardSwapWizardUI)
						return el.IsVisible;
				}
				return false;
			}
		}

		public void ShowCredits()
		{
			App app = Application.Current as App;
			CreditsVM.IsOpen = true;
			// The text is a fixed prefix, then "v", then SWVersion formatted by
			// Utility.GetVersionString with a second argument of 0.
			CreditsVM.Text = "2023  v" + Utility.GetVersionString(app.renmerel.SWVersion, 0);
		}

        #endregion

        #region MENU LANGUAGE

        private void AddMenuLanguage_Items(MenuItem hmenu)
        {
            var app = XF_FWUpdaterSOLNEREX.App.Current as App;
            var lang = app.renmerel.lang;

            // SubItems is reused: it is created when null and cleared otherwise, so rebuilding the
            // menu does not duplicate entries.
            if (hmenu.SubItems == null)
                hmenu.SubItems = new List<MenuItem>();
            else
                hmenu.SubItems.Clear();

            if (lang.Count > 0)
            {
                for (int i = 0; i < lang.Count; i++)
                {
                    var caption = lang.GetLanguageInfo(i).caption;
                    // The item id is the language ID plus one, for example ID 0 gives 1.
                    // MENU_Language_Click takes Tag minus one as the language, so Tag is expected
                    // to carry this id.
                    var id = lang.GetLanguageInfo(i).ID + 1;
                    EventHandler<MenuItemEventArgs> fun = new EventHandler<MenuItemEventArgs>((obj, args) => { MENU_Language_Click(obj, args); });
                    MenuItem menu = new MenuItem(id, caption, fun);
                    menu.IsChecked = false;
                    // Only the entry whose ID matches the saved swsettings.Lang is checked.
                    if (lang.GetLanguageInfo(i).ID == app.renmerel.swsettings.Lang)
                        menu.IsChecked = true;
                    hmenu.SubItems.Add(menu);
                }
            }
        }

        private void MENU_Language_Click(object sender, MenuItemEventArgs e)
        {
            var menu = sender as MenuItem;
            // A sender that is not a MenuItem is ignored.
            if (menu == null)
                return;

            App app = XF_FWUpdaterSOLNEREX.App.Current as App;
            int lang_tochange = menu.Tag - 1;
            // This compares with GeneralSWSettingsManager.Instance.Lang, while the menu checkmarks
            // come from swsettings.Lang.
            if (lang_tochange != GeneralSWSettingsManager.Instance.Lang)
            {
                // For a different language, the restart message is shown, the change is logged
                // with the new index, and then the setting is stored.
                ShowMessageBox(this, Interfaces.MessageBoxType.Information, Interfaces.MessageBoxButton.OK, app.renmerel.lang.GetMsg(MsgID.MSG_RESTART_SWITCH_LANG));
                app.renmerel.logman.Log((uint)LogCommand.CHANGE_LANG_OP, lang_tochange, 0);
                GeneralSWSettingsManager.Instance.Lang = lang_tochange;
            }
            else
            {
                // When the chosen language is already active, only a message is shown; nothing is
                // logged or stored.
                ShowMessageBox(this, Interfaces.MessageBoxType.Information, Interfaces.MessageBoxButton.OK, app.renmerel.lang.GetMsg(MsgID.MSG_LANG_ACT));
            }
        }

        #endregion

        public void ManProdTestUI_SendEndTest(DeviceParams dev, ManTestType type, ErrorLog err, string file_toimport)
        {
            // Identification results appear in a message box only while the board swap wizard is
            // hidden. Results of every other test type go to the visible wizard's EndUpdateFW
            // instead.
            if (type == ManTestType.IDENTIFICATION)
            {
                App app = XF_FWUpdaterSOLNEREX.App.Current as App;
                if (!WizardBoardSwapUI_IsVisible)
				{

					string msg = app.renmerel.lang.GetLabel(LabelID.STR_MANTEST_IDENT);
					if (err == ErrorLog.Success)
					{
						msg += " Done!";
						ShowMessageBox(null, Interfaces.MessageBoxType.Information, Interfaces.MessageBoxButton.OK, msg);
					}
					else
					{
						// The code is printed in hex with at least two digits: err 5 gives "Code =
						// 0x05" and 255 gives "0xFF".
						msg += " Error!\nCode = 0x" + ((int)err).ToString("X02");
						ShowMessageBox(null, Interfaces.MessageBoxType.Error, Interfaces.MessageBoxButton.OK, msg);
					}
				}
                // on simple mantest nothing to do ...
            }
            else
            {
				// Only the first visible wizard gets the result; if none is visible, it is
				// dropped.
				foreach(var el in child_list)
                {
					if (el is BoardSwapWizardUI && el.IsVisible)
					{
						(el as BoardSwapWizardUI).EndUpdateFW(dev, err, file_toimport);
						return;
					}
                }
            }
        }


        #region UPDATE CONTENT

        /// <summary>
        /// Most methods in this region are notification hooks with empty bodies. Callers can invoke
        /// them, but they have no effect on this page.
        /// </summary>
        public void CloseAllChild(DeviceParams dev = null, bool bFromRMA = false)
		{
		}

		public void Workspace_RemoveDevice(DeviceParams dev)
		{
		}

		public void UpdateMainGUI(bool bCreateGrafo = false, bool bUpdateTreeView = false)
        {
		}

		public void UpdateGUI_onBoardSettingsChanged()
		{
		}

        public void NotifyNetworkElement(NetworkListeningParamMsgMan elem)
        {
        }
        public void UpdateAdapterInfo()
        {
        }

		public void UpdateGUI_onModuleMuteChange(ApplicationTab tab, int dir, int ch)
		{
		}

        public void AddWorkspaceItem(DeviceParams dev, bool bAdd = true)
        {
        }

        public void UpdateCurrLiveMemUI()
        {
        }

		public void Update_BlockUI_and_Display()
		{
		}
		public void UpdateGUI_onLockChanged()
        {
        }

		public void ResetReportDelayWarning()
		{
		}

        /// <summary>
        /// Always false on this page.
        /// </summary>
        public bool GetSpeakerBlockView(int ch)
        {
            return false;
        }

        public void UpdateGUI_onPinMuteChange(int ch, int dir)
		{
		}


        public void ShowAdminSettings(DeviceParams dev)
        {
        }

        public void ShowStreamingParamsWarning()
        {
        }

        public void UpdateGUI_onBTStateChange()
        {
        }

        public void ReportDelayWarning(bool bCurrent, WarningDelayFlagMan flag)
        {
        }
        public void UpdateGUI_onDSPBarChange()
        {
        }


        public void UpdateGUI_onKeepAlive(int ID, bool bCurrent, RealTimeInfoMan state, bool bUpdateTemp, bool bStandBy)
        {
        }

        public void UpdateGUI_onSampleRateChange()
        {
        }

        public void ProductionTest_SendEndTest()
        {
        }

        public void SetMasterGainIncVal(int inc)
        {
        }

        // A closed child leaves child_list; the board swap wizard is hidden.
        public void RemoveFromChildList(GenericChildUI ui)
		{
			child_list.Remove(ui);
			// This is a reference comparison, so the wizard's view model is closed only when the
			// removed child is the page's own wizard instance.
			if (ui == BoardSwapWizardUI)
				BoardSwapWizardVM.IsOpen = false;
		}

		public void DisableTopMost()
		{
		}
		public void RestoreTopMost()
		{
		}

        public void UpodateGUI_onSampleRateFrameSizeChange()
        {
        }

        public void ManProdTestUI_StopAllWaitBar()
        {
        }

        public void UpdateGUI_onDSPInfoUIChanged(bool? bStreamingState = null)
        {
        }

        public void WizardIdent_SendSyncEnd()
        {
        }

        public void ManProdTestUI_NotifySetHWFix(ulong SN, bool bStart)
        {
        }

        public void ManProdTestUI_SetDHCPEnd()
        {
        }
        /// <summary>
        /// Always false on this page.
        /// </summary>
        public bool ManProdTestUI_IsVisible
        {
            get
            {
                return false;
            }
        }

        public void UpdateGUI_onHWFixRevisionChanged()
        {
            // Each device in DevList whose new_HWFixValue is null has its status string refreshed
            // with false; devices with a pending value are left unchanged.
            foreach (DeviceElemInfo item in ViewModel.DevList)
            {
                if (item.device.new_HWFixValue == null)
                    item.UpdateStringStatus_ifNeedFix(false);
            }
        }

		public void UpdateServerStatus(bool bStatus)
		{
		}

		#endregion

	}
}
