using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using RenmeRel;
using RenmeRel.CustomControls;
using MenuItem = RenmeRel.CustomControls.MenuItem;

namespace XF_FWUpdaterSOLNEREX
{
	/// <summary>
	/// Binding context of the main page: the device list and its selection, the menus, the
	/// grid click commands and the wait bar flag.
	/// </summary>
	public class MainPageViewModel : INotifyPropertyChanged
	{
		private ObservableCollection<DeviceElemInfo> dev_list;
		private DeviceElemInfo selected_dev;
		private MenuItem file_menu;
		private MenuItem options_menu;
		private ICommand grid_leftclicked;
		private ICommand grid_rightclicked;
		private bool bWaitbarVisible;

		public event PropertyChangedEventHandler PropertyChanged;
		public void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		public ObservableCollection<DeviceElemInfo> DevList
		{
			get { return dev_list; }
			set
			{
				dev_list = value;
				OnPropertyChanged("DevList");
			}
		}

		public DeviceElemInfo SelectedDev
		{
			get { return selected_dev; }
			set
			{
				if (selected_dev != value)
				{
					selected_dev = value;
					OnPropertyChanged("SelectedDev");
				}
			}
		}

		public MenuItem FileMenuItem
		{
			get { return file_menu; }
			set
			{
				file_menu = value;
				OnPropertyChanged("FileMenuItem");
			}
		}

		public MenuItem OptionsMenuItem
		{
			get { return options_menu; }
			set
			{
				options_menu = value;
				OnPropertyChanged("OptionsMenuItem");
			}
		}

		public ICommand GridDevice_LeftClickedCommand
		{
			get { return grid_leftclicked; }
			set
			{
				grid_leftclicked = value;
				OnPropertyChanged("GridDevice_LeftClickedCommand");
			}
		}

		public ICommand GridDevice_RightClickedCommand
		{
			get { return grid_rightclicked; }
			set
			{
				grid_rightclicked = value;
				OnPropertyChanged("GridDevice_RightClickedCommand");
			}
		}

		public bool IsWaitbarVisible
		{
			get { return bWaitbarVisible; }
			set
			{
				if (bWaitbarVisible != value)
				{
					bWaitbarVisible = value;
					OnPropertyChanged("IsWaitbarVisible");
				}
			}
		}

		/// <summary>
		/// The updater has no hardware-preset page, so presets are never saved on their own.
		/// </summary>
		public bool IsHWPresetAutoSave { get; set; }

		/// <summary>
		/// The updater has no production-test page; device errors are therefore always reported.
		/// </summary>
		public bool ProductionTestUI_IsVisible { get; set; }

		/// <summary>
		/// Depth-first search of the list and its submenus for the entry tagged with id; null if
		/// there is none.
		/// </summary>
		public MenuItem GetMenuItem(List<MenuItem> list, MenuItemID id)
		{
			if (list == null)
				return null;
			foreach (MenuItem item in list)
			{
				if (item.Tag == (int)id)
					return item;
				MenuItem sub = GetMenuItem(item.SubItems, id);
				if (sub != null)
					return sub;
			}
			return null;
		}
	}
}
