/*
 * Extends the Xamarin.Forms button with hover colours and slots for left and right click handlers.
 * Whenever IsEnabled changes, it raises change notices for BackgroundColor and TextColor as well,
 * so anything that watches those properties redraws its colours.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    public class CustomButton : Button
    {
        public Color MouseOverBackgroundColor { get; set; }
        public Color MouseOverTextColor { get; set; }

        public System.EventHandler OnRightMouseClicked { get; set; }
        public System.EventHandler OnLeftMouseClicked { get; set; }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName.CompareTo(IsEnabledProperty.PropertyName) == 0)
            {
                // Raising these two notices comes back through this override, but neither name
                // matches IsEnabled, so the recursion stops after one level.
                OnPropertyChanged(BackgroundColorProperty.PropertyName);
                OnPropertyChanged(Button.TextColorProperty.PropertyName);
            }
        }
    }
}
