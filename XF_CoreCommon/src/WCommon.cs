/*
 * Gathers the program's shared definitions. WCommon exposes platform services as static fields
 * resolved by interface from Xamarin.Forms DependencyService, so shared code reaches registered
 * implementations such as MacOS.CommonDef without referencing them directly. It also defines small
 * constant sets for block direction, logged events, zone commands and message numbers. The other
 * classes hold data in public fields: network settings, async options and flags, one protocol
 * exchange, a discovered device, and a broken-down date and time. Where a Copy method exists, it
 * copies another instance's contents into this one.
 */
using System;

using XF_CoreCommon.MacOS;


namespace XF_CoreCommon
{
    /// <summary>
    /// All members are static. The fields are resolved in declaration order, no later than the
    /// first use of WCommon. Each field holds whatever DependencyService.Get returned at that
    /// moment, which is null when nothing is registered for that interface.
    /// </summary>
    public class WCommon
    {
        /// <summary>
        /// Resolves to MacOS.CommonDef through its assembly registration. DependencyService's
        /// default global fetch gives every caller the same shared instance.
        /// </summary>
        public static ICommonDef CommonDef = Xamarin.Forms.DependencyService.Get<ICommonDef>();
        /// <summary>
        /// Resolves to MacOS.NativeUtility, which is registered the same way as CommonDef.
        /// </summary>
        public static INativeUtility NativeUtility = Xamarin.Forms.DependencyService.Get<INativeUtility>();
        public static IDevOpcode DevOpcode = Xamarin.Forms.DependencyService.Get<IDevOpcode>();
        public static ILenSend LenSend = Xamarin.Forms.DependencyService.Get<ILenSend>();
        public static ILenRcvd LenRcvd = Xamarin.Forms.DependencyService.Get<ILenRcvd>();
        public static IDevLogOpcode DevLogOpcode = Xamarin.Forms.DependencyService.Get<IDevLogOpcode>();
        public static IRevChange RevChange = Xamarin.Forms.DependencyService.Get<IRevChange>();
        public static IAddressesDef Addresses = Xamarin.Forms.DependencyService.Get<IAddressesDef>();
        public static IBroadcasterDef Broadcaster = Xamarin.Forms.DependencyService.Get<IBroadcasterDef>();
        public static IErrorLog ErrorLog = Xamarin.Forms.DependencyService.Get<IErrorLog>();
        public static IDiscoveryMode DiscoveryMode = Xamarin.Forms.DependencyService.Get<IDiscoveryMode>();
        public static IProtocolType ProtocolTypeMan = Xamarin.Forms.DependencyService.Get<IProtocolType>();
        public static IPayloadVer PayloadVerMan = Xamarin.Forms.DependencyService.Get<IPayloadVer>();
        public static IMANID MANID = Xamarin.Forms.DependencyService.Get<IMANID>();
        public static IFWType FWType = Xamarin.Forms.DependencyService.Get<IFWType>();
        public static IGetRTInfoMan GetRTInfoMan = Xamarin.Forms.DependencyService.Get<IGetRTInfoMan>();
        public static IGetRTBlockInfoMan GetRTBlockInfoMan = Xamarin.Forms.DependencyService.Get<IGetRTBlockInfoMan>();
        public static IApplicationTab ApplicationTab = Xamarin.Forms.DependencyService.Get<IApplicationTab>();
        public static IVoltMaxScaleMan VoltMaxScaleMan = Xamarin.Forms.DependencyService.Get<IVoltMaxScaleMan>();
        public static IAmpMaxScaleMan AmpMaxScaleMan = Xamarin.Forms.DependencyService.Get<IAmpMaxScaleMan>();
        public static IFIRFilterDesign FIRFilterDesign = Xamarin.Forms.DependencyService.Get<IFIRFilterDesign>();
        public static IFIRFilterWin FIRFilterWin = Xamarin.Forms.DependencyService.Get<IFIRFilterWin>();
        public static IFIRRipple FIRRipple = Xamarin.Forms.DependencyService.Get<IFIRRipple>();
        public static IFIRFilterPM FIRFilterPM = Xamarin.Forms.DependencyService.Get<IFIRFilterPM>();
        public static IFIRFilterError FIRFilterError = Xamarin.Forms.DependencyService.Get<IFIRFilterError>();
        public static IFilterShape FilterShape = Xamarin.Forms.DependencyService.Get<IFilterShape>();
        public static IXoverProt XoverProt = Xamarin.Forms.DependencyService.Get<IXoverProt>();
        public static IEQDynCurve EQDynCurve = Xamarin.Forms.DependencyService.Get<IEQDynCurve>();
        public static IEQType EQType = Xamarin.Forms.DependencyService.Get<IEQType>();
        public static IEQFilterType EQFilterType = Xamarin.Forms.DependencyService.Get<IEQFilterType>();
        public static ISendRecordType SendRecordType = Xamarin.Forms.DependencyService.Get<ISendRecordType>();
        public static INUTSPerceptOutputType PerceptWizardOutputType = Xamarin.Forms.DependencyService.Get<INUTSPerceptOutputType>();
        public static IPerceptFilterType PerceptFilterType = Xamarin.Forms.DependencyService.Get<IPerceptFilterType>();
        public static IPerceptEqType PerceptEqType = Xamarin.Forms.DependencyService.Get<IPerceptEqType>();
        public static IPerceptPerceptPrototype PerceptPerceptPrototype = Xamarin.Forms.DependencyService.Get<IPerceptPerceptPrototype>();
        public static IPerceptInvModel PerceptInvModel = Xamarin.Forms.DependencyService.Get<IPerceptInvModel>();
        public static IPerceptPreEqAlgo PerceptPreEqAlgo = Xamarin.Forms.DependencyService.Get<IPerceptPreEqAlgo>();
        public static IPerceptPhEqType PerceptPhEqType = Xamarin.Forms.DependencyService.Get<IPerceptPhEqType>();
        public static IPerceptPhEqIRs PerceptPhEqIRs = Xamarin.Forms.DependencyService.Get<IPerceptPhEqIRs>();
		public static ISWCompVersion SWCompVersion = Xamarin.Forms.DependencyService.Get<ISWCompVersion>();
        public static ICompVersion CompVersion = Xamarin.Forms.DependencyService.Get<ICompVersion>();

