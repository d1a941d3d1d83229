/*
 * A plain Entry subclass that adds no members.
 */
using Xamarin.Forms;

namespace PrisaRa
{
    public class LEntry : Entry
    {
    }
}
