using System;
using System.ComponentModel;
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon {
	[Register ("BroadcasterDef", true)]
	public unsafe class BroadcasterDef : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMAXDATALEN = "MAXDATALEN";
		static readonly IntPtr selMAXDATALENHandle = Selector.GetHandle ("MAXDATALEN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MAXDATALEN")]
		public static uint MAXDATALEN {
			get {
				return global::ApiDefinition.Messaging.UInt32_objc_msgSend (class_ptr, selMAXDATALENHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOPCODE_SEND_THEREISANOTHERONE = "OPCODE_SEND_THEREISANOTHERONE";
		static readonly IntPtr selOPCODE_SEND_THEREISANOTHERONEHandle = Selector.GetHandle ("OPCODE_SEND_THEREISANOTHERONE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OPCODE_SEND_THEREISANOTHERONE")]
		public static byte OPCODE_SEND_THEREISANOTHERONE {
			get {
				return global::ApiDefinition.Messaging.byte_objc_msgSend (class_ptr, selOPCODE_SEND_THEREISANOTHERONEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOPCODE_SEND_THEREISANOTHERONE_OLD = "OPCODE_SEND_THEREISANOTHERONE_OLD";
		static readonly IntPtr selOPCODE_SEND_THEREISANOTHERONE_OLDHandle = Selector.GetHandle ("OPCODE_SEND_THEREISANOTHERONE_OLD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OPCODE_SEND_THEREISANOTHERONE_OLD")]
		public static byte OPCODE_SEND_THEREISANOTHERONE_OLD {
			get {
				return global::ApiDefinition.Messaging.byte_objc_msgSend (class_ptr, selOPCODE_SEND_THEREISANOTHERONE_OLDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selTIMEOUT_WAIT_RECEIVER = "TIMEOUT_WAIT_RECEIVER";
		static readonly IntPtr selTIMEOUT_WAIT_RECEIVERHandle = Selector.GetHandle ("TIMEOUT_WAIT_RECEIVER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("TIMEOUT_WAIT_RECEIVER")]
		public static int TIMEOUT_WAIT_RECEIVER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selTIMEOUT_WAIT_RECEIVERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly IntPtr class_ptr = Class.GetHandle ("BroadcasterDef");
		public override IntPtr ClassHandle { get { return class_ptr; } }

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public BroadcasterDef () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected BroadcasterDef (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal BroadcasterDef (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}
	}
}
