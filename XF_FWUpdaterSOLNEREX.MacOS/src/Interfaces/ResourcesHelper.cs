/*
 * Returns the Resources folder path of the running app bundle, registered as the IResourcesHelper
 * service.
 */
using XF_FWUpdaterSOLNEREX.Interfaces;
using Foundation;

[assembly: Xamarin.Forms.Dependency(typeof(XF_FWUpdaterSOLNEREX.MacOS.Interfaces.ResourcesHelper))]
namespace XF_FWUpdaterSOLNEREX.MacOS.Interfaces
{
    public class ResourcesHelper : IResourcesHelper
    {
        public string GetResourcesPath()
        {
            return NSBundle.MainBundle.ResourcePath;
        }
    }
}
