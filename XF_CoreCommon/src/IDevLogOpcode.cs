/*
 * Exposes a set of int codes as read-only properties whose values come from the implementing
 * class, so code that meets one of these codes compares it against these getters. The three
 * LOGTYPE members at the end form a group apart from the event codes above them.
 */
namespace XF_CoreCommon
{
	public interface IDevLogOpcode
	{
		int TIMER_START { get; }
		int FACTORY_DEF { get; }
		int PRESET_RESET { get; }
		int TS_UPDATED { get; }
		int FACTORY_DEF_AUTO { get; }
		int IP_CHANGED { get; }
		int IP_ASSIGNED_BY_DHCP { get; }
		int FINALIZED { get; }
		int PRESET_SAVED { get; }
		int PRESET_LOADED { get; }
		int DSP_START { get; }
		int AUTOFINALIZE { get; }
		int SW_CONNECTED { get; }
		int SW_DISCONNECTED { get; }
		int EXT_CONNECTED { get; }
		int EXT_DISCONNECTED { get; }
		int IP_SWTCP_RESTART { get; }
		int DSP_START_ERR { get; }
		int EXCEPTION { get; }
		int ACK_NOT_OK { get; }
		int WDT_EXPIRED { get; }
		int BT_UART_RX { get; }
		int BT_UART_TX { get; }
		int POWERON { get; }
		int MCU_START { get; }
		/// <summary>
		/// DSP_START, DSP_START_R549 and DSP_START_R854, and the other suffixed members, are
		/// separate properties; nothing ties a suffixed code to its base one, so a check for one
		/// does not match the others.
		/// </summary>
		int DSP_START_R549 { get; }
		int DSP_START_ERR_R549 { get; }
		int ACK_EVALIR { get; }
		int IP_AUTO_ASSIGNED { get; }
		int STANDBY { get; }
		int FAN_STATUS { get; }
		int RUNNING { get; }
		int POWER_STATUS { get; }
		int DANTE_STATUS { get; }
		int AMP_STATUS { get; }
		int DSP_START_ERR_R824 { get; }
		int POWERON_R854 { get; }
		int MCU_START_R854 { get; }
		int DSP_START_R854 { get; }
		int DSP_START_ERR_R854 { get; }
		int SET_AUDIODATA { get; }
		int MEMORY_STATUS { get; }
		int SWITCH_FW { get; }
		int AUTOTEST_FLASH_REP { get; }
		int MCU_RESUME { get; }
		int REQ_DHCPADDR { get; }
		int RESET_STATS { get; }
		/// <summary>
		/// Nothing here keeps these values apart from the event codes above.
		/// </summary>
		int LOGTYPE_DEVLOG { get; }
		int LOGTYPE_DEVICEEVENT { get; }
		int LOGTYPE_SWLOG { get; }
	}
}
