// Stand-in for Xamarin.Essentials.MainThread and NetworkAccess (device helpers of Xamarin apps).
using System;
using System.Threading;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        static int firstThreadId;

        // The thread that runs the app's main loop, as the Forms platform reports it; before Forms is
        // initialised, the first thread that asks.
        public static bool IsMainThread
        {
            get
            {
                try
                {
                    return !Device.IsInvokeRequired;
                }
                catch (InvalidOperationException)
                {
                }

                int id = Environment.CurrentManagedThreadId;
                Interlocked.CompareExchange(ref firstThreadId, id, 0);
                return firstThreadId == id;
            }
        }
    }

    public enum NetworkAccess
    {
    }
}
