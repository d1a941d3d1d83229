using Foundation;
using ObjCRuntime;

namespace Mac_CoreCommon
{
    // @interface LenRcvd : NSObject
    [BaseType (typeof(NSObject))]
    interface LenRcvd
    {
        // +(int)AMPLI_ACK_AVAILABLE;
        [Static]
        [Export ("AMPLI_ACK_AVAILABLE")]
        int AMPLI_ACK_AVAILABLE { get; }

        // +(int)BROADCAST_ACK_ETHINFO;
        [Static]
        [Export ("BROADCAST_ACK_ETHINFO")]
        int BROADCAST_ACK_ETHINFO { get; }

        // +(int)BROADCAST_SEND_WHOISTHERE;
        [Static]
        [Export ("BROADCAST_SEND_WHOISTHERE")]
        int BROADCAST_SEND_WHOISTHERE { get; }

        // +(int)DEPRECATED_ACK_IDENTINFO;
        [Static]
        [Export ("DEPRECATED_ACK_IDENTINFO")]
        int DEPRECATED_ACK_IDENTINFO { get; }

        // +(int)DEVICE_ACK_AMPLIMODETEST;
        [Static]
        [Export ("DEVICE_ACK_AMPLIMODETEST")]
        int DEVICE_ACK_AMPLIMODETEST { get; }

        // +(int)DEVICE_ACK_ANALOGVALTEST;
        [Static]
        [Export ("DEVICE_ACK_ANALOGVALTEST")]
        int DEVICE_ACK_ANALOGVALTEST { get; }

        // +(int)DEVICE_ACK_AUTOPOWERONTEST;
        [Static]
        [Export ("DEVICE_ACK_AUTOPOWERONTEST")]
        int DEVICE_ACK_AUTOPOWERONTEST { get; }

        // +(int)DEVICE_ACK_AVAILABLEGPIO;
        [Static]
        [Export ("DEVICE_ACK_AVAILABLEGPIO")]
        int DEVICE_ACK_AVAILABLEGPIO { get; }

        // +(int)DEVICE_ACK_BOARDCURRSTATUS;
        [Static]
        [Export ("DEVICE_ACK_BOARDCURRSTATUS")]
        int DEVICE_ACK_BOARDCURRSTATUS { get; }

        // +(int)DEVICE_ACK_BOARDGAIN;
        [Static]
        [Export ("DEVICE_ACK_BOARDGAIN")]
        int DEVICE_ACK_BOARDGAIN { get; }

        // +(int)DEVICE_ACK_DEBUGDATA;
        [Static]
        [Export ("DEVICE_ACK_DEBUGDATA")]
        int DEVICE_ACK_DEBUGDATA { get; }

        // +(int)DEVICE_ACK_DIAGNOSTICSREC;
        [Static]
        [Export ("DEVICE_ACK_DIAGNOSTICSREC")]
        int DEVICE_ACK_DIAGNOSTICSREC { get; }

        // +(int)DEVICE_ACK_DSPREADY;
        [Static]
        [Export ("DEVICE_ACK_DSPREADY")]
        int DEVICE_ACK_DSPREADY { get; }

        // +(int)DEVICE_ACK_GPIOPARAMS;
        [Static]
        [Export ("DEVICE_ACK_GPIOPARAMS")]
        int DEVICE_ACK_GPIOPARAMS { get; }

        // +(int)DEVICE_ACK_GPIOTEST;
        [Static]
        [Export ("DEVICE_ACK_GPIOTEST")]
        int DEVICE_ACK_GPIOTEST { get; }

        // +(int)DEVICE_ACK_LOGENTRY;
        [Static]
        [Export ("DEVICE_ACK_LOGENTRY")]
        int DEVICE_ACK_LOGENTRY { get; }

        // +(int)DEVICE_ACK_PEAKEVALTEST;
        [Static]
        [Export ("DEVICE_ACK_PEAKEVALTEST")]
        int DEVICE_ACK_PEAKEVALTEST { get; }

        // +(int)DEVICE_ACK_POTENTIOMETERTEST;
        [Static]
        [Export ("DEVICE_ACK_POTENTIOMETERTEST")]
        int DEVICE_ACK_POTENTIOMETERTEST { get; }

        // +(int)DEVICE_ACK_REPORTTEST;
        [Static]
        [Export ("DEVICE_ACK_REPORTTEST")]
        int DEVICE_ACK_REPORTTEST { get; }

        // +(int)DEVICE_ACK_STATISTICS;
        [Static]
        [Export ("DEVICE_ACK_STATISTICS")]
        int DEVICE_ACK_STATISTICS { get; }

