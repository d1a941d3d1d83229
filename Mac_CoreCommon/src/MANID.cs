/*
 * Exposes the native Objective-C class registered as "MANID" to managed code as an NSObject
 * binding whose useful members are all static. Each static member looks up its selector once into
 * a static readonly field. It then sends that selector to the class object in class_ptr, so no
 * instance is needed. The integer properties return whatever the native class method yields.
 * GetManufacturerPswd passes an Int32 and turns the returned string handle into a managed string.
 * The constructors only matter when an instance is created, and they choose between direct and
 * super messaging for init.
 */
using System;
using System.ComponentModel;
using ObjCRuntime;
using Foundation;

namespace Mac_CoreCommon
{
    /// <summary>
    /// The true argument marks this type as a wrapper around a native class that already exists, so
    /// the runtime binds to it rather than exporting a new Objective-C class.
    /// </summary>
    [Register ("MANID", true)]
    public class MANID: NSObject
    {
        /// <summary>
        /// Resolved once by name when the type initializes; every static call below is sent to this
        /// class object, so the native class must be registered before any member is used.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        private static readonly IntPtr class_ptr = Class.GetHandle ("MANID");

        /// <summary>
        /// Passing NSObjectFlag.Empty to the base keeps it from running its own init, so this
        /// constructor sends "init" itself and hands the returned pointer to InitializeHandle.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        [Export ("init")]
        public MANID ()
            : base (NSObjectFlag.Empty)
        {
            // True only when the runtime type comes from the binding assembly itself; a managed
            // subclass defined in another assembly gets false and takes the super path below.
            IsDirectBinding = (GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly);

            if (IsDirectBinding) {
                InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
            } else {
                // For a subclass, messaging SuperHandle makes the native MANID init run instead of
                // any init the subclass itself exports.
                InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
            }
        }

        /// <summary>
        /// Sends no init message; it only records the binding mode, leaving initialization to the
        /// subclass that calls it.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected MANID (NSObjectFlag t) : base (t)
        {
            IsDirectBinding = (GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly);
        }

        /// <summary>
        /// Wraps a native object pointer that already exists, such as one handed back from a native
        /// call, so no init is sent here.
        /// </summary>
        [BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected internal MANID (IntPtr handle) : base (handle)
        {
            IsDirectBinding = (GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly);
        }

        /// <summary>
        /// Returning the cached class pointer ties allocation and messaging to the native MANID
        /// class for this type.
        /// </summary>
        public override IntPtr ClassHandle { get { return class_ptr; } }

        /// <summary>
        /// The trailing colon marks a selector that takes exactly one argument, matched by the
        /// single int passed below.
        /// </summary>
        static readonly IntPtr selGetManufacturerPswd_Handle = Selector.GetHandle ("GetManufacturerPswd:");

        [Export ("GetManufacturerPswd:")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static String GetManufacturerPswd (Int32 _id)
        {
            // The native return value is read as a string object pointer and converted to a
            // managed String; the int argument is passed through unchanged with no range check on
            // this side.
            return CoreFoundation.CFString.FromHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend_int (class_ptr, selGetManufacturerPswd_Handle, _id));
        }

        //+ (int)ANTELOPE;
        static readonly IntPtr selANTELOPEHandle = Selector.GetHandle ("ANTELOPE");

        /// <summary>
        /// Nothing is cached in these getters: every read sends a new message to the class, so each
        /// access costs one native call and returns the native value at that moment.
        /// </summary>
        [Export ("ANTELOPE")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 ANTELOPE {
            get {
                // int_objc_msgSend returns the native int directly, so no object wrapping or
                // conversion takes place.
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selANTELOPEHandle);
            }
        }

        //+ (int)EVRANOR;
        static readonly IntPtr selEVRANORHandle = Selector.GetHandle ("EVRANOR");

        [Export ("EVRANOR")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 EVRANOR {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEVRANORHandle);
            }
        }

        //+ (int)AUTOINIT;
        static readonly IntPtr selAUTOINITHandle = Selector.GetHandle ("AUTOINIT");

        [Export ("AUTOINIT")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 AUTOINIT {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAUTOINITHandle);
            }
        }

        //+ (int)PRILATIA;
        static readonly IntPtr selPRILATIAHandle = Selector.GetHandle ("PRILATIA");

