/*
 * Declares multi-state events: down, up outside, up inside, long press.
 */
using Xamarin.Forms;

namespace PrisaRa 
{
    public enum MultiStateEvent
    {
        Down,
        UpOutside,
        UpInside,
        LongPress,
    }
}
