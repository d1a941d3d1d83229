using System;
using System.ComponentModel;
using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon
{
	[Register ("DevLogOpcode", true)]
	public class DevLogOpcode : NSObject
	{
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selACK_EVALIR = "ACK_EVALIR";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selACK_NOT_OK = "ACK_NOT_OK";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAMP_STATUS = "AMP_STATUS";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAUTOFINALIZE = "AUTOFINALIZE";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selAUTOTEST_FLASH_REP = "AUTOTEST_FLASH_REP";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBT_UART_RX = "BT_UART_RX";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selBT_UART_TX = "BT_UART_TX";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDANTE_STATUS = "DANTE_STATUS";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDSP_START = "DSP_START";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDSP_START_ERR = "DSP_START_ERR";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDSP_START_ERR_R549 = "DSP_START_ERR_R549";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDSP_START_ERR_R824 = "DSP_START_ERR_R824";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDSP_START_ERR_R854 = "DSP_START_ERR_R854";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDSP_START_R549 = "DSP_START_R549";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selDSP_START_R854 = "DSP_START_R854";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXCEPTION = "EXCEPTION";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXT_CONNECTED = "EXT_CONNECTED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selEXT_DISCONNECTED = "EXT_DISCONNECTED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFACTORY_DEF = "FACTORY_DEF";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFACTORY_DEF_AUTO = "FACTORY_DEF_AUTO";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFAN_STATUS = "FAN_STATUS";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selFINALIZED = "FINALIZED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIP_ASSIGNED_BY_DHCP = "IP_ASSIGNED_BY_DHCP";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIP_AUTO_ASSIGNED = "IP_AUTO_ASSIGNED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIP_CHANGED = "IP_CHANGED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selIP_SWTCP_RESTART = "IP_SWTCP_RESTART";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOGTYPE_DEVICEEVENT = "LOGTYPE_DEVICEEVENT";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOGTYPE_DEVLOG = "LOGTYPE_DEVLOG";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selLOGTYPE_SWLOG = "LOGTYPE_SWLOG";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMCU_RESUME = "MCU_RESUME";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMCU_START = "MCU_START";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMCU_START_R854 = "MCU_START_R854";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selMEMORY_STATUS = "MEMORY_STATUS";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPOWERON = "POWERON";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPOWERON_R854 = "POWERON_R854";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPOWER_STATUS = "POWER_STATUS";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_LOADED = "PRESET_LOADED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_RESET = "PRESET_RESET";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selPRESET_SAVED = "PRESET_SAVED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selREQ_DHCPADDR = "REQ_DHCPADDR";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selRESET_STATS = "RESET_STATS";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selRUNNING = "RUNNING";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSET_AUDIODATA = "SET_AUDIODATA";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSTANDBY = "STANDBY";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSWITCH_FW = "SWITCH_FW";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSW_CONNECTED = "SW_CONNECTED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selSW_DISCONNECTED = "SW_DISCONNECTED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selTIMER_START = "TIMER_START";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selTS_UPDATED = "TS_UPDATED";
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		const string selWDT_EXPIRED = "WDT_EXPIRED";

		// Objective-C exported method 'init'
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public DevLogOpcode () : base (NSObjectFlag.Empty)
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
		protected DevLogOpcode (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal DevLogOpcode (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == global::ApiDefinition.Messaging.this_assembly;
		}

		static readonly IntPtr selACK_EVALIRHandle = Selector.GetHandle ("ACK_EVALIR");
		static readonly IntPtr selACK_NOT_OKHandle = Selector.GetHandle ("ACK_NOT_OK");
		static readonly IntPtr selAMP_STATUSHandle = Selector.GetHandle ("AMP_STATUS");
		static readonly IntPtr selAUTOFINALIZEHandle = Selector.GetHandle ("AUTOFINALIZE");
		static readonly IntPtr selAUTOTEST_FLASH_REPHandle = Selector.GetHandle ("AUTOTEST_FLASH_REP");
		static readonly IntPtr selBT_UART_RXHandle = Selector.GetHandle ("BT_UART_RX");
		static readonly IntPtr selBT_UART_TXHandle = Selector.GetHandle ("BT_UART_TX");
		static readonly IntPtr selDANTE_STATUSHandle = Selector.GetHandle ("DANTE_STATUS");
		static readonly IntPtr selDSP_STARTHandle = Selector.GetHandle ("DSP_START");
		static readonly IntPtr selDSP_START_ERRHandle = Selector.GetHandle ("DSP_START_ERR");
		static readonly IntPtr selDSP_START_ERR_R549Handle = Selector.GetHandle ("DSP_START_ERR_R549");
		static readonly IntPtr selDSP_START_ERR_R824Handle = Selector.GetHandle ("DSP_START_ERR_R824");
		static readonly IntPtr selDSP_START_ERR_R854Handle = Selector.GetHandle ("DSP_START_ERR_R854");
		static readonly IntPtr selDSP_START_R549Handle = Selector.GetHandle ("DSP_START_R549");
		static readonly IntPtr selDSP_START_R854Handle = Selector.GetHandle ("DSP_START_R854");
		static readonly IntPtr selEXCEPTIONHandle = Selector.GetHandle ("EXCEPTION");
		static readonly IntPtr selEXT_CONNECTEDHandle = Selector.GetHandle ("EXT_CONNECTED");
		static readonly IntPtr selEXT_DISCONNECTEDHandle = Selector.GetHandle ("EXT_DISCONNECTED");
		static readonly IntPtr selFACTORY_DEFHandle = Selector.GetHandle ("FACTORY_DEF");
		static readonly IntPtr selFACTORY_DEF_AUTOHandle = Selector.GetHandle ("FACTORY_DEF_AUTO");
		static readonly IntPtr selFAN_STATUSHandle = Selector.GetHandle ("FAN_STATUS");
		static readonly IntPtr selFINALIZEDHandle = Selector.GetHandle ("FINALIZED");
		static readonly IntPtr selIP_ASSIGNED_BY_DHCPHandle = Selector.GetHandle ("IP_ASSIGNED_BY_DHCP");
		static readonly IntPtr selIP_AUTO_ASSIGNEDHandle = Selector.GetHandle ("IP_AUTO_ASSIGNED");
		static readonly IntPtr selIP_CHANGEDHandle = Selector.GetHandle ("IP_CHANGED");
		static readonly IntPtr selIP_SWTCP_RESTARTHandle = Selector.GetHandle ("IP_SWTCP_RESTART");
		static readonly IntPtr selLOGTYPE_DEVICEEVENTHandle = Selector.GetHandle ("LOGTYPE_DEVICEEVENT");
		static readonly IntPtr selLOGTYPE_DEVLOGHandle = Selector.GetHandle ("LOGTYPE_DEVLOG");
		static readonly IntPtr selLOGTYPE_SWLOGHandle = Selector.GetHandle ("LOGTYPE_SWLOG");
		static readonly IntPtr selMCU_RESUMEHandle = Selector.GetHandle ("MCU_RESUME");
		static readonly IntPtr selMCU_STARTHandle = Selector.GetHandle ("MCU_START");
		static readonly IntPtr selMCU_START_R854Handle = Selector.GetHandle ("MCU_START_R854");
		static readonly IntPtr selMEMORY_STATUSHandle = Selector.GetHandle ("MEMORY_STATUS");
		static readonly IntPtr selPOWERONHandle = Selector.GetHandle ("POWERON");
		static readonly IntPtr selPOWERON_R854Handle = Selector.GetHandle ("POWERON_R854");
		static readonly IntPtr selPOWER_STATUSHandle = Selector.GetHandle ("POWER_STATUS");
		static readonly IntPtr selPRESET_LOADEDHandle = Selector.GetHandle ("PRESET_LOADED");
		static readonly IntPtr selPRESET_RESETHandle = Selector.GetHandle ("PRESET_RESET");
		static readonly IntPtr selPRESET_SAVEDHandle = Selector.GetHandle ("PRESET_SAVED");
		static readonly IntPtr selREQ_DHCPADDRHandle = Selector.GetHandle ("REQ_DHCPADDR");
		static readonly IntPtr selRESET_STATSHandle = Selector.GetHandle ("RESET_STATS");
		static readonly IntPtr selRUNNINGHandle = Selector.GetHandle ("RUNNING");
		static readonly IntPtr selSET_AUDIODATAHandle = Selector.GetHandle ("SET_AUDIODATA");
		static readonly IntPtr selSTANDBYHandle = Selector.GetHandle ("STANDBY");
		static readonly IntPtr selSWITCH_FWHandle = Selector.GetHandle ("SWITCH_FW");
		static readonly IntPtr selSW_CONNECTEDHandle = Selector.GetHandle ("SW_CONNECTED");
		static readonly IntPtr selSW_DISCONNECTEDHandle = Selector.GetHandle ("SW_DISCONNECTED");
		static readonly IntPtr selTIMER_STARTHandle = Selector.GetHandle ("TIMER_START");
		static readonly IntPtr selTS_UPDATEDHandle = Selector.GetHandle ("TS_UPDATED");
		static readonly IntPtr selWDT_EXPIREDHandle = Selector.GetHandle ("WDT_EXPIRED");
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly IntPtr class_ptr = Class.GetHandle ("DevLogOpcode");
		public override IntPtr ClassHandle { get { return class_ptr; } }
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int ACK_EVALIR {
				[Export ("ACK_EVALIR")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selACK_EVALIRHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int ACK_NOT_OK {
				[Export ("ACK_NOT_OK")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selACK_NOT_OKHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int AMP_STATUS {
				[Export ("AMP_STATUS")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAMP_STATUSHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int AUTOFINALIZE {
				[Export ("AUTOFINALIZE")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAUTOFINALIZEHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int AUTOTEST_FLASH_REP {
				[Export ("AUTOTEST_FLASH_REP")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selAUTOTEST_FLASH_REPHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int BT_UART_RX {
				[Export ("BT_UART_RX")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBT_UART_RXHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int BT_UART_TX {
				[Export ("BT_UART_TX")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selBT_UART_TXHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int DANTE_STATUS {
				[Export ("DANTE_STATUS")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDANTE_STATUSHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int DSP_START {
				[Export ("DSP_START")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDSP_STARTHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int DSP_START_ERR {
				[Export ("DSP_START_ERR")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDSP_START_ERRHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int DSP_START_ERR_R549 {
				[Export ("DSP_START_ERR_R549")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDSP_START_ERR_R549Handle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int DSP_START_ERR_R824 {
				[Export ("DSP_START_ERR_R824")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDSP_START_ERR_R824Handle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int DSP_START_ERR_R854 {
				[Export ("DSP_START_ERR_R854")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDSP_START_ERR_R854Handle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int DSP_START_R549 {
				[Export ("DSP_START_R549")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDSP_START_R549Handle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int DSP_START_R854 {
				[Export ("DSP_START_R854")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selDSP_START_R854Handle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int EXCEPTION {
				[Export ("EXCEPTION")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXCEPTIONHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int EXT_CONNECTED {
				[Export ("EXT_CONNECTED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXT_CONNECTEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int EXT_DISCONNECTED {
				[Export ("EXT_DISCONNECTED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selEXT_DISCONNECTEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int FACTORY_DEF {
				[Export ("FACTORY_DEF")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFACTORY_DEFHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int FACTORY_DEF_AUTO {
				[Export ("FACTORY_DEF_AUTO")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFACTORY_DEF_AUTOHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int FAN_STATUS {
				[Export ("FAN_STATUS")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFAN_STATUSHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int FINALIZED {
				[Export ("FINALIZED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selFINALIZEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int IP_ASSIGNED_BY_DHCP {
				[Export ("IP_ASSIGNED_BY_DHCP")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIP_ASSIGNED_BY_DHCPHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int IP_AUTO_ASSIGNED {
				[Export ("IP_AUTO_ASSIGNED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIP_AUTO_ASSIGNEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int IP_CHANGED {
				[Export ("IP_CHANGED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIP_CHANGEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int IP_SWTCP_RESTART {
				[Export ("IP_SWTCP_RESTART")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selIP_SWTCP_RESTARTHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int LOGTYPE_DEVICEEVENT {
				[Export ("LOGTYPE_DEVICEEVENT")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOGTYPE_DEVICEEVENTHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int LOGTYPE_DEVLOG {
				[Export ("LOGTYPE_DEVLOG")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOGTYPE_DEVLOGHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int LOGTYPE_SWLOG {
				[Export ("LOGTYPE_SWLOG")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selLOGTYPE_SWLOGHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int MCU_RESUME {
				[Export ("MCU_RESUME")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMCU_RESUMEHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int MCU_START {
				[Export ("MCU_START")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMCU_STARTHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int MCU_START_R854 {
				[Export ("MCU_START_R854")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMCU_START_R854Handle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int MEMORY_STATUS {
				[Export ("MEMORY_STATUS")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selMEMORY_STATUSHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int POWERON {
				[Export ("POWERON")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPOWERONHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int POWERON_R854 {
				[Export ("POWERON_R854")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPOWERON_R854Handle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int POWER_STATUS {
				[Export ("POWER_STATUS")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPOWER_STATUSHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int PRESET_LOADED {
				[Export ("PRESET_LOADED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_LOADEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int PRESET_RESET {
				[Export ("PRESET_RESET")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_RESETHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int PRESET_SAVED {
				[Export ("PRESET_SAVED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selPRESET_SAVEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int REQ_DHCPADDR {
				[Export ("REQ_DHCPADDR")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selREQ_DHCPADDRHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int RESET_STATS {
				[Export ("RESET_STATS")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRESET_STATSHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int RUNNING {
				[Export ("RUNNING")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selRUNNINGHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int SET_AUDIODATA {
				[Export ("SET_AUDIODATA")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSET_AUDIODATAHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int STANDBY {
				[Export ("STANDBY")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSTANDBYHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int SWITCH_FW {
				[Export ("SWITCH_FW")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSWITCH_FWHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int SW_CONNECTED {
				[Export ("SW_CONNECTED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSW_CONNECTEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int SW_DISCONNECTED {
				[Export ("SW_DISCONNECTED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selSW_DISCONNECTEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int TIMER_START {
				[Export ("TIMER_START")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selTIMER_STARTHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int TS_UPDATED {
				[Export ("TS_UPDATED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selTS_UPDATEDHandle); }
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static int WDT_EXPIRED {
				[Export ("WDT_EXPIRED")]
				get { return global::ApiDefinition.Messaging.int_objc_msgSend (class_ptr, selWDT_EXPIREDHandle); }
		}

	} // class DevLogOpcode
} // namespace Mac_CoreCommon
