/*
 * Serves a set of integer codes, grouped by name prefixes such as MISC_, NOSMBRD_, OUTMOD_,
 * PININ_, PINOUT_, PRESETHW_ and PRESET_, as static read-only properties of the partial DevOpcode
 * class. Each getter sends its own selector to the native Objective-C class object held in
 * class_ptr and returns whatever int the native side answers. Managed code never stores, caches or
 * checks these numbers. The getters share no managed state, so they need no set-up order, and
 * reading one never affects another.
 */
using Foundation;

namespace Mac_CoreCommon
{
    public partial class DevOpcode : NSObject
    {

		/// <summary>
		/// BindingImpl with GeneratedCode and Optimizable marks this getter as generated binding
		/// code that the platform's build optimizer may rewrite. The body is one message send with
		/// no managed logic, so the attribute is safe to keep only while the body stays in that
		/// form.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_QUEST_FACTORYRESET {
			// Export on the getter makes it callable from Objective-C under the selector
			// MISC_QUEST_FACTORYRESET. Renaming the C# property leaves this string, and so the
			// exported selector, unchanged. Editing the string changes the selector that
			// Objective-C callers must use.
			[Export ("MISC_QUEST_FACTORYRESET")]
			get {
				// The value is not cached. Every read sends the selector to the class object,
				// making it a class-method call on the native class. Reading this property twice
				// in a loop costs two native calls and could return two different numbers if the
				// native side changed.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_QUEST_FACTORYRESETHandle);
			}
		}

