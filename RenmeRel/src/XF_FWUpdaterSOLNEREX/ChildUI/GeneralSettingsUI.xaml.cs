using System;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using PrisaRa;

using XF_CoreShared;

using XF_FWUpdaterSOLNEREX.Interfaces;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GeneralSettingsUI : ContentView
	{
		// UI id
		public int UI_ID;

		// Destination of binding
		public GeneralSettingsViewModel ViewModel
		{
			// This is null when the binding context is anything other than a
			// GeneralSettingsViewModel.
			get { return BindingContext as GeneralSettingsViewModel; }
			set { BindingContext = value; }
		}

		/* Constructor */
		public GeneralSettingsUI()
		{
			InitializeComponent();

			// set UI id
			UI_ID = (int)UI_IDs.GENERAL_SETTINGS;
		}
        
		// Property Changed self event handling
		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The base call runs first so bindable properties such as IsVisible are already
			// updated before ShowWnd or HideWnd run.
			base.OnPropertyChanged(propertyName);

			// Below event desn't have ID, so skip
			if (propertyName == null) return;

			// ID is NOT null, so examine event name

			// IsVisible ?
			if (propertyName.CompareTo(IsVisibleProperty.PropertyName) == 0)
			{
				// change of IsVisible flag
				if (IsVisible) ShowWnd();
				else HideWnd();
			}
		}

		// This function callected when display this window
		public void ShowWnd() 
		{
			App app = Application.Current as App;
			app.renmerel.logman.Log(
				(uint)LogIDs.ACTION_SHOW_GENERAL_SETTINGS,
				UI_ID,
				0,
				0xFF,
				0,
				null,
				0,
				null);

			// Set static text
			this.LBL_UDPPort.Text = app.renmerel.lang.GetLabel(LabelID.GENERAL_SETTINGS_UDPPORT);
			this.LBL_adapter.Text = app.renmerel.lang.GetLabel(LabelID.GENERAL_SETTINGS_ADAPTER);
			
            // The adapter list is rebuilt after this, and that pass selects the active adapter
            // again.
            UpdateUI();
            UpdateComboAdapterAndIPList();
		}

		// This function callected when hide this window
		public void HideWnd() 
		{
			App app = Application.Current as App;
			app.renmerel.logman.Log(
				(uint)LogIDs.ACTION_CLOSE_GENERAL_SETTINGS,
				UI_ID,
				0,
				0xFF,
				0,
				null,
				0,
				null);

		}
             
		// close button
		public void Close()
		{
			App app = Application.Current as App;
			app.renmerel.MainWin.CloseGeneralSettings();
        }

        // Update display values
        public void UpdateUI()
		{
			App app = Application.Current as App;

			// update port no
			this.TXT_UDPPort.Text = 31000.ToString();

			// select adapter
			CMB_adapter.SelectedIndex = app.renmerel.adapter.SelectedAdapterIdx;
        }

        // Event : Adapter change
        private void CMB_adapter_SelectedIndexChanged(object sender, EventArgs e)
        {
			// cancal selection of combo
			if (CMB_adapter.SelectedItem == null) return;

			// check adapter
			CheckChangeAdapter();

			// Update IP combo list
			UpdateComboIPList();
        }

		// Event: IP change
		private void CMB_IPlist_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

		/* Check adapter change */
		bool CheckChangeAdapter()
        {
			App app = Application.Current as App;
			
			// if return ok then true
			bool ret = false;

			// check chages adapter
			if (this.CMB_adapter.SelectedIndex != app.renmerel.adapter.SelectedAdapterIdx)
            {
				// check connect condition
				bool connected = false;
				// One real device is enough to block the switch, so the loop stops at the first
				// one found.
				foreach (var d in app.renmerel.devices_list)
                {
					if (d.IsReal)
                    {
						connected = true;
						break;
                    }
                }

                // connected, then retry
				if (connected)
                {
					// retry or exit
					app.renmerel.ShowMessageBox(
						MessageBoxType.Warning,
						MessageBoxButton.OK,
						app.renmerel.lang.GetMsg(MsgID.WN_RETRY_CONNECT_BY_CUSTOM),
						null);

					// A true result makes the OK handler stop before anything is saved, so while
					// any real device is listed the adapter cannot be switched; only the warning
					// is shown.
					ret = true;
				}
			}

			return ret;
        }

        // on OK button clikced
        private void MLT_ok_Click(object sender, EventArgs e)
        {
			App app = Application.Current as App;

			bool setting_changed = false;
			bool need_adapter_change = false;

			// if error in settings, dialog is displayed in this funcion.
			if (CheckChangeAdapter())
			{
				// This return comes before SetWaitCursor, so there is no cursor to restore here.
				return;	// when error, then exit
			}

			// no error then, settings is get.

			// ------- update global variables ------------------------------

			// --- change NIC / IP ---
			app.renmerel.MainWin.SetWaitCursor();

			// Settings and the live adapter are only touched when the adapter or IP index differs
			// from the current one; an unchanged OK only logs and closes.
			if (this.CMB_adapter.SelectedIndex != app.renmerel.adapter.SelectedAdapterIdx
				|| this.CMB_IPlist.SelectedIndex != app.renmerel.adapter.SelectedIPIdx)
			{
				// set status
				app.renmerel.swsettings.NetAdapter = app.renmerel.adapter.GetAdapterDescription(this.CMB_adapter.SelectedIndex);
				var ip = app.renmerel.adapter.GetIP(this.CMB_adapter.SelectedIndex, this.CMB_IPlist.SelectedIndex);
				// When no address is returned for this pair, the previously saved IPAdapter is
				// kept.
				if (ip != null) app.renmerel.swsettings.IPAdapter = ip;
				
				// The settings are written from the combo indices before SetNewAdapter, so both
				// describe the same adapter and address.
				app.renmerel.adapter.SetNewAdapter(this.CMB_adapter.SelectedIndex, this.CMB_IPlist.SelectedIndex);
				setting_changed = true;
				need_adapter_change = true;
			}
			
			// log
			app.renmerel.logman.Log(
				(uint)LogIDs.ACTION_GENERAL_SETTINGS,
				app.renmerel.swsettings.CreateLogVal(),
				0,
				0xFF,
				0,
				null,
				0,
				null);

			// update GUI
			if (setting_changed | need_adapter_change)
				app.renmerel.MainWin.UpdateMainGUI(need_adapter_change, false);

			// The wait cursor is restored before closing, so the main window is not left busy.
			app.renmerel.MainWin.RestoreCursor();

			Close();
		}

		// on cancel button clicked
		private void MLT_canc_Click(object sender, EventArgs e)
        {
			Close();
        }

		// Update combo box of IP list
		private void UpdateComboIPList()
        {
			App app = Application.Current as App;
			
			// clear current ip list
			this.ViewModel.IPList.Clear();

			// get selected idx of ip list
			int curr_sel_idx = 0;   // initial
			// The saved address index is reused only while the combo shows the active adapter; any
			// other adapter starts at its first address.
			if (this.CMB_adapter.SelectedIndex == app.renmerel.adapter.SelectedAdapterIdx)
			{
				// use current connection
				curr_sel_idx = app.renmerel.adapter.SelectedIPIdx;
			}

			// get ip list count
			int cnt = app.renmerel.adapter.GetIPListCount(this.CMB_adapter.SelectedIndex);

			// Update ips for selected adapter
			for (int i = 0; i < cnt; ++i)
			{
				// get ip strings
				string s = app.renmerel.adapter.GetIPString(this.CMB_adapter.SelectedIndex, i);
				
				// add to ip list
				this.ViewModel.IPList.Add(s);
            }

			// select
			for (int i = 0; i < cnt; ++i)
			{
				// If the saved index is not below the new count, no address is selected.
				if (curr_sel_idx == i)
				{
					this.CMB_IPlist.SelectedIndex = i;
				}
			}

		}

		// update adapter and ip combo list contents
		private void UpdateComboAdapterAndIPList()
        {
			App app = Application.Current as App;

			// clear current adapter list
			this.ViewModel.AdapterList.Clear();

			// get adapter count
			int adapter_cnt = app.renmerel.adapter.AdapterListCount;

			// Update adapters description for
			for (int j = 0; j < adapter_cnt; ++j)
			{
				// get adapters description string
				string s = app.renmerel.adapter.GetAdapterDescription(j);

				// update adapter desc
				this.ViewModel.AdapterList.Add(s);
			}

			// set current setting to GUI
			for (int i = 0; i < adapter_cnt; ++i)
			{
				// If the stored adapter index is outside the rebuilt list, the combo is left
				// without a selection.
				if (app.renmerel.adapter.SelectedAdapterIdx == i)
				{
					// show current selection
					this.CMB_adapter.SelectedIndex = i;
				}
			}

            // update ip
            UpdateComboIPList();
        }
    }
}
