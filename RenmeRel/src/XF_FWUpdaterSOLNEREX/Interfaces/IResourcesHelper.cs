/*
 * Interface that returns the path where resources are found.
 */
namespace XF_FWUpdaterSOLNEREX.Interfaces
{
    public interface IResourcesHelper
    {
        string GetResourcesPath();
    }
 }