		/// <summary>
		/// These getters are properties, not const fields. They cannot be used as switch case
		/// labels in C#, so matching a received int against them needs if/else chains or a pattern
		/// with a when clause.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_RCVD_ACKBUSY {
			[Export ("MISC_RCVD_ACKBUSY")]
			get {
				// The eight MISC_RCVD_ getters, from ACKBUSY to ACKWARNSTREAM, are read through
				// eight separate selector handles. Nothing here makes their values distinct, so a
				// lookup that maps one received int back to a single name cannot assume two names
				// never share a number.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_RCVD_ACKBUSYHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_RCVD_ACKDATAINVALID {
			[Export ("MISC_RCVD_ACKDATAINVALID")]
			get {
				// A chain of comparisons that tests one incoming value against several of these
				// getters sends one native message per comparison. For example, checking against
				// MISC_RCVD_ACKOK, MISC_RCVD_ACKERR and MISC_RCVD_ACKDATAINVALID costs three calls
				// unless the codes are first read into locals.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_RCVD_ACKDATAINVALIDHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_RCVD_ACKERR {
			[Export ("MISC_RCVD_ACKERR")]
			get {
				// If the native class does not respond to this selector, the Objective-C runtime
				// raises an unrecognized-selector exception instead of returning a number. This
				// getter supplies no default or fallback value.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_RCVD_ACKERRHandle);
			}
		}

		/// <summary>
		/// MISC_RCVD_ACKERR_ASYNC sorts directly after MISC_RCVD_ACKERR because a name that is a
		/// prefix of another comes first in the alphabetical order this file keeps.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_RCVD_ACKERR_ASYNC {
			[Export ("MISC_RCVD_ACKERR_ASYNC")]
			get {
				// Its selector handle differs from the one used for MISC_RCVD_ACKERR. The shared
				// stem in the names creates no link between the two values in managed code.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_RCVD_ACKERR_ASYNCHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_RCVD_ACKOK {
			[Export ("MISC_RCVD_ACKOK")]
			get {
				// Messaging a nil receiver in Objective-C yields zero. If class_ptr were zero,
				// this and every other getter would return 0, and that result could not be told
				// apart from a real code of 0.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_RCVD_ACKOKHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_RCVD_ACKOVERLOAD {
			[Export ("MISC_RCVD_ACKOVERLOAD")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_RCVD_ACKOVERLOADHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_RCVD_ACKTIMEOUT {
			[Export ("MISC_RCVD_ACKTIMEOUT")]
			get {
				// The call passes only the class and the selector, with no arguments. The answer
				// therefore depends on nothing the managed caller supplies.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_RCVD_ACKTIMEOUTHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_RCVD_ACKWARNSTREAM {
			[Export ("MISC_RCVD_ACKWARNSTREAM")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_RCVD_ACKWARNSTREAMHandle);
			}
		}

		/// <summary>
		/// The sixteen MISC_SEND_ getters start here, in alphabetical order from ACKERR to
		/// STOPSTREAMING. A new code goes in by its name, not its value, because the values exist
		/// only on the native side.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_ACKERR {
			[Export ("MISC_SEND_ACKERR")]
			get {
				// MISC_SEND_ACKERR and MISC_RCVD_ACKERR use different selectors. Which one a
				// caller needs depends on the calling code; this getter checks nothing to pick
				// one.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_ACKERRHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_ACKOK {
			[Export ("MISC_SEND_ACKOK")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_ACKOKHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_ACKSTOP {
			[Export ("MISC_SEND_ACKSTOP")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_ACKSTOPHandle);
			}
		}

		/// <summary>
		/// MISC_SEND_BTRECORDFW and MISC_SEND_RECORDFW further down are two independent selectors.
		/// Their similar names imply no numeric relation here.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_BTRECORDFW {
			[Export ("MISC_SEND_BTRECORDFW")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_BTRECORDFWHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_CLEARPRESETS {
			[Export ("MISC_SEND_CLEARPRESETS")]
			get {
				// The property name, the Export string and the selMISC_SEND_CLEARPRESETSHandle
				// field all repeat the same token. Keeping the three in step keeps text searches
				// for one of them finding the others.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_CLEARPRESETSHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_CONNFLAG {
			[Export ("MISC_SEND_CONNFLAG")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_CONNFLAGHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_CURRPAGE {
			[Export ("MISC_SEND_CURRPAGE")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_CURRPAGEHandle);
			}
		}

		/// <summary>
		/// MISC_SEND_FACTORYRESET and MISC_QUEST_FACTORYRESET, at the top of the file, are read
		/// through separate selectors. Nothing in managed code relates one to the other.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_FACTORYRESET {
			[Export ("MISC_SEND_FACTORYRESET")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_FACTORYRESETHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_FINALIZE {
			[Export ("MISC_SEND_FINALIZE")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_FINALIZEHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_INITSYNC {
			[Export ("MISC_SEND_INITSYNC")]
			get {
				// The getter is static, so callers read DevOpcode.MISC_SEND_INITSYNC with no
				// DevOpcode instance. No object has to be created or initialised first.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_INITSYNCHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_POWERMANAGER {
			[Export ("MISC_SEND_POWERMANAGER")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_POWERMANAGERHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_RECORDFW {
			[Export ("MISC_SEND_RECORDFW")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_RECORDFWHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_STARTIDENTIFY {
			[Export ("MISC_SEND_STARTIDENTIFY")]
			get {
				// MISC_SEND_STARTIDENTIFY and MISC_SEND_STOPIDENTIFY, like the STARTSTREAMING and
				// STOPSTREAMING pair, are fetched one by one. No code here checks that the two
				// members of a pair differ.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_STARTIDENTIFYHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_STARTSTREAMING {
			[Export ("MISC_SEND_STARTSTREAMING")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_STARTSTREAMINGHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_STOPIDENTIFY {
			[Export ("MISC_SEND_STOPIDENTIFY")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_STOPIDENTIFYHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SEND_STOPSTREAMING {
			[Export ("MISC_SEND_STOPSTREAMING")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_STOPSTREAMINGHandle);
			}
		}

		/// <summary>
		/// The four MISC_SET_ getters follow the MISC_SEND_ run. "SEND" sorts before "SET" because
		/// D comes before T.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SET_ASYNCMSG {
			[Export ("MISC_SET_ASYNCMSG")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SET_ASYNCMSGHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SET_BOARDID {
			[Export ("MISC_SET_BOARDID")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SET_BOARDIDHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SET_FWMODE {
			[Export ("MISC_SET_FWMODE")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SET_FWMODEHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int MISC_SET_LIVEMASTERGAIN {
			[Export ("MISC_SET_LIVEMASTERGAIN")]
			get {
				// The int return type fixes the managed width of each code. A native value outside
				// the int range would be truncated by the int-returning message send, with no
				// check in this code.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SET_LIVEMASTERGAINHandle);
			}
		}

		/// <summary>
		/// The NOSMBRD_ getters come before NOSMPC_GETADVSTREAMST because B sorts before P. Inside
		/// the NOSMBRD_ group, the three STRADVST_ names come before NOSMBRD_STRST because A sorts
		/// before S.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int NOSMBRD_STRADVST_AMP {
			[Export ("NOSMBRD_STRADVST_AMP")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSMBRD_STRADVST_AMPHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int NOSMBRD_STRADVST_CPU {
			[Export ("NOSMBRD_STRADVST_CPU")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSMBRD_STRADVST_CPUHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int NOSMBRD_STRADVST_IO {
			[Export ("NOSMBRD_STRADVST_IO")]
			get {
				// As with every property here, this has only a getter. No Objective-C setter is
				// exported, so the value cannot be assigned through this class.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSMBRD_STRADVST_IOHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int NOSMBRD_STRST {
			[Export ("NOSMBRD_STRST")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSMBRD_STRSTHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int NOSMPC_GETADVSTREAMST {
			[Export ("NOSMPC_GETADVSTREAMST")]
			get {
				// NOSMPC_GETADVSTREAMST is the only property with the NOSMPC_ prefix. Its value
				// has no link to the NOSMBRD_ getters above beyond the name.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSMPC_GETADVSTREAMSTHandle);
			}
		}

		/// <summary>
		/// The twenty OUTMOD_ getters run in three alphabetical sub-runs: four ACK_, four GET_,
		/// then twelve SET_. The ACK_ and GET_ runs repeat the same four suffixes: CONF, DATA,
		/// PERCEPTBLK and SPKBLOCK.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_ACK_CONF {
			[Export ("OUTMOD_ACK_CONF")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_ACK_CONFHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_ACK_DATA {
			[Export ("OUTMOD_ACK_DATA")]
			get {
				// The ACK_DATA suffix also appears under the PININ_, PINOUT_ and PRESET_ prefixes.
				// Each of those is a separate selector, so code that handles all four must compare
				// against all four getters.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_ACK_DATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_ACK_PERCEPTBLK {
			[Export ("OUTMOD_ACK_PERCEPTBLK")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_ACK_PERCEPTBLKHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_ACK_SPKBLOCK {
			[Export ("OUTMOD_ACK_SPKBLOCK")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_ACK_SPKBLOCKHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_GET_CONF {
			[Export ("OUTMOD_GET_CONF")]
			get {
				// OUTMOD_GET_CONF and OUTMOD_ACK_CONF use the token CONF, while the setter below
				// uses CONFIG. A text search for CONFIG finds only OUTMOD_SET_CONFIG.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_GET_CONFHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_GET_DATA {
			[Export ("OUTMOD_GET_DATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_GET_DATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_GET_PERCEPTBLK {
			[Export ("OUTMOD_GET_PERCEPTBLK")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_GET_PERCEPTBLKHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_GET_SPKBLOCK {
			[Export ("OUTMOD_GET_SPKBLOCK")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_GET_SPKBLOCKHandle);
			}
		}

		/// <summary>
		/// The twelve OUTMOD_SET_ getters begin here. Each read is still a single native call, even
		/// when several of them are used to describe one change.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_COMPRESSOR {
			[Export ("OUTMOD_SET_COMPRESSOR")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_COMPRESSORHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_CONFIG {
			[Export ("OUTMOD_SET_CONFIG")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_CONFIGHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_ENABLE {
			[Export ("OUTMOD_SET_ENABLE")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_ENABLEHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_EQDYNAMIC {
			[Export ("OUTMOD_SET_EQDYNAMIC")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_EQDYNAMICHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_GAINDELAY {
			[Export ("OUTMOD_SET_GAINDELAY")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_GAINDELAYHandle);
			}
		}

		/// <summary>
		/// OUTMOD_SET_LIMITER sorts before OUTMOD_SET_LIMITERBYPASS and OUTMOD_SET_LIMITERMULTI
		/// because it is a prefix of both. The three are read through three distinct selector
		/// handles.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_LIMITER {
			[Export ("OUTMOD_SET_LIMITER")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_LIMITERHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_LIMITERBYPASS {
			[Export ("OUTMOD_SET_LIMITERBYPASS")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_LIMITERBYPASSHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_LIMITERMULTI {
			[Export ("OUTMOD_SET_LIMITERMULTI")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_LIMITERMULTIHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_PERCEPTBLK {
			[Export ("OUTMOD_SET_PERCEPTBLK")]
			get {
				// OUTMOD_SET_PERCEPTBLK completes the GET_, ACK_ and SET_ trio for the PERCEPTBLK
				// suffix. Only OUTMOD_SET_SPKBLOCK below does the same for SPKBLOCK.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_PERCEPTBLKHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_PHASEINV {
			[Export ("OUTMOD_SET_PHASEINV")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_PHASEINVHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_SPKBLOCK {
			[Export ("OUTMOD_SET_SPKBLOCK")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_SPKBLOCKHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int OUTMOD_SET_XOVER {
			[Export ("OUTMOD_SET_XOVER")]
			get {
				// OUTMOD_SET_XOVER is the last OUTMOD_ getter in alphabetical order. A new OUTMOD_
				// code placed after it would need to sort after XOVER to keep the order.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_SET_XOVERHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PININ_ACK_DATA {
			[Export ("PININ_ACK_DATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_ACK_DATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PININ_GET_DATA {
			[Export ("PININ_GET_DATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_GET_DATAHandle);
			}
		}

		/// <summary>
		/// PININ_SET_CODECDATA and PINOUT_SET_CODECDATA are separate selectors. The managed code
		/// keeps no mapping between the input and output forms.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PININ_SET_CODECDATA {
			[Export ("PININ_SET_CODECDATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_SET_CODECDATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PININ_SET_DATA {
			[Export ("PININ_SET_DATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_SET_DATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PININ_SET_LABEL {
			[Export ("PININ_SET_LABEL")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_SET_LABELHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PININ_SET_MUTE {
			[Export ("PININ_SET_MUTE")]
			get {
				// Like its PINOUT_ counterpart, PININ_SET_MUTE is read fresh from the native class
				// on each access.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_SET_MUTEHandle);
			}
		}

		/// <summary>
		/// The PINOUT_ group adds the AMPLICONFIG suffix in ACK_, GET_ and SET_ forms, plus
		/// SET_LIMITERHW, none of which exists under PININ_.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_ACK_AMPLICONFIG {
			[Export ("PINOUT_ACK_AMPLICONFIG")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_ACK_AMPLICONFIGHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_ACK_DATA {
			[Export ("PINOUT_ACK_DATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_ACK_DATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_GET_AMPLICONFIG {
			[Export ("PINOUT_GET_AMPLICONFIG")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_GET_AMPLICONFIGHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_GET_DATA {
			[Export ("PINOUT_GET_DATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_GET_DATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_SET_AMPLICONFIG {
			[Export ("PINOUT_SET_AMPLICONFIG")]
			get {
				// A caller that needs both PINOUT_SET_AMPLICONFIG and PINOUT_ACK_AMPLICONFIG reads
				// them separately. This getter returns only its own code.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_AMPLICONFIGHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_SET_CODECDATA {
			[Export ("PINOUT_SET_CODECDATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_CODECDATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_SET_DATA {
			[Export ("PINOUT_SET_DATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_DATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_SET_LABEL {
			[Export ("PINOUT_SET_LABEL")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_LABELHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_SET_LIMITERHW {
			[Export ("PINOUT_SET_LIMITERHW")]
			get {
				// PINOUT_SET_LIMITERHW is unrelated in managed code to the OUTMOD_SET_LIMITER
				// getters. The values come from different selectors.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_LIMITERHWHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PINOUT_SET_MUTE {
			[Export ("PINOUT_SET_MUTE")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_SET_MUTEHandle);
			}
		}

		/// <summary>
		/// PRESETHW_ getters sort before PRESET_ ones because H, code 72, comes before the
		/// underscore, code 95, in ordinal order.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESETHW_ACK_BLOCKINFO {
			[Export ("PRESETHW_ACK_BLOCKINFO")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_ACK_BLOCKINFOHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESETHW_ACK_CURRSEL {
			[Export ("PRESETHW_ACK_CURRSEL")]
			get {
				// PRESETHW_ACK_CURRSEL pairs by name with PRESETHW_GET_CURRSEL and
				// PRESETHW_SET_CURRSEL. The three are fetched independently and may be compared
				// only after each is read.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_ACK_CURRSELHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESETHW_GET_BLOCKINFO {
			[Export ("PRESETHW_GET_BLOCKINFO")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_GET_BLOCKINFOHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESETHW_GET_CURRSEL {
			[Export ("PRESETHW_GET_CURRSEL")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_GET_CURRSELHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESETHW_SAVE_CURRDATA {
			[Export ("PRESETHW_SAVE_CURRDATA")]
			get {
				// PRESETHW_SAVE_CURRDATA is the only getter in this file whose name uses SAVE_. It
				// is read through the same message-send pattern as the rest.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_SAVE_CURRDATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESETHW_SET_CURRSEL {
			[Export ("PRESETHW_SET_CURRSEL")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_SET_CURRSELHandle);
			}
		}

		/// <summary>
		/// The six PRESET_ getters close the file. PRESET_ACK_COMPWARNING is the only ACK_ code
		/// here with the COMPWARNING suffix.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESET_ACK_COMPWARNING {
			[Export ("PRESET_ACK_COMPWARNING")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_ACK_COMPWARNINGHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESET_ACK_DATA {
			[Export ("PRESET_ACK_DATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_ACK_DATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESET_GET_DATA {
			[Export ("PRESET_GET_DATA")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_GET_DATAHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESET_SEND_CLEAR {
			[Export ("PRESET_SEND_CLEAR")]
			get {
				// PRESET_SEND_CLEAR and MISC_SEND_CLEARPRESETS are separate selectors. Nothing
				// here shows whether their values are equal.
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_CLEARHandle);
			}
		}

		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESET_SEND_COPY {
			[Export ("PRESET_SEND_COPY")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_COPYHandle);
			}
		}

		/// <summary>
		/// PRESET_SEND_LOAD is the final getter in alphabetical order. A new entry with a later
		/// name would go after this block, inside the class's closing brace.
		/// </summary>
		[global::ObjCRuntime.BindingImpl(global::ObjCRuntime.BindingImplOptions.GeneratedCode | global::ObjCRuntime.BindingImplOptions.Optimizable)]
		public static int PRESET_SEND_LOAD {
			[Export ("PRESET_SEND_LOAD")]
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_LOADHandle);
			}
		}
	}
}
