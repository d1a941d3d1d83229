/*
 * A single-entry pop-up overlay. Show makes it visible, clamps the menu box inside the overlay,
 * sets the label and stores a callback. The menu click runs the callback and then hides. The other
 * click only hides. Hide fades the box, resets it and drops the callback, so each Show needs its
 * handler again.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RenmeRel.CustomControls;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupMenu : ContentView
    {
        /// <summary>
        /// Callback for the current Show; null after Hide, so a later click does nothing.
        /// </summary>
        private EventHandler handler;

        // constructor ---------------------------------------------------
        public PopupMenu()
        {
            InitializeComponent();
        }


        // show ----------------------------------------------------------
        public void Show(float x, float y, string text, EventHandler handler)
        {
            IsVisible = true;

            Rect layout = GetLayoutRect(x, y);

            LBL_menu.Text = text;
            this.handler = handler;

            menu.LayoutTo(layout, 1);
            menu.FadeTo(1, 5, Easing.Linear);
        }

        // hide ----------------------------------------------------------
        public void Hide()
        {
            menu.LayoutTo(new Rect(0, 0, 200, 30), 0);
            menu.FadeTo(0, 5, Easing.Linear);
            
            IsVisible = false;

            handler = null;
        }



        // menu selection click ------------------------------------------
        void Menu_Clicked(System.Object sender, System.EventArgs e)
        {
            if (handler != null) handler(sender, e);

            Hide();
        }

        // click empty area ----------------------------------------------
        void ClickGestureRecognizer_Clicked(System.Object sender, System.EventArgs e)
        {
            Hide();
        }



        // layout rect ---------------------------------------------------
        private Rect GetLayoutRect(float _x, float _y)
        {
            float x = _x;
            float y = _y;

            // Clamps against the menu's current size, not a fixed one.
            float w = (float)menu.Width;
            float h = (float)menu.Height;

            // Overflow is handled before the clamp at 0, so a menu wider than the overlay ends at
            // x 0. Example: overlay 300, menu 100, x 250 gives x 200.
            if ( (x + w) > Width ) x = (float)Width - w;
            if (x < 0) x = 0;

            if ((y + h) > Height) y = (float)Height - h;
            if (y < 0) y = 0;

            return new Rect(x, y, w, h);
        }
    }
}
