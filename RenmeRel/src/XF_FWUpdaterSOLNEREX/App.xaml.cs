using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeRel;

namespace XF_FWUpdaterSOLNEREX
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class App : Application
	{
		/// <summary>
		/// The program core; created on start, before the main page, which reads it while it
		/// builds.
		/// </summary>
		public RenmeRelApp renmerel;

		/// <summary>
		/// Called once the splash screen has been replaced by the main page.
		/// </summary>
		public Action OnSplashScreenDone;

		bool bStarted;

		public App()
		{
			InitializeComponent();

			// The splash is shown until the core and the main page are ready.
			SplashScreenHelper.SplashScreen = new SplashScreenPage();
			MainPage = SplashScreenHelper.SplashScreen;
		}

		/// <summary>
		/// Runs after the platform has loaded the application, so Application.Current is this
		/// App and OnSplashScreenDone is set.
		/// </summary>
		protected override void OnStart()
		{
			if (bStarted)
				return;
			bStarted = true;

			renmerel = new RenmeRelApp();
			// The languages found in the resources fill the File menu's language list.
			renmerel.lang.Setup(DependencyService.Get<Interfaces.IResourcesHelper>()?.GetResourcesPath() ?? AppContext.BaseDirectory);

			XF_FWUpdaterSOLNEREX.MainPage main = new XF_FWUpdaterSOLNEREX.MainPage();
			renmerel.MainWin = main;

			SplashScreenHelper.Close();
			MainPage = main;

			OnSplashScreenDone?.Invoke();
		}
	}
}
