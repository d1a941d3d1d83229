/*
 * Entry point: it initialises AppKit, installs AppDelegate as the shared application's delegate
 * and then starts the AppKit main loop; the delegate must be set before Main starts launching.
 */
using System;
using AppKit;

namespace XF_FWUpdaterSOLNEREX.MacOS
{
    static class MainClass
    {
        static void Main(string[] args)
        {
            NSApplication.Init();
			NSApplication.SharedApplication.Delegate = new AppDelegate();
            NSApplication.Main(args);
        }
    }
}
