/*
 * Resolves the current user's Library folder on macOS through NSSearchPath and is registered as
 * the IPath service. If the search returns no entries, it falls back to the Personal special
 * folder.
 */
using System;
using Xamarin.Forms;
using XF_FWUpdaterSOLNEREX.Interfaces;
using Foundation;

[assembly: Xamarin.Forms.Dependency(typeof(XF_FWUpdaterSOLNEREX.MacOS.Interfaces.macOSPath))]
namespace XF_FWUpdaterSOLNEREX.MacOS.Interfaces
{
    public class macOSPath : IPath
    {
        public macOSPath()
        {
        }

        public string getLibraryPath()
        {
            var libraryRoots = NSSearchPath.GetDirectories(NSSearchPathDirectory.LibraryDirectory, NSSearchPathDomain.User);
            if (libraryRoots != null && libraryRoots.Length > 0)
            {
                return libraryRoots[0];
            }
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
    }
}
