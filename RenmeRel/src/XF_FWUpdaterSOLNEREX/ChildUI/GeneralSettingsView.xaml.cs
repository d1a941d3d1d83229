/*
 * Holds the state a general settings view binds to: an open flag and two string lists, one of IP
 * entries and one of adapters. Each setter stores the value and then raises PropertyChanged with
 * the property's name, so bound controls re-read it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
    public class GeneralSettingsViewModel : INotifyPropertyChanged
    {
        private bool isOpen;
        private ObservableCollection<string> ip_list;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is subscribed. The name passed must match the property name
        /// exactly, or bindings are not refreshed.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public bool IsOpen
        {
            get { return isOpen; }
            set
            {
                // The event is raised even when the new value equals the old one.
                isOpen = value;
                OnPropertyChanged("IsOpen");
            }
        }
        public ObservableCollection<string> IPList
        {
            get
            {
                return ip_list;
            }
            set
            {
                // Only replacing the whole collection raises this event. Adding or removing items
                // is reported by the ObservableCollection itself.
                ip_list = value;
                OnPropertyChanged("IPList");
            }
        }
        private ObservableCollection<string> adapter_list;
        public ObservableCollection<string> AdapterList
        {
            get
            {
                return adapter_list;
            }
            set
            {
                adapter_list = value;
                OnPropertyChanged("AdapterList");
            }
        }
        /// <summary>
        /// Starts closed with two empty lists, so bindings begin with empty rather than null
        /// collections.
        /// </summary>
        public GeneralSettingsViewModel()
        {
            IsOpen = false;
            IPList = new ObservableCollection<string>();
            AdapterList = new ObservableCollection<string>();
        }
    }
}
