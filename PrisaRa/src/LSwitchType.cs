/*
 * Declares the two switch appearances, square and circle, for LSwitch.
 */
using Xamarin.Forms;

namespace PrisaRa
{
    public enum LSwitchType
    {
        Square, Circle,
    }
}
