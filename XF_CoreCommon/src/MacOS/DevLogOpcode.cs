/*
 * Exposes, through the IDevLogOpcode interface, integer codes kept as static members of
 * Mac_CoreCommon.DevLogOpcode, so code that only knows the interface can read them on macOS. The
 * assembly-level Dependency attribute registers the class with Xamarin.Forms DependencyService,
 * which builds an instance on request and hands it back as IDevLogOpcode. Every property is a
 * read-only getter that forwards to the member of the same name, so the class holds no state of
 * its own and needs no setup call before use.
 */
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.DevLogOpcode))]
namespace XF_CoreCommon.MacOS {
    /// <summary>
    /// The class declares no constructor, so the compiler's public parameterless one is what
    /// DependencyService uses to create it; adding a constructor with parameters and no
    /// parameterless one would stop that. Any member IDevLogOpcode declares must stay here with the
    /// same name and int type, or the class will not compile.
    /// </summary>
    public class DevLogOpcode : IDevLogOpcode {
        /// <summary>
        /// The getter reads Mac_CoreCommon.DevLogOpcode.TIMER_START on each access and keeps no
        /// copy, and every property below follows the same pattern, so a value is whatever that
        /// member holds when read.
        /// </summary>
        public int TIMER_START { get { return Mac_CoreCommon.DevLogOpcode.TIMER_START; } }
        public int FACTORY_DEF { get { return Mac_CoreCommon.DevLogOpcode.FACTORY_DEF; } }
        public int PRESET_RESET { get { return Mac_CoreCommon.DevLogOpcode.PRESET_RESET; } }
        public int TS_UPDATED { get { return Mac_CoreCommon.DevLogOpcode.TS_UPDATED; } }
        public int FACTORY_DEF_AUTO { get { return Mac_CoreCommon.DevLogOpcode.FACTORY_DEF_AUTO; } }
        public int IP_CHANGED { get { return Mac_CoreCommon.DevLogOpcode.IP_CHANGED; } }
        public int IP_ASSIGNED_BY_DHCP { get { return Mac_CoreCommon.DevLogOpcode.IP_ASSIGNED_BY_DHCP; } }
        public int FINALIZED { get { return Mac_CoreCommon.DevLogOpcode.FINALIZED; } }
        public int PRESET_SAVED { get { return Mac_CoreCommon.DevLogOpcode.PRESET_SAVED; } }
        public int PRESET_LOADED { get { return Mac_CoreCommon.DevLogOpcode.PRESET_LOADED; } }
        public int DSP_START { get { return Mac_CoreCommon.DevLogOpcode.DSP_START; } }
        public int AUTOFINALIZE { get { return Mac_CoreCommon.DevLogOpcode.AUTOFINALIZE; } }
        public int SW_CONNECTED { get { return Mac_CoreCommon.DevLogOpcode.SW_CONNECTED; } }
        public int SW_DISCONNECTED { get { return Mac_CoreCommon.DevLogOpcode.SW_DISCONNECTED; } }
        public int EXT_CONNECTED { get { return Mac_CoreCommon.DevLogOpcode.EXT_CONNECTED; } }
        public int EXT_DISCONNECTED { get { return Mac_CoreCommon.DevLogOpcode.EXT_DISCONNECTED; } }
        public int IP_SWTCP_RESTART { get { return Mac_CoreCommon.DevLogOpcode.IP_SWTCP_RESTART; } }
        public int DSP_START_ERR { get { return Mac_CoreCommon.DevLogOpcode.DSP_START_ERR; } }
        public int EXCEPTION { get { return Mac_CoreCommon.DevLogOpcode.EXCEPTION; } }
        public int ACK_NOT_OK { get { return Mac_CoreCommon.DevLogOpcode.ACK_NOT_OK; } }
        public int WDT_EXPIRED { get { return Mac_CoreCommon.DevLogOpcode.WDT_EXPIRED; } }
        public int BT_UART_RX { get { return Mac_CoreCommon.DevLogOpcode.BT_UART_RX; } }
        public int BT_UART_TX { get { return Mac_CoreCommon.DevLogOpcode.BT_UART_TX; } }
        public int POWERON { get { return Mac_CoreCommon.DevLogOpcode.POWERON; } }
        public int MCU_START { get { return Mac_CoreCommon.DevLogOpcode.MCU_START; } }
        public int DSP_START_R549 { get { return Mac_CoreCommon.DevLogOpcode.DSP_START_R549; } }
        public int DSP_START_ERR_R549 { get { return Mac_CoreCommon.DevLogOpcode.DSP_START_ERR_R549; } }
        public int ACK_EVALIR { get { return Mac_CoreCommon.DevLogOpcode.ACK_EVALIR; } }
        public int IP_AUTO_ASSIGNED { get { return Mac_CoreCommon.DevLogOpcode.IP_AUTO_ASSIGNED; } }
        public int STANDBY { get { return Mac_CoreCommon.DevLogOpcode.STANDBY; } }
        public int FAN_STATUS { get { return Mac_CoreCommon.DevLogOpcode.FAN_STATUS; } }
        public int RUNNING { get { return Mac_CoreCommon.DevLogOpcode.RUNNING; } }
        public int POWER_STATUS { get { return Mac_CoreCommon.DevLogOpcode.POWER_STATUS; } }
        public int DANTE_STATUS { get { return Mac_CoreCommon.DevLogOpcode.DANTE_STATUS; } }
        public int AMP_STATUS { get { return Mac_CoreCommon.DevLogOpcode.AMP_STATUS; } }
        public int DSP_START_ERR_R824 { get { return Mac_CoreCommon.DevLogOpcode.DSP_START_ERR_R824; } }
        public int POWERON_R854 { get { return Mac_CoreCommon.DevLogOpcode.POWERON_R854; } }
        public int MCU_START_R854 { get { return Mac_CoreCommon.DevLogOpcode.MCU_START_R854; } }
        public int DSP_START_R854 { get { return Mac_CoreCommon.DevLogOpcode.DSP_START_R854; } }
        public int DSP_START_ERR_R854 { get { return Mac_CoreCommon.DevLogOpcode.DSP_START_ERR_R854; } }


