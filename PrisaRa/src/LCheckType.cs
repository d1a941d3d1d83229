/*
 * Declares the two check styles, fill and check, for LCheck.
 */
namespace PrisaRa
{
    public enum LCheckType
    {
        Fill, Check,
    }
}
