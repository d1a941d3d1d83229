/*
 * Renders the shared CustomLabel on macOS. It applies the label's font family and size to the
 * native control, swaps to hover colors while the pointer is over it, and routes mouse-up events
 * to the label's click delegates. A tracking area, rebuilt on every resize, drives MouseEntered
 * and MouseExited, and these write colors back into the Forms element. The mouse_over flag links
 * the two paths: while it is set, color changes that come back through OnElementPropertyChanged
 * are not saved as the defaults that MouseExited restores.
 */
using System;
using AppKit;
using CoreGraphics;
using Foundation;
using Xamarin.Forms.Platform.MacOS;
using XF_FWUpdaterSOLNEREX.CustomControls;

[assembly: Xamarin.Forms.ExportRenderer(typeof(XF_FWUpdaterSOLNEREX.CustomControls.CustomLabel), typeof(XF_FWUpdaterSOLNEREX.MacOS.CustomControls.MacCustomLabelRenderer))]
namespace XF_FWUpdaterSOLNEREX.MacOS.CustomControls
{
    public class MacCustomLabelRenderer : Xamarin.Forms.Platform.MacOS.LabelRenderer
    {
        /// <summary>
        /// Colors restored on mouse exit. They are captured when the element attaches and updated
        /// by color changes made outside hovering.
        /// </summary>
        Xamarin.Forms.Color default_text_color;
        Xamarin.Forms.Color default_background_color;
        /// <summary>
        /// Current tracking area on the native control, kept so it can be removed before a resized
        /// one is added.
        /// </summary>
        NSTrackingArea trackingArea;
        /// <summary>
        /// True between MouseEntered and MouseExited; while true, TextColor and BackgroundColor
        /// changes count as hover colors, not new defaults.
        /// </summary>
        bool mouse_over;

        protected override void OnElementChanged(Xamarin.Forms.Platform.MacOS.ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);

            if (Element != null)
            {
                default_background_color = Element.BackgroundColor;
                default_text_color = Element.TextColor;

                if (Control != null)
                {
                    // When no font of this name is found, the native control keeps its current
                    // font.
                    var font = NSFont.FromFontName(Element.FontFamily, (nfloat)Element.FontSize);
                    if (font != null)
                    {
                        Control.Font = font;
                    }
                }
            }
        }

        public override void SetFrameSize(CGSize newSize)
        {
            base.SetFrameSize(newSize);

            if (Control != null)
            {
                // Removing the old area first stops the control from collecting one tracking area
                // per resize.
                if (trackingArea != null)
                {
                    Control.RemoveTrackingArea(trackingArea);
                    trackingArea = null;
                }
                CGRect frame = new CGRect(CGPoint.Empty, newSize);
                // The renderer is the owner, so it receives MouseEntered and MouseExited, and
                // these arrive only while the window is key.
                trackingArea = new NSTrackingArea(frame, NSTrackingAreaOptions.MouseEnteredAndExited | NSTrackingAreaOptions.ActiveInKeyWindow, Self, null);
                Control.AddTrackingArea(trackingArea);
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A text change reapplies the element's current text color to the native control;
            // while hovering, that is the hover color.
            if (e.PropertyName == Xamarin.Forms.Label.TextProperty.PropertyName)
            {
                Control.TextColor = Element.TextColor.ToNSColor();
            }
            else if (!mouse_over && e.PropertyName == Xamarin.Forms.Label.TextColorProperty.PropertyName)
            {
                // Skipped while hovering, because MouseEntered's own write of the hover text color
                // would otherwise replace the default that exit restores.
                default_text_color = Element.TextColor;
            }
            else if (!mouse_over && e.PropertyName == Xamarin.Forms.Label.BackgroundColorProperty.PropertyName)
            {
                default_background_color = Element.BackgroundColor;
            }
            else if (e.PropertyName == Xamarin.Forms.Label.FontFamilyProperty.PropertyName || e.PropertyName == Xamarin.Forms.Label.FontSizeProperty.PropertyName)
            {
                var font = NSFont.FromFontName(Element.FontFamily, (nfloat)Element.FontSize);
                if (font != null)
                {
                    Control.Font = font;
                }
            }

            base.OnElementPropertyChanged(sender, e);
        }

        public override void MouseEntered(NSEvent theEvent)
        {
            base.MouseEntered(theEvent);

            if (Control == null || Element == null)
            {
                return;
            }
            if (!(Element is CustomLabel ctrl))
            {
                return;
            }
            // Set before the colors are written, because those writes raise the property-change
            // notifications that must not overwrite the defaults.
            mouse_over = true;
            var bgcolor = ctrl.MouseOverBackgroundColor;
            Element.BackgroundColor = bgcolor;

            var txtcolor = ctrl.MouseOverTextColor;
            Element.TextColor = txtcolor;
        }

        public override void MouseExited(NSEvent theEvent)
        {
            base.MouseExited(theEvent);

            if (Control == null || Element == null)
            {
                return;
            }
            Element.BackgroundColor = default_background_color;
            Element.TextColor = default_text_color;
            // Cleared only after restoring, so the restore writes are not captured again as
            // defaults.
            mouse_over = false;
        }

        public override void MouseUp(NSEvent theEvent)
        {
            base.MouseUp(theEvent);

            bool bRight = false;
            // A Control-click counts as a right click.
            if (theEvent.ModifierFlags.HasFlag(NSEventModifierMask.ControlKeyMask))
            {
                bRight = true;
            }
            HandleMouseUpEvent(bRight);
        }

        public override void RightMouseUp(NSEvent theEvent)
        {
            base.RightMouseUp(theEvent);
            HandleMouseUpEvent(true);
        }

        private void HandleMouseUpEvent(bool bRight)
        {
            if (Control == null || Element == null)
            {
                return;
            }
            if (!(Element is CustomLabel ctrl))
            {
                return;
            }
            // A right click with no right-click delegate does nothing and never falls back to the
            // left-click delegate. The renderer, not the label, is passed as the sender.
            if (bRight && ctrl.OnRightMouseClicked != null)
            {
                ctrl.OnRightMouseClicked.Invoke(this, EventArgs.Empty);
            }
            else if (!bRight && ctrl.OnLeftMouseClicked != null)
            {
                ctrl.OnLeftMouseClicked.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
