/*
 * Exposes, through the IDevOpcode interface, a set of integer opcode values defined as members of
 * Mac_CoreCommon.DevOpcode, so code written against the interface can read them without
 * referencing that type. The assembly-level Xamarin.Forms Dependency attribute registers this
 * class with DependencyService, which lets shared code obtain an instance through
 * DependencyService.Get<IDevOpcode>(). Every property is a get-only pass-through that holds no
 * state, caches nothing and does no arithmetic. The value a caller sees is whatever the same-named
 * Mac_CoreCommon.DevOpcode member yields at the moment of the read. No call order is required, and
 * any property may be read at any time.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.DevOpcode))]

namespace XF_CoreCommon.MacOS {
    /// <summary>
    /// Must implement every member of IDevOpcode. When a member is added to the interface, a
    /// matching property returning the corresponding Mac_CoreCommon.DevOpcode member has to be
    /// added here, or the build fails. DependencyService creates the instance by reflection through
    /// a public parameterless constructor, which here is the implicit default one. Declaring only a
    /// constructor that takes arguments would stop the registration from producing an instance.
    /// Because the class keeps no fields, sharing one DependencyService instance between callers,
    /// or creating a new one per call, gives the same results.
    /// </summary>
    public class DevOpcode : IDevOpcode
    {
        /// <summary>
        /// SECONDARY_MSG_SET and SECONDARY_MSG_ACK below pair up by name only. The class reads them
        /// as two unrelated members and never links one to the other.
        /// </summary>
        public int SECONDARY_MSG_SET
        {
            // The source is written as Mac_CoreCommon.DevOpcode rather than plain DevOpcode
            // because inside this class the simple name DevOpcode resolves to the enclosing
            // XF_CoreCommon.MacOS.DevOpcode. There, SECONDARY_MSG_SET is an instance property, so
            // an unqualified type access would not compile. Every getter in the file uses the same
            // full qualification for this reason.
            get { return Mac_CoreCommon.DevOpcode.SECONDARY_MSG_SET; }
        }

        public int SECONDARY_MSG_ACK
        {
            get { return Mac_CoreCommon.DevOpcode.SECONDARY_MSG_ACK; }
        }

        /// <summary>
        /// The PININ_ block starts here. Its PININ_SET_MUTE member is declared much further down,
        /// which makes no difference, since each getter finds its source member by name and not by
        /// position.
        /// </summary>
        public int PININ_SET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.PININ_SET_DATA; }
        }

        public int PININ_GET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.PININ_GET_DATA; }
        }

        /// <summary>
        /// Names in this block follow a SET/GET/ACK pattern, but the wrapper enforces no pairing. A
        /// caller reading PININ_ACK_DATA gets only that member's value, with no check that it
        /// differs from PININ_GET_DATA or PININ_SET_DATA.
        /// </summary>
        public int PININ_ACK_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.PININ_ACK_DATA; }
        }

        public int PININ_SET_CODECDATA
        {
            get { return Mac_CoreCommon.DevOpcode.PININ_SET_CODECDATA; }
        }

        public int PININ_SET_LABEL
        {
            get { return Mac_CoreCommon.DevOpcode.PININ_SET_LABEL; }
        }

        /// <summary>
        /// INMOD_ members run from here through INMOD_SET_UPMIXER, with INMOD_SET_ENABLE and the
        /// MIXERXOMAP trio declared later. Property name and source member name match one to one in
        /// this block, so renaming a source member means renaming the getter's reference here. The
        /// property itself keeps its name unless IDevOpcode changes as well.
        /// </summary>
        public int INMOD_SET_CONFIG
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_CONFIG; }
        }

        /// <summary>
        /// INMOD_SET_ENABLEANDCONFIG and the later INMOD_SET_ENABLE read two separate source
        /// members. Nothing here ties one to the other or checks that their numbers differ.
        /// </summary>
        public int INMOD_SET_ENABLEANDCONFIG
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_ENABLEANDCONFIG; }
        }

        /// <summary>
        /// INMOD_SET_GAINDELAY, OUTMOD_SET_GAINDELAY and GROUP_SET_GAINDELAY share a suffix but
        /// forward to different members. Because all three are plain ints, using the wrong prefix
        /// in a caller silently yields another opcode instead of failing to compile.
        /// </summary>
        public int INMOD_SET_GAINDELAY
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_GAINDELAY; }
        }

        /// <summary>
        /// INMOD_SET_EQ and INMOD_SET_EQMULTI are distinct from IOMOD_SET_EQ and IOMOD_SET_EQMULTI
        /// further down. The prefix alone decides which source member is read.
        /// </summary>
        public int INMOD_SET_EQ
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_EQ; }
        }

        public int INMOD_SET_EQMULTI
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_EQMULTI; }
        }

        public int INMOD_GET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_GET_DATA; }
        }

        public int INMOD_ACK_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_ACK_DATA; }
        }

        public int INMOD_GET_CONF
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_GET_CONF; }
        }

        public int INMOD_ACK_CONF
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_ACK_CONF; }
        }

        /// <summary>
        /// INMOD_SET_NMASKING is a different member from NMASK_SET_ENABLE and NOISE_MASKING_BYPASS
        /// near the end of the class. A caller has to pick the exact name it needs, because this
        /// class maps none of them onto another.
        /// </summary>
        public int INMOD_SET_NMASKING
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_NMASKING; }
        }

        public int INMOD_SET_VBASS
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_VBASS; }
        }

        /// <summary>
        /// INMOD_GET_NMRTCURVE and INMOD_ACK_NMRTCURVE are read independently, like every other
        /// pair here. No value is derived from its partner.
        /// </summary>
        public int INMOD_GET_NMRTCURVE
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_GET_NMRTCURVE; }
        }

        public int INMOD_ACK_NMRTCURVE
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_ACK_NMRTCURVE; }
        }

        public int INMOD_SET_IIRFILTER
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_IIRFILTER; }
        }

        /// <summary>
        /// INMOD_SET_ANC, INMOD_SET_ANCWFILTER, ANC_SET_ENABLE and ANC_BYPASS each forward a
        /// separately named source member. This class does not relate or combine them.
        /// </summary>
        public int INMOD_SET_ANC
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_ANC; }
        }

        public int INMOD_SET_ANCWFILTER
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_ANCWFILTER; }
        }

        public int INMOD_GET_ANCWFILTER
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_GET_ANCWFILTER; }
        }

        public int INMOD_ACK_ANCWFILTER
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_ACK_ANCWFILTER; }
        }

        /// <summary>
        /// INMOD_SET_SPATIALIZER, INMOD_SET_RACE and INMOD_SET_UPMIXER close the first INMOD_ run.
        /// Declaration order has no run-time effect, so adding an INMOD_ property elsewhere in the
        /// class changes no existing value.
        /// </summary>
        public int INMOD_SET_SPATIALIZER
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_SPATIALIZER; }
        }

        public int INMOD_SET_RACE
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_RACE; }
        }

        public int INMOD_SET_UPMIXER
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_UPMIXER; }
        }

        /// <summary>
        /// The IOMOD_ block interleaves SET, GET and ACK names for FIRCUSTOM and FIRFILTER in no
        /// fixed order. Reordering them changes nothing, because each getter names its own source
        /// member.
        /// </summary>
        public int IOMOD_SET_BYPASSALL
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_SET_BYPASSALL; }
        }

        public int IOMOD_SET_FIRFILTER
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_SET_FIRFILTER; }
        }

        public int IOMOD_SET_FIRCUSTOM
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_SET_FIRCUSTOM; }
        }

        public int IOMOD_GET_FIRCUSTOM
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_GET_FIRCUSTOM; }
        }

        public int IOMOD_ACK_FIRCUSTOM
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_ACK_FIRCUSTOM; }
        }

        public int IOMOD_GET_FIRFILTER
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_GET_FIRFILTER; }
        }

        public int IOMOD_ACK_FIRFILTER
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_ACK_FIRFILTER; }
        }

        /// <summary>
        /// IOMOD_SET_EQ and IOMOD_SET_EQMULTI here, with IOMOD_SET_EQCUSTOM declared later, are
        /// separate reads. IOMOD_GET_EQ and IOMOD_ACK_EQ below likewise return only their own
        /// members' values.
        /// </summary>
        public int IOMOD_SET_EQ
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_SET_EQ; }
        }

        public int IOMOD_SET_EQMULTI
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_SET_EQMULTI; }
        }

        public int IOMOD_GET_EQ
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_GET_EQ; }
        }

        public int IOMOD_ACK_EQ
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_ACK_EQ; }
        }

        /// <summary>
        /// OUTMOD_ members start here and continue through OUTMOD_ACK_SPKBLOCK, with the PERCEPTBLK
        /// trio declared later. Every getter in the block is a direct read with no validation or
        /// range check on the returned int.
        /// </summary>
        public int OUTMOD_SET_CONFIG
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_CONFIG; }
        }

        public int OUTMOD_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_ENABLE; }
        }

        public int OUTMOD_SET_XOVER
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_XOVER; }
        }

        public int OUTMOD_SET_GAINDELAY
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_GAINDELAY; }
        }

        /// <summary>
        /// OUTMOD_SET_LIMITER, OUTMOD_SET_LIMITERMULTI and OUTMOD_SET_LIMITERBYPASS, plus
        /// PINOUT_SET_LIMITERHW further on, forward four distinct source members. None of them is
        /// computed from another.
        /// </summary>
        public int OUTMOD_SET_LIMITER
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_LIMITER; }
        }

        public int OUTMOD_SET_LIMITERMULTI
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_LIMITERMULTI; }
        }

        public int OUTMOD_SET_LIMITERBYPASS
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_LIMITERBYPASS; }
        }

        /// <summary>
        /// OUTMOD_SET_COMPRESSOR, OUTMOD_SET_EQDYNAMIC and OUTMOD_SET_PHASEINV are independent
        /// reads. EQ_DYNAMIC_SET_ENABLE near the end of the class is another member again.
        /// </summary>
        public int OUTMOD_SET_COMPRESSOR
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_COMPRESSOR; }
        }

        public int OUTMOD_SET_EQDYNAMIC
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_EQDYNAMIC; }
        }

        public int OUTMOD_SET_PHASEINV
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_PHASEINV; }
        }

        public int OUTMOD_GET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_GET_DATA; }
        }

        public int OUTMOD_ACK_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_ACK_DATA; }
        }

        public int OUTMOD_GET_CONF
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_GET_CONF; }
        }

        public int OUTMOD_ACK_CONF
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_ACK_CONF; }
        }

        /// <summary>
        /// The SPKBLOCK trio, like every SET/GET/ACK group in the class, is only a naming
        /// convention. If two source members held the same number, both properties would return it,
        /// because nothing here checks for duplicates.
        /// </summary>
        public int OUTMOD_SET_SPKBLOCK
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_SPKBLOCK; }
        }

        public int OUTMOD_GET_SPKBLOCK
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_GET_SPKBLOCK; }
        }

        public int OUTMOD_ACK_SPKBLOCK
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_ACK_SPKBLOCK; }
        }

        /// <summary>
        /// The PINOUT_ block mirrors several PININ_ names (SET_DATA, GET_DATA, ACK_DATA,
        /// SET_CODECDATA, SET_LABEL, SET_MUTE). Each side reads its own prefixed member, so a
        /// PININ_/PINOUT_ mix-up in a caller compiles and returns the other opcode.
        /// </summary>
        public int PINOUT_SET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_SET_DATA; }
        }

        public int PINOUT_GET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_GET_DATA; }
        }

        public int PINOUT_ACK_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_ACK_DATA; }
        }

        public int PINOUT_SET_CODECDATA
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_SET_CODECDATA; }
        }

        public int PINOUT_SET_LABEL
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_SET_LABEL; }
        }

        public int PINOUT_SET_LIMITERHW
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_SET_LIMITERHW; }
        }

        /// <summary>
        /// PINOUT_SET_AMPLICONFIG, PINOUT_GET_AMPLICONFIG and PINOUT_ACK_AMPLICONFIG are read
        /// separately, as are the AMPLI_ properties below. The two groups share no value in this
        /// class.
        /// </summary>
        public int PINOUT_SET_AMPLICONFIG
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_SET_AMPLICONFIG; }
        }

        public int PINOUT_GET_AMPLICONFIG
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_GET_AMPLICONFIG; }
        }

        public int PINOUT_ACK_AMPLICONFIG
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_ACK_AMPLICONFIG; }
        }

        public int PINOUT_SET_MUTE
        {
            get { return Mac_CoreCommon.DevOpcode.PINOUT_SET_MUTE; }
        }

        /// <summary>
        /// SOURCE_SET_LIVEPARAMS belongs to the SOURCE_ group and is unrelated in this class to the
        /// LIVEMEM_ properties. The word LIVE in both names links no values.
        /// </summary>
        public int SOURCE_SET_PARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.SOURCE_SET_PARAMS; }
        }

        public int SOURCE_GET_PARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.SOURCE_GET_PARAMS; }
        }

        public int SOURCE_ACK_PARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.SOURCE_ACK_PARAMS; }
        }

        public int SOURCE_GET_SELSOURCE
        {
            get { return Mac_CoreCommon.DevOpcode.SOURCE_GET_SELSOURCE; }
        }

        public int SOURCE_ACK_SELSOURCE
        {
            get { return Mac_CoreCommon.DevOpcode.SOURCE_ACK_SELSOURCE; }
        }

        public int SOURCE_SET_LIVEPARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.SOURCE_SET_LIVEPARAMS; }
        }

        /// <summary>
        /// ZONE_ACK_CREATE is read like any other property. Despite its name, nothing here relates
        /// it to ZONE_SET_PARAMS or produces it as a reply.
        /// </summary>
        public int ZONE_SET_PARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.ZONE_SET_PARAMS; }
        }

        public int ZONE_ACK_CREATE
        {
            get { return Mac_CoreCommon.DevOpcode.ZONE_ACK_CREATE; }
        }

        public int ZONE_GET_PARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.ZONE_GET_PARAMS; }
        }

        public int ZONE_ACK_PARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.ZONE_ACK_PARAMS; }
        }

        public int ZONE_GET_IDLIST
        {
            get { return Mac_CoreCommon.DevOpcode.ZONE_GET_IDLIST; }
        }

        public int ZONE_ACK_IDLIST
        {
            get { return Mac_CoreCommon.DevOpcode.ZONE_ACK_IDLIST; }
        }

        /// <summary>
        /// ZONE_SEND_REMOVEALL uses a SEND verb where most names here use SET. The wrapper treats
        /// every verb alike, as one pass-through read.
        /// </summary>
        public int ZONE_SEND_REMOVEALL
        {
            get { return Mac_CoreCommon.DevOpcode.ZONE_SEND_REMOVEALL; }
        }

        public int AMPLI_GET_AVAILABLE
        {
            get { return Mac_CoreCommon.DevOpcode.AMPLI_GET_AVAILABLE; }
        }

        public int AMPLI_ACK_AVAILABLE
        {
            get { return Mac_CoreCommon.DevOpcode.AMPLI_ACK_AVAILABLE; }
        }

        /// <summary>
        /// GROUP_ properties run from here through GROUP_ACK_DATA. GROUP_SET_ENABLE,
        /// GROUP_SET_GAINDELAY and GROUP_SET_PEQ forward members separate from their INMOD_ and
        /// OUTMOD_ look-alikes.
        /// </summary>
        public int GROUP_SET_DEVLIST
        {
            get { return Mac_CoreCommon.DevOpcode.GROUP_SET_DEVLIST; }
        }

        public int GROUP_GET_DEVLIST
        {
            get { return Mac_CoreCommon.DevOpcode.GROUP_GET_DEVLIST; }
        }

        public int GROUP_ACK_DEVLIST
        {
            get { return Mac_CoreCommon.DevOpcode.GROUP_ACK_DEVLIST; }
        }

        public int GROUP_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.GROUP_SET_ENABLE; }
        }

        public int GROUP_SET_GAINDELAY
        {
            get { return Mac_CoreCommon.DevOpcode.GROUP_SET_GAINDELAY; }
        }

        public int GROUP_SET_PEQ
        {
            get { return Mac_CoreCommon.DevOpcode.GROUP_SET_PEQ; }
        }

        public int GROUP_SET_LABEL
        {
            get { return Mac_CoreCommon.DevOpcode.GROUP_SET_LABEL; }
        }

        public int GROUP_GET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.GROUP_GET_DATA; }
        }

        public int GROUP_ACK_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.GROUP_ACK_DATA; }
        }

        /// <summary>
        /// PRESET_ properties run from here through PRESET_SEND_COPY, with PRESET_ACK_COMPWARNING
        /// declared later. The PRESETHW_ block below is a separate set of members despite the
        /// shared stem.
        /// </summary>
        public int PRESET_SEND_LOAD
        {
            get { return Mac_CoreCommon.DevOpcode.PRESET_SEND_LOAD; }
        }

        public int PRESET_SEND_SAVE
        {
            get { return Mac_CoreCommon.DevOpcode.PRESET_SEND_SAVE; }
        }

        public int PRESET_GET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.PRESET_GET_DATA; }
        }

        public int PRESET_ACK_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.PRESET_ACK_DATA; }
        }

        public int PRESET_SET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.PRESET_SET_DATA; }
        }

        public int PRESET_SEND_CLEAR
        {
            get { return Mac_CoreCommon.DevOpcode.PRESET_SEND_CLEAR; }
        }

        public int PRESET_SEND_SWAP
        {
            get { return Mac_CoreCommon.DevOpcode.PRESET_SEND_SWAP; }
        }

        public int PRESET_SEND_COPY
        {
            get { return Mac_CoreCommon.DevOpcode.PRESET_SEND_COPY; }
        }

        /// <summary>
        /// PRESETHW_SET_CURRSEL, PRESETHW_GET_CURRSEL and PRESETHW_ACK_CURRSEL, and the two
        /// BLOCKINFO names, are each a single member read with no derived value.
        /// </summary>
        public int PRESETHW_SET_CURRSEL
        {
            get { return Mac_CoreCommon.DevOpcode.PRESETHW_SET_CURRSEL; }
        }

        public int PRESETHW_GET_CURRSEL
        {
            get { return Mac_CoreCommon.DevOpcode.PRESETHW_GET_CURRSEL; }
        }

        public int PRESETHW_ACK_CURRSEL
        {
            get { return Mac_CoreCommon.DevOpcode.PRESETHW_ACK_CURRSEL; }
        }

        public int PRESETHW_SAVE_CURRDATA
        {
            get { return Mac_CoreCommon.DevOpcode.PRESETHW_SAVE_CURRDATA; }
        }

        public int PRESETHW_GET_BLOCKINFO
        {
            get { return Mac_CoreCommon.DevOpcode.PRESETHW_GET_BLOCKINFO; }
        }

        public int PRESETHW_ACK_BLOCKINFO
        {
            get { return Mac_CoreCommon.DevOpcode.PRESETHW_ACK_BLOCKINFO; }
        }

        /// <summary>
        /// LIVEMEM_ properties sit next to the PRESET_ ones and reuse verbs such as SEND_COPY,
        /// SEND_CLEAR and SET_DATA. Each still reads only its own LIVEMEM_-prefixed source member.
        /// </summary>
        public int LIVEMEM_SET_CURRENT
        {
            get { return Mac_CoreCommon.DevOpcode.LIVEMEM_SET_CURRENT; }
        }

        public int LIVEMEM_SEND_COPY
        {
            get { return Mac_CoreCommon.DevOpcode.LIVEMEM_SEND_COPY; }
        }

        public int LIVEMEM_SET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.LIVEMEM_SET_DATA; }
        }

        public int LIVEMEM_GET_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.LIVEMEM_GET_DATA; }
        }

        public int LIVEMEM_ACK_DATA
        {
            get { return Mac_CoreCommon.DevOpcode.LIVEMEM_ACK_DATA; }
        }

        public int LIVEMEM_SEND_CLEAR
        {
            get { return Mac_CoreCommon.DevOpcode.LIVEMEM_SEND_CLEAR; }
        }

        /// <summary>
        /// SECURITY_ properties expose only the opcode numbers. No password, lock data or other
        /// payload passes through this class, and every getter returns a bare int.
        /// </summary>
        public int SECURITY_SEND_PASSWORD
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_SEND_PASSWORD; }
        }

        public int SECURITY_GET_PASSWORD
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_GET_PASSWORD; }
        }

        public int SECURITY_ACK_PASSWORD
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_ACK_PASSWORD; }
        }

        /// <summary>
        /// The LCDPASSWORD trio is distinct from the plain PASSWORD trio above. The LOCKBLOCK and
        /// LOCKFUNCT members have SEND and GET names only, each read the same way.
        /// </summary>
        public int SECURITY_SEND_LCDPASSWORD
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_SEND_LCDPASSWORD; }
        }

        public int SECURITY_GET_LCDPASSWORD
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_GET_LCDPASSWORD; }
        }

        public int SECURITY_ACK_LCDPASSWORD
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_ACK_LCDPASSWORD; }
        }

        public int SECURITY_SEND_LOCKBLOCK
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_SEND_LOCKBLOCK; }
        }

        public int SECURITY_GET_LOCKBLOCK
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_GET_LOCKBLOCK; }
        }

        public int SECURITY_SEND_LOCKFUNCT
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_SEND_LOCKFUNCT; }
        }

        public int SECURITY_GET_LOCKFUNCT
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_GET_LOCKFUNCT; }
        }

        public int SECURITY_SEND_BLUETOOTH
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_SEND_BLUETOOTH; }
        }

        public int SECURITY_GET_BLUETOOTH
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_GET_BLUETOOTH; }
        }

        public int SECURITY_ACK_BLUETOOTH
        {
            get { return Mac_CoreCommon.DevOpcode.SECURITY_ACK_BLUETOOTH; }
        }

        /// <summary>
        /// GENERATE_PININ_SETDATA and GENERATE_PINOUT_SETDATA are separate from PININ_SET_DATA and
        /// PINOUT_SET_DATA, and nothing here derives one from another.
        /// </summary>
        public int GENERATE_PININ_SETDATA
        {
            get { return Mac_CoreCommon.DevOpcode.GENERATE_PININ_SETDATA; }
        }

        public int GENERATE_PINOUT_SETDATA
        {
            get { return Mac_CoreCommon.DevOpcode.GENERATE_PINOUT_SETDATA; }
        }

        /// <summary>
        /// The EXTSERVER_ GET/ACK pairs for CHANGETAB, INMODDATA and OUTMODDATA are direct reads of
        /// their own source members, like the rest of the class.
        /// </summary>
        public int EXTSERVER_GET_CHANGETAB
        {
            get { return Mac_CoreCommon.DevOpcode.EXTSERVER_GET_CHANGETAB; }
        }

        public int EXTSERVER_ACK_CHANGETAB
        {
            get { return Mac_CoreCommon.DevOpcode.EXTSERVER_ACK_CHANGETAB; }
        }

        public int EXTSERVER_GET_INMODDATA
        {
            get { return Mac_CoreCommon.DevOpcode.EXTSERVER_GET_INMODDATA; }
        }

        public int EXTSERVER_ACK_INMODDATA
        {
            get { return Mac_CoreCommon.DevOpcode.EXTSERVER_ACK_INMODDATA; }
        }

        public int EXTSERVER_GET_OUTMODDATA
        {
            get { return Mac_CoreCommon.DevOpcode.EXTSERVER_GET_OUTMODDATA; }
        }

        public int EXTSERVER_ACK_OUTMODDATA
        {
            get { return Mac_CoreCommon.DevOpcode.EXTSERVER_ACK_OUTMODDATA; }
        }

        /// <summary>
        /// IDENT_ properties start here and resume after the DEPRECATED_ trio. The split has no
        /// effect on values, because each getter reads by name.
        /// </summary>
        public int IDENT_SEND_AEQSTART
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_SEND_AEQSTART; }
        }

        public int IDENT_GET_IR
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_GET_IR; }
        }

        public int IDENT_ACK_IR
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_ACK_IR; }
        }

        public int IDENT_ACK_IRWARNING
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_ACK_IRWARNING; }
        }

        public int IDENT_SEND_NMSTART
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_SEND_NMSTART; }
        }

        public int IDENT_SEND_NMPATH_DLY
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_SEND_NMPATH_DLY; }
        }

        public int IDENT_GET_NMPATH_DLY
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_GET_NMPATH_DLY; }
        }

        public int IDENT_ACK_NMPATH_DLY
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_ACK_NMPATH_DLY; }
        }

        /// <summary>
        /// The DEPRECATED_ properties are implemented exactly like the others. Reading them returns
        /// the source members' current values, and this class neither hides them nor treats them
        /// specially.
        /// </summary>
        public int DEPRECATED_SET_IDENTINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEPRECATED_SET_IDENTINFO; }
        }

        public int DEPRECATED_GET_IDENTINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEPRECATED_GET_IDENTINFO; }
        }

        public int DEPRECATED_ACK_IDENTINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEPRECATED_ACK_IDENTINFO; }
        }

        /// <summary>
        /// IDENT_ACK_ANCPATH and IDENT_ACK_SETANCPATH are two different members, as are
        /// IDENT_SET_ANCPATH and IDENT_GET_ANCPATH. The near-identical names make a caller's typo
        /// compile silently.
        /// </summary>
        public int IDENT_ACK_ANCPATH
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_ACK_ANCPATH; }
        }

        public int IDENT_SET_ANCPATH
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_SET_ANCPATH; }
        }

        public int IDENT_ACK_SETANCPATH
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_ACK_SETANCPATH; }
        }

        public int IDENT_GET_ANCPATH
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_GET_ANCPATH; }
        }

        public int IDENT_SEND_PHASECHECKSTART
        {
            get { return Mac_CoreCommon.DevOpcode.IDENT_SEND_PHASECHECKSTART; }
        }

        /// <summary>
        /// LICENCE_ keeps the spelling of its source members. C# names are case- and
        /// spelling-sensitive, so the getter must reference LICENCE_SEND_ARRAY exactly as written.
        /// </summary>
        public int LICENCE_SEND_ARRAY
        {
            get { return Mac_CoreCommon.DevOpcode.LICENCE_SEND_ARRAY; }
        }

        public int LICENCE_GET_ARRAY
        {
            get { return Mac_CoreCommon.DevOpcode.LICENCE_GET_ARRAY; }
        }

        public int LICENCE_ACK_ARRAY
        {
            get { return Mac_CoreCommon.DevOpcode.LICENCE_ACK_ARRAY; }
        }

        /// <summary>
        /// DEVINFO_ properties start here, and the reference-level group is declared after the
        /// first DEVICE_ properties. Every DEVINFO_ getter reads a member of the same name.
        /// </summary>
        public int DEVINFO_GET_FWINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_GET_FWINFO; }
        }

        public int DEVINFO_ACK_FWINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_ACK_FWINFO; }
        }

        public int DEVINFO_SET_BOARDINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_SET_BOARDINFO; }
        }

        public int DEVINFO_GET_BOARDINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_GET_BOARDINFO; }
        }

        public int DEVINFO_ACK_BOARDINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_ACK_BOARDINFO; }
        }

        public int DEVINFO_GET_IDNAME
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_GET_IDNAME; }
        }

        public int DEVINFO_ACK_IDNAME
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_ACK_IDNAME; }
        }

        public int DEVINFO_SET_IOINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_SET_IOINFO; }
        }

        public int DEVINFO_GET_IOINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_GET_IOINFO; }
        }

        public int DEVINFO_ACK_IOINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_ACK_IOINFO; }
        }

        public int DEVINFO_SET_ADVBOARDINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_SET_ADVBOARDINFO; }
        }

        public int DEVINFO_GET_ADVBOARDINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_GET_ADVBOARDINFO; }
        }

        public int DEVINFO_ACK_ADVBOARDINFO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_ACK_ADVBOARDINFO; }
        }

        /// <summary>
        /// DEVINFO_SET_AUDIODATA, DEVINFO_GET_AUDIODATA and DEVINFO_ACK_AUDIODATA end the first
        /// DEVINFO_ run. Their names alone say nothing the code checks about direction.
        /// </summary>
        public int DEVINFO_SET_AUDIODATA
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_SET_AUDIODATA; }
        }

        public int DEVINFO_GET_AUDIODATA
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_GET_AUDIODATA; }
        }

        public int DEVINFO_ACK_AUDIODATA
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_ACK_AUDIODATA; }
        }

        /// <summary>
        /// DEVICE_ properties begin here and reappear in later blocks. DEVICE_GET_LOGENTRY's ACK
        /// counterpart, DEVICE_ACK_LOGENTRY, is declared much later, which does not affect either
        /// value.
        /// </summary>
        public int DEVICE_GET_LOGENTRY
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_LOGENTRY; }
        }

        public int DEVICE_SET_BOARDGAIN
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_BOARDGAIN; }
        }

        public int DEVICE_GET_BOARDGAIN
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_BOARDGAIN; }
        }

        public int DEVICE_ACK_BOARDGAIN
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_BOARDGAIN; }
        }

        public int DEVICE_GET_DSPREADY
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_DSPREADY; }
        }

        public int DEVICE_ACK_DSPREADY
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_DSPREADY; }
        }

        public int DEVICE_GET_BOARDCURRSTATUS
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_BOARDCURRSTATUS; }
        }

        public int DEVICE_ACK_BOARDCURRSTATUS
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_BOARDCURRSTATUS; }
        }

        /// <summary>
        /// DEVINFO_GET_INREFLVL and DEVINFO_GET_OUTREFLVL are declared before their ACK names
        /// rather than interleaved with them. Order is irrelevant to what each property returns.
        /// </summary>
        public int DEVINFO_GET_INREFLVL
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_GET_INREFLVL; }
        }

        public int DEVINFO_GET_OUTREFLVL
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_GET_OUTREFLVL; }
        }

        public int DEVINFO_ACK_INREFLVL
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_ACK_INREFLVL; }
        }

        public int DEVINFO_ACK_OUTREFLVL
        {
            get { return Mac_CoreCommon.DevOpcode.DEVINFO_ACK_OUTREFLVL; }
        }

        public int DEVICE_SET_FANSPEED
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_FANSPEED; }
        }

        public int DEVICE_SET_GPIOPARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_GPIOPARAMS; }
        }

        public int DEVICE_GET_GPIOPARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_GPIOPARAMS; }
        }

        public int DEVICE_ACK_GPIOPARAMS
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_GPIOPARAMS; }
        }

        /// <summary>
        /// The test-related DEVICE_ properties from DEVICE_STARTTEST onward are plain reads.
        /// DEVICE_STARTTEST lacks the SET/GET/ACK verb seen elsewhere and is used as it stands.
        /// </summary>
        public int DEVICE_SET_CUSTOMDEFCONF
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_CUSTOMDEFCONF; }
        }

        public int DEVICE_STARTTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_STARTTEST; }
        }

        public int DEVICE_GET_REPORTTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_REPORTTEST; }
        }

        public int DEVICE_ACK_REPORTTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_REPORTTEST; }
        }

        public int DEVICE_GET_AVAILABLEGPIO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_AVAILABLEGPIO; }
        }

        public int DEVICE_ACK_AVAILABLEGPIO
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_AVAILABLEGPIO; }
        }

        public int DEVICE_SET_GPIOTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_GPIOTEST; }
        }

        public int DEVICE_ACK_GPIOTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_GPIOTEST; }
        }

        public int DEVICE_SET_AMPLIMODETEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_AMPLIMODETEST; }
        }

        public int DEVICE_ACK_AMPLIMODETEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_AMPLIMODETEST; }
        }

        public int DEVICE_SET_AUTOPOWERONTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_AUTOPOWERONTEST; }
        }

        public int DEVICE_ACK_AUTOPOWERONTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_AUTOPOWERONTEST; }
        }

        public int DEVICE_SET_POTENTIOMETERTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_POTENTIOMETERTEST; }
        }

        public int DEVICE_ACK_POTENTIOMETERTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_POTENTIOMETERTEST; }
        }

        public int DEVICE_SET_SWLOG
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_SWLOG; }
        }

        /// <summary>
        /// DEVICE_SET_STARTDIAGNOSTICS, DEVICE_GET_DIAGNOSTICSREC and DEVICE_ACK_DIAGNOSTICSREC end
        /// this DEVICE_ run. Further DEVICE_ properties follow after the MISC_ block.
        /// </summary>
        public int DEVICE_SET_STARTDIAGNOSTICS
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_STARTDIAGNOSTICS; }
        }

        public int DEVICE_GET_DIAGNOSTICSREC
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_DIAGNOSTICSREC; }
        }

        public int DEVICE_ACK_DIAGNOSTICSREC
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_DIAGNOSTICSREC; }
        }

        /// <summary>
        /// MISC_SEND_ACKOK, MISC_SEND_ACKERR and MISC_SEND_ACKSTOP are distinct from the
        /// MISC_RCVD_ACK* names below. Send and received variants of the same suffix read different
        /// source members.
        /// </summary>
        public int MISC_SEND_ACKOK
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_ACKOK; }
        }

        public int MISC_SEND_ACKERR
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_ACKERR; }
        }

        public int MISC_SEND_ACKSTOP
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_ACKSTOP; }
        }

        /// <summary>
        /// The MISC_RCVD_ACK* properties run through MISC_RCVD_ACKERR_ASYNC. This class offers no
        /// lookup from a received number back to a name, so a caller matching an incoming value has
        /// to compare it against each property it cares about.
        /// </summary>
        public int MISC_RCVD_ACKOK
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_RCVD_ACKOK; }
        }

        public int MISC_RCVD_ACKERR
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_RCVD_ACKERR; }
        }

        public int MISC_RCVD_ACKBUSY
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_RCVD_ACKBUSY; }
        }

        public int MISC_RCVD_ACKWARNSTREAM
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_RCVD_ACKWARNSTREAM; }
        }

        public int MISC_RCVD_ACKTIMEOUT
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_RCVD_ACKTIMEOUT; }
        }

        public int MISC_RCVD_ACKOVERLOAD
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_RCVD_ACKOVERLOAD; }
        }

        public int MISC_RCVD_ACKDATAINVALID
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_RCVD_ACKDATAINVALID; }
        }

        public int MISC_RCVD_ACKERR_ASYNC
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_RCVD_ACKERR_ASYNC; }
        }

        /// <summary>
        /// MISC_GET_STREAMINGST and MISC_GET_REALTIMEINFO have no ACK names next to them. Like
        /// every getter, they return only their own source member's value.
        /// </summary>
        public int MISC_GET_STREAMINGST
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_GET_STREAMINGST; }
        }

        public int MISC_GET_REALTIMEINFO
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_GET_REALTIMEINFO; }
        }

        public int MISC_SET_ASYNCMSG
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SET_ASYNCMSG; }
        }

        public int MISC_SEND_CURRPAGE
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_CURRPAGE; }
        }

        public int MISC_GET_ETHINFO
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_GET_ETHINFO; }
        }

        public int MISC_ACK_ETHINFO
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_ACK_ETHINFO; }
        }

        public int MISC_SEND_FINALIZE
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_FINALIZE; }
        }

        public int MISC_SET_BOARDID
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SET_BOARDID; }
        }

        /// <summary>
        /// MISC_SEND_FACTORYRESET and MISC_QUEST_FACTORYRESET are two members. QUEST is kept as the
        /// source spells it, since the getter must match the member name exactly.
        /// </summary>
        public int MISC_SEND_FACTORYRESET
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_FACTORYRESET; }
        }

        public int MISC_QUEST_FACTORYRESET
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_QUEST_FACTORYRESET; }
        }

        /// <summary>
        /// The STARTSTREAMING/STOPSTREAMING and STARTIDENTIFY/STOPIDENTIFY pairs are independent
        /// reads. Nothing in this class tracks whether a start was read before a stop.
        /// </summary>
        public int MISC_SEND_STARTSTREAMING
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_STARTSTREAMING; }
        }

        public int MISC_SEND_STOPSTREAMING
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_STOPSTREAMING; }
        }

        public int MISC_SEND_STARTIDENTIFY
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_STARTIDENTIFY; }
        }

        public int MISC_SEND_STOPIDENTIFY
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_STOPIDENTIFY; }
        }

        public int MISC_SET_FWMODE
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SET_FWMODE; }
        }

        public int MISC_SEND_INITSYNC
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_INITSYNC; }
        }

        /// <summary>
        /// The LIVEMASTERGAIN SET/GET/ACK trio belongs to MISC_ and is unrelated here to
        /// DEVICE_SET_BOARDGAIN and its partners.
        /// </summary>
        public int MISC_SET_LIVEMASTERGAIN
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SET_LIVEMASTERGAIN; }
        }

        public int MISC_GET_LIVEMASTERGAIN
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_GET_LIVEMASTERGAIN; }
        }

        public int MISC_ACK_LIVEMASTERGAIN
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_ACK_LIVEMASTERGAIN; }
        }

        public int MISC_SEND_POWERMANAGER
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_POWERMANAGER; }
        }

        public int MISC_SEND_CLEARPRESETS
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_CLEARPRESETS; }
        }

        public int MISC_SEND_BTRECORDFW
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_BTRECORDFW; }
        }

        public int MISC_SEND_CONNFLAG
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_CONNFLAG; }
        }

        /// <summary>
        /// DISPLAY_SEND_FREEZE and BROADCAST_SET_ETHINFO are single-member groups here.
        /// BROADCAST_SET_ETHINFO is separate from MISC_GET_ETHINFO and MISC_ACK_ETHINFO.
        /// </summary>
        public int DISPLAY_SEND_FREEZE
        {
            get { return Mac_CoreCommon.DevOpcode.DISPLAY_SEND_FREEZE; }
        }

        public int BROADCAST_SET_ETHINFO
        {
            get { return Mac_CoreCommon.DevOpcode.BROADCAST_SET_ETHINFO; }
        }

        /// <summary>
        /// A second DEVICE_ run starts here and continues after the PININ_SET_MUTE and INMOD_
        /// additions. The split layout has no effect on the values returned.
        /// </summary>
        public int DEVICE_SET_PEAKEVALTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_PEAKEVALTEST; }
        }

        public int DEVICE_ACK_PEAKEVALTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_PEAKEVALTEST; }
        }

        public int DEVICE_SET_GPOFIXED
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_GPOFIXED; }
        }

        public int DEVICE_GET_STATISTICS
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_STATISTICS; }
        }

        public int DEVICE_ACK_STATISTICS
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_STATISTICS; }
        }

        /// <summary>
        /// PININ_SET_MUTE sits apart from the other PININ_ properties. It still reads
        /// Mac_CoreCommon.DevOpcode.PININ_SET_MUTE and is unrelated in this class to
        /// PINOUT_SET_MUTE or PEQ_MUTING.
        /// </summary>
        public int PININ_SET_MUTE
        {
            get { return Mac_CoreCommon.DevOpcode.PININ_SET_MUTE; }
        }

        /// <summary>
        /// INMOD_SET_MIXERXOMAP, INMOD_GET_MIXERXOMAP and INMOD_ACK_MIXERXOMAP extend the INMOD_
        /// set. Only the exact names connect them to that group.
        /// </summary>
        public int INMOD_SET_MIXERXOMAP
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_MIXERXOMAP; }
        }

        public int INMOD_GET_MIXERXOMAP
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_GET_MIXERXOMAP; }
        }

        public int INMOD_ACK_MIXERXOMAP
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_ACK_MIXERXOMAP; }
        }

        public int IOMOD_SET_EQCUSTOM
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_SET_EQCUSTOM; }
        }

        public int IOMOD_ACK_EQCUSTOM
        {
            get { return Mac_CoreCommon.DevOpcode.IOMOD_ACK_EQCUSTOM; }
        }

        /// <summary>
        /// The OUTMOD_ PERCEPTBLK trio is separate from PERCEPT_HPF_SET_ENABLE declared near the
        /// end. Each forwards its own member.
        /// </summary>
        public int OUTMOD_SET_PERCEPTBLK
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_SET_PERCEPTBLK; }
        }

        public int OUTMOD_GET_PERCEPTBLK
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_GET_PERCEPTBLK; }
        }

        public int OUTMOD_ACK_PERCEPTBLK
        {
            get { return Mac_CoreCommon.DevOpcode.OUTMOD_ACK_PERCEPTBLK; }
        }

        public int PRESET_ACK_COMPWARNING
        {
            get { return Mac_CoreCommon.DevOpcode.PRESET_ACK_COMPWARNING; }
        }

        /// <summary>
        /// DEVICE_ACK_LOGENTRY completes by name the DEVICE_GET_LOGENTRY property declared far
        /// above. The two are unrelated in code.
        /// </summary>
        public int DEVICE_ACK_LOGENTRY
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_LOGENTRY; }
        }

        public int DEVICE_SET_RESETSTATISTICS
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_RESETSTATISTICS; }
        }

        public int DEVICE_SET_DEBUGDATA
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_SET_DEBUGDATA; }
        }

        public int DEVICE_GET_DEBUGDATA
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_DEBUGDATA; }
        }

        public int DEVICE_ACK_DEBUGDATA
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_DEBUGDATA; }
        }

        public int DEVICE_GET_ANALOGVALTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_GET_ANALOGVALTEST; }
        }

        public int DEVICE_ACK_ANALOGVALTEST
        {
            get { return Mac_CoreCommon.DevOpcode.DEVICE_ACK_ANALOGVALTEST; }
        }

        public int MISC_SEND_RECORDFW
        {
            get { return Mac_CoreCommon.DevOpcode.MISC_SEND_RECORDFW; }
        }

        /// <summary>
        /// BROADCAST_SEND_WHOISTHERE and BROADCAST_ACK_WHOISTHERE read two members like any
        /// SEND/ACK pair here, with no link between them in this class.
        /// </summary>
        public int BROADCAST_SEND_WHOISTHERE
        {
            get { return Mac_CoreCommon.DevOpcode.BROADCAST_SEND_WHOISTHERE; }
        }

        public int BROADCAST_ACK_WHOISTHERE
        {
            get { return Mac_CoreCommon.DevOpcode.BROADCAST_ACK_WHOISTHERE; }
        }

        /// <summary>
        /// VUMETER_RCVD_CPU, VUMETER_RCVD_IO and VUMETER_RCVD_AMP are three distinct reads. The
        /// NOS_MBRD_STRADVST_ properties below with the same CPU, IO and AMP endings are separate
        /// members.
        /// </summary>
        public int VUMETER_RCVD_CPU
        {
            get { return Mac_CoreCommon.DevOpcode.VUMETER_RCVD_CPU; }
        }

        public int VUMETER_RCVD_IO
        {
            get { return Mac_CoreCommon.DevOpcode.VUMETER_RCVD_IO; }
        }

        public int VUMETER_RCVD_AMP
        {
            get { return Mac_CoreCommon.DevOpcode.VUMETER_RCVD_AMP; }
        }

        /// <summary>
        /// From here to NOS_MBRD_STRADVST_AMP, each property name has an underscore after NOS that
        /// the source member lacks; for example, NOS_MPC_GETADVSTREAMST reads
        /// NOSMPC_GETADVSTREAMST. A text search for the interface name will not find the source
        /// member. A rename on either side must keep this mapping.
        /// </summary>
        public int NOS_MPC_GETADVSTREAMST
        {
            get { return Mac_CoreCommon.DevOpcode.NOSMPC_GETADVSTREAMST; }
        }

        public int NOS_MPC_KEEPALIVESTREAM
        {
            get { return Mac_CoreCommon.DevOpcode.NOSMPC_KEEPALIVESTREAM; }
        }

        public int NOS_MBRD_STRADVST_IO
        {
            get { return Mac_CoreCommon.DevOpcode.NOSMBRD_STRADVST_IO; }
        }

        public int NOS_MBRD_STRST
        {
            get { return Mac_CoreCommon.DevOpcode.NOSMBRD_STRST; }
        }

        public int NOS_MBRD_STRADVST_CPU
        {
            get { return Mac_CoreCommon.DevOpcode.NOSMBRD_STRADVST_CPU; }
        }

        public int NOS_MBRD_STRADVST_AMP
        {
            get { return Mac_CoreCommon.DevOpcode.NOSMBRD_STRADVST_AMP; }
        }

        /// <summary>
        /// GET_DEVONOFF_INFO_EX and SET_DHCP carry no group prefix. They are used as they stand and
        /// read same-named source members.
        /// </summary>
        public int GET_DEVONOFF_INFO_EX
        {
            get { return Mac_CoreCommon.DevOpcode.GET_DEVONOFF_INFO_EX; }
        }

        public int SET_DHCP
        {
            get { return Mac_CoreCommon.DevOpcode.SET_DHCP; }
        }

        /// <summary>
        /// LAN7T5x_DIRECT and LAN7T5xWIFI_SET_PAIRINGMODE keep the mixed-case spelling of their
        /// source members exactly. Because C# is case-sensitive, an all-capitals spelling would not
        /// resolve.
        /// </summary>
        public int LAN7T5x_DIRECT
        {
            get { return Mac_CoreCommon.DevOpcode.LAN7T5x_DIRECT; }
        }

        public int LAN7T5xWIFI_SET_PAIRINGMODE
        {
            get { return Mac_CoreCommon.DevOpcode.LAN7T5xWIFI_SET_PAIRINGMODE; }
        }

        /// <summary>
        /// BT_SET_PAIRINGMODE, BT_CONNECT_TO and BT_SET_PINCODE are independent reads.
        /// BT_SET_PAIRINGMODE is a different member from LAN7T5xWIFI_SET_PAIRINGMODE above.
        /// </summary>
        public int BT_SET_PAIRINGMODE
        {
            get { return Mac_CoreCommon.DevOpcode.BT_SET_PAIRINGMODE; }
        }

        public int BT_CONNECT_TO
        {
            get { return Mac_CoreCommon.DevOpcode.BT_CONNECT_TO; }
        }

        public int BT_SET_PINCODE
        {
            get { return Mac_CoreCommon.DevOpcode.BT_SET_PINCODE; }
        }

        /// <summary>
        /// The *_SET_ENABLE properties from here through INMOD_SET_ENABLE are distinct from the
        /// similarly named configuration properties earlier, such as VBASS_SET_ENABLE versus
        /// INMOD_SET_VBASS and XO_SET_ENABLE versus OUTMOD_SET_XOVER. Each forwards only the member
        /// with its own exact name.
        /// </summary>
        public int SPEAKER_SET_OVERLAY_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.SPEAKER_SET_OVERLAY_ENABLE; }
        }

        public int XO_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.XO_SET_ENABLE; }
        }

        public int ANCIIR_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.ANCIIR_SET_ENABLE; }
        }

        public int VBASS_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.VBASS_SET_ENABLE; }
        }

        public int AUDIO3D_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.AUDIO3D_SET_ENABLE; }
        }

        public int NMASK_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.NMASK_SET_ENABLE; }
        }

        public int ANC_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.ANC_SET_ENABLE; }
        }

        public int EQ_DYNAMIC_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.EQ_DYNAMIC_SET_ENABLE; }
        }

        public int PERCEPT_HPF_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.PERCEPT_HPF_SET_ENABLE; }
        }

        public int INMOD_SET_ENABLE
        {
            get { return Mac_CoreCommon.DevOpcode.INMOD_SET_ENABLE; }
        }

        /// <summary>
        /// PEQ_BYPASS through AUDIO3D_BYPASS are further independent reads. IOMOD_SET_BYPASSALL
        /// earlier is a separate member, and this class neither combines these values nor derives
        /// one from another.
        /// </summary>
        public int PEQ_BYPASS
        {
            get { return Mac_CoreCommon.DevOpcode.PEQ_BYPASS; }
        }

        public int VIRTUAL_BASS_BYPASS
        {
            get { return Mac_CoreCommon.DevOpcode.VIRTUAL_BASS_BYPASS; }
        }

        public int NOISE_MASKING_BYPASS
        {
            get { return Mac_CoreCommon.DevOpcode.NOISE_MASKING_BYPASS; }
        }

        public int ANC_BYPASS
        {
            get { return Mac_CoreCommon.DevOpcode.ANC_BYPASS; }
        }

        public int AUDIO3D_BYPASS
        {
            get { return Mac_CoreCommon.DevOpcode.AUDIO3D_BYPASS; }
        }

        /// <summary>
        /// Adding another opcode follows this property's form: a get-only int property named as in
        /// IDevOpcode, returning the matching Mac_CoreCommon.DevOpcode member, declared together
        /// with the interface member.
        /// </summary>
        public int PEQ_MUTING
        {
            get { return Mac_CoreCommon.DevOpcode.PEQ_MUTING; }
        }
    }
}
