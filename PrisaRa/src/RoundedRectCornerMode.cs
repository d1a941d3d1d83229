/*
 * Corner-rounding modes; All aliases CornerValue, so both share value 0.
 */
using SkiaSharp;

namespace PrisaRa
{
    public enum RoundedRectCornerMode
    {
        CornerValue,
        HalfHeightCorner,
        CircleBoth,
        CircleLeft,
        CircleRight,
        All = CornerValue,
    }
}
