/*
 * Wraps a native Objective-C class named CommonDef so managed code can call its class methods and
 * read values it exposes. Every static member sends one message to the class object held in
 * class_ptr, using a selector handle that is resolved once when the type is initialized. The data
 * methods pass NSData handles by reference, so the native side can hand back a different object,
 * and the wrapper then replaces the caller's reference. Property getters hold no managed state and
 * ask the native class again on each read. The constructors only cover creating or wrapping
 * instances.
 */
using System;
using System.ComponentModel;
using Foundation;
using ObjCRuntime;
using CoreFoundation;
using Messaging = ApiDefinition.Messaging;

namespace Mac_CoreCommon
{
	/// <summary>
	/// The name given to Register must match the native class name, because class_ptr and the
	/// NSObject machinery look the class up by that string.
	/// </summary>
	[Register ("CommonDef", true)]
	public class CommonDef : NSObject
	{
		/// <summary>
		/// Resolved once, at type initialization, from the Objective-C runtime by name. Every
		/// static method and property below sends its message to this class object, so all of them
		/// act as class methods and never touch an instance.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("CommonDef");

		/// <summary>
		/// Lets the NSObject base class address the native CommonDef class. Without this override,
		/// instance messaging would fall back to the base class handle.
		/// </summary>
		public override IntPtr ClassHandle {
			get {
				return class_ptr;
			}
		}

