// Stand-in for Xamarin.Forms.Platform.macOS's Forms class: Init sets the platform services that
// Xamarin.Forms asks for (main-thread dispatch, timers, the program's assemblies for
// DependencyService and the Registrar).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AppKit;
using Foundation;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.MacOS;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static bool IsInitialized { get; private set; }

		public static void Init ()
		{
			if (IsInitialized)
				return;
			IsInitialized = true;
			Device.PlatformServices = new MacOSPlatformServices ();
			Device.SetIdiom (TargetIdiom.Desktop);
			Device.Info = new ScreenInfo ();
			DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider> ();
			Registrar.RegisterAll (new [] { typeof (ExportRendererAttribute) });
		}

		// The host's one screen, at scale 1.
		class ScreenInfo : DeviceInfo
		{
			/// <summary>
			/// The screen is fixed here at 1440 x 900 with a scale of 1, where the real macOS back
			/// end reads its size and scale from the main screen.
			/// </summary>
			public override Size PixelScreenSize => new Size (1440, 900);
			public override Size ScaledScreenSize => PixelScreenSize;
			public override double ScalingFactor => 1;
		}

		class SystemResourcesProvider : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources () => new ResourceDictionary ();
		}

		class MacOSPlatformServices : IPlatformServices
		{
			Assembly [] assemblies;

			public bool IsInvokeRequired => !NSThread.IsMain;
			public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
			public string RuntimePlatform => Device.macOS;

			// Main-thread work waits in the NSApplication loop once there is one.
			public void BeginInvokeOnMainThread (Action action)
			{
				if (NSApplication.SharedApplication == null)
					action ();
				else
					NSApplication.SharedApplication.BeginInvokeOnMainThread (action);
			}

			public Ticker CreateTicker () => new TimerTicker ();

			// The program's assemblies: every library beside it, loaded, so DependencyService and the
			// Registrar see the registrations of parts not yet touched.
			public Assembly [] GetAssemblies ()
			{
				if (assemblies == null) {
					var list = new List<Assembly> (AppDomain.CurrentDomain.GetAssemblies ());
					foreach (var dll in Directory.GetFiles (AppContext.BaseDirectory, "*.dll")) {
						var name = Path.GetFileNameWithoutExtension (dll);
						if (name.StartsWith ("System.") || name.StartsWith ("Microsoft.") || list.Exists (a => a.GetName ().Name == name))
							continue;
						try {
							list.Add (Assembly.Load (AssemblyName.GetAssemblyName (dll)));
						} catch (Exception e) when (e is BadImageFormatException || e is FileNotFoundException) {
							// Not a .NET library, or one the program does not list (a test library).
						}
					}
					assemblies = list.ToArray ();
				}
				return assemblies;
			}

			public string GetHash (string input) => GetMD5Hash (input);
			public string GetMD5Hash (string input) => Convert.ToHexString (MD5.HashData (Encoding.UTF8.GetBytes (input)));
			public Color GetNamedColor (string name) => Color.Default;
			public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes) => size switch {
				NamedSize.Micro => 9, NamedSize.Small => 11, NamedSize.Medium => 13, NamedSize.Large => 17, _ => 13
			};
			/// <summary>
			/// Every view measures here as its constraints capped at 100 by 20, where the real back
			/// end asks the native control for its size.
			/// </summary>
			public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest (new Size (Math.Min (widthConstraint, 100), Math.Min (heightConstraint, 20)));
			/// <summary>
			/// Loading a stream from a URI and the application's isolated storage throw
			/// NotSupportedException here, where the real back end downloads the URI and gives an
			/// isolated store.
			/// </summary>
			public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException ();
			public IIsolatedStorageFile GetUserStoreForApplication () => throw new NotSupportedException ();
			public void OpenUriAction (Uri uri) { }
			public void QuitApplication () { }

			public void StartTimer (TimeSpan interval, Func<bool> callback)
			{
				Timer timer = null;
				timer = new Timer (_ => BeginInvokeOnMainThread (() => {
					if (!callback ())
						timer.Dispose ();
				}), null, interval, interval);
			}
		}

		class TimerTicker : Ticker
		{
			Timer timer;
			protected override void EnableTimer () => timer = new Timer (_ => Device.BeginInvokeOnMainThread (() => SendSignals ()), null, 16, 16);
			protected override void DisableTimer () => timer?.Dispose ();
		}
	}
}
