/*
 * Declares a Xamarin.Forms view that holds mouse-related settings: a hover background color, left
 * and right click handlers, and a bindable command plus command parameter for each button. It has
 * no click handling of its own; it only stores these values for whatever code reads them.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    public class CustomView : View
    {
        /// <summary>
        /// A plain property, not bindable: it can be set in XAML, but a binding cannot target it
        /// and changes raise no notification.
        /// </summary>
        public Color MouseOverBackgroundColor { get; set; }

        /// <summary>
        /// A delegate-typed property rather than an event, so assigning it replaces any earlier
        /// handler instead of adding one.
        /// </summary>
        public EventHandler<CustomClickedEventArgs> OnLeftMouseClicked { get; set; }
        /// <summary>
        /// Default binding mode is TwoWay, so a command set on the view is written back to the
        /// bound source.
        /// </summary>
        public static readonly BindableProperty LeftMouseClickCommandProperty =
            BindableProperty.Create("LeftMouseClickCommand",
                                    typeof(ICommand),
                                    typeof(CustomView),
                                    default(ICommand),
                                    BindingMode.TwoWay);
        public ICommand LeftMouseClickCommand
        {
            get { return (ICommand)GetValue(LeftMouseClickCommandProperty); }
            set { SetValue(LeftMouseClickCommandProperty, value); }
        }

        /// <summary>
        /// Typed as object with a null default, so the command gets null unless a parameter is set.
        /// </summary>
        public static readonly BindableProperty LeftMouseClickCommandParamProperty =
            BindableProperty.Create("LeftMouseClickCommandParam",
                                    typeof(object),
                                    typeof(CustomView),
                                    default(object),
                                    BindingMode.TwoWay);
        public object LeftMouseClickCommandParam
        {
            get { return GetValue(LeftMouseClickCommandParamProperty); }
            set { SetValue(LeftMouseClickCommandParamProperty, value); }
        }

        public EventHandler<CustomClickedEventArgs> OnRightMouseClicked { get; set; }
        public static readonly BindableProperty RightMouseClickCommandProperty =
            BindableProperty.Create("RightMouseClickCommand",
                                    typeof(ICommand),
                                    typeof(CustomView),
                                    default(ICommand),
                                    BindingMode.TwoWay);
        public ICommand RightMouseClickCommand
        {
            get { return (ICommand)GetValue(RightMouseClickCommandProperty); }
            set { SetValue(RightMouseClickCommandProperty, value); }
        }

        public static readonly BindableProperty RightMouseClickCommandParamProperty =
            BindableProperty.Create("RightMouseClickCommandParam",
                                    typeof(object),
                                    typeof(CustomView),
                                    default(object),
                                    BindingMode.TwoWay);
        public object RightMouseClickCommandParam
        {
            get { return GetValue(RightMouseClickCommandParamProperty); }
            set { SetValue(RightMouseClickCommandParamProperty, value); }
        }
    }
}
