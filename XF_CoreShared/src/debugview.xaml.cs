/*
 * A Xamarin.Forms view that shows log text, with the newest lines on top, and has pause and clear
 * controls.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XF_CoreShared
{
    public partial class DebugLogView : ContentView
    {
        public DebugLogView()
        {            
            InitializeComponent();  
        }

        /// <summary>
        /// Puts the new line in front of the old text. Lines sent while the view is hidden or
        /// paused are dropped. A timestamp looks like "14:03:07.250) ".
        /// </summary>
        public void UpdateUI(string text, bool bAddTimeStamp)
        {
            if(IsVisible == false) return;

            if (BTN_pause.IsToggled == true) return;

            string update_text = string.Empty;
            if (bAddTimeStamp)
            {
                update_text = System.DateTime.Now.ToString("HH:mm:ss.fff") + ") ";
            }
            update_text += text;
            InfoLbl.Text = update_text + '\n' + InfoLbl.Text;
        }

        void BTN_pause_Toggled(System.Object sender, Xamarin.Forms.ToggledEventArgs e)
        {
        }

        private void BTN_Clear_Click(System.Object sender, System.EventArgs e)
        {
            InfoLbl.Text = string.Empty;
        }
    }
}
