/*
 * Shows a busy indicator with optional overall and partial status lines and an optional cancel
 * button, bound to its own properties. ShowWaitBar shows or hides the view and sets the texts and
 * the callback. UpdateWaitBar changes only the texts while the view is up, and the cancel button
 * only invokes the stored callback.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrisaRa
{
	public partial class WaitingView : StackLayout, INotifyPropertyChanged
	{
        private bool _isRunning;
        public bool IsRunning
        {
            get { return _isRunning; }
            set { _isRunning = value; OnPropertyChanged("IsRunning");  }
        }

        private string _totalText;
        public string TotalText
        {
            get { return _totalText; }
            // Also raises the change for IsTotalVisible, so the line hides when the text becomes
            // null; an empty string keeps it shown.
            set { _totalText = value; OnPropertyChanged("TotalText"); OnPropertyChanged("IsTotalVisible"); }
        }
        public bool IsTotalVisible
        {
            get
            {
                return !(TotalText is null);
            }
        }

        private string _partialText;
        public string PartialText
        {
            get { return _partialText; }
            set { _partialText = value; OnPropertyChanged("PartialText"); OnPropertyChanged("IsPartialVisible"); }
        }
        public bool IsPartialVisible
        {
            get
            {
                return !(PartialText is null);
            }
        }

        private bool _isCancelBtnVisible;
        public bool IsCancelBtnVisible
        {
            get { return _isCancelBtnVisible; }
            set { _isCancelBtnVisible = value; OnPropertyChanged("IsCancelBtnVisible"); }
        }
        private Action CancelAction;


        public WaitingView ()
		{
			InitializeComponent ();
            // Binding to itself lets the XAML refer to IsRunning, the texts and the visibility
            // flags directly.
            this.BindingContext = this;
            this.IsVisible = false;
            IsRunning = false;
            IsCancelBtnVisible = false;
            TotalText = null;
            PartialText = null;
        }
        /// <summary>
        /// IsRunning follows bVis, so ShowWaitBar(false, ...) both hides the view and stops the
        /// indicator. The cancel button appears only when a callback is given.
        /// </summary>
        public void ShowWaitBar(bool bVis, string total_msg, string partial_msg, Action cancel_callback = null)
        {
            IsVisible = bVis;
            IsRunning = bVis;
            TotalText = total_msg;
            PartialText = partial_msg;
            CancelAction = cancel_callback;
            IsCancelBtnVisible = !(cancel_callback is null);
        }
        /// <summary>
        /// Leaves the visibility, the running state and the cancel callback as the last ShowWaitBar
        /// set them.
        /// </summary>
        public void UpdateWaitBar(string total_msg, string partial_msg)
        {
            TotalText = total_msg;
            PartialText = partial_msg;
        }
        private void CancelClicked(object sender, EventArgs e)
        {
            // The view stays visible after the callback runs; hiding it takes another ShowWaitBar
            // call with bVis false.
            if(!(CancelAction is null)) CancelAction();
        }
    }
}
