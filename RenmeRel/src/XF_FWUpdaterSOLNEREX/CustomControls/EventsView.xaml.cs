/*
 * Shows a scrolling list of timestamped, colored log messages. The view binds to itself, and each
 * NewEvent call adds one numbered entry and scrolls to it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using XF_CoreShared;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventsView : ContentView
    {
        ObservableCollection<LogEntry> log_entries { get; set; }
        public ObservableCollection<LogEntry> LogEntries {
            get { return log_entries; }
            set {
                log_entries = value;
                OnPropertyChanged(nameof(LogEntries));
            }
        }

        /// <summary>
        /// Running number for entries, taken in call order and not reset by ClearEvents.
        /// </summary>
        int index = 0;

        public EventsView() {
            InitializeComponent();

            BindingContext = this;
            LogEntries = new ObservableCollection<LogEntry>();
        }

        public void NewEvent(DateTime time, string txt, string color) {
            // Only the empty string is skipped; a null message is still added.
            if (txt == string.Empty)
                return;

            var newlog = new LogEntry();
            newlog.Index = index++;
            newlog.DateTime = time;
            newlog.Message = txt;
            newlog.TextColor = color;
            // The add and the scroll run on the UI thread, so NewEvent can be called from any
            // thread; ScrollTo keeps the newest entry visible.
            Device.BeginInvokeOnMainThread(() => {
                LogEntries.Add(newlog);
                LogListView.ScrollTo(newlog, ScrollToPosition.End, true);
            });  
        }

        public void ClearEvents() {
            LogEntries.Clear();
        }

        private void ListView_Scrolled(object sender, ScrolledEventArgs e)
        {

        }
    }
}
