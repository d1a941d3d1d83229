/*
 * Exposes three Objective-C classes, NativeUtility, MsgParserWrap and NativeUtils, to C# through
 * Xamarin.Mac bindings. Each C# class registers under its native class name and caches the class
 * handle and selector handles in static fields. Its static methods forward to native class methods
 * through typed objc_msgSend helpers in ApiDefinition.Messaging. The public constructors run the
 * native init, while the other constructors either wrap an existing handle or leave initialization
 * to the subclass. The parser methods pass NSData and by-ref outputs across the boundary, and
 * NativeUtils converts C# strings to CFString and releases them after each call.
 */
using System;
using System.ComponentModel;
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon
{
	[Register ("NativeUtility", true)]
	public class NativeUtility : NSObject
	{
		const string selGetMicroSec_Wrapper = "GetMicroSec_Wrapper";
		const string selGetNTPTimeStamp_Wrapper = "GetNTPTimeStamp_Wrapper";

		/// <summary>
		/// Looked up once when the type is initialized, and used both as the receiver of the static
		/// class-method sends and as the value of ClassHandle.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("NativeUtility");

		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public NativeUtility () : base (NSObjectFlag.Empty)
		{
			// True only when the runtime type lives in the same assembly as Messaging. A subclass
			// defined elsewhere gets false and takes the super-send path, so init reaches the
			// bound class's own implementation.
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly ;
			if (IsDirectBinding) {
				// The pointer returned by init becomes the object's handle, because init may
				// return a different object from the one first allocated.
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected NativeUtility (NSObjectFlag t) : base (t)
		{
			// This constructor sends no init and only records the binding mode, so the subclass
			// that calls it is responsible for initializing the native object.
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly ;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal NativeUtility (IntPtr handle) : base (handle)
		{
			// Wraps a native object that already exists, so no init message is sent.
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly ;
		}

		static readonly IntPtr selGetMicroSec_WrapperHandle = Selector.GetHandle ("GetMicroSec_Wrapper");

		[Export ("GetMicroSec_Wrapper")]
		static public double MicroSec_Wrapper ()
		{
			// The message goes to class_ptr rather than to an instance, so this is a native class
			// method and needs no constructed object; the double result is returned unchanged.
			return global::ApiDefinition.Messaging.Double_objc_msgSend (class_ptr, selGetMicroSec_WrapperHandle);
		}

		static readonly IntPtr selGetNTPTimeStamp_WrapperHandle = Selector.GetHandle ("GetNTPTimeStamp_Wrapper");

		[Export ("GetNTPTimeStamp_Wrapper")]
		static public ulong NTPTimeStamp_Wrapper ()
		{
			// The unsigned 64-bit result is returned exactly as the native method produced it,
			// with no conversion.
			return global::ApiDefinition.Messaging.UInt64_objc_msgSend (class_ptr, selGetNTPTimeStamp_WrapperHandle);
		}

		public override IntPtr ClassHandle
		{
			// Returns the cached handle instead of looking the class up on each access.
			get { return class_ptr; }
		}

	}

	// @interface MsgParserWrap : NSObject
	[Register ("MsgParserWrap", true)]
	public class MsgParserWrap : NSObject
	{
		const string selParse_SendNewIP______ = "Parse_SendNewIP::::::";
		const string selParse_WhoIsThere___ = "Parse_WhoIsThere:::";

		static readonly IntPtr selParse_SendNewIP______Handle = Selector.GetHandle ("Parse_SendNewIP::::::");

		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public MsgParserWrap () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly ;
			if (IsDirectBinding) {
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}
		static readonly IntPtr class_ptr = Class.GetHandle ("MsgParserWrap");

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected MsgParserWrap (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly ;
		}
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal MsgParserWrap (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly ;
		}

		// Objective-C method: +(int)Parse_SendNewIP:(BOOL)bParsewHeader:(unsigned long long)_targetSN:(NSData *)_msg:(int)_len_msg:(NSData * _Nullable *)_devIP:(BOOL *)_bOK;
		[Export ("Parse_SendNewIP::::::")]
		unsafe public static int Parse_SendNewIP (bool bParsewHeader, ulong _targetSN, NSData _msg, int _len_msg, ref NSData _devIP, ref bool _bOK)
		{

			// Only _msg is required; _devIP may be null on entry.
			if (_msg == null)
				throw new ArgumentNullException ("_msg");
			var native__msg = _msg.Handle;
			// A null _devIP goes in as a zero pointer, and an existing object goes in as its
			// handle, which the native method may overwrite.
			IntPtr native__devIP = _devIP == null ? IntPtr.Zero : _devIP.Handle;
			// _bOK is passed by reference directly, so the native BOOL result is written straight
			// into the caller's variable.
			int __ret = global::ApiDefinition.Messaging.int_objc_msgSend_bool_UInt64_IntPtr_int_ref_IntPtr_ref_Boolean (class_ptr, selParse_SendNewIP______Handle, bParsewHeader, _targetSN, native__msg, _len_msg, ref native__devIP, ref _bOK);
			// Whatever pointer the native side leaves is wrapped again; a zero pointer yields
			// null, so a caller's earlier _devIP can be replaced by null.
			_devIP = Runtime.GetNSObject<NSData> (native__devIP);
			return __ret;
		}

		static readonly IntPtr selParse_WhoIsThere___Handle = Selector.GetHandle ("Parse_WhoIsThere:::");

		// Objective-C method: +(int)Parse_WhoIsThere:(NSData *)_msg:(int)_len_msg:(DiscoverdDeviceInfoMsg * _Nullable *)_info;
		[Export ("Parse_WhoIsThere:::")]
		unsafe public static int Parse_WhoIsThere (NSData _msg, int _len_msg, ref DiscoverdDeviceInfoMsg _info)
		{
			if (_msg == null)
				throw new ArgumentNullException ("_msg");
			var native__msg = _msg.Handle;
			// _info is passed by reference without conversion, so the native method reads and
			// writes the caller's value directly.
			return global::ApiDefinition.Messaging.int_objc_msgSend_IntPtr_int_ref_DiscoverdDeviceInfoMsg (class_ptr, selParse_WhoIsThere___Handle, native__msg, _len_msg, ref _info);
		}

		public override IntPtr ClassHandle
		{
			get { return class_ptr; }
		}

	}

	// @interface NativeUtils : NSObject
	[Register ("NativeUtils", true)]
	public class NativeUtils : NSObject
	{
		const string selGet_dhcp_server__ = "get_dhcp_server::";
		const string selGet_interface_displayname_ = "get_interface_displayname:";

		static readonly IntPtr class_ptr = Class.GetHandle ("NativeUtils");

		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public NativeUtils () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly ;
			if (IsDirectBinding) {
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected NativeUtils (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly ;
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal NativeUtils (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly ;
		}

		static readonly IntPtr selGet_dhcp_server__Handle = Selector.GetHandle ("get_dhcp_server::");

		[Export ("get_dhcp_server::")]
		static public unsafe int get_dhcp_server (string interface_name, out NSData _ip)
		{
			if (interface_name == null)
				throw new ArgumentNullException ("interface_name");
			// CreateNative allocates a native string that must be freed with ReleaseNative once
			// the send returns.
			IntPtr native_interface_name = CoreFoundation.CFString.CreateNative (interface_name);
			// Starting at zero means _ip comes back null if the native method writes nothing.
			IntPtr _ip_ptr = IntPtr.Zero;
			int __ret = global::ApiDefinition.Messaging.int_objc_msgSend_IntPtr_ref_IntPtr (class_ptr, selGet_dhcp_server__Handle, native_interface_name, ref _ip_ptr);
			// The input string is freed before the output is wrapped; the output pointer does not
			// depend on it.
			CoreFoundation.CFString.ReleaseNative (native_interface_name);
			_ip = Runtime.GetNSObject<NSData>(_ip_ptr);
			return __ret;
		}

		static readonly IntPtr selGet_interface_displayname_Handle = Selector.GetHandle ("get_interface_displayname:");

		[Export ("get_interface_displayname:")]
		static public unsafe string get_interface_displayname (string interface_name)
		{
			if (interface_name == null)
				throw new ArgumentNullException ("interface_name");
			IntPtr native_interface_name = CoreFoundation.CFString.CreateNative (interface_name);
			
			// The returned native string is converted to a managed string before the argument is
			// released, so the result is a managed copy.
			string __ret = CoreFoundation.CFString.FromHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend_IntPtr (class_ptr, selGet_interface_displayname_Handle, native_interface_name));
			CoreFoundation.CFString.ReleaseNative (native_interface_name);
			return __ret;
		}

		public override IntPtr ClassHandle
		{
			get { return class_ptr; }
		}

	}
}
