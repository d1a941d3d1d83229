/*
 * Creates the app's single window, starts Xamarin.Forms and sizes the window first for a splash
 * screen and then for the main screen. The constructor builds the window at the splash frame and
 * routes its close request through WindowShouldClose. DidFinishLaunching creates the shared App,
 * hands it the OnSplashScreenDone callback and loads it. When the App calls that callback, the
 * window is resized to the main frame. Closing the window ends the application, after the user
 * confirms if a device update is running, and WillTerminate writes a log entry through the App's
 * logger.
 */
using AppKit;
using CoreGraphics;
using Foundation;
using RenmeRel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.MacOS;
using Microsoft.Win32;
using XF_FWUpdaterSOLNEREX;
using XF_CoreShared;
using XF_FWUpdaterSOLNEREX.Interfaces;

namespace XF_FWUpdaterSOLNEREX.MacOS
{
    [Register("AppDelegate")]
    public class AppDelegate : FormsApplicationDelegate
    {
        /// <summary>
        /// The only window; MainWindow returns it, and it is resized once for the splash and again
        /// when the splash is done.
        /// </summary>
        NSWindow _window;
        /// <summary>
        /// Set in DidFinishLaunching and read later by WindowShouldClose.
        /// </summary>
        App app;

        /// <summary>
        /// MacCustomViewRenderer reads this window's frame height to turn click positions into
        /// top-based coordinates.
        /// </summary>
        public override NSWindow MainWindow
        {
            get { return _window; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:XF_FWUpdaterSOLNEREX.macOS.AppDelegate"/> class.
        /// </summary>
        public AppDelegate()
        {
            NSWindowStyle style =
                NSWindowStyle.Closable | NSWindowStyle.Miniaturizable | NSWindowStyle.Titled | NSWindowStyle.UnifiedTitleAndToolbar;
            CGRect rect = GetBestSplashScreenFrame();

            _window = new NSWindow(rect, style, NSBackingStore.Buffered, false)
            { Title = "SOLNEREX Access Tool" };
            // AppKit keeps the window open whenever this delegate returns false.
            _window.WindowShouldClose = (obj) =>
            {
                return WindowShouldClose();
            };



            // Must run before DidFinishLaunching creates and loads the App, since Xamarin.Forms
            // needs Init before any of its pages are used.
            Forms.Init();
            NSSearchPath.GetDirectories(NSSearchPathDirectory.LibraryDirectory, NSSearchPathDomain.User, true);
        }

        public override void DidFinishLaunching(NSNotification notification)
        {
            app = new App();
            // Assigned before LoadApplication so the App already has the callback when it later
            // signals that the splash screen is finished.
            app.OnSplashScreenDone = OnSplashScreenDone;
            LoadApplication(app);

            // Recomputed here because the visible screen size is read at call time; the second
            // argument animates the change.
            CGRect rect = GetBestSplashScreenFrame();
            _window.SetFrame(rect, true);

            base.DidFinishLaunching(notification);
        }

        /// <summary>
        /// Called when [splash screen done].
        /// </summary>
        void OnSplashScreenDone()
        {
            // Switches from the splash size (at most 850x422) to the main size (at most 700x727),
            // centered again.
            CGRect rect = GetBestMainScreenFrame();
            _window.SetFrame(rect, true);
        }

        /// <summary>
        /// Returning true makes closing the only window quit the application.
        /// </summary>
        [Export("applicationShouldTerminateAfterLastWindowClosed:")]
        public override bool ApplicationShouldTerminateAfterLastWindowClosed(NSApplication sender)
        {
            return true;
        }

        /// <summary>
        /// Runs once on shutdown and logs through the logger of the App currently loaded in
        /// Xamarin.Forms.
        /// </summary>
        public override void WillTerminate(NSNotification notification)
        {
            (Xamarin.Forms.Application.Current as App).renmerel.logman.Log(32769u, 0, 0u, 255, 0, null, 0, null, null, null);
        }

        /// <summary>
        /// Occurins when window is about the close.
        /// </summary>
        /// <returns><c>true</c>, if window should close was windowed, <c>false</c> otherwise.</returns>
        private bool WindowShouldClose()
        {
		    // Only during a device update does closing need confirmation; the message id is
		    // CloseApp offset by the YesNo type value. Yes closes the window, any other answer
		    // keeps it open.
		    if (app.renmerel.IsUpdatingDevice())
		    {
			    if (app.renmerel.ShowMessageBox(null, MessageBoxType.YesNo, MessageBoxButton.YesNo,
				app.renmerel.lang.GetMsg(MsgID.CloseApp + (int)MessageBoxType.YesNo), null, false)
				== MessageBoxResult.Yes)
			    {
				    return true;
			    }
			    return false;
		    }

	    return true;
        }

        /// <summary>
        /// Frame of at most 850x422 on the first screen's visible area, shrunk with its aspect
        /// ratio kept when the screen is shorter. Example: visible height 1000 gives 850x422;
        /// visible height 400 gives height 400 and width 850*400/422, about 805.7. With no screens
        /// the size stays empty, so height and width become 0.
        /// </summary>
        private CGRect GetBestSplashScreenFrame()
        {
            nfloat default_width = 850;
            nfloat default_height = 422;
            CGRect rect = CGRect.Empty;
            var screens = NSScreen.Screens;
            int count = screens.Length;
            CGSize screen_size = CGSize.Empty;
            if (count > 0)
                screen_size = screens[0].VisibleFrame.Size;

            nfloat height, width;
            // Strictly greater: a screen exactly 422 high takes the scaling branch, which gives
            // the same 850x422.
            if (screen_size.Height > default_height)
            {
                height = default_height;
                width = default_width;
            }
            else
            {
                height = screen_size.Height;
                width = default_width * height / default_height;
            }

            // Centers the window by halving the space left over in each direction.
            rect.X = (screen_size.Width - width) / 2;
            rect.Y = (screen_size.Height - height) / 2;
            rect.Width = width;
            rect.Height = height;
            return rect;
        }

        /// <summary>
        /// Same sizing rule as the splash frame but with a 700x727 limit. Example: visible height
        /// 600 gives height 600 and width 700*600/727, about 577.7.
        /// </summary>
        private CGRect GetBestMainScreenFrame()
        {
            nfloat height = 0;
            nfloat width = 0;
            nfloat default_width = 700;
            nfloat default_height = 727;
            CGRect rect = CGRect.Empty;
            CGSize screen_size = CGSize.Empty;
            var screens = NSScreen.Screens;
            // With no screen array there is nothing to measure, so an empty rectangle is returned.
            if (screens == null)
                return rect;
            if (screens.Length > 0)
                screen_size = screens[0].VisibleFrame.Size;

            if (screen_size.Height > default_height)
            {
                height = default_height;
                width = default_width;
            }
            else
            {
                height = screen_size.Height;
                width = default_width * height / default_height;
            }

            rect.X = (screen_size.Width - width) / 2;
            rect.Y = (screen_size.Height - height) / 2;
            rect.Width = width;
            rect.Height = height;
            return rect;
        }
    } 
}
