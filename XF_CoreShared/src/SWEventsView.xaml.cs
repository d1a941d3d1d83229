/*
 * Shows a running list of timestamped event messages and can write them to a text file. NewEvent
 * numbers each entry from a counter and adds it to LogEntries on the UI thread. LogEntries is also
 * the BindingContext, so the view's bindings follow every addition. SaveInFile writes one
 * formatted line per entry, and ClearEvents empties the list.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Xamarin.Forms;

namespace XF_CoreShared
{
    public partial class SWEventsView : ContentView
    {
        public ObservableCollection<LogEntry> LogEntries { get; set; }
        /// <summary>
        /// Counts every event added since construction, and ClearEvents does not reset it, so
        /// numbering continues after a clear.
        /// </summary>
        private int index;
        public SWEventsView()
        {
            InitializeComponent();

            BindingContext = LogEntries = new ObservableCollection<LogEntry>();

        }
        public void SaveInFile(string filename)
        {
            FileStream fileEv = new FileStream(filename, FileMode.Create, FileAccess.Write);
            StreamWriter writerEv = new StreamWriter(fileEv);
            if(fileEv!= null && writerEv!=null)
            {
                foreach (var item in LogEntries)
                {
                    string ev = string.Empty;
                    // Shows the zero-based Index as a three-digit one-based number; for example,
                    // Index 4 at 14:03:07 gives "005) 14:03:07 " followed by the message.
                    ev = (item.Index + 1).ToString("D3") + ") ";
                    ev += item.DateTime.ToString("HH:mm:ss") + " ";
                    ev += item.Message;
                    writerEv.WriteLine(ev);
                }
            }
            if (writerEv != null)
            {
                writerEv.Close();
            }
            if (writerEv != null)
            {
                writerEv.Close();
            }
        }

        public void NewEvent(DateTime time, String txt, String color)
        {
            // Only an empty string is ignored; a null message still creates an entry.
            if (txt == string.Empty)
            {
                return;
            }

            
            LogEntry newlog = new LogEntry();
            newlog.Index = index++;
            newlog.DateTime = time;
            newlog.Message = txt;
            newlog.TextColor = color;

            //update the UI
            Device.BeginInvokeOnMainThread(() => {
                LogEntries.Add(newlog);
                return;
            });
        }

        public void ClearEvents()
        {
            LogEntries.Clear();
        }
    }
}
