/*
 * Declares three Objective-C classes derived from NSObject to the Xamarin binding generator, so C#
 * code can read their class-level constants: device opcodes, two addresses, and broadcaster limits
 * and codes. Every member is a static read-only property. Its getter sends the exported selector
 * to the native class object. The numbers therefore live in the native library and are fetched at
 * run time, not compiled into C#. No member takes arguments or holds state, and there is no call
 * order to keep.
 */
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon
{
	// @interface DevOpcode : NSObject
	[BaseType(typeof(NSObject))]
	interface DevOpcode
	{
		/// <summary>
		/// Each opcode is bound as an int class property. The getter sends the selector named in
		/// Export to the native DevOpcode class, so that string must match the native selector
		/// exactly, or the call fails at run time with an unrecognized selector.
		/// </summary>
		[Export("BROADCAST_SEND_WHOISTHERE"), Static]
		int BROADCAST_SEND_WHOISTHERE { get; }

		[Export("BROADCAST_ACK_WHOISTHERE"), Static]
		int BROADCAST_ACK_WHOISTHERE { get; }

		[Export("BROADCAST_SET_ETHINFO"), Static]
		int BROADCAST_SET_ETHINFO { get; }

		[Export("EXTSERVER_ACK_INMODDATA"), Static]
		int EXTSERVER_ACK_INMODDATA { get; }

		[Export("EXTSERVER_ACK_OUTMODDATA"), Static]
		int EXTSERVER_ACK_OUTMODDATA { get; }

		[Export("EXTSERVER_ACK_CHANGETAB"), Static]
		int EXTSERVER_ACK_CHANGETAB { get; }

		/// <summary>
		/// The three DEPRECATED_ selectors are still bound, so C# code can still read these codes.
		/// Deleting them here deletes the C# properties.
		/// </summary>
		[Export("DEPRECATED_GET_IDENTINFO"), Static]
		int DEPRECATED_GET_IDENTINFO { get; }

		[Export("DEPRECATED_SET_IDENTINFO"), Static]
		int DEPRECATED_SET_IDENTINFO { get; }

		[Export("DEPRECATED_ACK_IDENTINFO"), Static]
		int DEPRECATED_ACK_IDENTINFO { get; }

		[Export("AMPLI_GET_AVAILABLE"), Static]
		int AMPLI_GET_AVAILABLE { get; }

		[Export("AMPLI_ACK_AVAILABLE"), Static]
		int AMPLI_ACK_AVAILABLE { get; }

		[Export("DEVICE_SET_CUSTOMDEFCONF"), Static]
		int DEVICE_SET_CUSTOMDEFCONF { get; }

		[Export("DEVINFO_GET_IDNAME"), Static]
		int DEVINFO_GET_IDNAME { get; }

		[Export("DEVINFO_ACK_IDNAME"), Static]
		int DEVINFO_ACK_IDNAME { get; }

		[Export("DEVINFO_GET_BOARDINFO"), Static]
		int DEVINFO_GET_BOARDINFO { get; }

		[Export("DEVINFO_SET_BOARDINFO"), Static]
		int DEVINFO_SET_BOARDINFO { get; }

		[Export("DEVINFO_ACK_BOARDINFO"), Static]
		int DEVINFO_ACK_BOARDINFO { get; }

		[Export("DEVINFO_GET_IOINFO"), Static]
		int DEVINFO_GET_IOINFO { get; }

		[Export("DEVINFO_SET_IOINFO"), Static]
		int DEVINFO_SET_IOINFO { get; }

		[Export("DEVINFO_ACK_IOINFO"), Static]
		int DEVINFO_ACK_IOINFO { get; }

		[Export("DEVINFO_GET_FWINFO"), Static]
		int DEVINFO_GET_FWINFO { get; }

		[Export("DEVINFO_ACK_FWINFO"), Static]
		int DEVINFO_ACK_FWINFO { get; }

		/// <summary>
		/// Names in this block follow a GET, SET and ACK pattern per topic. The binding reads each
		/// code on its own, so nothing here ties a request to its acknowledgement or checks that
		/// codes are distinct.
		/// </summary>
		[Export("DEVICE_GET_BOARDGAIN"), Static]
		int DEVICE_GET_BOARDGAIN { get; }

		[Export("DEVICE_SET_BOARDGAIN"), Static]
		int DEVICE_SET_BOARDGAIN { get; }

		[Export("DEVICE_ACK_BOARDGAIN"), Static]
		int DEVICE_ACK_BOARDGAIN { get; }

		[Export("DEVICE_GET_BOARDCURRSTATUS"), Static]
		int DEVICE_GET_BOARDCURRSTATUS { get; }

		[Export("DEVICE_ACK_BOARDCURRSTATUS"), Static]
		int DEVICE_ACK_BOARDCURRSTATUS { get; }

		[Export("DEVINFO_GET_INREFLVL"), Static]
		int DEVINFO_GET_INREFLVL { get; }

		[Export("DEVINFO_ACK_INREFLVL"), Static]
		int DEVINFO_ACK_INREFLVL { get; }

		[Export("DEVINFO_GET_OUTREFLVL"), Static]
		int DEVINFO_GET_OUTREFLVL { get; }

		[Export("DEVINFO_ACK_OUTREFLVL"), Static]
		int DEVINFO_ACK_OUTREFLVL { get; }

		[Export("DEVINFO_GET_AUDIODATA"), Static]
		int DEVINFO_GET_AUDIODATA { get; }

		[Export("DEVINFO_SET_AUDIODATA"), Static]
		int DEVINFO_SET_AUDIODATA { get; }

		[Export("DEVINFO_ACK_AUDIODATA"), Static]
		int DEVINFO_ACK_AUDIODATA { get; }

		[Export("DEVINFO_GET_ADVBOARDINFO"), Static]
		int DEVINFO_GET_ADVBOARDINFO { get; }

		[Export("DEVINFO_SET_ADVBOARDINFO"), Static]
		int DEVINFO_SET_ADVBOARDINFO { get; }

		[Export("DEVINFO_ACK_ADVBOARDINFO"), Static]
		int DEVINFO_ACK_ADVBOARDINFO { get; }

		[Export("DEVICE_SET_SWLOG"), Static]
		int DEVICE_SET_SWLOG { get; }

		[Export("DEVICE_SET_GPIOPARAMS"), Static]
		int DEVICE_SET_GPIOPARAMS { get; }

		[Export("DEVICE_GET_GPIOPARAMS"), Static]
		int DEVICE_GET_GPIOPARAMS { get; }

		[Export("DEVICE_ACK_GPIOPARAMS"), Static]
		int DEVICE_ACK_GPIOPARAMS { get; }

		[Export("DEVICE_SET_GPOFIXED"), Static]
		int DEVICE_SET_GPOFIXED { get; }

		[Export("DEVICE_GET_AVAILABLEGPIO"), Static]
		int DEVICE_GET_AVAILABLEGPIO { get; }

		[Export("DEVICE_ACK_AVAILABLEGPIO"), Static]
		int DEVICE_ACK_AVAILABLEGPIO { get; }

		[Export("DEVICE_SET_STARTDIAGNOSTICS"), Static]
		int DEVICE_SET_STARTDIAGNOSTICS { get; }

		[Export("DEVICE_GET_DIAGNOSTICSREC"), Static]
		int DEVICE_GET_DIAGNOSTICSREC { get; }

		[Export("DEVICE_ACK_DIAGNOSTICSREC"), Static]
		int DEVICE_ACK_DIAGNOSTICSREC { get; }

		[Export("DEVICE_SET_RESETSTATISTICS"), Static]
		int DEVICE_SET_RESETSTATISTICS { get; }

		[Export("DEVICE_GET_STATISTICS"), Static]
		int DEVICE_GET_STATISTICS { get; }

		[Export("DEVICE_ACK_STATISTICS"), Static]
		int DEVICE_ACK_STATISTICS { get; }

		[Export("DEVICE_GET_DSPREADY"), Static]
		int DEVICE_GET_DSPREADY { get; }

		[Export("DEVICE_ACK_DSPREADY"), Static]
		int DEVICE_ACK_DSPREADY { get; }

		[Export("DEVICE_SET_FANSPEED"), Static]
		int DEVICE_SET_FANSPEED { get; }

		[Export("DEVICE_SET_DEBUGDATA"), Static]
		int DEVICE_SET_DEBUGDATA { get; }

		[Export("DEVICE_GET_DEBUGDATA"), Static]
		int DEVICE_GET_DEBUGDATA { get; }

		[Export("DEVICE_ACK_DEBUGDATA"), Static]
		int DEVICE_ACK_DEBUGDATA { get; }

		[Export("DEVICE_GET_LOGENTRY"), Static]
		int DEVICE_GET_LOGENTRY { get; }

		[Export("DEVICE_ACK_LOGENTRY"), Static]
		int DEVICE_ACK_LOGENTRY { get; }

		[Export("DEVICE_STARTTEST"), Static]
		int DEVICE_STARTTEST { get; }

		[Export("DEVICE_SET_GPIOTEST"), Static]
		int DEVICE_SET_GPIOTEST { get; }

		[Export("DEVICE_ACK_GPIOTEST"), Static]
		int DEVICE_ACK_GPIOTEST { get; }

		[Export("DEVICE_SET_AUTOPOWERONTEST"), Static]
		int DEVICE_SET_AUTOPOWERONTEST { get; }

		[Export("DEVICE_ACK_AUTOPOWERONTEST"), Static]
		int DEVICE_ACK_AUTOPOWERONTEST { get; }

		[Export("DEVICE_SET_POTENTIOMETERTEST"), Static]
		int DEVICE_SET_POTENTIOMETERTEST { get; }

		[Export("DEVICE_ACK_POTENTIOMETERTEST"), Static]
		int DEVICE_ACK_POTENTIOMETERTEST { get; }

		[Export("DEVICE_GET_ANALOGVALTEST"), Static]
		int DEVICE_GET_ANALOGVALTEST { get; }

		[Export("DEVICE_ACK_ANALOGVALTEST"), Static]
		int DEVICE_ACK_ANALOGVALTEST { get; }

		[Export("DEVICE_SET_PEAKEVALTEST"), Static]
		int DEVICE_SET_PEAKEVALTEST { get; }

		[Export("DEVICE_ACK_PEAKEVALTEST"), Static]
		int DEVICE_ACK_PEAKEVALTEST { get; }

		[Export("DEVICE_SET_AMPLIMODETEST"), Static]
		int DEVICE_SET_AMPLIMODETEST { get; }

		[Export("DEVICE_ACK_AMPLIMODETEST"), Static]
		int DEVICE_ACK_AMPLIMODETEST { get; }

		[Export("DEVICE_GET_REPORTTEST"), Static]
		int DEVICE_GET_REPORTTEST { get; }

		[Export("DEVICE_ACK_REPORTTEST"), Static]
		int DEVICE_ACK_REPORTTEST { get; }

		/// <summary>
		/// To add an opcode, add an Export entry here carrying the native selector name. The C#
		/// property name may differ from it, but the Export string may not.
		/// </summary>
		[Export("DISPLAY_SEND_FREEZE"), Static]
		int DISPLAY_SEND_FREEZE { get; }
	}
}

