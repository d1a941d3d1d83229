/*
 * Scaling modes for fitting content; Uniform aliases AspectFit, so both equal 0.
 */
namespace PrisaRa
{
    public enum StretchMode
    {
        AspectFit,
        AspectFill,
        Fill,
        None,
        Uniform = AspectFit
    }
}
