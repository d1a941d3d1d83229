/*
 * Adapts the native Mac_CoreCommon layer to the shared ICommonDef and INativeUtility interfaces.
 * The assembly attributes register both classes with Xamarin.Forms DependencyService, so shared
 * code such as WCommon reaches them by interface. Every property forwards to the static of the
 * same or nearly the same name on Mac_CoreCommon.CommonDef, and it reads that value again on each
 * access. The byte-array methods wrap managed arrays in Foundation.NSData before calling the
 * native routine, since those routines take NSData. The password methods also turn the native
 * output back into a managed array. Neither class has fields, so any instance DependencyService
 * creates behaves the same.
 */
using System;

using XF_CoreCommon;

using XF_CoreCommon.MacOS;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.CommonDef))]
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.NativeUtility))]

namespace XF_CoreCommon.MacOS
{
    /// <summary>
    /// Holds no state of its own, and no value is cached here. Its instance is what shared code
    /// reaches through WCommon.CommonDef.
    /// </summary>
    public class CommonDef : ICommonDef
    {
        /// <summary>
        /// This and the limits that follow are plain int reads of the native static with no range
        /// check, so whatever the native side holds passes through unchanged.
        /// </summary>
        public int KEEPALIVE_TIMEOUT { get { return Mac_CoreCommon.CommonDef.KEEPALIVE_TIMEOUT; } }
        public int PROTOPKG_LENDATAPACKET { get { return Mac_CoreCommon.CommonDef.PROTOPKG_LENDATAPACKET; } }
        /// <summary>
        /// Reads the native PROTOPKG_MAX_ATTEMPT, whose spelling differs from this property's name.
        /// The _onBUSY property below has the same mismatch.
        /// </summary>
        public int PROTOPKG_MAXATTEMPT { get { return Mac_CoreCommon.CommonDef.PROTOPKG_MAX_ATTEMPT; } }
        public int PROTOPKG_MAXATTEMPT_onBUSY { get { return Mac_CoreCommon.CommonDef.PROTOPKG_MAX_ATTEMPT_onBUSY; } }
        public int NUMCHSW_MAX { get { return Mac_CoreCommon.CommonDef.NUMCHSW_MAX; } }
        public int NUMCHDSP_MAX { get { return Mac_CoreCommon.CommonDef.NUMCHDSP_MAX; } }
        public int SIZEOFHEADER { get { return Mac_CoreCommon.CommonDef.SIZEOFHEADER; } }
        public int DSPNAME_MAXLEN { get { return Mac_CoreCommon.CommonDef.DSPNAME_MAXLEN; } }
        public int NUMBAND_EQDSP { get { return Mac_CoreCommon.CommonDef.NUMBAND_EQDSP; } }
        public int NUMBAND_LIMITER { get { return Mac_CoreCommon.CommonDef.NUMBAND_LIMITER; } }
        public int IIRFILTER_MAXSEZ { get { return Mac_CoreCommon.CommonDef.IIRFILTER_MAXSEZ; } }
        public int XOVER_MAXSEZ { get { return Mac_CoreCommon.CommonDef.XOVER_MAXSEZ; } }
        public int NUMBAND_PEQGROUP { get { return Mac_CoreCommon.CommonDef.NUMBAND_PEQGROUP; } }
        public int NUMDEVGROUP_MAX { get { return Mac_CoreCommon.CommonDef.NUMDEVGROUP_MAX; } }
        public int NUMBAND_GEQ30 { get { return Mac_CoreCommon.CommonDef.NUMBAND_GEQ30; } }
        public int NUMBAND_MAXPEQ { get { return Mac_CoreCommon.CommonDef.NUMBAND_MAXPEQ; } }
        public int NUMBAND_PEQ5 { get { return Mac_CoreCommon.CommonDef.NUMBAND_PEQ5; } }
        public int NUMBAND_PEQ5_NOSH { get { return Mac_CoreCommon.CommonDef.NUMBAND_PEQ5_NOSH; } }
        public int NUMBAND_PEQ10 { get { return Mac_CoreCommon.CommonDef.NUMBAND_PEQ10; } }
        public int NUMBAND_PhEQ { get { return Mac_CoreCommon.CommonDef.NUMBAND_PhEQ; } }
        public int NUMBAND_EQDYN { get { return Mac_CoreCommon.CommonDef.NUMBAND_EQDYN; } }
        public int FIR_SWMAXLEN_DEC { get { return Mac_CoreCommon.CommonDef.FIR_SWMAXLEN_DEC; } }
        public int FIR_SWMAXLEN_NODEC { get { return Mac_CoreCommon.CommonDef.FIR_SWMAXLEN_NODEC; } }
        public int LOGDATA_MAXDATALEN { get { return Mac_CoreCommon.CommonDef.LOGDATA_MAXDATALEN; } }
        public int DEV_BROADCAST_ADDRESS { get { return Mac_CoreCommon.CommonDef.DEV_BROADCAST_ADDRESS; } }
        public int CONNECTSOCKET_MAXATTEMPT { get { return Mac_CoreCommon.CommonDef.CONNECTSOCKET_MAXATTEMPT; } }
        public int NUMBAND_VBASS { get { return Mac_CoreCommon.CommonDef.NUMBAND_VBASS; } }
        public int VBFILTER_MAXSEZ { get { return Mac_CoreCommon.CommonDef.VBFILTER_MAXSEZ; } }
        public int DEVCOM_LENDATAPACKET { get { return Mac_CoreCommon.CommonDef.DEVCOM_LENDATAPACKET; } }
        public int DEVLOG_VECTDATALEN { get { return Mac_CoreCommon.CommonDef.DEVLOG_VECTDATALEN; } }
        public int CPULOAD_NBLOCK { get { return Mac_CoreCommon.CommonDef.CPULOAD_NBLOCK; } }
        public int FFT_MAXLEN { get { return Mac_CoreCommon.CommonDef.FFT_MAXLEN; } }
        public int IIR_MAXLEN { get { return Mac_CoreCommon.CommonDef.IIR_MAXLEN; } }
        public int FIR_MAXLEN { get { return Mac_CoreCommon.CommonDef.FIR_MAXLEN; } }
        public int CHART_STYLE_CURVE { get { return Mac_CoreCommon.CommonDef.CHART_STYLE_CURVE; } }
        public int CHART_STYLE_SURFACE_REF0 { get { return Mac_CoreCommon.CommonDef.CHART_STYLE_SURFACE_REF0; } }
        public int CHART_STYLE_SURFACE_REFMIN { get { return Mac_CoreCommon.CommonDef.CHART_STYLE_SURFACE_REFMIN; } }
        public int BARKCURVE_LEN { get { return Mac_CoreCommon.CommonDef.BARKCURVE_LEN; } }
        public int UNBLOCKINGDEV_HASHLEN { get { return Mac_CoreCommon.CommonDef.UNBLOCKINGDEV_HASHLEN; } }
        public int UNBLOCKINGDEV_RC4KEY_OFFSET { get { return Mac_CoreCommon.CommonDef.UNBLOCKINGDEV_RC4KEY_OFFSET; } }
        public int SUPERADMINPSWD_HASHLEN { get { return Mac_CoreCommon.CommonDef.SUPERADMINPSWD_HASHLEN; } }
        public int SUPERADMINPSWD_RC4KEY_OFFSET { get { return Mac_CoreCommon.CommonDef.SUPERADMINPSWD_RC4KEY_OFFSET; } }
        public int DISCOVERY_TOTTIME { get { return Mac_CoreCommon.CommonDef.DISCOVERY_TOTTIME; } }
        public int RANGEIP_MIN { get { return Mac_CoreCommon.CommonDef.RANGEIP_MIN; } }
        public int RANGEIP_MAX { get { return Mac_CoreCommon.CommonDef.RANGEIP_MAX; } }
        public int DEFAULT_SWPORT_DISC { get { return Mac_CoreCommon.CommonDef.DEFAULT_SWPORT_DISC; } }
        public int DEFAULT_DEVPORT_COMM { get { return Mac_CoreCommon.CommonDef.DEFAULT_DEVPORT_COMM; } }
        public UInt32 INFINITE_TIMEOUT { get { return Mac_CoreCommon.CommonDef.INFINITE_TIMEOUT; } }
        public UInt32 MULTICASTREQ_TIMEOUT { get { return Mac_CoreCommon.CommonDef.MULTICASTREQ_TIMEOUT; } }
        public UInt32 UPDATEFW_TIMEOUT { get { return Mac_CoreCommon.CommonDef.UPDATEFW_TIMEOUT; } }
        public String XMLADMIN_KEY { get { return Mac_CoreCommon.CommonDef.XMLADMIN_KEY; } }

