/*
 * Shows an in-page message box with a title, a body and up to two buttons, and binds its own XAML
 * to its own properties. ShowMessage fills in the texts and stores the callbacks. A button press
 * first hides and clears the box through ShowMessage and then runs the stored callback, so that
 * callback can open a new message without the new one being wiped.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrisaRa
{
	public partial class MessageView : StackLayout, INotifyPropertyChanged
	{
        private string _titleText;
        public string TitleText
        {
            get { return _titleText; }
            set { _titleText = value; OnPropertyChanged("TitleText"); }
        }
        private string _messageText;
        public string MessageText
        {
            get { return _messageText; }
            set { _messageText = value; OnPropertyChanged("MessageText"); }
        }

        private string _okBtnText;
        public string OkButtonText
        {
            get { return _okBtnText; }
            // Also raises the change for IsOkBtnVisible, because that value is derived from this
            // text and bindings would not refresh it otherwise.
            set { _okBtnText = value; OnPropertyChanged("OkButtonText"); OnPropertyChanged("IsOkBtnVisible"); }
        }
        public bool IsOkBtnVisible
        {
            get
            {
                // Only null hides the button; an empty string still shows an empty button.
                return _okBtnText != null;
            }
        }
        private Action OkAction;

        private string _cancelBtnText;
        public string CancelButtonText
        {
            get { return _cancelBtnText; }
            set { _cancelBtnText = value; OnPropertyChanged("CancelButtonText"); OnPropertyChanged("IsCancelBtnVisible"); }
        }
        public bool IsCancelBtnVisible
        {
            get
            {
                return _cancelBtnText != null;
            }
        }
        private Action CancelAction;
        
        public MessageView ()
		{
			InitializeComponent ();
            // Binding to itself lets the XAML refer to TitleText, MessageText and the visibility
            // flags directly.
            this.BindingContext = this;

            IsVisible = false;
            TitleText = null;
            MessageText = null;
            OkButtonText = null;
            CancelButtonText = null;
        }
        /// <summary>
        /// Passing null for ok or cancel hides that button. The callbacks are kept until a button
        /// is pressed or ShowMessage is called again.
        /// </summary>
        public void ShowMessage(bool bVis, string title, string msg, string ok, Action ok_callback, string cancel, Action cancel_callback = null)
        {
            IsVisible = bVis;
            TitleText = title;
            MessageText = msg;
            OkButtonText = ok;
            CancelButtonText = cancel;
            OkAction = ok_callback;
            CancelAction = cancel_callback;
        }
        private void OkClicked(object sender, EventArgs e)
        {
            // Copied first because the next call sets OkAction to null, and a callback that calls
            // ShowMessage runs after the reset, so its new message stays up.
            Action action = OkAction;
            ShowMessage(false, null, null, null, null, null, null);
            if (action != null) action();
        }
        private void CancelClicked(object sender, EventArgs e)
        {
            Action action = CancelAction;
            ShowMessage(false, null, null, null, null, null, null);
            if (action != null) action();
        }
    }
}