        // +(int)DEVINFO_ACK_ADVBOARDINFO;
        [Static]
        [Export ("DEVINFO_ACK_ADVBOARDINFO")]
        int DEVINFO_ACK_ADVBOARDINFO { get; }

        // +(int)DEVINFO_ACK_AUDIODATA;
        [Static]
        [Export ("DEVINFO_ACK_AUDIODATA")]
        int DEVINFO_ACK_AUDIODATA { get; }

        // +(int)DEVINFO_ACK_BOARDINFO;
        [Static]
        [Export ("DEVINFO_ACK_BOARDINFO")]
        int DEVINFO_ACK_BOARDINFO { get; }

        // +(int)DEVINFO_ACK_FWINFO;
        [Static]
        [Export ("DEVINFO_ACK_FWINFO")]
        int DEVINFO_ACK_FWINFO { get; }

        // +(int)DEVINFO_ACK_IDNAME;
        [Static]
        [Export ("DEVINFO_ACK_IDNAME")]
        int DEVINFO_ACK_IDNAME { get; }

        // +(int)DEVINFO_ACK_INREFLVL;
        [Static]
        [Export ("DEVINFO_ACK_INREFLVL")]
        int DEVINFO_ACK_INREFLVL { get; }

        // +(int)DEVINFO_ACK_IOINFO;
        [Static]
        [Export ("DEVINFO_ACK_IOINFO")]
        int DEVINFO_ACK_IOINFO { get; }

        // +(int)DEVINFO_ACK_IOINFO_HL;
        [Static]
        [Export ("DEVINFO_ACK_IOINFO_HL")]
        int DEVINFO_ACK_IOINFO_HL { get; }

        // +(int)DEVINFO_ACK_OUTREFLVL;
        [Static]
        [Export ("DEVINFO_ACK_OUTREFLVL")]
        int DEVINFO_ACK_OUTREFLVL { get; }

        // +(int)DEVINFO_SET_BOARDINFO;
        [Static]
        [Export ("DEVINFO_SET_BOARDINFO")]
        int DEVINFO_SET_BOARDINFO { get; }

        // +(int)DEVINFO_SET_IOINFO;
        [Static]
        [Export ("DEVINFO_SET_IOINFO")]
        int DEVINFO_SET_IOINFO { get; }

        // +(int)DEVINFO_SET_IOINFO_HL;
        [Static]
        [Export ("DEVINFO_SET_IOINFO_HL")]
        int DEVINFO_SET_IOINFO_HL { get; }

        // +(int)EXTSERVER_ACK_CHANGETAB;
        [Static]
        [Export ("EXTSERVER_ACK_CHANGETAB")]
        int EXTSERVER_ACK_CHANGETAB { get; }

        // +(int)EXTSERVER_ACK_INMODDATA;
        [Static]
        [Export ("EXTSERVER_ACK_INMODDATA")]
        int EXTSERVER_ACK_INMODDATA { get; }

        // +(int)EXTSERVER_ACK_OUTMODDATA;
        [Static]
        [Export ("EXTSERVER_ACK_OUTMODDATA")]
        int EXTSERVER_ACK_OUTMODDATA { get; }

        // +(int)GENERATE_PININ_SETDATA;
        [Static]
        [Export ("GENERATE_PININ_SETDATA")]
        int GENERATE_PININ_SETDATA { get; }

        // +(int)GENERATE_PINOUT_SETDATA;
        [Static]
        [Export ("GENERATE_PINOUT_SETDATA")]
        int GENERATE_PINOUT_SETDATA { get; }

        // +(int)GROUP_ACK_DATA;
        [Static]
        [Export ("GROUP_ACK_DATA")]
        int GROUP_ACK_DATA { get; }

        // +(int)GROUP_ACK_DEVLIST;
        [Static]
        [Export ("GROUP_ACK_DEVLIST")]
        int GROUP_ACK_DEVLIST { get; }

        // +(int)IDENT_ACK_ANCPATH;
        [Static]
        [Export ("IDENT_ACK_ANCPATH")]
        int IDENT_ACK_ANCPATH { get; }

        // +(int)IDENT_ACK_IR;
        [Static]
        [Export ("IDENT_ACK_IR")]
        int IDENT_ACK_IR { get; }

        // +(int)IDENT_ACK_IR_HL;
        [Static]
        [Export ("IDENT_ACK_IR_HL")]
        int IDENT_ACK_IR_HL { get; }

        // +(int)IDENT_ACK_NMPATH_DLY;
        [Static]
        [Export ("IDENT_ACK_NMPATH_DLY")]
        int IDENT_ACK_NMPATH_DLY { get; }