        public int NUMCHDSP_MAX_HL { get { return Mac_CoreCommon.CommonDef.NUMCHDSP_MAX_HL; } }
        public int NUMCHDSP_16ch { get { return Mac_CoreCommon.CommonDef.NUMCHDSP_16ch; } }
        public uint DEFAULT_TIMEOUT_MILLI { get { return Mac_CoreCommon.CommonDef.DEFAULT_TIMEOUT_MILLI; } }
        public int REF_NAT_LEVEL { get { return Mac_CoreCommon.CommonDef.REF_NAT_LEVEL; } }
        public int MODPIN_DIR_INPUT { get { return Mac_CoreCommon.CommonDef.MODPIN_DIR_INPUT; } }
        public int MODPIN_DIR_OUTPUT { get { return Mac_CoreCommon.CommonDef.MODPIN_DIR_OUTPUT; } }
        public int INTERNALPIN_OUTMOD_LEFT { get { return Mac_CoreCommon.CommonDef.INTERNALPIN_OUTMOD_LEFT; } }
        public int INTERNALPIN_OUTMOD_RIGHT { get { return Mac_CoreCommon.CommonDef.INTERNALPIN_OUTMOD_RIGHT; } }
        public int INTERNALPIN_OUTMOD_SUBWOOFER { get { return Mac_CoreCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER; } }
        public int INTERNALPIN_OUTMOD_SUBWOOFER3 { get { return Mac_CoreCommon.CommonDef.INTERNALPIN_OUTMOD_SUBWOOFER3; } }
        public int INTERNALPIN_LEFT { get { return Mac_CoreCommon.CommonDef.INTERNALPIN_LEFT; } }
        public int INTERNALPIN_RIGHT { get { return Mac_CoreCommon.CommonDef.INTERNALPIN_RIGHT; } }
        public int INTERNALPIN_SUB { get { return Mac_CoreCommon.CommonDef.INTERNALPIN_SUB; } }
        public int NUMCHDSP_8 { get { return Mac_CoreCommon.CommonDef.NUMCHDSP_8; } }
        public int NUMPRESET_LIVEMEM { get { return Mac_CoreCommon.CommonDef.NUMPRESET_LIVEMEM; } }
        public int FIRPKG_LEN { get { return Mac_CoreCommon.CommonDef.FIRPKG_LEN; } }
        public int PERCEPT_MAXWAY { get { return Mac_CoreCommon.CommonDef.PERCEPT_MAXWAY; } }
        public int PERCEPT_MAXPOSITION { get { return Mac_CoreCommon.CommonDef.PERCEPT_MAXPOSITION; } }
        public int DANTE_CMD_MAXLEN { get { return Mac_CoreCommon.CommonDef.DANTE_CMD_MAXLEN; } }
        public int PERCEPT_LENFIR_FIRpIIR { get { return Mac_CoreCommon.CommonDef.PERCEPT_LENFIR_FIRpIIR; } }
        public int NOS_COMM_MAXLEN_HL { get { return Mac_CoreCommon.CommonDef.NOS_COMM_MAXLEN_HL; } }
        public int FINGER_LEN { get { return Mac_CoreCommon.CommonDef.FINGER_LEN; } }
        public int FINGER_LEN_old { get { return Mac_CoreCommon.CommonDef.FINGER_LEN_old; } }
        public int FINGER_TIMEOUT { get { return Mac_CoreCommon.CommonDef.FINGER_TIMEOUT; } }
        public int DISCOVERY_RESEND_REQ_TIME { get { return Mac_CoreCommon.CommonDef.DISCOVERY_RESEND_REQ_TIME; } }
        public int DISCOVERY_LIST_CHECK_TIME { get { return Mac_CoreCommon.CommonDef.DISCOVERY_LIST_CHECK_TIME; } }
        public int DEFAULT_DEVPORT_DISC { get { return Mac_CoreCommon.CommonDef.DEFAULT_DEVPORT_DISC; } }
        public int DEFAULT_DEVPORT_UNICAST { get { return Mac_CoreCommon.CommonDef.DEFAULT_DEVPORT_UNICAST; } }
        public int MULTICASTTTL { get { return Mac_CoreCommon.CommonDef.MULTICASTTTL; } }
        public int DEFAULT_SWPORT_FINGER { get { return Mac_CoreCommon.CommonDef.DEFAULT_SWPORT_FINGER; } }

