using System;
using System.Threading;
using System.Threading.Tasks;

namespace PrisaRa
{
    /// <summary>
    /// -Uses CancellationTokenSource for a cross platform Timer.
    /// -Usage pattern similar to System.Threading.Timer and System.Timers.Timer
    /// </summary>
    public sealed class Timer : CancellationTokenSource
    {
        private readonly Action _callback;
        private int _millisecondsDueTime;

        /// <summary>
        /// -Pass 1 to milliSecondsDueTime to Start the timer now.
        /// -Period -1 is usefull for timers that are fired only once.
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="millisecondsDueTime"></param>
        public Timer(Action callback, int millisecondsDueTime)
        {
            _callback = callback;
            _millisecondsDueTime = millisecondsDueTime;
            _millisecondsPeriod = -1;
        }

        /// <summary>
        /// -Pass 1 to milliSecondsDueTime to Start the timer now.
        /// -Period -1 is usefull for timers that are fired only once
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="millisecondsDueTime"></param>
        /// <param name="millisecondsPeriod"></param>
        public Timer(Action callback, int millisecondsDueTime, int millisecondsPeriod)
        {
            _callback = callback;
            _millisecondsDueTime = millisecondsDueTime;
            _millisecondsPeriod = millisecondsPeriod;
        }

        /// <summary>
        /// Start the timer.
        /// </summary>
        public void Start()
        {
            Task.Run(() =>
            {
                if (_millisecondsDueTime <= 0)
                {
                    //we cant pass zero or altleast not intutive
                    _millisecondsDueTime = 1;
                }

                // A due time of zero or less is raised to 1 ms first. Stopping during this wait
                // cancels the token and Wait throws inside the task, so the callback never runs.
                Task.Delay(_millisecondsDueTime, this.Token).Wait();

                // The callback runs at least once after the due time unless stopped first; with a
                // period of zero or less it runs exactly once.
                while (!this.IsCancellationRequested)
                {
                    _callback();

                    if (_millisecondsPeriod <= 0)
                        return;

                        if (_millisecondsPeriod > 0 && !this.IsCancellationRequested)
                        {
                            // Stopping during this wait throws out of the task in the same way,
                            // ending the loop.
                            Task.Delay(_millisecondsPeriod, this.Token).Wait();
                        }
                }
            });
        }

        private readonly int _millisecondsPeriod;

        /// <summary>
        /// Stop an already running timer.
        /// </summary>
        public void Stop()
        {
            // Cancels the token; a Timer cannot be started again afterwards, so callers create a
            // new one.
            Cancel();
        }

        /// <summary>
        /// Frees up all the resources of this instance.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Cancelling first makes a running loop end before the token source is released.
            if (disposing)
            {
                Cancel();
            }

            base.Dispose(disposing);
        }
    }
}
