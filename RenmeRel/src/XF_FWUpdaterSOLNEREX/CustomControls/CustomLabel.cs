/*
 * A label that holds hover background and text colours and slots for left and right click
 * handlers. The label itself never reads or calls them.
 */
using System;
using Xamarin.Forms;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    public class CustomLabel : Label
    {
        public Color MouseOverBackgroundColor { get; set; }
        public Color MouseOverTextColor { get; set; }

        public System.EventHandler OnRightMouseClicked { get; set; }
        public System.EventHandler OnLeftMouseClicked { get; set; }
    }
}