        public String MULTICASTGROUP { get { return Mac_CoreCommon.CommonDef.MULTICASTGROUP; } }
        public String MULTICASTGROUP_OLD { get { return Mac_CoreCommon.CommonDef.MULTICASTGROUP_OLD; } }
        /// <summary>
        /// Reads the native IDMSG_KEEPALIVEBASE, which has no underscore before BASE, unlike the
        /// interface name.
        /// </summary>
        public UInt32 IDMSG_KEEPALIVE_BASE { get { return Mac_CoreCommon.CommonDef.IDMSG_KEEPALIVEBASE; } }

        /// <summary>
        /// Wraps both arrays in NSData so the native CryptPswd can take them, and passes _inLen and
        /// _outLen separately from the data. The native call may replace data2 through ref. If it
        /// leaves a non-null NSData, _outdata is reassigned to a new array holding those bytes, so
        /// any other reference to the old array does not see the result. If data2 comes back null,
        /// _outdata keeps its previous array.
        /// </summary>
        public void CryptPswd(byte[] _indata, int _inLen, ref byte[] _outdata, int _outLen)
        {
            Foundation.NSData data1 = Foundation.NSData.FromArray(_indata);
            Foundation.NSData data2 = Foundation.NSData.FromArray(_outdata);

            Mac_CoreCommon.CommonDef.CryptPswd(data1, _inLen, ref data2, _outLen);
            if (data2 != null)
                _outdata = data2.ToArray();
        }

