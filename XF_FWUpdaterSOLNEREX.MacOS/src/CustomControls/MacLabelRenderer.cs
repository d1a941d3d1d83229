/*
 * Replaces the default Label renderer and reapplies the element's text colour to the native
 * control each time the text changes, before the base renderer handles that change.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.MacOS;
using System.ComponentModel;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Label), typeof(XF_FWUpdaterSOLNEREX.MacOS.CustomControls.MacLabelRenderer))]
namespace XF_FWUpdaterSOLNEREX.MacOS.CustomControls
{
    public class MacLabelRenderer : LabelRenderer
    {
        /// <summary>
        /// On element property changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only text changes trigger this; other property changes go straight to the base
            // renderer.
            if (e.PropertyName == Label.TextProperty.PropertyName)
            {
                Control.TextColor = Element.TextColor.ToNSColor();
            }
            base.OnElementPropertyChanged(sender, e);
        }
    }
}
