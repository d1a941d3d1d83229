/*
 * Defines a log entry type that holds a list of other log entries.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace XF_CoreShared
{
    public class CollapsibleLogEntry : LogEntry
    {
        public List<LogEntry> Contents { get; set; }
    }
}
