/*
 * Parses incoming protocol messages by handing them to the native Mac_CoreCommon.MsgParserWrap.
 * Each message byte array is copied into NSData. Parse_WhoIsThere round-trips the caller's device
 * info through a native struct, copying it in before parsing and back out afterwards.
 * Parse_SendNewIP replaces the caller's IP array with the native output, and native int results
 * are returned unchanged.
 */
using System.Linq;
using Foundation;
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.MsgParserWrap))]

namespace XF_CoreCommon.MacOS
{
    class MsgParserWrap : IMsgParserWrap
    {
        #region IMsgParserWrap Members

        public int Parse_WhoIsThere(byte[] _msg, int _len_msg, ref DiscoverdDeviceInfoMsgMan _info)
        {
            NSData _msgTemp = NSData.FromArray(_msg);
            Mac_CoreCommon.DiscoverdDeviceInfoMsg _infoTemp = new Mac_CoreCommon.DiscoverdDeviceInfoMsg();
            DiscoverdDeviceInfoMsg_CopyToNative(_info, ref _infoTemp);
            int _res = Mac_CoreCommon.MsgParserWrap.Parse_WhoIsThere(_msgTemp, _len_msg, ref _infoTemp);
            // Copying back overwrites every listed field of _info with the native struct's values,
            // whether or not parsing changed them.
            DiscoverdDeviceInfoMsg_CopyFromNative(_infoTemp, ref _info);
            return _res;
        }

        public int Parse_SendNewIP(bool bParsewHeader, ulong _targetSN, byte[] _msg, int _len_msg, ref byte[] _devIP, ref bool _bOK)
        {
            NSData _msgTemp = NSData.FromArray(_msg);
            NSData _devIPTemp = NSData.FromArray(_devIP);
            int _res = Mac_CoreCommon.MsgParserWrap.Parse_SendNewIP(bParsewHeader, _targetSN, _msgTemp, _len_msg, ref _devIPTemp, ref _bOK);
            // _devIP is replaced by a new array; the array passed in is not written, since
            // NSData.FromArray copied it.
            _devIP = _devIPTemp.ToArray();
            return _res;
        }

        #endregion

        private static void DiscoverdDeviceInfoMsg_CopyToNative(DiscoverdDeviceInfoMsgMan src, ref Mac_CoreCommon.DiscoverdDeviceInfoMsg dst)
        {
            dst.address = src.address;
            dst.port = src.port;
            dst.SN = src.SN;
            dst.bBusy = (char)(src.bBusy ? 1 : 0);
            dst.bBusy_byMe = (char)(src.bBusy_byMe ? 1 : 0);
            dst.bDHCP = (char)(src.bDHCP ? 1 : 0);
            dst.isMock = (char)(src.isMock ? 1 : 0);
            // The name is padded with NUL chars and cut to exactly 13 chars. For example, "DSP"
            // becomes D, S, P plus ten NULs, and a longer name keeps only its first 13 chars.
            dst.name = src.name.PadRight(13, (char)0).ToCharArray(0, 13);
            dst.fw_rev = src.fw_rev;
            dst.fw_type = (Mac_CoreCommon.FWType)((short)src.fw_type);
            dst.multifw = src.multifw;
            dst.man_id = src.man_id;
            dst.mac = src.mac;
        }

        private static void DiscoverdDeviceInfoMsg_CopyFromNative(Mac_CoreCommon.DiscoverdDeviceInfoMsg src, ref DiscoverdDeviceInfoMsgMan dst)
        {
            dst.address = src.address;
            dst.port = src.port;
            dst.SN = src.SN;
            // Any nonzero char reads as true, not just the 1 written by the copy to native.
            dst.bBusy = (src.bBusy != 0);
            dst.bBusy_byMe = (src.bBusy_byMe != 0);
            dst.bDHCP = (src.bDHCP != 0);
            dst.isMock = (src.isMock != 0);
            // new string keeps every char of the array, so trailing NULs stay in the managed name;
            // "DSP" comes back as 13 chars.
            dst.name = new string(src.name);
            dst.fw_rev = src.fw_rev;
            dst.fw_type = (XF_CoreCommon.FWType)src.fw_type;
            dst.multifw = src.multifw;
            dst.man_id = src.man_id;
            dst.mac = src.mac;
        }
    }
}
