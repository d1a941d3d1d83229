// Stand-in for the Forms platform services the macOS back end sets in Forms.Init, for tests.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PrisaRa.Tests
{
	class TestPlatform : IPlatformServices
	{
		static readonly Lazy<bool> set = new Lazy<bool> (() => { Device.PlatformServices = new TestPlatform (); return true; });

		public static void Init () => _ = set.Value;

		class TestTicker : Ticker
		{
			protected override void EnableTimer () { }
			protected override void DisableTimer () { }
		}

		public bool IsInvokeRequired => false;
		public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
		public string RuntimePlatform => Device.macOS;
		public void BeginInvokeOnMainThread (Action action) => action ();
		public Ticker CreateTicker () => new TestTicker ();
		public Assembly [] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();
		public string GetHash (string input) => input.GetHashCode ().ToString ("x");
		public string GetMD5Hash (string input) => GetHash (input);
		public Color GetNamedColor (string name) => Color.Default;
		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes) => 14;
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest (new Size (40, 20));
		public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException ();
		public IIsolatedStorageFile GetUserStoreForApplication () => throw new NotSupportedException ();
		public void OpenUriAction (Uri uri) => throw new NotSupportedException ();
		public void QuitApplication () { }
		public void StartTimer (TimeSpan interval, Func<bool> callback) => Task.Run (async () => { do await Task.Delay (interval); while (callback ()); });
	}
}
