/*
 * Exposes device operation codes as read-only static int properties whose numbers come from the
 * Objective-C side, not from C#. Each getter sends a zero-argument message, named after the
 * property, to the native class object and returns the int it answers. Nothing is stored on the
 * managed side, so every read is a fresh message send, and the values are whatever the native
 * class reports at that moment. The getters share only the class handle class_ptr, and each uses
 * its own selector handle; none calls another, so no call order is required. The names group by
 * prefix (IDENT, GROUP, GENERATE, EXTSERVER, INMOD, IOMOD, MISC, LICENCE, LIVEMEM) and by verbs
 * such as GET, ACK, SET and SEND.
 */
using Foundation;
using ObjCRuntime;
using System.CodeDom.Compiler;

namespace Mac_CoreCommon
{
	public partial class DevOpcode : NSObject
	{
        /// <summary>
        /// Every property here carries this same pair of BindingImpl flags, which mark the getter
        /// as generated binding code the Xamarin tooling may optimize. A new opcode property should
        /// copy the attribute along with the rest of the shape.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_GET_IR
        {
            // Export gives the getter its Objective-C selector name, spelled exactly like the
            // property. Selectors are case-sensitive literal names, so a spelling slip here or in
            // the selector handle makes the property answer for a different message.
            [Export("IDENT_GET_IR")]
            get
            {
                // Sends the selector to class_ptr, the class object rather than an instance, so a
                // native class method supplies the number. If the native class does not respond to
                // this selector, the Objective-C runtime raises an unrecognized-selector exception
                // instead of returning zero.
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_GET_IRHandle);
            }
        }

