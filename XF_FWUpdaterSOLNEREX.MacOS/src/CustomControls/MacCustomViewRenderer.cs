/*
 * Draws a CustomView as a plain NSView that changes its background colour on hover and reports
 * left and right clicks. It uses the same scheme as the custom button: it records the normal
 * background, swaps in MouseOverBackgroundColor while the mouse is inside, and rebuilds its
 * tracking area at every resize. A mouse-up builds a CustomClickedEventArgs holding the click
 * position, which side was clicked and that side's parameter. That object goes to the element's
 * click event and then to the matching command. The view accepts the first mouse click, so a click
 * that activates the window is also handled.
 */
using Foundation;
using Xamarin.Forms;
using System;
using Xamarin.Forms.Platform.MacOS;
using XF_FWUpdaterSOLNEREX.CustomControls;
using CoreGraphics;
using XF_FWUpdaterSOLNEREX;
using System.ComponentModel;
using AppKit;

[assembly: Xamarin.Forms.ExportRenderer(typeof(XF_FWUpdaterSOLNEREX.CustomControls.CustomView), typeof(XF_FWUpdaterSOLNEREX.MacOS.CustomControls.MacCustomViewRenderer))]
namespace XF_FWUpdaterSOLNEREX.MacOS.CustomControls
{
    public class MacCustomViewRenderer : ViewRenderer
    {
        /// <summary>
        /// The native view, created once per renderer on the first new element.
        /// </summary>
        NSView view;
        /// <summary>
        /// The background to restore on exit; it is refreshed only while the mouse is outside.
        /// </summary>
        Color default_background_color;
        /// <summary>
        /// The current tracking area; it is replaced at every resize.
        /// </summary>
        NSTrackingArea trackingArea;
        /// <summary>
        /// True while hovering, so MouseEntered's colour change is not taken as the new default.
        /// </summary>
        bool mouse_over;

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);

            // Records the starting background before the native view is set up.
            if (Element != null)
            {
                default_background_color = Element.BackgroundColor;
            }


            if (e.NewElement != null)
            {
                // The native view is created only once; later element changes reuse it.
                if (Control == null)
                {
                    view = new NSView();
                    SetNativeControl(this.view);
                }
            }
        }

        public override void SetFrameSize(CGSize newSize)
        {
            base.SetFrameSize(newSize);

            if (Control != null)
            {
                if (trackingArea != null)
                {
                    Control.RemoveTrackingArea(trackingArea);
                    trackingArea = null;
                }

                CGRect rect = new CGRect(CGPoint.Empty, newSize);

                // Owned by this renderer so enter and exit events arrive here, but only while the
                // app is active.
                trackingArea = new NSTrackingArea(rect, NSTrackingAreaOptions.MouseEnteredAndExited | NSTrackingAreaOptions.MouseMoved | NSTrackingAreaOptions.ActiveInActiveApp,
                            Self, null);
                Control.AddTrackingArea(trackingArea);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (mouse_over == false)
            {
                if(e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
                {
                    default_background_color = Element.BackgroundColor;

                }
            }
            base.OnElementPropertyChanged(sender, e);
        }

        /// <summary>
        /// Unlike the button renderer, hover here does not check IsEnabled.
        /// </summary>
        public override void MouseEntered(NSEvent theEvent)
        {
            if (Control == null || Element == null)
                return;

            var element = Element as CustomView;
            if (element == null)
                return;

            mouse_over = true;

            var new_background_color = element.MouseOverBackgroundColor;
            Element.BackgroundColor = element.MouseOverBackgroundColor;
        }

        public override void MouseExited(NSEvent theEvent)
        {
            if (Control == null || Element == null)
                return;

            Element.BackgroundColor = default_background_color;
            mouse_over = false;
        }

        /// <summary>
        /// Returning true means the click that brings the window forward also reaches MouseUp.
        /// </summary>
        public override bool AcceptsFirstMouse(NSEvent theEvent)
        {
            base.AcceptsFirstMouse(theEvent);
            return true;
        }

        public override void MouseUp(NSEvent theEvent)
        {
            bool bControl = false;
            if (theEvent.ModifierFlags.HasFlag(NSEventModifierMask.ControlKeyMask))
                bControl = true;

            // Control plus a left click is treated as a right click.
            HandleMouseUpEvent(theEvent, bControl);
        }

        public override void RightMouseUp(NSEvent theEvent)
        {
            HandleMouseUpEvent(theEvent, true);
        }

        void HandleMouseUpEvent(NSEvent evt, bool bRight)
        {
            if (Control == null || Element == null)
                return;

            var element = Element as CustomView;
            if (element == null)
                return;

            // LocationInWindow counts y from the window's bottom edge, and x is passed on
            // unchanged.
            CoreGraphics.CGPoint local_point = evt.LocationInWindow;
            double global_y = local_point.Y;
            var main_window = NSApplication.SharedApplication.Delegate as AppDelegate;
            if (main_window != null)
                global_y = main_window.MainWindow.Frame.Height - local_point.Y - Frame.Height; // Global coordinate...

            var custom_click_evt_args = new CustomClickedEventArgs();
            custom_click_evt_args.bRight = bRight;
            custom_click_evt_args.global_x = (float)local_point.X;
            custom_click_evt_args.global_y = (float)global_y;
            // Each side has its own parameter, so one handler can tell the source apart.
            custom_click_evt_args.param = bRight ? element.RightMouseClickCommandParam : element.LeftMouseClickCommandParam;

            // Both the event and the command run for the same click, event first; either can be
            // null on its own.
            if (bRight == true)
            {
                if(element.OnRightMouseClicked != null)
                {
                    element.OnRightMouseClicked(this, custom_click_evt_args);
                }

                if (element.RightMouseClickCommand != null)
                {
                    element.RightMouseClickCommand.Execute(custom_click_evt_args);
                }
            }
            else
            {
                if (element.OnLeftMouseClicked != null)
                {
                    element.OnLeftMouseClicked(this, custom_click_evt_args);
                }

                if (element.LeftMouseClickCommand != null)
                {
                    element.LeftMouseClickCommand.Execute(custom_click_evt_args);
                }
            }
        }

    }
}
