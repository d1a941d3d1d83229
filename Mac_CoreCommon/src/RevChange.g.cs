using System;
using System.ComponentModel;
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon {
	[Register ("RevChange", true)]
	public unsafe class RevChange : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selACTIVATEALL = "ACTIVATEALL";
		static readonly IntPtr selACTIVATEALLHandle = Selector.GetHandle ("ACTIVATEALL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ACTIVATEALL")]
		public static int ACTIVATEALL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selACTIVATEALLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selADMINMANLEVEL = "ADMINMANLEVEL";
		static readonly IntPtr selADMINMANLEVELHandle = Selector.GetHandle ("ADMINMANLEVEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ADMINMANLEVEL")]
		public static int ADMINMANLEVEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selADMINMANLEVELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selADVBOARDINFO_CTRL = "ADVBOARDINFO_CTRL";
		static readonly IntPtr selADVBOARDINFO_CTRLHandle = Selector.GetHandle ("ADVBOARDINFO_CTRL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ADVBOARDINFO_CTRL")]
		public static int ADVBOARDINFO_CTRL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selADVBOARDINFO_CTRLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selALLDATAINPRESET = "ALLDATAINPRESET";
		static readonly IntPtr selALLDATAINPRESETHandle = Selector.GetHandle ("ALLDATAINPRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ALLDATAINPRESET")]
		public static int ALLDATAINPRESET {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selALLDATAINPRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLAVAILABLELIST = "AMPLAVAILABLELIST";
		static readonly IntPtr selAMPLAVAILABLELISTHandle = Selector.GetHandle ("AMPLAVAILABLELIST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLAVAILABLELIST")]
		public static int AMPLAVAILABLELIST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLAVAILABLELISTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLICONFIGURATION = "AMPLICONFIGURATION";
		static readonly IntPtr selAMPLICONFIGURATIONHandle = Selector.GetHandle ("AMPLICONFIGURATION");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLICONFIGURATION")]
		public static int AMPLICONFIGURATION {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLICONFIGURATIONHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLIENABLE_osLV = "AMPLIENABLE_osLV";
		static readonly IntPtr selAMPLIENABLE_osLVHandle = Selector.GetHandle ("AMPLIENABLE_osLV");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLIENABLE_osLV")]
		public static int AMPLIENABLE_osLV {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLIENABLE_osLVHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLIMODEonBRDINFO = "AMPLIMODEonBRDINFO";
		static readonly IntPtr selAMPLIMODEonBRDINFOHandle = Selector.GetHandle ("AMPLIMODEonBRDINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLIMODEonBRDINFO")]
		public static int AMPLIMODEonBRDINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLIMODEonBRDINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLINOTREADY_NOTIFY = "AMPLINOTREADY_NOTIFY";
		static readonly IntPtr selAMPLINOTREADY_NOTIFYHandle = Selector.GetHandle ("AMPLINOTREADY_NOTIFY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLINOTREADY_NOTIFY")]
		public static int AMPLINOTREADY_NOTIFY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLINOTREADY_NOTIFYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLISTANDBY = "AMPLISTANDBY";
		static readonly IntPtr selAMPLISTANDBYHandle = Selector.GetHandle ("AMPLISTANDBY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLISTANDBY")]
		public static int AMPLISTANDBY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLISTANDBYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLI_InIMPEDENCE = "AMPLI_InIMPEDENCE";
		static readonly IntPtr selAMPLI_InIMPEDENCEHandle = Selector.GetHandle ("AMPLI_InIMPEDENCE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLI_InIMPEDENCE")]
		public static int AMPLI_InIMPEDENCE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLI_InIMPEDENCEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMPLI_PINAUX = "AMPLI_PINAUX";
		static readonly IntPtr selAMPLI_PINAUXHandle = Selector.GetHandle ("AMPLI_PINAUX");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AMPLI_PINAUX")]
		public static int AMPLI_PINAUX {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMPLI_PINAUXHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selANCADPTFILTER = "ANCADPTFILTER";
		static readonly IntPtr selANCADPTFILTERHandle = Selector.GetHandle ("ANCADPTFILTER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ANCADPTFILTER")]
		public static int ANCADPTFILTER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selANCADPTFILTERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selANCEVALWMODE = "ANCEVALWMODE";
		static readonly IntPtr selANCEVALWMODEHandle = Selector.GetHandle ("ANCEVALWMODE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ANCEVALWMODE")]
		public static int ANCEVALWMODE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selANCEVALWMODEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selANC_XIR = "ANC_XIR";
		static readonly IntPtr selANC_XIRHandle = Selector.GetHandle ("ANC_XIR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ANC_XIR")]
		public static int ANC_XIR {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selANC_XIRHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selARCHCUSTOM = "ARCHCUSTOM";
		static readonly IntPtr selARCHCUSTOMHandle = Selector.GetHandle ("ARCHCUSTOM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ARCHCUSTOM")]
		public static int ARCHCUSTOM {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selARCHCUSTOMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selARCHCUSTOM2 = "ARCHCUSTOM2";
		static readonly IntPtr selARCHCUSTOM2Handle = Selector.GetHandle ("ARCHCUSTOM2");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ARCHCUSTOM2")]
		public static int ARCHCUSTOM2 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selARCHCUSTOM2Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selARCHCUSTOM_REMDELAYIN = "ARCHCUSTOM_REMDELAYIN";
		static readonly IntPtr selARCHCUSTOM_REMDELAYINHandle = Selector.GetHandle ("ARCHCUSTOM_REMDELAYIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ARCHCUSTOM_REMDELAYIN")]
		public static int ARCHCUSTOM_REMDELAYIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selARCHCUSTOM_REMDELAYINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selASYNCMSG = "ASYNCMSG";
		static readonly IntPtr selASYNCMSGHandle = Selector.GetHandle ("ASYNCMSG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ASYNCMSG")]
		public static int ASYNCMSG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selASYNCMSGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selATTACKTIME = "ATTACKTIME";
		static readonly IntPtr selATTACKTIMEHandle = Selector.GetHandle ("ATTACKTIME");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ATTACKTIME")]
		public static int ATTACKTIME {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selATTACKTIMEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAUDIO3D = "AUDIO3D";
		static readonly IntPtr selAUDIO3DHandle = Selector.GetHandle ("AUDIO3D");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AUDIO3D")]
		public static int AUDIO3D {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAUDIO3DHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAUDIO3D_3RDPART = "AUDIO3D_3RDPART";
		static readonly IntPtr selAUDIO3D_3RDPARTHandle = Selector.GetHandle ("AUDIO3D_3RDPART");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AUDIO3D_3RDPART")]
		public static int AUDIO3D_3RDPART {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAUDIO3D_3RDPARTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAUDIO3D_RACEXO = "AUDIO3D_RACEXO";
		static readonly IntPtr selAUDIO3D_RACEXOHandle = Selector.GetHandle ("AUDIO3D_RACEXO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AUDIO3D_RACEXO")]
		public static int AUDIO3D_RACEXO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAUDIO3D_RACEXOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAUTOEQIDENT = "AUTOEQIDENT";
		static readonly IntPtr selAUTOEQIDENTHandle = Selector.GetHandle ("AUTOEQIDENT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AUTOEQIDENT")]
		public static int AUTOEQIDENT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAUTOEQIDENTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAVTHERMMALMONITOR = "AVTHERMMALMONITOR";
		static readonly IntPtr selAVTHERMMALMONITORHandle = Selector.GetHandle ("AVTHERMMALMONITOR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("AVTHERMMALMONITOR")]
		public static int AVTHERMMALMONITOR {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAVTHERMMALMONITORHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBALUNBAL_NEWSTATE = "BALUNBAL_NEWSTATE";
		static readonly IntPtr selBALUNBAL_NEWSTATEHandle = Selector.GetHandle ("BALUNBAL_NEWSTATE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BALUNBAL_NEWSTATE")]
		public static int BALUNBAL_NEWSTATE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBALUNBAL_NEWSTATEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBLOCK_NUMCHMAX = "BLOCK_NUMCHMAX";
		static readonly IntPtr selBLOCK_NUMCHMAXHandle = Selector.GetHandle ("BLOCK_NUMCHMAX");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BLOCK_NUMCHMAX")]
		public static int BLOCK_NUMCHMAX {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBLOCK_NUMCHMAXHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBLUETOOTHPARAMS = "BLUETOOTHPARAMS";
		static readonly IntPtr selBLUETOOTHPARAMSHandle = Selector.GetHandle ("BLUETOOTHPARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BLUETOOTHPARAMS")]
		public static int BLUETOOTHPARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBLUETOOTHPARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBLUETOOTHPSWD = "BLUETOOTHPSWD";
		static readonly IntPtr selBLUETOOTHPSWDHandle = Selector.GetHandle ("BLUETOOTHPSWD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BLUETOOTHPSWD")]
		public static int BLUETOOTHPSWD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBLUETOOTHPSWDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBLUETOOTHUPDFW = "BLUETOOTHUPDFW";
		static readonly IntPtr selBLUETOOTHUPDFWHandle = Selector.GetHandle ("BLUETOOTHUPDFW");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BLUETOOTHUPDFW")]
		public static int BLUETOOTHUPDFW {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBLUETOOTHUPDFWHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBLUETOOTH_CHECKHEADER = "BLUETOOTH_CHECKHEADER";
		static readonly IntPtr selBLUETOOTH_CHECKHEADERHandle = Selector.GetHandle ("BLUETOOTH_CHECKHEADER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BLUETOOTH_CHECKHEADER")]
		public static int BLUETOOTH_CHECKHEADER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBLUETOOTH_CHECKHEADERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBOARD_FAMILY = "BOARD_FAMILY";
		static readonly IntPtr selBOARD_FAMILYHandle = Selector.GetHandle ("BOARD_FAMILY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BOARD_FAMILY")]
		public static int BOARD_FAMILY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBOARD_FAMILYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBTAUDIO = "BTAUDIO";
		static readonly IntPtr selBTAUDIOHandle = Selector.GetHandle ("BTAUDIO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BTAUDIO")]
		public static int BTAUDIO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBTAUDIOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBTDEVICENAME = "BTDEVICENAME";
		static readonly IntPtr selBTDEVICENAMEHandle = Selector.GetHandle ("BTDEVICENAME");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BTDEVICENAME")]
		public static int BTDEVICENAME {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBTDEVICENAMEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBTMODEL = "BTMODEL";
		static readonly IntPtr selBTMODELHandle = Selector.GetHandle ("BTMODEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BTMODEL")]
		public static int BTMODEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBTMODELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBYPASSALLMSG = "BYPASSALLMSG";
		static readonly IntPtr selBYPASSALLMSGHandle = Selector.GetHandle ("BYPASSALLMSG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("BYPASSALLMSG")]
		public static int BYPASSALLMSG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBYPASSALLMSGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCHANNELSOLO = "CHANNELSOLO";
		static readonly IntPtr selCHANNELSOLOHandle = Selector.GetHandle ("CHANNELSOLO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CHANNELSOLO")]
		public static int CHANNELSOLO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCHANNELSOLOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCHANNELSOLO_ONDSP = "CHANNELSOLO_ONDSP";
		static readonly IntPtr selCHANNELSOLO_ONDSPHandle = Selector.GetHandle ("CHANNELSOLO_ONDSP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CHANNELSOLO_ONDSP")]
		public static int CHANNELSOLO_ONDSP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCHANNELSOLO_ONDSPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCHECKIMPORT = "CHECKIMPORT";
		static readonly IntPtr selCHECKIMPORTHandle = Selector.GetHandle ("CHECKIMPORT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CHECKIMPORT")]
		public static int CHECKIMPORT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCHECKIMPORTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCLIPPINIO = "CLIPPINIO";
		static readonly IntPtr selCLIPPINIOHandle = Selector.GetHandle ("CLIPPINIO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CLIPPINIO")]
		public static int CLIPPINIO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCLIPPINIOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCLOCKDSPwhenREADY = "CLOCKDSPwhenREADY";
		static readonly IntPtr selCLOCKDSPwhenREADYHandle = Selector.GetHandle ("CLOCKDSPwhenREADY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CLOCKDSPwhenREADY")]
		public static int CLOCKDSPwhenREADY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCLOCKDSPwhenREADYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCODECGAINOUT = "CODECGAINOUT";
		static readonly IntPtr selCODECGAINOUTHandle = Selector.GetHandle ("CODECGAINOUT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CODECGAINOUT")]
		public static int CODECGAINOUT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCODECGAINOUTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCODECLOCK = "CODECLOCK";
		static readonly IntPtr selCODECLOCKHandle = Selector.GetHandle ("CODECLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CODECLOCK")]
		public static int CODECLOCK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCODECLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCODEC_BALUNBAL = "CODEC_BALUNBAL";
		static readonly IntPtr selCODEC_BALUNBALHandle = Selector.GetHandle ("CODEC_BALUNBAL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CODEC_BALUNBAL")]
		public static int CODEC_BALUNBAL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCODEC_BALUNBALHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCODEC_REFfromDEVICE = "CODEC_REFfromDEVICE";
		static readonly IntPtr selCODEC_REFfromDEVICEHandle = Selector.GetHandle ("CODEC_REFfromDEVICE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CODEC_REFfromDEVICE")]
		public static int CODEC_REFfromDEVICE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCODEC_REFfromDEVICEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCODEC_VOLTREF = "CODEC_VOLTREF";
		static readonly IntPtr selCODEC_VOLTREFHandle = Selector.GetHandle ("CODEC_VOLTREF");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CODEC_VOLTREF")]
		public static int CODEC_VOLTREF {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCODEC_VOLTREFHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCPULOAD = "CPULOAD";
		static readonly IntPtr selCPULOADHandle = Selector.GetHandle ("CPULOAD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CPULOAD")]
		public static int CPULOAD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCPULOADHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selCREATEFW_MULTISEL = "CREATEFW_MULTISEL";
		static readonly IntPtr selCREATEFW_MULTISELHandle = Selector.GetHandle ("CREATEFW_MULTISEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("CREATEFW_MULTISEL")]
		public static int CREATEFW_MULTISEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selCREATEFW_MULTISELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDAUGHTERSN = "DAUGHTERSN";
		static readonly IntPtr selDAUGHTERSNHandle = Selector.GetHandle ("DAUGHTERSN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DAUGHTERSN")]
		public static int DAUGHTERSN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDAUGHTERSNHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEBUGVAR = "DEBUGVAR";
		static readonly IntPtr selDEBUGVARHandle = Selector.GetHandle ("DEBUGVAR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEBUGVAR")]
		public static int DEBUGVAR {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEBUGVARHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICEBITCHANGE = "DEVICEBITCHANGE";
		static readonly IntPtr selDEVICEBITCHANGEHandle = Selector.GetHandle ("DEVICEBITCHANGE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICEBITCHANGE")]
		public static int DEVICEBITCHANGE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICEBITCHANGEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVICEGAIN = "DEVICEGAIN";
		static readonly IntPtr selDEVICEGAINHandle = Selector.GetHandle ("DEVICEGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVICEGAIN")]
		public static int DEVICEGAIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVICEGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVLOG_MOREINFO = "DEVLOG_MOREINFO";
		static readonly IntPtr selDEVLOG_MOREINFOHandle = Selector.GetHandle ("DEVLOG_MOREINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVLOG_MOREINFO")]
		public static int DEVLOG_MOREINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVLOG_MOREINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVLOG_MOREINFO2 = "DEVLOG_MOREINFO2";
		static readonly IntPtr selDEVLOG_MOREINFO2Handle = Selector.GetHandle ("DEVLOG_MOREINFO2");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVLOG_MOREINFO2")]
		public static int DEVLOG_MOREINFO2 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVLOG_MOREINFO2Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDEVLOG_MOREINFO3 = "DEVLOG_MOREINFO3";
		static readonly IntPtr selDEVLOG_MOREINFO3Handle = Selector.GetHandle ("DEVLOG_MOREINFO3");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DEVLOG_MOREINFO3")]
		public static int DEVLOG_MOREINFO3 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDEVLOG_MOREINFO3Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDHCPINFO_onDISCOVERY = "DHCPINFO_onDISCOVERY";
		static readonly IntPtr selDHCPINFO_onDISCOVERYHandle = Selector.GetHandle ("DHCPINFO_onDISCOVERY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DHCPINFO_onDISCOVERY")]
		public static int DHCPINFO_onDISCOVERY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDHCPINFO_onDISCOVERYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDIGITALPRESENCE_fromCHANNEL = "DIGITALPRESENCE_fromCHANNEL";
		static readonly IntPtr selDIGITALPRESENCE_fromCHANNELHandle = Selector.GetHandle ("DIGITALPRESENCE_fromCHANNEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DIGITALPRESENCE_fromCHANNEL")]
		public static int DIGITALPRESENCE_fromCHANNEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDIGITALPRESENCE_fromCHANNELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDOUBLEFACTORYDEF = "DOUBLEFACTORYDEF";
		static readonly IntPtr selDOUBLEFACTORYDEFHandle = Selector.GetHandle ("DOUBLEFACTORYDEF");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("DOUBLEFACTORYDEF")]
		public static int DOUBLEFACTORYDEF {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDOUBLEFACTORYDEFHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selENABLEFACTORYDEF = "ENABLEFACTORYDEF";
		static readonly IntPtr selENABLEFACTORYDEFHandle = Selector.GetHandle ("ENABLEFACTORYDEF");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ENABLEFACTORYDEF")]
		public static int ENABLEFACTORYDEF {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selENABLEFACTORYDEFHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selENDSYNCMSG = "ENDSYNCMSG";
		static readonly IntPtr selENDSYNCMSGHandle = Selector.GetHandle ("ENDSYNCMSG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ENDSYNCMSG")]
		public static int ENDSYNCMSG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selENDSYNCMSGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selENDUPDFW_DISCOVERY = "ENDUPDFW_DISCOVERY";
		static readonly IntPtr selENDUPDFW_DISCOVERYHandle = Selector.GetHandle ("ENDUPDFW_DISCOVERY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ENDUPDFW_DISCOVERY")]
		public static int ENDUPDFW_DISCOVERY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selENDUPDFW_DISCOVERYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEQDYN = "EQDYN";
		static readonly IntPtr selEQDYNHandle = Selector.GetHandle ("EQDYN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EQDYN")]
		public static int EQDYN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEQDYNHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEQIN2 = "EQIN2";
		static readonly IntPtr selEQIN2Handle = Selector.GetHandle ("EQIN2");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EQIN2")]
		public static int EQIN2 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEQIN2Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEQPARAMS_MEMOPT = "EQPARAMS_MEMOPT";
		static readonly IntPtr selEQPARAMS_MEMOPTHandle = Selector.GetHandle ("EQPARAMS_MEMOPT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EQPARAMS_MEMOPT")]
		public static int EQPARAMS_MEMOPT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEQPARAMS_MEMOPTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selETHINFOinTCP = "ETHINFOinTCP";
		static readonly IntPtr selETHINFOinTCPHandle = Selector.GetHandle ("ETHINFOinTCP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ETHINFOinTCP")]
		public static int ETHINFOinTCP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selETHINFOinTCPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXPORTDSPLOG = "EXPORTDSPLOG";
		static readonly IntPtr selEXPORTDSPLOGHandle = Selector.GetHandle ("EXPORTDSPLOG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("EXPORTDSPLOG")]
		public static int EXPORTDSPLOG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXPORTDSPLOGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFANCONTROL = "FANCONTROL";
		static readonly IntPtr selFANCONTROLHandle = Selector.GetHandle ("FANCONTROL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FANCONTROL")]
		public static int FANCONTROL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFANCONTROLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFIRFREQ_BUGFIXING = "FIRFREQ_BUGFIXING";
		static readonly IntPtr selFIRFREQ_BUGFIXINGHandle = Selector.GetHandle ("FIRFREQ_BUGFIXING");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FIRFREQ_BUGFIXING")]
		public static int FIRFREQ_BUGFIXING {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFIRFREQ_BUGFIXINGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFIRSIZEOF_MEMOPT = "FIRSIZEOF_MEMOPT";
		static readonly IntPtr selFIRSIZEOF_MEMOPTHandle = Selector.GetHandle ("FIRSIZEOF_MEMOPT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FIRSIZEOF_MEMOPT")]
		public static int FIRSIZEOF_MEMOPT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFIRSIZEOF_MEMOPTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFIR_UPDATING = "FIR_UPDATING";
		static readonly IntPtr selFIR_UPDATINGHandle = Selector.GetHandle ("FIR_UPDATING");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FIR_UPDATING")]
		public static int FIR_UPDATING {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFIR_UPDATINGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFIXEDGPO = "FIXEDGPO";
		static readonly IntPtr selFIXEDGPOHandle = Selector.GetHandle ("FIXEDGPO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FIXEDGPO")]
		public static int FIXEDGPO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFIXEDGPOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFIXHWREVISION = "FIXHWREVISION";
		static readonly IntPtr selFIXHWREVISIONHandle = Selector.GetHandle ("FIXHWREVISION");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FIXHWREVISION")]
		public static int FIXHWREVISION {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFIXHWREVISIONHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFRAMESIZE = "FRAMESIZE";
		static readonly IntPtr selFRAMESIZEHandle = Selector.GetHandle ("FRAMESIZE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FRAMESIZE")]
		public static int FRAMESIZE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFRAMESIZEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFREEZEDISPLAY = "FREEZEDISPLAY";
		static readonly IntPtr selFREEZEDISPLAYHandle = Selector.GetHandle ("FREEZEDISPLAY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FREEZEDISPLAY")]
		public static int FREEZEDISPLAY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFREEZEDISPLAYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFWANC = "FWANC";
		static readonly IntPtr selFWANCHandle = Selector.GetHandle ("FWANC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FWANC")]
		public static int FWANC {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFWANCHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFWDWNGRADECOMP = "FWDWNGRADECOMP";
		static readonly IntPtr selFWDWNGRADECOMPHandle = Selector.GetHandle ("FWDWNGRADECOMP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FWDWNGRADECOMP")]
		public static int FWDWNGRADECOMP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFWDWNGRADECOMPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFWPATCH_REV = "FWPATCH_REV";
		static readonly IntPtr selFWPATCH_REVHandle = Selector.GetHandle ("FWPATCH_REV");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FWPATCH_REV")]
		public static int FWPATCH_REV {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFWPATCH_REVHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFWREVCOMPATIBILITY = "FWREVCOMPATIBILITY";
		static readonly IntPtr selFWREVCOMPATIBILITYHandle = Selector.GetHandle ("FWREVCOMPATIBILITY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FWREVCOMPATIBILITY")]
		public static int FWREVCOMPATIBILITY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFWREVCOMPATIBILITYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGAININ_HWPRESET = "GAININ_HWPRESET";
		static readonly IntPtr selGAININ_HWPRESETHandle = Selector.GetHandle ("GAININ_HWPRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GAININ_HWPRESET")]
		public static int GAININ_HWPRESET {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGAININ_HWPRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGAIN_inZONEROW = "GAIN_inZONEROW";
		static readonly IntPtr selGAIN_inZONEROWHandle = Selector.GetHandle ("GAIN_inZONEROW");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GAIN_inZONEROW")]
		public static int GAIN_inZONEROW {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGAIN_inZONEROWHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGENERATE_HOLDTYPE = "GENERATE_HOLDTYPE";
		static readonly IntPtr selGENERATE_HOLDTYPEHandle = Selector.GetHandle ("GENERATE_HOLDTYPE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GENERATE_HOLDTYPE")]
		public static int GENERATE_HOLDTYPE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGENERATE_HOLDTYPEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGENERATE_SWEEP = "GENERATE_SWEEP";
		static readonly IntPtr selGENERATE_SWEEPHandle = Selector.GetHandle ("GENERATE_SWEEP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GENERATE_SWEEP")]
		public static int GENERATE_SWEEP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGENERATE_SWEEPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGETMASTERGAIN = "GETMASTERGAIN";
		static readonly IntPtr selGETMASTERGAINHandle = Selector.GetHandle ("GETMASTERGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GETMASTERGAIN")]
		public static int GETMASTERGAIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGETMASTERGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGPIO_CONFIG = "GPIO_CONFIG";
		static readonly IntPtr selGPIO_CONFIGHandle = Selector.GetHandle ("GPIO_CONFIG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GPIO_CONFIG")]
		public static int GPIO_CONFIG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGPIO_CONFIGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selGPIO_PARAMS = "GPIO_PARAMS";
		static readonly IntPtr selGPIO_PARAMSHandle = Selector.GetHandle ("GPIO_PARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("GPIO_PARAMS")]
		public static int GPIO_PARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selGPIO_PARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOLNEREX_MANTEST_LED = "SOLNEREX_MANTEST_LED";
		static readonly IntPtr selSOLNEREX_MANTEST_LEDHandle = Selector.GetHandle ("SOLNEREX_MANTEST_LED");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOLNEREX_MANTEST_LED")]
		public static int SOLNEREX_MANTEST_LED {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOLNEREX_MANTEST_LEDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOLNEREX_MANTEST_STANDBY = "SOLNEREX_MANTEST_STANDBY";
		static readonly IntPtr selSOLNEREX_MANTEST_STANDBYHandle = Selector.GetHandle ("SOLNEREX_MANTEST_STANDBY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOLNEREX_MANTEST_STANDBY")]
		public static int SOLNEREX_MANTEST_STANDBY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOLNEREX_MANTEST_STANDBYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selHIDDENBLOCKS = "HIDDENBLOCKS";
		static readonly IntPtr selHIDDENBLOCKSHandle = Selector.GetHandle ("HIDDENBLOCKS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("HIDDENBLOCKS")]
		public static int HIDDENBLOCKS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selHIDDENBLOCKSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selHLMSG = "HLMSG";
		static readonly IntPtr selHLMSGHandle = Selector.GetHandle ("HLMSG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("HLMSG")]
		public static int HLMSG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selHLMSGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selHWPRESET = "HWPRESET";
		static readonly IntPtr selHWPRESETHandle = Selector.GetHandle ("HWPRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("HWPRESET")]
		public static int HWPRESET {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selHWPRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENTANC_SAVEADAPTFILTER = "IDENTANC_SAVEADAPTFILTER";
		static readonly IntPtr selIDENTANC_SAVEADAPTFILTERHandle = Selector.GetHandle ("IDENTANC_SAVEADAPTFILTER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENTANC_SAVEADAPTFILTER")]
		public static int IDENTANC_SAVEADAPTFILTER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENTANC_SAVEADAPTFILTERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENTIFYonBOOTLOADER = "IDENTIFYonBOOTLOADER";
		static readonly IntPtr selIDENTIFYonBOOTLOADERHandle = Selector.GetHandle ("IDENTIFYonBOOTLOADER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENTIFYonBOOTLOADER")]
		public static int IDENTIFYonBOOTLOADER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENTIFYonBOOTLOADERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_CHOICECHANNEL = "IDENT_CHOICECHANNEL";
		static readonly IntPtr selIDENT_CHOICECHANNELHandle = Selector.GetHandle ("IDENT_CHOICECHANNEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_CHOICECHANNEL")]
		public static int IDENT_CHOICECHANNEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_CHOICECHANNELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_GENERICMIC = "IDENT_GENERICMIC";
		static readonly IntPtr selIDENT_GENERICMICHandle = Selector.GetHandle ("IDENT_GENERICMIC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_GENERICMIC")]
		public static int IDENT_GENERICMIC {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_GENERICMICHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_GETIRINFO = "IDENT_GETIRINFO";
		static readonly IntPtr selIDENT_GETIRINFOHandle = Selector.GetHandle ("IDENT_GETIRINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_GETIRINFO")]
		public static int IDENT_GETIRINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_GETIRINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_GETIRLEN = "IDENT_GETIRLEN";
		static readonly IntPtr selIDENT_GETIRLENHandle = Selector.GetHandle ("IDENT_GETIRLEN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_GETIRLEN")]
		public static int IDENT_GETIRLEN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_GETIRLENHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_LICENCECHECK = "IDENT_LICENCECHECK";
		static readonly IntPtr selIDENT_LICENCECHECKHandle = Selector.GetHandle ("IDENT_LICENCECHECK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_LICENCECHECK")]
		public static int IDENT_LICENCECHECK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_LICENCECHECKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_LOADFROMBOARD = "IDENT_LOADFROMBOARD";
		static readonly IntPtr selIDENT_LOADFROMBOARDHandle = Selector.GetHandle ("IDENT_LOADFROMBOARD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_LOADFROMBOARD")]
		public static int IDENT_LOADFROMBOARD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_LOADFROMBOARDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIDENT_NEWPARAM = "IDENT_NEWPARAM";
		static readonly IntPtr selIDENT_NEWPARAMHandle = Selector.GetHandle ("IDENT_NEWPARAM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IDENT_NEWPARAM")]
		public static int IDENT_NEWPARAM {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIDENT_NEWPARAMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIFIR = "IFIR";
		static readonly IntPtr selIFIRHandle = Selector.GetHandle ("IFIR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IFIR")]
		public static int IFIR {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIFIRHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIMPEXPDEV_BUGFIXING = "IMPEXPDEV_BUGFIXING";
		static readonly IntPtr selIMPEXPDEV_BUGFIXINGHandle = Selector.GetHandle ("IMPEXPDEV_BUGFIXING");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IMPEXPDEV_BUGFIXING")]
		public static int IMPEXPDEV_BUGFIXING {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIMPEXPDEV_BUGFIXINGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIMPORTEXPORTPRESET = "IMPORTEXPORTPRESET";
		static readonly IntPtr selIMPORTEXPORTPRESETHandle = Selector.GetHandle ("IMPORTEXPORTPRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IMPORTEXPORTPRESET")]
		public static int IMPORTEXPORTPRESET {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIMPORTEXPORTPRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selINVPHASE_onGAIN = "INVPHASE_onGAIN";
		static readonly IntPtr selINVPHASE_onGAINHandle = Selector.GetHandle ("INVPHASE_onGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("INVPHASE_onGAIN")]
		public static int INVPHASE_onGAIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selINVPHASE_onGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIRperLEVELCHECK = "IRperLEVELCHECK";
		static readonly IntPtr selIRperLEVELCHECKHandle = Selector.GetHandle ("IRperLEVELCHECK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IRperLEVELCHECK")]
		public static int IRperLEVELCHECK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIRperLEVELCHECKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIsDMAT_FLAG = "IsDMAT_FLAG";
		static readonly IntPtr selIsDMAT_FLAGHandle = Selector.GetHandle ("IsDMAT_FLAG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("IsDMAT_FLAG")]
		public static int IsDMAT_FLAG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIsDMAT_FLAGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLATESTSWREVCHANGE = "LATESTSWREVCHANGE";
		static readonly IntPtr selLATESTSWREVCHANGEHandle = Selector.GetHandle ("LATESTSWREVCHANGE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LATESTSWREVCHANGE")]
		public static int LATESTSWREVCHANGE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLATESTSWREVCHANGEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLCDPASSWORD = "LCDPASSWORD";
		static readonly IntPtr selLCDPASSWORDHandle = Selector.GetHandle ("LCDPASSWORD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LCDPASSWORD")]
		public static int LCDPASSWORD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLCDPASSWORDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIBGAINLIST = "LIBGAINLIST";
		static readonly IntPtr selLIBGAINLISTHandle = Selector.GetHandle ("LIBGAINLIST");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIBGAINLIST")]
		public static int LIBGAINLIST {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIBGAINLISTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLICENCE = "LICENCE";
		static readonly IntPtr selLICENCEHandle = Selector.GetHandle ("LICENCE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LICENCE")]
		public static int LICENCE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLICENCEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLINKBLOCK = "LINKBLOCK";
		static readonly IntPtr selLINKBLOCKHandle = Selector.GetHandle ("LINKBLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LINKBLOCK")]
		public static int LINKBLOCK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLINKBLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLINKBLOCK_onPRESET = "LINKBLOCK_onPRESET";
		static readonly IntPtr selLINKBLOCK_onPRESETHandle = Selector.GetHandle ("LINKBLOCK_onPRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LINKBLOCK_onPRESET")]
		public static int LINKBLOCK_onPRESET {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLINKBLOCK_onPRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLINKWITZTRANSFORM = "LINKWITZTRANSFORM";
		static readonly IntPtr selLINKWITZTRANSFORMHandle = Selector.GetHandle ("LINKWITZTRANSFORM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LINKWITZTRANSFORM")]
		public static int LINKWITZTRANSFORM {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLINKWITZTRANSFORMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIVEMEMNAME = "LIVEMEMNAME";
		static readonly IntPtr selLIVEMEMNAMEHandle = Selector.GetHandle ("LIVEMEMNAME");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIVEMEMNAME")]
		public static int LIVEMEMNAME {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIVEMEMNAMEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIVE_AUDIOnDATA = "LIVE_AUDIOnDATA";
		static readonly IntPtr selLIVE_AUDIOnDATAHandle = Selector.GetHandle ("LIVE_AUDIOnDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIVE_AUDIOnDATA")]
		public static int LIVE_AUDIOnDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIVE_AUDIOnDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLIVEonUDP = "LIVEonUDP";
		static readonly IntPtr selLIVEonUDPHandle = Selector.GetHandle ("LIVEonUDP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LIVEonUDP")]
		public static int LIVEonUDP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLIVEonUDPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOADSAVESTRING_FIX = "LOADSAVESTRING_FIX";
		static readonly IntPtr selLOADSAVESTRING_FIXHandle = Selector.GetHandle ("LOADSAVESTRING_FIX");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LOADSAVESTRING_FIX")]
		public static int LOADSAVESTRING_FIX {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOADSAVESTRING_FIXHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOADSAVE_BUGFIXING = "LOADSAVE_BUGFIXING";
		static readonly IntPtr selLOADSAVE_BUGFIXINGHandle = Selector.GetHandle ("LOADSAVE_BUGFIXING");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LOADSAVE_BUGFIXING")]
		public static int LOADSAVE_BUGFIXING {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOADSAVE_BUGFIXINGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOCKBYPASSMENU = "LOCKBYPASSMENU";
		static readonly IntPtr selLOCKBYPASSMENUHandle = Selector.GetHandle ("LOCKBYPASSMENU");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LOCKBYPASSMENU")]
		public static int LOCKBYPASSMENU {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOCKBYPASSMENUHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOCKMANLEVEL = "LOCKMANLEVEL";
		static readonly IntPtr selLOCKMANLEVELHandle = Selector.GetHandle ("LOCKMANLEVEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LOCKMANLEVEL")]
		public static int LOCKMANLEVEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOCKMANLEVELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOCKSOURCEMAN_phase1 = "LOCKSOURCEMAN_phase1";
		static readonly IntPtr selLOCKSOURCEMAN_phase1Handle = Selector.GetHandle ("LOCKSOURCEMAN_phase1");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LOCKSOURCEMAN_phase1")]
		public static int LOCKSOURCEMAN_phase1 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOCKSOURCEMAN_phase1Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOCKSOURCEMAN_phase2 = "LOCKSOURCEMAN_phase2";
		static readonly IntPtr selLOCKSOURCEMAN_phase2Handle = Selector.GetHandle ("LOCKSOURCEMAN_phase2");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LOCKSOURCEMAN_phase2")]
		public static int LOCKSOURCEMAN_phase2 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOCKSOURCEMAN_phase2Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOGDEVICEEVENT = "LOGDEVICEEVENT";
		static readonly IntPtr selLOGDEVICEEVENTHandle = Selector.GetHandle ("LOGDEVICEEVENT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LOGDEVICEEVENT")]
		public static int LOGDEVICEEVENT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOGDEVICEEVENTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOGSTATISTICS = "LOGSTATISTICS";
		static readonly IntPtr selLOGSTATISTICSHandle = Selector.GetHandle ("LOGSTATISTICS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LOGSTATISTICS")]
		public static int LOGSTATISTICS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOGSTATISTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOGonBOOTLOADER = "LOGonBOOTLOADER";
		static readonly IntPtr selLOGonBOOTLOADERHandle = Selector.GetHandle ("LOGonBOOTLOADER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("LOGonBOOTLOADER")]
		public static int LOGonBOOTLOADER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOGonBOOTLOADERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selM22COMPATIBILITY = "M22COMPATIBILITY";
		static readonly IntPtr selM22COMPATIBILITYHandle = Selector.GetHandle ("M22COMPATIBILITY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("M22COMPATIBILITY")]
		public static int M22COMPATIBILITY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selM22COMPATIBILITYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMAPS_NEWZONEINFO = "MAPS_NEWZONEINFO";
		static readonly IntPtr selMAPS_NEWZONEINFOHandle = Selector.GetHandle ("MAPS_NEWZONEINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MAPS_NEWZONEINFO")]
		public static int MAPS_NEWZONEINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMAPS_NEWZONEINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMAPS_WORKSPACE = "MAPS_WORKSPACE";
		static readonly IntPtr selMAPS_WORKSPACEHandle = Selector.GetHandle ("MAPS_WORKSPACE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MAPS_WORKSPACE")]
		public static int MAPS_WORKSPACE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMAPS_WORKSPACEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMASTERGAIN = "MASTERGAIN";
		static readonly IntPtr selMASTERGAINHandle = Selector.GetHandle ("MASTERGAIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MASTERGAIN")]
		public static int MASTERGAIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMASTERGAINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMATRIX_MOD = "MATRIX_MOD";
		static readonly IntPtr selMATRIX_MODHandle = Selector.GetHandle ("MATRIX_MOD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MATRIX_MOD")]
		public static int MATRIX_MOD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMATRIX_MODHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMAXRECLEN = "MAXRECLEN";
		static readonly IntPtr selMAXRECLENHandle = Selector.GetHandle ("MAXRECLEN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MAXRECLEN")]
		public static int MAXRECLEN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMAXRECLENHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMICFRONTREAR = "MICFRONTREAR";
		static readonly IntPtr selMICFRONTREARHandle = Selector.GetHandle ("MICFRONTREAR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MICFRONTREAR")]
		public static int MICFRONTREAR {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMICFRONTREARHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMICLEVELDEFAULT = "MICLEVELDEFAULT";
		static readonly IntPtr selMICLEVELDEFAULTHandle = Selector.GetHandle ("MICLEVELDEFAULT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MICLEVELDEFAULT")]
		public static int MICLEVELDEFAULT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMICLEVELDEFAULTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMIXER_SUBTRACT_andMORE = "MIXER_SUBTRACT_andMORE";
		static readonly IntPtr selMIXER_SUBTRACT_andMOREHandle = Selector.GetHandle ("MIXER_SUBTRACT_andMORE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MIXER_SUBTRACT_andMORE")]
		public static int MIXER_SUBTRACT_andMORE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMIXER_SUBTRACT_andMOREHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMIXOVER = "MIXOVER";
		static readonly IntPtr selMIXOVERHandle = Selector.GetHandle ("MIXOVER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MIXOVER")]
		public static int MIXOVER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMIXOVERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMOVEGAINAMPLI = "MOVEGAINAMPLI";
		static readonly IntPtr selMOVEGAINAMPLIHandle = Selector.GetHandle ("MOVEGAINAMPLI");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MOVEGAINAMPLI")]
		public static int MOVEGAINAMPLI {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMOVEGAINAMPLIHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMULTIFW = "MULTIFW";
		static readonly IntPtr selMULTIFWHandle = Selector.GetHandle ("MULTIFW");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MULTIFW")]
		public static int MULTIFW {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMULTIFWHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMULTILIMITER = "MULTILIMITER";
		static readonly IntPtr selMULTILIMITERHandle = Selector.GetHandle ("MULTILIMITER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MULTILIMITER")]
		public static int MULTILIMITER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMULTILIMITERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMUTEALLPIN = "MUTEALLPIN";
		static readonly IntPtr selMUTEALLPINHandle = Selector.GetHandle ("MUTEALLPIN");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MUTEALLPIN")]
		public static int MUTEALLPIN {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMUTEALLPINHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMUTEGROUP = "MUTEGROUP";
		static readonly IntPtr selMUTEGROUPHandle = Selector.GetHandle ("MUTEGROUP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MUTEGROUP")]
		public static int MUTEGROUP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMUTEGROUPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMUTEHW = "MUTEHW";
		static readonly IntPtr selMUTEHWHandle = Selector.GetHandle ("MUTEHW");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("MUTEHW")]
		public static int MUTEHW {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMUTEHWHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNEWASYNCMANAGEMENT = "NEWASYNCMANAGEMENT";
		static readonly IntPtr selNEWASYNCMANAGEMENTHandle = Selector.GetHandle ("NEWASYNCMANAGEMENT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NEWASYNCMANAGEMENT")]
		public static int NEWASYNCMANAGEMENT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNEWASYNCMANAGEMENTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNEWDEVICESTATS = "NEWDEVICESTATS";
		static readonly IntPtr selNEWDEVICESTATSHandle = Selector.GetHandle ("NEWDEVICESTATS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NEWDEVICESTATS")]
		public static int NEWDEVICESTATS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNEWDEVICESTATSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNEWINFO_DIAGNOSTICS = "NEWINFO_DIAGNOSTICS";
		static readonly IntPtr selNEWINFO_DIAGNOSTICSHandle = Selector.GetHandle ("NEWINFO_DIAGNOSTICS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NEWINFO_DIAGNOSTICS")]
		public static int NEWINFO_DIAGNOSTICS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNEWINFO_DIAGNOSTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNEWINFO_STRSTS = "NEWINFO_STRSTS";
		static readonly IntPtr selNEWINFO_STRSTSHandle = Selector.GetHandle ("NEWINFO_STRSTS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NEWINFO_STRSTS")]
		public static int NEWINFO_STRSTS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNEWINFO_STRSTSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNEWPROTOCOL = "NEWPROTOCOL";
		static readonly IntPtr selNEWPROTOCOLHandle = Selector.GetHandle ("NEWPROTOCOL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NEWPROTOCOL")]
		public static int NEWPROTOCOL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNEWPROTOCOLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNEWTESTHEDD = "NEWTESTHEDD";
		static readonly IntPtr selNEWTESTHEDDHandle = Selector.GetHandle ("NEWTESTHEDD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NEWTESTHEDD")]
		public static int NEWTESTHEDD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNEWTESTHEDDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNEW_AMPLIMANAGER = "NEW_AMPLIMANAGER";
		static readonly IntPtr selNEW_AMPLIMANAGERHandle = Selector.GetHandle ("NEW_AMPLIMANAGER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NEW_AMPLIMANAGER")]
		public static int NEW_AMPLIMANAGER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNEW_AMPLIMANAGERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNMIDENT = "NMIDENT";
		static readonly IntPtr selNMIDENTHandle = Selector.GetHandle ("NMIDENT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NMIDENT")]
		public static int NMIDENT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNMIDENTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNOISEMASKING_ADAPT = "NOISEMASKING_ADAPT";
		static readonly IntPtr selNOISEMASKING_ADAPTHandle = Selector.GetHandle ("NOISEMASKING_ADAPT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NOISEMASKING_ADAPT")]
		public static int NOISEMASKING_ADAPT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNOISEMASKING_ADAPTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNUMCHSW_MAX_OPT = "NUMCHSW_MAX_OPT";
		static readonly IntPtr selNUMCHSW_MAX_OPTHandle = Selector.GetHandle ("NUMCHSW_MAX_OPT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NUMCHSW_MAX_OPT")]
		public static int NUMCHSW_MAX_OPT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNUMCHSW_MAX_OPTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNUMPINMAXFW = "NUMPINMAXFW";
		static readonly IntPtr selNUMPINMAXFWHandle = Selector.GetHandle ("NUMPINMAXFW");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NUMPINMAXFW")]
		public static int NUMPINMAXFW {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNUMPINMAXFWHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selNUMXO_RED = "NUMXO_RED";
		static readonly IntPtr selNUMXO_REDHandle = Selector.GetHandle ("NUMXO_RED");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("NUMXO_RED")]
		public static int NUMXO_RED {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selNUMXO_REDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTCHLEVEL = "OUTCHLEVEL";
		static readonly IntPtr selOUTCHLEVELHandle = Selector.GetHandle ("OUTCHLEVEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTCHLEVEL")]
		public static int OUTCHLEVEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTCHLEVELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMODULELIGHT = "OUTMODULELIGHT";
		static readonly IntPtr selOUTMODULELIGHTHandle = Selector.GetHandle ("OUTMODULELIGHT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMODULELIGHT")]
		public static int OUTMODULELIGHT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMODULELIGHTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selOUTMODULE_BLOCK = "OUTMODULE_BLOCK";
		static readonly IntPtr selOUTMODULE_BLOCKHandle = Selector.GetHandle ("OUTMODULE_BLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("OUTMODULE_BLOCK")]
		public static int OUTMODULE_BLOCK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selOUTMODULE_BLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPTBLOCK = "PERCEPTBLOCK";
		static readonly IntPtr selPERCEPTBLOCKHandle = Selector.GetHandle ("PERCEPTBLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPTBLOCK")]
		public static int PERCEPTBLOCK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPTBLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPTBLOCKwFIR = "PERCEPTBLOCKwFIR";
		static readonly IntPtr selPERCEPTBLOCKwFIRHandle = Selector.GetHandle ("PERCEPTBLOCKwFIR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPTBLOCKwFIR")]
		public static int PERCEPTBLOCKwFIR {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPTBLOCKwFIRHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_BETAAP = "PERCEPT_BETAAP";
		static readonly IntPtr selPERCEPT_BETAAPHandle = Selector.GetHandle ("PERCEPT_BETAAP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_BETAAP")]
		public static int PERCEPT_BETAAP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_BETAAPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_DIPLIMITING = "PERCEPT_DIPLIMITING";
		static readonly IntPtr selPERCEPT_DIPLIMITINGHandle = Selector.GetHandle ("PERCEPT_DIPLIMITING");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_DIPLIMITING")]
		public static int PERCEPT_DIPLIMITING {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_DIPLIMITINGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_GROUPDELAY = "PERCEPT_GROUPDELAY";
		static readonly IntPtr selPERCEPT_GROUPDELAYHandle = Selector.GetHandle ("PERCEPT_GROUPDELAY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_GROUPDELAY")]
		public static int PERCEPT_GROUPDELAY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_GROUPDELAYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_IIRRES = "PERCEPT_IIRRES";
		static readonly IntPtr selPERCEPT_IIRRESHandle = Selector.GetHandle ("PERCEPT_IIRRES");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_IIRRES")]
		public static int PERCEPT_IIRRES {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_IIRRESHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_PERCHANNELPROC = "PERCEPT_PERCHANNELPROC";
		static readonly IntPtr selPERCEPT_PERCHANNELPROCHandle = Selector.GetHandle ("PERCEPT_PERCHANNELPROC");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_PERCHANNELPROC")]
		public static int PERCEPT_PERCHANNELPROC {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_PERCHANNELPROCHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_PHASEPREEQ_FDWMODEL = "PERCEPT_PHASEPREEQ_FDWMODEL";
		static readonly IntPtr selPERCEPT_PHASEPREEQ_FDWMODELHandle = Selector.GetHandle ("PERCEPT_PHASEPREEQ_FDWMODEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_PHASEPREEQ_FDWMODEL")]
		public static int PERCEPT_PHASEPREEQ_FDWMODEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_PHASEPREEQ_FDWMODELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_PREEQTYPE = "PERCEPT_PREEQTYPE";
		static readonly IntPtr selPERCEPT_PREEQTYPEHandle = Selector.GetHandle ("PERCEPT_PREEQTYPE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_PREEQTYPE")]
		public static int PERCEPT_PREEQTYPE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_PREEQTYPEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_PREEQ_FDWMODEL = "PERCEPT_PREEQ_FDWMODEL";
		static readonly IntPtr selPERCEPT_PREEQ_FDWMODELHandle = Selector.GetHandle ("PERCEPT_PREEQ_FDWMODEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_PREEQ_FDWMODEL")]
		public static int PERCEPT_PREEQ_FDWMODEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_PREEQ_FDWMODELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_PREEQ_VARFRESMOOTHMODEL = "PERCEPT_PREEQ_VARFRESMOOTHMODEL";
		static readonly IntPtr selPERCEPT_PREEQ_VARFRESMOOTHMODELHandle = Selector.GetHandle ("PERCEPT_PREEQ_VARFRESMOOTHMODEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_PREEQ_VARFRESMOOTHMODEL")]
		public static int PERCEPT_PREEQ_VARFRESMOOTHMODEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_PREEQ_VARFRESMOOTHMODELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_SEPARATETARGET = "PERCEPT_SEPARATETARGET";
		static readonly IntPtr selPERCEPT_SEPARATETARGETHandle = Selector.GetHandle ("PERCEPT_SEPARATETARGET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_SEPARATETARGET")]
		public static int PERCEPT_SEPARATETARGET {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_SEPARATETARGETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCEPT_SUBSWEEP = "PERCEPT_SUBSWEEP";
		static readonly IntPtr selPERCEPT_SUBSWEEPHandle = Selector.GetHandle ("PERCEPT_SUBSWEEP");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCEPT_SUBSWEEP")]
		public static int PERCEPT_SUBSWEEP {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCEPT_SUBSWEEPHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCPETMANAGER = "PERCPETMANAGER";
		static readonly IntPtr selPERCPETMANAGERHandle = Selector.GetHandle ("PERCPETMANAGER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCPETMANAGER")]
		public static int PERCPETMANAGER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCPETMANAGERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCPET_IDENTwMANUALLVL = "PERCPET_IDENTwMANUALLVL";
		static readonly IntPtr selPERCPET_IDENTwMANUALLVLHandle = Selector.GetHandle ("PERCPET_IDENTwMANUALLVL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCPET_IDENTwMANUALLVL")]
		public static int PERCPET_IDENTwMANUALLVL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCPET_IDENTwMANUALLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCPET_LEVELCHECK = "PERCPET_LEVELCHECK";
		static readonly IntPtr selPERCPET_LEVELCHECKHandle = Selector.GetHandle ("PERCPET_LEVELCHECK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCPET_LEVELCHECK")]
		public static int PERCPET_LEVELCHECK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCPET_LEVELCHECKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPERCPET_MAPonGRAPH = "PERCPET_MAPonGRAPH";
		static readonly IntPtr selPERCPET_MAPonGRAPHHandle = Selector.GetHandle ("PERCPET_MAPonGRAPH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PERCPET_MAPonGRAPH")]
		public static int PERCPET_MAPonGRAPH {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPERCPET_MAPonGRAPHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPHASECHECK = "PHASECHECK";
		static readonly IntPtr selPHASECHECKHandle = Selector.GetHandle ("PHASECHECK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PHASECHECK")]
		public static int PHASECHECK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPHASECHECKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPHASE_CUSTOMXO = "PHASE_CUSTOMXO";
		static readonly IntPtr selPHASE_CUSTOMXOHandle = Selector.GetHandle ("PHASE_CUSTOMXO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PHASE_CUSTOMXO")]
		public static int PHASE_CUSTOMXO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPHASE_CUSTOMXOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINAUXOUT_MASK = "PINAUXOUT_MASK";
		static readonly IntPtr selPINAUXOUT_MASKHandle = Selector.GetHandle ("PINAUXOUT_MASK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINAUXOUT_MASK")]
		public static int PINAUXOUT_MASK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINAUXOUT_MASKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINDIAGNOSTICS = "PINDIAGNOSTICS";
		static readonly IntPtr selPINDIAGNOSTICSHandle = Selector.GetHandle ("PINDIAGNOSTICS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINDIAGNOSTICS")]
		public static int PINDIAGNOSTICS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINDIAGNOSTICSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPINRTA = "PINRTA";
		static readonly IntPtr selPINRTAHandle = Selector.GetHandle ("PINRTA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PINRTA")]
		public static int PINRTA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPINRTAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPIN_PASSTHROUGH = "PIN_PASSTHROUGH";
		static readonly IntPtr selPIN_PASSTHROUGHHandle = Selector.GetHandle ("PIN_PASSTHROUGH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PIN_PASSTHROUGH")]
		public static int PIN_PASSTHROUGH {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPIN_PASSTHROUGHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPOWERMANMSG_HL = "POWERMANMSG_HL";
		static readonly IntPtr selPOWERMANMSG_HLHandle = Selector.GetHandle ("POWERMANMSG_HL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("POWERMANMSG_HL")]
		public static int POWERMANMSG_HL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPOWERMANMSG_HLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPREMIC_LIB = "PREMIC_LIB";
		static readonly IntPtr selPREMIC_LIBHandle = Selector.GetHandle ("PREMIC_LIB");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PREMIC_LIB")]
		public static int PREMIC_LIB {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPREMIC_LIBHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESETINFO_MEMOPT1 = "PRESETINFO_MEMOPT1";
		static readonly IntPtr selPRESETINFO_MEMOPT1Handle = Selector.GetHandle ("PRESETINFO_MEMOPT1");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESETINFO_MEMOPT1")]
		public static int PRESETINFO_MEMOPT1 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETINFO_MEMOPT1Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESETINFO_MEMOPT2 = "PRESETINFO_MEMOPT2";
		static readonly IntPtr selPRESETINFO_MEMOPT2Handle = Selector.GetHandle ("PRESETINFO_MEMOPT2");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PRESETINFO_MEMOPT2")]
		public static int PRESETINFO_MEMOPT2 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESETINFO_MEMOPT2Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPROTnRIPPLE = "PROTnRIPPLE";
		static readonly IntPtr selPROTnRIPPLEHandle = Selector.GetHandle ("PROTnRIPPLE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("PROTnRIPPLE")]
		public static int PROTnRIPPLE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPROTnRIPPLEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selREFCHANGE_NOTIFY = "REFCHANGE_NOTIFY";
		static readonly IntPtr selREFCHANGE_NOTIFYHandle = Selector.GetHandle ("REFCHANGE_NOTIFY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("REFCHANGE_NOTIFY")]
		public static int REFCHANGE_NOTIFY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selREFCHANGE_NOTIFYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selREMOVEZONES = "REMOVEZONES";
		static readonly IntPtr selREMOVEZONESHandle = Selector.GetHandle ("REMOVEZONES");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("REMOVEZONES")]
		public static int REMOVEZONES {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selREMOVEZONESHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selRESETDEVICESTATS = "RESETDEVICESTATS";
		static readonly IntPtr selRESETDEVICESTATSHandle = Selector.GetHandle ("RESETDEVICESTATS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("RESETDEVICESTATS")]
		public static int RESETDEVICESTATS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRESETDEVICESTATSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selRESTARTDEVICE = "RESTARTDEVICE";
		static readonly IntPtr selRESTARTDEVICEHandle = Selector.GetHandle ("RESTARTDEVICE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("RESTARTDEVICE")]
		public static int RESTARTDEVICE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRESTARTDEVICEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selRESTARTSTREAMING_DSPOPT = "RESTARTSTREAMING_DSPOPT";
		static readonly IntPtr selRESTARTSTREAMING_DSPOPTHandle = Selector.GetHandle ("RESTARTSTREAMING_DSPOPT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("RESTARTSTREAMING_DSPOPT")]
		public static int RESTARTSTREAMING_DSPOPT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRESTARTSTREAMING_DSPOPTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selRMSTH_inHWLIM = "RMSTH_inHWLIM";
		static readonly IntPtr selRMSTH_inHWLIMHandle = Selector.GetHandle ("RMSTH_inHWLIM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("RMSTH_inHWLIM")]
		public static int RMSTH_inHWLIM {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRMSTH_inHWLIMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selRTA31BnDEBUGMESSAGE = "RTA31BnDEBUGMESSAGE";
		static readonly IntPtr selRTA31BnDEBUGMESSAGEHandle = Selector.GetHandle ("RTA31BnDEBUGMESSAGE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("RTA31BnDEBUGMESSAGE")]
		public static int RTA31BnDEBUGMESSAGE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRTA31BnDEBUGMESSAGEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selRTINFOLOWPOWER = "RTINFOLOWPOWER";
		static readonly IntPtr selRTINFOLOWPOWERHandle = Selector.GetHandle ("RTINFOLOWPOWER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("RTINFOLOWPOWER")]
		public static int RTINFOLOWPOWER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRTINFOLOWPOWERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSAVEFWPROT = "SAVEFWPROT";
		static readonly IntPtr selSAVEFWPROTHandle = Selector.GetHandle ("SAVEFWPROT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SAVEFWPROT")]
		public static int SAVEFWPROT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSAVEFWPROTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSAVE_AVAILABLE_FWINFO = "SAVE_AVAILABLE_FWINFO";
		static readonly IntPtr selSAVE_AVAILABLE_FWINFOHandle = Selector.GetHandle ("SAVE_AVAILABLE_FWINFO");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SAVE_AVAILABLE_FWINFO")]
		public static int SAVE_AVAILABLE_FWINFO {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSAVE_AVAILABLE_FWINFOHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSERIAL_CHECKHEADER = "SERIAL_CHECKHEADER";
		static readonly IntPtr selSERIAL_CHECKHEADERHandle = Selector.GetHandle ("SERIAL_CHECKHEADER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SERIAL_CHECKHEADER")]
		public static int SERIAL_CHECKHEADER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSERIAL_CHECKHEADERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOURCEPARAMS_onZONE = "SOURCEPARAMS_onZONE";
		static readonly IntPtr selSOURCEPARAMS_onZONEHandle = Selector.GetHandle ("SOURCEPARAMS_onZONE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOURCEPARAMS_onZONE")]
		public static int SOURCEPARAMS_onZONE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCEPARAMS_onZONEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOURCESnMORE = "SOURCESnMORE";
		static readonly IntPtr selSOURCESnMOREHandle = Selector.GetHandle ("SOURCESnMORE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOURCESnMORE")]
		public static int SOURCESnMORE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCESnMOREHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSOURCE_inPRESET = "SOURCE_inPRESET";
		static readonly IntPtr selSOURCE_inPRESETHandle = Selector.GetHandle ("SOURCE_inPRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SOURCE_inPRESET")]
		public static int SOURCE_inPRESET {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSOURCE_inPRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSPEAKERBLOCK = "SPEAKERBLOCK";
		static readonly IntPtr selSPEAKERBLOCKHandle = Selector.GetHandle ("SPEAKERBLOCK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SPEAKERBLOCK")]
		public static int SPEAKERBLOCK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSPEAKERBLOCKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSPEAKERBLOCK_MULTICH = "SPEAKERBLOCK_MULTICH";
		static readonly IntPtr selSPEAKERBLOCK_MULTICHHandle = Selector.GetHandle ("SPEAKERBLOCK_MULTICH");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SPEAKERBLOCK_MULTICH")]
		public static int SPEAKERBLOCK_MULTICH {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSPEAKERBLOCK_MULTICHHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSPEAKERBLOCK_UPD = "SPEAKERBLOCK_UPD";
		static readonly IntPtr selSPEAKERBLOCK_UPDHandle = Selector.GetHandle ("SPEAKERBLOCK_UPD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SPEAKERBLOCK_UPD")]
		public static int SPEAKERBLOCK_UPD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSPEAKERBLOCK_UPDHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSPLITANCMUTE = "SPLITANCMUTE";
		static readonly IntPtr selSPLITANCMUTEHandle = Selector.GetHandle ("SPLITANCMUTE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SPLITANCMUTE")]
		public static int SPLITANCMUTE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSPLITANCMUTEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSPLITEQTYPE = "SPLITEQTYPE";
		static readonly IntPtr selSPLITEQTYPEHandle = Selector.GetHandle ("SPLITEQTYPE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SPLITEQTYPE")]
		public static int SPLITEQTYPE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSPLITEQTYPEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSPLITLIMITERnCOMPR = "SPLITLIMITERnCOMPR";
		static readonly IntPtr selSPLITLIMITERnCOMPRHandle = Selector.GetHandle ("SPLITLIMITERnCOMPR");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SPLITLIMITERnCOMPR")]
		public static int SPLITLIMITERnCOMPR {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSPLITLIMITERnCOMPRHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSTANDBY = "STANDBY";
		static readonly IntPtr selSTANDBYHandle = Selector.GetHandle ("STANDBY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("STANDBY")]
		public static int STANDBY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSTANDBYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSTANDBY_PARAMS = "STANDBY_PARAMS";
		static readonly IntPtr selSTANDBY_PARAMSHandle = Selector.GetHandle ("STANDBY_PARAMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("STANDBY_PARAMS")]
		public static int STANDBY_PARAMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSTANDBY_PARAMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSWFLAGinFIRCUSTOM = "SWFLAGinFIRCUSTOM";
		static readonly IntPtr selSWFLAGinFIRCUSTOMHandle = Selector.GetHandle ("SWFLAGinFIRCUSTOM");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SWFLAGinFIRCUSTOM")]
		public static int SWFLAGinFIRCUSTOM {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSWFLAGinFIRCUSTOMHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSWLOGonDEVICE = "SWLOGonDEVICE";
		static readonly IntPtr selSWLOGonDEVICEHandle = Selector.GetHandle ("SWLOGonDEVICE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SWLOGonDEVICE")]
		public static int SWLOGonDEVICE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSWLOGonDEVICEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selTEST_DSPRESTART = "TEST_DSPRESTART";
		static readonly IntPtr selTEST_DSPRESTARTHandle = Selector.GetHandle ("TEST_DSPRESTART");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("TEST_DSPRESTART")]
		public static int TEST_DSPRESTART {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selTEST_DSPRESTARTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selTEST_PEAKEVAL = "TEST_PEAKEVAL";
		static readonly IntPtr selTEST_PEAKEVALHandle = Selector.GetHandle ("TEST_PEAKEVAL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("TEST_PEAKEVAL")]
		public static int TEST_PEAKEVAL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selTEST_PEAKEVALHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selUNICAST_MSG = "UNICAST_MSG";
		static readonly IntPtr selUNICAST_MSGHandle = Selector.GetHandle ("UNICAST_MSG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("UNICAST_MSG")]
		public static int UNICAST_MSG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selUNICAST_MSGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selUPDATEFIRMWARE = "UPDATEFIRMWARE";
		static readonly IntPtr selUPDATEFIRMWAREHandle = Selector.GetHandle ("UPDATEFIRMWARE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("UPDATEFIRMWARE")]
		public static int UPDATEFIRMWARE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selUPDATEFIRMWAREHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selUPDFW_BLCOMPATIBILITYREV = "UPDFW_BLCOMPATIBILITYREV";
		static readonly IntPtr selUPDFW_BLCOMPATIBILITYREVHandle = Selector.GetHandle ("UPDFW_BLCOMPATIBILITYREV");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("UPDFW_BLCOMPATIBILITYREV")]
		public static int UPDFW_BLCOMPATIBILITYREV {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selUPDFW_BLCOMPATIBILITYREVHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selUPDFW_COMPATIBILITYREV = "UPDFW_COMPATIBILITYREV";
		static readonly IntPtr selUPDFW_COMPATIBILITYREVHandle = Selector.GetHandle ("UPDFW_COMPATIBILITYREV");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("UPDFW_COMPATIBILITYREV")]
		public static int UPDFW_COMPATIBILITYREV {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selUPDFW_COMPATIBILITYREVHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selUPMIXER = "UPMIXER";
		static readonly IntPtr selUPMIXERHandle = Selector.GetHandle ("UPMIXER");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("UPMIXER")]
		public static int UPMIXER {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selUPMIXERHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selUPMIXER_MOD = "UPMIXER_MOD";
		static readonly IntPtr selUPMIXER_MODHandle = Selector.GetHandle ("UPMIXER_MOD");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("UPMIXER_MOD")]
		public static int UPMIXER_MOD {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selUPMIXER_MODHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selVUMTER_PEAKRMS = "VUMTER_PEAKRMS";
		static readonly IntPtr selVUMTER_PEAKRMSHandle = Selector.GetHandle ("VUMTER_PEAKRMS");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("VUMTER_PEAKRMS")]
		public static int VUMTER_PEAKRMS {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selVUMTER_PEAKRMSHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWAITDSPREADY = "WAITDSPREADY";
		static readonly IntPtr selWAITDSPREADYHandle = Selector.GetHandle ("WAITDSPREADY");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WAITDSPREADY")]
		public static int WAITDSPREADY {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWAITDSPREADYHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWAKEUP_THRE = "WAKEUP_THRE";
		static readonly IntPtr selWAKEUP_THREHandle = Selector.GetHandle ("WAKEUP_THRE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WAKEUP_THRE")]
		public static int WAKEUP_THRE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWAKEUP_THREHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWARNINGDELAY_OUTOFRANGE = "WARNINGDELAY_OUTOFRANGE";
		static readonly IntPtr selWARNINGDELAY_OUTOFRANGEHandle = Selector.GetHandle ("WARNINGDELAY_OUTOFRANGE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WARNINGDELAY_OUTOFRANGE")]
		public static int WARNINGDELAY_OUTOFRANGE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWARNINGDELAY_OUTOFRANGEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWIZARDIDENTIFICATION = "WIZARDIDENTIFICATION";
		static readonly IntPtr selWIZARDIDENTIFICATIONHandle = Selector.GetHandle ("WIZARDIDENTIFICATION");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WIZARDIDENTIFICATION")]
		public static int WIZARDIDENTIFICATION {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWIZARDIDENTIFICATIONHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWIZARDVALIDFLAG = "WIZARDVALIDFLAG";
		static readonly IntPtr selWIZARDVALIDFLAGHandle = Selector.GetHandle ("WIZARDVALIDFLAG");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WIZARDVALIDFLAG")]
		public static int WIZARDVALIDFLAG {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWIZARDVALIDFLAGHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWIZARD_3DMULTIPOINT = "WIZARD_3DMULTIPOINT";
		static readonly IntPtr selWIZARD_3DMULTIPOINTHandle = Selector.GetHandle ("WIZARD_3DMULTIPOINT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WIZARD_3DMULTIPOINT")]
		public static int WIZARD_3DMULTIPOINT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWIZARD_3DMULTIPOINTHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWIZARD_MICCHECK = "WIZARD_MICCHECK";
		static readonly IntPtr selWIZARD_MICCHECKHandle = Selector.GetHandle ("WIZARD_MICCHECK");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WIZARD_MICCHECK")]
		public static int WIZARD_MICCHECK {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWIZARD_MICCHECKHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWIZARD_SAVELIVE = "WIZARD_SAVELIVE";
		static readonly IntPtr selWIZARD_SAVELIVEHandle = Selector.GetHandle ("WIZARD_SAVELIVE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WIZARD_SAVELIVE")]
		public static int WIZARD_SAVELIVE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWIZARD_SAVELIVEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWIZARD_SAVESOURCEIDX = "WIZARD_SAVESOURCEIDX";
		static readonly IntPtr selWIZARD_SAVESOURCEIDXHandle = Selector.GetHandle ("WIZARD_SAVESOURCEIDX");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WIZARD_SAVESOURCEIDX")]
		public static int WIZARD_SAVESOURCEIDX {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWIZARD_SAVESOURCEIDXHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWORKSPACE = "WORKSPACE";
		static readonly IntPtr selWORKSPACEHandle = Selector.GetHandle ("WORKSPACE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("WORKSPACE")]
		public static int WORKSPACE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWORKSPACEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selXOVER_HWPRESET = "XOVER_HWPRESET";
		static readonly IntPtr selXOVER_HWPRESETHandle = Selector.GetHandle ("XOVER_HWPRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("XOVER_HWPRESET")]
		public static int XOVER_HWPRESET {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selXOVER_HWPRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONEDATA_onMODULE = "ZONEDATA_onMODULE";
		static readonly IntPtr selZONEDATA_onMODULEHandle = Selector.GetHandle ("ZONEDATA_onMODULE");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONEDATA_onMODULE")]
		public static int ZONEDATA_onMODULE {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONEDATA_onMODULEHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONEMICLVL = "ZONEMICLVL";
		static readonly IntPtr selZONEMICLVLHandle = Selector.GetHandle ("ZONEMICLVL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONEMICLVL")]
		public static int ZONEMICLVL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONEMICLVLHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONE_ALLinPRESET = "ZONE_ALLinPRESET";
		static readonly IntPtr selZONE_ALLinPRESETHandle = Selector.GetHandle ("ZONE_ALLinPRESET");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONE_ALLinPRESET")]
		public static int ZONE_ALLinPRESET {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_ALLinPRESETHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selZONE_newDATA = "ZONE_newDATA";
		static readonly IntPtr selZONE_newDATAHandle = Selector.GetHandle ("ZONE_newDATA");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("ZONE_newDATA")]
		public static int ZONE_newDATA {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selZONE_newDATAHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string sel_16CHANNEL = "_16CHANNEL";
		static readonly IntPtr sel_16CHANNELHandle = Selector.GetHandle ("_16CHANNEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("_16CHANNEL")]
		public static int _16CHANNEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, sel_16CHANNELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string sel_32CHANNEL = "_32CHANNEL";
		static readonly IntPtr sel_32CHANNELHandle = Selector.GetHandle ("_32CHANNEL");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("_32CHANNEL")]
		public static int _32CHANNEL {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, sel_32CHANNELHandle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly IntPtr class_ptr = Class.GetHandle ("RevChange");
		public override IntPtr ClassHandle { get { return class_ptr; } }

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public RevChange () : base (NSObjectFlag.Empty)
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
		protected RevChange (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal RevChange (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFAILED_MODIFICATION_EA29mr3 = "FAILED_MODIFICATION_EA29mr3";
		static readonly IntPtr selFAILED_MODIFICATION_EA29mr3Handle = Selector.GetHandle ("FAILED_MODIFICATION_EA29mr3");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FAILED_MODIFICATION_EA29mr3")]
		public static int FAILED_MODIFICATION_EA29mr3 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFAILED_MODIFICATION_EA29mr3Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFAILED_MODIFICATION_EA34sp1 = "FAILED_MODIFICATION_EA34sp1";
		static readonly IntPtr selFAILED_MODIFICATION_EA34sp1Handle = Selector.GetHandle ("FAILED_MODIFICATION_EA34sp1");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("FAILED_MODIFICATION_EA34sp1")]
		public static int FAILED_MODIFICATION_EA34sp1 {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFAILED_MODIFICATION_EA34sp1Handle);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSUBWOOFER_SUPPORT = "SUBWOOFER_SUPPORT";
		static readonly IntPtr selSUBWOOFER_SUPPORTHandle = Selector.GetHandle ("SUBWOOFER_SUPPORT");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("SUBWOOFER_SUPPORT")]
		public static int SUBWOOFER_SUPPORT {
			get {
				return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSUBWOOFER_SUPPORTHandle);
			}
		}
	}
}
