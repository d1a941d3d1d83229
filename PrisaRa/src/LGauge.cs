/*
 * Declares gauge touch events and the two gauge line types.
 */
namespace PrisaRa
{
    public enum GaugeEvent
    {
        Down,
        UpOutside,
        UpInside,
        Cancelled = 9,
    }

    public enum GaugeType
    {
        EmptyExternalLine, EmptyCenteredLine
    }
}