        /// <summary>
        /// These three LOGTYPE values are grouped apart from the codes above and forward in the
        /// same way. A new value belongs with its group and needs a matching member on
        /// Mac_CoreCommon.DevLogOpcode, since each getter names its source directly and will not
        /// compile without it.
        /// </summary>
        public int LOGTYPE_DEVLOG { get { return Mac_CoreCommon.DevLogOpcode.LOGTYPE_DEVLOG; } }
        public int LOGTYPE_DEVICEEVENT { get { return Mac_CoreCommon.DevLogOpcode.LOGTYPE_DEVICEEVENT; } }
        public int LOGTYPE_SWLOG { get { return Mac_CoreCommon.DevLogOpcode.LOGTYPE_SWLOG; } }

        /// <summary>
        /// This last group forwards the same way; with no setters anywhere in the class, shared
        /// code can read these values through the interface but never change them.
        /// </summary>
        public int SET_AUDIODATA { get { return Mac_CoreCommon.DevLogOpcode.SET_AUDIODATA; } }
        public int MEMORY_STATUS { get { return Mac_CoreCommon.DevLogOpcode.MEMORY_STATUS; } }
        public int SWITCH_FW { get { return Mac_CoreCommon.DevLogOpcode.SWITCH_FW; } }
        public int AUTOTEST_FLASH_REP { get { return Mac_CoreCommon.DevLogOpcode.AUTOTEST_FLASH_REP; } }
        public int MCU_RESUME { get { return Mac_CoreCommon.DevLogOpcode.MCU_RESUME; } }
        public int REQ_DHCPADDR { get { return Mac_CoreCommon.DevLogOpcode.REQ_DHCPADDR; } }
        public int RESET_STATS { get { return Mac_CoreCommon.DevLogOpcode.RESET_STATS; } }
    }
}
