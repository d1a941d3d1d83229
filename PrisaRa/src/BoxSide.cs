/*
 * Declares the four sides of a box: top, left, bottom, right.
 */
namespace PrisaRa
{
    public enum BoxSide
    {
        Top, Left, Bottom, Right
    }
}
