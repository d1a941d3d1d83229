/*
 * Builds outgoing protocol messages by forwarding each request to the native
 * Mac_CoreCommon.MsgFactoryWrap and converting between managed and Foundation types along the way.
 * Input byte arrays are copied into NSData, shared enums are cast by number to their native
 * counterparts, and flags go through AsyncFlag_CopyToNative. Each native NSData output is then
 * copied back into a new byte[]. Length arguments pass straight through by ref, and the native int
 * result is returned unchanged. The class is registered with the Xamarin.Forms DependencyService
 * so shared code can reach it through IMsgFactoryWrap.
 */
using System.Linq;
using Foundation;
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.MsgFactoryWrap))]

namespace XF_CoreCommon.MacOS
{
    class MsgFactoryWrap : IMsgFactoryWrap
    {
        #region IMsgFactoryWrap Members

        /// <summary>
        /// snd_data is copied whole into NSData while snd_size is passed separately, so the native
        /// side, not the array length, decides how many bytes go into the packet; data and len_data
        /// in Create_SendRecordFirmware work the same way.
        /// </summary>
        public int CreateCompleteMessagePacket(byte rcv_address, byte snd_address, byte[] snd_data, int snd_size, int iPkg, bool bFirst, XF_CoreCommon.ProtocolType proto, out byte[] msg)
        {
            NSData _snd_data = NSData.FromArray(snd_data);
            NSData _msg = null;
            int _res = Mac_CoreCommon.MsgFactoryWrap.CreateCompleteMessagePacket(rcv_address, snd_address, _snd_data, snd_size, iPkg, bFirst, (Mac_CoreCommon.ProtocolType)proto, out _msg);
            // msg is filled only from what the native call put in _msg, and the result code is
            // returned after this copy whatever its value.
            msg = _msg.ToArray();
            return _res;
        }

        /// <summary>
        /// The native call reads and writes the ref lengths directly, so the caller's variables
        /// hold the native values on return.
        /// </summary>
        public int Create_WhoIsThere(out byte[] _send_data, ref int _len_send, ref int _len_rcvd)
        {
            NSData _send_dataTemp = null;
            int _res = Mac_CoreCommon.MsgFactoryWrap.Create_WhoIsThere(out _send_dataTemp, ref _len_send, ref _len_rcvd);
            _send_data = _send_dataTemp.ToArray();
            return _res;
        }

        public int Create_SetStartStreaming(XF_CoreCommon.ProtocolType protocol, out byte[] _send_data, ref int _len_send, ref int _len_rcvd)
        {
            NSData _send_dataTemp = null;
            int _res = Mac_CoreCommon.MsgFactoryWrap.Create_SetStartStreaming((Mac_CoreCommon.ProtocolType)protocol, out _send_dataTemp, ref _len_send, ref _len_rcvd);
            _send_data = _send_dataTemp.ToArray();
            return _res;
        }

        public int Create_SetStopStreaming(XF_CoreCommon.ProtocolType protocol, out byte[] _send_data, ref int _len_send, ref int _len_rcvd)
        {
            NSData _send_dataTemp = null;
            int _res = Mac_CoreCommon.MsgFactoryWrap.Create_SetStopStreaming((Mac_CoreCommon.ProtocolType)protocol, out _send_dataTemp, ref _len_send, ref _len_rcvd);
            _send_data = _send_dataTemp.ToArray();
            return _res;
        }

        public int Create_SendCurrLiveMem(XF_CoreCommon.ProtocolType protocol, uint _rev, int _lv_audio, int _lv_data, out byte[] _send_data, ref int _len_send, ref int _len_rcvd)
        {
            NSData _send_dataTemp = null;
            int _res = Mac_CoreCommon.MsgFactoryWrap.Create_SendCurrLiveMem((Mac_CoreCommon.ProtocolType)protocol, _rev, _lv_audio, _lv_data, out _send_dataTemp, ref _len_send, ref _len_rcvd);
            _send_data = _send_dataTemp.ToArray();
            return _res;
        }

        public int Create_EnableAsyncComm(XF_CoreCommon.ProtocolType protocol, uint _rev, AsyncFlagMan _flag, out byte[] _send_data, ref int _len_send, ref int _len_rcvd)
        {
            Mac_CoreCommon.AsyncFlag _flagTemp = new Mac_CoreCommon.AsyncFlag();
            // _flagTemp must be filled before the native call reads it; without this step the call
            // would send the values from the new AsyncFlag() above.
            AsyncFlag_CopyToNative(_flag, ref _flagTemp);            
            NSData _send_dataTemp = null;
            int _res = Mac_CoreCommon.MsgFactoryWrap.Create_EnableAsyncComm((Mac_CoreCommon.ProtocolType)protocol, _rev, _flagTemp, out _send_dataTemp, ref _len_send, ref _len_rcvd);
            _send_data = _send_dataTemp.ToArray();
            return _res;
        }

        public int Create_SetChannelPage(XF_CoreCommon.ProtocolType protocol, int page, out byte[] _send_data, ref int _len_send, ref int _len_rcvd)
        {
            NSData _send_dataTemp = null;
            int _res = Mac_CoreCommon.MsgFactoryWrap.Create_SetChannelPage((Mac_CoreCommon.ProtocolType)protocol, page, out _send_dataTemp, ref _len_send, ref _len_rcvd);
            _send_data = _send_dataTemp.ToArray();
            return _res;
        }

        /// <summary>
        /// rec_type is cast by number to the native SendRecordType, so a value obtained from the
        /// SendRecordType dependency class reaches native code unchanged.
        /// </summary>
        public int Create_SendRecordFirmware(XF_CoreCommon.ProtocolType protocol, int idxFW, int mem_addr, XF_CoreCommon.SendRecordType rec_type, byte type, bool bClearFlash, byte[] data, int len_data, out byte[] _send_data, ref int _len_send, ref int _len_rcvd)
        {
            NSData _send_dataTemp = null;
            NSData _dataTemp = NSData.FromArray(data);
            int _res = Mac_CoreCommon.MsgFactoryWrap.Create_SendRecordFirmware((Mac_CoreCommon.ProtocolType)protocol, idxFW, mem_addr, (Mac_CoreCommon.SendRecordType)rec_type, type, bClearFlash, _dataTemp, len_data, out _send_dataTemp, ref _len_send, ref _len_rcvd);
            _send_data = _send_dataTemp.ToArray();
            return _res;
        }

        #endregion

        /// <summary>
        /// Only the three flags are copied. Each bool becomes the char 1 or 0, so bAllMsg true
        /// gives (char)1, because the native fields are chars rather than bools.
        /// </summary>
        private static void AsyncFlag_CopyToNative(AsyncFlagMan src, ref Mac_CoreCommon.AsyncFlag dst)
        {
            dst.bAllMsg = (src.bAllMsg ? (char)1 : (char)0);
            dst.bChangePage = (src.bChangePage ? (char)1 : (char)0);
            dst.bMultiPkg = (src.bMultiPkg ? (char)1 : (char)0);
        }
    }
}
