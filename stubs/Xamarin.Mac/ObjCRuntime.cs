// Stand-in for Xamarin.Mac's ObjCRuntime namespace (the macOS host). Class and selector names get
// handles here; "/usr/lib/libobjc.dylib" is mapped to the objc_msgSend library of stubs/CoreCommon,
// whose calls come back to Dispatch and go on to the native classes' C# stand-ins.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using Foundation;

namespace ObjCRuntime
{
	[Flags]
	public enum BindingImplOptions
	{
		GeneratedCode = 1,
		Optimizable = 2,
	}

	[AttributeUsage (AttributeTargets.All)]
	public sealed class BindingImplAttribute : Attribute
	{
		public BindingImplAttribute (BindingImplOptions options) { Options = options; }
		public BindingImplOptions Options { get; set; }
	}

	public class Class
	{
		public static IntPtr GetHandle (string name) => Runtime.Name (Runtime.ClassBase, name);
	}

	public class Selector
	{
		public static IntPtr GetHandle (string name) => Runtime.Name (Runtime.SelectorBase, name);
	}

	public static unsafe class Runtime
	{
		internal const long ClassBase = 0x10000000, SelectorBase = 0x20000000, ObjectBase = 0x40000000;
		const string LibObjC = "/usr/lib/libobjc.dylib", StubLibrary = "libobjc_stub.so";

		static readonly object gate = new object ();
		static readonly Dictionary<string, IntPtr> [] names = { new Dictionary<string, IntPtr> (), new Dictionary<string, IntPtr> () };
		static readonly List<string> [] byHandle = { new List<string> (), new List<string> () };
		static readonly Dictionary<IntPtr, WeakReference<NSObject>> objects = new Dictionary<IntPtr, WeakReference<NSObject>> ();
		// Recently made objects stay alive until the caller has taken them, as an autorelease pool would.
		static readonly NSObject [] recent = new NSObject [256];
		static long nextObject = ObjectBase;
		static int nextRecent;
		static Func<string, string, IntPtr, long> nativeClasses;

		[ModuleInitializer]
		internal static void MapObjectiveCRuntime ()
		{
			AssemblyLoadContext.Default.ResolvingUnmanagedDll += (assembly, name) => {
				if (name != LibObjC)
					return IntPtr.Zero;
				var lib = NativeLibrary.Load (Path.Combine (AppContext.BaseDirectory, StubLibrary));
				((delegate* unmanaged<delegate* unmanaged<long*, long>, void>) NativeLibrary.GetExport (lib, "objcstub_set_handler")) (&Dispatch);
				return lib;
			};
		}

		internal static IntPtr Name (long kind, string name)
		{
			int k = kind == ClassBase ? 0 : 1;
			lock (gate) {
				if (!names [k].TryGetValue (name, out var handle)) {
					handle = (IntPtr) (kind + byHandle [k].Count);
					byHandle [k].Add (name);
					names [k] [name] = handle;
				}
				return handle;
			}
		}

		static string NameOf (long kind, long handle)
		{
			int k = kind == ClassBase ? 0 : 1;
			lock (gate) {
				long i = handle - kind;
				return i >= 0 && i < byHandle [k].Count ? byHandle [k] [(int) i] : null;
			}
		}

		internal static IntPtr Register (NSObject obj)
		{
			lock (gate) {
				var handle = (IntPtr) (++nextObject);
				objects [handle] = new WeakReference<NSObject> (obj);
				recent [nextRecent++ % recent.Length] = obj;
				if (objects.Count > 4 * recent.Length && nextRecent % recent.Length == 0) {
					foreach (var dead in new List<IntPtr> (objects.Keys))
						if (!objects [dead].TryGetTarget (out _))
							objects.Remove (dead);
				}
				return handle;
			}
		}

		public static T GetNSObject<T> (IntPtr handle) where T : NSObject
		{
			lock (gate)
				return objects.TryGetValue (handle, out var weak) && weak.TryGetTarget (out var obj) ? obj as T : null;
		}

		// args[0] receiver, args[1] selector, args[2..] the arguments, one register or stack slot each.
		[UnmanagedCallersOnly]
		static long Dispatch (long* args)
		{
			try {
				string sel = NameOf (SelectorBase, args [1]);
				string cls = NameOf (ClassBase, args [0]);
				if (cls == null)
					return sel == "init" ? args [0] : 0;
				if (nativeClasses == null) {
					var invoke = Assembly.Load (new AssemblyName ("CoreCommon")).GetType ("CoreCommon.NativeClasses").GetMethod ("Invoke");
					nativeClasses = (Func<string, string, IntPtr, long>) invoke.CreateDelegate (typeof (Func<string, string, IntPtr, long>));
				}
				return nativeClasses (cls, sel, (IntPtr) (args + 2));
			} catch (Exception e) {
				Console.Error.WriteLine ("objc_msgSend: " + e);
				return 0;
			}
		}
	}
}

// Namespaces the parts' usings name; a namespace exists in an assembly only with a type in it.
namespace AppKit { static class Namespace { } }
namespace CoreGraphics { static class Namespace { } }
namespace Metal { static class Namespace { } }
