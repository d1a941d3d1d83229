/*
 * Holds bindable progress state for a wait bar: enable and marquee flags, a numeric value, and
 * phase and connection counters. Each property raises PropertyChanged only on a real change.
 * StartWaitBar and StopWaitBar bundle the flag changes. Disabling the bar resets Value to 0
 * through the IsEnabled setter.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using SkiaSharp;
using System.Runtime.CompilerServices;
using System.Resources;

namespace XF_CoreShared
{
    public class WaitingParams : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        private bool enable;		/** @brief Boolean flag that enables WaitBar. */
        /// <summary>
        /// Property to access WaitBar flag.
        /// </summary>
        public bool IsEnabled
        {
            get { return enable; }
            set
            {
                if (enable != value)
                {
                    // The reset happens only on a true-to-false transition and before enable
                    // changes, so listeners get the Value event first. Enabling a bar keeps
                    // whatever value it held.
                    if (enable == true)
                        Value = 0;
                    enable = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsEnabled"));
                }
            }
        }

        private bool bMarquee;		/** @brief Boolean flag that enables marquee. */
        /// <summary>
        /// Property to access Marquee flag.
        /// </summary>
        public bool IsMarquee
        {
            get { return bMarquee; }
            set
            {
                if (bMarquee != value)
                {
                    bMarquee = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsMarquee"));
                }
            }
        }

        private double val;			/** @brief Current WaitBar value in double */
        /// <summary>
        /// Property to access current WaitBar value in double.
        /// </summary>
        public double Value
        {
            get
            {
                return val;
            }
            set
            {
                // Exact double comparison, so any difference, however small, raises the event.
                if (val != value)
                {
                    val = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Value"));
                }
            }
        }

        /// <summary>
        /// Plain field with no notification, so bound views do not update when it changes after
        /// binding.
        /// </summary>
        public bool bInfo;			/** @brief Show update info*/

        private int curr_phase;		/** @brief Current phase */
        /// <summary>
        /// Property to access current phase.
        /// </summary>
        public int CurrPhase
        {
            get { return curr_phase; }
            set
            {
                if (curr_phase != value)
                {
                    curr_phase = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CurrPhase"));
                }
            }
        }

        private int tot_phase;		/** @brief Total number of phases */
        /// <summary>
        /// Property to access total number of phases.
        /// </summary>
        public int TotPhase
        {
            get { return tot_phase; }
            set
            {
                if (tot_phase != value)
                {
                    tot_phase = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("TotPhase"));
                }
            }
        }

        /// <summary>
        /// CurrConn and TotConn are set neither by the constructor nor by the start and stop
        /// helpers; callers drive them.
        /// </summary>
        private int curr_conn;		/** @brief Current connection*/
        public int CurrConn
        {
            get { return curr_conn; }
            set
            {
                if (curr_conn != value)
                {
                    curr_conn = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CurrConn"));
                }
            }
        }

        private int tot_conn;		/** @brief Total number of connections*/
        public int TotConn
        {
            get { return tot_conn; }
            set
            {
                if (tot_conn != value)
                {
                    tot_conn = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("TotConn"));
                }
            }
        }

        private bool bGenericWait;
        public bool IsWaitBar
        {
            get { return bGenericWait; }
            set
            {
                if (bGenericWait != value)
                {
                    bGenericWait = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsWaitBar"));
                }
            }
        }

        /// <summary>
        /// Fields are set directly, so construction raises no events. The bar starts disabled at
        /// value 0 with IsWaitBar already true, while marquee and the connection counters keep
        /// their defaults of false and 0.
        /// </summary>
        public WaitingParams()
        {
            enable = false;
            val = 0;
            bInfo = false;
            curr_phase = 0;
            tot_phase = 0;
            bGenericWait = true;
        }

        /// <summary>
        /// Listeners see the flags in this order: IsWaitBar, then IsEnabled, then IsMarquee, each
        /// raising an event only if it was not already true.
        /// </summary>
        public void StartWaitBar()
        {
            IsWaitBar = true;
            IsEnabled = true;
            IsMarquee = true;
        }

        /// <summary>
        /// Only disables the bar, which resets Value to 0 when it was enabled. IsMarquee and
        /// IsWaitBar stay true, so the next StartWaitBar raises an event just for IsEnabled.
        /// </summary>
        public void StopWaitBar()
        {
            IsEnabled = false;
        }
    }
}
