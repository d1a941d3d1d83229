using System;
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon {
	public unsafe partial class DevOpcode : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLI_ACK_AVAILABLE")]
		public static int AMPLI_ACK_AVAILABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLI_ACK_AVAILABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLI_GET_AVAILABLE")]
		public static int AMPLI_GET_AVAILABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLI_GET_AVAILABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BROADCAST_ACK_WHOISTHERE")]
		public static int BROADCAST_ACK_WHOISTHERE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBROADCAST_ACK_WHOISTHEREHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BROADCAST_SEND_WHOISTHERE")]
		public static int BROADCAST_SEND_WHOISTHERE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBROADCAST_SEND_WHOISTHEREHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BROADCAST_SET_ETHINFO")]
		public static int BROADCAST_SET_ETHINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBROADCAST_SET_ETHINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEPRECATED_ACK_IDENTINFO")]
		public static int DEPRECATED_ACK_IDENTINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEPRECATED_ACK_IDENTINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEPRECATED_GET_IDENTINFO")]
		public static int DEPRECATED_GET_IDENTINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEPRECATED_GET_IDENTINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEPRECATED_SET_IDENTINFO")]
		public static int DEPRECATED_SET_IDENTINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEPRECATED_SET_IDENTINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_AMPLIMODETEST")]
		public static int DEVICE_ACK_AMPLIMODETEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_AMPLIMODETESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_ANALOGVALTEST")]
		public static int DEVICE_ACK_ANALOGVALTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_ANALOGVALTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_AUTOPOWERONTEST")]
		public static int DEVICE_ACK_AUTOPOWERONTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_AUTOPOWERONTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_AVAILABLEGPIO")]
		public static int DEVICE_ACK_AVAILABLEGPIO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_AVAILABLEGPIOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_BOARDCURRSTATUS")]
		public static int DEVICE_ACK_BOARDCURRSTATUS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_BOARDCURRSTATUSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_BOARDGAIN")]
		public static int DEVICE_ACK_BOARDGAIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_BOARDGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_DEBUGDATA")]
		public static int DEVICE_ACK_DEBUGDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_DEBUGDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_DIAGNOSTICSREC")]
		public static int DEVICE_ACK_DIAGNOSTICSREC {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_DIAGNOSTICSRECHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_DSPREADY")]
		public static int DEVICE_ACK_DSPREADY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_DSPREADYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_GPIOPARAMS")]
		public static int DEVICE_ACK_GPIOPARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_GPIOPARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_GPIOTEST")]
		public static int DEVICE_ACK_GPIOTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_GPIOTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_LOGENTRY")]
		public static int DEVICE_ACK_LOGENTRY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_LOGENTRYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_PEAKEVALTEST")]
		public static int DEVICE_ACK_PEAKEVALTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_PEAKEVALTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_POTENTIOMETERTEST")]
		public static int DEVICE_ACK_POTENTIOMETERTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_POTENTIOMETERTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_REPORTTEST")]
		public static int DEVICE_ACK_REPORTTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_REPORTTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_ACK_STATISTICS")]
		public static int DEVICE_ACK_STATISTICS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_ACK_STATISTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_ANALOGVALTEST")]
		public static int DEVICE_GET_ANALOGVALTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_ANALOGVALTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_AVAILABLEGPIO")]
		public static int DEVICE_GET_AVAILABLEGPIO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_AVAILABLEGPIOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_BOARDCURRSTATUS")]
		public static int DEVICE_GET_BOARDCURRSTATUS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_BOARDCURRSTATUSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_BOARDGAIN")]
		public static int DEVICE_GET_BOARDGAIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_BOARDGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_DEBUGDATA")]
		public static int DEVICE_GET_DEBUGDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_DEBUGDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_DIAGNOSTICSREC")]
		public static int DEVICE_GET_DIAGNOSTICSREC {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_DIAGNOSTICSRECHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_DSPREADY")]
		public static int DEVICE_GET_DSPREADY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_DSPREADYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_GPIOPARAMS")]
		public static int DEVICE_GET_GPIOPARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_GPIOPARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_LOGENTRY")]
		public static int DEVICE_GET_LOGENTRY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_LOGENTRYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_REPORTTEST")]
		public static int DEVICE_GET_REPORTTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_REPORTTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_GET_STATISTICS")]
		public static int DEVICE_GET_STATISTICS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_GET_STATISTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_AMPLIMODETEST")]
		public static int DEVICE_SET_AMPLIMODETEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_AMPLIMODETESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_AUTOPOWERONTEST")]
		public static int DEVICE_SET_AUTOPOWERONTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_AUTOPOWERONTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_BOARDGAIN")]
		public static int DEVICE_SET_BOARDGAIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_BOARDGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_CUSTOMDEFCONF")]
		public static int DEVICE_SET_CUSTOMDEFCONF {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_CUSTOMDEFCONFHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_DEBUGDATA")]
		public static int DEVICE_SET_DEBUGDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_DEBUGDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_FANSPEED")]
		public static int DEVICE_SET_FANSPEED {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_FANSPEEDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_GPIOPARAMS")]
		public static int DEVICE_SET_GPIOPARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_GPIOPARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_GPIOTEST")]
		public static int DEVICE_SET_GPIOTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_GPIOTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_GPOFIXED")]
		public static int DEVICE_SET_GPOFIXED {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_GPOFIXEDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_PEAKEVALTEST")]
		public static int DEVICE_SET_PEAKEVALTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_PEAKEVALTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_POTENTIOMETERTEST")]
		public static int DEVICE_SET_POTENTIOMETERTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_POTENTIOMETERTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_RESETSTATISTICS")]
		public static int DEVICE_SET_RESETSTATISTICS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_RESETSTATISTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_STARTDIAGNOSTICS")]
		public static int DEVICE_SET_STARTDIAGNOSTICS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_STARTDIAGNOSTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_SET_SWLOG")]
		public static int DEVICE_SET_SWLOG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_SET_SWLOGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICE_STARTTEST")]
		public static int DEVICE_STARTTEST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICE_STARTTESTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_ADVBOARDINFO")]
		public static int DEVINFO_ACK_ADVBOARDINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_ADVBOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_AUDIODATA")]
		public static int DEVINFO_ACK_AUDIODATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_AUDIODATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_BOARDINFO")]
		public static int DEVINFO_ACK_BOARDINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_BOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_FWINFO")]
		public static int DEVINFO_ACK_FWINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_FWINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_IDNAME")]
		public static int DEVINFO_ACK_IDNAME {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_IDNAMEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_INREFLVL")]
		public static int DEVINFO_ACK_INREFLVL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_INREFLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_IOINFO")]
		public static int DEVINFO_ACK_IOINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_IOINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_ACK_OUTREFLVL")]
		public static int DEVINFO_ACK_OUTREFLVL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_ACK_OUTREFLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_ADVBOARDINFO")]
		public static int DEVINFO_GET_ADVBOARDINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_ADVBOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_AUDIODATA")]
		public static int DEVINFO_GET_AUDIODATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_AUDIODATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_BOARDINFO")]
		public static int DEVINFO_GET_BOARDINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_BOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_FWINFO")]
		public static int DEVINFO_GET_FWINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_FWINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_IDNAME")]
		public static int DEVINFO_GET_IDNAME {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_IDNAMEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_INREFLVL")]
		public static int DEVINFO_GET_INREFLVL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_INREFLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_IOINFO")]
		public static int DEVINFO_GET_IOINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_IOINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_GET_OUTREFLVL")]
		public static int DEVINFO_GET_OUTREFLVL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_GET_OUTREFLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_ADVBOARDINFO")]
		public static int DEVINFO_SET_ADVBOARDINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_ADVBOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_AUDIODATA")]
		public static int DEVINFO_SET_AUDIODATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_AUDIODATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_BOARDINFO")]
		public static int DEVINFO_SET_BOARDINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_BOARDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVINFO_SET_IOINFO")]
		public static int DEVINFO_SET_IOINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVINFO_SET_IOINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DISPLAY_SEND_FREEZE")]
		public static int DISPLAY_SEND_FREEZE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDISPLAY_SEND_FREEZEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXTSERVER_ACK_CHANGETAB")]
		public static int EXTSERVER_ACK_CHANGETAB {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXTSERVER_ACK_CHANGETABHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXTSERVER_ACK_INMODDATA")]
		public static int EXTSERVER_ACK_INMODDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXTSERVER_ACK_INMODDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXTSERVER_ACK_OUTMODDATA")]
		public static int EXTSERVER_ACK_OUTMODDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXTSERVER_ACK_OUTMODDATAHandle);
			}
		}
	
		static readonly IntPtr selNOSMPC_KEEPALIVESTREAMHandle = Selector.GetHandle ("NOSMPC_KEEPALIVESTREAM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOSMPC_KEEPALIVESTREAM")]
		public static int NOSMPC_KEEPALIVESTREAM {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOSMPC_KEEPALIVESTREAMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGET_DEVONOFF_INFO_EX = "GET_DEVONOFF_INFO_EX";
		static readonly IntPtr selGET_DEVONOFF_INFO_EXHandle = Selector.GetHandle ("GET_DEVONOFF_INFO_EX");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GET_DEVONOFF_INFO_EX")]
		public static int GET_DEVONOFF_INFO_EX {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGET_DEVONOFF_INFO_EXHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSET_DHCP = "SET_DHCP";
		static readonly IntPtr selSET_DHCPHandle = Selector.GetHandle ("SET_DHCP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SET_DHCP")]
		public static int SET_DHCP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSET_DHCPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLAN7T5x_DIRECT = "LAN7T5x_DIRECT";
		static readonly IntPtr selLAN7T5x_DIRECTHandle = Selector.GetHandle ("LAN7T5x_DIRECT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LAN7T5x_DIRECT")]
		public static int LAN7T5x_DIRECT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLAN7T5x_DIRECTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLAN7T5xWIFI_SET_PAIRINGMODE = "LAN7T5xWIFI_SET_PAIRINGMODE";
		static readonly IntPtr selLAN7T5xWIFI_SET_PAIRINGMODEHandle = Selector.GetHandle ("LAN7T5xWIFI_SET_PAIRINGMODE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LAN7T5xWIFI_SET_PAIRINGMODE")]
		public static int LAN7T5xWIFI_SET_PAIRINGMODE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLAN7T5xWIFI_SET_PAIRINGMODEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBT_SET_PAIRINGMODE = "BT_SET_PAIRINGMODE";
		static readonly IntPtr selBT_SET_PAIRINGMODEHandle = Selector.GetHandle ("BT_SET_PAIRINGMODE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BT_SET_PAIRINGMODE")]
		public static int BT_SET_PAIRINGMODE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBT_SET_PAIRINGMODEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBT_CONNECT_TO = "BT_CONNECT_TO";
		static readonly IntPtr selBT_CONNECT_TOHandle = Selector.GetHandle ("BT_CONNECT_TO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BT_CONNECT_TO")]
		public static int BT_CONNECT_TO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBT_CONNECT_TOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBT_SET_PINCODE = "BT_SET_PINCODE";
		static readonly IntPtr selBT_SET_PINCODEHandle = Selector.GetHandle ("BT_SET_PINCODE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BT_SET_PINCODE")]
		public static int BT_SET_PINCODE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBT_SET_PINCODEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSPEAKER_SET_OVERLAY_ENABLE = "SPEAKER_SET_OVERLAY_ENABLE";
		static readonly IntPtr selSPEAKER_SET_OVERLAY_ENABLEHandle = Selector.GetHandle ("SPEAKER_SET_OVERLAY_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SPEAKER_SET_OVERLAY_ENABLE")]
		public static int SPEAKER_SET_OVERLAY_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSPEAKER_SET_OVERLAY_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selXO_SET_ENABLE = "XO_SET_ENABLE";
		static readonly IntPtr selXO_SET_ENABLEHandle = Selector.GetHandle ("XO_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("XO_SET_ENABLE")]
		public static int XO_SET_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selXO_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selANCIIR_SET_ENABLE = "ANCIIR_SET_ENABLE";
		static readonly IntPtr selANCIIR_SET_ENABLEHandle = Selector.GetHandle ("ANCIIR_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ANCIIR_SET_ENABLE")]
		public static int ANCIIR_SET_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selANCIIR_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selVBASS_SET_ENABLE = "VBASS_SET_ENABLE";
		static readonly IntPtr selVBASS_SET_ENABLEHandle = Selector.GetHandle ("VBASS_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("VBASS_SET_ENABLE")]
		public static int VBASS_SET_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selVBASS_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAUDIO3D_SET_ENABLE = "AUDIO3D_SET_ENABLE";
		static readonly IntPtr selAUDIO3D_SET_ENABLEHandle = Selector.GetHandle ("AUDIO3D_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AUDIO3D_SET_ENABLE")]
		public static int AUDIO3D_SET_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAUDIO3D_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNMASK_SET_ENABLE = "NMASK_SET_ENABLE";
		static readonly IntPtr selNMASK_SET_ENABLEHandle = Selector.GetHandle ("NMASK_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NMASK_SET_ENABLE")]
		public static int NMASK_SET_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNMASK_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selANC_SET_ENABLE = "ANC_SET_ENABLE";
		static readonly IntPtr selANC_SET_ENABLEHandle = Selector.GetHandle ("ANC_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ANC_SET_ENABLE")]
		public static int ANC_SET_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selANC_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEQ_DYNAMIC_SET_ENABLE = "EQ_DYNAMIC_SET_ENABLE";
		static readonly IntPtr selEQ_DYNAMIC_SET_ENABLEHandle = Selector.GetHandle ("EQ_DYNAMIC_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EQ_DYNAMIC_SET_ENABLE")]
		public static int EQ_DYNAMIC_SET_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEQ_DYNAMIC_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_HPF_SET_ENABLE = "PERCEPT_HPF_SET_ENABLE";
		static readonly IntPtr selPERCEPT_HPF_SET_ENABLEHandle = Selector.GetHandle ("PERCEPT_HPF_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_HPF_SET_ENABLE")]
		public static int PERCEPT_HPF_SET_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_HPF_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINMOD_SET_ENABLE = "INMOD_SET_ENABLE";
		static readonly IntPtr selINMOD_SET_ENABLEHandle = Selector.GetHandle ("INMOD_SET_ENABLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INMOD_SET_ENABLE")]
		public static int INMOD_SET_ENABLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINMOD_SET_ENABLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPEQ_BYPASS = "PEQ_BYPASS";
		static readonly IntPtr selPEQ_BYPASSHandle = Selector.GetHandle ("PEQ_BYPASS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PEQ_BYPASS")]
		public static int PEQ_BYPASS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPEQ_BYPASSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selVIRTUAL_BASS_BYPASS = "VIRTUAL_BASS_BYPASS";
		static readonly IntPtr selVIRTUAL_BASS_BYPASSHandle = Selector.GetHandle ("VIRTUAL_BASS_BYPASS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("VIRTUAL_BASS_BYPASS")]
		public static int VIRTUAL_BASS_BYPASS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selVIRTUAL_BASS_BYPASSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOISE_MASKING_BYPASS = "NOISE_MASKING_BYPASS";
		static readonly IntPtr selNOISE_MASKING_BYPASSHandle = Selector.GetHandle ("NOISE_MASKING_BYPASS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOISE_MASKING_BYPASS")]
		public static int NOISE_MASKING_BYPASS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOISE_MASKING_BYPASSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selANC_BYPASS = "ANC_BYPASS";
		static readonly IntPtr selANC_BYPASSHandle = Selector.GetHandle ("ANC_BYPASS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ANC_BYPASS")]
		public static int ANC_BYPASS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selANC_BYPASSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAUDIO3D_BYPASS = "AUDIO3D_BYPASS";
		static readonly IntPtr selAUDIO3D_BYPASSHandle = Selector.GetHandle ("AUDIO3D_BYPASS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AUDIO3D_BYPASS")]
		public static int AUDIO3D_BYPASS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAUDIO3D_BYPASSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPEQ_MUTING = "PEQ_MUTING";
		static readonly IntPtr selPEQ_MUTINGHandle = Selector.GetHandle ("PEQ_MUTING");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PEQ_MUTING")]
		public static int PEQ_MUTING {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPEQ_MUTINGHandle);
			}
		}
}
}
