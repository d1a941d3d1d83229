/*
 * Declares slider orientations and the three thumb shapes: circle, square, rectangle.
 */
namespace PrisaRa
{
    public enum LSliderOrientation
    {
        Horizontal, Vertical
    }

    public enum LSliderThumbType
    {
        Circle, Square, Rectangle
    }
}