		/// <summary>
		/// Maps the native init selector to the managed parameterless constructor. Passing
		/// NSObjectFlag.Empty to the base constructor leaves initialization of the native object to
		/// this constructor, so init is sent exactly once, here.
		/// </summary>
		[Export("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public CommonDef () : base (NSObjectFlag.Empty)
		{
			// True only when the runtime type is declared in the same assembly as Messaging. An
			// instance of a managed subclass from another assembly gets false, and the branch
			// below then sends init through the superclass instead.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				// Direct case: init goes straight to the object's own handle. The returned
				// pointer, which init may replace, becomes the wrapper's handle.
				InitializeHandle (Messaging.IntPtr_objc_msgSend (Handle, Selector.GetHandle ("init")), "init");
			} else {
				// Subclass case: objc_msgSendSuper dispatches to the CommonDef implementation of
				// init rather than to any override registered for the subclass. This keeps the
				// subclass from re-entering its own init.
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		/// <summary>
		/// For subclasses that perform their own native initialization. Like the other
		/// constructors, it still records whether messaging is direct so that later calls take the
		/// right path.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected CommonDef (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps an existing native object, for example one handed back by Runtime.GetNSObject. It
		/// sends no init because the object already exists.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal CommonDef (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// The four colons in the selector stand for four arguments, and the arguments are sent in
		/// declaration order. The two lengths are passed through unchanged. No managed check
		/// compares them with the actual size of either NSData.
		/// </summary>
		[Export("CryptPswd::::")]
		public static void CryptPswd (NSData _indata, int _inLen, ref NSData _outdata, int _outLen)
		{
			// GetNonNullHandle throws ArgumentNullException naming _indata when the input is null,
			// so the native method is never reached with a nil input.
			var inHandle = _indata.GetNonNullHandle ("_indata");
			// A null output becomes IntPtr.Zero. The native method receives the address of x, so
			// it can store a new object pointer there.
			var x = _outdata == null ? IntPtr.Zero : _outdata.Handle;
			Messaging.void_objc_msgSend_IntPtr_int_ref_IntPtr_int (class_ptr, selCryptPswd____Handle, inHandle, _inLen, ref x, _outLen);
			// Whatever pointer x holds after the call replaces the caller's reference. If x is
			// still IntPtr.Zero, _outdata ends up null; if it is unchanged, the caller gets a
			// wrapper for the same object.
			_outdata = Runtime.GetNSObject<NSData> (x);
		}

		/// <summary>
		/// The static field initializers all run before this type's static members are first used,
		/// so placing a selector field after the method that reads it does not matter.
		/// </summary>
		static readonly IntPtr selCryptPswd____Handle = Selector.GetHandle ("CryptPswd::::");

		/// <summary>
		/// Same calling pattern as CryptPswd: the input must be non-null, the lengths are passed as
		/// given, and the output reference is rebound to whatever object the native side leaves in
		/// the pointer.
		/// </summary>
		[Export("DecryptPswd::::")]
		public static void DecryptPswd (NSData _indata, int _inLen, ref NSData _outdata, int _outLen)
		{
			// A null input throws here, before any native call is made.
			var inHandle = _indata.GetNonNullHandle ("_indata");
			var x = _outdata == null ? IntPtr.Zero : _outdata.Handle;
			Messaging.void_objc_msgSend_IntPtr_int_ref_IntPtr_int (class_ptr, selDecryptPswd____Handle, inHandle, _inLen, ref x, _outLen);
			// Rebinding happens even when the native side leaves the pointer alone. A caller who
			// passed in a specific NSData instance may therefore get back a different managed
			// wrapper for the same native object.
			_outdata = Runtime.GetNSObject<NSData> (x);
		}

		static readonly IntPtr selDecryptPswd____Handle = Selector.GetHandle ("DecryptPswd::::");

		/// <summary>
		/// Unlike the password methods, the single data argument may be null, and it is both input
		/// and output. start and read are forwarded unchanged, and the managed code does not check
		/// them against the data's length.
		/// </summary>
		[Export("ForwardBits:::")]
		public static void ForwardBits (ref NSData chunk_data, int start, int read)
		{
			// A null chunk becomes a nil pointer, which the native method can replace with a new
			// object.
			var x = chunk_data == null ? IntPtr.Zero : chunk_data.Handle;
			Messaging.void_objc_msgSend_ref_IntPtr_int_int (class_ptr, selForwardBits___Handle, ref x, start, read);
			// The caller's chunk_data always ends up as the object the native side leaves in x, or
			// null if that pointer is nil.
			chunk_data = Runtime.GetNSObject<NSData> (x);
		}

		static readonly IntPtr selForwardBits___Handle = Selector.GetHandle ("ForwardBits:::");

		/// <summary>
		/// Same signature and messaging helper as ForwardBits. Only the selector differs, so the
		/// two can be mixed up at a call site without any compile error.
		/// </summary>
		[Export("ForwardBits2:::")]
		public static void ForwardBits2 (ref NSData chunk_data, int start, int read)
		{
			var x = chunk_data == null ? IntPtr.Zero : chunk_data.Handle;
			Messaging.void_objc_msgSend_ref_IntPtr_int_int (class_ptr, selForwardBits2___Handle, ref x, start, read);
			chunk_data = Runtime.GetNSObject<NSData> (x);
		}

		static readonly IntPtr selForwardBits2___Handle = Selector.GetHandle ("ForwardBits2:::");

		/// <summary>
		/// Shares the ref-pointer pattern of the ForwardBits pair. Which native method runs depends
		/// only on the selector handle passed below.
		/// </summary>
		[Export("ForwardBytes:::")]
		public static void ForwardBytes (ref NSData chunk_data, int start, int read)
		{
			var x = chunk_data == null ? IntPtr.Zero : chunk_data.Handle;
			Messaging.void_objc_msgSend_ref_IntPtr_int_int (class_ptr, selForwardBytes___Handle, ref x, start, read);
			chunk_data = Runtime.GetNSObject<NSData> (x);
		}

		static readonly IntPtr selForwardBytes___Handle = Selector.GetHandle ("ForwardBytes:::");

		/// <summary>
		/// Same shape as ForwardBytes, sent with its own selector handle.
		/// </summary>
		[Export("ForwardBytes2:::")]
		public static void ForwardBytes2 (ref NSData chunk_data, int start, int read)
		{
			var x = chunk_data == null ? IntPtr.Zero : chunk_data.Handle;
			Messaging.void_objc_msgSend_ref_IntPtr_int_int (class_ptr, selForwardBytes2___Handle, ref x, start, read);
			chunk_data = Runtime.GetNSObject<NSData> (x);
		}

		static readonly IntPtr selForwardBytes2___Handle = Selector.GetHandle ("ForwardBytes2:::");

		/// <summary>
		/// Takes one int argument and returns the native uint result directly. It allocates nothing
		/// and does no managed validation of the argument.
		/// </summary>
		[Export("GetFWRevChange:")]
		public static uint GetFWRevChange (int _swrev)
		{
			return Messaging.UInt32_objc_msgSend_int (class_ptr, selGetFWRevChange_Handle, _swrev);
		}

		static readonly IntPtr selGetFWRevChange_Handle = Selector.GetHandle ("GetFWRevChange:");

		/// <summary>
		/// Each getter below issues a fresh native message on every read, with no caching. A value
		/// can only be treated as constant if the native class always returns the same one, so
		/// callers in loops may want to read it once into a local.
		/// </summary>
		[Export("BARKCURVE_LEN")]
		public static int BARKCURVE_LEN {
			get {
				// int_objc_msgSend reads the return as a 32-bit int. This helper must match the
				// native return type, otherwise the value is read incorrectly.
				return Messaging.int_objc_msgSend (class_ptr, selBARKCURVE_LENHandle);
			}
		}
		static readonly IntPtr selBARKCURVE_LENHandle = Selector.GetHandle ("BARKCURVE_LEN");

		[Export("CHART_STYLE_CURVE")]
		public static int CHART_STYLE_CURVE {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selCHART_STYLE_CURVEHandle);
			}
		}
		static readonly IntPtr selCHART_STYLE_CURVEHandle = Selector.GetHandle ("CHART_STYLE_CURVE");

		[Export("CHART_STYLE_SURFACE_REF0")]
		public static int CHART_STYLE_SURFACE_REF0 {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selCHART_STYLE_SURFACE_REF0Handle);
			}
		}
		static readonly IntPtr selCHART_STYLE_SURFACE_REF0Handle = Selector.GetHandle ("CHART_STYLE_SURFACE_REF0");