        /// <summary>
        /// These are properties, not const fields, so C# cannot use them as switch case labels.
        /// Match incoming codes with if/else, a switch with when guards, or locals read beforehand.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_ACK_IR
        {
            [Export("IDENT_ACK_IR")]
            get
            {
                // Nothing is cached: checking one reply against IDENT_ACK_IR and then
                // IDENT_ACK_IRWARNING costs two native message sends. Hot loops can read each code
                // once into a local and compare against that.
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_ACK_IRHandle);
            }
        }

        /// <summary>
        /// The managed side never checks that codes are distinct. If the native class returned 7
        /// for both this property and IDENT_ACK_IR, an if chain that tests IDENT_ACK_IR first would
        /// take that branch for every 7, and this branch would never be reached.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_ACK_IRWARNING
        {
            [Export("IDENT_ACK_IRWARNING")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_ACK_IRWARNINGHandle);
            }
        }

        /// <summary>
        /// NMPATH_DLY appears with GET, ACK and SEND verbs. The code links none of them, and any
        /// pairing exists only in the names and in whatever the native side returns.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_GET_NMPATH_DLY
        {
            [Export("IDENT_GET_NMPATH_DLY")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_GET_NMPATH_DLYHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_ACK_NMPATH_DLY
        {
            [Export("IDENT_ACK_NMPATH_DLY")]
            get
            {
                // Same pattern as the getters above: one class-level message, one int back, and no
                // argument to vary the result.
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_ACK_NMPATH_DLYHandle);
            }
        }

        /// <summary>
        /// SEND_NMPATH_DLY has its own selector handle separate from the GET and ACK variants, so
        /// renaming one of the three does not affect the others.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_SEND_NMPATH_DLY
        {
            [Export("IDENT_SEND_NMPATH_DLY")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_SEND_NMPATH_DLYHandle);
            }
        }

        /// <summary>
        /// IDENT_SEND_NMSTART, IDENT_SEND_AEQSTART and IDENT_SEND_PHASECHECKSTART have no ACK-named
        /// counterpart among these properties. Code awaiting a reply to them cannot find its code
        /// here by name.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_SEND_NMSTART
        {
            [Export("IDENT_SEND_NMSTART")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_SEND_NMSTARTHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_SEND_AEQSTART
        {
            [Export("IDENT_SEND_AEQSTART")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_SEND_AEQSTARTHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_SEND_PHASECHECKSTART
        {
            [Export("IDENT_SEND_PHASECHECKSTART")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_SEND_PHASECHECKSTARTHandle);
            }
        }

        /// <summary>
        /// ANCPATH has four codes: GET with ACK_ANCPATH, and SET with ACK_SETANCPATH. A reply to a
        /// SET must be compared against ACK_SETANCPATH, not ACK_ANCPATH, since each is a separate
        /// selector and value.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_GET_ANCPATH
        {
            [Export("IDENT_GET_ANCPATH")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_GET_ANCPATHHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_ACK_ANCPATH
        {
            [Export("IDENT_ACK_ANCPATH")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_ACK_ANCPATHHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_SET_ANCPATH
        {
            [Export("IDENT_SET_ANCPATH")]
            get
            {
                // The getter body is identical for every opcode. Adding one means a new property,
                // a matching Export name and a matching selector handle, all three spelled the
                // same way.
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_SET_ANCPATHHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IDENT_ACK_SETANCPATH
        {
            [Export("IDENT_ACK_SETANCPATH")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIDENT_ACK_SETANCPATHHandle);
            }
        }

        /// <summary>
        /// The GROUP codes start here. GET_DATA and ACK_DATA read, while four SET codes (PEQ,
        /// GAINDELAY, LABEL, ENABLE) write, and none of them takes a group number; any target is
        /// chosen by whatever message carries the code.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GROUP_GET_DATA
        {
            [Export("GROUP_GET_DATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGROUP_GET_DATAHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GROUP_ACK_DATA
        {
            [Export("GROUP_ACK_DATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGROUP_ACK_DATAHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GROUP_SET_PEQ
        {
            [Export("GROUP_SET_PEQ")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGROUP_SET_PEQHandle);
            }
        }

        /// <summary>
        /// GROUP_SET_GAINDELAY and INMOD_SET_GAINDELAY are separate properties with separate
        /// selectors. Their values are not assumed equal or related by anything in this class.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GROUP_SET_GAINDELAY
        {
            [Export("GROUP_SET_GAINDELAY")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGROUP_SET_GAINDELAYHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GROUP_SET_LABEL
        {
            [Export("GROUP_SET_LABEL")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGROUP_SET_LABELHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GROUP_SET_ENABLE
        {
            [Export("GROUP_SET_ENABLE")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGROUP_SET_ENABLEHandle);
            }
        }

        /// <summary>
        /// The DEVLIST trio of GET, ACK and SET mirrors the ANCPATH shape, except that there is no
        /// separate ACK for the SET.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GROUP_GET_DEVLIST
        {
            [Export("GROUP_GET_DEVLIST")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGROUP_GET_DEVLISTHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GROUP_ACK_DEVLIST
        {
            [Export("GROUP_ACK_DEVLIST")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGROUP_ACK_DEVLISTHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GROUP_SET_DEVLIST
        {
            [Export("GROUP_SET_DEVLIST")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGROUP_SET_DEVLISTHandle);
            }
        }

        /// <summary>
        /// The two GENERATE codes put the verb after the object (PININ_SETDATA), unlike the other
        /// SET names. The Export string must copy that order exactly.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GENERATE_PININ_SETDATA
        {
            [Export("GENERATE_PININ_SETDATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGENERATE_PININ_SETDATAHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int GENERATE_PINOUT_SETDATA
        {
            [Export("GENERATE_PINOUT_SETDATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selGENERATE_PINOUT_SETDATAHandle);
            }
        }

        /// <summary>
        /// The three EXTSERVER codes are GET-only; no ACK or SET names for them appear in this
        /// class.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int EXTSERVER_GET_CHANGETAB
        {
            [Export("EXTSERVER_GET_CHANGETAB")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selEXTSERVER_GET_CHANGETABHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int EXTSERVER_GET_INMODDATA
        {
            [Export("EXTSERVER_GET_INMODDATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selEXTSERVER_GET_INMODDATAHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int EXTSERVER_GET_OUTMODDATA
        {
            [Export("EXTSERVER_GET_OUTMODDATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selEXTSERVER_GET_OUTMODDATAHandle);
            }
        }

        /// <summary>
        /// The INMOD block is the largest group. Its GET/ACK pairs cover DATA, CONF, MIXERXOMAP,
        /// NMRTCURVE and ANCWFILTER, and the rest are SET codes without a reading counterpart.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_GET_DATA
        {
            [Export("INMOD_GET_DATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_GET_DATAHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_ACK_DATA
        {
            [Export("INMOD_ACK_DATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_ACK_DATAHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_GET_CONF
        {
            [Export("INMOD_GET_CONF")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_GET_CONFHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_ACK_CONF
        {
            [Export("INMOD_ACK_CONF")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_ACK_CONFHandle);
            }
        }

        /// <summary>
        /// The code behind the name INMOD_SET_CONFIG is distinct from INMOD_SET_ENABLEANDCONFIG
        /// below. Choosing between them only changes which selector is sent to the native class.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_CONFIG
        {
            [Export("INMOD_SET_CONFIG")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_CONFIGHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_ENABLEANDCONFIG
        {
            [Export("INMOD_SET_ENABLEANDCONFIG")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_ENABLEANDCONFIGHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_EQ
        {
            [Export("INMOD_SET_EQ")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_EQHandle);
            }
        }

        /// <summary>
        /// The EQ and EQMULTI variants exist both under INMOD and under IOMOD. Each of the four has
        /// its own selector, so code switching prefixes must switch properties too.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_EQMULTI
        {
            [Export("INMOD_SET_EQMULTI")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_EQMULTIHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_GAINDELAY
        {
            [Export("INMOD_SET_GAINDELAY")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_GAINDELAYHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_IIRFILTER
        {
            [Export("INMOD_SET_IIRFILTER")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_IIRFILTERHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_GET_MIXERXOMAP
        {
            [Export("INMOD_GET_MIXERXOMAP")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_GET_MIXERXOMAPHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_ACK_MIXERXOMAP
        {
            [Export("INMOD_ACK_MIXERXOMAP")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_ACK_MIXERXOMAPHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_MIXERXOMAP
        {
            [Export("INMOD_SET_MIXERXOMAP")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_MIXERXOMAPHandle);
            }
        }

        /// <summary>
        /// NMRTCURVE is one of the INMOD pairs that can be read back: GET here and ACK just below.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_GET_NMRTCURVE
        {
            [Export("INMOD_GET_NMRTCURVE")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_GET_NMRTCURVEHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_ACK_NMRTCURVE
        {
            [Export("INMOD_ACK_NMRTCURVE")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_ACK_NMRTCURVEHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_NMASKING
        {
            [Export("INMOD_SET_NMASKING")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_NMASKINGHandle);
            }
        }

        /// <summary>
        /// INMOD_SET_ANC is separate from the ANCWFILTER trio that follows. That trio has GET, ACK
        /// and SET names, and this property is a single SET.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_ANC
        {
            [Export("INMOD_SET_ANC")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_ANCHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_GET_ANCWFILTER
        {
            [Export("INMOD_GET_ANCWFILTER")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_GET_ANCWFILTERHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_ACK_ANCWFILTER
        {
            [Export("INMOD_ACK_ANCWFILTER")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_ACK_ANCWFILTERHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_ANCWFILTER
        {
            [Export("INMOD_SET_ANCWFILTER")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_ANCWFILTERHandle);
            }
        }

        /// <summary>
        /// The last INMOD codes (RACE, SPATIALIZER, UPMIXER, VBASS) are SET-only, each a plain
        /// class-level message returning one int.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_RACE
        {
            [Export("INMOD_SET_RACE")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_RACEHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_SPATIALIZER
        {
            [Export("INMOD_SET_SPATIALIZER")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_SPATIALIZERHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_UPMIXER
        {
            [Export("INMOD_SET_UPMIXER")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_UPMIXERHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int INMOD_SET_VBASS
        {
            [Export("INMOD_SET_VBASS")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selINMOD_SET_VBASSHandle);
            }
        }

        /// <summary>
        /// The IOMOD codes start here with an EQ trio of GET, ACK and SET.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_GET_EQ
        {
            [Export("IOMOD_GET_EQ")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_GET_EQHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_ACK_EQ
        {
            [Export("IOMOD_ACK_EQ")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_ACK_EQHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_SET_EQ
        {
            [Export("IOMOD_SET_EQ")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_SET_EQHandle);
            }
        }

        /// <summary>
        /// IOMOD_ACK_EQCUSTOM and IOMOD_SET_EQCUSTOM have no GET-named partner among these
        /// properties, unlike FIRCUSTOM just after, which has all three.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_ACK_EQCUSTOM
        {
            [Export("IOMOD_ACK_EQCUSTOM")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_ACK_EQCUSTOMHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_SET_EQCUSTOM
        {
            [Export("IOMOD_SET_EQCUSTOM")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_SET_EQCUSTOMHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_SET_EQMULTI
        {
            [Export("IOMOD_SET_EQMULTI")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_SET_EQMULTIHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_GET_FIRCUSTOM
        {
            [Export("IOMOD_GET_FIRCUSTOM")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_GET_FIRCUSTOMHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_ACK_FIRCUSTOM
        {
            [Export("IOMOD_ACK_FIRCUSTOM")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_ACK_FIRCUSTOMHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_SET_FIRCUSTOM
        {
            [Export("IOMOD_SET_FIRCUSTOM")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_SET_FIRCUSTOMHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_GET_FIRFILTER
        {
            [Export("IOMOD_GET_FIRFILTER")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_GET_FIRFILTERHandle);
            }
        }

        /// <summary>
        /// In the FIRFILTER trio, SET is declared before ACK. Declaration order has no effect on
        /// the values, since each getter asks the native class independently.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_SET_FIRFILTER
        {
            [Export("IOMOD_SET_FIRFILTER")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_SET_FIRFILTERHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_ACK_FIRFILTER
        {
            [Export("IOMOD_ACK_FIRFILTER")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_ACK_FIRFILTERHandle);
            }
        }

        /// <summary>
        /// IOMOD_SET_BYPASSALL stands alone. No GET or ACK name pairs with it here.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int IOMOD_SET_BYPASSALL
        {
            [Export("IOMOD_SET_BYPASSALL")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selIOMOD_SET_BYPASSALLHandle);
            }
        }

        /// <summary>
        /// The MISC codes start here with LIVEMASTERGAIN, a GET/ACK pair.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_GET_LIVEMASTERGAIN
        {
            [Export("MISC_GET_LIVEMASTERGAIN")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_GET_LIVEMASTERGAINHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_ACK_LIVEMASTERGAIN
        {
            [Export("MISC_ACK_LIVEMASTERGAIN")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_ACK_LIVEMASTERGAINHandle);
            }
        }

        /// <summary>
        /// One GET name, MISC_GET_REALTIMEINFO, is followed by three ACK names (AMPLI, VU, CPU). To
        /// tell which kind of reply arrived, a caller compares the incoming code against each of
        /// the three.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_GET_REALTIMEINFO
        {
            [Export("MISC_GET_REALTIMEINFO")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_GET_REALTIMEINFOHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_ACK_REALTIMEAMPLI
        {
            [Export("MISC_ACK_REALTIMEAMPLI")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_ACK_REALTIMEAMPLIHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_ACK_REALTIMEVU
        {
            [Export("MISC_ACK_REALTIMEVU")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_ACK_REALTIMEVUHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_ACK_REALTIMECPU
        {
            [Export("MISC_ACK_REALTIMECPU")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_ACK_REALTIMECPUHandle);
            }
        }

        /// <summary>
        /// In the ETHINFO pair, ACK is declared before GET, the reverse of most pairs. As with
        /// FIRFILTER, the order in the class changes nothing.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_ACK_ETHINFO
        {
            [Export("MISC_ACK_ETHINFO")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_ACK_ETHINFOHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_GET_ETHINFO
        {
            [Export("MISC_GET_ETHINFO")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_GET_ETHINFOHandle);
            }
        }
        /// <summary>
        /// STREAMINGST is another pair listed ACK first. Its getter follows the same class-level
        /// send as the rest.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_ACK_STREAMINGST
        {
            [Export("MISC_ACK_STREAMINGST")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_ACK_STREAMINGSTHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int MISC_GET_STREAMINGST
        {
            [Export("MISC_GET_STREAMINGST")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selMISC_GET_STREAMINGSTHandle);
            }
        }

        /// <summary>
        /// The LICENCE trio uses SEND, GET and ACK, with no SET verb. SEND and GET are distinct
        /// selectors and need not return related numbers.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int LICENCE_SEND_ARRAY
        {
            [Export("LICENCE_SEND_ARRAY")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selLICENCE_SEND_ARRAYHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int LICENCE_GET_ARRAY
        {
            [Export("LICENCE_GET_ARRAY")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selLICENCE_GET_ARRAYHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int LICENCE_ACK_ARRAY
        {
            [Export("LICENCE_ACK_ARRAY")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selLICENCE_ACK_ARRAYHandle);
            }
        }

        /// <summary>
        /// The LIVEMEM codes close the class, with GET, SET and ACK for DATA plus three SEND or SET
        /// actions (COPY, CLEAR, CURRENT).
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int LIVEMEM_GET_DATA
        {
            [Export("LIVEMEM_GET_DATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selLIVEMEM_GET_DATAHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int LIVEMEM_SET_DATA
        {
            [Export("LIVEMEM_SET_DATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selLIVEMEM_SET_DATAHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int LIVEMEM_ACK_DATA
        {
            [Export("LIVEMEM_ACK_DATA")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selLIVEMEM_ACK_DATAHandle);
            }
        }

        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int LIVEMEM_SEND_COPY
        {
            [Export("LIVEMEM_SEND_COPY")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selLIVEMEM_SEND_COPYHandle);
            }
        }

        /// <summary>
        /// LIVEMEM_SEND_CLEAR only reads an int from the native class. Reading it clears nothing;
        /// it supplies the code a caller would put in its own message.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int LIVEMEM_SEND_CLEAR
        {
            [Export("LIVEMEM_SEND_CLEAR")]
            get
            {
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selLIVEMEM_SEND_CLEARHandle);
            }
        }

        /// <summary>
        /// The last property follows the same rules as every other one here: a class-level message,
        /// an int result, no caching and no arguments.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public static int LIVEMEM_SET_CURRENT
        {
            [Export("LIVEMEM_SET_CURRENT")]
            get
            {
                // A failure here surfaces as the runtime's unrecognized-selector exception at the
                // point of the read. Callers that read codes during startup see it there rather
                // than when the code is later used.
                return ApiDefinition.Messaging.int_objc_msgSend(class_ptr, selLIVEMEM_SET_CURRENTHandle);
            }
        }
    }
}
