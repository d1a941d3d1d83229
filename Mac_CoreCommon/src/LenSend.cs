/*
 * Exposes a native Objective-C class named LenSend to managed code as a set of static read-only
 * int properties, one for each class-level selector. Each property resolves its selector once into
 * a static handle. Each read sends that selector, with no arguments, to the class object held in
 * class_ptr and returns the resulting int unchanged. After type initialization no managed state
 * changes, so the properties can be read in any order and without creating an instance. The
 * constructors only wrap or initialize a native instance, and no property uses one.
 */
using System;
using System.ComponentModel;
using Foundation;
using ObjCRuntime;
using AppKit;
using CoreGraphics;

namespace Mac_CoreCommon {
	/// <summary>
	/// Register with true marks the type as a wrapper, so the runtime binds it to an existing
	/// native class named LenSend instead of defining a new one. This name must match the string
	/// passed to Class.GetHandle for class_ptr.
	/// </summary>
	[Register ("LenSend", true)]
	public unsafe class LenSend : NSObject {
		/// <summary>
		/// The const keeps the selector text next to its handle. The same spelling appears in the
		/// GetHandle literal, in Export and as the property name. Edit all four together, because
		/// the runtime matches selectors by exact, case-sensitive text.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLI_GET_AVAILABLE = "AMPLI_GET_AVAILABLE";
		/// <summary>
		/// This is resolved once, during type initialization, so each later read reuses the handle
		/// instead of looking up the selector again. Static readonly fields initialize in textual
		/// order, and class_ptr near the end of the class is set before any getter can run.
		/// </summary>
		static readonly IntPtr selAMPLI_GET_AVAILABLEHandle = Selector.GetHandle ("AMPLI_GET_AVAILABLE");
		/// <summary>
		/// Export ties the managed property to the native selector of the same name. The property
		/// has only a getter, so managed code can read this value but can never assign it.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLI_GET_AVAILABLE")]
		public static int AMPLI_GET_AVAILABLE {
			get {
				// Sends the selector to the class object, not to an instance, with no arguments,
				// and returns the native int as is. Nothing is cached, so every read makes a fresh
				// native call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLI_GET_AVAILABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBROADCAST_SET_ETHINFO = "BROADCAST_SET_ETHINFO";
		static readonly IntPtr selBROADCAST_SET_ETHINFOHandle = Selector.GetHandle ("BROADCAST_SET_ETHINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BROADCAST_SET_ETHINFO")]
		public static int BROADCAST_SET_ETHINFO {
			get {
				// Although the selector name contains SET, the managed side only reads here. No
				// value is passed in, and the int that comes back is returned without checks.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBROADCAST_SET_ETHINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEPRECATED_GET_IDENTINFO = "DEPRECATED_GET_IDENTINFO";
		static readonly IntPtr selDEPRECATED_GET_IDENTINFOHandle = Selector.GetHandle ("DEPRECATED_GET_IDENTINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEPRECATED_GET_IDENTINFO")]
		public static int DEPRECATED_GET_IDENTINFO {
			get {
				// The result is a signed 32-bit int, and negative numbers pass through unchanged.
				// Callers comparing the value cannot assume it is positive from anything in this
				// getter.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEPRECATED_GET_IDENTINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEPRECATED_SET_IDENTINFO = "DEPRECATED_SET_IDENTINFO";
		static readonly IntPtr selDEPRECATED_SET_IDENTINFOHandle = Selector.GetHandle ("DEPRECATED_SET_IDENTINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEPRECATED_SET_IDENTINFO")]
		public static int DEPRECATED_SET_IDENTINFO {
			get {
				// This pairs by name with DEPRECATED_GET_IDENTINFO, but the two use separate
				// selector handles, and nothing in this class links their results.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEPRECATED_SET_IDENTINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_ANALOGVALTEST = "DEVICE_GET_ANALOGVALTEST";
		static readonly IntPtr selDEVICE_GET_ANALOGVALTESTHandle = Selector.GetHandle ("DEVICE_GET_ANALOGVALTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_ANALOGVALTEST")]
		public static int DEVICE_GET_ANALOGVALTEST {
			get {
				// No instance or Handle is involved, so this can be read before any LenSend object
				// has been constructed.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_ANALOGVALTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_AVAILABLEGPIO = "DEVICE_GET_AVAILABLEGPIO";
		static readonly IntPtr selDEVICE_GET_AVAILABLEGPIOHandle = Selector.GetHandle ("DEVICE_GET_AVAILABLEGPIO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_AVAILABLEGPIO")]
		public static int DEVICE_GET_AVAILABLEGPIO {
			get {
				// Each read crosses into native code. A caller reading it in a loop pays one
				// message send per iteration, because the getter stores nothing.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_AVAILABLEGPIOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_BOARDCURRSTATUS = "DEVICE_GET_BOARDCURRSTATUS";
		static readonly IntPtr selDEVICE_GET_BOARDCURRSTATUSHandle = Selector.GetHandle ("DEVICE_GET_BOARDCURRSTATUS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_BOARDCURRSTATUS")]
		public static int DEVICE_GET_BOARDCURRSTATUS {
			get {
				// The getter writes no managed field, so repeated reads leave every managed value
				// in this class as it was.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_BOARDCURRSTATUSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_BOARDGAIN = "DEVICE_GET_BOARDGAIN";
		static readonly IntPtr selDEVICE_GET_BOARDGAINHandle = Selector.GetHandle ("DEVICE_GET_BOARDGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_BOARDGAIN")]
		public static int DEVICE_GET_BOARDGAIN {
			get {
				// This has a SET counterpart, DEVICE_SET_BOARDGAIN. Both are independent reads,
				// and this class requires no order between them.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_BOARDGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_DEBUGDATA = "DEVICE_GET_DEBUGDATA";
		static readonly IntPtr selDEVICE_GET_DEBUGDATAHandle = Selector.GetHandle ("DEVICE_GET_DEBUGDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_DEBUGDATA")]
		public static int DEVICE_GET_DEBUGDATA {
			get {
				// The receiver is class_ptr, resolved from the name LenSend, which is also the
				// only target of every other getter in this class.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_DEBUGDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_DIAGNOSTICSREC = "DEVICE_GET_DIAGNOSTICSREC";
		static readonly IntPtr selDEVICE_GET_DIAGNOSTICSRECHandle = Selector.GetHandle ("DEVICE_GET_DIAGNOSTICSREC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_DIAGNOSTICSREC")]
		public static int DEVICE_GET_DIAGNOSTICSREC {
			get {
				// The int comes straight from int_objc_msgSend. Whatever particular values mean is
				// decided on the native side and is not checked here.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_DIAGNOSTICSRECHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_DSPREADY = "DEVICE_GET_DSPREADY";
		static readonly IntPtr selDEVICE_GET_DSPREADYHandle = Selector.GetHandle ("DEVICE_GET_DSPREADY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_DSPREADY")]
		public static int DEVICE_GET_DSPREADY {
			get {
				// Nothing here waits or retries: one message send is made per read, and its int is
				// returned immediately.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_DSPREADYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_GPIOPARAMS = "DEVICE_GET_GPIOPARAMS";
		static readonly IntPtr selDEVICE_GET_GPIOPARAMSHandle = Selector.GetHandle ("DEVICE_GET_GPIOPARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_GPIOPARAMS")]
		public static int DEVICE_GET_GPIOPARAMS {
			get {
				// This shares its receiver with DEVICE_SET_GPIOPARAMS but uses its own selector
				// handle, so either member can be renamed or removed without touching the other.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_GPIOPARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_LOGENTRY = "DEVICE_GET_LOGENTRY";
		static readonly IntPtr selDEVICE_GET_LOGENTRYHandle = Selector.GetHandle ("DEVICE_GET_LOGENTRY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_LOGENTRY")]
		public static int DEVICE_GET_LOGENTRY {
			get {
				// Each read is a separate native call. If the native method returns changing
				// values, two consecutive reads can differ.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_LOGENTRYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_REPORTTEST = "DEVICE_GET_REPORTTEST";
		/// <summary>
		/// The literal is passed verbatim to GetHandle. A misspelling is not caught by the compiler
		/// and would only show up when the getter sends the selector.
		/// </summary>
		static readonly IntPtr selDEVICE_GET_REPORTTESTHandle = Selector.GetHandle ("DEVICE_GET_REPORTTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_REPORTTEST")]
		public static int DEVICE_GET_REPORTTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_REPORTTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_GET_STATISTICS = "DEVICE_GET_STATISTICS";
		static readonly IntPtr selDEVICE_GET_STATISTICSHandle = Selector.GetHandle ("DEVICE_GET_STATISTICS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_STATISTICS")]
		public static int DEVICE_GET_STATISTICS {
			get {
				// This sends only DEVICE_GET_STATISTICS. Reading it does not involve the
				// DEVICE_SET_RESETSTATISTICS member, which has its own handle.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_STATISTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_AMPLIMODETEST = "DEVICE_SET_AMPLIMODETEST";
		static readonly IntPtr selDEVICE_SET_AMPLIMODETESTHandle = Selector.GetHandle ("DEVICE_SET_AMPLIMODETEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_AMPLIMODETEST")]
		public static int DEVICE_SET_AMPLIMODETEST {
			get {
				// Like every SET-named member here, this is a getter. Reading it is the only way
				// this class sends the DEVICE_SET_AMPLIMODETEST selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_AMPLIMODETESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_AUTOPOWERONTEST = "DEVICE_SET_AUTOPOWERONTEST";
		static readonly IntPtr selDEVICE_SET_AUTOPOWERONTESTHandle = Selector.GetHandle ("DEVICE_SET_AUTOPOWERONTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_AUTOPOWERONTEST")]
		public static int DEVICE_SET_AUTOPOWERONTEST {
			get {
				// The int is returned with no conversion or range check, so a native result of -1
				// reaches the caller as -1.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_AUTOPOWERONTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_BOARDGAIN = "DEVICE_SET_BOARDGAIN";
		static readonly IntPtr selDEVICE_SET_BOARDGAINHandle = Selector.GetHandle ("DEVICE_SET_BOARDGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_BOARDGAIN")]
		public static int DEVICE_SET_BOARDGAIN {
			get {
				// This is independent of DEVICE_GET_BOARDGAIN. Each property resolves and sends
				// its own selector, and neither reads the other's result.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_BOARDGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_CUSTOMDEFCONF = "DEVICE_SET_CUSTOMDEFCONF";
		static readonly IntPtr selDEVICE_SET_CUSTOMDEFCONFHandle = Selector.GetHandle ("DEVICE_SET_CUSTOMDEFCONF");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_CUSTOMDEFCONF")]
		public static int DEVICE_SET_CUSTOMDEFCONF {
			get {
				// No arguments reach the native method, so whatever it works on cannot come from
				// this call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_CUSTOMDEFCONFHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_DEBUGDATA = "DEVICE_SET_DEBUGDATA";
		static readonly IntPtr selDEVICE_SET_DEBUGDATAHandle = Selector.GetHandle ("DEVICE_SET_DEBUGDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_DEBUGDATA")]
		public static int DEVICE_SET_DEBUGDATA {
			get {
				// Because the getter is static, reads go through the class even when a LenSend
				// instance exists. An instance Handle is never the receiver.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_DEBUGDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_FANSPEED = "DEVICE_SET_FANSPEED";
		static readonly IntPtr selDEVICE_SET_FANSPEEDHandle = Selector.GetHandle ("DEVICE_SET_FANSPEED");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_FANSPEED")]
		public static int DEVICE_SET_FANSPEED {
			get {
				// A read triggers exactly one class-level message send and returns its 32-bit
				// result.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_FANSPEEDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_GPIOPARAMS = "DEVICE_SET_GPIOPARAMS";
		/// <summary>
		/// The selector lookup cost is paid once, when the type is first initialized, not on each
		/// read.
		/// </summary>
		static readonly IntPtr selDEVICE_SET_GPIOPARAMSHandle = Selector.GetHandle ("DEVICE_SET_GPIOPARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_GPIOPARAMS")]
		public static int DEVICE_SET_GPIOPARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_GPIOPARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_GPIOTEST = "DEVICE_SET_GPIOTEST";
		static readonly IntPtr selDEVICE_SET_GPIOTESTHandle = Selector.GetHandle ("DEVICE_SET_GPIOTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_GPIOTEST")]
		public static int DEVICE_SET_GPIOTEST {
			get {
				// The result passes through the Messaging helper typed as int, so the native
				// return must fit that signature for the value to be meaningful.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_GPIOTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_GPOFIXED = "DEVICE_SET_GPOFIXED";
		/// <summary>
		/// The field name is the const name with Handle appended. The getter reads the field, so
		/// renaming only the const changes nothing at run time.
		/// </summary>
		static readonly IntPtr selDEVICE_SET_GPOFIXEDHandle = Selector.GetHandle ("DEVICE_SET_GPOFIXED");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_GPOFIXED")]
		public static int DEVICE_SET_GPOFIXED {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_GPOFIXEDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_PEAKEVALTEST = "DEVICE_SET_PEAKEVALTEST";
		static readonly IntPtr selDEVICE_SET_PEAKEVALTESTHandle = Selector.GetHandle ("DEVICE_SET_PEAKEVALTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_PEAKEVALTEST")]
		public static int DEVICE_SET_PEAKEVALTEST {
			get {
				// This getter keeps no state between reads. The value seen is whatever the native
				// class method returns at that moment.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_PEAKEVALTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_POTENTIOMETERTEST = "DEVICE_SET_POTENTIOMETERTEST";
		static readonly IntPtr selDEVICE_SET_POTENTIOMETERTESTHandle = Selector.GetHandle ("DEVICE_SET_POTENTIOMETERTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_POTENTIOMETERTEST")]
		public static int DEVICE_SET_POTENTIOMETERTEST {
			get {
				// The same no-argument, int-returning shape as the other members. A selector that
				// needs parameters could not be sent through this helper.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_POTENTIOMETERTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_RESETSTATISTICS = "DEVICE_SET_RESETSTATISTICS";
		static readonly IntPtr selDEVICE_SET_RESETSTATISTICSHandle = Selector.GetHandle ("DEVICE_SET_RESETSTATISTICS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_RESETSTATISTICS")]
		public static int DEVICE_SET_RESETSTATISTICS {
			get {
				// Reading this property is what sends DEVICE_SET_RESETSTATISTICS. Code that reads
				// it only for its value still triggers the native call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_RESETSTATISTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_STARTDIAGNOSTICS = "DEVICE_SET_STARTDIAGNOSTICS";
		static readonly IntPtr selDEVICE_SET_STARTDIAGNOSTICSHandle = Selector.GetHandle ("DEVICE_SET_STARTDIAGNOSTICS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_STARTDIAGNOSTICS")]
		public static int DEVICE_SET_STARTDIAGNOSTICS {
			get {
				// The managed type offers no way to pass options here. Only the selector itself
				// travels to the native class.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_STARTDIAGNOSTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_SET_SWLOG = "DEVICE_SET_SWLOG";
		static readonly IntPtr selDEVICE_SET_SWLOGHandle = Selector.GetHandle ("DEVICE_SET_SWLOG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_SWLOG")]
		public static int DEVICE_SET_SWLOG {
			get {
				// This is evaluated on every access, including accesses made by a debugger
				// inspecting the property. Each one is a real native call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_SWLOGHandle);
			}
		}

		/// <summary>
		/// The selector sorts after the DEVICE_SET group because members are ordered by selector
		/// text, and "ST" follows "SE".
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_STARTTEST = "DEVICE_STARTTEST";
		static readonly IntPtr selDEVICE_STARTTESTHandle = Selector.GetHandle ("DEVICE_STARTTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_STARTTEST")]
		public static int DEVICE_STARTTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_STARTTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_GET_ADVBOARDINFO = "DEVINFO_GET_ADVBOARDINFO";
		static readonly IntPtr selDEVINFO_GET_ADVBOARDINFOHandle = Selector.GetHandle ("DEVINFO_GET_ADVBOARDINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_ADVBOARDINFO")]
		public static int DEVINFO_GET_ADVBOARDINFO {
			get {
				// This returns the class method's int directly. Nothing in LenSend combines it
				// with DEVINFO_SET_ADVBOARDINFO or any other member.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_ADVBOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_GET_AUDIODATA = "DEVINFO_GET_AUDIODATA";
		static readonly IntPtr selDEVINFO_GET_AUDIODATAHandle = Selector.GetHandle ("DEVINFO_GET_AUDIODATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_AUDIODATA")]
		public static int DEVINFO_GET_AUDIODATA {
			get {
				// A plain static read: the receiver is the class, there are no arguments, and the
				// int result is returned unmodified.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_AUDIODATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_GET_BOARDINFO = "DEVINFO_GET_BOARDINFO";
		static readonly IntPtr selDEVINFO_GET_BOARDINFOHandle = Selector.GetHandle ("DEVINFO_GET_BOARDINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_BOARDINFO")]
		public static int DEVINFO_GET_BOARDINFO {
			get {
				// This is one of several DEVINFO reads. Each uses its own handle, so reading them
				// in any sequence gives the same set of native calls.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_BOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_GET_FWINFO = "DEVINFO_GET_FWINFO";
		static readonly IntPtr selDEVINFO_GET_FWINFOHandle = Selector.GetHandle ("DEVINFO_GET_FWINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_FWINFO")]
		public static int DEVINFO_GET_FWINFO {
			get {
				// No managed validation is applied. Any int the native method produces, including
				// zero, is handed back as is.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_FWINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_GET_IDNAME = "DEVINFO_GET_IDNAME";
		static readonly IntPtr selDEVINFO_GET_IDNAMEHandle = Selector.GetHandle ("DEVINFO_GET_IDNAME");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_IDNAME")]
		public static int DEVINFO_GET_IDNAME {
			get {
				// Only the class-level selector is sent. No string crosses the boundary here,
				// because the helper is declared to return int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_IDNAMEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_GET_INREFLVL = "DEVINFO_GET_INREFLVL";
		static readonly IntPtr selDEVINFO_GET_INREFLVLHandle = Selector.GetHandle ("DEVINFO_GET_INREFLVL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_INREFLVL")]
		public static int DEVINFO_GET_INREFLVL {
			get {
				// Each call costs one message send. A caller needing the value many times can
				// store it, since this getter keeps no copy.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_INREFLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_GET_IOINFO = "DEVINFO_GET_IOINFO";
		/// <summary>
		/// The selector text lacks the _HL suffix and resolves to a handle separate from
		/// DEVINFO_GET_IOINFO_HL.
		/// </summary>
		static readonly IntPtr selDEVINFO_GET_IOINFOHandle = Selector.GetHandle ("DEVINFO_GET_IOINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_IOINFO")]
		public static int DEVINFO_GET_IOINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_IOINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_GET_IOINFO_HL = "DEVINFO_GET_IOINFO_HL";
		/// <summary>
		/// _HL is part of the exact selector text, so this handle differs from the one for
		/// DEVINFO_GET_IOINFO, and each sends its own message.
		/// </summary>
		static readonly IntPtr selDEVINFO_GET_IOINFO_HLHandle = Selector.GetHandle ("DEVINFO_GET_IOINFO_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_IOINFO_HL")]
		public static int DEVINFO_GET_IOINFO_HL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_IOINFO_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_GET_OUTREFLVL = "DEVINFO_GET_OUTREFLVL";
		static readonly IntPtr selDEVINFO_GET_OUTREFLVLHandle = Selector.GetHandle ("DEVINFO_GET_OUTREFLVL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_OUTREFLVL")]
		public static int DEVINFO_GET_OUTREFLVL {
			get {
				// This is independent of DEVINFO_GET_INREFLVL. The two names differ only in their
				// IN or OUT part, but each has its own handle and its own native call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_OUTREFLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_SET_ADVBOARDINFO = "DEVINFO_SET_ADVBOARDINFO";
		static readonly IntPtr selDEVINFO_SET_ADVBOARDINFOHandle = Selector.GetHandle ("DEVINFO_SET_ADVBOARDINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_ADVBOARDINFO")]
		public static int DEVINFO_SET_ADVBOARDINFO {
			get {
				// SET in the name does not give the property a setter. Assigning to it will not
				// compile, and reading it sends the selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_ADVBOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_SET_AUDIODATA = "DEVINFO_SET_AUDIODATA";
		static readonly IntPtr selDEVINFO_SET_AUDIODATAHandle = Selector.GetHandle ("DEVINFO_SET_AUDIODATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_AUDIODATA")]
		public static int DEVINFO_SET_AUDIODATA {
			get {
				// The receiver is class_ptr. If that handle is zero, Objective-C message sends to
				// nil return zero, so the read yields 0.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_AUDIODATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_SET_BOARDINFO = "DEVINFO_SET_BOARDINFO";
		static readonly IntPtr selDEVINFO_SET_BOARDINFOHandle = Selector.GetHandle ("DEVINFO_SET_BOARDINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_BOARDINFO")]
		public static int DEVINFO_SET_BOARDINFO {
			get {
				// A separate member from DEVINFO_GET_BOARDINFO. Reading one never reads the other
				// implicitly.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_BOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_SET_IOINFO = "DEVINFO_SET_IOINFO";
		static readonly IntPtr selDEVINFO_SET_IOINFOHandle = Selector.GetHandle ("DEVINFO_SET_IOINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_IOINFO")]
		public static int DEVINFO_SET_IOINFO {
			get {
				// This returns the int from the class method for DEVINFO_SET_IOINFO, with no
				// arguments and no managed side effects.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_IOINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_SET_IOINFO_HL = "DEVINFO_SET_IOINFO_HL";
		/// <summary>
		/// The _HL variant has its own selector string and handle. Removing the plain
		/// DEVINFO_SET_IOINFO member would leave this one working unchanged.
		/// </summary>
		static readonly IntPtr selDEVINFO_SET_IOINFO_HLHandle = Selector.GetHandle ("DEVINFO_SET_IOINFO_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_IOINFO_HL")]
		public static int DEVINFO_SET_IOINFO_HL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_IOINFO_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDISPLAY_SEND_FREEZE = "DISPLAY_SEND_FREEZE";
		static readonly IntPtr selDISPLAY_SEND_FREEZEHandle = Selector.GetHandle ("DISPLAY_SEND_FREEZE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DISPLAY_SEND_FREEZE")]
		public static int DISPLAY_SEND_FREEZE {
			get {
				// A single message send per access. The returned int is not stored, so a second
				// read repeats the native call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDISPLAY_SEND_FREEZEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXTSERVER_GET_CHANGETAB = "EXTSERVER_GET_CHANGETAB";
		static readonly IntPtr selEXTSERVER_GET_CHANGETABHandle = Selector.GetHandle ("EXTSERVER_GET_CHANGETAB");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXTSERVER_GET_CHANGETAB")]
		public static int EXTSERVER_GET_CHANGETAB {
			get {
				// The first of three EXTSERVER reads. Each sends its own selector to the same
				// class object and returns an int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXTSERVER_GET_CHANGETABHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXTSERVER_GET_INMODDATA = "EXTSERVER_GET_INMODDATA";
		static readonly IntPtr selEXTSERVER_GET_INMODDATAHandle = Selector.GetHandle ("EXTSERVER_GET_INMODDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXTSERVER_GET_INMODDATA")]
		public static int EXTSERVER_GET_INMODDATA {
			get {
				// This differs from EXTSERVER_GET_OUTMODDATA only in selector text. Each resolves
				// to a distinct handle at type initialization.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXTSERVER_GET_INMODDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXTSERVER_GET_OUTMODDATA = "EXTSERVER_GET_OUTMODDATA";
		static readonly IntPtr selEXTSERVER_GET_OUTMODDATAHandle = Selector.GetHandle ("EXTSERVER_GET_OUTMODDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXTSERVER_GET_OUTMODDATA")]
		public static int EXTSERVER_GET_OUTMODDATA {
			get {
				// This returns whatever int the native EXTSERVER_GET_OUTMODDATA class method
				// yields, unchanged.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXTSERVER_GET_OUTMODDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGENERATE_PININ_SETDATA = "GENERATE_PININ_SETDATA";
		static readonly IntPtr selGENERATE_PININ_SETDATAHandle = Selector.GetHandle ("GENERATE_PININ_SETDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GENERATE_PININ_SETDATA")]
		public static int GENERATE_PININ_SETDATA {
			get {
				// The GENERATE prefix gives this no different mechanics: it is a static,
				// argument-free int read like every other member.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGENERATE_PININ_SETDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGENERATE_PINOUT_SETDATA = "GENERATE_PINOUT_SETDATA";
		static readonly IntPtr selGENERATE_PINOUT_SETDATAHandle = Selector.GetHandle ("GENERATE_PINOUT_SETDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GENERATE_PINOUT_SETDATA")]
		public static int GENERATE_PINOUT_SETDATA {
			get {
				// This is independent of GENERATE_PININ_SETDATA. Each property resolves and sends
				// only its own selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGENERATE_PINOUT_SETDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGROUP_GET_DATA = "GROUP_GET_DATA";
		static readonly IntPtr selGROUP_GET_DATAHandle = Selector.GetHandle ("GROUP_GET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GROUP_GET_DATA")]
		public static int GROUP_GET_DATA {
			get {
				// Reads through class_ptr with the cached handle and returns the 32-bit result
				// with no post-processing.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGROUP_GET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGROUP_GET_DEVLIST = "GROUP_GET_DEVLIST";
		static readonly IntPtr selGROUP_GET_DEVLISTHandle = Selector.GetHandle ("GROUP_GET_DEVLIST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GROUP_GET_DEVLIST")]
		public static int GROUP_GET_DEVLIST {
			get {
				// One native call per read. A caller that needs a stable value across several uses
				// should read once and keep the result.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGROUP_GET_DEVLISTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGROUP_SET_DEVLIST = "GROUP_SET_DEVLIST";
		static readonly IntPtr selGROUP_SET_DEVLISTHandle = Selector.GetHandle ("GROUP_SET_DEVLIST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GROUP_SET_DEVLIST")]
		public static int GROUP_SET_DEVLIST {
			get {
				// This is a getter despite the SET in its name. It sends GROUP_SET_DEVLIST to the
				// class and returns the int reply.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGROUP_SET_DEVLISTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGROUP_SET_ENABLE = "GROUP_SET_ENABLE";
		static readonly IntPtr selGROUP_SET_ENABLEHandle = Selector.GetHandle ("GROUP_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GROUP_SET_ENABLE")]
		public static int GROUP_SET_ENABLE {
			get {
				// No argument is sent, so this call carries no enable or disable choice from
				// managed code.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGROUP_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGROUP_SET_GAINDELAY = "GROUP_SET_GAINDELAY";
		static readonly IntPtr selGROUP_SET_GAINDELAYHandle = Selector.GetHandle ("GROUP_SET_GAINDELAY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GROUP_SET_GAINDELAY")]
		public static int GROUP_SET_GAINDELAY {
			get {
				// This returns the class method's int. The managed side passes nothing that could
				// carry a gain or delay value.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGROUP_SET_GAINDELAYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGROUP_SET_LABEL = "GROUP_SET_LABEL";
		static readonly IntPtr selGROUP_SET_LABELHandle = Selector.GetHandle ("GROUP_SET_LABEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GROUP_SET_LABEL")]
		public static int GROUP_SET_LABEL {
			get {
				// Only an int comes back. No string is sent or received through this property.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGROUP_SET_LABELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGROUP_SET_PEQ = "GROUP_SET_PEQ";
		static readonly IntPtr selGROUP_SET_PEQHandle = Selector.GetHandle ("GROUP_SET_PEQ");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GROUP_SET_PEQ")]
		public static int GROUP_SET_PEQ {
			get {
				// This is the last of the GROUP members. Like the others, it sends one selector to
				// the class and returns its int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGROUP_SET_PEQHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_ACK_SETANCPATH_MIN = "IDENT_ACK_SETANCPATH_MIN";
		static readonly IntPtr selIDENT_ACK_SETANCPATH_MINHandle = Selector.GetHandle ("IDENT_ACK_SETANCPATH_MIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_ACK_SETANCPATH_MIN")]
		public static int IDENT_ACK_SETANCPATH_MIN {
			get {
				// The ACK part is simply part of the selector text. The mechanics are the same
				// argument-free class-level int read.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_ACK_SETANCPATH_MINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_GET_ANCPATH = "IDENT_GET_ANCPATH";
		static readonly IntPtr selIDENT_GET_ANCPATHHandle = Selector.GetHandle ("IDENT_GET_ANCPATH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_GET_ANCPATH")]
		public static int IDENT_GET_ANCPATH {
			get {
				// This pairs by name with IDENT_SET_ANCPATH. The two are separate reads with
				// separate handles.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_GET_ANCPATHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_GET_IR = "IDENT_GET_IR";
		static readonly IntPtr selIDENT_GET_IRHandle = Selector.GetHandle ("IDENT_GET_IR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_GET_IR")]
		public static int IDENT_GET_IR {
			get {
				// This selector differs from IDENT_GET_IR_HL. The _HL suffix changes the text, so
				// each resolves to its own handle.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_GET_IRHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_GET_IR_HL = "IDENT_GET_IR_HL";
		static readonly IntPtr selIDENT_GET_IR_HLHandle = Selector.GetHandle ("IDENT_GET_IR_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_GET_IR_HL")]
		public static int IDENT_GET_IR_HL {
			get {
				// Sends IDENT_GET_IR_HL exactly as spelled. Dropping the suffix would send the
				// other selector instead.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_GET_IR_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_GET_NMPATH_DLY = "IDENT_GET_NMPATH_DLY";
		static readonly IntPtr selIDENT_GET_NMPATH_DLYHandle = Selector.GetHandle ("IDENT_GET_NMPATH_DLY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_GET_NMPATH_DLY")]
		public static int IDENT_GET_NMPATH_DLY {
			get {
				// Returns the native int unchanged. No unit conversion is done on the managed
				// side.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_GET_NMPATH_DLYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_SEND_AEQSTART = "IDENT_SEND_AEQSTART";
		static readonly IntPtr selIDENT_SEND_AEQSTARTHandle = Selector.GetHandle ("IDENT_SEND_AEQSTART");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_SEND_AEQSTART")]
		public static int IDENT_SEND_AEQSTART {
			get {
				// Reading this sends IDENT_SEND_AEQSTART to the class. Any effect that selector
				// has occurs on every access.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_SEND_AEQSTARTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_SEND_NMPATH_DLY = "IDENT_SEND_NMPATH_DLY";
		static readonly IntPtr selIDENT_SEND_NMPATH_DLYHandle = Selector.GetHandle ("IDENT_SEND_NMPATH_DLY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_SEND_NMPATH_DLY")]
		public static int IDENT_SEND_NMPATH_DLY {
			get {
				// This is separate from IDENT_GET_NMPATH_DLY even though the names share
				// NMPATH_DLY. The handles and calls are independent.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_SEND_NMPATH_DLYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_SEND_NMSTART = "IDENT_SEND_NMSTART";
		static readonly IntPtr selIDENT_SEND_NMSTARTHandle = Selector.GetHandle ("IDENT_SEND_NMSTART");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_SEND_NMSTART")]
		public static int IDENT_SEND_NMSTART {
			get {
				// This property has no setter or arguments. Its only action is the single
				// class-level send and the returned int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_SEND_NMSTARTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_SEND_PHASECHECKSTART = "IDENT_SEND_PHASECHECKSTART";
		static readonly IntPtr selIDENT_SEND_PHASECHECKSTARTHandle = Selector.GetHandle ("IDENT_SEND_PHASECHECKSTART");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_SEND_PHASECHECKSTART")]
		public static int IDENT_SEND_PHASECHECKSTART {
			get {
				// Each access sends the selector again, so two reads make two native calls.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_SEND_PHASECHECKSTARTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_SET_ANCPATH = "IDENT_SET_ANCPATH";
		static readonly IntPtr selIDENT_SET_ANCPATHHandle = Selector.GetHandle ("IDENT_SET_ANCPATH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_SET_ANCPATH")]
		public static int IDENT_SET_ANCPATH {
			get {
				// This returns the int the native class produces for IDENT_SET_ANCPATH. No value
				// goes from managed code to the native side.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_SET_ANCPATHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_GET_ANCWFILTER = "INMOD_GET_ANCWFILTER";
		static readonly IntPtr selINMOD_GET_ANCWFILTERHandle = Selector.GetHandle ("INMOD_GET_ANCWFILTER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_GET_ANCWFILTER")]
		public static int INMOD_GET_ANCWFILTER {
			get {
				// The first INMOD read. Like the rest, it uses a handle fixed at type
				// initialization and the class object as receiver.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_GET_ANCWFILTERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_GET_CONF = "INMOD_GET_CONF";
		static readonly IntPtr selINMOD_GET_CONFHandle = Selector.GetHandle ("INMOD_GET_CONF");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_GET_CONF")]
		public static int INMOD_GET_CONF {
			get {
				// This sends INMOD_GET_CONF with no arguments and returns the reply as a signed
				// int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_GET_CONFHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_GET_DATA = "INMOD_GET_DATA";
		static readonly IntPtr selINMOD_GET_DATAHandle = Selector.GetHandle ("INMOD_GET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_GET_DATA")]
		public static int INMOD_GET_DATA {
			get {
				// This is not linked to OUTMOD_GET_DATA or PININ_GET_DATA. Each DATA read has its
				// own selector and handle.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_GET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_GET_MIXERXOMAP = "INMOD_GET_MIXERXOMAP";
		static readonly IntPtr selINMOD_GET_MIXERXOMAPHandle = Selector.GetHandle ("INMOD_GET_MIXERXOMAP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_GET_MIXERXOMAP")]
		public static int INMOD_GET_MIXERXOMAP {
			get {
				// Pairs by name with INMOD_SET_MIXERXOMAP. Reading either one sends only its own
				// selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_GET_MIXERXOMAPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_GET_NMRTCURVE = "INMOD_GET_NMRTCURVE";
		static readonly IntPtr selINMOD_GET_NMRTCURVEHandle = Selector.GetHandle ("INMOD_GET_NMRTCURVE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_GET_NMRTCURVE")]
		public static int INMOD_GET_NMRTCURVE {
			get {
				// A plain int read from the class. The getter keeps no state between reads, and
				// repeated reads make repeated calls.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_GET_NMRTCURVEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_ANC = "INMOD_SET_ANC";
		static readonly IntPtr selINMOD_SET_ANCHandle = Selector.GetHandle ("INMOD_SET_ANC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_ANC")]
		public static int INMOD_SET_ANC {
			get {
				// The first of many INMOD_SET members. All of them are read-only getters that send
				// their selector and return an int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_ANCHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_ANCWFILTER = "INMOD_SET_ANCWFILTER";
		static readonly IntPtr selINMOD_SET_ANCWFILTERHandle = Selector.GetHandle ("INMOD_SET_ANCWFILTER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_ANCWFILTER")]
		public static int INMOD_SET_ANCWFILTER {
			get {
				// Differs from INMOD_SET_ANC only by the WFILTER suffix. The runtime treats them
				// as unrelated selectors.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_ANCWFILTERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_CONFIG = "INMOD_SET_CONFIG";
		static readonly IntPtr selINMOD_SET_CONFIGHandle = Selector.GetHandle ("INMOD_SET_CONFIG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_CONFIG")]
		public static int INMOD_SET_CONFIG {
			get {
				// No configuration data is passed, because the helper takes only a receiver and a
				// selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_CONFIGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_ENABLEANDCONFIG = "INMOD_SET_ENABLEANDCONFIG";
		static readonly IntPtr selINMOD_SET_ENABLEANDCONFIGHandle = Selector.GetHandle ("INMOD_SET_ENABLEANDCONFIG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_ENABLEANDCONFIG")]
		public static int INMOD_SET_ENABLEANDCONFIG {
			get {
				// This selector's text combines ENABLE and CONFIG, but it is sent as one selector
				// in a single call per read.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_ENABLEANDCONFIGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_EQ = "INMOD_SET_EQ";
		static readonly IntPtr selINMOD_SET_EQHandle = Selector.GetHandle ("INMOD_SET_EQ");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_EQ")]
		public static int INMOD_SET_EQ {
			get {
				// This is separate from IOMOD_SET_EQ. The INMOD and IOMOD prefixes make the texts,
				// and so the handles, different.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_EQHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_IIRFILTER = "INMOD_SET_IIRFILTER";
		static readonly IntPtr selINMOD_SET_IIRFILTERHandle = Selector.GetHandle ("INMOD_SET_IIRFILTER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_IIRFILTER")]
		public static int INMOD_SET_IIRFILTER {
			get {
				// Returns the int reply unchanged. No managed filter data is built or sent here.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_IIRFILTERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_MIXERXOMAP = "INMOD_SET_MIXERXOMAP";
		static readonly IntPtr selINMOD_SET_MIXERXOMAPHandle = Selector.GetHandle ("INMOD_SET_MIXERXOMAP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_MIXERXOMAP")]
		public static int INMOD_SET_MIXERXOMAP {
			get {
				// Reading this sends INMOD_SET_MIXERXOMAP. It does not read INMOD_GET_MIXERXOMAP
				// first.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_MIXERXOMAPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_NMASKING = "INMOD_SET_NMASKING";
		static readonly IntPtr selINMOD_SET_NMASKINGHandle = Selector.GetHandle ("INMOD_SET_NMASKING");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_NMASKING")]
		public static int INMOD_SET_NMASKING {
			get {
				// One class-level send per access, with the result returned as is.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_NMASKINGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_RACE = "INMOD_SET_RACE";
		static readonly IntPtr selINMOD_SET_RACEHandle = Selector.GetHandle ("INMOD_SET_RACE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_RACE")]
		public static int INMOD_SET_RACE {
			get {
				// Same static getter shape. The receiver is the LenSend class, never an instance.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_RACEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_SPATIALIZER = "INMOD_SET_SPATIALIZER";
		static readonly IntPtr selINMOD_SET_SPATIALIZERHandle = Selector.GetHandle ("INMOD_SET_SPATIALIZER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_SPATIALIZER")]
		public static int INMOD_SET_SPATIALIZER {
			get {
				// No parameters reach the native side, and the property returns only the int from
				// the send.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_SPATIALIZERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_UPMIXER = "INMOD_SET_UPMIXER";
		static readonly IntPtr selINMOD_SET_UPMIXERHandle = Selector.GetHandle ("INMOD_SET_UPMIXER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_UPMIXER")]
		public static int INMOD_SET_UPMIXER {
			get {
				// This returns the native int unchanged. Nothing here checks it against any range.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_UPMIXERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_VBASS = "INMOD_SET_VBASS";
		static readonly IntPtr selINMOD_SET_VBASSHandle = Selector.GetHandle ("INMOD_SET_VBASS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_VBASS")]
		public static int INMOD_SET_VBASS {
			get {
				// The last INMOD member. It sends INMOD_SET_VBASS to the class object and returns
				// the reply.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_VBASSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_GET_EQ = "IOMOD_GET_EQ";
		static readonly IntPtr selIOMOD_GET_EQHandle = Selector.GetHandle ("IOMOD_GET_EQ");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_GET_EQ")]
		public static int IOMOD_GET_EQ {
			get {
				// This is separate from INMOD_SET_EQ and IOMOD_SET_EQ. Each name resolves to its
				// own handle, so the reads do not interact.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_GET_EQHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_GET_FIRCUSTOM = "IOMOD_GET_FIRCUSTOM";
		static readonly IntPtr selIOMOD_GET_FIRCUSTOMHandle = Selector.GetHandle ("IOMOD_GET_FIRCUSTOM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_GET_FIRCUSTOM")]
		public static int IOMOD_GET_FIRCUSTOM {
			get {
				// This selector differs from IOMOD_GET_FIRCUSTOM_HL. Without the suffix, a
				// different native method is addressed.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_GET_FIRCUSTOMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_GET_FIRCUSTOM_HL = "IOMOD_GET_FIRCUSTOM_HL";
		static readonly IntPtr selIOMOD_GET_FIRCUSTOM_HLHandle = Selector.GetHandle ("IOMOD_GET_FIRCUSTOM_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_GET_FIRCUSTOM_HL")]
		public static int IOMOD_GET_FIRCUSTOM_HL {
			get {
				// The _HL variant is a separate class-level send, and its int result is returned
				// unchanged.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_GET_FIRCUSTOM_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_GET_FIRFILTER = "IOMOD_GET_FIRFILTER";
		static readonly IntPtr selIOMOD_GET_FIRFILTERHandle = Selector.GetHandle ("IOMOD_GET_FIRFILTER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_GET_FIRFILTER")]
		public static int IOMOD_GET_FIRFILTER {
			get {
				// This reads the int for IOMOD_GET_FIRFILTER. The getter keeps no copy, so each
				// access repeats the native call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_GET_FIRFILTERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_SET_BYPASSALL = "IOMOD_SET_BYPASSALL";
		static readonly IntPtr selIOMOD_SET_BYPASSALLHandle = Selector.GetHandle ("IOMOD_SET_BYPASSALL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_SET_BYPASSALL")]
		public static int IOMOD_SET_BYPASSALL {
			get {
				// No argument chooses which modules are affected. Only the selector is sent, and
				// an int comes back.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_SET_BYPASSALLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_SET_EQ = "IOMOD_SET_EQ";
		static readonly IntPtr selIOMOD_SET_EQHandle = Selector.GetHandle ("IOMOD_SET_EQ");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_SET_EQ")]
		public static int IOMOD_SET_EQ {
			get {
				// This pairs by name with IOMOD_GET_EQ. The handles are separate, and reading one
				// does not read the other.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_SET_EQHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_SET_EQCUSTOM = "IOMOD_SET_EQCUSTOM";
		static readonly IntPtr selIOMOD_SET_EQCUSTOMHandle = Selector.GetHandle ("IOMOD_SET_EQCUSTOM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_SET_EQCUSTOM")]
		public static int IOMOD_SET_EQCUSTOM {
			get {
				// The CUSTOM suffix makes a distinct selector from IOMOD_SET_EQ, resolved to its
				// own handle at type initialization.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_SET_EQCUSTOMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_SET_EQMULTI_HEADER = "IOMOD_SET_EQMULTI_HEADER";
		static readonly IntPtr selIOMOD_SET_EQMULTI_HEADERHandle = Selector.GetHandle ("IOMOD_SET_EQMULTI_HEADER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_SET_EQMULTI_HEADER")]
		public static int IOMOD_SET_EQMULTI_HEADER {
			get {
				// HEADER and TAPS are two separate members. Nothing in this class sequences them
				// or links their results.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_SET_EQMULTI_HEADERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_SET_EQMULTI_TAPS = "IOMOD_SET_EQMULTI_TAPS";
		static readonly IntPtr selIOMOD_SET_EQMULTI_TAPSHandle = Selector.GetHandle ("IOMOD_SET_EQMULTI_TAPS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_SET_EQMULTI_TAPS")]
		public static int IOMOD_SET_EQMULTI_TAPS {
			get {
				// Sends IOMOD_SET_EQMULTI_TAPS as a single argument-free call and returns the int
				// reply.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_SET_EQMULTI_TAPSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_SET_FIRCUSTOM_HL = "IOMOD_SET_FIRCUSTOM_HL";
		static readonly IntPtr selIOMOD_SET_FIRCUSTOM_HLHandle = Selector.GetHandle ("IOMOD_SET_FIRCUSTOM_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_SET_FIRCUSTOM_HL")]
		public static int IOMOD_SET_FIRCUSTOM_HL {
			get {
				// There is no non-_HL IOMOD_SET_FIRCUSTOM member in this class. This property
				// sends only the _HL selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_SET_FIRCUSTOM_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_SET_FIRFILTER = "IOMOD_SET_FIRFILTER";
		static readonly IntPtr selIOMOD_SET_FIRFILTERHandle = Selector.GetHandle ("IOMOD_SET_FIRFILTER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_SET_FIRFILTER")]
		public static int IOMOD_SET_FIRFILTER {
			get {
				// This pairs by name with IOMOD_GET_FIRFILTER. Each resolves and sends only its
				// own selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_SET_FIRFILTERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_SET_GAINDELAY = "IOMOD_SET_GAINDELAY";
		static readonly IntPtr selIOMOD_SET_GAINDELAYHandle = Selector.GetHandle ("IOMOD_SET_GAINDELAY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_SET_GAINDELAY")]
		public static int IOMOD_SET_GAINDELAY {
			get {
				// This is separate from GROUP_SET_GAINDELAY. The prefixes differ, so the selectors
				// and handles differ.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_SET_GAINDELAYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLICENCE_GET_ARRAY = "LICENCE_GET_ARRAY";
		static readonly IntPtr selLICENCE_GET_ARRAYHandle = Selector.GetHandle ("LICENCE_GET_ARRAY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LICENCE_GET_ARRAY")]
		public static int LICENCE_GET_ARRAY {
			get {
				// Despite ARRAY in the name, the return type is a single int. No array crosses the
				// boundary here.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLICENCE_GET_ARRAYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLICENCE_SEND_ARRAY = "LICENCE_SEND_ARRAY";
		static readonly IntPtr selLICENCE_SEND_ARRAYHandle = Selector.GetHandle ("LICENCE_SEND_ARRAY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LICENCE_SEND_ARRAY")]
		public static int LICENCE_SEND_ARRAY {
			get {
				// Reading this sends LICENCE_SEND_ARRAY. No array argument is passed, because the
				// helper takes only a receiver and a selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLICENCE_SEND_ARRAYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIVEMEM_GET_DATA = "LIVEMEM_GET_DATA";
		static readonly IntPtr selLIVEMEM_GET_DATAHandle = Selector.GetHandle ("LIVEMEM_GET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIVEMEM_GET_DATA")]
		public static int LIVEMEM_GET_DATA {
			get {
				// The first LIVEMEM member. It is a class-level int read whose result is not
				// stored on the managed side.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIVEMEM_GET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIVEMEM_SEND_CLEAR = "LIVEMEM_SEND_CLEAR";
		static readonly IntPtr selLIVEMEM_SEND_CLEARHandle = Selector.GetHandle ("LIVEMEM_SEND_CLEAR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIVEMEM_SEND_CLEAR")]
		public static int LIVEMEM_SEND_CLEAR {
			get {
				// Each access sends LIVEMEM_SEND_CLEAR to the class. Code that reads it only for
				// its value still triggers the call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIVEMEM_SEND_CLEARHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIVEMEM_SEND_COPY = "LIVEMEM_SEND_COPY";
		static readonly IntPtr selLIVEMEM_SEND_COPYHandle = Selector.GetHandle ("LIVEMEM_SEND_COPY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIVEMEM_SEND_COPY")]
		public static int LIVEMEM_SEND_COPY {
			get {
				// A single argument-free send per read, with the int returned unchanged.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIVEMEM_SEND_COPYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIVEMEM_SET_DATA = "LIVEMEM_SET_DATA";
		static readonly IntPtr selLIVEMEM_SET_DATAHandle = Selector.GetHandle ("LIVEMEM_SET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIVEMEM_SET_DATA")]
		public static int LIVEMEM_SET_DATA {
			get {
				// This is independent of LIVEMEM_GET_DATA. Each property sends only its own
				// selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIVEMEM_SET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_GET_ETHINFO = "MISC_GET_ETHINFO";
		static readonly IntPtr selMISC_GET_ETHINFOHandle = Selector.GetHandle ("MISC_GET_ETHINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_GET_ETHINFO")]
		public static int MISC_GET_ETHINFO {
			get {
				// This selector text matches the ETHINFO part of BROADCAST_SET_ETHINFO, but the
				// full strings differ and the two handles are separate.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_GET_ETHINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_GET_LIVEMASTERGAIN = "MISC_GET_LIVEMASTERGAIN";
		static readonly IntPtr selMISC_GET_LIVEMASTERGAINHandle = Selector.GetHandle ("MISC_GET_LIVEMASTERGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_GET_LIVEMASTERGAIN")]
		public static int MISC_GET_LIVEMASTERGAIN {
			get {
				// This pairs by name with MISC_SET_LIVEMASTERGAIN. Neither getter reads the other.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_GET_LIVEMASTERGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_QUEST_FACTORYRESET = "MISC_QUEST_FACTORYRESET";
		static readonly IntPtr selMISC_QUEST_FACTORYRESETHandle = Selector.GetHandle ("MISC_QUEST_FACTORYRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_QUEST_FACTORYRESET")]
		public static int MISC_QUEST_FACTORYRESET {
			get {
				// QUEST is part of the selector text. The managed mechanics are the same static
				// int read as the other members.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_QUEST_FACTORYRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SEND_CLEARPRESETS = "MISC_SEND_CLEARPRESETS";
		static readonly IntPtr selMISC_SEND_CLEARPRESETSHandle = Selector.GetHandle ("MISC_SEND_CLEARPRESETS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SEND_CLEARPRESETS")]
		public static int MISC_SEND_CLEARPRESETS {
			get {
				// Reading this property sends MISC_SEND_CLEARPRESETS. Every access, including a
				// debugger watch, makes the call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_CLEARPRESETSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SEND_CONNFLAG = "MISC_SEND_CONNFLAG";
		static readonly IntPtr selMISC_SEND_CONNFLAGHandle = Selector.GetHandle ("MISC_SEND_CONNFLAG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SEND_CONNFLAG")]
		public static int MISC_SEND_CONNFLAG {
			get {
				// Only an int comes back, and nothing in this getter interprets it as a flag.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_CONNFLAGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SEND_FACTORYRESET = "MISC_SEND_FACTORYRESET";
		static readonly IntPtr selMISC_SEND_FACTORYRESETHandle = Selector.GetHandle ("MISC_SEND_FACTORYRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SEND_FACTORYRESET")]
		public static int MISC_SEND_FACTORYRESET {
			get {
				// This is separate from MISC_QUEST_FACTORYRESET. The two strings differ, so each
				// resolves to its own handle and its own native method.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_FACTORYRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SEND_FINALIZE = "MISC_SEND_FINALIZE";
		static readonly IntPtr selMISC_SEND_FINALIZEHandle = Selector.GetHandle ("MISC_SEND_FINALIZE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SEND_FINALIZE")]
		public static int MISC_SEND_FINALIZE {
			get {
				// This returns the class method's int. No object lifetime is tied to this call,
				// despite FINALIZE in the name.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_FINALIZEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SEND_INITSYNC = "MISC_SEND_INITSYNC";
		static readonly IntPtr selMISC_SEND_INITSYNCHandle = Selector.GetHandle ("MISC_SEND_INITSYNC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SEND_INITSYNC")]
		public static int MISC_SEND_INITSYNC {
			get {
				// One native send per read. The getter keeps nothing between calls, so repeated
				// reads repeat the send.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_INITSYNCHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SEND_POWERMANAGER = "MISC_SEND_POWERMANAGER";
		static readonly IntPtr selMISC_SEND_POWERMANAGERHandle = Selector.GetHandle ("MISC_SEND_POWERMANAGER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SEND_POWERMANAGER")]
		public static int MISC_SEND_POWERMANAGER {
			get {
				// This sends MISC_SEND_POWERMANAGER to the class object with no arguments and
				// returns the int reply.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_POWERMANAGERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SEND_STARTIDENTIFY = "MISC_SEND_STARTIDENTIFY";
		static readonly IntPtr selMISC_SEND_STARTIDENTIFYHandle = Selector.GetHandle ("MISC_SEND_STARTIDENTIFY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SEND_STARTIDENTIFY")]
		public static int MISC_SEND_STARTIDENTIFY {
			get {
				// Like every SEND-named member, this is a getter whose read is what issues the
				// selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_STARTIDENTIFYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SET_ASYNCMSG = "MISC_SET_ASYNCMSG";
		static readonly IntPtr selMISC_SET_ASYNCMSGHandle = Selector.GetHandle ("MISC_SET_ASYNCMSG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SET_ASYNCMSG")]
		public static int MISC_SET_ASYNCMSG {
			get {
				// No option value is passed. The selector alone is sent, and its int result is
				// returned.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SET_ASYNCMSGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SET_BOARDID = "MISC_SET_BOARDID";
		static readonly IntPtr selMISC_SET_BOARDIDHandle = Selector.GetHandle ("MISC_SET_BOARDID");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SET_BOARDID")]
		public static int MISC_SET_BOARDID {
			get {
				// The managed property cannot take a board id. It has no setter, and the send
				// carries no argument.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SET_BOARDIDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SET_FWMODE = "MISC_SET_FWMODE";
		static readonly IntPtr selMISC_SET_FWMODEHandle = Selector.GetHandle ("MISC_SET_FWMODE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SET_FWMODE")]
		public static int MISC_SET_FWMODE {
			get {
				// Returns the int reply as is. Any mode value must come from the native side, not
				// from this call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SET_FWMODEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SET_LIVEMASTERGAIN = "MISC_SET_LIVEMASTERGAIN";
		static readonly IntPtr selMISC_SET_LIVEMASTERGAINHandle = Selector.GetHandle ("MISC_SET_LIVEMASTERGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SET_LIVEMASTERGAIN")]
		public static int MISC_SET_LIVEMASTERGAIN {
			get {
				// This is independent of MISC_GET_LIVEMASTERGAIN. Each resolves its own handle at
				// type initialization.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SET_LIVEMASTERGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMPC_GETADVSTREAMST = "NOSLMPC_GETADVSTREAMST";
		static readonly IntPtr selNOSLMPC_GETADVSTREAMSTHandle = Selector.GetHandle ("NOSLMPC_GETADVSTREAMST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMPC_GETADVSTREAMST")]
		public static int NOSLMPC_GETADVSTREAMST {
			get {
				// This sends NOSLMPC_GETADVSTREAMST and returns its int. The selector has no
				// underscore between GET and ADVSTREAM, and that spelling must be kept exactly.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMPC_GETADVSTREAMSTHandle);
			}
		}

		/// <summary>
		/// This member follows NOSLMPC_GETADVSTREAMST because members are ordered by selector text,
		/// and 'S' sorts before '_'.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMPC_GETADVSTREAM_OLD = "NOSLMPC_GETADVSTREAM_OLD";
		static readonly IntPtr selNOSLMPC_GETADVSTREAM_OLDHandle = Selector.GetHandle ("NOSLMPC_GETADVSTREAM_OLD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMPC_GETADVSTREAM_OLD")]
		public static int NOSLMPC_GETADVSTREAM_OLD {
			get {
				// _OLD is part of the exact selector text. This handle differs from that of
				// NOSLMPC_GETADVSTREAMST, and each read sends its own message.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMPC_GETADVSTREAM_OLDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMPC_KEEPALIVESTREAM = "NOSLMPC_KEEPALIVESTREAM";
		static readonly IntPtr selNOSLMPC_KEEPALIVESTREAMHandle = Selector.GetHandle ("NOSLMPC_KEEPALIVESTREAM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMPC_KEEPALIVESTREAM")]
		public static int NOSLMPC_KEEPALIVESTREAM {
			get {
				// Each read makes exactly one call. Nothing here repeats it on a timer, so any
				// repetition is up to the caller.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMPC_KEEPALIVESTREAMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_GET_CONF = "OUTMOD_GET_CONF";
		static readonly IntPtr selOUTMOD_GET_CONFHandle = Selector.GetHandle ("OUTMOD_GET_CONF");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_GET_CONF")]
		public static int OUTMOD_GET_CONF {
			get {
				// This is separate from INMOD_GET_CONF. The OUTMOD prefix gives it its own
				// selector and handle.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_GET_CONFHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_GET_DATA = "OUTMOD_GET_DATA";
		static readonly IntPtr selOUTMOD_GET_DATAHandle = Selector.GetHandle ("OUTMOD_GET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_GET_DATA")]
		public static int OUTMOD_GET_DATA {
			get {
				// This returns the native int for OUTMOD_GET_DATA unchanged. The getter keeps no
				// copy between reads.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_GET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_GET_PERCEPTBLK = "OUTMOD_GET_PERCEPTBLK";
		static readonly IntPtr selOUTMOD_GET_PERCEPTBLKHandle = Selector.GetHandle ("OUTMOD_GET_PERCEPTBLK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_GET_PERCEPTBLK")]
		public static int OUTMOD_GET_PERCEPTBLK {
			get {
				// This pairs by name with OUTMOD_SET_PERCEPTBLK. Reading one does not send the
				// other's selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_GET_PERCEPTBLKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_GET_SPKBLOCK = "OUTMOD_GET_SPKBLOCK";
		static readonly IntPtr selOUTMOD_GET_SPKBLOCKHandle = Selector.GetHandle ("OUTMOD_GET_SPKBLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_GET_SPKBLOCK")]
		public static int OUTMOD_GET_SPKBLOCK {
			get {
				// This pairs by name with OUTMOD_SET_SPKBLOCK. Each property keeps its own handle
				// and sends only its own selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_GET_SPKBLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_COMPRESSOR = "OUTMOD_SET_COMPRESSOR";
		static readonly IntPtr selOUTMOD_SET_COMPRESSORHandle = Selector.GetHandle ("OUTMOD_SET_COMPRESSOR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_COMPRESSOR")]
		public static int OUTMOD_SET_COMPRESSOR {
			get {
				// The first OUTMOD_SET member. Like all SET-named members here, it is a getter
				// that sends its selector and returns an int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_COMPRESSORHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_CONFIG = "OUTMOD_SET_CONFIG";
		static readonly IntPtr selOUTMOD_SET_CONFIGHandle = Selector.GetHandle ("OUTMOD_SET_CONFIG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_CONFIG")]
		public static int OUTMOD_SET_CONFIG {
			get {
				// This is separate from INMOD_SET_CONFIG. The prefixes differ, so the selectors
				// and handles are unrelated.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_CONFIGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_ENABLE = "OUTMOD_SET_ENABLE";
		static readonly IntPtr selOUTMOD_SET_ENABLEHandle = Selector.GetHandle ("OUTMOD_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_ENABLE")]
		public static int OUTMOD_SET_ENABLE {
			get {
				// No enable state is passed in. The selector alone goes to the class, and the int
				// reply comes back.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_EQDYNAMIC = "OUTMOD_SET_EQDYNAMIC";
		static readonly IntPtr selOUTMOD_SET_EQDYNAMICHandle = Selector.GetHandle ("OUTMOD_SET_EQDYNAMIC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_EQDYNAMIC")]
		public static int OUTMOD_SET_EQDYNAMIC {
			get {
				// This returns the int for OUTMOD_SET_EQDYNAMIC unchanged, with no managed
				// validation.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_EQDYNAMICHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_LIMITER = "OUTMOD_SET_LIMITER";
		static readonly IntPtr selOUTMOD_SET_LIMITERHandle = Selector.GetHandle ("OUTMOD_SET_LIMITER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_LIMITER")]
		public static int OUTMOD_SET_LIMITER {
			get {
				// OUTMOD_SET_LIMITER, LIMITERBYPASS and LIMITERMULTI are three distinct selectors.
				// Reading one sends only that one.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_LIMITERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_LIMITERBYPASS = "OUTMOD_SET_LIMITERBYPASS";
		static readonly IntPtr selOUTMOD_SET_LIMITERBYPASSHandle = Selector.GetHandle ("OUTMOD_SET_LIMITERBYPASS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_LIMITERBYPASS")]
		public static int OUTMOD_SET_LIMITERBYPASS {
			get {
				// Sends OUTMOD_SET_LIMITERBYPASS once per access and returns the 32-bit reply.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_LIMITERBYPASSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_LIMITERMULTI = "OUTMOD_SET_LIMITERMULTI";
		static readonly IntPtr selOUTMOD_SET_LIMITERMULTIHandle = Selector.GetHandle ("OUTMOD_SET_LIMITERMULTI");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_LIMITERMULTI")]
		public static int OUTMOD_SET_LIMITERMULTI {
			get {
				// Each read is a fresh class-level send. The reply is not cached, so repeated
				// reads repeat the call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_LIMITERMULTIHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_PERCEPTBLK = "OUTMOD_SET_PERCEPTBLK";
		static readonly IntPtr selOUTMOD_SET_PERCEPTBLKHandle = Selector.GetHandle ("OUTMOD_SET_PERCEPTBLK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_PERCEPTBLK")]
		public static int OUTMOD_SET_PERCEPTBLK {
			get {
				// This is independent of OUTMOD_GET_PERCEPTBLK. Each sends only its own selector
				// to the class object.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_PERCEPTBLKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_PHASEINV = "OUTMOD_SET_PHASEINV";
		static readonly IntPtr selOUTMOD_SET_PHASEINVHandle = Selector.GetHandle ("OUTMOD_SET_PHASEINV");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_PHASEINV")]
		public static int OUTMOD_SET_PHASEINV {
			get {
				// No argument selects a channel or state. Only the selector travels, and an int is
				// returned.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_PHASEINVHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_SPKBLOCK = "OUTMOD_SET_SPKBLOCK";
		static readonly IntPtr selOUTMOD_SET_SPKBLOCKHandle = Selector.GetHandle ("OUTMOD_SET_SPKBLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_SPKBLOCK")]
		public static int OUTMOD_SET_SPKBLOCK {
			get {
				// This returns the int reply to OUTMOD_SET_SPKBLOCK. It is separate from
				// OUTMOD_GET_SPKBLOCK.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_SPKBLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_SET_XOVER = "OUTMOD_SET_XOVER";
		static readonly IntPtr selOUTMOD_SET_XOVERHandle = Selector.GetHandle ("OUTMOD_SET_XOVER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_SET_XOVER")]
		public static int OUTMOD_SET_XOVER {
			get {
				// The last OUTMOD member. It uses the same argument-free class-level int send as
				// the rest.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_XOVERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPININ_GET_DATA = "PININ_GET_DATA";
		static readonly IntPtr selPININ_GET_DATAHandle = Selector.GetHandle ("PININ_GET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PININ_GET_DATA")]
		public static int PININ_GET_DATA {
			get {
				// The first PININ member. This is a static int read with its own handle and no
				// managed caching.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_GET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPININ_SET_CODECDATA = "PININ_SET_CODECDATA";
		static readonly IntPtr selPININ_SET_CODECDATAHandle = Selector.GetHandle ("PININ_SET_CODECDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PININ_SET_CODECDATA")]
		public static int PININ_SET_CODECDATA {
			get {
				// This is separate from PINOUT_SET_CODECDATA. PININ and PINOUT differ in text, so
				// the handles differ.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_SET_CODECDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPININ_SET_DATA = "PININ_SET_DATA";
		static readonly IntPtr selPININ_SET_DATAHandle = Selector.GetHandle ("PININ_SET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PININ_SET_DATA")]
		public static int PININ_SET_DATA {
			get {
				// This pairs by name with PININ_GET_DATA, and also resembles
				// GENERATE_PININ_SETDATA, but each of the three is a separate selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_SET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPININ_SET_LABEL = "PININ_SET_LABEL";
		static readonly IntPtr selPININ_SET_LABELHandle = Selector.GetHandle ("PININ_SET_LABEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PININ_SET_LABEL")]
		public static int PININ_SET_LABEL {
			get {
				// No label text is passed. The property returns only the int from the native call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_SET_LABELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPININ_SET_MUTE = "PININ_SET_MUTE";
		static readonly IntPtr selPININ_SET_MUTEHandle = Selector.GetHandle ("PININ_SET_MUTE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PININ_SET_MUTE")]
		public static int PININ_SET_MUTE {
			get {
				// No mute state is passed. Reading this sends PININ_SET_MUTE and returns its int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_SET_MUTEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINOUT_GET_AMPLICONFIG = "PINOUT_GET_AMPLICONFIG";
		static readonly IntPtr selPINOUT_GET_AMPLICONFIGHandle = Selector.GetHandle ("PINOUT_GET_AMPLICONFIG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINOUT_GET_AMPLICONFIG")]
		public static int PINOUT_GET_AMPLICONFIG {
			get {
				// The first PINOUT member. This pairs by name with PINOUT_SET_AMPLICONFIG, and
				// each resolves its own handle.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_GET_AMPLICONFIGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINOUT_GET_DATA = "PINOUT_GET_DATA";
		static readonly IntPtr selPINOUT_GET_DATAHandle = Selector.GetHandle ("PINOUT_GET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINOUT_GET_DATA")]
		public static int PINOUT_GET_DATA {
			get {
				// Returns the int for PINOUT_GET_DATA. Reading it does not involve PININ_GET_DATA.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_GET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINOUT_SET_AMPLICONFIG = "PINOUT_SET_AMPLICONFIG";
		static readonly IntPtr selPINOUT_SET_AMPLICONFIGHandle = Selector.GetHandle ("PINOUT_SET_AMPLICONFIG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINOUT_SET_AMPLICONFIG")]
		public static int PINOUT_SET_AMPLICONFIG {
			get {
				// The SET in the name does not make this writable. It is a getter that sends its
				// selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_AMPLICONFIGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINOUT_SET_CODECDATA = "PINOUT_SET_CODECDATA";
		static readonly IntPtr selPINOUT_SET_CODECDATAHandle = Selector.GetHandle ("PINOUT_SET_CODECDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINOUT_SET_CODECDATA")]
		public static int PINOUT_SET_CODECDATA {
			get {
				// This sends PINOUT_SET_CODECDATA once per access and returns the reply unchanged.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_CODECDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINOUT_SET_DATA = "PINOUT_SET_DATA";
		static readonly IntPtr selPINOUT_SET_DATAHandle = Selector.GetHandle ("PINOUT_SET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINOUT_SET_DATA")]
		public static int PINOUT_SET_DATA {
			get {
				// This is independent of PINOUT_GET_DATA. Each member sends only its own selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINOUT_SET_LIMITERHW = "PINOUT_SET_LIMITERHW";
		static readonly IntPtr selPINOUT_SET_LIMITERHWHandle = Selector.GetHandle ("PINOUT_SET_LIMITERHW");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINOUT_SET_LIMITERHW")]
		public static int PINOUT_SET_LIMITERHW {
			get {
				// Contains LIMITERHW, which is different text from OUTMOD_SET_LIMITER, so the
				// selector and handle are separate.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_LIMITERHWHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINOUT_SET_MUTE = "PINOUT_SET_MUTE";
		static readonly IntPtr selPINOUT_SET_MUTEHandle = Selector.GetHandle ("PINOUT_SET_MUTE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINOUT_SET_MUTE")]
		public static int PINOUT_SET_MUTE {
			get {
				// This is separate from PININ_SET_MUTE even though the names share SET_MUTE. Each
				// sends only its own selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_MUTEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESETHW_GET_BLOCKINFO = "PRESETHW_GET_BLOCKINFO";
		static readonly IntPtr selPRESETHW_GET_BLOCKINFOHandle = Selector.GetHandle ("PRESETHW_GET_BLOCKINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESETHW_GET_BLOCKINFO")]
		public static int PRESETHW_GET_BLOCKINFO {
			get {
				// The first PRESETHW member. It is ordered before the PRESET_ members because 'H'
				// sorts before '_'.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_GET_BLOCKINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESETHW_GET_CURRSEL = "PRESETHW_GET_CURRSEL";
		static readonly IntPtr selPRESETHW_GET_CURRSELHandle = Selector.GetHandle ("PRESETHW_GET_CURRSEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESETHW_GET_CURRSEL")]
		public static int PRESETHW_GET_CURRSEL {
			get {
				// This pairs by name with PRESETHW_SET_CURRSEL. The two reads are independent, and
				// neither caches a selection.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_GET_CURRSELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESETHW_SAVE_CURRDATA = "PRESETHW_SAVE_CURRDATA";
		static readonly IntPtr selPRESETHW_SAVE_CURRDATAHandle = Selector.GetHandle ("PRESETHW_SAVE_CURRDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESETHW_SAVE_CURRDATA")]
		public static int PRESETHW_SAVE_CURRDATA {
			get {
				// SAVE is part of the selector text. Each read sends PRESETHW_SAVE_CURRDATA once
				// and returns its int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_SAVE_CURRDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESETHW_SET_CURRSEL = "PRESETHW_SET_CURRSEL";
		static readonly IntPtr selPRESETHW_SET_CURRSELHandle = Selector.GetHandle ("PRESETHW_SET_CURRSEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESETHW_SET_CURRSEL")]
		public static int PRESETHW_SET_CURRSEL {
			get {
				// No preset index is passed, because the helper sends only the selector. The int
				// result is returned as is.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_SET_CURRSELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_GET_DATA = "PRESET_GET_DATA";
		static readonly IntPtr selPRESET_GET_DATAHandle = Selector.GetHandle ("PRESET_GET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESET_GET_DATA")]
		public static int PRESET_GET_DATA {
			get {
				// This is separate from PRESETHW_GET_BLOCKINFO and the other PRESETHW reads. The
				// PRESET_ prefix gives it distinct text.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_GET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_SEND_CLEAR = "PRESET_SEND_CLEAR";
		static readonly IntPtr selPRESET_SEND_CLEARHandle = Selector.GetHandle ("PRESET_SEND_CLEAR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESET_SEND_CLEAR")]
		public static int PRESET_SEND_CLEAR {
			get {
				// Reading this sends PRESET_SEND_CLEAR. Every access issues the call, whether or
				// not the value is used.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_CLEARHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_SEND_COPY = "PRESET_SEND_COPY";
		static readonly IntPtr selPRESET_SEND_COPYHandle = Selector.GetHandle ("PRESET_SEND_COPY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESET_SEND_COPY")]
		public static int PRESET_SEND_COPY {
			get {
				// No source or destination is passed. The selector alone goes to the class, and an
				// int comes back.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_COPYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_SEND_LOAD = "PRESET_SEND_LOAD";
		static readonly IntPtr selPRESET_SEND_LOADHandle = Selector.GetHandle ("PRESET_SEND_LOAD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESET_SEND_LOAD")]
		public static int PRESET_SEND_LOAD {
			get {
				// This sends PRESET_SEND_LOAD with no arguments and returns the reply unchanged.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_LOADHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_SEND_SAVE = "PRESET_SEND_SAVE";
		static readonly IntPtr selPRESET_SEND_SAVEHandle = Selector.GetHandle ("PRESET_SEND_SAVE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESET_SEND_SAVE")]
		public static int PRESET_SEND_SAVE {
			get {
				// This is separate from PRESETHW_SAVE_CURRDATA. The selectors differ, so each
				// resolves its own handle.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_SAVEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_SEND_SWAP = "PRESET_SEND_SWAP";
		static readonly IntPtr selPRESET_SEND_SWAPHandle = Selector.GetHandle ("PRESET_SEND_SWAP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESET_SEND_SWAP")]
		public static int PRESET_SEND_SWAP {
			get {
				// One class-level send per read. Nothing is swapped on the managed side, and only
				// the int reply is returned.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_SWAPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_SET_DATA = "PRESET_SET_DATA";
		static readonly IntPtr selPRESET_SET_DATAHandle = Selector.GetHandle ("PRESET_SET_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESET_SET_DATA")]
		public static int PRESET_SET_DATA {
			get {
				// This pairs by name with PRESET_GET_DATA. Each member sends only its own
				// selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SET_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_GET_BLUETOOTH = "SECURITY_GET_BLUETOOTH";
		static readonly IntPtr selSECURITY_GET_BLUETOOTHHandle = Selector.GetHandle ("SECURITY_GET_BLUETOOTH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_GET_BLUETOOTH")]
		public static int SECURITY_GET_BLUETOOTH {
			get {
				// The first SECURITY member. Like the others, it is an argument-free int read with
				// no stored state.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_BLUETOOTHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_GET_LCDPASSWORD = "SECURITY_GET_LCDPASSWORD";
		static readonly IntPtr selSECURITY_GET_LCDPASSWORDHandle = Selector.GetHandle ("SECURITY_GET_LCDPASSWORD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_GET_LCDPASSWORD")]
		public static int SECURITY_GET_LCDPASSWORD {
			get {
				// The return type is int. No string or password text passes through this property,
				// only the int reply.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_LCDPASSWORDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_GET_LOCKBLOCK = "SECURITY_GET_LOCKBLOCK";
		static readonly IntPtr selSECURITY_GET_LOCKBLOCKHandle = Selector.GetHandle ("SECURITY_GET_LOCKBLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_GET_LOCKBLOCK")]
		public static int SECURITY_GET_LOCKBLOCK {
			get {
				// This pairs by name with SECURITY_SEND_LOCKBLOCK. The two use separate handles
				// and separate native calls.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_LOCKBLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_GET_LOCKFUNCT = "SECURITY_GET_LOCKFUNCT";
		static readonly IntPtr selSECURITY_GET_LOCKFUNCTHandle = Selector.GetHandle ("SECURITY_GET_LOCKFUNCT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_GET_LOCKFUNCT")]
		public static int SECURITY_GET_LOCKFUNCT {
			get {
				// This pairs by name with SECURITY_SEND_LOCKFUNCT. Reading either one sends only
				// its own selector.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_LOCKFUNCTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_GET_PASSWORD = "SECURITY_GET_PASSWORD";
		static readonly IntPtr selSECURITY_GET_PASSWORDHandle = Selector.GetHandle ("SECURITY_GET_PASSWORD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_GET_PASSWORD")]
		public static int SECURITY_GET_PASSWORD {
			get {
				// Only an int is returned. The property carries no text in either direction.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_PASSWORDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_SEND_BLUETOOTH = "SECURITY_SEND_BLUETOOTH";
		static readonly IntPtr selSECURITY_SEND_BLUETOOTHHandle = Selector.GetHandle ("SECURITY_SEND_BLUETOOTH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_SEND_BLUETOOTH")]
		public static int SECURITY_SEND_BLUETOOTH {
			get {
				// Reading this sends SECURITY_SEND_BLUETOOTH to the class object with no
				// arguments.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_BLUETOOTHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_SEND_LCDPASSWORD = "SECURITY_SEND_LCDPASSWORD";
		static readonly IntPtr selSECURITY_SEND_LCDPASSWORDHandle = Selector.GetHandle ("SECURITY_SEND_LCDPASSWORD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_SEND_LCDPASSWORD")]
		public static int SECURITY_SEND_LCDPASSWORD {
			get {
				// This is separate from SECURITY_SEND_PASSWORD because LCD is part of the text.
				// Each has its own handle.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_LCDPASSWORDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_SEND_LOCKBLOCK = "SECURITY_SEND_LOCKBLOCK";
		static readonly IntPtr selSECURITY_SEND_LOCKBLOCKHandle = Selector.GetHandle ("SECURITY_SEND_LOCKBLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_SEND_LOCKBLOCK")]
		public static int SECURITY_SEND_LOCKBLOCK {
			get {
				// This returns the int reply to SECURITY_SEND_LOCKBLOCK unchanged. Each access
				// repeats the call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_LOCKBLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_SEND_LOCKFUNCT = "SECURITY_SEND_LOCKFUNCT";
		static readonly IntPtr selSECURITY_SEND_LOCKFUNCTHandle = Selector.GetHandle ("SECURITY_SEND_LOCKFUNCT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_SEND_LOCKFUNCT")]
		public static int SECURITY_SEND_LOCKFUNCT {
			get {
				// A static getter with no parameters. Nothing to lock is passed from managed code.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_LOCKFUNCTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_SEND_PASSWORD = "SECURITY_SEND_PASSWORD";
		static readonly IntPtr selSECURITY_SEND_PASSWORDHandle = Selector.GetHandle ("SECURITY_SEND_PASSWORD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_SEND_PASSWORD")]
		public static int SECURITY_SEND_PASSWORD {
			get {
				// No password value is sent. The property's only action is the selector send and
				// the returned int.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_PASSWORDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOURCE_GET_PARAMS = "SOURCE_GET_PARAMS";
		static readonly IntPtr selSOURCE_GET_PARAMSHandle = Selector.GetHandle ("SOURCE_GET_PARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOURCE_GET_PARAMS")]
		public static int SOURCE_GET_PARAMS {
			get {
				// The first SOURCE member. It is a class-level int read with its own cached
				// handle.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_GET_PARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOURCE_GET_SELSOURCE = "SOURCE_GET_SELSOURCE";
		static readonly IntPtr selSOURCE_GET_SELSOURCEHandle = Selector.GetHandle ("SOURCE_GET_SELSOURCE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOURCE_GET_SELSOURCE")]
		public static int SOURCE_GET_SELSOURCE {
			get {
				// This returns the int for SOURCE_GET_SELSOURCE. The getter stores no selection
				// between reads.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_GET_SELSOURCEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOURCE_SET_LIVEPARAMS = "SOURCE_SET_LIVEPARAMS";
		static readonly IntPtr selSOURCE_SET_LIVEPARAMSHandle = Selector.GetHandle ("SOURCE_SET_LIVEPARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOURCE_SET_LIVEPARAMS")]
		public static int SOURCE_SET_LIVEPARAMS {
			get {
				// This is separate from SOURCE_SET_PARAMS, because LIVE is part of the text. The
				// two resolve to different handles.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_SET_LIVEPARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOURCE_SET_PARAMS = "SOURCE_SET_PARAMS";
		static readonly IntPtr selSOURCE_SET_PARAMSHandle = Selector.GetHandle ("SOURCE_SET_PARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOURCE_SET_PARAMS")]
		public static int SOURCE_SET_PARAMS {
			get {
				// This pairs by name with SOURCE_GET_PARAMS. Each sends only its own selector, and
				// no parameters are passed.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_SET_PARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONE_GET_IDLIST = "ZONE_GET_IDLIST";
		static readonly IntPtr selZONE_GET_IDLISTHandle = Selector.GetHandle ("ZONE_GET_IDLIST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONE_GET_IDLIST")]
		public static int ZONE_GET_IDLIST {
			get {
				// Despite LIST in the name, a single int is returned. No collection crosses the
				// boundary.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_GET_IDLISTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONE_GET_PARAMS = "ZONE_GET_PARAMS";
		static readonly IntPtr selZONE_GET_PARAMSHandle = Selector.GetHandle ("ZONE_GET_PARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONE_GET_PARAMS")]
		public static int ZONE_GET_PARAMS {
			get {
				// This pairs by name with ZONE_SET_PARAMS. Reading either one makes only its own
				// native call.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_GET_PARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONE_SEND_REMOVEALL = "ZONE_SEND_REMOVEALL";
		static readonly IntPtr selZONE_SEND_REMOVEALLHandle = Selector.GetHandle ("ZONE_SEND_REMOVEALL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONE_SEND_REMOVEALL")]
		public static int ZONE_SEND_REMOVEALL {
			get {
				// Reading this sends ZONE_SEND_REMOVEALL. Every access issues the call, including
				// accesses from tooling that evaluates properties.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_SEND_REMOVEALLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONE_SET_PARAMS = "ZONE_SET_PARAMS";
		static readonly IntPtr selZONE_SET_PARAMSHandle = Selector.GetHandle ("ZONE_SET_PARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONE_SET_PARAMS")]
		public static int ZONE_SET_PARAMS {
			get {
				// The last selector member. It uses the same argument-free, int-returning
				// class-level send as every property above.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_SET_PARAMSHandle);
			}
		}

		/// <summary>
		/// class_ptr is looked up by name once. Every static getter sends to it and ClassHandle
		/// returns it, so it must name the same native class as Register.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly IntPtr class_ptr = Class.GetHandle ("LenSend");
		/// <summary>
		/// NSObject uses ClassHandle to find the native class for this type, including when it
		/// builds SuperHandle for the super send in the default constructor.
		/// </summary>
		public override IntPtr ClassHandle { get { return class_ptr; } }

		/// <summary>
		/// The default constructor sends init to the native instance exactly once, choosing a plain
		/// send or a super send according to IsDirectBinding.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public LenSend () : base (NSObjectFlag.Empty)
		{
			// IsDirectBinding is true only when the runtime type lives in the assembly held in
			// Messaging.this_assembly. A managed subclass defined in another assembly makes it
			// false.
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
			// The branch matters for subclasses. A plain send of init would dispatch to an init
			// override exported by a subclass, while the super send runs the LenSend
			// implementation.
			if (IsDirectBinding) {
				// In the direct case, init goes to this object's own Handle, and InitializeHandle
				// adopts the returned pointer. Objective-C allows init to return a different
				// object from the one it was sent to.
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				// For a subclass, init is sent through SuperHandle so that LenSend's native init
				// runs even when the managed subclass exports its own init. The string names the
				// selector that produced the handle.
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		/// <summary>
		/// This protected constructor is for subclasses that run their own native initializer. It
		/// forwards the flag to NSObject and sends no init here.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected LenSend (NSObjectFlag t) : base (t)
		{
			// This constructor skips the default constructor, so the flag is recomputed here with
			// the same rule; otherwise it would keep whatever the base set.
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps a native object that already exists. The pointer is passed straight to NSObject,
		/// no init is sent, and the object behind the pointer is used as it is.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal LenSend (IntPtr handle) : base (handle)
		{
			// The flag is computed from the managed type, not from the pointer, so wrapping the
			// same native object from a subclass in another assembly gives false.
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}
	}
}
