// Stand-in for Xamarin.Mac's Foundation namespace (the macOS host): the members the parts call.
// Objects get a handle from ObjCRuntime.Runtime, so native stand-ins can pass them by pointer.
using System;
using System.Text;
using ObjCRuntime;

namespace Foundation
{
	public struct NSObjectFlag
	{
		public static readonly NSObjectFlag Empty;
	}

	public class NSObject : IDisposable
	{
		IntPtr handle;

		public NSObject () : this (NSObjectFlag.Empty)
		{
		}

		protected NSObject (NSObjectFlag x)
		{
			handle = Runtime.Register (this);
		}

		protected internal NSObject (IntPtr handle)
		{
			this.handle = handle;
		}

		public IntPtr Handle => handle;
		/// <summary>
		/// Gives a zero handle in this stub, where Xamarin.Mac returns the object's Objective-C
		/// class.
		/// </summary>
		public virtual IntPtr ClassHandle => IntPtr.Zero;
		/// <summary>
		/// Gives the object's own handle here; Xamarin.Mac gives a pointer to an objc_super record
		/// for superclass calls.
		/// </summary>
		public IntPtr SuperHandle => handle;
		protected bool IsDirectBinding { get; set; }
		public NSObject Self => this;

		protected void InitializeHandle (IntPtr handle, string initSelector)
		{
			if (handle == IntPtr.Zero)
				throw new Exception ($"Could not initialize an instance of {GetType ()}: {initSelector} returned nil.");
			this.handle = handle;
		}

		public IntPtr GetNonNullHandle (string argumentName)
		{
			if (handle == IntPtr.Zero)
				throw new ArgumentNullException (argumentName);
			return handle;
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Does nothing in this stub; Xamarin.Mac releases the native object and clears the handle.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
		}
	}

	public class NSData : NSObject
	{
		readonly byte [] bytes;

		NSData (byte [] bytes)
		{
			this.bytes = bytes;
		}

		public static NSData FromArray (byte [] buffer) => new NSData ((byte []) (buffer ?? new byte [0]).Clone ());
		public byte [] ToArray () => (byte []) bytes.Clone ();
		public nuint Length => (nuint) bytes.Length;
	}

	public class NSString : NSObject
	{
		readonly string value;

		public NSString (string str)
		{
			value = str;
		}

		public override string ToString () => value;
		public static implicit operator string (NSString str) => str?.value;
		public static explicit operator NSString (string str) => str == null ? null : new NSString (str);
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute () { }
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, bool isWrapper) { Name = name; IsWrapper = isWrapper; }
		public string Name { get; set; }
		public bool IsWrapper { get; set; }
	}

	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
	public class ExportAttribute : Attribute
	{
		public ExportAttribute () { }
		public ExportAttribute (string selector) { Selector = selector; }
		public string Selector { get; set; }
	}
}
