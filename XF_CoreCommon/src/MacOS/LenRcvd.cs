/*
 * Publishes, through the ILenRcvd interface, the integer values held as static members of
 * Mac_CoreCommon.LenRcvd, so code that only knows the interface can read them on macOS. The
 * assembly-level Dependency attribute registers the class with Xamarin.Forms DependencyService,
 * which creates it when shared code asks for ILenRcvd and returns it as that interface. Each
 * property is a read-only getter that forwards to one Mac_CoreCommon.LenRcvd member, so the class
 * keeps no state, needs no call order, and any instance returns the same values as any other. Most
 * properties share their source member's name; the last few do not.
 */
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.LenRcvd))]
namespace XF_CoreCommon.MacOS {
    /// <summary>
    /// No constructor is declared, so the implicit public parameterless constructor is the one
    /// DependencyService calls; a constructor with parameters and no parameterless one would break
    /// that lookup. Each member ILenRcvd declares has to be present here with its name and int type
    /// for the class to compile, so removing a property the interface declares means changing the
    /// interface too.
    /// </summary>
    public class LenRcvd : ILenRcvd {
        /// <summary>
        /// The getter reads Mac_CoreCommon.LenRcvd.PININ_ACK_DATA each time it is called and caches
        /// nothing, so the value returned is whatever that member holds at that moment; the
        /// properties down to the end of the class all follow this pattern.
        /// </summary>
        public int PININ_ACK_DATA { get { return Mac_CoreCommon.LenRcvd.PININ_ACK_DATA; } }
        public int INMOD_ACK_DATA { get { return Mac_CoreCommon.LenRcvd.INMOD_ACK_DATA; } }
        /// <summary>
        /// Variants with suffixes such as _NMA, _NANC or _HL are distinct properties, each
        /// forwarding to its own source member, so nothing here picks between a base value and its
        /// variant; the caller chooses by name.
        /// </summary>
        public int INMOD_ACK_DATA_NMA { get { return Mac_CoreCommon.LenRcvd.INMOD_ACK_DATA_NMA; } }
        public int INMOD_ACK_DATA_NANC { get { return Mac_CoreCommon.LenRcvd.INMOD_ACK_DATA_NANC; } }
        public int INMOD_ACK_CONF { get { return Mac_CoreCommon.LenRcvd.INMOD_ACK_CONF; } }
        public int INMOD_ACK_NMRTCURVE { get { return Mac_CoreCommon.LenRcvd.INMOD_ACK_NMRTCURVE; } }
        public int INMOD_ACK_ANCWFILTER { get { return Mac_CoreCommon.LenRcvd.INMOD_ACK_ANCWFILTER; } }
        public int IOMOD_ACK_FIRCUSTOM { get { return Mac_CoreCommon.LenRcvd.IOMOD_ACK_FIRCUSTOM; } }
        public int IOMOD_ACK_FIRFILTER { get { return Mac_CoreCommon.LenRcvd.IOMOD_ACK_FIRFILTER; } }
        public int IOMOD_ACK_EQ { get { return Mac_CoreCommon.LenRcvd.IOMOD_ACK_EQ; } }
        public int OUTMOD_ACK_DATA { get { return Mac_CoreCommon.LenRcvd.OUTMOD_ACK_DATA; } }
        public int OUTMOD_ACK_CONF { get { return Mac_CoreCommon.LenRcvd.OUTMOD_ACK_CONF; } }
        public int OUTMOD_ACK_SPKBLOCK { get { return Mac_CoreCommon.LenRcvd.OUTMOD_ACK_SPKBLOCK; } }
        public int PINOUT_ACK_DATA { get { return Mac_CoreCommon.LenRcvd.PINOUT_ACK_DATA; } }
        public int PINOUT_ACK_AMPLICONFIG { get { return Mac_CoreCommon.LenRcvd.PINOUT_ACK_AMPLICONFIG; } }
        public int SOURCE_ACK_PARAMS { get { return Mac_CoreCommon.LenRcvd.SOURCE_ACK_PARAMS; } }
        public int SOURCE_ACK_SELSOURCE { get { return Mac_CoreCommon.LenRcvd.SOURCE_ACK_SELSOURCE; } }
        /// <summary>
        /// ZONE_SET_PARAMS and the other SET or SEND names mixed into this list forward exactly
        /// like the ACK ones; the class draws no line between them.
        /// </summary>
        public int ZONE_SET_PARAMS { get { return Mac_CoreCommon.LenRcvd.ZONE_SET_PARAMS; } }
        public int ZONE_ACK_PARAMS { get { return Mac_CoreCommon.LenRcvd.ZONE_ACK_PARAMS; } }
        public int ZONE_ACK_IDLIST { get { return Mac_CoreCommon.LenRcvd.ZONE_ACK_IDLIST; } }
        public int AMPLI_ACK_AVAILABLE { get { return Mac_CoreCommon.LenRcvd.AMPLI_ACK_AVAILABLE; } }
        public int GROUP_ACK_DEVLIST { get { return Mac_CoreCommon.LenRcvd.GROUP_ACK_DEVLIST; } }
        public int GROUP_ACK_DATA { get { return Mac_CoreCommon.LenRcvd.GROUP_ACK_DATA; } }
        public int PRESET_ACK_DATA { get { return Mac_CoreCommon.LenRcvd.PRESET_ACK_DATA; } }
        public int PRESET_SEND_CLEAR { get { return Mac_CoreCommon.LenRcvd.PRESET_SEND_CLEAR; } }
        public int PRESETHW_ACK_CURRSEL { get { return Mac_CoreCommon.LenRcvd.PRESETHW_ACK_CURRSEL; } }
        public int PRESETHW_ACK_BLOCKINFO { get { return Mac_CoreCommon.LenRcvd.PRESETHW_ACK_BLOCKINFO; } }
        public int LIVEMEM_ACK_DATA { get { return Mac_CoreCommon.LenRcvd.LIVEMEM_ACK_DATA; } }
        public int LIVEMEM_ACK_DATA_NANC { get { return Mac_CoreCommon.LenRcvd.LIVEMEM_ACK_DATA_NANC; } }
        public int SECURITY_ACK_PASSWORD { get { return Mac_CoreCommon.LenRcvd.SECURITY_ACK_PASSWORD; } }
        public int SECURITY_ACK_LCDPASSWORD { get { return Mac_CoreCommon.LenRcvd.SECURITY_ACK_LCDPASSWORD; } }
        public int SECURITY_ACK_LOCKBLOCK { get { return Mac_CoreCommon.LenRcvd.SECURITY_ACK_LOCKBLOCK; } }
        public int SECURITY_ACK_LOCKFUNCT { get { return Mac_CoreCommon.LenRcvd.SECURITY_ACK_LOCKFUNCT; } }
        public int SECURITY_ACK_BLUETOOTH { get { return Mac_CoreCommon.LenRcvd.SECURITY_ACK_BLUETOOTH; } }
        public int EXTSERVER_ACK_CHANGETAB { get { return Mac_CoreCommon.LenRcvd.EXTSERVER_ACK_CHANGETAB; } }
        public int EXTSERVER_ACK_INMODDATA { get { return Mac_CoreCommon.LenRcvd.EXTSERVER_ACK_INMODDATA; } }
        public int EXTSERVER_ACK_OUTMODDATA { get { return Mac_CoreCommon.LenRcvd.EXTSERVER_ACK_OUTMODDATA; } }
        public int IDENT_ACK_IR { get { return Mac_CoreCommon.LenRcvd.IDENT_ACK_IR; } }
        public int IDENT_ACK_NMPATH_DLY { get { return Mac_CoreCommon.LenRcvd.IDENT_ACK_NMPATH_DLY; } }
        /// <summary>
        /// DEPRECATED_ACK_IDENTINFO is still forwarded like the rest; dropping it requires it to be
        /// gone from ILenRcvd as well, since the interface decides which members must exist here.
        /// </summary>
        public int DEPRECATED_ACK_IDENTINFO { get { return Mac_CoreCommon.LenRcvd.DEPRECATED_ACK_IDENTINFO; } }
        public int IDENT_ACK_SETANCPATH { get { return Mac_CoreCommon.LenRcvd.IDENT_ACK_SETANCPATH; } }
        public int IDENT_ACK_ANCPATH { get { return Mac_CoreCommon.LenRcvd.IDENT_ACK_ANCPATH; } }
        public int LICENCE_ACK_ARRAY { get { return Mac_CoreCommon.LenRcvd.LICENCE_ACK_ARRAY; } }
        public int DEVINFO_ACK_FWINFO { get { return Mac_CoreCommon.LenRcvd.DEVINFO_ACK_FWINFO; } }
        public int DEVINFO_SET_BOARDINFO { get { return Mac_CoreCommon.LenRcvd.DEVINFO_SET_BOARDINFO; } }
        public int DEVINFO_ACK_BOARDINFO { get { return Mac_CoreCommon.LenRcvd.DEVINFO_ACK_BOARDINFO; } }
        public int DEVINFO_ACK_IDNAME { get { return Mac_CoreCommon.LenRcvd.DEVINFO_ACK_IDNAME; } }
        public int DEVINFO_SET_IOINFO { get { return Mac_CoreCommon.LenRcvd.DEVINFO_SET_IOINFO; } }
        public int DEVINFO_ACK_IOINFO { get { return Mac_CoreCommon.LenRcvd.DEVINFO_ACK_IOINFO; } }
        public int DEVINFO_ACK_ADVBOARDINFO { get { return Mac_CoreCommon.LenRcvd.DEVINFO_ACK_ADVBOARDINFO; } }
        public int DEVINFO_ACK_AUDIODATA { get { return Mac_CoreCommon.LenRcvd.DEVINFO_ACK_AUDIODATA; } }
        public int DEVICE_ACK_LOGENTRY { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_LOGENTRY; } }
        public int DEVICE_ACK_BOARDGAIN { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_BOARDGAIN; } }
        public int DEVICE_ACK_DSPREADY { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_DSPREADY; } }
        public int DEVICE_ACK_BOARDCURRSTATUS { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_BOARDCURRSTATUS; } }
        public int DEVINFO_ACK_INREFLVL { get { return Mac_CoreCommon.LenRcvd.DEVINFO_ACK_INREFLVL; } }
        public int DEVINFO_ACK_OUTREFLVL { get { return Mac_CoreCommon.LenRcvd.DEVINFO_ACK_OUTREFLVL; } }
        public int DEVICE_ACK_REPORTTEST { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_REPORTTEST; } }
        public int DEVICE_ACK_GPIOPARAMS { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_GPIOPARAMS; } }
        public int DEVICE_ACK_AVAILABLEGPIO { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_AVAILABLEGPIO; } }
        public int DEVICE_ACK_GPIOTEST { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_GPIOTEST; } }
        public int DEVICE_ACK_AMPLIMODETEST { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_AMPLIMODETEST; } }
        public int DEVICE_ACK_AUTOPOWERONTEST { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_AUTOPOWERONTEST; } }
        public int DEVICE_ACK_POTENTIOMETERTEST { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_POTENTIOMETERTEST; } }
        public int DEVICE_ACK_DIAGNOSTICSREC { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_DIAGNOSTICSREC; } }
        public int DEVICE_ACK_PEAKEVALTEST { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_PEAKEVALTEST; } }
        public int DEVICE_ACK_STATISTICS { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_STATISTICS; } }
        public int MISC_ACK_ETHINFO { get { return Mac_CoreCommon.LenRcvd.MISC_ACK_ETHINFO; } }
        public int MISC_ACK_LIVEMASTERGAIN { get { return Mac_CoreCommon.LenRcvd.MISC_ACK_LIVEMASTERGAIN; } }
        /// <summary>
        /// BROADCAST_SEND_WHOISTHERE and BROADCAST_ACK_ETHINFO come from the same
        /// Mac_CoreCommon.LenRcvd class as the values above, and the wrapper treats them no
        /// differently.
        /// </summary>
        public int BROADCAST_SEND_WHOISTHERE { get { return Mac_CoreCommon.LenRcvd.BROADCAST_SEND_WHOISTHERE; } }
        public int BROADCAST_ACK_ETHINFO { get { return Mac_CoreCommon.LenRcvd.BROADCAST_ACK_ETHINFO; } }
        /// <summary>
        /// The members from here on continue the same one-to-one forwarding. New entries need a
        /// matching member on Mac_CoreCommon.LenRcvd, because each getter names its source directly
        /// and will not compile if that member is missing.
        /// </summary>
        public int INMOD_ACK_MIXERXOMAP { get { return Mac_CoreCommon.LenRcvd.INMOD_ACK_MIXERXOMAP; } }
        public int IOMOD_ACK_FIRCUSTOM_HL { get { return Mac_CoreCommon.LenRcvd.IOMOD_ACK_FIRCUSTOM_HL; } }
        public int IOMOD_ACK_EQCUSTOM { get { return Mac_CoreCommon.LenRcvd.IOMOD_ACK_EQCUSTOM; } }
        public int OUTMOD_ACK_PERCEPTBLK { get { return Mac_CoreCommon.LenRcvd.OUTMOD_ACK_PERCEPTBLK; } }
        public int IDENT_ACK_IR_HL { get { return Mac_CoreCommon.LenRcvd.IDENT_ACK_IR_HL; } }
        public int DEVINFO_SET_IOINFO_HL { get { return Mac_CoreCommon.LenRcvd.DEVINFO_SET_IOINFO_HL; } }
        public int DEVINFO_ACK_IOINFO_HL { get { return Mac_CoreCommon.LenRcvd.DEVINFO_ACK_IOINFO_HL; } }
        public int DEVICE_ACK_DEBUGDATA { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_DEBUGDATA; } }
        public int DEVICE_ACK_ANALOGVALTEST { get { return Mac_CoreCommon.LenRcvd.DEVICE_ACK_ANALOGVALTEST; } }
        public int MISC_ACK_STREAMINGST { get { return Mac_CoreCommon.LenRcvd.MISC_ACK_STREAMINGST; } }
        public int MISC_ACK_REALTIMEVU { get { return Mac_CoreCommon.LenRcvd.MISC_ACK_REALTIMEVU; } }
        public int MISC_ACK_REALTIMECPU { get { return Mac_CoreCommon.LenRcvd.MISC_ACK_REALTIMECPU; } }
        public int MISC_ACK_REALTIMEAMPLI { get { return Mac_CoreCommon.LenRcvd.MISC_ACK_REALTIMEAMPLI; } }
        /// <summary>
        /// MISC_SEND_ACKOK and MISC_SEND_ACKOK_HL forward to two separate source members, so a
        /// caller that handles both forms has to read both properties.
        /// </summary>
        public int MISC_SEND_ACKOK { get { return Mac_CoreCommon.LenRcvd.MISC_SEND_ACKOK; } }
        public int MISC_SEND_ACKOK_HL { get { return Mac_CoreCommon.LenRcvd.MISC_SEND_ACKOK_HL; } }
        /// <summary>
        /// From here to the end the property names add an underscore after NOS that the source
        /// names lack; for example, NOS_LMBRD_STRADVST reads
        /// Mac_CoreCommon.LenRcvd.NOSLMBRD_STRADVST. Searching for one name will not find the
        /// other, and a rename on either side must keep this mapping by hand.
        /// </summary>
        public int NOS_LMBRD_STRADVST { get { return Mac_CoreCommon.LenRcvd.NOSLMBRD_STRADVST; } }
        public int NOS_LMBRD_STRST { get { return Mac_CoreCommon.LenRcvd.NOSLMBRD_STRST; } }
        public int NOS_LMBRD_ADVSTREAM32_CLIPP { get { return Mac_CoreCommon.LenRcvd.NOSLMBRD_ADVSTREAM32_CLIPP; } }
        public int NOS_LMBRD_ADVSTREAM32_CLIPPIN { get { return Mac_CoreCommon.LenRcvd.NOSLMBRD_ADVSTREAM32_CLIPPIN; } }
        /// <summary>
        /// Names ending in _OLD are forwarded like any other member, so these values stay readable
        /// through the interface as long as the source class defines them.
        /// </summary>
        public int NOS_LMBRD_ADVSTREAM16_VU_OLD { get { return Mac_CoreCommon.LenRcvd.NOSLMBRD_ADVSTREAM16_VU_OLD; } }
        public int NOS_LMBRD_ADVSTREAM16_VU_CLIPPIN { get { return Mac_CoreCommon.LenRcvd.NOSLMBRD_ADVSTREAM16_VU_CLIPPIN; } }
        public int NOS_LMBRD_KEEPALIVESTREAM_OLD { get { return Mac_CoreCommon.LenRcvd.NOSLMBRD_KEEPALIVESTREAM_OLD; } }
    }
}
