/*
 * Binds the static Objective-C selector GetSWRevChange:: on SWCompVersion, passing a CompVersion
 * and an int and returning an int.
 */
using System.Runtime.Versioning;
using Foundation;
using AppKit;
using CoreGraphics;
using Metal;
using ObjCRuntime;

// namespace Mac_CoreCommon
namespace Mac_CoreCommon
{
	// @interface SWCompVersion : NSObject
	[BaseType (typeof(NSObject))]
	interface SWCompVersion
	{
		[Static]
		[Export ("GetSWRevChange::")]
		int GetSWRevChange (CompVersion comp, int manid);
	}
}
