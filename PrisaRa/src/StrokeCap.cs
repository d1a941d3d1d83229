/*
 * Stroke end-cap styles, valued Butt 0, Square 1, Round 2.
 */
namespace PrisaRa
{
    public enum StrokeCap
    {
        Butt,
        Square,
        Round,
    }
}
