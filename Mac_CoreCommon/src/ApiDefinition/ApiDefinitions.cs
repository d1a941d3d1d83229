/*
 * Declares typed entry points into the Objective-C runtime's objc_msgSend and objc_msgSendSuper so
 * that managed code can send messages to native objects with fixed argument and return types.
 * Every declaration binds one of those two C symbols. Each differs only in its managed signature,
 * which decides how the marshaler lays out arguments and reads the result. Callers pick the
 * overload whose parameter list and return type match the selector's native method. Each
 * objc_msgSend form has an objc_msgSendSuper twin that takes the same arguments but dispatches to
 * the superclass implementation.
 */
using System;
using System.Runtime.InteropServices;
using Foundation;
using AppKit;
using ObjCRuntime;

namespace ApiDefinition
{
	// Helper Generic class for NativeMessaging (not in the SDK)
	internal static class Messaging
	{
		/// <summary>
		/// Absolute path to the system Objective-C runtime library. Every DllImport below loads
		/// from it, so changing it redirects all message sends at once.
		/// </summary>
		internal const string LIBOBJC_DYLIB = "/usr/lib/libobjc.dylib";

		/// <summary>
		/// Plain send with no arguments, returning a pointer-sized value such as an object handle.
		/// The receiver is the native object and the selector is a registered selector handle. The
		/// runtime looks up the method by selector on the receiver's class and jumps to it with
		/// these arguments.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public static extern IntPtr IntPtr_objc_msgSend(IntPtr receiever, IntPtr selector);

		/// <summary>
		/// Super form of the call above. The first argument is a pointer to an objc_super structure
		/// holding the receiver and the class whose superclass the lookup starts from, not a bare
		/// object pointer.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public static extern IntPtr IntPtr_objc_msgSendSuper(IntPtr receiever, IntPtr selector);

		/// <summary>
		/// Single pointer-sized argument, for example another object handle passed to a
		/// setter-style selector.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public static extern IntPtr IntPtr_objc_msgSend_IntPtr(IntPtr receiever, IntPtr selector, IntPtr arg1);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public static extern IntPtr IntPtr_objc_msgSendSuper_IntPtr(IntPtr receiever, IntPtr selector, IntPtr arg1);

		/// <summary>
		/// An unsigned 32-bit return is read from the integer return register. The wrapper must
		/// match the native method's declared width, or the upper bits are lost or misread.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static UInt32 UInt32_objc_msgSend(IntPtr receiver, IntPtr selector);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static UInt32 UInt32_objc_msgSendSuper(IntPtr receiver, IntPtr selector);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend(IntPtr receiver, IntPtr selector);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper(IntPtr receiver, IntPtr selector);

		/// <summary>
		/// A one-byte return suits methods that yield a C BOOL or char. Callers test it against
		/// zero themselves, because no bool marshaling is applied here.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static byte byte_objc_msgSend(IntPtr receiver, IntPtr selector);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static byte byte_objc_msgSendSuper(IntPtr receiver, IntPtr selector);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static UInt32 UInt32_objc_msgSend_int(IntPtr receiver, IntPtr selector, Int32 arg1);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static UInt32 UInt32_objc_msgSendSuper_int(IntPtr receiver, IntPtr selector, Int32 arg1);

		/// <summary>
		/// A ref IntPtr parameter passes the address of a managed variable, so the native method
		/// can write a pointer back. For example, it can return a buffer or object handle through
		/// it, and the caller sees the new value after the call returns.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static void void_objc_msgSend_ref_IntPtr_int_int(IntPtr receiver, IntPtr selector, ref IntPtr arg1, Int32 arg2, Int32 arg3);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_ref_IntPtr_int_int(IntPtr receiver, IntPtr selector, ref IntPtr arg1, Int32 arg2, Int32 arg3);

		/// <summary>
		/// Mixes in-arguments with one by-reference pointer in third position. The order of managed
		/// parameters must follow the native selector's parameter order exactly, because nothing
		/// checks it at runtime.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static void void_objc_msgSend_IntPtr_int_ref_IntPtr_int(IntPtr receiver, IntPtr selector, IntPtr arg1, Int32 arg2, ref IntPtr arg3, Int32 arg4);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_IntPtr_int_ref_IntPtr_int(IntPtr receiver, IntPtr selector, IntPtr arg1, Int32 arg2, ref IntPtr arg3, Int32 arg4);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static IntPtr IntPtr_objc_msgSend_int(IntPtr receiver, IntPtr selector, Int32 arg1);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static IntPtr IntPtr_objc_msgSendSuper_int(IntPtr receiver, IntPtr selector, Int32 arg1);

		/// <summary>
		/// Boolean parameters carry MarshalAs I1, so they are passed as a single byte, the size of
		/// Objective-C BOOL. Without it the default marshaling would pass a four-byte value. The
		/// final ref IntPtr receives a pointer written back by the callee.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_byte_byte_IntPtr_int_int_bool_UInt32_ref_IntPtr(IntPtr receiver, IntPtr selector, byte arg1, byte arg2, IntPtr arg3, Int32 arg4, Int32 arg5, [MarshalAs (UnmanagedType.I1)] Boolean arg6, UInt32 arg7, ref IntPtr arg8);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_byte_byte_IntPtr_int_int_bool_UInt32_ref_IntPtr(IntPtr receiver, IntPtr selector, byte arg1, byte arg2, IntPtr arg3, Int32 arg4, Int32 arg5, [MarshalAs (UnmanagedType.I1)] Boolean arg6, UInt32 arg7, ref IntPtr arg8);

