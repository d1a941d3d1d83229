/*
 * Restyles every Picker: the popup arrow is removed once the native control exists. When the
 * selection or the items source changes, titles are rebuilt as attributed strings in the element's
 * TextColor and in a system font at its FontSize. A selection change restyles only the shown title
 * and the selected item. An items-source change also restyles every item in the list. The base
 * renderer runs after this restyling for each change.
 */
using System;
using System.ComponentModel;
using Foundation;
using AppKit;
using XF_FWUpdaterSOLNEREX.CustomControls;
using Xamarin.Forms.Platform.MacOS;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Picker), typeof(XF_FWUpdaterSOLNEREX.MacOS.CustomControls.MacPickerRenderer))]
namespace XF_FWUpdaterSOLNEREX.MacOS.CustomControls
{
    public class MacPickerRenderer : PickerRenderer
    {
        /// <summary>
        /// On element changed.
        /// </summary>
        /// <param name="e">Event handler</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            // To remove arrows...
            if (this.Control != null) this.Control.Cell.ArrowPosition = NSPopUpArrowPosition.NoArrow;
        }

        /// <summary>
        /// On element property changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event handler.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Picker.SelectedIndexProperty.PropertyName)
            {
                // The two arrays pair up by position: the colour goes under ForegroundColor and
                // the font under Font.
                var stringDict = NSDictionary.FromObjectsAndKeys(
                    new object[] { Element.TextColor.ToNSColor(), NSFont.SystemFontOfSize((nfloat)Element.FontSize) },
                    new object[] { NSStringAttributeKey.ForegroundColor, NSStringAttributeKey.Font });

                // With nothing selected there is no title to restyle.
                if (Control.SelectedItem != null)
                {
                    var attString = new NSAttributedString(Control.SelectedItem.Title, stringDict);
                    Control.AttributedTitle = attString;
                    Control.SelectedItem.AttributedTitle = attString;
                }
            }
            else if (e.PropertyName == Picker.ItemsSourceProperty.PropertyName)
            {
                var stringDict = NSDictionary.FromObjectsAndKeys(
                   new object[] { Element.TextColor.ToNSColor(), NSFont.SystemFontOfSize((nfloat)Element.FontSize) },
                   new object[] { NSStringAttributeKey.ForegroundColor, NSStringAttributeKey.Font });

                if (Control.SelectedItem != null)
                {
                    var attString = new NSAttributedString(Control.SelectedItem.Title, stringDict);
                    Control.AttributedTitle = attString;
                    Control.SelectedItem.AttributedTitle = attString;
                }

                // Without this loop, entries other than the selected one would keep their plain
                // titles in the open popup.
                foreach (var item in Control.Items())
                {
                    var attString2 = new NSAttributedString(item.Title, stringDict);
                    item.AttributedTitle = attString2;
                }
            }

            base.OnElementPropertyChanged(sender, e);
        }
    }
}
