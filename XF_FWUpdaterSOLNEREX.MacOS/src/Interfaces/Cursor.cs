/*
 * Registers a macOS ICursor whose arrow and wait cursor methods both do nothing.
 */
using XF_FWUpdaterSOLNEREX.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(XF_FWUpdaterSOLNEREX.MacOS.Interfaces.Cursor))]
namespace XF_FWUpdaterSOLNEREX.MacOS.Interfaces
{
    public class Cursor : ICursor
    {
        public void SetArrowCursor()
        {
        }

        public void SetWaitCursor()
        {
        }
    }
}
