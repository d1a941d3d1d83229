// Stand-in for more of Xamarin.Mac's Foundation namespace (the macOS host): the program's bundle,
// notifications, the user's folders, the system version, dictionaries, attributed strings, file
// URLs and the main thread.
using System;
using System.IO;
using System.Threading;

namespace Foundation
{
	// The bundle is the program's folder; its resources lie in the Resources folder beside it.
	public class NSBundle : NSObject
	{
		public static NSBundle MainBundle { get; } = new NSBundle ();

		public string ResourcePath => Path.Combine (AppContext.BaseDirectory, "Resources");
	}

	public class NSNotification : NSObject
	{
		internal NSNotification (string name)
		{
			Name = name;
		}

		public string Name { get; }

		public static NSNotification FromName (string name, NSObject obj) => new NSNotification (name);
	}

	public enum NSSearchPathDirectory
	{
		LibraryDirectory = 5,
	}

	public enum NSSearchPathDomain
	{
		User = 1,
	}

	public static class NSSearchPath
	{
		// The user's Library folder is "Library" in the home folder, as on the Mac.
		public static string [] GetDirectories (NSSearchPathDirectory directory, NSSearchPathDomain domainMask, bool expandTilde = true)
		{
			string home = Environment.GetFolderPath (Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.DoNotVerify);
			return new [] { expandTilde ? Path.Combine (home, "Library") : "~/Library" };
		}
	}

	public struct NSOperatingSystemVersion
	{
		public nint Major, Minor, PatchVersion;
	}

	// The host plays macOS 11.
	public class NSProcessInfo : NSObject
	{
		public NSOperatingSystemVersion OperatingSystemVersion => new NSOperatingSystemVersion { Major = 11 };
	}

	public class NSDictionary : NSObject
	{
		readonly object [] objects, keys;

		NSDictionary (object [] objects, object [] keys)
		{
			this.objects = objects;
			this.keys = keys;
		}

		public static NSDictionary FromObjectsAndKeys (object [] objects, object [] keys)
		{
			if (objects.Length != keys.Length)
				throw new ArgumentException ("objects and keys arrays have different sizes");
			return new NSDictionary ((object []) objects.Clone (), (object []) keys.Clone ());
		}
	}

	public class NSAttributedString : NSObject
	{
		public NSAttributedString (string str, NSDictionary attributes)
		{
			Value = str;
		}

		public string Value { get; }
	}

	public class NSUrl : NSObject
	{
		NSUrl (string path)
		{
			Path = path;
		}

		public static NSUrl FromFilename (string path) => new NSUrl (System.IO.Path.GetFullPath (path));

		public string Path { get; }
	}

	public static class NSThread
	{
		static Thread main;

		// The main thread is the one that called NSApplication.Init; before that every thread is.
		public static bool IsMain => main == null || main == Thread.CurrentThread;

		internal static void SetMain () => main = Thread.CurrentThread;
	}
}
