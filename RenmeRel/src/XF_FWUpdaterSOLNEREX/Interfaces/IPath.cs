/*
 * Interface that returns a platform library folder path as a string.
 */
namespace XF_FWUpdaterSOLNEREX.Interfaces
{
    public interface IPath
    {
        string getLibraryPath();
    }
}
