/*
 * Colour strings in #RRGGBB hex for network device states: real, virtual, not synced, inconsistent
 * and admin.
 */
namespace XF_CoreShared
{
    public class ThemeDefines
    {
        public const string NETWORK_DEVICEREAL = "#DCDCDC";     //  Gainsboro      
        public const string NETWORK_DEVICEVIRTUAL = "#EE7730";
        public const string NETWORK_DEVICENOTSYNC = "#B4B4B4";
        public const string NETWORK_DEVICEINCONSISTENT = "#8C8C8C";

        public const string NETWORK_DEVICEADMIN = "#FF0000";    //  RED
    }
}
