/*
 * Extends the default button renderer for CustomButton with hover colours and separate left and
 * right click callbacks. The element's normal text and background colours are recorded. On mouse
 * entry they are swapped for the MouseOver colours, and on exit the recorded colours are restored.
 * A tracking area, rebuilt at every resize, delivers the enter and exit events to this renderer.
 * Mouse-up events go through HandleMouseUpEvent, where a control-click counts as a right click.
 */
using System;
using System.ComponentModel;
using AppKit;
using CoreGraphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.MacOS;
using XF_FWUpdaterSOLNEREX.CustomControls;
using Foundation;

[assembly: Xamarin.Forms.ExportRenderer(typeof(XF_FWUpdaterSOLNEREX.CustomControls.CustomButton), typeof(XF_FWUpdaterSOLNEREX.MacOS.CustomControls.MacCustomButtonRenderer))]
namespace XF_FWUpdaterSOLNEREX.MacOS.CustomControls
{
    public class MacCustomButtonRenderer : ButtonRenderer
    {
        /// <summary>
        /// The colours to restore after hovering; they are refreshed only while the mouse is
        /// outside.
        /// </summary>
        Color default_text_color, default_background_color;
        /// <summary>
        /// At most one tracking area exists at a time; it is replaced at each resize.
        /// </summary>
        NSTrackingArea trackingArea;
        /// <summary>
        /// True between MouseEntered and MouseExited, so colour changes made by hovering are not
        /// taken as new defaults.
        /// </summary>
        bool mouse_over;

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            if (Element != null)
            {
                // Records the colours the element starts with as the ones to restore.
                default_background_color = Element.BackgroundColor;
                default_text_color = Element.TextColor;
            }
        }

        public override void SetFrameSize(CGSize newSize)
        {
            base.SetFrameSize(newSize);
            
            // Before the native control exists there is nothing to track, so no area is added.
            if (Control != null)
            {
                if (trackingArea != null)
                {
                    Control.RemoveTrackingArea(trackingArea);
                    trackingArea = null;
                }

                CGRect rect = new CGRect(CGPoint.Empty, newSize);

                // Covers the whole new bounds in local coordinates with this renderer as owner, so
                // MouseEntered and MouseExited arrive here, but only while the app is active.
                trackingArea = new NSTrackingArea(rect, NSTrackingAreaOptions.MouseEnteredAndExited | NSTrackingAreaOptions.MouseMoved | NSTrackingAreaOptions.ActiveInActiveApp,
                            Self, null); 
                Control.AddTrackingArea(trackingArea);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While hovering, the colours set by MouseEntered would otherwise overwrite the
            // defaults; a colour the app sets during hovering is not recorded and is replaced on
            // exit.
            if (mouse_over == false)
            {
                if (e.PropertyName == Label.TextColorProperty.PropertyName)
                {
                    default_text_color = Element.TextColor;
                    
                }
                else if(e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
                {
                    default_background_color = Element.BackgroundColor;

                }
            }
            base.OnElementPropertyChanged(sender, e);
        }

        public override void MouseEntered(NSEvent theEvent)
        {
            base.MouseEntered(theEvent);

            if (Control == null || Element == null)
                return;

            var element = Element as CustomButton;
            if (element == null)
                return;

            // A disabled button gets neither hover colours nor clicks.
            if (element.IsEnabled == false)
                return;

            // Set before the colours change so the property-change handler skips recording them.
            mouse_over = true;

            var background_color = element.MouseOverBackgroundColor;
            Element.BackgroundColor = element.MouseOverBackgroundColor;

            var text_color = element.MouseOverTextColor;
            Element.TextColor = element.MouseOverTextColor;

        }

        public override void MouseExited(NSEvent theEvent)
        {
            base.MouseExited(theEvent);

            if (Control == null || Element == null)
                return;

            // The flag is cleared only after restoring, so these writes are not recorded either.
            Element.BackgroundColor = default_background_color;
            Element.TextColor = default_text_color;
            mouse_over = false;
        }

        public override void MouseUp(NSEvent theEvent)
        {
            base.MouseUp(theEvent);

            bool bControl = false;
            // Control plus a left click is treated as a right click.
            if (theEvent.ModifierFlags.HasFlag(NSEventModifierMask.ControlKeyMask))
                bControl = true;

            HandleMouseUpEvent(bControl);
        }

        public override void RightMouseUp(NSEvent theEvent)
        {
            base.RightMouseUp(theEvent);

            HandleMouseUpEvent(true);
        }

        /// <summary>
        /// bRight selects exactly one callback; if that callback is null nothing fires, even when
        /// the other one is set.
        /// </summary>
        void HandleMouseUpEvent(bool bRight)
        {
            if (Control == null || Element == null)
                return;

            var element = Element as CustomButton;
            if (element == null)
                return;

            if (element.IsEnabled == false)
                return;

            if (bRight == true && element.OnRightMouseClicked != null)
            {
                element.OnRightMouseClicked(this, EventArgs.Empty);
            }
            else if (bRight == false && element.OnLeftMouseClicked != null)
            {
                element.OnLeftMouseClicked(this, EventArgs.Empty);
            }
        }
    }
}
