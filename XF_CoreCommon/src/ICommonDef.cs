/*
 * Declares one interface that pairs byte-buffer and password helper methods with a long set of
 * read-only settings: sizes, counts, timeouts, ports, addresses, keys and codes. Each member is a
 * getter or a method with no body, so every value and behavior comes from the class that
 * implements it. Callers holding only this interface can read the settings but never change them.
 */
namespace XF_CoreCommon
{
    public interface ICommonDef
    {
		/// <summary>
		/// Takes the revision as int but returns uint, so using the result in int code needs an
		/// explicit cast.
		/// </summary>
		uint GetFWRevChange(int _swrev);
		/// <summary>
		/// The buffer is passed by ref, so an implementation may assign a new array to the caller's
		/// variable, not only change its bytes, and any other reference to the old array would then
		/// miss the change. The three methods below share this signature and are separate members
		/// with their own implementations.
		/// </summary>
		void ForwardBytes(ref byte[] cunck_data, int start, int read);
		void ForwardBits(ref byte[] cunck_data, int start, int read);
		void ForwardBytes2(ref byte[] cunck_data, int start, int read);
		void ForwardBits2(ref byte[] cunck_data, int start, int read);
		/// <summary>
		/// The input comes with its own length, and the output array is passed by ref with a
		/// length, so an implementation may allocate or replace the output array the caller passed
		/// in.
		/// </summary>
		void CryptPswd(byte[] _indata, int _inLen, ref byte[] _outdata, int _outLen);
		void DecryptPswd(byte[] _indata, int _inLen, ref byte[] _outdata, int _outLen);

		int PROTOPKG_LENDATAPACKET { get; }
		int PROTOPKG_MAXATTEMPT { get; }
		int PROTOPKG_MAXATTEMPT_onBUSY { get; }
		int KEEPALIVE_TIMEOUT { get; }
		int NUMCHSW_MAX { get; }
		int NUMCHDSP_MAX { get; }
		int NUMCHDSP_MAX_HL { get; }
		int NUMCHDSP_16ch { get; }
		int SIZEOFHEADER { get; }
		int DSPNAME_MAXLEN { get; }
		int NUMBAND_EQDSP { get; }
		int NUMBAND_LIMITER { get; }
		int IIRFILTER_MAXSEZ { get; }
		int XOVER_MAXSEZ { get; }
		int NUMBAND_PEQGROUP { get; }
		int NUMDEVGROUP_MAX { get; }
		int NUMBAND_GEQ30 { get; }
		int NUMBAND_MAXPEQ { get; }
		int FIRPKG_LEN { get; }
		int NUMBAND_PEQ5 { get; }
		int NUMBAND_PEQ5_NOSH { get; }
		int NUMBAND_PEQ10 { get; }
		int NUMBAND_PhEQ { get; }
		int NUMBAND_EQDYN { get; }
		int FIR_SWMAXLEN_DEC { get; }
		int FIR_SWMAXLEN_NODEC { get; }
		int LOGDATA_MAXDATALEN { get; }
		int DEV_BROADCAST_ADDRESS { get; }
		int CONNECTSOCKET_MAXATTEMPT { get; }
		int NUMBAND_VBASS { get; }
		int VBFILTER_MAXSEZ { get; }
		int DEVCOM_LENDATAPACKET { get; }
		int DEVLOG_VECTDATALEN { get; }
		int CPULOAD_NBLOCK { get; }
		int FFT_MAXLEN { get; }
		int IIR_MAXLEN { get; }
		int FIR_MAXLEN { get; }
		int CHART_STYLE_CURVE { get; }
		int CHART_STYLE_SURFACE_REF0 { get; }
		int CHART_STYLE_SURFACE_REFMIN { get; }
		int BARKCURVE_LEN { get; }
		int UNBLOCKINGDEV_HASHLEN { get; }
		int UNBLOCKINGDEV_RC4KEY_OFFSET { get; }
		int SUPERADMINPSWD_HASHLEN { get; }
		int SUPERADMINPSWD_RC4KEY_OFFSET { get; }
		int DISCOVERY_TOTTIME { get; }
		int RANGEIP_MIN { get; }
		int RANGEIP_MAX { get; }
		int DEFAULT_SWPORT_DISC { get; }
		int DEFAULT_DEVPORT_COMM { get; }
		/// <summary>
		/// These timeouts, IDMSG_KEEPALIVE_BASE and DEFAULT_TIMEOUT_MILLI are uint while most
		/// counts are int. Mixing them in arithmetic promotes to long, and an unchecked cast of a
		/// value above int.MaxValue to int gives a negative number.
		/// </summary>
		uint INFINITE_TIMEOUT { get; }
		uint MULTICASTREQ_TIMEOUT { get; }
		uint UPDATEFW_TIMEOUT { get; }
		string XMLADMIN_KEY { get; }
		int PERCEPT_MAXWAY { get; }
		int PERCEPT_MAXPOSITION { get; }
		int DANTE_CMD_MAXLEN { get; }
		int PERCEPT_LENFIR_FIRpIIR { get; }
		int NOS_COMM_MAXLEN_HL { get; }
		int FINGER_LEN { get; }
		/// <summary>
		/// FINGER_LEN_old is a separate property from FINGER_LEN, with its own value.
		/// </summary>
		int FINGER_LEN_old { get; }
		int FINGER_TIMEOUT { get; }
		int DISCOVERY_RESEND_REQ_TIME { get; }
		int DISCOVERY_LIST_CHECK_TIME { get; }
		int DEFAULT_DEVPORT_DISC { get; }
		int DEFAULT_DEVPORT_UNICAST { get; }
		int MULTICASTTTL { get; }
		int DEFAULT_SWPORT_FINGER { get; }
		/// <summary>
		/// Both multicast groups are plain strings, so any parsing into an address happens where
		/// they are used.
		/// </summary>
		string MULTICASTGROUP { get; }
		string MULTICASTGROUP_OLD { get; }
		uint IDMSG_KEEPALIVE_BASE { get; }
		uint DEFAULT_TIMEOUT_MILLI { get; }
		int REF_NAT_LEVEL { get; }
		int MODPIN_DIR_INPUT { get; }
		int MODPIN_DIR_OUTPUT { get; }
		int INTERNALPIN_OUTMOD_LEFT { get; }
		int INTERNALPIN_OUTMOD_RIGHT { get; }
		int INTERNALPIN_OUTMOD_SUBWOOFER { get; }
		int INTERNALPIN_OUTMOD_SUBWOOFER3 { get; }
		int INTERNALPIN_LEFT { get; }
		int INTERNALPIN_RIGHT { get; }
		int INTERNALPIN_SUB { get; }
		int NUMCHDSP_8 { get; }
		int NUMPRESET_LIVEMEM { get; }
	}
}
