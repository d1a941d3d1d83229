using System;
using System.ComponentModel;
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon {
	[Register ("LenRcvd", true)]
	public unsafe class LenRcvd : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLI_ACK_AVAILABLE = "AMPLI_ACK_AVAILABLE";
		static readonly IntPtr selAMPLI_ACK_AVAILABLEHandle = Selector.GetHandle ("AMPLI_ACK_AVAILABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLI_ACK_AVAILABLE")]
		public static int AMPLI_ACK_AVAILABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLI_ACK_AVAILABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBROADCAST_ACK_ETHINFO = "BROADCAST_ACK_ETHINFO";
		static readonly IntPtr selBROADCAST_ACK_ETHINFOHandle = Selector.GetHandle ("BROADCAST_ACK_ETHINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BROADCAST_ACK_ETHINFO")]
		public static int BROADCAST_ACK_ETHINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBROADCAST_ACK_ETHINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBROADCAST_SEND_WHOISTHERE = "BROADCAST_SEND_WHOISTHERE";
		static readonly IntPtr selBROADCAST_SEND_WHOISTHEREHandle = Selector.GetHandle ("BROADCAST_SEND_WHOISTHERE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BROADCAST_SEND_WHOISTHERE")]
		public static int BROADCAST_SEND_WHOISTHERE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBROADCAST_SEND_WHOISTHEREHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEPRECATED_ACK_IDENTINFO = "DEPRECATED_ACK_IDENTINFO";
		static readonly IntPtr selDEPRECATED_ACK_IDENTINFOHandle = Selector.GetHandle ("DEPRECATED_ACK_IDENTINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEPRECATED_ACK_IDENTINFO")]
		public static int DEPRECATED_ACK_IDENTINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEPRECATED_ACK_IDENTINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_AMPLIMODETEST = "DEVICE_ACK_AMPLIMODETEST";
		static readonly IntPtr selDEVICE_ACK_AMPLIMODETESTHandle = Selector.GetHandle ("DEVICE_ACK_AMPLIMODETEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_AMPLIMODETEST")]
		public static int DEVICE_ACK_AMPLIMODETEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_AMPLIMODETESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_ANALOGVALTEST = "DEVICE_ACK_ANALOGVALTEST";
		static readonly IntPtr selDEVICE_ACK_ANALOGVALTESTHandle = Selector.GetHandle ("DEVICE_ACK_ANALOGVALTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_ANALOGVALTEST")]
		public static int DEVICE_ACK_ANALOGVALTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_ANALOGVALTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_AUTOPOWERONTEST = "DEVICE_ACK_AUTOPOWERONTEST";
		static readonly IntPtr selDEVICE_ACK_AUTOPOWERONTESTHandle = Selector.GetHandle ("DEVICE_ACK_AUTOPOWERONTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_AUTOPOWERONTEST")]
		public static int DEVICE_ACK_AUTOPOWERONTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_AUTOPOWERONTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_AVAILABLEGPIO = "DEVICE_ACK_AVAILABLEGPIO";
		static readonly IntPtr selDEVICE_ACK_AVAILABLEGPIOHandle = Selector.GetHandle ("DEVICE_ACK_AVAILABLEGPIO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_AVAILABLEGPIO")]
		public static int DEVICE_ACK_AVAILABLEGPIO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_AVAILABLEGPIOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_BOARDCURRSTATUS = "DEVICE_ACK_BOARDCURRSTATUS";
		static readonly IntPtr selDEVICE_ACK_BOARDCURRSTATUSHandle = Selector.GetHandle ("DEVICE_ACK_BOARDCURRSTATUS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_BOARDCURRSTATUS")]
		public static int DEVICE_ACK_BOARDCURRSTATUS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_BOARDCURRSTATUSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_BOARDGAIN = "DEVICE_ACK_BOARDGAIN";
		static readonly IntPtr selDEVICE_ACK_BOARDGAINHandle = Selector.GetHandle ("DEVICE_ACK_BOARDGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_BOARDGAIN")]
		public static int DEVICE_ACK_BOARDGAIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_BOARDGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_DEBUGDATA = "DEVICE_ACK_DEBUGDATA";
		static readonly IntPtr selDEVICE_ACK_DEBUGDATAHandle = Selector.GetHandle ("DEVICE_ACK_DEBUGDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_DEBUGDATA")]
		public static int DEVICE_ACK_DEBUGDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_DEBUGDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_DIAGNOSTICSREC = "DEVICE_ACK_DIAGNOSTICSREC";
		static readonly IntPtr selDEVICE_ACK_DIAGNOSTICSRECHandle = Selector.GetHandle ("DEVICE_ACK_DIAGNOSTICSREC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_DIAGNOSTICSREC")]
		public static int DEVICE_ACK_DIAGNOSTICSREC {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_DIAGNOSTICSRECHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_DSPREADY = "DEVICE_ACK_DSPREADY";
		static readonly IntPtr selDEVICE_ACK_DSPREADYHandle = Selector.GetHandle ("DEVICE_ACK_DSPREADY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_DSPREADY")]
		public static int DEVICE_ACK_DSPREADY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_DSPREADYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_GPIOPARAMS = "DEVICE_ACK_GPIOPARAMS";
		static readonly IntPtr selDEVICE_ACK_GPIOPARAMSHandle = Selector.GetHandle ("DEVICE_ACK_GPIOPARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_GPIOPARAMS")]
		public static int DEVICE_ACK_GPIOPARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_GPIOPARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_GPIOTEST = "DEVICE_ACK_GPIOTEST";
		static readonly IntPtr selDEVICE_ACK_GPIOTESTHandle = Selector.GetHandle ("DEVICE_ACK_GPIOTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_GPIOTEST")]
		public static int DEVICE_ACK_GPIOTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_GPIOTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_LOGENTRY = "DEVICE_ACK_LOGENTRY";
		static readonly IntPtr selDEVICE_ACK_LOGENTRYHandle = Selector.GetHandle ("DEVICE_ACK_LOGENTRY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_LOGENTRY")]
		public static int DEVICE_ACK_LOGENTRY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_LOGENTRYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_PEAKEVALTEST = "DEVICE_ACK_PEAKEVALTEST";
		static readonly IntPtr selDEVICE_ACK_PEAKEVALTESTHandle = Selector.GetHandle ("DEVICE_ACK_PEAKEVALTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_PEAKEVALTEST")]
		public static int DEVICE_ACK_PEAKEVALTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_PEAKEVALTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_POTENTIOMETERTEST = "DEVICE_ACK_POTENTIOMETERTEST";
		static readonly IntPtr selDEVICE_ACK_POTENTIOMETERTESTHandle = Selector.GetHandle ("DEVICE_ACK_POTENTIOMETERTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_POTENTIOMETERTEST")]
		public static int DEVICE_ACK_POTENTIOMETERTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_POTENTIOMETERTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_REPORTTEST = "DEVICE_ACK_REPORTTEST";
		static readonly IntPtr selDEVICE_ACK_REPORTTESTHandle = Selector.GetHandle ("DEVICE_ACK_REPORTTEST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_REPORTTEST")]
		public static int DEVICE_ACK_REPORTTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_REPORTTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICE_ACK_STATISTICS = "DEVICE_ACK_STATISTICS";
		static readonly IntPtr selDEVICE_ACK_STATISTICSHandle = Selector.GetHandle ("DEVICE_ACK_STATISTICS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_STATISTICS")]
		public static int DEVICE_ACK_STATISTICS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_STATISTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_ACK_ADVBOARDINFO = "DEVINFO_ACK_ADVBOARDINFO";
		static readonly IntPtr selDEVINFO_ACK_ADVBOARDINFOHandle = Selector.GetHandle ("DEVINFO_ACK_ADVBOARDINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_ADVBOARDINFO")]
		public static int DEVINFO_ACK_ADVBOARDINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_ADVBOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_ACK_AUDIODATA = "DEVINFO_ACK_AUDIODATA";
		static readonly IntPtr selDEVINFO_ACK_AUDIODATAHandle = Selector.GetHandle ("DEVINFO_ACK_AUDIODATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_AUDIODATA")]
		public static int DEVINFO_ACK_AUDIODATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_AUDIODATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_ACK_BOARDINFO = "DEVINFO_ACK_BOARDINFO";
		static readonly IntPtr selDEVINFO_ACK_BOARDINFOHandle = Selector.GetHandle ("DEVINFO_ACK_BOARDINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_BOARDINFO")]
		public static int DEVINFO_ACK_BOARDINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_BOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_ACK_FWINFO = "DEVINFO_ACK_FWINFO";
		static readonly IntPtr selDEVINFO_ACK_FWINFOHandle = Selector.GetHandle ("DEVINFO_ACK_FWINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_FWINFO")]
		public static int DEVINFO_ACK_FWINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_FWINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_ACK_IDNAME = "DEVINFO_ACK_IDNAME";
		static readonly IntPtr selDEVINFO_ACK_IDNAMEHandle = Selector.GetHandle ("DEVINFO_ACK_IDNAME");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_IDNAME")]
		public static int DEVINFO_ACK_IDNAME {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_IDNAMEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_ACK_INREFLVL = "DEVINFO_ACK_INREFLVL";
		static readonly IntPtr selDEVINFO_ACK_INREFLVLHandle = Selector.GetHandle ("DEVINFO_ACK_INREFLVL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_INREFLVL")]
		public static int DEVINFO_ACK_INREFLVL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_INREFLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_ACK_IOINFO = "DEVINFO_ACK_IOINFO";
		static readonly IntPtr selDEVINFO_ACK_IOINFOHandle = Selector.GetHandle ("DEVINFO_ACK_IOINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_IOINFO")]
		public static int DEVINFO_ACK_IOINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_IOINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_ACK_IOINFO_HL = "DEVINFO_ACK_IOINFO_HL";
		static readonly IntPtr selDEVINFO_ACK_IOINFO_HLHandle = Selector.GetHandle ("DEVINFO_ACK_IOINFO_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_IOINFO_HL")]
		public static int DEVINFO_ACK_IOINFO_HL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_IOINFO_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_ACK_OUTREFLVL = "DEVINFO_ACK_OUTREFLVL";
		static readonly IntPtr selDEVINFO_ACK_OUTREFLVLHandle = Selector.GetHandle ("DEVINFO_ACK_OUTREFLVL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_OUTREFLVL")]
		public static int DEVINFO_ACK_OUTREFLVL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_OUTREFLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_SET_BOARDINFO = "DEVINFO_SET_BOARDINFO";
		static readonly IntPtr selDEVINFO_SET_BOARDINFOHandle = Selector.GetHandle ("DEVINFO_SET_BOARDINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_BOARDINFO")]
		public static int DEVINFO_SET_BOARDINFO {
			get {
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
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_IOINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVINFO_SET_IOINFO_HL = "DEVINFO_SET_IOINFO_HL";
		static readonly IntPtr selDEVINFO_SET_IOINFO_HLHandle = Selector.GetHandle ("DEVINFO_SET_IOINFO_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_IOINFO_HL")]
		public static int DEVINFO_SET_IOINFO_HL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_IOINFO_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXTSERVER_ACK_CHANGETAB = "EXTSERVER_ACK_CHANGETAB";
		static readonly IntPtr selEXTSERVER_ACK_CHANGETABHandle = Selector.GetHandle ("EXTSERVER_ACK_CHANGETAB");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXTSERVER_ACK_CHANGETAB")]
		public static int EXTSERVER_ACK_CHANGETAB {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXTSERVER_ACK_CHANGETABHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXTSERVER_ACK_INMODDATA = "EXTSERVER_ACK_INMODDATA";
		static readonly IntPtr selEXTSERVER_ACK_INMODDATAHandle = Selector.GetHandle ("EXTSERVER_ACK_INMODDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXTSERVER_ACK_INMODDATA")]
		public static int EXTSERVER_ACK_INMODDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXTSERVER_ACK_INMODDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXTSERVER_ACK_OUTMODDATA = "EXTSERVER_ACK_OUTMODDATA";
		static readonly IntPtr selEXTSERVER_ACK_OUTMODDATAHandle = Selector.GetHandle ("EXTSERVER_ACK_OUTMODDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXTSERVER_ACK_OUTMODDATA")]
		public static int EXTSERVER_ACK_OUTMODDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXTSERVER_ACK_OUTMODDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGENERATE_PININ_SETDATA = "GENERATE_PININ_SETDATA";
		static readonly IntPtr selGENERATE_PININ_SETDATAHandle = Selector.GetHandle ("GENERATE_PININ_SETDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GENERATE_PININ_SETDATA")]
		public static int GENERATE_PININ_SETDATA {
			get {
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
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGENERATE_PINOUT_SETDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGROUP_ACK_DATA = "GROUP_ACK_DATA";
		static readonly IntPtr selGROUP_ACK_DATAHandle = Selector.GetHandle ("GROUP_ACK_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GROUP_ACK_DATA")]
		public static int GROUP_ACK_DATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGROUP_ACK_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGROUP_ACK_DEVLIST = "GROUP_ACK_DEVLIST";
		static readonly IntPtr selGROUP_ACK_DEVLISTHandle = Selector.GetHandle ("GROUP_ACK_DEVLIST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GROUP_ACK_DEVLIST")]
		public static int GROUP_ACK_DEVLIST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGROUP_ACK_DEVLISTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_ACK_ANCPATH = "IDENT_ACK_ANCPATH";
		static readonly IntPtr selIDENT_ACK_ANCPATHHandle = Selector.GetHandle ("IDENT_ACK_ANCPATH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_ACK_ANCPATH")]
		public static int IDENT_ACK_ANCPATH {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_ACK_ANCPATHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_ACK_IR = "IDENT_ACK_IR";
		static readonly IntPtr selIDENT_ACK_IRHandle = Selector.GetHandle ("IDENT_ACK_IR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_ACK_IR")]
		public static int IDENT_ACK_IR {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_ACK_IRHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_ACK_IR_HL = "IDENT_ACK_IR_HL";
		static readonly IntPtr selIDENT_ACK_IR_HLHandle = Selector.GetHandle ("IDENT_ACK_IR_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_ACK_IR_HL")]
		public static int IDENT_ACK_IR_HL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_ACK_IR_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_ACK_NMPATH_DLY = "IDENT_ACK_NMPATH_DLY";
		static readonly IntPtr selIDENT_ACK_NMPATH_DLYHandle = Selector.GetHandle ("IDENT_ACK_NMPATH_DLY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_ACK_NMPATH_DLY")]
		public static int IDENT_ACK_NMPATH_DLY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_ACK_NMPATH_DLYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_ACK_SETANCPATH = "IDENT_ACK_SETANCPATH";
		static readonly IntPtr selIDENT_ACK_SETANCPATHHandle = Selector.GetHandle ("IDENT_ACK_SETANCPATH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_ACK_SETANCPATH")]
		public static int IDENT_ACK_SETANCPATH {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_ACK_SETANCPATHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_ACK_ANCWFILTER = "INMOD_ACK_ANCWFILTER";
		static readonly IntPtr selINMOD_ACK_ANCWFILTERHandle = Selector.GetHandle ("INMOD_ACK_ANCWFILTER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_ACK_ANCWFILTER")]
		public static int INMOD_ACK_ANCWFILTER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_ACK_ANCWFILTERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_ACK_CONF = "INMOD_ACK_CONF";
		static readonly IntPtr selINMOD_ACK_CONFHandle = Selector.GetHandle ("INMOD_ACK_CONF");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_ACK_CONF")]
		public static int INMOD_ACK_CONF {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_ACK_CONFHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_ACK_DATA = "INMOD_ACK_DATA";
		static readonly IntPtr selINMOD_ACK_DATAHandle = Selector.GetHandle ("INMOD_ACK_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_ACK_DATA")]
		public static int INMOD_ACK_DATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_ACK_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_ACK_DATA_NANC = "INMOD_ACK_DATA_NANC";
		static readonly IntPtr selINMOD_ACK_DATA_NANCHandle = Selector.GetHandle ("INMOD_ACK_DATA_NANC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_ACK_DATA_NANC")]
		public static int INMOD_ACK_DATA_NANC {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_ACK_DATA_NANCHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_ACK_DATA_NMA = "INMOD_ACK_DATA_NMA";
		static readonly IntPtr selINMOD_ACK_DATA_NMAHandle = Selector.GetHandle ("INMOD_ACK_DATA_NMA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_ACK_DATA_NMA")]
		public static int INMOD_ACK_DATA_NMA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_ACK_DATA_NMAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_ACK_MIXERXOMAP = "INMOD_ACK_MIXERXOMAP";
		static readonly IntPtr selINMOD_ACK_MIXERXOMAPHandle = Selector.GetHandle ("INMOD_ACK_MIXERXOMAP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_ACK_MIXERXOMAP")]
		public static int INMOD_ACK_MIXERXOMAP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_ACK_MIXERXOMAPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_ACK_NMRTCURVE = "INMOD_ACK_NMRTCURVE";
		static readonly IntPtr selINMOD_ACK_NMRTCURVEHandle = Selector.GetHandle ("INMOD_ACK_NMRTCURVE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_ACK_NMRTCURVE")]
		public static int INMOD_ACK_NMRTCURVE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_ACK_NMRTCURVEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_ACK_EQ = "IOMOD_ACK_EQ";
		static readonly IntPtr selIOMOD_ACK_EQHandle = Selector.GetHandle ("IOMOD_ACK_EQ");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_ACK_EQ")]
		public static int IOMOD_ACK_EQ {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_ACK_EQHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_ACK_EQCUSTOM = "IOMOD_ACK_EQCUSTOM";
		static readonly IntPtr selIOMOD_ACK_EQCUSTOMHandle = Selector.GetHandle ("IOMOD_ACK_EQCUSTOM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_ACK_EQCUSTOM")]
		public static int IOMOD_ACK_EQCUSTOM {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_ACK_EQCUSTOMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_ACK_FIRCUSTOM = "IOMOD_ACK_FIRCUSTOM";
		static readonly IntPtr selIOMOD_ACK_FIRCUSTOMHandle = Selector.GetHandle ("IOMOD_ACK_FIRCUSTOM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_ACK_FIRCUSTOM")]
		public static int IOMOD_ACK_FIRCUSTOM {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_ACK_FIRCUSTOMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_ACK_FIRCUSTOM_HL = "IOMOD_ACK_FIRCUSTOM_HL";
		static readonly IntPtr selIOMOD_ACK_FIRCUSTOM_HLHandle = Selector.GetHandle ("IOMOD_ACK_FIRCUSTOM_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_ACK_FIRCUSTOM_HL")]
		public static int IOMOD_ACK_FIRCUSTOM_HL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_ACK_FIRCUSTOM_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIOMOD_ACK_FIRFILTER = "IOMOD_ACK_FIRFILTER";
		static readonly IntPtr selIOMOD_ACK_FIRFILTERHandle = Selector.GetHandle ("IOMOD_ACK_FIRFILTER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IOMOD_ACK_FIRFILTER")]
		public static int IOMOD_ACK_FIRFILTER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIOMOD_ACK_FIRFILTERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLICENCE_ACK_ARRAY = "LICENCE_ACK_ARRAY";
		static readonly IntPtr selLICENCE_ACK_ARRAYHandle = Selector.GetHandle ("LICENCE_ACK_ARRAY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LICENCE_ACK_ARRAY")]
		public static int LICENCE_ACK_ARRAY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLICENCE_ACK_ARRAYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIVEMEM_ACK_DATA = "LIVEMEM_ACK_DATA";
		static readonly IntPtr selLIVEMEM_ACK_DATAHandle = Selector.GetHandle ("LIVEMEM_ACK_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIVEMEM_ACK_DATA")]
		public static int LIVEMEM_ACK_DATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIVEMEM_ACK_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIVEMEM_ACK_DATA_NANC = "LIVEMEM_ACK_DATA_NANC";
		static readonly IntPtr selLIVEMEM_ACK_DATA_NANCHandle = Selector.GetHandle ("LIVEMEM_ACK_DATA_NANC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIVEMEM_ACK_DATA_NANC")]
		public static int LIVEMEM_ACK_DATA_NANC {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIVEMEM_ACK_DATA_NANCHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_ACK_ETHINFO = "MISC_ACK_ETHINFO";
		static readonly IntPtr selMISC_ACK_ETHINFOHandle = Selector.GetHandle ("MISC_ACK_ETHINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_ACK_ETHINFO")]
		public static int MISC_ACK_ETHINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_ACK_ETHINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_ACK_LIVEMASTERGAIN = "MISC_ACK_LIVEMASTERGAIN";
		static readonly IntPtr selMISC_ACK_LIVEMASTERGAINHandle = Selector.GetHandle ("MISC_ACK_LIVEMASTERGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_ACK_LIVEMASTERGAIN")]
		public static int MISC_ACK_LIVEMASTERGAIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_ACK_LIVEMASTERGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_ACK_REALTIMEAMPLI = "MISC_ACK_REALTIMEAMPLI";
		static readonly IntPtr selMISC_ACK_REALTIMEAMPLIHandle = Selector.GetHandle ("MISC_ACK_REALTIMEAMPLI");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_ACK_REALTIMEAMPLI")]
		public static int MISC_ACK_REALTIMEAMPLI {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_ACK_REALTIMEAMPLIHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_ACK_REALTIMECPU = "MISC_ACK_REALTIMECPU";
		static readonly IntPtr selMISC_ACK_REALTIMECPUHandle = Selector.GetHandle ("MISC_ACK_REALTIMECPU");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_ACK_REALTIMECPU")]
		public static int MISC_ACK_REALTIMECPU {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_ACK_REALTIMECPUHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_ACK_REALTIMEVU = "MISC_ACK_REALTIMEVU";
		static readonly IntPtr selMISC_ACK_REALTIMEVUHandle = Selector.GetHandle ("MISC_ACK_REALTIMEVU");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_ACK_REALTIMEVU")]
		public static int MISC_ACK_REALTIMEVU {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_ACK_REALTIMEVUHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_ACK_STREAMINGST = "MISC_ACK_STREAMINGST";
		static readonly IntPtr selMISC_ACK_STREAMINGSTHandle = Selector.GetHandle ("MISC_ACK_STREAMINGST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_ACK_STREAMINGST")]
		public static int MISC_ACK_STREAMINGST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_ACK_STREAMINGSTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SEND_ACKOK = "MISC_SEND_ACKOK";
		static readonly IntPtr selMISC_SEND_ACKOKHandle = Selector.GetHandle ("MISC_SEND_ACKOK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SEND_ACKOK")]
		public static int MISC_SEND_ACKOK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_ACKOKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMISC_SEND_ACKOK_HL = "MISC_SEND_ACKOK_HL";
		static readonly IntPtr selMISC_SEND_ACKOK_HLHandle = Selector.GetHandle ("MISC_SEND_ACKOK_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MISC_SEND_ACKOK_HL")]
		public static int MISC_SEND_ACKOK_HL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMISC_SEND_ACKOK_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMBRD_STRADVST = "NOSLMBRD_STRADVST";
		static readonly IntPtr selNOSLMBRD_STRADVSTHandle = Selector.GetHandle ("NOSLMBRD_STRADVST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMBRD_STRADVST")]
		public static int NOSLMBRD_STRADVST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMBRD_STRADVSTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMBRD_STRST = "NOSLMBRD_STRST";
		static readonly IntPtr selNOSLMBRD_STRSTHandle = Selector.GetHandle ("NOSLMBRD_STRST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMBRD_STRST")]
		public static int NOSLMBRD_STRST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMBRD_STRSTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMBRD_ADVSTREAM32_CLIPP = "NOSLMBRD_ADVSTREAM32_CLIPP";
		static readonly IntPtr selNOSLMBRD_ADVSTREAM32_CLIPPHandle = Selector.GetHandle ("NOSLMBRD_ADVSTREAM32_CLIPP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMBRD_ADVSTREAM32_CLIPP")]
		public static int NOSLMBRD_ADVSTREAM32_CLIPP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMBRD_ADVSTREAM32_CLIPPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMBRD_ADVSTREAM32_CLIPPIN = "NOSLMBRD_ADVSTREAM32_CLIPPIN";
		static readonly IntPtr selNOSLMBRD_ADVSTREAM32_CLIPPINHandle = Selector.GetHandle ("NOSLMBRD_ADVSTREAM32_CLIPPIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMBRD_ADVSTREAM32_CLIPPIN")]
		public static int NOSLMBRD_ADVSTREAM32_CLIPPIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMBRD_ADVSTREAM32_CLIPPINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMBRD_ADVSTREAM16_VU_OLD = "NOSLMBRD_ADVSTREAM16_VU_OLD";
		static readonly IntPtr selNOSLMBRD_ADVSTREAM16_VU_OLDHandle = Selector.GetHandle ("NOSLMBRD_ADVSTREAM16_VU_OLD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMBRD_ADVSTREAM16_VU_OLD")]
		public static int NOSLMBRD_ADVSTREAM16_VU_OLD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMBRD_ADVSTREAM16_VU_OLDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMBRD_ADVSTREAM16_VU_CLIPPIN = "NOSLMBRD_ADVSTREAM16_VU_CLIPPIN";
		static readonly IntPtr selNOSLMBRD_ADVSTREAM16_VU_CLIPPINHandle = Selector.GetHandle ("NOSLMBRD_ADVSTREAM16_VU_CLIPPIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMBRD_ADVSTREAM16_VU_CLIPPIN")]
		public static int NOSLMBRD_ADVSTREAM16_VU_CLIPPIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMBRD_ADVSTREAM16_VU_CLIPPINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOSLMBRD_KEEPALIVESTREAM_OLD = "NOSLMBRD_KEEPALIVESTREAM_OLD";
		static readonly IntPtr selNOSLMBRD_KEEPALIVESTREAM_OLDHandle = Selector.GetHandle ("NOSLMBRD_KEEPALIVESTREAM_OLD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSLMBRD_KEEPALIVESTREAM_OLD")]
		public static int NOSLMBRD_KEEPALIVESTREAM_OLD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSLMBRD_KEEPALIVESTREAM_OLDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_ACK_CONF = "OUTMOD_ACK_CONF";
		static readonly IntPtr selOUTMOD_ACK_CONFHandle = Selector.GetHandle ("OUTMOD_ACK_CONF");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_ACK_CONF")]
		public static int OUTMOD_ACK_CONF {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_ACK_CONFHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_ACK_DATA = "OUTMOD_ACK_DATA";
		static readonly IntPtr selOUTMOD_ACK_DATAHandle = Selector.GetHandle ("OUTMOD_ACK_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_ACK_DATA")]
		public static int OUTMOD_ACK_DATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_ACK_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_ACK_PERCEPTBLK = "OUTMOD_ACK_PERCEPTBLK";
		static readonly IntPtr selOUTMOD_ACK_PERCEPTBLKHandle = Selector.GetHandle ("OUTMOD_ACK_PERCEPTBLK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_ACK_PERCEPTBLK")]
		public static int OUTMOD_ACK_PERCEPTBLK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_ACK_PERCEPTBLKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMOD_ACK_SPKBLOCK = "OUTMOD_ACK_SPKBLOCK";
		static readonly IntPtr selOUTMOD_ACK_SPKBLOCKHandle = Selector.GetHandle ("OUTMOD_ACK_SPKBLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMOD_ACK_SPKBLOCK")]
		public static int OUTMOD_ACK_SPKBLOCK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMOD_ACK_SPKBLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPININ_ACK_DATA = "PININ_ACK_DATA";
		static readonly IntPtr selPININ_ACK_DATAHandle = Selector.GetHandle ("PININ_ACK_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PININ_ACK_DATA")]
		public static int PININ_ACK_DATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPININ_ACK_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINOUT_ACK_AMPLICONFIG = "PINOUT_ACK_AMPLICONFIG";
		static readonly IntPtr selPINOUT_ACK_AMPLICONFIGHandle = Selector.GetHandle ("PINOUT_ACK_AMPLICONFIG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINOUT_ACK_AMPLICONFIG")]
		public static int PINOUT_ACK_AMPLICONFIG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_ACK_AMPLICONFIGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINOUT_ACK_DATA = "PINOUT_ACK_DATA";
		static readonly IntPtr selPINOUT_ACK_DATAHandle = Selector.GetHandle ("PINOUT_ACK_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINOUT_ACK_DATA")]
		public static int PINOUT_ACK_DATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINOUT_ACK_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESETHW_ACK_BLOCKINFO = "PRESETHW_ACK_BLOCKINFO";
		static readonly IntPtr selPRESETHW_ACK_BLOCKINFOHandle = Selector.GetHandle ("PRESETHW_ACK_BLOCKINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESETHW_ACK_BLOCKINFO")]
		public static int PRESETHW_ACK_BLOCKINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_ACK_BLOCKINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESETHW_ACK_CURRSEL = "PRESETHW_ACK_CURRSEL";
		static readonly IntPtr selPRESETHW_ACK_CURRSELHandle = Selector.GetHandle ("PRESETHW_ACK_CURRSEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESETHW_ACK_CURRSEL")]
		public static int PRESETHW_ACK_CURRSEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETHW_ACK_CURRSELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_ACK_DATA = "PRESET_ACK_DATA";
		static readonly IntPtr selPRESET_ACK_DATAHandle = Selector.GetHandle ("PRESET_ACK_DATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESET_ACK_DATA")]
		public static int PRESET_ACK_DATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_ACK_DATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_SEND_CLEAR = "PRESET_SEND_CLEAR";
		static readonly IntPtr selPRESET_SEND_CLEARHandle = Selector.GetHandle ("PRESET_SEND_CLEAR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESET_SEND_CLEAR")]
		public static int PRESET_SEND_CLEAR {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SEND_CLEARHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_ACK_BLUETOOTH = "SECURITY_ACK_BLUETOOTH";
		static readonly IntPtr selSECURITY_ACK_BLUETOOTHHandle = Selector.GetHandle ("SECURITY_ACK_BLUETOOTH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_ACK_BLUETOOTH")]
		public static int SECURITY_ACK_BLUETOOTH {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_BLUETOOTHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_ACK_LCDPASSWORD = "SECURITY_ACK_LCDPASSWORD";
		static readonly IntPtr selSECURITY_ACK_LCDPASSWORDHandle = Selector.GetHandle ("SECURITY_ACK_LCDPASSWORD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_ACK_LCDPASSWORD")]
		public static int SECURITY_ACK_LCDPASSWORD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_LCDPASSWORDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_ACK_LOCKBLOCK = "SECURITY_ACK_LOCKBLOCK";
		static readonly IntPtr selSECURITY_ACK_LOCKBLOCKHandle = Selector.GetHandle ("SECURITY_ACK_LOCKBLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_ACK_LOCKBLOCK")]
		public static int SECURITY_ACK_LOCKBLOCK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_LOCKBLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_ACK_LOCKFUNCT = "SECURITY_ACK_LOCKFUNCT";
		static readonly IntPtr selSECURITY_ACK_LOCKFUNCTHandle = Selector.GetHandle ("SECURITY_ACK_LOCKFUNCT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_ACK_LOCKFUNCT")]
		public static int SECURITY_ACK_LOCKFUNCT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_LOCKFUNCTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSECURITY_ACK_PASSWORD = "SECURITY_ACK_PASSWORD";
		static readonly IntPtr selSECURITY_ACK_PASSWORDHandle = Selector.GetHandle ("SECURITY_ACK_PASSWORD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SECURITY_ACK_PASSWORD")]
		public static int SECURITY_ACK_PASSWORD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSECURITY_ACK_PASSWORDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOURCE_ACK_PARAMS = "SOURCE_ACK_PARAMS";
		static readonly IntPtr selSOURCE_ACK_PARAMSHandle = Selector.GetHandle ("SOURCE_ACK_PARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOURCE_ACK_PARAMS")]
		public static int SOURCE_ACK_PARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_ACK_PARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOURCE_ACK_SELSOURCE = "SOURCE_ACK_SELSOURCE";
		static readonly IntPtr selSOURCE_ACK_SELSOURCEHandle = Selector.GetHandle ("SOURCE_ACK_SELSOURCE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOURCE_ACK_SELSOURCE")]
		public static int SOURCE_ACK_SELSOURCE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_ACK_SELSOURCEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONE_ACK_IDLIST = "ZONE_ACK_IDLIST";
		static readonly IntPtr selZONE_ACK_IDLISTHandle = Selector.GetHandle ("ZONE_ACK_IDLIST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONE_ACK_IDLIST")]
		public static int ZONE_ACK_IDLIST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_ACK_IDLISTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONE_ACK_PARAMS = "ZONE_ACK_PARAMS";
		static readonly IntPtr selZONE_ACK_PARAMSHandle = Selector.GetHandle ("ZONE_ACK_PARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONE_ACK_PARAMS")]
		public static int ZONE_ACK_PARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_ACK_PARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONE_SET_PARAMS = "ZONE_SET_PARAMS";
		static readonly IntPtr selZONE_SET_PARAMSHandle = Selector.GetHandle ("ZONE_SET_PARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONE_SET_PARAMS")]
		public static int ZONE_SET_PARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_SET_PARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly IntPtr class_ptr = Class.GetHandle ("LenRcvd");
		public override IntPtr ClassHandle { get { return class_ptr; } }

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public LenRcvd () : base (NSObjectFlag.Empty)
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
		protected LenRcvd (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal LenRcvd (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}
	}
}