        // +(int)IDENT_ACK_SETANCPATH;
        [Static]
        [Export ("IDENT_ACK_SETANCPATH")]
        int IDENT_ACK_SETANCPATH { get; }

        // +(int)INMOD_ACK_ANCWFILTER;
        [Static]
        [Export ("INMOD_ACK_ANCWFILTER")]
        int INMOD_ACK_ANCWFILTER { get; }

        // +(int)INMOD_ACK_CONF;
        [Static]
        [Export ("INMOD_ACK_CONF")]
        int INMOD_ACK_CONF { get; }

        // +(int)INMOD_ACK_DATA;
        [Static]
        [Export ("INMOD_ACK_DATA")]
        int INMOD_ACK_DATA { get; }

        // +(int)INMOD_ACK_DATA_NANC;
        [Static]
        [Export ("INMOD_ACK_DATA_NANC")]
        int INMOD_ACK_DATA_NANC { get; }

        // +(int)INMOD_ACK_DATA_NMA;
        [Static]
        [Export ("INMOD_ACK_DATA_NMA")]
        int INMOD_ACK_DATA_NMA { get; }

        // +(int)INMOD_ACK_MIXERXOMAP;
        [Static]
        [Export ("INMOD_ACK_MIXERXOMAP")]
        int INMOD_ACK_MIXERXOMAP { get; }

        // +(int)INMOD_ACK_NMRTCURVE;
        [Static]
        [Export ("INMOD_ACK_NMRTCURVE")]
        int INMOD_ACK_NMRTCURVE { get; }

        // +(int)IOMOD_ACK_EQ;
        [Static]
        [Export ("IOMOD_ACK_EQ")]
        int IOMOD_ACK_EQ { get; }

        // +(int)IOMOD_ACK_EQCUSTOM;
        [Static]
        [Export ("IOMOD_ACK_EQCUSTOM")]
        int IOMOD_ACK_EQCUSTOM { get; }

        // +(int)IOMOD_ACK_FIRCUSTOM;
        [Static]
        [Export ("IOMOD_ACK_FIRCUSTOM")]
        int IOMOD_ACK_FIRCUSTOM { get; }

        // +(int)IOMOD_ACK_FIRCUSTOM_HL;
        [Static]
        [Export ("IOMOD_ACK_FIRCUSTOM_HL")]
        int IOMOD_ACK_FIRCUSTOM_HL { get; }

        // +(int)IOMOD_ACK_FIRFILTER;
        [Static]
        [Export ("IOMOD_ACK_FIRFILTER")]
        int IOMOD_ACK_FIRFILTER { get; }

        // +(int)LICENCE_ACK_ARRAY;
        [Static]
        [Export ("LICENCE_ACK_ARRAY")]
        int LICENCE_ACK_ARRAY { get; }

        // +(int)LIVEMEM_ACK_DATA;
        [Static]
        [Export ("LIVEMEM_ACK_DATA")]
        int LIVEMEM_ACK_DATA { get; }

        // +(int)LIVEMEM_ACK_DATA_NANC;
        [Static]
        [Export ("LIVEMEM_ACK_DATA_NANC")]
        int LIVEMEM_ACK_DATA_NANC { get; }

        // +(int)MISC_ACK_ETHINFO;
        [Static]
        [Export ("MISC_ACK_ETHINFO")]
        int MISC_ACK_ETHINFO { get; }

        // +(int)MISC_ACK_LIVEMASTERGAIN;
        [Static]
        [Export ("MISC_ACK_LIVEMASTERGAIN")]
        int MISC_ACK_LIVEMASTERGAIN { get; }

        // +(int)MISC_ACK_REALTIMEAMPLI;
        [Static]
        [Export ("MISC_ACK_REALTIMEAMPLI")]
        int MISC_ACK_REALTIMEAMPLI { get; }

        // +(int)MISC_ACK_REALTIMECPU;
        [Static]
        [Export ("MISC_ACK_REALTIMECPU")]
        int MISC_ACK_REALTIMECPU { get; }

        // +(int)MISC_ACK_REALTIMEVU;
        [Static]
        [Export ("MISC_ACK_REALTIMEVU")]
        int MISC_ACK_REALTIMEVU { get; }

        // +(int)MISC_ACK_STREAMINGST;
        [Static]
        [Export ("MISC_ACK_STREAMINGST")]
        int MISC_ACK_STREAMINGST { get; }

        // +(int)MISC_SEND_ACKOK;
        [Static]
        [Export ("MISC_SEND_ACKOK")]
        int MISC_SEND_ACKOK { get; }

