/*
 * Reads a fixed set of integer values from the native Objective-C class DevOpcode and exposes each
 * one as a static, read-only C# property. The file has 36 of them, grouped by name prefix into
 * preset, secondary message, security, source, VU meter and zone values. Every getter does the
 * same thing: it sends its own selector to the class object through an int-returning objc_msgSend
 * wrapper and returns the result. The only state they share is the class handle, and each property
 * has its own selector handle. No call order is required, and each property can be read on its own
 * at any time.
 */
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon
{
    // @interface DevOpcode : NSObject
    public partial class DevOpcode : NSObject
    {
        /// <summary>
        /// Marks the getter as generated binding code that the build tooling may optimize. The same
        /// attribute and getter shape repeat unchanged on every property below, so a new value
        /// should copy this pattern exactly.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int PRESET_SEND_SAVE {
            // Maps the getter to the Objective-C selector with this name. The string here and the
            // selector handle passed in the body should name the same selector; if they differ,
            // the registered export and the message that is actually sent no longer agree.
            [Export ("PRESET_SEND_SAVE")]
            get {
                // The message goes to the class object (class_ptr), not to an instance, which is
                // why the property is static and needs no DevOpcode object. The wrapper reads the
                // native result as a 32-bit int. Nothing is cached, so every read of the property
                // makes a fresh call into the Objective-C runtime.
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_SAVEHandle);
            }
        }
        
        /// <summary>
        /// These values come from a runtime message send, so they are not compile-time constants.
        /// None of them can be a switch case label, a const initializer or an attribute argument.
        /// To branch on them, compare with if/else chains or build a lookup at runtime.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int PRESET_SEND_SWAP {
            [Export ("PRESET_SEND_SWAP")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_SWAPHandle);
            }
        }
        
        /// <summary>
        /// The last of the three PRESET values. The two SEND variants and this SET variant are
        /// separate selectors, so each returns its own value, and no relation between them can be
        /// assumed from the code.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int PRESET_SET_DATA {
            [Export ("PRESET_SET_DATA")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SET_DATAHandle);
            }
        }
        
        /// <summary>
        /// SECONDARY_MSG has only an ACK and a SET form here. Code that handles one of them must
        /// read each property separately, because neither value is derived from the other.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECONDARY_MSG_ACK {
            [Export ("SECONDARY_MSG_ACK")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECONDARY_MSG_ACKHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECONDARY_MSG_SET {
            [Export ("SECONDARY_MSG_SET")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECONDARY_MSG_SETHandle);
            }
        }
        
        /// <summary>
        /// Starts the SECURITY block of 15 properties. It covers five subjects (BLUETOOTH,
        /// LCDPASSWORD, LOCKBLOCK, LOCKFUNCT, PASSWORD), each with an ACK, a GET and a SEND form,
        /// grouped by form and in alphabetical order of subject within each group.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_ACK_BLUETOOTH {
            [Export ("SECURITY_ACK_BLUETOOTH")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_BLUETOOTHHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_ACK_LCDPASSWORD {
            [Export ("SECURITY_ACK_LCDPASSWORD")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_LCDPASSWORDHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_ACK_LOCKBLOCK {
            [Export ("SECURITY_ACK_LOCKBLOCK")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_LOCKBLOCKHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_ACK_LOCKFUNCT {
            [Export ("SECURITY_ACK_LOCKFUNCT")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_LOCKFUNCTHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_ACK_PASSWORD {
            [Export ("SECURITY_ACK_PASSWORD")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_PASSWORDHandle);
            }
        }
        
        /// <summary>
        /// The GET forms follow the same five subjects in the same order as the ACK forms above. A
        /// caller that pairs a GET with its ACK must still read both properties, since the code
        /// computes neither from the other.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_GET_BLUETOOTH {
            [Export ("SECURITY_GET_BLUETOOTH")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_BLUETOOTHHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_GET_LCDPASSWORD {
            [Export ("SECURITY_GET_LCDPASSWORD")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_LCDPASSWORDHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_GET_LOCKBLOCK {
            [Export ("SECURITY_GET_LOCKBLOCK")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_LOCKBLOCKHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_GET_LOCKFUNCT {
            [Export ("SECURITY_GET_LOCKFUNCT")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_LOCKFUNCTHandle);
            }
        }
        
        /// <summary>
        /// Last of the five GET forms. Like every getter in this file, it cannot fail in managed
        /// code beyond whatever the native send itself does, and it takes no arguments to check.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_GET_PASSWORD {
            [Export ("SECURITY_GET_PASSWORD")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_GET_PASSWORDHandle);
            }
        }
        
        /// <summary>
        /// The SEND forms complete the ACK, GET and SEND set for each security subject, again in
        /// the same subject order.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_SEND_BLUETOOTH {
            [Export ("SECURITY_SEND_BLUETOOTH")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_BLUETOOTHHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_SEND_LCDPASSWORD {
            [Export ("SECURITY_SEND_LCDPASSWORD")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_LCDPASSWORDHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_SEND_LOCKBLOCK {
            [Export ("SECURITY_SEND_LOCKBLOCK")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_LOCKBLOCKHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_SEND_LOCKFUNCT {
            [Export ("SECURITY_SEND_LOCKFUNCT")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_LOCKFUNCTHandle);
            }
        }
        
        /// <summary>
        /// Closes the SECURITY block. A new security subject needs three new properties, one for
        /// each form, plus a matching selector handle for each.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SECURITY_SEND_PASSWORD {
            [Export ("SECURITY_SEND_PASSWORD")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_SEND_PASSWORDHandle);
            }
        }
        
        /// <summary>
        /// Starts the six SOURCE values: ACK, GET and SET forms for PARAMS, ACK and GET forms for
        /// SELSOURCE, and a separate SET_LIVEPARAMS. Each has its own selector.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SOURCE_ACK_PARAMS {
            [Export ("SOURCE_ACK_PARAMS")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_ACK_PARAMSHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SOURCE_ACK_SELSOURCE {
            [Export ("SOURCE_ACK_SELSOURCE")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_ACK_SELSOURCEHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SOURCE_GET_PARAMS {
            [Export ("SOURCE_GET_PARAMS")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_GET_PARAMSHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SOURCE_GET_SELSOURCE {
            [Export ("SOURCE_GET_SELSOURCE")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_GET_SELSOURCEHandle);
            }
        }
        
        /// <summary>
        /// SET_LIVEPARAMS and SET_PARAMS are read through different selectors. Code that must tell
        /// them apart has to compare against both values fetched at runtime.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SOURCE_SET_LIVEPARAMS {
            [Export ("SOURCE_SET_LIVEPARAMS")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_SET_LIVEPARAMSHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int SOURCE_SET_PARAMS {
            [Export ("SOURCE_SET_PARAMS")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_SET_PARAMSHandle);
            }
        }
        
        /// <summary>
        /// The three VUMETER values have only a RCVD form (AMP, CPU, IO). There is no GET, SEND or
        /// ACK counterpart in this class.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int VUMETER_RCVD_AMP {
            [Export ("VUMETER_RCVD_AMP")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selVUMETER_RCVD_AMPHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int VUMETER_RCVD_CPU {
            [Export ("VUMETER_RCVD_CPU")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selVUMETER_RCVD_CPUHandle);
            }
        }
        
        /// <summary>
        /// If a caller checks incoming values against these in a tight loop, it can read each
        /// property once into a local. Every property access repeats the native message send.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int VUMETER_RCVD_IO {
            [Export ("VUMETER_RCVD_IO")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selVUMETER_RCVD_IOHandle);
            }
        }
        
        /// <summary>
        /// Starts the seven ZONE values: ACK forms for CREATE, IDLIST and PARAMS, GET forms for
        /// IDLIST and PARAMS, SEND_REMOVEALL, and SET_PARAMS.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int ZONE_ACK_CREATE {
            [Export ("ZONE_ACK_CREATE")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_ACK_CREATEHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int ZONE_ACK_IDLIST {
            [Export ("ZONE_ACK_IDLIST")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_ACK_IDLISTHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int ZONE_ACK_PARAMS {
            [Export ("ZONE_ACK_PARAMS")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_ACK_PARAMSHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int ZONE_GET_IDLIST {
            [Export ("ZONE_GET_IDLIST")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_GET_IDLISTHandle);
            }
        }
        
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int ZONE_GET_PARAMS {
            [Export ("ZONE_GET_PARAMS")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_GET_PARAMSHandle);
            }
        }
        
        /// <summary>
        /// SEND_REMOVEALL is the only ZONE value with the SEND form. Its number comes from the
        /// native class like all the others, and nothing here fixes or checks its value.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int ZONE_SEND_REMOVEALL {
            [Export ("ZONE_SEND_REMOVEALL")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_SEND_REMOVEALLHandle);
            }
        }
        
        /// <summary>
        /// The last property keeps the alphabetical order used throughout the file. Declaration
        /// order has no effect on behaviour, so a new value can go in its alphabetical place
        /// without changing any existing result.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int ZONE_SET_PARAMS {
            [Export ("ZONE_SET_PARAMS")]
            get {
                return ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_SET_PARAMSHandle);
            }
        }
    }
}
