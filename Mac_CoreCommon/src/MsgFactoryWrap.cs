/*
 * Builds outgoing message packets by calling class methods on the native "MsgFactoryWrap" class.
 * Each static Create method casts its enum arguments to uint and gives the native side an empty
 * pointer slot, along with the caller's length counters by reference. It then wraps the pointer
 * the native side writes back as an NSData in the out parameter. The native int result is returned
 * unchanged for the caller to interpret. The constructors follow the same direct-or-super init
 * choice used by other NSObject bindings.
 */
using System;
using System.ComponentModel;
using ObjCRuntime;
using Foundation;

namespace Mac_CoreCommon
{
	// @interface MsgFactoryWrap : NSObject
    [Register ("MsgFactoryWrap", true)]
	public class MsgFactoryWrap : NSObject
	{
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        private static readonly IntPtr class_ptr = Class.GetHandle ("MsgFactoryWrap");

        /// <summary>
        /// Each selector has one colon per parameter, so this one with eight colons matches
        /// CreateCompleteMessagePacket's eight arguments including msg; adding a parameter means
        /// changing both the selector text and the Messaging overload.
        /// </summary>
        static readonly IntPtr selCreateCompleteMessagePacketHandle = Selector.GetHandle ("CreateCompleteMessagePacket::::::::");
        static readonly IntPtr selCreate_EnableAsyncCommHandle = Selector.GetHandle ("Create_EnableAsyncComm::::::");
        static readonly IntPtr selCreate_SendCurrLiveMemHandle = Selector.GetHandle ("Create_SendCurrLiveMem:::::::");
        static readonly IntPtr selCreate_SendRecordFirmwareHandle = Selector.GetHandle ("Create_SendRecordFirmware:::::::::::");
        static readonly IntPtr selCreate_SetChannelPageHandle = Selector.GetHandle ("Create_SetChannelPage:::::");
        static readonly IntPtr selCreate_SetStartStreamingHandle = Selector.GetHandle ("Create_SetStartStreaming::::");
        static readonly IntPtr selCreate_SetStopStreamingHandle = Selector.GetHandle ("Create_SetStopStreaming::::");
        static readonly IntPtr selCreate_WhoIsThereHandle = Selector.GetHandle ("Create_WhoIsThere:::");

        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        [Export ("init")]
        public MsgFactoryWrap ()
            : base (NSObjectFlag.Empty)
        {
            // Direct binding applies only when the runtime type is from the binding assembly;
            // subclasses elsewhere send init through SuperHandle.
            IsDirectBinding = (GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly);

            if (IsDirectBinding) {
                InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
            } else {
                InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
            }
        }

        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected MsgFactoryWrap (NSObjectFlag t) : base (t)
        {
            IsDirectBinding = (GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly);
        }

        /// <summary>
        /// Wraps a native instance that already exists; no init is sent.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected internal MsgFactoryWrap (IntPtr handle) : base (handle)
        {
            IsDirectBinding = (GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly);
        }

        public override IntPtr ClassHandle { get { return class_ptr; } }

