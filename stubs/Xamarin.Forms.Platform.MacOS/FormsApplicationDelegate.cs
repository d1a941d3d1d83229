// Stand-in for Xamarin.Forms.Platform.macOS's FormsApplicationDelegate: the program's application
// delegate; its window shows Application.MainPage on the console screen and follows its changes.
using System;
using AppKit;
using Foundation;

namespace Xamarin.Forms.Platform.MacOS
{
	public abstract class FormsApplicationDelegate : NSApplicationDelegate
	{
		Application application;
		ConsoleScreen screen;

		public abstract NSWindow MainWindow { get; }

		protected void LoadApplication (Application application)
		{
			this.application = application ?? throw new ArgumentNullException (nameof (application));
			Application.SetCurrentApplication (application);
			application.PropertyChanged += (s, e) => {
				if (e.PropertyName == nameof (Application.MainPage))
					UpdateMainPage ();
			};
		}

		public override void DidFinishLaunching (NSNotification notification)
		{
			if (MainWindow == null)
				throw new InvalidOperationException ("Window is not created");
			// The page is shown on a console screen here, where the real delegate draws it in the
			// window's content view.
			screen = new ConsoleScreen (MainWindow);
			UpdateMainPage ();
			application?.SendStart ();
		}

		void UpdateMainPage ()
		{
			if (!NSThread.IsMain) {
				Device.BeginInvokeOnMainThread (UpdateMainPage);
				return;
			}
			if (screen != null && application?.MainPage != null)
				screen.SetPage (application.MainPage);
		}
	}
}