		[Export("CHART_STYLE_SURFACE_REFMIN")]
		public static int CHART_STYLE_SURFACE_REFMIN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selCHART_STYLE_SURFACE_REFMINHandle);
			}
		}
		static readonly IntPtr selCHART_STYLE_SURFACE_REFMINHandle = Selector.GetHandle ("CHART_STYLE_SURFACE_REFMIN");

		/// <summary>
		/// Read on demand like the other values. Loops that retry up to this count should capture
		/// it first, so each iteration does not send another message.
		/// </summary>
		[Export("CONNECTSOCKET_MAXATTEMPT")]
		public static int CONNECTSOCKET_MAXATTEMPT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selCONNECTSOCKET_MAXATTEMPTHandle);
			}
		}
		static readonly IntPtr selCONNECTSOCKET_MAXATTEMPTHandle = Selector.GetHandle ("CONNECTSOCKET_MAXATTEMPT");

		[Export("CPULOAD_NBLOCK")]
		public static int CPULOAD_NBLOCK {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selCPULOAD_NBLOCKHandle);
			}
		}
		static readonly IntPtr selCPULOAD_NBLOCKHandle = Selector.GetHandle ("CPULOAD_NBLOCK");

		[Export("DANTE_CMD_MAXLEN")]
		public static int DANTE_CMD_MAXLEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDANTE_CMD_MAXLENHandle);
			}
		}
		static readonly IntPtr selDANTE_CMD_MAXLENHandle = Selector.GetHandle ("DANTE_CMD_MAXLEN");

		[Export("DEFAULT_DEVPORT_COMM")]
		public static int DEFAULT_DEVPORT_COMM {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDEFAULT_DEVPORT_COMMHandle);
			}
		}
		static readonly IntPtr selDEFAULT_DEVPORT_COMMHandle = Selector.GetHandle ("DEFAULT_DEVPORT_COMM");

		/// <summary>
		/// The exported selector is DEFAULT_DEVPORTDISC, without the underscore the property name
		/// has. Renaming the C# property leaves the selector alone, but changing the Export or
		/// selector string breaks the lookup.
		/// </summary>
		[Export("DEFAULT_DEVPORTDISC")]
		public static int DEFAULT_DEVPORT_DISC {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDEFAULT_DEVPORTDISCHandle);
			}
		}
		static readonly IntPtr selDEFAULT_DEVPORTDISCHandle = Selector.GetHandle ("DEFAULT_DEVPORTDISC");

		/// <summary>
		/// The managed name and the selector differ here too, since the native name has no
		/// underscore before UNICAST.
		/// </summary>
		[Export("DEFAULT_DEVPORTUNICAST")]
		public static int DEFAULT_DEVPORT_UNICAST {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDEFAULT_DEVPORTUNICASTHandle);
			}
		}
		static readonly IntPtr selDEFAULT_DEVPORTUNICASTHandle = Selector.GetHandle ("DEFAULT_DEVPORTUNICAST");

		[Export("DEFAULT_SWPORT_DISC")]
		public static int DEFAULT_SWPORT_DISC {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDEFAULT_SWPORT_DISCHandle);
			}
		}
		static readonly IntPtr selDEFAULT_SWPORT_DISCHandle = Selector.GetHandle ("DEFAULT_SWPORT_DISC");

		[Export("DEFAULT_SWPORT_FINGER")]
		public static int DEFAULT_SWPORT_FINGER {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDEFAULT_SWPORT_FINGERHandle);
			}
		}
		static readonly IntPtr selDEFAULT_SWPORT_FINGERHandle = Selector.GetHandle ("DEFAULT_SWPORT_FINGER");

		[Export("DEVCOM_LENDATAPACKET")]
		public static int DEVCOM_LENDATAPACKET {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDEVCOM_LENDATAPACKETHandle);
			}
		}
		static readonly IntPtr selDEVCOM_LENDATAPACKETHandle = Selector.GetHandle ("DEVCOM_LENDATAPACKET");

		[Export("DEVLOG_VECTDATALEN")]
		public static int DEVLOG_VECTDATALEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDEVLOG_VECTDATALENHandle);
			}
		}
		static readonly IntPtr selDEVLOG_VECTDATALENHandle = Selector.GetHandle ("DEVLOG_VECTDATALEN");

		[Export("DEV_BROADCAST_ADDRESS")]
		public static int DEV_BROADCAST_ADDRESS {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDEV_BROADCAST_ADDRESSHandle);
			}
		}
		static readonly IntPtr selDEV_BROADCAST_ADDRESSHandle = Selector.GetHandle ("DEV_BROADCAST_ADDRESS");

		/// <summary>
		/// The property name contains CHECK_TIME while the selector string is
		/// DISCOVERY_LIST_CHECKTIME. The selector is the one that must match the native
		/// declaration.
		/// </summary>
		[Export("DISCOVERY_LIST_CHECKTIME")]
		public static int DISCOVERY_LIST_CHECK_TIME {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDISCOVERY_LIST_CHECKTIMEHandle);
			}
		}
		static readonly IntPtr selDISCOVERY_LIST_CHECKTIMEHandle = Selector.GetHandle ("DISCOVERY_LIST_CHECKTIME");

		/// <summary>
		/// Another case where the managed name adds underscores that the selector
		/// DISCOVERY_RESEND_REQTIME does not have.
		/// </summary>
		[Export("DISCOVERY_RESEND_REQTIME")]
		public static int DISCOVERY_RESEND_REQ_TIME {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDISCOVERY_RESEND_REQTIMEHandle);
			}
		}
		static readonly IntPtr selDISCOVERY_RESEND_REQTIMEHandle = Selector.GetHandle ("DISCOVERY_RESEND_REQTIME");

		[Export("DISCOVERY_TOTTIME")]
		public static int DISCOVERY_TOTTIME {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDISCOVERY_TOTTIMEHandle);
			}
		}
		static readonly IntPtr selDISCOVERY_TOTTIMEHandle = Selector.GetHandle ("DISCOVERY_TOTTIME");

		[Export("DSPNAME_MAXLEN")]
		public static int DSPNAME_MAXLEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selDSPNAME_MAXLENHandle);
			}
		}
		static readonly IntPtr selDSPNAME_MAXLENHandle = Selector.GetHandle ("DSPNAME_MAXLEN");

		[Export("FFT_MAXLEN")]
		public static int FFT_MAXLEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selFFT_MAXLENHandle);
			}
		}
		static readonly IntPtr selFFT_MAXLENHandle = Selector.GetHandle ("FFT_MAXLEN");

		[Export("FINGER_LEN")]
		public static int FINGER_LEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selFINGER_LENHandle);
			}
		}
		static readonly IntPtr selFINGER_LENHandle = Selector.GetHandle ("FINGER_LEN");

		/// <summary>
		/// Kept next to FINGER_LEN as a separate selector. Both are read independently from the
		/// native class, and nothing here relates one to the other.
		/// </summary>
		[Export("FINGER_LEN_old")]
		public static int FINGER_LEN_old {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selFINGER_LEN_oldHandle);
			}
		}
		static readonly IntPtr selFINGER_LEN_oldHandle = Selector.GetHandle ("FINGER_LEN_old");

		[Export("FINGER_TIMEOUT")]
		public static int FINGER_TIMEOUT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selFINGER_TIMEOUTHandle);
			}
		}
		static readonly IntPtr selFINGER_TIMEOUTHandle = Selector.GetHandle ("FINGER_TIMEOUT");

		[Export("FIRPKG_LEN")]
		public static int FIRPKG_LEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selFIRPKG_LENHandle);
			}
		}
		static readonly IntPtr selFIRPKG_LENHandle = Selector.GetHandle ("FIRPKG_LEN");

		[Export("FIR_MAXLEN")]
		public static int FIR_MAXLEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selFIR_MAXLENHandle);
			}
		}
		static readonly IntPtr selFIR_MAXLENHandle = Selector.GetHandle ("FIR_MAXLEN");

		[Export("FIR_SWMAXLEN_DEC")]
		public static int FIR_SWMAXLEN_DEC {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selFIR_SWMAXLEN_DECHandle);
			}
		}
		static readonly IntPtr selFIR_SWMAXLEN_DECHandle = Selector.GetHandle ("FIR_SWMAXLEN_DEC");

		[Export("FIR_SWMAXLEN_NODEC")]
		public static int FIR_SWMAXLEN_NODEC {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selFIR_SWMAXLEN_NODECHandle);
			}
		}
		static readonly IntPtr selFIR_SWMAXLEN_NODECHandle = Selector.GetHandle ("FIR_SWMAXLEN_NODEC");

		/// <summary>
		/// Returns uint through UInt32_objc_msgSend rather than the int helper. That helper has to
		/// stay in step with the native return type, or large values would be read with the wrong
		/// sign.
		/// </summary>
		[Export("IDMSG_KEEPALIVEBASE")]
		public static uint IDMSG_KEEPALIVEBASE {
			get {
				return Messaging.UInt32_objc_msgSend (class_ptr, selIDMSG_KEEPALIVEBASEHandle);
			}
		}
		static readonly IntPtr selIDMSG_KEEPALIVEBASEHandle = Selector.GetHandle ("IDMSG_KEEPALIVEBASE");

		[Export("IIRFILTER_MAXSEZ")]
		public static int IIRFILTER_MAXSEZ {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selIIRFILTER_MAXSEZHandle);
			}
		}
		static readonly IntPtr selIIRFILTER_MAXSEZHandle = Selector.GetHandle ("IIRFILTER_MAXSEZ");

		[Export("IIR_MAXLEN")]
		public static int IIR_MAXLEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selIIR_MAXLENHandle);
			}
		}
		static readonly IntPtr selIIR_MAXLENHandle = Selector.GetHandle ("IIR_MAXLEN");

		/// <summary>
		/// Also unsigned, so a value above int.MaxValue would wrap if cast to int. Keep it as uint
		/// when passing it to timeout APIs.
		/// </summary>
		[Export("INFINITE_TIMEOUT")]
		public static uint INFINITE_TIMEOUT {
			get {
				return Messaging.UInt32_objc_msgSend (class_ptr, selINFINITE_TIMEOUTHandle);
			}
		}
		static readonly IntPtr selINFINITE_TIMEOUTHandle = Selector.GetHandle ("INFINITE_TIMEOUT");

		[Export("KEEPALIVE_TIMEOUT")]
		public static int KEEPALIVE_TIMEOUT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selKEEPALIVE_TIMEOUTHandle);
			}
		}
		static readonly IntPtr selKEEPALIVE_TIMEOUTHandle = Selector.GetHandle ("KEEPALIVE_TIMEOUT");

		[Export("LOGDATA_MAXDATALEN")]
		public static int LOGDATA_MAXDATALEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selLOGDATA_MAXDATALENHandle);
			}
		}
		static readonly IntPtr selLOGDATA_MAXDATALENHandle = Selector.GetHandle ("LOGDATA_MAXDATALEN");

		/// <summary>
		/// The native method returns an object pointer, not a number, so it is fetched with
		/// IntPtr_objc_msgSend and converted with CFString.FromHandle. A nil pointer comes back as
		/// null, which callers must handle.
		/// </summary>
		[Export("MULTICASTGROUP")]
		public static string MULTICASTGROUP {
			get {
				var x=Messaging.IntPtr_objc_msgSend(class_ptr, selMULTICASTGROUPHandle);
				return CFString.FromHandle (x);
			}
		}
		static readonly IntPtr selMULTICASTGROUPHandle =Selector.GetHandle("MULTICASTGROUP"); 

		/// <summary>
		/// Same string conversion as MULTICASTGROUP, under its own selector. The two values are
		/// fetched independently on each read.
		/// </summary>
		[Export("MULTICASTGROUP_OLD")]
		public static string MULTICASTGROUP_OLD {
			get {
				var x=Messaging.IntPtr_objc_msgSend(class_ptr, selMULTICASTGROUP_OLDHandle);
				return CFString.FromHandle (x);
			}
		}
		static readonly IntPtr selMULTICASTGROUP_OLDHandle = Selector.GetHandle ("MULTICASTGROUP_OLD");

		/// <summary>
		/// An unsigned timeout read through the UInt32 helper, like INFINITE_TIMEOUT.
		/// </summary>
		[Export("MULTICASTREQ_TIMEOUT")]
		public static uint MULTICASTREQ_TIMEOUT {
			get {
				return Messaging.UInt32_objc_msgSend (class_ptr, selMULTICASTREQ_TIMEOUTHandle);
			}
		}
		static readonly IntPtr selMULTICASTREQ_TIMEOUTHandle = Selector.GetHandle ("MULTICASTREQ_TIMEOUT");

		[Export("MULTICASTTTL")]
		public static int MULTICASTTTL {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selMULTICASTTTLHandle);
			}
		}
		static readonly IntPtr selMULTICASTTTLHandle = Selector.GetHandle ("MULTICASTTTL");

		/// <summary>
		/// The selector is NOS_COMM_MAXLENHL while the property is NOS_COMM_MAXLEN_HL.
		/// </summary>
		[Export("NOS_COMM_MAXLENHL")]
		public static int NOS_COMM_MAXLEN_HL {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNOS_COMM_MAXLENHLHandle);
			}
		}
		static readonly IntPtr selNOS_COMM_MAXLENHLHandle = Selector.GetHandle ("NOS_COMM_MAXLENHL");

		[Export("NUMBAND_EQDSP")]
		public static int NUMBAND_EQDSP {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_EQDSPHandle);
			}
		}
		static readonly IntPtr selNUMBAND_EQDSPHandle = Selector.GetHandle ("NUMBAND_EQDSP");

		[Export("NUMBAND_EQDYN")]
		public static int NUMBAND_EQDYN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_EQDYNHandle);
			}
		}
		static readonly IntPtr selNUMBAND_EQDYNHandle = Selector.GetHandle ("NUMBAND_EQDYN");

		[Export("NUMBAND_GEQ30")]
		public static int NUMBAND_GEQ30 {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_GEQ30Handle);
			}
		}
		static readonly IntPtr selNUMBAND_GEQ30Handle = Selector.GetHandle ("NUMBAND_GEQ30");

		[Export("NUMBAND_LIMITER")]
		public static int NUMBAND_LIMITER {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_LIMITERHandle);
			}
		}
		static readonly IntPtr selNUMBAND_LIMITERHandle = Selector.GetHandle ("NUMBAND_LIMITER");

		[Export("NUMBAND_MAXPEQ")]
		public static int NUMBAND_MAXPEQ {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_MAXPEQHandle);
			}
		}
		static readonly IntPtr selNUMBAND_MAXPEQHandle = Selector.GetHandle ("NUMBAND_MAXPEQ");

		[Export("NUMBAND_PEQ10")]
		public static int NUMBAND_PEQ10 {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_PEQ10Handle);
			}
		}
		static readonly IntPtr selNUMBAND_PEQ10Handle = Selector.GetHandle ("NUMBAND_PEQ10");

		[Export("NUMBAND_PEQ5")]
		public static int NUMBAND_PEQ5 {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_PEQ5Handle);
			}
		}
		static readonly IntPtr selNUMBAND_PEQ5Handle = Selector.GetHandle ("NUMBAND_PEQ5");

		[Export("NUMBAND_PEQ5_NOSH")]
		public static int NUMBAND_PEQ5_NOSH {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_PEQ5_NOSHHandle);
			}
		}
		static readonly IntPtr selNUMBAND_PEQ5_NOSHHandle = Selector.GetHandle ("NUMBAND_PEQ5_NOSH");

		[Export("NUMBAND_PEQGROUP")]
		public static int NUMBAND_PEQGROUP {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_PEQGROUPHandle);
			}
		}
		static readonly IntPtr selNUMBAND_PEQGROUPHandle = Selector.GetHandle ("NUMBAND_PEQGROUP");

		[Export("NUMBAND_PhEQ")]
		public static int NUMBAND_PhEQ {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_PhEQHandle);
			}
		}
		static readonly IntPtr selNUMBAND_PhEQHandle = Selector.GetHandle ("NUMBAND_PhEQ");

		[Export("NUMBAND_VBASS")]
		public static int NUMBAND_VBASS {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMBAND_VBASSHandle);
			}
		}
		static readonly IntPtr selNUMBAND_VBASSHandle = Selector.GetHandle ("NUMBAND_VBASS");

		/// <summary>
		/// One of several channel-count values (NUMCHDSP_MAX, NUMCHDSP_MAX_HL, NUMCHDSP_16ch,
		/// NUMCHDSP_8). Each comes from its own selector, and nothing in the managed code orders
		/// them or checks one against another.
		/// </summary>
		[Export("NUMCHDSP_MAX")]
		public static int NUMCHDSP_MAX {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMCHDSP_MAXHandle);
			}
		}
		static readonly IntPtr selNUMCHDSP_MAXHandle = Selector.GetHandle ("NUMCHDSP_MAX");

		[Export("NUMCHDSP_MAX_HL")]
		public static int NUMCHDSP_MAX_HL {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMCHDSP_MAX_HLHandle);
			}
		}
		static readonly IntPtr selNUMCHDSP_MAX_HLHandle = Selector.GetHandle ("NUMCHDSP_MAX_HL");

		[Export("NUMCHDSP_16ch")]
		public static int NUMCHDSP_16ch {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMCHDSP_16chHandle);
			}
		}
		static readonly IntPtr selNUMCHDSP_16chHandle = Selector.GetHandle ("NUMCHDSP_16ch");

		[Export("NUMCHSW_MAX")]
		public static int NUMCHSW_MAX {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMCHSW_MAXHandle);
			}
		}
		static readonly IntPtr selNUMCHSW_MAXHandle = Selector.GetHandle ("NUMCHSW_MAX");

		[Export("NUMDEVGROUP_MAX")]
		public static int NUMDEVGROUP_MAX {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMDEVGROUP_MAXHandle);
			}
		}
		static readonly IntPtr selNUMDEVGROUP_MAXHandle = Selector.GetHandle ("NUMDEVGROUP_MAX");

		[Export("PERCEPT_LENFIR_FIRpIIR")]
		public static int PERCEPT_LENFIR_FIRpIIR {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selPERCEPT_LENFIR_FIRpIIRHandle);
			}
		}
		static readonly IntPtr selPERCEPT_LENFIR_FIRpIIRHandle = Selector.GetHandle ("PERCEPT_LENFIR_FIRpIIR");

		[Export("PERCEPT_MAXPOSITION")]
		public static int PERCEPT_MAXPOSITION {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selPERCEPT_MAXPOSITIONHandle);
			}
		}
		static readonly IntPtr selPERCEPT_MAXPOSITIONHandle = Selector.GetHandle ("PERCEPT_MAXPOSITION");

		[Export("PERCEPT_MAXWAY")]
		public static int PERCEPT_MAXWAY {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selPERCEPT_MAXWAYHandle);
			}
		}
		static readonly IntPtr selPERCEPT_MAXWAYHandle = Selector.GetHandle ("PERCEPT_MAXWAY");

		[Export("PROTOPKG_LENDATAPACKET")]
		public static int PROTOPKG_LENDATAPACKET {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selPROTOPKG_LENDATAPACKETHandle);
			}
		}
		static readonly IntPtr selPROTOPKG_LENDATAPACKETHandle = Selector.GetHandle ("PROTOPKG_LENDATAPACKET");

		[Export("PROTOPKG_MAX_ATTEMPT")]
		public static int PROTOPKG_MAX_ATTEMPT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selPROTOPKG_MAX_ATTEMPTHandle);
			}
		}
		static readonly IntPtr selPROTOPKG_MAX_ATTEMPTHandle = Selector.GetHandle ("PROTOPKG_MAX_ATTEMPT");

		[Export("PROTOPKG_MAX_ATTEMPT_onBUSY")]
		public static int PROTOPKG_MAX_ATTEMPT_onBUSY {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selPROTOPKG_MAX_ATTEMPT_onBUSYHandle);
			}
		}
		static readonly IntPtr selPROTOPKG_MAX_ATTEMPT_onBUSYHandle = Selector.GetHandle ("PROTOPKG_MAX_ATTEMPT_onBUSY");

		[Export("RANGEIP_MAX")]
		public static int RANGEIP_MAX {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selRANGEIP_MAXHandle);
			}
		}
		static readonly IntPtr selRANGEIP_MAXHandle = Selector.GetHandle ("RANGEIP_MAX");

		[Export("RANGEIP_MIN")]
		public static int RANGEIP_MIN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selRANGEIP_MINHandle);
			}
		}
		static readonly IntPtr selRANGEIP_MINHandle = Selector.GetHandle ("RANGEIP_MIN");

		[Export("SIZEOFHEADER")]
		public static int SIZEOFHEADER {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selSIZEOFHEADERHandle);
			}
		}
		static readonly IntPtr selSIZEOFHEADERHandle = Selector.GetHandle ("SIZEOFHEADER");

		/// <summary>
		/// An ordinary int read like the others. A caller that sizes buffers from it sees whatever
		/// the native class returns at the time of the call.
		/// </summary>
		[Export("SUPERADMINPSWD_HASHLEN")]
		public static int SUPERADMINPSWD_HASHLEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selSUPERADMINPSWD_HASHLENHandle);
			}
		}
		static readonly IntPtr selSUPERADMINPSWD_HASHLENHandle = Selector.GetHandle ("SUPERADMINPSWD_HASHLEN");

		[Export("SUPERADMINPSWD_RC4KEY_OFFSET")]
		public static int SUPERADMINPSWD_RC4KEY_OFFSET {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selSUPERADMINPSWD_RC4KEY_OFFSETHandle);
			}
		}
		static readonly IntPtr selSUPERADMINPSWD_RC4KEY_OFFSETHandle = Selector.GetHandle ("SUPERADMINPSWD_RC4KEY_OFFSET");

		[Export("UNBLOCKINGDEV_HASHLEN")]
		public static int UNBLOCKINGDEV_HASHLEN {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selUNBLOCKINGDEV_HASHLENHandle);
			}
		}
		static readonly IntPtr selUNBLOCKINGDEV_HASHLENHandle = Selector.GetHandle ("UNBLOCKINGDEV_HASHLEN");

		[Export("UNBLOCKINGDEV_RC4KEY_OFFSET")]
		public static int UNBLOCKINGDEV_RC4KEY_OFFSET {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selUNBLOCKINGDEV_RC4KEY_OFFSETHandle);
			}
		}
		static readonly IntPtr selUNBLOCKINGDEV_RC4KEY_OFFSETHandle = Selector.GetHandle ("UNBLOCKINGDEV_RC4KEY_OFFSET");

		/// <summary>
		/// Unsigned, like the other timeout getters that use UInt32_objc_msgSend.
		/// </summary>
		[Export("UPDATEFW_TIMEOUT")]
		public static uint UPDATEFW_TIMEOUT {
			get {
				return Messaging.UInt32_objc_msgSend (class_ptr, selUPDATEFW_TIMEOUTHandle);
			}
		}
		static readonly IntPtr selUPDATEFW_TIMEOUTHandle = Selector.GetHandle ("UPDATEFW_TIMEOUT");

		[Export("VBFILTER_MAXSEZ")]
		public static int VBFILTER_MAXSEZ {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selVBFILTER_MAXSEZHandle);
			}
		}
		static readonly IntPtr selVBFILTER_MAXSEZHandle = Selector.GetHandle ("VBFILTER_MAXSEZ");

		/// <summary>
		/// Converted from a native string handle the same way as MULTICASTGROUP, so it can come
		/// back null if the native method returns nil.
		/// </summary>
		[Export("XMLADMIN_KEY")]
		public static string XMLADMIN_KEY {
			get {
				var x=Messaging.IntPtr_objc_msgSend(class_ptr, selXMLADMIN_KEYHandle);
				return CFString.FromHandle (x);
			}
		}
		static readonly IntPtr selXMLADMIN_KEYHandle = Selector.GetHandle ("XMLADMIN_KEY");

		[Export("XOVER_MAXSEZ")]
		public static int XOVER_MAXSEZ {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selXOVER_MAXSEZHandle);
			}
		}
		static readonly IntPtr selXOVER_MAXSEZHandle = Selector.GetHandle ("XOVER_MAXSEZ");

		/// <summary>
		/// Read as uint. It pairs in type with the other timeout values, and that matters when
		/// passing them together to an API that takes unsigned milliseconds.
		/// </summary>
		[Export("DEFAULT_TIMEOUT_MILLI")]
		public static uint DEFAULT_TIMEOUT_MILLI {
			get {
				return Messaging.UInt32_objc_msgSend (class_ptr, selDEFAULT_TIMEOUT_MILLIHandle);
			}
		}
		static readonly IntPtr selDEFAULT_TIMEOUT_MILLIHandle = Selector.GetHandle ("DEFAULT_TIMEOUT_MILLI");

		[Export("REF_NAT_LEVEL")]
		public static int REF_NAT_LEVEL {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selREF_NAT_LEVELHandle);
			}
		}
		static readonly IntPtr selREF_NAT_LEVELHandle = Selector.GetHandle ("REF_NAT_LEVEL");

		/// <summary>
		/// The INPUT and OUTPUT direction values come from separate selectors. Comparisons against
		/// them should use the values read at runtime, not hard-coded numbers.
		/// </summary>
		[Export("MODPIN_DIR_INPUT")]
		public static int MODPIN_DIR_INPUT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selMODPIN_DIR_INPUTHandle);
			}
		}
		static readonly IntPtr selMODPIN_DIR_INPUTHandle = Selector.GetHandle ("MODPIN_DIR_INPUT");

		[Export("MODPIN_DIR_OUTPUT")]
		public static int MODPIN_DIR_OUTPUT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selMODPIN_DIR_OUTPUTHandle);
			}
		}
		static readonly IntPtr selMODPIN_DIR_OUTPUTHandle = Selector.GetHandle ("MODPIN_DIR_OUTPUT");

		/// <summary>
		/// The INTERNALPIN_OUTMOD_* and INTERNALPIN_* getters each send their own selector. None of
		/// them derives its value from another one in managed code.
		/// </summary>
		[Export("INTERNALPIN_OUTMOD_LEFT")]
		public static int INTERNALPIN_OUTMOD_LEFT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selINTERNALPIN_OUTMOD_LEFTHandle);
			}
		}
		static readonly IntPtr selINTERNALPIN_OUTMOD_LEFTHandle = Selector.GetHandle ("INTERNALPIN_OUTMOD_LEFT");

		[Export("INTERNALPIN_OUTMOD_RIGHT")]
		public static int INTERNALPIN_OUTMOD_RIGHT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selINTERNALPIN_OUTMOD_RIGHTHandle);
			}
		}
		static readonly IntPtr selINTERNALPIN_OUTMOD_RIGHTHandle = Selector.GetHandle ("INTERNALPIN_OUTMOD_RIGHT");

		[Export("INTERNALPIN_OUTMOD_SUBWOOFER")]
		public static int INTERNALPIN_OUTMOD_SUBWOOFER {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selINTERNALPIN_OUTMOD_SUBWOOFERHandle);
			}
		}
		static readonly IntPtr selINTERNALPIN_OUTMOD_SUBWOOFERHandle = Selector.GetHandle ("INTERNALPIN_OUTMOD_SUBWOOFER");

		[Export("INTERNALPIN_OUTMOD_SUBWOOFER3")]
		public static int INTERNALPIN_OUTMOD_SUBWOOFER3 {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selINTERNALPIN_OUTMOD_SUBWOOFER3Handle);
			}
		}
		static readonly IntPtr selINTERNALPIN_OUTMOD_SUBWOOFER3Handle = Selector.GetHandle ("INTERNALPIN_OUTMOD_SUBWOOFER3");

		[Export("INTERNALPIN_LEFT")]
		public static int INTERNALPIN_LEFT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selINTERNALPIN_LEFTHandle);
			}
		}
		static readonly IntPtr selINTERNALPIN_LEFTHandle = Selector.GetHandle ("INTERNALPIN_LEFT");

		[Export("INTERNALPIN_RIGHT")]
		public static int INTERNALPIN_RIGHT {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selINTERNALPIN_RIGHTHandle);
			}
		}
		static readonly IntPtr selINTERNALPIN_RIGHTHandle = Selector.GetHandle ("INTERNALPIN_RIGHT");

		[Export("INTERNALPIN_SUB")]
		public static int INTERNALPIN_SUB {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selINTERNALPIN_SUBHandle);
			}
		}
		static readonly IntPtr selINTERNALPIN_SUBHandle = Selector.GetHandle ("INTERNALPIN_SUB");

		[Export("NUMCHDSP_8")]
		public static int NUMCHDSP_8 {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMCHDSP_8Handle);
			}
		}
		static readonly IntPtr selNUMCHDSP_8Handle = Selector.GetHandle ("NUMCHDSP_8");

		/// <summary>
		/// Follows the same pattern as every other int getter: one message to class_ptr per read,
		/// using a selector handle cached in the field below.
		/// </summary>
		[Export("NUMPRESET_LIVEMEM")]
		public static int NUMPRESET_LIVEMEM {
			get {
				return Messaging.int_objc_msgSend (class_ptr, selNUMPRESET_LIVEMEMHandle);
			}
		}
		static readonly IntPtr selNUMPRESET_LIVEMEMHandle = Selector.GetHandle ("NUMPRESET_LIVEMEM");
	}
}
