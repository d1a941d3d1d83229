using Foundation;
using AppKit;
using ObjCRuntime;

namespace Mac_CoreCommon
{
	[Register ("DevOpcode", true)]
	public partial class DevOpcode : NSObject
	{
		#region Selectors
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selAMPLI_ACK_AVAILABLE = "AMPLI_ACK_AVAILABLE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selAMPLI_GET_AVAILABLE = "AMPLI_GET_AVAILABLE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selBROADCAST_ACK_WHOISTHERE = "BROADCAST_ACK_WHOISTHERE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selBROADCAST_SEND_WHOISTHERE = "BROADCAST_SEND_WHOISTHERE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selBROADCAST_SET_ETHINFO = "BROADCAST_SET_ETHINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEPRECATED_ACK_IDENTINFO = "DEPRECATED_ACK_IDENTINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEPRECATED_GET_IDENTINFO = "DEPRECATED_GET_IDENTINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEPRECATED_SET_IDENTINFO = "DEPRECATED_SET_IDENTINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_AMPLIMODETEST = "DEVICE_ACK_AMPLIMODETEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_ANALOGVALTEST = "DEVICE_ACK_ANALOGVALTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_AUTOPOWERONTEST = "DEVICE_ACK_AUTOPOWERONTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_AVAILABLEGPIO = "DEVICE_ACK_AVAILABLEGPIO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_BOARDCURRSTATUS = "DEVICE_ACK_BOARDCURRSTATUS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_BOARDGAIN = "DEVICE_ACK_BOARDGAIN";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_DEBUGDATA = "DEVICE_ACK_DEBUGDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_DIAGNOSTICSREC = "DEVICE_ACK_DIAGNOSTICSREC";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_DSPREADY = "DEVICE_ACK_DSPREADY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_GPIOPARAMS = "DEVICE_ACK_GPIOPARAMS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_GPIOTEST = "DEVICE_ACK_GPIOTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_LOGENTRY = "DEVICE_ACK_LOGENTRY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_PEAKEVALTEST = "DEVICE_ACK_PEAKEVALTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_POTENTIOMETERTEST = "DEVICE_ACK_POTENTIOMETERTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_REPORTTEST = "DEVICE_ACK_REPORTTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_ACK_STATISTICS = "DEVICE_ACK_STATISTICS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_ANALOGVALTEST = "DEVICE_GET_ANALOGVALTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_AVAILABLEGPIO = "DEVICE_GET_AVAILABLEGPIO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_BOARDCURRSTATUS = "DEVICE_GET_BOARDCURRSTATUS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_BOARDGAIN = "DEVICE_GET_BOARDGAIN";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_DEBUGDATA = "DEVICE_GET_DEBUGDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_DIAGNOSTICSREC = "DEVICE_GET_DIAGNOSTICSREC";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_DSPREADY = "DEVICE_GET_DSPREADY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_GPIOPARAMS = "DEVICE_GET_GPIOPARAMS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_LOGENTRY = "DEVICE_GET_LOGENTRY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_REPORTTEST = "DEVICE_GET_REPORTTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_GET_STATISTICS = "DEVICE_GET_STATISTICS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_AMPLIMODETEST = "DEVICE_SET_AMPLIMODETEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_AUTOPOWERONTEST = "DEVICE_SET_AUTOPOWERONTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_BOARDGAIN = "DEVICE_SET_BOARDGAIN";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_CUSTOMDEFCONF = "DEVICE_SET_CUSTOMDEFCONF";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_DEBUGDATA = "DEVICE_SET_DEBUGDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_FANSPEED = "DEVICE_SET_FANSPEED";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_GPIOPARAMS = "DEVICE_SET_GPIOPARAMS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_GPIOTEST = "DEVICE_SET_GPIOTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_GPOFIXED = "DEVICE_SET_GPOFIXED";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_PEAKEVALTEST = "DEVICE_SET_PEAKEVALTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_POTENTIOMETERTEST = "DEVICE_SET_POTENTIOMETERTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_RESETSTATISTICS = "DEVICE_SET_RESETSTATISTICS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_STARTDIAGNOSTICS = "DEVICE_SET_STARTDIAGNOSTICS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_SET_SWLOG = "DEVICE_SET_SWLOG";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVICE_STARTTEST = "DEVICE_STARTTEST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_ACK_ADVBOARDINFO = "DEVINFO_ACK_ADVBOARDINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_ACK_AUDIODATA = "DEVINFO_ACK_AUDIODATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_ACK_BOARDINFO = "DEVINFO_ACK_BOARDINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_ACK_FWINFO = "DEVINFO_ACK_FWINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_ACK_IDNAME = "DEVINFO_ACK_IDNAME";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_ACK_INREFLVL = "DEVINFO_ACK_INREFLVL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_ACK_IOINFO = "DEVINFO_ACK_IOINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_ACK_OUTREFLVL = "DEVINFO_ACK_OUTREFLVL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_GET_ADVBOARDINFO = "DEVINFO_GET_ADVBOARDINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_GET_AUDIODATA = "DEVINFO_GET_AUDIODATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_GET_BOARDINFO = "DEVINFO_GET_BOARDINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_GET_FWINFO = "DEVINFO_GET_FWINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_GET_IDNAME = "DEVINFO_GET_IDNAME";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_GET_INREFLVL = "DEVINFO_GET_INREFLVL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_GET_IOINFO = "DEVINFO_GET_IOINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_GET_OUTREFLVL = "DEVINFO_GET_OUTREFLVL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_SET_ADVBOARDINFO = "DEVINFO_SET_ADVBOARDINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_SET_AUDIODATA = "DEVINFO_SET_AUDIODATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_SET_BOARDINFO = "DEVINFO_SET_BOARDINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDEVINFO_SET_IOINFO = "DEVINFO_SET_IOINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selDISPLAY_SEND_FREEZE = "DISPLAY_SEND_FREEZE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selEXTSERVER_ACK_CHANGETAB = "EXTSERVER_ACK_CHANGETAB";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selEXTSERVER_ACK_INMODDATA = "EXTSERVER_ACK_INMODDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selEXTSERVER_ACK_OUTMODDATA = "EXTSERVER_ACK_OUTMODDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selEXTSERVER_GET_CHANGETAB = "EXTSERVER_GET_CHANGETAB";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selEXTSERVER_GET_INMODDATA = "EXTSERVER_GET_INMODDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selEXTSERVER_GET_OUTMODDATA = "EXTSERVER_GET_OUTMODDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGENERATE_PININ_SETDATA = "GENERATE_PININ_SETDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGENERATE_PINOUT_SETDATA = "GENERATE_PINOUT_SETDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGROUP_ACK_DATA = "GROUP_ACK_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGROUP_ACK_DEVLIST = "GROUP_ACK_DEVLIST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGROUP_GET_DATA = "GROUP_GET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGROUP_GET_DEVLIST = "GROUP_GET_DEVLIST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGROUP_SET_DEVLIST = "GROUP_SET_DEVLIST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGROUP_SET_ENABLE = "GROUP_SET_ENABLE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGROUP_SET_GAINDELAY = "GROUP_SET_GAINDELAY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGROUP_SET_LABEL = "GROUP_SET_LABEL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selGROUP_SET_PEQ = "GROUP_SET_PEQ";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_ACK_ANCPATH = "IDENT_ACK_ANCPATH";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_ACK_IR = "IDENT_ACK_IR";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_ACK_IRWARNING = "IDENT_ACK_IRWARNING";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_ACK_NMPATH_DLY = "IDENT_ACK_NMPATH_DLY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_ACK_SETANCPATH = "IDENT_ACK_SETANCPATH";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_GET_ANCPATH = "IDENT_GET_ANCPATH";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_GET_IR = "IDENT_GET_IR";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_GET_NMPATH_DLY = "IDENT_GET_NMPATH_DLY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_SEND_AEQSTART = "IDENT_SEND_AEQSTART";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_SEND_NMPATH_DLY = "IDENT_SEND_NMPATH_DLY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_SEND_NMSTART = "IDENT_SEND_NMSTART";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_SEND_PHASECHECKSTART = "IDENT_SEND_PHASECHECKSTART";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIDENT_SET_ANCPATH = "IDENT_SET_ANCPATH";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_ACK_ANCWFILTER = "INMOD_ACK_ANCWFILTER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_ACK_CONF = "INMOD_ACK_CONF";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_ACK_DATA = "INMOD_ACK_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_ACK_MIXERXOMAP = "INMOD_ACK_MIXERXOMAP";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_ACK_NMRTCURVE = "INMOD_ACK_NMRTCURVE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_GET_ANCWFILTER = "INMOD_GET_ANCWFILTER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_GET_CONF = "INMOD_GET_CONF";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_GET_DATA = "INMOD_GET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_GET_MIXERXOMAP = "INMOD_GET_MIXERXOMAP";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_GET_NMRTCURVE = "INMOD_GET_NMRTCURVE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_ANC = "INMOD_SET_ANC";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_ANCWFILTER = "INMOD_SET_ANCWFILTER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_CONFIG = "INMOD_SET_CONFIG";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_ENABLEANDCONFIG = "INMOD_SET_ENABLEANDCONFIG";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_EQ = "INMOD_SET_EQ";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_EQMULTI = "INMOD_SET_EQMULTI";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_GAINDELAY = "INMOD_SET_GAINDELAY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_IIRFILTER = "INMOD_SET_IIRFILTER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_MIXERXOMAP = "INMOD_SET_MIXERXOMAP";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_NMASKING = "INMOD_SET_NMASKING";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_RACE = "INMOD_SET_RACE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_SPATIALIZER = "INMOD_SET_SPATIALIZER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_UPMIXER = "INMOD_SET_UPMIXER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selINMOD_SET_VBASS = "INMOD_SET_VBASS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_ACK_EQ = "IOMOD_ACK_EQ";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_ACK_EQCUSTOM = "IOMOD_ACK_EQCUSTOM";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_ACK_FIRCUSTOM = "IOMOD_ACK_FIRCUSTOM";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_ACK_FIRFILTER = "IOMOD_ACK_FIRFILTER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_GET_EQ = "IOMOD_GET_EQ";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_GET_FIRCUSTOM = "IOMOD_GET_FIRCUSTOM";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_GET_FIRFILTER = "IOMOD_GET_FIRFILTER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_SET_BYPASSALL = "IOMOD_SET_BYPASSALL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_SET_EQ = "IOMOD_SET_EQ";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_SET_EQCUSTOM = "IOMOD_SET_EQCUSTOM";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_SET_EQMULTI = "IOMOD_SET_EQMULTI";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_SET_FIRCUSTOM = "IOMOD_SET_FIRCUSTOM";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selIOMOD_SET_FIRFILTER = "IOMOD_SET_FIRFILTER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selLICENCE_ACK_ARRAY = "LICENCE_ACK_ARRAY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selLICENCE_GET_ARRAY = "LICENCE_GET_ARRAY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selLICENCE_SEND_ARRAY = "LICENCE_SEND_ARRAY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selLIVEMEM_ACK_DATA = "LIVEMEM_ACK_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selLIVEMEM_GET_DATA = "LIVEMEM_GET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selLIVEMEM_SEND_CLEAR = "LIVEMEM_SEND_CLEAR";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selLIVEMEM_SEND_COPY = "LIVEMEM_SEND_COPY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selLIVEMEM_SET_CURRENT = "LIVEMEM_SET_CURRENT";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selLIVEMEM_SET_DATA = "LIVEMEM_SET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_ACK_ETHINFO = "MISC_ACK_ETHINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_ACK_LIVEMASTERGAIN = "MISC_ACK_LIVEMASTERGAIN";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_ACK_REALTIMEAMPLI = "MISC_ACK_REALTIMEAMPLI";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_ACK_REALTIMECPU = "MISC_ACK_REALTIMECPU";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_ACK_REALTIMEVU = "MISC_ACK_REALTIMEVU";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_ACK_STREAMINGST = "MISC_ACK_STREAMINGST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_GET_ETHINFO = "MISC_GET_ETHINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_GET_LIVEMASTERGAIN = "MISC_GET_LIVEMASTERGAIN";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_GET_REALTIMEINFO = "MISC_GET_REALTIMEINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_GET_STREAMINGST = "MISC_GET_STREAMINGST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_QUEST_FACTORYRESET = "MISC_QUEST_FACTORYRESET";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_RCVD_ACKBUSY = "MISC_RCVD_ACKBUSY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_RCVD_ACKDATAINVALID = "MISC_RCVD_ACKDATAINVALID";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_RCVD_ACKERR = "MISC_RCVD_ACKERR";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_RCVD_ACKERR_ASYNC = "MISC_RCVD_ACKERR_ASYNC";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_RCVD_ACKOK = "MISC_RCVD_ACKOK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_RCVD_ACKOVERLOAD = "MISC_RCVD_ACKOVERLOAD";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_RCVD_ACKTIMEOUT = "MISC_RCVD_ACKTIMEOUT";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_RCVD_ACKWARNSTREAM = "MISC_RCVD_ACKWARNSTREAM";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_ACKERR = "MISC_SEND_ACKERR";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_ACKOK = "MISC_SEND_ACKOK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_ACKSTOP = "MISC_SEND_ACKSTOP";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_BTRECORDFW = "MISC_SEND_BTRECORDFW";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_CLEARPRESETS = "MISC_SEND_CLEARPRESETS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_CONNFLAG = "MISC_SEND_CONNFLAG";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_CURRPAGE = "MISC_SEND_CURRPAGE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_FACTORYRESET = "MISC_SEND_FACTORYRESET";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_FINALIZE = "MISC_SEND_FINALIZE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_INITSYNC = "MISC_SEND_INITSYNC";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_POWERMANAGER = "MISC_SEND_POWERMANAGER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_RECORDFW = "MISC_SEND_RECORDFW";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_STARTIDENTIFY = "MISC_SEND_STARTIDENTIFY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_STARTSTREAMING = "MISC_SEND_STARTSTREAMING";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_STOPIDENTIFY = "MISC_SEND_STOPIDENTIFY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SEND_STOPSTREAMING = "MISC_SEND_STOPSTREAMING";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SET_ASYNCMSG = "MISC_SET_ASYNCMSG";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SET_BOARDID = "MISC_SET_BOARDID";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SET_FWMODE = "MISC_SET_FWMODE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selMISC_SET_LIVEMASTERGAIN = "MISC_SET_LIVEMASTERGAIN";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selNOSMBRD_STRADVST_AMP = "NOSMBRD_STRADVST_AMP";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selNOSMBRD_STRADVST_CPU = "NOSMBRD_STRADVST_CPU";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selNOSMBRD_STRADVST_IO = "NOSMBRD_STRADVST_IO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selNOSMBRD_STRST = "NOSMBRD_STRST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selNOSMPC_GETADVSTREAMST = "NOSMPC_GETADVSTREAMST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_ACK_CONF = "OUTMOD_ACK_CONF";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_ACK_DATA = "OUTMOD_ACK_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_ACK_PERCEPTBLK = "OUTMOD_ACK_PERCEPTBLK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_ACK_SPKBLOCK = "OUTMOD_ACK_SPKBLOCK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_GET_CONF = "OUTMOD_GET_CONF";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_GET_DATA = "OUTMOD_GET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_GET_PERCEPTBLK = "OUTMOD_GET_PERCEPTBLK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_GET_SPKBLOCK = "OUTMOD_GET_SPKBLOCK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_COMPRESSOR = "OUTMOD_SET_COMPRESSOR";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_CONFIG = "OUTMOD_SET_CONFIG";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_ENABLE = "OUTMOD_SET_ENABLE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_EQDYNAMIC = "OUTMOD_SET_EQDYNAMIC";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_GAINDELAY = "OUTMOD_SET_GAINDELAY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_LIMITER = "OUTMOD_SET_LIMITER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_LIMITERBYPASS = "OUTMOD_SET_LIMITERBYPASS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_LIMITERMULTI = "OUTMOD_SET_LIMITERMULTI";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_PERCEPTBLK = "OUTMOD_SET_PERCEPTBLK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_PHASEINV = "OUTMOD_SET_PHASEINV";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_SPKBLOCK = "OUTMOD_SET_SPKBLOCK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selOUTMOD_SET_XOVER = "OUTMOD_SET_XOVER";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPININ_ACK_DATA = "PININ_ACK_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPININ_GET_DATA = "PININ_GET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPININ_SET_CODECDATA = "PININ_SET_CODECDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPININ_SET_DATA = "PININ_SET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPININ_SET_LABEL = "PININ_SET_LABEL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPININ_SET_MUTE = "PININ_SET_MUTE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_ACK_AMPLICONFIG = "PINOUT_ACK_AMPLICONFIG";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_ACK_DATA = "PINOUT_ACK_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_GET_AMPLICONFIG = "PINOUT_GET_AMPLICONFIG";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_GET_DATA = "PINOUT_GET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_SET_AMPLICONFIG = "PINOUT_SET_AMPLICONFIG";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_SET_CODECDATA = "PINOUT_SET_CODECDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_SET_DATA = "PINOUT_SET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_SET_LABEL = "PINOUT_SET_LABEL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_SET_LIMITERHW = "PINOUT_SET_LIMITERHW";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPINOUT_SET_MUTE = "PINOUT_SET_MUTE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESETHW_ACK_BLOCKINFO = "PRESETHW_ACK_BLOCKINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESETHW_ACK_CURRSEL = "PRESETHW_ACK_CURRSEL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESETHW_GET_BLOCKINFO = "PRESETHW_GET_BLOCKINFO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESETHW_GET_CURRSEL = "PRESETHW_GET_CURRSEL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESETHW_SAVE_CURRDATA = "PRESETHW_SAVE_CURRDATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESETHW_SET_CURRSEL = "PRESETHW_SET_CURRSEL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESET_ACK_COMPWARNING = "PRESET_ACK_COMPWARNING";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESET_ACK_DATA = "PRESET_ACK_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESET_GET_DATA = "PRESET_GET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESET_SEND_CLEAR = "PRESET_SEND_CLEAR";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESET_SEND_COPY = "PRESET_SEND_COPY";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESET_SEND_LOAD = "PRESET_SEND_LOAD";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESET_SEND_SAVE = "PRESET_SEND_SAVE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESET_SEND_SWAP = "PRESET_SEND_SWAP";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selPRESET_SET_DATA = "PRESET_SET_DATA";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECONDARY_MSG_ACK = "SECONDARY_MSG_ACK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECONDARY_MSG_SET = "SECONDARY_MSG_SET";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_ACK_BLUETOOTH = "SECURITY_ACK_BLUETOOTH";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_ACK_LCDPASSWORD = "SECURITY_ACK_LCDPASSWORD";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_ACK_LOCKBLOCK = "SECURITY_ACK_LOCKBLOCK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_ACK_LOCKFUNCT = "SECURITY_ACK_LOCKFUNCT";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_ACK_PASSWORD = "SECURITY_ACK_PASSWORD";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_GET_BLUETOOTH = "SECURITY_GET_BLUETOOTH";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_GET_LCDPASSWORD = "SECURITY_GET_LCDPASSWORD";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_GET_LOCKBLOCK = "SECURITY_GET_LOCKBLOCK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_GET_LOCKFUNCT = "SECURITY_GET_LOCKFUNCT";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_GET_PASSWORD = "SECURITY_GET_PASSWORD";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_SEND_BLUETOOTH = "SECURITY_SEND_BLUETOOTH";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_SEND_LCDPASSWORD = "SECURITY_SEND_LCDPASSWORD";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_SEND_LOCKBLOCK = "SECURITY_SEND_LOCKBLOCK";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_SEND_LOCKFUNCT = "SECURITY_SEND_LOCKFUNCT";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSECURITY_SEND_PASSWORD = "SECURITY_SEND_PASSWORD";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSOURCE_ACK_PARAMS = "SOURCE_ACK_PARAMS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSOURCE_ACK_SELSOURCE = "SOURCE_ACK_SELSOURCE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSOURCE_GET_PARAMS = "SOURCE_GET_PARAMS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSOURCE_GET_SELSOURCE = "SOURCE_GET_SELSOURCE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSOURCE_SET_LIVEPARAMS = "SOURCE_SET_LIVEPARAMS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selSOURCE_SET_PARAMS = "SOURCE_SET_PARAMS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selVUMETER_RCVD_AMP = "VUMETER_RCVD_AMP";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selVUMETER_RCVD_CPU = "VUMETER_RCVD_CPU";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selVUMETER_RCVD_IO = "VUMETER_RCVD_IO";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selZONE_ACK_CREATE = "ZONE_ACK_CREATE";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selZONE_ACK_IDLIST = "ZONE_ACK_IDLIST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selZONE_ACK_PARAMS = "ZONE_ACK_PARAMS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selZONE_GET_IDLIST = "ZONE_GET_IDLIST";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selZONE_GET_PARAMS = "ZONE_GET_PARAMS";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selZONE_SEND_REMOVEALL = "ZONE_SEND_REMOVEALL";
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		private const string selZONE_SET_PARAMS = "ZONE_SET_PARAMS";
		
		#endregion
	}
} // Mac_CoreCommon