        /// <summary>
        /// Makes the same round trip as CryptPswd, but through the native DecryptPswd. Only a
        /// non-null data2 after the call replaces _outdata, with a fresh array of its bytes.
        /// </summary>
        public void DecryptPswd(byte[] _indata, int _inLen, ref byte[] _outdata, int _outLen)
        {
            Foundation.NSData data1 = Foundation.NSData.FromArray(_indata);
            Foundation.NSData data2 = Foundation.NSData.FromArray(_outdata);

            Mac_CoreCommon.CommonDef.DecryptPswd(data1, _inLen, ref data2, _outLen);
            if (data2 != null)
                _outdata = data2.ToArray();
        }

        /// <summary>
        /// Wraps the bytes of cunck_data in an NSData and passes it by reference, together with
        /// start and read, to the native ForwardBits.
        /// </summary>
        public void ForwardBits(ref byte[] cunck_data, int start, int read)
        {
            Foundation.NSData data = Foundation.NSData.FromArray(cunck_data);

            Mac_CoreCommon.CommonDef.ForwardBits(ref data, start, read);
        }

        /// <summary>
        /// Uses the same wrapping as ForwardBits, with the same start and read arguments, but calls
        /// the native ForwardBits2.
        /// </summary>
        public void ForwardBits2(ref byte[] cunck_data, int start, int read)
        {
            Foundation.NSData data = Foundation.NSData.FromArray(cunck_data);

            Mac_CoreCommon.CommonDef.ForwardBits2(ref data, start, read);
        }

        /// <summary>
        /// Uses the same wrapping, this time handed to the native ForwardBytes.
        /// </summary>
        public void ForwardBytes(ref byte[] cunck_data, int start, int read)
        {
            Foundation.NSData data = Foundation.NSData.FromArray(cunck_data);

            Mac_CoreCommon.CommonDef.ForwardBytes(ref data, start, read);
        }

        /// <summary>
        /// Uses the same wrapping, this time handed to the native ForwardBytes2.
        /// </summary>
        public void ForwardBytes2(ref byte[] cunck_data, int start, int read)
        {
            Foundation.NSData data = Foundation.NSData.FromArray(cunck_data);

            Mac_CoreCommon.CommonDef.ForwardBytes2(ref data, start, read);
        }

        /// <summary>
        /// Passes the software revision straight to the native GetFWRevChange and returns its
        /// unsigned 32-bit result without changing it.
        /// </summary>
        public UInt32 GetFWRevChange(int _swrev)
        {
            return Mac_CoreCommon.CommonDef.GetFWRevChange(_swrev);
        }
    }

    /// <summary>
    /// Serves the native timing readings behind INativeUtility; WCommon.NativeUtility resolves to
    /// this class through the assembly registration.
    /// </summary>
    public class NativeUtility : INativeUtility
    {
        /// <summary>
        /// Returns the value of the native MicroSec_Wrapper as a double, with no scaling or
        /// conversion applied here.
        /// </summary>
        public double GetMicroSec_Wrapper()
        {
            return Mac_CoreCommon.NativeUtility.MicroSec_Wrapper();
        }

        /// <summary>
        /// Returns the native 64-bit NTPTimeStamp_Wrapper value as it is; no unpacking into seconds
        /// or fractions happens here.
        /// </summary>
        public UInt64 GetNTPTimeStamp_Wrapper()
        {
            return Mac_CoreCommon.NativeUtility.NTPTimeStamp_Wrapper();
        }
    }
}
