/*
 * Declares the two fader balance orientations: horizontal and vertical.
 */
namespace PrisaRa
{
    public enum FaderBalanceOrientation
    {
        Horizontal, Vertical
    }
}
