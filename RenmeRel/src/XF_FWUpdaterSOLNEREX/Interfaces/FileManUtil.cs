/*
 * Resolves the platform IFileManager through Xamarin.Forms DependencyService in a static
 * initializer and exposes it as Instance.
 */
using Xamarin.Forms;

namespace XF_FWUpdaterSOLNEREX.Interfaces
{
    public class FileManUtil
    {
        public FileManUtil()
        {
        }

        /// <summary>
        /// dependency service instance.
        /// </summary>
        public static IFileManager Instance = DependencyService.Get<IFileManager>();
        
    }
}