        // +(int)MISC_SEND_ACKOK_HL;
        [Static]
        [Export ("MISC_SEND_ACKOK_HL")]
        int MISC_SEND_ACKOK_HL { get; }

        // +(int)NOSLMBRD_STRADVST;
        [Static]
        [Export ("NOSLMBRD_STRADVST")]
        int NOSLMBRD_STRADVST { get; }

        // +(int)NOSLMBRD_STRST;
        [Static]
        [Export ("NOSLMBRD_STRST")]
        int NOSLMBRD_STRST { get; }

        // +(int)OUTMOD_ACK_CONF;
        [Static]
        [Export ("OUTMOD_ACK_CONF")]
        int OUTMOD_ACK_CONF { get; }

        // +(int)OUTMOD_ACK_DATA;
        [Static]
        [Export ("OUTMOD_ACK_DATA")]
        int OUTMOD_ACK_DATA { get; }

        // +(int)OUTMOD_ACK_PERCEPTBLK;
        [Static]
        [Export ("OUTMOD_ACK_PERCEPTBLK")]
        int OUTMOD_ACK_PERCEPTBLK { get; }

        // +(int)OUTMOD_ACK_SPKBLOCK;
        [Static]
        [Export ("OUTMOD_ACK_SPKBLOCK")]
        int OUTMOD_ACK_SPKBLOCK { get; }

        // +(int)PININ_ACK_DATA;
        [Static]
        [Export ("PININ_ACK_DATA")]
        int PININ_ACK_DATA { get; }

        // +(int)PINOUT_ACK_AMPLICONFIG;
        [Static]
        [Export ("PINOUT_ACK_AMPLICONFIG")]
        int PINOUT_ACK_AMPLICONFIG { get; }

        // +(int)PINOUT_ACK_DATA;
        [Static]
        [Export ("PINOUT_ACK_DATA")]
        int PINOUT_ACK_DATA { get; }

        // +(int)PRESETHW_ACK_BLOCKINFO;
        [Static]
        [Export ("PRESETHW_ACK_BLOCKINFO")]
        int PRESETHW_ACK_BLOCKINFO { get; }

        // +(int)PRESETHW_ACK_CURRSEL;
        [Static]
        [Export ("PRESETHW_ACK_CURRSEL")]
        int PRESETHW_ACK_CURRSEL { get; }

        // +(int)PRESET_ACK_DATA;
        [Static]
        [Export ("PRESET_ACK_DATA")]
        int PRESET_ACK_DATA { get; }

        // +(int)PRESET_SEND_CLEAR;
        [Static]
        [Export ("PRESET_SEND_CLEAR")]
        int PRESET_SEND_CLEAR { get; }

        // +(int)SECURITY_ACK_BLUETOOTH;
        [Static]
        [Export ("SECURITY_ACK_BLUETOOTH")]
        int SECURITY_ACK_BLUETOOTH { get; }

        // +(int)SECURITY_ACK_LCDPASSWORD;
        [Static]
        [Export ("SECURITY_ACK_LCDPASSWORD")]
        int SECURITY_ACK_LCDPASSWORD { get; }

        // +(int)SECURITY_ACK_LOCKBLOCK;
        [Static]
        [Export ("SECURITY_ACK_LOCKBLOCK")]
        int SECURITY_ACK_LOCKBLOCK { get; }

        // +(int)SECURITY_ACK_LOCKFUNCT;
        [Static]
        [Export ("SECURITY_ACK_LOCKFUNCT")]
        int SECURITY_ACK_LOCKFUNCT { get; }

        // +(int)SECURITY_ACK_PASSWORD;
        [Static]
        [Export ("SECURITY_ACK_PASSWORD")]
        int SECURITY_ACK_PASSWORD { get; }

        // +(int)SOURCE_ACK_PARAMS;
        [Static]
        [Export ("SOURCE_ACK_PARAMS")]
        int SOURCE_ACK_PARAMS { get; }

        // +(int)SOURCE_ACK_SELSOURCE;
        [Static]
        [Export ("SOURCE_ACK_SELSOURCE")]
        int SOURCE_ACK_SELSOURCE { get; }

        // +(int)ZONE_ACK_IDLIST;
        [Static]
        [Export ("ZONE_ACK_IDLIST")]
        int ZONE_ACK_IDLIST { get; }

        // +(int)ZONE_ACK_PARAMS;
        [Static]
        [Export ("ZONE_ACK_PARAMS")]
        int ZONE_ACK_PARAMS { get; }

        // +(int)ZONE_SET_PARAMS;
        [Static]
        [Export ("ZONE_SET_PARAMS")]
        int ZONE_SET_PARAMS { get; }
    }
}
