/*
 * Forwards two network-interface queries to the native NativeUtils: the DHCP server address as a
 * byte array, and an interface's display name.
 */
using Mac_CoreCommon;
using System.Linq;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.Utils))]

namespace XF_CoreCommon.MacOS {
    public class Utils : IUtils {
        #region IUtils Members

        public int GetDHCPServer(string interface_name, out byte[] _ip) {
            // _ip stays null unless the native call returns 0, so callers should check the result
            // before reading it.
            _ip = null;
            int result = NativeUtils.get_dhcp_server(interface_name, out Foundation.NSData _result);
            if(result == 0)
                _ip = _result.ToArray();
            return result;
        }

        public string GetInterfaceDisplayName(string interface_name) {
            return NativeUtils.get_interface_displayname(interface_name);
        }

        #endregion
    }
}