namespace Mac_CoreCommon
{
	/// <summary>
	/// The two addresses are read as unsigned 32-bit values, so the native getters must return a
	/// 32-bit unsigned type for the marshalled value to be read correctly.
	/// </summary>
	[BaseType (typeof(NSObject))]
	interface AddressesDef{
		/// <summary>
		/// The C# name BROADCAST_ADDRESS differs from the exported selector BROADCAST_ADDR. Lookups
		/// use only the Export string, so renaming the C# property leaves the native call
		/// unchanged, while editing the string does not.
		/// </summary>
		[Static]
		[Export ("BROADCAST_ADDR", ArgumentSemantic.UnsafeUnretained)]
		uint BROADCAST_ADDRESS{ get; }

		/// <summary>
		/// Same mapping as above: C# PC_ADDRESS reads the native PC_ADDR selector.
		/// </summary>
		[Static]
		[Export ("PC_ADDR", ArgumentSemantic.UnsafeUnretained)]
		uint PC_ADDRESS{ get; }
	}

	/// <summary>
	/// Mixes three return types: uint for MAXDATALEN, byte for the two opcodes and int for the
	/// timeout. Each C# type fixes how the returned value is marshalled.
	/// </summary>
	[BaseType (typeof(NSObject))]
	interface BroadcasterDef{

		[Static]
		[Export ("MAXDATALEN", ArgumentSemantic.UnsafeUnretained)]
		uint MAXDATALEN{ get; }

		/// <summary>
		/// Both this and the _OLD opcode are returned as single bytes, unlike the int opcodes in
		/// DevOpcode, so these properties cannot carry values above 255.
		/// </summary>
		[Static]
		[Export ("OPCODE_SEND_THEREISANOTHERONE", ArgumentSemantic.UnsafeUnretained)]
		byte OPCODE_SEND_THEREISANOTHERONE{ get; }

		[Static]
		[Export ("OPCODE_SEND_THEREISANOTHERONE_OLD", ArgumentSemantic.UnsafeUnretained)]
		byte OPCODE_SEND_THEREISANOTHERONE_OLD{ get; }

		/// <summary>
		/// Returned as a signed int with no unit given in the binding. The unit comes from the
		/// native definition.
		/// </summary>
		[Static]
		[Export ("TIMEOUT_WAIT_RECEIVER", ArgumentSemantic.UnsafeUnretained)]
		int TIMEOUT_WAIT_RECEIVER{ get; }
	}
}
