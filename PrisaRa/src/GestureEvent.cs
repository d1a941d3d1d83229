using Xamarin.Forms;

namespace PrisaRa
{
    public enum GestureEvent
    {
        Down,
        UpOutside,
        UpInside,
        PanBegan,
        PanUpdated,
        PanEnded,
        MouseOverEnter,
        MouseOverExit,
        /// <summary>
        /// Pinned to 9 so it matches GaugeEvent.Cancelled; 8 has no member.
        /// </summary>
        Cancelled = 9,
        // Names the app's pages use for the events the renderers send.
        DownInside = Down,
        SINGLE_CLICK = UpInside,
    }
}
