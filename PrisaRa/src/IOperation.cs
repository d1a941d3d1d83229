/*
 * Triangle base orientations and scale-gesture phases; Cancelled is pinned at 9, not 3.
 */
namespace PrisaRa
{
    public enum TriangleType
    {
        LiyedDown,  //底边躺着

        Standing,   //底边立着
    }

    public enum ScaleGestureEvent
    {
        ScaleBegin,
        ScaleChange,
        ScaleEnd,
        Cancelled = 9
    }
}
