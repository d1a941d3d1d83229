using System;
using System.ComponentModel;
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon {
	[Register ("AddressesDef", true)]
	public unsafe class AddressesDef : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBROADCAST_ADDR = "BROADCAST_ADDR";
		static readonly IntPtr selBROADCAST_ADDRHandle = Selector.GetHandle ("BROADCAST_ADDR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BROADCAST_ADDR")]
		public static uint BROADCAST_ADDRESS {
			get {
				return global::ApiDefinition.Messaging.UInt32_objc_msgSend (class_ptr, selBROADCAST_ADDRHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPC_ADDR = "PC_ADDR";
		static readonly IntPtr selPC_ADDRHandle = Selector.GetHandle ("PC_ADDR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PC_ADDR")]
		public static uint PC_ADDRESS {
			get {
				return global::ApiDefinition.Messaging.UInt32_objc_msgSend (class_ptr, selPC_ADDRHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNO_ADDR = "NO_ADDR";
		static readonly IntPtr selNO_ADDRHandle = Selector.GetHandle ("NO_ADDR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NO_ADDR")]
		public static uint NO_ADDRESS {
			get {
				return global::ApiDefinition.Messaging.UInt32_objc_msgSend (class_ptr, selNO_ADDRHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly IntPtr class_ptr = Class.GetHandle ("AddressesDef");
		public override IntPtr ClassHandle { get { return class_ptr; } }

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public AddressesDef () : base (NSObjectFlag.Empty)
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
		protected AddressesDef (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal AddressesDef (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}
	}
}