		/// <summary>
		/// This is a mutable static, not a const, so its value of 2 can be reassigned at run time,
		/// and every reader sees the change.
		/// </summary>
		public static uint DEBUGVAR_NUMMAX = 2;

        /// <summary>
        /// Block direction as stored in a block's int direction field: 0 input side, 1 output side.
        /// </summary>
        public static class DataFlow
        {
            public const int INPUT = 0;
            public const int OUTPUT = 1;
            /// <summary>
            /// The lower-case aliases give the same 0 and 1, so code written with either spelling
            /// compares equal.
            /// </summary>
            public const int input = INPUT;
            public const int output = OUTPUT;
        }

        /// <summary>
        /// The enum values come from the DataFlow constants. So (DataFlowDirection)1 is OUTPUT, and
        /// casting a member back to int gives exactly what a direction field stores.
        /// </summary>
        public enum DataFlowDirection
        {
            INPUT = DataFlow.INPUT,
            OUTPUT = DataFlow.OUTPUT,
        }

        /// <summary>
        /// Program events written in the log; the values are those of the software events
        /// SW_LOADDEVICE and SW_CLEARALLDEVICE.
        /// </summary>
        public enum EventID : uint
        {
            DEVICELIST_DELETE = 0x801A,
            PROJECT_READ = 0x802C,
        }

        /// <summary>
        /// Program commands on zones, in the 0xFFxx range of the other program commands.
        /// </summary>
        public enum CmdDSP
        {
            LIVEMEM_MOD_ZONE_SET = 0xFF50,
            LIVEMEM_MOD_ZONE_SRC_SWAP = 0xFF51,
        }

        /// <summary>
        /// Message numbers of the language file that have no MsgID name.
        /// </summary>
        public enum MsgIDTag
        {
            MSG_DSP_DISCONNECTED = 0x1000,
        }
    }

    #region STRUCT_MANAGER
    /// <summary>
    /// Holds addresses as raw bytes. The constructor gives IP, gateway and subnet mask four bytes
    /// each and the MAC six bytes.
    /// </summary>
    public class NetworkInfoMan
    {
        public byte[] IP;
        public byte[] Gateway;
        public byte[] Submask;
        public byte[] MAC;

        public NetworkInfoMan()
        {
            IP = new byte[4];
            Gateway = new byte[4];
            Submask = new byte[4];
            MAC = new byte[6];
        }

