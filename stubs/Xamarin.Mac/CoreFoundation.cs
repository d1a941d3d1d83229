// Stand-in for Xamarin.Mac's CoreFoundation namespace (the macOS host): CFString handles.
using System;
using Foundation;
using ObjCRuntime;

namespace CoreFoundation
{
	public class CFString
	{
		public static IntPtr CreateNative (string value) => value == null ? IntPtr.Zero : new NSString (value).Handle;

		public static void ReleaseNative (IntPtr handle)
		{
		}

		public static string FromHandle (IntPtr handle) => Runtime.GetNSObject<NSString> (handle);
	}
}
