/*
 * Platform hook that switches the cursor between arrow and wait.
 */
namespace XF_FWUpdaterSOLNEREX.Interfaces
{
    public interface ICursor
    {
        void SetArrowCursor();
        void SetWaitCursor();
    }
}