        /// <summary>
        /// GetNonNullHandle throws for a null snd_data before any native call; snd_size travels
        /// separately from the NSData, so the two are not checked against each other here.
        /// </summary>
        [Export ("CreateCompleteMessagePacket::::::::")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int CreateCompleteMessagePacket (byte rcv_address, byte snd_address, NSData snd_data, Int32 snd_size, Int32 iPkg, bool bFirst, ProtocolType proto, out NSData msg)
        {
            IntPtr snd_dataHandle = snd_data.GetNonNullHandle ("snd_data");
            // The slot starts at zero; if the native side leaves it unchanged, GetNSObject
            // receives zero and msg comes back null.
            IntPtr msgHandle = IntPtr.Zero;
            // The ProtocolType enum goes across as a 32-bit unsigned value, and the msg slot is
            // passed by reference so the native method can fill it.
            int result = global::ApiDefinition.Messaging.int_objc_msgSend_byte_byte_IntPtr_int_int_bool_UInt32_ref_IntPtr (class_ptr, selCreateCompleteMessagePacketHandle, rcv_address, snd_address, snd_dataHandle, snd_size, iPkg, bFirst, (uint) proto, ref msgHandle);
            msg = Runtime.GetNSObject<NSData> (msgHandle);
            return result;
        }

        /// <summary>
        /// _len_send and _len_rcvd are ref parameters: the caller's values go in, and any value the
        /// native side writes replaces them. AsyncFlag is passed as its own type with no cast.
        /// </summary>
        [Export ("Create_EnableAsyncComm::::::")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int Create_EnableAsyncComm (ProtocolType protocol, uint _rev, AsyncFlag _flag, out NSData _send_data, ref int _len_send, ref int _len_rcvd)
        {
            IntPtr sendDataHandle = IntPtr.Zero;
            int result = global::ApiDefinition.Messaging.int_objc_msgSend_UInt32_UInt32_AsyncFlag_ref_IntPtr_ref_Int32_ref_Int32 (class_ptr, selCreate_EnableAsyncCommHandle, (uint) protocol, _rev, _flag, ref sendDataHandle, ref _len_send, ref _len_rcvd);
            _send_data = Runtime.GetNSObject<NSData> (sendDataHandle);
            return result;
        }

        /// <summary>
        /// Same output pattern as the other Create methods, with two plain int arguments added
        /// ahead of the output slot.
        /// </summary>
        [Export ("Create_SendCurrLiveMem:::::::")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int Create_SendCurrLiveMem (ProtocolType protocol, uint _rev, int _lv_audio, int _lv_data, out NSData _send_data, ref int _len_send, ref int _len_rcvd)
        {
            IntPtr sendDataHandle = IntPtr.Zero;
            int result = global::ApiDefinition.Messaging.int_objc_msgSend_UInt32_UInt32_int_int_ref_IntPtr_ref_Int32_ref_Int32 (class_ptr, selCreate_SendCurrLiveMemHandle, (uint) protocol, _rev, _lv_audio, _lv_data, ref sendDataHandle, ref _len_send, ref _len_rcvd);
            _send_data = Runtime.GetNSObject<NSData> (sendDataHandle);
            return result;
        }

        /// <summary>
        /// data is checked for null like snd_data above; rec_type is cast to uint, while the byte
        /// type and bool bClearFlash pass as they are, and len_data is not compared with the NSData
        /// length.
        /// </summary>
        [Export ("Create_SendRecordFirmware:::::::::::")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int Create_SendRecordFirmware (ProtocolType protocol, Int32 idxFW, Int32 mem_addr, SendRecordType rec_type, byte type, bool bClearFlash, NSData data, Int32 len_data, out NSData _send_data, ref int _len_send, ref int _len_rcvd)
        {
            IntPtr dataHandle = data.GetNonNullHandle ("data");
            IntPtr sendDataHandle = IntPtr.Zero;
            int result = global::ApiDefinition.Messaging.int_objc_msgSend_UInt32_int_int_UInt32_byte_bool_IntPtr_int_ref_IntPtr_ref_Int32_ref_Int32 (class_ptr, selCreate_SendRecordFirmwareHandle, (uint) protocol, idxFW, mem_addr, (uint) rec_type, type, bClearFlash, dataHandle, len_data, ref sendDataHandle, ref _len_send, ref _len_rcvd);
            _send_data = Runtime.GetNSObject<NSData> (sendDataHandle);
            return result;
        }

        /// <summary>
        /// The page number goes to the native side unchanged, with no range check in this wrapper.
        /// </summary>
        [Export ("Create_SetChannelPage:::::")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int Create_SetChannelPage (ProtocolType protocol, Int32 page, out NSData _send_data, ref int _len_send, ref int _len_rcvd)
        {
            IntPtr sendDataHandle = IntPtr.Zero;
            int result = global::ApiDefinition.Messaging.int_objc_msgSend_UInt32_int_ref_IntPtr_ref_Int32_ref_Int32 (class_ptr, selCreate_SetChannelPageHandle, (uint) protocol, page, ref sendDataHandle, ref _len_send, ref _len_rcvd);
            _send_data = Runtime.GetNSObject<NSData> (sendDataHandle);
            return result;
        }

        /// <summary>
        /// Start and stop share one Messaging overload; only the selector differs, so swapping the
        /// selector handles would silently swap the packets built.
        /// </summary>
        [Export ("Create_SetStartStreaming::::")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int Create_SetStartStreaming (ProtocolType protocol, out NSData _send_data, ref int _len_send, ref int _len_rcvd)
        {
            IntPtr sendDataHandle = IntPtr.Zero;
            int result = global::ApiDefinition.Messaging.int_objc_msgSend_UInt32_ref_IntPtr_ref_Int32_ref_Int32 (class_ptr, selCreate_SetStartStreamingHandle, (uint) protocol, ref sendDataHandle, ref _len_send, ref _len_rcvd);
            _send_data = Runtime.GetNSObject<NSData> (sendDataHandle);
            return result;
        }

        [Export ("Create_SetStopStreaming::::")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int Create_SetStopStreaming (ProtocolType protocol, out NSData _send_data, ref int _len_send, ref int _len_rcvd)
        {
            IntPtr sendDataHandle = IntPtr.Zero;
            int result = global::ApiDefinition.Messaging.int_objc_msgSend_UInt32_ref_IntPtr_ref_Int32_ref_Int32 (class_ptr, selCreate_SetStopStreamingHandle, (uint) protocol, ref sendDataHandle, ref _len_send, ref _len_rcvd);
            _send_data = Runtime.GetNSObject<NSData> (sendDataHandle);
            return result;
        }

        /// <summary>
        /// The only factory without a protocol argument; it fills the same send buffer slot and
        /// length counters.
        /// </summary>
        [Export ("Create_WhoIsThere:::")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int Create_WhoIsThere (out NSData _send_data, ref int _len_send, ref int _len_rcvd)
        {
            IntPtr sendDataHandle = IntPtr.Zero;
            int result = global::ApiDefinition.Messaging.int_objc_msgSend_ref_IntPtr_ref_Int32_ref_Int32 (class_ptr, selCreate_WhoIsThereHandle, ref sendDataHandle, ref _len_send, ref _len_rcvd);
            _send_data = Runtime.GetNSObject<NSData> (sendDataHandle);
            return result;
        }
	}
}