		/// <summary>
		/// The three trailing ref parameters let one call return a pointer plus two 32-bit values,
		/// for example a buffer with a length and a status. The Int32 result is a separate return
		/// value.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_UInt32_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, ref IntPtr arg2, ref Int32 arg3, ref Int32 arg4);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_UInt32_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, ref IntPtr arg2, ref Int32 arg3, ref Int32 arg4);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_UInt32_UInt32_int_int_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, UInt32 arg2, Int32 arg3, Int32 arg4, ref IntPtr arg5, ref Int32 arg6, ref Int32 arg7);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_UInt32_UInt32_int_int_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, UInt32 arg2, Int32 arg3, Int32 arg4, ref IntPtr arg5, ref Int32 arg6, ref Int32 arg7);

		/// <summary>
		/// Passes a value of the AsyncFlag type from the Mac_CoreCommon namespace directly as an
		/// argument. Its marshaled size must equal what the native method expects in that position.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_UInt32_UInt32_AsyncFlag_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, UInt32 arg2, Mac_CoreCommon.AsyncFlag arg3, ref IntPtr arg4, ref Int32 arg5, ref Int32 arg6);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_UInt32_UInt32_AsyncFlag_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, UInt32 arg2, Mac_CoreCommon.AsyncFlag arg3, ref IntPtr arg4, ref Int32 arg5, ref Int32 arg6);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_UInt32_int_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, Int32 arg2, ref IntPtr arg3, ref Int32 arg4, ref Int32 arg5);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_UInt32_int_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, Int32 arg2, ref IntPtr arg3, ref Int32 arg4, ref Int32 arg5);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_UInt32_int_int_UInt32_byte_bool_IntPtr_int_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, Int32 arg2, Int32 arg3, UInt32 arg4, byte arg5, [MarshalAs (UnmanagedType.I1)] Boolean arg6, IntPtr arg7, Int32 arg8, ref IntPtr arg9, ref Int32 arg10, ref Int32 arg11);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_UInt32_int_int_UInt32_byte_bool_IntPtr_int_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, UInt32 arg1, Int32 arg2, Int32 arg3, UInt32 arg4, byte arg5, [MarshalAs (UnmanagedType.I1)] Boolean arg6, IntPtr arg7, Int32 arg8, ref IntPtr arg9, ref Int32 arg10, ref Int32 arg11);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, ref IntPtr arg1, ref Int32 arg2, ref Int32 arg3);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_ref_IntPtr_ref_Int32_ref_Int32(IntPtr receiver, IntPtr selector, ref IntPtr arg1, ref Int32 arg2, ref Int32 arg3);

		/// <summary>
		/// Passes the address of a DiscoverdDeviceInfoMsg value, so the native side reads or fills
		/// that struct in place. Its managed field layout therefore has to match the native
		/// structure byte for byte.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_IntPtr_int_ref_DiscoverdDeviceInfoMsg(IntPtr receiver, IntPtr selector, IntPtr arg1, Int32 arg2, ref Mac_CoreCommon.DiscoverdDeviceInfoMsg arg3);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_IntPtr_int_ref_DiscoverdDeviceInfoMsg(IntPtr receiver, IntPtr selector, IntPtr arg1, Int32 arg2, ref Mac_CoreCommon.DiscoverdDeviceInfoMsg arg3);

		/// <summary>
		/// The bool argument and the trailing ref Boolean are both one-byte values. Through the ref
		/// form, the callee can write a yes/no flag back into the caller's variable. The UInt64 is
		/// passed as a full 64-bit value.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_bool_UInt64_IntPtr_int_ref_IntPtr_ref_Boolean(IntPtr receiver, IntPtr selector, [MarshalAs (UnmanagedType.I1)] Boolean arg1, UInt64 arg2, IntPtr arg3, Int32 arg4, ref IntPtr arg5, [MarshalAs (UnmanagedType.I1)] ref Boolean arg6);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_bool_UInt64_IntPtr_int_ref_IntPtr_ref_Boolean(IntPtr receiver, IntPtr selector, [MarshalAs (UnmanagedType.I1)] Boolean arg1, UInt64 arg2, IntPtr arg3, Int32 arg4, ref IntPtr arg5, [MarshalAs (UnmanagedType.I1)] ref Boolean arg6);

		/// <summary>
		/// Returns a full 64-bit unsigned value, used where the native result is wider than 32
		/// bits.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static UInt64 UInt64_objc_msgSend(IntPtr receiver, IntPtr selector);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static UInt64 UInt64_objc_msgSendSuper(IntPtr receiver, IntPtr selector);

		/// <summary>
		/// Declared with a double return, so the marshaler reads the result from the floating-point
		/// return register instead of the integer one.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static double Double_objc_msgSend(IntPtr receiver, IntPtr selector);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static double Double_objc_msgSendSuper(IntPtr receiver, IntPtr selector);

		/// <summary>
		/// An input pointer plus one by-reference pointer, with an Int32 result that is separate
		/// from the value written back.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_IntPtr_ref_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, ref IntPtr arg2);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_IntPtr_ref_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, ref IntPtr arg2);

		/// <summary>
		/// Two 32-bit integer arguments passed by value, returning a 32-bit integer.
		/// </summary>
		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public extern static Int32 int_objc_msgSend_int_int(IntPtr receiver, IntPtr selector, Int32 arg1, Int32 arg2);

		[DllImport(LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public extern static Int32 int_objc_msgSendSuper_int_int(IntPtr receiver, IntPtr selector, Int32 arg1, Int32 arg2);


		// This is need so binding framework can lookup things like UIApplication, it's not a public field in older XM releases
		internal static System.Reflection.Assembly this_assembly = typeof (Messaging).Assembly;
	}
}