        /// <summary>
        /// Copies element by element into this instance's own arrays, so the two objects share no
        /// array afterwards. Each array of src needs at least 4 (or 6 for MAC) elements, and this
        /// instance's arrays must still have room. Otherwise Array.Copy throws ArgumentException,
        /// and a null src throws NullReferenceException.
        /// </summary>
        public void Copy(NetworkInfoMan src)
        {
            Array.Copy(src.IP, IP, 4);
            Array.Copy(src.Gateway, Gateway, 4);
            Array.Copy(src.Submask, Submask, 4);
            Array.Copy(src.MAC, MAC, 6);
        }
    }

    /// <summary>
    /// Three independent flags. The parameterless constructor chains to the three-argument one with
    /// all of them false.
    /// </summary>
    public class AsyncModeMan
    {
        public bool bSend;
        public bool bRcvd;
        public bool bUDPMsg;

        public AsyncModeMan() : this(false, false, false) { }
        public AsyncModeMan(bool bSend, bool bRcvd, bool bUDPMsg)
        {
            this.bSend = bSend;
            this.bRcvd = bRcvd;
            this.bUDPMsg = bUDPMsg;
        }

        /// <summary>
        /// Copies the three values rather than the reference, so later changes to src leave this
        /// instance as it is.
        /// </summary>
        public void Copy(AsyncModeMan src)
        {
            bSend = src.bSend;
            bRcvd = src.bRcvd;
            bUDPMsg = src.bUDPMsg;
        }
    }

    /// <summary>
    /// There is no constructor, so all three flags start false until they are set or taken from
    /// another instance through Copy.
    /// </summary>
    public class AsyncFlagMan
    {
        public bool bAllMsg;
        public bool bMultiPkg;
        public bool bChangePage;

        public void Copy(AsyncFlagMan src)
        {
            bAllMsg = src.bAllMsg;
            bMultiPkg = src.bMultiPkg;
            bChangePage = src.bChangePage;
        }
    }

    /// <summary>
    /// Describes one exchange in public fields with no constructor. Until set, the arrays and async
    /// are null and the sizes, addresses, timeout and nAttempt are 0. snd_size and rcv_size are
    /// stored apart from the array lengths, and nothing here keeps them in step.
    /// </summary>
    public class ProtoDataItemMan
    {
        public byte[] snd_data;
        public int snd_size;

        public byte[] rcv_data;
        public int rcv_size;

        public AsyncModeMan async;
        /// <summary>
        /// errlog and rcv_protocol_type are raw pointers, so this class needs an unsafe build. The
        /// garbage collector does not track what they point to, so whoever sets them must keep that
        /// memory valid and fixed while the item is in use.
        /// </summary>
        public unsafe int* errlog;
        public int timeout;

        public UInt32 snd_address;
        public UInt32 rcv_address;

        public Int32 nAttempt;
        public ProtocolType snd_protocol_type;
        public unsafe ProtocolType* rcv_protocol_type;
    }

    //-----------------------------
    // BROADCASTER
    //
    public class DiscoverdDeviceInfoMsgMan
    {
        public byte[] address;
        public Int32 port;
        public UInt64 SN;
        public bool bBusy;
        public bool bBusy_byMe;
        public bool isMock;
        public Int32 fw_rev;
        public FWType fw_type;
        public Int32 multifw;
        public Int32 man_id;
        public string name;
        public byte[] mac;
        public bool bDHCP;

        /// <summary>
        /// Allocates a four-byte address and a six-byte MAC, and starts name as empty rather than
        /// null. The numeric and bool fields keep their zero and false defaults until a discovery
        /// reply fills them.
        /// </summary>
        public DiscoverdDeviceInfoMsgMan()
        {
            address = new byte[4];
            mac = new byte[6];
            name = string.Empty;
        }
    }
    #endregion

    /// <summary>
    /// Stores a date and time split into fields, with no check on their ranges. mSec and year are
    /// UInt16 because their values can pass a byte's limit of 255, as with 999 milliseconds or a
    /// four-digit year. The other parts fit in a byte.
    /// </summary>
    public class NtpTimeMan
    {
        public UInt16 mSec;
        public byte sec;
        public byte min;
        public byte hour;
        public byte day;
        public byte month;
        public UInt16 year;
    }


}