        [Export ("PRILATIA")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 PRILATIA {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRILATIAHandle);
            }
        }

        //+ (int)DEMO;
        static readonly IntPtr selDEMOHandle = Selector.GetHandle ("DEMO");

        [Export ("DEMO")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 DEMO {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEMOHandle);
            }
        }

        //+ (int)TELRETOR;
        static readonly IntPtr selTELRETORHandle = Selector.GetHandle ("TELRETOR");

        [Export ("TELRETOR")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 TELRETOR {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selTELRETORHandle);
            }
        }

        //+ (int)RALVONOR;
        static readonly IntPtr selRALVONORHandle = Selector.GetHandle ("RALVONOR");

        [Export ("RALVONOR")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 RALVONOR {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRALVONORHandle);
            }
        }

        //+ (int)RENMEZO;
        static readonly IntPtr selRENMEZOHandle = Selector.GetHandle ("RENMEZO");

        [Export ("RENMEZO")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 RENMEZO {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRENMEZOHandle);
            }
        }

        //+ (int)NORLEFEN;
        static readonly IntPtr selNORLEFENHandle = Selector.GetHandle ("NORLEFEN");

        [Export ("NORLEFEN")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 NORLEFEN {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNORLEFENHandle);
            }
        }

        //+ (int)LANRATEC;
        static readonly IntPtr selLANRATECHandle = Selector.GetHandle ("LANRATEC");

        [Export ("LANRATEC")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 LANRATEC {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLANRATECHandle);
            }
        }

        //+ (int)SOLNEREX;
        static readonly IntPtr selSOLNEREXHandle = Selector.GetHandle ("SOLNEREX");

        [Export ("SOLNEREX")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 SOLNEREX {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOLNEREXHandle);
            }
        }

        //+ (int)isADMIN;
        static readonly IntPtr selIsADMINHandle = Selector.GetHandle ("isADMIN");

        /// <summary>
        /// The property is named IsADMIN, but the Export string and the selector keep the native
        /// spelling "isADMIN"; lookup depends on the selector text, not the C# name.
        /// </summary>
        [Export ("isADMIN")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 IsADMIN {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIsADMINHandle);
            }
        }

        //+ (int)isAUTOINIT;
        static readonly IntPtr selIsAUTOINITHandle = Selector.GetHandle ("isAUTOINIT");

        /// <summary>
        /// Likewise IsAUTOINIT sends "isAUTOINIT", a separate selector from "AUTOINIT" above, so
        /// the two reads can return different values.
        /// </summary>
        [Export ("isAUTOINIT")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 IsAUTOINIT {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIsAUTOINITHandle);
            }
        }

        //+ (int)isRALROLIO;
        static readonly IntPtr selIsRALROLIOHandle = Selector.GetHandle ("isRALROLIO");

        /// <summary>
        /// Sends "isRALROLIO", which is distinct from the "RALROLIO" selector near the end of the
        /// class.
        /// </summary>
        [Export ("isRALROLIO")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 IsRALROLIO {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIsRALROLIOHandle);
            }
        }

        //+ (int)TORRENIA;
        static readonly IntPtr selTORRENIAHandle = Selector.GetHandle ("TORRENIA");

        [Export ("TORRENIA")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 TORRENIA {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selTORRENIAHandle);
            }
        }

        //+ (int)TALROTOR;
        static readonly IntPtr selTALROTORHandle = Selector.GetHandle ("TALROTOR");

        [Export ("TALROTOR")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 TALROTOR {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selTALROTORHandle);
            }
        }

        //+ (int)LSS;
        static readonly IntPtr selLSSHandle = Selector.GetHandle ("LSS");

        /// <summary>
        /// Short selectors follow the same pattern; a selector the native class does not implement
        /// would only fail at the time of the message, not when the field is initialized.
        /// </summary>
        [Export ("LSS")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 LSS {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLSSHandle);
            }
        }

        //+ (int)MAG;
        static readonly IntPtr selMAGHandle = Selector.GetHandle ("MAG");

        [Export ("MAG")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 MAG {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMAGHandle);
            }
        }

        //+ (int)DRAROVIO;
        static readonly IntPtr selDRAROVIOHandle = Selector.GetHandle ("DRAROVIO");

        [Export ("DRAROVIO")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 DRAROVIO {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDRAROVIOHandle);
            }
        }

        //+ (int)MELLALOR;
        static readonly IntPtr selMELLALORHandle = Selector.GetHandle ("MELLALOR");

        [Export ("MELLALOR")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 MELLALOR {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMELLALORHandle);
            }
        }

        //+ (int)GARSALIN;
        static readonly IntPtr selGARSALINHandle = Selector.GetHandle ("GARSALIN");

        [Export ("GARSALIN")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 GARSALIN {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGARSALINHandle);
            }
        }

        //+ (int)ZALRIRIO;
        static readonly IntPtr selZALRIRIOHandle = Selector.GetHandle ("ZALRIRIO");

        [Export ("ZALRIRIO")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 ZALRIRIO {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZALRIRIOHandle);
            }
        }

        //+ (int)UNDEFINED;
        static readonly IntPtr selUNDEFINEDHandle = Selector.GetHandle ("UNDEFINED");

        /// <summary>
        /// Handled like every other property here: the name is only a selector, and its value comes
        /// from the native class.
        /// </summary>
        [Export ("UNDEFINED")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 UNDEFINED {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selUNDEFINEDHandle);
            }
        }

        //+ (int)DRASAVIK;
        static readonly IntPtr selDRASAVIKHandle = Selector.GetHandle ("DRASAVIK");

        [Export ("DRASAVIK")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 DRASAVIK {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDRASAVIKHandle);
            }
        }

        //+ (int)NORBERIA;
        static readonly IntPtr selNORBERIAHandle = Selector.GetHandle ("NORBERIA");

        [Export ("NORBERIA")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 NORBERIA {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNORBERIAHandle);
            }
        }

        //+ (int)RALROLIO;
        static readonly IntPtr selRALROLIOHandle = Selector.GetHandle ("RALROLIO");

        /// <summary>
        /// This is the last getter, and the selector list here must stay in step with the native
        /// class's method names, since each one is looked up by exact text.
        /// </summary>
        [Export ("RALROLIO")][BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static Int32 RALROLIO {
            get {
                return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRALROLIOHandle);
            }
        }
    }
}
